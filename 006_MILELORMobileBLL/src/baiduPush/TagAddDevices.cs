/*
 * Wraps the push service's call for adding a tag to given devices. A constructor stores the HTTP
 * method, the endpoint URL, the secret key and the request parameters in fields inherited from
 * BaiduSend. PushMessage passes those values to BaiduHelper.SendBaidu. One constructor fixes the
 * method to POST, and the other takes it from the caller.
 */
namespace MILELOR.Mobile.BLL.baiduPush
{
    using MILELOR.Mobile.BLL.baiduPush;

    /// <summary>
    /// 添加标签到特定设备上。
    /// </summary>
    public class TagAddDevices : BaiduSend
    {
        /// <summary>
        /// 添加标签到特定设备上。
        /// </summary>
        /// <param name="secret_key">应用的Secret Key</param>
        /// <param name="mod">请求参数</param>
        public TagAddDevices(string secret_key, Model.BaiDuModel.BaiduParam mod)
        {
            // This overload always uses POST.
            this.httpMehtod = BaiduHelper.HTTP_POST;
            // The endpoint is a fixed base address followed by the TAG_ADD_DEVICES path constant.
            this.url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.TAG_ADD_DEVICES;
            this.secret_key = secret_key;
            this.mod = mod;
        }
        /// <summary>
        /// 添加标签到特定设备上。
        /// </summary>
        /// <param name="httpMehtod">请求方式</param>
        /// <param name="secret_key">应用的Secret Key</param>
        /// <param name="mod">请求参数</param>
        public TagAddDevices(string httpMehtod, string secret_key, Model.BaiDuModel.BaiduParam mod)
        {
            // Uses the caller's method string unchanged; only the method differs from the
            // POST-only overload.
            this.httpMehtod = httpMehtod;
            this.url = "http://api.tuisong.baidu.com/rest/3.0/" + BaiduHelper.TAG_ADD_DEVICES;
            this.secret_key = secret_key;
            this.mod = mod;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <returns></returns>
        public override Model.BaiDuModel.BaiduResult PushMessage()
        {
            // The request is built from the stored fields, so the tag and device data must already
            // be inside mod when the object is constructed.
            var result = BaiduHelper.SendBaidu(this.httpMehtod, this.url, this.secret_key, this.mod);
            return result;

        }
    }
}
