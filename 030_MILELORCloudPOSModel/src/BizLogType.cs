namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 业务日志类型：pos_log.oper_type 记的是成员名
    /// </summary>
    public enum BizLogType
    {
        自助售货卡支付
    }
}
