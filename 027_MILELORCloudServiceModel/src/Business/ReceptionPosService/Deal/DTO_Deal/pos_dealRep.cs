/*
 * Exposes all of pos_deal's members under a response type, adding none.
 */
using MILELOR.POS.Model.Business.ReceptionPosService.Deal.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal
{
    public class pos_dealRep: pos_deal
    {
    }
}
