namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)：点菜
    /// </summary>
    public enum OperDetail
    {
        PointItem//点菜
    }
}
