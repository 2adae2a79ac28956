using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace MILELOR.Mobile.BLL.WeiXin
{
    /// <summary>
    /// 微信支付的http请求
    /// </summary>
    public class HttpService
    {
        /// <summary>
        /// POST xml; with isUseCert the merchant certificate at GetSSlCertPath(), whose password is
        /// the merchant id, is sent with the request.
        /// </summary>
        public static string Post(string xml, string url, bool isUseCert, int timeout, string mchId)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout * 1000;
            request.ContentType = "text/xml";
            byte[] data = Encoding.UTF8.GetBytes(xml);
            request.ContentLength = data.Length;
            if (isUseCert)
            {
                X509Certificate2 cert = new X509Certificate2(WxPayConfig.GetConfig().GetSSlCertPath(), mchId, X509KeyStorageFlags.MachineKeySet);
                request.ClientCertificates.Add(cert);
            }
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd().Trim();
            }
        }
    }
}
