namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Operation-log codes that callers write into pos_log.oper_type by name (042 FrmDealOff
    /// logs the handover as Logout; 064 logs group-member prices as FQ and member points as VJFTJ).
    /// </summary>
    public enum Operation
    {
        Logout,
        FQ,
        VJFTJ
    }
}
