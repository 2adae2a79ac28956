namespace MILELOR.Cloud.POS.Model.Static
{
    /// <summary>
    /// 操作日志类型（pos_log.oper_type；USaleCard 也把它作客显消息类型发出）。
    /// Written for its callers (042 USaleCard, FrmVipInfo, FrmDiscountCustom); no part shows the original numbers.
    /// </summary>
    public enum LogOperType
    {
        Saling,
        会员操作,
        自定义折扣修改,
        // 042 USaleCard (there also as Oper/LogOper): deleting a line and changing its quantity.
        DeleteItem,
        ModifyQty,
        update
    }
}
