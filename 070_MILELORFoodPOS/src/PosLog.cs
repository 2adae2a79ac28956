namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)：挂单、取单
    /// </summary>
    public enum PosLog
    {
        挂单,
        取单
    }
}
