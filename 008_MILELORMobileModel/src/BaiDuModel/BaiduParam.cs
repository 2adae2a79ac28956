/*
 * Holds the common fields of Baidu push requests, plus a subclass for adding devices to a tag. The
 * subclass constructor copies apikey, tag and channel_ids, takes timestamp from
 * MILELOR.Utility.Tool.getDefauleTimestamp and fixes device_type at 3.
 */
namespace MILELOR.Mobile.Model.BaiDuModel
{
    /// <summary>
    /// 百度推送公共参数
    /// </summary>
    public class BaiduParam
    {
        public string apikey { set; get; }
        public uint timestamp { set; get; }
        public string sign { set; get; }
        /// <summary>
        /// expires and device_type are nullable, so they stay null unless set, and sign also starts
        /// null; only device_type is filled by the subclass constructor.
        /// </summary>
        public uint? expires { set; get; }
        public uint? device_type { set; get; }
    }

    /// <summary>
    /// 批量添加标签内的设备
    /// </summary>
    public class TagAddDevicesMod: BaiduParam
    {
        /// <summary>
        /// 标签名。
        /// </summary>
        public string tag { set; get; }
        /// <summary>
        /// 要添加的设备ID列表，以,间隔。一次请求最多操作 500 个设备
        /// </summary>
        public string channel_ids { set; get; }

        public TagAddDevicesMod(string apikey,string tag,string channel_ids)
        {
            this.apikey = apikey;
            this.tag = tag;
            this.channel_ids = channel_ids;
            this.timestamp = MILELOR.Utility.Tool.getDefauleTimestamp();
            this.device_type = 3;
        }
    }
}
