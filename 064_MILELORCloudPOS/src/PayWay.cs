namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 支付方式编号 that FrmMainAI names: the member scan pay (502, the code FrmMain asks
    /// BizCommon.GetPosPayWayIsUse for at the same place).
    /// </summary>
    public enum PayWay
    {
        VWXOPENID = 502
    }
}
