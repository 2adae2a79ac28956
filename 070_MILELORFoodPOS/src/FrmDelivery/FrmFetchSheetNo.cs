using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS.FrmDelivery
{
    /// <summary>
    /// 挂单输入单号：确定后 fetch_no 为输入的挂单号
    /// </summary>
    public class FrmFetchSheetNo : FormBase
    {
        private LabelEx lblNo;
        private TextBoxEx txtNo;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;

        /// <summary>
        /// 挂单号
        /// </summary>
        public string fetch_no = string.Empty;

        public FrmFetchSheetNo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblNo = new LabelEx();
            txtNo = new TextBoxEx();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "挂单";
            lblNo.Text = "挂单号";
            lblNo.Location = new Point(30, 74);
            lblNo.Size = new Size(60, 24);
            txtNo.Font = new Font("微软雅黑", 12F);
            txtNo.Location = new Point(96, 70);
            txtNo.Size = new Size(180, 29);
            txtNo.KeyDown += new KeyEventHandler(txtNo_KeyDown);
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(60, 120);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(162, 120);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(310, 180);
            Controls.Add(lblNo);
            Controls.Add(txtNo);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmFetchSheetNo";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        private void txtNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnEnter_Click(sender, e);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            fetch_no = txtNo.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
