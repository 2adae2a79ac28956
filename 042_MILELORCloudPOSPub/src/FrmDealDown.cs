// FrmDealDown (Cloud POS): the day-end dialog (日结) the sale screens open from their menu (019
// FrmMainFood/FrmMainMilkTea, 055, 064 FrmMain family). Written from its callers: OK restarts the
// program, which then starts without its exit prompt (isShowDialog false); Cancel leaves the sale
// screen as it is.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmDealDown : FrmBase
    {
        /// <summary>重启时是否询问退出</summary>
        public bool isShowDialog = true;

        private Label lblMsg;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmDealDown()
        {
            lblMsg = new Label() { Text = "确定日结吗？日结后程序将重新启动。", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Location = new Point(10, 20), Size = new Size(360, 60) };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(70, 100), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(210, 100), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblMsg, btnOk, btnCancel });
            this.ClientSize = new Size(380, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmDealDown";
            this.Text = "日结";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            isShowDialog = false;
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
