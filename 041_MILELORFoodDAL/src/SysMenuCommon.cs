/*
 * Builds one sys_menu per row of a DataTable, copying nine menu columns as strings and keeping row
 * order.
 */
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class SysMenuCommon : BaseCommon
    {
        /// <summary>
        /// The table must be non-null and must include all nine columns, because each one is
        /// indexed directly without a presence check.
        /// </summary>
        protected virtual List<sys_menu> ToModel(DataTable dts)
        {
            List<sys_menu> Result = new List<sys_menu>();
            sys_menu model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new sys_menu();
                model.menu_id = Utils.ToStringEx(dr["menu_id"]);
                model.menu_name = Utils.ToStringEx(dr["menu_name"]);
                model.menu_def_name = Utils.ToStringEx(dr["menu_def_name"]);
                model.menu_module = Utils.ToStringEx(dr["menu_module"]);
                model.menu_flag = Utils.ToStringEx(dr["menu_flag"]);
                model.menu_type = Utils.ToStringEx(dr["menu_type"]);
                model.menu_display = Utils.ToStringEx(dr["menu_display"]);
                // menu_sort is kept as text rather than converted to a number, unlike the integer
                // fields in the other mappers.
                model.menu_sort = Utils.ToStringEx(dr["menu_sort"]);
                model.menu_grant = Utils.ToStringEx(dr["menu_grant"]);
                Result.Add(model);
            }
            return Result;
        }
    }
}
