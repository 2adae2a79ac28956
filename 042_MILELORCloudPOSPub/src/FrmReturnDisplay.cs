using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 退货结果: after a return is posted, shows the text the server sent back (payInfo, e.g. the
    /// refund details) in place of the plain "退货成功！" message. 确定, Enter or Escape close it.
    /// </summary>
    public class FrmReturnDisplay : FrmBaseNew
    {
        private TextBox txtPayInfo;
        private Bntex btnOK;
        private Panel pnlButtons;

        /// <summary>
        /// The text shown; set before ShowDialog.
        /// </summary>
        public string payInfo = string.Empty;

        public FrmReturnDisplay()
        {
            InitializeComponent();
            this.Text = "退货成功";
            this.Load += (s, e) => this.txtPayInfo.Text = this.payInfo;
        }

        private void InitializeComponent()
        {
            this.txtPayInfo = new TextBox();
            this.btnOK = new Bntex();
            this.pnlButtons = new Panel();
            this.SuspendLayout();

            this.txtPayInfo.Dock = DockStyle.Fill;
            this.txtPayInfo.Multiline = true;
            this.txtPayInfo.ReadOnly = true;
            this.txtPayInfo.ScrollBars = ScrollBars.Vertical;
            this.txtPayInfo.BackColor = Color.White;
            this.txtPayInfo.Font = new Font("微软雅黑", 12F);

            this.btnOK.ButtonText = "确定";
            this.btnOK.Size = new Size(100, 40);
            this.btnOK.Location = new Point(170, 10);
            this.btnOK.Click += (s, e) => this.KeyEnter();

            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 60;
            this.pnlButtons.Controls.Add(this.btnOK);

            this.ClientSize = new Size(440, 320);
            this.Controls.Add(this.txtPayInfo);
            this.Controls.Add(this.pnlButtons);
            this.txtPayInfo.BringToFront();
            this.KeyPreview = true;
            this.Name = "FrmReturnDisplay";
            this.ResumeLayout(false);
        }

        protected override void KeyEnter()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
