namespace MILELOR.Mobile.Model.BaiDuModel
{
    /// <summary>
    /// 推送请求的参数名
    /// </summary>
    public static class ConfigConst
    {
        public const string apikey = "apikey";
        public const string timestamp = "timestamp";
        public const string expires = "expires";
        public const string device_type = "device_type";
        public const string channel_id = "channel_id";
        public const string msg_type = "msg_type";
        public const string msg = "msg";
    }
}
