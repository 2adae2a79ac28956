namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 订单查询
    /// </summary>
    public class OrderGoodsDto : BaseClass.BaseRequestPagingSoftid
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string cust_tel { get; set; }
        /// <summary>
        /// VIP卡号
        /// </summary>
        public string vipNo { get; set; }
    }
}
