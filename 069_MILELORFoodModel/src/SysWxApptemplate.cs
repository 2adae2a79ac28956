
/*
 * Carries a template message record. The field names touser, template_id, url, topcolor and data
 * match those of WeChat template message requests, and data and data2 are plain strings.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 微信GZH session
    /// </summary>
    public class SysWxApptemplate
    {
        public int softid { get;  set; }
        public string template_name { get; set; }
        public string touser { get; set; }
        public string template_id { get; set; }
        public string url { get; set; }
        public string topcolor { get; set; }
        public string data { get; set; }
        public string is_send_msg { get; set; }
        public string data2 { get; set; }
        public string wx_id { get; set; }
    }
}
