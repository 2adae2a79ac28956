using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 支付结果再次确认：显示支付接口返回的错误(errorMsg)和状态(status)，
    /// 收银员确认顾客已付款则返回OK，否则Cancel
    /// </summary>
    public partial class FrmPayAgain : Form
    {
        /// <summary>
        /// 支付失败原因
        /// </summary>
        public string errorMsg { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public string status { get; set; }

        public FrmPayAgain()
        {
            InitializeComponent();
        }

        private void FrmPayAgain_Load(object sender, EventArgs e)
        {
            lblMsg.Text = errorMsg;
            lblStatus.Text = string.IsNullOrWhiteSpace(status) ? string.Empty : "状态：" + status;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
