namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 修改微信订单状态为已经完成、或者提货
    /// </summary>
    public class WXOrderStatusInfoDto : BaseClass.BaseRequestSoftidBranchNo
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_no { get; set; }
        /// <summary>
        /// 修改状态
        /// </summary>
        /// <example>订单状态：0：未确认，1已确认（同意），3无效（拒绝），4售后（取消），6完成，9提货</example>
        public string status { get; set; }
        /// <summary>
        /// 修改状态类型
        /// <para/>0不修改
        /// <para/>1修改微信订单status属性
        /// <para/>2修改销售订单order_status属性
        /// <para/>3修改微信订单和销售单
        /// </summary>
        public int statusMold { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        public string expressNo { get; set; }
        /// <summary>
        /// 操作人员
        /// </summary>
        public string operId { get; set; }
    }
}
