/*
 * Adds one product line to the cart on the main sales form, from pricing and checks through
 * display, logging and totals. A price comes from BizPrice (or the item's own price for the Scale
 * sell type), is checked against purchase and minimum prices, and may be replaced by a weight read
 * from a scale dialog or the on-screen weight panel, or by a price the operator types. The result
 * is written into the form's paenEx UserItem, appended to listUserItem, and every line is redrawn
 * into pnlSaleDetail before StatisTotal recalculates the sheet. A limited-quantity promotion
 * splits a scan: the method adds the capped part and then calls itself for the rest, and weighed
 * promotion items are re-added through a recursive call with the weighed quantity. State shared
 * with the rest of the form includes paenEx, itemList and oldkg for continuous weighing, Predeckg
 * for the repeated-weight check, and poisonQty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using TH = MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Pay;
using WindowsInput;
using WindowsInput.Native;

using System.Net.NetworkInformation;

using MILELOR.Cloud.Service;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Returns early without adding a line when a check fails or a dialog is cancelled. Any
        /// exception is logged and swallowed. Because it may call itself, the recursive calls rely
        /// on tempPrice, tempSaleQty and the finally block to restore item.item_qty to its value on
        /// entry.
        /// </summary>
        private void AddSpecSaleItem(bi_item item, AddSaleItemParam param)
        {
            // iQty is the quantity this line is actually added with. It differs from item.item_qty
            // only when a limited-quantity promotion caps the scan (see GetSpecAny below).
            decimal iQty = 0;
            bool IsSpecSaleFlag = false;
            // tempPrice and tempSaleQty keep the incoming price and quantity so that recursive
            // calls and the finally block can put them back after item has been changed.
            decimal tempPrice = 0;
            decimal tempSaleQty = 0;
            string is_spec = string.Empty;
            string is_integral = string.Empty;
            try
            {
                // Starts from the caller's choice. It is switched on below for certain scale
                // models and passed on to recursive calls; when true, the new line is added to
                // itemList at the end.
                bool needConWeight = param.needConWeight;
                // oldkg is the weight already recorded by earlier continuously weighed lines.
                // Example: lines of 0.5 and 0.3 in itemList give oldkg 0.8, which is later
                // subtracted from the scale reading.
                if (itemList == null || itemList.Count == 0)
                {
                    oldkg = 0;
                }
                else
                {
                    oldkg = (from t in itemList
                             select t.item_qty).Sum();
                }
                string eleIsDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice);
                string barCodeType = BizSystem.GetValue(SysIds.elebarCodeType);
                string selScaleShow = SysPara.Instance.SelScaleShow.scalgeName;
                // An empty scale name is replaced by the same sentinel that the weighing branch
                // below compares against, so a form with no scale configured skips weighing.
                if (string.IsNullOrEmpty(selScaleShow))
                {
                    selScaleShow = "无电子秤_none";
                }
                SalePriceRet priceRet = new SalePriceRet();
                SpecLevelResult salePriceRet = new SpecLevelResult();
                // Line total that every pricing branch writes. It is rounded to two places and
                // possibly money-rounded before being stored on paenEx.sale_amt.
                decimal totalAmt=0;
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyRound = BizSystem.GetValue(SysIds.moneyround);
                bool isCon = SysPara.Instance.SelScaleShow.IsConWeight;
                // The UserItem is built on entity, taken from CopyEntity(item). Later steps that
                // temporarily overwrite prices on item also restore them on entity, so both end
                // with the same prices.
                bi_item entity = CopyEntity(item);
                if (param.colorcm != null)
                {
                    bi_itemcolorcm bi_itemcolorcm = CopyEntity(param.colorcm);
                    paenEx = new UserItem(UserItem.Style.Item, entity, bi_itemcolorcm);
                }
                else
                {
                    paenEx = new UserItem(UserItem.Style.Item, entity, null);
                }
                // Refund forces a negative quantity whatever sign came in: 2 becomes -2 and -2
                // stays -2. The entity is updated too because it was created before this step.
                if (sellWay == SellWay.Refund)
                {
                    item.item_qty = -Math.Abs(item.item_qty);
                    entity.item_qty = -Math.Abs(item.item_qty);
                }
                iQty = item.item_qty;
                tempPrice = item.sale_prc;
                tempSaleQty = item.item_qty;
                // When the setting requires a salesperson and none is held yet, the add is gated
                // on authorization and on the salesperson dialog; a denial or a cancel returns
                // with no line added.
                string PosMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                if (PosMustInputItemNo == "1" && string.IsNullOrEmpty(saleMan))
                {
                    using (FrmSaleMan frmSaleMan = new FrmSaleMan("", ""))
                    {
                        bool ret = false;
                        ret = AuthOper.Authorized(frmSaleMan.Tag.ToStringEx().ToLower(), "", "");
                        if (!ret)
                        {
                            return;
                        }
                        frmSaleMan.TopMost = true;
                        if (frmSaleMan.ShowDialog() == DialogResult.OK)
                        {
                            lblSaleMan.Text = paenEx.SaleManName = frmSaleMan.saleManName;
                            paenEx.SaleMan = frmSaleMan.saleMan;
                            // The log text names the item number, or for the clothes trade the
                            // colour-size barcode when one was given.
                            string msgFlagStr = string.Format("商品货号：{0}", item.item_subno);
                            if (SysPara.Trade == PosTrade.Clothes)
                            {
                                if (param.colorcm != null)
                                {
                                    msgFlagStr = string.Format("商品色码：{0}", param.colorcm.colorcm_bar);
                                }
                            }
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.InputSaleMan).ToStringEx(),
                                oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frmSaleMan.saleMan, frmSaleMan.saleManName, msgFlagStr)
                            });
                            string voiceMsg = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frmSaleMan.saleMan, frmSaleMan.saleManName, msgFlagStr);
                            SendMsgToVideo(LogType.InputSaleMan, voiceMsg);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // A salesperson already held in saleMan is stamped on the line. When the dialog
                // path above ran, the line already carries the dialog's choice.
                if (!string.IsNullOrEmpty(saleMan))
                {
                    paenEx.SaleMan = saleMan;
                }
                // Every sell type except Scale is priced through BizPrice and then checked. The
                // Scale type takes item.sale_prc unchanged in the else branch.
                if (SellWay.Scale != param.selltype)
                {
                    CalcuParam calcuParam = new CalcuParam();
                    calcuParam.sheetNo = sheetNo;
                    calcuParam.item = item;
                    calcuParam.unitType = param.unitType;
                    calcuParam.viptype_no = vipType;
                    calcuParam.isIntegral = isIntegral;
                    calcuParam.qtyValue = 0;
                    calcuParam.vipInfo = vipInfo;
                    calcuParam.EditPrice = param.EditPrice;
                    calcuParam.isEighteen = false;
                    // GetSalePriceNew is used only when refreshing a line with a non-zero edited
                    // price; all other cases use GetSalePrice.
                    if (param.reFresh && param.EditPrice != null && param.EditPrice != 0)
                    {
                        priceRet = BizPrice.GetSalePriceNew(calcuParam);
                    }
                    else
                    {
                        priceRet = BizPrice.GetSalePrice(calcuParam);
                    }
                    // A zero price blocks the sale, except for item_flag "03". Those items get
                    // their price later from sale_oldPrc on refresh or from the price-entry
                    // dialog.
                    if (priceRet.Price.Value == 0 && item.item_flag != "03")
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }
                    is_integral = (priceRet != null && priceRet.Is_integral == true) ? "1" : "0";
                   
                    // Limited-quantity promotion. GetSpecAny returns how many units may be sold
                    // under it. If that is less than the scanned quantity, this line is cut to the
                    // allowed amount and IsSpecSaleFlag makes the end of the method add the
                    // remainder by recursion. Example: scan 5 with 2 allowed gives a line of 2
                    // here and a recursive call for 3.
                    if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0 && item.item_flag != "03")
                    {
                        iQty = GetSpecAny(priceRet, param.unitType, item, paenEx);
                        if (iQty != item.item_qty)
                        {
                            IsSpecSaleFlag = true;
                            item.item_qty = iQty;
                            param.saleQty = iQty;
                        }
                        // The unit's original price: sale_prc for unit A, sale_prc × unit_factor
                        // for unit B (3.00 × 12 = 36.00). For any other unit type it stays 0,
                        // which disables the override below.
                        decimal oldPrice = 0;
                        if (param.unitType == "A")
                        {
                            oldPrice = item.sale_prc;
                        }
                        else if (param.unitType == "B")
                        {
                            oldPrice = item.sale_prc * item.unit_factor;
                        }
                        // A carried sale_oldPrc wins over the computed price when it is set,
                        // differs from both the computed and the original price, and the call is
                        // not a refresh. Weighed recursion and the price-entry path set
                        // sale_oldPrc.
                        if (item.sale_oldPrc != 0
                            && item.sale_oldPrc != priceRet.Price
                            && priceRet.Price != oldPrice
                            && oldPrice != 0
                            && !param.reFresh)
                        {
                            priceRet.Price = item.sale_oldPrc;
                        }
                        is_integral = (priceRet != null && priceRet.Is_integral == true) ? "1" : "0";
                    }
                    // Tiered pricing applies only to unit A items with zk_flag "1" and no active
                    // limited-quantity promotion. The base price is sale_prc, or the already
                    // computed price when a VIP type is set and no promotion type was returned.
                    // The tier price is taken only if it is lower, and the line is then marked
                    // MJCX.
                    if (param.unitType == "A" && item.zk_flag == "1" && (priceRet.Limit_Qty <= 0 || priceRet.Limit_Type != 1))
                    {
                        salePriceRet = BizPrice.GetSpecLevelPrice(item);
                        if (salePriceRet != null && salePriceRet.SpecLevels != null)
                        {
                            decimal oldPrice = item.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(priceRet.SaleType))
                            {
                                oldPrice = priceRet.Price.Value;
                            }
                            decimal levelPrice = BizCommon.GetSpecLevelPrice(salePriceRet.SpecLevels, oldPrice, param.saleQty, item.sale_prc);
                            if (levelPrice < priceRet.Price.Value)
                            {
                                priceRet.Price = levelPrice;
                                priceRet.SaleType = SpecCode.MJCX;
                            }
                        }
                    }
                    is_integral = (priceRet != null && priceRet.Is_integral == true) ? "1" : "0";

                    // For itemcs_flag "1" items, the price is multiplied by quantity only when
                    // IsTJDBOnlyShowMain is set; otherwise the price itself is the line total.
                    // Example: price 50 and quantity 2 give 100 or 50. A refund then forces the
                    // total negative.
                    if (item.itemcs_flag == "1")
                    {
                        if (item.IsTJDBOnlyShowMain)
                        {
                            totalAmt = priceRet.Price.Value * item.item_qty;
                        }
                        else
                        {
                            totalAmt = priceRet.Price.Value;
                        }
                        if (sellWay == SellWay.Refund)
                        {
                            totalAmt = -Math.Abs(totalAmt);
                        }
                    }
                    else
                    {
                        totalAmt = priceRet.Price.Value * item.item_qty;
                    }
                    // Purchase-price check, for normal sales of items without itemcs_flag "1".
                    // With a limited-quantity promotion or a refresh, the unit price is checked
                    // instead of the line total. The cost passed is big_inprc when the item's own
                    // unit_type is B, otherwise in_prc.
                    if (sellWay != SellWay.Refund && item.itemcs_flag != "1")
                    {
                        decimal checkAmt = totalAmt;
                        if ((priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0) || param.reFresh)
                        {
                            checkAmt = priceRet.Price.Value;
                        }
                        Result result = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, param.unitType, priceRet, checkAmt);
                        // Only item_flag "00" acts on the result. A failed check blocks the sale;
                        // a passing check with a message asks Yes/No, and No aborts.
                        if (!result.bResult && item.item_flag == "00")
                        {
                            MessageBoxEx.Show(this, result.errMsg, "");
                            return;
                        }
                        else if (!string.IsNullOrEmpty(result.errMsg) && item.item_flag == "00")
                        {
                            DialogResult yesNo = MessageBoxEx.Show(this, result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (yesNo == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // The minimum price is scaled to the unit. Example: lowsale_prc 1.50 with
                        // unit_factor 10 gives a floor of 15.00 for unit B. A floor of 0 disables
                        // the check, and flag "03" is exempt here because its entered price is
                        // checked later.
                        decimal lowPrc = 0;
                        if (param.unitType == "A")
                            lowPrc = item.lowsale_prc;
                        else if (param.unitType == "B")
                            lowPrc = item.lowsale_prc * item.unit_factor;
                        if (priceRet.Price.Value < lowPrc && lowPrc > 0 && item.item_flag!="03")
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价");
                            return;
                        }
                    }
                }
                else
                {
                    // Scale sell type: the item's own price is used with no pricing lookup or
                    // price checks, and the same rules for itemcs_flag "1" totals apply.
                    priceRet.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                    {
                        if (item.IsTJDBOnlyShowMain)
                        {
                            totalAmt = priceRet.Price.Value * item.item_qty;
                        }
                        else
                        {
                            totalAmt = priceRet.Price.Value;
                        }
                    }
                    else
                    {
                        totalAmt = priceRet.Price.Value * item.item_qty;
                    }
                }
                // Promotion rounding from the price result, cut to two places. It is replaced
                // further down when money rounding changes the total.
                paenEx.round_amt = (priceRet.roundAmt.ToStringAmtEx(2)).ToDecimal();
                paenEx.sale_prc = priceRet.Price.Value;
                // For SaleType "40", the line records the item's master_id as its promotion sheet
                // instead of SaleSheet_no.
                if (priceRet.SaleType == "40")
                {
                    paenEx.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    paenEx.SpecSheet = priceRet.SaleSheet_no;
                }
                paenEx.SpecType = priceRet.SaleType;
                paenEx.is_integral = priceRet.Is_integral ? "1" : "0";
                paenEx.item_qty = item.item_qty;
                if (SysPara.Trade == PosTrade.Clothes)
                {
                    if (param.colorcm != null)
                    {
                        paenEx.colorId = param.colorcm.color_id;
                        paenEx.cmId = param.colorcm.cm_id;
                        paenEx.colorName = param.colorcm.color_name;
                        paenEx.cmName = param.colorcm.cm_name;
                        paenEx.colorcmBar = param.colorcm.colorcm_bar;
                        paenEx.itemcolorcm = param.colorcm;
                    }
                }
                // Unit B lines show maxunit_no. At any branch other than "0000", a branch price
                // looked up with unit type "BS" replaces big_saleprc when the lookup succeeds.
                // org_prc falls back to sale_prc × unit_factor when big_saleprc is 0.
                if (param.unitType == "B")
                {
                    paenEx.unit = item.maxunit_no;
                    if (SysPara.BranchNo != "0000")
                    {
                        SalePriceRet price = BizPrice.GetbranchPrice(item, param.unitType + "S");
                        if (price.bResult)
                        {
                            item.big_saleprc = price.Price.Value;
                        }
                    }
                    paenEx.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                }
                else
                {
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.sale_prc;
                }

                // Weighing happens only for clicked item_flag "01" unit A items, without
                // itemcs_flag "1", when a scale is configured. IsShowMain chooses between the
                // FrmScaleItem dialog and the weight panel on the main form.
                if (param.isClick
                    && item.item_flag == "01"
                    && selScaleShow != "无电子秤_none"
                    && param.unitType == "A"
                    && item.itemcs_flag != "1")
                {
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        // The dialog receives the current price and oldkg and returns a weight
                        // (deckg), an amount (deAmt) and a possibly edited price (dprice). A
                        // cancel aborts the add.
                        using (FrmScaleItem frmscale = new FrmScaleItem(item, priceRet.Price.Value, oldkg))
                        {
                            DialogResult ret = frmscale.ShowDialog();
                            if (ret == DialogResult.OK)
                            {
                                // Continuous weighing is turned on only for these two scale models
                                // with IsConWeight set. The line is then added to itemList, so it
                                // counts toward the next oldkg.
                                if (isCon
                                    && (selScaleShow == "大华ACS-A"
                                    || selScaleShow == "PBX-OS2系列"))
                                    needConWeight = true;
                                Log.WriteDebug("读取后的重量:" + frmscale.deckg);
                                // The branch depends on the incoming quantity. Between 0 and 1,
                                // the reading must not exceed it unless a limited-quantity
                                // promotion is active (quantity 0.5 with a reading of 0.6 aborts).
                                // At 1 or more the reading is taken as is. At 0 or below, amount
                                // and weight are negated.
                                if (0 < item.item_qty && item.item_qty < 1)
                                {
                                    if (frmscale.deckg <= item.item_qty || (priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1))
                                    {
                                        totalAmt = frmscale.deAmt;
                                        paenEx.item_qty = frmscale.deckg;
                                        // Double-price mode, with eleIsDouPrice "1" and a barcode
                                        // type other than "07", doubles both amount and weight
                                        // after logging. Example: 0.4 kg for 5.00 becomes 0.8 kg
                                        // for 10.00. The log is written before the change so it
                                        // records both values.
                                        if (eleIsDouPrice == "1" && barCodeType != "07")
                                        {
                                            BizLog.AddLog(new pos_log
                                            {
                                                item_id = item.item_id,
                                                sheet_no = sheetNo,
                                                oper_txt = "金额翻倍：由" + totalAmt.ToString() + "金额 翻倍为：" + (totalAmt * 2).ToString(),
                                                oper_type = ((int)LogType.ScanGoods).ToStringEx()
                                            });
                                            totalAmt = totalAmt * 2;
                                            paenEx.item_qty = paenEx.item_qty * 2;
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else if (item.item_qty >= 1)
                                {
                                    // Same as the fractional case but without the upper limit on
                                    // the reading.
                                    totalAmt = frmscale.deAmt;
                                    paenEx.item_qty = frmscale.deckg;
                                    if (eleIsDouPrice == "1" && barCodeType != "07")
                                    {
                                        BizLog.AddLog(new pos_log
                                        {
                                            item_id = item.item_id,
                                            sheet_no = sheetNo,
                                            oper_txt = "金额翻倍：由" + totalAmt.ToString() + "金额 翻倍为：" + (totalAmt * 2).ToString(),
                                            oper_type = ((int)LogType.ScanGoods).ToStringEx()
                                        });
                                        totalAmt = totalAmt * 2;
                                        paenEx.item_qty = paenEx.item_qty * 2;
                                    }
                                }
                                else
                                {
                                    // Zero or negative incoming quantity: both the dialog amount
                                    // and the weight are made negative before the optional
                                    // doubling.
                                    totalAmt = -Math.Abs(frmscale.deAmt);
                                    paenEx.item_qty = -Math.Abs(frmscale.deckg);
                                    if (eleIsDouPrice == "1" && barCodeType != "07")
                                    {
                                        BizLog.AddLog(new pos_log
                                        {
                                            item_id = item.item_id,
                                            sheet_no = sheetNo,
                                            oper_txt = "金额翻倍：由" + totalAmt.ToString() + "金额 翻倍为：" + (totalAmt * 2).ToString(),
                                            oper_type = ((int)LogType.ScanGoods).ToStringEx()
                                        });
                                        totalAmt = totalAmt * 2;
                                        paenEx.item_qty = paenEx.item_qty * 2;
                                    }
                                }
                                // A price edited in the dialog becomes the line price, and the
                                // change is logged against the original.
                                if (priceRet.Price.Value != frmscale.dprice)
                                {
                                    paenEx.sale_prc = frmscale.dprice;
                                    BizLog.AddLog(new pos_log
                                    {
                                        oper_type = ((int)LogType.ModifyAmt).ToStringEx(),
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = "改价为：" + frmscale.dprice + " ，原价：" + priceRet.Price.Value
                                    });
                                }
                                // A weighed item under a limited-quantity promotion is not added
                                // here. The original quantity and price are restored, and the
                                // method calls itself with the weighed quantity and with
                                // sale_oldPrc set to the dialog price, so the override near the
                                // top of the method applies it.
                                if (priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1)
                                {
                                    item.item_qty = tempSaleQty;
                                    bi_item entity2 = CopyEntity(item);
                                    entity2.haveSpec = false;
                                    entity2.item_qty = paenEx.item_qty;
                                    entity2.sale_prc = tempPrice;
                                    entity2.sale_oldPrc = frmscale.dprice;
                                    AddSpecSaleItem(entity2, new AddSaleItemParam(param.unitType, param.selltype, false, entity2.item_qty, param.colorcm, param.scanshop, false, needConWeight, 0, param.memo, saleMan, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                                    return;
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
                        // Panel mode: the reading comes from the main form's weight panel instead
                        // of a dialog.
                        ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(priceRet.Price.Value);
                        ucpnlWegiht.lblName.Text = item.item_name;
                        // Because && binds tighter than ||, the "PBX-OS2X" model turns on
                        // continuous weighing even when IsConWeight is off.
                        if (isCon && (selScaleShow == "大华ACS-A"
                            || selScaleShow == "PBX-OS2系列") || selScaleShow == "PBX-OS2X")
                            needConWeight = true;
                        bool bState = ucpnlWegiht.bstate;
                        decimal deckg = ((ucpnlWegiht.lblWeight.Text).ToDecimal());
                        // If the scale is not stable or reads 0 or less, manual weight entry is
                        // offered when the setup allows it. Only a Yes result accepts the typed
                        // weight.
                        if (!bState || deckg <= 0)
                        {
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                            {
                                using (FrmItemEdit frm = new FrmItemEdit(OperType.editWeight))
                                {
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog() == DialogResult.Yes)
                                    {
                                        deckg = frm.Result;
                                        bState = true;
                                    }
                                }
                            }
                        }
                        if (!bState || deckg <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！");
                            return;
                        }
                        // Repeated-weight guard. When the reading equals the previous one
                        // (Predeckg) and the sheet already holds this item with that sub_qty, the
                        // add is refused as a likely double click. Any new reading is stored as
                        // Predeckg.
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            if (Predeckg == deckg)
                            {
                                List<pos_detail> details = GetSaleDetail("");
                                bool ishave = false;
                                if (details?.Count > 0)
                                {
                                    ishave = details.Find(p =>
                                    {
                                        return p.item_id == item.item_id && p.sub_qty.ToDecimal() == deckg;
                                    }) != null;
                                }
                                else
                                {
                                    ishave = false;
                                }
                                if (ishave)
                                {
                                    MessageBoxEx.Show(this, "商品[" + item.item_name + "]重量未发生变动,不允许录入(可能重复点击)");
                                    return;
                                }
                            }
                            else
                            {
                                Predeckg = deckg;
                            }
                        }
                        decimal qtyamt = 0;
                        item.item_qty = deckg;
                        // With continuous weighing and earlier weighed lines, only the increase
                        // counts. Example: oldkg 0.8 and a reading of 1.2 give 0.4 after
                        // FormatWeight. No increase aborts the add.
                        decimal kgweigth = deckg - oldkg;
                        if (needConWeight && oldkg > 0)
                        {
                            if (kgweigth > 0)
                                item.item_qty = (BizCommon.FormatWeight(kgweigth)).ToDecimal();
                            else
                                return;
                        }
                        if (!string.IsNullOrWhiteSpace(deckg.ToStringEx()))
                        {
                            // Amount is quantity × the price after FormatPrice, so it uses the
                            // same formatted price shown on the panel.
                            qtyamt = item.item_qty * (BizCommon.FormatPrice(priceRet.Price.Value)).ToDecimal();
                        }
                        totalAmt = qtyamt;
                        // A refund makes both weight and amount negative before the optional
                        // doubling.
                        if (sellWay == SellWay.Refund)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            totalAmt = -Math.Abs(totalAmt);
                        }
                        paenEx.item_qty = item.item_qty;

                        if (eleIsDouPrice == "1" && barCodeType != "07")
                        {
                            BizLog.AddLog(new pos_log
                            {
                                item_id = item.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "金额翻倍：由" + totalAmt.ToString() + "金额 翻倍为：" + (totalAmt * 2).ToString(),
                                oper_type = ((int)LogType.ScanGoods).ToStringEx()
                            });
                            totalAmt = totalAmt * 2;
                            paenEx.item_qty = paenEx.item_qty * 2;
                        }
                        // The same split as in the dialog path: restore quantity and price, then
                        // add the weighed quantity through a recursive call. No sale_oldPrc is set
                        // here, and needConWeight is passed in two argument positions.
                        if (priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1)
                        {
                            item.item_qty = tempSaleQty;
                            bi_item entity2 = CopyEntity(item);
                            entity2.haveSpec = false;
                            entity2.item_qty = paenEx.item_qty;
                            entity2.sale_prc = tempPrice;
                            AddSpecSaleItem(entity2, new AddSaleItemParam(param.unitType, param.selltype, false, entity2.item_qty, param.colorcm, param.scanshop, needConWeight, needConWeight, 0, param.memo, saleMan, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                            return;
                        }
                    }
                }
                else if (item.item_flag == "01"
                    && eleIsDouPrice == "1"
                    && item.itemcs_flag != "1")
                {
                    // Item_flag "01" items that are not weighed, in double-price mode, are
                    // totalled plainly as price × quantity, with no doubling.
                    totalAmt = priceRet.Price.Value * item.item_qty;
                }
                else if (item.item_flag == "03"
                    && item.itemcs_flag != "1")
                {
                    // Item_flag "03" items are priced from a stored or typed price. The price is
                    // written temporarily into item's prices so GetSalePrice can apply promotions
                    // to it. ChangePrice then updates the line, and item and entity get back their
                    // earlier prices.
                    decimal tempOldPrice;
                    decimal tempOldBigPrice;
                    if (param.reFresh)
                    {
                        // Refresh path: the previously entered price kept in sale_oldPrc is reused
                        // instead of asking again.
                        tempOldPrice = item.sale_prc;
                        tempOldBigPrice = item.big_saleprc;
                        paenEx.sale_prc = paenEx.org_prc = item.big_saleprc = item.sale_prc = item.sale_oldPrc;
                        paenEx.sale_prc = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0).Price.ToDecimal(); ;
                        BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                        totalAmt = paenEx.sale_prc * item.item_qty;
                        item.sale_prc = tempOldPrice;
                        entity.sale_prc = tempOldPrice;
                        item.big_saleprc = tempOldBigPrice;
                        entity.big_saleprc = tempOldBigPrice;
                    }
                    else
                    {
                        decimal fPrice;
                        using (FrmItemEdit frm = new FrmItemEdit(OperType.ModifyPrice, item, param.unitType))
                        {
                            // Places the price dialog with its left edge at the middle of
                            // pnlItemDetail, vertically centred on the panel.
                            frm.Location = new Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2,
                                pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - frm.Height / 2);
                            frm.StartPosition = FormStartPosition.Manual;
                            if (frm.ShowDialog() != DialogResult.Yes)
                            {
                                return;
                            }
                            fPrice = frm.Result;
                        }
                        decimal lowPrc = 0;
                        if (param.unitType == "A")
                            lowPrc = item.lowsale_prc;
                        else
                            if (param.unitType == "B")
                            lowPrc = item.lowsale_prc * item.unit_factor;
                        // The typed price must not be below the unit's minimum price, using the
                        // same scaling as the check above; a floor of 0 allows any price.
                        if (fPrice < lowPrc && lowPrc > 0)
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价");
                            return;
                        }
                        paenEx.org_prc = fPrice;
                        // The current prices are read from the line's item before they are
                        // overwritten, so they can be put back after repricing.
                        decimal oldPrice = paenEx.itemInfo.sale_prc;
                        decimal oldPriceB = paenEx.itemInfo.big_saleprc;
                        paenEx.sale_prc = paenEx.org_prc = item.big_saleprc = item.sale_prc = fPrice;
                        paenEx.sale_prc = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0).Price.ToDecimal();
                        item.sale_prc = oldPrice;
                        entity.sale_prc = oldPrice;
                        item.big_saleprc = oldPriceB;
                        entity.big_saleprc = oldPriceB;
                        // The typed price is kept in sale_oldPrc on both item and entity; this is
                        // what the refresh path above reuses.
                        item.sale_oldPrc = fPrice;
                        entity.sale_oldPrc = fPrice;
                        // Uses paenEx.item_qty, the quantity the line was built with.
                        totalAmt = paenEx.sale_prc * paenEx.item_qty;
                        BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                    }
                }
                // Money rounding for setting values "2" or "12". The difference between the total
                // and GetPosdecimal's result is stored as round_amt. Example: if 10.37 becomes
                // 10.30, round_amt is 0.07. A line that has a promotion type is marked "20" when
                // moneyRound is not "0".
                totalAmt = ((totalAmt.ToStringAmtEx(2))).ToDecimal();
                if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")
                {
                    decimal roundAmt = BizPrice.GetPosdecimal(totalAmt);
                    roundAmt = ((roundAmt.ToStringAmtEx(2))).ToDecimal();
                    if (roundAmt != totalAmt)
                    {
                        paenEx.round_amt = totalAmt - roundAmt;
                        if (!string.IsNullOrEmpty(priceRet.SaleType) && moneyRound != "0")
                        {
                            paenEx.SpecType = "20";
                        }
                    }
                    totalAmt = roundAmt;
                }
                paenEx.item_demo = param.memo;
                paenEx.scanWeight = param.scanshop;
                paenEx.sale_amt = totalAmt;
                paenEx.unit_type = param.unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                //增加绑定鼠标事件
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = System.Windows.Forms.DockStyle.Top;
                paenEx.BorderType = System.Windows.Forms.DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);
                //双击修改
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }

                //增加双击查看组成
                if (SysPara.Trade == PosTrade.Clothes && item.itemcs_flag == "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_Cloth_DoubleClick);
                }
                // The new line is appended, and the whole panel is cleared and rebuilt from
                // listUserItem below.
                listUserItem.Add(paenEx);
                UIHelper.ClearPanel(pnlSaleDetail);
                // Multi-quantity pricing. When the total quantity from GetMoreQty qualifies, one
                // price result for that quantity is computed here and applied to matching lines
                // inside the loop.
                decimal moreQty = GetMoreQty(paenEx);
                SalePriceRet allSaleRet = new SalePriceRet();
                bool isAllPrice = BizPrice.GetMoreNumPrice(item, param.unitType, moreQty);
                if (isAllPrice)
                {
                    allSaleRet = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, isIntegral, moreQty, vipInfo, 0);
                }
                // s walks the list from newest to oldest, and Order counts down so the newest line
                // has the highest number. Checked and Visible use the forward index: only the last
                // line is checked, and earlier lines that overflow the panel are hidden. Example:
                // 10 lines of height 50 on a 300 panel hide the first four.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItem s = listUserItem[listUserItem.Count - i - 1];
                    s.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true);
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false);
                    }
                    // Lines of the same item and unit are repriced only on a non-refund sale with
                    // no limited-quantity promotion. Zero lines, lines with spec type "30" or
                    // "31", and lines whose total was changed by hand are skipped. The price only
                    // moves down; for example a 10.00 × 3 line at a 9.00 price becomes 27.00.
                    if (isAllPrice && s.itemInfo.item_id == item.item_id
                        && s.unit_type == param.unitType && sellWay != SellWay.Refund
                        && (priceRet.Limit_Qty <= 0 || priceRet.Limit_Type != 1))
                    {
                        bool isZero = s.sale_prc == 0 && s.sale_amt == 0;
                        bool isPoint = s.SpecType == "31" || s.SpecType == "30";
                        if (s.itemInfo != null && !isPoint
                            && !isZero && !s.IsChangeTotalPrice)
                        {
                            if (s.sale_prc > allSaleRet.Price.ToDecimal())
                            {
                                s.sale_amt = (allSaleRet.Price.ToDecimal() * s.item_qty).ToStringAmtEx(2).ToDecimal();
                                s.sale_prc = allSaleRet.Price.ToDecimal();
                                s.round_amt = allSaleRet.roundAmt.ToStringAmtEx(2).ToDecimal();
                                s.SpecSheet = allSaleRet.SaleSheet_no;
                                s.SpecType = allSaleRet.SaleType;
                                s.is_integral = allSaleRet.Is_integral ? "1" : "0";
                                s.itemInfo.is_integral = allSaleRet.Is_integral ? "1" : "0";
                            }
                        }
                    }
                    ShowCartItemSubNo(s);
                    UIHelper.AddPanel(pnlSaleDetail, s);
                }
                // Weighed lines under continuous weighing are recorded so their quantity is
                // included in oldkg on the next call.
                if (needConWeight)
                    itemList.Add(paenEx);
                // The loop toggles pnlPage on every line; this final check sets its visibility
                // from the full list height.
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false);
                }
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                if (param.isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(paenEx.item_name, paenEx.sale_amt);
                }
                // Scans from source 1 log the barcode message with scan_barcode; all other sources
                // log item_barcode.
                if (param.scanSource == 1)
                {
                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，" + param.barCodeMsg + "条码为：" + item.scan_barcode, oper_type = ((int)LogType.ScanGoods).ToStringEx() });
                }
                else
                {
                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = ((int)LogType.ScanGoods).ToStringEx() });
                }
                // The video overlay gets two rows: the name padded to 40, then item number,
                // quantity, price and amount padded to 18, 6, 8 and 8.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> msgstr = new List<string>();
                    string ItemName = video.PaddingRight(item.item_name, 40);
                    string Subno = video.PaddingRight(item.item_subno, 18);
                    string QTY = video.PaddingRight(paenEx.item_qty.ToStringEx(), 6);
                    string Prc = video.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                    string amt = video.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                    msgstr.Add(ItemName);
                    msgstr.Add(Subno + QTY + Prc + amt);
                    video.SendVideoMsg(((int)LogType.ScanGoods).ToStringEx(), msgstr);
                }
                // Sheet totals are recalculated only after the line is in listUserItem.
                StatisTotal(true);
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                // Restricted drugs are counted once for the scanned item on a drug sale. A pack
                // item shown only as its main line also counts each restricted part on such a sale.
                string poisonFlag = GetPoisonFlag(item.poison_flag);
                if (sellWay == SellWay.Drug && SysPara.Trade == PosTrade.Drug && poisonFlag != "0")
                    poisonQty++;
                if (sellWay == SellWay.Drug && SysPara.Trade == PosTrade.Drug && item.IsTJDBOnlyShowMain)
                {
                    // Pack parts are loaded by the pack item's id; a null or empty result adds
                    // nothing.
                    List<bi_item> listItem = bizPackDetail.GetPackDetailModels(item.item_id.ToIntEx());
                    if (listItem?.Count > 0)
                    {
                        foreach (var bi_item in listItem)
                        {
                            poisonFlag = GetPoisonFlag(bi_item.poison_flag);
                            if (poisonFlag != "0")
                                poisonQty++;
                        }
                    }
                }
                if (panlPayDisplay.Visible)
                    UIHelper.SetControlVisible(panlPayDisplay, false);
                // Adds the remainder of a limited-quantity split. Example: scanned 5 and capped at
                // 2 gives a recursive call for 3 at the original price, with sale_oldPrc 0 so the
                // price override cannot apply. The flag is cleared and the quantity restored
                // first, so the finally block does not repeat the restore.
                if (IsSpecSaleFlag)
                {
                    Log.WriteDebug(typeof(FrmMain), "开始限量促销拆分。品名:" + item.item_name + ",原数量:" + tempSaleQty + ",拆分数量:" + paenEx.item_qty + ",拆分后单价:" + paenEx.sale_prc + ",拆分后价格:" + paenEx.sale_amt);
                    IsSpecSaleFlag = false;
                    item.item_qty = tempSaleQty;
                    bi_item entity2 = CopyEntity(item);
                    entity2.haveSpec = false;
                    entity2.item_qty = tempSaleQty - iQty;
                    entity2.sale_prc = tempPrice;
                    entity2.sale_oldPrc = 0;
                    AddSpecSaleItem(entity2, new AddSaleItemParam(param.unitType, param.selltype, false, entity2.item_qty, param.colorcm, param.scanshop, param.reFresh, param.needConWeight, 0, param.memo, saleMan, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only; a line already added to listUserItem stays.
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                // Restores the scanned quantity when a split was started but not finished, for
                // example after an exception or an early return following the cap.
                if (IsSpecSaleFlag)
                {
                    IsSpecSaleFlag = false;
                    item.item_qty = tempSaleQty;
                }
                // Weighed items (flag "01") added with scanshop get item_qty set back to 1.
                if (param.scanshop && item.item_flag=="01")
                {
                    item.item_qty = 1;
                }
            }
        }
    }
}
