/*
 * Request carrying a softid and a deal number, inherited from BaseRequestSoftid.
 */
using MILELOR.Cloud.ServiceModel.BaseClass;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal
{
    public class DealFlowDto: BaseRequestSoftid
    {
        public string deal_no { get; set; }
    }
}
