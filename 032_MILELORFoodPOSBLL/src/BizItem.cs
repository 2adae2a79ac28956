/*
 * Builds grids of tile controls inside a WinForms Panel and fills them with pages of dish or
 * delivery records, and also runs item queries, row-height sums, scrolling and picture download
 * for the point-of-sale screen. An init method (InitItem, DeliveryInitItem or SnackInitItem) must
 * run first: it creates hidden UserItem tiles for every cell but the last and puts a UserPage
 * pager in that last cell. A bind method then queries the cloud proxy or the local proxy, as
 * SysParam.IsCloudModel selects, hides all tiles through ClearItem and walks panel.Controls in
 * order to fill and show the first tiles. Tile clicks, double-clicks and pager turns are passed on
 * through the ItemClick, ItemDoubleClick and ItemPage events. Picture downloads from any thread
 * share one static write lock, and the image is always set on the PictureBox's own UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System.IO;
using MILELOR.Food.Model.SrvModel;
using System.Runtime;
using System.Net;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 商品相关业务处理类
    /// </summary>
    public class BizItem
    {
        /// <summary>
        /// Total display row count last worked out by GetRow; every GetRow call overwrites it. In
        /// DeliveryInitItem a parameter with the same name hides it.
        /// </summary>
        private int iRow = 1;//记录菜品区域有几行
        /// <summary>
        /// Raised by desk_DoubleClick, which InitItem and SnackInitItem attach to each tile's
        /// DoubleClick, so the sender is the tile that was double-clicked.
        /// </summary>
        public event Action<object, EventArgs> ItemDoubleClick;
        void desk_DoubleClick(object sender, EventArgs e)
        {
            // With no subscriber the double-click is dropped.
            if (ItemDoubleClick != null)
                ItemDoubleClick(sender, e);
        }
        public BizItem()
        {
        }
        /// <summary>
        /// The init methods wrap this event's current delegate in a new EventHandler for each tile,
        /// so handlers must be attached before the init call. Handlers added later are not reached
        /// by tiles that already exist.
        /// </summary>
        public event Action<object, EventArgs> ItemClick;
        /// <summary>
        /// Receives the page number sent by UserPage.NextPage. It is captured at init time in the
        /// same way as ItemClick, so subscribe before calling an init method.
        /// </summary>
        public event Action<int> ItemPage;
        #region 商品list初始化

        /// <summary>
        /// Lays out an iRow by iCol grid of delivery-style tiles. BizControlEx.GetCtrlPoint
        /// supplies the cell positions, every position but the last gets a hidden UserItem, and the
        /// last gets the pager. An empty point list makes points[points.Count - 1] throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void DeliveryInitItem(Panel panelInfo, int iRow, int iCol)
        {
            int deskLeft = 5;//记录快速菜区域距左边的距离
            // Cell size is the panel size split evenly with a 5 px gap. For example, a width of
            // 605 with 6 columns gives (605 - 5) / 6 - 5 = 95 px per tile.
            int deskWidth = (panelInfo.Width - deskLeft) / iCol - deskLeft;//记录快速菜区域宽
            int deskHeight = (panelInfo.Height - deskLeft) / iRow - deskLeft;//记录快速菜区域高
            BizControlEx bizEx = new BizControlEx(deskLeft, deskHeight, deskWidth);
            List<PointEx> points = bizEx.GetCtrlPoint(panelInfo.Width, panelInfo.Height, iRow, iCol);
            // Stops one short so the final cell is kept for the pager.
            for (int i = 0; i < points.Count - 1; i++)
            {
                UserItem objUCtrlItemShow = new UserItem(UserItem.Style.DeliveryInfo);
                // Tiles stay hidden until BindItem fills them, so cells with no record show
                // nothing.
                objUCtrlItemShow.Visible = false;
                objUCtrlItemShow.Width = deskWidth;
                objUCtrlItemShow.BackImage = null;
                objUCtrlItemShow.Height = deskHeight;
                objUCtrlItemShow.Location = new Point(points[i].x, points[i].y);
                objUCtrlItemShow.BackColor = Color.FromArgb(223, 223, 223);
                objUCtrlItemShow.BorderColor = Color.FromArgb(248, 123, 54);
                // Clicks are forwarded straight to ItemClick's subscribers, with the tile as
                // sender.
                objUCtrlItemShow.Click += new EventHandler(ItemClick);
                // Controls.Add must run on the panel's UI thread. When called from another thread,
                // Invoke runs the add there and waits until it finishes.
                if (panelInfo.InvokeRequired)
                    panelInfo.Invoke(new ThreadStart(delegate
                    {
                        panelInfo.Controls.Add(objUCtrlItemShow);
                    }));
                else
                    panelInfo.Controls.Add(objUCtrlItemShow);
            }
            // The pager is the same size as a tile and sits in the last cell. It is added after
            // all tiles, so it comes last in panel.Controls.
            UserPage userPage = new UserPage();
            userPage.Width = deskWidth;
            userPage.Height = deskHeight;
            userPage.BackColor = Color.FromArgb(210, 223, 242);
            userPage.Location = new Point(points[points.Count - 1].x, points[points.Count - 1].y);
            // A page turn on the pager reaches ItemPage's subscribers with the new page number.
            userPage.NextPage += new Action<int>(ItemPage);
            if (panelInfo.InvokeRequired)
                panelInfo.Invoke(new ThreadStart(delegate
                {
                    panelInfo.Controls.Add(userPage);
                }));
            else
                panelInfo.Controls.Add(userPage);
        }

        /// <summary>
        /// 绑定外卖数据
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="listWSParams"></param>
        public void DeliveryBindItemInfo(Panel panel, List<Model.DeliveryModel.pos_wsparam> listWSParams,int ipageSize, int iPageIndex, int Row, int Col)
        {
            // ClearItem runs on the calling thread, and only the fill step is marshalled to the UI
            // thread. Control.Invoke passes exceptions back to the caller, so any failure in
            // either step ends in the catch below.
            try
            {
                // Hides every tile first, so tiles past the end of a shorter list stay hidden
                // after binding.
                ClearItem(panel);
                if (panel.InvokeRequired)
                    panel.Invoke(new ThreadStart(delegate
                    {
                        BindItem(panel, listWSParams, ipageSize, iPageIndex, Row, Col);
                    }));
                else
                    BindItem(panel, listWSParams,  ipageSize, iPageIndex, Row, Col);
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller gets no signal that binding
                // failed.
                Log.WriteLog(typeof(BizDesk), ex);
            }
        }
        /// <summary>
        /// 绑定外卖数据到控件
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="listWSParams"></param>
        /// <param name="iPageSize"></param>
        /// <param name="iPageIndex"></param>
        /// <param name="Row"></param>
        /// <param name="Col"></param>
        private void BindItem(Panel panel, List<Model.DeliveryModel.pos_wsparam> listWSParams,  int iPageSize, int iPageIndex, int Row, int Col)
        {
            // Relies on panel.Controls keeping the order set by the init method. The i-th UserItem
            // gets the i-th record, and the UserPage, added last, is reached after all tiles.
            int i = 0;
            GetRow();
            foreach (Control item in panel.Controls)
            {
                if (item is UserItem)
                {
                    // Uses continue rather than break so the loop still reaches the pager at the
                    // end of Controls.
                    if (i >= listWSParams.Count)
                        continue;
                    item.Visible = true;
                    (item as UserItem).DeliveryParam = listWSParams[i];
                    // The record's Type is stored in Tag so handlers can read it from the clicked
                    // tile.
                    item.Tag = listWSParams[i].Type;
                    item.BackColor = Color.FromArgb(223, 223, 223);
                    // The first filled tile starts selected. ClearItem has already unchecked all
                    // the others.
                    if (i == 0)
                        (item as UserItem).Checked = true;
                    i++;
                }
                else if (item is UserPage)
                {
                    (item as UserPage).curPage = iPageIndex;
                    // Page count is the ceiling of the total record count over tiles per page (Row
                    // * Col - 1, one cell being the pager). For example, Row 3 and Col 4 give 11
                    // per page, and 23 records give 23 / 11 = 2, plus 1 for the remainder, so 3
                    // pages. A 1 by 1 grid divides by zero.
                    if (iPageSize % (Row * Col - 1) == 0)
                        (item as UserPage).sizePage = (iPageSize / (Row * Col - 1));
                    else
                        (item as UserPage).sizePage = (iPageSize / (Row * Col - 1)) + 1;
                }
            }
        }
        #endregion

        /// <summary>
        /// 绑定搜索菜品
        /// </summary>
        /// <param name="panel">显示容器</param>
        /// <param name="clsNo">菜品分类编码</param>
        /// <param name="iPageIndex">页数</param>
        /// <param name="isItemNothing"></param>
        /// <param name="prc_type"></param>
        public void BindSearchItemInfo(Panel panel, string clsNo,string sKey, int iPageIndex, string cls_falg, bool isItemNothing, bi_deskroom_typeParam prc_type = null)
        {
            // Searches dishes by name key (sKey) instead of by class. It then keeps one page of
            // the result and binds it through the bi_itemParam overload of BindItem.
            PageQueryResult<bi_itemParam> list = null;
            try
            {
                ClearItem(panel);//隐藏控件
                var param = new bi_itemParam();
                param.iPageIndex = iPageIndex;
                param.item_name =sKey;
                param.item_id = -1;
                // Page size equals the number of item tiles InitItem creates: configured rows
                // times columns, minus the pager cell.
                param.iPageSize = PosConfig.PosInstance.itemSetup.iRow * PosConfig.PosInstance.itemSetup.iCol-1;
                //2016-05-13测试无菜品类型显示发现，页面显示的不对，改一下显示行列
                if (isItemNothing)
                {
                    // 35 is the tile count of the 6 by 6 grid that InitItem and BindItem use when
                    // isItemNothing is set (36 cells minus the pager).
                    param.iPageSize = 5 * 7;
                }
                param.softid = SysParam.softId;
                param.pos_menu = SysParam.NewPosMenu;//pos_menu
                param.bizType = BizType.type_itemQuery;
                if (SysParam.IsCloudModel)//云端版
                {
                    // The cloud build sends the query through AliSrvProxy and the local build
                    // through PosProxy. Both use the same query code and parameter object.
                    list = AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param);
                }
                else
                {
                    list = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param);
                }
                // The result's iPageSize is used as the total record count. At zero nothing is
                // bound and the tiles stay hidden from ClearItem. A null result throws
                // NullReferenceException, which the catch logs.
                if (list.iPageSize > 0)
                {
                    // Slices the wanted page on the client. For example, page 3 with 11 tiles per
                    // page skips 22 records and takes the next 11.
                    list.LstResult = list.LstResult.Skip((iPageIndex - 1) * param.iPageSize).Take(param.iPageSize).ToList();
                    if (panel.InvokeRequired)
                        panel.Invoke(new ThreadStart(delegate
                        {
                            // The total count goes to BindItem so the pager can work out how many
                            // pages exist.
                            BindItem(panel,  list.LstResult, list.iPageSize, cls_falg, clsNo,  iPageIndex, isItemNothing, prc_type);
                        }));
                    else
                        BindItem(panel,  list.LstResult, list.iPageSize, cls_falg, clsNo, iPageIndex, isItemNothing, prc_type);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDesk), ex);
            }

        }

        /// <summary>
        /// 绑定菜品
        /// </summary>
        /// <param name="panel">显示容器</param>
        /// <param name="clsNo">菜品分类编码</param>
        /// <param name="iPageIndex">页数</param>
        /// <param name="isItemNothing"></param>
        /// <param name="prc_type"></param>
        /// <param name="cls_falg">0:菜品类型单击查询,1:搜索菜品</param>
        public void BindItemInfo(Panel panel, string clsNo, string sKey, int iPageIndex, string cls_falg, bool isItemNothing, bi_deskroom_typeParam prc_type = null)
        {
            // Same flow as BindSearchItemInfo, but filtered by class number. In the cloud build it
            // uses BizItemInfo.GetPageLst, and when LocalConfig.ShowBigFood is on it adds a
            // big-unit copy of each item that has a big barcode before paging.
            PageQueryResult<bi_itemParam> list = null;
            try
            {
                ClearItem(panel);//隐藏控件
                var param = new bi_itemParam();
                param.iPageIndex = iPageIndex;
                param.cls_no = clsNo;
                param.item_id = -1;
                param.iPageSize = PosConfig.PosInstance.itemSetup.iRow * PosConfig.PosInstance.itemSetup.iCol - 1;
                if (isItemNothing)
                {
                    // Same 35-tile page used for the 6 by 6 grid of the isItemNothing layout.
                    param.iPageSize = 35;
                }
                param.softid = SysParam.softId;
                param.pos_menu = SysParam.NewPosMenu;//pos_menu
                param.bizType = BizType.type_itemQuery;            //商品查询
                if (SysParam.IsCloudModel)//云端版
                {
                    list = BizItemInfo.GetPageLst(param);
                }
                else
                {
                    list = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param);
                }
                if (list.iPageSize > 0)
                {
                    List<bi_itemParam> lst = new List<bi_itemParam>();
                    if (LocalConfig.ShowBigFood)
                    {
                        // Only items with a non-blank big barcode get a big-unit copy. A
                        // whitespace-only barcode fails the Trim test.
                        var b = list.LstResult.FindAll(p => !string.IsNullOrEmpty(p.big_barcode) && p.big_barcode.Trim() != "");
                        if (b?.Count > 0)
                        {
                            // The loop walks the separate list FindAll returned, so adding copies
                            // to list.LstResult inside it does not disturb the enumeration.
                            foreach (var item in b)
                            {
                                // Utils.CopyValue makes the new record; a null result is skipped.
                                var lstItem = Utils.CopyValue<bi_itemParam, bi_itemParam>(item);
                                if (lstItem != null)
                                {
                                    lstItem.unitType = UnitType.big;
                                    lstItem.unit_type = "B";
                                    // Every price is scaled by the unit factor. For example, a
                                    // sale_prc of 2.5 with unit_factor 12 gives 30 for the big
                                    // unit. A null price or factor makes .Value throw
                                    // InvalidOperationException, the outer catch logs it, and
                                    // nothing is bound.
                                    lstItem.big_saleprc = lstItem.sale_prc.Value * lstItem.unit_factor.Value;
                                    lstItem.sale_prc = lstItem.sale_prc.Value * lstItem.unit_factor.Value;
                                    // The original price of the copy becomes the scaled sale
                                    // price, not the unscaled one.
                                    lstItem.org_prc = lstItem.sale_prc;
                                    lstItem.house_prc = lstItem.house_prc.Value * lstItem.unit_factor.Value;
                                    lstItem.viphouse_prc = lstItem.viphouse_prc.Value * lstItem.unit_factor.Value;
                                    lstItem.vipdesk_prc = lstItem.vipdesk_prc.Value * lstItem.unit_factor.Value;
                                    list.LstResult.Add(lstItem);
                                    // Raises the total count for each added copy, so the pager
                                    // counts the extra tiles.
                                    list.iPageSize++;
                                }
                            }
                            // The copy keeps its source's item_id and item_sort. LINQ OrderBy is a
                            // stable sort, so each big-unit copy lands right after its unit
                            // record.
                            list.LstResult = list.LstResult.OrderBy(p => p.item_id).ThenBy(p => p.item_sort).ToList();
                        }
                    }
                    // Paging is applied after the copies are added, so a unit record and its big
                    // copy can fall on different pages.
                    list.LstResult = list.LstResult.Skip((iPageIndex - 1) * param.iPageSize).Take(param.iPageSize).ToList();
                    if (panel.InvokeRequired)
                        panel.Invoke(new ThreadStart(delegate
                        {
                            BindItem(panel, list.LstResult, list.iPageSize, cls_falg, clsNo,  iPageIndex, isItemNothing, prc_type);
                        }));
                    else
                        BindItem(panel,  list.LstResult, list.iPageSize, cls_falg, clsNo, iPageIndex, isItemNothing, prc_type);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDesk), ex);
            }

        }

        /// <summary>
        /// Adds up the display rows: the configured item rows, plus 1 when sizes are shown, plus 2
        /// when tastes are shown, plus 1 for the 店开台 and 店快餐 trades. For example, 4 item rows with
        /// sizes, tastes and 店开台 give 4 + 1 + 2 + 1 = 8. GetRowHeight's older layout divides the
        /// panel height by this number.
        /// </summary>
        private int GetRow()
        {
            iRow = PosConfig.PosInstance.itemSetup.iRow;
            if (PosConfig.PosInstance.itemSetup.isSize)
                iRow++;//加了菜品规格时，显示行数增加一行;2016-01-25修改
            if (PosConfig.PosInstance.itemSetup.isTaste)
                iRow += 2;//记录口味所占的行数
            if (PosConfig.PosInstance.deskSetup.posTrade == PosTrade.店开台 || PosConfig.PosInstance.deskSetup.posTrade == PosTrade.店快餐)
                iRow += 1;
            return iRow;
        }
        /// <summary>
        /// 计算每行的高度
        /// </summary>
        public int GetRowHeight(Panel panel, System.Windows.Forms.Control uCtrlQuickPay1, string type)
        {
            // Returns the pixel height of one area ("sale", "taste" or "size"). Any other type, or
            // a taste area that is switched off, gives 0.
            int iHeight = 0;
            if (PosConfig.PosInstance.itemSetup.NewUI)
            {
                // New layout: as many rows as fit at 75 px plus a 3 px gap, with the height then
                // shared equally between them.
                int cellPad = 3;
                int rowCount = 1;
                if (SysParam.Trade == PosTrade.店开台)
                {
                    // In the 店开台 trade the quick-pay control's height comes off the panel first. A
                    // usable height under 78 px gives rowCount 0, and the decimal division below
                    // then throws DivideByZeroException, which is not caught here.
                    rowCount = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panel.Height - uCtrlQuickPay1.Height) / (75 + cellPad)));
                    iHeight = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panel.Height - uCtrlQuickPay1.Height) / (rowCount)));
                }
                else
                {
                    // For example, an 800 px panel gives floor(800 / 78) = 10 rows of floor(800 /
                    // 10) = 80 px.
                    rowCount = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panel.Height) / (75 + cellPad)));
                    iHeight = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(panel.Height) / (rowCount)));
                }
                // Taste rows (2) and the size row (1) are taken from the rows left for dishes. In
                // the 800 px example with both shown, 10 - 3 = 7 rows remain.
                if (PosConfig.PosInstance.itemSetup.isTaste)
                {
                    rowCount = rowCount - 2;
                }
                if (PosConfig.PosInstance.itemSetup.isSize)
                {
                    rowCount = rowCount - 1;
                }
                switch (type)
                {
                    case "sale":
                        // The dish area spans all remaining rows: 7 * 80 = 560 px in the example.
                        // The taste area would be 160 and the size area 80.
                        return (rowCount) * iHeight;
                    case "taste":
                        if (PosConfig.PosInstance.itemSetup.isTaste)
                            return iHeight * 2;
                        break;
                    case "size":
                        if (PosConfig.PosInstance.itemSetup.isSize)
                            return iHeight;
                        else
                            return 0;
                    default:
                        break;
                }
                return 0;
            }
            else
            {
                // Older layout: the height is split over every row GetRow counts, and the dish
                // area gets the configured item rows. For example, a 640 px panel with 8 total
                // rows and 4 item rows gives 80 px per row and 320 for "sale". Integer division
                // drops the remainder.
                if (SysParam.Trade == PosTrade.店开台)
                    iHeight = (panel.Height - uCtrlQuickPay1.Height) / GetRow();
                else
                    iHeight = panel.Height / GetRow();
                switch (type)
                {
                    case "sale":
                        return (iHeight * PosConfig.PosInstance.itemSetup.iRow);
                    case "taste":
                        if (PosConfig.PosInstance.itemSetup.isTaste)
                            return iHeight * 2;
                        break;
                    case "size":
                        if (PosConfig.PosInstance.itemSetup.isSize)
                            return iHeight;
                        else
                            return 0;
                    default:
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// 清空商品信息
        /// </summary>
        private void ClearItem(Panel panel)
        {
            // Resets each tile (hidden, unchecked, no DeskInfo) ahead of a new bind. The UserPage
            // is left alone, so the pager stays visible. A tile's item data and background picture
            // are not cleared here.
            foreach (Control item in panel.Controls)
            {
                if (item is UserItem)
                {
                    item.Visible = false;
                    (item as UserItem).Checked = false;
                    (item as UserItem).DeskInfo = null;
                }
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>    
        private void BindItem(Panel panel, List<bi_itemParam> queryLst, int ipageSize, string cls_falg, string clsNo, int iPageIndex, bool isItemNothing, bi_deskroom_typeParam param)
        {
            // Fills the dish tiles in Controls order from one page of records and sets the pager's
            // current page and page count. Each tile gets a price chosen by dining type, the item
            // record, integral and unit flags, and optionally a picture.
            int i = 0;
            GetRow();
            int row = PosConfig.PosInstance.itemSetup.iRow;
            int col = PosConfig.PosInstance.itemSetup.iCol;
            // Must match InitItem's 6 by 6 override, or the page count below would use a different
            // tile count from the grid on screen.
            if (isItemNothing)
            {
                row = 6;
                col = 6;
            }
            foreach (Control item in panel.Controls)
            {
                if (item is UserItem)
                {
                    if (i >= queryLst.Count)
                        continue;
                    item.Visible = true;
                    decimal prc = Utils.ToDecimal(queryLst[i].sale_prc);
                    // With no dining-type parameter, or a dr_flag other than "0" or "1", the sale
                    // price stands. For "0" the house price is used, and a zero house price falls
                    // back to the sale price: house 0 with sale 18 gives 18.
                    if (param != null)
                        switch (param.dr_flag)
                        {
                            case "0"://外卖
                                prc = Utils.ToDecimal(queryLst[i].house_prc);//取外卖价
                                if (prc == 0)
                                    prc = Utils.ToDecimal(queryLst[i].sale_prc);//没有外卖取售价
                                break;
                            case "1"://堂吃
                                prc = Utils.ToDecimal(queryLst[i].sale_prc);//取售价
                                break;
                            default:
                                break;
                        }
                    (item as UserItem).org_prc = (item as UserItem).sale_prc = prc;
                    (item as UserItem).itemInfo = queryLst[i];
                    (item as UserItem).itemInfo.is_integral = ((item as UserItem).itemInfo.integral_rate == 0 ? 0 : 1) == 0 ? false : true;
                    (item as UserItem).itemInfo.sale_prc = (item as UserItem).itemInfo.org_prc = prc;
                    // Turns the unit enum into its letter code: Unit becomes "A" and big becomes
                    // "B". Any other value keeps the unit_type the record already has.
                    if ((item as UserItem).itemInfo.unitType == UnitType.Unit)
                        (item as UserItem).itemInfo.unit_type = "A";
                    else if ((item as UserItem).itemInfo.unitType == UnitType.big)
                        (item as UserItem).itemInfo.unit_type = "B";
                    if (i == 0)
                        (item as UserItem).Checked = true;
                    i++;

                    (item as UserItem).ShowSubNo = LocalConfig.ShowSubNo;
                    (item as UserItem).ShowItemImage = LocalConfig.ShowItemPic;
                    // The picture is set only when pictures are on and the record has bytes.
                    // Otherwise the tile keeps whatever BackImage it already had.
                    if (LocalConfig.ShowItemPic &&  (item as UserItem).itemInfo?.picStream != null)
                    {
                        (item as UserItem).BackImage = ByteToImage((item as UserItem).itemInfo?.picStream);
                    }
                }
                else if (item is UserPage)
                {
                    (item as UserPage).curPage = iPageIndex;
                    // Same ceiling formula as the delivery binder. With the 6 by 6 grid there are
                    // 35 tiles per page, so 70 records give 2 pages and 71 give 3.
                    if (ipageSize % (row * col - 1) == 0)
                        (item as UserPage).sizePage = (ipageSize / (row * col - 1));
                    else
                        (item as UserPage).sizePage = (ipageSize / (row * col - 1)) + 1;
                }
            }
        }

        /// <summary>
        /// 菜单商品初始化
        /// </summary>
        /// <param name="panel"></param>
        public void InitItem(Panel panel, bool isItemNothing = false)
        {
            // Builds the dish grid that the bi_itemParam BindItem overload fills: the configured
            // rows and columns, or 6 by 6 when isItemNothing is set. Every cell but the last gets
            // a hidden dish tile wired for click and double-click, and the last gets the pager.
            int deskLeft = 5;//记录快速菜区域距左边的距离
            GetRow();
            int col = PosConfig.PosInstance.itemSetup.iCol;
            int row = PosConfig.PosInstance.itemSetup.iRow;
            if (isItemNothing)
            {
                row = 6;
                col = 6;
            }
            // Same sizing as the delivery grid. For example, a width of 905 with 6 columns gives
            // (905 - 5) / 6 - 5 = 145 px tiles.
            int deskWidth = (panel.Width - deskLeft) / col - deskLeft;//记录快速菜区域宽
            int deskHeight = (panel.Height - deskLeft) / row - deskLeft;//记录快速菜区域高
            BizControlEx bizEx = new BizControlEx(deskLeft, deskHeight, deskWidth);
            List<PointEx> points = bizEx.GetCtrlPoint(panel.Width, panel.Height, row, col);
            for (int i = 0; i < points.Count - 1; i++)
            {
                // Drawn as a dish (name, number, price, picture), what BindItem and the picture setting give the tile.
                UserItem objUCtrlItemShow = new UserItem(UserItem.Style.Item);
                objUCtrlItemShow.ShowSubNo = LocalConfig.ShowSubNo;
                objUCtrlItemShow.ShowItemImage = LocalConfig.ShowItemPic;
                // This runs before any data is bound, so it depends only on what a new UserItem
                // holds in itemInfo.
                if (LocalConfig.ShowItemPic && objUCtrlItemShow.itemInfo?.picStream != null)
                {
                    objUCtrlItemShow.BackImage = ByteToImage(objUCtrlItemShow.itemInfo.picStream);
                }
                else
                {
                    objUCtrlItemShow.BackImage = null;
                }
                objUCtrlItemShow.Visible = false;
                objUCtrlItemShow.Width = deskWidth;
                objUCtrlItemShow.Height = deskHeight;
                objUCtrlItemShow.Location = new Point(points[i].x, points[i].y);
                objUCtrlItemShow.BackColor = Color.FromArgb(223, 223, 223);
                objUCtrlItemShow.BorderColor = Color.FromArgb(248, 123, 54);
                objUCtrlItemShow.DoubleClick += new EventHandler(desk_DoubleClick);
                objUCtrlItemShow.Click += new EventHandler(ItemClick);
                if (panel.InvokeRequired)
                    panel.Invoke(new ThreadStart(delegate
                    {
                        panel.Controls.Add(objUCtrlItemShow);
                    }));
                else
                    panel.Controls.Add(objUCtrlItemShow);
            }
            UserPage userPage = new UserPage();
            userPage.Width = deskWidth;
            userPage.Height = deskHeight;
            userPage.BackColor = Color.FromArgb(223, 223, 223);
            userPage.Location = new Point(points[points.Count - 1].x, points[points.Count - 1].y);
            userPage.NextPage += new Action<int>(ItemPage);
            if (panel.InvokeRequired)
                panel.Invoke(new ThreadStart(delegate
                {
                    panel.Controls.Add(userPage);
                }));
            else
                panel.Controls.Add(userPage);
        }

        /// <summary>
        /// Makes a bitmap of the given size holding a WhiteSmoke rounded rectangle with 5 px
        /// corners.
        /// </summary>
        Image CreateImage(Size size)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(bitmap);
            Rectangle r = new Rectangle(0, 0, size.Width, size.Height);
            DrawBackground(g, r);
            return bitmap;
        }

        void DrawBackground(Graphics g, Rectangle r)
        {
            // Shrinks the rectangle by one pixel, because the last pixel column and row of a
            // bitmap are at Width - 1 and Height - 1. Without this, the right and bottom edges of
            // the path would fall outside the image.
            r.Width--;
            r.Height--;
            using (GraphicsPath path = RoundRect(r, 5, 5, 5, 5))
            {
                using (SolidBrush b = new SolidBrush(Color.WhiteSmoke))
                {
                    g.FillPath(b, path);
                }
            }
        }

        /// <summary>
        /// Builds a rounded-rectangle outline clockwise from the top-left corner, with corner sizes
        /// r1 (top-left), r2 (top-right), r3 (bottom-right) and r4 (bottom-left). Each corner is a
        /// Bézier curve whose first control point is the square corner itself. The last line ends
        /// at the start point, and FillPath closes the figure.
        /// </summary>
        GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float x = r.X;
            float y = r.Y;
            float width = r.Width;
            float height = r.Height;
            GraphicsPath path = new GraphicsPath();
            path.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            path.AddLine(x + r1, y, x + width - r2, y);
            path.AddBezier(x + width - r2, y, x + width, y, x + width, y + r2, x + width, y + r2);
            path.AddLine(x + width, y + r2, x + width, y + height - r3);
            path.AddBezier(x + width, y + height - r3, x + width, y + height, x + width - r3, y + height, x + width - r3, y + height);
            path.AddLine(x + width - r3, y + height, x + r4, y + height);
            path.AddBezier(x + r4, y + height, x, y + height, x, y + height - r4, x, y + height - r4);
            path.AddLine(x, y + height - r4, x, y + r1);
            return path;
        }

        /// <summary>
        /// 限时特价列表初始化
        /// </summary>
        /// <param name="panel"></param>
        public void SnackInitItem(Panel panel, Image img)
        {
            // Builds the special-offer grid with its own spacing: tile size comes from an even
            // split of the panel, and the leftover space is spread as equal gaps around the tiles.
            // Every tile and the pager use the supplied image as a stretched background.
            int deskLeft = 3;//记录快速菜区域距左边的距离
            int deskTop = 3;
            // For example, a width of 620 with 4 columns gives 620 / 4 - 3 = 152 px tiles.
            int deskWidth = Utils.ToIntEx(Convert.ToDecimal(panel.Width) / PosConfig.PosInstance.itemSetup.iCol - deskLeft);//记录快速菜区域宽
            int deskHeight = Utils.ToIntEx(Convert.ToDecimal(panel.Height) / PosConfig.PosInstance.itemSetup.iRow - deskTop);//记录快速菜区域高
            int col = PosConfig.PosInstance.itemSetup.iCol;//记录菜品区域有几列        
            int row = PosConfig.PosInstance.itemSetup.iRow;//记录菜品区域有几行
            int colCount = col * row;//设置菜品的个数
            // Gap is the 3 px margin plus an equal share of the unused width. In the 620 px
            // example, 4 * (152 + 3) = 620, so the gap is 3 + floor(0 / 5) = 3 and the columns
            // start at 3, 158, 313 and 468.
            int leftPad = deskLeft + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panel.Width) - (col * (deskWidth + deskLeft))) / (col + 1)));
            int topPad = deskTop + Utils.ToIntEx(Math.Floor((Convert.ToDecimal(panel.Height) - (row * (deskHeight + deskTop))) / (row + 1)));
            deskTop = topPad;
            // j counts cells and i is the 1-based column within the current row.
            for (int i = 1, j = 0; j < colCount; j++)
            {
                // The x position moves forward before the end check, so when the loop breaks,
                // deskLeft and deskTop already hold the last cell, which the pager then uses.
                if (i == 1)
                    deskLeft = leftPad;
                else
                    deskLeft = deskLeft + leftPad + deskWidth;
                // The final cell (j + 1 equal to rows times columns) is left for the pager.
                if (j + 1 == PosConfig.PosInstance.itemSetup.iCol * PosConfig.PosInstance.itemSetup.iRow)
                {
                    break;
                }
                // Drawn as a dish, as in InitItem.
                UserItem uItem = new UserItem(UserItem.Style.Item);
                uItem.ShowSubNo = LocalConfig.ShowSubNo;
                uItem.ShowItemImage = LocalConfig.ShowItemPic;
                if (LocalConfig.ShowItemPic && uItem.itemInfo?.picStream != null)
                {
                    uItem.BackImage = ByteToImage(uItem.itemInfo.picStream);
                }
                else
                    uItem.BackImage = null;

                uItem.Visible = false;
                uItem.Width = deskWidth;
                uItem.Height = deskHeight;
                uItem.Location = new Point(deskLeft, deskTop);
                uItem.BackColor = Color.WhiteSmoke;
                uItem.BackgroundImageLayout = ImageLayout.Stretch;
                uItem.BorderColor = Color.FromArgb(248, 123, 54);
                uItem.BackgroundImage = img;
                uItem.DoubleClick += new EventHandler(desk_DoubleClick);
                uItem.Click += new EventHandler(ItemClick);
                if (panel.InvokeRequired)
                    panel.Invoke(new ThreadStart(delegate
                    {
                        panel.Controls.Add(uItem);
                    }));
                else
                    panel.Controls.Add(uItem);
                i++;
                // After the last column, x restarts at the first gap on the next call and y drops
                // by one tile height plus the gap.
                if (i > col)
                {
                    deskTop = deskTop + topPad + deskHeight;
                    i = 1;
                }
            }
            UserPage userPage = new UserPage();
            userPage.Width = deskWidth;
            userPage.Height = deskHeight;
            userPage.BackColor = Color.WhiteSmoke;
            userPage.BackgroundImage = img;
            userPage.BackgroundImageLayout = ImageLayout.Stretch;
            userPage.Location = new Point(deskLeft, deskTop);
            userPage.NextPage += new Action<int>(ItemPage);
            if (panel.InvokeRequired)
                panel.Invoke(new ThreadStart(delegate
                {
                    panel.Controls.Add(userPage);
                }));
            else
                panel.Controls.Add(userPage);
        }

        /// <summary>
        /// byte转图像
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        Image ByteToImage(byte[] bytes)
        {
            // Decodes picture bytes into a Bitmap. It copies the decoded image so the result no
            // longer needs the MemoryStream, which GDI+ would otherwise need kept open for the
            // bitmap's lifetime. Null or undecodable bytes are logged and give null.
            Image images = null;
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream(bytes);
                Bitmap target;
                using (Bitmap src = new Bitmap(ms))
                {
                    target = new Bitmap(src);
                }
                images = target;

            }
            catch (Exception ex)
            {

                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                }
            }
            return images;
        }

        /// <summary>
        /// 获取单品商品信息
        /// </summary>
        /// <param name="itemId">商品id</param>
        /// <param name="itemSize">商品规格</param>
        public bi_itemParam GetItemInfo(int itemId, string itemSize = "")
        {
            // Fetches a single item by id and size. It returns whatever the proxy returns, which
            // may be null, and returns null after logging when the request throws.
            var param = new bi_itemParam();
            bi_itemParam isir = new bi_itemParam
            {
                softid = SysParam.softId,
                bizType = BizType.ItemInfoQuery,
                item_id = itemId,
                item_size = itemSize
            };

            try
            {
                if (SysParam.IsCloudModel)//云端版
                {
                    param = AliSrvProxy.WebRequestObj<bi_itemParam>(pubQueryModel.MenuquerySal_400104, isir);
                }
                else
                {
                    param = PosProxy.WebRequestObj<bi_itemParam>(pubQueryModel.MenuquerySal_400104, isir);
                }
            }
            catch (Exception ex)
            {
                param = null;
                Log.WriteLog(typeof(BizItem), ex);
            }
            return param;
        }

        /// <summary>
        /// 商品list查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemList(bi_itemParam param, bool find = false)
        {
            // Fills in the list query type, softid and menu on the caller's own parameter object,
            // so the caller sees those fields changed. It returns null after logging on failure,
            // and also when the proxy returns no result object.
            List<bi_itemParam> vResult = new List<bi_itemParam>();
            try
            {
                param.bizType = BizType.vpn_bqlst;
                param.softid = SysParam.softId;
                // find selects the newer menu (NewPosMenu); otherwise the standard PosMenu is
                // used.
                if (find)
                {
                    param.pos_menu = SysParam.NewPosMenu;
                }
                else
                {
                    param.pos_menu = SysParam.PosMenu;
                }

                PageQueryResult<bi_itemParam> queryResult = null;
                if (SysParam.IsCloudModel)//云端版
                {
                    queryResult = AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param);
                }
                vResult = queryResult?.LstResult;
            }
            catch (Exception ex)
            {
                vResult = null;
                Log.WriteLog(typeof(BizItem), ex);
            }
            return vResult;
        }

        /// <summary>
        /// 菜单向上滚动
        /// </summary>
        /// <param name="ctrMain"></param>
        /// <param name="type"></param>
        public void ShowUpPageLine(Control ctrMain, int type)
        {
            try
            {
                // Shows the first hidden child in Controls order, one per call, which brings back
                // a line that ShowNextPageLine hid. Type 0 and type 1 behave the same, and any
                // other type only refreshes.
                int nCount = ctrMain.Controls.Count;
                if (type == 0)
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        if (ctrMain.Controls[i].Visible == false)
                        {
                            ctrMain.Controls[i].Visible = true;
                            break;
                        }
                    }
                }
                else if (type == 1)
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        if (ctrMain.Controls[i].Visible == false)
                        {
                            ctrMain.Controls[i].Visible = true;
                            break;
                        }
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItem), ex);
            }
        }

        /// <summary>
        /// 菜单向下滚动
        /// </summary>
        /// <param name="ctrMain"></param>
        /// <param name="type"></param>
        public void ShowNextPageLine(Control ctrMain, int type)
        {
            try
            {
                // Finds the last visible child, scanning from the end of Controls, and hides it
                // only while the children up to it would not fit. Type 0 compares heights and type
                // 1 widths, both taken from Controls[i]. For example, with 10 children 50 px high
                // in a 400 px container, calls hide index 9 (500 > 400), then index 8 (450 > 400),
                // then hide nothing (400 is not greater).
                int nCount = ctrMain.Controls.Count;
                if (type == 0)
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        if (ctrMain.Controls[nCount - i - 1].Visible == true)
                        {

                            if ((nCount - i) * ctrMain.Controls[i].Height > ctrMain.Height)
                            {
                                ctrMain.Controls[nCount - i - 1].Visible = false;

                            }
                            break;
                        }
                    }
                }
                else if (type == 1)
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        if (ctrMain.Controls[nCount - i - 1].Visible == true)
                        {
                            if ((nCount - i) * ctrMain.Controls[i].Width > ctrMain.Width)
                            {
                                ctrMain.Controls[nCount - i - 1].Visible = false;
                            }
                            break;
                        }
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItem), ex);
            }

        }

        /// <summary>
        /// 选中的商品向上一行
        /// </summary>
        /// <param name="ctrMain"></param>
        public void SelectItemUp(Control ctrMain)
        {
            try
            {
                // Moves the check mark from the checked child to the next one in Controls (index i
                // + 1) and shows that child if it was hidden. Every child is cast to UserItem, so
                // any other child type gives a null and a NullReferenceException, which is logged.
                // With the last child checked, or none checked, nothing changes.
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if ((ctrMain.Controls[i] as UserItem).Checked)
                    {
                        if (i + 1 < nCount)
                        {
                            (ctrMain.Controls[i] as UserItem).Checked = false;
                            (ctrMain.Controls[i + 1] as UserItem).Checked = true;
                            if (ctrMain.Controls[i + 1].Visible == false)
                            {
                                ctrMain.Controls[i + 1].Visible = true;
                            }
                        }
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(BizItem), ex);
            }
        }

        /// <summary>
        /// 选中的商品向下一行
        /// </summary>
        /// <param name="ctrMain"></param>
        public void SelectItemNext(Control ctrMain)
        {
            try
            {
                // Moves the check mark to the previous child (index i - 1). It then hides the
                // child at index nCount - i when nCount - i + 1 heights exceed the container. For
                // example, with 10 children and the check at index 5, the check moves to 4 and
                // index 5 is hidden when 6 heights are more than the container height.
                int nCount = ctrMain.Controls.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if ((ctrMain.Controls[i] as UserItem).Checked)
                    {
                        if (i > 0)
                        {
                            (ctrMain.Controls[i] as UserItem).Checked = false;
                            (ctrMain.Controls[i - 1] as UserItem).Checked = true;
                            if ((nCount - i + 1) * ctrMain.Controls[i].Height > ctrMain.Height)
                            {
                                ctrMain.Controls[nCount - i].Visible = false;

                            }
                        }
                        break;
                    }
                }
                ctrMain.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItem), ex);
            }
        }

        /// <summary> 
        ///  获取商品大小图路径 ，商品不存在 返回NULL
        /// </summary>
        /// <param name="item_id">商品id</param>
        public List<PicPath> GetLocalPicPath(string item_id)
        {
            // Asks the server for an item's picture records and maps each one to local small and
            // big file paths. Nothing is downloaded here. The result is an empty list, not null,
            // when there are no records or the query fails.
            List<PicPath> lstpic = new List<PicPath>();
            PicPath pic = null;
            PicPath objpic = new PicPath();
            string startup = System.Windows.Forms.Application.StartupPath;
            try
            {
                objpic.softId = SysParam.softId;//wcf通讯里json序列化没有softid，所以那边的是0，直接获取softid方法获取不到值
                objpic.itemId = item_id;
                objpic.bizType = BizType.type_itemQuery;//    1    图片查询
                PageQueryResult<bi_picParam> query = null;
                if (SysParam.IsCloudModel)//云端版
                {
                    query = AliSrvProxy.WebRequestQuery<bi_picParam>(pubQueryModel.MenuqueryPicList_100139, objpic);
                }
                else
                {
                    query = PosProxy.WebRequestQuery<bi_picParam>(pubQueryModel.MenuqueryPicList_100139, objpic);
                }
                Log.WriteDebug("获取商品图片参数：softid:" + SysParam.softId + ",item_id:" + item_id);
                if (query?.LstResult != null)
                {
                    foreach (bi_picParam item in query.LstResult)
                    {
                        Log.WriteDebug("图片路径：" + item.pic_path);
                        if (!string.IsNullOrEmpty(item.pic_path))
                        {
                            pic = new PicPath();
                            string fileName = Path.GetFileName(item.pic_path);
                            // Paths sit under the start-up folder by soft id, keeping only the
                            // server's file name. For example, soft id 12 and server path x/a.jpg
                            // give StartupPath\file\Images\12\OtherPic_small\a.jpg and the
                            // matching OtherPic_big path.
                            pic.smallPic = Path.Combine(startup, @"file\Images", (SysParam.softId + @"\OtherPic_small"), fileName);
                            pic.bigPic = Path.Combine(startup, @"file\Images", (SysParam.softId + @"\OtherPic_big"), fileName);
                            pic.pic_sort = item.pic_sort.ToStringEx();
                            pic.itemId = item.item_id.ToStringEx();
                        }
                        else
                        {
                            // A record without a path still adds an entry, with empty paths and no
                            // sort or item id, so the list length matches the server's record
                            // count.
                            pic = new PicPath();
                            pic.smallPic = "";
                            pic.bigPic = "";
                        }
                        lstpic.Add(pic);
                    }
                }
                else
                {
                    Log.WriteDebug("没有图片");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItem), ex);
            }
            return lstpic;


        }

        /// <summary>
        /// Item鼠标悬停显示
        /// </summary>
        /// <param name="picItemPIC"></param>
        /// <param name="objPic"></param> 
        public static bool ShowItemPic(System.Windows.Forms.PictureBox picItemPIC, PicPath objPic, bool bigMold = false)
        {
            // Shows the big picture at once if its file is on disk. Otherwise, when the network is
            // up, it downloads the picture on a background thread and shows it from there. The
            // return value is false on every path.
            bool result = false;

            Thread t;
            try
            {
                Log.WriteDebug("大图地址：" + objPic.bigPic);
                if (File.Exists(objPic.bigPic))
                {
                    ShowBigImg(picItemPIC, objPic.bigPic);
                }
                else
                {
                    //多线程下载图片
                    if (SysParam.Net)//联网时
                    {
                        t = new Thread(delegate ()
                        {
                            GetSerPic(picItemPIC, objPic);
                        });
                        // A background thread does not keep the process alive if the application
                        // exits during the download.
                        t.IsBackground = true;
                        t.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItem), ex);
            }
            return result;
        }

        public static bool GetSerPic(PictureBox picItemPIC, PicPath objpic)
        {
            // Downloads the picture and shows the big file if it now exists. The result is true
            // whenever nothing throws, even if the download reported failure.
            bool result = false;
            try
            {
                bool isOperate = GetSerPic(objpic);
                if (isOperate)
                {
                    if (File.Exists(objpic.bigPic))
                    {
                        ShowBigImg(picItemPIC, objpic.bigPic);
                    }
                }
                else
                {

                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItem), ex);
            }
            return result;
        }

        /// <summary>
        /// Sets a copy of the image file as the PictureBox background, always on the box's UI
        /// thread. When called from another thread it re-enters itself through Invoke and returns.
        /// </summary>
        private static void ShowBigImg(PictureBox picItemPIC, string fileImg)
        {
            if (picItemPIC.InvokeRequired)
            {
                picItemPIC.Invoke(new ThreadStart(delegate
                {
                    ShowBigImg(picItemPIC, fileImg);
                }));
                return;
            }
            Image img;
            // Image.FromFile keeps the file locked while the image lives. Copying into a new
            // Bitmap and disposing the source frees the file, so a later download can overwrite
            // it.
            using (Image src = Image.FromFile(fileImg))
            {
                img = new Bitmap(src);
            }
            if (picItemPIC.Parent is Form)
            {
                Form f = (Form)picItemPIC.Parent;
                // Inside a form, the box shrinks to the image width for a narrower image, or else
                // takes the form width minus 100, and is centred at the top. For example, a 1000
                // px form with a 1200 px image gives width 900 at x = 500 - 450 = 50.
                if (img.Width < picItemPIC.Width)
                {
                    picItemPIC.Width = img.Width;
                }
                else
                {
                    picItemPIC.Width = f.Width - 100;
                }
                picItemPIC.Location = new Point(f.Width / 2 - picItemPIC.Width / 2, 0);
            }
            // The new image is set before the old one is disposed, so the box never holds a
            // disposed image.
            Image oldImg = picItemPIC.BackgroundImage;
            picItemPIC.BackgroundImage = img;
            if (oldImg != null)
                oldImg.Dispose();
        }

        /// <summary>
        /// Static lock shared by every instance and thread, so only one picture download and file
        /// write runs at a time.
        /// </summary>
        private static ReaderWriterLockSlim lockSlim = new ReaderWriterLockSlim();
        public static bool GetSerPic(PicPath objpic)
        {
            // Requests the picture bytes and writes them to the small or big local path, as
            // imageType picks, creating the folder first. It returns true only after the file is
            // written. A failed request, a false boolReturn or any exception gives false.
            bool isOpeate = false;
            string slocalPath = string.Empty;
            try
            {
                lockSlim.EnterWriteLock();
                BizResult br = new BizResult();
                objpic.bizType = BizType.ItemInfoQuery;
                objpic.softId = SysParam.softId;
                if (SysParam.IsCloudModel)//云端版
                {
                    br = AliSrvProxy.WebRequest(pubQueryModel.MenuqueryPicDown_100140, objpic);
                }
                else
                {
                    br = PosProxy.WebRequest(pubQueryModel.MenuqueryPicDown_100140, objpic);
                }
                string startup = System.Windows.Forms.Application.StartupPath;
                Log.WriteDebug("下载图片成功标识1：" + br.bResult.ToStringEx());
                if (br.bResult)
                {

                    string str = br.oResult.ToStringEx();
                    // The server's oResult carries a JSON payload of flag, bytes and MD5. A null
                    // parse result throws, the catch logs it, and the method returns false.
                    DownDataReult dataResult = JsonHelp.ToObject<DownDataReult>(str);
                    Log.WriteDebug("下载图片成功标识2：" + dataResult.boolReturn.ToStringEx());
                    Log.WriteDebug("MD5_1：" + dataResult.sMd5);
                    Log.WriteDebug("MD5_2：" + HashEncode.GetMD5(dataResult.bData));
                    if (dataResult.boolReturn)
                    {
                        //写入文件并显示
                        if (objpic.imageType == "small")
                            slocalPath = objpic.smallPic;
                        else
                            slocalPath = objpic.bigPic;
                        string path = Path.GetDirectoryName(slocalPath);
                        Log.WriteDebug("保存图片地址：" + path);
                        if (!System.IO.Directory.Exists(path))
                        {
                            System.IO.Directory.CreateDirectory(path);
                        }
                        // WriteAllBytes replaces any file already at that path.
                        File.WriteAllBytes(slocalPath, dataResult.bData);
                        isOpeate = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItem), ex);
            }
            finally
            {
                lockSlim.ExitWriteLock();
            }
            return isOpeate;
        }

        /// <summary>
        /// 商品信息列表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemInfoList(bi_itemParam param)
        {
            // Sets the list query fields, including branch_no, on the caller's object. There is no
            // try here, so proxy exceptions and a null query result reach the caller.
            param.item_id = -1;
            param.softid = SysParam.softId;
            param.bizType = BizType.type_itemQuery;
            param.branch_no = SysParam.BranchNo;
            if (SysParam.IsCloudModel)//云端版
                return AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param).LstResult;
            else
                return PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param).LstResult;
        }

        /// <summary>
        /// 商品原材料查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemMaterial(bi_itemParam param)
        {

            // Same call shape as GetItemInfoList but with the MA_QUERY type, and item_id is left
            // as the caller set it. Exceptions also reach the caller.
            param.softid = SysParam.softId;
            param.bizType = BizType.MA_QUERY;
            param.branch_no = SysParam.BranchNo;
            if (SysParam.IsCloudModel)//云端版
                return AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param).LstResult;
            else
                return PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.MenuquerySal_400104, param).LstResult;
        }
    }

}
