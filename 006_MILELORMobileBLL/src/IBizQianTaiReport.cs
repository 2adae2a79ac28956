using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 前台销售报表处理类 V5.0
    /// </summary>
    public abstract class IBizQianTaiReport
    {
        #region 进销存报表

        /// <summary>
        /// 进销存报表
        /// </summary>
        /// <returns></returns>
        public abstract Result SelectJinXiaoReport(JinXiaoReportParam param);

        #endregion
    }
}
