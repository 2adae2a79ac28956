/*
 * Handles the member details form's events: a member lookup on background threads behind a modal
 * wait dialog, Enter-key movement between entry fields, function-key shortcuts, and buttons that
 * hide the form, open a points, stored-value, password, sales-person or card dialog, then show it
 * again. After a balance dialog returns OK, the member is looked up again through btnQuery_Click.
 * Shared state includes objVipInfo, the mode in state, the lookup's finish flag and frmwait, the
 * card reader fields cardop and isConn, and thdFind, which is stopped before chip-card writing and
 * on close. Birthday reminders compare dates on the solar or Chinese lunisolar calendar.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.Service;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员详细资料
    /// </summary>
    public partial class FrmVipInfo : FrmBase
    {
        /// <summary>
        /// Runs a member lookup without freezing the form. A watchdog thread and a query thread run
        /// while the wait dialog is shown modally, and the method returns only after that dialog
        /// closes. Errors are logged. The query box is re-enabled in finally, because
        /// txtQuery_KeyDown disables it before calling here.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                Log.WriteDebug("开始查询会员");
                if(txtQuery.Text == "")
                {
                    MessageBoxEx.Show("没有输入会员号", "", false);
                    return;
                }
                this.showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;
                // The placeholder picture is set first, so a failed or missing photo download
                // later leaves the placeholder rather than the previous member's photo.
                SetVipPic(string.Empty, string.Empty);
                //查找会员，如处于离线模式提示之后返回，如处于在线模式进行查询
                if (!SysPara.VipNet||SysPara.LostNet)
                {
                    MessageBoxEx.Show(this,"VIP服务处于离线模式,无法查找会员", "", false);
                    return;
                }
                //会员档必须自动生成句柄后才允许查询
                if (!this.IsHandleCreated) return;
                // finish is the shared signal the watchdog polls. It is cleared before the
                // watchdog starts, because a value left true from an earlier lookup would end the
                // wait at once.
                finish = false;
                // Declared outside both lambdas so the watchdog can abort the query thread. It
                // stays null until the Invoke below assigns it, and the watchdog checks for null
                // before aborting.
                Thread threadQuery = null;
                // The watchdog checks once a second. When finish is true, it aborts the query
                // thread and closes the wait dialog. After more than 60 seconds, it shows a
                // timeout message, aborts the query, sets finish itself and closes the dialog.
                // Exceptions from Abort are swallowed.
                Thread threadW = new Thread(new ThreadStart(() =>
                {
                    DateTime dt = DateTime.Now;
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
                                catch
                                {
                                }
                            }
                            CloseWait(frmwait);
                            return;
                        }
                        // The limit is measured from dt, taken when the watchdog starts. Because
                        // it sleeps one second between checks, the timeout fires between 60 and
                        // about 61 seconds after the start.
                        if ((DateTime.Now - dt).TotalSeconds > 60)
                        {
                            try
                            {
                                MessageBoxEx.Show(this,"查询会员信息超时,请检查网络状况。", "", false);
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
                                CloseWait(frmwait);
                            }
                            catch
                            {
                            }
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                }));
                // A background thread, so the watchdog does not keep the process alive if the
                // application exits during a lookup.
                threadW.IsBackground = true;
                threadW.Start();
                // The watchdog reads the frmwait field at the moment it calls CloseWait, so it
                // closes whichever dialog is assigned then, which is the one created here.
                frmwait = new FrmWait("加载中，请稍等...");
                SechParam param = new SechParam();
                param.querType = "vip_no";
                param.querValue = txtQuery.Text.Trim();
                param.isAllowLastSearch = true; //允许匿名查找上次交易
                // When the PosVipPrecise system setting is "1", only the query type changes to
                // "PosVipPrecise"; the query value stays the trimmed text.
                string sysValue = BizSystem.GetValue(SysIds.PosVipPrecise, false);
                if (sysValue == "1")
                {
                    param.querType = "PosVipPrecise";
                }
                // This runs on the UI thread, so Invoke executes the delegate synchronously.
                // threadQuery is therefore assigned and started before ShowDialog below begins
                // blocking.
                this.Invoke(new ThreadStart(delegate
                {
                    threadQuery = new Thread(new ThreadStart(() =>
                    {
                       QueryVipInfo(param);
                    }));
                    threadQuery.IsBackground = true;
                    threadQuery.Start();
                }));
                // ShowDialog blocks here until the dialog is closed. If the dialog was already
                // disposed, control falls straight through to finally without waiting.
                if (frmwait != null && !frmwait.IsDisposed)
                {
                    frmwait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
            finally
            {
                Log.WriteDebug("会员查询结束");
                txtQuery.Enabled = true;
            }
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter disables the query box before the lookup, so further Enter presses cannot
            // start a second lookup; btnQuery_Click re-enables it in finally.
            if (e.KeyCode == Keys.Return)
            {
                txtQuery.Enabled=false;
                btnQuery_Click(sender, e);
            }
        }

        private void FrmVipInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Form-level shortcut map. In WinForms, a form receives key events from its focused
            // child controls only when KeyPreview is true.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape works in two steps. In insert or edit mode, it returns to query mode
                    // and resets the controls through SetCtrl; only Escape in query mode closes
                    // the form with Cancel.
                    if (state == VipState.Query)
                    {
                        //关闭窗口
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                    }
                    else
                    {
                        state = VipState.Query;
                        SetCtrl();
                    }
                    break;
                case Keys.F3:
                    btnIntegChangeCash_Click(sender, e);
                    break;
                case Keys.F4:
                    btnStore_Click(sender, e);
                    break;
                case Keys.F5:
                    btnCancelVip_Click(sender, e);
                    break;
                case Keys.F6:
                    btnAddSubInteg_Click(sender, e);
                    break;
                case Keys.F10:
                    btnSave_Click(sender, e);
                    break;
                case Keys.F2:
                    btnReadCard_Click(sender, e);
                    break;
                case Keys.F7:
                    bntgift_Click(sender, e);
                    break;
                case Keys.F8:
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F9:
                    btnAddVip_Click(sender, e);
                    break;
                case Keys.F11:
                    btnDebtSettle_Click(sender, e);
                    break;
                case Keys.F12:
                    bntFace_Click(sender, e);
                    break;
                default:
                    // ModifierKeys must equal Control exactly. Ctrl+D deletes face data, while
                    // Ctrl+Shift+D or Ctrl+Alt+D does nothing.
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        if (e.KeyCode == Keys.D)
                        {
                            btnDelFace_Click(sender, e);
                        }
                    }
                    break;
            }
        }

        private void btnVipNo_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipNo);
        }

        private void btnVipName_Click(object sender, EventArgs e)
        {
        }

        private void btnVipMobile_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipMobile);
        }

        private void btnVipPwd_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipPwd);
        }

        private void btnConfirmPwd_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtConfirmPwd);
        }

        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtQuery);
        }

        /// <summary>
        /// Opens the on-screen number pad for the given box, owned by this form. Only one pad is
        /// allowed: it is looked up by form name in Application.OpenForms, and if one is open the
        /// call is ignored, even when that pad serves a different box.
        /// </summary>
        private void ShowNumKeyBorard(TextBox txtbox)
        {
            if (Application.OpenForms["FrmNumKeyBoard"] == null)//判断键盘是否已经打开
            {
                FrmNumKeyBoard frmnum = new FrmNumKeyBoard(txtbox);
                frmnum.Show(this);
            }
        }

        /// <summary>
        /// Enter moves focus through the entry fields in this order: number, name, male option,
        /// member type, mobile, landline, password, confirm password. Enter on the confirm box does
        /// nothing. The female option joins the chain at member type, and the birthday picker joins
        /// it at mobile.
        /// </summary>
        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtVipName.Focus();
            }
        }

        private void txtVipName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                rdoMan.Focus();
            }
        }

        private void cmbVipType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtVipMobile.Focus();
            }
        }

        private void txtVipMobile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            { 
                //下一控件改为“固定电话”输入
                txtVipTel.Focus();
            }
        }

        private void txtVipPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtConfirmPwd.Focus();
            }
        }

        private void txtConfirmPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
        }

        private void rdoMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cmbVipType.Focus();
            }
        }

        private void rdoWoman_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cmbVipType.Focus();
            }
        }

        private void dtpBirthday_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtVipMobile.Focus();
            }
        }
        /// <summary>
        /// Runs on every activation, including when base.Show brings the form back after a child
        /// dialog. Each time, focus returns to the query box and the form is set topmost again.
        /// </summary>
        private void FrmVipInfo_Activated(object sender, EventArgs e)
        {
            txtQuery.Focus();
            this.TopMost = true;
        }

        private void bntex1_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipTel);
        }

        private void txtVipTel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtVipPwd.Focus(); 
            }
        }

        /// <summary>
        /// Accepts only digits '0' to '9' (codes 48 to 57), backspace (8), and Ctrl+A, Ctrl+C and
        /// Ctrl+V (codes 1, 3 and 22), so select-all, copy and paste keep working. Every other
        /// character is dropped by setting Handled. Text arriving by paste is not filtered here.
        /// </summary>
        private void txtVipMobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x0001' || e.KeyChar == '\x0003' || e.KeyChar == '\x0016')
            {
                e.Handled = false;
            }
            else if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            } 
        }

        /// <summary>
        /// Same digit filter as the mobile box, applied to the landline box.
        /// </summary>
        private void txtVipTel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x0001' || e.KeyChar == '\x0003' || e.KeyChar == '\x0016')
            {
                e.Handled = false;
            }
            else if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            } 
        }
        /// <summary>
        /// Shows the member photo, or the built-in placeholder when url is blank. Only the file
        /// name of url is used: the thumbnail is sought under the startup folder in
        /// file/Images/softid/OtherPic_small. If it is absent, it is requested by member number
        /// through GetSerPic; when that fails, the method returns and the current picture stays.
        /// Image changes are marshalled to the UI thread when InvokeRequired.
        /// </summary>
        private void SetVipPic(string url, string vip_no)
        {
            BizItemInfo bizItemInfo = new BizItemInfo();
            if (string.IsNullOrWhiteSpace(url))
            {
                if (picVipImage.InvokeRequired) picVipImage.Invoke(new ThreadStart(() => { ReplaceVipImage(Resources.Vip); }));
                else
                {
                    ReplaceVipImage(Resources.Vip);
                }
            }
            else
            {
                String filename = System.IO.Path.GetFileName(url);
                string smallPic = System.IO.Path.Combine(Application.StartupPath, "file", "Images", SysPara.softid.ToStringEx(), "OtherPic_small", filename);
                if (!File.Exists(smallPic))
                {
                    PicPath picPath = new PicPath()
                    {
                        vip_no = vip_no,
                        imageType = "small",
                        smallPic = smallPic
                    };
                    if (!bizItemInfo.GetSerPic(picPath)) return;
                }
                if (picVipImage.InvokeRequired) picVipImage.Invoke(new ThreadStart(() => { ReplaceVipImage(FileHandler.ReadImageFile(smallPic)); }));
                else
                {
                    ReplaceVipImage(FileHandler.ReadImageFile(smallPic));
                }
            }
        }

        /// <summary>
        /// Swaps the PictureBox background and disposes the previous image to release its
        /// resources. The identity check stops the method from disposing the image it has just
        /// assigned when the same instance is passed again.
        /// </summary>
        private void ReplaceVipImage(Image img)
        {
            Image old = picVipImage.BackgroundImage;
            picVipImage.BackgroundImage = img;
            if (old != null && old != img) old.Dispose();
        }

        /// <summary>
        /// Closing is confirmed when a card was written but not saved. Answering No cancels the
        /// close and skips the steps below.
        /// </summary>
        private void FrmVipInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (isMakeCard) //同步制卡成功，则执行保存时提示是否退出的代码
                {
                    DialogResult result = MessageBoxEx.Show(this,"您已制作了会员卡，如果不保存退出会员卡将无效！您是否关闭？", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1, false);
                    if (result == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // In insert or edit mode, the chosen member type is written to Config.xml as
                // LastVipTypeName. setupSet is then reloaded from that file, so the in-memory copy
                // matches what was saved.
                if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                {
                    setupSet.setupOpSet.LastVipTypeName = cmbVipType.SelectedValue.ToStringEx();
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                    setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                }
                // The card reader is released only while this form holds a connection. isConn is
                // cleared afterwards, so the exit is not repeated.
                if (isConn)
                {
                    cardop.Exit();
                    isConn = false;
                }
                // The finder thread is aborted and then joined, so it has ended before closing
                // continues; the join has no time limit. The ThreadAbortException catch below
                // keeps such an exception out of the log.
                if (thdFind != null)
                {
                    thdFind.Abort();
                    thdFind.Join();
                }
                // Closes the on-screen keyboard kept in keyFrom by btnAddr_Click and ends
                // handwriting input.
                ShowKeyBorard.CloseKeyBorad(keyFrom);
                ShowKeyBorard.KillHandInput();
            }
            catch (ThreadAbortException) { }
            catch (Exception ee)
            {
                Log.WriteLog(typeof(FrmVipInfo), ee);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // One-shot timer. Because it disables itself first, LoadCardNew runs once per enable,
            // and further ticks cannot re-enter it while it is still running.
            timer1.Enabled = false;
            LoadCardNew();
        }


        /// <summary>
        /// Opens the chip-card writing dialog with the form's reader object and connection flag. A
        /// written card is recorded in isMakeCard, which blocks a second write here and makes
        /// closing ask for confirmation. On Cancel, the member is looked up again with the current
        /// query text.
        /// </summary>
        private void btnMakeCard_Click(object sender, EventArgs e)
        {
            try
            {
                if(isMakeCard)
                {
                    MessageBoxEx.Show(this, "您已制作会员卡，请先保存再操作！", "", false);
                    return;
                }

                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }

                // The finder thread is stopped and joined first, so it has ended before cardop is
                // handed to FrmVipCardSet.
                try
                {
                    if (thdFind != null)
                    {
                        thdFind.Abort();
                        thdFind.Join();
                    }
                }
                catch (ThreadAbortException) { }
                string vip_no = txtVipNo.Text;
                string card_no = txtVipCardNo.Text;
                // The form stays hidden while the card dialog is modal and is shown again by
                // base.Show at the end.
                this.Hide();
                FrmVipCardSet cardset = new FrmVipCardSet(cardop,vip_no,card_no,isConn);
                if (cardset.ShowDialog() == DialogResult.OK)
                {
                    isMakeCard = cardset.isMakeCard;
                    txtVipCardNo.Text = cardset.card_no;
                }
                else
                {
                    // sender and e are null here; btnQuery_Click does not read them.
                    btnQuery_Click(null,null);
                }
                base.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// Adds or subtracts points. Checks run in this order: a member is loaded, a shift is open
        /// (DealNo set), exercise mode is off, the operator passes the "AK" authorization, and the
        /// member earns points (is_integral "1"), has status "01" and is within its validity dates.
        /// Each failure shows a message and returns before the form is hidden.
        /// </summary>
        private void btnAddSubInteg_Click(object sender, EventArgs e)
        {
            try
            {
                if (objVipInfo != null && txtVipNo.Text.Length > 0)
                {
                    if(string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许积分加减！", "", false);
                        return;
                    }

                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                        return;
                    }
                    bool isAuthorized = AuthOper.Authorized("AK", "", "");//如果积分加减有权限弹出新功能窗口
                    if (isAuthorized)
                    {
                        if (objVipInfo.is_integral != "1") 
                        {
                            MessageBoxEx.Show(this, "此会员不积分", "", false);
                            return;
                        }
                        if (objVipInfo.vip_status != "01")
                        {
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用积分", "", false);
                            return;
                        }
                        if (!objVipInfo.Is_Datevalid)
                        {
                            MessageBoxEx.Show(this, "会员已经过期不允许使用", "", false);
                            return;
                        }

                        this.Hide();
                        // The dialog starts from the points as currently displayed in lblintegral,
                        // written into objVipInfo.vip_integral before it opens.
                        objVipInfo.vip_integral = Utils.ToDecimal(lblintegral.Text);
                        FrmVipIntegral frmAdd = new FrmVipIntegral(objVipInfo);
                        if (frmAdd.ShowDialog() == DialogResult.OK)
                        {
                            // The lookup text becomes vipin_id when it is set, otherwise vip_no. A
                            // full lookup then reloads the member and its balances.
                            txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                            btnQuery_Click(sender, e);
                        }
                        
                    }
                    else { /*权限不足*/}
                    // Runs whether or not authorization succeeded; the form is hidden only on the
                    // authorized path.
                    base.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void btnAddr_Click(object sender, EventArgs e)
        {
                // Opens the full on-screen keyboard for the address box and stores its handle in
                // keyFrom, so FormClosing can close it.
                keyFrom = ShowKeyBorard.ShowKeyborad(this, txtAddr, 0, 0);
        }

        private void btnMemo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adjusts stored value. It is guarded like the points handler, with two differences: it
        /// uses authorization "AL", and it requires a stored-value card (is_spare "1") instead of a
        /// points-earning member. A stopped member gets the same message text as in the points
        /// handler.
        /// </summary>
        private void btnStore_Click(object sender, EventArgs e)
        {
            try
            {
                if (objVipInfo != null && txtVipNo.Text.Length > 0)
                {
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许储值加减！", "", false);
                        return;
                    }

                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                        return;
                    }

                    bool isAuthorized = AuthOper.Authorized("AL", "", "");
                    if (isAuthorized)
                    {
                        if (objVipInfo.vip_status != "01")
                        {
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用积分", "", false);
                            return;
                        }
                        if (objVipInfo.is_spare != "1")
                        {
                            MessageBoxEx.Show(this, "非储值卡，不允许储值加减", "", false);
                            return;
                        }
                        if (!objVipInfo.Is_Datevalid)
                        {
                            MessageBoxEx.Show(this, "会员已经过期不允许使用", "", false);
                            return;
                        }
                        this.Hide();
                        // Points from the label are copied into the member object before the
                        // stored-value dialog opens, as in the points handler.
                        objVipInfo.vip_integral = Utils.ToDecimal(lblintegral.Text);

                        // The "1" setting selects the full-give plan branch; both open the stored-value
                        // dialog FrmVipStoreNewNew (no part holds a separate FrmVipStoreNew) and refresh the member on OK.
                        string sysValue = BizSystem.GetValue(SysIds.IsVipFullGivePlan, false);
                        if (sysValue == "1")
                        {
                            FrmVipStoreNewNew frmaddstore = new FrmVipStoreNewNew(objVipInfo);
                            if (frmaddstore.ShowDialog() == DialogResult.OK)
                            {
                                txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                                btnQuery_Click(sender, e);
                            }
                        }
                        else
                        {
                            FrmVipStoreNewNew frmadd = new FrmVipStoreNewNew(objVipInfo);
                            if (frmadd.ShowDialog() == DialogResult.OK)
                            {
                                txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                                btnQuery_Click(sender, e);
                            }
                        }
                    }
                    base.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // The hint label is visible only while the query box is empty, so it acts as a
            // placeholder.
            if (String.IsNullOrEmpty(txtQuery.Text))//删除
                lblVipQuery.Visible =true;
            else
                lblVipQuery.Visible = false;
        }

        /// <summary>
        /// Converts points into stored value. It needs a loaded member, an open shift,
        /// authorization "AL" and exercise mode off. The member must also earn points, be active,
        /// be within its dates and hold stored value. The authorization prompt runs before the
        /// exercise-mode check, so in exercise mode an operator can authorize and then be refused.
        /// </summary>
        private void btnIntegChangeCash_Click(object sender, EventArgs e)
        {
            try
            {
                if (objVipInfo != null && txtVipNo.Text.Length > 0)
                {
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不允许积分兑换储值！", "", false);
                        return;
                    }
                    bool isAuthorized = AuthOper.Authorized("AL", "", "");
                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                        return;
                    }
                    if (isAuthorized)
                    {
                        if (objVipInfo.is_integral != "1")
                        {
                            MessageBoxEx.Show(this, "此会员不积分", "", false);
                            return;
                        }
                        if (objVipInfo.vip_status != "01")
                        {
                            MessageBoxEx.Show(this, "会员已经被停用，无法使用积分", "", false);
                            return;
                        }
                        if (!objVipInfo.Is_Datevalid)
                        {
                            MessageBoxEx.Show(this, "会员已经过期不允许使用", "", false);
                            return;
                        }
                        if (objVipInfo.is_spare != "1")
                        {
                            MessageBoxEx.Show(this, "非储值卡，不允许积分兑换储值", "", false);
                            return;
                        }
                        this.Hide();
                        FrmVipIntegChangeCash frmChangeCash = new FrmVipIntegChangeCash(objVipInfo);
                        if (frmChangeCash.ShowDialog() == DialogResult.OK)
                        {
                            txtQuery.Text = string.IsNullOrEmpty(objVipInfo.vipin_id) ? objVipInfo.vip_no : objVipInfo.vipin_id;
                            btnQuery_Click(sender, e);
                        }
                    }
                    base.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            // Lets the operator drag the form by its top panel, through the WindowsAPI helper
            // called with the form's window handle.
            WindowsAPI.MoveForm(this.Handle);
        }

        private void txtVipNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtVipNo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void picVipImage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Separates one fast burst of input from the next. InputVipNoTime gives a gap in
        /// milliseconds, and 0 turns this off. KeyPress fires before the character is inserted, so
        /// when the pause since the key recorded in _dt exceeds the gap, the old text is cleared
        /// first. Example with a gap of 100: keys 30 ms apart accumulate, while a key 500 ms after
        /// the last one starts a fresh entry.
        /// </summary>
        private void txtQuery_KeyPress(object sender, KeyPressEventArgs e)
        {
            int interValTime = MILELOR.Utility.Utils.ToIntEx(BizSystem.GetValue(SysIds.InputVipNoTime, false));
            if (interValTime == 0) return;
            DateTime dateTimeDown = DateTime.Now;
            if (dateTimeDown.Subtract(_dt).TotalMilliseconds > interValTime)
            {
                this.txtQuery.Text = "";
            }
            _dt = dateTimeDown;
        }

        private void btnCancelVip_Click(object sender, EventArgs e)
        {
            // Acts only while the button is visible, which also gates the F5 shortcut. isCancelVip
            // is set before the form closes with OK, so a caller reading the flag can tell this
            // close from other OK results.
            if (btnCancelVip.Visible)
            {
                isCancelVip = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// Shows a birthday notice unless the IsVipBirthDateMsg setting is "0". A solar birthday is
        /// compared by month and day with today. For a lunar birthday, month and day are taken from
        /// a hyphen-separated string, placed in the current lunisolar year, converted to a solar
        /// date and compared with today. Only a result of 0 days shows the notice. Exceptions are
        /// logged by message only.
        /// </summary>
        private void VipBirthDayRemind(string birthdayDate,bool isGongLi)
        {
            try
            {
                string sysValue = BizSystem.GetValue(SysIds.IsVipBirthDateMsg, false);
                if (sysValue == "0") return;

                int result = -1;
                if (isGongLi)
                {
                    result = CompareGongLiDate(birthdayDate);
                }
                else 
                {
                    string day = string.Empty;
                    string[] birDay = birthdayDate.Split('-');
                    if (birDay.Length.ToStringEx() == "3")
                    {
                        day = birDay[1] + "-" + birDay[2];
                    }
                    System.Globalization.ChineseLunisolarCalendar ccal = new System.Globalization.ChineseLunisolarCalendar();
                    // The year comes from the lunisolar calendar, so near the solar new year it
                    // can differ from the solar year of DateTime.Now.
                    string year = ccal.GetYear(DateTime.Now).ToStringEx();

                    string nongliBirthday = year + "-" + day;
                    DateTime dt = UtilityHandler.ToDateTime(nongliBirthday, null).Value;
                    string solarBirthday = CalenDarChineseLunisolarToSolar(dt).ToStringEx();
                    result = CompareNongLiDate(solarBirthday);
                }
                
                if (result == 0)
                    MessageBoxEx.Show("温馨提示:今天是该会员的生日", MessageBoxButtons.OK);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmVipInfo), e.Message);
            }
        }
        /// <summary>
        /// Converts a date whose year, month and day fields hold lunisolar values into a solar
        /// date, and throws for years outside 1902 to 2100. ChineseLunisolarCalendar numbers a leap
        /// month as its own month. So when the year's leap month index is at or before Month, the
        /// days of month index Month are added. Example: leap index 7 and Month 8 add the 29 or 30
        /// days of month 8.
        /// </summary>
        private static DateTime CalenDarChineseLunisolarToSolar(DateTime cLunisolarDate)
        {
            ChineseLunisolarCalendar ccal = new System.Globalization.ChineseLunisolarCalendar();
            if (cLunisolarDate.Year < 1902 || cLunisolarDate.Year > 2100)
            {
                throw new Exception("只支持1902~2100期间的农历年");
            }
            DateTime solarDate = ccal.ToDateTime(cLunisolarDate.Year, cLunisolarDate.Month, cLunisolarDate.Day, 0, 0, 0, 0);
            int leapMonth = ccal.GetLeapMonth(cLunisolarDate.Year);
            int pend = 0;
            if (leapMonth > 0 & leapMonth <= cLunisolarDate.Month)
            {
                pend = ccal.GetDaysInMonth(cLunisolarDate.Year, cLunisolarDate.Month);
            }
            solarDate = solarDate.AddDays(pend);
            return solarDate;
        }
        /// <summary>
        /// Returns today minus this year's occurrence of the birthday, in whole days: 0 on the day,
        /// 1 the day after, -1 the day before. A 29 February birthday becomes the 28th, so the date
        /// exists in every year. Today's time of day is dropped by formatting it as yyyy-MM-dd and
        /// parsing it back.
        /// </summary>
        private int CompareGongLiDate(string d2)
        {
            string d1 = "";
            DateTime c = Convert.ToDateTime(d2);
            if (c.Month == 2 && c.Day == 29)
            {
                d1 = DateTime.Now.Year.ToStringEx() + "-" + c.Month.ToStringEx() + "-28";
            }
            else
            {
                d1 = DateTime.Now.Year.ToStringEx() + "-" + c.Month.ToStringEx() + "-" + c.Day.ToStringEx();
            }
            DateTime d11 = Convert.ToDateTime(DateTime.Now.ToStrForMat("yyyy-MM-dd"));  
            DateTime d22 = Convert.ToDateTime(d1);
            TimeSpan d3 = d11 - d22;
            return d3.Days;
        }
        /// <summary>
        /// Returns the given solar date minus today in whole days, the reverse order of
        /// CompareGongLiDate. The caller only tests for 0, so the sign does not change the
        /// reminder.
        /// </summary>
        private int CompareNongLiDate(string d2)
        {
            DateTime d22 = Convert.ToDateTime(d2);
            DateTime d11 = Convert.ToDateTime(DateTime.Now.ToStrForMat("yyyy-MM-dd"));
            TimeSpan d3 = d22 - d11;
            return d3.Days;
        }

        /// <summary>
        /// In query mode, Face_Detect is called and a successful result is stored in faceId. In
        /// edit mode, the face is registered under the entered name and mobile number, and both are
        /// required. In any other mode, the click does nothing. Failures show the returned error
        /// message.
        /// </summary>
        private void btnFaceDetect_Click(object sender, EventArgs e)
        {
            if (state == VipState.Query)
            {
                Result result = faceDetect.Face_Detect(string.Empty);
                if (result.bResult)
                {
                    this.faceId = result.oResult.ToStringEx();
                }
                else
                {
                    MessageBoxEx.Show(result.errMsg, "", false);
                }
            }
            else if (state == VipState.Edit)
            {
                //录入人脸数据
                string vipName = txtVipName.InputText.ToStringEx();
                string phone = txtVipMobile.Text.ToStringEx();
                if (string.IsNullOrWhiteSpace(vipName) || string.IsNullOrWhiteSpace(phone))
                {
                    MessageBoxEx.Show("会员名称或会员手机不能为空!请确认!", "", false);
                    return;
                }
                Result result = faceDetect.Face_Registe(string.Empty, vipName, phone);
                if (result.bResult)
                    this.faceId = result.oResult.ToStringEx();
                else
                    MessageBoxEx.Show(result.errMsg, "", false);
            }
        }

        private void dtpBirthday_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpBirthday2_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the password change dialog for an active member within its validity dates. On OK,
        /// it copies both new password entries into the password boxes. Unlike the balance dialogs,
        /// it does not repeat the lookup.
        /// </summary>
        private void btnModifPwd_Click(object sender, EventArgs e)
        {
            try
            {
                if (objVipInfo != null && txtVipNo.Text.Length > 0)
                {
                    if (objVipInfo.vip_status != "01")
                    {
                        MessageBoxEx.Show(this, "会员已经被停用，无法操作", "", false);
                        return;
                    }
                    if (!objVipInfo.Is_Datevalid) 
                    {
                        MessageBoxEx.Show(this, "会员已经过期，无法操作", "", false);
                        return;
                    }

                    this.Hide();
                    FrmModifyVipPwd frmmoonfpwd = new FrmModifyVipPwd(objVipInfo);
                    if (frmmoonfpwd.ShowDialog() == DialogResult.OK)
                    {
                        txtVipPwd.Text = frmmoonfpwd.newpwd;
                        txtConfirmPwd.Text = frmmoonfpwd.newpwd2;
                    }
                    base.Show();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到会员信息", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// Chooses the sales person. The authorization code is the FrmSaleMan form's Tag in lower
        /// case, so the form is created before the check. When the check fails, this form is shown
        /// again and the using block disposes the dialog without displaying it. On OK, the name
        /// goes into txtSaleMan's text and the selected sales person into its Tag.
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
                using (FrmSaleMan frmSaleMan = new FrmSaleMan("", ""))
                {
                    bool rights = false;

                    rights = AuthOper.Authorized(frmSaleMan.Tag.ToStringEx().ToLower(), "", "");

                    if (!rights)
                    {
                        base.Show();
                        return;
                    }
                    frmSaleMan.TopMost = true;
                    frmSaleMan.StartPosition = FormStartPosition.CenterScreen;

                    if (frmSaleMan.ShowDialog() == DialogResult.OK)
                    {
                        txtSaleMan.Text = frmSaleMan.saleManName;
                        txtSaleMan.Tag = frmSaleMan.saleMan;
                    }
                }
                base.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// Writes a magnetic card. It runs without the isMakeCard, exercise-mode and finder-thread
        /// steps of btnMakeCard. On OK, only the card number is taken back. On Cancel, the fields
        /// are cleared and the member is looked up again with the current query text.
        /// </summary>
        private void btnMagMakeCard_Click(object sender, EventArgs e)
        {
            try
            {
                string vip_no = txtVipNo.Text;
                string card_no = txtVipCardNo.Text;
                this.Hide();
                FrmVipMagCardSet cardset = new FrmVipMagCardSet(vip_no, card_no);
                if (cardset.ShowDialog() == DialogResult.OK)
                {
                    txtVipCardNo.Text = cardset.card_no;
                }
                else
                {
                    // 清空上次会员
                    ClearControl();
                    btnQuery_Click(null, null);
                }
                base.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }
    }
}
