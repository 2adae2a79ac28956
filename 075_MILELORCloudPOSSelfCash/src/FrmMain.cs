/*
 * Serves as the self-checkout start screen, with a member-login button, a non-member button and a
 * hidden barcode box that catches scans. Each path hides this form, opens FrmMainSelfCash as a
 * modal dialog and shows this form again when that dialog closes. A member login first passes
 * password, expiry and status checks, then hands the member data to the sales form. Closing the
 * window, pressing Escape and the authorised back button all lead to DoCloseMainForm, which
 * confirms the exit, releases devices and ends the process.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;

using MILELOR.Utility;
using System.Diagnostics;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS.SelfCash {
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMain : FrmBase {
 
        private SetupSet setupSet {
            get { return SetupSet.Instance; }
        }

        public FrmMain() {
            // Styles are set after InitializeComponent so they add to the designer's
            // DoubleBuffered setting; AllPaintingInWmPaint with the buffer flags reduces flicker
            // on the stretched background images.
            InitializeComponent();
            //双缓存
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.Selectable, true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// 窗体初始
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e) {
            lblVer.Text = BizUpdateApp.BizGetLocalVer();
            //计算间距
            this.panelLine3.Width = this.panelLine4.Width = (this.pnlBody.Width - this.pnlOper.Width - pnlVip.Width - pnlNotVip.Width) / 2;
            // The picture band takes half the body height; with the designer height of 676 it
            // becomes 338. The gap below takes 15%, about 101.
            this.pnlBodyPic.Height = (this.pnlBody.Height * 0.5m).ToIntEx();

            this.pnlWhite2.Height = (this.pnlBody.Height * 0.15m).ToIntEx();
            // The variable named height holds half the picture width and width holds half its
            // height. With 968 by 338 this gives 484 and 169, so label1 goes to (434, 69) and
            // label2 to (334, 119).
            var height = this.pnlBodyPic.Width / 2;
            var width = this.pnlBodyPic.Height / 2;
            this.label1.Location = new Point(height - 50, width - 100);
            this.label2.Location = new Point(height - 150, width - 50);

            // Centres the process image over btnUse: (305 - 260) / 2 = 22 and (234 - 112) / 2 =
            // 61, so with btnUse at (0, 0) the image sits at (22, 61).
            var xx = (this.btnUse.Width - this.panelLine1.Width) / 2;
            var yy = (this.btnUse.Height - this.panelLine1.Height) / 2;
            var pp = this.btnUse.Location;

            this.panelLine1.Location = new Point(pp.X + xx, pp.Y + yy);
        }

        /// <summary>
        /// 显示Pos消息
        /// </summary>
        public void ShowPosMsg(string msg) {
            // The label shows the prefixed text, while the log receives only the raw message.
            string strMsg = "POS消息：" + msg;
            this.lblMsg.Text = strMsg;
            Log.Debug(msg);
        }

        #region 窗体事件

        protected override void KeyEsc() {
            // Escape handled by the base form uses the same path as closing the window, but passes
            // null because there is no closing event to cancel.
            DoCloseMainForm(null);
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e) {
            try {
                switch (e.KeyCode) {
                    case Keys.Escape:
                        break;
                }
            } catch (Exception ex) {
                Log.Error("主窗体按键出错。", ex);
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e) {
            // Every close attempt, including Close from the back button, ends up in the
            // confirmation and shutdown sequence.
            DoCloseMainForm(e);
        }

        /// <summary>
        /// 关闭主窗体
        /// </summary>
        private void DoCloseMainForm(FormClosingEventArgs e) {
            try {
                // Nothing happens while the static flag on FrmMainSelfCash is false, and no cancel
                // is set in that case.
                if (FrmMainSelfCash.isShowDialog == false) {
                    return;
                }
                if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
                    // Only a real FormClosing event can be cancelled; the Escape path just
                    // returns.
                    if (e != null) {
                        e.Cancel = true;
                    }
                    return;
                }
                // The handler is removed before the exit calls below, so the closing they raise
                // does not come back here and ask again.
                this.FormClosing -= new FormClosingEventHandler(FrmMain_FormClosing);

                DJVideo.SendVideoMsg(LogType.退出软件, "退出软件");
                DJVideo.ClearAndExitVideo();



                // The voice library is freed on a background task and not awaited; it runs only
                // when voice is both enabled in setup and initialised.
                Task.Factory.StartNew(() => {
                    if (setupSet.setupOpSet.IsOpenVoice && SysPara.IsIniVoice)
                        BWWinTTSSDK.BWTTS_Free();//释放语音动态库
                });


                #region 关闭灯箱
                // 读出显示方式--显示
                string ScaleShowModel = setupSet.SelScaleShow.scalgeName;
                // For the three listed scale display models, the light-column port is opened and
                // then destroyed.
                if (ScaleShowModel == "PS1XD" || ScaleShowModel == "PS1X6" || ScaleShowModel == "PS1X-New") {
                    EBDingJianNew.CreateComm();
                    EBDingJianNew.destoryComm();//灯柱
                }
                #endregion

                #region 关闭会员屏会员屏
                // The member display port is closed only when the configured show device matches
                // this value.
                if (setupSet.setupMoneyBox.SeledShowDevice == "VC110") {
                    HSDisplay.CloseHSCom();
                }
                #endregion

                Xml.CheckConfig("Config.xml");

                if (setupSet.setupOpSet.IsCloseWindows) {
                    if (MessageBoxEx.Show(this, "是否退出后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        ProcessStartInfo info = new ProcessStartInfo();
                        info.FileName = "shutdown.exe";
                        // Starts an immediate Windows shutdown with a zero-second delay. It is
                        // launched before the application exits, and only after a second
                        // confirmation.
                        info.Arguments = "-s -t 0";
                        Process.Start(info);
                    }
                }

                // Exit escalates from the UI thread to the application and finally to a process
                // kill, so no dialog or device thread keeps it alive.
                Application.ExitThread();
                Application.Exit();
                Process.GetCurrentProcess().Kill();
            } catch (System.InvalidOperationException) {
                // An InvalidOperationException during exit falls back to Environment.Exit; any
                // other error is logged, and the form stays open.
                Environment.Exit(Environment.ExitCode);
            } catch (Exception ex) {
                Log.Error("关闭主窗体出错。", ex);
            }
        }

        /// <summary>
        /// 显示时间
        /// </summary>
        private void tmrNow_Tick(object sender, EventArgs e) {
            // Runs every 500 ms. It refreshes the clock and pulls focus back to the zero-height
            // barcode box so scanner keystrokes land there.
            this.lblTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.txtBarcode.Focus();
        }

        #endregion
        /// <summary>
        /// 会员登录
        /// </summary>
        private void pnlVip_Click(object sender, EventArgs e) {
            GetVipInfo();
        }

        /// <summary>
        /// 非会员购物
        /// </summary>
        private void pnlNotVip_Click(object sender, EventArgs e) {
            NotVip();
        }

        /// <summary>
        /// 返回
        /// </summary>
        private void pnlBack_Click(object sender, EventArgs e) {
            // When AuthOper.Authorized returns false, the back click does nothing; otherwise Close
            // triggers the exit prompt in DoCloseMainForm.
            var isAuth = AuthOper.Authorized("BO", "", "");
            if (!isAuth) {//没有授权
                return;
            }

            Close();
        }

        #region 会员信息

        /// <summary>
        /// 获取会员信息
        /// </summary>
        private void GetVipInfo() {
            try {
                using (FrmNumInputVIP frm = new FrmNumInputVIP(null, null)) {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() == DialogResult.OK) {
                        if (frm.objVipInfo != null) {
                            //判断是否符合会员使用标准
                            string isPassword = BizSystem.GetValue("IsInputVIPPwd", false);
                            // A password is asked for only when system setting IsInputVIPPwd is
                            // "1" and the member has one. It is skipped when the balance is zero
                            // and SpareZeroIsInputPwd is off.
                            if (isPassword == "1" && !string.IsNullOrWhiteSpace(frm.objVipInfo.vip_pass)) {
                                if (frm.objVipInfo.spare_amt == 0 && !setupSet.setupOpSet.SpareZeroIsInputPwd) {

                                } else {
                                    using (FrmVipPwd pwdFrm = new FrmVipPwd(frm.objVipInfo.vip_pass)) {
                                        if (DialogResult.OK != pwdFrm.ShowDialog()) {
                                            this.Show();
                                            return;
                                        }
                                    }
                                }
                            }

                            // Expired members and members whose status is not "01" are rejected
                            // after any password step, and no sales form opens.
                            if (!frm.objVipInfo.Is_Datevalid) {
                                MessageBoxEx.Show(this, "会员已经过期不允许使用", "", false);
                                return;
                            }

                            if (frm.objVipInfo.vip_status != "01") {
                                MessageBoxEx.Show(this, "会员已经被停用，无法使用", "", false);
                                return;
                            }

                            string isInvaDate = BizSystem.GetValue("IsVipIntDateMsg", false);
                            // A zero balance on a stored-value card only triggers a warning; login
                            // still continues.
                            if (isInvaDate == "1" && frm.objVipInfo.is_spare == "1" && frm.objVipInfo.spare_amt == 0) {
                                MessageBoxEx.Show("此卡余额不足，请及时充值!", "", false);
                            }

                            BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(5), oper_txt = string.Format("会员编号：{0}，姓名：{1}", frm.objVipInfo.vip_no, frm.objVipInfo.vip_name) });

                            DJVideo.SendVideoMsg(LogType.会员登录, "会员编号：" + frm.objVipInfo.vip_no + "，姓名：" + frm.objVipInfo.vip_name);
                            // Only after the log and video message does this form hide. The sales
                            // form receives member number, type, integral flag and a wait form,
                            // and this form shows again once it closes.
                            base.Hide();

                            using (FrmMainSelfCash f = new FrmMainSelfCash()) {
                                f.vipInfo = frm.objVipInfo;
                                f.isIntegral = frm.objVipInfo.is_integral == "1" ? true : false;
                                f.vipNo = frm.objVipInfo.vip_no;
                                f.vipType = frm.objVipInfo.viptype_no;
                                f.frmwait = new FrmWait("加载中，请稍等...");
                                f.ShowDialog();
                            }


                            base.Show();
                        }
                    }
                }
            } catch (Exception ex) {
                // Errors from the login dialogs or the sales form appear on the message label and
                // are logged.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 非会员
        /// </summary>
        private void NotVip() {
            // Opens the sales form with no member data set.
            base.Hide();
            using (FrmMainSelfCash f = new FrmMainSelfCash()) {
                f.ShowDialog();
            }
            base.Show();
        }
        #endregion

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e) {
            try {
                if (e.KeyCode == Keys.Enter) {
                    // Enter with non-blank text opens the sales form with the scanned code. The
                    // box is cleared after the dialog closes so the next scan starts empty.
                    if (!string.IsNullOrWhiteSpace(txtBarcode.Text)) {
                        base.Hide();
                        using (FrmMainSelfCash f = new FrmMainSelfCash()) {
                            f.inputBarCode = txtBarcode.Text;
                            f.ShowDialog();
                            txtBarcode.Text = string.Empty;
                        }
                        base.Show();
                    }
                }
            } catch (Exception ex) {
                // On failure the box is cleared and the form is shown again, so the start screen
                // is not left hidden.
                txtBarcode.Text = string.Empty;
                base.Show();
                Log.Error("扫码打开销售窗体出错。", ex);
            }
        }
    }
}
