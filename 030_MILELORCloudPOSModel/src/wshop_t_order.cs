using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 网店订单
    /// </summary>
    public class wshop_t_order
    {
        public string order_no { get; set; }
        public string openid { get; set; }
        public string nickname { get; set; }
        public DateTime? add_time { get; set; }
        public DateTime? confirm_time { get; set; }
        public decimal? payable_amount { get; set; }
        public decimal? real_amount { get; set; }
        public decimal? order_amount { get; set; }
        public string order_status { get; set; }
        public string payment_status { get; set; }
        public string express_status { get; set; }
        public DateTime? express_time { get; set; }
        public string express_no { get; set; }
        public decimal? express_fee { get; set; }
        public string message { get; set; }
        public string sell_way { get; set; }
        /// <summary>
        /// 配送方式:1到店自提 2商家送货 3快递上门
        /// </summary>
        public string deliverytype { get; set; }
        public string receive_addr { get; set; }
        public string receive_man { get; set; }
        public string receive_mobile { get; set; }
    }
}
