using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using MILELOR.Tools.Device;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// Print options asked before a label or barcode job: the printer, its kind (033 PrintType)
    /// and, for label printing (LBarCode), the number of copies. Starts from the printer last
    /// saved in config.xml. Written from its callers (the print screens).
    /// </summary>
    public class FrmPrintOption : Form
    {
        public string printName { get; set; }

        public string printDivType { get; set; }

        public int printNum { get; set; }

        private ComboBox cmbPrintName;
        private ComboBox cmbPrintDivType;
        private NumericUpDown numPrint;

        public FrmPrintOption(DesignType designType)
        {
            this.Text = "打印选项";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(320, 170);

            Label lblName = new Label { Text = "打印机:", Left = 20, Top = 20, Width = 70 };
            cmbPrintName = new ComboBox { Left = 95, Top = 16, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            Label lblType = new Label { Text = "打印机类型:", Left = 20, Top = 55, Width = 75 };
            cmbPrintDivType = new ComboBox { Left = 95, Top = 51, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            Label lblNum = new Label { Text = "打印份数:", Left = 20, Top = 90, Width = 70, Visible = designType == DesignType.LBarCode };
            numPrint = new NumericUpDown { Left = 95, Top = 86, Width = 200, Minimum = 1, Maximum = 9999, Value = 1, Visible = designType == DesignType.LBarCode };
            Button btnOk = new Button { Text = "确定", Left = 80, Top = 125, Width = 70 };
            Button btnCancel = new Button { Text = "取消", Left = 170, Top = 125, Width = 70, DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            this.Controls.AddRange(new Control[] { lblName, cmbPrintName, lblType, cmbPrintDivType, lblNum, numPrint, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;

            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                cmbPrintName.Items.Add(name);
            }
            foreach (string type in Enum.GetNames(typeof(PrintType)))
            {
                cmbPrintDivType.Items.Add(type);
            }
            Config config = null;
            if (File.Exists("config.xml"))
            {
                config = (Config)Xml.Load(typeof(Config), "config.xml");
            }
            if (config != null && cmbPrintName.Items.Contains(config.PrintName ?? string.Empty))
            {
                cmbPrintName.SelectedItem = config.PrintName;
            }
            else if (cmbPrintName.Items.Count > 0)
            {
                cmbPrintName.SelectedIndex = 0;
            }
            cmbPrintDivType.SelectedItem = (config == null ? string.Empty : config.PrintDivType).GetPrintType().ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            printName = cmbPrintName.Text;
            printDivType = cmbPrintDivType.Text;
            printNum = (int)numPrint.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
