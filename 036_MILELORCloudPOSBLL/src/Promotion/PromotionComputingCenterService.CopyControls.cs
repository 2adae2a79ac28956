/*
 * Splits order lines into one-unit lines for promotion work and picks which of those lines count
 * toward a buy-X-get-Y condition. CopyControls breaks a line into several lines of quantity 1,
 * plus a fractional remainder. It appends them to the AutoSplits list, and CopyControlValue fills
 * in each new line's fields. GetBuyHundredAddOneConditionItems_Over then filters the promotion's
 * AutoSplits by eligibility flags and by the rule's item, class or brand scope, returning them
 * highest price first. Each split line keeps its source line's GUID, which is how CopyControls
 * recognises a line that was already split.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    /// <summary>
    /// 自动拆行，促销计算相关服务
    /// </summary>
    public partial class PromotionComputingCenterService
    {
     
        /// <summary>
        /// 获取买X送Y条件内的条件商品
        /// </summary>
        /// <param name="evenGive"></param>
        /// <param name="promotion"></param>
        /// <returns></returns>
        private  List<UserItemNew> GetBuyHundredAddOneConditionItems_Over(BizSaleMoreModel evenGive, PromotionComputingCenter<UserItemNew> promotion)
        {
            // Starts as an empty list, so a clsbrand_flag outside "*", "0", "1" and "2" returns an
            // empty list, not null.
            List<UserItemNew> Itemlist = new List<UserItemNew>();
            // This setting only changes which SpecType values qualify: IsSpecTypes decides when it
            // is "1", and only "AS" or "20" are allowed otherwise. In both paths a line must be a
            // non-gift, non-master-gift line with itemcs_flag not "1" and zk_flag "1"; a blank
            // SpecType is always accepted.
            if (BizLocalSystem.IsSpec100Add1 == "1")
            {
                // clsbrand_flag sets how CombineItem scopes the rule: "*" ignores it, "0" matches
                // item ids, "1" matches class-number prefixes and "2" matches brand numbers.
                switch (evenGive.clsbrand_flag)
                {
                    case "*":
                        if (promotion.AutoSplits.FindAll(x => !x.is_MasterGive&&(string.IsNullOrWhiteSpace(x.SpecType)||IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") != null)
                        {
                            Itemlist = promotion.AutoSplits.FindAll(x => !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1").OrderByDescending(x => x.sale_prc).ToList();
                        }
                        break;
                    case "0":
                        // item_id is turned into a string with ToStringEx so it can be looked up
                        // exactly in the CombineItem string list.
                        if (promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains((x.itemInfo.item_id).ToStringEx()) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") != null)
                        {
                            Itemlist = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains((x.itemInfo.item_id).ToStringEx()) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes (x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1").OrderByDescending(x => x.sale_prc).ToList();
                        }
                        break;
                    case "1":
                        // Eligible lines are gathered once, then tested against every CombineItem
                        // entry; the Contains check stops a line that matches several entries from
                        // being added twice.
                        var p = promotion.AutoSplits.FindAll(x => !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");
                        for (var i = 0; i < evenGive.CombineItem.Count; i++)
                        {
                            foreach (var item in p)
                            {
                                // Keeps a line whose cls_no starts with the entry. For example,
                                // cls_no "010203" against entry "0102" compares "0102" and
                                // matches. Against entry "01020304" the whole of "010203" is
                                // compared, which cannot equal the longer entry, so it does not
                                // match.
                                if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : item.itemInfo.cls_no.Length) == evenGive.CombineItem[i] && !Itemlist.Contains(item))
                                    Itemlist.Add(item);
                            }
                        }

                        break;
                    case "2":
                        // Brand scope needs an exact brand_no match, with no prefix logic.
                        if (promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") != null)
                        {
                            Itemlist = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1").OrderByDescending(x => x.sale_prc).ToList();
                        }
                        break;
                }

                // Case "1" adds lines in CombineItem order, so this final sort makes every case
                // return the most expensive line first.
                Itemlist = Itemlist != null ? Itemlist.OrderByDescending(x => x.sale_prc).ToList() : null;
                return Itemlist;
            }

            // Same scoping as above, but only a blank, "AS" or "20" SpecType qualifies here.
            switch (evenGive.clsbrand_flag)
            {
                case "*":
                    if (promotion.AutoSplits.FindAll(x => !x.is_MasterGive &&
                       (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20")
                       && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") != null)
                    {
                        Itemlist = promotion.AutoSplits.FindAll(x => !x.is_MasterGive &&
                        (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1").OrderByDescending(x => x.sale_prc).ToList();
                    }
                    break;
                case "0":
                    if (promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains((x.itemInfo.item_id).ToStringEx()) && !x.is_MasterGive &&
                       (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20")
                       && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") != null)
                    {
                        Itemlist = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains((x.itemInfo.item_id).ToStringEx())
                        && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1").OrderByDescending(x => x.sale_prc).ToList();
                    }
                    break;
                case "1":
                    var p = promotion.AutoSplits.FindAll(x => !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20")
                       && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");
                    for (var i = 0; i < evenGive.CombineItem.Count; i++)
                    {
                        foreach (var item in p)
                        {
                            // Same prefix rule: cls_no must begin with the CombineItem entry.
                            if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : item.itemInfo.cls_no.Length) == evenGive.CombineItem[i] && !Itemlist.Contains(item))
                                Itemlist.Add(item);
                        }
                    }
                    break;
                case "2":
                    if (promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive &&
                       (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20")
                       && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") != null)
                    {
                        Itemlist = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive &&
                        (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1").OrderByDescending(x => x.sale_prc).ToList();
                    }
                    break;
            }
            // Re-sorts by descending sale_prc so the class-prefix case matches the others.
            Itemlist = Itemlist != null ? Itemlist.OrderByDescending(x => x.sale_prc).ToList() : null;
            return Itemlist;
        }

        /// <summary>
        /// 拷贝生成订单对象
        /// </summary>
        /// <param name="userItem">订单商品对象</param> 
        /// <param name="AutoSplits">订单集合</param>
        private void CopyControls(UserItem userItem, List<UserItem> AutoSplits)
        {
            // Split copies keep the source GUID, so finding one means this line was already split
            // and nothing is added again.
            var ct = AutoSplits.Find(x => x.GUID == userItem.GUID);
            if (ct == null)
            {
                // One pass per started unit. Zero or negative quantity adds nothing, and a
                // fractional quantity adds one extra pass for its remainder.
                for (int i = 0; i < userItem.item_qty; i++)
                {
                    UserItem newctl = new UserItem(UserItem.Style.Common, userItem.itemInfo, null);
                    newctl = CopyControlValue(newctl, userItem);
                    // Only the last pass of a fractional quantity has less than 1 left. For qty
                    // 2.5, passes i=0 and i=1 leave 2.5 and 1.5 and keep qty 1, and i=2 leaves
                    // 0.5, which becomes that line's quantity.
                    if (userItem.item_qty - i < 1)
                    {
                        newctl.item_qty = userItem.item_qty - i;
                    }
                    newctl.IsScanAmt = userItem.IsScanAmt;
                    // A scanned-amount line carries a fixed amount rather than qty * price, so its
                    // sale_amt is shared out by qty instead of being recomputed from price.
                    if (userItem.IsScanAmt)
                    {
                        // The amount is split in proportion to quantity. With sale_amt 25 and qty
                        // 2.5, the lines get 10, 10 and 5, adding back to 25.
                        newctl.sale_amt = userItem.sale_amt * newctl.item_qty / userItem.item_qty;
                    }
                    else
                    {
                        // For qty 2.5 at price 4, this gives 4, 4 and 2.
                        newctl.sale_amt = newctl.item_qty * userItem.sale_prc;
                    }
                    // Numbers each new line by its position in AutoSplits, replacing the Order
                    // copied from the source.
                    newctl.Order = AutoSplits.Count + 1;

                    AutoSplits.Add(newctl);
                }

            }
        }

        /// <summary>
        /// 拷贝生成订单对象
        /// </summary>
        /// <param name="userItem">订单商品对象</param> 
        /// <param name="AutoSplits">订单集合</param>
        private void CopyControls(UserItemNew userItem, List<UserItemNew> AutoSplits)
        {
            var ct = AutoSplits.Find(x => x.GUID == userItem.GUID);
            if (ct == null)
            {
                // Same splitting as the UserItem overload. For qty 3.5 at price 2, it adds lines
                // of qty 1, 1, 1 and 0.5 with amounts 2, 2, 2 and 1.
                for (int i = 0; i < userItem.item_qty; i++)
                {
                    UserItemNew newctl = new UserItemNew(UserItemNew.Style.Common, userItem.itemInfo, null);
                    newctl = CopyControlValue(newctl, userItem);
                    if (userItem.item_qty - i < 1)
                    {
                        newctl.item_qty = userItem.item_qty - i;
                    }

                    // The amount here is always quantity times price, even though CopyControlValue
                    // copies IsScanAmt onto the new line.
                    newctl.sale_amt = newctl.item_qty * userItem.sale_prc;

                    newctl.Order = AutoSplits.Count + 1;
                    AutoSplits.Add(newctl);
                }

            }
        }

        /// <summary>
        /// 商品拷贝添加时候 属性复制
        /// </summary>
        /// <param name="newCtrl"></param>
        /// <param name="oldCtrl"></param>
        /// <param name="GUID"></param>
        /// <returns></returns>
        private UserItem CopyControlValue(UserItem newCtrl, UserItem oldCtrl,  string GUID = "")
        {
            // Copies the item and pricing fields by reference assignment, so the new line shares
            // itemInfo and the other reference-typed values with the source.
            newCtrl.itemInfo = oldCtrl.itemInfo;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.round_amt = oldCtrl.round_amt;
            newCtrl.sale_prc = oldCtrl.sale_prc;
            newCtrl.SaleMan = oldCtrl.SaleMan;
            newCtrl.SaleManName = oldCtrl.SaleManName;
            newCtrl.is_integral = oldCtrl.is_integral;
            newCtrl.Barcode = oldCtrl.Barcode;
            newCtrl.item_name = oldCtrl.item_name;
            newCtrl.item_unit = oldCtrl.item_unit;
            newCtrl.discount_info = oldCtrl.discount_info;
            newCtrl.discount = oldCtrl.discount;
            newCtrl.scanWeight = oldCtrl.scanWeight;

            // Each copy starts as exactly one unit. The callers overwrite item_qty for a
            // fractional remainder and recompute sale_amt afterwards.
            newCtrl.item_qty = 1;
            newCtrl.colorId = oldCtrl.colorId;
            newCtrl.cmId = oldCtrl.cmId;
            newCtrl.colorName = oldCtrl.colorName;
            newCtrl.cmName = oldCtrl.cmName;
            newCtrl.colorcmBar = oldCtrl.colorcmBar;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.org_prc = oldCtrl.org_prc;
            // sale_amt starts at one unit's price to match item_qty 1.
            newCtrl.sale_amt = oldCtrl.sale_prc;
            newCtrl.is_Give = oldCtrl.is_Give;
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            // The source Order is carried over, but CopyControls replaces it with the line's
            // position.
            newCtrl.Order = oldCtrl.Order;
            newCtrl.is_MasterGive = oldCtrl.is_MasterGive;
            newCtrl.power_id = oldCtrl.power_id;
            // With no GUID given, the copy inherits the source GUID. CopyControls relies on this
            // to detect lines it has already split.
            if (string.IsNullOrEmpty(GUID))
                newCtrl.GUID = oldCtrl.GUID;
            else
                newCtrl.GUID = GUID;

            return newCtrl;
        }

        /// <summary>
        /// 商品拷贝添加时候 属性复制
        /// </summary>
        /// <param name="newCtrl"></param>
        /// <param name="oldCtrl"></param>
        /// <param name="GUID"></param>
        /// <returns></returns>
        private UserItemNew CopyControlValue(UserItemNew newCtrl, UserItemNew oldCtrl,string GUID = "")
        {
            // Same copy as the UserItem overload, with IsScanAmt and Height also carried over.
            newCtrl.IsScanAmt = oldCtrl.IsScanAmt;
            newCtrl.itemInfo = oldCtrl.itemInfo;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.scanWeight = oldCtrl.scanWeight;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.round_amt = oldCtrl.round_amt;
            newCtrl.sale_prc = oldCtrl.sale_prc;
            newCtrl.SaleMan = oldCtrl.SaleMan;
            newCtrl.SaleManName = oldCtrl.SaleManName;
            newCtrl.is_integral = oldCtrl.is_integral;
            newCtrl.Barcode = oldCtrl.Barcode;
            newCtrl.item_name = oldCtrl.item_name;
            newCtrl.item_unit = oldCtrl.item_unit;
            newCtrl.discount_info = oldCtrl.discount_info;
            newCtrl.discount = oldCtrl.discount;
            newCtrl.scanWeight = oldCtrl.scanWeight;

            // As above, the copy is one unit priced at sale_prc until the caller adjusts it.
            newCtrl.item_qty = 1;
            newCtrl.colorId = oldCtrl.colorId;
            newCtrl.cmId = oldCtrl.cmId;
            newCtrl.colorName = oldCtrl.colorName;
            newCtrl.cmName = oldCtrl.cmName;
            newCtrl.colorcmBar = oldCtrl.colorcmBar;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.org_prc = oldCtrl.org_prc;
            newCtrl.sale_amt = oldCtrl.sale_prc;
            newCtrl.is_Give = oldCtrl.is_Give;
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            newCtrl.Order = oldCtrl.Order;
            newCtrl.is_MasterGive = oldCtrl.is_MasterGive;
            newCtrl.power_id = oldCtrl.power_id;
            newCtrl.Height = oldCtrl.Height;
            // An empty or null GUID keeps the source GUID; any other value gives the copy that
            // GUID instead.
            if (string.IsNullOrEmpty(GUID))
                newCtrl.GUID = oldCtrl.GUID;
            else
                newCtrl.GUID = GUID;

            return newCtrl;
        }

        /// <summary>
        /// These helpers are created once per service instance and live as long as it does.
        /// </summary>
        private DalSalePrice dalprice = new DalSalePrice();

        private BizSpecX_Y bizSpecX_Y = new BizSpecX_Y();

        private BizSpecMorePQ bizSpecMorePQ = new BizSpecMorePQ();
    }
}
