using System;
using System.Configuration;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.Moble
{
    /// <summary>
    /// 服务配置: the address of the local Food POS server (appSetting posSrv), shown when the server
    /// can't be reached at start; written from its caller (Program) and the posSrv setting FrmMoble reads and saves.
    /// </summary>
    public class FrmConfig : Form
    {
        private TextBox txtIP;
        private TextBox txtPort;
        private Button btnTest;
        private Button btnOK;

        public FrmConfig()
        {
            this.Text = "服务配置";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(320, 130);
            this.Controls.Add(new Label() { Text = "IP地址", Left = 20, Top = 23, Width = 60 });
            this.Controls.Add(new Label() { Text = "端口号", Left = 20, Top = 53, Width = 60 });
            txtIP = new TextBox() { Left = 90, Top = 20, Width = 200 };
            txtPort = new TextBox() { Left = 90, Top = 50, Width = 200 };
            btnTest = new Button() { Text = "测试", Left = 120, Top = 88, Width = 80 };
            btnOK = new Button() { Text = "保存", Left = 210, Top = 88, Width = 80 };
            btnTest.Click += new EventHandler(btnTest_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.Add(txtIP);
            this.Controls.Add(txtPort);
            this.Controls.Add(btnTest);
            this.Controls.Add(btnOK);
            this.Load += new EventHandler(FrmConfig_Load);
        }

        private void FrmConfig_Load(object sender, EventArgs e)
        {
            string url = ConfigurationManager.AppSettings["posSrv"];
            if (string.IsNullOrWhiteSpace(url)) return;
            string[] ipArr = url.Split('/');
            if (ipArr.Length > 3)
            {
                string[] s = ipArr[2].Split(':');
                if (s.Length == 2)
                {
                    txtIP.Text = s[0];
                    txtPort.Text = s[1];
                }
            }
        }

        private string GetUrl()
        {
            return "http://" + txtIP.Text.Trim() + ":" + txtPort.Text.Trim() + "/PosSrv.svc";
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (BizSystem.TestNet(GetUrl()))
                    MessageBoxEx.Show("服务连接成功");
                else
                    MessageBoxEx.Show("服务连接失败");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtIP.Text))
            {
                MessageBoxEx.Show("请输入IP地址");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtPort.Text))
            {
                MessageBoxEx.Show("请输入端口号");
                return;
            }
            Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (cfg.AppSettings.Settings["posSrv"] != null)
                cfg.AppSettings.Settings["posSrv"].Value = GetUrl();
            else
                cfg.AppSettings.Settings.Add("posSrv", GetUrl());
            cfg.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            MessageBoxEx.Show("保存成功，请重新启动程序");
            this.Close();
        }
    }
}
