/*
 * Adds a scanned or clicked item to the sale list as a UserItem row and keeps the row panel,
 * totals and displays in step with it. AddSpecSaleItem prices the item through BizPrice, then
 * applies level prices, scale weights, entered prices and amount rounding before it adds the row.
 * When a limited-quantity promotion covers only part of the quantity, the method calls itself on a
 * serialized copy of the item for the remainder. SetBulkDiscountItem, SetSpecLevelSalePrice,
 * GetSaleAmt, GetSpecAny and CopyEntity are helpers in that path, and DelSameItem removes rows
 * from both pnlSaleDetail and listUserItem, which must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 前台主界面(交易代支付方式界面)
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        #region 内部方法

        /// <summary>
        /// Builds the row in the shared field paenEx and adds it at the end of listUserItem; any
        /// early return leaves the list unchanged. The item object passed in is changed while the
        /// method runs: its quantity is reset in finally, but big_saleprc may stay replaced by the
        /// branch price and sale_oldPrc by an entered price. All exceptions are logged and
        /// swallowed, so callers get no failure signal.
        /// </summary>
        private void AddSpecSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty,
                                     UserItem uItem, bool scanshop = false, bool reFresh = false,
                                     bool needConWeight = false, decimal? EditPrice = 0, string memo = "", string sSaleMan = "", string saleManName = "")
        {
            // reDo marks that the quantity was cut by a limited promotion, so the remainder is
            // added later and finally can restore the quantity.
            var reDo = false;
            // srlQty keeps the quantity as it came in, after the sign change for returns, so that
            // every split and restore starts from the same value.
            var srlQty = decimal.Zero;
            try
            {
                // 记录上一次称重残留的重量
                oldkg =
                    itemList.Where(x => x.itemInfo.item_flag == "01").Sum(t => ((UserItem)t).item_qty);

                var salePriceRet = new SalePriceRet();
                string roundType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string roundRuleType = BizSystem.GetValue(SysIds.moneyround);
                bool continueWeight = setupSet.SelScaleShow.IsConWeight;

                // Batch, split and date fields come from uItem and not from item, so a row rebuilt
                // from an existing row keeps them.
                paenEx = new UserItem(UserItem.Style.Style1Line, item);
                paenEx.levelItemId = uItem.levelItemId;
                paenEx.splitId = uItem.splitId;
                paenEx.pcNo = uItem.pcNo;
                paenEx.birthDate = uItem.birthDate;
                paenEx.validDate = uItem.validDate;
                // Uses the form-level sellWay, not the selltype parameter. On a return the
                // quantity is forced negative, and every amount computed from it takes that sign.
                if (sellWay == SellWay.Sale_return)//退货
                    item.item_qty = -Math.Abs(item.item_qty);

                // item_qty and sale_price are the values from before any promotion or split. The
                // remainder row is built from them.
                decimal item_qty = item.item_qty;
                decimal sale_price = item.sale_prc;
                srlQty = item.item_qty;

                var posMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                //2571需求:参数配置启用导购
                if ("1" == posMustInputItemNo) //必须录入导购员才能继续交易
                {
                    // When the setting requires a salesman and AddSaleItemSaleMan returns false,
                    // the item is not added.
                    if (!AddSaleItemSaleMan(item))
                    {
                        return;
                    }
                }

                decimal saleAmt;
                if (SellWay.SalePresent != selltype)
                {
                    #region 销售:
                    //促销、会员、销售价格的最高优先级
                    salePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral,
                                                         vipInfo: vipInfo);

                    // A zero price blocks the sale for every item except those with item_flag
                    // "03"; that flag gets its price from the price dialog further down.
                    if (salePriceRet.Price == 0 && item.item_flag != "03")
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }

                    //如果是限量促销拆分促销单
                    if (salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0 && item.item_flag != "03") //重量商品不拆分
                    {
                        // GetSpecAny returns the part of the quantity still inside the promotion
                        // limit. If that is less than the whole, the item is cut to it now and the
                        // rest is added after this row. The sale quantity follows, so level
                        // pricing sees the reduced amount.
                        item_qty = GetSpecAny(salePriceRet, unitType, item, paenEx);
                        if (item_qty != item.item_qty)
                        {
                            reDo = true; //标记处理限量拆分促销
                            item.item_qty = item_qty;
                            saleQty = item_qty;//限量促销拆分时同步销售数量
                        }

                        //获取实际售价
                        decimal sPrice = default(decimal);
                        // sPrice is the normal price for the chosen unit: the base price for "A",
                        // or the base price times unit_factor for "B". Any other unit type leaves
                        // it at zero, and zero skips the restore below.
                        if (unitType == "A")
                        {
                            sPrice = item.sale_prc;
                        }
                        else if (unitType == "B")
                        {
                            sPrice = item.sale_prc * item.unit_factor;
                        }

                        //删除重新刷价格 恢复原价
                        if (item.sale_oldPrc != 0 && item.sale_oldPrc != salePriceRet.Price && sPrice != salePriceRet.Price && sPrice != 0 && !reFresh)
                        {
                            salePriceRet.Price = item.sale_oldPrc;
                        }
                    }

                    //档级价数据处理
                    if (unitType == "A" && item.zk_flag == "1" && !(salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0)) //重量商品 不能使用档级价
                    {
                        // Level prices apply only to unit "A" items with zk_flag "1" that are not
                        // under a limited promotion, and they only ever lower the price.
                        SetSpecLevelSalePrice(item, saleQty, salePriceRet);
                    }

                    // Computed here from the promotion or level price. The scale and entered-price
                    // paths below may replace it.
                    saleAmt = GetSaleAmt(item, sellWay, salePriceRet);


                    // Returns and items with itemcs_flag "1" skip both price floors. A sale is
                    // refused when either IsLessInPrice or FrmCommon.IsLowestSalePrice returns
                    // true.
                    if (sellWay != SellWay.Sale_return && item.itemcs_flag != "1" &&
                        (IsLessInPrice(item, unitType, salePriceRet, salePriceRet.Price.Value) ||
                        FrmCommon.IsLowestSalePrice(item, unitType, salePriceRet.Price.Value)))
                    {
                        return;
                    }
                    #endregion
                }
                else
                {
                    // A present line keeps the item's own price and skips promotion, level and
                    // floor checks.
                    salePriceRet.Price = sale_price;
                    saleAmt = GetSaleAmt(item, sellWay, salePriceRet);
                }

                paenEx.round_amt = salePriceRet.roundAmt;
                paenEx.sale_prc = salePriceRet.Price.Value;
                // Sale type "40" keeps the item's master_id as the promotion reference; every
                // other type keeps the promotion sheet number.
                paenEx.SpecSheet = salePriceRet.SaleType == "40"
                                        ? item.master_id.ToStringEx()
                                        : salePriceRet.SaleSheet_no;
                paenEx.SpecType = salePriceRet.SaleType;

                paenEx.is_integral = salePriceRet.Is_integral ? "1" : "0";

                if (unitType == "B")
                {
                    // A "B" row shows the larger unit. Its original price is the branch price when
                    // one exists, otherwise big_saleprc, falling back to sale_prc times
                    // unit_factor when big_saleprc is zero.
                    paenEx.unit = item.maxunit_no;
                    //非总部时取分店价格
                    if (SysPara.BranchNo != "0000")
                    {
                        // Writes the branch price into the caller's item, so it also stays there
                        // after this call.
                        SalePriceRet branchPriceRet = BizPrice.GetBranchPrice(item, unitType + "S");
                        if (branchPriceRet.bResult)
                        {
                            item.big_saleprc = branchPriceRet.Price.Value;
                        }
                    }
                    paenEx.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                }
                else
                {
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.sale_prc;
                }


                // The scale is used only for a direct click on a unit "A" item with item_flag "01"
                // or "05" and itemcs_flag not "1". A recursive call passes isClick false, so it
                // never weighs again.
                if (isClick && (item.item_flag == "01" || item.item_flag == "05") && unitType == "A" && item.itemcs_flag != "1")
                                                              //重量称商品/材料费需用到电子秤
                {
                    //系统是否使用电子秤
                    string scaleName = setupSet.SelScaleShow.scalgeName;
                    // An empty scale name or the no-scale entry takes the else branch, which only
                    // shows the item in the weight panel.
                    if (!string.IsNullOrEmpty(scaleName) && scaleName != "无电子秤_none")
                    {
                        decimal weigh = default(decimal);
                        decimal weighPrice = 0;
                        //需要单独显示秤重界面
                        if (!setupSet.SelScaleShow.IsShowMain)
                        {
                            // Separate weighing window: cancelling adds nothing. On OK the
                            // dialog's weight and amount are used as absolute values and signed
                            // for returns, so the dialog amount replaces the computed one.
                            using (FrmScaleItem frm = new FrmScaleItem(item, salePriceRet.Price.Value, oldkg))
                            {
                                DialogResult dr = frm.ShowDialog();
                                if (dr != DialogResult.OK)
                                {
                                    return;
                                }
                                //是否连续称重
                                isConWeight = continueWeight &&
                                              ScaleNames.IsContinueWeightScales(scaleName);
                                Log.Debug("读取后的重量:" + frm.deckg);
                                var sIsMinus = sellWay == SellWay.Sale_return ? -1 : 1;
                                saleAmt = Math.Abs(frm.deAmt) * sIsMinus;
                                item.item_qty = Math.Abs(frm.deckg) * sIsMinus; //是否为负数取决于退货或者零售
                                weigh = item.item_qty;
                                weighPrice = frm.dprice;
                            }
                        }
                        else //先显示主界面 再输重量和金额（金额有异议，应该是通过重量x单价）
                        {
                            // Main-screen weighing reads the weight that the panel label already
                            // shows, not the scale itself.
                            ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(salePriceRet.Price.Value);
                            ucpnlWegiht.lblName.Text = item.item_name;
                            //是否连续称重
                            isConWeight = continueWeight &&
                                          ScaleNames.IsContinueWeightScales(scaleName);

                            //2662需求:参数配置后，显示秤重确认按钮单击后才加入商品行，且去皮功能放在秤重窗口实现
                            if (!ucpnlWegiht.bstate ||
                                UtilityHandler.ToDecimal(ucpnlWegiht.lblWeight.Text) <= 0)
                            {
                                MessageBoxEx.Show(this, "请确认称台是否已放商品且已稳定！\r\n");
                                return;
                            }
                            // Unless auto-enter or IsAutoSure is set, the row is not added now.
                            // czTmpItem keeps the row passed in and the confirm button is enabled,
                            // so adding waits for that button.
                            if (ucpnlWegiht.bstate && !setupSet.SelScaleShow.IsAutoEnter && !IsAutoSure)
                            {
                                this.czTmpItem = uItem;

                                ucpnlWegiht.btnSureWeight.Enabled = true;
                                return;
                            }
                            else
                            {
                                this.czTmpItem = null;
                                ucpnlWegiht.btnSureWeight.Enabled = false;
                            }
                            decimal amt = 0;
                            item.item_qty = UtilityHandler.ToDecimal(ucpnlWegiht.lblWeight.Text);

                            // In continuous weighing only the increase counts. For example, a
                            // reading of 1.250 with oldkg 0.800 gives 0.450; a reading at or below
                            // oldkg adds nothing.
                            var newQty = UtilityHandler.ToDecimal(ucpnlWegiht.lblWeight.Text) - oldkg;
                            if (isConWeight && oldkg > 0)
                            {
                                if (newQty > 0)
                                    item.item_qty = UtilityHandler.ToDecimal(BizCommon.FormatWeight(newQty));
                                else
                                    return;
                            }

                            if (!string.IsNullOrWhiteSpace(ucpnlWegiht.lblWeight.Text.ToStringEx()))
                            {
                                // The amount is weight times the price formatted for display, so
                                // it uses the same rounded price shown to the cashier.
                                amt = item.item_qty *
                                      UtilityHandler.ToDecimal(BizCommon.FormatPrice(salePriceRet.Price.Value));
                            }
                            saleAmt = amt;
                            if (sellWay == SellWay.Sale_return)
                            {
                                item.item_qty = -Math.Abs(item.item_qty);
                                saleAmt = -Math.Abs(saleAmt);
                            }
                            weigh = item.item_qty;
                            weighPrice = UtilityHandler.ToDecimal(BizCommon.FormatPrice(salePriceRet.Price.Value));
                        }
                        // A limited promotion on a weighed item is handled by one recursive call.
                        // The caller's quantity is restored first, and the weighed copy carries
                        // the weight, the original price and the weighing price as sale_oldPrc.
                        // The return then ends this call, so this call adds no row.
                        if (salePriceRet.Limit_Qty > decimal.Zero && salePriceRet.Limit_Type == 1)
                        {
                            item.item_qty = srlQty;
                            bi_item limitItem = CopyEntity(item);
                            limitItem.haveSpec = false;
                            limitItem.item_qty = weigh;
                            limitItem.sale_prc = sale_price;
                            limitItem.sale_oldPrc = weighPrice;
                            AddSpecSaleItem(limitItem, unitType, selltype, false, limitItem.item_qty, uItem,
                                scanshop, false, isConWeight, 0, memo, sSaleMan);
                            return;
                        }
                    }
                    else //输入重量界面
                    {
                        ucpnlWegiht.lblPrice.Text = BizCommon.FormatPrice(salePriceRet.Price.Value);
                        ucpnlWegiht.lblName.Text = item.item_name;
                        ucpnlWegiht.lblWeight.Text = BizCommon.FormatWeight(item.item_qty);
                    }
                }
                else
                {
                    ucpnlWegiht.lblPrice.Text = "";
                    ucpnlWegiht.lblName.Text = item.item_name;
                }

                // From here the row quantity is final: scanned, split or weighed.
                paenEx.item_qty = item.item_qty;

                // Items with item_flag "03" (and itemcs_flag not "1") take their price from user
                // input, or on refresh from sale_oldPrc. The item's own prices are swapped for
                // that value only while GetSalePrice runs, so promotion or member pricing is
                // worked out from the input price and the item keeps its original prices
                // afterwards.
                if (item.item_flag == "03" && item.itemcs_flag != "1") //称重商品的价格为输入后的金额
                {
                    if (reFresh)//设置为原价
                    {
                        var tmpSalePrc = item.sale_prc;
                        var tmpBigSalePrc = item.big_saleprc;
                        paenEx.sale_prc =
                            paenEx.org_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc = item.sale_oldPrc;
                        paenEx.sale_prc = UtilityHandler.ToDecimal(BizPrice.GetSalePrice(item, unitType, vipType,vipInfo:vipInfo).Price);

                        //重算会员价格
                        BizPrice.ChangePrice(paenEx, paenEx.sale_prc, false);

                        saleAmt = paenEx.sale_prc * item.item_qty;

                        item.sale_prc = tmpSalePrc;
                        item.big_saleprc = tmpBigSalePrc;
                    }
                    else
                    {
                        using (
                            var frm = new FrmItemEdit(OperType.InputPrice, item, unitType))
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            // Only DialogResult.Yes continues; any other result drops the item.
                            if (frm.ShowDialog() != DialogResult.Yes)
                            {
                                return;
                            }

                            decimal editPrice = frm.Result;

                            //条码称价格限制
                            if (FrmCommon.IsLowestSalePrice(item, unitType, editPrice))
                            {
                                return;
                            }

                            paenEx.org_prc = editPrice;

                            //先保存销售价格到界面控件缓存
                            decimal tmpSalePrc = paenEx.itemInfo.sale_prc;
                            decimal tmpBigSalePrc = paenEx.itemInfo.big_saleprc;
                            paenEx.sale_prc =
                                paenEx.org_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc;
                            paenEx.sale_prc = UtilityHandler.ToDecimal(BizPrice.GetSalePrice(item, unitType, vipType,vipInfo:vipInfo).Price);
                            //还原到原始价格
                            item.sale_prc = tmpSalePrc;
                            item.big_saleprc = tmpBigSalePrc;
                            // Keeps the entered price in sale_oldPrc so that a later refresh can
                            // price from it again.
                            item.sale_oldPrc = editPrice;

                            saleAmt = paenEx.sale_prc * paenEx.item_qty;

                            //重算会员价格
                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc, false);

                        }
                    }
                }

                //如果系统设置为金额整数需要处理
                if (roundType == "2")
                {
                    decimal newSaleAmt = BizPrice.GetPosdecimal(saleAmt);
                    if (newSaleAmt != saleAmt)
                    {
                        paenEx.round_amt = saleAmt - newSaleAmt;
                        // The sale type becomes "20" only when the row already had a sale type and
                        // the rule setting is not "0".
                        if (!string.IsNullOrEmpty(salePriceRet.SaleType) && roundRuleType != "0")
                        {
                            paenEx.SpecType = "20"; //金额四舍五入
                        }
                    }
                    saleAmt = newSaleAmt;
                }
                paenEx.sale_amt = saleAmt;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += saleItem_Click;

                // Double-click editing is attached only to rows with a non-zero item id and
                // itemcs_flag not "1".
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += saleItem_DoubleClick;
                }

                listUserItem.Add(paenEx);
                // The panel is cleared and refilled from listUserItem, so the list is the only
                // record of the rows and their order.
                pnlSaleDetail.Controls.Clear();

                decimal moreqty = GetMoreQty(paenEx);
                var morePriceRet = new SalePriceRet();
                // A bulk price is looked up only when BizPrice.GetMoreNumPrice says the quantity
                // from GetMoreQty qualifies. Its result is then applied to matching rows in the
                // loop.
                bool bl = BizPrice.GetMoreNumPrice(item, unitType, moreqty);
                if (bl)
                {
                    morePriceRet = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, moreqty, vipInfo: vipInfo);
                }
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    // The loop walks the list from the newest row to the oldest. The newest row
                    // gets Order equal to Count, and only the last list entry ends up checked.
                    UserItem ctrlTemp = listUserItem[listUserItem.Count - i - 1];
                    ctrlTemp.Order = listUserItem.Count - i;
                    listUserItem[i].Checked = (listUserItem.Count - 1) == i;
                    // A row is hidden when the rows counted from it to the end of the list would
                    // be taller than the panel, so the newest rows stay visible.
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false; //超过显示最大行数显示前面的行
                    }

                    // Bulk pricing is never applied on returns.
                    if (bl && sellWay != SellWay.Sale_return)
                    {
                        SetBulkDiscountItem(item, ctrlTemp, morePriceRet);
                    }
                    pnlSaleDetail.Controls.Add(ctrlTemp);
                }

                if (isConWeight)
                {
                    AddToWeightList(paenEx);
                }

                ReShowPnlWeight();
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);

                BizLog.AddLog(new pos_log
                {
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，条码为：" + item.item_barcode,
                    oper_type = ((int)OperType.AddSaleItem).ToStringEx(),
                });
                #region 录入商品后，显示第一行商品，最后一行商品，汇总商品数，汇总金额

                if (setupSet.setupVideoSet.IsVideo)
                {
                    DJVideo vid = new DJVideo();
                    List<string> listVideoStr = new List<string>();
                    // Customer-display lines use fixed widths: 40 for the name, then 18, 6, 8 and
                    // 8 for the code, quantity, price and amount.
                    var name = vid.PaddingRight(item.item_name, 40);
                    var no = vid.PaddingRight(item.item_subno, 18);
                    var qty = vid.PaddingRight(paenEx.item_qty.ToStringEx(), 6);
                    var prc = vid.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                    var amt = vid.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                    listVideoStr.Add(name);
                    listVideoStr.Add(no + qty + prc + amt);
                    vid.SendVideoMsg(((int)OperType.AddSaleItem).ToStringEx(), listVideoStr);
                }

                ShowLeftPagePanel(listUserItem.Count);

                StatisTotal();

                ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());

                #endregion

                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;

                //称重商品 限量拆分促销
                if (reDo)
                {
                    Log.Debug(string.Format("开始限量促销拆分。品名:{3},原数量:{0},拆分数量:{1},拆分后单价:{2},拆分后价格:{4}", srlQty,
                        paenEx.item_qty, paenEx.sale_prc, item.item_name, paenEx.sale_amt));
                    reDo = false;
                    item.item_qty = srlQty;
                    bi_item limitItem = CopyEntity(item);
                    limitItem.haveSpec = false;
                    limitItem.item_qty = srlQty - item_qty;
                    limitItem.sale_prc = sale_price;
                    limitItem.sale_oldPrc = default(decimal);
                    AddSpecSaleItem(limitItem, unitType, selltype, false, limitItem.item_qty, uItem,
                        scanshop, reFresh, needConWeight, 0, memo, sSaleMan);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                // Runs when an early return or an exception happens after the split was marked, so
                // the caller's item is not left with the reduced quantity.
                if (reDo)//促销是需要复位 item.item_qty
                {
                    item.item_qty = srlQty;
                    reDo = false;
                }
                // After a shop scan, items with item_flag "01" are reset to quantity 1 for the
                // next scan.
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
            }
        }

        /// <summary>
        /// 统一处理满足条件的非促销商品
        /// </summary>
        /// <param name="item">扫码商品信息</param>
        /// <param name="ctrlTemp">行控件</param>
        /// <param name="morePriceRet">大数量价格对象</param>
        private static void SetBulkDiscountItem(bi_item item, UserItem ctrlTemp, SalePriceRet morePriceRet)
        {
            if (ctrlTemp.itemInfo == null) return;
            //需要处理的数据:商品Id相同、单位类型相同不是手工改价格的商品。改价即是不能处理
            if (!(ctrlTemp.itemInfo.item_id == item.item_id && ctrlTemp.unit_type == item.unit_type)) return;
            if (ctrlTemp.IsChangeTotalPrice) return;
            //需要处理数据的特征:1.行控件的售价和金额为0时不需要处理2.3，31销售行是促销行不需要处理
            var isZero = ctrlTemp.sale_prc == 0 && ctrlTemp.sale_amt == 0;
            if (isZero) return;
            var isGift = ctrlTemp.SpecType == "31" || ctrlTemp.SpecType == "30";
            if (isGift) return;

            //需要以自动化处理数量价格为准
            decimal moreNumPrc = UtilityHandler.ToDecimal(morePriceRet.Price);
            //只有数量价格较低时才处理
            if (ctrlTemp.sale_prc <= moreNumPrc) return;

            //处理非促销部分的价格和金额
            ctrlTemp.sale_amt = moreNumPrc * ctrlTemp.item_qty;
            ctrlTemp.sale_prc = moreNumPrc;
            ctrlTemp.round_amt = morePriceRet.roundAmt;
            ctrlTemp.SpecSheet = morePriceRet.SaleSheet_no;
            ctrlTemp.SpecType = morePriceRet.SaleType;
            ctrlTemp.is_integral = morePriceRet.Is_integral ? "1" : "0";
            ctrlTemp.itemInfo.is_integral = morePriceRet.Is_integral ? "1" : "0";
        }

        /// <summary>
        /// 处理商品档级价信息
        /// </summary>
        /// <param name="item">销售商品信息</param>
        /// <param name="saleQty">销售数量</param>
        /// <param name="salePriceRet">价格处理对象</param>
        private void SetSpecLevelSalePrice(bi_item item, decimal saleQty, SalePriceRet salePriceRet)
        {
            // 有参与过档级价计算的商品行重置档级价计算
            var specRet = BizPrice.GetSpecLevelPrice(item);
            if (specRet == null || specRet.SpecLevels == null) return;

            var itemPrice = item.sale_prc;
            //会员价在档级价中以16开头，为确认是会员价有没有找到，暂时这么判断
            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
            {
                itemPrice = salePriceRet.Price.Value;
            }

            decimal levelPrice = BizCommon.GetSpecLevelPrice(specRet.SpecLevels, itemPrice, saleQty);

            if (levelPrice < salePriceRet.Price.Value)
            {
                salePriceRet.Price = levelPrice;
                // Sale type "60" marks a row priced by level.
                salePriceRet.SaleType = "60";
            }
        }

        /// <summary>
        /// 计算商品金额
        /// </summary>
        /// <param name="item">商品对象</param>
        /// <param name="aSellWay">销售类型对象</param>
        /// <param name="salePriceRet">价格对象</param>
        /// <returns>商品金额</returns>
        private decimal GetSaleAmt(bi_item item, SellWay aSellWay, SalePriceRet salePriceRet)
        {
            decimal saleAmt = salePriceRet.Price.Value;
            decimal aSaleAmt = default(decimal);

            if (item.itemcs_flag == "1")
            {
                aSaleAmt = aSellWay == SellWay.Sale_return ? -Math.Abs(saleAmt) : saleAmt;
            }
            else
                aSaleAmt = saleAmt * item.item_qty;

            return aSaleAmt;
        }

        /// <summary>
        /// 当商品参加限量促销时，要把销售单拆成两个
        /// </summary>
        /// <returns>当符合促销的数量</returns>
        private decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, UserItem peanEx)
        {
            decimal ret = item.item_qty;
            decimal spnum = salePriceRet.Limit_Qty;//促销数量

            try
            {
                //得出该商品已经销售的数量
                List<UserItem> list = pnlSaleDetail.Controls.OfType<UserItem>().ToList();
                // The quantity already sold is the absolute sum over rows on the panel with the
                // same promotion sheet and item id. Rows removed from the panel no longer count.
                decimal cnt = Math.Abs(list.Sum(t =>
                {
                    if (t.SpecSheet == salePriceRet.SaleSheet_no && t.itemInfo.item_id == item.item_id)
                    {
                        return t.item_qty;
                    }
                    return 0;
                }));

                // Once the limit is used up, the normal price for the unit replaces the promotion,
                // its sheet and type are cleared, and the full quantity is returned.
                if (cnt >= spnum)//2813：当促销商品只能购买x件，购买午前已达到促销数量，即便有限量外的单价，也按促销价
                {
                    if (unitType == "B")
                    {
                        if (item.big_saleprc > 0)
                        {
                            salePriceRet.Price = item.big_saleprc;
                        }
                        else
                        {
                            salePriceRet.Price = item.sale_prc * item.unit_factor;
                        }
                    }
                    else
                    {
                        salePriceRet.Price = item.sale_prc;
                    }
                    peanEx.itemInfo.haveSpec = false;
                    salePriceRet.SaleType = "";
                    salePriceRet.SaleSheet_no = "";
                }
                else
                {
                    // A partial fit returns only the remaining room. For example, a limit of 3
                    // with 1 sold and 5 scanned returns 2, or -2 for a quantity of -5. If
                    // everything fits, the quantity is returned unchanged.
                    if (spnum - cnt < Math.Abs(item.item_qty))
                    {
                        ret = item.item_qty < 0 ? -(spnum - cnt) : spnum - cnt;
                        peanEx.itemInfo.haveSpec = true;
                    }
                    else
                    {
                        peanEx.itemInfo.haveSpec = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an error the full quantity is returned, so no split happens.
                Log.Error("促销限量拆分判断出错。", ex);
            }
            return ret;
        }

        /// <summary>
        /// 复制实体对象(只能复制可序列化的对象，使用DataContract编译)
        /// </summary>
        /// <typeparam name="T">实体对象类型</typeparam>
        /// <param name="obj">待复制的实体对象</param>
        /// <returns>实体对象实例</returns>
        private T CopyEntity<T>(T obj)
        {
            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    System.Runtime.Serialization.DataContractSerializer formatter = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
                    formatter.WriteObject(stream, obj);
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    return (T)formatter.ReadObject(stream);
                }
            }
            catch (Exception ex)
            {
                Log.Error("复制实体对象出错。", ex);
            }
            return default(T);
        }

        /// <summary>
        /// 删除列表中相同的商品信息
        /// </summary>
        /// <param name="uItem">行控件</param>
        /// <param name="haveSpec">是否删除促销的标记</param>
        private void DelSameItem(UserItem uItem, bool haveSpec = false)
        {
            try
            {
                if (haveSpec) //促销要把选中的记录删除
                {

                    foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
                    {
                        if (item.Checked)
                        {
                            pnlSaleDetail.Controls.Remove(item);
                            listUserItem.Remove(item);
                        }
                    }
                }
                else //非促销要把相同商品的移除
                {
                    //遍历第一次是为了移处控件
                    foreach (UserItem item in listUserItem)
                    {
                        //20220507[重量称+条码量称]：用litemInfo.item_id比较会导致重量称和条码量称拆分的商品混淆
                        if (item.itemInfo.item_id == uItem.itemInfo.item_id && item.unit_type == uItem.unit_type && item.itemInfo.itemcs_flag != "1")
                        {
                            pnlSaleDetail.Controls.Remove(item);
                        }
                    }

                    //这次是为了移除集合
                    listUserItem.RemoveAll(t => t.itemInfo.item_id == uItem.itemInfo.item_id && t.unit_type == uItem.unit_type && t.itemInfo.itemcs_flag != "1");
                }
            }
            catch (Exception ex)
            {
                Log.Error("删除相同商品出错。", ex);
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 双击单品修改行内商品的价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblPrice_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DoChangePrice(true);
            }
            catch (Exception ex)
            {
                Log.Error("修改价格出错。", ex);
            }
        }
        #endregion
    }
}
