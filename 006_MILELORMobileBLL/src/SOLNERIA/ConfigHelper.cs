using System.Configuration;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 读取配置文件 appSettings
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// 取 appSettings 中 key 的值，没有该项时为 null
        /// </summary>
        public static string GetConfigString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
