namespace MILELOR.Cloud.POS.Model.Static
{
    /// <summary>
    /// 单据操作类型 (pos_log.oper_type and customer-display message type), as 042 FrmReturnGoodsSelf
    /// names them; like PosOperType, each takes the LogType number of the operation it logs.
    /// </summary>
    public enum SheetOperateType
    {
        Refund = LogType.Refund
    }
}
