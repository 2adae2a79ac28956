/*
 * Builds a request for deleting devices from a tag. The constructor takes apikey, tag and
 * channel_ids, and also sets the inherited timestamp from Tool.getDefauleTimestamp. An instance is
 * ready to use after that single call.
 */
using MILELOR.Utility;

namespace MILELOR.Mobile.Model.BaiDuModel
{
    /// <summary>
    /// 删除设备分组
    /// </summary>
    public class TagDelDevicesMod:BaiduParam 
    {
        private string _tag;

        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        private string _channel_ids;

        public string channel_ids
        {
            get { return _channel_ids; }
            set { _channel_ids = value; }
        }


        public TagDelDevicesMod(string apikey,string tag, string channel_ids)
        {
            this.apikey = apikey;
            this.tag = tag;
            this.channel_ids = channel_ids;
            timestamp = Tool.getDefauleTimestamp();
            // Every instance built here gets device_type 3; assign the property afterwards to send
            // a different value.
            device_type = 3;
        }

    }
}
