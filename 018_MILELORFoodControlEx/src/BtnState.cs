/*
 * Implements a toggle button on top of PictureBox that acts as one member of a radio-style group:
 * clicking it checks it and unchecks every other BtnState with the same parent. The Checked setter
 * is the path that changes appearance. It swaps BackColor between the selected and unselected
 * colors through DrawBack and then schedules a repaint. OnPaint draws the caption with the
 * configured alignment and, only while checked, a one-pixel border on the side chosen by
 * BorderType.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MILELOR.Food.ControlEx
{
    public class BtnState : PictureBox
    {
        /// <summary>
        /// Caption drawn by DrawText; it starts null until ButtonText is set, and nothing here
        /// falls back to the inherited Text property.
        /// </summary>
        string mText;
        /// <summary>
        /// Change this through the Checked setter, which also recolors BackColor; writing the field
        /// directly would leave the background stale.
        /// </summary>
        bool _checked = false;
        Color mForeColor = Color.White;
        Color mButtonGotColor = Color.Black;
        Color mButtonLostColor = Color.Black;
        ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Chooses which edge DrawLine strokes; None, the default, draws nothing.
        /// </summary>
        DockStyle _borderType = DockStyle.None;
        Color _borderColor = Color.FromArgb(78, 78, 78);
        /// <summary>
        /// Pixels that DrawLine subtracts from line ends and, for Fill, from every side.
        /// </summary>
        int _gap = 2;

        // The designers call these directly; the base class has them only through ISupportInitialize.
        public void BeginInit() { ((ISupportInitialize)this).BeginInit(); }
        public void EndInit() { ((ISupportInitialize)this).EndInit(); }

        /// <summary>
        /// Creates the designer container first, then enables user painting with double buffering,
        /// redraw on resize, focusability and transparent back colors; UpdateStyles applies the
        /// flags at once.
        /// </summary>
        public BtnState()
        {
            InitializeComponent();

            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }
        public string cls_flag { get; set; }

        /// <summary>
        /// DrawBack runs before Invalidate, so the background color has already switched when the
        /// repaint happens; assigning the same value again still repaints.
        /// </summary>
        [Category("按钮状态，true选择，false 不选择")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "false")]
        [Description("文本颜色.")]
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value;DrawBack(); this.Invalidate(); }
        }

        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("文本颜色.")]
        public override Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// This setter and the ButtonLostColor setter only repaint; a new color reaches BackColor
        /// at the next Checked assignment, because only DrawBack copies it there.
        /// </summary>
        [Category("按钮选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮选择之后背景颜色值")]
        public Color ButtonGotColor
        {
            get { return mButtonGotColor; }
            set { mButtonGotColor = value; this.Invalidate(); }
        }
        [Category("按钮选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮选择之后背景颜色值")]
        public Color ButtonLostColor
        {
            get { return mButtonLostColor; }
            set { mButtonLostColor = value; this.Invalidate(); }
        }

        [Category("Text")]
        [Description("按钮上显示的文本.")]
        public string ButtonText
        {
            get { return mText; }
            set { mText = value; this.Invalidate(); }
        }

        [Category("Text")]
        [DefaultValue(typeof(ContentAlignment), "Text")]
        [Description("文本对齐方式")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set { mTextAlign = value; this.Invalidate(); }
        }

        /// <summary>
        /// This setter and the BorderColor and Grp setters do not invalidate, so a change shows at
        /// the next repaint, and only while Checked.
        /// </summary>
        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set
            {
                _borderType = value;
            }
        }

        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value;}
        }
        
        [Browsable(true)]
        [Description("边框边距")]
        public int Grp
        {
            get { return _gap; }
            set { _gap = value; }
        }

        /// <summary>
        /// Checks this button, then clears Checked on every sibling BtnState in the parent's
        /// control collection, which gives radio behaviour within one container; other control
        /// types are left alone. Parent must be set, because it is dereferenced here. Click is
        /// raised after the group is updated, so handlers see the new state.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            this.Checked = true;
            foreach (Control cl in this.Parent.Controls)
            {
                if (cl is BtnState && cl != this)
                {
                    ((BtnState)cl).Checked = false;
                }
            }    
            base.OnClick(e);
        }
        
        /// <summary>
        /// Setting BackColor lets the base control paint the fill, so OnPaint draws no background
        /// itself.
        /// </summary>
        private void DrawBack()
        {
            if (this.Checked)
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
            // The layout box starts 3 px in from the top-left and ends 2 px short of the right and
            // bottom edges, so a 100×40 control gives (3,3,95,35). The StringFormat is created
            // fresh by StringFormatAlignment, so it is disposed here after drawing.
            StringFormat sf = StringFormatAlignment(TextAlign);
            Rectangle rt = new Rectangle(3, 3, this.Width - 5, this.Height - 5);
            using (SolidBrush brush = new SolidBrush(ForeColor))
                g.DrawString(mText, this.Font, brush, rt,sf);
            sf.Dispose();
        }
        
        /// <summary>
        /// With the default gap of 2 on a 100×40 control, Top runs from (0,0) to (98,0), Right runs
        /// down x=98 to y=38, and Fill strokes a 96×36 rectangle at (2,2), which leaves the gap on
        /// all four sides.
        /// </summary>
        private void DrawLine(Graphics pe)
        {
            Pen p = new Pen(_borderColor, 1);
            switch (_borderType)
            {
                case DockStyle.Top:
                    pe.DrawLine(p, 0, 0, this.Width - _gap, 0);
                    break;
                case DockStyle.Left:
                    pe.DrawLine(p, 0, 0, 0, this.Height - _gap);
                    break;
                case DockStyle.Right:
                    pe.DrawLine(p, this.Width - _gap, 0, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Bottom:
                    pe.DrawLine(p, 0, this.Height - _gap, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Fill:
                    pe.DrawRectangle(p, _gap, _gap, this.Width - _gap * 2, this.Height - _gap * 2);
                    break;
            }
            p.Dispose();
        }
        
        /// <summary>
        /// ContentAlignment combines a row and a column in one value. The first switch sets the
        /// vertical LineAlignment from the row, and the second sets the horizontal Alignment from
        /// the column; for example, TopRight yields Near vertically and Far horizontally. The
        /// caller must dispose the result.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat strformat = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:               
                case ContentAlignment.TopRight:                  
                    strformat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    strformat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    strformat.LineAlignment = StringAlignment.Far;                    
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    strformat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    strformat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    strformat.Alignment = StringAlignment.Far;
                    break;
            }
            return strformat;
        }

        /// <summary>
        /// Only the caption and, while Checked, the border are drawn here; the fill comes from the
        /// BackColor that DrawBack sets. Anti-aliasing smooths both the text and the lines.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            
            DrawText(g);
            if(this.Checked) DrawLine(g);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here before the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
