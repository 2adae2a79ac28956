namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes as 019 FrmMainMilkTea names them: a changed quantity and a member
    /// read in; like PosOperType, each takes the LogType number of the operation it logs.
    /// </summary>
    public enum SellOper
    {
        Qty_Chang = LogType.EditQty,
        VipOtherPay = LogType.ScanVip
    }
}
