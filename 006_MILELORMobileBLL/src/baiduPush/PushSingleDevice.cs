/*
 * Sets up a push to one device through the Baidu push REST endpoint. Each constructor fills the
 * HTTP method, URL, secret key and parameter model inherited from BaiduSend, and PushMessage
 * passes them all to BaiduHelper.SendBaidu.
 */
using System;
using MILELOR.Mobile.Model.BaiDuModel;

namespace MILELOR.Mobile.BLL.baiduPush
{
    /// <summary>
    /// 推送单个设备
    /// </summary>
    public class PushSingleDevice : BaiduSend
    {
        public PushSingleDevice(String secret_key, BaiduParam mod)
        {
            httpMehtod = BaiduHelper.HTTP_POST;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.PUSH_SIGNLE_DEVICE;
            this.secret_key = secret_key;
            this.mod = mod;//拼接发送的请求
        }
        /// <summary>
        /// This differs from the first constructor only in letting the caller choose the HTTP
        /// method instead of BaiduHelper.HTTP_POST.
        /// </summary>
        public PushSingleDevice(String httpMehtod, String secret_key, BaiduParam mod)
        {
            this.httpMehtod = httpMehtod;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.PUSH_SIGNLE_DEVICE;
            this.secret_key = secret_key;
            this.mod = mod;//拼接发送的请求
        }
        /// <summary>
        /// 执行推送消息
        /// </summary>
        /// <returns></returns>
        public override BaiduResult PushMessage()
        {
            // The result is whatever BaiduHelper produces, returned without any checks here.
            BaiduResult result = BaiduHelper.SendBaidu(httpMehtod, url, secret_key, mod);
            return result;

        }
    }
}
