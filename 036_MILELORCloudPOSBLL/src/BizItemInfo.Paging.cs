using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 商品信息：把一页商品画成 UserItem 方块（最后一格为翻页），点击、回车、翻页经下面的事件交给界面
    /// （042 UItemList、FrmDetailItemInfo）。
    /// </summary>
    public partial class BizItemInfo
    {
        /// <summary>
        /// 点击商品
        /// </summary>
        public event Action<object, EventArgs> ItemInfoChange;
        /// <summary>
        /// 在商品上回车
        /// </summary>
        public event Action<object, EventArgs> EnterChange;
        /// <summary>
        /// 下一页
        /// </summary>
        public event Action<object, EventArgs> NextPage;
        /// <summary>
        /// 上一页
        /// </summary>
        public event Action<object, EventArgs> PrePage;

        /// <summary>
        /// 商品方块的宽、高与间隔
        /// </summary>
        private const int itemWidth = 120;
        private const int itemHeight = 80;
        private const int itemGap = 4;

        /// <summary>
        /// 商品方块画成 UserItemNew (042 UItemList, whose touch sale screens hand a tile to their
        /// sale card, which takes UserItemNew lines)
        /// </summary>
        public bool IsNewItemStyle { get; set; }

        /// <summary>
        /// 按条件分页显示商品
        /// </summary>
        /// <param name="ctrl">容器</param>
        /// <param name="param">查询条件，pageIndex 为页码</param>
        /// <param name="SW">屏幕宽度（容器未布局时按它排列）</param>
        /// <param name="price">只查到一个商品时的售价（大于0时）</param>
        /// <param name="saleAmtQty">只查到一个商品时的数量（大于0时；codeType "amt" 的13位金额码为金额，数量为金额除以售价；18位秤码 isAllowEightteen 为单价）</param>
        /// <param name="qty_eighteen">18位秤码的数量</param>
        /// <returns>本页商品</returns>
        public List<bi_item> BindItemDataNew(Control ctrl, bi_itemparam param, int SW, decimal price = 0, decimal? saleAmtQty = 0, string codeType = "", bool isSale = false, bool isMainSearch = false, bool isPYMSearch = false, bool isPYMAllNum = false, bool isAllowEightteen = false, decimal? qty_eighteen = 0, bool isZoreCode = false)
        {
            List<bi_item> items = new List<bi_item>();
            try
            {
                int width = ctrl.Width > 0 ? ctrl.Width : SW;
                int pageSize = GetPageSize(width, ctrl.Height);
                param.pageSize = pageSize;
                param.pageSize_old = pageSize;
                if (param.softid == 0) param.softid = SysPara.softid;
                items = GetItemInfoList(param, isMainSearch, isPYMSearch, isPYMAllNum);
                int total = dalItemInfo.GetItemTotal(param, isMainSearch, isPYMSearch, isPYMAllNum);
                if (items.Count == 1) SetFound(items[0], price, saleAmtQty, codeType, isAllowEightteen, qty_eighteen);
                BindItems(ctrl, items, width, param.pageIndex, pageSize, total);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return items;
        }

        /// <summary>
        /// 按条件取商品, without drawing them (075 FrmMainSelfCash: its bag buttons and its scan
        /// lookup). As BindItemDataNew: when one item is found, a price above 0 becomes its EditPrice
        /// and a quantity above 0 its item_qty (a 13-digit amount label, codeType "amt", gives the
        /// amount over the item's price); a scale label's own price (scalePrice, above 0) is the
        /// price it sells at, and isEighteen marks an 18-digit scale label.
        /// </summary>
        public List<bi_item> BindItemData(bi_itemparam param, decimal price, decimal? saleAmtQty = 0, string codeType = "", bool isSale = false, bool isEighteen = false, decimal? scalePrice = 0)
        {
            List<bi_item> items = new List<bi_item>();
            try
            {
                if (param.softid == 0) param.softid = SysPara.softid;
                items = GetItemInfoList(param);
                if (items.Count == 1)
                {
                    if (price > 0) items[0].EditPrice = price;
                    if (scalePrice.GetValueOrDefault() > 0) items[0].EditPrice = scalePrice;
                    if (saleAmtQty.GetValueOrDefault() > 0) items[0].item_qty = codeType == "amt" && !isEighteen ? saleAmtQty.GetValueOrDefault() / items[0].sale_prc : saleAmtQty.GetValueOrDefault();
                    items[0].isEighteen = isEighteen;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return items;
        }

        /// <summary>
        /// 按条件取商品, without drawing them (055 FrmMain2's scan lookup): value is a 13-digit
        /// label's amount or quantity (codeType "amt"/"qty"); a weight above 0 is an 18-digit
        /// label's weight, whose value is then the unit price it sells at (as the overload above
        /// takes them, with isEighteen).
        /// </summary>
        public List<bi_item> BindItemData(bi_itemparam param, decimal price, decimal? value, string codeType, bool isSale, decimal? weight)
        {
            if (weight.GetValueOrDefault() > 0)
                return BindItemData(param, price, weight, codeType, isSale, true, value);
            return BindItemData(param, price, value, codeType, isSale, false, 0);
        }

        /// <summary>
        /// 按条件取商品, without drawing them (064 FrmMain2's scan lookup), with the arguments of
        /// BindItemDataNew: when one item is found, a price above 0 becomes its EditPrice and a
        /// quantity above 0 its item_qty (a 13-digit amount label, codeType "amt", gives the amount
        /// over the item's price); on an 18-digit scale label (isAllowEightteen) qty_eighteen is the
        /// quantity and saleAmtQty the unit price, which the sale line takes as the item's price.
        /// Each item sells in the small unit "A" unless it names its own, as BindItems' tiles do.
        /// </summary>
        public List<bi_item> BindItemData(bi_itemparam param, decimal price, decimal? saleAmtQty, string codeType, bool isSale, bool isAllowEightteen, decimal? qty_eighteen, bool isZoreCode)
        {
            List<bi_item> items = new List<bi_item>();
            try
            {
                if (param.softid == 0) param.softid = SysPara.softid;
                items = GetItemInfoList(param);
                if (items.Count == 1) SetFound(items[0], price, saleAmtQty, codeType, isAllowEightteen, qty_eighteen);
                foreach (bi_item item in items)
                    if (string.IsNullOrEmpty(item.unit_type)) item.unit_type = "A";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return items;
        }

        /// <summary>
        /// 按条件分页显示商品 (055 FrmMain's search, drawn in its item panel) as BindItemDataNew,
        /// with the pinyin search of param; reload: the tiles are drawn again either way. When one
        /// item is found on an 18-digit scale label (isEighteen), qty_eighteen is its quantity and
        /// saleAmtQty the unit price it sells at (its EditPrice too).
        /// </summary>
        public List<bi_item> BindItemData(Control ctrl, bi_itemparam param, bool reload, decimal price, decimal? saleAmtQty, string codeType, bool isSale, bool isMainSearch, bool isEighteen, decimal? qty_eighteen)
        {
            List<bi_item> items = BindItemDataNew(ctrl, param, ctrl.Width, price, saleAmtQty, codeType, isSale, isMainSearch, param.IsPYMSeach, param.isPYMAllNum, isEighteen, qty_eighteen);
            if (items.Count == 1 && isEighteen && saleAmtQty.GetValueOrDefault() > 0)
                items[0].EditPrice = saleAmtQty;
            return items;
        }

        /// <summary>
        /// The one item a search found: a price above 0 becomes its EditPrice and a quantity above 0
        /// its item_qty (a 13-digit amount label, codeType "amt", gives the amount over the item's
        /// price, 0 for an item priced 0); on an 18-digit scale label (isEighteen) qty_eighteen is
        /// the quantity and saleAmtQty the unit price, which the sale line takes as the item's price.
        /// </summary>
        private static void SetFound(bi_item item, decimal price, decimal? saleAmtQty, string codeType, bool isEighteen, decimal? qty_eighteen)
        {
            if (price > 0) item.EditPrice = price;
            if (isEighteen && saleAmtQty.GetValueOrDefault() > 0) item.sale_prc = saleAmtQty.GetValueOrDefault();
            decimal qty = (isEighteen ? qty_eighteen : saleAmtQty).GetValueOrDefault();
            if (qty > 0) item.item_qty = codeType == "amt" && !isEighteen ? (item.sale_prc == 0 ? 0 : qty / item.sale_prc) : qty;
            item.isEighteen = isEighteen;
        }

        /// <summary>
        /// 分页显示商品（条件的 itemId、salePrice 取同价位的其他商品）
        /// </summary>
        public void BindLevelItemData(Panel pnl, bi_itemparam param)
        {
            try
            {
                int pageSize = GetPageSize(pnl.Width, pnl.Height);
                param.pageSize = pageSize;
                if (param.softid == 0) param.softid = SysPara.softid;
                List<bi_item> items = GetItemInfoList(param);
                int total = dalItemInfo.GetItemTotal(param);
                BindItems(pnl, items, pnl.Width, param.pageIndex, pageSize, total);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 每页商品数：能放下的方块数减去翻页的一格
        /// </summary>
        private int GetPageSize(int width, int height)
        {
            int cols = Math.Max(1, (width - itemGap) / (itemWidth + itemGap));
            int rows = Math.Max(1, (height - itemGap) / (itemHeight + itemGap));
            return Math.Max(1, cols * rows - 1);
        }

        private void BindItems(Control ctrl, List<bi_item> items, int width, int pageIndex, int pageSize, int total)
        {
            int cols = Math.Max(1, (width - itemGap) / (itemWidth + itemGap));
            ctrl.Controls.Clear();
            int i = 0;
            foreach (bi_item item in items)
            {
                UserItem userItem = IsNewItemStyle ? new UserItemNew(UserItemNew.Style.Normal, item) : new UserItem(UserItem.Style.Normal, item);
                // The unit the item sells in: its bar code's (big unit "B" for a case code), else the small unit "A".
                userItem.unit_type = string.IsNullOrEmpty(item.unit_type) ? "A" : item.unit_type;
                // The tile draws its own price and amount (UserItem's sale_prc, sale_amt), as a cart line does: the
                // item's price in that unit, for one.
                userItem.sale_prc = userItem.unit_type == "B" ? item.big_saleprc : item.sale_prc;
                userItem.sale_amt = userItem.sale_prc * userItem.item_qty;
                userItem.Size = new Size(itemWidth, itemHeight);
                userItem.Location = new Point(itemGap + i % cols * (itemWidth + itemGap), itemGap + i / cols * (itemHeight + itemGap));
                userItem.Click += new EventHandler(DoItemClick);
                userItem.KeyDown += new KeyEventHandler(DoItemKeyDown);
                ctrl.Controls.Add(userItem);
                i++;
            }
            if (total > pageSize)
            {
                UserPage userPage = new UserPage();
                userPage.Size = new Size(itemWidth, itemHeight);
                userPage.Location = new Point(itemGap + i % cols * (itemWidth + itemGap), itemGap + i / cols * (itemHeight + itemGap));
                userPage.sizePage = total % pageSize == 0 ? total / pageSize : total / pageSize + 1;
                userPage.curPage = pageIndex;
                userPage.NextPage += DoNextPage;
                userPage.PrePage += DoPrePage;
                ctrl.Controls.Add(userPage);
            }
        }

        /// <summary>
        /// 按条件分页显示菜品 (019's food sale screens): as BindItemDataNew, each dish drawn as a
        /// UserItemFood tile. When one dish is found, a price above 0 becomes its EditPrice, a scale
        /// label's own price (countit, above 0) the price it sells at, and a quantity above 0 its
        /// item_qty (an amount, codeType "amt", over its price).
        /// </summary>
        public void BindItemDataFood(Control ctrl, bi_itemparam param, decimal price = 0, decimal? saleAmtQty = 0, string codeType = "", bool isWeight = false, decimal? countit = 0)
        {
            try
            {
                int pageSize = GetPageSize(ctrl.Width, ctrl.Height);
                param.pageSize = pageSize;
                param.pageSize_old = pageSize;
                if (param.softid == 0) param.softid = SysPara.softid;
                List<bi_item> items = GetItemInfoList(param);
                int total = dalItemInfo.GetItemTotal(param);
                if (items.Count == 1)
                {
                    if (price > 0) items[0].EditPrice = price;
                    if (countit.GetValueOrDefault() > 0) items[0].EditPrice = countit;
                    decimal prc = items[0].EditPrice.GetValueOrDefault() > 0 ? items[0].EditPrice.GetValueOrDefault() : items[0].sale_prc;
                    if (saleAmtQty.GetValueOrDefault() > 0) items[0].item_qty = codeType == "amt" && prc > 0 ? saleAmtQty.GetValueOrDefault() / prc : saleAmtQty.GetValueOrDefault();
                }
                int cols = Math.Max(1, (ctrl.Width - itemGap) / (itemWidth + itemGap));
                ctrl.Controls.Clear();
                int i = 0;
                foreach (bi_item item in items)
                {
                    UserItemFood userItem = new UserItemFood(UserItemFood.Style.Item, item);
                    userItem.Size = new Size(itemWidth, itemHeight);
                    userItem.Location = new Point(itemGap + i % cols * (itemWidth + itemGap), itemGap + i / cols * (itemHeight + itemGap));
                    userItem.Click += new EventHandler(DoItemClick);
                    ctrl.Controls.Add(userItem);
                    i++;
                }
                if (total > pageSize)
                {
                    UserPage userPage = new UserPage();
                    userPage.Size = new Size(itemWidth, itemHeight);
                    userPage.Location = new Point(itemGap + i % cols * (itemWidth + itemGap), itemGap + i / cols * (itemHeight + itemGap));
                    userPage.sizePage = total % pageSize == 0 ? total / pageSize : total / pageSize + 1;
                    userPage.curPage = param.pageIndex;
                    userPage.NextPage += DoNextPage;
                    userPage.PrePage += DoPrePage;
                    ctrl.Controls.Add(userPage);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        private void DoItemClick(object sender, EventArgs e)
        {
            ItemInfoChange?.Invoke(sender, e);
        }

        private void DoItemKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) EnterChange?.Invoke(sender, e);
        }

        private void DoNextPage(object sender, EventArgs e)
        {
            NextPage?.Invoke(sender, e);
        }

        private void DoPrePage(object sender, EventArgs e)
        {
            PrePage?.Invoke(sender, e);
        }
    }
}
