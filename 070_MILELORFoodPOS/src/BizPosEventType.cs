namespace MILELOR.Food.POS
{
    /// <summary>
    /// POS事件(pos_log.oper_type记事件名)：结账、打开钱箱
    /// </summary>
    public enum BizPosEventType
    {
        Checkout,//结账
        OpenMoneyBox//打开钱箱
    }
}
