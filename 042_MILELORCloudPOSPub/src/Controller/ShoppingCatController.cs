using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL.FetchSheet;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Model.Vip;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.Controller
{
    /// <summary>
    /// 购物车：当前订单的商品行、选中行、会员、营业员、单号与销售方式。
    /// 订单界面（UCtrlOrderNew、UCtrlOrderTmp、NewFrmMainOrderList）挂上下面的委托来刷新自己。
    /// </summary>
    public static class ShoppingCatController
    {
        #region 界面委托
        /// <summary>
        /// 显示营业员
        /// </summary>
        public static Action<sys_operResult> _ShowPeopleInfo;
        /// <summary>
        /// 显示会员
        /// </summary>
        public static Action<VipInfoModel> _ShowVipInfo;
        /// <summary>
        /// 刷新购物车
        /// </summary>
        public static Action<RefreshOrderParam> _RefreshOrder;
        /// <summary>
        /// 显示合计金额
        /// </summary>
        public static Action<decimal> _SetUserAmtValue;
        /// <summary>
        /// 切换主界面后刷新
        /// </summary>
        public static Action _ChangeFormMainDelegate;
        /// <summary>
        /// 显示单号
        /// </summary>
        public static Action _ShowFlowNo;
        #endregion

        /// <summary>
        /// 商品控制器
        /// </summary>
        public static ItemController itemController = new ItemController();
        /// <summary>
        /// 上一单的付款、找零
        /// </summary>
        public static PayDisplayOrderInfo payDisplayOrderInfo = new PayDisplayOrderInfo();
        /// <summary>
        /// 整单备注
        /// </summary>
        public static string OrderRemark = string.Empty;
        /// <summary>
        /// 按单退货时原单未付款
        /// </summary>
        public static bool IsOrderReturnGoods = false;
        /// <summary>
        /// 取货单已付款（订货时付的款）
        /// </summary>
        public static List<pos_pay> BookOrderPayList = null;
        /// <summary>
        /// 换购：换出的原单明细
        /// </summary>
        public static List<pos_detail> ChangeOrderItemDetail = null;
        /// <summary>
        /// 换购：换出金额
        /// </summary>
        public static decimal ChangeOrderTotalAmt = 0;

        private static List<OrderItemControl> itemControls = new List<OrderItemControl>();
        private static OrderItemControl orderItem = null;
        private static int sortIndex = 0;
        private static VipInfoModel vipModel = null;
        private static sys_operResult saleMan = null;
        private static string flowNo = string.Empty;
        private static string orgFlowNo = string.Empty;
        private static SellWay sellWay = SellWay.Sale;

        #region 商品行
        /// <summary>
        /// 购物车商品
        /// </summary>
        /// <param name="IsCopy">true 返回副本，false 返回购物车本身</param>
        public static List<OrderItemControl> GetItemControls(bool IsCopy = true)
        {
            return IsCopy ? itemControls.ToList() : itemControls;
        }

        /// <summary>
        /// 购物车商品行数
        /// </summary>
        public static int GetItemControlsCount
        {
            get { return itemControls.Count; }
        }

        /// <summary>
        /// 当前选中的商品行
        /// </summary>
        public static OrderItemControl GetOrderItem()
        {
            return orderItem;
        }

        /// <summary>
        /// 选中商品行
        /// </summary>
        /// <param name="item">商品行，null 为不选</param>
        /// <param name="sort">在购物车里的序号（从1开始）</param>
        public static void SetOrderItem(OrderItemControl item, int sort)
        {
            orderItem = item;
            sortIndex = sort;
        }

        /// <summary>
        /// 选中行的序号
        /// </summary>
        public static int GetSortIndex()
        {
            return sortIndex;
        }

        /// <summary>
        /// 加入购物车（ItemController 校验后调用）
        /// </summary>
        internal static void AddOrderItem(bi_item item)
        {
            OrderItemControl order = new OrderItemControl();
            order.ReturnGoods = GetReturnGoods();
            order.vip_Info = vipModel?.VipInfo;
            order.bi_T_Item_Info = item;
            order.vip_Type = vipModel?.VipTypeInfo;
            order.PeopleInfo = saleMan;
            order.FlowNo = GetFlowNo(false);
            order.Num = item.item_qty > 0 ? item.item_qty : 1;
            itemControls.Add(order);
            order.GridViewSort = itemControls.Count;
            SetOrderItem(order, itemControls.Count);
            _RefreshOrder?.Invoke(new RefreshOrderParam() { orderItem = order, IsMaxIndex = true });
            OrderPriceTotal();
            StaticDelegate._ShowSubScreenOrder?.Invoke(itemControls, sortIndex);
        }

        /// <summary>
        /// 购物车行操作
        /// </summary>
        /// <param name="TypeOperation">1 赠送，2 改价，3 改数量，4 删除</param>
        /// <param name="item">商品行</param>
        public static void ShoppingCatOperation(string TypeOperation, OrderItemControl item)
        {
            if (item == null) return;
            SetOrderItem(item, itemControls.IndexOf(item) + 1);
            switch (TypeOperation)
            {
                case "1":
                    item.Give = !item.Give;
                    _RefreshOrder?.Invoke(new RefreshOrderParam() { orderItem = item });
                    OrderPriceTotal();
                    break;
                case "2":
                    using (FrmNumKeys frmPrice = new FrmNumKeys("2"))
                    {
                        frmPrice.NumValue = item.Price;
                        if (frmPrice.ShowDialog() == DialogResult.Yes)
                            SalePrice(frmPrice.NumValue);
                    }
                    break;
                case "3":
                    using (FrmNumKeys frmQty = new FrmNumKeys("1"))
                    {
                        frmQty.NumValue = Math.Abs(item.Num);
                        if (frmQty.ShowDialog() == DialogResult.Yes)
                            SaleQtyNum(false, "", frmQty.NumValue);
                    }
                    break;
                case "4":
                    itemControls.Remove(item);
                    for (int i = 0; i < itemControls.Count; i++) itemControls[i].GridViewSort = i + 1;
                    SetOrderItem(null, 0);
                    _RefreshOrder?.Invoke(new RefreshOrderParam());
                    OrderPriceTotal();
                    StaticDelegate._ShowSubScreenOrder?.Invoke(itemControls, 0);
                    break;
            }
        }

        /// <summary>
        /// 修改选中行数量
        /// </summary>
        /// <param name="IsStep">true 按 Operation 加减 1，false 改为 qty</param>
        /// <param name="Operation">"+" 或 "-"</param>
        /// <param name="qty">数量</param>
        public static void SaleQtyNum(bool IsStep, string Operation, decimal qty = 0)
        {
            if (orderItem == null)
            {
                StaticDelegate._SetLblMsg?.Invoke("请先选择商品！");
                return;
            }
            decimal num = Math.Abs(orderItem.Num);
            if (IsStep)
            {
                if (Operation == "+") num = num + 1;
                else if (Operation == "-") num = num - 1;
            }
            else num = qty;
            if (num <= 0)
            {
                StaticDelegate._SetLblMsg?.Invoke("请输入正确的数量！");
                return;
            }
            orderItem.Num = num;
            _RefreshOrder?.Invoke(new RefreshOrderParam() { orderItem = orderItem });
            OrderPriceTotal();
            StaticDelegate._ShowSubScreenOrder?.Invoke(itemControls, sortIndex);
        }

        /// <summary>
        /// 修改选中行价格
        /// </summary>
        public static void SalePrice(decimal price)
        {
            if (orderItem == null)
            {
                StaticDelegate._SetLblMsg?.Invoke("请先选择商品！");
                return;
            }
            if (!itemController.CheckPrice(price, orderItem.bi_T_Item_Info, "", orderItem.Give).GetValueOrDefault())
            {
                StaticDelegate._SetLblMsg?.Invoke("价格不能低于最低售价！");
                return;
            }
            orderItem.Price = price;
            RefreshOrderRecalculatePrice(orderItem);
            OrderPriceTotal();
        }

        /// <summary>
        /// 价格改变后刷新该行
        /// </summary>
        public static void RefreshOrderRecalculatePrice(OrderItemControl item)
        {
            if (item == null) return;
            item.InvalidateControl();
            _RefreshOrder?.Invoke(new RefreshOrderParam() { orderItem = item });
            StaticDelegate._ShowSubScreenOrder?.Invoke(itemControls, sortIndex);
        }
        #endregion

        #region 合计
        /// <summary>
        /// 订单合计
        /// </summary>
        public static decimal GetOrderPriceTotal(List<OrderItemControl> items = null)
        {
            return (items ?? itemControls).Sum(x => x.PriceTotal);
        }

        /// <summary>
        /// 计算合计并显示
        /// </summary>
        public static void OrderPriceTotal(List<OrderItemControl> items = null)
        {
            _SetUserAmtValue?.Invoke(GetOrderPriceTotal(items));
        }

        /// <summary>
        /// 销售明细
        /// </summary>
        /// <param name="items">商品行</param>
        /// <param name="fetch_sheetNo">单号，空时为当前单号</param>
        public static List<pos_detail> GetSaleDetail(List<OrderItemControl> items, string fetch_sheetNo)
        {
            string sheetNo = string.IsNullOrEmpty(fetch_sheetNo) ? GetFlowNo(false) : fetch_sheetNo;
            List<pos_detail> details = new List<pos_detail>();
            for (int i = 0; i < items.Count; i++)
            {
                items[i].FlowNo = sheetNo;
                pos_detail detail = items[i].GetPosDetail();
                detail.sheet_sort = i + 1;
                detail.sell_way = items[i].SellWay;
                details.Add(detail);
            }
            return details;
        }
        #endregion

        #region 单号、销售方式
        /// <summary>
        /// 当前单号
        /// </summary>
        /// <param name="IsNew">取新单号</param>
        public static string GetFlowNo(bool IsNew)
        {
            if (IsNew || string.IsNullOrEmpty(flowNo))
            {
                string sLongSheetNo;
                flowNo = BizCommon.GetSheetNo(out sLongSheetNo);
            }
            return flowNo;
        }

        public static void SetFlowNo(string FlowNo)
        {
            flowNo = FlowNo;
            _ShowFlowNo?.Invoke();
        }

        /// <summary>
        /// 原单号（取货、退货、换购时）
        /// </summary>
        public static void SetOrgFlowNo(string OrgFlowNo)
        {
            orgFlowNo = OrgFlowNo;
        }

        public static string GetOrgFlowNo()
        {
            return orgFlowNo;
        }

        public static SellWay GetSellWay()
        {
            return sellWay;
        }

        public static void SetSellWay(SellWay way)
        {
            sellWay = way;
            foreach (var item in itemControls) item.ReturnGoods = GetReturnGoods();
            _ShowFlowNo?.Invoke();
        }

        /// <summary>
        /// 是否退货
        /// </summary>
        public static bool GetReturnGoods()
        {
            return sellWay == SellWay.ReturnGds;
        }

        /// <summary>
        /// 退货/销售切换
        /// </summary>
        public static void SetReturnGoods(Label lblReturnGoods)
        {
            if (itemControls.Count > 0)
            {
                MessageBoxEx.Show("当前有商品在销售，不能变为商品退货");
                return;
            }
            if (GetReturnGoods())
                SetSellWay(SellWay.Sale);
            else
            {
                if (!GrantAuth.NAuthOper.Authorized(Model.Enum.AuthType.ReturnItem)) return;
                SetSellWay(SellWay.ReturnGds);
            }
            ChangeReturnGoodLabelColor(lblReturnGoods);
        }

        /// <summary>
        /// 退货按钮颜色：退货时红色
        /// </summary>
        public static void ChangeReturnGoodLabelColor(Label lblReturnGoods)
        {
            if (lblReturnGoods == null) return;
            lblReturnGoods.ForeColor = GetReturnGoods() ? Color.Red : Color.FromArgb(54, 54, 54);
        }
        #endregion

        #region 开新单
        /// <summary>
        /// 开新单：清空购物车、会员、营业员，取新单号
        /// </summary>
        /// <param name="PayDisplay">上一单找零，-1024 表示没有</param>
        /// <param name="lblReturnGoods">退货按钮</param>
        /// <param name="pnlPracticeSale">练习模式提示</param>
        public static void NewOrderCommon(decimal PayDisplay, Label lblReturnGoods, Control pnlPracticeSale)
        {
            itemControls.Clear();
            SetOrderItem(null, 0);
            vipModel = null;
            saleMan = null;
            OrderRemark = string.Empty;
            orgFlowNo = string.Empty;
            IsOrderReturnGoods = false;
            BookOrderPayList = null;
            ChangeOrderItemDetail = null;
            ChangeOrderTotalAmt = 0;
            sellWay = SellWay.Sale;
            GetFlowNo(true);
            if (pnlPracticeSale != null) pnlPracticeSale.Visible = SysPara.IsExercisePay;
            ChangeReturnGoodLabelColor(lblReturnGoods);
            _ShowFlowNo?.Invoke();
            _ShowVipInfo?.Invoke(null);
            _ShowPeopleInfo?.Invoke(null);
            _RefreshOrder?.Invoke(new RefreshOrderParam() { IsMaxIndex = true });
            OrderPriceTotal();
            StaticDelegate._ShowSubScreenOrder?.Invoke(itemControls, 0);
        }
        #endregion

        #region 营业员
        public static sys_operResult GetSaleMan()
        {
            return saleMan;
        }

        /// <summary>
        /// 选择营业员：选中行时只给该行，否则给整单
        /// </summary>
        public static void ChoiceSaleMan()
        {
            using (FrmSaleMan frm = new FrmSaleMan("", "", SysPara.BranchNo))
            {
                if (frm.ShowDialog() != DialogResult.OK || frm.Sys_OperResult == null) return;
                if (orderItem != null)
                    orderItem.PeopleInfo = frm.Sys_OperResult;
                else
                {
                    saleMan = frm.Sys_OperResult;
                    foreach (var item in itemControls) item.PeopleInfo = saleMan;
                }
                _ShowPeopleInfo?.Invoke(frm.Sys_OperResult);
            }
        }

        public static void RemoveSaleMan()
        {
            if (orderItem != null)
                orderItem.PeopleInfo = null;
            else
            {
                saleMan = null;
                foreach (var item in itemControls) item.PeopleInfo = null;
            }
            _ShowPeopleInfo?.Invoke(null);
        }
        #endregion

        #region 会员
        public static VipInfoModel GetVipModel()
        {
            return vipModel;
        }

        /// <summary>
        /// 能否操作会员：退货时不能
        /// </summary>
        public static bool CheckCanOperVip()
        {
            if (GetReturnGoods())
            {
                MessageBoxEx.Show("退货不能使用此功能");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 输入会员卡号选择会员
        /// </summary>
        public static void ChoiceVip()
        {
            if (!CheckCanOperVip()) return;
            string vipNo;
            using (FrmNumKeys frm = new FrmNumKeys("5"))
            {
                if (frm.ShowDialog() != DialogResult.Yes) return;
                vipNo = frm.NumText;
            }
            if (string.IsNullOrWhiteSpace(vipNo)) return;
            BizVipInfo bizVipInfo = new BizVipInfo();
            List<vip_infoResult> vips = bizVipInfo.GetVipInfos(vipNo);
            if (vips.Count == 0)
            {
                MessageBoxEx.Show("会员不存在！");
                return;
            }
            vip_infoResult vip = vips[0];
            if (vips.Count > 1)
            {
                using (FrmSelVipNo frmSel = new FrmSelVipNo(vips))
                {
                    if (frmSel.ShowDialog() != DialogResult.OK || frmSel.selListIndex < 0) return;
                    vip = vips[frmSel.selListIndex];
                }
            }
            SetVipModelCheck(new VipInfoModel { VipInfo = vip, VipTypeInfo = bizVipInfo.SelectVipTypeInfo(SysPara.softid, vip.viptype_no) });
        }

        /// <summary>
        /// 校验会员状态后设为当前会员，按会员价重算各行
        /// </summary>
        public static void SetVipModelCheck(VipInfoModel model)
        {
            if (model?.VipInfo == null) return;
            if (model.VipInfo.vip_status != "01")
            {
                MessageBoxEx.Show("会员卡" + model.GetVipStatus() + "，不能使用！");
                return;
            }
            if (model.Is_Expire)
            {
                MessageBoxEx.Show("会员卡已过期！");
                return;
            }
            vipModel = model;
            foreach (var item in itemControls)
            {
                item.vip_Info = model.VipInfo;
                item.vip_Type = model.VipTypeInfo;
            }
            _ShowVipInfo?.Invoke(vipModel);
            _RefreshOrder?.Invoke(new RefreshOrderParam() { orderItem = orderItem });
            OrderPriceTotal();
        }

        public static void RemoveVip()
        {
            vipModel = null;
            foreach (var item in itemControls)
            {
                item.vip_Info = null;
                item.vip_Type = null;
            }
            _ShowVipInfo?.Invoke(null);
            _RefreshOrder?.Invoke(new RefreshOrderParam() { orderItem = orderItem });
            OrderPriceTotal();
        }
        #endregion

        #region 挂单、取单
        /// <summary>
        /// 挂单的单头：会员、营业员、备注
        /// </summary>
        private class FetchMaster
        {
            public vip_infoResult VipInfo { get; set; }
            public vip_typeinfoResult VipTypeInfo { get; set; }
            public sys_operResult SaleMan { get; set; }
            public string Remark { get; set; }
        }

        /// <summary>
        /// 购物车有商品时挂单，否则取单
        /// </summary>
        public static void FetchSaleItem()
        {
            DalFetch dalFetch = new DalFetch();
            if (itemControls.Count > 0)
            {
                if (GetSellWay() != SellWay.Sale)
                {
                    MessageBoxEx.Show("只有销售单可以挂单！");
                    return;
                }
                pos_fetch fetch = new pos_fetch();
                fetch.softid = SysPara.softid;
                fetch.sheet_no = BizCommon.GetGDSheetNo();
                fetch.old_sheet_no = GetFlowNo(false);
                fetch.oper_id = SysPara.operId;
                fetch.master_txt = JsonHelp.ToJson(new FetchMaster { VipInfo = vipModel?.VipInfo, VipTypeInfo = vipModel?.VipTypeInfo, SaleMan = saleMan, Remark = OrderRemark });
                fetch.detail_txt = JsonHelp.ToJson(GetSaleDetail(itemControls, ""));
                fetch.item_txt = JsonHelp.ToJson(itemControls);
                if (!dalFetch.AddFetchSheet(fetch))
                {
                    MessageBoxEx.Show("挂单失败！");
                    return;
                }
                StaticDelegate._NewOrder?.Invoke(null);
            }
            else
            {
                List<pos_fetch> fetchs = dalFetch.QueryListFetch(new pos_fetch() { softid = SysPara.softid, oper_id = SysPara.operId });
                if (fetchs == null || fetchs.Count == 0)
                {
                    MessageBoxEx.Show("没有挂单！");
                    return;
                }
                pos_fetch fetch = fetchs[0];
                if (fetchs.Count > 1)
                {
                    using (FrmComboBox frm = new FrmComboBox("取单"))
                    {
                        frm.BandDataSource(fetchs, "sheet_no", 0);
                        if (!Utils.DialogResultIsOK(frm.ShowDialog())) return;
                        fetch = (pos_fetch)frm.obj;
                    }
                }
                List<OrderItemControl> items = JsonHelp.ToObject<List<OrderItemControl>>(fetch.item_txt) ?? new List<OrderItemControl>();
                FetchMaster master = JsonHelp.ToObject<FetchMaster>(fetch.master_txt) ?? new FetchMaster();
                if (!dalFetch.DelPosFetch(fetch))
                {
                    MessageBoxEx.Show("取单失败！");
                    return;
                }
                itemControls.Clear();
                itemControls.AddRange(items);
                saleMan = master.SaleMan;
                OrderRemark = master.Remark ?? string.Empty;
                vipModel = master.VipInfo == null ? null : new VipInfoModel { VipInfo = master.VipInfo, VipTypeInfo = master.VipTypeInfo };
                foreach (var item in itemControls) item.FlowNo = GetFlowNo(false);
                SetOrderItem(null, 0);
                _ShowVipInfo?.Invoke(vipModel);
                _ShowPeopleInfo?.Invoke(saleMan);
                _RefreshOrder?.Invoke(new RefreshOrderParam() { IsMaxIndex = true });
                OrderPriceTotal();
                StaticDelegate._ShowSubScreenOrder?.Invoke(itemControls, 0);
            }
        }
        #endregion

        #region 退货
        /// <summary>
        /// 按单退货：把原单明细作为退货行放进购物车（原单号由调用方用 SetOrgFlowNo 设置）
        /// </summary>
        /// <param name="details">原单明细</param>
        /// <param name="vip">原单会员</param>
        /// <param name="userId">原单的操作员</param>
        public static void ReturnGoodsToItemControls(List<pos_detail> details, vip_infoResult vip, string userId)
        {
            BizItemInfo bizItemInfo = new BizItemInfo();
            if (vip != null && !string.IsNullOrEmpty(vip.vip_no))
                vipModel = new VipInfoModel { VipInfo = vip, VipTypeInfo = new BizVipInfo().SelectVipTypeInfo(SysPara.softid, vip.viptype_no) };
            foreach (pos_detail detail in details)
            {
                bi_item item = bizItemInfo.GetItemInfo(SysPara.softid, Utils.ToIntEx(detail.item_id));
                if (item == null) continue;
                OrderItemControl order = new OrderItemControl();
                order.ReturnGoods = true;
                order.bi_T_Item_Info = item;
                order.Price = detail.real_prc.GetValueOrDefault();
                order.Num = Math.Abs(detail.sub_qty.GetValueOrDefault());
                order.FlowNo = GetFlowNo(false);
                itemControls.Add(order);
                order.GridViewSort = itemControls.Count;
            }
            _ShowVipInfo?.Invoke(vipModel);
            _RefreshOrder?.Invoke(new RefreshOrderParam() { IsMaxIndex = true });
            OrderPriceTotal();
        }
        #endregion

        #region 提货
        /// <summary>
        /// 提货：把订单明细按订单价放进购物车（原单号、销售方式由调用方设置）
        /// </summary>
        /// <param name="details">订单明细</param>
        /// <param name="vip">订单会员</param>
        /// <param name="order">订单</param>
        public static void PickUpGoodsToItemControls(List<pos_detail> details, vip_infoResult vip, pos_masterorderResult order)
        {
            BizItemInfo bizItemInfo = new BizItemInfo();
            if (vip != null && !string.IsNullOrEmpty(vip.vip_no))
                vipModel = new VipInfoModel { VipInfo = vip, VipTypeInfo = new BizVipInfo().SelectVipTypeInfo(SysPara.softid, vip.viptype_no) };
            foreach (pos_detail detail in details)
            {
                bi_item item = bizItemInfo.GetItemInfo(SysPara.softid, Utils.ToIntEx(detail.item_id));
                if (item == null) continue;
                OrderItemControl orderItem = new OrderItemControl();
                orderItem.bi_T_Item_Info = item;
                orderItem.vip_Info = vipModel?.VipInfo;
                orderItem.vip_Type = vipModel?.VipTypeInfo;
                orderItem.Price = detail.real_prc.GetValueOrDefault();
                orderItem.Num = Math.Abs(detail.sub_qty.GetValueOrDefault());
                orderItem.FlowNo = GetFlowNo(false);
                itemControls.Add(orderItem);
                orderItem.GridViewSort = itemControls.Count;
            }
            _ShowVipInfo?.Invoke(vipModel);
            _RefreshOrder?.Invoke(new RefreshOrderParam() { IsMaxIndex = true });
            OrderPriceTotal();
        }
        #endregion
    }
}
