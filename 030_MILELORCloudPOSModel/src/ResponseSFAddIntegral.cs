/*
 * A response carrying an error code and message, remaining points, a nonce string and a signature,
 * all as strings.
 */
namespace MILELOR.Cloud.POS.Model
{


    public class ResponseSFAddIntegral
    {
        public string errCode { get; set; }
        public string errMsg { get; set; }
        public string remainPoint { get; set; }
        public string nonceStr { get; set; }
        public string sign { get; set; }


    }

}
