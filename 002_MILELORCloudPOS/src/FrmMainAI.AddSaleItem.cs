/*
 * Adds one scanned, clicked or scale-read item to the sale list of the sorting-station form. It
 * prices the item from the member or original price and an optional tiered quantity promotion. It
 * then checks that price against the purchase price and the minimum price. Weighed items get their
 * quantity and amount from a scale dialog, the on-screen weight panel or a manual entry, with
 * optional doubling and rounding. The new UserItem is appended to listUserItem, and pnlSaleDetail
 * is rebuilt from that list, with quantity-based prices reapplied to matching lines. Logging,
 * video, voice and totals follow, and the finally block resets scale-scan quantity and saves the
 * full log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Pay;


namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 分拣台 
    /// </summary>
    public partial class FrmMainAI : FrmBase
    {
           #region 初始化销售明细

        /// <summary>
        /// 添加商品至销售区  (扫描）
        /// </summary>
        /// <param name="scanSource"> 扫描来源 传0默认扫描枪扫描  传1代表秤的扫描</param>
        private void AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty,
            bi_itemcolorcm colorcm = null, bool scanshop = false, bool isEighteen = false, decimal addNum = 0,
            bool isAutoItem = false, string sale_memo = "", bool isAI = false, int scanSource = 0)
        {
            // Every early return below still passes through the finally block, so BizFullLog.Save
            // runs even when the user cancels a dialog or a check rejects the item.
            try
            {
                //活动1、使用会员
                //团购2、积分管理
                //会员特价3
                //赠品4
                //拆零商品5
                //套餐6
                #region 日志

                string temp = string.Empty;
                // actionMsg is reused as a scratch string for each full-log entry written in this
                // method, so each entry must be formatted just before its AddLog call.
                string actionMsg = string.Empty;
                actionMsg = string.Format("添加销售商品：{0},货号：{1}", item.item_name, item.item_subno);
                // The first full-log entry is written before any pricing, so its price fields are
                // all zero.
                BizFullLog.AddLog(sheetNo, item, unitType, vipInfo?.viptype_no, "", "", "0", 0, 0, 0,
                    actionMsg);
                #endregion

                // Set only when the price is zero and the scale path may supply one; it later lets
                // FrmItemEdit ask for a price on a clicked weighed item.
                bool IsGetChgPrc = false;//是否获取称上改价
                // When true, weight already on the scale (oldkg) is subtracted from the new
                // reading, and the new line is added to itemList so that the next call subtracts
                // it as well.
                bool isMinusQty = false;//允许倒扣
                // Line amount, built up through the pricing, weighing and rounding steps and
                // finally stored in saleItem.sale_amt.
                decimal saleAmt = 0;
                // oldkg is the total of item_qty over itemList. For example, lines of 0.5 and 0.3
                // give 0.8, so a later reading of 1.2 with isMinusQty yields a new quantity of
                // 0.4.
                if (itemList == null || itemList.Count == 0) oldkg = 0;
                else oldkg = itemList.Sum(t => t.item_qty);//获取之前的重量

                // Both settings are compared as strings: doubling later happens only when the
                // first is "1" and the second is not "07".
                var SalemangetDouble = BizSystem.GetValue(SysIds.eleIsDouPrice, false);//电子秤码翻倍
                var barCodeType = BizSystem.GetValue(SysIds.elebarCodeType, false);//秤码类型
                // The scale name decides whether scale-driven price entry and weighing are offered
                // at all.
                string shopName = SysPara.Instance.SelScaleShow.scalgeName;//获取电子秤
                if (string.IsNullOrEmpty(shopName))
                {
                    // This sentinel text is what later checks compare against to mean that no
                    // scale is configured, so it must match those comparisons exactly.
                    shopName = "无电子秤_none";//默认为无电子秤
                }
                // Both results start as empty objects so that the return-mode branch and later
                // reads never see null.
                SalePriceRet retSalePriceRet = new SalePriceRet();
                SpecLevelResult levelResult = new SpecLevelResult();


                // Only the value "2" triggers the amount rounding step near the end of the method.
                string moneyround = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);//获取价格四舍五入设置
                // A value of "0" stops the rounding step from overriding SpecType on promoted
                // lines.
                string moneyround_speclevel = BizSystem.GetValue(SysIds.moneyround, false);//促销是否四舍五入0不四舍五入1四舍五入

                // Continuous-weight mode turns on isMinusQty, but only for the specific scale
                // models named in the weighing branches.
                var isConWeight = SysPara.Instance.SelScaleShow.IsConWeight;//特殊重量模式
                // saleItem is the row control that ends up in pnlSaleDetail; every price, quantity
                // and display value below is written onto it.
                UserItem saleItem = new UserItem(UserItem.Style.Sale, item);
                saleItem.sale_memo = sale_memo;
                // In net-back mode the quantity and addNum are forced negative, so 2 becomes -2
                // and -2 stays -2. This check reads the form-level sellWay, while the pricing
                // branch below reads the selltype parameter.
                if (sellWay == SellWay.NetBack)
                {
                    item.item_qty = -Math.Abs(item.item_qty);
                    addNum = -Math.Abs(addNum);
                }

                // When this setting is "1", a sales clerk must be chosen before the item is added.
                string MustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                if (MustInputItemNo == "1")
                {
                    string SaleManName = string.Empty;
                    string SaleMan = string.Empty;
                    // The clerk of the first control already in the sale panel is offered as the
                    // default choice.
                    if (pnlSaleDetail.Controls.Count > 0)
                    {
                        SaleManName = ((UserItem)pnlSaleDetail.Controls[0]).SaleManName;
                        SaleMan = ((UserItem)pnlSaleDetail.Controls[0]).SaleMan;
                    }

                    using (FrmSaleMan frm = new FrmSaleMan(SaleManName, SaleMan))
                    {
                        bool isAuth = false;
                        // Authorization uses the dialog's Tag, lowercased, as the permission key.
                        // If it fails, the item is not added.
                        isAuth = AuthOper.Authorized(MILELOR.Utility.Utils.ToStringEx(frm.Tag, false).ToLower(), "", "");
                        if (!isAuth)
                        {
                            return;
                        }
                        // TopMost keeps the clerk dialog above the main form, and cancelling it
                        // aborts the whole add.
                        frm.TopMost = true;
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        // The chosen clerk is shown on the form label and stored on this line
                        // only.
                        lblSaleMan.Text = saleItem.SaleManName = frm.saleManName;
                        saleItem.SaleMan = frm.saleMan;

                        string msg = string.Format("商品货号：{0}", item.item_subno);

                        // In the clothing trade with a colour/size record, the log text names the
                        // colour/size barcode instead of the item number.
                        if (SysPara.Trade == PosTrade.Clothing)
                        {
                            if (colorcm != null)
                            {
                                msg = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                            }
                        }
                        // The clerk choice is written both to the POS log and to the video feed,
                        // with the same identifying text.
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = MILELOR.Utility.Utils.ToStringEx((int) LogType.InputSalesMan, false),
                            oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, msg)
                        });

                        string msgTx = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName,
                           msg);
                        SendMsgToVideo(LogType.InputSalesMan, msgTx);
                    }

                }

                #region 获取促销价格等信息

                // Anything other than SellBack gets full pricing with promotions and checks.
                // SellBack uses the item's own sale_prc in the else branch.
                if (SellWay.SellBack != selltype)
                {
                    //获取当前商品的售价（作为原来的售价），得到会员价或原价
                    retSalePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo,
                        0, isEighteen);
                    // Logs the price returned by GetSalePrice, together with the item's discount
                    // flag.
                    actionMsg = string.Format("销售价：{0},货号：{1},可打折:{2}", item.item_name, item.item_subno,
                        item.zk_flag);
                    temp = retSalePriceRet.Is_integral ? "1" : "0";
                    BizFullLog.AddLog(sheetNo, item, unitType, vipInfo?.viptype_no, retSalePriceRet.SaleType,
                        retSalePriceRet.SaleSheet_no, temp, 0, retSalePriceRet.Price, retSalePriceRet.Price,
                        actionMsg, retSalePriceRet, retSalePriceRet);

                    // A zero price blocks the sale unless the item flag is "03" or one of the two
                    // "01" scale paths below applies.
                    if (retSalePriceRet.Price.Value == 0 && item.item_flag != "03") //称重的价格称重时才可录入
                    {
                        // On the auto-order path with the main-screen weight panel, IsGetChgPrc
                        // becomes true only for a stable reading above zero. This path never
                        // returns, even when the flag stays false.
                        if ((item.item_flag == "01" && retSalePriceRet.Price == 0) && isAutoItem &&
                            SysPara.Instance.SelScaleShow.IsShowMain)
                        {
                            //自动出单自动获取重量
                            Log.WriteDebug(" oldkg：" + oldkg);

                            Log.WriteDebug(" ucpnlWegiht.bstate：" + oldkg + " ucpnlWegiht.lblWeight：" +
                                           ucpnlWegiht.lblWeight.Text.ToDecimal());
                            if (ucpnlWegiht.bstate && ucpnlWegiht.lblWeight.Text.ToDecimal() > 0)
                                IsGetChgPrc = true;
                            else
                            {
                                IsGetChgPrc = false;
                            }
                        }
                        else
                        {
                            // On the manual path, a zero price is allowed only for flag "01" items
                            // when price editing is enabled, the call is not an auto item and a
                            // scale is configured.
                            if (item.item_flag=="01" && (retSalePriceRet.Price == 0
                                && SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight
                                && isAutoItem == false && shopName != "无电子秤_none"))
                            {
                                IsGetChgPrc = true;
                            }
                            else
                            {
                                // Any other zero-priced item, including flags other than "01" and
                                // "03", stops here.
                                MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                                return;

                            }
                        }
                    }

                    //特殊级别促销  
                    if (unitType == "A" && item.zk_flag == "1")
                    {
                        // The tiered promotion applies only to the base unit "A" and to items
                        // whose zk_flag is "1".
                        levelResult = BizPrice.GetSpecLevelPrice(item);
                        if (levelResult != null && levelResult.SpecLevels != null)
                        {
                            // The cap passed to the tier calculation is the normal sale price. A
                            // member whose price carries no promotion type uses the member price
                            // instead.
                            var sellmax = item.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(retSalePriceRet.SaleType))
                            {
                                sellmax = retSalePriceRet.Price.Value; 
                                actionMsg = string.Format("满数促销：{0},货号：{1},会员类型:{2}",
                               item.item_name, item.item_subno, vipType);
                                temp = retSalePriceRet.Is_integral ? "1" : "0";
                                BizFullLog.AddLog(sheetNo, item, unitType, vipInfo?.viptype_no,
                                    retSalePriceRet.SaleType,
                                    retSalePriceRet.SaleSheet_no, temp, 0, item.sale_prc, sellmax,
                                    actionMsg, retSalePriceRet, retSalePriceRet);

                            }
                            //满数阶梯促销
                            decimal specLevelsaleprc = BizCommon.GetSpecLevelPrice(levelResult.SpecLevels,
                                   sellmax, saleQty, item.sale_prc);
                            // Logs the computed tier price alongside the quantity, the sale price
                            // and the current promotion price.
                            actionMsg = string.Format("满数阶梯促销：{0},货号：{1},满数阶梯促销价格:{2},满数数量:{3}，售价{4},促销价格:{5}", item.item_name,
                               item.item_subno, specLevelsaleprc, saleQty, item.sale_prc, retSalePriceRet.Price);
                            temp = retSalePriceRet.Is_integral ? "1" : "0";
                            BizFullLog.AddLog(sheetNo, item, unitType, vipInfo?.viptype_no, retSalePriceRet.SaleType,
                                retSalePriceRet.SaleSheet_no, temp, sellmax, specLevelsaleprc, sellmax, actionMsg,
                                retSalePriceRet, retSalePriceRet);
                            // The tier price replaces the current price only when it is cheaper.
                            // With a member price of 9.50, a tier of 9.00 wins and the line takes
                            // the tier's sheet number and MJCX type; a tier of 10.00 is ignored.
                            if (specLevelsaleprc < retSalePriceRet.Price.Value)
                            {
                                //FixBugNo4381 增加满数阶梯促销单号
                                retSalePriceRet.SaleSheet_no = levelResult.sheet_no;
                                retSalePriceRet.Price = specLevelsaleprc;
                                retSalePriceRet.SaleType = SpecCode.MJCX;
                            }
                            // Logs the price that was finally chosen after the tier comparison.
                            actionMsg = string.Format("满数促销：{0},货号：{1}", item.item_name, item.item_subno);
                            temp = retSalePriceRet.Is_integral ? "1" : "0";
                            BizFullLog.AddLog(sheetNo, item, unitType, vipInfo?.viptype_no,
                                retSalePriceRet.SaleType,
                                retSalePriceRet.SaleSheet_no, temp, 0, specLevelsaleprc,
                                retSalePriceRet.Price, actionMsg, retSalePriceRet, retSalePriceRet);
                        }
                    }
                    {
                        // This block always runs. When itemcs_flag is "1" the amount is the unit
                        // price alone, whatever the quantity.
                        if (item.itemcs_flag == "1")
                        {
                            saleAmt = retSalePriceRet.Price.Value;
                            if (sellWay == SellWay.NetBack)
                            {
                                // In net-back mode this unit-price amount is forced negative.
                                saleAmt = -Math.Abs(saleAmt);
                            }
                        }
                        else
                        {
                            // Otherwise the amount is price times item_qty, or times addNum when
                            // addNum is nonzero, kept to two decimals. For example, 3.99 × 1.237 =
                            // 4.93563 gives 4.94.
                            if (addNum == 0)
                            {
                                saleAmt =
                                    MILELOR.Utility.Utils.ToDecimal(
                                        (retSalePriceRet.Price.Value * item.item_qty).ToString("0.00"));
                            }
                            else
                            {
                                saleAmt =
                                    MILELOR.Utility.Utils.ToDecimal(
                                        (retSalePriceRet.Price.Value * addNum).ToString("0.00"));
                            }
                        }
                    }
                    // The purchase-price and minimum-price checks are skipped in net-back mode and
                    // for itemcs_flag "1" items.
                    if ((sellWay != SellWay.NetBack && item.itemcs_flag != "1"))
                    {
                        {
                            #region  判断售价是否小于进价的检查
                            decimal? dPInPrice = item.unit_type == "B" ? item.big_inprc : item.in_prc;
                            // The purchase price passed in is big_inprc when the item's unit_type
                            // is "B" and in_prc otherwise.
                            var priceResult = BizPrice.SalePriceLessInPrice(item.item_id,
                                item.unit_type == "B" ? item.big_inprc : item.in_prc,
                                unitType, retSalePriceRet, saleAmt);
                            // A failed check reverts to the original price, but only for flag "00"
                            // items. Other flags keep the promotion price without any prompt.
                            if (!priceResult.bResult && item.item_flag == "00")
                            {
                                //优惠价格不能低于进价
                                MessageBoxEx.Show(this, priceResult.errMsg + ",系统自动转原价销售", "", false);
                                decimal dsaleprc = 0;
                                decimal dtprc = (item.unit_type == "B" ? item.big_inprc : item.in_prc);
                                // The original price follows saleItem's unit_type: the base price
                                // for "A" and the big-unit price for "B".
                                if (saleItem.unit_type == "A")
                                {
                                    dsaleprc = item.sale_prc;
                                }
                                else if (saleItem.unit_type == "B")
                                {
                                    //若大单位的零售价为0,则按换算系数再次计算出大单位的零售价
                                    if (item.big_saleprc == 0)
                                    {
                                        // A zero big-unit price falls back to sale_prc ×
                                        // unit_factor, so 2.50 × 12 gives 30.00. A zero factor
                                        // falls back to sale_prc itself.
                                        if (item.unit_factor == 0)
                                        {
                                            dsaleprc = item.sale_prc;
                                        }
                                        else
                                        {
                                            dsaleprc = item.sale_prc * item.unit_factor;
                                        }
                                    }
                                    else
                                    {
                                        dsaleprc = item.big_saleprc;
                                    }
                                }
                                string str2 = string.Format("促销价{0}不能低于进价{1},转原价{2}", retSalePriceRet.Price.Value, dtprc,
                                    dsaleprc);
                                // The reason is appended to the memo, with "|" separating it from
                                // any earlier text.
                                saleItem.sale_memo = MILELOR.Utility.Utils.ToStringEx(saleItem.sale_memo, true) == ""
                                    ? str2
                                    : saleItem.sale_memo + "|" + str2;
                                // The amount is recomputed from item_qty, not addNum. The
                                // promotion type, sheet and round amount are cleared so the line
                                // no longer counts as promoted.
                                retSalePriceRet.Price = dsaleprc;
                                saleAmt = retSalePriceRet.Price.Value * item.item_qty;
                                saleAmt = MILELOR.Utility.Utils.ToDecimal(saleAmt.ToString("0.00"));
                                retSalePriceRet.SaleType = string.Empty;
                                retSalePriceRet.SaleSheet_no = string.Empty;
                                retSalePriceRet.roundAmt = 0;
                            }
                            else if (!string.IsNullOrEmpty(priceResult.errMsg) && item.item_flag == "00")
                            {
                                // When the check passes but still returns a message, the cashier
                                // chooses Yes to continue or No to abort the add.
                                DialogResult diaResul = MessageBoxEx.Show(this, priceResult.errMsg,
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                                    false);
                                if (diaResul == DialogResult.No)
                                {
                                    return;
                                }
                            }

                            #endregion

                            #region 判断最低售价不能大于促销价

                            // The minimum price and fallback price are derived per unit. If
                            // unitType is neither "A" nor "B", both stay 0 and the minimum check
                            // below never fires.
                            decimal lowsaleprc =
                                0;
                            decimal bigprc =
                                0;
                            if (unitType == "A")
                            {
                                lowsaleprc = item.lowsale_prc;
                                bigprc = item.sale_prc;
                            }
                            else if (unitType == "B")
                            {
                                // The big-unit minimum scales with the factor, so 1.00 × 12 gives
                                // 12.00.
                                lowsaleprc = item.lowsale_prc * item.unit_factor;
                                //若大单位的零售价为0,则按换算系数再次计算出大单位的零售价
                                if (item.big_saleprc == 0)
                                {
                                    if (item.unit_factor == 0)
                                    {
                                        bigprc = item.sale_prc;
                                    }
                                    else
                                    {
                                        bigprc = item.sale_prc * item.unit_factor;
                                    }
                                }
                                else
                                {
                                    bigprc = item.big_saleprc;
                                }
                            }

                            // A price below a positive minimum reverts to the unit's original
                            // price, except for flag "03" items, which get their amount entered
                            // later.
                            if (retSalePriceRet.Price.Value < lowsaleprc && lowsaleprc > 0 &&
                                item.item_flag != "03")
                            {
                                MessageBoxEx.Show(this, "不能低于最低售价，系统自动转原价销售", "", false);
                                // The memo records the rejected price, the minimum and the price
                                // substituted.
                                string pricemsg = string.Format("{0}低于最低价{1},转原价{2}", retSalePriceRet.Price.Value,
                                    lowsaleprc, bigprc);
                                saleItem.sale_memo = MILELOR.Utility.Utils.ToStringEx(saleItem.sale_memo, true) == ""
                                    ? pricemsg
                                    : saleItem.sale_memo + "|" + pricemsg;
                                // The amount is recomputed from item_qty, and the promotion fields
                                // are cleared exactly as in the purchase-price revert.
                                retSalePriceRet.Price = bigprc;
                                saleAmt = retSalePriceRet.Price.Value * item.item_qty;
                                saleAmt = MILELOR.Utility.Utils.ToDecimal(saleAmt.ToString("0.00"));
                                retSalePriceRet.SaleType = string.Empty;
                                retSalePriceRet.SaleSheet_no = string.Empty;
                                retSalePriceRet.roundAmt = 0;
                            }

                            #endregion
                        }
                    }
                }
                else
                {
                    //退区查看需要退区计算价格
                    retSalePriceRet.Price = item.sale_prc;
                    // The return path uses the item's sale_prc with the same amount rules, and
                    // applies no promotion or price checks.
                    if (item.itemcs_flag == "1") saleAmt = retSalePriceRet.Price.Value;
                    else
                    {
                        if (addNum == 0)
                        {
                            saleAmt =
                                MILELOR.Utility.Utils.ToDecimal(
                                    (retSalePriceRet.Price.Value * item.item_qty).ToString("0.00"));
                        }
                        else
                        {
                            saleAmt =
                                MILELOR.Utility.Utils.ToDecimal((retSalePriceRet.Price.Value * addNum).ToString("0.00"));
                        }
                    }
                }
                // The promotion's rounding difference is kept to two decimals. The amount rounding
                // step may later overwrite it.
                saleItem.round_amt =
                    MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(retSalePriceRet.roundAmt, 2));

                // The final unit price is copied onto the line here. The scale dialog path may
                // still replace it with the dialog's price.
                saleItem.sale_prc = retSalePriceRet.Price.Value;

                // For SaleType "40" the line's sheet reference comes from the item's master_id.
                // Otherwise it is the promotion's sheet number.
                if (retSalePriceRet.SaleType == "40") //套餐单号
                {
                    saleItem.SpecSheet = item.master_id.ToStringEx(false);
                }
                else
                {
                    saleItem.SpecSheet = retSalePriceRet.SaleSheet_no;
                }

                saleItem.SpecType = retSalePriceRet.SaleType;
                saleItem.is_integral = retSalePriceRet.Is_integral ? "1" : "0";
                // The quantity is copied from the item here; the weighing branches below overwrite
                // it with the weight.
                saleItem.item_qty = item.item_qty;
                if (SysPara.Trade == PosTrade.Clothing)
                {
                    // Colour and size data are copied onto the line only in the clothing trade and
                    // only when a colour/size record was passed.
                    if (colorcm != null)
                    {
                        saleItem.colorId = colorcm.color_id;
                        saleItem.cmId = colorcm.cm_id;
                        saleItem.colorName = colorcm.color_name;
                        saleItem.cmName = colorcm.cm_name;
                        saleItem.colorcmBar = colorcm.colorcm_bar;
                    }
                }
                #endregion

                //价格明细
                if (unitType == "B")
                {
                    // Big-unit lines show maxunit_no, and their original price comes from the
                    // big-unit price.
                    saleItem.unit = item.maxunit_no;

                    // Outside branch "0000", a successful branch-price lookup overwrites
                    // item.big_saleprc on the passed-in item object itself.
                    if (SysPara.BranchNo != "0000")
                    {
                        SalePriceRet branchPrice = BizPrice.GetbranchPrice(item, unitType + "S");
                        if (branchPrice.bResult) item.big_saleprc = branchPrice.Price.Value;
                        actionMsg = string.Format("大单位获取分店价格：{0},货号：{1}", branchPrice.bResult, item.item_subno);
                        temp = branchPrice.Is_integral ? "1" : "0";
                        BizFullLog.AddLog(sheetNo, item, unitType, vipInfo?.viptype_no, retSalePriceRet.SaleType,
                            retSalePriceRet.SaleSheet_no, temp, 0, item.big_saleprc, item.big_saleprc, actionMsg,
                            retSalePriceRet, branchPrice);
                    }

                    // org_prc is the undiscounted unit price. A zero big-unit price falls back to
                    // sale_prc × unit_factor.
                    saleItem.org_prc = item.big_saleprc == 0
                        ? item.sale_prc * item.unit_factor
                        : item.big_saleprc;
                }
                else
                {
                    saleItem.unit = item.unit_no;
                    // Base-unit lines show unit_no and use the normal sale price as their original
                    // price.
                    saleItem.org_prc = item.sale_prc;
                }

                //条码称重灭了
                if (isClick && item.item_flag == "01" && shopName != "无电子秤_none" && unitType == "A"
                    && item.itemcs_flag != "1")
                {
                    // Inside this click-on-weighed-item branch, a zero sale price opens manual
                    // price entry when IsGetChgPrc was set or price editing is allowed.
                    if ((IsGetChgPrc || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight) && item.sale_prc == 0)
                    {
                        //允许改价
                        FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.UpdateSaleAmount, item, unitType);

                        // The edit dialog is placed at the horizontal centre of pnlItemDetail,
                        // vertically centred on it.
                        frmItemEdit.Location =
                            new Point(
                                pnlItemDetail.Location.X + pnlItemDetail.Width / 2,
                                pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 -
                                frmItemEdit.Height / 2);
                        frmItemEdit.StartPosition = FormStartPosition.Manual;
                        // Cancelling the price entry disposes the dialog and abandons the add.
                        if (frmItemEdit.ShowDialog() != DialogResult.Yes)
                        {
                            frmItemEdit.Dispose();
                            return;
                        }

                        var amount = frmItemEdit.Result;
                        frmItemEdit.Dispose();
                        // The entered price must not be below a positive minimum for the unit, or
                        // the add is rejected.
                        decimal lowsaleprc = 0;
                        if (unitType == "A")
                            lowsaleprc = item.lowsale_prc;
                        else if (unitType == "B")
                            lowsaleprc = item.lowsale_prc * item.unit_factor;
                        if (amount < lowsaleprc && lowsaleprc > 0)
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价", "", false);
                            return;
                        }

                        //reason: 修改金额后原单价萦绕总金额不正确
                        saleItem.org_prc = amount;

                        // The entered amount becomes the working price before member pricing is
                        // applied to it.
                        retSalePriceRet.Price = amount;
                        // The item's prices are saved because the next statement temporarily
                        // overwrites them.
                        var temprcpPrice = saleItem.itemInfo.sale_prc;
                        var tempConwithinitemInfo = saleItem.itemInfo.big_saleprc;

                        // The entered amount is written into the item's price fields so that
                        // GetSalePrice works from it. sale_prc and big_saleprc are restored
                        // afterwards; sale_oldPrc keeps the entered amount.
                        saleItem.sale_prc = item.sale_prc = item.sale_oldPrc =
                            item.big_saleprc = saleItem.org_prc;

                        // The line price becomes whatever GetSalePrice returns for the entered
                        // amount, and retSalePriceRet follows it.
                        saleItem.sale_prc = MILELOR.Utility.Utils.ToDecimal(BizPrice
                            .GetSalePrice(
                                item, unitType, vipType, false, 0, vipInfo, 0).Price);
                        retSalePriceRet.Price = saleItem.sale_prc;
                        item.sale_prc = temprcpPrice;
                        item.big_saleprc = tempConwithinitemInfo;

                        // ChangePrice is applied to the line with the final price.
                        BizPrice.ChangePrice(saleItem, saleItem.sale_prc, false);
                    }

                    // Without the main-screen weight panel, a modal FrmScaleItem reads the weight.
                    // Otherwise the embedded ucpnlWegiht panel supplies it.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain) //默认读称
                    {
                        //弹出读称窗体
                        using (FrmScaleItem dlg = new FrmScaleItem(item, retSalePriceRet.Price.Value, oldkg))
                        {
                        // Closing the scale dialog without OK abandons the add.
                        DialogResult dr = dlg.ShowDialog();
                        if (dr != DialogResult.OK)
                        {
                            return;
                        }

                        // Only these two scale models enable subtraction here; the panel branch
                        // also accepts a third model.
                        if (isConWeight && (shopName == "大华ACS-A" || shopName == "PBX-OS2系列"))
                            isMinusQty = true;
                        Log.WriteDebug("读取后的重量:" + dlg.deckg); //读取重量  库存10  销售量已存在   销售3  自己新增数量  0.1
                        // Items with a quantity between 0 and 1 accept the reading only if it does
                        // not exceed that quantity, and otherwise abort.
                        if (0 < item.item_qty && item.item_qty < 1)
                        {
                            //  item_qty 0.2  读重0.2  1.2 倒过来找，减去已存在的重量  0.3
                            if (dlg.deckg <= item.item_qty) //读到的重量小于退款的重量
                            {
                                // The amount comes from the dialog's deAmt rather than from price
                                // × weight.
                                saleAmt = dlg.deAmt; //取上次称重的金额
                                saleItem.item_qty = dlg.deckg;
                                // Doubling doubles both amount and quantity, so 0.350 kg at 4.20
                                // becomes 0.700 kg at 8.40. The log records the values before
                                // doubling.
                                if (SalemangetDouble == "1" && barCodeType != "07")
                                {
                                    pos_log poslog = new pos_log
                                    {
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" +
                                                   (saleAmt * 2).ToString(),
                                        oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.ScanItem, false),
                                    };
                                    //翻倍原因
                                    BizLog.AddLog(poslog);
                                    saleAmt = saleAmt * 2;
                                    saleItem.item_qty = saleItem.item_qty * 2;

                                }




                            }
                            else
                            {
                                return; //超出退货范围
                            }
                        }
                        else if (item.item_qty >= 1)
                        {
                            //reason:单独处理数量超出1
                            saleAmt = dlg.deAmt; //取上次称重的金额
                            saleItem.item_qty = dlg.deckg;
                            if (SalemangetDouble == "1" && barCodeType != "07")
                            {
                                pos_log poslog = new pos_log
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" +
                                               (saleAmt * 2).ToString(),
                                    oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.ScanItem, false),
                                };
                                //翻倍原因
                                BizLog.AddLog(poslog);
                                saleAmt = saleAmt * 2;
                                saleItem.item_qty = saleItem.item_qty * 2;
                            }
                        }
                        else
                        {
                            // For zero or negative quantities, both the amount and the weight are
                            // forced negative, so a deAmt of 5.00 becomes -5.00.
                            saleAmt = 0 - Math.Abs(dlg.deAmt); //取上次称重的金额
                            saleItem.item_qty = 0 - Math.Abs(dlg.deckg);
                            if (SalemangetDouble == "1" && barCodeType != "07")
                            {
                                pos_log poslog = new pos_log
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" +
                                               (saleAmt * 2).ToString(),
                                    oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.ScanItem, false),
                                };
                                //翻倍原因
                                BizLog.AddLog(poslog);
                                saleAmt = saleAmt * 2;
                                saleItem.item_qty = saleItem.item_qty * 2;

                            }
                        }

                        // If the dialog's price differs, it replaces the line price and is logged
                        // as a price change. saleAmt is not changed because it already came from
                        // deAmt.
                        if (retSalePriceRet.Price.Value != dlg.dprice) //价格不一致，改价
                        {
                            saleItem.sale_prc = dlg.dprice; //重量上改价
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.ChangePrice, false),
                                item_id = item.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "改价为：" + dlg.dprice + " ，原价：" + retSalePriceRet.Price.Value
                            });
                        }
                        }
                    }
                    else
                    {
                        // The panel shows the price and name of the item being weighed.
                        ucpnlWegiht.lblPrice.SetText(BizCommon.FormatPrice(retSalePriceRet.Price.Value));
                        ucpnlWegiht.lblName.SetText(item.item_name);
                        if (isConWeight && (shopName == "大华ACS-A" || shopName == "PBX-OS2系列" || shopName == "PBX-OS2X"))
                            isMinusQty = true; //大华已改为持续称重，所以需要
                        // The panel's stable flag and displayed weight are read once, then may be
                        // replaced by a manual entry.
                        bool bstate = ucpnlWegiht.bstate;
                        decimal deckg = ucpnlWegiht.lblWeight.Text.ToDecimal();
                        Log.WriteDebug("ucpnlWegiht.bstate：" + bstate + " deckg：" + deckg);
                        // An unstable or zero reading opens manual weight entry, but only when
                        // weight editing is allowed.
                        if (!bstate || deckg <= 0)
                        {
                            //允许修改重量
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                            {
                                using (FrmItemEdit frm = new FrmItemEdit(OperType.EditWeigt))
                                {
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog() == DialogResult.Yes)
                                    {
                                        deckg = frm.Result;
                                        bstate = true;
                                    }
                                }
                            }
                        }

                        // If there is still no stable positive weight, the add is rejected.
                        if (!bstate || deckg <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！", "", false);
                            return;
                        }
                        // With the same-weight tip on, a reading equal to the previous one is
                        // rejected only if the sale already has a line for this item whose sub_qty
                        // equals that weight.
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            if (Predeckg == deckg)
                            {
                                List<pos_detail> saleDetailList = GetSaleDetail("");

                                bool isExist = false;
                                if (saleDetailList?.Count > 0)
                                {
                                    isExist = saleDetailList.Find(p => p.item_id == item.item_id && p.sub_qty.ToDecimal() == deckg) != null;
                                }
                                else
                                {
                                    isExist = false;
                                }
                                if (isExist)
                                {
                                    MessageBoxEx.Show(this, "商品[" + item.item_name + "]重量未发生变动,不允许录入(可能重复点击)", "", false);
                                    return;
                                }
                            }
                            else
                            {
                                // Predeckg changes only when the weight differs, so repeated
                                // identical readings keep being compared with it.
                                Predeckg = deckg;
                            }
                        }

                        decimal amount = 0;
                        // The item's own item_qty is overwritten with the weight; the finally
                        // block restores it to 1 for scale scans.
                        item.item_qty = deckg;
                        // With subtraction active and weight already on the scale, only the
                        // difference is sold. A reading of 1.250 with oldkg 0.800 sells 0.450; a
                        // difference of zero or less aborts.
                        decimal oldWeight = deckg - oldkg;
                        if (isMinusQty && oldkg > 0)
                        {
                            if (oldWeight > 0)
                                item.item_qty = BizCommon.FormatWeight(oldWeight).ToDecimal();
                            else
                                return;
                        }

                        // The amount is the quantity times the price as formatted by FormatPrice.
                        if (!string.IsNullOrWhiteSpace(deckg.ToStringEx(false)))
                            amount = item.item_qty * BizCommon.FormatPrice(retSalePriceRet.Price.Value).ToDecimal();
                        saleAmt = amount;
                        // In net-back mode the quantity and amount are forced negative before they
                        // are copied to the line.
                        if (sellWay == SellWay.NetBack)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            saleAmt = -Math.Abs(saleAmt);
                        }
                        saleItem.item_qty = item.item_qty;

                        //电子秤启用检码，必须设置时秤码翻倍 01
                        if (SalemangetDouble == "1" && barCodeType != "07")
                        {
                            // The doubling rule here is the same as in the dialog branch and is
                            // logged before it is applied.
                            pos_log poslog = new pos_log
                            {
                                item_id = item.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString(),
                                oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.ScanItem, false),
                            };
                            //翻倍原因
                            BizLog.AddLog(poslog);
                            saleAmt = saleAmt * 2;
                            saleItem.item_qty = saleItem.item_qty * 2;
                        }
                    }


                }


                else if (item.item_flag == "01" && SalemangetDouble == "1" && item.itemcs_flag != "1")
                {
                    // For a non-clicked "01" item with doubling enabled, the amount is recomputed
                    // from the price; no doubling is applied on this path.
                    if (addNum == 0)
                    {
                        saleAmt = MILELOR.Utility.Utils.ToDecimal((retSalePriceRet.Price.Value * item.item_qty).ToString("0.00"));
                    }
                    else
                    {
                        // For a scale scan (scanSource 1) with CZBarAmtRule "1", price × addNum is
                        // cut to two decimals instead of rounded. For example, 12.80 × 0.357 =
                        // 4.5696 gives 4.56 instead of 4.57.
                        if (scanSource == 1)
                        {
                            //称重条码金额规则，1=截取金额

                            var czBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule, false);
                            if (string.IsNullOrEmpty(czBarAmtRule))
                            {
                                // An empty rule setting is treated as "0", which means rounding.
                                czBarAmtRule = "0";
                            }
                            if (czBarAmtRule == "1")
                            {
                                saleAmt =
                                    MILELOR.Utility.Utils.ToDecimal(
                                        MILELOR.Utility.Utils.ToDecimalCut(retSalePriceRet.Price.Value * addNum, 2));
                            }
                            else
                            {
                                saleAmt =
                                    MILELOR.Utility.Utils.ToDecimal(
                                        (retSalePriceRet.Price.Value * addNum).ToString("0.00"));
                            }
                        }
                        else
                        {
                            saleAmt =
                                MILELOR.Utility.Utils.ToDecimal(
                                    (retSalePriceRet.Price.Value * addNum).ToString("0.00"));
                        }
                           
                    }
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    // A flag "03" item always asks for the amount through FrmItemEdit, positioned
                    // relative to pnlItemLst. Cancelling aborts the add.
                    FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.UpdateSaleAmount, item, unitType);

                    frmItemEdit.Location =
                        new Point(
                            pnlItemLst.Location.X + pnlItemLst.Width / 2,
                            pnlItemLst.Location.Y +
                            pnlItemLst.Height / 2 - frmItemEdit.Height / 2);
                    frmItemEdit.StartPosition = FormStartPosition.Manual;

                    if (frmItemEdit.ShowDialog() != DialogResult.Yes)
                    {
                        frmItemEdit.Dispose();
                        return;
                    }

                    var amount = frmItemEdit.Result;
                    frmItemEdit.Dispose();
                    // The entered amount is checked against the unit's minimum price exactly as in
                    // the clicked-item branch.
                    decimal lowsaleprc = 0;
                    if (unitType == "A")
                        lowsaleprc = item.lowsale_prc;
                    else if (unitType == "B")
                        lowsaleprc = item.lowsale_prc * item.unit_factor;
                    if (amount < lowsaleprc && lowsaleprc > 0)
                    {
                        MessageBoxEx.Show(this, "不能低于最低售价", "", false);
                        return;
                    }

                    //reason: 修改金额后原单价萦绕总金额不正确
                    saleItem.org_prc = amount;

                    // The item's prices are saved, temporarily replaced by the entered amount for
                    // GetSalePrice, then restored; sale_oldPrc keeps the entered amount.
                    var temprcpPrice = saleItem.itemInfo.sale_prc;
                    var tempConwithinitemInfo = saleItem.itemInfo.big_saleprc;

                    saleItem.sale_prc = item.sale_prc = item.sale_oldPrc =
                        item.big_saleprc = saleItem.org_prc;

                    saleItem.sale_prc = MILELOR.Utility.Utils.ToDecimal(BizPrice
                        .GetSalePrice(
                            item, unitType, vipType, false, 0, vipInfo, 0).Price);
                    item.sale_prc = temprcpPrice;
                    item.big_saleprc = tempConwithinitemInfo;
                    // The amount here is the recomputed price times the line quantity set earlier.
                    saleAmt = saleItem.sale_prc * saleItem.item_qty; //saleItem.sale_amt等于item.sale_prc * saleItem.item_qty
                    BizPrice.ChangePrice(saleItem, saleItem.sale_prc, false);
                }


                // All paths converge here, and the amount is normalised to two decimals before
                // rounding.
                saleAmt = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(saleAmt, 2));

                #region 售价四舍五入
                // With moneyround "2", the amount is replaced by GetPosdecimal's result, and any
                // difference is stored as round_amt. If 12.37 came back as 12.30, round_amt would
                // be 0.07.
                if (moneyround == "2")
                {

                    decimal mrnd_prc = BizPrice.GetPosdecimal(saleAmt);
                    mrnd_prc = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(mrnd_prc, 2));
                    if (mrnd_prc != saleAmt)
                    {
                        saleItem.round_amt = saleAmt - mrnd_prc;
                        // A promoted line whose amount was rounded gets SpecType "20", unless the
                        // promotion-rounding setting is "0".
                        if (!string.IsNullOrEmpty(retSalePriceRet.SaleType) && moneyround_speclevel != "0")
                        {
                            saleItem.SpecType = "20";  //系统计算的话售价抹零没有单号 自动生成XXQT
                        }
                    }
                    saleAmt = mrnd_prc;
                }
                #endregion
                //为了做前台订单验收
                if (isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                {
                    // For this order-check mode, the item's sale_prc is reset from fresh item
                    // data. This happens after the line is priced, so it changes only the item
                    // object, not saleItem.
                    var shopitem = bizItemInfo.GetItemInfo(item.item_id.ToStringEx(false));
                    if (shopitem != null)
                    {
                        item.sale_prc = unitType == "B"
                            ? (shopitem.big_saleprc == 0
                                ? shopitem.sale_prc * shopitem.unit_factor
                                : shopitem.big_saleprc)
                            : shopitem.sale_prc;
                    }
                }

                #region 赋值

                // From here the line's display and bookkeeping fields are filled before it joins
                // the list.
                saleItem.isEighteen = isEighteen;
                saleItem.scanWeight = scanshop;
                saleItem.sale_amt = saleAmt;
                saleItem.unit_type = unitType;
                saleItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                saleItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
                saleItem.Width = pnlSaleDetail.Width;
                saleItem.Dock = DockStyle.Top;

                saleItem.BorderType = DockStyle.Bottom;
                // Removing the handler before adding it keeps a single Click subscription if the
                // same control passes through here again.
                saleItem.Click -= saleItem_Click;
                saleItem.Click += saleItem_Click;

                // Double-click editing is wired only for real items (item_id not 0) that do not
                // have itemcs_flag "1".
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    saleItem.DoubleClick += saleItem_DoubleClick;
                }
                // The new line is appended last, so the end of listUserItem is always the newest
                // line. paenEx points to it.
                listUserItem.Add(saleItem);
                //添加排序功能
                paenEx = saleItem;

                #endregion



                // The panel is emptied and then rebuilt in full from listUserItem below.
                pnlSaleDetail.Controls.Clear();

                #region 计算总金额
                // GetMoreQty gives the quantity total used for quantity pricing. When
                // GetMoreNumPrice says the item takes part, ret holds the price for that total.
                decimal sum = GetMoreQty(saleItem);

                SalePriceRet ret = new SalePriceRet();
                var more = BizPrice.GetMoreNumPrice(item, unitType, sum);
                if (more) //商品参与数量价格
                {
                    ret = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, sum, vipInfo, 0);
                }

                // Every row is assumed to have the new line's height when deciding whether paging
                // is needed.
                int saleItemHeight = saleItem.Height;
                //绑定数据

                for (int i = 0; i < listUserItem.Count; i++)
                {
                    // The loop walks from newest to oldest. With 3 lines, i = 0 takes
                    // listUserItem[2] and gives it Order 3.
                    UserItem userItem = listUserItem[listUserItem.Count - i - 1];
                    userItem.Order = listUserItem.Count - i;


                    // The Checked flag is indexed by i, so only the last list element, the newest
                    // line, ends up checked.
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }

                    // When (Count − i) rows would exceed the panel height, the pager is shown and
                    // listUserItem[i] is hidden. With 50-pixel rows, a 200-pixel panel and 6
                    // lines, i = 0 and 1 (300 and 250) hide listUserItem[0] and listUserItem[1].
                    if ((listUserItem.Count - i) * saleItemHeight > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true);

                        ((Control)listUserItem[i]).Visible = false;
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false);
                    }


                    // Earlier lines of the same item and unit get the quantity price. Lines priced
                    // at zero, with SpecType "30" or "31", in net-back mode, or with a changed
                    // total price are skipped.
                    if (more && userItem.itemInfo.item_id == item.item_id && userItem.unit_type == item.unit_type)
                    {
                        bool isSale_prc0 = userItem.sale_prc == 0 && userItem.sale_amt == 0;
                        bool isspeType = (userItem.SpecType == "31") || (userItem.SpecType == "30");

                        //价格都为0时不处理
                        if (userItem.itemInfo != null && sellWay != SellWay.NetBack && !isspeType && !isSale_prc0 && !userItem.IsChangeTotalPrice)
                        {
                            // The quantity price is applied only when it is lower than the line's
                            // current price, so it can never raise a price.
                            if (userItem.sale_prc > ret.Price.ToDecimal())
                            {
                                userItem.sale_amt = (ret.Price.ToDecimal() * userItem.item_qty)
                                    .ToStringAmtEx(2).ToDecimal();
                                userItem.sale_prc = ret.Price.ToDecimal();
                                userItem.round_amt = ret.roundAmt.ToStringAmtEx(2).ToDecimal();
                                userItem.SpecSheet = ret.SaleSheet_no;
                                userItem.SpecType = ret.SaleType;
                                userItem.is_integral = ret.Is_integral ? "1" : "0";
                                userItem.itemInfo.is_integral = ret.Is_integral ? "1" : "0";
                            }
                        }
                    }

                    // Each line's item-number display is refreshed before the line is added back
                    // to the panel.
                    ShowCartItemSubNo(userItem);

                    UIHelper.AddPanel(pnlSaleDetail, userItem);
                }

                // The line joins itemList only when weight subtraction was active, so the next
                // reading deducts it.
                if (isMinusQty)
                    itemList.Add(saleItem);
                #endregion

                // The pager's final visibility depends on the total height of all lines,
                // overriding whatever the loop set last.
                if (listUserItem.Count * saleItemHeight > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false);
                }

                // The item information area shows the new line's item, unit and price.
                SetItemMsg(saleItem.itemInfo, saleItem.unit_type, saleItem.sale_prc);


                // AI mode speaks the line's amount, except for itemcs_flag "1" items.
                if (isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(saleItem.item_name, saleItem.sale_amt);
                }

                //记录商品日志
                BizLog.AddLog(new pos_log
                {
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，条码为：" + item.item_barcode,
                    oper_type = MILELOR.Utility.Utils.ToStringEx((int)LogType.ScanItem, false)
                });

                // The video event sends two lines: the name padded to 40, then the item number,
                // quantity, price and amount padded to 18, 6, 8 and 8.
                if (SysPara.Instance.setupVideoSet.IsVideo) //视频事件输出商品信息
                {
                    var djvideo = new DJVideo();

                    var dx1 = djvideo.PaddingRight(item.item_name, 40);
                    var dx2 = djvideo.PaddingRight(item.item_subno, 18);
                    var dx3 = djvideo.PaddingRight(saleItem.item_qty.ToStringEx(false), 6);
                    var dx4 = djvideo.PaddingRight(saleItem.sale_prc.ToString("F2"), 8);
                    var dx5 = djvideo.PaddingRight(saleItem.sale_amt.ToString("F2"), 8);
                    List<String> msgs = new List<string>();
                    msgs.Add(dx1);
                    msgs.Add(dx2 + dx3 + dx4 + dx5);

                    djvideo.SendVideoMsg(MILELOR.Utility.Utils.ToStringEx((int)LogType.ScanItem, false), msgs);
                }

                // Voice lookup speaks only when voice, a system voice and lookup speaking are all
                // enabled, and never for items with master_id above 0.
                if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                {

                    if (saleItem.itemInfo.master_id > 0)
                    {
                    }
                    else
                    {
                        //改为配置化
                        string speackmsg = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                        // A blank configured phrase falls back to the default text.
                        if (string.IsNullOrEmpty(speackmsg))
                            speackmsg = "查询成功";  //为空时播报   

                        var speakStr = "查询成功";
                        try
                        {
                            // The $itemName$ and $itemPrc$ placeholders are filled in. Any error
                            // in doing so keeps the default phrase.
                            speakStr = speackmsg.Replace("$itemName$", item.item_name).Replace("$itemPrc$", saleItem.sale_prc.ToString("F2"));
                        }
                        catch
                        {

                        }
                        DoTTSSpeak(speakStr);
                    }
                }


                //数据_统计
                StatisTotal(true);


                //修改商品图片
                ShowDisplay.ShowDisplayImg(MILELOR.Utility.Utils.ToStringEx(item.item_id, false));

                //中药
                string isPoison = GetPoisonFlag(item.poison_flag);
                // In the Chinese trade, a normal sale of an item whose poison flag is not "0" adds
                // one to the prescription count.
                if (sellWay == SellWay.SaleSheet && SysPara.Trade == PosTrade.Chinese && isPoison != "0")
                    poisonQty++;//记录处方笺开方数量

                //当扫描监测有商品明细之后，前端支付方式界面必须隐藏
                if (panlPayDisplay.Visible)
                    panlPayDisplay.Visible = false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so whatever changed before the failure
                // stays in place.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {
                // Earlier steps may have written the weight into item.item_qty; for scale scans of
                // "01" items it is put back to 1 on every exit.
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
                // The full log collected during this call is saved on every exit, whether the add
                // succeeded, was cancelled or failed.
                BizFullLog.Save();
            }
        }

        #endregion
    }
}
