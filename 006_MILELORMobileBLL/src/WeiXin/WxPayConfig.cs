namespace MILELOR.Mobile.BLL.WeiXin
{
    /// <summary>
    /// 微信支付配置的取得
    /// </summary>
    public class WxPayConfig
    {
        private static readonly IConfig config = new DemoConfig();

        public static IConfig GetConfig()
        {
            return config;
        }
    }
}
