/*
 * A pager for images: previous and next buttons around a label that shows index/count. The buttons
 * move ImgIndex within 1..ImgCount and raise ImgPagePre or ImgPgeNext only when the index actually
 * moved, after the label has been updated. The ImgIndex and ImgCount setters accept any value and
 * only redraw the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class UImgItemsNew : UserControl
    {
        /// <summary>
        /// Both start at 1, so the label reads 1/1 from construction on.
        /// </summary>
        private int _ImgCount = 1;
        private int _ImgIndex = 1;

        public event Action ImgPagePre;//前一页图片处理事件
        public event Action ImgPgeNext;//下一页图片处理事件

        public UImgItemsNew()
        {
            InitializeComponent();
            // Replaces the designer's 0/0 text with the initial 1/1.
            SetImgPage();
        }

        private void UImgItems_Resize(object sender, EventArgs e)
        {
            iniControl();
        }

        private void UImgItems_Load(object sender, EventArgs e)
        {
            iniControl();
        }

        /// <summary>
        /// Splits the width: each button gets a quarter and the label the remainder. For width 130
        /// the buttons are 32 wide, the label 66 and the next button sits at x 98; at height 27 the
        /// 16-high label is placed at y 5.
        /// </summary>
        void iniControl()
        {
            bntpre.Height = this.Height;
            bntNext.Height = this.Height;
            bntNext.Width = this.Width / 4;
            bntpre.Width = this.Width / 4;
            this.lblImgIndex.Width = this.Width - this.bntNext.Width - this.bntpre.Width;

            bntpre.Location = new Point(0,0);
            // The next button keeps its current Y; only its X is recomputed.
            this.bntNext.Location = new Point(this.bntpre.Width + this.lblImgIndex.Width , this.bntNext.Location.Y);
            lblImgIndex.Location = new Point(this.bntpre.Width  , this.Height / 2 - lblImgIndex.Height / 2);
        }

        [System.ComponentModel.Description("图片张数")]
        [System.ComponentModel.DefaultValue(1)]
        public int ImgCount
        {
            get { return _ImgCount; }
            set
            {
                _ImgCount = value;
                SetImgPage();
            }
        }

        [System.ComponentModel.Description("当前选中图片")]
        [System.ComponentModel.DefaultValue(1)]
        public int ImgIndex
        {
            get { return _ImgIndex; }
            set
            {
                _ImgIndex = value;
                SetImgPage();
            }
        }

        void SetImgPage()
        {
            lblImgIndex.Text = string.Format("{0}/{1}", _ImgIndex, _ImgCount);
        }

        private void bntNext_Click(object sender, EventArgs e)
        {
            if (ImgIndex < ImgCount)
            {
                // The index is increased before the event, so handlers read the new page; on the
                // last page nothing happens.
                ImgIndex += 1;
                if (ImgPgeNext != null)
                {
                    ImgPgeNext();
                }
            }
        }

        private void bntpre_Click(object sender, EventArgs e)
        {
            if (ImgIndex > 1)
            {
                // On the first page nothing happens; otherwise handlers see the already decreased
                // index.
                ImgIndex -= 1;
                if (ImgPagePre != null)
                {
                    ImgPagePre();
                }
            }
        }
    }
}
