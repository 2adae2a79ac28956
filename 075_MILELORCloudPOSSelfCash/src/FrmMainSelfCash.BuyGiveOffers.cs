/*
 * Applies buy-and-give promotions to the rows of the sale grid, reruns promotion pricing through a
 * service, and handles barcode entry, discountable totals, whole-order discounts and gift-token
 * checks for the self-checkout form. UpdatePayList runs three passes in turn: single-item gifts,
 * then category discounts, then category price reductions. Each pass rewrites the price, amount
 * and promotion cells of dgvSaleDetail rows, and totals are refreshed through StatisTotal. Rows
 * are indexed as a one-based flow number minus one, and the form field flowId holds the next free
 * row number, which AddDataGridView and OrderRecalculatePrice advance. TokenQuery depends on
 * IsExistToken to fill the shared token field before it sets tokenValue, chgAmt and tokenNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// 更新买送列表
        /// </summary>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // Collects rows claimed by category promotions. It is passed to every
            // DealWithMainUserItem call in both category passes, and the reduction pass later
            // searches it for the row whose amount it corrects.
            List<DataGridViewRow> discountMain = new List<DataGridViewRow>();

            // Single-item gifts are promotions with GiveType 1 whose SendDetail.GiveType is 0.
            List<BizSaleMoreAdd> msGive = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            if (msGive.Any())
            {
                foreach (BizSaleMoreAdd ms in msGive)
                {
                    // GetEnoughMoreAdd fills these two maps. The keys are one-based row numbers,
                    // used as Key - 1 for the grid index, and each reduceSpecNos value is parsed
                    // as the quantity given away from that row.
                    Dictionary<int, bi_item> _Reducediteminfo = new Dictionary<int, bi_item>();
                    Dictionary<int, string> reduceSpecNos = new Dictionary<int, string>();
                    // A null result skips this promotion.
                    BizSaleMoreAdd moreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(ms, dgvSaleDetail.Rows, true, reduceSpecNos, _Reducediteminfo);  //查询买送最新优惠规则
                    if (moreAdd != null)
                    {
                        // itemInfo is the item being given away. Nothing changes unless it exists
                        // and the item map has at least one entry.
                        bi_item itemInfo = moreAdd.AddShopGoods(SysPara.softid);      //将送出的商品加入商品资料集合中
                        if (itemInfo != null && _Reducediteminfo.Any())
                        {
                            foreach (var dic in reduceSpecNos)
                            {
                                // LastOrDefault returns a default pair with a null Value when no
                                // key matches, so rows without an item entry are skipped.
                                if (_Reducediteminfo.LastOrDefault(t => t.Key == dic.Key).Value != null)
                                {
                                    int flowId = Utils.ToIntEx(dgvSaleDetail.Rows[dic.Key - 1].Cells["flow_id"].Value); ;     //通过之前单品类的优惠后的折扣额计算均摊金额
                                    // The gift's unit price spreads the add amount over the give
                                    // quantity; for example, AddAmt 3.00 and GiveAmtqty 2 give
                                    // 1.50 each.
                                    decimal sendPrice = moreAdd.SendDetail.AddAmt / moreAdd.SendDetail.GiveAmtqty;
                                    decimal qty = Utils.ToDecimal(dgvSaleDetail.Rows[dic.Key - 1].Cells["item_qty"].Value);     //原始折扣商品数量
                                    decimal OldPrice = Utils.ToDecimal(dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_price"].Value);            //原始折扣商品价格
                                    decimal OldAmt = Utils.ToDecimal(dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value);    //原始折扣金额
                                    // When the row holds no more than the gift quantity, the whole
                                    // row becomes the gift in place. It is marked C0, tied to the
                                    // promotion sheet and repriced at sendPrice.
                                    if (qty <= Utils.ToDecimal(dic.Value))     //原始商品数量小于送出的商品数量
                                    {
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["SpecType"].Value = "C0";  //参与折扣方式
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("C0");
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["SpecSheet"].Value = moreAdd.SheetNo;
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sendPrice);
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(sendPrice * qty);
                                    }
                                    else
                                    {
                                        // Otherwise the row is split. With qty 5 and a gift of 2,
                                        // this row keeps 3 at OldPrice, and AddDataGridView writes
                                        // 2 at sendPrice into the next free row.
                                        decimal itemQty = qty - Utils.ToDecimal(dic.Value);
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["item_qty"].Value = itemQty;
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(OldPrice * itemQty);
                                        this.AddDataGridView(itemInfo, ms, Utils.ToDecimal(dic.Value), sendPrice);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Category discounts are promotions with GiveType 2. Each row holding an item is
            // passed to DealWithMainUserItem with code C2.
            List<BizSaleMoreAdd> clsGive = moreAddList.Where(t => t.GiveType == 2).ToList();
            if (clsGive.Any())  //类折
            {
                foreach (BizSaleMoreAdd cms in clsGive)
                {
                    BizSaleMoreAdd moreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(cms, dgvSaleDetail.Rows, true);  //查询买送最新优惠规则
                    if (moreAdd != null)
                    {
                        foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                        {
                            // The first row without an item ends the scan, so filled rows must
                            // come before empty ones.
                            if (row != null && row.Cells["bi_item"].Value != null)
                            {
                                BizSalePriceInstance.Instance.DealWithMainUserItem(row, moreAdd, discountMain, "C2");
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                // Totals are refreshed after the discount pass and before the reduction pass reads
                // sale_amt values.
                this.StatisTotal(true);
            }

            // Category price reductions are promotions with GiveType 1 whose SendDetail.GiveType
            // is 1. They are handled with code C1.
            List<BizSaleMoreAdd> clsReduceGive = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            if (clsReduceGive.Any())  //类减价
            {
                foreach (BizSaleMoreAdd creduce in clsReduceGive)
                {
                    BizSaleMoreAdd moreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(creduce, dgvSaleDetail.Rows, true);  //查询买送最新优惠规则
                    if (moreAdd != null)
                    {
                        // Maps flow_id to the row amount for each row the reduction applied to.
                        // Dictionary.Add throws if the same flow_id appears twice.
                        Dictionary<int, decimal> mainInfo = new Dictionary<int, decimal>();
                        foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                        {
                            if (row != null && row.Cells["bi_item"].Value != null)
                            {
                                bool rtn = BizSalePriceInstance.Instance.DealWithMainUserItem(row, moreAdd, discountMain, "C1");
                                if (rtn)
                                {
                                    mainInfo.Add(Utils.ToIntEx(row.Cells["flow_id"].Value), Utils.ToDecimal(row.Cells["sale_amt"].Value));
                                }
                            }
                            else
                            {
                                break;
                            }
                        }

                        // When the row amounts do not sum to TotalAmt minus SendDetail.GiveAmtqty,
                        // one row absorbs the difference. For example, with a target of 90 and
                        // rows of 30.01 each summing to 90.03, the chosen row becomes 90 - (90.03
                        // - 30.01) = 29.98.
                        if (mainInfo != null && mainInfo.Count > 0)  //计算最后一笔优惠金额，确保整比优惠金额正确
                        {
                            decimal gamt = mainInfo.Sum(t => t.Value);
                            if (gamt != moreAdd.TotalAmt - moreAdd.SendDetail.GiveAmtqty)
                            {
                                // The row chosen is the first entry returned by FirstOrDefault on
                                // mainInfo.
                                int lastOrder = mainInfo.FirstOrDefault().Key;
                                // The row must also be listed in discountMain; otherwise no
                                // correction is made.
                                DataGridViewRow drvLast = discountMain.FirstOrDefault(t => t.Cells["flow_id"].Value != null && Utils.ToIntEx(t.Cells["flow_id"].Value) == lastOrder);
                                if (drvLast != null)
                                {
                                    decimal oldPrice = Utils.ToDecimal(drvLast.Cells["sale_amt"].Value);
                                    // flow_id is one-based, so subtracting one gives the grid row
                                    // index.
                                    lastOrder = lastOrder - 1;
                                    dgvSaleDetail.Rows[lastOrder].Cells["sale_amt"].Value = moreAdd.TotalAmt - moreAdd.SendDetail.GiveAmtqty - (gamt - oldPrice);
                                    // The unit price is derived again from the corrected amount
                                    // divided by the row quantity.
                                    dgvSaleDetail.Rows[lastOrder].Cells["sale_price"].Value = Utils.ToDecimal(dgvSaleDetail.Rows[lastOrder].Cells["sale_amt"].Value) / Utils.ToDecimal(dgvSaleDetail.Rows[lastOrder].Cells["item_qty"].Value);
                                }
                            }
                        }
                    }
                }
            }

            // A final total refresh runs whichever passes ran, including when none of them
            // matched.
            StatisTotal(true);
        }

        /// <summary>
        /// 增加DataGridView
        /// </summary>
        private void AddDataGridView(bi_item itemInfo, BizSaleMoreAdd moreAdd, decimal sendQty, decimal sendPrice)
        {
            // flowId is the next one-based row number, and a grid row must already exist at that
            // index.
            int cRowIndex = this.flowId - 1;
            dgvSaleDetail.Rows[cRowIndex].Cells["flow_id"].Value = this.flowId;
            dgvSaleDetail.Rows[cRowIndex].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
            // The barcode cell falls back to item_subno when the item has no barcode.
            if (string.IsNullOrWhiteSpace(itemInfo.item_barcode))
                dgvSaleDetail.Rows[cRowIndex].Cells["barcode"].Value = itemInfo.item_subno;
            else
                dgvSaleDetail.Rows[cRowIndex].Cells["barcode"].Value = itemInfo.item_barcode;
            dgvSaleDetail.Rows[cRowIndex].Cells["item_name"].Value = itemInfo.item_name;
            // Unit type B shows the larger unit number; any other type shows the base unit.
            dgvSaleDetail.Rows[cRowIndex].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
            dgvSaleDetail.Rows[cRowIndex].Cells["item_size"].Value = itemInfo.item_size;
            dgvSaleDetail.Rows[cRowIndex].Cells["round_amt"].Value = "0.00";
            dgvSaleDetail.Rows[cRowIndex].Cells["discount_info"].Value = BizCommon.GetSpectype("C0");
            dgvSaleDetail.Rows[cRowIndex].Cells["SpecType"].Value = "C0";
            dgvSaleDetail.Rows[cRowIndex].Cells["SpecSheet"].Value = moreAdd.SheetNo;
            dgvSaleDetail.Rows[cRowIndex].Cells["memo"].Value = string.Empty;
            dgvSaleDetail.Rows[cRowIndex].Cells["bi_item"].Value = itemInfo;
            dgvSaleDetail.Rows[cRowIndex].Cells["unit_type"].Value = itemInfo.unit_type;
            dgvSaleDetail.Rows[cRowIndex].Cells["shopAttributeEx"].Value = "";   //商品属性

            // Colour and size cells are filled only for the fashion trade.
            if (SysPara.Trade == PosTrade.fashion)
            {
                dgvSaleDetail.Rows[cRowIndex].Cells["item_color"].Value = itemInfo.color_name;
                dgvSaleDetail.Rows[cRowIndex].Cells["item_cm"].Value = itemInfo.cm_name;
                dgvSaleDetail.Rows[cRowIndex].Cells["color_id"].Value = itemInfo.color_id;
                dgvSaleDetail.Rows[cRowIndex].Cells["cm_id"].Value = itemInfo.cm_id;
            }

            // Quantity, amount and price come from the gift arguments; itemInfo.sale_prc only
            // fills org_price.
            dgvSaleDetail.Rows[cRowIndex].Cells["item_qty"].Value = BizCommon.FormatQty(sendQty);
            dgvSaleDetail.Rows[cRowIndex].Cells["sale_amt"].Value = BizCommon.FormatPrice(sendQty * sendPrice);
            dgvSaleDetail.Rows[cRowIndex].Cells["sale_price"].Value = BizCommon.FormatPrice(sendPrice);

            // Advances the shared counter so the next added row goes below this one.
            this.flowId++;
        }
        /// <summary>
        /// 买送类促销计算
        /// </summary>
        private void OrderRecalculatePrice()
        {
            try
            {
                // Runs before the service call, which takes the static listUserItem as its old
                // data.
                GetUserItemInfoToSave();
                
                var pcenter = new MILELOR.Cloud.POS.Model.Promotion.PromotionComputingCenter<ControlEx.UserItem>();
                pcenter.VipTypeNo = vipInfo?.viptype_no;
                pcenter.OldDatas = FrmMainSelfCash.listUserItem;
                // The service returns a computing center. A null result or empty Datas leaves both
                // the grid and listUserItem unchanged.
                pcenter = service.OrderRecalculatePrice(pcenter);

                if (pcenter != null && pcenter.Datas != null && pcenter.Datas.Count > 0)
                {
                    // The grid is rebuilt only when it has rows and the sale way is WeChat or
                    // Alipay self-sale. In other cases only listUserItem is replaced.
                    if (dgvSaleDetail.Rows.Count > 0 && (sellWay == SellWay.self_wxsale || sellWay == SellWay.self_alipay)) //如果是触屏收银的话需要刷层单据数据
                    {
                        // Numbering restarts at 1 and the rows are cleared. A row is then added
                        // whenever flowId reaches the row count, so CopyDgvData always finds a row
                        // at flowId - 1.
                        flowId = 1;
                        dgvSaleDetail.Rows.Clear();
                        dgvSaleDetail.Update();
                        foreach (ControlEx.UserItem userItem in pcenter.Datas)
                        {
                            if (flowId >= dgvSaleDetail.Rows.Count)
                            {
                                dgvSaleDetail.Rows.Add(1);
                            }
                            var iteminfo = userItem.itemInfo;
                            // Items without itemInfo are skipped and take no flow number.
                            if (iteminfo != null)
                            {
                                int cRowIndex = flowId - 1;
                                CopyDgvData(cRowIndex, null, iteminfo, userItem, userItem.power_id);
                                flowId++;
                            }
                        }

                        StatisTotal(false);
                    }

                    listUserItem = pcenter.Datas;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown and logged. The grid and listUserItem keep whatever state
                // they had reached when it was thrown.
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 判断是否是多scan促销
        /// </summary>
        /// <param name="msQty">数量</param>
        /// <returns></returns>
        private bool IsMSPromote(decimal msQty)
        {
            // Checks each quantity level from 1 to msQty for a multi-scan price below the
            // original. It returns false as soon as a below-cost price is refused, and true
            // otherwise.
            bool result = true;
            // Reads the current row, so CurrentRow must be set and its bi_item cell must hold an
            // item.
            bi_item itemInfo = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            decimal orgPrice = itemInfo.sale_prc;
            string unitType = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["unit_type"].Value);
            // Only base-unit (A) items that allow discounts, are not stored-value cards and are
            // not sold by WeChat self-sale are checked; all others return true.
            if (unitType == "A" && itemInfo.zk_flag == "1" && sellWay != SellWay.self_wxsale && itemInfo.itemcs_flag != "1")//自助不算
            {
                SpecLevelResult specResult = BizPrice.GetSpecLevelPrice(itemInfo);
                if (specResult != null && specResult.SpecLevels != null)
                {
                    for (int i = 1; i <= msQty; i++)
                    {
                        // Computes the level price for quantity i. Only prices below the original
                        // are tested against the purchase price.
                        decimal msValue = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, orgPrice, i, itemInfo.sale_prc);
                        if (msValue < orgPrice)
                        {
                            SalePriceRet sp = new SalePriceRet();
                            sp.Price = msValue;
                            sp.SaleType = "60";
                            Result salePrice = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.in_prc, "A", sp, msValue);
                            // For item_flag 00, a failed check blocks outright. A message without
                            // a failure asks the operator instead, and answering No blocks.
                            if (!salePrice.bResult && itemInfo.item_flag == "00")   //不允许低于进价则多sacn不发效
                            {
                                MessageBoxEx.Show(salePrice.errMsg);
                                return false;
                            }
                            if (!string.IsNullOrEmpty(salePrice.errMsg) && itemInfo.item_flag == "00")
                            {
                                DialogResult result1 = MessageBoxEx.Show(this, salePrice.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (result1 == DialogResult.No)//不允许低于进价则多sacn不发效
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// A sale is in progress when any row has a non-blank flow_id.
        /// </summary>
        private bool isSale()
        {
            foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(dr.Cells["flow_id"].Value))) return true;
            }
            return false;
        }

        /// <summary>
        /// 条形码
        /// </summary>
        private void BarCodeKey()
        {
            try
            {
                // The back timer is paused while the number pad is open and restarted in finally,
                // even when the search throws.
                tmrBack.Stop();//停止上次计时
                using (FrmNumInputItem fiItem = new FrmNumInputItem(OperType.Item))
                {
                    isListen = false;
                    fiItem.TopMost = true;
                    fiItem.StartPosition = FormStartPosition.CenterScreen;
                    DialogResult dReslut = fiItem.ShowDialog();
                    if (dReslut == DialogResult.Yes)
                    {
                        this.txtBarcode.Text = fiItem.Result;
                        if (!string.IsNullOrWhiteSpace(fiItem.Result))
                        {
                            string bartemp = fiItem.Result;
                            // When a pay code is pending and the entry contains SysPara.PayCode,
                            // the pending flag is cleared and the global count drops by one.
                            if (isPayCode && bartemp.Contains(SysPara.PayCode))
                            {
                                isPayCode = false;
                                SysPara.PayCodeCount--;
                                Log.WriteDebug(this.GetType(), "Count:" + SysPara.PayCodeCount);
                            }

                            // Times the item search and logs the elapsed milliseconds. The barcode
                            // box is cleared only after the search returns.
                            Stopwatch watch = new Stopwatch();
                            watch.Reset();
                            watch.Start();
                            SechItem(new bi_itemparam { sechkey = bartemp }, 0, false);
                            watch.Stop();
                            Log.Debug("运行时间:" + watch.Elapsed.TotalMilliseconds);
                            txtBarcode.Text = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ey)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ey);
            }
            finally
            {
                tmrBack.Start();//重新计时
            }
        }

        /// <summary>
        /// 是否有有效的付款方式
        /// </summary>
        /// <returns></returns>
        private bool IsValidPay()
        {
            return true;
        }
        /// <summary>
        /// 可支付的金额(含打折品)
        /// </summary>
        /// <returns></returns>
        private decimal getPayable()
        {
            // Sums sale_amt over rows that can take a whole-order discount. Such rows hold an
            // item, are not stored-value cards, have a non-zero amount and have zk_flag 1. When
            // IsMoreDiscount is 1, rows already priced below org_price are also left out. For
            // example, rows of 10 (discountable), 5 (already promoted) and 8 (stored-value) give
            // 10.
            decimal Favsum = 0;
            bi_item itemInfo = null;
            string isMore = BizSystem.GetValue("IsMoreDiscount", false);//满减满送否允许改价

            foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
            {
                itemInfo = (bi_item)dr.Cells["bi_item"].Value;
                if (itemInfo == null)
                {
                    continue;
                }
                decimal salePrice = Utils.ToDecimal(dr.Cells["org_price"].Value);
                decimal specPrice = Utils.ToDecimal(dr.Cells["sale_price"].Value);
                if (specPrice < salePrice)
                {
                    if (isMore == "1")
                    {
                        continue;
                    }
                }

                if (itemInfo.itemcs_flag == "1")//储值卡
                {
                    continue;
                }
                if (Utils.ToDecimal(dr.Cells["sale_amt"].Value) == 0)
                {
                    continue;
                }
                if (itemInfo.zk_flag == "1")//允许打折
                {
                    Favsum += Utils.ToDecimal(dr.Cells["sale_amt"].Value);
                }
            }
            return Favsum;
        }
        /// <summary>
        /// Applies a discount type to each eligible row through BizPrice.ChangePrice. CancelDis
        /// restores the normal sale price and clears marker 31, None applies the current price
        /// again, and any other type multiplies the price by disrebate and marks the row 31. Totals
        /// are then refreshed and the details and new total are returned.
        /// </summary>
        private FrmPay.DiscountItemInfo frm_ItemDiscount(FrmPay.DisType disType, decimal disrebate,List<OrderItemControl> _ItemControl)
        {
            bi_item itemInfo = null;
            string isMore = BizSystem.GetValue("IsMoreDiscount", false);//满减满送否允许改价

            foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
            {
                itemInfo = (bi_item)dr.Cells["bi_item"].Value;
                if (itemInfo == null)
                {
                    continue;
                }
                decimal salePrice = Utils.ToDecimal(dr.Cells["org_price"].Value);
                decimal specPrice = Utils.ToDecimal(dr.Cells["sale_price"].Value);
                // Already-promoted rows are skipped only when a discount is being applied, so
                // CancelDis and None still reach them.
                if (disType != FrmPay.DisType.CancelDis && disType != FrmPay.DisType.None)
                {
                    if (specPrice < salePrice)
                    {
                        if (isMore == "1")
                        {
                            continue;
                        }
                    }
                }

                if (itemInfo.itemcs_flag == "1")//储值卡
                {
                    continue;
                }
                // Zero-amount rows are skipped unless marked 31, so a row discounted to zero can
                // still be cancelled.
                if (Utils.ToDecimal(dr.Cells["sale_amt"].Value) == 0 && Utils.ToStringEx(dr.Cells["SpecType"].Value) != "31")
                {
                    continue;
                }
                if (itemInfo.zk_flag == "1")//允许打折
                {
                    if (disType == FrmPay.DisType.CancelDis)
                    {
                        SalePriceRet sp = new SalePriceRet();
                        sp = BizPrice.GetSalePrice(itemInfo, itemInfo.unit_type, vipType, isIntegral, 0, vipInfo);
                        decimal price = Utils.ToDecimal(sp.Price);
                        BizPrice.ChangePrice(dgvSaleDetail, dr.Index, price);
                        if (Utils.ToStringEx(dr.Cells["SpecType"].Value) == "31") dr.Cells["SpecType"].Value = "";
                    }
                    else if (disType == FrmPay.DisType.None)
                    {
                        BizPrice.ChangePrice(dgvSaleDetail, dr.Index, Utils.ToDecimal(dr.Cells["sale_price"].Value));
                    }
                    else
                    {
                        // For example, a price of 20 with disrebate 0.9 becomes 18.
                        BizPrice.ChangePrice(dgvSaleDetail, dr.Index, Utils.ToDecimal(dr.Cells["sale_price"].Value) * disrebate);
                        dr.Cells["SpecType"].Value = "31";
                    }
                }
            }
            StatisTotal(true);
            return new FrmPay.DiscountItemInfo { details = GetSaleDetail(), disPay = Utils.ToDecimal(uTotalAmt.sale_amt) };
        }
        #region 礼券查询
        /// <summary>
        /// 礼券/防伪查询（礼券核销）
        /// </summary>
        /// <param name="barcode">券卡</param>
        private void TokenQuery(string barcode)
        {
            try
            {
                // An empty barcode is refused before any service call.
                if (string.IsNullOrEmpty(barcode))
                {
                    MessageBoxEx.Show("券号/条码不能为空,请确认!");
                    return;
                }
                if (!IsExistToken(barcode)) //校验是否有这张礼券，以及使用次数
                {
                    return;
                }
                // A token bound to a member number can be used only when the current member has
                // that same number.
                if (!string.IsNullOrEmpty(token.vip_no) && vipInfo?.vip_no != token.vip_no)
                {
                    MessageBoxEx.Show("当前礼券为指定会员的礼券,请输入当前会员消费!");
                    return;
                }
                tokenValue = token.cp_value;
                //核销金额根据券值和订单金额取最小
                chgAmt = tokenValue > Utils.ToDecimal(uTotalAmt.sale_amt) ? Utils.ToDecimal(uTotalAmt.sale_amt) : tokenValue;
                tokenNo = Utils.ToStringEx(token.card_id);
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmShoppingToken), er.Message);
                // On failure all three token fields are reset, so a partly read token is not
                // carried forward.
                tokenValue = 0;
                chgAmt = 0;
                tokenNo = string.Empty;
                MessageBoxEx.Show("礼券查询失败:" + er.Message);
            }
        }
        /// <summary>
        /// 判断是否存在这张礼券
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        private bool IsExistToken(string barcode)
        {
            bool flag = true;
            // token and saleList are created again on each call.
            token = new vip_tokenResult();
            saleList = new List<string>();
            vip_tokenParam param = new vip_tokenParam();
            param.softid = SysPara.softid;
            // The card statuses go to the service as a single string of quoted, comma-separated
            // codes.
            param.card_status = "'4','5','6'";
            param.branch_jg = Utils.ToStringEx(SysPara.BranchNo);
            // Both card_id and cp_barcode receive the same lower-cased, trimmed entry.
            param.card_id = barcode.ToLower().Trim();//  以前用这个字段匹配，现在后台改用CP_BARCODE,两个字段都写上一个工作就好了
            param.cp_barcode = barcode.ToLower().Trim();
            param.isSelfCash = true;
            //调取服务
            Result result = bllToken.GetGiftTokenList(param);
            if (result.bResult)
            {
                List<vip_tokenResult> list = JsonHelp.ToObject<List<vip_tokenResult>>(Utils.ToStringEx(result.oResult));
                // Only the first returned token is kept. An empty list leaves a new object with no
                // card_id, which the check below refuses.
                if (list.Count > 0) token = list.FirstOrDefault();
                // If saleList already has entries, a token whose card_id matches one of them is
                // cleared as used. Otherwise its card_id is recorded.
                if (saleList.Count > 0 && token != null && !string.IsNullOrEmpty(token.card_id))
                {
                    foreach (string word in saleList) //字符串列表：saleList赋已使用的token值
                    {
                        if (token.card_id == word)
                        {
                            token = null;
                            break;
                        }
                    }
                }
                else
                    saleList.Add(token.card_id);
            }
            else
            {
                MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + result.errMsg);
                return false;
            }

            if (token == null || string.IsNullOrEmpty(token.card_id))
            {
                MessageBoxEx.Show("券号/条码有误或已消费,请确认!");
                return false;
            }
            else
            {
                decimal sum;
                // Category limits are checked only for members with a WeChat open id, using the
                // gift record returned by GetVipGift.
                if (!string.IsNullOrEmpty(vipInfo?.wx_openid))
                {
                    MILELOR.Cloud.POS.Model.wshop_t_vipgift Gifttoken = GetVipGift(param);
                    // A limit applies when the gift has a barcode or gift number and also a
                    // category list.
                    if ((!string.IsNullOrEmpty(Gifttoken?.barcode) || !string.IsNullOrEmpty(Gifttoken?.gift_no)) && !string.IsNullOrEmpty(Gifttoken?.giftclsno))//判断是否有商品限制  :一定要有判断字段
                    {
                        List<pos_detail> cpList = new List<pos_detail>();
                        string[] sin = Gifttoken?.giftclsno.Split(',');
                        foreach (string tmp in sin)
                        {
                            if (!string.IsNullOrEmpty(tmp))
                            {
                                // Each comma-separated category is matched as a prefix of cls_no,
                                // and empty entries are skipped.
                                List<pos_detail> cptempList = pos_Details.Where(t => t.cls_no.StartsWith(tmp)).ToList();
                                if (cptempList != null && cptempList.Count > 0)
                                    cpList.AddRange(cptempList);
                            }
                        }
                        if (cpList.Count <= 0)
                        {
                            MessageBoxEx.Show("当前单据不包含礼券允许的商品类别,不予使用!");
                            return false;
                        }
                        decimal sum1 = Utils.ToDecimal(cpList.Distinct().Sum(t => t.real_amt));
                        // The token's minimum spend is compared with the real_amt total of the
                        // matched detail lines.
                        if (token.low_amt > 0 && token.low_amt > sum1)
                        {
                            MessageBoxEx.Show("满足条件商品的总金额小于礼券的最低消费额,不予使用!");
                            return false;
                        }
                    }
                }
                // The base is the order total plus the values of already checked tokens minus
                // their minimum spends. For example, a sale of 80 with one checked token of value
                // 20 and minimum 100 gives 0, so a new token with low_amt 50 is refused.
                sum = Utils.ToDecimal(uTotalAmt.sale_amt) + this.checkTokenList.Sum(t => t.cp_value) - this.checkTokenList.Sum(t => t.low_amt);
                if (token.low_amt > 0 && token.low_amt > sum)
                {
                    MessageBoxEx.Show("单据总金额小于礼券的最低消费额,不予使用!");
                    return false;
                }
            }
            return flag;
        }
        #endregion
    }
}
