/*
 * Lays out an item's size variants as clickable UserItemFood controls in a grid on a WinForms
 * panel, and passes their clicks on through the ItemSizeChange event. GetItemSizeLst fetches the
 * variants from DalItemSize for the current SysPara.softid. BindItemSize first calls
 * GetItemAddNum, which resets the cell-size fields and fits a column count and cell width and
 * height to the panel. It then calls GetCtrlPoint, which turns rows and columns into top-left
 * positions using those same fields. Because the size fields are shared instance state,
 * GetItemAddNum must run before GetCtrlPoint and before any control is sized.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizItemSize : BizBase
    {

        /// <summary>
        /// 套餐规格点击事件发布
        /// </summary>
        public event Action<Object, EventArgs> ItemSizeChange;




        DalItemSize dalItemSize = new DalItemSize();

        #region 商品规格

        /// <summary>
        /// 套餐规格点击二次触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoItemClick(object sender, EventArgs e)
        {
            // Raises the event only when there are subscribers; the clicked control is passed on
            // as sender unchanged, so handlers can read which variant was chosen.
            if (ItemSizeChange != null)
            {
                ItemSizeChange(sender, e);
            }
        }

        ///<summary>
        /// 获取商品规格列表
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<bi_item> GetItemSizeLst(int item_id)
        {
            try
            {
                return dalItemSize.GetItemSizeLst(SysPara.softid, item_id);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemSize), ex);
            }
            // A failed lookup is logged and yields null rather than an empty list, so callers must
            // check for null.
            return null;
        }

        /// <summary>
        /// These starting sizes matter only until the first layout: GetItemAddNum overwrites the
        /// width, height and their limits on every call.
        /// </summary>
        private int itemGap = 5;
        private int iItemWeight = 180;
        private int iItemWeightMax = 250;
        private int iItemWeightMin = 100;
        private int iItemHeightMax = 128;
        private int iItemHeightMin = 64;
        private int iItemHeight = 80;

        public void BindItemSize(Panel pnlItemSize, List<bi_item> itemInfos)
        {
            int iRow = 0;
            int iCols = 0;
            int j = 0;
            UserItemFood ucItemFood = null;
            try
            {
                // Only iCols and the cell sizes from this call are used; the row count it returns
                // is replaced on the next line.
                GetItemAddNum(pnlItemSize, out iRow, out iCols);
                //特规
                iRow = (itemInfos.Count + iCols - 1) / iCols;
                // Gives enough rows of iCols positions for every item.
                List<PointEx> ctlPoint = GetCtrlPoint(iRow, iCols);
                //主界面是否是全屏显示，如果是则会出现空白区域，iItemHeight调小
                if (SysPara.Instance.setupOpSet.PosMainStyle != 0)
                {
                    // The positions in ctlPoint were already spaced using the earlier iItemHeight,
                    // so this changes only the height given to each control, not the row spacing.
                    iItemHeight = pnlItemSize.Height - 10;
                }

                foreach (bi_item item in itemInfos)
                {
                    ucItemFood = new UserItemFood(UserItemFood.Style.普通菜品, item);
                    ucItemFood.Click += new EventHandler(DoItemClick);
                    ucItemFood.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                    ucItemFood.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                    // ctlPoint holds iRow*iCols points, which is at least the item count, so j
                    // stays in range.
                    ucItemFood.Location = new System.Drawing.Point(ctlPoint[j].x, ctlPoint[j].y);
                    pnlItemSize.Controls.Add(ucItemFood);
                    // Repaints the panel after each control is added, so the buttons appear as
                    // they are built.
                    pnlItemSize.Update();
                    j++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemSize), ex);
            }
        }

        /// <summary>
        /// Chooses columns from a 100-pixel base width limited to 100–150, and rows from a 60-pixel
        /// base height limited to 60–80. itemGap is taken out of the panel size each time. Example:
        /// width 520 leaves remainder 20, giving 5 columns of (520-25)/5=99. That is below 100, so
        /// it drops to 4 columns of (520-20)/4=125.
        /// </summary>
        private void GetItemAddNum(Panel pnlItemDetail, out int iRow, out int iCols)
        {
            iRow = iCols = 0;
            int r;
            iItemWeight = 100;
            iItemHeight = 60;
            iItemWeightMax = 150;
            iItemHeightMax = 80;
            iItemWeightMin = 100;
            iItemHeightMin = 60;

            /// <summary>
            /// 计算每行显示列数
            /// </summary>
            r = pnlItemDetail.Width % iItemWeight;
            if (r == 0)//可以整除
            {
                iCols = pnlItemDetail.Width / iItemWeight;//可以放下的列数
                // With an exact fit the gaps come out of the width; e.g. width 500 gives 5 columns
                // and (500-25)/5 = 95.
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
            }
            else//不足一列
            {
                iCols = pnlItemDetail.Width / iItemWeight;
                //除不尽
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                // A single step down or up is tried; the result is not checked against the limits
                // again.
                if (iItemWeight < iItemWeightMin)//少于一列
                {
                    iCols -= 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else if (iItemWeight > iItemWeightMax)//多出一列
                {
                    iCols += 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else
                {
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
            }

            /// <summary>
            /// 计算一列可以放个数行
            /// </summary>
            r = pnlItemDetail.Height % iItemHeight;
            // On an exact fit the gap is simply subtracted from the base height; e.g. height 240
            // gives 4 rows of 55.
            if (r == 0)//除的尽
            {
                iRow = pnlItemDetail.Height / iItemHeight;
                iItemHeight -= itemGap;
            }
            else//除不尽
            {
                // Example: height 200 leaves remainder 20, giving 3 rows of (200-15)/3=61, which
                // is within 60–80 and is kept.
                iRow = pnlItemDetail.Height / iItemHeight;
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                if (iItemHeight < iItemHeightMin)//少一列
                {
                    iRow -= 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else if (iItemHeight > iItemHeightMax)//多出一列
                {
                    iRow += 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else
                {
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
            }
        }

        /// <summary>
        /// 获取坐标
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cols"></param>
        /// <returns></returns>
        private List<PointEx> GetCtrlPoint(int row, int cols)
        {
            // Points are produced row by row, left to right, matching the order in which
            // BindItemSize consumes them.
            List<PointEx> lstPoint = new List<PointEx>();
            int iCtlX = 0;
            int iCtlY = 0;
            PointEx pt;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    // Each cell starts one gap in from the panel edge; with width 125 the x
                    // positions in a row are 5, 135, 265, 395.
                    pt = new PointEx(itemGap + iCtlX, itemGap + iCtlY, false);
                    iCtlX += iItemWeight + itemGap;
                    lstPoint.Add(pt);
                }
                iCtlX = 0;
                iCtlY += iItemHeight + itemGap;
            }
            return lstPoint;
        }
        #endregion
    }
}
