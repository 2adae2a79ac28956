using System;
using MILELOR.Utility;
using System.Linq;
using System.IO;
using System.Net.NetworkInformation;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Process-wide session state for the till. Every member is static, so all forms and threads
    /// share one copy, and a change made anywhere is seen everywhere.
    /// </summary>
    public class SysPara
    {
        private static string _branchNo;

        /// <summary>
        /// 服务器通讯模式(true:异常、false:正常)
        /// </summary>
        private static bool _net = false;
        /// <summary>
        /// VIP服务器通讯模式(true:异常、false:正常)
        /// </summary>
        private static bool _vipNet = false;
        /// <summary>
        /// 同步锁对象
        /// </summary>
        private static object netObj = new object();
        /// <summary>
        /// 同步锁对象
        /// </summary>
        private static object vipNetObj = new object();

        public static bool LostNet { get; set; } = false;
        /// <summary>
        /// 本地网络掉线超时（秒）
        /// </summary>
        public static int LostNetTimeout { get; set; } = 10;

        /// <summary>
        /// Web服务器URL
        /// </summary>
        private static string _webSvrUrl = "http://www.portal.example/Login.aspx";
        /// <summary>
        /// Web服务器URL
        /// </summary>
        private static string _zhywebSvrUrl = "http://app2.portal.example/Login.aspx";
        /// <summary>
        /// 是否下载分类品牌
        /// </summary>
        public static bool DownLoadAll { get; set; } = true;

        /// <summary>
        /// Web服务器URL
        /// </summary>
        private static string _dBabySvrUrl = "http://app2.portal.example/Login.aspx";
        /// <summary>
        /// 清除客户基础档案版本
        /// </summary>
        public static int DataClearVerion { get; set; } = 0;

        public static bool WCFUPdate { get;private set; } = true;

        public static string trans_key { get; set; } = "YOUR_TRANS_KEY";
        public static string trans_url { get; set; } = "http://update.portal.example:9006";
        /// <summary>
        /// 是否同步下发收银平台  0 不需要传，1需要传
        /// </summary>
        public static int isUpdateSalePlatform { get; set; } = 0;
        /// <summary>
        /// 推送第三方数据同步时间间隔,分钟
        /// </summary>
        public static int thirdDataUpdateSpace { get; set; } = 5;
        /// <summary>
        /// 支付宝连续账号ID
        /// </summary>
        public static string appid { get; set; } = "YOUR_ALIPAY_APP_ID";
        /// <summary>
        /// vpay支付密钥
        /// </summary>
        public static string bpassSign { get; set; } = "YOUR_VPAY_SIGN_KEY";

        #region NFC支付相关
        /// <summary>
        /// NFC支付最新版本号
        /// </summary>
        public static string nfcVerson { get; set; } = "1.0.0.3";
        /// <summary>
        /// NFC支付组件下载地址
        /// </summary>
        public static string nfcDownLoad { get; set; } = "https://mdn.alipayobjects.com/biometric_face/afts/file/A*-An7Rb7eLogAAAAAAAAAAAAAAbowAQ/abcp-6.4.193.2.exe";
        #endregion

        /// <summary>
        /// 记录日志状态
        /// </summary>
        public static bool RecordLog { get; set; } = false;

        /// <summary>
        /// 是否允许启动多个收银台
        /// </summary>
        public static bool AllowMoreDeal { get; set; } = false;

        /// <summary>
        /// 连接cookies
        /// </summary>
        public static bool Cookies { get; set; } = false;
        /// <summary>
        /// 当前公司信息
        /// </summary>
        private static CompanyInfo companyInfo = new CompanyInfo();
        /// <summary>
        /// 机构编号
        /// </summary>
        public static string BranchNo
        {
            // The setter also logs StockNo, which is derived from the new value. The log line
            // therefore always shows the branch and warehouse pair as it is after the change.
            get { return _branchNo; }
            set
            {
                _branchNo = value;
                Log.WriteDebug($"SysPara,机构编号:{_branchNo}仓库编号:{StockNo}");
            }
        }

        /// <summary>
        /// 仓库编号
        /// </summary>
        public static string StockNo
        {
            // The warehouse number is the branch number with "01" appended, for example BranchNo
            // "0012" gives "001201". When BranchNo is null, interpolation renders it as empty and
            // the result is just "01".
            get { return $"{BranchNo}01"; }
        }

        /// <summary>
        /// 当前操作员
        /// </summary>
        public static string SaleMan { get; set; }

        /// <summary>
        /// 是否允许零售价高于VIP价
        /// </summary>
        public static bool IsVisibleSFZF { get { return _isVisibleSFZF; } set { _isVisibleSFZF = value; } }
        private static bool _isVisibleSFZF = false;

        /// <summary>
        /// 快捷支付方式布尔
        /// </summary>
        public static bool IsFastPay { get; set; } = false;

        /// <summary>
        /// 语音
        /// </summary>
        public static bool IsIniVoice { get; set; } = false;

        /// <summary>
        /// 是否升级了新的提前版本
        /// </summary>
        public static bool IsNewUpdateType { get; set; } = false;
        public static int IsAIInit { get;set; } = 0; //-1 是老版本;0初始化中;1 没启动成功;2 启动成功

        /// <summary>
        /// 当前门店名称
        /// </summary>
        public static string ShopName { get; set; }
        /// <summary>
        /// 是否开启秒收银
        /// </summary>
        public static bool IsKF { get; set; } = false;
        /// <summary>
        /// 是否OEM模式
        /// </summary>
        public static bool Oem { get; set; }
        /// <summary>
        /// 机构加盟号
        /// </summary>
        public static string Jh { get; set; }
        /// <summary>
        /// 平台坊代码
        /// </summary>
        public static string DealNo { get; set; }
        /// <summary>
        /// 授权Key
        /// </summary>
        public static string Key { get; set; }
        /// <summary>
        /// 用户授权
        /// </summary>
        public static string sGrant { get; set; }
        /// <summary>
        /// 用户授权值
        /// </summary>
        public static string sGrantValue { get; set; }
        /// <summary>
        /// 是否开启秒收银
        /// </summary>
        public static bool IsNewPos { get; set; } = false;
        /// <summary>
        /// 服务器通讯模式(true:异常、false:正常)
        /// </summary>
        public static bool Net
        {
            // Reads take no lock. Only writes are serialised on netObj, and a bool read is atomic
            // anyway.
            get { return _net; }
            set
            {
                // This lock is separate from the one VipNet uses, so the main-server and
                // VIP-server flags never block each other.
                lock (netObj)
                    _net = value;
            }
        }
        /// <summary>
        /// VIP服务器通讯模式(true:异常、false:正常)
        /// </summary>
        public static bool VipNet
        {
            // Same pattern as Net: the read is unlocked and the write is guarded by vipNetObj.
            get { return _vipNet; }
            set
            {
                lock (vipNetObj)
                    _vipNet = value;
            }
        }

        /// <summary>
        /// 服务器URL
        /// </summary>
        public static string svrAddr { get; set; }
        /// <summary>
        /// VIP服务器URL
        /// </summary>
        public static string vipAddr { get; set; }
        /// <summary>
        /// NGINX服务器URL
        /// </summary>
        public static string NginxUrl { get; set; }
        public static string hostAddr { get; set; }
        public static string shopAddr { get; set; }

        /// <summary>
        /// Oss上传地址
        /// </summary>
        public static string ossAddress { get; set; }


        /// <summary>
        /// 更新服务地址（弃用）
        /// </summary>
        public static string srvUpdate { get; set; }

        /// <summary>
        /// 文件服务地址
        /// </summary>
        public static string srvUpdateFile { get; set; }

        /// <summary>
        /// c端品牌服务地址
        /// </summary>
        public static string srvBwGds { get; set; }

        /// <summary>
        /// 管理端品牌服务地址
        /// </summary>
        public static string srvBwGdsNew { get; set; }

        /// <summary>
        /// 品牌服务地址
        /// </summary>
        public static string srvNzSour { get; set; }

        /// <summary>
        /// 生产服务地址
        /// </summary>
        public static string produceSrv { get; set; }

        /// <summary>
        /// Web服务器URL
        /// </summary>
        public static string webSvrUrl
        {
            get { return _webSvrUrl; }
        }

        /// <summary>
        /// Web服务器URL
        /// </summary>
        public static string zhySvrUrl
        {
            get { return _zhywebSvrUrl; }
        }

        /// <summary>
        /// Web服务器URL
        /// </summary>
        public static string dBabySvrUrl
        {
            get { return _dBabySvrUrl; }
        }

        /// <summary>
        /// DBaby配置后台 (064 FrmMain2 and FrmMainAI open it for the DBaby trades, as FrmMain opens
        /// dBabySvrUrl)
        /// </summary>
        public static string ixtaRioSvrUrl
        {
            get { return dBabySvrUrl; }
        }

        /// <summary>
        /// 当前收银员 (064 FrmMainAI hands it to FrmVPayOrder as the operator)
        /// </summary>
        public static string UserCode
        {
            get { return operId; }
        }

        /// <summary>
        /// 软件名称 (055 FrmMain2 shows it before the branch name)
        /// </summary>
        public static string softName { get; set; }

        /// <summary>
        /// 电子秤条码设置 (055 FrmMain2 keeps the scale-label prefixes, code type and lengths
        /// here when it loads)
        /// </summary>
        public static string scalageStart { get; set; }
        public static string numStart { get; set; }
        public static string elebarCodeType { get; set; }
        public static int elescalageAmt { get; set; }
        public static int elescalageQty { get; set; }

        /// <summary>
        /// 客显/视频叠加的消息类型 (064 FrmMain2 sends a scanned line's quantity and price
        /// lines under them): the LogType of a scanned item.
        /// </summary>
        public enum ComLedOper
        {
            SaleQty_Add = (int)LogType.ScanItem,
            SalePrice_Time = (int)LogType.ScanItem
        }

        /// <summary>
        /// Api服务地址
        /// </summary>
        public static string srvApi { get; set; }
        /// <summary>
        /// 支付URL
        /// </summary>
        public static string vpay_lib
        {
            get { return _vpay_lib; }
            set { _vpay_lib = value; }
        }
        private static string _vpay_lib = "0";

        #region 声明SetupSet类
        /// <summary>
        /// 智单号
        /// </summary>
        public static string ZDSaleNo { get; set; }
        /// <summary>
        /// 智单域是否可见
        /// </summary>
        public static bool IsZDVisible { get; set; }
        /// <summary>
        /// Vpay支付订单编号
        /// </summary>
        public static string VpayOrderNo { get; set; }

        /// <summary>
        /// 小票结算规则，
        /// 默认空，当结算之后，提示；
        /// 游戏，娱乐项目，软件销售，提示；
        /// 直接提示打印小票；
        /// </summary>
        public static string POSSheetEndSubRule { get; set; }

        /// <summary>
        /// FIX 数据清除标识
        /// </summary>
        public static bool ServerDataClear { get; set; } = false;
        /// <summary>
        /// FIX 数据清除标识
        /// </summary>
        public static string ServerDataClearMsg { get; set; } = string.Empty;

        /// <summary>
        /// 前台参数配置
        /// </summary>
        private static SetupSet _instance;

        public static string AppVersion { get; set; }

        /// <summary>
        /// 初始化设备？
        /// </summary>
        public static string TapToAbcpeNableMode { get; set; }

        /// <summary>
        /// NFC支付，接支付初始化结果
        /// </summary>
        public static bool TapToConnectInited { get; set; }

        /// <summary>
        /// NFC支付，接受到支付成功的消息
        /// </summary>
        public static bool TapToAbcpInitStatus { get; set; } = false;

        /// <summary>
        /// NFC支付，是否独立
        /// </summary>
        public static int IsApplyAloneNFC { get; set; } //-1 是老版本;0独立;1 不需要独立
        public static bool NotDealChangYYY { get; set; } = false;

        public static PosTrade Trade { get; set; }
        /// <summary>
        /// 前台参数配置
        /// </summary>
        public static SetupSet Instance
        {
            // Every read of Instance reloads Config.xml from disk. Repeated reads cost file I/O,
            // and a reference taken earlier is not updated by a later read.
            get
            {
                try
                {
                    // If loading throws, _instance is not assigned here and keeps whatever value
                    // it held before this read.
                    _instance = Xml.LoadCoinfig<SetupSet>("Config.xml");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(SysPara), "加载前台参数配置文件失败，" + ex.Message);
                }
                // Null means no usable main config. A backup from XmlBak is copied over
                // Config.xml, and then the file is loaded again.
                if (_instance == null)//初始化xml备份文件
                {
                    try
                    {
                        LoadCoinfigBak();
                        _instance = Xml.LoadCoinfig<SetupSet>("Config.xml");
                        // When no backup was restored, CreateDefaultConfig assigns a new
                        // SetupSet to _instance, with every section freshly constructed.
                        if (_instance == null)
                            CreateDefaultConfig();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(SysPara), "加载前台参数配置文件失败，" + ex.Message);
                    }
                }
                if (_instance != null) {
                    // Sections missing from the XML come back null. Each one is filled with a
                    // default object so that callers can dereference every section without a null
                    // check. setupFoodSet is filled whatever the Trade is.
                    if (_instance.SelScaleShow == null)
                        _instance.SelScaleShow = new SelScaleSet();
                    if (_instance.setupFoodSet == null)
                        _instance.setupFoodSet = new SetupFoodSet();
                    if (_instance.setupMoneyBox == null)
                    {
                       _instance.setupMoneyBox = new SetupMoneyBox();
                    }
                    if (_instance.setupOpSet == null)
                    {
                       _instance.setupOpSet = new SetupOpSet();
                    }
                    if (_instance.setupPrintPageSet == null)
                    {
                       _instance.setupPrintPageSet = new SetupPrintPageSet();
                    }
                    if (_instance.setupPrintSet == null)
                    {
                       _instance.setupPrintSet = new SetupPrintSet();
                    }
                    if (_instance.setupVideoSet == null)
                    {
                       _instance.setupVideoSet = new SetupVideoSet();
                    }
                    if (_instance.setupPrintTitleSet == null)
                    {
                       _instance.setupPrintTitleSet = new SetupPrintTitleSet();
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// 重新加载前台配置
        /// </summary>
        public static void RefreshSetup()
        {
            // Clearing the field and then reading Instance forces a reload through the getter. The
            // local variable exists only to trigger the read.
            _instance = null;
            SetupSet setup = Instance;
        }
        /// <summary>
        /// 加载备份Config_
        /// </summary>
        /// <returns></returns>
        public static void LoadCoinfigBak()
        {
            SetupSet tinfo = null;
            try
            {
                // Backups live in the XmlBak folder next to the app. If the folder is missing,
                // GetFiles throws, and the outer catch only logs it.
                string bakPath = Path.Combine(Xml.AppPath, "XmlBak");
                var fileList = Directory.GetFiles(bakPath, "*.xml");
                if (fileList != null && fileList.Length > 0)
                {
                    // Files are tried in descending string order of their path with "Config_" and
                    // ".xml" removed, so Config_9.xml comes before Config_1.xml. This is text
                    // order, not numeric order: "10" sorts below "9".
                    foreach (var filepath in fileList.OrderByDescending(p => p.Replace("Config_", "").Replace(".xml", "")))
                    {
                        //尝试加载
                        using (Stream stream = new FileStream(Path.Combine(filepath), FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                        {
                            try
                            {
                                // A plain XmlSerializer is used for each backup file, so a corrupt
                                // file is logged and the loop moves on to the next file.
                                System.Xml.Serialization.XmlSerializer Xml = new System.Xml.Serialization.XmlSerializer(typeof(SetupSet));
                                tinfo = (SetupSet)Xml.Deserialize(stream);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(typeof(SysPara), "加载前台备份配置文件" + filepath + "失败，错误：" + ex.Message);
                            }
                            finally
                            {
                                stream.Close();
                            }
                        }
                        if (tinfo != null)
                        {//检查期间是否有效 
                            // When a backup is accepted, it overwrites Config.xml. A failed copy
                            // is logged, and the loop still stops at this file.
                            if (!CheckConfig(tinfo))
                            {
                                try
                                {
                                    File.Copy(filepath, Path.Combine(Xml.AppPath, "Config.xml"), true);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(typeof(SysPara), "恢复前台备份配置文件" + filepath + "失败，错误：" + ex.Message);
                                }
                                // Only the first accepted backup in sort order is used. Older
                                // files are not examined.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SysPara), ex);
            }
        }

        /// <summary>
        /// 检查配置文件是否正确
        /// </summary>
        /// <param name="setup">配置文件</param>
        /// <returns></returns>
        private static bool CheckConfig(SetupSet setup)
        {
            // Each config section is compared against a freshly built default through
            // Xml.CheckConfig. The food section is compared only when the trade is Food.
            bool isFail = false;
            var defaultConfig = GetDefaultConfig();
            bool res1 = Xml.CheckConfig(defaultConfig.setupMoneyBox, setup.setupMoneyBox);
            bool res2 = Xml.CheckConfig(defaultConfig.setupOpSet, setup.setupOpSet);
            bool res3 = Xml.CheckConfig(defaultConfig.setupPrintPageSet, setup.setupPrintPageSet);
            bool res4 = Xml.CheckConfig(defaultConfig.setupPrintSet, setup.setupPrintSet);
            bool res5 = Xml.CheckConfig(defaultConfig.SelScaleShow, setup.SelScaleShow);
            bool res6 = Xml.CheckConfig(defaultConfig.setupVideoSet, setup.setupVideoSet);
            bool res7 = Xml.CheckConfig(defaultConfig.setupPrintTitleSet, setup.setupPrintTitleSet);
            bool res8 = false;
            if (Trade == PosTrade.Food) { res8 = Xml.CheckConfig(defaultConfig.setupFoodSet, setup.setupFoodSet); }
            if (res1 || res2 || res3 || res4 || res5 || res8 || res6 || res7)
                isFail = true;
            return isFail;
        }
        /// <summary>
        /// 获取默认配置文件
        /// </summary>
        /// <returns></returns>
        private static SetupSet GetDefaultConfig()
        {
            // A new default object is built on every call, so the comparison never shares state
            // with _instance.
            SetupSet setup = new SetupSet();
            setup.setupMoneyBox = new SetupMoneyBox();
            setup.setupOpSet = new SetupOpSet();
            setup.setupPrintPageSet = new SetupPrintPageSet();
            setup.setupPrintSet = new SetupPrintSet();
            setup.SelScaleShow = new SelScaleSet();
            setup.setupFoodSet = new SetupFoodSet();
            setup.setupVideoSet = new SetupVideoSet();
            setup.setupPrintTitleSet = new SetupPrintTitleSet();
            return setup;
        }
        #endregion
        /// <summary>
        /// 是否演习支付状态
        /// </summary>
        public static bool IsExercisePay { get; set; } = false;

        /// <summary>
        /// 当前公司信息
        /// </summary>
        public static CompanyInfo Company
        {
            get
            {
                // Loads lazily. companyInfo starts as an empty non-null object, so the file is
                // read again on every access until ProName becomes non-blank.
                if (companyInfo == null || string.IsNullOrWhiteSpace(companyInfo.ProName))
                {
                    string filename = Path.Combine(Xml.AppPath, "POS.xml");
                    // When POS.xml is present, the till switches to OEM mode. The company fields
                    // in that file are stored encrypted and are decrypted one by one into the
                    // cached object.
                    if (File.Exists(filename))
                    {
                        SysPara.Oem = true;
                        CompanyInfo info = Xml.LoadCoinfig<CompanyInfo>("POS.xml");
                        companyInfo.ProName = DEncrypt.Decrypt(info.ProName);
                        companyInfo.Inc = DEncrypt.Decrypt(info.Inc);
                        companyInfo.Tel = DEncrypt.Decrypt(info.Tel);
                        companyInfo.Web = DEncrypt.Decrypt(info.Web);
                        // The web URL takes the till's softid as a query value, for example softid
                        // 15 gives "...?qyid=15". softid must be set before Company is first read,
                        // or the URL carries 0.
                        _webSvrUrl = "http://www.portal.example/Login.aspx?qyid=" + SysPara.softid;
                    }
                }
                return companyInfo;
            }
        }

        /// <summary>
        /// 付款码支付码
        /// </summary>
        public static string PayCode { get; set; }

        /// <summary>
        /// 收银机标识
        /// </summary>
        public static int softid { get; set; }

        /// <summary>
        /// 付款码支付码录入次数
        /// </summary>
        public static int PayCodeCount { get; set; } 

        /// <summary>
        /// 收银操作工号
        /// </summary>
        public static string operId { get; set; }
        public static bool isPayHq { get; set; } = false;

        /// <summary>
        /// 收银操作姓名
        /// </summary>
        public static string operName { get; set; }
        public static SetupPayInfo VPayInfo { get; set; }
        /// <summary>
        /// VPay支付平台ID，存在本地配置文件
        /// -=1：表示BwPassDll没有BwVPayNo参数
        /// -
        /// </summary>
        public static int VPayPlatId { get; set; }

        /// <summary>
        /// 收银操作密码
        /// </summary>
        public static string Pwd { get; set; }
        public static string BranchName { get; set; }

        /// <summary>
        /// 创建默认配置文件
        /// </summary>
        private static void CreateDefaultConfig()
        {
            // Every section is allocated so that no part of the new instance is null.
            _instance = new SetupSet();
            _instance.setupMoneyBox = new SetupMoneyBox();
            _instance.setupOpSet = new SetupOpSet();
            _instance.setupPrintPageSet = new SetupPrintPageSet();
            _instance.setupPrintSet = new SetupPrintSet();
            _instance.SelScaleShow = new SelScaleSet();
            _instance.setupFoodSet = new SetupFoodSet();
            _instance.setupVideoSet = new SetupVideoSet();
            _instance.setupPrintTitleSet = new SetupPrintTitleSet();
        }

        /// <summary>
        /// 是否开通AI
        /// </summary>
        public static bool IsOpenAI { get; set; }
        /// <summary>
        /// 试用AI商品
        /// </summary>
        public static bool IsTestAI { get; set; }
        /// <summary>
        /// 设置选择AI商品
        /// </summary>
        public static string TestAIGood { get; set; }
        public static string SFShopId { get; set; }
        public static string LGCompanyId { get; set; }
        /// <summary>
        /// 平台授权开通的VPay编码
        /// </summary>
        public static string OrgBWVPayNo { get; set; }
        public static bool IsAutSFVip { get; set; } = false;
        public static bool IsLGVip { get; set; } = false;

        public static bool AppExit { get; set; } = false;
        /// <summary>
        /// 机器码
        /// </summary>
        public static string Mac { get; set; }
        /// <summary>
        /// Both timestamps are set when the type is first initialised, not when the session starts.
        /// </summary>
        public static DateTime LastNoSeachItemTime { get; set; } = DateTime.Now;
        public static DateTime OnPayTime { get; set; } = DateTime.Now;
        /// <summary>
        /// 退货原路退款参数 (retMoenyToSheet): "1" sends a return back through the sale's own
        /// payment; set at login (003 FrmMain.ChildFormsAndVip), read by the pay screens.
        /// </summary>
        public static string retsys_val { get; set; }
        /// <summary>
        /// 本地程序版本: set by the loading screen (055 FrmLoading), shown by the sale screens;
        /// the same value as AppVersion (BizUpdateApp.BizGetLocalVer), kept under that name.
        /// </summary>
        public static string LocalVer { get { return AppVersion; } set { AppVersion = value; } }
    }
}
