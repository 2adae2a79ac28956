/*
 * Collects database, publish-address and account settings, saves them, and sets up an IIS website
 * that serves the chosen database. On load it restores saved values from config.xml, lists the
 * local databases whose names contain known prefixes, and fills in the machine's address. Pressing
 * Save runs the main path: GetFrmConfig writes config.xml, then CreateWebStie checks for the IIS
 * and SQL Server services, classifies the database with SSType, validates it with Exec, and passes
 * the result to CreateWebsite. CreateWebsite calls CreateSite, which either rebuilds the site from
 * BWService.zip or only rewrites its config through SetAllConfig. Most methods read the form's
 * fields directly rather than taking parameters, and cmbSerTable.Text decides which kind of site
 * is built. Progress and errors are written to rLog through UtilityMessage_doMsg.
 */
using MILELOR.IISMgr;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using System.Drawing;

namespace MILELOR.Mobile.Frm
{
    public partial class FrmNewMain : Form
    {
        /// <summary>
        /// Only builds the controls. Saved values, the database list and the publish IP are filled
        /// in later, by the Load handler.
        /// </summary>
        public FrmNewMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This starts false, so the first Load takes the 770-wide branch, turns the log pane on
        /// and sets this to true. Only FrmNewMain_Load reads or writes it.
        /// </summary>
        bool isShow = false;//true:显示日志信息,false:不显示日志信息
        //窗体加载
        private void FrmNewMain_Load(object sender, EventArgs e)
        {
            try
            {
                // With isShow false on the first load, the window is widened so that the log pane,
                // which is docked to the right, fits next to the settings.
                if (isShow)
                {
                    this.Size = new System.Drawing.Size(513, 447);
                }
                else
                {
                    this.Size = new System.Drawing.Size(770, 447);
                }
                // The designer leaves rLog hidden, so toggling its visibility on the first load
                // shows it. Toggling keeps it in step with isShow.
                this.rLog.Visible = !rLog.Visible;
                isShow = !isShow;
                // UtilityMessage.doMsg is not subscribed yet, so messages written during loading
                // go straight to rLog through this direct call.
                UtilityMessage_doMsg(true, "正在加载默认配置信息...");

                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "config.xml")))
                {
                    //收银台使用的websiteName
                    Server server = BLUitils.GetFrmServerCfg("0");
                    // The Server fields are read back the same way GetFrmConfig writes them:
                    // ipAddr holds the database name shown in cmbSerTable, and dbName holds the
                    // login user. Each saved value replaces the default only when it is not blank.
                    if (!string.IsNullOrWhiteSpace(server.port))
                    {
                        // NumericUpDown throws if the value falls outside 0 to 65535. That
                        // exception lands in the generic catch below and skips the rest of
                        // loading.
                        this.utbPublishPort.Value = UtilityHandler.ToIntEx(server.port);
                    }
                    if (!string.IsNullOrWhiteSpace(server.server))
                    {
                        this.txtSvrIp.Text = server.server;
                    }
                    if (!string.IsNullOrWhiteSpace(server.ipAddr))
                    {
                        this.cmbSerTable.Text = server.ipAddr;
                    }
                    if (!string.IsNullOrWhiteSpace(server.dbName))
                    {
                        this.txtSvrUser.Text = server.dbName;
                    }
                    if (!string.IsNullOrWhiteSpace(server.dbPwd))
                    {
                        this.txtSvrPwd.Text = server.dbPwd;
                    }
                    if (!string.IsNullOrWhiteSpace(server.ip))
                    {
                        this.txtPublishIp.Text = server.ip;
                    }
                    if (!string.IsNullOrWhiteSpace(server.softId))
                    {
                        // The account ID and login password are stored encrypted by GetFrmConfig.
                        // A value that decrypts to blank leaves the text box unchanged.
                        string softId = EncryptUtil.Decrypt(server.softId);
                        if (!string.IsNullOrWhiteSpace(softId))
                        {
                            this.txtSoftId.Text = softId;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(server.lgPwd))
                    {
                        string lgPwd = EncryptUtil.Decrypt(server.lgPwd);
                        if (!string.IsNullOrWhiteSpace(lgPwd))
                        {
                            this.txtLgPwd.Text = lgPwd;
                        }
                    }
                }
                // This runs after the saved values are applied. LoadTableName's fallback
                // connection uses the current login fields on the form.
                LoadTableName();
                // The publish IP is replaced by the address from HardwareEx every time, so any
                // saved ip value read above is overwritten.
                txtPublishIp.Text = GetExternalIP();
                UtilityMessage_doMsg(true, "加载完成");
                // This subscription comes after loading. Messages raised through
                // UtilityMessage.doMsg from then on reach rLog, including those from other
                // threads, because UtilityMessage_doMsg marshals them.
                UtilityMessage.doMsg += UtilityMessage_doMsg;
                // The returned bool is ignored, so the admin check can only warn.
                InstallceSvr();
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                // Any exception ends loading at the failing step and is logged in red. Later
                // steps, such as the doMsg subscription and the admin check, then do not run.
                UtilityMessage_doMsg(false, "加载默认配置信息错误：" + sqlex.Message);
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, "加载默认配置信息错误：" + ex.Message);
            }
        }

        /// <summary>
        /// Its only caller is the Load handler.
        /// </summary>
        private bool InstallceSvr()
        {
            bool result = true;
            string okStr = string.Empty;
            try
            {
                // This warns when IsAdminLogin returns false and always returns true, so setup
                // continues either way.
                if (!Utils.IsAdminLogin())
                {
                    UtilityMessage_doMsg(false, "警告：软件必须以【管理员身份】登录Windows或者以【管理员身份】运行软件，否则无法注册和运行相关服务");
                    MessageBox.Show("警告：软件必须以【管理员身份】登录Windows或者以【管理员身份】运行软件，否则无法注册和运行相关服务");
                }
            }
            catch (Exception)
            {

                // A bare throw rethrows the exception with its stack intact, so it reaches the
                // Load handler's catch blocks.
                throw;
            }
            return result;
        }
        //加载数据库下拉框
        public void LoadTableName()
        {
            // Fills cmbSerTable with database names that contain a known prefix. It tries the
            // default connection first and, if that returns no rows, a connection built from
            // Config.xml and the form's fields. Failures are only logged, never shown in rLog.
            try
            {
                UtilityMessage_doMsg(true, "加载数据库信息...");
                // Clearing first means a reload replaces the list instead of adding to it.
                cmbSerTable.Items.Clear();
                // Passing null asks DBCommonBLL for its own connection. The fallback branch below
                // runs only when this returns null or no rows.
                DataTable dt = DBCommonBLL.LocalTable(null);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Column 0 holds the database name. Trimming and lower-casing make the
                        // prefix tests case-insensitive. For example, " BW9KBZPRO_01 " becomes
                        // "bw9kbzpro_01" and matches. IndexOf > -1 matches a prefix anywhere in
                        // the name, not only at its start.
                        string table = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                        string path = string.Empty;
                        // These 19 prefixes are the union of the four groups that SSType and
                        // GetIISName use. The same list appears in both loaders, so a new prefix
                        // has to be added in all four places. "bwshop_" does not match
                        // "bwshopfz_01" because the underscore sits in a different position.
                        if (table.IndexOf("bw9ksyv10_") > -1 || table.IndexOf("bw9kbzpro_") > -1 ||
                            table.IndexOf("bwsyv7_") > -1 || table.IndexOf("bwsyv9_") > -1 || table.IndexOf("bwhbz7_") > -1
                           || table.IndexOf("bwhzpz7_") > -1 || table.IndexOf("bwlyz7_") > -1 || table.IndexOf("bwmyz7_") > -1 || table.IndexOf("bwnzz7_") > -1
                           || table.IndexOf("bwshop_") > -1 || table.IndexOf("bwshopsy_") > -1 || table.IndexOf("bwshopfz_") > -1
                           || table.IndexOf("bwshopmy_") > -1 || table.IndexOf("bwyunfz_") > -1 || table.IndexOf("bwyunmy_") > -1 || table.IndexOf("bwyunsy_") > -1
                           || table.IndexOf("bwshopzy_") > -1 || table.IndexOf("bwshopgs_") > -1 || table.IndexOf("bwyungs_") > -1)
                        {
                            // Column 1 must contain a backslash. Otherwise LastIndexOf returns -1,
                            // Substring throws, and the outer catch ends the loop, keeping the
                            // items added so far.
                            path = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                            string item = table;
                            cmbSerTable.Items.Add(item);
                        }
                    }
                    UtilityMessage_doMsg(true, "加载数据库信息完成...");
                }
                else
                {
                    // Fallback when the default connection returns nothing. It reads the saved
                    // server and database from Config.xml and builds an explicit connection
                    // string.
                    string servername = string.Empty;
                    string ipaddr = string.Empty;
                    string dbname = string.Empty;
                    string dbpwd = string.Empty;
                    string url = string.Empty;
                    try
                    {
                        servername = XMLProcess.Read("Config.xml", "Server/server");
                        ipaddr = XMLProcess.Read("Config.xml", "Server/ipAddr");
                        dbname = XMLProcess.Read("Config.xml", "Server/dbName");
                        dbpwd = XMLProcess.Read("Config.xml", "Server/dbPwd");

                        //判断接口使用的账不是收银使用的账号密码
                        if (string.IsNullOrWhiteSpace(dbname) || string.IsNullOrWhiteSpace(dbpwd))
                        {
                            dbname = txtSvrUser.Text;
                            dbpwd = txtSvrPwd.Text;
                        }
                        else
                        {
                            if (dbname != txtSvrUser.Text || dbpwd != txtSvrPwd.Text)
                            {
                                dbname = txtSvrUser.Text;
                                dbpwd = txtSvrPwd.Text;
                            }
                        }

                        url = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", servername, ipaddr, dbname, dbpwd);
                        dt = DBCommonBLL.LocalTable(url);
                        if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string table = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                                string path = string.Empty;
                                if (table.IndexOf("bw9ksyv10_") > -1 || table.IndexOf("bw9kbzpro_") > -1 ||
                                    table.IndexOf("bwsyv7_") > -1 || table.IndexOf("bwsyv9_") > -1 || table.IndexOf("bwhbz7_") > -1
                                    || table.IndexOf("bwhzpz7_") > -1 || table.IndexOf("bwlyz7_") > -1 || table.IndexOf("bwmyz7_") > -1 || table.IndexOf("bwnzz7_") > -1
                                    || table.IndexOf("bwshop_") > -1 || table.IndexOf("bwshopsy_") > -1 || table.IndexOf("bwshopfz_")
                                    > -1 || table.IndexOf("bwshopmy_") > -1 || table.IndexOf("bwyunfz_") > -1 || table.IndexOf("bwyunmy_") > -1 || table.IndexOf("bwyunsy_") > -1
                                    || table.IndexOf("bwshopzy_") > -1 || table.IndexOf("bwshopgs_") > -1 || table.IndexOf("bwyungs_") > -1)
                                {
                                    path = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                                    string item = table;
                                    cmbSerTable.Items.Add(item);
                                }
                            }
                        }
                        // This message is logged even when the fallback query returned no matching
                        // rows.
                        UtilityMessage_doMsg(true, "加载数据库信息完成");
                    }
                    catch (Exception ex1)
                    {
                        // The logged connection text leaves out pwd, so the password does not
                        // reach the log file.
                        Log.WriteLog(typeof(FrmMain), "加载数据库信息URL:" + string.Format("server={0};database={1};uid={2}", servername, ipaddr, dbname) + ";" + ex1.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), "加载数据库信息 :" + ex.ToString());
            }
        }
        /// <summary>
        /// Lists databases using only the form's server, user and password. It is called from the
        /// login fields' Leave handlers when cmbSerTable has no items yet. Matching items are
        /// appended without clearing the list first.
        /// </summary>
        public void LoadTalbeName()
        {
            string ipAddr = string.Empty;
            string backUpPath = string.Empty;
            string dbName = string.Empty;
            string dbPwd = string.Empty;
            try
            {
                dbName = txtSvrUser.Text;
                dbPwd = txtSvrPwd.Text;
                ipAddr = txtSvrIp.Text;

                UtilityMessage_doMsg(true, "正在验证数据库配置信息...");
                // backUpPath is still empty here, so the connection string carries only the
                // server, user and password from the form.
                string url = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", ipAddr, backUpPath, dbName, dbPwd);
                // A null or empty table here is reported below as incomplete settings rather than
                // as a connection error.
                DataTable dt = DBCommonBLL.LocalTable(url);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string table = UtilityHandler.ToStringEx(dt.Rows[i][0]).Trim().ToLower();
                        string path = string.Empty;
                        if (table.IndexOf("bw9ksyv10_") > -1 || table.IndexOf("bw9kbzpro_") > -1 ||
                           table.IndexOf("bwsyv7_") > -1 || table.IndexOf("bwsyv9_") > -1 || table.IndexOf("bwhbz7_") > -1
                           || table.IndexOf("bwhzpz7_") > -1 || table.IndexOf("bwlyz7_") > -1 || table.IndexOf("bwmyz7_") > -1 || table.IndexOf("bwnzz7_") > -1
                           || table.IndexOf("bwshop_") > -1 || table.IndexOf("bwshopsy_") > -1 || table.IndexOf("bwshopfz_") > -1
                           || table.IndexOf("bwshopmy_") > -1 || table.IndexOf("bwyunfz_") > -1 || table.IndexOf("bwyunmy_") > -1 || table.IndexOf("bwyunsy_") > -1
                           || table.IndexOf("bwshopzy_") > -1 || table.IndexOf("bwshopgs_") > -1 || table.IndexOf("bwyungs_") > -1)
                        {
                            path = UtilityHandler.ToStringEx(dt.Rows[i][1]).Substring(0, UtilityHandler.ToStringEx(dt.Rows[i][1]).LastIndexOf('\\'));
                            string item = table;
                            cmbSerTable.Items.Add(item);
                        }
                    }
                    UtilityMessage_doMsg(true, "数据库配置信息获取完成");
                }
                else
                {
                    // This message is shown in red whenever the query yields no rows, whatever the
                    // cause.
                    UtilityMessage_doMsg(false, "数据库配置信息不完整,请填写完整信息，如：登录名称、密码...");
                }
            }
            catch (Exception ex1)
            {
                // As in LoadTableName, the password is left out of the logged connection text.
                Log.WriteLog(typeof(FrmMain), "数据库配置信息URL:" + string.Format("server={0};database={1};uid={2}", ipAddr, backUpPath, dbName) + ";" + ex1.ToString());
            }
        }

        /// <summary>
        /// Appends one time-stamped line to rLog, in black when isTrue is set and in red otherwise.
        /// When it is called off the UI thread, Invoke runs the same steps on the UI thread and
        /// blocks the caller until they finish, because controls may only be touched from the
        /// thread that created them.
        /// </summary>
        public void UtilityMessage_doMsg(bool isTrue, string errMsg)
        {
            if (rLog.InvokeRequired)
            {
                rLog.Invoke(new System.Threading.ThreadStart(() =>
                {//在主线程中执行的操作
                    if (isTrue)
                        rLog.SelectionColor = Color.Black;
                    else
                        rLog.SelectionColor = Color.Red;

                    // Setting SelectionColor just before AppendText colours the new line. The
                    // format is the timestamp, three spaces, the message, then a newline.
                    // ScrollToCaret keeps the newest line in view.
                    rLog.AppendText(DateTimeEx.GetNowLongDate + "   " + errMsg + "\n");
                    rLog.ScrollToCaret();
                }));
            }
            else
            {
                //直接执行
                if (isTrue)
                    rLog.SelectionColor = Color.Black;
                else
                    rLog.SelectionColor = Color.Red;

                rLog.AppendText(DateTimeEx.GetNowLongDate + "   " + errMsg + "\n");
                rLog.ScrollToCaret();
            }
        }

        /// <summary>
        /// Static, so it relies only on its arguments. It writes config.xml in the base directory
        /// in the shape FrmNewMain_Load reads back: ser is the server address and ipAddr is the
        /// database name. Only softId and lgPwd are encrypted; dbPwd is stored as given.
        /// </summary>
        public static void GetFrmConfig(string ser, string ipAddr, string dbName, string dbPwd, string ip, string port, string lgPwd, string softId)
        {
            string path = Path.Combine(Tl.GetBaseDirectory, "config.xml");
            Server server = new Server();
            string encryptSoftId = EncryptUtil.Encrypt(softId);
            string encryptLgpwd = EncryptUtil.Encrypt(lgPwd);
            server.server = ser;
            server.ipAddr = ipAddr;
            server.dbName = dbName;
            server.dbPwd = dbPwd;
            server.ip = ip;
            server.port = port;
            server.lgPwd = encryptLgpwd;
            server.softId = encryptSoftId;
            Xml.Save(server, path);
        }

        /// <summary>
        /// 执行数据获取
        /// </summary>
        /// <param name="isV6">版本</param>
        /// <returns></returns>
        public bool Exec(bool isV6)
        {
            // Returns false, after logging a red message, when the database cannot be used. A
            // V6-group database skips the SQL Server version check and goes straight to the
            // operator count.
            bool result = true;
            try
            {
                string servername = txtSvrIp.Text;
                string ipaddr = cmbSerTable.Text;
                string dbName = txtSvrUser.Text;
                string dbPwd = txtSvrPwd.Text;
                // This string is only used for GetOperCount. The version check below goes through
                // DBCommonBLL's own connection.
                string url = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", servername, ipaddr, dbName, dbPwd);
                if (!isV6)
                {
                    //检查本机使用的SQL SERVER数据库
                    string ss = DBCommonBLL.CreateSqlConnection("");
                    // Keeps the first three characters of the returned text. For example,
                    // "10.50.1600" becomes "10." and skips the old-version branch, while
                    // "8.00.2039" becomes "8.0" and enters it. The text must be at least three
                    // characters long, or Remove throws into the generic catch.
                    string sqlV = ss.Remove(3, (ss.Length - 3));
                    if (sqlV.Contains("6.") || sqlV.Contains("7.") || sqlV.Contains("8."))
                    {
                        Log.WriteLog(typeof(FrmConfig), "数据库版本2：" + sqlV);
                        // Inside the branch, setup continues only when UtilityHandler.ToIntEx of
                        // sqlV with "0" appended exceeds 8. Otherwise it stops with the
                        // version-too-low message.
                        if (UtilityHandler.ToIntEx(sqlV + "0") > 8)
                        {

                        }
                        else
                        {
                            UtilityMessage_doMsg(false, "本机运行V10商业、专卖版本，默认连接的SQL SERVER软件版本过低，请使用 SQL SERVER 2008或以上版本");
                            result = false;
                            return result;
                        }
                    }
                    //连接SQL SERVER数据库不成功
                    if (ss.Contains("错误信息"))
                    {
                        UtilityMessage_doMsg(false, ss);
                        result = false;
                        return result;
                    }
                }
                // A zero or negative count stops setup. The switch only chooses the message that
                // is shown.
                int Ress = DBCommonBLL.GetOperCount(url);
                if (Ress <= 0)
                {
                    // A negative value such as -1 matches none of these cases, so setup still
                    // stops but no message is shown.
                    switch (Ress)
                    {
                        case 0:
                            UtilityMessage_doMsg(false, "收银员组成员信息为空，请在软件后台新增操作员，并且操作员必须属于收银员组");
                            break;
                        case -2:
                            UtilityMessage_doMsg(false, "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确");
                            break;
                        case -3:
                            UtilityMessage_doMsg(false, "获取收银员组信息为空，请重试！");
                            break;
                    }
                    result = false;
                    return result;
                }
            }
            catch (System.Data.SqlClient.SqlException sql)
            {
                // SQL errors and all other errors both return false with the exception message in
                // red, so callers see only the bool.
                UtilityMessage_doMsg(false, "数据库连接错误：" + sql.Message);
                result = false;
                return result;
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
                result = false;
                return result;
            }
            return result;
        }

        private void CreateWebStie()
        {
            // Runs the guards in order, returning at the first failure with a red message: the IIS
            // service must exist, the SQL Server service must exist, the database must match a
            // known group, and Exec must pass. Only then is the site built.
            try
            {
                bool isV10 = false, isV6 = false, isERP = false, isZM = false, isZMFZ = false;
                if (SvrManager.ServiceIsExisted("W3SVC") == false)
                {
                    UtilityMessage_doMsg(false, "服务器没有安装IIS服务，会导致\"V10服务\"，\"V6服务\"等服务无法安装,请先安装好IIS服务再配置服务。");
                    return;
                }
                // This runs before the SQL Server and database checks, so the folder permission is
                // granted even when setup stops later.
                FileHandler.SetFolderAccess(@"C:\Windows\temp", "Everyone");
                //检查本机是否安装 SQL SERVER 2008数据库
                if (!ExistSqlServerService())
                {
                    UtilityMessage_doMsg(false, "本电脑还未安装SQL SERVER 2008软件");
                    return;
                }

                bool isRes = SSType(out isV10, out isV6, out isERP, out isZM, out isZMFZ);
                if (!isRes)
                {
                    UtilityMessage_doMsg(false, "现支持版本: V6商业,Z7系列，V10商业、专卖，请选择正确的数据库进行操作");
                    return;
                }

                // Passing isV6 makes Exec skip the SQL Server version check for databases in the
                // V6 prefix group.
                if (!Exec(isV6))
                {
                    return;
                }
                if (CreateWebsite(isV10, isV6, isERP, isZM, isZMFZ).bResult)
                {
                    UtilityMessage_doMsg(true, "服务信息配置完成");
                    lbAddress.Visible = true;
                    linkTest.Text = string.Format(@"http://{0}:{1}/Test.ashx", txtPublishIp.Text, UtilityHandler.ToIntEx(this.utbPublishPort.Value));
                }
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
            }
        }

        /// <summary>
        /// 判断数据库类型
        /// </summary>
        /// <param name="isV10">true:V10</param>
        /// <param name="isV6">true:V6</param>
        /// <param name="isERP">true:ERP</param>
        /// <returns></returns>
        public bool SSType(out bool isV10, out bool isV6, out bool isERP, out bool isZM, out bool isZMFZ)
        {
            // Sets exactly one out flag when the database name matches a prefix group, and returns
            // false when none match. The first matching group wins.
            bool isResult = true;
            isV10 = false;
            isV6 = false;
            isERP = false;
            isZM = false;
            isZMFZ = false;
            // Reads the combo's text rather than its selected item, so a typed name is classified
            // as well. For example, "BWShopFZ_01 " becomes "bwshopfz_01", fails the V10, V6 and ZM
            // tests, and sets isZMFZ.
            string database = cmbSerTable.Text.Trim().ToLower();
            if (database.IndexOf("bw9ksyv10_") > -1)
            {
                isV10 = true;
            }
            else if (database.IndexOf("bw9kbzpro_") > -1 || database.IndexOf("bwsyv7_") > -1 || database.IndexOf("bwsyv9_") > -1 || database.IndexOf("bwhbz7_") > -1
                || database.IndexOf("bwhzpz7_") > -1 || database.IndexOf("bwlyz7_") > -1 || database.IndexOf("bwmyz7_") > -1 || database.IndexOf("bwnzz7_") > -1)
            {
                isV6 = true;
            }
            else if (database.IndexOf("bwshop_") > -1 || database.IndexOf("bwshopsy_") > -1 || database.IndexOf("bwyunsy_") > -1
                || database.IndexOf("bwshopzy_") > -1 || database.IndexOf("bwshopgs_") > -1 || database.IndexOf("bwyungs_") > -1)
            {
                isZM = true;
            }
            else if (database.IndexOf("bwshopfz_") > -1 || database.IndexOf("bwshopmy_") > -1 || database.IndexOf("bwyunfz_") > -1 || database.IndexOf("bwyunmy_") > -1)
            {
                isZMFZ = true;
            }
            else
            {
                isResult = false;
            }
            return isResult;
        }
        public string GetIISName(string serTable)
        {
            // Maps a database name to the IIS site name that CreateWebsite uses for the same
            // prefix group, and returns an empty string when no group matches. Matching is
            // case-sensitive on the raw text. Items added by the loaders are already lower-case.
            string iisWebname = string.Empty;
            if (serTable.IndexOf("bw9ksyv10_") > -1)
            {
                iisWebname = "BWV10Service";
            }
            else if (serTable.IndexOf("bw9kbzpro_") > -1 || serTable.IndexOf("bwsyv7_") > -1 || serTable.IndexOf("bwsyv9_") > -1 || serTable.IndexOf("bwhbz7_") > -1
                || serTable.IndexOf("bwhzpz7_") > -1 || serTable.IndexOf("bwlyz7_") > -1 || serTable.IndexOf("bwmyz7_") > -1 || serTable.IndexOf("bwnzz7_") > -1)
            {
                iisWebname = "BWV6Service";
            }
            else if (serTable.IndexOf("bwshop_") > -1 || serTable.IndexOf("bwshopsy_") > -1 || serTable.IndexOf("bwyunsy_") > -1
                || serTable.IndexOf("bwshopzy_") > -1 || serTable.IndexOf("bwshopgs_") > -1 || serTable.IndexOf("bwyungs_") > -1)
            {
                iisWebname = "BWZMService";
            }
            else if (serTable.IndexOf("bwshopfz_") > -1 || serTable.IndexOf("bwshopmy_") > -1 || serTable.IndexOf("bwyunfz_") > -1 || serTable.IndexOf("bwyunmy_") > -1)
            {
                iisWebname = "BWFZZMService";
            }
            else
            {
                iisWebname = string.Empty;
            }
            return iisWebname;
        }

        /// <summary>
        /// 新建站点
        /// </summary>
        /// <returns></returns>
        public Result CreateWebsite(bool isV10, bool isV6, bool isERP, bool isZM, bool isZMFZ)
        {
            string path = string.Empty;
            string posPath = string.Empty;
            string posMd5 = string.Empty;
            string posOldMd5 = string.Empty;
            Result result = new Result();
            try
            {
                UtilityMessage_doMsg(true, "=======正在配置站点信息======");
                // The zip's current MD5 is compared with the hash saved after the last successful
                // build. A difference tells CreateSite to rebuild the site from the zip.
                posMd5 = FileHandler.GetFileMD5(Path.Combine(Tl.GetBaseDirectory, "BWService.zip"));
                posOldMd5 = FileHandler.OpenText(Path.Combine(Tl.GetBaseDirectory, "BWService.MD5")).Trim().TrimEnd('\n').TrimEnd('\r');
                // Only one site is built. The branch order V10, ZM, ELNELIX, V6, ERP decides which
                // wins if several flags are set. If no flag is set, the default Result is
                // returned.
                if (isV10 == true)
                {
                    result = CreateSite("BWV10Service", "V10", posMd5, posOldMd5, isV10);
                }
                else if (isZM == true)
                {
                    result = CreateSite("BWZMService", "连锁专卖", posMd5, posOldMd5, isV10);
                }
                else if (isZMFZ == true)
                {
                    result = CreateSite("BWFZZMService", "服装专卖", posMd5, posOldMd5, isV10);
                }
                else if (isV6 == true)
                {
                    result = CreateSite("BWV6Service", "V6", posMd5, posOldMd5, isV10);
                }
                else if (isERP == true)
                {
                    result = CreateSite("BWERPService", "ERP", posMd5, posOldMd5, isV10);
                }
            }
            catch (System.Data.SqlClient.SqlException dbex)
            {
                result.bResult = false;
                Log.WriteDebug(typeof(FrmMain), "数据库出错 : " + dbex);
                UtilityMessage_doMsg(false, "数据库出错:" + dbex);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteDebug(typeof(FrmMain), "CreateWebsite : " + ex);
                UtilityMessage_doMsg(false, "创建IIS站点出错:" + ex);
            }
            finally
            {
                // The closing banner appears only on success. Errors have already been logged by
                // the catch blocks above or by CreateSite.
                if (result.bResult)
                {
                    UtilityMessage_doMsg(true, "=======站点信息配置完成=======");
                }
            }
            return result;
        }

        /// <summary>
        ///    创建站点实际处理
        /// </summary>
        /// <param name="BWService">服务名称</param>
        /// <param name="serviceType">服务类型</param>
        /// <param name="posMd5">md5值</param>
        /// <param name="posOldMd5">上次记录的md5值</param>
        /// <param name="isV10">是否是v10 （v10 :true）</param>
        /// <returns></returns>
        public Result CreateSite(string BWService, string serviceType, string posMd5, string posOldMd5, bool isV10)
        {
            // Rebuilds the named site when the zip hash has changed or isCreateWebsite reports the
            // site missing or on another port. Otherwise it only rewrites the site's config
            // through SetAllConfig.
            Result result = new Result();
            try
            {
                // Because the site is removed here first, isCreateWebsite will normally find it
                // missing. The config-only branch runs only when the hashes match and a site of
                // that name on the same port still exists.
                IISAdminLib.DeleteWebSiteByName(BWService);//删除站点
                // Example: the hashes match and the existing site uses 9089, but the form says
                // 9090. isCreateWebsite returns true and the site is rebuilt.
                if (posMd5 != posOldMd5 || isCreateWebsite(BWService, utbPublishPort.Value))
                {
                    UtilityMessage_doMsg(true, "正在创建" + serviceType + "服务...");
                    result = CreateWebsite(posMd5, BWService);
                    isV10 = true;
                    if (!result.bResult)
                    {
                        UtilityMessage_doMsg(false, "正在创建的" + serviceType + "服务出错，错误信息为：" + result.errMsg);
                    }
                    else
                    {
                        UtilityMessage_doMsg(true, "创建" + serviceType + "服务成功，地址：" + string.Format(@"http://{0}:{1}/Test.ashx", txtPublishIp.Text, utbPublishPort.Value.ToString()));
                    }
                }
                else
                {
                    isV10 = false;
                    result = SetAllConfig(BWService);
                    if (!result.bResult)
                    {
                        UtilityMessage_doMsg(false, "配置" + serviceType + "服务出错，错误信息为：" + result.errMsg);
                    }
                }
            }
            catch (Exception)
            {
                result.bResult = false;
                // The bare throw passes the exception to CreateWebsite(bool...), whose catch
                // blocks log it and set bResult to false.
                throw;
            }
            return result;
        }

        /// <summary>
        /// 新建站点
        /// </summary>
        /// <returns></returns>
        private Result CreateWebsite(string posMd5, string websiteName)
        {
            // Unpacks BWService.zip into a folder named after the site, creates the IIS site when
            // it is missing or on another port, then writes the site's config. The new hash is
            // saved only at the end.
            Result result = new Result();
            string msg = string.Empty;
            try
            {
                if (!File.Exists(Path.Combine(Tl.GetBaseDirectory, "BWService.zip")))
                {
                    result.errMsg = "缺少[BWService.zip]必要系统资源文件!";
                    result.bResult = false;
                    return result;
                }

                // The site folder is the base directory combined with websiteName. For example,
                // BWV6Service is unpacked beside the program.
                if (ZipClass.UnZipOne(Path.Combine(Tl.GetBaseDirectory, "BWService.zip"), Path.Combine(Tl.GetBaseDirectory, websiteName)))
                {
                    // An existing site on the same port is kept as it is. Only its files, from the
                    // unzip above, and its config, from below, are refreshed.
                    if (isCreateWebsite(websiteName, utbPublishPort.Value))
                    {
                        UtilityMessage_doMsg(true, "判断站点是否存在.net V4.0服务...");
                        // Registration runs if either of the two ASP.NET 4.0 pools is missing.
                        if (IISAppPools.IsAppPoolName("ASP.NET v4.0 Classic") == false || IISAppPools.IsAppPoolName("ASP.NET v4.0") == false)
                        {
                            UtilityMessage_doMsg(true, "注册.net V4.0服务...");
                            msg = string.Empty;
                            // AspNetReg only starts aspnet_regiis and does not wait for it, so the
                            // site may be created while registration is still running.
                            if (AspNetReg(out msg) == false)
                            {
                                result.errMsg = msg;
                                result.bResult = false;
                                return result;                            
                            }
                            UtilityMessage_doMsg(true, "注册.net V4.0服务成功...");
                        }
                        //创建站点
                        SiteReturnResult SiteResult = IISAdminLib.CreateNewWebSite(new IISPropertieParam()
                        {
                            WebSiteDefaultDoc = "index.ashx,Test.ashx",
                            WebSiteVer = "v4.0",
                            WebSiteIP = txtPublishIp.Text,//站点IP
                            WebSiteName = websiteName,//站点名字
                            WebSitePath = Path.Combine(Tl.GetBaseDirectory, websiteName),//站点路径
                            WebSiteTCPPort = UtilityHandler.ToStringEx(utbPublishPort.Value)//站点端口
                        });
                        // On failure the IIS message becomes errMsg, and the config is not
                        // written.
                        if (!SiteResult.boolReturn)
                        {
                            result.bResult = false;
                            result.errMsg = SiteResult.message;
                            return result;
                        }
                    }
                    // The MD5 is saved only when the config is written successfully. A failed run
                    // keeps the old hash, so the next Save rebuilds the site again.
                    result = SetAllConfig(websiteName);
                    if (result.bResult)
                    {
                        FileHandler.SaveMd5(Path.Combine(Tl.GetBaseDirectory, "BWService.MD5"), posMd5);
                    }
                }
                else
                {
                    result.errMsg = @"[BWService.zip]文件解压失败！";
                    result.bResult = false;
                }
            }
            catch (Exception exc)
            {
                result.bResult = false;
                result.errMsg = exc.Message;
                Log.WriteDebug(typeof(FrmMain), "CreatePOSWebsite : " + exc);
            }
            return result;
        }

        /// <summary>
        /// Returns true once aspnet_regiis -i has been started, not once it has finished. Its exit
        /// code is never checked.
        /// </summary>
        public static bool AspNetReg(out string msg)
        {
            msg = string.Empty;
            bool isReg = false;
            try
            {
                // Looks for the 32-bit framework folder, or the Framework64 folder on 64-bit
                // Windows. If the file is missing, it retries the same path on drive D: and then
                // on drive E:.
                string fileName = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe";
                if (Environment.Is64BitOperatingSystem)
                {
                    fileName = @"C:\Windows\Microsoft.NET\Framework64\v4.0.30319\aspnet_regiis.exe";
                }
                if (File.Exists(fileName) == false)
                {
                    fileName = fileName.Replace("C:", "D:");
                    if (File.Exists(fileName) == false)
                    {
                        fileName = fileName.Replace("D:", "E:");
                        if (File.Exists(fileName) == false)
                        {
                            msg = @"注册 asp.net 4.0 到IIS，找不到Aspnet_regiis.exe 的文件路径！";
                            return isReg;

                        }
                    }
                }
                // Runs through cmd /c with a hidden window. The candidate paths contain no spaces,
                // so the path is not quoted.
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    FileName = "cmd.exe",    //启动CMD窗口
                    Arguments = "/c " + fileName + " -i", //控制台命令
                    WindowStyle = ProcessWindowStyle.Hidden  //隐藏窗口
                };
                System.Diagnostics.Process.Start(startInfo);
                isReg = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);

                Log.WriteLog(typeof(FrmMain), "注册 asp.net 4.0 到IIS错误：" + ex.Message);

                msg = @"注册 asp.net 4.0 到IIS错误：找不到Aspnet_regiis.exe 的文件路径  或者 IIS服务未安装正确，1、请检查IIS是否正确安装 。2、 获取一个Aspnet_regiis.exe 程序！";
                isReg = false;
            }
            return isReg;
        }

        private Result SetAllConfig(string websiteName)
        {
            // Writes config.xml into the site folder using BLConfig's builder for that site name.
            // It reports success without writing anything when the site or its folder does not
            // exist.
            Result result = new Result();
            string path = Path.Combine(Tl.GetBaseDirectory, websiteName);
            try
            {
                #region 判断站点是否存在ID
                // A missing site counts as success, so callers do not treat it as an error.
                if (IISAdminLib.IsExistWebsite(websiteName) == false)
                {
                    result.bResult = true;
                    return result;
                }
                #endregion 

                if (Directory.Exists(path))
                {
                    Server server = null;
                    // Encrypted the same way GetFrmConfig stores them, so the site reads the same
                    // form as the desktop config.
                    string encryptSoftId = EncryptUtil.Encrypt(this.txtSoftId.Text);
                    string encryptLgpwd = EncryptUtil.Encrypt(this.txtLgPwd.Text);
                    switch (websiteName)
                    {
                        case "BWV10Service":
                            server = BLConfig.GetConfigV10(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text, encryptSoftId, encryptLgpwd);
                            break;
                        case "BWZMService":
                            server = BLConfig.GetConfigZM(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text,
                                encryptSoftId, encryptLgpwd);
                            break;
                        case "BWFZZMService":
                            server = BLConfig.GetConfigELNELIX(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text,
                                encryptSoftId, encryptLgpwd);
                            break;
                        case "BWV6Service":
                            server = BLConfig.GetConfigV6(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text, encryptSoftId, encryptLgpwd);
                            break;
                        case "BWZYService":
                            server = BLConfig.GetConfigZY(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text,
                                encryptSoftId, encryptLgpwd);
                            break;
                        case "BWERPService":
                            server = BLConfig.GetConfigERP(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text,
                                encryptSoftId, encryptLgpwd);
                            break;
                    }
                    // The bool returned by Xml.SaveConfig becomes the result, and CreateWebsite
                    // uses it to decide whether to save the new hash.
                    result.bResult = Xml.SaveConfig(server, Path.Combine(Tl.GetBaseDirectory, websiteName), "config.xml");
                }
                else
                {
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns true when any Windows service's display name contains "SQL Server (" or equals
        /// "MSSQLSERVER". Any installed instance passes, whatever its version. Every service name
        /// is logged, joined with " **** ".
        /// </summary>
        public bool ExistSqlServerService()
        {
            bool isExist = false;
            System.Text.StringBuilder svrStr = new System.Text.StringBuilder();
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            for (int i = 0; i < services.Length; i++)
            {
                svrStr.Append(services[i].DisplayName.ToString() + "  ****  ");
                if (services[i].DisplayName.ToString().Contains("SQL Server (") || services[i].DisplayName.ToString() == "MSSQLSERVER")
                {
                    isExist = true;
                }
            }
            Log.WriteDebug("服务：" + UtilityHandler.ToStringEx(svrStr));
            return isExist;
        }

        /// <summary>
        /// 站点是否存在
        /// </summary>
        /// <param name="websiteName"></param>
        /// <param name="iPort"></param>
        /// <returns></returns>
        private bool isCreateWebsite(string websiteName, object iPort)
        {
            // Returns false only when the site exists and is bound to the form's port. For
            // example, an existing site on 9089 with 9089 on the form gives false, while a missing
            // site or a different port gives true.
            int port = 0;
            if (IISAdminLib.IsExistWebsite(websiteName, ref port) == false)
            {
                return true;
            }
            else
            {
                if (Tl.ToInt(iPort) != port)
                {
                    return true;
                }
            }
            return false;
        }

        private string GetExternalIP()
        {
            // Returns whatever HardwareEx.GetIPAddress reports. The Load handler places it in
            // txtPublishIp every time the form loads.
            string result = new HardwareEx().GetIPAddress();
            return result;
        }

        private void rLog_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // RichTextBox turns URLs in the log text into links, such as the site address logged
            // after creation. This opens the clicked one.
            Utils.OpenUrl(e.LinkText);
        }

        private void txtSvrUser_Leave(object sender, EventArgs e)
        {
            try
            {
                // Once the database list has items, leaving this field no longer reloads it or
                // looks up IIS.
                if (cmbSerTable.Items.Count > 0)
                {
                    return;
                }
                if (!string.IsNullOrWhiteSpace(txtSvrUser.Text) && !string.IsNullOrWhiteSpace(txtSvrPwd.Text))
                {
                    // Lists databases with the just-entered login, then sets the port from an
                    // existing IIS site for the database's group, if one is found.
                    LoadTalbeName();
                    string iisName = GetIISName(cmbSerTable.Text);
                    if (iisName != null)
                    {
                        UtilityMessage_doMsg(true, "正在获取IIS站点信息...");
                        GetWebList(iisName);
                        UtilityMessage_doMsg(true, "获取IIS站点信息完成");
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取站点列表
        /// </summary>
        /// <param name="iisName"></param>
        public void GetWebList(string iisName)
        {
            // Sets the publish port from the first IIS site whose name equals iisName. Errors,
            // including a port outside 0 to 65535, are only written to the log file.
            List<IISPropertieParam> iisList = new List<IISPropertieParam>();
            try
            {
                iisList = IISAdminLib.GetWebList();
                if (iisList != null && iisList.Count > 0)
                {
                    foreach (IISPropertieParam item in iisList)
                    {
                        if (item.WebSiteName == iisName)
                        {
                            this.utbPublishPort.Value = UtilityHandler.ToIntEx(item.WebSiteTCPPort);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmNewMain), ex);
            }
        }

        private void txtSvrPwd_Leave(object sender, EventArgs e)
        {
            try
            {
                // Same as txtSvrUser_Leave. Whichever login field is left last, with both filled
                // in, triggers the lookup.
                if (cmbSerTable.Items.Count > 0)
                {
                    return;
                }
                if (!string.IsNullOrWhiteSpace(txtSvrUser.Text) && !string.IsNullOrWhiteSpace(txtSvrPwd.Text))
                {
                    LoadTalbeName();
                    string iisName = GetIISName(cmbSerTable.Text);
                    if (iisName != null)
                    {
                        UtilityMessage_doMsg(true, "正在获取IIS站点信息...");
                        GetWebList(iisName);
                        UtilityMessage_doMsg(true, "获取IIS站点信息完成");
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
            }
        }

        private void cmbSerTable_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the combo re-reads the port for the chosen database's site. After a
                // selection change, this repeats the lookup already done by SelectedIndexChanged.
                string iisName = GetIISName(cmbSerTable.Text);
                if (iisName != null)
                {
                    UtilityMessage_doMsg(true, "正在获取IIS站点信息...");
                    GetWebList(iisName);
                    UtilityMessage_doMsg(true, "获取IIS站点信息完成");
                }
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
            }
        }

        private void cmbSerTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing another database can change the site group, so the port is refreshed from
            // that site.
            string iisName = GetIISName(cmbSerTable.Text);
            if (iisName != null)
            {
                UtilityMessage_doMsg(true, "正在获取IIS站点信息...");
                GetWebList(iisName);
                UtilityMessage_doMsg(true, "获取IIS站点信息完成");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The account and login password are both required before anything is written. Either
            // one blank stops Save with a red message.
            if (string.IsNullOrWhiteSpace(this.txtSoftId.Text))
            {
                UtilityMessage_doMsg(false, "请输入企业账号，企业账号不能为空，无企业账户请点击注册按钮");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.txtLgPwd.Text))
            {
                UtilityMessage_doMsg(false, "请输入注册密码，注册密码不能为空");
                return;
            }
            UtilityMessage_doMsg(true, "正在配置辅助文件...");
            // config.xml is written before site creation, so the entered values are kept even if
            // creating the site fails.
            FrmNewMain.GetFrmConfig(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text,
                this.txtPublishIp.Text, UtilityHandler.ToStringEx(this.utbPublishPort.Value), this.txtLgPwd.Text, this.txtSoftId.Text);
            UtilityMessage_doMsg(true, "辅助文件配置完成");
            //创建站点
            CreateWebStie();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void btnZhanDian_Click(object sender, EventArgs e)
        {
            // Setting SelectedTab raises SelectedIndexChanged only when the tab actually changes.
            // Calling the handler directly makes the panels update even when that tab is already
            // selected.
            tabMain.SelectedTab = tabZhanDian;
            tabMain_SelectedIndexChanged(null, null);
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each panel fills its own tab page. Exactly one of the three panels is made visible,
            // to match the selected tab.
            if (tabMain.SelectedTab == tabZhanDian)
            {
                this.pnZhanDian.Visible = true;
                this.pnZhangTao.Visible = false;
                this.pnShouQuan.Visible = false;
            }
            else if (tabMain.SelectedTab == tabZhangTao)
            {
                this.pnZhanDian.Visible = false;
                this.pnZhangTao.Visible = true;
                this.pnShouQuan.Visible = false;
            }
            else if (tabMain.SelectedTab == tabShouQuan)
            {
                this.pnZhanDian.Visible = false;
                this.pnZhangTao.Visible = false;
                this.pnShouQuan.Visible = true;
            }
        }

        private void btnZhangTao_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tabZhangTao;
            tabMain_SelectedIndexChanged(null, null);
        }

        private void btnShouQuan_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tabShouQuan;
            tabMain_SelectedIndexChanged(null, null);

        }

        private void linkTest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // linkTest has no text until CreateWebStie sets it, so clicks before a successful
            // setup do nothing.
            if (!string.IsNullOrWhiteSpace(this.linkTest.Text))
                System.Diagnostics.Process.Start(this.linkTest.Text);
        }
    }
}
