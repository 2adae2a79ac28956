/*
 * Sends HTTP requests through HttpWebRequest and WebClient: form, JSON, header-carrying and
 * client-certificate POSTs, a short "ok" probe, and file downloads. UpData and UpDataGoods build a
 * request body and pass it to Sender or SenderByJson, and Http wraps SenderByJson so that
 * exceptions become an empty result plus a message. Sender(url, param), Sender(url, sKey, sMd5,
 * param), SendForAliPay, SenderCret and downFile pass failures back to the caller.
 * PostSendByHeard, Http, downFileNew and Sender(url) log failures through Log.WriteLog and return
 * an empty string, false or nothing. SenderCret replaces the process-wide ServicePointManager
 * certificate callback, which then applies to every later HTTPS request in the process.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace MILELOR.Utility
{
    public class Post
    {
        /// <summary>
        /// 提交POST请求
        /// </summary>
        public static string Sender(string url, string param, int outTime = int.MaxValue)
        {
            // The body is sent exactly as given, so the caller must URL-encode any field values.
            // outTime is in milliseconds and defaults to int.MaxValue, which is about 24.8 days.
            string content = string.Empty;
            try
            {
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                byte[] paramBytes = Encoding.UTF8.GetBytes(param);
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must be the byte count of the UTF-8 body, not the character count.
                // For example "a=中" is 3 characters but 5 bytes.
                webReq.ContentLength = paramBytes.Length;
                webReq.Timeout = outTime;
                using (Stream reqStream = webReq.GetRequestStream())
                {
                    reqStream.Write(paramBytes, 0, paramBytes.Length);
                    reqStream.Close();
                }
                // GetResponse throws WebException for a non-success HTTP status, so an error page
                // never reaches content; the exception goes to the caller.
                using (HttpWebResponse response = (HttpWebResponse)webReq.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        content = sr.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return content;
        }

        /// <summary>
        /// 提交JSON格式的POST请求
        /// </summary>
        public static string SenderByJson(string url, string json)
        {
            // A new HttpHelper is created for every call, and its result or exception is returned
            // unchanged.
            return new HttpHelper().PostHelper(url, json);
        }

        /// <summary>
        /// 提交广告接口请求: posts action, the Base64 payload (encode) and its MD5 sign (md) as
        /// form fields and returns the reply as UTF-8 text; failures propagate to the caller.
        /// </summary>
        public static string UpData(string url, string encode, string md, string action)
        {
            // Each value is escaped with Uri.EscapeDataString so that '+', '/' and '=' in the
            // payload survive form decoding, and a null value becomes an empty field. For example
            // encode "ab+/=" is sent as "ab%2B%2F%3D".
            string param = "action=" + Uri.EscapeDataString(action ?? string.Empty)
                + "&encode=" + Uri.EscapeDataString(encode ?? string.Empty)
                + "&md=" + Uri.EscapeDataString(md ?? string.Empty);
            // Uses Sender's default timeout of int.MaxValue milliseconds and lets its exceptions
            // reach the caller.
            return Sender(url, param);
        }

        /// <summary>
        /// 云端商品字典查询: posts {"securityCode","barcode","cityNo"} as JSON and returns the
        /// reply as UTF-8 text; failures propagate to the caller.
        /// </summary>
        public static string UpDataGoods(string url, string itemBarcode, string secKey, string cityNo)
        {
            // The property names of the anonymous object give the field names listed in the
            // summary, so renaming a property changes what the server receives.
            string json = JsonHelp.ToString(new { securityCode = secKey, barcode = itemBarcode, cityNo = cityNo });
            return SenderByJson(url, json);
        }

        /// <summary>
        /// Posts json (UTF-8) to url and returns the reply as UTF-8 text. A failed request gives ""
        /// and its message in err.
        /// </summary>
        public string Http(string json, string url, ref string err)
        {
            try
            {
                // The parameter order here is json, url, the reverse of SenderByJson's url, json.
                return SenderByJson(url, json);
            }
            catch (Exception ex)
            {
                // err is written only on failure and left as it was on success, so a caller that
                // reuses the variable must clear it before the call.
                Log.WriteLog(typeof(Post), ex);
                err = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// 带请求头的请求 of the cloud backup service: sends data (JSON, UTF-8) with the given method, the
        /// value heardData under the header named heardName (none when heardName is empty), and returns
        /// the reply as UTF-8 text. A failed request gives "" (callers read that as "not reached").
        /// </summary>
        public static string PostSendByHeard(string url, string data, string heardData, string method, string heardName)
        {
            try
            {
                // Unlike Sender, no Timeout is set, so the HttpWebRequest default of 100 seconds
                // applies.
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
                webReq.Method = method;
                webReq.ContentType = "application/json";
                // Headers.Add throws for restricted header names such as Host or Content-Type.
                // That exception is caught below and yields an empty result.
                if (!string.IsNullOrEmpty(heardName))
                    webReq.Headers.Add(heardName, heardData ?? string.Empty);
                // GetRequestStream throws ProtocolViolationException for GET, so a body is written
                // only for other methods. The comparison ignores case, so "get" is treated like
                // "GET" and data is not sent.
                if (!string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase))
                {
                    byte[] dataBytes = Encoding.UTF8.GetBytes(data ?? string.Empty);
                    webReq.ContentLength = dataBytes.Length;
                    using (Stream reqStream = webReq.GetRequestStream())
                        reqStream.Write(dataBytes, 0, dataBytes.Length);
                }
                // Any failure here, including a non-success status that GetResponse raises as
                // WebException, is logged and returned as an empty string.
                using (HttpWebResponse response = (HttpWebResponse)webReq.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Post), ex);
                return string.Empty;
            }
        }

        public static void downFile(string url, string savePath, int outTime = int.MaxValue)
        {
            // The response is copied to savePath in 1024-byte chunks, so memory use stays the same
            // for any file size.
            Stream stream = null;
            int bufferSize = 1024;
            byte[] buffer = new byte[bufferSize];


            try
            {
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                webReq.Method = "GET";
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.Timeout = outTime;
                using (HttpWebResponse response = (HttpWebResponse)webReq.GetResponse())
                {
                    stream = response.GetResponseStream();//获取响应流
                    // FileMode.Create creates savePath or truncates it, and FileShare.None keeps
                    // other openers out until the copy ends. If the download fails part way, the
                    // partial file stays on disk.
                    using (FileStream fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        int readCount = 0;
                        // Read returns 0 only at the end of the stream. Each short read writes
                        // only readCount bytes, so no stale buffer data reaches the file.
                        while ((readCount = stream.Read(buffer, 0, bufferSize)) > 0)
                        {
                            fileStream.Write(buffer, 0, readCount);
                        }

                        fileStream.Close();
                        stream.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors go to the caller without being logged here.
                throw e;
            }
        }

        public static void downFileNew(string url, string savePath, int outTime = int.MaxValue)
        {
            WebClient client = new WebClient();
            string filename = url.Split('?')[0];
            filename = filename.Substring(filename.LastIndexOf("/") + 1);
            try
            {
                // A failure to create a request from url is only logged, and the download below is
                // still attempted.
                WebRequest request = WebRequest.Create(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Post), ex);
            }
            try
            {
                // DownloadFile overwrites any existing file with the same name in the current
                // directory before the copy to savePath.
                client.DownloadFile(url, filename);
                using (FileStream Stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                using (BinaryReader br = new BinaryReader(Stream))
                {
                    // The whole file is read into memory, and the (int) casts limit it to
                    // int.MaxValue bytes.
                    byte[] a = br.ReadBytes((int)Stream.Length);
                    // Create truncates, so an existing longer file at savePath is fully replaced.
                    FileStream newStream = new FileStream(savePath, FileMode.Create, FileAccess.Write);
                    newStream.Write(a, 0, (int)Stream.Length);
                    newStream.Close();
                }


            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed, so the caller gets no sign that savePath
                // was not written.
                Log.WriteLog(typeof(Post), ex);
            }
        }
        /// <summary>
        /// 返回真标识更新中，返回假标识更新完成，已经在更新中
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool Sender(string url)
        {
            // Returns true only if the first bytes of the reply contain "ok"; any exception,
            // including a non-success status, gives false.
            bool IsUpdate = false;
            try
            {
                string content = "ok";
                byte[] paramBytes = Encoding.UTF8.GetBytes(content);
                HttpWebRequest wbrequest = (HttpWebRequest)WebRequest.Create(url);
                wbrequest.Method = "POST";
                wbrequest.ContentType = "text/plain";
                wbrequest.ContentLength = paramBytes.Length;
                Stream newStream = wbrequest.GetRequestStream();
                newStream.Write(paramBytes, 0, paramBytes.Length);
                newStream.Close();
                //读取返回信息
                using (WebResponse response = wbrequest.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    byte[] bytes = new byte[200];
                    // One Read call can return fewer bytes than the reply holds, so only the first
                    // chunk, at most 200 bytes, is checked.
                    stream.Read(bytes, 0, bytes.Length);
                    // A reply containing "ok" anywhere in the checked bytes counts as true.
                    // Unfilled bytes of the buffer decode as NUL characters and do not match.
                    if (Encoding.UTF8.GetString(bytes).IndexOf("ok") >= 0)
                    {
                        IsUpdate = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Post), ex);
                IsUpdate = false;
            }
            return IsUpdate;
        }

        public static string Sender(string url, string sKey, string sMd5, string param)
        {

            // Exceptions are passed back to the caller, and a null param throws in GetBytes before
            // any request is made.
            string msg = string.Empty;
            try
            {
                Encoding encoding = Encoding.UTF8;
                byte[] paramBytes = Encoding.UTF8.GetBytes(param);
                if (!url.EndsWith("/"))
                {
                    url += "/";
                }
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url + paramBytes.Length + "&" + sMd5 + "&" + sKey);
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = paramBytes.Length;
                using (Stream newStream = webReq.GetRequestStream())
                {
                    newStream.Write(paramBytes, 0, paramBytes.Length);
                    newStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)webReq.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        msg = sr.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return msg;
        }

        public static string SendForAliPay(string url, string param)
        {

            // Works like Sender, but the reply is decoded with Encoding.Default instead of UTF-8
            // while the request body is still UTF-8, and no timeout is set.
            string msg = string.Empty;
            try
            {
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                byte[] paramBytes = Encoding.UTF8.GetBytes(param);
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = paramBytes.Length;
                using (Stream reqStream = webReq.GetRequestStream())
                {
                    reqStream.Write(paramBytes, 0, paramBytes.Length);
                    reqStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)webReq.GetResponse())
                {
                    // Encoding.Default follows the platform default, so the same reply bytes can
                    // decode differently on different machines.
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.Default))
                    {
                        msg = sr.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return msg;
        }



        public static string SenderCret(string url, string param, string certPwd)
        {
            string content = string.Empty;
            // The certificate comes from apiclient_cert.p12 in the current working directory, not
            // necessarily the executable's folder. A missing file raises NotImplementedException
            // with a message, which reaches the caller.
            string certPath = Path.Combine(Directory.GetCurrentDirectory(), "apiclient_cert.p12");
            try
            {
                if (!File.Exists(certPath))
                {
                    throw new NotImplementedException("未找到[apiclient_cert.p12]证书文件!");
                }
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                byte[] paramBytes = Encoding.UTF8.GetBytes(param);
                //验证服务器证书回调自动验证  
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                //通过证书文件。初始化X509Certificate2类的新实例 
                System.Security.Cryptography.X509Certificates.X509Certificate cert = new System.Security.Cryptography.X509Certificates.X509Certificate(certPath, certPwd);
                // certPwd must open the .p12 file, or the X509Certificate constructor above
                // throws. The validation callback set just before replaces any earlier callback
                // for the whole process.
                webReq.ClientCertificates.Add(cert);
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = paramBytes.Length;
                using (Stream reqStream = webReq.GetRequestStream())
                {
                    reqStream.Write(paramBytes, 0, paramBytes.Length);
                    reqStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)webReq.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        content = sr.ReadToEnd().ToString();
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return content;
        }
        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None, so a name mismatch, an
        /// untrusted chain or a missing certificate fails the TLS handshake.
        /// </summary>
        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            if (errors == System.Net.Security.SslPolicyErrors.None)
                return true;
            return false;
        }
    }
}
