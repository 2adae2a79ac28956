/*
 * Main window of a store data transfer tool. It restores saved login parameters, logs the store in
 * on a background thread, and then runs a repeated download-and-upload cycle for the store's data.
 * A successful Login fills SysParam.softId, operId and BranchNo, and DownPosData, UpPosData and
 * GetPosSysValue read those values later, so synchronisation depends on a completed login.
 * StartTransData and StopTransData share the threadTransfer field and use short-lived watcher
 * threads to wait for a running cycle to end. doTrans holds a lock on objThread, so two cycle
 * bodies never run at the same time, and worker threads reach the controls through Invoke,
 * BeginInvoke or the InvokeRequired check in ShowMsg.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Transfer.BLL;
using MILELOR.Food.Transfer.Instal;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MILELOR.Food.Transfer
{
    /// <summary>
    /// 门店数据传输工具
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        #region InitializeComponent 事件
        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="Find"></param>
        private void ShowText(bool Find) 
        {
            try
            {
                // Invoke is used even when already on the UI thread, so the method can be called
                // from any thread. If the window handle does not exist yet, Invoke throws, and the
                // catch below only logs the exception.
                this.Invoke(new ThreadStart(() =>
                {
                    lblDBInfo.Visible = Find;
                    picDBWait.Visible = Find;
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 测试MySQL数据库连接
        /// </summary>
        /// <returns></returns>
        private bool testsql()
        {
            try
            {
                // The test connects to the server's built-in "mysql" database rather than a store
                // database, so it checks only the address, port and credentials. Pooling is off
                // and the timeout is 5 seconds, so a wrong address fails fast instead of reusing
                // an earlier pooled connection.
                strConnetion = string.Format("server={0};port={1};database={2};user id={3};pwd={4};pooling=false;Connection Timeout=5;charset=utf8", cmbDBIP.Text, upDBPort.Text, "mysql", txtDBUser.Text, txtDBPwd.Text);
                if (!DBHelperMySQL.TestSystemDB(strConnetion))
                {
                    MessageBoxEx.Show("数据库连接失败！");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // The second log line records server, port and user but leaves the password out of
                // the log.
                Log.WriteLog(this.GetType(), string.Format("server={0};port={1};user id={2}", cmbDBIP.Text, upDBPort.Text, txtDBUser.Text));
                MessageBoxEx.Show("数据库连接失败，请检查设置是否正确！");
                return false;
            }
        }
        /// <summary>
        /// 加载登录信息
        /// </summary>
        private void LoginLoad()
        {
            labmsg.Text = "";
            try {
                // SysParam.svrAddr comes from the aliSrv key in the application's appSettings. It
                // is set before any stored values are read.
                SysParam.svrAddr = ConfigurationManager.AppSettings["aliSrv"];

                // Parameter 1006 holds the enterprise id that AddSoftInfo saves in encoded form.
                // All stored values are read with softid "0", which matches the softid 0 that
                // AddSoftInfo writes.
                string softid_1006 = BizSystem.GetValue("0", Utils.ToStringEx(1006.ToString()));
                int nVal;
                if (!String.IsNullOrWhiteSpace(softid_1006) )
                {
                    // A value that already parses as an integer is used as it stands, and anything
                    // else is decoded with the same key name AddSoftInfo passes to
                    // IOEDString.Request. For example, a stored "1234" stays "1234", while an
                    // encoded text is turned back into the id. A decode that yields blank text is
                    // treated as tampering.
                    if (!int.TryParse(softid_1006, out nVal)) softid_1006 = IOEDString.Out(softid_1006, "<softid-key>");
                    if (String.IsNullOrWhiteSpace(softid_1006))
                    {
                        MessageBoxEx.Show("数据库企业ID被篡改，软件无法正常使用");
                        Application.Exit();
                    }
                }
                txtsoftId.Text = softid_1006;
                if (!String.IsNullOrWhiteSpace(txtsoftId.Text))
                {
                    // Once an id has been stored, the field is locked, so the enterprise id used
                    // at the first successful login cannot be edited from this screen.
                    txtsoftId.Enabled = false;
                }
                else
                {
                    txtsoftId.Enabled = true;
                }

                string brano_1015 = BizSystem.GetValue("0", Utils.ToStringEx(1015.ToString()));
                if (!String.IsNullOrWhiteSpace(brano_1015))
                {
                    // The branch number (parameter 1015) follows the same rule as the enterprise
                    // id: an integer is kept, any other text is decoded, and blank decode output
                    // is reported as tampering.
                    if (!int.TryParse(brano_1015, out nVal)) brano_1015 = IOEDString.Out(brano_1015, "<branch-key>");
                    if (String.IsNullOrWhiteSpace(brano_1015))
                    {
                        MessageBoxEx.Show("数据库机构编号被篡改，软件无法正常使用");
                        Application.Exit();
                    }
                }
                
                txtBranchNo.Text = brano_1015;

                if (!String.IsNullOrWhiteSpace(txtBranchNo.Text))
                {
                    txtBranchNo.Enabled = false;
                }
                else
                {
                    txtBranchNo.Enabled = true;
                }
                // The password (1018) is always decoded because AddSoftInfo always stores it
                // encoded. The user name (1007) is stored and read as plain text.
                txtPwd.Text = IOEDString.Out(BizSystem.GetValue("0", Utils.ToStringEx(1018.ToString())), "<pwd-key>");
                txtUser.Text = BizSystem.GetValue("0", Utils.ToStringEx(1007.ToString()));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 登录数字键
        /// </summary>
        private void RegButton()
        {
            try
            {
                // Each control in pnlNum is cast to ButtonEx. A control of another type throws
                // here, and the loop stops, so buttons after it get no Click handler; the
                // exception is only logged.
                foreach (Control ctx in pnlNum.Controls)
                {
                    ((ButtonEx)ctx).Click += new EventHandler(btnNum_Click);

                }
            }
            catch (Exception ex)
            { 
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnNum_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's Tag selects the action. "cancel" and "del" are special, and any
                // other Tag text is typed into the focused control as keystrokes, so a digit
                // button's Tag is simply its digit.
                string erq =Utils.ToStringEx(((ButtonEx)sender).Tag);
                switch (erq)
                {
                     case "cancel":
                        Close();
                          DialogResult=DialogResult.No;
                        break;
                    case "del":
                        SendKeys.Send("{BACKSPACE}");
                        break;
                    default:
                        // SendKeys treats characters such as + ^ % ~ ( ) { } as special codes, so
                        // a Tag is typed literally only if it avoids them.
                        SendKeys.Send(erq);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType() ,ex);
            }
        }
        private void btnLogining_Click(object sender, EventArgs e)
        {
            // Both local service addresses must answer. The && stops early, so the Windows address
            // is tested only if the iOS address passed, and a failure of either one blocks the
            // login.
            if (MILELOR.Food.Transfer.BLL.TransCommon.NewTestNet(txtWebIPIOS.Text.Trim(),true)&&
               MILELOR.Food.Transfer.BLL.TransCommon.NewTestNet(txtWebIPWin.Text.Trim(),false))
            {
                ISShowMsg = false;
            }
            else
            {
                MessageBoxEx.Show("本地服务连接失败，请检查！");
                return;
            }
          
            // isbntLogin must already be true for the click to proceed. The line after validation
            // sets it to true again before the worker starts.
            if (!isbntLogin) return;
            string ret = string.Empty;
            labmsg.Text = string.Empty;
            try
            {
                // validateLogin returns an empty string when every required field is filled, and
                // returns a numbered message for the first missing field otherwise.
                ret = validateLogin();
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    labmsg.Text = ret;
                    return;
                }
                picWait.Visible = true;
                isbntLogin = true;
                // Login runs on a background thread so the network calls do not block the window.
                // IsBackground lets the process exit even while a login is still running.
                Thread thread = new Thread(new ThreadStart(Login));
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex)
            {
                labmsg.Text = "网络无法连接";
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 验证登录是否完整
        /// </summary>
        /// <returns></returns>
        private string validateLogin()
        {
            string ret = string.Empty;
            // Fields are checked in order enterprise id, user, password, and only the first gap is
            // reported and focused. The branch number is not required here.
            if (string.IsNullOrWhiteSpace(txtsoftId.Text))
            {
                ret = "1:请输入企业Id";
                txtsoftId.Focus();
                return ret;
            }
            if(string.IsNullOrWhiteSpace(txtUser.Text))
            {
                ret = "2:请输入用户名称";
                txtUser.Focus();
                return ret;
            }
            if(string.IsNullOrWhiteSpace(txtPwd.Text))
            {
                ret = "3:请输入密码";
                txtPwd.Focus();
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void Login()
        {
            try
            {
                string strMsg = string.Empty;
                string stfid = txtsoftId.Text.Trim();
                LoginUserParam Login = new LoginUserParam();
                Login.sUserPwd = txtPwd.Text.Trim();
                Login.sIsfast = "0";
                Login.sBranch_no = txtBranchNo.Text.Trim();
                Login.sUserId = txtUser.Text.Trim();
                int nTempVal;
                try
                {
                    // A non-numeric id such as "12a" makes int.Parse throw, and the catch turns
                    // that into a message without trying the network.
                    nTempVal = int.Parse(stfid);
                }
                catch
                {
                    ShowMsg("企业ID不正确", false);
                    return;
                }
                Login.iSoftid = nTempVal;
                #region 测试网络
                // The ping check runs before contacting the login service, so an offline machine
                // gets a network message instead of a login error.
                bool bPingRes = TransCommon.NetPing();
                if (!bPingRes)
                {
                    ShowMsg("无法连接服务，请检查网络", false);
                    return;
                }
                #endregion


                #region 新登录方式
                MILELOR.Food.Transfer.BLL.BizSysOper bizOper = new MILELOR.Food.Transfer.BLL.BizSysOper();
                Log.WriteDebug("开始登录...");
                ShowMsg("开始登录...", true);
                // On success, the returned softid, operid and branch number are copied into
                // SysParam. The sync key in DownPosData and UpPosData is built from these three
                // values.
                var ret = bizOper.Login(Login);
                if (ret.bResult)
                {
                    SysParam.softId = ret.softid;
                    SysParam.operId = ret.operid;
                    SysParam.BranchNo = ret.sBranch_no;
                    // These label assignments are marshalled onto the UI thread through Invoke.
                    this.Invoke(new ThreadStart(() =>
                    {
                        lbxSoftid.Text = " 企业ID   ：" + ret.softid.ToString();
                        lbxBranchNo.Text = "机构编号：" + ret.sBranch_no;
                        lbxBranchName.Text = "机构名称：" + ret.branch_name;
                    }));
                    // AddSoftInfo shows its own error message, so a failed save just ends the
                    // login here, and synchronisation is not started.
                    if (!AddSoftInfo())
                    {
                        return;
                    }

                    // Both calls run on the UI thread. TransferLoad reads the saved interval and
                    // then starts synchronisation through btnStart_Click.
                    this.Invoke(new ThreadStart(() =>
                    {
                        btnTransfer_Click(null, null);
                        TransferLoad();
                    }));
                    return;
                }
                var sErrCode = ret.sErrCode;
                // When the service sends an error code, it is appended to the message. For
                // example, errMsg "失败" with code "E1" shows as "失败,错误代码:E1".
                if (string.IsNullOrWhiteSpace(sErrCode))
                {
                    ShowMsg(ret.errMsg, false);
                }
                else
                {
                    ShowMsg(ret.errMsg + ",错误代码:" + sErrCode, false);
                }
                return;
                #endregion
            }
            catch (Exception ex)
            {
                ShowMsg("登录异常", false);
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                // The finally block logs completion on every path, including the early returns for
                // a bad id, a failed ping or a failed save.
                Log.WriteDebug("登录完成.....");
            }
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="picEn"></param>
        private void ShowMsg(string msg, bool picEn=false)
        {
            try
            {
                // ShowMsg is called both from the Login worker and from the UI thread, so it
                // marshals only when the calling thread does not own labmsg.
                if (labmsg.InvokeRequired)
                {
                    labmsg.Invoke(new ThreadStart(() =>
                    {
                        labmsg.Text = msg;
                        picWait.Visible = picEn;
                    }));
                }
                else
                {
                    labmsg.Text = msg;
                    picWait.Visible = picEn;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        private bool AddSoftInfo()
        {
            // Five parameters are written in the order 1006, 1007, 1015, 1016, 1018, all with
            // softid 0 so LoginLoad can read them back. The method stops at the first failed save
            // and logs its id, and values saved before the failure stay saved.
            bool bResult = true;
            #region 保存企业信息
            try
            {
                //企业Id
                bResult = BizSystem.SaveValue(new MILELOR.Food.Model.sys_systemParam
                {
                    softid = 0,
                    is_disp = "1",
                    sys_value = IOEDString.Request(txtsoftId.Text.Trim(), "<softid-key>"),
                    sys_id = Utils.ToStringEx(1006)
                });
                if (!bResult)
                {
                    ShowMsg("本地登录信息保存失败,请重试", false);
                    Log.WriteLog(this.GetType(), "1006保存失败");
                    return false;
                }
                //用户名
                bResult = BizSystem.SaveValue(new MILELOR.Food.Model.sys_systemParam
                {
                    softid = 0,
                    is_disp = "1",
                    sys_value = txtUser.Text.Trim(),
                    sys_id = Utils.ToStringEx(1007)
                });
                if (!bResult)
                {
                    ShowMsg("本地登录信息保存失败,请重试", false);
                    Log.WriteLog(this.GetType(), "1007保存失败");
                    return false;
                }
                //机构编号
                bResult = BizSystem.SaveValue(new MILELOR.Food.Model.sys_systemParam
                {
                    softid = 0,
                    is_disp = "1",
                    sys_value = IOEDString.Request(txtBranchNo.Text.Trim(), "<branch-key>"),
                    sys_id = Utils.ToStringEx(1015)
                });
                if (!bResult)
                {
                    ShowMsg("本地登录信息保存失败,请重试", false);
                    Log.WriteLog(this.GetType(), "1015保存失败");
                    return false;
                }
                // Parameter 1016 stores the branch number as plain text, next to the encoded copy
                // written under 1015.
                bResult = BizSystem.SaveValue(new MILELOR.Food.Model.sys_systemParam
                {
                    softid = 0,
                    is_disp = "1",
                    sys_value = txtBranchNo.Text.Trim(),
                    sys_id = Utils.ToStringEx(1016)
                });
                if (!bResult)
                {
                    ShowMsg("本地登录信息保存失败,请重试", false);
                    Log.WriteLog(this.GetType(), "1016保存失败");
                    return false;
                }
                //用户名密码
                bResult = BizSystem.SaveValue(new MILELOR.Food.Model.sys_systemParam
                {
                    softid = 0,
                    is_disp = "1",
                    sys_value = IOEDString.Request(txtPwd.Text.Trim(), "<pwd-key>"),
                     sys_id = Utils.ToStringEx(1018)
                });
                if (!bResult)
                {
                    ShowMsg("本地登录信息保存失败,请重试", false);
                    Log.WriteLog(this.GetType(), "1018保存失败");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                return false;
            }

            return true;
            #endregion
        }
        private void btnCancleLogin_Click(object sender, EventArgs e)
        {
            // The tray icon is shown before the window is hidden, which leaves a way to bring it
            // back through ntyIcon_DoubleClick or showMenuItem_Click.
            ntyIcon.Visible = true;
            // BeginInvoke queues the minimize to run after the click handler returns instead of
            // changing the window state inside the click.
            this.BeginInvoke(new ThreadStart(() =>
            {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                
            }));
            
        }
        #endregion

        #region 上传事件
        private void TransferLoad()
        {
            try
            {
                // The file is read from the folder of the executable, the same folder that SaveIni
                // writes it to.
                IniFile ini = new IniFile(Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini"));
                #region 时间设置
               
                // A TransTime value that converts to 0 falls back to 5, while a saved value such
                // as "10" is used directly. SaveIni writes this key when the form closes.
                string s = Utils.ToStringEx(ini.IniReadValue("SETTIME", "TransTime", ""));
                    upTime.Value = Utils.ToIntEx(s)==0?5: Utils.ToIntEx(s);
                #endregion
                btnStart_Click(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 开始同步
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Start and stop panels are toggled as a pair, so only the action that makes sense in
            // the current state is clickable, and the greyed image marks the disabled one.
            pnlStart.Enabled = false;
            pnlStop.Enabled = true;
            picStart.BackgroundImage = Properties.Resources.开始灰色;
            picStart.BackgroundImageLayout = ImageLayout.Zoom;
            picStop.BackgroundImage = Properties.Resources.停止;
            picStop.BackgroundImageLayout = ImageLayout.Zoom;
            this.TimerSync.Enabled = true;
            this.TimerSync.Start();
            // The interval is set to 100 ms after Start, and the timer runs at that interval from
            // then on.
            this.TimerSync.Interval = 100;
        }
        
        /// <summary>
        /// 停止同步
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            pnlStart.Enabled = true;
            pnlStop.Enabled = false;
            picStart.BackgroundImage = Properties.Resources.开始;
            picStart.BackgroundImageLayout = ImageLayout.Zoom;
            picStop.BackgroundImage = Properties.Resources.停止灰色;
            picStop.BackgroundImageLayout = ImageLayout.Zoom;
            // The timer is switched off first, then StopTransData waits for a running cycle and
            // reports the stop.
            this.TimerSync.Enabled = false;
            StopTransData();
        }

        /// <summary>
        /// 手动同步
        /// </summary>
        private void btnManual_Click(object sender, EventArgs e)
        {
            // Both branches call btnStart_Click, so a manual click restarts the timer whether or
            // not synchronisation was already running.
            if (this.pnlStart.Enabled)
            {
                btnStart_Click(sender, e);
            }
            else
            {
                btnStart_Click(sender, e);
            }
        }

        /// <summary>
        /// 启动同步
        /// </summary>
        private void StartTransData()
        {
            // transTime is taken from the interval control each time synchronisation starts, so a
            // changed value applies from the next start.
            isTrue = true;
            transTime = Utils.ToIntEx(upTime.Value);
            // When an earlier transfer thread exists, a watcher thread polls every 800 ms until it
            // has ended and only then starts a new cycle, so the UI thread never blocks waiting
            // for it.
            if (threadTransfer != null)
            {
                Thread threadStop = new Thread(new ThreadStart(() =>
                {
                    if (threadTransfer != null && threadTransfer.IsAlive)
                    {
                        TransferShowMsg("上次数据同步未执行完毕，等待中........", true);
                    }
                    while (true)
                    {
                        if (threadTransfer != null && threadTransfer.IsAlive)
                        {
                            Thread.Sleep(800);
                        }
                        else
                        {
                            try
                            {
                                threadTransfer = new Thread(new ThreadStart(() =>
                                {
                                    doTrans();
                                }));
                                threadTransfer.IsBackground = true;
                                threadTransfer.Start();
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), ex);
                            }
                            return;
                        }
                    }
                }));
                threadStop.IsBackground = true;
                threadStop.Start();
            }
            else
            {
                try
                {
                    // With no earlier thread, the first cycle starts at once on a background
                    // thread.
                    threadTransfer = new Thread(new ThreadStart(() =>
                    {
                        doTrans();
                    }));
                    threadTransfer.IsBackground = true;
                    threadTransfer.Start();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        /// <summary>
        /// 执行数据同步功能
        /// </summary>
        private void doTrans()
        {
            // The lock on objThread lets only one cycle body run at a time; the finally block
            // releases it even when a step throws.
            Monitor.Enter(objThread);
            try {
                List<MILELOR.Food.Model.UpInfo> upList = new List<MILELOR.Food.Model.UpInfo>();
                upList.Add(MILELOR.Food.Model.UpInfo.AllPos); /// 所有商品信息  
                upList.Add(MILELOR.Food.Model.UpInfo.CMData);
                upList.Add(MILELOR.Food.Model.UpInfo.PosSaleActionSheet);/// 销售存库单 
                upList.Add(MILELOR.Food.Model.UpInfo.PosSaleSheet);/// 前期发的 
                // Steps run in a fixed order: goods-receipt stock update, the conditional local
                // clear, download of store data, upload of the listed types, then sheet-number
                // matching. Every step except IsAddPosSheetno catches its own errors, so a failure
                // in one still lets the later steps run.
                GetJhQty();/// 1、进货验收估清  add_20131028  
                IsClearData();
                ///下载门店数据信息  BeginDownLoad 
                DownPosData();
                UpPosData(upList);/// 上传数据信息 
                IsAddPosSheetno();

            }
            catch (ThreadAbortException e)
            {
                Log.WriteLog(this.GetType(), "Start ThreadAbortException:" + e);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "Start Exception:" + ex);
            }
            finally
            {
                Monitor.Exit(objThread);
            }
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        private void IsClearData()
        {
            try
            {
                int aliValue = GetAliSysValue();
                int posValue = GetPosSysValue();
                // Local data is cleared only when the 1007 value from the login database exceeds
                // the store database's. For example, 5 against 3 clears local data and then calls
                // UpdateTable, while equal values leave data untouched.
                if (aliValue > posValue)
                {
                    ClearDataDB();
                    UpdateTable();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获取登录数据库的SYS_ID
        /// </summary>
        /// <returns></returns>
        private int GetAliSysValue()
        {
            return Utils.ToIntEx(BizSystem.GetAliValue("1007", false));
        }

        /// <summary>
        /// 获取Pos数据库的SYS_ID
        /// </summary>
        /// <returns></returns>
        private int GetPosSysValue()
        {
            // The store-side value is looked up by enterprise id and branch number, so it depends
            // on SysParam having been filled by a successful login.
            return Utils.ToIntEx(TransCommon.GetValue(Utils.ToStringEx(SysParam.softId), SysParam.BranchNo, "1007"));
        }

        #region 更新商品单据表
        /// <summary>
        /// 更新表
        /// </summary>
        private void UpdateTable()
        {
            // The return values here and in ClearDataDB are not checked, so a failed update or
            // clear does not stop the cycle.
            var result = BizSystem.UpdateCmtrans();
        }
        /// <summary>
        /// 匹配单号
        /// </summary>
        private void IsAddPosSheetno()
        {
            BizSystem.IsAddPosSheetno();
        }
        #endregion

        /// <summary>
        /// 清空数据
        /// </summary>
        private void ClearDataDB()
        {
            var result = BizSystem.ClearDataDB();
        }

        /// <summary>
        /// 停止同步
        /// </summary>
        private void StopTransData()
        {
            // isTrue is cleared before waiting. If no transfer thread has ever started, nothing
            // else happens and no stop message is shown.
            isTrue = false;
            if (threadTransfer != null)
            {
                // A watcher thread waits for the running cycle to finish, polling every 800 ms.
                // The "stopping" message appears only when a cycle was still running.
                Thread threadStop = new Thread(new ThreadStart(() =>
                {
                    if (threadTransfer != null && threadTransfer.IsAlive)
                    {
                        Thread.Sleep(1000);
                        TransferShowMsg("正在停止同步........", true);
                    }
                    while (true)
                    {
                        if (threadTransfer != null && threadTransfer.IsAlive)
                        {
                            Thread.Sleep(800);
                        }
                        else
                        {
                            try
                            {
                                // Abort is reached only after IsAlive has gone false, and the stop
                                // message is shown right after it.
                                threadTransfer.Abort();
                                TransferShowMsg("数据同步已经停止！", true);
                            }
                            catch (ThreadAbortException e)
                            {
                                Log.WriteLog(typeof(FrmMain), "Stop ThreadAbortException:" + e);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), "Stop Exception:" + ex);
                            }
                            return;
                        }

                    }
                }));
                threadStop.IsBackground = true;
                threadStop.Start();
            }
        }

        /// <summary>
        /// ///1、进货验收估清
        /// </summary>
        private void GetJhQty()
        {
            try
            {
                var Results = BizSystem.SaveJhQty();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "GetJh:" + ex);
            }
        }

        /// <summary>
        /// 下载门店数据资料
        /// </summary>
        private void DownPosData()
        {
            try
            {
                // The service key combines enterprise id, operator id and branch number from
                // SysParam, so all three must come from a completed login.
                string srvKey = HashEncode.GetKey(Utils.ToStringEx(SysParam.softId), SysParam.operId, SysParam.BranchNo);
                BizDownData bizDown = new BizDownData();
                string bizName = "zip";
                // A new BizDownData is created on each cycle, and its messages go to the log box
                // through TransferShowMsg.
                bizDown.DownShowMsg += new Action<string, bool>(TransferShowMsg);
                var res = bizDown.GetData(srvKey, Utils.ToStringEx(SysParam.softId), SysParam.BranchNo, bizName);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 上传数据资料
        /// </summary>
        /// <param name="upList">上传类型</param>
        private void UpPosData(List<MILELOR.Food.Model.UpInfo> upList)
        {
            try
            {
               string srvKey = HashEncode.GetKey(Utils.ToStringEx(SysParam.softId), SysParam.operId, SysParam.BranchNo);
                BizUpload upPos = new BizUpload();
                upPos.UpShowMsg += new Action<string, bool>(this.TransferShowMsg);
                Log.WriteDebug("获取上传数据列表");
                TransferShowMsg("获取上传数据列表", true);
                // Types are uploaded in list order: all goods, CMData, the sales action sheet and
                // the sales sheet. The try block wraps the whole loop, so an exception on one type
                // skips the remaining types for this cycle, and the per-item results are not
                // checked.
                foreach (MILELOR.Food.Model.UpInfo item in upList)
                {
                    var upResult = upPos.UpPosSaleData(srvKey, item);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 记录运行状态
        /// </summary>
        /// <param name="strMsg"></param>
        /// <param name="isTrue"></param>
        private void TransferShowMsg(string strMsg, bool isTrue)
        {
            // Both the download and upload helpers report through this method, so every status
            // line in rtxtLog passes through AppUtils.Append.
            AppUtils.Append(isTrue, strMsg, rtxtLog, "");
        }
        #endregion

        #region 控件事件

        private void pnlStart_MouseEnter(object sender, EventArgs e)
        {
            // Hover styling gives the panel a light background, a border and an orange label, and
            // MouseLeave sets them back.
            pnlStart.BackColor = Color.FromArgb(245, 245, 245);
            pnlStart.BorderStyle = BorderStyle.FixedSingle;
            lblStart.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlStart_MouseLeave(object sender, EventArgs e)
        {
            // Mono recreates a panel's window when its border changes and then reports a leave while
            // the pointer is still over it; such a leave is no leave (and would flip the border again).
            if (pnlStart.ClientRectangle.Contains(pnlStart.PointToClient(Control.MousePosition))) return;
            pnlStart.BackColor = Color.FromArgb(253, 253, 253);
            pnlStart.BorderStyle = BorderStyle.None;
            lblStart.ForeColor = Color.FromArgb(63, 63, 63);
        }

        private void pnlStop_MouseEnter(object sender, EventArgs e)
        {
            pnlStop.BackColor = Color.FromArgb(245, 245, 245);
            pnlStop.BorderStyle = BorderStyle.FixedSingle;
            lblStop.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlStop_MouseLeave(object sender, EventArgs e)
        {
            // Same guard as pnlStart_MouseLeave against leave events that arrive while the pointer
            // is still inside the panel.
            if (pnlStop.ClientRectangle.Contains(pnlStop.PointToClient(Control.MousePosition))) return;
            pnlStop.BackColor = Color.FromArgb(253, 253, 253);
            pnlStop.BorderStyle = BorderStyle.None;
            lblStop.ForeColor = Color.FromArgb(63, 63, 63);
        }

        private void pnlManualOper_MouseEnter(object sender, EventArgs e)
        {
            pnlManualOper.BackColor = Color.FromArgb(245, 245, 245);
            pnlManualOper.BorderStyle = BorderStyle.FixedSingle;
            lblManualOper.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlManualOper_MouseLeave(object sender, EventArgs e)
        {
            // Same pointer-inside guard as the other two panels.
            if (pnlManualOper.ClientRectangle.Contains(pnlManualOper.PointToClient(Control.MousePosition))) return;
            pnlManualOper.BackColor = Color.FromArgb(253, 253, 253);
            pnlManualOper.BorderStyle = BorderStyle.None;
            lblManualOper.ForeColor = Color.FromArgb(63, 63, 63);
        }
        #endregion


        #region 工具栏事件

        /// <summary>
        /// 清屏
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.rtxtLog.Clear();
        }

        /// <summary>
        /// 显示主界面
        /// </summary>
        private void showMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The restore is queued with BeginInvoke and shows the window in the taskbar
                // again, which reverses btnCancleLogin_Click. ntyIcon_DoubleClick does the same
                // steps.
                this.BeginInvoke(new ThreadStart(() =>
                {
                    ShowInTaskbar = true;
                    WindowState = FormWindowState.Normal;
                    Activate();
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        private void tscExit_Click(object sender, EventArgs e)
        {
            // Exit happens only when the question dialog returns OK. The tray icon is disposed
            // first, then the program's exit handler runs, then the application exits.
            if (MessageBoxEx.ShowQuestion("是否确定退出门店同步云端工具？", "示例软件") == DialogResult.OK)
            {
                ntyIcon.Dispose();
                Program.Application_ApplicationExit(sender, e);
                Application.Exit();
            }
        }

        /// <summary>
        /// 双击打开
        /// </summary>
        private void ntyIcon_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.BeginInvoke(new ThreadStart(() =>
                {
                    ShowInTaskbar = true;
                    WindowState = FormWindowState.Normal;
                    Activate();
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

         #region 属性、方法、事件
         
         /// <summary>
         /// 自动保存数据到配置文件
         /// </summary>
        private void SaveIni()
         {
             try
             {
                 // The same file next to the executable is read by TransferLoad. The interval and
                 // the database connection settings are written on each close.
                 IniFile ini = new IniFile(Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini"));
                 ini.IniWriteValue("SETTIME","TransTime", Utils.ToStringEx(upTime.Value));//同步时间
                 ////数据库信息
                 ini.IniWriteValue("DBINFO", "ServerAddr", cmbDBIP.Text.Trim());
                 ini.IniWriteValue("DBINFO", "Port", Utils.ToStringEx(upDBPort.Value));//端口
                 ini.IniWriteValue("DBINFO", "DBName", txtDBName.Text.Trim());
                 ini.IniWriteValue("DBINFO", "DBUser", txtDBUser.Text.Trim());
                 // The database password is written through DEncrypt.Encrypt instead of as plain
                 // text.
                 ini.IniWriteValue("DBINFO", "DBPwd", DEncrypt.Encrypt(txtDBPwd.Text.Trim()));
             }
             catch (Exception ex) { Log.WriteLog(this.GetType(),ex); }
         }
         #endregion

        /// <summary>
        /// 无边框窗口拖拽移动
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Releasing the mouse capture and sending WM_SYSCOMMAND with a move command lets
                // Windows drag the borderless form while the button is held on the title panel.
                ReleaseCapture();
                SendMessage(this.Handle, 0x0112, 0xF012, 0);
            }
            catch { }
        }
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved and the tray icon is disposed on every close of this form.
            SaveIni();  
            ntyIcon.Dispose();
        }
    }

}
