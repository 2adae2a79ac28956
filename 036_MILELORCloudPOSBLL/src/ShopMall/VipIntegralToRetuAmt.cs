namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 积分转余额
    /// </summary>
    public class VipIntegralToRetuAmt : BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 分店机构号 
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal ReturnAmt { get; set; }
        /// <summary>
        /// 使用积分
        /// </summary>
        public decimal VipIntegral { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary>
        public string Memo { get; set; }
    }
}
