/*
 * Reprices sale-grid lines in the main POS form when an item's quantity changes, and handles the
 * single-line discount button and the back-office price edit. ChangeQty picks one of two paths.
 * The tier path walks every matching unit across the grid rows in order. The quantity path hands
 * off to ChangeQtyMore, passing either the summed quantity or 0. Both write price, amount and
 * promotion-code cells straight into dgvSaleDetail and take their prices from BizPrice.
 * btnDis_Click and ChgFrmPrice check authorization, order type and item flags first, then set
 * isListen to false and open a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;

using MILELOR.Cloud.POS.Model.Static;

using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2
    {
        /// <summary>
        /// 商品编码改量，如果完全符合条件按照合并促销计算
        /// 否则退化到单张促销计算
        /// </summary>
        /// <param name="item">商品</param>
        /// <param name="isNoExit">不符合阶梯促销时是否继续计算多数量促销</param>
        private void ChangeQty(bi_item item, bool isNoExit = true)
        {
            #region 整数金额处理，整百，5为进位方式

            // Both settings are read once per call, before any row is touched: config_12 turns on
            // the whole-amount rounding step further down, and moneyround_config decides whether a
            // rounded line is re-tagged with sale type "20".
            var config_12 = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);

            var moneyround_config = BizSystem.GetValue(SysIds.moneyround);

            #endregion
            // Tier pricing is used only when a level table exists and the item is sold in unit A;
            // in every other case control goes to the quantity-based path in the else branch.
            SpecLevelResult sp = BizPrice.GetSpecLevelPrice(item);


            if (sp != null && sp.SpecLevels != null && item.unit_type == OrderConsts.Item_unit_A)
            {
                // The ordinary single-unit price (quantity 0) is the ceiling each tier price is
                // compared against. A quantity-limited promotion (Limit_Type 1 with a positive
                // Limit_Qty) or an item with itemcs_flag "1" leaves the grid untouched.
                SalePriceRet salecache = BizPrice.GetSalePrice(item, sheetNo, item.unit_type, vipType, isIntegral, 0, vipInfo);
                if (salecache.Limit_Type == 1 && salecache.Limit_Qty > 0)
                {
                    return;
                }
                if (item?.itemcs_flag == "1")
                {
                    return;

                }
                // SaleType is overwritten inside the unit loop below, so the original value is
                // kept here and used to reset it at the start of each row.
                string salecacheBak = salecache.SaleType;
                List<DataGridViewRow> rows = new List<DataGridViewRow>();

                // Collects every grid row that can share the tier: same item, unit A, zk_flag "1"
                // and itemcs_flag not "1". In the MQ trade the row must also match colour and
                // size, unless IsCXClothNotCM is set, in which case all sizes of the item count
                // together.
                foreach (DataGridViewRow row in this.dgvSaleDetail.Rows)
                {
                    if (row != null)
                    {
                        bi_item itemL = row.Cells[ColumnName.bi_item].Value as bi_item;
                        if (itemL != null)
                        {
                            //尺码促销
                            if (SysPara.Trade == PosTrade.MQ)
                            {
                                if (SysPara.Instance.setupOpSet.IsCXClothNotCM)
                                {
                                    if (itemL.item_id == item.item_id && itemL.unit_type == OrderConsts.Item_unit_A
                                        && itemL.zk_flag == "1"
                                        && itemL.itemcs_flag != "1")
                                    {
                                        rows.Add(row);
                                    }
                                }
                                else
                                {
                                    if (itemL.item_id == item.item_id && itemL.color_id == item.color_id && itemL.cm_id == item.cm_id
                                        && itemL.unit_type == OrderConsts.Item_unit_A
                                        && itemL.zk_flag == "1"
                                        && itemL.itemcs_flag != "1")
                                    {
                                        rows.Add(row);
                                    }
                                }
                            }
                            else
                            {
                                if (itemL.item_id == item.item_id
                                    && itemL.unit_type == OrderConsts.Item_unit_A
                                    && itemL.zk_flag == "1"
                                    && itemL.itemcs_flag != "1")
                                {
                                    rows.Add(row);
                                }
                            }
                        }
                    }
                }

                if (rows != null && rows.Count > 0)
                {
                    // qtyNt counts the units already priced in earlier rows, so tier positions
                    // continue across rows in grid order. Example: rows of 2 and then 3 units are
                    // priced as positions 1–2 and then 3–5.
                    int qtyNt = 0;
                    foreach (DataGridViewRow row in rows)
                    {

                        decimal price = 0;

                        //num越极限，3.88的时候5+5+3.88导致3.88计算错误，这里要处理
                        decimal qtyValue = Math.Abs(Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value));
                        // Rows under one unit or with a fractional quantity keep their current
                        // values and do not advance qtyNt, so they never take a tier position.
                        if (qtyValue < 1)
                        {
                            continue;
                        }
                        if (Utils.ToIntEx(qtyValue) != qtyValue)
                        {
                            continue;
                        }
                        // A row whose SpecType is "60" starts with an empty sale type; any other
                        // row starts from the saved one.
                        salecache.SaleType = Utils.ToStringEx(row.Cells["SpecType"].Value) == "60" ? string.Empty : salecacheBak;


                        // Each unit i is priced on its own. With a VIP type and no saved sale
                        // type, the base handed to the tier lookup is the cached price; otherwise
                        // it is item.sale_prc. The tier price for position i wins only when it is
                        // strictly below the cached price, and that also tags the row as MJCX.
                        // Otherwise the unit costs the cached price.
                        for (int i = qtyNt + 1; i <= qtyValue + qtyNt; i++)
                        {
                            decimal price1 = item.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salecacheBak))
                            {
                                price1 = salecache.Price.Value;
                            }
                            decimal p2 = BizCommon.GetSpecLevelPrice(sp.SpecLevels, price1, i, item.sale_prc);
                            if (p2 < salecache.Price)
                            {
                                price1 = p2;
                                salecache.SaleType = SpecCode.MJCX;
                            }
                            else
                            {
                                price1 = salecache.Price.Value;
                            }

                            price += price1;
                        }
                        // The displayed unit price is the average of the unrounded unit prices,
                        // e.g. 10 + 10 + 8 over 3 units averages 9.333… before FormatPrice. The
                        // amount below is rounded separately, so price times quantity need not
                        // equal sale_amt.
                        row.Cells[ColumnName.sale_price].Value = BizCommon.FormatPrice(price / qtyValue).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);


                        // The total is cut to two decimals through a formatted string before any
                        // whole-amount rounding is applied.
                        price = Utils.ToDecimal(Utils.ToStringAmtEx(price, 2));
                        if (config_12 == "2" || config_12 == "12")
                        {

                            bool round = false;
                            // When GetPosdecimal changes the total, the difference (original minus
                            // rounded) is written to round_amt and the rounded figure becomes the
                            // line amount.
                            decimal roundPrice = BizPrice.GetPosdecimal(price);
                            roundPrice = Utils.ToDecimal(Utils.ToStringAmtEx(roundPrice, 2));
                            if (roundPrice != price)
                            {
                                row.Cells["round_amt"].Value = Utils.ToStringAmtEx(price - roundPrice, 2);
                                round = true;
                            }
                            price = roundPrice;

                            //90舍尾 特价专用
                            if (round && moneyround_config != "0")
                            {
                                // This runs only for a line whose total really changed and only
                                // when moneyround is not "0"; it replaces whatever sale type the
                                // unit loop chose, including MJCX.
                                salecache.SaleType = "20";
                            }
                        }


                        if (this.sellWay == SellWay.FJ)
                        {
                            // In the FJ sell way the amount is stored as negative whatever the
                            // sign of the computed total.
                            row.Cells[ColumnName.sale_amt].Value = (-Math.Abs(price)).ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                        }
                        else
                        {
                            row.Cells[ColumnName.sale_amt].Value = price.ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                        }

                        // The row's label, code and integral flag come from salecache after this
                        // row's units were priced, which is why SaleType was reset at the start of
                        // the row.
                        row.Cells[ColumnName.discount_info].Value = BizCommon.GetSpectype(salecache.SaleType);
                        row.Cells[ColumnName.SpecType].Value = salecache.SaleType;
                        ((bi_item)row.Cells["bi_item"].Value).is_integral = salecache.Is_integral ? "1" : "0";

                        // Only the integer quantity of a priced row is added, so the next row's
                        // first tier position is exact.
                        qtyNt += Utils.ToIntEx(qtyValue);
                    }
                }
            }
            else
            {
                // With isNoExit false, an item without a usable tier table is not repriced at all.
                if (!isNoExit) return;
                // All item kinds but these are repriced by total quantity, and only for a real item
                // outside the FJ sell way. GetMoreNumPrice decides whether the summed quantity
                // qualifies. If it does not, the call passes 0 so the lines are priced as singles.
                if (!(item.itemcs_flag == "1" || item.item_flag == "03" || (item.item_flag == "01" && item.sale_prc == 0)) && item.item_id != 0 && sellWay != SellWay.FJ)
                {
                    // GetMoreQty supplies the quantity that GetMoreNumPrice tests against the
                    // multi-quantity rules; the same value is then used for the price lookup.
                    decimal itemQty = GetMoreQty(item);
                    var isMoreQty = BizPrice.GetMoreNumPrice(item, item.unit_type, itemQty);
                    if (isMoreQty)
                    {
                        ChangeQtyMore(item, itemQty);
                    }
                    else
                        ChangeQtyMore(item, 0);
                    return;
                }
            }

        }
        /// <summary>
        ///多数量计算方法
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemQty"></param>
        public void ChangeQtyMore(bi_item item, decimal itemQty)
        {
            // Reprices every eligible line of the item at one price fetched for itemQty; 0 asks
            // for the ordinary single-quantity price. The same limit and itemcs_flag exits as on
            // the tier path apply before any row is read.
            if (item != null)
            {
                #region 商品编码改量
                // The lookup is made once, with EditPrice 0 and isEighteen false. Its price, codes
                // and integral flag are then applied to every matching row.
                SalePriceRet salecache = BizPrice.GetSalePrice(new CalcuParam() { sheetNo = sheetNo, item = item, unitType = item.unit_type, viptype_no = vipType, isIntegral = isIntegral, qtyValue = itemQty, vipInfo = vipInfo, EditPrice = 0, isEighteen = false });
                if (salecache.Limit_Type == 1 && salecache.Limit_Qty > 0)
                {
                    return;
                }
                if (item?.itemcs_flag == "1")
                {
                    return;
                }
                var rows = new List<DataGridViewRow>();
                bool flag = false;
                // flag is true when SaleMsg starts with "A". It selects the second branch below,
                // which stores SaleMsg rather than SaleType in SpecType and always recomputes the
                // amount of rows that are not amount-edited.
                if (!string.IsNullOrWhiteSpace(salecache.SaleMsg) && salecache.SaleMsg.StartsWith("A"))
                {
                    flag = true;
                }
                // A row is repriced only if all of these hold: same item and unit type, zk_flag
                // "1", not itemcs, no SpecType "30" or "31", and GetSell_way of its current price
                // is not "C".
                foreach (DataGridViewRow row in this.dgvSaleDetail.Rows)
                {
                    if (row != null)
                    {
                        bi_item itemL = row.Cells[ColumnName.bi_item].Value as bi_item;

                        if (itemL != null)
                        {
                            if (itemL.item_id != item.item_id)
                            {
                                continue;
                            }
                            //积分促销的行不参与重算
                            var oldSpectype = Utils.ToStringEx(row.Cells[ColumnName.SpecType].Value);
                            var oldSalePrice = Utils.ToDecimal(row.Cells[ColumnName.sale_price].Value);

                            if (!string.IsNullOrWhiteSpace(oldSpectype) && (oldSpectype == "30" || oldSpectype == "31"))
                            { continue; }
                            if (this.GetSell_way(oldSalePrice) == "C") { continue; }

                            if (itemL.itemcs_flag == "1")
                            {
                                continue;
                            }
                            if ((itemL.item_id == item.item_id) && itemL.zk_flag == "1" && itemL.unit_type == item.unit_type)
                            {
                                rows.Add(row);
                            }
                        }
                    }
                }
                if (rows != null && rows.Count > 0)
                {
                    foreach (DataGridViewRow row in rows)
                    {
                        // salePrice is the same for every row. qty is taken as a magnitude, so
                        // amounts computed from it are positive.
                        decimal salePrice = Utils.ToDecimal(salecache.Price);
                        decimal qty = Math.Abs(Utils.ToDecimal(row.Cells["item_qty"].Value));
                        decimal itemAmt = Utils.ToDecimal(row.Cells["sale_amt"].Value);
                        decimal orgPrice = Utils.ToDecimal(row.Cells["org_price"].Value);
                        if (!flag)
                        {
                            // Rows marked "[金额修改]" keep their amount. Their price falls back to
                            // org_price and their quantity is recalculated as amount / org_price,
                            // e.g. 15.00 / 6.00 = 2.5. The quantity is formatted as a weight for
                            // item_flag "01" and "02".
                            if (Utils.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                            {

                                row.Cells[ColumnName.sale_amt].Value = (itemAmt).ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                row.Cells[ColumnName.sale_price].Value = BizCommon.FormatPrice(orgPrice).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);

                                if (item?.item_flag == "01" || item?.item_flag == "02")
                                    row.Cells[ColumnName.item_qty].Value = BizCommon.FormatWeight(itemAmt / orgPrice);
                                else
                                    row.Cells[ColumnName.item_qty].Value = BizCommon.FormatQty(itemAmt / orgPrice);
                            }
                            else
                            {
                                // When isEighteen is set on the row or on the item, price and
                                // amount are kept; only the promotion cells below are refreshed.
                                if (!Utils.ToBoolEx(row.Cells["isEighteen"].Value) && !item.isEighteen)
                                {
                                    row.Cells[ColumnName.sale_price].Value = BizCommon.FormatPrice(salePrice).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);

                                    // The amount is recomputed only when the item's quantity,
                                    // formatted to the same number of decimals as the row's
                                    // quantity, differs from it. Example: a row of 2.5 compared
                                    // with item_qty formatted to one decimal as "2.5" keeps its
                                    // old sale_amt. A row of 3 is compared with item_qty at zero
                                    // decimals.
                                    if (qty.ToString().Contains("."))
                                    {
                                        string[] str = qty.ToString().Split('.');
                                        if (BizCommon.FormatQtyNew(item.item_qty, str[1].Length.ToString()) != qty.ToString())
                                        {
                                            row.Cells[ColumnName.sale_amt].Value = (salePrice * qty).ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                        }
                                    }
                                    else
                                    {
                                        if (BizCommon.FormatQtyNew(item.item_qty, "0") != qty.ToString())
                                        {
                                            row.Cells[ColumnName.sale_amt].Value = (salePrice * qty).ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                        }
                                    }

                                }
                            }

                            // On this branch the integral flag is set on the passed-in item.
                            // discount_info, SpecType and SpecSheet are cleared when the lookup
                            // returned no sale type or sheet.
                            item.is_integral = salecache.Is_integral ? "1" : "0";

                            row.Cells[ColumnName.discount_info].Value = !string.IsNullOrWhiteSpace(salecache.SaleType) ? BizCommon.GetSpectype(salecache.SaleType) : "";
                            row.Cells[ColumnName.SpecType].Value = !string.IsNullOrWhiteSpace(salecache.SaleType) ? string.Format("{0}", salecache.SaleType) : "";
                            row.Cells[ColumnName.SpecSheet].Value = !string.IsNullOrWhiteSpace(salecache.SaleSheet_no) ? string.Format("{0}", salecache.SaleSheet_no) : "";
                        }
                        else
                        {
                            // On the SaleMsg branch an amount-edited row is recalculated the same
                            // way but loses all promotion codes, and its price is written without
                            // FormatPrice.
                            if (Utils.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                            {

                                row.Cells[ColumnName.sale_amt].Value = (itemAmt).ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                row.Cells[ColumnName.sale_price].Value = orgPrice.ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                if (item?.item_flag == "01" || item?.item_flag == "02")
                                    row.Cells[ColumnName.item_qty].Value = BizCommon.FormatWeight(itemAmt / orgPrice);
                                else
                                    row.Cells[ColumnName.item_qty].Value = BizCommon.FormatQty(itemAmt / orgPrice);

                                row.Cells[ColumnName.discount_info].Value = "";
                                row.Cells[ColumnName.SpecType].Value = "";
                                row.Cells[ColumnName.SpecSheet].Value = "";
                            }
                            else
                            {
                                // Other rows get the cached price and price × qty, and SpecType
                                // receives SaleMsg itself rather than SaleType.
                                row.Cells[ColumnName.sale_price].Value = BizCommon.FormatPrice(salePrice).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                                row.Cells[ColumnName.sale_amt].Value = (salePrice * qty).ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);


                                row.Cells[ColumnName.discount_info].Value = BizCommon.GetSpectype(salecache.SaleType);
                                row.Cells[ColumnName.SpecType].Value = salecache.SaleMsg;
                                row.Cells[ColumnName.SpecSheet].Value = salecache.SaleSheet_no;

                                item.is_integral = salecache.Is_integral ? "1" : "0";
                            }
                        }
                        ((bi_item)row.Cells["bi_item"].Value).is_integral = salecache.Is_integral ? "1" : "0";

                        // The price is read back from the cell as just written, then passed with
                        // salecache to BizPrice.ChangePrice for this row. discount_info is rebuilt
                        // afterwards from whatever SpecType then holds, so the label matches the
                        // stored code.
                        decimal price1 = Utils.ToDecimal(row.Cells["sale_price"].Value);

                        BizPrice.ChangePrice(this.dgvSaleDetail, row.Index, price1, salecache);
                        var spectype = Utils.ToStringEx(row.Cells["SpecType"].Value);
                        row.Cells[ColumnName.discount_info].Value = BizCommon.GetSpectype(spectype);
                    }
                }
                #endregion

            }
        }
        /// <summary>
        /// 单品折扣
        /// </summary>
        private void btnDis_Click(object sender, EventArgs e)
        {

            // Applies or cancels a percentage discount on the selected line. A line that already
            // used a discount barcode is refused before any authorization is requested.
            if (this.dgvSaleDetail.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this, "没有选择需要折扣的商品", "");
                return;
            }
            string zkBarcode = Utils.ToStringEx(this.dgvSaleDetail.SelectedRows[0].Cells["zk_barcode"].Value);
            if (Utils.ToStringEx(zkBarcode, true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + zkBarcode + "】的商品不能折扣", "");
                return;
            }
            string itemId = "";
            bi_item item = this.dgvSaleDetail.SelectedRows[0].Cells[ColumnName.bi_item].Value as bi_item;
            if (item != null)
            {
                itemId = Utils.ToStringEx(item.item_id);
            }
            // Authorization is requested twice: here for the action and item id, and again after
            // the dialog with the chosen discount value.
            bool result = AuthOper.Authorized("AA", sheetNo, itemId);
            if (!result)
            {
                return;
            }

            string specType = "";

            // The original price (org_price) and the current price are read before the dialog; a
            // current price below the original is what marks the line as already discounted.
            decimal oldPrice = Utils.ToDecimal(this.dgvSaleDetail.SelectedRows[0].Cells[ColumnName.org_price].Value);
            decimal saleprice1 = Utils.ToDecimal(this.dgvSaleDetail.SelectedRows[0].Cells["sale_price"].Value);


            //多折
            var isMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount);

            if (item == null)
            {
                MessageBoxEx.Show(this, "没有选择需要折扣的商品", "");
                return;
            }
            // Lines of an order with a non-empty userId, itemcs lines and zero-amount lines cannot
            // be discounted.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许折扣！", "");
                return;
            }
            if (item.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "");
                return;
            }
            if (Utils.ToDecimal(this.dgvSaleDetail.SelectedRows[0].Cells["sale_amt"].Value) == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许折扣！", "");
                return;
            }


            decimal saleprice = 0;
            using (FrmDiscount fd = new FrmDiscount())
            {
                // isListen is switched off before the modal dialog is shown.
                this.isListen = false;
                fd.TopMost = true;
                fd.StartPosition = FormStartPosition.CenterScreen;
                if (fd.ShowDialog() == DialogResult.OK)
                {

                   // The second check receives fd.Discount; if it fails, the method returns before
                   // any price is computed or written.
                   var b = AuthOper.Authorized("AA",
                        fd.Discount, sheetNo,
                        Utils.ToStringEx(item.item_id));

                    if (b == false)
                    {
                        return;
                    }
                    // decInPrice is the branch purchase price for the line's unit: in_prc for unit
                    // A, big_inprc for unit B. It stays 0 for any other unit, which turns off the
                    // purchase-price floor.
                    decimal decInPrice = 0;
                    int itemIdValue = item.item_id;
                    ItemPrice iPrice = BizPrice.GetInPrice(itemIdValue);
                    // qty comes from GetMSQty and is used only when a cancel looks up the regular
                    // price.
                    decimal qty = this.GetMSQty(item);//数量

                    if (item.unit_type == OrderConsts.Item_unit_A)
                    {
                        decInPrice = BizCommon.GetInPriceOfBranch(OrderConsts.Item_unit_A, item.item_id, iPrice.in_prc);
                    }
                    else if (item.unit_type == OrderConsts.Item_unit_B)
                    {
                        decInPrice = BizCommon.GetInPriceOfBranch(OrderConsts.Item_unit_B, item.item_id, iPrice.big_inprc);
                    }

                    string curRow_flag = item.zk_flag;
                    // Only lines with zk_flag "1" can be discounted; any other line gets a
                    // message, but the totals are still recalculated.
                    if (curRow_flag == "1")
                    {

                        if (item.unit_type == OrderConsts.Item_unit_A)
                        {
                            #region
                            // Cancelling restores the original price for item_flag "01" and "03",
                            // and otherwise the looked-up sale price, falling back to sale_prc
                            // when the lookup fails. specType is already empty, so the row ends up
                            // with no promotion code either way.
                            if (fd.isdisCancel)
                            {
                                //取消折扣
                                if (Utils.ToStringEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value) == "31")
                                    specType = "";

                                if (item.item_flag == "01" || item.item_flag == "03")
                                {
                                    saleprice = oldPrice;//价格按原价算
                                }
                                else
                                {
                                    var item_temp = BizPrice.GetSalePrice(item, sheetNo, OrderConsts.Item_unit_A, vipType, isIntegral, qty, vipInfo);
                                    if (item_temp.bResult)
                                        saleprice = item_temp.Price.Value;
                                    else
                                        saleprice = item.sale_prc;
                                }
                            }
                            else
                            {
                                // With IsMoreDiscount "1", a line that is already discounted
                                // cannot be discounted again.
                                if (saleprice1 < oldPrice)
                                {
                                    if (isMoreDiscount == "1")
                                    {
                                        MessageBoxEx.Show($"商品已经折扣，不允许再次折扣");
                                        return;
                                    }
                                }

                                //正常折扣
                                if (item.item_flag == "01" || item.item_flag == "03")
                                {
                                    // fd.Discount is a percentage, so 90 means 0.9 of the base.
                                    // Example with org_price 10, current price 8 and 90: mode "2"
                                    // in the LS sell way gives 10 × 0.9 = 9. Otherwise the current
                                    // price is discounted again, giving 8 × 0.9 = 7.2.
                                    if (isMoreDiscount == "2" && this.sellWay == SellWay.LS)
                                        saleprice = oldPrice * (fd.Discount / 100);//正常折扣 // 多重折扣取原价*现折扣
                                    else  //折上折
                                        saleprice = saleprice1 * (fd.Discount / 100);//正常折扣  折上折取销售价*现折扣
                                }
                                else
                                {

                                    // For other items, modes "0" and "2" (LS only) apply only when
                                    // the line is already below sale_prc; they use the current
                                    // price and the original price respectively. In every other
                                    // case the discount is taken from sale_prc.
                                    if (saleprice1 < item.sale_prc && isMoreDiscount == "0")// // 不允许重复折扣取销售价*现折扣
                                    {
                                        saleprice = saleprice1 * (fd.Discount / 100);//正常折扣

                                    }
                                    else if (saleprice1 < item.sale_prc && (isMoreDiscount == "2" && this.sellWay == SellWay.LS))// 多重折扣取原价*现折扣
                                    {
                                        saleprice = oldPrice * (fd.Discount / 100);//正常折扣

                                    }
                                    else //折上折
                                        saleprice = item.sale_prc * (fd.Discount / 100);//正常折扣

                                    if (item.unit_type == OrderConsts.Item_unit_B)
                                    {
                                        saleprice /= item.unit_factor;
                                    }

                                }
                                // An applied discount marks the line with "31" in specType,
                                // EditPrice's companion SpecialType, and stores the new price in
                                // EditPrice.
                                specType = "31";
                                this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = saleprice;
                                this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "31";
                            }
                            #endregion
                        }
                        else if (item.unit_type == OrderConsts.Item_unit_B)
                        {
                            #region
                            if (fd.isdisCancel)
                            {
                                //取消折扣
                                if (Utils.ToStringEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value) == "31")
                                    specType = "";
                                var item_temp = BizPrice.GetSalePrice(item, sheetNo, OrderConsts.Item_unit_B, vipType, isIntegral, qty, vipInfo);
                                if (item_temp.bResult)
                                    saleprice = item_temp.Price.Value;
                                else
                                    saleprice = item.big_saleprc;
                            }
                            else
                            {

                                if (saleprice1 < oldPrice)
                                {
                                    if (isMoreDiscount == "1")
                                    {
                                        MessageBoxEx.Show($"商品已经折扣，不允许再次折扣");
                                        return;
                                    }
                                }

                                // For unit B the discount always starts from big_saleprc, whatever
                                // the IsMoreDiscount mode or the current price.
                                saleprice = (item.big_saleprc * (fd.Discount / 100));//正常折扣

                                specType = "31";
                                this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = saleprice;
                                this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "31";
                            }
                            #endregion
                        }
                        // The purchase-price floor also applies to cancels. A lessinPrice that is
                        // empty or "0" blocks, "1" allows silently and "2" asks the cashier; any
                        // other value allows.
                        if (saleprice < decInPrice)
                        {
                            var config1 = BizSystem.GetValue(SysIds.lessinPrice);

                            if (string.IsNullOrEmpty(config1) || config1 == "0")
                            {
                                MessageBoxEx.Show("不能低于进价");
                                return;
                            }
                            if (config1 == "1")
                            {

                            }
                            else if (config1 == "2")
                            {
                                DialogResult confirm = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (confirm == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }

                        // The minimum price is stored per unit A, so for unit B it is scaled up:
                        // lowsale_prc 2 with unit_factor 12 gives 24. A minimum of 0 means there
                        // is no floor.
                        decimal lowPrice = 0;
                        if (item.unit_type == OrderConsts.Item_unit_A)
                            lowPrice = item.lowsale_prc;
                        else if (item.unit_type == OrderConsts.Item_unit_B)
                            lowPrice = item.lowsale_prc * item.unit_factor;

                        if (saleprice < lowPrice && lowPrice > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价");
                            return;
                        }

                        // ChangePrice runs first and the promotion cells are set after it, so
                        // whatever it left in SpecType is replaced by specType. A cancel leaves
                        // EditPrice at 0 and SpecialType empty.
                        BizPrice.ChangePrice(this.dgvSaleDetail, this.dgvSaleDetail.CurrentRow.Index, saleprice);

                        //[折扣}取消促销
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = specType;
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = BizCommon.GetSpectype(specType);

                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells[ColumnName.EditPrice].Value = fd.isdisCancel ? 0m : saleprice;
                        this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells[ColumnName.SpecialType].Value = fd.isdisCancel ? "" : "31";

                        //零售比例
                        if (SysPara.Trade == PosTrade.Retail && oldPrice != 0)
                        {
                            // In the Retail trade the line also shows the price as a percentage of
                            // org_price, e.g. 7.2 / 10 × 100 gives "72%" after TrimZero.
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["discount"].Value = BizCommon.FormatPrice((saleprice / oldPrice) * 100).TrimZero() + "%";
                        }

                        this.dgvSaleDetail.Update();
                        //权限控制
                        if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
                        {
                            // The authorizing operator is stored on the line, and AuthOperId is
                            // cleared so it does not attach to a later action.
                            this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells[ColumnName.power_id].Value = AuthOper.AuthOperId;
                            AuthOper.AuthOperId = string.Empty;
                        }

                        // Every applied or cancelled discount that passed the checks is logged as
                        // PosLog_DisItem against the sheet and item.
                        BizLog.AddLog(
                               new pos_log()
                               {
                                   oper_type = Utils.ToStringEx((int)PosLogType.PosLog_DisItem),
                                   sheet_no = sheetNo,
                                   item_id = Utils.ToIntEx(item.item_id)
                               });

                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo vedio = new DJVideo();
                            // The on-screen message shows the discount in tenths, e.g. fd.Discount
                            // 85 is written as 8.5, centred to 40 characters.
                            string pram3 = string.Format("商品,货号({0}),单品折扣:{1} 折", item.item_subno, fd.Discount / 10);
                            pram3 = vedio.PaddingCenter(pram3, 40);
                            List<string> videoMsgs = new List<string>();
                            videoMsgs.Add(pram3);
                            vedio.SendVideoMsg(Utils.ToStringEx((int)PosLogType.PosLog_DisItem), videoMsgs);
                        }
                    }
                    else
                        MessageBoxEx.Show(this, string.Format("[{0}]不允许折扣", this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["item_name"].Value), "");
                    // Totals are recalculated after any confirmed dialog, including the refused
                    // zk_flag case, but not after the early returns above.
                    StatisTotal(false, false, true);
                }
            }
        }
        /// <summary>
        /// 后台改价
        /// </summary>
        private void ChgFrmPrice()
        {
            // Opens the price-only edit form for the current line and passes an accepted price to
            // ChgPrice. Lines with a discount barcode, no item, an order with a userId, or
            // chgprc_flag "0" are refused first.
            string zkBarcode = Utils.ToStringEx(this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["zk_barcode"].Value);
            if (Utils.ToStringEx(zkBarcode, true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + zkBarcode + "】的商品不能改价", "");
                return;
            }
            #region 改价后台
            bi_item item = this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value as bi_item;
            if (item == null)
            {
                MessageBoxEx.Show("没有选择行");
                return;
            }
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许改价！", "");
                return;
            }
            if (item.chgprc_flag == "0")
            {
                MessageBoxEx.Show(this, "商品档案设置此商品不允许改价！", "");
                return;
            }

            using (FrmItemEdit f = new FrmItemEdit(OperType.PriceOnly, sheetNo, item))
            {
                this.isListen = false;

                // The location is computed only from the two window sizes, not from this form's
                // position, and StartPosition Manual makes the dialog use it.
                Point startpoint = new Point(this.Width / 2 - f.Width / 2, this.Height / 2 - f.Height / 2);
                f.Location = startpoint;
                //指定子窗口显示顶置
                f.TopMost = true;
                //指定子窗口运行时位于屏幕的中间
                f.StartPosition = FormStartPosition.Manual;

                // Only DialogResult.Yes counts as an accepted edit; any other result leaves the
                // line unchanged.
                if (f.ShowDialog() == DialogResult.Yes)
                {
                    decimal price = Utils.ToDecimal(f.Result);
                    // Zero is accepted. Negative values and values above 10,000,000 are rejected,
                    // and the latter also clears txtBarcode. true and f.authA9Passed are passed to
                    // ChgPrice unchanged.
                    if (price >= 0)
                    {
                        if (price > 10000000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售价格大于1000万", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); txtBarcode.Text = "";
                            return;
                        }
                        ChgPrice(price, true, f.authA9Passed);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "输入的价格不正确");
                    }
                }
            }
            #endregion
        }
    }
}
