/*
 * Shows a two-level category menu above an item list: a top strip of first-level category buttons
 * with previous/next page buttons, and an optional second strip of sub-category buttons with its
 * own paging. BizItemCls builds the buttons into penItemCls and pnlSubItemType and raises
 * page-count and selection events, which this control handles by tracking the current pages in
 * clsIndex and clsSubIndex and enabling the page buttons. Choosing or paging a first-level
 * category rebuilds the sub-category strip, resizes the control and reloads the shared uItemList.
 * Heights scale with screen height against 1080 and button widths with screen width against 1920.
 * uItemList must be assigned before LoadCls, since the binding path calls it with no null check.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class UserItemCls : UserControl
    {
        /// <summary>
        /// When both this and pnlAIItemDetail are set, GetItemSubClsInfo splits this panel's
        /// height, less 40, between uItemList and pnlAIItemDetail in a 2:1 ratio.
        /// </summary>
        public PanelLine pnlItemLst { get; set; }
        /// <summary>
        /// Receives every item load; GetItemSubClsInfo and itemSubCls_ItemClsChange call it without
        /// checking for null.
        /// </summary>
        public  UItemList uItemList { get; set; }=null;
        public Panel pnlAIItemDetail { get; set; }

        /// <summary>
        /// Builds the category buttons and raises the page-size and selection events wired up in
        /// LoadCls.
        /// </summary>
        BizItemCls itemCls=null;
        bi_itemparam itemParam;
        /// <summary>
        /// Screen size read once in the constructor; stays 0 until then, which UserItemCls_Resize
        /// uses to skip layout.
        /// </summary>
        private int SH = 0;
        private int SW = 0;
        /// <summary>
        /// Unscaled design images, captured on the first resize so each rescale starts from the
        /// source rather than an already shrunk bitmap.
        /// </summary>
        private Image clsPreImg, clsNextImg, subUpImg, subNextImg;

        /// <summary>
        /// 1-based page of the first-level strip.
        /// </summary>
        int clsIndex = 1;//记录菜单的页数
        /// <summary>
        /// 1-based page of the sub-category strip, reset to 1 whenever the first-level selection or
        /// page changes.
        /// </summary>
        int clsSubIndex = 1;
        /// <summary>
        /// Code of the last category chosen at either level.
        /// </summary>
        public string clsNo = "00";

        /// <summary>
        /// Design-time heights; the resize handlers overwrite them with screen-scaled values.
        /// </summary>
        private int penClsHeight = 75;
        private int pnlSplitHeight = 5;
        private int pnlSubMeunHeight = 75;
        private int currHeight = 155;


        public UserItemCls()
        {
            InitializeComponent();
            itemCls = new BizItemCls();
            // Size is taken only here, so SH and SW do not follow a later move to a screen of
            // another size.
            Screen scr = Screen.FromControl(this);
            SH = scr.Bounds.Height;
            SW = scr.Bounds.Width;
          
        }
       /// <summary>
        /// 加载菜单分类
        /// </summary>
        /// <param name="param"></param>
        public void LoadCls(bi_clsparam param)
        {
            //加载分类，绑定第一个为选中
            itemCls.ItemClsPageSize += new Action<int>(itemCls_ItemClsPageSize);
            // Page-size events set the page buttons' enabled state; selection events reload the
            // sub-categories or the items.
            itemCls.ItemClsChange += new Action<object, EventArgs>(itemCls_ItemClsChange);
            itemCls.ItemSubClsChange += new Action<object, EventArgs>(itemSubCls_ItemClsChange);
            itemCls.ItemSubClsPageSize += new Action<int>(itemCls_ItemSubClsPageSize);
            BindMainClsInfo();

            
        }

        public void BindMainClsInfo()
        {
            // Always restarts from root code "0", page 1, for both levels.
            clsIndex = 1;
            clsSubIndex = 1;
          itemCls.BindItemClsNew(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = 1 }, SW);
            // If no first-level button ends up checked, the sub-category strip and item list are
            // left as they were.
            var current = penItemCls.Controls.OfType<BtnStateCls>().FirstOrDefault(x => x.Checked == true);
            if (current == null) return;
            GetItemSubClsInfo(new bi_clsparam { pageIndex = 1, parentNo = current.Tag.ToStringEx() });
        }

      public BtnStateCls GetCheckedItem()
        {
           return  penItemCls.Controls.OfType<BtnStateCls>().FirstOrDefault(x => x.Checked == true);
        }

        /// <summary>
        /// 处理一级分类的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void itemCls_ItemClsChange(object sender, EventArgs e)
        {
            // A new first-level choice restarts sub-category paging at page 1.
            clsNo = ((BtnStateCls)sender).Tag.TryStr();
            clsSubIndex = 1;
            GetItemSubClsInfo(new bi_clsparam { pageIndex = 1, parentNo = ((BtnStateCls)sender).Tag.ToStringEx() });
        }
        /// <summary>
        /// Tag "pre" steps back, any other steps forward. From page 1, "pre" gives 0, clamped back
        /// to 1; there is no upper clamp here, as the next button is disabled on the last page by
        /// itemCls_ItemClsPageSize.
        /// </summary>
        private void UpNextClsPage(string btntext)
        {
            clsSubIndex = 1;
            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;
            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }
            itemCls.BindItemClsNew(penItemCls, new bi_clsparam() {parentNo="0", pageIndex = clsIndex }, SW);
            // Takes the checked button on the new page as clsNo; if none is checked, clsNo keeps
            // its previous value and that category's sub-categories are loaded.
            foreach (var item in penItemCls.Controls.OfType<BtnStateCls>())
            {
                if (item.Checked)
                {
                    clsNo = item.Tag.ToStringEx();
                    break;
                }
            }
            GetItemSubClsInfo(new bi_clsparam { pageIndex = clsSubIndex, parentNo = clsNo });
        }

        /// <summary>
        /// Clears the sub strip, shows it only if the parent has sub-categories, sets the control
        /// height, rebinds the sub buttons and reloads page 1 of items for the parent category
        /// code.
        /// </summary>
        public void GetItemSubClsInfo(bi_clsparam param)
        {
            string pclsno = string.Empty;
            //清空之前的菜单
            pnlSubItemType.Controls.Clear();
            // Repaints the emptied panel before the new buttons are bound.
            pnlSubItemType.Update();
            if (itemCls.GetSubItemClsNum(param) == 0)
            {
                pnlSubMeun.Visible = false;
            }
            else
            {
                pnlSubMeun.Visible = true;
            }
            if (!pnlSubMeun.Visible)
            {
                // Integer scaling of the 75/155 design heights: at SH 1080 these give 75 and 155;
                // at SH 768, 53 and 110.
                currHeight = SH * 75 / 1080;//二级菜单都行
            }
            else
            {
                currHeight = SH * 155 / 1080;//二级菜单都行
            }
            // Applied here every time, since pnlSubMeun_VisibleChanged runs only when visibility
            // actually changes.
            this.Height = currHeight;
            if (pnlAIItemDetail != null && pnlItemLst != null)
            {
                // E.g. pnlItemLst height 640 gives H 600, list 400, detail 200.
                int H = pnlItemLst.Height - 40;
                uItemList.Height = H * 2/3;
                pnlAIItemDetail.Height = H/3;
            }
            itemCls.BindSubItemClsNew(pnlSubItemType, param, SW);
        
            foreach (var item in pnlSubItemType.Controls.OfType<BtnStateCls>())
            {
                if (item.Checked)
                {
                    pclsno = item.Tag.ToStringEx();
                    break;
                }
            }
            // Items are loaded by param.parentNo, the first-level code, not by the checked
            // sub-category.
            uItemList.ClearItem();
            uItemList.LoadItem(new bi_itemparam()
            {
                pageIndex = 1,
                itemCls = param.parentNo,
                parent_no = "0",
                queryType = QueryType.ItemCls
            }, SW);
        }

        /// <summary>
        /// 处理二级级分类的选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void itemSubCls_ItemClsChange(object sender, EventArgs e)
        {
            // A sub-category choice loads page 1 of its items and records the query in itemParam.
            clsNo = ((BtnStateCls)sender).Tag.TryStr();
            ((BtnStateCls)sender).Focus();
            int pageindex = 1;
            itemParam = new bi_itemparam() { pageIndex = pageindex, itemCls =((BtnStateCls)sender).Tag.TryStr() };
            uItemList.LoadItem(
                new bi_itemparam() { pageIndex = pageindex, itemCls = ((BtnStateCls)sender).Tag.TryStr(), queryType = QueryType.ItemCls },
                SW);
        }

        /// <summary>
        /// True only when an earlier itemParam exists and both its category code and search key
        /// equal those of param.
        /// </summary>
        private bool isChangeQuerParam(bi_itemparam param)
        {
            if (itemParam == null) return false;
            else if (itemParam.itemCls != param.itemCls)
                return false;
            else if (itemParam.sechkey != param.sechkey)
                return false;
            else
                return true;
        }
        /// <summary>
        /// One page disables both buttons; on the last page only previous is enabled; otherwise
        /// previous follows clsIndex &gt; 1 and next is enabled. E.g. pageSize 3, clsIndex 2: both
        /// enabled.
        /// </summary>
        private void itemCls_ItemClsPageSize(int pageSize)
        {
            if (pageSize == 1)
            {
                btnClsPre.Enabled = false;
                btnClsNext.Enabled = false;
            }
            else if (clsIndex == pageSize)
            {
                btnClsNext.Enabled = false;
                btnClsPre.Enabled = true;
            }
            else
            {
                if (clsIndex == 1)
                {
                    btnClsPre.Enabled = false;
                }
                if (clsIndex > 1)
                {
                    btnClsPre.Enabled = true;
                }
                if (clsIndex < pageSize)
                {
                    btnClsNext.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Same rules as itemCls_ItemSubClsPageSize's first-level counterpart, applied to
        /// clsSubIndex and the sub-category page buttons.
        /// </summary>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
            if (pageSize == 1)
            {
                btnSubItemUpPage.Enabled = false;
                btnSubItemNextPage.Enabled = false;
            }
            else if (clsSubIndex == pageSize)
            {
                btnSubItemUpPage.Enabled = true;
                btnSubItemNextPage.Enabled = false;
            }
            else
            {
                if (clsSubIndex == 1)
                {
                    btnSubItemUpPage.Enabled = false;
                }
                if (clsSubIndex > 1)
                {
                    btnSubItemUpPage.Enabled = true;
                }
                if (clsSubIndex < pageSize)
                {
                    btnSubItemNextPage.Enabled = true;
                }
            }
        }


        /// <summary>
        /// Shared by both sub-category page buttons: btnSubItemUpPage has Tag "pre" and steps back,
        /// the next button has no Tag and steps forward. The parent code comes from the checked
        /// first-level button, or is empty if none is checked.
        /// </summary>
        void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            string pclsno = string.Empty;
            if (((Bntex)sender).Tag.ToStringEx() == "pre")
            {
                clsSubIndex--;
            }
            else
            {
                clsSubIndex++;
            }
            
            if (clsSubIndex <= 0)
            {
                clsSubIndex = 1;
            }
            var item = penItemCls.Controls.OfType<BtnStateCls>().FirstOrDefault(x => x.Checked == true);
            if (item != null)
            {
                pclsno = item.Tag.ToStringEx();
            }
            GetItemSubClsInfo(new bi_clsparam { pageIndex = clsSubIndex, parentNo = pclsno });
        }



        /// <summary>
        /// Same height split as UserItemCls_Resize, without rescaling images. At SH 1080 with the
        /// sub strip shown: 155 total, 75 top, 5 split, 75 sub; hidden: 75 top, split and sub 0.
        /// </summary>
        private void penItemCls_Resize(object sender, EventArgs e)
        {
            if (pnlSubMeun.Visible)
            {
                currHeight = SH * 155 / 1080;//二级菜单都行
                penClsHeight = currHeight * 75 / 155;
                pnlSplitHeight = currHeight * 5 / 155;
                pnlSubMeunHeight = currHeight * 75 / 155;
            }
            else
            {
                currHeight = SH * 75 / 1080;
                penClsHeight = currHeight;
                pnlSplitHeight = 0;
                pnlSubMeunHeight = 0;

            }

            penCls.Height = penClsHeight;
            pnlSplit.Height = pnlSplitHeight;
            pnlSubItemType.Height = pnlSubMeun.Height = pnlSubMeunHeight;
        }

        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }

        private void btnClsNext_Click(object sender, EventArgs e)
        {
            UpNextClsPage(((Bntex)sender).Tag.ToStringEx());
        }

       

        /// <summary>
        /// Reapplies the height computed in GetItemSubClsInfo when the sub strip appears or hides.
        /// </summary>
        private void pnlSubMeun_VisibleChanged(object sender, EventArgs e)
        {
            this.Height = this.currHeight;
        }

        /// <summary>
        /// 重新画按钮
        /// </summary>
        private void UserItemCls_Resize(object sender, EventArgs e)
        {
            // Mono auto-scales the control inside InitializeComponent (its font metrics differ from
            // AutoScaleDimensions), before the constructor reads the screen size; .NET does not
            // resize it there.
            if (SW == 0) return;

            // Page-button width: SW 1920 gives 89; SW 1366 gives 63, with a 42 by 42 image box.
            int w = SW * 89 / 1920;
            if (pnlSubMeun.Visible)
            {
                currHeight = SH * 155 / 1080;//二级菜单都行
                penClsHeight = currHeight * 75 / 155;
                pnlSplitHeight = currHeight * 5 / 155;
                pnlSubMeunHeight = currHeight * 75 / 155;
            }
            else
            {
                currHeight = SH * 75 / 1080;
                penClsHeight = currHeight;
                pnlSplitHeight = 0;
                pnlSubMeunHeight = 0;

            }

            penCls.Height = penClsHeight;
            pnlSplit.Height = pnlSplitHeight;
            pnlSubItemType.Height = pnlSubMeun.Height = pnlSubMeunHeight;

            // The first resize caches the designer image; later resizes reuse it.
            clsPreImg = clsPreImg ?? btnClsPre.BackgroundImage;
            SetScaledImage(btnClsPre, clsPreImg, new Size(w * 2 / 3, w * 2 / 3));
            this.btnClsPre.Height = penClsHeight;
            this.btnClsPre.Cursor = Cursors.Hand;
            this.btnClsPre.Width = w;

            clsNextImg = clsNextImg ?? btnClsNext.BackgroundImage;
            SetScaledImage(btnClsNext, clsNextImg, new Size(w * 2 / 3, w * 2 / 3));
            this.btnClsNext.Height = penClsHeight;
            this.btnClsNext.Width = w;
            this.btnClsNext.Location = new Point(this.Width - 2 - btnClsNext.Width, 12);

            subUpImg = subUpImg ?? btnSubItemUpPage.BackgroundImage;
            SetScaledImage(btnSubItemUpPage, subUpImg, new Size(w * 2 / 3, w * 2 / 3));
            this.btnSubItemUpPage.Cursor = Cursors.Hand;
            this.btnSubItemUpPage.Height = pnlSubMeunHeight;
            this.btnSubItemUpPage.Width = w;
            subNextImg = subNextImg ?? btnSubItemNextPage.BackgroundImage;
            SetScaledImage(btnSubItemNextPage, subNextImg, new Size(w * 2 / 3, w * 2 / 3));
            this.btnSubItemNextPage.Height = pnlSubMeunHeight;
            this.btnSubItemNextPage.Width = w;
        }

        /// <summary>
        /// Disposes the replaced bitmap unless it is the cached original, which must survive for
        /// later rescales.
        /// </summary>
        private void SetScaledImage(Control btn, Image original, Size size)
        {
            Image old = btn.BackgroundImage;
            btn.BackgroundImage = ResizeImage(original, size);
            if (old != null && old != original) old.Dispose();
        }

        /// <summary>
        /// Fits the image inside size keeping its aspect ratio by using the smaller of the two
        /// ratios. E.g. 48x32 into 42x42: ratios 0.875 and 1.3125, so 0.875 gives 42x28.
        /// </summary>
        private Image ResizeImage(Image image, Size size)
        {
            int fromWidth = image.Width;
            int fromHeight = image.Height;
            float resizePercent = 0;
            float percentWidth = 0;
            float percentHeight = 0;
            percentWidth = (float)size.Width / (float)fromWidth;
            percentHeight = (float)size.Height / (float)fromHeight;
            if (percentHeight < percentWidth)
                resizePercent = percentHeight;
            else
                resizePercent = percentWidth;
            int toWidth = (int)(fromWidth * resizePercent);
            int toHeight = (int)(fromHeight * resizePercent);
            Bitmap outputImage = new Bitmap(toWidth, toHeight);
            Graphics gph = Graphics.FromImage(outputImage);

            gph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            gph.DrawImage(image, 0, 0, toWidth, toHeight);
            gph.Dispose();
            gph = null;
            return outputImage;
        }


        private void UserItemCls_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the control's KeyDown to KD subscribers, if any.
            if (KD != null) KD(sender, e);
        }
        public event Action<object, KeyEventArgs> KD;
    }
}
