using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.Controller
{
    /// <summary>
    /// 商品控制器：快品台的分页商品、检索方式，以及把商品校验后加入购物车。
    /// </summary>
    public class ItemController
    {
        /// <summary>
        /// 检索方式（精确/模糊），各销售界面共用
        /// </summary>
        public static QueryType queryType = QueryType.Equal;

        private BizItemInfo bizItemInfo = new BizItemInfo();
        /// <summary>
        /// 当前类别（或检索结果）的商品，翻页时从这里取
        /// </summary>
        private List<bi_item> TmpItemList = null;

        #region 快品台
        /// <summary>
        /// 绑定一页商品
        /// </summary>
        /// <param name="panel">快品台（最后一格是翻页）</param>
        /// <param name="MinCls_no">所选小类（未选小类时为大类）</param>
        /// <param name="MaxCls_no">所选大类</param>
        /// <param name="PageIndex">页码，从1开始</param>
        /// <param name="PageSize">每页商品数</param>
        /// <param name="IsRefresh">重新从数据库读取</param>
        public void BandItem(Panel panel, string MinCls_no, string MaxCls_no, int PageIndex, int PageSize, bool IsRefresh = false)
        {
            if (IsRefresh || TmpItemList == null)
            {
                bi_itemparam param = new bi_itemparam();
                param.softid = SysPara.softid;
                param.branchNo = SysPara.BranchNo;
                param.itemCls = string.IsNullOrEmpty(MinCls_no) ? MaxCls_no : MinCls_no;
                param.pageIndex = 1;
                param.pageSize = int.MaxValue;
                TmpItemList = bizItemInfo.GetItemInfoList(param);
            }
            BindPanelItem(panel, new bi_item() { iPageCount = SumPage(TmpItemList.Count, PageSize), iPageIndex = PageIndex }, TmpItemList, null);
        }

        /// <summary>
        /// 把商品集合的某一页显示到快品台
        /// </summary>
        /// <param name="panel">快品台</param>
        /// <param name="pageInfo">iPageIndex 当前页，iPageCount 总页数</param>
        /// <param name="item_Infos">商品集合</param>
        /// <param name="itemQueryParam">检索条件（检索结果时）</param>
        public void BindPanelItem(Panel panel, bi_item pageInfo, List<bi_item> item_Infos, ItemQueryParam itemQueryParam)
        {
            TmpItemList = item_Infos;
            int pageSize = panel.Controls.Count - 1;
            if (pageSize <= 0) return;
            int pageIndex = pageInfo.iPageIndex < 1 ? 1 : pageInfo.iPageIndex;
            List<bi_item> page = item_Infos.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            panel.Invoke(new System.Threading.ThreadStart(() =>
            {
                int i = 0;
                foreach (Control ctrl in panel.Controls)
                {
                    if (ctrl is ItemControl)
                    {
                        ItemControl itemCtrl = (ItemControl)ctrl;
                        if (i < page.Count)
                        {
                            if (itemQueryParam != null) page[i].scan_barcode = itemQueryParam.Contition;
                            itemCtrl.bi_T_Item_Info = page[i];
                            itemCtrl.Visible = true;
                        }
                        else
                        {
                            itemCtrl.bi_T_Item_Info = null;
                            itemCtrl.Visible = false;
                        }
                        i++;
                    }
                    else if (ctrl is DrawControl.UserPage)
                    {
                        DrawControl.UserPage userPage = (DrawControl.UserPage)ctrl;
                        userPage.sizePage = pageInfo.iPageCount < 1 ? 1 : pageInfo.iPageCount;
                        userPage.curPage = pageIndex;
                        userPage.Visible = pageInfo.iPageCount > 1;
                    }
                }
            }));
        }

        /// <summary>
        /// 清除缓存的商品（切换类别时）
        /// </summary>
        public void ClearTmpItemList()
        {
            TmpItemList = null;
        }

        /// <summary>
        /// 计算总页数
        /// </summary>
        public int SumPage(int sum, int pageSize)
        {
            if (pageSize <= 0) return 0;
            if (sum % pageSize == 0)
                return sum / pageSize;
            return sum / pageSize + 1;
        }
        #endregion

        #region 检索方式
        /// <summary>
        /// 显示当前检索方式：精-精确 模-模糊
        /// </summary>
        public void LoadQueryType(Bntex btnQueryType)
        {
            btnQueryType.ButtonText = queryType == QueryType.Equal ? "精" : "模";
        }

        /// <summary>
        /// 切换检索方式
        /// </summary>
        public void ChangeQueryType(Bntex btnQueryType)
        {
            queryType = queryType == QueryType.Equal ? QueryType.Like : QueryType.Equal;
            LoadQueryType(btnQueryType);
        }
        #endregion

        #region 加入购物车
        /// <summary>
        /// 校验商品后加入购物车
        /// </summary>
        /// <param name="item">商品</param>
        /// <param name="IsShowMsg">校验不通过时弹框提示；false 时（后台线程）只在提示栏显示</param>
        public void AddCheckItem(bi_item item, bool IsShowMsg = true)
        {
            if (item == null) return;
            decimal price = item.SalesPrice(ShoppingCatController.GetVipModel()?.VipTypeInfo, ShoppingCatController.GetVipModel()?.VipInfo?.IsLmtSpareVipPrc);
            if (!CheckPrice(price, item, "", false).GetValueOrDefault())
            {
                ShowMsg(IsShowMsg, "商品[" + item.item_name + "]售价低于最低售价，不能销售！");
                return;
            }
            ShoppingCatController.AddOrderItem(item);
        }

        /// <summary>
        /// 检索不到商品
        /// </summary>
        public void CheckCreateNewItem(ItemQueryParam itemQueryParam)
        {
            string msg = "商品[" + itemQueryParam?.Contition + "]不存在！";
            if (itemQueryParam?.ShowMsg != null) itemQueryParam.ShowMsg(msg);
            else StaticDelegate._SetLblMsg?.Invoke(msg);
        }

        /// <summary>
        /// 价格校验：赠送不校验，其余不能低于最低售价
        /// </summary>
        /// <returns>商品为空时返回 null</returns>
        public bool? CheckPrice(decimal price, bi_item item, string unitType, bool give)
        {
            if (item == null) return null;
            if (give) return true;
            return price >= item.lowsale_prc;
        }

        /// <summary>
        /// 查看商品信息
        /// </summary>
        public void ShowItemDetaild(OrderItemControl orderItem)
        {
            if (orderItem?.bi_T_Item_Info == null)
            {
                MessageBoxEx.Show("请选择商品！");
                return;
            }
            bi_item item = orderItem.bi_T_Item_Info;
            MessageBoxEx.Show(string.Format("商品编码：{0}\r\n商品条码：{1}\r\n商品名称：{2}\r\n单位：{3}\r\n零售价：{4}\r\n会员价：{5}\r\n销售价：{6}\r\n数量：{7}",
                item.item_subno, item.item_barcode, item.item_name, item.unit_no,
                item.sale_prc.ToString("0.00"), item.vip_prc.ToString("0.00"), orderItem.Price.ToString("0.00"), orderItem.Num.ToString("0.###")));
        }
        #endregion

        private void ShowMsg(bool IsShowMsg, string msg)
        {
            if (IsShowMsg) MessageBoxEx.Show(msg);
            else StaticDelegate._SetLblMsg?.Invoke(msg);
        }
    }
}
