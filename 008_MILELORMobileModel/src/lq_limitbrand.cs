namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 优惠券限制品牌表
    /// </summary>
    public class lq_limitbrand
    {
        public string lqat_no { get; set; }
        public string brand_no { get; set; }
        /// <summary>
        /// 0:符合 1:不符合
        /// </summary>
        public string is_cy { get; set; }
    }
}
