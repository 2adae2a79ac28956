/*
 * Shapes an authorization call: AutRequest sends an md5 string with a RequestJson of softid and
 * module_no, both strings, and AutResponse returns a result string, a success flag, an error
 * message and an error code.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class AutRequest
    {
        public string md5 { get; set; }
        public RequestJson json { get; set; }
    }

    public partial class RequestJson
    {
        public string softid { get; set; }
        public string module_no { get; set; }
    }

    public partial class AutResponse
    {
        public string oResult { get; set; }
        public bool bResult { get; set; }
        public string errMsg { get; set; }
        /// <summary>
        /// 异常路由返回码
        /// </summary>
        public string sErrCode { get; set; }
    }

}
