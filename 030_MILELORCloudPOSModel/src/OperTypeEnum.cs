namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes as 043 FrmMainFood names them (a deleted dish, a changed quantity, a
    /// member read in); like SellOper, each takes the LogType number of the operation it logs.
    /// </summary>
    public enum OperTypeEnum
    {
        Del_Item = LogType.Del,
        Edit_Qty = LogType.EditQty,
        Inc_VipNo = LogType.ScanVip
    }
}
