/*
 * Applies the server's buy-N-get-M promotion rules to the current sale basket, either by marking
 * gift lines and spreading their value over the qualifying lines or by cutting the prices of those
 * lines. SpecOrderGive first snapshots listUserItem into the shared tmpUserItemList field. It then
 * fetches the rules with BizPrice.GetPosSpecGive, runs each rule over one fixed set of eligible
 * lines and recalculates totals with StatisTotal. If anything throws, the snapshot is copied back
 * line by line before the totals are recalculated, so the snapshot must be complete before any
 * line is changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;



namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Applies "buy moreValue, get give_amtqty" promotions from BizPrice.GetPosSpecGive to the
        /// basket, matched by product (flag "0"), category ("1") or brand ("2"). B0 rules mark gift
        /// lines free and spread their value over the qualifying lines; B1 rules lower line prices.
        /// Any exception is logged; a failure part-way puts the lines back from the snapshot taken
        /// at the start, and the totals are recomputed to match them.
        /// </summary>
        private void SpecOrderGive()
        {
            try
            {
                // The snapshot is rebuilt on every call, so it always reflects the basket as it
                // stood just before this pass.
                tmpUserItemList = new List<UserItem>();

                foreach (UserItem item2 in listUserItem)
                {
                    // Each copy is a fresh UserItem built from the same itemInfo and filled by
                    // CopyControlValue; the catch block copies these values back onto the live
                    // lines at the same index.
                    UserItem item = new UserItem(UserItem.Style.Item, item2.itemInfo);
                    CopyControlValue(item, item2);
                    tmpUserItemList.Add(item);
                }
                // When bResult is false, no line is changed and StatisTotal is not called.
                SpecGiveResult bSpecGive = BizPrice.GetPosSpecGive(vipType); //单据本身限时特价商品

                if (bSpecGive.bResult)
                {
                   List<EvenGive> listEvenGive = GetEvenGiveList( bSpecGive.EvevGiveList);

                    // The eligible lines are materialised once, before any rule runs. They exclude
                    // master-gift lines, gift lines, lines with a zk_barcode, and lines whose
                    // SpecType is anything other than blank, AS, 20, V0, V1, V2 or V3. Later
                    // changes to SpecType do not remove a line from this list.
                    List<UserItem> tempitemxuanfu = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS"
                    || t.SpecType == "20" || t.SpecType == "V0" || t.SpecType == "V1" || t.SpecType == "V2" || t.SpecType == "V3")
                    && !t.is_Give && Utils.ToStringEx(t.zk_barcode, true) == "").ToList();

                    // Rules run in the order GetEvenGiveList returns them, and each rule sees the
                    // prices and flags left by the rules before it.
                    foreach (EvenGive itemGive in listEvenGive)
                    {
                        if (itemGive.clsbrand_flag == "0")//0：商品
                        {
                            // SpecType is read again here, so item-level rules leave out any lines
                            // an earlier rule in this pass set to B1.
                            decimal dec = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id
                                && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20" ||
                                t.SpecType == "V0" || t.SpecType == "V1" || t.SpecType == "V2" || t.SpecType == "V3")).Sum(t => t.item_qty);//总促销单位的数量

                            // A rule applies only when the qualifying quantity reaches at least
                            // one full threshold (moreValue).
                            if (dec < itemGive.moreValue ) continue;

                            // Both item_id conditions must hold, so this sum is nonzero only when
                            // the gift is the promoted product itself and the line is in base unit
                            // A. That quantity is then kept out of the threshold count below.
                            decimal decItmeGift = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id
                                && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A")
                            .Sum(t => t.item_qty);//赠送数量
                            // For example, with moreValue 3, give_amtqty 1, dec 7 and no gift
                            // lines, bs is 2 full thresholds and ys is 1 left over, so
                            // tempGifttqty starts at 2.
                            int bs = Utils.ToIntEx(Math.Floor((dec - decItmeGift) / itemGive.moreValue));
                            int ys = Utils.ToIntEx(Math.Floor((dec - decItmeGift) % itemGive.moreValue));

                            decimal tempGifttqty = bs * itemGive.give_amtqty;
                            // This branch is taken when every qualifying unit is also a gift unit,
                            // the threshold is 1 and give_amtqty prints with a decimal point. The
                            // gift quantity then comes from FrmCommon.GetGiveQty instead of the
                            // multiple.
                            if (dec == decItmeGift && itemGive.moreValue == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)//整单促销券本身商品
                            {
                                tempGifttqty = FrmCommon.GetGiveQty(dec);
                            }
                            else
                            {
                                // This branch adds gifts when the gift units are the promoted
                                // product itself. The remaining gift units plus the leftover ys
                                // are grouped into bundles of moreValue paid plus give_amtqty
                                // free. For example, with dec 8, decItmeGift 8, moreValue 3 and
                                // give_amtqty 1, bs is 0 and the sum is floor(8/4*1) = 2.
                                if (bs * itemGive.give_amtqty < decItmeGift)//后面有剩余的可以增加赠送数
                                {
                                    tempGifttqty = tempGifttqty + Utils.ToIntEx(Math.Floor((decItmeGift - bs * itemGive.give_amtqty + ys) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                                }
                            }

                            // tempmoney is a quantity, not a currency value: the qualifying
                            // quantity rounded down to a whole number of thresholds. For dec 7 and
                            // moreValue 3 it is 6, and tempmoney / moreValue gives the number of
                            // times the rule fires.
                            decimal tempmoney = Utils.ToIntEx(Math.Floor(dec / itemGive.moreValue)) * itemGive.moreValue;//总赠送金额
                            if (decItmeGift > 0)
                            {
                                // When the gift units are part of the count, only the units left
                                // after taking out the gifts count as paid. In the 8-unit example,
                                // 8 - 2 = 6 still covers 3, so tempmoney becomes 6. If fewer than
                                // one threshold remains, the rule is skipped.
                                if (dec - tempGifttqty >= itemGive.moreValue)
                                {
                                    tempmoney = Utils.ToIntEx(Math.Floor((dec - tempGifttqty) / itemGive.moreValue)) * itemGive.moreValue;
                                }
                                else//不能增加赠送金额
                                {
                                    continue;
                                }
                            }


                            if (itemGive.give_type == "B0")//赠送/折扣方式 B0：赠送    B1：折扣（一口价）
                            {

                                decimal zsqty = tempGifttqty;//理论赠品数量

                                // Gift candidates are eligible lines of the gift product in base
                                // unit A.
                                List<UserItem> listItem = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A").ToList();

                                if (listItem == null || listItem.Count <= 0)//不存在赠送对像
                                {
                                    continue;
                                }
                                decimal dec1 = listItem.Sum(t => Utils.ToDecimal(t.item_qty));//可用数量总计

                                // The rule is skipped only when the available gift quantity is
                                // below both the computed quantity and one give_amtqty. So a
                                // partial gift is still applied when at least one give unit's
                                // worth is present.
                                if (dec1 < zsqty && dec1 < itemGive.give_amtqty)//都不能满足赠送
                                {
                                    continue;
                                }

                                //更新赠送数量
                                UpdateGiftSpecGive(listItem, dec1, zsqty, itemGive);

                                //更新促销商品的赠送金额
                                List<UserItem> listType = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_prc).OrderByDescending(t => t.item_qty).ToList();

                                // The qualifying lines are sorted by quantity, largest first.
                                // Because LINQ ordering is stable, lines with equal quantities
                                // keep their ascending sale_prc order from the first OrderBy.
                                if (listType == null || listType.Count <= 0)
                                {
                                    continue;
                                }
                                // For product rules, the full qualifying quantity dec is passed
                                // together with tempmoney.
                                UpdateMasterSpecGive(listType, dec, tempmoney, itemGive);

                            }

                            else//B1：折扣（一口价）
                            {
                                // The lines are sorted by ascending sale_amt so that the largest
                                // line comes last and takes the rounding remainder.
                                List<UserItem> singleGoods = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_amt).ToList();

                                decimal singleGoodsAmt = singleGoods.Sum(t => t.sale_amt);

                                decimal price = 0;

                                for (int j = 0; j < singleGoods.Count; j++)
                                {
                                    // Each line loses a share of the total reduction, give_amtqty
                                    // times the number of firings, in proportion to its share of
                                    // singleGoodsAmt. For example, with lines of 40 and 60,
                                    // give_amtqty 10 and 2 firings, the reduction is 20 and the
                                    // first line drops to 40 - 0.4*20 = 32.
                                    decimal tAmt = singleGoods[j].sale_amt - singleGoods[j].sale_amt / singleGoodsAmt * itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    // The last line gets whatever is left of the reduced total
                                    // after the rounded amounts already set. In the example this
                                    // is 100 - 32 - 20 = 48, so the rounded line amounts add up
                                    // exactly to the reduced total.
                                    if (j == singleGoods.Count - 1)
                                        tAmt = singleGoodsAmt - price - itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    // The new amount is turned back into a unit price, because
                                    // BizPrice.ChangePrice takes a price rather than an amount.
                                    decimal salePrc = tAmt / singleGoods[j].item_qty;
                                    BizPrice.ChangePrice(singleGoods[j], salePrc);
                                    singleGoods[j].SpecType = "B1";
                                    singleGoods[j].SpecSheet = itemGive.sheet_no;
                                    // price adds up each line's sale_amt and round_amt as they
                                    // stand after ChangePrice, each rounded to 2 decimals, for use
                                    // by the final-line remainder.
                                    price += Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].sale_amt, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].round_amt, 2));
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "1")//1：分类
                        {
                            // Category rules count every non-gift eligible line whose cls_no
                            // matches. SpecType is not checked again here, unlike in the product
                            // branch.
                            decimal clsQty = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no).Sum(t => t.item_qty);//总促销单位的数量

                            if (clsQty < itemGive.moreValue) continue;
                            
                            // The gift units inside the category count are lines of the gift
                            // product in unit A that belong to the same category. The arithmetic
                            // below follows the same steps as the product branch, with clsQty in
                            // place of dec.
                            decimal decItmeGift = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
                                && t.unit_type == "A" && t.itemInfo.cls_no == itemGive.clsbrand_no)
                            .ToList().Sum(t => t.item_qty);//赠送数量
                            int bs = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) / itemGive.moreValue));
                            int ys = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) % itemGive.moreValue));

                            decimal tempGifttqty = bs * itemGive.give_amtqty;
                            if (clsQty == decItmeGift && itemGive.moreValue == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)//整单促销券本身商品
                            {
                                tempGifttqty = FrmCommon.GetGiveQty(clsQty);
                            }
                            else
                            {
                                if (bs * itemGive.give_amtqty < decItmeGift)//后面有剩余的可以增加赠送数
                                {
                                    tempGifttqty = tempGifttqty + Utils.ToIntEx(Math.Floor((decItmeGift - bs * itemGive.give_amtqty + ys) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                                }
                            }

                            // This is the whole-threshold quantity for the category, for example
                            // clsQty 10 with moreValue 4 gives 8.
                            decimal tempmoney = Utils.ToIntEx(Math.Floor(clsQty / itemGive.moreValue)) * itemGive.moreValue;//总赠送金额
                            if (decItmeGift > 0)
                            {
                                if (clsQty - tempGifttqty >= itemGive.moreValue)
                                {
                                    tempmoney = Utils.ToIntEx(Math.Floor((clsQty - tempGifttqty) / itemGive.moreValue)) * itemGive.moreValue;
                                }
                                else//不能增加赠送金额
                                {
                                    continue;
                                }
                            }


                            if (itemGive.give_type == "B0")//赠送/折扣方式 B0：赠送    B1：折扣（一口价）
                            {

                                decimal zsqty = tempGifttqty;//理论赠品数量

                                // Gift candidates are matched only by product and unit, so a gift
                                // line outside the category can still receive the gift.
                                List<UserItem> listItem = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
                                    && t.unit_type == "A").ToList();

                                if (listItem == null || listItem.Count <= 0)//不存在赠送对像
                                {
                                    continue;
                                }
                                decimal dec1 = listItem.Sum(t => Utils.ToDecimal(t.item_qty));//可用数量总计

                                if (dec1 < zsqty && dec1 < itemGive.give_amtqty)//都不能满足赠送
                                {
                                    continue;
                                }

                                //更新赠送数量
                                UpdateGiftSpecGive(listItem, dec1, zsqty, itemGive);

                                //更新促销商品的赠送金额
                                List<UserItem> listTempType = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no)
                                     .OrderBy(t => t.sale_prc).ToList();

                                if (listTempType == null || listTempType.Count <= 0)
                                {
                                    continue;
                                }
                                // Unlike the product branch, the quantity passed on is summed
                                // again from the category lines being updated, not taken from
                                // clsQty.
                                decimal decmorenc = listTempType.Sum(t => Utils.ToDecimal(t.item_qty));//促销单位赠送总数量
                                UpdateMasterSpecGive(listTempType, decmorenc, tempmoney, itemGive);

                            }

                            else//B1：折扣（一口价）
                            {
                                // The category-wide reduction is spread over every matching line
                                // using the same proportional and remainder steps as the product
                                // branch.
                                List<UserItem> singleGoods = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
                                decimal singleGoodsAmt = singleGoods.Sum(t => t.sale_amt);

                                decimal price = 0;

                                for (int j = 0; j < singleGoods.Count; j++)
                                {
                                    decimal tAmt = singleGoods[j].sale_amt - singleGoods[j].sale_amt / singleGoodsAmt * itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    if (j == singleGoods.Count - 1)
                                        tAmt = singleGoodsAmt - price - itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    decimal salePrc = tAmt / singleGoods[j].item_qty;
                                    BizPrice.ChangePrice(singleGoods[j], salePrc);
                                    singleGoods[j].SpecType = "B1";
                                    singleGoods[j].SpecSheet = itemGive.sheet_no;
                                    price += Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].sale_amt, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].round_amt, 2));
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "2")//2：品牌
                        {
                            // Brand rules repeat the category logic, matching on brand_no instead
                            // of cls_no.
                            decimal clsQty = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no).Sum(t => t.item_qty);//总促销单位的数量

                            if (clsQty < itemGive.moreValue) continue;

                            // Only gift-product lines of the same brand are kept out of the brand
                            // threshold count.
                            decimal decItmeGift = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
                                && t.unit_type == "A" && t.itemInfo.brand_no == itemGive.clsbrand_no)
                                .ToList().Sum(t => t.item_qty);//赠送数量
                            int bs = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) / itemGive.moreValue));
                            int ys = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) % itemGive.moreValue));

                            decimal tempGifttqty = bs * itemGive.give_amtqty;
                            if (clsQty == decItmeGift && itemGive.moreValue == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)//整单促销券本身商品
                            {
                                tempGifttqty = FrmCommon.GetGiveQty(clsQty);
                            }
                            else
                            {
                                if (bs * itemGive.give_amtqty < decItmeGift)//后面有剩余的可以增加赠送数
                                {
                                    tempGifttqty = tempGifttqty + Utils.ToIntEx(Math.Floor((decItmeGift - bs * itemGive.give_amtqty + ys) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                                }
                            }

                            decimal tempmoney = Utils.ToIntEx(Math.Floor(clsQty / itemGive.moreValue)) * itemGive.moreValue;//总赠送金额
                            if (decItmeGift > 0)
                            {
                                if (clsQty - tempGifttqty >= itemGive.moreValue)
                                {
                                    tempmoney = Utils.ToIntEx(Math.Floor((clsQty - tempGifttqty) / itemGive.moreValue)) * itemGive.moreValue;
                                }
                                else//不能增加赠送金额
                                {
                                    continue;
                                }
                            }


                            if (itemGive.give_type == "B0")//赠送/折扣方式 B0：赠送    B1：折扣（一口价）
                            {


                                // Here zsqty is taken after the gift list is built; the order
                                // makes no difference because neither step changes the other.
                                List<UserItem> listItem = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
                                    && t.unit_type == "A").ToList();
                                decimal zsqty = tempGifttqty;//理论赠品数量
                                if (listItem == null || !listItem.Any())//不存在赠送对像
                                {
                                    continue;
                                }
                                decimal dec1 = listItem.Sum(t => Utils.ToDecimal(t.item_qty));//可用数量总计

                                if (dec1 < zsqty && dec1 < itemGive.give_amtqty)//都不能满足赠送
                                {
                                    continue;
                                }

                                //更新赠送数量
                                UpdateGiftSpecGive(listItem, dec1, zsqty, itemGive);

                                //更新促销商品的赠送金额
                                List<UserItem> listTempType = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no)
                                    .OrderBy(t => t.sale_prc).ToList();
                                if (listTempType == null || listTempType.Count <= 0)
                                {
                                    continue;
                                }
                                // The total quantity of the brand lines goes to
                                // UpdateMasterSpecGive, as in the category branch.
                                decimal decmorenc = listTempType.Sum(t => Utils.ToDecimal(t.item_qty));//促销单位赠送总数量
                                UpdateMasterSpecGive(listTempType, decmorenc, tempmoney, itemGive);

                            }

                            else//B1：折扣（一口价）
                            {
                                // Brand price cuts use the same proportional split, with the
                                // largest line by sale_amt taking the remainder.
                                List<UserItem> singleGoods = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
                                decimal singleGoodsAmt = singleGoods.Sum(t => t.sale_amt);

                                decimal price = 0;

                                for (int j = 0; j < singleGoods.Count; j++)
                                {
                                    decimal tAmt = singleGoods[j].sale_amt - singleGoods[j].sale_amt / singleGoodsAmt * itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    if (j == singleGoods.Count - 1)
                                        tAmt = singleGoodsAmt - price - itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    decimal salePrc = tAmt / singleGoods[j].item_qty;
                                    BizPrice.ChangePrice(singleGoods[j], salePrc);
                                    singleGoods[j].SpecType = "B1";
                                    singleGoods[j].SpecSheet = itemGive.sheet_no;
                                    price += Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].sale_amt, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].round_amt, 2));
                                }
                            }
                        }
                    }
                    // Totals are recalculated once, after every rule has changed the lines.
                    StatisTotal(true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The exception is not rethrown, so the
                // caller carries on with the restored basket.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex.Message);
                // Values are copied back only when the snapshot has as many lines as the basket,
                // because lines are matched by index. A snapshot cut short by the failure leaves
                // the lines as they are.
                if (tmpUserItemList != null && tmpUserItemList.Count == listUserItem.Count)
                {
                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        // CopyControlValue attaches the click handlers again.
                        listUserItem[i].Click -= saleItem_Click;
                        // Both double-click handlers are removed, so whichever one
                        // CopyControlValue attaches is not registered twice.
                        listUserItem[i].DoubleClick -= saleItem_DoubleClick;
                        listUserItem[i].DoubleClick -= saleItem_Cloth_DoubleClick;
                        CopyControlValue(listUserItem[i], tmpUserItemList[i]);
                    }
                }
                // Totals are recalculated on both the restored path and the path that was not
                // restored, so the display matches the lines as they now stand.
                StatisTotal(true);
            }
        }
    }
}
