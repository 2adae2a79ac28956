/*
 * A modal keypad dialog for editing a sale line's quantity and unit price. A caller builds it with
 * an operation type and, optionally, an item, a sheet number or starting values, then reads
 * QtyResult and PriceResult once it closes with DialogResult.Yes. Load prefills the two boxes and
 * Shown focuses one of them. Input comes from the physical keyboard through the KeyPress filters,
 * or from on-screen buttons through btnSender and btnDel, which edit whichever box has focus.
 * Saving with an item runs an optional authorization, a large-number confirmation and a price
 * check before closing.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 修改售价
    /// </summary>
    public class FrmItemEditNew : FrmBase
    {
        /// <summary>
        /// Chooses which box Shown focuses: Qnty focuses quantity, and any other value focuses
        /// price.
        /// </summary>
        public OperType operType = OperType.Qnty;
        /// <summary>
        /// QtyResult and PriceResult are parsed from the boxes at the start of each save attempt,
        /// so they hold the last attempted values even when that save is rejected; read them only
        /// after DialogResult.Yes.
        /// </summary>
        public decimal QtyResult = 0;
        public decimal PriceResult = 0;

        /// <summary>
        /// 商品档案
        /// </summary>
        private bi_item item = null;
        /// <summary>
        /// Unit type passed on to the BizPrice check on save; the Load branch reads item.unit_type
        /// instead.
        /// </summary>
        private string untype = string.Empty;
        /// <summary>
        /// Starting values from the no-item constructor; Load shows each one only when it is
        /// greater than zero.
        /// </summary>
        private decimal qty = 0;
        private decimal price = 0;
        /// <summary>
        /// A non-empty sheet number turns on the A9 authorization step in btnSave_Click.
        /// </summary>
        private string sheet_no = string.Empty;
        /// <summary>
        /// Assigned only when the A9 check runs; it stays false when there is no item, no sheet
        /// number or a zero old price.
        /// </summary>
        public bool authA9Passed = false;

        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this.Handle);
        }

        /// <summary>
        /// 零售用
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="_sheetNo"></param>
        /// <param name="_item"></param>
        /// <param name="_untype"></param>
        public FrmItemEditNew(OperType operType
            , string _sheetNo
            , bi_item _item = null
            , string _untype = "")
            : this(operType, _item, _untype)
        {
            // Assigned after the chained constructors have run, so the controls already exist at
            // this point.
            this.sheet_no = _sheetNo;

        }

        public FrmItemEditNew(OperType operType
            , bi_item _item = null
            , string _untype = ""):this()
        {
            this.operType = operType;
            this.item = _item;
            this.untype = _untype;
        }

        public FrmItemEditNew(OperType operType, decimal _qty, decimal _price):this()
        {
            this.operType = operType;
            this.qty = _qty;
            this.price = _price;
        }
        /// <summary>
        /// Every other constructor chains here, so InitializeComponent runs before any field is
        /// assigned.
        /// </summary>
        public FrmItemEditNew()
        {
            InitializeComponent();
        }

        private void FrmItemEditNew_Load(object sender, EventArgs e)
        {
            // With an item, only the price box is filled: from big_saleprc when unit_type is "B",
            // otherwise from sale_prc. The quantity box keeps its designer value "0".
            if (this.item != null)
            {
                if (this.item.unit_type == "B")
                {
                    txtPrice.Text = this.item.big_saleprc.ToStringEx();
                }
                else
                {
                    txtPrice.Text = this.item.sale_prc.ToStringEx();
                }
            }
            else if (this.qty > 0 && this.price > 0)
            {
                txtPrice.Text = this.price.ToStringEx();
                txtQty.Text = this.qty.ToStringEx();
            }
            else if (this.qty > 0)
            {
                txtQty.Text = this.qty.ToStringEx();
                txtPrice.Text = "0";
            }
            else if (this.price > 0)
            {
                txtQty.Text = "0";
                txtPrice.Text = this.price.ToStringEx();
            }
            else
            {
                txtPrice.Text = "0";
                txtQty.Text = "0";
            }
        }

        private void FrmItemEditNew_Shown(object sender, EventArgs e)
        {
            if (this.operType == OperType.Qnty)
            {
                txtQty.Focus();
                txtQty.SelectAll();
            }
            else
            {
                txtPrice.Focus();
                txtPrice.SelectAll();
            }
        }

        private void FrmItemEditNew_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                txtQty.Focus();
                txtQty.SelectAll();
            }
            else if (e.KeyCode == Keys.F3)
            {
                txtPrice.Focus();
                txtPrice.SelectAll();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape and Return reuse the button handlers with null arguments; neither handler
                // reads its arguments.
                this.bntCancel_Click(null,null);
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.btnSave_Click(null, null);
            }

        }

        private void bntCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.QtyResult = txtQty.Text.TryDecimal();
            this.PriceResult = txtPrice.Text.TryDecimal();
            // A negative value leaves the dialog open and shows no message.
            if (this.QtyResult < 0 || this.PriceResult < 0)
            {
                return;
            }
            if (this.item != null)
            {
                Model.SalePriceRet sPrc = new SalePriceRet();
                decimal newSale = Utils.ToDecimal(txtPrice.Text);
                decimal newQty = Utils.ToDecimal(txtQty.Text);

                if (!string.IsNullOrEmpty(this.sheet_no))
                {
                    decimal oldSale = item.unit_type == "B" ? item.big_saleprc : item.sale_prc;
                    // A zero old price skips authorization, which also avoids a division by zero.
                    // Example: old price 20 and new price 15 give dis = 15 / 20 * 100 = 75, the
                    // new price as a percentage of the old, which is passed to AuthOper.Authorized
                    // under code A9.
                    if (oldSale != 0)
                    {
                        decimal dis = newSale / oldSale * 100;
                        authA9Passed = AuthOper.Authorized("A9", dis, this.sheet_no, item.item_id.ToStringEx());
                        if (!authA9Passed)
                            return;
                    }

                }

                sPrc.Price = newSale;

                // dr stays None when both values are at most 100000, so the No check below passes
                // without a prompt.
                DialogResult dr = DialogResult.None;

                if (newSale > 100000 || newQty > 100000)
                    dr = MessageBoxEx.Show(this, string.Format("输入数字大于10W是否继续？ "), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                if (dr == DialogResult.No)
                    return;

                // A failed result blocks the save only for item_flag 01 or 03. For those flags, a
                // message on a passing result becomes a yes/no question. Other flags ignore the
                // result.
                Result result = BLL.BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc, this.untype, sPrc, newSale);
                if (!result.bResult && (item.item_flag == "01" || item.item_flag == "03"))
                {
                    MessageBoxEx.Show(result.errMsg, "", false);
                    return;
                }
                if (!string.IsNullOrEmpty(result.errMsg) && (item.item_flag == "01" || item.item_flag == "03"))
                {
                    DialogResult dr2 = MessageBoxEx.Show(this, result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (dr2 == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

            }
            // Reached directly when no item was given, so dialogs with only quantity and price
            // skip every check except the negative one.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Acts only on the focused box; if neither box has focus, the click does nothing.
            if (txtQty.Focused)
            {
                if (txtQty.Text.Length > 0) 
                txtQty.Text = this.txtQty.Text.Substring(0, this.txtQty.Text.Length - 1);
                //光标设置于最后
                txtQty.SelectionStart = txtQty.Text.Length;
            }
            else if (txtPrice.Focused)
            {
                if (txtPrice.Text.Length > 0) 
                txtPrice.Text = this.txtPrice.Text.Substring(0, this.txtPrice.Text.Length - 1);
                //光标设置于最后
                txtPrice.SelectionStart = txtPrice.Text.Length;
            }
        }

        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            // A double-click resets the focused box to "0" instead of removing one character.
            if (txtQty.Focused)
            {
                txtQty.Text = "0";
            }
            else if (txtPrice.Focused)
            {
                txtPrice.Text = "0";
            }
        }
        private void FrmItemEditNew_Activated(object sender, EventArgs e)
        {
            // Gives the on-screen keys a target, since btnSender and btnDel only act on a focused
            // box.
            if (!txtQty.Focused && !txtPrice.Focused)
            {
                txtQty.Focus();
                txtQty.SelectAll();
            }
        }

        /// <summary>
        /// Each flag stays true until the first key for its box. The first on-screen key therefore
        /// replaces the prefilled text instead of appending to it: a prefilled "0" followed by key
        /// 5 gives "5", not "05".
        /// </summary>
        private bool isQtyFirst = true;
        private bool isPriceFirst = true;

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            int code = (int)e.KeyChar;
            //输入小数点(46)时，如果txtQty.Text.IndexOf(".")>-1，说明已存在一个小数点了，所以不能再添加小数点了
            if (code == 46 && txtQty.Text.IndexOf(".") > -1) e.Handled = true;
            //48-57是整数0-9，46是小数点，8是backspace
            if (code != 46 && (code < 48 || code > 57) && code != 8)
            {
                //除数字退格键小数点，其它的拒绝处理
                e.Handled = true;
            }
            //其它情况交给系统处理
            base.OnKeyPress(e);
            // A physical key also clears the flag, so on-screen keys pressed after typing append.
            isQtyFirst = false;
        }

        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            int code = (int)e.KeyChar;
            //输入小数点(46)时，如果txtPrice.Text.IndexOf(".")>-1，说明已存在一个小数点了，所以不能再添加小数点了
            if (code == 46 && txtPrice.Text.IndexOf(".") > -1) e.Handled = true;
            //48-57是整数0-9，46是小数点，8是backspace
            if (code != 46 && (code < 48 || code > 57) && code != 8)
            {
                //除数字退格键小数点，其它的拒绝处理
                e.Handled = true;
            }
            //其它情况交给系统处理
            base.OnKeyPress(e);
            isPriceFirst = false;
        }

        private void txtQty_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in either box saves directly, without going through the form's KeyDown
            // handler.
            if (e.KeyCode == Keys.Return)
            {
                this.btnSave_Click(sender, e);
            }
        }

        private void txtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnSave_Click(sender, e);
            }
        }

        private void btnSender(object sender,EventArgs e)
        {
            if (txtQty.Focused)
            {
                // The appended text is the button's ButtonText, not its Text or Tag, so the
                // ButtonText set in InitializeComponent decides what each key enters; the "00" key
                // appends two characters at once.
                string _key = ((Bntex)sender).ButtonText;
                // A second decimal point is ignored, matching the KeyPress filter for physical
                // keys.
                if (_key == "." && txtQty.Text.IndexOf(".") > -1) return;
                // Text is replaced or appended without a length check here; MaxLength 12 on the
                // boxes does not limit changes made in code.
                if (isQtyFirst)
                    txtQty.Text = _key;
                else 
                    txtQty.Text = this.txtQty.Text + _key;

                // Moves the caret to the end so that later typing continues after the appended
                // key.
                txtQty.SelectionStart = this.txtQty.Text.Length;
                isQtyFirst = false;
            }
            else if (txtPrice.Focused)
            {
                string _key = ((Bntex)sender).ButtonText;
                if (_key == "." && this.txtPrice.Text.IndexOf(".") > -1) return;
                if (isPriceFirst)
                    txtPrice.Text = _key;
                else
                    txtPrice.Text = this.txtPrice.Text + _key;
                txtPrice.SelectionStart = this.txtPrice.Text.Length;
                isPriceFirst = false;
            }
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the PanelLine and TextBoxEx instances created with it, so they are
            // disposed together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds the layout and wires the event handlers: the digit, "." and "00" buttons go to
        /// btnSender, and the form's load, shown, activated and key events go to the methods above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtQty = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtPrice = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bntCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSave = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt0 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt9 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt8 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt7 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt6 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt4 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel1.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(350, 22);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "修改数量和价格";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.panelLine1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(321, 53);
            this.panel1.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(14, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 15;
            this.label1.Text = "数量：";
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.White;
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.txtQty);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(71, -2);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(201, 56);
            this.panelLine1.TabIndex = 16;
            // 
            // txtQty
            // 
            this.txtQty.EnterToTab = false;
            this.txtQty.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQty.HintText = "";
            this.txtQty.Location = new System.Drawing.Point(10, 11);
            this.txtQty.MaxLength = 12;
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(184, 33);
            this.txtQty.TabIndex = 14;
            this.txtQty.Text = "0";
            this.txtQty.TextHeight = 0;
            this.txtQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQty_KeyDown);
            this.txtQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQty_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(278, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 21);
            this.label2.TabIndex = 17;
            this.label2.Text = "F2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.panelLine2);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(12, 102);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(321, 53);
            this.panel2.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(278, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 21);
            this.label3.TabIndex = 17;
            this.label3.Text = "F3";
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.White;
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.txtPrice);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.GotColor = System.Drawing.Color.White;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(71, -2);
            this.panelLine2.LostColor = System.Drawing.Color.White;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(201, 56);
            this.panelLine2.TabIndex = 16;
            // 
            // txtPrice
            // 
            this.txtPrice.EnterToTab = false;
            this.txtPrice.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPrice.HintText = "";
            this.txtPrice.Location = new System.Drawing.Point(10, 11);
            this.txtPrice.MaxLength = 12;
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(184, 33);
            this.txtPrice.TabIndex = 14;
            this.txtPrice.Text = "0";
            this.txtPrice.TextHeight = 0;
            this.txtPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPrice_KeyDown);
            this.txtPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(14, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 21);
            this.label4.TabIndex = 15;
            this.label4.Text = "价格：";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.bntCancel);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Controls.Add(this.btnDel);
            this.panel3.Controls.Add(this.bntex2);
            this.panel3.Controls.Add(this.bntex1);
            this.panel3.Controls.Add(this.bnt0);
            this.panel3.Controls.Add(this.bnt9);
            this.panel3.Controls.Add(this.bnt8);
            this.panel3.Controls.Add(this.bnt7);
            this.panel3.Controls.Add(this.bnt6);
            this.panel3.Controls.Add(this.bnt5);
            this.panel3.Controls.Add(this.bnt4);
            this.panel3.Controls.Add(this.bnt3);
            this.panel3.Controls.Add(this.bnt2);
            this.panel3.Controls.Add(this.bnt1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 156);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(350, 290);
            this.panel3.TabIndex = 17;
            // 
            // bntCancel
            // 
            this.bntCancel.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bntCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.bntCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.bntCancel.ButtonText = "取消";
            this.bntCancel.CornerRadius = 8;
            this.bntCancel.EnterColor = System.Drawing.Color.Green;
            this.bntCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.bntCancel.Grp = 2;
            this.bntCancel.HotKey = "";
            this.bntCancel.IsPay = "0";
            this.bntCancel.Location = new System.Drawing.Point(258, 84);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(74, 57);
            this.bntCancel.TabIndex = 40;
            this.bntCancel.TabStop = false;
            this.bntCancel.Tag = "Esc";
            this.bntCancel.Text = "+";
            this.bntCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnSave.ButtonText = "确定";
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = System.Drawing.Color.Green;
            this.btnSave.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new System.Drawing.Point(258, 150);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(74, 130);
            this.btnSave.TabIndex = 39;
            this.btnSave.TabStop = false;
            this.btnSave.Tag = "{Enter}";
            this.btnSave.Text = "Enter";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.Transparent;
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnDel.ButtonText = "退格";
            this.btnDel.CornerRadius = 8;
            this.btnDel.EnterColor = System.Drawing.Color.Green;
            this.btnDel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnDel.Grp = 2;
            this.btnDel.HotKey = "";
            this.btnDel.IsPay = "0";
            this.btnDel.Location = new System.Drawing.Point(258, 10);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(74, 60);
            this.btnDel.TabIndex = 38;
            this.btnDel.TabStop = false;
            this.btnDel.Text = "+";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.DoubleClick += new System.EventHandler(this.btnDel_DoubleClick);
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex2.ButtonText = "00";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.Black;
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(175, 223);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(74, 57);
            this.bntex2.TabIndex = 36;
            this.bntex2.TabStop = false;
            this.bntex2.Tag = "00";
            this.bntex2.Text = "Del";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.btnSender);
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex1.ButtonText = ".";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.Black;
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(92, 223);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(74, 57);
            this.bntex1.TabIndex = 35;
            this.bntex1.TabStop = false;
            this.bntex1.Tag = ".";
            this.bntex1.Text = ".";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt0
            // 
            this.bnt0.BorderColor = System.Drawing.Color.Transparent;
            this.bnt0.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt0.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt0.ButtonText = "0";
            this.bnt0.CornerRadius = 8;
            this.bnt0.EnterColor = System.Drawing.Color.Green;
            this.bnt0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.ForeColor = System.Drawing.Color.Black;
            this.bnt0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt0.Grp = 2;
            this.bnt0.HotKey = "";
            this.bnt0.IsPay = "0";
            this.bnt0.Location = new System.Drawing.Point(9, 220);
            this.bnt0.Name = "bnt0";
            this.bnt0.Size = new System.Drawing.Size(74, 60);
            this.bnt0.TabIndex = 34;
            this.bnt0.TabStop = false;
            this.bnt0.Tag = "0";
            this.bnt0.Text = "0";
            this.bnt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt0.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt9
            // 
            this.bnt9.BorderColor = System.Drawing.Color.Transparent;
            this.bnt9.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt9.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt9.ButtonText = "3";
            this.bnt9.CornerRadius = 8;
            this.bnt9.EnterColor = System.Drawing.Color.Green;
            this.bnt9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.ForeColor = System.Drawing.Color.Black;
            this.bnt9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt9.Grp = 2;
            this.bnt9.HotKey = "";
            this.bnt9.IsPay = "0";
            this.bnt9.Location = new System.Drawing.Point(175, 153);
            this.bnt9.Name = "bnt9";
            this.bnt9.Size = new System.Drawing.Size(74, 57);
            this.bnt9.TabIndex = 33;
            this.bnt9.TabStop = false;
            this.bnt9.Tag = "3";
            this.bnt9.Text = "9";
            this.bnt9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt9.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt8
            // 
            this.bnt8.BorderColor = System.Drawing.Color.Transparent;
            this.bnt8.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt8.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt8.ButtonText = "2";
            this.bnt8.CornerRadius = 8;
            this.bnt8.EnterColor = System.Drawing.Color.Green;
            this.bnt8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.ForeColor = System.Drawing.Color.Black;
            this.bnt8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt8.Grp = 2;
            this.bnt8.HotKey = "";
            this.bnt8.IsPay = "0";
            this.bnt8.Location = new System.Drawing.Point(92, 153);
            this.bnt8.Name = "bnt8";
            this.bnt8.Size = new System.Drawing.Size(74, 57);
            this.bnt8.TabIndex = 32;
            this.bnt8.TabStop = false;
            this.bnt8.Tag = "2";
            this.bnt8.Text = "8";
            this.bnt8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt8.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt7
            // 
            this.bnt7.BorderColor = System.Drawing.Color.Transparent;
            this.bnt7.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt7.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt7.ButtonText = "1";
            this.bnt7.CornerRadius = 8;
            this.bnt7.EnterColor = System.Drawing.Color.Green;
            this.bnt7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.ForeColor = System.Drawing.Color.Black;
            this.bnt7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.Grp = 2;
            this.bnt7.HotKey = "";
            this.bnt7.IsPay = "0";
            this.bnt7.Location = new System.Drawing.Point(9, 150);
            this.bnt7.Name = "bnt7";
            this.bnt7.Size = new System.Drawing.Size(74, 60);
            this.bnt7.TabIndex = 31;
            this.bnt7.TabStop = false;
            this.bnt7.Tag = "1";
            this.bnt7.Text = "7";
            this.bnt7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt7.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt6
            // 
            this.bnt6.BorderColor = System.Drawing.Color.Transparent;
            this.bnt6.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt6.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt6.ButtonText = "6";
            this.bnt6.CornerRadius = 8;
            this.bnt6.EnterColor = System.Drawing.Color.Green;
            this.bnt6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.ForeColor = System.Drawing.Color.Black;
            this.bnt6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt6.Grp = 2;
            this.bnt6.HotKey = "";
            this.bnt6.IsPay = "0";
            this.bnt6.Location = new System.Drawing.Point(175, 83);
            this.bnt6.Name = "bnt6";
            this.bnt6.Size = new System.Drawing.Size(74, 57);
            this.bnt6.TabIndex = 30;
            this.bnt6.TabStop = false;
            this.bnt6.Tag = "6";
            this.bnt6.Text = "6";
            this.bnt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt6.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt5
            // 
            this.bnt5.BorderColor = System.Drawing.Color.Transparent;
            this.bnt5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt5.ButtonText = "5";
            this.bnt5.CornerRadius = 8;
            this.bnt5.EnterColor = System.Drawing.Color.Green;
            this.bnt5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.ForeColor = System.Drawing.Color.Black;
            this.bnt5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt5.Grp = 2;
            this.bnt5.HotKey = "";
            this.bnt5.IsPay = "0";
            this.bnt5.Location = new System.Drawing.Point(92, 83);
            this.bnt5.Name = "bnt5";
            this.bnt5.Size = new System.Drawing.Size(74, 57);
            this.bnt5.TabIndex = 29;
            this.bnt5.TabStop = false;
            this.bnt5.Tag = "5";
            this.bnt5.Text = "5";
            this.bnt5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt5.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt4
            // 
            this.bnt4.BorderColor = System.Drawing.Color.Transparent;
            this.bnt4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt4.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt4.ButtonText = "4";
            this.bnt4.CornerRadius = 8;
            this.bnt4.EnterColor = System.Drawing.Color.Green;
            this.bnt4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.ForeColor = System.Drawing.Color.Black;
            this.bnt4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt4.Grp = 2;
            this.bnt4.HotKey = "";
            this.bnt4.IsPay = "0";
            this.bnt4.Location = new System.Drawing.Point(9, 80);
            this.bnt4.Name = "bnt4";
            this.bnt4.Size = new System.Drawing.Size(74, 60);
            this.bnt4.TabIndex = 28;
            this.bnt4.TabStop = false;
            this.bnt4.Tag = "4";
            this.bnt4.Text = "4";
            this.bnt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt4.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt3
            // 
            this.bnt3.BorderColor = System.Drawing.Color.Transparent;
            this.bnt3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt3.ButtonText = "9";
            this.bnt3.CornerRadius = 8;
            this.bnt3.EnterColor = System.Drawing.Color.Green;
            this.bnt3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.ForeColor = System.Drawing.Color.Black;
            this.bnt3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt3.Grp = 2;
            this.bnt3.HotKey = "";
            this.bnt3.IsPay = "0";
            this.bnt3.Location = new System.Drawing.Point(175, 10);
            this.bnt3.Name = "bnt3";
            this.bnt3.Size = new System.Drawing.Size(74, 60);
            this.bnt3.TabIndex = 27;
            this.bnt3.TabStop = false;
            this.bnt3.Tag = "9";
            this.bnt3.Text = "3";
            this.bnt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt3.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt2
            // 
            this.bnt2.BorderColor = System.Drawing.Color.Transparent;
            this.bnt2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt2.ButtonText = "8";
            this.bnt2.CornerRadius = 8;
            this.bnt2.EnterColor = System.Drawing.Color.Green;
            this.bnt2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.ForeColor = System.Drawing.Color.Black;
            this.bnt2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt2.Grp = 2;
            this.bnt2.HotKey = "";
            this.bnt2.IsPay = "0";
            this.bnt2.Location = new System.Drawing.Point(92, 10);
            this.bnt2.Name = "bnt2";
            this.bnt2.Size = new System.Drawing.Size(74, 60);
            this.bnt2.TabIndex = 26;
            this.bnt2.TabStop = false;
            this.bnt2.Tag = "8";
            this.bnt2.Text = "2";
            this.bnt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt2.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt1
            // 
            this.bnt1.BorderColor = System.Drawing.Color.Transparent;
            this.bnt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt1.ButtonText = "7";
            this.bnt1.CornerRadius = 8;
            this.bnt1.EnterColor = System.Drawing.Color.Green;
            this.bnt1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.ForeColor = System.Drawing.Color.Black;
            this.bnt1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt1.Grp = 2;
            this.bnt1.HotKey = "";
            this.bnt1.IsPay = "0";
            this.bnt1.Location = new System.Drawing.Point(9, 10);
            this.bnt1.Name = "bnt1";
            this.bnt1.Size = new System.Drawing.Size(74, 60);
            this.bnt1.TabIndex = 25;
            this.bnt1.TabStop = false;
            this.bnt1.Tag = "7";
            this.bnt1.Text = "1";
            this.bnt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt1.Click += new System.EventHandler(this.btnSender);
            // 
            // FrmItemEditNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 446);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmItemEditNew";
            this.Text = "FrmItemEditNew";
            this.Activated += new System.EventHandler(this.FrmItemEditNew_Activated);
            this.Load += new System.EventHandler(this.FrmItemEditNew_Load);
            this.Shown += new System.EventHandler(this.FrmItemEditNew_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemEditNew_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQty;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtPrice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSave;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDel;
        /// <summary>
        /// Its ButtonText "00" is what btnSender appends when this button is pressed.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt0;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt9;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt8;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt7;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt6;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt5;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt4;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt3;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt2;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt1;
    }
}
