/*
 * Dispatches one main-screen command: the ShowWindow value picks a case, and roleTag is the
 * permission tag most cases pass to AuthOper.Authorized. The cases share the form's state:
 * deskInfo, sheetNo, posSale, vipInfo, the working list uFoodLst, and the helper forms frmItemOpt
 * and frmItemDesk. Cases that can change an order usually check IsOrderLock(false) first, many
 * then call CheckIsPay and the authorization check, and item edits end by refreshing
 * uCtrlShoppingCart and calling StaticDelegate._StaRefreshShoppingCart so the second cart view
 * sees the change. A case that ends with break reaches a common tail that reselects the desk and,
 * in cloud mode, sends the command name and sheet number over the socket; any return skips that
 * tail.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.WMVIP;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Pay;
namespace MILELOR.Food.POS
{
    public partial class FrmMain : Form
    {
        #region 主界面显示切换

        /// <summary>
        /// 主界面显示切换
        /// </summary>
        private void ShowMainFrom(ShowWindow showWindow, string roleTag)
        {
           
            // While the pay panel is showing and an online payment has already covered part of the
            // bill, only bar mode may go on. In every other mode the method returns here, before
            // the switch and before the tail that reselects the desk.
            if (mainShowStatus == MainShowStatus.Pay && uCtrlPay.IsOnLinePay())
            {
                // Bar mode skips the block, so in bar mode the command still runs even though an
                // online payment is pending.
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    MessageBoxEx.Show("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                    return;
                }
            }
            // Passed by ref to every AuthOper.Authorized call below. The MianDan case hands its
            // value after authorization to FrmFreeOrder.AuthUserId, and the AddName case passes it
            // to UpdateNumber, so whatever Authorized writes here is used later and is not only
            // failure text.
            string failReason = string.Empty;
            switch (showWindow)
            {
                #region 开台
                // Opening a desk takes the desk selected in uCtrlDesk as the current deskInfo. The
                // lock test runs before OrderLock(true), so the lock call is made only when
                // IsOrderLock(false) reported no lock.
                case ShowWindow.KaiTai:
                    //开台
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台！");
                        return;
                    }
                    //验证是否锁台
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    // Runs only for a selected desk that passed the lock test. No cart or sheet is
                    // loaded in this case; the tail then reselects the desk by lbldr_no.
                    OrderLock(true);
                    break;
                #endregion
                #region 删除所有品项
                // Deleting every line works on the list from GetAllDelSale. Points-exchange lines
                // are taken out first, then the rest are deleted and their stock effect is
                // checked. Set-menu lines are checked as one batch and other lines one at a time.
                case ShowWindow.ShanChuSuoYouPinXiang:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    // uFoodLst is a shared form field, so the filtered list left here is also what
                    // later code in this form sees as the working list.
                    uFoodLst = uCtrlShoppingCart.GetAllDelSale();

                    //删除所有品项时，需要排除积分兑换的品项
                    List<UserItemFood> lstOut = uFoodLst.FindAll(x => x.SpecType == "40");
                    // Example: five lines, two of them with SpecType "40". The loop removes those
                    // two by reference, the message tells the user, and only three lines reach
                    // DelAllItem.
                    if (lstOut != null && lstOut.Count > 0)
                    {
                        for (int i = 0; i < lstOut.Count; i++)
                        {
                            uFoodLst.Remove(lstOut[i]);
                        }
                        MessageBoxEx.Show("已排除积分兑换的品项");
                    }


                    // The delete request is made before the stock checks below. If a check returns
                    // false, the method returns without refreshing the cart, writing the log or
                    // running the common tail.
                    frmItemOpt.DelAllItem(uFoodLst, roleTag);
                    // Lines whose itemcs_flag is "1" go into cookItemLst with a negated quantity:
                    // a line of quantity 2 becomes item_qty -2. The batch is passed to
                    // CheckItemNothing in one call after the loop, while every other line is
                    // checked at once through the two-argument overload.
                    List<bi_itemParam> cookItemLst = new List<bi_itemParam>();
                    foreach (UserItemFood item in uFoodLst)
                    {
                        if (item.itemInfo.itemcs_flag == "1")
                        {
                            cookItemLst.Add(new bi_itemParam()
                            {
                                item_id = item.itemInfo.item_id,
                                item_name = item.itemInfo.item_name,
                                item_qty = -item.item_qty
                            });
                        }
                        else
                        {
                            // Each line that is not a set menu is checked on its own with its
                            // negated quantity. The first false result stops the whole command.
                            if (!CheckItemNothing(item.itemInfo, -item.item_qty))
                            {
                                return;
                            }
                        }
                    }

                    // The batch check runs only if at least one set-menu line was collected. An
                    // empty list skips it.
                    if (cookItemLst.Count > 0)
                    {
                        if (!CheckItemNothing(cookItemLst))
                        {
                            return;
                        }
                    }

                    // The list is redrawn from the filtered uFoodLst, so points-exchange lines
                    // stay in view. SelectItem runs after the redraw so a line is selected again.
                    // When the cart has no new lines left, StopSaveOrder is called.
                    uCtrlShoppingCart.RefreshSaleLst(uFoodLst, saleIndexPage);
                    uCtrlShoppingCart.SelectItem();
                    if (!uCtrlShoppingCart.IsNew())
                    {
                        StopSaveOrder();
                    }
                    // After a bulk delete, nothing is left to show tastes or sizes for, so
                    // LoadTasteSize gets a bi_itemParam that carries only item_id -1000. The
                    // single-delete case below passes the same value when no new line is selected.
                    uCtrlSale.LoadTasteSize(new bi_itemParam() { item_id = -1000 });
                    // The static hook is optional and is called only when something has subscribed
                    // to it. It gets the cart's current list and the page index, so the second
                    // cart view matches the cart after the change.
                    if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    //记录订单日志
                    pos_log posListLog = new pos_log();
                    posListLog.oper_type = Utils.ToStringEx(OperType.ShanChu);
                    posListLog.sheet_no = deskInfo.sheet_no;
                    posListLog.oper_txt = "群删";
                    BLL.BizLog.AddOperDetailLog(posListLog);
                    break;
                #endregion
                #region 删除
                // Single delete builds a fresh FrmMainOpt tied to pnlSaleDetail and works on the
                // current selection. It deletes through the cart by the first line's PrimaryId,
                // then reloads the selection before the cart is redrawn.
                case ShowWindow.ShanChu:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    frmItemOpt = new FrmMainOpt(String.Empty, pnlSaleDetail);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    // An empty or missing selection stops here. This is what lets the
                    // FirstOrDefault calls below read members without a null check.
                    if (uFoodLst == null || uFoodLst.Count == 0)
                    {
                        MessageBoxEx.Show("请先选择要删除的品项");
                        return;
                    }
                    // DelItem may decline, for example when the role is refused. On false nothing
                    // else happens, including the stock checks and the log entry.
                    bool ret = frmItemOpt.DelItem(uFoodLst, roleTag);
                    if (!ret) return;
                    // The first selected line's item info is captured now because uFoodLst is
                    // reassigned twice further down. The log entry at the end names this item.
                    bi_itemParam item1 = uFoodLst.FirstOrDefault().itemInfo;
                    foreach (UserItemFood lst in uFoodLst)
                    {
                        // For a set-menu head line, the stock check covers its child lines. Every
                        // cart control that is a non-primary UserItemFood with the same PrimaryId
                        // is collected with its negated quantity and checked in one batch. Any
                        // other line is checked on its own.
                        if (lst.itemInfo.isPrimary && lst.itemInfo.itemcs_flag == "1")
                        {
                            List<bi_itemParam> cookDetailLst = new List<bi_itemParam>();
                            // saleLst holds WinForms controls, so each one is type-tested before
                            // it is cast to UserItemFood. Controls of other types are skipped.
                            foreach (System.Windows.Forms.Control item in uCtrlShoppingCart.saleLst)
                            {
                                if (item is UserItemFood)
                                {
                                    if (!((UserItemFood)item).itemInfo.isPrimary &&
                                        ((UserItemFood)item).PrimaryId == lst.PrimaryId)
                                    {
                                        cookDetailLst.Add(new bi_itemParam()
                                        {
                                            item_id = ((UserItemFood)item).itemInfo.item_id,
                                            item_name = ((UserItemFood)item).itemInfo.item_name,
                                            item_qty = -((UserItemFood)item).item_qty
                                        });
                                    }
                                }
                            }
                            // A set-menu head with no matching children gives an empty list, and
                            // no check is made for it. The head's own quantity is never checked on
                            // this path.
                            if (cookDetailLst.Count > 0)
                            {
                                if (!CheckItemNothing(cookDetailLst))
                                {
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (!CheckItemNothing(lst.itemInfo, -lst.item_qty))
                            {
                                return;
                            }
                        }
                    }
                    // Deletion is keyed by the first line's PrimaryId plus the sheet number, not
                    // by each selected line. Only the first line's group is passed to the cart.
                    uCtrlShoppingCart.DelItem(uFoodLst.FirstOrDefault().PrimaryId, sheetNo);
                    // When the deleted line belonged to a group, the selection is fetched again by
                    // that PrimaryId. RefreshSaleLst then gets the cart's current lines for the
                    // group instead of the stale list.
                    if (uFoodLst != null && uFoodLst.Count > 0 && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
                    {
                        uFoodLst = uCtrlShoppingCart.GetSelectedSale(uFoodLst[0].PrimaryId);
                    }
                    uCtrlShoppingCart.RefreshSaleLst(uFoodLst, saleIndexPage);
                    uCtrlShoppingCart.SelectItem();
                    if (!uCtrlShoppingCart.IsNew())
                    {
                        StopSaveOrder();
                    }
                    // After the redraw the selection is read again. If a new, unsent line is still
                    // selected, its tastes and sizes are loaded. Otherwise the taste panel gets
                    // the -1000 item, as after a bulk delete.
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0 && uFoodLst[0].isNew)
                    {
                        uCtrlSale.LoadTasteSize(uFoodLst[0].itemInfo);
                    }
                    else
                    {
                        uCtrlSale.LoadTasteSize(new bi_itemParam() { item_id = -1000 });
                    }
                    if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);

                    //记录订单日志
                    posListLog = new pos_log();
                    posListLog.oper_type = Utils.ToStringEx(OperType.ShanChu);
                    posListLog.sheet_no = deskInfo.sheet_no;
                    posListLog.item_id = item1.item_id;
                    posListLog.oper_txt = "删除菜品：" + item1.item_name;
                    BLL.BizLog.AddOperDetailLog(posListLog);

                    break;
                #endregion
                #region 减数量
                // This case calls frmItemOpt.btnAdd_Click on the selection; the SubItem case below
                // has the same structure but calls btnSub_Click. Only the first selected line's
                // flags decide: it must be new, and it must not be a weighed item, since those go
                // through WeighItem.
                case ShowWindow.JianShaoSL:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            if (uFoodLst[0].itemInfo.weigh_flag == "1")
                            {
                                MessageBoxEx.Show("请使用称重确认功能！");
                                return;
                            }
                            // After the helper changes the quantity, RefreshSaleLst(true) redraws
                            // the cart and the static hook refreshes the second view. No order
                            // save is made here because only new lines reach this point.
                            frmItemOpt.btnAdd_Click(uFoodLst, roleTag);
                            //刷新
                            uCtrlShoppingCart.RefreshSaleLst(true);
                            //刷新下单品项展示
                            if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                        }
                        else
                        {
                            // Lines that were already sent (isNew false) cannot have their
                            // quantity changed here. The same rule holds in the next two cases.
                            MessageBoxEx.Show("已落单品项不允许修改数量！");
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        return;
                    }
                    break;
                #endregion
                #region 减少数量
                // Same checks as JianShaoSL: a selection is needed, the first line must be new and
                // must not be weighed. The only difference is the helper, btnSub_Click.
                case ShowWindow.SubItem:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            if (uFoodLst[0].itemInfo.weigh_flag == "1")
                            {
                                MessageBoxEx.Show("请使用称重确认功能！");
                                return;
                            }
                            frmItemOpt.btnSub_Click(uFoodLst, roleTag);
                            //刷新
                            uCtrlShoppingCart.RefreshSaleLst(true);
                            //刷新下单品项展示
                            if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许修改数量！");
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        return;
                    }
                    break;
                #endregion
                #region 修改数量
                // Setting an exact quantity has one more rule than the add and subtract cases. A
                // set-menu child, which is a non-primary line with a non-blank PrimaryId, is
                // refused because its quantity follows its head line.
                case ShowWindow.XiuGaiSL:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            //套菜明细选择时不允许
                            if (!uFoodLst[0].itemInfo.isPrimary && !String.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
                            {
                                MessageBoxEx.Show("套菜明细不能单独修改数量！");
                                return;
                            }
                            //称重菜品
                            if (uFoodLst[0].itemInfo.weigh_flag == "1")
                            {
                                MessageBoxEx.Show("请使用称重确认功能！");
                                return;
                            }

                            // btnQty_Click asks for and applies the new quantity. Refreshing the
                            // cart and the hook afterwards keeps the totals and the second view in
                            // step.
                            frmItemOpt.btnQty_Click(uFoodLst, roleTag);
                            //刷新
                            uCtrlShoppingCart.RefreshSaleLst(true);
                            //刷新下单品项展示
                            if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许修改数量！");
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        return;
                    }
                    break;
                #endregion
                #region 改价
                // Price change reuses the existing frmItemOpt rather than building a new one. It
                // is refused for points-exchange lines in all cases, and for a sent line when
                // unsent lines are waiting in a CAL trade.
                case ShowWindow.XiuGaiJia:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst == null || !(uFoodLst.Count > 0))
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        return;
                    }
                    //已经提交单不能修改，此规则的保留条件是有未落单菜品
                    if (!uFoodLst[0].isNew)
                    {
                        // When the rule triggers, the screen goes back to the normal layout
                        // through mainShowStatus and MainShow before returning, so the user lands
                        // where lines can be sent.
                        if (uCtrlShoppingCart.IsNew() && SysParam.Trade == PosTrade.CAL)
                        {
                            MessageBoxEx.Show("有未落单的新菜品，请先落单！");
                            mainShowStatus = MainShowStatus.normal;
                            MainShow();
                            return;
                        }
                    }

                    //积分兑换菜品的价格不允许修改（不论有没有未落单菜品）
                    if (uFoodLst[0].SpecType == "40")
                    {
                        MessageBoxEx.Show("积分兑换品项不允许改价！");
                        return;
                    }

                    // A false result means the price dialog was cancelled or refused. The method
                    // then returns with no refresh and no save.
                    bool result1 = frmItemOpt.btnChangePrc_Click(uFoodLst, roleTag, sheetNo);
                    if (!result1) return;
                    //刷新
                    uCtrlShoppingCart.RefreshSaleLst(true);
                    // A sent line's new price has to be written to the stored order. IsSave is
                    // true only when the cart has no new lines. Example: repricing a sent line
                    // while one new line sits in the cart sets IsSave false before
                    // SaveOrder(false, false).
                    if (uFoodLst != null && uFoodLst.Count > 0 && !uFoodLst[0].isNew)
                    {
                        if (!uCtrlShoppingCart.IsNew()) IsSave = true;
                        else IsSave = false;
                        SaveOrder(false, false);
                    }
                    if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    break;
                #endregion
                #region 折扣
                // Entry test for a single-line discount. Let A be ((IsNew or Trade is not CAL) and
                // Trade is not MAL); the block runs when A is false or in bar mode. Example: CAL
                // with unsent lines gives A true, so it is blocked unless bar. CAL with none gives
                // A false and runs. MAL always runs. Any other trade runs only in bar mode.
                case ShowWindow.ZheKou:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (!((uCtrlShoppingCart.IsNew() || SysParam.Trade != PosTrade.CAL) && SysParam.Trade != PosTrade.MAL) ||
                        (PosConfig.PosInstance.itemSetup.isBar))
                    {
                        // The checks run in order and the first one that fails stops the command:
                        // payment state, a banquet desk (main_flag "2" or "3"), a whole-order
                        // discount already applied, then the properties of the selected line.
                        if (CheckIsPay()) return;
                        if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                        {
                            MessageBoxEx.Show("宴席不允许单品打折！");
                            return;
                        }
                        if (StaticModel.FindDiscount)
                        {
                            MessageBoxEx.Show("此订单已经整单折扣过，如果需要重新单品打折请先取消整单折扣!");
                            return;
                        }
                        // The discount works on the single selected control, not on the selection
                        // list that the other cases use.
                        UserItemFood food = uCtrlShoppingCart.GetSelectedSaleControls();
                        if (food == null)
                        {
                            MessageBoxEx.Show("请先选中一个商品");
                            return;
                        }
                        // ChildSort values of 10000 and up mark set-menu child lines here, and
                        // those are refused.
                        if (food.ChildSort >= 10000)
                        {
                            MessageBoxEx.Show("套菜子菜不能单独打折！");
                            return;
                        }
                        if (food.itemInfo.zk_flag != "1")
                        {
                            MessageBoxEx.Show("此商品不允许折扣！");
                            return;
                        }
                        // A line with SpecType "10" whose item has currentprc_flag other than "1"
                        // is refused with the message for price-changed goods.
                        if (food.SpecType == "10")
                        {
                            if (food.itemInfo != null && food.itemInfo.currentprc_flag != "1")
                            {
                                MessageBoxEx.Show("改价商品不允许折扣！");
                                return;
                            }
                        }
                        if (food.give_flag == 1)
                        {
                            MessageBoxEx.Show("赠送商品不允许折扣！");
                            return;
                        }
                        // A line whose returned quantity equals its quantity is fully returned and
                        // cannot be discounted. A partly returned line passes this check.
                        if (food.ret_totalqty == food.item_qty)
                        {
                            MessageBoxEx.Show("退品商品不允许折扣！");
                            return;
                        }
                        if (food.SpecType == "40")
                        {
                            MessageBoxEx.Show("积分兑换商品不允许折扣！");
                            return;
                        }
                        if (food.isChanged)
                        {
                            MessageBoxEx.Show("套菜子菜无限制换菜不允许折扣！");
                            return;
                        }
                        // Outside bar mode the helper gets the pay amount, desk and member. When
                        // it sets isGo to false, the pay screen is opened at once through
                        // btnPay_Click_1.
                        if (!PosConfig.PosInstance.itemSetup.isBar)
                        {
                            bool isGo = true;
                            frmItemOpt.btnDiscount_Click(food, roleTag, sheetNo, dPayAmt, deskInfo, vipInfo, out isGo);
                            if (!isGo)
                            {
                                btnPay_Click_1(null, null);
                            }
                        }
                        else if (SysParam.Trade == PosTrade.CAL && PosConfig.PosInstance.itemSetup.isBar)
                        {
                            if (!food.isNew)
                            {
                                MessageBoxEx.Show("已支付品项不允许折扣！");
                                return;
                            }
                            bool isGo = true;
                            // The bar helper returns a reworked sale. Each detail row is matched
                            // to a cart line by sheet_sort, but only among set-menu heads,
                            // standalone single items and multi-serving heads, so child lines
                            // never take a row. A matched row gets the cart line's item info
                            // before the cart reloads from the sale.
                            PosSaleParam poslist = frmItemOpt.btnDiscount_Click(food, roleTag, sheetNo, posSale, out isGo);
                            if (!isGo && poslist != null)
                            {
                                uFoodLst = uCtrlShoppingCart.GetAllSale();
                                for (int i = 0; i < poslist.details.Count; i++)
                                {
                                    UserItemFood tempFood = uFoodLst.Find(x => x.Sort == poslist.details[i].sheet_sort &&
                                    ((x.itemInfo.itemcs_flag == "1" && x.itemInfo.isPrimary == true) //套菜主项
                                        || (x.itemInfo.itemcs_flag == "0" && String.IsNullOrWhiteSpace(x.PrimaryId))//单品
                                        || ( x.itemInfo.many_flag == "1" && x.itemInfo.isPrimary == true ) //一品多吃                                    
                                        ));
                                    if (tempFood != null)
                                    {
                                        poslist.details[i].item = tempFood.itemInfo;
                                    }
                                }
                                // BarLoadingSaleDetail redraws the cart from the discounted sale.
                                // The pay screen then opens because isGo is false on this path.
                                uCtrlShoppingCart.BarLoadingSaleDetail(poslist, true);
                                if (!isGo)
                                {
                                    btnPay_Click_1(null, null);
                                }
                            }
                        }
                        // The hook runs on every path into this block, including the paths where
                        // the helper applied nothing.
                        if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    }
                    else
                    {
                        MessageBoxEx.Show("有未落单出品，请先落单！");
                    }
                    break;
                #endregion
                #region 整单折扣
                // Whole-order discount checks for a banquet desk before the trade test, unlike the
                // single-line case, which checks it inside the block. The trade and bar test that
                // follows is the same one worked through above.
                case ShowWindow.ZhengDanZhekou:

                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                    {
                        MessageBoxEx.Show("宴席不允许整单打折！");
                        return;
                    }
                    if (!((uCtrlShoppingCart.IsNew() || SysParam.Trade != PosTrade.CAL) && SysParam.Trade != PosTrade.MAL) ||
                        PosConfig.PosInstance.itemSetup.isBar)
                    {
                        if (CheckIsPay()) return;
                        uFoodLst = uCtrlShoppingCart.GetSaleLst;
                        bool isGo = true;
                        if (!PosConfig.PosInstance.itemSetup.isBar)
                        {
                            // The last amount argument is accountAmt + freeAmt - Overmoney_amt.
                            // Example: an account of 100 with 10 free and 5 over gives 105. The
                            // helper gets the whole saleLst along with the minimum-spend, cover
                            // and service amounts from the pay panel.
                            frmItemOpt.btnAllDiscount_Click(uCtrlShoppingCart.saleLst, roleTag, sheetNo, dPayAmt, deskInfo, uCtrlPay.Parmincons_amt, uCtrlPay.cover_amt, uCtrlPay.service_amt,
                            uCtrlPay.accountAmt + uCtrlPay.freeAmt - uCtrlPay.Overmoney_amt, vipInfo, out isGo);
                            if (!isGo)
                            {
                                btnPay_Click_1(null, null);
                            }
                        }
                        else if (SysParam.Trade == PosTrade.CAL && PosConfig.PosInstance.itemSetup.isBar)
                        {
                            // In bar mode one sent line is enough to refuse the whole-order
                            // discount.
                            if (uFoodLst.Exists(x => !x.isNew))
                            {
                                MessageBoxEx.Show("存在已支付品项不允许整单折扣！");
                                return;
                            }
                            PosSaleParam poslist = frmItemOpt.btnAllDiscount_Click(roleTag, sheetNo, posSale, out isGo);
                            if (!isGo && poslist != null)
                            {
                                // The discount from the returned sale is copied into
                                // posSale.master when both masters exist. The detail rows are then
                                // mapped to cart lines with the same sort and kind rules as the
                                // single-line case.
                                if (posSale.master != null && poslist.master != null)
                                    posSale.master.discount = poslist.master.discount;
                                uFoodLst = uCtrlShoppingCart.GetAllSale();
                                for (int i = 0; i < poslist.details.Count; i++)
                                {
                                    UserItemFood tempFood = uFoodLst.Find(x => x.Sort == poslist.details[i].sheet_sort &&
                                    ((x.itemInfo.itemcs_flag == "1" && x.itemInfo.isPrimary == true) //套菜主项
                                        || (x.itemInfo.itemcs_flag == "0" && String.IsNullOrWhiteSpace(x.PrimaryId))//单品
                                        || ( x.itemInfo.many_flag == "1" && x.itemInfo.isPrimary == true )//一品多吃  
                                        ));
                                    if (tempFood != null)
                                    {
                                        poslist.details[i].item = tempFood.itemInfo;
                                    }
                                }
                                uCtrlShoppingCart.BarLoadingSaleDetail(poslist, true);
                                if (!isGo)
                                {
                                    btnPay_Click_1(null, null);
                                }
                            }
                        }
                        if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                        // After either path the desk is read again by dr_no, so deskInfo carries
                        // whatever the discount stored for the desk.
                        deskInfo = bizDesk.GetDeskInfo(deskInfo.dr_no);
                    }
                    else
                    {
                        MessageBoxEx.Show("有未落单出品，请先落单！");
                    }
                    break;
                #endregion
                #region 退
                // Returning items needs every line already sent. In a CAL trade with unsent lines,
                // the screen goes back to normal and the command stops. In other trades the else
                // branch at the end shows the message instead.
                case ShowWindow.Ret:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (uCtrlShoppingCart.IsNew() && SysParam.Trade == PosTrade.CAL)
                    {
                        MessageBoxEx.Show("有未落单的新菜品，请先落单！");
                        mainShowStatus = MainShowStatus.normal;
                        MainShow();
                        return;
                    }
                    if (!uCtrlShoppingCart.IsNew())
                    {
                        // The current cart page is saved before anything changes, so SaleLstPage
                        // can bring the user back to the same page after the redraw.
                        int saleIndex = saleIndexPage;
                        frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                        if (CheckIsPay()) return;
                        uFoodLst = uCtrlShoppingCart.GetSelectedSale();

                        if (uFoodLst != null && uFoodLst.Count > 0)
                        {
                            // Each check reads only the first selected line. It is refused when
                            // fully returned (for example 2 returned of 2 ordered), when its
                            // sell_way is "B", which the message treats as a return line, or when
                            // it is a points-exchange line.
                            if (uFoodLst[0].ret_totalqty > 0 && uFoodLst[0].ret_totalqty >= uFoodLst[0].item_qty)
                            {
                                MessageBoxEx.Show("没有多余的菜品可以退了！");
                                return;
                            }
                            if (uFoodLst[0].sell_way == "B")
                            {
                                MessageBoxEx.Show("该出品是退品，不能退！");
                                return;
                            }
                            if (uFoodLst[0].SpecType == "40")
                            {
                                MessageBoxEx.Show("积分兑换商品不允许退品！");
                                return;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("请选择要退的品项！");
                            return;
                        }
                        // RetItem carries out the return. Only on success is the cart redrawn, and
                        // if the line is marked isEdit, IsSave and IsUpdateSave are both set from
                        // the cart's IsNew state and the order is saved.
                        if (frmItemOpt.RetItem(uFoodLst, roleTag, sheetNo))
                        {
                            uCtrlShoppingCart.RefreshSaleLst(true);
                            if (uFoodLst.Count > 0 && uFoodLst[0].isEdit)
                            {
                                IsSave = IsUpdateSave = (!uCtrlShoppingCart.IsNew());
                                SaveOrder(false, false);
                            }
                            uCtrlShoppingCart.SaleLstPage(saleIndex);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("有未落单出品，请先落单！");
                    }
                    break;
                #endregion
                #region 换菜
                // Swapping a dish is allowed only for a new, non-points line that is a set-menu
                // child, which means itemcs_flag "1" and not the head. Heads and ordinary items
                // get the same refusal message.
                case ShowWindow.ChangeItem:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart, pnlSaleDetail);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            //积分兑换商品不允许换菜
                            if (uFoodLst[0].SpecType == "40")
                            {
                                MessageBoxEx.Show("积分兑换品项不允许换菜！");
                                return;
                            }

                            if (uFoodLst[0].itemInfo != null && uFoodLst[0].itemInfo.itemcs_flag == "1")
                            {
                                if (uFoodLst[0].itemInfo.isPrimary)
                                {
                                    MessageBoxEx.Show("不是套餐子项不允许换菜！");
                                    return;
                                }
                                decimal tempPriceBak = 0;
                                // ChangeParam carries the child and main ids and both backup
                                // prices. salePriceBak falls back to sale_prc when sale_prc_bak is
                                // null, which needs sale_prc to hold a value. salePrice is set to
                                // -1, and the member type and desk type are passed along.
                                ChangeParam changeP = new ChangeParam()
                                {
                                    ChildId = uFoodLst[0].itemInfo.child_id,
                                    ItemId = uFoodLst[0].itemInfo.main_id,
                                    salePriceBak1 = uFoodLst[0].sale_prc_bak1,
                                    salePriceBak = uFoodLst[0].itemInfo.sale_prc_bak == null ? uFoodLst[0].itemInfo.sale_prc.Value : uFoodLst[0].itemInfo.sale_prc_bak.Value,
                                    salePrice = -1,
                                    vipType = vipType,
                                    dr_type = deskInfo.drtype_no
                                };
                                // A copy of the old item is taken before the swap, with its
                                // quantity negated, because btnChangeFood_Click updates the line's
                                // itemInfo in place.
                                bi_itemParam itemInfo = new bi_itemParam()
                                {
                                    item_id = uFoodLst[0].itemInfo.item_id,
                                    item_name = uFoodLst[0].itemInfo.item_name,
                                    item_qty = -uFoodLst[0].itemInfo.item_qty
                                };
                                frmItemOpt.btnChangeFood_Click(uFoodLst, changeP, roleTag);
                                // When the item id changed, stock is rechecked for the old item
                                // and then the new one, both with quantity 0. Their results are
                                // ignored, so the swap stands either way, and StatisTotal
                                // recomputes the totals after it.
                                if (itemInfo.item_id != uFoodLst[0].itemInfo.item_id)
                                {
                                    CheckItemNothing(itemInfo, 0);
                                    CheckItemNothing(uFoodLst[0].itemInfo, 0);
                                }
                                uCtrlShoppingCart.StatisTotal();
                            }
                            else
                            {
                                MessageBoxEx.Show("不是套餐子项不允许换菜！");
                                return;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许换菜！");
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        return;
                    }
                    break;
                #endregion
                #region 送
                // Giving an item free is refused for return lines and points-exchange lines. In
                // bar mode, a new line can be given only when GetAllDelSale returns at most one
                // line.
                case ShowWindow.Give:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].sell_way == "B")
                        {
                            MessageBoxEx.Show("该出品是退品，不能赠送！");
                            return;
                        }
                        //积分兑换品项不允许赠送
                        if (uFoodLst[0].SpecType == "40")
                        {
                            MessageBoxEx.Show("积分兑换品项，不能赠送！");
                            return;
                        }

                        //酒吧的未结算订单只允许有一个赠送品项
                        if (uFoodLst[0].isNew && PosConfig.PosInstance.itemSetup.isBar)
                        {
                            List<UserItemFood> lstItem =  uCtrlShoppingCart.GetAllDelSale();
                            if (lstItem != null && lstItem.Count > 1)
                            {
                                MessageBoxEx.Show("存在多个未结算菜品，无法赠送\r\n 请保留一个未结算菜品作为赠送！");
                                return;
                            }
                        }

                        // After GiveItem the cart is redrawn. The save rule then depends on the
                        // automatic-order setting, and the two save blocks below exclude each
                        // other because they test that setting with opposite values.
                        frmItemOpt.GiveItem(uFoodLst, roleTag, sheetNo);
                        //刷新
                        uCtrlShoppingCart.RefreshSaleLst(true);
                        // With automatic ordering off, only a gift on an already sent line is
                        // saved at once. A gift on a new line waits for the normal send.
                        if (!PosConfig.PosInstance.setupOpSet.IsGiveAutomaticOrder)
                        {
                            if (!uFoodLst[0].isNew)
                            {
                                IsSave = true;
                                SaveOrder(false, false);
                            }
                        }
                        //赠送后也响应自动下单设置
                        if (uFoodLst[0].isEdit && PosConfig.PosInstance.setupOpSet.IsGiveAutomaticOrder)
                        {
                            IsSave = true;
                            SaveOrder(false, false);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("请选择要赠送的品项！");
                        return;
                    }
                    break;
                #endregion
                #region 退菜
                // Returning the whole desk is handed to RetDeskSale after the lock and payment
                // checks. Authorization is left to that method through roleTag.
                case ShowWindow.TD:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (CheckIsPay()) return;
                    RetDeskSale(roleTag);
                    break;
                #endregion
                #region 加口味
                // Tastes and cooking methods can be added only to new lines, and not to a set-menu
                // head or a multi-serving head. Authorization is checked after those rules, so a
                // refused line never brings up the permission prompt.
                case ShowWindow.JiaKouWei:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            if (uFoodLst[0].itemInfo.isPrimary && uFoodLst[0].itemInfo.itemcs_flag == "1")
                            {
                                MessageBoxEx.Show("套餐主项不允许添加口味做法！");
                                return;
                            }

                            if (uFoodLst[0].itemInfo.isPrimary && uFoodLst[0].itemInfo.many_flag == "1")
                            {
                                MessageBoxEx.Show("一品多吃不允许添加口味做法！");
                                return;
                            }


                            bool isAuthTaste = AuthOper.Authorized(roleTag, ref failReason);
                            if (!isAuthTaste)
                            {
                                return;
                            }
                            // FrmMainTasteEx gets the selection and the cart. btnTaste_Click runs
                            // its flow, and StatisTotal then recomputes totals for any priced
                            // tastes.
                            frmItemTaste = new FrmMainTasteEx(uFoodLst, uCtrlShoppingCart);
                            frmItemTaste.btnTaste_Click();
                            uCtrlShoppingCart.StatisTotal();
                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许添加口味做法！");
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        return;
                    }
                    break;
                #endregion
                #region 添加备注
                // The two event handlers are attached before ShowDialog so the remark dialog can
                // report results while it is open. The order master is written only when the
                // dialog ends with OK.
                case ShowWindow.AddRemark:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    bool isAuth2 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth2)
                    {
                        return;
                    }
                    FrmRemark frmRemark = new FrmRemark();
                    frmRemark.ResultRemark += new Action<Dictionary<string, string>>(frmRemark_ResultRemark);
                    frmRemark.SetRemarkEvent += new FrmRemark.SetRemarkEventHandler(frmRemark_SetRemarkEvent);
                    if (frmRemark.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        bool isSetPictureReason = false;
                        isSetPictureReason = LocalConfig.IsSetDetailMemo;
                        // A missing master, or one with an empty sign_time, is treated as not yet
                        // stored, so a new master is built with GetSaleMaster and inserted.
                        // Otherwise the existing master takes its memo from lblRemarts.Text and is
                        // updated. Both paths carry the IsSetDetailMemo flag from LocalConfig.
                        if (posSale.master == null || string.IsNullOrEmpty(posSale.master.sign_time))
                        {
                            PosSaleParam para = new PosSaleParam();
                            para.master = GetSaleMaster();
                            para.IsSetDetailMemo = isSetPictureReason;
                            bizSale.InsertMaster(para);
                        }
                        else
                        {
                            posSale.master.pos_memo = lblRemarts.Text;
                            posSale.IsSetDetailMemo = isSetPictureReason;
                            bizSale.UpdateMaster(posSale);
                        }
                    }
                    break;
                #endregion
                #region 并桌
                // Joining tables is checked in order: a desk is selected, the order has no payment
                // rows, the desk is not an original join desk unless the setting allows it, there
                // is no deposit, and the payment state passes.
                case ShowWindow.PagRDesk:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台");
                        return;
                    }
                    if (posSale.posPays != null && posSale.posPays.Count > 0)
                    {
                        MessageBoxEx.Show("该单已经存在付款记录，不能并桌！");
                        return;
                    }
                    // When IsUnionRetaindesk is on, a desk with main_flag "5" may be joined again.
                    // When it is off, such a desk is refused with the message about an original
                    // join desk.
                    if (PosConfig.PosInstance.setupOpSet.IsUnionRetaindesk) { }//能并原桌台
                    else
                    {
                        if (deskInfo.main_flag == "5")
                        {
                            MessageBoxEx.Show("该桌台已有并桌记录且为原桌台，不能再次并桌！");
                            return;
                        }
                    }

                    //验证是否存在押金，有则不允许并桌
                    pos_deposit para1 = new pos_deposit();
                    para1.bizType = BizType.JinJiPaiHan;
                    para1.softid = SysParam.softId;
                    para1.sheet_no = deskInfo.sheet_no;
                    PageQueryResult<pos_deposit> resultDeposit = new BizPosDeposit().GetListPos_Deposit(para1);
                    if (resultDeposit != null && resultDeposit.LstResult != null && resultDeposit.LstResult.Count > 0)
                    {
                        MessageBoxEx.Show("该桌台存在押金，不能并桌！");
                        return;
                    }

                    
                    if (CheckIsPay()) return;
                    // sheet_no is cleared before the join, so a non-empty value afterwards can
                    // only have been set by btnUnionDesk_Click. Only then are sheetNo and the
                    // opening-time label switched over.
                    frmItemDesk.sheet_no = string.Empty;
                    frmItemDesk.btnUnionDesk_Click(deskInfo, roleTag);
                    if (!string.IsNullOrWhiteSpace(frmItemDesk.sheet_no))
                    {
                        sheetNo = frmItemDesk.sheet_no;
                        lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
                    }
                    // The desk shown next is the one the join form reports. When it reports none
                    // and the desk is a join original, it is read again from storage. Otherwise
                    // the current deskInfo stays.
                    if (frmItemDesk.desk != null)
                        deskInfo = frmItemDesk.desk;
                    else if (deskInfo.UnionRetaindesk)
                    {//原桌台并桌
                        deskInfo = bizDesk.GetDeskInfo(deskInfo.dr_no);
                    }
                    // The rebind runs in a fixed order: desk room view, desk fields on the form,
                    // cart lines for sheetNo with the current members, totals, selection, and
                    // finally the navigation tab that the join form chose.
                    uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                    SetDeskInfo(deskInfo);
                    uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo, false);
                    uCtrlShoppingCart.StatisTotal();
                    uCtrlShoppingCart.SelectItem();
                    uCtrlDesk.NavClick(frmItemDesk.nav_tag, deskInfo.dr_no);
                    break;
                #endregion
                #region 拆桌
                // Splitting checks the desk and deposits the same way joining does. It calls
                // bizDesk.SplitDesk directly instead of going through frmItemDesk, and shows
                // either success or the returned errMsg.
                case ShowWindow.ChaiDesk:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台");
                        return;
                    }
                    pos_deposit para2 = new pos_deposit();
                    para2.bizType = BizType.JinJiPaiHan;
                    para2.softid = SysParam.softId;
                    para2.sheet_no = deskInfo.sheet_no;
                    PageQueryResult<pos_deposit> result = new BizPosDeposit().GetListPos_Deposit(para2);
                    if (result != null && result.LstResult != null && result.LstResult.Count > 0)
                    {
                        MessageBoxEx.Show("该桌台存在押金，不能拆桌！");
                        return;
                    }
                    if (CheckIsPay()) return;
                    frmItemDesk.sheet_no = string.Empty;
                    BizResult rr3 = bizDesk.SplitDesk(deskInfo);
                    if (rr3.bResult)
                    {
                        MessageBoxEx.Show("拆桌台成功");
                    }
                    else
                        MessageBoxEx.Show("拆桌台出错:" + rr3.errMsg);
                    // sheet_no on frmItemDesk is cleared before splitting, and the desk is
                    // reloaded from storage.
                    if (!string.IsNullOrWhiteSpace(frmItemDesk.sheet_no))
                    {
                        sheetNo = frmItemDesk.sheet_no;
                        lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
                    }
                    // The desk is always read again after the split, whatever the result, and the
                    // cart reloads for the current sheetNo.
                    deskInfo = bizDesk.GetDeskInfo(deskInfo.dr_no);
                    uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                    SetDeskInfo(deskInfo);
                    uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo, false);
                    uCtrlShoppingCart.StatisTotal();
                    uCtrlShoppingCart.SelectItem();
                    uCtrlDesk.NavClick(frmItemDesk.nav_tag, deskInfo.dr_no);
                    break;
                #endregion
                #region 变更桌台
                // Changing desk passes posSale.master.sign_time as the drTypeNo argument, or an
                // empty string when there is no master. It then rebinds the desk and cart for the
                // desk that the change form reports.
                case ShowWindow.ChangeDesk:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台");
                        return;
                    }
                    if (CheckIsPay()) return;

                    string drTypeNo = String.Empty;
                    if (posSale.master != null)
                    {
                        drTypeNo = posSale.master.sign_time;
                    }

                    frmItemDesk.btnChgDesk_Click(deskInfo, drTypeNo, roleTag);
                    if (frmItemDesk.desk != null)
                    {
                        deskInfo = frmItemDesk.desk;
                    }
                    uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                    SetDeskInfo(deskInfo);
                    uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo, false);
                    uCtrlDesk.NavClick(frmItemDesk.nav_tag, deskInfo.dr_no);
                    break;
                #endregion
                #region 点菜宝自动并桌
                // The automatic join only rebinds the desk room for the selected desk after
                // btnJoinDesk_Click. It does not reload the cart or the desk fields.
                case ShowWindow.AutoJoinDesk:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台！");
                        return;
                    }
                    //帐单情况下点菜宝不允许并桌
                    if (CheckIsPay()) return;
                    frmItemDesk.btnJoinDesk_Click(deskInfo, roleTag);
                    uCtrlDesk.BindDeskRoom(deskInfo.dr_no);

                    break;
                #endregion
                #region 解锁台
                // Unlocking skips the IsOrderLock check that guards the other cases, since it
                // removes locks. It needs authorization, a current sheetNo and a selected desk.
                case ShowWindow.UnLockDesk:
                    //解锁台
                    bool isAuth = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth)
                    {
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(sheetNo))
                    {
                        MessageBoxEx.Show("没有单据可以解锁！");
                        return;
                    }
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台！");
                        return;
                    }
                    // OrderLock_Del is called twice for the same sheet, once with true and once
                    // with false, and both calls always run.
                    BizResult resultLock = bizSale.OrderLock_Del(sheetNo, true);

                    BizResult resultLockP = bizSale.OrderLock_Del(sheetNo, false);

                    // Success is reported when either call succeeds. The failure message shows the
                    // first call's errMsg.
                    if ((resultLock != null && resultLock.bResult == true) || (resultLockP != null && resultLockP.bResult == true))
                    {
                        MessageBoxEx.Show("解锁成功！");
                    }
                    else
                    {
                        MessageBoxEx.Show("解锁失败，失败原因：" + resultLock.errMsg);
                    }

                    break;
                #endregion
                #region 转菜
                // Moving dishes to another desk is refused for banquets and for orders with
                // payment rows. The desk shown afterwards is the one btnTurnDesk_Click reports,
                // falling back to the current desk.
                case ShowWindow.ChangeFoodDesk:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台");
                        return;
                    }
                    if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                    {
                        MessageBoxEx.Show("宴席不能移菜！");
                        return;
                    }
                    if (posSale.posPays != null && posSale.posPays.Count > 0)
                    {
                        MessageBoxEx.Show("该单已经存在付款记录，不能移菜！");
                        return;
                    }
                    if (CheckIsPay()) return;
                    string oldDrNo = deskInfo.dr_no;
                    frmItemDesk.btnTurnDesk_Click(deskInfo, roleTag);
                    if (frmItemDesk.desk != null)
                    {
                        deskInfo = frmItemDesk.desk;
                    }
                    uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                    SetDeskInfo(deskInfo);
                    uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo, false);
                    uCtrlDesk.NavClick(frmItemDesk.nav_tag, deskInfo.dr_no);
                    break;
                #endregion
                #region 修改品项名称
                // Renaming passes whatever is selected straight to btnEditName_Click. Unlike the
                // other item cases, this one has no selection check or new-line check here.
                case ShowWindow.XiuGaiMingChen:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    frmItemOpt.btnEditName_Click(uFoodLst, roleTag);
                    uCtrlShoppingCart.RefreshSaleLst(true);
                    if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    break;
                #endregion
                #region 沽清
                // The out-of-stock screen needs authorization, and then only opens the dialog.
                case ShowWindow.GuQing:
                    bool isAuth1 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth1)
                    {
                        return;
                    }
                    FrmOutOfStock frmification = new FrmOutOfStock();
                    frmification.ShowDialog();
                    break;
                #endregion
                #region 设置
                // LocalConfig.Refresh runs after the settings dialog closes, so settings changed
                // there are read again before the tail runs.
                case ShowWindow.She:
                    FrmSetupNew posSetup = new FrmSetupNew();
                    posSetup.ShowDialog();
                    //重新缓存本地配置
                    LocalConfig.Refresh();
                    break;
                #endregion
                #region 更多
                case ShowWindow.More:
                    // The more-menu form gets the current show status and two callbacks. After it
                    // closes, SetShoppingCartShow redraws the right-hand order panel, since a menu
                    // command may have changed its layout.
                    FrmMoreMenu frm = new FrmMoreMenu(this.mainShowStatus);
                    frm.RefreshMenu += new Action(frm_RefreshMenu);
                    frm.EventResultMenu += new Action<sys_menuCodeParam>(frm_EventResultMenu);
                    frm.ShowDialog();

                    //刷新右侧点菜单
                    SetShoppingCartShow();
                    break;
                #endregion
                #region 厨显
                case ShowWindow.KitchenDisplay:
                    FrmDealNow frmdn = new FrmDealNow();
                    frmdn.ShowDialog();
                    break;
                #endregion
                #region 处理订单
                case ShowWindow.DealOrder:
                    FrmDealOff frmOff = new FrmDealOff();
                    frmOff.ShowDialog();
                    break;
                #endregion
                #region 提醒
                case ShowWindow.Reminder:
                    // The reminder checks payment state before it checks deskInfo. It passes the
                    // desk and the cart's saved lines for sheetNo, and registers RefreshReminder
                    // as the callback.
                    if (CheckIsPay()) return;
                    if (deskInfo != null)
                    {
                        bool isAuth4 = AuthOper.Authorized(roleTag, ref failReason);
                        if (!isAuth4)
                        {
                            return;
                        }
                        FrmReminder reminder = new FrmReminder(deskInfo, uCtrlShoppingCart.GetIsSaveList(sheetNo));
                        reminder._RefreshReminder = new FrmReminder.RefreshReminder(RefreshReminder);
                        reminder.ShowDialog();
                    }
                    else
                    {
                        MessageBoxEx.Show("桌台信息获取失败，请重新点击桌台界面进入！");
                    }
                    break;
                #endregion
                #region 营业员
                // Assigning salespeople builds the detail rows and taste rows from the cart, with
                // lstTaste filled through ref. The cart controls are sorted by Order before being
                // handed to FrmSaleMan.
                case ShowWindow.SaleMan:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (CheckIsPay()) return;
                    bool isAuth5 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth5)
                    {
                        return;
                    }
                    List<pos_detailtaste> lstTaste = null;
                    List<pos_detail> lstDetail = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref lstTaste, false);
                    List<pos_detail> lstDetailTemp = new List<pos_detail>();
                    lstDetailTemp = lstDetail;
                    List<UserItemFood> UserItemFoodTemps = new List<UserItemFood>();
                    UserItemFoodTemps = uCtrlShoppingCart.saleLst.OrderBy(p => p.Order).ToList();

                    FrmSaleMan frm5 = new FrmSaleMan(lstDetailTemp, UserItemFoodTemps);
                    if (frm5.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // After OK, the system value PosMustInputSaleNo picks the refresh. "0"
                        // reloads the sheet from storage with no desk or member data; any other
                        // value, including a missing one, calls RefreshSaleLstForAdd.
                        string strPosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo", false);
                        if (strPosMustInputSaleNo == "0")
                            uCtrlShoppingCart.LoadingSaleDetail(sheetNo, null, null, null, false);
                        else
                            uCtrlShoppingCart.RefreshSaleLstForAdd();
                    }
                    break;
                #endregion
                #region 开钱箱
                // Opening the cash drawer authorizes against the fixed tag "CashBox", not roleTag,
                // so this right is checked apart from the button's own role.
                case ShowWindow.Cashbox:
                    string failerEx = string.Empty;

                    bool isAuth6 = AuthOper.Authorized("CashBox", ref failReason);
                    if (!isAuth6)
                    {
                        return;
                    }
                    // In label print mode the drawer is opened through the printer only when
                    // IsConPrinter is set. Label mode without that flag does nothing. The
                    // configured command string is written to the debug log, and the print job
                    // itself is one line of plain text.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.Label)
                    {
                        if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                        {
                            string stringCmd = string.Empty;
                            //厅面 按开钱箱按键发送字符串
                            stringCmd = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                            Log.WriteDebug("开钱箱指令：" + stringCmd);
                            List<PrintText> list = new List<PrintText>() {
                                new PrintText()
                                {
                                    isBig=false,
                                    isCenter=false,
                                    text="打开钱箱"
                                }
                            };

                            // The print runs on a background thread, so the screen does not wait
                            // for the printer, and the thread does not keep the process alive on
                            // exit. Errors on that thread are not reported back here.
                            Thread printThread = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                            printThread.IsBackground = true;
                            printThread.Start(list);
                        }
                    }
                    else
                    {
                        //失败接口
                        if (!Cashbox.Open(ref failerEx))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + failerEx);
                        }
                    }
                    break;
                #endregion
                #region 免单
                // Free-order needs at least one cart line, payment state, authorization and a
                // non-banquet desk, checked in that order.
                case ShowWindow.MianDan:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (uCtrlShoppingCart.GetSaleLst == null || !(uCtrlShoppingCart.GetSaleLst.Count > 0))
                    {
                        MessageBoxEx.Show("请先点菜，没有菜品不能操作免单！");
                        return;
                    }
                    if (CheckIsPay()) return;
                    bool isAuth7 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth7)
                    {
                        return;
                    }
                    if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                    {
                        MessageBoxEx.Show("宴席不允许免单！");
                        return;
                    }

                    // posSale.master.free_amt is read before the bar test, so a master must exist
                    // in both modes. In bar mode both figures are then replaced: freeAmt comes
                    // from this.FreeAmt and amtTotal = accountAmt - paidAmt + freeAmt. Example:
                    // 200 - 50 + 20 = 170.
                    decimal amtTotal = uCtrlPay.accountAmt;
                    decimal freeAmt = Utils.ToDecimal(posSale.master.free_amt);
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        freeAmt = this.FreeAmt;
                        amtTotal = uCtrlPay.accountAmt - uCtrlPay.paidAmt + freeAmt;
                    }

                    // The free-order form gets the total, the current free amount, the sheet and
                    // the role. It reports the chosen amount back through freeOrder_ResultFreeAmt.
                    FrmFreeOrder freeOrder = new FrmFreeOrder(amtTotal, freeAmt, sheetNo, roleTag);
                    freeOrder.AuthUserId = failReason;
                    freeOrder.ResultFreeAmt += new Action<decimal>(freeOrder_ResultFreeAmt);
                    freeOrder.ShowDialog();
                    break;
                #endregion
                #region 打印
                // Printing runs after the lock, payment and authorization checks. Print() then
                // does the work.
                case ShowWindow.Print:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (CheckIsPay()) return;
                    bool isAuth8 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth8)
                    {
                        return;
                    }
                    Print();
                    break;
                #endregion
                #region 刷卡会员
                // Card member swipe is refused for banquet desks. The chosen member comes back
                // through frm_RetVipInfo.
                case ShowWindow.HuiYuKa:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (CheckIsPay()) return;
                    bool isAuth9 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth9)
                    {
                        return;
                    }
                    if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                    {
                        MessageBoxEx.Show("宴席不允许刷会员！");
                        return;
                    }
                    FrmVipInfo vip1 = new FrmVipInfo();
                    vip1.RetVipInfo += new Action<vip_infoParam>(frm_RetVipInfo);
                    vip1.ShowDialog();
                    break;
                #endregion
                #region 智鼎会员
                // The visibility of the other member interface is checked before the lock test, so
                // a terminal without it gets the message even when the order is locked.
                case ShowWindow.ZDHuiYuan:
                    if (!StaticModel.IsZDVisible)
                    {
                        MessageBoxEx.Show("没有配置智鼎接口");
                        return;
                    }
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (CheckIsPay()) return;
                    bool isAuth10 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth10)
                    {
                        return;
                    }
                    if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                    {
                        MessageBoxEx.Show("宴席不允许刷会员！");
                        return;
                    }
                    FrmZDVipInfo zd = new FrmZDVipInfo();
                    zd.RetZDVipInfo += new Action<ZDVipInfo>(frm_RetZDVipInfo);
                    zd.ShowDialog();
                    break;
                #endregion
                #region 规格
                // A size change is allowed only on a new line. The desk room type is looked up for
                // the desk's drtype_no and given to the form only when the query succeeds. With no
                // selection the case ends quietly.
                case ShowWindow.Size:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            bool isAuth12 = AuthOper.Authorized(roleTag, ref failReason);
                            if (!isAuth12)
                            {
                                return;
                            }
                            FrmSize frm12 = new FrmSize();
                            frm12.itemParam = uFoodLst[0].itemInfo;
                            PageQueryResult<bi_deskroom_typeParam> pageT = bizSale.GetDeskRoomType(deskInfo.drtype_no);
                            if (pageT.bResult)
                            {
                                frm12.desk = pageT.Result;
                            }
                            frm12.EventSizeInfoResult += new Action<bi_sizeParam>(uCtrlSale_EventSizeInfoResult);
                            // Totals are recomputed only when the size dialog returns OK. The size
                            // itself reaches the cart through uCtrlSale_EventSizeInfoResult.
                            if (frm12.ShowDialog() == DialogResult.OK)
                                uCtrlShoppingCart.StatisTotal();
                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许修改规格！");
                            return;
                        }
                    }
                    break;
                #endregion
                #region 称重确认
                // Weight confirmation authorizes first and has no lock check. It is refused for
                // lines with any returned quantity and for set-menu children, and lines without
                // weigh_flag "1" are ignored.
                case ShowWindow.WeighItem:
                    bool isAuth13 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth13)
                    {
                        return;
                    }
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart, sheetNo);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        //判断菜品是否退菜
                        if (uFoodLst[0].ret_totalqty > 0)
                        {
                            MessageBoxEx.Show("退品商品不允许称重确认！");
                            return;
                        }
                        if (uFoodLst[0].itemInfo.weigh_flag == "1")
                        {
                            if (!uFoodLst[0].itemInfo.isPrimary && !String.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
                            {
                                MessageBoxEx.Show("套菜明细不能单独称重确认！");
                                return;
                            }
                            // ModifyScale gets the line's current quantity as the starting weight.
                            frmItemOpt.ModifyScale(uFoodLst, uFoodLst[0].item_qty);
                            // The refresh depends on the line's state. A new line is redrawn. A
                            // sent line in a CAL trade reloads the sheet from storage, since the
                            // weight was written there. In other trades only the totals are
                            // recomputed.
                            if (uFoodLst[0].isNew)
                            {
                                uCtrlShoppingCart.RefreshSaleLst(true);
                            }
                            else
                            {
                                if (SysParam.Trade == PosTrade.CAL)
                                {
                                    uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo, false);
                                }
                                else
                                {
                                    uCtrlShoppingCart.StatisTotal();
                                }
                            }
                            if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                        }
                    }

                    break;
                #endregion
                #region 宅配-下单
                // A delivery order reads the delivery type through ref parameters. An empty
                // typeName means nothing was chosen, and the case ends without a message.
                case ShowWindow.SendOrder:
                    try
                    {
                        uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                        if (uFoodLst != null && uFoodLst.Count > 0)
                        {
                            string typeNo = string.Empty;
                            string typeName = string.Empty;
                            string kind = string.Empty;
                            frmItemOpt.DeliveryInfo_Click(ref typeNo, ref typeName, ref kind);
                            if (!string.IsNullOrEmpty(typeName))
                            {
                                // After a successful delivery order, the return skips the desk
                                // reselect and cloud broadcast at the end of the method.
                                uCtrlSale.DeliveryOrder(typeNo, typeName, kind);
                                MessageBoxEx.Show("外送下单成功！");
                                return;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("请先选择品项！");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        MessageBoxEx.Show("外送下单失败：" + ex.Message);
                    }
                    break;
                #endregion
                #region 宅配-管理
                case ShowWindow.SendAdministration:
                    frmItemOpt.DeliveryAdministration_Click();
                    break;
                #endregion
                #region 取货
                // Pickup runs FetchSale after the lock check, then refreshes the second cart view.
                case ShowWindow.FetchGoods:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    FetchSale();
                    if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    break;
                #endregion
                #region 叫起／起叫
                case ShowWindow.JiaoQiQiJiao:
                    // lstTaste and lstDetail are the variables declared in the SaleMan case, since
                    // a switch shares one scope. lstTaste is reset to null before it is filled
                    // through ref.
                    uFoodLst = uCtrlShoppingCart.GetAllDelSale();
                    lstTaste = null;
                    lstDetail = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref lstTaste, false);

                    if (lstDetail != null)
                    {
                        // Detail rows whose ret_qty equals sub_qty are dropped, and only the rows
                        // left are offered for hold and fire. If none remain, the user is told to
                        // enter such items first.
                        lstDetail = lstDetail.FindAll(x => x.ret_qty != x.sub_qty);
                    }
                    if (lstDetail != null && lstDetail.Count > 0)
                    {
                        // The hold and fire form gets the cart lines, the filtered details, the
                        // tastes, the sheet and a freshly built master. RefreshSaleLst(false)
                        // redraws the cart after the form closes.
                        FrmJQQJ jQQJ = new FrmJQQJ(uCtrlShoppingCart.GetSaleLst, lstDetail, lstTaste, sheetNo, GetSaleMaster());
                        jQQJ.ShowDialog();
                        uCtrlShoppingCart.RefreshSaleLst(false);
                    }
                    else
                    {
                        MessageBoxEx.Show("请先录入允许叫起/起叫菜品！");
                    }

                    break;
                #endregion
                #region 改名
                case ShowWindow.AddName:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    // Renaming the order number applies only in a CAL trade. Other trades pass
                    // through with no action.
                    if (SysParam.Trade == PosTrade.CAL)
                    {
                        if (CheckIsPay()) return;
                        bool isAuth15 = AuthOper.Authorized(roleTag, ref failReason);
                        if (!isAuth15)
                        {
                            return;
                        }
                        UpdateNumber(failReason);
                    }
                    break;
                #endregion
                #region 会员登录
                case ShowWindow.AddVip:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    // Member login needs a member number already set in SysParam.vip_no.
                    // frm_RetVipInfo(null) then looks that member up again.
                    if (!String.IsNullOrWhiteSpace(SysParam.vip_no))
                    {
                        if (CheckIsPay()) return;
                        bool isAuth17 = AuthOper.Authorized(roleTag, ref failReason);
                        if (!isAuth17)
                        {
                            return;
                        }
                        //反查会员信息
                        frm_RetVipInfo(null);
                        if (StaticDelegate._StaRefreshShoppingCart != null) StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    }
                    else
                    {
                        MessageBoxEx.Show("请先刷会员卡！");
                    }

                    break;
                #endregion
                #region 预定台
                case ShowWindow.DeskBooking:
                    frmItemDesk.btnBookingDesk_Click(roleTag);
                    break;
                #endregion
                #region 礼品券
                case ShowWindow.LiPinQuan:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    bool isAuth20 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth20)
                    {
                        return;
                    }

                    // With the WM member service enabled, the gift form takes the member's mobile
                    // number (null when there is no member), and the early return skips the common
                    // tail. Otherwise the gift voucher payment form opens with the amount still to
                    // pay and the pay panel's voucher dictionaries.
                    if (StaticModel.IsWMVip)
                    {
                        FrmWMGift frmGift = new FrmWMGift();
                        frmGift.VipNo = vipInfo?.vip_mobile;
                        frmGift.ShowDialog();
                        return;
                    }

                    FrmGiftVoucherPay frmGV = new FrmGiftVoucherPay(uCtrlPay.GetlblWaitPayAmt(), uCtrlPay.dicGiftVoucherPay, uCtrlPay.dicGiftVoucherPayNoNum);
                    if (vipInfo != null)
                    {
                        frmGV.Vip_no = vipInfo.vip_no;
                    }
                    frmGV.ShowDialog();
                    break;
                #endregion
                #region 智鼎印章
                case ShowWindow.ZDPrintSeal:
                    if (!StaticModel.IsZDVisible)
                    {
                        MessageBoxEx.Show("没有配置智鼎接口");
                        return;
                    }
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    bool isAuth21 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth21)
                    {
                        return;
                    }
                    // The stamp payment form starts with the amount still to pay and an empty
                    // dictionary.
                    FrmZDStampPay zdStampPay = new FrmZDStampPay(uCtrlPay.GetlblWaitPayAmt(), new Dictionary<string, decimal>());
                    zdStampPay.ShowDialog();
                    break;
                #endregion
                #region 积分兑换
                case ShowWindow.IntegralExChange:
                    if (IsOrderLock(false))
                    {
                        return;
                    }

                    // In bar mode, points exchange is refused while any unsettled line from
                    // GetAllDelSale exists.
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        List<UserItemFood> all = uCtrlShoppingCart.GetAllDelSale();
                        if (all != null && all.Count > 0)
                        {
                            MessageBoxEx.Show("当前订单存在未结算菜品，无法积分兑换。如需积分兑换，不能存在未结算菜品！");
                            return;
                        }
                    }

                    bool isAuth22 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth22)
                    {
                        return;
                    }
                    // The exchange form gets the cart, the desk view and the current desk. Its
                    // closing result comes back through frmExChange_EventClosed.
                    FrmVipIntegralExChange exChange = new FrmVipIntegralExChange(uCtrlShoppingCart, uCtrlDesk, deskInfo);
                    exChange.EventClosed += new Action<bool>(frmExChange_EventClosed);
                    exChange.ShowDialog();
                    break;
                #endregion
                #region 拖入会员卡
                // Reading an RFID card into the sale is handed to ReadRfidCardToSale after the
                // lock and authorization checks.
                case ShowWindow.RfidCard:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    bool isAuth25 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth25)
                    {
                        return;
                    }
                    ReadRfidCardToSale();
                    break;
                #endregion
                #region 订单保存
                // Saving the order is refused in bar mode. IsPrint is set before
                // btnOrderSave_Click so that the save handler sees the print request.
                case ShowWindow.OrderSave:
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        MessageBoxEx.Show("酒吧即付款模式，不能使用此功能！");
                        return;
                    }
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    bool isAuth26 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth26)
                    {
                        return;
                    }
                    this.IsPrint = true;
                    btnOrderSave_Click(null, null);
                    break;
                #endregion
                #region 完全重打

                // A full reprint of the desk sheet goes through RecepTionPrintDeskSheet after the
                // lock and authorization checks.
                case ShowWindow.FullRePrint:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    bool isAuth27 = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuth27)
                    {
                        return;
                    }
                    RecepTionPrintDeskSheet();
                    break;
                #endregion
                #region 开台防伪码
                // Making the desk check code is refused in bar mode. It uses the selected desk and
                // that desk's own sheet_no, not the form's sheetNo.
                case ShowWindow.OpenDeskSafeCode:
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        MessageBoxEx.Show("酒吧即付款模式，不能使用此功能！");
                        return;
                    }
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    deskInfo = uCtrlDesk.GetSelectedDesk();
                    if (deskInfo == null)
                    {
                        MessageBoxEx.Show("请先选择桌台");
                        return;
                    }
                    if (CheckIsPay()) return;


                    frmItemOpt.MakeSheetCheckCode(deskInfo, deskInfo.sheet_no);
                    break;
                #endregion
                #region 押金
                case ShowWindow.YaJin:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        MessageBoxEx.Show("酒吧模式不使用押金功能");
                        return;
                    }
                    // A deposit needs a desk with a dr_no. Both ways out of the dialog go on to
                    // the pay screen. An OK with a deposit used above zero goes there directly;
                    // otherwise SetDefaultDeposit(false) runs first.
                    if (deskInfo != null && !string.IsNullOrWhiteSpace(deskInfo.dr_no))
                    {
                        FrmDeposit frmDeposit = new FrmDeposit(deskInfo, dPayAmt, false, false);
                        frmDeposit.ShowDialog();
                        if (frmDeposit.DialogResult == System.Windows.Forms.DialogResult.OK && frmDeposit.UsePosDeposit_Amt > 0)
                            btnPay_Click_1(null, null);
                        else
                        {
                            SetDefaultDeposit(false);
                            btnPay_Click_1(null, null);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择桌台");
                        return;
                    }
                    break;
                #endregion
                #region 抹零
                case ShowWindow.ML:
                    if (IsOrderLock(false))
                    {
                        return;
                    }
                    if (uCtrlShoppingCart.GetSaleLst == null || !(uCtrlShoppingCart.GetSaleLst.Count > 0))
                    {
                        MessageBoxEx.Show("请先点菜，没有菜品不能操作手动抹零！");
                        return;
                    }
                    if (CheckIsPay()) return;
                    bool isAuthML = AuthOper.Authorized(roleTag, ref failReason);
                    if (!isAuthML)
                    {
                        return;
                    }
                    if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                    {
                        MessageBoxEx.Show("宴席不允许手动抹零！");
                        return;
                    }

                    // A manual rounding already applied is added back, so the keypad shows the
                    // amount before rounding. Example: an account of 99.50 with MLAmt 0.50 opens
                    // the keypad at 100.00.
                    decimal dcOrderAmt = uCtrlPay.accountAmt;
                    if (MLAmt > 0)
                        dcOrderAmt = dcOrderAmt + MLAmt;
                    FrmNumKeys frmkeys = new FrmNumKeys(OperType.ManualML);
                    frmkeys.OrderAmt = dcOrderAmt;
                    frmkeys.ShowDialog();
                    // Only a Yes result stores the entered amount in both posSale.master.ml_amt
                    // and MLAmt, then opens the pay screen. Any other result leaves the rounding
                    // unchanged.
                    if (frmkeys.DialogResult == DialogResult.Yes)
                    {
                        decimal resultmlamt = frmkeys.Result;
                        posSale.master.ml_amt = resultmlamt;
                        MLAmt = resultmlamt;
                        btnPay_Click_1(null, null);
                    }
                    break;
                #endregion
            }

            // Reached only through a break. The desk view reselects the desk whose number is shown
            // in lbldr_no, so the desk list matches any desk change made above.
            uCtrlDesk.SelDesk(lbldr_no.Text);



            // In cloud mode every command except More is announced over BizSocketServer as the
            // enum name, a colon and the current sheetNo, for example "Give:" followed by the
            // sheet number. sheetNo may be empty.
            if (SysParam.IsCloudModel)
            {
                if (showWindow != ShowWindow.More)
                    BizSocketServer.Instance.Send(String.Format("{0}:{1}", showWindow, sheetNo));
            }
        }
        #endregion
    }
}
