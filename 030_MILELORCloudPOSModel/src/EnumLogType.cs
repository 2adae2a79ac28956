namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The operation-log kinds the self-checkout sale screen (075 FrmMainSelfCash) writes into
    /// pos_log.oper_type, written from its callers. They go into the same column as LogType, so each
    /// takes the LogType value of the same operation, which the callers' log text names: a price
    /// change ("改价为") is LogType.EditPrice, a scanned item ("扫描商品") LogType.ScanItem.
    /// </summary>
    public enum EnumLogType
    {
        ChangePrice = LogType.EditPrice,
        ScanAdd = LogType.ScanItem,
        // 064 FrmMain logs a held sale ("挂单") and its fetch ("取单") under these.
        PendingOrder = LogType.FetchSale,
        FetchPending = LogType.Obtain
    }
}
