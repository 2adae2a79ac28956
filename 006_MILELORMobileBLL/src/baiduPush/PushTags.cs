/*
 * Sends a tag-setting request to the Baidu push REST API 3.0. The constructors fill the inherited
 * HTTP method, endpoint, secret key and parameter model, and PushMessage passes them to
 * BaiduHelper.SendBaidu and returns its BaiduResult.
 */
using MILELOR.Mobile.Model.BaiDuModel;


namespace MILELOR.Mobile.BLL.baiduPush
{
    /// <summary>
    /// 设置Tag
    /// </summary>
    public class PushTags : BaiduSend
    {
        public PushTags(string secret_key, BaiduParam mod)
        {
            // The two-argument constructor always uses POST, while the three-argument one takes
            // the method from the caller.
            this.httpMehtod = BaiduHelper.HTTP_POST;
            this.url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.PUSH_TAGS;
            this.secret_key = secret_key;
            this.mod = mod;


        }
        public PushTags(string httpMehtod, string secret_key, BaiduParam mod)
        {
            this.httpMehtod = httpMehtod;
            this.url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.PUSH_TAGS;
            this.secret_key = secret_key;
            this.mod = mod;
        }

        public override BaiduResult PushMessage()
        {
            // The request uses the fields exactly as the constructor that ran set them.
            BaiduResult br = BaiduHelper.SendBaidu(this.httpMehtod, this.url, this.secret_key, this.mod);
            return br;
        }

    }
}
