/*
 * Converts a DataTable to rp_cmpyacc_tot_detail objects via JsonHelp.DataTableChangeList. A null
 * table, missing Rows or zero rows return a new empty list instead.
 */
using System.Collections.Generic;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.Utility;
using System.Data;
namespace MILELOR.Food.DAL
{
    public class CmpytotDetailCommon : BaseCommon
    {


        protected virtual List<rp_cmpyacc_tot_detail> ToModel(DataTable dt)
        {

            if (dt?.Rows?.Count > 0)
            {
                return JsonHelp.DataTableChangeList<rp_cmpyacc_tot_detail>(dt);
            }
            return new List<rp_cmpyacc_tot_detail>();
        }

    }
}
