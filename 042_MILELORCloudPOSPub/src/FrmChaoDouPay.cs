// FrmChaoDouPay (Cloud POS): pays with the partner member's voucher balance (抵用券支付, pay way
// 610); opened by 064 FrmPayNew. Written from its caller: orderAmt is the amount due, retuAmt the
// most the member can pay with it (can_payamt). The cashier confirms or edits the amount; on OK
// retuAmt is the amount this payment takes: above zero, at most the balance and the amount due.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmChaoDouPay : FrmBase
    {
        /// <summary>应付金额</summary>
        public decimal orderAmt = 0.00M;
        /// <summary>可抵用金额（确定后为本次支付金额）</summary>
        public decimal retuAmt = 0.00M;

        private Label lblOrderAmt;
        private Label lblRetuAmt;
        private TextBox txtAmt;
        private Button btnOk;
        private Button btnCancel;

        public FrmChaoDouPay()
        {
            InitializeComponent();
        }

        private void FrmChaoDouPay_Load(object sender, EventArgs e)
        {
            lblOrderAmt.Text = "应付金额：" + orderAmt.ToString("0.00");
            lblRetuAmt.Text = "可抵用金额：" + retuAmt.ToString("0.00");
            txtAmt.Text = Math.Min(retuAmt, orderAmt).ToString("0.00");
            txtAmt.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amt = Utils.ToDecimal(txtAmt.Text);
            if (amt <= 0)
            {
                MessageBoxEx.Show(this, "抵用金额必须大于零！", "", false);
                return;
            }
            if (amt > retuAmt)
            {
                MessageBoxEx.Show(this, "抵用金额不能大于可抵用金额！", "", false);
                return;
            }
            if (amt > orderAmt)
            {
                MessageBoxEx.Show(this, "抵用金额不能大于应付金额！", "", false);
                return;
            }
            retuAmt = amt;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        private void InitializeComponent()
        {
            this.lblOrderAmt = new Label();
            this.lblRetuAmt = new Label();
            this.txtAmt = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblOrderAmt.Location = new Point(20, 20);
            this.lblOrderAmt.Size = new Size(300, 25);
            this.lblRetuAmt.Location = new Point(20, 50);
            this.lblRetuAmt.Size = new Size(300, 25);
            this.txtAmt.Location = new Point(20, 85);
            this.txtAmt.Size = new Size(300, 25);
            this.btnOk.Location = new Point(60, 125);
            this.btnOk.Size = new Size(100, 35);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(180, 125);
            this.btnCancel.Size = new Size(100, 35);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(340, 180);
            this.Controls.Add(this.lblOrderAmt);
            this.Controls.Add(this.lblRetuAmt);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmChaoDouPay";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "抵用券支付";
            this.Load += new EventHandler(this.FrmChaoDouPay_Load);
            this.ResumeLayout(false);
        }
    }
}
