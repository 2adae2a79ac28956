/*
 * Lays out taste choices as UserItemFood buttons in a WinForms panel grid and passes taste lookups
 * and print-line building through to DalTaste. GetItemAddNum sizes the grid from the panel and
 * rewrites the shared item width and height fields. GetCtrlPoint turns those fields into cell
 * positions, so BindTaste, AddTaste and UpdateLayout call the two in that order before placing
 * controls. BindTaste keeps the last cell free for a UserPageTaste pager, which gets the NextPage
 * and PrePage delegates held in this object's public fields. Taste button clicks are forwarded
 * through TasteChange and delete requests through DelSaleInfo.
 */
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.DAL;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using System;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizTaste : BizBase
    {
        private DalTaste dalTaste = new DalTaste();
        /// <summary>
        /// Pixel spacing used both as the outer margin of the grid and as the gap between
        /// neighbouring cells, in width, height and position arithmetic alike.
        /// </summary>
        private int itemGap = 5;//item间的间隙

        /// <summary>
        /// Public delegate fields, not events; their current values are attached to each pager that
        /// AddPageBtn creates.
        /// </summary>
        public Action<object, EventArgs> NextPage;//下一页
        public Action<object, EventArgs> PrePage;//上一页

        /// <summary>
        /// These size fields are starting values only: every GetItemAddNum call overwrites all six
        /// according to SysPara.Trade and then narrows width and height to fit the panel.
        /// </summary>
        private int iItemWeight = 73;//item的宽度
        private int iItemWeightMax = 250;//item的最大宽度
        private int iItemWeightMin = 73;//item的最小宽度
        private int iItemHeightMax = 128;//item的最大高度
        private int iItemHeightMin = 64;//item的最小高度
        private int iItemHeight = 80;//item的高度
        /// <summary>
        /// 口味点击后的事件
        /// </summary>
        public event Action<object, EventArgs> TasteChange;
        /// <summary>
        /// Attached as the Click handler of every button BindTaste creates, so the clicked
        /// UserItemFood arrives as sender.
        /// </summary>
        private void DoTasteClick(object sender, EventArgs e)
        {
            if (TasteChange != null)
                TasteChange(sender, e);
        }

        /// <summary>
        /// 退出口味按钮的事件
        /// </summary>
        public event Action<object, EventArgs> EscTaste;
        /// <summary>
        /// Raises EscTaste; no control in this class is wired to it, so callers attach it
        /// themselves.
        /// </summary>
        private void BntClick(object sender, EventArgs e)
        {
            if (EscTaste != null)
                EscTaste(sender, e);
        }

        /// <summary>
        /// 获取菜式的口味总数
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetTasteCount(int softid, int itemId)
        {
            return dalTaste.GetTasteCount(softid, itemId);
        }
        /// <summary>
        /// 获取口味
        /// </summary>
        /// <param name="tasteType">01-全部口味，02-对应的口味类型，如不传菜式，那也列出全部口味</param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_taste> GetModels(string tasteType, int itemId = -1, string skey = "", int pageSize = 0, int pageIndex = 0)
        {
            // Uses the global SysPara.softid; a pageSize of 0 is what the restaurant path in
            // BindTaste passes, by leaving the default.
            return dalTaste.GetTasteModels(SysPara.softid, tasteType, itemId, skey, pageSize, pageIndex);
        }
        public List<bi_taste> GetModels(int itemId)
        {
            return dalTaste.GetTasteModels(SysPara.softid, itemId);
        }
        /// <summary>
        /// 绑定菜式口味
        /// </summary>
        /// <param name="pnlTasteDetail"></param>
        /// <param name="bnd"></param>
        /// <param name="itemId"></param>
        /// <param name="tasteType">01-全部口味，02-对应的口味类型，如不传菜式，那也列出全部口味</param>
        public void BindTaste(Panel pnlTasteDetail, int itemId, bool isClick, string tasteType = "01", string skey = "", int TastePage = 1, UserItemFood.Style style = UserItemFood.Style.normal)
        {
            // In non-restaurant styles one grid cell is kept for the pager, so a page holds iRow *
            // iCols - 1 tastes; e.g. a 3 by 4 grid shows 11 tastes per page.
            int iRow = 0;//一共显示多少行
            int iCols = 0;//一共显示多少列
            int iSum = 0;//一共显示多少菜品
            int sum = 0; //菜品总数
            int i = 0; //当前行数
            UserItemFood userItem = null;

            try
            {
                pnlTasteDetail.Update();
                GetItemAddNum(pnlTasteDetail, out iRow, out iCols);


                List<bi_taste> listTaste = null;
                // Used first as the page size for the query, then overwritten below with the total
                // count.
                sum = iRow * iCols - 1;
                // Only non-restaurant styles fetch one page; restaurant style fetches every
                // matching taste in one call.
                if (SysPara.Instance.setupOpSet.PosMainStyle != PosMainStyle.Restaurant)
                    listTaste = GetModels(tasteType, itemId, skey, sum, TastePage);
                else
                    listTaste = GetModels(tasteType, itemId, skey);

                // The first row carries the total count of matching tastes, not the count on this
                // page, and the paging check below compares against it. An empty list has no first
                // row, so its total is taken as zero.
                sum = (listTaste != null && listTaste.Count > 0) ? listTaste[0].count : 0;

                //获取控件的坐标
                List<PointEx> listPoint = GetCtrlPoint(iRow, iCols);

                // The controls are copied out before Clear so that they can still be disposed once
                // the collection no longer holds them.
                Control[] oldCtrls = new Control[pnlTasteDetail.Controls.Count];
                pnlTasteDetail.Controls.CopyTo(oldCtrls, 0);
                pnlTasteDetail.Controls.Clear();
                foreach (Control oldCtrl in oldCtrls)
                    oldCtrl.Dispose();


                // Panel hiding and the pager apply only to non-restaurant styles with normal style
                // and isClick false; an empty result then hides the panel and returns.
                if (SysPara.Instance.setupOpSet.PosMainStyle != PosMainStyle.Restaurant && style == UserItemFood.Style.normal && !isClick)
                {
                    if (listTaste == null || listTaste.Count < 1)
                    {
                        pnlTasteDetail.Visible = false;
                        return;
                    }
                    else
                        pnlTasteDetail.Visible = true;
                    // Sizes the buttons to the panel height minus 10, after GetCtrlPoint has
                    // already fixed the positions from the grid height.
                    iItemHeight = pnlTasteDetail.Height - 10;
                }
                //显示菜式
                foreach (bi_taste nitem in listTaste)
                {
                    // The cap ends the loop once iRow * iCols - 1 buttons are placed, leaving the
                    // last cell for the pager. In restaurant style there is no cap, so each
                    // returned taste takes the next grid point.
                    if (SysPara.Instance.setupOpSet.PosMainStyle != PosMainStyle.Restaurant)
                    {
                        if (i > iRow * iCols - 2) //换行了
                        {
                            break;
                        }
                    }
                    userItem = new UserItemFood(style, nitem);
                    // Only buttons made here forward clicks to TasteChange; AddTaste attaches no
                    // Click handler.
                    userItem.Click += new EventHandler(DoTasteClick);
                    userItem.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                    userItem.item_qty = 1;
                    userItem.ButtonGotColor = Color.FromArgb(204, 187, 184);
                    userItem.Location = new System.Drawing.Point(listPoint[iSum].x, listPoint[iSum].y);
                    pnlTasteDetail.Controls.Add(userItem);
                    iSum++;
                    i++;
                    pnlTasteDetail.Update();
                }

                if (SysPara.Instance.setupOpSet.PosMainStyle != PosMainStyle.Restaurant && style == UserItemFood.Style.normal && !isClick)
                {
                    // A pager appears only when the total exceeds one page; e.g. 25 tastes with 11
                    // per page gives SumPage 3, drawn in the grid's last cell.
                    if (sum > iRow * iCols - 1)
                    {
                        AddPageBtn(pnlTasteDetail, TastePage, SumPage(sum, iRow * iCols - 1), listPoint[listPoint.Count - 1], itemId);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while binding is logged and swallowed, so the panel may be left
                // partly filled.
                Log.WriteLog(typeof(BizItemInfo), e);
            }
        }


        /// <summary>
        /// 根据口味ID查找对应的口味
        /// </summary>
        /// <param name="tasteNo"></param>
        /// <returns></returns>
        public bi_taste GetTaste(string tasteNo)
        {
            return dalTaste.GetTasteModel(SysPara.softid, tasteNo);
        }

        /// <summary>
        /// 重新布局菜式的分布
        /// </summary>
        /// <param name="page"></param>
        public void UpdateLayout(Panel pnlTasteDetail)
        {
            // Moves existing taste buttons onto a freshly computed grid, e.g. after a panel
            // resize; controls of other types, such as the pager, keep their positions.
            int iRow = 0;//一共显示多少行
            int iCols = 0;//一共显示多少列
            int iSum = 0;//一共显示多少菜品

            GetItemAddNum(pnlTasteDetail, out iRow, out iCols);

            //获取控件的坐标
            List<PointEx> listPoint = GetCtrlPoint(iRow, iCols);

            foreach (Control c in pnlTasteDetail.Controls)
            {
                if (c is UserItemFood)
                {
                    // Buttons take grid points in the panel's control order, and their sizes stay
                    // as they were even though GetItemAddNum has just changed the size fields.
                    c.Location = new System.Drawing.Point(listPoint[iSum].x, listPoint[iSum].y);
                    iSum++;
                }
            }
        }
        /// <summary>
        /// 添加口味
        /// </summary>
        /// <param name="taste"></param>
        /// <param name="isAddDelPic"></param>
        public void AddTaste(Panel pnlTasteDetail, bi_taste taste, bool isAddDelPic, UserItemFood.Style style = UserItemFood.Style.normal)
        {
            // Appends one taste button after those already shown, skipping tastes already present.
            int iRow = 0;//一共显示多少行
            int iCols = 0;//一共显示多少列
            int iSum = 0;//一共显示多少菜品
            UserItemFood userTaste = null;
            try
            {
                //获取已显示的菜品数
                GetItemAddNum(pnlTasteDetail, out iRow, out iCols);
                // Counts the UserItemFood controls already placed; the count becomes the grid
                // index of the new button.
                foreach (Control c in pnlTasteDetail.Controls)
                {
                    if (c is UserItemFood)
                    {
                        // Duplicate check by taste_no: a taste already on the panel returns
                        // without adding anything.
                        if (((UserItemFood)c).tasteInfo.taste_no == taste.taste_no)
                            return;
                        else
                            iSum++;
                    }
                }

                //获取控件的坐标
                List<PointEx> listPoint = GetCtrlPoint(iRow, iCols);

                userTaste = new UserItemFood(style, taste);
                userTaste.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                userTaste.isAddDelPic = isAddDelPic;
                if (isAddDelPic)
                    userTaste.DelSaleInfo += new Action<object, EventArgs>(DelSaleInfo);
                userTaste.ButtonGotColor = Color.FromArgb(204, 187, 184);
                userTaste.Location = new System.Drawing.Point(listPoint[iSum].x, listPoint[iSum].y);
                pnlTasteDetail.Controls.Add(userTaste);
                pnlTasteDetail.Update();
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizItemInfo), e);
            }
        }

        /// <summary>
        /// 删除销售口味事件
        /// </summary>
        public event Action<object, EventArgs> DelSaleInfo;

        /// <summary>
        /// 获取菜品的宽度和高度，确保控件全部能显示
        /// </summary>
        /// <param name="pnlItemDetail"></param>
        /// <param name="iWeight"></param>
        /// <param name="iHeight"></param>
        private void GetItemAddNum(Panel pnlItemDetail, out int iRow, out int iCols)
        {
            // Sets the columns, rows and shared size fields; each cell dimension comes from the
            // panel size after taking out one gap per cell.
            iRow = iCols = 0;
            int ilv = 0;

            // The scale trade (电子称) uses smaller buttons; every other trade starts from 180 by 80.
            if (SysPara.Trade == PosTrade.电子称)
            {
                iItemWeight = 73;//item的宽度
                iItemHeight = 60;//item的高度
                iItemWeightMax = 150;//item的最大宽度
                iItemHeightMax = 80;//item的最大高度
                iItemWeightMin = 73;//item的最小宽度
                iItemHeightMin = 60;//item的最小高度
            }
            else
            {
                iItemWeight = 180;//item的宽度
                iItemHeight = 80;//item的高度
                iItemWeightMax = 250;//item的最大宽度
                iItemHeightMax = 128;//item的最大高度
                iItemWeightMin = 100;//item的最小宽度
                iItemHeightMin = 64;//item的最小高度
            }

            // A non-zero remainder means the panel is not an exact multiple of the start width, so
            // the derived width is checked against the min and max. Example: width 800, start 180
            // gives 4 columns and (800 - 20) / 4 = 195, inside 100..250, so the else branch gives
            // (800 - 25) / 4 = 193.
            ilv = pnlItemDetail.Width % iItemWeight;
            if (ilv == 0)
            {
                iCols = pnlItemDetail.Width / iItemWeight;
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
            }
            else
            {
                iCols = pnlItemDetail.Width / iItemWeight;
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                if (iItemWeight < iItemWeightMin)
                {
                    // Too narrow: one column fewer widens each cell; too wide: one more column
                    // narrows it. Only one such step is taken, with no recheck afterwards.
                    iCols = iCols - 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else if (iItemWeight > iItemWeightMax)
                {
                    iCols = iCols + 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else
                {
                    // This branch alone subtracts one extra gap, for the right margin; the other
                    // width branches and every height branch subtract one gap per cell.
                    iItemWeight = (pnlItemDetail.Width - (iCols + 1) * itemGap) / iCols;
                }
            }

            // Rows follow the same rule against the height limits. Example: height 300, start 80
            // gives 3 rows and (300 - 15) / 3 = 95, inside 64..128, so 95.
            ilv = pnlItemDetail.Height % iItemHeight;
            if (ilv == 0)
            {
                iRow = pnlItemDetail.Height / iItemHeight;
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
            }
            else
            {
                iRow = pnlItemDetail.Height / iItemHeight;
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                if (iItemHeight < iItemHeightMin)
                {
                    iRow = iRow - 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else if (iItemHeight > iItemHeightMax)
                {
                    iRow = iRow + 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else
                {
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
            }
        }

        /// <summary>
        /// 计算总页数
        /// </summary>
        /// <param name="sum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        private int SumPage(int sum, int pageSize)
        {
            // Ceiling division: 22 tastes at 11 per page gives 2 pages, 25 gives 3.
            int i = 0;

            if (sum % pageSize == 0)
                i = sum / pageSize;
            else
                i = sum / pageSize + 1;

            return i;
        }

        /// <summary>
        /// 获取控件的坐标
        /// </summary>
        /// <param name="iWeight"></param>
        /// <param name="iHeight"></param>
        /// <returns></returns>
        private List<PointEx> GetCtrlPoint(int row, int cols)
        {
            // Builds positions row by row from the current iItemWeight and iItemHeight, so
            // GetItemAddNum must run first. With width 193 and height 95, the first row is at x 5,
            // 203, 401, 599 with y 5, and the next row starts at y 105.
            List<PointEx> listPoint = new List<PointEx>();
            int h = 0;
            int v = 0;
            PointEx point;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    point = new PointEx(itemGap + h, itemGap + v, false);
                    h += iItemWeight + itemGap;
                    listPoint.Add(point);
                }
                h = 0;
                v += iItemHeight + itemGap;
            }
            return listPoint;
        }

        /// <summary>
        /// 添加分页按钮
        /// </summary>
        /// <param name="pnlItemDetail"></param>
        private void AddPageBtn(Panel pnlItemDetail, int currPage, int sizePage, PointEx pint, int itemId)
        {
            try
            {
                // The pager is sized like a taste button, receives the current page and the page
                // count, and is placed at the given point, which BindTaste passes as the grid's
                // last cell.
                UserPageTaste pageBtn = new UserPageTaste();
                pageBtn.NextPage += NextPage;
                pageBtn.PrePage += PrePage;
                pageBtn.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                pageBtn.curPage = currPage;
                pageBtn.sizePage = sizePage;
                pageBtn.Location = new System.Drawing.Point(pint.x, pint.y);
                pnlItemDetail.Controls.Add(pageBtn);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizItemInfo), e);
            }
        }

        /// <summary>
        /// 获取所有口味的收银打印文本，并超出菜式的口味条数外部使用
        /// </summary>
        /// <param name="tasteOther"></param>
        /// <returns></returns>
        public List<string> GetTasteModels(int softid, out List<string> tasteOther)
        {
            string str = string.Empty;
            tasteOther = new List<string>();
            List<string> inPut = new List<string>();
            // Builds fixed-width print lines for every taste of the given softid. Numbers of four
            // or more characters are diverted into tasteOther as messages saying the 999-kind
            // limit was exceeded.
            List<bi_taste> nTaste = dalTaste.GetTasteModels(softid);
            foreach (bi_taste taste in nTaste)
            {
                if (taste.taste_no.Length >= 4)
                {
                    tasteOther.Add("做法ID" + taste.taste_no + " "
                                        + taste.taste_name + " "
                                        + ",已超出口味做法(客户要求表)最大种类，最大种类为999种");
                }
                else
                {
                    // The number is left-padded with zeros to three characters, e.g. "7" becomes
                    // "007", followed by the name at width 20 and the pinyin code at width 10 from
                    // Print.GetOrderDishesText, then ten spaces.
                    str = taste.taste_no.PadLeft(3, '0');
                    str += Print.GetOrderDishesText(taste.taste_name, 20);
                    str += Print.GetOrderDishesText(taste.py_code, 10);
                    string str1 = "";
                    str += str1.PadRight(10, ' ');
                    inPut.Add(str);
                }
            }
            return inPut;
        }
        /// <summary>
        /// 根据口味ID获取口味详情
        /// </summary>
        /// <param name="tasteNo"></param>
        /// <returns></returns>
        public bi_taste GetTaste(int softid, string tasteNo)
        {
            // Same lookup by number as the single-argument GetTaste, but with the caller's softid
            // instead of SysPara.softid, and through DalTaste.GetTaste rather than GetTasteModel.
            bi_taste nTaste = dalTaste.GetTaste(softid,tasteNo);
            return nTaste;
        }
    }
}
