/*
 * Lazily loads the Config object from Config.xml on first access and hands the same cached
 * instance to every later caller.
 */
using MILELOR.Printer.Model;


namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 配置通用业务处理
    /// </summary>
    public class BizCommand
    {
        #region Properties
        /// <summary>
        /// Stays null until GetCfgInstance first runs.
        /// </summary>
        private static Config _config;

        /// <summary>
        /// 打印日志路径及加密解密获取
        /// </summary>
        public static Config GetCfgInstance
        {
            get
            {
                if (_config == null)
                    _config = MILELOR.Utility.Xml.LoadCoinfig<Config>("Config.xml");
                return _config;
            }
        } 
        #endregion
    }
}
