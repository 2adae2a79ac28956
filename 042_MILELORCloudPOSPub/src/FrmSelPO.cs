/*
 * Shows approved purchase orders for the current branch and lets the user pick one, returning its
 * sheet number in sheetNo with DialogResult.OK. When the form is shown it reads precision
 * settings, loads supplier-branch links, suppliers and branches, clears the grid, then queries
 * orders on a background task. AddDGV moves the result onto the UI thread, filters it, and passes
 * it to AddDGV2, which fills rows, resolves names from the cached lists and preselects a row.
 * Enter, double-click and the OK button all go through btnOK_Click. Escape and the close button
 * set DialogResult.No.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 选择采购订单
    /// </summary>
    public partial class FrmSelPO : FrmBaseNew
    {
        /// <summary>
        /// Holds the sheet number to preselect when given to the constructor. btnOK_Click
        /// overwrites it with the chosen row's sheet number, so callers read it after the dialog
        /// returns OK.
        /// </summary>
        public string sheetNo { get; set; }

        BizCaiGou bizCaiGou = new BizCaiGou();
        /** 数量保留几位小数 */
        public int decimals_length { get; private set; } = 2;
        /** 单价保留几位小数 */
        public int price_length { get; private set; } = 2;
        /** 金额保留几位小数 */
        public int other_length { get; private set; } = 2;
        public bool IsNoMsgOverNum { get; private set; } = false;
        public bool IsPISalePric { get; private set; } = false;

        BizBranchInfo bizBranchInfo = new BizBranchInfo();
        BizBrand bizBrand = new BizBrand();
        BizSysOper bizSysOper = new BizSysOper();

        /// <summary>
        /// These three caches are filled in FrmSelPO_Shown before the order query starts, so they
        /// are ready when AddDGV filters orders and AddDGV2 looks up names.
        /// </summary>
        List<bi_sup> sups = new List<bi_sup>();
        List<bi_branch> brands = new List<bi_branch>();
        List<bi_sup_branch> supbranch = new List<bi_sup_branch>();
        public FrmSelPO(string _sheetNo)
        {
            InitializeComponent();
            this.sheetNo = _sheetNo;
        }
        /// <summary>
        /// Each precision count keeps its default of 2 when its setting is empty; a setting of "3"
        /// makes decimals_length 3.
        /// </summary>
        private void LoadVar()
        {
            var v = BizSystem.GetValue(SysIds.decimals_length, false);
            if (Utils.ToStringEx(v, true) != "")
            {
                this.decimals_length = Utils.ToIntEx(v);
            }

            var prc_length = BizSystem.GetValue(SysIds.price_length, false);
            if (Utils.ToStringEx(prc_length, true) != "")
            {
                this.price_length = Utils.ToIntEx(prc_length);
            }

            var oth_length = BizSystem.GetValue(SysIds.other_length, false);
            if (Utils.ToStringEx(oth_length, true) != "")
            {
                this.other_length = Utils.ToIntEx(oth_length);
            }
            this.IsNoMsgOverNum = BizSystem.GetValue(SysIds.IsNoMsgOverNum, false) == "1";
            // Unlike the flag above, this one is true unless the setting is exactly "1", so a
            // missing setting makes it true.
            this.IsPISalePric = BizSystem.GetValue(SysIds.IsPISalePric, false) != "1";
        }

        private void FrmSelPO_Shown(object sender, EventArgs e)
        {
            try
            {
                this.LoadVar();
                supbranch = MILELOR.Cloud.POS.BLL.BizSup.GetSupBranch();
                bi_supParam bi_SupParam = new bi_supParam();
                bi_SupParam.softid = SysPara.softid;
                bi_SupParam.pageIndex = 1;
                // A page size of 9999 fetches the supplier list in one page, so the name lookup in
                // AddDGV2 sees every supplier that page returns.
                bi_SupParam.pageSize = 9999;
                sups = bizBrand.GetSupList(bi_SupParam);//货商
                brands = bizBranchInfo.GetLst(SysPara.softid);//机构



                // The grid is cleared before the task starts, so only rows from this query are
                // shown.
                this.DGVClear();
                PosOrderParam pPoResultParam = new PosOrderParam();
                pPoResultParam.softid = SysPara.softid;
                pPoResultParam.appFlag = "1";
                // All orders for this branch are requested in one page. Status, approval and date
                // filtering happens in AddDGV.
                pPoResultParam.PageSize = int.MaxValue;
                pPoResultParam.branchNo = SysPara.BranchNo;

                // The query runs off the UI thread so the form stays responsive. Grid and
                // message-box work from here goes through Invoke. The inner catch logs failures
                // inside the task; the outer catch covers only the synchronous loading above.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                    Result result = this.bizCaiGou.SelectPoMaster(pPoResultParam);
                    if (result.bResult)
                    {
                        // oResult is turned into text and deserialized into the order list.
                        var list = Utils.ToStringEx(result.oResult).ToObject<List<po_masterResult>>();

                        AddDGV(list);
                    }
                    else
                    {
                        this.Invoke(new ThreadStart(delegate { MessageBoxEx.Show(result.errMsg); }));
                    }
                    // This runs after success and after failure, so the grid gets focus either
                    // way.
                    this.Invoke(new ThreadStart(delegate
                    {
                        this.Activate();
                        this.ActiveControl = DGV;
                    }));
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// When called from the task, the method re-invokes itself on the grid's thread, so
        /// filtering and adding rows always run on the UI thread.
        /// </summary>
        private void AddDGV(List<po_masterResult> param)
        {
            try
            {
                if (DGV.InvokeRequired)
                {
                    DGV.Invoke(new ThreadStart(delegate { AddDGV(param); }));
                }
                else
                {
                    // Keeps orders with status "00" or "01", approve_flag "1" and valid_date no
                    // earlier than one month before now. For example, on 15 March an order valid
                    // to 20 February is kept and one valid to 10 February is dropped.
                    if (param != null)
                        param = param.FindAll(p => (p.order_status == "00" || p.order_status == "01") && p.approve_flag == "1" && p.valid_date >= DateTime.Now.AddMonths(-1));
                    if (param?.Count > 0)
                    {
                        // Branch "0000" sees every filtered order. Any other branch sees only
                        // orders whose supplier has a link whose branch_jg starts with the branch
                        // number or is "*" or "%". If no link matches, nothing is added and the
                        // grid stays empty.
                        if (SysPara.BranchNo != "0000")
                        {
                            if (supbranch?.Count > 0 && param?.Count > 0)
                            {
                                // With BranchNo "01", links with branch_jg "01", "0102" or "*" all
                                // qualify.
                                List<bi_sup_branch> lnow = supbranch.FindAll(p => p.branch_jg.StartsWith(SysPara.BranchNo) || p.branch_jg == "*" || p.branch_jg == "%");
                                if (lnow?.Count > 0 && param?.Count > 0)
                                {
                                    List<po_masterResult> l2 = new List<po_masterResult>();
                                    // Each order is added at most once, even when several links
                                    // share its supplier, because Find stops at the first match.
                                    foreach (var item in param)
                                    {
                                        if (lnow.Find(p => p.sup_no == item.sup_no) != null)
                                        {
                                            l2.Add(item);
                                        }
                                    }
                                    AddDGV2(l2);
                                }
                            }
                        }
                        else
                        {
                            AddDGV2(param);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception reaches the task's catch in FrmSelPO_Shown, where it is logged.
                throw ex;
            }
        }
        private void AddDGV2(List<po_masterResult> param)
        {
            if (param?.Count > 0)
            {
                // Rows are listed by sheet number in descending text order, so the first row has
                // the highest sheet number.
                foreach (var item in param.OrderByDescending(p => p.sheet_no))
                {
                    int row = DGV.Rows.Add();
                    // A status other than the three codes shows the same text as "00".
                    string str = "未入库";
                    if (item.order_status == "00")
                    {
                        str = "未入库";
                    }
                    else if (item.order_status == "01")
                    {
                        str = "部分入库";
                    }
                    else if (item.order_status == "02")
                    {
                        str = "已入库";
                    }

                    DGV.Rows[row].Cells["col_order_status"].Value = str;
                    DGV.Rows[row].Cells["col_sheet_no"].Value = item.sheet_no;
                    DGV.Rows[row].Cells["col_sup_no"].Value = item.sup_no;
                    // The supplier and branch name cells stay empty when no cached entry matches
                    // the code.
                    if (sups?.Count > 0)
                    {
                        var o = sups.Find(p => p.sup_no == item.sup_no);
                        if (o != null)
                        {
                            DGV.Rows[row].Cells["col_sup_name"].Value = o.sup_name;
                        }
                    }
                    DGV.Rows[row].Cells["col_branch_no"].Value = item.branch_no;
                    if (brands?.Count > 0)
                    {
                        var o2 = brands.Find(p => p.branch_no == item.branch_no);
                        if (o2 != null)
                        {
                            DGV.Rows[row].Cells["col_branch_name"].Value = o2.branch_name;
                        }
                    }
                    // Amounts always get two decimals, whatever other_length holds.
                    DGV.Rows[row].Cells["col_sheet_amt"].Value = ConvertAmt(item.sheet_amt);
                    DGV.Rows[row].Cells["col_oper_name"].Value = BizSysOper.GetSaleManName(item.oper_id);
                    // A deal_man of "0" or blank shows a fixed unsigned label instead of a name
                    // lookup.
                    if (item.deal_man == "0" || Utils.ToStringEx(item.deal_man, true) == "")
                    {
                        DGV.Rows[row].Cells["col_deal_man_name"].Value = "未签名";
                    }
                    else
                    {
                        DGV.Rows[row].Cells["col_deal_man_name"].Value = BizSysOper.GetSaleManName(item.deal_man);
                    }
                    DGV.Rows[row].Cells["col_oper_date"].Value = item.oper_date;
                    DGV.Rows[row].Cells["col_approve_date"].Value = item.approve_date;
                    DGV.Rows[row].Cells["col_valid_date"].Value = item.valid_date;
                    DGV.Rows[row].Cells["col_m_memo"].Value = item.m_memo;
                }
                // The first row is selected by default. Because MultiSelect is off, selecting a
                // matching row below replaces this selection.
                DGV.Rows[0].Selected = true;

                // The match is an exact string comparison against each row's sheet number.
                if (Utils.ToStringEx(sheetNo, true) != "")
                {
                    foreach (DataGridViewRow dRow in DGV.Rows)
                    {
                        var tmpSheetNo = Utils.ToStringEx(dRow.Cells["col_sheet_no"].Value);
                        if (sheetNo == tmpSheetNo)
                        {
                            dRow.Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same marshal-to-UI-thread pattern as AddDGV.
        /// </summary>
        private void DGVClear()
        {
            if (DGV.InvokeRequired)
            {
                DGV.Invoke(new ThreadStart(delegate { this.DGVClear(); }));
            }
            else
            {
                this.DGV.Rows.Clear();
            }
        }
        /// <summary>
        /// The four converters share one pattern: null becomes "0", anything else its string form,
        /// and Utils.ToStringAmt then formats it to a place count. They differ only in which count
        /// they use.
        /// </summary>
        private string ConvertQty(object o)
        {
            string n = "0";
            if (o != null)
                n = Utils.ToStringEx(o);
            n = Utils.ToStringAmt(n, decimals_length);
            return n;
        }
        private string ConvertPrc(object o)
        {
            string n = "0";
            if (o != null)
                n = Utils.ToStringEx(o);
            n = Utils.ToStringAmt(n, price_length);
            return n;
        }
        private string ConvertOther(object o)
        {
            string n = "0";
            if (o != null)
                n = Utils.ToStringEx(o);
            n = Utils.ToStringAmt(n, other_length);
            return n;
        }
        /// <summary>
        /// The place count here is fixed at 2 instead of coming from a setting.
        /// </summary>
        private string ConvertAmt(object o)
        {
            string n = "0";
            if (o != null)
                n = Utils.ToStringEx(o);
            n = Utils.ToStringAmt(n, 2);
            return n;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel returns No rather than Cancel, so callers should test for OK rather than
            // Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The selection is empty when the grid has no rows or the user has cleared it. In that
            // case only a message appears and the dialog stays open.
            if (DGV.SelectedRows?.Count > 0)
            {
                this.sheetNo = Utils.ToStringEx(DGV.SelectedRows[0].Cells["col_sheet_no"].Value);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBoxEx.Show(this, "没有选中订单");
            }
        }

        /// <summary>
        /// Enter and Escape call the button handlers with null arguments, which those handlers
        /// never read.
        /// </summary>
        private void FrmSelPO_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(sender, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, null);
            }
        }

        /// <summary>
        /// A double-click on any cell, header row included, confirms whatever row is currently
        /// selected.
        /// </summary>
        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnOK_Click(sender, null);
        }
    }
}
