using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_zksale单体
    /// </summary>
    public class pos_zksale
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int sheet_sort { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public int? item_id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string spec_type { get; set; }
        /// <summary>
        /// 尺码
        /// </summary>
        public string spec_sheet { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? sub_qty { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal? org_prc { get; set; }
        /// <summary>
        /// 实价
        /// </summary>
        public decimal? real_prc { get; set; }
        /// <summary>
        /// 原金额
        /// </summary>
        public decimal? org_amt { get; set; }
        /// <summary>
        /// 被折扣金额
        /// </summary>
        public decimal? real_amt { get; set; }
    }
}
