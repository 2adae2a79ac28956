namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)：交班
    /// </summary>
    public enum OperTypes
    {
        DealOff//交班
    }
}
