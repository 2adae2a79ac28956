using MILELOR.Utility;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// 订单结构
    /// </summary>
    public class OrderInfo
    {
        /// <summary>
        /// 订单类型
        /// </summary>
        public string Type { get; set; } = "D";

        /// <summary>
        /// 单据号
        /// </summary>
        public string Sheet_no { get; set; }

        /// <summary>
        /// 订单主表
        /// </summary>
        public pos_master PosMaster { get; set; }

        /// <summary>
        /// 订单详单
        /// </summary>
        public List<pos_detail> ListDetail { get; set; }


        /// <summary>
        /// Unlike Type, which defaults to "D", this and the other members start null.
        /// </summary>
        public string Item_txt { get; set; }
    }
}
