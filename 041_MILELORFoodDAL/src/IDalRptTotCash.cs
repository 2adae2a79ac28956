/*
 * Single query contract that maps an RptTotCashParam condition to a list of RptTotCashResult rows
 * through GetPosPay.
 */
using MILELOR.Food.Model;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    public interface IDalRptTotCash
    {
        /// <summary>
        /// 品牌总收银查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<RptTotCashResult> GetPosPay(RptTotCashParam condition);
    }
}
