namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 操作日志类型 (pos_log.oper_type) named by 042's FrmVipGoodsIn. Storing a member's goods is
    /// the operation FrmVipStorInsNew logs as OperType.VipStTakeGood, so it keeps that number.
    /// </summary>
    public enum OperTypes
    {
        vip_store_in = (int)OperType.VipStTakeGood//会员寄存
    }
}
