namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)
    /// </summary>
    public enum OperLogs
    {
        VivoPay,//在线支付人工确认
    }
}
