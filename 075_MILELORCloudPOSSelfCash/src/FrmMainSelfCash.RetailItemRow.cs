/*
 * Puts a scanned item on the sale grid dgvSaleDetail, either by adding to the quantity of a row
 * that already holds it or by filling the grid row at index flowId - 1 and then moving flowId on.
 * Each path runs a stock check through FrmCommon.CheckItemQty before writing. Where the item
 * qualifies, it re-prices by member tier levels, and when the IsMoneyRudPriceAmt setting is "2" it
 * applies cash rounding. The chosen sale type is recorded in the row. When the stock check refuses
 * a new weighed item that scanshop does not flag as 1, the user may still sell a stock remainder
 * below one after confirming and typing a quantity. ScanItemAddRow and flowId are form state that
 * this method reads and leaves set for later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : FrmBase
    {
        /// <summary>
        /// Adds addNum of itemInfo to the grid. sale_prc and sale_amt are the price and amount the
        /// caller already worked out, and a new row uses them unless member tier pricing finds a
        /// lower price. salePriceRet carries the base price, round amount, limits and sale type,
        /// and its SaleType is changed here when tier pricing or rounding applies. A non-empty
        /// searchKey is shown as the row's barcode, scanshop equal to 1 marks the row,
        /// isUpdatePrice forces sale type "30", and memo is written to new rows on the main path.
        /// </summary>
        private void itemInfo_LS(bi_item itemInfo, bool isItemFalg, string unitType, decimal sale_amt, decimal sale_prc, SalePriceRet salePriceRet, decimal addNum,  string searchKey = "", int scanshop = 0, bool isUpdatePrice = false, string memo = "", bool reFresh = false, string saleMan = "", string saleManName = "")
        {
            try
            {
                // Read once per call; only the value "2" turns on cash rounding in each path
                // below.
                string moneyprice = BizSystem.GetValue("IsMoneyRudPriceAmt");
                // With rounding on, any value other than "0" makes a rounded amount switch the
                // sale type to "20".
                string moneyround = BizSystem.GetValue("moneyround");
                int rowIndex = 0;
                decimal saleQty = 0;
                decimal hykQty = 1;
                // Stays -1 unless an existing row is increased, when it becomes that row's index,
                // so after the call it tells whether this scan merged into a row.
                ScanItemAddRow = -1; //初始化
                decimal totQty = 0;
                if (unitType == "B")
                {
                    // For unit type "B" the incoming quantity checked against stock is item_qty ×
                    // unit_factor, e.g. 1 × 12 = 12 base units; otherwise it stays 1.
                    hykQty = itemInfo.item_qty * itemInfo.unit_factor;
                }

                //获取会员折扣后的商品特价价格
                SpecLevelResult vipRet = BizPrice.GetSpecLevelPrice(itemInfo);

                // Merging needs the ScanItemAdd setting to be "1", isItemFalg true and
                // ExistsSaleList to find a matching row, whose index it writes into rowIndex;
                // otherwise a new row is filled.
                if (BizSystem.GetValue("ScanItemAdd") == "1" & isItemFalg && this.ExistsSaleList(itemInfo, unitType, ref rowIndex))
                {
                    // The row's current quantity; totQty holds it in base units so the stock check
                    // compares like with like.
                    totQty =saleQty = Utils.ToDecimal(dgvSaleDetail["item_qty", rowIndex].Value);
                    // Example: 2 cases with unit_factor 6 give totQty 12.
                    if (unitType == "B") totQty =saleQty * itemInfo.unit_factor;

                    // qty is what is added to the row's shown quantity; hykQty only feeds the
                    // stock check.
                    decimal qty = addNum;
                    // Items with itemcs_flag "1" add their own item_qty instead of the scanned
                    // amount. The amount below moves by one sale_price (down on a return), as
                    // a new row of it is priced, rather than being recomputed.
                    if (itemInfo.itemcs_flag == "1") qty = itemInfo.item_qty;

                    // On a return the added quantity is always made negative, so a return row at
                    // -1 becomes -2.
                    if (this.sellWay == SellWay.ReturnGoods)
                    {
                        qty = -Math.Abs(qty);
                    }
                    // The check gets the row's base quantity plus hykQty; if it fails, the row is
                    // left as it was and ScanItemAddRow stays -1.
                    if (FrmCommon.CheckItemQty(this,itemInfo, totQty + hykQty, sellWay))
                    {
                        // Flags "01" and "02" format the quantity as a weight, other items as a
                        // count.
                        if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                            dgvSaleDetail["item_qty", rowIndex].Value = BizCommon.FormatWeight(saleQty + qty);
                        else
                            dgvSaleDetail["item_qty", rowIndex].Value = BizCommon.FormatQty(saleQty + qty);

                        // Example for itemcs_flag "1": price 5.00, amount 10.00 and a positive qty
                        // give 15.00. Other items recompute quantity × price, e.g. 3 × 2.50 =
                        // 7.50.
                        if (itemInfo.itemcs_flag == "1")
                            dgvSaleDetail["sale_amt", rowIndex].Value = (Utils.ToDecimal(dgvSaleDetail["sale_price", rowIndex].Value) * Math.Sign(qty) + Utils.ToDecimal(dgvSaleDetail["sale_amt", rowIndex].Value)).ToString("0.00");
                        else
                            dgvSaleDetail["sale_amt", rowIndex].Value = (Utils.ToDecimal(dgvSaleDetail["item_qty", rowIndex].Value) * Utils.ToDecimal(dgvSaleDetail["sale_price", rowIndex].Value)).ToString("0.00");
                        // The per-unit round amount from salePriceRet is scaled by the new
                        // quantity; the cash rounding below may overwrite it.
                        dgvSaleDetail["round_amt", rowIndex].Value = salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail["item_qty", rowIndex].Value);
                        // A merged row is always marked as not scanshop, whatever the scanshop
                        // argument.
                        dgvSaleDetail["scanshop", rowIndex].Value = false;
                        dgvSaleDetail["isEighteen", rowIndex].Value = itemInfo.isEighteen;
                        // 若存在会员特价,并且为单品累加
                        if (vipRet != null && vipRet.SpecLevels != null && unitType == "A" && itemInfo.zk_flag == "1" &&
                            !(salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1))
                        {
                            // Tier pricing runs only with member levels present, the unitType
                            // argument "A", zk_flag "1", and no limit of type 1 with a positive
                            // limit quantity.
                            decimal specAmt = 0;
                            // Each unit is priced by its position i, because tier prices can
                            // depend on how many have been bought. A fractional remainder is priced
                            // at the next position, weighted by its fraction. A zero quantity
                            // skips the loop and keeps the shown price.
                            decimal _hykQty = Math.Abs(Utils.ToDecimal(dgvSaleDetail["item_qty", rowIndex].Value));

                            // Example with a quantity of 2.5 and position prices 10, 10 and 8:
                            // passes i = 1, 2 and 3 add 10, 10 and 0.5 × 8. That makes specAmt 24,
                            // and the row price becomes 24 / 2.5 = 9.60.
                            for (int i = 1; i < _hykQty + 1; i++)
                            {
                                decimal salePrice = itemInfo.sale_prc;
                                // The VIP price is the base only while SaleType is still blank, so
                                // once a pass sets "60" later passes start again from
                                // itemInfo.sale_prc.
                                if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                                {
                                    // 获取VIP价格
                                    salePrice = Utils.ToDecimal(salePriceRet.Price);
                                }

                                //得到商品的会员特价
                                decimal specPrice = BizCommon.GetSpecLevelPrice(vipRet.SpecLevels, salePrice, i, itemInfo.sale_prc);
                                // The tier price wins only when strictly below salePriceRet.Price;
                                // otherwise that price is used for this position.
                                if (specPrice <  salePriceRet.Price.Value)
                                {
                                    salePrice = specPrice;
                                    salePriceRet.SaleType = "60";
                                }
                                else
                                {
                                    salePrice = salePriceRet.Price.Value;
                                }
                                specAmt += salePrice * Math.Min(1m, _hykQty - (i - 1));
                            }

                            // The guard avoids dividing by zero when the row quantity is 0.
                            if (_hykQty != 0)
                                dgvSaleDetail["sale_price", rowIndex].Value = BizCommon.FormatPrice(specAmt / _hykQty);
                            // specAmt is built from the absolute quantity, so its sign is taken
                            // back from the row's quantity to keep return rows negative.
                            dgvSaleDetail["sale_amt", rowIndex].Value = (Utils.ToDecimal(dgvSaleDetail["item_qty", rowIndex].Value) < 0 ? -specAmt : specAmt).ToString("0.00");
                            // Cash rounding here works on the merged row's amount and writes the
                            // difference to that row.
                            if (moneyprice == "2")
                            {
                                bool isPrice = false;
                                decimal mergedAmt = Utils.ToDecimal(dgvSaleDetail["sale_amt", rowIndex].Value);
                                // GetPosdecimal gives the cash amount; the gap is stored in
                                // round_amt only when it differs, otherwise the round amount set
                                // above stays.
                                decimal money = BizPrice.GetPosdecimal(mergedAmt);
                                if (money != mergedAmt)
                                {
                                    dgvSaleDetail["round_amt", rowIndex].Value = mergedAmt - money;
                                    isPrice = true;
                                }
                                dgvSaleDetail["sale_amt", rowIndex].Value = money.ToString("0.00");
                                if (isPrice && moneyround != "0")
                                {
                                    // Marks salePriceRet as rounded only when rounding changed the
                                    // amount and moneyround is not "0".
                                    salePriceRet.SaleType = "20";
                                }
                            }

                            /* 计算折扣 */
                            if (SysPara.Trade == PosTrade.RYM || SysPara.Trade == PosTrade.SJD)
                            {
                                // Discount is shown only for the RYM and SJD trades and only
                                // inside the tier branch. For example, a sale price of 8.00
                                // against an org_price of 10.00 gives 80, and then the percent
                                // sign is added.
                                decimal orgPrice = Utils.ToDecimal(dgvSaleDetail.Rows[rowIndex].Cells["org_price"].Value);
                                decimal salePricenNew = Utils.ToDecimal(dgvSaleDetail["sale_price", rowIndex].Value);
                                // A zero org_price leaves the discount cell untouched instead of
                                // dividing by zero.
                                if (orgPrice != 0)
                                    dgvSaleDetail.Rows[rowIndex].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(salePricenNew / orgPrice * 100)) + "%";
                            }
                        }

                        
                        // Logs the item number and the added quantity, which is negative on
                        // returns.
                        DJVideo.SendVideoMsg(LogType.流水n, "商品,货号(" + itemInfo.item_subno +
                                                  ")数量累加" + qty);
                        // Set only after the row is written, so a refused stock check leaves -1.
                        ScanItemAddRow = rowIndex;
                    }
                }
                else
                {
                    // What ExistsSaleQty returns for the item is treated as already sold when the
                    // stock check adds hykQty to it.
                    saleQty = ExistsSaleQty(itemInfo);
                    // Only weighed items, flag "01", whose quantity is not exactly 1 are cut, and
                    // addNum is cut the same way so the row shows the same weight.
                    if (itemInfo.item_flag == "01" && itemInfo.item_qty != 1)
                    {
                        // Weighed goods are cut, not rounded, to 4 decimals after a 4-place round.
                        // Example: 1.23456 becomes 1.2346. hykQty then becomes this weight, and
                        // saleQty covers what is already sold.
                        itemInfo.item_qty = (int)(Math.Round(itemInfo.item_qty, 4) * 10000) / 10000m;
                        addNum = (int)(Math.Round(addNum, 4) * 10000) / 10000m;
                        hykQty = itemInfo.item_qty;
                    }
                    // The new row's tier price is taken at the position one past the value
                    // GetMSQty returns, matching the 1-based positions of the merge loop.
                    decimal salePriceIndex = this.GetMSQty(itemInfo) + 1;
                    // On failure the else branch below handles weighed items; nothing is written
                    // on this path.
                    if (FrmCommon.CheckItemQty(this,itemInfo, saleQty + hykQty, sellWay))
                    {
                        // flowId is the 1-based number of the row being filled, so the grid must
                        // already have a row at index flowId - 1. flowId moves on only after the
                        // row is complete.
                        dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                        dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                        // This branch follows itemInfo.unit_type, not the unitType argument.
                        if (itemInfo.unit_type == "A")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc); // 单品销售用sale_prc,散装暂不处理
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                            // The shown barcode prefers the searched text, then the item barcode,
                            // then the item number when the barcode is blank.
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = !string.IsNullOrEmpty(searchKey) ? searchKey : (string.IsNullOrWhiteSpace(itemInfo.item_barcode) ? itemInfo.item_subno : itemInfo.item_barcode);

                        }
                        else if (itemInfo.unit_type == "B")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = !string.IsNullOrEmpty(searchKey) ? searchKey : (string.IsNullOrWhiteSpace(itemInfo.big_barcode) ? itemInfo.item_subno : itemInfo.big_barcode);
                            //分支机构大包装取主表的标价
                            if (SysPara.BranchNo != "0000")
                            {
                                // The price key is unitType with "S" appended, e.g. "BS"; on
                                // success it replaces big_saleprc on itemInfo, which the row later
                                // stores.
                                SalePriceRet _PriceSet = BizPrice.GetbranchPrice(itemInfo, unitType + "S");
                                if (_PriceSet.bResult) itemInfo.big_saleprc = _PriceSet.Price.Value;
                            }

                            // Without a case price, the case price is unit price × factor, e.g.
                            // 2.00 × 12 = 24.00.
                            dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.big_saleprc == 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc);
                        }
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;
                        // Returns store a negative quantity whatever sign addNum had; sales keep
                        // weights positive and counts as given.
                        if (this.sellWay == SellWay.ReturnGoods)
                        {
                            if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(-Math.Abs(addNum));
                            else
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(-Math.Abs(addNum));
                        }
                        else
                        {
                            if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(Math.Abs(addNum));
                            else
                                dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(addNum);
                        }
                        // Case rows show the large unit, others the base unit.
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = itemInfo.item_size;
                        // Provisional round amount; rounding below replaces it when the amount
                        // changes.
                        dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value);

                        // 若商品存在会员方案
                        if (vipRet != null && vipRet.SpecLevels != null && itemInfo.unit_type == "A" && itemInfo.zk_flag == "1" &&
                            !(salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1))
                        {

                            // Same price choice as one pass of the merge loop, priced at
                            // salePriceIndex.
                            decimal salePrice = itemInfo.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                // 获取VIP价格
                                salePrice = Utils.ToDecimal(salePriceRet.Price);
                            }

                            decimal specPrice = BizCommon.GetSpecLevelPrice(vipRet.SpecLevels, salePrice, salePriceIndex, itemInfo.sale_prc);   //得到商品的会员特价

                            if (specPrice < salePriceRet.Price.Value) //和非会员价格比较，得到最终优惠价
                            {
                                sale_prc = specPrice;
                                // Both the price and the amount arguments are replaced, the amount
                                // as tier price × addNum, e.g. 9.00 × 2 = 18.00; without a lower
                                // tier price the caller's values are kept.
                                sale_amt = sale_prc * addNum;
                                salePriceRet.SaleType = "60";
                            }
                        }
                        // Written after tier pricing so the row shows the final unit price.
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sale_prc);
                        // Rounding works on sale_amt before the return sign is applied.
                        if (moneyprice == "2")
                        {
                            bool isPrice = false;
                            decimal money = BizPrice.GetPosdecimal(sale_amt);
                            if (money != sale_amt)
                            {
                                // If GetPosdecimal turned 12.34 into 12.30, round_amt would become
                                // 0.04 and the row amount 12.30.
                                dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = sale_amt - money;
                                isPrice = true;
                            }
                            sale_amt = money;
                            if (isPrice && moneyround != "0")
                            {
                                salePriceRet.SaleType = "20";
                            }
                        }
                        // Runs after rounding, so a rounding type "20" is shown unless the price
                        // was edited, in which case "30" is always shown.
                        if (isUpdatePrice) // 若为快捷商品,并修改价格
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = "30";
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("30");
                        }
                        else
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = salePriceRet.SaleType;
                        }

                        // The amount is kept positive until here and negated only for returns.
                        if (this.sellWay == SellWay.ReturnGoods)
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = (-sale_amt).ToString("0.00");
                        else
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = sale_amt.ToString("0.00");

                        // Sale type "40" stores the item's master_id as the sheet; any other type
                        // stores the sheet number from salePriceRet.
                        if (salePriceRet.SaleType == "40")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemInfo.master_id;
                        }
                        else
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                        }
                        dgvSaleDetail.Rows[flowId - 1].Cells["isEighteen"].Value = itemInfo.isEighteen;
                        dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = memo;
                        // The item object is kept in the row for later reads.
                        dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemInfo;
                        dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = itemInfo.unit_type;
                        // Converts the int flag to a bool; only 1 counts as true.
                        dgvSaleDetail.Rows[flowId - 1].Cells["scanshop"].Value = scanshop == 1;
                        // The video message reads the values back from the cells, so it shows the
                        // formatted and rounded figures. Name, number, quantity, price and amount
                        // are padded to 40, 18, 6, 8 and 8 characters and sent in two lines.
                        if (setupSet.setupVideoSet.IsVideo)
                        {
                            DJVideo djVideo = new DJVideo();
                            List<string> msg = new List<string>();
                            string vItemname = djVideo.PaddingRight(itemInfo.item_name, 40);
                            string vItemno = djVideo.PaddingRight(itemInfo.item_subno, 18);
                            string vQty = djVideo.PaddingRight(Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 6);
                            string vPrice = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value).ToString("F2"), 8);
                            string vAmount = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value).ToString("F2"), 8);
                            msg.Add(vItemname);
                            msg.Add(vItemno + vQty + vPrice + vAmount);
                            djVideo.SendVideoMsg(Utils.ToStringEx((int)LogType.销售a), msg);
                        }
                        // Moves to the next grid row only when a row was filled.
                        flowId++;
                    }
                    else // 散称
                    {
                        // Reached when the stock check refused a new row. Only weighed items, flag
                        // "01", not scanned with scanshop 1, get a second chance here; all others
                        // add nothing.
                        if (itemInfo.item_flag == "01" && scanshop != 1)
                        {
                            decimal stockQty = FrmCommon.GetStockQty(itemInfo, saleQty);
                            // Only a stock above zero and below one is offered, e.g. 0.6 asks,
                            // while 0 or 2 adds nothing.
                            if (stockQty > 0 && stockQty < 1)
                            {
                                // The second button is the default, so pressing Enter declines.
                                DialogResult dl = MessageBoxEx.Show(this,"当前商品库存数量为" + stockQty.ToString() + ",是否继续销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                                if (dl == DialogResult.Yes)
                                {
                                    // 输入数量
                                    using (FrmItemEdit numFrm = new FrmItemEdit(OperType.Qty, stockQty))
                                    {
                                    numFrm.TopMost = true;
                                    numFrm.StartPosition = FormStartPosition.CenterScreen;
                                    // Only a Yes result from the entry dialog is read; any other
                                    // result closes without a row.
                                    if (numFrm.ShowDialog() == DialogResult.Yes)
                                    {
                                        // The entered amount must be above zero and at most the
                                        // stock, e.g. 0.5 of 0.6 is sold, while 0.7 shows the
                                        // error below.
                                        if (numFrm.Result > 0 && numFrm.Result <= stockQty)
                                        {
                                            // This fill repeats the main path with some
                                            // differences: no subno or item_size, no tier pricing,
                                            // an empty memo, no scanshop cell and no isUpdatePrice
                                            // check.
                                            dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                                            if (itemInfo.unit_type == "A")
                                            {
                                                dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
                                                dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                                                dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = !string.IsNullOrEmpty(searchKey) ? searchKey : (string.IsNullOrWhiteSpace(itemInfo.item_barcode) ? itemInfo.item_subno : itemInfo.item_barcode);
                                            }
                                            else if (itemInfo.unit_type == "B")
                                            {
                                                dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                                                dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = !string.IsNullOrEmpty(searchKey) ? searchKey : (string.IsNullOrWhiteSpace(itemInfo.big_barcode) ? itemInfo.item_subno : itemInfo.big_barcode);

                                                //分支机构大包装取主表的标价
                                                if (SysPara.BranchNo != "0000") itemInfo.big_saleprc = Utils.ToDecimal(salePriceRet.Price);

                                                // In this path, when SysPara.BranchNo is not "0000",
                                                // the case price comes straight from
                                                // salePriceRet.Price instead of a branch price
                                                // lookup. With no case price, unit price × factor is
                                                // used.
                                                dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.big_saleprc == 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc);
                                            }

                                            dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;
                                            if (this.sellWay == SellWay.ReturnGoods)
                                            {
                                                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(-Math.Abs(numFrm.Result));
                                                else
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(-Math.Abs(numFrm.Result));
                                            }
                                            else
                                            {
                                                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(Math.Abs(numFrm.Result));
                                                else
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(numFrm.Result);
                                            }

                                            dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
                                            dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value);
                                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sale_prc);
                                            // The amount ignores the sale_amt argument and is the
                                            // quantity × price as written to the cells, e.g. 0.5 ×
                                            // 12.00 = 6.00.
                                            sale_amt = Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value) * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value);
                                            // Same cash rounding as the main path.
                                            if (moneyprice == "2")
                                            {
                                                bool isPrice = false;
                                                decimal money = BizPrice.GetPosdecimal(sale_amt);
                                                if (money != sale_amt)
                                                {
                                                    dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = sale_amt - money;
                                                    isPrice = true;
                                                }
                                                sale_amt = money;
                                                if (isPrice && moneyround != "0")
                                                {
                                                    salePriceRet.SaleType = "20";
                                                }
                                            }

                                            if (this.sellWay == SellWay.ReturnGoods)
                                                dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = (-sale_amt).ToString("0.00");
                                            else
                                                dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = sale_amt.ToString("0.00");
                                            // Only salePriceRet's sale type is used here; no price
                                            // edit applies.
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
                                            dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = string.Empty;
                                            dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemInfo;
                                            dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = itemInfo.unit_type;
                                            if (setupSet.setupVideoSet.IsVideo)
                                            {
                                                DJVideo djVideo = new DJVideo();
                                                List<string> msg = new List<string>();
                                                string vItemname = djVideo.PaddingRight(itemInfo.item_name, 40);
                                                string vItemno = djVideo.PaddingRight(itemInfo.item_subno, 18);
                                                string vQty = djVideo.PaddingRight(Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 6);
                                                string vPrice = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value).ToString("F2"), 8);
                                                string vAmount = djVideo.PaddingRight(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value).ToString("F2"), 8);
                                                msg.Add(vItemname);
                                                msg.Add(vItemno + vQty + vPrice + vAmount);
                                                djVideo.SendVideoMsg(Utils.ToStringEx((int)LogType.销售a), msg);
                                            }
                                            // flowId moves on only after a remainder row has been
                                            // sold.
                                            flowId++;
                                        }
                                        else
                                        {
                                            // Shown when the entered amount is zero, negative or
                                            // above the stock.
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
            catch (Exception ep)
            {
                // Any exception is logged and not rethrown. Cells already written keep their
                // values, and flowId is not moved on if the throw came first.
                Log.WriteLog(typeof(FrmMainSelfCash), ep);
            }
        }
    }
}
