/*
 * Shows a two-state switch as a stretched background image with a regular 16 pt black caption.
 * Each change of Checked, sGotText or sLostText loads the state's resource picture, draws the
 * matching caption onto it and sets it as the background. A click flips Checked before raising
 * Click, so handlers see the new state. The replaced image is disposed unless it is the very
 * object just assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 自定义CheckBox
    /// </summary>
    public class CheckBoxExNew : PictureBox
    {
        #region 变量声明
        // 背景图片
        private Image backImage = null;

        // 是否选中
        private bool _checked = false;

        // 选中后的显示文字
        private string _sGotText = "是";

        // 未选中时的显示文字
        private string _sLostText = "否";

        // 当前显示文字
        private string text = string.Empty;
        // 当前横坐标
        private int x = 0;
        // 文字字体
        private Font font = new Font("微软雅黑", 16);
        // 文字颜色
        private Color color = Color.FromArgb(22, 184, 199);

        #endregion
        #region 构造函数

        public CheckBoxExNew()
        {
            InitializeComponent();
            // Stretch scales the image to the control. Nothing is assigned until a property setter
            // or OnPrint calls SetCtrlBak.
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion
        #region 属性
        /// <summary>  
        /// 状态  
        /// </summary>  
        [Browsable(true), Description("状态")]
        public bool Checked
        {
            set
            {
                // Every assignment rebuilds the image, even with an unchanged value.
                _checked = value;
                SetCtrlBak();
            }
            get
            {
                return _checked;
            }
        }

        /// <summary>  
        /// 状态是true时的文本  
        /// </summary>  
        [Browsable(true), Description("点击文本信息")]
        public string sGotText
        {
            set
            {
                _sGotText = value;
                SetCtrlBak();
            }
            get
            {
                return _sGotText;
            }
        }

        /// <summary>  
        /// 状态是false时的文本  
        /// </summary>  
        [Browsable(true), Description("取消点击文本信息")]
        public string sLostText
        {
            set
            {
                _sLostText = value;
                SetCtrlBak();
            }
            get
            {
                return _sLostText;
            }
        }


        #endregion

        #region 方法

        // 图片控件时不会 显示背景色和字体（没有实现方法，已通过 pic 控件转换解决）
        protected override void OnPrint(PaintEventArgs e)
        {
            // Rebuilds the image first, so a printed copy shows the current state and caption.
            SetCtrlBak();
            base.OnPrint(e);
        }

        // 鼠标点击时，改变状态
        protected override void OnClick(EventArgs e)
        {
            // 改变状态时背景色
            Checked = !_checked;

            // Raised after the toggle, so handlers read the updated Checked value.
            base.OnClick(e);
        }

        private void SetCtrlBak()
        {
            Image oldImage = backImage;
            if (Checked)
            {
                text = _sGotText;
                x = this.Width;

                backImage = Properties.Resources.是;
                // Both states use black text; only the picture and the caption differ.
                color = Color.Black;
            }
            else
            {
                backImage = Properties.Resources.否;

                color = Color.Black;
                x = 0;
                text = _sLostText;
            }

            using (Graphics g = Graphics.FromImage(backImage))
            {
                float y;
                if (Checked)
                {
                    // y is the horizontal start for DrawString, computed from the control's Width
                    // but applied in the image's pixel space. Checked text is centered and then
                    // moved 10 px left; unchecked text is centered and then moved 22 px right.
                    // Width 111 with a 30 px caption gives 30.5 checked and 62.5 unchecked.
                    y = (this.Width - g.MeasureString(text, font).Width) / 2 - 10;
                }
                else
                {
                    y = x + (this.Width - g.MeasureString(text, font).Width) / 2 + 22;
                }

                using (SolidBrush brush = new SolidBrush(this.color))
                {
                    // Integer division sets the top: Height 31 gives 31 / 2 - 14 = 1.
                    g.DrawString(text, font, brush, y, this.Height / 2 - 14);
                }
                g.Save();
            }

            this.BackgroundImage = backImage;
            // The identity check keeps the image just assigned from being disposed when the old
            // and new references are the same object.
            if (oldImage != null && oldImage != backImage)
            {
                oldImage.Dispose();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion
    }
}
