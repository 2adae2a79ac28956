/*
 * Prompts the user to update by showing the local and new version, and offers three actions on
 * buttons and on F5, F6 and F8. The constructor only stores its arguments in fields, which the
 * handlers read later. F5 hides the form, then either runs BWUpdata.exe with the update URL and
 * waits for it to exit, or starts another updater with the version, name and server arguments. F6
 * opens the download address in the browser. F8 opens one of two login forms, chosen by a flag in
 * an ini file.
 */
using MILELOR.Cloud.POS.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmDownLoadUpdate : FrmBase
    {
        private string vname = string.Empty;
        private string ver = string.Empty;
        private string vLocalVer = string.Empty;
        private string url = string.Empty;
        string fileUrl = string.Empty;
        /// <summary>
        /// Chooses which updater F5 runs, and whether the manual-download button is shown.
        /// </summary>
        private bool isNewUpdate;

        public FrmDownLoadUpdate(string _ver, string _localver, string _name, bool _isNewUpdate = false, string _url = "", string _fileUrl = "")
        {
            this.vname = _name;
            this.ver = _ver;
            this.vLocalVer = _localver;
            this.isNewUpdate = _isNewUpdate;
            this.url = _url;
            this.fileUrl = _fileUrl;
            
            // The button field exists only after InitializeComponent, which also hides it, so this
            // check must follow that call.
            InitializeComponent();
            if (isNewUpdate)
            {
                btnUpdate2.Visible = true;
            }
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The form is hidden before either path runs; only StartProcess shows it again, and
            // only when its updater file is missing.
            this.Hide();
            if (isNewUpdate)
            {
                CallUpdate(url);
            }
            else
            {
                StartProcess("BwUpDate.exe", this.ver, this.vname, this.vLocalVer);
            }
        }
        private void btnSkipVer_Click(object sender, EventArgs e)
        {
            // isSqb stays false when the ini file is absent or the IsSQB key holds anything but
            // "1".
            bool isSqb = false;
            string iniFileName = Environment.CurrentDirectory + @"\loginsqb.ini";
            if (File.Exists(iniFileName))
            {
                IniFile inifile = new IniFile(iniFileName);
                isSqb = inifile.IniReadValue("CONFIG", "IsSQB", "") == "1";
            }
            if (isSqb)
            {
                // Only this path hides the prompt; the other passes the form itself to FrmLogin.
                this.Hide();
                FrmLoginSQBBG frmLogin = new FrmLoginSQBBG();
                frmLogin.ShowDialog();
            }
            else
            {
                FrmLogin frmLogin = new FrmLogin(this);
                frmLogin.ShowDialog();
            }
        }

        private void FrmDownLoadUpdate_Load(object sender, EventArgs e)
        {
            // The labels are filled on Load from the values the constructor stored.
            lblNowVer.Text = this.vLocalVer;
            lblNewVer.Text = this.ver;
        }

        private static void CallUpdate(string url)
        {
            try
            {
                // This path looks for the updater under Application.StartupPath, while
                // StartProcess uses CurProc.AppDir.
                string bwUpdateFile = Application.StartupPath + @"\BWUpdata.exe";
                if (File.Exists(bwUpdateFile))
                {
                    Process p = new Process();

                    p.StartInfo.WorkingDirectory = Application.StartupPath;
                    p.StartInfo.FileName = "BWUpdata.exe";
                    // For a URL u the arguments are "-u -auto", with no space after the dash.
                    p.StartInfo.Arguments = "-" + url + " -auto";
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p.Start();
                    // This blocks the UI thread until the updater closes, and the hidden form is
                    // not shown again afterwards.
                    p.WaitForExit();
                }
                else
                {
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！", "", false);
                    // A missing updater, or any exception here, ends the whole application after a
                    // message.
                    System.Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!", "", false);
                System.Environment.Exit(0);
            }
        }

        private void StartProcess(string fileName, string sVer, string name, string localVer)
        {
            string dir = CurProc.AppDir;

            // If the updater is missing this says so and shows this form again.
            if (!File.Exists(Path.Combine(dir, fileName)))
            {
                MessageBoxEx.Show("缺少升级文件，请重新下载安装！", "", false);
                this.Show();
                return;
            }

            ProcessStartInfo pstart = new ProcessStartInfo();
            pstart.WorkingDirectory = dir;
            // Arguments are "new,local name server", e.g. "2.1,2.0 X srv". The two versions are
            // joined by a comma and the fields by spaces; name is quoted to keep its spaces. The
            // update-file server is preferred when set.
            if (!string.IsNullOrEmpty(SysPara.srvUpdateFile) && SysPara.srvUpdateFile != "")
                pstart.Arguments = sVer + "," + localVer + " \"" + name + "\" " + SysPara.srvUpdateFile;
            else
                pstart.Arguments = sVer + "," + localVer + " \"" + name + "\" " + SysPara.srvUpdate;
            pstart.FileName = fileName;
            // Process.Start does not wait here, so the form stays hidden while the updater runs.
            Process.Start(pstart);
        }

        private void FrmDownLoadUpdate_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Other keys are ignored. F6 reaches the download handler even while its button is
                // hidden; there fileUrl is empty unless one was passed, and then nothing opens.
                switch (e.KeyCode)
                {
                    case Keys.F6:
                        btnUpdate2_Click(sender, e);
                        break;
                    case Keys.F5:
                        btnUpdate_Click(sender, e);
                        break;
                    case Keys.F8:
                        btnSkipVer_Click(sender, e);
                        break;

                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // The form is shown again because btnUpdate_Click hides it before work that can
                // throw.
                this.Show();
            }
        }

        private void btnUpdate2_Click(object sender, EventArgs e)
        {
            try
            {
                OpenWebMgr(this.fileUrl);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 下载地址
        /// </summary>
        /// <param name="sUrl"></param>
        public void OpenWebMgr(string sUrl)
        {
            try
            {
                Uri uri;
                // Only absolute http or https addresses, trimmed first, are handed to the shell to
                // open. A blank or relative address, or any other scheme, does nothing.
                if (!string.IsNullOrWhiteSpace(sUrl)
                    && Uri.TryCreate(sUrl.Trim(), UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    Process.Start(uri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
    }
}
