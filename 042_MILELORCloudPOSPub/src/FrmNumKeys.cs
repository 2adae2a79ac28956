using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 数字键盘输入：确定后 DialogResult 为 Yes，NumValue 为输入的数（NumText 为输入的原文，如会员卡号）。
    /// 类型：1 数量，2 价格，4 抹零金额，5 会员卡号。
    /// </summary>
    public partial class FrmNumKeys : FrmBaseNew
    {
        private string type;

        public FrmNumKeys(string type)
        {
            this.type = type;
            InitializeComponent();
            string title;
            switch (type)
            {
                case "1": title = "输入数量"; break;
                case "2": title = "输入价格"; break;
                case "4": title = "输入抹零金额"; break;
                case "5": title = "输入会员卡号"; break;
                default: title = "请输入"; break;
            }
            this.Text = title;
            if (this.lblTitle != null) this.lblTitle.Text = title;
        }

        /// <summary>
        /// 输入的数
        /// </summary>
        public decimal NumValue
        {
            get { return Utils.TryDecimal(txtResult.Text.Trim(), 0); }
            set { txtResult.Text = value.ToString("0.##"); txtResult.SelectAll(); }
        }

        /// <summary>
        /// 输入的原文
        /// </summary>
        public string NumText
        {
            get { return txtResult.Text.Trim(); }
        }

        private void NumKey_Click(object sender, EventArgs e)
        {
            string key = Utils.ToStringEx(((Control)sender).Tag);
            if (key == "del")
            {
                if (txtResult.SelectionLength > 0) txtResult.SelectedText = string.Empty;
                else if (txtResult.Text.Length > 0) txtResult.Text = txtResult.Text.Substring(0, txtResult.Text.Length - 1);
            }
            else if (txtResult.SelectionLength > 0) txtResult.SelectedText = key;
            else txtResult.Text += key;
            txtResult.SelectionStart = txtResult.Text.Length;
            txtResult.Focus();
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            this.KeyEnter();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        protected override void KeyEnter()
        {
            if (string.IsNullOrWhiteSpace(txtResult.Text)) return;
            decimal value;
            if (type != "5" && !decimal.TryParse(txtResult.Text.Trim(), out value))
            {
                MessageBoxEx.Show("请输入正确的数字！");
                return;
            }
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
    }
}
