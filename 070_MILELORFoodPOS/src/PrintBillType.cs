// PrintBillType: the kinds of bill BllPrintSet.printBill prints (FrmMoreDeskPay prints the settle bill).
// It is in no part of the first commit; only the member its caller uses is written.
namespace MILELOR.Food.POS
{
    public enum PrintBillType
    {
        /// <summary>
        /// 结账单
        /// </summary>
        SettleBill = 0,
    }
}
