namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 印花申请消册
    /// </summary>
    public class StampApplyCancel : BaseParam
    {
        /// <summary>
        /// 消册卡编号
        /// </summary>
        public string StampNo { get; set; }
        /// <summary>
        /// 印花卡状态
        /// </summary>
        public string CardStatus { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 单据时间
        /// </summary>
        public string sDateTime { get; set; }
        /// <summary>
        /// 备注信息
        /// </summary>
        public string Memo { get; set; }
    }
}
