/*
 * Declares the contract for the salesperson commission summary report: one query that takes report
 * parameters and returns a Result.
 */
namespace MILELOR.Mobile.BLL
{
    using MILELOR.Mobile.Model;

    public abstract class IAndroidCaiWuReport
    {
        protected IAndroidCaiWuReport()
        {
        }

        /// <summary>
        /// 业务员提成报表-汇总报表
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public abstract Result SelYYYRoyaltySumReport(LianSuoReportParam param);
    }
}
