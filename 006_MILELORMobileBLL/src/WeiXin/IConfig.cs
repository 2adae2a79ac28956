namespace MILELOR.Mobile.BLL.WeiXin
{
    /// <summary>
    /// 微信支付配置 (DemoConfig)
    /// </summary>
    public interface IConfig
    {
        string GetAppID();
        string GetMchID();
        string GetKey();
        string GetAppSecret();
        string GetSSlCertPath();
        string GetSSlCertPassword();
        string GetNotifyUrl();
        string GetIp();
        string GetProxyUrl();
        int GetReportLevel();
        int GetLogLevel();
    }
}
