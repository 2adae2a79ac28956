namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Identifies a sheet by SheetNo together with VipNo. No amounts are carried.
    /// </summary>
    public   class VipSheetIntegral:BaseParam
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
    }
}
