namespace MILELOR.Mobile.Model.BaiDuModel
{
    /// <summary>
    /// 推送单个设备("1")或全部设备
    /// </summary>
    public class PushSingleOrAllParam : PushParam
    {
        public string pushType { get; set; }
        public string channelId { get; set; }
    }
}
