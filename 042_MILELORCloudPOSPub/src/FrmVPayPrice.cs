using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 付款金额: shows the amount to pay (Price) for the cashier to confirm or change; OK hands the
    /// entered amount back in Price. Used by the member repayment (FrmVipRePay) and the Cloud
    /// payment screens.
    /// </summary>
    public partial class FrmVPayPrice : FrmBaseNew
    {
        private decimal price;

        /// <summary>
        /// 金额: set before ShowDialog; after OK, the amount entered
        /// </summary>
        public decimal Price
        {
            get { return price; }
            set
            {
                price = value;
                txtPrice.Text = value.ToString("0.00");
            }
        }

        public FrmVPayPrice()
        {
            InitializeComponent();
        }

        private void FrmVPayPrice_Shown(object sender, EventArgs e)
        {
            txtPrice.Focus();
            txtPrice.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal value;
            if (!decimal.TryParse(txtPrice.Text.Trim(), out value) || value < 0)
            {
                MessageBoxEx.Show(this, "请输入正确的金额！");
                txtPrice.Focus();
                txtPrice.SelectAll();
                return;
            }
            price = value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
