using MILELOR.Utility;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 系统参数(登录后的商户、门店、操作员与服务设置)
    /// </summary>
    public static class SysPara
    {
        private static ToolSetupSet _instance = null;

        public static int softid { get; set; }
        public static string operId { get; set; }
        public static string BranchNo { get; set; }
        public static string StockNo { get; set; }
        public static string Jh { get; set; }
        public static string Key { get; set; }
        public static bool Net { get; set; }
        /// <summary>
        /// 服务器URL: until set, decrypted from the "Service" setting on every access (the Tools
        /// screens run in this program or inside a Cloud POS, and read the host's setting).
        /// </summary>
        private static string _svrAddr;
        public static string svrAddr
        {
            get { return _svrAddr ?? EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service"]); }
            set { _svrAddr = value; }
        }
        public static string srvNzSour { get; set; }
        public static string posTrade { get; set; }

        /// <summary>
        /// 工具包设置(ToolSetupSet.xml)
        /// </summary>
        public static ToolSetupSet Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Xml.LoadCoinfig<ToolSetupSet>("ToolSetupSet.xml") ?? new ToolSetupSet();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 保存工具包设置
        /// </summary>
        public static void SaveSetupSet()
        {
            Xml.SaveConfig(Instance, string.Empty, "ToolSetupSet.xml");
        }
    }
}
