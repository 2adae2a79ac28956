using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
	/// <summary>
	/// Stock upload operations. Each takes a batch of rows and reports the whole batch in a single
	/// Result.
	/// </summary>
	public abstract class IStockUpload
	{

        #region 上传盘点信息

        /// <summary>
        /// 上传盘点信息
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result PmAdd(List<pmUpdata> models);
        #endregion

        #region 店店调拨上传

        /// <summary>
        /// 店店调拨上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result KcdbAdd(List<kcUpdata> param);

        #endregion

        #region 配给调拨上传

        /// <summary>
        /// 配给调拨上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result PjdbAdd(List<kcUpdata> param);
        #endregion

        #region 直调入库上传
        /// <summary>
        /// 直调入库上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QtcrkAdd(List<kcUpdata> param);
        #endregion

        #region 查询指导零售价或进价
        /// <summary>
        /// 查询指导零售价或进价
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result SelectOOprice(List<kcUpdata> models);
        #endregion

        #region 改价上传
        /// <summary>
        /// 改价上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result CostChangesAdd(List<tcUpdata> param);
        #endregion

        #region 商品快速盘点
        /// <summary>
        /// 商品快速盘点
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result QuickInventoryAdd(List<QuickInventoryUpdata> models);
        #endregion
    }
}
