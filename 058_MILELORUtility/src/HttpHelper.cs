using System.IO;
using System.Net;
using System.Text;

namespace MILELOR.Utility
{
    /// <summary>
    /// Posts a JSON body over HTTP and returns the reply body as text. Used by the ZD member
    /// service clients (ZDUnitiy in MILELOR.Food.Model and MILELOR.Cloud.POS.BLL), whose endpoints
    /// take and answer JSON. Network and HTTP errors propagate to the caller, which catches them.
    /// </summary>
    public class HttpHelper
    {
        /// <summary>Content type sent with the body.</summary>
        public string ContentType { get; set; } = "application/json;charset=utf-8";

        /// <summary>Request timeout in milliseconds.</summary>
        public int Timeout { get; set; } = 60000;

        /// <summary>
        /// POSTs <paramref name="postData"/> (UTF-8) to <paramref name="url"/> and returns the
        /// reply read as UTF-8.
        /// </summary>
        public string PostHelper(string url, string postData)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            byte[] body = Encoding.UTF8.GetBytes(postData ?? string.Empty);
            request.Method = "POST";
            request.ContentType = ContentType;
            request.ContentLength = body.Length;
            request.Timeout = Timeout;
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(body, 0, body.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
