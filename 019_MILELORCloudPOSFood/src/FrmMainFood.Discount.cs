/*
 * Handles the cashier form's actions on the sale detail list: adding dishes, swapping a dish,
 * single-row and whole-order discounts, taste selection, payment callbacks and window sizing. Each
 * sale row is a UserItemFood control inside pnlSaleDetail, and most handlers find the checked row
 * by scanning those controls in order. Handlers that open another window go through ShowFrom with
 * a ShowWindow value, and that window reports back through the callback methods here (frmChange_*,
 * frmDiscount_*, frmPay_*, trlTaste_*). Almost every change to a row's price, quantity or tastes
 * ends with StatisTotal so the totals are recalculated. Payment adds to the shared pays list and
 * otherAmt, and saving is started automatically once dPaidTotal reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using System.Drawing;
using MILELOR.Cloud.POS.Transfer;
using System.Data;
using MILELOR.Cloud.POS.Device;
using MILELOR.Pay;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        //商品菜谱选择
        private void btnDetailcs_Click(object sender, EventArgs e)
        {
            //按单退货不允许增加商品。
            if (sellWay == SellWay.按单退货 && isNoPayRet == true)
            {
                // Adding dishes is blocked only when both the sell way is return-by-order and
                // isNoPayRet is true; any other return mode may still open the menu.
                MessageBoxEx.Show(this,"按单退货不允许添加商品！", "", false);
            }
            else
            {
                // Opens the dish menu window; no authorization is asked for here.
                ShowFrom(ShowWindow.商品菜谱, null, null);
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Paging is delegated to itemInfo, which moves the visible rows of pnlSaleDetail; the
            // second argument is passed as 0 in every call in this file.
            itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Mirrors btnPageUp_Click in the other direction.
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }

        /// <summary>
        /// 换菜
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Swapping a dish needs the "AO" authorization; if it is refused nothing opens.
            // frmChange_GetChangeItem calls this handler again when the chosen replacement does
            // not fit, so the check is repeated each time.
            bool b = AuthOper.Authorized("AO");
            if (b == false) return;
            ShowFrom(ShowWindow.打开商品换菜, null, null);
        }

        /// <summary>
        /// Supplies the swap window with the item it should offer replacements for, taken from the
        /// first checked row. For a child dish (itemcs_flag "1") it passes the child group and the
        /// main dish id with salePrice -1; for any other row it passes the row's own item id and
        /// sale price. If no row is checked, the ChangeParam is returned as constructed, with no
        /// fields set here.
        /// </summary>
        private ChangeParam frmChange_GetChangeEvent()
        {
            ChangeParam changeParam = new ChangeParam();
            string cs_flag = string.Empty;
            string mainChoose_flag;
            try
            {
                foreach (Control c in pnlSaleDetail.Controls)
                {
                    if (c is UserItemFood)
                    {
                        if (((UserItemFood)c).Checked == true)
                        {
                            mainChoose_flag = ((UserItemFood)c).itemInfo.itemcs_flag;
                            if (mainChoose_flag == "1")
                            {
                                changeParam.ChildId = ((UserItemFood)c).itemInfo.child_id;
                                changeParam.ItemId = ((UserItemFood)c).itemInfo.main_id;
                                changeParam.salePrice = -1;
                            }
                            else
                            {
                                changeParam.ItemId = ((UserItemFood)c).itemInfo.item_id;
                                changeParam.salePrice = ((UserItemFood)c).itemInfo.sale_prc;
                            }
                            // Only the first checked row is used, so the loop stops there.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the partly filled ChangeParam is still returned.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return changeParam;
        }

        /// <summary>
        /// Applies the replacement picked in the swap window to the checked row. It first reads the
        /// checked row's Order and refuses a replacement already present in that same Order with
        /// the same item and main id. It then takes the quantity of the primary row that shares the
        /// checked row's Order, scales the chosen qty by it, and rewrites the checked row's item,
        /// quantity, price and amount. Every early return leaves the row unchanged and skips the
        /// final switch back to the main cashier view.
        /// </summary>
        private void frmChange_GetChangeItem(ShowWindow frm, bi_item itemInfo, decimal qty, decimal pri)
        {
            //参数判断
            try
            {
                // primary and item_qty are reused across the loops; item_qty stays 1 when no
                // primary row shares the checked row's Order.
                bool primary = false;
                decimal item_qty = 1;
                string primary_id = string.Empty;
                // -1 means no checked row was found, and then the duplicate check below matches no
                // row.
                int order_sn = -1;

                foreach (Control b in pnlSaleDetail.Controls)
                {
                    if (((UserItemFood)b).Checked == true)
                    {
                        order_sn = ((UserItemFood)b).Order;
                        break;
                    }
                }

                // Example: if the checked row belongs to Order 3 and Order 3 already has a row
                // with the same item_id and main_id as the pick, the swap is refused.
                foreach (Control a in pnlSaleDetail.Controls)
                {
                    if (((UserItemFood)a).itemInfo.item_id == itemInfo.item_id && ((UserItemFood)a).itemInfo.main_id == itemInfo.main_id && order_sn == ((UserItemFood)a).Order)
                    {
                        MessageBoxEx.Show(this, "不允许换成已存在的子菜", "", false);
                        return;
                    }
                }
                //获取Item的数量
                foreach (Control c in pnlSaleDetail.Controls)
                {
                    if (c is UserItemFood)
                    {
                        if (((UserItemFood)c).Checked == true)
                        {
                            foreach (Control d in pnlSaleDetail.Controls)
                            {
                                primary = ((UserItemFood)d).itemInfo.isPrimary;
                                if (primary)
                                {
                                    if (((UserItemFood)d).Order == ((UserItemFood)c).Order)
                                    {
                                        item_qty = ((UserItemFood)d).item_qty;
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked == true)
                        {
                            //选择的是子菜还是主菜的标志
                            string mainChoose_flag = ((UserItemFood)item).itemInfo.itemcs_flag;
                            // sale_qty is read but the new quantity below is built from qty and
                            // item_qty instead.
                            decimal sale_qty = ((UserItemFood)item).item_qty;
                            #region 选择的是子菜
                            // A checked row that is a child-flagged primary row cannot be swapped
                            // here and is left as it is without a message.
                            if (mainChoose_flag == "1")
                            {
                                //选择的是子菜，且勾选颜色的菜是主菜，则直接返回
                                if (((UserItemFood)item).itemInfo.isPrimary == true)
                                {

                                    return;
                                }
                            }
                            #endregion
                            // The replacement's status and sale flag are checked before its fit,
                            // so a disabled or unsellable item is reported even when it would
                            // otherwise fit.
                            if (itemInfo.item_status == "00")
                            {
                                MessageBoxEx.Show(this,"商品[" + itemInfo.item_name + "]已停用,不能销售！", "", false);
                                return;
                            }
                            if (itemInfo.sale_flag != "1")
                            {
                                MessageBoxEx.Show(this,"商品[" + itemInfo.item_name + "]不可销售！", "", false);
                                return;
                            }

                            // The incoming item takes over the isPrimary flag of the row it
                            // replaces, so a primary row stays primary after the swap.
                            primary = ((UserItemFood)item).itemInfo.isPrimary;
                            primary_id = ((UserItemFood)item).PrimaryId;
                            itemInfo.isPrimary = primary;
                            // Rejects a replacement that belongs to a different child group, or a
                            // main dish (child_id below 0) offered in place of a child dish.
                            if ((((UserItemFood)item).itemInfo.child_id != itemInfo.child_id && itemInfo.child_id > 0)//1.替换后的商品是其他菜品的子菜
                                || (((UserItemFood)item).itemInfo.child_id > 0 && itemInfo.child_id < 0))//2.要替换的商品是子菜，替换后的商品是主菜
                            {
                                MessageBoxEx.Show(this,"不是该菜品的可换菜，请重新选择", "", false);
                                //再次调用换菜界面进行操作。
                                btnChange_Click(null, null);
                                return;
                            }
                            // Quantity is checked against the scaled value; example: primary
                            // quantity 2 and chosen qty 1 at price 15 give item_qty 2 and sale_amt
                            // 30, with Math.Abs keeping the amount positive even for negative
                            // return quantities.
                            if (!FrmCommon.CheckQty(itemInfo, qty * item_qty, sellWay))
                                return;
                            ((UserItemFood)item).itemInfo = itemInfo;
                            ((UserItemFood)item).item_qty = qty * item_qty;
                            ((UserItemFood)item).sale_prc = pri;
                            ((UserItemFood)item).sale_amt = Math.Abs(qty * item_qty * pri);

                            // Totals are recalculated once, and the loop ends at the first checked
                            // row.
                            StatisTotal();
                            break;
                        }
                    }
                }
                // Reached only when no early return happened, including when no row is checked.
                ShowFrom(ShowWindow.收银主界面, null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood),ex);
            }
        }

        /// <summary>
        /// Applies or cancels a discount sent by the discount window, either on checked rows
        /// ("discount") or on every row ("alldiscount"). The entered value is first turned into a
        /// factor, then each eligible row gets a new price through BizPrice.ChangePrice, or, when
        /// cancelling, its normal price back, and SpecType marks discounted rows as "31". The
        /// finally block runs StatisTotal even after the early returns inside try, so totals are
        /// always recalculated.
        /// </summary>
        private void frmDiscount_SetDiscountValue(DiscountParam param)
        {
            decimal disvalue;
            disvalue = 0M;
            // Read once before the switch; only the value "1" turns on the no-second-discount
            // check.
            string  isMoreDisCount = BizSystem.GetValue("IsMoreDiscount", false);     //是否叠加折扣

            try
            {
                switch (param.disWay)
                {
                    case "discountAmt":
                        // The factor is the share of the payable amount that remains after the
                        // entered amount. Example: disValue 80, dPaidTotal 100, payable 100 gives
                        // |(80 - 100 + 100) / 100| = 0.8. A payable of zero makes the division
                        // throw, which the catch logs.
                        decimal payable = getPayable();
                        //判断当前应收的金额
                        disvalue = Math.Abs((param.disValue - dPaidTotal + payable) / payable);
                        break;
                    case "discountRate":
                        // Example: a rate of 85 gives the factor 0.85.
                        disvalue = param.disValue / 100;
                        break;
                }
                switch (param.disType)
                {
                    case "discount":
                        if (param.isdisCancel != true)
                        {
                            // Single-row discounts check "AA" against the raw entered value, while
                            // the whole-order case checks "A7" against the factor times 100.
                            bool b = AuthOper.Authorized("AA", param.disValue);
                            if (b == false) return;
                        }
                        // The loop does not break, so every checked row is handled, and a return
                        // inside it stops the rows after it.
                        foreach (Control c in pnlSaleDetail.Controls)
                        {
                            if (c is UserItemFood
                                && ((UserItemFood)c).Checked)
                            {
                                // Only plain dishes (flag "0") and primary child-flagged rows are
                                // priced; other child rows are left as they are.
                                if (((UserItemFood)c).itemInfo.itemcs_flag == "0"
                                    || ((((UserItemFood)c).itemInfo.itemcs_flag == "1") && (((UserItemFood)c).itemInfo.isPrimary == true)))
                                {
                                    if (param.isdisCancel == true)
                                    {
                                        decimal item_old_prc = 0M;
                                        ((UserItemFood)c).SpecType = "";
                                        // For item_flag "01" and "03" the row's own org_prc is
                                        // restored; other items get the price from
                                        // BizPrice.GetSalePrice for the current member, falling
                                        // back to the item's sale_prc when that lookup fails.
                                        if (((UserItemFood)c).itemInfo.item_flag == "01" || ((UserItemFood)c).itemInfo.item_flag == "03")
                                        {
                                            item_old_prc = ((UserItemFood)c).org_prc;
                                        }
                                        else
                                        {

                                            //根据会员类型获取价格
                                            SalePriceRet priceRet = BizPrice.GetSalePrice(((UserItemFood)c).itemInfo, "A", vipType, isIntegral, 0M, vipInfo,0M);
                                            if (priceRet.bResult)
                                                item_old_prc = priceRet.Price.Value;
                                            else
                                                item_old_prc = ((UserItemFood)c).itemInfo.sale_prc;
                                        }
                                        BizPrice.ChangePrice((UserItemFood)c, item_old_prc);

                                    }
                                    else
                                    {
                                        // zk_flag "1" marks a row that may be discounted; other
                                        // checked rows only get a message naming the item.
                                        if (((UserItemFood)c).itemInfo.zk_flag == "1")
                                        {
                                            //已经折扣过，再次折扣则提示
                                            if (isMoreDisCount == "1" && ((UserItemFood)c).SpecType == "31")
                                            {
                                                // When IsMoreDiscount is not "1", a row already
                                                // marked "31" is discounted again from its current
                                                // sale_prc, so factors compound: 20 at 0.9 gives 18,
                                                // and again gives 16.2.
                                                MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                                return;
                                            }

                                            //设置折扣不能在进价以下
                                            decimal in_price = 0;
                                            decimal new_price = 0;
                                            int item_id = ((UserItemFood)c).itemInfo.item_id;
                                            ItemPrice price = BizPrice.GetInPrice(item_id);  //获取进价
                                            // The purchase price floor is looked up only for unit
                                            // types "A" and "B"; any other unit type leaves
                                            // in_price at 0 and the floor never applies.
                                            if (((UserItemFood)c).unit_type == "A")
                                            {
                                                in_price = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)c).itemInfo.item_id, price.in_prc);
                                            }
                                            else if (((UserItemFood)c).unit_type == "B")
                                            {
                                                in_price = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)c).itemInfo.item_id, price.big_inprc);
                                            }

                                            // An amount discount on a single row sets the entered
                                            // value as the new price itself rather than using the
                                            // factor.
                                            if (param.disWay == "discountAmt")
                                            {
                                                new_price = param.disValue;
                                            }
                                            else
                                            {
                                                new_price = ((UserItemFood)c).sale_prc * disvalue;
                                            }

                                            if (new_price < in_price)
                                            {
                                                // lessinPrice decides the below-cost case: empty or
                                                // "0" refuses with a message, "1" applies the price
                                                // without asking, "2" asks first. Any other value
                                                // also falls through and applies the price.
                                                string lessinPrice = BizSystem.GetValue("lessinPrice", false);  //低进价销售
                                                if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0") //不能低于进价
                                                {
                                                    MessageBoxEx.Show("不能低于进价", "", false);
                                                    return;
                                                }
                                                else if (lessinPrice == "1")
                                                {

                                                }
                                                else if (lessinPrice == "2")
                                                {
                                                    var r2 = MessageBoxEx.Show(this,"低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                    if (r2 == DialogResult.No)
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                            // The "31" mark is what isHasDiscount and the
                                            // second-discount check look for.
                                            BizPrice.ChangePrice((UserItemFood)c, new_price);
                                            ((UserItemFood)c).SpecType = "31";
                                        }
                                        else
                                            MessageBoxEx.Show(this,string.Format("[{0}]不允许折扣", ((UserItemFood)c).itemInfo.item_name), "", false);
                                    }

                                }
                            }
                        }
                        break;
                    case "alldiscount":
                        // Computed before the setting check, so isHasDiscount runs even when the
                        // result is not used.
                        bool b1 = isHasDiscount(param);
                        if (isMoreDisCount == "1")
                        {
                            if (b1)
                            {
                                MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                return;
                            }
                        }

                        if (param.isdisCancel != true)
                        {
                            // Example: factor 0.8 is checked as 80 under "A7".
                            bool b = AuthOper.Authorized("A7", disvalue * 100);
                            if (b == false) return;

                        }
                        foreach (Control c in pnlSaleDetail.Controls)
                        {
                            if (c is UserItemFood)
                            {
                                // Rows with a zero amount are skipped in both directions, so they
                                // are neither discounted nor restored.
                                if (((UserItemFood)c).sale_amt == 0)
                                {
                                    continue;
                                }
                                if (((UserItemFood)c).itemInfo.itemcs_flag == "0"
                                    || ((((UserItemFood)c).itemInfo.itemcs_flag == "1") && (((UserItemFood)c).itemInfo.isPrimary == true)))
                                {
                                    if (param.isdisCancel == true)
                                    {
                                        decimal item_old_prc = 0M;
                                        ((UserItemFood)c).SpecType = "";
                                        if (((UserItemFood)c).itemInfo.item_flag == "01" || ((UserItemFood)c).itemInfo.item_flag == "03")
                                        {
                                            item_old_prc = ((UserItemFood)c).org_prc;
                                        }
                                        else
                                        {
                                            //根据会员类型获取价格
                                            SalePriceRet priceRet = BizPrice.GetSalePrice(((UserItemFood)c).itemInfo, "A", vipType, isIntegral, 0M, vipInfo, 0M);
                                            if (priceRet.bResult)
                                                item_old_prc = priceRet.Price.Value;
                                            else
                                                item_old_prc = ((UserItemFood)c).itemInfo.sale_prc;
                                        }
                                        BizPrice.ChangePrice((UserItemFood)c, item_old_prc);
                                    }
                                    else
                                    {
                                        // Unlike the single-row case, rows not allowed a discount
                                        // are skipped without a message, and an already "31" row
                                        // is not refused here because the whole-order check above
                                        // was made first.
                                        if (((UserItemFood)c).itemInfo.zk_flag == "1")
                                        {
                                            //设置折扣不能在进价以下
                                            decimal in_price = 0;
                                            decimal new_price = 0;
                                            int item_id = ((UserItemFood)c).itemInfo.item_id;
                                            ItemPrice price = BizPrice.GetInPrice(item_id); //获取进价
                                            if (((UserItemFood)c).unit_type == "A")
                                            {
                                                in_price = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)c).itemInfo.item_id, price.in_prc);
                                            }
                                            else if (((UserItemFood)c).unit_type == "B")
                                            {
                                                in_price = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)c).itemInfo.item_id, price.big_inprc);
                                            }

                                            // The whole-order case always multiplies by the
                                            // factor, so an amount discount is spread as one ratio
                                            // over every eligible row.
                                            new_price = ((UserItemFood)c).sale_prc * disvalue;
                                            if (new_price < in_price)
                                            {
                                                string lessinPrice = BizSystem.GetValue("lessinPrice", false);  //低进价销售
                                                if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0") //不能低于进价
                                                {
                                                    // With the floor refused, this case returns without
                                                    // a message and the loop stops at this row.
                                                    return;
                                                }
                                                else if (lessinPrice == "1")
                                                {

                                                }
                                                else if (lessinPrice == "2")
                                                {
                                                    var r2 = MessageBoxEx.Show(this,"低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                    if (r2 == DialogResult.No)
                                                    {
                                                        return;
                                                    }
                                                }

                                            }
                                            BizPrice.ChangePrice((UserItemFood)c, new_price);
                                            ((UserItemFood)c).SpecType = "31";
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the finally block still recalculates totals.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            finally
            {
                StatisTotal();
            }
        }

        /// <summary>
        /// 是否打过折
        /// </summary>
        private bool isHasDiscount(DiscountParam param)
        {
            // Returns true when any eligible row (plain dish or primary child-flagged row) is
            // marked "31". When cancelling it returns false at the first eligible row, and it also
            // returns false when no row is eligible. Every control in pnlSaleDetail is cast to
            // UserItemFood without a type check.
            bool b = false;
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (((UserItemFood)c).itemInfo.itemcs_flag == "0"
                    || ((((UserItemFood)c).itemInfo.itemcs_flag == "1") && (((UserItemFood)c).itemInfo.isPrimary == true)))
                {
                    if (param.isdisCancel == true)//取消
                    {
                        b = false;
                        return b;
                    }
                    else
                    {
                        if (((UserItemFood)c).SpecType == "31")
                        {
                            b = true;
                            return b;
                        }

                    }
                }
            }
            return b;
        }

        public void freeOrder_ResultFreeAmt(decimal freeAmt)
        {
            // The amount is stored first so that StatisTotal includes it.
            FreeAmt = freeAmt;
            StatisTotal();
        }
        
        /// <summary>
        /// 按下付款（结算）按钮
        /// </summary>
        private void btnOtherPayWay_Click(object sender, EventArgs e)
        {
            // Starting payment needs "A1"; the salesman rules are checked only after that.
            bool b = AuthOper.Authorized("A1");
            if (b == false) return;

            // Three settings decide whether the order must have a salesman before payment; only
            // the value "1" turns each one on.
            string posMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo", false); //用于控制收银员操作时是否必须输入营业员名称。  
            string posMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo", false); //输入商品营业员
            string posMustInputOnItem = BizSystem.GetValue("PosMustInputToItem", false); //点菜时输入营业员信息

            // When salesmen are entered per item, the order-level salesman prompt is turned off.
            if (posMustInputItemNo == "1")
            {
                posMustInputSaleNo = "0";
            }
            else if (posMustInputSaleNo == "1" && posMustInputOnItem == "1")
            {
                // With both order-level and per-item entry on, at least one sale row must carry a
                // salesman; the scan stops at the first one found, and when one exists the
                // order-level prompt is turned off.
                List<pos_detailtaste> tastes = null;
                var details = this.GetSaleDetail(ref tastes, false);
                var any = 0;
                foreach (var d in details)
                {
                    if (!string.IsNullOrWhiteSpace(d.sale_man))
                    {
                        any++;
                        break;
                    }
                }
                if (any == 0)
                {
                    MessageBoxEx.Show(this, "没有任何商品选择营业员！", "", false);
                    return;
                }
                posMustInputSaleNo = "0";
            }

            //判断本单是否输入营业员签单模式
            if (posMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
            {
                // The salesman form is created before "A8" is checked; if that check fails, the
                // using block still disposes it.
                using (FrmSaleMan frmSaleMan = new FrmSaleMan("", ""))
                {
                     b = AuthOper.Authorized("A8");
                     if (b == false) return;

                    frmSaleMan.StartPosition = FormStartPosition.CenterScreen;
                    frmSaleMan.TopMost = true;
                    if (frmSaleMan.ShowDialog() == DialogResult.OK)
                    {

                        lblSaleMan.Text = frmSaleMan.saleManName;
                        saleMan = frmSaleMan.saleMan;
                        //写操作日志
                        BizLog.AddLog(new pos_log()
                       {
                           oper_type = Utils.ToStringEx(((int)OperType.输入营业员)),
                           sheet_no = sheetNo,
                           oper_txt = frmSaleMan.saleManName + "(" + frmSaleMan.saleMan + ")"
                       });
                    }
                }
                // Payment does not open while the order still has no salesman, whether the dialog
                // was cancelled or authorization failed.
                if (string.IsNullOrEmpty(saleMan)) return;
            }

            // Reached when no salesman is needed or one is already set.
            ShowFrom(ShowWindow.打开付款, null, null);
        }

        /// <summary>
        /// Records one payment reported by the payment window. The amount is added to otherAmt
        /// before validate so validation sees it, and is taken back out when validation fails or
        /// the cashier answers No. A pos_pay row is then added, payment-way counters are updated
        /// and totals recalculated. When dPaidTotal is zero afterwards, bntPay_Click is called to
        /// finish the sale.
        /// </summary>
        private void frmPay_ResultPay(vip_infoResult vipInfo1, string payWay, decimal payAmt, string transNo)
        {
            try
            {
                saleDate = DateTimeEx.GetNowLongDate;
                // When the time text splits into exactly three space-separated parts, the middle
                // part is dropped, so "a b c" becomes "a c"; any other form is kept as returned.
                string[] sDate = saleDate.Split(' ');
                if (sDate.Length == 3)
                    saleDate = sDate[0] + " " + sDate[2];
                pay_way = payWay;
                vipInfo = vipInfo1;
                otherAmt += payAmt;
                Result r = validate();
                if (!r.bResult)
                {
                    MessageBoxEx.Show(this,Utils.ToStringEx(r.oResult), "", true);
                    otherAmt -= payAmt;
                    return;
                }
                else if (!string.IsNullOrEmpty(Utils.ToStringEx(r.oResult)))
                {
                    // A successful result that still carries text is a question to the cashier;
                    // only Yes keeps the payment.
                    DialogResult r1 = MessageBoxEx.Show(this,Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r1 == DialogResult.No)
                    {
                        otherAmt -= payAmt;
                        return;
                    }
                }

                // sheet_sort is computed before Add, so the first payment gets 1, the second 2,
                // and so on; transNo fills card_no, trade_no and pay_memo.
                pays.Add(new pos_pay()
                {
                    card_no = transNo,
                    pay_amt = payAmt,
                    pay_type = "01",
                    pay_way = payWay,
                    sheet_no = sheetNo,
                    sheet_sort = pays.Count + 1,
                    oper_date = saleDate,
                    softid = Utils.ToStringEx(SysPara.softid),
                    trade_no = transNo,
                    pay_memo = transNo
                });
                // Ways "101" and "103" keep their transaction number in tokenList, and each "102"
                // payment increments debtCount.
                if (payWay.Equals("101") || payWay.Equals("103"))
                    tokenList.Add(transNo);
                if (payWay.Equals("102"))
                    debtCount++;
                StatisTotal();

                // Way "200", or a member with a vip_no, sets isSync to false; nothing here sets it
                // back to true.
                if (payWay.Equals("200"))
                {
                    isSync = false;
                }
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    isSync = false;
                //判断是否结算
                Log.WriteDebug(typeof(FrmMainFood), "结算完成，开始保存销售数据2dPaidTotal" + dPaidTotal.ToString());

                //说明无需结算或结算完毕
                if (dPaidTotal == decimal.Zero)
                {
                    txtPay.Text = Utils.ToStringEx(dPaidTotal);
                   bntPay_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void frmPay_ResultPayWay(string PayWay, string PayWayName)
        {
            // Only stores the chosen way and its name; no totals are recalculated.
            payWay = PayWay;
            payWayName = PayWayName;
        }

        /// <summary>
        /// Sets the tastes of the first checked row to the list from the taste control, then lays
        /// out the rows again. isAdd compares the old and new counts: 1 when the row had none or
        /// fewer, -1 when it had more, and 0 when counts are equal, in which case no layout runs.
        /// Example: a row with 2 tastes given 3 calls SetNextButton. The row keeps a reference to
        /// the passed list, not a copy.
        /// </summary>
        public void trlTaste_ResultTasteInfo(List<bi_taste> tasteInfos)
        {
            try
            {
                int isAdd = 0;
                foreach (Control c in pnlSaleDetail.Controls)
                {
                    if (c is UserItemFood)
                    {
                        if (((UserItemFood)c).Checked)
                        {
                            if (((UserItemFood)c).tasteInfos == null)
                                isAdd = 1;
                            else if (((UserItemFood)c).tasteInfos.Count < tasteInfos.Count)
                                isAdd = 1;
                            else if (((UserItemFood)c).tasteInfos.Count > tasteInfos.Count)
                                isAdd = -1;
                            ((UserItemFood)c).tasteInfos = tasteInfos;
                            break;
                        }
                    }
                }
                if (isAdd == -1)
                {
                    SetUpButton();
                }
                else if (isAdd == 1)
                {
                    SetNextButton();
                }
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        /// <summary>
        /// 设置下一页按钮
        /// </summary>
        void SetNextButton()
        {
           
            // Each row with tastes is reset to 60 and then grows by 20 per taste, so a row with 2
            // tastes ends at 100; a row with an empty list is set to 60; a row with no list keeps
            // its current height.
            int total = 0;
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItemFood)
                {
                    if (((UserItemFood)c).tasteInfos != null && ((UserItemFood)c).tasteInfos.Count > 0)
                    {
                        c.Height = 60;
                        total += c.Height + ((UserItemFood)c).tasteInfos.Count * 20;
                        c.Height = c.Height + ((UserItemFood)c).tasteInfos.Count * 20;
                    }
                    else if (((UserItemFood)c).tasteInfos != null && ((UserItemFood)c).tasteInfos.Count == 0)
                    {
                        c.Height = 60;
                        total += c.Height;
                    }
                    else
                    {
                        total += c.Height;
                    }
                }
            }

            // Leaves room for the paging bar before deciding. The detail panel's full height
            // reaches down to the paging bar; it is set from that on each call, so repeated
            // calls do not keep reducing it.
            int fullHeight = pnlPage.Top - pnlSaleDetail.Top;
            // Example: pnlPage.Top 500 and pnlSaleDetail.Top 100 give a full height of 400; with a
            // 50-high paging bar, rows totalling more than 350 show the bar and page forward.
            if (total > fullHeight - pnlPage.Height)
            {
                pnlPage.Visible = true;
                pnlSaleDetail.Height = fullHeight - pnlPage.Height;
                itemInfo.ShowNextPageLine(this.pnlSaleDetail, 0);
            }
            else
            {
                pnlSaleDetail.Height = fullHeight;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(this.pnlSaleDetail, 0);
            }
        }

        /// <summary>
        /// 设置上一页按钮
        /// </summary>
        void SetUpButton()
        {
            // Row heights are measured and reset exactly as in SetNextButton.
            int total = 0;
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItemFood)
                {
                    if (((UserItemFood)c).tasteInfos != null && ((UserItemFood)c).tasteInfos.Count > 0)
                    {
                        c.Height = 60;
                        total += c.Height + ((UserItemFood)c).tasteInfos.Count * 20;
                        c.Height = c.Height + ((UserItemFood)c).tasteInfos.Count * 20;
                    }
                    else if (((UserItemFood)c).tasteInfos != null && ((UserItemFood)c).tasteInfos.Count == 0)
                    {
                        c.Height = 60;
                        total += c.Height;
                    }
                    else
                    {
                        total += c.Height;
                    }
                }
            }

            // Unlike SetNextButton, this compares against the panel height without subtracting
            // the paging bar. The height is set from the paging bar's position, as there.
            if (total > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
                // With paging on, the panel stops above the paging bar and shows the previous
                // page; otherwise it reaches the bar and shows all rows.
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top - pnlPage.Height;
                itemInfo.ShowUpPageLine(this.pnlSaleDetail, 0);
            }
            else
            {
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(this.pnlSaleDetail, 0);
            }
        }

        /// <summary>
        /// 获取做法
        /// </summary>
        public List<bi_taste> GetTaste()
        {
            // Returns the tastes of the last checked row, since the loop does not break. With no
            // checked row the new empty list is returned; a checked row with no tastes gives null.
            // The returned list is the row's own, so changing it changes the row.
            List<bi_taste> tasteInfos = new List<bi_taste>();
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            tasteInfos = ((UserItemFood)item).tasteInfos;
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return tasteInfos;
        }

        public int GetItem()
        {
            // Returns the item id of the last checked row, or -1 when no row is checked or an
            // exception is logged.
            int b = -1;
            try
            {
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            b = ((UserItemFood)item).itemInfo.item_id;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood),ex);
            }
            return b;
        }
        
        /// <summary>
        /// Switches between a maximized window with the payment display in front and a strip at the
        /// top-left corner as wide as the screen and as high as pnlTitle2, with the payment display
        /// sent to the back. The button image is swapped to match the next action.
        /// </summary>
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                //最大化
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Maximized;
                    picChangeWin.BackgroundImage = Properties.Resources.最小化;
                    picChangeWin.Update();
                    panlPayDisplay.BringToFront();
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    picChangeWin.BackgroundImage = Properties.Resources.最大化;
                    picChangeWin.Update();
                    // The strip is pinned to the top-left corner of the screen every time the
                    // window is restored.
                    this.Location = new Point(0, 0);
                    this.Size = new Size(Screen.GetBounds(this).Width, pnlTitle2.Height);
                    panlPayDisplay.SendToBack();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
    }
}
