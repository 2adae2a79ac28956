/*
 * A response with status, message and data, all held as strings.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class ResponseGetLGSoftId
    {
        public string status { get; set; }
        public string msg { get; set; }
        public string data { get; set; }
    }
}
