using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.Tools
{
    /// <summary>
    /// 设计模板：编辑标签模板并保存到 Print\PrintLabModel（模板文件的第一行是打印服务使用的模板内容，
    /// 即 FrmPrintbarCode.NewPrintPrintData 读取的内容）。保存后返回 OK，并设为当前标签模板
    /// </summary>
    public class FrmDesignLabCode : Form
    {
        private TextBox txtName;
        private TextBox txtContent;
        private Button btnSave;

        public FrmDesignLabCode()
        {
            Text = "设计模板";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 300);
            Controls.Add(new Label() { Text = "模板名称", Location = new Point(12, 15), Width = 70 });
            txtName = new TextBox() { Location = new Point(90, 12), Width = 410, Text = PosConfig.PosInstance.LabelSet.BatLabelPrintReportName };
            Controls.Add(new Label() { Text = "模板内容", Location = new Point(12, 45), Width = 70 });
            txtContent = new TextBox() { Location = new Point(90, 42), Size = new Size(410, 200), Multiline = true, ScrollBars = ScrollBars.Vertical };
            btnSave = new Button() { Text = "保存", Location = new Point(420, 255), Width = 80 };
            btnSave.Click += btnSave_Click;
            Controls.Add(txtName);
            Controls.Add(txtContent);
            Controls.Add(btnSave);
            txtName.TextChanged += (s, e) => LoadTemplate();
            LoadTemplate();
        }

        private string TemplatePath
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "PrintLabModel", txtName.Text.Trim()); }
        }

        private void LoadTemplate()
        {
            try
            {
                txtContent.Text = txtName.Text.Trim() != "" && File.Exists(TemplatePath) ? File.ReadAllText(TemplatePath) : string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignLabCode), ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text) || txtName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBoxEx.Show("请输入模板名称");
                return;
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(TemplatePath));
                File.WriteAllText(TemplatePath, txtContent.Text.Replace("\r", "").Replace("\n", ""));
                PosConfig.PosInstance.LabelSet.BatLabelPrintReportName = txtName.Text.Trim();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignLabCode), ex);
                MessageBoxEx.Show("保存模板失败：" + ex.Message);
            }
        }
    }
}
