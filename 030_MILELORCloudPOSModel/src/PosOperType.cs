namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes named by the Cloud sale screens (042 FrmDealOffNew, 019, 064). They
    /// are the same operation-log codes as LogType, so each takes the LogType number of the
    /// operation it logs.
    /// </summary>
    public enum PosOperType
    {
        收银员交班 = (int)LogType.DealOff,
        GiveItem = (int)LogType.Give,
        ptItemDel = (int)LogType.Del,
        ptQtyEdit = (int)LogType.EditQty,
        ptVIPCard = (int)LogType.ScanVip,
        ShortcutPay = (int)LogType.VPay
    }
}
