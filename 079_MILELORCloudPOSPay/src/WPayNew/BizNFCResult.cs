/*
 * Carries an NFC operation's success flag and message, plus code, sub code, sub message and result
 * fields.
 */
namespace MILELOR.Cloud.POS.Pay.WPayNew
{
    public class BizNFCResult
    {
        public bool bResult { get; set; }
        public string errMsg { get; set; }

        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string result { get; set; }
    }
}
