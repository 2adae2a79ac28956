/*
 * Shows a two-state switch as a stretched background image. Each change of Checked or of either
 * caption rebuilds that image: it loads the resource picture for the current state, draws that
 * state's caption onto it and hands it to BackgroundImage. A click toggles Checked before the
 * Click event is raised.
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
    public class CheckBoxEx : PictureBox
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
        private Font font = new Font("微软雅黑", 16, FontStyle.Bold);
        // 文字颜色
        private Color color = Color.FromArgb(22, 184, 199);

        #endregion
        #region 构造函数
        public CheckBoxEx()
        {
            InitializeComponent();
            // Stretch scales the rebuilt image to the control. No image is assigned until Checked,
            // a caption property or OnPrint first calls SetCtrlBak.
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
                // Every assignment rebuilds the image, even when the value does not change.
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
            // Rebuilds the background first, so a printed copy shows the current state and
            // caption.
            SetCtrlBak();
            base.OnPrint(e);
        }

        // 鼠标点击时，改变状态
        protected override void OnClick(EventArgs e)
        {
            // 改变状态时背景色
            Checked = !_checked;

            // This runs after the toggle above, so Click handlers already read the new Checked
            // value.
            base.OnClick(e);
        }

        private void SetCtrlBak()
        {
            // The previous image is kept so it can be disposed once the new one is displayed.
            Image oldImage = backImage;
            if (Checked)
            {
                text = _sGotText;
                x = this.Width;

                backImage = Properties.Resources.btnNo;
                color = Color.FromArgb(255, 255, 255);
            }
            else
            {
                backImage = Properties.Resources.btnOff;

                color = Color.FromArgb(255, 255, 255);
                x = 0;
                text = _sLostText;
            }

            using (Graphics g = Graphics.FromImage(backImage))
            {
                float y;
                if (Checked)
                {
                    // y holds the horizontal start passed to DrawString, computed from the
                    // control's Width but applied in the image's own pixels. Checked text is
                    // centered and then shifted 10 px left; unchecked text is centered, since x is
                    // 0 there. Width 111 with a 30 px caption gives 30.5 checked and 40.5
                    // unchecked.
                    y = (this.Width - g.MeasureString(text, font).Width) / 2 - 10;
                }
                else
                {
                    y = x + (this.Width - g.MeasureString(text, font).Width) / 2;
                }

                using (SolidBrush brush = new SolidBrush(this.color))
                {
                    // The top offset uses integer division: Height 31 gives 31 / 2 - 10 = 5.
                    g.DrawString(text, font, brush, y, this.Height / 2 - 10);
                }
                g.Save();
            }

            // The new image is assigned before the old one is disposed, so the background never
            // refers to a disposed image.
            this.BackgroundImage = backImage;
            if (oldImage != null)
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
            this.SuspendLayout();
            // 
            // CheckBoxEx
            // 
            this.Name = "CheckBoxEx";
            this.Size = new System.Drawing.Size(111, 31);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
