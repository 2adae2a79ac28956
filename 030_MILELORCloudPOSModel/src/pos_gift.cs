using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 积分兑换礼品 (042 FrmSoreExchange, 003 FrmMain): as a request it carries softid and the
    /// member's points (num); the server answers with the gifts those points can buy.
    /// </summary>
    public class pos_gift
    {
        public int softid { get; set; }
        /// <summary>
        /// 礼品商品ID
        /// </summary>
        public int? item_id { get; set; }
        public string item_name { get; set; }
        /// <summary>
        /// 兑换所需积分 (request: the member's points)
        /// </summary>
        public decimal? num { get; set; }
        /// <summary>
        /// 另加金额
        /// </summary>
        public decimal? add_amt { get; set; }
        /// <summary>
        /// 兑换数量
        /// </summary>
        public decimal? qty { get; set; }
        /// <summary>
        /// 每份兑换单位的件数
        /// </summary>
        public decimal? qty2 { get; set; }
        public DateTime? date_start { get; set; }
        public DateTime? date_end { get; set; }
    }
}
