/*
 * An on-screen keyboard control made of a numeric pad panel and a letter panel of ButtonEx keys.
 * Once ShowEx has bound the keys, every click goes to MiniKeyboardPress. A caller assigns the
 * target TextBox through SetTxtBox and subscribes to backRet to learn when Enter or Esc was
 * pressed. While a HandWrite instance is held, a press edits the TextBox text directly; otherwise
 * it is forwarded as a keystroke through SendKeys. The caps key flips letter labels between cases
 * through UpLow, and the load handler starts them in lower case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 新版本键盘
    /// </summary>
    public partial class KeyBorad : UserControl
    {
        public KeyBorad()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }
        #region 属性

        TextBox txttemp = null;
        /// <summary>
        /// The setter casts to TextBox, so passing any other control type throws; passing null
        /// makes every key press a no-op.
        /// </summary>
        public Control SetTxtBox
        {
            private get
            {
                return txttemp;
            }
            set
            {
                txttemp = (TextBox)value;
            }
        }

        string sText = string.Empty;//记录键盘值
        bool isClose = false;//发完回车后是否关闭该键盘,使用ShowEx(bool _isClose)方法设置，默认false
        /// <summary>
        /// 点击“Enter、Esc”委托方法(表示你将离开此键盘)
        /// </summary>
        public event Action<string> backRet;

        /// <summary>
        /// 显示新键盘界面
        /// </summary>
        public void ShowEx(bool _isClose)
        {
            isClose = _isClose;
            this.pnlNumKey.Visible = true;
            // Unbinding first means repeated ShowEx calls never attach MiniKeyboardPress twice,
            // because removing a handler that is not attached does nothing.
            DisEvent();
            BindEvent();
        }
        /// <summary>
        /// This overload keeps whatever isClose value an earlier ShowEx(bool) call left.
        /// </summary>
        public void ShowEx()
        {
            this.pnlNumKey.Visible = true;
            DisEvent();
            BindEvent();
        }
        /// <summary>
        /// 绑定事件
        /// </summary>
        public void BindEvent()
        {
            // Only ButtonEx children of the two panels are wired. bntcap and bntcaps also receive
            // this handler alongside their own Click handlers, and their multi-character labels
            // match no branch in the SendKeys path.
            foreach (Control item in pnlNum.Controls)
            {
                if (item is ButtonEx)
                {
                    item.Click += MiniKeyboardPress;//绑定事件
                }
            }
            foreach (Control item in pnlChar.Controls)
            {
                if (item is ButtonEx)
                {
                    item.Click += MiniKeyboardPress;//绑定事件
                }
            }
        }
        /// <summary>
        /// 解绑事件
        /// </summary>
        public void DisEvent()
        {
            foreach (Control item in pnlNum.Controls)
            {
                if (item is ButtonEx)
                {
                    item.Click -= MiniKeyboardPress;
                }
            }
            foreach (Control item in pnlChar.Controls)
            {
                if (item is ButtonEx)
                {
                    item.Click -= MiniKeyboardPress;
                }
            }
        }
        #endregion
        #region 按钮事件
        private void MiniKeyboardPress(object sender, EventArgs e)//迷你键盘按钮事件
        {
            try
            {
                if(txttemp==null)
                    return;
                txttemp = (TextBox)SetTxtBox;
                // The visible label is used, not Tag, so the case UpLow gives a letter key decides
                // the character that is sent.
                sText = ((ButtonEx)sender).Text;
                txttemp.Focus();
                // In this direct-edit path, Del on an empty TextBox does not return and falls
                // through to the SendKeys backspace branch below.
                if (this.handWrite != null && sText != "Enter" && sText != "Esc")
                {
                    if (sText.Equals("Del"))
                    {
                        if (txttemp.Text.Length > 0)
                        {
                            txttemp.Text = txttemp.Text.Remove(txttemp.Text.Length - 1, 1);
                            return;
                        }
                    }
                    else
                    {
                        txttemp.Text += sText;
                        return;
                    }
                }
                if (sText == "Enter")
                {
                    if (handWrite != null)
                    {
                        handWrite.Close();
                        handWrite = null;
                    }
                    backRet("Enter");  //点击Enter键，每次调用都要关闭/释放HandInput资源
                    // The panel hides only when ShowEx(true) set isClose; Esc never hides it.
                    if (isClose)
                        this.pnlNumKey.Visible = false;
                }
                else if (sText == "Esc")
                {
                    if (handWrite != null)
                    {
                        handWrite.Close();
                        handWrite = null;
                    }
                    backRet("Esc");
                    ShowKeyBorard.KillHandInput();
                }
                else if (sText == "Del")
                {
                    // SendKeys targets whichever control has focus, which is why txttemp.Focus()
                    // runs first.
                    SendKeys.Send("{BACKSPACE}");
                }
                else if (sText == " ")
                {
                    SendKeys.Send(" ");
                }
                else if (sText.Length == 1)
                {
                    // Letters (65–90, 97–122) and digits (48–57) are sent as they are. Other
                    // characters from 33 to 96 are braced so SendKeys treats them literally; for
                    // example "." becomes "{.}". Characters above 122 send nothing.
                    int i = (int)sText.First();
                    if (i >= 65 && i <= 90 || i >= 97 && i <= 122 || i >= 48 && i <= 57)
                        SendKeys.Send(sText);
                    else if (i >= 33 && i <= 96)
                        SendKeys.Send("{" + sText + "}");
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so a failed press leaves the TextBox
                // unchanged without surfacing an error.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 大小写切换
        /// </summary>
        private void UpLow(int type)
        {
            // Type 0 lowercases and any other value uppercases. The condition groups as (ButtonEx
            // and upper-case) or lower-case, and either way only single ASCII letters change.
            // Labels like "Del" or " " are skipped. Both ButtonText (the drawn label) and Text
            // (the value sent) are updated.
            int t;
            if (type == 0)
            {
                foreach (Control ctl in pnlChar.Controls)
                {
                    var n = (ButtonEx)ctl;
                    if (string.IsNullOrWhiteSpace(n.Text))
                        continue;
                    if (n.Text.Length == 1)
                    {
                        t = (int)n.Text.First();
                        if (ctl is ButtonEx && t >= 65 && t <= 90 || t >= 97 && t <= 122)
                        {
                            n.ButtonText = n.Text.ToLower();
                            n.Text = n.Text.ToLower();
                        }
                    }
                }
            }
            else
            {
                foreach (Control ctl in pnlChar.Controls)
                {
                    var n = (ButtonEx)ctl;
                    if (string.IsNullOrWhiteSpace(n.Text))
                        continue;
                    if (n.Text.Length == 1)
                    {
                        t = (int)n.Text.First();
                        if (ctl is ButtonEx && t >= 65 && t <= 90 || t >= 97 && t <= 122)
                        {
                            n.ButtonText = n.Text.ToUpper();
                            n.Text = n.Text.ToUpper();
                        }
                    }
                }
            }
        }
        private HandWrite handWrite = null;

        int lowup = 0;
        /// <summary>
        /// 切换上下键
        /// </summary>
        public void ShowKeyBoard(int style)
        {
            string text = string.Empty;
            // Each matching control's Text and Tag are swapped, so a second call restores the
            // first state. Only direct children of pnlNumKey are examined.
            foreach (Control ctl in pnlNumKey.Controls)
            {
                if (ctl is ButtonEx)
                {
                    var bn = (ButtonEx)ctl;
                    text = bn.Text;
                    bn.Text = bn.Tag.ToString();
                    bn.Tag = text;
                }
            }
        }

        private void bnt29_Click(object sender, EventArgs e)
        {
            ShowKeyBoard(0);
        }
        /// <summary>
        /// 大小写切换
        /// </summary>
        private void bntcaps_Click(object sender, EventArgs e)
        {
            // The button shows the case it will switch to. When it reads 小写, letters become lower
            // case and the label changes to 大写, and the reverse happens on the next press.
            if (bntcaps.ButtonText == "小写")
            {
                UpLow(0);
                bntcaps.Text = bntcaps.ButtonText = "大写";
            }
            else if (bntcaps.ButtonText == "大写")
            {
                UpLow(1);
                bntcaps.Text = bntcaps.ButtonText = "小写";
            }
        }

        private void bntnum_Click(object sender, EventArgs e)
        {
            ShowKeyBoard(1);
        }

        private void bntcap_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.StartHandInput();
            // Focus returns to the target so later key presses reach it after hand input starts.
            if (txttemp != null)
            txttemp.Focus();
        }

        private void KeyBorad_Load(object sender, EventArgs e)
        {
            // The label is chosen by operating-system bitness: 32-bit shows 切换输入, 64-bit shows
            // 手写板.
            if(!Environment.Is64BitOperatingSystem)
            {
                bntcap.ButtonText = "切换输入";
            }
            else { bntcap.ButtonText = "手写板"; }
            // Setting the label to 大写 while lowercasing the letters keeps the label in step with
            // the rule bntcaps_Click relies on.
            bntcaps.ButtonText = "大写";
            UpLow(0);
        }
        #endregion
    }
}
