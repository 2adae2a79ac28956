// FrmAmountInput (Cloud POS): the layout the amount dialogs of the pay screens share: two captions,
// the amount box, OK and Cancel. FrmChangePay, FrmChaoDouPay and FrmChangeSave fill the captions on
// Load and check the amount in Ok.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmAmountInput : FrmBase
    {
        protected Label lblFirst;
        protected Label lblSecond;
        protected TextBox txtAmt;
        private Button btnOk;
        private Button btnCancel;

        public FrmAmountInput()
        {
            InitializeComponent();
        }

        /// <summary>OK: checks the amount and, when it is taken, closes with CloseOk.</summary>
        protected virtual void Ok()
        {
        }

        protected void CloseOk()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Ok();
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
            this.lblFirst = new Label();
            this.lblSecond = new Label();
            this.txtAmt = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblFirst.Location = new Point(20, 20);
            this.lblFirst.Size = new Size(300, 25);
            this.lblSecond.Location = new Point(20, 50);
            this.lblSecond.Size = new Size(300, 25);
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
            this.Controls.Add(this.lblFirst);
            this.Controls.Add(this.lblSecond);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
