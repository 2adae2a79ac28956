namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes as 019 FrmMainFood names them (the cash box that failed to open);
    /// like PosOperType, each takes the LogType number of the operation it logs.
    /// </summary>
    public enum TypeEnum
    {
        OpenCashBox = LogType.OpenCashbox
    }
}
