namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 微商城退货
    /// </summary>
    public class WXRefundOrderNoDto : BaseClass.BaseRequestSoftidBranchNo
    {
        /// <summary>
        /// 订单
        /// </summary>
        public string order_no { get; set; }
    }

}
