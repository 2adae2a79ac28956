/*
 * Shows a member's outstanding debt: it resolves a member from a number, a phone, a name or an
 * 18-character payment code, fetches the member's debt record, lists each debt sheet in the grid
 * and shows the total in panel2. Query drives every lookup: it clears the grid, starts a watchdog
 * thread, starts the lookup on a worker thread, then blocks the UI thread in the modal wait form
 * until CloseWait closes it. The worker, the watchdog and the UI share the finish flag, frmwait
 * and Data. The worker sets finish in a finally block, and the watchdog then closes the wait form.
 * UI changes made from the worker go through the Invoke helpers Showlbl, ShowDgv, PnlVisible and
 * DGVClear.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using System.Threading;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Utility;
using System.Drawing;
using System.Data;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmNeedpayDetail : FrmBase
    {
        /// <summary>
        /// Wait dialog of the current query, created in Query and closed through CloseWait by
        /// either the watchdog thread or QueryVipInfo.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.FrmWait frmwait;
        private BizVipInfo bizVipInfo = new BizVipInfo();
        private string _vipNo = string.Empty;
        /// <summary>
        /// Shared by the lookup threads, which set it when they end, and the watchdog, which polls
        /// it; Query resets it before starting a new watchdog.
        /// </summary>
        bool finish = false;

        /// <summary>
        /// vipNo pre-fills the search box and is looked up automatically in FrmNeedpayDetail_Shown
        /// when it is not blank.
        /// </summary>
        public FrmNeedpayDetail(string vipNo)
        {
            InitializeComponent();
            this.txtQuery.Text = vipNo;
            _vipNo = vipNo;
        }

        /// <summary>
        /// Member chosen in FrmSelVipNo when a search matches several members; a single match is
        /// fetched directly and does not set it.
        /// </summary>
        public vip_infoResult objVipInfo = null;

        /// <summary>
        /// 查询会员信息
        /// </summary>
        private void Query(string vipNo, string querType)
        {
            try
            {
                // Reset first, so a failed or timed-out lookup hands FrmVipRePay an empty result
                // instead of the previous member's debt.
                this.Data = new VipDebtResult();
                finish = false;
                // Captured by both closures; it stays null until the Invoke below starts the
                // lookup, which is why the watchdog checks it before Abort.
                Thread threadQuery = null;
                // Watchdog: polls finish every 100 ms. Once finish is set it aborts the lookup and
                // closes the wait form. After 300 seconds (about 3000 polls) it shows a timeout
                // message, aborts the lookup, sets finish and closes the wait form itself.
                Thread thread = new Thread(delegate ()
                {
                    DateTime starttime = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            if (threadQuery != null)
                            {
                                try { threadQuery.Abort(); } catch { }
                            }
                            CloseWait(frmwait);
                            break;
                        }
                        else
                        {
                            if ((DateTime.Now - starttime).TotalSeconds > 300)
                            {
                                try
                                {
                                    MessageBoxEx.Show(this, "查询会员欠款信息超时,请检查网络状况。", "", false);
                                    if (threadQuery != null)
                                    {
                                        try { threadQuery.Abort(); } catch { }
                                    }
                                    finish = true;
                                    CloseWait(frmwait);
                                }
                                catch
                                {

                                }
                                break;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                    }
                });
                thread.IsBackground = true;
                thread.Start();
                // ShowDgv only appends rows, so the grid and the total panel are cleared here
                // before each lookup.
                DGVClear();
                Showlbl(label2, "欠款明细");
                this.frmwait = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                // "vipNoEqual", used on first show, goes straight to the debt fetch; every other
                // type resolves the member through QueryVipInfo first.
                if (querType == "vipNoEqual")
                {
                    // Query runs on the UI thread, so this Invoke runs its delegate at once; only
                    // the lookup itself runs on threadQuery.
                    this.Invoke(new ThreadStart(delegate ()
                    {
                        threadQuery = new Thread(delegate ()
                        {
                            GetVipDebt(vipNo);
                        });
                        threadQuery.IsBackground = true;
                        threadQuery.Start();
                    }));
                    if (this.frmwait != null && !this.frmwait.IsDisposed)
                    {
                        // Blocks until CloseWait closes the wait form; the modal loop still pumps
                        // messages, so the worker's Invoke calls keep being served meanwhile.
                        this.frmwait.ShowDialog();
                    }
                }
                else
                {
                    SechParam sechparam = new SechParam();
                    sechparam.querType = querType;
                    sechparam.querValue = vipNo;
                    sechparam.isAllowLastSearch = true;
                    this.Invoke(new ThreadStart(delegate ()
                    {
                        threadQuery = new Thread(delegate ()
                        {
                            QueryVipInfo(sechparam);
                        });
                        threadQuery.IsBackground = true;
                        threadQuery.Start();
                    }));
                    if (this.frmwait != null && !this.frmwait.IsDisposed)
                    {
                        this.frmwait.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Turns the search text into a member list, then fetches the debt. A single match is
        /// fetched at once; several matches open a picker first. querType may be rewritten before
        /// the lookup.
        /// </summary>
        private void QueryVipInfo(SechParam sechparam)
        {
            try
            {
                List<SFVipInfo> allNew = new List<SFVipInfo>();

                // For any type except "vipin_id", the text may be treated as a payment code or
                // switched to a name search.
                if (sechparam.querType != "vipin_id")
                {
                    string isBWPayVip = BizSystem.GetValue(SysIds.IsBWPayVIP, false);
                    // A payment code is recognised only by its length. For example, an
                    // 18-character entry with IsBWPayVIP set to "1" takes this path, and a
                    // 17-character one does not.
                    if (isBWPayVip == "1" && txtQuery.Text.Length == 18) //是否读支付会员 并且传的是长度为18位的支付码
                    {
                        SetupPayInfo payInfo = BizPay.GetPayInfo();
                        // Only pay versions other than 2 resolve the code here; with version 2 the
                        // text reaches Select under its original querType.
                        if (Utils.ToIntEx(payInfo.bwPayVer)!= 2)
                        {
                            VPayController vPayController = new VPayController();
                            MILELOR.Cloud.POS.Pay.WPay.VPayParam vp = new VPayParam(0);
                            vp.qRCode = txtQuery.Text;
                            var resultAuth = vPayController.GetVWXOpenId(vp, payInfo.bwPayVer);

                            if (resultAuth?.ret_code == "1" && !String.IsNullOrWhiteSpace(resultAuth?.buyer_id))
                            {
                                Result result = bizVipInfo.SelectVpayVip(resultAuth?.buyer_id);
                                // The payload is read only when bResult is false and oResult is
                                // non-blank. The first record's vip_no then replaces the search
                                // value, under type "vipNoEqual".
                                if (!result.bResult && !string.IsNullOrWhiteSpace(Utils.ToStringEx(result.oResult)))
                                {
                                    List<vip_infoResult> datas = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(result.oResult));
                                    
                                    sechparam.querType = "vipNoEqual";
                                    sechparam.querValue = datas[0].vip_no;
                                }
                            }
                        }
                    }
                    else if (sechparam.querType != "faceid" && sechparam.querType != "vip_no")
                    {
                        // Text containing Chinese or Latin letters is searched as a name. From the
                        // query button the type is "vip_no", so this switch is not reached there.
                        if (MILELOR.Utility.RegexUtilities.IsHasCHZN(txtQuery.Text) || MILELOR.Utility.RegexUtilities.IsHasEn(txtQuery.Text))
                        {
                            //有中文或者英文用姓名查询
                            sechparam.querType = "name";
                        }
                    }
                }

                Log.WriteDebug("开始在线查询会员");

                Result retSelect = bizVipInfo.Select(sechparam);

                Log.WriteDebug("在线查询会员结束");

                // The wait form is closed before any message box or picker is shown, so neither
                // opens behind it.
                CloseWait(frmwait);
                if (retSelect.bResult && retSelect.oResult != null)
                {
                    Log.WriteDebug("在线查询完成，解析会员信息");
                    List<vip_infoResult> vipLst = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(retSelect.oResult));
                    if (vipLst != null && vipLst.Count > 0)
                    {


                        if (vipLst.Count == 1)
                        {
                            GetVipDebt(vipLst[0].vip_no);
                        }
                        else if (vipLst.Count > 1)
                        {
                            // Members whose phone or mobile ends with the search text come first,
                            // then the rest; the two FindAll predicates are exact opposites, so
                            // each member appears once. Example: for "1234", a mobile
                            // "13800001234" sorts ahead of "13900005678".
                            List<vip_infoResult> vipLstSort = new List<vip_infoResult>();
                            //对数据进行排序 
                            List<vip_infoResult> dt = vipLst.FindAll(p => Utils.ToStringEx(p.vip_tel, true).EndsWith(txtQuery.Text) || Utils.ToStringEx(p.vip_mobile, true).EndsWith(txtQuery.Text));
                            vipLstSort.AddRange(dt);
                            dt = vipLst.FindAll(p => !Utils.ToStringEx(p.vip_tel, true).EndsWith(txtQuery.Text) && !Utils.ToStringEx(p.vip_mobile, true).EndsWith(txtQuery.Text));
                            vipLstSort.AddRange(dt);
                            // This normally runs on threadQuery, so the picker is shown on the UI
                            // thread through Invoke.
                            if (this.InvokeRequired)
                            {
                                this.Invoke((ThreadStart)(() =>
                                {
                                    FrmSelVipNo frmSelGoodsCodes = new FrmSelVipNo(vipLstSort);//加载会员弹框
                                    Point pot = this.Location;
                                    // Centres the picker on this form. Example: form at (100, 50),
                                    // size 850×750, picker 400×300 gives X = 100 + 425 − 200 = 325
                                    // and Y = 50 + 375 − 150 = 275.
                                    pot.X = pot.X + this.Width / 2 - frmSelGoodsCodes.Width / 2;
                                    pot.Y = pot.Y + this.Height / 2 - frmSelGoodsCodes.Height / 2;
                                    frmSelGoodsCodes.Location = pot;
                                    frmSelGoodsCodes.StartPosition = FormStartPosition.Manual;
                                    DialogResult rv = frmSelGoodsCodes.ShowDialog();
                                    if (rv == DialogResult.OK)
                                    {
                                        // selListIndex refers to vipLstSort, the sorted list given
                                        // to the picker, not to vipLst.
                                        this.objVipInfo = vipLstSort[frmSelGoodsCodes.selListIndex];
                                        GetVipDebt(this.objVipInfo.vip_no);
                                    }
                                }));
                            }
                            else
                            {
                                FrmSelVipNo frmSelGoodsCodes = new FrmSelVipNo(vipLstSort);//加载会员弹框
                                Point pot = this.Location;
                                pot.X = pot.X + this.Width / 2 - frmSelGoodsCodes.Width / 2;
                                pot.Y = pot.Y + this.Height / 2 - frmSelGoodsCodes.Height / 2;
                                frmSelGoodsCodes.Location = pot;
                                frmSelGoodsCodes.StartPosition = FormStartPosition.Manual;
                                DialogResult rv = frmSelGoodsCodes.ShowDialog();
                                if (rv == DialogResult.OK)
                                {
                                    this.objVipInfo = vipLstSort[frmSelGoodsCodes.selListIndex];
                                    GetVipDebt(this.objVipInfo.vip_no);
                                }

                            }


                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此会员信息", "", false);
                    }
                }
                else
                {
                    // A successful call with no payload means no such member; a failed call
                    // reports the server's errMsg.
                    if (retSelect.bResult)
                    {
                        MessageBoxEx.Show(this, "没有此会员信息", "", false);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + retSelect.errMsg, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                // Set even after an exception, so the watchdog still closes the wait form and
                // ends.
                finish = true;
            }
        }

        /// <summary>
        /// Debt record most recently fetched, handed to FrmVipRePay.
        /// </summary>
        private VipDebtResult Data { get; set; }

        /// <summary>
        /// Fetches and shows one member's debt. The payload is a Result serialised as JSON whose
        /// own oResult holds the VipDebtResult JSON, so it is parsed twice. It may run on
        /// threadQuery or, after the picker, on the UI thread, which is why it updates controls
        /// only through the Invoke helpers.
        /// </summary>
        private void GetVipDebt(string vipNo)
        {
            try
            {
                Result retGet = bizVipInfo.GetVipDebt(vipNo);
                if (retGet.bResult)
                {
                    if (retGet.oResult != null)
                    {
                        Result resultWS = JsonHelp.ToObject<Result>(Utils.ToStringEx(retGet.oResult));
                        VipDebtResult vipDebtResult = JsonHelp.ToObject<VipDebtResult>(Utils.ToStringEx(resultWS.oResult));
                        if (vipDebtResult != null)
                        {
                            this.PnlVisible(panel2, true);
                            Showlbl(label2, "卡号:" + vipNo + "的欠款明细");
                            // The total is shown with two decimals, like the amount columns of the
                            // grid.
                            string mount = Utils.ToStringAmtEx(vipDebtResult.needpay_amt, 2);
                            Showlbl(this.lblNeedpayAmt, mount);
                            Data = vipDebtResult;
                            ShowDgv(vipDebtResult.vipdebt);
                        }
                    }
                }
                else
                {
                    // Only a failed call shows a message; a successful call with an empty or
                    // unparsable payload leaves the cleared grid as it is.
                    MessageBoxEx.Show(retGet.errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                finish = true;
            }
        }

       
        /// <summary>
        /// Sets label text on the UI thread, through Invoke when called from a worker.
        /// </summary>
        private void Showlbl(Label label, string msg)
        {
            if (label.InvokeRequired)
            {
                label.Invoke((ThreadStart)(() =>
                {
                    label.Text = msg;
                }));
            }
            else
            {
                label.Text = msg;
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread through Invoke, then appends one row per debt sheet.
        /// Amounts are formatted to two decimals, oper_date is shown as received, and the hidden
        /// item column is not filled.
        /// </summary>
        private void ShowDgv(List<rp_vipdebtResult> data)
        {
            if (DGV.InvokeRequired)
            {
                DGV.Invoke((ThreadStart)(() =>
                {
                    ShowDgv(data);
                }));

            }
            else
            {
                // data?.Count > 0 is false for both null and an empty list, so in either case
                // btnPay is hidden.
                if (data?.Count > 0)
                {
                    btnPay.Visible = true;
                    
                    foreach (rp_vipdebtResult vipdebtResult in data)
                    {
                        // Rows.Add(1) returns the index of the new row, which the cell assignments
                        // below use.
                        int index = DGV.Rows.Add(1);
                        DGV.Rows[index].Cells["oper_date"].Value = vipdebtResult.oper_date;
                        DGV.Rows[index].Cells["sheet_no"].Value = vipdebtResult.sheet_no;
                        DGV.Rows[index].Cells["debt_amt"].Value = Utils.ToStringAmtEx(vipdebtResult.debt_amt,2);
                        DGV.Rows[index].Cells["settle_amt"].Value = Utils.ToStringAmtEx(vipdebtResult.settle_amt, 2); 
                        DGV.Rows[index].Cells["free_amt"].Value = Utils.ToStringAmtEx(vipdebtResult.free_amt, 2);
                        DGV.Rows[index].Cells["needpay_amt"].Value = Utils.ToStringAmtEx(vipdebtResult.needpay_amt, 2);
                    
                    }
                }
                else
                {
                    btnPay.Visible = false;
                }

            }

        }

        /// <summary>
        /// Makes the given panel visible on the UI thread.
        /// </summary>
        private void PnlVisible(Panel panel, bool bo)
        {
            // Asked of the form, not the panel: under Mono a panel never shown (no handle) would be shown, its handle made,
            // on the lookup's thread, and the refresh's Invoke on it would then wait for that ended thread for ever.
            if (this.InvokeRequired)
            {
                this.Invoke((ThreadStart)(() =>
                {
                    panel.Visible = true;
                }));
            }
            else
            {
                panel.Visible = true;

            }
        }

        /// <summary>
        /// 清理 DGV
        /// </summary>
        private void DGVClear()
        {
            if (this.DGV.InvokeRequired)
            {
                this.DGV.Invoke((ThreadStart)(() =>
                {
                    this.DGV.Rows.Clear();
                    panel2.Visible = false;
                }));
            }
            else
            {
                this.DGV.Rows.Clear();
                panel2.Visible = false;
            }
        }

        //关闭弹窗
        public void CloseWait(FrmWait frmwait)
        {
            // With no wait form there is nothing to close. Errors from FormClose are logged rather
            // than thrown, so neither the watchdog loop nor the worker fails here.
            if (frmwait == null)
                return;
            try
            {
                frmwait?.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void FrmNeedpayDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only the plain keys match; Shift+F2, for example,
            // does nothing.
            switch (e.KeyData)
            {
                case Keys.Escape:
                    this.btnCancel_Click(null, null);
                    break;
                // Return and F8 both run the search.
                case Keys.Return:
                case Keys.F8:
                    this.btnQuery_Click(null, null);
                    break;
                case Keys.F2:
                    this.btnPay_Click(null, null);
                    break;
                default:
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            // Lets the borderless form be dragged by its title label.
            MILELOR.Utility.WindowsAPI.MoveForm(this.Handle);
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // lblVipQuery is a placeholder laid over txtQuery; it shows only while the box is
            // empty.
            if (string.IsNullOrEmpty(this.txtQuery.Text))
                this.lblVipQuery.Visible = true;
            else
                this.lblVipQuery.Visible = false;
        }

        private void FrmNeedpayDetail_Shown(object sender, EventArgs e)
        {
            // _vipNo is normalised with Utils.ToStringEx before it is compared with "".
            _vipNo = Utils.ToStringEx(_vipNo, true);
            if (_vipNo != "")
            {
                // Query immediately resets this heading to "欠款明细"; GetVipDebt sets it again only
                // when the debt is found.
                this.label2.Text = "卡号:" + _vipNo + "的欠款明细";
                this.Query(_vipNo, "vipNoEqual");
            }
            else
            {
                this.label2.Text = "欠款明细";
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // Query blocks in the wait dialog, so the button stays disabled for the whole
                // lookup; finally re-enables it, also after the empty-input return.
                btnQuery.Enabled = false;
                Log.WriteDebug("开始查询会员");
                // Only an exactly empty box is rejected. Text of only spaces passes this check and
                // is trimmed to "" before Query.
                if (this.txtQuery.Text == "")
                {
                    MessageBoxEx.Show("没有输入会员号", "", false);
                    return;
                }

                this.Query(this.txtQuery.Text.Trim(), "vip_no");
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                btnQuery.Enabled = true;
            }

        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            // Data holds the last fetched debt, or an empty VipDebtResult if the last lookup found
            // nothing.
            FrmVipRePay frmVipRePay = new FrmVipRePay(this.Data);
            frmVipRePay.Location = this.Location;
            // TopMost is handed to the repay form so it stays above this form while open.
            this.TopMost = false;
            frmVipRePay.TopMost = true;
            if (frmVipRePay.ShowDialog() == DialogResult.OK)
            {
                // After a repayment the search runs again with the current box text as "vip_no",
                // refreshing the grid and the total.
                this.btnQuery_Click(sender, e);

            }
            // This form is made TopMost again after the dialog, however the dialog closed.
            this.TopMost = true;
        }


        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtQuery);
        }

        /// <summary>
        /// 打开数字键盘 
        /// </summary>
        private void ShowNumKeyBorard(TextBox txtbox)
        {
            // OpenForms is looked up by form Name, so only one numeric keyboard is open at a time.
            if (System.Windows.Forms.Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                MILELOR.Cloud.POS.ControlEx.FrmNumKeyBoard frmNumKeyBoard = new MILELOR.Cloud.POS.ControlEx.FrmNumKeyBoard(txtbox);
                // Shown modeless and owned by this form, typing into the given text box.
                frmNumKeyBoard.Show(this);
            }
        }

        private void lblVipQuery_Click(object sender, EventArgs e)
        {
            // Hides the placeholder so the text box under it can be used; TextChanged shows it
            // again only when the box becomes empty.
            this.lblVipQuery.Visible = false;
        }
    }
}
