using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using MILELOR.Mobile.Model.BaiDuModel;
using Newtonsoft.Json.Linq;

namespace MILELOR.Mobile.BLL.baiduPush
{
    /// <summary>
    /// 百度推送 REST 3.0: 请求名与发送
    /// </summary>
    public static class BaiduHelper
    {
        public const string HTTP_POST = "POST";

        public const string PUSH_ALL = "push/all";
        public const string PUSH_SIGNLE_DEVICE = "push/single_device";
        public const string PUSH_TAGS = "push/tags";
        public const string APP_CREATE_TAG = "app/create_tag";
        public const string TAG_ADD_DEVICES = "tag/add_devices";
        public const string TAG_DEL_DEVICES = "tag/del_devices";
        public const string REPORT_QUERY_MSG_STATUS = "report/query_msg_status";

        /// <summary>
        /// Sends the non-null properties of mod as a form, signed as the service requires:
        /// sign = md5(urlencode(method + url + name=value pairs sorted by name + secret_key)).
        /// </summary>
        public static BaiduResult SendBaidu(string httpMethod, string url, string secret_key, BaiduParam mod)
        {
            SortedDictionary<string, string> fields = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (PropertyInfo p in mod.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object v = p.GetValue(mod, null);
                if (p.Name != "sign" && v != null)
                {
                    fields[p.Name] = v.ToString();
                }
            }
            StringBuilder signText = new StringBuilder(httpMethod + url);
            StringBuilder form = new StringBuilder();
            foreach (KeyValuePair<string, string> f in fields)
            {
                signText.Append(f.Key + "=" + f.Value);
                form.Append(f.Key + "=" + Uri.EscapeDataString(f.Value) + "&");
            }
            signText.Append(secret_key);
            form.Append("sign=" + Md5Hex(Uri.EscapeDataString(signText.ToString())));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = httpMethod;
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            request.UserAgent = "BCCS_SDK/3.0";
            byte[] body = Encoding.UTF8.GetBytes(form.ToString());
            request.ContentLength = body.Length;
            using (Stream s = request.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }
            string text;
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    text = sr.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // Errors come back with an http error status and a json body.
                if (ex.Response == null)
                {
                    throw;
                }
                using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    text = sr.ReadToEnd();
                }
            }
            JObject jo = JObject.Parse(text);
            BaiduResult result = new BaiduResult();
            result.request_id = (string)jo["request_id"];
            result.error_code = (string)jo["error_code"];
            result.error_msg = (string)jo["error_msg"];
            if (jo["response_params"] != null)
            {
                result.response_params = jo["response_params"].ToString(Newtonsoft.Json.Formatting.None);
            }
            return result;
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
