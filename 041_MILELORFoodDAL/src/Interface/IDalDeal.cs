/*
 * Declares reading the pos_deal records that match a pos_deal filter.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalDeal
    {
        List<pos_deal> GetDealList(pos_deal param);
    }
}
