namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 通过订单单号查询微信订单支付信息
    /// </summary>
    public class WXPaysOrderNoDto : BaseClass.BaseRequestSoftid
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_no { get; set; }
    }

}
