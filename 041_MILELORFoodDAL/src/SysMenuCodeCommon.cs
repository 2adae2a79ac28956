/*
 * Maps each row of a DataTable to a new sys_menuCodeParam and returns the objects in row order,
 * setting only the properties whose columns the table actually has. Callers can therefore pass
 * result sets containing any subset of the eleven menu-code columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class SysMenuCodeCommon : BaseCommon
    {
        protected virtual List<sys_menuCodeParam> ToModel(DataTable dts)
        {
            List<sys_menuCodeParam> result = new List<sys_menuCodeParam>();
            sys_menuCodeParam model = null;
            // A null table returns the empty list, and an empty table does the same because the
            // loop never runs.
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    model = new sys_menuCodeParam();
                    // Each Contains check keeps the row indexer from throwing on an absent column,
                    // and a property whose column is missing keeps the value a new
                    // sys_menuCodeParam starts with. For example, a table holding only code_no and
                    // code_name gives objects with just those two properties set.
                    if (dts.Columns.Contains("softid")) { model.softid = Utils.ToIntEx(dr["softid"]); }
                    if (dts.Columns.Contains("code_no")) { model.code_no = Utils.ToStringEx(dr["code_no"]); }
                    if (dts.Columns.Contains("code_key")) { model.code_key = Utils.ToStringEx(dr["code_key"]); }
                    if (dts.Columns.Contains("code_name")) { model.code_name = Utils.ToStringEx(dr["code_name"]); }
                    if (dts.Columns.Contains("code_type")) { model.code_type = Utils.ToStringEx(dr["code_type"]); }
                    if (dts.Columns.Contains("menu_type")) { model.menu_type = Utils.ToStringEx(dr["menu_type"]); }
                    if (dts.Columns.Contains("code_value")) { model.code_value = Utils.ToStringEx(dr["code_value"]); }
                    if (dts.Columns.Contains("code_hotkey")) { model.code_hotkey = Utils.ToStringEx(dr["code_hotkey"]); }
                    if (dts.Columns.Contains("code_model")) { model.code_model = Utils.ToStringEx(dr["code_model"]); }
                    if (dts.Columns.Contains("more_flag")) { model.more_flag = Utils.ToStringEx(dr["more_flag"]); }
                    if (dts.Columns.Contains("code_grant")) { model.code_grant = Utils.ToStringEx(dr["code_grant"]); }
                    result.Add(model);
                }
            }
            return result;
        }
    }
}
