/*
 * Owner-drawn selectable tile built on PictureBox that shows a caption and keeps a Checked state.
 * Clicking it checks it and unchecks sibling BtnState controls in the same parent. The Checked
 * setter swaps the back color between the got and lost colors. OnPaint draws the caption inside a
 * fixed inset and, only while checked, a border line or rectangle chosen by BorderType and offset
 * by Grp. ButtonValue holds a caller-defined string that is stored but never drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 打印排版组件
    /// </summary>
    public class BtnPrintStyle : PictureBox
    {
        //按钮内容
        private string mText;
        //按钮值
        private string mValue;
        //是否选中
        private bool _checked = false;
        //内容颜色
        private Color mForeColor = Color.White;
        //被选中显示颜色
        private Color mButtonGotColor = Color.Black;
        //离开时颜色
        private Color mButtonLostColor = Color.Black;
        //文字对齐
        private ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
        //边框
        private DockStyle _borderType = DockStyle.None;

        //边框颜色
        private Color _borderColor = Color.FromArgb(78, 78, 78);

        //边距
        private int _gap = 2;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造
        /// </summary>
        public BtnPrintStyle()
        {
            InitializeComponent();
            // Double buffering and painting inside WM_PAINT cut flicker. ResizeRedraw repaints the
            // whole control on resize so the inset text and border follow the new size.
            // SupportsTransparentBackColor allows a transparent BackColor. UpdateStyles applies
            // all of these at once.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.UpdateStyles();
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="container"></param>
        public BtnPrintStyle(System.ComponentModel.IContainer container)
        {
            // Registers the control with the container so it is disposed with it. This overload
            // sets none of the paint styles that the parameterless constructor sets.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 选中标识
        /// </summary>
        [Category("按钮状态，true选择，false 不选择"), Browsable(true),
        DefaultValue(typeof(bool), "false"),
        Description("文本颜色.")]
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                // The back color is applied here, not in OnPaint. So a change to ButtonGotColor or
                // ButtonLostColor shows only when Checked is set again.
                _checked = value;
                DrawBack();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 前景色
        /// </summary>
        [Category("Text"), Browsable(true),
        DefaultValue(typeof(Color), "White"),
        Description("文本颜色.")]
        public override Color ForeColor
        {
            get
            {
                // Kept in its own field instead of the base ForeColor; DrawText reads this value
                // for its brush.
                return mForeColor;
            }
            set
            {
                mForeColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 按钮选中之后的颜色值
        /// </summary>
        [Category("按钮选择之后背景颜色值"),
        DefaultValue(typeof(Color), "Black"),
        Description("按钮选择之后背景颜色值")]
        public Color ButtonGotColor
        {
            get
            {
                return mButtonGotColor;
            }
            set
            {
                mButtonGotColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 未选中颜色
        /// </summary>
        [Category("按钮选择之后背景颜色值"),
        DefaultValue(typeof(Color), "Black"),
        Description("按钮选择之后背景颜色值")]
        public Color ButtonLostColor
        {
            get
            {
                return mButtonLostColor;
            }
            set
            {
                mButtonLostColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 按钮显示内容
        /// </summary>
        [Category("Text"),
        Description("按钮上显示的文本.")]
        public string ButtonText
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 按钮编号
        /// </summary>
        [Category("Text"),
        Description("编号.")]
        public string ButtonValue
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 按钮文本对齐方式
        /// </summary>
        [Category("Text"),
        DefaultValue(typeof(ContentAlignment), "Text"),
        Description("文本对齐方式")]
        public ContentAlignment TextAlign
        {
            get
            {
                return mTextAlign;
            }
            set
            {
                mTextAlign = value;
                this.Invalidate();
            }
        }

        #region 边框

        /// <summary>
        /// 显示边线
        /// </summary>
        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        {
            get
            {
                return _borderType;
            }
            set
            {
                // The border setters do not invalidate, so a new value shows on the next repaint.
                this._borderType = value;
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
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
                this._borderColor = value;
            }
        }

        /// <summary>
        /// 边线边距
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
                this._gap = value;
            }
        }
        #endregion

        #region  原有功能

        protected override void OnClick(EventArgs e)
        {
            // Expects a parent, since Parent.Controls is read without a null check. Only siblings
            // of type BtnState are cleared; other BtnPrintStyle siblings keep their Checked state.
            // base.OnClick runs last, so Click handlers see this control already checked.
            this.Checked = true;
            foreach (Control ct in this.Parent.Controls)
            {
                if (ct is BtnState && ct != this)
                {
                    ((BtnState)ct).Checked = false;
                }
            }
            base.OnClick(e);


        }

        /// <summary>
        /// 按钮状态背景颜色
        /// </summary>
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

        /// <summary>
        /// 按钮文本
        /// </summary>
        /// <param name="g"></param>
        private void DrawText(Graphics g)
        {
            StringFormat sf = StringFormatAlignment(this.TextAlign);

            // The text area is inset 8 pixels on the left and top and 9 on the right and bottom.
            // Example: a 100x40 control lays its text in (8, 8, 83, 23), aligned inside that box
            // by TextAlign.
            Rectangle ret = new Rectangle(8, 8, this.Width - 17, this.Height - 17);
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                g.DrawString(this.mText, this.Font, brush, ret, sf);
            // StringFormatAlignment returns a new StringFormat each call, so this method owns it
            // and disposes it.
            sf.Dispose();
        }

        /// <summary>
        /// 按钮区域显示
        /// </summary>
        /// <param name="pe"></param>
        private void DrawLine(Graphics pe)
        {
            // The using covers the whole switch, so the pen is disposed after whichever edge is
            // drawn. BorderType None matches no case and draws nothing.
            using (Pen p = new Pen(_borderColor, 1))
            switch (_borderType)
            {
                case DockStyle.Top:
                    // Edge lines start at 0 and stop Grp pixels short of the far edge. Example:
                    // width 100 with Grp 2 draws the top line from (0, 0) to (98, 0).
                    pe.DrawLine(p, 0 , 0, this.Width - _gap, 0);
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
                    // Fill insets all four sides by Grp. Example: 100x40 with Grp 2 gives a
                    // rectangle at (2, 2) sized 96x36, whose one-pixel pen reaches x = 98 and y =
                    // 38.
                    pe.DrawRectangle(p, _gap, _gap, this.Width - _gap * 2, this.Height - _gap * 2);
                    break;
            }
        }

        /// <summary>
        /// 按钮文字位置样式
        /// </summary>
        /// <param name="textalign"></param>
        /// <returns></returns>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            // Vertical placement goes to LineAlignment and horizontal placement to Alignment, in
            // two separate switches. Example: BottomRight gives Far for both. A value that matches
            // no case keeps the default Near placement. The caller disposes the result.
            StringFormat sf = new StringFormat();
            switch (textalign)
            {
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.TopRight:
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case System.Drawing.ContentAlignment.MiddleLeft:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.MiddleRight:
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                case System.Drawing.ContentAlignment.BottomCenter:
                case System.Drawing.ContentAlignment.BottomRight:
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.MiddleLeft:
                case System.Drawing.ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                case System.Drawing.ContentAlignment.MiddleRight:
                case System.Drawing.ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }
            return sf;
        }

        /// <summary>
        /// 重新绘图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // Text is drawn before the border, so the border lines sit on top of any caption they
            // cross.
            DrawText(g);
            // Only the checked tile gets a frame; unchecked tiles show just their caption on the
            // lost color.
            if (Checked) DrawLine(g);
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose; base cleanup runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
