// Stand-in for the SQB (收钱吧) terminal sign-in: its QR activation service is an outside sign-in
// service that no part holds and that can't be reached here, so no sign-in QR code is handed out,
// no QR code reports a status and no activation succeeds. The SQB logins (055 and 064
// FrmLoginSQB, 055 FrmSQBActivate) then say the QR code could not be had and close.
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizSQB
    {
        /// <summary>
        /// 获取收钱吧二维码 for the till clientId: "content|qr id" from the service; empty here.
        /// </summary>
        public string GetSQBQrCode(string clientId)
        {
            return string.Empty;
        }

        /// <summary>
        /// 二维码状态 of qrId; null (no answer) here.
        /// </summary>
        public SQBQRStatus GetSQBQRStatus(string qrId)
        {
            return null;
        }

        /// <summary>
        /// 激活 of the scanned qrId; refused here.
        /// </summary>
        public Result SQBQRActivate(string qrId)
        {
            return new Result { bResult = false, errMsg = "收钱吧激活服务不可用" };
        }
    }
}
