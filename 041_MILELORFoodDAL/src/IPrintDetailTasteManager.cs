/*
 * Reads taste rows by softid, sheetno and sheetsort, and GetQtyDou derives a string from a single
 * pos_detailtaste.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 辅口味表
    /// </summary>
    public interface IPrintDetailTasteManager
    {
        //得到辅口味
        List<pos_detailtaste> GetPrintDetailTaste(int softid, string sheetno, int sheetsort);

        string GetQtyDou(pos_detailtaste model);
    }
}
