namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Dates and status travel as plain strings and nothing here checks their format. Unset paging
    /// fields read as 0, and isRefund reads as false.
    /// </summary>
    public class WshopPosMasterParam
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
        /// 单号
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int indexPage { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        public int pageSize { get; set; }
        /// <summary>
        /// 是否退款
        /// </summary>
        public bool isRefund { get; set; }
    }
}
