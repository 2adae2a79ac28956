/*
 * Holds process-wide session and configuration values as static properties, so every caller reads
 * and writes one shared copy, such as the logged-in operator, branch, key and grant string. Most
 * members are auto-properties that stay null or 0 until code assigns them. Net is backed by a
 * private field whose setter takes a lock. svrAddr and svrImAddr are read-only and decrypt an app
 * setting through EncryptUtil each time they are read, while webSvrUrl returns one fixed text.
 */
namespace MILELOR.Import.Model
{
    /// <summary>
    /// 参数
    /// </summary>
    public class SysPara
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public static int softid { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public static string operId { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public static string operName { get; set; }

        /// <summary>
        /// 操作员密码
        /// </summary>
        public static string Pwd { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public static string BranchNo { get; set; }

        /// <summary>
        /// 收银机编号
        /// </summary>
        public static string StockNo { get; set; }

        /// <summary>
        /// 售货员
        /// </summary>
        public static string SaleMan { get; set; }
        
        /// <summary>
        /// 门店名称
        /// </summary>
        public static string ShopName { get; set; }

        /// <summary>
        /// 机号
        /// </summary>
        public static string Jh { get; set; }

        /// <summary>
        /// 交易号
        /// </summary>
        public static string DealNo { get; set; }

        /// <summary>
        /// 密钥
        /// </summary>
        public static string Key { get; set; }

        /// <summary>
        /// 权限字符串
        /// </summary>
        public static string sGrant { get; set; }

        /// <summary>
        /// 是否在线
        /// </summary>
        public static bool Net
        {
            // Reads return the field without taking the lock; only writes go through it.
            get { return _net; }
            set
            {
                // Writers are serialized on netObj, a private object that outside code cannot
                // lock.
                lock (netObj)
                {
                    _net = value;
                }
            }
        }

        /// <summary>
        /// Starts false, so the program counts as offline until Net is assigned.
        /// </summary>
        private static bool _net = false;
        private static object netObj = new object();

        /// <summary>
        /// 收银服务器
        /// </summary>
        public static string svrAddr
        {
            get
            {
                // Looks up the Service app setting and decrypts it on every read; the decrypted
                // value is not stored in a field.
                return MILELOR.Utility.EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service"]);
            }
        }

        public static string svrImAddr
        {
            get
            {
                // Works the same way as svrAddr but reads the ImService setting.
                return MILELOR.Utility.EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["ImService"]);
            }
        }

        /// <summary>
        /// Unlike the two addresses above, this one is settable and starts null.
        /// </summary>
        public static string hostAddr { get; set; }

        /// <summary>
        /// 交易服务器
        /// </summary>
        public static string posTrade { get; set; }

        public static string webSvrUrl
        {
            get
            {
                // A fixed value, not taken from configuration or decrypted.
                return "http://203.0.113.10/Login.aspx";
            }
        }
    }
}
