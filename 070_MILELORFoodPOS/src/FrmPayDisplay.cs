using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// 结算完成：显示实收(pay)与找零(zhaol)，点击、回车或取消键关闭
    /// </summary>
    public class FrmPayDisplay : FormBase
    {
        private LabelEx lblPay;
        private LabelEx lblZhaol;
        private ButtonEx btnOk;

        /// <summary>
        /// 实收
        /// </summary>
        public string pay = string.Empty;

        /// <summary>
        /// 找零
        /// </summary>
        public string zhaol = string.Empty;

        public FrmPayDisplay()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblPay = new LabelEx();
            lblZhaol = new LabelEx();
            btnOk = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "结算完成";
            lblPay.Font = new Font("微软雅黑", 18F);
            lblPay.Location = new Point(30, 70);
            lblPay.Size = new Size(300, 40);
            lblZhaol.Font = new Font("微软雅黑", 18F);
            lblZhaol.ForeColor = Color.Red;
            lblZhaol.Location = new Point(30, 120);
            lblZhaol.Size = new Size(300, 40);
            btnOk.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnOk.ButtonText = "确定";
            btnOk.Location = new Point(126, 180);
            btnOk.Size = new Size(108, 43);
            btnOk.Click += new EventHandler(btnOk_Click);
            ClientSize = new Size(360, 240);
            Controls.Add(lblPay);
            Controls.Add(lblZhaol);
            Controls.Add(btnOk);
            KeyPreview = true;
            Name = "FrmPayDisplay";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(FrmPayDisplay_Load);
            KeyDown += new KeyEventHandler(FrmPayDisplay_KeyDown);
            ResumeLayout(false);
        }

        private void FrmPayDisplay_Load(object sender, EventArgs e)
        {
            lblPay.Text = "实收：" + pay;
            lblZhaol.Text = "找零：" + zhaol;
        }

        private void FrmPayDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
