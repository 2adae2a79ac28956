/*
 * Loads branch records through the data layer and binds them to a WinForms combo box, after
 * building an SQL filter text from the current store number and, optionally, from the branches of
 * type "3". The query and the mapping of rows run on a background Task, and the binding is passed
 * back to the UI thread through Invoke. The other methods each wrap one data-layer lookup, log any
 * exception and then return the empty value they started with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools.BLL
{
    public class BizBranchInfo
    {
        /// <summary>
        /// Shared data-layer instance for the instance methods; the static GetBranch_name creates
        /// its own.
        /// </summary>
        private DalBranchInfo branchInfo = new DalBranchInfo();

        /// <summary>
        /// 门店下拉列表框赋值
        /// </summary>
        public void BranchData(ComboBox cmb, bool isStorage, bool isSetValue = false, bool ispc = false)
        {
            string strWhere = string.Empty;
            bi_branch branch = null;
            List<bi_branch> branchs = new List<bi_branch>();

            try
            {
                // Limits the list to branch numbers that start with the current store number; for
                // example, store "01" matches "01" and "0101".
                if (!isStorage)
                {
                    strWhere = string.Format("and branch_no like'{0}%' ", EscapeSql(SysPara.BranchNo));
                }

                // Adds an OR group of prefixes: "0000" plus each type "3" branch number. The group
                // is ANDed with the store filter when both flags apply.
                if (ispc)
                {
                    List<string> list = Getbranch_nolst("3");

                    strWhere += " and (branch_no like '0000%' ";

                    foreach (string i in list)
                    {
                        strWhere += " or branch_no like '" + EscapeSql(i) + "%' ";
                    }

                    strWhere += " ) ";
                }

                // The task captures strWhere and branchs. The surrounding catch covers only
                // building the filter and starting the task, not exceptions thrown inside the
                // task.
                var task = new Task(() =>
                {
                    int? softid = SysPara.softid;
                    DataTable d1 = branchInfo.GetList(softid, strWhere);
                    // When GetList returns null, no binding takes place and the combo box keeps
                    // its previous contents.
                    if (d1 != null)
                    {
                        foreach (DataRow dr in d1.Rows)
                        {
                            branch = new bi_branch();
                            branch.branch_no = Utils.ToStringEx(dr["branch_no"]);
                            branch.branch_type = Utils.ToStringEx(dr["branch_type"]);
                            // Six-character numbers get four leading spaces, which indents them
                            // under shorter codes in the drop-down, e.g. "    [010101]Name".
                            if (branch.branch_no.Length == 6)
                                branch.branch_name = string.Format("    [{0}]{1}", Utils.ToStringEx(dr["branch_no"]), Utils.ToStringEx(dr["branch_name"]));
                            else
                                branch.branch_name = string.Format("[{0}]{1}", Utils.ToStringEx(dr["branch_no"]), Utils.ToStringEx(dr["branch_name"]));
                            branchs.Add(branch);
                        }

                        // When the filter matched nothing, the list is reloaded with only the
                        // "0000" prefix branches.
                        if (branchs.Count == 0)
                        {
                            d1 = branchInfo.GetList(softid, "and branch_no like '0000%'");
                            if (d1?.Rows?.Count > 0)
                            {
                                foreach (DataRow dr in d1.Rows)
                                {
                                    branch = new bi_branch();
                                    branch.branch_no = Utils.ToStringEx(dr["branch_no"]);
                                    branch.branch_type = Utils.ToStringEx(dr["branch_type"]);
                                    if (branch.branch_no.Length == 6)
                                        branch.branch_name = string.Format("    [{0}]{1}", Utils.ToStringEx(dr["branch_no"]), Utils.ToStringEx(dr["branch_name"]));
                                    else
                                        branch.branch_name = string.Format("[{0}]{1}", Utils.ToStringEx(dr["branch_no"]), Utils.ToStringEx(dr["branch_name"]));
                                    branchs.Add(branch);
                                }
                            }
                        }

                        // Binding has to happen on the control's thread, because the task runs on
                        // a pool thread. Invoke blocks the task until this delegate finishes.
                        cmb.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            cmb.ValueMember = "branch_no";
                            cmb.DisplayMember = "branch_name";
                            cmb.DataSource = branchs;
                            cmb.DropDownStyle = ComboBoxStyle.DropDownList;

                            // Prefers the current store; otherwise selects the first entry, when
                            // the list has any.
                            if (isSetValue)
                            {
                                if (branchs.Find(p => p.branch_no == SysPara.BranchNo) != null)
                                    cmb.SelectedValue = SysPara.BranchNo;
                                else if (branchs.Count > 0)
                                    cmb.SelectedValue = branchs.FirstOrDefault().branch_no;
                            }
                        }));
                    }
                });
                task.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, and null passes
        /// through unchanged. Other characters, including the LIKE wildcards % and _, are left as
        /// they are.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the branch numbers of the given type for the current softid. On an exception it
        /// logs and returns an empty list, but a null result from the data layer is returned as
        /// null.
        /// </summary>
        public List<string> Getbranch_nolst(string branch_type)
        {
            List<string> lstbranch_type = new List<string>();

            try
            {
                lstbranch_type = branchInfo.Getbranch_nolst(SysPara.softid, branch_type);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }

            return lstbranch_type;
        }

        /// <summary>
        /// Looks up the name for one branch number under the current softid. It returns an empty
        /// string when the lookup throws.
        /// </summary>
        public static string GetBranch_name(string branch_no)
        {
            string ssInSkfsName = string.Empty;

            try
            {
                DalBranchInfo branch = new DalBranchInfo();


                ssInSkfsName = branch.GetBranch_Name(SysPara.softid, branch_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }

            return ssInSkfsName;
        }

    }
}
