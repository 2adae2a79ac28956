namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 充值参数实体
    /// </summary>
    public  class VipFullAmtParam:BaseParam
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
        /// 充值金额
        /// </summary>
        public decimal FullAmt { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiveAmt { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 销售员
        /// </summary>
        public string SaleMan { get; set; }
        /// <summary>
        /// 付款方式 3是赠送，4是微信，5是支付宝,6是其他1是现金，2是银行卡
        /// </summary>
        public string PayWay { get; set; }
    }
}
