using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 帮助 (F1): the shortcut keys of the sale screens (ShutData.ShutLst), which the cashier may
    /// rebind here: 修改 takes the next key pressed (with Ctrl, Alt, Shift) for the chosen function
    /// and saves it (ShutData.SaveShut), 恢复默认 brings the built-in keys back (ShutData.ReSource);
    /// the sale screens relabel their buttons when the dialog closes. Written from its callers (064
    /// FrmMain family, 055, 043, 003); no part held it.
    /// </summary>
    public class FrmHelper : FrmBase
    {
        private bool isReadOnly;
        private bool isWaitKey;
        private DataGridView dgvShut;
        private Label lblTip;
        private Button btnEdit;
        private Button btnReset;
        private Button btnClose;

        public FrmHelper() : this(false)
        {
        }

        /// <param name="isReadOnly">只查看: the keys are listed and cannot be changed</param>
        public FrmHelper(bool isReadOnly)
        {
            this.isReadOnly = isReadOnly;
            InitializeComponent();
            if (ShutData.ShutLst == null || ShutData.ShutLst.Count == 0) ShutData.LoadShut();
            ShowShut();
        }

        private void ShowShut()
        {
            dgvShut.Rows.Clear();
            foreach (ShutItem item in ShutData.ShutLst)
            {
                dgvShut.Rows.Add(item.Descriotion, ShutString(item));
            }
        }

        /// <summary>
        /// 快捷键文字, as the sale screens show it: "Ctrl+Alt+Shift+" before the key
        /// </summary>
        private static string ShutString(ShutItem item)
        {
            string text = string.Empty;
            if (item.Ctrl) text += "Ctrl+";
            if (item.Alt) text += "Alt+";
            if (item.Shift) text += "Shift+";
            return text + item.KeyCode;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvShut.CurrentRow == null) return;
            isWaitKey = true;
            lblTip.Text = "请按下【" + ShutData.ShutLst[dgvShut.CurrentRow.Index].Descriotion + "】的新快捷键";
            dgvShut.Focus();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            isWaitKey = false;
            ShutData.ReSource();
            ShowShut();
            lblTip.Text = "已恢复默认快捷键";
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (isWaitKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu && e.KeyCode != Keys.ShiftKey)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                SetShut(e);
                return;
            }
            base.OnKeyDown(e);
        }

        private void SetShut(KeyEventArgs e)
        {
            isWaitKey = false;
            int index = dgvShut.CurrentRow.Index;
            ShutItem item = ShutData.ShutLst[index];
            ShutItem used = ShutData.ShutLst.Find(p => p != item && p.KeyValue == (int)e.KeyCode && p.Ctrl == e.Control && p.Alt == e.Alt && p.Shift == e.Shift);
            if (used != null)
            {
                lblTip.Text = string.Empty;
                MessageBoxEx.Show(this, "该快捷键已被【" + used.Descriotion + "】占用！", "", false);
                return;
            }
            item.KeyValue = (int)e.KeyCode;
            item.KeyCode = e.KeyCode.ToString();
            item.Ctrl = e.Control;
            item.Alt = e.Alt;
            item.Shift = e.Shift;
            ShutData.SaveShut();
            dgvShut.Rows[index].Cells[1].Value = ShutString(item);
            lblTip.Text = "已保存";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            dgvShut = new DataGridView()
            {
                Location = new Point(10, 10),
                Size = new Size(460, 400),
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.White
            };
            dgvShut.Columns.Add("Descriotion", "功能");
            dgvShut.Columns.Add("ShutKey", "快捷键");
            dgvShut.Columns[0].Width = 260;
            dgvShut.Columns[1].Width = 180;
            lblTip = new Label() { Location = new Point(10, 418), Size = new Size(460, 22), ForeColor = Color.Red };
            btnEdit = new Button() { Name = "btnEdit", Text = "修改", Location = new Point(150, 445), Size = new Size(100, 36), Visible = !isReadOnly };
            btnReset = new Button() { Name = "btnReset", Text = "恢复默认", Location = new Point(260, 445), Size = new Size(100, 36), Visible = !isReadOnly };
            btnClose = new Button() { Name = "btnClose", Text = "关闭(Esc)", Location = new Point(370, 445), Size = new Size(100, 36) };
            btnEdit.Click += new EventHandler(btnEdit_Click);
            btnReset.Click += new EventHandler(btnReset_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { dgvShut, lblTip, btnEdit, btnReset, btnClose });
            this.ClientSize = new Size(480, 490);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmHelper";
            this.Text = "帮助 - 快捷键";
        }
    }
}
