/*
 * Converts a DataTable to pos_cmpy_flow objects through JsonHelp.DataTableChangeList, returning a
 * new empty list when the table is null or has no rows.
 */
using System.Collections.Generic;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Food.DAL
{
   public class CmpyFlowCommon:BaseCommon
    {
        protected virtual List<pos_cmpy_flow> ToModel(DataTable dt)
        {
            if (dt?.Rows?.Count > 0)
            {
                return JsonHelp.DataTableChangeList<pos_cmpy_flow>(dt);
            }
            return new List<pos_cmpy_flow>();
        }
    }
}
