/*
 * A two-state image toggle with no text. Checked picks one of two resource pictures and sets it as
 * the stretched background. A click flips Checked before the Click event fires. The previous
 * picture is disposed after the new one is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 自定义CheckBox
    /// </summary>
    public class CheckBoxEx1New : PictureBox
    {
        #region 变量声明
        // 背景图片
        private Image backImage = null;

        // 是否选中
        private bool _checked = false;

        // 当前显示文字
        private string text = string.Empty;

        #endregion
        #region 构造函数

        public CheckBoxEx1New()
        {
            InitializeComponent();
            // Nothing is shown until Checked is first set or OnPrint runs, because the constructor
            // does not call SetCtrlBak.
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
                _checked = value;
                // Every assignment swaps the image, even if the value is unchanged.
                SetCtrlBak();
            }
            get
            {
                return _checked;
            }
        }
        #endregion

        #region 方法

        // 图片控件时不会 显示背景色和字体（没有实现方法，已通过 pic 控件转换解决）
        protected override void OnPrint(PaintEventArgs e)
        {
            // Reloads the picture for the current state before the base print handling runs.
            SetCtrlBak();
            base.OnPrint(e);
        }

        // 鼠标点击时，改变状态
        protected override void OnClick(EventArgs e)
        {
            // 改变状态时背景色
            Checked = !_checked;

            // Click handlers run after the toggle above and see the new state.
            base.OnClick(e);
        }

        private void SetCtrlBak()
        {
            Image oldImage = backImage;
            if (Checked)
            {
                backImage = Properties.Resources.选中;
            }
            else
            {
                backImage = Properties.Resources.默认;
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion
    }
}
