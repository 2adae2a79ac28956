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
        private decimal? maxValue = null;
        private string sheet_no = string.Empty;

        /// <summary>
        /// 售价下调已在本窗口通过A9授权 (a price entered for a sheet, as FrmItemEditNew asks it)
        /// </summary>
        public bool authA9Passed = false;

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
        /// 零售改价：给出单号时，保存前按新价占原价的比例做A9授权（FrmItemEditNew 同样做）
        /// </summary>
        public FrmItemEdit(OperType operType, string _sheetNo, bi_item _item, string _untype = "") : this(operType, _item, _untype)
        {
            this.sheet_no = _sheetNo;
        }

        /// <summary>
        /// 录入数值（以 _value 开始）
        /// </summary>
        public FrmItemEdit(OperType operType, decimal _value) : this(operType)
        {
            this.value = _value;
        }

        /// <summary>
        /// 录入数值（以 _value 开始，不超过 _maxValue）: 055 FrmPay's manual rounding, at most what is
        /// left to pay.
        /// </summary>
        public FrmItemEdit(OperType operType, decimal _value, decimal _maxValue) : this(operType, _value)
        {
            this.maxValue = _maxValue;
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
            if (this.maxValue.HasValue && this.Result > this.maxValue.Value)
            {
                return;
            }
            if (this.item != null && !string.IsNullOrEmpty(this.sheet_no))
            {
                decimal oldSale = this.untype == "B" ? this.item.big_saleprc : this.item.sale_prc;
                if (oldSale != 0)
                {
                    this.authA9Passed = AuthOper.Authorized("A9", this.Result / oldSale * 100, this.sheet_no, this.item.item_id.ToStringEx());
                    if (!this.authA9Passed)
                        return;
                }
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
