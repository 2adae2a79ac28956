// The members of the weighing edition's FrmMain2 that its other parts call and no 055 file holds:
// its statics (the retail FrmMain2 keeps them in 064 FrmMain2.StaticFields.cs, with a lockTime this edition
// declares in FrmMain2.cs) and the even-give and add-price members of 064 FrmMain2.SpecGiveRows.cs (whose
// UpdatePayList this edition holds in FrmMain2.PayList.cs), and GetUserItemInfoToSave/CopyDgvData of
// 064 FrmMain2.GridRowData.cs on this edition's grid columns (FrmMain2.Design.cs InitDataGridStyle).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// Static, so the user list is shared by every instance of this form rather than held per
        /// screen.
        /// </summary>
        public static List<UserItem> listUserItem = new List<UserItem>();

        public static object objAddItem = new object();

        private static object lockPay = new object();

        public static object obShowAd = new object();

        #region 创建销售的明细记录信息
        /// <summary>
        /// The sale's lines as UserItems (before a hold, a reprice or a promotion run), from the
        /// grid rows that hold an item (064 FrmMain2.GridRowData's, on this edition's grid columns); the
        /// result is also copied into listUserItem.
        /// </summary>
        private List<UserItem> GetUserItemInfoToSave()
        {
            tmpUserItem = new List<UserItem>();
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                DataGridViewRow dr = dgvSaleDetail.Rows[i];
                bi_item itemInfo = (bi_item)dr.Cells[cs_bi_item].Value;
                if (itemInfo == null)
                    continue;
                UserItem item = new UserItem(UserItem.Style.no, itemInfo);
                item.EditPrice = dr.Cells["EditPrice"].Value == null ? 0 : UtilityHandler.ToDecimal(dr.Cells["EditPrice"].Value);
                item.item_qty = UtilityHandler.ToDecimal(dr.Cells[cs_item_qty].Value);
                item.sale_amt = UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(dr.Cells[cs_sale_amt].Value, 2));
                item.sale_prc = UtilityHandler.ToDecimal(dr.Cells[cs_sale_price].Value);
                item.unit_type = UtilityHandler.ToStringEx(dr.Cells[cs_unit_type].Value);
                item.org_prc = UtilityHandler.ToDecimal(dr.Cells[cs_org_price].Value);
                item.Order = UtilityHandler.ToIntEx(dr.Cells[cs_flow_id].Value);
                item.SpecType = UtilityHandler.ToStringEx(dr.Cells[cs_spec_type].Value);
                item.SpecSheet = UtilityHandler.ToStringEx(dr.Cells["SpecSheet"].Value);
                item.SaleMan = UtilityHandler.ToStringEx(dr.Cells[cs_sale_man].Value);
                item.SaleManName = UtilityHandler.ToStringEx(dr.Cells["sale_manname"].Value);
                item.round_amt = UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(dr.Cells[cs_round_amt].Value, 2));
                item.Barcode = UtilityHandler.ToStringEx(dr.Cells[cs_barcode].Value);
                item.item_name = UtilityHandler.ToStringEx(dr.Cells[cs_item_name].Value);
                item.item_unit = UtilityHandler.ToStringEx(dr.Cells[cs_item_unit].Value);
                item.discount_info = UtilityHandler.ToStringEx(dr.Cells["discount_info"].Value);
                item.item_size = UtilityHandler.ToStringEx(dr.Cells["item_size"].Value);
                // The edited-amount flag travels as the "[金额修改]" mark of shopAttributeEx.
                item.IsChangeTotalPrice = UtilityHandler.ToStringEx(dr.Cells["shopAttributeEx"].Value).Contains("[金额修改]");
                item.IsScanAmt = UtilityHandler.ToIntEx(dr.Cells[cs_IsScanAmt].Value) == 1;
                item.is_integral = itemInfo.is_integral;
                tmpUserItem.Add(item);
            }
            listUserItem = tmpUserItem.ToList();
            return tmpUserItem;
        }
        #endregion

        /// <summary>
        /// Writes a line into grid row row: from a saved line (item) or from another grid row (dr),
        /// with the item itemInfo (064 FrmMain2.GridRowData's, on this edition's grid columns).
        /// </summary>
        private void CopyDgvData(int row, DataGridViewRow dr, bi_item itemInfo, UserItem item = null, string powerId = "")
        {
            DataGridViewCellCollection cells = dgvSaleDetail.Rows[row].Cells;
            if (item != null)
            {
                cells[cs_flow_id].Value = item.Order;
                cells[cs_org_price].Value = Utils.ToStringAmtN(item.org_prc, setupSet.setupOpSet.IsAmtAddComma);
                cells[cs_barcode].Value = item.Barcode;
                cells[cs_item_name].Value = item.item_name;
                cells[cs_item_qty].Value = item.item_qty;
                cells[cs_sale_man].Value = item.SaleMan;
                cells["sale_manname"].Value = item.SaleManName;
                cells[cs_item_unit].Value = item.item_unit;
                cells["item_size"].Value = item.itemInfo.item_size;
                cells[cs_sale_price].Value = Utils.ToStringAmtN(item.sale_prc, setupSet.setupOpSet.IsAmtAddComma);
                cells[cs_sale_amt].Value = Utils.ToStringAmtN(UtilityHandler.ToDecimal(item.sale_amt.ToString("F2")), setupSet.setupOpSet.IsAmtAddComma);
                cells["discount_info"].Value = item.discount_info;
                cells[cs_spec_type].Value = item.SpecType;
                cells["SpecSheet"].Value = item.SpecSheet;
                cells[cs_round_amt].Value = UtilityHandler.ToStringAmtEx(item.round_amt, 2);
                cells[cs_bi_item].Value = itemInfo;
                cells[cs_unit_type].Value = item.unit_type;
                cells["shopAttributeEx"].Value = item.IsChangeTotalPrice ? "[金额修改]" : "";
                cells[cs_IsScanAmt].Value = item.IsScanAmt;
                cells[cs_memo].Value = strReMark;
            }
            else
            {
                cells[cs_flow_id].Value = row + 1;
                cells[cs_org_price].Value = Utils.ToStringAmtN(dr.Cells[cs_org_price].Value, setupSet.setupOpSet.IsAmtAddComma);
                cells[cs_barcode].Value = dr.Cells[cs_barcode].Value;
                cells[cs_item_name].Value = dr.Cells[cs_item_name].Value;
                cells[cs_item_qty].Value = dr.Cells[cs_item_qty].Value;
                cells[cs_sale_man].Value = dr.Cells[cs_sale_man].Value;
                cells["sale_manname"].Value = dr.Cells["sale_manname"].Value;
                cells[cs_item_unit].Value = dr.Cells[cs_item_unit].Value;
                cells["item_size"].Value = dr.Cells["item_size"].Value;
                cells[cs_sale_price].Value = Utils.ToStringAmtN(dr.Cells[cs_sale_price].Value, setupSet.setupOpSet.IsAmtAddComma);
                cells[cs_sale_amt].Value = Utils.ToStringAmtN(dr.Cells[cs_sale_amt].Value, setupSet.setupOpSet.IsAmtAddComma);
                cells["discount_info"].Value = dr.Cells["discount_info"].Value;
                cells[cs_spec_type].Value = dr.Cells[cs_spec_type].Value;
                cells["SpecSheet"].Value = dr.Cells["SpecSheet"].Value;
                cells[cs_round_amt].Value = UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(dr.Cells[cs_round_amt].Value, 2));
                cells[cs_memo].Value = dr.Cells[cs_memo].Value;
                cells[cs_bi_item].Value = dr.Cells[cs_bi_item].Value;
                cells[cs_unit_type].Value = dr.Cells[cs_unit_type].Value;
                cells["shopAttributeEx"].Value = dr.Cells["shopAttributeEx"].Value;
            }
            // The bar code column shows the small unit's code for unit A, the big one's for B.
            if (itemInfo.unit_type == "A")
                cells["codeNew"].Value = itemInfo.item_barcode;
            else if (itemInfo.unit_type == "B")
                cells["codeNew"].Value = itemInfo.big_barcode;
            cells[cs_item_memo].Value = itemInfo.item_memo;
            cells[cs_isEighteen].Value = itemInfo.isEighteen;
        }

        //获取满赠列表
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            try
            {
                decimal baseQty;
                string spcType;

                foreach (EvenGive eg in mGiveList)
                {

                    if (eg.gList != null && eg.gList.Count > 0)
                    {


                        foreach (pos_specresult_give give in eg.gList)
                        {
                            // Only plain sale lines count toward this gift: not already a master
                            // or gift line, SpecType empty, "AS" or "20", and the item's unit_type
                            // "A". Quantities from several lines of the same item are added
                            // together.
                            baseQty = listItem.Where(t =>
                                string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) || (Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" || Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20")) &&
                                string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                ((bi_item)t.Cells["bi_item"].Value).item_id == give.gGive_Itemid && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A").Sum(t => Utils.ToDecimal(t.Cells["item_qty"].Value));
                            // The scanned quantity must be at least one and reach the gift's
                            // threshold. The first candidate in gList that qualifies wins and the
                            // rest are ignored, so the order of gList sets the priority.
                            if (baseQty >= 1 && baseQty >= give.gGive_amtqty)
                            {
                                // Skipped when the gift is the same item as the purchase and the
                                // bought quantity divides exactly by moreValue; the loop then goes
                                // on to the next candidate. A moreValue of zero makes the
                                // remainder throw, and the catch below ends the whole pass.
                                if (eg.item_id == give.gGive_Itemid && baseQty % eg.moreValue == 0)
                                    continue;
                                spcType = Utils.ToStringEx(give.gGive_type, false);
                                eg.give_Itemid = Utils.ToIntEx(give.gGive_Itemid);
                                eg.addAmt = Utils.ToDecimal(give.gAddAmt);
                                eg.give_type = "B" + spcType;
                                eg.give_amtqty = Utils.ToDecimal(give.gGive_amtqty);
                                break;
                            }

                        }
                        // No candidate qualified, so a default is still set: the first type "1"
                        // entry if there is one, else the first entry. give_type is always "B"
                        // followed by the candidate's type.
                        if (string.IsNullOrEmpty(eg.give_type))
                        {
                            //因为给出来的时候是默认倒序的，我们取出第一个
                            pos_specresult_give g = eg.gList.Where(t => t.gGive_type == "1").FirstOrDefault();
                            if (g != null && !string.IsNullOrEmpty(g.gGive_type))
                            {
                                string type = Utils.ToStringEx(g.gGive_type, false);
                                eg.give_Itemid = Utils.ToIntEx(g.gGive_Itemid);
                                eg.addAmt = Utils.ToDecimal(g.gAddAmt);
                                eg.give_type = "B" + type;
                                eg.give_amtqty = Utils.ToDecimal(g.gGive_amtqty);
                            }
                            else
                            {
                                string type = Utils.ToStringEx(eg.gList[0].gGive_type, false);
                                eg.give_Itemid = Utils.ToIntEx(eg.gList[0].gGive_Itemid);
                                eg.addAmt = Utils.ToDecimal(eg.gList[0].gAddAmt);
                                eg.give_type = "B" + type;
                                eg.give_amtqty = Utils.ToDecimal(eg.gList[0].gGive_amtqty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the list comes back partly filled, so entries
                // handled before the failure keep their choices.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }

            // The same list is changed in place and returned.
            return mGiveList;
        }
        #region update sales list: Master part

        /// <summary>
        /// Marks purchased lines as master lines of the offer until bQty units are covered. Rows
        /// are taken in mItemList order; a row that crosses the bQty limit is split, with the part
        /// inside the limit kept on this row as "B0" and the rest copied to a new plain row.
        /// </summary>
        private void UpdateMasterSpecGive(List<DataGridViewRow> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {
                decimal itemQty = 0, totalqty = 0;
                foreach (DataGridViewRow dgv in mItemList)
                {
                    bi_item item = (bi_item)dgv.Cells["bi_item"].Value;
                    totalqty = totalqty + Utils.ToDecimal(dgv.Cells["item_qty"].Value);


                    var curQty = Utils.ToDecimal(dgv.Cells["item_qty"].Value);
                    // Split only when this row straddles the limit: units before it are below bQty
                    // and units with it go over. Example: bQty 5, 3 already taken, current row 4
                    // gives 2 here and 2 on the new row.
                    if ((itemQty + curQty > bQty) && (bQty - itemQty > 0) && (bQty - itemQty < curQty))
                    {
                        dgv.Cells["discount_info"].Value = string.Empty;
                        dgv.Cells["item_qty"].Value = BizCommon.FormatQty(bQty - itemQty);
                        dgv.Cells["sale_amt"].Value = BizCommon.FormatPrice((bQty - itemQty) * Utils.ToDecimal(dgv.Cells["sale_price"].Value));

                        dgv.Cells["SpecType"].Value = "B0";
                        dgv.Cells["SpecSheet"].Value = itemGive.sheet_no;
                        dgv.Cells["is_MasterGive"].Value = true;
                        dgv.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");

                        // flowId is one past the last used row, so flowId - 1 is where the copy
                        // lands; flowId is moved on afterward to keep the next copy from
                        // overwriting it.
                        var copyToIndex = flowId - 1;
                        CopyDgvData(copyToIndex, dgv, item, null, "");

                        // The copy starts with the master markings taken from dgv, so they are
                        // cleared to leave the remainder as an ordinary sale line.
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["is_MasterGive"].Value = false;
                        dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(curQty - (bQty - itemQty));
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice((curQty - (bQty - itemQty)) * Utils.ToDecimal(dgv.Cells["sale_price"].Value));

                        flowId++;
                        dgvSaleDetail.Update(); // 让界面看起来流畅，主要是为方便高速扫描枪扫码。
                        // itemQty counts the row's full quantity, including the part moved to the
                        // new row, so later rows in the list go over bQty and are no longer
                        // marked.
                        itemQty = itemQty + curQty;

                    }
                    else if (totalqty <= bQty)
                    {
                        dgv.Cells["SpecType"].Value = "B0";
                        dgv.Cells["SpecSheet"].Value = itemGive.sheet_no;
                        dgv.Cells["is_MasterGive"].Value = true;
                        dgv.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                        itemQty = itemQty + curQty;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMain2), e.Message);
            }
        }

        /// <summary>
        /// Reprices gift lines of give_Itemid across the whole grid so that together they cost
        /// addAmt per gift unit for Gqty units. The parameters gItemList[0] is used only as the
        /// copy source for a split.
        /// </summary>
        private void UpdateGiftSpecGive(List<DataGridViewRow> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {

                decimal itemQty = 0, totalqty = 0, totalAmt = 0;
                // The whole grid is scanned rather than gItemList, and only rows with no SpecType
                // yet are taken, so lines already tagged as master or gift are never repriced
                // twice.
                foreach (DataGridViewRow dgv in dgvSaleDetail.Rows)
                {
                    if (dgv != null)
                    {
                        bi_item item = (bi_item)dgv.Cells["bi_item"].Value;
                        if (item != null)
                        {

                            if (string.IsNullOrEmpty(Utils.ToStringEx(dgv.Cells["SpecType"].Value, false))
                                    && item.item_id == itemGive.give_Itemid && item.unit_type == "A")
                            {
                                // addAmt * Gqty / Gqty gives back addAmt, so the default gift
                                // price is addAmt rounded to two places; a Gqty of zero throws
                                // here and the catch below logs it.
                                decimal sale_price = Utils.ToDecimal((itemGive.addAmt * Gqty / Gqty).ToString("0.00"));
                                bi_item itemGift = (bi_item)dgv.Cells["bi_item"].Value;
                                totalqty = totalqty + Utils.ToDecimal(dgv.Cells["item_qty"].Value);

                                var curQty = Utils.ToDecimal(dgv.Cells["item_qty"].Value) + itemQty;
                                //本次次数少于剩余附赠数量
                                if (curQty > Gqty && Gqty - itemQty > 0)
                                {
                                    // Gift lines together must cost addAmt per gift unit times
                                    // Gqty; this split part takes whatever that total leaves after
                                    // the gift lines already priced (totalAmt), spread over the
                                    // units still owed. Example: addAmt 2, Gqty 3, totalAmt 2 for
                                    // one earlier unit gives (6 - 2) / 2 = 2 per unit.
                                    sale_price = (itemGive.addAmt * Gqty - totalAmt) / (Gqty - itemQty);
                                    var copyToIndex = flowId - 1;
                                    // The copy from gItemList[0] becomes the "[赠送]" gift part with
                                    // Gqty - itemQty units; the original row keeps the units
                                    // beyond Gqty at its own price.
                                    CopyDgvData(copyToIndex, gItemList[0], itemGift, null, "");
                                    dgvSaleDetail.Rows[flowId - 1].Cells["is_Give"].Value = true;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sale_price);
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(sale_price * (Gqty - itemQty));
                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(Gqty - itemQty);
                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = "B0";
                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = "[赠送]" + itemGift.item_name;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                                    flowId++;


                                    dgv.Cells["SpecType"].Value = string.Empty;
                                    dgv.Cells["SpecSheet"].Value = string.Empty;
                                    dgv.Cells["item_name"].Value = itemGift.item_name;
                                    dgv.Cells["discount_info"].Value = string.Empty;
                                    dgv.Cells["item_qty"].Value = BizCommon.FormatQty(totalqty - Gqty);
                                    dgv.Cells["sale_amt"].Value = BizCommon.FormatPrice((totalqty - Gqty) * Utils.ToDecimal(dgv.Cells["sale_price"].Value));
                                    dgvSaleDetail.Update();
                                    itemQty = curQty;
                                    // itemQty has already been raised above, so this added amount
                                    // uses the new itemQty and not the split quantity priced on
                                    // the line above.
                                    totalAmt = totalAmt + sale_price * (Gqty - itemQty);
                                }
                                else if (totalqty <= Gqty)
                                {
                                    // On the row that brings the total exactly to Gqty the price
                                    // is set so the gift lines add up to addAmt * Gqty, taking up
                                    // any rounding left by earlier rows.
                                    if (totalqty == Gqty)
                                        sale_price = (itemGive.addAmt * Gqty - totalAmt) / Utils.ToDecimal(dgv.Cells["item_qty"].Value);
                                    dgv.Cells["is_Give"].Value = true;
                                    dgv.Cells["sale_price"].Value = BizCommon.FormatPrice(sale_price);
                                    dgv.Cells["sale_amt"].Value = BizCommon.FormatPrice(sale_price * Utils.ToDecimal(dgv.Cells["item_qty"].Value));
                                    dgv.Cells["item_qty"].Value = BizCommon.FormatQty(Utils.ToDecimal(dgv.Cells["item_qty"].Value));
                                    dgv.Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    dgv.Cells["SpecType"].Value = "B0";
                                    dgv.Cells["item_name"].Value = "[赠送]" + itemGift.item_name;
                                    dgv.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                                    itemQty = curQty;
                                    totalAmt = totalAmt + sale_price * Utils.ToDecimal(dgv.Cells["item_qty"].Value);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMain2), e.Message);
            }
        }


        #endregion

        #region AddMoneyPayForMoreAdd

        /// <summary>
        /// 获取加价购与促销金额
        /// </summary>
        /// <returns></returns>
        public List<BizSaleMoreAdd> GetResultPayList()
        {
            List<BizSaleMoreAdd> tempList = new List<BizSaleMoreAdd>();
            List<BizSaleMoreAdd> moreAddList = BizSalePriceInstance.Instance.SaleMoreAddList;
            if (moreAddList != null && moreAddList.Count > 0)
            {
                //循环所有加价购与促销
                foreach (var item in moreAddList)
                {
                    //销售列表加价购所占金额

                    BizSaleMoreAdd tempSaleMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, false, null, null);
                    //加价购与促销金额
                    if (tempSaleMoreAdd != null)
                    {
                        tempList.Add(tempSaleMoreAdd);
                    }
                }
            }
            return tempList;
        }

        #endregion
    }
}
