/*
 * Queries day-end payment totals for chosen branches and a date range, shows them in the grid and
 * prints the same data. The branch button edits SelectJG; search copies the dates and branches
 * into dateS, dateE and jg, then runs bizSale.GetDayPay on a background thread while a modal wait
 * form blocks the UI. The worker stores rows in results and calls ShowData, which moves itself
 * onto the UI thread, fills the grid and closes the wait form. Print sends the copied parameters
 * and results to bizSale.DayPrint, so it matches the last query rather than later edits to the
 * controls.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 日结打印
    /// </summary>
    public partial class FrmDayReport : FrmBaseNew
    {
        Thread thread;
        /// <summary>
        /// Created per search before the worker starts, so CloseWait from the worker always finds
        /// the current instance; null until the first search.
        /// </summary>
        FrmWait frmWait;

        /// <summary>
        /// Live branch selection keyed by branch number with branch names as values; seeded with
        /// the current branch on load.
        /// </summary>
        Dictionary<string, string> SelectJG = new Dictionary<string, string>();

        BizSale bizSale = new BizSale();
        BizPrint bizPrint = new BizPrint();

        /// <summary>
        /// Written by the worker thread and read on the UI thread by ShowData and printing;
        /// replaced, not merged, on each successful query.
        /// </summary>
        List<rpt_dayPayResult> results = new List<rpt_dayPayResult>();

        string dateS = string.Empty;
        string dateE = string.Empty;
        /// <summary>
        /// Copy of SelectJG taken at search time, so changing the selection afterwards does not
        /// change what gets printed.
        /// </summary>
        Dictionary<string, string> jg = new Dictionary<string, string>();

        public FrmDayReport()
        {
            InitializeComponent();
        }

        private void btnJG_Click(object sender, EventArgs e)
        {
            using (FrmSelectBranch frm = new FrmSelectBranch())
            {
                frm.SelectJG = SelectJG;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // An empty selection falls back to the current branch, so a query always has
                    // at least one branch.
                    SelectJG = frm.SelectJG;
                    if (SelectJG.Count == 0)
                        SelectJG.Add(SysPara.BranchNo, SysPara.BranchName);
                    txtjg.Text = string.Join(";", SelectJG.Values);
                }
            }
        }

        private void btnSeach_Click(object sender, EventArgs e)
        {
            try
            {
                if (!SysPara.Net)
                {
                    MessageBoxEx.Show(this, "网络不通，无法查询", "", false);
                    return;
                }
                dateS = DTP1.Value.ToString("yyyy-MM-dd");
                dateE = DTP2.Value.ToString("yyyy-MM-dd");
                // A new dictionary rather than a reference, so later reassignment or edits of
                // SelectJG leave this snapshot unchanged.
                jg = new Dictionary<string, string>(SelectJG);

                // Old rows and the total are cleared before the query, so a failed query leaves
                // nothing to print.
                results.Clear();
                UIHelper.DGVClear(DGV);
                UIHelper.SetText(lblpayAmt, string.Empty);
                UIHelper.SetControlVisible(lblpayAmt, false);
                UIHelper.SetControlVisible(label3, false);
                rpt_dayPayParam param = new rpt_dayPayParam();
                param.softid = SysPara.softid;
                // The range covers whole days: from midnight of the start picker's day through
                // 23:59:59 of the end picker's day, whatever time the pickers hold.
                param.start_date = DTP1.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                param.end_date = DTP2.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                param.branchs = new List<string>();
                if (SelectJG?.Count > 0)
                {
                    param.branchs.AddRange(SelectJG.Keys);
                }
                frmWait = new FrmWait("加载中，请稍等...");
                thread = new Thread(() =>
                {
                    BizResultPlus<rpt_dayPayResult> result = bizSale.GetDayPay(param);
                    if (result.bResult)
                    {
                        results = result.Lst;
                        ShowData();
                    }
                    else
                    {
                        // On failure the wait form must be closed on the UI thread first, or the
                        // modal ShowDialog below would keep blocking.
                        this.Invoke(new ThreadStart(() => CloseWait()));
                        MessageBoxEx.Show(this, result.errMsg, "", false);
                    }
                });
                thread.IsBackground = true;
                thread.Start();

                // Blocks here until the worker closes the form through CloseWait, either in
                // ShowData's finally or in the failure branch.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        void ShowData()
        {
            try
            {
                // Called from the worker thread, so it re-enters itself on the grid's thread; the
                // finally block then also runs in the original call, and CloseWait tolerates being
                // called again.
                if (this.DGV.InvokeRequired)
                {
                    this.DGV.Invoke(new ThreadStart(() =>
                    {
                        ShowData();
                    }));
                }
                else
                {
                    decimal total_c_pay = 0;
                    decimal total_pay = 0;

                    if (results?.Count > 0)
                    {
                        foreach (var item in results)
                        {
                            int rowNew = DGV.Rows.Add();
                            DGV.Rows[rowNew].Cells["colbranch"].Value = "[" + item.branch_jg + "]" + item.branch_name;
                            DGV.Rows[rowNew].Cells["coljh_no"].Value = item.jh_no;
                            DGV.Rows[rowNew].Cells["coloper"].Value = "[" + item.oper_id + "]" + item.oper_name;
                            if (item.start_date.HasValue)
                            {
                                DGV.Rows[rowNew].Cells["colstart_date"].Value = item.start_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if (item.end_date.HasValue)
                            {
                                DGV.Rows[rowNew].Cells["colend_date"].Value = item.end_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            DGV.Rows[rowNew].Cells["coldeal_name"].Value = item.deal_name;
                            // Rows with deal type "03" show the payment name alone and add to
                            // total_c_pay; every other row shows "[pay_way]pay_name" and adds to
                            // total_pay.
                            if (item.deal_type == "03")
                            {
                                DGV.Rows[rowNew].Cells["colpay_name"].Value = item.pay_name;
                            }
                            else
                            {
                                DGV.Rows[rowNew].Cells["colpay_name"].Value = "[" + item.pay_way + "]" + item.pay_name;
                            }
                            DGV.Rows[rowNew].Cells["colpay_amt"].Value = Utils.ToStringAmt(item.pay_amt, 2);
                            if(item.deal_type=="03")
                            {
                                total_c_pay += item.pay_amt;
                            }
                            else
                            {
                                total_pay += item.pay_amt;
                            }
                        }
                        // The total appears only if one of the sums is nonzero; an "03" row of
                        // 10.00 plus another row of 25.50 displays "总金额:35.50", while all-zero
                        // rows keep both labels hidden.
                        if (total_c_pay != 0 || total_pay != 0)
                        {
                            UIHelper.SetControlVisible(label3, true);
                            if (total_pay != 0 || total_c_pay != 0)
                            {
                                UIHelper.SetText(lblpayAmt, "总金额:" + Utils.ToStringAmt(total_pay + total_c_pay, 2));
                                UIHelper.SetControlVisible(lblpayAmt, true);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                CloseWait();
            }
        }

        /// <summary>
        /// Swallows any error, so a second call or a call on a form that is already closing does no
        /// harm.
        /// </summary>
        public void CloseWait()
        {
            try
            {
                if (frmWait != null)
                    frmWait.FormClose();
            }
            catch { }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing needs a prior successful query; results is empty after a failed or
                // still running search.
                if (results == null || results.Count == 0)
                {
                    MessageBoxEx.Show(this, "没有数据可打印，请先查询数据后再打印", "", false);
                    return;
                }
                string errMsg = string.Empty;
                // Uses the search snapshot, not the current pickers and selection; errMsg is
                // filled by DayPrint and appended to the failure message.
                bool bResult = bizSale.DayPrint(dateS, dateE, jg, results, ref errMsg);
                if (bResult)
                    MessageBoxEx.Show(this, "打印成功", "", false);
                else
                    MessageBoxEx.Show(this, "打印失败" + errMsg, "", false);

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void FrmDayReport_Load(object sender, EventArgs e)
        {
            txtjg.Text = SysPara.BranchName;
            // The form opens querying only the current branch with today as both start and end
            // date.
            SelectJG.Add(SysPara.BranchNo, SysPara.BranchName);
            DTP1.Value = DateTime.Now;
            DTP2.Value = DateTime.Now;
        }

        private void FrmDayReport_KeyDown(object sender, KeyEventArgs e)
        {
            // The P, S and C keys call the same handlers as the buttons, passing null sender and
            // args, which none of the handlers read.
            switch (e.KeyCode)
            {
                case Keys.P:
                    btnPrint_Click(null, null);
                    break;
                case Keys.S:
                    btnSeach_Click(null, null);
                    break;
                case Keys.C:
                    btnJG_Click(null, null);
                    break;
            }
        }
    }
}
