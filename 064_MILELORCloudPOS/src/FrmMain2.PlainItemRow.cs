/*
 * Adds one scanned or looked-up item to the sale grid dgvSaleDetail, either by raising the
 * quantity of a matching line already in the basket or by filling in the next empty line at index
 * flowId - 1. Both paths first ask FrmCommon.CheckItemQty whether the total quantity may be sold,
 * then work out price, tiered price, rounding, discount text, pack count, live stock, customer
 * display text and spoken feedback. State shared with the rest of the form includes flowId,
 * ScanItemAddRow, poisonQty, strReMark, vipType, sellWay and the grid cells themselves. When a
 * weighed item fails the stock check and less than one unit is left, the cashier is offered a
 * dialog to sell that remainder instead.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using WindowsInput;
using WindowsInput.Native;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {

        /// <summary>
        /// The caller passes the price already resolved for this item in sale_prc, sale_amt and
        /// salePriceRet; unitType is "A" or "B", and "B" means the large unit of unit_factor base
        /// units. The method returns nothing, so callers see the outcome through the grid, through
        /// flowId, which moves on only when a new line was written, and through ScanItemAddRow,
        /// which holds the merged row index or -1. sechkey_old is written into the barcode column
        /// of a new line as given.
        /// </summary>
        private void itemInfo_LS(bi_item itemInfo, bool isItemFalg, string unitType, decimal sale_amt, decimal sale_prc, SalePriceRet salePriceRet, decimal addNum, string searchKey = "", int scanshop = 0, bool isUpdatePrice = false, string memo = "", bool reFresh = false, string saleMan = "", string saleManName = "", string sechkey_old = "",bool IsScanAmt = false)
        {
            //addNum 需销售数量
            try
            {
                // Both rounding settings are read once here and used by every rounding step below,
                // in the merge path, the new-line path and the remainder dialog.
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyround = BizSystem.GetValue(SysIds.moneyround, false);
                // Filled by ExistsSaleList through ref, and only read when the merge branch is
                // taken.
                int existsRow = 0;
                decimal IsscanQty = 0; decimal qty = 0;
                // addQty is the quantity of this scan in base units and is used only in the stock
                // checks. It stays 1 for a plain base-unit scan.
                decimal addQty = 1;
                decimal ExistsPacket = 0;

                // Reset on every call, so -1 after the call means no existing line was merged. The
                // value is only set again at the end of a successful merge.
                ScanItemAddRow = -1;

                #region 计算销售数量等
                // For a large-unit scan the stock check needs base units. For example, item_qty 1
                // with unit_factor 6 gives addQty 6.
                if (unitType == "B")
                {
                    addQty = itemInfo.item_qty * itemInfo.unit_factor;
                }
                #endregion

                // The tier table is looked up once and shared by the per-unit loop of the merge
                // path and the single-price step of the new-line path. A null result or null
                // SpecLevels skips tiered pricing in both.
                SpecLevelResult specResult = BizPrice.GetSpecLevelPrice(itemInfo);
                // Because & binds tighter than &&, ExistsSaleList runs, and fills existsRow, only
                // when the ScanItemAdd setting is "1" and isItemFalg is true. Otherwise, or when
                // no matching line exists, the scan becomes a new line.
                if (BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1" & isItemFalg && ExistsSaleList(itemInfo, unitType, ref existsRow))
                {
                    // qty keeps the line's quantity in its own unit, which is later written back.
                    // IsscanQty is the same amount in base units for the stock check, so a row of
                    // 2 boxes with unit_factor 12 gives IsscanQty 24.
                    IsscanQty = qty = Utils.ToDecimal(dgvSaleDetail["item_qty", existsRow].Value);
                    if (unitType == "B")
                    {
                        IsscanQty = qty * itemInfo.unit_factor;
                    }

                    // qtyCount is how much the merged line grows by, in the line's own unit. It
                    // defaults to the requested addNum, becomes item_qty for itemcs_flag "1"
                    // items, and is forced negative for a sales return so the line moves further
                    // below zero.
                    var qtyCount = addNum;

                    if (itemInfo.itemcs_flag == "1")
                    {
                        qtyCount = itemInfo.item_qty;
                    }


                    if (sellWay == SellWay.POS_SalesReturn)
                    {
                        qtyCount = -Math.Abs(qtyCount);
                    }

                    // The check sees the existing base quantity plus this scan, for example 24 +
                    // 12 = 36 for one more box of 12. If it fails, this branch does nothing
                    // further and no line is added.
                    if (FrmCommon.CheckItemQty(this, itemInfo, IsscanQty + addQty, sellWay))
                    {
                        // Item flags "01" and "02" are formatted as weights, and every other flag
                        // as a count.
                        if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                            dgvSaleDetail["item_qty", existsRow].Value = BizCommon.FormatWeight(qty + qtyCount);
                        else
                            dgvSaleDetail["item_qty", existsRow].Value = BizCommon.FormatQty(qty + qtyCount);


                        // For itemcs_flag "1" the amount grows by one unit price on top of the old
                        // amount, for example 10.00 + 5.00 = 15.00, whatever qtyCount is. Other
                        // items are recomputed as the quantity just written times the line's
                        // price, so the qty cell must be updated first.
                        if (itemInfo.itemcs_flag == "1")
                            dgvSaleDetail["sale_amt", existsRow].Value = Utils.ToStringAmtN((Utils.ToDecimal(dgvSaleDetail["sale_price", existsRow].Value) + Utils.ToDecimal(dgvSaleDetail["sale_amt", existsRow].Value)).ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);
                        else
                            dgvSaleDetail["sale_amt", existsRow].Value = Utils.ToStringAmtN((Utils.ToDecimal(dgvSaleDetail["item_qty", existsRow].Value) * Utils.ToDecimal(dgvSaleDetail["sale_price", existsRow].Value)).ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);


                        // The rounding amount is the per-unit roundAmt times the new quantity,
                        // each taken to two places first. For example, 0.02 per unit times 3 units
                        // gives 0.06.
                        dgvSaleDetail["round_amt", existsRow].Value = Utils.ToDecimal(Utils.ToStringAmtEx(salePriceRet.roundAmt, 2)) * Utils.ToDecimal(Utils.ToStringAmtEx(dgvSaleDetail["item_qty", existsRow].Value, 2));
                        // A merged line is no longer marked as coming from a scanned shopping
                        // list, whatever it was before.
                        dgvSaleDetail["scanshop", existsRow].Value = false;

                        // These memo fields are written to the merged line at existsRow.
                        dgvSaleDetail["item_memo", existsRow].Value = itemInfo.item_memo;
                        dgvSaleDetail["str_memo1", existsRow].Value = itemInfo.str_memo1;
                        dgvSaleDetail["str_memo2", existsRow].Value = itemInfo.str_memo2;
                        dgvSaleDetail["str_memo3", existsRow].Value = itemInfo.str_memo3;
                        dgvSaleDetail["num_memo1", existsRow].Value = itemInfo.num_memo1;
                        dgvSaleDetail["num_memo2", existsRow].Value = itemInfo.num_memo2;
                        dgvSaleDetail["num_memo3", existsRow].Value = itemInfo.num_memo3;
                        dgvSaleDetail["isEighteen", existsRow].Value = itemInfo.isEighteen;
                        dgvSaleDetail["valid_days", existsRow].Value = itemInfo.valid_days;
                        // The pack count is rebuilt from the new quantity and the unit type stored
                        // on the row, not from the unitType argument.
                        dgvSaleDetail["pack_qty", existsRow].Value = GetPackQty(Utils.ToDecimal(dgvSaleDetail["item_qty", existsRow].Value), itemInfo, Utils.ToStringEx(dgvSaleDetail["unit_type", existsRow].Value));
                        dgvSaleDetail["memo", existsRow].Value = strReMark;

                        // Tiered pricing on a merged line applies only to base-unit lines whose
                        // item has zk_flag "1", and only when there is no purchase limit or the
                        // limit type is not 1.
                        if (specResult != null && specResult.SpecLevels != null && unitType == "A" && itemInfo.zk_flag == "1" && (salePriceRet.Limit_Qty <= 0 || salePriceRet.Limit_Type != 1))
                        {
                            decimal totalSalePrie = 0;
                            // The absolute value lets a negative return quantity run the same
                            // loop. The sign is put back when sale_amt is written.
                            decimal item_qty = Math.Abs(Utils.ToDecimal(dgvSaleDetail["item_qty", existsRow].Value));
                            // The price is worked out for each unit, so each unit can fall into
                            // its own tier. For example, with a tier of 9.00 from the 3rd unit and
                            // a base price of 10.00, 4 units cost 10+10+9+9 = 38.00, shown as an
                            // average of 9.50. A fractional last unit is priced in proportion,
                            // and a quantity of 0 would divide by zero below.
                            bool useMemberPrice = !string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType);
                            // The bound i < item_qty + 1 also visits a final partial unit. For 2.5
                            // units, i runs 1, 2 and 3.
                            for (int i = 1; i < item_qty + 1; i++)
                            {
                                // Each unit starts again from the item's own price, so a tier
                                // price found for one unit does not become the base of the next.
                                decimal price = itemInfo.sale_prc;

                                // A member price is only used as the base when no promotion type
                                // had been set before the loop.
                                if (useMemberPrice)
                                {
                                    price = Utils.ToDecimal(salePriceRet.Price);
                                }

                                // The unit's position i is passed as the quantity, so the tier
                                // lookup decides the price for that single unit, given the base
                                // price and the item's list price.
                                decimal change_price = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, price, Convert.ToDecimal(i), itemInfo.sale_prc);

                                // A tier price is taken only when it is strictly below the price
                                // already resolved for the line. Otherwise the unit keeps that
                                // resolved price, so tiers can never raise a price.
                                if (change_price < salePriceRet.Price.Value)
                                {
                                    price = change_price;
                                    // The promotion type is recorded on the shared result and on
                                    // the row as soon as any single unit gets a tier price.
                                    salePriceRet.SaleType = SpecCode.MJCX;
                                    dgvSaleDetail["SpecType", existsRow].Value = salePriceRet.SaleType;
                                }
                                else
                                {
                                    price = salePriceRet.Price.Value;
                                }

                                totalSalePrie += price * Math.Min(1m, item_qty - (i - 1));

                            }

                            // The line shows the average unit price, total divided by the absolute
                            // quantity, so a quantity of 0 is not guarded here.
                            dgvSaleDetail["sale_price", existsRow].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(totalSalePrie / item_qty), SysPara.Instance.setupOpSet.IsAmtAddComma);
                            dgvSaleDetail["sale_amt", existsRow].Value = Utils.ToStringAmtN((sellWay == SellWay.POS_SalesReturn ? -totalSalePrie : totalSalePrie).ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);

                            // Settings "2" and "12" turn on amount rounding. Here it works on the
                            // line total just computed, and any difference goes to the merged
                            // line at existsRow.
                            if ((IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12"))
                            {
                                bool IsSplitRound = false;
                                // The total is rounded through GetPosdecimal. If the result equals
                                // the total, round_amt keeps the per-quantity value written above.
                                decimal currsalamt = BizPrice.GetPosdecimal(totalSalePrie);

                                if (currsalamt != totalSalePrie)
                                {
                                    dgvSaleDetail["round_amt", existsRow].Value = Utils.ToStringAmtEx(totalSalePrie - currsalamt, 2);
                                    IsSplitRound = true;
                                }
                                sale_amt = currsalamt;
                                dgvSaleDetail["sale_amt", existsRow].Value = Utils.ToStringAmtN((sellWay == SellWay.POS_SalesReturn ? -currsalamt : currsalamt).ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);

                                // Price-rounding type "20" is set only when rounding really
                                // changed the amount and moneyround is not "0". On this path it
                                // goes only into salePriceRet and is not written to the row.
                                if (IsSplitRound && moneyround != "0")//应收舍零计算 售价原因
                                {
                                    salePriceRet.SaleType = "20";//价格取整
                                }
                            }

                            // Only the supermarket trade shows a discount percentage on merged
                            // lines. For example, an average of 9.50 against an original 10.00
                            // gives 95 before the "%" sign.
                            if (SysPara.Trade == PosTrade.Supermarket)
                            {

                                // org_price is read from the row as it was filled in when the line
                                // was first created, and a zero value skips the discount so
                                // nothing is divided by zero.
                                decimal org_price = Utils.ToDecimal(dgvSaleDetail.Rows[existsRow].Cells["org_price"].Value);
                                decimal sale_prices = Utils.ToDecimal(dgvSaleDetail["sale_price", existsRow].Value);

                                if (org_price != 0)
                                    dgvSaleDetail.Rows[existsRow].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_prices / org_price * 100)) + "%";


                            }

                        }

                        // Stock lookup errors are caught and logged on their own, so a failed
                        // server call leaves the merged line in place and lets the video and voice
                        // steps still run.
                        try
                        {
                            // The live stock is only fetched for normal sales when the network is
                            // up. This merge path runs when stock_flag is "1", the same test as
                            // the new-line path below.
                            if (sellWay != SellWay.POS_SalesReturn && sellWay != SellWay.POS_ReturnGoods && itemInfo.item_id != 0 && itemInfo.cs_flag != "05" && itemInfo.stock_flag == "1" && SysPara.Net)
                            {
                                //查询库存
                                string iditem = Utils.ToStringEx(itemInfo.item_id);

                                // Items with cs_flag "04" skip the split lookup. For the others, a
                                // non-zero id from GetAutoSplitInfo means the stock shown is that
                                // linked item's stock, not the scanned one's.
                                if (itemInfo.cs_flag != "04")
                                {
                                    //这里查询出起拆商品,并取起拆商品的库存展示出来
                                    int iid = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                                    // 如果有商品起拆设置
                                    if (iid != 0)
                                    {
                                        bi_item bi = bizItemInfo.GetItemInfo(Utils.ToStringEx(iid));
                                        // 查询起拆商品
                                        iditem = iid.ToString();
                                    }
                                }
                                // The server is only asked when the stock column is visible, so
                                // hiding the column also avoids the network call on every scan.
                                if (dgvSaleDetail.Columns["stock_qty"].Visible)
                                {
                                    Result resultStock = bizstock.GetSerStockNum(iditem);
                                    if (resultStock.bResult)
                                    {
                                        // The cell is updated only on a successful result. On
                                        // failure it keeps whatever stock value it had before.
                                        dgvSaleDetail["stock_qty", existsRow].Value = Utils.ToDecimal(resultStock.oResult);
                                    }
                                }



                            }
                        }
                        catch (Exception ee)
                        {
                            Log.WriteLog(this.GetType(), ee);
                        }

                        // When the video option is on, the customer display gets the item number
                        // and the added quantity, centred to 40 characters.
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo djVideo = new DJVideo();
                            string message = "商品,货号(" + itemInfo.item_subno + ")数量累加" + qtyCount.ToString();
                            message = djVideo.PaddingCenter(message, 40);
                            List<string> msg = new List<string>();
                            msg.Add(message);
                            djVideo.SendVideoMsg(Utils.ToStringEx((int)SysPara.ComLedOper.SaleQty_Add), msg);
                        }


                        // The spoken feedback runs on a worker task so text-to-speech does not
                        // block the till. The line's price is read from the grid before it starts.
                        string speakPrc = Utils.ToStringAmtEx(dgvSaleDetail["sale_price", existsRow].Value, 2);
                        // The task is fire-and-forget, so the method returns without waiting for
                        // speech, and any error inside is logged inside the task.
                        Task.Factory.StartNew(() =>
                        {
                            string str = "查询成功";
                            try
                            {
                                // A blank or whitespace-only template falls back to the default
                                // phrase. The $itemName$ and $itemPrc$ placeholders are then
                                // replaced with the item name and the two-place price read before
                                // the task started.
                                var strNew = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                if (strNew == "")
                                    strNew = "查询成功";
                                str = strNew.Replace("$itemName$", itemInfo.item_name).Replace("$itemPrc$", speakPrc); ;


                            }
                            catch (Exception err)
                            {
                                Log.WriteLog(this.GetType(), err);
                            }

                            // Speech needs three settings together: voice on, a non-blank system
                            // voice and voice on item search. Otherwise the built text is
                            // discarded.
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                            {
                                try
                                {
                                    Log.WriteDebug("语音播报：" + str);
                                    Log.OperLog("语音播报：" + str);
                                    BWWinTTSSDK.BWTTSSpeek(str);

                                }
                                catch (Exception err)
                                {
                                    Log.WriteInfo(typeof(FrmMain2), err.Message);
                                }
                            }

                        });




                        // A null, empty or all-blank poison flag counts as "0". Only drug sales in
                        // chain stores with a non-"0" flag add to poisonQty, and a return adds a
                        // negative qtyCount.
                        string strIsPoison = itemInfo.poison_flag;
                        strIsPoison = string.IsNullOrEmpty(strIsPoison) ? "0" : strIsPoison.Trim();
                        if (strIsPoison == "")
                            strIsPoison = "0";
                        if (sellWay == SellWay.POS_SaleDrugs && SysPara.Trade == PosTrade.Chain_Stores && strIsPoison != "0")
                            poisonQty += qtyCount;

                        // Set only at the very end of a successful merge, so a non-negative value
                        // tells the caller which row changed.
                        ScanItemAddRow = existsRow;

                    }
                }
                else
                {
                    // qty here is the quantity of this item already in the basket, so the check
                    // below covers the whole basket and not only this scan.
                    qty = ExistsSaleQty(itemInfo);
                    // For weighed items with a weight other than 1, both weights are rounded to 4
                    // places. addQty is the weight of this scan, and the check below adds the
                    // existing basket quantity through qty.
                    if (itemInfo.item_flag == "01" && itemInfo.item_qty != 1)//称重商品
                    {
                        itemInfo.item_qty = Math.Round(itemInfo.item_qty, 4);
                        addNum = Math.Round(addNum, 4);
                        addQty = itemInfo.item_qty;
                    }

                    // The new line's position among lines of this item, one more than GetMSQty
                    // returns, is used as the tier index below. For example, a result of 2 prices
                    // this line as the 3rd.
                    ExistsPacket = GetMSQty(itemInfo) + 1;

                    // When the check fails, control goes to the else branch at the end, which can
                    // offer to sell a weighed remainder.
                    if (FrmCommon.CheckItemQty(this, itemInfo, qty + addQty, sellWay))
                    {
                        // With PosMustInputItemNo set to "1" and no salesperson passed in, the
                        // cashier must pick one before the line is written. A failed authorization
                        // or a cancelled dialog returns at once and adds nothing.
                        string mustInputSale = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                        if (mustInputSale == "1" && string.IsNullOrEmpty(saleMan))
                        {
                            //销售前弹出对话框要求输入营业员
                            string curSaleMan = string.Empty;
                            string curSaleManName = string.Empty;
                            bi_item dgvItem = new bi_item();

                            // The loop keeps the salesperson cells of the last row holding an
                            // item, found through the bi_item cell that every new line stores, and
                            // passes them to the dialog as defaults.
                            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                            {
                                dgvItem = (bi_item)row.Cells["bi_item"].Value;
                                if (dgvItem == null)
                                    continue;
                                curSaleMan = Utils.ToStringEx(row.Cells["sale_manname"].Value);
                                curSaleManName = Utils.ToStringEx(row.Cells["sale_man"].Value);
                            }

                            using (FrmSaleMan frm = new FrmSaleMan(curSaleMan, curSaleManName))
                            {
                                bool isok = false;
                                // Permission is checked with the lower-cased form Tag before the
                                // dialog opens.
                                isok = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower(), "", "");
                                if (!isok)
                                {
                                    return;
                                }
                                frm.TopMost = true;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    string curSaleManNew = frm.saleManName;
                                    // Names longer than 6 characters are cut to their first 6
                                    // characters plus "...". For example, an 8-character name
                                    // shows 6 characters and the dots.
                                    lblSaleMan.Text = curSaleManNew.Length > 6 ? curSaleManNew.Substring(0, 6) + "..." : curSaleManNew;
                                    // New lines are written into row index flowId - 1, so a grid
                                    // row at that index must already exist. flowId is 1-based and
                                    // moves on only after the line is complete.
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_man"].Value = frm.saleMan;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = frm.saleManName;
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((int)OperType.ACTION_SALES_OPEN),
                                        oper_txt = string.Format("商品货号：{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, itemInfo.item_subno)
                                    });
                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo djVideo = new DJVideo();
                                        string message = string.Format("商品货号：{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, itemInfo.item_subno);
                                        message = djVideo.PaddingCenter(message, 40);
                                        List<string> msg = new List<string>();
                                        msg.Add(message);
                                        djVideo.SendVideoMsg(Utils.ToStringEx((int)OperType.ACTION_SALES_OPEN), msg);
                                    }

                                }
                                else
                                {
                                    return;
                                }
                            }
                        }



                        // A salesperson passed by the caller is written straight onto the line,
                        // with the same 6-character label rule.
                        if (!string.IsNullOrEmpty(saleMan))
                        {
                            string curSaleManNew = saleManName;
                            lblSaleMan.Text = curSaleManNew.Length > 6 ? curSaleManNew.Substring(0, 6) + "..." : curSaleManNew;
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_man"].Value = saleMan;
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = saleManName;
                        }
                        dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                        dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;

                        dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = strReMark;

                        if (itemInfo.unit_type == "A")
                        {
                            //如果条码是称重条码，并且设置是取具体的信息，那么直接查询出来最新的
                            if (itemInfo.isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                            {

                                bi_item biF = bizItemInfo.GetItemInfo(Utils.ToStringEx(itemInfo.item_id));
                                if (biF != null)
                                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(biF.sale_prc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                                else
                                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(itemInfo.sale_prc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                            }
                            else
                            {
                                dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(itemInfo.sale_prc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                            }
                            // codeNew holds the item's base-unit barcode, while barcode keeps the
                            // search key exactly as it was entered.
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = sechkey_old;
                        }
                        else if (itemInfo.unit_type == "B")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = sechkey_old;

                            // Outside branch "0000" the large-unit price is re-fetched with
                            // unitType + "S", for example "BS". big_saleprc is only overwritten
                            // when the lookup succeeds.
                            if (SysPara.BranchNo != "0000")
                            {
                                SalePriceRet result = BizPrice.GetbranchPrice(itemInfo, unitType + "S");
                                if (result.bResult)
                                    itemInfo.big_saleprc = result.Price.Value;
                            }


                            if (itemInfo.isEighteen && SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                            {

                                bi_item biF = bizItemInfo.GetItemInfo(Utils.ToStringEx(itemInfo.item_id));
                                // The large-unit original price is big_saleprc, or the base price
                                // times unit_factor when big_saleprc is 0. For example, 2.50 × 12
                                // gives 30.00.
                                if (biF != null)
                                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(biF.big_saleprc == 0 ? biF.sale_prc * itemInfo.unit_factor : biF.big_saleprc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                                else
                                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(itemInfo.big_saleprc == 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                            }
                            else
                                dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(itemInfo.big_saleprc == 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                        }

                        dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;//商品名称
                        // On a sales return the quantity is stored negative whatever sign addNum
                        // has. Weighed items "01" and "02" use the weight format.
                        if (sellWay == SellWay.POS_SalesReturn)
                        {
                            if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(-Math.Abs(addNum));//数量
                            else
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(-Math.Abs(addNum));
                        }
                        else
                        {
                            if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(Math.Abs(addNum));//数量
                            else
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(addNum);
                        }
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;//销售单位
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = itemInfo.item_size;//规格
                        // This per-unit rounding amount can be replaced further down when amount
                        // rounding changes sale_amt.
                        dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 2); //舍零金额

                        dgvSaleDetail.Rows[flowId - 1].Cells["item_demo"].Value = itemInfo.item_demo;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_memo"].Value = itemInfo.item_memo;
                        dgvSaleDetail.Rows[flowId - 1].Cells["str_memo1"].Value = itemInfo.str_memo1;
                        dgvSaleDetail.Rows[flowId - 1].Cells["str_memo2"].Value = itemInfo.str_memo2;
                        dgvSaleDetail.Rows[flowId - 1].Cells["str_memo3"].Value = itemInfo.str_memo3;
                        dgvSaleDetail.Rows[flowId - 1].Cells["num_memo1"].Value = itemInfo.num_memo1;
                        dgvSaleDetail.Rows[flowId - 1].Cells["num_memo2"].Value = itemInfo.num_memo2;
                        dgvSaleDetail.Rows[flowId - 1].Cells["num_memo3"].Value = itemInfo.num_memo3;
                        dgvSaleDetail.Rows[flowId - 1].Cells["valid_days"].Value = itemInfo.valid_days;// 有效天数



                        // Single-step tier pricing for a new line uses the same conditions as the
                        // merge path, but skips itemcs_flag "1" items. The whole line gets the one
                        // price of its position, not an average.
                        if (specResult != null && specResult.SpecLevels != null && itemInfo.unit_type == "A" && itemInfo.zk_flag == "1" && (salePriceRet.Limit_Qty <= 0 || salePriceRet.Limit_Type != 1) && itemInfo.itemcs_flag != "1")
                        {
                            decimal price = itemInfo.sale_prc;

                            // A member price replaces the list price as the base only when a
                            // member type is set and no promotion type came with the price.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                price = Utils.ToDecimal(salePriceRet.Price);
                            }

                            decimal change_price = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, price, Convert.ToDecimal(ExistsPacket), itemInfo.sale_prc);

                            // When the tier price is lower, both the unit price and the amount are
                            // replaced, the amount as tier price times addNum, and the line is
                            // tagged with type "60".
                            if (change_price < salePriceRet.Price.Value)
                            {
                                sale_prc = change_price;
                                sale_amt = sale_prc * addNum;
                                salePriceRet.SaleType = "60";
                            }



                        }

                        // The discount uses the price after any tier step, so the tier change
                        // shows in the percentage. A zero original price skips it.
                        var org_prc = Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value);
                        if (org_prc != 0)
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_prc / org_prc * 100)) + "%";// 折扣率

                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(sale_prc), SysPara.Instance.setupOpSet.IsAmtAddComma);// 售价

                        // Amounts from weighed 18-digit codes and from scanned shopping lists
                        // follow the CZBarAmtRule setting, where an empty value counts as "0".
                        // Other amounts are rounded to two places by ToStringAmtEx.
                        if (itemInfo.isEighteen)
                        {
                            string ruleCal = BizSystem.GetValue(SysIds.CZBarAmtRule, false);//舍弃方式:0四舍五入1舍弃
                            if (string.IsNullOrEmpty(ruleCal))
                            {
                                ruleCal = "0";
                            }
                            // 是称重18位码
                            if (ruleCal == "1")
                            {
                                // Rule "1" drops extra decimals instead of rounding, for example
                                // 12.349 becomes 12.34.
                                sale_amt = Utils.ToDecimal(Utils.ToDecimalCut(sale_amt, 2));
                            }
                            else
                            {
                                sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(sale_amt, 2));
                            }
                        }
                        else
                        {
                            if (scanshop == 1)
                            {
                                string ruleCal = BizSystem.GetValue(SysIds.CZBarAmtRule, false);//舍弃方式:0四舍五入1舍弃
                                if (string.IsNullOrEmpty(ruleCal))
                                {
                                    ruleCal = "0";
                                }
                                if (ruleCal == "1")
                                {
                                    sale_amt = Utils.ToDecimal(Utils.ToDecimalCut(sale_amt, 2));
                                }
                                else
                                {
                                    sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(sale_amt, 2));
                                }
                            }
                            else
                                sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(sale_amt, 2));
                        }


                        // Amount rounding on a new line works on the two-place sale_amt from
                        // above. The rounded result is itself taken to two places before it is
                        // compared.
                        if ((IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12"))
                        {
                            bool IsSplitRound = false;
                            decimal currsalamt = BizPrice.GetPosdecimal(sale_amt);
                            //分舍分入
                            currsalamt = Utils.ToDecimal(Utils.ToStringAmtEx(currsalamt, 2));

                            if (currsalamt != sale_amt)
                            {
                                // The difference replaces the per-unit rounding amount written
                                // earlier, so round_amt then holds only the amount rounding.
                                dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(sale_amt - currsalamt, 2);
                                IsSplitRound = true;
                            }
                            sale_amt = currsalamt;

                            if (IsSplitRound && moneyround != "0")
                            {
                                salePriceRet.SaleType = "20"; //价格取整
                            }
                        }



                        // A manual price change always shows type "30". Otherwise the type
                        // recorded so far is shown, including "60" or "20" set above, so the tier
                        // and rounding steps must run before this point.
                        if (isUpdatePrice)//手工改价判断
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = "30";
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("30");
                        }
                        else
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = salePriceRet.SaleType;
                        }

                        // The amount cell is negated for sales returns, while the local sale_amt
                        // stays positive.
                        if (sellWay == SellWay.POS_SalesReturn)
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = Utils.ToStringAmtN((-sale_amt).ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);
                        else
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = Utils.ToStringAmtN(sale_amt.ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);

                        // Type "40" lines store the item's master_id as the promotion sheet. All
                        // other types store the sheet number from the price result.
                        if (salePriceRet.SaleType == "40")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemInfo.master_id;
                        }
                        else
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                        }

                        dgvSaleDetail.Rows[flowId - 1].Cells["isEighteen"].Value = itemInfo.isEighteen;
                        // This overwrites the memo written near the top of the line. A non-blank
                        // form remark wins, and the memo argument is used only when the remark is
                        // blank.
                        dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = (!string.IsNullOrEmpty(strReMark) && strReMark.Trim() != "") ? strReMark : memo;
                        // Storing the item object here is what marks the row as an item line for
                        // the salesperson search above.
                        dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemInfo;
                        dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = itemInfo.unit_type;
                        dgvSaleDetail.Rows[flowId - 1].Cells["scanshop"].Value = (scanshop == 1) ? true : false; // 扫描购物单码

                        // The pack count is computed after the quantity and unit type cells are
                        // set, since it reads both back from the row.
                        dgvSaleDetail.Rows[flowId - 1].Cells["pack_qty"].Value = GetPackQty(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), itemInfo, Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value));


                        try
                        {
                            // The stock lookup repeats the merge path's rules, writes to the new
                            // row, and is logged and ignored on failure.
                            if (sellWay != SellWay.POS_SalesReturn && sellWay != SellWay.POS_ReturnGoods && itemInfo.item_id != 0 && itemInfo.cs_flag != "05" && itemInfo.stock_flag == "1" && SysPara.Net)
                            {
                                //查询库存
                                string iditem = Utils.ToStringEx(itemInfo.item_id);

                                if (itemInfo.cs_flag != "04")
                                {
                                    //这里查询出起拆商品,并取起拆商品的库存展示出来
                                    int iid = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                                    // 如果有商品起拆设置
                                    if (iid != 0)
                                    {
                                        bi_item bi = bizItemInfo.GetItemInfo(Utils.ToStringEx(iid));
                                        // 查询起拆商品
                                        iditem = iid.ToString();
                                    }
                                }
                                if (dgvSaleDetail.Columns["stock_qty"].Visible)
                                {
                                    Result resultStock = bizstock.GetSerStockNum(iditem);
                                    if (resultStock.bResult)
                                    {
                                        dgvSaleDetail.Rows[flowId - 1].Cells["stock_qty"].Value = Utils.ToDecimal(resultStock.oResult);
                                    }
                                }

                            }
                        }
                        catch (Exception ee)
                        {
                            Log.WriteLog(this.GetType(), ee);
                        }


                        dgvSaleDetail.Rows[flowId - 1].Cells["IsScanAmt"].Value = IsScanAmt?"1":"0";
                        // The customer display gets two lines: the name padded to 40, then number,
                        // quantity, price and amount padded to 18, 6, 8 and 8 characters.
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo djVideo = new DJVideo();
                            List<string> msg = new List<string>();
                            var itemName = djVideo.PaddingRight(itemInfo.item_name, 40);
                            var itemNo = djVideo.PaddingRight(itemInfo.item_subno, 18);
                            var itemNum = djVideo.PaddingRight(Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 6);
                            var itemPrice = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value).ToString("F2"), 8);
                            var totalPrice = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value).ToString("F2"), 8);
                            msg.Add(itemName);
                            msg.Add(itemNo + itemNum + itemPrice + totalPrice);
                            djVideo.SendVideoMsg(Utils.ToStringEx((int)SysPara.ComLedOper.SalePrice_Time), msg);
                        }

                        // Voice feedback for a new line is only started when master_id is 0 or
                        // less. The spoken price is sale_prc after any tier step, to two places.
                        if (itemInfo.master_id <= 0)
                        {
                            Task.Factory.StartNew(() =>
                            {
                                string str = "查询成功";
                                if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                                {
                                    try
                                    {
                                        //----------------------------语音播报读取配置⭐⭐⭐--------------------
                                        var strNew = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                        if (strNew == "")
                                            strNew = "查询成功";
                                        str = strNew.Replace("$itemName$", itemInfo.item_name).Replace("$itemPrc$", sale_prc.ToString("F2"));
                                    }
                                    catch (Exception err)
                                    {
                                        Log.WriteLog(this.GetType(), err);
                                    }

                                    try
                                    {
                                        Log.OperLog("语音播报：" + str);
                                        BWWinTTSSDK.BWTTSSpeek(str);
                                    }
                                    catch (Exception err)
                                    {
                                        Log.WriteInfo(typeof(FrmMain2), err.Message);
                                    }
                                }

                            });
                        }

                        // The counter moves on only after every cell of row flowId - 1 is written.
                        // Advancing it earlier would send the remaining writes to the next row.
                        flowId++;
                       

                        // On a new line, addNum is added to the poison count as passed, and its
                        // sign is not changed for returns.
                        string strIsPoison = itemInfo.poison_flag;
                        strIsPoison = string.IsNullOrEmpty(strIsPoison) ? "0" : strIsPoison.Trim();
                        if (strIsPoison == "")
                            strIsPoison = "0";
                        if (sellWay == SellWay.POS_SaleDrugs && SysPara.Trade == PosTrade.Chain_Stores && strIsPoison != "0")
                            poisonQty += addNum;



                    }
                    else //不满足销售条件,自动弹出调整商品数量对话框;
                    {
                        // The fallback is offered only for weighed items with flag "01" that are
                        // not from a scanned shopping list. For any other failed check, this
                        // method adds no line.
                        if (itemInfo.item_flag == "01" && !(scanshop == 1))
                        {
                            // The cashier is asked only when the stock left is above 0 and below
                            // 1, for example 0.35. If the answer is No, nothing is added.
                            decimal QtyMax = FrmCommon.GetStockQty(itemInfo, qty);
                            if (QtyMax >0 && QtyMax < 1)
                            {
                                if (MessageBoxEx.Show(this, "当前商品库存数量为" + Convert.ToString(QtyMax) + ",是否继续销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    using (FrmItemEdit frm = new FrmItemEdit(OperType.Type_Qty, QtyMax))
                                    {
                                        frm.TopMost = true;
                                        frm.StartPosition = FormStartPosition.CenterScreen;
                                        if (frm.ShowDialog() == DialogResult.Yes)
                                        {
                                            // The entered quantity must be above 0 and at most the
                                            // remaining stock. Anything else shows an input error
                                            // and adds nothing, and a dialog closed without Yes
                                            // also adds nothing.
                                            if (frm.Result > 0 && frm.Result <= QtyMax)
                                            {
                                                string mustInputSale = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                                                if (mustInputSale == "1" && string.IsNullOrEmpty(saleMan))
                                                {
                                                    // Here the salesperson dialog opens with no
                                                    // defaults, and declining authorization or the
                                                    // dialog returns without adding the line.
                                                    using (FrmSaleMan frm2 = new FrmSaleMan("", ""))
                                                    {
                                                        bool isok = false;
                                                        isok = AuthOper.Authorized(Utils.ToStringEx(frm2.Tag).ToLower(), "", "");
                                                        if (!isok)
                                                        {
                                                            return;
                                                        }
                                                        frm2.TopMost = true;
                                                        if (frm2.ShowDialog() == DialogResult.OK)
                                                        {
                                                            string curSaleManNew = frm2.saleManName;
                                                            lblSaleMan.Text = curSaleManNew.Length > 6 ? curSaleManNew.Substring(0, 6) + "..." : curSaleManNew;
                                                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_man"].Value = frm2.saleMan;
                                                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = frm2.saleManName;
                                                            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.ACTION_SALES_OPEN), oper_txt = string.Format("商品货号：{2}，营业员编号：{0}，姓名：{1}", frm2.saleMan, frm2.saleManName, itemInfo.item_subno) });
                                                            if (SysPara.Instance.setupVideoSet.IsVideo)
                                                            {
                                                                DJVideo djVideo = new DJVideo();
                                                                string message = string.Format("商品货号：{2}，输入营业员,编号:{0}，姓名:{1}", frm2.saleMan, frm2.saleManName, itemInfo.item_subno);
                                                                message = djVideo.PaddingCenter(message, 40);
                                                                List<string> msg = new List<string>();
                                                                msg.Add(message);
                                                                djVideo.SendVideoMsg(Utils.ToStringEx((int)OperType.ACTION_SALES_OPEN), msg);
                                                            }

                                                        }
                                                        else
                                                        {
                                                            return;
                                                        }
                                                    }
                                                }

                                                if (!string.IsNullOrEmpty(saleMan))
                                                {
                                                    string curSaleManNew = saleManName;
                                                    lblSaleMan.Text = curSaleManNew.Length > 6 ? curSaleManNew.Substring(0, 6) + "..." : curSaleManNew;
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_man"].Value = saleMan;
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = saleManName;
                                                }
                                                dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                                                if (itemInfo.unit_type == "A")
                                                {
                                                    // On this path the original price is stored as
                                                    // FormatPrice output without the comma setting
                                                    // applied.
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = sechkey_old;
                                                }
                                                else if (itemInfo.unit_type == "B")
                                                {
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = sechkey_old;
                                                    if (SysPara.BranchNo != "0000")
                                                        itemInfo.big_saleprc = Utils.ToDecimal(salePriceRet.Price);
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(itemInfo.big_saleprc == 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                                                }
                                                dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;//商品名称
                                                if (sellWay == SellWay.POS_SalesReturn)
                                                {
                                                    if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(-Math.Abs(frm.Result));//数量
                                                    else
                                                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(-Math.Abs(frm.Result));
                                                }
                                                else
                                                {
                                                    if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(Math.Abs(frm.Result));//数量
                                                    else
                                                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(frm.Result);
                                                }
                                                dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
                                                dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 2);
                                                dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(sale_prc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                                                // The passed-in sale_amt is discarded here. The
                                                // amount is recomputed as the dialog quantity times
                                                // the stored price and rounded to two places, before
                                                // the same amount rounding as above.
                                                sale_amt = Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value) * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value);
                                                sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(sale_amt, 2));

                                                if ((IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12"))
                                                {
                                                    bool IsSplitRound = false;
                                                    decimal currsalamt = BizPrice.GetPosdecimal(sale_amt);
                                                    currsalamt = Utils.ToDecimal(Utils.ToStringAmtEx(currsalamt, 2));

                                                    if (currsalamt != sale_amt)
                                                    {
                                                        dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(sale_amt - currsalamt, 2);
                                                        IsSplitRound = true;
                                                    }

                                                    sale_amt = currsalamt;
                                                    if (IsSplitRound && moneyround != "0")//应收舍零计算 售价原因
                                                    {
                                                        salePriceRet.SaleType = "20";//价格取整
                                                    }
                                                }

                                                if (sellWay == SellWay.POS_SalesReturn)
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = Utils.ToStringAmtN((-sale_amt).ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);
                                                else
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = Utils.ToStringAmtN(sale_amt.ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);

                                                dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                                                dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = salePriceRet.SaleType;

                                                if (salePriceRet.SaleType == "40")
                                                {
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemInfo.master_id;
                                                }
                                                else
                                                {
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                                                }

                                                dgvSaleDetail.Rows[flowId - 1].Cells["isEighteen"].Value = itemInfo.isEighteen;
                                                // The memo is cleared on this path instead of taking
                                                // the form remark or the memo argument.
                                                dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = string.Empty;
                                                dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemInfo;
                                                dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = itemInfo.unit_type;
                                                dgvSaleDetail.Rows[flowId - 1].Cells["pack_qty"].Value = GetPackQty(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), itemInfo, Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value));

                                                if (SysPara.Instance.setupVideoSet.IsVideo)
                                                {
                                                    DJVideo djVideo = new DJVideo();
                                                    List<string> msg = new List<string>();
                                                    var itemName = djVideo.PaddingRight(itemInfo.item_name, 40);
                                                    var itemNo = djVideo.PaddingRight(itemInfo.item_subno, 18);
                                                    var itemNum = djVideo.PaddingRight(Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 6);
                                                    var itemPrice = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value).ToString("F2"), 8);
                                                    var totalPrice = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value).ToString("F2"), 8);
                                                    msg.Add(itemName);
                                                    msg.Add(itemNo + itemNum + itemPrice + totalPrice);
                                                    djVideo.SendVideoMsg(Utils.ToStringEx((int)SysPara.ComLedOper.SalePrice_Time), msg);
                                                }
                                                // The counter moves on right after the cells are
                                                // written. The voice task below does not read
                                                // flowId, so doing this before starting it changes
                                                // nothing.
                                                flowId++;

                                                if (itemInfo.master_id <= 0)
                                                {
                                                    Task.Factory.StartNew(() =>
                                                    {
                                                        string str = "查询成功";
                                                        if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                                                        {
                                                            try
                                                            {
                                                                try
                                                                {
                                                                    //----------------------------语音播报读取配置⭐⭐⭐--------------------
                                                                    var strNew = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                                                    if (strNew == "")
                                                                        strNew = "查询成功";
                                                                    // Errors while building the phrase are swallowed so
                                                                    // the default text is still spoken. Here the price
                                                                    // is formatted with FormatPrice and not "F2".
                                                                    str = strNew.Replace("$itemName$", itemInfo.item_name).Replace("$itemPrc$", BizCommon.FormatPrice(sale_prc));
                                                                }
                                                                catch { }

                                                                BWWinTTSSDK.BWTTSSpeek(str);
                                                            }
                                                            catch (Exception err)
                                                            {
                                                                Log.WriteInfo(typeof(FrmMain2), err.Message);
                                                            }
                                                        }

                                                    });
                                                }

                                            }
                                            else
                                            {
                                                MessageBoxEx.Show("输入有误，无法销售");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception in the method is logged and the method returns silently. Grid
                // cells written before the failure are not undone, and flowId is not advanced if
                // the failure came before its increment.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

    }
}
