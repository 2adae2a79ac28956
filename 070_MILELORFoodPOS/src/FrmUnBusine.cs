/*
 * Opens the non-business cash dialog. Each button hides this form and opens FrmBalanceOfPay
 * modally, passing "5" from the income button or "4" from the spend button.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmUnBusine : FormBase
    {

        public FrmUnBusine()
        {
            InitializeComponent();
        }

        private void btnIncome_Click(object sender, EventArgs e)
        {
            // The form is hidden, not closed, so it stays hidden after the dialog returns; nothing
            // here shows it again.
            this.Hide();
            FrmBalanceOfPay v_frm = new FrmBalanceOfPay("5");
            v_frm.ShowDialog();
        }

        private void btnSpend_Click(object sender, EventArgs e)
        {
            this.Hide();
            FrmBalanceOfPay v_frm = new FrmBalanceOfPay("4");
            v_frm.ShowDialog();
        }

      

   
    }
}
