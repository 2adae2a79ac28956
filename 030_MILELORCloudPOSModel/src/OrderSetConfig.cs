namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订单设置 (Config.xml, SetupSet.orderSetConfig), as 064 FrmMainNew checks a sale before
    /// payment: whether a sale holding only an unknown item (item_flag "05") is refused, and whether
    /// lines at zero amount may be paid. Both are off until set.
    /// </summary>
    public class OrderSetConfig
    {
        /// <summary>
        /// 只有未知商品时不允许结算
        /// </summary>
        public bool UnkonwDoneOrderSwitch { get; set; }

        /// <summary>
        /// 允许0元商品结算
        /// </summary>
        public bool AllowZeroItemOrderSwitch { get; set; }
    }
}
