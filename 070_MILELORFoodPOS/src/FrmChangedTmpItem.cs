/*
 * Shows a dialog for renaming an item and changing its quantity, unit price and unit, and hands
 * the edited values back through public properties with DialogResult.Yes. The constructor stores
 * the incoming values. Load copies them into the text boxes and wires two on-screen keyboards
 * whose buttons inject keystrokes with SendKeys into whichever control has focus. Letter case
 * lives in IsLower and in each key's ButtonText, which CharKey_Click reads back. btnEnter_Click
 * checks the fields in order, and closing the form unhooks the keyboard handlers. Each activation
 * also tries to take the IME out of full-width mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using System.Runtime.InteropServices;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// After a confirmed close, ItemName, Qty, Pri and Unit hold the edited values; on any other
    /// close they may still hold the originals or partly edited ones.
    /// </summary>
    public class FrmChangedTmpItem : FormBase
    {
        /// <summary>
        /// Bit that OnActivated tests in the conversion mode returned by ImmGetConversionStatus.
        /// </summary>
        private const int IME_CMODE_FULLSHAPE = 0x8; //Wide-range mode. The shape of character.        
        /// <summary>
        /// Hotkey id passed to ImmSimulateHotKey by OnActivated to flip between full and half
        /// shape.
        /// </summary>
        private const int IME_CHOTKEY_SHAPE_TOGGLE = 0x11; //simulate the keystrop of wide shape

        /// <summary>
        /// 获取输入法编辑器 (IME) 窗口的句柄。
        /// </summary>
        /// <param name="hwnd">指定窗口的句柄</param>
        /// <returns></returns>
        [DllImport("imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hwnd);

        /// <summary>
        /// Releases the context taken by ImmGetContext; OnActivated calls it on every activation,
        /// whether or not the IME was open.
        /// </summary>
        [DllImport("imm32.dll")]
        private static extern bool ImmReleaseContext(IntPtr hwnd, IntPtr hIMC);

        /// <summary>
        /// 获取输入法编辑器的状态。
        /// </summary>
        /// <param name="hwnd"></param>
        /// <returns></returns>
        [DllImport("imm32.dll")]
        public static extern bool ImmGetOpenStatus(IntPtr hwnd);

        /// <summary>
        /// 设置输入法编辑器的状态。
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        [DllImport("imm32.dll")]
        public static extern bool ImmSetOpenStatus(IntPtr hwnd, bool b);

        /// <summary>
        /// 获取字符输入法状态：全角如下状态
        /// IME_CMODE_FULLSHAPE//全角
        /// IME_CMODE_ALPHA//英文
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="lpfdwConversion"></param>
        /// <param name="lpfdwSentence"></param>
        /// <returns></returns>
        [DllImport("imm32.dll")]
        public static extern bool ImmGetConversionStatus(IntPtr hwnd, ref int lpfdwConversion, ref int lpfdwSentence
);

        /// <summary>
        /// 模拟键盘按键，全角半角热键
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="IngHotKey"></param>
        /// <returns></returns>
        [DllImport("Imm32.dll", EntryPoint = "ImmSimulateHotKey")]
        public static extern Int32 ImmSimulateKotKey(IntPtr hwnd, Int32 IngHotKey);

        /// <summary>
        /// 当窗口处于激活状态时由全角切换为半角
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // The returned input context, not the window handle, is what the following status
            // calls receive.
            IntPtr ipHIme = ImmGetContext(Handle);
            if (ImmGetOpenStatus(ipHIme))
            {
                //设置字符输入法的状态
                Int32 IngConversionMode = 0;//转换方式
                Int32 IngSentenceMode = 0;//语句方式
                // Both modes start at 0, so if this call fails the full-shape test below sees no
                // bit set and nothing is toggled.
                bool i = ImmGetConversionStatus(ipHIme, ref IngConversionMode, ref IngSentenceMode); //获取各个方式状态 
                // Example: a mode of 0x9 gives 0x9 & 0x8 = 8, which is greater than 0, so the
                // shape hotkey is sent; a mode of 0x1 gives 0 and nothing is sent.
                if ((IngConversionMode & IME_CMODE_FULLSHAPE) > 0) //判断是否全角
                {
                    ImmSimulateKotKey(Handle, IME_CHOTKEY_SHAPE_TOGGLE);//切换半角
                }
            }
            ImmReleaseContext(Handle, ipHIme);
        }

        /// <summary>
        /// Constructor input, replaced by txtItemName's text only when that text is not blank.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// Replaced only by a value that parses and is greater than zero.
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// Replaced only by a value that parses and is zero or greater.
        /// </summary>
        public decimal Pri { get; set; }

        /// <summary>
        /// Always overwritten by txtUnit on confirm, even with an empty string.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// The controls already exist after InitializeComponent, but the values reach the text
        /// boxes only in Load.
        /// </summary>
        public FrmChangedTmpItem(string oldItemName, decimal qty, decimal pri, string unit)
        {
            InitializeComponent();
            ItemName = oldItemName;
            Qty = qty;
            Pri = pri;
            Unit = unit;
        }


        private void FrmChangedTmpItem_Load(object sender, EventArgs e)
        {
            RegKeyBoard();
            lblItemName.Text = ItemName;
            txtItemName.Text = ItemName;
            // decimal keeps its scale when printed, so 2.50M shows as "2.50".
            txtQty.Text = Qty.ToString();
            txtUnit.Text = Unit;
            txtPri.Text = Pri.ToString();
            // bntcaps starts with ButtonText "小写", so this call lowercases every letter key and
            // relabels the button "大写". The null arguments are fine because the handler never
            // reads them.
            bntcaps_Click(null, null);
        }

        #region 注册事件

        private void RegKeyBoard()
        {
            RegNumKey();
            RegCharKey();
        }

        private void UnRegKeyBoard()
        {
            UnRegCharKey();
            UnRegNumKey();
        }

        #region 注册字符键盘
        /// <summary>
        /// Every child of pnlChar is cast to ButtonEx, so adding any other control type here throws
        /// InvalidCastException. bntcap and bntcaps get this handler as well as their own.
        /// </summary>
        private void RegCharKey()
        {
            foreach (var c in pnlChar.Controls)
            {
                ((ButtonEx)c).Click += new EventHandler(CharKey_Click);
            }
        }

        /// <summary>
        /// Removal works because a new delegate to the same method on the same instance compares
        /// equal to the one added.
        /// </summary>
        private void UnRegCharKey()
        {
            foreach (var c in pnlChar.Controls)
            {
                ((ButtonEx)c).Click -= new EventHandler(CharKey_Click);
            }
        }

        private void CharKey_Click(object sender, EventArgs e)
        {
            // The key's ButtonText is read, not its Tag, so the symbols stored in the letter keys'
            // Tag values are not what they send.
            var ch = ((ButtonEx)sender).ButtonText.ToStringEx();
            switch (ch)
            {
                case "Del":
                    SendKeys.Send("{BACKSPACE}");
                    break;

                case "Esc":
                    Close();
                    break;

                case "Enter":
                    btnEnter_Click(null, null);
                    break;

                default:
                    // The space bar has an empty ButtonText, so it reaches this branch.
                    if (ch == "")
                    {
                        SendKeys.Send(" ");
                    }
                    else
                    {
                        // Labels longer than one character, such as "切换输入" or "小写"/"大写", send
                        // nothing here; those buttons act through their own Click handlers.
                        if (ch.Length == 1)
                        {
                            var c = ch.First();
                            if (c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z' || c >= '0' && c <= '9')//如果是字母或数字直接输入
                            {
                                SendKeys.Send(ch);
                                if (c >= 'A' && c <= 'Z')//大写补空格避免Shift和空格被误认为一起按
                                {
                                    SendKeys.Send(" ");
                                }
                            }
                            else if (c >= '!' && c <= '`')//如果是特殊符号则加上{}输入
                            {
                                SendKeys.Send("{" + ch + "}");
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 大小写
        /// </summary>
        private bool IsLower = true;

        /// <summary>
        /// 大小写转换
        /// </summary>
        private void UpLow()
        {
            // Only keys whose Text is a single letter change, and both Text and ButtonText are
            // rewritten because CharKey_Click sends ButtonText. Blank keys such as the space bar
            // are skipped. && binds tighter than ||, and the cast on the next line has already
            // succeeded, so any letter from A to Z or a to z qualifies.
            if (IsLower)
            {
                foreach (var c in pnlChar.Controls)
                {
                    var btn = (ButtonEx)c;
                    if (string.IsNullOrWhiteSpace(btn.Text))
                    {
                        continue;
                    }
                    else if (btn.Text.Length == 1)
                    {
                        var ch = btn.Text.First();
                        if (c is ButtonEx && ch >= 'A' && ch <= 'Z' || ch >= 'a' && ch <= 'z')
                        {
                            btn.ButtonText = btn.Text.ToLower();
                            btn.Text = btn.Text.ToLower();
                        }
                    }
                }
            }
            else
            {
                foreach (var c in pnlChar.Controls)
                {
                    var btn = (ButtonEx)c;
                    if (string.IsNullOrWhiteSpace(btn.Text))
                    {
                        continue;
                    }
                    else if (btn.Text.Length == 1)
                    {
                        var ch = btn.Text.First();
                        if (c is ButtonEx && ch >= 'A' && ch <= 'Z' || ch >= 'a' && ch <= 'z')
                        {
                            btn.ButtonText = btn.Text.ToUpper();
                            btn.Text = btn.Text.ToUpper();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The button's label names the mode a click switches to: "小写" sets lowercase and relabels
        /// it "大写", and the reverse. Any other label does nothing. This handler is attached in
        /// InitializeComponent, so it runs before CharKey_Click, which sends nothing for a
        /// two-character label.
        /// </summary>
        private void bntcaps_Click(object sender, EventArgs e)
        {
            if (bntcaps.ButtonText == "小写")
            {
                IsLower = true;
                UpLow();
                bntcaps.Text = bntcaps.ButtonText = "大写";
            }
            else if (bntcaps.ButtonText == "大写")
            {
                IsLower = false;
                UpLow();
                bntcaps.Text = bntcaps.ButtonText = "小写";
            }
        }

        #endregion 注册字符键盘

        #region 注册数字键盘
        /// <summary>
        /// Same casting rule as RegCharKey; every child of pnlNum must be a ButtonEx.
        /// </summary>
        private void RegNumKey()
        {
            foreach (var c in pnlNum.Controls)
            {
                ((ButtonEx)c).Click += new EventHandler(NumKey_Click);
            }
        }

        private void UnRegNumKey()
        {
            foreach (var c in pnlNum.Controls)
            {
                ((ButtonEx)c).Click -= new EventHandler(NumKey_Click);
            }
        }

        private void NumKey_Click(object sender, EventArgs e)
        {
            // The number pad sends its Tag, which is a digit, "." or ",". None of these needs
            // brace escaping in SendKeys.
            var ch = ((ButtonEx)sender).Tag.ToStringEx();
            SendKeys.Send(ch);
        }

        #endregion 注册数字键盘

        #endregion

        /// <summary>
        /// No DialogResult is set here, unlike btnEnter_Click, so the caller does not see Yes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fields are checked in order (name, quantity, price), and each accepted value is written
        /// to its property at once. If a later field fails, earlier properties are already changed
        /// even though the dialog stays open without Yes.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (CheckText(txtItemName))
            {
                ItemName = txtItemName.Text;
            }
            else
            {
                // CheckText only returns false for blank text or after a logged exception, so a
                // blank name stops here with focus on the name box.
                if (string.IsNullOrWhiteSpace(txtItemName.Text))
                {
                    MessageBoxEx.Show("请输入新名称");
                    txtItemName.Focus();
                    return;
                }
            }
            if (CheckText(txtQty))
            {
                var newQty = 1M;
                // TryParse uses the current culture. Example: "3" gives Qty 3, "0" or "-2" is
                // rejected by the check below, and "abc" goes to the else branch.
                if (decimal.TryParse(txtQty.Text, out newQty))
                {
                    if (newQty <= 0)
                    {
                        MessageBoxEx.Show("请输入正确数量");
                        txtQty.Focus();
                        return;
                    }
                    Qty = newQty;
                }
                else
                {
                    MessageBoxEx.Show("请输入正确数量");
                    txtQty.Focus();
                    return;
                }
            }
            else
            {
                MessageBoxEx.Show("请输入数量");
                txtQty.Focus();
                return;
            }

            if (CheckText(txtPri))
            {
                var newPri = 0M;
                // Unlike quantity, a price of exactly 0 is accepted; only negative values are
                // rejected.
                if (decimal.TryParse(txtPri.Text, out newPri))
                {
                    if (newPri < 0)
                    {
                        MessageBoxEx.Show("单价不能小于零");
                        txtPri.Focus();
                        return;
                    }
                    Pri = newPri;
                }
                else
                {
                    MessageBoxEx.Show("请输入单价必须是数字");
                    txtPri.Focus();
                    return;
                }
            }
            else
            {
                MessageBoxEx.Show("请输入单价");
                txtPri.Focus();
                return;
            }
            Unit = txtUnit.Text;
            // Yes is set before Close, so callers reading DialogResult after the dialog closes see
            // a confirmed edit.
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// 判断文本不为空
        /// </summary>
        /// <returns>返回是否为空</returns>
        private bool CheckText(TextBox txt)
        {
            // Returns true only when the text contains a non-whitespace character. "" and "  "
            // give false, and an exception is logged and also gives false.
            bool result = false;
            try
            {
                string _text = string.IsNullOrEmpty(txt.Text) ? "" : txt.Text;

                if (_text.Trim() != "")
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Runs on every close path (cancel, Esc, or a confirmed edit) and undoes what Load's
        /// RegKeyBoard attached.
        /// </summary>
        private void FrmChangedTmpItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnRegKeyBoard();
        }

        /// <summary>
        /// Physical Enter and Escape behave like the on-screen Enter and Esc keys.
        /// </summary>
        private void FrmChangedTmpItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnEnter_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// bntcap also sits in pnlChar, so CharKey_Click fires too, but its four-character label
        /// sends nothing there.
        /// </summary>
        private void bntcap_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.StartHandInput();
        }

        #region Windows 窗体设计器生成的代码

        private IContainer components = null;

        /// <summary>
        /// The components container owns the ButtonEx and PanelEx instances built with it, so
        /// disposing it disposes them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Letter keys are created with an uppercase ButtonText and a lowercase Text until Load's
        /// call to bntcaps_Click makes them match. The quantity and price boxes turn the IME off
        /// and accept at most 10 characters. pnlTitle, btnClose and lblTitle come from FormBase.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            panel1 = new Panel();
            lblItemName = new Label();
            label1 = new Label();
            panel2 = new Panel();
            txtPri = new TextBox();
            label4 = new Label();
            txtItemName = new TextBox();
            label3 = new Label();
            panel3 = new Panel();
            txtUnit = new TextBox();
            label5 = new Label();
            txtQty = new TextBox();
            label2 = new Label();
            btnEnter = new ButtonEx(components);
            btnCancel = new ButtonEx(components);
            panel4 = new Panel();
            pnlKeyBoard = new Panel();
            pnlNum = new PanelEx(components);
            bntexdel = new ButtonEx(components);
            btn0 = new ButtonEx(components);
            btn3 = new ButtonEx(components);
            btn2 = new ButtonEx(components);
            btn1 = new ButtonEx(components);
            btn6 = new ButtonEx(components);
            btn5 = new ButtonEx(components);
            btn4 = new ButtonEx(components);
            btn9 = new ButtonEx(components);
            btn8 = new ButtonEx(components);
            btn7 = new ButtonEx(components);
            bntpoint = new ButtonEx(components);
            pnlChar = new PanelEx(components);
            bntdel = new ButtonEx(components);
            bntenter = new ButtonEx(components);
            bntspace = new ButtonEx(components);
            bntEsc = new ButtonEx(components);
            bntm = new ButtonEx(components);
            bntn = new ButtonEx(components);
            bntb = new ButtonEx(components);
            bntv = new ButtonEx(components);
            bntc = new ButtonEx(components);
            bntx = new ButtonEx(components);
            bntz = new ButtonEx(components);
            bntcap = new ButtonEx(components);
            bntcaps = new ButtonEx(components);
            bntl = new ButtonEx(components);
            bntk = new ButtonEx(components);
            bntj = new ButtonEx(components);
            bnth = new ButtonEx(components);
            bntg = new ButtonEx(components);
            bntf = new ButtonEx(components);
            bntd = new ButtonEx(components);
            bnts = new ButtonEx(components);
            bnta = new ButtonEx(components);
            bntp = new ButtonEx(components);
            bnto = new ButtonEx(components);
            bnti = new ButtonEx(components);
            bntu = new ButtonEx(components);
            bnty = new ButtonEx(components);
            bntt = new ButtonEx(components);
            bntr = new ButtonEx(components);
            bnte = new ButtonEx(components);
            bntw = new ButtonEx(components);
            bntq = new ButtonEx(components);
            pnlTitle.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)(btnEnter)).BeginInit();
            ((ISupportInitialize)(btnCancel)).BeginInit();
            panel4.SuspendLayout();
            pnlKeyBoard.SuspendLayout();
            pnlNum.SuspendLayout();
            ((ISupportInitialize)(bntexdel)).BeginInit();
            ((ISupportInitialize)(btn0)).BeginInit();
            ((ISupportInitialize)(btn3)).BeginInit();
            ((ISupportInitialize)(btn2)).BeginInit();
            ((ISupportInitialize)(btn1)).BeginInit();
            ((ISupportInitialize)(btn6)).BeginInit();
            ((ISupportInitialize)(btn5)).BeginInit();
            ((ISupportInitialize)(btn4)).BeginInit();
            ((ISupportInitialize)(btn9)).BeginInit();
            ((ISupportInitialize)(btn8)).BeginInit();
            ((ISupportInitialize)(btn7)).BeginInit();
            ((ISupportInitialize)(bntpoint)).BeginInit();
            pnlChar.SuspendLayout();
            ((ISupportInitialize)(bntdel)).BeginInit();
            ((ISupportInitialize)(bntenter)).BeginInit();
            ((ISupportInitialize)(bntspace)).BeginInit();
            ((ISupportInitialize)(bntEsc)).BeginInit();
            ((ISupportInitialize)(bntm)).BeginInit();
            ((ISupportInitialize)(bntn)).BeginInit();
            ((ISupportInitialize)(bntb)).BeginInit();
            ((ISupportInitialize)(bntv)).BeginInit();
            ((ISupportInitialize)(bntc)).BeginInit();
            ((ISupportInitialize)(bntx)).BeginInit();
            ((ISupportInitialize)(bntz)).BeginInit();
            ((ISupportInitialize)(bntcap)).BeginInit();
            ((ISupportInitialize)(bntcaps)).BeginInit();
            ((ISupportInitialize)(bntl)).BeginInit();
            ((ISupportInitialize)(bntk)).BeginInit();
            ((ISupportInitialize)(bntj)).BeginInit();
            ((ISupportInitialize)(bnth)).BeginInit();
            ((ISupportInitialize)(bntg)).BeginInit();
            ((ISupportInitialize)(bntf)).BeginInit();
            ((ISupportInitialize)(bntd)).BeginInit();
            ((ISupportInitialize)(bnts)).BeginInit();
            ((ISupportInitialize)(bnta)).BeginInit();
            ((ISupportInitialize)(bntp)).BeginInit();
            ((ISupportInitialize)(bnto)).BeginInit();
            ((ISupportInitialize)(bnti)).BeginInit();
            ((ISupportInitialize)(bntu)).BeginInit();
            ((ISupportInitialize)(bnty)).BeginInit();
            ((ISupportInitialize)(bntt)).BeginInit();
            ((ISupportInitialize)(bntr)).BeginInit();
            ((ISupportInitialize)(bnte)).BeginInit();
            ((ISupportInitialize)(bntw)).BeginInit();
            ((ISupportInitialize)(bntq)).BeginInit();
            SuspendLayout();
            // 
            // pnlTitle
            // 
            pnlTitle.Size = new Size(734, 47);
            // 
            // btnClose
            // 
            btnClose.Location = new Point(698, 0);
            // 
            // lblTitle
            // 
            lblTitle.Size = new Size(90, 25);
            lblTitle.Text = "FrmBase";
            // 
            // panel1
            // 
            panel1.Controls.Add(lblItemName);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(2, 49);
            panel1.Name = "panel1";
            panel1.Size = new Size(734, 55);
            panel1.TabIndex = 1;
            // 
            // lblItemName
            // 
            lblItemName.AutoSize = true;
            lblItemName.Font = new Font("宋体", 12F);
            lblItemName.Location = new Point(101, 25);
            lblItemName.Name = "lblItemName";
            lblItemName.Size = new Size(72, 16);
            lblItemName.TabIndex = 1;
            lblItemName.Text = "我是原名";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("宋体", 12F);
            label1.Location = new Point(39, 25);
            label1.Name = "label1";
            label1.Size = new Size(56, 16);
            label1.TabIndex = 0;
            label1.Text = "原名：";
            // 
            // panel2
            // 
            panel2.Controls.Add(txtPri);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(txtItemName);
            panel2.Controls.Add(label3);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(2, 104);
            panel2.Name = "panel2";
            panel2.Size = new Size(734, 55);
            panel2.TabIndex = 2;
            // 
            // txtPri
            // 
            txtPri.Font = new Font("宋体", 12F);
            txtPri.ImeMode = ImeMode.Off;
            txtPri.Location = new Point(436, 17);
            txtPri.MaxLength = 10;
            txtPri.Name = "txtPri";
            txtPri.Size = new Size(220, 26);
            txtPri.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("宋体", 12F);
            label4.Location = new Point(371, 22);
            label4.Name = "label4";
            label4.Size = new Size(56, 16);
            label4.TabIndex = 0;
            label4.Text = "单价：";
            // 
            // txtItemName
            // 
            txtItemName.Font = new Font("宋体", 12F);
            txtItemName.Location = new Point(104, 15);
            txtItemName.Name = "txtItemName";
            txtItemName.Size = new Size(220, 26);
            txtItemName.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("宋体", 12F);
            label3.Location = new Point(39, 20);
            label3.Name = "label3";
            label3.Size = new Size(56, 16);
            label3.TabIndex = 0;
            label3.Text = "新名：";
            // 
            // panel3
            // 
            panel3.Controls.Add(txtUnit);
            panel3.Controls.Add(label5);
            panel3.Controls.Add(txtQty);
            panel3.Controls.Add(label2);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(2, 159);
            panel3.Name = "panel3";
            panel3.Size = new Size(734, 55);
            panel3.TabIndex = 3;
            // 
            // txtUnit
            // 
            txtUnit.Font = new Font("宋体", 12F);
            txtUnit.Location = new Point(436, 20);
            txtUnit.Name = "txtUnit";
            txtUnit.Size = new Size(220, 26);
            txtUnit.TabIndex = 1;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("宋体", 12F);
            label5.Location = new Point(371, 25);
            label5.Name = "label5";
            label5.Size = new Size(56, 16);
            label5.TabIndex = 0;
            label5.Text = "单位：";
            // 
            // txtQty
            // 
            txtQty.Font = new Font("宋体", 12F);
            txtQty.ImeMode = ImeMode.Off;
            txtQty.Location = new Point(104, 15);
            txtQty.MaxLength = 10;
            txtQty.Name = "txtQty";
            txtQty.Size = new Size(220, 26);
            txtQty.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("宋体", 12F);
            label2.Location = new Point(39, 20);
            label2.Name = "label2";
            label2.Size = new Size(56, 16);
            label2.TabIndex = 0;
            label2.Text = "数量：";
            // 
            // btnEnter
            // 
            btnEnter.BorderColor = Color.FromArgb(78, 78, 78);
            btnEnter.BorderType = DockStyle.None;
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Blue;
            btnEnter.ButtonGotColor = Color.FromArgb(104, 164, 245);
            btnEnter.ButtonLostColor = Color.FromArgb(60, 125, 214);
            btnEnter.ButtonText = "确 定(Enter)";
            btnEnter.buttonValue = null;
            btnEnter.CornerRadius = 8;
            btnEnter.ForeColor = Color.FromArgb(255, 255, 255);
            btnEnter.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btnEnter.Grp = 2;
            btnEnter.Location = new Point(417, 27);
            btnEnter.Name = "btnEnter";
            btnEnter.Size = new Size(132, 50);
            btnEnter.TabIndex = 88;
            btnEnter.TabStop = false;
            btnEnter.Tag = "enter";
            btnEnter.Text = "开台";
            btnEnter.TextAlign = ContentAlignment.MiddleCenter;
            btnEnter.UseVisualStyleBackColor = true;
            btnEnter.Click += new EventHandler(btnEnter_Click);
            // 
            // btnCancel
            // 
            btnCancel.BorderColor = Color.FromArgb(78, 78, 78);
            btnCancel.BorderType = DockStyle.None;
            btnCancel.BtnStyle = ButtonEx.ButtonStyle.Orange;
            btnCancel.ButtonGotColor = Color.FromArgb(246, 188, 121);
            btnCancel.ButtonLostColor = Color.FromArgb(236, 162, 81);
            btnCancel.ButtonText = "取 消(Esc)";
            btnCancel.buttonValue = null;
            btnCancel.CornerRadius = 8;
            btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            btnCancel.ForeFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btnCancel.Grp = 2;
            btnCancel.Location = new Point(573, 27);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(132, 50);
            btnCancel.TabIndex = 92;
            btnCancel.TabStop = false;
            btnCancel.Tag = "cancel";
            btnCancel.Text = "取消";
            btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // panel4
            // 
            panel4.Controls.Add(btnCancel);
            panel4.Controls.Add(btnEnter);
            panel4.Dock = DockStyle.Bottom;
            panel4.Location = new Point(2, 459);
            panel4.Name = "panel4";
            panel4.Size = new Size(734, 100);
            panel4.TabIndex = 93;
            // 
            // pnlKeyBoard
            // 
            pnlKeyBoard.Controls.Add(pnlNum);
            pnlKeyBoard.Controls.Add(pnlChar);
            pnlKeyBoard.Dock = DockStyle.Fill;
            pnlKeyBoard.Location = new Point(2, 214);
            pnlKeyBoard.Name = "pnlKeyBoard";
            pnlKeyBoard.Size = new Size(734, 245);
            pnlKeyBoard.TabIndex = 94;
            // 
            // pnlNum
            // 
            pnlNum.BorderColor = Color.FromArgb(165, 172, 181);
            pnlNum.BorderType = DockStyle.None;
            pnlNum.Controls.Add(bntexdel);
            pnlNum.Controls.Add(btn0);
            pnlNum.Controls.Add(btn3);
            pnlNum.Controls.Add(btn2);
            pnlNum.Controls.Add(btn1);
            pnlNum.Controls.Add(btn6);
            pnlNum.Controls.Add(btn5);
            pnlNum.Controls.Add(btn4);
            pnlNum.Controls.Add(btn9);
            pnlNum.Controls.Add(btn8);
            pnlNum.Controls.Add(btn7);
            pnlNum.Controls.Add(bntpoint);
            pnlNum.Location = new Point(559, -5);
            pnlNum.Name = "pnlNum";
            pnlNum.Size = new Size(176, 254);
            pnlNum.TabIndex = 38;
            // 
            // bntexdel
            // 
            bntexdel.BorderColor = Color.FromArgb(220, 218, 218);
            bntexdel.BorderType = DockStyle.Fill;
            bntexdel.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntexdel.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntexdel.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntexdel.ButtonText = ",";
            bntexdel.buttonValue = null;
            bntexdel.CornerRadius = 8;
            bntexdel.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntexdel.ForeColor = Color.Black;
            bntexdel.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntexdel.Grp = 2;
            bntexdel.Location = new Point(119, 188);
            bntexdel.Name = "bntexdel";
            bntexdel.Size = new Size(48, 52);
            bntexdel.TabIndex = 58;
            bntexdel.TabStop = false;
            bntexdel.Tag = ",";
            bntexdel.Text = ",";
            bntexdel.TextAlign = ContentAlignment.MiddleCenter;
            bntexdel.UseVisualStyleBackColor = false;
            // 
            // btn0
            // 
            btn0.BorderColor = Color.FromArgb(220, 218, 218);
            btn0.BorderType = DockStyle.Fill;
            btn0.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn0.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn0.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn0.ButtonText = "0";
            btn0.buttonValue = null;
            btn0.CornerRadius = 8;
            btn0.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn0.ForeColor = Color.Black;
            btn0.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn0.Grp = 2;
            btn0.Location = new Point(9, 188);
            btn0.Name = "btn0";
            btn0.Size = new Size(48, 52);
            btn0.TabIndex = 57;
            btn0.TabStop = false;
            btn0.Tag = "0";
            btn0.Text = "0";
            btn0.TextAlign = ContentAlignment.MiddleCenter;
            btn0.UseVisualStyleBackColor = false;
            // 
            // btn3
            // 
            btn3.BorderColor = Color.FromArgb(220, 218, 218);
            btn3.BorderType = DockStyle.Fill;
            btn3.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn3.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn3.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn3.ButtonText = "3";
            btn3.buttonValue = null;
            btn3.CornerRadius = 8;
            btn3.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn3.ForeColor = Color.Black;
            btn3.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn3.Grp = 2;
            btn3.Location = new Point(119, 130);
            btn3.Name = "btn3";
            btn3.Size = new Size(48, 52);
            btn3.TabIndex = 56;
            btn3.TabStop = false;
            btn3.Tag = "3";
            btn3.Text = "3";
            btn3.TextAlign = ContentAlignment.MiddleCenter;
            btn3.UseVisualStyleBackColor = false;
            // 
            // btn2
            // 
            btn2.BorderColor = Color.FromArgb(220, 218, 218);
            btn2.BorderType = DockStyle.Fill;
            btn2.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn2.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn2.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn2.ButtonText = "2";
            btn2.buttonValue = null;
            btn2.CornerRadius = 8;
            btn2.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn2.ForeColor = Color.Black;
            btn2.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn2.Grp = 2;
            btn2.Location = new Point(64, 130);
            btn2.Name = "btn2";
            btn2.Size = new Size(48, 52);
            btn2.TabIndex = 55;
            btn2.TabStop = false;
            btn2.Tag = "2";
            btn2.Text = "2";
            btn2.TextAlign = ContentAlignment.MiddleCenter;
            btn2.UseVisualStyleBackColor = false;
            // 
            // btn1
            // 
            btn1.BorderColor = Color.FromArgb(220, 218, 218);
            btn1.BorderType = DockStyle.Fill;
            btn1.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn1.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn1.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn1.ButtonText = "1";
            btn1.buttonValue = null;
            btn1.CornerRadius = 8;
            btn1.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn1.ForeColor = Color.Black;
            btn1.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn1.Grp = 2;
            btn1.Location = new Point(9, 130);
            btn1.Name = "btn1";
            btn1.Size = new Size(48, 52);
            btn1.TabIndex = 54;
            btn1.TabStop = false;
            btn1.Tag = "1";
            btn1.Text = "1";
            btn1.TextAlign = ContentAlignment.MiddleCenter;
            btn1.UseVisualStyleBackColor = false;
            // 
            // btn6
            // 
            btn6.BorderColor = Color.FromArgb(220, 218, 218);
            btn6.BorderType = DockStyle.Fill;
            btn6.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn6.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn6.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn6.ButtonText = "6";
            btn6.buttonValue = null;
            btn6.CornerRadius = 8;
            btn6.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn6.ForeColor = Color.Black;
            btn6.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn6.Grp = 2;
            btn6.Location = new Point(119, 73);
            btn6.Name = "btn6";
            btn6.Size = new Size(48, 52);
            btn6.TabIndex = 53;
            btn6.TabStop = false;
            btn6.Tag = "6";
            btn6.Text = "6";
            btn6.TextAlign = ContentAlignment.MiddleCenter;
            btn6.UseVisualStyleBackColor = false;
            // 
            // btn5
            // 
            btn5.BorderColor = Color.FromArgb(220, 218, 218);
            btn5.BorderType = DockStyle.Fill;
            btn5.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn5.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn5.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn5.ButtonText = "5";
            btn5.buttonValue = null;
            btn5.CornerRadius = 8;
            btn5.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn5.ForeColor = Color.Black;
            btn5.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn5.Grp = 2;
            btn5.Location = new Point(64, 73);
            btn5.Name = "btn5";
            btn5.Size = new Size(48, 52);
            btn5.TabIndex = 52;
            btn5.TabStop = false;
            btn5.Tag = "5";
            btn5.Text = "5";
            btn5.TextAlign = ContentAlignment.MiddleCenter;
            btn5.UseVisualStyleBackColor = false;
            // 
            // btn4
            // 
            btn4.BorderColor = Color.FromArgb(220, 218, 218);
            btn4.BorderType = DockStyle.Fill;
            btn4.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn4.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn4.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn4.ButtonText = "4";
            btn4.buttonValue = null;
            btn4.CornerRadius = 8;
            btn4.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn4.ForeColor = Color.Black;
            btn4.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn4.Grp = 2;
            btn4.Location = new Point(9, 73);
            btn4.Name = "btn4";
            btn4.Size = new Size(48, 52);
            btn4.TabIndex = 51;
            btn4.TabStop = false;
            btn4.Tag = "4";
            btn4.Text = "4";
            btn4.TextAlign = ContentAlignment.MiddleCenter;
            btn4.UseVisualStyleBackColor = false;
            // 
            // btn9
            // 
            btn9.BorderColor = Color.FromArgb(220, 218, 218);
            btn9.BorderType = DockStyle.Fill;
            btn9.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn9.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn9.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn9.ButtonText = "9";
            btn9.buttonValue = null;
            btn9.CornerRadius = 8;
            btn9.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn9.ForeColor = Color.Black;
            btn9.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn9.Grp = 2;
            btn9.Location = new Point(119, 15);
            btn9.Name = "btn9";
            btn9.Size = new Size(48, 52);
            btn9.TabIndex = 50;
            btn9.TabStop = false;
            btn9.Tag = "9";
            btn9.Text = "9";
            btn9.TextAlign = ContentAlignment.MiddleCenter;
            btn9.UseVisualStyleBackColor = false;
            // 
            // btn8
            // 
            btn8.BorderColor = Color.FromArgb(220, 218, 218);
            btn8.BorderType = DockStyle.Fill;
            btn8.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn8.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn8.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn8.ButtonText = "8";
            btn8.buttonValue = null;
            btn8.CornerRadius = 8;
            btn8.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn8.ForeColor = Color.Black;
            btn8.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn8.Grp = 2;
            btn8.Location = new Point(64, 15);
            btn8.Name = "btn8";
            btn8.Size = new Size(48, 52);
            btn8.TabIndex = 49;
            btn8.TabStop = false;
            btn8.Tag = "8";
            btn8.Text = "8";
            btn8.TextAlign = ContentAlignment.MiddleCenter;
            btn8.UseVisualStyleBackColor = false;
            // 
            // btn7
            // 
            btn7.BorderColor = Color.FromArgb(220, 218, 218);
            btn7.BorderType = DockStyle.Fill;
            btn7.BtnStyle = ButtonEx.ButtonStyle.Gray;
            btn7.ButtonGotColor = Color.FromArgb(245, 245, 245);
            btn7.ButtonLostColor = Color.FromArgb(233, 233, 233);
            btn7.ButtonText = "7";
            btn7.buttonValue = null;
            btn7.CornerRadius = 8;
            btn7.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn7.ForeColor = Color.Black;
            btn7.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            btn7.Grp = 2;
            btn7.Location = new Point(9, 15);
            btn7.Name = "btn7";
            btn7.Size = new Size(48, 52);
            btn7.TabIndex = 48;
            btn7.TabStop = false;
            btn7.Tag = "7";
            btn7.Text = "7";
            btn7.TextAlign = ContentAlignment.MiddleCenter;
            btn7.UseVisualStyleBackColor = false;
            // 
            // bntpoint
            // 
            bntpoint.BorderColor = Color.FromArgb(220, 218, 218);
            bntpoint.BorderType = DockStyle.Fill;
            bntpoint.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntpoint.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntpoint.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntpoint.ButtonText = ".";
            bntpoint.buttonValue = null;
            bntpoint.CornerRadius = 8;
            bntpoint.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntpoint.ForeColor = Color.Black;
            bntpoint.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntpoint.Grp = 2;
            bntpoint.Location = new Point(64, 188);
            bntpoint.Name = "bntpoint";
            bntpoint.Size = new Size(48, 52);
            bntpoint.TabIndex = 47;
            bntpoint.TabStop = false;
            bntpoint.Tag = ".";
            bntpoint.Text = ".";
            bntpoint.TextAlign = ContentAlignment.MiddleCenter;
            bntpoint.UseVisualStyleBackColor = false;
            // 
            // pnlChar
            // 
            pnlChar.BorderColor = Color.FromArgb(165, 172, 181);
            pnlChar.BorderType = DockStyle.None;
            pnlChar.Controls.Add(bntdel);
            pnlChar.Controls.Add(bntenter);
            pnlChar.Controls.Add(bntspace);
            pnlChar.Controls.Add(bntEsc);
            pnlChar.Controls.Add(bntm);
            pnlChar.Controls.Add(bntn);
            pnlChar.Controls.Add(bntb);
            pnlChar.Controls.Add(bntv);
            pnlChar.Controls.Add(bntc);
            pnlChar.Controls.Add(bntx);
            pnlChar.Controls.Add(bntz);
            pnlChar.Controls.Add(bntcap);
            pnlChar.Controls.Add(bntcaps);
            pnlChar.Controls.Add(bntl);
            pnlChar.Controls.Add(bntk);
            pnlChar.Controls.Add(bntj);
            pnlChar.Controls.Add(bnth);
            pnlChar.Controls.Add(bntg);
            pnlChar.Controls.Add(bntf);
            pnlChar.Controls.Add(bntd);
            pnlChar.Controls.Add(bnts);
            pnlChar.Controls.Add(bnta);
            pnlChar.Controls.Add(bntp);
            pnlChar.Controls.Add(bnto);
            pnlChar.Controls.Add(bnti);
            pnlChar.Controls.Add(bntu);
            pnlChar.Controls.Add(bnty);
            pnlChar.Controls.Add(bntt);
            pnlChar.Controls.Add(bntr);
            pnlChar.Controls.Add(bnte);
            pnlChar.Controls.Add(bntw);
            pnlChar.Controls.Add(bntq);
            pnlChar.Location = new Point(0, -5);
            pnlChar.Name = "pnlChar";
            pnlChar.Size = new Size(558, 254);
            pnlChar.TabIndex = 37;
            // 
            // bntdel
            // 
            bntdel.BorderColor = Color.FromArgb(220, 218, 218);
            bntdel.BorderType = DockStyle.Fill;
            bntdel.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntdel.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntdel.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntdel.ButtonText = "Del";
            bntdel.buttonValue = null;
            bntdel.CornerRadius = 8;
            bntdel.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntdel.ForeColor = Color.Black;
            bntdel.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntdel.Grp = 2;
            bntdel.Location = new Point(8, 188);
            bntdel.Name = "bntdel";
            bntdel.Size = new Size(48, 52);
            bntdel.TabIndex = 66;
            bntdel.TabStop = false;
            bntdel.Tag = "Del";
            bntdel.Text = "Del";
            bntdel.TextAlign = ContentAlignment.MiddleCenter;
            bntdel.UseVisualStyleBackColor = false;
            // 
            // bntenter
            // 
            bntenter.BorderColor = Color.FromArgb(220, 218, 218);
            bntenter.BorderType = DockStyle.Fill;
            bntenter.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntenter.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntenter.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntenter.ButtonText = "Enter";
            bntenter.buttonValue = null;
            bntenter.CornerRadius = 8;
            bntenter.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntenter.ForeColor = Color.Black;
            bntenter.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntenter.Grp = 2;
            bntenter.Location = new Point(447, 130);
            bntenter.Name = "bntenter";
            bntenter.Size = new Size(103, 52);
            bntenter.TabIndex = 65;
            bntenter.TabStop = false;
            bntenter.Tag = "Enter";
            bntenter.Text = "Enter";
            bntenter.TextAlign = ContentAlignment.MiddleCenter;
            bntenter.UseVisualStyleBackColor = false;
            // 
            // bntspace
            // 
            bntspace.BorderColor = Color.FromArgb(220, 218, 218);
            bntspace.BorderType = DockStyle.Fill;
            bntspace.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntspace.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntspace.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntspace.ButtonText = "";
            bntspace.buttonValue = null;
            bntspace.CornerRadius = 8;
            bntspace.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntspace.ForeColor = Color.Black;
            bntspace.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntspace.Grp = 2;
            bntspace.Location = new Point(62, 188);
            bntspace.Name = "bntspace";
            bntspace.Size = new Size(378, 52);
            bntspace.TabIndex = 64;
            bntspace.TabStop = false;
            bntspace.Tag = " ";
            bntspace.Text = " ";
            bntspace.TextAlign = ContentAlignment.MiddleCenter;
            bntspace.UseVisualStyleBackColor = false;
            // 
            // bntEsc
            // 
            bntEsc.BorderColor = Color.FromArgb(220, 218, 218);
            bntEsc.BorderType = DockStyle.Fill;
            bntEsc.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntEsc.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntEsc.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntEsc.ButtonText = "Esc";
            bntEsc.buttonValue = null;
            bntEsc.CornerRadius = 8;
            bntEsc.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntEsc.ForeColor = Color.Black;
            bntEsc.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntEsc.Grp = 2;
            bntEsc.Location = new Point(8, 130);
            bntEsc.Name = "bntEsc";
            bntEsc.Size = new Size(48, 52);
            bntEsc.TabIndex = 63;
            bntEsc.TabStop = false;
            bntEsc.Tag = "Esc";
            bntEsc.Text = "Esc";
            bntEsc.TextAlign = ContentAlignment.MiddleCenter;
            bntEsc.UseVisualStyleBackColor = false;
            // 
            // bntm
            // 
            bntm.BorderColor = Color.FromArgb(220, 218, 218);
            bntm.BorderType = DockStyle.Fill;
            bntm.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntm.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntm.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntm.ButtonText = "M";
            bntm.buttonValue = null;
            bntm.CornerRadius = 8;
            bntm.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntm.ForeColor = Color.Black;
            bntm.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntm.Grp = 2;
            bntm.Location = new Point(392, 130);
            bntm.Name = "bntm";
            bntm.Size = new Size(48, 52);
            bntm.TabIndex = 62;
            bntm.TabStop = false;
            bntm.Tag = "?";
            bntm.Text = "m";
            bntm.TextAlign = ContentAlignment.MiddleCenter;
            bntm.UseVisualStyleBackColor = false;
            // 
            // bntn
            // 
            bntn.BorderColor = Color.FromArgb(220, 218, 218);
            bntn.BorderType = DockStyle.Fill;
            bntn.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntn.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntn.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntn.ButtonText = "N";
            bntn.buttonValue = null;
            bntn.CornerRadius = 8;
            bntn.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntn.ForeColor = Color.Black;
            bntn.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntn.Grp = 2;
            bntn.Location = new Point(337, 130);
            bntn.Name = "bntn";
            bntn.Size = new Size(48, 52);
            bntn.TabIndex = 61;
            bntn.TabStop = false;
            bntn.Tag = ",";
            bntn.Text = "n";
            bntn.TextAlign = ContentAlignment.MiddleCenter;
            bntn.UseVisualStyleBackColor = false;
            // 
            // bntb
            // 
            bntb.BorderColor = Color.FromArgb(220, 218, 218);
            bntb.BorderType = DockStyle.Fill;
            bntb.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntb.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntb.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntb.ButtonText = "B";
            bntb.buttonValue = null;
            bntb.CornerRadius = 8;
            bntb.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntb.ForeColor = Color.Black;
            bntb.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntb.Grp = 2;
            bntb.Location = new Point(282, 130);
            bntb.Name = "bntb";
            bntb.Size = new Size(48, 52);
            bntb.TabIndex = 60;
            bntb.TabStop = false;
            bntb.Tag = ";";
            bntb.Text = "b";
            bntb.TextAlign = ContentAlignment.MiddleCenter;
            bntb.UseVisualStyleBackColor = false;
            // 
            // bntv
            // 
            bntv.BorderColor = Color.FromArgb(220, 218, 218);
            bntv.BorderType = DockStyle.Fill;
            bntv.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntv.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntv.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntv.ButtonText = "V";
            bntv.buttonValue = null;
            bntv.CornerRadius = 8;
            bntv.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntv.ForeColor = Color.Black;
            bntv.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntv.Grp = 2;
            bntv.Location = new Point(227, 130);
            bntv.Name = "bntv";
            bntv.Size = new Size(48, 52);
            bntv.TabIndex = 59;
            bntv.TabStop = false;
            bntv.Tag = ":";
            bntv.Text = "v";
            bntv.TextAlign = ContentAlignment.MiddleCenter;
            bntv.UseVisualStyleBackColor = false;
            // 
            // bntc
            // 
            bntc.BorderColor = Color.FromArgb(220, 218, 218);
            bntc.BorderType = DockStyle.Fill;
            bntc.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntc.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntc.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntc.ButtonText = "C";
            bntc.buttonValue = null;
            bntc.CornerRadius = 8;
            bntc.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntc.ForeColor = Color.Black;
            bntc.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntc.Grp = 2;
            bntc.Location = new Point(172, 130);
            bntc.Name = "bntc";
            bntc.Size = new Size(48, 52);
            bntc.TabIndex = 58;
            bntc.TabStop = false;
            bntc.Tag = "`";
            bntc.Text = "c";
            bntc.TextAlign = ContentAlignment.MiddleCenter;
            bntc.UseVisualStyleBackColor = false;
            // 
            // bntx
            // 
            bntx.BorderColor = Color.FromArgb(220, 218, 218);
            bntx.BorderType = DockStyle.Fill;
            bntx.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntx.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntx.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntx.ButtonText = "X";
            bntx.buttonValue = null;
            bntx.CornerRadius = 8;
            bntx.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntx.ForeColor = Color.Black;
            bntx.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntx.Grp = 2;
            bntx.Location = new Point(117, 130);
            bntx.Name = "bntx";
            bntx.Size = new Size(48, 52);
            bntx.TabIndex = 57;
            bntx.TabStop = false;
            bntx.Tag = "'";
            bntx.Text = "x";
            bntx.TextAlign = ContentAlignment.MiddleCenter;
            bntx.UseVisualStyleBackColor = false;
            // 
            // bntz
            // 
            bntz.BorderColor = Color.FromArgb(220, 218, 218);
            bntz.BorderType = DockStyle.Fill;
            bntz.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntz.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntz.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntz.ButtonText = "Z";
            bntz.buttonValue = null;
            bntz.CornerRadius = 8;
            bntz.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntz.ForeColor = Color.Black;
            bntz.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntz.Grp = 2;
            bntz.Location = new Point(62, 130);
            bntz.Name = "bntz";
            bntz.Size = new Size(48, 52);
            bntz.TabIndex = 56;
            bntz.TabStop = false;
            bntz.Tag = "!";
            bntz.Text = "z";
            bntz.TextAlign = ContentAlignment.MiddleCenter;
            bntz.UseVisualStyleBackColor = false;
            // 
            // bntcap
            // 
            bntcap.BorderColor = Color.FromArgb(220, 218, 218);
            bntcap.BorderType = DockStyle.Fill;
            bntcap.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntcap.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntcap.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntcap.ButtonText = "切换输入";
            bntcap.buttonValue = null;
            bntcap.CornerRadius = 8;
            bntcap.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntcap.ForeColor = Color.Black;
            bntcap.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntcap.Grp = 2;
            bntcap.Location = new Point(447, 188);
            bntcap.Name = "bntcap";
            bntcap.Size = new Size(103, 52);
            bntcap.TabIndex = 55;
            bntcap.TabStop = false;
            bntcap.Tag = "  ";
            bntcap.Text = "大写";
            bntcap.TextAlign = ContentAlignment.MiddleCenter;
            bntcap.UseVisualStyleBackColor = false;
            bntcap.Click += new EventHandler(bntcap_Click);
            // 
            // bntcaps
            // 
            bntcaps.BorderColor = Color.FromArgb(220, 218, 218);
            bntcaps.BorderType = DockStyle.Fill;
            bntcaps.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntcaps.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntcaps.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntcaps.ButtonText = "小写";
            bntcaps.buttonValue = null;
            bntcaps.CornerRadius = 8;
            bntcaps.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntcaps.ForeColor = Color.Black;
            bntcaps.ForeFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntcaps.Grp = 2;
            bntcaps.Location = new Point(8, 73);
            bntcaps.Name = "bntcaps";
            bntcaps.Size = new Size(48, 52);
            bntcaps.TabIndex = 54;
            bntcaps.TabStop = false;
            bntcaps.Tag = "_";
            bntcaps.Text = "切换输入";
            bntcaps.TextAlign = ContentAlignment.MiddleCenter;
            bntcaps.UseVisualStyleBackColor = false;
            bntcaps.Click += new EventHandler(bntcaps_Click);
            // 
            // bntl
            // 
            bntl.BorderColor = Color.FromArgb(220, 218, 218);
            bntl.BorderType = DockStyle.Fill;
            bntl.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntl.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntl.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntl.ButtonText = "L";
            bntl.buttonValue = null;
            bntl.CornerRadius = 8;
            bntl.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntl.ForeColor = Color.Black;
            bntl.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntl.Grp = 2;
            bntl.Location = new Point(502, 73);
            bntl.Name = "bntl";
            bntl.Size = new Size(48, 52);
            bntl.TabIndex = 53;
            bntl.TabStop = false;
            bntl.Tag = ")";
            bntl.Text = "l";
            bntl.TextAlign = ContentAlignment.MiddleCenter;
            bntl.UseVisualStyleBackColor = false;
            // 
            // bntk
            // 
            bntk.BorderColor = Color.FromArgb(220, 218, 218);
            bntk.BorderType = DockStyle.Fill;
            bntk.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntk.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntk.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntk.ButtonText = "K";
            bntk.buttonValue = null;
            bntk.CornerRadius = 8;
            bntk.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntk.ForeColor = Color.Black;
            bntk.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntk.Grp = 2;
            bntk.Location = new Point(447, 73);
            bntk.Name = "bntk";
            bntk.Size = new Size(48, 52);
            bntk.TabIndex = 52;
            bntk.TabStop = false;
            bntk.Tag = "(";
            bntk.Text = "k";
            bntk.TextAlign = ContentAlignment.MiddleCenter;
            bntk.UseVisualStyleBackColor = false;
            // 
            // bntj
            // 
            bntj.BorderColor = Color.FromArgb(220, 218, 218);
            bntj.BorderType = DockStyle.Fill;
            bntj.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntj.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntj.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntj.ButtonText = "J";
            bntj.buttonValue = null;
            bntj.CornerRadius = 8;
            bntj.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntj.ForeColor = Color.Black;
            bntj.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntj.Grp = 2;
            bntj.Location = new Point(392, 73);
            bntj.Name = "bntj";
            bntj.Size = new Size(48, 52);
            bntj.TabIndex = 51;
            bntj.TabStop = false;
            bntj.Tag = "*";
            bntj.Text = "j";
            bntj.TextAlign = ContentAlignment.MiddleCenter;
            bntj.UseVisualStyleBackColor = false;
            // 
            // bnth
            // 
            bnth.BorderColor = Color.FromArgb(220, 218, 218);
            bnth.BorderType = DockStyle.Fill;
            bnth.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bnth.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bnth.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bnth.ButtonText = "H";
            bnth.buttonValue = null;
            bnth.CornerRadius = 8;
            bnth.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnth.ForeColor = Color.Black;
            bnth.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnth.Grp = 2;
            bnth.Location = new Point(337, 73);
            bnth.Name = "bnth";
            bnth.Size = new Size(48, 52);
            bnth.TabIndex = 50;
            bnth.TabStop = false;
            bnth.Tag = "&";
            bnth.Text = "h";
            bnth.TextAlign = ContentAlignment.MiddleCenter;
            bnth.UseVisualStyleBackColor = false;
            // 
            // bntg
            // 
            bntg.BorderColor = Color.FromArgb(220, 218, 218);
            bntg.BorderType = DockStyle.Fill;
            bntg.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntg.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntg.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntg.ButtonText = "G";
            bntg.buttonValue = null;
            bntg.CornerRadius = 8;
            bntg.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntg.ForeColor = Color.Black;
            bntg.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntg.Grp = 2;
            bntg.Location = new Point(282, 73);
            bntg.Name = "bntg";
            bntg.Size = new Size(48, 52);
            bntg.TabIndex = 49;
            bntg.TabStop = false;
            bntg.Tag = "^";
            bntg.Text = "g";
            bntg.TextAlign = ContentAlignment.MiddleCenter;
            bntg.UseVisualStyleBackColor = false;
            // 
            // bntf
            // 
            bntf.BorderColor = Color.FromArgb(220, 218, 218);
            bntf.BorderType = DockStyle.Fill;
            bntf.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntf.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntf.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntf.ButtonText = "F";
            bntf.buttonValue = null;
            bntf.CornerRadius = 8;
            bntf.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntf.ForeColor = Color.Black;
            bntf.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntf.Grp = 2;
            bntf.Location = new Point(227, 73);
            bntf.Name = "bntf";
            bntf.Size = new Size(48, 52);
            bntf.TabIndex = 48;
            bntf.TabStop = false;
            bntf.Tag = "%";
            bntf.Text = "f";
            bntf.TextAlign = ContentAlignment.MiddleCenter;
            bntf.UseVisualStyleBackColor = false;
            // 
            // bntd
            // 
            bntd.BorderColor = Color.FromArgb(220, 218, 218);
            bntd.BorderType = DockStyle.Fill;
            bntd.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntd.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntd.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntd.ButtonText = "D";
            bntd.buttonValue = null;
            bntd.CornerRadius = 8;
            bntd.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntd.ForeColor = Color.Black;
            bntd.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntd.Grp = 2;
            bntd.Location = new Point(172, 73);
            bntd.Name = "bntd";
            bntd.Size = new Size(48, 52);
            bntd.TabIndex = 47;
            bntd.TabStop = false;
            bntd.Tag = "$";
            bntd.Text = "d";
            bntd.TextAlign = ContentAlignment.MiddleCenter;
            bntd.UseVisualStyleBackColor = false;
            // 
            // bnts
            // 
            bnts.BorderColor = Color.FromArgb(220, 218, 218);
            bnts.BorderType = DockStyle.Fill;
            bnts.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bnts.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bnts.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bnts.ButtonText = "S";
            bnts.buttonValue = null;
            bnts.CornerRadius = 8;
            bnts.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnts.ForeColor = Color.Black;
            bnts.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnts.Grp = 2;
            bnts.Location = new Point(117, 73);
            bnts.Name = "bnts";
            bnts.Size = new Size(48, 52);
            bnts.TabIndex = 46;
            bnts.TabStop = false;
            bnts.Tag = "#";
            bnts.Text = "s";
            bnts.TextAlign = ContentAlignment.MiddleCenter;
            bnts.UseVisualStyleBackColor = false;
            // 
            // bnta
            // 
            bnta.BorderColor = Color.FromArgb(220, 218, 218);
            bnta.BorderType = DockStyle.Fill;
            bnta.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bnta.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bnta.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bnta.ButtonText = "A";
            bnta.buttonValue = null;
            bnta.CornerRadius = 8;
            bnta.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnta.ForeColor = Color.Black;
            bnta.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnta.Grp = 2;
            bnta.Location = new Point(62, 73);
            bnta.Name = "bnta";
            bnta.Size = new Size(48, 52);
            bnta.TabIndex = 45;
            bnta.TabStop = false;
            bnta.Tag = "@";
            bnta.Text = "a";
            bnta.TextAlign = ContentAlignment.MiddleCenter;
            bnta.UseVisualStyleBackColor = false;
            // 
            // bntp
            // 
            bntp.BorderColor = Color.FromArgb(220, 218, 218);
            bntp.BorderType = DockStyle.Fill;
            bntp.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntp.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntp.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntp.ButtonText = "P";
            bntp.buttonValue = null;
            bntp.CornerRadius = 8;
            bntp.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntp.ForeColor = Color.Black;
            bntp.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntp.Grp = 2;
            bntp.Location = new Point(8, 15);
            bntp.Name = "bntp";
            bntp.Size = new Size(48, 52);
            bntp.TabIndex = 44;
            bntp.TabStop = false;
            bntp.Tag = "0";
            bntp.Text = "p";
            bntp.TextAlign = ContentAlignment.MiddleCenter;
            bntp.UseVisualStyleBackColor = false;
            // 
            // bnto
            // 
            bnto.BorderColor = Color.FromArgb(220, 218, 218);
            bnto.BorderType = DockStyle.Fill;
            bnto.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bnto.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bnto.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bnto.ButtonText = "O";
            bnto.buttonValue = null;
            bnto.CornerRadius = 8;
            bnto.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnto.ForeColor = Color.Black;
            bnto.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnto.Grp = 2;
            bnto.Location = new Point(502, 15);
            bnto.Name = "bnto";
            bnto.Size = new Size(48, 52);
            bnto.TabIndex = 43;
            bnto.TabStop = false;
            bnto.Tag = "9";
            bnto.Text = "o";
            bnto.TextAlign = ContentAlignment.MiddleCenter;
            bnto.UseVisualStyleBackColor = false;
            // 
            // bnti
            // 
            bnti.BorderColor = Color.FromArgb(220, 218, 218);
            bnti.BorderType = DockStyle.Fill;
            bnti.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bnti.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bnti.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bnti.ButtonText = "I";
            bnti.buttonValue = null;
            bnti.CornerRadius = 8;
            bnti.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnti.ForeColor = Color.Black;
            bnti.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnti.Grp = 2;
            bnti.Location = new Point(447, 15);
            bnti.Name = "bnti";
            bnti.Size = new Size(48, 52);
            bnti.TabIndex = 42;
            bnti.TabStop = false;
            bnti.Tag = "8";
            bnti.Text = "i";
            bnti.TextAlign = ContentAlignment.MiddleCenter;
            bnti.UseVisualStyleBackColor = false;
            // 
            // bntu
            // 
            bntu.BorderColor = Color.FromArgb(220, 218, 218);
            bntu.BorderType = DockStyle.Fill;
            bntu.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntu.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntu.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntu.ButtonText = "U";
            bntu.buttonValue = null;
            bntu.CornerRadius = 8;
            bntu.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntu.ForeColor = Color.Black;
            bntu.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntu.Grp = 2;
            bntu.Location = new Point(392, 15);
            bntu.Name = "bntu";
            bntu.Size = new Size(48, 52);
            bntu.TabIndex = 41;
            bntu.TabStop = false;
            bntu.Tag = "7";
            bntu.Text = "u";
            bntu.TextAlign = ContentAlignment.MiddleCenter;
            bntu.UseVisualStyleBackColor = false;
            // 
            // bnty
            // 
            bnty.BorderColor = Color.FromArgb(220, 218, 218);
            bnty.BorderType = DockStyle.Fill;
            bnty.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bnty.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bnty.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bnty.ButtonText = "Y";
            bnty.buttonValue = null;
            bnty.CornerRadius = 8;
            bnty.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnty.ForeColor = Color.Black;
            bnty.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnty.Grp = 2;
            bnty.Location = new Point(337, 15);
            bnty.Name = "bnty";
            bnty.Size = new Size(48, 52);
            bnty.TabIndex = 40;
            bnty.TabStop = false;
            bnty.Tag = "6";
            bnty.Text = "y";
            bnty.TextAlign = ContentAlignment.MiddleCenter;
            bnty.UseVisualStyleBackColor = false;
            // 
            // bntt
            // 
            bntt.BorderColor = Color.FromArgb(220, 218, 218);
            bntt.BorderType = DockStyle.Fill;
            bntt.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntt.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntt.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntt.ButtonText = "T";
            bntt.buttonValue = null;
            bntt.CornerRadius = 8;
            bntt.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntt.ForeColor = Color.Black;
            bntt.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntt.Grp = 2;
            bntt.Location = new Point(282, 15);
            bntt.Name = "bntt";
            bntt.Size = new Size(48, 52);
            bntt.TabIndex = 39;
            bntt.TabStop = false;
            bntt.Tag = "5";
            bntt.Text = "t";
            bntt.TextAlign = ContentAlignment.MiddleCenter;
            bntt.UseVisualStyleBackColor = false;
            // 
            // bntr
            // 
            bntr.BorderColor = Color.FromArgb(220, 218, 218);
            bntr.BorderType = DockStyle.Fill;
            bntr.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntr.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntr.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntr.ButtonText = "R";
            bntr.buttonValue = null;
            bntr.CornerRadius = 8;
            bntr.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntr.ForeColor = Color.Black;
            bntr.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntr.Grp = 2;
            bntr.Location = new Point(227, 15);
            bntr.Name = "bntr";
            bntr.Size = new Size(48, 52);
            bntr.TabIndex = 38;
            bntr.TabStop = false;
            bntr.Tag = "4";
            bntr.Text = "r";
            bntr.TextAlign = ContentAlignment.MiddleCenter;
            bntr.UseVisualStyleBackColor = false;
            // 
            // bnte
            // 
            bnte.BorderColor = Color.FromArgb(220, 218, 218);
            bnte.BorderType = DockStyle.Fill;
            bnte.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bnte.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bnte.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bnte.ButtonText = "E";
            bnte.buttonValue = null;
            bnte.CornerRadius = 8;
            bnte.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnte.ForeColor = Color.Black;
            bnte.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bnte.Grp = 2;
            bnte.Location = new Point(172, 15);
            bnte.Name = "bnte";
            bnte.Size = new Size(48, 52);
            bnte.TabIndex = 37;
            bnte.TabStop = false;
            bnte.Tag = "3";
            bnte.Text = "e";
            bnte.TextAlign = ContentAlignment.MiddleCenter;
            bnte.UseVisualStyleBackColor = false;
            // 
            // bntw
            // 
            bntw.BorderColor = Color.FromArgb(220, 218, 218);
            bntw.BorderType = DockStyle.Fill;
            bntw.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntw.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntw.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntw.ButtonText = "W";
            bntw.buttonValue = null;
            bntw.CornerRadius = 8;
            bntw.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntw.ForeColor = Color.Black;
            bntw.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntw.Grp = 2;
            bntw.Location = new Point(117, 15);
            bntw.Name = "bntw";
            bntw.Size = new Size(48, 52);
            bntw.TabIndex = 36;
            bntw.TabStop = false;
            bntw.Tag = "2";
            bntw.Text = "w";
            bntw.TextAlign = ContentAlignment.MiddleCenter;
            bntw.UseVisualStyleBackColor = false;
            // 
            // bntq
            // 
            bntq.BorderColor = Color.FromArgb(220, 218, 218);
            bntq.BorderType = DockStyle.Fill;
            bntq.BtnStyle = ButtonEx.ButtonStyle.Gray;
            bntq.ButtonGotColor = Color.FromArgb(245, 245, 245);
            bntq.ButtonLostColor = Color.FromArgb(233, 233, 233);
            bntq.ButtonText = "Q";
            bntq.buttonValue = null;
            bntq.CornerRadius = 8;
            bntq.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntq.ForeColor = Color.Black;
            bntq.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            bntq.Grp = 2;
            bntq.Location = new Point(62, 15);
            bntq.Name = "bntq";
            bntq.Size = new Size(48, 52);
            bntq.TabIndex = 35;
            bntq.TabStop = false;
            bntq.Tag = "1";
            bntq.Text = "q";
            bntq.TextAlign = ContentAlignment.MiddleCenter;
            bntq.UseVisualStyleBackColor = false;
            // 
            // FrmChangedTmpItem
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(738, 561);
            Controls.Add(pnlKeyBoard);
            Controls.Add(panel4);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Name = "FrmChangedTmpItem";
            Text = "修改";
            FormClosing += new FormClosingEventHandler(FrmChangedTmpItem_FormClosing);
            Load += new EventHandler(FrmChangedTmpItem_Load);
            KeyDown += new KeyEventHandler(FrmChangedTmpItem_KeyDown);
            Controls.SetChildIndex(pnlTitle, 0);
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(panel2, 0);
            Controls.SetChildIndex(panel3, 0);
            Controls.SetChildIndex(panel4, 0);
            Controls.SetChildIndex(pnlKeyBoard, 0);
            pnlTitle.ResumeLayout(false);
            pnlTitle.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((ISupportInitialize)(btnEnter)).EndInit();
            ((ISupportInitialize)(btnCancel)).EndInit();
            panel4.ResumeLayout(false);
            pnlKeyBoard.ResumeLayout(false);
            pnlNum.ResumeLayout(false);
            ((ISupportInitialize)(bntexdel)).EndInit();
            ((ISupportInitialize)(btn0)).EndInit();
            ((ISupportInitialize)(btn3)).EndInit();
            ((ISupportInitialize)(btn2)).EndInit();
            ((ISupportInitialize)(btn1)).EndInit();
            ((ISupportInitialize)(btn6)).EndInit();
            ((ISupportInitialize)(btn5)).EndInit();
            ((ISupportInitialize)(btn4)).EndInit();
            ((ISupportInitialize)(btn9)).EndInit();
            ((ISupportInitialize)(btn8)).EndInit();
            ((ISupportInitialize)(btn7)).EndInit();
            ((ISupportInitialize)(bntpoint)).EndInit();
            pnlChar.ResumeLayout(false);
            ((ISupportInitialize)(bntdel)).EndInit();
            ((ISupportInitialize)(bntenter)).EndInit();
            ((ISupportInitialize)(bntspace)).EndInit();
            ((ISupportInitialize)(bntEsc)).EndInit();
            ((ISupportInitialize)(bntm)).EndInit();
            ((ISupportInitialize)(bntn)).EndInit();
            ((ISupportInitialize)(bntb)).EndInit();
            ((ISupportInitialize)(bntv)).EndInit();
            ((ISupportInitialize)(bntc)).EndInit();
            ((ISupportInitialize)(bntx)).EndInit();
            ((ISupportInitialize)(bntz)).EndInit();
            ((ISupportInitialize)(bntcap)).EndInit();
            ((ISupportInitialize)(bntcaps)).EndInit();
            ((ISupportInitialize)(bntl)).EndInit();
            ((ISupportInitialize)(bntk)).EndInit();
            ((ISupportInitialize)(bntj)).EndInit();
            ((ISupportInitialize)(bnth)).EndInit();
            ((ISupportInitialize)(bntg)).EndInit();
            ((ISupportInitialize)(bntf)).EndInit();
            ((ISupportInitialize)(bntd)).EndInit();
            ((ISupportInitialize)(bnts)).EndInit();
            ((ISupportInitialize)(bnta)).EndInit();
            ((ISupportInitialize)(bntp)).EndInit();
            ((ISupportInitialize)(bnto)).EndInit();
            ((ISupportInitialize)(bnti)).EndInit();
            ((ISupportInitialize)(bntu)).EndInit();
            ((ISupportInitialize)(bnty)).EndInit();
            ((ISupportInitialize)(bntt)).EndInit();
            ((ISupportInitialize)(bntr)).EndInit();
            ((ISupportInitialize)(bnte)).EndInit();
            ((ISupportInitialize)(bntw)).EndInit();
            ((ISupportInitialize)(bntq)).EndInit();
            ResumeLayout(false);
        }

        private Panel panel1;
        private Label label1;
        /// <summary>
        /// Shows the original name and is never changed after Load.
        /// </summary>
        private Label lblItemName;
        private Panel panel2;
        private Label label3;
        private TextBox txtItemName;
        private Panel panel3;
        private TextBox txtQty;
        private Label label2;
        private TextBox txtPri;
        private Label label4;
        private TextBox txtUnit;
        private Label label5;
        private ButtonEx btnEnter;
        private ButtonEx btnCancel;
        private Panel panel4;
        private Panel pnlKeyBoard;
        /// <summary>
        /// Holds the letter keyboard; CharKey_Click interprets each key's ButtonText.
        /// </summary>
        private PanelEx pnlChar;
        private ButtonEx bntdel;
        private ButtonEx bntenter;
        /// <summary>
        /// Its empty ButtonText is what makes CharKey_Click send a space.
        /// </summary>
        private ButtonEx bntspace;
        private ButtonEx bntEsc;
        private ButtonEx bntm;
        private ButtonEx bntn;
        private ButtonEx bntb;
        private ButtonEx bntv;
        private ButtonEx bntc;
        private ButtonEx bntx;
        private ButtonEx bntz;
        /// <summary>
        /// Its label "切换输入" makes CharKey_Click skip it; its own handler calls
        /// ShowKeyBorard.StartHandInput.
        /// </summary>
        private ButtonEx bntcap;
        /// <summary>
        /// Its ButtonText holds the case toggle state that bntcaps_Click reads.
        /// </summary>
        private ButtonEx bntcaps;
        private ButtonEx bntl;
        private ButtonEx bntk;
        private ButtonEx bntj;
        private ButtonEx bnth;
        private ButtonEx bntg;
        private ButtonEx bntf;
        private ButtonEx bntd;
        private ButtonEx bnts;
        private ButtonEx bnta;
        private ButtonEx bntp;
        private ButtonEx bnto;
        private ButtonEx bnti;
        private ButtonEx bntu;
        private ButtonEx bnty;
        private ButtonEx bntt;
        private ButtonEx bntr;
        private ButtonEx bnte;
        private ButtonEx bntw;
        private ButtonEx bntq;
        /// <summary>
        /// Holds the number pad; NumKey_Click sends each key's Tag.
        /// </summary>
        private PanelEx pnlNum;
        /// <summary>
        /// Despite its name, its Tag is ",", so it types a comma.
        /// </summary>
        private ButtonEx bntexdel;
        private ButtonEx btn0;
        private ButtonEx btn3;
        private ButtonEx btn2;
        private ButtonEx btn1;
        private ButtonEx btn6;
        private ButtonEx btn5;
        private ButtonEx btn4;
        private ButtonEx btn9;
        private ButtonEx btn8;
        private ButtonEx btn7;
        private ButtonEx bntpoint;

        #endregion
    }
}
