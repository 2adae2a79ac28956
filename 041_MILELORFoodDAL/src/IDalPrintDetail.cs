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
    public interface IDalPrintDetail
    {
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(pos_printdetailParam model);

        /// <summary>
        /// Detail lines for printing, selected by the filled fields of param.
        /// </summary>
        List<pos_printdetailParam> GetPrintDetailLst(pos_printdetailParam param);

        /// <summary>
        /// Combo lines are looked up for one printer and one detail line, given by sheet_sort.
        /// </summary>
        List<pos_printdetailParam> GetPrintDetailcsLst(int softid, string sheet_no, string print_id, int sheet_sort);

        /// <summary>
        /// 根据条件查询列表及总记录数
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        List<pos_printdetailParam> GetPageLst(pos_printdetailParam condition, out PageQueryResult queryResult);

        /// <summary>
        /// 根据条件查询列表及总记录数
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        List<pos_printdetailParam> GetPrinterPageLst(pos_printdetailParam condition, out PageQueryResult queryResult);
    }
}
