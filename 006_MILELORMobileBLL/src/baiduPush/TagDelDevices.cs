/*
 * Sends the request addressed by BaiduHelper.TAG_DEL_DEVICES on the Baidu push REST API, built and
 * sent the same way as the other BaiduSend subclasses.
 */
using MILELOR.Mobile.Model.BaiDuModel;

namespace MILELOR.Mobile.BLL.baiduPush
{
    public class TagDelDevices : BaiduSend
    {
        public TagDelDevices(string secret_key, BaiduParam mod)
        {
            httpMehtod = BaiduHelper.HTTP_POST;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.TAG_DEL_DEVICES;
            this.secret_key = secret_key;
            this.mod = mod;
        }

        /// <summary>
        /// Uses the caller's HTTP method instead of the HTTP_POST default; the URL, key and
        /// parameters are stored the same way.
        /// </summary>
        public TagDelDevices(string httpMehtod, string secret_key, BaiduParam mod)
        {
            this.httpMehtod = httpMehtod;
            url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.TAG_DEL_DEVICES;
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
