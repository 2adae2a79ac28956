/*
 * Applies the special-price and gift promotions returned by BizPrice.GetPosSpecGive to the current
 * sale grid, working directly on dgvSaleDetail rows. SpecOrderGive first fills the shared listItem
 * field with every grid row that carries a bi_item, then takes each EvenGive rule in list order
 * and matches rows by item, category or brand according to clsbrand_flag. For each rule it sums
 * the qualifying quantity, works out how many whole sets qualify, and then either hands gift and
 * trigger rows to UpdateGiftSpecGive and UpdateMasterSpecGive (give_type "B0") or spreads a fixed
 * amount off across the trigger rows by repricing them and marking them "B1". Rows already marked
 * by an earlier rule no longer pass the eligibility filter, so rule order matters, and totals are
 * refreshed only once at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 条码特价
        /// <summary>
        /// 特价处理
        /// </summary>	
        private void SpecOrderGive()
        {
            // Any exception, including a failed cast of the bi_item cell or a division by a zero
            // moreValue, leaves the loop. Rules already applied stay on the grid, the remaining
            // rules are skipped, and the final Update and StatisTotal calls do not run.
            try
            {
                // listItem is a form-level field rebuilt on every call, so it only reflects the
                // grid as it is now. Every query below filters this list, not dgvSaleDetail.Rows
                // directly.
                listItem = new List<DataGridViewRow>();

                // Rows whose bi_item cell is empty are left out, so every later lambda can cast
                // that cell to bi_item and read item_id, cls_no, brand_no or unit_type without a
                // null check.
                foreach (DataGridViewRow dgvr in dgvSaleDetail.Rows)
                {
                    // Null rows are skipped before the cell lookup.
                    if (dgvr != null)
                    {
                         // A cell holding a value of another type throws InvalidCastException
                         // here, which the outer catch logs.
                         bi_item item = (bi_item)dgvr.Cells["bi_item"].Value;
                        // Only rows with a real item enter listItem; blank or placeholder rows are
                        // ignored by all the rules.
                        if (item != null)
                            listItem.Add(dgvr);
                    }
                }

                // Called before the promotions are fetched, once per run.
                GetUserItemInfoToSave();
                // The rule set depends on vipType, so the same basket can get different promotions
                // for different customer types. When bResult is false nothing is changed and the
                // grid is not refreshed.
                SpecGiveResult specGiveResult = BizPrice.GetPosSpecGive(vipType);
                // Everything below, including the final refresh, runs only on success.
                if (specGiveResult.bResult)
                {
                    // EvevGiveList is converted into EvenGive rules, which are handled one at a
                    // time in list order.
                    List<EvenGive> listEvenGive = GetEvenGiveList(specGiveResult.EvevGiveList);

                    // A row repriced to "B1" by one rule fails the SpecType filter of every later
                    // rule, so an earlier rule in the list can use up rows a later rule would also
                    // match.
                    foreach (EvenGive itemGive in listEvenGive)
                    {
                        //赠送同款
                        if (itemGive.clsbrand_flag == "0")
                        {
                            // Qualifying rows share the same test in every query: is_MasterGive
                            // and is_Give are empty, and SpecType is empty, "AS" or "20". orderQty
                            // is the total quantity of those rows for the rule's trigger item.
                            decimal orderQty = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id)

                                    .Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));

                            // A rule needs at least one full set of moreValue units; for example,
                            // with moreValue 3 a basket of 2 is skipped.
                            if (orderQty < itemGive.moreValue)
                                continue;

                            // Quantity already sitting on gift-item rows in unit type "A". Because
                            // this branch also requires item_id to equal the trigger item, the sum
                            // is non-zero only when the gift item is the trigger item itself.
                            decimal giveoutQty = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                        ((bi_item)t.Cells["bi_item"].Value).unit_type == "A" &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id)

                                    .Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));

                            // Number of complete sets left once the gift quantity is taken out.
                            // Example: orderQty 7, giveoutQty 2, moreValue 2 gives floor(5 / 2) =
                            // 2.
                            int cntTimes = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveoutQty) / itemGive.moreValue));

                            // The units left over after those sets; in the same example 5 % 2 = 1.
                            int cntQty = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveoutQty) % itemGive.moreValue));

                            // Base gift quantity is one give_amtqty per complete set; with
                            // give_amtqty 1 the example gives 2.
                            decimal giveQty = cntTimes * itemGive.give_amtqty;//累计赠加的数量（当cntTimes为本次缺少数量，而为下单量大于给予数量时需要加上）

                            // The first case covers a basket made up only of the gift item with
                            // moreValue 1 and a give_amtqty whose string form contains a decimal
                            // point; the quantity then comes from FrmCommon.GetGiveQty. Otherwise,
                            // when the base gift falls short of giveoutQty, extra gifts are added
                            // per group of give_amtqty plus moreValue units. Example: orderQty 5,
                            // giveoutQty 5, moreValue 2, give_amtqty 1 gives cntTimes 0, cntQty 0,
                            // and giveQty 0 + floor(5 / 3 × 1) = 1.
                            if (orderQty == giveoutQty && itemGive.moreValue == 1 && UtilityHandler.ToStringEx(itemGive.give_amtqty).IndexOf(".") != -1)
                            {
                                // Replaces the set-based count entirely for this case.
                                giveQty = FrmCommon.GetGiveQty(orderQty); //赠送量
                            }
                            else if (cntTimes * itemGive.give_amtqty < giveoutQty) //缺送量
                                giveQty = giveQty + UtilityHandler.ToIntEx(Math.Floor((giveoutQty - cntTimes * itemGive.give_amtqty + cntQty) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                          

                            //计算比例(下单折价超过的数量)
                            decimal masterRate = UtilityHandler.ToIntEx(Math.Floor(orderQty / itemGive.moreValue)) * itemGive.moreValue;
                            //获取得是充足的数量

                            if (giveoutQty > 0)
                            {
                                // masterRate starts as orderQty rounded down to a multiple of
                                // moreValue (7 with moreValue 2 gives 6). When gift units are
                                // present, the quantity given away is taken out first: 7 − 2 = 5
                                // gives 4. If less than one set remains, the rule is dropped.
                                if (orderQty - giveQty >= itemGive.moreValue)//是否足够充足在赠送
                                    masterRate = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveQty) / itemGive.moreValue)) * itemGive.moreValue;//足够第次在赠送（充足的数量）
                                else
                                    continue;
                            }


                            // "B0" rules update gift rows and trigger rows through the two helper
                            // methods; any other give_type takes money off the trigger rows
                            // instead.
                            if (itemGive.give_type == "B0")
                            {
                                // Trigger rows for this item, ordered by flow_id so the helper
                                // sees them in the order they were entered.
                                List<DataGridViewRow> listMasterRate = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id)

                                    .OrderBy(t => UtilityHandler.ToDecimal(t.Cells["flow_id"].Value)).ToList();

                                // Candidate gift rows are the give_Itemid rows in unit type "A";
                                // they are not tied to the trigger item in this query.
                                List<DataGridViewRow> listGiveout = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                        ((bi_item)t.Cells["bi_item"].Value).unit_type == "A")
                                        .ToList();

                                //排除原始的赠送商品的数量
                                if (listMasterRate.Count <= 0)
                                    continue;

                                // hasGiveQty is the quantity that should be given for this rule,
                                // passed on unchanged to UpdateGiftSpecGive.
                                decimal hasGiveQty = giveQty;
                                // Without a gift row in the basket there is nothing to give, so
                                // the trigger rows are left alone too.
                                if (listGiveout.Count <= 0)
                                    continue;

                                // Total gift quantity actually on the grid.
                                decimal sumQty = listGiveout.Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));
                                //赠送数量还不够赠送
                                if (sumQty < hasGiveQty && sumQty < itemGive.give_amtqty)
                                    continue;

                                // Gift rows are updated before trigger rows, both with figures
                                // computed before either update. A basket holding less than
                                // hasGiveQty but at least one give_amtqty still gets here; for
                                // example, 2 gift units against hasGiveQty 3 and give_amtqty 1
                                // proceeds.
                                UpdateGiftSpecGive(listGiveout, sumQty, hasGiveQty, itemGive);

                                // Current trigger quantity passed with masterRate so the helper
                                // can compare what is on the grid with what qualifies.
                                decimal qty = listMasterRate.Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));
                                // The trigger rows are updated last for this rule.
                                UpdateMasterSpecGive(listMasterRate, qty, masterRate, itemGive);
                            }
                            else
                            {
                                // Ordered by ascending sale_amt, so the largest line comes last
                                // and absorbs the rounding remainder in the loop below.
                                List<DataGridViewRow> listMasterRate = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id)

                                    .OrderBy(t => UtilityHandler.ToDecimal(t.Cells["sale_amt"].Value)).ToList();


                                // Total line amount over which the discount is spread. If it is
                                // zero, or a line has zero quantity, the promotion is skipped.
                                decimal totalMoney = listMasterRate.Sum(t => UtilityHandler.ToDecimal(t.Cells["sale_amt"].Value));
                                // Both checks come before the loop, which divides by totalMoney
                                // and by each row's item_qty.
                                if (totalMoney == 0 || listMasterRate.Any(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value) == 0))
                                    continue;
                                // preMoney collects the amounts already written back to earlier
                                // rows, so the last row can be set from what is left.
                                decimal preMoney = 0;
                                // Each trigger row loses a share of the total discount,
                                // give_amtqty × (masterRate / moreValue), in proportion to its
                                // sale_amt.
                                for (int i = 0; i < listMasterRate.Count; i++)
                                {
                                    // Example: rows of 30 and 70 with give_amtqty 10, masterRate 4
                                    // and moreValue 2 give a total discount of 20; the first row
                                    // becomes 30 − 30 / 100 × 20 = 24.
                                    decimal money =
                                        UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value)
                                        -
                                        UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value)
                                        /
                                        totalMoney *
                                        itemGive.give_amtqty
                                        *
                                        (masterRate / itemGive.moreValue);

                                    // The last row is set from the remainder, not its own share,
                                    // so the rows add up to totalMoney minus the discount exactly.
                                    // In the example, if the first row ends at 24 with no
                                    // rounding, the last becomes 100 − 24 − 20 = 56.
                                    if (i == listMasterRate.Count - 1)
                                        money = totalMoney - preMoney - itemGive.give_amtqty * (masterRate / itemGive.moreValue);

                                    // The new line amount is turned back into a unit price.
                                    decimal price = UtilityHandler.ToDecimal(money) / UtilityHandler.ToDecimal(listMasterRate[i].Cells["item_qty"].Value);
                                    // ChangePrice gets a unit price worked out from the target
                                    // line amount. The row is then tagged "B1" with the rule's
                                    // sheet_no, which also takes it out of the eligibility filter
                                    // for later rules.
                                    BizPrice.ChangePrice(dgvSaleDetail, listMasterRate[i].Index, price);
                                    //下单折价标记
                                    listMasterRate[i].Cells["SpecType"].Value = "B1";
                                    // sheet_no records which promotion repriced the row.
                                    listMasterRate[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    // Display text comes from BizCommon.GetSpectype for the same
                                    // "B1" code.
                                    listMasterRate[i].Cells["discount_info"].Value = BizCommon.GetSpectype("B1");

                                    // The amount read back after ChangePrice, plus round_amt, is
                                    // what is added, so any rounding applied by the repricing is
                                    // carried into the last row's remainder.
                                    preMoney += UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value) + UtilityHandler.ToDecimal(listMasterRate[i].Cells["round_amt"].Value);
                                }
                            }

                        }
                        //赠送同类别
                        else if (itemGive.clsbrand_flag == "1")
                        {
                            // Category rule: orderQty sums qualifying rows whose cls_no equals
                            // clsbrand_no, across all items in that category.
                            decimal orderQty = listItem

                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no)

                                    .Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));

                            // A category basket below one set of moreValue units is skipped.
                            if (orderQty < itemGive.moreValue)
                                continue;

                            // Gift quantity counts give_Itemid rows in unit type "A" that also
                            // belong to the rule's category, so a gift item from another category
                            // adds nothing here.
                            decimal giveoutQty = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                        ((bi_item)t.Cells["bi_item"].Value).unit_type == "A" &&
                                        ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no)

                                    .Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));

                            // Same set count as the item rule, based on the category total.
                            int cntTimes = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveoutQty) / itemGive.moreValue));

                            // Leftover category units after the complete sets.
                            int cntQty = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveoutQty) % itemGive.moreValue));

                            // One give_amtqty per complete category set.
                            decimal giveQty = cntTimes * itemGive.give_amtqty;//累计赠加的数量（当cntTimes为本次缺少数量，而为下单量大于给予数量时需要加上）

                            // Same special case and shortfall formula as the item rule, applied to
                            // category totals.
                            if (orderQty == giveoutQty && itemGive.moreValue == 1 && UtilityHandler.ToStringEx(itemGive.give_amtqty).IndexOf(".") != -1)
                            {
                                // Replaces the set-based count for an all-gift basket with
                                // moreValue 1.
                                giveQty = FrmCommon.GetGiveQty(orderQty); //赠送量
                            }
                            else if (cntTimes * itemGive.give_amtqty < giveoutQty) //缺送量
                                giveQty = giveQty + UtilityHandler.ToIntEx(Math.Floor((giveoutQty - cntTimes * itemGive.give_amtqty + cntQty) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                          

                            //计算比例(下单折价超过的数量)
                            decimal masterRate = UtilityHandler.ToIntEx(Math.Floor(orderQty / itemGive.moreValue)) * itemGive.moreValue;
                            //获取得是充足的数量

                            if (giveoutQty > 0)
                            {
                                // masterRate is recomputed from the category quantity minus
                                // giveQty; the rule is dropped when less than one set remains.
                                if (orderQty - giveQty >= itemGive.moreValue)//是否足够充足在赠送
                                    masterRate = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveQty) / itemGive.moreValue)) * itemGive.moreValue;//足够第次在赠送（充足的数量）
                                else
                                    continue;
                            }

                            // "B0" category rules use the two helpers; other give types spread a
                            // money discount.
                            if (itemGive.give_type == "B0")
                            {

                                // Category trigger rows ordered by ascending sale_price, not by
                                // flow_id as in the item rule.
                                List<DataGridViewRow> listMasterRate = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no)

                                    .OrderBy(t => UtilityHandler.ToDecimal(t.Cells["sale_price"].Value)).ToList();

                                //排除原始的赠送商品的数量
                                if (listMasterRate == null || listMasterRate.Count <= 0)
                                    continue;

                                // Gift rows are matched by give_Itemid and unit type "A" only,
                                // without the category test used for giveoutQty above.
                                List<DataGridViewRow> listGiveout = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                        ((bi_item)t.Cells["bi_item"].Value).unit_type == "A")

                                    .ToList();

                                // Target gift quantity for this category rule.
                                decimal hasGiveQty = giveQty;
                                // No gift rows means the rule is not applied.
                                if (listGiveout == null || listGiveout.Count <= 0)
                                    continue;

                                // Gift quantity currently on the grid.
                                decimal sumQty = listGiveout.Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));
                                //赠送数量还不够赠送
                                if (sumQty < hasGiveQty && sumQty < itemGive.give_amtqty)
                                    continue;

                                // Gift rows first, then category trigger rows, matching the item
                                // rule's order.
                                UpdateGiftSpecGive(listGiveout, sumQty, hasGiveQty, itemGive);


                                // Total quantity across all category trigger rows.
                                decimal qty = listMasterRate.Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));
                                // Trigger rows are updated with the category masterRate.
                                UpdateMasterSpecGive(listMasterRate, qty, masterRate, itemGive);
                            }
                            else
                            {

                                // Ordered by ascending sale_price, so the row with the highest
                                // unit price takes the remainder in the loop.
                                List<DataGridViewRow> listMasterRate = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no)

                                    .OrderBy(t => UtilityHandler.ToDecimal(t.Cells["sale_price"].Value)).ToList();


                                decimal totalMoney = listMasterRate.Sum(t => UtilityHandler.ToDecimal(t.Cells["sale_price"].Value));
                                // totalPreMoney, the sum of line amounts, is the base used for the
                                // proportional split in this branch.
                                decimal totalPreMoney= listMasterRate.Sum(t=>UtilityHandler.ToDecimal(t.Cells["sale_amt"].Value));
                                // Guards the divisions by totalPreMoney and by each row's
                                // item_qty.
                                if (totalPreMoney == 0 || listMasterRate.Any(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value) == 0))
                                    continue;
                                // Running total of amounts written back to rows so far.
                                decimal preMoney = 0;
                                // Each category row gives up a share of give_amtqty × (masterRate
                                // / moreValue) in proportion to its line amount.
                                for (int i = 0; i < listMasterRate.Count; i++)
                                {
                                    // Same proportional spread as the product rule.
                                    decimal money =
                                        UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value)
                                        -
                                        UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value)
                                        /
                                        totalPreMoney *
                                        itemGive.give_amtqty
                                        *
                                        (masterRate / itemGive.moreValue);
                                   

                                    // The last row takes whatever keeps the category total exactly
                                    // reduced by the discount.
                                    if (i == listMasterRate.Count - 1)
                                        money = totalPreMoney - preMoney - itemGive.give_amtqty * (masterRate / itemGive.moreValue);
                                    
                                    // The new line amount is turned back into a unit price for
                                    // ChangePrice.
                                    decimal price = UtilityHandler.ToDecimal(money) / UtilityHandler.ToDecimal(listMasterRate[i].Cells["item_qty"].Value);

                                    // Repricing happens before the row is marked, so the sale_amt
                                    // read below is the new amount.
                                    BizPrice.ChangePrice(dgvSaleDetail, listMasterRate[i].Index, price);
                                    // The "B1" tag removes this row from every later rule's
                                    // eligibility filter.
                                    listMasterRate[i].Cells["SpecType"].Value = "B1";
                                    // Links the row to the promotion sheet that changed it.
                                    listMasterRate[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    // Display text for the "B1" code.
                                    listMasterRate[i].Cells["discount_info"].Value = BizCommon.GetSpectype("B1");

                                    // Actual amount plus rounding feeds the last row's remainder.
                                    preMoney += UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value) + UtilityHandler.ToDecimal(listMasterRate[i].Cells["round_amt"].Value);
                                  
                                }
                            }

                        }
                        //赠送同品牌
                        else if (itemGive.clsbrand_flag == "2")
                        {
                            // Brand rule: orderQty sums qualifying rows whose brand_no equals
                            // clsbrand_no.
                            decimal orderQty = listItem

                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no)

                                    .Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));

                            // A brand basket below one set of moreValue units is skipped.
                            if (orderQty < itemGive.moreValue)
                                continue;

                            // Gift quantity counts give_Itemid rows in unit type "A" that are of
                            // the rule's brand.
                            decimal giveoutQty = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                        ((bi_item)t.Cells["bi_item"].Value).unit_type == "A" &&
                                        ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no)

                                    .Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));

                            // Complete brand sets after the gift quantity is taken out.
                            int cntTimes = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveoutQty) / itemGive.moreValue));

                            // Leftover brand units after those sets.
                            int cntQty = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveoutQty) % itemGive.moreValue));

                            // One give_amtqty per complete brand set.
                            decimal giveQty = cntTimes * itemGive.give_amtqty;//累计赠加的数量（当cntTimes为本次缺少数量，而为下单量大于给予数量时需要加上）

                            // Same special case and shortfall formula as the item and category
                            // rules.
                            if (orderQty == giveoutQty && itemGive.moreValue == 1 && UtilityHandler.ToStringEx(itemGive.give_amtqty).IndexOf(".") != -1)
                            {
                                // Set-based count replaced for an all-gift basket with moreValue
                                // 1.
                                giveQty = FrmCommon.GetGiveQty(orderQty); //赠送量
                            }
                            else if (cntTimes * itemGive.give_amtqty < giveoutQty) //缺送量
                                giveQty = giveQty + UtilityHandler.ToIntEx(Math.Floor((giveoutQty - cntTimes * itemGive.give_amtqty + cntQty) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));

                         

                            //计算比例(下单折价超过的数量)
                            decimal masterRate = UtilityHandler.ToIntEx(Math.Floor(orderQty / itemGive.moreValue)) * itemGive.moreValue;
                            //获取得是充足的数量

                            if (giveoutQty > 0)
                            {
                                // masterRate is recomputed from the brand quantity minus giveQty,
                                // or the rule is dropped when less than a set remains.
                                if (orderQty - giveQty >= itemGive.moreValue)//是否足够充足在赠送
                                    masterRate = UtilityHandler.ToIntEx(Math.Floor((orderQty - giveQty) / itemGive.moreValue)) * itemGive.moreValue;//足够第次在赠送（充足的数量）
                                else
                                    continue;
                            }

                            // "B0" brand rules go through the helpers; others take money off the
                            // rows.
                            if (itemGive.give_type == "B0")
                            {
                                // Brand trigger rows ordered by ascending sale_price.
                                List<DataGridViewRow> listMasterRate = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no)

                                    .OrderBy(t => UtilityHandler.ToDecimal(t.Cells["sale_price"].Value)).ToList();

                                //排除原始的赠送商品的数量
                                if (listMasterRate == null || listMasterRate.Count <= 0)
                                    continue;

                                // Gift rows are matched by give_Itemid and unit type "A", without
                                // the brand test.
                                List<DataGridViewRow> listGiveout = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid &&
                                        ((bi_item)t.Cells["bi_item"].Value).unit_type == "A")

                                    .ToList();

                                // Target gift quantity for this brand rule.
                                decimal hasGiveQty = giveQty;
                                if (listGiveout == null || listGiveout.Count< 0)
                                    continue;

                                // Gift quantity currently on the grid; with no gift rows this is
                                // 0, and the check below then skips the rule whenever hasGiveQty
                                // and give_amtqty are both positive.
                                decimal sumQty = listGiveout.Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));
                                //赠送数量还不够赠送
                                if (sumQty < hasGiveQty && sumQty < itemGive.give_amtqty)
                                    continue;

                                // Gift rows are updated before the brand trigger rows.
                                UpdateGiftSpecGive(listGiveout, sumQty, hasGiveQty, itemGive);


                                // Total brand trigger quantity passed to the helper.
                                decimal qty = listMasterRate.Sum(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value));
                                // Trigger rows are updated with the brand masterRate.
                                UpdateMasterSpecGive(listMasterRate, qty, masterRate, itemGive);
                            }
                            else
                            {
                                // Ascending sale_price order decides which brand row absorbs the
                                // remainder.
                                List<DataGridViewRow> listMasterRate = listItem
                                    .Where(
                                        t =>
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value)) &&
                                        ((string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["SpecType"].Value))) ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "AS" ||
                                         UtilityHandler.ToStringEx(t.Cells["SpecType"].Value) == "20") &&
                                        string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value)) &&
                                        ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no)

                                    .OrderBy(t => UtilityHandler.ToDecimal(t.Cells["sale_price"].Value)).ToList();


                                decimal totalMoney = listMasterRate.Sum(t => UtilityHandler.ToDecimal(t.Cells["sale_price"].Value));//原价累计额
                                // Sum of line amounts, the base for the proportional split.
                                decimal totalPreMoney= listMasterRate.Sum(t=>UtilityHandler.ToDecimal(t.Cells["sale_amt"].Value));
                                // Guards the divisions by totalPreMoney and by item_qty.
                                if (totalPreMoney == 0 || listMasterRate.Any(t => UtilityHandler.ToDecimal(t.Cells["item_qty"].Value) == 0))
                                    continue;
                                // Amounts already written back, used for the last row's remainder.
                                decimal preMoney = 0;
                                // Spreads give_amtqty × (masterRate / moreValue) across the brand
                                // rows by line amount.
                                for (int i = 0; i < listMasterRate.Count; i++)
                                {
                                    // Example: masterRate 6 and moreValue 3 take two lots of
                                    // give_amtqty off the brand total, each row losing its share
                                    // of that amount.
                                    decimal money =
                                        UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value)//小计
                                        -
                                        UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value)//小计
                                        /
                                        totalPreMoney *
                                        itemGive.give_amtqty//赠送量
                                        *
                                        (masterRate / itemGive.moreValue);//下单折价超过的数量

                                    // The last row is set so the brand rows sum to exactly
                                    // totalPreMoney minus the discount.
                                    if (i == listMasterRate.Count - 1)
                                        money = totalPreMoney - preMoney - itemGive.give_amtqty * (masterRate / itemGive.moreValue);

                                    // Unit price for the new line amount; item_qty is known to be
                                    // non-zero from the check above.
                                    decimal price = UtilityHandler.ToDecimal(money) / UtilityHandler.ToDecimal(listMasterRate[i].Cells["item_qty"].Value);
                                    // The grid row is repriced by its index in dgvSaleDetail.
                                    BizPrice.ChangePrice(dgvSaleDetail, listMasterRate[i].Index, price);
                                    // Tags the row so later rules no longer pick it up.
                                    listMasterRate[i].Cells["SpecType"].Value = "B1";
                                    // Records the promoting sheet on the row.
                                    listMasterRate[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    // Display text for the "B1" code.
                                    listMasterRate[i].Cells["discount_info"].Value = BizCommon.GetSpectype("B1");
                                    // Adds the repriced amount and rounding so the remainder on
                                    // the last row reflects what the grid actually holds.
                                    preMoney += UtilityHandler.ToDecimal(listMasterRate[i].Cells["sale_amt"].Value) + UtilityHandler.ToDecimal(listMasterRate[i].Cells["round_amt"].Value);

                                }
                            }
                        }
                    }
                    // Called once, after every rule has been applied.
                    dgvSaleDetail.Update();
                    // StatisTotal(true) runs only on the success path, after all repricing.
                    StatisTotal(true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the method returns normally and the caller
                // is not told that the promotions stopped partway.
                Log.WriteLog(typeof(FrmMain2), ex.Message);
            }

        }
        #endregion

    }

}
