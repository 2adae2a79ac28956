namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 礼券核销参数 (bizType "LqSale", sent by ZDUnitiy.StampCancel).
    /// </summary>
    public class StampAmtParam : BaseParam
    {
        /// <summary>
        /// 礼券编号
        /// </summary>
        public string StampNo { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 单据时间, passed on as the caller formatted it
        /// </summary>
        public string sDateTime { get; set; }
    }
}
