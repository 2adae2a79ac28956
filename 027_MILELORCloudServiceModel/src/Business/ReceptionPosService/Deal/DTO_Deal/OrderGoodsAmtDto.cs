using MILELOR.Cloud.ServiceModel.BaseClass;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal
{
    /// <summary>
    /// 订货收款信息请求类
    /// </summary>
    public class OrderGoodsAmtDto : BaseRequestSoftid
    {
        /// <summary>
        /// 交易单号
        /// </summary>
        public string deal_no { get; set; }
        /// <summary>
        /// 订货标识（1=创建  2=补录   3=补订金  4=尾款  5=全款）
        /// </summary>
        public string orderflag { get; set; }
    }
}
