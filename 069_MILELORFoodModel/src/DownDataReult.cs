/*
 * Carries a downloaded payload with its MD5 string, success flag and error text; under
 * DataContract serialization, sErrCode, which lacks [DataMember], is not transferred.
 */
using System.Runtime.Serialization;

namespace MILELOR.Food.Model
{
    [DataContract]
    public class DownDataReult
    {
        [DataMember]
        public string sMd5 { get; set; }

        [DataMember]
        public byte[] bData { get; set; }

        [DataMember]
        public bool boolReturn { get; set; }

        [DataMember]
        public string errMsg { get; set; }

        public string sErrCode { get; set; }//1.客户端浏览器MD5=服务端MD5  2.客户端浏览器MD5!=服务端MD5  3.出现异常
    }
}
