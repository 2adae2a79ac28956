namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员积分增减参数实体
    /// </summary>
    public class VipIntegralAddDecParam : BaseParam
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 分店机构号
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal ConsAmt { get; set; }
        /// <summary>
        /// 获取积分
        /// </summary>
        public decimal VipIntegral { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 销售员
        /// </summary>
        public string SaleMan { get; set; }
    }
}
