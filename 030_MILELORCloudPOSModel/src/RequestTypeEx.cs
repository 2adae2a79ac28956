namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type code as 064 FrmMainNewAI logs a fetched held sale ("取单"); FrmMainNew logs
    /// the same as LogType.Obtain.
    /// </summary>
    public enum RequestTypeEx
    {
        FetchSale = LogType.Obtain
    }
}
