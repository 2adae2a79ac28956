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
        // The log types that 064's and 043's sale screens write under this class, by the text
        // they log: a salesman entered, the cash box opened, a line discount, a changed price or
        // quantity, the program left.
        public const int InputSale = (int)LogType.InputSaleMan;
        public const int 设置营业员 = (int)LogType.InputSaleMan;
        public const int OpenMoenyBox = (int)LogType.OpenCashbox;
        public const int 打开钱箱 = (int)LogType.OpenCashbox;
        public const int PosLog_DisItem = (int)LogType.SingleDis;
        public const int posItemPrc = (int)LogType.EditPrice;
        public const int 修改数量 = (int)LogType.EditQty;
        public const int 退出软件 = (int)LogType.Exit;
    }
}
