using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 临时菜名：为所选菜品输入本单使用的临时名称，Result 为输入的名称(输回原菜名即取消临时名称)。
    /// </summary>
    public partial class FrmTmpItemName : MILELOR.Food.POS.Base.FormBase
    {
        private string itemName = string.Empty;

        /// <summary>
        /// 输入的菜名
        /// </summary>
        public string Result = string.Empty;

        public FrmTmpItemName(string itemName, string oldItemName)
        {
            InitializeComponent();
            this.itemName = itemName;
            txtName.Text = oldItemName;
        }

        private void FrmTmpItemName_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "临时菜名";
            lblItem.Text = "菜品：" + itemName;
            txtName.SelectAll();
            txtName.Focus();
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBoxEx.Show("请输入菜名");
                return;
            }
            Result = txtName.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
