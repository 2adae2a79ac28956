namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    /// <summary>
    /// Request keyed by member card number and branch; only these two values are sent with the
    /// shared fields.
    /// </summary>
    public class BranchCanIntegral : BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 分公司号
        /// </summary>
        public string BranchJg { get; set; }
    }
}
