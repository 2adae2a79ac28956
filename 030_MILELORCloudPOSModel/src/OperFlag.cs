namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes as 043 FrmMainFood's member, cash and scan pays name them; each takes the
    /// LogType number of the operation it logs.
    /// </summary>
    public enum OperFlag
    {
        会员付款 = LogType.VipPay,
        付款 = LogType.payCash,
        威支付 = LogType.VPay
    }
}
