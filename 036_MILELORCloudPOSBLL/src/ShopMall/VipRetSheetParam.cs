namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员退货实体
    /// </summary>
    public class VipRetSheetParam : BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 分店机构号
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 单据
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal SheetAmt { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 退回积分
        /// </summary>
        public decimal VipIntegral { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

    }
}
