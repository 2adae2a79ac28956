/*
 * Shows a splash form while a background STA thread reads connection and update settings from the
 * app config and probes the VIP and POS services, trying primary and then backup address lists. It
 * then upgrades the local database and chooses the login form, an offline login, or an update
 * flow. If the POS probe fails, the thread shows an offline-login button and stays in RetryNet,
 * probing once a second until the network answers or the button is pressed. Most results pass
 * through static SysPara fields, which the probes overwrite as they try each address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Specialized;

namespace MILELOR.Cloud.POS
{
    public class FrmLoading : FrmBase
    {
        /// <summary>
        /// Worker that runs InitializeInfo. BrokenNetFrmLogin aborts it, waits for it to die and
        /// sets it to null, so a later call to that method does nothing.
        /// </summary>
        private Thread loadThread;
        /// <summary>
        /// Set by the offline-login button. RetryNet checks it after each failed probe so it can
        /// leave its retry loop.
        /// </summary>
        private bool isLostNetClick = false;

        private Panel panel1;
        private Label label2;
        private PictureBox pictureBox2;
        private Label label1;
        private Label lblVer;
        private PictureBox pictureBox1;
        private Bntex btnIsLostNet;
        private IContainer components = null;

        /// <summary>
        /// Shared singleton. InitializeInfo stores the softid string here, and ExecuteUpdateApp and
        /// RetryNet read it back later.
        /// </summary>
        protected PreSysPara preSysPara
        {
            get { return PreSysPara.Instance; }
        }

        public FrmLoading()
        {
            InitializeComponent();
            // The worker thread sets control properties such as btnIsLostNet.Visible and uses this
            // form as the owner of dialogs. This turns off the debug-time check that would throw
            // on that cross-thread access.
            CheckForIllegalCrossThreadCalls = false;
            // These style flags make WinForms paint the form itself into an off-screen buffer,
            // which avoids flicker over the stretched background image.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);

        }

        private void FrmLoading_Load(object sender, EventArgs e)
        {
            // The local version goes into lblVer first, because ExecuteUpdateApp and RetryNet
            // later parse lblVer.Text with new Version(...). The label must therefore hold a
            // parseable version string.
            SysPara.LocalVer = BizUpdateApp.BizGetLocalVer();
            lblVer.Text = SysPara.LocalVer;
            loadThread = new
                Thread(delegate()
                {
                    InitializeInfo();
                });
            // As a background thread, it does not keep the process alive after the UI thread ends.
            loadThread.IsBackground = true;
            // The thread shows modal forms and message boxes itself, and WinForms requires a
            // single-threaded apartment for those.
            loadThread.SetApartmentState(ApartmentState.STA);
            LoadThreadStart();
        }

        /// <summary>
        /// ExecuteUpdateStrategy reads the result as follows: 1 means an update is available, -1
        /// means the check failed, and any other value goes straight to login.
        /// </summary>
        [DllImport("BWCheckUpdate.dll")]
        public static extern Int32 CheckUpdate(String aUrl, String aPath);

        /// <summary>
        /// Returns false after logging the error and telling the user. Both callers then return at
        /// once, which ends the loading flow without any login form.
        /// </summary>
        private bool Upgrade()
        {
            bool bResult = false;
            try
            {
                BizUpgrade bizUpgrade = new BizUpgrade();
                bizUpgrade.Updata();
                bResult = true;

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show("本地库升级失败，请重试！");
            }
            return bResult;
        }

        /// <summary>
        /// A missing key gives an empty string. Otherwise the value is decrypted unless bDecrypt is
        /// false. A failure while reading or decrypting is logged and also gives an empty string,
        /// so callers cannot tell a missing key from a bad value.
        /// </summary>
        private string GetAppSetting(NameValueCollection appSettings, string strKey, bool bDecrypt = true)
        {
            if (!appSettings.AllKeys.Contains(strKey)) return string.Empty;
            try
            {
                string strValue = appSettings[strKey].ToStringEx();
                if (!bDecrypt) return strValue;
                string strValueNew = EncryptUtil.Decrypt(strValue);
                return strValueNew;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// First collects, in key order, every key whose decrypted value is non-empty. It then
        /// writes each address into SysPara.vipAddr or SysPara.svrAddr and probes it, stopping at
        /// the first success, so the working address stays in SysPara. If every probe fails,
        /// SysPara keeps the last address tried. If no keys were found, it returns false and
        /// SysPara is left untouched.
        /// </summary>
        private bool TestNetEx(bool bVip, string[] urlKeys, string description)
        {
            var appSettings = System.Configuration.ConfigurationManager.AppSettings;
            var findAddrs = new List<KeyValuePair<string, string>>();
            for (int ii = 0; ii < urlKeys.Length; ii++)
            {
                var add = GetAppSetting(appSettings, urlKeys[ii]);
                if (!string.IsNullOrEmpty(add)) findAddrs.Add(new KeyValuePair<string, string>(urlKeys[ii], add));
            }
            bool isValid = false;
            //choose the first new address
            var count = findAddrs.Count;
            for (int i = 0; i < count; i++)
            {
                var address = findAddrs[i];
                var url = address.Value;
                // n is the 1-based position among the addresses found, not the number in the key.
                // For example, if only Service and Service3 exist, the second attempt is logged as
                // number 2 with key Service3.
                var n = i + 1;
                if (bVip)
                {
                    SysPara.vipAddr = url;
                    isValid = PosProxy.TestVipNet();
                }
                else
                {
                    SysPara.svrAddr = url;
                    isValid = PosProxy.TestNet();
                }
                if (!isValid)
                {
                    var msg = string.Format("{0}{1}({2})连接失败", description, n, address.Key);
                    // The "trying next" suffix is added only when another address remains. On the
                    // last failure the log line just reports that one.
                    if (i < count - 1)
                        msg = string.Format("{0}，尝试连接{1}{2}({3})!", msg, description, n + 1, findAddrs[i + 1].Key);
                    Log.Error(msg);
                }
                else break;
            }
            return isValid;
        }

        /// <summary>
        /// 网络测试
        /// </summary>
        private bool TestNet()
        {
            // All primary POS addresses are tried before any backup address. The first one that
            // answers stays in SysPara.svrAddr.
            string[] urls = new[] { "Service", "Service2", "Service3", "Service4" };
            bool result = TestNetEx(false, urls, "POS服务");
            if (result) return result;
            else
            {
                string[] urls2 = new[] { "Service_bak", "Service2_bak", "Service3_bak", "Service4_bak" };
                result = TestNetEx(false, urls2, "备用POS服务");
                return result;
            }
        }

        /// <summary>
        /// 原来的
        /// </summary>
        public bool TestNetOld(string Service2, string Service3, string Service4)
        {
            // Probes whatever SysPara.svrAddr holds right now, before falling back to the numbered
            // addresses and then the backup set.
            bool result = PosProxy.TestNet();
            if (result) return true;
            else
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;
                string key2 = GetAppSetting(appSettings, "Service2");
                string key3 = GetAppSetting(appSettings, "Service3");
                string key4 = GetAppSetting(appSettings, "Service4");
                result = BizCommon.TestNet(key2, key3, key4);
                if (!result) result = TestNet_bak(appSettings);
                return result;
            }
        }

        private bool TestNet_bak(NameValueCollection appSettings)
        {
            // Overwrites svrAddr with the first backup address before probing. If that key is
            // missing or unreadable, this is an empty string.
            SysPara.svrAddr = GetAppSetting(appSettings, "Service_bak");
            bool result = PosProxy.TestNet();
            if (result) return true;
            else
            {
                string key2 = GetAppSetting(appSettings, "Service2_bak");
                string key3 = GetAppSetting(appSettings, "Service3_bak");
                string key4 = GetAppSetting(appSettings, "Service4_bak");
                result = BizCommon.TestNet(key2, key3, key4);
                return result;
            }
        }

        private bool TestVipNet()
        {
            // Same primary-then-backup order as TestNet, but it fills SysPara.vipAddr and uses the
            // VIP probe.
            string[] urls = new[] { "VipService", "VipService2", "VipService3" ,"VipService4"};
            bool result = TestNetEx(true, urls, "VIP服务");
            if (result) return result;
            else
            {
                string[] urls2 = new[] { "VipService_bak", "VipService2_bak", "VipService3_bak", "VipService4_bak" };
                result = TestNetEx(true, urls2, "备用VIP服务");
                return result;
            }
        }

        private bool TestVipNetOld()
        {
            var appSettings = System.Configuration.ConfigurationManager.AppSettings;
            // Probes the current SysPara.vipAddr first, then the numbered VIP addresses, then the
            // backup set.
            bool result = PosProxy.TestVipNet();
            if (result) return true;
            else
            {
                string key2 = GetAppSetting(appSettings, "VipService2");
                string key3 = GetAppSetting(appSettings, "VipService3");
                string key4 = GetAppSetting(appSettings, "VipService4");
                result = BizCommon.TestVipNet(key2, key3, key4);
                if (!result) result = TestVipNet_bak(appSettings);
                return result;
            }
        }

        private bool TestVipNet_bak(NameValueCollection appSettings)
        {
            // Replaces vipAddr with the first backup VIP address, empty if missing, before the
            // probe.
            SysPara.vipAddr = GetAppSetting(appSettings, "VipService_bak");
            bool result = PosProxy.TestVipNet();
            if (result) return true;
            else
            {
                string key2 = GetAppSetting(appSettings, "VipService2_bak");
                string key3 = GetAppSetting(appSettings, "VipService3_bak");
                string key4 = GetAppSetting(appSettings, "VipService4_bak");
                result = BizCommon.TestVipNet(key2, key3, key4);
                return result;
            }
        }

        /// <summary>
        /// Runs on loadThread. The order matters: settings are read first, because the probes
        /// depend on LostNetTimeout and on the addresses. Next come softid and the local database
        /// upgrade, and only then the update strategy. Any exception ends in an error message and
        /// the login form.
        /// </summary>
        private void InitializeInfo()
        {
            try
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;
                // Used later to keep the splash up for at least a second. For example, if loading
                // took 0.3 s, it sleeps 1000 ms more.
                DateTime starTime = DateTime.Now;
                SysPara.hostAddr = GetAppSetting(appSettings, "SerHost");
                // These are the primary addresses. The probes below may replace them with
                // whichever configured address answers.
                SysPara.svrAddr = GetAppSetting(appSettings, "Service");
                SysPara.vipAddr = GetAppSetting(appSettings, "VipService");
                SysPara.shopAddr = GetAppSetting(appSettings, "SrvShop");
                var ossAddress = GetAppSetting(appSettings, "ossAddress");
                try
                {
                    SysPara.srvUpdate = GetAppSetting(appSettings, "srvUpdata");
                }
                catch (Exception ex)
                {
                    Log.Error("读取srvUpdata出错。", ex);
                }

                try
                {
                    // Read without decryption. Only the exact lowercase text "true" turns on the
                    // new update path, so "True" or "1" leave it off.
                    SysPara.IsNewUpdateType = GetAppSetting(appSettings, "NewUpdateType", false) == "true";
                }
                catch (Exception ex)
                {
                    SysPara.IsNewUpdateType = false;
                    Log.Error("读取新升级类型出错。", ex);
                }

                // This default stays unless the setting is present and not blank. Unlike most
                // settings, this one is read without decryption.
                SysPara.trans_key = "YOUR_TRANS_KEY";
                try
                {
                    string trans_key = GetAppSetting(appSettings, "trans_key", false);
                    if (!string.IsNullOrEmpty(trans_key) && trans_key.Trim() != "")
                    {
                        SysPara.trans_key = trans_key;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("读取上传营运平台的AES密钥出错。", ex);
                }

                // Default upload address. It is replaced only by a non-blank, decrypted setting.
                SysPara.trans_url = "http://update.example:9006";//默认
                try
                {
                    string trans_url = GetAppSetting(appSettings, "trans_url");
                    if (!string.IsNullOrEmpty(trans_url) && trans_url.Trim() != "")
                    {
                        SysPara.trans_url = trans_url;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("读取营运平台上传地址出错。", ex);
                }
                try
                {
                    SysPara.srvBwGds = GetAppSetting(appSettings, "srvBwGds");
                }
                catch (Exception ex)
                {
                    Log.Error("读取srvBwGds出错。", ex);
                }

                try
                {
                    // Read undecrypted. A missing, blank or "0" value sets 10. A value that parses
                    // replaces it. Any other text leaves SysPara.LostNetTimeout as it was.
                    string lostNetTimeout = GetAppSetting(appSettings, "LostNetTimeout", false);
                    if (!string.IsNullOrEmpty(lostNetTimeout) && lostNetTimeout.Trim() != "" && lostNetTimeout.Trim() != "0")
                    {
                        int timeout = 0;
                        if (int.TryParse(lostNetTimeout, out timeout))
                        {
                            SysPara.LostNetTimeout = timeout;
                        }
                    }
                    else
                        SysPara.LostNetTimeout = 10;
                }
                catch (Exception ex)
                {
                    Log.Error("读取联网超时设置出错。", ex);
                }

                bool isSQB = false;
                // The file is looked up in the current working directory, not the exe folder.
                // IsSQB=1 in the CONFIG section makes ShowLogin use the alternate login form.
                string loginIni = Environment.CurrentDirectory + @"\loginsqb.ini";
                if (File.Exists(loginIni))
                {
                    IniFile Login = new IniFile(loginIni);
                    isSQB = Login.IniReadValue("CONFIG", "IsSQB", "") == "1";
                }

                Log.Debug("SysPara.hostAddr:" + SysPara.hostAddr + "\n" +
                   "SysPara.svrAddr:" + SysPara.svrAddr + "\n" +
                   "SysPara.shopAddr:" + SysPara.shopAddr);

                bool result = false;
                try
                {
                    // Each probe gets half of LostNetTimeout, using integer division: 10 gives 5
                    // and 7 gives 3. If the timeout helper throws, result stays false.
                    result = RunTimeout.RunTaskWithTimeout(TestVipNet, SysPara.LostNetTimeout / 2);
                }
                catch (AggregateException ex)
                {
                    // An AggregateException is logged at debug level with only its first inner
                    // message.
                    Log.Debug("检测会员网络出错:错误信息为：" + ex.Flatten().InnerException.Message);
                }
                catch (Exception ex)
                {
                    Log.Error("检测会员网络出错:", ex);
                }

                // The VIP result is only logged. Only result1, the POS probe, decides what happens
                // next.
                Log.Debug("检测会员网络结果为:" + result.ToStringEx());

                Log.Debug("=================开始检测网络1=================");

                bool result1 = false;
                try
                {
                    result1 = RunTimeout.RunTaskWithTimeout(TestNet, SysPara.LostNetTimeout / 2);
                }
                catch (AggregateException ex)
                {
                    Log.Debug("检测网络出错:错误信息为：" + ex.Flatten().InnerException.Message);
                }
                catch (Exception ex)
                {
                    Log.Error("检测网络出错:错误信息为：", ex);
                }

                Log.Debug("检测网络结果为:" + result1.ToStringEx());
                Log.Debug("=================结束检测网络1=================");

                // softid is kept both as a string in preSysPara and as an int in SysPara. Later
                // GetOSSAddress calls take the string form.
                var softid = BizSysParam.GetValue(SysIds.pre_softid);
                preSysPara.softid = softid;
                SysPara.softid = softid.ToIntEx();
                // The local settings load afresh at their first read, once the login has set the branch whose they are.
                BizLocalSystem.RefreshIndex = 0;
                // On POS probe failure, the offline button is shown, marshalled to the UI thread
                // when needed. This worker then blocks inside RetryNet, which takes over the rest
                // of the flow.
                if (!result1)
                {
                    if (btnIsLostNet.InvokeRequired)
                    {
                        btnIsLostNet.Invoke(new ThreadStart(() => { btnIsLostNet.Visible = true; }));
                    }
                    else
                        btnIsLostNet.Visible = true;

                    RetryNet();
                    return;
                }

                Log.Debug("=================开始检测网络2=================");
                // Strips ".vshost" and ".exe" from the module name; for example, Foo.vshost.exe
                // becomes Foo. The same name is used for the server version query and to pick the
                // update folder below.
                var exeName = CurProc.ModuleName.Replace(".vshost", "").Replace(".exe", "");
                // bResult tells whether the server answered the version query. oResult is read
                // later as a comma-separated "version,extra" string.
                var retUpdate = PosProxy.GetSysVer(exeName);
                Log.Debug("检测网络结果为:" + retUpdate.bResult.ToStringEx());
                Log.Debug("=================结束检测网络2=================");

                // The local database upgrade always runs before any login or update, and a failure
                // stops the flow here.
                if (!Upgrade())
                {
                    return;
                }

                DateTime endTime = DateTime.Now;
                TimeSpan loadTime = endTime - starTime;
                if (loadTime.TotalSeconds < 1)
                {
                    Thread.Sleep(1000);
                }

                // The probe succeeded, but the version query failed. Offline login is shown
                // modally from this worker thread.
                if (!retUpdate.bResult)
                {
                    MessageBoxEx.Show(this, "程序无法连接到服务器，进入断网销售!");
                    FrmLogin login = new FrmLogin(this);
                    login.ShowDialog();
                    return;
                }

                Uri uri = new Uri(SysPara.svrAddr);
                string updateUrl = uri.Authority;

                string filePath = string.Empty;
                string updateResourceUrl = string.Empty;
                string orgFileName = string.Empty;
                if (SysPara.IsNewUpdateType)
                {
                    // Each known executable maps to its own folder and archive, and any other name
                    // uses UpdateNew and Update.rar.
                    switch (exeName)
                    {
                        case "MILELOR.Cloud.POS.Food":
                            filePath = "Update_FoodNew";
                            orgFileName = "UpdateFood.rar";
                            break;
                        case "MILELOR.Cloud.POS.Produce":
                            filePath = "Update_ProduceNew";
                            orgFileName = "UpdateProduce.rar";
                            break;
                        case "MILELOR.Cloud.POS.SelfSrv":
                            filePath = "Update_SelfSrvNew";
                            orgFileName = "UpdateSelfSrv.rar";
                            break;
                        case "MILELOR.Printer":
                            filePath = "Update_PrinterNew";
                            orgFileName = "UpdatePrinter.rar";
                            break;
                        case "MILELOR.Cloud.POS.Clothing":
                            filePath = "Update_ClothingNew";
                            orgFileName = "UpdateClothing.rar";
                            break;
                        case "MILELOR.Cloud.POS.Farm":
                            filePath = "Update_FarmNew";
                            orgFileName = "UpdateFarm.rar";
                            break;
                        case "MILELOR.Cloud.POS.MotherInfant":
                            filePath = "Update_MotherInfantNew";
                            orgFileName = "UpdateMotherInfant.rar";
                            break;
                        case "MILELOR.Cloud.POS.Weigh":
                            filePath = "Update_WeghitNew";
                            orgFileName = "UpdateWeghit.rar";
                            break;
                        case "MILELOR.Cloud.POS.JS":
                            filePath = "Update_JSNew";
                            orgFileName = "UpdateJS.rar";
                            break;
                        case "MILELOR.Cloud.POS.Baking":
                            filePath = "Update_BakingNew";
                            orgFileName = "UpdateBaking.rar";
                            break;
                        case "MILELOR.Cloud.POS.SelfCash":
                            filePath = "Update_SelfCashNew";
                            orgFileName = "UpdateSelfCash.rar";
                            break;
                        default:
                            filePath = "UpdateNew";
                            orgFileName = "Update.rar";
                            break;
                    }

                    string ossUrl = BizSysParam.GetOSSAddress(softid);
                    Log.Debug("oss地址:" + ossUrl);
                    string realUpdateUrl = string.IsNullOrWhiteSpace(ossUrl) ? "http://" + updateUrl : ossUrl;
                    updateUrl = realUpdateUrl + "/NewUpdateFiles/" + filePath;
                    // The archive URL goes to ExecuteUpdateStrategy as its filePath argument,
                    // which passes it on to the download form.
                    updateResourceUrl = realUpdateUrl + "/UpdateFiles/" + orgFileName;

                    Log.Debug("ossurl\n" + updateUrl + "\n" + updateResourceUrl);
                }

                // With None, login is shown whatever the versions are. Force and every other
                // strategy go to the new or old update path, chosen by IsNewUpdateType.
                var strategy = new UpdateService().GetUpdateStrategy();
                switch (strategy)
                {
                    case UpdateStrategy.None:
                        Log.Debug("升级策略：不提醒不控制");
                        ShowLogin(isSQB);
                        break;
                    case UpdateStrategy.Force:
                        Log.Debug("升级策略：强制升级");
                        if (SysPara.IsNewUpdateType)
                        {
                            ExecuteUpdateStrategy(strategy, exeName, isSQB, updateUrl, updateResourceUrl);
                        }
                        else
                        {
                            ExecuteUpdateApp(strategy, exeName, isSQB, retUpdate);
                        }
                        break;
                    default:
                        Log.Debug("升级策略：只提醒不强制");
                        if (SysPara.IsNewUpdateType)
                        {
                            ExecuteUpdateStrategy(strategy, exeName, isSQB, updateUrl, updateResourceUrl);
                        }
                        else
                        {
                            ExecuteUpdateApp(strategy, exeName, isSQB, retUpdate);
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                Log.Error(e);
                // BrokenNetFrmLogin aborts this thread, and that method shows the offline login
                // itself, so no error dialog is shown for a ThreadAbortException.
                if (!(e is ThreadAbortException))
                {
                    MessageBoxEx.Show(this, "程序加载出错：" + e.Message);
                    FrmLogin login = new FrmLogin(this);
                    login.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The native check compares against updateUrl and the startup folder. When an update
        /// exists, the form is hidden; Force then runs the external updater and waits for it, and
        /// any other strategy opens the optional download form. A result of -1 shows a failure
        /// notice before login, and any other result goes straight to login.
        /// </summary>
        private void ExecuteUpdateStrategy(UpdateStrategy strategy, string exeName, bool isSqb, string updateUrl, string filePath)
        {
            var result = CheckUpdate(updateUrl, Application.StartupPath);
            if (result == 1)
            {
                this.Hide();
                if (strategy == UpdateStrategy.None) return;
                if (strategy == UpdateStrategy.Force)
                {
                    CallUpdate(updateUrl);
                }
                else
                {
                    //可选升级
                    var uploadFrm = new FrmDownLoadUpdate("", "", exeName, true, updateUrl, filePath);
                    uploadFrm.ShowDialog();
                }
            }
            else if (result == -1)
            {
                MessageBoxEx.Show("版本自动检查更新失败！");
                ShowLogin(isSqb);
            }
            else ShowLogin(isSqb);
        }

        private void ExecuteUpdateApp(UpdateStrategy strategy, string exeName, bool isSqb, Result retUpdate)
        {
            string softid = preSysPara.softid;
            SysPara.srvUpdateFile = BizSysParam.GetOSSAddress(softid);
            var sVer = retUpdate.oResult.ToStringEx();
            if (string.IsNullOrWhiteSpace(sVer)) sVer = "1.0.0.1";
            Log.Debug("sVer:" + sVer);
            var tVer = sVer.Split(',');
            if (tVer.Length <= 1)
            {
                ShowLogin(isSqb);
            }
            else
            {
                // A malformed version string makes the Version constructor throw, and the
                // exception reaches InitializeInfo's catch.
                var verServer = new Version(tVer[0]);
                //程序版本
                var verLocal = new Version(lblVer.Text);

                if (verServer <= verLocal)
                {
                    ShowLogin(isSqb);
                }
                else
                {
                    // The second comma field goes to BizUpdateApp.UpUpdateSoft before the form
                    // hides.
                    BizUpdateApp.UpUpdateSoft(tVer[1]);
                    Hide();
                    //如果不提醒不控制，则忽略检查升级
                    if (strategy == UpdateStrategy.None) return;
                    if (strategy == UpdateStrategy.Force || (verServer.Major > verLocal.Major || verServer.Minor > verLocal.Minor))
                    {
                        StartProcess("BwUpDate.exe", verServer.ToStringEx(), exeName, verLocal.ToStringEx());
                    }
                    else
                    {
                        FrmDownLoadUpdate uploadFrm = new FrmDownLoadUpdate(verServer.ToStringEx(), verLocal.ToStringEx(), exeName, false, "", "");
                        uploadFrm.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 新的升级方式，调用BWUpdata.exe来升级
        /// </summary>
        private void CallUpdate(string url)
        {
            try
            {
                // The updater must sit in the startup folder. If it is missing, the user is told
                // and the whole process exits with code 0.
                string filePath = Application.StartupPath + @"\BWUpdata.exe";
                if (File.Exists(filePath))
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.WorkingDirectory = Application.StartupPath;
                    p.StartInfo.FileName = "BWUpdata.exe";
                    Log.Debug("新升级url:" + url);

                    p.StartInfo.Arguments = "-" + url + " -auto";

                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.Start();
                    // This blocks the calling worker thread until the updater ends. Any exception
                    // while starting it also closes the process.
                    p.WaitForExit();//等待调用程序结束  
                }
                else
                {
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！");
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!");
                Environment.Exit(0);
            }
        }

        private void ShowLogin(bool isSqb)
        {
            try
            {
                // Called from the worker, it re-enters itself on the UI thread. Invoke is
                // synchronous, so the worker waits until the modal login closes.
                if (InvokeRequired)
                {
                    Invoke(new ThreadStart(() => { ShowLogin(isSqb); }));
                }
                else
                {
                    // The alternate login hides this form first. The normal login is shown with
                    // this form passed to FrmLogin.
                    if (isSqb)
                    {
                        Hide();
                        FrmLoginSQBBG loginSQB = new FrmLoginSQBBG();
                        loginSQB.ShowDialog();
                    }
                    else
                    {
                        FrmLogin login = new FrmLogin(this);
                        login.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Runs on the worker after the first POS probe failed. Once TestNet succeeds, it repeats
        /// InitializeInfo's tail, but it always takes the old version-string update path, falls
        /// back to the ossAddress setting, and shows FrmLogin directly instead of going through
        /// ShowLogin.
        /// </summary>
        private void RetryNet()
        {
            try
            {
                DateTime timeRetryNet = DateTime.Now;
                //网络检测
                bool isNetOk = TestNet();
                // Each pass probes, sleeps one second, and then checks the offline flag. After a
                // click, the loop therefore exits within about one probe plus a second; the click
                // handler has already shown the login.
                while (!isNetOk)
                {
                    isNetOk = TestNet();
                    System.Threading.Thread.Sleep(1000);
                    if (isLostNetClick == true) return;
                }

                // Set directly from the worker thread, which relies on the cross-thread check
                // being off.
                btnIsLostNet.Visible = false;
                Log.Debug("=================开始检测网络2=================");
                // Uses CurProc.ExeName here, where InitializeInfo used ModuleName. The suffixes
                // are stripped the same way.
                var exeName = CurProc.ExeName.Replace(".vshost", "").Replace(".exe", "");
                var ossAddress = GetAppSetting(System.Configuration.ConfigurationManager.AppSettings, "ossAddress");
                var retUpdate = PosProxy.GetSysVer(exeName);
                Log.Debug("检测网络结果为:" + retUpdate.bResult.ToStringEx());
                Log.Debug("=================结束检测网络2=================");

                if (!Upgrade())
                {
                    return;
                }

                DateTime endTime = DateTime.Now;
                TimeSpan loadTime = endTime - timeRetryNet;
                if (loadTime.TotalSeconds < 1)
                {
                    Thread.Sleep(1000);
                }

                if (!retUpdate.bResult)
                {
                    MessageBoxEx.Show(this, "程序无法连接到服务器，进入断网销售!");
                    FrmLogin mFrmLogin = new FrmLogin(this);
                    mFrmLogin.ShowDialog();
                    return;
                }

                string softid = preSysPara.softid;

                string realUpdateUrl = BizSysParam.GetOSSAddress(softid);
                // Prefers the softid's OSS address and otherwise the configured ossAddress.
                // StartProcess passes this value to the updater.
                SysPara.srvUpdateFile = string.IsNullOrEmpty(realUpdateUrl) ? ossAddress : realUpdateUrl;
                var sVer = retUpdate.oResult.ToStringEx();
                if (string.IsNullOrWhiteSpace(sVer)) sVer = "1.0.0.1";
                Log.Debug("sVer:" + sVer);
                var tVer = sVer.Split(',');
                if (tVer.Length > 1)
                {
                    var verServer = new Version(tVer[0]); //程序更新版本
                    var verLocal = new Version(lblVer.Text); //程序版本

                    var strategy = new UpdateService().GetUpdateStrategy();
                    // Here Force and remind-only behave the same: a higher Major or Minor starts
                    // the external updater, and a smaller bump opens the download form. None or an
                    // equal or older server version goes to login.
                    if (verServer > verLocal && strategy != UpdateStrategy.None)
                    {
                        BizUpdateApp.UpUpdateSoft(tVer[1]);
                        this.Hide();
                        if (verServer.Major > verLocal.Major || verServer.Minor > verLocal.Minor)
                        {
                            StartProcess("BwUpDate.exe", verServer.ToStringEx(), exeName, verLocal.ToStringEx());
                        }
                        else
                        {
                            FrmDownLoadUpdate uploadFrm = new FrmDownLoadUpdate(verServer.ToStringEx(), verLocal.ToStringEx(),
                                                                                exeName, false, "", "");
                            uploadFrm.ShowDialog();
                        }
                    }
                    else
                    {
                        FrmLogin mFrmLogin = new FrmLogin(this);
                        mFrmLogin.ShowDialog();
                    }
                }
                else
                {
                    FrmLogin mFrmLogin = new FrmLogin(this);
                    mFrmLogin.ShowDialog();
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                if (!(e is ThreadAbortException))
                {
                    MessageBoxEx.Show(this, "程序加载出错：" + e.Message);
                    FrmLogin login = new FrmLogin(this);
                    login.ShowDialog();
                }
            }
        }

        void StartProcess(string fileName, string ver, string name, string localVer)
        {
            var path = CurProc.AppDir;
            if (!File.Exists(Path.Combine(path, fileName))) return;
            System.Diagnostics.ProcessStartInfo desktopProcess = new System.Diagnostics.ProcessStartInfo();
            desktopProcess.WorkingDirectory = path;
            if (!string.IsNullOrEmpty(SysPara.srvUpdateFile) && SysPara.srvUpdateFile != "")
                desktopProcess.Arguments = ver + "," + localVer + " " + name + " " + SysPara.srvUpdateFile;
            else
                desktopProcess.Arguments = ver + "," + localVer + " " + name + " " + SysPara.srvUpdate;
            desktopProcess.FileName = fileName;
            System.Diagnostics.Process.Start(desktopProcess);
        }

        private void LoadThreadStart()
        {
            // The only place the worker is started, called once from the Load handler.
            loadThread.Start();
        }

        /// <summary>
        /// Both branches do the same thing, from any thread. Exceptions from the abort and wait are
        /// logged, not rethrown.
        /// </summary>
        public void LoadThreadStop_BrokenNet()
        {
            try
            {
                if (panel1.InvokeRequired)
                {
                    BrokenNetFrmLogin();
                    return;
                }
                else
                {
                    BrokenNetFrmLogin();
                }
            }
            catch (Exception ex)
            {
                Log.Error("ThreadAbout Exception:", ex);
            }
        }

        private void pictureBox2_DoubleClick(object sender, EventArgs e)
        {
        }

        void BrokenNetFrmLogin()
        {
            // A null field means the worker was already stopped, so repeated calls return here.
            if (loadThread == null) return;
            loadThread.Abort();
            // Polls every 200 ms until the aborted thread has finished its catch block and ended,
            // then clears the field before showing offline login.
            while (loadThread.IsAlive)
            {
                System.Threading.Thread.Sleep(200);
            }

            if (loadThread.IsAlive) return;
            loadThread = null;
            MessageBoxEx.Show(this, "程序无法连接到服务器，进入断网销售");
            FrmLogin mFrmLogin = new FrmLogin(this);
            mFrmLogin.ShowDialog();
        }

        private void btnIsLostNet_Click(object sender, EventArgs e)
        {
            // Marks offline mode in the shared parameters and sets the flag that ends RetryNet's
            // loop. It then shows login modally on the UI thread.
            SysPara.LostNet = true;
            SysPara.Net = false;
            isLostNetClick = true;
            FrmLogin mFrmLogin = new FrmLogin(this);
            mFrmLogin.ShowDialog();
        }

        private void FrmLoading_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Enter and Ctrl+N act only while the offline button is visible, that is,
                    // after a failed POS probe.
                    if (btnIsLostNet.Visible)
                        btnIsLostNet_Click(null, null);
                    break;
            }

            // Check if Control was pressed
            if (Control.ModifierKeys == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        if (btnIsLostNet.Visible)
                            btnIsLostNet_Click(null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// Releases designer-owned components before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The offline button starts hidden, and the Load and KeyDown handlers
        /// wired here start the whole loading flow.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLoading));
            this.panel1 = new Panel();
            this.btnIsLostNet = new Bntex();
            this.pictureBox1 = new PictureBox();
            this.lblVer = new Label();
            this.label1 = new Label();
            this.pictureBox2 = new PictureBox();
            this.label2 = new Label();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.btnIsLostNet)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.BackgroundImage = ((Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(this.btnIsLostNet);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lblVer);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(524, 371);
            this.panel1.TabIndex = 0;
            // 
            // btnIsLostNet
            // 
            this.btnIsLostNet.BorderColor = Color.FromArgb(78, 78, 78);
            this.btnIsLostNet.BorderType = DockStyle.None;
            this.btnIsLostNet.BtnStyle = Bntex.ButtonStyle.Round;
            this.btnIsLostNet.ButtonGotColor = Color.Empty;
            this.btnIsLostNet.ButtonLostColor = Color.Empty;
            this.btnIsLostNet.ButtonText = "离线登录(N)";
            this.btnIsLostNet.CornerRadius = 8;
            this.btnIsLostNet.EnterColor = Color.Green;
            this.btnIsLostNet.ForeColor = Color.FromArgb(192, 0, 0);
            this.btnIsLostNet.ForeFont = new Font("宋体", 20F, FontStyle.Bold);
            this.btnIsLostNet.Grp = 2;
            this.btnIsLostNet.HotKey = "";
            this.btnIsLostNet.IsPay = "0";
            this.btnIsLostNet.Location = new Point(173, 270);
            this.btnIsLostNet.Name = "btnIsLostNet";
            this.btnIsLostNet.Size = new Size(179, 50);
            this.btnIsLostNet.TabIndex = 7;
            this.btnIsLostNet.TabStop = false;
            this.btnIsLostNet.TextAlign = ContentAlignment.MiddleCenter;
            this.btnIsLostNet.Visible = false;
            this.btnIsLostNet.Click += new EventHandler(this.btnIsLostNet_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(173, 223);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(19, 20);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // lblVer
            // 
            this.lblVer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = Color.Transparent;
            this.lblVer.Font = new Font("微软雅黑", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblVer.ForeColor = Color.FromArgb(63, 63, 63);
            this.lblVer.Location = new Point(420, 337);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new Size(37, 16);
            this.lblVer.TabIndex = 5;
            this.lblVer.Text = "lblVer";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.FromArgb(63, 63, 63);
            this.label1.Location = new Point(374, 337);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "版本号:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.BackgroundImage = ((Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox2.Location = new Point(147, 135);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(230, 66);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.DoubleClick += new EventHandler(this.pictureBox2_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.FromArgb(63, 63, 63);
            this.label2.Location = new Point(195, 222);
            this.label2.Name = "label2";
            this.label2.Size = new Size(139, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "正在加载，请稍候......";
            // 
            // FrmLoading
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(524, 371);
            this.Controls.Add(this.panel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 6, 3, 6);
            this.Name = "FrmLoading";
            this.ShowIcon = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "星河POS称重版登陆";
            this.Load += new EventHandler(this.FrmLoading_Load);
            this.KeyDown += new KeyEventHandler(this.FrmLoading_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.btnIsLostNet)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
