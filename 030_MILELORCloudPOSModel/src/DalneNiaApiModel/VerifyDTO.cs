/*
 * Holds the app ID, app secret, timestamp and random number used for verification, along with a
 * Sign field. The constructor fills the first four.
 */
using System.Security.Cryptography;

namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    public class VerifyDTO
    {
        public string Appid { set; get; }
        public string Appsecret { set; get; }
        public string Timestamp { set; get; }
        public string Randnum { set; get; }
        /// <summary>
        /// The constructor does not set Sign, so it stays null until a caller assigns it.
        /// </summary>
        public string Sign { set; get; }

        public VerifyDTO(string appid, string appsecret, string timestamp, string randnum)
        {
            this.Appid = appid;
            this.Appsecret = appsecret;
            this.Timestamp = timestamp;
            this.Randnum = randnum;
        }
    }
}
