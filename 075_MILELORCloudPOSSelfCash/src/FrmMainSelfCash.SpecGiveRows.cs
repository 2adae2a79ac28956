/*
 * Turns the sale-detail grid dgvSaleDetail into UserItem objects and back, marks rows that take
 * part in a buy-and-get-gift promotion, and collects the combination offers that the current sale
 * qualifies for. GetUserItemInfoToSave reads each grid row into a UserItem, and CopyDgvData writes
 * a row from either a UserItem or another grid row. GetEvenGiveList picks one gift entry for each
 * promotion and fills its give fields, which UpdateGiftSpecGive then reads as give_Itemid and
 * addAmt. The two Update methods tag rows with SpecType "B0" and split a row in two when only part
 * of its quantity fits the promotion. A split writes to the grid row at index flowId - 1 and then
 * increments the shared flowId field, so that row must already exist.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : FrmBase
    {
        #region /*从dgv里赋值对象*/
        /// <summary>
        /// Builds one UserItem per grid row that holds a bi_item object and returns them in grid
        /// order. It also replaces listUserItem with a separate list holding the same entries, so
        /// both fields describe the grid as it was at this call.
        /// </summary>
        private List<UserItem> GetUserItemInfoToSave()
        {
            // tmpUserItem is a form field and is rebuilt from scratch, so anything left from an
            // earlier call is dropped.
            tmpUserItem = new List<UserItem>();
            // An empty grid produces an empty list, and listUserItem is still cleared below.
            if (dgvSaleDetail.Rows.Count > 0)
            {
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    // Rows whose bi_item cell is empty are skipped, so they produce no UserItem
                    // and leave no gap in the result.
                    var itemInfo = (bi_item)dgvSaleDetail.Rows[i].Cells["bi_item"].Value;
                    if (itemInfo != null)
                    {
                        var item = new UserItem(UserItem.Style.IsSale, itemInfo, null);
                        decimal qty = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["item_qty"].Value);
                        decimal price = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_price"].Value);
                        string unit_type = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["unit_type"].Value);
                        decimal totalmoney = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["sale_amt"].Value);
                        decimal org_price = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["org_price"].Value);
                        int Order = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["flow_id"].Value);
                        string tbCode = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["barcode"].Value);
                        string tbName = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_name"].Value);
                        // Colour, size and discount cells are read only in the IsJLHW trade,
                        // matching the trade check CopyDgvData uses when it writes those same
                        // cells back.
                        if (SysPara.Trade == PosTrade.IsJLHW)
                        {

                            string color_name = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_color"].Value);
                            string cm_name = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_cm"].Value);
                            int color_id = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["color_id"].Value);
                            int cm_id = Utils.ToIntEx(dgvSaleDetail.Rows[i].Cells["cm_id"].Value);
                            string discount = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["discount"].Value);
                            item.cmId = cm_id;
                            item.colorId = color_id;
                            item.colorName = color_name;
                            item.cmName = cm_name;
                            item.discount = discount;
                        } 
                        string tbunit = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_unit"].Value);
                        string demo = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["memo"].Value);
                        string spectype = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["SpecType"].Value);
                        string itemsize = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["item_size"].Value);
                        string specSheet = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["SpecSheet"].Value);
                        decimal round_amt = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["round_amt"].Value);
                        string saleman = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["sale_man"].Value);
                        string manName = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["sale_manname"].Value);
                        string discountInfo = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["discount_info"].Value);
                        // The flag is true when the attribute cell contains the marker text that
                        // CopyDgvData writes when IsChangeTotalPrice is set, so the flag survives
                        // a grid round trip.
                        bool IsMoneyChange = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["shopAttributeEx"].Value).Contains("[金额修改]");
                        // powerId falls back to an empty string when the cell object is null.
                        string powerId = dgvSaleDetail.Rows[i].Cells["power_id"] == null ? "" : Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["power_id"].Value);
                        decimal fPrice = 0;
                        // EditPrice stays 0 when the cell value is null, and it is otherwise
                        // converted as stored.
                        if (dgvSaleDetail.Rows[i].Cells["EditPrice"].Value != null)
                            fPrice = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["EditPrice"].Value);
                        item.EditPrice = fPrice;
                        item.item_qty = qty;
                        item.sale_amt = totalmoney;
                        item.sale_prc = price;
                        item.unit_type = unit_type;
                        item.org_prc = org_price;
                        item.Order = Order;
                        item.SpecType = spectype;
                        item.SpecSheet = specSheet;
                        item.SaleMan = saleman;
                        item.SaleManName = manName;
                        item.round_amt = round_amt;
                        item.Barcode = tbCode;
                        item.item_name = tbName;
                        item.item_unit = tbunit;
                        item.discount_info = discountInfo;
                        item.item_size = itemsize;
                        item.IsChangeTotalPrice = IsMoneyChange;

                        item.power_id = powerId;
                        item.item_demo = demo;
                        // scanWeight is true when the scanshop cell holds true (or "1"), and it is
                        // set only for the IsSelf and Bjwt trades.
                        if (SysPara.Trade == PosTrade.IsSelf || SysPara.Trade == PosTrade.Bjwt)
                            item.scanWeight = Utils.ToBoolEx(dgvSaleDetail.Rows[i].Cells["scanshop"].Value);
                        tmpUserItem.Add(item);
                    }
                }
            }
            // listUserItem is replaced with a new list built from an array copy of tmpUserItem, so
            // adding to or removing from one list afterwards does not change the other.
            listUserItem.Clear();
            var array = new UserItem[tmpUserItem.Count];
            tmpUserItem.CopyTo(array);
            listUserItem = array.ToList();
            // The returned list is the tmpUserItem field itself, so a caller that changes the
            // returned list also changes that field.
            return tmpUserItem;
        }
        #endregion
        #region /*赋值列表*/
        /// <summary>
        /// Fills grid row `row` either from a UserItem, when item is given, or from the cells of
        /// source row dr. itemInfo must be non-null because both branches read from it. Neither
        /// branch touches is_Give or is_MasterGive, so callers set those cells afterwards.
        /// </summary>
        private void CopyDgvData(int row, DataGridViewRow dr, bi_item itemInfo, UserItem item = null, string powerId = "")
        {
            if (item != null)
            {
                // In this branch flow_id comes from the item's Order. The dr branch instead
                // numbers the row as row + 1.
                dgvSaleDetail.Rows[row].Cells["flow_id"].Value = item.Order;
                dgvSaleDetail.Rows[row].Cells["org_price"].Value = item.org_prc;
                dgvSaleDetail.Rows[row].Cells["barcode"].Value = item.Barcode;
                dgvSaleDetail.Rows[row].Cells["item_name"].Value = item.item_name;
                dgvSaleDetail.Rows[row].Cells["item_qty"].Value = item.item_qty;
                dgvSaleDetail.Rows[row].Cells["sale_man"].Value = item.SaleMan;
                dgvSaleDetail.Rows[row].Cells["sale_manname"].Value = item.SaleManName;
                dgvSaleDetail.Rows[row].Cells["item_unit"].Value = item.item_unit;
                // item_size is taken from the item's own itemInfo object rather than from the
                // UserItem's item_size value.
                dgvSaleDetail.Rows[row].Cells["item_size"].Value = item.itemInfo.item_size;
                if (SysPara.Trade == PosTrade.IsJLHW)
                    dgvSaleDetail.Rows[row].Cells["discount"].Value = item.discount;
                dgvSaleDetail.Rows[row].Cells["sale_price"].Value = item.sale_prc;
                dgvSaleDetail.Rows[row].Cells["sale_amt"].Value = item.sale_amt;
                dgvSaleDetail.Rows[row].Cells["discount_info"].Value = item.discount_info;
                dgvSaleDetail.Rows[row].Cells["SpecType"].Value = item.SpecType;
                dgvSaleDetail.Rows[row].Cells["SpecSheet"].Value = item.SpecSheet;
                dgvSaleDetail.Rows[row].Cells["round_amt"].Value = item.round_amt;
                dgvSaleDetail.Rows[row].Cells["memo"].Value = item.item_demo;
                dgvSaleDetail.Rows[row].Cells["bi_item"].Value = itemInfo;
                dgvSaleDetail.Rows[row].Cells["unit_type"].Value = item.unit_type;
                // The attribute cell receives the marker text only when IsChangeTotalPrice is
                // true, which is what GetUserItemInfoToSave checks with Contains.
                dgvSaleDetail.Rows[row].Cells["shopAttributeEx"].Value = item.IsChangeTotalPrice ? "[金额修改]" : string.Empty;
                dgvSaleDetail.Rows[row].Cells["power_id"].Value = powerId;
                if (SysPara.Trade == PosTrade.IsJLHW)
                {
                    dgvSaleDetail.Rows[row].Cells["item_color"].Value = item.colorName;
                    dgvSaleDetail.Rows[row].Cells["item_cm"].Value = item.cmName;
                    dgvSaleDetail.Rows[row].Cells["color_id"].Value = item.colorId;
                    dgvSaleDetail.Rows[row].Cells["cm_id"].Value = item.cmId;
                    // clsName comes from the itemInfo parameter in both branches, not from the
                    // item or from dr.
                    dgvSaleDetail.Rows[row].Cells["clsName"].Value = itemInfo.clsName;
                }
                dgvSaleDetail.Rows[row].Cells["scanshop"].Value = item.scanWeight;
                // subno and codeNew are written to row flowId - 1, not to `row`. Both callers here
                // pass row = flowId - 1, so for them it is the same row.
                dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                // The barcode chosen follows the unit type: "A" takes item_barcode and "B" takes
                // big_barcode. Any other unit type leaves codeNew as it was.
                if (itemInfo.unit_type == "A")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                else if (itemInfo.unit_type == "B")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                dgvSaleDetail.Rows[row].Cells["isEighteen"].Value = itemInfo.isEighteen;
            }
            else
            {
                // In this branch the row number is derived from the index: a copy into row 4 gets
                // flow_id 5.
                dgvSaleDetail.Rows[row].Cells["flow_id"].Value = row + 1;
                dgvSaleDetail.Rows[row].Cells["org_price"].Value = dr.Cells["org_price"].Value;
                dgvSaleDetail.Rows[row].Cells["barcode"].Value = dr.Cells["barcode"].Value;
                dgvSaleDetail.Rows[row].Cells["item_name"].Value = dr.Cells["item_name"].Value;
                dgvSaleDetail.Rows[row].Cells["item_qty"].Value = dr.Cells["item_qty"].Value;
                dgvSaleDetail.Rows[row].Cells["sale_man"].Value = dr.Cells["sale_man"].Value;
                dgvSaleDetail.Rows[row].Cells["sale_manname"].Value = dr.Cells["sale_manname"].Value;
                dgvSaleDetail.Rows[row].Cells["item_unit"].Value = dr.Cells["item_unit"].Value;
                dgvSaleDetail.Rows[row].Cells["item_size"].Value = dr.Cells["item_size"].Value;
                if (SysPara.Trade == PosTrade.IsJLHW)
                    dgvSaleDetail.Rows[row].Cells["discount"].Value = dr.Cells["discount"].Value;
                dgvSaleDetail.Rows[row].Cells["sale_price"].Value = dr.Cells["sale_price"].Value;
                dgvSaleDetail.Rows[row].Cells["sale_amt"].Value = dr.Cells["sale_amt"].Value;
                dgvSaleDetail.Rows[row].Cells["discount_info"].Value = dr.Cells["discount_info"].Value;
                dgvSaleDetail.Rows[row].Cells["SpecType"].Value = dr.Cells["SpecType"].Value;
                dgvSaleDetail.Rows[row].Cells["SpecSheet"].Value = dr.Cells["SpecSheet"].Value;
                dgvSaleDetail.Rows[row].Cells["round_amt"].Value = dr.Cells["round_amt"].Value;
                dgvSaleDetail.Rows[row].Cells["memo"].Value = dr.Cells["memo"].Value;
                // The bi_item cell is copied from dr, while clsName, subno, codeNew and isEighteen
                // below come from the itemInfo argument.
                dgvSaleDetail.Rows[row].Cells["bi_item"].Value = dr.Cells["bi_item"].Value;
                dgvSaleDetail.Rows[row].Cells["unit_type"].Value = dr.Cells["unit_type"].Value;
                // The attribute cell is copied as it stands, so the money-changed marker carries
                // over to the new row.
                dgvSaleDetail.Rows[row].Cells["shopAttributeEx"].Value = dr.Cells["shopAttributeEx"].Value;
                dgvSaleDetail.Rows[row].Cells["power_id"].Value = dr.Cells["power_id"].Value;
                if (SysPara.Trade == PosTrade.IsJLHW)
                {
                    dgvSaleDetail.Rows[row].Cells["item_color"].Value = dr.Cells["item_color"].Value;
                    dgvSaleDetail.Rows[row].Cells["item_cm"].Value = dr.Cells["item_cm"].Value;
                    dgvSaleDetail.Rows[row].Cells["color_id"].Value = dr.Cells["color_id"].Value;
                    dgvSaleDetail.Rows[row].Cells["cm_id"].Value = dr.Cells["cm_id"].Value;
                    dgvSaleDetail.Rows[row].Cells["clsName"].Value = itemInfo.clsName;

                }
                dgvSaleDetail.Rows[row].Cells["scanshop"].Value = dr.Cells["scanshop"].Value;
                dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                if (itemInfo.unit_type == "A")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                else if (itemInfo.unit_type == "B")
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                dgvSaleDetail.Rows[row].Cells["isEighteen"].Value = itemInfo.isEighteen;
            }
        }
        #endregion
        #region/*促销赠送*/
        /// <summary>
        /// For each promotion with gift entries, picks one entry and copies its item id, extra
        /// amount, quantity and type into the promotion, with the type prefixed by "B". Entries are
        /// changed in place, and the same list object is returned.
        /// </summary>
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            try
            {
                foreach (var t in mGiveList)
                {
                    // Promotions whose gift list is null or empty are left unchanged.
                    if (t.gList != null)
                    {
                        if (t.gList.Count > 0)
                        {
                            foreach (pos_specresult_give give in t.gList)
                            {
                                // Counts the base-unit ("A") quantity of the gift item already in
                                // listItem. Only rows that are not yet a master or gift row and
                                // whose SpecType is empty, "AS" or "20" are counted.
                                decimal totalMqty = listItem.Where(t1 => string.IsNullOrEmpty(Utils.ToStringEx(t1.Cells["is_MasterGive"].Value))
                                    && (string.IsNullOrEmpty(Utils.ToStringEx(t1.Cells["SpecType"].Value))
                                    || Utils.ToStringEx(t1.Cells["SpecType"].Value) == "AS"
                                    || Utils.ToStringEx(t1.Cells["SpecType"].Value) == "20")
                                    && (string.IsNullOrEmpty(Utils.ToStringEx(t1.Cells["is_Give"].Value))
                                    && ((bi_item)t1.Cells["bi_item"].Value).item_id == give.gGive_Itemid) 
                                    && ((bi_item)t1.Cells["bi_item"].Value).unit_type == "A").Sum(t1 => Utils.ToDecimal(t1.Cells["item_qty"].Value));
                                // The first gift entry whose required quantity is already covered
                                // is chosen, and the quantity must be at least 1 in every case.
                                if (totalMqty >= 1 && totalMqty >= give.gGive_amtqty)
                                {
                                    // When the gift item is the promotion's own item, an entry is
                                    // skipped if the count is an exact multiple of moreValue. For
                                    // example, with moreValue 3 a count of 6 skips the entry and a
                                    // count of 7 takes it. A moreValue of zero makes the modulo
                                    // throw, which the catch below logs, and the remaining
                                    // promotions are not processed.
                                    if (t.item_id == give.gGive_Itemid)
                                        if (totalMqty % t.moreValue == 0)
                                        {
                                            continue;
                                        }
                                    string giveType = Utils.ToStringEx(give.gGive_type);
                                    // Only the first matching entry is applied because of the
                                    // break that follows.
                                    t.give_Itemid = Utils.ToIntEx(give.gGive_Itemid);
                                    t.addAmt = Utils.ToDecimal(give.gAddAmt);
                                    t.give_type = "B" + giveType;
                                    t.give_amtqty = Utils.ToDecimal(give.gGive_amtqty);
                                    break;
                                }
                            }
                            // The fallback runs when no entry matched, and also leaves untouched a
                            // promotion whose give_type was already set before this call.
                            if (string.IsNullOrEmpty(t.give_type))
                            {
                                // The fallback prefers the first entry whose gift type is "1".
                                var defaultGive = t.gList.Where(g => g.gGive_type == "1").FirstOrDefault();
                                if (defaultGive != null && !string.IsNullOrEmpty(defaultGive.gGive_type))
                                {
                                    string giveType = Utils.ToStringEx(defaultGive.gGive_type);
                                    t.give_Itemid = Utils.ToIntEx(defaultGive.gGive_Itemid);
                                    t.addAmt = Utils.ToDecimal(defaultGive.gAddAmt);
                                    t.give_type = "B" + giveType;
                                    t.give_amtqty = Utils.ToDecimal(defaultGive.gGive_amtqty);
                                }
                                else
                                {
                                    // With no type-"1" entry, the first gift entry is used
                                    // whatever its type.
                                    string giveType = Utils.ToStringEx(t.gList[0].gGive_type);
                                    t.give_Itemid = Utils.ToIntEx(t.gList[0].gGive_Itemid);
                                    t.addAmt = Utils.ToDecimal(t.gList[0].gAddAmt);
                                    t.give_type = "B" + giveType;
                                    t.give_amtqty = Utils.ToDecimal(t.gList[0].gGive_amtqty);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is only logged, and the list is returned with whatever promotions
                // were already updated.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            // The list returned is the argument itself, not a copy.
            return mGiveList;
        }
        /// <summary>
        /// Tags the purchased rows in mItemList with SpecType "B0", the promotion sheet and
        /// is_MasterGive, until bQty units are covered. A row that straddles bQty is split so that
        /// only the needed part is tagged. The totalMqty parameter is not read.
        /// </summary>
        private void UpdateMasterSpecGive(List<DataGridViewRow> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {
                decimal qty = 0;
                decimal total = 0;
                foreach (DataGridViewRow item in mItemList)
                {
                    var itemInfo = (bi_item)item.Cells["bi_item"].Value;
                    // total is the running quantity including this row, and qty is the quantity
                    // already handled before it.
                    total += Utils.ToDecimal(item.Cells["item_qty"].Value);
                    decimal totalQty2 = Utils.ToDecimal(item.Cells["item_qty"].Value);
                    // The split case applies when this row overshoots bQty and a positive part of
                    // it is still needed. For example, with bQty 5 and rows of 3 and 4, the first
                    // row is tagged whole, and the second becomes 2 tagged units plus a new row of
                    // 2.
                    if (qty + totalQty2 > bQty && bQty - qty > 0 && bQty - qty < totalQty2)
                    {
                        item.Cells["discount_info"].Value = string.Empty;
                        item.Cells["item_qty"].Value = BizCommon.FormatQty(bQty - qty);
                        item.Cells["sale_amt"].Value = BizCommon.FormatPrice((bQty - qty) * Utils.ToDecimal(item.Cells["sale_price"].Value));
                        item.Cells["SpecType"].Value = "B0";
                        item.Cells["SpecSheet"].Value = itemGive.sheet_no;
                        item.Cells["is_MasterGive"].Value = true;
                        item.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                        int row = flowId - 1;
                        // The copy is taken after the source row has been tagged, so the new row
                        // starts as a tagged duplicate, and the lines below clear its tags and
                        // give it the leftover quantity and amount.
                        CopyDgvData(row, item, itemInfo);
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["is_MasterGive"].Value = false;
                        dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(totalQty2 - (bQty - qty));
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice((totalQty2 - (bQty - qty)) * Utils.ToDecimal(item.Cells["sale_price"].Value));
                        // flowId moves on so that the next split writes to a later row.
                        flowId++;
                        dgvSaleDetail.Update();
                        qty += totalQty2;
                    }
                    else if (total <= bQty)
                    {
                        // The whole row is tagged when the running total still fits within bQty.
                        // Rows after the limit match neither branch and stay unchanged.
                        item.Cells["SpecType"].Value = "B0";
                        item.Cells["SpecSheet"].Value = itemGive.sheet_no;
                        item.Cells["is_MasterGive"].Value = true;
                        item.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                        qty += totalQty2;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex.Message);
            }
        }

        /// <summary>
        /// Tags grid rows of the chosen gift item as gifts (is_Give, "B0", "[赠送]" name prefix) for
        /// up to Gqty units and reprices them. The total charged for the gift is spread as
        /// itemGive.addAmt per unit, and a row that overshoots Gqty is split.
        /// </summary>
        private void UpdateGiftSpecGive(List<DataGridViewRow> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {
                decimal qty = 0;
                decimal total = 0;
                // gTotal holds the gift money already given to earlier rows, so the last tagged
                // portion can take whatever is left of addAmt * Gqty.
                decimal gTotal = 0;//分配的金额
                // Every grid row is scanned, not gItemList, which serves only as the source row
                // for a split.
                foreach (DataGridViewRow item in dgvSaleDetail.Rows)
                {
                    if (item != null)
                    {
                        var itemInfo = (bi_item)item.Cells["bi_item"].Value;
                        if (itemInfo != null)
                        {
                            // Only untagged base-unit ("A") rows of the gift item chosen by
                            // GetEvenGiveList are considered. Rows already set to "B0", including
                            // a row inserted by a split, are not matched again.
                            if (string.IsNullOrEmpty(Utils.ToStringEx(item.Cells["SpecType"].Value))
                                && itemInfo.item_id == itemGive.give_Itemid && itemInfo.unit_type == "A")
                            {
                                // The starting unit price is addAmt rounded to two decimals. A
                                // Gqty of zero makes this division throw, and the catch below logs
                                // it.
                                decimal price = Utils.ToDecimal(((itemGive.addAmt * Gqty) / Gqty).ToString("0.00"));
                                bi_item obj = (bi_item)item.Cells["bi_item"].Value;
                                total += Utils.ToDecimal(item.Cells["item_qty"].Value);
                                decimal totalQty2 = Utils.ToDecimal(item.Cells["item_qty"].Value) + qty;
                                // totalQty2 is the cumulative quantity including this row, so this
                                // branch handles the row that crosses Gqty.
                                if (totalQty2 > Gqty && Gqty - qty > 0)
                                {
                                    // The split part is priced at the gift money still unassigned
                                    // divided by the units still needed, so the tagged rows add up
                                    // to addAmt * Gqty.
                                    price = ((itemGive.addAmt * Gqty - gTotal) / (Gqty - qty));
                                    int row = flowId - 1;
                                    // gItemList must hold at least one row, because its first row
                                    // is the template for the new gift row.
                                    CopyDgvData(row, gItemList[0], obj);
                                    dgvSaleDetail.Rows[flowId - 1].Cells["is_Give"].Value = true;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(price);
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(price * (Gqty - qty));
                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(Gqty - qty);
                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = "B0";
                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = "[赠送]" + obj.item_name;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                                    flowId++;
                                    item.Cells["SpecType"].Value = string.Empty;
                                    item.Cells["SpecSheet"].Value = string.Empty;
                                    item.Cells["item_name"].Value = obj.item_name;
                                    item.Cells["discount_info"].Value = string.Empty;
                                    // The original row keeps the units beyond Gqty at its own sale
                                    // price, untagged.
                                    item.Cells["item_qty"].Value = BizCommon.FormatQty(total - Gqty);
                                    item.Cells["sale_amt"].Value = BizCommon.FormatPrice((total - Gqty) * Utils.ToDecimal(item.Cells["sale_price"].Value));
                                    dgvSaleDetail.Update();
                                    // After a split, qty exceeds Gqty, so neither branch matches
                                    // any later row.
                                    qty += totalQty2;
                                    gTotal += (price * (Gqty - qty));
                                }
                                else if (total <= Gqty)
                                {
                                    // The row that lands exactly on Gqty absorbs the rounding
                                    // remainder. For example, with addAmt 0.333, Gqty 3 and rows
                                    // of 1, the first two rows get 0.33 each (gTotal 0.66), and
                                    // the third gets (0.999 - 0.66) / 1 = 0.339 before
                                    // FormatPrice.
                                    if (total == Gqty)
                                        price = ((itemGive.addAmt * Gqty - gTotal) / (Utils.ToDecimal(item.Cells["item_qty"].Value)));
                                    item.Cells["is_Give"].Value = true;
                                    item.Cells["sale_price"].Value = BizCommon.FormatPrice(price);
                                    item.Cells["sale_amt"].Value = BizCommon.FormatPrice(price * Utils.ToDecimal(item.Cells["item_qty"].Value));
                                    item.Cells["item_qty"].Value = BizCommon.FormatQty(Utils.ToDecimal(item.Cells["item_qty"].Value));
                                    item.Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    item.Cells["SpecType"].Value = "B0";
                                    item.Cells["item_name"].Value = "[赠送]" + obj.item_name;
                                    item.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                                    // qty follows the cumulative quantity, so it stays equal to
                                    // total while rows are tagged whole.
                                    qty = totalQty2;
                                    gTotal += (price * Utils.ToDecimal(item.Cells["item_qty"].Value));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex.Message);
            }
        }
        #endregion
        #region 组合优惠以及续晚优惠
        /// <summary>
        /// Returns the offers from BizSalePriceInstance.Instance.SaleMoreAddList that
        /// GetEnoughMoreAdd reports as met by the current grid rows. The list is empty when that
        /// list is null or empty, or when no offer is met.
        /// </summary>
        public List<BizSaleMoreAdd> GetResultPayList()
        {
            List<BizSaleMoreAdd> saleSmallList = new List<BizSaleMoreAdd>();
            List<BizSaleMoreAdd> moreAddList = BizSalePriceInstance.Instance.SaleMoreAddList;
            if (moreAddList != null && moreAddList.Count > 0)
            {
                foreach (BizSaleMoreAdd itemAdd in moreAddList)
                {
                    // Each offer is checked against the full set of grid rows, and a null result
                    // means the offer does not apply and it is left out.
                    var saleMore = BizSalePriceInstance.Instance.GetEnoughMoreAdd(itemAdd, dgvSaleDetail.Rows, false, null, null);
                    if (saleMore != null)
                    {
                        saleSmallList.Add(saleMore);
                    }
                }
            }
            // The result keeps the order of SaleMoreAddList.
            return saleSmallList;
        }
        #endregion
    }
}
