/*
 * Shows a borderless dialog that confirms activation by QR code, choosing its layout and the OK
 * action from the numeric status field. The caller must set status and qrId before the form loads,
 * because Load reads them. For status 1, three labels are built at run time to form the
 * confirmation sentence, and OK calls BizSQB.SQBQRActivate. For status 4, the store and register
 * names are shown, Cancel is hidden, and OK closes at once. Close, Cancel and Escape return
 * DialogResult.Cancel; other status values keep the designer layout and make OK do nothing.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmSQBActivate : Form
    {
        public FrmSQBActivate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 激活码状态
        /// </summary>
        public SQBQRStatus status = new SQBQRStatus();

        /// <summary>
        /// Sent to SQBQRActivate, but only when status is 1.
        /// </summary>
        public string qrId = string.Empty;

        BizSQB bizSQB = new BizSQB();

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even while a child
        /// control has focus.
        /// </summary>
        private void FrmSQBActivate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter takes the same path as the OK button; the handler never reads its
                // arguments, so nulls are accepted.
                btnOk_Click(null, null);
            }
        }

        private void FrmSQBActivate_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private void InitData()
        {
            try
            {
                // The designer message and branch panel are hidden and the three-label sentence
                // from SetMsg takes their place.
                if (this.status.status == 1)
                {
                    this.lblMsg.Visible = false;
                    this.pnlBranch.Visible = false;
                    SetMsg();
                }
                else if (this.status.status == 4)
                {
                    // Nothing is left to confirm, so only OK is offered.
                    this.lblMsg.Visible = true;
                    this.pnlBranch.Visible = true;
                    this.btnCancel.Visible = false;
                    lblBranchName.Text = this.status.store_name;
                    lblDeviceName.Text = this.status.cash_register_name;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the dialog stays open with whatever layout was
                // already applied.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 是否确认激活「门店名称」的收银机
        /// </summary>
        private void SetMsg()
        {
            try
            {
                Label lblMsg0 = new Label();
                lblMsg0.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold);
                lblMsg0.ForeColor = Color.Black;
                lblMsg0.Text = "是否确认激活";
                lblMsg0.AutoSize = true;

                Label lblMsg1 = new Label();
                lblMsg1.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold);
                lblMsg1.ForeColor = Color.FromArgb(255, 152, 0);
                lblMsg1.Text = this.status.store_name;
                lblMsg1.AutoSize = true;

                Label lblMsg2 = new Label();
                lblMsg2.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold);
                lblMsg2.ForeColor = Color.Black;
                lblMsg2.Text = "的收银机";
                lblMsg2.AutoSize = true;

                // Each new label is auto-sized to its text, so the centring uses the text's width.
                // For example, widths 100 + 100 + 100 = 300 on the 620-wide form
                // give left = (620 - 300) / 2 = 160.
                int l = lblMsg0.Width + lblMsg1.Width + lblMsg2.Width;
                int left = (this.Width - l) / 2;
                // The labels reuse the row of the hidden lblMsg. panelLine2 is as wide as the
                // form, so the centring holds inside it.
                lblMsg0.Location = new Point(left, this.lblMsg.Location.Y);
                lblMsg1.Location = new Point(left + lblMsg0.Width, this.lblMsg.Location.Y);
                lblMsg2.Location = new Point(left + lblMsg0.Width + lblMsg1.Width, this.lblMsg.Location.Y);
                this.panelLine2.Controls.Add(lblMsg0);
                this.panelLine2.Controls.Add(lblMsg1);
                this.panelLine2.Controls.Add(lblMsg2);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.status.status == 1)
                {
                    // When activation fails, the error text is shown and the dialog stays open, so
                    // the user can retry or cancel.
                    Result result = bizSQB.SQBQRActivate(qrId);
                    if (result.bResult)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        MessageBoxEx.Show("激活失败：" + result.errMsg, "", false);
                    }
                }
                else if (this.status.status == 4)
                {
                    // No server call is made for this state.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and DialogResult is left unset, so the dialog remains
                // open.
                Log.Error(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
