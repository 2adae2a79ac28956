/*
 * A response with error code, message, nonce and signature strings plus an SFVipInfo result, which
 * is null until assigned.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class ResponseSFVip
    {
        public string errCode { get; set; }
        public string errMsg { get; set; }
        public string nonceStr { get; set; }
        public string sign { get; set; }
        public SFVipInfo result { get; set; }
    }
}
