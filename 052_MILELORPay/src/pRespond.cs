/*
 * Reply envelope parsed from the native call's JSON; data stays Base64 text until PayService
 * decodes it.
 */
namespace MILELOR.Pay
{
    /// <summary>
    ///     返回对象
    /// </summary>
    public class pRespond
    {
        public int code { get; set; } 
        public string data { get; set; } = string.Empty;
        public string sign { get; set; } = string.Empty;
        public string timestamp { get; set; } = string.Empty;
    }
}
