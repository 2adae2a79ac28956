/*
 * Shows an on-screen keypad that types into an attached TextBox. Each press focuses the box and
 * then injects keystrokes; confirm and cancel are reported through the backRet event. The
 * constructor builds the buttons, then BindEvent hooks each button in panel1 to one press handler,
 * chosen once by whether the system is Windows 10 or later. KeyboardPress sends virtual keys
 * through InputSimulator, and MiniKeyboardPress sends SendKeys strings. Both read each button's
 * ButtonText. txtbox must be set, and backRet subscribed, before any button is pressed.
 */
using System;
using System.Linq;
using WindowsInput;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class NumerKeyBoard : UserControl
    {
        InputSimulator sim = new InputSimulator();
        public TextBox txtbox;
        WindowsInputDeviceStateAdaptor DeviceStateAdaptor = new WindowsInputDeviceStateAdaptor();

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Bntex bntCancel;
        private Bntex bntex5;
        private Bntex bntex4;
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

        public NumerKeyBoard()
        {
            // InitializeComponent must run first, because BindEvent walks panel1.Controls and
            // panel1 is null until the designer code creates it.
            InitializeComponent();
            #region Invaliate
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//禁止重绘背景
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);//双缓冲
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            #endregion
            BindEvent();
        }
        public void BindEvent()
        {
            bool isWin10= UtilityWindows.IsWindows10();
            Log.WriteDebug(string.Format("本系统是否是win10或以上：{0}", isWin10));
            // The cancel button is also in panel1, so it gets a press handler on top of its
            // designer Click. Its two-character ButtonText matches no branch, so that handler only
            // focuses txtbox.
            foreach (var item in this.panel1.Controls)
            {
                if (item is Bntex)
                {
                    if (isWin10)
                    {
                        (item as Control).Click += KeyboardPress;
                    }
                    else
                    {
                        (item as Control).Click += MiniKeyboardPress;
                    }
                    
                }
            }
        }

        private void KeyboardPress(object sender, EventArgs e)
        {

            string txt = string.Empty;
            txt = ((Bntex)sender).ButtonText;
            // Focus goes back to txtbox before anything is sent, so the simulated keys land in the
            // box rather than in this control.
            txtbox.Focus();
            if (txt == "确定")
            {
                backRet("Enter");
            }
            else if (txt == "退格")
            {
                sim.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.BACK);
            }
            else if (txt == "00")
            {
                sim.Keyboard.TextEntry("00");
            }
            else if (txt == " ")
            {
                sim.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.SPACE);
            }
            else if (txt.Length == 1)
            {
                bool cap = InputHelper.IsCapsLook();
                // The converter is given the Caps Lock state. A result of one code is pressed
                // alone, two codes are sent as modifier plus key, and any other count sends
                // nothing.
                var ret = Utility.Utils.ToVirtualKeyCode(txt, cap);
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
        public event Action<String> backRet;
        public bool isMain = false;
        private void MiniKeyboardPress(object sender, EventArgs e)
        {

            string txt = string.Empty;
            txt = ((Bntex)sender).ButtonText;
            txtbox.Focus();
            if (txt == "确定")
            {
                backRet("Enter");
            }
            else if (txt == "退格")
            {
                SendKeys.SendWait("{BACKSPACE}");
            }
            else if (txt == "00")
            {
                SendKeys.SendWait("00");
            }
            else if (txt == " ")
            {
                SendKeys.Send(" ");
            }
            else if (txt.Length == 1)
            {
                int first = txt.First();
                // Letters and digits (ASCII 65–90, 97–122, 48–57) are sent as plain text. Other
                // characters from 33 to 96 are wrapped in braces so SendKeys types them literally,
                // e.g. '.' (46) becomes "{.}". Characters outside both ranges are not sent.
                if ((first >= 65 && first <= 90) || (first >= 97 && first <= 122) || (first >= 48 && first <= 57))
                {
                    SendKeys.SendWait(txt);
                }
                else if (first >= 33 && first <= 96)
                {
                    SendKeys.SendWait("{" + txt + "}");
                }

            }

        }

        private void NumerKeyBoard_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised from the cancel button's designer Click, so like the confirm branch it needs a
        /// backRet subscriber.
        /// </summary>
        private void bntCancel_Click(object sender, EventArgs e)
        {
            backRet("Esc");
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
        /// Places 60×60 keys in three columns at x 9, 79 and 149, with rows at y 6, 74, 142 and 210
        /// (68 px apart). The column at x 219 holds backspace, cancel and a confirm key 128 px tall
        /// that spans two rows. The character typed comes from ButtonText, which differs from the
        /// field name and Text, e.g. bnt1 types 7.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.bntCancel = new Bntex();
            this.bntex5 = new Bntex();
            this.bntex4 = new Bntex();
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
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).BeginInit();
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
            // panel1
            // 
            this.panel1.Controls.Add(this.bntCancel);
            this.panel1.Controls.Add(this.bntex5);
            this.panel1.Controls.Add(this.bntex4);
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
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(297, 278);
            this.panel1.TabIndex = 1;
            // 
            // bntCancel
            // 
            this.bntCancel.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancel.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntCancel.ButtonGotColor = System.Drawing.Color.FromArgb(255, 112, 112);
            this.bntCancel.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.bntCancel.ButtonText = "取消";
            this.bntCancel.CornerRadius = 8;
            this.bntCancel.EnterColor = System.Drawing.Color.Green;
            this.bntCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.Grp = 2;
            this.bntCancel.Location = new System.Drawing.Point(219, 74);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(66, 60);
            this.bntCancel.TabIndex = 40;
            this.bntCancel.TabStop = false;
            this.bntCancel.Text = "+";
            this.bntCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // bntex5
            // 
            this.bntex5.BorderColor = System.Drawing.Color.Transparent;
            this.bntex5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex5.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex5.ButtonGotColor = System.Drawing.Color.FromArgb(204, 245, 2);
            this.bntex5.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.bntex5.ButtonText = "确定";
            this.bntex5.CornerRadius = 8;
            this.bntex5.EnterColor = System.Drawing.Color.Green;
            this.bntex5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex5.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex5.Grp = 2;
            this.bntex5.Location = new System.Drawing.Point(219, 142);
            this.bntex5.Name = "bntex5";
            this.bntex5.Size = new System.Drawing.Size(66, 128);
            this.bntex5.TabIndex = 39;
            this.bntex5.TabStop = false;
            this.bntex5.Text = "Enter";
            this.bntex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex4
            // 
            this.bntex4.BorderColor = System.Drawing.Color.Transparent;
            this.bntex4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex4.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex4.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.bntex4.ButtonLostColor = System.Drawing.Color.FromArgb(21, 184, 199);
            this.bntex4.ButtonText = "退格";
            this.bntex4.CornerRadius = 8;
            this.bntex4.EnterColor = System.Drawing.Color.Green;
            this.bntex4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex4.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex4.Grp = 2;
            this.bntex4.Location = new System.Drawing.Point(219, 6);
            this.bntex4.Name = "bntex4";
            this.bntex4.Size = new System.Drawing.Size(66, 60);
            this.bntex4.TabIndex = 38;
            this.bntex4.TabStop = false;
            this.bntex4.Text = "+";
            this.bntex4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bntex2.ButtonText = "00";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.Black;
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.Grp = 2;
            this.bntex2.Location = new System.Drawing.Point(149, 210);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(60, 60);
            this.bntex2.TabIndex = 36;
            this.bntex2.TabStop = false;
            this.bntex2.Text = "Del";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bntex1.ButtonText = ".";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.Black;
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.Location = new System.Drawing.Point(79, 210);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(60, 60);
            this.bntex1.TabIndex = 35;
            this.bntex1.TabStop = false;
            this.bntex1.Text = ".";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt0
            // 
            this.bnt0.BorderColor = System.Drawing.Color.Transparent;
            this.bnt0.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt0.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt0.ButtonText = "0";
            this.bnt0.CornerRadius = 8;
            this.bnt0.EnterColor = System.Drawing.Color.Green;
            this.bnt0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.ForeColor = System.Drawing.Color.Black;
            this.bnt0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.Grp = 2;
            this.bnt0.Location = new System.Drawing.Point(9, 210);
            this.bnt0.Name = "bnt0";
            this.bnt0.Size = new System.Drawing.Size(60, 60);
            this.bnt0.TabIndex = 34;
            this.bnt0.TabStop = false;
            this.bnt0.Text = "0";
            this.bnt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt9
            // 
            this.bnt9.BorderColor = System.Drawing.Color.Transparent;
            this.bnt9.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt9.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt9.ButtonText = "3";
            this.bnt9.CornerRadius = 8;
            this.bnt9.EnterColor = System.Drawing.Color.Green;
            this.bnt9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.ForeColor = System.Drawing.Color.Black;
            this.bnt9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.Grp = 2;
            this.bnt9.Location = new System.Drawing.Point(149, 142);
            this.bnt9.Name = "bnt9";
            this.bnt9.Size = new System.Drawing.Size(60, 60);
            this.bnt9.TabIndex = 33;
            this.bnt9.TabStop = false;
            this.bnt9.Text = "9";
            this.bnt9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt8
            // 
            this.bnt8.BorderColor = System.Drawing.Color.Transparent;
            this.bnt8.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt8.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt8.ButtonText = "2";
            this.bnt8.CornerRadius = 8;
            this.bnt8.EnterColor = System.Drawing.Color.Green;
            this.bnt8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.ForeColor = System.Drawing.Color.Black;
            this.bnt8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.Grp = 2;
            this.bnt8.Location = new System.Drawing.Point(79, 142);
            this.bnt8.Name = "bnt8";
            this.bnt8.Size = new System.Drawing.Size(60, 60);
            this.bnt8.TabIndex = 32;
            this.bnt8.TabStop = false;
            this.bnt8.Text = "8";
            this.bnt8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt7
            // 
            this.bnt7.BorderColor = System.Drawing.Color.Transparent;
            this.bnt7.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt7.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt7.ButtonText = "1";
            this.bnt7.CornerRadius = 8;
            this.bnt7.EnterColor = System.Drawing.Color.Green;
            this.bnt7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.ForeColor = System.Drawing.Color.Black;
            this.bnt7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.Grp = 2;
            this.bnt7.Location = new System.Drawing.Point(9, 142);
            this.bnt7.Name = "bnt7";
            this.bnt7.Size = new System.Drawing.Size(60, 60);
            this.bnt7.TabIndex = 31;
            this.bnt7.TabStop = false;
            this.bnt7.Text = "7";
            this.bnt7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt6
            // 
            this.bnt6.BorderColor = System.Drawing.Color.Transparent;
            this.bnt6.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt6.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt6.ButtonText = "6";
            this.bnt6.CornerRadius = 8;
            this.bnt6.EnterColor = System.Drawing.Color.Green;
            this.bnt6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.ForeColor = System.Drawing.Color.Black;
            this.bnt6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.Grp = 2;
            this.bnt6.Location = new System.Drawing.Point(149, 74);
            this.bnt6.Name = "bnt6";
            this.bnt6.Size = new System.Drawing.Size(60, 60);
            this.bnt6.TabIndex = 30;
            this.bnt6.TabStop = false;
            this.bnt6.Text = "6";
            this.bnt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt5
            // 
            this.bnt5.BorderColor = System.Drawing.Color.Transparent;
            this.bnt5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt5.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt5.ButtonText = "5";
            this.bnt5.CornerRadius = 8;
            this.bnt5.EnterColor = System.Drawing.Color.Green;
            this.bnt5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.ForeColor = System.Drawing.Color.Black;
            this.bnt5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.Grp = 2;
            this.bnt5.Location = new System.Drawing.Point(79, 74);
            this.bnt5.Name = "bnt5";
            this.bnt5.Size = new System.Drawing.Size(60, 60);
            this.bnt5.TabIndex = 29;
            this.bnt5.TabStop = false;
            this.bnt5.Text = "5";
            this.bnt5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt4
            // 
            this.bnt4.BorderColor = System.Drawing.Color.Transparent;
            this.bnt4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt4.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt4.ButtonText = "4";
            this.bnt4.CornerRadius = 8;
            this.bnt4.EnterColor = System.Drawing.Color.Green;
            this.bnt4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.ForeColor = System.Drawing.Color.Black;
            this.bnt4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.Grp = 2;
            this.bnt4.Location = new System.Drawing.Point(9, 74);
            this.bnt4.Name = "bnt4";
            this.bnt4.Size = new System.Drawing.Size(60, 60);
            this.bnt4.TabIndex = 28;
            this.bnt4.TabStop = false;
            this.bnt4.Text = "4";
            this.bnt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt3
            // 
            this.bnt3.BorderColor = System.Drawing.Color.Transparent;
            this.bnt3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt3.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt3.ButtonText = "9";
            this.bnt3.CornerRadius = 8;
            this.bnt3.EnterColor = System.Drawing.Color.Green;
            this.bnt3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.ForeColor = System.Drawing.Color.Black;
            this.bnt3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.Grp = 2;
            this.bnt3.Location = new System.Drawing.Point(149, 6);
            this.bnt3.Name = "bnt3";
            this.bnt3.Size = new System.Drawing.Size(60, 60);
            this.bnt3.TabIndex = 27;
            this.bnt3.TabStop = false;
            this.bnt3.Text = "3";
            this.bnt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt2
            // 
            this.bnt2.BorderColor = System.Drawing.Color.Transparent;
            this.bnt2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt2.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt2.ButtonText = "8";
            this.bnt2.CornerRadius = 8;
            this.bnt2.EnterColor = System.Drawing.Color.Green;
            this.bnt2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.ForeColor = System.Drawing.Color.Black;
            this.bnt2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.Grp = 2;
            this.bnt2.Location = new System.Drawing.Point(79, 6);
            this.bnt2.Name = "bnt2";
            this.bnt2.Size = new System.Drawing.Size(60, 60);
            this.bnt2.TabIndex = 26;
            this.bnt2.TabStop = false;
            this.bnt2.Text = "2";
            this.bnt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt1
            // 
            this.bnt1.BorderColor = System.Drawing.Color.Transparent;
            this.bnt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt1.BtnStyle = Bntex.ButtonStyle.Default;
            this.bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(192, 204, 201);
            this.bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(218, 230, 227);
            this.bnt1.ButtonText = "7";
            this.bnt1.CornerRadius = 8;
            this.bnt1.EnterColor = System.Drawing.Color.Green;
            this.bnt1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.ForeColor = System.Drawing.Color.Black;
            this.bnt1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.Grp = 2;
            this.bnt1.Location = new System.Drawing.Point(9, 6);
            this.bnt1.Name = "bnt1";
            this.bnt1.Size = new System.Drawing.Size(60, 60);
            this.bnt1.TabIndex = 25;
            this.bnt1.TabStop = false;
            this.bnt1.Text = "1";
            this.bnt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NumerKeyBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.Controls.Add(this.panel1);
            this.Name = "NumerKeyBoard";
            this.Size = new System.Drawing.Size(300, 280);
            this.Load += new System.EventHandler(this.NumerKeyBoard_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).EndInit();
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
    }
}
