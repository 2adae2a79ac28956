/*
 * Data-only classes with public get/set properties and no logic: BaiduResponseMsg nests a single
 * ResultMsg, and BaiduResult keeps response_params as a plain string, so no nested data is parsed
 * here.
 */
namespace MILELOR.Mobile.Model.BaiDuModel
{
    public  class BaiduResult
    {
        public string request_id { get; set; }
        public string error_code { get; set; }
        public string error_msg { get; set; }
        public string response_params { get; set; }
    }
    public class BaiduResponseRes
    {
        public string msg_id { get; set; }
        public int send_time { get; set; }
        public string channel_id { get; set; }
        public string tag { get; set; }
        public int result { get; set; }
    }
    public  class BaiduResponseMsg
    {
        public string channel_id { get; set; }
        public string tag { get; set; }
        public int total_num { get; set; }
        /// <summary>
        /// This is a single object, not a collection, even though total_num holds a count, and it
        /// is null until assigned.
        /// </summary>
        public ResultMsg result { get; set; }
    }
    public class ResultMsg
    {
        public string msg_id { get; set; }
        public int send_time { get; set; }
        public int status { get; set; }
        public int success { get; set; }
    }
}
