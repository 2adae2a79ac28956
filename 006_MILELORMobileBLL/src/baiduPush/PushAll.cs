/*
 * Sends the request addressed by BaiduHelper.PUSH_ALL, appended to a constant base address, on the
 * Baidu push REST API.
 */
using MILELOR.Mobile.Model.BaiDuModel;

namespace MILELOR.Mobile.BLL.baiduPush
{
    public class PushAll : BaiduSend
    {
        public PushAll(string secret_key, BaiduParam mod)
        {
            httpMehtod = BaiduHelper.HTTP_POST;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.PUSH_ALL;
            this.secret_key = secret_key;
            this.mod = mod;
        }

        public PushAll(string httpMehtod, string secret_key, BaiduParam mod)
        {
            this.httpMehtod = httpMehtod;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.PUSH_ALL;
            this.secret_key = secret_key;
            this.mod = mod;
        }

        /// <summary>
        /// Forwards the current property values, which callers can still change after construction,
        /// to BaiduHelper.SendBaidu.
        /// </summary>
        public override BaiduResult PushMessage()
        {
            BaiduResult result = BaiduHelper.SendBaidu(httpMehtod, url, secret_key, mod);
            return result;
        }
    }
}
