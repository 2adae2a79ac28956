/*
 * Shows a QR code for the operator to scan, polls its status on a background thread and, once
 * activation is confirmed, logs the operator in and opens the main sales window. Load calls
 * InitData, which sends a client id built from the computer name and MAC address, receives a
 * "payload|id" string, draws the payload into pnlQRCode and starts a single polling thread.
 * QueryQRStatus reads qrId every 500 ms while isContinue is true. Depending on the status it opens
 * the activation dialog, updates the message label, logs in, closes the form or fetches a fresh
 * code. Login(SQBQRStatus) logs in on the server and saves the assigned number, then hands off to
 * Login(LoginUserResult). That method runs a chain of checks and data downloads and finally opens
 * the main form chosen by PosMainStyle. isContinue is shared by the UI thread and the poller, and
 * it is the only signal that stops the polling loop.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.APIService;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Transfer.Model;
using System.Threading;
using ZXing.Common;
using ZXing;


namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 收钱吧登录
    /// </summary>
    public partial class FrmLoginSQB : Form
    {
        private BizSysJh sysJh = null;
        private BizDeal bizDeal = new BizDeal();
        private BizSale bizSale = new BizSale();
        private BizSysOper bizsysoper = new BizSysOper();
        /// <summary>
        /// The background form passed in by the caller. It is hidden together with this form just
        /// before the main sales window is shown.
        /// </summary>
        private Form frmBG = null;
        /// <summary>
        /// Used here only for the ClearDBCheck call in the IsNewPos download branch of
        /// Login(LoginUserResult).
        /// </summary>
        private TransferService transferService = new TransferService();
        /// <summary>
        /// A single controller that LoadVPay initializes against whichever main form handle is
        /// being opened.
        /// </summary>
        private VPayController vPayController = new VPayController();
        /// <summary>
        /// Supplies both the QR payload in InitData and the per-poll status in QueryQRStatus.
        /// </summary>
        BizSQB bizSQB = new BizSQB();
        /// <summary>
        /// The second field of the "payload|id" reply. The poller reads it on every pass, so once
        /// InitData(true) replaces it, the very next poll uses the new id.
        /// </summary>
        string qrId = string.Empty;
        /// <summary>
        /// The loop condition of QueryQRStatus. It is cleared by the close button, Escape, the
        /// activation dialog and the terminal statuses, and it is set back to true by InitData
        /// whenever a new code is received.
        /// </summary>
        bool isContinue = true;
        /// <summary>
        /// Computed once in InitData and sent again in LoginSQB, so the QR request and the login
        /// carry the same id.
        /// </summary>
        string clientId = string.Empty;
        public FrmLoginSQB(Form _frmBG)
        {
            InitializeComponent();
            // Only the background form is stored here. No QR work happens until the Load event
            // calls InitData.
            frmBG = _frmBG;
        }

        private void FrmLoginSQB_Load(object sender, EventArgs e)
        {
            // Called with isExpire left false, so this is the only path that starts the polling
            // thread.
            InitData();
        }
        /// <summary>
        /// isExpire is true only when the poller calls this method to refresh an expired code. In
        /// that case only the image, qrId and isContinue are renewed, and no second thread is
        /// started, because the existing loop resumes once isContinue is true again.
        /// </summary>
        private void InitData(bool isExpire = false)
        {
            try
            {
                HardwareEx hEx = new HardwareEx();
                // The computer name and MAC address are joined with no separator before they are
                // encrypted.
                clientId = EncryptUtil.Encrypt(hEx.GetComputerName()+hEx.GetMacAddress());
                Log.WriteDebug("clientId:"+clientId);
                string qrStr = bizSQB.GetSQBQrCode(clientId);
                // A null, empty or whitespace reply is treated as failure: a message is shown and
                // the form closes with Cancel.
                if (!string.IsNullOrWhiteSpace(qrStr) )
                {
                    isContinue = true;
                    // The reply must contain a '|'. For example, "abc|42" draws "abc" as the QR
                    // image and stores "42" in qrId. A reply without '|' makes strs[1] throw, and
                    // the catch below closes the form with Cancel.
                    string[] strs = qrStr.Split('|');
                    qrId = strs[1];
                    GeneratorQR(strs[0]);
                    if (!isExpire)
                    {
                        // The thread is marked background so it does not keep the process alive
                        // after the form closes. Its apartment state is set before Start, which is
                        // the only point at which it can be changed.
                        Thread th = new Thread(new ThreadStart(() =>
                        {
                            QueryQRStatus();
                        }));
                        th.IsBackground = true;
                        th.SetApartmentState(ApartmentState.STA);
                        th.Start();
                    }
                }
                else
                {
                    MessageBoxEx.Show("获取收钱吧二维码失败！");
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                // This runs after both the success branch and the failure branch, but not when an
                // exception goes to the catch.
                ShutData.LoadShut();
            }

            catch (Exception ex)
            {
                // Any failure, including a malformed reply, is logged and ends the dialog with
                // Cancel.
                Log.WriteLog(typeof(FrmLoginSQB), ex);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        /// <summary>
        /// Runs on the background thread. Every access to controls goes through Invoke or ShowMsg.
        /// The loop ends only when isContinue is false or an exception escapes. An exception writes
        /// its text to lblmsg and ends polling for good.
        /// </summary>
        private void QueryQRStatus()
        {
          
            try
            {
                while (isContinue)
                {
                    
                    // A null status skips every branch and reaches the trailing 500 ms sleep, so
                    // the same qrId is simply polled again.
                    SQBQRStatus qrStatus = bizSQB.GetSQBQRStatus(qrId);
                    if (qrStatus != null)
                    {
                        if (qrStatus.status == 0)//  0：二维码已生成，等待商终端激活
                        {
                            // The continue skips the trailing sleep, so waiting statuses are still
                            // polled about every 500 ms rather than every second.
                            Thread.Sleep(500);
                            continue;
                        }
                        // Invoke blocks the poller until the modal activation dialog closes. After
                        // an OK result for status 1, the loop just continues polling for a later
                        // status.
                        if (qrStatus.status ==1 || qrStatus.status == 4)//1：二维码已被扫描，等待确认激活信息  4：二维码已被扫描过一次，等待确认商户信息
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    this.Hide();
                                    FrmSQBActivate frm = new FrmSQBActivate();
                                    frm.qrId = qrId;
                                    frm.status = qrStatus;
                                    DialogResult dr = frm.ShowDialog() ;
                                    // Any result other than OK stops polling and ends this form
                                    // with Cancel.
                                    if (dr != DialogResult.OK)
                                    {
                                        isContinue = false;
                                        this.DialogResult = DialogResult.Cancel;
                                        this.Close();
                                    }
                                    else
                                    {
                                        // For status 4, an OK result completes the flow here:
                                        // polling stops and the login runs directly inside this
                                        // UI-thread delegate.
                                        if (qrStatus.status == 4)
                                        {
                                            this.Show();
                                            isContinue = false;
                                            Login(qrStatus);
                                        }
                                    }

                                    this.Show();
                                }));
                               

                            }
                            else
                            {
                                // The same flow as the Invoke branch above, used when the method
                                // is called on the UI thread.
                                this.Hide();
                                FrmSQBActivate frm = new FrmSQBActivate();
                                frm.qrId = qrId;
                                frm.status = qrStatus;
                                DialogResult dr = frm.ShowDialog();
                                if (dr != DialogResult.OK)
                                {
                                    isContinue = false;
                                    this.DialogResult = DialogResult.Cancel;
                                    this.Close();
                                }
                                else
                                {
                                    if (qrStatus.status == 4)
                                    {
                                        this.Show();
                                        isContinue = false;
                                        Login(qrStatus);
                                    }
                                }
                                this.Show();
                            }
                                                   

                        }

                        else if (qrStatus.status == 2)//2.激活中
                        {
                            // Only the label changes for this status; polling continues.
                            ShowMsg("激活中...");
                        }
                        else if (qrStatus.status == 3)//3.已成功激活    
                        {
                            // Polling stops before Login. Login then runs on the UI thread
                            // through Invoke.
                            isContinue = false;
                            if (this.InvokeRequired)
                                this.Invoke(new ThreadStart(() => { Login(qrStatus); }));
                            else
                                Login(qrStatus);
                        }
                        else if (qrStatus.status == 6)//6.激活失败
                        {
                            // Polling stops before the message is shown, so no further status is
                            // read while the message box is open.
                            isContinue = false;
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show("激活失败！");
                                    this.DialogResult = DialogResult.Cancel;
                                    this.Close();
                                }));
                            }
                            else
                            {
                                MessageBoxEx.Show("激活失败！");
                                this.DialogResult = DialogResult.Cancel;
                                this.Close();
                            }

                        }
                        else if (qrStatus.status == 5)//5：二维码已失效
                        {
                            // For an expired code, InitData(true) fetches a new QR and sets
                            // isContinue back to true. The loop on this thread then keeps polling.
                            isContinue = false;
                            // Invoke waits for InitData to return, so isContinue is already
                            // decided when the while condition is checked again. If the refresh
                            // fails, InitData closes the form without resetting the flag, and the
                            // loop ends.
                            if (this.InvokeRequired)
                                this.Invoke(new ThreadStart(() => { InitData(true); }));
                            else
                                InitData(true);
                          
                        }
                    }
                    // A shared pause after every handled status other than 0, and after a null
                    // status.
                    Thread.Sleep(500);

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLoginSQB), ex);
                // The exception text is left on the label, and polling does not restart.
                ShowMsg(ex.Message);
            }
            
      

        }
        private void Login(SQBQRStatus status)
        {
            try
            {
                // The merchant id and user id come from the polled status. clientId is the same
                // value that was sent when the QR code was requested.
                LoginUserResult lRet = bizsysoper.LoginSQB(status.external_merchant_id, clientId, status.external_user_id);
                //设置机号
                if (lRet != null && lRet.bResult && SetSysJh(lRet))
                {
                    //开启视屏防盗 
                    StartVideo();
                    // StartPrint runs after this call returns, whichever of its early-return paths
                    // was taken.
                    Login(lRet);
                    //送打印服务
                    StartPrint();
                }
                else
                {
                    string code = lRet?.sErrCode;
                    // Error code "1005" shows only the server message. Every other code also
                    // appends the code to the message.
                    if (code == "1005")
                    {
                        ShowMsg(string.Format("{0}", lRet.errMsg));
                    }
                    else
                    {
                        ShowMsg(string.Format("{0},错误代码:{1}", lRet.errMsg,code));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsg("登陆异常");
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }
        /// <summary>
        /// Registers the returned number, then saves it under the key "1004" followed by the branch
        /// number. For example, branch_no "001" gives the key "1004001". GetLocalJh later reads a
        /// key built the same way from SysPara.BranchNo. SysPara.Jh is updated only when the save
        /// succeeds.
        /// </summary>
        private bool SetSysJh(LoginUserResult loginret)
        {
            bool bRet = false;

            try
            {
                // The return value of AddRegInfo is not checked, so registration happens even if
                // the save below fails.
                BizSysOper.AddRegInfo(loginret.jhNo);
                Sys_systemParam item = new Sys_systemParam();
                item.softid = loginret.softid;
                item.sys_id = "1004" + loginret.BranchInfo.branch_no;
                item.sys_value = loginret.jhNo;
                item.is_disp = "1";
                bool bSave = BizSysParam.SaveValue(item);
                if (bSave)
                {
                    SysPara.Jh = loginret.jhNo;
                    bRet = true;
                }
                else
                {
                    // Returning false sends Login(SQBQRStatus) into its error branch, which shows
                    // the server message as well.
                    MessageBoxEx.Show(this, "保存机号出错，请重试！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLoginSQB), ex);
            }
            return bRet;
        }

        /// <summary>
        /// A chain of gates runs in order: log, clock sync, branch binding, local number, clock
        /// check, data download, stock, number check, shift check and finally the main window. Each
        /// failing gate shows a message and returns, which leaves this form open. The cursor is
        /// reset in finally on every path.
        /// </summary>
        private void Login(LoginUserResult loginret)
        {
            try
            {
                string Errmsg = string.Empty;
                this.Cursor = Cursors.WaitCursor;

                string softid = loginret.softid.ToString();

                // The executable's creation time and local version are both written into the login
                // log text.
                DateTime dt_create = File.GetCreationTime(Application.ExecutablePath);
                string sTime = BizUpdateApp.BizGetLocalVer();
                //记录日志
                pos_log log = new pos_log();
                log.oper_type = (int)LogType.Lan_Login + "";
                log.oper_txt = "用户登录(收钱吧)" + loginret.operid + "；版本号：" + sTime+"；编译时间："+ dt_create.ToString();
                BizLog.AddLog(log);

                //音视频日志
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo desk = new DJVideo();
                    string LogMsg = "用户登录" + loginret.operid;
                    // The text is centered to width 40 before it is sent as a single line.
                    LogMsg = desk.PaddingCenter(LogMsg, 40);
                    List<string> list = new List<string>();
                    list.Add(LogMsg);
                    desk.SendVideoMsg(((int)LogType.Lan_Login).ToString(), list);
                }

                // On the path from Login(SQBQRStatus), bResult is already true. When it is false,
                // nothing beyond the logging above happens.
                if (loginret.bResult)
                {
                    //登陆成功后设置参数
                    ParamHelper.SetParamAfterLogin(loginret, null);

                    string sysControlDate = BizSysParam.GetValue("1014");//最后操作时间
                    // AddSoftInfo later writes SysPara.BranchNo under this same key. The first
                    // successful login therefore binds the machine, and later operators from a
                    // different branch are refused below.
                    string bindedBranch = BizSysParam.GetValue("1015");
             
                    //是否使用服务器时间来控制本地库
                    if (SysPara.Instance.setupOpSet.IsAutoSetLocalTime)
                    {
                        // A dSerTime that cannot be converted throws here. The outer catch then
                        // shows the login-exception message.
                        DateTime syndt = Convert.ToDateTime(loginret.dSerTime);
                        DateTimeEx.UpdateLocalDateTime(syndt);
                    }

                    // When no branch is bound yet, this check is skipped entirely.
                    if (!string.IsNullOrWhiteSpace(bindedBranch))
                    {
                        if (loginret.sBranch_no != bindedBranch)
                        {
                            MessageBoxEx.Show(this,
                             string.Format("收银员属于{0}机构操作员，不允许登录到[{1}]机构销售!", loginret.sBranch_no, bindedBranch));
                            ShowMsg("");
                            return;
                        }
                    }

                    // GetLocalJh may open the selection dialog before it answers.
                    if (!GetLocalJh())
                    {
                        MessageBoxEx.Show(this, "未设置机号，请设置好机号再试");
                        return;
                    }


                    // TimeSpan.Days truncates toward zero. A clock 20 hours behind the stored date
                    // gives Days 0 and passes. A clock 25 hours behind gives -1 and is refused. If
                    // the stored date is the 10th and today is the 30th, Days is 20, and the
                    // operator is asked whether to continue.
                    if (!string.IsNullOrEmpty(sysControlDate))
                    {
                        DateTime controlDt = Convert.ToDateTime(sysControlDate);
                        if ((DateTime.Now - controlDt).Days < 0)
                        {
                            MessageBoxEx.Show(this, string.Format("您电脑日期不正确,请修改您电脑时间！！"));
                            ShowMsg("您电脑日期不正确!");
                            return;
                        }

                        if ((DateTime.Now - controlDt).Days > 15)
                        {
                            DialogResult result = MessageBoxEx.Show(this, string.Format("您电脑日期与服务器的时间大15天！是否继续？"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {

                            }
                            else
                            {
                                ShowMsg("");
                                return;
                            }
                        }
                        if ((controlDt - DateTime.Now).Days > 2)
                        {
                            DialogResult result = MessageBoxEx.Show(this, string.Format("服务器与您电脑日期的时间大2天！是否继续？"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {

                            }
                            else
                            {
                                ShowMsg("");
                                return;
                            }
                        }



                    }

                    
                    // Saved sale backups are deleted before any data download starts.
                    bizSale.DelSaleBak();
                    //线程获取MAC地址
                    if (SysPara.Net)
                    {
                        // The work is not awaited. SysPara.Mac and the soft id are filled in
                        // whenever the task finishes, independently of the steps below.
                        Task.Factory.StartNew(() =>
                        {
                            SysPara.Mac = new HardwareEx().GetMacAddress();//获取mac
                            bizsysoper.GetLGSoftId();//获取零管系统ID
                        });
                    }
                    //获取基础数据
                    if (SysPara.Net)
                    {
                        // Both branches can clear the local database. A clear also removes the
                        // terminal registration and sets SysPara.Jh to "-1", which later makes
                        // CheckJh's failure message ask for a new number rather than report it as
                        // taken.
                        if (SysPara.IsNewPos)
                        {

                            BizDownData downData = new BizDownData();

                            downData.DwTabcompare(SysPara.softid.ToString(), SysPara.BranchNo);//先比对

                            string val = BizSysParam.GetValue("1005");
                            if (!string.IsNullOrEmpty(val))
                            {
                                // The value stored under "1007" is converted to an int with
                                // ToIntEx before it is passed to ClearDBCheck.
                                if (transferService.ClearDBCheck(Utils.ToIntEx(TransCommon.GetValue(SysPara.softid.ToString(), SysPara.BranchNo, "1007"))))
                                {
                                    ShowMsg("正在开业清库...");
                                    BizSystem.ClearDb("开业清库");

                                    BizSysOper.DelRegJhTerminal();
                                    SysPara.Jh = "-1";

                                }
                            }

                            

                            MILELOR.Cloud.POS.Pub.FrmDownData frmDl = new MILELOR.Cloud.POS.Pub.FrmDownData();
                            DialogResult result2 = frmDl.ShowDialog();
                            // Only a No result from the download dialog aborts the login. Any
                            // other result continues.
                            if (result2 == DialogResult.No)
                            {
                                ShowMsg("");
                                return;
                            }
                        }
                        else
                        {
                            BizDownData downData = new BizDownData();
                            ShowMsg("获取下载数据");//先比对

                            // If the check fails with one of the two network error codes, an
                            // offline notice is shown and the login continues. Any other error
                            // code continues silently, and no download dialog is shown.
                            var result = downData.IsDownData(SysPara.svrAddr, SysPara.Key, SysPara.BranchNo, SysPara.softid.ToString());
                            if (result.bResult)
                            {
                                // The database is cleared only when the returned version equals
                                // BaseData and the "1005" parameter is non-empty. The download
                                // dialog is shown whenever the check succeeds.
                                if (result.oResult.ToStringEx() == ((int)DataVersion.BaseData).ToString())
                                {
                                    string val = BizSysParam.GetValue("1005");
                                    if (!string.IsNullOrEmpty(val))
                                    {
                                        ShowMsg("正在开业清库..." + result.oResult.ToStringEx());
                                        BizSystem.ClearDb("开业清库");

                                        BizSysOper.DelRegJhTerminal();
                                        SysPara.Jh = "-1";
                                    }


                                }

                                MILELOR.Cloud.POS.Pub.FrmDownData frmDl = new MILELOR.Cloud.POS.Pub.FrmDownData();
                                DialogResult result2 = frmDl.ShowDialog();
                                if (result2 == DialogResult.No)
                                {
                                    ShowMsg("");
                                    return;
                                }

                            }
                            else
                            {
                                if (result.sErrCode == ((int)AppCode.NetWorkError_4006).ToString() || result.sErrCode == ((int)AppCode.ApiServerError_4007).ToString())
                                {

                                    MessageBoxEx.Show(this, "您网络无法连接，正使用离线操作");
                                }

                            }
                            ShowMsg("");
                        }
                    }

                    // This runs before the stock lookup, so the branch binding is saved even if
                    // the login stops on the stock check.
                    AddSoftInfo();
                    BizCommon.GetStockNo();//获取仓库信息
                    // GetStockNo is expected to fill SysPara.StockNo. If it is still empty, the
                    // login stops here.
                    if (string.IsNullOrEmpty(SysPara.StockNo))
                    {
                        Log.WriteDebug("仓库编号没有获取,不能登录!");
                        MessageBoxEx.Show(this, "仓库编号没有获取");
                        return;
                    }
                    Log.WriteDebug("FrmLogin,机构编号:" + SysPara.BranchNo + "仓库编号:" + SysPara.StockNo);
                    if (SysPara.Net)
                    {

                        GetMaxSheetNo();
                    }

                    // In the Invoke path, the flag is set inside the delegate when selection is
                    // not OK. In the direct path, the method returns straight away after the
                    // message box.
                    bool isClose = false;
                    if (!CheckJh())
                    {
                        if (SysPara.Jh == "-1")
                            MessageBoxEx.Show(this, "请分配机号");
                        else
                             MessageBoxEx.Show(this, string.Format("[{0}]机号被占用/解除绑定，请重新分配机号", SysPara.Jh));

                        // TopMost is cleared so the selection dialog, which is itself TopMost, can
                        // appear in front of this form.
                        this.TopMost = false;
                        //自动分配机号
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new ThreadStart(() =>
                            {
                                MILELOR.Cloud.POS.Pub.FrmSelJH selFrm = new MILELOR.Cloud.POS.Pub.FrmSelJH();
                                selFrm.TopMost = true;
                                if (selFrm.ShowDialog() != DialogResult.OK)
                                    isClose = true;
                            }));
                            
                        }
                        else
                        {
                            MILELOR.Cloud.POS.Pub.FrmSelJH selFrm = new MILELOR.Cloud.POS.Pub.FrmSelJH();
                            selFrm.TopMost = true;
                            if (selFrm.ShowDialog() != DialogResult.OK)
                            {
                                isClose = selFrm.isClose;
                                MessageBoxEx.Show(this, "请重新分配机号！");
                                return;
                            }
                        }


                        if (isClose)
                        {

                            ShowMsg("请重新分配机号");
                            return;
                        }
                    }
                    Log.WriteDebug("获取当班信息");
                    //所有当班信息
                    SysPara.DealNo = bizDeal.GetDealNo();
                    // If a shift is open under a different operator, the login is refused. A null
                    // result from GetDealNow throws, and the outer catch handles it.
                    if (!string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        pos_deal pdeal = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);

                        if (pdeal.oper_id != SysPara.operId)
                        {
                            MessageBoxEx.Show(this, string.Format("操作员[{0}]还未交班，必须交班以后才允许登录", pdeal.oper_id));
                            return;
                        }

                    }
                   
                    //上传登录信息
                    bizsysoper.UploadLogPosver();

                    // Invoke runs on the UI thread and waits for the delegate, including the modal
                    // main window. Login therefore returns, and the finally block resets the
                    // cursor, only after that window closes.
                    this.Invoke(new ThreadStart(() =>
                    {
                        try
                        {
                            this.Hide();
                            frmBG.Hide();
                            //语音播报
                            if (SysPara.Instance.setupOpSet.IsOpenVoice)
                            {
                                // IsIniVoice is set only when the initializer returns 1.
                                int ini = BWWinTTSSDK.BWTTS_Init();
                                if (ini==1)
                                    SysPara.IsIniVoice = true;
                            }
                            // For the VIP trade, the mall settings are loaded and the switch below
                            // opens no window.
                            if (SysPara.Trade == PosTrade.VIP)
                            {
                                LoadZDPay();
                            }

                            switch (SysPara.Trade)
                            {
                                case PosTrade.VIP:
                                   
                                    break;
                                case PosTrade.Single:

                                    //新界面窗体加载的时候加载支付控件
                                    switch (SysPara.Instance.setupOpSet.PosMainStyle)
                                    {
                                        // Each style reads the new form's Handle, which creates
                                        // its window, passes it to LoadVPay and then shows the
                                        // form modally. PosMainStyle values outside 0 to 4 open
                                        // nothing.
                                        case 0: //右侧是控制台的界面，加载
                                            // Only style 0 refreshes IsExercisePay before its form
                                            // opens.
                                            SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                                            FrmMain frm = new FrmMain();//加载支付控件                               
                                            LoadVPay(frm.Handle);
                                            frm.TopLevel = true;
                                            frm.ShowDialog();
                                            break;
                                        case 1: //右侧是商品的界面
                                            FrmMain2 NewPosfrm = new FrmMain2();//加载支付控件
                                            LoadVPay(NewPosfrm.Handle);
                                            NewPosfrm.TopLevel = true;
                                            NewPosfrm.ShowDialog();
                                            break;
                                        case 2:
                                        case 3:
                                            // Styles 2 and 3 share one form class. The style value
                                            // only selects between the tiny and the standard
                                            // layout.
                                            if (SysPara.Instance.setupOpSet.PosMainStyle == 2)
                                                CommonStatic._EnumFormStyle = Model.Enum.EnumFormStyle.TinyStyle;
                                            else
                                                CommonStatic._EnumFormStyle = Model.Enum.EnumFormStyle.StandardStyle;
                                            MILELOR.Cloud.POS.FormMain.NewFrmMain NewPosnewFrm = new MILELOR.Cloud.POS.FormMain.NewFrmMain();
                                            LoadVPay(NewPosnewFrm.Handle);
                                            NewPosnewFrm.TopLevel = true;
                                            NewPosnewFrm.ShowDialog();
                                            break;
                                        case 4:
                                            FrmMainNew NewFrm = new FrmMainNew();//加载支付控件
                                            LoadVPay(NewFrm.Handle);
                                            NewFrm.TopLevel = true;
                                            NewFrm.ShowDialog();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;

                            }

                        }
                        catch (Exception ex)
                        {
                            // Failures while opening the main window are only logged. The
                            // surrounding Login keeps running to its finally block.
                            Log.WriteLog(this.GetType(), ex);
                        }

                    }));

                }
            }
            catch (Exception ex)
            {
                ShowMsg("登陆异常");
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                Log.WriteDebug("登录完成.....");
                this.Cursor = Cursors.Default;
            }
        }
        //获取本机绑定机号
        private bool GetLocalJh()
        {
            // Reads the number saved under "1004" plus the branch number. If it is blank, the
            // selection dialog is shown and SysPara.Jh is checked again. The method returns true
            // only when it is non-blank after that. An exception returns false.
            bool bRet = false;
            try
            {
                //从本地数据库获取机号
                SysPara.Jh = BizSysParam.GetValue("1004" + SysPara.BranchNo).ToStringEx();
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                {
                    MessageBoxEx.Show(this, "本地机号为空，请给前台分配机号！");
                    MILELOR.Cloud.POS.Pub.FrmSelJH selFrm = new MILELOR.Cloud.POS.Pub.FrmSelJH();
                    selFrm.ShowDialog();
                }
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                    bRet = false;
                else
                    bRet = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return bRet;
        }
        //检查机号状态
        private bool CheckJh()
        {
            // Offline, this always passes. Online, the locally registered terminal is compared
            // with the server's value for SysPara.Jh. If nothing is registered locally, the
            // server's value is registered and the result of AddRegInfo is returned. A mismatch or
            // an exception returns false.
            bool bRet = false;
            try
            {
                BizSysJh bizSysJh = new BizSysJh();
                //检查机号是否被占用
                if (SysPara.Net)
                {
                    string RegedJh = string.Empty;
                    RegedJh = BizSysOper.GetRegJhTerminal();
                    string jh = bizSysJh.GetJhTerminal(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                    if (string.IsNullOrWhiteSpace(RegedJh))
                    {
                        bRet = BizSysOper.AddRegInfo(jh);
                    }
                    else
                    {
                        if (RegedJh == jh)
                            bRet = true;

                    }
                }
                else
                    bRet = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return bRet;
        }
        //保存软件相信信息
        private void AddSoftInfo()
        {
            // Three parameters are saved, and only the "1015" entry carries the softid. The save
            // results are ignored.
            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", sys_value = SysPara.softid.ToString(), sys_id = "1006" });
            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", sys_value = SysPara.operId, sys_id = "1007" });
            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = SysPara.softid, sys_value = SysPara.BranchNo, sys_id = "1015" });
        }
        //获取最大单据
        private void GetMaxSheetNo()
        {
            // Called only when SysPara.Net is true. The label shows progress while the lookup
            // runs.
            Log.WriteDebug("获取最大单号...");
            ShowMsg("获取最大单号...");
            BizSysOper.GetMaxSheetNo();
        }

        private void LoadVPay(IntPtr handle)
        {
            //加载支付控件    
            SetupPayInfo payInfo = BizPay.GetPayInfo();
            // The window handle comes from the main form that is about to be shown. The pay
            // version comes from the stored pay setup.
            vPayController.ShieldInitialize(handle, SysPara.softid.ToString(), "35", payInfo.bwPayVer);
            string msg = string.Empty;
            SysPara.IsVisibleSFZF = vPayController.IsSFZFVisible("35", ref msg);
            SysPara.IsFastPay = vPayController.IsScanfastVisible("35");
            ParamHelper.SetParamForVPay(payInfo);

            // This rule is read after the pay parameters are set, once per main window that is
            // opened.
            SysPara.POSSheetEndSubRule = BizSystem.GetValue(SysIds.POSSheetEndSubRule, false);
        }
        /// <summary>
        /// Reads the mall settings for the branch and normalizes nulls to empty strings. The
        /// feature is enabled only when Host, DBName and TokenEncryptCode are all non-empty, and
        /// zgShop, gzKey and ZDSaleNo play no part in that decision. A failed shop bind is only
        /// logged, and IsZDVisible still becomes true.
        /// </summary>
        private void LoadZDPay()
        {

            try
            {
                //商城信息
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.Host = BizSystem.GetBranchValue("ZhiDingVIPApiAddress");//支付接口地址
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.DBName = BizSystem.GetBranchValue("ZhiDingDBName");//项目名称
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.TokenEncryptCode = BizSystem.GetBranchValue("ZhiDingToken");//加密码     
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.bindCode = "bwpos";   //绑定机构
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.zgShop = BizSystem.GetBranchValue("ZhiDingBranch_id");//门店唯一性标识码（针对连锁）
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.gzKey = BizSystem.GetBranchValue("ZhiDingBranch_key");//每个商城唯一识别码（针对服务中心）
                MILELOR.Cloud.POS.Model.SysPara.ZDSaleNo = BizSystem.GetBranchValue("ZhiDingBranch_code");//门店编码
                // A null value becomes "" and other values are trimmed. A value of only spaces
                // passes IsNullOrEmpty but trims to "", so the feature stays disabled.
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.Host = string.IsNullOrEmpty(MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.Host) ? "" : MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.Host.Trim();
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.DBName = string.IsNullOrEmpty(MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.DBName) ? "" : MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.DBName.Trim();
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.TokenEncryptCode = string.IsNullOrEmpty(MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.TokenEncryptCode) ? "" : MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.TokenEncryptCode.Trim();
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.zgShop = string.IsNullOrEmpty(MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.zgShop) ? "" : MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.zgShop.Trim();
                MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.gzKey = string.IsNullOrEmpty(MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.gzKey) ? "" : MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.gzKey.Trim();
                MILELOR.Cloud.POS.Model.SysPara.ZDSaleNo = string.IsNullOrEmpty(MILELOR.Cloud.POS.Model.SysPara.ZDSaleNo) ? "" : MILELOR.Cloud.POS.Model.SysPara.ZDSaleNo.Trim();
                if (MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.Host != "" && MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.DBName != "" && MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.TokenEncryptCode != "")
                {
                    // The shop bind is attempted only when the database name contains
                    // "bwshopmall".
                    if (MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.DBName.Contains("bwshopmall"))
                    {
                        string sTime = BizUpdateApp.BizGetLocalVer();//更新智订版本
                        BizResult result = MILELOR.Cloud.POS.BLL.ShopMall.ZDUnitiy.AddShopBind(sTime, "");
                        if (!result.bResult)
                        {
                            MILELOR.Utility.Log.WriteLog(this.GetType(), result.errMsg);
                        }
                    }
                    MILELOR.Cloud.POS.Model.SysPara.IsZDVisible = true;
                }
                else
                {
                    MILELOR.Cloud.POS.Model.SysPara.IsZDVisible = false;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 启动桌面影音
        /// </summary>
        private void StartVideo()
        {
            try
            {
                // The player is created on every call, but it is started only when video is
                // enabled in the setup.
                DJVideo djVideo = new DJVideo();
                //1.盯捷防盗音视频
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    djVideo.StartVideo();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }
        /// <summary>
        /// 启动打印
        /// </summary>
        private void StartPrint()
        {
            // For the VIP trade, ticket printing is switched off and nothing is started. Otherwise
            // the same helper executable is launched for ticket printing, or for barcode and label
            // printing, but only when no process of that name is running and the file exists next
            // to the executable's Print folder.
            string path = string.Empty;
            try
            {
                if (PosTrade.VIP == SysPara.Trade)
                {
                    SysPara.Instance.setupPrintSet.IsTDPrint = false;
                    return;
                }
                //1.启动小票打印
                if (SysPara.Instance.setupPrintSet.IsTDPrint)
                {
                    if (!UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(path))
                            Process.Start(path);
                    }
                }
                //2.启动条码及标签打印
                if (SysPara.Instance.setupPrintSet.IsBarPrint
                    || SysPara.Instance.setupPrintSet.IsLabPrint)
                {
                    if (!UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(path))
                            Process.Start(path);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }
        private void ShowMsg(string msg)
        {
            try
            {
                // Called from both the poller and the UI thread. A failure is logged together with
                // the message that could not be shown.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        lblmsg.Text = msg;
                    }));
                }
                else
                {
                    lblmsg.Text = msg;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), msg + "\r\n" + ex.ToString());
            }
        }
        /// <summary>
        /// 生成二维码图片 大小 256
        /// </summary>
        /// <returns></returns>
        System.Drawing.Image GeneratorQR(string msg)
        {
            // Encodes the payload as UTF-8 with error-correction level H into a 256 by 256 bitmap
            // with no margin. pnlQRCode stretches it to the panel's 129 by 163 size.
            ZXing.BarcodeWriter barcodeWriter = new ZXing.BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE
            };
            barcodeWriter.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
            barcodeWriter.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ZXing.QrCode.Internal.ErrorCorrectionLevel.H);//容错等级
            int size = 256;
            barcodeWriter.Options.Height = size;
            barcodeWriter.Options.Width = size;
            barcodeWriter.Options.Margin = 0;
            BitMatrix matrix = barcodeWriter.Encode(msg);
            System.Drawing.Bitmap bitmap = barcodeWriter.Write(matrix);
            // The new image is assigned before the old one is disposed, so the panel never holds a
            // disposed image.
            System.Drawing.Image oldImage = pnlQRCode.BackgroundImage;
            pnlQRCode.BackgroundImage = bitmap;
            if (oldImage != null)
                oldImage.Dispose();
            return bitmap;
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            // The flag is cleared first, so the poller stops at its next loop check instead of
            // polling for a closed form.
            isContinue = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmLoginSQB_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyPreview is on, Escape reaches the form even when a child control has
            // focus.
            if (e.KeyCode == Keys.Escape)
            {
                isContinue = false;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        private void panelLine1_MouseDown(object sender, MouseEventArgs e)
        {
            // The form has no border, so dragging the top panel is the way to move it.
            WindowsAPI.MoveForm(this.Handle);
        }
    }
}
