/*
 * Base for push requests: subclasses fill the four properties, then PushMessage sends them and
 * returns a BaiduResult.
 */
using MILELOR.Mobile.Model.BaiDuModel;

namespace MILELOR.Mobile.BLL.baiduPush
{
    public abstract class BaiduSend
    {
        public BaiduParam mod { get; set; }
        public string url { get; set; }
        public string httpMehtod{get;set;}
        public string secret_key { get; set; }

        public abstract BaiduResult PushMessage();
    }
}
