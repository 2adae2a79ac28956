// FrmMainColSetup (Cloud POS): 列设置, the column setup of the sale grid that the second sale
// screen opens (064 FrmMain2 and NewFrmMainOrderList, 055 FrmMain2, 003 FrmMain2) once it has
// written its columns to GridStyle.cfg. Written from its callers: each column of the file is listed
// with whether it is shown; OK saves the choice back to the file, which the sale screen reads when
// it lays out its grid. (019's milk-tea screen has its own FrmMainColSetup, for its pay buttons.)
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmMainColSetup : FrmBase
    {
        private DataGridViewStyleEx gridStyle;
        private CheckedListBox lstColumns;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmMainColSetup()
        {
            lstColumns = new CheckedListBox() { Location = new Point(10, 10), Size = new Size(300, 260), CheckOnClick = true };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(100, 280), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(210, 280), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lstColumns, btnOk, btnCancel });
            this.ClientSize = new Size(320, 330);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmMainColSetup";
            this.Text = "列设置";
            this.Load += new EventHandler(FrmMainColSetup_Load);
        }

        private void FrmMainColSetup_Load(object sender, EventArgs e)
        {
            gridStyle = Xml.LoadCoinfig<DataGridViewStyleEx>("GridStyle.cfg");
            if (gridStyle == null || gridStyle.DataGridViewColumns == null) return;
            foreach (DataGridViewColumnEx c in gridStyle.DataGridViewColumns)
            {
                lstColumns.Items.Add(string.IsNullOrEmpty(c.DisplayName) ? c.Name : c.DisplayName, c.Show);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (gridStyle != null && gridStyle.DataGridViewColumns != null)
            {
                for (int i = 0; i < gridStyle.DataGridViewColumns.Count; i++)
                {
                    gridStyle.DataGridViewColumns[i].Show = lstColumns.GetItemChecked(i);
                }
                Xml.SaveConfig<DataGridViewStyleEx>(gridStyle, string.Empty, "GridStyle.cfg");
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
