/*
 * Loads branch (store) records through the data-access class and turns them either into combo-box
 * items or into `bi_branch` models. `BranchData` and `BranchDataDT` build their item lists on a
 * background task. They then marshal back to the control's thread with `Invoke` to bind the list.
 * The lookup methods pass the current `SysPara.softid` with a filter fragment and map the returned
 * `DataTable`. `GetSinleModel` maps only the first row and skips absent columns. `GetMold` maps
 * every row and expects most columns to be present. Instance methods share one DAL object; static
 * methods create their own.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 门店信息业务逻辑层
    /// </summary>
    public class BizBranchInfo
    {
        #region 私有变量



        /// <summary>
        /// The constructor does nothing; the shared DAL object is created by the field initializer
        /// at the bottom of the class, which runs before this body.
        /// </summary>
        public BizBranchInfo()
        {
        }

        #endregion

        /// <summary>
        /// 门店信息
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="isStorage"></param>
        /// <param name="isShowAll"></param>
        public void BranchData(ComboBox cmb, bool isStorage, bool isShowAll = false)
        {
            // An empty filter means no extra restriction, so in storage mode every branch of the
            // current softid is queried.
            string strWhere = string.Empty;
            // Filled by the background task and then handed to the combo box as its data source,
            // so it is only read after the task has finished adding to it.
            List<bi_branch> branchs = new List<bi_branch>();
            try
            {
                if (!isStorage)
                {
                    // Restricts the query to branch numbers that start with the current branch
                    // number. For example, 0001 admits 0001, 000101 and 000102. The fragment
                    // begins with "and".
                    strWhere = string.Format("and branch_no like'{0}%'", SysPara.BranchNo);
                }
                // The query and list building run off the UI thread, so this call returns before
                // the combo box is filled. Exceptions thrown inside the task are not seen by the
                // surrounding catch; the continuation below logs them.
                Task task = new Task(() =>
                {
                    // `softid` is read when the task runs, not when `BranchData` is called.
                    var softid = SysPara.softid;
                    var dt = branchInfo.GetList(softid, strWhere);
                    // With no table the task ends quietly and the combo box is left as it was,
                    // with no data source set.
                    if (dt == null) return;
                    foreach (DataRow dr in dt.Rows)
                    {
                        var branch_no = Utils.ToStringEx(dr["branch_no"]);
                        var branch_name = Utils.ToStringEx(dr["branch_name"]);
                        bi_branch branch = new bi_branch();
                        branch.branch_no = branch_no;
                        //总部显示全部门店
                        if (isShowAll)
                        {
                            // In show-all mode six-character numbers are indented by four spaces,
                            // so they appear nested under shorter numbers. Every row is added in
                            // this mode.
                            if (branch_no.Length == 6)
                                branch.branch_name = "    [" + branch_no + "]" + branch_name;
                            else
                                branch.branch_name = "[" + branch_no + "]" + branch_name;

                            branchs.Add(branch);
                        }
                        else
                        {
                            // Outside show-all mode only six-character branch numbers become
                            // items; any other length is dropped.
                            if (branch_no.Length == 6)
                            {
                                branch.branch_name = "[" + branch_no + "]" + branch_name;
                                branchs.Add(branch);
                            }
                        }
                    }
                    // Picks the preselected item: the current branch itself in show-all mode,
                    // otherwise its first child. For example, 0001 becomes 000101.
                    string sBranchNo = isShowAll ? SysPara.BranchNo : SysPara.BranchNo + "01";
                    // WinForms controls must be changed on the thread that created them. `Invoke`
                    // runs this block there and blocks the task until the block completes.
                    cmb.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        // Value and display members are set before `DataSource` so the binding
                        // uses them from the start. `SelectedValue` is set afterwards because it
                        // needs the bound items.
                        cmb.ValueMember = "branch_no";
                        cmb.DisplayMember = "branch_name";
                        cmb.DataSource = branchs;
                        cmb.SelectedValue = sBranchNo;
                        // `DropDownList` makes the box selection-only, so the user cannot type a
                        // branch that is not in the list.
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    }));
                });
                task.ContinueWith(t => Log.WriteLog(typeof(BizBranchInfo), t.Exception), TaskContinuationOptions.OnlyOnFaulted);
                task.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }
        }

        /// <summary>
        /// 根据门店编号获得门店名称
        /// </summary>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public static string GetBranch_name(string branch_no)
        {
            // Stays empty when the lookup throws, so callers get an empty string rather than an
            // exception.
            string res = string.Empty;
            try
            {
                // A static method cannot reach the instance field `branchInfo`, so it builds its
                // own DAL object.
                DalBranchInfo dbr = new DalBranchInfo();
                res = dbr.GetBranch_Name(SysPara.softid, branch_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }
            return res;
        }

        /// <summary>
        /// 根据门店编号获得门店名称（GetBranch_name 的另一调用名）
        /// </summary>
        public static string GetBranchName(string branch_no)
        {
            // Same result as `GetBranch_name`, including the empty string on failure.
            return GetBranch_name(branch_no);
        }

        /// <summary>
        /// 根据门店编号获得门店信息
        /// </summary>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public static bi_branch GetBranch_Info(string branch_no)
        {
            // Returned as is, with default fields, when the query fails or no row matches.
            bi_branch res = new bi_branch();
            try
            {
                // A null number is treated as empty, and single quotes are doubled so the value
                // stays inside the literal. For example, `A'B` yields `and branch_no ='A''B'`.
                string strWhere = "and branch_no ='" + (branch_no ?? string.Empty).Replace("'", "''") + "'";
                DalBranchInfo dbr = new DalBranchInfo();
                DataTable dt = dbr.GetList(SysPara.softid, strWhere);
                // Only the first mapped row is kept. An empty result makes `[0]` throw
                // `ArgumentOutOfRangeException`, which is logged, and the empty instance from
                // above is returned.
                res = GetMold(dt)[0];
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }
            return res;
        }

        /// <summary>
        /// 获取门店
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_branch> GetLst(int softid)
        {
            // An empty filter returns every branch for the given softid. There is no try/catch
            // here, so query or mapping exceptions reach the caller.
            var dt = branchInfo.GetList(softid, string.Empty);
            return GetMold(dt);
        }

        /// <summary>
        /// Returns null when the DAL yields no rows, because `GetSinleModel` only creates a model
        /// for a non-empty table.
        /// </summary>
        public bi_branch GetSingle(int softid, string branch_jg)
        {
            var dt = branchInfo.GetSingle(softid, branch_jg);
            return GetSinleModel(dt);
        }

        /// <summary>
        /// 获取model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bi_branch GetSinleModel(DataTable dt)
        {
            // Null is the result for a null table, a table without rows, or a null `Rows`
            // collection. The `?.` chain yields a null count, and `null > 0` is false.
            bi_branch model = null;
            if (dt?.Rows?.Count > 0)
            {
                model = new bi_branch();
                // Each column is checked before it is read, so a query that returns fewer columns
                // leaves those fields at their defaults instead of throwing.
                if (dt.Columns.Contains("softid"))
                {
                    model.softid = Utils.ToIntEx(dt.Rows[0]["softid"]);
                }
                if (dt.Columns.Contains("branch_no"))
                {
                    model.branch_no = Utils.ToStringEx(dt.Rows[0]["branch_no"]);
                }
                if (dt.Columns.Contains("branch_name"))
                {
                    model.branch_name = Utils.ToStringEx(dt.Rows[0]["branch_name"]);
                }
                if (dt.Columns.Contains("parent_no"))
                {
                    model.parent_no = Utils.ToStringEx(dt.Rows[0]["parent_no"]);
                }
                if (dt.Columns.Contains("branch_addr"))
                {
                    model.branch_addr = Utils.ToStringEx(dt.Rows[0]["branch_addr"]);
                }
                if (dt.Columns.Contains("branch_zip"))
                {
                    model.branch_zip = Utils.ToStringEx(dt.Rows[0]["branch_zip"]);
                }
                if (dt.Columns.Contains("branch_tel"))
                {
                    model.branch_tel = Utils.ToStringEx(dt.Rows[0]["branch_tel"]);
                }
                if (dt.Columns.Contains("branch_fax"))
                {
                    model.branch_fax = Utils.ToStringEx(dt.Rows[0]["branch_fax"]);
                }
                if (dt.Columns.Contains("branch_man"))
                {
                    model.branch_man = Utils.ToStringEx(dt.Rows[0]["branch_man"]);
                }
                if (dt.Columns.Contains("branch_email"))
                {
                    model.branch_email = Utils.ToStringEx(dt.Rows[0]["branch_email"]);
                }
                if (dt.Columns.Contains("branch_status"))
                {
                    model.branch_status = Utils.ToStringEx(dt.Rows[0]["branch_status"]);
                }
                if (dt.Columns.Contains("branch_type"))
                {
                    model.branch_type = Utils.ToStringEx(dt.Rows[0]["branch_type"]);
                }
            }
            return model;
        }

        /// <summary>
        /// 获取model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static List<bi_branch> GetMold(DataTable dt)
        {
            // Always returns a list, which is empty for a null or row-less table; callers that
            // index it must handle the empty case.
            List<bi_branch> lst = new List<bi_branch>();
            if (dt?.Rows?.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    bi_branch model = new bi_branch();
                    if (dr != null)
                    {
                        // A database NULL arrives as `DBNull.Value`, whose `ToString` is empty, so
                        // NULL skips the parse. Any other non-numeric text makes `int.Parse`
                        // throw.
                        if (dr["softid"] != null && dr["softid"].ToString() != "")
                        {
                            model.softid = int.Parse(dr["softid"].ToString());
                        }
                        // The indexer returns `DBNull.Value` rather than null, so this test passes
                        // for NULL values and the field becomes an empty string. All columns
                        // except `branch_type` must exist, or the indexer throws
                        // `ArgumentException`.
                        if (dr["branch_no"] != null)
                        {
                            model.branch_no = dr["branch_no"].ToString();
                        }
                        if (dr["branch_name"] != null)
                        {
                            model.branch_name = dr["branch_name"].ToString();
                        }
                        if (dr["parent_no"] != null)
                        {
                            model.parent_no = dr["parent_no"].ToString();
                        }
                        if (dr["branch_addr"] != null)
                        {
                            model.branch_addr = dr["branch_addr"].ToString();
                        }
                        if (dr["branch_zip"] != null)
                        {
                            model.branch_zip = dr["branch_zip"].ToString();
                        }
                        if (dr["branch_tel"] != null)
                        {
                            model.branch_tel = dr["branch_tel"].ToString();
                        }
                        if (dr["branch_fax"] != null)
                        {
                            model.branch_fax = dr["branch_fax"].ToString();
                        }
                        if (dr["branch_man"] != null)
                        {
                            model.branch_man = dr["branch_man"].ToString();
                        }
                        if (dr["branch_email"] != null)
                        {
                            model.branch_email = dr["branch_email"].ToString();
                        }
                        if (dr["branch_status"] != null)
                        {
                            model.branch_status = dr["branch_status"].ToString();
                        }
                        // Only `branch_type` is optional here; it is read through
                        // `Utils.ToStringEx` and only when the column is present.
                        if (dt.Columns.Contains("branch_type"))
                        {
                            model.branch_type = Utils.ToStringEx(dr["branch_type"]);
                        }
                    }
                    // One model is added per row, so the list count equals the table's row count.
                    lst.Add(model);
                }
            }
            return lst;
        }

        /// <summary>
        /// 门店信息
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="isStorage"></param>
        public void BranchDataDT(ComboBox cmb, bool isStorage)
        {
            // Unlike `BranchData`, this does not query anything; the list is a single fixed
            // head-office entry.
            try
            {
                Task task = new Task(() =>
                {
                    bi_branch branch = new bi_branch();
                    // The value is fixed at 0000. It is only preselected if `SysPara.BranchNo`
                    // equals 0000.
                    branch.branch_no = "0000";
                    branch.branch_name = "[0000]公司总部";
                    List<bi_branch> branchs = new List<bi_branch>();
                    branchs.Add(branch);
                    // Marshals the binding to the control's thread, as in `BranchData`; `Invoke`
                    // waits for the block to finish.
                    cmb.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        cmb.ValueMember = "branch_no";
                        cmb.DisplayMember = "branch_name";
                        cmb.DataSource = branchs;
                        // Set after `DataSource` so the matching item, if there is one, can be
                        // selected.
                        cmb.SelectedValue = SysPara.BranchNo;
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    }));
                });
                task.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }
        }

        #region 私有变量
        /// <summary>
        /// One DAL instance shared by the instance methods `BranchData`, `GetLst` and `GetSingle`.
        /// The `BranchData` task also uses it from a pool thread.
        /// </summary>
        DalBranchInfo branchInfo = new DalBranchInfo();
        #endregion
    }
}
