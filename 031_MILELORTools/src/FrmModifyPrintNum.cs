using System;
using System.Windows.Forms;

namespace MILELOR.Tools
{
    /// <summary>
    /// Asks for one print count and hands it to the screen's GetPrintNum handler, which sets it on
    /// the chosen rows. Written from its callers (the barcode and label screens' batch change).
    /// </summary>
    public class FrmModifyPrintNum : Form
    {
        public event Action<int> GetPrintNum;

        private NumericUpDown numPrint;

        public FrmModifyPrintNum()
        {
            this.Text = "批量修改打印数量";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(260, 110);

            Label lbl = new Label { Text = "打印数量:", Left = 20, Top = 24, Width = 70 };
            numPrint = new NumericUpDown { Left = 95, Top = 20, Width = 140, Minimum = 0, Maximum = 9999, Value = 1 };
            Button btnOk = new Button { Text = "确定", Left = 60, Top = 65, Width = 70 };
            Button btnCancel = new Button { Text = "取消", Left = 150, Top = 65, Width = 70, DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            this.Controls.AddRange(new Control[] { lbl, numPrint, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            GetPrintNum?.Invoke((int)numPrint.Value);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
