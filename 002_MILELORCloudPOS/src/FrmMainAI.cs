/*
 * Adds one item to the current sale as a new line in the on-screen cart. It logs the request, may
 * require a salesperson, and prices the item through BizPrice, including the quantity-step
 * promotion. It then checks the price against cost and minimum price and handles scale weight or
 * manual price entry. It applies amount rounding and builds a UserItem row appended to
 * listUserItem, then rebuilds pnlSaleDetail, lowering earlier lines of the same item when a
 * quantity-tier price applies. Form state is shared throughout: sheetNo, sellWay, vipInfo/vipType,
 * saleAmt, oldkg, itemList, Predeckg, paenEx and poisonQty. Exceptions are logged and swallowed,
 * and the finally block always saves the BizFullLog trace, even on the many early returns that
 * leave the cart unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMainAI : FrmBase
    {
        #region 增加商品
        /// <summary>
        /// 增加商品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="param"></param>
        private void AddSaleItem(bi_item item, AddSaleItemParam param)
        {
            try
            {
                // fansIntegral and msg are reused for every BizFullLog trace entry below, each one
                // overwriting the previous text and integral flag.
                string fansIntegral = string.Empty;
                string msg = string.Empty;
                msg = "添加销售商品：" + item.item_name + "," + "货号：" + item.item_subno;
                // First trace entry, written before any price is known, so its price arguments are
                // zero; each later BizFullLog.AddLog records one pricing step, and BizFullLog.Save
                // in finally persists them all.
                BizFullLog.AddLog(sheetNo, item, param.unitType, vipInfo?.viptype_no, "", "", "0", 0, 0, 0, msg);
                bool flag = false;
                bool isAllSealFlag = false;
                // oldkg is the quantity already collected in itemList and serves as the baseline
                // when the scale reports a running total. For example, itemList lines of 0.3 and
                // 0.2 give oldkg 0.5; an empty or null list gives 0.
                if (itemList == null || itemList.Count == 0)
                {
                    oldkg = 0;
                }
                else
                {
                    oldkg = itemList.Sum(t => t.item_qty);
                }
                // These settings are read once up front and used by the later branches: the
                // amount-doubling switch, the barcode type that exempts from doubling, and the
                // selected scale name.
                string isDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice);
                string barCodeType = BizSystem.GetValue(SysIds.elebarCodeType);
                string scalgeType = SysPara.Instance.SelScaleShow.scalgeName;
                //空字符串时
                if (string.IsNullOrEmpty(scalgeType))
                {
                    // An empty scale name becomes this placeholder, so every later "scale
                    // configured" test compares against one fixed value.
                    scalgeType = "无电子秤_none";
                }
                // ret starts as an empty result so the recycle branch can set Price directly
                // without calling the price service.
                SalePriceRet ret = new SalePriceRet();
                var mcx = new SpecLevelResult();
                string realSale = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string isMoneyround = BizSystem.GetValue(SysIds.moneyround);
                var isConWeight = SysPara.Instance.SelScaleShow.IsConWeight;
                // paen is the new cart row built from item; its price, quantity, amount and
                // promotion fields are filled in step by step below before it is added to
                // listUserItem.
                UserItem paen = new UserItem(UserItem.Style.dtl, item);
                paen.sale_memo = param.sale_memo;
                // In reverse selling both quantities are forced negative, so every later
                // price-times-quantity amount is negative as well; for example, qty 2 becomes -2
                // and addNum 3 becomes -3.
                if (SellWay.reverse == sellWay)
                {
                    item.item_qty = -Math.Abs(item.item_qty);
                    param.addNum = -Math.Abs(param.addNum);
                }
                #region 必输营业员
                // When this setting is "1", a salesperson must be chosen before the item is added;
                // the first row currently in pnlSaleDetail supplies the default name and code for
                // the dialog.
                string items = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                if (items == "1")
                {
                    string saleManName = string.Empty; string saleman = string.Empty;
                    if (pnlSaleDetail.Controls.Count > 0)
                    {
                        saleManName = ((UserItem)pnlSaleDetail.Controls[0]).SaleManName;
                        saleman = ((UserItem)pnlSaleDetail.Controls[0]).SaleMan;

                    }
                    using (FrmSaleMan frm = new FrmSaleMan(saleManName, saleman))
                    {
                        var openPageFlag = false;
                        // Permission is checked with the dialog's Tag as the operation key;
                        // without permission the method returns and nothing is added.
                        openPageFlag = AuthOper.Authorized(frm.Tag.ToStringEx().ToLower());
                        if (!openPageFlag)
                        {
                            return;
                        }
                        frm.TopMost = true;
                        // Cancelling the salesperson dialog also abandons the add; on OK the
                        // choice is stored on the row and shown in lblSaleMan.
                        if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        paen.SaleManName = frm.saleManName;
                        UIHelper.SetText(lblSaleMan, frm.saleManName);
                        paen.SaleMan = frm.saleMan;
                        #region 日志
                        // The log names the item by its sub number, or by its color-code barcode
                        // in self-select AI mode when a color code was passed.
                        string lognoT = string.Format("商品货号：{0}", item.item_subno);
                        if (SysPara.Trade == PosTrade.自选AI模式)
                        {
                            if (param.colorcm != null)
                            {
                                lognoT = string.Format("商品色码：{0}", param.colorcm.colorcm_bar);
                            }
                        }
                        pos_log logn = new pos_log() { oper_type = ((int)LogType.商品销售信息录入).ToStringEx(), oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, lognoT) };
                        BizLog.AddLog(logn);
                        //推送视屏
                        string meagsaleman = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, lognoT);
                        SendMsgToVideo(LogType.商品销售信息录入, meagsaleman);
                        #endregion
                    }
                }
                #endregion
                // The recycle sell type skips all price lookup and promotion logic; its else
                // branch simply uses the item's base sale price.
                if (SellWay.sellrecyle != param.selltype)
                {
                    // ret carries Price, SaleType, SaleSheet_no, roundAmt and Is_integral; these
                    // values flow into the row fields set after the pricing block.
                    ret = BizPrice.GetSalePrice(item, param.unitType, vipType, isIntegral, 0, vipInfo, isEighteen: param.isEighteen);
                    msg = "销售价：" + item.item_name + "," + "货号：" + item.item_subno + ",可打折:" + item.zk_flag;
                    fansIntegral = ret.Is_integral ? "1" : "0";
                    BizFullLog.AddLog(sheetNo, item, param.unitType, vipInfo?.viptype_no, ret.SaleType, ret.SaleSheet_no, fansIntegral, 0, ret.Price, ret.Price, msg, ret, ret);
                    // A zero price stops the sale unless the item flag is "03". Items flagged "01"
                    // may continue in two cases: an auto item while the main-screen weight panel
                    // shows a stable positive weight, or a manual pick when price editing is
                    // allowed and a scale is configured. flag records that a manual price entry
                    // may follow.
                    if (ret.Price.Value == 0 && item.item_flag != "03")
                    {
                        if (item.item_flag == "01" && ret.Price.Value == 0 && param.isAutoItem && SysPara.Instance.SelScaleShow.IsShowMain)
                        {
                            Log.WriteDebug(" oldkg：" + oldkg);
                            Log.WriteDebug(" ucpnlWegiht.bstate：" + oldkg + " ucpnlWegiht.lblWeight：" + ucpnlWegiht.lblWeight.Text.ToDecimal());
                            // flag is true only if the weight panel reports a stable state and a
                            // weight above zero; otherwise the zero price is carried on.
                            if (ucpnlWegiht.bstate && ucpnlWegiht.lblWeight.Text.ToDecimal() > 0)
                            {
                                flag = true;
                            }
                            else
                            {
                                flag = false;
                            }
                        }
                        else if (item.item_flag == "01" && ret.Price.Value == 0 && SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight && !param.isAutoItem && scalgeType != "无电子秤_none")
                        {
                            flag = true;
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                            return;
                        }
                    }
                    // The quantity-step promotion is tried only for unit "A" and items whose
                    // zk_flag is "1".
                    if (param.unitType == "A" && item.zk_flag == "1")
                    {
                        mcx = BizPrice.GetSpecLevelPrice(item);
                        if (mcx != null && mcx.SpecLevels != null)
                        {
                            decimal saleMCXPrice = item.sale_prc;
                            // With a member type set and no promotion type returned, the step
                            // price is based on the member price in ret instead of the item's list
                            // price.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(ret.SaleType))
                            {
                                saleMCXPrice = ret.Price.Value;
                                msg = "满数促销：" + item.item_name + "," + "货号：" + item.item_subno + ",会员类型:" + vipType;
                                fansIntegral = ret.Is_integral ? "1" : "0";
                                BizFullLog.AddLog(sheetNo, item, param.unitType, vipInfo?.viptype_no, ret.SaleType, ret.SaleSheet_no, fansIntegral, 0, item.sale_prc, saleMCXPrice, msg, ret, ret);
                            }
                            // The step price for saleQty replaces ret only when it is strictly
                            // lower. For example, with ret at 10.00, a step price of 9.50 switches
                            // ret to 9.50 with mcx's sheet number and type MJCX, while 10.50
                            // leaves ret as it was.
                            var prc_mcx = BizCommon.GetSpecLevelPrice(mcx.SpecLevels, saleMCXPrice, param.saleQty, item.sale_prc);
                            msg = $"满数阶梯促销：{item.item_name},货号：{item.item_subno},满数阶梯促销价格:{prc_mcx},满数数量:{param.saleQty}，售价{item.sale_prc},促销价格:{ret.Price}";
                            fansIntegral = ret.Is_integral ? "1" : "0";
                            BizFullLog.AddLog(sheetNo, item, param.unitType, vipInfo?.viptype_no, ret.SaleType, ret.SaleSheet_no, fansIntegral, saleMCXPrice, prc_mcx, saleMCXPrice, msg, ret, ret);

                            if (prc_mcx < ret.Price.Value)
                            {
                                ret.SaleSheet_no = mcx.sheet_no;
                                ret.Price = prc_mcx;
                                ret.SaleType = SpecCode.MJCX;
                            }
                            msg = "满数促销：" + item.item_name + "," + "货号：" + item.item_subno;
                            fansIntegral = ret.Is_integral ? "1" : "0";
                            BizFullLog.AddLog(sheetNo, item, param.unitType, vipInfo?.viptype_no, ret.SaleType, ret.SaleSheet_no, fansIntegral, 0, prc_mcx, ret.Price, msg, ret, ret);
                        }
                    }
                    // Lines whose itemcs_flag is "1" take the unit price itself as the amount,
                    // whatever the quantity.
                    if (item.itemcs_flag == "1")
                    {
                        saleAmt = ret.Price.Value;
                        if (SellWay.reverse == sellWay)
                        {
                            saleAmt = -Math.Abs(saleAmt);
                        }
                    }
                    else
                    {
                        // With addNum 0 the amount is price times item_qty; otherwise it is price
                        // times addNum. Both are rounded by "0.00" formatting, e.g. 3.333 × 3 =
                        // 9.999 becomes 10.00.
                        if (param.addNum == 0)
                        {
                            saleAmt = (ret.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                        }
                        else
                        {
                            // For these items, and for scanSource 1 below, CZBarAmtRule "1" sends
                            // the amount through ToDecimalCut(2) instead of the formatting path;
                            // an empty setting counts as "0".
                            if (param.isEighteen)
                            {
                                #region 参数判断
                                string sysSet = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                if (string.IsNullOrEmpty(sysSet))
                                {
                                    sysSet = "0";
                                }
                                #endregion
                                if (sysSet == "1")
                                {
                                    saleAmt = ((ret.Price.Value) * param.addNum).ToDecimalCut(2).ToDecimal();
                                }
                                else
                                {
                                    saleAmt = (ret.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                                }
                            }
                            else
                            {
                                if (param.scanSource == 1)
                                {
                                    #region 参数判断
                                    string sysSet = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                    if (string.IsNullOrEmpty(sysSet))
                                    {
                                        sysSet = "0";
                                    }

                                    #endregion

                                    if (sysSet == "1")
                                    {
                                        saleAmt = ((ret.Price.Value) * param.addNum).ToDecimalCut(2).ToDecimal();
                                    }
                                    else
                                    {
                                        saleAmt = (ret.Price.Value * param.addNum).ToString("0.00").ToDecimal();

                                    }
                                }
                                else
                                {
                                    saleAmt = (ret.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                                }

                            }
                        }
                        // Cost and minimum-price checks run only for normal selling and only for
                        // lines whose itemcs_flag is not "1".
                        if (SellWay.reverse != sellWay && item.itemcs_flag != "1")
                        {
                            // The cost passed to the check is the purchase price of the unit on
                            // the item: big_inprc for unit "B", in_prc otherwise.
                            decimal? unitApr = item.unit_type == "B" ? item.big_inprc : item.in_prc;
                            //销售价格不能低于进价
                            Result resd = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, param.unitType, ret, saleAmt);
                            // A failed cost check on an "00" item is not fatal: the line falls
                            // back to the original price for the chosen unit, and the reason goes
                            // into the memo.
                            if (!resd.bResult && item.item_flag == "00")
                            {
                                MessageBoxEx.Show(this, resd.errMsg + ",系统自动转原价销售", "", false);
                                decimal oldprice = 0;
                                decimal oldPrc = item.unit_type == "B" ? item.big_inprc : item.in_prc;
                                // Original price: unit "A" uses sale_prc. Unit "B" uses
                                // big_saleprc, or sale_prc × unit_factor when no big price is set,
                                // or plain sale_prc when the factor is 0. For example, sale_prc
                                // 2.50 with factor 12 and no big price gives 30.00.
                                if (param.unitType == "A")
                                {
                                    oldprice = item.sale_prc;
                                }
                                else if (param.unitType == "B")
                                {
                                    if (item.big_saleprc == 0)
                                    {
                                        if (item.unit_factor == 0)
                                        {
                                            oldprice = item.sale_prc;
                                        }
                                        else
                                        {
                                            oldprice = item.sale_prc * item.unit_factor;
                                        }

                                    }
                                    else
                                    {
                                        oldprice = item.big_saleprc;
                                    }
                                }
                                var msg22 = string.Format("促销价{0}不能低于进价{1},转原价{2}", ret.Price.Value, oldPrc, oldprice);
                                // The reason is appended with a "|" separator when the memo
                                // already has text, and becomes the whole memo otherwise.
                                paen.sale_memo = paen.sale_memo.ToStringEx(true) == "" ? msg22 : paen.sale_memo + "|" + msg22;
                                ret.Price = oldprice;
                                // The amount is recomputed from item_qty at the original price.
                                saleAmt = (ret.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                                // Clearing type, sheet and rounding detaches the line from the
                                // promotion that produced the rejected price.
                                ret.SaleType = string.Empty;//置空特价类型
                                ret.SaleSheet_no = string.Empty;//置空特价单号
                                ret.roundAmt = 0;
                            }
                            else if (!string.IsNullOrEmpty(resd.errMsg) && item.item_flag == "00")
                            {
                                // A message returned alongside a passing check is a warning;
                                // answering No abandons the add, answering Yes keeps the
                                // promotional price.
                                var dgr = MessageBoxEx.Show(this, resd.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (dgr == DialogResult.No)
                                {
                                    return;
                                }
                            }

                            // saleLow and unitPrice are stated in the same unit as the sale: for
                            // unit "B" the minimum is scaled by unit_factor, and the fallback
                            // price follows the same rule as the cost fallback above.
                            decimal saleLow = 0; decimal unitPrice = 0;
                            if (param.unitType == "A")
                            {
                                saleLow = item.lowsale_prc;
                                unitPrice = item.sale_prc;
                            }
                            else if (param.unitType == "B")
                            {
                                // A minimum of 0 (for example unit_factor 0) turns the
                                // minimum-price check off, because the condition below requires
                                // saleLow > 0.
                                saleLow = item.lowsale_prc * item.unit_factor;
                                if (item.big_saleprc == 0)
                                {
                                    if (item.unit_factor == 0)
                                    {
                                        unitPrice = item.sale_prc;
                                    }
                                    else
                                    {
                                        unitPrice = item.sale_prc * item.unit_factor;
                                    }

                                }
                                else
                                {
                                    unitPrice = item.big_saleprc;
                                }
                            }
                            //销售价格比最低售价
                            if (ret.Price.Value < saleLow && saleLow > 0 && item.item_flag != "03")
                            {
                                // A price below a positive minimum (for items not flagged "03")
                                // reverts to unitPrice and clears promotion fields. For example,
                                // price 4.00 with minimum 4.50 and unitPrice 5.00 sells at 5.00.
                                MessageBoxEx.Show(this, "不能低于最低售价，系统自动转原价销售", "", false);
                                string msgLowPrice = string.Format("{0}低于最低价{1},转原价{2}", ret.Price.Value, saleLow, unitPrice);
                                paen.sale_memo = paen.sale_memo.ToStringEx(true) == "" ? msgLowPrice : paen.sale_memo + "|" + msgLowPrice;
                                ret.Price = unitPrice;
                                saleAmt = (ret.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                                ret.SaleType = string.Empty;//置空特价类型
                                ret.SaleSheet_no = string.Empty;//置空特价单号
                                ret.roundAmt = 0;
                            }

                        }
                    }

                }
                else
                {
                    // The recycle path uses the base price with no promotion or price checks; its
                    // amount rules match the normal path except that scanSource is not consulted.
                    ret.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                        saleAmt = ret.Price.Value;
                    else
                    {
                        if (param.addNum == 0)
                        {
                            saleAmt = (ret.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                        }
                        else
                        {
                            if (param.isEighteen)
                            {
                                #region 参数判断
                                string sysSet = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                if (string.IsNullOrEmpty(sysSet))
                                {
                                    sysSet = "0";
                                }
                                #endregion
                                if (sysSet == "1")
                                {
                                    saleAmt = ((ret.Price.Value) * param.addNum).ToDecimalCut(2).ToDecimal();
                                }
                                else
                                {
                                    saleAmt = (ret.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                                }
                            }
                            else
                            {
                                saleAmt = (ret.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                            }
                        }
                    }

                }
                // The row's rounding amount comes from the price result, rounded to two places;
                // the ticket-rounding step further down may overwrite it.
                paen.round_amt = (ret.roundAmt.ToStringAmtEx(2)).ToDecimal();
                paen.sale_prc = ret.Price.Value;
                // For sale type "40" the row's promotion sheet holds the item's master_id instead
                // of a promotion sheet number.
                if (ret.SaleType == "40")
                {
                    paen.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    paen.SpecSheet = ret.SaleSheet_no;
                }
                paen.SpecType = ret.SaleType;
                paen.is_integral = ret.Is_integral ? "1" : "0";
                paen.item_qty = item.item_qty;

                #region 色码处理
                // Color-code details are copied onto the row only in self-select AI mode and only
                // when a color code was passed in.
                if (SysPara.Trade == PosTrade.自选AI模式)
                {
                    if (param.colorcm != null)
                    {
                        paen.colorId = param.colorcm.color_id;
                        paen.cmId = param.colorcm.cm_id;
                        paen.colorName = param.colorcm.color_name;
                        paen.cmName = param.colorcm.cm_name;
                        paen.colorcmBar = param.colorcm.colorcm_bar;
                    }
                }
                #endregion

                SalePriceRet bigPriceRet = new SalePriceRet();
                // Unit "B" lines use the item's max unit name and the big-unit price as the
                // original price.
                if (param.unitType == "B")//大单位特殊处理
                {
                    #region 按单位取最小计量单位
                    paen.unit = item.maxunit_no;
                    #endregion

                    #region 获取分店商品大单位价格

                    // Any branch number other than "0000" asks for the branch big-unit price and,
                    // when found, writes it into item.big_saleprc, which the next assignment then
                    // reads.
                    if (SysPara.BranchNo != "0000")
                    {
                        bigPriceRet = BizPrice.GetbranchPrice(item, param.unitType + "S");
                        if (bigPriceRet.bResult == true)
                            item.big_saleprc = bigPriceRet.Price.Value;

                        msg = "大单位获取分店价格：" + bigPriceRet.bResult + "," + "货号：" + item.item_subno;
                        fansIntegral = bigPriceRet.Is_integral ? "1" : "0";
                        BizFullLog.AddLog(sheetNo, item, param.unitType, vipInfo?.viptype_no, ret.SaleType, ret.SaleSheet_no, fansIntegral, 0, item.big_saleprc, item.big_saleprc, msg, ret, bigPriceRet);
                    }
                    #endregion


                    // When no big-unit price exists, the original price is sale_prc × unit_factor;
                    // for example, 2.50 × 12 gives 30.00.
                    paen.org_prc = item.big_saleprc == 0 ? (item.sale_prc * item.unit_factor) : item.big_saleprc;
                }
                else
                {
                    paen.unit = item.unit_no;
                    paen.org_prc = item.sale_prc;
                }
                #region 手动录入参数
                //手动录入
                if (param.isClick && item.item_flag == "01" && scalgeType != "无电子秤_none" && param.unitType == "A" && item.itemcs_flag != "1")
                {
                    // The manual price dialog appears only when the item has no stored sale price
                    // and editing is either allowed or flagged earlier; cancelling abandons the
                    // add.
                    if ((flag || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight) && item.sale_prc == 0)
                    {
                        FrmItemEdit frm = new FrmItemEdit(OperType.Price, item, param.unitType);

                        frm.Location = new Point(this.pnlItemDetail.Location.X + this.pnlItemDetail.Width / 2, this.pnlItemDetail.Location.Y + this.pnlItemDetail.Height / 2 - frm.Height / 2);
                        frm.StartPosition = FormStartPosition.Manual;
                        if (frm.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                        {
                            frm.Dispose();
                            return;
                        }
                        var upResul = frm.Result;
                        frm.Dispose();
                        // An entered price below a positive minimum for the unit rejects the whole
                        // add, not just the price.
                        decimal minPrice = 0;
                        if (param.unitType == "A")
                            minPrice = item.lowsale_prc;
                        else if (param.unitType == "B")
                            minPrice = item.lowsale_prc * item.unit_factor;
                        if (upResul < minPrice && minPrice > 0)
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价", "", false);
                            return;
                        }
                        paen.org_prc = upResul;

                        ret.Price = upResul;
                        // To run the entered price through member and promotion pricing, the
                        // item's price fields are briefly overwritten, GetSalePrice is called, and
                        // sale_prc and big_saleprc are restored. sale_oldPrc keeps the entered
                        // value.
                        decimal oldsale_prc = paen.itemInfo.sale_prc;
                        decimal oldbig_saleprc = paen.itemInfo.big_saleprc;
                        paen.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = paen.org_prc;
                        paen.sale_prc = BizPrice.GetSalePrice(item, param.unitType, vipType, isIntegral: false, vipInfo: vipInfo).Price.ToDecimal();
                        ret.Price = paen.sale_prc;
                        item.sale_prc = oldsale_prc;
                        item.big_saleprc = oldbig_saleprc;
                        // ChangePrice applies the final price to the row after the item's stored
                        // prices have been restored.
                        BizPrice.ChangePrice(paen, paen.sale_prc);
                    }
                    // Without the main-screen weight panel, the FrmScaleItem dialog supplies
                    // weight (deckg), amount (deAmt) and price (dprice), with oldkg passed as the
                    // already-collected weight.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        using (FrmScaleItem frm = new FrmScaleItem(item, ret.Price.Value, oldkg))
                        {
                        if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        // For two specific scale models with continuous weighing enabled,
                        // isAllSealFlag is set; here it only causes the row to be added to
                        // itemList at the end.
                        if ((scalgeType == "大华ACS-A" || scalgeType == "PBX-OS2系列") && isConWeight)
                            isAllSealFlag = true;
                        Log.WriteDebug("读取后的重量:" + frm.deckg);
                        // The branch depends on item_qty. Between 0 and 1 it acts as a ceiling,
                        // and a heavier reading abandons the add. At 1 or more the dialog values
                        // are used as they are. At 0 or below, both values are forced negative.
                        if (0 < item.item_qty && item.item_qty < 1)
                        {
                            if (frm.deckg <= item.item_qty)
                            {
                                saleAmt = frm.deAmt;
                                paen.item_qty = frm.deckg;
                                #region 新增音频喇叭金额翻倍参数设置
                                // With doubling set to "1" and a barcode type other than "07",
                                // amount and quantity are doubled and logged; for example, 4.35
                                // for 0.5 becomes 8.70 for 1.0.
                                if (isDouPrice == "1")
                                {
                                    if (barCodeType != "07")
                                    {
                                        pos_log logsgy = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                                        logsgy.oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString();
                                        logsgy.oper_type = ((int)LogType.外设日志).ToStringEx();
                                        BizLog.AddLog(logsgy);
                                        saleAmt *= 2;
                                        paen.item_qty = paen.item_qty * 2;
                                    }

                                }
                                #endregion
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (item.item_qty >= 1)
                        {
                            saleAmt = frm.deAmt;
                            paen.item_qty = frm.deckg;
                            #region 新增音频喇叭金额翻倍参数设置
                            if (isDouPrice == "1")
                            {
                                if (barCodeType != "07")
                                {
                                    pos_log logsgy = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                                    logsgy.oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString();
                                    logsgy.oper_type = ((int)LogType.外设日志).ToStringEx();
                                    BizLog.AddLog(logsgy);
                                    saleAmt *= 2;
                                    paen.item_qty = paen.item_qty * 2;
                                }

                            }
                            #endregion
                        }
                        else
                        {
                            saleAmt = -Math.Abs(frm.deAmt);
                            paen.item_qty = -Math.Abs(frm.deckg);
                            #region 新增音频喇叭金额翻倍参数设置
                            if (isDouPrice == "1")
                            {
                                if (barCodeType != "07")
                                {
                                    pos_log logsgy = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                                    logsgy.oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString();
                                    logsgy.oper_type = ((int)LogType.外设日志).ToStringEx();
                                    BizLog.AddLog(logsgy);
                                    saleAmt *= 2;
                                    paen.item_qty = paen.item_qty * 2;

                                }
                            }
                            #endregion
                        }
                        // A price changed in the scale dialog replaces the row price and is logged
                        // as a price change; saleAmt already came from the dialog's deAmt.
                        if (ret.Price.Value != frm.dprice)
                        {
                            paen.sale_prc = frm.dprice;
                            pos_log logw = new pos_log() { oper_type = ((int)LogType.商品改价).ToStringEx(), item_id = item.item_id, sheet_no = sheetNo };
                            logw.oper_txt = "改价为：" + frm.dprice + " ，原价：" + ret.Price.Value;
                            BizLog.AddLog(logw);
                        }
                        }
                    }
                    else
                    {
                        // Main-screen path: the weight panel shows the price and name, and the
                        // live weight and stability state are read from it.
                        UIHelper.SetText(ucpnlWegiht.lblPrice, BizCommon.FormatPrice(ret.Price.Value));
                        UIHelper.SetText(ucpnlWegiht.lblName, item.item_name);
                        if ((scalgeType == "大华ACS-A" || scalgeType == "PBX-OS2系列" || scalgeType == "PBX-OS2X") && isConWeight)
                            isAllSealFlag = true;
                        bool bstate = ucpnlWegiht.bstate;
                        decimal reweightEx = ucpnlWegiht.lblWeight.Text.ToDecimal();
                        // An unstable or zero weight can be replaced by a typed weight when that
                        // is allowed; if neither gives a positive weight, the add is abandoned
                        // with a prompt.
                        if (!bstate || reweightEx <= 0)
                        {
                            #region 手输称重
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                            {
                                using (var fe = new FrmItemEdit(OperType.Weight))
                                {
                                    fe.StartPosition = FormStartPosition.CenterScreen;
                                    if (fe.ShowDialog() == DialogResult.Yes)
                                    {
                                        reweightEx = fe.Result;
                                        bstate = true;
                                    }
                                }
                            }
                            #endregion
                        }
                        if (!bstate || reweightEx <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！", "", false);
                            return;
                        }
                        // Repeat guard: if the weight equals the previous reading and a cart line
                        // of the same item already has that sub_qty, the add is refused as a
                        // likely double click. Predeckg is updated only when the weight differs.
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            if (Predeckg == reweightEx)
                            {
                                var saleDetailList = GetSaleDetail();
                                bool isflag = false;
                                if (saleDetailList?.Count > 0)
                                {
                                    isflag = saleDetailList.Find(p => p.item_id == item.item_id && p.sub_qty.ToDecimal() == reweightEx) != null;
                                }
                                else
                                {
                                    isflag = false;
                                }
                                if (isflag)
                                {
                                    MessageBoxEx.Show(this, "商品[" + item.item_name + "]重量未发生变动,不允许录入(可能重复点击)", "", false);
                                    return;
                                }
                            }
                            else
                            {
                                Predeckg = reweightEx;
                            }
                        }
                        decimal checkWeightTotal = 0;
                        item.item_qty = reweightEx;
                        // With continuous weighing and weight already collected, only the increase
                        // is sold. For example, a reading of 0.80 with oldkg 0.50 sells 0.30, and
                        // no increase abandons the add.
                        decimal keg = reweightEx - oldkg;
                        if (isAllSealFlag && oldkg > 0)
                        {
                            if (keg > 0)
                                item.item_qty = BizCommon.FormatWeight(keg).ToDecimal();
                            else return;
                        }
                        // The amount is quantity times the formatted unit price, and both are made
                        // negative in reverse selling before doubling is considered.
                        if (!string.IsNullOrWhiteSpace(reweightEx.ToStringEx()))
                            checkWeightTotal = item.item_qty * BizCommon.FormatPrice(ret.Price.Value).ToDecimal();
                        saleAmt = checkWeightTotal;
                        if (SellWay.reverse == sellWay)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            saleAmt = -Math.Abs(saleAmt);
                        }
                        paen.item_qty = item.item_qty;
                        #region 新增音频喇叭金额翻倍参数设置
                        if (isDouPrice == "1")
                        {
                            if (barCodeType != "07")
                            {
                                pos_log logsgy = new pos_log() { item_id = item.item_id, sheet_no = sheetNo };
                                logsgy.oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString();
                                logsgy.oper_type = ((int)LogType.外设日志).ToStringEx();
                                BizLog.AddLog(logsgy);
                                saleAmt *= 2;
                                paen.item_qty = paen.item_qty * 2;

                            }
                        }
                        #endregion
                    }

                }
                else if (item.item_flag == "01" && isDouPrice == "1" && item.itemcs_flag != "1")
                {
                    // Items flagged "01" with doubling enabled that did not take the manual path
                    // get their amount recomputed here with the same addNum and CZBarAmtRule rules
                    // as above, except that scanSource is not consulted.
                    if (param.addNum == 0)
                    {
                        saleAmt = (ret.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                    }
                    else
                    {
                        if (param.isEighteen)
                        {
                            #region 参数判断
                            string sysSet = BizSystem.GetValue(SysIds.CZBarAmtRule);
                            if (string.IsNullOrEmpty(sysSet))
                            {
                                sysSet = "0";
                            }
                            #endregion
                            if (sysSet == "1")
                            {
                                saleAmt = ((ret.Price.Value) * param.addNum).ToDecimalCut(2).ToDecimal();
                            }
                            else
                            {
                                saleAmt = (ret.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                            }
                        }
                        else
                        {
                            saleAmt = (ret.Price.Value * param.addNum).ToString("0.00").ToDecimal();
                        }
                    }
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    // Items flagged "03" always prompt for a price here, even after pricing above;
                    // cancelling, or entering a price below a positive minimum, abandons the add.
                    FrmItemEdit frm = new FrmItemEdit(OperType.Price, item, param.unitType);
                    frm.Location = new Point(this.pnlItemLst.Location.X + this.pnlItemLst.Width / 2, this.pnlItemLst.Location.Y + this.pnlItemLst.Height / 2 - frm.Height / 2);
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                    {
                        frm.Dispose();
                        return;
                    }
                    var upResul = frm.Result;
                    frm.Dispose();
                    decimal minPrice = 0;
                    if (param.unitType == "A")
                        minPrice = item.lowsale_prc;
                    else if (param.unitType == "B")
                        minPrice = item.lowsale_prc * item.unit_factor;
                    if (upResul < minPrice && minPrice > 0)
                    {
                        MessageBoxEx.Show(this, "不能低于最低售价", "", false);
                        return;
                    }
                    // The same temporary price override as the manual path feeds the entered price
                    // through GetSalePrice; the amount is the resulting price times the row
                    // quantity.
                    paen.org_prc = upResul;
                    decimal old = paen.itemInfo.sale_prc;
                    decimal old1 = paen.itemInfo.big_saleprc;
                    paen.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = paen.org_prc;
                    paen.sale_prc = BizPrice.GetSalePrice(item, param.unitType, vipType, isIntegral: false, vipInfo: vipInfo).Price.ToDecimal();
                    item.sale_prc = old;
                    item.big_saleprc = old1;
                    saleAmt = paen.sale_prc * paen.item_qty;
                    BizPrice.ChangePrice(paen, paen.sale_prc);
                }
                #endregion
                // Whatever path set saleAmt, it is rounded to two places here before ticket
                // rounding.
                saleAmt = (saleAmt.ToStringAmtEx(2)).ToDecimal();
                #region 四舍五入小票参数
                // With setting "2", GetPosdecimal gives the ticket amount and the difference goes
                // to round_amt. For example, if 10.37 maps to 10.30, round_amt becomes 0.07. A
                // promoted line is retyped "20" unless moneyround is "0".
                if (realSale == "2")
                {
                    decimal reweight = BizPrice.GetPosdecimal(saleAmt);
                    reweight = (reweight.ToStringAmtEx(2)).ToDecimal();
                    if (reweight != saleAmt)
                    {
                        paen.round_amt = saleAmt - reweight;
                        if (!string.IsNullOrEmpty(ret.SaleType) && isMoneyround != "0")
                        {
                            paen.SpecType = "20";
                        }
                    }
                    saleAmt = reweight;
                }
                #endregion
                #region 18版本称重
                // When weight-code original price is enabled for these items, item.sale_prc is
                // reloaded from stored item info for the sale unit; the row's own price is already
                // set and is left unchanged.
                if (param.isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                {
                    var info = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                    if (info != null)
                    {
                        item.sale_prc = param.unitType == "B" ? (info.big_saleprc == 0 ? (info.sale_prc * info.unit_factor) : info.big_saleprc) : info.sale_prc;
                    }
                }
                #endregion
                paen.isEighteen = param.isEighteen;
                paen.scanWeight = param.scanshop;
                #region 生鲜总额
                paen.IsScanAmt = param.IsScanAmt;
                #endregion
                paen.sale_amt = saleAmt;
                paen.unit_type = param.unitType;
                paen.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paen.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paen.Width = pnlSaleDetail.Width;
                paen.Dock = DockStyle.Top;
                paen.BorderType = DockStyle.Bottom;
                // Removing the handler before adding it keeps exactly one Click handler on the
                // row.
                paen.Click -= new System.EventHandler(this.saleItem_Click);
                paen.Click += new System.EventHandler(this.saleItem_Click);
                // Double-click is wired only for rows with a real item id whose itemcs_flag is not
                // "1".
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paen.DoubleClick += new System.EventHandler(this.saleItem_DoubleClick);
                }

                // paenEx keeps a reference to the most recently added row.
                listUserItem.Add(paen);
                paenEx = paen;
                //购物清单
                UIHelper.ClearPanel(pnlSaleDetail);
                //判断阶梯量
                decimal gradientCount = GetMoreQty(paen);
                // GetMoreQty gives the quantity used to look up a tier; only if GetMoreNumPrice
                // reports a tier is salePrice computed at that quantity, otherwise it stays empty.
                SalePriceRet salePrice = new SalePriceRet();//实际销售价格
                bool gradientCountFlag = BizPrice.GetMoreNumPrice(item, param.unitType, gradientCount);//按数量取阶梯价
                if (gradientCountFlag)
                {
                    salePrice = BizPrice.GetSalePrice(item, param.unitType, vipType, isIntegral, gradientCount, vipInfo);
                }
                int height = paen.Height;
                // The panel was cleared just above and is rebuilt here. item2 walks the list from
                // the newest row back to the oldest, with Order counting down; for example, with 3
                // rows, i = 0 gives the newest row Order 3. The newest row is checked and all
                // others are unchecked.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItem item2 = listUserItem[listUserItem.Count - i - 1];
                    item2.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }

                    // Rows are hidden by listUserItem[i], not item2, when (Count − i) × height
                    // exceeds the panel. For example, with height 50, a panel of 120 and 4 rows,
                    // rows 0 and 1 are hidden and rows 2 and 3 stay visible.
                    if ((listUserItem.Count - i) * height > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true);
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false);
                    }
                    // Tier re-pricing touches only rows of the same item id and unit, and never in
                    // reverse selling.
                    if (gradientCountFlag && item2.itemInfo.item_id == item.item_id && item2.unit_type == item.unit_type && SellWay.reverse != sellWay)
                    {
                        bool isReverseSale = item2.sale_prc == 0 && item2.sale_amt == 0; //退货或者退款 
                        //扫描精准促销，跳过
                        bool isFullSpecType = (item2.SpecType == "31" || item2.SpecType == "30");
                        // Skipped rows: those with type "30" or "31", those with both price and
                        // amount zero, and those whose total was changed by hand.
                        if (item2.itemInfo != null && !isFullSpecType && !isReverseSale && item2.IsChangeTotalPrice == false)
                        {
                            // A row is only ever lowered to the tier price, never raised.
                            if (item2.sale_prc > salePrice.Price.ToDecimal())
                            {
                                #region 按会员价销售
                                // The amount is recomputed from the tier price times the line's
                                // own quantity and rounded to 2 places. SpecType takes the sale type
                                // code.
                                item2.sale_amt = (salePrice.Price.ToDecimal() * item2.item_qty).ToStringAmtEx(2).ToDecimal();
                                // The item info's integral flag is updated together with the row
                                // so both agree with the tier price.
                                item2.sale_prc = salePrice.Price.ToDecimal();

                                item2.round_amt = (salePrice.roundAmt.ToStringAmtEx(2)).ToDecimal();
                                item2.SpecSheet = salePrice.SaleSheet_no;
                                item2.SpecType = salePrice.SaleType;
                                item2.is_integral = salePrice.Is_integral ? "1" : "0";
                                item2.itemInfo.is_integral = salePrice.Is_integral ? "1" : "0";
                                #endregion
                            }
                        }

                    }

                    ShowCartItemSubNo(item2);
                    UIHelper.AddPanel(pnlSaleDetail, item2);
                }
                // Rows added under continuous weighing go into itemList so their quantity counts
                // toward oldkg on the next add.
                if (isAllSealFlag)
                    itemList.Add(paen);
                // The final pager visibility is decided here from the whole list, overriding the
                // per-row toggling inside the loop.
                if (listUserItem.Count * height > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false);
                }
                // The item info area shows the new row's item, unit and final price.
                SetItemMsg(paen.itemInfo, paen.unit_type, paen.sale_prc);
                // For AI-triggered adds, the amount is spoken with the row's name and amount,
                // except for lines whose itemcs_flag is "1".
                if (param.isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(paen.item_name, paen.sale_amt);
                }
                // Scanned adds log the scan message with the scanned barcode; other adds log the
                // item's stored barcode.
                if (param.scanSource == 1)
                {
                    BizLog.AddLog(new pos_log() {item_id = item.item_id, sheet_no = sheetNo,oper_txt = "扫描商品，"+ param.barCodeMsg + "条码为："+ item.scan_barcode, oper_type = ((int)LogType.门店POS).ToStringEx() });
                }
                else
                {
                    BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = ((int)LogType.门店POS).ToStringEx() });
                }
                // The video overlay gets two fixed-width lines: the name padded to 40, then sub
                // number 18, quantity 6, price 8 and amount 8, with prices shown to two decimals.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    #region 视频对接
                    DJVideo djvideo = new DJVideo();
                    List<string> lstContent = new List<string>();
                    string line1 = djvideo.PaddingRight(item.item_name, 40);
                    string line2 = djvideo.PaddingRight(item.item_subno, 18) + djvideo.PaddingRight(paen.item_qty.ToStringEx(), 6) + djvideo.PaddingRight(paen.sale_prc.ToString("F2"), 8) + djvideo.PaddingRight(paen.sale_amt.ToString("F2"), 8);
                    lstContent.Add(line1);
                    lstContent.Add(line2);
                    djvideo.SendVideoMsg(((int)LogType.门店POS).ToStringEx(), lstContent);
                    #endregion
                }
                #region 扫描语音播报
                if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                {
                    // Voice feedback is given only for items without a positive master_id.
                    if (paen.itemInfo.master_id > 0)
                    {
                    }
                    else
                    {
                        // The configured template is used, with $itemName$ and $itemPrc$ replaced;
                        // an empty template or a failed replacement falls back to the default
                        // text.
                        string voice = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                        if (voice == "") voice = "查询成功";
                        var msg2 = "查询成功";
                        try
                        {
                            msg2 = voice.Replace("$itemName$", item.item_name).Replace("$itemPrc$", paen.sale_prc.ToString("F2"));
                        }
                        catch { }
                        DoTTSSpeak(msg2);
                    }

                }
                #endregion
                // Totals are recomputed once the new row and any tier re-pricing are in place.
                StatisTotal(true);
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                // In catering mode, during normal selling, each added item whose flag maps to
                // something other than "0" increases poisonQty by one.
                var poisonFlagByItem = GetPoisonFlag(item.poison_flag);
                if (sellWay == SellWay.sell && SysPara.Trade == PosTrade.餐饮 && poisonFlagByItem != "0")
                    poisonQty += 1;
                // Any visible pay display is hidden once an item is added.
                if (panlPayDisplay.Visible) UIHelper.SetControlVisible(panlPayDisplay, false);
            }
            catch (Exception ex)
            {
                // Errors are logged against this form and not rethrown, so a failure part way
                // through can leave a row half built or not added at all.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {
                // For scanned items flagged "01", item_qty is reset to 1, undoing the weight or
                // negative quantity written into it during this call.
                if (param.scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
                // The trace is saved on every exit, including the early returns from cancelled
                // dialogs and failed checks.
                BizFullLog.Save();
            }
        }
        #endregion
    }
}
