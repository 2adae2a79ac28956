// FrmFatchSheetNo (Cloud POS): the suspend-number dialog (挂单号) the sale screens open when a
// sale is suspended and setting posInFetchInputNo is "1" (019 FrmMainFood/FrmMainMilkTea, 043,
// 055, 064 FrmMain family). Written from its callers: the cashier types the number the
// suspended sale is kept under; OK hands it back in sheet_no (the caller saves under it).
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmFatchSheetNo : FrmBase
    {
        /// <summary>挂单号</summary>
        public string sheet_no = string.Empty;

        public FrmFatchSheetNo()
        {
            InitializeComponent();
        }

        private void FrmFatchSheetNo_Load(object sender, EventArgs e)
        {
            txtSheetNo.Focus();
        }

        private void InputOk()
        {
            sheet_no = txtSheetNo.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txtSheetNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) InputOk();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            InputOk();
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
