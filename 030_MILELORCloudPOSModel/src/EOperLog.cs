namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes as 043 FrmMainFood's pay names them (the salesman entered, a member
    /// card pay, a cash pay with its change); each takes the LogType number of the operation it logs.
    /// </summary>
    public enum EOperLog
    {
        CheckSalemanTrue = LogType.InputSaleMan,
        VipPay = LogType.VipPay,
        CashFlow = LogType.payCash
    }
}
