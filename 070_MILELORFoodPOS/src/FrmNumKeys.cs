/*
 * Shows a numeric keypad dialog that collects one decimal value whose meaning, title, starting
 * text and limits depend on the OperType given to the constructor. On load, every keypad button in
 * pnlNumKey except btnEnter is wired to NumKey_Click, which types the button's Tag into txtResult
 * through SendKeys, while a 500 ms timer keeps pulling focus back to txtResult so those keystrokes
 * land there. Confirming, by the button or the Enter key, runs btnEnter_Click: it parses the text
 * into Result, checks it against the rules for the current OperType and, when an item was given,
 * against the item's price rule. Only then does it set DialogResult.Yes, so callers should read
 * Result only after a Yes.
 */
using System;
using System.Windows.Forms;

using MILELOR.Food.POS.BLL;

using MILELOR.Food.ControlEx;

using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;

using MILELOR.Utility;


namespace MILELOR.Food.POS
{
    public partial class FrmNumKeys : FormBase
    {
        /// <summary>
        /// Selects the title, the starting text and the validation branch used on confirm.
        /// </summary>
        public OperType operType = OperType.Qnty;

        /// <summary>
        /// 返回的结果
        /// </summary>
        public decimal Result = 0;

        //数据库字典 
        MILELOR.Food.Model.bi_itemParam item = null; //当前商品菜单
        /// <summary>
        /// Passed unchanged to the sale price check when an item is given.
        /// </summary>
        string untype = string.Empty;

        /// <summary>
        /// The fields are stored before InitializeComponent, and FrmNumKeys_Load reads them later
        /// to set the title, the starting text and the checks.
        /// </summary>
        public FrmNumKeys(OperType operType, MILELOR.Food.Model.bi_itemParam _item = null, string _untype = "", decimal _qty = 0)
        {
            this.operType = operType;
            this.item = _item;
            this.untype = _untype;
            this.qty = _qty;
            InitializeComponent();
            this.txtResult.Focus();
        }

        //赠送数量
        decimal qty = 0;

        /// <summary>
        /// Set by the caller before showing the form; for ManualML it caps Result, so with the
        /// default 0 any positive write-off is rejected.
        /// </summary>
        public decimal OrderAmt=0;

        private void FrmNumKeys_Load(object sender, EventArgs e)
        {
            switch (this.operType)
            {
                case OperType.Qnty:
                    this.lblTitle.Text = "修改数量";
                    break;
                case OperType.Price:
                    this.lblTitle.Text = "修改价格";
                    break;
                case OperType.inPrice:
                    this.lblTitle.Text = "输入价格";
                    break;
                case OperType.RetQnty:
                    this.lblTitle.Text = "退菜数量";
                    break;
                case OperType.DeskNo:
                    this.lblTitle.Text = "输入餐牌号";
                    break;
                case OperType.ItemNothing:
                    this.lblTitle.Text = "输入沽清数量";
                    this.txtResult.Text = "0";
                    break;
                case OperType.GiveQnty:
                    this.lblTitle.Text = "输入赠送数量";
                    break;
                case OperType.ManualML:
                    this.lblTitle.Text = "输入抹零金额";
                    break;
                case OperType.Buffet:
                    this.lblTitle.Text = "输入押金金额";
                    break;
                default:
                    break;
            }

            RegNumKey();
            this.pnlNumb.Focus();
            txtResult.Focus();
            // Quantity starts as the passed qty, or "1" when qty is 0; selecting it all lets the
            // first key press replace it.
            if (this.operType == OperType.Qnty)
            {
                if (qty != 0)//这段代码不能删除 发送赠送数量不能走输入数量的函数
                {
                    this.txtResult.Text = Utils.ToStringEx(qty);
                    this.txtResult.SelectAll();
                    this.txtResult.Focus();
                }
                else
                {
                    this.txtResult.Text = "1";
                    this.txtResult.SelectAll();
                    this.txtResult.Focus();
                }
            }
            // The deposit starts as the passed qty, or "0" when none was given.
            if (this.operType == OperType.Buffet)
            {
                if (qty != 0)//这段代码不能删除 发送赠送数量不能走输入数量的函数
                {
                    this.txtResult.Text = Utils.ToStringEx(qty);
                    this.txtResult.SelectAll();
                    this.txtResult.Focus();
                }
                else
                {
                    this.txtResult.Text = "0";
                    this.txtResult.SelectAll();
                    this.txtResult.Focus();
                }
            }
        }

        /// <summary>
        /// 注册按钮事件
        /// </summary>
        private void RegNumKey()
        {
            foreach (Control c in pnlNumKey.Controls)
            {
                // btnEnter is skipped because the designer already wires it to btnEnter_Click, so
                // a second handler would run confirmation twice per click.
                if (c is ButtonEx && (c != btnEnter))
                {
                    c.Click += new System.EventHandler(this.NumKey_Click);
                }
            }
        }

        private void NumKey_Click(object sender, System.EventArgs e)
        {
            string str = Utils.ToStringEx(((ButtonEx)sender).Tag);

            switch (str)
            {
                case "cancel":
                    // Closes the dialog and reports No to the caller, so Result is not meant to be
                    // used.
                    this.Close();
                    this.DialogResult = DialogResult.No;
                    break;
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "enter":
                    btnEnter_Click(sender, e);
                    break;
                default:
                    // A tag such as "7" or "00" is sent as keystrokes to the focused txtResult, so
                    // it passes through txtResult_KeyPress; a second "." is dropped there.
                    SendKeys.Send(str);
                    break;
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Blank text gives 0, which the later checks then judge like any other value.
            if (!string.IsNullOrWhiteSpace(this.txtResult.Text))
                this.Result = Utils.TryDecimal(this.txtResult.Text);
            else
                this.Result = 0m;

            // This check shows a message and leaves the dialog open. A Qnty value that passes it
            // still goes through the general branch below, so "0" is rejected there as not greater
            // than 0.
            if (this.operType == OperType.Qnty && Utils.ToDecimal(this.txtResult.Text) > 10000)
            {
                MessageBoxEx.Show("修改数量不能大于10000");
                this.txtResult.SelectAll();
                this.txtResult.Focus();
            }
            else if (this.operType == OperType.GiveQnty && Utils.ToDecimal(this.txtResult.Text) > this.qty)
            {
                // The passed qty is the upper bound for a gift; for example, with qty 3, entering
                // 4 is refused and the message shows 3.
                MessageBoxEx.Show("赠送数量不能大于" + Utils.ToStringEx(Utils.ToIntEx(this.qty)));
                this.txtResult.SelectAll();
                this.txtResult.Focus();
            }
            else
            {
                if (this.operType == OperType.Price)//增加价格判断只能大于或等于 0 20121109
                {
                    if (this.Result <0)
                    {
                        MessageBoxEx.Show("价格必须大于等于0！");
                        return;
                    }

                    if (this.Result > 100000)
                    {
                        MessageBoxEx.Show("修改价格不能大于10万！");
                        return;
                    }
                }
                else if (this.operType == OperType.Buffet)
                {
                    if (this.Result < 0)
                    {
                        MessageBoxEx.Show("押金必须大于或等于0！");
                        return;
                    }
                }
                else if (operType == OperType.ManualML) //手动抹零 2013.01.31
                {
                    // A write-off larger than the order amount is refused. Then the "DY" grant
                    // value, when it is non-blank and positive, sets a second cap; for example,
                    // with a grant of 5, a write-off of 6 is refused.
                    if (OrderAmt < Result)
                    {
                        string strMsg = string.Format("手动抹零金额不能大于应收金额", "");
                        MessageBoxEx.Show(strMsg);
                        return;
                    }
                    string strManualML_Amount = AuthOper.GetGrant_Value("DY");
                    if (!string.IsNullOrWhiteSpace(strManualML_Amount) && Convert.ToDecimal(strManualML_Amount) > 0)
                    {
                        if (Convert.ToDecimal(strManualML_Amount) < Result)
                        {
                            MessageBoxEx.Show("手动抹零金额已超出设置的金额");
                            return;
                        }
                    }

                }
                else if (this.operType == OperType.ItemNothing)
                {

                }
                else
                {
                    // Every other operation, including Qnty, inPrice, RetQnty, DeskNo and
                    // GiveQnty, needs a value above 0 and no more than 10000.
                    if (this.Result <= 0)
                    {
                        MessageBoxEx.Show("数量必须大于0！");
                        return;
                    }
                    if (this.Result > 10000)
                    {
                        MessageBoxEx.Show("数量必须能大于10000！");
                        return;
                    }
                }

                // When an item is given, the entered value is passed as a price to
                // SalePriceLessInPrice with the item's in_prc and untype. Its result only blocks
                // or prompts for items whose item_flag is "01" or "03"; other items skip both
                // checks.
                if (this.item != null)
                {
                    MILELOR.Food.Model.SalePriceRet cz = new SalePriceRet();


                    decimal Price = Utils.ToDecimal(this.txtResult.Text);

                    cz.Price = Price;
                    MILELOR.Food.Model.BizResult dr = MILELOR.Food.POS.BLL.BizPrice.SalePriceLessInPrice(this.item.item_id, Utils.ToDecimal(this.item.in_prc),
                        this.untype, cz, Price);

                    if (!dr.bResult && (this.item.item_flag == "01" || this.item.item_flag == "03"))
                    {
                        MessageBoxEx.Show(dr.errMsg);
                        return;
                    }

                    // A non-empty errMsg on a passing result is shown as a question; choosing
                    // Cancel keeps the dialog open.
                    if (!string.IsNullOrEmpty(dr.errMsg) && (this.item.item_flag == "01" || this.item.item_flag == "03"))
                    {
                        DialogResult diaRslt = MessageBoxEx.ShowQuestion(dr.errMsg);
                        if (diaRslt == DialogResult.Cancel)
                        {                            
                            return;
                        }

                    }
                }
                // DialogResult Yes is reached only after every check for the current OperType has
                // passed.
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                //保存值
                this.Close();
            }
        }

        private void trmNum_Tick(object sender, EventArgs e)
        {
            // Tries once more if the first focus request fails, so keypad keystrokes keep reaching
            // txtResult.
            if (!txtResult.Focus())
                txtResult.Focus();
        }

        private void txtResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.btnEnter_Click(sender, e);
            }
        }

        /// <summary>
        /// 只允许输入数字、小数点和退格
        /// </summary>
        private void txtResult_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits 48 to 57, '.' (46) and backspace (8); any other character is marked
            // handled and never reaches the text.
            int key = e.KeyChar;
            //47<key<58 数字键码
            if ((key != 46) && (key < 48 || key > 57) && key != 8)
            {
                e.Handled = true;
            }
            // Only one decimal point is allowed; a '.' is refused whenever the text already holds
            // one.
            if (key == 46 && this.txtResult.Text.IndexOf(".") > -1)
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
