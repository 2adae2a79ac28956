/*
 * Wraps JSON-over-HTTP calls to the POS Web API around one bearer token kept in the static Token
 * field, which every caller in the process shares. HttpWebRequest<T> fetches a token through
 * GetToken when none is held, stamps version fields onto the request, sends it through HttpRequest
 * and deserializes the reply into BizResult<T>. HttpRequest turns an unauthorized failure into the
 * plain string "401". HttpWebRequest<T> answers that by clearing Token and calling itself again,
 * so the next attempt fetches a fresh token first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using MILELOR.Food.POS.ServiceModel.BaseClass;
using MILELOR.Food.POS.ServiceModel.Enum;
using MILELOR.Utility;

namespace MILELOR.Food.POS.ServiceHttpPOS
{
    /// <summary>
    /// WEBAPI 服务请求接口
    /// </summary>
    public static class HttpPosService
    {
        /// <summary>
        /// 认证Token
        /// </summary>
        public static string Token = string.Empty;

        /// <summary>
        /// POS WebApiUrl
        /// </summary>
        private static string CoreWebApiUrl = "http://127.0.0.1:8777/";

        /// <summary>
        /// Token WebApiUrl
        /// </summary>
        private static string TokenCoreWebApiUrl = "http://203.0.113.25:7001/Authentication/GetTokenHS";

        /// <summary>
        /// 获取Token
        /// </summary>
        private static void GetToken()
        {
            try
            {
                var data = "{\"softid\": 0,\"branchNo\": \"string\",\"jhNo\": \"string\",\"verType\": 0,\"versionNumber\": \"string\",\"serviceproviderid\": \"SERVICE_PROVIDER_ID\",\"account\": \"string\",\"pwd\": \"string\"}";
                // The token request goes out with an empty bearer value and a 5000 ms timeout, so
                // a slow token server fails here instead of blocking indefinitely.
                var res = HttpRequest(data, TokenCoreWebApiUrl, String.Empty, 5000, Method.POST);
                if (!string.IsNullOrEmpty(res))
                {
                    // The reply is read as a flat string-to-string map and the token is its "data"
                    // entry. A missing key throws KeyNotFoundException, which the catch below
                    // logs, leaving Token unchanged.
                    Dictionary<string, string> result = JsonHelp.ToObject<Dictionary<string, string>>(res);
                    Token = result["data"];
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so callers detect them by checking whether Token is
                // still empty afterwards.
                Log.WriteLog(typeof(HttpPosService), ex.Message);
            }
        }

        /// <summary>
        /// HTTP 请求数据转化为业务对象实体
        /// </summary>
        public static BizResult<T> HttpWebRequest<T>(string Url, IParam baseRequest, int timeout = 0, int count = 1, Method method = Method.POST)
        {
            // This default result is what comes back when the reply body is empty or the retries
            // run out.
            var bizResult = new BizResult<T>();
            try
            {
                // The token is fetched lazily on first use, and again after a 401 has cleared it.
                if (string.IsNullOrEmpty(Token))
                {
                    GetToken();
                    if (string.IsNullOrEmpty(Token))
                    {
                        bizResult.bResult = false;
                        bizResult.sErrMsg = "获取Token失败!";
                        return bizResult;
                    }
                }
                // These version fields overwrite whatever the caller set, on every call, including
                // retries.
                baseRequest.VersionNumber = "1.0";
                baseRequest.VerType = VersionType.Android;
                var res = HttpRequest(JsonHelp.ToString<IParam>(baseRequest), CoreWebApiUrl + Url, Token, timeout, method);
                if (!string.IsNullOrEmpty(res))
                {
                    if (res == "401")
                    {
                        // Trace: count starts at 1. The first 401 makes it 2 and retries, and the
                        // second makes it 3 and retries. The third makes it 4 and falls through to
                        // return the default result, giving three attempts in total.
                        count++;
                        Token = string.Empty;
                        if (count <= 3)
                        {
                            return HttpWebRequest<T>(Url, baseRequest, timeout, count, method);
                        }
                    }
                    else
                    {
                        // The whole body must be a serialized BizResult<T>, so the server's own
                        // bResult and sErrMsg pass through unchanged.
                        bizResult = (BizResult<T>)JsonHelp.ToObject<BizResult<T>>(res);
                    }
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.sErrMsg = ex.Message;
                // The log keeps the relative Url and the full exception text, while the caller
                // only gets ex.Message.
                Log.WriteLog(typeof(HttpPosService), String.Concat("Url:", Url, ";", ex.ToString()));
            }
            return bizResult;
        }

        /// <summary>
        /// HTTP 请求数据转化为业务对象实体
        /// </summary>
        public static BizResult<T> ListHttpWebRequest<T>(string Url, params BaseRequest[] baseRequest)
        {
            var bizResult = new BizResult<T>();
            try
            {
                // This uses the same token bootstrap as HttpWebRequest<T>: a failed fetch yields
                // bResult false with the token error text.
                if (string.IsNullOrEmpty(Token))
                {
                    GetToken();
                    if (string.IsNullOrEmpty(Token))
                    {
                        bizResult.bResult = false;
                        bizResult.sErrMsg = "获取Token失败!";
                        return bizResult;
                    }
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.sErrMsg = ex.Message;
                Log.WriteLog(typeof(HttpPosService), ex.Message);
            }
            return bizResult;
        }

        /// <summary>
        /// 测试基础服务器是否可用
        /// </summary>
        public static bool InterfaceTest()
        {
            try
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取当前服务器时间
        /// </summary>
        public static DateTime? GetServerDateTime()
        {
            try
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 请求HTTP 数据
        /// </summary>
        public static string HttpRequest(string postString, string postUrl, string Headers, int timeout = 0, Method method = Method.POST)
        {
            try
            {
                var webRequest = (HttpWebRequest)WebRequest.Create(postUrl);

                // This raises the process-wide per-host connection limit to at least 100, which
                // affects every HttpWebRequest in the process, not just this one.
                if (ServicePointManager.DefaultConnectionLimit < 100)
                    ServicePointManager.DefaultConnectionLimit = 100;

                // A timeout of 0 maps to -1 (infinite), so calls that leave the default wait
                // indefinitely for a reply.
                if (timeout == 0)
                    webRequest.Timeout = -1;
                else
                    webRequest.Timeout = timeout;
                // The header is always sent; with an empty Headers value it carries just "Bearer
                // ".
                webRequest.Headers["Authorization"] = "Bearer " + Headers;
                webRequest.Method = "POST";
                webRequest.Method = Utils.ToStringEx(method);
                webRequest.ContentType = "application/json";
                // Only "POST" writes a body. "GET" and any other method string send none, so
                // postString is dropped for them.
                switch (webRequest.Method)
                {
                    case "POST":
                        {
                            string data = postString;
                            var bData = Encoding.UTF8.GetBytes(data);
                            // ContentLength must be the UTF-8 byte count rather than the string
                            // length, because Chinese characters take several bytes each.
                            webRequest.ContentLength = bData.Length;
                            using (Stream writer = webRequest.GetRequestStream())
                            {
                                writer.Write(bData, 0, bData.Length);
                            }
                        }
                        break;
                    case "GET":
                        break;
                }

                // GetResponse throws a WebException for non-success status codes, which is how a
                // 401 reaches the catch below.
                using (var response = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (var myReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        string strResponseValue = myReader.ReadToEnd();
                        return strResponseValue;
                    }
                }
            }
            catch (Exception ex)
            {
                // A 401 is recognized only from the message text: either this exact localized
                // message, or an English one containing both "401" and "Unauthorized". Every other
                // error is rethrown to the caller.
                if (ex.Message == "远程服务器返回错误: (401) 未经授权。")
                    return "401";
                if (ex.Message.Contains("401") && ex.Message.Contains("Unauthorized"))
                    return "401";
                else
                    throw ex;
            }
        }
    }
}
