using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pay.CMBC
{
    /// <summary>
    /// Stand-in for the China Minsheng Bank (民生银行) payment gateway, whose client SDK and
    /// certificates are not part of the program. Nothing is sent to the bank: initialisation
    /// fails and every refund is refused, so a return paid through the bank is not refunded.
    /// </summary>
    public class BwCMBCBLL
    {
        private const string NotAvailable = "民生银行支付接口不可用";

        /// <summary>
        /// 初始化民生银行接口 (merchant number, bank certificate, merchant certificate, SM2 key
        /// file and its password); always fails.
        /// </summary>
        public BwCMBCResult BwCmbcInit(string aMrchNo, string aCmbcCerFile, string aMrchCerFile, string aMrchSm2File, string aMrchPassword)
        {
            Log.WriteLog(typeof(BwCMBCBLL), NotAvailable);
            return new BwCMBCResult() { bResult = false, msg = NotAvailable };
        }

        /// <summary>
        /// 释放民生银行接口
        /// </summary>
        public void BwCmbcFree()
        {
        }

        /// <summary>
        /// 民生银行退款 of amount (in cents) of the trade oldTradeNo under refundNo; always refused.
        /// </summary>
        public BwCMBCResult BwCmbcRefund(string oldTradeNo, string refundNo, int amount)
        {
            Log.WriteLog(typeof(BwCMBCBLL), NotAvailable + "，退款流水号：" + refundNo);
            return new BwCMBCResult() { bResult = false, msg = NotAvailable };
        }
    }
}
