/*
 * Re-prices the sale grid rows of one item after its quantity changes, and handles the single-item
 * discount button and the manual price dialog on the main sale form. Both recalculation methods
 * follow the same order of steps. They get one price result from BizPrice.GetSalePrice for the
 * item and quantity, then collect eligible rows of dgvSaleDetail. They check promotional prices
 * against the lowest sale price before any row is written, then rewrite the price, amount and spec
 * columns of each row and pass it to BizPrice.ChangePrice. The discount handler derives a price
 * from a percentage, checks it against the lowest sale and purchase prices, applies it, logs it
 * and refreshes totals with StatisTotal; ChgFrmPrice passes a dialog price to ChgPrice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 改价与折扣
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        #region 数量变化后重新计算量大从优
        /// <summary>
        /// Re-prices every grid row of the given item whose unit type is "A" and whose zk_flag is
        /// "1", using one price looked up for itemQty. It returns without changes for a null item,
        /// a limited price result, itemcs_flag "1", no qualifying rows, or a promotional price
        /// below any row's lowest sale price.
        /// </summary>
        public void ChangeQtyMore(bi_item item, decimal itemQty, decimal editAmt = 0m)
        {
            if (item == null) return;

            // The price comes from one lookup for the whole call, so every matched row receives
            // the same new price; vipType, isIntegral and vipInfo are form state shared with the
            // rest of FrmMain2.
            SalePriceRet priceRet = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, itemQty, vipInfo, editAmt);
            // A price result with Limit_Type 1 and a positive Limit_Qty ends the call before any
            // row is touched, so those rows keep their current price.
            if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0)
            {
                return;
            }
            if (item?.itemcs_flag == "1")
            {
                return;
            }

            List<DataGridViewRow> matchRows = new List<DataGridViewRow>();
            bool isPromotion = false;
            // A SaleType starting with "A" selects the promotional branch, which adds the
            // minimum-price check and takes is_integral from the price result instead of forcing
            // "1".
            if (!string.IsNullOrWhiteSpace(priceRet.SaleType) && priceRet.SaleType.StartsWith("A"))
            {
                isPromotion = true;
            }

            // Candidates are collected first and written later, so a failed minimum-price check on
            // any row leaves every row unchanged.
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                if (row == null) continue;
                bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                if (rowItem == null) continue;
                if (rowItem.item_id != item.item_id) continue;

                string specType = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value, false);
                decimal rowPrice = UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value);
                // Rows with spec type "30" or "31" are skipped; btnDis_Click writes "31" when it
                // applies a discount, so rows discounted by hand keep their price here.
                if (!string.IsNullOrWhiteSpace(specType) && (specType == "30" || specType == "31")) continue;
                // Rows for which GetSell_way returns "C" for their current price are left out of
                // the recalculation.
                if (GetSell_way(rowPrice) == "C") continue;
                if (rowItem.itemcs_flag == "1") continue;

                if (rowItem.item_id == item.item_id && rowItem.unit_type == "A" && rowItem.zk_flag == "1")
                {
                    matchRows.Add(row);
                }
            }

            if (matchRows.Count <= 0) return;

            if (isPromotion)
            {
                foreach (DataGridViewRow row in matchRows)
                {
                    bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                    decimal lowPrice = 0;
                    // For unit type "B" the lowest price is scaled to the larger unit, for example
                    // lowsale_prc 2.50 with unit_factor 12 gives 30.00.
                    if (rowItem.unit_type == "A")
                        lowPrice = rowItem.lowsale_prc;
                    else if (rowItem.unit_type == "B")
                        lowPrice = rowItem.lowsale_prc * rowItem.unit_factor;

                    // A lowest sale price of zero disables the check; the first row that fails
                    // shows one message and aborts the whole call.
                    if (UtilityHandler.ToDecimal(priceRet.Price) < lowPrice && lowPrice > 0)
                    {
                        MessageBoxEx.Show("商品【" + rowItem.item_name + "】不能低于最低售价，量大从优促销失效！", "", false);
                        return;
                    }
                }
            }

            foreach (DataGridViewRow row in matchRows)
            {
                // The sign of the quantity is dropped, so newPrice * qty below never gives a
                // negative amount for a negative quantity.
                decimal qty = Math.Abs(UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value));
                decimal amount = UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value);
                decimal orgPrice = UtilityHandler.ToDecimal(row.Cells[cs_org_price].Value);
                decimal newPrice = UtilityHandler.ToDecimal(priceRet.Price);

                if (!isPromotion)
                {
                    // Rows marked "[金额修改]" keep their amount: the price goes back to the original
                    // price, and FrmCommon.AlignQty derives the quantity from qty, orgPrice and
                    // amount. btnDis_Click writes this marker when a discount is cancelled.
                    if (UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value, false).Contains("[金额修改]"))
                    {
                        row.Cells[cs_sale_amt].Value = amount;
                        row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(orgPrice);
                        decimal alignQty = FrmCommon.AlignQty(qty, orgPrice, amount);
                        // Item flags "01" and "02" format the aligned quantity with FormatWeight;
                        // all other flags use FormatQty.
                        if (item?.item_flag == "01" || item?.item_flag == "02")
                            row.Cells[cs_item_qty].Value = BizCommon.FormatWeight(alignQty);
                        else
                            row.Cells[cs_item_qty].Value = BizCommon.FormatQty(alignQty);
                    }
                    else
                    {
                        // The amount is rewritten only when FormatQtyNew of item.item_qty, at
                        // qty's number of decimals, differs from qty's text. For example, qty 1.5
                        // gives the decimal count "1", and 1.5 at a new price of 4.00 gives an
                        // amount of 6.00.
                        row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(newPrice);
                        if (qty.ToString().Contains("."))
                        {
                            string[] parts = qty.ToString().Split('.');
                            if (BizCommon.FormatQtyNew(item.item_qty, parts[1].Length.ToString()) != qty.ToString())
                                row.Cells[cs_sale_amt].Value = (newPrice * qty).ToString("0.00");
                        }
                        else
                        {
                            if (BizCommon.FormatQtyNew(item.item_qty, "0") != qty.ToString())
                                row.Cells[cs_sale_amt].Value = (newPrice * qty).ToString("0.00");
                        }
                    }
                    // An empty SaleType clears the discount text, spec type and sheet number
                    // instead of writing null into those cells.
                    row.Cells["discount_info"].Value = string.IsNullOrWhiteSpace(priceRet.SaleType) ? "" : BizCommon.GetSpectype(priceRet.SaleType);
                    row.Cells[cs_spec_type].Value = string.IsNullOrWhiteSpace(priceRet.SaleType) ? "" : priceRet.SaleType;
                    row.Cells["SpecSheet"].Value = string.IsNullOrWhiteSpace(priceRet.SaleSheet_no) ? "" : priceRet.SaleSheet_no;
                    bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                    // In the non-promotional branch the row item is marked integral ("1")
                    // regardless of the price result.
                    rowItem.is_integral = "1";
                }
                else
                {
                    // In the promotional branch, rows with an edited amount also lose their spec
                    // columns, so they carry no promotion.
                    if (UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value, false).Contains("[金额修改]"))
                    {
                        row.Cells[cs_sale_amt].Value = amount;
                        row.Cells[cs_sale_price].Value = orgPrice;
                        decimal alignQty = FrmCommon.AlignQty(qty, orgPrice, amount);
                        if (item?.item_flag == "01" || item?.item_flag == "02")
                            row.Cells[cs_item_qty].Value = BizCommon.FormatWeight(alignQty);
                        else
                            row.Cells[cs_item_qty].Value = BizCommon.FormatQty(alignQty);
                        row.Cells["discount_info"].Value = "";
                        row.Cells[cs_spec_type].Value = "";
                        row.Cells["SpecSheet"].Value = "";
                    }
                    else
                    {
                        row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(newPrice);
                        // The amount is the formatted product of the new price and quantity, for
                        // example 3.20 × 5 gives 16.00.
                        row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(newPrice * qty);
                        row.Cells["discount_info"].Value = BizCommon.GetSpectype(priceRet.SaleType);
                        row.Cells[cs_spec_type].Value = priceRet.SaleType;
                        row.Cells["SpecSheet"].Value = priceRet.SaleSheet_no;
                        bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                        // Only promotional rows that receive the new price take their integral
                        // status from priceRet.Is_integral.
                        rowItem.is_integral = priceRet.Is_integral ? "1" : "0";
                    }
                }

                // The price read back here is whatever the branch above left in the cell, which is
                // either the new price or the original price.
                decimal salePrice = UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value);
                BizPrice.ChangePrice(dgvSaleDetail, row.Index, salePrice, priceRet);
                string newSpecType = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value, false);
                // discount_info is rebuilt from the spec type cell as it stands after ChangePrice,
                // so the two columns agree.
                row.Cells["discount_info"].Value = BizCommon.GetSpectype(newSpecType);
            }
        }

        /// <summary>
        /// Works like ChangeQtyMore but with four differences. It matches rows of the item's own
        /// unit type, not only "A", and it uses IsLowestSalePrice for the promotional check. It
        /// leaves price and amount untouched for rows or items flagged isEighteen. It rewrites the
        /// price only when the price actually changes, formatting amounts with the comma setting.
        /// </summary>
        public void ChangeQtyMore_yy(bi_item item, decimal itemQty, decimal editAmt = 0m)
        {
            if (item == null) return;

            SalePriceRet priceRet = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, itemQty, vipInfo, editAmt);
            if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0)
            {
                return;
            }
            // item is already known to be non-null here, so the flag can be read directly.
            if (item.itemcs_flag == "1")
            {
                return;
            }

            List<DataGridViewRow> matchRows = new List<DataGridViewRow>();
            bool isPromotion = false;
            if (!string.IsNullOrWhiteSpace(priceRet.SaleType) && priceRet.SaleType.StartsWith("A"))
            {
                isPromotion = true;
            }

            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                if (row == null) continue;
                bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                if (rowItem == null) continue;
                if (rowItem.item_id != item.item_id) continue;

                string specType = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value, false);
                decimal rowPrice = UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value);
                if (!string.IsNullOrWhiteSpace(specType) && (specType == "30" || specType == "31")) continue;
                if (GetSell_way(rowPrice) == "C") continue;
                if (rowItem.itemcs_flag == "1") continue;

                if (rowItem.item_id == item.item_id && rowItem.unit_type == item.unit_type && rowItem.zk_flag == "1")
                {
                    // A row with no scan barcode is always included; a row with a barcode is
                    // included only if the barcode equals one of the item's four codes.
                    string scanBarcode = rowItem.scan_barcode;
                    if (!string.IsNullOrEmpty(scanBarcode))
                    {
                        ///同一条码才合并计算
                        if (string.Compare(scanBarcode, item.scan_barcode) == 0
                            || string.Compare(scanBarcode, item.item_barcode) == 0
                            || string.Compare(scanBarcode, item.big_barcode) == 0
                            || string.Compare(scanBarcode, item.item_subno) == 0)
                        {
                            matchRows.Add(row);
                        }
                    }
                    else
                    {
                        matchRows.Add(row);
                    }
                }
            }

            if (matchRows.Count <= 0) return;

            if (isPromotion)
            {
                foreach (DataGridViewRow row in matchRows)
                {
                    bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                    // A true result from IsLowestSalePrice for any matched row stops the call
                    // before any row is written.
                    if (IsLowestSalePrice(rowItem, rowItem.unit_type, UtilityHandler.ToDecimal(priceRet.Price))) return;
                }
            }

            foreach (DataGridViewRow row in matchRows)
            {
                decimal qty = Math.Abs(UtilityHandler.ToDecimal(row.Cells[cs_item_qty].Value));
                decimal amount = UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value);
                decimal orgPrice = UtilityHandler.ToDecimal(row.Cells[cs_org_price].Value);
                // The old price is kept so that the price and amount cells are rewritten only when
                // something differs.
                decimal oldPrice = UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value);
                decimal newPrice = UtilityHandler.ToDecimal(priceRet.Price);

                if (!isPromotion)
                {
                    if (UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value, false).Contains("[金额修改]"))
                    {
                        row.Cells[cs_sale_amt].Value = amount;
                        row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(orgPrice);
                        decimal alignQty = FrmCommon.AlignQty(qty, orgPrice, amount);
                        if (item.item_flag == "01" || item.item_flag == "02")
                            row.Cells[cs_item_qty].Value = BizCommon.FormatWeight(alignQty);
                        else
                            row.Cells[cs_item_qty].Value = BizCommon.FormatQty(alignQty);
                    }
                    else if (!UtilityHandler.ToBoolEx(row.Cells[cs_isEighteen].Value) && !item.isEighteen)
                    {
                        // Rows or items flagged isEighteen skip this rewrite of price and amount,
                        // but still receive the spec columns below.
                        bool addComma = base.setupSet.setupOpSet.IsAmtAddComma;
                        string qtyText = qty.ToString();
                        // The decimal count comes from qty's text, for example 2.25 gives "25"
                        // after the dot and decimals 2; a whole number keeps 0.
                        int decimals = 0;
                        if (qtyText.Contains("."))
                        {
                            string[] parts = qtyText.Split('.');
                            decimals = parts[1].Length;
                        }
                        string formatQty = BizCommon.FormatQtyNew(item.item_qty, decimals.ToString());
                        if (newPrice != oldPrice)
                        {
                            row.Cells[cs_sale_price].Value = StringOp.ToStringAmtN(BizCommon.FormatPrice(newPrice), addComma);
                        }
                        // The amount is rewritten when either the quantity text or the price
                        // differs. For example, a price moving from 5.00 to 4.50 with qty 3 writes
                        // 13.50, with thousands commas added if IsAmtAddComma is set.
                        if (formatQty != qtyText || newPrice != oldPrice)
                        {
                            row.Cells[cs_sale_amt].Value = StringOp.ToStringAmtN((newPrice * qty).ToString("0.00"), addComma);
                        }
                    }
                    row.Cells["discount_info"].Value = string.IsNullOrWhiteSpace(priceRet.SaleType) ? "" : BizCommon.GetSpectype(priceRet.SaleType);
                    row.Cells[cs_spec_type].Value = string.IsNullOrWhiteSpace(priceRet.SaleType) ? "" : priceRet.SaleType;
                    row.Cells["SpecSheet"].Value = string.IsNullOrWhiteSpace(priceRet.SaleSheet_no) ? "" : priceRet.SaleSheet_no;
                    bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                    rowItem.is_integral = "1";
                }
                else
                {
                    if (UtilityHandler.ToStringEx(row.Cells["shopAttributeEx"].Value, false).Contains("[金额修改]"))
                    {
                        row.Cells[cs_sale_amt].Value = amount;
                        row.Cells[cs_sale_price].Value = orgPrice;
                        decimal alignQty = FrmCommon.AlignQty(qty, orgPrice, amount);
                        if (item.item_flag == "01" || item.item_flag == "02")
                            row.Cells[cs_item_qty].Value = BizCommon.FormatWeight(alignQty);
                        else
                            row.Cells[cs_item_qty].Value = BizCommon.FormatQty(alignQty);
                        row.Cells["discount_info"].Value = "";
                        row.Cells[cs_spec_type].Value = "";
                        row.Cells["SpecSheet"].Value = "";
                    }
                    else
                    {
                        // Promotional rows without an edited amount take the new price and the
                        // promotion's spec type, sheet number and integral status.
                        row.Cells[cs_sale_price].Value = BizCommon.FormatPrice(newPrice);
                        row.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(newPrice * qty);
                        row.Cells["discount_info"].Value = BizCommon.GetSpectype(priceRet.SaleType);
                        row.Cells[cs_spec_type].Value = priceRet.SaleType;
                        row.Cells["SpecSheet"].Value = priceRet.SaleSheet_no;
                        bi_item rowItem = (bi_item)row.Cells[cs_bi_item].Value;
                        rowItem.is_integral = priceRet.Is_integral ? "1" : "0";
                    }
                }

                decimal salePrice = UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value);
                // Each row goes through BizPrice.ChangePrice with the same price result, after its
                // cells are set.
                BizPrice.ChangePrice(dgvSaleDetail, row.Index, salePrice, priceRet);
                string newSpecType = UtilityHandler.ToStringEx(row.Cells[cs_spec_type].Value, false);
                row.Cells["discount_info"].Value = BizCommon.GetSpectype(newSpecType);
            }
        }
        #endregion

        #region 单品折扣
        /// <summary>
        /// Applies or cancels a percentage discount on the selected row. The order of checks is:
        /// selection, "AA" authorization, the item must exist, must not have itemcs_flag "1", must
        /// have zk_flag "1", and must have a non-zero amount. Then the dialog runs, followed by
        /// authorization for the chosen value, the repeat-discount rule, the lowest-price check and
        /// the purchase-price check.
        /// </summary>
        private void btnDis_Click(object sender, EventArgs e)
        {
            if (dgvSaleDetail.SelectedRows.Count == 0) return;
            // Authorization is checked here without a value and again after the dialog with the
            // chosen discount.
            if (!AuthOper.Authorized("AA")) return;

            bi_item item = GetCurrentItem();
            if (item == null)
            {
                MessageBoxEx.Show(this, "没有选择需要折扣的商品", "", false);
                return;
            }
            if (item.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "", false);
                return;
            }
            if (item.zk_flag != "1")
            {
                MessageBoxEx.Show(this, "[" + item.item_name + "]不允许折扣", "", false);
                return;
            }

            DataGridViewRow row = GetCurrentRow();
            // A row with a zero amount is treated as a gift and cannot be discounted.
            if (UtilityHandler.ToDecimal(row.Cells[cs_sale_amt].Value) == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许折扣！", "", false);
                return;
            }

            decimal discount = 0;
            bool isCancel = false;
            using (FrmDiscount frmDiscount = new FrmDiscount())
            {
                // isListen is switched off before the modal dialog opens.
                isListen = false;
                frmDiscount.TopMost = true;
                frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                // Closing the dialog with any result other than OK leaves the row unchanged.
                if (frmDiscount.ShowDialog() != DialogResult.OK) return;
                discount = frmDiscount.Discount;
                isCancel = frmDiscount.isdisCancel;
            }

            // The second authorization receives the discount value, so permission can depend on
            // how large the discount is.
            if (!AuthOper.Authorized("AA", discount))
            {
                return;
            }

            decimal orgPrice = UtilityHandler.ToDecimal(row.Cells[cs_org_price].Value);
            decimal salePrice = UtilityHandler.ToDecimal(row.Cells[cs_sale_price].Value);
            // The IsMoreDiscount setting decides both whether a repeat discount is allowed and
            // which price the percentage applies to.
            string moreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            // With setting "1", a row already priced below its original price cannot be discounted
            // again, but cancelling is still allowed.
            if (!isCancel && salePrice < orgPrice && moreDiscount == "1")
            {
                MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "", false);
                return;
            }

            // Cancelling clears the spec type, while applying sets "31"; the SpecialType column is
            // set to "31" in both cases.
            string specType = isCancel ? "" : "31";
            decimal qty = GetMSQty(item);
            decimal newPrice = 0;
            if (item.unit_type == "A")
            {
                if (isCancel)
                {
                    // For a cancel on item flags "01" or "03" the row returns to its original
                    // price; for other flags a fresh price lookup is used, falling back to
                    // sale_prc when it fails.
                    if (item.item_flag == "01" || item.item_flag == "03")
                    {
                        newPrice = orgPrice;
                    }
                    else
                    {
                        SalePriceRet priceRet = BizPrice.GetSalePrice(item, "A", vipType, isIntegral, qty, vipInfo, 0m);
                        if (priceRet.bResult)
                            newPrice = priceRet.Price.Value;
                        else
                            newPrice = item.sale_prc;
                    }
                    // Marking the cancelled row as amount-edited makes ChangeQtyMore keep its
                    // amount and reset its price to the original on later quantity changes.
                    row.Cells["shopAttributeEx"].Value = "[金额修改]";
                }
                else
                {
                    if (item.item_flag == "01" || item.item_flag == "03")
                    {
                        // For item_flag "01" or "03", IsMoreDiscount "0" discounts the current
                        // price and "2" discounts the original price; any other setting discounts
                        // the current price. Discount is a percentage, for example 85 on 20.00 gives
                        // 17.00.
                        if (moreDiscount == "0")
                            newPrice = salePrice * (discount / 100m);
                        else if (moreDiscount == "2")
                            newPrice = orgPrice * (discount / 100m);
                        else
                            newPrice = salePrice * (discount / 100m);
                    }
                    else
                    {
                        // For other item flags, the current price is used as the base only when it
                        // is below sale_prc and the setting is "0", and orgPrice only with "2".
                        // Otherwise sale_prc is the base; for example, sale_prc 10.00, current
                        // 8.00, setting "0" and 90 gives 7.20.
                        if (salePrice < item.sale_prc && moreDiscount == "0")
                            newPrice = salePrice * (discount / 100m);
                        else if (salePrice < item.sale_prc && moreDiscount == "2")
                            newPrice = orgPrice * (discount / 100m);
                        else
                            newPrice = item.sale_prc * (discount / 100m);
                    }
                }
            }
            else if (item.unit_type == "B")
            {
                // For unit type "B", applying a discount always starts from big_saleprc, whatever
                // the current price is; cancelling uses a fresh lookup with big_saleprc as
                // fallback.
                if (isCancel)
                {
                    SalePriceRet priceRet = BizPrice.GetSalePrice(item, "B", vipType, isIntegral, qty, vipInfo, 0m);
                    if (priceRet.bResult)
                        newPrice = priceRet.Price.Value;
                    else
                        newPrice = item.big_saleprc;
                }
                else
                {
                    newPrice = item.big_saleprc * (discount / 100m);
                }
            }

            // The lowest-sale-price check runs before the purchase-price check, and either one can
            // end the handler.
            if (IsLowestSalePrice(item, item.unit_type, newPrice)) return;

            ///进价校验
            decimal inPrice = 0;
            // The purchase price is taken per unit type through GetInPriceOfBranch, from in_prc
            // for "A" and big_inprc for "B".
            ItemPrice itemPrice = BizPrice.GetInPrice(item.item_id);
            if (item.unit_type == "A")
            {
                inPrice = BizCommon.GetInPriceOfBranch("A", item.item_id, itemPrice.in_prc);
            }
            else if (item.unit_type == "B")
            {
                inPrice = BizCommon.GetInPriceOfBranch("B", item.item_id, itemPrice.big_inprc);
            }
            // Below the purchase price, an empty or "0" lessinPrice blocks the sale, "2" asks for
            // confirmation, and any other value allows it without asking.
            if (newPrice < inPrice)
            {
                string lessInPrice = BizSystem.GetValue(SysIds.lessinPrice, false);
                if (string.IsNullOrEmpty(lessInPrice) || lessInPrice == "0")
                {
                    MessageBoxEx.Show("不能低于进价", "", false);
                    return;
                }
                if (lessInPrice == "2")
                {
                    DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // ChangePrice is called with no price result, and the spec columns are set afterwards
            // so they reflect this discount.
            BizPrice.ChangePrice(dgvSaleDetail, dgvSaleDetail.CurrentRow.Index, newPrice, null);
            row.Cells[cs_spec_type].Value = specType;
            row.Cells["discount_info"].Value = BizCommon.GetSpectype(specType);
            // EditPrice records the discounted price that was entered for the row.
            row.Cells["EditPrice"].Value = newPrice;
            row.Cells["SpecialType"].Value = "31";
            dgvSaleDetail.Update();

            // The log shows the discount in tenths, for example an entered 85 is logged as "8.5
            // 折".
            string logText = string.Format("单品折扣：{0} 折", discount / 10m);
            BizLog.AddLog(new pos_log()
            {
                oper_type = UtilityHandler.ToStringEx((int)LogType.SingleDiscount, false),
                item_id = UtilityHandler.ToIntEx(item.item_id),
                sheet_no = sheetNo,
                oper_txt = logText
            });
            DJVideo.SendVideoMsg(LogType.SingleDiscount, "商品,货号(" + item.item_subno + ")," + logText, HorizontalAlign.Center, 40);
            // Totals are recalculated after the row changes, so the displayed totals include the
            // new price.
            StatisTotal(false);
        }
        #endregion

        #region 改价
        /// <summary>
        /// Opens the price dialog for the current row and passes a valid price to ChgPrice.
        /// </summary>
        private void ChgFrmPrice()
        {
            bi_item item = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells[cs_bi_item].Value;
            if (item == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }

            using (FrmItemEdit frmEdit = new FrmItemEdit(Pub.OperType.EditPrice, null, ""))
            {
                isListen = false;
                // The dialog is centred on this form by hand, for example a form 1024 wide and a
                // dialog 400 wide gives x = 312.
                Point location = new Point(base.Width / 2 - frmEdit.Width / 2, base.Height / 2 - frmEdit.Height / 2);
                frmEdit.Location = location;
                frmEdit.TopMost = true;
                frmEdit.StartPosition = FormStartPosition.Manual;
                // Only DialogResult.Yes applies the price; any other result changes nothing.
                if (frmEdit.ShowDialog() == DialogResult.Yes)
                {
                    decimal price = UtilityHandler.ToDecimal(frmEdit.Result);
                    // Negative prices are rejected with a message; zero is accepted.
                    if (price >= 0)
                    {
                        // Prices above 10,000,000 are rejected, and the barcode box is cleared
                        // before returning.
                        if (price > 10000000m)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售价格大于1000万", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, false);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        ChgPrice(price, true);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "输入的价格不正确", "", false);
                    }
                }
            }
        }
        #endregion
    }
}
