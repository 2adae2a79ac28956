using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 备注: the whole-sheet or line remark the sale screens ask for (064 FrmMain family and
    /// FormMain's FrmMoreControll, 055, 003). It opens with the remark given; OK hands the text
    /// typed back in strReMark (empty clears the remark). Written from its callers; no Cloud part
    /// held it (070's FrmRemark is the Food edition's taste picker).
    /// </summary>
    public partial class FrmRemark : FrmBase
    {
        /// <summary>
        /// 备注内容: the remark given, after OK the remark typed
        /// </summary>
        public string strReMark = string.Empty;

        public FrmRemark(string _strReMark)
        {
            InitializeComponent();
            strReMark = _strReMark ?? string.Empty;
            txtReMark.Text = strReMark;
        }

        private void FrmRemark_Shown(object sender, EventArgs e)
        {
            txtReMark.Focus();
            txtReMark.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            strReMark = txtReMark.Text.Trim();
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
