// The central service's relay of the loyalty partner's API ([我店], 036 BizDalneNiaApi through PosProxy.SendHttpGet and
// SendHttpPost): the request goes on to the URL it names, with the signed header (the VerifyDTO's appid, timestamp,
// random number and sign as headers of those names; the secret is not sent) and the body, and the partner's answer
// comes back as its text (empty when it can't be reached, which the callers take as a network failure). The
// PartnerAddress setting, when set, takes the place of the URL's scheme, host and port (the stand-in in
// stubs/LoyaltyPartner on this machine).
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>The partner's address (the PartnerAddress setting); empty relays to the URL as given.</summary>
        public static string PartnerAddress { get; set; } = ConfigurationManager.AppSettings["PartnerAddress"];

        public string SendHttpGet(string httpUrl, string verifyDTO)
        {
            return Relay("GET", httpUrl, verifyDTO, null);
        }

        public string SendHttpPost(string httpUrl, string verifyDTO, string body)
        {
            return Relay("POST", httpUrl, verifyDTO, body);
        }

        private static string Relay(string method, string url, string verifyDTO, string body)
        {
            try
            {
                Uri target = new Uri(url);
                if (!string.IsNullOrEmpty(PartnerAddress))
                    target = new Uri(new Uri(PartnerAddress), target.PathAndQuery);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(target);
                request.Method = method;
                foreach (JProperty header in JObject.Parse(verifyDTO).Properties())
                    if (header.Name != "Appsecret" && header.Value.Type != JTokenType.Null)
                        request.Headers[header.Name] = header.Value.ToString();
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    request.ContentType = "application/json;charset=UTF-8";
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(bytes, 0, bytes.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CentralPosService), ex);
                return string.Empty;
            }
        }
    }
}
