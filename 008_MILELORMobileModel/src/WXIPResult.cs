namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 微信服务地址
    /// </summary>
    public class WXIPResult
    {
        public string wxid { get; set; }
        public string wxport { get; set; }
    }
}
