using MILELOR.Cloud.ServiceModel.BaseClass;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift
{
    /// <summary>
    /// 使用礼券类
    /// </summary>
    public class GiftSaleDto: BaseRequestSoftid
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 小票号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 交易日期
        /// </summary>
        public string sale_date { get; set; }
    }
}
