/*
 * Maps a small integer code to a fixed string through two independent tables. GetName covers codes
 * 1 to 18 with Chinese text, and NewGetName covers codes 1 to 45 with ASCII identifiers. Neither
 * method keeps any state, so they can be called in any order.
 */
namespace MILELOR.Food.POS.Device
{
    public class BillOfAccountsModel
    {
        /// <summary>
        /// Returns the Chinese caption for codes 1 to 18. Its numbering is unrelated to
        /// NewGetName's: for example, 2 yields "数量" here but "xpbt1" there, so a code is only
        /// meaningful together with the method it is passed to.
        /// </summary>
        public string GetName(int num)
        {
            switch (num)
            {
                case 1:
                    return "品名";
                case 2:
                    return "数量";
                case 3:
                    return "原价";
                case 4:
                    return "实价";
                case 5:
                    return "口味做法";
                case 6:
                    return "原价总金额";
                case 7:
                    return "优惠总金额";
                case 8:
                    return "实收金额";
                case 9:
                    return "支付明细";
                case 10:
                    return "结账人";
                case 11:
                    return "欢迎语";
                case 12:
                    return "联系电话";
                case 13:
                    return "小计";
                case 14:
                    return "总金额";
                case 15:
                    return "客人数";
                case 16:
                    return "服务费";
                case 17:
                    return "茶位费";
                case 18:
                    return "最低消费额";
                // Any code outside 1 to 18, including 0 and negative numbers, falls through to an
                // empty string instead of throwing, so an unknown code produces no error.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns an ASCII identifier for codes 1 to 45, exactly as written. The case is mixed
        /// (for example "Sheet_no", "ordermark" and "MXOriginalPrice"), so any code that compares
        /// these names must match them character for character.
        /// </summary>
        public string NewGetName(int num)
        {
            switch (num)
            {
                case 1:
                    return "title";
                case 2:
                    return "xpbt1";
                case 3:
                    return "xpbt2";
                case 4:
                    return "WorkNumber";
                case 5:
                    return "MachineNumber";
                case 6:
                    return "Sect";
                case 7:
                    return "Desk";
                case 8:
                    return "Sheet_no";
                case 9:
                    return "OrderTime";
                case 10:
                    return "FoodName";
                case 11:
                    return "FoodNumber";
                case 12:
                    return "MXOriginalPrice";
                case 13:
                    return "RealPrice";
                case 14:
                    return "SmallPlan";
                case 15:
                    return "Taste";
                case 16:
                    return "Number";
                case 17:
                    return "ServiceCharge";
                case 18:
                    return "TeaPositionFee";
                case 19:
                    return "MinimumConsumption";
                case 20:
                    return "OriginalPrice";
                case 21:
                    return "Discount";
                case 22:
                    return "Receivable";
                case 23:
                    return "PaymentMethod";
                case 24:
                    return "GiveChange";
                case 25:
                    return "NetReceipts";
                case 26:
                    return "MemberCard";
                case 27:
                    return "MemberAddress";
                case 28:
                    return "AddIntegral";
                case 29:
                    return "ReduceIntegral";
                case 30:
                    return "TotalConsumption";
                case 31:
                    return "TotalIntegral";
                case 32:
                    return "Balance";
                case 33:
                    return "CheckoutPerson";
                case 34:
                    return "cbx1";
                case 35:
                    return "cbx2";
                case 36:
                    return "cbx3";
                case 37:
                    return "cbx4";
                case 38:
                    return "cbx5";
                case 39:
                    return "cbx6";
                case 40:
                    return "Phone";
                case 41:
                    return "EndTime";
                case 42:
                    return "OverMoneyAmt";
                case 43:
                    return "WholeDiscount";
                case 44:
                    return "ordermark";
                case 45:
                    return "MemberName";
                // Codes outside 1 to 45 fall through to an empty string, the same fallback GetName
                // uses.
                default:
                    return "";
            }
        }
    }
}
