/*
 * Startup support for the client: it loads app settings (decrypting most addresses) into the
 * static SysPara fields and builds per-executable update URLs from them. It also launches updater
 * executables and checks whether the main and member services can be reached. LoadSetting has to
 * run first, because GetUpdateFile, IsTestNet, IsVipTimeout and StartProcess read SysPara.svrAddr,
 * ossAddress, LostNetTimeout and srvUpdate. The reachability checks try, in order, the primary
 * proxy, three alternate services, then a backup set, and the backup step rewrites SysPara.svrAddr
 * or SysPara.vipAddr for the rest of the run. Nearly every method catches and logs its own
 * exceptions and returns a default value rather than throwing.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Configuration;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MILELOR.Cloud.Service;

namespace MILELOR.Cloud.POS.Helper
{
    /// <summary>
    /// All members are static and share no fields of their own; all cross-call state lives in
    /// SysPara.
    /// </summary>
    public class LoadingHelper
    {
        /// <summary>
        /// 获取升级文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="updateName"></param>
        /// <param name="updateFileName"></param>
        public static void GetUpdateFile(out string url, out string fileUrl, out string updateName, out string updateFileName)
        {
            // This sits outside the try, so a null or relative SysPara.svrAddr throws a
            // UriFormatException or ArgumentNullException to the caller before any out parameter
            // is assigned.
            Uri uri = new Uri(SysPara.svrAddr); // 服务器地址

            // Authority is host plus any non-default port, e.g. a server address with host H and
            // port 8080 gives "H:8080". If the OSS lookup below fails and no ossAddress is
            // configured, this value becomes the base of the fallback URL.
            url = uri.Authority;
            // The out parameters are set here so the catch path still returns them: after an
            // exception url holds the authority (or a half-built value) and the others stay empty.
            fileUrl = string.Empty;
            updateName = string.Empty;
            updateFileName = string.Empty;

            try
            {
                string exeName = GetExeName();
                // Maps the running executable (see GetExeName) to its remote update folder and
                // archive name; any unlisted name, including the plain POS build, falls to
                // "UpdateNew" and "Update.rar".
                switch (exeName)
                {
                    case "MILELOR.Cloud.POS.Food":
                        updateName = "Update_FoodNew";
                        updateFileName = "UpdateFood.rar";
                        break;
                    case "MILELOR.Cloud.POS.Produce":
                        updateName = "Update_ProduceNew";
                        updateFileName = "UpdateProduce.rar";
                        break;
                    case "MILELOR.Cloud.POS.SelfSrv":
                        updateName = "Update_SelfSrvNew";
                        updateFileName = "UpdateSelfSrv.rar";
                        break;
                    case "MILELOR.Printer":
                        updateName = "Update_PrinterNew";
                        updateFileName = "UpdatePrinter.rar";
                        break;
                    case "MILELOR.Cloud.POS.Clothing":
                        updateName = "Update_ClothingNew";
                        updateFileName = "UpdateClothing.rar";
                        break;
                    case "MILELOR.Cloud.POS.Farm":
                        updateName = "Update_FarmNew";
                        updateFileName = "UpdateFarm.rar";
                        break;
                    case "MILELOR.Cloud.POS.MotherInfant":
                        updateName = "Update_MotherInfantNew";
                        updateFileName = "UpdateMotherInfant.rar";
                        break;
                    case "MILELOR.Cloud.POS.Weigh":
                        updateName = "Update_WeghitNew";
                        updateFileName = "UpdateWeghit.rar";
                        break;
                    case "MILELOR.Cloud.POS.JS":  //烟酒行业中的白酒版本
                        updateName = "Update_JSNew";
                        updateFileName = "UpdateJS.rar";
                        break;
                    case "MILELOR.Cloud.POS.Baking"://烘焙系统
                        updateName = "Update_BakingNew";
                        updateFileName = "UpdateBaking.rar";
                        break;
                    case "MILELOR.Cloud.POS.SelfCash":
                        updateName = "Update_SelfCashNew";
                        updateFileName = "UpdateSelfCash.rar";
                        break;
                    default:
                        updateName = "UpdateNew";
                        updateFileName = "Update.rar";
                        break;
                }
                string mid = BizSysParam.GetValue("1006".ToStringEx());//获取机构MID号码
                // A non-blank OSS address for the organisation takes precedence over anything in
                // the config file.
                string ossAddr = BizSysParam.GetOSSAddress(mid);
                Log.WriteDebug("oss地址:" + ossAddr);
                if (!string.IsNullOrWhiteSpace(ossAddr))
                {
                    // With base B and the Food build, url becomes
                    // "B/NewUpdateFiles/Update_FoodNew" and fileUrl
                    // "B/UpdateFiles/UpdateFood.rar"; the folder goes to the updater and the
                    // archive is a separate file path.
                    url = string.Format(@"{0}/NewUpdateFiles/{1}", ossAddr, updateName);
                    fileUrl = string.Format(@"{0}/UpdateFiles/{1}", ossAddr, updateFileName);
                }
                else
                {
                    string ossAddress = string.IsNullOrWhiteSpace(SysPara.ossAddress) ? "http://" + url : SysPara.ossAddress; 
                    url = string.Format(@"{0}/NewUpdateFiles/{1}", ossAddress, updateName);
                    fileUrl = string.Format(@"{0}/UpdateFiles/{1}", ossAddress, updateFileName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }
        }

        /// <summary>
        /// 终极升级修改，将就正式工具升级修改
        /// </summary>
        public static void CopyBWUpdata()
        {
            // Overwrites BWUpdata.exe with BWUpdataNew.exe only when both files exist and the old
            // one reports one of the two listed FileVersion strings; any other version is left
            // alone. Paths use Environment.CurrentDirectory while CallUpdate uses
            // Application.StartupPath, and the two match only when the process starts in its own
            // folder.
            try
            {
                //获取当前目录BWUpdataNew.exe文件是否存在，如果存在再继续，不存在则继续按原有方式
                string newFile = System.Environment.CurrentDirectory + "\\BWUpdataNew.exe";
                string oldFile = System.Environment.CurrentDirectory + "\\BWUpdata.exe";
                //如果存在则再获取BWUpdata版本号，且版本号在1.0.23.1218及1.0.0.5时替换文件
                //如果不是上述版本则说明已经成为终极升级文件则直接启动使用
                if (File.Exists(newFile) && File.Exists(oldFile))
                {
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(oldFile);
                    string ver = info.FileVersion;
                    // A file without version info yields a null FileVersion, which matches neither
                    // string, so nothing is copied.
                    if (ver == "1.0.0.5" || ver == "1.0.23.1218")//目前用的BWUpdata版本升级文件地址除了用域名还有直接写ip的版本号
                    {
                        // This has to happen before CallUpdate starts BWUpdata.exe, because
                        // Windows will not overwrite a running executable; a locked file or access
                        // error lands in the catch and is only logged.
                        File.Copy(newFile, oldFile, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }
        }
        /// <summary>
        /// 调用更新自动更新包
        /// </summary>
        /// <param name="url">地址</param>
        public static void CallUpdate(string url)
        {
            try
            {
                // Existence is checked under Application.StartupPath, and the process is started
                // with that as its working directory so the relative FileName resolves there.
                string fileName = Application.StartupPath + @"\BWUpdata.exe";
                if (File.Exists(fileName))
                {
                    Process p = new Process();
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.WorkingDirectory = Application.StartupPath;
                    p.StartInfo.FileName = "BWUpdata.exe";
                    Log.WriteDebug("新升级url:" + url);
                    // The argument string is "-" + url + " -auto", e.g. url
                    // "B/NewUpdateFiles/UpdateNew" gives "-B/NewUpdateFiles/UpdateNew -auto"; the
                    // url is not quoted, so a space in it splits the argument.
                    p.StartInfo.Arguments = "-" + url + " -auto";

                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p.Start();
                    // This blocks the calling thread until the updater exits; if that thread is
                    // the UI thread, the UI does not respond meanwhile.
                    p.WaitForExit();
                }
                else
                {
                    // Without the updater the application cannot continue; it shows a message and
                    // ends the process with exit code 0. Any exception while starting the updater
                    // also ends the process.
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！", "", false);
                    Environment.Exit(0);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(LoadingHelper), e);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!", "", false);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 威支付升级
        /// </summary>
        public static void VPayUpdateEx()
        {
            string updExe = "VPUpdate.exe";
            string updPath = Path.Combine(Application.StartupPath, updExe);
            // The file check is outside the try: a missing updater is only logged and the method
            // returns quietly, with no message or exit.
            if (!File.Exists(updPath))
            {
                Log.Debug("威支付升级程序不存在");
                return;
            }
            try
            {
                // The arguments are fixed: a download base prefixed with "-" and a pre-download
                // switch, built the same way as in CallUpdate.
                string param = "-http://res1.pos-vendor.example/down/bwvpaysdk_service/ -update_pre_download";
                Log.Debug(updPath + " " + param);

                Process p = new Process();
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.WorkingDirectory = Application.StartupPath;
                p.StartInfo.FileName = updExe;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.Arguments = param;
                p.Start();
                // The call blocks until the updater exits. Start and wait errors are logged by
                // message only and are not rethrown.
                p.WaitForExit();
                p.Dispose();
            }
            catch (Exception ex)
            {
                Log.Debug("威支付升级异常。" + ex.Message);
            }
        }

        /// <summary>
        /// Launches fileName from CurProc.AppDir without waiting and does nothing if the file is
        /// missing. Arguments are "ver,localVer name target", e.g. ver "2.1", localVer "2.0", name
        /// "POS" gives "2.1,2.0 POS " plus the target.
        /// </summary>
        public static void StartProcess(string fileName, string ver, string name, string localVer)
        {
            string dir = CurProc.AppDir;

            if (System.IO.File.Exists(Path.Combine(dir, fileName)))
            {
                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
                info.WorkingDirectory = dir;
                string url = SysPara.svrAddr;
                // The target is SysPara.srvUpdateFile when it is non-empty, otherwise
                // SysPara.srvUpdate (loaded from "srvUpdata" in LoadSetting).
                if (!string.IsNullOrEmpty(SysPara.srvUpdateFile) && SysPara.srvUpdateFile != "")
                    info.Arguments = ver + "," + localVer + " " + name + " " + SysPara.srvUpdateFile;
                else
                    info.Arguments = ver + "," + localVer + " " + name + " " + SysPara.srvUpdate;
                info.FileName = fileName;
                System.Diagnostics.Process.Start(info);
            }
        }

        /// <summary>
        /// 本地库升级
        /// </summary>
        public static bool Upgrade()
        {
            // Returns true only when Updata finishes without throwing; on failure the error is
            // logged, the user sees a message box, and false is returned.
            bool result = false;
            try
            {
                BLL.BizUpgrade bll = new BLL.BizUpgrade();
                bll.Updata();
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
                MessageBox.Show("本地库升级失败，请重试！");
            }

            return result;
        }

        public static Model.Result GetSysVer()
        {
            // Starts from a new Result, so a failed call gives the caller a default Result instead
            // of null.
            Model.Result result = new Result();
            try
            {
                Log.WriteDebug("=================开始检测网络2=================");
                string exeName = GetExeName();
                result = PosProxy.GetSysVer(exeName);
                Log.WriteDebug("检测网络结果为:" + result.bResult.ToStringEx());
                Log.WriteDebug("=================结束检测网络2=================");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }
            return result;
        }


        public static string GetExeName()
        {
            // Strips ".vshost" and ".exe" so a debugger-hosted run maps to the same name, e.g.
            // "App.vshost.exe" becomes "App". Replace removes these substrings wherever they occur
            // in the name.
            return CurProc.ModuleName.Replace(".vshost", "").Replace(".exe", "");
        }

        /// <summary>
        /// Returns true only when TestNet reports success within the time limit; a timeout or any
        /// error gives false.
        /// </summary>
        public static bool IsTestNet()
        {
            bool ReVal = false;
            try
            {
                // The limit is half of SysPara.LostNetTimeout, e.g. the default 10 gives 5, so
                // LoadSetting must have set it beforehand.
                ReVal = RunTimeout.RunTaskWithTimeout<bool>(TestNet, SysPara.LostNetTimeout / 2);
            }
            catch (AggregateException aggEx)
            {
                Log.WriteLog(typeof(LoadingHelper), "检测网络出错:错误信息为：" + aggEx.Flatten().InnerException.Message);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), "检测网络出错:错误信息为：" + ex.Message);
            }
            finally
            {
                // The finally block logs the result on every path, including timeouts and
                // failures.
                Log.WriteDebug(typeof(LoadingHelper), "检测网络结果为:" + ReVal.ToString());
            }

            return ReVal;
        }

        public static bool TestNet()
        {
            bool ReVal = false;
            try
            {
                // The chain stops at the first success: primary proxy, then the three alternate
                // services from config, then the backup set in TestNet_bak.
                ReVal = PosProxy.TestNet();
                if (!ReVal)
                {
                    string Service2 = LoadAppSettingDecrypt("Service2");
                    string Service3 = LoadAppSettingDecrypt("Service3");
                    string Service4 = LoadAppSettingDecrypt("Service4");
                    ReVal = BLL.BizCommon.TestNet(Service2, Service3, Service4);
                    if (!ReVal)
                    {
                        ReVal = TestNet_bak();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }

            return ReVal;
        }

        private static bool TestNet_bak()
        {
            bool ReVal = false;
            try
            {
                // SysPara.svrAddr is replaced with the backup address before the probe and keeps
                // that value whether or not the probe succeeds, so later readers such as
                // GetUpdateFile see the backup address.
                SysPara.svrAddr = LoadAppSettingDecrypt("Service_bak");
                ReVal = PosProxy.TestNet();
                if (!ReVal)
                {
                    string Service2 = LoadAppSettingDecrypt("Service2_bak");
                    string Service3 = LoadAppSettingDecrypt("Service3_bak");
                    string Service4 = LoadAppSettingDecrypt("Service4_bak");
                    ReVal = BLL.BizCommon.TestNet(Service2, Service3, Service4);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }

            return ReVal;
        }


        /// <summary>
        /// 会员网络是否挂了
        /// </summary>
        /// <returns></returns>
        public static bool IsVipTimeout()
        {
            // Returns true when the member network answered within half of LostNetTimeout, false
            // on timeout or error, even though the name reads the other way.
            bool ReVal = false;
            try
            {
                ReVal = RunTimeout.RunTaskWithTimeout<bool>(TestVipNet, SysPara.LostNetTimeout / 2);
            }
            catch (AggregateException aggEx)
            {
                Log.WriteLog(typeof(LoadingHelper), "检测会员网络出错:错误信息为：" + aggEx.Flatten().InnerException.Message);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), "检测会员网络出错:错误信息为：" + ex.Message);
            }
            finally
            {
                Log.WriteDebug(typeof(LoadingHelper), "检测会员网络结果为:" + ReVal.ToStringEx());
            }

            return ReVal;
        }

        /// <summary>
        ///  测试会员网络
        /// </summary> 
        public static bool TestVipNet()
        {
            bool ReVal = false;
            try
            {
                // This follows the same order as TestNet, with member-service keys: the proxy
                // probe, then VipService2 to VipService4, then the backup set.
                ReVal = PosProxy.TestVipNet();
                if (!ReVal)
                {
                    string Service2 = LoadAppSettingDecrypt("VipService2");
                    string Service3 = LoadAppSettingDecrypt("VipService3");
                    string Service4 = LoadAppSettingDecrypt("VipService4");
                    ReVal = BLL.BizCommon.TestVipNet(Service2, Service3, Service4);

                    if (!ReVal)
                    {
                        ReVal = TestVipNet_bak();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }

            return ReVal;
        }

        private static bool TestVipNet_bak()
        {
            bool ReVal = false;
            try
            {
                // SysPara.vipAddr stays set to the backup member address after this call, whatever
                // the result.
                SysPara.vipAddr = LoadAppSettingDecrypt("VipService_bak");
                ReVal = PosProxy.TestVipNet();
                if (!ReVal)
                {
                    string Service2 = LoadAppSettingDecrypt("VipService2_bak");
                    string Service3 = LoadAppSettingDecrypt("VipService3_bak");
                    string Service4 = LoadAppSettingDecrypt("VipService4_bak");
                    ReVal = BLL.BizCommon.TestVipNet(Service2, Service3, Service4);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }

            return ReVal;
        }


        public static bool IsSqb()
        {
            bool ReVal = false;
            try
            {
                // Reads loginsqb.ini from the current directory. The result is true only when
                // section CONFIG, key IsSQB is exactly "1"; a missing file or key gives false.
                string FilePath = System.Environment.CurrentDirectory + "\\loginsqb.ini";
                if (System.IO.File.Exists(FilePath))
                {
                    IniFile iniFile = new IniFile(FilePath);
                    ReVal = iniFile.IniReadValue("CONFIG", "IsSQB", "") == "1";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }
            return ReVal;
        }

        /// <summary>
        /// 加载配置到系统变量中，近客户端使用
        /// </summary>

        public static void LoadSetting()
        {
            try
            {
                // Address-type keys go through LoadAppSettingDecrypt and are stored as decrypted
                // text. Flag keys are read plain and compared by exact, case-sensitive string, so
                // "True" or "TRUE" count as false.
                SysPara.hostAddr = LoadAppSettingDecrypt("SerHost", string.Empty);
                SysPara.svrAddr = LoadAppSettingDecrypt("Service", string.Empty);
                SysPara.vipAddr = LoadAppSettingDecrypt("VipService", string.Empty);
                SysPara.shopAddr = LoadAppSettingDecrypt("SrvShop", string.Empty);
                SysPara.ossAddress = LoadAppSettingDecrypt("ossAddress", string.Empty);
                SysPara.IsNewUpdateType = LoadAppSetting("NewUpdateType", string.Empty) == "true";
                // trans_key is read without decryption; its default is used as-is when the key is
                // absent.
                SysPara.trans_key = LoadAppSetting("trans_key", "YOUR_TRANS_KEY");
                // When trans_url is absent, the default comes back and is not decrypted, because
                // LoadAppSettingDecrypt skips decryption for values equal to the default.
                SysPara.trans_url = LoadAppSettingDecrypt("trans_url", "http://update.pos-vendor.example:9006");
                SysPara.srvUpdate = LoadAppSettingDecrypt("srvUpdata", string.Empty);
                SysPara.srvBwGds = LoadAppSettingDecrypt("srvBwGds", string.Empty);
                SysPara.RecordLog = LoadAppSetting("RecordLog", string.Empty) == "true";
                SysPara.AllowMoreDeal = LoadAppSetting("AllowMoreDeal", string.Empty) == "true";
                SysPara.Cookies = LoadAppSetting("Cookies", string.Empty) == "1";
                // downloadall defaults to "1", so a missing key means true, unlike the other
                // flags, which default to false.
                SysPara.DownLoadAll = LoadAppSetting("downloadall", "1") == "1";
                SqliteLog.TestDB = LoadAppSetting("TestDB", "0") == "1";
                // This inner try swallows every error from addConfig.xml, including a missing
                // Config/srvBwGdsNew node (SelectSingleNode returns null) or a failed decrypt, and
                // leaves SysPara.srvBwGdsNew unchanged.
                try
                {
                    //--新加的，从另外一个文件读取的
                    string addFilePath = System.Environment.CurrentDirectory + "\\addConfig.xml";
                    if (System.IO.File.Exists(addFilePath))
                    {
                        XmlDocument Document = new XmlDocument();
                        Document.Load(addFilePath);
                        SysPara.srvBwGdsNew = EncryptUtil.Decrypt(Document.SelectSingleNode("Config/srvBwGdsNew").InnerText.Trim()).ToStringEx(false);
                    }
                }
                catch { }
                // The timeout is resolved as follows: "0" gives 10; an absent or non-numeric value
                // fails TryParse and gives 10; any other integer is used as-is, e.g. "20" gives
                // 20, and TryParse also accepts negatives such as "-5".
                string ReVal = LoadAppSetting("LostNetTimeout", string.Empty);
                if (ReVal.ToStringEx(true) != "0")
                {
                    int NewVal;
                    if (int.TryParse(ReVal, out NewVal))
                    {
                        SysPara.LostNetTimeout = NewVal;
                    }
                    else
                    {
                        SysPara.LostNetTimeout = 10;
                    }
                }
                else
                {
                    SysPara.LostNetTimeout = 10;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }
            finally
            {
                // The finally block logs every loaded value even after a failure. trans_key is
                // masked when non-empty, while the addresses appear in the log in decrypted form.
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.hostAddr:" + SysPara.hostAddr);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.svrAddr:" + SysPara.svrAddr);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.vipAddr:" + SysPara.vipAddr);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.shopAddr:" + SysPara.shopAddr);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.IsNewUpdateType:" + SysPara.IsNewUpdateType.ToString());
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.trans_key:" + (string.IsNullOrEmpty(SysPara.trans_key) ? string.Empty : "******"));
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.trans_url:" + SysPara.trans_url);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.srvUpdate:" + SysPara.srvUpdate);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.srvBwGds:" + SysPara.srvBwGds);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.RecordLog:" + SysPara.RecordLog.ToString());
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.AllowMoreDeal:" + SysPara.AllowMoreDeal.ToString());
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.srvBwGdsNew:" + SysPara.srvBwGdsNew);
                Log.WriteDebug(typeof(LoadingHelper), "SysPara.LostNetTimeout:" + SysPara.LostNetTimeout.ToString());
            }
        }

        /// <summary>
        /// Decrypts only a value that is non-blank and differs, ignoring case, from defaultValue.
        /// An absent key's default and a configured value equal to the default are both returned as
        /// plain text. If Decrypt throws, the raw encrypted text from config is returned.
        /// </summary>
        private static string LoadAppSettingDecrypt(string key, string defaultValue = "")
        {
            string ReVal = string.Empty;
            try
            {
                ReVal = LoadAppSetting(key, defaultValue);
                if (ReVal.ToStringEx(true) != "")
                {
                    if (ReVal.ToUpper() != defaultValue.ToStringEx(true).ToUpper())
                        ReVal = EncryptUtil.Decrypt(ReVal);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
            }

            return ReVal;
        }

        /// <summary>
        /// 加载AppSetting文件给SysPara的类进行加载
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private static string LoadAppSetting(string key, string defaultValue = "")
        {
            string ReVal = string.Empty;
            try
            {
                // The AllKeys check uses case-sensitive ==, although the AppSettings indexer
                // itself ignores case, so a key spelled with different case falls to the default.
                // A key that is present with an empty value returns that empty value, not the
                // default.
                if (Array.Exists(ConfigurationManager.AppSettings.AllKeys, p => p == key))
                {
                    ReVal = ConfigurationManager.AppSettings[key];
                }
                else
                    ReVal = defaultValue.ToStringEx(true) == "" ? string.Empty : defaultValue;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadingHelper), ex);
                // If reading the configuration throws, for example from a malformed config file,
                // the error is logged and the same default rule applies.
                ReVal = defaultValue.ToStringEx(true) == "" ? string.Empty : defaultValue;
            }
            return ReVal;
        }
    }
}
