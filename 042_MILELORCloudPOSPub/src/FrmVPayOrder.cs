// FrmVPayOrder (Cloud POS): 付款单, the prompt the AI sale screen (064 FrmMainAI,
// ChildrenFrm.VPayOrder) shows before it fetches the customer's pay order with its VPayController
// (VPayOrder) and books it on the current sheet. Written from its caller: the cashier (oper_id)
// confirms once the customer has placed the order; OK lets the caller fetch it, cancel leaves the
// sheet as it was.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay.WPayNew;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmVPayOrder : FrmBase
    {
        /// <summary>收银员</summary>
        public string oper_id = string.Empty;

        private Label lblInfo;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmVPayOrder(VPayController vPayController)
        {
            lblInfo = new Label() { Location = new Point(10, 10), Size = new Size(300, 60), TextAlign = ContentAlignment.MiddleCenter };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "获取付款单", Location = new Point(50, 80), Size = new Size(110, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(170, 80), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblInfo, btnOk, btnCancel });
            this.ClientSize = new Size(320, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmVPayOrder";
            this.Text = "付款单";
            this.Load += new EventHandler(FrmVPayOrder_Load);
        }

        private void FrmVPayOrder_Load(object sender, EventArgs e)
        {
            lblInfo.Text = "收银员：" + oper_id + Environment.NewLine + "顾客下单后，点击获取付款单";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
