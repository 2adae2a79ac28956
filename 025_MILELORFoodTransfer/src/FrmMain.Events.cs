/*
 * Handles the main form's events for a sync tool that manages a local store service named
 * BWPOSSrv, an IIS site and a MySQL database. It covers checking for and applying updates,
 * starting and stopping the site and the service, backing up, restoring, clearing and switching
 * the database, saving ports and toggling timed data transfer. Handlers that change the database
 * or the configuration first stop BWPOSSrv after the user confirms. Afterwards they start it again
 * through btnStartWin_Click, or restart the whole process. Slow work runs on background threads or
 * tasks, and results reach the UI through Invoke, ShowText, ControlEnabled and the locked
 * InvokeSetText appender, which writes timestamped, colored lines. Settings live in INI files and
 * Config.xml beside the executable.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Transfer.BLL;
using MILELOR.Food.Transfer.Instal;
using MILELOR.Food.Transfer.Properties;
using MILELOR.Utility;
using System.Data.Odbc;
using System.Runtime.CompilerServices;


namespace MILELOR.Food.Transfer
{
    public partial class FrmMain : FrmBase
    {
        #region  后台升级
        /// <summary>
        /// Reads the update address from the update batch file and asks CheckUpdate what to do: 1
        /// means a newer version exists, 0 means current and -1 means the check failed. On 1 it
        /// stops BWPOSSrv if running, runs the batch, applies database scripts, starts the service
        /// again and restarts the process. A null e marks a call from code, which keeps the
        /// "already latest" message quiet.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                string url = string.Empty;   //获取文件
                //从bat中读取文件地址
                string txtPath = System.Windows.Forms.Application.StartupPath + "\\Update\\updata\\升级调用.bat";
                // When the batch file is missing, url stays empty and CheckUpdate is still called
                // with it.
                if (File.Exists(txtPath))
                {
                    System.IO.StreamReader streamReader = new StreamReader(txtPath, System.Text.Encoding.Default); ;
                    string text = streamReader.ReadLine();//已经读取的每行内容
                    if (text != null)
                    {
                        // All three characters ':', '/' and '-' must appear before the line is
                        // treated as holding an address.
                        if (text.Contains(":") && text.Contains("/") && text.Contains("-"))
                        {
                            // The first line of the batch file is expected to hold the update
                            // address after a '-'; a line without a '-' leaves the url empty.
                            string[] urlTxt = text.Split('-');
                            url = urlTxt[1].Trim();
                        }
                    }
                    streamReader.Close();
                }

                int i1 = CheckUpdate(url, System.Windows.Forms.Application.StartupPath + "\\Update\\updata");
                if (i1 == 1) //更新
                {
                    // The service is stopped only when it is running. Declining or a failed stop
                    // abandons the update before the batch runs.
                    if (SvrManager.Type("BWPOSSrv") == (int)SvrState.Running)
                    {
                        string msg1 = string.Empty;
                        if (MessageBoxEx.ShowQuestion("发现文件新版本,停止门店餐饮服务才能升级，是否确定停止服务？") == DialogResult.OK)
                        {
                            if (SvrManager.Stop("BWPOSSrv", ref msg1))
                            {
                                lblStateWin.Text = "服务状态：停止";
                            }
                            else
                            {
                                MessageBoxEx.Show("停止服务失败，错误原因:" + msg1);
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }

                    string error = string.Empty;
                    // CallBAT reports failure only through error. A non-empty value is shown and
                    // logged, and the database scripts and restart are skipped.
                    TransCommon.CallBAT(out error);
                    if (!string.IsNullOrEmpty(error))
                    {
                        MessageBoxEx.Show(error);
                        Log.WriteLog(this.GetType(), error);
                    }
                    else
                    {
                        if (File.Exists(this.AppPath + SqlUrl))
                        {                         
                            IniFile iniFile = new IniFile(this.AppPath + SqlUrl);
                            string ServerAddr = iniFile.IniReadValue("DBINFO", "ServerAddr", "127.0.0.1");
                            string Port = iniFile.IniReadValue("DBINFO", "Port", "3326");
                            string DBName = iniFile.IniReadValue("DBINFO", "DBName", "");
                            string DBUser = iniFile.IniReadValue("DBINFO", "DBUser", "sa");
                            // The stored password is kept encrypted in the INI file and is
                            // decrypted before it goes into the connection string.
                            string DBPwd = DEncrypt.Decrypt(iniFile.IniReadValue("DBINFO", "DBPwd", "admin"));
                            // pooling=false keeps no connection open after the upgrade, and
                            // Connection Timeout=5 limits the wait on an unreachable server to
                            // five seconds.
                            string connStr1 = string.Format("server={0};Port={1};database={2};user id={3};Password={4};pooling=false;Connection Timeout=5;charset=utf8", ServerAddr, Port, DBName, DBUser, DBPwd);
                            // The message box blocks, so the scripts start only after the user
                            // dismisses it.
                            MessageBoxEx.Show("窗口关闭后，将会执行数据库脚本更新，更新完成程序将会自动重启，请勿关闭同步工具！");

                            DBCommon.Upgrade(connStr1, false,false);
                        }

                        // The service start is marshalled to the UI thread because
                        // btnStartWin_Click writes to form controls.
                        this.Invoke(new ThreadStart(delegate
                        {
                            btnStartWin_Click(null, null);
                        }));


                        MessageBoxEx.Show("程序将会自动重启！");
                        // ExitThread, Exit and Restart are followed by Kill, so the current
                        // process ends even if something keeps it from exiting normally.
                        Application.ExitThread();
                        Application.Exit();
                        Application.Restart();
                        Process.GetCurrentProcess().Kill();
                    }
                }
                else if (i1 == 0)
                {
                    // A real button click always passes an EventArgs, so only a click shows that
                    // the version is current.
                    if (e != null)
                    {
                        MessageBoxEx.Show("当前已经是最新版本了！");
                    }
                }
                else if (i1 == -1)
                {
                    MessageBoxEx.Show("文件自动检查更新失败！");
                }
                return;
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the batch file, is only logged; the
                // user sees nothing.
                Log.WriteLog(this.GetType(), ex);
            }

        }

        #endregion
        #region  事件

        /// <summary>
        /// Reports whether TransCommon.TestNet reaches the address in txtWebIP. Exceptions are
        /// logged without a message.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (TransCommon.TestNet(txtWebIP.Text))
                {
                    MessageBoxEx.Show("服务连接成功");
                }
                else
                {
                    MessageBoxEx.Show("服务连接失败");
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }


        }

        /// <summary>
        /// Overlays pnlMain with a 675x20 WhiteSmoke strip at (125,82) and, just below at y=102, a
        /// 672x1 black line. Both are brought to the front so they cover the controls beneath. Each
        /// call adds two new labels and none are removed.
        /// </summary>
        private void pnlMainPaint()
        {
            Label lblzd = new Label();
            pnlMain.Controls.Add(lblzd);
            lblzd.Location = new Point(125, 82);
            lblzd.Name = "lblzd";
            lblzd.ForeColor = System.Drawing.Color.WhiteSmoke;
            lblzd.BackColor = System.Drawing.Color.WhiteSmoke;
            lblzd.Size = new Size(675, 20);
            lblzd.Text = string.Empty;
            lblzd.BringToFront();

            Label lblB = new Label();
            pnlMain.Controls.Add(lblB);
            lblB.Location = new Point(125, 102);
            lblB.Name = "lblBlack";
            lblB.ForeColor = System.Drawing.Color.Black;
            lblB.BackColor = System.Drawing.Color.Black;
            lblB.Size = new Size(672, 1);
            lblB.Text = string.Empty;
            lblB.BringToFront();
        }

        /// <summary>
        /// 开始服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click_1(object sender, EventArgs e)
        {
            string msg = string.Empty;
            try
            {
                // The trimmed text of cmbServer names the IIS site, and true asks IISwebSite to
                // start it.
                string webSiteName = cmbServer.Text.Trim();
                bool flag;
                flag = IISAdminLib.IISwebSite(webSiteName, true, out msg);
                
                // A null sender marks a call from code, which suppresses the result message.
                if (sender != null)
                    MessageBoxEx.Show(msg);
                if (flag)
                {
                    // After a successful change the site list is reloaded, and the chosen name is
                    // written back into the combo.
                    LoadWebSite();
                    cmbServer.Text = webSiteName;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click_1(object sender, EventArgs e)
        {
            // Stopping needs confirmation first. The result message is always shown here, and the
            // list is reloaded only when IISwebSite succeeds.
            if (MessageBoxEx.ShowQuestion("确定停止IIS服务？") == DialogResult.OK)
            {
                string msg = string.Empty;
                try
                {
                    string webSiteName = cmbServer.Text.Trim();
                    bool flag = IISAdminLib.IISwebSite(webSiteName, false, out msg);
                    MessageBoxEx.Show(msg);
                    if (flag)
                    {
                        LoadWebSite();
                        cmbServer.Text = webSiteName;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        /// <summary>
        /// 备份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackupDB_Click(object sender, EventArgs e)
        {
            try
            {
                // validateDB(false) must pass before the folder dialog opens.
                if (validateDB(false))
                {
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The file is named after the trimmed database name in the chosen folder;
                        // for example, folder D:\bak and name shop give D:\bak\shop.sql.
                        string savePath = Path.Combine(dialog.SelectedPath, txtDBName.Text.Trim() + ".sql");
                        picDBWait.Visible = true;
                        // A background thread keeps the form responsive and does not hold the
                        // process open on exit. Name and path are packed as "name|path" for
                        // BackupDatabase to split.
                        Thread backupThrod = new Thread(new ParameterizedThreadStart(BackupDatabase));
                        backupThrod.IsBackground = true;
                        backupThrod.Start(txtDBName.Text + "|" + savePath);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It reads text boxes directly and relies on ShowText and
        /// ControlEnabled to handle cross-thread access. Controls are re-enabled on completion
        /// and after an exception.
        /// </summary>
        private void BackupDatabase(object DBName)
        {
            try
            {
                // str[0] is the database name and str[1] the target file, following the packing in
                // btnBackupDB_Click.
                string[] str = Utils.ToStringEx(DBName).Split('|');
                string msg2 = string.Empty;
                ShowText("正在备份数据库，请稍等………");
                ControlEnabled(false);
                ShowText(true);
                // User, password and port come straight from the form fields, and msg2 receives
                // the failure reason shown below.
                if (DBCommon.MysqlBackupDatabase(str[0], str[1], txtDBUser.Text, txtDBPwd.Text, upDBPort.Text, ref msg2))
                {
                    ShowText("数据库备份成功!");
                    MessageBoxEx.Show("数据库备份成功");
                }
                else
                {
                    ShowText("数据库备份失败，失败原因：" + msg2);
                }
                ShowText(false);
                ControlEnabled(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                ShowText(false);
                ControlEnabled(true);
            }
        }

        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecoverDB_Click(object sender, EventArgs e)
        {
            try
            {
                // BWPOSSrv must be stopped before a restore. Declining or a failed stop leaves the
                // database untouched.
                if (SvrManager.Type("BWPOSSrv") == (int)SvrState.Running)
                {
                    string msg1 = string.Empty;
                    if (MessageBoxEx.ShowQuestion("停止门店餐饮服务才能恢复帐套，是否确定停止服务？") == DialogResult.OK)
                    {
                        if (SvrManager.Stop("BWPOSSrv", ref msg1))
                        {
                            lblStateWin.Text = "服务状态：停止";
                        }
                        else
                        {
                            MessageBoxEx.Show("停止服务失败，错误原因:" + msg1);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // A second confirmation follows because the restore closes every connection to the
                // current database.
                if (MessageBoxEx.ShowQuestion("还原数据库会关闭当前数据库所有连接，是否继续？") == DialogResult.OK)
                {
                    if (HYvalidateDB(true))
                    {
                        OpenFileDialog ofd = new OpenFileDialog();
                        ofd.Multiselect = true;
                        ofd.Title = "请选择数据库备份文件";
                        ofd.Filter = "|*.sql";
                        // Only after a file is chosen does the wait picture show and the restore
                        // thread start, with the "name|path" packing that RestoreDatabase splits.
                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            picDBWait.Visible = true;
                            Thread backupThrod = new Thread(new ParameterizedThreadStart(RestoreDatabase));
                            backupThrod.IsBackground = true;
                            backupThrod.Start(txtDBName.Text + "|" + ofd.FileName);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Worker-thread counterpart of BackupDatabase. It restores the file, runs the upgrade
        /// scripts on the restored database, starts the service on the UI thread and refreshes the
        /// version label. Controls are re-enabled on success, failure and exception alike.
        /// </summary>
        private void RestoreDatabase(object DBName)
        {
            try
            {
                string[] str = Utils.ToStringEx(DBName).Split('|');
                string filePath = str[1];
                string msg = string.Empty;
                ShowText("正在还原数据库，耗时很长请耐心等待,请不要关闭程序………");
                ControlEnabled(false);
                ShowText(true);
                // strConnetion serves as the server connection for the restore. On success the
                // upgrade below reuses it with every "mysql" replaced by the database name, so
                // database=mysql becomes database=shop for a database called shop.
                if (DBCommon.MysqlRestoreDatabase(str[0], filePath, txtDBUser.Text, txtDBPwd.Text, upDBPort.Text, strConnetion, ref msg))
                {   
                    //下层数据库升级
                    DBCommon.Upgrade(strConnetion.Replace("mysql", str[0]), true, true);
                    ShowText("数据库还原成功!");
                    MessageBoxEx.Show("数据库还原成功");

                    // This runs on the worker thread, so the service start is marshalled through
                    // Invoke because btnStartWin_Click touches controls.
                    this.Invoke(new ThreadStart(delegate
                    {
                        btnStartWin_Click(null, null);
                    }));
                    // GetDBVersion reads and writes controls only through Invoke, so it can be
                    // called from this thread.
                    GetDBVersion();
                }
                else
                {
                    ShowText("数据库还原失败，失败原因：" + msg);
                }
                ShowText(false);
                ControlEnabled(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                ShowText(false);
                ControlEnabled(true);
            }
        }

        private void btnSwitchDB_Click(object sender, EventArgs e)
        {
            try
            {
                string msg1 = string.Empty;
                // Switching needs BWPOSSrv stopped. Declining or a failed stop ends the handler
                // without opening the switch dialog.
                if (SvrManager.Type("BWPOSSrv") == (int)SvrState.Running)
                {

                    if (MessageBoxEx.ShowQuestion("停止门店餐饮服务才能切换帐套，是否确定停止服务？") == DialogResult.OK)
                    {
                        if (SvrManager.Stop("BWPOSSrv", ref msg1))
                        {
                            lblStateWin.Text = "服务状态：停止";
                        }
                        else
                        {
                            MessageBoxEx.Show("停止服务失败，错误原因:" + msg1);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (HYvalidateDB(false))
                {
                    // FrmSwitchDB is modal. An empty DBName after it closes means nothing was
                    // chosen, and nothing changes.
                    FrmSwitchDB frm = new FrmSwitchDB(strConnetion, txtDBName.Text);
                    frm.ShowDialog();
                    if (!string.IsNullOrEmpty(frm.DBName))
                    {
                        txtDBName.Text = frm.DBName;
                        // The data path is built relative to the parent of the executable folder.
                        labDBPath.Text = Path.GetFullPath(Path.Combine(Application.StartupPath, "..")) + "\\MySQL556\\MySql556\\data\\" + frm.DBName + "\\";
                        // The new name is persisted before the restart so the restarted process
                        // uses the switched database.
                        IniWriteValue();
                        MessageBoxEx.Show("切换帐套成功,软件将会自动重启!");
                        // The service is started again before the process restarts itself the same
                        // way as after an update.
                        SvrManager.Runing("BWPOSSrv", ref msg1, null, true);
                        Application.ExitThread();
                        Application.Exit();
                        Application.Restart();
                        Process.GetCurrentProcess().Kill();

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Swaps the enabled state and images of the start and stop panels and starts TimerSync.
        /// </summary>
        private void pnlStart_Click(object sender, EventArgs e)
        {
            pnlStart.Enabled = false;
            pnlStop.Enabled = true;
            picStart.BackgroundImage = Resources.开始灰色;
            picStart.BackgroundImageLayout = ImageLayout.Zoom;

            picStop.BackgroundImage = Resources.停止;
            picStop.BackgroundImageLayout = ImageLayout.Zoom;

            TimerSync.Enabled = true;
            TimerSync.Start();
            // A 100 ms interval makes the first transfer start almost at once. TimerSync_Tick then
            // sets the interval to the minutes in upTime.
            TimerSync.Interval = 100;
        }

        /// <summary>
        /// Restores the start panel, greys out stop, halts TimerSync and ends the current transfer
        /// through StopTransData.
        /// </summary>
        private void pnlStop_Click(object sender, EventArgs e)
        {
            pnlStart.Enabled = true;
            pnlStop.Enabled = false;
            picStart.BackgroundImage = Resources.开始;
            picStart.BackgroundImageLayout = ImageLayout.Zoom;
            picStop.BackgroundImage = Resources.停止灰色;
            picStop.BackgroundImageLayout = ImageLayout.Zoom;
            TimerSync.Enabled = true;
            TimerSync.Stop();
            StopTransData();
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (validateDB(false))
                {
                    string msg = string.Empty;
                    // DatabaseClear works on the database named in txtDBName through strConnetion,
                    // and msg carries the failure reason.
                    if (DBCommon.DatabaseClear(txtDBName.Text, strConnetion, ref msg))
                    {
                        MessageBoxEx.Show("清除帐套日志成功！");
                    }
                    else
                    {
                        MessageBoxEx.Show("清除帐套日志失败，失败原因：" + msg);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获取数据库版本
        /// </summary>
        private void GetDBVersion()
        {
            string DBName = string.Empty;
            try
            {
                // Form fields are read through Invoke, so the method works from a worker thread
                // such as RestoreDatabase; the connection string is assembled on the UI thread.
                this.Invoke(new ThreadStart(delegate
                {
                    DBName = string.Format("server={0};Port={1};database={2};user id={3};Password={4};pooling=false;Connection Timeout=5;charset=utf8", cmbDBIP.Text, upDBPort.Text, txtDBName.Text, txtDBUser.Text, txtDBPwd.Text);
                }));
                // The version query runs on the calling thread, and only the label update is
                // marshalled back.
                string version = DBCommon.GetDBVersion(DBName, "11111");
                this.Invoke(new ThreadStart(delegate
                {
                    lblDBVersion.Text = version;
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 注册业务
        /// <summary>
        /// Enter moves focus along the login fields (soft id, branch number, user, password) and
        /// selects the next field's text so typing replaces it.
        /// </summary>
        private void txtsoftId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtBranchNo.SelectAll();
                txtBranchNo.Focus();
            }
        }

        private void txtBranchNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtUser.SelectAll();
                txtUser.Focus();
            }
        }

        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtPwd.SelectAll();
                txtPwd.Focus();
            }
        }

        /// <summary>
        /// In the password box, Enter submits the login and Escape cancels it.
        /// </summary>
        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnLogining_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnCancleLogin_Click(sender, e);
        }
        #endregion

        #region 窗口操作


        /// <summary>
        /// A normal window is minimized; any other state, including maximized, returns to normal.
        /// </summary>
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region  配置ID和端口

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Short-circuit: when the service is not running no question is asked; otherwise the
            // user must confirm. Either way Stop is called next.
            if (SvrManager.Type("BWPOSSrv") != (int)SvrState.Running || MessageBoxEx.ShowQuestion("停止门店餐饮服务才能配置ID和端口，是否确定停止服务？") == DialogResult.OK)
            {
                string msg1 = string.Empty;
                // When Stop fails, the new settings are not saved and only the reason is logged.
                if (SvrManager.Stop("BWPOSSrv", ref msg1))
                {
                    // The label is set through its own Invoke so the update is marshalled to the
                    // thread that owns the control.
                    lblStateWin.Invoke(new ThreadStart(delegate
                    {
                        lblStateWin.Text = "服务状态：停止";
                    }));

                    AppUtils.Append(true, "门店餐饮服务停止成功！", rtxShowMsg, Tl.GetLongNowDate);
                    // Address and ports are copied from the form into config, which is saved as
                    // Config.xml under AppPath. The service starts again only if the save
                    // succeeds.
                    config.POSSrvAddr = cmbWinIP.Text;
                    config.POSSrvPort = upWinPort.Text;
                    config.IOSAndroidPort = upIOSPort.Text;
                    if (Xml.SaveConfig(config, AppPath, "Config.xml"))
                    {
                        btnStartWin_Click(null, null);
                    }
                    else
                    {
                        MessageBoxEx.Show("保存配置失败！");
                    }
                }
                else
                {
                    AppUtils.Append(false, "门店餐饮服务停止失败，失败原因:" + msg1, rtxShowMsg, Tl.GetLongNowDate);
                    return;
                }
            }
        }
        #endregion

        #region 输出文本
        /// <summary>
        /// Instance entry point that forwards to InvokeSetText with the arguments reordered.
        /// </summary>
        public void Append(bool iState, string text, RichTextBox richTextBox, string dateTime)
        {
            InvokeSetText(iState, richTextBox, dateTime, text);
        }

        /// <summary>
        /// 跨线程、携调用
        /// </summary>
        /// <param name="text"></param>
        private static void InvokeSetText(bool iState, RichTextBox textBox, string dateTime, string text)
        {
            // Any exception while writing is swallowed by the empty catch, so a failed log line
            // disappears silently.
            try
            {
                // The shared lock serializes writers from different threads so their lines do not
                // interleave. Invoke waits for the UI thread, so the lock is held until the line
                // is written.
                lock (objText)
                {
                    // Empty or null text writes nothing.
                    if (string.IsNullOrEmpty(text))
                    {
                        return;
                    }
                    // A missing timestamp is replaced with the current time from
                    // Tl.GetLongNowDate.
                    if (string.IsNullOrEmpty(dateTime))
                    {
                        dateTime = Tl.GetLongNowDate;
                    }
                    // Produces lines such as "[time] message \r\n" with the message trimmed.
                    string printtext = string.Format("[{0}] {1} \r\n", dateTime, text.Trim());
                    {
                        textBox.Invoke(new ThreadStart(delegate
                        {
                            // false writes the line in red and true in blue. Selecting from the
                            // end of the text makes SelectionColor apply to the appended line.
                            if (!iState)
                            {
                                textBox.Select(textBox.TextLength, textBox.TextLength + text.Length);
                                textBox.SelectionColor = Color.Red;
                                textBox.AppendText(printtext);
                                textBox.Update();
                            }
                            else
                            {
                                textBox.Select(textBox.TextLength, textBox.TextLength + text.Length);
                                textBox.SelectionColor = Color.Blue;
                                textBox.AppendText(printtext);
                                textBox.Update();
                            }
                        }));
                    }

                }
            }
            catch
            {
            }
        }
        #endregion

        #region 窗口服务

        /// <summary>
        /// 启动服务
        /// </summary>
        private void btnStartWin_Click(object sender, System.EventArgs e)
        {
            //验证服务安装
            if (!File.Exists(AppPath + "\\MILELOR.Food.WindowsPOSSrv.exe"))
            {
                AppUtils.Append(false, "缺少系统服务文件,请重新下载安装包!", rtxShowMsg, Tl.GetLongNowDate);
                return;
            }
            // Logs progress, then does the work inside Utils.TaskStart. State None or Paused leads
            // to LoadWin, install and start. Running is only reported. Any other state is started
            // directly.
            AppUtils.Append(true, "正在启动门店餐饮服务，请稍等......", rtxShowMsg, Tl.GetLongNowDate);
            Utils.TaskStart(new Action(() =>
            {
                string msg = string.Empty;
                try
                {
                    // The service is looked up by SvrManager.MainServiceName here, not by the
                    // literal BWPOSSrv used elsewhere.
                    int currType = SvrManager.Type(SvrManager.MainServiceName);
                    if (currType == (int)SvrState.None || currType == (int)SvrState.Paused)
                    {
                        LoadWin();
                        if (!File.Exists(AppPath + "\\" + SvrManager.MainServiceExeName))
                        {
                            AppUtils.Append(false, "缺少系统服务文件,请重新下载安装包!", rtxShowMsg, Tl.GetLongNowDate);
                            return;
                        }

                        // The service executable is installed from StartupPath, after checking
                        // that it exists under AppPath.
                        if (SvrManager.Install(SvrManager.MainServiceName, System.Windows.Forms.Application.StartupPath + "\\" + SvrManager.MainServiceExeName, ref msg))
                        {
                            AppUtils.Append(false, "门店餐饮服务安装成功", rtxShowMsg, Tl.GetLongNowDate);
                            int type = SvrManager.Type(SvrManager.MainServiceName);
                            // If the state is still None after a reported successful install, the
                            // service counts as not registered and a failure is logged.
                            if (type != (int)SvrState.None)
                            {
                                // Runing returns false on failure with the reason in msg.
                                if (!SvrManager.Runing(SvrManager.MainServiceName, ref msg, null))
                                {
                                    AppUtils.Append(false, "门店餐饮服务启动失败，失败原因:" + msg, rtxShowMsg, Tl.GetLongNowDate);
                                    return;
                                }
                                else
                                {
                                    SvrManager.Runing(SvrManager.MainServiceName, ref msg, null);
                                    AppUtils.Append(true, "门店餐饮服务运行中...", rtxShowMsg, Tl.GetLongNowDate);
                                    lblStateWin.Text = "服务状态：启动";
                                }
                            }
                            else
                            {
                                AppUtils.Append(false, "门店餐饮服务启动失败" + msg, rtxShowMsg, Tl.GetLongNowDate);
                                return;
                            }
                        }
                        else
                        {
                            AppUtils.Append(false, "门店餐饮服务安装失败,失败原因:" + msg, rtxShowMsg, Tl.GetLongNowDate);
                            return;
                        }
                    }
                    else if (currType == (int)SvrState.Running)
                    {
                        AppUtils.Append(false, "门店餐饮服务正在运行...", rtxShowMsg, Tl.GetLongNowDate);
                        lblStateWin.Text = "服务状态：启动";
                        return;
                    }
                    else
                    {
                        if (!SvrManager.Runing(SvrManager.MainServiceName, ref msg, null))
                        {
                            AppUtils.Append(false, "门店餐饮服务启动失败，失败原因:" + msg, rtxShowMsg, Tl.GetLongNowDate);
                            return;
                        }
                        else
                        {
                            SvrManager.Runing(SvrManager.MainServiceName, ref msg, null);
                            AppUtils.Append(true, "门店餐饮服务运行中...", rtxShowMsg, Tl.GetLongNowDate);
                            lblStateWin.Text = "服务状态：启动";
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppUtils.Append(false, "启动服务捕获错误信息:" + ex.Message, rtxShowMsg, Tl.GetLongNowDate);
                }
                finally
                {
                    // finally calls DisConnect on every path, including the early returns.
                    SvrManager.DisConnect();
                }
            }));


        }




        /// <summary>
        /// 停止服务
        /// </summary>
        private void btnStopWin_Click(object sender, System.EventArgs e)
        {
            //验证服务安装
            if (!File.Exists(AppPath + "\\MILELOR.Food.WindowsPOSSrv.exe"))
            {
                AppUtils.Append(false, "缺少系统服务文件,请重新下载安装包!", rtxShowMsg, Tl.GetLongNowDate);
                return;
            }
            // Inside the task only a Running service is stopped. None is reported as not
            // installed, and any other state is reported as not started while the label shows
            // stopped.
            AppUtils.Append(true, "正在停止门店餐饮服务，请稍等......", rtxShowMsg, Tl.GetLongNowDate);
            Utils.TaskStart(new Action(() =>
            {
                string msg = string.Empty;
                try
                {
                    int currType = SvrManager.Type(SvrManager.MainServiceName);
                    if (currType == (int)SvrState.None)
                    {
                        AppUtils.Append(false, "没有安装门店餐饮服务", rtxShowMsg, Tl.GetLongNowDate);
                    }
                    else if (currType == (int)SvrState.Running)
                    {
                        if (!SvrManager.Stop(SvrManager.MainServiceName, ref msg))
                        {
                            AppUtils.Append(false, "门店餐饮服务停止失败，失败原因:" + msg, rtxShowMsg, Tl.GetLongNowDate);
                            return;
                        }
                        else
                        {
                            AppUtils.Append(true, "门店餐饮服务已经停止!", rtxShowMsg, Tl.GetLongNowDate);
                            lblStateWin.Text = "服务状态：停止";
                        }
                    }
                    else
                    {
                        AppUtils.Append(true, "没有启动门店餐饮服务", rtxShowMsg, Tl.GetLongNowDate);
                        lblStateWin.Text = "服务状态：停止";
                    }
                }
                catch (Exception ex)
                {
                    AppUtils.Append(false, "启动服务捕获错误信息:" + ex.Message, rtxShowMsg, Tl.GetLongNowDate);
                }
                finally
                {
                    // As in the start path, DisConnect runs on every exit from the task.
                    SvrManager.DisConnect();
                }
            }));

        }
        #endregion

        #region 维护工具

        /// <summary>
        /// NewTestNet checks the address in txtWebIPWin with false; btnTestIOS_Click checks
        /// txtWebIPIOS with true.
        /// </summary>
        private void btnTestWin_Click(object sender, EventArgs e)
        {
            try
            {
                if (TransCommon.NewTestNet(txtWebIPWin.Text.Trim(), false))
                {
                    MessageBoxEx.Show("服务连接成功");
                }
                else
                {
                    MessageBoxEx.Show("服务连接失败");
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #endregion

        #region 自动显示消息
        private void ShowMsg()
        {
            // The task loops while ISShowMsg is true. Every 2 seconds it fetches messages through
            // DalShowMsg and appends them to rtxShowMsg. Clearing the flag ends the loop after the
            // current sleep and fetch.
            Task task = new Task(() =>
            {
                while (ISShowMsg)
                {
                    Thread.Sleep(2000);
                    //从数据库读取数据
                    AppUtils.Append(new DalShowMsg().GetMsg(), rtxShowMsg);
                }
            });
            task.Start();
        }
        #endregion
        #region 危险区域
        /// <summary>
        /// Tries each '|'-separated entry of BrowserList as a program to open the address in
        /// txtWebIPWin. It stops at the first Process.Start that does not throw, and shows nothing
        /// if every entry fails.
        /// </summary>
        private void btnViewWebWin_Click(object sender, EventArgs e)
        {
            try
            {
                string[] firefox_str = FrmMain.BrowserList.Split(new char[]
                {
                    '|'
                });
                bool flag = false;
                string[] array = firefox_str;
                for (int i = 0; i < array.Length; i++)
                {
                    string p = array[i];
                    try
                    {
                        // The flag is reset before each attempt, so only the current entry's
                        // result decides whether the loop stops.
                        flag = false;
                        Process.Start(p, txtWebIPWin.Text);
                    }
                    catch
                    {
                        flag = true;
                    }
                    if (!flag)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Same browser fallback as btnViewWebWin_Click, but opens the address in txtWebIPIOS.
        /// </summary>
        private void buttonEx4_Click(object sender, EventArgs e)
        {
            try
            {
                string[] firefox_str = FrmMain.BrowserList.Split(new char[]
                {
                    '|'
                });
                bool flag = false;
                string[] array = firefox_str;
                for (int i = 0; i < array.Length; i++)
                {
                    string p = array[i];
                    try
                    {
                        flag = false;
                        Process.Start(p, txtWebIPIOS.Text);
                    }
                    catch
                    {
                        flag = true;
                    }
                    if (!flag)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// Tests the address in txtWebIPIOS with NewTestNet and true. Exceptions are logged without
        /// a message.
        /// </summary>
        private void btnTestIOS_Click(object sender, EventArgs e)
        {
            try
            {
                if (TransCommon.NewTestNet(txtWebIPIOS.Text.Trim(), true))
                {
                    MessageBoxEx.Show("服务连接成功");
                }
                else
                {
                    MessageBoxEx.Show("服务连接失败");
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// Double-clicking the data path copies it to the clipboard.
        /// </summary>
        private void labDBPath_DoubleClick(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(labDBPath.Text);
            MessageBoxEx.Show("地址复制成功！");
        }

        /// <summary>
        /// Each tick starts a transfer and then sets the next interval from upTime in minutes;
        /// upTime 5 gives 60000 * 5 = 300000 ms.
        /// </summary>
        private void TimerSync_Tick(object sender, EventArgs e)
        {
            StartTransData();
            transTime = Utils.ToIntEx(upTime.Value);
            TimerSync.Interval = 60000 * transTime;
        }
        #endregion

        /// <summary>
        /// Clicking the label shows or hides the pwatch panel.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {
            pwatch.Visible = !pwatch.Visible;
        }

        private void btnWatchSQl_MouseLeave(object sender, EventArgs e)
        {
            // The checkbox state is saved as "1" or "0" under Monitor/MonitorSql only when the
            // pointer leaves the control.
            iniFIle.IniWriteValue("Monitor", "MonitorSql", btnWatchSQl.Checked ? "1" : "0");
        }



        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // A stored StartMin of "1" ticks startMin and runs the cancel-login handler as
                // soon as the form is shown.
                bool status = GetWinStateINI();
                startMin.Checked = status;
                if (status)
                    btnCancleLogin_Click(sender, e);

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 登录窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startMin_Click(object sender, EventArgs e)
        {
            try
            {
                // This local iniFIle hides the field of the same name that btnWatchSQl_MouseLeave
                // writes to, and points at MILELOR.Food.ini beside the executable.
                IniFile iniFIle = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini"));

                bool status = GetWinStateINI();
                // The stored value is flipped rather than read from the checkbox; for example, a
                // stored "0" ticks the box and writes "1".
                bool startFlag = !status;
                startMin.Checked = startFlag;
                string flag = startFlag ? "1" : "0";
                iniFIle.IniWriteValue("SETTINGS", "StartMin", flag);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获取登录窗口的状态
        /// </summary>
        /// <returns></returns>
        private bool GetWinStateINI()
        {
            bool flag = false;
            try
            {
                IniFile iniFIle = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini"));
                // A missing key defaults to "0". Only "1" after trimming counts as true.
                string text = Utils.ToStringEx(iniFIle.IniReadValue("SETTINGS", "StartMin", "0")); //  false为显示
                text = string.IsNullOrEmpty(text) ? "" : text.Trim();
                flag = text == "1";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            // Errors are logged and leave the result false.
            return flag;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, before the base form
            // releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
