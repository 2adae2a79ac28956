using System;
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
        public virtual Result SelQianTaiSale(QianTaiSelParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端查询签台销售汇总
        /// </summary>
        /// <param name="param">参数Model</param>
        /// <returns></returns>
        public virtual Result SelQianTaiSaleSum(QianTaiSelParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端查询签台支付
        /// </summary>
        /// <param name="param">参数Model</param>
        /// <returns></returns>
        public virtual Result SelQianTaiPay(QianTaiSelParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiPayDailyReport(QianTaiSelParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiPayDailyReport_Item(QianTaiSelParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinReport_Item(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinReport_SYY(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinReport_JH(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinReport_ZG(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台交班汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinJiaoBanReport1(QianTaiSelParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinJiaoBanReport2(QianTaiSelParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinSumReport_SYY(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinSumReport_Item(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinSumReport_JH(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端签台收银统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result QianTaiShouYinSumReport_ZG(QianTaiShouYingParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 签台销售统计表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelQianTaiSaleSumReport(QianTaiSelReportParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// Android端查询签台销售汇总（stran）
        /// </summary>
        /// <param name="param">参数Model</param>
        /// <returns></returns>
        public abstract Result SelQianTaiSaleSum_Branch(QianTaiSelParam param);

    }
}
