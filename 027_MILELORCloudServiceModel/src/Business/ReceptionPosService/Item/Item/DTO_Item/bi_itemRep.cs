/*
 * Returns bi_item's fields as a response type, adding nothing.
 */
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item
{
    public class bi_itemRep: bi_item
    {
    }
}
