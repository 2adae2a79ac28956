/*
 * A composite input control that paints a labelled left panel and a bordered field, and hosts a
 * TextBoxEx placed inside that field. The constructor adds the inner box and subscribes to its
 * events; those handlers copy its text into _InputText, swap the placeholder text in and out, and
 * re-raise key, leave, change and click events through this control's own events. Each visible
 * paint pass draws the shapes and then calls SetTextBox, which pushes the current properties onto
 * the inner box, so most property setters only take effect on the next repaint. While input is not
 * allowed, the inner box is made read-only and its caret is hidden through a user32 call.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The designer attribute lets the control act as a container of child controls at design time.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class UserInput : UserControl
    {
        /// <summary>
        /// Win32 HideCaret on the inner box's window handle; it is called wherever input is
        /// disallowed, so the read-only box shows no blinking cursor.
        /// </summary>
        [DllImport("user32", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);

        /// <summary>
        /// Background-erase message number, swallowed in WndProc so OnPaint alone paints the
        /// surface.
        /// </summary>
        private const int WM_ERASEBKGND = 0x0014;

        /// <summary>
        /// 输入框
        /// </summary>
        public TextBoxEx TextBox = new TextBoxEx() { BorderStyle = BorderStyle.None };

        private IContainer components = null;

        /// <summary>
        /// The base UserControl constructor runs first, so InitializeComponent sets the default
        /// size and font before the styles are applied.
        /// </summary>
        public UserInput()
        {
            InitializeComponent();

            //重绘消除闪烁
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // ResizeRedraw repaints the whole control on resize, which also reruns SetTextBox and
            // so re-lays out the inner box.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();

            // TextBox is set by its field initializer before the constructor body runs, so the
            // null test passes; the Contains check keeps it from being added twice.
            if (TextBox != null)
                if (!Controls.Contains(TextBox))
                {
                    Controls.Add(this.TextBox);
                }

            if (TextBox != null)
            {
                // Handlers are attached to the initial TextBox instance only; assigning another
                // box to the public field later leaves these subscriptions on the old one.
                TextBox.TextChanged += TextBox_TextChanged;
                TextBox.KeyDown += TextBox_KeyDown;
                TextBox.KeyPress += TextBox_KeyPress;
                TextBox.Leave += TextBox_Leave;
                TextBox.MouseEnter += TextBox_MouseEnter;
                TextBox.MouseDown += TextBox_MouseDown;
                TextBox.Click += TextBox_Click;
            }
        }

        /// <summary>
        /// Forwards the key press with the inner box as sender, whereas TextClick passes this
        /// control.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Text_KeyPress != null)
                Text_KeyPress(sender, e);
        }

        #region 所有事如件

        /// <summary>
        /// Text already returns an empty string while the placeholder is showing, so the length
        /// test is what catches that case; clearing the box then fires TextChanged, which resets
        /// _InputText to empty before the user types.
        /// </summary>
        void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_isAllowInput) //系统限制可输
                HideCaret(TextBox.Handle);

            if (Text == null || Text.Length == 0 || Text == txtDescription)
            {
                //移除备注字样
                TextBox.Text = string.Empty;
            }
        }


        /// <summary>
        /// Hovering applies the read-only, tab-stop and cursor state from _isAllowInput, so a
        /// change to IsAllowInput reaches the box on hover as well as on repaint.
        /// </summary>
        void TextBox_MouseEnter(object sender, EventArgs e)
        {
            if (!_isAllowInput) //系统限制可输
                HideCaret(TextBox.Handle);

            if (!_isAllowInput)
            {
                TextBox.ReadOnly = true;
                TextBox.TabStop = false;
                TextBox.Cursor = Cursors.Arrow;
            }
            else
            {
                TextBox.ReadOnly = false;
                TextBox.TabStop = true;
            }
        }

        /// <summary>
        /// Writing the placeholder into the box fires TextChanged, so _InputText becomes the
        /// placeholder string while Text still reads as empty. Example: placeholder "Amount", the
        /// user clears the box and tabs away: the box shows "Amount", InputText is "Amount" and
        /// Text is "".
        /// </summary>
        void TextBox_Leave(object sender, EventArgs e)
        {
            if (Text == null || Text.Length == 0 || Text == txtDescription)
            {
                //显示备注提示文本
                TextBox.Text = this.txtDescription;
            }
            // When reached through the TxtDescription setter, sender and e are null, and
            // subscribers receive those nulls.
            if (Text_Leave != null)
            {
                Text_Leave(sender, e);
            }
        }

        void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (Text_KeyDown != null)
            {
                Text_KeyDown(sender, e);
            }
        }

        /// <summary>
        /// The only place _InputText follows typing in the inner box; Text, InputText and
        /// SetTextBox all read that field.
        /// </summary>
        void TextBox_TextChanged(object sender, EventArgs e)
        {
            _InputText = TextBox.Text;
            if (Text_Changed != null)
            {
                Text_Changed(sender, e);
            }
        }


        /// <summary>
        /// 输入文本框值发生改变时触发
        /// </summary>

        [Description("输入文本框值发生改变时触发")]
        public event Action<object, EventArgs> Text_Changed;

        /// <summary>
        ///  输入文本框按下键时触发
        /// </summary>
        [Description("输入文本框按下键时触发")]
        public event Action<object, KeyEventArgs> Text_KeyDown;

        /// <summary>
        /// 输入文本框在控件有焦点的情况下按下键时发生。
        /// </summary>
        [Description("输入文本框在控件有焦点的情况下按下键时发生。")]
        public event Action<object, KeyPressEventArgs> Text_KeyPress;

        /// <summary>
        /// 输入文本框在输入焦点离开控件时发生
        /// </summary>
        [Description("输入文本框在输入焦点离开控件时发生")]
        public event Action<object, EventArgs> Text_Leave;

        /// <summary>
        /// 输入文本框点击时触发
        /// </summary>
        [Description("输入文本框控件点击时触发")]
        public event Action<object, EventArgs> TextClick;

        #endregion

        #region 属性

        //TextBox右边框距离
        private int _RightTextBoxMargin = 16;
        /// <summary>
        /// TextBox到右边框的距离
        /// </summary>
        [Description("TextBox到右边框的距离")]
        [Category("自定义")]
        public int RightTextBoxMargin
        {
            // Used only in SetTextBox to shrink the inner box's width; setting it does not
            // repaint.
            get { return _RightTextBoxMargin; }
            set { _RightTextBoxMargin = value; }
        }

        /// <summary>
        /// Copied to the inner box's TextType on every repaint; this control does not check the
        /// code itself.
        /// </summary>
        private int _textType = 0;
        /// <summary>
        /// 0 全部（默认） 1 整数 2 小数 3 负整数 4 负小数 5 非特殊字符 6 0-1之间的小数 7 numeric(10, 2) 8 numeric(3, 2) 9 numeric(16, 4) 10 numeric(4, 2) 11 numeric(6, 2) 12 numeric(8, 2) 13 仅数字
        /// </summary>
        [Description("0 全部（默认） 1 整数 2 小数 3 负整数 4 负小数 5 非特殊字符 6 0-1之间的小数 7 numeric(10, 2) 8 numeric(3, 2) 9 numeric(16, 4) 10 numeric(4, 2) 11 numeric(6, 2) 12 numeric(8, 2) 13 仅数字")]
        [DefaultValue(0)]
        public int TextType
        {
            get { return _textType; }
            set { _textType = value; }
        }

        //输入文本
        private string _InputText = "";
        /// <summary>
        /// 输入文本
        /// </summary>
        [Description("输入文本")]
        [Category("自定义"), Browsable(false)]
        public string InputText
        {
            // Unlike Text, this returns the raw backing text, including the placeholder while it
            // is shown; setting it changes the box only on the next SetTextBox.
            get { return _InputText; }
            set { _InputText = value; }
        }


        /// <summary>
        /// 输入文本
        /// </summary>
        [Description("输入文本")]
        [Category("自定义"), Browsable(true)]
        public override string Text
        {
            get
            {
                // Hides the placeholder, so callers see an empty string rather than the hint text.
                return _InputText == txtDescription ? "" : _InputText;
            }
            set
            {
                // The TextBox assignment can raise TextChanged, which rewrites _InputText with the
                // same value; Refresh then repaints and SetTextBox copies it again.
                _InputText = value;
                //设置文本
                TextBox.Text = value;
                this.Refresh();
            }
        }

        private CharacterCasing _CharacterCasing = CharacterCasing.Normal;

        /// <summary>
        /// 键盘输入文本大写
        /// </summary>
        [Description("键盘输入文本大写")]
        [Category("自定义"), Browsable(true)]
        public CharacterCasing CharacterCasing
        {
            // Applied to the inner box's CharacterCasing in SetTextBox.
            get { return _CharacterCasing; }
            set { _CharacterCasing = value; }
        }
        private bool _isRadius = false;
        /// <summary>
        /// 是否圆角
        /// </summary>
        [Description("是否圆角")]
        [Category("自定义")]
        public bool IsRadius
        {
            get { return _isRadius; }
            set { this._isRadius = value; }
        }

        /// <summary>
        /// Used as the width and height of each corner arc's bounding box, so 16 gives a radius of
        /// 8; it is also added to LeftWith to set the inner box's x position.
        /// </summary>
        private int _cornerRadius = 16;
        /// <summary>
        /// 圆角角度
        /// </summary>
        [Description("圆角角度")]
        [Category("自定义")]
        public int CornerRadius
        {
            get { return _cornerRadius; }
            set { this._cornerRadius = value; }
        }

        private bool _isShowRect = true;
        /// <summary>
        /// 是否显示边框
        /// </summary>
        [Description("是否显示边框")]
        [Category("自定义")]
        public bool IsShowRect
        {
            // Controls whether the outer rounded border and fill are drawn.
            get { return _isShowRect; }
            set { this._isShowRect = value; }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _rectColor = Color.FromArgb(146, 148, 158);
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("边框颜色")]
        [Category("自定义")]
        public Color RectColor
        {
            get
            {
                return _rectColor;
            }
            set
            {
                _rectColor = value;
                // Only some setters repaint: this one does, while RectWidth and CornerRadius wait
                // for the next paint.
                this.Refresh();
            }
        }

        private int _rectWidth = 1;
        /// <summary>
        /// 边框宽度
        /// </summary>
        [Description("边框宽度")]
        [Category("自定义")]
        public int RectWidth
        {
            get { return _rectWidth; }
            set { this._rectWidth = value; }
        }

        /// <summary>
        /// 当使用边框时填充颜色，当值为背景色或透明色或空值则不填充
        /// </summary>

        private Color _fillColor = Color.FromArgb(244, 248, 255);
        /// <summary>
        /// 当使用边框时填充颜色，当值为背景色或透明色或空值则不填充
        /// </summary>
        [Description("当使用边框时填充颜色，当值为背景色或透明色或空值则不填充")]
        [Category("自定义")]
        public Color FillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                _fillColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Width of the left panel; also the start of the inner box's x offset.
        /// </summary>
        private int _leftWith = 90;
        /// <summary>
        /// 左边宽度
        /// </summary>
        [Description("左边宽度")]
        [Category("自定义")]
        public int LeftWith
        {
            get { return _leftWith; }
            set
            {
                _leftWith = value;
                this.Refresh();
            }
        }
        private Color _leftColor = Color.FromArgb(214, 224, 234);
        /// <summary>
        /// 左边背景颜色
        /// </summary>
        [Description("左边背景颜色")]
        [Category("自定义")]
        public Color LeftColor
        {
            get
            {
                return _leftColor;
            }
            set
            {
                _leftColor = value;
                this.Refresh();
            }
        }

        private string _leftText = string.Empty;
        /// <summary>
        /// 左边文字
        /// </summary>
        [Description("左边文字")]
        [Category("自定义")]
        public string LeftText
        {
            // Drawn by DrawText, which only runs when IsShowleftRect is true.
            get { return _leftText; }
            set { this._leftText = value; }
        }

        private int _leftTextMargin = 15;
        /// <summary>
        /// 左边文字到左边框的距离
        /// </summary>
        [Description("左边文字到左边框的距离")]
        [Category("自定义")]
        public int LeftTextMargin
        {
            get { return _leftTextMargin; }
            set { this._leftTextMargin = value; }
        }

        private Boolean _isShowleftRect = true;
        /// <summary>
        /// 是否显示左边形状
        /// </summary>
        [Description("是否显示左边形状")]
        [Category("自定义")]
        public bool IsShowleftRect
        {
            get { return _isShowleftRect; }
            set { this._isShowleftRect = value; }
        }

        //字体
        private Font mForeFont = new Font("微软雅黑", 12, FontStyle.Regular);

        /// <summary>
        /// 文字字体.
        /// </summary>
        [Category("自定义")]
        [Description("文字字体.")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑")]
        public Font ForeFont
        {
            // Font of the left-panel label only; the inner box uses RightFont.
            get
            {
                return mForeFont;
            }
            set
            {
                mForeFont = value;
            }
        }

        //是否允许输入，使用键盘弹出控件进入
        private Boolean _isAllowInput = false;

        /// <summary>
        /// 是否允许输入，使用键盘弹出控件进入
        /// </summary>
        [Description("是否允许输入")]
        [Category("自定义")]
        public bool IsAllowInput
        {
            // Defaults to false, so a new control's inner box is read-only until this is set.
            get { return _isAllowInput; }
            set
            {
                _isAllowInput = value;
                this.Refresh();
            }
        }

        private string txtDescription = string.Empty;
        /// <summary>
        /// 备注提示文本-备注字样
        /// </summary>
        [Description("输入提示文本")]
        [Category("自定义")]
        public string TxtDescription
        {
            get { return txtDescription; }
            set
            {
                // Calling the Leave handler shows the new placeholder at once if the field is
                // currently empty.
                txtDescription = value;
                TextBox_Leave(null, null);
            }
        }

        private Font _RightFont = new Font("微软雅黑", 12, FontStyle.Regular);

        /// <summary>
        /// 右框文字字体
        /// </summary>
        [Category("自定义")]
        [Description("右框文字字体")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑")]
        public Font RightFont
        {
            get
            {
                return _RightFont;
            }
            set
            {
                // Becomes the inner box's font on the next paint.
                this._RightFont = value;
                this.Invalidate();
            }
        }

        private Color _RightFontColor = SystemColors.ControlText;

        /// <summary>
        /// 右框文字颜色
        /// </summary>
        [Category("自定义")]
        [Description("右框文字字体")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑")]
        public Color RightFontColor
        {
            get
            {
                return _RightFontColor;
            }
            set
            {
                this._RightFontColor = value;
                this.Invalidate();
            }
        }

        public override bool Focused
        {
            // Reports the inner box's focus, since that box receives all keyboard input.
            get
            {
                return this.TextBox.Focused;
            }
        }

        private Boolean _EnterToTab = false;
        /// <summary>
        /// 是否enter转为Tab
        /// </summary>
        [Description("是否enter转为Tab")]
        public bool EnterToTab
        {
            get { return _EnterToTab; }
            set { _EnterToTab = value; }
        }

        #endregion

        #region 自定义绘制


        /// <summary>
        /// Draws the outer field, then the left panel on top of its left part, then lays out the
        /// inner box.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            //绘制抗锯齿
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;// 高质量
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;// 高质量

            // When not visible, nothing is drawn and SetTextBox is skipped, so the inner box keeps
            // its previous layout.
            if (this.Visible)
            {

                //拉输入框区域
                if (_isShowRect)
                {
                    //绘制右边框
                    Color c = _rectColor;
                    Pen p = new Pen(c, _rectWidth);
                    Rectangle r = ClientRectangle;
                    // Right and bottom arcs are offset by 1 so the stroke stays inside the client
                    // area. Example: at the default 317×51 with a diameter of 16, the right arcs
                    // start at x=300 and the bottom arcs at y=34.
                    GraphicsPath path = new GraphicsPath();
                    path.AddArc(0, 0, _cornerRadius, _cornerRadius, 180, 90);
                    path.AddArc(r.Width - _cornerRadius - 1, 0, _cornerRadius, _cornerRadius, 270, 90);
                    path.AddArc(r.Width - _cornerRadius - 1, r.Height - _cornerRadius - 1, _cornerRadius, _cornerRadius, 0, 90);
                    path.AddArc(0, r.Height - _cornerRadius - 1, _cornerRadius, _cornerRadius, 90, 90);
                    path.CloseFigure();


                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // Fill is skipped when the color is empty, transparent or equal to BackColor,
                    // leaving the control background visible.
                    if (_fillColor != Color.Empty && _fillColor != Color.Transparent && _fillColor != this.BackColor)
                        using (SolidBrush b = new SolidBrush(_fillColor)) e.Graphics.FillPath(b, path);
                    e.Graphics.DrawPath(p, path);
                    p.Dispose();
                    path.Dispose();
                }

                if (IsShowleftRect)
                {
                    //绘制左边框
                    Color c = _rectColor;
                    Pen p = new Pen(c, _rectWidth);
                    Rectangle r = ClientRectangle;
                    // Left corners are rounded; the 1-pixel arcs at LeftWith-2 give the right side
                    // square corners. Example: with LeftWith 90, the panel's right edge sits at
                    // about x=88.
                    GraphicsPath path = new GraphicsPath();
                    path.AddArc(0, 0, _cornerRadius, _cornerRadius, 180, 90);
                    path.AddArc(_leftWith - 1 - 1, 0, 1, 1, 270, 90);
                    path.AddArc(_leftWith - 1 - 1, r.Height - 1 - 1, 1, 1, 0, 90);
                    path.AddArc(0, r.Height - _cornerRadius - 1, _cornerRadius, _cornerRadius, 90, 90);
                    path.CloseFigure();


                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // Same fill rule as the outer shape, applied to LeftColor.
                    if (_leftColor != Color.Empty && _leftColor != Color.Transparent && _leftColor != this.BackColor)
                        using (SolidBrush b = new SolidBrush(_leftColor)) e.Graphics.FillPath(b, path);
                    e.Graphics.DrawPath(p, path);
                    p.Dispose();
                    path.Dispose();

                    //绘制文字
                    DrawText(g);
                }

                #region 输入框操作


                // Runs on every paint, so layout and property changes reach the inner box through
                // repaints.
                SetTextBox(_isAllowInput);
                #endregion

            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Any exception while applying the settings is caught and discarded, so the assignments
        /// after the failing one are skipped for that paint.
        /// </summary>
        private void SetTextBox(bool bInput)
        {
            try
            {

                if (!bInput)
                {
                    HideCaret(TextBox.Handle); //移除输入框输入标示
                }

                //输入框可用
                TextBox.ReadOnly = !bInput;
                TextBox.CharacterCasing = _CharacterCasing;
                TextBox.Visible = true;
                //修改位置大小
                TextBox.BackColor = _fillColor;
                TextBox.Font = _RightFont;
                // Example at the defaults: width 317-(90+16+16)=195 and height 51-16=35; x is
                // 90+16=106, and y centers the box using the height it actually took.
                TextBox.Size = new Size(this.Width - (_leftWith + _cornerRadius + _RightTextBoxMargin), this.Height - 16);
                TextBox.Location = new Point(_leftWith + _cornerRadius, (this.Height - TextBox.Height) / 2);
                TextBox.StrDescription = txtDescription;
                TextBox.Text = _InputText;
                TextBox.ForeColor = _RightFontColor;
                TextBox.Enabled = true;
                TextBox.EnterToTab = EnterToTab;
                TextBox.TextType = _textType;
                // Mirrors this control's TabStop, overriding what MouseEnter set.
                TextBox.TabStop = TabStop;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Raised with this control as sender, so subscribers see the UserInput, not the inner box.
        /// </summary>
        void TextBox_Click(object sender, EventArgs e)
        {
            if (TextClick != null)
            {
                TextClick(this, e);
            }
        }


        /// <summary>
        /// Raises TextClick without a real click; e is null here, so handlers must not read it.
        /// </summary>
        public void PerformClick()
        {
            if (TextClick != null)
            {
                TextClick(this, null);
            }
        }

        private void DrawText(Graphics g)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            // Example at the defaults: the label area starts at (15, 8) and is 75×36, with the
            // text centered vertically.
            Rectangle strRectangle = new Rectangle(_leftTextMargin, 8, this.LeftWith - 15, this.Height - 15);
            // Uses the control's ForeColor, not RightFontColor.
            using (SolidBrush brush = new SolidBrush(ForeColor))
                g.DrawString(this.LeftText, this.mForeFont, brush, strRectangle, stringFormat);
            stringFormat.Dispose();
        }

        #endregion

        #region winform窗体输入
        /// <summary>
        /// 重写Winform窗体消息处理方法（忽略背景擦除消息）
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Returning without calling the base skips background erasing; OnPaint covers the
            // surface instead.
            if ((m.Msg == WM_ERASEBKGND))
            {
                return;
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// 聚焦光标
        /// </summary>
        public void Focus()
        {
            // Declared without override, so it hides Control.Focus; calls through a
            // UserInput-typed reference focus the inner box, while calls through a Control
            // reference use the base method.
            this.TextBox.Focus();
        }
        public void FocusAndSelectAll()
        {
            // Focus comes first so the selection is applied to the box that will receive input.
            this.TextBox.Focus();
            this.TextBox.SelectAll();
        }
        public void Select()
        {
            this.TextBox.Select();
        }
        public void SelectAll()
        {
            this.TextBox.SelectAll();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is never filled by InitializeComponent, so this check usually skips the
            // call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 317×51 default size that the layout examples above assume.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(10F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(5);
            this.Name = "UserInput";
            this.Size = new Size(317, 51);
            this.ResumeLayout(false);
        }
    }
}
