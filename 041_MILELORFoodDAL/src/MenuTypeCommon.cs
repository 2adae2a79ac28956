/*
 * Converts a DataTable into pos_menu_type objects through JsonHelp.DataTableChangeList; a null or
 * row-less table returns the empty list created up front.
 */
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public class MenuTypeCommon : BaseCommon
    {
        protected virtual List<pos_menu_type> ToModel(DataTable dt)
        {
            List<pos_menu_type> lstMenuType = new List<pos_menu_type>();
            if (dt?.Rows?.Count > 0)
            {
                lstMenuType = MILELOR.Utility.JsonHelp.DataTableChangeList<pos_menu_type>(dt);
            }
            return lstMenuType;
        }
    }
}
