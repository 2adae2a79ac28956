using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx.KeyBoard;

namespace MILELOR.Cloud.POS.ControlEx.TEXT
{
    /// <summary>
    /// An input box: a borderless text box on a FillColor ground, outlined in RectColor
    /// (RectWidth, rounded by ConerRadius when IsRadius) when IsShowRect is set, showing
    /// PromptText while empty, with a keyboard button (btnKeybord) at its right.
    /// </summary>
    public class BWTextBoxEx : UserControl
    {
        private TextBoxEx txtInput;
        public PictureBox btnKeybord;
        private bool isShowRect = true;
        private bool isRadius;
        private int conerRadius = 5;
        private Color rectColor = Color.FromArgb(220, 220, 220);
        private int rectWidth = 1;
        private Color fillColor = Color.White;

        public BWTextBoxEx()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.txtInput = new TextBoxEx();
            this.txtInput.BorderStyle = BorderStyle.None;
            this.btnKeybord = new PictureBox();
            this.btnKeybord.Dock = DockStyle.Right;
            this.btnKeybord.Width = 30;
            this.btnKeybord.Visible = false;
            this.btnKeybord.VisibleChanged += (s, e) => LayoutInput();
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.btnKeybord);
            this.txtInput.TextChanged += (s, e) => this.OnTextChanged(e);
            this.txtInput.KeyDown += (s, e) => this.OnKeyDown(e);
            this.txtInput.KeyPress += (s, e) => this.OnKeyPress(e);
            this.txtInput.Click += (s, e) => this.OnClick(e);
            this.Padding = new Padding(5);
            LayoutInput();
        }

        public string InputText
        {
            get { return txtInput.Text; }
            set { txtInput.Text = value; }
        }

        public override string Text
        {
            get { return txtInput.Text; }
            set { txtInput.Text = value; }
        }

        public bool Multiline
        {
            get { return txtInput.Multiline; }
            set { txtInput.Multiline = value; LayoutInput(); }
        }

        public char PasswordChar
        {
            get { return txtInput.PasswordChar; }
            set { txtInput.PasswordChar = value; }
        }

        public string PromptText
        {
            get { return txtInput.HintText; }
            set { txtInput.HintText = value; }
        }

        public Color PromptColor { get; set; } = Color.Gray;

        public Font PromptFont { get; set; }

        public bool IsShowRect
        {
            get { return isShowRect; }
            set { isShowRect = value; Invalidate(); }
        }

        public bool IsRadius
        {
            get { return isRadius; }
            set { isRadius = value; Invalidate(); }
        }

        public int ConerRadius
        {
            get { return conerRadius; }
            set { conerRadius = value; Invalidate(); }
        }

        public Color RectColor
        {
            get { return rectColor; }
            set { rectColor = value; Invalidate(); }
        }

        public int RectWidth
        {
            get { return rectWidth; }
            set { rectWidth = value; Invalidate(); }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; txtInput.BackColor = value == Color.Transparent ? Color.White : value; Invalidate(); }
        }

        public TextInputType InputType { get; set; }

        public string RegexPattern { get; set; }

        public int DecLength { get; set; }

        public decimal MaxValue { get; set; }

        public decimal MinValue { get; set; }

        public KeyBoardType KeyBoardType { get; set; }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            txtInput.Font = this.Font;
            LayoutInput();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            txtInput.ForeColor = this.ForeColor;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutInput();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            txtInput.Focus();
        }

        private void LayoutInput()
        {
            if (txtInput == null) return;
            int right = btnKeybord.Visible ? btnKeybord.Width : 0;
            int w = Math.Max(1, Width - Padding.Left - Padding.Right - right);
            if (txtInput.Multiline)
            {
                txtInput.SetBounds(Padding.Left, Padding.Top, w, Math.Max(1, Height - Padding.Top - Padding.Bottom));
            }
            else
            {
                txtInput.SetBounds(Padding.Left, (Height - txtInput.Height) / 2, w, txtInput.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            ControlExHelper.SetGDIHigh(g);
            int half = rectWidth / 2;
            Rectangle r = new Rectangle(half, half, Width - rectWidth - 1, Height - rectWidth - 1);
            using (GraphicsPath gp = isRadius && conerRadius > 0 ? ButtonEx.DrawRoundRect(r.X, r.Y, r.Right, r.Bottom, conerRadius) : Rect(r))
            {
                if (fillColor != Color.Transparent)
                {
                    using (SolidBrush brush = new SolidBrush(fillColor))
                    {
                        g.FillPath(brush, gp);
                    }
                }
                if (isShowRect && rectWidth > 0)
                {
                    using (Pen pen = new Pen(rectColor, rectWidth))
                    {
                        g.DrawPath(pen, gp);
                    }
                }
            }
        }

        private static GraphicsPath Rect(Rectangle r)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddRectangle(r);
            return gp;
        }
    }
}
