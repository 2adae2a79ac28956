using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// pos_log operation types that 042's FrmVipStoreNewNew writes (the callers turn them into
    /// oper_type text as they are). Each is the LogType of the same operation; the pay types match
    /// the numbers FrmVipDebtSettle writes for the same log lines (61, 62, 66, 70).
    /// </summary>
    public static class PosLogType
    {
        /// <summary>
        /// 储值减
        /// </summary>
        public const int OP_VipFull = (int)LogType.SubStore;
        /// <summary>
        /// 储值加
        /// </summary>
        public const int OP_VipStore = (int)LogType.AddStore;
        /// <summary>
        /// 威支付/第三方支付 (paid again, cancelled)
        /// </summary>
        public const int IS_WxOrAliPayAgain = (int)LogType.VPay;
        public const int TxPay_CloudPay = (int)LogType.CloudPay;
        public const int Pay_AliPay = (int)LogType.AliPay;
        public const int Pay_WXPay = (int)LogType.WeiXinPay;
        /// <summary>
        /// 打开钱箱
        /// </summary>
        public const int Other_ConBox = (int)LogType.OpenCashbox;
    }
}
