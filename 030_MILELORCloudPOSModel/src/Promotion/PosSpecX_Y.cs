namespace MILELOR.Cloud.POS.Model.Promotion
{
    /// <summary>
    /// X\Y促销活动基表
    /// </summary>
    public class PosSpecX_Y
    {
        /// <summary>
        /// 单据号码
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 促销单据序号
        /// </summary>
        public string sheet_sort { get; set; }

        /// <summary>
        /// VIP卡类型
        /// </summary>
        public string vip_type { get; set; }

        /// <summary>
        /// 类别性质1大类，2中类 3小类，4款式，5品牌
        /// </summary>
        public string clsbrand_flag { get; set; }

        /// <summary>
        /// 类别号
        /// </summary>
        public string clsbrand_no { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal x_amt { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal y_qty { get; set; }

        /// <summary>
        /// 能否积分
        /// </summary>
        public bool is_integral { get; set; }
    }
}
