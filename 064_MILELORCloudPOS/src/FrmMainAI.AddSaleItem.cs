/*
 * Adds one product line to the current sale on the main POS form. It works out the unit price,
 * computes the line amount, and may ask for a salesperson, a scale weight or a manual price before
 * building a UserItem row and redrawing the sale-detail panel. Pricing goes through BizPrice: base
 * or promotion price, multi-level rules, and the below-cost and minimum-price checks. Weighing and
 * manual-price dialogs can then override quantity, price and amount, and money rounding is applied
 * last. The new row is appended to listUserItem, every row is re-added to pnlSaleDetail, and
 * quantity-tier prices may be re-applied to existing rows of the same item and unit. Totals, logs,
 * speech and an optional secondary screen follow; every early return happens before the row is
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 默认新版
    /// </summary>
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// 添加销售商品
        /// </summary>
        /// <param name="item">商品信息</param>
        /// <param name="unitType">销售单位</param>
        /// <param name="selltype">销售方式</param>
        /// <param name="isClick">是否是点击添加</param>
        /// <param name="saleQty">销售数量，输入的</param>
        /// <param name="scanshop">是否扫描录入</param>
        /// <param name="addNum">累加数量</param>
        private void AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null, bool scanshop = false, bool isEighteen = false, decimal addNum = 0, bool isAutoItem = false, string sale_memo = "", bool isAI = false, int scanSource = 0)
        {
            // The whole add runs inside this try, so any exception is only logged at the catch
            // below and the caller sees a normal return; the finally block still runs on every
            // exit, including the early returns.
            try
            {
                string isInteOut = string.Empty; //积分使用0是不使用，1是使用
                // Becomes true only for continuous weighing on a few named scale models; it then
                // makes the charged weight the increment over oldkg and adds the new row to
                // itemList.
                bool isEditWeight = false;//是否为修改状态下重量没有时弹出按鍵
                // Set when a zero-priced item with item_flag "01" is still allowed to sell; it
                // later opens the manual price dialog in the weighing section.
                bool isControlReLoadWeight = false;//称重控制器重新取重量
                // oldkg is the total quantity of the rows kept in itemList and is the baseline for
                // continuous weighing; with an empty or null list it is 0.
                if (itemList == null || itemList.Count == 0)
                {
                    oldkg = 0;
                }
                else
                {
                    oldkg = itemList.Sum(t => t.item_qty);
                }

                // When ele is "1" and the barcode type is not "07", the weighing paths below
                // double both amount and quantity; ele "1" also selects the addNum-based amount
                // path for non-weighed input.
                string ele = BizSystem.GetValue(SysIds.eleIsDouPrice, false);
                string barCodetype = BizSystem.GetValue(SysIds.elebarCodeType, false);
                string elecscaleName = SysPara.Instance.SelScaleShow.scalgeName;
                // A placeholder name is stored when no scale is selected, so later checks only
                // need to compare against this one string to know that no scale is configured.
                if (string.IsNullOrEmpty(elecscaleName))
                {
                    elecscaleName = "无电子秤_none";
                }
                var s = new SalePriceRet();
                SpecLevelResult speclevelRet = new SpecLevelResult();
                decimal saleamt;
                // moneyRoundFLag "2" or "12" turns on the final amount rounding; moneyRound not
                // "0" additionally marks rounded promotion lines with SpecType "20".
                string moneyRoundFLag = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyRound = BizSystem.GetValue(SysIds.moneyround, false);
                bool IsConWeight = SysPara.Instance.SelScaleShow.IsConWeight;//称重方式是否为连续方式
                // The row control is filled in step by step below and only joins listUserItem near
                // the end, so an early return discards it.
                var uc = new UserItem(UserItem.Style.Common, item, null);
                uc.sale_memo = sale_memo;
                // This tests the form's current sellWay, not the selltype argument; on a return
                // sale both quantities become negative so every amount derived from them comes out
                // negative.
                if (sellWay == SellWay.salereturn)
                {
                    item.item_qty = -Math.Abs(item.item_qty);
                    addNum = -Math.Abs(addNum);
                }
                #region 录入营业员
                string PosMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                // With this parameter set to "1", a salesperson dialog opens for every added item,
                // prefilled from the first row in the panel; a failed authorization or a cancelled
                // dialog aborts the add.
                if (PosMustInputItemNo == "1")
                {
                    string oldName = string.Empty, oldSaleMan = string.Empty;
                    if (pnlSaleDetail.Controls.Count > 0)
                    {
                        oldName = (pnlSaleDetail.Controls[0] as UserItem).SaleManName;
                        oldSaleMan = (pnlSaleDetail.Controls[0] as UserItem).SaleMan;
                    }
                    using (var frm = new FrmSaleMan(oldName, oldSaleMan))
                    {
                        bool isAut = false;
                        // The dialog's Tag, lowercased, is the permission key checked before it is
                        // shown.
                        isAut = AuthOper.Authorized(frm.Tag.ToStringEx(false).ToLower(), "", "");
                        if (!isAut)
                            return;
                        frm.TopMost = true;
                        if (frm.ShowDialog() != DialogResult.OK)
                            return;
                        lblSaleMan.Text = uc.SaleManName = frm.saleManName;
                        uc.SaleMan = frm.saleMan;
                        // The log text names the item by its sub number, or by its colour-size
                        // barcode when the trade is PosTrade.鞋服 and a colour-size record was
                        // passed.
                        string scanType = string.Format("商品货号：{0}", item.item_subno);
                        if (SysPara.Trade == PosTrade.鞋服)
                        {
                            if (colorcm != null)
                            {
                                scanType = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                            }
                        }
                        BizLog.AddLog(new pos_log { oper_type = ((int)LogType.输入营业员).ToStringEx(false), oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, scanType) });

                       string sendTxt = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, scanType);
                         SendMsgToVideo(LogType.输入营业员,sendTxt );
                    }
                }
                #endregion
                #region 取价
                // Only non-mysale sales look up promotions, VIP prices and the price checks; the
                // mysale branch further down uses item.sale_prc as it stands.
                if (SellWay.mysale != selltype)
                {
                    s = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, isIntegral, 0, vipInfo, 0, isEighteen);

                    isInteOut = s.Is_integral ? "1" : "0";
                    // Zero-priced items other than item_flag "03" may continue only if item_flag
                    // is "01" and one of two cases holds. The first is an auto item with the
                    // main-screen weight panel shown; weight is then re-read only when the panel
                    // is stable with a positive weight. The second is a non-auto item with price
                    // editing on weighing allowed and a scale configured. Every other zero-priced
                    // item is refused.
                    if (s.Price.Value == 0 && item.item_flag != "03") /*扫描条码将价格为0的商品自动转为价格模式 */
                    {
                        if ((item.item_flag == "01" && s.Price.Value == 0) && isAutoItem && SysPara.Instance.SelScaleShow.IsShowMain)  //价格为0的称重商品接触自动转计价商品
                        {
                            Log.WriteDebug(" oldkg：" + oldkg);
                            Log.WriteDebug(" ucpnlWegiht.bstate：" + oldkg + " ucpnlWegiht.lblWeight：" + ucpnlWegiht.lblWeight.Text.ToDecimal());
                            if (ucpnlWegiht.bstate && ucpnlWegiht.lblWeight.Text.ToDecimal() > 0)
                                isControlReLoadWeight = true;
                            else
                                isControlReLoadWeight = false;
                        }
                        else
                        {
                            if (((item.item_flag == "01" && s.Price.Value == 0) && SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight && !isAutoItem) && elecscaleName != "无电子秤_none")
                            {
                                isControlReLoadWeight = true; //允许维护电子秤价格
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！", "");
                                return;
                            }
                        }

                    }
                    #region 多价规则  
                    // Multi-level rules apply only to the base unit "A" with zk_flag "1"; the rule
                    // is priced from item.sale_prc, or from the VIP price when a VIP type is set
                    // and the lookup gave no promotion type.
                    if (unitType == "A" && item.zk_flag == "1")
                    {
                        speclevelRet = BizPrice.GetSpecLevelPrice(item);
                        if (speclevelRet != null && speclevelRet.SpecLevels != null)
                        {
                            decimal unitPrc = item.sale_prc; //查询的时候只需取原价的多价规则
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(s.SaleType))
                            {
                                unitPrc = s.Price.Value;
                                isInteOut = s.Is_integral ? "1" : "0";
                            }
                            decimal speclevelPrice = BizCommon.GetSpecLevelPrice(speclevelRet.SpecLevels, unitPrc, saleQty, item.sale_prc);
                            isInteOut = s.Is_integral ? "1" : "0";
                            // The lower price wins: with a current price of 10.00 and a level
                            // price of 9.50, the line becomes 9.50 with SaleType MJCX and the
                            // rule's sheet number.
                            if (speclevelPrice < s.Price.Value) //如果多价规则价格小于打折后的价格
                            {
                                s.SaleSheet_no = speclevelRet.sheet_no;
                                s.Price = speclevelPrice;
                                s.SaleType = SpecCode.MJCX;
                            }
                            isInteOut = s.Is_integral ? "1" : "0";
                        }
                    }
                    #endregion
                    // For itemcs_flag "1" the amount is the unit price alone and quantity is
                    // ignored; on returns it is made negative.
                    if (item.itemcs_flag == "1")
                    {
                        saleamt = s.Price.Value;
                        if (sellWay == MILELOR.Cloud.POS.Model.SellWay.salereturn)
                        {
                            saleamt = -Math.Abs(saleamt);
                        }
                    }
                    else
                    {
                        // Otherwise the amount is price times item_qty, or times addNum when
                        // addNum is non-zero, rounded to two places through the "0.00" format; for
                        // example 3.20 × 1.256 = 4.0192 gives 4.02.
                        if (addNum == 0)
                        {
                            saleamt = s.Price.Value * item.item_qty;
                            saleamt = (s.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                        }
                        else
                        {
                            saleamt = s.Price.Value * addNum;
                            saleamt = (s.Price.Value * addNum).ToString("0.00").ToDecimal();
                        }
                    }
                    // The below-cost and minimum-price checks run only on non-return sales of
                    // items whose itemcs_flag is not "1".
                    if (sellWay != MILELOR.Cloud.POS.Model.SellWay.salereturn && item.itemcs_flag != "1")
                    {
                        #region 促销价低于进价提示是否允许
                        decimal? inpri = item.unit_type == "B" ? item.big_inprc : item.in_prc;

                        // The cost price passed in is big_inprc or in_prc, chosen by
                        // item.unit_type and not by the unitType argument.
                        Result priceResult = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, unitType, s, saleamt);
                        // When the check fails for item_flag "00", the line falls back to the
                        // original price. For uc.unit_type "A" that is sale_prc. For "B" it is
                        // big_saleprc, or sale_prc × unit_factor when big_saleprc is 0, or plain
                        // sale_prc when the factor is also 0; for example 2.50 × 12 = 30.00. The
                        // reason is appended to sale_memo with a "|" separator, and the promotion
                        // type, sheet and round amount are cleared.
                        if (!priceResult.bResult && item.item_flag == "00") //当前价格小于进价,允许销售进行弹窗
                        {
                            MessageBoxEx.Show(this, priceResult.errMsg + ",系统自动转原价销售", "");
                            decimal inprc = 0, pricprc = item.unit_type == "B" ? item.big_inprc : item.in_prc;
                            if (uc.unit_type == "A")
                            {
                                inprc = item.sale_prc;
                            }
                            else if (uc.unit_type == "B")
                            {
                                if (item.big_saleprc == 0)
                                {
                                    if (item.unit_factor == 0)
                                    {
                                        inprc = item.sale_prc;
                                    }
                                    else
                                    {
                                        inprc = item.sale_prc * item.unit_factor;
                                    }
                                }
                                else
                                {
                                    inprc = item.big_saleprc;
                                }
                            }
                            string sale_memo2 = string.Format("促销价{0}不能低于进价{1},转原价{2}", s.Price.Value, pricprc, inprc);
                            uc.sale_memo = uc.sale_memo.ToStringEx(true) == "" ? sale_memo2 : uc.sale_memo + "|" + sale_memo2;
                            s.Price = inprc;
                            saleamt = s.Price.Value * item.item_qty;
                            saleamt = (s.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                            s.SaleType = string.Empty;        //不管当前售价为多大,都变为单价
                            s.SaleSheet_no = string.Empty;   //不管当前售价为多大,都变为单价
                            s.roundAmt = 0;

                        }
                        else if (!string.IsNullOrEmpty(priceResult.errMsg) && item.item_flag == "00") //是否进入判断归类（出现需要判断商品类型了）
                        {
                            DialogResult dr = MessageBoxEx.Show(this, priceResult.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.No) return;
                        }
                        #endregion
                        #region item最低价处理
                        // The minimum price is lowsale_prc for unit "A" and lowsale_prc ×
                        // unit_factor for unit "B"; the original price is worked out the same way
                        // as in the below-cost fallback.
                        decimal lowsaleprc = 0;
                        decimal oldsaleprc = 0;
                        if (unitType == "A")
                        {
                            lowsaleprc = item.lowsale_prc;
                            oldsaleprc = item.sale_prc;
                        }
                        else if (unitType == "B")
                        {
                            lowsaleprc = item.lowsale_prc * item.unit_factor;
                            if (item.big_saleprc == 0)
                            {
                                if (item.unit_factor == 0)
                                {
                                    oldsaleprc = item.sale_prc;
                                }
                                else
                                {
                                    oldsaleprc = item.sale_prc * item.unit_factor;
                                }
                            }
                            else
                            {
                                oldsaleprc = item.big_saleprc;
                            }
                        }
                        // The minimum is enforced only when it is positive and item_flag is not
                        // "03"; a lower price reverts to the original price, and the amount is
                        // recomputed from item_qty.
                        if (s.Price.Value < lowsaleprc && lowsaleprc > 0 && item.item_flag != "03")
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价，系统自动转原价销售", "");
                            string sale_memo2 = string.Format("{0}低于最低价{1},转原价{2}", s.Price.Value, lowsaleprc, oldsaleprc);
                            uc.sale_memo = uc.sale_memo.ToStringEx(true) == "" ? sale_memo2 : uc.sale_memo + "|" + sale_memo2;
                            s.Price = oldsaleprc;
                            saleamt = s.Price.Value * item.item_qty;
                            saleamt = (s.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                            s.SaleType = string.Empty;        //不管当前售价为多大,都变为单价
                            s.SaleSheet_no = string.Empty;   //不管当前售价为多大,都变为单价
                            s.roundAmt = 0;
                        }
                        #endregion
                    }
                }
                else
                {
                    // In mysale mode the item's own sale_prc is used with no promotion lookup and
                    // no cost or minimum checks.
                    s.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                        saleamt = s.Price.Value;
                    else
                    {
                        if (addNum == 0)
                        {
                            saleamt = s.Price.Value * item.item_qty;
                            saleamt = (s.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                        }
                        else
                        {
                            saleamt = s.Price.Value * addNum;
                            saleamt = (s.Price.Value * addNum).ToString("0.00").ToDecimal();
                        }
                    }
                }
                // The lookup's rounding amount is kept on the row, but the money rounding further
                // down can overwrite it.
                uc.round_amt = s.roundAmt.ToStringAmtEx(2).ToDecimal();
                uc.sale_prc = s.Price.Value;
                // Promotion type "40" records the item's master_id as the row's SpecSheet; every
                // other type records the promotion sheet number.
                if (s.SaleType == "40")
                {
                    uc.SpecSheet = item.master_id.ToStringEx(false);
                }
                else
                {
                    uc.SpecSheet = s.SaleSheet_no;
                }
                uc.SpecType = s.SaleType;
                uc.is_integral = s.Is_integral ? "1" : "0";
                uc.item_qty = item.item_qty;
                if (SysPara.Trade == MILELOR.Cloud.POS.Model.PosTrade.鞋服)
                {
                    if (colorcm != null)
                    {
                        uc.colorId = colorcm.color_id;
                        uc.cmId = colorcm.cm_id;
                        uc.colorName = colorcm.color_name;
                        uc.cmName = colorcm.cm_name;
                        uc.colorcmBar = colorcm.colorcm_bar;
                    }
                }
                SalePriceRet retSalePrice;
                // For the big unit the row shows maxunit_no. At any branch other than "0000", a
                // successful branch price lookup for "BS" overwrites item.big_saleprc. org_prc
                // then becomes big_saleprc, or sale_prc × unit_factor when that is 0.
                if (unitType == "B")
                {
                    uc.unit = item.maxunit_no;
                    if (SysPara.BranchNo != "0000")
                    {
                        retSalePrice = BizPrice.GetbranchPrice(item, unitType + "S");
                        if (retSalePrice.bResult) item.big_saleprc = retSalePrice.Price.Value;
                        isInteOut = retSalePrice.Is_integral ? "1" : "0";
                    }
                    uc.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;//修改商品原价时用到
                }
                else
                {
                    uc.unit = item.unit_no;
                    uc.org_prc = item.sale_prc;//修改商品原价时用到
                }
                #endregion

                #region 称重输入
                // The weighing step runs only for clicked input of item_flag "01" items in unit
                // "A" with a scale configured and itemcs_flag not "1"; every other input goes to
                // the non-weighing branch below.
                if (isClick && item.item_flag == "01" && elecscaleName != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1")
                {
                    // A zero-priced weighed item needs a manual price that is not below the
                    // minimum. The entered price is written into item.sale_prc, big_saleprc and
                    // sale_oldPrc so that GetSalePrice, called without integral, can apply
                    // promotions on top of it. sale_prc and big_saleprc are then put back to the
                    // values read from uc.itemInfo beforehand, while sale_oldPrc keeps the entered
                    // price.
                    if ((isControlReLoadWeight || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight) && item.sale_prc == 0)
                    {
                        using (FrmItemEdit itemEditFrm = new FrmItemEdit(OperType.NonWeightZero, item, unitType))
                        {

                        // The dialog's left edge sits at the horizontal middle of pnlItemDetail
                        // and the dialog is centred vertically on it.
                        itemEditFrm.Location = new Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - itemEditFrm.Height / 2);
                        itemEditFrm.StartPosition = FormStartPosition.Manual;
                        if (itemEditFrm.ShowDialog() != DialogResult.Yes)
                        {
                            return;
                        }
                        else
                        {
                            decimal priceNew = itemEditFrm.Result;
                            decimal lowsaleprc = 0;
                            if (unitType == "A") lowsaleprc = item.lowsale_prc;
                            else if (unitType == "B") lowsaleprc = item.lowsale_prc * item.unit_factor;
                            if (priceNew < lowsaleprc && lowsaleprc > 0)
                            {
                                MessageBoxEx.Show(this, "不能低于最低售价", "");
                                return;
                            }
                            uc.org_prc = priceNew;
                            s.Price = priceNew;
                            decimal sale_prc = uc.itemInfo.sale_prc;
                            decimal big_saleprc = uc.itemInfo.big_saleprc;
                            decimal sale_oldPrc = item.big_saleprc = uc.org_prc;
                            item.sale_oldPrc = item.sale_prc = uc.sale_prc = sale_oldPrc;
                            uc.sale_prc = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, false, 0, vipInfo, 0, false).Price.ToDecimal();
                            s.Price = uc.sale_prc;
                            item.sale_prc = sale_prc;
                            item.big_saleprc = big_saleprc;
                            BizPrice.ChangePrice(uc, uc.sale_prc, false);
                        }
                        }
                    }
                    // There are two weighing modes: without the main-screen weight panel a
                    // FrmScaleItem dialog supplies weight, amount and price; with the panel the
                    // weight is read directly from ucpnlWegiht.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        using (FrmScaleItem scaleitem = new FrmScaleItem(item, s.Price.Value, oldkg))
                        {
                        DialogResult result = scaleitem.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            if (IsConWeight && (elecscaleName == "大华ACS-A"|| elecscaleName== "PBX-OS2系列")) isEditWeight = true;
                            Log.WriteDebug("读取后的重量:" + scaleitem.deckg);
                            // An item_qty strictly between 0 and 1 acts as a ceiling: a dialog
                            // weight above it aborts the add, and otherwise the dialog's weight
                            // and amount are taken.
                            if (item.item_qty > 0 && item.item_qty < 1)//按商品基本规格条码称重
                            {
                                if (scaleitem.deckg <= item.item_qty)//判断称重是否低于可利用重量下限
                                {
                                    saleamt = scaleitem.deAmt;
                                    uc.item_qty = scaleitem.deckg;
                                    //金额自动翻倍
                                    if (ele == "1" && barCodetype != "07")
                                    {
                                        //扫码时修改金额为两倍针对扫描器而言
                                        pos_log log = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                                        // The doubling is logged before it happens; for example
                                        // 0.35 kg at 7.00 becomes 0.70 kg and 14.00.
                                        log.oper_txt = "金额翻倍：由" + saleamt + "金额 翻倍为：" + (saleamt * 2);
                                        log.oper_type = ((int)LogType.输入条码).ToStringEx(false);
                                        BizLog.AddLog(log);
                                        saleamt *= 2;
                                        uc.item_qty = uc.item_qty * 2; //金额成功翻倍后，同时对数量相应的翻倍
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else if (item.item_qty >= 1)//按商品基本规格条码称重
                            {
                                // An item_qty of 1 or more takes the dialog's weight and amount as
                                // they are, then the same optional doubling applies.
                                saleamt = scaleitem.deAmt;
                                uc.item_qty = scaleitem.deckg;   //解决重称称重时多扣了比价的损失
                                //金额自动翻倍
                                if (ele == "1" && barCodetype != "07")
                                {
                                    //扫码时修改金额为两倍针对扫描器而言
                                    pos_log log = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                                    log.oper_txt = "金额翻倍：由" + saleamt + "金额 翻倍为：" + (saleamt * 2);
                                    log.oper_type = ((int)LogType.输入条码).ToStringEx(false);
                                    BizLog.AddLog(log);
                                    saleamt *= 2;
                                    uc.item_qty = uc.item_qty * 2; //金额成功翻倍后，同时对数量相应的翻倍
                                }
                            }
                            else
                            {
                                // A zero or negative item_qty, such as on a return, forces the
                                // dialog's amount and weight negative before the optional
                                // doubling.
                                saleamt = -Math.Abs(scaleitem.deAmt);
                                uc.item_qty = -Math.Abs(scaleitem.deckg);
                                //金额自动翻倍
                                if (ele == "1" && barCodetype != "07")
                                {
                                    //扫码时修改金额为两倍针对扫描器而言
                                    pos_log log = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                                    log.oper_txt = "金额翻倍：由" + saleamt + "金额 翻倍为：" + (saleamt * 2);
                                    log.oper_type = ((int)LogType.输入条码).ToStringEx(false);
                                    BizLog.AddLog(log);
                                    saleamt *= 2;
                                    uc.item_qty = uc.item_qty * 2; //金额成功翻倍后，同时对数量相应的翻倍
                                }
                            }

                            // A price changed in the dialog replaces only the row's sale_prc and
                            // is logged as a price change; s.Price keeps the looked-up price, and
                            // the amount stays the one the dialog returned.
                            if (s.Price.Value != scaleitem.dprice)
                            {//改价
                                uc.sale_prc = scaleitem.dprice;
                                pos_log log = new pos_log() { oper_type = ((int)LogType.改价).ToStringEx(false), item_id = item.item_id, sheet_no = sheetNo };
                                log.oper_txt = "改价为：" + scaleitem.dprice + " ，原价：" + s.Price.Value;
                                BizLog.AddLog(log);
                            }
                        }
                        else
                        {
                            return;
                        }
                        }
                    }
                    else
                    {
                        // In panel mode the current price and name are shown on the weight panel,
                        // and the stable flag and weight are read from it once.
                        UIHelper.SetText(ucpnlWegiht.lblPrice, BizCommon.FormatPrice(s.Price.Value));
                        UIHelper.SetText(ucpnlWegiht.lblName, item.item_name);
                        if (IsConWeight && (elecscaleName == "大华ACS-A"|| elecscaleName== "PBX-OS2系列"|| elecscaleName== "PBX-OS2X")) isEditWeight = true;
                        bool bstate = ucpnlWegiht.bstate;
                        decimal deckg = ucpnlWegiht.lblWeight.Text.ToDecimal();

                        // An unstable or non-positive reading can be replaced by a typed weight
                        // when that option is on; an accepted value is then treated as stable.
                        if (bstate == false || deckg <= 0)
                        {
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)     //安称可能为不稳定，达到稳定时是否允许修改重量
                            {
                                using (FrmItemEdit itemEditFrm = new FrmItemEdit(OperType.WeightComStateNotInput, null, ""))
                                {
                                    itemEditFrm.StartPosition = FormStartPosition.CenterScreen;
                                    if (itemEditFrm.ShowDialog() == DialogResult.Yes)
                                    {
                                        deckg = itemEditFrm.Result;
                                        bstate = true;
                                    }

                                }
                            }
                        }

                        // Without a stable positive weight the add is refused.
                        if (bstate == false || deckg <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！", "");
                            return;
                        }
                        // With this option on, a weight equal to the last recorded Predeckg is
                        // refused when the sale already holds a detail of the same item whose
                        // sub_qty equals that weight; Predeckg is updated only when the weight
                        // differs.
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip) //此参数开启重量相同时判断
                        {
                            if (Predeckg == deckg)
                            {
                                List<pos_detail> details = GetSaleDetail("");
                                bool isComm = false;
                                if (details?.Count > 0)
                                {
                                    isComm = details.Find(p => p.item_id == item.item_id && p.sub_qty.ToDecimal() == deckg) != null;
                                }
                                else
                                {
                                    isComm = false;
                                }
                                if (isComm)
                                {
                                    MessageBoxEx.Show(this, "商品[" + item.item_name + "]重量未发生变动,不允许录入(可能重复点击)", "");
                                    return;
                                }
                            }
                            else
                            {
                                Predeckg = deckg;
                            }
                        }
                        // The amount is weight times the formatted unit price. In continuous mode
                        // with an earlier weight, only the increment is charged: oldkg 0.800 and a
                        // reading of 1.250 give 0.450. An increment of zero or less aborts.
                        decimal amt = 0m;
                        item.item_qty = deckg;
                        decimal item_qty = deckg - oldkg;
                        if (isEditWeight && oldkg > 0)
                        {
                            if (item_qty > 0)
                                item.item_qty = (BizCommon.FormatWeight(item_qty)).ToDecimal();
                            else return;
                        }
                        if (!string.IsNullOrWhiteSpace(deckg.ToStringEx(false))) amt = item.item_qty * BizCommon.FormatPrice(s.Price.Value).ToDecimal();
                        saleamt = amt;
                        // Return sales flip both the weight and the amount negative before they
                        // are copied to the row.
                        if (sellWay == MILELOR.Cloud.POS.Model.SellWay.salereturn)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            saleamt = -Math.Abs(saleamt);
                        }
                        uc.item_qty = item.item_qty;
                        if (ele == "1" && barCodetype != "07")
                        {
                            //扫码时修改金额为两倍针对扫描器而言
                            pos_log log = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                            log.oper_txt = "金额翻倍：由" + saleamt + "金额 翻倍为：" + (saleamt * 2);
                            log.oper_type = ((int)LogType.输入条码).ToStringEx(false);
                            BizLog.AddLog(log);
                            saleamt *= 2;
                            uc.item_qty = uc.item_qty * 2; //金额成功翻倍后，同时对数量相应的翻倍
                        }

                    }
                }
                else
                {
                    // Outside the weighing step, item_flag "01" items with ele "1" are priced from
                    // item_qty when addNum is 0, otherwise from addNum.
                    if (item.item_flag == "01" && ele == "1" && item.itemcs_flag != "1")
                    {
                        if (addNum == 0) //条码扫描
                        {
                            saleamt = s.Price.Value * item.item_qty;
                            saleamt = (s.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                        }
                        else //选择商品是AddNum为0
                        {
                            // Only scanSource 1 consults CZBarAmtRule, with an empty value read as
                            // "0"; rule "1" uses Utils.ToDecimalCut to two places instead of the
                            // "0.00" format.
                            if (scanSource == 1)
                            {
                                string barAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule, false);
                                if (string.IsNullOrEmpty(barAmtRule))
                                {
                                    barAmtRule = "0";
                                }
                                if (barAmtRule == "1")
                                {//电子秤条码计算规则：数量*单价再四舍五入
                                    saleamt = Utils.ToDecimalCut(s.Price.Value * addNum, 2).ToDecimal();
                                }
                                else
                                {
                                    saleamt = s.Price.Value * addNum;
                                    saleamt = (s.Price.Value * addNum).ToString("0.00").ToDecimal();
                                }
                            }
                            else
                            {
                                saleamt = s.Price.Value * addNum;
                                saleamt = (s.Price.Value * addNum).ToString("0.00").ToDecimal();
                            }
                        }
                    }
                    else if (item.item_flag == "03" && item.itemcs_flag != "1")
                    {
                        using (FrmItemEdit itemEditFrm = new FrmItemEdit(OperType.NonWeightZero, item, unitType))
                        {

                        itemEditFrm.Location = new Point(pnlItemLst.Location.X + pnlItemLst.Width / 2, pnlItemLst.Location.Y + pnlItemLst.Height / 2 - itemEditFrm.Height / 2);
                        itemEditFrm.StartPosition = FormStartPosition.Manual;
                        if (itemEditFrm.ShowDialog() != DialogResult.Yes)
                        {
                            return;
                        }
                        else
                        {
                            decimal priceNew = itemEditFrm.Result;
                            decimal lowsaleprc = 0;
                            if (unitType == "A") lowsaleprc = item.lowsale_prc;
                            else if (unitType == "B") lowsaleprc = item.lowsale_prc * item.unit_factor;
                            if (priceNew < lowsaleprc && lowsaleprc > 0)
                            {
                                MessageBoxEx.Show(this, "不能低于最低售价", "");
                                return;
                            }
                            uc.org_prc = priceNew;
                            decimal sale_prc = uc.itemInfo.sale_prc;
                            decimal big_saleprc = uc.itemInfo.big_saleprc;
                            decimal sale_oldPrc = item.big_saleprc = uc.org_prc;
                            item.sale_oldPrc = item.sale_prc = uc.sale_prc = sale_oldPrc;
                            uc.sale_prc = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, false, 0, vipInfo, 0, false).Price.ToDecimal();
                            item.sale_prc = sale_prc;
                            item.big_saleprc = big_saleprc;
                            saleamt = uc.sale_prc * uc.item_qty;
                            BizPrice.ChangePrice(uc, uc.sale_prc, false);
                        }
                        }
                    }
                }

                // Every path's amount is normalised to two places before money rounding.
                saleamt = saleamt.ToStringAmtEx(2).ToDecimal();

                if (moneyRoundFLag == "2" || moneyRoundFLag == "12")//金额四舍五入到角。
                {
                    decimal posdecimal = BizPrice.GetPosdecimal(saleamt);
                    posdecimal = posdecimal.ToStringAmtEx(2).ToDecimal();
                    if (posdecimal != saleamt)
                    {
                        uc.round_amt = saleamt - posdecimal;
                        if (!string.IsNullOrEmpty(s.SaleType) && moneyRound != "0")//特价金额舍分厘
                        {
                            uc.SpecType = "20";
                        }
                    }
                    saleamt = posdecimal;
                }
                #region 称重检
                // For scale barcodes with original-price selling on, the item is reloaded and only
                // item.sale_prc is reset to its base or big-unit original price; the row's price
                // and amount set above stay as they are.
                if (isEighteen && MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsWeightCodeOrgPri) //电子秤条码是否原价销售
                {
                    bi_item newitem = bizItemInfo.GetItemInfo(item.item_id.ToStringEx(false));
                    if (newitem != null)
                    {
                        item.sale_prc = unitType == "B" ? newitem.big_saleprc == 0 ? newitem.sale_prc * newitem.unit_factor : newitem.big_saleprc : newitem.sale_prc;
                    }
                }
                #endregion
                uc.isEighteen = isEighteen;
                uc.scanWeight = scanshop;
                uc.sale_amt = saleamt;
                uc.unit_type = unitType;
                #endregion

                #region 新版代码
                // Removing the click handler before adding it keeps exactly one subscription;
                // double-click is attached only to items with a non-zero item_id whose itemcs_flag
                // is not "1".
                uc.ButtonLostColor = Color.FromArgb(242, 233, 230);
                uc.ButtonGotColor = Color.FromArgb(250, 234, 200);
                uc.Width = this.pnlSaleDetail.Width;
                uc.Dock = DockStyle.Top;
                uc.BorderType = DockStyle.Bottom;
                uc.Click -= new EventHandler(this.saleItem_Click);
                uc.Click += new EventHandler(this.saleItem_Click);
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    uc.DoubleClick += new EventHandler(this.saleItem_DoubleClick);
                }

                // The new row is appended, paenEx points at it, and the panel is emptied so the
                // loop below can rebuild it from the whole list.
                listUserItem.Add(uc);
                paenEx = uc;

                pnlSaleDetail.Controls.Clear();
                #region 多价格射

                // GetMoreQty gives the quantity used for the tier check; when GetMoreNumPrice
                // reports a tier, the price at that quantity is fetched for the rows in the loop.
                decimal moreQty = GetMoreQty(uc);
                var salePriceRet = new SalePriceRet();
                bool isMore = BizPrice.GetMoreNumPrice(item, unitType, moreQty);
                if (isMore)
                {
                    salePriceRet = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, isIntegral, moreQty, vipInfo, 0, false);
                }
                #endregion
                #region 显示商品列表
                // Order numbers run from the newest row (count) down to 1. The newest entry is
                // checked and the rest unchecked. listUserItem[i] is hidden whenever count - i
                // rows would overflow the panel: ten rows of 40 in a 300-high panel hide the first
                // three entries. The paging panel's visibility is reset on each pass.
                int Height = uc.Height;
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItem userItem = listUserItem[listUserItem.Count - i - 1];
                    userItem.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    if ((listUserItem.Count - i) * Height > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true);
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false);
                    }

                    //是否设置了多价规则判断
                    if (isMore && userItem.itemInfo.item_id == item.item_id && userItem.unit_type == unitType && sellWay != MILELOR.Cloud.POS.Model.SellWay.salereturn)
                    {
                        //是否为特价商品：标识打折方式为30、31特价，普通方式为数量*原价=实际金额为特价.则以上都不是为复合打折。
                        bool is_special = userItem.sale_prc == 0 && userItem.sale_amt == 0;
                        bool isSpecType = userItem.SpecType == "31" || userItem.SpecType == "30"; //电子秤条码为特价标识不处理
                        // Rows of the same item and unit on a non-return sale get the tier price
                        // only if it is lower, and never for SpecType "30" or "31", zero-price
                        // zero-amount rows, or rows whose total was changed; their amount is
                        // recomputed as tier price × quantity.
                        if (userItem.itemInfo != null && !isSpecType && !is_special && !userItem.IsChangeTotalPrice)
                        {
                            if (userItem.sale_prc > salePriceRet.Price.ToDecimal())
                            {
                                userItem.sale_amt = (salePriceRet.Price.ToDecimal() * userItem.item_qty).ToStringAmtEx(2).ToDecimal();
                                userItem.sale_prc = salePriceRet.Price.ToDecimal();
                                userItem.round_amt = salePriceRet.roundAmt.ToStringAmtEx(2).ToDecimal();
                                userItem.SpecSheet = salePriceRet.SaleSheet_no;
                                userItem.SpecType = salePriceRet.SaleType;
                                userItem.is_integral = salePriceRet.Is_integral ? "1" : "0"; //积分标识
                                userItem.itemInfo.is_integral = salePriceRet.Is_integral ? "1" : "0"; //积分标识
                            }
                        }
                    }
                    ShowCartItemSubNo(userItem); //显示商品总重量
                    UIHelper.AddPanel(pnlSaleDetail, userItem);
                }

                #endregion

                // In continuous weighing the new row joins itemList, so its weight is part of the
                // next oldkg baseline.
                if (isEditWeight) itemList.Add(uc);
                #endregion

                // After the rebuild, the paging panel is shown only if the full list is taller
                // than the detail panel.
                if (listUserItem.Count * Height > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false);
                }


                // The item-info area shows the new row; AI input also speaks the name and amount,
                // except for itemcs_flag "1".
                SetItemMsg(uc.itemInfo, uc.unit_type, uc.sale_prc);
                if (isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(uc.item_name, uc.sale_amt);
                }
                //日志
                BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = ((int)LogType.输入条码).ToStringEx(false) });
                // The secondary screen gets two padded lines: the name in 40 characters, then sub
                // number 18, quantity 6, price 8 and amount 8.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    //根据渠道信息调度小屏,默认德佳
                    DJVideo vid = new DJVideo();
                    List<string> listStr = new List<string>();

                    string name = vid.PaddingRight(item.item_name, 40);
                    string barCode = vid.PaddingRight(item.item_subno, 18);
                    string qty = vid.PaddingRight(uc.item_qty.ToStringEx(false), 6);
                    string uPrc = vid.PaddingRight(uc.sale_prc.ToString("F2"), 8);
                    string amt = vid.PaddingRight(uc.sale_amt.ToString("F2"), 8);
                    listStr.Add(name);
                    listStr.Add(barCode + qty + uPrc + amt);
                    vid.SendVideoMsg(((int)LogType.输入条码).ToStringEx(false), listStr);
                }

                #region 播报商品
                // Voice feedback needs voice on, a voice selected and item search speech enabled.
                // Rows whose master_id is above 0 stay silent. The template's $itemName$ and
                // $itemPrc$ are filled in, and an empty template falls back to the default text.
                if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                {
                    if (uc.itemInfo.master_id > 0)
                    {
                      
                    }
                    else  //电子秤条码父码为0才释放
                    {
                        string scanspeak = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                        if (scanspeak == "") scanspeak = "查询成功";
                        string txt = "查询成功";
                        try
                        {
                            txt = scanspeak.Replace("$itemName$", item.item_name).Replace("$itemPrc$", uc.sale_prc.ToString("F2"));
                        }
                        catch
                        {

                        }
                        DoTTSSpeak(txt);
                    }
                }
                #endregion
                // Totals are recalculated only after the row is in the list, then the advertising
                // image for the item is shown.
                StatisTotal(true);
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx(false)); //广告机图片显示
                string PoisonState = GetPoisonFlag(item.poison_flag);

                // In poison selling under the 医药 trade, each added item whose flag is not "0"
                // raises poisonQty by one.
                if (sellWay == SellWay.poison && SysPara.Trade == PosTrade.医药 && PoisonState != "0") poisonQty += 1;
                #region 处理反结账不消失的的问题
                // A visible payment display panel is hidden once an item has been added.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged against FrmMainAI and not rethrown.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }

            finally
            {
                // Scanned items with item_flag "01" get their quantity reset to 1 on every exit,
                // so a later scan of the same item does not reuse a weight or a negative return
                // quantity.
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;

                }
            }
        }
    }
}
