/*
 * Temporary pos_pay rows per softid and sheet: list them by sheetNo, add one pos_pay, or delete
 * them by sheetNo.
 */
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Data.SqlClient;


namespace MILELOR.Food.DAL
{
    public interface IDalPosPayTemp
    {

        List<pos_pay> Getpos_pay_temp(int softid, string sheetNo);

        bool Addpos_pay_temp(int softid, pos_pay pos_Pay);

        bool Delpos_pay_temp(int softid, string sheetNo);
    }
}
