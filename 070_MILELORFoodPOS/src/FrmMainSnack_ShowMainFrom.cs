/*
 * Runs one toolbar or menu action of the snack-mode sales screen, chosen by the ShowWindow value
 * in a single switch. A typical case reads the current selection from uCtrlShoppingCart and
 * refuses it with a message box when the line's flags forbid the action. It then checks
 * authorization through AuthOper.Authorized with the passed role tag and hands the work to an
 * FrmMainOpt helper or a modal dialog. After a change it usually re-totals or refreshes the cart
 * and, when StaticDelegate._StaRefreshShoppingCart is set, passes that listener the cart list and
 * current page. Cases that alter the bill in cloud mode also send "SnackVipPay:" plus sheetNo over
 * the socket, and cases overwrite the shared fields uFoodLst and frmItemOpt as they go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System.Threading;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 3.0快餐主界面
    /// </summary>
    public partial class FrmMainSnack : Form
    {
        #region 内部方法

        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="showWindow">显示窗体</param>
        /// <param name="roleTag">权限</param>
        private void ShowMainFrom(ShowWindow showWindow, string roleTag)
        {
            // AuthOper.Authorized fills this through ref whenever a case authorizes; only the 免单
            // case reads it afterwards, handing it to FrmFreeOrder as AuthUserId.
            string authUserId = string.Empty;
            switch (showWindow)
            {
                #region 群删菜品
                // Works on every deletable line returned by GetAllDelSale, not on the selection,
                // and runs no authorization of its own in this case before DelAllItem receives
                // roleTag.
                case ShowWindow.群删:
                    {

                        // Null or empty m_ListPay means no partial payment is recorded yet; any
                        // entry shows the message, and the break leaves the switch before the cart
                        // is touched.
                        if (m_ListPay != null && m_ListPay.Count > 0)
                        {
                            MessageBoxEx.Show("已有部分支付，不可群删");
                            break;
                        }
                        //删除
                        uFoodLst = uCtrlShoppingCart.GetAllDelSale();
                        // Lines with SpecType "40" are kept out of the delete; the same value also
                        // blocks price change, discount and swapping further down. Because they
                        // are removed from uFoodLst before DelAllItem, they are neither deleted
                        // nor part of the stock checks that follow.
                        List<UserItemFood> lst5 = uFoodLst.FindAll(x => x.SpecType == "40");
                        if (lst5 != null && lst5.Count > 0)
                        {
                            // The loop walks lst5, a separate list built by FindAll, so removing
                            // from uFoodLst inside it does not disturb the iteration.
                            for (int i = 0; i < lst5.Count; i++)
                            {
                                uFoodLst.Remove(lst5[i]);
                            }
                            // The message is shown once, after all such lines are removed, and the
                            // delete then goes on with the rest.
                            MessageBoxEx.Show("已排除积分兑换的品项");
                        }

                        // The delete runs before the stock checks below. A failed stock check
                        // does not stop the cart refresh and the log entry.
                        frmItemOpt.DelAllItem(uFoodLst, roleTag);
                        // Lines with itemcs_flag "1" are gathered for one batched CheckItemNothing
                        // call, while every other line is checked on its own. Quantities are
                        // negated in both paths, so a line of 3 is passed as -3.
                        List<bi_itemParam> lst = new List<bi_itemParam>();
                        foreach (UserItemFood saleitem in uFoodLst)
                        {//处理有成本品项 恢复库存
                            // Only the item id, name and negated quantity are copied into the
                            // batch entry; the other fields of the new bi_itemParam keep their
                            // defaults.
                            if (saleitem.itemInfo.itemcs_flag == "1")
                            {//指定菜品
                                lst.Add(new bi_itemParam
                                {
                                    item_id = saleitem.itemInfo.item_id,
                                    item_name = saleitem.itemInfo.item_name,
                                    item_qty = -saleitem.item_qty
                                });
                            }
                            else
                            {
                                // A failed check here does not stop the cart refresh for this
                                // delete.
                                this.CheckItemNothing(saleitem.itemInfo, -saleitem.item_qty);
                            }
                        }
                        // Skipped when no line had itemcs_flag "1", so the batch overload is not
                        // called with an empty list.
                        if (lst.Count > 0)
                        {
                            this.CheckItemNothing(lst);
                        }
                        // The cart control gets the list that was deleted, already without the
                        // SpecType "40" lines, together with the current page saleIndexPage;
                        // SelectItem then picks a line in the redrawn cart.
                        uCtrlShoppingCart.RefreshSaleLst(uFoodLst, saleIndexPage);
                        uCtrlShoppingCart.SelectItem();
                        // The taste and size panel is loaded with a bi_itemParam whose item_id is
                        // -1000, the same value the 删菜 case passes when the newly selected line is
                        // not new.
                        uCtrlSale.LoadTasteSize(new bi_itemParam() { item_id = -1000 });
                        // The listener is optional; the null check lets the delete finish when
                        // nothing is subscribed.
                        if (StaticDelegate._StaRefreshShoppingCart != null)
                            StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);


                        //增加OperDetailLog
                        BizLog.AddOperDetailLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(OperDetailType.删除),
                            sheet_no = deskInfo.sheet_no,
                            oper_txt = "群删"
                        });

                        // In cloud mode the socket message goes out only after the cart refresh
                        // and the log entry, so it follows the completed delete.
                        if (SysParam.IsCloudModel)
                        {
                            socket.Send("SnackVipPay:" + sheetNo);
                        }


                    }
                    break;
                #endregion

                #region 删菜

                // Deletes only the selected lines. DelItem and every stock check must succeed
                // before the cart changes; a failure returns from the method, so no refresh, log
                // entry or socket message follows.
                case ShowWindow.删菜:
                    {
                        if (m_ListPay != null && m_ListPay.Count > 0)
                        {
                            // Same payment rule as the 群删 case: any recorded payment blocks the
                            // delete before a helper is created.
                            MessageBoxEx.Show("已有部分支付，不可删除");
                            break;
                        }
                        // A new FrmMainOpt bound to pnlSaleDetail replaces the shared helper here,
                        // whereas the 群删 case uses whichever frmItemOpt is current.
                        frmItemOpt = new FrmMainOpt(String.Empty, pnlSaleDetail);
                        //删除
                        uFoodLst = uCtrlShoppingCart.GetSelectedSale();

                        // An empty selection only shows a message; the whole delete lives in the
                        // else branch.
                        if (uFoodLst == null || uFoodLst.Count == 0)
                        {
                            MessageBoxEx.Show("请先选择要删除的品项");
                        }
                        else
                        {
                            // A false result ends the method with return rather than break, so
                            // nothing below runs.
                            bool bRe = frmItemOpt.DelItem(uFoodLst, roleTag);
                            if (!bRe) return;
                            // Taken before the cart changes so the log entry can still name the
                            // first selected line's item after it is gone.
                            bi_itemParam itemInfo = uFoodLst.FirstOrDefault().itemInfo;
                            foreach (UserItemFood saleitem in uFoodLst)
                            {
                                // A set-meal main line, isPrimary with itemcs_flag "1", is checked
                                // through its child lines: each non-primary cart line with the
                                // same PrimaryId enters a batch with its negated quantity.
                                // Example: a main with children of quantity 1 and 2 gives a batch
                                // of -1 and -2.
                                if (saleitem.itemInfo.isPrimary && saleitem.itemInfo.itemcs_flag == "1")
                                {//套餐 按主项删除
                                    List<bi_itemParam> lst = new List<bi_itemParam>();

                                    // Scans the whole saleLst rather than the selection, so
                                    // children are found even when only the main line is selected;
                                    // entries that are not UserItemFood are skipped.
                                    foreach (var item in uCtrlShoppingCart.saleLst)
                                    {
                                        if (item is UserItemFood)
                                        {
                                            if (!((UserItemFood)item).itemInfo.isPrimary
                                            && ((UserItemFood)item).PrimaryId == saleitem.PrimaryId)
                                            {
                                                lst.Add(new bi_itemParam
                                                {
                                                    item_id = ((UserItemFood)item).itemInfo.item_id,
                                                    item_name = ((UserItemFood)item).itemInfo.item_name,
                                                    item_qty = -((UserItemFood)item).item_qty
                                                });
                                            }
                                        }
                                    }
                                    if (lst.Count > 0)
                                    {
                                        // Unlike the 群删 case, a false stock check here returns
                                        // before anything is removed from the cart.
                                        if (!this.CheckItemNothing(lst))
                                            return;
                                    }
                                }
                                else
                                {
                                    // Every other selected line, including a child selected
                                    // directly, is checked on its own with its negated quantity.
                                    if (!this.CheckItemNothing(saleitem.itemInfo, -saleitem.item_qty))
                                        return;
                                }
                            }
                            //删除
                            uCtrlShoppingCart.DelItem(uFoodLst.FirstOrDefault().PrimaryId, sheetNo);
                            // DelItem removed lines by the first line's PrimaryId; a non-blank
                            // PrimaryId marks a set meal, and the selection is fetched again for
                            // that id before the redraw.
                            if (uFoodLst != null && uFoodLst.Count > 0 && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
                            {//套菜
                                uFoodLst = uCtrlShoppingCart.GetSelectedSale(uFoodLst[0].PrimaryId);
                            }
                            uCtrlShoppingCart.RefreshSaleLst(uFoodLst, saleIndexPage);
                            uCtrlShoppingCart.SelectItem();

                            // The selection is read again after SelectItem so the taste and size
                            // panel follows the line now selected: a new line shows its own item,
                            // anything else gets the item_id -1000 parameter.
                            uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                            if (uFoodLst != null && uFoodLst.Count > 0 && uFoodLst[0].isNew)
                            {
                                uCtrlSale.LoadTasteSize(uFoodLst[0].itemInfo);
                            }
                            else
                            {
                                uCtrlSale.LoadTasteSize(new bi_itemParam() { item_id = -1000 });
                            }

                            if (StaticDelegate._StaRefreshShoppingCart != null)
                                StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);

                            //增加OperDetailLog
                            BizLog.AddOperDetailLog(new pos_log
                            {
                                oper_type = Utils.ToStringEx(OperDetailType.删除),
                                sheet_no = deskInfo.sheet_no,
                                item_id = itemInfo.item_id,
                                oper_txt = string.Format("删除菜品：{0}", itemInfo.item_name)
                            });

                            // Sent only on the successful path, after the log entry.
                            if (SysParam.IsCloudModel)
                            {
                                socket.Send("SnackVipPay:" + sheetNo);
                            }

                        }
                    }
                    break;

                #endregion

                #region 数量加减
                // Quantity changes apply only to new lines (isNew); lines that are not new and
                // empty selections get messages. Weighed items, weigh_flag "1", are refused here
                // and pointed to the weighing confirmation.
                case ShowWindow.数量加:
                    // A new FrmMainOpt bound to the cart replaces the shared helper before the
                    // selection is read.
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            if (uFoodLst[0].itemInfo.weigh_flag == "1")
                            {
                                MessageBoxEx.Show("请使用称重确认功能！");
                                break;
                            }

                            // btnAdd_Click receives the selection and roleTag; the cart is then
                            // refreshed with RefreshSaleLst(true) and the listener is told.
                            frmItemOpt.btnAdd_Click(uFoodLst, roleTag);
                            uCtrlShoppingCart.RefreshSaleLst(true);
                            if (StaticDelegate._StaRefreshShoppingCart != null)
                                StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);

                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许修改数量！");
                        }


                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                    }
                    break;
                // Follows the plus case step for step, calling btnSub_Click in place of
                // btnAdd_Click.
                case ShowWindow.数量减:
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            if (uFoodLst[0].itemInfo.weigh_flag == "1")
                            {
                                MessageBoxEx.Show("请使用称重确认功能！");
                                break;
                            }
                            frmItemOpt.btnSub_Click(uFoodLst, roleTag);
                            uCtrlShoppingCart.RefreshSaleLst(true);

                            if (StaticDelegate._StaRefreshShoppingCart != null)
                                StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许修改数量！");
                        }


                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                    }
                    break;
                #endregion

                #region 套餐子项数量修改
                // On top of the plus and minus checks, a set-meal child (not primary but with a
                // non-blank PrimaryId) is refused, so a child's quantity cannot be set on its own.
                case ShowWindow.套餐数量修改:
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            if (!uFoodLst[0].itemInfo.isPrimary && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
                            {
                                MessageBoxEx.Show("套菜明细不能单独修改数量！");
                                break;
                            }

                            if (uFoodLst[0].itemInfo.weigh_flag == "1")
                            {
                                MessageBoxEx.Show("请使用称重确认功能！");
                                break;
                            }

                            frmItemOpt.btnQty_Click(uFoodLst, roleTag);
                            uCtrlShoppingCart.RefreshSaleLst(true);
                        }
                        else
                        {
                            MessageBoxEx.Show("已落单品项不允许修改数量！");
                            break;
                        }


                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        break;
                    }
                    // Reached only on the success path: each refusal above breaks out first, so
                    // the listener hears about the change only after btnQty_Click and the refresh.
                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    break;
                #endregion

                #region 改时价
                // Uses the shared frmItemOpt as it stands, without creating a new one. Empty
                // selections and SpecType "40" lines are refused, and the cart refreshes only when
                // btnChangePrc_Click returns true.
                case ShowWindow.改时价:
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst == null || uFoodLst.Count <= 0)
                    {
                        MessageBoxEx.Show("请先选择品项！");
                        break;
                    }
                    else if (uFoodLst[0].SpecType == "40")
                    {
                        MessageBoxEx.Show("积分兑换品项不允许改价！");
                        break;
                    }
                    bool bResult = frmItemOpt.btnChangePrc_Click(uFoodLst, roleTag, sheetNo);
                    if (!bResult) break;
                    uCtrlShoppingCart.RefreshSaleLst(true);

                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);

                    break;
                #endregion

                #region 单品打折
                case ShowWindow.单品打折:
                    // Takes a single line from GetSelectedSaleControls, not a list. It is refused,
                    // in this order, when nothing is selected, when ChildSort is 10000 or more,
                    // when zk_flag is not "1", when SpecType is "40", or when isChanged is set.
                    UserItemFood food = uCtrlShoppingCart.GetSelectedSaleControls();
                    if (food == null)
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("请先选中一个商品");
                        break;
                    }
                    else if (food.ChildSort >= 10000)
                    {
                        MessageBoxEx.Show("套菜子菜不能单独打折！");
                        break;
                    }
                    else if (food.itemInfo.zk_flag != "1")
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("此商品不允许折扣！");
                        break;
                    }
                    else if (food.SpecType == "40")
                    {
                        MessageBoxEx.Show("积分兑换商品不允许折扣！");
                        break;
                    }
                    else if (food.isChanged)
                    {
                        MessageBoxEx.Show("套菜子菜无限制换菜不允许折扣！");
                        break;
                    }
                    //增加新会员功能
                    bool result;
                    // GetPosSale runs right before posSale is passed on, so the discount helper
                    // receives posSale as that call leaves it.
                    GetPosSale();
                    PosSaleParam pm = frmItemOpt.btnDiscount_Click(food, roleTag, sheetNo, posSale, out result);//快餐打折
                    // The cart is rebuilt from pm only when result is false and pm is not null;
                    // otherwise the cart stays as it is and only the listener is told.
                    if (!result && pm != null)
                    {
                        uFoodLst = uCtrlShoppingCart.GetAllSale();

                        // Each returned detail is linked to a cart line whose Sort equals its
                        // sheet_sort. Only lines that stand for a whole item count: a set-meal
                        // main, a standalone line with itemcs_flag "0" and blank PrimaryId, or a
                        // primary line with many_flag "1". Find takes the first such line; a
                        // detail without a match keeps its existing item when
                        // SnackLoadingSaleDetail loads it.
                        for (int i = 0; i < pm.details.Count; i++)
                        {
                            var szw = uFoodLst.Find(x => x.Sort == pm.details[i].sheet_sort &&
                                                    ((x.itemInfo.itemcs_flag == "1" && x.itemInfo.isPrimary)
                                                     || (x.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(x.PrimaryId))
                                                    || (x.itemInfo.many_flag == "1" && x.itemInfo.isPrimary)));

                            if (szw != null)
                            {
                                pm.details[i].item = szw.itemInfo;
                            }
                        }

                        uCtrlShoppingCart.SnackLoadingSaleDetail(pm);
                    }

                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);

                    break;
                #endregion

                #region 全单打折
                // Same flow as the single-item discount over the whole sheet, with no selection
                // checks. On success the master discount is stored in DZDiscount before the
                // details are linked back to cart lines.
                case ShowWindow.全单打折:
                    GetPosSale();
                    // result is the variable declared in the 单品打折 case; all switch sections share
                    // one scope, so it is reused here as the out argument.
                    PosSaleParam pmzd = frmItemOpt.btnAllDiscount_Click(roleTag, sheetNo, posSale, out result);//快餐全单打折
                    if (!result && pmzd != null)
                    {
                        DZDiscount = pmzd.master.discount;
                        uFoodLst = uCtrlShoppingCart.GetAllSale();
                        // Same sheet_sort matching and line filter as the single-item discount.
                        for (int i = 0; i < pmzd.details.Count; i++)
                        {
                            var szw = uFoodLst.Find(x => x.Sort == pmzd.details[i].sheet_sort &&
                                                    ((x.itemInfo.itemcs_flag == "1" && x.itemInfo.isPrimary)
                                                     || (x.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(x.PrimaryId))
                                                    || (x.itemInfo.many_flag == "1" && x.itemInfo.isPrimary)));

                            if (szw != null)
                            {
                                pmzd.details[i].item = szw.itemInfo;
                            }

                        }
                        uCtrlShoppingCart.SnackLoadingSaleDetail(pmzd);
                    }
                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    break;
                #endregion

                #region 换菜
                // Swapping is allowed only for set-meal children: the line needs itemcs_flag "1",
                // must not be primary and must not have SpecType "40".
                case ShowWindow.换菜:
                    // The helper is bound to both the cart and pnlSaleDetail for this case.
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart, pnlSaleDetail);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].itemInfo != null
                            && uFoodLst[0].itemInfo.itemcs_flag == "1")
                        {
                            if (uFoodLst[0].itemInfo.isPrimary)
                            {
                                MessageBoxEx.Show("不是套餐子项不允许换菜！");
                                break;
                            }
                            else if (uFoodLst[0].SpecType == "40")
                            {
                                MessageBoxEx.Show("积分兑换品项不允许换菜！");
                                break;
                            }
                            // ChangeParam carries the child id, the main item id, both price
                            // backups, the member type and the desk-room type. salePriceBak uses
                            // sale_prc_bak when it has a value and sale_prc otherwise.
                            ChangeParam changeParam = new ChangeParam();
                            changeParam.ChildId = uFoodLst[0].itemInfo.child_id;
                            changeParam.ItemId = uFoodLst[0].itemInfo.main_id;
                            changeParam.salePriceBak1 = uFoodLst[0].sale_prc_bak1;
                            changeParam.salePriceBak = !uFoodLst[0].itemInfo.sale_prc_bak.HasValue ? uFoodLst[0].itemInfo.sale_prc.Value : uFoodLst[0].itemInfo.sale_prc_bak.Value;
                            changeParam.salePrice = -1;
                            changeParam.vipType = vipType;
                            changeParam.dr_type = deskInfo.drtype_no;

                            // The old child's id, name and negated quantity are copied before
                            // btnChangeFood_Click. The comparison after it reads
                            // uFoodLst[0].itemInfo again, so an id difference means a different
                            // item now sits on that line.
                            bi_itemParam childItem = new bi_itemParam() { item_id = uFoodLst[0].itemInfo.item_id, item_name = uFoodLst[0].itemInfo.item_name, item_qty = -uFoodLst[0].itemInfo.item_qty }; ;

                            frmItemOpt.btnChangeFood_Click(uFoodLst, changeParam, roleTag);

                            // Both the old and the new item are checked with quantity 0, and only
                            // when the id changed; a swap back to the same item skips the stock
                            // checks.
                            if (childItem.item_id != uFoodLst[0].itemInfo.item_id)
                            {
                                CheckItemNothing(childItem, 0);
                                CheckItemNothing(uFoodLst[0].itemInfo, 0);
                            }
                            // Totals are recomputed whether or not the item changed, before the
                            // listener and the cloud-mode socket message.
                            uCtrlShoppingCart.StatisTotal();
                            if (StaticDelegate._StaRefreshShoppingCart != null)
                                StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);


                            if (SysParam.IsCloudModel)
                            {
                                socket.Send("SnackVipPay:" + sheetNo);
                            }

                        }
                        else
                        {
                            MessageBoxEx.Show("不是套餐子项不允许换菜！");
                        }

                    }
                    else
                    {
                        MessageBoxEx.Show("请先选择品项！");
                    }
                    break;
                #endregion

                #region 口味做法
                // Taste and preparation options are refused on set-meal main lines and on primary
                // lines with many_flag "1". These checks come before AuthOper.Authorized, so a
                // refused line never reaches authorization.
                case ShowWindow.口味做法:
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].itemInfo.isPrimary
                               && uFoodLst[0].itemInfo.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show("套餐主项不允许添加口味做法！");
                            break;
                        }
                        else if (uFoodLst[0].itemInfo.isPrimary && uFoodLst[0].itemInfo.many_flag == "1")
                        {
                            MessageBoxEx.Show("一品多吃不允许添加口味做法！");
                            break;
                        }

                        bool authTaste = AuthOper.Authorized(roleTag, ref authUserId);
                        if (!authTaste)
                        {
                            break;
                        }
                        // FrmMainTasteEx gets the selection and the cart, and totals are
                        // recomputed after btnTaste_Click returns.
                        frmItemTaste = new FrmMainTasteEx(uFoodLst, uCtrlShoppingCart);
                        frmItemTaste.btnTaste_Click();
                        uCtrlShoppingCart.StatisTotal();
                    }
                    else
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("请先选择品项！");
                        break;
                    }
                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    break;
                #endregion

                #region 规格

                // Size switching applies only to new lines and authorizes before FrmSize opens.
                // With nothing selected the case ends without a message.
                case ShowWindow.规格切换:
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].isNew)
                        {
                            bool authSize = AuthOper.Authorized(roleTag, ref authUserId);
                            if (!authSize)
                            {
                                break;
                            }
                            FrmSize frmSj = new FrmSize();
                            frmSj.itemParam = uFoodLst[0].itemInfo;
                            //获取桌台类型
                            PageQueryResult<MILELOR.Food.Model.bi_deskroom_typeParam> details = bizSale.GetDeskRoomType(deskInfo.drtype_no);
                            // frmSj.desk is assigned only when GetDeskRoomType returns a result
                            // with bResult true for the desk's drtype_no.
                            if (details != null && details.bResult == true)
                            {
                                frmSj.desk = details.Result;
                            }

                            // The chosen size comes back through uCtrlSale_EventSizeInfoResult.
                            // Totals are recomputed only on DialogResult.OK, while the listener is
                            // told either way.
                            frmSj.EventSizeInfoResult += uCtrlSale_EventSizeInfoResult;

                            if (frmSj.ShowDialog() == DialogResult.OK)
                                uCtrlShoppingCart.StatisTotal();

                            if (StaticDelegate._StaRefreshShoppingCart != null)
                                StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);

                        }
                        else
                        {
                            MILELOR.Food.ControlEx.MessageBoxEx.Show("已落单品项不允许修改规格！");
                        }
                    }
                    break;
                #endregion

                #region 整单备注
                // The sheet remark is authorized with roleTag; FrmRemark reports back through
                // frmRemark_ResultRemark and frmRemark_SetRemarkEvent, and nothing is refreshed
                // here after the dialog.
                case ShowWindow.备注:
                    bool auth2 = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!auth2)
                    {
                        break;
                    }
                    FrmRemark frmRemark = new FrmRemark();
                    frmRemark.ResultRemark += frmRemark_ResultRemark;
                    frmRemark.SetRemarkEvent += frmRemark_SetRemarkEvent;
                    frmRemark.ShowDialog();
                    break;
                #endregion

                #region 钱箱
                case ShowWindow.钱箱:
                    string msg = string.Empty;

                    // Uses the fixed role tag "CashBox" instead of roleTag.
                    bool auth3 = AuthOper.Authorized("CashBox", ref authUserId);
                    if (!auth3)
                    {
                        break;
                    }
                    // With the IP shared printer mode and IsConPrinter set, the drawer is opened
                    // through a one-line print job; in any other setup Cashbox.Open is called and
                    // its failure text is shown.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.IP公共打印机 && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                        {
                            string strcmd = string.Empty;
                            strcmd = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                            // The configured MoneyBoxCmd is only written to the debug log; the job
                            // sent to the printer is the lstText list.
                            Log.WriteDebug("开钱箱指令：" + strcmd);
                            List<PrintText> lstText = new List<PrintText>();
                            lstText.Add(new PrintText
                            {
                                isBig = false,
                                isCenter = false,
                                text = "打开钱箱"
                            });

                            // The print runs on a background thread so the form does not wait for
                            // the printer, and IsBackground lets the process exit without waiting
                            // for it; lstText is the ParameterizedThreadStart argument.
                            Thread printThreadCash = new Thread(new ParameterizedThreadStart((new BizPrint()).RunIpPubPrint));
                            printThreadCash.IsBackground = true;
                            printThreadCash.Start(lstText);
                        }
                    }
                    else if (!Cashbox.Open(ref msg))
                    {
                        MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg);
                    }

                    break;
                #endregion

                #region 免单
                case ShowWindow.免单:
                    bool auth = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!auth)
                    {
                        break;
                    }
                    // FrmFreeOrder gets the shown pay amount parsed by Utils.ToDecimal plus
                    // spec_amtfree and GiftPay, with FreeAmt passed separately. Example: 80 shown,
                    // spec_amtfree 5 and GiftPay 15 give 100.
                    FrmFreeOrder frm = new FrmFreeOrder(Utils.ToDecimal(lblPayAmt.Text.Trim()) + spec_amtfree + GiftPay, FreeAmt, sheetNo, roleTag);
                    frm.AuthUserId = authUserId;
                    frm.ResultFreeAmt += new Action<decimal>(freeOrder_ResultFreeAmt);
                    frm.ShowDialog();
                    // NewStatisTotal runs after the dialog closes, whether or not
                    // freeOrder_ResultFreeAmt was raised.
                    uCtrlShoppingCart.NewStatisTotal();
                    break;
                #endregion

                #region 会员
                case ShowWindow.会员:
                    bool auth11 = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!auth11)
                    {
                        break;
                    }
                    // The member picked in FrmVipInfo comes back through frm_RetVipInfo.
                    FrmVipInfo frmVip = new FrmVipInfo();
                    frmVip.RetVipInfo += new Action<vip_infoParam>(frm_RetVipInfo);

                    frmVip.ShowDialog();
                    break;
                #endregion

                // Acts only on weighed lines, weigh_flag "1"; other lines and empty selections end
                // the case with no message. Authorization and a new FrmMainOpt bound to the cart
                // and sheetNo come first.
                case ShowWindow.包餐:
                    bool authPacker = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!authPacker)
                    {
                        break;
                    }
                    frmItemOpt = new FrmMainOpt(uCtrlShoppingCart, sheetNo);
                    uFoodLst = uCtrlShoppingCart.GetSelectedSale();
                    if (uFoodLst != null && uFoodLst.Count > 0)
                    {
                        if (uFoodLst[0].itemInfo.weigh_flag == "1")
                        {
                            if (!uFoodLst[0].itemInfo.isPrimary && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
                            {
                                MessageBoxEx.Show("套菜明细不能单独称重确认！");
                                break;
                            }
                            // ModifyScale gets the selection and the first line's current
                            // quantity.
                            frmItemOpt.ModifyScale(uFoodLst, uFoodLst[0].item_qty);
                            // A new line only needs the cart refresh; a line that is not new
                            // reloads the whole sheet detail in WindowsStore trade and is
                            // re-totalled in any other trade.
                            if (uFoodLst[0].isNew)
                            {
                                uCtrlShoppingCart.RefreshSaleLst(true);
                                if (StaticDelegate._StaRefreshShoppingCart != null)
                                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);


                            }
                            else
                            {
                                if (SysParam.Trade == PosTrade.WindowsStore)
                                {
                                    uCtrlShoppingCart.LoadingSaleDetail(sheetNo, deskInfo, vipInfo, zdvipInfo, false);
                                }
                                else
                                {
                                    uCtrlShoppingCart.StatisTotal();
                                }


                            }
                        }
                    }
                    break;
                #region 添加剩点菜
                case ShowWindow.添加剩点菜:
                    MessageBoxEx.Show("功能正在开发中！");
                    break;
                #endregion

                #region 挂单
                case ShowWindow.挂单:
                    MessageBoxEx.Show("功能正在开发中！");
                    break;
                // This case does not check any outcome of FetchSale; the listener and the
                // cloud-mode socket message follow in every case once authorization passes.
                case ShowWindow.取单:
                    bool remarkAuth = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!remarkAuth)
                    {
                        break;
                    }
                    FetchSale();

                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);

                    if (SysParam.IsCloudModel)
                    {
                        socket.Send("SnackVipPay:" + sheetNo);
                    }
                    break;
                #endregion

                #region 零售模式
                // Requires SysParam.vip_no to be set; after authorization it calls
                // frm_RetVipInfo(null), the handler the member dialog uses, here with no member.
                case ShowWindow.零售:
                    if (!String.IsNullOrWhiteSpace(SysParam.vip_no))
                    {
                        bool authLs = AuthOper.Authorized(roleTag, ref authUserId);
                        if (!authLs)
                        {
                            break;
                        }
                        frm_RetVipInfo(null);
                    }
                    else
                    {
                        MessageBoxEx.Show("请先刷会员卡！");
                    }
                    break;
                #endregion

                #region 牌号
                case ShowWindow.牌号设置:
                    bool authGrade = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!authGrade)
                    {
                        break;
                    }
                    FrmDelivery.FrmGrade grade = new FrmDelivery.FrmGrade();
                    grade.StartPosition = FormStartPosition.CenterScreen;
                    if (grade.ShowDialog() == DialogResult.OK)
                    {
                        // tablet_no changes only on DialogResult.OK; an empty number clears the
                        // label, otherwise the label shows it after the 牌号 prefix.
                        tablet_no = grade.deskNo;
                        if (!string.IsNullOrEmpty(tablet_no))
                        {
                            lbltablet_no.Text = "牌号：" + tablet_no;
                        }
                        else
                        {
                            lbltablet_no.Text = string.Empty;
                        }
                    }
                    break;
                #endregion

                case ShowWindow.在线支付:
                    bool authOnline = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!authOnline)
                    {
                        break;
                    }
                    // ISOptionalMode is true only while FrmOptionalMode is shown modally and goes
                    // back to false once ShowDialog returns. The dialog gets sheet numbers through
                    // GetSheet_no and can reset the sale through ResetSale.
                    frmOptional = new FrmOptionalMode();
                    ISOptionalMode = true;
                    frmOptional._GetSheet_no += new FrmOptionalMode.GetSheet_no(GetSheet_no);
                    frmOptional.ResetSale += ResetSale;
                    frmOptional.ShowDialog();
                    ISOptionalMode = false;
                    break;

                #region 礼券抵现
                case ShowWindow.礼券抵现:
                    bool authCode = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!authCode)
                    {
                        break;
                    }
                    // FrmGiftVoucherPay starts from the parsed pay amount and both current voucher
                    // dictionaries, and also gets the member number when vipInfo is set.
                    FrmGiftVoucherPay giftVoucherPay = new FrmGiftVoucherPay(Utils.ToDecimal(lblPayAmt.Text.Trim()), dicGiftVoucherPay, dicGiftVoucherPayNoNum);
                    if (vipInfo != null)
                    {
                        giftVoucherPay.Vip_no = vipInfo.vip_no;
                    }
                    giftVoucherPay.ShowDialog();
                    // Passes the dialog's dic and dicNoNum, together with the current stamp
                    // dictionary, to GetdicGiftVoucherPay.
                    GetdicGiftVoucherPay(giftVoucherPay.dic, giftVoucherPay.dicNoNum, dicZDStampVoucherPay, true);

                    if (SysParam.IsCloudModel)
                    {
                        socket.Send("SnackVipPay:" + sheetNo);
                    }
                    break;
                #endregion
                #region 智鼎邮票券
                // Refused when StaticModel.IsZDVisible is false. The stamp dialog's yydic replaces
                // dicZDStampVoucherPay, then GetdicGiftVoucherPay runs with the gift voucher
                // dictionaries unchanged; unlike the 礼券抵现 case, no socket message is sent.
                case ShowWindow.邮票抵现:
                    if (!StaticModel.IsZDVisible)
                    {
                        MessageBoxEx.Show("没有配置智鼎接口");
                        break;
                    }
                    bool authYP = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!authYP)
                    {
                        break;
                    }
                    FrmZDStampPay ZDStampPay = new FrmZDStampPay(Utils.ToDecimal(lblPayAmt.Text.Trim()), dicZDStampVoucherPay);
                    ZDStampPay.ShowDialog();
                    dicZDStampVoucherPay = ZDStampPay.yydic;
                    GetdicGiftVoucherPay(dicGiftVoucherPay, dicGiftVoucherPayNoNum, dicZDStampVoucherPay, true);
                    break;
                #endregion
                #region 积分换菜
                case ShowWindow.积分换菜:
                    bool datuo = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!datuo)
                    {
                        break;
                    }
                    // FrmVipExChangeSnack gets the cart, the sale control, the desk and the
                    // current member and works on them directly; this case only notifies the
                    // listener after it closes.
                    FrmVipExChangeSnack ExChange = new FrmVipExChangeSnack(uCtrlShoppingCart, uCtrlSale, deskInfo, vipInfo);

                    ExChange.ShowDialog();
                    if (StaticDelegate._StaRefreshShoppingCart != null)
                        StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                    break;
                #endregion
                #region 读卡进销售
                case ShowWindow.读卡进销售:
                    bool authCard = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!authCard)
                    {
                        break;
                    }
                    // Card reading is left entirely to ReadRfidCardToSale once authorization
                    // passes.
                    this.ReadRfidCardToSale();
                    break;
                #endregion
                #region 更多菜单
                case ShowWindow.更多菜单:
                    // Opens the extra menu without authorization; frm_RefreshMenu handles menu
                    // refreshes, frm_EventResultMenu a chosen menu, and LocalConfig.Refresh runs
                    // after the dialog closes.
                    FrmMoreMenu frmMore = new FrmMoreMenu(MainShowStatus.快餐);
                    frmMore.RefreshMenu += new Action(frm_RefreshMenu);
                    frmMore.EventResultMenu += new Action<sys_menuCodeParam>(frm_EventResultMenu);
                    frmMore.ShowDialog();
                    LocalConfig.Refresh();
                    break;
                #endregion

                // These values, like any value not listed, do nothing in this method and fall
                // through to default.
                case ShowWindow.切换POS写卡:
                case ShowWindow.会员写卡:
                case ShowWindow.重量:
                case ShowWindow.称重确认:
                case ShowWindow.收银:
                case ShowWindow.菜式折叠:
                case ShowWindow.菜式展开:
                case ShowWindow.沽清菜品:
                case ShowWindow.原价券沽清:
                case ShowWindow.时价券沽清:
                case ShowWindow.取消沽清:
                case ShowWindow.修改人数:
                case ShowWindow.预定开台:
                case ShowWindow.添加时价菜:
                case ShowWindow.添加原价菜:
                case ShowWindow.交班:
                case ShowWindow.转台:
                default:
                    break;
            }
        }


        #endregion
    }
}
