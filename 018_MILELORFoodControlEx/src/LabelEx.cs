/*
 * Extends Label with an optional one-pixel border, drawn on a single side or around the whole
 * control before the base class paints the text. BorderType selects the side and BorderColor the
 * pen colour. Both are plain fields read at paint time.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Label扩展
    /// </summary>
    public class LabelEx : System.Windows.Forms.Label
    {
        /// <summary>
        /// None draws nothing. Top, Left, Right and Bottom draw one edge, and Fill draws a full
        /// rectangle.
        /// </summary>
        private DockStyle _borderType = DockStyle.None;

        private Color _borderColor = Color.FromArgb(165, 172, 181);

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 默认构造参数
        /// </summary>
        public LabelEx()
        {
            InitializeComponent();
            // Only the parameterless constructor forces a transparent background; the container
            // constructor keeps Label's default.
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 构造参数
        /// </summary>
        /// <param name="container"></param>
        public LabelEx(System.ComponentModel.IContainer container)
        {
            // Registering with the owner's container means the label is disposed when that
            // container is.
            container.Add(this);
            InitializeComponent();
        }


        /// <summary>
        /// 显示边框
        /// </summary>
        [Browsable(true), Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            // The setter does not invalidate the control, so a change shows on the next repaint.
            set { _borderType = value; }
        }

        /// <summary>
        ///  边框颜色
        /// </summary>
        [Browsable(true), Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// 绘边框组件
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The pen is disposed after the switch. The border is drawn first, so the base call
            // paints the text over it.
            using (Pen Pen = new Pen(_borderColor, 1.0F))
            switch (this._borderType)
            {
                case DockStyle.Top:
                    // Right and bottom edges use Width - 1 and Height - 1 because pixel columns
                    // run from 0 to Width - 1. For example, with a width of 107 the last drawable
                    // column is 106.
                    pe.Graphics.DrawLine(Pen, 0, 0, this.Width - 1, 0);
                    break;
                case DockStyle.Left:
                    pe.Graphics.DrawLine(Pen, 0, 0, 0, this.Height - 1);
                    break;
                case DockStyle.Right:
                    pe.Graphics.DrawLine(Pen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
                    break;
                case DockStyle.Bottom:
                    pe.Graphics.DrawLine(Pen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
                    break;
                case DockStyle.Fill:
                    pe.Graphics.DrawRectangle(Pen, 0, 0, this.Width - 1, this.Height - 1);
                    break;
                case DockStyle.None:
                    break;
            }
            base.OnPaint(pe);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 组件基类
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion


    }
}
