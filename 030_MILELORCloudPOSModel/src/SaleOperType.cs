namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log operation types of the sale screens (042 FrmSoreExchange, 064 FrmMain2). No part shows
    /// their numbers; they continue after AppEnums.PosLogType (540) and LogType (up to 549), so a
    /// row keeps a type of its own in pos_log.oper_type.
    /// </summary>
    public enum SaleOperType
    {
        /// <summary>
        /// 积分兑换另加金额 (paid by scan)
        /// </summary>
        积分兑换另加金额 = 550,
        // 064 FrmMain2 logs "重新开单", a discount code used on a line ("使用折扣码") and the V-pay
        // quick scan under these: the LogType numbers of those operations (Reset, SingleDis, Pay).
        ReSale = (int)LogType.Reset,
        SignItem = (int)LogType.SingleDis,
        WPay = (int)LogType.Pay
    }
}
