using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 库存查询
    /// </summary>
    public abstract class IStockReport
    {
        #region 单个商品日汇总库存查询

        /// <summary>
        /// 单个商品日汇总库存查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelItemStockRpt(selItemStockParam param);

        #endregion
    }
}
