using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.TransferModel;
using MILELOR.Food.Transfer.Instal;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer
{
    /// <summary>
    /// The rest of FrmMain, in no part of the first commit, written from its callers in FrmMain.cs,
    /// FrmMain.Events.cs and FrmMain.ServiceInstall.cs: its fields, constructor and Load (which starts what the other
    /// files leave uncalled: LoginLoad, RegButton, InstallService), the database page's checks,
    /// the web site and Windows service pages' loading, and CheckUpdate (BWCheckUpdate.dll, as the
    /// other Food programs import it).
    /// </summary>
    public partial class FrmMain
    {
        [DllImport("BWCheckUpdate.dll")]
        extern public static int CheckUpdate(string aUrl, string aPath);

        /// <summary>
        /// 数据库连接(testsql写入,连接mysql系统库)
        /// </summary>
        private string strConnetion = string.Empty;
        /// <summary>
        /// 同步线程
        /// </summary>
        private Thread threadTransfer = null;
        /// <summary>
        /// 同步间隔(分钟)
        /// </summary>
        private int transTime = 5;
        private bool isTrue = false;
        private bool isbntLogin = true;
        /// <summary>
        /// 是否显示服务消息(本地服务连通后停止)
        /// </summary>
        private bool ISShowMsg = true;
        private IniFile iniFIle = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini"));
        /// <summary>
        /// 门店餐饮服务配置(Config.xml)
        /// </summary>
        private Config config = new Config();
        /// <summary>
        /// 程序目录(门店餐饮服务与同步工具同目录)
        /// </summary>
        private string AppPath = Application.StartupPath;
        /// <summary>
        /// 数据库配置文件
        /// </summary>
        private string SqlUrl = "\\MILELOR.Food.ini";

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The service page's handlers write labels from worker threads, as TransFrmMain's do.
            Control.CheckForIllegalCrossThreadCalls = false;
            try
            {
                DBCommon.Show_Text = new DBCommon.Show(ShowText);
                DBCommon._ShowMessg = new DBCommon.ShowMessg(msg => MessageBoxEx.Show(msg));
                LoginLoad();
                RegButton();
                cmbDBIP.Text = iniFIle.IniReadValue("DBINFO", "ServerAddr", "127.0.0.1");
                upDBPort.Value = Utils.ToIntEx(iniFIle.IniReadValue("DBINFO", "Port", "3326"));
                txtDBName.Text = iniFIle.IniReadValue("DBINFO", "DBName", "");
                txtDBUser.Text = iniFIle.IniReadValue("DBINFO", "DBUser", "sa");
                txtDBPwd.Text = DEncrypt.Decrypt(iniFIle.IniReadValue("DBINFO", "DBPwd", ""));
                labDBPath.Text = Path.GetFullPath(Path.Combine(Application.StartupPath, "..")) + "\\MySQL556\\MySql556\\data\\" + txtDBName.Text + "\\";
                btnWatchSQl.Checked = iniFIle.IniReadValue("Monitor", "MonitorSql", "0") == "1";
                LoadWebSite();
                LoadWin();
                Utils.TaskStart(new Action(InstallService));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 验证数据库设置(备份、清除)
        /// </summary>
        private bool validateDB(bool isShow)
        {
            if (string.IsNullOrWhiteSpace(cmbDBIP.Text))
            {
                MessageBoxEx.Show("请输入数据库地址！");
                cmbDBIP.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(txtDBUser.Text))
            {
                MessageBoxEx.Show("请输入数据库用户名！");
                txtDBUser.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(txtDBName.Text))
            {
                MessageBoxEx.Show("请输入数据库名称！");
                txtDBName.Focus();
                return false;
            }
            return testsql();
        }

        /// <summary>
        /// 验证数据库设置(还原、切换帐套);切换时帐套名称在切换窗口中选
        /// </summary>
        private bool HYvalidateDB(bool isDBName)
        {
            if (string.IsNullOrWhiteSpace(cmbDBIP.Text))
            {
                MessageBoxEx.Show("请输入数据库地址！");
                cmbDBIP.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(txtDBUser.Text))
            {
                MessageBoxEx.Show("请输入数据库用户名！");
                txtDBUser.Focus();
                return false;
            }
            if (isDBName && string.IsNullOrWhiteSpace(txtDBName.Text))
            {
                MessageBoxEx.Show("请输入数据库名称！");
                txtDBName.Focus();
                return false;
            }
            return testsql();
        }

        /// <summary>
        /// 加载门店餐饮服务网站
        /// </summary>
        private void LoadWebSite()
        {
            try
            {
                cmbServer.Items.Clear();
                List<IISPropertieParam> list = IISAdminLib.GetWebList();
                foreach (IISPropertieParam item in list)
                {
                    cmbServer.Items.Add(item.WebSiteName);
                }
                if (cmbServer.Items.Count > 0)
                    cmbServer.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 加载门店餐饮服务配置(Config.xml)
        /// </summary>
        private void LoadWin()
        {
            try
            {
                Config cfg = Xml.LoadConfig<Config>("Config.xml");
                if (cfg != null)
                {
                    config = cfg;
                    cmbWinIP.Text = config.POSSrvAddr;
                    upWinPort.Text = config.POSSrvPort;
                    upIOSPort.Text = config.IOSAndroidPort;
                }
                txtWebIPWin.Text = "http://" + cmbWinIP.Text + ":" + upWinPort.Text + "/PosSrv";
                txtWebIPIOS.Text = "http://" + cmbWinIP.Text + ":" + upIOSPort.Text;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 保存切换后的帐套
        /// </summary>
        private void IniWriteValue()
        {
            iniFIle.IniWriteValue("DBINFO", "DBName", txtDBName.Text.Trim());
        }

        /// <summary>
        /// 备份、还原时禁用数据库按钮
        /// </summary>
        private void ControlEnabled(bool enabled)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    btnBackupDB.Enabled = enabled;
                    btnRecoverDB.Enabled = enabled;
                    btnSwitchDB.Enabled = enabled;
                    btnClear.Enabled = enabled;
                    btnUpdate.Enabled = enabled;
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 显示数据库操作信息
        /// </summary>
        private void ShowText(string msg)
        {
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    lblDBInfo.Text = msg;
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 数据同步页
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            pnlLogin.Visible = false;
            tabMain.SelectedTab = tabTransfer;
        }
    }
}
