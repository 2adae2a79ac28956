/*
 * Lets the user set the service host and ports and saves them. On load, the form splits the posSrv
 * app setting into the host and port boxes, reads the upgrade port back from the batch file at
 * Path, and wires every panel button to btnNum_Click. Saving writes posSrv to the exe config,
 * rewrites the batch file with an updater command built from the host and upgrade port, then hides
 * this form and opens the login dialog. btnTest rebuilds the URL into linkLabel1 and checks it
 * with BizSystem.TestNet.
 */
using MILELOR.Food.POS.BLL;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    public partial class FrmConfig : FormBase
    {
        string Path = Application.StartupPath + "\\升级调用.bat";//文件路径 
        /// <summary>
        /// Default command; btnOK_Click replaces it with the entered host and upgrade port before
        /// writing it to Path.
        /// </summary>
        string SJURL = "BWUpdata.exe -http://127.0.0.1:8374/POS/ -auto";
        Thread thread = null;

        public FrmConfig()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string ip = txtIP.Text.Trim();
            if (string.IsNullOrWhiteSpace(ip))
            {
                MessageBoxEx.Show("请输入IP地址");
                return;
            }

            string port = txtPort.Text.Trim();
            if (string.IsNullOrWhiteSpace(port))
            {
                MessageBoxEx.Show("请输入端口号");
                return;
            }
            string posSrv = @"http://" + txtIP.Text.Trim() + ":" + txtPort.Text.Trim() + "/PosSrv";
            Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (cfg.AppSettings.Settings["posSrv"] != null)
            {
                cfg.AppSettings.Settings["posSrv"].Value = posSrv;
            }
            else
            {
                cfg.AppSettings.Settings.Add("posSrv", posSrv);
            }
            // Only modified sections are written; RefreshSection makes the next AppSettings read
            // see the new value instead of the cached one.
            cfg.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            SJURL = "BWUpdata.exe -http://" + txtIP.Text + ":" + txtSJPort.Text + "/POS/ -auto";
            // FileMode.Create overwrites the file with this single line, in the default code page
            // that FrmConfig_Load reads it back with.
            FileStream fileStream = new FileStream(Path, FileMode.Create);
            byte[] buffer = Encoding.Default.GetBytes(SJURL);
            fileStream.Write(buffer, 0, buffer.Length);
            fileStream.Flush();
            fileStream.Close();

            MessageBoxEx.Show("保存成功");
            // Hiding rather than closing keeps this form alive while the login dialog runs
            // modally.
            this.Hide();

            new FrmLogin().ShowDialog();
        }

        private void FrmConfig_Load(object sender, EventArgs e)
        {
            string url = System.Configuration.ConfigurationManager.AppSettings["posSrv"];

            string[] ipArr = url.Split('/');
            if (ipArr != null && ipArr.Length > 3)
            {
                string[] s = url.Split('/')[2].Split(':');
                if (s != null && s.Length == 2)
                {
                    txtIP.Text = s[0];
                    txtPort.Text = s[1];
                }
            }
            if (File.Exists(Path))
            {
                StreamReader sr = new StreamReader(Path, Encoding.Default);
                String line = sr.ReadLine();
                if (line != null)
                {
                    if (line.Contains(":") && line.Contains("/"))
                    {
                        var url2 = line.Split(':');
                        url2 = url2[2].Split('/');
                        txtSJPort.Text = url2[0];
                    }
                }
                sr.Close();
            }
            // Shows the saved URL, which a link click opens.
            linkLabel1.Text = url;
            RegButton();

        }

        private void RegButton()
        {
            // Each call adds another handler, so running this twice would type every key twice.
            foreach (ButtonEx btn in pnlNum.Controls)
            {
                btn.Click += new EventHandler(btnNum_Click);
            }
        }

        private void btnNum_Click(object sender, EventArgs e)
        {
            // "del" sends Backspace and "cancel" closes with DialogResult.No; any other tag, such
            // as "7" or ".", is typed as-is into the focused box.
            string tag = ((ButtonEx)sender).Tag.ToStringEx();
            switch (tag)
            {
                case "cancel":
                    this.Close();
                    this.DialogResult = DialogResult.No;
                    break;
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send(tag);
                    break;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Tests the URL in the boxes, not the saved one, and leaves it shown in
                // linkLabel1.
                linkLabel1.Text = "http://" + txtIP.Text.Trim() + ":" + txtPort.Text.Trim() + "/PosSrv";
                if (BizSystem.TestNet(linkLabel1.Text))
                {
                    MessageBoxEx.Show("服务连接成功");
                }
                else
                {
                    MessageBoxEx.Show("服务连接失败");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and reported to the user.
                Log.WriteLog(this.GetType(), ex);
                // An exception is reported the same way as a failed test.
                MessageBoxEx.Show("服务连接失败");
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The URL is opened through the shell's default handler; any error is ignored.
                if (!string.IsNullOrWhiteSpace(linkLabel1.Text))
                    Process.Start(linkLabel1.Text);
            }
            catch
            { }
        }
    }
}
