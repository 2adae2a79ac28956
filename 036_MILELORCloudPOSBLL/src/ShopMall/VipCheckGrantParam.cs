namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 检查会员是否授权操作实体
    /// </summary>
    public class VipCheckGrantParam : BaseParam
    {
        /// <summary>
        /// 分店机构
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 功能标识
        /// </summary>
        public string FuncName { get; set; }
    }
}
