// FrmChangeSave (Cloud POS): keeps part of the change as the member's held change (找零暂存); opened
// by the pay screens (064 FrmPayNew, 019, 055, 075) when a member sale gives change. Written from
// its callers: changeAmt is the whole change, changeSaveAmt the part offered for saving. The cashier
// confirms or edits the saved part; on OK changeSaveAmt is the part saved (zero up to the whole
// change) and changeAmt the part paid out in cash.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmChangeSave : FrmBase
    {
        /// <summary>找零金额（确定后为找现金部分）</summary>
        public decimal changeAmt = 0.00M;
        /// <summary>暂存金额</summary>
        public decimal changeSaveAmt = 0.00M;

        private Label lblChangeAmt;
        private TextBox txtSaveAmt;
        private Button btnOk;
        private Button btnCancel;

        public FrmChangeSave()
        {
            InitializeComponent();
        }

        private void FrmChangeSave_Load(object sender, EventArgs e)
        {
            lblChangeAmt.Text = "找零金额：" + changeAmt.ToString("0.00") + "    暂存金额：";
            txtSaveAmt.Text = changeSaveAmt.ToString("0.00");
            txtSaveAmt.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal save = Utils.ToDecimal(txtSaveAmt.Text);
            if (save < 0 || save > changeAmt)
            {
                MessageBoxEx.Show(this, "暂存金额必须在零和找零金额之间！", "", false);
                return;
            }
            changeSaveAmt = save;
            changeAmt = changeAmt - save;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        private void InitializeComponent()
        {
            this.lblChangeAmt = new Label();
            this.txtSaveAmt = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblChangeAmt.Location = new Point(20, 20);
            this.lblChangeAmt.Size = new Size(300, 25);
            this.txtSaveAmt.Location = new Point(20, 55);
            this.txtSaveAmt.Size = new Size(300, 25);
            this.btnOk.Location = new Point(60, 95);
            this.btnOk.Size = new Size(100, 35);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(180, 95);
            this.btnCancel.Size = new Size(100, 35);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(340, 150);
            this.Controls.Add(this.lblChangeAmt);
            this.Controls.Add(this.txtSaveAmt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmChangeSave";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "找零暂存";
            this.Load += new EventHandler(this.FrmChangeSave_Load);
            this.ResumeLayout(false);
        }
    }
}
