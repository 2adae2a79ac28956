/*
 * Shows the installed and offered versions and lets the user start an external updater or put the
 * update off. The constructor stores the version strings and addresses, and Load copies both
 * versions into the labels. The update button or F5 hides the form, then either runs BWUpdata.exe
 * with the update address and waits for it, or launches BwUpDate.exe with version arguments. The
 * skip button or F8 opens the login form modally. DisableUpdate stops both update paths.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using System.Diagnostics;
using System.IO.Compression;
using System.IO;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 下载更新包界面
    /// </summary>
    public partial class FrmDownLoadUpdate : FrmBase
    {
        /// <summary>
        /// ver and vLocalVer are shown in Load, and together with vname they form the BwUpDate.exe
        /// arguments.
        /// </summary>
        string vname = string.Empty;
        string ver = string.Empty;
        string vLocalVer = string.Empty;

        /// <summary>
        /// isNewUpdate chooses BWUpdata.exe with url over BwUpDate.exe. fileUrl is used only by the
        /// manual download button.
        /// </summary>
        bool isNewUpdate = false;
        string url = string.Empty;
        string fileUrl = string.Empty;//下载更新地址
        bool canUpdate = true;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_ver">版本号</param>
        /// <param name="_localver">最新本地版本</param>
        /// <param name="_name">更新内容</param>
        /// <param name="_isNewUpdate">是否是新更新模式</param>
        /// <param name="_url">新更新模式Url</param>
        public FrmDownLoadUpdate(string _ver, string _localver, string _name, bool _isNewUpdate = false, string _url = "" ,string _fileUrl="")
        {
            vname = _name;
            ver = _ver;
            vLocalVer = _localver;

            isNewUpdate = _isNewUpdate;
            url = _url;
            fileUrl = _fileUrl;

            InitializeComponent();
        }

        /// <summary>
        /// 立即更新(调用外部更新程序)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!canUpdate)
                return;
            // The form is hidden first. The older path shows it again if the updater is missing.
            // The new path either blocks until the updater exits or ends the application.
            this.Hide();
            if (isNewUpdate)
            {
                CallUpdate(url);
            }
            else
            {
                // StartProcess shows a message and shows this form again if this file is absent.
                StartProcess("BwUpDate.exe", ver, vname, vLocalVer);
            }
        }

        /// <summary>
        /// 跳过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSkipVer_Click(object sender, EventArgs e)
        {
            // The login form receives this form and runs modally, so this handler returns only
            // after the login form closes.
            FrmLogin frmLogin = new FrmLogin(this);
            frmLogin.ShowDialog();
        }

        private void FrmDownLoadUpdate_Load(object sender, EventArgs e)
        {
            lblNowVer.Text = vLocalVer;
            lblNewVer.Text = ver;
        }

        #region 启动程序

        /// <summary>
        /// 启动程序
        /// </summary>
        /// <param name="fileName">程序文件名</param>
        /// <param name="ver">版本号</param>
        /// <param name="name">更新内容</param>
        /// <param name="localVer">本地版本</param>
        private void StartProcess(string fileName, string ver, string name, string localVer)
        {
            string workingDirectory = CurProc.AppDir;

            // Existence is checked on the full path under the app directory. FileName below stays
            // the bare name, with WorkingDirectory set to that directory.
            string filename = Path.Combine(workingDirectory, fileName);

            if (File.Exists(filename))
            {
                ProcessStartInfo Info = new ProcessStartInfo();
                Info.WorkingDirectory = workingDirectory;

                string ss = SysPara.svrAddr;
                // srvUpdateFile is used when set, otherwise srvUpdate. Arguments split on spaces,
                // for example "2.1,2.0 name address", so name is quoted to keep its spaces.
                if (!string.IsNullOrEmpty(SysPara.srvUpdateFile) && SysPara.srvUpdateFile != "")
                {
                    Info.Arguments = ver + "," + localVer + " \"" + name + "\" " + SysPara.srvUpdateFile;
                }
                else
                    Info.Arguments = ver + "," + localVer + " \"" + name + "\" " + SysPara.srvUpdate;
                Info.FileName = fileName;
                Process.Start(Info);
            }
            else
            {
                MessageBoxEx.Show("缺少升级文件，请重新下载安装！", "");
                this.Show();
            }
        }
        #endregion

        private static void CallUpdate(string url)
        {
            try
            {
                string strProcessFileName = Application.StartupPath + "\\BWUpdata.exe";
                if (File.Exists(strProcessFileName))
                {
                    Process proc = new Process();
                    proc.StartInfo.WorkingDirectory = Application.StartupPath;
                    proc.StartInfo.FileName = "BWUpdata.exe";
                    // The address is passed unquoted, followed by the -auto switch.
                    proc.StartInfo.Arguments = url + " -auto";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Start();
                    // Blocks the UI thread until the updater process exits.
                    proc.WaitForExit();
                }
                else
                {
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！", "");
                    // Unlike StartProcess, a missing updater here ends the whole application
                    // instead of showing the form again.
                    Environment.Exit(0);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmDownLoadUpdate), e);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!", "");
                // Any failure while starting or waiting on the updater is logged and also ends the
                // application.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// F5 and F8 match the hotkeys shown on the buttons. Exceptions from either handler are
        /// logged and the form is shown again.
        /// </summary>
        private void FrmDownLoadUpdate_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.F5:
                        // Because the handler is called directly, F5 still reaches btnUpdate_Click
                        // when the button is disabled, so that handler checks canUpdate.
                        this.btnUpdate_Click(sender, e);
                        break;
                    case Keys.F8:
                        this.btnSkipVer_Click(sender, e);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDownLoadUpdate), ex);
                // The update handler may have hidden the form before it failed, so the form is
                // shown again.
                this.Show();
            }
        }

        /// <summary>
        /// 网页下载时调用此方法下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate2_Click(object sender, EventArgs e)
        {
            try
            {
                // fileUrl defaults to empty, and in that case OpenWebMgr does nothing.
                OpenWebMgr(fileUrl);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDownLoadUpdate), ex);
            }
        }

        /// <summary>
        /// 打开浏览器下载此地址
        /// </summary>
        /// <param name="url"></param>
        public void OpenWebMgr(string url)
        {
            try
            {
                // A non-blank address is passed to Process.Start, which opens it with the shell's
                // default handler. Start errors are only logged.
                if (!string.IsNullOrWhiteSpace(url))
                   System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDownLoadUpdate), ex);
            }
        }

        /// <summary>
        /// Both steps are needed: disabling the button blocks clicks, and clearing canUpdate blocks
        /// the F5 path.
        /// </summary>
        public void DisableUpdate()
        {
            this.btnUpdate.Enabled = false;
            canUpdate = false;
        }
    }
}
