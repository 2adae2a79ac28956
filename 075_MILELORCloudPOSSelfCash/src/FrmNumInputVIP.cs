/*
 * Shows a modal member-number pad: on-screen keys and the Enter key feed one text box, and
 * confirming runs a member lookup that fills the public objVipInfo and objVipTypeInfo fields for
 * the caller. Every Bntex button in pnlBody goes through one click handler that dispatches on the
 * button's ButtonText, so a button's role follows that caption rather than its name. GetVipInfo
 * validates the input, starts a background watchdog thread and then calls QueryVipInfo on the
 * calling thread. The watchdog and QueryVipInfo share the finish flag and the frmwait field to
 * close the wait form. QueryVipInfo handles zero, one or several matches, asking the user to pick
 * when there are several, and QueryVipTypeInfo loads the chosen member's type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System.Threading;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmNumInputVIP : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// Service object used for both the member query and the member-type query.
        /// </summary>
        private BizVipInfo bizVipinfo = new BizVipInfo();
        /// <summary>
        /// Wait form for the current lookup; GetVipInfo creates it, and both QueryVipInfo and the
        /// watchdog thread close it through CloseWait.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.FrmWait frmwait;
        private System.Windows.Forms.Form frmKeyBrod = null;

        /// <summary>
        /// Read by the caller after an OK result; it may still hold the member passed to the
        /// constructor, and it is set to null when a query finds nothing or fails.
        /// </summary>
        public vip_infoResult objVipInfo = null;
        public vip_typeinfoResult objVipTypeInfo = null;
        /// <summary>
        /// Set only by the cancel-member button, which also returns OK, so a caller must check this
        /// flag before treating objVipInfo as a fresh lookup.
        /// </summary>
        public bool isCancelVip = false;
        public string vipPwd = string.Empty;

        /// <summary>
        /// A member with a number pre-fills the box and switches btnOK's caption to the
        /// cancel-member text that MiniKeyboardPress dispatches on; otherwise the caption is the
        /// confirm text. Exceptions are logged, not thrown, so BindEvent is skipped if an earlier
        /// step throws.
        /// </summary>
        public FrmNumInputVIP(vip_infoResult vipInfo = null, vip_typeinfoResult typeInfo = null)
        {
            try
            {
                this.InitializeComponent();
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                {
                    this.txtVipNo.Text = vipInfo.vip_no;
                    this.btnOK.ButtonText = "取消会员";
                    this.objVipInfo = vipInfo;
                    objVipTypeInfo = typeInfo;

                }
                else
                {
                    this.btnOK.ButtonText = "确定";
                }

                this.BindEvent();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// A call with no arguments binds to this overload rather than to the one with optional
        /// parameters, so only this path sets the double-buffered painting styles.
        /// </summary>
        public FrmNumInputVIP()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw
                | ControlStyles.Selectable
                | ControlStyles.DoubleBuffer
                | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor
                , true);

            this.BindEvent();
        }

        /// <summary>
        /// Set to true in QueryVipInfo's finally block and polled by the watchdog thread; nothing
        /// here resets it to false, so on a later lookup the watchdog finds it already set on its
        /// first check.
        /// </summary>
        private bool finish = false;
        #region 事件
        /// <summary>
        /// 绑定事件
        /// </summary>
        public void BindEvent()
        {
            // Each call adds another handler to every Bntex in pnlBody, so this must run once per
            // instance; each constructor calls it once.
            foreach (System.Windows.Forms.Control ctrl in this.pnlBody.Controls)
            {
                if (ctrl is Bntex)
                {
                    ctrl.Click += new EventHandler(MiniKeyboardPress);
                }
            }
        }

        /// <summary>
        /// 小键盘点击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MiniKeyboardPress(object sender, EventArgs e)
        {
            string text = string.Empty;
            // ButtonText, not Text or the field name, decides the action; bnt3, whose ButtonText
            // is "3", types 3.
            text = ((MILELOR.Cloud.POS.ControlEx.Bntex)sender).ButtonText;
            // Focus goes to the text box first because the backspace and character keys below are
            // sent with SendKeys, which types into whichever control has focus.
            this.txtVipNo.Focus();

            // Confirm: for empty input or input containing Chinese characters, GetVipInfo only
            // shows its message and the dialog stays open.
            if (text == "确定")
            {
                //判断卡号
                if (this.txtVipNo.Text == "" || RegexUtilities.IsHasCHZN(this.txtVipNo.Text))
                {
                    GetVipInfo();
                    return;
                }
                GetVipInfo();
                // Empty input or Chinese characters keep the dialog open. Otherwise OK is returned
                // even when GetVipInfo stopped early (offline) or found nothing. Callers must read objVipInfo and
                // objVipTypeInfo, which may be null or still hold the values passed to the
                // constructor.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else if (text == "退格")
            {
                // Sent as a key press, so the text box deletes the character before its caret, as
                // the physical Backspace key does.
                SendKeys.SendWait("{BACKSPACE}");
            }
            else if (text == "清除")
            {
                this.txtVipNo.Text = "";
                this.txtVipNo.Focus();
            }
            else if (text == "取消会员")
            {
                // This caption exists only when the constructor received a member; it returns OK
                // with isCancelVip set and runs no lookup.
                this.isCancelVip = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else if (text == "退出")
            {
                // Closes without setting DialogResult, so a caller using ShowDialog gets Cancel.
                this.Close();
            }
            else
            {
                // Only single-character captions type anything; longer captions not matched above
                // do nothing.
                if (text.Length == 1)
                {
                    int t_count = text.Select(t => (Int32)t).First();
                    // Letters and digits are sent as they are; for example "7" is code 55 and is
                    // sent as "7".
                    if (t_count >= 65 && t_count <= 90
                        || t_count >= 97 && t_count <= 122
                        || t_count >= 48 && t_count <= 57)
                    {
                        SendKeys.SendWait(text);
                    }
                    else if (t_count >= 33 && t_count <= 96)
                    {
                        // Other printable characters up to code 96 are wrapped in braces so
                        // SendKeys types them literally instead of reading them as modifiers or
                        // groups; "." is code 46 and is sent as "{.}". Characters outside both
                        // ranges are dropped.
                        SendKeys.SendWait("{" + text + "}");
                    }
                }
            }
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter always takes the confirm path, even when btnOK shows the cancel-member
            // caption, so Enter looks up the typed number instead of cancelling.
            if (e.KeyCode == Keys.Return)
            {
                //判断卡号
                if (this.txtVipNo.Text == "" || RegexUtilities.IsHasCHZN(this.txtVipNo.Text))
                {
                    GetVipInfo();
                    return;
                }
                GetVipInfo();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pnlBarCodeKey_Click(object sender, EventArgs e)
        {
            // Keeps the keyboard form returned by the helper, attached to the member-number box,
            // in frmKeyBrod.
            frmKeyBrod = ShowKeyBorard.ShowKeyboradNum(this, this.txtVipNo);
        }
        #endregion

        #region  自定义函数

        /// <summary>
        /// 查询会员信息
        /// </summary>
        private void GetVipInfo()
        {
            try
            {
                Log.Debug("开始查询会员");

                // Each of these checks shows a message and returns before any thread or wait form
                // exists; the callers rely on this when they call this method and then return on
                // the same conditions.
                if (this.txtVipNo.Text == "")
                {
                    MessageBoxEx.Show("没有输入卡号", "", false);
                    return;
                }

                if (RegexUtilities.IsHasCHZN(this.txtVipNo.Text))
                {
                    MessageBoxEx.Show(this, "卡号必须为数字！", "", false);
                    this.txtVipNo.Focus();
                    return;
                }

                // A lookup needs the member service online; if either flag shows offline, the
                // offline message appears instead.
                if (SysPara.VipNet == false || SysPara.LostNet == true)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式,无法查找会员", "", false);
                    return;
                }

                // Without a window handle, the Invoke calls used later have no window to marshal
                // to, so the lookup is skipped silently.
                if (!IsHandleCreated)
                {
                    return;
                }

                Thread threadQuery = null;
                // Watchdog: it checks once a second and closes the wait form as soon as finish is
                // set. After more than 60 seconds it shows a timeout message, sets finish and
                // closes the wait form itself. As a background thread it does not keep the process
                // alive.
                Thread threadClose = new Thread((ThreadStart)delegate
                {
                    DateTime dtStart = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            if (threadQuery != null)
                            {
                                try
                                {
                                    threadQuery.Abort();
                                }
                                catch { }
                            }
                            CloseWait(frmwait);
                            break;
                        }
                        if ((DateTime.Now - dtStart).TotalSeconds > 60)
                        {
                            try
                            {
                                //显示超时提示
                                MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。", "", false);
                                if (threadQuery != null)
                                {
                                    try
                                    {
                                        threadQuery.Abort();
                                    }
                                    catch { }
                                }
                                finish = true;
                                CloseWait(frmwait);
                            }
                            catch
                            { }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                    return;
                });
                threadClose.IsBackground = true;
                threadClose.Start();


                this.frmwait = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                SechParam parms = new SechParam();
                parms.querType = "vip_no";
                parms.querValue = this.txtVipNo.Text.Trim();
                // QueryVipInfo runs here on the calling thread and calls CloseWait on the new wait
                // form before that form is ever shown.
                QueryVipInfo(parms);

                // The wait form is shown only if nothing has disposed it by now; once shown,
                // ShowDialog blocks until the watchdog closes it on a later check of finish.
                if (this.frmwait != null && !this.frmwait.IsDisposed)
                {
                    this.frmwait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
            finally
            {
                Log.Debug("会员查询结束");
                // Runs on every exit, including the early returns above, and leaves the box
                // enabled.
                this.txtVipNo.Enabled = true;
            }
        }

        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="sechparam"></param>
        private void QueryVipInfo(SechParam sechparam)
        {
            try
            {
                Log.Debug("开始在线查询会员");
                // Blocking call to the member service; the wait form is closed right after it
                // returns, whatever the result.
                Result res = bizVipinfo.Select(sechparam);
                Log.Debug("在线查询会员结束");
                this.CloseWait(frmwait);
                if (res.bResult && res.oResult != null)
                {
                    Log.Debug("在线查询完成，解析会员信息");
                    // The result object is turned into a string and parsed as a JSON list; a parse
                    // exception goes to the catch below and leaves the result fields as they were.
                    List<vip_infoResult> vipTemp = JsonHelp.ToObject<List<vip_infoResult>>(res.oResult.ToStringEx());
                    if (vipTemp != null && vipTemp.Count > 0)
                    {
                        #region 促销备用金判断
                        // Only when this setting equals "1", each member with is_spare "1" and
                        // spare_amt strictly below PosChgSpareAmtMin (blank means 0) gets
                        // IsLmtSpareVipPrc. Example: with a minimum of 50, spare_amt 30 is flagged
                        // and spare_amt 50 is not.
                        string IsPosChgSpareAmt = BizSystem.GetValue("IsPosChgSpareAmt", false);
                        if (IsPosChgSpareAmt == "1") //配置备用金判断
                        {
                            //备用金最小值
                            string val = BizSystem.GetValue("PosChgSpareAmtMin", false);
                            decimal limit = string.IsNullOrWhiteSpace(val) ? 0 : val.ToDecimal();
                            vipTemp.ForEach(t =>
                            {
                                if (t.is_spare == "1" && t.spare_amt.ToDecimal() < limit) t.IsLmtSpareVipPrc = true;
                            });
                        }
                        #endregion
                        bool isCanSel = true;
                        if (sechparam.querType.Equals("vipin_id"))
                        {
                            isCanSel = false;
                        }
                        // A single match is taken directly and its type is loaded.
                        if (vipTemp.Count == 1)
                        {
                            this.objVipInfo = vipTemp[0];
                            QueryVipTypeInfo(objVipInfo.viptype_no);
                        }
                        else if (vipTemp.Count > 1)
                        {
                            // Several matches open a selection form centred on this form, through
                            // Invoke when called off the UI thread. Example: this form at X 100
                            // with width 420 and a selector of width 300 gives X = 100 + 210 - 150
                            // = 160. If the user does not confirm, both result fields keep their
                            // earlier values.
                            if (this.InvokeRequired)
                            {
                                this.Invoke((ThreadStart)delegate
                                {
                                    //若找到多条，则弹出框让用户选择
                                    FrmSelVipNo selVipNoForm = new FrmSelVipNo(vipTemp);
                                    Point st = this.Location;
                                    st.X += this.Width / 2 - selVipNoForm.Width / 2;
                                    st.Y += this.Height / 2 - selVipNoForm.Height / 2;
                                    selVipNoForm.Location = st;
                                    selVipNoForm.StartPosition = FormStartPosition.Manual;
                                    DialogResult dr = selVipNoForm.ShowDialog();
                                    if (dr == System.Windows.Forms.DialogResult.OK)
                                    {
                                        // selListIndex indexes the same list that was passed to
                                        // the selector.
                                        this.objVipInfo = vipTemp[selVipNoForm.selListIndex];
                                        QueryVipTypeInfo(objVipInfo.viptype_no);
                                    }
                                });
                            }
                            else
                            {
                                //若找到多条，则弹出框让用户选择
                                FrmSelVipNo selVipNoForm = new FrmSelVipNo(vipTemp);
                                Point st = this.Location;
                                st.X += this.Width / 2 - selVipNoForm.Width / 2;
                                st.Y += this.Height / 2 - selVipNoForm.Height / 2;
                                selVipNoForm.Location = st;
                                selVipNoForm.StartPosition = FormStartPosition.Manual;
                                DialogResult dr = selVipNoForm.ShowDialog();
                                if (dr == System.Windows.Forms.DialogResult.OK)
                                {
                                    this.objVipInfo = vipTemp[selVipNoForm.selListIndex];
                                    QueryVipTypeInfo(objVipInfo.viptype_no);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A parsed but empty list clears the box and both result fields.
                        MessageBoxEx.Show(this, "没有此会员信息", "", false);
                        this.txtVipNo.Text = "";
                        objVipInfo = null;
                        objVipTypeInfo = null;
                    }
                }
                else if (res.bResult)
                {
                    // Success with no result object is handled the same way as no match.
                    MessageBoxEx.Show(this, "没有此会员信息", "", false);
                    this.txtVipNo.Text = "";
                    objVipInfo = null;
                    objVipTypeInfo = null;
                }
                else
                {
                    // A failed query shows the service's error text and clears the same state.
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + res.errMsg, false);
                    this.txtVipNo.Text = "";
                    objVipInfo = null;
                    objVipTypeInfo = null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
            finally
            {
                // Signals the watchdog even when the query threw, so the wait form closes on its
                // next check instead of at the 60-second timeout.
                finish = true;
            }
        }

        private void QueryVipTypeInfo(string typeNo)
        {
            // The type is fetched only when it differs from the cached one; for example, a type
            // "A" given to the constructor is kept for a member whose viptype_no is "A". With no
            // cached type the null-conditional yields null, so a fetch happens unless typeNo is
            // also null.
            if (typeNo != objVipTypeInfo?.viptype_no)
            {
                objVipTypeInfo = bizVipinfo.SelectVipTypeInfo(SysPara.softid, typeNo);
            }
        }

        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        public void CloseWait(MILELOR.Cloud.POS.ControlEx.FrmWait frmwait)
        {
            try
            {
                // The parameter hides the frmwait field, so this closes the instance passed in;
                // from another thread the close is marshalled through this form's Invoke, and any
                // exception is logged rather than thrown.
                if (frmwait.InvokeRequired)
                {
                    this.Invoke((ThreadStart)delegate
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    });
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
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        #endregion
    }
}
