namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    /// <summary>
    /// 销售单积分参数
    /// </summary>
    public class VipSheetIntegral : BaseParam
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { set; get; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { set; get; }
    }
}
