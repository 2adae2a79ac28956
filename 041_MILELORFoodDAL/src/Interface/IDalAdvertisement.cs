/*
 * Declares one paged read of add_meta entries filtered by a condition model.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalAdvertisement
    {
        List<add_metaParam> GetPageLst(add_metaParam condition);
    }
}
