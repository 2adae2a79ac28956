namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    /// <summary>
    /// Search request; the fields can be filled in any combination, and Where is passed as free
    /// text.
    /// </summary>
    public class SearchVipParam : BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string VipName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 会员生日
        /// </summary>
        public string VipBirth { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public string Where { get; set; }
    }
}
