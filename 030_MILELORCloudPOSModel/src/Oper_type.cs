namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type code of 042 FrmUpdata, which logs a failed manual upload under it; it
    /// takes the LogType number of an upload error.
    /// </summary>
    public enum Oper_type
    {
        手工上传 = (int)LogType.UpError
    }
}
