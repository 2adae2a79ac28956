/*
 * A numeric on-screen keypad that turns button presses into keystrokes for a text box, or into
 * callbacks. The constructor builds the layout, then attaches one shared click handler to every
 * ButtonEx on the keypad panel. That handler focuses txtbox and sends keys through SendKeys, which
 * delivers them to the focused control. The confirm and cancel buttons report "Enter" and "Esc"
 * through backRet instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public partial class NumerKeyBoard : UserControl
    {
        public event Action<string> backRet;

        public NumerKeyBoard()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, true);

            // Must run after InitializeComponent so the panel's buttons exist. Calling it again
            // attaches the handler a second time, so each press would act twice.
            BindEvent();
        }
        public void BindEvent()
        {
            foreach (Control c in this.pnlKeyboard.Controls)
            {
                if (c is ButtonEx)
                {
                    c.Click += new EventHandler(MiniKeyboardPress);
                }
            }
        }
        private void MiniKeyboardPress(object sender, EventArgs e)
        {
            string key = string.Empty;
            // Keys are chosen by the caption in ButtonText, not by buttonValue, so changing a
            // caption changes what the button does.
            key = ((ButtonEx)sender).ButtonText;

            // Focus comes first so SendKeys reaches txtbox. txtbox is not created in
            // InitializeComponent and must be assigned before any press.
            this.txtbox.Focus();
            if (key == "确定")
            {
                if (backRet != null)
                {
                    backRet("Enter");
                }
            }
            else if (key == "<-")
            {
                System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
            }
            else if (key == "00")
            {
                System.Windows.Forms.SendKeys.Send("00");
            }
            else if (key == " ")
            {
                System.Windows.Forms.SendKeys.Send(" ");
            }
            else
            {
                if (key.Length == 1)
                {
                    // For example, "7" has code 55 (48–57) and is sent as-is. A symbol such as "+"
                    // (43) is wrapped in braces because SendKeys treats it as special. Other
                    // codes, and captions longer than one character such as "取消", send nothing.
                    int e1 = key.First();
                    //判断是否是字母或者是数字
                    if ((e1 >= 65 && e1 <= 90) || (e1 >= 97 && e1 <= 122) || (e1 >= 48 && e1 <= 57))
                    {
                        System.Windows.Forms.SendKeys.Send(key);
                    }
                    else if (e1 >= 33 && e1 <= 96)
                    {
                        System.Windows.Forms.SendKeys.Send("{" + key + "}");
                    }

                }
            }
        }

        /// <summary>
        /// Runs in addition to the shared handler, which for this button's two-character caption
        /// only refocuses txtbox.
        /// </summary>
        private void bntCancel_Click(object sender, EventArgs e)
        {
            if (backRet != null)
            {
                backRet("Esc");
            }
        }
    }

}
