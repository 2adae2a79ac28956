/*
 * Turns clicks on a grid of fifteen on-screen keys (digits, "00", ".", backspace, cancel, confirm)
 * into simulated keystrokes for whatever control has focus. The constructor builds the buttons and
 * checks once whether the system is Windows 10 or later. BindEvent then gives every grid button
 * one of two click handlers: the Windows 10 path sends keys through InputSimulator, and the other
 * uses keybd_event and SendKeys. Both handlers first focus the optional txtbox so the keystroke
 * reaches it. The confirm and cancel keys type nothing; instead they report "Enter" or "Esc"
 * through backRet for the host to act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using WindowsInput;
using WindowsInput.Native;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class NumerKeyBoardNew : UserControl
    {
        bool isWin10 = false;

        public NumerKeyBoardNew()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            
            // isWin10 must be set before BindEvent runs, because BindEvent reads it to pick each
            // button's handler; the choice then stays fixed for the control's lifetime.
            isWin10 = UtilityWindows.IsWindows10();
            Log.WriteDebug(string.Format("本系统是否是win10或以上：{0}", isWin10));
            BindEvent();
        }

        /// <summary>
        /// Raised with "Enter" when the confirm key is clicked and with "Esc" when cancel is
        /// clicked; typing keys never raise it.
        /// </summary>
        public event Action<string> backRet;

        /// <summary>
        /// Optional target that is focused before each keystroke is sent, so the simulated input
        /// lands in it; when null, keys go to whatever already has focus.
        /// </summary>
        public TextBox txtbox;

        InputSimulator sim = new InputSimulator();

        private IContainer components = null;
        private TableLayoutPanelEx tableLayoutPanelEx1;
        private ButtonEx buttonEx1;
        private ButtonEx buttonEx2;
        private ButtonEx buttonEx3;
        private ButtonEx buttonEx4;
        private ButtonEx buttonEx5;
        private ButtonEx buttonEx6;
        private ButtonEx buttonEx7;
        private ButtonEx buttonEx8;
        private ButtonEx buttonEx9;
        private ButtonEx buttonEx10;
        private ButtonEx buttonEx11;
        private ButtonEx buttonEx12;
        private ButtonEx buttonEx13;
        private ButtonEx buttonEx14;
        private ButtonEx bntCancel;

        public void BindEvent()
        {
            // Only ButtonEx children get a handler. The cancel button is one of them, but its text
            // "取消" matches no branch in either handler, so its action comes only from
            // bntCancel_Click.
            foreach (Control cl in tableLayoutPanelEx1.Controls)
            {
                if (cl is ButtonEx)
                {
                    if (isWin10)
                    {
                        cl.Click += KeyboardPress;
                    }
                    else
                    {
                        cl.Click += MiniKeyboardPress;
                    }
                }
            }
        }

        private void KeyboardPress(object sender, EventArgs e)
        {
            string sVal = string.Empty;
            sVal = ((ButtonEx)sender).ButtonText;
            // Focus has to move before the key is simulated, because simulated input goes to the
            // focused control.
            txtbox?.Focus();
            int key;

            string sTag = string.Empty;
            sTag = Convert.ToString(((ButtonEx)sender).Tag);
            // The confirm key is matched by either its text or its Tag, so it still works when
            // only the Tag carries the marker.
            if (sVal == "确定" || sTag == "确定")
            {
                backRet.Invoke("Enter");
            }
            else if (sVal == ".")
            {
                sim.Keyboard.KeyPress(VirtualKeyCode.DECIMAL);
            }
            else if (sVal == "<-")
            {
                sim.Keyboard.KeyPress(VirtualKeyCode.BACK);
            }
            else if (sVal == "00")
            {
                sim.Keyboard.TextEntry("00");
            }
            else if (sVal == " ")
            {
                sim.Keyboard.KeyPress(VirtualKeyCode.SPACE);
            }
            else if (sVal == "_" || sVal == "——" || sVal == "`" || sVal == "~" || sVal == "[" || sVal == "]" || sVal == "{" ||
                sVal == "}" || sVal == "|" || sVal == "?" || sVal == "," || sVal == "<" || sVal == ">" || sVal == ";" ||
                sVal == ":" || sVal == "`" || sVal == "'")
            {
                // These symbols are typed as literal text rather than mapped to key codes, so no
                // modifier keys are pressed for them.
                sim.Keyboard.TextEntry(sVal);
            }
            else if (sVal.Length == 1)
            {
                // Any other single character, such as a digit, is mapped by Utils.ToVirtualKeyCode
                // using the Caps Lock state. One code is pressed alone, two are sent as modifier
                // then key, and any other count sends nothing.
                bool isLock = InputHelper.IsCapsLook();

                key = sVal.First();
                List<VirtualKeyCode> ret = Utils.ToVirtualKeyCode(sVal, isLock);
                if (ret?.Count > 0)
                {
                    if (ret.Count == 1)
                    {
                        sim.Keyboard.KeyPress(ret[0]);
                    }
                    else if (ret.Count == 2)
                    {
                        sim.Keyboard.ModifiedKeyStroke(ret[0], ret[1]);
                    }
                }
            }
        }

        private void MiniKeyboardPress(object sender, EventArgs e)
        {
            string sVal = string.Empty;
            sVal = ((ButtonEx)sender).ButtonText;
            txtbox?.Focus();
            int key;

            string sTag = string.Empty;
            sTag = Convert.ToString(((ButtonEx)sender).Tag);
            if (sVal == "确定" || sTag == "确定")
            {
                backRet.Invoke("Enter");
            }
            else if (sVal == ".")
            {
                // Two calls with the same key code that differ only in the flags argument (0, then
                // 2) form a press-and-release pair.
                WindowsAPI.keybd_event(110, 0, 0, 0);
                WindowsAPI.keybd_event(110, 0, 2, 0);
            }
            else if (sVal == "<-")
            {
                System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
            }
            else if (sVal == "00")
            {
                System.Windows.Forms.SendKeys.Send("00");
            }
            else if (sVal == " ")
            {
                System.Windows.Forms.SendKeys.Send(" ");
            }
            else if (sVal.Length == 1)
            {
                key = sVal.First();
                // Letters and digits go to SendKeys unchanged; for example "7" is code 55 and is
                // sent as "7". Other characters from 33 to 96, such as "+" (43), are wrapped as
                // "{+}" so SendKeys types them instead of reading them as special symbols.
                // Characters outside these ranges are dropped.
                if (key >= 65 && key <= 90 || key >= 97 && key <= 122 || key >= 48 && key <= 57)
                {
                    System.Windows.Forms.SendKeys.Send(sVal);
                }
                else if (key >= 33 && key <= 96)
                {
                    System.Windows.Forms.SendKeys.Send("{" + sVal + "}");
                }
            }
        }

        private void bntCancel_Click(object sender, EventArgs e)
        {
            backRet.Invoke("Esc");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the shared blue rounded style. Callers that need a different look set properties
        /// after this call, so their later assignments win.
        /// </summary>
        private void SetupButton(ButtonEx button, string name, string text, string value, float fontSize, Point location, Size size, int tabIndex)
        {
            button.BorderColor = Color.FromArgb(59, 123, 246);
            button.BorderType = DockStyle.None;
            button.BtnStyle = ButtonEx.ButtonStyle.Button8;
            button.ButtonGotColor = Color.FromArgb(59, 123, 246);
            button.ButtonLostColor = Color.FromArgb(59, 123, 246);
            button.ButtonText = text;
            button.buttonValue = value;
            button.CornerRadius = 8;
            button.Cursor = Cursors.Hand;
            button.Dock = DockStyle.Fill;
            button.ForeColor = Color.FromArgb(255, 255, 255);
            button.ForeFont = new Font("微软雅黑", fontSize);
            button.FunckeyHeight = 15;
            button.FuncKeyText = "";
            button.FuncKeyTextAlign = ContentAlignment.MiddleCenter;
            button.Grp = 2;
            button.Location = location;
            button.mkeyFont = new Font("微软雅黑", 10F);
            button.Name = name;
            button.Size = size;
            button.TabIndex = tabIndex;
            button.TabStop = false;
            button.Text = text;
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// Lays the keys out in a 4x4 grid. Digits fill columns 0 to 2, with 0, "." and "00" on the
        /// bottom row. Column 3 holds backspace, cancel and a confirm key that spans the last two
        /// rows. Each button is wrapped in BeginInit and EndInit so its properties are all set
        /// before it is finalised.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanelEx1 = new TableLayoutPanelEx(this.components);
            this.buttonEx2 = new ButtonEx(this.components);
            this.buttonEx9 = new ButtonEx(this.components);
            this.buttonEx14 = new ButtonEx(this.components);
            this.bntCancel = new ButtonEx(this.components);
            this.buttonEx1 = new ButtonEx(this.components);
            this.buttonEx3 = new ButtonEx(this.components);
            this.buttonEx13 = new ButtonEx(this.components);
            this.buttonEx4 = new ButtonEx(this.components);
            this.buttonEx5 = new ButtonEx(this.components);
            this.buttonEx12 = new ButtonEx(this.components);
            this.buttonEx6 = new ButtonEx(this.components);
            this.buttonEx11 = new ButtonEx(this.components);
            this.buttonEx7 = new ButtonEx(this.components);
            this.buttonEx10 = new ButtonEx(this.components);
            this.buttonEx8 = new ButtonEx(this.components);
            this.tableLayoutPanelEx1.SuspendLayout();
            ISupportInitialize[] initButtons = new ISupportInitialize[]
            {
                this.buttonEx2, this.buttonEx9, this.buttonEx14, this.bntCancel, this.buttonEx1,
                this.buttonEx3, this.buttonEx13, this.buttonEx4, this.buttonEx5, this.buttonEx12,
                this.buttonEx6, this.buttonEx11, this.buttonEx7, this.buttonEx10, this.buttonEx8
            };
            foreach (ISupportInitialize item in initButtons)
            {
                item.BeginInit();
            }
            this.SuspendLayout();
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.BackColor = Color.Transparent;
            this.tableLayoutPanelEx1.ColumnCount = 4;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx2, 0, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx9, 3, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx14, 2, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.bntCancel, 3, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx1, 1, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx3, 1, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx13, 0, 3);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx4, 2, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx5, 3, 0);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx12, 2, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx6, 0, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx11, 1, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx7, 1, 1);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx10, 0, 2);
            this.tableLayoutPanelEx1.Controls.Add(this.buttonEx8, 2, 1);
            this.tableLayoutPanelEx1.Dock = DockStyle.Fill;
            this.tableLayoutPanelEx1.Location = new Point(0, 0);
            this.tableLayoutPanelEx1.Margin = new Padding(1);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 4;
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelEx1.Size = new Size(370, 370);
            this.tableLayoutPanelEx1.TabIndex = 9;
            // 
            // digit and "00" / "." keys
            // 
            SetupButton(this.buttonEx2, "buttonEx2", "7", "7", 40F, new Point(3, 3), new Size(86, 86), 4);
            SetupButton(this.buttonEx3, "buttonEx3", "8", "8", 40F, new Point(95, 3), new Size(86, 86), 4);
            SetupButton(this.buttonEx4, "buttonEx4", "9", "9", 40F, new Point(187, 3), new Size(86, 86), 4);
            SetupButton(this.buttonEx6, "buttonEx6", "4", "4", 40F, new Point(3, 95), new Size(86, 86), 4);
            SetupButton(this.buttonEx7, "buttonEx7", "5", "5", 40F, new Point(95, 95), new Size(86, 86), 4);
            SetupButton(this.buttonEx8, "buttonEx8", "6", "6", 40F, new Point(187, 95), new Size(86, 86), 4);
            SetupButton(this.buttonEx10, "buttonEx10", "1", "1", 40F, new Point(3, 187), new Size(86, 86), 4);
            SetupButton(this.buttonEx11, "buttonEx11", "2", "2", 40F, new Point(95, 187), new Size(86, 86), 4);
            SetupButton(this.buttonEx12, "buttonEx12", "3", "3", 40F, new Point(187, 187), new Size(86, 86), 4);
            SetupButton(this.buttonEx13, "buttonEx13", "0", "0", 40F, new Point(3, 279), new Size(86, 88), 5);
            SetupButton(this.buttonEx1, "buttonEx1", ".", ".", 40F, new Point(95, 279), new Size(86, 88), 6);
            SetupButton(this.buttonEx14, "buttonEx14", "00", "00", 30F, new Point(187, 279), new Size(86, 88), 7);
            // 
            // buttonEx5 (backspace)
            // 
            SetupButton(this.buttonEx5, "buttonEx5", "<-", "del", 30F, new Point(279, 3), new Size(88, 86), 5);
            this.buttonEx5.BtnStyle = ButtonEx.ButtonStyle.Button5;
            this.buttonEx5.ButtonGotColor = Color.FromArgb(238, 117, 31);
            this.buttonEx5.ButtonLostColor = Color.FromArgb(243, 136, 61);
            // 
            // bntCancel
            // 
            SetupButton(this.bntCancel, "bntCancel", "取消", "esc", 18F, new Point(279, 95), new Size(88, 86), 8);
            this.bntCancel.BtnStyle = ButtonEx.ButtonStyle.Button7;
            this.bntCancel.ButtonGotColor = Color.FromArgb(255, 62, 62);
            this.bntCancel.ButtonLostColor = Color.FromArgb(255, 62, 62);
            this.bntCancel.ForeFont = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.FunckeyHeight = 35;
            this.bntCancel.FuncKeyText = "Esc";
            this.bntCancel.FuncKeyTextAlign = ContentAlignment.TopCenter;
            this.bntCancel.mkeyFont = new Font("微软雅黑", 13F);
            this.bntCancel.TextAlign = ContentAlignment.BottomCenter;
            this.bntCancel.Click += new EventHandler(this.bntCancel_Click);
            // 
            // buttonEx9 (confirm)
            // 
            SetupButton(this.buttonEx9, "buttonEx9", "确定", "enter", 18F, new Point(279, 187), new Size(88, 180), 5);
            this.buttonEx9.ForeFont = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.FunckeyHeight = 90;
            this.buttonEx9.FuncKeyText = "Enter";
            this.buttonEx9.FuncKeyTextAlign = ContentAlignment.TopCenter;
            this.buttonEx9.mkeyFont = new Font("微软雅黑", 13F);
            this.buttonEx9.TextAlign = ContentAlignment.BottomCenter;
            this.tableLayoutPanelEx1.SetRowSpan(this.buttonEx9, 2);
            // 
            // NumerKeyBoardNew
            // 
            this.AutoScaleDimensions = new SizeF(10F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanelEx1);
            this.Font = new Font("微软雅黑", 12F);
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "NumerKeyBoard";
            this.Size = new Size(370, 370);
            this.tableLayoutPanelEx1.ResumeLayout(false);
            foreach (ISupportInitialize item in initButtons)
            {
                item.EndInit();
            }
            this.ResumeLayout(false);
        }

    }
}
