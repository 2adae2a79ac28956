/*
 * Draws a label that can show a configurable border, a short divider on one side, and a second
 * line of shortcut-key text under its caption. Every property setter stores into a backing field.
 * The shortcut-key setters also call Invalidate, while the border setters do not, so a border
 * change shows on the next repaint. OnPaint draws in a fixed order: the DockStyle border, the side
 * divider, the UserBorderType frame, and then either the stacked image, caption and key text or
 * the base Label painting. Later drawing covers earlier drawing where they overlap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MILELOR.Utility;
using System.Drawing.Drawing2D;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class LabelEx : Label
    {
        /// <summary>
        /// An empty or whitespace-only value makes OnPaint fall back to ordinary Label painting;
        /// any other value switches it to the stacked image, caption and key layout.
        /// </summary>
        private string _FuncKeyText = string.Empty;
        /// <summary>
        /// Font for the key line, exposed through mkeyFont; it is read only when FuncKeyText is not
        /// blank.
        /// </summary>
        private Font _keyFont = new Font("微软雅黑", 10, FontStyle.Regular);
        private ContentAlignment KeyTextAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Height in pixels of the rectangle the key text is drawn into, placed directly under the
        /// one-line caption.
        /// </summary>
        private int _keyHeight = 15;
        private IContainer components = null;
        #region 自己设定的Label边框
        /// <summary>
        /// Selects the short divider drawn by OnPaint. Only Left and Right have drawing cases, so
        /// ALL and Bottom draw no line. The lower-case alias has value 0 and so takes the same path
        /// as None.
        /// </summary>
        public enum EBorderSides
        {
            None = 0,
            Left = 1,
            Right = 2,
            ALL = 3,
            Bottom = 4,
            // 075's scan-pay screen (designer) names None in lower case.
            none = None
        }
        /// <summary>
        /// Frame shapes drawn with the same pen as BorderType; a frame is drawn in addition to any
        /// BorderType line, not instead of it.
        /// </summary>
        public enum UserBorderType
        {
            LeftFrameType = 1,  //左框
            FillType = 2,       //全框
            LeftCornerType = 3, //直角
            UpType = 4,         //上框
            None = 5
        }

        /// <summary>
        /// Public field rather than a property, so it is set from code; the default None draws no
        /// frame.
        /// </summary>
        public UserBorderType _userborderType = UserBorderType.None;

        /// <summary>
        /// Only Top, Left, Right, Bottom and Fill have a case in OnPaint; None and any other
        /// DockStyle draw nothing.
        /// </summary>
        private DockStyle _borderType = DockStyle.None;
        /// <summary>
        /// 显示边框
        /// </summary>
        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set { _borderType = value; }
        }

        private Color _borderColor = Color.FromArgb(165, 172, 181);
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// Pen width for both the BorderType line and the UserBorderType frame; the side divider
        /// always uses width 1.
        /// </summary>
        private int _borderWidth = 1;
        /// <summary>
        /// 边框宽度
        /// </summary>
        [Description("边框宽度")]
        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        private EBorderSides _borderSides = EBorderSides.None;
        /// <summary>
        /// 边框分割线
        /// </summary>
        [Browsable(true)]
        [Description("边框分割线")]
        public EBorderSides BorderSides
        {
            get { return _borderSides; }
            set { _borderSides = value; }
        }

        private Color _borderSidesColor = Color.FromArgb(165, 172, 181);
        /// <summary>
        /// 边框分割线颜色
        /// </summary>
        [Browsable(true)]
        [Description("边框分割线颜色")]
        public Color BorderSidesColor
        {
            get { return _borderSidesColor; }
            set { _borderSidesColor = value; }
        }
        #endregion


        /// <summary>
        /// UserPaint with double buffering composes OnPaint's output off-screen. ResizeRedraw
        /// repaints after a resize, so borders computed from Width and Height follow the new size.
        /// Transparent support lets the Transparent back color assigned here show the parent
        /// through.
        /// </summary>
        public LabelEx()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Adds the control to the container so that disposing the container also disposes it. This
        /// path runs InitializeComponent but none of the SetStyle calls made by the parameterless
        /// constructor.
        /// </summary>
        public LabelEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// A non-blank value switches OnPaint to the stacked layout; Invalidate schedules that
        /// repaint.
        /// </summary>
        [Category("快捷键文本")]
        [Browsable(true)]
        [Description("按钮上显示的快捷键的文本.")]
        public string FuncKeyText
        {
            set
            {
                _FuncKeyText = value;
                this.Invalidate();
            }
            get
            {
                return _FuncKeyText;
            }
        }
        [Category("快捷键文本")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑")]
        [Description("快捷键显示文字字体.")]
        public Font mkeyFont
        {
            set
            {
                _keyFont = value;
                this.Invalidate();
            }
            get
            {
                return _keyFont;
            }
        }
        [Category("快捷键文本")]
        [Browsable(true)]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        [Description("按钮上显示的快捷键的文本对齐方式")]
        public ContentAlignment FuncKeyTextAlign
        {
            set
            {
                KeyTextAlign = value;
                this.Invalidate();
            }
            get
            {
                return KeyTextAlign;
            }
        }
        [Category("快捷键文本")]
        [Browsable(true)]
        [Description("快捷键文本高度")]
        public int FunckeyHeight
        {
            get
            {
                return _keyHeight;
            }
            set
            {
                _keyHeight = value;
                this.Invalidate();
            }
        }
        #region 重绘边框
        /// <summary>
        /// Draws borders first and content last, so the caption, the key text or the base Label
        /// output can cover a border line that crosses the same pixels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Pen myPen = new Pen(_borderColor, _borderWidth);
            switch (_borderType)
            {
                // Width - 1 and Height - 1 keep the far edge inside the client area; for a control
                // 219 pixels wide the right edge is at x 218.
                case DockStyle.Top: pe.Graphics.DrawLine(myPen, 0, 0, this.Width - 1 , 0); break;             //顶部边框
                case DockStyle.Left: pe.Graphics.DrawLine(myPen, 0, 0, 0, this.Height - 1 ); break;           //左边边框
                case DockStyle.Right: pe.Graphics.DrawLine(myPen, this.Width - 1, 0, this.Width - 1, this.Height - 1 ); break;     //右边边框
                case DockStyle.Bottom: pe.Graphics.DrawLine(myPen, 0, this.Height - 1 , this.Width - 1 , this.Height - 1 ); break;     //底部边框
                case DockStyle.Fill: pe.Graphics.DrawRectangle(myPen, 0, 0, this.Width - 1 , this.Height - 1 ); break;        //全框
            }

            if (_borderSides != EBorderSides.None)
            {
                // Integer division: a Height of 30 gives _drawH 10, so the divider runs from y 20
                // up to y 10, the middle third. A Height of 127 gives 42, so it runs from 85 to
                // 43.
                int _drawH = System.Convert.ToInt32(this.Height / 3);//线的起始点 默认为高度的1/3  
                Pen mLinePen = new Pen(_borderSidesColor, 1);
                switch (_borderSides)
                {
                    case EBorderSides.Left: pe.Graphics.DrawLine(mLinePen, 0, this.Height - _drawH, 0, this.Height - (_drawH * 2)); break;                                       //左边
                    case EBorderSides.Right: pe.Graphics.DrawLine(mLinePen, this.Width - 1, this.Height - _drawH, this.Width - 1, this.Height - (_drawH * 2)); break;     //右边
                }
                // Disposed after the switch so the pen is released whichever side was drawn.
                mLinePen.Dispose();
            }
            switch (this._userborderType)
            {
                case UserBorderType.None:
                    break;
                case UserBorderType.FillType:   //全框
                    pe.Graphics.DrawRectangle(myPen, 0, 0, this.Width - 1, Height - 1);
                    break;
                case UserBorderType.LeftFrameType:  //左框
                    //上
                    pe.Graphics.DrawLine(myPen, 0, 0, this.Width - 1, 0);
                    //左
                    pe.Graphics.DrawLine(myPen, 0, 0, 0, this.Height - 1);
                    //下
                    pe.Graphics.DrawLine(myPen, 0, this.Height - 1, this.Width - 1, this.Height - 1); 
                    break;
                case UserBorderType.LeftCornerType:  //直角
                    //左
                    pe.Graphics.DrawLine(myPen, 0, 0, 0, this.Height - 1);//左
                    //下
                    pe.Graphics.DrawLine(myPen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
                    break;
                // Draws the left, bottom and right edges, leaving the top edge open.
                case UserBorderType.UpType:  //上框
                    //左
                    pe.Graphics.DrawLine(myPen, 0, 0, 0, this.Height - 1);//左
                    //下
                    pe.Graphics.DrawLine(myPen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
                    //右
                    pe.Graphics.DrawLine(myPen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
                    break;
            }
            // Released here because every drawing call that uses the border pen has finished.
            myPen.Dispose();
            // 是NULL说明键值没定义
            if (!(string.IsNullOrWhiteSpace(_FuncKeyText)))
            {
                // 背景图片处理
                Image img = this.Image;
                // Stays 0×0 when there is no image, so the caption then starts at y 0.
                Size imgSize = new Size(0, 0);
                if (img != null)
                {
                    Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
                    // ImageAlign, mirrored for right-to-left layout, places the image within the
                    // whole client rectangle. The caption below is still offset by the image's
                    // full pixel height, wherever the image lands.
                    DrawImage(pe.Graphics, img, r, RtlTranslateAlignment(ImageAlign));
                    imgSize = this.Image.Size;
                }
                // 左上角是文本
                StringFormat textSf = ControlExHelper.StringFormatAlignment(TextAlign);
                // The caption gets exactly one FontHeight line under the image: with a 40-pixel
                // image and a FontHeight of 17 it spans y 40 to 57.
                Rectangle textR = new Rectangle(0, imgSize.Height, this.Width, this.FontHeight);
                SolidBrush textBrush = new SolidBrush(ForeColor);
                pe.Graphics.DrawString(this.Text, this.Font, textBrush, textR, textSf);
                // 右下角是快捷键显示
                StringFormat keyTextSf = ControlExHelper.StringFormatAlignment(FuncKeyTextAlign);
                // The key line follows directly below the caption. In the same example it starts
                // at y 57 and is FunckeyHeight tall, so with the default of 15 it ends at y 72.
                Rectangle keyTextR = new Rectangle(0, imgSize.Height + this.FontHeight, this.Width, _keyHeight);
                pe.Graphics.DrawString(FuncKeyText, mkeyFont, textBrush, keyTextR, keyTextSf);
                textBrush.Dispose();
                textSf.Dispose();
                keyTextSf.Dispose();
            }
            else
            {
                //没键值则简单的多，直接调用基类方法
                base.OnPaint(pe);
            }
        }
        #endregion

        ///
        /// <summary>
        /// 这里用于实现PerformClick函数行为，即直接调用该函数会引发click事件
        /// </summary>
        ///
        public void PerformClick()
        {
            // Raises Click through OnClick with null event args, so handlers must not read the
            // EventArgs parameter.
            OnClick(null);
        }

        /// <summary>
        /// Disposes the component container when one exists, then lets Label release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default size of 219×127; ResumeLayout(false) resumes layout without forcing an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "LabelEx";
            this.Size = new Size(219, 127);
            this.ResumeLayout(false);
        }
    }
}
