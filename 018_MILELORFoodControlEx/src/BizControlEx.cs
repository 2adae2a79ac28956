/*
 * Computes a grid of equally sized tiles for a container and returns the top-left corner of each
 * tile as a PointEx list. GetItemAddNum works out how many rows and columns fit, then stretches or
 * shrinks the tile width and height so the tiles fill the space. GetCtrlPoint steps across each
 * row by tile width plus gap, and down by tile height plus gap. The tile size lives in instance
 * fields. So the second GetCtrlPoint overload places tiles with whatever size the last layout
 * pass, or the constructor, left there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.Model;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 自动组合控件类
    /// </summary>
    public class BizControlEx
    {
        #region  参数
        /// <summary>
        /// 控件之间的间距
        /// </summary>
        private int itemGap;
        /// <summary>
        /// 控件的宽度
        /// </summary>
        private int iItemWeight;
        /// <summary>
        /// 控件宽度最大值
        /// </summary>
        private int iItemWeightMax;
        /// <summary>
        /// 控件宽度最小值
        /// </summary>
        private int iItemWeightMin;
        /// <summary>
        /// 控件高度最大值
        /// </summary>
        private int iItemHeightMax;
        /// <summary>
        /// 控件高度最小值
        /// </summary>
        private int iItemHeightMin;
        /// <summary>
        /// 控件的高度
        /// </summary>
        private int iItemHeight;
        /// <summary>
        /// 控件的初始宽度
        /// </summary>
        private int iItemWeightBase;
        /// <summary>
        /// 控件的初始高度
        /// </summary>
        private int iItemHeightBase;
        #endregion

        #region  构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="itemGap">控件之间的间距</param>
        /// <param name="iItemHeight">控件高度</param>
        /// <param name="iItemWeight">控件宽度</param>
        public BizControlEx(int itemGap, int iItemHeight, int iItemWeight)
        {
            // A call with exactly three ints binds to this overload rather than to the one with
            // optional parameters. Here the second argument is the height, while in the longer
            // overload it is the width. The min and max limits stay 0: the max checks are skipped
            // by their > 0 guard, and a min of 0 only catches negative sizes.
            this.itemGap = itemGap;
            this.iItemWeight = iItemWeight;
            this.iItemHeight = iItemHeight;
            this.iItemWeightBase = iItemWeight;
            this.iItemHeightBase = iItemHeight;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="itemGap">控件之间的间距</param>
        /// <param name="iItemWeight">控件宽度</param>
        /// <param name="iItemWeightMax">控件宽度最大值</param>
        /// <param name="iItemWeightMin">控件宽度最小值</param>
        /// <param name="iItemHeight">控件高度</param>
        /// <param name="iItemHeightMax">控件高度最大值</param>
        /// <param name="iItemHeightMin">控件高度最小值</param>
        public BizControlEx(int itemGap = 5, int iItemWeight = 180, int iItemWeightMax = 250, int iItemWeightMin = 100, int iItemHeight = 80, int iItemHeightMax = 128, int iItemHeightMin = 64)
        {
            this.itemGap = itemGap;
            this.iItemWeight = iItemWeight;
            this.iItemWeightMax = iItemWeightMax;
            this.iItemWeightMin = iItemWeightMin;
            this.iItemHeightMax = iItemHeightMax;
            this.iItemHeightMin = iItemHeightMin;
            this.iItemHeight = iItemHeight;
            // These copies stay fixed for the object's life, while iItemWeight and iItemHeight are
            // the working values that each layout pass overwrites.
            this.iItemWeightBase = iItemWeight;
            this.iItemHeightBase = iItemHeight;
        }
        #endregion

        /// <summary>
        /// 获取按照容器显示的行列数
        /// </summary>
        /// <param name="ctrlWidth">控件宽度(主容器宽度)</param>
        /// <param name="ctrlHeight">控件高度(主容器高度)</param>
        /// <param name="iRow">素材container行数</param>
        /// <param name="iCols">素材container列数</param>
        private void GetItemAddNum(int ctrlWidth, int ctrlHeight, out int iRow, out int iCols)
        {
            // Fits whole tiles into the container and rewrites iItemWeight and iItemHeight to
            // share out the leftover space. Each call starts from the constructor value, not from
            // the size the previous call left.
            iRow = iCols = 0;
            iItemWeight = iItemWeightBase;
            iItemHeight = iItemHeightBase;
            int iTemp = 0;
            // Width loses a fixed 5 pixels before fitting; height does not. Example with the
            // defaults and a width of 805: 800 % 180 is 80, so the else branch runs.
            iTemp = (ctrlWidth - 5) % iItemWeight;
            if (iTemp == 0)
            {
                // An exact fit skips the min and max checks. Each column gets an equal share of
                // the width after one gap per column is taken out.
                iCols = (ctrlWidth - 5) / iItemWeight;
                iItemWeight = (ctrlWidth - 5 - iCols * itemGap) / iCols;
            }
            else
            {
                // Example continued: 800 / 180 gives 4 columns, and (800 - 4*5) / 4 gives a width
                // of 195. That lies between 100 and 250, so the last branch keeps it. If the width
                // holds no whole tile, iCols is 0 and the division throws.
                iCols = (ctrlWidth - 5) / iItemWeight;
                iItemWeight = (ctrlWidth - 5 - iCols * itemGap) / iCols;

                // A share under the minimum drops one column so each remaining column grows. Only
                // one step is taken, and the new share is not checked against the limits again.
                if (iItemWeight < iItemWeightMin)
                {
                    iCols = iCols - 1;
                    iItemWeight = (ctrlWidth - 5 - iCols * itemGap) / iCols;
                }
                else if (iItemWeightMax > 0 && iItemWeight > iItemWeightMax)
                {
                    // A share over the maximum adds one column. Example: width 359 gives 354 / 180
                    // = 1 column of 349, which is above 250, so it becomes 2 columns of (354 - 10)
                    // / 2 = 172.
                    iCols = iCols + 1;
                    iItemWeight = (ctrlWidth - 5 - iCols * itemGap) / iCols;
                }
                else
                {
                    iItemWeight = (ctrlWidth - 5 - iCols * itemGap) / iCols;
                }


            }

            // Rows use the full height with no 5-pixel trim. Example: a height of 400 with base 80
            // divides exactly, giving 5 rows of (400 - 25) / 5 = 75.
            iTemp = ctrlHeight % iItemHeight;
            if (iTemp == 0)
            {
                iRow = ctrlHeight / iItemHeight;
                iItemHeight = (ctrlHeight - iRow * itemGap) / iRow;
            }
            else
            {
                iRow = ctrlHeight / iItemHeight;
                iItemHeight = (ctrlHeight - iRow * itemGap) / iRow;
                if (iItemHeight < iItemHeightMin)
                {
                    // Same single-step adjustment as for columns, checked against the height
                    // limits.
                    iRow = iRow - 1;
                    iItemHeight = (ctrlHeight - iRow * itemGap) / iRow;

                }
                else if (iItemHeightMax > 0 && iItemHeight > iItemHeightMax)
                {
                    iRow = iRow + 1;
                    iItemHeight = (ctrlHeight - iRow * itemGap) / iRow;
                }
                else
                {
                    iItemHeight = (ctrlHeight - iRow * itemGap) / iRow;
                }


            }
        }

        /// <summary>
        /// 获取控件的左边坐标和上边坐标
        /// </summary>
        /// <param name="ctrlWidth">控件宽度(主容器宽度)</param>
        /// <param name="ctrlHeight">控件高度(主容器高度)</param>
        /// <returns></returns>
        public List<PointEx> GetCtrlPoint(int ctrlWidth, int ctrlHeight)
        {
            int iRows = 0;
            int iCols = 0;

            List<PointEx> lstPoint = new List<PointEx>();
            int iX = 0;
            int iY = 0;
            try
            {
                // Runs a fresh layout pass first, so the tile size used below matches this
                // container. Points come out row by row, left to right, giving iRows * iCols
                // entries in reading order.
                GetItemAddNum(ctrlWidth, ctrlHeight, out iRows, out iCols);
                PointEx pointTemp;

                for (int i = 1; i <= iRows; i++)
                {
                    for (int j = 1; j <= iCols; j++)
                    {
                        // Each tile sits one gap in from the previous one. Example with gap 5,
                        // width 195 and height 75: the first row has x = 5, 205, 405, 605 at y =
                        // 5, and the second row starts at y = 85.
                        pointTemp = new PointEx(itemGap + iX, itemGap + iY, false);

                        iX = iX + iItemWeight + itemGap;
                        lstPoint.Add(pointTemp);
                    }
                    iX = 0;
                    iY = iY + iItemHeight + itemGap;


                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the list built so far is returned. This includes a
                // zero row or column count from the layout pass, in which case the list is empty.
                MILELOR.Utility.Log.WriteLog(typeof(BizControlEx), ex);
            }
            return lstPoint;
        }

        /// <summary>
        /// 获取控件的左边坐标和上边坐标
        /// </summary>
        /// <param name="ctrlWidth">控件宽度(主容器宽度)</param>
        /// <param name="ctrlHeight">控件高度(主容器高度)</param>
        /// <param name="iRow">素材container行数</param>
        /// <param name="iCol">素材container列数</param>
        /// <returns></returns>
        public List<PointEx> GetCtrlPoint(int ctrlWidth, int ctrlHeight, int iRow, int iCol)
        {

            // Uses the caller's counts and does not recompute the tile size. Tiles get the size
            // from the last GetCtrlPoint(width, height) call, or the constructor size if none ran.
            // ctrlWidth and ctrlHeight are not read.
            List<PointEx> lstPoint = new List<PointEx>();
            int iX = 0;
            int iY = 0;
            try
            {
                PointEx pointTemp;
                for (int i = 1; i <= iRow; i++)
                {
                    for (int j = 1; j <= iCol; j++)
                    {
                        pointTemp = new PointEx(itemGap + iX, itemGap + iY, false);

                        iX = iX + iItemWeight + itemGap;
                        lstPoint.Add(pointTemp);
                     
                    }
                    iX = 0;
                    iY = iY + iItemHeight + itemGap;


                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizControlEx), ex);
            }
            return lstPoint;
           
        }

    }
}
