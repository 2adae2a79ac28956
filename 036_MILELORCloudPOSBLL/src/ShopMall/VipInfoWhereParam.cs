namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 任意字段查询会员信息
    /// </summary>
    public class VipInfoWhereParam : BaseParam
    {
        /// <summary>
        /// 动态条件
        /// </summary>
        public string Where { get; set; }
    }
}
