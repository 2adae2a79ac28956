namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// The VipIntegral value is a decimal, so fractional points are allowed.
    /// </summary>
    public  class GetVipReturnDataParam:BaseParam
    {
        public string VipNo { get; set; }
        /// <summary>
        /// 可使用积分
        /// </summary>
        public decimal VipIntegral { get; set; }
    }
}
