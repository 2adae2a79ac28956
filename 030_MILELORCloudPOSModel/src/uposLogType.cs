namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type and video-overlay codes as 064 FrmMainNewAI writes them, as numbers
    /// (Utils.ToStringEx of the value): a remark entered, logged as an operation of no other kind.
    /// </summary>
    public static class uposLogType
    {
        public const int Other = (int)LogType.Other;
    }
}
