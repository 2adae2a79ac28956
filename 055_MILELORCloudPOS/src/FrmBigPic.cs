/*
 * Shows a list of item pictures one at a time in a maximized form, starting at the index passed to
 * the constructor. Load centres the picture box and the pager, then starts a task that draws the
 * current picture through BizItemInfo.ShowItemPic. The pager events and the Left/Right keys move
 * imgIndex within the list and redraw it. Clicking the form or the picture closes it.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System.Drawing;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 商品图片集
    /// </summary>
    public partial class FrmBigPic : Pub.FrmBase
    {
        private List<PicPath> listPic;
        private int imgIndex;

        /// <summary>
        /// listPic：集合
        /// _imgIndex：图片集索引
        /// </summary>
        /// <param name="_listPic"></param>
        /// <param name="_imgIndex"></param>
        public FrmBigPic(List<PicPath> _listPic, int _imgIndex)
        {
            // Both fields are set before InitializeComponent and are first read in Load.
            listPic = _listPic;
            imgIndex = _imgIndex;
            InitializeComponent();
        }

        private void FrmBigPic_Load(object sender, EventArgs e)
        {
            try
            {
                MouseDown += MoveForm;
                picItemImg.MouseDown += MoveForm;
                // Example: a form 1000 wide gives center_x 500 and a picture 900 wide placed at x
                // 50, while the 226-wide pager sits at x 387, near the bottom edge.
                int center_x = this.Width / 2;

                picItemImg.Width = this.Width - 100;
                picItemImg.Height = this.Height - uImgItemPage.Height - 10;

                int itemImgWidth = picItemImg.Width;

                uImgItemPage.Location = new Point(center_x - uImgItemPage.Width / 2, this.Height - uImgItemPage.Height - 5);
                picItemImg.Location = new Point(center_x - itemImgWidth / 2, 0);

                // A null or empty list leaves the picture blank and the pager hidden. The pager
                // only appears for two or more pictures, and its ImgIndex counts from 1.
                if (listPic != null && listPic.Count>0)
                {
                    if (listPic.Count > 1)
                    {
                        uImgItemPage.Visible = true;
                        uImgItemPage.ImgCount = listPic.Count;
                    }
                    uImgItemPage.ImgIndex = imgIndex+1;
                    new Task(() =>
                    {
                        BizItemInfo.ShowItemPic(picItemImg,  listPic[imgIndex],false);
                    }).Start();
                }
                
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void uImgItemPage_ImgPagePre()
        {
            if (imgIndex > 0)
            {
                imgIndex--;
                // The lambda captures this local copy, so the task draws the picture chosen now
                // even if imgIndex changes again before the task runs.
                int index = imgIndex;
                new Task(() =>
                {
                    BizItemInfo.ShowItemPic(picItemImg, listPic[index], false);
                }).Start();
            }
        }

        private void uImgItemPage_ImgPgeNext()
        {
            // imgIndex stays at or below Count - 1, so pressing Right on the last picture does
            // nothing.
            if (imgIndex < listPic.Count - 1)
            {
                imgIndex++;
                int index = imgIndex;
                new Task(() =>
                {
                    BizItemInfo.ShowItemPic(picItemImg, listPic[index], false);
                }).Start();
            }
        }

        private void FrmBigPic_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void picItemImg_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmBigPic_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                uImgItemPage_ImgPagePre();
                // Sets the pager's 1-based number from imgIndex after the move, so the pager stays
                // in step even when the index did not change.
                uImgItemPage.ImgIndex = imgIndex + 1;
            }
            else if (e.KeyCode == Keys.Right)
            {
                uImgItemPage_ImgPgeNext();
                uImgItemPage.ImgIndex = imgIndex + 1;
            }
        }
    }
}
