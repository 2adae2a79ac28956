/*
 * Shows a numeric keypad dialog for entering one value, with a title chosen by the operation type,
 * and returns the parsed number in Result with DialogResult Yes, or No on cancel. Keypad buttons
 * and the keyboard both edit one text box, and isFirst lets the first keypad press replace the
 * preset "0". When items and a sheet number are given, saving first asks for role "A9"
 * authorization using each item's ratio of new price to sale price. It then asks for confirmation
 * above 100000 and checks every item against its purchase price before closing.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 多商品修改
    /// </summary>
    public class FrmItemMoreEdit : FrmBase
    {
        /// <summary>
        /// Only picks the title text in Load; Save handles every operation type the same way.
        /// </summary>
        public OperType operType = OperType.Qnty;
        public decimal Result = 0;
        /// <summary>
        /// Items whose price is being changed; when it is null or empty, Save skips authorization
        /// and price checks and closes after parsing.
        /// </summary>
        List<bi_item> itemLst = null;
        string sheet_no = string.Empty;

        public FrmItemMoreEdit(OperType operType, string _sheetNo, List<bi_item> _itemLst = null)
        {
            this.operType = operType;
            this.itemLst = _itemLst;
            this.sheet_no = _sheetNo;
            InitializeComponent();
        }

        private void FrmItemMoreEdit_Load(object sender, EventArgs e)
        {
            switch (operType)
            {
                case OperType.Qnty:
                    {
                        lblTitle.Text = "修改数量";
                        break;
                    }
                case OperType.Price:
                    {
                        lblTitle.Text = "修改价格";
                        break;
                    }
                case OperType.inPrice:
                    {
                        lblTitle.Text = "输入价格";
                        break;
                    }
                case OperType.MLAmt:
                    {
                        lblTitle.Text = "抹零金额";
                        break;
                    }
                case OperType.InAmt:
                    {
                        lblTitle.Text = "输入金额";
                        break;
                    }
                case OperType.Weight:
                    {
                        lblTitle.Text = "输入重量";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            txtPirce.Text = "0";
        }

        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(Handle);
        }

        private void bntCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Set to false by the first keypad press or key press, after which keypad digits append
        /// instead of replacing.
        /// </summary>
        bool isFirst = true;

        private void btnSender(object sender, EventArgs e)
        {
            // Appends the button's ButtonText, which is not always the same as its Text or Tag, so
            // the digit added is the one set in ButtonText.
            string bntNo = ((Bntex)sender).ButtonText;
            // A second decimal point is ignored.
            if (bntNo == "." && txtPirce.Text.IndexOf(".") > -1)
            {
                return;
            }
            if (isFirst)
            {
                txtPirce.Text = bntNo;
            }
            else
            {
                txtPirce.Text = txtPirce.Text + bntNo;
            }
            this.txtPirce.SelectionStart = this.txtPirce.Text.Length;
            isFirst = false;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Result is assigned before any check, so it holds the parsed value even when Save
            // returns without closing; a negative value keeps the dialog open.
            Result = UtilityHandler.TryDecimal(txtPirce.Text);

            if (Result < 0) return;

            //增加指定单品改价权限
            if (itemLst?.Count > 0)
            {
                decimal changPrice = Utils.ToDecimal(txtPirce.Text);

                List<MoreItemChgPri> MorechgPriLst = new List<MoreItemChgPri>();
                MorechgPriLst.Clear();

                foreach (bi_item item in this.itemLst)
                {
                    // With no sheet number every item is skipped, so no authorization entries are
                    // built and the authorization step is not run.
                    if (string.IsNullOrEmpty(this.sheet_no)) continue;

                    //所有改价取原销价算            
                    decimal salePrice = item.unit_type == "B" ? item.big_saleprc : item.sale_prc;
                    // Items with a zero sale price are left out, which avoids dividing by zero.
                    if (salePrice != 0)
                    {
                        // The rate is a percentage of the sale price, for example a new price of 8
                        // on a sale price of 10 gives 80.
                        decimal disRate = (changPrice / salePrice) * 100;

                        MorechgPriLst.Add(new MoreItemChgPri()
                        {
                            roleTag = "A9",  //多商品改价
                            disRate = disRate,
                            sheet_no = this.sheet_no,
                            item_id = item.item_id.ToStringEx()
                        });
                    }
                }

                if (MorechgPriLst?.Count > 0)
                {
                    // Kept in the public field so the caller can read it; it stays false when no
                    // entries were built.
                    authA9Passed = AuthOper.Authorized(MorechgPriLst);
                    if (!authA9Passed) return;
                }


                SalePriceRet priceRet = new SalePriceRet();
                priceRet.Price = changPrice;

                System.Windows.Forms.DialogResult isSgin = System.Windows.Forms.DialogResult.None;
                // isSgin stays None at 100000 or below, so only an explicit No at this prompt
                // stops the save.
                if (changPrice > 100000)
                    isSgin = MessageBoxEx.Show(this, string.Format("输入数字大于10W是否继续？ "), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (isSgin == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                bool bret = false;
                string returnMsg = string.Empty;
                string adviceMsg = string.Empty;
                Result ret = null;
                // The first item with flag "01" or "03" that either fails or returns a message
                // ends the loop; items with other flags never stop it.
                foreach (bi_item dt in itemLst)
                {
                    ret = MILELOR.Cloud.POS.BLL.BizPrice.SalePriceLessInPrice(dt.item_id, dt.in_prc, string.Empty,
                        priceRet,
                        changPrice); //库存进价

                    //有禁售限制 直接返回
                    if (!ret.bResult && (dt.item_flag == "01" || dt.item_flag == "03"))
                    {
                        returnMsg = "[" + dt.item_name + "]" + ret.errMsg;
                        bret = true;
                        break;
                    }
                    //亏本警告提示
                    if (!string.IsNullOrEmpty(ret.errMsg) && (dt.item_flag == "01" || dt.item_flag == "03"))
                    {
                        adviceMsg = "[" + dt.item_name + "]" + ret.errMsg;
                        bret = true;
                        break;
                    }
                }

                // A failed check blocks the save with a message, while a message on a passing
                // check only asks the user whether to continue.
                if (bret)
                {
                    returnMsg = string.IsNullOrEmpty(returnMsg) ? "" : returnMsg.Trim();
                    if (returnMsg != "")
                    {
                        MessageBoxEx.Show(returnMsg);
                        return;
                    }
                    adviceMsg = string.IsNullOrEmpty(adviceMsg) ? "" : adviceMsg.Trim();
                    if (adviceMsg != "")
                    {
                        System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, adviceMsg,
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                }
            }
            // Reached directly when there is no item list, so the value is accepted after the
            // negative check alone.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void btnDel_Click(object sender, System.EventArgs e)
        {
            // Removes the last character; on empty text nothing changes.
            if (txtPirce.Text.Length > 0) txtPirce.Text = txtPirce.Text.Substring(0, txtPirce.Text.Length - 1);
            this.txtPirce.SelectionStart = this.txtPirce.Text.Length;
        }

        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            // isFirst is not reset here, so a following keypad press appends after this "0".
            txtPirce.Text = "0";
        }

        private void txtPirce_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter goes through the same checks as the save button.
                btnSave_Click(sender, e);
            }
        }

        private void txtPirce_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digit codes 48 to 57, 46 for the decimal point (only once) and 8 for
            // backspace; every other character is suppressed.
            int b = e.KeyChar;
            if (b == 46 && txtPirce.Text.IndexOf(".") > -1) e.Handled = true;

            if ((b < 48 || b > 57) && b != 46 && b != 8)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
            // Typing on the keyboard also ends the replace-on-first-press behaviour of the keypad.
            isFirst = false;
        }

        private void FrmItemMoreEdit_Shown(object sender, EventArgs e)
        {
            this.txtPirce.Focus();
            // Selecting the preset "0" lets the first typed key replace it.
            this.txtPirce.SelectAll();
        }

        /// <summary>
        /// Result of the most recent "A9" authorization in Save, read by the caller.
        /// </summary>
        public bool authA9Passed = false;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, limits input to 12 characters, sets the form Tag to "A9" and connects
        /// the twelve keypad buttons, including "." and "00", to btnSender.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtPirce = new TextBoxEx(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelLine1 = new PanelLine(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.bntCancel = new Bntex();
            this.btnSave = new Bntex();
            this.btnDel = new Bntex();
            this.bntex2 = new Bntex();
            this.bntex1 = new Bntex();
            this.bnt0 = new Bntex();
            this.bnt9 = new Bntex();
            this.bnt8 = new Bntex();
            this.bnt7 = new Bntex();
            this.bnt6 = new Bntex();
            this.bnt5 = new Bntex();
            this.bnt4 = new Bntex();
            this.bnt3 = new Bntex();
            this.bnt2 = new Bntex();
            this.bnt1 = new Bntex();
            this.panelLine1.SuspendLayout();
            this.panel1.SuspendLayout();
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
            // txtPirce
            // 
            this.txtPirce.EnterToTab = false;
            this.txtPirce.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPirce.HintText = "";
            this.txtPirce.Location = new System.Drawing.Point(10, 11);
            this.txtPirce.MaxLength = 12;
            this.txtPirce.Name = "txtPirce";
            this.txtPirce.Size = new System.Drawing.Size(313, 33);
            this.txtPirce.TabIndex = 14;
            this.txtPirce.Text = "0";
            this.txtPirce.TextHeight = 0;
            this.txtPirce.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPirce_KeyDown);
            this.txtPirce.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPirce_KeyPress);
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
            this.lblTitle.TabIndex = 15;
            this.lblTitle.Text = "修改价格";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.White;
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.txtPirce);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(12, 36);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(326, 56);
            this.panelLine1.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bntCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnDel);
            this.panel1.Controls.Add(this.bntex2);
            this.panel1.Controls.Add(this.bntex1);
            this.panel1.Controls.Add(this.bnt0);
            this.panel1.Controls.Add(this.bnt9);
            this.panel1.Controls.Add(this.bnt8);
            this.panel1.Controls.Add(this.bnt7);
            this.panel1.Controls.Add(this.bnt6);
            this.panel1.Controls.Add(this.bnt5);
            this.panel1.Controls.Add(this.bnt4);
            this.panel1.Controls.Add(this.bnt3);
            this.panel1.Controls.Add(this.bnt2);
            this.panel1.Controls.Add(this.bnt1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 98);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 290);
            this.panel1.TabIndex = 13;
            // 
            // bntCancel
            // 
            this.bntCancel.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancel.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bntCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.bntCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.bntCancel.ButtonText = "取消";
            this.bntCancel.CardNo = null;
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
            this.btnSave.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnSave.ButtonText = "确定";
            this.btnSave.CardNo = null;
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
            this.btnDel.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnDel.ButtonText = "退格";
            this.btnDel.CardNo = null;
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
            this.bntex2.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex2.ButtonText = "00";
            this.bntex2.CardNo = null;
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
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex1.ButtonText = ".";
            this.bntex1.CardNo = null;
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
            this.bnt0.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt0.ButtonText = "0";
            this.bnt0.CardNo = null;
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
            this.bnt9.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt9.ButtonText = "3";
            this.bnt9.CardNo = null;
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
            this.bnt8.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt8.ButtonText = "2";
            this.bnt8.CardNo = null;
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
            this.bnt7.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt7.ButtonText = "1";
            this.bnt7.CardNo = null;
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
            this.bnt6.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt6.ButtonText = "6";
            this.bnt6.CardNo = null;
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
            this.bnt5.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt5.ButtonText = "5";
            this.bnt5.CardNo = null;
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
            this.bnt4.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt4.ButtonText = "4";
            this.bnt4.CardNo = null;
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
            this.bnt3.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt3.ButtonText = "9";
            this.bnt3.CardNo = null;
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
            this.bnt2.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt2.ButtonText = "8";
            this.bnt2.CardNo = null;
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
            this.bnt1.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt1.ButtonText = "7";
            this.bnt1.CardNo = null;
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
            // FrmItemMoreEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 388);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.panel1);
            this.Name = "FrmItemMoreEdit";
            this.Tag = "A9";
            this.Text = "FrmItemMoreEdit";
            this.Load += new System.EventHandler(this.FrmItemMoreEdit_Load);
            this.Shown += new System.EventHandler(this.FrmItemMoreEdit_Shown);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panel1.ResumeLayout(false);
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

        /// <summary>
        /// Designer-created controls, assigned in InitializeComponent.
        /// </summary>
        private Bntex bntCancel;
        private Bntex btnSave;
        private Bntex btnDel;
        private Bntex bntex2;
        private Bntex bntex1;
        private Bntex bnt0;
        private Bntex bnt9;
        private Bntex bnt8;
        private Bntex bnt7;
        private Bntex bnt6;
        private Bntex bnt5;
        private Bntex bnt4;
        private Bntex bnt3;
        private Bntex bnt2;
        private Bntex bnt1;
        private TextBoxEx txtPirce;
        private System.Windows.Forms.Label lblTitle;
        private PanelLine panelLine1;
        private System.Windows.Forms.Panel panel1;
    }
}
