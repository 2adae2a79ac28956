using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 连锁盘点 连锁进销存
    /// </summary>
    public abstract class IAndroidLianSuoReport
    {
        /// <summary>
        /// 连锁盘点 连锁进销存 进销存汇总表明细报表 入库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoDetailReport_RuKu(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 进销存汇总表明细报表 出库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoDetailReport_ChuKu(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 进销存商品汇总报表（分商品） 入库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoRukuSumReport_Item(LianSuoReportParam param);


        /// <summary>
        /// 连锁盘点 连锁进销存 进销存商品汇总报表（分分类） 入库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoRukuSumReport_Cls(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 进销存商品汇总报表（分商品） 出库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoChuKuSumReport_Item(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 进销存商品汇总报表（分分类） 出库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoChuKuSumReport_Cls(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 进销存业务统计表（分供应商） 出库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoChuKuSumReport_Sup(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 进销存业务统计表（分机构） 出库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoChuKuSumReport_Jg(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 进销存业务统计表（分业务员） 出库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoChuKuSumReport_Ywy(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 二级库要货汇总报表（逐笔） 二级库要货申请、二级库要货确认、二级库要货配货、二级库要货验收 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoYaoHuoDetailReport(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 调拨净额报表_明细 综合报表（调入）、 综合报表（调出）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoZPDetailReport(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 综合净额报表_机构汇总 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoZPSumReport_JG(LianSuoReportParam param);

        /// <summary>
        /// 连锁盘点 连锁进销存 二级库要货汇总报表（汇总） 二级库要货配货、二级库要货验收 、二级库要货确认、二级库要货申请
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelLianSuoYaoHuoSumReport(LianSuoReportParam param);

    }
}
