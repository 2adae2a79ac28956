/*
 * Builds the parameters for querying the status of one pushed message. The constructor copies
 * apikey and msg_id, takes timestamp and expires from Tool helpers, and fixes the inherited
 * device_type at 3.
 */
using MILELOR.Utility;

namespace MILELOR.Mobile.Model.BaiDuModel
{
    public class ReportQueryMsgStatusMod : BaiduParam
    {
        /// <summary>
        /// msg_id唯一标识了该条推送消息，用于关联反馈信息。
        /// </summary>
        public string msg_id { get; set; }
        /// <param name="apikey">推送服务分配的apikey</param>
        /// <param name="msg_id">msg_id唯一标识了该条推送消息，用于关联反馈信息。</param>
        public ReportQueryMsgStatusMod(string apikey, string msg_id)
        {
            this.apikey = apikey;
            this.msg_id = msg_id;
            this.timestamp = Tool.getDefauleTimestamp();
            this.expires = Tool.getTimestampAdd();
            this.device_type = 3;
        }
    }
}
