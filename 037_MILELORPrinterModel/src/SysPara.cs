using System;
using MILELOR.Utility;
using System.Configuration;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// Process-wide static state. Every value is shared by all threads and all windows, and it
    /// keeps its value until something overwrites it.
    /// </summary>
    public class SysPara
    {
        #region 参数
        /// <summary>
        /// 套餐菜传统点菜模式 0不区分，1开台点菜，2餐桌点菜
        /// </summary>
        public static int setTaoCai { get; set; }
        /// <summary>
        /// 收银机序号
        /// </summary>
        public static int softid { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public static string operId { get; set; }
        /// <summary>
        /// 操作员名
        /// </summary>
        public static string operName { get; set; }
        /// <summary>
        /// 操作员密码
        /// </summary>
        public static string Pwd { get; set; }
        /// <summary>
        /// 营业单位
        /// </summary>
        public static string BranchNo { get; set; }
        /// <summary>
        /// 库存单位
        /// </summary>
        public static string StockNo { get; set; }
        /// <summary>
        /// 默认销售人
        /// </summary>
        public static string SaleMan { get; set; }
        /// <summary>
        /// 门店名
        /// </summary>
        public static string ShopName { get; set; }
        /// <summary>
        /// RSA加密串
        /// </summary>
        public static string Jh { get; set; }
        /// <summary>
        /// 交易号
        /// </summary>
        public static string DealNo { get; set; }
        /// <summary>
        /// RSA私钥
        /// </summary>
        public static string Key { get; set; }
        /// <summary>
        /// 授权串
        /// </summary>
        public static string sGrant { get; set; }

        /// <summary>
        /// Only the setter takes the lock. The getter reads the bool without locking, but a bool
        /// read is atomic in .NET, so a reader always sees either the old value or the new one.
        /// </summary>
        private static bool _net = false;
        private static Object netObj = new object();
        public static bool Net
        {
            get
            {
                return _net;
            }
            set
            {
                lock (netObj)
                {
                    _net = value;
                }
            }
        }
        /// <summary>
        /// Until set, decrypted from the "Service" setting on every access. If that key is missing,
        /// AppSettings returns null and that null is handed straight to Decrypt.
        /// </summary>
        private static string _svrAddr;
        public static string svrAddr
        {
            get { return _svrAddr ?? EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service"]); }
            set { _svrAddr = value; }
        }
        /// <summary>
        /// 账单附加参数
        /// </summary>
        public static string hostAddr { get; set; }

        /// <summary>
        /// Fixed address returned as a constant, so changing the login page requires a rebuild.
        /// </summary>
        public static string webSvrUrl { get { return "http://203.0.113.10/Login.aspx"; } }
        /// <summary>
        /// 自动升级地址
        /// </summary>
        public static string srvUpdate { get; set; }
        /// <summary>
        /// 备份地址
        /// </summary>
        public static string srvUpdateBak { get; set; }
        /// <summary>
        /// 交易实体
        /// </summary>
        public static PosTrade Trade { get; set; }
        #endregion
    }
}
