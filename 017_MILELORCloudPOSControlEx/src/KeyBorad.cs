/*
 * Implements an on-screen keyboard as a UserControl that turns clicks on its Bntex keys into
 * keystrokes for the TextBox assigned through SetTxtBox. A letter grid sits in panel1 and a symbol
 * grid in panel2. ShowEx shows panel1 and attaches one click handler to every key, chosen once at
 * construction: KeyboardPress, which injects keys through InputSimulator, or MiniKeyboardPress,
 * which uses SendKeys. Each key's ButtonText decides what is sent, and the caps and symbol buttons
 * rewrite those captions in place. SetTxtBox must be assigned before any key is clicked, because
 * both handlers focus that box first.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WindowsInput;
using WindowsInput.Native;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 虚拟键盘
    /// </summary>
    public partial class KeyBorad : UserControl
    {
        /// <summary>
        /// Caption of the most recently clicked key, overwritten on every press.
        /// </summary>
        private string sText = String.Empty;
        /// <summary>
        /// Target box for simulated input; both press handlers call Focus on it, so it must be set
        /// before the first click.
        /// </summary>
        private TextBox txttemp;
        private int lowup;

        /// <summary>
        /// When true, pressing Enter also closes the parent form; only ShowEx(bool) changes it.
        /// </summary>
        private bool isClose = false;

        /// <summary>
        /// Decides which handler BindEvent attaches and DisEvent removes; it is set only in the
        /// constructor, so both methods always act on the same handler.
        /// </summary>
        private bool isWin10 = false;

        InputSimulator sim = new InputSimulator();

        /// <summary>
        /// 返回事件
        /// </summary>
        public event Action<string> backRet;

        /// <summary>
        /// Constructor for KeyBorad
        /// </summary>
        public KeyBorad()
        {
            InitializeComponent();

            // Double buffering and user painting cut flicker while the keys repaint; UpdateStyles
            // applies the new flags.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer
               | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor
               | ControlStyles.UserPaint, true);
            UpdateStyles();

            isWin10 = MILELOR.Utility.UtilityWindows.IsWindows10();
        }

        /// <summary>
        /// 需要访问的控件
        /// </summary>
        public Control SetTxtBox
        {
            private get
            {
                return txttemp;
            }
            // Throws InvalidCastException unless the control is a TextBox.
            set
            {
                txttemp = (TextBox)value;
            }
        }
        /// <summary>
        /// 是否关闭
        /// </summary>
        /// <param name="_isClose"></param>
        public void ShowEx(bool _isClose)
        {
            // DisEvent runs before BindEvent, so calling ShowEx repeatedly leaves each key with
            // exactly one press handler instead of stacking duplicates.
            isClose = _isClose;
            panel1.Visible = true;
            panel2.Visible = false;
            DisEvent();
            BindEvent();
        }

        /// <summary>
        /// Same as ShowEx(bool) but keeps whatever isClose value was set before.
        /// </summary>
        public void ShowEx()
        {
            panel1.Visible = true;
            panel2.Visible = false;
            DisEvent();
            BindEvent();
        }

        /// <summary>
        /// Every Bntex in both panels is wired, including Esc, caps and switch keys that also have
        /// designer Click handlers; their multi-character captions match no branch in the press
        /// handlers, so those keys send nothing.
        /// </summary>
        public void BindEvent()
        {
            foreach (Control _ctl in panel1.Controls)
            {
                if (_ctl is Bntex)
                {
                    if (isWin10)
                    {
                        _ctl.Click += KeyboardPress;
                    }
                    else
                    {
                        _ctl.Click += MiniKeyboardPress;
                    }
                }
            }
            foreach (Control _ctl in panel2.Controls)
            {
                if (_ctl is Bntex)
                {
                    if (isWin10)
                    {
                        _ctl.Click += KeyboardPress;
                    }
                    else
                    {
                        _ctl.Click += MiniKeyboardPress;
                    }
                }
            }
        }

        /// <summary>
        /// Removing a handler that was never attached has no effect, so this is harmless on the
        /// first ShowEx call.
        /// </summary>
        public void DisEvent()
        {
            foreach (Control _ctl in panel1.Controls)
            {
                if (_ctl is Bntex)
                {
                    if (isWin10)
                    {
                        _ctl.Click -= KeyboardPress;
                    }
                    else
                    {
                        _ctl.Click -= MiniKeyboardPress;
                    }
                }
            }
            foreach (Control _ctl in panel2.Controls)
            {
                if (_ctl is Bntex)
                {
                    if (isWin10)
                    {
                        _ctl.Click -= KeyboardPress;
                    }
                    else
                    {
                        _ctl.Click -= MiniKeyboardPress;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the clicked key's ButtonText, not its Text, so a caption changed by UpLow
        /// or ShowKeyBoard changes what is typed.
        /// </summary>
        private void KeyboardPress(object sender, EventArgs e)
        {
            txttemp = SetTxtBox as TextBox;
            sText = ((Bntex)sender).ButtonText;
            // Focus moves first so the injected keystrokes land in the target box.
            txttemp.Focus();

            if (sText == "Enter") //回车
            {
                sim.Keyboard.KeyPress(VirtualKeyCode.RETURN);
                // The form is closed only after RETURN has been sent, so the box still receives
                // Enter.
                if (isClose)
                {
                    ParentForm.Close();
                    if (SysPara.Instance.setupOpSet.IsHandWrite) ShowKeyBorard.KillHandInput();
                }
            }
            else if (sText == "Del")
            {
                sim.Keyboard.KeyPress(VirtualKeyCode.BACK);
            }
            else if (sText == " ")
            {
                sim.Keyboard.KeyPress(VirtualKeyCode.SPACE);
            }
            else if (sText == "_" || sText == "——" || sText == "`" || sText == "~" || sText == "[" || sText == "]"
                || sText == "{" || sText == "}" || sText == "|" || sText == "?" || sText == "," || sText == "<"
                || sText == ">" || sText == ";" || sText == ":" || sText == "'")
            {
                // These punctuation marks go through TextEntry as literal characters instead of
                // virtual key codes.
                sim.Keyboard.TextEntry(sText);
            }
            else if (sText.Length == 1)
            {
                var w = sText.First();
                bool caplock = InputHelper.IsCapsLook();
                // The Caps Lock state is passed in so the returned codes produce the case shown on
                // the key; a result with one code is a plain press, two codes are modifier plus
                // key, and any other count sends nothing.
                List<VirtualKeyCode> vcode = Utils.ToVirtualKeyCode(sText, caplock);
                if (vcode?.Count > 0)
                {
                    if (vcode.Count == 1)
                    {
                        sim.Keyboard.KeyPress(vcode[0]);
                    }
                    else if (vcode.Count == 2)
                    {
                        sim.Keyboard.ModifiedKeyStroke(vcode[0], vcode[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Fallback handler for systems that are not Windows 10, using SendKeys; it also switches
        /// the box's IME on before sending.
        /// </summary>
        private void MiniKeyboardPress(object sender, EventArgs e)
        {
            txttemp = SetTxtBox as TextBox;
            sText = ((Bntex)sender).ButtonText;
            txttemp.Focus();
            txttemp.ImeMode = ImeMode.On;

            if (sText == "Enter") //回车
            {
                SendKeys.Send("{Enter}");
                if (isClose)
                {
                    ParentForm.Close();
                    if (SysPara.Instance.setupOpSet.IsHandWrite) ShowKeyBorard.KillHandInput();
                }
            }
            else if (sText == "Del")
            {
                SendKeys.Send("{BACKSPACE}");
            }
            else if (sText == " ")
            {
                SendKeys.Send(" ");
            }
            else if (sText == "——")
            {
                SendKeys.Send(sText);
            }
            else if (sText.Length == 1)
            {
                var w = sText.First();
                // With a Chinese input method active, letters are always sent in lowercase, so a
                // key showing "A" sends "a".
                if (InputMethodChecker.IsChineseInputMethod() && ((w >= 65 && w <= 90) || (w >= 97 && w <= 122)))
                {
                    string a = sText.ToLower();
                    SendKeys.Send(a);
                }
                else
                {
                    // Letters and digits need no escaping in SendKeys; characters outside
                    // printable ASCII, other than the "——" case above, are not sent.
                    if ((w >= 65 && w <= 90) || (w >= 97 && w <= 122) || (w >= 48 && w <= 57))
                    {
                        SendKeys.Send(sText);
                    }
                    else if (w >= 33 && w <= 126)
                    {
                        // SendKeys gives + ^ % ~ ( ) { } [ ] special meaning, so wrapping in
                        // braces sends the character literally; for example "+" becomes "{+}".
                        // Non-letters above 96, such as "|" and "~", are sent the same way.
                        SendKeys.Send("{" + sText + "}");
                    }
                }
            }
        }

        /// <summary>
        /// Sends a key-down through keybd_event, runs the base key handling, then sends the
        /// matching key-up with flag 2.
        /// </summary>
        private void ctl_KeyDown(object sender, KeyEventArgs e)
        {
            WindowsAPI.keybd_event((byte)e.KeyCode, (byte)0, 0, 0);
            base.OnKeyDown(e);
            WindowsAPI.keybd_event((byte)e.KeyCode, (byte)0, 2, 0);
        }

        /// <summary>
        /// type 0 lowercases and any other value uppercases the single-letter captions in panel1;
        /// blank, multi-character and non-letter captions are left alone.
        /// </summary>
        private void UpLow(int type)
        {
            if (type == 0) //小写
            {
                foreach (Control _ctl in panel1.Controls)
                {
                    Bntex _bntex = (Bntex)_ctl;

                    if (string.IsNullOrWhiteSpace(_bntex.ButtonText))
                    {
                        continue;
                    }
                    else if (_bntex.ButtonText.Length == 1)
                    {
                        var w = _bntex.ButtonText.First();
                        if (_ctl is Bntex && ((w >= 65 && w <= 90) || (w >= 97 && w <= 122)))
                        {
                            _bntex.ButtonText = _bntex.ButtonText.ToLower();
                        }
                    }
                }
            }
            else //大写
            {
                foreach (Control _ctl in panel1.Controls)
                {
                    Bntex _bntex = (Bntex)_ctl;
                    if (string.IsNullOrWhiteSpace(_bntex.ButtonText))
                    {
                        continue;
                    }
                    else if (_bntex.ButtonText.Length == 1)
                    {
                        var w = _bntex.ButtonText.First();
                        if (_ctl is Bntex && ((w >= 65 && w <= 90) || (w >= 97 && w <= 122)))
                        {
                            _bntex.ButtonText = _bntex.ButtonText.ToUpper();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 切换字母与符号键盘
        /// </summary>
        /// <param name="style"></param>
        private void ShowKeyBoard(int style)
        {
            // Swaps every panel1 key's ButtonText with its Tag, so calling it twice restores the
            // layout; for example bnta goes from "a" with Tag "@" to "@" with Tag "a". The style
            // argument does not change the result.
            string temp = string.Empty;
            foreach (Control _ctl in panel1.Controls)
            {
                if (_ctl is Bntex)
                {
                    Bntex _bnt = (Bntex)_ctl;
                    temp = _bnt.ButtonText;
                    _bnt.ButtonText = _bnt.Tag.ToString();
                    _bnt.Tag = temp;
                }
            }
        }

        private void bnt29_Click(object sender, EventArgs e)
        {
            ShowKeyBoard(0);
        }

        /// <summary>
        /// The label tracks the case shown: "小写" leads to uppercasing and relabeling "大写", and the
        /// reverse. While the symbol layer is shown, this key's caption is its Tag "  ", so neither
        /// branch runs.
        /// </summary>
        private void bntcaps_Click(object sender, EventArgs e)
        {
            if (bntcaps.ButtonText == "小写")
            {
                UpLow(1);
                lowup = 0;
                bntcaps.ButtonText = "大写";
            }
            else if (bntcaps.ButtonText == "大写")
            {
                UpLow(0);
                lowup = 1;
                bntcaps.ButtonText = "小写";
            }
        }

        private void bntnum_Click(object sender, EventArgs e)
        {
            ShowKeyBoard(1);
        }

        /// <summary>
        /// Starts handwriting input when configured, then sends Ctrl+Shift, the key chord for
        /// cycling input methods; "+^" is SendKeys notation for Shift and Ctrl.
        /// </summary>
        private void bntex1_Click(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsHandWrite) ShowKeyBorard.StartHandInput();
            if (isWin10)
            {
                sim.Keyboard.ModifiedKeyStroke(VirtualKeyCode.CONTROL, VirtualKeyCode.SHIFT);
            }
            else
            {
                SendKeys.Send("+^");
            }
        }

        /// <summary>
        /// Reports Esc to the backRet subscriber instead of sending a keystroke.
        /// </summary>
        private void bntesc_Click(object sender, EventArgs e)
        {
            backRet("Esc");
        }

        /// <summary>
        /// Labels bntex1 for handwriting or input switching to match the IsHandWrite setting.
        /// </summary>
        private void KeyBorad_Load(object sender, EventArgs e)
        {
            if (!SysPara.Instance.setupOpSet.IsHandWrite) bntex1.ButtonText = "切换输入";
            else bntex1.ButtonText = "手写板";
        }

        /// <summary>
        /// Sends Ctrl+Space on Windows 10 and a Shift press through SendKeys elsewhere.
        /// </summary>
        private void btnShift_Click(object sender, EventArgs e)
        {
            if (isWin10)
            {
                sim.Keyboard.ModifiedKeyStroke(VirtualKeyCode.CONTROL, VirtualKeyCode.SPACE);
            }
            else
            {
                SendKeys.Send("+");
            }
        }

        /// <summary>
        /// 收起事件—设计器使用
        /// </summary>
        [Description("收起点击事件")]
        [Category("自定义")]
        public event EventHandler RetractClike;
    }
}
