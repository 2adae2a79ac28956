using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 商品信息 as 064's sale screens FrmMain and FrmMainAI use it: the item grid of FrmMain (a
    /// TableLayoutPanelEx in its item panel), the item pages of FrmMainAI, and the items an AI scale
    /// recognised (kept here, shown a page at a time with AINextPage/AIPrePage).
    /// </summary>
    public partial class BizItemInfo
    {
        /// <summary>
        /// AI识别商品下一页
        /// </summary>
        public event Action<object, EventArgs> AINextPage;
        /// <summary>
        /// AI识别商品上一页
        /// </summary>
        public event Action<object, EventArgs> AIPrePage;

        /// <summary>
        /// AI识别出的商品
        /// </summary>
        private List<bi_item> aiItems = new List<bi_item>();

        /// <summary>
        /// 商品区是否按二级分类的样式建成 (LoadItemStyle)
        /// </summary>
        public bool HasTwoCls { get; private set; }

        /// <summary>
        /// 建商品区：在容器里放一个充满它的 TableLayoutPanelEx，列数按商品方块的宽度
        /// </summary>
        public void LoadItemStyle(Control pnl, bool hasTwoCls, bool isFirst = false)
        {
            try
            {
                HasTwoCls = hasTwoCls;
                pnl.Controls.Clear();
                TableLayoutPanelEx tbl = new TableLayoutPanelEx();
                tbl.Dock = DockStyle.Fill;
                tbl.ColumnCount = Math.Max(1, (pnl.Width - itemGap) / (itemWidth + itemGap));
                tbl.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
                pnl.Controls.Add(tbl);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 清空商品区的商品 (the grid itself, or the grid in the item panel)
        /// </summary>
        public void SetDefaultItem(Control ctrl)
        {
            TableLayoutPanelEx tbl = ctrl as TableLayoutPanelEx ?? ctrl.Controls.OfType<TableLayoutPanelEx>().FirstOrDefault();
            if (tbl != null) tbl.Controls.Clear();
        }

        /// <summary>
        /// 按条件分页显示商品 in the container's own width (064 FrmMain's item grid)
        /// </summary>
        public List<bi_item> BindItemDataNew(Control ctrl, bi_itemparam param, decimal price, decimal? saleAmtQty = 0, string codeType = "", bool isSale = false, bool isMainSearch = false, bool isPYMSearch = false, bool isPYMAllNum = false, bool isAllowEightteen = false, decimal? qty_eighteen = 0, bool isZoreCode = false)
        {
            return BindItemDataNew(ctrl, param, ctrl.Width, price, saleAmtQty, codeType, isSale, isMainSearch, isPYMSearch, isPYMAllNum, isAllowEightteen, qty_eighteen, isZoreCode);
        }

        /// <summary>
        /// 按条件分页显示商品 in the container's own width for a key that BizScalageCode.ScaleJF read
        /// (064 FrmMain's and FrmMainAI's search), as FrmMain2 and FrmMainNew take what it gives: a scale
        /// label (scanSource 1) is found by its item's code and sells the weight, price or amount the
        /// label holds (under ScanRule 1 only when no item has the key itself as its code); any other
        /// key is looked up as it is.
        /// </summary>
        public List<bi_item> BindItemDataNew(Control ctrl, bi_itemparam param, ScalageJFModel scale, decimal price, decimal? saleAmtQty, string codeType, bool isSale, bool isPYMSearch)
        {
            List<bi_item> items = scale.scanSource == 1 && SysPara.Instance.setupOpSet.ScanRule != 1 ? new List<bi_item>()
                : BindItemDataNew(ctrl, param, ctrl.Width, price, saleAmtQty, codeType, isSale, true, isPYMSearch);
            if (scale.scanSource != 1 || items.Count > 0) return items;
            param.sechkey = scale.tempsechkey;
            param.queryType = scale.realType;
            param.isScalage = scale.isScalage;
            param.scan_source = scale.scanSource;
            param.isJF = scale.IsJF;
            param.IsScanAmt = scale.IsScanAmt;
            return BindItemDataNew(ctrl, param, ctrl.Width, price, scale.saleAmtQty, scale.codeType, isSale, true, isPYMSearch, false, scale.isEighteen, scale.saleQty);
        }

        /// <summary>
        /// 按条件分页显示商品 (064 FrmMainAI's item panel)
        /// </summary>
        public List<bi_item> BindItemData(Control ctrl, bi_itemparam param, decimal price = 0, decimal? saleAmtQty = 0, string codeType = "", bool isSale = false, bool isMainSearch = false)
        {
            return BindItemDataNew(ctrl, param, ctrl.Width, price, saleAmtQty, codeType, isSale, isMainSearch);
        }

        /// <summary>
        /// 自动拆分的主商品ID (0: 没有)
        /// </summary>
        public int GetAutoSplitInfo(int itemId)
        {
            return dalItemInfo.GetAutoSplitInfo(itemId);
        }

        /// <summary>
        /// 拆分商品的主商品ID（库存按主商品）；不是拆分明细时为它自己
        /// </summary>
        public int GetItemMasterId(int itemId)
        {
            int masterId = dalItemInfo.GetItemMasterId(itemId);
            return masterId > 0 ? masterId : itemId;
        }

        /// <summary>
        /// 虚拟货号(item_flag 05)的大类商品ID (055 FrmMain2; its FrmMain keeps the same line's
        /// levelItemId with GetItemMasterId): the master item, or the item itself.
        /// </summary>
        public int GetLevelItemId(int itemId)
        {
            return GetItemMasterId(itemId);
        }

        /// <summary>
        /// 商品是否管批号效期 (bi_item.valid_flag, "1" yes; "0" when the item is not found), as 055
        /// FrmMain2 asks before the batch pick.
        /// </summary>
        public string GetValidFlagItemId(int itemId)
        {
            bi_item item = GetItemInfo(itemId.ToString());
            return item == null ? "0" : item.valid_flag;
        }

        /// <summary>
        /// 商品的图片（按顺序），每张的本地小图、大图路径 as BizItemSelfSrv.GetLocalPicPath names them
        /// </summary>
        public List<PicPath> GetLocalPicPath(string itemCode)
        {
            List<PicPath> list = new List<PicPath>();
            try
            {
                string path = Application.StartupPath;
                string account = Utils.ToStringEx(SysPara.softid);
                List<bi_picParam> pics = dalItemInfo.GetItemPic(SysPara.softid, itemCode);
                foreach (bi_picParam pic in (pics ?? new List<bi_picParam>()).Where(p => !string.IsNullOrEmpty(p.pic_path)).OrderBy(p => p.pic_sort))
                {
                    string fileName = System.IO.Path.GetFileName(pic.pic_path);
                    list.Add(new PicPath()
                    {
                        itemId = Utils.ToStringEx(pic.item_id),
                        pic_sort = Utils.ToStringEx(pic.pic_sort),
                        smallPic = System.IO.Path.Combine(new string[] { path, "file", "Images", account, "OtherPic_small", fileName }),
                        bigPic = System.IO.Path.Combine(new string[] { path, "file", "Images", account, "OtherPic_big", fileName })
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return list;
        }

        /// <summary>
        /// 显示商品图片：本地没有时先从服务器取（GetSerPic），取不到则不显示
        /// </summary>
        public static void ShowItemPic(PictureBox pic, PicPath picPath, bool isSmall = true)
        {
            try
            {
                picPath.imageType = isSmall ? "small" : "big";
                string file = isSmall ? picPath.smallPic : picPath.bigPic;
                if (!System.IO.File.Exists(file) && !new BizItemInfo().GetSerPic(picPath)) return;
                using (var stream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    pic.Image = new Bitmap(Image.FromStream(stream));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }

        /// <summary>
        /// 按输入的编码查商品 (AI键盘选择商品)
        /// </summary>
        public List<bi_item> GetItemByChoiceCodeType(bi_itemparam param)
        {
            if (param.softid == 0) param.softid = SysPara.softid;
            return GetItemInfoList(param);
        }

        /// <summary>
        /// AI键盘：按条件在容器里分页显示商品
        /// </summary>
        public List<bi_item> BindItemDataAI(Control ctrl, bi_itemparam param, bool reload, decimal price, decimal? saleAmtQty, string codeType, bool isSale, bool isMainSearch = false)
        {
            List<bi_item> items = new List<bi_item>();
            try
            {
                int pageSize = GetPageSize(ctrl.Width, ctrl.Height);
                param.pageSize = pageSize;
                param.pageSize_old = pageSize;
                if (param.softid == 0) param.softid = SysPara.softid;
                items = GetItemInfoList(param, isMainSearch, false, false, true);
                int total = dalItemInfo.GetItemTotal(param, isMainSearch, false, false, true);
                if (items.Count == 1)
                {
                    if (price > 0) items[0].EditPrice = price;
                    if (saleAmtQty.GetValueOrDefault() > 0) items[0].item_qty = saleAmtQty.GetValueOrDefault();
                }
                BindItems(ctrl, items, ctrl.Width, param.pageIndex, pageSize, total);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return items;
        }

        /// <summary>
        /// 记下AI识别出的商品（按编码查本地商品）
        /// </summary>
        public void GetAIItem(List<ItemInfoBase> items)
        {
            aiItems.Clear();
            foreach (ItemInfoBase info in items)
            {
                bi_item item = QueryItemInfo(info.code);
                if (item != null) aiItems.Add(item);
            }
        }

        /// <summary>
        /// 清空AI识别出的商品
        /// </summary>
        public void ClearAIItem()
        {
            aiItems.Clear();
        }

        /// <summary>
        /// 在容器里显示AI识别出的商品的第 pageIndex 页，返回本页的商品方块
        /// </summary>
        public List<UserItem> BindAIItemData(Control ctrl, int pageIndex)
        {
            List<UserItem> list = new List<UserItem>();
            try
            {
                int pageSize = GetPageSize(ctrl.Width, ctrl.Height);
                int cols = Math.Max(1, (ctrl.Width - itemGap) / (itemWidth + itemGap));
                ctrl.Controls.Clear();
                int i = 0;
                foreach (bi_item item in aiItems.Skip((Math.Max(1, pageIndex) - 1) * pageSize).Take(pageSize))
                {
                    UserItem userItem = new UserItem(UserItem.Style.Normal, item);
                    userItem.unit_type = string.IsNullOrEmpty(item.unit_type) ? "A" : item.unit_type;
                    userItem.Size = new Size(itemWidth, itemHeight);
                    userItem.Location = new Point(itemGap + i % cols * (itemWidth + itemGap), itemGap + i / cols * (itemHeight + itemGap));
                    userItem.Click += new EventHandler(DoItemClick);
                    ctrl.Controls.Add(userItem);
                    list.Add(userItem);
                    i++;
                }
                if (aiItems.Count > pageSize)
                {
                    UserPage userPage = new UserPage();
                    userPage.Size = new Size(itemWidth, itemHeight);
                    userPage.Location = new Point(itemGap + i % cols * (itemWidth + itemGap), itemGap + i / cols * (itemHeight + itemGap));
                    userPage.sizePage = aiItems.Count % pageSize == 0 ? aiItems.Count / pageSize : aiItems.Count / pageSize + 1;
                    userPage.curPage = pageIndex;
                    userPage.NextPage += (s, e) => AINextPage?.Invoke(s, e);
                    userPage.PrePage += (s, e) => AIPrePage?.Invoke(s, e);
                    ctrl.Controls.Add(userPage);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return list;
        }

        /// <summary>
        /// AI识别出的商品（064 FrmMainNewAI）：按编码查本地商品，在容器里显示第 pageIndex 页（从0起），
        /// 返回找到的商品行（按识别的顺序）；width 为屏幕宽度，不用
        /// </summary>
        public List<UserItemNew> BindItemDataAINew(Control ctrl, List<ItemInfoBase> items, int width, int pageIndex)
        {
            List<UserItemNew> list = new List<UserItemNew>();
            try
            {
                GetAIItem(items);
                int pageSize = GetPageSize(ctrl.Width, ctrl.Height);
                int cols = Math.Max(1, (ctrl.Width - itemGap) / (itemWidth + itemGap));
                ctrl.Controls.Clear();
                int i = 0;
                foreach (bi_item item in aiItems)
                {
                    UserItemNew userItem = new UserItemNew(UserItemNew.Style.Item, item);
                    userItem.unit_type = string.IsNullOrEmpty(item.unit_type) ? "A" : item.unit_type;
                    userItem.sale_prc = item.sale_prc;
                    list.Add(userItem);
                    if (i < pageIndex * pageSize || i >= (pageIndex + 1) * pageSize) { i++; continue; }
                    int n = i - pageIndex * pageSize;
                    userItem.Size = new Size(itemWidth, itemHeight);
                    userItem.Location = new Point(itemGap + n % cols * (itemWidth + itemGap), itemGap + n / cols * (itemHeight + itemGap));
                    userItem.Click += new EventHandler(DoItemClick);
                    ctrl.Controls.Add(userItem);
                    i++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return list;
        }
    }
}
