/*
 * Provides two mappers from a DataTable to lists of sys_operParam operator records. ToModel copies
 * whichever of twenty-three known columns the table holds, so one method serves queries that
 * return different sets of columns. SaleManToModel reads a fixed set of four columns with no
 * presence checks. Both return an empty list for a null table and add one new object per row, in
 * row order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    public class SysOperCommon : BaseCommon
    {

        protected virtual List<sys_operParam> ToModel(DataTable dts)
        {
            List<sys_operParam> result = new List<sys_operParam>();
            sys_operParam model = new sys_operParam();

            if (dts == null)
            {
                return result;
            }
            foreach (DataRow dr in dts.Rows)
            {
                // A fresh object per row is required, because reusing one would make every list
                // entry the same reference holding the last row's values.
                model = new sys_operParam();
                if (dts.Columns.Contains("softid")) { model.softid = Utils.ToIntEx(dr["softid"]); }
                if (dts.Columns.Contains("oper_id")) { model.oper_id = Utils.ToStringEx(dr["oper_id"]); }
                if (dts.Columns.Contains("oper_name")) { model.oper_name = Utils.ToStringEx(dr["oper_name"]); }
                // softid and role_id are converted to integers, and work_date and birth_date go
                // through Utils.ToDateTime. birth_date2 is a separate column copied as text.
                if (dts.Columns.Contains("role_id")) { model.role_id = Utils.ToIntEx(dr["role_id"]); }
                if (dts.Columns.Contains("oper_pw")) { model.oper_pw = Utils.ToStringEx(dr["oper_pw"]); }
                if (dts.Columns.Contains("oper_status")) { model.oper_status = Utils.ToStringEx(dr["oper_status"]); }
                if (dts.Columns.Contains("branch_no")) { model.branch_no = Utils.ToStringEx(dr["branch_no"]); }
                if (dts.Columns.Contains("branch_name")) { model.branch_name = Utils.ToStringEx(dr["branch_name"]); }
                if (dts.Columns.Contains("oper_sex")) { model.oper_sex = Utils.ToStringEx(dr["oper_sex"]); }
                if (dts.Columns.Contains("oper_tel")) { model.oper_tel = Utils.ToStringEx(dr["oper_tel"]); }
                if (dts.Columns.Contains("oper_mobile")) { model.oper_mobile = Utils.ToStringEx(dr["oper_mobile"]); }
                if (dts.Columns.Contains("oper_addr")) { model.oper_addr = Utils.ToStringEx(dr["oper_addr"]); }
                if (dts.Columns.Contains("work_date")) { model.work_date = Utils.ToDateTime(dr["work_date"]); }
                if (dts.Columns.Contains("oper_py")) { model.oper_py = Utils.ToStringEx(dr["oper_py"]); }
                if (dts.Columns.Contains("oper_sfz")) { model.oper_sfz = Utils.ToStringEx(dr["oper_sfz"]); }
                if (dts.Columns.Contains("birth_date")) { model.birth_date = Utils.ToDateTime(dr["birth_date"]); }
                if (dts.Columns.Contains("birth_date2")) { model.birth_date2 = Utils.ToStringEx(dr["birth_date2"]); }
                if (dts.Columns.Contains("is_yyy")) { model.is_yyy = Utils.ToStringEx(dr["is_yyy"]); }
                if (dts.Columns.Contains("oper_memo")) { model.oper_memo = Utils.ToStringEx(dr["oper_memo"]); }
                // The pos_grant and pos_grant_val columns go into sGrant and sGrantValue. These
                // are the only properties in this method whose names differ from their columns.
                if (dts.Columns.Contains("pos_grant")) { model.sGrant = Utils.ToStringEx(dr["pos_grant"]); }
                if (dts.Columns.Contains("pos_grant_val")) { model.sGrantValue = Utils.ToStringEx(dr["pos_grant_val"]); }
                if (dts.Columns.Contains("menu_no")) { model.menu_no = Utils.ToStringEx(dr["menu_no"]); }
                if (dts.Columns.Contains("menu_type")) { model.menu_type = Utils.ToStringEx(dr["menu_type"]); }

                result.Add(model);
            }
            return result;
        }
        /// <summary>
        /// Reads softid, oper_id, oper_name and is_yyy without checks, so the table must contain
        /// all four columns. Every other property stays at its initial value.
        /// </summary>
        protected virtual List<sys_operParam> SaleManToModel(DataTable dts)
        {
            List<sys_operParam> result = new List<sys_operParam>();
            sys_operParam model = new sys_operParam();
            // As in ToModel, a null table returns the empty list, and so does a table with no
            // rows.
            if (dts == null)
            {
                return result;
            }
            foreach (DataRow dr in dts.Rows)
            {
                model = new sys_operParam();
                model.softid = Utils.ToIntEx(dr["softid"]);
                model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                model.oper_name = Utils.ToStringEx(dr["oper_name"]);
                model.is_yyy = Utils.ToStringEx(dr["is_yyy"]);
                result.Add(model);
            }
            return result;
        }
    }



}
