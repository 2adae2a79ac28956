/*
 * Supplies the payment settings the IConfig contract asks for as constant literals; no field, file
 * or web configuration is read, so every call returns the same value and changing one means
 * editing this class and rebuilding.
 */
using System.Web;

/** 
* 如下参数需要配置正确才能通过各种校验
*
*/
namespace MILELOR.Mobile.BLL.WeiXin
{
    public class DemoConfig : IConfig
    {

        public DemoConfig()
        {
        }

        //=======【基本信息设置】===================================
        //微信公众号身份的唯一标识。审核通过后，在微信发送的邮件中查看
        public string GetAppID()
        {
            return "";
        }

        //受理商ID，身份标识
        public string GetMchID()
        {
            return "";
        }

        //商户支付密钥Key。审核通过后，在微信发送的邮件中查看
        public string GetKey()
        {
            return "";
        }

        //JSAPI接口中获取openid，审核后在公众平台开启开发模式后可查看
        public string GetAppSecret()
        {
            return "";
        }

        //=======【证书路径设置】===================================
        //证书路径,注意应该填写绝对路径
        public string GetSSlCertPath()
        {

            return "";
        }

        public string GetSSlCertPassword()
        {
            return "";
        }

        //=======【回调设置】===================================
        //支付回调url，
        //PS:如果被扫支付，请传入空字符串
        public string GetNotifyUrl()
        {
            return "";
        }

        //=======【IP设置】===================================
        public string GetIp()
        {
            // The same fixed address is returned on every host; it is not read from the machine's
            // network adapters.
            return "0.0.0.0";
        }

        //可选项，如果有配置，优先使用
        public string GetProxyUrl()
        {
            return "";
        }

        //=======【上报信息配置】===================================
        //上报等级，
        public int GetReportLevel()
        {
            // Fixed at 1, like the log level below; both are compile-time constants, not runtime
            // switches.
            return 1;
        }

        //=======【日志级别】===================================
        //日志等级，0.不输出日志；1.只输出错误信息; 2.输出错误和正常信息; 3.输出错误信息、正常信息和调试信息
        public int GetLogLevel()
        {
            return 1;
        } 
    }
}
