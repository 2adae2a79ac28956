using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 查询微信订单商品查询应答
    /// </summary>
    public class wshop_t_order_goodsRep : Entity.wshop_t_order_goods
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 商品子编码
        /// </summary>
        public string item_subno { get; set; }
    }
}
