namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)
    /// </summary>
    public enum OperLogType
    {
        DealLog,//结账日志
    }
}
