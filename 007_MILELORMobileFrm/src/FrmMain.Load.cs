/*
 * Sets up the main window when it opens and runs the tray-style show, hide and exit behaviour
 * behind it. FrmMain_Load first makes sure the local database file exists, unpacking it from an
 * archive if needed. It then fills the form from upgradeConfig.xml, checkAllConfig.xml and
 * config.xml, and starts LoadTableName on a worker thread to list matching databases. It may
 * rebuild auxiliary files and the site, and finally starts a second worker thread for the IIS and
 * database checks. Log output goes through UtilityMessage_doMsg, which marshals onto the rLog
 * control's thread, so worker threads can call it too.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using MILELOR.IISMgr;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;


namespace MILELOR.Mobile.Frm
{
    public partial class FrmMain : Form
    {

        /// <summary>
        /// Runs once when the form loads. The steps run in a fixed order: later steps read control
        /// values and fields that earlier steps set, such as cmbSerTable.Text, upgradeInfo and
        /// _server. Any exception is caught and written in red to the on-screen log, and the cursor
        /// is always restored in the finally block.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The finally block resets the cursor, including on the early return when the
                // archive is missing.
                Cursor = Cursors.WaitCursor;//载入窗体默认显示WaitCursor 模式                
                string filePath = Tl.GetBaseDirectory + "\\mbservice.db";
                // If the database file is missing, it can only be restored from mbservice.zip next
                // to the program. With neither file present, loading stops here, and none of the
                // later setup runs.
                if (!File.Exists(Path.Combine(Tl.GetBaseDirectory, "mbservice.db")))
                {//不存在数据库  
                    if (!File.Exists(Path.Combine(Tl.GetBaseDirectory, "mbservice.zip")))//是否存在 mbservice.zip压缩
                    {
                        UtilityMessage_doMsg(true, "缺少[mbservice.zip]必要系统资源文件!");
                        return;
                    }
                    else
                    {
                        // The unzip result does not change the flow; loading continues whether or
                        // not the extraction reports success.
                        if (ZipClass.UnZipOne(Path.Combine(Tl.GetBaseDirectory, "mbservice.zip"), Tl.GetBaseDirectory))//解压缩资源文件
                        {
                        }
                    }
                }
                //检查数据库字段是否存在，不存在则添加
                new BizSiteService().AddFiled();

                // The window is shown and restored before the rest of the setup, so the log pane
                // can show progress while loading continues.
                ShowMainForm();
                // Only the end year is computed, from the current clock year, so the label never
                // needs editing as years pass.
                label1.Text = string.Format("版权所有(C) 2016-{0}示例软件有限公司", DateTime.Now.Year);

                // The numbered debug markers trace how far loading got, which helps to find the
                // step where a load stopped.
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load1");
                #region 加载版本配置文件
                // upgradeInfo is a form field. It is read again when the site address is known,
                // and the background check thread passes it to GetSiteDB. It stays null if the
                // file is missing or unreadable.
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "upgradeConfig.xml")))//版本管理模块是否存在 (服务端,站点版本号)
                {
                    upgradeInfo = BLUitils.GetUpgradeInfoCfg();
                    if (upgradeInfo != null)
                    {
                        // The server version is stored encrypted and decrypted only for display; a
                        // blank value leaves the label unchanged.
                        if (!string.IsNullOrWhiteSpace(upgradeInfo.server_version_num))
                            labSerNum.Text = EncryptUtil.Decrypt(upgradeInfo.server_version_num);
                    }
                }
                #endregion
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load2");
                //控件绑定数据
                DataBind();

                // DataBind has run by now, so the check-all settings below overwrite whatever
                // state it gave the checkboxes.
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load2.1");
                #region 加载服务端是否全部检测配置文件
                // Only the exact string "1" counts as on. Any other value, including empty or
                // missing, sets the option off. isCheckIISAll keeps the same state as chkAll for
                // code outside this method.
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "checkAllConfig.xml")))//检测服务器 全部检测文件是否存在
                {
                    checkAllConfig = BLUitils.GetCheckAllTypeCfg();
                    if (checkAllConfig != null)
                    {
                        // For example, check_all_type "1" sets isCheckIISAll and chkAll to true,
                        // while "0" or "" sets both to false.
                        if (checkAllConfig.check_all_type == "1")//1全部
                        {
                            isCheckIISAll = true;
                            chkAll.Checked = true;
                        }
                        else//非全部
                        {
                            isCheckIISAll = false;
                            chkAll.Checked = false;
                        }
                        // chkSQL follows the same "1"-means-on rule, independently of
                        // check_all_type.
                        if (checkAllConfig.check_sql == "1")//1全部
                        {
                            chkSQL.Checked = true;
                        }
                        else//非全部
                        {
                            chkSQL.Checked = false;
                        }
                    }
                }
                #endregion
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load3");
                // Chooses the window width from the current isShow value, then flips both rLog
                // visibility and isShow. For example, if isShow starts false, the form becomes 923
                // wide, rLog's visibility flips, and isShow becomes true.
                if (isShow)
                {
                    this.Size = new Size(716, 552);
                }
                else
                {
                    this.Size = new Size(923, 552);
                }
                rLog.Visible = !rLog.Visible;
                isShow = !isShow;

                // Calls the log method directly. The UtilityMessage.doMsg event is not subscribed
                // until later, so messages raised through that event before then do not reach this
                // pane.
                UtilityMessage_doMsg(true, "正在加载默认配置信息...");

                //进程ID
                string pId = UtilityHandler.GetPid();
                // The process id is logged and shown so that this running instance can be matched
                // to its entries elsewhere.
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load3.1:"+pId);
                string processId = string.Format("进程ID：{0}", pId);
                setText(processId);

                #region 表名称所有数据加载
                // Loading database names can take a while, so it runs on a separate thread.
                // LoadTableName marshals its work onto the combo box's UI thread itself.
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "config.xml")))
                {
                    ThreadStart childref = new ThreadStart(() =>
                    {
                        LoadTableName();
                    });

                    // IsBackground is set after Start, which is still allowed, so this thread will
                    // not keep the process alive on exit.
                    Thread childThread = new Thread(childref);
                    childThread.Start();
                    childThread.IsBackground = true;
                }
                #endregion

                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load6");
                #region 获取服务端参数配置
                // A fresh instance is used when config.xml is absent, so the site-name and
                // auto-create steps further down still have an object to read.
                var _server = new Model.Server();
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "config.xml")))
                {
                    // The blank checks below leave any control untouched whose stored value is
                    // empty, so those controls keep their designer or DataBind values.
                    _server = BLUitils.GetFrmServerCfg("0");//表单
                    #region 表单配置信息
                    if (!string.IsNullOrWhiteSpace(_server.port))
                    {
                        // The port text is converted with ToIntEx before it is assigned to the
                        // numeric control.
                        utbPublishPort.Value = UtilityHandler.ToIntEx(_server.port);
                    }
                    if (!string.IsNullOrWhiteSpace(_server.server))
                    {
                        txtSvrIp.Text = _server.server;
                    }
                    if (!string.IsNullOrWhiteSpace(_server.ipAddr))
                    {
                        // The same ipAddr value fills both the database combo text and the
                        // insert-table box. The combo text is later used to look up the IIS name.
                        cmbSerTable.Text = _server.ipAddr;
                        txtInsertTable.Text = _server.ipAddr;
                    }
                    if (!string.IsNullOrWhiteSpace(_server.dbName))
                    {
                        txtSvrUser.Text = _server.dbName;
                    }
                    // The stored password is decrypted for display. If decryption throws, the raw
                    // stored text is shown instead and the exception is logged, so loading
                    // continues.
                    if (!string.IsNullOrWhiteSpace(_server.dbPwd))
                    {
                        try
                        {
                            string dbPW = EncryptUtil.Decrypt(_server.dbPwd);
                            if (!string.IsNullOrWhiteSpace(dbPW))
                            {
                                txtSvrPwd.Text = dbPW;
                            }
                        }
                        catch (Exception ex)
                        {
                            txtSvrPwd.Text = _server.dbPwd;
                            Log.WriteLog(this.GetType(), ex);
                        }
                    }
                    // With no saved publish IP, the local machine's address is filled in. The else
                    // branch of the config.xml check does the same.
                    if (!string.IsNullOrWhiteSpace(_server.ip))
                    {
                        txtPublishIp.Text = _server.ip;
                    }
                    else
                    {
                        txtPublishIp.Text = new HardwareEx().GetIPAddress();
                        MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load8");
                    }
                    // The soft id and login password are stored encrypted. A decrypted result that
                    // is empty leaves the text box as it was.
                    if (!string.IsNullOrWhiteSpace(_server.softId))
                    {
                        //解密
                        var softID = EncryptUtil.Decrypt(_server.softId);
                        if (!string.IsNullOrWhiteSpace(softID))
                        {
                            txtSoftId.Text = softID;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(_server.lgPwd))
                    {
                        //解密
                        var lPwd = EncryptUtil.Decrypt(_server.lgPwd);
                        if (!string.IsNullOrWhiteSpace(lPwd))
                        {
                            txtLgPwd.Text = lPwd;
                        }
                    }
                    // The stored varType is passed on as a string (ToStringEx) to set the
                    // authorization radio state that GetVarType reads later.
                    SetAuthorzStatus(UtilityHandler.ToStringEx(_server.varType));//授权变量
                    if (!string.IsNullOrWhiteSpace(_server.serviceName))
                    {
                        txtServiceName.Text = _server.serviceName;
                    }
                    // When a site address is known, upgradeInfo is saved again as
                    // upgradeConfig.xml under that address, so the site carries the same version
                    // data. A failure there is swallowed and does not stop loading.
                    if (!string.IsNullOrWhiteSpace(_server.serviceAddr))
                    {
                        txtFinalNameAddr.Text = _server.serviceAddr;
                        if (upgradeInfo != null)
                        {
                            try
                            {
                                Xml.SaveConfig<UpgradeInfo>(upgradeInfo, txtFinalNameAddr.Text, "upgradeConfig.xml");
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(_server.serviceType))
                    {
                        txtConfigNameType.Text = _server.serviceType;
                    }
                    if (!string.IsNullOrWhiteSpace(_server.serviceAdURL))
                    {
                        txtGuangGaoURL.Text = _server.serviceAdURL;
                    }

                    // The WX publish IP and port follow the same blank-means-keep rule as the main
                    // publish settings.
                    if (!string.IsNullOrWhiteSpace(_server.pubWXIp))
                    {
                        txtPubWXIp.Text = _server.pubWXIp;
                    }
                    if (!string.IsNullOrWhiteSpace(_server.WXPort))
                    {
                        utbPubWXPort.Value = UtilityHandler.ToIntEx(_server.WXPort);
                    }
                    #endregion
                }
                else
                {
                    txtPublishIp.Text = new MILELOR.Utility.HardwareEx().GetIPAddress();
                }
                #endregion
                // Without a saved service name, the site list is built from the IIS name that
                // matches the combo text set from ipAddr above.
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load7");
                #region 站点名称加载
                if (!string.IsNullOrWhiteSpace(_server.serviceName))
                {
                    txtServiceName.Text = _server.serviceName;

                }
                else
                {
                    // GetWebList is called only when a name is found; otherwise the site list is
                    // left as it is.
                    string iisName = GetIISName(cmbSerTable.Text);
                    if (!string.IsNullOrWhiteSpace(iisName))
                    {
                        GetWebList(iisName);
                    }
                }
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load9");
                #endregion

                // This marks the end of the synchronous part of loading. The table-name thread may
                // still be running.
                UtilityMessage_doMsg(true, "加载完成");

                #region 日志
                // From here on, messages raised anywhere through UtilityMessage.doMsg are written
                // to this form's log pane.
                UtilityMessage.doMsg += new Action<bool, string>(UtilityMessage_doMsg);
                #endregion
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load10");
                #region 如果自启动存在站点配置，就默认自创建配置文件
                // There are three outcomes. With serviceSave and serviceUp both "1", the auxiliary
                // files and the site are rebuilt at once. With serviceSave not "1" but serviceUp
                // "1", the user is asked to press Save. Any other pair does nothing.
                if (_server.serviceSave == "1") //保存
                {
                    if (_server.serviceUp == "1")//升级
                    {

                        // IsMaskLauer and the opaque layer cover the form while files are
                        // generated, and both are cleared after CreateWebStie returns.
                        IsMaskLauer = true;
                        ShowOpaqueLayer();
                        UtilityMessage_doMsg(true, "正在配置辅助文件...");
                        // The var type is taken from the three radio buttons, which
                        // SetAuthorzStatus set earlier from the stored value.
                        string varType = new FrmWebStie().GetVarType(rdoYiDong.Checked, rdoJingYing.Checked, rdoWenJian.Checked);
                        //创建辅助文件
                        FrmConfig.GetFrmConfig(txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text, txtPublishIp.Text, UtilityHandler.ToStringEx(utbPublishPort.Value), txtLgPwd.Text,
                            txtSoftId.Text, txtServiceName.Text, txtFinalNameAddr.Text, txtConfigNameType.Text, "1", "0", txtGuangGaoURL.Text,
                            txtPubWXIp.Text, UtilityHandler.ToStringEx(utbPubWXPort.Value), varType);
                        // The values passed come from the controls just filled from config.xml, so
                        // the generated files mirror the stored settings.
                        UtilityMessage_doMsg(true, "辅助文件配置完成");
                        //站点 文件复制
                        DBCommonBLL.ClearString();
                        // Cached strings are cleared before the site is created, so CreateWebStie
                        // does not reuse connection text cached before these settings were loaded.
                        CreateWebStie();
                        HideOpaqueLayer();
                        IsMaskLauer = false;//结束
                    }
                }
                else // 不保存
                {
                    if (_server.serviceUp == "1")//升级
                    {
                        // Shown only when an update is flagged but auto-save is off. The user must
                        // press Save to bring the IIS site up to date.
                        MessageBox.Show("检测到更新文件" + Environment.NewLine + "如果账套、站点、授权信息已设置完成，请点击主界面下方【保存】按钮，进行IIS站点更新，使前端(移动端)与服务端版本一致", "文件检测提示" + Environment.NewLine,
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                    }
                }
                #endregion

                //已有检测
                new FrmDataOperation().ExistAutoUp();

                // The IIS and database checks run on a background thread. Each result is written
                // to its control through Invoke when called off the UI thread.
                UtilityMessage_doMsg(true, "开始进行环境检测，请等待... ");
                ThreadStart childref2 = new ThreadStart(() =>
                {
                    #region 异步检测
                    // A check runs only while its label still reads the pending text, so a label
                    // that already shows a result is not checked again.
                    if (lbSetupHJ.Text == "待检测")
                    {
                        //环境检测
                        if (new IISAdminLib().checkIIS())
                        {
                            // Control updates must run on the thread that owns the control, so the
                            // update is sent through Invoke when required.
                            if (lbSetupHJ.InvokeRequired)
                            {
                                lbSetupHJ.Invoke(new MethodInvoker(() =>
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
                    // The IIS running check follows the same pattern as the install check. If it
                    // fails, the pending text stays.
                    if (lbSetupStatus.Text == "待检测")
                    {
                        //IIS状态
                        if (new IISAdminLib().checkIISRun())
                        {
                            if (lbSetupStatus.InvokeRequired)
                            {
                                lbSetupStatus.Invoke(new MethodInvoker(() =>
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
                    //数据库检测
                    string dbname = new FrmWebStie().GetSiteDB(upgradeInfo);
                    // GetSiteDB returns the names of databases that need a newer version. A
                    // non-empty result shows the link panel with those names under a warning line.
                    if (!string.IsNullOrWhiteSpace(dbname))
                    {
                        if (plLink.InvokeRequired)
                        {
                            plLink.Invoke(new MethodInvoker(() =>
                            {
                                plLink.Visible = true;
                            }));
                        }
                        else
                        {
                            plLink.Visible = true;
                        }

                        if (lkInfo.InvokeRequired)
                        {
                            lkInfo.Invoke(new MethodInvoker(() =>
                            {
                                lkInfo.Text = "以下数据库对应的软件版本过低，请升级：" + Environment.NewLine + dbname;
                            }));
                        }
                        else
                        {
                            lkInfo.Text = "以下数据库对应的软件版本过低，请升级：" + Environment.NewLine + dbname;
                        }
                    }
                    #endregion
                });

                // This thread is also made a background thread after Start, like the table-name
                // thread.
                Thread childThread2 = new Thread(childref2);
                childThread2.Start();
                childThread2.IsBackground = true;
            }
            catch (SqlException ex)
            {
                UtilityMessage_doMsg(false, "加载默认配置信息错误：" + ex.Message);
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load1" + ex.Message);
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, "加载默认配置信息错误：" + ex.Message);
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load2" + ex.Message);
            }
            finally
            {
                // Restores the normal cursor on every exit path from the try block, including the
                // early return and caught exceptions.
                Cursor = Cursors.Default;
            }
            // Not reached after the early return for a missing archive, because that return leaves
            // the method once finally has run.
            MILELOR.Utility.Log.WriteDebug(this.GetType(), "FrmMain_Load11");
        }

        /// <summary>
        /// Lists the matching database names in cmbSerTable. The same logic appears twice: called
        /// from a worker thread, Invoke runs the whole body, database queries included, on the
        /// combo's UI thread while the caller waits; on the UI thread it runs directly.
        /// </summary>
        public void LoadTableName()
        {
            if (cmbSerTable.InvokeRequired)
            {
                cmbSerTable.Invoke(new ThreadStart(() =>
                {
                    try
                    {
                        UtilityMessage_doMsg(true, "加载数据库信息...");
                        // The list is cleared first, so each call rebuilds it instead of adding to
                        // it.
                        cmbSerTable.Items.Clear();
                        // The first attempt passes no connection string. Only when it returns no
                        // rows does the code build one from Config.xml and the form.
                        DataTable dt = DBCommonBLL.LocalTable(null);
                        if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                        {
                            // Column 0 holds the name. Column 1 is read as a path.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                //bwsyv7_  bwpetz7_ bwshopsy_ bwshopfz_ bwshopmy_ bw9ksyv10_
                                string name = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                                // Names are trimmed and lowercased, then kept if any listed prefix
                                // appears anywhere in them, because IndexOf is a contains test.
                                // For example, " BWSYV7_Demo " becomes "bwsyv7_demo" and is kept.
                                if (name.IndexOf("bw9ksyv10_") > -1 || name.IndexOf("bw9kbzpro_") > -1 || name.IndexOf("bw9kfzpro_") > -1 || name.IndexOf("bw9kyypro_") > -1 || name.IndexOf("bwpetz7_") > -1 || name.IndexOf("bwsyv7_") > -1 || name.IndexOf("bwsyv9_") > -1 || name.IndexOf("bwhbz7_") > -1
                                 || name.IndexOf("bwhzpz7_") > -1 || name.IndexOf("bwlyz7_") > -1 || name.IndexOf("bwmyz7_") > -1 || name.IndexOf("bwnzz7_") > -1 || name.IndexOf("bwshop_") > -1 || name.IndexOf("bwshopsy_") > -1 || name.IndexOf("bwshopfz_") > -1 || name.IndexOf("bwshopmy_") > -1
                                 || name.IndexOf("bwposwit_") > -1 || name.IndexOf("bwyunposwit_") > -1 || name.IndexOf("bwshopmall_") > -1 || name.IndexOf("bwyunfz_") > -1 || name.IndexOf("bwyunmy_") > -1 || name.IndexOf("bwyunsy_") > -1
                                 || name.IndexOf("bwshopzy_") > -1 || name.IndexOf("bwshopgs_") > -1 || name.IndexOf("bwyungs_") > -1)
                                {
                                    // Column 1 is cut at its last backslash, so a value such as
                                    // C:\Data\a.mdf gives C:\Data.
                                    var folder = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                                    var text = name;
                                    cmbSerTable.Items.Add(text);
                                }
                            }
                            UtilityMessage_doMsg(true, "加载数据库信息完成.");
                        }
                        else
                        {
                            // Fallback when the first query returns nothing: the server comes from
                            // Config.xml and the credentials come from the form.
                            string server = string.Empty;
                            string db = string.Empty;
                            string dbName = string.Empty;
                            string dbPWD = string.Empty;

                            string url = string.Empty;
                            try
                            {
                                server = XMLProcess.Read("Config.xml", "Server/server");
                                dbName = XMLProcess.Read("Config.xml", "Server/dbName");
                                dbPWD = XMLProcess.Read("Config.xml", "Server/dbPwd");
                                // Both branches end with the text box values, and when neither
                                // branch runs the stored values already equal them. So the login
                                // is always the one typed in the form, and the stored values only
                                // decide which branch runs.
                                if (string.IsNullOrWhiteSpace(dbName) || string.IsNullOrWhiteSpace(dbPWD))
                                {
                                    dbName = txtSvrUser.Text;
                                    dbPWD = txtSvrPwd.Text;
                                }
                                else if (dbName != txtSvrUser.Text || dbPWD != txtSvrPwd.Text)
                                {
                                    dbName = txtSvrUser.Text;
                                    dbPWD = txtSvrPwd.Text;
                                }
                                UtilityMessage_doMsg(true, "获取数据库链接地址.");
                                // The database part is left empty and the timeout is 15 seconds.
                                // For example, server srv1 and user sa give
                                // "server=srv1;database=;uid=sa;pwd=...;Connect Timeout=15".
                                url = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=15", server, db, dbName, dbPWD);

                                dt = DBCommonBLL.LocalTable(url);
                                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        //bwsyv7_  bwpetz7_ bwshopsy_ bwshopfz_ bwshopmy_ bw9ksyv10_
                                        string name = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                                        if (name.IndexOf("bw9ksyv10_") > -1 || name.IndexOf("bw9kbzpro_") > -1 || name.IndexOf("bw9kfzpro_") > -1 || name.IndexOf("bw9kyypro_") > -1 || name.IndexOf("bwpetz7_") > -1 || name.IndexOf("bwsyv7_") > -1 || name.IndexOf("bwsyv9_") > -1 || name.IndexOf("bwhbz7_") > -1
                                        || name.IndexOf("bwhzpz7_") > -1 || name.IndexOf("bwlyz7_") > -1 || name.IndexOf("bwmyz7_") > -1 || name.IndexOf("bwnzz7_") > -1 || name.IndexOf("bwshop_") > -1 || name.IndexOf("bwshopsy_") > -1 || name.IndexOf("bwshopfz_") > -1 || name.IndexOf("bwshopmy_")> -1
                                        || name.IndexOf("bwposwit_") > -1 || name.IndexOf("bwyunposwit_") > -1 || name.IndexOf("bwshopmall_") > -1 || name.IndexOf("bwyunfz_") > -1 || name.IndexOf("bwyunmy_") > -1 || name.IndexOf("bwyunsy_") > -1
                                        || name.IndexOf("bwshopzy_") > -1 || name.IndexOf("bwshopgs_") > -1 || name.IndexOf("bwyungs_") > -1)
                                        {
                                            var folder = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                                            var text = name;
                                            cmbSerTable.Items.Add(text);
                                        }
                                    }
                                }
                                // Reported as complete even when the second query also returns no
                                // rows.
                                UtilityMessage_doMsg(true, "加载数据库信息完成");
                            }
                            catch (Exception ex)
                            {
                                // The logged connection details list server, database and user but
                                // leave out the password.
                                Log.WriteLog(this.GetType(), "加载数据库信息URL:" + string.Format("server={0};database={1};uid={2}", server, db, dbName) + ";" + ex.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is only logged to the file, with no entry in the
                        // on-screen log.
                        Log.WriteLog(this.GetType(), "加载数据库信息 :" + ex.ToString());
                    }
                }));
            }
            else
            {
                // Same steps as the Invoke branch, run directly because the caller is already on
                // the UI thread.
                try
                {
                    UtilityMessage_doMsg(true, "加载数据库信息...");
                    cmbSerTable.Items.Clear();
                    DataTable dt = DBCommonBLL.LocalTable(null);
                    // Rows are filtered with the same prefix list and contains test as the Invoke
                    // branch.
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            //bwsyv7_  bwpetz7_ bwshopsy_ bwshopfz_ bwshopmy_ bw9ksyv10_
                            string name = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                            if (name.IndexOf("bw9ksyv10_") > -1 || name.IndexOf("bw9kbzpro_") > -1 || name.IndexOf("bw9kfzpro_") > -1 || name.IndexOf("bw9kyypro_") > -1 || name.IndexOf("bwpetz7_") > -1 || name.IndexOf("bwsyv7_") > -1 || name.IndexOf("bwsyv9_") > -1 || name.IndexOf("bwhbz7_") > -1
                             || name.IndexOf("bwhzpz7_") > -1 || name.IndexOf("bwlyz7_") > -1 || name.IndexOf("bwmyz7_") > -1 || name.IndexOf("bwnzz7_") > -1 || name.IndexOf("bwshop_") > -1 || name.IndexOf("bwshopsy_") > -1 || name.IndexOf("bwshopfz_") > -1 || name.IndexOf("bwshopmy_") > -1
                             || name.IndexOf("bwposwit_") > -1 || name.IndexOf("bwyunposwit_") > -1 || name.IndexOf("bwshopmall_") > -1 || name.IndexOf("bwyunfz_") > -1 || name.IndexOf("bwyunmy_") > -1 || name.IndexOf("bwyunsy_") > -1
                             || name.IndexOf("bwshopzy_") > -1 || name.IndexOf("bwshopgs_") > -1 || name.IndexOf("bwyungs_") > -1)
                            {
                                var folder = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                                var text = name;
                                cmbSerTable.Items.Add(text);
                            }
                        }
                        UtilityMessage_doMsg(true, "加载数据库信息完成...");

                    }
                    else
                    {
                        // Fallback with the same credential rules: the server comes from
                        // Config.xml, and the user and password always end up as the text box
                        // values.
                        string server = string.Empty;
                        string db = string.Empty;
                        string dbName = string.Empty;
                        string dbPWD = string.Empty;

                        string url = string.Empty;
                        try
                        {
                            server = XMLProcess.Read("Config.xml", "Server/server");
                            dbName = XMLProcess.Read("Config.xml", "Server/dbName");
                            dbPWD = XMLProcess.Read("Config.xml", "Server/dbPwd");
                            if (string.IsNullOrWhiteSpace(dbName) || string.IsNullOrWhiteSpace(dbPWD))
                            {
                                dbName = txtSvrUser.Text;
                                dbPWD = txtSvrPwd.Text;
                            }
                            else if (dbName != txtSvrUser.Text || dbPWD != txtSvrPwd.Text)
                            {
                                dbName = txtSvrUser.Text;
                                dbPWD = txtSvrPwd.Text;
                            }
                            UtilityMessage_doMsg(true, "获取数据库链接地址");
                            // The connection string and its 15-second timeout are built the same
                            // way as in the other branch.
                            url = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=15", server, db, dbName, dbPWD);

                            dt = DBCommonBLL.LocalTable(url);
                            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    //bwsyv7_  bwpetz7_ bwshopsy_ bwshopfz_ bwshopmy_ bw9ksyv10_
                                    string name = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                                    if (name.IndexOf("bw9ksyv10_") > -1 || name.IndexOf("bw9kbzpro_") > -1 || name.IndexOf("bw9kfzpro_") > -1 || name.IndexOf("bw9kyypro_") > -1 || name.IndexOf("bwpetz7_") > -1 || name.IndexOf("bwsyv7_") > -1 || name.IndexOf("bwsyv9_") > -1 || name.IndexOf("bwhbz7_") > -1
                                        || name.IndexOf("bwhzpz7_") > -1 || name.IndexOf("bwlyz7_") > -1 || name.IndexOf("bwmyz7_") > -1 || name.IndexOf("bwnzz7_") > -1 || name.IndexOf("bwshop_") > -1 || name.IndexOf("bwshopsy_") > -1 || name.IndexOf("bwshopfz_") > -1 || name.IndexOf("bwshopmy_")> -1
                                        || name.IndexOf("bwposwit_") > -1 || name.IndexOf("bwyunposwit_") > -1 || name.IndexOf("bwshopmall_") > -1 || name.IndexOf("bwyunfz_") > -1 || name.IndexOf("bwyunmy_") > -1 || name.IndexOf("bwyunsy_") > -1
                                        || name.IndexOf("bwshopzy_") > -1 || name.IndexOf("bwshopgs_") > -1 || name.IndexOf("bwyungs_") > -1)
                                    {
                                        var folder = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                                        var text = name;
                                        cmbSerTable.Items.Add(text);
                                    }
                                }
                            }
                            UtilityMessage_doMsg(true, "加载数据库信息完成");
                        }
                        catch (Exception ex)
                        {
                            // Logged without the password, like the other branch.
                            Log.WriteLog(this.GetType(), "加载数据库信息URL:" + string.Format("server={0};database={1};uid={2}", server, db, dbName) + ";" + ex.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), "加载数据库信息 :" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Uses only the form's user and password, with an empty server and database and a
        /// 150-second timeout. It reads and writes controls directly, so it must be called on the
        /// UI thread.
        /// </summary>
        public void LoadTalbeName()
        {
            string server = string.Empty;
            string db = string.Empty;
            string dbName = string.Empty;
            string dbPWD = string.Empty;
            string url = string.Empty;
            try
            {
                dbName = txtSvrUser.Text;
                dbPWD = txtSvrPwd.Text;
                UtilityMessage_doMsg(true, "正在验证数据库配置信息...");

                // The longer timeout gives a slow server time to answer while the entered settings
                // are being checked.
                url = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", server, db, dbName, dbPWD);

                DataTable dt = DBCommonBLL.LocalTable(url);
                // Unlike LoadTableName, Items are not cleared first, so matching names are added
                // after whatever the list already holds.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        //bwsyv7_  bwpetz7_ bwshopsy_ bwshopfz_ bwshopmy_ bw9ksyv10_
                        string name = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                        // Filters names with the same trimmed, lowercased contains test against
                        // the fixed prefix list.
                        if (name.IndexOf("bw9ksyv10_") > -1 || name.IndexOf("bw9kbzpro_") > -1 || name.IndexOf("bw9kfzpro_") > -1 || name.IndexOf("bw9kyypro_") > -1 || name.IndexOf("bwpetz7_") > -1 || name.IndexOf("bwsyv7_") > -1 || name.IndexOf("bwsyv9_") > -1 || name.IndexOf("bwhbz7_") > -1
                        || name.IndexOf("bwhzpz7_") > -1 || name.IndexOf("bwlyz7_") > -1 || name.IndexOf("bwmyz7_") > -1 || name.IndexOf("bwnzz7_") > -1 || name.IndexOf("bwshop_") > -1 || name.IndexOf("bwshopsy_") > -1 || name.IndexOf("bwshopfz_") > -1 || name.IndexOf("bwshopmy_")> -1
                        || name.IndexOf("bwposwit_") > -1 || name.IndexOf("bwyunposwit_") > -1 || name.IndexOf("bwshopmall_") > -1 || name.IndexOf("bwyunfz_") > -1 || name.IndexOf("bwyunmy_") > -1 || name.IndexOf("bwyunsy_") > -1
                        || name.IndexOf("bwshopzy_") > -1 || name.IndexOf("bwshopgs_") > -1 || name.IndexOf("bwyungs_") > -1)
                        {
                            var folder = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                            var text = name;
                            cmbSerTable.Items.Add(text);
                        }
                    }
                    UtilityMessage_doMsg(true, "数据库配置信息获取完成");
                }
                else
                {
                    // No rows is reported as incomplete settings and shown in red. An exception
                    // goes only to the log file.
                    UtilityMessage_doMsg(false, "数据库配置信息不完整,请填写完整信息，如：登录名称、密码...");
                }
            }
            catch (Exception ex)
            {
                // The logged details leave out the password.
                Log.WriteLog(this.GetType(), "数据库配置信息URL:" + string.Format("server={0};database={1};uid={2}", server, db, dbName) + ";" + ex.ToString());
            }
        }

        /// <summary>
        /// Appends one entry to the rLog pane: black when isTrue, red otherwise. It is safe to call
        /// from worker threads because it routes through Invoke, which blocks the caller until the
        /// UI thread has appended the text.
        /// </summary>
        public void UtilityMessage_doMsg(bool isTrue, string errMsg)
        {

            if (rLog.InvokeRequired)
            {
                rLog.Invoke(new ThreadStart(() =>
                {
                    if (isTrue)
                        rLog.SelectionColor = Color.Black;
                    else
                        rLog.SelectionColor = Color.Red;

                    // SelectionColor is set before AppendText so the new text takes that color.
                    // Each entry is a timestamp line followed by the message indented by four
                    // spaces.
                    rLog.AppendText(DateTimeEx.GetNowLongDate + "\n" + "    " + errMsg + "\n");
                    // Scrolls so the newest entry stays in view.
                    rLog.ScrollToCaret();
                }));
            }
            else
            {
                if (isTrue)
                    rLog.SelectionColor = Color.Black;
                else
                    rLog.SelectionColor = Color.Red;

                // The same steps as the Invoke branch, run directly when already on the UI thread.
                rLog.AppendText(DateTimeEx.GetNowLongDate + "\n" + "    " + errMsg + "\n");
                rLog.ScrollToCaret();
            }
        }




        /// <summary>
        /// Opens a link clicked inside the log pane, using the link text as the target.
        /// </summary>
        private void rLog_LinkClicked(object sender, LinkClickedEventArgs e)
        {

            Utils.OpenUrl(e.LinkText);
        }

        /// <summary>
        /// Opens the address shown as the label's own text.
        /// </summary>
        private void linkTest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utils.OpenUrl(linkTest.Text);
        }


        /// <summary>
        /// The close button only hides the window; the program keeps running until Exit is
        /// confirmed.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            HideMainForm();
        }

        #region 主窗体最小化、关闭按钮功能

        /// <summary>
        /// Tray menu item that brings the window back.
        /// </summary>
        private void 显示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 显示
            ShowMainForm();//显示程序窗口
        }

        /// <summary>
        /// Tray menu item that hides the window without exiting.
        /// </summary>
        private void 隐藏ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 隐藏
            HideMainForm();//隐藏程序窗口
        }

        /// <summary>
        /// Tray menu item that exits, after a confirmation.
        /// </summary>
        private void 退出程序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitMainForm();//退出程序窗口
        }

        /// <summary>
        /// Exits only when the user confirms. The default button is Cancel, so pressing Enter does
        /// not quit. The two FrmDataOperation calls run before the form closes.
        /// </summary>
        private void ExitMainForm()
        {
            //退出程序
            if (MessageBox.Show("您确定要退出程序吗？", "确认退出", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                new FrmDataOperation().ExistSendSDUp();
                new FrmDataOperation().ExistSendZDUp();
                // The tray icon is hidden first so it is not left behind in the notification area
                // after the process ends.
                notifyIcon1.Visible = false;//退出隐藏ICO
                this.Close();
                this.Dispose();
                Application.Exit();//退出程序
            }
        }

        /// <summary>
        /// Hiding also removes the window from view, and the tray icon remains the way back in.
        /// </summary>
        private void HideMainForm()
        {
            //隐藏主窗体
            this.Hide();
        }

        /// <summary>
        /// Restores taskbar presence and the normal window state before showing, so a window hidden
        /// while minimized comes back at full size.
        /// </summary>
        private void ShowMainForm()
        {
            //显示主窗体
            this.ShowInTaskbar = true;
            this.TopLevel = true;// 在前端显示
            this.WindowState = FormWindowState.Normal;
            this.Show();//显示程序窗口
        }

        /// <summary>
        /// Double-clicking the tray icon restores a minimized window and shows it again.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            ShowMainForm();//显示程序窗口
        }
        //监听主窗体的 SizeChanged事件
        private void FrmMain_SizeChanged(object sender, EventArgs e)
        {
            //如果 主窗体的状态 是 最小化了 隐藏 主窗体
            if (this.WindowState == FormWindowState.Minimized)
            {
                // Minimizing hides the window instead, so it lives only in the tray until it is
                // shown again.
                HideMainForm();
            }
        }

        #endregion
    }
}
