/*
 * Adds one sale line to the main form's cart for a scanned or clicked item. It prices the item
 * through BizPrice and applies limited-quantity promotions, level prices, cost and lowest-price
 * checks. Depending on item_flag it may read a weight from a scale dialog or the on-form weight
 * panel, or ask for a price. It then rounds the amount, appends the row to listUserItem, redraws
 * pnlSaleDetail, and logs and refreshes totals. The form fields paenEx, itemList, oldkg, Predeckg
 * and poisonQty carry state between calls. When a limited promotion splits the quantity, or a
 * weighed item needs repricing, the method calls itself with a copy of the item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;
using Color = System.Drawing.Color;
using WindowsInput;
using WindowsInput.Native;
using MILELOR.Cloud.Service;
using ZXing;
using ZXing.Common;
using ZXing.PDF417.Internal;
using Result = MILELOR.Cloud.POS.Model.Result;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// Builds paenEx and adds it as a new cart row. Any failed check or cancelled dialog
        /// returns before the row is added. The item passed in is changed along the way (item_qty,
        /// sale_prc, big_saleprc, sale_oldPrc); some of these changes are undone before returning
        /// and the finally block undoes others. Exceptions are logged and not rethrown.
        /// </summary>
        private void AddSpecSaleItem(bi_item item, AddSaleItemParam param)
        {
            // Quantity that may be sold at the promotion price; if GetSpecAny lowers it, the rest
            // goes into a second row at the end of the method.
            decimal saleQty = 0;
            // Set when a limited promotion cut the quantity. It tells the tail of the method to
            // add the remainder, and tells the finally block to restore item_qty.
            bool isGo = false;
            // Keeps the item's original sale_prc so that recursive copies start from the
            // unpromoted price rather than whatever this call writes.
            decimal spesaleAmt = 0;
            // Quantity as requested (after the return-sign fix); restored onto item before each
            // copy so recursive calls see the original amount.
            decimal oldsaleQty = 0;
            string integral = string.Empty;
            try
            {
                // Local copy so the scale branches can switch on continuous weighing for this call
                // without changing param.
                bool needConWeight = param.needConWeight;
                // oldkg is the total item_qty of rows already in itemList, or zero when there are
                // none. Continuous weighing subtracts it from the scale reading: rows of 0.3 and
                // 0.2 give oldkg 0.5.
                if (itemList == null || itemList.Count == 0)
                {
                    oldkg = 0;
                }
                else
                {
                    oldkg = itemList.Sum(t => t.item_qty); //这里是总数量，可能不是在秤上的重量
                }

                string isDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice);
                string isBarCodeType = BizSystem.GetValue(SysIds.elebarCodeType);
                string PosScalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                // An empty scale name is replaced by this sentinel, and the scale branch further
                // down is skipped when the name equals it.
                if (string.IsNullOrEmpty(PosScalgeName))
                {
                    PosScalgeName = "无电子秤_none";
                }
                SalePriceRet priceInfo = new SalePriceRet();
                SpecLevelResult result = new SpecLevelResult();

                decimal saleAmt;
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyround = BizSystem.GetValue(SysIds.moneyround);
                bool IsConWeight = SysPara.Instance.SelScaleShow.IsConWeight;
                // newitemBaseInfo, built by CopyEntity from item, becomes the row's item info;
                // later price restores update it alongside item.
                bi_item newitemBaseInfo = CopyEntity(item);
                // The colour/size entry, when present, is copied through CopyEntity before being
                // attached to the row.
                if (param.colorcm != null)  //有色码项
                {
                    bi_itemcolorcm newitemcolorcm = CopyEntity(param.colorcm);
                    paenEx = new UserItem(UserItem.Style.BYQTY, newitemBaseInfo, newitemcolorcm);

                }
                else
                {
                    paenEx = new UserItem(UserItem.Style.BYQTY, newitemBaseInfo, null);
                }

                //必须主动判断 商品本身是负数的
                if (sellWay == SellWay.Return)
                {
                    // In return mode the quantity is forced negative whatever sign it came in
                    // with: 2 and -2 both become -2. The row's item info gets the same value.
                    item.item_qty = -Math.Abs(item.item_qty);
                    newitemBaseInfo.item_qty = -Math.Abs(item.item_qty);
                }
                // Snapshot taken after the sign fix, so promotion splits and restores work with
                // the signed quantity.
                saleQty = item.item_qty;
                spesaleAmt = item.sale_prc;
                oldsaleQty = item.item_qty;

                // When the parameter is "1" and no salesperson is set yet, one must be picked
                // before the line is added. The dialog's Tag is checked through AuthOper first; a
                // refusal or a cancelled dialog ends the method with no row.
                string pospaywithSaleMan = BizSystem.GetValue(SysIds.PosMustInputItemNo);//是否必须输入营业员编号
                if (pospaywithSaleMan == "1" && string.IsNullOrEmpty(saleMan))
                {
                    using (FrmSaleMan frm = new FrmSaleMan("", ""))
                    {
                        bool IsAllow = false;
                        IsAllow = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower(), "", "");
                        if (!IsAllow)
                        {
                            return;
                        }
                        frm.TopMost = true;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // One assignment updates both the on-screen label and the row.
                            lblSaleMan.Text = paenEx.SaleManName = frm.saleManName;
                            paenEx.SaleMan = frm.saleMan;
                            // The log text names the item number, or the colour/size barcode in
                            // the ChuanYi trade when one was given.
                            string wlrmc = string.Format("商品货号：{0}", item.item_subno);
                            if (SysPara.Trade == PosTrade.ChuanYi)
                            {
                                if (param.colorcm != null)
                                {
                                    wlrmc = string.Format("商品色码：{0}", param.colorcm.colorcm_bar);
                                }

                            }
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)LogType.营业员).ToStringEx(),
                                oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, wlrmc)
                            });
                            string msg = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, wlrmc);
                            SendMsgToVideo(LogType.营业员, msg);
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // A salesperson already set on the form is stamped onto every new row.
                if (!string.IsNullOrEmpty(saleMan))
                {
                    paenEx.SaleMan = saleMan;
                }
                // Pricing runs for every sell type except Return, which takes the item's own
                // sale_prc in the else branch.
                if (SellWay.Return != param.selltype)
                {
                    CalcuParam paramter = new CalcuParam();
                    paramter.sheetNo = sheetNo;
                    paramter.item = item;
                    paramter.unitType = param.unitType;
                    paramter.viptype_no = vipType;
                    paramter.isIntegral = isIntegral;
                    paramter.qtyValue = 0;
                    paramter.vipInfo = vipInfo;
                    paramter.EditPrice = param.EditPrice;
                    paramter.isEighteen = false;
                    // The alternative lookup is used only when refreshing with an edited price
                    // that is neither null nor zero.
                    if (param.reFresh && param.EditPrice != 0 && param.EditPrice != null)
                    {
                        priceInfo = BizPrice.GetSalePriceNew(paramter);//修改价格重刷
                    }
                    else
                    {
                        priceInfo = BizPrice.GetSalePrice(paramter);
                    }
                    // A zero price blocks the sale except for item_flag "03", whose price is
                    // entered or recalculated later in its own branch.
                    if (priceInfo.Price == 0 && item.item_flag != "03")
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }
                    integral = priceInfo?.Is_integral == true ? "1" : "0";
                    // Limited promotion with a positive limit. GetSpecAny returns how many units
                    // may be sold at the promo price. For example, with 5 requested and 3 allowed,
                    // this row becomes 3 and the remaining 2 are added at the end.
                    if (priceInfo.Limit_Type == 1 && priceInfo.Limit_Qty > 0 && item.item_flag != "03")
                    {
                        saleQty = GetSpecAny(priceInfo, param.unitType, item, paenEx);
                        if (saleQty != item.item_qty)
                        {
                            isGo = true;
                            item.item_qty = saleQty;
                            param.saleQty = saleQty;
                        }
                        // saleprc is the item's list price in the chosen unit: sale_prc for "A",
                        // sale_prc times unit_factor for "B", and 0 for any other unit.
                        decimal saleprc = 0;
                        if (param.unitType == "A")
                        {
                            saleprc = item.sale_prc;
                        }
                        else if (param.unitType == "B")
                        {
                            saleprc = item.sale_prc * item.unit_factor;
                        }
                        // The earlier price carried in sale_oldPrc (set by the scale recursion)
                        // replaces the looked-up price. This happens only when that old price is
                        // non-zero, differs from the looked-up price, the looked-up price differs
                        // from a non-zero list price, and this is not a refresh.
                        if (item.sale_oldPrc != 0 && item.sale_oldPrc != priceInfo.Price && priceInfo.Price != saleprc && saleprc != 0 && !param.reFresh)
                        {
                            priceInfo.Price = item.sale_oldPrc;
                        }
                        integral = priceInfo?.Is_integral == true ? "1" : "0";
                    }

                    //十八码标志   zk_flag
                    if (param.unitType == "A" && item.zk_flag == "1" && !(priceInfo.Limit_Qty > 0 && priceInfo.Limit_Type == 1))
                    {
                        //买十免一
                        result = BizPrice.GetSpecLevelPrice(item);
                        if (result != null && result.SpecLevels != null)
                        {
                            // The comparison base is normally the list price; for a member with no
                            // promotion type already chosen it becomes the member price.
                            decimal mjPrice = item.sale_prc;  //要比较市场价
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(priceInfo.SaleType))
                            {
                                mjPrice = priceInfo.Price.Value;
                            }
                            // The level price replaces the current price only if it is lower, and
                            // the line is then tagged with the MJCX sale type.
                            decimal cxPrice = BizCommon.GetSpecLevelPrice(result.SpecLevels, mjPrice, param.saleQty, item.sale_prc);
                            if (cxPrice < priceInfo.Price)
                            {
                                priceInfo.Price = cxPrice;
                                priceInfo.SaleType = SpecCode.MJCX;
                            }
                        }
                    }

                    integral = priceInfo?.Is_integral == true ? "1" : "0";
                    // For itemcs_flag "1" the amount is the unit price on its own, not multiplied
                    // by quantity, and it is made negative in return mode.
                    if (item.itemcs_flag == "1")//综合码的取零售价，不能乘数量
                    {
                        saleAmt = priceInfo.Price.Value;
                        if (sellWay == SellWay.Return)
                        {
                            saleAmt = -Math.Abs(saleAmt);
                        }
                    }
                    else
                    {
                        saleAmt = priceInfo.Price.Value * item.item_qty;
                    }

                    // Cost and lowest-price checks apply only to normal sales of items that are
                    // not itemcs_flag "1".
                    if (sellWay != SellWay.Return && item.itemcs_flag != "1")
                    {
                        // Under a limited promotion or a refresh, the unit price is checked
                        // against cost rather than the line amount.
                        decimal checkSaleAmt = saleAmt;
                        if ((priceInfo.Limit_Type == 1 && priceInfo.Limit_Qty > 0) || param.reFresh)
                        {
                            checkSaleAmt = priceInfo.Price.Value;
                        }
                        Result orireturn = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, param.unitType, priceInfo, checkSaleAmt);
                        // For item_flag "00", a failed cost check stops the sale. A passed check
                        // that still returns a message asks the cashier, and No stops the sale.
                        if (!orireturn.bResult && item.item_flag == "00")
                        {
                            MessageBoxEx.Show(this, orireturn.errMsg);
                            return;
                        }
                        if (!string.IsNullOrEmpty(orireturn.errMsg) && item.item_flag == "00")
                        {
                            DialogResult dr = MessageBoxEx.Show(this, orireturn.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.No)
                            {
                                return;
                            }
                        }

                        // Lowest price per chosen unit: for "B" it is multiplied by unit_factor,
                        // so lowsale_prc 2.5 with factor 12 gives 30, and a price of 28 is
                        // rejected.
                        decimal saleprc = 0;
                        if (param.unitType == "A")
                            saleprc = item.lowsale_prc;
                        else if (param.unitType == "B")
                            saleprc = item.lowsale_prc * item.unit_factor;

                        // A zero lowest price turns the check off, and item_flag "03" is exempt.
                        if (priceInfo.Price.Value < saleprc && saleprc > 0 && item.item_flag != "03")
                        {
                            MessageBoxEx.Show(this, "不能低于最低售价");
                            return;
                        }
                    }
                }
                else
                {
                    // Return mode skips all price lookups and checks; the amount keeps the
                    // negative sign that item_qty already has.
                    priceInfo.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")//综合码的取零售价，不能乘数量
                    {
                        saleAmt = -Math.Abs(priceInfo.Price.Value);
                    }
                    else
                    {
                        saleAmt = priceInfo.Price.Value * item.item_qty;
                    }
                }


                //四舍五入显示的实际销售价
                paenEx.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(priceInfo.roundAmt));

                // The row starts at the resolved price; the scale and "03" branches below may
                // override it.
                paenEx.sale_prc = priceInfo.Price.Value;
                // For sale type "40" the promotion sheet reference is the item's master_id instead
                // of the sheet number from the price lookup.
                if (priceInfo.SaleType == "40")
                {
                    paenEx.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    paenEx.SpecSheet = priceInfo.SaleSheet_no;
                }
                paenEx.SpecType = priceInfo.SaleType;
                paenEx.is_integral = priceInfo.Is_integral ? "1" : "0";
                paenEx.item_qty = item.item_qty;
                if (SysPara.Trade == PosTrade.ChuanYi)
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
                // Big-unit rows show maxunit_no, and their original price comes from big_saleprc.
                if (param.unitType == "B")
                {
                    paenEx.unit = item.maxunit_no;

                    //非总部配送机构折扣 
                    if (SysPara.BranchNo != "0000")
                    {
                        SalePriceRet ret2 = BizPrice.GetbranchPrice(item, param.unitType + "S");
                        if (ret2.bResult)
                        {
                            item.big_saleprc = ret2.Price.Value; //赋值BS实时价 sale_prc乘换算率
                        }
                    }
                    // With no big-unit price, the original price is built from the unit price:
                    // sale_prc 3 with unit_factor 10 gives 30.
                    if (item.big_saleprc == 0)
                    {
                        paenEx.org_prc = item.sale_prc * item.unit_factor;
                    }
                    else
                    {
                        paenEx.org_prc = item.big_saleprc;
                    }
                }
                else
                {
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.sale_prc;
                }


                // The weighing path runs only for a clicked unit "A" item with item_flag "01",
                // when a scale is configured and the item is not itemcs_flag "1".
                if (param.isClick && item.item_flag == "01" && PosScalgeName != "无电子秤_none" && param.unitType == "A"
                    && item.itemcs_flag != "1")
                {
                    // Without the on-form weight panel, the weight and price come from the
                    // FrmScaleItem dialog; otherwise they are read from ucpnlWegiht below.
                    if (!SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        using (FrmScaleItem frm = new FrmScaleItem(item, priceInfo.Price.Value, oldkg))
                        {
                        DialogResult dr = frm.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            // Continuous weighing is switched on only for the listed scale device
                            // codes when IsConWeight is enabled.
                            if (IsConWeight && (PosScalgeName == WeightDeviceCode.DaHua_ACSA || PosScalgeName == WeightDeviceCode.PBXOS2)) needConWeight = true;
                            Log.WriteDebug("读取后的重量:" + frm.deckg);
                            // For a requested quantity strictly between 0 and 1, the reading is
                            // accepted only if it does not exceed that quantity or a limited
                            // promotion applies; otherwise nothing is added.
                            if (0 < item.item_qty && item.item_qty < 1)
                            {
                                //正常区间(扣重区间或存在区间)
                                if (frm.deckg <= item.item_qty || (priceInfo.Limit_Qty > 0 && priceInfo.Limit_Type == 1))
                                {
                                    saleAmt = frm.deAmt;
                                    paenEx.item_qty = frm.deckg;
                                    // When isDouPrice is "1" and the barcode type is not "07",
                                    // both amount and weight are doubled and the change is logged:
                                    // 0.4 kg at 6.00 becomes 0.8 kg at 12.00.
                                    if (isDouPrice == "1" && isBarCodeType != "07")
                                    {
                                        BizLog.AddLog(new pos_log()
                                        {
                                            item_id = item.item_id,
                                            sheet_no = sheetNo,
                                            oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString(),
                                            oper_type = ((int)LogType.扫描).ToStringEx()
                                        });
                                        saleAmt = saleAmt * 2;
                                        //重量翻倍 
                                        paenEx.item_qty = paenEx.item_qty * 2;
                                    }
                                }
                                else
                                    return;
                            }
                            else if (item.item_qty >= 1)
                            {
                                //商品编码指定重做
                                saleAmt = frm.deAmt;
                                // A requested quantity of 1 or more takes the dialog's weight and
                                // amount as they are.
                                paenEx.item_qty = frm.deckg;
                                if (isDouPrice == "1" && isBarCodeType != "07")
                                {
                                    BizLog.AddLog(new pos_log()
                                    {
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString(),
                                        oper_type = ((int)LogType.扫描).ToStringEx()
                                    });
                                    saleAmt = saleAmt * 2;
                                    //重量翻倍 
                                    paenEx.item_qty = paenEx.item_qty * 2;
                                }
                            }
                            else
                            {
                                // A zero or negative requested quantity keeps the dialog's figures
                                // but forces them negative.
                                saleAmt = -Math.Abs(frm.deAmt);
                                paenEx.item_qty = -Math.Abs(frm.deckg);
                                if (isDouPrice == "1" && isBarCodeType != "07")
                                {
                                    BizLog.AddLog(new pos_log()
                                    {
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString(),
                                        oper_type = ((int)LogType.扫描).ToStringEx()
                                    });
                                    saleAmt = saleAmt * 2;
                                    //重量翻倍 
                                    paenEx.item_qty = paenEx.item_qty * 2;
                                }
                            }

                            // A price changed in the scale dialog replaces the row price and is
                            // logged as a price change.
                            if (priceInfo.Price.Value != frm.dprice)
                            {
                                paenEx.sale_prc = frm.dprice;
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = ((int)LogType.柜组调价).ToStringEx(),
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = "改价为：" + frm.dprice + " ，原价：" + priceInfo.Price.Value,
                                });
                            }

                            //限时促销可能是已刷过重量的,再判断一次
                            if (priceInfo.Limit_Qty > 0 && priceInfo.Limit_Type == 1)
                            {
                                item.item_qty = oldsaleQty;
                                bi_item itemcopy = CopyEntity(item);
                                itemcopy.haveSpec = false;
                                itemcopy.item_qty = paenEx.item_qty;
                                itemcopy.sale_prc = spesaleAmt;
                                itemcopy.sale_oldPrc = frm.dprice; //实时价

                                AddSpecSaleItem(itemcopy, new AddSaleItemParam(param.unitType, param.selltype, false, itemcopy.item_qty, param.colorcm, param.scanshop, false, needConWeight, 0, param.memo, saleMan, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));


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
                        // The on-form panel path shows the formatted price and name, then reads
                        // the panel state and the weight text.
                        ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(priceInfo.Price.Value);  //单价舍去
                        ucpnlWegiht.lblName.Text = item.item_name;
                        // This path also enables continuous weighing for one more device code than
                        // the dialog path does.
                        if (IsConWeight && (PosScalgeName == WeightDeviceCode.DaHua_ACSA || PosScalgeName == WeightDeviceCode.PBXOS2 || PosScalgeName == WeightDeviceCode.PBXOS2X)) needConWeight = true;
                        bool needinput = ucpnlWegiht.bstate;
                        decimal deckg = Utils.ToDecimal(ucpnlWegiht.lblWeight.Text);
                        #region 一直无重量
                        // With no stable reading, a manual weight may be typed in if the setting
                        // allows it; only a Yes result replaces the weight.
                        if (needinput == false || deckg <= 0)   //解决称重成功后有时候弹出输入重量框
                        {
                            if (SysPara.Instance.setupOpSet.IsAllowEditWight_Weight)  //称重失败是否允许手工输入重量
                            {
                                using (FrmItemEdit frm10 = new FrmItemEdit(OperType.Weight, null, ""))
                                {
                                    frm10.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm10.ShowDialog() == DialogResult.Yes)
                                    {
                                        deckg = frm10.Result;
                                        needinput = true;
                                    }
                                }
                            }
                        }

                        // If there is still no positive weight, the cashier is asked to check the
                        // scale and no row is added.
                        if (needinput == false || deckg <= 0)
                        {
                            MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！");
                            return;
                        }
                        #endregion 

                        #region   读秤没动重量唠叨提示    
                        // Guard against double clicks. If the reading equals the previous one and
                        // the cart already has a line for this item with the same sub_qty, the
                        // entry is refused. Predeckg is updated only when the reading changes.
                        if (SysPara.Instance.SelScaleShow.IsSomeWeightTip)
                        {
                            //当前读秤重量是否跟上次一样
                            if (Predeckg == deckg)
                            {

                                List<pos_detail> listDetail = GetSaleDetail("");
                                bool IsCheckclear = false;
                                if (listDetail?.Count > 0)
                                {
                                    IsCheckclear = listDetail.Find(p => p.item_id == item.item_id && Utils.ToDecimal(p.sub_qty) == deckg) != null;
                                }
                                else
                                {
                                    IsCheckclear = false;
                                }
                                if (IsCheckclear)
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
                        #endregion 读秤唠叨提示结束 


                        // The amount is worked out below from the weight and the formatted unit
                        // price.
                        decimal newsaleAmt = 0;
                        item.item_qty = deckg;
                        decimal tempCalWeight = deckg - oldkg;  //减去已有重量 剩下的才是新录入的重量 存于item_qty里面
                        // In continuous weighing only the weight added since the last rows counts.
                        // For example, oldkg 0.5 and a reading of 0.8 give 0.3; a difference of
                        // zero or less adds nothing.
                        if (needConWeight && oldkg > 0)
                        {
                            if (tempCalWeight > 0)
                                item.item_qty = Utils.ToDecimal(BizCommon.FormatWeight(tempCalWeight));
                            else
                                return;
                        }
                        if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(deckg)))
                        {
                            newsaleAmt = item.item_qty * Utils.ToDecimal(BizCommon.FormatPrice(priceInfo.Price.Value));
                        }
                        saleAmt = newsaleAmt;
                        // Return mode makes both weight and amount negative after the amount is
                        // worked out.
                        if (sellWay == SellWay.Return)
                        {
                            item.item_qty = -Math.Abs(item.item_qty);
                            saleAmt = -Math.Abs(saleAmt);
                        }
                        paenEx.item_qty = item.item_qty;
                        // Same doubling rule as the dialog path, applied to the panel reading.
                        if (isDouPrice == "1" && isBarCodeType != "07")
                        {
                            BizLog.AddLog(new pos_log()
                            {
                                item_id = item.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "金额翻倍：由" + saleAmt.ToString() + "金额 翻倍为：" + (saleAmt * 2).ToString(),
                                oper_type = ((int)LogType.扫描).ToStringEx()
                            });
                            saleAmt = saleAmt * 2;
                            //重量翻倍 
                            paenEx.item_qty = paenEx.item_qty * 2;
                        }

                        //限时促销可能是已刷过重量的,再判断一次
                        if (priceInfo.Limit_Qty > 0 && priceInfo.Limit_Type == 1)
                        {
                            // Same limited-promotion re-add as the dialog path, with the panel
                            // weight. Unlike the dialog path, the copy's sale_oldPrc is left
                            // unchanged.
                            item.item_qty = oldsaleQty;
                            bi_item itemcopy = CopyEntity(item);
                            itemcopy.haveSpec = false;
                            itemcopy.item_qty = paenEx.item_qty;
                            itemcopy.sale_prc = spesaleAmt;

                            AddSpecSaleItem(itemcopy, new AddSaleItemParam(param.unitType, param.selltype, false, itemcopy.item_qty, param.colorcm, param.scanshop, false, needConWeight, 0, param.memo, saleMan, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                            return;
                        }


                    }
                }
                else if (item.item_flag == "01" && isDouPrice == "1" && item.itemcs_flag != "1")
                {
                    // item_flag "01" items that did not go through the scale, with doubling on,
                    // get their amount recomputed from the resolved price and quantity.
                    saleAmt = priceInfo.Price.Value * item.item_qty;
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    //液体含服务机台，需要把价格转换
                    if (param.reFresh)
                    {
                        // Refresh for item_flag "03": the item's prices are briefly set to the
                        // stored sale_oldPrc so the price lookup runs from that value. Afterwards
                        // the saved prices are put back on both item and the row's item info.
                        decimal saleprc = item.sale_prc;
                        decimal big_saleprc = item.big_saleprc;

                        paenEx.sale_prc = item.big_saleprc = paenEx.org_prc = item.sale_oldPrc;

                        item.sale_prc = item.big_saleprc = paenEx.org_prc = item.sale_oldPrc;
                        paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0, false).Price);


                        // The recalculated price is pushed onto the row through ChangePrice before
                        // the amount is taken from it.
                        BizPrice.ChangePrice(paenEx, paenEx.sale_prc, false);


                        saleAmt = paenEx.sale_prc * item.item_qty;

                        item.sale_prc = saleprc;
                        newitemBaseInfo.sale_prc = saleprc;
                        item.big_saleprc = big_saleprc;
                        newitemBaseInfo.big_saleprc = big_saleprc;
                    }
                    else
                    {
                        // Without a refresh, a dialog asks for the price. The value it returns
                        // becomes the row's original price, and a cancel adds nothing.
                        using (FrmItemEdit frmItemEdit3 = new FrmItemEdit(OperType.Quantity, item, param.unitType))
                        {
                        frmItemEdit3.Location = new Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - frmItemEdit3.Height / 2);
                        frmItemEdit3.StartPosition = FormStartPosition.Manual;
                        if (frmItemEdit3.ShowDialog() == DialogResult.Yes)
                        {
                            decimal newPrice = frmItemEdit3.Result;
                            decimal saleprc = 0;
                            if (param.unitType == "A")
                                saleprc = item.lowsale_prc;
                            else if (param.unitType == "B")
                                saleprc = item.lowsale_prc * item.unit_factor;

                            // An entered price below the lowest price for the unit is refused, as
                            // in the check above.
                            if (newPrice < saleprc && saleprc > 0)
                            {
                                MessageBoxEx.Show(this, "不能低于最低售价");
                                return;
                            }

                            paenEx.org_prc = newPrice;
                            // The current prices are saved from the row's item info, the entered
                            // price is written onto item for the lookup, and the saved values are
                            // then put back on item and the row's item info.
                            decimal old = paenEx.itemInfo.sale_prc;
                            decimal old20 = paenEx.itemInfo.big_saleprc;

                            paenEx.sale_prc = item.big_saleprc = paenEx.org_prc;

                            item.sale_prc = item.big_saleprc;
                            paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, false, 0, vipInfo, 0, false).Price);

                            item.sale_prc = old;
                            newitemBaseInfo.sale_prc = old;
                            item.big_saleprc = old20;
                            newitemBaseInfo.big_saleprc = old20;

                            // The entered price is kept in sale_oldPrc so that a later refresh can
                            // rebuild the price from it.
                            item.sale_oldPrc = newPrice;
                            newitemBaseInfo.sale_oldPrc = newPrice;

                            // The amount uses the row quantity set earlier from item_qty.
                            saleAmt = paenEx.sale_prc * paenEx.item_qty;

                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc, false);
                        }
                        else
                        {
                            return;
                        }
                        }
                    }
                }
                //重算merberpay
                saleAmt = Utils.ToDecimal(Utils.ToStringAmtEx(saleAmt, 2));
                // With money rounding set to "2" or "12", GetPosdecimal gives the payable amount
                // and the difference goes to round_amt. For example, if 12.34 comes back as 12.30,
                // round_amt is 0.04 and the line amount becomes 12.30.
                if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")//2表示小计合计
                {
                    decimal meberpayNeedAmt = 0;
                    meberpayNeedAmt = BizPrice.GetPosdecimal((saleAmt));
                    meberpayNeedAmt = Utils.ToDecimal(Utils.ToStringAmtEx(meberpayNeedAmt, 2));
                    if (meberpayNeedAmt != saleAmt)
                    {
                        paenEx.round_amt = saleAmt - meberpayNeedAmt;
                        // A promotion line whose amount was rounded is re-tagged with sale type
                        // "20" unless moneyround is "0".
                        if (!string.IsNullOrEmpty(priceInfo.SaleType))
                        {
                            if (moneyround != "0")
                            {
                                paenEx.SpecType = "20";
                            }
                        }
                    }
                    saleAmt = meberpayNeedAmt;
                }

                paenEx.item_demo = param.memo;
                paenEx.scanWeight = param.scanshop;
                paenEx.sale_amt = saleAmt;
                paenEx.unit_type = param.unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                // Every row handles clicks. Double-click is wired only for rows with a real item
                // id that are not itemcs_flag "1".
                paenEx.Click += new EventHandler(saleItem_Click);
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }
                // The new row is appended, and the panel is cleared so the loop below can add
                // every row back.
                listUserItem.Add(paenEx);
                UIHelper.ClearPanel(pnlSaleDetail);
                // If a multi-piece price applies for the total quantity of this item, it is looked
                // up once here and applied to matching rows in the loop.
                var moreqty = GetMoreQty(paenEx);
                var moreprice = new SalePriceRet();//获取商品多件折换合计金额
                var blo = BizPrice.GetMoreNumPrice(item, param.unitType, moreqty);
                if (blo)
                {
                    moreprice = BizPrice.GetSalePrice(item, sheetNo, param.unitType, vipType, isIntegral, moreqty, vipInfo, 0, false);
                }

                // The loop walks the list from newest to oldest. Each row's Order equals its list
                // position plus one, and only the newest row (index Count-1) is left checked.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    var u = listUserItem[listUserItem.Count - i - 1];
                    u.Order = listUserItem.Count - i;
                    if (i == listUserItem.Count - 1)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    //判断是否出现滚动条
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        UIHelper.SetControlVisible(pnlPage, true);
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlPage, false);
                    }
                    //多件行小计  
                    if (blo && u.itemInfo.item_id == item.item_id && u.unit_type == param.unitType && sellWay != SellWay.Return && (priceInfo.Limit_Qty <= 0 || priceInfo.Limit_Type != 1))
                    {
                        bool bzero = u.sale_prc == 0 && u.sale_amt == 0;
                        bool axs = u.SpecType == "31" || u.SpecType == "30";
                        if (u.itemInfo != null && !axs && !bzero && !u.IsChangeTotalPrice)
                        {

                            if (u.sale_prc > Utils.ToDecimal(moreprice.Price))
                            {
                                u.sale_amt = Utils.ToDecimal(moreprice.Price) * u.item_qty;
                                u.sale_prc = Utils.ToDecimal(moreprice.Price);
                                u.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(moreprice.roundAmt));
                                u.SpecSheet = moreprice.SaleSheet_no;
                                u.SpecType = moreprice.SaleType;
                                u.is_integral = moreprice.Is_integral ? "1" : "0";
                                u.itemInfo.is_integral = moreprice.Is_integral ? "1" : "0";
                            }
                        }
                    }
                    // Rows are added to the panel in the same newest-to-oldest order.
                    ShowCartItemSubNo(u);
                    UIHelper.AddPanel(pnlSaleDetail, u);
                }

                // Only continuous-weighing rows go into itemList, and they make up oldkg on the
                // next call.
                if (needConWeight)
                    itemList.Add(paenEx);

                //判断是否出现滚动条
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false);
                }
                // Detail text for the new row, followed by a spoken amount for AI-sourced adds
                // that are not itemcs_flag "1".
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                if (param.isAI && item.itemcs_flag != "1")
                {
                    BizSpeak.SpeakAIRealAmt(paenEx.item_name, paenEx.sale_amt);
                }

                // A scanSource of 1 logs the scanned barcode with its message; other sources log
                // the item barcode.
                if (param.scanSource == 1)
                {
                    BizLog.AddLog(new pos_log
                    {
                        item_id = item.item_id,
                        sheet_no = sheetNo,
                        oper_txt = string.Format("扫描商品，{0}条码为：{1}", param.barCodeMsg, item.scan_barcode),
                        oper_type = ((int)LogType.扫描).ToStringEx()
                    });
                }
                else
                {
                    BizLog.AddLog(new pos_log
                    {
                        item_id = item.item_id,
                        sheet_no = sheetNo,
                        oper_txt = "扫描商品，条码为：" + item.item_barcode,
                        oper_type = ((int)LogType.扫描).ToStringEx()
                    });
                }
                // The video overlay gets two text lines built from fixed-width fields: name 40,
                // item number 18, quantity 6, price 8 and amount 8.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> chars = new List<string>();
                    string itemName = video.PaddingRight(item.item_name, 40);
                    string barCode = video.PaddingRight(item.item_subno, 18);
                    string itemQty = video.PaddingRight(paenEx.item_qty.ToStringEx(), 6);
                    string price = video.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                    string amt = video.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                    chars.Add(itemName);
                    chars.Add(barCode + itemQty + price + amt);
                    video.SendVideoMsg(((int)LogType.扫描).ToStringEx(), chars);
                }
                // Totals are recomputed only after the row is in listUserItem.
                StatisTotal(true);
                //修改电视显示图片
                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                // In the VAScanner trade, every sold item whose poison flag is not "0" adds one to
                // poisonQty.
                string poisonFlag = GetPoisonFlag(item.poison_flag);
                if (sellWay == SellWay.Sell && SysPara.Trade == PosTrade.VAScanner && poisonFlag != "0")
                    poisonQty++;
                //隐藏在线支付
                if (panlPayDisplay.Visible)
                    UIHelper.SetControlVisible(panlPayDisplay, false);

                if (isGo)
                {
                    Log.WriteDebug(this.GetType(), "开始限量促销拆分。品名:" + item.item_name + ",原数量:" + oldsaleQty + ",拆分数量:" + paenEx.item_qty + ",拆分后单价:" + paenEx.sale_prc + ",拆分后价格:" + paenEx.sale_amt);
                    isGo = false;
                    item.item_qty = oldsaleQty;
                    bi_item itemcopy = CopyEntity(item);
                    itemcopy.haveSpec = false;
                    itemcopy.item_qty = oldsaleQty - saleQty;
                    itemcopy.sale_prc = spesaleAmt;
                    itemcopy.sale_oldPrc = 0; //实时价

                    AddSpecSaleItem(itemcopy, new AddSaleItemParam(param.unitType, param.selltype, false, itemcopy.item_qty, param.colorcm, param.scanshop, param.reFresh, param.needConWeight, 0, param.memo, saleMan, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));

                }
            }
            catch (Exception ex)
            {
                // A failure anywhere ends the add after logging; rows already added and fields
                // already changed are left as they are.
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // If a promotion split was flagged but the remainder was never added (early return
                // or exception), the original quantity is put back on item.
                if (isGo)
                {
                    isGo = false;
                    item.item_qty = oldsaleQty;
                }
                // Scanned weighed items are reset to a quantity of 1 on exit so the next scan of
                // the same item object starts from one.
                if (param.scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
            }
        }
    }
}
