/*
 * Converts a DataTable of branch rows into a list of bi_branchParam objects, one object per row,
 * in row order. Each property is filled only when the table has the matching column, so a query
 * that selects just a few columns still maps without error. Properties whose columns are absent
 * keep their defaults. The class derives from BaseCommon and offers the conversion as a protected
 * virtual method that subclasses can call or override.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Food.DAL
{
    public class BranchCommon : BaseCommon
    {
        #region DataTableToModel
        /// <summary>
        /// Returns null rather than an empty list when the table itself is null, so callers must
        /// check for null. A non-null table with zero rows yields an empty list.
        /// </summary>
        protected virtual List<bi_branchParam> ToModel(DataTable dts)
        {
            List<bi_branchParam> branchList = new List<bi_branchParam>();

            bi_branchParam branch = null;
            if (dts == null)
            {
                return null;
            }
            foreach (DataRow dr in dts.Rows)
            {
                branch = new bi_branchParam();
                // The schema test is made on dts.Columns, so it gives the same answer for every
                // row. softid is read as an integer and every other branch field as a string.
                if (dts.Columns.Contains("softid"))
                {
                    branch.softid = dr["softid"].ToIntEx();
                }
                if (dts.Columns.Contains("branch_no"))
                {
                    branch.branch_no = dr["branch_no"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_name"))
                {
                    branch.branch_name = dr["branch_name"].ToStringEx();
                }
                if (dts.Columns.Contains("parent_no"))
                {
                    branch.parent_no = dr["parent_no"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_addr"))
                {
                    branch.branch_addr = dr["branch_addr"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_zip"))
                {
                    branch.branch_zip = dr["branch_zip"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_tel"))
                {
                    branch.branch_tel = dr["branch_tel"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_fax"))
                {
                    branch.branch_fax = dr["branch_fax"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_man"))
                {
                    branch.branch_man = dr["branch_man"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_email"))
                {
                    branch.branch_email = dr["branch_email"].ToStringEx();
                }
                if (dts.Columns.Contains("branch_status"))
                {
                    branch.branch_status = dr["branch_status"].ToStringEx();
                }
                // The menu_no column is stored in the property spelled memu_no.
                if (dts.Columns.Contains("menu_no"))
                {
                    branch.memu_no = dr["menu_no"].ToStringEx();
                }
                if (dts.Columns.Contains("is_cloud"))
                {
                    branch.isCloud = dr["is_cloud"].ToStringEx();
                }
                branchList.Add(branch);
            }
            return branchList;
        }
        #endregion
    }
}
