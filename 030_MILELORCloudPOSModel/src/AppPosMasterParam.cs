namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Same shape as WshopPosMasterParam, but it uses sheetNo and orderState instead of orderNo and
    /// orderStatus and has no isRefund. The names differ, so the two cannot be swapped.
    /// </summary>
    public class AppPosMasterParam
    {
        /// <summary>
        /// 企业代码
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endDate { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string sheetNo { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderState { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int indexPage { get; set; }
        /// <summary>
        /// 条数
        /// </summary>
        public int pageSize { get; set; }
    }
}
