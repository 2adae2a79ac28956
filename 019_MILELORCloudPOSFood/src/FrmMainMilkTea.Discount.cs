/*
 * Implements the main milk-tea sales form's handlers for swapping an item, per-item and
 * whole-order discounts, payment callbacks, resizing the window, and watching the network. A swap
 * goes two ways: frmChange_GetChangeEvent reports the checked line to the swap dialog, and
 * frmChange_GetChangeItem then writes the chosen item, quantity and price back onto that line.
 * frmDiscount_SetDiscountValue turns an amount or a percentage into a price ratio, checks
 * authorization, and reprices eligible lines through BizPrice.ChangePrice, marking each one
 * SpecType "31"; its finally block always ends in StatisTotal. frmPay_ResultPay appends pos_pay
 * records to pays and calls bntPay_Click once dPaidTotal reaches zero. TestNet and TestVipNet loop
 * forever with a 2-second pause, so they block their caller; they update SysPara flags and marshal
 * label changes onto the UI thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.Configuration;
using MILELOR.Cloud.POS.Pay;
using System.Data.Odbc;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Food.Properties;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.Food
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMainMilkTea : Form
    {
        #region 类接口

        /// <summary>
        /// 获取换菜传入值
        /// </summary>
        /// <returns></returns>
        private ChangeParam frmChange_GetChangeEvent()
        {
            // A default ChangeParam is returned when no line is checked or an exception occurs, so
            // the caller must handle its unset fields.
            ChangeParam param = new ChangeParam();
            try
            {
                string itemcs_flag = string.Empty;
                // Lines are scanned in Controls order, and the first checked UserItemFood wins
                // because of the break below.
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {

                            itemcs_flag = ((UserItemFood)item).itemInfo.itemcs_flag;
                            // For lines with itemcs_flag "1", the child_id and main_id pair is
                            // sent with salePrice -1. Other lines send their own item_id and
                            // current sale_prc.
                            if (itemcs_flag == "1")
                            {
                                param.ChildId = ((UserItemFood)item).itemInfo.child_id;
                                param.ItemId = ((UserItemFood)item).itemInfo.main_id;
                                param.salePrice = -1;
                            }
                            else
                            {
                                param.ItemId = ((UserItemFood)item).itemInfo.item_id;
                                param.salePrice = ((UserItemFood)item).itemInfo.sale_prc;
                            }
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is only logged, and the caller still gets whatever param was
                // filled before the failure.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            return param;
        }


        /// <summary>
        /// 换菜回调函数
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="itemInfo"></param>
        /// <param name="qty"></param>
        /// <param name="pri"></param>
        private void frmChange_GetChangeItem(ShowWindow frm, bi_item itemInfo, decimal qty, decimal pri)
        {
            try
            {
                // mainQty starts at 1, so if no primary line shares the checked line's Order, the
                // chosen quantity is used unscaled.
                bool isPrimary = false;
                decimal mainQty = 1;
                string primaryId = string.Empty;
                int rade = -1;
                // This loop and the next two cast every child control directly, so they assume
                // pnlSaleDetail holds only UserItemFood lines. Any other control throws, and the
                // catch at the end logs it. rade stays -1 when nothing is checked.
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (((UserItemFood)item).Checked)
                    {
                        rade = ((UserItemFood)item).Order;
                        break;
                    }
                }
                // Rejects a choice whose item_id and main_id match a line already in the checked
                // line's Order group. This includes choosing the same item the checked line
                // already holds.
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    if (((UserItemFood)item).itemInfo.item_id == itemInfo.item_id && ((UserItemFood)item).itemInfo.main_id == itemInfo.main_id && rade == ((UserItemFood)item).Order)
                    {
                        MessageBoxEx.Show(this, "不允许换成已存在的子菜", "", false);
                        return;
                    }
                }
                // Finds the quantity of the primary line in the checked line's Order group. If
                // several match, the last one wins. Example: a primary qty of 2 and a chosen qty
                // of 1 give the swapped line a qty of 2.
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    //目前只处理单品的换菜
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            foreach (Control item2 in pnlSaleDetail.Controls)
                            {
                                isPrimary = ((MILELOR.Cloud.POS.ControlEx.UserItemFood)(item2)).itemInfo.isPrimary;
                                if (isPrimary && ((MILELOR.Cloud.POS.ControlEx.UserItemFood)(item2)).Order == ((UserItemFood)item).Order)
                                {
                                    mainQty = ((UserItemFood)item2).item_qty;
                                }
                            }
                        }
                    }
                }
                foreach (Control item in pnlSaleDetail.Controls)
                {
                    //目前只处理单品的换菜
                    if (item is UserItemFood)
                    {
                        if (((UserItemFood)item).Checked)
                        {
                            // A primary line with itemcs_flag "1" cannot be swapped. The method
                            // returns silently, without a message and without reopening the
                            // preparation window.
                            string itemcs_flag = ((UserItemFood)item).itemInfo.itemcs_flag;
                            decimal item_qty = ((UserItemFood)item).item_qty;//数量
                            if (itemcs_flag == "1")
                            {
                                if (((UserItemFood)item).itemInfo.isPrimary) { return; }
                            }
                            // A disabled item (status "00") or one whose sale_flag is not "1" is
                            // refused with a message, and the line is left unchanged.
                            if (itemInfo.item_status == "00")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]已停用,不能销售！", "", false);
                                return;
                            }

                            if (itemInfo.sale_flag != "1")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]不可销售！", "", false);
                                return;
                            }
                            // The incoming itemInfo takes over the replaced line's isPrimary flag,
                            // because it becomes that line's itemInfo below.
                            isPrimary = ((UserItemFood)item).itemInfo.isPrimary;
                            primaryId = ((UserItemFood)item).PrimaryId;
                            itemInfo.isPrimary = isPrimary;
                            // The choice is allowed when the incoming child_id equals the line's
                            // own, or is zero or less. It is refused when the line has a positive
                            // child_id and the incoming one is negative. Example: for a line with
                            // child 5, incoming 5 or 0 passes, while 7 or -1 is refused. After a
                            // refusal the swap dialog reopens.
                            if (!(((UserItemFood)item).itemInfo.child_id == itemInfo.child_id || itemInfo.child_id <= 0) || (((UserItemFood)item).itemInfo.child_id > 0 && itemInfo.child_id < 0))
                            {
                                MessageBoxEx.Show(this, "不是该菜品的可换菜，请重新选择", "", false);
                                btnChange_Click(null, null);
                                return;
                            }

                            // The stock check uses the scaled quantity, and a failure returns
                            // before any field changes. sale_amt is stored as an absolute value.
                            // Example: qty 1, mainQty 2 and price 8 give item_qty 2 and sale_amt
                            // 16.
                            if (!FrmCommon.CheckQty(itemInfo, qty * mainQty, sellWay)) return;
                            ((UserItemFood)item).itemInfo = itemInfo;
                            ((UserItemFood)item).item_qty = qty * mainQty;
                            ((UserItemFood)item).sale_prc = pri;
                            ((UserItemFood)item).sale_amt = Math.Abs(qty * mainQty * pri);
                            // Totals are recalculated right after the line changes, and the break
                            // ends the scan at the first checked line.
                            StatisTotal();
                            break;
                        }
                    }
                }
                // Reached after the loop even if no line was checked. Only the early returns above
                // skip reopening the preparation window.
                ShowFrom(ShowWindow.ChoosePrep, null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 设置折扣方式
        /// </summary>
        /// <param name="param"></param>
        private void frmDiscount_SetDiscountValue(MILELOR.Cloud.POS.Model.DiscountParam param)
        {
            // dValue is the price multiplier. It stays 0 for any disWay other than the two handled
            // below.
            decimal dValue = 0;
            // Computed before the try, from the checked lines only. It is true when one of them
            // already carries SpecType "31" and this is not a cancel.
            bool canSet = isDiscount(param);//是否已经折扣了
            // Read once and used both to gate repeat discounts on single lines and for the
            // whole-order check.
            string IsMoreDiscount = BizSystem.GetValue("IsMoreDiscount", false);
            try
            {
                switch (param.disWay)
                {
                    case "discountAmt":
                        // For an amount, the ratio is |(disValue - dPaidTotal + Payable) /
                        // Payable|. Example: Payable 50, dPaidTotal 50 and disValue 40 give 0.8. A
                        // zero Payable throws DivideByZeroException, which is logged, and totals
                        // are still recalculated in finally.
                        decimal Payable = getPayable();
                        dValue = Math.Abs(((param.disValue - dPaidTotal + Payable) / Payable));// 传入的是金额
                        break;
                    case "discountRate":
                        // A percentage is turned into a ratio, so 85 becomes 0.85.
                        dValue = param.disValue / 100;//传入的是百分比
                        break;
                }
                switch (param.disType)
                {
                    case "discount":
                        if (param.isdisCancel) { break; }
                        // A per-item discount needs "AA" authorization against the raw disValue. A
                        // refusal returns, but the finally block still runs StatisTotal.
                        bool bo = AuthOper.Authorized("AA", param.disValue);
                        if (!bo) return;
                        break;
                    case "alldiscount":
                        // Unless IsMoreDiscount is "1", the already-discounted check at the
                        // whole-order step never blocks.
                        if (IsMoreDiscount != "1")
                        {
                            canSet = false;
                        }
                        break;
                    default:
                        break;
                }
                if (param.disType == "discount")
                {
                    // Only checked lines are repriced. Because && binds tighter than ||, the
                    // eligible lines are itemcs_flag "0", or itemcs_flag "1" lines that are
                    // primary.
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood && ((UserItemFood)ctl).Checked)
                        {
                            if(((UserItemFood)ctl).itemInfo.itemcs_flag == "0" || ((UserItemFood)ctl).itemInfo.itemcs_flag == "1" && ((UserItemFood)ctl).itemInfo.isPrimary)
                            {
                                //打折处理
                                if (param.isdisCancel) //取消打折
                                {
                                    // A cancel clears SpecType. Lines with item_flag "01" or "03"
                                    // go back to org_prc. Others get a fresh price from
                                    // GetSalePrice with unit "A" and the current member state,
                                    // falling back to itemInfo.sale_prc when no price is found.
                                    decimal Price = 0;
                                    ((UserItemFood)ctl).SpecType = "";
                                    if (((UserItemFood)ctl).itemInfo.item_flag == "01" || ((UserItemFood)ctl).itemInfo.item_flag == "03")
                                    {
                                        Price = ((UserItemFood)ctl).org_prc;
                                    }
                                    else
                                    {
                                        SalePriceRet salePrice = BizPrice.GetSalePrice(((UserItemFood)ctl).itemInfo, "A", vipType, isIntegral, 0, vipInfo, 0);
                                        if (salePrice.bResult)
                                            Price = salePrice.Price.Value;
                                        else
                                            Price = ((UserItemFood)ctl).itemInfo.sale_prc;
                                    }
                                    BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                }
                                else
                                {
                                    // Lines without zk_flag "1" get a message naming the item, and
                                    // the loop goes on to the remaining checked lines.
                                    if (((UserItemFood)ctl).itemInfo.zk_flag == "1")
                                    {
                                        // With IsMoreDiscount "1", a line that already carries
                                        // "31" stops the whole method. Lines repriced earlier in
                                        // this loop keep their new price.
                                        if (IsMoreDiscount == "1" && ((UserItemFood)ctl).SpecType == "31")
                                        {
                                            MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                                            return;
                                        }
                                        decimal inPrice = 0;
                                        decimal Price = 0;
                                        int item_id = ((UserItemFood)ctl).itemInfo.item_id;
                                        // The cost price depends on unit_type: "A" uses in_prc and
                                        // "B" uses big_inprc, both through the branch lookup. Any
                                        // other unit keeps inPrice at 0, so the below-cost check
                                        // cannot trigger.
                                        ItemPrice inPriceModel = BizPrice.GetInPrice(item_id);

                                        if (((UserItemFood)ctl).unit_type == "A")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.in_prc);
                                        }
                                        else if (((UserItemFood)ctl).unit_type == "B")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.big_inprc);
                                        }

                                        // An amount discount on single lines sets the price
                                        // directly to disValue rather than using the ratio. A rate
                                        // multiplies the current sale_prc, so discounts stack: 20
                                        // at 80% twice gives 16, then 12.8.
                                        if (param.disWay == "discountAmt")
                                        {
                                            Price = param.disValue;
                                        }
                                        else
                                        {
                                            Price = ((UserItemFood)ctl).sale_prc * dValue; //dValue 折扣
                                        }

                                        //判断是否折母价小于进价
                                        if (Price < inPrice)
                                        {
                                            // The lessinPrice setting decides what happens below
                                            // cost. Empty or "0" blocks with a message, "1"
                                            // allows, and "2" asks first. Any other value falls
                                            // through and allows the sale without asking.
                                            string str = BizSystem.GetValue("lessinPrice", false);
                                            if (string.IsNullOrEmpty(str) || str == "0") { MessageBoxEx.Show("不能低于进价", "", false); return; }
                                            if (str == "1")
                                            {
                                            }
                                            else if (str == "2")
                                            {
                                                DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                                if (dr == DialogResult.No)
                                                {
                                                    return;
                                                }
                                            }
                                        }
                                        // SpecType "31" is what isDiscount and the repeat check
                                        // above look for to recognise a discounted line.
                                        BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                        ((UserItemFood)ctl).SpecType = "31";
                                    }
                                    else
                                        MessageBoxEx.Show(this, string.Format("[{0}]不允许折扣", ((UserItemFood)ctl).itemInfo.item_name), "", false);
                                }
                            }
                            
                        }
                    }
                }
                else if (param.disType == "alldiscount")
                {
                    // canSet here is already false unless IsMoreDiscount is "1", as set in the
                    // switch above.
                    if (canSet)
                    {
                        MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                        return;
                    }

                    // 设置验证码
                    if (!param.isdisCancel)
                    {
                        // "A7" authorization is checked against the ratio as a percentage, so 0.8
                        // becomes 80. This also holds when the ratio came from an amount.
                        bool bok = AuthOper.Authorized("A7", dValue * 100);
                        if (!bok) return;
                    }
                    // A whole-order discount covers every line, checked or not. Lines with a zero
                    // sale_amt are skipped.
                    foreach (Control ctl in pnlSaleDetail.Controls)
                    {
                        if (ctl is UserItemFood)
                        {
                            if (((UserItemFood)ctl).sale_amt == 0) continue;
                            if(((UserItemFood)ctl).itemInfo.itemcs_flag == "0" || ((UserItemFood)ctl).itemInfo.itemcs_flag == "1" && ((UserItemFood)ctl).itemInfo.isPrimary)
                            {
                                //打折处理
                                if (param.isdisCancel) //取消打折
                                {
                                    decimal Price = 0;
                                    ((UserItemFood)ctl).SpecType = "";
                                    if (((UserItemFood)ctl).itemInfo.item_flag == "01" || ((UserItemFood)ctl).itemInfo.item_flag == "03")
                                    {
                                        Price = ((UserItemFood)ctl).org_prc;
                                    }
                                    else
                                    {
                                        SalePriceRet salePrice = BizPrice.GetSalePrice(((UserItemFood)ctl).itemInfo, "A", vipType, isIntegral, 0, vipInfo, 0);
                                        if (salePrice.bResult)
                                            Price = salePrice.Price.Value;
                                        else
                                            Price = ((UserItemFood)ctl).itemInfo.sale_prc;
                                    }
                                    BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                }
                                else
                                {
                                    // Lines that cannot be discounted are skipped here without any
                                    // message, unlike the per-item branch.
                                    if (((UserItemFood)ctl).itemInfo.zk_flag == "1")
                                    {
                                        decimal inPrice = 0;
                                        decimal Price = 0;
                                        int item_id = ((UserItemFood)ctl).itemInfo.item_id;
                                        ItemPrice inPriceModel = BizPrice.GetInPrice(item_id);

                                        if (((UserItemFood)ctl).unit_type == "A")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("A", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.in_prc);
                                        }
                                        else if (((UserItemFood)ctl).unit_type == "B")
                                        {
                                            inPrice = BizCommon.GetInPriceOfBranch("B", ((UserItemFood)ctl).itemInfo.item_id, inPriceModel.big_inprc);
                                        }

                                        // The ratio is always applied here, even for an amount, so
                                        // the amount is spread in proportion. Example: with a
                                        // ratio of 0.8, lines at 30 and 20 become 24 and 16.
                                        Price = ((UserItemFood)ctl).sale_prc * dValue; //dValue 折扣
                                        //判断是否折母价小于进价
                                        if (Price < inPrice)
                                        {
                                            string str = BizSystem.GetValue("lessinPrice", false);
                                            // Unlike the per-item branch, this return shows no
                                            // message. Lines already repriced in this loop keep
                                            // their new price.
                                            if (string.IsNullOrEmpty(str) || str == "0") { return; }
                                            if (str == "1")
                                            {
                                            }
                                            else if (str == "2")
                                            {
                                                DialogResult dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                                if (dr == DialogResult.No)
                                                {
                                                    return;
                                                }
                                            }
                                        }

                                        BizPrice.ChangePrice((UserItemFood)ctl, Price);
                                        ((UserItemFood)ctl).SpecType = "31";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged. Because of finally, StatisTotal runs on every exit, including
                // the early returns.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            finally
            {
                //统计金额
                StatisTotal();
            }
        }
        /// <summary>
        /// 判断是否已经折扣了
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool isDiscount(DiscountParam param)
        {
            // Assigned only inside the loop. A cancel can only set false, so the result is true
            // only when a checked, eligible line already has SpecType "31".
            bool canSet = false;
            foreach (Control ctl in pnlSaleDetail.Controls)
            {
                if (ctl is UserItemFood && ((UserItemFood)ctl).Checked)
                {
                    if (((UserItemFood)ctl).itemInfo.itemcs_flag == "0" || ((UserItemFood)ctl).itemInfo.itemcs_flag == "1" && ((UserItemFood)ctl).itemInfo.isPrimary)
                    {
                        //打折处理
                        if (param.isdisCancel) //取消打折
                        {
                            canSet = false;
                        }
                        else
                        {
                            if (((UserItemFood)ctl).SpecType == "31")
                                canSet = true;
                        }
                    }
                }
            }
            return canSet;
        }
        /// <summary>
        /// 免折扣免购
        /// </summary>
        /// <param name="freeAmt"></param>
        public void freeOrder_ResultFreeAmt(decimal freeAmt)
        {
            // The amount is stored in FreeAmt and picked up by the next total calculation.
            FreeAmt = freeAmt;
            StatisTotal();//统计金额
        }
        /// <summary>
        /// 串用支付
        /// </summary>
        private void btnOtherPayWay_Click(object sender, EventArgs e)
        {
            // "A1" authorization is needed before the other-payment window opens.
            bool bo = AuthOper.Authorized("A1");
            if (!bo) return;
            ShowFrom(ShowWindow.OtherPayWay, null, null);
        }

        /// <summary>
        /// 支付结果处理
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <param name="payWay"></param>
        /// <param name="payAmt"></param>
        /// <param name="transNo"></param>
        private void frmPay_ResultPay(MILELOR.Cloud.POS.Model.vip_infoResult vipInfo, string payWay, decimal payAmt, string transNo)
        {
            try
            {
                // When the timestamp splits into three space-separated parts, the middle part is
                // dropped and the first and third are kept.
                saleDate = DateTimeEx.GetNowLongDate;
                string[] saleDateArray = saleDate.Split(' ');
                if (saleDateArray.Length == 3)
                {
                    saleDate = saleDateArray[0] + " " + saleDateArray[2];
                }
                // The state is set before validate() so the check can see it. otherAmt is raised
                // for now and rolled back if validation fails or the user declines.
                pay_way = payWay;
                this.vipInfo = vipInfo;
                otherAmt += payAmt;
                MILELOR.Cloud.POS.Model.Result r = validate();
                if (!r.bResult)
                {
                    MessageBoxEx.Show(this, Utils.ToStringEx(r.oResult), "", true);

                    otherAmt -= payAmt;
                    return;
                }
                // A successful result that still carries a message is treated as a warning, and
                // the payment is kept only if the user confirms.
                if (!string.IsNullOrEmpty(Utils.ToStringEx(r.oResult)))
                {
                    DialogResult dr2 = MessageBoxEx.Show(this, Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (dr2 == DialogResult.No)
                    {
                        otherAmt -= payAmt;
                        return;
                    }
                }
                // The transaction number is stored as card_no, trade_no and pay_memo alike.
                // sheet_sort numbers the payments in order from 1.
                MILELOR.Cloud.POS.Model.pos_pay singlePays = new pos_pay();
                singlePays.card_no = transNo;
                singlePays.pay_amt = payAmt;
                singlePays.pay_type = "01";
                singlePays.pay_way = payWay;
                singlePays.sheet_no = sheetNo;
                singlePays.sheet_sort = pays.Count + 1;
                singlePays.oper_date = saleDate;
                singlePays.softid = Utils.ToStringEx(SysPara.softid);
                singlePays.trade_no = transNo;
                singlePays.pay_memo = transNo;
                pays.Add(singlePays);
                StatisTotal();//统计金额
                // isSync is cleared for any pay way other than "100" whose numeric value is below
                // 800.
                if (payWay != "100" && Utils.ToIntEx(payWay) < 800) isSync = false;
                // When StatisTotal leaves dPaidTotal at zero, checkout is triggered automatically.
                if (dPaidTotal == 0)
                {
                    bntPay_Click(null, null);

                }
            }
            catch (Exception ex)
            {
                // This handler logs through WriteDebug rather than WriteLog.
                Log.WriteDebug(typeof(FrmMainMilkTea), ex);
            }
        }


        /// <summary>
        /// 串用支付回调
        /// </summary>
        /// <param name="PayWay"></param>
        /// <param name="PayWayName"></param>
        private void frmPay_ResultPayWay(string PayWay, string PayWayName)
        {
            // Stores the chosen way in the payWay and payWayName fields, which are separate from
            // the pay_way field set by frmPay_ResultPay.
            payWay = PayWay;
            payWayName = PayWayName;
        }

        #endregion

        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles the window. Maximized brings the payment panel forward. Normal shrinks
                // the form to a full-width strip at the top-left, as tall as pnlTitle2, and sends
                // the panel back. The icon image is swapped each way.
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Maximized;
                    picChangeWin.BackgroundImage = Resources.最小化;
                    picChangeWin.Update();
                    panlPayDisplay.BringToFront();
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                    picChangeWin.BackgroundImage = Resources.最大化;
                    picChangeWin.Update();
                    this.Location = new Point(0, 0);
                    this.Size = new Size(Screen.GetBounds(this).Width, pnlTitle2.Height);
                    panlPayDisplay.SendToBack();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        #region 线程检测网络
        /// <summary>
        /// 线程检测业务网络
        /// </summary>
        private bool TestBussNet()
        {
            // PosProxy is tried first. Only if it fails are the three service addresses decrypted
            // from appSettings and tested together.
            bool res = PosProxy.TestNet();
            if (!res)
            {
                string url2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
                string url3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
                string url4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
                res = BizCommon.TestNet(url2, url3, url4);
            }
            return res;
        }
        /// <summary>
        /// 线程检测网络
        /// </summary>
        private void TestNet()
        {
            // Reused on every pass so each login attempt builds from the same objects. The loop
            // never exits, so it must run on its own thread.
            BizSysOper bll = new BizSysOper();
            UserInfo user = new UserInfo();
            while (true)
            {
                try
                {
                    // The check runs under SysPara.LostNetTimeout, so a slow network cannot stall
                    // this loop on the probe.
                    bool bTestNet = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);//线程中检测网络
                    if (bTestNet)
                    {
                        //首先判断pos登录时是否是离线登录
                        if (!SysPara.LostNet)
                        {
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // After a failed login oldNet is NetNull, so no new attempt is
                                // made until the network drops (NetNo) or bntConNet_Click sets
                                // NetOk.
                                if (oldNet != NetState.NetNull)
                                {
                                    user.iSoftid = SysPara.softid;
                                    user.sIsfast = "0";
                                    user.sUserId = SysPara.operId;
                                    user.sUserPwd = SysPara.Pwd;
                                    SetNetText("正在登录...");
                                    LoginUserResult res = bll.LoginSvr(user);
                                    if (res.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = res.sKey;
                                        SetNetText("联网");
                                        // Data upload starts only when coming back from NetNo, not
                                        // after a first login.
                                        if (oldNet == NetState.NetNo) UpdateData();
                                        oldNet = NetState.NetOk;
                                    }
                                    else
                                    {
                                        SetNetText("联网,未登录");
                                        SysPara.Net = false;
                                        // ShowHideBntConNet flips visibility, so this call and the
                                        // one made when the network drops from NetNull take turns.
                                        ShowHideBntConNet();
                                        oldNet = NetState.NetNull;
                                    }
                                }
                            }
                            else
                            {
                                SysPara.Net = true;
                                SetNetText("联网");
                                // With a session key, the upload runs once on the change into
                                // NetOk and not on every 2-second pass.
                                if (oldNet != NetState.NetOk) UpdateData();
                                oldNet = NetState.NetOk;
                            }
                        }
                    }
                    else
                    {
                        SysPara.Net = false;
                        SetNetText("断网");
                        if (oldNet == NetState.NetNull) ShowHideBntConNet();
                        oldNet = NetState.NetNo;
                    }
                    // The count of records not yet uploaded is refreshed on every pass, whatever
                    // the network state. Errors inside the marshaled update are swallowed.
                    int notUpTotal = bizSale.GetNotUpload();
                    if (lblUpdata.InvokeRequired)
                        lblUpdata.Invoke(new ThreadStart(() =>
                        {
                            try
                            {
                                lblUpdata.Update();
                                lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                            }
                            catch { }
                        }));
                    else
                        lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), ex);
                }
                Thread.Sleep(2000);
            }
        }
        #endregion

        #region 检测会员网络
        private void TestVipNet()
        {
            while (true)
            {
                try
                {
                    // Only SysPara.VipNet is updated, every 2 seconds, with no timeout wrapper
                    // around the probe.
                    bool bTestNet = PosProxy.TestVipNet();
                    if (bTestNet)
                    {
                        SysPara.VipNet = true;
                    }
                    else
                    {
                        SysPara.VipNet = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainMilkTea), ex);
                }
                Thread.Sleep(2000);
            }
        }
        #endregion

        /// <summary>
        /// 联网登录
        /// </summary>
        private void ShowHideBntConNet()
        {
            // Always marshals with Invoke, which waits for the UI thread, so the form handle must
            // already exist.
            this.Invoke(new ThreadStart(() =>
            {
                if (!bntConNet.Visible) bntConNet.Visible = true;
                else bntConNet.Visible = false;
            }));
        }
        private void SetNetText(string text)
        {
            // Runs directly on the UI thread and marshals from worker threads.
            if (lblNet.InvokeRequired)
                lblNet.Invoke(new ThreadStart(() => lblNet.Text = text));
            else
                lblNet.Text = text;
        }
        /// <summary>
        /// 断网连网成功跑更新
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // Each call starts a new background thread running BizUpdata.Instance.UpdatePage.
                // IsBackground keeps that thread from holding the process open at exit.
                int hsslength = Enum.GetNames(typeof(UpInfo)).Length;
                if (hsslength > 0)
                {
                    Thread ThreadUpHighSpeedSale = new Thread(new ThreadStart(BizUpdata.Instance.UpdatePage));
                    ThreadUpHighSpeedSale.IsBackground = true;
                    ThreadUpHighSpeedSale.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }


        private void bntConNet_Click(object sender, EventArgs e)
        {
            // The dialog is disposed as soon as it returns. Only an OK result refreshes the title
            // from system parameter 1009 and the branch name, hides the connect button and sets
            // oldNet to NetOk, so TestNet skips another login. A data download form then opens.
            FrmReLogin frm = new FrmReLogin();
            DialogResult dr = frm.ShowDialog();
            frm.Dispose();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx(1009)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                lblNet.Text = "联网";
                bntConNet.Visible = false;
                oldNet = NetState.NetOk;
                dialogFrom(new FrmDownData(), true);
            }
        }

        public void LoadBtnMenu()
        {

        }
    }
}
