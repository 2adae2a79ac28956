/*
 * Serves as the start screen of the self-checkout. On load it sizes its panels in proportion to
 * the body and centres the welcome labels and the green image panel. A timer updates the clock and
 * calls Focus on the barcode box at each tick. There are three ways in: member login, non-member,
 * and a barcode ending in Return. Each hides this form, shows a FrmMainSelfCash modally, and shows
 * this form again after it closes. Leaving goes through the back panel's "BO" authorization, then
 * through FrmMain2_FormClosing, which confirms, releases devices and ends the process.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using System.Diagnostics;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Reads SetupSet.Instance on every access, so the form keeps no copy of its own.
        /// </summary>
        private SetupSet setupSet
        {
            get { return SetupSet.Instance; }
        }

        public FrmMain2()
        {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
        }
        
        private void FrmMain2_Load(object sender, EventArgs e)
        {
            lblVer.Text = BizUpdateApp.BizGetLocalVer();

            // Splits the right column's height, minus the two 17-px spacers, equally among the
            // three button panels; at 650 px that is (650 - 17 - 17) / 3 = 205 with integer
            // division, which matches the designer size.
            pnlOper.Height = pnlVip.Height = pnlNotVip.Height= (panelLine2.Height - panelLine3.Height - panelLine4.Height) / 3 ;

            // Divides the body width into about 65%, 5% and 30%; at 968 px these are 629.2, 48.4
            // and 290.4 before ToIntEx converts them.
            pnlBodyPic.Width = ((Decimal)pnlBody.Width * (Decimal)0.65).ToIntEx();
            panelLine9.Width = ((Decimal)pnlBody.Width * (Decimal)0.05).ToIntEx();
            panelLine2.Width = ((Decimal)pnlBody.Width * (Decimal)0.3).ToIntEx();


            // The labels sit inside panels that fill pnlBodyPic, so its centre works as their
            // origin; at 635x650 the centre is (317, 325), which places label1 at (267, 225) and
            // label2 at (167, 275).
            Int32 hWidth = pnlBodyPic.Width / 2;
            Int32 hHeight = pnlBodyPic.Height / 2;

            label1.Location = new System.Drawing.Point(hWidth-50, hHeight - 100);
            label2.Location = new System.Drawing.Point(hWidth - 150, hHeight - 50);

            // Centres panelLine1 on btnUse; with 316x205 and 260x112 the offsets are 28 and 46,
            // giving (28, 46) from btnUse's origin.
            int w = (btnUse.Width - panelLine1.Width) / 2;
            int h = (btnUse.Height - panelLine1.Height) / 2;
            Point p = btnUse.Location;
            panelLine1.Location = new Point(p.X + w, p.Y + h);
        }

        protected override void KeyEsc()
        {
        }

        private void FrmMain2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        private void FrmMain2_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Prompts only while FrmMainSelfCash.isShowDialog is true; otherwise the handler
                // does nothing and the close goes ahead.
                if (FrmMainSelfCash.isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Unsubscribes first so that the Application.Exit below, which raises
                        // FormClosing again, does not run this handler a second time.
                        this.FormClosing -= new FormClosingEventHandler(FrmMain2_FormClosing);

                        DJVideo.SendVideoMsg(LogType.LoginInOrOut, "退出软件");
                        DJVideo.ClearAndExitVideo();

                        // Frees the speech engine on a background task, and only when voice is
                        // switched on in the settings and SysPara.IsIniVoice is set.
                        Task.Factory.StartNew(() =>
                        {
                            if (setupSet.setupOpSet.IsOpenVoice && SysPara.IsIniVoice)
                                BWWinTTSSDK.BWTTS_Free();
                        });

                        // Only the three listed scale names cause the EBDingJianNew port calls.
                        string name = setupSet.SelScaleShow.scalgeName;
                        if (name == "PS1XD" || name == "PS1X6" || name == "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }
                        if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }
                        Xml.CheckConfig("Config.xml");
                        if (setupSet.setupOpSet.IsCloseWindows)
                        {
                            if (MessageBoxEx.Show(this, "是否退出后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                Process.Start("shutdown.exe", "-s -t 0");
                            }
                        }
                        // Ends the message loop and the application, then kills the current
                        // process, so the process ends even if other threads are still running.
                        Application.ExitThread();
                        Application.Exit();
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                        e.Cancel = true;
                }
            }
            catch (System.InvalidOperationException)
            {
                // An InvalidOperationException ends the process with the current exit code; any
                // other exception is only logged and does not cancel the close.
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // Uses a 24-hour clock, for example "2024-01-05 14:03:09".
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            txtBarcode.Focus();
        }

        private void pnlVip_Click(object sender, EventArgs e)
        {
            GetVipInfo();
        }

        private void pnlNotVip_Click(object sender, EventArgs e)
        {
            NotVip();
        }

        private void pnlBack_Click(object sender, EventArgs e)
        {
            // Without "BO" authorization the method returns and the form stays open.
            bool suc = AuthOper.Authorized("BO");

            if (!suc)
                return;
            this.Close();
        }

        private void GetVipInfo()
        {
            try
            {
                // Disposed at the end of the using block, after objVipInfo has been read; a dialog
                // result other than OK, or a null member, leaves this form as it is.
                using (FrmNumInputVIP FrmNumInputVIP = new FrmNumInputVIP(null, null))
                {
                    FrmNumInputVIP.StartPosition = FormStartPosition.CenterScreen;
                    if (FrmNumInputVIP.ShowDialog() == DialogResult.OK)
                    {
                        if (FrmNumInputVIP.objVipInfo != null)
                        {
                            //输入密码
                            string xiaoyanpwd = BizSystem.GetValue("IsInputVIPPwd", false);
                            // Asks for the password only when the system value IsInputVIPPwd is
                            // "1" and the member has one, and skips it for a zero balance unless
                            // SpareZeroIsInputPwd is set.
                            if (xiaoyanpwd == "1" && !string.IsNullOrWhiteSpace(FrmNumInputVIP.objVipInfo.vip_pass))
                            {
                                if (FrmNumInputVIP.objVipInfo.spare_amt == 0 && setupSet.setupOpSet.SpareZeroIsInputPwd == false)
                                {
                                }
                                else
                                {
                                    using (FrmVipPwd FrmVipPwd = new FrmVipPwd(FrmNumInputVIP.objVipInfo.vip_pass))
                                    {
                                        // A cancelled or failed password stops the login before
                                        // any validity check or log entry.
                                        if (DialogResult.OK != FrmVipPwd.ShowDialog())
                                        {
                                            this.Show();
                                            return;
                                        }
                                    }
                                }
                            }

                            //登录后的验证-检查会员有效日期
                            if (FrmNumInputVIP.objVipInfo.Is_Datevalid == false)
                            {
                                // The expiry check and then the status check each stop the login
                                // with a message; only status "01" gets through.
                                MessageBoxEx.Show(this,"会员已经过期不允许使用", "", false);
                                return;
                            }
                            if (FrmNumInputVIP.objVipInfo.vip_status != "01")
                            {
                                MessageBoxEx.Show(this,"会员已经被停用，无法使用", "", false);
                                return;
                            }
                            // Warns about a zero balance on a stored-value card when
                            // IsVipIntDateMsg is "1", but does not stop the login.
                            string show = BizSystem.GetValue("IsVipIntDateMsg", false);
                            if (show == "1" && FrmNumInputVIP.objVipInfo.is_spare == "1" && FrmNumInputVIP.objVipInfo.spare_amt == 0)
                            {
                                MessageBoxEx.Show("此卡余额不足，请及时充值!", "",false);
                            }
                           
                            // Records the login as oper_type "5" with the member number and name,
                            // and sends the same text to DJVideo.
                            pos_log plogLogin = new pos_log()
                            {
                                oper_type = "5",
                                oper_txt = "会员编号：" + FrmNumInputVIP.objVipInfo.vip_no + "，姓名：" + FrmNumInputVIP.objVipInfo.vip_name
                            };
                            BizLog.AddLog(plogLogin);
                            DJVideo.SendVideoMsg(LogType.MemberLogin, "会员编号：" + FrmNumInputVIP.objVipInfo.vip_no + "，姓名：" + FrmNumInputVIP.objVipInfo.vip_name);


                            // Hides this form while the checkout runs modally with the member's
                            // data, then shows it again once checkout closes.
                            this.Hide();
                            using (var frm = new FrmMainSelfCash())
                            {
                                frm.vipInfo = FrmNumInputVIP.objVipInfo;
                                frm.isIntegral = FrmNumInputVIP.objVipInfo.is_integral == "1" ? true : false;
                                frm.vipNo = FrmNumInputVIP.objVipInfo.vip_no;
                                frm.vipType = FrmNumInputVIP.objVipInfo.viptype_no;
                                frm.frmwait = new FrmWait("加载中，请稍等...");
                                frm.ShowDialog();
                            }
                            this.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to lblMsg and logged; the form itself is never hidden on this
                // path before the dialogs.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// Same hide, show modally, show again sequence as the member path, but with no member data
        /// set.
        /// </summary>
        private void NotVip()
        {
            this.Hide();
            using (var frm = new FrmMainSelfCash())
            {
                frm.ShowDialog();
            }
            this.Show();
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Return with non-blank text starts a checkout, which receives the scanned
                // code as inputBarCode.
                if (e.KeyCode == Keys.Return)
                {
                    if (!string.IsNullOrWhiteSpace(txtBarcode.Text))
                    {
                        this.Hide();
                        using (var frm = new FrmMainSelfCash())
                        {
                            frm.inputBarCode = txtBarcode.Text;
                            frm.ShowDialog();
                            // Cleared after checkout returns so the next scan starts from an empty
                            // box.
                            txtBarcode.Text = string.Empty;
                        }
                        this.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
                // Shows the form again in case the exception happened after Hide, so the screen
                // does not stay hidden.
                this.Show();
            }
        }


    }
}
