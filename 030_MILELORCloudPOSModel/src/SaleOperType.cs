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
        积分兑换另加金额 = 550
    }
}
