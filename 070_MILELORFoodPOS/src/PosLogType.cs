namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)：开台
    /// </summary>
    public enum PosLogType
    {
        开台
    }
}
