namespace MILELOR.Mobile.BLL.WeiXin
{
    /// <summary>
    /// 微信支付的http请求
    /// Stand-in for the WeChat Pay gateway, a payment service that is not rebuilt here: nothing is sent,
    /// and every request is answered with a FAIL reply, so refunds and reports are refused.
    /// </summary>
    public class HttpService
    {
        public static string Post(string xml, string url, bool isUseCert, int timeout, string mchId)
        {
            return "<xml><return_code><![CDATA[FAIL]]></return_code><return_msg><![CDATA[支付网关不可用]]></return_msg></xml>";
        }
    }
}
