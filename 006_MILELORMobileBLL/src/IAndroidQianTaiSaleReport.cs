using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 销售业务接口
    /// </summary>
    public abstract class IAndroidQianTaiSaleReport
    {
        /// <summary>
        /// Android端查询签台销售
        /// </summary>
        /// <param name="param">参数Model</param>
        /// <returns></returns>
        public abstract Result SelQianTaiSale(QianTaiSelParam param);

        /// <summary>
        /// Android端查询签台销售汇总
        /// </summary>
        /// <param name="param">参数Model</param>
        /// <returns></returns>
        public abstract Result SelQianTaiSaleSum(QianTaiSelParam param);

        /// <summary>
        /// Android端查询签台支付
        /// </summary>
        /// <param name="param">参数Model</param>
        /// <returns></returns>
        public abstract Result SelQianTaiPay(QianTaiSelParam param);

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiPayDailyReport(QianTaiSelParam param);

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiPayDailyReport_Item(QianTaiSelParam param);

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinReport_Item(QianTaiShouYingParam param);

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinReport_SYY(QianTaiShouYingParam param);

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinReport_JH(QianTaiShouYingParam param);

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinReport_ZG(QianTaiShouYingParam param);

        /// <summary>
        /// Android端签台交班汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinJiaoBanReport1(QianTaiSelParam param);

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinJiaoBanReport2(QianTaiSelParam param);

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinSumReport_SYY(QianTaiShouYingParam param);

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinSumReport_Item(QianTaiShouYingParam param);

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinSumReport_JH(QianTaiShouYingParam param);

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result QianTaiShouYinSumReport_ZG(QianTaiShouYingParam param);

        /// <summary>
        /// 签台销售统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelQianTaiSaleSumReport(QianTaiSelReportParam param);

        /// <summary>
        /// Android端查询签台销售汇总（stran）
        /// </summary>
        /// <param name="param">参数Model</param>
        /// <returns></returns>
        public abstract Result SelQianTaiSaleSum_Branch(QianTaiSelParam param);

    }
}
