using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
	/// <summary>
	/// Wholesale summary reports; both queries take the same PiFaReportParam filter.
	/// </summary>
	public abstract class IAndroidPiFaReport
	{

        #region 批发汇总查询

        /// <summary>
        /// 查询批发汇总数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelPiFaSumReport(PiFaReportParam param);

        /// <summary>
        /// 查询批发汇总商品数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelPiFaSumReport_Item(PiFaReportParam param);

        #endregion
    }

}
