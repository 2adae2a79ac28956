namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 会员积分规则参数
    /// </summary>
    public class Vip_RuleParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string viptype_no { get; set; }
        public string cls_no { get; set; }
        public string brand_no { get; set; }
    }
}
