/*
 * Drives the main window's database-script upgrade, update check, multi-site and SQL check flags,
 * backup upload, environment checks and the grid of saved database/site configurations.
 * SJHaiXingSQLXieRu walks script folders and filters each script by ConfigNameType. It runs the
 * scripts through FrmConfig.InsertSQLDbvar, then stores the last folder's name as the database
 * version and sets the status label. DataBind loads the saved records from localMgr into
 * dgrMgrList. Double-clicking a row copies its values back into the form fields, which the
 * upgrade, backup and delete handlers then read. Several handlers run work on background threads
 * and update labels and buttons through Invoke.
 */
using MILELOR.IISMgr;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Mobile.Frm
{
    /// <summary> 
    ///                            _ooOoo_ 
    ///                           o8888888o 
    ///                           88" . "88 
    ///                           (| -_- |) 
    ///                            O\ = /O 
    ///                        ____/`---'\____ 
    ///                      .   ' \\| |// `. 
    ///                       / \\||| : |||// \ 
    ///                     / _||||| -:- |||||- \ 
    ///                       | | \\\ - /// | | 
    ///                     | \_| ''\---/'' | | 
    ///                      \ .-\__ `-` ___/-. / 
    ///                   ___`. .' /--.--\ `. . __ 
    ///                ."" '< `.___\_<|>_/___.' >'"". 
    ///               | | : `- \`.;`\ _ /`;.`/ - ` : | | 
    ///                 \ \ `-. \_ __\ /__ _/ .-` / / 
    ///         ======`-.____`-.___\_____/___.-`____.-'====== 
    ///                            `=---=' 
    ///         ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^ 
    ///                     佛祖保佑       永无BUG
    /// </summary>
    public partial class FrmMain : Form
    {
        #region 数据库升级

        /// <summary>
        /// Runs upgrade scripts folder by folder. For each item in list, its child files from
        /// FrmConfig.GetFileItems are read, filtered and collected by name, then each is executed
        /// against strConnnertion. A failure with a non-empty error message returns at once, before
        /// the version is written. A failure with an empty message is only logged and the loop goes
        /// on. The version stored afterwards is the Name of the last element of list. An empty list
        /// makes Last() throw, which the catch reports. The lastDbVer argument is overwritten, not
        /// read.
        /// </summary>
        public void SJHaiXingSQLXieRu(List<FileItem> list, string strConnnertion, string dbVer, string lastDbVer)
        {
            // Reused by the view check and by every script execution; each call overwrites it
            // through its out parameter.
            string outSqlError = string.Empty;
            try
            {
                foreach (FileItem fileItem in list)
                {
                    // Holds script name to content for this folder only; Add throws on a repeated
                    // name, and the catch below then ends the whole upgrade.
                    Dictionary<string, string> listFile = new Dictionary<string, string>();
                    string content = string.Empty;
                    List<FileItem> fileItemsfileItems = new FrmConfig().GetFileItems(fileItem.FullName);
                    // A folder with no child files is skipped without stopping the run.
                    if (fileItemsfileItems == null || fileItemsfileItems.Count <= 0)
                    {
                        continue;
                    }
                    foreach (var file in fileItemsfileItems)
                    {
                        // Both sides are lowered and matched with Contains, so any name holding
                        // this text counts, including "pos_v_limit_BWAndroidService.sql". Such
                        // scripts run only for the three service types listed; for any other
                        // ConfigNameType they are skipped.
                        if (file.Name.ToLower().Contains("BWAndroidService.sql".ToLower()))
                        {
                            if (ConfigNameType != "BWZMService" && ConfigNameType != "BWZYService" && ConfigNameType != "BWFZZMService")
                            {
                                continue;
                            }
                        }
                        // The V6 script runs only when ConfigNameType equals "BWV6Service" exactly
                        // (case-sensitive); a name matching both patterns must pass both checks.
                        if (file.Name.ToLower().Contains("BWAndroidV6.sql".ToLower()))
                        {
                            if (ConfigNameType != "BWV6Service")
                            {
                                continue;
                            }
                        }
                        UtilityMessage_doMsg(true, "正在读取[" + fileItem.Name + "]=>[" + file.Name + "]文件");

                        // This constructor still honours a byte-order mark if the file has one;
                        // otherwise the text is decoded with the system default encoding.
                        using (var reader = new StreamReader(file.FullName, Encoding.Default))
                        {
                            content = reader.ReadToEnd();

                            //存储过程，如果之前存在，存储过程名称不一样，不会被替换，需要修改为 修改 即，同名就是修改，不同名就是新增
                            if (file.Name.ToLower().Contains("pos_v_limit_BWAndroidService.sql".ToLower()))
                            {
                                // IsShiTu is asked whether "pos_v_limit" already exists. When it
                                // does not and an error message came back, a note is shown, but
                                // the unchanged script is still queued below.
                                if (!FrmConfig.IsShiTu(strConnnertion, "pos_v_limit", out outSqlError))
                                {
                                    if (!string.IsNullOrWhiteSpace(outSqlError))
                                    {
                                        UtilityMessage_doMsg(true, "升级文件[" + fileItem.Name + "=>" + file.Name + "]失败,目录[" + fileItem.FullName + "]，请手动执行该脚本,其他文件继续。失败原因：" + outSqlError);
                                    }
                                }
                                else
                                {
                                    // String.Replace is case-sensitive and replaces every
                                    // occurrence of lowercase "create", wherever it appears in the
                                    // text; uppercase "CREATE" is left as it is.
                                    content = content.Replace("create", "ALTER");
                                }
                            }

                            // Reached for every script that passed the filters, whether or not the
                            // view check succeeded.
                            listFile.Add(file.Name, content);
                        }
                    }

                    // listFile is never null here; the count check skips folders whose files were
                    // all filtered out.
                    if (listFile == null || listFile.Count <= 0)
                    {
                        continue;
                    }

                    foreach (KeyValuePair<string, string> f in listFile)
                    {
                        UtilityMessage_doMsg(true, "正在升级[" + fileItem.Name + "]=>[" + f.Key + "]文件");
                        // Executes the whole script text in one call; a false result plus a
                        // non-empty outSqlError stops the upgrade.
                        if (!FrmConfig.InsertSQLDbvar(strConnnertion, f.Value, out outSqlError))
                        {
                            Log.WriteLog(typeof(FrmMain), "升级[" + fileItem.FullName + "\\" + f.Key + "]文件脚本错误:" + outSqlError);
                            // A false result with an empty error message falls through. The
                            // failure is only logged, and the next script runs.
                            if (!string.IsNullOrWhiteSpace(outSqlError))
                            {
                                UtilityMessage_doMsg(true, "升级文件[" + fileItem.FullName + "\\" + f.Key + "]失败，请手动执行该脚本。失败原因：" + outSqlError);
                                return;
                            }
                        }
                    }
                }

                #region 版本写入

                // The version is the folder name of the last list element: for folders A, B, C the
                // stored version is C, whatever dbVer was before.
                lastDbVer = list.Last().Name;
                string outError = string.Empty;
                // Reached only when no script reported an error message, so a stopped run leaves
                // the stored version unchanged.
                if (!FrmConfig.UpdateDBVer(ConfigNameType, strConnnertion, lastDbVer, out outError))
                {
                    UtilityMessage_doMsg(false, "写入数据库版本失败：" + outError);
                    return;
                }

                // dbVer is used only in the message below; a blank value is shown as a fixed
                // default text.
                if (string.IsNullOrWhiteSpace(dbVer))
                {
                    dbVer = "2018-12-21 00:00:00";
                }

                UtilityMessage_doMsg(true, "上次数据库版本【" + dbVer + "】，本次数据库版本【" + lastDbVer + "】文件");
                #endregion

                UtilityMessage_doMsg(true, "数据库升级完成");
                //脚本升级完成之后状态改为 最新
                if (lbStatus.InvokeRequired)
                {
                    lbStatus.Invoke(new MethodInvoker(delegate ()
                    {
                        lbStatus.Text = "最新";
                    }));
                }
                else
                {
                    lbStatus.Text = "最新";
                }

            }
            catch (Exception ex)
            {
                // Any exception, such as a missing file, a repeated script name or an empty list,
                // lands here. Version and status are then left untouched.
                UtilityMessage_doMsg(false, "升级数据库错误：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 数据库升级按钮方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // Only OK continues; the default button is Cancel (Button2), so pressing Enter
            // dismisses the prompt.
            if (MessageBox.Show(@"点击确认之后，将会检测是否存在更新文件。" + Environment.NewLine +
                                @"1、存在，将打开升级检测服务,并会提示进行升级（【星联安卓服务端】会升级到当前最新版本）" + Environment.NewLine +
                                @"2、不存在，该提示将会直接关闭（【星联安卓服务端】当前为最新版本）" + Environment.NewLine +
                                @"注意：【星联安卓服务端】升级完成之后请点击主界面下方【保存】按钮，进行IIS站点更新。下次升级更新 会自动写入SQL与保存）",
                "升级检测提示" + Environment.NewLine,
                  MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                UtilityMessage_doMsg(true, "开始检测是否存在更新文件");
                /*
                 * 引用Update更新服务检测
                 */
                Server server = new Server();

                // Server settings are read from config.xml only when it exists in the base
                // directory; otherwise a new Server is used, and its serviceSave goes into
                // GetFrmConfig below.
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "config.xml")))
                {
                    server = BLUitils.GetFrmServerCfg("1");
                }

                Log.WriteDebug("config：" + JsonHelp.ToString(server));

                // varType encodes which of the three authorization radio buttons is checked.
                string varType = new FrmWebStie().GetVarType(rdoYiDong.Checked, rdoJingYing.Checked, rdoWenJian.Checked);
                // Saves the current form values synchronously on the UI thread, before the updater
                // thread starts.
                FrmConfig.GetFrmConfig(txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text, txtPublishIp.Text, utbPublishPort.Value.ToStringEx(), txtLgPwd.Text, txtSoftId.Text, txtServiceName.Text, txtFinalNameAddr.Text, txtConfigNameType.Text, server.serviceSave, "1", txtGuangGaoURL.Text, txtPubWXIp.Text, utbPubWXPort.Value.ToStringEx(), varType);

                // The updater runs through cmd.exe on a worker thread, which waits for it to exit,
                // so the window stays responsive meanwhile.
                ThreadStart threadStart = delegate ()
                {
                    //点击 升级检测 按钮调用 更新检测
                    Process wwgl = new Process();
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = "cmd.exe";//执行的命令
                    // cmd /C runs the updater and exits. BWUpdata.exe is found through the
                    // inherited current directory or PATH, and the arguments are passed through
                    // unchanged.
                    startInfo.Arguments = "/C BWUpdata.exe -http://downloads.example/down/bwmobile_service/ -0 -0 -星联安卓服务助手 -2.03.01";

                    startInfo.UseShellExecute = false;			//是否使用操作系统shell启动
                    startInfo.RedirectStandardInput = false;	//接受来自调用程序的输入信息
                    startInfo.RedirectStandardOutput = false;	//由调用程序获取输出信息
                    startInfo.CreateNoWindow = true;			//不显示程序窗口
                    wwgl.StartInfo = startInfo;
                    wwgl.Start();
                    wwgl.WaitForExit();

                    // Sent after the updater exits, whatever it did or returned.
                    UtilityMessage_doMsg(true, "检测完毕,已是最新版本");
                };

                // A background thread does not keep the process alive if the window closes while
                // the updater is still running.
                new Thread(threadStart) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// When the box becomes checked while isCheckIISAll is still false, the user must confirm
        /// multi-site mode. Cancel sets Checked back to false, which raises this event again and
        /// does nothing. isCheckIISAll is set in chkAll_CheckStateChanged, so once multi-site mode
        /// is on, further checks skip the prompt.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.Checked)
            {
                if (!isCheckIISAll)
                {
                    if (MessageBox.Show(@"点击确认之后，将更改为多站点模式。" + Environment.NewLine +
                                         @"1、多站点模式为：一个数据库对应一个IIS站点" + Environment.NewLine +
                                         @"2、为容易区分IIS站点，站点命名规则为 原默认名称+数据库名称后3位编号(或者按 原默认名称+ '_' + 'XX' 格式 手动修改)，如：BWV6Service_01" + Environment.NewLine +
                                         @"3、因为 原站点名称（或 手动修改的站点名称） 与 多站点模式名称 的命名规则 相冲突，所以 原站点（或 手动修改的站点名称） 需要手动去 点击【IIS站点名称】 下拉列表来获取保存 " + Environment.NewLine +
                                         @"4、开启多站点模式后，为容易区分IIS站点，原站点 也可以选择 点击【删除站点】 按钮将其删除后再次重新创建，重新创建的站点为多站点命名模式",
                        "开启多站点模式提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                    }
                    else
                    {
                        chkAll.Checked = false;
                    }
                }
            }
        }

        private void chkAll_CheckStateChanged(object sender, EventArgs e)
        {
            // Reloads the stored flags on each change so only the multi-site value is rewritten:
            // "1" or "0" goes first, and check_sql is passed back unchanged. A missing config
            // falls back to a new CheckAllInfo.
            checkAllConfig = BLUitils.GetCheckAllTypeCfg();
            if (checkAllConfig == null)
            {
                checkAllConfig = new CheckAllInfo();
            }
            if (chkAll.Checked)
            {
                isCheckIISAll = true;
                FrmConfig.GetCheckAllConfig("1", checkAllConfig.check_sql);
            }
            else
            {
                isCheckIISAll = false;
                FrmConfig.GetCheckAllConfig("0", checkAllConfig.check_sql);
            }
        }
        #endregion

        /// <summary>
        /// 删除多站点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelSate_Click(object sender, EventArgs e)
        {
            // Modal and centred over the main window; nothing here refreshes the grid afterwards.
            new FrmDelSate() { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }
        /// <summary>
        /// 开启透明层
        /// </summary>
        protected void ShowOpaqueLayer()
        {
            myOpaqueLayer2.Visible = true;
            // BringToFront puts the overlay above its sibling controls so it covers them while
            // visible.
            myOpaqueLayer2.BringToFront();
        }

        /// <summary>
        /// 隐藏透明层
        /// </summary>
        protected void HideOpaqueLayer()
        {
            myOpaqueLayer2.Visible = false;
        }

        /// <summary>
        /// 菜单 数据操作-盘点助手下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 盘点助手下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmDownPD frm = new FrmDownPD();
            frm.ShowDialog();
        }
        /// <summary>
        /// 菜单 数据操作-V6盘点助手下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void V6盘点助手下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmDownPDV6 frm = new FrmDownPDV6();
            frm.ShowDialog();
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        #region 广告配置
        /// <summary>
        /// 广告展示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAd_Click(object sender, EventArgs e)
        {
            // Selecting the tab and then calling the handler directly makes the tab's setup run
            // even when that tab was already selected. The null arguments mean the handler cannot
            // rely on sender or e.
            tabMain.SelectedTab = tabGuangGao;
            tabMain_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 文件操作  广告实例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShiLi_Click(object sender, EventArgs e)
        {
            FrmGuangGaoShiLi frmGGSL = new FrmGuangGaoShiLi();
            frmGGSL.Show();
        }
        #endregion

        #region 数据备份上传

        /// <summary>
        /// 手动备份更新：即 备份上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataUp_Click(object sender, EventArgs e)
        {
            // The wait cursor stays until the account data is loaded; finally resets it on every
            // exit, including the early returns.
            this.Cursor = Cursors.WaitCursor;
            UtilityMessage.SendMsg(true, "开始获取账套配置信息，如狗号等....");
            try
            {
                // configDBList is a form field filled through the out parameter; on false
                // ShuJuKuLJ has already shown why, and nothing else happens.
                if (ShuJuKuLJ(out configDBList))
                {
                    if (configDBList == null || configDBList.Count <= 0)
                    {
                        UtilityMessage.SendMsg(false, "账套信息不能为空，请先在[账套设置]配置");
                        return;
                    }
                    // Only the first entry's tableName is checked.
                    if (string.IsNullOrWhiteSpace(configDBList[0].tableName))
                    {
                        UtilityMessage.SendMsg(false, "未获取到狗号信息，请确认[账套设置]配置是否成功，且当前数据库对应软件是否已经绑定狗号");
                        return;
                    }

                    UtilityMessage.SendMsg(true, "获取完成");
                    // The cursor is reset before the modal dialog so the user does not see a wait
                    // cursor while working in it.
                    this.Cursor = Cursors.Default;

                    // The dialog gets the server user, password, address and database name
                    // straight from the form fields, plus the loaded list.
                    FrmBakUp frm = new FrmBakUp(txtSvrUser.Text, txtSvrPwd.Text, txtSvrIp.Text, cmbSerTable.Text, configDBList);
                    DialogResult result = frm.ShowDialog();
                    //执行确认升级按钮
                    if (result == DialogResult.Yes)
                    {
                        // After Yes, SDSaveUp picks the upload route: "1" runs the manual upload
                        // on this thread, "2" the automatic route. Any other value does nothing.
                        if (SDSaveUp == "1")
                        {
                            ShouDongUpFile();
                        }
                        else if (SDSaveUp == "2")
                        {
                            //启动服务升级
                            QiDongZiDongShangChuan();
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        //执行取消按钮
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage.SendMsg(false, "数据备份上传异常： " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Checks the server address, user and password fields in that order and stops at the first
        /// blank one with its own message; the database name may be blank. conTableList is set to
        /// an empty list before any check, so a validation failure returns an empty list. After the
        /// connection call it holds whatever DataOperationBL returned.
        /// </summary>
        public bool ShuJuKuLJ(out List<TableInfo> conTableList)
        {
            conTableList = new List<TableInfo>();
            if (string.IsNullOrWhiteSpace(txtSvrIp.Text))
            {
                UtilityMessage.SendMsg(false, "数据库IP不能为空");
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtSvrUser.Text))
            {
                UtilityMessage.SendMsg(false, "数据库登录员不能为空");
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtSvrPwd.Text))
            {
                UtilityMessage.SendMsg(false, "数据库登录密码不能为空");
                return false;
            }

            string ser = txtSvrIp.Text;
            string siteName = cmbSerTable.Text;
            string userName = txtSvrUser.Text;
            string soulPwd = txtSvrPwd.Text;

            //连接数据库
            var conn = new DataOperationBL().ShuJuKuLJ(ser, siteName, userName, soulPwd, out conTableList);
            // A false bResult means the connection attempt failed, and its errMsg is shown.
            if (!conn.bResult)
            {
                UtilityMessage.SendMsg(false, "数据库配置错误：" + conn.errMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs synchronously on the calling thread under a wait cursor. isSaveInfo is passed by
        /// ref, so FrmDataOperation can change the form's value.
        /// </summary>
        private void ShouDongUpFile()
        {
            UtilityMessage_doMsg(true, "----------------");
            UtilityMessage_doMsg(true, "开始上传文件...");
            this.Cursor = Cursors.WaitCursor;
            try
            {
                new FrmDataOperation().ShouDongUpFile(ref isSaveInfo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage_doMsg(false, "上传文件异常： " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as ShouDongUpFile but without the cursor change; exceptions are logged and
        /// shown instead of propagating.
        /// </summary>
        public void QiDongZiDongShangChuan()
        {
            UtilityMessage_doMsg(true, "----------------");
            UtilityMessage_doMsg(true, "开始上传文件...");
            try
            {
                new FrmDataOperation().QiDongZiDongShangChuan(ref isSaveInfo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage_doMsg(false, "上传文件异常： " + ex.Message);
            }
            finally
            {
            }
        }
        #endregion

        #region 运行环境检测
        private void cmsShowCopy_Click(object sender, EventArgs e)
        {
            // Copies the log box's current selection to the clipboard.
            rLog.Copy();
        }

        private void cmsShowClear_Click(object sender, EventArgs e)
        {
            rLog.Clear();
        }

        /// <summary>
        /// Disables the button and shows the setup message, then runs CheckAndSetupIIS on a new
        /// thread. The outer catch covers only the work up to starting the thread. Nothing in this
        /// method enables the button again after a successful setup.
        /// </summary>
        private void btnIISHJ_Click(object sender, EventArgs e)
        {
            try
            {
                UtilityMessage_doMsg(true, "开始进行环境检测，请等待... ");
                btnIISHJ.Enabled = false;
                lbSetupMsg.Visible = true;
                ThreadStart threadStart = delegate ()
                {
                    // Off the UI thread the catch below does not reach the setup: a failure is
                    // reported and the button enabled again here, as there.
                    try
                    {
                        CheckAndSetupIIS();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmMain), ex);
                        UtilityMessage_doMsg(false, "环境异常： " + ex.Message);
                        // The button belongs to the UI thread, so re-enabling it from this worker
                        // goes through Invoke.
                        btnIISHJ.Invoke((MethodInvoker)(() => btnIISHJ.Enabled = true));
                    }
                };
                Thread th = new Thread(threadStart);
                th.Start();
                th.IsBackground = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage_doMsg(false, "环境异常： " + ex.Message);
                HideOpaqueLayer();
                this.Cursor = Cursors.Default;
                btnIISHJ.Enabled = true;
            }
            finally
            {
            }

        }

        /// <summary>
        /// The label texts are read on the UI thread before the worker starts, so the worker never
        /// reads controls directly. Each check runs only while its label still shows the pending
        /// text. A positive result updates the label; a negative one leaves it pending. The UI side
        /// switches to the environment tab at once, without waiting for the checks.
        /// </summary>
        private void btnHJ_Click(object sender, EventArgs e)
        {

            string setupHJText = lbSetupHJ.Text;
            string setupStatusText = lbSetupStatus.Text;
            Thread th = new Thread(new ThreadStart(() =>
            {
                if (setupHJText == "待检测")
                {
                    if (new IISAdminLib().checkIIS())
                    {
                        // From this worker thread InvokeRequired is true once the label's handle
                        // exists, so the update is marshalled to the UI thread.
                        if (lbSetupHJ.InvokeRequired)
                        {
                            lbSetupHJ.Invoke(new MethodInvoker(delegate ()
                            {
                                lbSetupHJ.Text = "已安装IIS";
                            }));
                        }
                        else
                        {
                            lbSetupHJ.Text = "已安装IIS";
                        }
                    }
                }


                if (setupStatusText == "待检测")
                {
                    if (new IISAdminLib().checkIISRun())
                    {
                        if (lbSetupStatus.InvokeRequired)
                        {
                            lbSetupStatus.Invoke(new MethodInvoker(delegate ()
                            {
                                lbSetupStatus.Text = "运行";
                            }));
                        }
                        else
                        {
                            lbSetupStatus.Text = "运行";
                        }
                    }
                }
            }));
            th.Start();
            th.IsBackground = true;

            lbSetupMsg.Visible = false;
            UtilityMessage_doMsg(true, "正在进行环境检测... ");
            tabMain.SelectedTab = tabHuanJing;
            tabMain_SelectedIndexChanged(null, null);
        }
        #endregion

        #region 用户设置

        private void chkSQL_CheckStateChanged(object sender, EventArgs e)
        {
            // Mirror of chkAll_CheckStateChanged: check_all_type is passed back unchanged, and
            // only the SQL flag becomes "1" or "0".
            checkAllConfig = BLUitils.GetCheckAllTypeCfg();
            if (checkAllConfig == null)
            {
                checkAllConfig = new CheckAllInfo();
            }
            if (chkSQL.Checked)
            {
                FrmConfig.GetCheckAllConfig(checkAllConfig.check_all_type, "1");
            }
            else
            {
                FrmConfig.GetCheckAllConfig(checkAllConfig.check_all_type, "0");
            }
        }
        #endregion

        #region 数据更新包列表
        private void DataBind()
        {
            try
            {
                // The whole load and bind run on the grid's UI thread through Invoke, so DataBind
                // can be called from any thread; the caller blocks until it finishes.
                dgrMgrList.Invoke(new ThreadStart(delegate ()
                {
                    dts = localMgr.GetSiteService(string.Empty);

                    // A null result becomes an empty table, so the grid is cleared instead of
                    // failing. dts and siteServiceInfos are form fields replaced on every call.
                    if (dts == null) { dts = new DataTable(); }
                    siteServiceInfos = localMgr.GetSiteList(dts);
                    // Columns are not generated; the row handlers read cells by the grid's column
                    // names, such as db_server, db_name and service_name, so those columns must
                    // exist.
                    dgrMgrList.AutoGenerateColumns = false;
                    dgrMgrList.DataSource = dts;
                    dgrMgrList.Update();

                    if (dts.Rows.Count == 0)
                    {
                    }
                    // Processes pending window messages so the grid repaints before the call
                    // returns.
                    Application.DoEvents();

                }));

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// Copies the arguments into a record by position: ser goes to db_server, ipAddr to
        /// db_name, dbName to db_user and dbPwd to db_pwd, so callers must pass values in that
        /// order. The record is added when no stored record matches, or the match has a blank
        /// db_server; otherwise the stored one is updated.
        /// </summary>
        private void AddSiteService(string ser, string ipAddr, string dbName, string dbPwd, string ip, string port, string lgPwd, string softId, string serviceName, string serviceAddr, string serviceType, string serviceSave, string serviceUp, string serviceAdUrl, string wxip, string wxport, string varType)
        {
            bi_t_site_service siteService = new bi_t_site_service();
            siteService.db_server = ser;
            siteService.db_name = ipAddr;
            siteService.db_user = dbName;
            siteService.db_pwd = dbPwd;

            siteService.service_ip = ip;
            siteService.service_port = port;
            siteService.soft_pwd = lgPwd;
            siteService.soft_id = softId;
            siteService.service_name = serviceName;
            siteService.service_addr = serviceAddr;
            siteService.service_type = serviceType;
            siteService.service_save = serviceSave;
            siteService.service_ad_url = serviceAdUrl;
            siteService.service_wx_ip = wxip;
            siteService.service_wx_port = wxport;
            siteService.var_type = varType;

            // The lookup key is the pair of server and database name.
            bi_t_site_service siteServiceTmp = localMgr.ExecSiteService(ser, ipAddr);
            if (siteServiceTmp == null || string.IsNullOrWhiteSpace(siteServiceTmp.db_server))
            {
                localMgr.AddSiteService(siteService);
            }
            else
            {
                localMgr.UpdateSiteService(siteService);
            }
        }
        #endregion

        #region 网站/数据库设置Tap

        /// <summary>
        /// 删除本地数据库站点配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletion uses the server and database shown in the form fields, not the selected
            // grid row.
            if (string.IsNullOrWhiteSpace(cmbSerTable.Text))
            {
                UtilityMessage_doMsg(true, "请选择要删除的 数据库名称");
                return;
            }
            if (MessageBox.Show(@"点击确认之后，将删除数据库本地配置，并刷新左侧列表。" + Environment.NewLine,
                "删除数据库本地配置",
              MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // Removes only the local record, leaving the IIS site in place, then rebinds the
                // grid.
                localMgr.DeleteSiteService(txtSvrIp.Text, cmbSerTable.Text);
                DataBind();
                UtilityMessage_doMsg(true, "删除完成");
            }
        }

        /// <summary>
        /// 下一步  授权配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPageSite_Click(object sender, EventArgs e)
        {
            // 记录授权配置
            if (rdoYiDong.Checked)
            {
                // The codes "0", "1" and "2" are the same values read back from var_type in
                // dgrMgrList_DoubleClick and handed to SetAuthorzStatus there. Each radio button
                // gets its own if, so a single checked one leads to a single call.
                SetAuthorzStatus("0");
            }
            if (rdoJingYing.Checked)
            {
                SetAuthorzStatus("1");
            }
            if (rdoWenJian.Checked)
            {
                SetAuthorzStatus("2");
            }

            // As elsewhere, the tab change is followed by a direct handler call.
            tabDBSite.SelectedTab = tabShouQuanConfig;
            tabDBSite_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 上一步 数据库服务器设置tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLastPageSite_Click(object sender, EventArgs e)
        {
            tabDBSite.SelectedTab = tabDBConfig;
            tabDBSite_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 下一步  网站设置Tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPageDB_Click(object sender, EventArgs e)
        {
            tabDBSite.SelectedTab = tabSiteConfig;
            tabDBSite_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 上一步 授权设置Tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLastPageDB_Click(object sender, EventArgs e)
        {
            // 记录授权配置
            if (rdoYiDong.Checked)
            {
                // Records the authorization choice as btnNextPageSite_Click does, so the choice is
                // stored when leaving this page in either direction.
                SetAuthorzStatus("0");
            }
            if (rdoJingYing.Checked)
            {
                SetAuthorzStatus("1");
            }
            if (rdoWenJian.Checked)
            {
                SetAuthorzStatus("2");
            }

            tabDBSite.SelectedTab = tabShouQuanConfig;
            tabDBSite_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 下一步 数据库设置Tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPageSQ_Click(object sender, EventArgs e)
        {
            tabDBSite.SelectedTab = tabSiteConfig;
            tabDBSite_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 上一步 网站设置Tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLastPageSQ_Click(object sender, EventArgs e)
        {
            tabDBSite.SelectedTab = tabDBConfig;
            tabDBSite_SelectedIndexChanged(null, null);
        }

        private void tabDBSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabDBSite.SelectedTab == tabDBConfig)
            {
            }
            else if (tabDBSite.SelectedTab == tabSiteConfig)
            {
            }
            else if (tabDBSite.SelectedTab == tabShouQuanConfig)
            {

            }
        }

        /// <summary>
        /// 双击数据库服务器数据列表显示配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgrMgrList_DoubleClick(object sender, EventArgs e)
        {
            string url = string.Empty;
            try
            {
                if (dgrMgrList.SelectedRows.Count <= 0)
                {
                    UtilityMessage_doMsg(true, "请选择一行！");
                    return;
                }
                // datagrid is "1" only while the form fields are being filled from the row; it is
                // set back to "0" at the end and in the catch.
                datagrid = "1";
                // Uses the current cell's row rather than an entry of SelectedRows.
                int rowIndex = dgrMgrList.CurrentCell.RowIndex;
                txtSvrIp.Text = dgrMgrList.Rows[rowIndex].Cells["db_server"].Value.ToStringEx();
                cmbSerTable.Text = dgrMgrList.Rows[rowIndex].Cells["db_name"].Value.ToStringEx();
                txtSvrUser.Text = dgrMgrList.Rows[rowIndex].Cells["db_user"].Value.ToStringEx();
                txtSvrPwd.Text = dgrMgrList.Rows[rowIndex].Cells["db_pwd"].Value.ToStringEx();

                txtSoftId.Text = dgrMgrList.Rows[rowIndex].Cells["soft_id"].Value.ToStringEx();
                txtLgPwd.Text = dgrMgrList.Rows[rowIndex].Cells["soft_pwd"].Value.ToStringEx();
                string varType = dgrMgrList.Rows[rowIndex].Cells["var_type"].Value.ToStringEx();
                // The stored var_type goes straight back to SetAuthorzStatus, which uses the same
                // codes the navigation buttons write.
                SetAuthorzStatus(varType.ToStringEx());
                txtPublishIp.Text = dgrMgrList.Rows[rowIndex].Cells["service_ip"].Value.ToStringEx();
                // The port columns go into the numeric boxes through ToIntEx.
                utbPublishPort.Value = dgrMgrList.Rows[rowIndex].Cells["service_port"].Value.ToIntEx();
                txtServiceName.Text = dgrMgrList.Rows[rowIndex].Cells["service_name"].Value.ToStringEx();

                txtFinalNameAddr.Text = dgrMgrList.Rows[rowIndex].Cells["service_addr"].Value.ToStringEx();
                txtConfigNameType.Text = dgrMgrList.Rows[rowIndex].Cells["service_type"].Value.ToStringEx();
                txtGuangGaoURL.Text = dgrMgrList.Rows[rowIndex].Cells["service_ad_url"].Value.ToStringEx();
                txtPubWXIp.Text = dgrMgrList.Rows[rowIndex].Cells["service_wx_ip"].Value.ToStringEx();
                utbPubWXPort.Value = dgrMgrList.Rows[rowIndex].Cells["service_wx_port"].Value.ToIntEx();
                datagrid = "0";
            }
            catch (Exception ex)
            {
                datagrid = "0";
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        private void dgrMgrList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so this test limits the tooltip to data cells.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)  //得到焦点单元格的时候，显示ToolTip中的提示
            {
                dgrMgrList.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "选中行[单击右键删除][双击左键-右侧显示行信息]";
            }
        }

        /// <summary>
        /// 当前右键文本菜单 删除数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDelDB_Click(object sender, EventArgs e)
        {
            if (dgrMgrList.SelectedRows.Count <= 0)
            {
                UtilityMessage_doMsg(true, "请选择一行！");
                return;
            }

            // The key of the record to delete is read before the confirmation prompt.
            int rowIndex = dgrMgrList.CurrentCell.RowIndex;
            string ser = dgrMgrList.Rows[rowIndex].Cells["db_server"].Value.ToStringEx();
            string ipAddr = dgrMgrList.Rows[rowIndex].Cells["db_name"].Value.ToStringEx();
            if (MessageBox.Show(@"点击确认之后，将删除数据库本地配置，并刷新列表。" + Environment.NewLine,
               "删除数据库本地配置",
             MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // Removes only the local record; the IIS site remains.
                localMgr.DeleteSiteService(ser, ipAddr);
                DataBind();
                UtilityMessage_doMsg(true, "删除完成");
            }
        }

        /// <summary>
        /// 删除站点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDelSite_Click(object sender, EventArgs e)
        {
            if (dgrMgrList.SelectedRows.Count <= 0)
            {
                UtilityMessage_doMsg(true, "请选择一行！");
                return;
            }

            if (MessageBox.Show(@"点击确认之后，将删除选中行站点，删除后可以选择对应数据库进行保存重建。" + Environment.NewLine,
               "删除数站点",
             MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                int rowIndex = dgrMgrList.CurrentCell.RowIndex;
                // The service_name cell is used as the IIS site name. The local record is kept,
                // and the grid is not rebound.
                string servIp = dgrMgrList.Rows[rowIndex].Cells["service_name"].Value.ToStringEx();
                SiteReturnResult siteReturn = IISAdminLib.DeleteWebSiteByName(servIp);
                if (siteReturn.boolReturn)
                {
                    UtilityMessage_doMsg(true, "删除成功");
                }
                else
                {
                    UtilityMessage_doMsg(true, siteReturn.message);
                }
            }

        }

        /// <summary>
        /// 删除站点和数据库本地配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDelDBSite_Click(object sender, EventArgs e)
        {
            if (dgrMgrList.SelectedRows.Count <= 0)
            {
                UtilityMessage_doMsg(true, "请选择一行！");
                return;
            }

            int rowIndex = dgrMgrList.CurrentCell.RowIndex;
            string ser = dgrMgrList.Rows[rowIndex].Cells["db_server"].Value.ToStringEx();
            string ipAddr = dgrMgrList.Rows[rowIndex].Cells["db_name"].Value.ToStringEx();
            string servIp = dgrMgrList.Rows[rowIndex].Cells["service_name"].Value.ToStringEx();
            if (MessageBox.Show(@"点击确认之后，将删除选中行数据库本地配置/站点，删除后可以选择对应数据库进行保存重建，并刷新列表。" + Environment.NewLine,
               "删除配置/站点",
             MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // The local record is deleted first, whatever happens to the site. The site result
                // only picks the message, and the grid is rebound either way.
                localMgr.DeleteSiteService(ser, ipAddr);
                SiteReturnResult siteReturn = IISAdminLib.DeleteWebSiteByName(servIp);
                if (siteReturn.boolReturn)
                {
                    UtilityMessage_doMsg(true, "删除成功");
                }
                else
                {
                    UtilityMessage_doMsg(true, siteReturn.message);
                }
                DataBind();
            }
        }

        #endregion
    }
}
