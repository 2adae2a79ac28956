/*
 * A toggle switch built on PictureBox: a click flips Checked, and each change of Checked or of
 * either caption rebuilds the background. SetCtrlBak is the only redraw path. It loads the on or
 * off resource image and draws the matching caption onto it. The Checked setter calls it before
 * raising CheckedChanged, so handlers see the new image already shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 开关按钮控件
    /// </summary>
    public class BtnOnOff : PictureBox
    {
        /// <summary>
        /// 自定义事件 Checked属性改变时发生
        /// </summary>
        [Category("自定义事件")]
        [Description("Checked状态改变时发生")]
        [Browsable(true)]
        public event EventHandler<CheckedEventArgs> CheckedChanged;
        /// <summary>
        /// Image currently assigned as BackgroundImage, kept so SetCtrlBak can dispose it once
        /// another object replaces it.
        /// </summary>
        private Image backImage;
        private bool _checked=false;
        /// <summary>
        /// 是否点击
        /// </summary>
        [Description("状态")]
        [Browsable(true)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                // Assigning the current value does nothing, so there is no redraw and
                // CheckedChanged fires only on a real change.
                if (_checked != value)
                {
                    _checked = value;
                    SetCtrlBak();
                    CheckedEventArgs Ecc = new CheckedEventArgs();
                    Ecc.IsChecked = _checked;
                    if (CheckedChanged != null)
                        CheckedChanged(this, Ecc);
                }
            }
        }
        private string _sGotText="是";
        /// <summary>
        /// 点击文本
        /// </summary>
        [Description("点击文本信息")]
        [Browsable(true)]
        public string sGotText
        {
            get { return _sGotText; }
            set
            {
                // Redraws at once because SetCtrlBak picks the caption from the current state.
                _sGotText = value;
                SetCtrlBak();
            }
        }
        private string _sLostText="否";
        /// <summary>
        /// 取消点击文本
        /// </summary>
        [Description("取消点击文本信息")]
        [Browsable(true)]
        public string sLostText
        {
            get { return _sLostText; }
            set
            {
                _sLostText = value;
                SetCtrlBak();
            }
        }
        
        // The designers call these directly; the base class has them only through ISupportInitialize.
        public void BeginInit() { ((ISupportInitialize)this).BeginInit(); }
        public void EndInit() { ((ISupportInitialize)this).EndInit(); }

        /// <summary>
        /// Stretch scales the resource image to the control size, and ResizeRedraw with double
        /// buffering repaints on resize without flicker. No background is drawn here; the first one
        /// comes from a Checked or caption change, or from OnPrint.
        /// </summary>
        public BtnOnOff()
        {
            //初始化界面
            InitializeComponent();
            this.BackgroundImageLayout = ImageLayout.Stretch;

            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPrint(PaintEventArgs e)
        {
            // Rebuilds the background so a printed control shows the current state and caption.
            SetCtrlBak();
            base.OnPrint(e);
        }

        /// <summary>
        /// The caption settings that SetCtrlBak writes and then draws with.
        /// </summary>
        private string text = string.Empty;
        private int x = 0;
        private Font font = new Font("微软雅黑", 16, FontStyle.Bold);
        private Color color = Color.FromArgb(22, 184, 199);
        protected override void OnClick(EventArgs e)
        {
            // Goes through the Checked setter, so the click redraws and raises CheckedChanged
            // before the base Click event.
            Checked=!_checked;
            base.OnClick(e);
        }
        private void SetCtrlBak()
        {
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
                // Centres the caption horizontally, moving the checked caption 10 pixels left.
                // With Width 100 and caption width 40, checked gives (100-40)/2-10 = 20, and
                // unchecked gives 0+(100-40)/2 = 30.
                float tx;
                if (Checked)
                {
                    tx = ((this.Width - g.MeasureString(text, font).Width) / 2f) - 10;
                }
                else
                {
                    tx = x + (this.Width - g.MeasureString(text, font).Width) / 2f;
                }
                // The vertical position centres the caption by its measured height.
                using (SolidBrush brush = new SolidBrush(color))
                    g.DrawString(text, font, brush, tx, (this.Height - g.MeasureString(text, font).Height) / 2f);
                g.Save();
            }
            this.BackgroundImage = backImage;
            // Disposed only when it is a different object, so the image just assigned is never
            // disposed.
            if (oldImage != null && oldImage != backImage)
                oldImage.Dispose();
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Releases the components container before the base PictureBox cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
