/*
 * A pill-shaped two-state switch drawn entirely in OnPaint. Each mouse press flips IsLeftCheck,
 * whose setter repaints and raises CheckedChanged. The state picks the fill colour, which side the
 * white knob sits on, and whether the left or right text is shown. When the shown text is empty or
 * whitespace, a small white ring is drawn on the side opposite the knob instead of the text.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 自定义开关按钮
    /// </summary>
    [DefaultEvent("CheckedChanged")]
    public class BtnSwitch : UserControl
    {

        /// <summary>
        /// 开关选择改变事件
        /// </summary>
        [Category("自定义"), Description("选中改变事件")]
        public event EventHandler CheckedChanged;

        /// <summary>
        /// 左侧选中时背景色
        /// </summary>
        private Color m_trueColor = Color.FromArgb(32, 206, 99);

        /// <summary>
        /// 获取或设置左侧选中时背景颜色
        /// </summary>       
        [Browsable(true),
         Description("选中时颜色"), Category("自定义")]
        public Color TrueColor
        {
            get { return m_trueColor; }
            // Refresh repaints at once rather than queueing an invalidation, as the other setters
            // here also do.
            set { m_trueColor = value; this.Refresh(); }
        }

        /// <summary>
        /// 右侧选中时背景颜色
        /// </summary>
        private Color m_falseColor = Color.FromArgb(215, 215, 215);

        [Browsable(true), Description("未选中时颜色"), Category("自定义")]
        public Color FalseColor
        {
            get { return m_falseColor; }
            set { m_falseColor = value; this.Refresh(); }
        }

        /// <summary>
        /// 左文本框
        /// </summary>
        private string _leftText = "开";

        [Browsable(true), Description("左文本框内容描述"), Category("自定义")]
        public string _LeftText
        {
            get { return _leftText; }
            set { _leftText = value; this.Refresh(); }
        }

        /// <summary>
        /// 右文本框
        /// </summary>
        private string _rightText = "关";

        [Browsable(true), Description("右文本框内容描述"), Category("自定义")]
        public string _RightText
        {
            get { return _rightText; }
            set { _rightText = value; this.Refresh(); }
        }


        /// <summary>
        /// 是否选择左侧 true 选择左侧 false 选择右侧
        /// </summary>
        private bool _IsLeftCheck = true;

        [Browsable(true), Description("是否左边选中"), Category("自定义")]
        public bool IsLeftCheck
        {
            get { return _IsLeftCheck; }
            set
            {
                _IsLeftCheck = value;
                this.Refresh();
                // Raised on every set, even when the value does not change, and with null instead
                // of an EventArgs, so handlers must not read e.
                if (CheckedChanged != null) CheckedChanged(this, null);
            }
        }
        /// <summary>
        /// Overridden only to repaint at once, because OnPaint measures and draws the text with
        /// this font.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                this.Refresh();
            }
        }

        private System.ComponentModel.IContainer components = null;

        public BtnSwitch()
        {
            InitializeComponent();
            // 获取控件的用户绘制样式，以确定控件绘制要素。 
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //通知控件对自己的图形缓冲，而不是直接绘制到屏幕上。   
            SetStyle(ControlStyles.DoubleBuffer, true);
            //控件先绘制到缓冲区，再输出到屏幕上，以减少闪烁。 
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //控件大小改变时重绘整个控件   
            SetStyle(ControlStyles.ResizeRedraw, true);
            //指示控件是否可接收焦点。 
            SetStyle(ControlStyles.Selectable, true);
            //获取控件是否支持 Alpha 通道透明的背景颜色。  
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            //指示控件是否将自己绘制到屏幕上。   
            SetStyle(ControlStyles.UserPaint, true);

            // Any mouse button press toggles the state, not only a completed click.
            this.MouseDown += BtnSwitch_MouseDown;

        }

        void BtnSwitch_MouseDown(object sender, MouseEventArgs e)
        {
            IsLeftCheck = !IsLeftCheck;
        }

        public BtnSwitch(IContainer container)
        {
            // This overload sets its styles before registering with the container, and does not
            // set DoubleBuffer or Selectable.
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.ResizeRedraw |
                          ControlStyles.SupportsTransparentBackColor |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer, true);
            container.Add(this);
            InitializeComponent();
            this.MouseDown += BtnSwitch_MouseDown;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;//抗锯齿
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;//插值模式
            g.CompositingQuality = CompositingQuality.HighQuality;//合成质量
            // The whole pill takes TrueColor when the left side is selected and FalseColor
            // otherwise.
            Color bgColor = IsLeftCheck ? m_trueColor : m_falseColor;
            GraphicsPath gp = new GraphicsPath();
            // The outline is a top edge, a right half-circle of diameter Height-2, a bottom edge
            // and a left half-circle, all inset by one pixel. At the default 83x31 the top runs
            // from x 15 to 68, and the arcs sit in 29-pixel squares at (51,1) and (1,1).
            gp.AddLine(new Point(this.Height / 2, 1), new Point(this.Width - this.Height / 2, 1));
            gp.AddArc(new Rectangle(this.Width - this.Height - 1, 1, this.Height - 2, this.Height - 2), -90, 180);
            gp.AddLine(new Point(this.Width - this.Height / 2, this.Height - 1), new Point(this.Height / 2, this.Height - 1));
            gp.AddArc(new Rectangle(1, 1, this.Height - 2, this.Height - 2), 90, 180);
            using (SolidBrush bgBrush = new SolidBrush(bgColor))
                g.FillPath(bgBrush, gp);
            gp.Dispose();
            string txt = string.Empty;
            if (IsLeftCheck)
            {
                txt = _leftText;
            }
            else
            {
                txt = _rightText;
            }
            if (IsLeftCheck)
            {
                // With the left side selected the knob goes on the right: a white circle 6 pixels
                // smaller than Height, at (53,3) and 25 wide at the default size.
                g.FillEllipse(Brushes.White, new Rectangle(this.Width - this.Height - 1 + 2, 3, this.Height - 2 - 4, this.Height - 2 - 4));//绘制圆形
                if (string.IsNullOrWhiteSpace(txt))
                {
                    // With no text, a ring half the knob's diameter marks the free side. At Height
                    // 31 it is 12 wide at (6,9).
                    using (Pen ringPen = new Pen(Color.White, 2))
                        g.DrawEllipse(ringPen, new Rectangle((this.Height - 2 - 4) / 2 - ((this.Height - 2 - 4) / 2) / 2, (this.Height - 2 - ((this.Height - 2 - 4) / 2)) / 2 + 1, ((this.Height - 2 - 4) / 2), ((this.Height - 2 - 4) / 2)));//绘制圆形
                }
                else
                {
                    // Spaces are swapped for a letter only when measuring, so the measured size
                    // includes them; the drawn string is unchanged.
                    SizeF size = g.MeasureString(txt.Replace(" ", "A"), this.Font);
                    // Centres the measured height and then moves 2 pixels down. At Height 31 with
                    // an 18-pixel text this gives 13/2+2 = 8.
                    int tmpy = (this.Height - (int)size.Height) / 2 + 2;
                    // Left text starts at half the knob diameter, x 12 at Height 31, drawn white
                    // on the fill.
                    g.DrawString(txt, Font, Brushes.White, new Point((this.Height - 2 - 4) / 2, tmpy));
                }
            }
            else
            {
                // With the right side selected the knob sits on the left at (3,3).
                g.FillEllipse(Brushes.White, new Rectangle(3, 3, this.Height - 2 - 4, this.Height - 2 - 4));
                if (string.IsNullOrWhiteSpace(txt))
                {
                    using (Pen ringPen = new Pen(Color.White, 2))
                        g.DrawEllipse(ringPen, new Rectangle(this.Width - 2 - ((this.Height - 2 - 4) / 2) / 2 - ((this.Height - 2 - 4) / 2), (this.Height - 2 - ((this.Height - 2 - 4) / 2)) / 2 + 1, ((this.Height - 2 - 4) / 2), ((this.Height - 2 - 4) / 2)));
                }
                else
                {
                    SizeF size = g.MeasureString(txt.Replace(" ", "A"), this.Font);
                    int tmpy = (this.Height - (int)size.Height) / 2 + 2;
                    // Right text is black, and its x is the ring's left edge minus half the
                    // measured width minus 2. At 83x31 a 20-pixel-wide text gives 83-2-6-12-10-2 =
                    // 51.
                    g.DrawString(txt, Font, Brushes.Black, new Point(this.Width - 2 - ((this.Height - 2 - 4) / 2) / 2 - ((this.Height - 2 - 4) / 2) - (int)size.Width / 2 - 2, tmpy));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal, then lets the base release the
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default size to 83x31 with a transparent back, so the area outside the pill
        /// shows the parent. AutoScaleMode None keeps this size from being scaled automatically.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "BtnSwitch";
            this.Size = new System.Drawing.Size(83, 31);
            this.ResumeLayout(false);
        }
    }
}
