/*
 * Adds one item as a new line card in the sale list. It builds a UserItemNew card, optionally asks
 * for a salesman, and works out the unit price and line amount through the BizPrice and
 * BizPriceNew pricing calls. Scale readings or a price-edit dialog can then replace that amount.
 * After rounding, the card is appended to listUserItem, the detail panel is rebuilt from the whole
 * list, and quantity-tier prices are reapplied to matching lines before totals, the description
 * box, logs and the customer display are refreshed. When a limited-quantity promotion covers only
 * part of the quantity, the method calls itself to add the remainder as a second line, and the
 * finally block restores the item quantity it changed in place.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device; //加入设备
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static; //存贮过程
using MILELOR.Cloud.POS.Pay; //支付
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.Repository;
using MILELOR.Cloud.Service; //Web服务
using MILELOR.Pay; //支付
using MILELOR.Utility; //公共类,DESEnCode,IniReadOrWriter,WordEx,ComPortHelper
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml; //表格

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 商品显示卡
    /// </summary>
    public partial class USaleCard : UserControl
    {
        #region 售卡价格计算
        /// <summary>
        /// Works on the passed item in place: item_qty, sale_prc, big_saleprc and sale_oldPrc may
        /// change during pricing, and the finally block restores only item_qty. It returns without
        /// adding a line when the salesman dialog is refused or cancelled, the price is zero, the
        /// scale or price-edit dialog is cancelled, a scale reading is rejected, or an edited price
        /// is below the lowest price. saleQty feeds tier pricing and is replaced by the sellable
        /// quantity when a limit cuts the line. EditPrice only matters together with reFresh.
        /// </summary>
        private void AddSpecSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null, bool scanshop = false, bool reFresh = false, bool needConWeight = false, decimal? EditPrice = 0, string memo = "", string saleMan = "", bool IsScanAmt = false)
        {
            #region 变量
            // Quantity actually placed on this line: it starts as the item quantity (already
            // negated for ReceiveAccount) and may be cut by a limited promotion, in which case
            // oldQty minus scanQty is passed on to the recursive remainder call.
            decimal scanQty = 0;
            // Set only when a limited promotion cuts the quantity; it triggers the remainder line
            // near the end, and if that point is never reached the finally block uses it to put
            // the quantity back.
            bool addLimitItem = false;
            // Despite the name this holds the item's sale_prc taken before pricing, and it is
            // given as sale_prc to the copies passed to the recursive calls.
            decimal oldSaleQty = 0;
            // Original quantity (after any ReceiveAccount negation) that is written back into item
            // before copies are made for recursion and again in the finally block.
            decimal oldQty = 0;
            #endregion

            // Exceptions are only written to the log and never rethrown, so a caller sees no
            // error, while the finally block still runs its quantity restores.
            try
            {
                #region 初始化变量
                // Starts from the caller's needConWeight and may be turned on after a reading from
                // certain scale models; when true, the new card is added to itemList at the end.
                var isScale = needConWeight;
                // Sum of the quantities already on cards in itemList, handed to the scale form as
                // the earlier weight; zero when the list is null or empty.
                oldkg = itemList == null || itemList.Count == 0 ? 0 : itemList.Sum(t => t.item_qty); //清0
                // A value of "1" doubles both the weighed amount and the weighed quantity in the
                // scale branches below, unless the barcode type read next is "07".
                var douPrice = BizSystem.GetValue(SysIds.eleIsDouPrice, false); //是否翻倍功能 
                var barCodeType = BizSystem.GetValue(SysIds.elebarCodeType, false);    //获取商品条码类型
                // When no scale name is configured, the sentinel set below is what the scale
                // branch tests against, so that branch is skipped.
                var selScale = SysPara.Instance.SelScaleShow.scalgeName; //电子称
                if (string.IsNullOrEmpty(selScale))
                {
                    selScale = "无电子秤_none";
                }
                #endregion

                SalePriceRet priceRet = new SalePriceRet();
                SpecLevelResult specLevelResult = new SpecLevelResult();
                // Line amount; every branch of the pricing if/else below assigns it before it is
                // used.
                decimal amt;
                // A value of "2" or "12" enables the GetPosdecimal rounding step further down;
                // roundvalue "0" stops that step from changing SpecType.
                string value = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string roundvalue = BizSystem.GetValue(SysIds.moneyround, false);
                var isConWeight = SysPara.Instance.SelScaleShow.IsConWeight;
                // The card is built from what CopyEntity returns rather than from item itself,
                // which is why later price changes are written separately to both item and
                // tmpItemVal.
                var tmpItemVal = this.CopyEntity<bi_item>(item);

                if (colorcm != null)
                {
                    var tmpColorcmVal = this.CopyEntity<bi_itemcolorcm>(colorcm);
                    paenEx = new UserItemNew(UserItemNew.Style.ItemShow, tmpItemVal, tmpColorcmVal);
                }
                else
                {
                    paenEx = new UserItemNew(UserItemNew.Style.ItemShow, tmpItemVal, null);// 销售状态
                }

                // This tests the field sellWay, not the selltype parameter. For ReceiveAccount the
                // quantity is forced negative on both item and the card's copy, so 3 becomes -3
                // and -3 stays -3.
                if (sellWay == SellWay.ReceiveAccount) //销售小票，销售退货
                {
                    //如果为预开小票，则数量要变为负数
                    item.item_qty = -Math.Abs(item.item_qty);
                    tmpItemVal.item_qty = -Math.Abs(item.item_qty);
                }
                // These snapshots are taken after the negation, so every later restore and
                // remainder calculation works on the signed quantity.
                scanQty = item.item_qty;
                oldSaleQty = item.sale_prc;
                oldQty = item.item_qty;
                // Hooking AddQty and SubQty lets the card's own plus and minus actions reach this
                // control's handlers.
                paenEx.IsScanAmt = IsScanAmt;
                paenEx.AddQty += AddQty;
                paenEx.SubQty += SubQty;
                var mustInputSalesman = BizSystem.GetValue(SysIds.PosMustInputItemNo, false); //必须输入营业员
                // The salesman dialog only appears when the setting is "1" and the caller passed
                // no salesman; a passed salesman skips the dialog even when one is required.
                if (mustInputSalesman == "1" && string.IsNullOrEmpty(saleMan))   //必须录入营业员货号
                {
                    using (var fm = new FrmSaleMan("", ""))
                    {
                        bool rs = false;
                        //权限判断
                        rs = AuthOper.Authorized(fm.Tag.ToStringEx().ToLower(), "", "");
                        if (!rs)
                        {
                            return;
                        }
                        // The main form gives up TopMost so that the modal salesman dialog can
                        // show above it.
                        Frm.TopMost = false;
                        fm.TopMost = true;
                        // On OK the chosen salesman's name is raised through the SaleMan event
                        // before it is stored on the card; any other result returns without adding
                        // a line.
                        if (fm.ShowDialog() == DialogResult.OK)
                        {
                            paenEx.SaleManName = fm.saleManName;
                            if (SaleMan != null)
                            {
                                SaleMan(paenEx.SaleManName);
                            }
                            paenEx.SaleMan = fm.saleMan;
                            //日志
                            var hwStr = string.Format("商品货号：{0}", item.item_subno);
                            if (SysPara.Trade == PosTrade.ColorCode)
                            {
                                if (colorcm != null)
                                {
                                    hwStr = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                                }
                            }
                            // Logged with operation type 27, the same code sent to the customer
                            // display below.
                            BizLog.AddLog(new pos_log
                                           {
                                               oper_type = (27).ToStringEx(),
                                               oper_txt =
                                                   string.Format("{2}，营业员编号：{0}，姓名：{1}", fm.saleMan, fm.saleManName,
                                                                 hwStr)
                                           });

                            // 日志发送客显
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo video = new DJVideo();
                                string str = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", fm.saleMan, fm.saleManName,
                                                                 hwStr);
                                // The display message is centred within 40 characters before it is
                                // sent.
                                str = video.PaddingCenter(str, 40);
                                List<string> lstStr = new List<string>();
                                lstStr.Add(str);
                                video.SendVideoMsg((27).ToStringEx(), lstStr);
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(saleMan)) //已经录入了营业员
                {
                    paenEx.SaleMan = saleMan;
                }

                //售卡时不处理促销
                if (SellWay.SellCard != selltype)
                {
                    var calcParam = new CalcuParam
                    {
                        sheetNo = sheetNo,
                        item = item,
                        unitType = unitType,
                        viptype_no = vipType,
                        isIntegral = isIntegral,
                        qtyValue = 0,
                        vipInfo = vipInfo,
                        EditPrice = EditPrice,
                        isEighteen = false
                    };

                    // GetSalePriceNew is used only for a refresh with a non-zero EditPrice; every
                    // other call prices through GetSalePrice.
                    if (EditPrice.HasValue && EditPrice != 0 && reFresh)
                    {
                        priceRet = BizPrice.GetSalePriceNew(calcParam);
                    }
                    else
                    {
                        priceRet = BizPrice.GetSalePrice(calcParam);
                    }

                    // A zero price stops the sale, except for items flagged "03", whose price is
                    // entered through the edit form further down.
                    if (priceRet.Price.Value == 0 && item.item_flag != "03")
                    {
                        MessageBoxEx.Show(Frm, "价格未录入,不能销售！", "", false);
                        return;
                    }
                    // A limited promotion (Limit_Type 1 with a positive Limit_Qty) may cover fewer
                    // units than scanned. Example: 5 scanned, GetSpecAny returns 3, so this line
                    // takes 3 and addLimitItem is set; the remaining 2 are added later as a
                    // separate line.
                    if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0 && item.item_flag != "03")  //限量折扣、数量
                    {
                        #region 限量折扣、数量
                        //可售的限量
                        scanQty = GetSpecAny(priceRet, unitType, item, paenEx);
                        if (scanQty != item.item_qty)
                        {
                            addLimitItem = true;
                            item.item_qty = scanQty;
                            saleQty = scanQty;
                        }

                        //录入的价格,小计删除会计价，否则不切换原价
                        decimal sprc_tmp = 0;
                        if (unitType == "A")
                        {
                            sprc_tmp = item.sale_prc;
                        }
                        else if (unitType == "B")
                        {
                            sprc_tmp = item.sale_prc * item.unit_factor;
                        }

                        // When the item carries a sale_oldPrc that differs from both the promotion
                        // price and its current price, and this is not a refresh, that old price
                        // wins; the scale path relies on this by storing the scale price in
                        // sale_oldPrc before re-entering.
                        if (item.sale_oldPrc != 0 && item.sale_oldPrc != priceRet.Price.Value && priceRet.Price.Value != sprc_tmp && sprc_tmp != 0 && !reFresh)
                        {
                            //读秤按原价不参与促销
                            priceRet.Price = item.sale_oldPrc;
                        }
                        #endregion
                    }
                    // Tier pricing applies only to the base unit "A", to items with zk_flag "1",
                    // and only when no limited promotion is active.
                    if (unitType == "A" && item.zk_flag == "1" && !(priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1))
                    {
                        specLevelResult = BizPrice.GetSpecLevelPrice(item);
                        if (specLevelResult != null && specLevelResult.SpecLevels != null)
                        {
                            decimal itemPrce = item.sale_prc;

                            // With a member type and no promotion type, the tier base becomes the
                            // member price returned by pricing instead of the item's sale_prc.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(priceRet.SaleType))
                            {
                                itemPrce = priceRet.Price.Value;
                            }

                            decimal price = BizCommon.GetSpecLevelPrice(specLevelResult.SpecLevels, itemPrce, saleQty, item.sale_prc);
                            // A tier price replaces the current price only when it is lower, and
                            // the line is then marked with SpecCode.MJCX.
                            if (price < priceRet.Price.Value)
                            {
                                priceRet.Price = price;
                                priceRet.SaleType = SpecCode.MJCX;
                            }
                        }
                    }
                    // For itemcs_flag "1" the amount is the price itself, not price times
                    // quantity, so it is negated separately for ReceiveAccount; in the else branch
                    // the quantity is already negative, which makes the product negative too.
                    if (item.itemcs_flag == "1")
                    {
                        amt = (decimal)priceRet.Price;
                        if (sellWay == SellWay.ReceiveAccount)
                        {
                            amt = -Math.Abs(amt);
                        }
                    }
                    else
                    {
                        amt = (decimal)priceRet.Price * item.item_qty;
                    }

                    // The below-cost and lowest-price checks run only when the field sellWay is
                    // not ReceiveAccount.
                    if (sellWay != SellWay.ReceiveAccount)  //销售小票，销售退货，售卡退款
                    {
                        var tmpPrc = amt;
                        // The value handed to LessInPrice is the line amount, except under a
                        // limited promotion or a refresh, where it is the unit price.
                        if ((priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0) || reFresh)
                        {
                            tmpPrc = (decimal)priceRet.Price;
                        }

                        // Earlier warning tags are removed from the remark first so that repeated
                        // pricing of a line does not stack them.
                        paenEx.item_demo = Utils.RemoveString(paenEx.item_demo, new string[] { "低于最低价", "低于进价" }, '|');

                        var checkPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(item);
                        var lessInResult = BizPriceNew.LessInPrice(item, priceRet, checkPrc, tmpPrc);
                        // When LessInPrice changes the price and the question was not accepted,
                        // the message is shown, its remark appended with "|", and the real price
                        // used. The amount is recomputed to two places (4.80 times 3 gives 14.40),
                        // and the promotion type, sheet and rounding amount are cleared so the
                        // line counts as unpromoted.
                        if (!lessInResult.Question && lessInResult.Message.ToStringEx(true) != "" && lessInResult.IsChangedPrc)//询问不通过
                        {
                            MessageBoxEx.Show(this.ParentForm, lessInResult.Message);
                            paenEx.item_demo = paenEx.item_demo.ToStringEx(true) == "" ? lessInResult.Remark : paenEx.item_demo + "|" + lessInResult.Remark;
                            priceRet.Price = lessInResult.RealPrc;
                            tmpPrc = (priceRet.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                            amt = item.itemcs_flag == "1" ? priceRet.Price.Value : tmpPrc;
                            priceRet.SaleType = string.Empty;
                            priceRet.SaleSheet_no = string.Empty;
                            priceRet.roundAmt = 0M;
                        }
                        // A lowest-price correction is applied whenever lessLowPrc reports a
                        // changed price, with no message, and it clears the promotion data in the
                        // same way.
                        var lowInResult = BizPriceNew.lessLowPrc(item, priceRet, checkPrc);
                        if (lowInResult.IsChangedPrc)
                        {
                            paenEx.item_demo = paenEx.item_demo.ToStringEx(true) == "" ? lowInResult.Remark : paenEx.item_demo + "|" + lowInResult.Remark;
                            priceRet.Price = lowInResult.RealPrc;
                            tmpPrc = (priceRet.Price.Value * item.item_qty).ToString("0.00").ToDecimal();
                            amt = item.itemcs_flag == "1" ? priceRet.Price.Value : tmpPrc;
                            priceRet.SaleType = string.Empty;
                            priceRet.SaleSheet_no = string.Empty;
                            priceRet.roundAmt = 0M;
                        }
                    }
                }
                else
                {
                    // Card sales take the item's sale_prc as is, and the amount follows the same
                    // itemcs_flag rule as above.
                    priceRet.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                    {
                        amt = (decimal)priceRet.Price;
                    }
                    else
                    {
                        amt = (decimal)priceRet.Price * item.item_qty;
                    }
                }

                // Promotion rounding amount to two places; the rounding step further down may
                // replace it.
                paenEx.round_amt = (priceRet.roundAmt).ToStringAmtEx(2).ToDecimal();//抹零金额

                paenEx.sale_prc = priceRet.Price.Value; //销售价格

                // Promotion type "40" takes its sheet number from the item's master_id, and every
                // other type takes it from the pricing result.
                if (priceRet.SaleType == "40")
                {
                    paenEx.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    paenEx.SpecSheet = priceRet.SaleSheet_no; //促销单
                }

                paenEx.SpecType = priceRet.SaleType;
                paenEx.is_integral = priceRet.Is_integral ? "1" : "0";
                paenEx.item_qty = item.item_qty;

                if (SysPara.Trade == PosTrade.ColorCode)
                {
                    if (colorcm != null)
                    {
                        paenEx.colorId = colorcm.color_id;
                        paenEx.cmId = colorcm.cm_id;
                        paenEx.colorName = colorcm.color_name;
                        paenEx.cmName = colorcm.cm_name;
                        paenEx.colorcmBar = colorcm.colorcm_bar;
                        paenEx.itemcolorcm = colorcm;
                    }
                }
                // The large unit "B" shows maxunit_no. Its original price is big_saleprc, or
                // sale_prc times unit_factor when that is zero, so 2 with factor 6 gives 12. When
                // BranchNo is not "0000", a successful branch price first overwrites
                // item.big_saleprc in place.
                if (unitType == "B")
                {
                    paenEx.unit = item.maxunit_no;
                    #region 厅店模式+仓库
                    if (SysPara.BranchNo != "0000")   //厅店模式取门店最大包装单位的售价
                    {
                        var salePRet = BizPrice.GetbranchPrice(item, unitType + "S");
                        if (salePRet.bResult)
                        {
                            item.big_saleprc = (decimal)salePRet.Price;
                        }
                    }
                    #endregion
                    paenEx.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                }
                else
                {
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.sale_prc;
                }

                // The scale form opens only for a click (recursive calls pass isClick false), flag
                // "01", a configured scale, unit "A" and itemcs_flag not "1".
                if (isClick && item.item_flag == "01" && selScale != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1") //称重商品则录入
                {
                    using (FrmScaleItem frmScaleItem = new FrmScaleItem(item, (decimal)priceRet.Price, oldkg)) //重量计算窗体
                    {
                    // Any result other than OK returns without adding a line.
                    DialogResult dlgResult = frmScaleItem.ShowDialog();
                    if (dlgResult == DialogResult.OK)
                    {
                        //指定型号的电子秤连续读取
                        if (isConWeight && (selScale == "大华ACS-A" || selScale == "PBX-OS2系列"))
                            isScale = true;

                        Log.WriteDebug("读取后的重量:" + frmScaleItem.deckg);

                        // Branches on the incoming quantity. Between 0 and 1, a reading is
                        // accepted only if it is no more than that quantity or a limited promotion
                        // is active, otherwise no line is added. At 1 or more, any reading is
                        // accepted. At zero or below, amount and weight are stored as negative.
                        if (0 < item.item_qty && item.item_qty < 1)
                        {
                            if (frmScaleItem.deckg <= item.item_qty || (priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1))//读出来的秤的数量<商品的数量
                            {
                                //读秤的时候要考虑正负
                                amt = frmScaleItem.deAmt;
                                paenEx.item_qty = frmScaleItem.deckg;
                                //小于1kg+"双倍称重"处理
                                if (douPrice == "1" && barCodeType != "07")
                                {
                                    BizLog.AddLog(new pos_log()
                                    {
                                        item_id = item.item_id.ToInt32(),
                                        sheet_no = sheetNo,
                                        oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2,
                                        oper_type = (20).ToStringEx()
                                    });
                                    amt = amt * 2;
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
                            amt = frmScaleItem.deAmt;
                            paenEx.item_qty = frmScaleItem.deckg;
                            //大于1kg+"双倍称重"处理
                            if (douPrice == "1" && barCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log()
                                {
                                    item_id = item.item_id.ToInt32(),
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2,
                                    oper_type = (20).ToStringEx()
                                });
                                amt = amt * 2;
                                paenEx.item_qty = paenEx.item_qty * 2;
                            }
                        }
                        else
                        {
                            // Math.Abs followed by negation makes the stored amount and weight
                            // negative whatever sign the scale form returned.
                            amt = -Math.Abs(frmScaleItem.deAmt);
                            paenEx.item_qty = -Math.Abs(frmScaleItem.deckg);
                            if (douPrice == "1" && barCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log()
                                {
                                    item_id = item.item_id.ToInt32(),
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + amt + "金额 翻倍为：" + amt * 2,
                                    oper_type = (20).ToStringEx()
                                });
                                amt = amt * 2;
                                paenEx.item_qty = paenEx.item_qty * 2;
                            }
                        }
                        // When the scale form's price differs from the computed price, the card
                        // takes the form's price, and both prices are logged with operation type
                        // 21.
                        if (priceRet.Price.Value != frmScaleItem.dprice)
                        {
                            paenEx.sale_prc = frmScaleItem.dprice;
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = (21).ToStringEx(),
                                item_id = item.item_id.ToInt32(),
                                sheet_no = sheetNo,
                                oper_txt = "改价为：" + frmScaleItem.dprice + " ，原价：" + priceRet.Price.Value
                            });

                        }
                        // Under a limited promotion the weighed line is not added here. A copy
                        // carrying the weighed quantity, the original sale_prc and the scale price
                        // in sale_oldPrc is priced again through recursion without the dialog, and
                        // this pass returns.
                        if (priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1)
                        {
                            //限量处理
                            item.item_qty = oldQty;
                            bi_item tmpitem = this.CopyEntity<bi_item>(item);
                            tmpitem.haveSpec = false;
                            tmpitem.item_qty = paenEx.item_qty;
                            tmpitem.sale_prc = oldSaleQty;
                            tmpitem.sale_oldPrc = frmScaleItem.dprice;
                            AddSpecSaleItem(tmpitem, unitType, selltype, false, tmpitem.item_qty, colorcm, scanshop, false, isScale, 0, memo, saleMan);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    }

                }
                else if (item.item_flag == "01" && douPrice == "1" && item.itemcs_flag != "1") //双倍称重处理
                {
                    // For flag "01" items that do not open the scale form while doubling is
                    // enabled, the amount is recomputed as price times quantity.
                    amt = (decimal)priceRet.Price * item.item_qty;
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    decimal tmpsale_prc, tmpbig_saleprc, tmporg_prc;
                    if (reFresh)//刷新
                    {
                        // The refresh temporarily prices the item at sale_oldPrc through
                        // GetSalePrice and ChangePrice, then restores sale_prc and big_saleprc on
                        // both item and its card copy.
                        tmpsale_prc = item.sale_prc;
                        tmpbig_saleprc = item.big_saleprc;
                        item.big_saleprc = tmporg_prc = paenEx.org_prc = item.sale_oldPrc;
                        item.sale_prc = paenEx.sale_prc = tmporg_prc;
                        paenEx.sale_prc = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, false, 0, vipInfo).Price.ToDecimal();  //获取价格
                        BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                        amt = (decimal)paenEx.sale_prc * (decimal)item.item_qty;
                        item.sale_prc = tmpsale_prc;
                        tmpItemVal.sale_prc = tmpsale_prc;
                        item.big_saleprc = tmpbig_saleprc;
                        tmpItemVal.big_saleprc = tmpbig_saleprc;
                    }
                    else//修改
                    {
                        FrmItemEdit tem_FrmMessage = new FrmItemEdit(OperType.Price, item, unitType);
                        // The edit form is placed right of this control, centred in the width left
                        // on Frm. With Location (10,100), Width 400, Height 600 and Frm width
                        // 1920, X is 416 plus 1498/2, giving 1165, and Y is 100 plus 350 minus
                        // half the form's height.
                        int _LocationX = Location.X + Width + 6;
                        int _LeftWidth = Frm.Width - _LocationX - 6;
                        int _LocationY = Location.Y;
                        int _LeftHeight = _LocationY + Height;
                        tem_FrmMessage.Location = new Point(_LocationX + _LeftWidth / 2, (_LocationY + _LeftHeight / 2 - tem_FrmMessage.Height / 2));
                        tem_FrmMessage.StartPosition = FormStartPosition.Manual;
                        if (tem_FrmMessage.ShowDialog() == DialogResult.Yes)
                        {
                            decimal result = tem_FrmMessage.Result;
                            decimal lowPrc = 0;
                            if (unitType == "A") lowPrc = item.lowsale_prc;
                            else if (unitType == "B") lowPrc = item.lowsale_prc * item.unit_factor;
                            // A price below the lowest price (scaled by unit_factor for "B") is
                            // refused unless the lowest price is 0. With 1.50 and factor 10 the
                            // limit is 15, so 12 is refused.
                            if (result < lowPrc && lowPrc > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                return;
                            }
                            paenEx.org_prc = result;

                            // The card's stored prices are saved so that item and its copy can be
                            // put back after pricing at the entered value; only sale_oldPrc keeps
                            // the entered price, which a later refresh reuses.
                            var origSalePrc = paenEx.itemInfo.sale_prc;
                            var origBigSalePrc = paenEx.itemInfo.big_saleprc;

                            item.big_saleprc = tmporg_prc = paenEx.org_prc;
                            item.sale_prc = paenEx.sale_prc = tmporg_prc;
                            paenEx.sale_prc = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, false, 0, vipInfo).Price.ToDecimal();  //获取价格
                            item.sale_prc = origSalePrc;
                            tmpItemVal.sale_prc = origSalePrc;
                            item.big_saleprc = origBigSalePrc;
                            tmpItemVal.big_saleprc = origBigSalePrc;

                            item.sale_oldPrc = result; //原价格录入
                            tmpItemVal.sale_oldPrc = result;
                            // This branch multiplies by the card's quantity, while the refresh
                            // branch uses item.item_qty.
                            amt = (decimal)paenEx.sale_prc * (decimal)paenEx.item_qty;
                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc);//修改阶梯会价
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                //自定义条码整数金额按扫描规则处理
                if (item.isEighteen)
                {
                    // For isEighteen items an empty rule counts as "0"; rule "1" cuts the amount
                    // to two places with ToDecimalCut, otherwise it is formatted to two places
                    // with ToStringAmtEx.
                    string zdyCardRule = BizSystem.GetValue(SysIds.CZBarAmtRule, false);
                    if (string.IsNullOrEmpty(zdyCardRule)) { zdyCardRule = "0"; }

                    if (zdyCardRule == "1")
                        amt = Utils.ToDecimalCut(amt, 2).ToDecimal();
                    else
                        amt = amt.ToStringAmtEx(2).ToDecimal();
                }
                else
                    amt = amt.ToStringAmtEx(2).ToDecimal();//注意金额

                //四舍五入处理
                if (value == "2" || value == "12")
                {
                    // The difference between the amount and GetPosdecimal's result becomes the
                    // rounding amount. If GetPosdecimal turned 12.37 into 12.30, round_amt would
                    // be 0.07. A promoted line then gets SpecType "20" unless roundvalue is "0".
                    decimal mamt = BizPrice.GetPosdecimal(amt);
                    mamt = mamt.ToStringAmtEx(2).ToDecimal();
                    if (mamt != amt)
                    {
                        paenEx.round_amt = amt - mamt;
                        if (!string.IsNullOrEmpty(priceRet.SaleType) && roundvalue != "0")
                        {
                            paenEx.SpecType = "20";
                        }
                    }
                    amt = mamt;
                }

                paenEx.item_demo = memo;//小计备注
                paenEx.scanWeight = scanshop;//是否是扫描称重标志
                // The final amount stored on the card comes after scale readings, edits and
                // rounding.
                paenEx.sale_amt = amt;//扫描数量金额  
                paenEx.unit_type = unitType;//计量单位

                #region 控件设置
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);//渐变色1
                paenEx.ButtonLostColor = Color.White; ;//渐变色2
                paenEx.BackColor = Color.White;
                // Card height scales with SH at 120 per 1080, using integer division, so SH 768
                // gives 85.
                paenEx.Width = pnlSaleDetail.Width + 2;
                paenEx.Height = SH * 120 / 1080;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                // Every card gets the click handler, but only items with a non-zero id and
                // itemcs_flag not "1" get the double-click handler.
                paenEx.Click += new EventHandler(saleItem_Click);
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }
                listUserItem.Add(paenEx);
                // The panel is emptied and every card is re-added in the loop below, so the new
                // card appears together with all earlier ones.
                pnlSaleDetail.Controls.Clear();//先清楚面板上所有数据，再循环增加商品，按控件逆序

                #endregion

                #region 检查是否单商品数量阶梯
                // The quantity from GetMoreQty for the new card decides whether a quantity-tier
                // price applies; if it does, that price is fetched once and used for all matching
                // cards in the loop.
                var qty = GetMoreQty(paenEx);
                var morePrice = new SalePriceRet();
                var isMore = BizPrice.GetMoreNumPrice(item, unitType, qty);
                if (isMore)
                {
                    morePrice = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, isIntegral, qty, vipInfo);
                }
                #endregion

                // userItem runs from the end of the list, so with 3 cards, i 0 gives list[2] Order
                // 3 and i 2 gives list[0] Order 1. Checked and Visible index the list forward:
                // only the last card is checked. With Height 120, a 500-high panel and 5 cards,
                // list[0] is hidden because 600 is more than 500.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItemNew userItem = listUserItem[(listUserItem.Count - i) - 1];
                    userItem.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        //选中最后添加的一个
                        listUserItem[i].Checked = true;

                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    //判断Page按钮显示
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    //写入数量阶梯
                    if (isMore && userItem.itemInfo.item_id == item.item_id && userItem.unit_type == item.unit_type && sellWay != SellWay.ReceiveAccount && !(priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1))
                    {
                        bool isZeroPrice = userItem.sale_prc == 0 && userItem.sale_amt == 0;
                        bool isZC = userItem.SpecType == "31" || userItem.SpecType == "30";

                        if (userItem.itemInfo != null && !isZC && !isZeroPrice && !userItem.IsChangeTotalPrice)
                        {
                            if (userItem.sale_prc > morePrice.Price.ToDecimal())
                            {
                                userItem.sale_amt = morePrice.Price.ToDecimal() * userItem.item_qty;
                                userItem.sale_prc = morePrice.Price.ToDecimal();

                                userItem.round_amt = morePrice.roundAmt.ToStringAmtEx(2).ToDecimal();//抹零金额

                                userItem.SpecSheet = morePrice.SaleSheet_no;
                                userItem.SpecType = morePrice.SaleType;
                                userItem.is_integral = morePrice.Is_integral ? "1" : "0";

                                userItem.itemInfo.is_integral = morePrice.Is_integral ? "1" : "0";
                            }
                        }
                    }
                    pnlSaleDetail.Controls.Add(userItem); //增加控件
                }
                #region 称重商品连接称重
                // Cards added here are what oldkg sums on the next call.
                if (isScale) itemList.Add(paenEx);
                #endregion
                // The page panel appears only when the combined height of all cards exceeds the
                // panel, overriding whatever the loop set.
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }

                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc); //商品货号,售价  显示在商品描述框里面

                #region 商品扫描记录日志
                BizLog.AddLog(new pos_log()
                {
                    item_id = item.item_id.ToInt32(),
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，条码为：" + item.item_barcode,
                    oper_type = (20).ToStringEx()
                });

                // 日志发送客显
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> lstStr = new List<string>();
                    // The customer display gets two rows: the name padded to 40, then subno 18,
                    // quantity 6, price 8 and amount 8, with price and amount to two decimals.
                    var itemName = video.PaddingRight(item.item_name, 40);//品名
                    var itemNo = video.PaddingRight(item.item_subno, 18);//货号
                    var itemQty = video.PaddingRight(paenEx.item_qty.ToStringEx(), 6);//数量，右补空格6位
                    var salePrc = video.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);//价格，右补空格8位
                    var itemAmt = video.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);//金额，右补空格8位
                    lstStr.Add(itemName);
                    lstStr.Add(itemNo + itemQty + salePrc + itemAmt);

                    video.SendVideoMsg((20).ToStringEx(), lstStr);
                }

                #endregion
                //统计金额
                StatisTotal(true);
                //视频图片显示旁边的商品图片
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                #region 毒麻药品设置
                var item_poison = item.poison_flag;
                // A null, empty or blank poison flag counts as "0"; every added line with a
                // non-zero flag raises poisonQty in Sale mode under medicine trade, including
                // remainder lines from recursion.
                item_poison = string.IsNullOrEmpty(item_poison) ? "0" : item_poison.Trim();
                if (item_poison == "") item_poison = "0";
                if ((sellWay == SellWay.Sale) && SysPara.Trade == PosTrade.Medicince && (item_poison != "0"))
                    poisonQty++;
                #endregion

                #region 弹框显示面板隐藏
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                #endregion

                //限量拆分：超出可售限量的数量另起一行
                if (addLimitItem)
                {
                    // The remainder line gets a copy whose quantity is the original minus the
                    // sellable part, so 5 minus 3 gives 2, with the original sale_prc, a cleared
                    // sale_oldPrc and no dialog. addLimitItem is cleared first so the finally
                    // block does not restore again.
                    Log.WriteDebug(typeof(USaleCard), "开始限量促销拆分。品名:" + item.item_name + ",原数量:" + oldQty + ",拆分数量:" + paenEx.item_qty + ",拆分后单价:" + paenEx.sale_prc + ",拆分后价格:" + paenEx.sale_amt);
                    addLimitItem = false;
                    item.item_qty = oldQty;
                    bi_item tmpitem = this.CopyEntity<bi_item>(item);
                    tmpitem.haveSpec = false;
                    tmpitem.item_qty = oldQty - scanQty;
                    tmpitem.sale_prc = oldSaleQty;
                    tmpitem.sale_oldPrc = 0;
                    AddSpecSaleItem(tmpitem, unitType, selltype, false, tmpitem.item_qty, colorcm, scanshop, reFresh, needConWeight, 0, memo, saleMan);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex);
            }
            finally
            {
                // Reached after an exception or an early return that follows a limit cut; it puts
                // the caller's item back to its original quantity.
                if (addLimitItem) //限量商品的数量、金额计算错误
                {
                    addLimitItem = false;
                    item.item_qty = oldQty;
                }
                // On every exit, including early returns, a scan-weighed flag "01" item is reset
                // to quantity 1, after the restore above.
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
            }
        }
        #endregion
    }
}
