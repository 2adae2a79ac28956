/*
 * Builds the tile layouts used to choose and edit combo (set meal) items, and produces fixed-width
 * text records that describe combos. The layout methods share instance fields. GetItemAddNum
 * measures the target panel and overwrites the tile width and height fields, and GetCtrlPoint and
 * AddPageBtn then read those fields, so every layout must call GetItemAddNum first. Tile clicks
 * are forwarded through the ItemcsChange and ItemDetailChange events, and pager buttons through
 * the NextPage and PrePage delegates. The record builders return their lines plus a separate list
 * of messages for combos whose counts exceed 99.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.DAL;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 商品套餐业务逻辑
    /// </summary>
    public class BizItemDetail
    {
        /// <summary>
        /// 商品套餐修改
        /// </summary>
        public event Action<object, EventArgs> ItemDetailChange;

        /// <summary>
        /// 商品套餐修改，关闭
        /// </summary>
        public event Action<object, EventArgs> ItemcsChange;

        /// <summary>
        /// 下一页
        /// </summary>
        public Action<object, EventArgs> NextPage;

        /// <summary>
        /// 前一页
        /// </summary>
        public Action<object, EventArgs> PrePage;

        /// <summary>
        /// 菜色跟菜色套打的间隔
        /// </summary>
        int itemGap = 5;

        /// <summary>
        /// 菜色界面上菜色的基本宽度
        /// </summary>
        int iItemWeight = 200;
        /// <summary>
        /// 菜色界面上菜单最大宽度
        /// </summary>
        int iItemWeightMax = 250;
        /// <summary>
        /// 菜色界面上菜单最小宽度
        /// </summary>
        int iItemWeightMin = 200;

        /// <summary>
        /// 菜色界面上菜色的基本高度
        /// </summary>
        int iItemHeight = 100;
        /// <summary>
        /// 菜色界面上菜色最大高度
        /// </summary>
        int iItemHeightMax = 150;
        /// <summary>
        /// 菜色界面上菜色最小高度
        /// </summary>
        int iItemHeightMin = 100;

        /// <summary>
        /// 菜色组合业务逻辑
        /// </summary>
        DalItemDetail itemDetail = new DalItemDetail();
        /// <summary>
        /// 菜色信息数据访问
        /// </summary>
        DalItemInfo itemInfos = new DalItemInfo();
        /// <summary>
        /// 菜色、商品套餐修改时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoItemcsClick(object sender, EventArgs e)
        {
            // The clicked tile is passed on as the sender, so subscribers can read the bi_item it
            // was built from. When nothing has subscribed, the click is ignored.
            if(ItemcsChange!=null)
            {
                ItemcsChange(sender, e);
            }
        }
        /// <summary>
        /// 商品套餐修改关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoItemDetailClick(object sender, EventArgs e)
        {
            // Does the same forwarding for tiles in the combo detail layout, whose items carry the
            // main_id and child_id set by BindItemDetailcs.
            if (ItemDetailChange != null)
            {
                ItemDetailChange(sender, e);
            }
        }

        /// <summary>
        /// 套餐菜色列表
        /// </summary>
        /// <param name="pnlTastecs">容器</param>
        /// <param name="param">菜色查询条件</param>
        public void BindItemcs(Panel pnlTastecs, bi_itemparam param)
        {
            int iRow = 0;
            int iCols = 0;
            int iIndex = 0;
            int iSum = 0;
            BizItemInfo biz = new BizItemInfo();
            UserItemFood userItemFood = null;
            try
            {
                // This must run before GetCtrlPoint and before the tile sizing below, because it
                // rewrites the width and height fields they read.
                GetItemAddNum(pnlTastecs, out iRow, out iCols);
                List<bi_item> bi_items = null;
                // One grid cell is held back for the pager, so a page holds rows times columns
                // minus one items; for example, 5 rows by 4 columns gives a pageSize of 19.
                param.pageSize = iRow * iCols - 1;
                bi_items = biz.GetItemInfoList(param);
                // The unpaged total is used below to decide whether a pager is needed.
                iSum = itemInfos.GetItemTotal(param);
                List<PointEx> points = GetCtrlPoint(iRow, iCols);
                // Disposing a child removes it from the panel, which is why the loop runs
                // backwards; Clear then empties anything that is left.
                for (int i = pnlTastecs.Controls.Count - 1; i >= 0; i--)
                    pnlTastecs.Controls[i].Dispose();
                pnlTastecs.Controls.Clear();
                foreach (bi_item item in bi_items)
                {
                    userItemFood = new UserItemFood(UserItemFood.Style.直线, item);
                    userItemFood.Click += new EventHandler(DoItemcsClick);
                    userItemFood.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                    userItemFood.item_qty = 1;
                    userItemFood.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                    // Tiles fill the grid points in row-major order. If there are more items than
                    // points, the index throws; the catch below logs it and keeps the tiles added
                    // so far.
                    userItemFood.Location = new System.Drawing.Point(points[iIndex].x, points[iIndex].y);
                    //检测码判断
                    int checklen = userItemFood.itemInfo.big_barcode.Length;
                    string checklast = BizSystem.GetValue(SysIds.CheckBarCodeLast, false);
                    int checkint = Utils.ToIntEx(checklast);
                    // The large unit is chosen when the search key equals the whole big_barcode.
                    // If the CheckBarCodeLast setting is non-empty and the barcode is longer than
                    // that many characters, it is also chosen when the key equals the barcode's
                    // last characters. For example, with a setting of 4 and barcode 6901234567892,
                    // the key 7892 matches. The key is upper-cased, but the barcode is compared as
                    // stored.
                    if(userItemFood.itemInfo.big_barcode == param.sechkey.ToUpper()  || (!string.IsNullOrEmpty(checklast) && checklen > checkint && (userItemFood.itemInfo.big_barcode.Substring(checklen - checkint, checkint) == param.sechkey.ToUpper())))
                    {
                        // The large unit uses maxunit_no with unit_type B; otherwise the tile gets
                        // the base unit_no with type A.
                        userItemFood.unit = userItemFood.itemInfo.maxunit_no;
                        userItemFood.unit_type = "B";
                    }
                    else
                    {
                        userItemFood.unit = userItemFood.itemInfo.unit_no;
                        userItemFood.unit_type = "A";
                    }
                    pnlTastecs.Controls.Add(userItemFood);
                    iIndex++;
                }
                // A pager is added only when the total exceeds one page, and it takes the last
                // grid point kept free by pageSize. For example, 45 items with a pageSize of 19
                // give SumPage 3.
                if (iSum > param.pageSize)
                {
                    AddPageBtn(pnlTastecs, param.pageIndex, SumPage(iSum, param.pageSize), points[points.Count - 1]);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the panel can be left partly filled.
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }
        /// <summary>
        /// 套餐菜色列表
        /// </summary>
        /// <param name="pnlTastecs"></param>
        /// <param name="tasteInfos"></param>
        public void BindItemcs(Panel pnlTastecs, List<bi_item> tasteInfos)
        {
            int iRow = 0;
            int iCols = 0;
            int iIndex = 0;
            int iSum = 0;
            UserItemFood userItemFood = null;
            try
            {
                GetItemAddNum(pnlTastecs, out iRow, out iCols);
                iSum = iRow * iCols - 1;
                // iSum ends as the number of items the caller passed in; this overload makes no
                // query.
                iSum = tasteInfos.Count;
                List<PointEx> points = GetCtrlPoint(iRow, iCols);
                for (int i = pnlTastecs.Controls.Count - 1; i >= 0; i--)
                    pnlTastecs.Controls[i].Dispose();
                pnlTastecs.Controls.Clear();
                // The tile setup matches the query overload but skips the barcode check, so no
                // unit or unit_type is set on these tiles.
                foreach (bi_item item in tasteInfos)
                {
                    userItemFood = new UserItemFood(UserItemFood.Style.直线, item);
                    userItemFood.Click += new EventHandler(DoItemcsClick);
                    userItemFood.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                    userItemFood.item_qty = 1;
                    userItemFood.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                    userItemFood.Location = new System.Drawing.Point(points[iIndex].x, points[iIndex].y);
                    pnlTastecs.Controls.Add(userItemFood);
                    iIndex++;
                }
                if (iSum > 200)
                {
                    AddPageBtn(pnlTastecs, 1, SumPage(iSum, 2), points[points.Count - 1]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 商品套餐选择内容
        /// </summary>
        /// <param name="pnlTastecsDetail">商品套餐选择容器</param>
        /// <param name="param">查询菜色条件</param>
        public void BindItemDetailcs(Panel pnlTastecsDetail, bi_detailcsparam param)
        {
            int iRow = 0;
            int iCols = 0;
            int iIndex = 0;
            int iSum = 0;
            // Numbers the label tiles 1, 2, 3 and so on, one per group; the value is only used as
            // the label's item_id.
            int itemId=1;
            UserItemFood userItemFood = null;
            int main_id = -1;
            try
            {
                List<bi_item> bi_items=null;
                List<bi_item> bi_items_csdetails;
                // This is the combo's own id, which is stamped on every tile below as main_id.
                main_id = param.itemId;
                // Each returned item heads one group of the combo and gets its own strip.
                bi_items = GetcsModels(param);
                iSum = bi_items.Count;
                pnlTastecsDetail.Controls.Clear();
                foreach (bi_item item in bi_items)
                {
                    // Each group gets its own strip docked to the top of the container, and tile
                    // coordinates are relative to that strip.
                    PanelLine panelLine = new PanelLine();
                    panelLine.GotColor = panelLine.LostColor = panelLine.BackColor = System.Drawing.Color.Transparent;
                    panelLine.Dock = DockStyle.Top;
                    // Runs again for each group, which also resets the size fields before
                    // GetCtrlPoint reads them.
                    GetItemAddNum(pnlTastecsDetail, out iRow, out iCols);
                    List<PointEx> points = GetCtrlPoint(iRow, iCols);
                    iSum = iRow * iCols - 1;
                    // Queries the alternatives for this group: the same combo, with child_id set
                    // to the group's item.
                    bi_detailcsparam detailParam =new bi_detailcsparam(){softid=SysPara.softid,itemId=param.itemId,child_id=item.item_id};
                    bi_items_csdetails = new List<bi_item>();
                    bi_items_csdetails =GetDetailcsModels(detailParam);
                    int dHeight = 0;
                    // The label and the main item take two cells of the first strip row; Math.Max
                    // keeps at least one cell per row for alternatives.
                    int iPerRow = Math.Max(iCols - 2, 1);
                    // The strip is a single 85-pixel band when the alternatives fit beside the
                    // label and main item. Otherwise it is rows of 65 pixels plus 20. For example,
                    // 6 columns (4 per row) with 9 alternatives give 3 rows, and 3 * 65 + 20 =
                    // 215.
                    if (bi_items_csdetails.Count < iCols - 2)
                    {
                        dHeight = 80 + itemGap;
                    }
                    else
                    {
                        if (bi_items_csdetails.Count % iPerRow == 0)
                        {
                            dHeight = bi_items_csdetails.Count / iPerRow * (60 + itemGap) + 20;
                        }
                        else
                            dHeight = (bi_items_csdetails.Count / iPerRow + 1) * (60 + itemGap) + 20;
                    }
                    panelLine.Size = new System.Drawing.Size(pnlTastecsDetail.Width, dHeight);
                    // The label counts the main item plus its alternatives; for example, 3
                    // alternatives show "4 选 1".
                    string len=(bi_items_csdetails.Count+1).ToString()+" 选 1";
                    userItemFood = new UserItemFood(UserItemFood.Style.标签, new bi_item() { item_id = itemId, item_name =len});
                    // The label is disabled and has no click handler, so only real items raise
                    // ItemDetailChange.
                    userItemFood.Enabled = false;
                    userItemFood.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                    userItemFood.item_qty = 1;
                    userItemFood.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                    userItemFood.Location = new System.Drawing.Point(points[iIndex].x, points[iIndex].y);
                    panelLine.Controls.Add(userItemFood);
                    iIndex++;
                    // Setting main_id and child_id on the group's item lets a click subscriber
                    // tell which combo and group the tile belongs to. This changes the object
                    // returned by GetcsModels.
                    item.main_id = main_id;
                    item.child_id = item.item_id;
                    userItemFood = new UserItemFood(UserItemFood.Style.直线, item);
                    userItemFood.Click += new EventHandler(DoItemDetailClick);
                    userItemFood.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                    userItemFood.item_qty = 1;
                    // Only the group's main item is shown checked.
                    userItemFood.Checked = true;
                    userItemFood.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                    userItemFood.Location = new System.Drawing.Point(points[iIndex].x, points[iIndex].y);
                    panelLine.Controls.Add(userItemFood);
                    iIndex++;

                    for (int i = 0; i < bi_items_csdetails.Count; i++)
                    {
                        // Column 0 belongs to the label. When a row wraps, its first cell is
                        // skipped so alternatives continue under the main item; for example, with
                        // 6 columns, index 6 becomes 7.
                        if (iIndex % iCols == 0)
                        {
                            iIndex++;
                        }
                        bi_item bi_itemcs = bi_items_csdetails[i];
                        bi_itemcs.child_id = item.item_id;
                        bi_itemcs.main_id = main_id;
                        userItemFood = new UserItemFood(UserItemFood.Style.直线, bi_itemcs);
                        userItemFood.Click += new EventHandler(DoItemDetailClick);
                        userItemFood.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                        // Alternatives show their stored quantity, while the main item always
                        // shows 1.
                        userItemFood.item_qty = bi_itemcs.item_qty;
                        userItemFood.ButtonGotColor = System.Drawing.Color.FromArgb(204, 187, 184);
                        // points holds rows times columns entries. A group that needs more cells
                        // than that makes this index throw, and the catch logs it.
                        userItemFood.Location = new System.Drawing.Point(points[iIndex].x, points[iIndex].y);
                        panelLine.Controls.Add(userItemFood);
                        iIndex++;
                    }
                    itemId++;
                    // Reset for each group because each strip places its tiles from its own
                    // top-left corner.
                    iIndex = 0;
                    pnlTastecsDetail.Controls.Add(panelLine);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }
        /// <summary>
        /// 组合验证
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="childId"></param>
        /// <returns></returns>
        public bool EstimateItemcs(int itemId, int childId)
        {
            // Passes the check to the data layer, adding the current softid.
            return itemDetail.EstimateItemcs(SysPara.softid, itemId, childId);
        }
        /// <summary>
        /// 菜色组合详细验证
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="childId"></param>
        /// <param name="chgId"></param>
        /// <returns></returns>
        public bool EstimateItemcsdetail(int itemId, int childId,int chgId)
        {
            // A negative chgId returns false without querying.
            if (chgId > -1)
            {
                return itemDetail.EstimateItemcsdetail(SysPara.softid, itemId, childId, chgId);
            }
            else
                return false;
        }
        /// <summary>
        /// 获取菜色集合
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public List<bi_item> GetcsModels(bi_detailcsparam param)
        {
            return itemDetail.GetItemcs(param);
        }
        /// <summary>
        /// 获取商品套餐子菜集合
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public List<bi_item> GetDetailcsModels(bi_detailcsparam param)
        {
            return itemDetail.GetItemcsdetail(param);
        }
        /// <summary>
        /// 获取商品套餐子菜集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_item> GetDetailcsModelsNew(bi_detailcsparam param)
        {
            List<bi_item> item=itemDetail.GetItemcsdetailNew(param);
            for (int i = 0; item.Count > i; i++)
            {
                // Every alternative is priced as the base unit before the branch price lookup.
                item[i].unit_type = "A";
                SalePriceRet salePrice = BizPrice.GetbranchPrice(item[i], "AS");
                // The branch price replaces sale_prc only when the lookup reports success;
                // otherwise the loaded price stays.
                if (salePrice.bResult)
                    item[i].sale_prc = Utils.ToDecimal(salePrice.Price);
            }
            return item;
        }
        /// <summary>
        /// 根据选择区确定构件大小
        /// </summary>
        /// <param name="pnlItemDetail"></param>
        /// <param name="iRow"></param>
        /// <param name="iCols"></param>
        void GetItemAddNum(Panel pnlItemDetail, out int iRow, out int iCols)
        {
            // The size fields are reset to fixed bounds on every call, so layouts use a width of
            // 100 to 150 and a height of 60 to 80, not the field initializers.
            iRow = iCols = 0;
            int iYu = 0;
            iItemWeight = 100;
            iItemWeightMax = 150;
            iItemWeightMin = 100;
            iItemHeight = 60;
            iItemHeightMax = 80;
            iItemHeightMin = 60;
            // For the width, 15 pixels are held back and each tile is followed by a 5-pixel gap.
            // The column count moves by one when the resulting width falls outside the bounds. For
            // example, a panel width of 535 leaves 520; 5 columns of 99 is below 100, so it drops
            // to 4 columns of (520 - 20) / 4 = 125.
            iYu = (pnlItemDetail.Width - 15) % iItemWeight;
            if (iYu == 0)
            {
                // On an exact fit the gaps still come out of the width; for example, 515 leaves
                // 500, giving 5 columns of (500 - 25) / 5 = 95.
                iCols = (pnlItemDetail.Width - 15) / iItemWeight;
                if (iCols > 0)
                    iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / iCols;
            }
            else
            {
                iCols = (pnlItemDetail.Width - 15) / iItemWeight;
                iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / iCols;
                if (iItemWeight < iItemWeightMin)
                {
                    iCols = iCols - 1;
                    iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / iCols;
                }
                else if (iItemWeight > iItemWeightMax)
                {
                    iCols = iCols + 1;
                    iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / iCols;
                }
                else
                {
                    iItemWeight = (pnlItemDetail.Width - 15 - iCols * itemGap) / iCols;
                }
            }
            // The height uses the full panel height with no margin and the same steps. For
            // example, 330 gives 5 rows of (330 - 25) / 5 = 61, which is inside the 60 to 80
            // bounds.
            iYu = pnlItemDetail.Height % iItemHeight;
            if (iYu == 0)
            {
                iRow = pnlItemDetail.Height / iItemHeight;
                if (iRow > 0)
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
        int SumPage(int sum, int pageSize)
        {
            // This is ceiling division: 45 items at 19 per page make 2 full pages plus a
            // remainder, so 3 pages. A pageSize of 0 throws.
            int iPage = 0;
            if (sum % pageSize == 0)
                iPage = sum / pageSize;
            else
                iPage = sum / pageSize + 1;
            return iPage;
        }
        /// <summary>
        /// 获取添加菜色的坐标点
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cols">列</param>
        /// <returns></returns>
        List<PointEx> GetCtrlPoint(int row, int cols)
        {
            List<PointEx> points = new List<PointEx>();
            int iX = 0, iY = 0;
            PointEx point;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    // Points run in row-major order, each offset by the gap from the panel edge
                    // and from the previous tile. With a width of 125, height of 61 and gap of 5,
                    // the second column is at x 135 and the second row at y 71.
                    point = new PointEx(itemGap + iX, itemGap + iY, false);
                    iX = iX + iItemWeight + itemGap;
                    points.Add(point);
                }
                iX = 0;
                iY = iY + iItemHeight + itemGap;
            }
            return points;
        }
        /// <summary>
        /// 添加翻页按钮
        /// </summary>
        /// <param name="pnlItemDetail"></param>
        /// <param name="currPage"></param>
        /// <param name="sizePage"></param>
        /// <param name="pint"></param>
        void AddPageBtn(Panel pnlItemDetail, int currPage, int sizePage, PointEx pint)
        {
            try
            {
                UserPage userPage = new UserPage();
                // Subscribes whatever delegates the NextPage and PrePage fields hold now;
                // assigning those fields later does not reach pagers that already exist.
                userPage.NextPage += NextPage;
                userPage.PrePage += PrePage;
                // The pager is sized like a grid tile, so GetItemAddNum must already have set the
                // fields.
                userPage.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                userPage.curPage = currPage;
                userPage.sizePage = sizePage;
                userPage.Location = new System.Drawing.Point(pint.x, pint.y);
                pnlItemDetail.Controls.Add(userPage);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 获取套餐的菜色
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="entreeOther"></param>
        /// <returns></returns>
        public List<string> GetEntreeModels(int softid,out List<string> entreeOther)
        {
            string strEntree = string.Empty;
            List<string> entrees = new List<string>();
            entreeOther = new List<string>();
            List<bi_item> items = itemDetail.GetEntreeItem(softid);
            foreach (bi_item item in items)
            {
                // Counts this entree's combo rows. An entree with 100 or more is reported in
                // entreeOther and left out of the result.
                int itemCount = itemDetail.GetItemcs(softid, item.item_id);
                if (itemCount >= 100)
                {
                    entreeOther.Add("货号" + item.item_subno + " " + item.item_name + "商品 套餐主菜的默认数量已超过最大限制数，每种商品套餐主菜的默认数量最大为99种");
                    continue;
                }
                // Builds a fixed-width record: a 6-digit zero-padded id, the name fitted to 20 by
                // Print.GetOrderDishesText, a 2-digit count, and the price right-aligned in 9. For
                // example, id 42, count 3 and a price whose text is 25.50 give 000042, the name,
                // 03, then four spaces before 25.50.
                strEntree = item.item_id.ToString().PadLeft(6, '0');
                    strEntree+= Print.GetOrderDishesText(item.item_name, 20);
                    strEntree+=itemCount.ToString().PadLeft(2,'0');
                    strEntree += item.sale_prc.ToString().PadLeft(9, ' ');
                    entrees.Add(strEntree);
            }
            return entrees;
        }
        /// <summary>
        /// 获取套餐的菜色
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="csOther"></param>
        /// <returns></returns>
        public List<string> GetcsModels(int softid, out List<string> csOther)
        {
            
            string strCs = string.Empty;
            List<string> cs = new List<string>();
            csOther = new List<string>();
            // Numbering restarts whenever item_id changes, so rows of one combo must arrive
            // consecutively to be numbered as one group.
            List<bi_item> items = itemDetail.GetItemcsList(softid);
            int itemNum = 1;
            int itemId = 1;
            foreach (bi_item item in items)
            {
                // Picks up the first combo's id. With an empty list the loop never runs, so
                // items[0] is never read.
                if (items[0].item_id == item.item_id)
                {
                    itemId = item.item_id;
                }
                if (item.item_id != itemId)
                {
                    itemNum = 1;
                    itemId = item.item_id;
                }
                string strItemNum = string.Empty;
                // The position within the combo is two digits: 1 to 9 become 01 to 09, and 10 to
                // 99 are used as they are.
                if (itemNum < 10)
                {
                    strItemNum = itemNum.ToString().PadLeft(2, '0');
                }
                else if (itemNum < 100)
                {
                    strItemNum = itemNum.ToString();
                }
                else
                {
                    // From the 100th row on, rows are skipped. The counter still advances, so the
                    // over-limit message is added only once, when it reaches 101.
                    itemNum++;
                    if (itemNum == 101)
                    {
                        bi_item items_ = new BizItemInfo().GetItemInfo(item.item_id.ToString());
                        csOther.Add("货号" + items_.item_subno + " " + items_.item_name + "商品 套餐主菜的默认数量已超过最大限制数，每种商品套餐主菜的默认数量最大为99种");
                    }
                    continue;
                }
                strCs = item.item_id.ToString().PadLeft(6, '0');
                // The main row fills the child slot with 00, so 03 becomes 0300, while detail rows
                // put their own number there, as in 0302.
                strCs += strItemNum.PadRight(4, '0');
                strCs += item.child_id.ToString().PadLeft(6, '0');
                strCs += Print.GetOrderDishesText(item.item_name,20);
                strCs += Utils.ToIntEx(item.item_qty).ToString().PadRight(4, ' ');
                // Main rows always carry a price of 0.00 right-aligned in 9.
                string dprice = "0.00";
                strCs += dprice.PadLeft(9, ' ');
                strCs += Print.GetOrderDishesText(item.unit_no, 4);
                cs.Add(strCs);

                // Fetches the detail rows for this main item; a null or empty result means none
                // are written.
                List<bi_item> csdetails = itemDetail.GetItemcsdetailList(softid, item.item_id, item.child_id);
                if (csdetails != null && csdetails.Count > 0)
                {
                    int childNum = 1;
                    foreach (bi_item csdetail in csdetails)
                    {
                        string strChildNum = string.Empty;
                        // Child positions use the same 01 to 99 scheme and the same once-only
                        // message at 101.
                        if (childNum < 10)
                        {
                            strChildNum = childNum.ToString().PadLeft(2, '0');
                        }
                        else if (childNum < 100)
                        {
                            strChildNum = childNum.ToString();
                        }
                        else
                        {
                            childNum++;
                            if (childNum == 101)
                            {
                                bi_item item_ = new BizItemInfo().GetItemInfo(csdetail.item_id.ToString());
                                csOther.Add("货号" + item_.item_subno + " " + item_.item_name + "商品 套餐的子菜已超过最大限制数，每种商品套餐子菜数量最大为99种");
                            }
                            continue;
                        }
                        strCs = item.item_id.ToString().PadLeft(6, '0');
                        strCs += strItemNum + strChildNum;
                        strCs += csdetail.item_id.ToString().PadLeft(6, '0');
                        strCs += Print.GetOrderDishesText(csdetail.item_name, 20);
                        strCs += Utils.ToIntEx(csdetail.item_qty).ToString().PadRight(4, '0');
                        strCs += csdetail.sale_prc.ToString().PadLeft(9, ' ');
                        strCs += Print.GetOrderDishesText(csdetail.unit_no, 4);
                        cs.Add(strCs);
                        childNum++;
                    }
                }
                // The position advances only for rows that were written, because skipped rows
                // leave through continue.
                ++itemNum;
            }
            return cs;
        }
    }
}
