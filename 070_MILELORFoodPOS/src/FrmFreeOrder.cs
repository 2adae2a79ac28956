using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 免单：输入本单的免单金额(不超过账单金额)，确定后经 ResultFreeAmt 交回收银界面。
    /// </summary>
    public partial class FrmFreeOrder : MILELOR.Food.POS.Base.FormBase
    {
        private decimal amtTotal = 0;
        private decimal freeAmt = 0;
        private string sheetNo = string.Empty;

        /// <summary>
        /// 授权人
        /// </summary>
        public string AuthUserId = string.Empty;

        /// <summary>
        /// 返回免单金额
        /// </summary>
        public event Action<decimal> ResultFreeAmt;

        public FrmFreeOrder(decimal amtTotal, decimal freeAmt, string sheetNo, string roleTag)
        {
            InitializeComponent();
            this.amtTotal = amtTotal;
            this.freeAmt = freeAmt;
            this.sheetNo = sheetNo;
        }

        private void FrmFreeOrder_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "免单";
            lblTotal.Text = "账单金额：" + amtTotal.ToString("0.00") + "    单号：" + sheetNo;
            // 默认免全单
            txtFreeAmt.Text = (freeAmt > 0 ? freeAmt : amtTotal).ToString("0.00");
            txtFreeAmt.SelectAll();
            txtFreeAmt.Focus();
        }

        private void txtFreeAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amt = Utils.ToDecimal(txtFreeAmt.Text.Trim());
            if (amt < 0 || amt > amtTotal)
            {
                MessageBoxEx.Show("免单金额须在0到" + amtTotal.ToString("0.00") + "之间");
                return;
            }
            Log.WriteDebug(typeof(FrmFreeOrder), "免单：" + sheetNo + " 金额：" + amt.ToString("0.00") + " 授权人：" + AuthUserId);
            if (ResultFreeAmt != null) ResultFreeAmt(amt);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
