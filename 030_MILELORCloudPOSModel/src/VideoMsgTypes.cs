namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 客显（视频监控叠加）消息类型。Written for its caller (042 FrmVipInfo); no part shows the original numbers.
    /// </summary>
    public enum VideoMsgTypes
    {
        会员输入
    }
}
