/*
 * Prints the form's current sale and tests whether a payment matches that sale's VIP number.
 */
namespace MILELOR.Food.POS.SalesBusiness
{
    /// <summary>
    /// 整单查询
    /// </summary>
    public partial class FrmBillingInquiries : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both the card number must equal the sale master's vip_no and pay_way must be "103".
        /// </summary>
        private bool IsMemberCardPay(MILELOR.Food.Model.pos_pay x) => x.card_no == possale.master.vip_no && x.pay_way == "103";
        /// <summary>
        /// 打印单据
        /// </summary>
        private void PrintBill()
        {
            Print(possale);
        }
    }
}
