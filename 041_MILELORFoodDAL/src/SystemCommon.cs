/*
 * Converts a DataTable of system setting rows into sys_system_branchParam objects, one per row,
 * copying each of eight string columns only when the table has it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    public class SystemCommon : BaseCommon
    {
        protected virtual List<sys_system_branchParam> ToModel(DataTable dts)
        {
            sys_system_branchParam model = null;
            List<sys_system_branchParam> resultLst = new List<sys_system_branchParam>();
            // Returns the empty list for a null table, and the Rows check adds a second guard
            // before the loop.
            if (dts == null || dts.Rows == null)
            {
                return resultLst;
            }
            foreach (DataRow dr in dts.Rows)
            {
                model = new sys_system_branchParam();
                if (dts.Columns.Contains("sys_id")) { model.sys_id = Utils.ToStringEx(dr["sys_id"]); }
                if (dts.Columns.Contains("branch_no")) { model.branch_no = Utils.ToStringEx(dr["branch_no"]); }
                if (dts.Columns.Contains("sys_name")) { model.sys_name = Utils.ToStringEx(dr["sys_name"]); }
                // sys_min, sys_max, sys_value and sys_default are all kept as text. No numeric
                // comparison of sys_value against sys_min or sys_max is made here.
                if (dts.Columns.Contains("sys_min")) { model.sys_min = Utils.ToStringEx(dr["sys_min"]); }
                if (dts.Columns.Contains("sys_max")) { model.sys_max = Utils.ToStringEx(dr["sys_max"]); }
                if (dts.Columns.Contains("sys_value")) { model.sys_value = Utils.ToStringEx(dr["sys_value"]); }
                if (dts.Columns.Contains("sys_default")) { model.sys_default = Utils.ToStringEx(dr["sys_default"]); }
                if (dts.Columns.Contains("is_disp")) { model.is_disp = Utils.ToStringEx(dr["is_disp"]); }
                // branch_no is read again from the same row and column, so it ends with the same
                // value it got from the earlier assignment.
                if (dts.Columns.Contains("branch_no")) { model.branch_no = Utils.ToStringEx(dr["branch_no"]); }

                resultLst.Add(model);
            }
            return resultLst;
        }
    }
}
