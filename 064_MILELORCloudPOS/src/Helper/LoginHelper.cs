/*
 * Runs the startup and login tasks of the POS client and then opens the main sales window. Most
 * methods are separate steps: removing old update files, starting the customer display and print
 * service, writing a login log, loading data in parallel, syncing the clock, uploading logs and
 * checking disk space. Every public method wraps its work in a catch that writes to Log. Several
 * steps start background tasks and return at once, so errors raised inside those tasks do not
 * reach that catch. ShowMain picks a main form from the saved PosMainStyle, initialises the
 * payment controller with that form's window handle, and blocks in ShowDialog until the form
 * closes.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub.Common;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using WindowsInput;
using WindowsInput.Native;

namespace MILELOR.Cloud.POS.Helper
{
    public class LoginHelper
    {
        /// <summary>
        /// Helpers created once per instance. hardware and bizsysoper are used from a parallel
        /// branch in LoadData, and bizSale from a background task.
        /// </summary>
        private HardwareEx hardware = new HardwareEx();
        private BizSysOper bizsysoper = new BizSysOper();
        private BizSale bizSale = new BizSale();
        /// <summary>
        /// 通用支付控制器
        /// </summary>
        private VPayController vPayController = new VPayController();

        /// <summary>
        /// Generates simulated keystrokes for the isWin10 path of KeyDown.
        /// </summary>
        private InputSimulator sim = new InputSimulator();

        public LoginHelper()
        {
            Init();
        }

        public void Init()
        {
            // Runs when the helper is constructed. A failure is only logged, so construction still
            // succeeds.
            try
            {
                BizUpdateApp.DelUpDateFile();    //删除旧版本更新文件
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }

        /// <summary>
        /// Simulates one key for the given text after normalising it with ToStringEx, and "del"
        /// always means backspace. With isWin10 set, the listed punctuation is typed as text and
        /// any other single character is mapped to virtual key codes. Longer strings are ignored.
        /// Otherwise the text goes to InputHelper.KeyDown, with "BACK" standing for delete.
        /// </summary>
        public void KeyDown(string sText, bool isWin10 = false)
        {
            try
            {
                sText = sText.ToStringEx(true);

                if (isWin10)
                {
                    if (sText != "del")
                    {
                        // These symbols go through TextEntry, which types the character itself
                        // instead of mapping it to key codes.
                        if (sText == "_" || sText == "——" || sText == "`" || sText == "~" ||
                           sText == "[" || sText == "]" || sText == "{" || sText == "}" || sText == "|" ||
                           sText == "?" || sText == "," || sText == "<" || sText == "," || sText == ">" ||
                           sText == ";" || sText == ":" || sText == "`" || sText == "'")//使用Entry录入
                        {
                            sim.Keyboard.TextEntry(sText);
                        }
                        else
                        {
                            if (sText.Length == 1)
                            {
                                // The Caps Lock state decides which key codes ToVirtualKeyCode
                                // returns for the character.
                                bool isLower = InputHelper.IsCapsLook(); //大小写
                                List<VirtualKeyCode> vartypeKeys = Utils.ToVirtualKeyCode(sText, isLower);
                                if (vartypeKeys?.Count > 0)
                                {
                                    // One code is pressed alone. Two codes are sent as a chord,
                                    // with the first held while the second is pressed. Any other
                                    // count sends nothing.
                                    if (vartypeKeys.Count == 1)
                                    {
                                        sim.Keyboard.KeyPress(vartypeKeys[0]);
                                    }
                                    else if (vartypeKeys.Count == 2)
                                    {
                                        sim.Keyboard.ModifiedKeyStroke(vartypeKeys[0], vartypeKeys[1]);
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        sim.Keyboard.KeyPress(VirtualKeyCode.BACK);
                    }
                }
                else
                {
                    if (sText != "del")
                    {
                        // This inner catch drops a failure silently, so nothing is logged for this
                        // key.
                        try
                        {
                            char charSend = sText.FirstOrDefault();
                            InputHelper.KeyDown(sText);
                        }
                        catch { }
                    }
                    else
                    {
                        InputHelper.KeyDown("BACK");
                    }
                }
               
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }

        /// <summary>
        /// 启动视频
        /// </summary>
        public void StartVideo()
        {
            try
            {
                // The display object is created before the check, but StartVideo is called only
                // when the customer display setting is on.
                MILELOR.Cloud.POS.Device.DJVideo dj = new MILELOR.Cloud.POS.Device.DJVideo();
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    dj.StartVideo();
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(LoginHelper), ex);
            }

        }
        /// <summary>
        /// 启动打印
        /// </summary>
        public void StartPrint()
        {
            string tdFile = string.Empty;

            try
            {
                // For the WSmart trade, the TD print flag is switched off in the live settings and
                // no print service is started, whatever the bar or label flags say.
                if (PosTrade.WSmart == SysPara.Trade)
                {
                    SysPara.Instance.setupPrintSet.IsTDPrint = false;
                    return;
                }
                if (SysPara.Instance.setupPrintSet.IsTDPrint)
                {
                    // bwWebDriveSrv.exe is started from the Print folder beside the executable
                    // only when no process of that name is running and the file exists. A missing
                    // file is skipped without a log entry.
                    if (!MILELOR.Utility.UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        tdFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(tdFile)) Process.Start(tdFile);
                    }
                }

                if (SysPara.Instance.setupPrintSet.IsBarPrint || SysPara.Instance.setupPrintSet.IsLabPrint)
                {
                    // Bar and label printing need the same service, so the running check is
                    // repeated here before a second launch attempt.
                    if (!MILELOR.Utility.UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        tdFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(tdFile)) Process.Start(tdFile);
                    }
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(LoginHelper), ex); }
        }
        /// <summary>
        /// 登录时插入日志
        /// </summary>
        /// <param name="user"></param>
        public void InsertLoginVerLog(string user)
        {
            try
            {
                // The executable's last write time is logged as the build time, together with the
                // local version, in a LOGIN entry.
                DateTime fileTime = File.GetLastWriteTime(Application.ExecutablePath);
                string ver = BizUpdateApp.BizGetLocalVer();
                pos_log tmpLog = new pos_log();
                tmpLog.oper_type = ((int)LogType.LOGIN).ToStringEx(false);
                tmpLog.oper_txt = "用户登录" + user + "；版本号：" + ver + "；编译时间：" + fileTime.ToString();
                BizLog.AddLog(tmpLog);
            }
            catch (Exception ex) { Log.WriteLog(typeof(LoginHelper), ex); }
        }

        /// <summary>
        /// 登录语音
        /// </summary>
        /// <param name="user"></param>
        public void LoginVideo(string user)
        {
            try
            {
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    MILELOR.Cloud.POS.Device.DJVideo dj = new MILELOR.Cloud.POS.Device.DJVideo();
                    string strCustomShow = "用户登录" + user;
                    // The greeting is padded to width 40 by PaddingCenter and sent as a single
                    // line under the LOGIN type code.
                    strCustomShow = dj.PaddingCenter(strCustomShow, 40);
                    List<string> lineListShow = new List<string>();
                    lineListShow.Add(strCustomShow);
                    dj.SendVideoMsg(((int)LogType.LOGIN).ToStringEx(false), lineListShow);
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(LoginHelper), ex); }
        }

        /// <summary>
        /// 加载一些程序启动需要初始加载的数据
        /// </summary>
        public void LoadData()
        {
            try
            {
               
                // The three loads run at the same time, and Parallel.Invoke returns only after all
                // of them have finished. Each branch has its own catch, so a failing load is
                // logged without stopping the others.
                Parallel.Invoke(
                    () =>
                    {
                        try
                        {   
                            // Within this branch, the MAC address is stored before GetLGSoftId
                            // runs.
                            SysPara.Mac = hardware.GetMacAddress();	//简介：考虑到多门店一个软件授权码的情况，获取本地硬件信息，保存到登记表配置文件中
                            bizsysoper.GetLGSoftId();//登录加载绑定码    
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(LoginHelper), ex);
                        }
                    },
                    () =>
                    {
                        try
                        {
                            bizsysoper.GetWxServerConfig();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(LoginHelper), ex);
                        }
                    },
                    () =>
                    {
                        try
                        {
                            BizSup.GetLoadDown();	//简介：登录加载数据		        
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(LoginHelper), ex);
                        }
                    }
                );
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }
        /// <summary>
        /// 更新本地时间
        /// </summary>
        /// <param name="dSerTime"></param>
        public void UpdateLocalDateTime(string dSerTime)
        {
            try
            {
                // Nothing happens unless automatic time setting is on and SysPara.Net is true. The
                // string is converted inside the task, so a bad value throws there and never
                // reaches this method's catch. The method returns before the clock is set.
                if (SysPara.Instance.setupOpSet.IsAutoSetLocalTime && SysPara.Net)
                {
                    Task.Factory.StartNew(() =>
                    {
                        DateTime serTime = Convert.ToDateTime(dSerTime);
                        MILELOR.Utility.DateTimeEx.UpdateLocalDateTime(serTime);
                    });
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(LoginHelper), ex);
            }
        }
        /// <summary>
        /// 上传相关日志
        /// </summary>
        public void UploadLogPosver()
        {
            try
            {
                // The upload runs on a background task, and this method returns at once.
                Task.Factory.StartNew(() =>
                {
                    bizsysoper.UploadLogPosver();
                });
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(LoginHelper), ex);
            }
        }

        /// <summary>
        /// 删除网速通订单
        /// </summary>
        public void DeleteRomateVpaySheet()
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    // The lambda reads SysPara.softid when the task runs, not when this method is
                    // called.
                    bizSale.DeleteRomateVpaySheet(SysPara.softid);
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }
        /// <summary>
        /// 硬盘空间提示
        /// </summary>
        public void TipSpace(Form frm)
        {
            try
            {
                // The whole check runs on a background task, so TipSpace returns before any prompt
                // appears.
                Task.Factory.StartNew(() =>
                {
                    long totalSize;
                    long usedSize;
                    // Nothing is shown if AddHardWare returns false or the free-space prompt is
                    // turned off.
                    if (BizHardware.AddHardWare(out totalSize, out usedSize))
                    {
                        if (SysPara.Instance.setupOpSet.IsTipFreeSpace)
                        {
                            long sizeCondition = 100;
                            // TipFreeSpace picks the threshold: 0 gives 100, 1 gives 200, 2 gives
                            // 500, 3 gives 700 and 4 gives 900. Any other value keeps 100.
                            switch (SysPara.Instance.setupOpSet.TipFreeSpace)
                            {
                                case 0: sizeCondition = 100; break;
                                case 1: sizeCondition = 200; break;
                                case 2: sizeCondition = 500; break;
                                case 3: sizeCondition = 700; break;
                                case 4: sizeCondition = 900; break;
                            }
                            // The prompt appears when either reported size is below the threshold.
                            // For example, TipFreeSpace 2 with usedSize 300 gives 300 < 500, so
                            // the message names 500MB.
                            bool tipVisible = false;
                            if (totalSize < sizeCondition)
                            {
                                tipVisible = true;
                            }
                            if (usedSize < sizeCondition)
                            {
                                tipVisible = true;
                            }

                            if (tipVisible)
                            {
                                MessageBoxEx.Show(frm, $"硬盘空间小于{sizeCondition}MB,请及时清理释放硬盘空间以免影响收银！！");
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }
        /// <summary>
        /// 初始化语音
        /// </summary>
        public void IsIniVoice()
        {
            try
            {
                if (SysPara.Instance.setupOpSet.IsOpenVoice)
                {
                    // Only a return of 1 marks voice as ready. Any other result leaves IsIniVoice
                    // as it was.
                    int iVoiceStatus = BWWinTTSSDK.BWTTS_Init();
                    if (iVoiceStatus == 1) SysPara.IsIniVoice = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }
        /// <summary>
        /// 加载至鼎支付
        /// </summary>
        public void LoadZDPay()
        {
            try
            {
                // LoadZD runs on a background task and catches its own errors, so the outer catch
                // sees only failures to start the task.
                Task.Factory.StartNew(() =>
                {
                    LoadZD();
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }
        /// <summary>
        /// 加载至鼎支付
        /// </summary>
        private void LoadZD()
        {
            try
            {
                // Reads the connection settings from branch values, then turns null into an empty
                // string and trims everything else. bindCode is fixed.
                ZDUnitiy.Host = BizSystem.GetBranchValue("ZhiDingVIPApiAddress");
                ZDUnitiy.DBName = BizSystem.GetBranchValue("ZhiDingDBName");
                ZDUnitiy.TokenEncryptCode = BizSystem.GetBranchValue("ZhiDingToken");
                ZDUnitiy.bindCode = "bwpos";
                ZDUnitiy.zgShop = BizSystem.GetBranchValue("ZhiDingBranch_id");
                ZDUnitiy.gzKey = BizSystem.GetBranchValue("ZhiDingBranch_key");
                SysPara.ZDSaleNo = BizSystem.GetBranchValue("ZhiDingBranch_code");

                ZDUnitiy.Host = string.IsNullOrEmpty(ZDUnitiy.Host) ? "" : ZDUnitiy.Host.Trim();
                ZDUnitiy.DBName = string.IsNullOrEmpty(ZDUnitiy.DBName) ? "" : ZDUnitiy.DBName.Trim();
                ZDUnitiy.TokenEncryptCode = string.IsNullOrEmpty(ZDUnitiy.TokenEncryptCode) ? "" : ZDUnitiy.TokenEncryptCode.Trim();
                ZDUnitiy.zgShop = string.IsNullOrEmpty(ZDUnitiy.zgShop) ? "" : ZDUnitiy.zgShop.Trim();
                ZDUnitiy.gzKey = string.IsNullOrEmpty(ZDUnitiy.gzKey) ? "" : ZDUnitiy.gzKey.Trim();
                SysPara.ZDSaleNo = string.IsNullOrEmpty(SysPara.ZDSaleNo) ? "" : SysPara.ZDSaleNo.Trim();

                // The feature is shown only when host, database name and token are all non-empty
                // after trimming. A database name containing "bwshopmall" also triggers a shop
                // bind with the local version. A failed bind is logged but still leaves the
                // feature visible.
                if (ZDUnitiy.Host != "" && ZDUnitiy.DBName != "" && ZDUnitiy.TokenEncryptCode != "")
                {
                    if (ZDUnitiy.DBName.Contains("bwshopmall"))
                    {
                        string ver = BizUpdateApp.BizGetLocalVer();
                        BizResult res = ZDUnitiy.AddShopBind(ver);
                        if (!res.bResult)
                        {
                            Log.WriteLog(this.GetType(), res.errMsg);
                        }
                    }
                    SysPara.IsZDVisible = true;
                }
                else
                {
                    SysPara.IsZDVisible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 主界面显示
        /// </summary>
        public void ShowMain()
        {
            try
            {
                // Only the Retail trade opens a window. Restaurant and any other trade return
                // without showing anything.
                switch (SysPara.Trade)
                {
                    case PosTrade.Retail:
                        // PosMainStyle selects the form: 0 gives the AI or standard form, 1 gives
                        // FrmMain2, 2 and 3 give NewFrmMain, and 4 gives FrmMainNew. Any other
                        // number opens nothing.
                        int iMainStyle = SysPara.Instance.setupOpSet.PosMainStyle;
                        if (iMainStyle == 0)
                        {
                            bool bIsAI = false;
                            // With the new AI option on, TestAI may switch on test mode. The AI
                            // engine is initialised only outside test mode, and IsAIInit records 1
                            // or 0.
                            if (SysPara.Instance.SelScaleShow.IsOpenNewAI)
                            {
                                TestAI();
                                if (!SysPara.IsTestAI)
                                {
                                    bIsAI = OpenAI();
                                    SysPara.IsAIInit = bIsAI ? 1 : 0;
                                }

                            }
                            // The AI form is used when initialisation succeeded or test mode is
                            // on; otherwise the standard form opens.
                            if (bIsAI || SysPara.IsTestAI)
                            {
                                FrmMainAI frmMain = new FrmMainAI();
                                // Reading Handle creates the window handle that LoadVPay needs
                                // before the form is shown. If LoadVPay throws, the catch below
                                // logs it and no main form opens. ShowDialog blocks until the main
                                // form closes.
                                LoadVPay(frmMain.Handle);
                                frmMain.TopLevel = true;
                                frmMain.ShowDialog();
                            }
                            else
                            {
                                FrmMain frmMain = new FrmMain();
                                LoadVPay(frmMain.Handle);
                                frmMain.TopLevel = true;
                                frmMain.ShowDialog();
                            }

                        }
                        else if (iMainStyle == 1)
                        {
                            FrmMain2 frmMain = new FrmMain2();
                            LoadVPay(frmMain.Handle);
                            frmMain.TopLevel = true;
                            frmMain.ShowDialog();
                        }
                        else if (iMainStyle == 2 || iMainStyle == 3)
                        {
                            // The style goes into a shared static before NewFrmMain is
                            // constructed: 2 sets DownSingle and 3 sets Up.
                            if (iMainStyle == 2) CommonStatic._EnumFormStyle = Model.Enum.EnumFormStyle.DownSingle;
                            else CommonStatic._EnumFormStyle = Model.Enum.EnumFormStyle.Up;
                            FormMain.NewFrmMain frmMain = new FormMain.NewFrmMain();
                            LoadVPay(frmMain.Handle);
                            frmMain.TopLevel = true;
                            frmMain.ShowDialog();
                        }
                        else if (iMainStyle == 4)
                        {
                            FrmMainNew frmMainNew = new FrmMainNew();
                            LoadVPay(frmMainNew.Handle);
                            frmMainNew.TopLevel = true;
                            frmMainNew.ShowDialog();
                        }
                        break;
                    case PosTrade.Restaurant:
                        break;
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoginHelper), ex);
            }
        }
        /// <summary>
        /// 判断是否测试AI
        /// </summary>
        private void TestAI()
        {
            try
            {
                // Test mode needs an AI type other than empty or "0、无", plus a devaitest.json file
                // in the application path, whose text is kept in TestAIGood. Any error here is
                // ignored silently.
                string str = SysPara.Instance.SelScaleShow.AIType;
                if (str.ToStringEx(true) != "0、无" && str.ToStringEx(true) != "")
                {
                    string file = Path.Combine(Xml.AppPath, "devaitest.json");
                    if (File.Exists(file))
                    {
                        SysPara.TestAIGood = File.ReadAllText(file);
                        SysPara.IsTestAI = true;
                    }
                }

            }
            catch { }
        }
        /// <summary>
        /// 加整新支付
        /// </summary>
        /// <param name="handle"></param>
        private void LoadVPay(IntPtr handle)
        {
            // This method has no catch, so an error ends ShowMain before the form opens. The same
            // "35" value goes to all three controller calls. Their results set the SFZF and
            // fast-pay flags, and then the pay parameters and the sheet-end rule are loaded.
            SetupPayInfo payInfo = BizPay.GetPayInfo();
            //初始化
            vPayController.ShieldInitialize(handle, SysPara.softid.ToStringEx(), "35",payInfo.bwPayVer);
            //获得是否山西专版
            string notRealize = string.Empty;
            SysPara.IsVisibleSFZF =
                vPayController.IsSFZFVisible("35", ref notRealize);
            SysPara.IsFastPay = vPayController.IsScanfastVisible("35");
            Pub.Common.ParamHelper.SetParamForVPay(payInfo);

            SysPara.POSSheetEndSubRule = BizSystem.GetValue(SysIds.POSSheetEndSubRule);
        }
        /// <summary>
        /// 加载AI
        /// </summary>
        /// <returns></returns>
        private bool OpenAI()
        {
            // Returns true only when BizAI.iniAi succeeds. Otherwise the error is shown in a
            // message box and logged, and ShowMain falls back to the standard form.
            bool bOpen = false;
            Result result = BizAI.iniAi();
            if (result.bResult)
            {
                bOpen = true;
            }
            else
            {
                MessageBoxEx.Show(result.errMsg);
                Log.WriteLog(this.GetType(), "初始化失败：" + result.errMsg);
            }
            return bOpen;
        }
    }
}
