/*
 * Carries the app credentials, signature and message content for a send request, all as plain
 * strings.
 */
namespace MILELOR.Food.Model.RowNumber
{
    public class SendMessagesModel:IParam
    {
        public string appid { get; set; }
        public string appkey { get; set; }
        public string sign { get; set; }
        public string send_tent { get; set; }
    }
}
