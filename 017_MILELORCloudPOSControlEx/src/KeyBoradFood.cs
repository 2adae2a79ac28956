/*
 * Provides an on-screen touch keyboard control that types into the TextBox assigned through
 * SetTxtBox. The keys are Bntex buttons inside panel1, and ShowEx detaches and then reattaches one
 * click handler per button. The handler uses InputSimulator on Windows 10 or later and SendKeys
 * otherwise, chosen by a check made once in the constructor. Each press focuses the target TextBox
 * before injecting the key, so the text arrives as ordinary keyboard input. Each button's Tag
 * holds an alternate label that ShowKeyBoard swaps in, and the caps button rewrites single-letter
 * labels through UpLow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using WindowsInput;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class KeyBoradFood : UserControl
    {
        /// <summary>
        /// Label of the most recently clicked key, overwritten on every press.
        /// </summary>
        private string sText = string.Empty;

        /// <summary>
        /// Target of the injected keys. It must be set through SetTxtBox before any key is clicked,
        /// because both press handlers call Focus on it.
        /// </summary>
        private TextBox txttemp;

        /// <summary>
        /// When true, Enter closes the parent form after the Return key is sent. Only ShowEx(bool)
        /// sets it.
        /// </summary>
        private bool isClose = false;

        /// <summary>
        /// Set by the caps toggle: 0 after switching to upper case, 1 after switching to lower
        /// case.
        /// </summary>
        private int lowup;

        /// <summary>
        /// Fixed at construction. BindEvent and DisEvent both branch on it, so they always add and
        /// remove the same handler.
        /// </summary>
        private bool isWin10 = false;

        private InputSimulator sim = new InputSimulator();

        public KeyBoradFood()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            // Must be set before ShowEx below, since the binding picks the handler from this flag.
            isWin10 = UtilityWindows.IsWindows10();
            Log.WriteDebug(string.Format("本系统是否是win10或以上：{0}", isWin10));
            // Binds the key handlers at once, so the control types without any further call from
            // outside.
            ShowEx();
        }



        /// <summary>
        /// 设置文本框名称
        /// </summary>
        public Control SetTxtBox
        {
            private get
            {
                return txttemp;
            }
            set
            {
                // The cast throws InvalidCastException for any control that is not a TextBox.
                txttemp = (TextBox)value;
            }
        }


        /// <summary>
        /// 展示键盘
        /// </summary>
        public void ShowEx(bool _isClose)
        {
            // Stored before rebinding, so the next Enter press sees the new value.
            isClose = _isClose;
            panel1.Visible = true;
            DisEvent();
            BindEvent();
        }


        /// <summary>
        /// 展示键盘
        /// </summary>
        public void ShowEx()
        {
            // Removing first means repeated calls leave exactly one handler per button rather than
            // stacking duplicates. Removing a handler that is not attached does nothing.
            DisEvent();
            BindEvent();
        }

        public void BindEvent()
        {
            foreach (Control x in panel1.Controls)
            {
                // The caps and Esc buttons also get this handler. Their labels, such as "Esc", are
                // longer than one character and fall through to the final return, so only their
                // own click handlers act.
                if (x is Bntex)
                {
                    if (isWin10)
                    {
                        x.Click += KeyboardPress;
                    }
                    else
                    {
                        x.Click += MiniKeyboardPress;
                    }
                }
            }
        }

        public void DisEvent()
        {
            foreach (Control x in panel1.Controls)
            {
                if (x is Bntex)
                {
                    if (isWin10)
                    {
                        x.Click -= KeyboardPress;
                    }
                    else
                    {
                        x.Click -= MiniKeyboardPress;
                    }
                }
            }
        }

        /// <summary>
        /// 键盘点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyboardPress(object sender, EventArgs e)
        {
            txttemp = (TextBox)SetTxtBox;
            sText = ((Bntex)sender).ButtonText;
            // Focus must come first, because the simulated input goes to whichever control has
            // focus.
            txttemp.Focus();
            if (sText == "Enter")
            {
                sim.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.RETURN);
                if (isClose)
                {
                    this.ParentForm.Close();
                }
            }
            else if (sText == "00")
            {
                sim.Keyboard.TextEntry("00");
            }
            else if (sText == "Del")
            {
                sim.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.BACK);
            }
            else if (sText == " ")
            {
                sim.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.SPACE);
            }
            else if (sText == "_" || sText == "——" || sText == "`" || sText == "~"
                     || sText == "[" || sText == "]" || sText == "{" || sText == "}"
                     || sText == "|" || sText == "?" || sText == "," || sText == "<"
                     || sText == ">" || sText == ";" || sText == ":" || sText == "`" || sText == "'")
            {
                sim.Keyboard.TextEntry(sText);
            }
            else if (sText.Length == 1)
            {
                // The Caps Lock state is passed to ToVirtualKeyCode. With two codes, the first is
                // used as the modifier held during the second, for example a shift-plus-key
                // stroke.
                bool isCapsLook = InputHelper.IsCapsLook();
                List<WindowsInput.Native.VirtualKeyCode> keyCodes = Utils.ToVirtualKeyCode(sText, isCapsLook);
                if (keyCodes?.Count > 0)
                {
                    if (keyCodes.Count == 1)
                    {
                        sim.Keyboard.KeyPress(keyCodes[0]);
                    }
                    else if (keyCodes.Count == 2)
                    {
                        sim.Keyboard.ModifiedKeyStroke(keyCodes[0], keyCodes[1]);
                    }
                }
            }
            else
            {
                return;
            }
        }


        private void MiniKeyboardPress(object sender, EventArgs e)
        {
            txttemp = (TextBox)SetTxtBox;
            sText = ((Bntex)sender).ButtonText;
            txttemp.Focus();
            if (sText == "Enter")
            {
                SendKeys.Send("{Enter}");
                if (isClose)
                {
                    this.ParentForm.Close();
                }
            }
            else if (sText == "00")
            {
                SendKeys.Send("00");
            }
            else if (sText == "Del")
            {
                SendKeys.Send("{BACKSPACE}");
            }
            else if (sText == " ")
            {
                SendKeys.Send(" ");
            }
            else if (sText.Length == 1)
            {
                int zxcd = sText.First();
                // Because && binds tighter than ||, lowercase letters always take this branch.
                // Uppercase letters take it only while a Chinese input method is active, so 'A'
                // (65) is sent as "a" there and as "A" otherwise.
                if (InputMethodChecker.IsChineseInputMethod() && (zxcd >= 65 && zxcd <= 90) ||
                    ((zxcd >= 97) && (zxcd <= 122)))
                {
                    SendKeys.Send(sText.ToLower());
                }
                else if ((zxcd >= 65 && zxcd <= 90) || (zxcd >= 97 && zxcd <= 122) || (zxcd >= 48 && zxcd <= 57))
                {
                    SendKeys.Send(sText);
                }
                else if (zxcd >= 33 && zxcd <= 96)
                {
                    SendKeys.Send("{" + sText + "}");
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Type 0 lowercases single-letter labels and any other value uppercases them, so "a"
        /// becomes "A". Every child of panel1 is cast to Bntex, which holds for the controls built
        /// in InitializeComponent. Whitespace and empty labels, such as the space bar, are skipped.
        /// </summary>
        private void UpLow(int type)
        {
            int asd;
            if (type == 0)
            {
                foreach (Control x in panel1.Controls)
                {
                    Bntex y = (Bntex)x;
                    if (string.IsNullOrWhiteSpace(y.ButtonText))
                    {
                        continue;
                    }
                    if (y.ButtonText.Length == 1)
                    {
                        asd = y.ButtonText.First();
                        if (((x is Bntex) && asd >= 65 && asd <= 90) || (asd >= 97 && asd <= 122))
                        {
                            y.ButtonText = y.ButtonText.ToLower();
                        }
                    }
                }
            }
            else
            {
                foreach (Control x in panel1.Controls)
                {
                    Bntex y = (Bntex)x;
                    if (string.IsNullOrWhiteSpace(y.ButtonText))
                    {
                        continue;
                    }
                    if (y.ButtonText.Length == 1)
                    {
                        asd = y.ButtonText.First();
                        if (((x is Bntex) && asd >= 65 && asd <= 90) || (asd >= 97 && asd <= 122))
                        {
                            y.ButtonText = y.ButtonText.ToUpper();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps each button's ButtonText and Tag, so bnta goes from "a"/"@" to "@"/"a" and a
        /// second call restores it. A letter case set by UpLow travels into the Tag and comes back.
        /// The caps button's Tag is "", so its label is empty while the layout is swapped.
        /// </summary>
        private void ShowKeyBoard(int style)
        {
            string asd = string.Empty;
            foreach (Control x in panel1.Controls)
            {
                if (x is Bntex)
                {
                    Bntex y = (Bntex)x;
                    asd = y.ButtonText;
                    y.ButtonText = y.Tag.ToString();
                    y.Tag = asd;
                }
            }
        }

        /// <summary>
        /// Both handlers call ShowKeyBoard, so each click toggles between the two layouts.
        /// </summary>
        private void bnt29_Click(object sender, EventArgs e)
        {
            ShowKeyBoard(0);
        }

        private void bntnum_Click(object sender, EventArgs e)
        {
            ShowKeyBoard(1);
        }

        private void bntex1_Click(object sender, EventArgs e)
        {
            SendKeys.Send("+^");
        }

        private void bntcaps_Click(object sender, EventArgs e)
        {
            // The label itself holds the toggle state. Any other text, such as the empty label
            // from a swapped layout, makes the click do nothing.
            if (bntcaps.ButtonText == "小写")
            {
                this.UpLow(1);
                this.lowup = 0;
                bntcaps.ButtonText = "大写";
            }
            else if (bntcaps.ButtonText == "大写")
            {
                this.UpLow(0);
                this.lowup = 1;
                bntcaps.ButtonText = "小写";
            }
        }

        /// <summary>
        /// Hides and disables the whole control. ShowEx only makes panel1 visible, so a caller must
        /// reset Visible and Enabled to show the keyboard again.
        /// </summary>
        private void bntex14_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            this.Enabled = false;
        }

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
        /// Places every key on panel1 at a fixed position and gives each a string Tag that
        /// ShowKeyBoard relies on. Only bntcaps and bntesc receive their own Click handlers here,
        /// and all typing handlers are attached later by BindEvent.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.bntcaps = new Bntex();
            this.bntex15 = new Bntex();
            this.bntesc = new Bntex();
            this.bntex13 = new Bntex();
            this.bntex12 = new Bntex();
            this.bntenter = new Bntex();
            this.bntdel = new Bntex();
            this.bntm = new Bntex();
            this.bntn = new Bntex();
            this.bntb = new Bntex();
            this.bntv = new Bntex();
            this.bntc = new Bntex();
            this.bntx = new Bntex();
            this.bntz = new Bntex();
            this.bntl = new Bntex();
            this.bntk = new Bntex();
            this.bntj = new Bntex();
            this.bnth = new Bntex();
            this.bntg = new Bntex();
            this.bntf = new Bntex();
            this.bntd = new Bntex();
            this.bnts = new Bntex();
            this.bnta = new Bntex();
            this.bntex10 = new Bntex();
            this.bntp = new Bntex();
            this.bntex9 = new Bntex();
            this.bnto = new Bntex();
            this.bntex8 = new Bntex();
            this.bnti = new Bntex();
            this.bntex7 = new Bntex();
            this.bntu = new Bntex();
            this.bntex6 = new Bntex();
            this.bnty = new Bntex();
            this.bntex5 = new Bntex();
            this.bntex4 = new Bntex();
            this.bntt = new Bntex();
            this.bntex3 = new Bntex();
            this.bntr = new Bntex();
            this.bntex2 = new Bntex();
            this.bnte = new Bntex();
            this.bntex1 = new Bntex();
            this.bntw = new Bntex();
            this.bntq = new Bntex();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntcaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntdel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntq)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.bntcaps);
            this.panel1.Controls.Add(this.bntex15);
            this.panel1.Controls.Add(this.bntesc);
            this.panel1.Controls.Add(this.bntex13);
            this.panel1.Controls.Add(this.bntex12);
            this.panel1.Controls.Add(this.bntenter);
            this.panel1.Controls.Add(this.bntdel);
            this.panel1.Controls.Add(this.bntm);
            this.panel1.Controls.Add(this.bntn);
            this.panel1.Controls.Add(this.bntb);
            this.panel1.Controls.Add(this.bntv);
            this.panel1.Controls.Add(this.bntc);
            this.panel1.Controls.Add(this.bntx);
            this.panel1.Controls.Add(this.bntz);
            this.panel1.Controls.Add(this.bntl);
            this.panel1.Controls.Add(this.bntk);
            this.panel1.Controls.Add(this.bntj);
            this.panel1.Controls.Add(this.bnth);
            this.panel1.Controls.Add(this.bntg);
            this.panel1.Controls.Add(this.bntf);
            this.panel1.Controls.Add(this.bntd);
            this.panel1.Controls.Add(this.bnts);
            this.panel1.Controls.Add(this.bnta);
            this.panel1.Controls.Add(this.bntex10);
            this.panel1.Controls.Add(this.bntp);
            this.panel1.Controls.Add(this.bntex9);
            this.panel1.Controls.Add(this.bnto);
            this.panel1.Controls.Add(this.bntex8);
            this.panel1.Controls.Add(this.bnti);
            this.panel1.Controls.Add(this.bntex7);
            this.panel1.Controls.Add(this.bntu);
            this.panel1.Controls.Add(this.bntex6);
            this.panel1.Controls.Add(this.bnty);
            this.panel1.Controls.Add(this.bntex5);
            this.panel1.Controls.Add(this.bntex4);
            this.panel1.Controls.Add(this.bntt);
            this.panel1.Controls.Add(this.bntex3);
            this.panel1.Controls.Add(this.bntr);
            this.panel1.Controls.Add(this.bntex2);
            this.panel1.Controls.Add(this.bnte);
            this.panel1.Controls.Add(this.bntex1);
            this.panel1.Controls.Add(this.bntw);
            this.panel1.Controls.Add(this.bntq);
            this.panel1.Location = new Point(-2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(640, 220);
            this.panel1.TabIndex = 10;
            // 
            // bntcaps
            // 
            this.bntcaps.BorderColor = Color.Transparent;
            this.bntcaps.BorderType = DockStyle.None;
            this.bntcaps.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntcaps.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntcaps.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntcaps.ButtonText = "小写";
            this.bntcaps.CornerRadius = 8;
            this.bntcaps.EnterColor = Color.Green;
            this.bntcaps.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntcaps.ForeColor = Color.Black;
            this.bntcaps.ForeFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntcaps.Grp = 2;
            this.bntcaps.Location = new Point(104, 167);
            this.bntcaps.Name = "bntcaps";
            this.bntcaps.Size = new Size(93, 45);
            this.bntcaps.TabIndex = 35;
            this.bntcaps.TabStop = false;
            this.bntcaps.Tag = "";
            this.bntcaps.Text = "Del";
            this.bntcaps.TextAlign = ContentAlignment.MiddleCenter;
            this.bntcaps.Click += new EventHandler(this.bntcaps_Click);
            // 
            // bntex15
            // 
            this.bntex15.BorderColor = Color.Transparent;
            this.bntex15.BorderType = DockStyle.None;
            this.bntex15.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex15.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex15.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex15.ButtonText = ".";
            this.bntex15.CornerRadius = 8;
            this.bntex15.EnterColor = Color.Green;
            this.bntex15.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex15.ForeColor = Color.Black;
            this.bntex15.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex15.Grp = 2;
            this.bntex15.Location = new Point(488, 114);
            this.bntex15.Name = "bntex15";
            this.bntex15.Size = new Size(45, 45);
            this.bntex15.TabIndex = 34;
            this.bntex15.TabStop = false;
            this.bntex15.Tag = "0";
            this.bntex15.Text = "p";
            this.bntex15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntesc
            // 
            this.bntesc.BorderColor = Color.Transparent;
            this.bntesc.BorderType = DockStyle.None;
            this.bntesc.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntesc.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntesc.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntesc.ButtonText = "Esc";
            this.bntesc.CornerRadius = 8;
            this.bntesc.EnterColor = Color.Green;
            this.bntesc.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntesc.ForeColor = Color.Black;
            this.bntesc.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntesc.Grp = 2;
            this.bntesc.Location = new Point(584, 61);
            this.bntesc.Name = "bntesc";
            this.bntesc.Size = new Size(45, 45);
            this.bntesc.TabIndex = 33;
            this.bntesc.TabStop = false;
            this.bntesc.Tag = "Esc";
            this.bntesc.Text = "Del";
            this.bntesc.TextAlign = ContentAlignment.MiddleCenter;
            this.bntesc.Click += new EventHandler(this.bntex14_Click);
            // 
            // bntex13
            // 
            this.bntex13.BorderColor = Color.Transparent;
            this.bntex13.BorderType = DockStyle.None;
            this.bntex13.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex13.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex13.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex13.ButtonText = " ";
            this.bntex13.CornerRadius = 8;
            this.bntex13.EnterColor = Color.Green;
            this.bntex13.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex13.ForeColor = Color.Black;
            this.bntex13.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Bold);
            this.bntex13.Grp = 2;
            this.bntex13.Location = new Point(200, 167);
            this.bntex13.Name = "bntex13";
            this.bntex13.Size = new Size(333, 45);
            this.bntex13.TabIndex = 32;
            this.bntex13.TabStop = false;
            this.bntex13.Tag = " ";
            this.bntex13.Text = "p";
            this.bntex13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex12
            // 
            this.bntex12.BorderColor = Color.Transparent;
            this.bntex12.BorderType = DockStyle.None;
            this.bntex12.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex12.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex12.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex12.ButtonText = ".";
            this.bntex12.CornerRadius = 8;
            this.bntex12.EnterColor = Color.Green;
            this.bntex12.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex12.ForeColor = Color.Black;
            this.bntex12.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex12.Grp = 2;
            this.bntex12.Location = new Point(56, 167);
            this.bntex12.Name = "bntex12";
            this.bntex12.Size = new Size(45, 45);
            this.bntex12.TabIndex = 31;
            this.bntex12.TabStop = false;
            this.bntex12.Tag = "0";
            this.bntex12.Text = "p";
            this.bntex12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntenter
            // 
            this.bntenter.BorderColor = Color.Transparent;
            this.bntenter.BorderType = DockStyle.None;
            this.bntenter.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntenter.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntenter.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntenter.ButtonText = "Enter";
            this.bntenter.CornerRadius = 8;
            this.bntenter.EnterColor = Color.Green;
            this.bntenter.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.ForeColor = Color.Black;
            this.bntenter.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.Grp = 2;
            this.bntenter.Location = new Point(536, 167);
            this.bntenter.Name = "bntenter";
            this.bntenter.Size = new Size(93, 45);
            this.bntenter.TabIndex = 30;
            this.bntenter.TabStop = false;
            this.bntenter.Tag = "Enter";
            this.bntenter.Text = "p";
            this.bntenter.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntdel
            // 
            this.bntdel.BorderColor = Color.Transparent;
            this.bntdel.BorderType = DockStyle.None;
            this.bntdel.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntdel.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntdel.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntdel.ButtonText = "Del";
            this.bntdel.CornerRadius = 8;
            this.bntdel.EnterColor = Color.Green;
            this.bntdel.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntdel.ForeColor = Color.Black;
            this.bntdel.ForeFont = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntdel.Grp = 2;
            this.bntdel.Location = new Point(536, 114);
            this.bntdel.Name = "bntdel";
            this.bntdel.Size = new Size(93, 45);
            this.bntdel.TabIndex = 29;
            this.bntdel.TabStop = false;
            this.bntdel.Tag = "Del";
            this.bntdel.Text = "Del";
            this.bntdel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntm
            // 
            this.bntm.BorderColor = Color.Transparent;
            this.bntm.BorderType = DockStyle.None;
            this.bntm.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntm.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntm.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntm.ButtonText = "m";
            this.bntm.CornerRadius = 8;
            this.bntm.EnterColor = Color.Green;
            this.bntm.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntm.ForeColor = Color.Black;
            this.bntm.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntm.Grp = 2;
            this.bntm.Location = new Point(440, 114);
            this.bntm.Name = "bntm";
            this.bntm.Size = new Size(45, 45);
            this.bntm.TabIndex = 27;
            this.bntm.TabStop = false;
            this.bntm.Tag = "?";
            this.bntm.Text = "m";
            this.bntm.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntn
            // 
            this.bntn.BorderColor = Color.Transparent;
            this.bntn.BorderType = DockStyle.None;
            this.bntn.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntn.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntn.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntn.ButtonText = "n";
            this.bntn.CornerRadius = 8;
            this.bntn.EnterColor = Color.Green;
            this.bntn.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntn.ForeColor = Color.Black;
            this.bntn.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntn.Grp = 2;
            this.bntn.Location = new Point(392, 114);
            this.bntn.Name = "bntn";
            this.bntn.Size = new Size(45, 45);
            this.bntn.TabIndex = 26;
            this.bntn.TabStop = false;
            this.bntn.Tag = ",";
            this.bntn.Text = "n";
            this.bntn.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntb
            // 
            this.bntb.BorderColor = Color.Transparent;
            this.bntb.BorderType = DockStyle.None;
            this.bntb.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntb.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntb.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntb.ButtonText = "b";
            this.bntb.CornerRadius = 8;
            this.bntb.EnterColor = Color.Green;
            this.bntb.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntb.ForeColor = Color.Black;
            this.bntb.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntb.Grp = 2;
            this.bntb.Location = new Point(344, 114);
            this.bntb.Name = "bntb";
            this.bntb.Size = new Size(45, 45);
            this.bntb.TabIndex = 25;
            this.bntb.TabStop = false;
            this.bntb.Tag = ";";
            this.bntb.Text = "b";
            this.bntb.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntv
            // 
            this.bntv.BorderColor = Color.Transparent;
            this.bntv.BorderType = DockStyle.None;
            this.bntv.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntv.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntv.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntv.ButtonText = "v";
            this.bntv.CornerRadius = 8;
            this.bntv.EnterColor = Color.Green;
            this.bntv.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntv.ForeColor = Color.Black;
            this.bntv.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntv.Grp = 2;
            this.bntv.Location = new Point(296, 114);
            this.bntv.Name = "bntv";
            this.bntv.Size = new Size(45, 45);
            this.bntv.TabIndex = 24;
            this.bntv.TabStop = false;
            this.bntv.Tag = ":";
            this.bntv.Text = "v";
            this.bntv.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntc
            // 
            this.bntc.BorderColor = Color.Transparent;
            this.bntc.BorderType = DockStyle.None;
            this.bntc.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntc.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntc.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntc.ButtonText = "c";
            this.bntc.CornerRadius = 8;
            this.bntc.EnterColor = Color.Green;
            this.bntc.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntc.ForeColor = Color.Black;
            this.bntc.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntc.Grp = 2;
            this.bntc.Location = new Point(248, 114);
            this.bntc.Name = "bntc";
            this.bntc.Size = new Size(45, 45);
            this.bntc.TabIndex = 23;
            this.bntc.TabStop = false;
            this.bntc.Tag = "`";
            this.bntc.Text = "c";
            this.bntc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntx
            // 
            this.bntx.BorderColor = Color.Transparent;
            this.bntx.BorderType = DockStyle.None;
            this.bntx.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntx.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntx.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntx.ButtonText = "x";
            this.bntx.CornerRadius = 8;
            this.bntx.EnterColor = Color.Green;
            this.bntx.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntx.ForeColor = Color.Black;
            this.bntx.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntx.Grp = 2;
            this.bntx.Location = new Point(200, 114);
            this.bntx.Name = "bntx";
            this.bntx.Size = new Size(45, 45);
            this.bntx.TabIndex = 22;
            this.bntx.TabStop = false;
            this.bntx.Tag = "'";
            this.bntx.Text = "x";
            this.bntx.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntz
            // 
            this.bntz.BorderColor = Color.Transparent;
            this.bntz.BorderType = DockStyle.None;
            this.bntz.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntz.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntz.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntz.ButtonText = "z";
            this.bntz.CornerRadius = 8;
            this.bntz.EnterColor = Color.Green;
            this.bntz.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntz.ForeColor = Color.Black;
            this.bntz.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntz.Grp = 2;
            this.bntz.Location = new Point(152, 114);
            this.bntz.Name = "bntz";
            this.bntz.Size = new Size(45, 45);
            this.bntz.TabIndex = 21;
            this.bntz.TabStop = false;
            this.bntz.Tag = "!";
            this.bntz.Text = "z";
            this.bntz.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntl
            // 
            this.bntl.BorderColor = Color.Transparent;
            this.bntl.BorderType = DockStyle.None;
            this.bntl.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntl.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntl.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntl.ButtonText = "l";
            this.bntl.CornerRadius = 8;
            this.bntl.EnterColor = Color.Green;
            this.bntl.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntl.ForeColor = Color.Black;
            this.bntl.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntl.Grp = 2;
            this.bntl.Location = new Point(536, 61);
            this.bntl.Name = "bntl";
            this.bntl.Size = new Size(45, 45);
            this.bntl.TabIndex = 18;
            this.bntl.TabStop = false;
            this.bntl.Tag = ")";
            this.bntl.Text = "l";
            this.bntl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntk
            // 
            this.bntk.BorderColor = Color.Transparent;
            this.bntk.BorderType = DockStyle.None;
            this.bntk.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntk.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntk.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntk.ButtonText = "k";
            this.bntk.CornerRadius = 8;
            this.bntk.EnterColor = Color.Green;
            this.bntk.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntk.ForeColor = Color.Black;
            this.bntk.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntk.Grp = 2;
            this.bntk.Location = new Point(488, 61);
            this.bntk.Name = "bntk";
            this.bntk.Size = new Size(45, 45);
            this.bntk.TabIndex = 17;
            this.bntk.TabStop = false;
            this.bntk.Tag = "(";
            this.bntk.Text = "k";
            this.bntk.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntj
            // 
            this.bntj.BorderColor = Color.Transparent;
            this.bntj.BorderType = DockStyle.None;
            this.bntj.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntj.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntj.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntj.ButtonText = "j";
            this.bntj.CornerRadius = 8;
            this.bntj.EnterColor = Color.Green;
            this.bntj.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntj.ForeColor = Color.Black;
            this.bntj.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntj.Grp = 2;
            this.bntj.Location = new Point(440, 61);
            this.bntj.Name = "bntj";
            this.bntj.Size = new Size(45, 45);
            this.bntj.TabIndex = 16;
            this.bntj.TabStop = false;
            this.bntj.Tag = "*";
            this.bntj.Text = "j";
            this.bntj.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnth
            // 
            this.bnth.BorderColor = Color.Transparent;
            this.bnth.BorderType = DockStyle.None;
            this.bnth.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnth.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bnth.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bnth.ButtonText = "h";
            this.bnth.CornerRadius = 8;
            this.bnth.EnterColor = Color.Green;
            this.bnth.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bnth.ForeColor = Color.Black;
            this.bnth.ForeFont = new Font("微软雅黑", 15.75F);
            this.bnth.Grp = 2;
            this.bnth.Location = new Point(392, 61);
            this.bnth.Name = "bnth";
            this.bnth.Size = new Size(45, 45);
            this.bnth.TabIndex = 15;
            this.bnth.TabStop = false;
            this.bnth.Tag = "&";
            this.bnth.Text = "h";
            this.bnth.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntg
            // 
            this.bntg.BorderColor = Color.Transparent;
            this.bntg.BorderType = DockStyle.None;
            this.bntg.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntg.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntg.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntg.ButtonText = "g";
            this.bntg.CornerRadius = 8;
            this.bntg.EnterColor = Color.Green;
            this.bntg.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntg.ForeColor = Color.Black;
            this.bntg.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntg.Grp = 2;
            this.bntg.Location = new Point(344, 61);
            this.bntg.Name = "bntg";
            this.bntg.Size = new Size(45, 45);
            this.bntg.TabIndex = 14;
            this.bntg.TabStop = false;
            this.bntg.Tag = "^";
            this.bntg.Text = "g";
            this.bntg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntf
            // 
            this.bntf.BorderColor = Color.Transparent;
            this.bntf.BorderType = DockStyle.None;
            this.bntf.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntf.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntf.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntf.ButtonText = "f";
            this.bntf.CornerRadius = 8;
            this.bntf.EnterColor = Color.Green;
            this.bntf.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntf.ForeColor = Color.Black;
            this.bntf.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntf.Grp = 2;
            this.bntf.Location = new Point(296, 61);
            this.bntf.Name = "bntf";
            this.bntf.Size = new Size(45, 45);
            this.bntf.TabIndex = 13;
            this.bntf.TabStop = false;
            this.bntf.Tag = "%";
            this.bntf.Text = "f";
            this.bntf.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntd
            // 
            this.bntd.BorderColor = Color.Transparent;
            this.bntd.BorderType = DockStyle.None;
            this.bntd.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntd.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntd.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntd.ButtonText = "d";
            this.bntd.CornerRadius = 8;
            this.bntd.EnterColor = Color.Green;
            this.bntd.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntd.ForeColor = Color.Black;
            this.bntd.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntd.Grp = 2;
            this.bntd.Location = new Point(248, 61);
            this.bntd.Name = "bntd";
            this.bntd.Size = new Size(45, 45);
            this.bntd.TabIndex = 12;
            this.bntd.TabStop = false;
            this.bntd.Tag = "$";
            this.bntd.Text = "d";
            this.bntd.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnts
            // 
            this.bnts.BorderColor = Color.Transparent;
            this.bnts.BorderType = DockStyle.None;
            this.bnts.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnts.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bnts.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bnts.ButtonText = "s";
            this.bnts.CornerRadius = 8;
            this.bnts.EnterColor = Color.Green;
            this.bnts.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bnts.ForeColor = Color.Black;
            this.bnts.ForeFont = new Font("微软雅黑", 15.75F);
            this.bnts.Grp = 2;
            this.bnts.Location = new Point(200, 61);
            this.bnts.Name = "bnts";
            this.bnts.Size = new Size(45, 45);
            this.bnts.TabIndex = 11;
            this.bnts.TabStop = false;
            this.bnts.Tag = "#";
            this.bnts.Text = "s";
            this.bnts.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnta
            // 
            this.bnta.BorderColor = Color.Transparent;
            this.bnta.BorderType = DockStyle.None;
            this.bnta.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnta.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bnta.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bnta.ButtonText = "a";
            this.bnta.CornerRadius = 8;
            this.bnta.EnterColor = Color.Green;
            this.bnta.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bnta.ForeColor = Color.Black;
            this.bnta.ForeFont = new Font("微软雅黑", 15.75F);
            this.bnta.Grp = 2;
            this.bnta.Location = new Point(152, 61);
            this.bnta.Name = "bnta";
            this.bnta.Size = new Size(45, 45);
            this.bnta.TabIndex = 10;
            this.bnta.TabStop = false;
            this.bnta.Tag = "@";
            this.bnta.Text = "a";
            this.bnta.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex10
            // 
            this.bntex10.BorderColor = Color.Transparent;
            this.bntex10.BorderType = DockStyle.None;
            this.bntex10.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex10.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex10.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex10.ButtonText = "0";
            this.bntex10.CornerRadius = 8;
            this.bntex10.EnterColor = Color.Green;
            this.bntex10.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex10.ForeColor = Color.Black;
            this.bntex10.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex10.Grp = 2;
            this.bntex10.Location = new Point(8, 167);
            this.bntex10.Name = "bntex10";
            this.bntex10.Size = new Size(45, 45);
            this.bntex10.TabIndex = 9;
            this.bntex10.TabStop = false;
            this.bntex10.Tag = "0";
            this.bntex10.Text = "p";
            this.bntex10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntp
            // 
            this.bntp.BorderColor = Color.Transparent;
            this.bntp.BorderType = DockStyle.None;
            this.bntp.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntp.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntp.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntp.ButtonText = "p";
            this.bntp.CornerRadius = 8;
            this.bntp.EnterColor = Color.Green;
            this.bntp.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntp.ForeColor = Color.Black;
            this.bntp.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntp.Grp = 2;
            this.bntp.Location = new Point(584, 8);
            this.bntp.Name = "bntp";
            this.bntp.Size = new Size(45, 45);
            this.bntp.TabIndex = 9;
            this.bntp.TabStop = false;
            this.bntp.Tag = "0";
            this.bntp.Text = "p";
            this.bntp.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex9
            // 
            this.bntex9.BorderColor = Color.Transparent;
            this.bntex9.BorderType = DockStyle.None;
            this.bntex9.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex9.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex9.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex9.ButtonText = "9";
            this.bntex9.CornerRadius = 8;
            this.bntex9.EnterColor = Color.Green;
            this.bntex9.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex9.ForeColor = Color.Black;
            this.bntex9.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex9.Grp = 2;
            this.bntex9.Location = new Point(104, 8);
            this.bntex9.Name = "bntex9";
            this.bntex9.Size = new Size(45, 45);
            this.bntex9.TabIndex = 8;
            this.bntex9.TabStop = false;
            this.bntex9.Tag = "9";
            this.bntex9.Text = "o";
            this.bntex9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnto
            // 
            this.bnto.BorderColor = Color.Transparent;
            this.bnto.BorderType = DockStyle.None;
            this.bnto.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnto.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bnto.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bnto.ButtonText = "o";
            this.bnto.CornerRadius = 8;
            this.bnto.EnterColor = Color.Green;
            this.bnto.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bnto.ForeColor = Color.Black;
            this.bnto.ForeFont = new Font("微软雅黑", 15.75F);
            this.bnto.Grp = 2;
            this.bnto.Location = new Point(536, 8);
            this.bnto.Name = "bnto";
            this.bnto.Size = new Size(45, 45);
            this.bnto.TabIndex = 8;
            this.bnto.TabStop = false;
            this.bnto.Tag = "9";
            this.bnto.Text = "o";
            this.bnto.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex8
            // 
            this.bntex8.BorderColor = Color.Transparent;
            this.bntex8.BorderType = DockStyle.None;
            this.bntex8.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex8.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex8.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex8.ButtonText = "8";
            this.bntex8.CornerRadius = 8;
            this.bntex8.EnterColor = Color.Green;
            this.bntex8.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex8.ForeColor = Color.Black;
            this.bntex8.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex8.Grp = 2;
            this.bntex8.Location = new Point(56, 8);
            this.bntex8.Name = "bntex8";
            this.bntex8.Size = new Size(45, 45);
            this.bntex8.TabIndex = 7;
            this.bntex8.TabStop = false;
            this.bntex8.Tag = "8";
            this.bntex8.Text = "i";
            this.bntex8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnti
            // 
            this.bnti.BorderColor = Color.Transparent;
            this.bnti.BorderType = DockStyle.None;
            this.bnti.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnti.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bnti.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bnti.ButtonText = "i";
            this.bnti.CornerRadius = 8;
            this.bnti.EnterColor = Color.Green;
            this.bnti.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bnti.ForeColor = Color.Black;
            this.bnti.ForeFont = new Font("微软雅黑", 15.75F);
            this.bnti.Grp = 2;
            this.bnti.Location = new Point(488, 8);
            this.bnti.Name = "bnti";
            this.bnti.Size = new Size(45, 45);
            this.bnti.TabIndex = 7;
            this.bnti.TabStop = false;
            this.bnti.Tag = "8";
            this.bnti.Text = "i";
            this.bnti.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex7
            // 
            this.bntex7.BorderColor = Color.Transparent;
            this.bntex7.BorderType = DockStyle.None;
            this.bntex7.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex7.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex7.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex7.ButtonText = "7";
            this.bntex7.CornerRadius = 8;
            this.bntex7.EnterColor = Color.Green;
            this.bntex7.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex7.ForeColor = Color.Black;
            this.bntex7.ForeFont = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex7.Grp = 2;
            this.bntex7.Location = new Point(8, 8);
            this.bntex7.Name = "bntex7";
            this.bntex7.Size = new Size(45, 45);
            this.bntex7.TabIndex = 6;
            this.bntex7.TabStop = false;
            this.bntex7.Tag = "7";
            this.bntex7.Text = "u";
            this.bntex7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntu
            // 
            this.bntu.BorderColor = Color.Transparent;
            this.bntu.BorderType = DockStyle.None;
            this.bntu.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntu.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntu.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntu.ButtonText = "u";
            this.bntu.CornerRadius = 8;
            this.bntu.EnterColor = Color.Green;
            this.bntu.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntu.ForeColor = Color.Black;
            this.bntu.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntu.Grp = 2;
            this.bntu.Location = new Point(440, 8);
            this.bntu.Name = "bntu";
            this.bntu.Size = new Size(45, 45);
            this.bntu.TabIndex = 6;
            this.bntu.TabStop = false;
            this.bntu.Tag = "7";
            this.bntu.Text = "u";
            this.bntu.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex6
            // 
            this.bntex6.BorderColor = Color.Transparent;
            this.bntex6.BorderType = DockStyle.None;
            this.bntex6.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex6.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex6.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex6.ButtonText = "6";
            this.bntex6.CornerRadius = 8;
            this.bntex6.EnterColor = Color.Green;
            this.bntex6.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex6.ForeColor = Color.Black;
            this.bntex6.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex6.Grp = 2;
            this.bntex6.Location = new Point(104, 61);
            this.bntex6.Name = "bntex6";
            this.bntex6.Size = new Size(45, 45);
            this.bntex6.TabIndex = 5;
            this.bntex6.TabStop = false;
            this.bntex6.Tag = "6";
            this.bntex6.Text = "y";
            this.bntex6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnty
            // 
            this.bnty.BorderColor = Color.Transparent;
            this.bnty.BorderType = DockStyle.None;
            this.bnty.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnty.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bnty.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bnty.ButtonText = "y";
            this.bnty.CornerRadius = 8;
            this.bnty.EnterColor = Color.Green;
            this.bnty.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bnty.ForeColor = Color.Black;
            this.bnty.ForeFont = new Font("微软雅黑", 15.75F);
            this.bnty.Grp = 2;
            this.bnty.Location = new Point(392, 8);
            this.bnty.Name = "bnty";
            this.bnty.Size = new Size(45, 45);
            this.bnty.TabIndex = 5;
            this.bnty.TabStop = false;
            this.bnty.Tag = "6";
            this.bnty.Text = "y";
            this.bnty.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex5
            // 
            this.bntex5.BorderColor = Color.Transparent;
            this.bntex5.BorderType = DockStyle.None;
            this.bntex5.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex5.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex5.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex5.ButtonText = "5";
            this.bntex5.CornerRadius = 8;
            this.bntex5.EnterColor = Color.Green;
            this.bntex5.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex5.ForeColor = Color.Black;
            this.bntex5.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex5.Grp = 2;
            this.bntex5.Location = new Point(56, 61);
            this.bntex5.Name = "bntex5";
            this.bntex5.Size = new Size(45, 45);
            this.bntex5.TabIndex = 4;
            this.bntex5.TabStop = false;
            this.bntex5.Tag = "5";
            this.bntex5.Text = "t";
            this.bntex5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex4
            // 
            this.bntex4.BorderColor = Color.Transparent;
            this.bntex4.BorderType = DockStyle.None;
            this.bntex4.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex4.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex4.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex4.ButtonText = "4";
            this.bntex4.CornerRadius = 8;
            this.bntex4.EnterColor = Color.Green;
            this.bntex4.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex4.ForeColor = Color.Black;
            this.bntex4.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex4.Grp = 2;
            this.bntex4.Location = new Point(8, 61);
            this.bntex4.Name = "bntex4";
            this.bntex4.Size = new Size(45, 45);
            this.bntex4.TabIndex = 3;
            this.bntex4.TabStop = false;
            this.bntex4.Tag = "4";
            this.bntex4.Text = "r";
            this.bntex4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntt
            // 
            this.bntt.BorderColor = Color.Transparent;
            this.bntt.BorderType = DockStyle.None;
            this.bntt.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntt.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntt.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntt.ButtonText = "t";
            this.bntt.CornerRadius = 8;
            this.bntt.EnterColor = Color.Green;
            this.bntt.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntt.ForeColor = Color.Black;
            this.bntt.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntt.Grp = 2;
            this.bntt.Location = new Point(344, 8);
            this.bntt.Name = "bntt";
            this.bntt.Size = new Size(45, 45);
            this.bntt.TabIndex = 4;
            this.bntt.TabStop = false;
            this.bntt.Tag = "5";
            this.bntt.Text = "t";
            this.bntt.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex3
            // 
            this.bntex3.BorderColor = Color.Transparent;
            this.bntex3.BorderType = DockStyle.None;
            this.bntex3.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex3.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex3.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex3.ButtonText = "3";
            this.bntex3.CornerRadius = 8;
            this.bntex3.EnterColor = Color.Green;
            this.bntex3.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex3.ForeColor = Color.Black;
            this.bntex3.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex3.Grp = 2;
            this.bntex3.Location = new Point(104, 114);
            this.bntex3.Name = "bntex3";
            this.bntex3.Size = new Size(45, 45);
            this.bntex3.TabIndex = 2;
            this.bntex3.TabStop = false;
            this.bntex3.Tag = "3";
            this.bntex3.Text = "e";
            this.bntex3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntr
            // 
            this.bntr.BorderColor = Color.Transparent;
            this.bntr.BorderType = DockStyle.None;
            this.bntr.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntr.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntr.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntr.ButtonText = "r";
            this.bntr.CornerRadius = 8;
            this.bntr.EnterColor = Color.Green;
            this.bntr.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntr.ForeColor = Color.Black;
            this.bntr.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntr.Grp = 2;
            this.bntr.Location = new Point(296, 8);
            this.bntr.Name = "bntr";
            this.bntr.Size = new Size(45, 45);
            this.bntr.TabIndex = 3;
            this.bntr.TabStop = false;
            this.bntr.Tag = "4";
            this.bntr.Text = "r";
            this.bntr.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = Color.Transparent;
            this.bntex2.BorderType = DockStyle.None;
            this.bntex2.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex2.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex2.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex2.ButtonText = "2";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = Color.Green;
            this.bntex2.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = Color.Black;
            this.bntex2.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex2.Grp = 2;
            this.bntex2.Location = new Point(56, 114);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new Size(45, 45);
            this.bntex2.TabIndex = 1;
            this.bntex2.TabStop = false;
            this.bntex2.Tag = "2";
            this.bntex2.Text = "w";
            this.bntex2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bnte
            // 
            this.bnte.BorderColor = Color.Transparent;
            this.bnte.BorderType = DockStyle.None;
            this.bnte.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnte.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bnte.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bnte.ButtonText = "e";
            this.bnte.CornerRadius = 8;
            this.bnte.EnterColor = Color.Green;
            this.bnte.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bnte.ForeColor = Color.Black;
            this.bnte.ForeFont = new Font("微软雅黑", 15.75F);
            this.bnte.Grp = 2;
            this.bnte.Location = new Point(248, 8);
            this.bnte.Name = "bnte";
            this.bnte.Size = new Size(45, 45);
            this.bnte.TabIndex = 2;
            this.bnte.TabStop = false;
            this.bnte.Tag = "3";
            this.bnte.Text = "e";
            this.bnte.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = Color.Transparent;
            this.bntex1.BorderType = DockStyle.Fill;
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex1.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntex1.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntex1.ButtonText = "1";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = Color.Green;
            this.bntex1.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = Color.Black;
            this.bntex1.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntex1.Grp = 0;
            this.bntex1.Location = new Point(8, 114);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new Size(45, 45);
            this.bntex1.TabIndex = 0;
            this.bntex1.TabStop = false;
            this.bntex1.Tag = "1";
            this.bntex1.Text = "q";
            this.bntex1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntw
            // 
            this.bntw.BorderColor = Color.Transparent;
            this.bntw.BorderType = DockStyle.None;
            this.bntw.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntw.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntw.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntw.ButtonText = "w";
            this.bntw.CornerRadius = 8;
            this.bntw.EnterColor = Color.Green;
            this.bntw.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntw.ForeColor = Color.Black;
            this.bntw.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntw.Grp = 2;
            this.bntw.Location = new Point(200, 8);
            this.bntw.Name = "bntw";
            this.bntw.Size = new Size(45, 45);
            this.bntw.TabIndex = 1;
            this.bntw.TabStop = false;
            this.bntw.Tag = "2";
            this.bntw.Text = "w";
            this.bntw.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bntq
            // 
            this.bntq.BorderColor = Color.Transparent;
            this.bntq.BorderType = DockStyle.Fill;
            this.bntq.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntq.ButtonGotColor = Color.FromArgb(247, 120, 30);
            this.bntq.ButtonLostColor = Color.FromArgb(255, 240, 229);
            this.bntq.ButtonText = "q";
            this.bntq.CornerRadius = 8;
            this.bntq.EnterColor = Color.Green;
            this.bntq.Font = new Font("宋体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntq.ForeColor = Color.Black;
            this.bntq.ForeFont = new Font("微软雅黑", 15.75F);
            this.bntq.Grp = 0;
            this.bntq.Location = new Point(152, 8);
            this.bntq.Name = "bntq";
            this.bntq.Size = new Size(45, 45);
            this.bntq.TabIndex = 0;
            this.bntq.TabStop = false;
            this.bntq.Tag = "1";
            this.bntq.Text = "q";
            this.bntq.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // KeyBoradFood
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = global::MILELOR.Cloud.POS.ControlEx.Properties.Resources.底色;
            this.Controls.Add(this.panel1);
            this.Name = "KeyBoradFood";
            this.Size = new Size(640, 220);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntcaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntdel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntq)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container whose children are enumerated by BindEvent, DisEvent, UpLow and ShowKeyBoard.
        /// </summary>
        private Panel panel1;
        private Bntex bntdel;
        private Bntex bntm;
        private Bntex bntn;
        private Bntex bntb;
        private Bntex bntv;
        private Bntex bntc;
        private Bntex bntx;
        private Bntex bntz;
        private Bntex bntl;
        private Bntex bntk;
        private Bntex bntj;
        private Bntex bnth;
        private Bntex bntg;
        private Bntex bntf;
        private Bntex bntd;
        private Bntex bnts;
        private Bntex bnta;
        private Bntex bntp;
        private Bntex bnto;
        private Bntex bnti;
        private Bntex bntu;
        private Bntex bnty;
        private Bntex bntt;
        private Bntex bntr;
        private Bntex bnte;
        private Bntex bntw;
        private Bntex bntq;
        private Bntex bntex10;
        private Bntex bntex9;
        private Bntex bntex8;
        private Bntex bntex7;
        private Bntex bntex6;
        private Bntex bntex5;
        private Bntex bntex4;
        private Bntex bntex3;
        private Bntex bntex2;
        private Bntex bntex1;
        private Bntex bntenter;
        private Bntex bntex12;
        private Bntex bntex13;
        private Bntex bntesc;
        private Bntex bntcaps;
        private Bntex bntex15;
    }
}
