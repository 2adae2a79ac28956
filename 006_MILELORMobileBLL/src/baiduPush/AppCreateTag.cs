/*
 * Targets the Baidu push REST endpoint named by BaiduHelper.APP_CREATE_TAG and sends the request
 * through BaiduHelper.SendBaidu, returning its BaiduResult unchanged.
 */
using MILELOR.Mobile.Model.BaiDuModel;

namespace MILELOR.Mobile.BLL.baiduPush
{
    public class AppCreateTag : BaiduSend
    {
        public AppCreateTag(string secret_key, BaiduParam mod)
        {
            httpMehtod = BaiduHelper.HTTP_POST;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.APP_CREATE_TAG;
            this.secret_key = secret_key;
            this.mod = mod;
        }

        /// <summary>
        /// Lets the caller choose the HTTP method, while the two-argument constructor uses
        /// BaiduHelper.HTTP_POST.
        /// </summary>
        public AppCreateTag(string httpMehtod, string secret_key, BaiduParam mod)
        {
            this.httpMehtod = httpMehtod;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.APP_CREATE_TAG;
            this.secret_key = secret_key;
            this.mod = mod;
        }
        public override BaiduResult PushMessage()
        {
            BaiduResult result = BaiduHelper.SendBaidu(httpMehtod, url, secret_key, mod);
            return result;
        }
    }
}
