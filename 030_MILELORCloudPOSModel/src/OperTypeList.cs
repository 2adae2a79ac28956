namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes as 043 FrmMainFood names the gift of a dish (and its cancelling);
    /// it takes the LogType number of the gift.
    /// </summary>
    public enum OperTypeList
    {
        赠送商品 = LogType.Give
    }
}
