namespace MILELOR.Food.Model.BWCloud
{
    /// <summary>
    /// 会员类型
    /// </summary>
    public class vip_typeApiResult
    {
        /// <summary>
        /// 企业ID
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string viptype_no { get; set; }
        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string viptype_name { get; set; }
        /// <summary>
        /// 特价方式
        /// </summary>
        public string sale_way { get; set; }
        /// <summary>
        /// 是否能积分（Y/N）
        /// </summary>
        public string is_integral { get; set; }
        /// <summary>
        /// 是否参加赠品活动（Y/N）
        /// </summary>
        public string is_spare { get; set; }
        /// <summary>
        /// 折扣(100为打一折)
        /// </summary>
        public decimal? discount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string vip_memo { get; set; }
        /// <summary>
        /// 是否允许APP注册
        /// </summary>
        public string is_app { get; set; }
        /// <summary>
        /// 最后修改日期
        /// </summary>
        public string last_date { get; set; }
        /// <summary>
        /// 最后修改人
        /// </summary>
        public int? last_change { get; set; }
    }
}
