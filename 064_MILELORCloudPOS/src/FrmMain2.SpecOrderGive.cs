/*
 * Applies "reach a threshold quantity, get a give" promotions to the sale grid dgvSaleDetail. It
 * gathers the grid rows that carry a bi_item into the shared listItem field and fetches the rules
 * for the current vipType from BLL.BizPrice.GetPosSpecGive. For each rule it sums the qualifying
 * quantity by single item (flag "0"), by cls_no (flag "1") or by brand_no (flag "2"). When that
 * sum reaches moreValue, give_type "B0" hands the gift and master rows to UpdateGiftSpecGive and
 * UpdateMasterSpecGive, and any other give_type reprices the master rows so their total drops by
 * the give amount and tags them "B1". Totals are then refreshed through StatisTotal, and any
 * exception is only logged.
 */
using System;
using System.Linq;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// 货品特价计算
        /// </summary>
        private void SpecOrderGive()
        {
            // The whole pass runs inside one try. An exception from any rule stops the remaining
            // rules and keeps whatever rows were already repriced or flagged. It is then written
            // to the log, with nothing shown to the cashier.
            try
            {
                // listItem is rebuilt from scratch on every call, so it only ever holds rows
                // currently in the grid. Every query below reads from this list, not from the grid
                // directly.
                listItem = new System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow>();
                foreach (System.Windows.Forms.DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    // Only rows whose bi_item cell holds an item are kept. The queries below cast
                    // that cell to Model.bi_item and read its fields without a null check, so this
                    // filter is what keeps them from reading through an empty cell.
                    if (row != null)
                    {
                        Model.bi_item objBiItem = (Model.bi_item)row.Cells["bi_item"].Value;
                        if (objBiItem != null)
                        {
                            listItem.Add(row);
                        }
                    }
                }
                // Runs before the rules are fetched and before any row is changed, so it sees the
                // grid as the cashier left it.
                this.GetUserItemInfoToSave();
                // Rules are chosen by this.vipType. When bResult is false nothing in the grid is
                // touched and the totals are not recomputed either, since Update and StatisTotal
                // sit inside this if.
                Model.SpecGiveResult objEven = BLL.BizPrice.GetPosSpecGive(this.vipType);
                if (objEven.bResult)
                {
                    // The rule list is passed through GetEvenGiveList, and the rules are applied
                    // in the order it returns. Order matters: a row repriced to "B1" by one rule
                    // no longer matches the SpecType filter of later rules, so an earlier rule can
                    // take rows a later one would also have matched.
                    var listEvenGive = GetEvenGiveList(objEven.EvevGiveList);
                    foreach (var itemGive in listEvenGive)
                    {
                        // clsbrand_flag picks how the qualifying quantity is gathered: "0" sums
                        // rows of the rule's item_id, "1" rows whose cls_no equals clsbrand_no,
                        // "2" rows whose brand_no equals clsbrand_no. Any other flag leaves the
                        // rule unused. For the quantity sum a row counts only if its is_MasterGive
                        // and is_Give cells are empty, its zk_barcode is empty, and its SpecType
                        // is empty or one of AS, 20, V0, V1, V2, V3.
                        if (itemGive.clsbrand_flag == "0")
                        {
                            //货品满送  ：检查此货品是否达到送的数量，并送相应的货品
                            decimal iqty = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id &&
                                            Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                            select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                            // Stops this rule when the threshold is not met. With moreValue 0,
                            // iqty < moreValue is false for any non-negative iqty, so the second
                            // test is what guards the divisions and the modulo below, which would
                            // otherwise throw.
                            if (iqty < itemGive.moreValue || itemGive.moreValue == 0)
                            {
                                continue;
                            }
                            // subiqty is the part of iqty made of the gift item itself, in
                            // unit_type "A" rows. It also requires item_id to equal the rule's
                            // item_id, so it is non-zero only when give_Itemid is the same item as
                            // item_id. With a different gift item it is 0 and the plain formula
                            // below applies.
                            decimal subiqty = (from t in listItem
                                               where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                               (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                               string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).unit_type == "A" &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id &&
                                               Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                               select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();

                            // m counts how many full thresholds the non-gift quantity holds.
                            // Example: iqty 7, subiqty 0, moreValue 3 gives m = 2 and n = 1.
                            int m = Utils.ToIntEx(Math.Floor((iqty - subiqty) / itemGive.moreValue));
                            // Math.Floor on decimal % keeps n whole even when quantities are
                            // fractional. A moreValue of 0 was skipped above.
                            int n = Utils.ToIntEx(Math.Floor((iqty - subiqty) % itemGive.moreValue));
                            // Plain give quantity, m times give_amtqty: with m = 2 and give_amtqty
                            // 1 the rule gives 2.
                            decimal cnt = m * itemGive.give_amtqty;//送的货品数量
                            // Special case when every qualifying unit is the gift item, the
                            // threshold is 1, and give_amtqty's text from Utils.ToStringEx
                            // contains a decimal point. The give quantity then comes from
                            // FrmCommon.GetGiveQty(iqty) instead of the formula.
                            if (iqty == subiqty && (itemGive.moreValue) == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)
                            {
                                //数量小于1的情况
                                cnt = FrmCommon.GetGiveQty(iqty);
                            }
                            else if (m * itemGive.give_amtqty < subiqty)
                            {//货品满送
                                // When the gift item is among the counted units, the part of
                                // subiqty not yet covered, plus the leftover n, is split into
                                // groups of give_amtqty + moreValue. give_amtqty is given per
                                // group, rounded down. Example: iqty 8, subiqty 8, moreValue 3,
                                // give_amtqty 1: m = 0, n = 0, test = floor(8 / 4 * 1) = 2, so cnt
                                // = 2.
                                var test = Utils.ToIntEx(Math.Floor(((subiqty - m * itemGive.give_amtqty) + n) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                                cnt += test;
                            }
                            // uplimit is the quantity the rule covers: the largest multiple of
                            // moreValue not above iqty. Example: iqty 7, moreValue 3 gives 2 * 3 =
                            // 6.
                            decimal uplimit = Utils.ToIntEx(Math.Floor(iqty / itemGive.moreValue)) * itemGive.moreValue;

                            // When gift units sit inside iqty, the given units are taken out
                            // before the threshold is counted again, so uplimit is recomputed from
                            // iqty - cnt. In the example above, 8 - 2 = 6 gives uplimit 6. With
                            // iqty 4, subiqty 4, moreValue 3, give_amtqty 1: cnt = floor(4 / 4) =
                            // 1, and 4 - 1 = 3 gives uplimit 3. If iqty - cnt falls below
                            // moreValue the rule is skipped.
                            if (subiqty > 0)
                            {
                                if (iqty - cnt >= itemGive.moreValue)
                                    uplimit = Utils.ToIntEx(Math.Floor((iqty - cnt) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                    continue;
                            }
                            // give_type "B0" hands the master rows and the gift rows to
                            // UpdateGiftSpecGive and UpdateMasterSpecGive. Any other value takes
                            // the else branch, which cuts the master rows' amounts and tags them
                            // "B1".
                            if (itemGive.give_type == "B0")//B0--同种货品：此货品变特价，要送的货品不变
                            {
                                // Master rows are all eligible rows of the rule's item, ordered by
                                // flow_id, so UpdateMasterSpecGive receives them in that order.
                                var rows = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id
                                            select t).OrderBy(t => Utils.ToDecimal(t.Cells["flow_id"].Value)).ToList();
                                // Gift rows are eligible unit_type "A" rows of give_Itemid,
                                // whatever item triggered the rule. When give_Itemid equals
                                // item_id, the same rows appear in both lists.
                                var rowGifts = (from t in listItem
                                                where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                                (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                                string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                                ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                                ((Model.bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                                select t).ToList();
                                // No master rows means nothing to reprice, so the rule is dropped
                                // before any row is changed.
                                if (rows == null || rows.Count <= 0)
                                {
                                    continue;
                                }
                                // alttotal carries cnt, the give quantity worked out above, to the
                                // gift check and to UpdateGiftSpecGive.
                                decimal alttotal = cnt;
                                // Without a gift line in the sale nothing is given and the master
                                // rows keep their prices.
                                if (rowGifts == null || rowGifts.Count <= 0)
                                {
                                    continue;
                                }
                                decimal gift_qty = (from t in rowGifts
                                                    select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                                // The rule is skipped only when the gift lines hold less than both
                                // cnt and one give_amtqty. Example: cnt 2, give_amtqty 1, gift_qty
                                // 1 passes, since 1 is not below 1, so the updates still run with
                                // gift_qty 1 and alttotal 2.
                                if (gift_qty < alttotal && gift_qty < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                                // Gift rows are updated first, with the quantity on hand and the
                                // earned quantity, and the master rows after. Both calls run only
                                // once every check above has passed.
                                UpdateGiftSpecGive(rowGifts, gift_qty, alttotal, itemGive);
                                //改变原来的价格
                                decimal total = (from t in rows
                                                 select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                                // total is the full quantity of the master rows, which can exceed
                                // uplimit. Both are passed, so the call gets the covered quantity
                                // as well as the whole.
                                this.UpdateMasterSpecGive(rows, total, uplimit, itemGive);

                            }
                            else//特殊指定
                            {//送的货品变为特价
                                // Master rows here are ordered by sale_amt ascending, so the
                                // largest line comes last and takes the remainder in the loop
                                // below.
                                var rows = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id
                                            select t).OrderBy(t1 => Utils.ToDecimal(t1.Cells["sale_amt"].Value)).ToList();
                                // Line amounts are rounded to 2 decimals before summing, so the
                                // shares below add up against what the grid shows. A total of 0
                                // skips the promotion.
                                decimal totalsaleamt = (from t in rows
                                                        select Utils.ToDecimal(Utils.ToStringAmtEx(t.Cells["sale_amt"].Value, 2))).Sum();
                                if (totalsaleamt == 0) continue;
                                // allotal sums the amounts already set on earlier rows, read back
                                // from the grid after each ChangePrice, so the last row can be
                                // sized to close the total exactly.
                                decimal allotal = 0M;
                                // The amount to remove is give_amtqty * (uplimit / moreValue),
                                // that is, give_amtqty per covered threshold. Each row loses a
                                // share of it in proportion to its rounded sale_amt. Example: rows
                                // of 30 and 70, total 100, give_amtqty 5, uplimit 6, moreValue 3:
                                // 10 is removed, and the first row becomes 30 - 0.3 * 10 = 27.
                                for (int k = 0; k < rows.Count; ++k)
                                {
                                    decimal tmp = Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) - Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) / totalsaleamt * itemGive.give_amtqty * (uplimit / itemGive.moreValue);
                                    // The last row gets whatever is left after the earlier rows
                                    // and the removed amount, not its own share. Any difference
                                    // between an earlier row's share and what it reads back after
                                    // ChangePrice therefore ends up here. Example: if the first
                                    // row reads back 27 with round_amt 0, the last becomes 100 -
                                    // 27 - 10 = 63.
                                    if (k == rows.Count - 1)
                                        tmp = totalsaleamt - allotal - itemGive.give_amtqty * (uplimit / itemGive.moreValue);
                                    // The new line amount is turned into a unit price for
                                    // ChangePrice: 63 over 7 units gives 9. An item_qty of 0 makes
                                    // the decimal division throw, which the catch below logs after
                                    // the earlier rows have already been changed.
                                    decimal val = tmp / Utils.ToDecimal(rows[k].Cells["item_qty"].Value);
                                    // ChangePrice addresses the row by its index in dgvSaleDetail,
                                    // so the row must still be in the grid.
                                    BLL.BizPrice.ChangePrice(this.dgvSaleDetail, rows[k].Index, val);
                                    // Setting SpecType to "B1" also takes the row out of every
                                    // later rule, since B1 is not among the SpecType values the
                                    // filters accept. SpecSheet keeps the rule's sheet_no, and
                                    // discount_info gets the text GetSpectype returns for B1.
                                    rows[k].Cells["SpecType"].Value = "B1";
                                    rows[k].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    rows[k].Cells["discount_info"].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetSpectype("B1");
                                    // Both the new sale_amt and round_amt are read after
                                    // ChangePrice and rounded to 2 places, matching how
                                    // totalsaleamt was built.
                                    allotal += Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["round_amt"].Value, 2));
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "1")
                        {
                            //大类满送：检查此大类的数量，并送相应的货品
                            decimal iqty = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no
                                            && Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                            select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                            // Same threshold test as the item branch, with iqty summed over the
                            // eligible rows whose cls_no equals clsbrand_no. moreValue 0 is
                            // skipped here too, so the divisions below never see zero.
                            if (iqty < itemGive.moreValue || itemGive.moreValue == 0)
                            {
                                continue;
                            }
                            // subiqty counts eligible unit_type "A" rows of the gift item that
                            // themselves belong to the class, so it is non-zero only when
                            // give_Itemid has cls_no equal to clsbrand_no.
                            decimal subiqty = (from t in listItem
                                               where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                               (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                               string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).unit_type == "A" &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no
                                               select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                            // m and n split the non-gift class quantity into full thresholds and a
                            // leftover, as in the item branch. Example: class quantity 10, subiqty
                            // 2, moreValue 4 gives m = 2, n = 0.
                            int m = Utils.ToIntEx(Math.Floor((iqty - subiqty) / itemGive.moreValue));
                            int n = Utils.ToIntEx(Math.Floor((iqty - subiqty) % itemGive.moreValue));
                            // With give_amtqty 1 that is 2 given units before the gift-item
                            // adjustment.
                            decimal cnt = m * itemGive.give_amtqty; //送的货品数量
                            // Same special case as the item branch: the whole class quantity is
                            // gift units, the threshold is 1, and give_amtqty's text contains a
                            // decimal point.
                            if (iqty == subiqty && (itemGive.moreValue) == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)
                            {
                                //数量小于1的情况
                                cnt = FrmCommon.GetGiveQty(iqty);
                            }
                            else if (m * itemGive.give_amtqty < subiqty)
                            {//大类满送
                                // The gift units already in the class are regrouped as in the item
                                // branch. With the numbers above, 2 * 1 < 2 is false, so cnt stays
                                // 2. With subiqty 5 instead, m = floor(5 / 4) = 1 and n = 1, and
                                // since 1 < 5 it adds floor((5 - 1 + 1) / 5 * 1) = 1, giving cnt
                                // 2.
                                cnt += Utils.ToIntEx(Math.Floor(((subiqty - m * itemGive.give_amtqty) + n) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                            }
                            // Example: class quantity 10 and moreValue 4 give uplimit 8.
                            decimal uplimit = Utils.ToIntEx(Math.Floor(iqty / itemGive.moreValue)) * itemGive.moreValue;
                            // With gift units present, uplimit is rebased on iqty - cnt. Here 10 -
                            // 2 = 8 still reaches 4, so uplimit stays 8. The rule is skipped when
                            // the remainder is below one threshold.
                            if (subiqty > 0)
                            {
                                if (iqty - cnt >= itemGive.moreValue)
                                    uplimit = Utils.ToIntEx(Math.Floor((iqty - cnt) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                    continue;
                            }
                            // B0 hands the class's eligible rows to the update helpers as masters,
                            // and the other give types reprice them to B1.
                            if (itemGive.give_type == "B0")//B0--同种货品语法 此货品变特价 要送的货品不变
                            {
                                // Master rows are every eligible row of the class with an empty
                                // zk_barcode, cheapest sale_price first.
                                var rows = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no
                                            && Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                            select t).OrderBy(t => Utils.ToDecimal(t.Cells["sale_price"].Value)).ToList();


                                // An empty class leaves nothing to reprice, so the rule stops
                                // before the gift query runs.
                                if (rows == null || rows.Count <= 0)
                                {
                                    continue;
                                }
                                // Gift rows are unit_type "A" rows of give_Itemid, whether or not
                                // that item is in the class.
                                var rowGifts = (from t in listItem
                                                where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                                (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                                string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                                ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                                ((Model.bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                                select t).ToList();
                                // cnt, the earned give quantity, is what the gift check and
                                // UpdateGiftSpecGive compare against.
                                decimal alttotal = cnt;
                                // With no gift line in the sale, the rule is dropped and the class
                                // rows keep their prices.
                                if (rowGifts == null || rowGifts.Count <= 0)
                                {
                                    continue;
                                }
                                // gift_qty is everything of the gift item on the sale's eligible
                                // lines, which can be more or less than cnt.
                                decimal gift_qty = (from t in rowGifts
                                                    select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();

                                // Same test as the item branch: the rule is skipped only when
                                // gift_qty is below both cnt and give_amtqty.
                                if (gift_qty < alttotal && gift_qty < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                                // Only reached when the gift check passes. The gift rows are
                                // flagged, then the master rows are repriced within uplimit.
                                UpdateGiftSpecGive(rowGifts, gift_qty, alttotal, itemGive);
                                // total is the class's whole eligible quantity, passed alongside
                                // uplimit.
                                decimal total = (from t in rows
                                                 select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                                //改变原来的价格
                                this.UpdateMasterSpecGive(rows, total, uplimit, itemGive);
                            }
                            else//特殊指定
                            {//送的货品变为特价
                                // Master rows for the B1 split are the class's eligible rows with
                                // an empty zk_barcode, ordered by sale_price. The last row, which
                                // absorbs the remainder, is therefore the one with the highest
                                // unit price.
                                var rows = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no
                                            && Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                            select t).OrderBy(t => Utils.ToDecimal(t.Cells["sale_price"].Value)).ToList();
                                decimal totaltotalsaleamt = (from t in rows
                                                             select Utils.ToDecimal(t.Cells["sale_price"].Value)).Sum();
                                // The rounded line amounts are the base for each row's share. A
                                // zero sum skips the promotion.
                                decimal totalsaleamt = (from t in rows
                                                        select Utils.ToDecimal(Utils.ToStringAmtEx(t.Cells["sale_amt"].Value, 2))).Sum();
                                if (totalsaleamt == 0) continue;
                                // allotal collects the amounts the earlier rows read back after
                                // repricing.
                                decimal allotal = 0M;
                                // Each row keeps its rounded sale_amt minus its share of
                                // give_amtqty * (uplimit / moreValue). Example: class rows of 20
                                // and 60, total 80, give_amtqty 4, uplimit 8, moreValue 4: 8 is
                                // removed, and the first row becomes 20 - 0.25 * 8 = 18.
                                for (int k = 0; k < rows.Count; ++k)
                                {
                                    decimal tmp = Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) - Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) / totalsaleamt * itemGive.give_amtqty * (uplimit / itemGive.moreValue);
                                    // The last row closes the total: if the first reads back 18,
                                    // the last gets 80 - 18 - 8 = 54.
                                    if (k == rows.Count - 1)
                                        tmp = totalsaleamt - allotal - itemGive.give_amtqty * (uplimit / itemGive.moreValue);
                                    // Unit price for ChangePrice: 54 over 6 units is 9. An
                                    // item_qty of 0 throws and ends the pass in the catch.
                                    decimal val = tmp / Utils.ToDecimal(rows[k].Cells["item_qty"].Value);
                                    // The row is repriced in place in dgvSaleDetail by its grid
                                    // index.
                                    BLL.BizPrice.ChangePrice(this.dgvSaleDetail, rows[k].Index, val);
                                    // Tagging B1 removes these rows from every later rule's
                                    // filters. SpecSheet and discount_info then record the rule's
                                    // sheet and the B1 text.
                                    rows[k].Cells["SpecType"].Value = "B1";
                                    rows[k].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    rows[k].Cells["discount_info"].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetSpectype("B1");
                                    // The repriced sale_amt is added as read, and round_amt is
                                    // added rounded to 2 places.
                                    allotal += Utils.ToDecimal(rows[k].Cells["sale_amt"].Value) + Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["round_amt"].Value, 2));
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "2")
                        {
                            //货品品牌满送：检查此品牌的数量，并送相应的货品 
                            decimal iqty = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no
                                            && Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                            select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                            // Brand threshold: iqty sums eligible rows whose brand_no equals
                            // clsbrand_no. A shortfall or a moreValue of 0 ends the rule.
                            if (iqty < itemGive.moreValue || itemGive.moreValue == 0)
                            {
                                continue;
                            }
                            // subiqty holds the gift item's unit_type "A" quantity only when that
                            // item is of the same brand.
                            decimal subiqty = (from t in listItem
                                               where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                               (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                               Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                               string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).unit_type == "A" &&
                                               ((Model.bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no
                                               select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                            // Full thresholds and leftover of the non-gift brand quantity.
                            // Example: iqty 9, subiqty 0, moreValue 3 gives m = 3, n = 0.
                            int m = Utils.ToIntEx(Math.Floor((iqty - subiqty) / itemGive.moreValue));
                            int n = Utils.ToIntEx(Math.Floor((iqty - subiqty) % itemGive.moreValue));
                            // With give_amtqty 2 that earns 6 units.
                            decimal cnt = m * itemGive.give_amtqty;//送的货品数量
                            // The special case again: all brand units are the gift item, the
                            // threshold is 1, and give_amtqty's text contains a decimal point.
                            if (iqty == subiqty && (itemGive.moreValue) == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)
                            {
                                //数量小于1的情况
                                cnt = FrmCommon.GetGiveQty(iqty);
                            }
                            else if (m * itemGive.give_amtqty < subiqty)
                            {//货品品牌满送
                                // Regroups the gift units inside the brand into blocks of
                                // give_amtqty + moreValue, as in the other branches. Example: iqty
                                // 9, subiqty 9, moreValue 3, give_amtqty 2: m = 0, and floor(9 / 5
                                // * 2) = floor(3.6) = 3, so cnt = 3.
                                cnt += Utils.ToIntEx(Math.Floor(((subiqty - m * itemGive.give_amtqty) + n) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                            }
                            // Example: iqty 9 and moreValue 3 give uplimit 9.
                            decimal uplimit = Utils.ToIntEx(Math.Floor(iqty / itemGive.moreValue)) * itemGive.moreValue;
                            // With the gift-unit example, 9 - 3 = 6 is at least 3, so uplimit
                            // becomes 6. If iqty - cnt were below 3, the rule would be skipped.
                            if (subiqty > 0)
                            {
                                if (iqty - cnt >= itemGive.moreValue)
                                    uplimit = Utils.ToIntEx(Math.Floor((iqty - cnt) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                    continue;
                            }
                            // B0 passes the brand rows to the update helpers, and other give types
                            // cut their amounts and tag them B1.
                            if (itemGive.give_type == "B0")//B0--同种货品语法 此货品变特价 要送的货品不变
                            {
                                // Brand master rows have an empty zk_barcode and are ordered
                                // cheapest sale_price first.
                                var rows = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no
                                            && Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                            select t).OrderBy(t => Utils.ToDecimal(t.Cells["sale_price"].Value)).ToList();
                                // Brand gift rows are unit_type "A" rows of give_Itemid that also
                                // have an empty zk_barcode.
                                var rowGitfs = (from t in listItem
                                                where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                                (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                                Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                                string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                                ((Model.bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                                ((Model.bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                                && Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                                select t).ToList();
                                // With no brand rows there is nothing to reprice, so the rule
                                // stops here.
                                if (rows == null || rows.Count <= 0)
                                {
                                    continue;
                                }
                                // alttotal is the earned quantity cnt.
                                decimal alttotal = cnt;

                                if (rowGitfs == null || rowGitfs.Count < 0)
                                {
                                    continue;
                                }
                                // Quantity of the gift item actually on the sale.
                                decimal gift_qty = (from t in rowGitfs
                                                    select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();
                                // The rule is skipped only if the gift lines fall short of both
                                // cnt and one give_amtqty.
                                if (gift_qty < alttotal && gift_qty < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                                // Gift rows are updated before the master rows, as in the other
                                // branches.
                                UpdateGiftSpecGive(rowGitfs, gift_qty, alttotal, itemGive);
                                // The brand rows' whole quantity goes to UpdateMasterSpecGive
                                // alongside uplimit.
                                decimal total = (from t in rows
                                                 select Utils.ToDecimal(t.Cells["item_qty"].Value)).Sum();

                                //改变原来的价格
                                this.UpdateMasterSpecGive(rows, total, uplimit, itemGive);
                            }
                            else//特殊指定
                            {//送的货品变为特价
                                // Brand rows for the B1 split, ordered by sale_price so the
                                // highest-priced row takes the remainder.
                                var rows = (from t in listItem
                                            where string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                            (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V0" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V1" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V2" ||
                                            Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "V3") &&
                                            string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                            ((Model.bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no
                                            && Utils.ToStringEx(t.Cells["zk_barcode"].Value, true) == ""
                                            select t).OrderBy(t => Utils.ToDecimal(t.Cells["sale_price"].Value)).ToList();
                                decimal totaltotalsaleamt = (from t in rows
                                                             select Utils.ToDecimal(t.Cells["sale_price"].Value)).Sum();
                                // The base for each row's share is the sum of the rows' sale_amt,
                                // each rounded to 2 places.
                                decimal totalsaleamt = (from t in rows
                                                        select Utils.ToDecimal(Utils.ToStringAmtEx(t.Cells["sale_amt"].Value, 2))).Sum();
                                // A zero base would make every share divide by zero, so the rule
                                // is skipped.
                                if (totalsaleamt == 0) continue;
                                // Running total of the amounts already set on the earlier brand
                                // rows.
                                decimal allotal = 0M;
                                for (int k = 0; k < rows.Count; ++k)
                                {
                                    // The row's rounded amount minus its proportional part of
                                    // give_amtqty * (uplimit / moreValue).
                                    decimal tmp = Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) - Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) / totalsaleamt * itemGive.give_amtqty * (uplimit / itemGive.moreValue);
                                    // The last row absorbs the remainder, so the brand rows add up
                                    // to the base minus the removed amount.
                                    if (k == rows.Count - 1)
                                        tmp = totalsaleamt - allotal - itemGive.give_amtqty * (uplimit / itemGive.moreValue);
                                    // The new unit price is the row's new amount over its
                                    // item_qty.
                                    decimal val = tmp / Utils.ToDecimal(rows[k].Cells["item_qty"].Value);
                                    // The row is repriced through ChangePrice by its grid index.
                                    BLL.BizPrice.ChangePrice(this.dgvSaleDetail, rows[k].Index, val);
                                    // The row is tagged B1, with the rule's sheet_no and the B1
                                    // discount text, which keeps it out of later rules.
                                    rows[k].Cells["SpecType"].Value = "B1";
                                    rows[k].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    rows[k].Cells["discount_info"].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetSpectype("B1");
                                    // Reads back the repriced sale_amt and round_amt, both rounded
                                    // to 2 places.
                                    allotal += Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["sale_amt"].Value, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(rows[k].Cells["round_amt"].Value, 2));
                                }
                            }
                        }
                    }
                    // Redraws the grid once after all rules have run, rather than once per row.
                    this.dgvSaleDetail.Update();
                    // Recomputes the sale totals from the repriced rows. This runs only when the
                    // rules were fetched successfully, and an exception in any rule skips it.
                    this.StatisTotal(true, false, true);
                }
            }
            catch (Exception e)
            {
                // Only the exception's message is logged, under FrmMain2's type. The stack trace
                // is not passed on, and the grid is not restored.
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.FrmMain2), e.Message);
            }
        }

    }
}
