/*
 * Carries out the cashier's item operations on the current sale: gifts, deletion, quantity and
 * weight changes, price changes, single-line and whole-sheet discounts, renaming, returns, item
 * swaps, held sales, member changes and desk check codes. Most public methods first call
 * AuthOper.Authorized with the caller's role tag and stop if it refuses. They then open a modal
 * dialog and either change UserItemFood line fields in place or build a Calculation.DiscountParam
 * for BizDiscount, and most write an operation log through BizLog.AddOperLog. Gift, return and
 * swap dialogs report back through events. Before opening those dialogs the methods store sheetNo
 * and uFoodLst in fields, and the handlers read those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using MILELOR.Food.POS.Pay;
using ShopMall = MILELOR.Food.Model.ShopMall;
using Calculation = MILELOR.Food.Model.Calculation;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// Holds per-sale state shared across calls. The sheetNo field comes from a constructor but is
    /// overwritten by btnChangePrc_Click, GiveItem, RetItem and RetDesk. The parameterless
    /// btnVip_Click overload, ChangeWeight and the log entries read whatever value was stored last.
    /// Which constructor was used decides whether pnlSaleDetail or uCtrlShoppingCart is available.
    /// </summary>
    public class FrmMainOpt
    {
        /// <summary>
        /// Output flag of RetDesk. Each call resets it to false, and it becomes true only when the
        /// return-desk dialog closes with OK. Callers read it after RetDesk returns.
        /// </summary>
        public bool IsRetDesk = false;
        /// <summary>
        /// Return value of RetItem. RetItem clears it at the start of each call, and
        /// frm_saleRetEvent sets it to true once a return has been applied to a line.
        /// </summary>
        private bool Find = false;

        /// <summary>
        /// 信息面板
        /// </summary>
        private Panel pnlSaleDetail = null;

        /// <summary>
        /// 单头帐号
        /// </summary>
        private string sheetNo = string.Empty;
        private string deskNo = string.Empty;

        private string vipType = string.Empty;

        private bool isIntegral = false;
        /// <summary>
        /// Shared by every discount method and both btnVip_Click overloads, so all of them go
        /// through the same BizDiscount instance.
        /// </summary>
        private BizDiscount bizDiscount = new BizDiscount();
        private DisType disType = DisType.UNKNOWN;
        /// <summary>
        /// Last discount chosen in a discount dialog, stored as a fraction. Each discount method
        /// overwrites it from disValue / 100, so it holds only the most recent choice.
        /// </summary>
        private decimal disrebate = 1;
        /// <summary>
        /// Return reason from the last return event, written by frm_saleRetEvent and
        /// frm_saleRetDeskEvent so callers can read it after the dialog closes.
        /// </summary>
        public string retMeno = string.Empty;

        /// <summary>
        /// Gift reason from the last frm_saleGiveEvent call, kept for the caller to read
        /// afterwards.
        /// </summary>
        public string giveMeno = string.Empty;

        /// <summary>
        /// Quantity from the last gift event. A negative value means part of an earlier gift was
        /// cancelled.
        /// </summary>
        public decimal giveqty = 0m;

        private BizPrice bizPrc = new BizPrice();
        /// <summary>
        /// Lines passed from a dialog-launching method to its event handler. GiveItem and RetItem
        /// replace it with a one-element list for each line, so the handler always acts on the line
        /// whose dialog is open.
        /// </summary>
        List<UserItemFood> uFoodLst = null;

        /// <summary>
        /// Cart control that ChangeQty, ChangeWeight, the gift and return handlers, the item-swap
        /// handlers and btnSaveSale_Click work on. It stays null with the parameterless and
        /// sheet-number/panel constructors, and those paths need it.
        /// </summary>
        private UCtrlShoppingCart uCtrlShoppingCart = null;

        /// <summary>
        /// Used by ChangeWeight to load the saved sale, by SaveFatchSheet to post it and by IsPay
        /// to query sale headers.
        /// </summary>
        private BizSale bizSale = new BizSale();

        #region 构造
        /// <summary>
        /// Leaves the panel, the cart and sheetNo at their defaults, so only methods that use none
        /// of them can run on such an instance.
        /// </summary>
        public FrmMainOpt()
        {
        }

        /// <summary>
        /// Sets the detail panel and sheet number. The parameterless GiveItem and the private
        /// DelItem walk pnlSaleDetail, so they need this constructor or the cart-and-panel one.
        /// </summary>
        public FrmMainOpt(string sheetNo, Panel pnlSaleDetail)
        {
            this.pnlSaleDetail = pnlSaleDetail;
            this.sheetNo = sheetNo;
        }

        /// <summary>
        /// Sets both the cart and the panel, which lets the panel-walking methods and the
        /// cart-walking methods both run. sheetNo stays empty until a method sets it.
        /// </summary>
        public FrmMainOpt(UCtrlShoppingCart uCtrlShoppingCart, Panel pnlSaleDetail)
        {
            this.uCtrlShoppingCart = uCtrlShoppingCart;
            this.pnlSaleDetail = pnlSaleDetail;
        }

        /// <summary>
        /// Sets only the cart. Methods that walk pnlSaleDetail cannot run on an instance built this
        /// way.
        /// </summary>
        public FrmMainOpt(UCtrlShoppingCart uCtrlShoppingCart)
        {
            this.uCtrlShoppingCart = uCtrlShoppingCart;
        }
        /// <summary>
        /// Sets the cart and the sheet number. ChangeWeight and the parameterless btnVip_Click rely
        /// on that sheet number.
        /// </summary>
        public FrmMainOpt(UCtrlShoppingCart uCtrlShoppingCart, string sheetNo)
        {
            this.uCtrlShoppingCart = uCtrlShoppingCart;
            this.sheetNo = sheetNo;
        }


        #endregion

        #region 商品操作类
        /// <summary>
        /// 赠送商品
        /// </summary>
        public void GiveItem()
        {
            // Walks every control in the detail panel and toggles the gift state of each checked
            // food line. Lines whose sell_way is "C" are treated as already given.
            try
            {
                foreach (Control c in pnlSaleDetail.Controls)
                {
                    UserItemFood food = c as UserItemFood;
                    // Skips non-food controls and lines the cashier has not checked, so the toggle
                    // applies only to the current selection.
                    if (food == null || !food.Checked)
                        continue;

                    // A line can become a gift only if it still has a sold quantity and is not
                    // already marked "C". Otherwise it falls through to the cancel branch.
                    if (food.item_qty != 0 && food.sell_way != "C")
                    {
                        // With more than one unit, the cashier picks how many to give, and the
                        // dialog's upper limit is the line's current quantity.
                        if (food.item_qty > 1)
                        {
                            FrmNumKeys f = new FrmNumKeys(OperType.GiveQnty, null, "", food.item_qty);
                            f.ShowDialog();

                            // Moves the chosen count from sold to given. For example, item_qty 3
                            // with 1 given becomes item_qty 2 and give_qty 1. If the dialog is not
                            // confirmed, the line is unchanged but the gift log below is still
                            // written.
                            if (f.DialogResult == DialogResult.Yes)
                            {
                                food.sell_way = "C";
                                food.give_qty += f.Result;
                                food.item_qty -= f.Result;
                            }
                        }
                        else
                        {
                            // A single-unit line is given whole, so its whole quantity moves to
                            // give_qty without asking.
                            food.sell_way = "C";
                            food.give_qty = 1;
                            food.item_qty = 0;
                        }

                        //记录日志
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)OperType.Give),
                            sheet_no = sheetNo,
                            item_id = (food.itemInfo.item_id),
                            oper_txt = "赠送商品，条码为：" + food.itemInfo.item_barcode
                        });
                    }
                    else if (food.sell_way == "C")
                    {
                        // Declining the confirmation skips only this line, and the loop goes on
                        // with the next checked line.
                        if (MessageBoxEx.ShowQuestion("是否取消赠送？") != DialogResult.OK)
                            continue;

                        // When one unit was given, it moves back from given to sold.
                        if (food.give_qty == 1)
                        {
                            food.item_qty += food.give_qty;
                            food.give_qty = 0;
                        }
                        else
                        {
                            FrmNumKeys f = new FrmNumKeys(OperType.GiveQnty, null, "", food.give_qty);
                            f.ShowDialog();

                            // An unconfirmed quantity dialog here ends the whole method, so later
                            // checked lines in the panel are not processed.
                            if (f.DialogResult != DialogResult.Yes)
                                return;

                            food.give_qty -= f.Result;
                            food.item_qty += f.Result;
                        }

                        // After any cancellation the line is marked "A" again, even when some
                        // units are still recorded in give_qty.
                        food.sell_way = "A";

                        //重新计算出品的销售价
                        bi_itemParam itemInfo = food.itemInfo;

                        // Lines whose item_flag is not "03" are repriced through
                        // BizPrice.GetSalePrice using the current member type. Lines with "03"
                        // fall back to the item's catalogue price.
                        if (itemInfo.item_flag != "03")
                        {
                            string itemmoney = BizSystem.GetValue("IsMoneyRudPriceAmt");
                            SalePriceRet result = BizPrice.GetSalePrice(itemInfo, food.sale_prc, food.item_size, itemInfo.unit_type, SysParam.vip_type, false, "", -1);
                            // The line amount is the unit price times the quantity now sold. For
                            // example, a price of 12.50 and item_qty 2 gives 25.00 before any
                            // rounding.
                            decimal newamt = result.Price.Value * food.item_qty;
                            // When the IsMoneyRudPriceAmt setting is "2", the line total is
                            // rounded through BizPrice.GetPosdecimal before it is stored.
                            if (itemmoney == "2")
                            {
                                //商品合计金额四舍五入取整
                                newamt = BizPrice.GetPosdecimal(newamt);
                            }
                            // Copies the points flag from the price result so later points
                            // calculations follow the price that was just applied.
                            itemInfo.is_integral = result.Is_integral;

                            // The price is formatted to two decimals and parsed back, so sale_prc
                            // holds at most two decimal places.
                            food.sale_prc = Utils.ToDecimal(result.Price.Value.ToString("0.00"));
                            food.sale_amt = Utils.ToDecimal(BizCommon.FormatPrice(newamt));
                        }
                        else
                        {
                            // For "03" lines the amount uses itemInfo.item_qty, not the line's
                            // item_qty that the other branch uses.
                            food.sale_prc = Utils.ToDecimal(itemInfo.sale_prc);
                            food.sale_amt = itemInfo.item_qty * Utils.ToDecimal(itemInfo.sale_prc);
                        }

                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)OperType.Give),
                            sheet_no = sheetNo,
                            item_id = (itemInfo.item_id),
                            oper_txt = "取消赠送，条码为：" + itemInfo.item_barcode
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, which stops processing the remaining checked lines
                // without telling the cashier.
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }

        /// <summary>
        /// 删除全部商品
        /// </summary>
        /// <param name="uFoodLst"></param>
        /// <param name="roleTag"></param>
        public void DelAllItem(List<UserItemFood> uFoodLst, string roleTag)
        {
            // Requires authorization for the role tag. It then hides every passed line without
            // checking whether the line is new or part of a set.
            try
            {
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return;
                }

                foreach (UserItemFood item in uFoodLst)
                {
                    // Lines are hidden rather than removed. The private DelItem tests Visible in
                    // the same way, so hidden lines count as deleted.
                    item.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="roleTag"></param>
        public bool DelItem(List<UserItemFood> uFoodLst, string roleTag)
        {
            // Holds the set id of the line being deleted. A non-empty value routes the deletion
            // through the private DelItem.
            string primaryId = string.Empty;
            bool IsSuccess = true;
            try
            {
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return false;
                }
                // Processes the lines in order and stops at the first line that is not allowed.
                // Lines earlier in the list stay hidden and logged.
                foreach (UserItemFood item in uFoodLst)
                {
                    //如果已经落单的商品，则不能删除
                    if (!item.isNew)
                    {
                        // Lines already sent to the kitchen (isNew false) cannot be deleted here.
                        MessageBoxEx.Show("已落单品项不允许删除！");
                        return false;
                    }

                    //积分兑换菜行不可删除
                    if (item.SpecType == "40")
                    {
                        // Lines with SpecType "40" are rejected. The message shown refers to
                        // points-exchange items.
                        MessageBoxEx.Show("积分兑换菜品不允许删除！");
                        return false;
                    }


                    //删除商品
                    primaryId = item.PrimaryId;
                    // A primary set line removes the whole set through DelItem(primaryId), and a
                    // detail line aborts the operation with a message.
                    if (!string.IsNullOrWhiteSpace(primaryId))
                    {
                        // A set detail line cannot be deleted alone. Deleting the set's primary
                        // line instead removes every line that shares its PrimaryId.
                        if (!item.itemInfo.isPrimary)
                        {
                            MessageBoxEx.Show("套菜明细不能单独删除！");
                            primaryId = string.Empty;
                            return false;
                        }
                        else
                        {
                            DelItem(primaryId);
                        }
                    }
                    else
                    {
                        // A line outside any set is hidden and logged with its name and the
                        // current sheetNo.
                        item.Visible = false;

                        //记录日志
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)OperType.Delete),
                            item_id = (item.itemInfo.item_id),
                            sheet_no = sheetNo,
                            oper_txt = "删除商品：" + item.itemInfo.item_name
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
            return IsSuccess;
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="primaryId"></param>
        private void DelItem(string primaryId)
        {
            // Searches the panel for cart controls and hides every visible food line with the
            // given set id, including the primary line itself.
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UCtrlShoppingCart)
                {
                    foreach (Control cc in c.Controls)
                    {
                        if (cc is UserItemFood)
                        {
                            if (((UserItemFood)cc).PrimaryId == primaryId)
                            {
                                // Only lines that are still visible are hidden and logged, so
                                // calling this again for the same set writes no duplicate log
                                // entries.
                                if (((UserItemFood)cc).Visible)
                                {
                                    ((UserItemFood)cc).Visible = false;

                                    //记录日志
                                    BizLog.AddOperLog(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((int)OperType.Delete),
                                        item_id = (((UserItemFood)cc).itemInfo.item_id)
                                    });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 增加商品
        /// </summary>
        /// <param name="roleTag"></param>
        public void btnAdd_Click(List<UserItemFood> uFoodLst, string roleTag)
        {
            // Here the authorization call receives errMsg as its ref argument, not authUserId as
            // in the other methods, so no authorizer id is kept for this operation.
            string authUserId = string.Empty;
            string errMsg = string.Empty;
            bool isAuth = AuthOper.Authorized(roleTag, ref errMsg);
            if (!isAuth)
            {
                return;
            }

            try
            {
                // Increments each passed line by one through ChangeQty, which also applies the
                // 10000 cap and the stock checks.
                ChangeQty(uFoodLst, "+");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }

        /// <summary>
        /// 减少商品
        /// </summary>
        /// <param name="roleTag"></param>
        public void btnSub_Click(List<UserItemFood> uFoodLst, string roleTag)
        {
            string authUserId = string.Empty;
            string errMsg = string.Empty;
            // Same authorization pattern as adding. ChangeQty rejects any step that would bring a
            // quantity to zero or below.
            bool isAuth = AuthOper.Authorized(roleTag, ref errMsg);
            if (!isAuth)
            {
                return;
            }

            try
            {
                // Decrements each passed line by one, and ChangeQty refuses to go below 1.
                ChangeQty(uFoodLst, "-");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }

        /// <summary>
        /// 调整数量
        /// </summary>
        /// <param name="roleTag"></param>
        public void btnQty_Click(List<UserItemFood> uFoodLst, string roleTag)
        {
            try
            {
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return;
                }

                // Asks for an absolute new quantity and passes it to ChangeQty as an "edit"
                // operation.
                using (FrmNumKeys frmNumkeys = new FrmNumKeys(OperType.Qnty))
                {
                    frmNumkeys.StartPosition = FormStartPosition.CenterScreen;
                    if (frmNumkeys.ShowDialog() == DialogResult.Yes)
                    {
                        // A zero entry is ignored, so the numeric pad cannot be used to set a
                        // quantity of 0.
                        if (Utils.ToDecimal(frmNumkeys.Result) == 0)
                            return;

                        ChangeQty(uFoodLst, "edit",frmNumkeys.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }
        /// <summary>
        /// 调整数量
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="qnty"></param>
        private void ChangeQty(List<UserItemFood> uFoodLst, string operType, decimal qnty = 0)
        {
            // Applies a quantity change to each passed line in turn. The operation is "+" (one
            // more), "-" (one less) or any other value, which means "set to qnty". The first
            // rejected line ends the whole call, and earlier lines keep their change.
            string primaryId = string.Empty;
            foreach (UserItemFood item in uFoodLst)
            {

                // Weighed items skip the "already ordered" and points-exchange checks, so a weight
                // change can still be applied to a line that was already sent.
                if (item.itemInfo.weigh_flag != "1")
                {
                    //如果已经落单的商品，则不能修改数量
                    if (!item.isNew)
                    {
                        MessageBoxEx.Show("已落单品项不允许修改数量！");
                        return;
                    }
                    //积分兑换菜行不可修改数量
                    if (item.SpecType == "40")
                    {
                        MessageBoxEx.Show("积分兑换品项不允许修改数量！");
                        return;
                    }
                }

                // Detail lines of a set cannot be changed alone. Their quantities follow the set's
                // primary line.
                if (!item.itemInfo.isPrimary && !string.IsNullOrWhiteSpace(item.PrimaryId))
                {
                    MessageBoxEx.Show("套菜明细不能单独修改数量！");
                    return;
                }
               
                primaryId = item.PrimaryId;
                
                // For "+" and "-" the target is derived from the line's own quantity. For "edit"
                // the qnty passed in is used unchanged for every line.
                switch (operType)
                {
                    case "+":
                        qnty = item.item_qty + 1;
                        break;
                    case "-":
                        qnty = item.item_qty - 1;
                        // A decrement that reaches 0 or below is refused. For example, a line with
                        // item_qty 1 cannot go lower with "-".
                        if (qnty <= 0)
                        {
                            MessageBoxEx.Show("数量必须大于0！");  
                            return;
                        }
                        break;
                }

                // Targets above 10000 are refused, whichever operation produced them.
                if (qnty > 10000)
                {
                    MessageBoxEx.Show("数量不能大于10000！");
                    return;
                }

                // For a set's primary line, each detail line in the passed list must pass
                // FrmCommon.CheckQty against the new set quantity before anything changes.
                if (item.itemInfo.isPrimary)
                {
                    //套菜数量控制作用明细品项
                    foreach (UserItemFood cc in uFoodLst)
                    {
                        if (!cc.itemInfo.isPrimary)
                        {
                            if (cc.PrimaryId == primaryId)
                            {
                                if (!FrmCommon.CheckQty(cc, qnty, SellWay.OpDesk))
                                    return;
                            }
                        }
                    }
                }

                // For sets, the stock check covers every detail as one batch. Each entry carries
                // the difference between the detail's new quantity (parent quantity times its
                // per-set quantity) and the detail's current quantity.
                if (item.itemInfo.isPrimary && (item.itemInfo.itemcs_flag == "1" || item.itemInfo.many_flag == "1"))
                {
                    // Each stock-check entry holds the change in the detail's quantity. For
                    // example, a set going from 1 to 2 whose detail uses 3 per set, now at 3,
                    // contributes 2 × 3 − 3 = 3.
                    List<bi_itemParam> STCItem = new List<bi_itemParam>();

                    foreach (Control cc in uCtrlShoppingCart.saleLst)
                    {
                        if (cc is UserItemFood)
                        {
                            if (!((UserItemFood)cc).itemInfo.isPrimary)
                            {
                                if (((UserItemFood)cc).PrimaryId == primaryId)
                                {
                                    STCItem.Add(new bi_itemParam()
                                    {
                                        item_id = ((UserItemFood)cc).itemInfo.item_id,
                                        item_name = ((UserItemFood)cc).itemInfo.item_name,
                                        item_qty = qnty * ((UserItemFood)cc).itemInfo.item_qty - ((UserItemFood)cc).item_qty
                                    });
                                }
                            }
                        }
                    }

                    if (STCItem.Count > 0)
                    {
                        // If the batch stock check fails, the whole change is abandoned.
                        if (!StaticDelegate._StaTCCheckItemNothing(STCItem))
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Non-set lines, and sets without either flag, are checked with the quantity
                    // difference alone. For example, going from 2 to 5 checks +3.
                    if (!StaticDelegate._StaCheckItemNothing(item.itemInfo, qnty - item.item_qty))
                    {
                        return;
                    }
                }

                if (item.itemInfo.isPrimary)
                {
                    // Applies the change to every cart line that shares the set id. The primary
                    // line gets the new set quantity, and each detail gets that quantity times its
                    // per-set quantity.
                    foreach (Control c in uCtrlShoppingCart.saleLst)
                    {
                        if (c is UserItemFood)
                        {
                            if (((UserItemFood)c).PrimaryId == primaryId)
                            {
                                if (((UserItemFood)c).itemInfo.isPrimary)
                                {
                                    FrmCommon.ChangQty((UserItemFood)c, qnty, SellWay.OpDesk);
                                }
                                else
                                {
                                    FrmCommon.ChangQty((UserItemFood)c, qnty * ((UserItemFood)c).itemInfo.item_qty, SellWay.OpDesk);
                                }
                            }
                        }
                    }
                    // Refreshes the cart list after a set change so the displayed detail lines
                    // match the new quantities.
                    uCtrlShoppingCart.RefreshSaleLst(false);
                }
                else
                {
                    // A line outside any set is changed directly through FrmCommon.ChangQty.
                    FrmCommon.ChangQty(item, qnty, SellWay.OpDesk);
                }
            }
        }

        /// <summary>
        /// 海鲜称重修改数量
        /// </summary>
        /// <param name="qnty"></param>
        private void ChangeWeight(List<UserItemFood> uFoodLst,  decimal qnty = 0)
        {
            // Updates the weight of a line that is already saved. It loads the saved sale for
            // sheetNo and recomputes one detail and the master totals, then sends them through
            // BizPrice.UpdateWeight.
            PosSaleParam param = new PosSaleParam();
            pos_master master = new pos_master();
            List<pos_detail> details = new List<pos_detail>();
            pos_detail detail = new pos_detail();
            UserItemFood uFood = null;
            string primaryId = string.Empty;
            // Only the first passed line is used. An empty or null list makes the method return at
            // once.
            if (uFoodLst != null && uFoodLst.Count > 0)
            {
                //只能操作一条记录
                uFood = uFoodLst[0];
            }

            if (uFood == null)
                return;

            // The saved sale is read with the current sheetNo field, so that field must already
            // name this sale.
            var result = bizSale.GetSale(SysParam.softId, sheetNo);
            if (result != null && result.bResult && result.Result!=null)
            {
                param = result.Result;
            }
            else
                return;

            // Stops if the saved sale has no details or no master record, because the totals below
            // need both.
            if (param.details==null || param.details.Count <= 0 || param.master==null)
                return;

            // The saved detail is matched to the screen line by comparing sheet_sort with the
            // line's Sort.
            if (param.details.Exists(x => x.sheet_sort == uFood.Sort))
                detail = param.details.Find(x => x.sheet_sort == uFood.Sort);

            if (detail == null)
                return;

            detail.sheet_sort = uFood.Sort;
            detail.item_id = uFood.itemInfo.item_id;

            primaryId = uFood.PrimaryId;
            
            //套菜数量控制作用明细品项
            if (uFood.itemInfo.isPrimary)
            {
                foreach (UserItemFood cc in uFoodLst)
                {
                    if (!cc.itemInfo.isPrimary)
                    {
                        if (cc.PrimaryId == primaryId)
                        {
                            if (!FrmCommon.CheckQty(cc, qnty, SellWay.OpDesk))
                                return;
                        }
                    }
                }
            }

            //判断明细数量是否能够操作
            if (uFood.itemInfo.isPrimary && uFood.itemInfo.many_flag == "1")
            {
                List<bi_itemParam> STCItem = new List<bi_itemParam>();

                foreach (Control cc in uCtrlShoppingCart.saleLst)
                {
                    if (cc is UserItemFood)
                    {
                        if (!((UserItemFood)cc).itemInfo.isPrimary)
                        {
                            if (((UserItemFood)cc).PrimaryId == primaryId)
                            {
                                STCItem.Add(new bi_itemParam()
                                {
                                    item_id = ((UserItemFood)cc).itemInfo.item_id,
                                    item_name = ((UserItemFood)cc).itemInfo.item_name,
                                    item_qty = qnty - ((UserItemFood)cc).item_qty
                                });
                            }
                        }
                    }
                }

                if (STCItem.Count > 0)
                {
                    if (!StaticDelegate._StaTCCheckItemNothing(STCItem))
                    {
                        return;
                    }
                }
            }
            else
            {
                if (!StaticDelegate._StaCheckItemNothing(uFood.itemInfo, qnty - uFood.item_qty))
                {
                    return;
                }
            }


            // The new weight replaces the quantity and the original quantity. Both amounts are the
            // line's unit prices times the new weight.
            detail.sub_qty = qnty;
            detail.orgsale_qty = qnty;
            detail.real_amt = uFood.sale_prc * qnty;
            detail.org_amt = uFood.org_prc * qnty;
            details.Add(detail);

            // Only the changed detail is sent back, not the whole detail list of the sale.
            param.details = details;
            if (param.master != null && !string.IsNullOrWhiteSpace(param.master.sheet_no))
                master = param.master;


            master.softid = detail.softid = SysParam.softId;
            master.sheet_no = detail.sheet_no = sheetNo;
            // The master total drops the old line amount and adds the new one. For example, 200 −
            // 50 × 1.2 + 50 × 1.5 = 215.
            master.real_amt = param.master.real_amt - (uFood.sale_prc * uFood.item_qty) + (uFood.sale_prc * qnty);
            master.org_amt = param.master.org_amt - (uFood.org_prc * uFood.item_qty) + (uFood.org_prc * qnty);


            param.master = master;

            var resultTemp = bizPrc.UpdateWeight(param);


            BizLog.AddOperLog(new pos_log()
            {
                oper_type = Utils.ToStringEx((int)OperType.Weight),
                item_id = (uFood.itemInfo.item_id)
            });

        }

        #endregion

        #region 折扣处理类

        /// <summary>
        /// 商品改价
        /// </summary>
        /// <param name="roleTag"></param>
        /// <param name="sheet_no"></param>
        public bool btnChangePrc_Click(List<UserItemFood> uFoodLst, string roleTag,string sheet_no)
        {
            // Changes the unit price of one line. It sets the sheetNo field from the sheet number
            // passed in, then applies a series of refusals before authorizing and asking for the
            // new price. It returns false on refusal or on an error.
            UserItemFood uFood = null;
            sheetNo = sheet_no;
            bool IsSuccess = true;
            try
            {
                // Only the first selected line is repriced. An empty or null list returns false.
                if (uFoodLst != null && uFoodLst.Count > 0)
                {
                    //只能操作一条记录
                    uFood = uFoodLst[0];
                }

                if (uFood == null)
                {
                    return false;
                }

                // Lines with SpecType "40" are refused without a message.
                if (uFood != null && uFood.SpecType == "40")
                {
                    return false;
                }

                decimal dPrice = 0;
                string Result="";
                decimal pinamt = 0;
                //判断是否是称重菜 称重菜是否允许改价
                if (uFood.itemInfo.weigh_flag == "1")
                {
                    // Weighed items can be repriced unless the elenumChangePrice setting is "0".
                    Result = BizSystem.GetValue("elenumChangePrice");
                    if (Result == "0")
                    {
                        MessageBoxEx.Show("称重产品不允许改价");
                        return false;
                    }
                }

                // Lines with any returned quantity, gift lines (give_flag 1) and set detail lines
                // cannot be repriced.
                if (uFood.ret_totalqty > 0)
                {
                    MessageBoxEx.Show("退品商品不允许改价！");
                    return false;
                }
                //判断商品是否是赠送
                if (uFood.give_flag == 1)
                {
                    MessageBoxEx.Show("赠送商品不允许改价！");
                    return false;
                }
                //判断商品是否是明细
                if (!string.IsNullOrWhiteSpace(uFood.PrimaryId))
                {
                    if (!uFood.itemInfo.isPrimary)
                    {
                        MessageBoxEx.Show("套菜明细不允许改价！");
                        return false;
                    }
                }
                using (FrmNumKeys frmNumkeys = new FrmNumKeys(OperType.Price))
                {
                    string authUserId = string.Empty;
                    // Authorization happens only after every refusal above has passed, and the
                    // price dialog opens only after authorization succeeds.
                    bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!isAuth)
                    {
                        return false;
                    }

                    frmNumkeys.StartPosition = FormStartPosition.CenterScreen;
                    if (frmNumkeys.ShowDialog() == DialogResult.Yes)
                    {
                        int itemid = uFood.itemInfo.item_id;
                        // The cost price used for the floor check depends on the unit type. "A"
                        // and "B" read the branch cost, and any other unit type leaves the floor
                        // at 0.
                        if (uFood.unit_type == "A")
                        {
                            pinamt = BizPrice.GetInPriceOfBranch("A", uFood.itemInfo.item_id, (decimal)uFood.itemInfo.in_prc);
                        }
                        else if (uFood.unit_type == "B")
                        {
                          pinamt =  BizPrice.GetInPriceOfBranch("B", uFood.itemInfo.item_id, (decimal)uFood.itemInfo.big_inprc);
                        }
                       

                        // A price of 0 skips the large-price and below-cost checks and is applied
                        // as entered.
                        if (frmNumkeys.Result != 0)
                        {
                            if (frmNumkeys.Result > 10000)
                            {
                                if (MessageBoxEx.ShowQuestion("修改销售价格大于1万是否继续？") != DialogResult.OK)
                                {
                                    return false;
                                }
                            }

                          

                            // The lessinPrice setting decides what happens below cost. Empty or
                            // "0" refuses, "1" allows silently and "2" asks the cashier. For
                            // example, with a cost of 8, a price of 6 under "2" shows a prompt.
                            if (frmNumkeys.Result < pinamt)
                            {
                                Result = BizSystem.GetValue("lessinPrice");
                                if (string.IsNullOrEmpty(Result) || Result == "0")
                                {
                                    MessageBoxEx.Show("不能低于进价");
                                    return false;
                                }
                                else if (Result == "1")
                                {

                                }
                                else if (Result == "2")
                                {
                                    DialogResult dialogresult = MessageBoxEx.ShowQuestion("低于进价销售,是否继续?");
                                    if (dialogresult == DialogResult.Cancel)
                                    {
                                        return false;
                                    }
                                }
                            }

                        }
                        dPrice = frmNumkeys.Result;

                        // BizPrice.ChangePrice applies the new price to the line. The line is then
                        // marked SpecType "10", and the approver's id is recorded if authorization
                        // returned one.
                        BizPrice.ChangePrice(uFood, dPrice, false);

                        uFood.SpecType = "10";

                        if (!string.IsNullOrEmpty(authUserId))
                        {
                            uFood.power_id = authUserId;
                        }
                        uFood.isEdit = true;

                        //记录日志
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)OperType.Preferential),
                            power_id = authUserId,
                            item_id = (uFood.itemInfo.item_id),
                            sheet_no = sheetNo,
                            oper_txt = uFood.itemInfo.item_name + "改价为：" + uFood.sale_prc + " ，原价：" + uFood.itemInfo.sale_prc
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
                IsSuccess = false;
            }
            return IsSuccess;
        }

        /// <summary>
        /// 单品折扣
        /// </summary>
        /// <param name="roleTag"></param>
        public void btnDiscount_Click(UserItemFood uFood,string roleTag, string sheetNo, decimal dPayAmt, bi_deskroom_statusParam deskInfo,vip_infoParam vipInfo, out bool FindRefresh)
        {
            // FindRefresh starts true and becomes false only when the discount call succeeds.
            // Every refusal, cancel or failure leaves it true.
            FindRefresh = true;
            try
            {
                //鉴权
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return;
                }

                using (FrmDiscount m_frmDiscount = new FrmDiscount(ShowWindow.SelectItemDiscount))
                {
                    m_frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                    //头单打折调用[写死不走系统参数]
                    if (m_frmDiscount.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog's value is a percentage, so 85 becomes 0.85. The log shows it
                        // as 8.5 折.
                        disrebate = m_frmDiscount.disValue /100;
                        BizResult DiscountResult = new BizResult();

                        // sheet_sort targets this one line, and ISFind false marks a line-level
                        // operation rather than a whole-sheet one.
                        Calculation.DiscountParam param = new Calculation.DiscountParam();
                        param.branchNo = SysParam.BranchNo;
                        param.ISFind = false;
                        param.sheet_sort = uFood.Sort;
                        param.sheetNo = sheetNo;
                        param.softid = SysParam.softId;

                        if (m_frmDiscount.disType == DisType.CANCEL)
                        {
                            // Cancelling needs only the first authorization. Applying a discount
                            // below needs a second check against the chosen value.
                            DiscountResult = bizDiscount.DiscountCancel(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                FindRefresh = false;
                                string desStr = "取消单品折扣";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc),
                                    item_id = (uFood.itemInfo.item_id),
                                    power_id = authUserId,
                                    sheet_no = sheetNo,
                                    oper_txt = desStr
                                });
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("取消单品折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("取消单品折扣失败");
                                }
                            }
                        }
                        else
                        {
                            // The second authorization compares the chosen discount value with the
                            // role's limit, so a larger discount may need a higher role.
                            isAuth = AuthOper.Authorized(roleTag, m_frmDiscount.disValue);
                            if (!isAuth)
                            {
                                return;
                            }
                            param.discount = disrebate;
                            DiscountResult = bizDiscount.DiscountOperation(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                FindRefresh = false;
                                string desStr = "单品折扣：" + (disrebate * 10).ToString() + " 折";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc),
                                    item_id = (uFood.itemInfo.item_id),
                                    power_id = authUserId,
                                    sheet_no = sheetNo,
                                    oper_txt = desStr
                                });
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("单品折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("单品折扣失败");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }

        /// <summary>
        /// Same flow as the line-discount method above, but it works on the in-memory sale passed
        /// in (ISPosTrade true). It returns the updated sale deserialized from the result on
        /// success, and null on refusal, cancel, failure or exception.
        /// </summary>
        public PosSaleParam btnDiscount_Click(UserItemFood uFood, string roleTag, string sheetNo, PosSaleParam posSale, out bool FindRefresh)
        {
            FindRefresh = true;
            try
            {
                //鉴权
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return null;
                }

                using (FrmDiscount m_frmDiscount = new FrmDiscount(ShowWindow.SelectItemDiscount))
                {
                    m_frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                    //头单打折调用[写死不走系统参数]
                    if (m_frmDiscount.ShowDialog() == DialogResult.OK)
                    {
                        disrebate = m_frmDiscount.disValue / 100;
                        BizResult DiscountResult = new BizResult();

                        Calculation.DiscountParam param = new Calculation.DiscountParam();
                        param.branchNo = SysParam.BranchNo;
                        param.ISFind = false;
                        param.PosSale = posSale;
                        param.ISPosTrade = true;
                        param.sheet_sort = uFood.Sort;
                        param.sheetNo = sheetNo;
                        param.softid = SysParam.softId;

                        if (m_frmDiscount.disType == DisType.CANCEL)
                        {
                            DiscountResult = bizDiscount.DiscountCancel(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                FindRefresh = false;
                                string desStr = "取消单品折扣";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc),
                                    item_id = (uFood.itemInfo.item_id),
                                    power_id = authUserId,
                                    sheet_no = sheetNo,
                                    oper_txt = desStr
                                });

                                // The business call returns the recalculated sale as its result.
                                // It is converted to text and parsed as JSON into a new
                                // PosSaleParam.
                                return JsonHelp.ToObject<PosSaleParam>(Utils.ToStringEx(DiscountResult.oResult));
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("取消单品折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("取消单品折扣失败");
                                }
                            }
                        }
                        else
                        {
                            isAuth = AuthOper.Authorized(roleTag, m_frmDiscount.disValue);
                            if (!isAuth)
                            {
                                return null;
                            }
                            param.discount = disrebate;
                            DiscountResult = bizDiscount.DiscountOperation(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                FindRefresh = false;
                                string desStr = "单品折扣：" + (disrebate * 10).ToString() + " 折";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc),
                                    item_id = (uFood.itemInfo.item_id),
                                    sheet_no = sheetNo,
                                    power_id = authUserId,
                                    oper_txt = desStr
                                });

                                return JsonHelp.ToObject<PosSaleParam>(Utils.ToStringEx(DiscountResult.oResult));
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("单品折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("单品折扣失败");
                                }
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
                return null;
            }
        }
        /// <summary>
        /// 整单打折
        /// </summary>
        /// <param name="roleTag"></param>
        public void btnAllDiscount_Click(List<UserItemFood> uFoodLst,string roleTag, string sheetNo, decimal dPayAmt, bi_deskroom_statusParam deskInfo, decimal mincons_amt, decimal cover_amt, decimal service_amt, decimal accountAmt, vip_infoParam vipInfo, out bool FindRefresh)
        {
            // Discounts or undiscounts the whole sheet. It has no sheet_sort and ISFind is true,
            // so BizDiscount treats it as a header discount.
            FindRefresh = true;
            try
            {
                //鉴权
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return;
                }

                using (FrmDiscount m_frmDiscount = new FrmDiscount(ShowWindow.AllDiscount))
                {
                    m_frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                    //头单打折调用[写死不走系统参数]
                    if (m_frmDiscount.ShowDialog() == DialogResult.OK)
                    {
                        disrebate = m_frmDiscount.disValue / 100;
                        BizResult DiscountResult = new BizResult();
                        Calculation.DiscountParam param = new Calculation.DiscountParam();
                        param.branchNo = SysParam.BranchNo;
                        param.ISFind = true;
                        param.sheetNo = sheetNo;
                        param.softid = SysParam.softId;

                        if (m_frmDiscount.disType == DisType.CANCEL)
                        {
                            DiscountResult = bizDiscount.DiscountCancel(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                string desStr = "取消整单折扣";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc),
                                    power_id = authUserId,
                                    item_id = (null),
                                    sheet_no = sheetNo,
                                    oper_txt = desStr
                                });
                                // A cancel clears StaticModel.FindDiscount and sends an empty text
                                // to the _Discount delegate, if one is set, so subscribers can
                                // clear any discount display.
                                StaticModel.FindDiscount = false;
                                StaticDelegate._Discount?.Invoke("");
                                FindRefresh = false;
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("取消整单折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("取消整单折扣失败");
                                }
                            }
                        }
                        else
                        {
                            // A whole-sheet discount also needs the second, value-based
                            // authorization. The successful log uses the Disc1 type, while the
                            // cancel log above uses Disc.
                            isAuth = AuthOper.Authorized(roleTag, m_frmDiscount.disValue);
                            if (!isAuth)
                            {
                                return;
                            }
                            param.discount = disrebate;
                            DiscountResult = bizDiscount.DiscountOperation(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                string desStr = "整单折扣：" + (disrebate * 10).ToString() + " 折";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc1),
                                    power_id = authUserId,
                                    item_id = (null),
                                    sheet_no = sheetNo,
                                    oper_txt = desStr
                                });

                                // Sends the discount description, such as "整单折扣：8.5 折", to any
                                // _Discount subscriber.
                                StaticDelegate._Discount?.Invoke(desStr);
                                FindRefresh = false;
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("整单折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("整单折扣失败");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }

        public PosSaleParam btnAllDiscount_Click(string roleTag, string sheetNo, PosSaleParam posSale, out bool FindRefresh)
        {
            // In-memory version of the whole-sheet discount. It returns the recalculated sale on
            // success and null in every other case.
            FindRefresh = true;
            try
            {
                //鉴权
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return null;
                }

                using (FrmDiscount m_frmDiscount = new FrmDiscount(ShowWindow.AllDiscount))
                {
                    m_frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                    //头单打折调用[写死不走系统参数]
                    if (m_frmDiscount.ShowDialog() == DialogResult.OK)
                    {
                        disrebate = m_frmDiscount.disValue / 100;
                        BizResult DiscountResult = new BizResult();
                        Calculation.DiscountParam param = new Calculation.DiscountParam();
                        param.branchNo = SysParam.BranchNo;
                        param.ISFind = true;
                        param.PosSale = posSale;
                        param.ISPosTrade = true;
                        param.sheetNo = sheetNo;
                        param.softid = SysParam.softId;

                        if (m_frmDiscount.disType == DisType.CANCEL)
                        {
                            // In bar mode, cancelling is refused when the sale's master discount
                            // is 0 or less. The message says the order has no whole-sheet
                            // discount.
                            if (posSale !=null && posSale.master!=null && posSale.master.discount <= 0 && PosConfig.PosInstance.itemSetup.isBar)
                            {
                                MessageBoxEx.Show("此订单未参与整单折扣！");
                                return null;
                            }

                            DiscountResult = bizDiscount.DiscountCancel(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                string desStr = "取消整单折扣";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc),
                                    power_id = authUserId,
                                    item_id = (null),
                                    sheet_no = sheetNo,
                                    oper_txt = desStr
                                });
                                StaticModel.FindDiscount = false;
                                FindRefresh = false;
                                StaticDelegate._Discount?.Invoke("");
                                return JsonHelp.ToObject<PosSaleParam>(Utils.ToStringEx(DiscountResult.oResult));
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("取消整单折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("取消整单折扣失败");
                                }
                            }
                        }
                        else
                        {
                            isAuth = AuthOper.Authorized(roleTag, m_frmDiscount.disValue);
                            if (!isAuth)
                            {
                                return null;
                            }
                            param.discount = disrebate;
                            DiscountResult = bizDiscount.DiscountOperation(param);
                            if (DiscountResult != null && DiscountResult.bResult)
                            {
                                string desStr = "整单折扣：" + (disrebate * 10).ToString() + " 折";
                                BizLog.AddOperLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)OperType.Disc1),
                                    power_id = authUserId,
                                    item_id = (null),
                                    sheet_no = sheetNo,
                                    oper_txt = desStr
                                });

                                StaticDelegate._Discount?.Invoke(desStr);
                                FindRefresh = false;

                                return JsonHelp.ToObject<PosSaleParam>(Utils.ToStringEx(DiscountResult.oResult));
                            }
                            else
                            {
                                if (DiscountResult != null)
                                {
                                    MessageBoxEx.Show("整单折扣失败，失败原因：" + DiscountResult.errMsg);
                                }
                                else
                                {
                                    MessageBoxEx.Show("整单折扣失败");
                                }
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
                return null;
            }
        }
        /// <summary>
        /// 整单打折 支付后
        /// </summary>
        /// <param name="roleTag"></param>
        /// <param name="disCount"></param>
        public PosSaleParam AllDiscount_AfterPay(string roleTag, string sheetNo, PosSaleParam posSale, out bool FindRefresh, decimal disCount=1)
        {
            // Applies a whole-sheet discount without a dialog or authorization, using the disCount
            // passed in (default 1). Its log entry therefore carries no approver id.
            FindRefresh = true;
            try
            {
                BizResult DiscountResult = new BizResult();
                Calculation.DiscountParam param = new Calculation.DiscountParam();
                param.branchNo = SysParam.BranchNo;
                param.ISFind = true;
                param.PosSale = posSale;
                param.ISPosTrade = true;
                param.sheetNo = sheetNo;
                param.softid = SysParam.softId;

                    param.discount = disCount;
                    DiscountResult = bizDiscount.DiscountOperation(param);
                    if (DiscountResult != null && DiscountResult.bResult)
                    {
                        // The log text marks this as the bar-mode discount on items ordered after
                        // a whole-sheet discount. For example, disCount 0.9 is logged as 9 折.
                        string desStr = "酒吧模式，整单折扣后点菜打："+(disCount * 10).ToString() + " 折";
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)OperType.Disc1),
                            item_id = (null),
                            sheet_no = sheetNo,
                            oper_txt = desStr
                        });

                        FindRefresh = false;

                        return JsonHelp.ToObject<PosSaleParam>(Utils.ToStringEx(DiscountResult.oResult));
                    }
                    else
                    {
                        if (DiscountResult != null)
                        {
                            MessageBoxEx.Show("整单折扣失败，失败原因：" + DiscountResult.errMsg);
                        }
                        else
                        {
                            MessageBoxEx.Show("整单折扣失败");
                        }
                    }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
                return null;
            }
        }

        #endregion

        #region 修改菜名

        public void btnEditName_Click(List<UserItemFood> uFoodLst, string roleTag)
        {
            // Lets the cashier give one new line a temporary display name. Only the first line in
            // the list is used.
            string primaryId = string.Empty;
            try
            {
                if (uFoodLst != null && uFoodLst.Count > 0)
                {

                    // Lines already sent to the kitchen and set detail lines cannot be renamed.
                    // Both are checked before authorization.
                    if (!uFoodLst[0].isNew)
                    {
                        MessageBoxEx.Show("已落单出品不允许修改出品品名！");
                        return;
                    }

                    //判断商品是否是明细
                    if (!uFoodLst[0].itemInfo.isPrimary && !string.IsNullOrWhiteSpace(uFoodLst[0].PrimaryId))
                    {
                        MessageBoxEx.Show("套菜明细不允许修改出品品名！");
                        return;
                    }

                    string authUserId = string.Empty;
                    bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                    if (!isAuth)
                    {
                        return;
                    }

                    string oldItemName = "";
                    // The dialog starts from the current temporary name if one is set, otherwise
                    // from the catalogue name.
                    if (uFoodLst[0].tmpitem_flag == "1")
                        oldItemName = uFoodLst[0].tmpitem_name;
                    else oldItemName = uFoodLst[0].itemInfo.item_name;

                    using (FrmTmpItemName f = new FrmTmpItemName(uFoodLst[0].itemInfo.item_name, oldItemName))
                    {
                        f.StartPosition = FormStartPosition.CenterScreen;
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // Entering the catalogue name again clears the temporary name. Any
                            // other text is stored with tmpitem_flag "1".
                            if (f.Result.Equals(uFoodLst[0].itemInfo.item_name))
                            {
                                uFoodLst[0].tmpitem_flag = "0";
                                uFoodLst[0].tmpitem_name = "";
                            }
                            else
                            {
                                uFoodLst[0].tmpitem_flag = "1";
                                uFoodLst[0].tmpitem_name = f.Result;
                            }
                        }
                    }
                }
                if (uFoodLst[0] == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }


        #endregion

        #region 赠送商品
        /// <summary>
        /// 赠送商品
        /// </summary>
        public void GiveItem(List<UserItemFood> uFoodLst, string roleTag, string sheetNo)
        {
            // Opens the gift dialog once for each selected line. The confirmed amount comes back
            // through frm_saleGiveEvent, which changes that line.
            try
            {
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return;
                }
                // The sheet number is stored so the event handler can write it into its log
                // entries.
                this.sheetNo = sheetNo;
                this.uFoodLst = uFoodLst;
                //检查明细是否选择
                foreach (UserItemFood item in uFoodLst)
                {
                    //判断商品是否是明细
                    if (!item.itemInfo.isPrimary && !string.IsNullOrWhiteSpace(item.PrimaryId))
                    {
                        // A set or multi-style detail line aborts the whole loop, including any
                        // lines still to come in the list.
                        MessageBoxEx.Show("套菜和一品多吃明细不能单独赠送！");
                        return;
                    }
                    
                    decimal qty = 0;
                    // The quantities come from the line the loop is on, and the event handler acts
                    // on that line. The gift dialog opens once for each selected line.
                    this.uFoodLst = new List<UserItemFood> { item };
                    int give_flag = item.give_flag;   //状态
                    // A line not yet given (give_flag 0) may give up to its quantity minus its
                    // returns. For an already-given line the first limit passed to the dialog
                    // stays 0.
                    if (give_flag == 0)
                    {
                        qty = item.item_qty - item.ret_totalqty;
                    }

                    decimal qty1 = Utils.ToDecimal(item.item_qty) - item.ret_totalqty;//已退单没有退上的数量
                    // The second limit is always the quantity still not returned. For example,
                    // item_qty 5 with 1 returned gives 4. "6" is passed as the dialog's mode.
                    FrmReturnCause returnCause = new FrmReturnCause(qty, qty1, give_flag, "6");//已退除已赠送的数量
                    returnCause.AuthUserId = authUserId;
                    // The handler is attached before ShowDialog, so it runs while the dialog is
                    // still open and reads the one-line uFoodLst set above.
                    returnCause.saleGiveEvent += frm_saleGiveEvent;
                    returnCause.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Applies a gift amount to the line in uFoodLst. A positive qnty adds to the gift, a
        /// negative one cancels part of it, and sell_way is set to "C" or "A" to match.
        /// </summary>
        private void frm_saleGiveEvent(string giveCause, decimal qnty, string AuthUserId)
        {
            giveMeno = giveCause;
            giveqty = qnty;
            if (uFoodLst != null && uFoodLst.Count > 0)
            {
                uFoodLst[0].give_qty += qnty;

                // A gift total below zero after adding means a cancellation, and the line is
                // repriced from scratch.
                if (uFoodLst[0].give_qty < 0)
                {//取消赠送重新计算价格
                    SalePriceRet result = null;
                    // B-unit lines with no big-pack price are priced from the catalogue small-unit
                    // price. Other lines are priced from their original price.
                    if (uFoodLst[0].unit_type == "B" && uFoodLst[0].itemInfo.big_saleprc <= 0)
                    {//大包装小包装价格问题
                        result = BizPrice.GetSalePrice(uFoodLst[0].itemInfo, Utils.ToDecimal(uFoodLst[0].itemInfo.sale_prc), uFoodLst[0].item_size, uFoodLst[0].unit_type, SysParam.vip_type, uFoodLst[0].is_integral);
                    }
                    else
                    {
                        result = BizPrice.GetSalePrice(uFoodLst[0].itemInfo, uFoodLst[0].org_prc, uFoodLst[0].item_size, uFoodLst[0].unit_type, SysParam.vip_type, uFoodLst[0].is_integral);
                    }
                    // If pricing returns nothing, the line keeps its discounted original price.
                    decimal dPrice = uFoodLst[0].disorg_prc;
                    if (result != null)
                    {
                        dPrice = result.Price.Value;
                    }
                    string itemmoney = MILELOR.Food.POS.BLL.BizSystem.GetValue("IsMoneyRudPriceAmt");
                    // IsMoneyRudPriceAmt "1" rounds the unit price and "2" rounds the line total.
                    // Each keeps the rounding gap in ml_amt, and any other value keeps the exact
                    // amount with ml_amt 0.
                    if (itemmoney == "1")
                    {
                        decimal newamt = BizPrice.GetPosdecimal(dPrice);
                        uFoodLst[0].ml_amt = Math.Abs(uFoodLst[0].give_qty) * (dPrice - newamt);
                        uFoodLst[0].sale_prc = dPrice;
                        uFoodLst[0].sale_amt = newamt * Math.Abs(uFoodLst[0].give_qty);
                    }
                    else if (itemmoney == "2")
                    {
                        decimal newamt = BizPrice.GetPosdecimal(Math.Abs(uFoodLst[0].give_qty) * dPrice);
                        uFoodLst[0].ml_amt = Math.Abs(uFoodLst[0].give_qty) * dPrice - newamt;
                        uFoodLst[0].sale_amt = newamt;
                        uFoodLst[0].sale_prc = dPrice;
                    }
                    else
                    {

                        uFoodLst[0].ml_amt = 0;
                        uFoodLst[0].sale_prc = dPrice;
                        uFoodLst[0].sale_amt = dPrice * Math.Abs(uFoodLst[0].give_qty);
                    }
                }
                else
                {
                    // For a gift, the amount covers only the units left to charge. For example, 5
                    // ordered, 2 given and 1 returned at 10 gives 20.
                    uFoodLst[0].sale_amt = (uFoodLst[0].item_qty - uFoodLst[0].give_qty - uFoodLst[0].ret_totalqty) * uFoodLst[0].sale_prc;
                }


                //日志里列出赠送及取消赠送
                if (qnty > 0)
                {
                    //记录日志
                    BizLog.AddOperLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((int)OperType.Give),
                        sheet_no = sheetNo,
                        item_id = (uFoodLst[0].itemInfo.item_id),
                        power_id = AuthUserId,
                        oper_txt = "赠送" + uFoodLst[0].itemInfo.item_name + "，条码为：" + uFoodLst[0].itemInfo.item_barcode + "，数量：" + qnty
                    });
                }
                else
                {
                    //记录日志
                    BizLog.AddOperLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((int)OperType.Give),
                        sheet_no = sheetNo,
                        item_id = (uFoodLst[0].itemInfo.item_id),
                        power_id = AuthUserId,
                        oper_txt = "取消赠送" + uFoodLst[0].itemInfo.item_name + "，条码为：" + uFoodLst[0].itemInfo.item_barcode + "，取消数量：" + -qnty
                    });
                }
                uFoodLst[0].GiveMemo = giveCause;
                // sell_way follows the sign of the amount just applied, not the line's total gift
                // quantity.
                uFoodLst[0].sell_way = qnty > 0 ? "C" : "A";


                
                if (!string.IsNullOrEmpty(AuthUserId))
                {
                    uFoodLst[0].power_id = AuthUserId;
                }
                uFoodLst[0].isEdit = true;

                //套菜处理赠送
                if (uFoodLst[0].itemInfo.isPrimary)
                {
                    // For a set's primary line, every detail with the same set id gets the same
                    // gift change. Each detail's amount is recalculated from its own quantities.
                    foreach (Control item in uCtrlShoppingCart.Controls)
                    {
                        if (item is UserItemFood)
                        {
                            if (!((UserItemFood)item).itemInfo.isPrimary)
                            {
                                if (((UserItemFood)item).PrimaryId == uFoodLst[0].PrimaryId)
                                {
                                    ((UserItemFood)item).give_qty += qnty;
                                    ((UserItemFood)item).sale_amt = (((UserItemFood)item).item_qty - ((UserItemFood)item).give_qty - ((UserItemFood)item).ret_totalqty) * ((UserItemFood)item).sale_prc;
                                    ((UserItemFood)item).GiveMemo = giveCause;
                                    ((UserItemFood)item).isEdit = true;
                                    // Unless the IsGiveAutomaticOrder setting is on, new detail
                                    // lines drop to price 0 when given and go back to disorg_prc
                                    // when the gift is cancelled.
                                    if (!PosConfig.PosInstance.setupOpSet.IsGiveAutomaticOrder)//赠送菜没该单价
                                    {
                                        if (uFoodLst[0].isNew)
                                        {
                                            if (qnty > 0)
                                            {
                                                ((UserItemFood)item).sale_prc = 0;
                                            }
                                            else
                                            {
                                                ((UserItemFood)item).sale_prc = ((UserItemFood)item).disorg_prc;
                                            }

                                        }

                                    }

                                }
                            }
                        }
                    }

                }


                // When the setting is off, every checked cart line has its gift flag updated. New
                // lines are also set to price 0 on a gift, or repriced on a cancel.
                if (!PosConfig.PosInstance.setupOpSet.IsGiveAutomaticOrder)//赠送菜没该单价
                {
                    foreach (Control item in uCtrlShoppingCart.Controls)
                    {
                        if (item is UserItemFood)
                        {
                            if (((UserItemFood)item).Checked)
                            {
                                if (qnty > 0)
                                {
                                    ((UserItemFood)item).give_flag = 1;
                                    if (uFoodLst[0].isNew)
                                    {
                                        ((UserItemFood)item).sale_prc = 0;
                                        ((UserItemFood)item).sale_amt = (((UserItemFood)item).item_qty - ((UserItemFood)item).give_qty - ((UserItemFood)item).ret_totalqty) * ((UserItemFood)item).sale_prc;
                                        ((UserItemFood)item).GiveMemo = giveCause;
                                        ((UserItemFood)item).isEdit = true;
                                    }
                                }
                                else
                                {//要取消赠送
                                    ((UserItemFood)item).give_flag = 0;
                                    ((UserItemFood)item).isEdit = true;
                                    if (uFoodLst[0].isNew)
                                    {//重新计价格
                                        // When a gift is cancelled, the price is calculated again
                                        // with the same unit rule as above. It is then applied
                                        // both to the line in uFoodLst and to each checked cart
                                        // line.
                                        SalePriceRet result = null;
                                        if (uFoodLst[0].unit_type == "B" && uFoodLst[0].itemInfo.big_saleprc <= 0)
                                        {//大包装小包装价格问题
                                            result = BizPrice.GetSalePrice(uFoodLst[0].itemInfo, Utils.ToDecimal(uFoodLst[0].itemInfo.sale_prc), uFoodLst[0].item_size, uFoodLst[0].unit_type, SysParam.vip_type, uFoodLst[0].is_integral);
                                        }
                                        else
                                        {
                                            result = BizPrice.GetSalePrice(uFoodLst[0].itemInfo, uFoodLst[0].org_prc, uFoodLst[0].item_size, uFoodLst[0].unit_type, SysParam.vip_type, uFoodLst[0].is_integral);
                                        }
                                        decimal dPrice = uFoodLst[0].disorg_prc;
                                        if (result != null)
                                        {
                                            dPrice = result.Price.Value;
                                        }
                                        uFoodLst[0].sale_prc = dPrice;
                                        uFoodLst[0].sale_amt = (uFoodLst[0].item_qty - uFoodLst[0].give_qty - uFoodLst[0].ret_totalqty) * uFoodLst[0].sale_prc;

                                        ((UserItemFood)item).sale_prc = dPrice;
                                        ((UserItemFood)item).sell_way = "A";
                                        ((UserItemFood)item).GiveMemo = "";
                                    }
                                }

                            }
                        }
                    }
                }

            }
        }

        #endregion

        #region 退单商品
        /// <summary>
        /// 退单商品
        /// </summary>
        public bool RetItem(List<UserItemFood> uFoodLst, string roleTag, string sheetNo)
        {
            try
            {
                // Opens the return dialog for each selected line that still has units to return.
                // frm_saleRetEvent applies the return and sets Find, which this method returns.
                Find = false;
                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    // Find is reset on each call and stays false until a return event has run.
                    return Find;
                }
                this.sheetNo = sheetNo;
                this.uFoodLst = uFoodLst;

                //检查明细是否选择

                decimal qnty = 0;
                foreach (UserItemFood item in uFoodLst)
                {
                    //判断商品是否是明细
                    if (!item.itemInfo.isPrimary && !string.IsNullOrWhiteSpace(item.PrimaryId))
                    {
                        // A set or multi-style detail line aborts the whole call, and Find keeps
                        // whatever the earlier lines set.
                        MessageBoxEx.Show("套菜和一品多吃明细不能单独退品！");
                        return Find;
                    }

                    // Returnable units are the ordered units minus those already returned and
                    // those given. For example, 5 − 1 − 2 leaves 2.
                    qnty = item.item_qty - item.ret_totalqty - item.give_qty;
                    if (qnty > 0)
                    {
                        this.uFoodLst = new List<UserItemFood> { item };
                        // Only the returnable count limits the dialog. "7" is passed as its mode.
                        FrmReturnCause returnCause = new FrmReturnCause(qnty, "7");
                        returnCause.AuthUserId = authUserId;
                        returnCause.saleRetEvent += frm_saleRetEvent;
                        returnCause.ShowDialog();
                    }
                    else if (item.item_qty == item.give_qty)
                        MessageBoxEx.Show("已赠送的菜品不能退");
                }
                return Find;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                return Find;
            }
        }

        /// <summary>
        /// Applies a return of qnty to the line in uFoodLst, after a stock check with a negative
        /// quantity so the units go back into stock.
        /// </summary>
        private void frm_saleRetEvent(string retCause, decimal qnty, string AuthUserId)
        {
            retMeno = retCause;
            if (uFoodLst != null && uFoodLst.Count > 0)
            {
                foreach (UserItemFood item in uFoodLst)
                {

                    //允许帐上数量少于零，判断在接口方法里进行
                    if (item.itemInfo.isPrimary && item.itemInfo.itemcs_flag == "1")
                    {
                        List<bi_itemParam> STCItem = new List<bi_itemParam>();

                        foreach (Control cc in uCtrlShoppingCart.saleLst)
                        {
                            if (cc is UserItemFood)
                            {
                                if (!((UserItemFood)cc).itemInfo.isPrimary)
                                {
                                    if (((UserItemFood)cc).PrimaryId == item.PrimaryId)
                                    {
                                        STCItem.Add(new bi_itemParam()
                                        {
                                            item_id = ((UserItemFood)cc).itemInfo.item_id,
                                            item_name = ((UserItemFood)cc).itemInfo.item_name,
                                            item_qty = -qnty
                                        });
                                    }
                                }
                            }
                        }

                        if (STCItem.Count > 0)
                        {
                            if (!StaticDelegate._StaTCCheckItemNothing(STCItem))
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (!StaticDelegate._StaCheckItemNothing(item.itemInfo, -qnty))
                        {
                            return;
                        }
                    }
            


                    //记录日志
                    BizLog.AddOperLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((int)OperType.Ret),
                        sheet_no = sheetNo,
                        item_id = (uFoodLst[0].itemInfo.item_id),
                        power_id = AuthUserId,
                        oper_txt = "退品" + uFoodLst[0].itemInfo.item_name + "，条码为：" + uFoodLst[0].itemInfo.item_barcode + "，数量:" + qnty
                    });

                    // ret_totalqty grows by each return, while ret_qty holds only this latest
                    // amount.
                    item.ret_totalqty += qnty;
                    item.ret_qty = qnty;
                    item.RetMemo = retCause;
                    if (!string.IsNullOrEmpty(AuthUserId))
                    {
                        item.power_id = AuthUserId;
                    }
                    item.isEdit = true;

                    //套菜处理退品
                    if (item.itemInfo.isPrimary)
                    {
                        // A set's detail lines get the same return amount. Each detail's amount is
                        // recalculated as its remaining quantity times its price.
                        foreach (Control c in uCtrlShoppingCart.saleLst)
                        {
                            if (c is UserItemFood)
                            {
                                if (!((UserItemFood)c).itemInfo.isPrimary)
                                {
                                    if (((UserItemFood)c).PrimaryId == item.PrimaryId)
                                    {
                                        ((UserItemFood)c).ret_totalqty += qnty;
                                        ((UserItemFood)c).ret_qty = qnty;
                                        ((UserItemFood)c).sale_amt = (((UserItemFood)c).item_qty - ((UserItemFood)c).give_qty - ((UserItemFood)c).ret_totalqty) * ((UserItemFood)c).sale_prc;
                                        ((UserItemFood)c).RetMemo = retCause;
                                        ((UserItemFood)c).isEdit = true;
                                    }
                                }
                            }
                        }

                    }

                    // Find becomes true only after the stock check has passed and the return has
                    // been applied.
                    Find = true;
                }
            }
        }


        #endregion

        #region 退整笔单子（清台功能）

        /// <summary>
        /// 退单商品
        /// </summary>
        public string RetDesk(List<UserItemFood> uFoodLst, string roleTag, string sheetNo)
        {
            // Clears the whole desk. It authorizes, stores the lines and sheet number for
            // frm_saleRetDeskEvent, and shows the reason dialog. It returns the value the
            // authorization call left in authUserId.
            string authUserId = string.Empty;
            IsRetDesk = false;
            bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
            if (!isAuth)
            {
                return authUserId;
            }
            this.sheetNo = sheetNo;
            this.uFoodLst = uFoodLst;
            FrmReturnDeskCause form = new FrmReturnDeskCause();
            form.saleRetDeskEvent += frm_saleRetDeskEvent;
            form.ShowDialog();

            // IsRetDesk reflects only the dialog result. Callers use it to decide whether the desk
            // was cleared.
            if (form.DialogResult == DialogResult.OK)
                IsRetDesk = true;
            else
                IsRetDesk = false;
            return authUserId;
        }

        /// <summary>
        /// Marks every line without earlier returns as fully returned and records the reason in
        /// retMeno.
        /// </summary>
        private void frm_saleRetDeskEvent(string retCause)
        {
            retMeno = retCause;
            if (uFoodLst != null && uFoodLst.Count > 0)
            {
                foreach (UserItemFood item in uFoodLst)
                {

                    // Lines that already have returns and lines already marked "B" are left as
                    // they are.
                    if (item.ret_totalqty > 0)
                    {
                        //已有退品的明细不处理
                    }
                    else
                    {
                        if (item.sell_way == "B")
                            continue;
                        UserItemFood foodItem = new UserItemFood(UserItemFood.Style.POS, new bi_itemParam() { item_id = -1, item_name = string.Empty });
                        bi_itemParam tempitem = new bi_itemParam();


                        tempitem = item.itemInfo;
                        // Sets the remaining quantity as a negative amount on tempitem, which is
                        // the line's own itemInfo. For example, 4 ordered with none returned gives
                        // −4, and ret_totalqty then becomes 4.
                        tempitem.item_qty = -(item.item_qty - item.ret_totalqty);
                        tempitem.sell_way = "B";

                        //数量置为负后，已退数量随之变化
                        item.ret_totalqty = item.item_qty;

                        foodItem.itemInfo = tempitem;
                        foodItem.sell_way = "B";
                        foodItem.sale_prc = item.sale_prc;

                        foodItem.RetMemo = retCause;

                        foodItem.OrgSort = item.Order;
                        foodItem.isEdit = true;
                    }
                }
            }
        }
        #endregion

        #region 换菜
        /// <summary>
        /// 换菜
        /// </summary>
        public void btnChangeFood_Click(List<UserItemFood> uFoodLst, ChangeParam param, string roleTag)
        {
            // Opens one of two item-swap dialogs, chosen by LocalConfig.ChangedItemLimit. The
            // chosen replacement goes through an event to the matching cart method, together with
            // the stored uFoodLst.
            try
            {

                string authUserId = string.Empty;
                bool isAuth = AuthOper.Authorized(roleTag, ref authUserId);
                if (!isAuth)
                {
                    return;
                }
                this.uFoodLst = uFoodLst;
                if (LocalConfig.ChangedItemLimit)
                {
                    FrmChangeAllFood frm = new FrmChangeAllFood();
                    frm.param = param;
                    frm.GetChangeItem += frmAllChange_GetChangeItem;
                    frm.ShowDialog();
                }
                else
                {
                    FrmChangeFood frm = new FrmChangeFood();
                    frm.param = param;
                    frm.GetChangeItem += frmChange_GetChangeItem;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Passes the replacement item, member type, desk type, quantity, price, price difference
        /// and original price to the cart, which performs the swap.
        /// </summary>
        private void frmAllChange_GetChangeItem(bi_itemParam itemInfo, string vipType, string dr_type, decimal qty, decimal pri, decimal diffpri, decimal orgpri)
        {
            uCtrlShoppingCart.SetChangeAllFood(uFoodLst, itemInfo, vipType, dr_type, qty, pri, diffpri, orgpri);
        }

        /// <summary>
        /// Simpler swap path that passes only the new item, quantity and price.
        /// </summary>
        private void frmChange_GetChangeItem(bi_itemParam itemInfo, decimal qty, decimal pri)
        {
            uCtrlShoppingCart.SetChangeFood(uFoodLst, itemInfo, qty, pri);
        }
        /// <summary>
        /// 外卖操作
        /// </summary>
        /// <param name="cust_addr"></param>
        /// <param name="cust_tel"></param>
        /// <param name="cust_name"></param>
        public void DeliveryInfo_Click(ref string cust_addr, ref string cust_tel, ref string cust_name)
        {
            // The customer address, phone and name are read after the dialog closes whatever its
            // result, so they hold whatever WmtelInfo contains at that point.
            FrmDelivery.FrmDeliveryInfo frmWMTel = new FrmDelivery.FrmDeliveryInfo();
            frmWMTel.StartPosition = FormStartPosition.CenterScreen;
            frmWMTel.ShowDialog();
            cust_addr = frmWMTel.WmtelInfo.cust_addr;
            cust_tel = frmWMTel.WmtelInfo.cust_tel;
            cust_name = frmWMTel.WmtelInfo.cust_name;
        }

        /// <summary>
        /// 外卖管理
        /// </summary>
        public void DeliveryAdministration_Click()
        {
            FrmDelivery.FrmDeliveryAdministration frmWMGL = new FrmDelivery.FrmDeliveryAdministration();
            frmWMGL.StartPosition = FormStartPosition.CenterScreen;
            frmWMGL.ShowDialog();
        }

        #endregion 换菜
        #region 挂单
        /// <summary>
        /// 挂单
        /// </summary>
        public void btnSaveSale_Click(PosSaleParam posSale)
        {
            // Holding a sale needs an open shift, which means SysParam.DealNo must be set.
            if (string.IsNullOrWhiteSpace(SysParam.DealNo))
            {
                MessageBoxEx.Show("还未当班，不能挂单！");
            }
            else
            {
                if (uCtrlShoppingCart.GetSaleLst.Count > 0)
                {
                    // The cart's sale is saved directly only when posInFetchInputNo is not "1".
                    string posInFetchInputNo = BizSystem.GetValue("posInFetchInputNo");
                    if (posInFetchInputNo != "1")
                    {
                        SaveFatchSheet(posSale);
                    }
                }
                else
                {
                    using (FrmDelivery.FrmFetchSale frm = new FrmDelivery.FrmFetchSale())
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Stamps one fetch sheet number on every detail, nested detail and taste, then posts the
        /// sale through BizSale.QuickPay. An empty fetch_sheetNo gets a new number from
        /// BizCommon.GetFetchSheetNo.
        /// </summary>
        private void SaveFatchSheet(PosSaleParam posSale, string fetch_sheetNo="") 
        {
                    try
                    {
                        BizResult result = new BizResult();
                        result.bResult = false;

                        if (string.IsNullOrEmpty(fetch_sheetNo))
                        {
                            fetch_sheetNo = BizCommon.GetFetchSheetNo();
                        }

                        List<pos_detailtaste> detailtastes = posSale.posTastes;
                        List<pos_detail> pos_Details = posSale.details;

                        for (int i = 0; i < pos_Details.Count; i++)
                        {
                            pos_Details[i].sheet_no = fetch_sheetNo;
                            if (pos_Details[i].posDetails != null && pos_Details[i].posDetails.Count > 0)
                            {
                                for (int k = 0; k < pos_Details[i].posDetails.Count; k++)
                                {
                                    pos_Details[i].posDetails[k].sheet_no = fetch_sheetNo;
                                }
                            }
                        }
                        for (int i = 0; i < detailtastes.Count; i++)
                        {
                            detailtastes[i].sheet_no = fetch_sheetNo;
                        }

                        // The check for details comes after the stamping loops, so a sale without
                        // details still has its tastes renumbered before the method returns.
                        if (pos_Details.Count == 0)
                            return;

                        List<pos_pay> pos_Pays = new List<pos_pay>();
                        
                        result = bizSale.QuickPay(posSale);

                        if (result.bResult)
                        {
                        }
                        else
                        {
                            MessageBoxEx.Show(result.errMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are shown to the cashier, not written to the log.
                        MessageBoxEx.Show(ex.Message);
                    }
        }

        #endregion

        #region 称重菜修改数量

        /// <summary>
        /// 称重菜修改数量
        /// </summary>
        public void ModifyScale(List<UserItemFood> uFoodLst, decimal qnty = 0)
        {
            // Only weighed items open the weight dialog. New lines are changed through ChangeQty
            // as an edit, and lines already sent update the saved sale through ChangeWeight.
            if (uFoodLst[0].itemInfo.weigh_flag == "1")
            {
                FrmModifyScale form = new FrmModifyScale(uFoodLst[0].itemInfo, uFoodLst[0].item_qty);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (uFoodLst[0].isNew)
                    {
                        ChangeQty(uFoodLst, "edit", form.Result);
                    }
                    else
                    {
                        ChangeWeight(uFoodLst, form.Result);
                    }
                }
            }
        }

        #endregion 称重菜修改数量

        /// <summary>
        /// 设置会员状态
        /// </summary>
        /// <param name="sheetNo"></param>
        public bool btnVip_Click(List<UserItemFood> uFoodLst, string sheetNo, string Mastersign_time, vip_infoParam vip_info, ShopMall.ZDVipInfo zdvip_info, bi_deskroom_statusParam deskInfo)
        {
            try
            {
                BizResult result = null;

                // Sets or clears the sale's member. A regular member uses its vip_no, the other
                // member type uses a fixed label followed by card_id, and with neither the member
                // is removed through Vip_Cancel.
                Calculation.DiscountParam param = new Calculation.DiscountParam();
                param.sheetNo = sheetNo;
                param.softid = SysParam.softId;
                if (vip_info != null)
                {
                    param.Vip_no = vip_info.vip_no;
                    result = bizDiscount.Vip_Operation(param);
                }
                else if (zdvip_info != null)
                {
                    param.Vip_no = "智鼎:" + zdvip_info.card_id;
                    param.VipInfo = zdvip_info;
                    result = bizDiscount.Vip_Operation(param);
                }
                else
                {
                    //清除会员信息 退出清除会员的钱
                    result = bizDiscount.Vip_Cancel(param);
                }

                // A failed member call shows the error text, and its bResult is returned.
                if (!result.bResult)
                {
                    MessageBoxEx.Show(result.errMsg);
                }

                return result.bResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
                return false;
            }
        }
        /// <summary>
        /// In-memory version working on posSale (ISPosTrade true). The sheet number comes from the
        /// sheetNo field, not from a parameter. The method returns the whole BizResult so callers
        /// can read the recalculated sale.
        /// </summary>
        public BizResult btnVip_Click( vip_infoParam vip_info, ShopMall.ZDVipInfo zdvip_info, PosSaleParam posSale)
        {
            BizResult result = new BizResult();
            try
            {
                Calculation.DiscountParam param = new Calculation.DiscountParam();
                param.sheetNo = sheetNo;
                param.softid = SysParam.softId;
                param.PosSale = posSale;
                param.ISPosTrade = true;
                if (vip_info != null)
                { 
                    param.Vip_no = vip_info.vip_no;
                    result = bizDiscount.Vip_Operation(param);
                }
                else
                {
                    //清除会员信息 退出清除会员的钱
                    result = bizDiscount.Vip_Cancel(param);
                }

                if (!result.bResult)
                {
                    MessageBoxEx.Show(result.errMsg);
                }

                return result;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
                return result;
            }
        }
        /// <summary>
        /// 判断桌台是否已经买单
        /// </summary>
        public bool IsPay(string sheetNo) {
            // Queries sale headers for the sheet, first page of up to 50, and acts only when
            // exactly one header comes back.
            bool IsSuccess=false;
            PosSaleParam param = new PosSaleParam();
            param.sheetNo = sheetNo;
            param.operDate = DateTime.Now.ToString("yyyyMMdd") + "' or oper_txt = '" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
            param.iPageIndex = 1;
            param.iPageSize = 50;
            var data = bizSale.GetMasterLst(param);
            if (data.LstResult != null)
            {
                if (data.LstResult.Count == 1)
                {
                    // pay_status "02" means settled and ret_flag "1" means the desk was returned,
                    // as the messages say. In either case the method returns true after showing a
                    // message.
                    if (data.LstResult[0].pay_status == "02")
                    {
                        MessageBoxEx.Show("当前桌台已经结算完成！");
                        return true;
                    }

                    if (data.LstResult[0].ret_flag == "1")
                    {
                        MessageBoxEx.Show("当前桌台已经退台！");
                        return true;
                    }
                }
            }
            return IsSuccess;
        }

        /// <summary>
        /// 计算会员获得积分
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <param name="itemInfo"></param>
        /// <param name="realAmt"></param>
        /// <returns></returns>
        public decimal GetVipIntegral(vip_infoParam vipInfo, ShopMall.ZDVipInfo zdvipInfo, bi_itemParam itemInfo, decimal realAmt)
        {
            // Returns 0 unless either member record has is_integral "1". A rate of −1 asks
            // BizVipInfo for the points, a rate of 0 gives no points and a positive rate divides
            // the amount.
            decimal dIntegralAmt = 0;
            if ((vipInfo != null && vipInfo.is_integral == "1") || (zdvipInfo != null && zdvipInfo.is_integral == "1"))
            {
                decimal integralRateP = Utils.ToDecimal(itemInfo.integral_rate);
                if (integralRateP == -1)
                {
                    // A result of −1 from BizVipInfo is treated as "no points" and becomes 0.
                    dIntegralAmt = BizVipInfo.GetVipIntegral(itemInfo, vipInfo,zdvipInfo, realAmt);
                    if (dIntegralAmt == -1)
                    {
                        dIntegralAmt = 0;

                        if (integralRateP > 0)
                        {
                            if (integralRateP > 0 && integralRateP < 1)
                            {
                                bi_itemParam itemInfoP = new BizItem().GetItemInfo(itemInfo.item_id, "");
                                if (itemInfoP != null)
                                    integralRateP = Utils.ToDecimal(itemInfoP.integral_rate);
                            }

                            dIntegralAmt = realAmt / integralRateP;
                            dIntegralAmt = Math.Abs(integralRateP <= 0 ? 0 : dIntegralAmt);
                        }
                    }
                }
                else if (integralRateP == 0)
                {
                }
                else
                {
                    if (integralRateP > 0)
                    {
                        // A rate between 0 and 1 is read again from the item record before
                        // dividing. If the item is not found, the original rate is kept.
                        if (integralRateP > 0 && integralRateP < 1)
                        {
                            bi_itemParam itemInfoP = new BizItem().GetItemInfo(itemInfo.item_id, "");
                            if (itemInfoP != null)
                                integralRateP = Utils.ToDecimal(itemInfoP.integral_rate);
                        }

                        // Points are the amount divided by the rate and made positive. For
                        // example, 100 at a rate of 10 gives 10, and a refund of −100 also gives
                        // 10.
                        dIntegralAmt = realAmt / integralRateP;
                        dIntegralAmt = Math.Abs(integralRateP <= 0 ? 0 : dIntegralAmt);
                    }

                }
            }
            return dIntegralAmt;
        }
        /// <summary>
        /// 生成桌台结账码
        /// </summary>
        /// <param name="deskInfo"></param>
        public void MakeSheetCheckCode(bi_deskroom_statusParam deskInfo, string Sheet_no)
        {
            try
            {
                // A new code is drawn before the lookup, so it is ready whether the sheet's code
                // is inserted or replaced.
                string checkCode=Convert.ToString(NextCheckCode());


                pos_checkParam posCheckP = new pos_checkParam();
                posCheckP.sheet_no = Sheet_no;
                BizPosCheck bizPos = new BizPosCheck();
                PageQueryResult<pos_checkParam> posCheck = bizPos.GetPosCheck(posCheckP);
                
                // An existing code is replaced only if the cashier confirms. Declining leaves the
                // stored code unchanged and shows nothing more.
                if (posCheck.LstResult != null && posCheck.LstResult.Count >0)
                {
                    //存在就更新数据
                    DialogResult dr = MessageBoxEx.ShowQuestion("当前桌台："+deskInfo.dr_no+"已经存在结账码\r\n是否重新生成结账码？");
                    if (dr == DialogResult.OK)
                    {
                        pos_checkParam posUpdatte = new pos_checkParam { sheet_no = Sheet_no, checkcode = checkCode };
                        BizResult result = bizPos.UpdatePosCheck(posUpdatte);
                        if (result.bResult)
                        {
                            //线程打印
                            Thread thread = new Thread(() =>
                            {
                                bool IsPrintCheckCode = LocalConfig.IsPrintCheckCode;
                                //根据系统配置判断是否打印结账码
                                if (IsPrintCheckCode)
                                {
                                    BizPrint bizPrint = new BizPrint();
                                    bizPrint.PrintCheckCode(posUpdatte, deskInfo);
                                }
                            });
                            thread.IsBackground = true; //进程随着应用程序关闭而关闭
                            thread.Start();

                            // The true argument lets the cashier close the window that shows the
                            // new code.
                            FrmCheckCode frm = new FrmCheckCode(posUpdatte, deskInfo, true);  //代表可以关闭
                            frm.ShowDialog();
                        }
                        else
                            MessageBoxEx.Show("生成结账码失败！");
                    }
                }
                else
                {
                    //不存在插入一条结账码信息
                    pos_checkParam posInsert = new pos_checkParam {sheet_no = Sheet_no, checkcode = checkCode};
                    BizResult result = bizPos.Insert(posInsert);
                    if (result.bResult)
                    {
                        //线程打印
                        Thread thread = new Thread(() =>
                        {
                            bool IsPrintCheckCode = LocalConfig.IsPrintCheckCode;
                            if (IsPrintCheckCode)
                            {
                                //根据系统配置判断是否打印结账码
                                BizPrint bizPrint = new BizPrint();
                                bizPrint.PrintCheckCode(posInsert, deskInfo);
                            }
                        });
                        thread.IsBackground = true; //进程随着应用程序关闭而关闭
                        thread.Start();

                        FrmCheckCode frm = new FrmCheckCode(posInsert, deskInfo, true);  //代表可以关闭
                        frm.ShowDialog();
                    }

                    else
                    {
                        MessageBoxEx.Show("生成结账码失败！");
                    }
                }    
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainOpt), ex);
            }
        }

        /// <summary>
        /// 生成1000到9998之间的结账码
        /// </summary>
        private static int NextCheckCode()
        {
            // Uses four random bytes from the cryptographic provider read as an unsigned integer.
            // Taking the remainder by 8999 gives 0 to 8998, so the code is 1000 to 9998. For
            // example, 9000 gives 1001.
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return 1000 + (int)(BitConverter.ToUInt32(bytes, 0) % 8999);
        }

        /// <summary>
        /// 结账的时候生成结账码 注： 只有结账码中的桌台状态为请买单的桌台才能进行现金和隔机买单
        /// </summary>
        /// <param name="deskInfo"></param>
        public bool pay_CheckCode(bi_deskroom_statusParam deskInfo, string Sheet_no)
        {
            // If the sheet has a check code, payment goes ahead only when the cashier confirms it
            // in a window that cannot be closed any other way. A sheet without a code can always
            // be paid.
            pos_checkParam posCheckPa = new pos_checkParam();
            posCheckPa.sheet_no = Sheet_no;
            BizPosCheck bizPos = new BizPosCheck();
            PageQueryResult<pos_checkParam> posCheckResult = bizPos.GetPosCheck(posCheckPa);

            if (posCheckResult.LstResult != null && posCheckResult.LstResult.Count > 0)
            {
                FrmCheckCode frm = new FrmCheckCode(posCheckResult.LstResult[0], deskInfo,false);  //不可以关闭
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                return false;
            }
            else return true;
        }
    }
}
