namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 日志操作类型
    /// </summary>
    public enum IPosLog
    {
        specialUse
    }
}
