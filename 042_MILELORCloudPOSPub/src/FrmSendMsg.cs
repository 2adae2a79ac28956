/*
 * Shows a dialog that texts a verification code to a member's phone and confirms only if the user
 * types that code back. On load, the read-only phone box is filled from vip_Info. Send asks
 * bizVipInfo.SendMsg for a code, stores it in msg and starts a 60-second countdown on timer1. When
 * the countdown ends, msg is cleared so the code stops matching. OK or F2 compares txtMsg with msg
 * and closes with DialogResult.OK, while Cancel closes with DialogResult.Cancel. The caller must
 * set vip_Info before the form loads.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Pub.Common;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSendMsg : FrmBaseNew
    {
        /// <summary>
        /// InitData and btnSend_Click read this member's mobile, tel, vip_no and oper_id, so it has
        /// to be assigned before Load fires.
        /// </summary>
        public vip_infoResult vip_Info = new vip_infoResult();
        /// <summary>
        /// An empty value means no code is pending; it is cleared on each send, on a failed send
        /// and when the countdown ends.
        /// </summary>
        string msg = string.Empty;//验证码
        /// <summary>
        /// Seconds left in the countdown; it is reset to 60 on each successful send and drops by
        /// one per timer1 tick, which fires every 1000 ms.
        /// </summary>
        int time = 60;
        BizVipInfo bizVipInfo = new BizVipInfo();
        public FrmSendMsg()
        {
            InitializeComponent();
        }

        private void FrmSendMsg_Load(object sender, EventArgs e)
        {
            this.Title = "发短信";
            InitData();
        }

        private void InitData()
        {
            try
            {
                string tel = string.Empty;
                // Only a value of exactly 11 characters is taken, and the mobile number wins over
                // tel; if neither qualifies, the phone box stays empty.
                if (!string.IsNullOrWhiteSpace(vip_Info.vip_mobile) && vip_Info.vip_mobile.Length == 11)
                    tel = vip_Info.vip_mobile;
                else if (!string.IsNullOrWhiteSpace(vip_Info.vip_tel) && vip_Info.vip_tel.Length == 11)
                    tel = vip_Info.vip_tel;
                this.txtPhone.Text = tel;
            }
            catch (Exception ex)
            {
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means an earlier code can no longer be confirmed once a new send
                // starts, even if that send fails.
                msg = string.Empty;
                Task.Factory.StartNew(() =>
                {
                    // The body is marshalled onto the UI thread because it touches controls and
                    // timer1, so SendMsg runs there as well.
                    this.BeginInvoke(new System.Threading.ThreadStart(() =>
                        {
                            // The button stays disabled until the countdown reaches zero or the
                            // send fails, which blocks repeat sends.
                            btnSend.Enabled = false;
                            vip_infoResult vip = new vip_infoResult();
                            vip.vip_no = vip_Info.vip_no;
                            vip.softid = SysPara.softid;
                            vip.branch_no = SysPara.BranchNo;
                            vip.vip_mobile = vip_Info.vip_mobile;
                            vip.vip_tel = vip_Info.vip_tel;
                            vip.oper_id = vip_Info.oper_id;
                            Result result = bizVipInfo.SendMsg(vip);
                            Log.WriteDebug(result.errMsg);
                            // Success needs both bResult and a non-null oResult, whose string form
                            // becomes the expected code.
                            if (result.bResult && result.oResult != null)
                            {
                                msg = result.oResult.ToStringEx();
                                time = 60;
                                timer1.Start();
                            }
                            else
                            {
                                MessageBoxEx.Show(this, result.errMsg, "", false);
                                msg = string.Empty;
                                btnSend.ButtonText = "发送";
                                btnSend.Enabled = true;
                                timer1.Stop();
                            }
                        })
                        );
                });
            }
            catch (Exception ex)
            {
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // This is an exact, case-sensitive match and needs a non-empty pending code.
                if (!string.IsNullOrEmpty(msg) && txtMsg.Text == msg)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else if (string.IsNullOrWhiteSpace(msg))
                {
                    // This branch is reached when no code is pending: none was sent, the send
                    // failed or the countdown expired.
                    MessageBoxEx.Show("请先输入验证码！","",false);
                    txtMsg.Focus();
                    txtMsg.SelectAll();
                }
                else
                {
                    MessageBoxEx.Show("验证码错误！", "", false);
                    txtMsg.Focus();
                    txtMsg.SelectAll();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void FrmSendMsg_Shown(object sender, EventArgs e)
        {
            txtMsg.Focus();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // For example, after a send, time is 60 and the first tick shows 59; the sixtieth tick
            // reaches 0, which clears msg and restores the button.
            time--;
            btnSend.ButtonText = time.ToString();
            if (time == 0)
            {
                msg = string.Empty;
                btnSend.ButtonText = "发送";
                btnSend.Enabled = true;
                timer1.Stop();
            }
        }

        private void btnMsg_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtMsg);
        }

        private void ShowNumKeyBorard(System.Windows.Forms.TextBox txtbox)
        {
            // At most one keyboard is opened, found by form name, and it is shown as owned by this
            // dialog.
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard numkeyboard = new FrmNumKeyBoard(txtbox);
                numkeyboard.Show(this);
            }
        }

        private void FrmSendMsg_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F2)
                {
                    // F2 reuses the OK handler; passing nulls works because that handler ignores
                    // its arguments.
                    btnOk_Click(null, null);
                }

            }
            catch (Exception ex)
            {
            }
        }
    }
}
