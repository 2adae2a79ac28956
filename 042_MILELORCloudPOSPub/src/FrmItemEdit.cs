using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 数字输入窗口 (Cloud): one number for the caller (a quantity, price or amount, by operType).
    /// Save puts it in Result and ends with DialogResult.Yes; a blank entry counts as 0 and a
    /// negative one is refused. Written for its callers in 042 (purchase screens, FrmPayXzb,
    /// FrmZDPayScan, USaleCard) after the Food FrmItemEdit (070).
    /// </summary>
    public partial class FrmItemEdit : FrmBase
    {
        public OperType operType = OperType.Qnty;

        public decimal Result = 0;
        private bi_item item = null;
        private string untype = string.Empty;
        private decimal value = 0;

        /// <summary>
        /// 修改商品（item 给出时以其售价开始）
        /// </summary>
        public FrmItemEdit(OperType operType, bi_item _item = null, string _untype = "")
        {
            this.operType = operType;
            this.item = _item;
            this.untype = _untype;
            this.InitializeComponent();
        }

        /// <summary>
        /// 录入数值（以 _value 开始）
        /// </summary>
        public FrmItemEdit(OperType operType, decimal _value) : this(operType)
        {
            this.value = _value;
        }

        private void FrmItemEdit_Load(object sender, EventArgs e)
        {
            if (this.item != null)
            {
                // Unit type B starts from the big-unit price.
                this.txtValue.Text = (this.untype == "B" ? this.item.big_saleprc : this.item.sale_prc).ToStringEx();
            }
            else if (this.value != 0)
            {
                this.txtValue.Text = this.value.ToStringEx();
            }
        }

        private void FrmItemEdit_Shown(object sender, EventArgs e)
        {
            this.txtValue.Focus();
            this.txtValue.SelectAll();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Result = string.IsNullOrWhiteSpace(this.txtValue.Text) ? 0 : this.txtValue.Text.ToDecimal();
            if (this.Result < 0)
            {
                return;
            }
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnSave_Click(sender, e);
            }
        }

        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            int n = (int)e.KeyChar;
            // Digits, backspace and one decimal point only.
            if (n == 46 && this.txtValue.Text.IndexOf(".") > -1) e.Handled = true;
            if (n != 46 && (n < 48 || n > 57) && n != 8)
            {
                e.Handled = true;
            }
        }
    }
}
