// The sale card's members that 064's touch sale screens (FrmMainNew, FrmMainNewAI) call and no
// USaleCard file held: the promotion steps and the discountable amount before payment
// (SpecOrderGive, OrderRecalculatePrice, GetResultPayList, GetPayable), the lines put back when
// the payment is cancelled (CancelPayState), the line discount and price change of the screens'
// buttons (Discount, ChangePrice), the empty card of a new sale (ClearSaleCard) and the
// zero-amount discount-code lines the payment check refuses (dyGzkm_item). The steps are those of
// 064's FrmMain (FrmMain.Pay, .Discount, .SpecOrderGive, .GiveRules, .PinyinKeyboard) on this card's lines; the helpers SpecOrderGive
// uses (GetEvenGiveList, UpdateGiftSpecGive, UpdateMasterSpecGive, CopyControlValue) are in
// USaleCard.SpecGiveLines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class USaleCard
    {
        /// <summary>
        /// 折扣码商品中金额为0的行
        /// </summary>
        public List<UserItemNew> dyGzkm_item
        {
            get { return pnlSaleDetail.Controls.OfType<UserItemNew>().Where(t => t.sale_amt == 0 && t.zkm != null).ToList(); }
        }

        /// <summary>
        /// Applies "buy moreValue, get give_amtqty" promotions from BizPrice.GetPosSpecGive to the
        /// basket, matched by product (flag "0"), category ("1") or brand ("2"). B0 rules mark gift
        /// lines free and spread their value over the qualifying lines; B1 rules lower line prices.
        /// After an exception the lines are put back as they were before and the totals are
        /// recalculated.
        /// </summary>
        public void SpecOrderGive()
        {
            try
            {
                // Snapshot of the basket taken before any promotion is applied; each copy is a new
                // UserItemNew filled by CopyControlValue from the live line.
                tmpUserItemList = new List<UserItemNew>();

                foreach (UserItemNew item2 in listUserItem)
                {
                    UserItemNew item = new UserItemNew(UserItemNew.Style.Item, item2.itemInfo);
                    CopyControlValue(item, item2);
                    tmpUserItemList.Add(item);
                }
                SpecGiveResult bSpecGive = BizPrice.GetPosSpecGive(vipType); //单据本身限时特价商品

                if (bSpecGive.bResult)
                {
                   List<EvenGive> listEvenGive = GetEvenGiveList( bSpecGive.EvevGiveList);

                    // Candidate lines are those not given by the whole-order promotion, not
                    // already a gift, with no zk_barcode, and with no special price or one of the
                    // listed SpecType codes. The list is built once, so lines repriced by an
                    // earlier rule in this loop stay candidates for later rules.
                    List<UserItemNew> tempitemxuanfu = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS"
                    || t.SpecType == "20" || t.SpecType == "V0" || t.SpecType == "V1" || t.SpecType == "V2" || t.SpecType == "V3")
                    && !t.is_Give && Utils.ToStringEx(t.zk_barcode, true) == "").ToList();

                    foreach (EvenGive itemGive in listEvenGive)
                    {
                        if (itemGive.clsbrand_flag == "0")//0：商品
                        {
                            // Repeats the SpecType filter already applied to tempitemxuanfu, so
                            // here only the item_id match narrows the set.
                            decimal dec = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id
                                && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20" ||
                                t.SpecType == "V0" || t.SpecType == "V1" || t.SpecType == "V2" || t.SpecType == "V3")).Sum(t => t.item_qty);//总促销单位的数量

                            // Below the threshold the rule cannot trigger at all, so nothing on
                            // the basket is touched for it.
                            if (dec < itemGive.moreValue ) continue;

                            // Counts units of the gift item that are also the promoted item (buy X
                            // get X) in unit type "A"; these units sit inside dec and must not be
                            // counted as purchases that earn a gift.
                            decimal decItmeGift = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id
                                && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A")
                            .Sum(t => t.item_qty);//赠送数量
                            // bs is the number of complete purchase sets and ys the leftover units
                            // after removing the gift units. Example: dec 7, decItmeGift 2,
                            // moreValue 2 gives bs 2 and ys 1.
                            int bs = Utils.ToIntEx(Math.Floor((dec - decItmeGift) / itemGive.moreValue));
                            int ys = Utils.ToIntEx(Math.Floor((dec - decItmeGift) % itemGive.moreValue));

                            decimal tempGifttqty = bs * itemGive.give_amtqty;
                            // Special case where every counted unit is itself the gift, the
                            // threshold is 1 and give_amtqty has a fractional part; the gift
                            // quantity then comes from GetGiveQty instead of the set
                            // count.
                            if (dec == decItmeGift && itemGive.moreValue == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)//整单促销券本身商品
                            {
                                tempGifttqty = GetGiveQty(dec);
                            }
                            else
                            {
                                // When the gift units exceed the gifts earned so far, part of them
                                // plus the leftover ys can form more set-plus-gift groups.
                                // Continuing the example with give_amtqty 1: 2*1 = 2 is not below
                                // 2, so nothing is added; with decItmeGift 3 and ys 0 it would add
                                // floor((3-2+0)/(1+2)*1) = 0.
                                if (bs * itemGive.give_amtqty < decItmeGift)//后面有剩余的可以增加赠送数
                                {
                                    tempGifttqty = tempGifttqty + Utils.ToIntEx(Math.Floor((decItmeGift - bs * itemGive.give_amtqty + ys) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                                }
                            }

                            // Qualifying quantity rounded down to whole sets. Example: dec 7,
                            // moreValue 2 gives 6. It is a quantity, later divided by moreValue to
                            // get the set count.
                            decimal tempmoney = Utils.ToIntEx(Math.Floor(dec / itemGive.moreValue)) * itemGive.moreValue;//总赠送金额
                            if (decItmeGift > 0)
                            {
                                // When gifts are in the basket, only the units left after the
                                // gifts can count as purchased sets; if fewer than one set
                                // remains, the rule is dropped.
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

                                List<UserItemNew> listItem = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A").ToList();

                                if (listItem == null || listItem.Count <= 0)//不存在赠送对像
                                {
                                    continue;
                                }
                                decimal dec1 = listItem.Sum(t => Utils.ToDecimal(t.item_qty));//可用数量总计

                                // Skips only when the basket cannot supply either the computed
                                // gift quantity or even one gift's worth; a partial supply still
                                // goes on to UpdateGiftSpecGive.
                                if (dec1 < zsqty && dec1 < itemGive.give_amtqty)//都不能满足赠送
                                {
                                    continue;
                                }

                                //更新赠送数量
                                UpdateGiftSpecGive(listItem, dec1, zsqty, itemGive);

                                //更新促销商品的赠送金额
                                List<UserItemNew> listType = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_prc).OrderByDescending(t => t.item_qty).ToList();

                                if (listType == null || listType.Count <= 0)
                                {
                                    continue;
                                }
                                UpdateMasterSpecGive(listType, dec, tempmoney, itemGive);

                            }

                            else//B1：折扣（一口价）
                            {
                                // Lines are sorted by amount ascending, so the last line handled
                                // is the largest and absorbs the rounding remainder.
                                List<UserItemNew> singleGoods = tempitemxuanfu.Where(t => t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_amt).ToList();

                                decimal singleGoodsAmt = singleGoods.Sum(t => t.sale_amt);

                                decimal price = 0;

                                for (int j = 0; j < singleGoods.Count; j++)
                                {
                                    // Each line loses a share of give_amtqty * sets in proportion
                                    // to its amount. Example: lines 30 and 70, discount 10, gives
                                    // 27 and 63. A basket total of zero would divide by zero here.
                                    decimal tAmt = singleGoods[j].sale_amt - singleGoods[j].sale_amt / singleGoodsAmt * itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    if (j == singleGoods.Count - 1)
                                        tAmt = singleGoodsAmt - price - itemGive.give_amtqty * (tempmoney / itemGive.moreValue);
                                    // The amount is turned into a unit price because ChangePrice
                                    // takes a price; a zero item_qty would throw here.
                                    decimal salePrc = tAmt / singleGoods[j].item_qty;
                                    BizPrice.ChangePrice(singleGoods[j], salePrc);
                                    singleGoods[j].SpecType = "B1";
                                    singleGoods[j].SpecSheet = itemGive.sheet_no;
                                    // Adds the line amount as rounded to two places after
                                    // ChangePrice, plus round_amt, so the last-line remainder
                                    // reflects what is actually stored.
                                    price += Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].sale_amt, 2)) + Utils.ToDecimal(Utils.ToStringAmtEx(singleGoods[j].round_amt, 2));
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "1")//1：分类
                        {
                            // Unlike the product branch, category and brand counts add their own
                            // is_Give check and do not repeat the SpecType filter.
                            decimal clsQty = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no).Sum(t => t.item_qty);//总促销单位的数量

                            if (clsQty < itemGive.moreValue) continue;
                            
                            decimal decItmeGift = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
                                && t.unit_type == "A" && t.itemInfo.cls_no == itemGive.clsbrand_no)
                            .ToList().Sum(t => t.item_qty);//赠送数量
                            int bs = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) / itemGive.moreValue));
                            int ys = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) % itemGive.moreValue));

                            decimal tempGifttqty = bs * itemGive.give_amtqty;
                            if (clsQty == decItmeGift && itemGive.moreValue == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)//整单促销券本身商品
                            {
                                tempGifttqty = GetGiveQty(clsQty);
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

                                decimal zsqty = tempGifttqty;//理论赠品数量

                                // The gift lines are not required to belong to the category here,
                                // although decItmeGift above counts only gift units inside it.
                                List<UserItemNew> listItem = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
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
                                List<UserItemNew> listTempType = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no)
                                     .OrderBy(t => t.sale_prc).ToList();

                                if (listTempType == null || listTempType.Count <= 0)
                                {
                                    continue;
                                }
                                // For category and brand, the quantity passed on is the total of
                                // all matching lines, not clsQty, although the two are equal for
                                // the same filter.
                                decimal decmorenc = listTempType.Sum(t => Utils.ToDecimal(t.item_qty));//促销单位赠送总数量
                                UpdateMasterSpecGive(listTempType, decmorenc, tempmoney, itemGive);

                            }

                            else//B1：折扣（一口价）
                            {
                                // Same proportional price split as for a product, taken over every
                                // line of the category.
                                List<UserItemNew> singleGoods = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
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
                            decimal clsQty = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no).Sum(t => t.item_qty);//总促销单位的数量

                            if (clsQty < itemGive.moreValue) continue;

                            decimal decItmeGift = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
                                && t.unit_type == "A" && t.itemInfo.brand_no == itemGive.clsbrand_no)
                                .ToList().Sum(t => t.item_qty);//赠送数量
                            int bs = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) / itemGive.moreValue));
                            int ys = Utils.ToIntEx(Math.Floor((clsQty - decItmeGift) % itemGive.moreValue));

                            decimal tempGifttqty = bs * itemGive.give_amtqty;
                            if (clsQty == decItmeGift && itemGive.moreValue == 1 && Utils.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1)//整单促销券本身商品
                            {
                                tempGifttqty = GetGiveQty(clsQty);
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


                                // Gift lines are matched by item only, even when the gift lies
                                // outside the brand.
                                List<UserItemNew> listItem = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid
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
                                List<UserItemNew> listTempType = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no)
                                    .OrderBy(t => t.sale_prc).ToList();
                                if (listTempType == null || listTempType.Count <= 0)
                                {
                                    continue;
                                }
                                decimal decmorenc = listTempType.Sum(t => Utils.ToDecimal(t.item_qty));//促销单位赠送总数量
                                UpdateMasterSpecGive(listTempType, decmorenc, tempmoney, itemGive);

                            }

                            else//B1：折扣（一口价）
                            {
                                List<UserItemNew> singleGoods = tempitemxuanfu.Where(t => t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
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
                    // Totals are recalculated once after all rules, so they reflect every price
                    // and gift change made above.
                    StatisTotal(true);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(USaleCard), ex.Message);
                if (tmpUserItemList != null && tmpUserItemList.Count == listUserItem.Count)
                {
                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        // CopyControlValue attaches the line's handlers again.
                        listUserItem[i].Click -= saleItem_Click;
                        listUserItem[i].AddQty -= AddQty;
                        listUserItem[i].SubQty -= SubQty;
                        listUserItem[i].DoubleClick -= saleItem_DoubleClick;
                        CopyControlValue(listUserItem[i], tmpUserItemList[i]);
                    }
                }
                StatisTotal(true);
            }
        }

        /// <summary>
        /// Only sale-more-add rules that the current lines satisfy are returned. A null or empty
        /// input gives an empty list.
        /// </summary>
        public List<BizSaleMoreAdd> GetResultPayList(List<BizSaleMoreAdd> saleMoreAddList)
        {
            List<BizSaleMoreAdd> payMoreAddList = new List<BizSaleMoreAdd>();
            if (saleMoreAddList != null && saleMoreAddList.Count > 0)
            {
                foreach (var t in saleMoreAddList)
                {
                    var findSMAModel = BizSalePriceInstance.Instance.GetEnoughMoreAddNew(t, pnlSaleDetail.Controls, false);
                    if (findSMAModel != null)
                    {
                        payMoreAddList.Add(findSMAModel);
                    }
                }
            }
            return payMoreAddList;
        }

        /// <summary>
        /// Recalculates every line through the promotion service (system setting PosSaleNewWay "1");
        /// the lines before it are kept for CancelPayState. A null or empty result leaves the lines
        /// as they are.
        /// </summary>
        public void OrderRecalculatePrice()
        {
            try
            {
                tmpUserItemList = new List<UserItemNew>();
                foreach (UserItemNew item in listUserItem)
                {
                    UserItemNew og = new UserItemNew(UserItemNew.Style.Item, item.itemInfo);
                    CopyControlValue(og, item);
                    tmpUserItemList.Add(og);
                }
                var data = new PromotionComputingCenter<UserItemNew>()
                {
                    VipTypeNo = vipInfo?.viptype_no,
                    OldDatas = listUserItem
                };
                data = service.OrderRecalculatePrice(data);
                if (data != null && data.Datas != null && data.Datas.Count > 0)
                {
                    List<UserItemNew> lines = new List<UserItemNew>();
                    foreach (UserItemNew item in data.Datas)
                    {
                        // Lines the service made anew get the card's handlers and size, as a
                        // copy does.
                        if (listUserItem.Contains(item)) lines.Add(item);
                        else lines.Add(CopyControlValue(new UserItemNew(UserItemNew.Style.Item, item.itemInfo), item));
                    }
                    listUserItem = lines;
                    ReflashDataGridView();
                    StatisTotal(true);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message);
                Log.WriteLog(typeof(USaleCard), ex);
            }
        }

        /// <summary>
        /// Gives the amount that can take a discount: lines that are not itemcs_flag "1", not
        /// zero-amount, and marked zk_flag "1". With IsMoreDiscount "1", lines already priced below
        /// org_prc are left out.
        /// </summary>
        public decimal GetPayable()
        {
            var list = pnlSaleDetail.Controls.OfType<UserItemNew>().Where(x => x.itemInfo.itemcs_flag != "1" && x.sale_amt != 0 && x.itemInfo.zk_flag == "1").ToList();
            var isMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            if (isMoreDiscount == "1")
            {
                list = list.Where(x => x.sale_prc >= x.org_prc).ToList();
            }
            return list.Sum(x => x.sale_amt);
        }

        /// <summary>
        /// After a cancelled payment the lines go back to the copies SpecOrderGive or
        /// OrderRecalculatePrice kept before the promotions, which undoes them, and the totals are
        /// counted again.
        /// </summary>
        public void CancelPayState()
        {
            List<UserItemNew> lines = new List<UserItemNew>();
            foreach (UserItemNew item in tmpUserItemList)
            {
                lines.Add(CopyControlValue(new UserItemNew(UserItemNew.Style.Item, item.itemInfo), item));
            }
            listUserItem.Clear();
            listUserItem.AddRange(lines);
            ReflashDataGridView();
            StatisTotal(true);
        }

        /// <summary>
        /// 清空销售明细：商品行、数量、金额归0
        /// </summary>
        public void ClearSaleCard()
        {
            pnlSaleDetail.Controls.Clear();
            listUserItem.Clear();
            tmpUserItemList.Clear();
            itemList.Clear();
            paenEx = null;
            oldkg = 0;
            pnlPage.Visible = false;
            HidePayDisplay();
            StatisTotal(true);
        }

        /// <summary>
        /// 单品折扣：the selected line at a rate of its original price (FrmDiscount, 100 is none);
        /// the cancel button puts the line back at its price for the member type.
        /// </summary>
        public void Discount()
        {
            UserItemNew uItem = pnlSaleDetail.Controls.OfType<UserItemNew>().FirstOrDefault(x => x.Checked);
            string itemId = uItem == null ? "" : uItem.itemInfo.item_id.ToStringEx();
            if (!AuthOper.Authorized("AA", sheetNo, itemId)) return;
            if (uItem == null) return;
            if (uItem.zkm != null)
            {
                MessageBoxEx.Show(Frm, "已使用折扣码【" + uItem.zkm.zk_barcode.ToStringEx() + "】的商品不能折扣");
                return;
            }
            if (uItem.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(Frm, "零售特价打包不允许折扣！");
                return;
            }
            if (uItem.sale_amt == 0)
            {
                MessageBoxEx.Show(Frm, "赠送商品不允许折扣！");
                return;
            }
            if (uItem.itemInfo.zk_flag != "1")
            {
                MessageBoxEx.Show(Frm, "该商品不允许折扣！");
                return;
            }
            decimal disCount;
            bool isCancel;
            using (FrmDiscount frm = new FrmDiscount())
            {
                isListen = false;
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() != DialogResult.OK) return;
                disCount = frm.Discount;
                isCancel = frm.isdisCancel;
            }
            if (isCancel)
            {
                if (uItem.SpecType == "31") uItem.SpecType = "";
                ChangePrice(uItem, vipType);
            }
            else
            {
                if (!AuthOper.Authorized("AA", disCount, sheetNo, itemId)) return;
                BizPrice.ChangePrice(uItem, uItem.org_prc * disCount / 100);
                uItem.SpecType = "31";
            }
            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.SingleDis), sheet_no = sheetNo, item_id = uItem.itemInfo.item_id, oper_txt = "单品折扣：" + disCount.ToString("0.##") });
            StatisTotal(true);
        }

        /// <summary>
        /// 改价：the selected line at the price entered (FrmItemEdit); a price below the item's
        /// price is a discount the cashier must be granted (A9), as a double-clicked line's is.
        /// </summary>
        public void ChangePrice()
        {
            UserItemNew uItem = pnlSaleDetail.Controls.OfType<UserItemNew>().FirstOrDefault(x => x.Checked);
            if (uItem == null) return;
            if (uItem.zkm != null || uItem.itemInfo.itemcs_flag == "1" || uItem.sale_amt == 0)
            {
                MessageBoxEx.Show(Frm, "该商品不允许改价！");
                return;
            }
            decimal price;
            using (FrmItemEdit frm = new FrmItemEdit(OperType.Price, sheetNo, uItem.itemInfo, uItem.unit_type))
            {
                isListen = false;
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() != DialogResult.Yes) return;
                price = frm.Result;
            }
            if (uItem.itemInfo.sale_prc != 0 && price < uItem.itemInfo.sale_prc
                && !AuthOper.Authorized("A9", price / uItem.itemInfo.sale_prc * 100, sheetNo, uItem.itemInfo.item_id.ToStringEx())) return;
            BizPrice.ChangePrice(uItem, price);
            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.EditPrice), sheet_no = sheetNo, item_id = uItem.itemInfo.item_id, oper_txt = "改价为：" + price.ToString("0.00") + "，原价：" + uItem.org_prc.ToString("0.00") });
            StatisTotal(true);
        }

        /// <summary>
        /// The gift quantity of a whole-order promotion on its own item (3 for 1, half units
        /// rounded), the rule of 064's FrmCommon.GetGiveQty, which this part cannot reach.
        /// </summary>
        private static decimal GetGiveQty(decimal allQty)
        {
            decimal giveQty = 0;
            try
            {
                decimal pqty = 0;
                decimal tqqty = allQty / 3;
                string aa = tqqty.ToString("0.00");
                int intIndex = aa.IndexOf(".");
                decimal decbb = Utils.ToDecimal("0" + "." + aa.Substring(intIndex + 1));
                decimal dec = Utils.ToDecimal(aa.Substring(0, intIndex));
                if (decbb > 0 && decbb > Utils.ToDecimal(0.5))
                    pqty = decbb > Utils.ToDecimal(0.7) ? 1 : Utils.ToDecimal(0.5);
                giveQty = dec + pqty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
            return giveQty;
        }
    }
}
