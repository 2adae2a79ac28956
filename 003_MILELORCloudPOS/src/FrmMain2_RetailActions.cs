/*
 * Implements the line-edit actions of the main sale form on the dgvSaleDetail grid. These are
 * re-pricing one item's rows after a quantity change, single-item discounts, manual price changes,
 * quantity edits and the guard on closing the form. Each action reads the current row's cells and
 * checks item flags, operator authorization through AuthOper and system settings from BizSystem.
 * It then writes sale_price, the sale amount, the spec type and discount_info back into that row.
 * The discount, price and quantity edits end by writing a pos_log through BizLog, sending a
 * message through DJVideo and calling StatisTotal(false) to refresh the totals. The dialog-based
 * entry points set isListen to false before showing their modal form.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx.MultiLanguage;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// 更数量加数量
        /// </summary>
        public void ChangeQtyMore(bi_item item, decimal itemQty)
        {
            // Rows whose item has itemcs_flag "1" are never repriced here, either for the item
            // passed in or for a matching grid row.
            if (item == null) return;
            if (item.itemcs_flag == "1") return;
            // The price is computed once for the given quantity with the member vipData and then
            // applied to every matching row. So all eligible rows of the item end up with the same
            // unit price, whatever each row's own quantity is.
            SalePriceRet salePrice = BizPrice.GetSalePrice(item, item.unit_type, vipData, itemQty, decimal.Zero);

            List<DataGridViewRow> listRet = new List<DataGridViewRow>();
            // isCut is true only when SaleMsg is non-blank and starts with "A". It picks which set
            // of cells is written further down, and whether SaleMsg or SaleType lands in the spec
            // type cell.
            bool isCut = !string.IsNullOrWhiteSpace(salePrice.SaleMsg) && salePrice.SaleMsg.StartsWith("A");
            // Rows that pass must match item_id, have a spec type other than "30" or "31" and a
            // sell way other than "C", and have itemcs_flag other than "1". The item must also be
            // unit_type "A" with zk_flag "1".
            foreach (DataGridViewRow r in dgvSaleDetail.Rows)
            {
                if (r == null) continue;
                bi_item itm = (bi_item)r.Cells["bi_item"].Value;
                if (itm == null) continue;
                if (itm.item_id != item.item_id)
                    continue;
                // "30" is the spec type ChgPrice writes and "31" the one btnDis_Click writes, so
                // rows with a manual price or a single-item discount keep their price.
                string specType = r.Cells[cs_spec_type].Value.ToStringEx(false);
                decimal curSalePrice = r.Cells["sale_price"].Value.ToDecimal();
                if (!string.IsNullOrWhiteSpace(specType) && (specType == "30" || specType == "31"))
                    continue;
                if (GetSell_way(curSalePrice) == "C") continue;
                if (itm.itemcs_flag == "1") continue;
                if (!string.IsNullOrWhiteSpace(specType) && (specType == "30" || specType == "31")) continue;
                if (GetSell_way(curSalePrice) == "C") continue;
                if (itm.item_id == item.item_id && itm.unit_type == "A" && itm.zk_flag == "1")
                {
                    //如果允许参与活动
                    listRet.Add(r);
                }
            }
            // The matches are gathered first and edited in a second pass, so the rows are only
            // modified after the loop over dgvSaleDetail.Rows has finished.
            if (listRet.Count > 0)
            {
                foreach (DataGridViewRow r in listRet)
                {
                    // The absolute value is used so that negative quantities are compared by size.
                    // Rows with fewer than one unit, such as a 0.5 weighed quantity, are left
                    // untouched.
                    decimal curItemQty = Math.Abs(r.Cells[cs_item_qty].Value.ToDecimal());
                    if (curItemQty < decimal.One) continue;
                    decimal curSaleAmt = r.Cells[cs_sale_amt].Value.ToDecimal();
                    decimal curOrgPrice = r.Cells["org_price"].Value.ToDecimal();
                    decimal curSalePrice = salePrice.Price.ToDecimal();
                    if (!isCut)
                    {
                        // Rows whose shopAttributeEx contains the amount-edited marker keep their
                        // sale amount. Their price is reset to org_price and the quantity is
                        // recomputed from the two. For example, an amount of 30 at org_price 12
                        // gives a quantity of 2.5.
                        if (r.Cells["shopAttributeEx"].Value.ToStringEx(false).Contains("[金额修改]"))
                        {
                            r.Cells[cs_sale_amt].Value = curSaleAmt;
                            r.Cells["sale_price"].Value = BizCommon.FormatPrice(curOrgPrice);

                            // Item flags "01" and "02" take weight formatting for the derived
                            // quantity, and all others take quantity formatting.
                            if (item.item_flag == "01" || item.item_flag == "02")
                                r.Cells[cs_item_qty].Value = BizCommon.FormatWeight(curSaleAmt / curOrgPrice);
                            else
                                r.Cells[cs_item_qty].Value = BizCommon.FormatQty(curSaleAmt / curOrgPrice);
                        }
                        else
                        {
                            // Without the marker, the new promotion price replaces the row price
                            // and the amount becomes price times the absolute quantity. For
                            // example, 3 units at 9.90 gives 29.70.
                            r.Cells["sale_price"].Value = BizCommon.FormatPrice(curSalePrice);
                            r.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(curSalePrice * curItemQty);
                        }
                        // On this path the spec type cell and discount_info both come from
                        // SaleType, and the sheet number is kept for SpecSheet. Blanks become
                        // empty strings.
                        r.Cells["discount_info"].Value = string.IsNullOrWhiteSpace(salePrice.SaleType) ? "" : BizCommon.GetSpecType(salePrice.SaleType);
                        r.Cells[cs_spec_type].Value = (string.IsNullOrWhiteSpace(salePrice.SaleType) ? "" : salePrice.SaleType);
                        r.Cells["SpecSheet"].Value = (string.IsNullOrWhiteSpace(salePrice.SaleSheet_no) ? "" : salePrice.SaleSheet_no);
                    }
                    else
                    {
                        // Rows with the amount-edited marker get their promotion fields cleared.
                        // Unlike the non-cut path, the price is stored here without FormatPrice.
                        if (r.Cells["shopAttributeEx"].Value.ToStringEx(false).Contains("[金额修改]"))
                        {
                            r.Cells[cs_sale_amt].Value = curSaleAmt;
                            r.Cells["sale_price"].Value = curOrgPrice;

                            if (item.item_flag == "01" || item.item_flag == "02")
                                r.Cells[cs_item_qty].Value = BizCommon.FormatWeight(curSaleAmt / curOrgPrice);
                            else
                                r.Cells[cs_item_qty].Value = BizCommon.FormatQty(curSaleAmt / curOrgPrice);

                            r.Cells["discount_info"].Value = "";
                            r.Cells[cs_spec_type].Value = ("");
                            r.Cells["SpecSheet"].Value = ("");
                        }
                        else
                        {
                            r.Cells["sale_price"].Value = BizCommon.FormatPrice(curSalePrice);
                            r.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(curSalePrice * curItemQty);

                            // On this path the spec type cell receives SaleMsg while discount_info
                            // is derived from SaleType.
                            r.Cells["discount_info"].Value = BizCommon.GetSpecType(salePrice.SaleType);
                            r.Cells[cs_spec_type].Value = salePrice.SaleMsg;
                            r.Cells["SpecSheet"].Value = salePrice.SaleSheet_no;
                        }
                    }
                    ((bi_item)r.Cells["bi_item"].Value).is_integral = salePrice.Is_integral;
                    
                    // The price is read back from the cell, so BizPrice.ChangePrice receives
                    // whatever value the branch above wrote.
                    decimal newPrice = r.Cells["sale_price"].Value.ToDecimal();

                    BizPrice.ChangePrice(dgvSaleDetail, r.Index, newPrice);
                    // discount_info is rebuilt from the spec type cell as it stands after
                    // ChangePrice has run.
                    string specType = r.Cells[cs_spec_type].Value.ToStringEx(false);
                    r.Cells["discount_info"].Value = BizCommon.GetSpecType(specType);
                }
            }
        }



        /// <summary>
        /// 弹出折扣窗体
        /// </summary>
        private void btnDis_Click(object sender, EventArgs e)
        {
            // The row must be selected in the grid as well as being current, because
            // GetCurrentItem falls back to row 0 when there is no current row.
            if (dgvSaleDetail.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this, "没有选择需要折扣的商品", "");
                return;
            }
            // Authorization "AA" is checked here without an amount to gate opening the dialog. It
            // is checked again after entry with the chosen rate.
            bool isHighDis = AuthOper.Authorized("AA");
            if (!isHighDis)
            {
                return;
            }

            bi_item item = GetCurrentItem();

            if (item == null)
            {
                MessageBoxEx.Show(this, "没有选择需要折扣的商品", "");
                return;
            }
            if (item.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许折扣！", "");
                return;
            }
            if (item.zk_flag != "1")
            {
                MessageBoxEx.Show(this, "[" + item.item_name + "]不允许折扣", "");
                return;
            }
            DataGridViewRow r = GetCurrentRow();
            // A row whose amount is zero counts as a gift and cannot be discounted. ChgPrice marks
            // such rows when it sets the price to 0.
            if (r.Cells[cs_sale_amt].Value.ToDecimal() == 0)
            {
                //如果小计金额为0,不允许打折
                MessageBoxEx.Show(this, "赠送商品不允许折扣！", "");
                return;
            }

            decimal discountNum;
            bool isCancel;
            using (FrmDiscount frm = new FrmDiscount())
            {
                // isListen is cleared before the modal dialog opens. Closing the dialog with
                // anything other than OK aborts with no change.
                isListen = false;
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() != DialogResult.OK) return;
                discountNum = frm.Discount;
                // Discount is a percentage-style rate, so 85 means 85 percent of the base price.
                // isdisCancel asks to restore the undiscounted price.
                isCancel = frm.isdisCancel;
            }

            //判断折扣权限
            bool isAuth = AuthOper.Authorized("AA", discountNum);
            if (!isAuth)
            {
                return;
            }
            decimal orgPrice = r.Cells["org_price"].Value.ToDecimal();

            decimal curOrgSalePrice = r.Cells["sale_price"].Value.ToDecimal();

            string isMoreDiscountDis = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            // When the row price is already below org_price and the IsMoreDiscount setting is "1",
            // a second discount is refused. Cancelling still goes through.
            if (!isCancel && curOrgSalePrice < orgPrice)
            {
                if (isMoreDiscountDis == "1")
                {
                    MessageBoxEx.Show("商品已经折扣，不允许再次折扣", "");
                    return;
                }
            }

            // A real discount stamps spec type "31" on the row, and a cancel clears it.
            string spcType = isCancel ? "" : "31";
            decimal oriPrice = default(decimal);
            // For unit "A" the base price depends on item_flag and IsMoreDiscount. For example,
            // with rate 85 and base 20 the result is 20 × 0.85 = 17.
            if (item.unit_type == "A")
            {
                if (isCancel)
                {
                    // On cancel, item flags "01" and "03" return to org_price. Other items are
                    // repriced through GetSalePrice for the GetMSQty quantity, falling back to
                    // sale_prc when the lookup fails.
                    if (item.item_flag == "01" || item.item_flag == "03")
                    {
                        oriPrice = orgPrice;
                    }
                    else
                    {
                        decimal qty = GetMSQty(item);
                        SalePriceRet price = BizPrice.GetSalePrice(item, "A", vipData, qty, decimal.Zero);
                        if (price.bResult)
                            oriPrice = price.Price.Value;
                        else
                            oriPrice = item.sale_prc;
                    }
                }
                else
                {
                    if (item.item_flag == "01" || item.item_flag == "03")
                    {
                        // For flags "01" and "03", setting "2" discounts from org_price and any
                        // other value from the current row price. So repeated discounts compound
                        // unless the setting is "2".
                        if (isMoreDiscountDis == "2")
                            oriPrice = orgPrice * (discountNum / 100);
                        else
                            oriPrice = curOrgSalePrice * (discountNum / 100);
                    }
                    else
                    {
                        // For other items, a row already below sale_prc compounds from the current
                        // price under setting "0", or restarts from org_price under "2". Otherwise
                        // it starts from the item's sale_prc.
                        if (curOrgSalePrice < item.sale_prc && isMoreDiscountDis == "0")
                        {
                            oriPrice = curOrgSalePrice * (discountNum / 100);
                        }
                        else if (curOrgSalePrice < item.sale_prc && isMoreDiscountDis == "2")
                        {
                            oriPrice = orgPrice * (discountNum / 100);
                        }
                        else
                            oriPrice = (item.sale_prc) * (discountNum / 100);

                        if (item.unit_type == "B")
                        {
                            oriPrice /= item.unit_factor;
                        }
                    }
                }

            }
            else if (item.unit_type == "B")
            {
                // For unit "B" the base is big_saleprc. On cancel the price is looked up with zero
                // quantity, falling back to big_saleprc when the lookup fails.
                if (isCancel)
                {
                    SalePriceRet price = BizPrice.GetSalePrice(item, "B", vipData, decimal.Zero, decimal.Zero);
                    if (price.bResult)
                        oriPrice = price.Price.Value;
                    else
                        oriPrice = item.big_saleprc;
                }
                else
                {
                    oriPrice = (item.big_saleprc) * (discountNum / 100);
                }
            }

            //判断最低折扣
            if (IsLowestSalePrice(item, item.unit_type, oriPrice)) return;

            /**
           * 所有可能进价的小单位进价
           */

            decimal inPrice = default(decimal);
            int itemId = item.item_id;
            // The cost is taken per unit: in_prc for unit "A" and big_inprc for unit "B", each
            // passed through GetInPriceOfBranch for the current item_id.
            ItemPrice priceSet = BizPrice.GetInPrice(itemId);
            if (item.unit_type == "A")
            {
                inPrice = BizCommon.GetInPriceOfBranch("A", item.item_id, priceSet.in_prc);
            }
            else if (item.unit_type == "B")
            {
                inPrice = BizCommon.GetInPriceOfBranch("B", item.item_id, priceSet.big_inprc);
            }
            if (oriPrice < inPrice)
            {
                // The lessinPrice setting controls prices below cost. Empty or "0" refuses, "1"
                // allows silently and "2" asks the operator, where No aborts.
                string salePriceUnderCost = BizSystem.GetValue(SysIds.lessinPrice, false);
                if (string.IsNullOrEmpty(salePriceUnderCost) || salePriceUnderCost == "0")
                {
                    MessageBoxEx.Show("不能低于进价", "");
                    return;
                }
                else if (salePriceUnderCost == "1")
                {

                }
                else if (salePriceUnderCost == "2")
                {
                    DialogResult dlgResult = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            // The new price is written through BizPrice.ChangePrice on the grid's CurrentRow
            // before the spec type and memo cells are updated.
            BizPrice.ChangePrice(dgvSaleDetail, dgvSaleDetail.CurrentRow.Index, oriPrice);
            string specDesc = BizCommon.GetSpecType(spcType);
            r.Cells[cs_spec_type].Value = spcType;
            r.Cells["discount_info"].Value = specDesc;

            // EditPrice records the discounted or restored price. SpecialType is set to "31"
            // whether or not this was a cancel.
            r.Cells["EditPrice"].Value = oriPrice;
            r.Cells["SpecialType"].Value = "31";
            r.Cells[cs_pos_memo].Value = specDesc;
            dgvSaleDetail.Update();

            string discontInfo;
            if (isCancel)
            {
                discontInfo = "取消折扣";
            }
            else
            {
                // The log text divides the rate by 10, so an entered 85 is shown as 8.5.
                discontInfo = string.Format("单品折扣：{0} 折", discountNum / 10);
            }
            //修改价格记录操作日志
            BizLog.AddLog(new pos_log
            {
                oper_type = ((int)LogType.ActionRebateChange).ToStringEx(false),
                item_id = item.item_id.ToIntEx(),
                sheet_no = sheetNo,
                oper_txt = discontInfo
            });

            //发送到屏幕
            DJVideo.SendVideoMsg(LogType.ActionRebateChange, "商品,货号(" + item.item_subno + ")," + discontInfo,
                HorizontalAlign.Center, 40);
            // Totals are refreshed last, after all row cells have been rewritten.
            StatisTotal(false);
        }

        /// <summary>
        /// 弹出改价窗体
        /// </summary>
        private void ChgFrmPrice()
        {
            if (dgvSaleDetail.CurrentRow == null)
            {
                MessageBoxEx.Show("没有选择行", "");
                return;
            }

            // The item is read from the CurrentRow index directly rather than through
            // GetCurrentRow, so the null-row check above is what guards it.
            bi_item item = (bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;

            if (item == null)
            {
                MessageBoxEx.Show("没有选择行", "");
                return;
            }

            using (FrmItemEdit frm = new FrmItemEdit(OperType.M, null, ""))
            {
                isListen = false;
                // The dialog is placed at a position computed from this form's width and height
                // minus half the dialog's size. StartPosition is set to Manual so that Location is
                // honoured.
                Point location = new Point((Width / 2 - frm.Width / 2), Height / 2 - frm.Height / 2);
                frm.Location = location;

                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.Manual;
                frm.Text = "修改价格";
                // Only DialogResult.Yes with a non-negative value reaches ChgPrice. isChgPrc is
                // true, which lets items with item_flag "03" also overwrite org_price.
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    decimal price = frm.Result.ToDecimal();
                    if (price >= 0)
                    {
                        ChgPrice(price, true);
                    }
                    else
                        MessageBoxEx.Show(this, "输入的价格不正确", "");
                }
            }

        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="price"></param>
        /// <param name="isChgPrc">是否修改原价 true修改原价</param>
        private void ChgPrice(decimal price, bool isChgPrc = false)
        {
            decimal inPrice = default(decimal);
            // Any exception in the price change is only logged, so an edit that fails partway can
            // leave some cells of the row updated and others not.
            try
            {
                if (dgvSaleDetail.CurrentRow == null)
                {
                    MessageBoxEx.Show("没有选择行", "");
                    return;
                }
                int curRow = dgvSaleDetail.CurrentRow.Index;

                bi_item item = (bi_item)dgvSaleDetail.Rows[curRow].Cells["bi_item"].Value;

                if (item == null)
                {
                    MessageBoxEx.Show("没有选择行", "");
                    return;
                }
                if (item.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("特价打包促销商品不允许改价！", "");
                    return;
                }
                // A zero amount marks a gift row, which cannot be repriced. Setting a price of 0
                // below is what creates such rows.
                if (dgvSaleDetail.Rows[curRow].Cells[cs_sale_amt].Value.ToDecimal() == 0)
                {
                    //如果小计金额为0,不允许打折
                    MessageBoxEx.Show("赠送商品不允许改价！", "");
                    return;
                }

                // Changing a price needs authorization "A9". A weighed item (item_flag "01") also
                // needs the elenumChangePrice setting to be something other than "0".
                bool isAuth = AuthOper.Authorized("A9");
                if (!isAuth)
                {
                    return;
                }

                if (item.item_flag == "01")
                {
                    string eleChangePrc = BizSystem.GetValue(SysIds.elenumChangePrice, false);
                    if (eleChangePrc == "0")
                    {
                        MessageBoxEx.Show("称重产品不允许改价", "");
                        return;
                    }
                }
                // A price of 0 makes the line a gift and needs the extra "AE" authorization. It
                // skips the cost, minimum-price and return checks entirely.
                if (price == 0)
                {
                    bool isFree = AuthOper.Authorized("AE");
                    if (!isFree)
                    {
                        return;
                    }
                    dgvSaleDetail.Rows[curRow].Cells[cs_pos_memo].Value = "赠送";
                }
                else
                {
                    dgvSaleDetail.Rows[curRow].Cells[cs_pos_memo].Value = "";

                    /**
                    * 所有可能进价的小单位进价
                    */

                    int itemId = item.item_id;
                    ItemPrice priceSet = BizPrice.GetInPrice(itemId);
                    if (item.unit_type == "A")
                    {
                        inPrice = BizCommon.GetInPriceOfBranch("A", item.item_id,
                            priceSet.in_prc);
                    }
                    else if (item.unit_type == "B")
                    {
                        inPrice = BizCommon.GetInPriceOfBranch("B", item.item_id,
                            priceSet.big_inprc);
                    }

                    // The lessinPrice rules here are the same as in btnDis_Click: empty or "0"
                    // refuses, "1" allows and "2" asks.
                    string salePriceUnderCost = BizSystem.GetValue(SysIds.lessinPrice, false);
                    if (price < inPrice)
                    {
                        if (string.IsNullOrEmpty(salePriceUnderCost) || salePriceUnderCost == "0")
                        {
                            MessageBoxEx.Show("不能低于进价", "");
                            return;
                        }
                        else if (salePriceUnderCost == "1")
                        {
                        }
                        else if (salePriceUnderCost == "2")
                        {
                            DialogResult dlgResult = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                            if (dlgResult == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }

                    decimal minSalePrc = decimal.Zero;

                    // lowsale_prc is per small unit, so unit "B" scales it by unit_factor. For
                    // example, 2 × 12 = 24. A minimum of zero disables the check.
                    if (item.unit_type == "A")
                        minSalePrc = item.lowsale_prc;
                    else if (item.unit_type == "B")
                        minSalePrc = item.lowsale_prc * item.unit_factor;

                    if (price < minSalePrc && minSalePrc > decimal.Zero)
                    {
                        MessageBoxEx.Show("不能低于最低售价", "");
                        return;
                    }
                    // In an order-based return, the new price may not exceed the item's sale_prc
                    // in absolute value.
                    if (sellWay == SellWay.NoPayRet && isNoPayRet && Math.Abs(price) > Math.Abs(item.sale_prc))
                    {
                        MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！", "");
                        return;
                    }
                }

                // Under IsMoneyRudPriceAmt "1" the unit price itself is rounded by GetPosdecimal.
                // The difference goes into round_amt, which is 0 when nothing changed.
                string moneyRudType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                if (moneyRudType == "1")
                {
                    decimal curPrice = BizPrice.GetPosdecimal(price);

                    if (curPrice != price)
                    {
                        dgvSaleDetail.Rows[curRow].Cells["round_amt"].Value = price - curPrice;
                    }
                    else
                    {
                        dgvSaleDetail.Rows[curRow].Cells["round_amt"].Value = decimal.Zero;
                    }

                    price = curPrice;
                }

                dgvSaleDetail.Rows[curRow].Cells["sale_price"].Value = BizCommon.FormatPrice(price);
                // The non-short-circuit & evaluates both sides. org_price changes only for
                // item_flag "03" called from the price dialog.
                if (item.item_flag == "03" & isChgPrc)
                {
                    dgvSaleDetail.Rows[curRow].Cells["org_price"].Value = BizCommon.FormatPrice(price);
                }

                string eleIsDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice, false);

                // The amount is the quantity cell times the stored price. Weighed items under
                // eleIsDouPrice "1" double it, so 0.5 kg at 10 gives 10 instead of 5.
                decimal amt = dgvSaleDetail.Rows[curRow].Cells[cs_item_qty].Value.ToDecimal() *
                              dgvSaleDetail.Rows[curRow].Cells["sale_price"].Value.ToDecimal();
                if (item.item_flag == "01" && eleIsDouPrice == "1")
                {
                    amt = amt * 2;
                }
                // Under setting "2" the line amount is rounded instead of the price, and round_amt
                // holds amount minus rounded amount.
                if (moneyRudType == "2")
                {
                    decimal curAmt = BizPrice.GetPosdecimal(amt);

                    if (curAmt != amt)
                    {
                        dgvSaleDetail.Rows[curRow].Cells["round_amt"].Value = amt - curAmt;
                    }
                    else
                    {
                        dgvSaleDetail.Rows[curRow].Cells["round_amt"].Value = decimal.Zero;
                    }

                    amt = curAmt;
                }
                dgvSaleDetail.Rows[curRow].Cells[cs_sale_amt].Value = BizCommon.FormatPrice(amt);

                // In the ZhSaleTotalShare trade the discount cell shows price over org_price as a
                // percentage. For example, 8 over 10 shows "80%".
                if (SysPara.Trade == PosTrade.ZhSaleTotalShare)
                {
                    decimal orgPrice = dgvSaleDetail.Rows[curRow].Cells["org_price"].Value.ToDecimal();
                    dgvSaleDetail.Rows[curRow].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice((price / orgPrice) * 100)) + "%";
                }
                dgvSaleDetail.Rows[curRow].Selected = true;

                // Spec type "30" is what ChangeQtyMore skips, so a manual price survives later
                // quantity-driven repricing.
                dgvSaleDetail.Rows[curRow].Cells[cs_spec_type].Value = "30";
                dgvSaleDetail.Rows[curRow].Cells["EditPrice"].Value = BizCommon.FormatPrice(price);
                dgvSaleDetail.Rows[curRow].Cells["SpecialType"].Value = "30";

                dgvSaleDetail.Rows[curRow].Cells["discount_info"].Value = BizCommon.GetSpecType("30");
                dgvSaleDetail.Update();
                //修改价格记录操作日志
                BizLog.AddLog(new pos_log
                {
                    oper_type = ((int)PosLog.ChgPrc).ToStringEx(),
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = $"价格改为：{price}"
                });

                //发送到屏幕
                DJVideo.SendVideoMsg(LogType.ChangePrice,
                    $"将商品,货号({item.item_subno})价格改为:{price}", HorizontalAlign.Center, 40);
                //更新合计
                StatisTotal(false);
            }
            catch (Exception excep)
            {
                Log.Error(excep);
            }
        }

        /// <summary>
        /// 弹出修改数量窗体
        /// </summary>
        private void QtyFrmAddSub()
        {
            // With no current row the method returns silently, without the message shown in the
            // other entry points.
            if (dgvSaleDetail.CurrentRow == null) return;
            int curRow = dgvSaleDetail.CurrentRow.Index;
            bi_item item = (bi_item)dgvSaleDetail.Rows[curRow].Cells["bi_item"].Value;

            if (item == null)
            {
                MessageBoxEx.Show("没有选择行", "");
                return;
            }

            //弹出输入框
            decimal qnty;
            using (FrmItemEdit frm = new FrmItemEdit(OperType.Q, null, ""))
            {
                isListen = false;
                Point location = new Point((Width / 2 - frm.Width / 2), Height / 2 - frm.Height / 2);
                frm.Location = location;

                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.Manual;
                frm.Text = "修改数量";
                // Only DialogResult.Yes continues. The value must then be positive, because a sign
                // for returns is applied later in QtyAddSub.
                if (frm.ShowDialog() != DialogResult.Yes) return;
                qnty = frm.Result.ToDecimal();
            }

            if (qnty > 0)
            {
                QtyAddSub(qnty);
            }
            else
            {
                MessageBoxEx.Show(this, "数量不正确", "");
            }
        }
        #region 增减

        private DataGridViewRow GetCurrentRow()
        {
            // When there is no current row, index 0 is used, so callers get the first row rather
            // than null.
            int curRow = dgvSaleDetail.CurrentRow?.Index ?? 0;

            DataGridViewRow r = dgvSaleDetail.Rows[curRow];
            return r;
        }

        private bi_item GetCurrentItem()
        {
            DataGridViewRow r = GetCurrentRow();
            // A row without a bi_item cell value yields null, which every caller checks before
            // use.
            if (r.Cells["bi_item"].Value == null) return null;
            bi_item item = (bi_item)r.Cells["bi_item"].Value;
            return item;
        }

        /// <summary>
        /// 修改数量按钮
        /// </summary>
        private void QtyAddSub(decimal qnty)
        {
            bi_item item = GetCurrentItem();
            if (item == null)
            {
                MessageBoxEx.Show("没有选择行", "");
                return;
            }
            if (item.itemcs_flag == "1")
            {
                MessageBoxEx.Show("特价打包促销商品不允许修改数量！", "");
                return;
            }
            DataGridViewRow r = GetCurrentRow();

            // The quantity already on the row and the newly entered quantity are compared in the
            // same units.
            decimal qty = r.Cells[cs_item_qty].Value.ToDecimal();

            decimal itemQty = qnty;
            // Unit "B" quantities are converted to small units by unit_factor for the stock
            // checks. For example, going from 2 to 3 boxes of 12 gives qty 24 and itemQty 36.
            if (item.unit_type == "B")
            {
                qty = qty * item.unit_factor;
                itemQty = itemQty * item.unit_factor;
            }
            decimal existSaleQty = ExistsSaleQty(item);

            // The check is done on the net quantity. Quantities of the item already sold elsewhere
            // in the sale, plus the new value, minus this row's current value give 12 extra units
            // in the example above.
            bool isOper = FrmCommon.CheckItemQty(this, item, itemQty + existSaleQty - qty, sellWay);

            // The ZhSaleTotalShare trade replaces the first result with its own FZ variants of the
            // existing quantity and the check.
            if (SysPara.Trade == PosTrade.ZhSaleTotalShare)
            {
                existSaleQty = ExistsSaleQtyFZ(item);
                isOper = FrmCommon.CheckItemQtyFZ(this, item, itemQty + existSaleQty - qty, sellWay);
            }
            if (!isOper)
                return;
            // Lowering a line's quantity needs authorization "A0", while raising it does not.
            if (itemQty < qty)
            {
                bool isAuthQty = AuthOper.Authorized("A0");
                if (!isAuthQty)
                {
                    return;
                }
            }

            // In a return the quantity is forced negative, whatever sign was entered. The
            // order-based cap compares its absolute value with item_qty.
            if (sellWay == SellWay.NoPayRet) qnty = -Math.Abs(qnty);

            if (sellWay == SellWay.NoPayRet && isNoPayRet && Math.Abs(qnty) > item.item_qty)
            {
                MessageBoxEx.Show(this, "按单退货数量不能大于原销售数量！", "");
                return;
            }
            r.Cells[cs_item_qty].Value = BizCommon.FormatQty(qnty);
            string eleIsDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice, false);
            // The amount uses the signed quantity, so returns produce negative amounts. Weighed
            // items under eleIsDouPrice "1" are doubled, as in ChgPrice.
            decimal amt = qnty * r.Cells["sale_price"].Value.ToDecimal();
            if (item.item_flag == "01" && eleIsDouPrice == "1")
            {
                amt = amt * 2;
            }
            string moneyRudType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            // Only rounding type "2" applies here, because this path changes the quantity and not
            // the price.
            if (moneyRudType == "2")
            {
                decimal curAmt = BizPrice.GetPosdecimal(amt);

                if (curAmt != amt)
                {
                    r.Cells["round_amt"].Value = amt - curAmt;
                }
                else
                {
                    r.Cells["round_amt"].Value = decimal.Zero;
                }

                amt = curAmt;
            }
            r.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(amt);  //金额

            r.Selected = true;

            //修改总数量记录操作日志
            BizLog.AddLog(new pos_log
            {
                oper_type = ((int)PosLog.ChgQty).ToStringEx(),
                item_id = item.item_id,
                sheet_no = sheetNo,
                oper_txt = $"修改数量为：{qnty}"
            });

            //发送到屏幕
            DJVideo.SendVideoMsg(LogType.ChangeQty,
                $"将商品 货号({item.item_subno})数量改为:{qnty}", HorizontalAlign.Center, 40);
            // ChangeQty(item) runs after the row is updated, before totals are refreshed.
            ChangeQty(item);
            //更新合计
            StatisTotal(false);
        }

        #endregion

        #region 事件
        /// <summary>
        /// Closing is refused while isSale() is true. If an exception is thrown before e.Cancel is
        /// set, it is only logged and the close goes ahead.
        /// </summary>
        private void FrmMain2_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (isSale())
                {
                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！", "");
                    e.Cancel = true;
                    return;
                }

                //如果允许外部关闭程序，退出软件时不判断有无挂单
                string posInNoExit = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                // When posInFetchNoExit is empty or "1", any hang-up sheet reported by BizSale
                // blocks the exit.
                if (string.IsNullOrEmpty(posInNoExit) || posInNoExit == "1")
                {
                    BizSale hangUpBiz = new BizSale();
                    if (hangUpBiz.HasHangUpSheet())
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "");
                        e.Cancel = true;
                        return;
                    }
                }
                // When isShowDialog is false, nothing cancels the close. The cleanup below then
                // does not run.
                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The handler is detached before Application.Exit. Exit raises FormClosing
                        // again for open forms, and without this the confirmation and checks would
                        // run a second time.
                        FormClosing -= new FormClosingEventHandler(FrmMain2_FormClosing);

                        bizPosUser.UserLeave();
                        bizSale.BakSaleData();//备份销售数据
                        DJVideo.SendVideoMsg(LogType.Exit, "退出软件",
                        HorizontalAlign.Center, 40);
                        string scaleName = setupSet.SelScaleShow.scalgeName;

                        // These three scale names get their serial connection created and then
                        // destroyed during shutdown.
                        if (scaleName == "PS1XD" || scaleName == "PS1X6" || scaleName == "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }

                        if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }

                        // Config.xml is checked just before Application.Exit, after the user
                        // leave, the sales data backup and the device shutdown.
                        Xml.CheckConfig("Config.xml");
                        System.Windows.Forms.Application.Exit();
                    }
                    else
                    {
                        // Choosing cancel in the confirmation keeps the form open.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion
    }
}
