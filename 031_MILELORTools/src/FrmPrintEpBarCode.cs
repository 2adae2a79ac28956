using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MILELOR.Tools
{
    /// <summary>
    /// Export of the print list: the user ticks the columns to write, the separator for a text
    /// file and whether the first line holds the column titles, then names a .txt or .xls file;
    /// the screen's Export handler writes it. Written from its callers (the barcode and label
    /// screens) and its import counterpart FrmPrintIpBarCode.
    /// </summary>
    public class FrmPrintEpBarCode : Form
    {
        public event Action<List<PrintEx>, string, string, bool> Export;

        private List<PrintEx> listPrintEX;
        private DataGridView dgvColumns;
        private ComboBox cmbdivision;
        private TextBox txtSplit;
        private CheckBox chkTitle;

        public FrmPrintEpBarCode(List<PrintEx> _listPrintEX)
        {
            listPrintEX = _listPrintEX ?? new List<PrintEx>();
            this.Text = "导出数据";
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(420, 420);

            dgvColumns = new DataGridView
            {
                Left = 10,
                Top = 10,
                Width = 400,
                Height = 300,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvColumns.Columns.Add(new DataGridViewCheckBoxColumn { Name = "ColSel", HeaderText = "选择", FillWeight = 30 });
            dgvColumns.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColFiledValue", HeaderText = "列名", ReadOnly = true });
            foreach (PrintEx printModel in listPrintEX)
            {
                int index = dgvColumns.Rows.Add(true, printModel.FieldValue);
                dgvColumns.Rows[index].Tag = printModel;
            }

            Label lblSplit = new Label { Text = "分隔符:", Left = 10, Top = 324, Width = 55 };
            cmbdivision = new ComboBox { Left = 70, Top = 320, Width = 100, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbdivision.Items.AddRange(new object[] { "逗号", "制作表符", "自定义" });
            cmbdivision.SelectedIndex = 1;
            txtSplit = new TextBox { Left = 180, Top = 320, Width = 60, Enabled = false };
            cmbdivision.SelectedIndexChanged += (s, e) => { txtSplit.Enabled = cmbdivision.SelectedIndex == 2; };
            chkTitle = new CheckBox { Text = "导出标题", Left = 260, Top = 320, Width = 100, Checked = true };

            Button btnExport = new Button { Text = "导出", Left = 220, Top = 370, Width = 80 };
            Button btnCancel = new Button { Text = "取消", Left = 320, Top = 370, Width = 80, DialogResult = DialogResult.Cancel };
            btnExport.Click += btnExport_Click;
            this.Controls.AddRange(new Control[] { dgvColumns, lblSplit, cmbdivision, txtSplit, chkTitle, btnExport, btnCancel });
            this.CancelButton = btnCancel;
        }

        private string GetSplitChar()
        {
            switch (cmbdivision.SelectedIndex)
            {
                case 0:
                    return ",";
                case 1:
                    return "\t";
                default:
                    return txtSplit.Text;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            dgvColumns.EndEdit();
            List<PrintEx> selected = new List<PrintEx>();
            foreach (DataGridViewRow row in dgvColumns.Rows)
            {
                if (Convert.ToBoolean(row.Cells["ColSel"].Value))
                {
                    selected.Add((PrintEx)row.Tag);
                }
            }
            if (selected.Count == 0)
            {
                MILELOR.Cloud.POS.MessageBoxEx.Show(this, "没有选择任何列");
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "文本文件(*.txt)|*.txt|Excel文件(*.xls)|*.xls";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                Export?.Invoke(selected, dlg.FileName, GetSplitChar(), chkTitle.Checked);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
