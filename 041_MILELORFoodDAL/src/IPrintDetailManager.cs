/*
 * Print-detail contract: update one pos_printdetailParam, list rows that match a parameter, and
 * list the detailcs rows for one print_id and sheet_sort within a sheet.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 打印明细表
    /// </summary>
    public interface IPrintDetailManager
    {
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(pos_printdetailParam model);

        List<pos_printdetailParam> GetPrintDetailLst(pos_printdetailParam param);

        /// <summary>
        /// Takes the sheet key, print_id and sheet_sort as separate values rather than as a model,
        /// unlike GetPrintDetailLst.
        /// </summary>
        List<pos_printdetailParam> GetPrintDetailcsLst(int softid, string sheet_no, string print_id,int sheet_sort);
    }
}
