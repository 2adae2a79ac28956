/*
 * Wraps a JSON request in the service's encrypted envelope, posts it over HTTP and decrypts the
 * reply. FuncCallResult is the entry point. It 3DES-encrypts the request with AppKey, pairs the
 * Base64 ciphertext with AppId and posts the serialized pair. It then reads EncResponseText from
 * the JSON reply and decrypts it with the same key. Encryption and decryption use identical key,
 * mode and padding settings, so each reverses the other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Pay.CaiYang
{
    public class DemoApiTools
    {
        /// <summary>
        /// 3DES加密
        /// </summary>
        /// <param name="str_content"></param>
        /// <param name="str_keys"></param>
        /// <returns></returns>
        public static string Func_3DES_Encryption(string str_content, string str_keys)
        {
            UTF8Encoding utf8 = new UTF8Encoding();
            byte[] content_TextBytes = utf8.GetBytes(str_content);
            // The key is the raw UTF-8 bytes of AppKey, so it must come to 16 or 24 bytes, the
            // lengths TripleDES accepts. Otherwise assigning Key throws.
            byte[] keysTextBytes = utf8.GetBytes(str_keys);
            TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
            tripleDES.KeySize = 128;
            tripleDES.Key = keysTextBytes;
            // ECB with PKCS7 padding needs no IV, so the same input and key always give the same
            // Base64 output.
            tripleDES.Mode = CipherMode.ECB;
            tripleDES.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tripleDES.CreateEncryptor();
            byte[] resultBytes = cTransform.TransformFinalBlock(content_TextBytes, 0, content_TextBytes.Length);
            string str_result = Convert.ToBase64String(resultBytes);
            return str_result;
        }

        /// <summary>
        /// 3DES解密
        /// </summary>
        /// <param name="base64_content"></param>
        /// <param name="str_keys"></param>
        /// <returns></returns>
        public static string Func_3DES_Decrypt(string base64_content, string str_keys)
        {
            UTF8Encoding utf8 = new UTF8Encoding();

            // The input must be valid Base64, or FormatException is thrown before any decryption.
            byte[] contentBytes = Convert.FromBase64String(base64_content);
            byte[] keysTextBytes = utf8.GetBytes(str_keys);
            TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
            tripleDES.KeySize = 128;
            tripleDES.Key = keysTextBytes;
            tripleDES.Mode = CipherMode.ECB;
            tripleDES.Padding = PaddingMode.PKCS7;
            // These settings mirror Func_3DES_Encryption, so its output decrypts back to the
            // original UTF-8 text under the same key.
            ICryptoTransform cTransform = tripleDES.CreateDecryptor();
            byte[] resultBytes = cTransform.TransformFinalBlock(contentBytes, 0, contentBytes.Length);
            string str_result = utf8.GetString(resultBytes);
            return str_result;
        }
        /// <summary>
        /// 把对向Json字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjectToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 把要加密的json字符串 按接口说明加密后提交给二六三平台，并把返回的Http结果解密后返回给 应用程序。
        /// </summary>
        /// <param name="strPostUrl">二六三解码平台提交地址</param>
        /// <param name="strJSONRequest">待编码的JSON 字符串</param>
        /// <returns>解码后的JSON 字符串</returns>
        public static string FuncCallResult(string strPostUrl, string strJSONRequest, string AppId, string AppKey)
        {
            //1.用应用自己的3DES KEY 加密要发送的 JSON 字符串
            string base64_content = Func_3DES_Encryption(strJSONRequest, AppKey);
            //2. 拼接二六三规范的JSON 格式
            Pair<string, string> paramObj = new Pair<string, string>(AppId, base64_content);
            // This serialized pair is the entire POST body. Its JSON shape comes from how Pair
            // serializes.
            string strSubJson = ObjectToJson(paramObj);
            //3.调用HTTP_POST 把参数 strSubJson 提交给解码平台
            string strResponseJson = Func_HTTP_POST_Request(strPostUrl, strSubJson);
            //4. 应用本地解析响应的 HTTP RESULT,分析其中的字符串内容
            Dictionary<string, object> responseJson = JsonConvert.DeserializeObject<Dictionary<string, object>>(strResponseJson);
            object encResponseObj;
            // A missing or null EncResponseText becomes an empty string, which is passed on to
            // decryption.
            responseJson.TryGetValue("EncResponseText", out encResponseObj);
            string strEncResponseText = encResponseObj?.ToString() ?? "";
            Log.WriteDebug("EncResponseText: " + strEncResponseText);
            //5.本地解释 Base64编码的 3DES加密串
            string strResult = Func_3DES_Decrypt(strEncResponseText, AppKey);

            return strResult;
        }
        /// <summary>
        /// HTTP POST请求，传入键值对参数
        /// </summary>
        /// <param name="postUrlAddr"></param>
        /// <param name="postString"></param>
        /// <returns></returns>
        private static String Func_HTTP_POST_Request(string postUrlAddr, string postString)
        {
            Encoding utf8 = Encoding.UTF8;
            // The body is written as-is in UTF-8, and no content type is set here.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(postUrlAddr);
            request.Method = "POST";
            using (Stream myRequestStream = request.GetRequestStream())
            using (StreamWriter myStreamWriter = new StreamWriter(myRequestStream, utf8))
            {
                myStreamWriter.Write(postString);
                myStreamWriter.Close();
            }

            // GetResponse throws WebException for failed connections and error status codes. The
            // callers in CYWXChange and CYWXRedTop turn that into retCode -9.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream myResponseStream = response.GetResponseStream())
            using (StreamReader myStreamReader = new StreamReader(myResponseStream, utf8))
            {
                // The whole reply body is returned as UTF-8 text, and FuncCallResult parses it.
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();

                return retString;
            }
        }
    }
}
