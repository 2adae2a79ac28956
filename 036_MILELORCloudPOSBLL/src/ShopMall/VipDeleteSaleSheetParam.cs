namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 删除会员销售记录
    /// </summary>
    public  class VipDeleteSaleSheetParam:BaseParam
    {
        /// <summary>
        /// 会员单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 分店机构
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public string PayAmt { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
}
