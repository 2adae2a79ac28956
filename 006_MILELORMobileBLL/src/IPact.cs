using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Web;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// Contract checks for mobile ordering. Each method returns a Result whose bResult stays false
    /// until the query succeeds, with errMsg set on rejection.
    /// </summary>
    public abstract class IPact
    {
        /// <summary>
        /// 查询合同商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelPactItemList(selPactStockParam param);

        /// <summary>
        /// 查询合同货商
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelPactSupList(selPactStockParam param);

        /// <summary>
        /// 判断输入商品否或合同商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result ExistPactItem(selPactStockParam param);

        /// <summary>
        /// 门店是否强制使用合同
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result ExistPactMust(selPactStockParam param);
        
    }
}
