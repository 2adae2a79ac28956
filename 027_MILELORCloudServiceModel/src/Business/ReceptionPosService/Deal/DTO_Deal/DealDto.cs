using MILELOR.Cloud.ServiceModel.BaseClass;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal
{
    /// <summary>
    /// 交易表请求类
    /// </summary>
    public class DealDto : BaseRequestSoftidBranchNoJh
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string deal_no { get; set; }
    }
}
