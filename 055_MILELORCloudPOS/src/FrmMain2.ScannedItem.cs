/*
 * Adds a looked-up item to the sale grid dgvSaleDetail on FrmMain2. It either raises the quantity
 * of a matching row already in the sale, or fills the row at index flowId - 1 and then advances
 * flowId. Both paths first pass the quantity through FrmCommon.CheckItemQty. They then apply
 * tiered prices from BizPrice.GetSpecLevelPrice where the item allows it, can round the amount
 * through BizPrice.GetPosdecimal, and write the round-amount and promotion-type cells. If the
 * stock check fails for an item with item_flag "01" and less than one unit of stock remains, the
 * cashier may key a quantity up to that stock, and the row is filled from it. Each successful path
 * updates the customer display when it is enabled and speaks a fixed phrase on a background task,
 * reading shared form state such as flowId, ScanItemAddRow, sellWay, vipType and setupSet.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// sale_amt and sale_prc arrive already priced for a new row and are adjusted locally by
        /// the tier and rounding steps. addNum is the quantity for a new row and, in the merge
        /// path, the increment. unitType "B" means the quantity is in large units and gets
        /// converted with unit_factor. isItemFalg gates merging into an existing row. The
        /// parameters isUpdatePrice, memo, reFresh, sSaleMan, saleManName and scanshop are not read
        /// in this body.
        /// </summary>
        private void itemInfo_LS(MILELOR.Cloud.POS.Model.bi_item itemInfo, bool isItemFalg, string unitType, decimal sale_amt, decimal sale_prc, SalePriceRet salePriceRet, decimal addNum, string searchKey = "", int scanshop = 0, bool isUpdatePrice = false, string memo = "", bool reFresh = false, string sSaleMan = "", string saleManName = "")
        {
            // Every failure inside, including grid index errors or a Price with no value, ends in
            // the catch at the bottom, which only logs. Cells written before the failure keep
            // their values.
            try
            {
                // Both settings are read once per call. IsMoneyRound "2" switches on amount
                // rounding in all three row paths. moneyround "0" keeps the promotion type
                // unchanged even when rounding altered the amount.
                string IsMoneyRound = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyround = BizSystem.GetValue(SysIds.moneyround);
                // iRow is filled by ExistsSaleList through ref and is only meaningful in the merge
                // branch.
                int iRow = 0;
                decimal itemQty = 0m;
                // qty is the base-unit quantity this scan adds, used by the stock checks. It
                // starts at one small unit.
                decimal qty = 1;
                // Reset on every call, so ScanItemAddRow holds a row index only when this call
                // merged into an existing row. Otherwise it stays -1.
                ScanItemAddRow = -1;
                // Converts a large-unit scan to base units. For example, item_qty 2 with
                // unit_factor 12 gives qty 24.
                if (unitType == "B")
                {
                    qty = itemInfo.item_qty * itemInfo.unit_factor;
                }

                // Tier levels are fetched once and shared by both paths. A null result or null
                // SpecLevels turns tier pricing off for this scan.
                SpecLevelResult obj = BizPrice.GetSpecLevelPrice(itemInfo);
                // Merging needs all three conditions: the ScanItemAdd setting equals "1", the
                // caller allows merging, and ExistsSaleList finds a row for this item and unit
                // type. When any of them fails, a new row is filled instead.
                if (BizSystem.GetValue(SysIds.ScanItemAdd) == "1" && isItemFalg && ExistsSaleList(itemInfo, unitType, ref iRow))
                {

                    //分为按金额或是数量分段算：
                    decimal nowQty = itemQty = MILELOR.Utility.UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, iRow].Value);

                    // The existing row quantity is stored in the unit shown on the row. For large
                    // units it is scaled to base units so that it can be added to qty. For
                    // example, 2 rows' worth at factor 12 gives 24.
                    if (unitType == "B")
                        nowQty = itemQty * itemInfo.unit_factor;
                    // by is the increment applied to the row. For items with itemcs_flag "1" it is
                    // the item's own item_qty instead of addNum.
                    decimal by = addNum;
                    if (itemInfo.itemcs_flag == "1")
                        by = itemInfo.item_qty;

                    // In a return sale the increment is forced negative, so merging reduces the
                    // row quantity.
                    if (sellWay == SellWay.RS_RSALE)
                    {
                        by = -Math.Abs(by);
                    }

                    // The stock check uses the base-unit total of the existing row plus this scan.
                    // For a small unit, this scan counts as the absolute increment by.
                    if (FrmCommon.CheckItemQty(this, itemInfo, nowQty + (unitType == "B" ? qty : Math.Abs(by)), sellWay, itemInfo.pcNo))
                    {
                        // Items with flags "01", "02" and "05" use weight formatting and all
                        // others use quantity formatting. The same split appears in every path
                        // below.
                        if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "05")
                            dgvSaleDetail[cs_item_qty, iRow].Value = BizCommon.FormatWeight(itemQty + by);
                        else
                            dgvSaleDetail[cs_item_qty, iRow].Value = BizCommon.FormatQty(itemQty + by);

                        //现金券不能累加
                        if (itemInfo.itemcs_flag == "1")
                            dgvSaleDetail[cs_sale_amt, iRow].Value = BizCommon.FormatPrice(MILELOR.Utility.UtilityHandler.ToDecimal(dgvSaleDetail[cs_sale_price, iRow].Value) + MILELOR.Utility.UtilityHandler.ToDecimal(dgvSaleDetail[cs_sale_amt, iRow].Value));
                        else
                            dgvSaleDetail[cs_sale_amt, iRow].Value = BizCommon.FormatPrice(MILELOR.Utility.UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, iRow].Value) * MILELOR.Utility.UtilityHandler.ToDecimal(dgvSaleDetail[cs_sale_price, iRow].Value));

                        // The per-unit round amount is scaled by the new row quantity. For
                        // example, roundAmt 0.02 with quantity 3 gives 0.06. The tier-rounding
                        // step below may overwrite this value.
                        dgvSaleDetail[cs_round_amt, iRow].Value = salePriceRet.roundAmt * MILELOR.Utility.UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, iRow].Value);

                        // Refreshes the row flag from the current item data on every merge.
                        dgvSaleDetail[cs_isEighteen, iRow].Value = itemInfo.isEighteen;

                        // This condition uses the unitType parameter. The new-row branch checks
                        // itemInfo.unit_type instead.
                        if (obj != null && null != obj.SpecLevels && unitType == "A" && itemInfo.zk_flag == "1")
                        {
                            // price accumulates the tiered total of the whole merged row, not just
                            // the increment.
                            decimal price = 0;
                            // The absolute value keeps the loop count positive when a return sale
                            // has made the row quantity negative.
                            decimal qtynum = Math.Abs(MILELOR.Utility.UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, iRow].Value));
                            // Prices each unit separately by its position in the tier list, then
                            // averages them. For example, with qty 3 and unit prices 10, 10 and 8,
                            // the total is 28 and the row price is 9.33. A fractional last unit is
                            // priced in proportion. A quantity of zero would divide by zero below;
                            // the outer catch only logs that.
                            bool useMemberPrice = !string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType);
                            // j is the 1-based position of each unit. For qtynum 2.5 the loop runs
                            // for j equal to 1, 2 and 3, and the weights are 1, 1 and 0.5.
                            for (int j = 1; j < qtynum + 1; j++)
                            {
                                // The tier base is reset to the list price for every unit before
                                // the member-price override is considered.
                                decimal salePrice = itemInfo.sale_prc;
                                // A member price is used as the tier base only when no promotion
                                // type had been set before the loop.
                                if (useMemberPrice)
                                {
                                    salePrice = MILELOR.Utility.UtilityHandler.ToDecimal(salePriceRet.Price);
                                }
                                // GetSpecLevelPrice is given the unit's position j, so later units
                                // can fall into different tiers than earlier ones.
                                decimal nlp = MILELOR.Cloud.POS.BLL.BizCommon.GetSpecLevelPrice(obj.SpecLevels, salePrice, j);

                                // A tier price is used only if it is strictly lower than the price
                                // already resolved for the scan. Otherwise that resolved price
                                // applies. If Price has no value, reading .Value throws and the
                                // outer catch only logs it.
                                if (nlp < salePriceRet.Price.Value)
                                {
                                    salePrice = nlp;
                                    // The type is set to "60" as soon as any unit takes a tier
                                    // price, and it stays set for the rest of the loop and for the
                                    // row.
                                    salePriceRet.SaleType = "60";
                                }
                                else
                                {
                                    salePrice = salePriceRet.Price.Value;
                                }
                                // Math.Min weights every whole unit by 1 and the fractional last
                                // unit by its fraction.
                                price += salePrice * Math.Min(1m, qtynum - (j - 1));
                            }
                            // The averaged price is written back, so a later merge multiplies by
                            // this averaged price and not by the original unit price.
                            dgvSaleDetail[cs_sale_price, iRow].Value = BizCommon.FormatPrice(price / qtynum);
                            // The total is stored negated in a return sale, matching the sign of
                            // the row quantity.
                            dgvSaleDetail[cs_sale_amt, iRow].Value = BizCommon.FormatPrice(sellWay == SellWay.RS_RSALE ? -price : price);
                            // Rounding mode "2" replaces the tiered total with GetPosdecimal's
                            // result. For instance, if 27.95 came back as 27.90, the round-amount
                            // cell would become 0.05.
                            if (IsMoneyRound == "2")
                            {
                                bool flag = false;
                                // The rounded value is computed from the unsigned total. The sign
                                // is applied only when the cell is written.
                                decimal flaot_sale_amt = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(price);
                                if (flaot_sale_amt != price)
                                {
                                    // The tiered total just written is rounded on the merged row.
                                    dgvSaleDetail[cs_round_amt, iRow].Value = price - flaot_sale_amt;
                                    // flag records that rounding changed the amount, which is the
                                    // only case in which the promotion type can switch to "20".
                                    flag = true;
                                }
                                sale_amt = flaot_sale_amt;
                                dgvSaleDetail[cs_sale_amt, iRow].Value = BizCommon.FormatPrice(sellWay == SellWay.RS_RSALE ? -flaot_sale_amt : flaot_sale_amt);
                                // When rounding has changed the amount, this overrides a "60" set
                                // in the loop, unless the moneyround setting is "0".
                                if (flag && moneyround != "0")
                                {
                                    salePriceRet.SaleType = "20";
                                }
                            }
                        }
                        // The customer display shows the item number and the signed increment.
                        if (setupSet.setupVideoSet.IsVideo == true)
                        {
                            string strmsgF1 = "商品,货号(" + itemInfo.item_subno + ")数量累加" + by.ToString();
                            DJVideo.SendVideoMsg(LogType.只屏显, strmsgF1, System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                        }
                        // This is set only after a successful merge. When the stock check fails,
                        // the value stays -1.
                        ScanItemAddRow = iRow;

                        // Speech runs on a thread-pool task so the UI thread does not wait.
                        // Exceptions from the speech call are caught and logged inside the task.
                        Task.Factory.StartNew(() =>
                        {
                            string strVoice = "查询成功";
                            // Speech needs three settings together: voice on, a voice configured,
                            // and voice enabled for item search.
                            if (setupSet.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(setupSet.setupOpSet.SysVoice) && setupSet.setupOpSet.IsVoiceSearchItem)
                            {
                                try
                                {
                                    BWWinTTSSDK.BWTTSSpeek(strVoice);
                                }
                                catch (System.Exception ex)
                                {
                                    Log.WriteInfo(typeof(FrmMain2), ex.Message);
                                }
                            }
                        });
                    }   //end  if CheckItemQty
                }
                else
                {
                    // The quantity of this item already in the sale is added to qty for the stock
                    // check. This lets separate rows of the same item count against stock
                    // together.
                    itemQty = ExistsSaleQty(itemInfo);
                    //分为按金额或是数量分段算，即是根据已有的数量判断打几折：
                    if (itemInfo.item_flag == "01" && itemInfo.item_qty != 1)
                    {
                        // The int cast truncates to four decimal places. For example, 1.23456
                        // becomes 1.2345. This applies only to items with flag "01" whose item_qty
                        // is not exactly 1.
                        itemInfo.item_qty = (int)(itemInfo.item_qty * 10000) / 10000m;
                        addNum = (int)(addNum * 10000) / 10000m;
                        // qty takes the truncated quantity, so the stock check uses the same value
                        // that the row will show.
                        qty = itemInfo.item_qty;
                    }

                    // quanlity is the tier position given to GetSpecLevelPrice for the new row,
                    // one past the value GetMSQty returns.
                    decimal quanlity = GetMSQty(itemInfo) + 1;
                    // On success a new row is filled. On failure only items with flag "01" get the
                    // partial-stock prompt in the else branch.
                    if (FrmCommon.CheckItemQty(this, itemInfo, itemQty + qty, sellWay, itemInfo.pcNo))
                    {
                        // PosMustInputItemNo "1" makes choosing a salesperson mandatory before the
                        // row is filled.
                        string posInputNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                        if (posInputNo == "1")
                        {
                            using (var frm = new FrmSaleMan())
                            {
                                // Authorization is checked with the dialog's Tag, lower-cased,
                                // before the dialog is shown. If it is refused, the method returns
                                // without touching the row or flowId.
                                bool authed = MILELOR.Cloud.POS.Pub.AuthOper.Authorized(MILELOR.Utility.UtilityHandler.ToStringEx(frm.Tag, false).ToLower());
                                if (!authed)
                                {
                                    return;
                                }
                                frm.TopMost = true;
                                // Cancelling the salesperson dialog aborts the whole scan, and no
                                // row is written.
                                if (frm.ShowDialog() != DialogResult.OK)
                                {
                                    return;
                                }
                                string saleManNameleft = frm.saleManName;
                                // The label keeps at most six characters. For example, an
                                // eight-character name shows its first six characters followed by
                                // "...".
                                lblSaleMan.Text = saleManNameleft.Length > 6 ? saleManNameleft.Substring(0, 6) + "..." : saleManNameleft;
                                // The salesperson cells are written into row flowId - 1, which is
                                // the same row filled just below. That grid row must already
                                // exist, or the index error goes to the outer catch.
                                dgvSaleDetail.Rows[flowId - 1].Cells[cs_sale_man].Value = frm.saleMan;
                                dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = frm.saleManName;
                                var log = new pos_log();

                                log.oper_type = MILELOR.Utility.UtilityHandler.ToStringEx(LogType.登录营业员, false);
                                log.oper_txt = "商品货号：" + itemInfo.item_subno + "，营业员编号：" + frm.saleMan + "，姓名：" + frm.saleManName;

                                // A log entry records the item number and the chosen salesperson.
                                BizLog.AddLog(log);
                                if (setupSet.setupVideoSet.IsVideo == true)
                                {
                                    string strmsgF1 = "商品货号：" + itemInfo.item_subno + "，输入营业员,编号:" + frm.saleMan + "，姓名:" + frm.saleManName;
                                    DJVideo.SendVideoMsg(LogType.登录营业员, strmsgF1, System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                                }
                            }
                        }

                        // flowId is the 1-based number of the next row to fill, so the target row
                        // index is flowId - 1. For example, flowId 4 fills row index 3.
                        DataGridViewRow dgvRow = dgvSaleDetail.Rows[flowId - 1];
                        dgvRow.Cells[cs_flow_id].Value = flowId;

                        // The branches use itemInfo.unit_type. If it is neither "A" nor "B", the
                        // org price, barcode and codeNew cells are left unwritten.
                        if (itemInfo.unit_type == "A")
                        {
                            dgvRow.Cells[cs_org_price].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
                            // The barcode cell prefers the typed search key, then the item
                            // barcode, then the item number when the barcode is blank.
                            dgvRow.Cells[cs_barcode].Value = string.IsNullOrEmpty(searchKey) ? (string.IsNullOrWhiteSpace(itemInfo.item_barcode) ? itemInfo.item_subno : itemInfo.item_barcode) : searchKey;
                            dgvRow.Cells["codeNew"].Value = itemInfo.item_barcode;
                        }
                        else if (itemInfo.unit_type == "B")
                        {
                            dgvRow.Cells[cs_barcode].Value = string.IsNullOrEmpty(searchKey) ? (string.IsNullOrWhiteSpace(itemInfo.big_barcode) ? itemInfo.item_subno : itemInfo.big_barcode) : searchKey;
                            dgvRow.Cells["codeNew"].Value = itemInfo.big_barcode;

                            // Branch "0000" keeps the item's large-unit price. Any other branch
                            // asks GetBranchPrice with the unit type plus "S", for example "BS",
                            // and uses the result only when bResult is true.
                            if (SysPara.BranchNo != "0000")
                            {
                                var bprice = BizPrice.GetBranchPrice(itemInfo, unitType + "S");
                                if (bprice.bResult)
                                    itemInfo.big_saleprc = bprice.Price.Value;
                            }

                            // When there is no large-unit price, the original price is derived
                            // from the small-unit price. For example, 2.50 × factor 12 gives
                            // 30.00.
                            dgvRow.Cells[cs_org_price].Value = BizCommon.FormatPrice(itemInfo.big_saleprc == 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc);
                        }

                        dgvRow.Cells[cs_item_name].Value = itemInfo.item_name;
                        // The row quantity comes from addNum, made negative in a return sale. qty
                        // is used only for the stock check.
                        if (sellWay == SellWay.RS_RSALE)
                        {
                            if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "05")
                                dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatWeight(-Math.Abs(addNum));
                            else
                                dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatQty(-Math.Abs(addNum));
                        }
                        else
                        {
                            if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "05")
                                dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatWeight(Math.Abs(addNum));
                            else
                                dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatQty(addNum);
                        }

                        dgvRow.Cells[cs_item_unit].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
                        dgvRow.Cells["item_size"].Value = itemInfo.item_size;
                        // The round amount is scaled by the quantity just written to the row, so a
                        // return sale gives a negative value.
                        dgvRow.Cells[cs_round_amt].Value = salePriceRet.roundAmt * MILELOR.Utility.UtilityHandler.ToDecimal(dgvRow.Cells[cs_item_qty].Value);

                        // Only a single tier price is taken, at position quanlity, and the whole
                        // addNum is charged at it.
                        if (obj != null && null != obj.SpecLevels && itemInfo.unit_type == "A" && itemInfo.zk_flag == "1")
                        {

                            // The tier base starts at the list price and becomes the member price
                            // only when vipType is set and no promotion type has been set yet.
                            decimal nsalePrice = itemInfo.sale_prc;

                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                nsalePrice = MILELOR.Utility.UtilityHandler.ToDecimal(salePriceRet.Price);
                            }

                            decimal nlp = MILELOR.Cloud.POS.BLL.BizCommon.GetSpecLevelPrice(obj.SpecLevels, nsalePrice, quanlity);

                            // A tier price replaces the caller's price only when it is strictly
                            // lower. For example, tier 8 against price 10 with addNum 2 gives
                            // price 8 and amount 16. It is compared against salePriceRet.Price,
                            // not against sale_prc.
                            if (nlp < salePriceRet.Price.Value)
                            {
                                sale_prc = nlp;
                                sale_amt = sale_prc * addNum;
                                salePriceRet.SaleType = "60";
                            }
                              
                        }
                         // The price cell is written after the tier step, so it shows the tier
                         // price when one applied.
                         dgvRow.Cells[cs_sale_price].Value = BizCommon.FormatPrice(sale_prc);
                            // The same rounding as in the merge path. Here it rounds sale_amt
                            // before the amount cell is written.
                            if (IsMoneyRound == "2")
                            {
                                bool flag = false;
                                decimal flaot_sale_amt = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(sale_amt);
                                if (flaot_sale_amt != sale_amt)
                                {
                                    // The difference overwrites the quantity-based round amount
                                    // written earlier for this row.
                                    dgvRow.Cells[cs_round_amt].Value = sale_amt - flaot_sale_amt;
                                    flag = true;
                                }
                                sale_amt = flaot_sale_amt;
                                if (flag && moneyround != "0")
                                {
                                    salePriceRet.SaleType = "20";
                                }
                            }
                        // Only the return-sale branch uses the "-0.00" custom format, which puts a
                        // literal minus sign in front. For example, 12.5 is written as "-12.50".
                        if (sellWay == SellWay.RS_RSALE)
                            dgvRow.Cells[cs_sale_amt].Value = sale_amt.ToString("-0.00");
                        else
                            dgvRow.Cells[cs_sale_amt].Value = sale_amt.ToString("0.00");
                        // The discount text and the raw type code are taken from the final
                        // SaleType, after any tier or rounding change.
                        dgvRow.Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);

                        dgvRow.Cells[cs_spec_type].Value = salePriceRet.SaleType;

                        // For type "40" the reference cell holds the item's master_id. For all
                        // other types it holds the promotion sheet number.
                        if (salePriceRet.SaleType == "40")
                        {
                            dgvRow.Cells["SpecSheet"].Value = itemInfo.master_id;
                        }
                        else
                        {
                            dgvRow.Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                        }

                        dgvRow.Cells[cs_isEighteen].Value = itemInfo.isEighteen;

                        dgvRow.Cells[cs_memo].Value = string.Empty;
                        // The item object itself is stored in the row, so later steps can read it
                        // from the grid without another lookup.
                        dgvRow.Cells[cs_bi_item].Value = itemInfo;
                        dgvRow.Cells[cs_unit_type].Value = itemInfo.unit_type;
                        // The scan-amount flag is stored as the string "1" or "0".
                        dgvRow.Cells[cs_IsScanAmt].Value = itemInfo.IsScanAmt ? "1" : "0";

                        // flowId advances only after the row is fully written. An early return or
                        // an exception leaves it pointing at the same row.
                        flowId++;

                        // The display gets two lines: the name padded to 40 characters, then item
                        // number (18), quantity (6), price (8) and amount (8). The amount is
                        // item_qty × sale_prc from the item, not the tiered row amount.
                        if (setupSet.setupVideoSet.IsVideo == true)
                        {
                            DJVideo dJVideo = new DJVideo();
                            List<string> videos = new List<string>();
                            string name = dJVideo.PaddingRight(itemInfo.item_name, 40);
                            string subno = dJVideo.PaddingRight(itemInfo.item_subno, 18);
                            string qty1 = dJVideo.PaddingRight(MILELOR.Utility.UtilityHandler.ToStringEx(itemInfo.item_qty), 6);
                            string price = dJVideo.PaddingRight(itemInfo.sale_prc.ToString("F2"), 8);
                            string amount = dJVideo.PaddingRight((itemInfo.item_qty * itemInfo.sale_prc).ToString("F2"), 8);

                            videos.Add(name);
                            videos.Add(subno + qty1 + price + amount);

                            dJVideo.SendVideoMsg(MILELOR.Utility.UtilityHandler.ToStringEx(LogType.商品, false), videos);
                        }

                        // Same background speech as in the merge path.
                        Task.Factory.StartNew(() =>
                        {
                            string strVoice = "查询成功";
                            if (setupSet.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(setupSet.setupOpSet.SysVoice) && setupSet.setupOpSet.IsVoiceSearchItem)
                            {
                                try
                                {
                                    BWWinTTSSDK.BWTTSSpeek(strVoice);
                                }
                                catch (System.Exception ex)
                                {
                                    Log.WriteInfo(typeof(FrmMain2), ex.Message);
                                }
                            }
                        });
                    }
                    else
                    {
                        // Only items with flag "01" get a second chance. For any other flag, a
                        // failed stock check leaves the grid unchanged.
                        if (itemInfo.item_flag == "01")
                        {
                            // Remaining stock is computed from the quantity already in the sale.
                            decimal stockQty = FrmCommon.GetStockQty(itemInfo, itemQty);
                            // The prompt appears only when stock is strictly between 0 and 1, for
                            // example 0.35. Zero, negative or whole-unit stock ends the scan
                            // silently.
                            if (stockQty > 0 && stockQty < 1)
                            {
                                // The second button (No) is the default, so pressing Enter
                                // declines the partial sale.
                                if (MessageBoxEx.Show(this, "当前商品库存数量为" + stockQty.ToString() + ",是否继续销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                {
                                    // The keying dialog is opened with the remaining stock. Its
                                    // Result is the quantity to sell.
                                    using (var frmHandKey = new FrmItemEdit(OperType.HandKey, stockQty, 0))
                                    {
                                    frmHandKey.TopMost = true;
                                    frmHandKey.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmHandKey.ShowDialog() == DialogResult.Yes)
                                    {
                                        // The keyed quantity must be greater than 0 and at most
                                        // the remaining stock. For example, with stock 0.35, 0.35
                                        // is accepted and 0.4 is rejected.
                                        if (frmHandKey.Result > 0 && frmHandKey.Result <= stockQty)
                                        {
                                            string posInputNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                                            // Salesperson selection here is the same as in the
                                            // normal path. A refusal or a cancel returns before
                                            // the row is written.
                                            if (posInputNo == "1")
                                            {
                                                using (var frm = new FrmSaleMan())
                                                {
                                                    bool authed = MILELOR.Cloud.POS.Pub.AuthOper.Authorized(MILELOR.Utility.UtilityHandler.ToStringEx(frm.Tag, false).ToLower());
                                                    if (!authed)
                                                    {
                                                        return;
                                                    }
                                                    frm.TopMost = true;
                                                    if (frm.ShowDialog() == DialogResult.OK)
                                                    {
                                                        string saleManNameleft = frm.saleManName;
                                                        lblSaleMan.Text = saleManNameleft.Length > 6 ? saleManNameleft.Substring(0, 6) + "..." : saleManNameleft;
                                                        dgvSaleDetail.Rows[flowId - 1].Cells[cs_sale_man].Value = frm.saleMan;
                                                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = frm.saleManName;
                                                        var log = new pos_log();

                                                        log.oper_type = MILELOR.Utility.UtilityHandler.ToStringEx(LogType.登录营业员, false);
                                                        log.oper_txt = "商品货号：" + itemInfo.item_subno + "，营业员编号：" + frm.saleMan + "，姓名：" + frm.saleManName;

                                                        BizLog.AddLog(log);
                                                        string strmsgF1 = "商品货号：" + itemInfo.item_subno + "，输入营业员,编号:" + frm.saleMan + "，姓名:" + frm.saleManName;
                                                        // In this path the salesperson message goes to the
                                                        // display without checking IsVideo.
                                                        DJVideo.SendVideoMsg(LogType.登录营业员, strmsgF1, System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                                                    }
                                                    else
                                                    {
                                                        return;
                                                    }
                                                }
                                            }

                                            // The partial row goes into the same flowId - 1 slot
                                            // as a normal new row.
                                            DataGridViewRow dgvRow = dgvSaleDetail.Rows[flowId - 1];
                                            dgvRow.Cells[cs_flow_id].Value = flowId;

                                            if (itemInfo.unit_type == "A")
                                            {
                                                dgvRow.Cells[cs_org_price].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
                                                dgvRow.Cells[cs_barcode].Value = (string.IsNullOrEmpty(searchKey) ? (string.IsNullOrWhiteSpace(itemInfo.item_barcode) ? itemInfo.item_subno : itemInfo.item_barcode) : searchKey);
                                                dgvRow.Cells["codeNew"].Value = itemInfo.item_barcode;
                                            }
                                            else if (itemInfo.unit_type == "B")
                                            {
                                                dgvRow.Cells["codeNew"].Value = itemInfo.big_barcode;
                                                dgvRow.Cells[cs_barcode].Value = (string.IsNullOrEmpty(searchKey) ? (string.IsNullOrWhiteSpace(itemInfo.big_barcode) ? itemInfo.item_subno : itemInfo.big_barcode) : searchKey);
                                                // Outside branch "0000" the large-unit price comes
                                                // from salePriceRet.Price and does not depend on a
                                                // bResult check.
                                                if (SysPara.BranchNo != "0000")
                                                    itemInfo.big_saleprc = MILELOR.Utility.UtilityHandler.ToDecimal(salePriceRet.Price);

                                                dgvRow.Cells[cs_org_price].Value = BizCommon.FormatPrice(itemInfo.big_saleprc == 0 ? itemInfo.sale_prc * itemInfo.unit_factor : itemInfo.big_saleprc);
                                            }

                                            dgvRow.Cells[cs_item_name].Value = itemInfo.item_name;
                                            if (sellWay == SellWay.RS_RSALE)
                                            {
                                                // The row quantity is the keyed Result, made
                                                // negative in a return sale.
                                                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "05")
                                                    dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatWeight(-Math.Abs(frmHandKey.Result));
                                                else
                                                    dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatQty(-Math.Abs(frmHandKey.Result));
                                            }
                                            else
                                            {
                                                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "05")
                                                    dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatWeight(Math.Abs(frmHandKey.Result));
                                                else
                                                    dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatQty(frmHandKey.Result);
                                            }
                                            dgvRow.Cells[cs_item_unit].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
                                            dgvRow.Cells[cs_round_amt].Value = salePriceRet.roundAmt * MILELOR.Utility.UtilityHandler.ToDecimal(dgvRow.Cells[cs_item_qty].Value);

                                            // This path has no tier step, so the caller's sale_prc
                                            // is used as it is.
                                            dgvRow.Cells[cs_sale_price].Value = BizCommon.FormatPrice(sale_prc);
                                            // The amount is recomputed from the formatted cells.
                                            // For example, quantity 0.35 × price 12.00 gives 4.20,
                                            // so the rounding below works on the displayed values.
                                            sale_amt = MILELOR.Utility.UtilityHandler.ToDecimal(dgvRow.Cells[cs_item_qty].Value) * MILELOR.Utility.UtilityHandler.ToDecimal(dgvRow.Cells[cs_sale_price].Value);

                                            if (IsMoneyRound == "2")
                                            {
                                                bool flag = false;
                                                decimal flaot_sale_amt = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(sale_amt);
                                                if (flaot_sale_amt != sale_amt)
                                                {
                                                    dgvRow.Cells[cs_round_amt].Value = sale_amt - flaot_sale_amt;
                                                    flag = true;
                                                }
                                                sale_amt = flaot_sale_amt;
                                                if (flag && moneyround != "0")
                                                {
                                                    salePriceRet.SaleType = "20";
                                                }
                                            }
                                            // The amount is negated before formatting in a return
                                            // sale.
                                            if (sellWay == SellWay.RS_RSALE)
                                                dgvRow.Cells[cs_sale_amt].Value = (-sale_amt).ToString("0.00");
                                            else
                                                dgvRow.Cells[cs_sale_amt].Value = sale_amt.ToString("0.00");
                                            dgvRow.Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);

                                            dgvRow.Cells[cs_spec_type].Value = salePriceRet.SaleType;

                                            if (salePriceRet.SaleType == "40")
                                            {
                                                dgvRow.Cells["SpecSheet"].Value = itemInfo.master_id;
                                            }
                                            else
                                            {
                                                dgvRow.Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                                            }

                                            dgvRow.Cells[cs_isEighteen].Value = itemInfo.isEighteen;
                                            dgvRow.Cells[cs_memo].Value = string.Empty;
                                            dgvRow.Cells[cs_bi_item].Value = itemInfo;
                                            dgvRow.Cells[cs_unit_type].Value = itemInfo.unit_type;

                                            // The next row is claimed only after the partial row
                                            // has been fully written.
                                            flowId++;

                                            if (setupSet.setupVideoSet.IsVideo == true)
                                            {
                                                DJVideo dJVideo = new DJVideo();
                                                List<string> videos = new List<string>();
                                                string name = dJVideo.PaddingRight(itemInfo.item_name, 40);
                                                string subno = dJVideo.PaddingRight(itemInfo.item_subno, 18);
                                                // The customer display uses the keyed quantity
                                                // frmHandKey.Result.
                                                string qty1 = dJVideo.PaddingRight(MILELOR.Utility.UtilityHandler.ToStringEx(frmHandKey.Result), 6);
                                                string price = dJVideo.PaddingRight(itemInfo.sale_prc.ToString("F2"), 8);
                                                // The display amount is the keyed quantity times the
                                                // item's list price.
                                                string amount = dJVideo.PaddingRight((frmHandKey.Result * itemInfo.sale_prc).ToString("F2"), 8);

                                                videos.Add(name);
                                                videos.Add(subno + qty1 + price + amount);

                                                dJVideo.SendVideoMsg(MILELOR.Utility.UtilityHandler.ToStringEx(LogType.商品, false), videos);
                                            }

                                            Task.Factory.StartNew(() =>
                                            {
                                                string strVoice = "查询成功";
                                                if (setupSet.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(setupSet.setupOpSet.SysVoice) && setupSet.setupOpSet.IsVoiceSearchItem)
                                                {
                                                    try
                                                    {
                                                        BWWinTTSSDK.BWTTSSpeek(strVoice);
                                                    }
                                                    catch (System.Exception ex)
                                                    {
                                                        Log.WriteInfo(typeof(FrmMain2), ex.Message);
                                                    }
                                                }
                                            });
                                        }
                                        else
                                        {
                                            // Shown when the keyed quantity is zero or less, or
                                            // exceeds the remaining stock. No row is written.
                                            MessageBoxEx.Show("输入有误，无法销售", "", false);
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
                // Any exception is logged and not rethrown, so the caller cannot see the failure
                // except through grid state and ScanItemAddRow.
                Log.Error(ex);
            }
        }
    }
}
