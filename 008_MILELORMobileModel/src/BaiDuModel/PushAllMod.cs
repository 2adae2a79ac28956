using MILELOR.Utility;

namespace MILELOR.Mobile.Model.BaiDuModel
{
    /// <summary>
    /// 推送全部设备
    /// </summary>
    public class PushAllMod : BaiduParam
    {
        public uint msg_type { get; set; }
        public string msg { get; set; }
        public uint msg_expires { get; set; }

        public PushAllMod(string apikey, uint device_type, uint msg_type, uint msg_expires, string msg)
        {
            this.apikey = apikey;
            this.device_type = device_type;
            this.msg_type = msg_type;
            this.msg_expires = msg_expires;
            this.msg = msg;
            this.timestamp = Tool.getDefauleTimestamp();
            this.expires = Tool.getTimestampAdd();
        }
    }
}
