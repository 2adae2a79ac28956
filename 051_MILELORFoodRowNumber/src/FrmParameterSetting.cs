using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MILELOR.Food.RowNumber.BLL;
using MILELOR.Food.RowNumber.Properties;

namespace MILELOR.Food.RowNumber
{
    /// <summary>
    /// 参数设置：打印方式、打印机、58打印机、短信通知、语音播报次数与小票文字，保存到 Configure.ini
    /// （键名即登录窗体读取的键）
    /// </summary>
    public class FrmParameterSetting : Form
    {
        private ComboBox cmbPrintSetting;
        private ComboBox cmbPrintList;
        private CheckBox radioButton1;
        private CheckBox checkPhone;
        private ComboBox comboBox1;
        private TextBox textBox1;
        private Button btnSave;

        public FrmParameterSetting(string printSetting, string textValue)
        {
            Text = "参数设置";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 320);
            cmbPrintSetting = AddRow<ComboBox>("打印设置", 0);
            cmbPrintSetting.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrintSetting.Items.AddRange(new object[] { "1 不打印", "2 驱动打印", "3 本地端口打印", "4 网络打印" });
            cmbPrintList = AddRow<ComboBox>("打印机", 1);
            foreach (string printer in PrinterSettings.InstalledPrinters)
                cmbPrintList.Items.Add(printer);
            radioButton1 = AddRow<CheckBox>("58打印机", 2);
            checkPhone = AddRow<CheckBox>("短信通知", 3);
            comboBox1 = AddRow<ComboBox>("播报次数", 4);
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            textBox1 = AddRow<TextBox>("小票文字", 5);
            textBox1.Multiline = true;
            textBox1.Height = 80;
            btnSave = new Button() { Text = "保存", Location = new Point(280, 280), Width = 80 };
            btnSave.Click += btnSave_Click;
            Controls.Add(btnSave);

            Dictionary<string, string> cfg = Common.GetToConfigure(Settings.Default.VersionId);
            int index;
            cmbPrintSetting.SelectedIndex = int.TryParse(printSetting, out index) && index >= 1 && index <= 4 ? index - 1 : 0;
            if (cfg.ContainsKey("cmbPrintList")) cmbPrintList.Text = cfg["cmbPrintList"];
            bool flag;
            radioButton1.Checked = cfg.ContainsKey("radioButton1") && bool.TryParse(cfg["radioButton1"], out flag) && flag;
            checkPhone.Checked = cfg.ContainsKey("checkPhone") && bool.TryParse(cfg["checkPhone"], out flag) && flag;
            comboBox1.SelectedItem = cfg.ContainsKey("comboBox1") ? cfg["comboBox1"] : SetUp.PhoneticNumber.ToString();
            textBox1.Text = textValue;
        }

        private T AddRow<T>(string caption, int row) where T : Control, new()
        {
            Controls.Add(new Label() { Text = caption, Location = new Point(20, 23 + row * 36), Width = 80 });
            T ctl = new T() { Location = new Point(110, 20 + row * 36), Width = 250 };
            Controls.Add(ctl);
            return ctl;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string url = Settings.Default.VersionId;
            Common.SaveToConfigure(url, "打印设置", (cmbPrintSetting.SelectedIndex + 1).ToString());
            Common.SaveToConfigure(url, "cmbPrintList", cmbPrintList.Text);
            Common.SaveToConfigure(url, "radioButton1", radioButton1.Checked.ToString());
            Common.SaveToConfigure(url, "checkPhone", checkPhone.Checked.ToString());
            if (comboBox1.SelectedItem != null)
                Common.SaveToConfigure(url, "comboBox1", comboBox1.SelectedItem.ToString());
            Common.SaveToConfigure(url, "textBox1", textBox1.Text);
            SetUp.PrintFormat = radioButton1.Checked;
            SetUp.SendTextMessages = checkPhone.Checked;
            if (comboBox1.SelectedItem != null)
                SetUp.PhoneticNumber = Convert.ToInt32(comboBox1.SelectedItem);
            Close();
        }
    }
}
