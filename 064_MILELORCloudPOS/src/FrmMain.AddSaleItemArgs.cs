/*
 * Builds one sale line (UserItem) from an item that was scanned or clicked, prices it, and
 * rebuilds the cart panel around it. The flow can first demand a salesperson through a dialog. It
 * then gets a unit price from BizPrice, including promotions, spec levels and below-cost or
 * below-minimum checks, and then the line amount. Separate branches handle weighed items read from
 * the main scale panel or a scale dialog, manually priced items, amount doubling and rounding off.
 * The new line is appended to listUserItem, and every line is re-added to pnlSaleDetail in reverse
 * order. Lines of the same item may be repriced by a quantity-based price. Totals, logs, the video
 * overlay, voice, the item image and a controlled-drug counter are updated, and shared fields
 * oldkg, Predeckg, itemList, paenEx and poisonQty carry state between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        

        /// <summary>
        /// Any dialog cancel or failed check returns early without adding a line, but the finally
        /// block still runs. The item object is mutated along the way: its quantity is negated for
        /// returns, its prices are overwritten and restored, and its quantity is reset in finally.
        /// Return handling tests the field sellWay, while the price-change mode is tested on the
        /// selltype parameter. addNum, when non-zero, replaces item_qty as the multiplier for the
        /// amount.
        /// </summary>
        private void AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null, bool scanshop = false, bool isEighteen = false, decimal addNum = 0, bool isAutoItem = false, string sale_memo = "", bool isAI = false, int scanSource = 0)
        {
            try
            {
                string saleFlag = String.Empty;//积分标记
                string Integral = String.Empty; //促销积分为0
                bool needWeight = false;
                bool isSameWeight = false;
                // oldkg is the total quantity already held in itemList, the lines kept for
                // continuous weighing. The continuous-weighing branch subtracts it from the new
                // scale reading. For example, lines of 0.5 and 0.3 give oldkg 0.8.
                if (itemList == null || itemList.Count == 0) oldkg = 0;
                else oldkg = itemList.Sum(t => t.item_qty);

                // A value of "1" enables amount doubling in the weighed branches below, except
                // when the barcode type is "07".
                String defAmt = BizSystem.GetValue(SysIds.eleIsDouPrice);
                string barCodeType = BizSystem.GetValue(SysIds.elebarCodeType);
                string scaleName = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scaleName))
                {
                    // This sentinel name marks "no scale configured". Later scale branches compare
                    // against it, so it must match those literals exactly.
                    scaleName = "无电子秤_none";
                }

                SalePriceRet priceRet = new SalePriceRet();
                SpecLevelResult specResult = new SpecLevelResult();
                decimal iAmt;
                string dealAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);//金额处理方式
                string moneyround = BizSystem.GetValue(SysIds.moneyround);//是否启用整数促销
                bool isCon = SysPara.Instance.SelScaleShow.IsConWeight; //是否连续称重

                //加入销售列表对象
                UserItem dr = new UserItem(UserItem.Style.UnSelected, item);
                dr.sale_memo = sale_memo;//商品备注
                // This tests the form field sellWay, not the selltype argument. Both the item
                // quantity and addNum become negative so that every amount derived from them is
                // negative too. For example, a quantity of 2 becomes -2.
                if (sellWay == SellWay.ReturnSell)//退货
                {
                    item.item_qty = -System.Math.Abs(item.item_qty);
                    addNum = -System.Math.Abs(addNum);
                }
                
                string posMustInputSmaCode =//是否开启营业员强制录入
                    BizSystem.GetValue(SysIds.PosMustInputItemNo);

                // When enabled, every add must go through the salesperson dialog. The dialog is
                // prefilled from the first control currently in the sale detail panel, if there is
                // one.
                if (posMustInputSmaCode == "1")//开启
                {
                    string saleManCode = string.Empty;
                    string saleManName = string.Empty;
                    if (pnlSaleDetail.Controls.Count > 0)
                    {
                        saleManName = ((UserItem)(pnlSaleDetail.Controls[0])).SaleManName;//上次编号
                        saleManCode = ((UserItem)(pnlSaleDetail.Controls[0])).SaleMan;//上次编号名称
                    }

                    using (FrmSaleMan frsaleman = new FrmSaleMan(saleManName,saleManCode))
                    {
                        bool isAuth = false;
                        // Authorization uses the dialog's Tag in lower case as the permission key.
                        // A refusal aborts the add, after the return negation above has already
                        // been applied to the item.
                        isAuth = AuthOper.Authorized(Utils.ToStringEx(frsaleman.Tag, false).ToLower());

                        if (!isAuth)
                        {
                            return;
                        }

                        ////////改变层级，层级介于完全不显示的窗体和主窗提示之间
                        frsaleman.TopMost = true;
                        // Closing the dialog without OK abandons the whole add, so no line is
                        // created.
                        if (frsaleman.ShowDialog() != DialogResult.OK) //窗体关闭时，无任何操作
                        {
                            return;
                        }
                        else //窗体关闭时，按确认按钮，赋值
                        {
                            // The chosen salesperson is written both to the new line and to the
                            // on-screen label.
                            lblSaleMan.Text = dr.SaleManName = frsaleman.saleManName;
                            dr.SaleMan = frsaleman.saleMan;
                            // The log text identifies the item by its sub number. For the
                            // clothes-and-shoes trade, when a colour-size record was passed in,
                            // its barcode is used instead.
                            string itemSubNo = string.Format("商品货号：{0}", item.item_subno);
                            //服饰行业操作日志显示色码资料 开始
                            if (SysPara.Trade == PosTrade.ClothesShoes)
                            {
                                if (colorcm !=null)
                                {
                                    itemSubNo = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                                }
                            }
                            //服饰行业操作日志显示色码资料 结束

                            //记录销售商品被操作日志
                            BizLog.AddLog(new pos_log
                                              {
                                                  oper_type =
                                                      Utils.ToStringEx(LogType.InputSaleMan),
                                                  oper_txt =
                                                      string.Format(
                                                          "{2}，营业员编号：{0}，姓名：{1}",
                                                          frsaleman.saleMan,
                                                          frsaleman.saleManName, itemSubNo)
                                              });
                            String msgMan = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frsaleman.saleMan,
                                frsaleman.saleManName, itemSubNo);
                            // The same salesperson message is also pushed to the video overlay.
                            SendMsgToVideo(LogType.InputSaleMan, msgMan);
                        }
                    }
                }

                // Every mode except the price-change mode gets its price from BizPrice and runs
                // the below-cost checks. The price-change mode in the else branch uses
                // item.sale_prc unchanged.
                if (SellWay.ChgSell != selltype)//不是换价文员模式需要计算价格
                {
                    CalcuParam item_para = new CalcuParam
                    {
                        sheetNo = sheetNo,
                        item = item,
                        unitType = unitType,
                        viptype_no = vipType,
                        isIntegral = isIntegral,
                        qtyValue = 0,
                        EditPrice = 0,
                        vipInfo = vipInfo,
                        isEighteen = isEighteen
                    };

                    priceRet = BizPrice.GetSalePrice(item_para);//得到商品价格，特价/促销

                    saleFlag = priceRet.Is_integral ? "1" : "0";
                    // A zero price is tolerated for item_flag "03", because that flag is priced by
                    // hand later. For "01", an auto item whose scale panel is shown on the main
                    // form sets needWeight only when the panel reports a stable, positive weight.
                    // A manual "01" item passes only if weight-price editing is allowed and a
                    // scale is configured. Every other zero-price case is blocked with a message.
                    if (priceRet.Price.Value == 0 && item.item_flag != "03")
                    {
                        //如果称类商品价格为0 ,且为连称模式下则开启称重
                        if ((item.item_flag == "01" && priceRet.Price.Value == 0) && isAutoItem &&
                            SysPara.Instance.SelScaleShow.IsShowMain)
                        {
                            Log.WriteDebug(" oldkg：" + oldkg);
                            Log.WriteDebug(" ucpnlWegiht.bstate：" + oldkg + " ucpnlWegiht.lblWeight：" +
                                           ucpnlWegiht.lblWeight.Text.ToDecimal());
                            if (ucpnlWegiht.bstate && ucpnlWegiht.lblWeight.Text.ToDecimal() > 0)
                                needWeight = true;
                            else
                                needWeight = false;
                        }
                        else
                        {
                            if (item.item_flag == "01" && priceRet.Price.Value == 0 &&
                            SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight &&
                            !isAutoItem && (scaleName != "无电子秤_none"))
                            {
                                needWeight = true;
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "价格未录入,不能销售！");
                                return;
                            }
                        }
                    }

                    // For base unit "A" with the discount flag set, a spec-level price is compared
                    // with the current price. The lower one wins, and it takes the spec sheet
                    // number and the MJCX type. For example, a current price of 10 against a spec
                    // price of 9 leaves 9. When a VIP type is set and no promotion type was
                    // returned, the VIP price is the base handed to the level calculation instead
                    // of item.sale_prc.
                    if (unitType == "A" && String.Compare(item.zk_flag, "1") == 0)//商品折扣
                    {
                        //规格取统一档的特价 不取原有的级别
                        specResult = BizPrice.GetSpecLevelPrice(item);
                        if (specResult != null && specResult.SpecLevels != null)
                        {
                            decimal orgPrc = item.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(priceRet.SaleType))
                            {
                                orgPrc = priceRet.Price.Value;
                                saleFlag = priceRet.Is_integral ? "1" : "0";
                            }
                            decimal specPrc = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, orgPrc, saleQty,
                                item.sale_prc);
                            saleFlag = priceRet.Is_integral ? "1" : "0";
                            if (specPrc < priceRet.Price.Value)
                            {
                                priceRet.SaleSheet_no = specResult.sheet_no;
                                priceRet.Price = specPrc;
                                priceRet.SaleType = SpecCode.MJCX;
                            }
                            saleFlag = priceRet.Is_integral ? "1" : "0";
                        }
                    }

                    // For itemcs_flag "1", the amount is price times quantity only when
                    // IsTJDBOnlyShowMain is set; otherwise the price itself is the amount. This
                    // branch applies no two-decimal rounding, and for returns it forces the amount
                    // negative.
                    if (item.itemcs_flag == "1")
                    {
                        if (item.IsTJDBOnlyShowMain)
                        {
                            iAmt = priceRet.Price.Value * item.item_qty;
                        }
                        else
                        {
                            iAmt = priceRet.Price.Value;
                        }
                        if (sellWay == SellWay.ReturnSell)
                        {
                            iAmt = -System.Math.Abs(iAmt); //退货价格为负数
                        }
                    }
                    else
                    {


                        // With no addNum, the amount is price times item_qty; otherwise it is
                        // price times addNum. Formatting with "0.00" rounds to two places, so 2.35
                        // × 1.237 = 2.90695 becomes 2.91.
                        if (addNum == 0)
                        {

                            iAmt = priceRet.Price.Value * item.item_qty;
                            iAmt = Utils.ToDecimal(iAmt.ToString("0.00"));

                        }
                        else
                        {
                            iAmt = priceRet.Price.Value * addNum;
                            iAmt = Utils.ToDecimal(iAmt.ToString("0.00"));

                        }
                    }

                    #region 不允许低于进价、最低价销售

                    // Returns skip both checks. The reference price is computed once and shared by
                    // the below-cost check and the minimum-price check.
                    if (sellWay != SellWay.ReturnSell)
                    {

                        var lessInPriceCheckPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(item);

                        var lessResult = BizPriceNew.LessInPrice(item, priceRet, lessInPriceCheckPrc, iAmt);
                        // When the check silently corrects the price, the user is told and the
                        // remark is appended to the memo with a "|" separator. The amount is then
                        // recomputed from item_qty, not addNum, and the promotion type, sheet and
                        // round amount are cleared, because the line is no longer a promotional
                        // price.
                        if (!lessResult.Question && Utils.ToStringEx(lessResult.Message, true) != "" && lessResult.IsChangedPrc)
                        {
                            MessageBoxEx.Show(this, lessResult.Message);
                            dr.sale_memo = dr.sale_memo.ToStringEx(true) == "" ? lessResult.Remark :  dr.sale_memo + "|" + lessResult.Remark ;//重算
                            priceRet.Price = lessResult.RealPrc;
                            iAmt = Utils.ToDecimal((priceRet.Price.Value * item.item_qty).ToString("0.00"));

                            priceRet.SaleType = string.Empty;//清空促销类型
                            priceRet.SaleSheet_no = string.Empty;//清空促销类型
                            priceRet.roundAmt = 0;

                        }
                        else if (lessResult.Question && Utils.ToStringEx(lessResult.Message, true) != "") // 禁止销售
                        {
                            // When the check is a question, answering No aborts the add. Answering
                            // Yes keeps the price as computed.
                            var dr2 = MessageBoxEx.Show(this, lessResult.Message, MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Question,
                                                      MessageBoxDefaultButton.Button1);
                            if (dr2 == DialogResult.No) { return; }
                        }

                        // The minimum-price check follows the same correction pattern as the
                        // below-cost check. It runs even after the below-cost check has already
                        // replaced the price.
                        var lessLowPrcResult = BizPriceNew.lessLowPrc(item, priceRet, lessInPriceCheckPrc);
                        if (lessLowPrcResult.IsChangedPrc)
                        {
                            MessageBoxEx.Show(this, lessLowPrcResult.Message);

                            dr.sale_memo = dr.sale_memo.ToStringEx(true) == "" ? lessLowPrcResult.Remark : dr.sale_memo + "|" + lessLowPrcResult.Remark;//重算

                            priceRet.Price = lessLowPrcResult.RealPrc;
                            iAmt = Utils.ToDecimal((priceRet.Price.Value * item.item_qty).ToString("0.00"));

                            priceRet.SaleType = string.Empty;//清空促销类型
                            priceRet.SaleSheet_no = string.Empty;//清空促销类型
                            priceRet.roundAmt = 0;
                        }

                    }

                    #endregion
                }
                else
                {
                    // In the price-change mode, the item's own sale price is taken as is, with no
                    // promotions and no below-cost checks.
                    priceRet.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                    {
                        if (item.IsTJDBOnlyShowMain)
                        {
                            iAmt = priceRet.Price.Value * item.item_qty;
                        }
                        else
                        {
                            iAmt = priceRet.Price.Value;
                        }
                    }
                    else
                    {


                        if (addNum == 0)
                        {

                            iAmt = priceRet.Price.Value * item.item_qty;
                            iAmt = Utils.ToDecimal(iAmt.ToString("0.00"));

                        }
                        else
                        {
                            // Only items found through a scale lookup (scanSource 1) with an
                            // addNum use the CZBarAmtRule setting. A rule of "1" truncates to two
                            // decimals and any other value rounds. For example, 12.5 × 0.3333 =
                            // 4.16625 gives 4.16 when truncated and 4.17 when rounded.
                            if (scanSource == 1)//查上秤找商品金额类型的商品特殊处理金额
                            {
                                String czBarAmtRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                                if (string.IsNullOrEmpty(czBarAmtRule))
                                {
                                    czBarAmtRule = "0";
                                }
                                if (czBarAmtRule == "1") // 价格截位
                                {
                                    iAmt = Utils.ToDecimal(Utils.ToDecimalCut(priceRet.Price.Value * addNum, 2));
                                }
                                else
                                {
                                    iAmt = priceRet.Price.Value * addNum;
                                    iAmt = Utils.ToDecimal(iAmt.ToString("0.00"));
                                }

                            }
                            else
                            {
                                iAmt = priceRet.Price.Value * addNum;
                                iAmt = Utils.ToDecimal(iAmt.ToString("0.00"));
                            }
                        }
                    }
                }

                // The price result is copied onto the line. round_amt is formatted to two decimals
                // here and may later be overwritten by the rounding-off section.
                dr.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(priceRet.roundAmt, 2));
                dr.sale_prc = priceRet.Price.Value;
                // For sale type "40", the item's master_id is stored as the spec sheet in place of
                // the sheet number returned by the price lookup.
                if (priceRet.SaleType == "40")
                {
                    dr.SpecSheet = Utils.ToStringEx(item.master_id);
                }
                else
                {
                    dr.SpecSheet = priceRet.SaleSheet_no;
                }
                dr.SpecType = priceRet.SaleType;
                dr.is_integral = priceRet.Is_integral ? "1" : "0";
                dr.item_qty = item.item_qty;

                #region 服饰行业做处理

                if (SysPara.Trade == PosTrade.ClothesShoes)
                {
                    // Items with itemcs_flag "1" take the first colour-size record found for the
                    // item. When none exist, the sale is refused. Other items copy the colour-size
                    // record passed in, if any.
                    if (item.itemcs_flag == "1") //服饰行业
                    {
                        List<bi_itemcolorcm> lstColorCm = bizClothColorCm.GetItemcolorcm(item.item_id);
                        if (lstColorCm?.Count > 0)
                        {
                            bi_itemcolorcm colorCmTmp = lstColorCm.FirstOrDefault();
                            dr.colorId = colorCmTmp.color_id;
                            dr.cmId = colorCmTmp.cm_id;
                            dr.colorName = colorCmTmp.color_name;
                            dr.cmName = colorCmTmp.cm_name;
                            dr.colorcmBar = colorCmTmp.colorcm_bar;
                        }
                        else
                        {
                            MessageBoxEx.Show(this, item.item_name + ":颜色尺码全部停用,不能销售！");
                            return;                        
                        }

                    }
                    else
                    {
                        if (colorcm != null)
                        {
                            dr.colorId = colorcm.color_id;
                            dr.cmId = colorcm.cm_id;
                            dr.colorName = colorcm.color_name;
                            dr.cmName = colorcm.cm_name;
                            dr.colorcmBar = colorcm.colorcm_bar;
                        }
                    }
                } 
                #endregion

                #region 单位
                // Unit "B" uses the large unit. In any branch other than "0000", a branch price is
                // fetched with unit code "BS" and replaces big_saleprc when that lookup succeeds.
                // The original price falls back to sale_prc × unit_factor when big_saleprc is
                // zero; for example, 2.5 × 12 gives 30.
                if (unitType == "B")
                {
                    dr.unit = item.maxunit_no;
                    if (SysPara.BranchNo != "0000")
                    {
                        SalePriceRet priceRetChk = BizPrice.GetbranchPrice(item, unitType + "S"); //带小单位进入
                        if (priceRetChk.bResult)
                            item.big_saleprc = priceRetChk.Price.Value;
                        saleFlag = priceRetChk.Is_integral ? "1" : "0";
                    }
                    dr.org_prc = (item.big_saleprc == 0)
                                    ? item.sale_prc * item.unit_factor
                                    : item.big_saleprc;
                }
                else
                {
                    dr.unit = item.unit_no;
                    dr.org_prc = item.sale_prc;
                }
                #endregion

                // This scale path runs only for clicked "01" items in unit "A", with a scale
                // configured and itemcs_flag not "1". Scanned items and other flags fall to the
                // branches below.
                if (isClick && item.item_flag == "01" && scaleName != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1") //生鲜秤特殊处理
                {
                    // A zero-priced weighed item gets a price entry dialog, and cancelling it
                    // aborts the add. The entered price is then checked against the minimum price,
                    // scaled by unit_factor for unit "B". For example, a minimum of 5 rejects an
                    // entry of 4.
                    if ((needWeight || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight) && item.sale_prc == 0)//需要称重，且或是重量编辑打开，弹出重量录入
                    {

                        FrmItemEdit fre = new FrmItemEdit(OperType.PriceAdd, item, (unitType));
                        UIHelper.SetLocation(fre, pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - fre.Height / 2);
                        fre.StartPosition = FormStartPosition.Manual;

                        decimal val;
                        using (fre)
                        {
                            if (fre.ShowDialog() != DialogResult.Yes)
                            {

                                return;
                            }

                            val = fre.Result;
                        }

                        decimal lowsale_prc = 0;
                        //检查低于最低价的
                        if (unitType == "A") lowsale_prc = item.lowsale_prc;
                        else if (unitType == "B") lowsale_prc = item.lowsale_prc * item.unit_factor;
                        if (val < lowsale_prc && lowsale_prc > 0)
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价");
                            return;
                        }

                        // The entered price is written into the item so that GetSalePrice can
                        // apply promotions to it. The item's sale_prc and big_saleprc are then
                        // restored from the values read off dr.itemInfo before the overwrite.
                        // ChangePrice applies the promotional result to the line.
                        dr.org_prc = val;
                        priceRet.Price = val;
                        var sale_prc = dr.itemInfo.sale_prc;
                        var big_saleprc = dr.itemInfo.big_saleprc;

                        dr.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = dr.org_prc;

                        dr.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(
                                      item,
                                      sheetNo,
                                      unitType, vipType,
                                      false,
                                      0, vipInfo).Price);
                        item.sale_prc = sale_prc;
                        item.big_saleprc = big_saleprc;
                        BizPrice.ChangePrice(dr, dr.sale_prc);
                    }
                    // Without the main-form scale panel, the FrmScaleItem dialog supplies the
                    // weight, amount and price, seeded with oldkg. Continuous weighing with the
                    // two listed scale models marks the line for itemList.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {

                        using (FrmScaleItem _Fm_scaleItem = new FrmScaleItem(item, priceRet.Price.Value, oldkg))
                        {
                        DialogResult dh = _Fm_scaleItem.ShowDialog();
                        if (dh != DialogResult.OK)
                            return;

                        if (isCon && scaleName == "大华ACS-A" || isCon && scaleName == "PBX-OS2系列")
                            isSameWeight = true;
                        Log.WriteDebug("读取后的重量:" + _Fm_scaleItem.deckg);
                        // An item quantity between 0 and 1 acts as a ceiling: a scale reading
                        // above it aborts the add. A quantity of 1 or more accepts the reading.
                        // Zero or negative quantities, such as returns, force both the weight and
                        // the amount negative.
                        if ((0 < item.item_qty) && (item.item_qty < 1))//0公斤到1公斤，以电子秤为主
                        {
                            if (_Fm_scaleItem.deckg <= item.item_qty)
                            {
                                iAmt = _Fm_scaleItem.deAmt;
                                dr.item_qty = _Fm_scaleItem.deckg;
                                // Doubling multiplies both the amount and the quantity by two and
                                // logs the change. For example, 6.40 becomes 12.80.
                                if (defAmt == "1" && barCodeType != "07")
                                {
                                    BizLog.AddLog(new pos_log
                                    {
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = "金额翻倍：由" + iAmt + "金额 翻倍为：" + iAmt * 2,
                                        oper_type = Utils.ToStringEx(LogType.Input),
                                    });
                                    iAmt = iAmt * 2;
                                    dr.item_qty = dr.item_qty * 2;
                                }
                            }
                            else
                            {
                                return;
                            }

                        }
                        else if (item.item_qty >= 1)
                        {
                            iAmt = _Fm_scaleItem.deAmt;
                            dr.item_qty = _Fm_scaleItem.deckg;
                            if (defAmt == "1" && barCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + iAmt + "金额 翻倍为：" + iAmt * 2,
                                    oper_type = Utils.ToStringEx(LogType.Input),
                                });
                                iAmt = iAmt * 2;
                                dr.item_qty = dr.item_qty * 2;
                            }
                        }
                        else
                        {

                            iAmt = -System.Math.Abs(_Fm_scaleItem.deAmt);
                            dr.item_qty = -System.Math.Abs(_Fm_scaleItem.deckg);
                            if (defAmt == "1" && barCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "金额翻倍：由" + iAmt + "金额 翻倍为：" + iAmt * 2,
                                    oper_type = Utils.ToStringEx(LogType.Input),
                                });
                                iAmt = iAmt * 2;
                                dr.item_qty = dr.item_qty * 2;
                            }
                        }
                        // When the dialog's price differs from the computed one, the line takes
                        // the dialog price and a price-change log records both values.
                        if (priceRet.Price.Value != _Fm_scaleItem.dprice)
                        {
                            dr.sale_prc = _Fm_scaleItem.dprice;
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = Utils.ToStringEx(LogType.ChgPrice),
                                item_id = item.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "改价为：" + _Fm_scaleItem.dprice + " ，原价：" + priceRet.Price.Value
                            });
                        }
                        }
                    }
                    else
                    {
                        // With the scale panel on the main form, the price and name are displayed
                        // first. A third scale model is also accepted for continuous weighing
                        // here. The live stable state and weight are then read from the panel.
                        ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(priceRet.Price.Value);
                        ucpnlWegiht.lblName.Text = item.item_name;
                        if (isCon && scaleName == "大华ACS-A" || isCon && scaleName == "PBX-OS2系列" || isCon && scaleName == "PBX-OS2X")
                            isSameWeight = true;
                        bool isScale = ucpnlWegiht.bstate;//获取秤状态
                        decimal deckg = ucpnlWegiht.lblWeight.Text.ToDecimal();//获取重量

                        // An unstable or zero reading may be replaced by a manually entered
                        // weight, if that setting is on. Accepting a manual weight also counts as
                        // a stable scale.
                        if (!isScale || deckg <= 0)//设置了允许手工录入重量，则弹出窗口录入重量
                        {
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)
                            {
                                using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.EditWeight))
                                {
                                    frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmItemEdit.ShowDialog() == DialogResult.Yes)
                                    {
                                        deckg = frmItemEdit.Result;
                                        isScale = true;
                                    }
                                }
                            }
                        }

                        if (!isScale || deckg <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！");
                            return;
                        }

                        ///记录最近三次读取的重量，如果发现重复重量则提示,避免重复操作导致重复重量
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            if (Predeckg == deckg)
                            {
                                List<pos_detail> PosDetails = GetSaleDetail(); //获取当前销售的商品

                                bool exitWeight = false;
                                if (PosDetails?.Count > 0)
                                {
                                    exitWeight = PosDetails.Find(p => p.item_id == item.item_id && p.sub_qty.ToDecimal() == deckg) != null;
                                }
                                else
                                {
                                    exitWeight = false;
                                }

                                if (exitWeight)//重量不变当，还销售当前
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

                        // The reading becomes the item quantity. The amount is rebuilt below from
                        // that quantity and the formatted price, without rounding until the final
                        // two-decimal step.
                        iAmt = 0;
                        item.item_qty = deckg;

                        //同一个商品则合计台称的重量
                        if (isScale && isSameWeight)
                        {
                            // In continuous weighing, only the weight added since the earlier
                            // lines is sold. For example, oldkg 0.8 and a reading of 1.2 give 0.4.
                            // A reading that is not higher than oldkg aborts the add.
                            decimal delKg = deckg - oldkg;  //和原来的相比
                            if (isSameWeight && oldkg > 0)
                            {
                                if (delKg > 0)
                                    item.item_qty = Utils.ToDecimal(BizCommon.FormatWeight(delKg));
                                else
                                    return;
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(deckg, false)))
                            iAmt = item.item_qty * (Utils.ToDecimal(BizCommon.FormatPrice(priceRet.Price.Value)));//根据商品格式化化求商品金额
                        
                        // For returns, the weight and the amount are forced negative here, because
                        // item_qty was overwritten by the scale reading.
                        if (sellWay == SellWay.ReturnSell)
                        {
                            item.item_qty = -System.Math.Abs(item.item_qty); //退货为重量负数
                            iAmt = -System.Math.Abs(iAmt); //退货价格为负数
                        }
                        dr.item_qty = item.item_qty;//销售重量
                        // The same doubling rule applies as in the dialog path: both the amount
                        // and the quantity are multiplied by two and the change is logged.
                        if (defAmt == "1" && barCodeType != "07")
                        {
                            BizLog.AddLog(new pos_log
                            {
                                item_id = item.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "金额翻倍：由" + iAmt + "金额 翻倍为：" + iAmt * 2,
                                oper_type = Utils.ToStringEx(LogType.Input),
                            });
                            iAmt = iAmt * 2;
                            dr.item_qty = dr.item_qty * 2;
                        }
                    }
                }
                else if ((item.item_flag == "01" && defAmt == "1") && item.itemcs_flag != "1") //计重类商品设置了金额翻倍
                {
                    if (addNum == 0)
                    {

                        iAmt = priceRet.Price.Value * item.item_qty;
                        iAmt = Utils.ToDecimal(iAmt.ToString("0.00"));

                    }
                    else
                    {
                        iAmt = priceRet.Price.Value * addNum;
                        iAmt = Utils.ToDecimal(iAmt.ToString("0.00"));
                    }
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")//定价销售 需要设定价格
                {
                    FrmItemEdit fre = new FrmItemEdit(OperType.PriceAdd, item, (unitType));
                    fre.Location = new Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - fre.Height / 2);
                    fre.StartPosition = FormStartPosition.Manual;

                    decimal val;
                    using (fre)
                    {
                        if (fre.ShowDialog() != DialogResult.Yes)
                        {

                            return;
                        }

                        val = fre.Result;
                    }

                    decimal minPrice = 0;
                    //检查低于最低价的
                    if (unitType == "A") minPrice = item.lowsale_prc;
                    else if (unitType == "B") minPrice = item.lowsale_prc * item.unit_factor;
                    if (val < minPrice && minPrice > 0)
                    {
                        MessageBoxEx.Show(this, "不能低于最低售价");
                        return;
                    }

                    dr.org_prc = val;
                    var sale_prc = dr.itemInfo.sale_prc;
                    var big_saleprc = dr.itemInfo.big_saleprc;

                    dr.sale_prc = item.sale_prc = item.sale_oldPrc = item.big_saleprc = dr.org_prc;

                    dr.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(
                                  item,
                                  sheetNo,
                                  unitType, vipType,
                                  false,
                                  0, vipInfo).Price);
                    item.sale_prc = sale_prc;
                    item.big_saleprc = big_saleprc;
                    iAmt = dr.sale_prc * dr.item_qty;
                    BizPrice.ChangePrice(dr, dr.sale_prc);
                }

                // Every branch converges here. The amount is normalised to two decimals before
                // rounding off and before it is stored on the line.
                iAmt = Utils.ToDecimal(Utils.ToStringAmtEx(iAmt, 2));

                #region 金额抹零
                // In rounding-off modes "2" and "12", any difference removed by GetPosdecimal is
                // stored in round_amt, replacing the promotion's round amount. For instance, if
                // 12.37 became 12.30, round_amt would be 0.07. When a promotion type exists and
                // moneyround is not "0", the line is retyped "20", so that the rounding joins
                // whole-sale rounding off.
                if (dealAmt == "2" || dealAmt == "12")//金额抹零
                {
                    decimal priceAmt = BizPrice.GetPosdecimal(iAmt);
                    priceAmt = Utils.ToDecimal(Utils.ToStringAmtEx(priceAmt, 2));
                    if (priceAmt != iAmt)//抹零后的金额
                    {

                        dr.round_amt = iAmt - priceAmt;

                        if (!string.IsNullOrEmpty(priceRet.SaleType) && moneyround != "0")
                        {
                            dr.SpecType = "20";//抹零促销类型，抹零金额参与整单促销抹零
                        }
                    }
                    iAmt = priceAmt;
                }

                // For the weigh-code option, the item's sale price is reset from freshly loaded
                // item data. Unit "B" uses big_saleprc, or sale_prc × unit_factor when that is
                // zero. The line's own amounts are already set and are not changed by this.
                if (isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri) //称重单商品原价条码
                {
                    bi_item itemNew = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                    if (itemNew != null)
                    {
                        item.sale_prc = (unitType == "B")
                                     ? ((itemNew.big_saleprc == 0)
                                            ? (itemNew.sale_prc * itemNew.unit_factor)
                                            : itemNew.big_saleprc)
                                     : itemNew.sale_prc;
                    }

                }
                #endregion
                dr.isEighteen = isEighteen;
                dr.scanWeight = scanshop;
                dr.sale_amt = iAmt;
                dr.unit_type = unitType;
                dr.ButtonLostColor = Color.FromArgb(242, 233, 230);
                dr.ButtonGotColor = Color.FromArgb(250, 234, 200);

                dr.Width = pnlSaleDetail.Width;
                dr.Dock = DockStyle.Top;
                dr.BorderType = DockStyle.Bottom;

                // Removing the handler before adding it keeps saleItem_Click attached only once.
                dr.Click -= saleItem_Click;
                dr.Click += saleItem_Click;

                // Double-click editing is attached only to real items that are not itemcs_flag
                // "1". Clothes items with that flag instead open the colour-size detail.
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    dr.DoubleClick += saleItem_DoubleClick;
                }
                if (SysPara.Trade == PosTrade.ClothesShoes && item.itemcs_flag == "1")//服饰行业双击显示色码明细
                {
                    dr.DoubleClick += saleItem_Cloth_DoubleClick;
                }
                // The new line is appended and becomes paenEx. The panel is then emptied so the
                // loop below can re-add every line in display order.
                listUserItem.Add(dr); //加入销售对象

                paenEx = dr;
                pnlSaleDetail.Controls.Clear();

                //得到多重量价格/数量价
                decimal i = GetMoreQty(dr);
                SalePriceRet priceRet1 = new SalePriceRet();
                //销售对象的明细列表
                
                bool bMorePrice = BizPrice.GetMoreNumPrice(item, unitType, i);
                if (bMorePrice)
                {
                    priceRet1 = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, isIntegral, i, vipInfo);
                }
                int panlWidth1 = dr.Height;
                
                #region 添加到销售对象的明细列表
                // The loop walks the list from newest to oldest, so a list index k receives Order
                // k+1 and the first line added is 1. Only the last list entry, the new line, is
                // checked. When the rows no longer fit, the oldest entries are hidden first. For
                // example, 10 rows of 40 in a panel of 300 hide the first three. The pager is set
                // on each pass, and its final state is decided after the loop.
                for (int x = 0; x < listUserItem.Count; x++)
                {
                    UserItem prUserItem = listUserItem[listUserItem.Count - x - 1];
                    prUserItem.Order = listUserItem.Count - x; //倒序排列，1指向第一行
                    if (listUserItem.Count - 1 == x)
                    {
                        listUserItem[x].Checked = true;
                    }
                    else
                    {
                        listUserItem[x].Checked = false;
                    }
                    if ((listUserItem.Count - x) * panlWidth1 > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true, false);
                        UIHelper.SetControlVisible(listUserItem[x], false, false);
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false, false);
                    }
                    if (
                        bMorePrice && prUserItem.itemInfo.item_id == item.item_id && prUserItem.unit_type == unitType
                        && sellWay != SellWay.ReturnSell)
                    {
                        // Repricing skips lines with both a zero price and a zero amount, spec
                        // types "31" and "30", and lines whose total was changed by hand. It only
                        // ever lowers a price: for example, a line at 5 with quantity 3 and a new
                        // price of 4.5 becomes 13.50.
                        bool isBlackChgPrice = prUserItem.sale_prc == 0 && prUserItem.sale_amt == 0; // 是否为改价商品，需要过滤掉
                        bool isSpecTypChgPrice = prUserItem.SpecType == "31" || prUserItem.SpecType == "30";//特殊促销
                        if (prUserItem.itemInfo != null && !isSpecTypChgPrice && !isBlackChgPrice && !prUserItem.IsChangeTotalPrice)
                        {
                            //保留金额最低的价格
                            if (prUserItem.sale_prc > Utils.ToDecimal(priceRet1.Price))
                            {
                                prUserItem.sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(Utils.ToDecimal(priceRet1.Price) * prUserItem.item_qty, 2)); //防止数量变化
                                prUserItem.sale_prc = Utils.ToDecimal(priceRet1.Price); //单价

                                prUserItem.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(priceRet1.roundAmt, 2));
                                prUserItem.SpecSheet = priceRet1.SaleSheet_no; //促销sheetno
                                prUserItem.SpecType = priceRet1.SaleType; //促销类型
                                prUserItem.is_integral = priceRet1.Is_integral ? "1" : "0"; //促销积分为0
                                prUserItem.itemInfo.is_integral = priceRet1.Is_integral ? "1" : "0"; //促销积分为0
                            }
                        }
                    }
                    // Each line's sub number is refreshed before the line is added back to the
                    // panel.
                    ShowCartItemSubNo(prUserItem);
                    UIHelper.AddPanel(pnlSaleDetail, prUserItem);
                } 
                #endregion

                // Only continuous-weighing lines enter itemList, so the next call's oldkg reflects
                // just those lines.
                if (isSameWeight) itemList.Add(dr);
                // This final check decides whether the pager is shown, based on the total height
                // of all rows against the panel height.
                if (listUserItem.Count * panlWidth1 > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true, false);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false, false);
                }

                //商品的基本信息在界面上的展示
                SetItemMsg(dr.itemInfo, dr.unit_type, dr.sale_prc);

                // AI recognition announces the line amount, except for itemcs_flag "1" items.
                if (isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(dr.item_name, dr.sale_amt);
                }
                BizLog.AddLog(new pos_log
                {
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，条码为：" + item.item_barcode,
                    oper_type = Utils.ToStringEx(LogType.Input)
                });

                // The video overlay receives two lines: the name padded to 40, then the sub
                // number, quantity, price and amount padded to 18, 6, 8 and 8.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<String> L1 = new List<string>();
                    String L1_1 = video.PaddingRight(item.item_name, 40);
                    String L1_2 = video.PaddingRight(item.item_subno, 18);
                    String L1_3 = video.PaddingRight(Utils.ToStringEx(dr.item_qty), 6);
                    String L1_4 = video.PaddingRight($"{dr.sale_prc:F2}", 8);
                    String L1_5 = video.PaddingRight($"{dr.sale_amt:F2}", 8);

                    L1.Add(L1_1);
                    L1.Add(L1_2 + L1_3 + L1_4 + L1_5);
                    video.SendVideoMsg(Utils.ToStringEx(LogType.Input), L1);
                }

                if (SysPara.Instance.setupOpSet.IsOpenVoice
                    && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice)
                    && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                {
                    // Voice feedback is skipped for items with a master_id.
                    if (dr.itemInfo.master_id > 0)
                    {
                    }
                    else
                    {
                        string SearchItemSpeak = "查询成功";
                        try
                        {
                            // The configured phrase falls back to the default text when empty. The
                            // $itemName$ and $itemPrc$ placeholders are replaced with the item
                            // name and the two-decimal line price. Any exception is logged, and
                            // the default phrase is spoken instead.
                            string speak = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                            if (speak == "") speak = "查询成功";
                            SearchItemSpeak = speak.Replace("$itemName$", item.item_name).Replace("$itemPrc$", $"{dr.sale_prc:F2}");
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog(GetType(), e);
                        }
                        DoTTSSpeak(SearchItemSpeak);
                    }

                }

                // Sale totals are recalculated after the line and any repricing are in place.
                StatisTotal(true);  //更新商品统计信息

                ShowDisplay.ShowDisplayImg(Utils.ToStringEx(item.item_id)); // 显示商品图片

                string tmpPoisonFlag = GetPoisonFlag(item.poison_flag);

                // In the exchange mode for the western-medicine trade, each item whose controlled
                // flag is not "0" adds one to poisonQty. Bundled items also add one for each
                // flagged component.
                if (sellWay == SellWay.VipExchangeSell && SysPara.Trade == PosTrade.WestMedicine && tmpPoisonFlag != "0")
                    poisonQty++;

                //强制处理捆绑商品的管制药品统计，由于写死需求很容易出错
                if (sellWay == SellWay.VipExchangeSell && SysPara.Trade == PosTrade.WestMedicine && item.IsTJDBOnlyShowMain)
                {
                    List<bi_item> biItemTmp = bizPackDetail.GetPackDetailModels(Utils.ToIntEx(item.item_id));
                    if (biItemTmp?.Count > 0)
                    {
                        foreach (bi_item biItemDetail in biItemTmp)
                        {
                            tmpPoisonFlag = GetPoisonFlag(biItemDetail.poison_flag);

                            if (tmpPoisonFlag != "0")
                                poisonQty++;
                        }
                    }
                }

                // The payment-exception panel is hidden once an item is added.
                if (panlPayDisplay.Visible) UIHelper.SetControlVisible(panlPayDisplay, false, false); //点击左侧商品列表则关闭异常支付界面，及时防止操作卡顿
            }
            catch (Exception ex)
            {
                // Any exception is only logged, with no message shown, so a failed add can leave a
                // partly built line.
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                // The finally block also runs after every early return. Scan-weighed "01" items
                // get their quantity reset to 1, and Spec() is called every time.
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
                Spec();
            }
        }
    }
}
