namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)：删除单品
    /// </summary>
    public enum OperDetailType
    {
        删除
    }
}
