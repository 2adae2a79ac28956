// FrmAbout (Cloud POS): 关于, which the sale screens open from their tray menu (064 FrmMain,
// FrmMain2, FrmMainAI, FrmMainNew, FrmMainNewAI). Written from its callers: the program's version
// and the shop and terminal it is signed in to.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmAbout : FrmBase
    {
        private Label lblInfo;
        private Bntex btnOk;

        public FrmAbout()
        {
            lblInfo = new Label() { Location = new Point(10, 10), Size = new Size(340, 110), TextAlign = ContentAlignment.MiddleCenter };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(130, 130), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.AddRange(new Control[] { lblInfo, btnOk });
            this.ClientSize = new Size(360, 180);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmAbout";
            this.Text = "关于";
            this.Load += new EventHandler(FrmAbout_Load);
        }

        private void FrmAbout_Load(object sender, EventArgs e)
        {
            string ver = string.IsNullOrEmpty(SysPara.AppVersion) ? Application.ProductVersion : SysPara.AppVersion;
            lblInfo.Text = "版本 " + ver + Environment.NewLine
                + "商户号 " + SysPara.softid + Environment.NewLine
                + "门店 " + SysPara.BranchNo + Environment.NewLine
                + "机号 " + SysPara.Jh;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
