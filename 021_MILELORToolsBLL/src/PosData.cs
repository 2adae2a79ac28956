/*
 * Posts json, md5 and key as form fields to a URL and returns the reply decoded as UTF-8.
 */
namespace MILELOR.Tools.BLL
{
    using MILELOR.Utility;
    using System;
    using System.Collections.Specialized;
    using System.Net;
    using System.Text;

    public class PosData
    {
        public static string GetData(string url, string json, string md5, string key)
        {
            string str = string.Empty;
            try
            {
                NameValueCollection data = new NameValueCollection();
                data.Add("json", json);
                data.Add("md5", md5);
                data.Add("key", key);
                using (WebClient wClient = new WebClient())
                {
                    // UploadValues sends the fields as a form-encoded POST. Any exception,
                    // including network or HTTP errors, is caught and yields an empty string.
                    byte[] postResponseBytes = wClient.UploadValues(url, data);
                    string postResponse = Encoding.UTF8.GetString(postResponseBytes);
                    str = postResponse;
                    return str;
                }
            }
            catch (Exception)
            {
            }
            return str;
        }
    }
}
