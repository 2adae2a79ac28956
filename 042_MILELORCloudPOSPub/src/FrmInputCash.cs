// FrmInputCash (Cloud POS): the cash-count dialog of the blind handover (盲交班) the sale screens
// open before their handover screen (019 FrmMainFood, 043, 064 FrmMain family, 075
// FrmMainSelfCash). Written from its callers: the cashier types the cash counted in the drawer
// on FrmDealNow's pad; OK hands it back in workAmt.
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmInputCash : FrmDealNow
    {
        /// <summary>钱箱现金金额</summary>
        public decimal workAmt = 0.00M;

        public FrmInputCash()
        {
            this.lblTitle.Text = "请输入钱箱现金金额";
            this.Name = "FrmInputCash";
            this.Text = "钱箱现金";
        }

        protected override void DealOn()
        {
            if (string.IsNullOrWhiteSpace(txtMoney.Text))
            {
                MessageBoxEx.Show("请输入钱箱现金金额");
                return;
            }
            if (Utils.ToDecimal(txtMoney.Text) < 0)
            {
                MessageBoxEx.Show("钱箱现金金额不能小于0");
                return;
            }
            workAmt = Utils.ToDecimal(txtMoney.Text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
