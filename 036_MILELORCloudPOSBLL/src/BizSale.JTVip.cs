// Stand-in for the 佳腾 (JT) member-card service that 042's FrmJTVip pays through. The service is a
// third party's: no part holds its address, service codes or a PosProxy case for it, so every call
// answers that the service is not available and nothing is charged.
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.JTVip;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
        private const string JTVipNotAvailable = "佳腾会员服务不可用";

        /// <summary>
        /// 查询佳腾会员余额 (oResult: the balance)
        /// </summary>
        public Result QueryJTVip(string cardNo)
        {
            return new Result { bResult = false, errMsg = JTVipNotAvailable };
        }

        /// <summary>
        /// 佳腾会员刷卡支付 (oResult: the trade number)
        /// </summary>
        public Result JTVipPay(string cardNo, decimal payAmt, string sheetNo, JTGood good)
        {
            return new Result { bResult = false, errMsg = JTVipNotAvailable };
        }

        /// <summary>
        /// 佳腾会员扫码支付 (oResult: the trade number)
        /// </summary>
        public Result JTVipScanPay(string qrcodeNo, decimal payAmt, string sheetNo, JTGood good)
        {
            return new Result { bResult = false, errMsg = JTVipNotAvailable };
        }
    }
}
