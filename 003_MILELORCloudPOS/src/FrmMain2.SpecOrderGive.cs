/*
 * Applies the gift promotions for the member's VIP type to the current sale grid. SpecOrderGive
 * takes the grid rows that carry an item and fetches the promotions. For each promotion it sums
 * the eligible trigger quantity by item, class or brand, then works out how many units or how much
 * money to give. Type B0 hands gift and trigger rows to UpdateGiftSpecGive and
 * UpdateMasterSpecGive; any other type spreads a price cut over the trigger rows here. Rows change
 * in place and in promotion order, so a row marked B1 by one promotion is filtered out of later
 * ones. Totals are recomputed once at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Security;
using System.Net.Sockets;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Device.PrintDevice;
using ZXing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 3.禮贈品功能BEGIN
        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is on the dgvSaleDetail rows,
        /// the listItem field and the totals refreshed by StatisTotal.
        /// </summary>
        private void SpecOrderGive()
        {
            try
            {
                // listItem is a form field shared with the rest of the class; it is rebuilt on
                // every call, so it holds only rows present in the grid right now.
                listItem = new List<DataGridViewRow>();
                foreach (DataGridViewRow item in dgvSaleDetail.Rows)
                {
                    if (item == null) continue;
                    // Only rows whose bi_item cell holds a value are kept, so every later filter
                    // can cast that cell to bi_item; a cell holding another type makes this cast
                    // throw, which ends up in the catch below.
                    bi_item iteminfos = (bi_item)item.Cells["bi_item"].Value;
                    if (iteminfos != null)
                        listItem.Add(item);
                }
                GetUserItemInfoToSave();
                // When bResult is false nothing in the grid changes and StatisTotal is not called.
                SpecGiveResult ds_costlevel1 = BizPrice.GetPosSpecGive(this.vipData.viptype_no); //查詢贈送
                if (ds_costlevel1.bResult)
                {
                    // Promotions are applied strictly in this list's order, and each one reads the
                    // rows as the previous ones left them.
                    List<EvenGive> evengive = this.GetEvenGiveList(ds_costlevel1.EvevGiveList);
                    foreach (EvenGive itemGive in evengive)
                    {
                        // All three branches share one eligibility filter: is_MasterGive and
                        // is_Give empty, and spec_type empty, "AS" or "20". Flag "0" matches on
                        // item_id, "1" on cls_no, "2" on brand_no; a promotion with any other flag
                        // is ignored.
                        if (itemGive.clsbrand_flag == "0") //商品
                        {
                            //满足条件的销售件数
                            decimal Req_Num = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.item_id)).Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                            // Below the threshold nothing is given. A moreValue of zero is also
                            // skipped, since the divisions below need a nonzero threshold.
                            if (Req_Num < itemGive.moreValue || itemGive.moreValue == 0) { continue; }
                            //已贈送的數量
                            decimal Give_Num = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                && (String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.give_Itemid && ((bi_item)(t.Cells["bi_item"].Value)).unit_type == "A")
                                && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.item_id)).Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                            //計算滿幾件贈“比如100件,滿4件時，贈送1件”
                            int item1_qty = Math.Floor((Req_Num - Give_Num) / itemGive.moreValue).ToIntEx();
                            // Give_Num is nonzero only when give_Itemid equals the trigger item_id
                            // and that line's unit_type is "A", that is when the gift is the same
                            // product already sitting in the cart.
                            int remainder = Math.Floor((Req_Num - Give_Num) % itemGive.moreValue).ToIntEx();
                            // Example with a separate gift item: Req_Num 10, Give_Num 0, moreValue
                            // 4, give_amtqty 1 gives item1_qty 2, remainder 2 and Give_Qty 2.
                            decimal Give_Qty = item1_qty * itemGive.give_amtqty;
                            // Fractional case: every trigger unit is also a gift unit, the
                            // threshold is 1, and give_amtqty prints with a decimal point; the
                            // quantity then comes from FrmCommon.GetGiveQty instead of the
                            // formula.
                            if (Req_Num == Give_Num && itemGive.moreValue == 1 && (itemGive.give_amtqty.ToStringEx().IndexOf(".") != -1))
                            {
                                Give_Qty = FrmCommon.GetGiveQty(Req_Num);
                            }
                            else if (item1_qty * itemGive.give_amtqty < Give_Num)
                            {
                                // Gift units counted inside Req_Num are split into groups of
                                // moreValue paid plus give_amtqty free. Example: Req_Num 10,
                                // Give_Num 10, moreValue 4, give_amtqty 1 gives item1_qty 0, so
                                // Give_Qty = floor((10 - 0 + 0) / 5 * 1) = 2.
                                Give_Qty += Math.Floor((Give_Num - item1_qty * itemGive.give_amtqty + remainder)
                                    / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty).ToIntEx();
                            }
                            // amt is the trigger quantity that counts toward the promotion,
                            // rounded down to a multiple of moreValue: 10 units with moreValue 4
                            // gives amt 8.
                            decimal amt = Math.Floor(Req_Num / itemGive.moreValue).ToIntEx() * itemGive.moreValue;
                            if (Give_Num > 0)
                            {
                                // When gift units sit among the trigger units, the free ones are
                                // taken out first. Example: Req_Num 5, Give_Num 5, moreValue 4
                                // gives Give_Qty 1 and 4 paid units, so amt is 4. With fewer than
                                // moreValue paid units left, the promotion is skipped.
                                if (Req_Num - Give_Qty >= itemGive.moreValue)
                                    amt = Math.Floor((Req_Num - Give_Qty) / itemGive.moreValue).ToIntEx() * itemGive.moreValue;
                                else continue;
                            }
                            // B0 marks actual gift lines through the two Update methods; any other
                            // give_type turns give_amtqty into a money discount spread over the
                            // trigger rows.
                            if (itemGive.give_type == "B0")
                            {
                                //按條件降價贈送
                                List<DataGridViewRow> gift = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.item_id)).OrderBy(t => t.Cells["flow_id"].Value.ToDecimal()).ToList();
                                // Gift lines are matched only by give_Itemid and unit "A", not by
                                // the trigger rule, while the trigger rows in gift are ordered by
                                // flow_id.
                                List<DataGridViewRow> rows = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.give_Itemid && ((bi_item)(t.Cells["bi_item"].Value)).unit_type == "A")).ToList();
                                // With no trigger rows left after filtering, nothing is given for
                                // this promotion.
                                if (gift.Count() <= 0) continue;
                                // give_qtu is the quantity the promotion grants; give_qty below is
                                // what the cart actually holds of the gift item.
                                decimal give_qtu = Give_Qty;
                                // With no gift-item line in the cart, the promotion cannot give
                                // anything and is skipped.
                                if (rows.Count <= 0) continue;
                                decimal give_qty = rows.Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                                // Skips only when the cart holds less of the gift item than both
                                // the granted quantity and one give_amtqty; holding enough for
                                // either still lets it proceed.
                                if (give_qty < give_qtu && give_qty < itemGive.give_amtqty) continue;
                                // Gift rows are updated before the trigger rows, and both lists
                                // were filtered before either update ran.
                                this.UpdateGiftSpecGive(rows, give_qty, give_qtu, itemGive);
                                // The trigger quantity passed on is the sum over all gift rows,
                                // while amt is only the part that met the threshold.
                                decimal item_qty = gift.Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                                this.UpdateMasterSpecGive(gift, item_qty, amt, itemGive);
                            }
                            else
                            {
                                //採用后贈送
                                List<DataGridViewRow> gift = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.item_id)).OrderBy(t => t.Cells[cs_sale_amt].Value.ToDecimal()).ToList();
                                // If gift is empty the loop below does not run and nothing
                                // changes. Trigger amounts summing to zero skip the promotion; a
                                // line quantity of zero makes the division throw.
                                decimal allsale_amt = gift.Sum(t => t.Cells[cs_sale_amt].Value.ToDecimal());
                                if (allsale_amt == 0) continue;
                                // round_amt adds up the amounts the earlier rows actually ended
                                // with, so the last row can take up any rounding left over.
                                decimal round_amt = 0;
                                // The trigger rows were ordered by sale amount, so the last and
                                // largest row takes the correction.
                                for (int i = 0; i < gift.Count; i++)
                                {
                                    // Each row gives up its share of the total discount
                                    // give_amtqty * (amt / moreValue). Example: rows 60 and 40,
                                    // give_amtqty 10, amt 8, moreValue 4 gives a discount of 20,
                                    // so the first row becomes 60 - 60/100*20 = 48.
                                    decimal sale_amt = gift[i].Cells[cs_sale_amt].Value.ToDecimal()
                                        - gift[i].Cells[cs_sale_amt].Value.ToDecimal() / allsale_amt * itemGive.give_amtqty * (amt / itemGive.moreValue);
                                    if (i == gift.Count - 1)
                                    {
                                        // The last row gets the whole total minus what earlier
                                        // rows hold minus the discount: 100 - 48 - 20 = 32, so the
                                        // rows sum to exactly 80.
                                        sale_amt = allsale_amt - round_amt - itemGive.give_amtqty * (amt / itemGive.moreValue);
                                    }
                                    //調特價
                                    decimal salePrice_new = sale_amt / gift[i].Cells[cs_item_qty].Value.ToDecimal();
                                    // ChangePrice is given the grid and the row index, not the row
                                    // object; the new unit price is the row amount divided by its
                                    // quantity.
                                    BizPrice.ChangePrice(dgvSaleDetail, gift[i].Index, salePrice_new);
                                    // Marking B1 takes the row out of the eligibility filter, so
                                    // later promotions in this call skip it.
                                    gift[i].Cells[cs_spec_type].Value = "B1";
                                    // SpecSheet records which promotion sheet changed the price.
                                    gift[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    gift[i].Cells["discount_info"].Value = BizCommon.GetSpecType("B1");
                                    // The cells are read after ChangePrice, so the sum uses the
                                    // amount and round_amt as ChangePrice left them, not the
                                    // computed sale_amt.
                                    round_amt += gift[i].Cells[cs_sale_amt].Value.ToDecimal() + gift[i].Cells["round_amt"].Value.ToDecimal();
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "1") //类别
                        {
                            // Class promotion: the same rules as the item branch, but trigger rows
                            // are matched by cls_no against clsbrand_no.
                            decimal Req_Num = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                && ((bi_item)(t.Cells["bi_item"].Value)).cls_no == itemGive.clsbrand_no)).Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                            // A zero threshold is skipped before the divisions below can use it.
                            if (Req_Num < itemGive.moreValue || itemGive.moreValue == 0) { continue; }
                            // Gift units count here only when the gift item belongs to the
                            // promotion's class itself.
                            decimal Give_Num = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                && (String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                    && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.give_Itemid && ((bi_item)(t.Cells["bi_item"].Value)).unit_type == "A") && ((bi_item)(t.Cells["bi_item"].Value)).cls_no == itemGive.clsbrand_no)).Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());

                            //計算滿幾件贈“比如100件,滿4件時，贈送1件”
                            int item1_qty = Math.Floor((Req_Num - Give_Num) / itemGive.moreValue).ToIntEx();
                            // Same quantity math as the item branch; for example, 10 class units,
                            // moreValue 4 and give_amtqty 1 with no gift units inside give
                            // Give_Qty 2.
                            int remainder = Math.Floor((Req_Num - Give_Num) % itemGive.moreValue).ToIntEx();
                            decimal Give_Qty = item1_qty * itemGive.give_amtqty;
                            if (Req_Num == Give_Num && itemGive.moreValue == 1 && (itemGive.give_amtqty.ToStringEx().IndexOf(".") != -1))
                            {
                                Give_Qty = FrmCommon.GetGiveQty(Req_Num);
                            }
                            else if (item1_qty * itemGive.give_amtqty < Give_Num)
                            {
                                Give_Qty += Math.Floor((Give_Num - item1_qty * itemGive.give_amtqty + remainder)
                                    / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty).ToIntEx();
                            }
                            // amt is the counted class quantity in whole multiples of moreValue.
                            decimal amt = Math.Floor(Req_Num / itemGive.moreValue).ToIntEx() * itemGive.moreValue;
                            // Free units already among the class rows reduce the paid quantity,
                            // and the promotion is skipped when fewer than moreValue paid units
                            // remain.
                            if (Give_Num > 0)
                            {
                                if (Req_Num - Give_Qty >= itemGive.moreValue)
                                    amt = Math.Floor((Req_Num - Give_Qty) / itemGive.moreValue).ToIntEx() * itemGive.moreValue;
                                else continue;
                            }
                            // Unlike the item branch, trigger rows here are ordered by sale_price
                            // rather than flow_id.
                            if (itemGive.give_type == "B0")
                            {

                                //按條件降價贈送
                                List<DataGridViewRow> gift = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).cls_no == itemGive.clsbrand_no)).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                // Checked before the gift-item lines are gathered, so an empty
                                // class leaves rows unbuilt.
                                if (gift.Count() <= 0) continue;
                                List<DataGridViewRow> rows = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.give_Itemid && ((bi_item)(t.Cells["bi_item"].Value)).unit_type == "A")).ToList();
                                // The granted quantity is carried into UpdateGiftSpecGive next to
                                // the quantity actually in the cart.
                                decimal give_qtu = Give_Qty;
                                if (rows.Count <= 0) continue;
                                decimal give_qty = rows.Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                                // As in the item branch, proceeds if the cart holds at least the
                                // granted quantity or at least one give_amtqty.
                                if (give_qty < give_qtu && give_qty < itemGive.give_amtqty) continue;
                                // Gift rows first, then the class trigger rows with their total
                                // quantity and amt.
                                this.UpdateGiftSpecGive(rows, give_qty, give_qtu, itemGive);
                                decimal item_qty = gift.Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                                this.UpdateMasterSpecGive(gift, item_qty, amt, itemGive);
                            }
                            else
                            {
                                //採用后贈送
                                List<DataGridViewRow> gift = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).cls_no == itemGive.clsbrand_no)).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                // Rows here are ordered by unit sale_price, so the last row that
                                // absorbs rounding is the one with the highest unit price, not
                                // necessarily the highest amount.
                                decimal allsale_amt = gift.Sum(t => t.Cells[cs_sale_amt].Value.ToDecimal());
                                // Zero total amount skips the promotion; an empty class list also
                                // sums to zero and is skipped here.
                                if (allsale_amt == 0) continue;
                                decimal round_amt = 0;
                                for (int i = 0; i < gift.Count; i++)
                                {
                                    // Same proportional split as the item branch: each row loses
                                    // sale_amt / allsale_amt of give_amtqty * (amt / moreValue).
                                    decimal sale_amt = gift[i].Cells[cs_sale_amt].Value.ToDecimal()
                                        - gift[i].Cells[cs_sale_amt].Value.ToDecimal() / allsale_amt * itemGive.give_amtqty * (amt / itemGive.moreValue);
                                    if (i == gift.Count - 1)
                                    {
                                        // The last row takes the remainder so the class total
                                        // drops by exactly the discount; a row quantity of zero
                                        // makes the price division throw.
                                        sale_amt = allsale_amt - round_amt - itemGive.give_amtqty * (amt / itemGive.moreValue);
                                    }
                                    //調特價
                                    decimal salePrice_new = sale_amt / gift[i].Cells[cs_item_qty].Value.ToDecimal();
                                    // Reprices by grid index, then flags the row B1 so later
                                    // promotions do not pick it up again.
                                    BizPrice.ChangePrice(dgvSaleDetail, gift[i].Index, salePrice_new);
                                    gift[i].Cells[cs_spec_type].Value = "B1";
                                    gift[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    gift[i].Cells["discount_info"].Value = BizCommon.GetSpecType("B1");
                                    // Adds the post-change amount and round_amt cell, keeping the
                                    // last-row correction in line with what the grid really shows.
                                    round_amt += gift[i].Cells[cs_sale_amt].Value.ToDecimal() + gift[i].Cells["round_amt"].Value.ToDecimal();
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "2") //品牌
                        {
                            // Brand promotion: the same rules again, with trigger rows matched by
                            // brand_no against clsbrand_no.
                            decimal Req_Num = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                && ((bi_item)(t.Cells["bi_item"].Value)).brand_no == itemGive.clsbrand_no)).Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                            // Skips below the threshold or with a zero moreValue.
                            if (Req_Num < itemGive.moreValue || itemGive.moreValue == 0) { continue; }
                            // Gift units count only when the gift item belongs to the same brand.
                            decimal Give_Num = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                && (String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                    && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.give_Itemid && ((bi_item)(t.Cells["bi_item"].Value)).unit_type == "A")
                                    && ((bi_item)(t.Cells["bi_item"].Value)).brand_no == itemGive.clsbrand_no)).Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());

                            //計算滿幾件贈“比如100件,滿4件時，贈送1件”
                            int item1_qty = Math.Floor((Req_Num - Give_Num) / itemGive.moreValue).ToIntEx();
                            // Example: 9 brand units, moreValue 4, no gift units inside gives
                            // item1_qty 2 and remainder 1.
                            int remainder = Math.Floor((Req_Num - Give_Num) % itemGive.moreValue).ToIntEx();
                            decimal Give_Qty = item1_qty * itemGive.give_amtqty;
                            if (Req_Num == Give_Num && itemGive.moreValue == 1 && (itemGive.give_amtqty.ToStringEx().IndexOf(".") != -1))
                            {
                                Give_Qty = FrmCommon.GetGiveQty(Req_Num);
                            }
                            else if (item1_qty * itemGive.give_amtqty < Give_Num)
                            {
                                Give_Qty += Math.Floor((Give_Num - item1_qty * itemGive.give_amtqty + remainder)
                                    / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty).ToIntEx();
                            }
                            // With 9 units and moreValue 4, amt is 8; the ninth unit earns
                            // nothing.
                            decimal amt = Math.Floor(Req_Num / itemGive.moreValue).ToIntEx() * itemGive.moreValue;
                            // When free units are among the brand rows, amt is recomputed from the
                            // paid units only.
                            if (Give_Num > 0)
                            {
                                if (Req_Num - Give_Qty >= itemGive.moreValue)
                                    amt = Math.Floor((Req_Num - Give_Qty) / itemGive.moreValue).ToIntEx() * itemGive.moreValue;
                                else continue;
                            }
                            // B0 for brands: trigger rows by sale_price, gift lines by give_Itemid
                            // and unit "A".
                            if (itemGive.give_type == "B0")
                            {

                                //按條件降價贈送
                                List<DataGridViewRow> gift = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).brand_no == itemGive.clsbrand_no)).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                List<DataGridViewRow> rows = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).item_id == itemGive.give_Itemid && ((bi_item)(t.Cells["bi_item"].Value)).unit_type == "A")).ToList();
                                // Unlike the class branch, rows is already built when this
                                // emptiness check runs.
                                if (gift.Count() <= 0) continue;
                                decimal give_qtu = Give_Qty;
                                if (rows.Count <= 0) continue;
                                decimal give_qty = rows.Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                                // Skips only when the cart falls short of both the granted
                                // quantity and give_amtqty.
                                if (give_qty < give_qtu && give_qty < itemGive.give_amtqty) continue;
                                // Updates gift rows before the brand trigger rows, as in the other
                                // branches.
                                this.UpdateGiftSpecGive(rows, give_qty, give_qtu, itemGive);
                                decimal item_qty = gift.Sum(t => t.Cells[cs_item_qty].Value.ToDecimal());
                                this.UpdateMasterSpecGive(gift, item_qty, amt, itemGive);
                            }
                            else
                            {
                                //採用后贈送
                                List<DataGridViewRow> gift = listItem.Where(t => (String.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx()) && (String.IsNullOrEmpty(t.Cells[cs_spec_type].Value.ToStringEx()) || t.Cells[cs_spec_type].Value.ToStringEx() == "AS" || t.Cells[cs_spec_type].Value.ToStringEx() == "20")
                                    && String.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx()) && ((bi_item)(t.Cells["bi_item"].Value)).brand_no == itemGive.clsbrand_no)).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                // The brand total is the base for each row's share of the
                                // discount.
                                decimal allsale_amt = gift.Sum(t => t.Cells[cs_sale_amt].Value.ToDecimal());
                                // No amount means no share can be computed, so the promotion is
                                // skipped.
                                if (allsale_amt == 0) continue;
                                decimal round_amt = 0;
                                for (int i = 0; i < gift.Count; i++)
                                {
                                    // Example: brand rows 30 and 70 with a discount of 10 leave
                                    // the first row at 30 - 3 = 27.
                                    decimal sale_amt = gift[i].Cells[cs_sale_amt].Value.ToDecimal()
                                        - gift[i].Cells[cs_sale_amt].Value.ToDecimal() / allsale_amt * itemGive.give_amtqty * (amt / itemGive.moreValue);
                                    if (i == gift.Count - 1)
                                    {
                                        // The last row gets 100 - 27 - 10 = 63, so the brand total
                                        // ends exactly 10 lower.
                                        sale_amt = allsale_amt - round_amt - itemGive.give_amtqty * (amt / itemGive.moreValue);
                                    }
                                    //調特價
                                    decimal salePrice_new = sale_amt / gift[i].Cells[cs_item_qty].Value.ToDecimal();
                                    // The new unit price is the row amount divided by its
                                    // quantity, written through ChangePrice by grid index.
                                    BizPrice.ChangePrice(dgvSaleDetail, gift[i].Index, salePrice_new);
                                    // B1 keeps this row out of any promotion later in the list.
                                    gift[i].Cells[cs_spec_type].Value = "B1";
                                    gift[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    gift[i].Cells["discount_info"].Value = BizCommon.GetSpecType("B1");
                                    // round_amt follows the grid after ChangePrice, including the
                                    // row's round_amt cell.
                                    round_amt += gift[i].Cells[cs_sale_amt].Value.ToDecimal() + gift[i].Cells["round_amt"].Value.ToDecimal();
                                }
                            }
                        }

                    }
                    // The grid refresh and total recount run once after every promotion has been
                    // applied, and only when the lookup succeeded.
                    dgvSaleDetail.Update();
                    StatisTotal(true);
                }
            }
            catch(Exception ex) 
            {
                // The exception is only logged: rows changed before the failure stay changed, and
                // StatisTotal is not called for them.
                MILELOR.Utility.Log.Error(ex);
            }
        }
        #endregion
    }
}
