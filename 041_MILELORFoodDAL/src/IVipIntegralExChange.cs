/*
 * Declares a paged query of pos_gift entries and insertion of an oo_master record, each driven by
 * a parameter model.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipIntegralExChange;

namespace MILELOR.Food.DAL
{
    public interface IVipIntegralExChange
    {
        PageQueryResult<pos_giftParam> GetListVipPos_gift(pos_giftParam param);

        bool InsertOo_Master(oo_masterParam model);
    }
}
