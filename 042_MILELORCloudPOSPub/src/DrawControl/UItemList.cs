/*
 * Shows a paged item list in a Windows Forms control by passing query parameters to a BizItemInfo
 * instance, which binds the results into this control. LoadItem starts or continues a query,
 * remembering the category and search key so that a new category or a changed key returns to page
 * one. The previous-page and next-page events from BizItemInfo reuse the stored parameters with an
 * adjusted page index. Item clicks, Enter presses and this control's key presses are passed
 * outward through this control's own events.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public class UItemList : UserControl
    {
        /// <summary>
        /// 鼠标单击商品触发事件
        /// </summary>
        public event Action<object, EventArgs> ItemInfoChange;
        public event Action<object, EventArgs> EnterChange;
        public event Action<object, KeyEventArgs> KD;
        /// <summary>
        /// Does the querying and drawing; its events are wired once in the constructor.
        /// </summary>
        private BizItemInfo itemInfo = null;
        private bi_itemparam itemParam = null;
        /// <summary>
        /// Current page, starting at 1.
        /// </summary>
        private int indexPage = 1;
        /// <summary>
        /// Category of the last LoadItem call, compared on the next call to decide whether paging
        /// restarts.
        /// </summary>
        private string tmpTap = "";
        //判断是否连续搜索
        private string oldSearchKey = string.Empty;
        private int SH = 0;
        /// <summary>
        /// Screen width captured at construction and passed to every paging bind; LoadItem uses its
        /// own width argument, which hides this field.
        /// </summary>
        private int SW = 0;
        private System.ComponentModel.IContainer components = null;

        public UItemList()
        {
            InitializeComponent();
            itemInfo = new BizItemInfo() { IsNewItemStyle = true };
            itemParam = new bi_itemparam();
            itemInfo.ItemInfoChange += new Action<object, EventArgs>(ItemInfo_ClickItemChange);
            this.itemInfo.EnterChange += new Action<object, EventArgs>(itemInfo_EnterChange);
            this.itemInfo.NextPage += new Action<object, EventArgs>(itemInfo_NextPage);
            this.itemInfo.PrePage += new Action<object, EventArgs>(itemInfo_PrePage);
            Screen _ScreenObj = Screen.FromControl(this);
            SH = _ScreenObj.Bounds.Height;
            SW = _ScreenObj.Bounds.Width;
        }

        /// <summary>
        /// 加载商品
        /// </summary>
        public List<bi_item> LoadItem(bi_itemparam param, int SW, decimal price = 0, decimal? saleAmtQty = 0, string codeType = "", bool isSale = false, bool isMainSearch = false, bool isPYMSearch = false, bool isPYMAllNum = false, bool isAllowEightteen = false, decimal? qty_eighteen = 0, bool isZoreCode = false)
        {
            List<bi_item> itemList = new List<bi_item>();

            // Example: the last call used category A and key "x"; a call with category A and key
            // "y" resets to page 1, while a blank key with category A keeps the current page.
            // oldSearchKey changes only when a reset happens.
            if (tmpTap != param.itemCls || (!string.IsNullOrWhiteSpace(param.sechkey) && !param.sechkey.Equals(oldSearchKey)))
            {
                indexPage = 1;
                tmpTap = param.itemCls;
                oldSearchKey = param.sechkey;
            }
            param.pageIndex = indexPage;
            // Keeps the caller's object itself, so later paging changes its pageIndex and
            // pageSize.
            itemParam = param;
            //根据商品数量显示商品结果集
            itemList = itemInfo.BindItemDataNew(this, param, SW, price, saleAmtQty, codeType, isSale, isMainSearch, isPYMSearch, isPYMAllNum, isAllowEightteen, qty_eighteen, isZoreCode);
            return itemList;
        }

        public void ClearItem()
        {
            this.Update();
            this.Controls.Clear();
        }

        void itemInfo_PrePage(object sender, EventArgs e)
        {
            bool isMainSearch = false;
            indexPage--;
            // Clamps at the first page; NextPage has no upper limit here.
            if (indexPage <= 0) indexPage = 1;
            itemParam.pageIndex = indexPage;

            // With a search key, the bind runs as a main search and pageSize is restored from
            // pageSize_old when that is non-zero; price, quantity and the other filters go back to
            // defaults.
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                isMainSearch = true;
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }
            }

            itemInfo.BindItemDataNew(this, itemParam, SW, 0, 0, "", false, isMainSearch, false, false, false, 0, false);
            
        }

        void itemInfo_NextPage(object sender, EventArgs e)
        {
            bool isMainSearch = false;
            indexPage++;
            itemParam.pageIndex = indexPage;
            if (!string.IsNullOrEmpty(itemParam.sechkey))
            {
                isMainSearch = true;
                if (itemParam.pageSize_old != 0)
                {
                    itemParam.pageSize = itemParam.pageSize_old;
                }
            }

            // The returned list is ignored; the bind itself redraws this control.
            itemInfo.BindItemDataNew(this, itemParam, SW, 0, 0, "", false, isMainSearch, false, false, false, 0, false);

        }

        void ItemInfo_ClickItemChange(object sender, EventArgs e)
        {
            if (ItemInfoChange != null)
                ItemInfoChange(sender, e);
        }

        void itemInfo_EnterChange(object sender, EventArgs e)
        {
            if (EnterChange != null)
            {
                EnterChange(sender, e);
            }
        }

        private void UItemList_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the KeyDown handler wired in InitializeComponent.
            if (KD != null)
                KD(sender, e);
        }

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(215, 222, 233);
            this.Font = new Font("微软雅黑", 9F);
            this.Margin = new Padding(0);
            this.Name = "UItemList";
            this.Size = new Size(246, 92);
            this.KeyDown += new KeyEventHandler(this.UItemList_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
