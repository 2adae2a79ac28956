using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 多次收款：输入本次收款金额(默认为未付金额)，确定后 PaidAmt 为本次金额
    /// </summary>
    public class FrmPayAmt : FormBase
    {
        private TextBoxEx txtAmt;
        private LabelEx lblTip;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;
        private decimal maxAmt;

        /// <summary>
        /// 本次收款金额
        /// </summary>
        public decimal PaidAmt = 0;

        public FrmPayAmt(decimal amt)
        {
            maxAmt = amt;
            PaidAmt = amt;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtAmt = new TextBoxEx();
            lblTip = new LabelEx();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "本次收款金额";
            txtAmt.Font = new Font("微软雅黑", 16F);
            txtAmt.Location = new Point(40, 70);
            txtAmt.Size = new Size(230, 36);
            txtAmt.TextType = 9;
            txtAmt.Text = maxAmt.ToString("0.00");
            txtAmt.KeyDown += new KeyEventHandler(txtAmt_KeyDown);
            lblTip.ForeColor = Color.Red;
            lblTip.Location = new Point(40, 112);
            lblTip.Size = new Size(230, 20);
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(60, 140);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(162, 140);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(310, 200);
            Controls.Add(txtAmt);
            Controls.Add(lblTip);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmPayAmt";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void txtAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnEnter_Click(sender, e);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            decimal amt = Utils.ToDecimal(txtAmt.Text.Trim());
            // 本次收款须大于0且不超过未付金额
            if (amt <= 0 || amt > maxAmt)
            {
                lblTip.Text = "金额须大于0且不超过" + maxAmt.ToString("0.00");
                return;
            }
            PaidAmt = amt;
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
