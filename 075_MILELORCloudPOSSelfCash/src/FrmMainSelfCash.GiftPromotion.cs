/*
 * Applies gift and money-off promotions to the rows of the sale grid. SpecOrderGive rebuilds the
 * shared listItem field from dgvSaleDetail, calls GetUserItemInfoToSave, then fetches rules for
 * the current vipType through BizPrice.GetPosSpecGive and converts them with GetEvenGiveList. Each
 * rule matches rows by item id (flag "0"), class cls_no ("1") or brand brand_no ("2") and checks
 * that the matched quantity reaches the buy threshold moreValue. Rules of give_type "B0" then hand
 * gift and paid rows to UpdateGiftSpecGive and UpdateMasterSpecGive; other rules spread a money
 * discount over the paid rows by rewriting their unit prices and tagging them "B1". When the fetch
 * succeeds, the grid is refreshed and StatisTotal recomputes the totals.
 */
#region namespace
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.DAL;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.IO.Ports;
using System.Collections.Concurrent;
using MILELOR.Cloud.POS.Pay;
#endregion
namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 自助收银机主窗体
    /// </summary>
    public partial class FrmMainSelfCash : FrmBase
    {
        /// <summary>
        /// 赠品促销
        /// </summary>
        private void SpecOrderGive()
        {
            // Any exception is only logged, so rows changed before the failure keep their new
            // prices and tags.
            try
            {
                // listItem is rebuilt on every call, so rows added or removed since the last run
                // are picked up, and rule queries never see stale rows.
                listItem = new List<DataGridViewRow>();
                // Rows are read in grid order. Each rule's queries then filter this snapshot
                // again, so cell changes made by an earlier rule are visible to the later ones.
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    // Null rows are skipped before any cell is read.
                    if (row != null)
                    {
                        // Rows whose bi_item cell holds no object are left out, so every later
                        // cast of that cell to bi_item inside the queries works on a real item.
                        bi_item item = (bi_item)row.Cells["bi_item"].Value;
                        if (item != null)
                            listItem.Add(row);
                    }
                }
                // Runs after the row snapshot is taken and before the rules are fetched or any row
                // is changed.
                GetUserItemInfoToSave();
                // The rule set depends on the vipType field. When bResult is false, nothing is
                // changed and totals are not recomputed.
                SpecGiveResult specRes = BizPrice.GetPosSpecGive(vipType);
                if (specRes.bResult)
                {
                    // Rules are applied in the order of this converted list. A row taken by one
                    // rule can drop out of the filters used by the next.
                    List<EvenGive> listEvenGive = GetEvenGiveList(specRes.EvevGiveList);
                    foreach (EvenGive itemGive in listEvenGive)
                    {
                        // Only the flags "0", "1" and "2" are handled; a rule with any other flag
                        // is passed over.
                        if (itemGive.clsbrand_flag == "0")//商品
                        {
                            //商品数量
                            decimal iMasterCount = listItem.Where
                                        (
                                            t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                           && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                           && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                           && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id
                                        ).Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                            // A row counts only if it is not marked is_MasterGive or is_Give and
                            // its SpecType is empty, "AS" or "20". Below the threshold the rule is
                            // skipped before any division by moreValue.
                            if (iMasterCount < itemGive.moreValue)
                            {
                                continue;//换下一条促销
                            }
                            #region 多件赠一计算单品赠品的赠送数量
                            //赠送数量赠品
                            decimal iGiveCount = listItem.Where
                                      (
                                          t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                         && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                         && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                         && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid
                                         && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                         && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id
                                      ).Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                            //Math.Floor返回不大于小数的最大整数
                            int ctimes = (int)Math.Floor((iMasterCount - iGiveCount) / itemGive.moreValue);//买满次数取整
                            // The leftover units after whole multiples, truncated to an integer.
                            // For example, 7 counted, 1 gift unit and a threshold of 3 give ctimes
                            // 2 and mod 0.
                            int mod = (int)Math.Floor((iMasterCount - iGiveCount) % itemGive.moreValue);//买满次数剩余数量
                            //满足条件的赠送数量  
                            decimal irealgiveCount = ctimes * itemGive.give_amtqty;
                            // Here iGiveCount only counts unit-type A rows whose item id is both
                            // give_Itemid and item_id, so it is non-zero only when the gift item
                            // is the item bought. This branch applies only when every counted unit
                            // is such a gift unit, the threshold is 1 and the gift amount's string
                            // form has a decimal point, e.g. 0.5.
                            if (iMasterCount == iGiveCount && itemGive.moreValue == 1 && (itemGive.give_amtqty.ToStringEx().IndexOf('.') != -1))
                            {
                                // The gift quantity comes from FrmCommon.GetGiveQty on the whole
                                // counted quantity instead of from ctimes.
                                irealgiveCount = FrmCommon.GetGiveQty(iMasterCount);//买1赠少量，按比例小数取整计算赠品数量
                            }
                            else if (ctimes * itemGive.give_amtqty < iGiveCount)//买满次数的赠送数量小于已有赠品数量
                            {
                                // Worked case: 6 counted, 4 gift units, threshold 1 and gift 1
                                // give ctimes 2 and mod 0, so 2 is raised by
                                // floor((4-2+0)/(1+1)*1) = 1 to 3.
                                irealgiveCount += (int)Math.Floor((iGiveCount - ctimes * itemGive.give_amtqty + mod) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty);//小于余数
                            }
                            //满足的最小整数倍 
                            decimal imgivenum = (int)Math.Floor((iMasterCount) / itemGive.moreValue) * itemGive.moreValue;
                            // When gift units are already present, the multiple is recomputed on
                            // the quantity minus the gift count. In the 6/4 case above, 6-3 = 3
                            // gives a multiple of 3. If fewer than one threshold remains, the rule
                            // is dropped.
                            if (iGiveCount > 0)
                            {
                                //如果少于order_num的话。过滤掉
                                if (iMasterCount - irealgiveCount >= itemGive.moreValue)
                                    imgivenum = (int)Math.Floor((iMasterCount - irealgiveCount) / itemGive.moreValue) * itemGive.moreValue;
                                else
                                {
                                    // This moves on to the next rule with no row changed for this
                                    // one.
                                    continue; //判断是否可以执行促销规则
                                }
                            }
                            #endregion
                            //赠送类型为全年的促销转入的规则
                            if (itemGive.give_type == "B0")
                            {
                                //排除已赠送和赠品
                                List<DataGridViewRow> listNonGiving = listItem.Where
                                     (
                                         t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                        && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                        && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                        && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id
                                     ).OrderBy(t => t.Cells["flow_id"].Value.ToDecimal()).ToList();
                                //取原件商品
                                List<DataGridViewRow> listSameItem = listItem.Where
                                  (
                                      t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                      && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                      && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                      && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid
                                      && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                  ).ToList();
                                //赠送数量
                                if (listNonGiving != null && listNonGiving.Count > 0)//有可赠送商品
                                {
                                    // The gift quantity worked out above is the cap passed to
                                    // UpdateGiftSpecGive.
                                    decimal imaxgiveCount = irealgiveCount;
                                    //存在可赠商品
                                    if (listSameItem != null && listSameItem.Count > 0)
                                    {
                                        // Total units of the gift item in unit type A, summed
                                        // across all its rows.
                                        decimal itotalCount = listSameItem.Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                                        //已有的赠送数量超过最大可赠数量
                                        if (itotalCount >= imaxgiveCount || itotalCount >= itemGive.give_amtqty)
                                        {
                                            // Only reached when the gift rows cover either the
                                            // computed gift quantity or at least one gift amount.
                                            // Because give_Itemid may equal item_id, a row can be
                                            // in both listSameItem and listNonGiving.
                                            UpdateGiftSpecGive(listSameItem, itotalCount, imaxgiveCount, itemGive);
                                            // This sum is taken after UpdateGiftSpecGive has run,
                                            // so it reads item_qty as that call left it on any
                                            // shared row.
                                            decimal icountMaster = listNonGiving.Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                                            // imgivenum, the qualifying multiple, tells
                                            // UpdateMasterSpecGive how many paid units the
                                            // promotion covers. The rows are passed in flow_id
                                            // order.
                                            UpdateMasterSpecGive(listNonGiving, icountMaster, imgivenum, itemGive);
                                        }
                                        else
                                        {
                                            //已赠数量小于数量
                                            continue; //判断是否可以执行促销规则
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //排除已赠送和赠品
                                List<DataGridViewRow> listNonGiving = listItem.Where
                                     (
                                         t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                        && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                        && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                        && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.item_id
                                     ).OrderBy(t => t.Cells["sale_amt"].Value.ToDecimal()).ToList();
                                // The total sale amount of the matched rows is the base for
                                // splitting the discount in proportion to each row's amount.
                                decimal nGivingSaleAmt = listNonGiving.Sum(t => t.Cells["sale_amt"].Value.ToDecimal());
                                //赠送的促销优惠金额
                                decimal giveCost;
                                // giveCost adds up the amounts already assigned to earlier rows,
                                // so the last row can take exactly the remainder.
                                giveCost = 0;
                                // The rows run in ascending sale_amt order, so the row with the
                                // largest amount comes last and takes the remainder.
                                for (int i = 0; i < listNonGiving.Count; i++)
                                {
                                    //此商品的赠送的优惠金额
                                    decimal calcGiveSaleAmt = listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() - listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() / nGivingSaleAmt * itemGive.give_amtqty * (imgivenum / itemGive.moreValue);
                                    // Each row's share of the discount is give_amtqty times the
                                    // number of thresholds met (imgivenum / moreValue). With rows
                                    // of 30 and 70, total 100, gift 10 and two thresholds, the
                                    // discount is 20 and the first row becomes 30 - 30/100*20 =
                                    // 24.
                                    if (i == (listNonGiving.Count - 1))
                                    {
                                        //最小当做赠品:小计-总赠送-之前赠送
                                        calcGiveSaleAmt = nGivingSaleAmt - giveCost - itemGive.give_amtqty * (imgivenum / itemGive.moreValue);
                                    }
                                    //原价：当前金额-赠送分摊金额
                                    decimal originalSalesAmt = calcGiveSaleAmt;
                                    // The new line amount is turned back into a unit price by
                                    // dividing by the row quantity, because ChangePrice takes a
                                    // price rather than an amount.
                                    decimal calcSaleAmt = originalSalesAmt / listNonGiving[i].Cells["item_qty"].Value.ToDecimal();//单价
                                    //同时改变当前商品的单价
                                    BizPrice.ChangePrice(dgvSaleDetail, listNonGiving[i].Index, calcSaleAmt, null);
                                    // Setting SpecType to "B1" takes the row out of the
                                    // empty/"AS"/"20" filter, so later rules in this loop leave it
                                    // alone.
                                    listNonGiving[i].Cells["SpecType"].Value = ("B1");
                                    // The rule's sheet number is stored on the row so the applied
                                    // promotion can be traced to its sheet.
                                    listNonGiving[i].Cells["SpecSheet"].Value = (itemGive.sheet_no);
                                    listNonGiving[i].Cells["discount_info"].Value = (BizCommon.GetSpectype("B1"));//促销名称
                                    // Reads sale_amt and round_amt back after ChangePrice. If they
                                    // come back as 24 and 0 in the example, the last row gets 100
                                    // - 24 - 20 = 56.
                                    giveCost += listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() + listNonGiving[i].Cells["round_amt"].Value.ToDecimal();
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "1")//class
                        {
                            //大分类数量
                            decimal iMasterCount = listItem.Where
                                        (
                                            t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                           && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                           && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                           && ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no
                                        ).Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                            // Same threshold test as the item branch, but every row whose item
                            // belongs to the rule's class counts toward it.
                            if (iMasterCount < itemGive.moreValue)
                            {
                                // No row is changed when the class quantity is short.
                                continue;//换下一条促销
                            }
                            #region 多件赠一计算单品赠品的赠送数量
                            //赠送数量赠品（所需赠送商品类型为这个大分类里面的商品，并且赠送的标识是A，原商品里面不发生变化）
                            decimal iGiveCount = listItem.Where
                                      (
                                          t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                         && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                         && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                         && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid
                                         && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                         && ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no   
                                      ).Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                            //Math.Floor返回不大于小数的最大整数
                            int ctimes = (int)Math.Floor((iMasterCount - iGiveCount) / itemGive.moreValue);//买满次数取整
                            // The gift count here takes unit-type A rows of give_Itemid that also
                            // belong to the class. The ctimes and mod arithmetic is the same as in
                            // the item branch.
                            int mod = (int)Math.Floor((iMasterCount - iGiveCount) % itemGive.moreValue);//买满次数剩余数量
                            //满足条件的赠送数量  
                            decimal irealgiveCount = ctimes * itemGive.give_amtqty;
                            // Same fractional buy-one case as the item branch, applied to the
                            // class totals.
                            if (iMasterCount == iGiveCount && itemGive.moreValue == 1 && (itemGive.give_amtqty.ToStringEx().IndexOf('.') != -1))
                            {
                                // The gift quantity comes from FrmCommon.GetGiveQty on the class
                                // quantity.
                                irealgiveCount = FrmCommon.GetGiveQty(iMasterCount);//买1赠少量，按比例小数取整计算赠品数量
                            }
                            else if (ctimes * itemGive.give_amtqty < iGiveCount)//买满次数的赠送数量小于已有赠品数量
                            {
                                // Adds gift units beyond whole multiples, using the same formula
                                // as the item branch.
                                irealgiveCount += (int)Math.Floor((iGiveCount - ctimes * itemGive.give_amtqty + mod) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty);//小于余数
                            }
                            //满足的最小整数倍 
                            decimal imgivenum = (int)Math.Floor((iMasterCount) / itemGive.moreValue) * itemGive.moreValue;
                            // When gift rows are present, the qualifying multiple is cut down to
                            // the quantity left after the gift units.
                            if (iGiveCount > 0)
                            {
                                //如果少于order_num的话。过滤掉
                                if (iMasterCount - irealgiveCount >= itemGive.moreValue)
                                    imgivenum = (int)Math.Floor((iMasterCount - irealgiveCount) / itemGive.moreValue) * itemGive.moreValue;
                                else
                                {
                                    // This skips to the next rule.
                                    continue; //判断是否可以执行促销规则
                                }
                            }
                            #endregion
                            //赠送类型为全年的促销转入的规则
                            if (itemGive.give_type == "B0")
                            {
                                //取该大分类里面的单品商品，（赠送商品种类为该大分类和A的商品）
                                List<DataGridViewRow> listNonGiving = listItem.Where
                                     (
                                         t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                        && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                        && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                        && ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no
                                     ).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                //取原件商品
                                List<DataGridViewRow> listSameItem = listItem.Where
                                  (
                                      t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                      && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                      && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                      && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid
                                      && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                  ).ToList();
                                //赠送数量
                                if (listNonGiving != null && listNonGiving.Count > 0)//有可赠送商品
                                {
                                    // The cap for gift rows is the computed gift quantity.
                                    decimal imaxgiveCount = irealgiveCount;
                                    //存在可赠商品
                                    if (listSameItem != null && listSameItem.Count > 0)
                                    {
                                        // The gift rows are picked by item id only, not by class.
                                        // A gift item outside the class can count here even though
                                        // it was left out of iGiveCount.
                                        decimal itotalCount = listSameItem.Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                                        //已有的赠送数量超过最大可赠数量
                                        if (itotalCount >= imaxgiveCount || itotalCount >= itemGive.give_amtqty)
                                        {
                                            // The gift lines are updated only once the check has
                                            // passed, then the paid lines.
                                            UpdateGiftSpecGive(listSameItem, itotalCount, imaxgiveCount, itemGive);
                                            // Summed over all class rows, which are ordered by
                                            // sale_price rather than flow_id.
                                            decimal icountMaster = listNonGiving.Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                                            // The paid class rows go to UpdateMasterSpecGive
                                            // together with the qualifying multiple.
                                            UpdateMasterSpecGive(listNonGiving, icountMaster, imgivenum, itemGive);
                                        }
                                        else
                                        {
                                            //已赠数量小于数量
                                            continue; //判断是否可以执行促销规则
                                        }
                                    }
                                }
                            }
                            else//钱券类促销
                            {
                                //取该大分类里面的单品商品，（赠送商品种类为该大分类和A的商品）
                                List<DataGridViewRow> listNonGiving = listItem.Where
                                     (
                                         t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                        && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                        && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                        && ((bi_item)t.Cells["bi_item"].Value).cls_no == itemGive.clsbrand_no
                                     ).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                // The class rows' total sale amount is the denominator of the
                                // proportional split, so each row's share follows its amount.
                                decimal nGivingSale = listNonGiving.Sum(t => t.Cells["sale_amt"].Value.ToDecimal());
                                //赠送的促销优惠金额
                                decimal giveCost;
                                // This starts the running total that the last row uses to take the
                                // remainder.
                                giveCost = 0;
                                // Here the order is ascending sale_price rather than sale_amt, so
                                // the last row, which takes the remainder, is the one with the
                                // highest unit price.
                                for (int i = 0; i < listNonGiving.Count; i++)
                                {
                                    //此商品的赠送的优惠金额
                                    decimal calcGiveSaleAmt = listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() - listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() / nGivingSale * itemGive.give_amtqty * (imgivenum / itemGive.moreValue);
                                    // The last row is set so that the class total drops by exactly
                                    // give_amtqty times the thresholds met.
                                    if (i == (listNonGiving.Count - 1))
                                    {
                                        //最小当做赠品:小计-总赠送-之前赠送
                                        calcGiveSaleAmt = nGivingSale - giveCost - itemGive.give_amtqty * (imgivenum / itemGive.moreValue);
                                    }
                                    //原价：当前金额-赠送分摊金额
                                    decimal originalSalesAmt = calcGiveSaleAmt;
                                    // The line amount is divided by quantity to get the unit price
                                    // handed to ChangePrice.
                                    decimal calcSaleAmt = originalSalesAmt / listNonGiving[i].Cells["item_qty"].Value.ToDecimal();//单价
                                    //同时改变当前商品的单价
                                    BizPrice.ChangePrice(dgvSaleDetail, listNonGiving[i].Index, calcSaleAmt, null);
                                    // The "B1" tag takes these class rows out of the filters used
                                    // by later rules.
                                    listNonGiving[i].Cells["SpecType"].Value = ("B1");
                                    // The sheet number records which promotion changed the price.
                                    listNonGiving[i].Cells["SpecSheet"].Value = (itemGive.sheet_no);
                                    // The display text comes from BizCommon for the "B1" type.
                                    listNonGiving[i].Cells["discount_info"].Value = (BizCommon.GetSpectype("B1"));//促销名称
                                    // The amount actually applied after ChangePrice, including
                                    // rounding, is added to the running total.
                                    giveCost += listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() + listNonGiving[i].Cells["round_amt"].Value.ToDecimal();
                                }
                            }

                        }
                        else if (itemGive.clsbrand_flag == "2")//brand
                        {
                            //品牌
                            decimal iMasterCount = listItem.Where
                                        (
                                            t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                           && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                           && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                           && ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no
                                        ).Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                            // Same threshold test, matching rows by brand_no.
                            if (iMasterCount < itemGive.moreValue)
                            {
                                // No row is changed when the brand quantity is short.
                                continue;//换下一条促销
                            }
                            #region 多件赠一计算单品赠品的赠送数量
                            //赠送数量赠品（所需赠送商品类型为这个品牌里面的商品，并且赠送的标识是A，原商品里面不发生变化）
                            decimal iGiveCount = listItem.Where
                                      (
                                          t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                         && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                         && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                         && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid
                                         && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                         && ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no 
                                      ).Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                            //Math.Floor返回不大于小数的最大整数
                            int ctimes = (int)Math.Floor((iMasterCount - iGiveCount) / itemGive.moreValue);//买满次数取整
                            // The gift count takes unit-type A rows of give_Itemid within the same
                            // brand. The multiple and the remainder follow the item-branch
                            // arithmetic.
                            int mod = (int)Math.Floor((iMasterCount - iGiveCount) % itemGive.moreValue);//买满次数剩余数量
                            //满足条件的赠送数量  
                            decimal irealgiveCount = ctimes * itemGive.give_amtqty;
                            // Same fractional buy-one case, on brand totals.
                            if (iMasterCount == iGiveCount && itemGive.moreValue == 1 && (itemGive.give_amtqty.ToStringEx().IndexOf('.') != -1))
                            {
                                // The gift quantity comes from FrmCommon.GetGiveQty on the brand
                                // quantity.
                                irealgiveCount = FrmCommon.GetGiveQty(iMasterCount);//买1赠少量，按比例小数取整计算赠品数量
                            }
                            else if (ctimes * itemGive.give_amtqty < iGiveCount)//买满次数的赠送数量小于已有赠品数量
                            {
                                // Adds gift units beyond whole multiples, using the same formula.
                                irealgiveCount += (int)Math.Floor((iGiveCount - ctimes * itemGive.give_amtqty + mod) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty);//小于余数
                            }
                            //满足的最小整数倍 
                            decimal imgivenum = (int)Math.Floor((iMasterCount) / itemGive.moreValue) * itemGive.moreValue;
                            // The multiple is recomputed after removing gift units, and the rule
                            // is dropped if less than one threshold remains.
                            if (iGiveCount > 0)
                            {
                                //如果少于order_num的话。过滤掉
                                if (iMasterCount - irealgiveCount >= itemGive.moreValue)
                                    imgivenum = (int)Math.Floor((iMasterCount - irealgiveCount) / itemGive.moreValue) * itemGive.moreValue;
                                else
                                {
                                    // This skips to the next rule.
                                    continue; //判断是否可以执行促销规则
                                }
                            }
                            #endregion
                            //赠送类型为全年的促销转入的规则
                            if (itemGive.give_type == "B0")
                            {
                                //取该品牌里面的单品商品，（赠送商品种类为该品牌和A的商品）
                                List<DataGridViewRow> listNonGiving = listItem.Where
                                     (
                                         t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                        && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                        && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                        && ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no
                                     ).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                //取原件商品
                                List<DataGridViewRow> listSameItem = listItem.Where
                                  (
                                      t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                      && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                      && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                      && ((bi_item)t.Cells["bi_item"].Value).item_id == itemGive.give_Itemid
                                      && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A"
                                  ).ToList();
                                //赠送数量
                                if (listNonGiving != null && listNonGiving.Count > 0)//有可赠送商品
                                {
                                    // The cap for gift rows is the computed gift quantity.
                                    decimal imaxgiveCount = irealgiveCount;
                                    //存在可赠商品
                                    if (listSameItem != null && listSameItem.Count >= 0)
                                    {
                                        // Unlike the item and class branches, an empty gift-row
                                        // list also reaches this sum and gives 0. The update then
                                        // runs only if the cap or give_amtqty is zero or less.
                                        decimal itotalCount = listSameItem.Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                                        //已有的赠送数量超过最大可赠数量
                                        if (itotalCount >= imaxgiveCount || itotalCount >= itemGive.give_amtqty)
                                        {
                                            // Gift rows are picked by item id regardless of brand.
                                            UpdateGiftSpecGive(listSameItem, itotalCount, imaxgiveCount, itemGive);
                                            // Read after the gift update, so a row in both lists
                                            // shows its updated quantity.
                                            decimal icountMaster = listNonGiving.Sum(t => t.Cells["item_qty"].Value.ToDecimal());
                                            // The paid brand rows, ordered by sale_price, go to
                                            // UpdateMasterSpecGive.
                                            UpdateMasterSpecGive(listNonGiving, icountMaster, imgivenum, itemGive);
                                        }
                                        else
                                        {
                                            //已赠数量小于数量
                                            continue; //判断是否可以执行促销规则
                                        }
                                    }
                                }
                            }
                            else//钱券类促销
                            {
                                //取该品牌里面的单品商品，（赠送商品种类为该品牌和A的商品）
                                List<DataGridViewRow> listNonGiving = listItem.Where
                                     (
                                         t => string.IsNullOrEmpty(t.Cells["is_MasterGive"].Value.ToStringEx())
                                        && (string.IsNullOrEmpty(t.Cells["SpecType"].Value.ToStringEx()) || t.Cells["SpecType"].Value.ToStringEx() == "AS" || t.Cells["SpecType"].Value.ToStringEx() == "20")
                                        && string.IsNullOrEmpty(t.Cells["is_Give"].Value.ToStringEx())
                                        && ((bi_item)t.Cells["bi_item"].Value).brand_no == itemGive.clsbrand_no 
                                     ).OrderBy(t => t.Cells["sale_price"].Value.ToDecimal()).ToList();
                                // The brand rows' total sale amount is the base of the
                                // proportional discount split.
                                decimal nGivingSale = listNonGiving.Sum(t => t.Cells["sale_amt"].Value.ToDecimal());
                                //赠送的促销优惠金额
                                decimal giveCost;
                                // This starts the running total for the remainder on the last row.
                                giveCost = 0;
                                // Rows are ordered by ascending sale_price, so the highest-priced
                                // row takes the remainder.
                                for (int i = 0; i < listNonGiving.Count; i++)
                                {
                                    //此商品的赠送的优惠金额
                                    decimal calcGiveSaleAmt = listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() - listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() / nGivingSale * itemGive.give_amtqty * (imgivenum / itemGive.moreValue);
                                    // The last row makes the brand total fall by exactly the full
                                    // discount.
                                    if (i == (listNonGiving.Count - 1))
                                    {
                                        //最小当做赠品:小计-总赠送-之前赠送
                                        calcGiveSaleAmt = nGivingSale - giveCost - itemGive.give_amtqty * (imgivenum / itemGive.moreValue);
                                    }
                                    //原价：当前金额-赠送分摊金额
                                    decimal originalSalesAmt = calcGiveSaleAmt;
                                    // The amount is turned into a unit price for ChangePrice.
                                    decimal calcSaleAmt = originalSalesAmt / listNonGiving[i].Cells["item_qty"].Value.ToDecimal();//单价
                                    //同时改变当前商品的单价
                                    BizPrice.ChangePrice(dgvSaleDetail, listNonGiving[i].Index, calcSaleAmt, null);
                                    // Tagged rows drop out of the filters of any later rule.
                                    listNonGiving[i].Cells["SpecType"].Value = ("B1");
                                    // Records which sheet changed the price.
                                    listNonGiving[i].Cells["SpecSheet"].Value = (itemGive.sheet_no);
                                    // The promotion display text for "B1" comes from BizCommon.
                                    listNonGiving[i].Cells["discount_info"].Value = (BizCommon.GetSpectype("B1"));//促销名称
                                    // Adds the amount actually applied after ChangePrice and
                                    // rounding.
                                    giveCost += listNonGiving[i].Cells["sale_amt"].Value.ToDecimal() + listNonGiving[i].Cells["round_amt"].Value.ToDecimal();
                                }
                            }   
                        }
                    }
                    // The grid is refreshed once, after all rules, and only when the rule fetch
                    // succeeded.
                    dgvSaleDetail.Update();
                    // Totals are recomputed from the changed rows.
                    StatisTotal(true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace is not kept.
                Log.WriteLog(typeof(FrmMainSelfCash), ex.Message);
            }
        }
    }
}
