using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 结算完成：显示付款方式、实收(pay)与找零(zhaol)，确定、回车或取消键关闭
    /// </summary>
    public partial class FrmPayDisplay : Form
    {
        /// <summary>
        /// 付款方式
        /// </summary>
        private string payWay = string.Empty;

        /// <summary>
        /// 实收
        /// </summary>
        public string pay = string.Empty;

        /// <summary>
        /// 找零
        /// </summary>
        public string zhaol = string.Empty;

        public FrmPayDisplay(string payWay)
        {
            InitializeComponent();
            this.payWay = payWay;
        }

        private void FrmPayDisplay_Load(object sender, EventArgs e)
        {
            lblPayWay.Text = "付款方式：" + payWay;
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
