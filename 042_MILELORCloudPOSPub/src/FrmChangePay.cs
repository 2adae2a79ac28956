// FrmChangePay (Cloud POS): pays from the member's held change (会员暂存金额支付); opened by the pay
// screens (064 FrmPay/FrmPayNew, 003 FrmPay, 019, 055, 075). Written from its callers: orderAmt is
// the amount due, chgAmt the member's held change, tNum the cents of the amount due (what the
// caller offers to settle from the held change). The cashier confirms or edits the amount; on OK
// chgAmt is the amount this payment takes: above zero, at most the held change and the amount due.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmChangePay : FrmBase
    {
        /// <summary>应付金额</summary>
        public decimal orderAmt = 0.00M;
        /// <summary>暂存金额（确定后为本次支付金额）</summary>
        public decimal chgAmt = 0.00M;
        /// <summary>应付金额的零头</summary>
        public decimal tNum = 0.00M;

        private Label lblOrderAmt;
        private Label lblChgAmt;
        private TextBox txtAmt;
        private Button btnOk;
        private Button btnCancel;

        public FrmChangePay()
        {
            InitializeComponent();
        }

        private void FrmChangePay_Load(object sender, EventArgs e)
        {
            lblOrderAmt.Text = "应付金额：" + orderAmt.ToString("0.00");
            lblChgAmt.Text = "暂存金额：" + chgAmt.ToString("0.00");
            decimal amt = tNum > 0 && tNum <= chgAmt ? tNum : Math.Min(chgAmt, Math.Abs(orderAmt));
            txtAmt.Text = amt.ToString("0.00");
            txtAmt.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amt = Utils.ToDecimal(txtAmt.Text);
            if (amt <= 0)
            {
                MessageBoxEx.Show(this, "支付金额必须大于零！", "", false);
                return;
            }
            if (amt > chgAmt)
            {
                MessageBoxEx.Show(this, "支付金额不能大于暂存金额！", "", false);
                return;
            }
            if (amt > Math.Abs(orderAmt))
            {
                MessageBoxEx.Show(this, "支付金额不能大于应付金额！", "", false);
                return;
            }
            chgAmt = amt;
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
            this.lblChgAmt = new Label();
            this.txtAmt = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblOrderAmt.Location = new Point(20, 20);
            this.lblOrderAmt.Size = new Size(300, 25);
            this.lblChgAmt.Location = new Point(20, 50);
            this.lblChgAmt.Size = new Size(300, 25);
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
            this.Controls.Add(this.lblChgAmt);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmChangePay";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "暂存金额支付";
            this.Load += new EventHandler(this.FrmChangePay_Load);
            this.ResumeLayout(false);
        }
    }
}
