using MILELOR.Utility;

namespace MILELOR.Mobile.Model.BaiDuModel
{
    /// <summary>
    /// 推送标签组 (type 1: 普通标签)
    /// </summary>
    public class PushTagsMod : BaiduParam
    {
        public uint type { get; set; }
        public string tag { get; set; }
        public uint msg_type { get; set; }
        public string msg { get; set; }

        public PushTagsMod(string apikey, string tag, string msg, uint msg_type)
        {
            this.apikey = apikey;
            this.type = 1;
            this.tag = tag;
            this.msg = msg;
            this.msg_type = msg_type;
            this.timestamp = Tool.getDefauleTimestamp();
            this.expires = Tool.getTimestampAdd();
            this.device_type = 3;
        }
    }
}
