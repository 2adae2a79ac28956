/*
 * Recalculates the prices of a sales order's lines by applying three kinds of promotion rules in a
 * fixed order: multi-buy discounts, buy-and-give rules, and amount-threshold rules that give
 * gifts, take money off or discount prices. OrderRecalculatePrice first loads any missing rules.
 * For each rule, an AutoSplit overload copies the matching lines of OldDatas into AutoSplits as
 * unit-sized rows, and the paired pricing method then reprices and tags those rows in place. A
 * source line is split only once, so later rules see rows as earlier rules left them and skip rows
 * whose SpecType was changed. CombinationControls finally regroups AutoSplits by source line,
 * price and sheet and appends merged rows to Datas.
 */
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
  /// <summary>
  /// Holds no per-order state of its own; all working data lives on the PromotionComputingCenter
  /// passed in.
  /// </summary>
  public class PromotionComputingCenterServiceBak
  {
    /// <summary>
    /// Data access used only by GetPosSpecGive to fetch the buy-and-give rules for the current
    /// branch.
    /// </summary>
    private DalSalePrice dalprice = new DalSalePrice();
    /// <summary>
    /// Source of the multi-buy discount rules, queried by GetPromotion only when the center holds
    /// none.
    /// </summary>
    private BizSpecMorePQ bizSpecMorePQ = new BizSpecMorePQ();
    /// <summary>
    /// 重新计算
    /// </summary>
    /// <param name="promotion">所有的dgv行</param>
    public PromotionComputingCenter<UserItem> OrderRecalculatePrice(PromotionComputingCenter<UserItem> promotion)
    {
      // Returns null without touching anything when there are no source lines; otherwise it
      // mutates and returns the same instance. The steps must run in this order: rules are loaded
      // before calculation, and merging reads AutoSplits as the calculation left them. AutoSplits
      // and Datas must already be non-null lists.
      if (promotion == null || promotion.OldDatas == null || promotion.OldDatas.Count <= 0)
        return null;
      //1、促销取数据
      GetPromotion(promotion);
      //2、做促销计算
      PromotionCalculation(promotion);
      //3、合并未加入赠品
      CombinationControls(promotion);

      return promotion;
    }
    #region 比较是否有未加入赠品的
    /// <summary>
    /// 比较是否有未加入赠品的
    /// </summary>
    /// <param name="promotion"></param>
    private void CombinationControls(PromotionComputingCenter<UserItem> promotion)
    {
      // Nothing is appended to Datas when no rule split any line. Datas is not cleared here, so
      // rows go after whatever it already holds.
      if (promotion.AutoSplits.Count > 0)
      {
        var cp = new List<CombinationPromotion>();
        foreach (var item in promotion.OldDatas)
        {
          // Split rows keep their source line's GUID, so this collects every unit row made from
          // this line.
          var autosplit = promotion.AutoSplits.FindAll(x => x.GUID == item.GUID);
          if (autosplit.Count > 0)
          {
            var qty = item.item_qty;
            foreach (var AutpSplit in autosplit)
            {
              // Each distinct price and sheet pair of a line is emitted once; cp remembers the
              // pairs already merged.
              if (cp.Find(x => x.GUID == AutpSplit.GUID && x.sale_prc == AutpSplit.sale_prc
                  && x.SpecSheet == AutpSplit.SpecSheet) != null)
                continue;
              cp.Add(new CombinationPromotion { GUID = AutpSplit.GUID, sale_prc = AutpSplit.sale_prc, SpecSheet = AutpSplit.SpecSheet });
              // All rows of this group are merged into one new row whose quantity is their total.
              var result = promotion.AutoSplits.FindAll(x => x.GUID == AutpSplit.GUID && x.sale_prc == AutpSplit.sale_prc
                  && x.SpecSheet == AutpSplit.SpecSheet);
              // The merged row starts from the source line's values and then takes the promotion
              // fields and price from the split row. It gets a fresh GUID and an Order after the
              // current end of Datas.
              var another = new UserItem(UserItem.Style.UnPayment, item.itemInfo);
              another = CopyControlValue(another, item);
              another.Order = promotion.Datas.Count + 1;
              another.GUID = Guid.NewGuid().ToString("N");
              another.SpecSheet = AutpSplit.SpecSheet;
              another.SpecType = AutpSplit.SpecType;
              another.is_Give = AutpSplit.is_Give;
              another.is_MasterGive = AutpSplit.is_MasterGive;
              another.discount_info = AutpSplit.discount_info;
              // qty tracks how much of the source line is still unassigned. Example: a line of 3
              // is split into two rows at 10 with no sheet and one gift row at 0 on sheet S. The
              // first group totals 2, so qty drops to 1 and a row of 2 at 10 is added. The second
              // group totals 1, equal to qty, so a row of 1 at 0 is added and the loop stops.
              if (qty == result.Sum(x => x.item_qty))
              {
                qty = 0;
                another.item_qty = result.Sum(x => x.item_qty);
                another.sale_prc = AutpSplit.sale_prc;
                another.sale_amt = another.item_qty * another.sale_prc;
                promotion.Datas.Add(another);
                break;
              }
              else
              {
                qty = qty - result.Sum(x => x.item_qty);
                another.item_qty = result.Sum(x => x.item_qty);
                another.sale_prc = AutpSplit.sale_prc;
                another.sale_amt = another.item_qty * another.sale_prc;
                promotion.Datas.Add(another);
              }
            }
            // Any quantity not covered by the split rows becomes one extra row at the source
            // line's own price.
            if (qty > 0)
            {
              var donotAuto = new UserItem(UserItem.Style.UnPayment, item.itemInfo);
              donotAuto = CopyControlValue(donotAuto, item);
              donotAuto.Order = promotion.Datas.Count + 1;
              donotAuto.GUID = Guid.NewGuid().ToString("N");
              donotAuto.item_qty = qty;
              donotAuto.sale_amt = qty * donotAuto.sale_prc;
              promotion.Datas.Add(donotAuto);
            }
          }
          else
          {
            // Lines that no rule split are copied through with their quantity and amount, gaining
            // only a new GUID and Order.
            var another = new UserItem(UserItem.Style.UnPayment, item.itemInfo);
            another = CopyControlValue(another, item);
            another.Order = promotion.Datas.Count + 1;
            another.GUID = Guid.NewGuid().ToString("N");
            another.item_qty = item.item_qty;
            another.sale_amt = item.sale_amt;
            promotion.Datas.Add(another);
          }
        }
      }
    }
    #endregion

    #region 获取促销数据
    /// <summary>
    /// 获取促销数据
    /// </summary>
    /// <param name="promotion"></param>
    private void GetPromotion(PromotionComputingCenter<UserItem> promotion)
    {
      // Each list is fetched only when absent or empty, so rules already present on the center are
      // reused.
      if (promotion.SpecGiveResult == null)
        promotion.SpecGiveResult = GetPosSpecGive();
      // Sorted by moreValue descending, so the rule with the highest threshold is processed first
      // and gets the first claim on eligible rows.
      if (promotion.SaleMoreAddList == null || promotion.SaleMoreAddList.Count <= 0)
        promotion.SaleMoreAddList = BizSalePriceInstance.GetLoadSaleMoreAddList(promotion.VipTypeNo).OrderByDescending(t => t.moreValue).ToList();
      if (promotion.PosSpecMorePQs == null || promotion.PosSpecMorePQs.Count <= 0)
      {
        promotion.PosSpecMorePQs = bizSpecMorePQ.GetSpecMorePQ();
      }
    }
    #endregion

    #region 获取买一送一促销信息
    /// <summary>
    /// 获取买一送一促销信息
    /// </summary>
    /// <returns></returns>
    private SpecGiveResult GetPosSpecGive(string viptype_no = "")
    {
      // GetPromotion calls this with the default empty VIP type. On any exception the error is
      // logged and the freshly constructed model is returned in place of the data-layer result, so
      // the exception never reaches the caller.
      SpecGiveResult model = new SpecGiveResult();
      try
      {
        model = dalprice.GetPosSaleSpecGive(SysPara.softid, SysPara.BranchNo, viptype_no);
      }
      catch (Exception ex)
      {
        Log.Error("获取买一送一促销信息失败：", ex);
      }
      return model;
    }
    #endregion

    #region 促销计算
    /// <summary>
    /// 促销计算
    /// </summary>
    /// <param name="promotion"></param>
    private void PromotionCalculation(PromotionComputingCenter<UserItem> promotion)
    {
      //1、多买多折促销
      if (promotion.PosSpecMorePQs?.Count > 0)
      {
        // The matching lines are split before each rule is priced, because SpecMorePQ reads only
        // AutoSplits. Rows repriced here get an E or F SpecType, which no later filter accepts, so
        // they drop out of the remaining rules.
        foreach (var evenGive in promotion.PosSpecMorePQs)
        {
          //1、自动转拆
          AutoSplit(promotion, evenGive);
          //2.多买多折
          SpecMorePQ(promotion, evenGive);
        }
      }

      //2、买一送一
      if (promotion.SpecGiveResult != null && promotion.SpecGiveResult.bResult)
      {
        // Runs only when the rule fetch reported success, and rules with no gift entries are
        // skipped.
        foreach (var evenGive in promotion.SpecGiveResult.EvevGiveList)
        {
          if (evenGive.gList == null || evenGive.gList.Count <= 0)
            continue;
          //1、自动转拆
          AutoSplit(promotion, evenGive);
          //2.买一送一
          BuyOneGetOneFree(promotion, evenGive);
        }
      }

      //3、特价让利 、 商品加价购
      if (promotion.SaleMoreAddList != null && promotion.SaleMoreAddList.Count > 0)
      {
        // Rules of give_type 1 without gifts are skipped. Rules of other give types go through
        // even with an empty gift list.
        foreach (var evenGive in promotion.SaleMoreAddList)
        {
          if (!(evenGive.giftList != null && evenGive.giftList.Count > 0) && evenGive.give_type == 1)
            continue;
          //1、自动转拆
          AutoSplit(promotion, evenGive);
          //2.特价让利 、 商品加价购
          BuyOneGetOneFree(promotion, evenGive);
        }
      }
    }
    #endregion

    #region 多买多折
    /// <summary>
    /// 1.自动拆零
    /// </summary>
    /// <param name="promotion"></param>
    /// <param name="evenGive"></param>
    private void AutoSplit(PromotionComputingCenter<UserItem> promotion, PosSpecMorePQ evenGive)
    {
      // Copies matching source lines into AutoSplits as unit rows. A line matches by class prefix
      // (flag "1") or exact brand (flag "2"), and it also needs an accepted SpecType and an
      // itemcs_flag other than "1". Any other flag matches nothing. Exceptions are logged and
      // swallowed, so AutoSplits keeps whatever was added before a failure.
      try
      {
        List<UserItem> userItems = new List<UserItem>();
        switch (evenGive.clsbrand_flag)
        {
          case "1":
            // Compares the first min(length) characters of cls_no with clsbrand_no. With
            // clsbrand_no "0102", a cls_no of "010203" matches, while "01" is compared whole and
            // does not.
            userItems = promotion.OldDatas.FindAll(x => x.itemInfo.cls_no.Substring(0, x.itemInfo.cls_no.Length >= evenGive.clsbrand_no.Length ? evenGive.clsbrand_no.Length : x.itemInfo.cls_no.Length) == evenGive.clsbrand_no
              && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "00" || x.SpecType == "10" || x.SpecType == "01" || x.SpecType == "11" || x.SpecType == "30" || x.SpecType == "31")
              && x.itemInfo.itemcs_flag != "1");
            break;
          case "2":
            userItems = promotion.OldDatas.FindAll(x => (x.itemInfo.brand_no == evenGive.clsbrand_no) && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20"
                || x.SpecType == "00"
                || x.SpecType == "10"
                || x.SpecType == "01"
                || x.SpecType == "11"
                || x.SpecType == "30"
                || x.SpecType == "31")
                && x.itemInfo.itemcs_flag != "1");
            break;
        }

        foreach (UserItem item in userItems)
        {
          // CopyControls skips a line whose GUID is already in AutoSplits, so a line split by an
          // earlier rule is not duplicated.
          CopyControls(item, promotion.AutoSplits);
        }
      }
      catch (Exception ex)
      {
        Log.Error(ex);
      }
    }
    private void SpecMorePQ(PromotionComputingCenter<UserItem> promotion, PosSpecMorePQ evenGive)
    {
      try
      {
        // The spectopq setting widens the accepted SpecTypes. When it is "1", rows already
        // carrying the other listed SpecTypes are repriced by this rule too; otherwise only blank,
        // AS or 20 rows are. Zero-priced rows are always excluded.
        string spectotype = BizSystem.GetValue(SysIds.spectopq, false);//1：扣率促销单品优先 0全场
        List<UserItem> userItems = new List<UserItem>();
        if (spectotype != "1")
        {
          switch (evenGive.clsbrand_flag)
          {
            case "1":
              userItems = promotion.AutoSplits.FindAll(x => x.itemInfo.cls_no.Substring(0, x.itemInfo.cls_no.Length >= evenGive.clsbrand_no.Length ? evenGive.clsbrand_no.Length : x.itemInfo.cls_no.Length) == evenGive.clsbrand_no
                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") //在做的促销
                && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
              break;
            case "2":
              userItems = promotion.AutoSplits.FindAll(x => (x.itemInfo.brand_no == evenGive.clsbrand_no) && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") //在做的促销
                && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                );
              break;
          }
        }
        else
        {

          switch (evenGive.clsbrand_flag)
          {
            case "1":
              userItems = promotion.AutoSplits.FindAll(x => x.itemInfo.cls_no.Substring(0, x.itemInfo.cls_no.Length >= evenGive.clsbrand_no.Length ? evenGive.clsbrand_no.Length : x.itemInfo.cls_no.Length) == evenGive.clsbrand_no
                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20"
                || x.SpecType == "00"
                || x.SpecType == "10"
                || x.SpecType == "01"
                || x.SpecType == "11"
                || x.SpecType == "30"
                || x.SpecType == "31") //在做的促销
                && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
              break;
            case "2":
              userItems = promotion.AutoSplits.FindAll(x => (x.itemInfo.brand_no == evenGive.clsbrand_no) && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20"
                || x.SpecType == "00"
                || x.SpecType == "10"
                || x.SpecType == "01"
                || x.SpecType == "11"
                || x.SpecType == "30"
                || x.SpecType == "31") //在做的促销
                && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                );
              break;
          }

        }

        // With no matching rows every row is left untouched.
        if (userItems.Count == 0)
        {
          return;
        }
        // The threshold applies to the total quantity across all matching rows, not per item.
        // Example: more_value 3 and unit rows at 10, 10 and 12, with prc_zk "1" and prc_zkrate
        // 0.8, give prices 8, 8 and 9.6.
        decimal qty = userItems.Sum(t => t.item_qty);
        if (qty >= evenGive.more_value)
        {
          string prc_zk = evenGive.prc_zk;
          foreach (var item in userItems)
          {
            // prc_zk picks the price base. "0" makes prc_zkrate itself the price, and "1"
            // multiplies the current price. "2" multiplies the catalogue sale price and "3" the
            // VIP price, each using the big-unit price for unit_type B. Any other value keeps the
            // price and only retags the row.
            if (prc_zk == "0")
            {
              item.sale_prc = evenGive.prc_zkrate;
            }
            else if (prc_zk == "1")
            {
              item.sale_prc = item.sale_prc * evenGive.prc_zkrate;
            }
            else if (prc_zk == "2")
            {
              item.sale_prc = item.unit_type == "B" ? item.itemInfo.big_saleprc * evenGive.prc_zkrate : item.itemInfo.sale_prc * evenGive.prc_zkrate;
            }
            else if (prc_zk == "3")
            {
              item.sale_prc = item.unit_type == "B" ? item.itemInfo.big_vipprc * evenGive.prc_zkrate : item.itemInfo.vip_prc * evenGive.prc_zkrate;
            }
            item.sale_amt = item.sale_prc * item.item_qty;
            // SpecType is E for class rules or F for brand rules, followed by prc_zk, so it
            // records which pricing branch was used.
            item.SpecType = (evenGive.clsbrand_flag == "1" ? "E" : "F") + prc_zk;
            item.SpecSheet = evenGive.sheet_no;
            item.discount_info = BizCommon.GetSpectype(item.SpecType);
            item.is_integral = evenGive.is_integral;
            item.itemInfo.is_integral = evenGive.is_integral;
          }
        }
      }
      catch (Exception ex)
      {
        // Failures are logged, and rows repriced before the failure keep their new prices.
        Log.Error(ex);
      }
    }
    #endregion

    #region 买一送一
    /// <summary>
    /// 1.自动拆零
    /// </summary>
    /// <param name="promotion"></param>
    /// <param name="evenGive"></param>
    private void AutoSplit(PromotionComputingCenter<UserItem> promotion, EvenGive evenGive)
    {
      // Gathers condition lines by item ("0"), class prefix ("1") or brand ("2"), plus the lines
      // of each gift entry with gGive_type "0". Lines flagged is_Give or is_MasterGive, or with a
      // SpecType other than blank, AS or 20, are left out. Both sets are split into unit rows. A
      // line that is both a condition and a gift is split once, because CopyControlsBak skips
      // GUIDs already present.
      List<UserItem> masterItems = new List<UserItem>();
      List<UserItem> giveItems = new List<UserItem>();
      switch (evenGive.clsbrand_flag)
      {
        case "0":
          masterItems = promotion.OldDatas.FindAll(x => x.itemInfo.item_id == evenGive.item_id && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give);
          break;
        case "1":
          masterItems = promotion.OldDatas.FindAll(x => x.itemInfo.cls_no.Substring(0, x.itemInfo.cls_no.Length >= evenGive.clsbrand_no.Length ? evenGive.clsbrand_no.Length : x.itemInfo.cls_no.Length) == evenGive.clsbrand_no && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give); ;
          break;
        case "2":
          masterItems = promotion.OldDatas.FindAll(x => (x.itemInfo.brand_no == evenGive.clsbrand_no) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give);
          break;
      }
      foreach (var item in evenGive.gList)
      {
        if (item.gGive_type == "0")
          giveItems.AddRange(promotion.OldDatas.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give));
      }
      foreach (UserItem item in masterItems)
      {
        CopyControlsBak(item, promotion.AutoSplits);
      }
      foreach (UserItem item in giveItems)
      {
        CopyControlsBak(item, promotion.AutoSplits);
      }
    }
    private void BuyOneGetOneFree(PromotionComputingCenter<UserItem> promotion, EvenGive evenGive)
    {
      List<UserItem> masterItems = new List<UserItem>();
      List<UserItem> giveItems = new List<UserItem>();
      switch (evenGive.clsbrand_flag)
      {
        case "0":
          // Condition rows are ordered by descending price, so the dearest rows satisfy the
          // condition first.
          masterItems = promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == evenGive.item_id && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give)?.OrderByDescending(x => x.sale_prc).ToList();
          break;
        case "1":
          masterItems = promotion.AutoSplits.FindAll(x => x.itemInfo.cls_no.Substring(0, x.itemInfo.cls_no.Length >= evenGive.clsbrand_no.Length ? evenGive.clsbrand_no.Length : x.itemInfo.cls_no.Length) == evenGive.clsbrand_no && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give)?.OrderByDescending(x => x.sale_prc).ToList();
          break;
        case "2":
          masterItems = promotion.AutoSplits.FindAll(x => (x.itemInfo.brand_no == evenGive.clsbrand_no) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give)?.OrderByDescending(x => x.sale_prc).ToList();
          break;
      }
      // moreValue is compared with the number of unit rows, so a rule needing 3 does nothing while
      // fewer than three eligible rows exist.
      if (masterItems.Count <= 0 || evenGive.moreValue > masterItems.Count) return;
      foreach (var item in evenGive.gList)
      {
        if (item.gGive_type == "0")
          giveItems.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give));
      }
      // Stops when there is nothing to give: no gift rows in the order and no gift entry of
      // gGive_type "1".
      if ((!(giveItems.Count > 0)) && evenGive.gList.Find(x => x.gGive_type == "1") == null)
        return;
      if (giveItems.Count > 0)
      {
        // Gift rows are also ordered dearest first, so AutomaticGive hands out the most expensive
        // eligible rows.
        giveItems = giveItems.OrderByDescending(x => x.sale_prc).ToList();
        AutomaticGive(masterItems, giveItems, promotion, evenGive);
      }
      // gGive_type "1" entries contribute an amount off per completed condition set, and their
      // gGive_amtqty values are summed.
      var amtqty = evenGive.gList.FindAll(x => x.gGive_type == "1").Sum(x => x.gGive_amtqty);
      // Rows just turned into gifts are excluded, but rows marked as conditions stay in and share
      // the deduction.
      masterItems = masterItems.Where(x => !x.is_Give).ToList();
      if (amtqty > 0 && masterItems.Count > 0)
      {
        var money = masterItems.Sum(x => x.sale_amt);
        // Example: three condition rows of 10 with moreValue 2 and amtqty 5 give yf = floor(3 / 2)
        // × 5 = 5 off the 30 total. Each of the first two rows becomes about (10 − 10 / 30 × 5) ≈
        // 8.33, and the last row takes what keeps the total at 25.
        var yf = Math.Floor(masterItems.Count / evenGive.moreValue) * amtqty;
        for (int i = 0; i < masterItems.Count; i++)
        {
          // The last row absorbs rounding: its price is money − yf minus what the other rows now
          // hold, floored at 0.
          if (i + 1 == masterItems.Count)
          {
            decimal other = masterItems.Sum(x => x.sale_amt) - masterItems[i].sale_amt;
            decimal now = money - yf - other;
            if (now < 0) now = 0;
            BizPrice.ChangePrice(masterItems[i], now, false);
          }
          else
          {
            // Every other row gives up a share of yf in proportion to its amount, converted back
            // to a unit price through FormatPrice. Negative results become 0.
            decimal now = UtilityHandler.ToDecimal(BizCommon.FormatPrice((masterItems[i].sale_amt - masterItems[i].sale_amt / money * yf) / masterItems[i].item_qty));
            if (now < 0) now = 0;
            BizPrice.ChangePrice(masterItems[i], now, false);
          }
          // The amount is set equal to the unit price, which matches the unit-quantity rows
          // produced by splitting.
          masterItems[i].sale_amt = masterItems[i].sale_prc;
          masterItems[i].SpecSheet = evenGive.sheet_no;
          masterItems[i].SpecType = "B1";
          masterItems[i].discount_info = BizCommon.GetSpectype("B1");
          masterItems[i].is_integral = evenGive.IsIntegral;
          masterItems[i].itemInfo.is_integral = evenGive.IsIntegral;
        }
      }
    }
    private void AutomaticGive(List<UserItem> userItems, List<UserItem> giveItems, PromotionComputingCenter<UserItem> promotion, EvenGive evenGive)
    {
      // Condition rows whose item also appears among the gifts are moved to the end by
      // GetConditions. They are therefore counted as conditions last and stay available as gifts
      // longer. Results are written back by Order, which GetConditions copies into Sort.
      var conditions = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null));
      var giveOrders = GetConditions(giveItems, null, true);

      decimal totalqty = 0;
      List<int> sorts = new List<int>();
      foreach (var item in conditions)
      {
        // A condition already promised as a gift is never counted.
        if (item.IsGive) continue;
        sorts.Add(item.Sort);
        totalqty += item.num;
        item.IsCondition = true;
        // Split rows share their source line's GUID. This therefore blocks the first still-free
        // gift wrapper from the same source line, so that line cannot give away the unit just
        // counted.
        var giveOrder1 = giveOrders.Find(x => x.GUID == item.GUID && !x.IsCondition && !x.IsGive);
        if (giveOrder1 != null) giveOrder1.IsCondition = true;
        // Quantities build up until moreValue is reached, then the counter resets and a round of
        // gifts is given. Example: moreValue 2, one line of three units of A, gift entry A × 1.
        // Units 1 and 2 become conditions and block gift wrappers 1 and 2. Gift wrapper 3 is
        // given, and condition 3 is marked IsGive so it is not counted again.
        if (totalqty < evenGive.moreValue) continue;
        totalqty = 0;
        foreach (var oitem in evenGive.gList)
        {
          if (oitem.gGive_type == "1") continue;
          decimal all_amtqty = oitem.gGive_amtqty;
          foreach (var giveOrder in giveOrders)
          {
            if (all_amtqty <= 0) break;
            if (oitem.gGive_Itemid != giveOrder.item_id) continue;
            if (giveOrder.IsGive || giveOrder.IsCondition) continue;
            if (giveOrder.IsGiveLimit) continue;
            // Each gift entry gives at most gGive_amtqty rows, each charged gAddAmt spread evenly
            // per unit and never below 0. A zero gGive_amtqty gives nothing, because the check
            // above stops the loop before the division.
            all_amtqty--;
            giveOrder.IsGive = true;
            giveOrder.AddPrice = oitem.gAddAmt / oitem.gGive_amtqty;
            if (giveOrder.AddPrice < 0) giveOrder.AddPrice = 0;
            // Giving a gift marks the conditions counted since the last gift as consumed (IsOK)
            // and starts a new set.
            conditions.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
            sorts.Clear();
            var item1 = conditions.Find(x => x.item_id == giveOrder.item_id && !x.IsCondition && !x.IsGive);
            if (item1 != null) item1.IsGive = true;
          }
        }
      }
      // Given rows are written back with the add-on price as both price and amount, tagged B0.
      foreach (var giveOrder in giveOrders)
      {
        if (!giveOrder.IsGive) continue;
        var Control = promotion.AutoSplits.Find(x => x.Order == giveOrder.Sort);
        if (Control == null)
        {
          continue;
        }
        Control.is_Give = true;
        Control.sale_amt = Control.sale_prc = giveOrder.AddPrice;
        Control.SpecSheet = evenGive.sheet_no;
        Control.SpecType = "B0";
        Control.discount_info = BizCommon.GetSpectype("B0");
        Control.is_integral = evenGive.IsIntegral;
        Control.itemInfo.is_integral = evenGive.IsIntegral;
      }
      // Only conditions that actually earned a gift are flagged is_MasterGive. Counted rows of an
      // incomplete set stay untouched.
      foreach (var item in conditions)
      {
        if (!item.IsOK) continue;
        var Control = promotion.AutoSplits.Find(x => x.Order == item.Sort);
        if (Control == null)
        {
          continue;
        }
        Control.is_MasterGive = true;
        Control.SpecSheet = evenGive.sheet_no;
        Control.SpecType = "B0";
        Control.discount_info = BizCommon.GetSpectype("B0");
        Control.is_integral = evenGive.IsIntegral;
        Control.itemInfo.is_integral = evenGive.IsIntegral;
      }
    }
    public List<OrderItemCondition> GetConditions(List<UserItem> orderItems, List<UserItem> TsItems, bool IsGive = false)
    {
      // For condition lists, when some but not all rows share an item with TsItems, those rows are
      // moved to the end. RemoveAll and AddRange act on the list passed in, so the caller's list
      // is reordered as well.
      if (!IsGive)
      {
        if (TsItems?.Count > 0 && TsItems.Count < orderItems.Count)
        {
          orderItems.RemoveAll(x => TsItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null);
          orderItems.AddRange(TsItems);
        }
      }
      List<OrderItemCondition> orderConditions = new List<OrderItemCondition>();
      // A null list yields an empty result, because the lifted comparison with a null Count is
      // false.
      for (int i = 0; i < orderItems?.Count; i++)
      {
        OrderItemCondition temp = new OrderItemCondition()
        {
          GUID = orderItems[i].GUID,
          num = orderItems[i].item_qty,
          Sort = orderItems[i].Order,
          item_id = orderItems[i].itemInfo.item_id,
          Price = orderItems[i].sale_prc
        };
        orderConditions.Add(temp);
      }
      return orderConditions;
    }
    #endregion
    #region 特价让利 、 商品加价购
    /// <summary>
    /// 1.自动拆零
    /// </summary>
    /// <param name="promotion"></param>
    /// <param name="evenGive"></param>
    private void AutoSplit(PromotionComputingCenter<UserItem> promotion, BizSaleMoreModel evenGive)
    {
      // Flag "*" takes every source line with no SpecType or flag filter. Flags "0" and "2" match
      // item id or brand against CombineItem, and "1" treats each CombineItem as a class prefix.
      // Gift lines are gathered as in the buy-and-give overload, but split with CopyControls.
      List<UserItem> masterItems = new List<UserItem>();
      List<UserItem> giveItems = new List<UserItem>();
      switch (evenGive.clsbrand_flag)
      {
        case "*":
          masterItems = promotion.OldDatas;
          break;
        case "0":
          masterItems = promotion.OldDatas.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.item_id.ToStringEx()) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give);
          break;
        case "1":
          List<UserItem> can = promotion.OldDatas.FindAll(x => !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give);
          for (int i = 0; i < evenGive.CombineItem.Count; i++)
          {
            foreach (var item in can)
            {
              // A line matching several prefixes is added once per match, and CopyControls ignores
              // the repeats by GUID.
              if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : item.itemInfo.cls_no.Length) == evenGive.CombineItem[i])
                masterItems.Add(item);
            }
          }
          break;
        case "2":
          masterItems = promotion.OldDatas.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give);
          break;
      }
      foreach (var item in evenGive.giftList)
      {
        if (item.gGive_type == "0")
          giveItems.AddRange(promotion.OldDatas.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give));
      }
      foreach (UserItem item in masterItems)
      {
        CopyControls(item, promotion.AutoSplits);
      }
      foreach (UserItem item in giveItems)
      {
        CopyControls(item, promotion.AutoSplits);
      }
    }
    private void BuyOneGetOneFree(PromotionComputingCenter<UserItem> promotion, BizSaleMoreModel evenGive)
    {
      List<UserItem> masterItems = new List<UserItem>();
      List<UserItem> giveItems = new List<UserItem>();
      switch (evenGive.clsbrand_flag)
      {
        case "*":
          // Flag "*" accepts every eligible split row. The class branch below builds its list in
          // CombineItem order without sorting by price.
          masterItems = promotion.AutoSplits.FindAll(x => !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give)?.OrderByDescending(x => x.sale_prc).ToList();
          break;
        case "0":
          masterItems = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.item_id.ToStringEx()) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give)?.OrderByDescending(x => x.sale_prc).ToList();
          break;
        case "1":
          List<UserItem> can = promotion.AutoSplits.FindAll(x => !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give);
          for (int i = 0; i < evenGive.CombineItem.Count; i++)
          {
            foreach (var item in can)
            {
              if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : item.itemInfo.cls_no.Length) == evenGive.CombineItem[i])
                masterItems.Add(item);
            }
          }
          break;
        case "2":
          masterItems = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give)?.OrderByDescending(x => x.sale_prc).ToList();
          break;
      }
      // Here moreValue is an amount: the rule applies only when the eligible rows' sale_amt totals
      // at least moreValue.
      if (masterItems.Count <= 0 || evenGive.moreValue > masterItems.Sum(x => x.sale_amt)) return;
      foreach (var item in evenGive.giftList)
      {
        if (item.gGive_type == "0")
          giveItems.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && !x.is_Give));
      }
      // For give_type 1 the rule stops when neither gift rows nor a gGive_type "1" entry exist;
      // other give types continue.
      if ((!(giveItems.Count > 0)) && evenGive.giftList.Find(x => x.gGive_type == "1") == null && evenGive.give_type == 1)
        return;
      if (evenGive.give_type == 1)
      {
        var msg = 0;
        if (giveItems.Count > 0)
        {
          giveItems = giveItems.OrderByDescending(x => x.sale_prc).ToList();
          msg = AutomaticGive(masterItems, giveItems, promotion, evenGive);
        }

        // When AutomaticGive has already completed SelQty or more gift rounds, no amount is taken
        // off.
        if (msg >= evenGive.SelQty)
          return;
        var amtqty = evenGive.giftList.FindAll(x => x.gGive_type == "1").Sum(x => x.gGive_amtqty);
        masterItems = masterItems.Where(x => !x.is_Give).ToList();
        if (amtqty > 0 && masterItems.Count > 0)
        {
          var money = masterItems.Sum(x => x.sale_amt);
          // yf counts completed thresholds by amount. Example: rows totalling 250 with moreValue
          // 100 and amtqty 20 give yf = floor(2.5) × 20 = 40. The 40 is spread over the rows as in
          // the buy-and-give overload and the rows are tagged C1.
          var yf = Math.Floor(money / evenGive.moreValue) * amtqty;
          for (int i = 0; i < masterItems.Count; i++)
          {
            if (i + 1 == masterItems.Count)
            {
              decimal other = masterItems.Sum(x => x.sale_amt) - masterItems[i].sale_amt;
              decimal now = money - yf - other;
              if (now < 0) now = 0;
              BizPrice.ChangePrice(masterItems[i], now, false);
            }
            else
            {
              decimal now = UtilityHandler.ToDecimal(BizCommon.FormatPrice((masterItems[i].sale_amt - masterItems[i].sale_amt / money * yf) / masterItems[i].item_qty));
              if (now < 0) now = 0;
              BizPrice.ChangePrice(masterItems[i], now, false);
            }
            masterItems[i].sale_amt = masterItems[i].sale_prc;
            masterItems[i].SpecSheet = evenGive.sheet_no;
            masterItems[i].SpecType = "C1";
            masterItems[i].discount_info = BizCommon.GetSpectype("C1");
            masterItems[i].is_integral = evenGive.IsIntegral;
            masterItems[i].itemInfo.is_integral = evenGive.IsIntegral;
          }
        }
      }
      else if (evenGive.give_type == 2)
      {
        // give_type 2 discounts the rows instead of giving gifts; other give types change nothing.
        DiscountPrice(masterItems, evenGive);
      }
    }


    private int AutomaticGive(List<UserItem> userItems, List<UserItem> giveItems, PromotionComputingCenter<UserItem> promotion, BizSaleMoreModel evenGive)
    {
      // giftMsg counts gift rounds that gave at least one row and is returned for the caller's
      // SelQty check.
      int giftMsg = 0;
      var conditions = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null));
      var giveOrders = GetConditions(giveItems, null, true);

      decimal totalqty = 0;
      List<int> sorts = new List<int>();
      foreach (var item in conditions)
      {
        if (item.IsGive) continue;
        sorts.Add(item.Sort);
        // The unit Price of each condition row is added up, so moreValue acts as an amount
        // threshold. Example: moreValue 100, rows at 60, 50 and 30, SelQty 1 and one free gift X.
        // The total reaches 110 at the second row, so one X row is given and giftMsg becomes 1.
        // The 30 row starts a set that never completes.
        totalqty += item.Price;
        item.IsCondition = true;
        var giveOrder1 = giveOrders.Find(x => x.GUID == item.GUID && !x.IsCondition && !x.IsGive);
        if (giveOrder1 != null) giveOrder1.IsCondition = true;
        if (totalqty < evenGive.moreValue) continue;
        totalqty = 0;
        // Each completed threshold allows up to SelQty rounds. Each round gives from the first
        // gift entry that still has a free matching row, then moves on to the next round.
        for (int j = 0; j < evenGive.SelQty; j++)
        {
          var isUpGiveMsg = false;
          foreach (var oitem in evenGive.giftList)
          {
            if (oitem.gGive_type == "1") continue;
            decimal all_amtqty = oitem.gGive_amtqty;
            foreach (var giveOrder in giveOrders)
            {
              if (all_amtqty <= 0) break;
              if (oitem.gGive_Itemid != giveOrder.item_id) continue;
              if (giveOrder.IsGive || giveOrder.IsCondition) continue;
              if (giveOrder.IsGiveLimit) continue;
              all_amtqty--;
              giveOrder.IsGive = true;
              giveOrder.AddPrice = oitem.gAddAmt / oitem.gGive_amtqty;
              if (giveOrder.AddPrice < 0) giveOrder.AddPrice = 0;
              conditions.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
              sorts.Clear();
              var item1 = conditions.Find(x => x.item_id == giveOrder.item_id && !x.IsCondition && !x.IsGive);
              if (item1 != null) item1.IsGive = true;
              isUpGiveMsg = true;
            }
            if (isUpGiveMsg)
            {
              giftMsg++;
              break;
            }
          }
        }
      }
      // Given rows take the add-on price as price and amount and are tagged C0.
      foreach (var giveOrder in giveOrders)
      {
        if (!giveOrder.IsGive) continue;
        var Control = promotion.AutoSplits.Find(x => x.Order == giveOrder.Sort);
        if (Control == null)
        {
          continue;
        }
        Control.is_Give = true;
        Control.sale_amt = Control.sale_prc = giveOrder.AddPrice;
        Control.SpecSheet = evenGive.sheet_no;
        Control.SpecType = "C0";
        Control.discount_info = BizCommon.GetSpectype("C0");
        Control.is_integral = evenGive.IsIntegral;
        Control.itemInfo.is_integral = evenGive.IsIntegral;
      }
      // Only conditions that earned a gift are flagged is_MasterGive and tagged C0.
      foreach (var item in conditions)
      {
        if (!item.IsOK) continue;
        var Control = promotion.AutoSplits.Find(x => x.Order == item.Sort);
        if (Control == null)
        {
          continue;
        }
        Control.is_MasterGive = true;
        Control.SpecSheet = evenGive.sheet_no;
        Control.SpecType = "C0";
        Control.discount_info = BizCommon.GetSpectype("C0");
        Control.is_integral = evenGive.IsIntegral;
        Control.itemInfo.is_integral = evenGive.IsIntegral;
      }
      return giftMsg;
    }
    private void DiscountPrice(List<UserItem> userItems, BizSaleMoreModel evenGive)
    {
      // The threshold sums sale_amt only over non-big-unit rows with SpecType blank, 20, 50 or AS,
      // no total-price change, and non-zero price and amount. The loop below then considers every
      // row passed in.
      var qty = userItems.Where(x => (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "20" || x.SpecType == "50" || x.SpecType == "AS") && x.unit_type != "B" && !x.IsChangeTotalPrice && x.sale_prc != 0 && x.sale_amt != 0).Sum(x => x.sale_amt);
      if (qty < evenGive.moreValue) return;
      foreach (var item in userItems)
      {
        // Rows with no SpecType get their current price times MoreZkRate. Math.Round uses banker's
        // rounding, so 11.115 becomes 11.12 and 11.125 also becomes 11.12.
        if (string.IsNullOrWhiteSpace(item.SpecType))
        {
          item.sale_prc = Math.Round(item.sale_prc * evenGive.MoreZkRate, 2);
          item.sale_amt = Math.Round(item.sale_prc * item.item_qty, 2);
        }
        else
        {
          // Rows already carrying a SpecType are discounted from the catalogue price, and only
          // when the result is lower than their current price and unit_type is A. Otherwise they
          // keep their price and their tags.
          decimal price = Math.Round(item.itemInfo.sale_prc * evenGive.MoreZkRate, 2);
          if (price < item.sale_prc && item.unit_type == "A")
          {
            item.sale_prc = price;
            item.sale_amt = Math.Round(item.sale_prc * item.item_qty, 2);
          }
          else
          {
            continue;
          }
        }
        item.SpecSheet = evenGive.sheet_no;
        item.SpecType = "C2";
        item.discount_info = BizCommon.GetSpectype("C2");
        item.is_integral = evenGive.IsIntegral;
        item.itemInfo.is_integral = evenGive.IsIntegral;
      }
    }
    #endregion
    #region
    /// <summary>
    /// 复制新行方法
    /// </summary>
    /// <param name="userItem"></param>
    /// <param name="AutoSplits"></param>
    /// <param name="moreQty"></param>
    private void CopyControls(UserItem userItem, List<UserItem> AutoSplits, decimal moreQty = 1)
    {
      //已经存在的不走
      if (AutoSplits.Any(x => x.GUID == userItem.GUID))
        return;
      // A line of exactly moreQty becomes one row. Otherwise it is cut into rows of moreQty, with
      // the last row holding any fractional remainder. Example with moreQty 1 and item_qty 2.5: i
      // = 0 and 1 give rows of 1, i = 2 leaves 0.5, and the loop ends at i = 3. Each row keeps the
      // source GUID and gets Order equal to its 1-based position in AutoSplits, which
      // AutomaticGive uses to find it.
      if (userItem.item_qty == moreQty)
      {
        var another = new UserItem(UserItem.Style.UnPayment, userItem.itemInfo);
        another = CopyControlValue(another, userItem);
        another.sale_amt = userItem.sale_prc;
        another.Order = AutoSplits.Count + 1;
        AutoSplits.Add(another);
      }
      else
      {
        for (int i = 0; i < userItem.item_qty; i++)
        {
          var another = new UserItem(UserItem.Style.UnPayment, userItem.itemInfo);
          another = CopyControlValue(another, userItem);
          if ((userItem.item_qty - i * moreQty) < moreQty)
          {
            another.item_qty = userItem.item_qty - i * moreQty;
          }
          else
          {
            another.item_qty = moreQty;
          }
          another.sale_amt = another.item_qty * userItem.sale_prc;
          another.Order = AutoSplits.Count + 1;
          AutoSplits.Add(another);
        }
      }
    }
    /// <summary>
    /// 复制新行方法
    /// </summary>
    /// <param name="userItem"></param>
    /// <param name="AutoSplits"></param>
    private void CopyControlsBak(UserItem userItem, List<UserItem> AutoSplits)
    {
      //已经存在的不走
      if (AutoSplits.Any(x => x.GUID == userItem.GUID))
        return;
      // Splits with a fixed unit size. Rows keep the quantity 1 set by CopyControlValue, except
      // the final fractional remainder, so 2.5 yields 1, 1 and 0.5. Order is the row's 1-based
      // position in AutoSplits.
      for (int i = 0; i < userItem.item_qty; i++)
      {
        var another = new UserItem(UserItem.Style.UnPayment, userItem.itemInfo);
        another = CopyControlValue(another, userItem);
        if ((userItem.item_qty - i) < 1)
        {
          another.item_qty = userItem.item_qty - i;
        }
        another.sale_amt = another.item_qty * userItem.sale_prc;
        another.Order = AutoSplits.Count + 1;
        AutoSplits.Add(another);
      }
    }

    /// <summary>
    /// 复制新行的配置
    /// </summary>
    /// <param name="newCtrl"></param>
    /// <param name="oldCtrl"></param>
    /// <returns></returns>
    private UserItem CopyControlValue(UserItem newCtrl, UserItem oldCtrl, string GUID = "")
    {
      // Copies the line's item, price, promotion tags, salesperson, units and flags onto the new
      // row. The row is reset to one unit with its amount equal to sale_prc, and callers overwrite
      // quantity, amount and Order as needed.
      newCtrl.itemInfo = oldCtrl.itemInfo;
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

      newCtrl.item_qty = 1;
      newCtrl.unit = oldCtrl.unit;
      newCtrl.unit_type = oldCtrl.unit_type;
      newCtrl.org_prc = oldCtrl.org_prc;
      newCtrl.sale_amt = oldCtrl.sale_prc;

      newCtrl.is_Give = oldCtrl.is_Give;
      newCtrl.Order = oldCtrl.Order;
      newCtrl.is_MasterGive = oldCtrl.is_MasterGive;
      newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;

      // With no GUID argument, as every caller here passes, the row keeps the source GUID. That
      // shared GUID links split rows back to their source line in AutoSplit and
      // CombinationControls.
      if (string.IsNullOrEmpty(GUID))
        newCtrl.GUID = oldCtrl.GUID;
      else
        newCtrl.GUID = GUID;
      return newCtrl;
    }
    #endregion
  }
}
