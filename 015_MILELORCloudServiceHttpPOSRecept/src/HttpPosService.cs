using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Enum;
using MILELOR.Utility;

namespace MILELOR.Cloud.ServiceHttpPOS
{
    /// <summary>
    /// 前台 WEBAPI 服务请求接口
    /// </summary>
    public static class HttpPosService
    {
        /// <summary>
        /// 认证Token
        /// </summary>
        public static string Token = string.Empty;

        /// <summary>
        /// 前台 WebApiUrl
        /// </summary>
        private static string ReceptionWebApiUrl = "http://127.0.0.1:8777/";

        /// <summary>
        /// Token WebApiUrl
        /// </summary>
        private static string TokenWebApiUrl = "http://127.0.0.1:7001/Authentication/GetTokenHS";

        /// <summary>
        /// 获取Token
        /// </summary>
        private static void GetToken()
        {
            try
            {
                var data = "{\"softid\": 0,\"branchNo\": \"string\",\"jhNo\": \"string\",\"verType\": 0,\"versionNumber\": \"string\",\"serviceproviderid\": \"SERVICE_PROVIDER_ID\",\"account\": \"string\",\"pwd\": \"string\"}";
                var res = HttpRequest(data, TokenWebApiUrl, String.Empty, 5000, Method.POST);
                if (!string.IsNullOrEmpty(res))
                {
                    Dictionary<string, string> result = JsonHelp.ToObject<Dictionary<string, string>>(res);
                    Token = result["data"];
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(HttpPosService), ex.Message);
            }
        }

        /// <summary>
        /// 前台 HTTP 请求数据转化为业务对象实体
        /// </summary>
        public static BaseResponse<T> ReceptionHttpWebRequest<T>(string Url, BaseRequest baseRequest, int timeout = 0, int count = 1, Method method = Method.POST)
        {
            var response = new BaseResponse<T>();
            try
            {
                if (string.IsNullOrEmpty(Token))
                {
                    GetToken();
                    if (string.IsNullOrEmpty(Token))
                    {
                        response.IsSuccess = false;
                        response.ErrMsg = "获取Token失败!";
                        return response;
                    }
                }
                var res = HttpRequest(JsonHelp.ToString(baseRequest), ReceptionWebApiUrl + Url, Token, timeout, method);
                if (!string.IsNullOrEmpty(res))
                {
                    if (res == "401")
                    {
                        count++;
                        Token = string.Empty;
                        if (count <= 3)
                        {
                            return ReceptionHttpWebRequest<T>(Url, baseRequest, timeout, count, method);
                        }
                    }
                    else
                    {
                        response = JsonHelp.ToObject<BaseResponse<T>>(res);
                    }
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ErrMsg = ex.Message;
                Log.WriteLog(typeof(HttpPosService), String.Concat("Url:", Url, ";", ex.ToString()));
            }
            return response;
        }

        /// <summary>
        /// 请求HTTP 数据
        /// </summary>
        public static string HttpRequest(string postString, string postUrl, string Headers, int timeout = 0, Method method = Method.POST)
        {
            try
            {
                var webRequest = (HttpWebRequest)WebRequest.Create(postUrl);

                if (ServicePointManager.DefaultConnectionLimit < 100)
                    ServicePointManager.DefaultConnectionLimit = 100;

                if (timeout == 0)
                    webRequest.Timeout = -1;
                else
                    webRequest.Timeout = timeout;
                webRequest.Headers["Authorization"] = "Bearer " + Headers;
                webRequest.Method = Utils.ToStringEx(method);
                webRequest.ContentType = "application/json";
                if (webRequest.Method == "POST")
                {
                    var bData = Encoding.UTF8.GetBytes(postString);
                    webRequest.ContentLength = bData.Length;
                    using (Stream writer = webRequest.GetRequestStream())
                    {
                        writer.Write(bData, 0, bData.Length);
                    }
                }

                using (var response = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (var myReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        return myReader.ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                    return "401";
                throw;
            }
        }
    }
}
