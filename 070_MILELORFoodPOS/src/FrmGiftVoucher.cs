/*
 * Lists gift vouchers in a paged grid and issues the ticked ones to a member looked up from the
 * text typed in txtInput. Loading runs on a background thread: GetDate fetches the whole list once
 * into TradingList and computes PageCount, then BandDdataGridView puts one page, sorted by
 * end_date, onto the grid through Invoke. Issuing starts in doQuery, which starts a watchdog
 * thread and a query thread and then blocks on a modal FrmWait until one of them closes it.
 * GetVipInfo resolves the member, joins the ticked card ids, calls UpdateIssueVip_no and reloads
 * the list. The shared finish flag and startTime let the watchdog and the query thread coordinate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model.GiftVoucher;

namespace MILELOR.Food.POS
{
    public partial class FrmGiftVoucher : FormBase
    {
        /// <summary>
        /// Current page, 1-based; the next and previous handlers clamp it to 1..PageCount.
        /// </summary>
        private int PageIndex = 1;

        /// <summary>
        /// Recomputed by GetDate as the ceiling of the voucher count over PageSize, so it is 0 when
        /// the list is empty.
        /// </summary>
        private int PageCount = 1;

        /// <summary>
        /// Rows per page; for example 15 vouchers give ceil(15/7) = 3 pages, and page 3 shows a
        /// single row.
        /// </summary>
        private int PageSize = 7;

        /// <summary>
        /// Assigned in doQuery just before ShowDialog and closed through CloseWait, either by the
        /// query thread or by the watchdog.
        /// </summary>
        private FrmWait frmWait = null;//查询会员过程中的遮挡窗体

        private vip_infoParam sechparam;

        /// <summary>
        /// The watchdog measures elapsed time from this value; GetVipInfo sets it to
        /// DateTime.MaxValue while the member picker is open, so the elapsed time is negative and
        /// cannot pass the limit, and then resets it to now.
        /// </summary>
        private DateTime startTime;
        BizGiftVoucher bizGiftVoucher = new BizGiftVoucher();
        
        BizVipInfo bizVipInfo = new BizVipInfo();

        /// <summary>
        /// Full unpaged result of the last fetch; GetDate replaces it and BandDdataGridView only
        /// slices it, so paging makes no server call.
        /// </summary>
        private List<vip_trading_stampParam> TradingList = new List<vip_trading_stampParam>();

        /// <summary>
        /// doQuery sets it to false; GetVipInfo's finally block or the watchdog's timeout sets it
        /// to true, and the watchdog polls it once a second.
        /// </summary>
        private bool finish = false;

        public FrmGiftVoucher()
        {
            InitializeComponent();
        }

        #region window Eventhanders

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The checkbox caption works as the state: the first caption ticks every row on the page
        /// and switches the caption, and the second inverts each row's tick and switches back.
        /// EndEdit commits any pending cell edit before the values are overwritten.
        /// </summary>
        private void chxAllelection_Click(object sender, EventArgs e)
        {
            if (chxAllelection.Text == "全选")
            {
                dataGridViewEx.EndEdit();
                for (int i = 0; i < dataGridViewEx.Rows.Count; i++)
                {
                    dataGridViewEx.Rows[i].Cells[0].Value = true;
                }
                chxAllelection.Text = "反选";
            }
            else if (chxAllelection.Text == "反选")
            {
                dataGridViewEx.EndEdit();
                for (int i = 0; i < dataGridViewEx.Rows.Count; i++)
                {
                    // Convert.ToBoolean turns a null cell into false, so unset cells become
                    // ticked.
                    dataGridViewEx.Rows[i].Cells[0].Value = !Convert.ToBoolean(dataGridViewEx.Rows[i].Cells[0].Value);
                }
                chxAllelection.Text = "全选";
            }
        }

        #endregion

        /// <summary>
        /// Starts at page 1 and fetches on a background thread, so the form shows before the data
        /// arrives.
        /// </summary>
        private void FrmGiftVoucher_Load(object sender, EventArgs e)
        {
            PageIndex = 1;
            GetTradingList();
        }

        #region dataGridViewEx
        /// <summary>
        /// The grid and its columns are read-only, so ticking is done here: a click anywhere on a
        /// row flips its column-0 value. Header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dataGridViewEx_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx.EndEdit();
            if (e.RowIndex < 0)
            { return; }
            else
                dataGridViewEx.Rows[e.RowIndex].Cells[0].Value = !Convert.ToBoolean(dataGridViewEx.Rows[e.RowIndex].Cells[0].Value);
        }
        #endregion

        /// <summary>
        /// Increments first and then clamps; on page 3 of 3 the index becomes 4, is set back to 3,
        /// and only the message is shown, with no rebind.
        /// </summary>
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                BandDdataGridView(PageIndex);
            }
        }

        /// <summary>
        /// Mirror of the next-page handler: page 1 goes to 0, is set back to 1, and the grid is
        /// left unchanged.
        /// </summary>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                BandDdataGridView(PageIndex);
            }
        }

        /// <summary>
        /// Fetches the full list again and shows page 1; GetVipInfo also calls it after an issue
        /// attempt.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
            GetTradingList();
        }

        /// <summary>
        /// Goes on only if at least one row on the current page is ticked. Ticks do not survive a
        /// page change, because BandDdataGridView adds every row unticked.
        /// </summary>
        private void butIssue_Click(object sender, EventArgs e)
        {
            dataGridViewEx.EndEdit();
            bool flag = false;
            for (int i = 0; i < dataGridViewEx.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridViewEx.Rows[i].Cells[0].Value))
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                doQuery();
            }
            else
            {
                MessageBoxEx.Show("请先选中礼券！");
            }
        }
        /// <summary>
        /// May be called from any thread; the Invoke runs the update on the UI thread and shows
        /// "page/count", or "0/0" when there are no pages.
        /// </summary>
        private void PageNumberShow()
        {
            this.labelEx9.Invoke(new ThreadStart(() =>
            {
                if (PageCount == 0)
                {
                    this.labelEx9.Text = 0.ToString() + "/" + PageCount.ToString();
                }
                else
                {
                    this.labelEx9.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                }
            }));
        }

        /// <summary>
        /// Passes the current PageIndex boxed to the thread, and GetDate converts it back with
        /// Utils.ToIntEx.
        /// </summary>
        public void GetTradingList()
        {
            Thread GetTrading = new Thread(new ParameterizedThreadStart(GetDate));
            GetTrading.IsBackground = true;
            GetTrading.Start(PageIndex);
        }

        /// <summary>
        /// Runs off the UI thread. It clears the grid through Invoke first, so the grid stays empty
        /// while the server call runs. When the call succeeds but LstResult is null, the grid stays
        /// empty and PageCount keeps its old value; failures and exceptions are reported in a
        /// message box, and exceptions are also logged.
        /// </summary>
        private void GetDate(object PageIndex)
        {
            try
            {
                this.dataGridViewEx.Invoke(new ThreadStart(() =>
                {
                    dataGridViewEx.Rows.Clear();
                }));
                PageQueryResult<vip_trading_stampParam> pqResult = bizGiftVoucher.GetSale("0", string.Empty, string.Empty);
                if (pqResult.bResult)
                {
                    if (pqResult.LstResult != null)
                    {
                        if (pqResult.LstResult != null && pqResult.LstResult.Count > 0)
                        {
                            TradingList = pqResult.LstResult;
                        }
                        else
                        {
                            TradingList = new List<vip_trading_stampParam>();
                        }
                        // Utils.ToDecimal makes the division decimal so that Math.Ceiling rounds a
                        // partial page up, for example 8/7 gives 2; zero vouchers give 0 pages.
                        PageCount = Convert.ToInt32(Math.Ceiling((Utils.ToDecimal(TradingList.Count) / PageSize)));
                        BandDdataGridView(Utils.ToIntEx(PageIndex));
                    }
                }
                else
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("获取礼券数据失败，错误原因：" + pqResult.errMsg);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                MILELOR.Food.ControlEx.MessageBoxEx.Show("获取礼券数据失败,错误原因：" + ex.Message);
            }
        }

        /// <summary>
        /// Sorts the cached list by end_date, skips (pageIndex - 1) * PageSize rows and takes
        /// PageSize, so page 2 shows items 8 to 14. It is called from the background thread in
        /// GetDate and from the UI thread in the page handlers, and Invoke handles both.
        /// </summary>
        private void BandDdataGridView(int pageIndex)
        {
            List<vip_trading_stampParam> BandTradingList = new List<vip_trading_stampParam>();
            BandTradingList = TradingList.OrderBy(x => x.end_date).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
            this.dataGridViewEx.Invoke(new ThreadStart(() =>
            {
                dataGridViewEx.Rows.Clear();
                int LQstartdate = 0;
                int LQenddate = 30;
                // The 0 and 30 starting values are always overwritten by what Utils.ToIntEx
                // returns for the two system settings. A value above zero moves the matching
                // displayed date to today plus that many days, while zero or less leaves the
                // server date.
                LQstartdate = Utils.ToIntEx(BizSystem.GetValue("LQstartdate", false));
                LQenddate = Utils.ToIntEx(BizSystem.GetValue("LQenddate", false));
                // The base date comes from the server through BizSale, but the offsets above are
                // added to the local DateTime.Now.
                DateTime Sysdate = Convert.ToDateTime(new BizSale().GetDate());
                DateTime stropt = Sysdate;
                DateTime endopt = Sysdate;
                if (LQstartdate > 0)
                {
                    endopt = DateTime.Now.AddDays(LQstartdate);
                }
                if (LQenddate > 0)
                {
                    stropt = DateTime.Now.AddDays(LQenddate);
                }
                if (BandTradingList != null && BandTradingList.Count > 0)
                {
                    for (int i = 0; i < BandTradingList.Count; i++)
                    {
                        // Row number restarts at 1 on each page. The start-date column shows
                        // endopt at 00:00:00 and the end-date column shows stropt at 23:59:59, so
                        // every row on the page gets the same date pair, computed here and not
                        // read from the voucher.
                        dataGridViewEx.Rows.Add(false,
                                            (i + 1),
                                            BandTradingList[i].card_id,
                                            BandTradingList[i].cp_name,
                                            BandTradingList[i].cp_value,
                                            endopt.ToString("yyyy-MM-dd 00:00:00"),
                                            stropt.ToString("yyyy-MM-dd 23:59:59")
                                       );
                    }
                }
                // Resets the select-all caption and the checked state, so each newly bound page
                // starts with the ticking caption.
                chxAllelection.Text = "全选";
                chxAllelection.Checked = false;
            }));
            PageNumberShow();
        }

        /// <summary>
        /// Rejects empty input and input that RegexUtilities.IsHasCHZN flags, then starts the
        /// watchdog before the query thread; ShowDialog keeps the UI thread blocked until CloseWait
        /// closes the wait form.
        /// </summary>
        private void doQuery()
        {
            try
            {
                if (this.txtInput.Text == "")
                {
                    MessageBoxEx.Show("没有输入会员号");
                    return;
                }

                if (RegexUtilities.IsHasCHZN(this.txtInput.Text))
                {
                    MessageBoxEx.Show(this, "会员号必须为数字！");
                    this.txtInput.Focus();
                    return;
                }

                // Declared before the watchdog lambda so that the lambda captures the variable and
                // can abort the thread assigned further down.
                Thread threadQuery = null;
                finish = false;

                #region 新开一个线程 监控查询时间
                Thread watchThread = new Thread(new ThreadStart(() =>
                    {
                        startTime = DateTime.Now;
                        while (true)
                        {
                            if (finish)
                            {
                                CloseWait(frmWait);
                                break;
                            }

                            // Checked once a second; when it trips, the handling is marshalled to
                            // the UI thread to show the message, abort the query thread, set
                            // finish and close the wait form. If Invoke throws, the exception is
                            // swallowed and the loop exits either way.
                            if ((DateTime.Now - startTime).Seconds > 15)
                            {
                                try
                                {
                                    this.Invoke(new ThreadStart(() =>
                                                {
                                                    MessageBoxEx.Show(this, "会员礼券发行超时,请检查网络状况。");
                                                    if (threadQuery != null)
                                                    {
                                                        try
                                                        {
                                                            threadQuery.Abort();
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    finish = true;
                                                    CloseWait(frmWait);
                                                }
                                                ));
                                }
                                catch
                                {
                                }
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                    }
                ));
                watchThread.IsBackground = true;
                watchThread.Start();
                #endregion

                frmWait = new FrmWait("");

                this.sechparam = new vip_infoParam();
                sechparam.querType = "query";
                sechparam.querValue = this.txtInput.Text.Trim();
                threadQuery = new Thread(new ThreadStart(() =>
                {
                    GetVipInfo(sechparam);
                }
                ));
                threadQuery.IsBackground = true;
                threadQuery.Start();


                // While this modal dialog runs, its message loop handles the worker threads'
                // Invoke calls, so they can touch the grid and show dialogs even though the UI
                // thread is blocked here.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Runs on the query thread. Several matches open a picker, one match is used directly, an
        /// empty list gives a not-found message, and a null list gives a server-failure message.
        /// </summary>
        private void GetVipInfo(vip_infoParam sechparam)
        {
            try
            {
                List<vip_infoParam> lstdata = bizVipInfo.Select(sechparam).LstResult;
                if (lstdata != null && lstdata.Count > 0)
                {

                    vip_infoParam vip_info = null;
                    vip_trading_stampParam vip_trading_stamp = null;
                    if (lstdata.Count > 1)
                    {
                        // Pauses the watchdog while the user chooses a member; it is reset to now
                        // after the picker closes.
                        startTime = DateTime.MaxValue;
                        this.Invoke(new ThreadStart(() =>
                        {
                        // Centres the picker on this form by hand: the parent's location plus half
                        // the size difference, with StartPosition set to Manual.
                        FrmVipSelect vipselect = new FrmVipSelect(lstdata);
                        Point p = this.Location;//先取得父窗口的位置
                        p.X += this.Width / 2 - vipselect.Width / 2;//取得父窗口的宽度 - 这个以打开的子窗体的宽度再除以2就等于了子窗体按比例剧中
                        p.Y += this.Height / 2 - vipselect.Height / 2;//同上
                        vipselect.Location = p;//为子窗口设置位置
                        vipselect.StartPosition = FormStartPosition.Manual;//手动设置打开位置
                        DialogResult dret = vipselect.ShowDialog();
                        if (dret == DialogResult.OK)
                        {
                            vip_info = lstdata[vipselect.selListIndex];
                        }
                        if (vip_info == null)
                        {
                            MessageBoxEx.Show(this, "没有选择会员");
                            // This return leaves only the lambda; the null check after the Invoke
                            // is what stops the issue.
                            return;
                        }
                        }));
                        startTime = DateTime.Now;
                        if (vip_info == null)
                        {
                            return;
                        }
                    }
                    else
                    {
                        vip_info = lstdata.FirstOrDefault();
                    }
                    vip_trading_stamp = new vip_trading_stampParam();
                    vip_trading_stamp.vip_no = vip_info.vip_no;//会员卡号
                    // Reads the ticks on the UI thread and builds card_id as a quoted list; ticked
                    // A and B give "'A','B',", and the Substring below trims the trailing comma to
                    // "'A','B'".
                    this.Invoke(new ThreadStart(() =>
                    {
                    for (int i = 0; i < dataGridViewEx.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridViewEx.Rows[i].Cells[0].Value))
                        {
                            vip_trading_stamp.card_id += "'" + (dataGridViewEx.Rows[i].Cells["card_id"].Value == null ? "" : dataGridViewEx.Rows[i].Cells["card_id"].Value.ToString()) + "',";
                        }
                    }
                    }));
                    vip_trading_stamp.card_id = vip_trading_stamp.card_id.Substring(0, vip_trading_stamp.card_id.Length - 1);
                    BizResult result = bizGiftVoucher.UpdateIssueVip_no(vip_trading_stamp);
                    if (result.bResult)
                    {
                        MessageBoxEx.Show("会员礼券发行成功！");
                    }
                    else
                    {
                        MessageBoxEx.Show("会员礼券发行失败，失败原因：" + result.errMsg); 
                    }
                    // Reloads page 1 whether the issue succeeded or failed; calling it from this
                    // worker thread only starts another fetch thread.
                    btnRefresh_Click(null, null);
                }
                else if (lstdata != null && lstdata.Count == 0)
                {
                    MessageBoxEx.Show(this, "没有此会员信息");

                }
                else
                {
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                // An abort from the watchdog lands here; it is logged, but no message is shown,
                // because the watchdog has already shown the timeout.
                if (!(ex is ThreadAbortException))
                {
                    MessageBoxEx.Show(this, "会员礼券发行失败，失败原因：" + ex.Message);
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns and an abort, so the
                // watchdog stops and the wait form closes.
                finish = true;
                CloseWait(frmWait);
            }
        }

        /// <summary>
        /// Marshals Close onto the UI thread when the caller is a worker thread; any exception is
        /// logged rather than thrown.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmGiftVoucher), ex);
            }
        }

        /// <summary>
        /// Enter acts like the issue button, with the same check for ticked rows.
        /// </summary>
        private void FrmGiftVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.butIssue_Click(null, null);
            }
        }
    }
}
