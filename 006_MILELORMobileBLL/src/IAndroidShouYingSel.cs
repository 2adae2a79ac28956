using MILELOR.DBUtility;
using MILELOR.Mobile.Model.DBModel;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidShouYingSel
    {
        #region 挂单销售流水明细 前台远程挂单查询 GuaDanSaleFlowSel前台远程挂单销售单号

        /// <summary>
        /// 挂单销售流水明细 前台远程挂单查询 GuaDanSaleFlowSel前台远程挂单销售单号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSelParam param);

        /// <summary>
        ///挂单销售流水明细 前台远程挂单查询--删除挂单数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result DeleteQianTaiGuaDan(QianTaiGuaDanSelParam param);
        #endregion
    }
}
