using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.Printer
{
    /// <summary>
    /// 参数设置: the print settings of Config.xml (PrintConfig: fonts, line length, start minimised),
    /// written from its caller (FrmMain's setup button) and the Config.xml handling beside it.
    /// </summary>
    public class FrmSetup : FrmBase
    {
        private PrintConfig config;
        private PropertyGrid pgConfig;
        private Button btnSave;
        private Button btnCancel;

        public FrmSetup()
        {
            this.Text = "参数设置";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(420, 480);
            pgConfig = new PropertyGrid() { Dock = DockStyle.Top, Height = 430 };
            btnSave = new Button() { Text = "保存", Left = 230, Top = 443, Width = 80 };
            btnCancel = new Button() { Text = "取消", Left = 320, Top = 443, Width = 80 };
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(pgConfig);
            this.Controls.Add(btnSave);
            this.Controls.Add(btnCancel);
            this.Load += new EventHandler(FrmSetup_Load);
        }

        private void FrmSetup_Load(object sender, EventArgs e)
        {
            config = PrintConfig.PrintInstance;
            pgConfig.SelectedObject = config;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Xml.SaveConfig(config, "", "Config.xml"))
                {
                    MessageBoxEx.Show("保存成功");
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show("保存失败");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
