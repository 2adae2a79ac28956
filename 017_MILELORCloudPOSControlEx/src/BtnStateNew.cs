/*
 * A PictureBox-based toggle button that draws its own text and an optional border line, and sets
 * its background from its checked state. Setting Checked, ButtonGotColor or ButtonLostColor calls
 * DrawBack to choose the back color, then invalidates, so OnPaint redraws the text and draws the
 * border only while the button is unchecked. In multi-check mode a click flips Checked. Otherwise
 * a click checks this button and unchecks every other BtnStateNew in the same parent, so they act
 * like radio buttons. The border properties do not invalidate, so their changes appear at the next
 * repaint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class BtnStateNew : PictureBox
    {
        private string mText;
        private bool multiChecked = false;
        /// <summary>
        /// Backing field for Checked; set it through the property so BackColor stays in step.
        /// </summary>
        private bool _checked = false;
        private Color mForeColor = Color.White;
        private Font mFontItem = new Font("黑体", 11, FontStyle.Regular);
        private Color mButtonGotColor = Color.Black;
        private Color mButtonLostColor = Color.Black;
        private ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;

        /// <summary>
        /// Chooses the edge for the one-pixel border in DrawLine. None, and any value other than
        /// Top, Left, Right, Bottom or Fill, draws nothing.
        /// </summary>
        private DockStyle _borderType = DockStyle.None;//显示分格线
        private Color _borderColor = Color.FromArgb(78, 78, 78);//分格线颜色
        /// <summary>
        /// Pixels cut from the far end of an edge line, or, for Fill, the inset of the rectangle on
        /// every side.
        /// </summary>
        private int _gap = 2;

        private System.ComponentModel.IContainer components = null;

        public BtnStateNew()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);//不处理窗口消息意义下绘制控件
            SetStyle(ControlStyles.DoubleBuffer, true);//双缓冲，减少闪烁
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);//双缓冲
            SetStyle(ControlStyles.ResizeRedraw, true);//调整大小时，重绘控件
            SetStyle(ControlStyles.Selectable, true);//获取是否可以选择控件。
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);//支持透明背景颜色
            SetStyle(ControlStyles.UserPaint, true);//应该不是由操作系统而是由代码绘制控件的表面。
            UpdateStyles();//更新控件样式
            // Checked starts false, so the initial BackColor comes from ButtonLostColor.
            DrawBack();
        }

        [Category("是否允许多选")]
        [Browsable(true)]
        [DefaultValue(typeof(Boolean), "false")]
        [Description("文本颜色.")]
        public Boolean MultiChecked
        {
            get { return multiChecked; }
            set { multiChecked = value; }
        }

        [Category("按钮状态，true选择，false 不选择")]
        [Browsable(true)]
        [DefaultValue(typeof(Boolean), "false")]
        [Description("文本颜色.")]
        public Boolean Checked
        {
            get { return _checked; }
            set
            {
                // The field is stored first because DrawBack reads Checked to pick the color.
                _checked = value;
                DrawBack();
                this.Invalidate();
            }
        }

        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("文本颜色.")]
        public override Color ForeColor
        {
            get { return mForeColor; }
            set
            {
                mForeColor = value;
                this.Invalidate();
            }
        }

        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "黑体")]
        [Description("文字字体.")]
        public Font FontItem
        {
            get { return mFontItem; }
            set
            {
                mFontItem = value;
                this.Invalidate();
            }
        }

        [Category("按钮选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮选择之后背景颜色值")]
        public Color ButtonGotColor
        {
            get { return mButtonGotColor; }
            set
            {
                mButtonGotColor = value;
                DrawBack();
                this.Invalidate();
            }
        }

        [Category("按钮选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮选择之后背景颜色值")]
        public Color ButtonLostColor
        {
            get { return mButtonLostColor; }
            set
            {
                mButtonLostColor = value;
                DrawBack();
                this.Invalidate();
            }
        }

        [Category("Text")]
        [Description("按钮上显示的文本.")]
        public string ButtonText
        {
            get { return mText; }
            set
            {
                mText = value;
                this.Invalidate();
            }
        }

        [Category("Text")]
        [DefaultValue(typeof(ContentAlignment), "Text")]
        [Description("文本对齐方式")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set
            {
                mTextAlign = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("显示边框")]
        public System.Windows.Forms.DockStyle BorderType
        {
            get
            {
                return _borderType;
            }
            set
            {
                // Changing this does not repaint; the new edge shows after the next Invalidate or
                // paint.
                _borderType = value;
            }
        }

        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        /// <summary>
        /// Exposes _gap, the border margin used by DrawLine.
        /// </summary>
        [Browsable(true)]
        [Description("边框边距")]
        public int Grp
        {
            get
            {
                return _gap;
            }
            set
            {
                _gap = value;
            }
        }

        /// <summary>
        /// In single-select mode, clicking an already checked button leaves it checked, so a group
        /// always keeps one checked button after a click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (multiChecked)
            {
                Checked = !Checked;
            }
            else
            {
                Checked = true;

                // Only direct siblings in Parent.Controls are affected. Buttons inside other
                // containers keep their state.
                IEnumerable<BtnStateNew> btns = this.Parent.Controls.OfType<BtnStateNew>().Where(x => x != this);

                foreach (BtnStateNew item in btns)
                {
                    item.Checked = false;
                }
            }

            // The base handler runs after the state change, so Click subscribers see the new
            // Checked value.
            base.OnClick(e);
        }

        private void DrawBack()
        {
            if (Checked)
            {
                this.BackColor = mButtonGotColor;
            }
            else
            {
                this.BackColor = mButtonLostColor;
            }
        }

        private void DrawText(Graphics g)
        {
            StringFormat sf = StringFormatAlignment(this.TextAlign);

            // Leaves an 8-pixel margin at the left and top and 9 at the right and bottom. For a
            // 100x40 button the text box is (8, 8, 83, 23).
            Rectangle rect = new Rectangle(8, 8, this.Width - 17, this.Height - 17);
            using (SolidBrush brush = new SolidBrush(ForeColor))
                g.DrawString(mText, FontItem, brush, rect, sf);
            // StringFormatAlignment returns a new StringFormat on each call, so the caller
            // disposes it here.
            sf.Dispose();
        }

        private void DrawLine(Graphics pe)
        {
            Pen p = new Pen(_borderColor, 1);
            switch (this._borderType)
            {
                case DockStyle.Top:
                    // With Width 100 and gap 2, the line runs from x 0 to x 98 along the top pixel
                    // row.
                    pe.DrawLine(p, 0, 0, this.Width - _gap, 0);
                    break;
                case DockStyle.Left:
                    pe.DrawLine(p, 0, 0, 0, this.Height - _gap);
                    break;
                case DockStyle.Right:
                    // The right-edge line sits gap pixels in from the edge, so it stays inside the
                    // visible area.
                    pe.DrawLine(p, this.Width - _gap, 0, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Bottom:
                    pe.DrawLine(p, 0, this.Height - _gap, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Fill:
                    // For 100x40 with gap 2, the rectangle starts at (2, 2) and is 96x36. The
                    // outline covers one extra pixel, so its far edges land at x 98 and y 38.
                    pe.DrawRectangle(p, _gap, _gap, this.Width - (_gap * 2), this.Height - (_gap * 2));
                    break;
            }
            p.Dispose();
        }

        /// <summary>
        /// Maps a ContentAlignment to a StringFormat in two passes: the first sets the vertical
        /// LineAlignment and the second the horizontal Alignment. MiddleRight, for example, gives
        /// Center and Far. A value outside the nine named cases leaves both at the StringFormat
        /// defaults.
        /// </summary>
        protected StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat sf = new StringFormat();

            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    sf.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    sf.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }

            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }

            return sf;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Anti-aliasing smooths the border line drawn below.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            DrawText(g);
            // A checked button shows only its solid ButtonGotColor background, without the border
            // line.
            if (!Checked)
                DrawLine(g);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container created in InitializeComponent before the base control is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates only the components container, which Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
