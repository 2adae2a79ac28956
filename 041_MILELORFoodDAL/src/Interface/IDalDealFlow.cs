/*
 * Declares reading the pos_dealflow detail rows that match a pos_dealflow filter.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalDealFlow
    {
        List<pos_dealflow> GetDealDetail(pos_dealflow param);
    }
}
