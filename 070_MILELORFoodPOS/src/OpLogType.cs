namespace MILELOR.Food.POS
{
    /// <summary>
    /// 操作日志类型(pos_log.oper_type)：已下单菜品改数量
    /// </summary>
    public enum OpLogType
    {
        Order_Im_Amend//修改已下单菜品数量
    }
}
