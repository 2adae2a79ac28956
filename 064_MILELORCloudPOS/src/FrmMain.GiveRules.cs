/*
 * Applies buy-and-give and spend-threshold promotions to the sale lines held in listUserItem, and
 * handles the sale panel display and periodic housekeeping. GetEvenGiveList chooses which gift
 * rule of each promotion applies. UpdateMasterSpecGive and UpdateGiftSpecGive then tag the
 * qualifying lines and the gifted lines, splitting a line in two when only part of its quantity
 * fits the limit. UpdatePayList reprices lines for threshold rules found by BizSalePriceInstance
 * against the panel's controls. The sale panel is rebuilt from listUserItem by
 * ReflashDataGridView, which also renumbers each line's Order, and most update paths then call
 * StatisTotal(true).
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.DAL;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 选择商品，商品显示变量

        /// <summary>
        /// 促销处理方法
        /// </summary>
        /// <param name="mGiveList"></param>
        /// <returns></returns>
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            // Any exception is only logged, so the caller gets the list back with whatever
            // promotions were already resolved. A zero moreValue makes the modulo below throw,
            // which ends processing of all remaining promotions.
            try
            {
                //计算控件商品列表
                var mItemList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.unit_type == "A").ToList();
                //减少循环
                var giveResulltList = mGiveList.Where(x => x.gList != null && x.gList.Any()).ToList();
                // Only candidate lines are counted for gifts: those not already tagged as
                // full-give or gift, with unit type "A", and a SpecType that is empty, "AS" or
                // "20". Promotions without gift rules are skipped.
                foreach (var e in giveResulltList)
                {
                    foreach (pos_specresult_give give in e.gList)
                    {
                        // Quantity is summed across every candidate line of the gift item, so two
                        // lines of the same item with quantities 2 and 1 give 3.
                        decimal totalMqty = mItemList.Where(t => t.itemInfo.item_id == give.gGive_Itemid).Sum(t => t.item_qty);
                        // A rule qualifies when at least one unit is present and the total reaches
                        // the rule's threshold. For example, a threshold of 2 with a total of 3
                        // qualifies.
                        if (totalMqty >= decimal.One && totalMqty >= give.gGive_amtqty)
                        {
                            // When the gift is the bought item itself and the total is an exact
                            // multiple of moreValue, this rule is passed over and the next one is
                            // tried. For example, moreValue 2 with a total of 4 is skipped.
                            if (e.item_id == give.gGive_Itemid && totalMqty % e.moreValue == decimal.Zero)
                            {
                                //买A，送B(送自身)只能买赠送自身的数量依次倍增，不能促销循环促销。在买够后送的数量不做促销，但也增加赠送不是自身的判读比如买A送AB[1+1=2]要有一种效果
                                continue;
                            }
                            // The first qualifying rule is copied onto the promotion and the loop
                            // stops, so the order of gList decides priority. give_type is "B"
                            // followed by the rule's own type.
                            string gType = give.gGive_type.ToStringEx();
                            e.give_Itemid = give.gGive_Itemid.ToIntEx();
                            e.addAmt = give.gAddAmt.ToDecimal();
                            e.give_type = "B" + gType;
                            e.give_amtqty = give.gGive_amtqty.ToDecimal();
                            break;
                        }
                    }
                    // This is the fallback when no rule qualified. It prefers the rule whose type
                    // is "1" and otherwise takes the first rule.
                    if (string.IsNullOrEmpty(e.give_type))
                    {
                        //如果是买A送自身的不符合的时候送1
                        pos_specresult_give giveResult = e.gList.Where(t => t.gGive_type == "1").FirstOrDefault();
                        if (giveResult == null) giveResult = e.gList.FirstOrDefault();
                        // A fallback rule with an empty type is not applied, so give_type stays
                        // empty for that promotion.
                        if (giveResult != null && !string.IsNullOrEmpty(giveResult.gGive_type))
                        {
                            string gType = giveResult.gGive_type.ToStringEx();
                            e.give_Itemid = giveResult.gGive_Itemid.ToIntEx();
                            e.addAmt = giveResult.gAddAmt.ToDecimal();
                            e.give_type = "B" + gType;
                            e.give_amtqty = giveResult.gGive_amtqty.ToDecimal();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            // The same list instance is returned, with its elements changed in place.
            return mGiveList;
        }

        /// <summary>
        /// 返回copy后控件
        /// </summary>
        /// <param name="newCtrl"></param>
        /// <param name="oldCtrl"></param>
        /// <param name="item">如果item不为null，把item的值赋给新控件，</param>
        /// <returns></returns>
        private UserItem CopyControlValue(UserItem newCtrl, UserItem oldCtrl, bi_item item = null)
        {
            // Copies the sale, price, colour-size, salesperson and promotion fields from the old
            // line onto the new one. When item is given, it replaces itemInfo. The new control is
            // returned itself.
            newCtrl.IsTJDBOnlyShowMain = oldCtrl.IsTJDBOnlyShowMain;
            newCtrl.add_amt = oldCtrl.add_amt;
            newCtrl.EditPrice = oldCtrl.EditPrice;
            newCtrl.itemcolorcm = oldCtrl.itemcolorcm;
            newCtrl.itemInfo = item ?? oldCtrl.itemInfo;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.scanWeight = oldCtrl.scanWeight;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.round_amt = oldCtrl.round_amt;
            newCtrl.sale_prc = oldCtrl.sale_prc;
            newCtrl.SaleMan = oldCtrl.SaleMan;
            newCtrl.SaleManName = oldCtrl.SaleManName;
            newCtrl.is_integral = oldCtrl.is_integral;
            newCtrl.item_qty = oldCtrl.item_qty;
            newCtrl.colorId = oldCtrl.colorId;
            newCtrl.cmId = oldCtrl.cmId;
            newCtrl.colorName = oldCtrl.colorName;
            newCtrl.cmName = oldCtrl.cmName;
            newCtrl.colorcmBar = oldCtrl.colorcmBar;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.org_prc = oldCtrl.org_prc;
            newCtrl.sale_amt = oldCtrl.sale_amt;
            newCtrl.is_Give = oldCtrl.is_Give;
            newCtrl.Order = oldCtrl.Order;
            newCtrl.is_MasterGive = oldCtrl.is_MasterGive;
            // The colours and layout match the ones AddDataGridView uses, so split lines look the
            // same as added lines.
            newCtrl.ButtonLostColor = Color.FromArgb(242, 233, 230);
            newCtrl.ButtonGotColor = Color.FromArgb(250, 234, 200);
            newCtrl.Width = pnlSaleDetail.Width;
            newCtrl.Dock = DockStyle.Top;
            newCtrl.BorderType = DockStyle.Bottom;
            // The handler is attached on every call, so copying onto the same control twice
            // attaches it twice.
            newCtrl.Click += new EventHandler(saleItem_Click);
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            newCtrl.power_id = oldCtrl.power_id;
            newCtrl.isEighteen = oldCtrl.isEighteen;
            newCtrl.zk_barcode = oldCtrl.zk_barcode;
            newCtrl.zkm = oldCtrl.zkm;
            // These checks read the itemInfo assigned above, so they follow the replacement item
            // when one is passed. Real items not flagged "1" get the normal edit double-click. In
            // the VIPStoreClothes trade, flagged items get the clothing handler instead.
            if (newCtrl.itemInfo.item_id != 0 && newCtrl.itemInfo.itemcs_flag != "1")
                newCtrl.DoubleClick += new EventHandler(saleItem_DoubleClick);
            if (SysPara.Trade == PosTrade.VIPStoreClothes && newCtrl.itemInfo.itemcs_flag == "1")
                newCtrl.DoubleClick += new EventHandler(saleItem_Cloth_DoubleClick);
            return newCtrl;
        }

        /// <summary>
        /// 满赠规则
        /// 更新促销信息
        /// </summary>
        /// <param name="mItemList"></param>
        private void UpdateMasterSpecGive(List<UserItem> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {//参与满赠数量
                // mQty counts the quantity already considered for the full-give rule. checkedQty
                // is the running total that includes the current line.
                decimal mQty = 0;
                //待赠送商品数量
                decimal checkedQty = 0;
                foreach (UserItem uItem in mItemList)
                {
                    checkedQty += uItem.item_qty.ToDecimal();
                    //根据设置的规则参加<=需要参加的数量才去查询 规定满足买几个且只能买几个规则
                    decimal specitemqty = uItem.item_qty.ToDecimal();
                    // This branch handles a line that straddles the bQty limit. With bQty 3 and
                    // two lines of quantity 2, the first line is tagged whole. The second has 1
                    // unit left to fill, so it is split: the original keeps 1 tagged unit and a
                    // copy carries the other 1 untagged.
                    if (mQty + specitemqty > bQty && bQty - mQty > 0 && (bQty - mQty) < specitemqty)
                    {
                        UserItem copyctrl = new UserItem(UserItem.Style.ADD, uItem.itemInfo, null);
                        // The copy is made before the original is retagged, so it keeps the line's
                        // previous SpecType and flags as the untagged remainder.
                        CopyControlValue(copyctrl, uItem, null);
                        copyctrl.item_qty = specitemqty - (bQty - mQty);
                        copyctrl.sale_amt = (specitemqty - (bQty - mQty)) * uItem.sale_prc.ToDecimal();
                        listUserItem.Add(copyctrl);

                        uItem.item_qty = bQty - mQty;
                        uItem.sale_amt = (bQty - mQty) * uItem.sale_prc.ToDecimal();
                        uItem.is_MasterGive = true;
                        uItem.SpecType = "B0";
                        uItem.SpecSheet = itemGive.sheet_no;

                        // The whole line quantity is added here, not just the tagged part. This
                        // pushes mQty past bQty, so no later line passes either test.
                        mQty += specitemqty;
                    }//整行送
                    else if (checkedQty <= bQty)
                    {
                        // Lines are tagged whole while the running total stays at or below bQty.
                        uItem.SpecType = "B0";
                        uItem.SpecSheet = itemGive.sheet_no;
                        uItem.is_MasterGive = true;
                        mQty += specitemqty;
                    }
                }
                // The panel is rebuilt first, so the split copies appended to listUserItem are
                // shown and numbered before the totals are recomputed.
                ReflashDataGridView();
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        /// <summary>
        /// 买赠更新数据
        /// </summary>
        /// <param name="gItemList"></param>
        /// <param name="itemGive"></param>
        private void UpdateGiftSpecGive(List<UserItem> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {//参与赠送数量
                // gQty tracks the quantity given so far. givebiddenMoney tracks the gift money
                // already assigned, so that the last gifted portion can take the remainder.
                decimal gQty = 0;
                //待赠送商品数量
                decimal checkedQty = 0;
                decimal givebiddenMoney = 0;
                foreach (UserItem uItem in gItemList)
                {
                    decimal amt = 0;
                    // Multiplying by Gqty and then dividing by Gqty leaves addAmt, formatted to
                    // two decimals, as the default unit price of a gifted unit. A zero Gqty leaves
                    // it at 0.
                    if (Gqty != 0) amt = (itemGive.addAmt * Gqty / Gqty).ToString("0.00").ToDecimal();
                    bi_item info = uItem.itemInfo;
                    checkedQty += uItem.item_qty.ToDecimal();
                    //根据设置的规则参加<=需要参加的数量才去查询 规定满足买几个且只能买几个规则
                    decimal specitemqty = uItem.item_qty.ToDecimal() + gQty;
                    // This branch handles a line that crosses the gift limit. With Gqty 3 and a
                    // first line of quantity 5, a copy of 3 units becomes the gift at the add
                    // price. The original keeps the 2 extra units at its own price, with its
                    // promotion tags cleared.
                    if (specitemqty > Gqty && Gqty - gQty > 0)
                    {
                        amt = (itemGive.addAmt * Gqty - givebiddenMoney) / (Gqty - gQty);
                        // The copy takes the line's current values and is then overwritten as a B0
                        // gift line of Gqty minus gQty units.
                        UserItem copyctrl = new UserItem(UserItem.Style.ADD, uItem.itemInfo, null);
                        CopyControlValue(copyctrl, uItem, null);
                        copyctrl.is_Give = true;
                        copyctrl.sale_prc = amt;
                        copyctrl.sale_amt = amt * (Gqty - gQty);
                        copyctrl.item_qty = Gqty - gQty;
                        copyctrl.SpecSheet = itemGive.sheet_no;
                        copyctrl.SpecType = "B0";
                        copyctrl.discount_info = BizCommon.GetSpectype("B0");
                        listUserItem.Add(copyctrl);
                        //同时较正单品促销价格
                        BizPrice.ChangePrice(copyctrl, amt);

                        uItem.SpecType = "";
                        uItem.SpecSheet = "";
                        uItem.item_name = info.item_name;
                        // The kept quantity is the running total minus Gqty, which is the part of
                        // this line beyond the gift limit.
                        uItem.item_qty = checkedQty - Gqty;
                        uItem.sale_amt = (checkedQty - Gqty) * uItem.sale_prc.ToDecimal();

                        // After this step gQty exceeds Gqty and checkedQty exceeds Gqty, so
                        // neither branch matches any later line.
                        gQty += specitemqty;
                        givebiddenMoney += amt * (Gqty - gQty);
                    }//整行送
                    else if (checkedQty <= Gqty)
                    {
                        // The line that brings the total exactly to Gqty absorbs the remainder, so
                        // the gifted amounts add up to addAmt times Gqty. For example, with addAmt
                        // 1.00 and lines of quantity 1 and 2, the second line gets (3.00 - 1.00) /
                        // 2 = 1.00 per unit.
                        if (checkedQty == Gqty)
                            amt = (itemGive.addAmt * Gqty - givebiddenMoney) / uItem.item_qty.ToDecimal();
                        uItem.is_Give = true;
                        uItem.sale_prc = amt;
                        uItem.sale_amt = amt * uItem.item_qty.ToDecimal();
                        uItem.item_qty = uItem.item_qty.ToDecimal();
                        uItem.SpecSheet = itemGive.sheet_no;
                        uItem.SpecType = "B0";
                        // Here specitemqty already includes the earlier gifted quantity, so this
                        // assignment keeps gQty equal to the running total.
                        gQty = specitemqty;
                        givebiddenMoney += amt * uItem.item_qty;
                    }
                }
                ReflashDataGridView();
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        public List<BizSaleMoreAdd> GetResultPayList(List<BizSaleMoreAdd> saleMoreAddList)
        {
            // For each threshold rule, GetEnoughMoreAdd is called against the current panel
            // controls with the flag false, and null results are dropped. A null or empty input
            // gives an empty list.
            List<BizSaleMoreAdd> payMoreAddList = new List<BizSaleMoreAdd>();
            if (saleMoreAddList != null && saleMoreAddList.Count > 0)
            {
                foreach (var t in saleMoreAddList)
                {
                    var findSMAModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, false);
                    if (findSMAModel != null)
                    {
                        payMoreAddList.Add(findSMAModel);
                    }
                }
            }
            return payMoreAddList;
        }

        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // repositoryUserItem is shared by the GiveType 2 pass and the amount pass through
            // DealWithMainUserItem. The amount pass reads lines back from it by Order. This method
            // has no catch, so exceptions reach the caller.
            Dictionary<int, UserItem> repositoryUserItem = new Dictionary<int, UserItem>();
            // The first pass covers rules with GiveType 1 whose SendDetail.GiveType is 0. Each
            // rule's priced lines are listed by Order in localAddOrderDic.
            var moreAddByReat = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            if (moreAddByReat.Any())
            {
                foreach (var t in moreAddByReat)
                {
                    // This dictionary is handed to GetEnoughMoreAdd and read below as line Order
                    // mapped to a quantity string.
                    Dictionary<int, string> localAddOrderDic = new Dictionary<int, string>();
                    var bym = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, true, localAddOrderDic);
                    #region 第二层循环
                    if (bym != null)
                    {
                        bi_item findItem = bym.AddShopGoods(SysPara.softid);//有两种条件：1.满1件送商品赠送金额,2.折扣促销(直接返回商品金额-优惠金额)
                        if (findItem != null && localAddOrderDic.Any())
                        {
                            foreach (var dic in localAddOrderDic)
                            {
                                // Lines are found by the Order that ReflashDataGridView assigns.
                                // If no line has that Order, FirstOrDefault yields null and the
                                // next access throws.
                                UserItem addItem = listUserItem.FirstOrDefault(sss => sss.Order == dic.Key);
                                /*减回扣*/
                                decimal perPrice = bym.SendDetail.AddAmt / bym.SendDetail.GiveAmtqty;
                                // The per-unit price is AddAmt divided by GiveAmtqty, so 10 over 2
                                // gives 5. A line within the listed quantity is repriced whole.
                                // Otherwise the line keeps its price for the rest, and a new C0
                                // line takes the listed units: a line of 3 with 1 listed keeps 2,
                                // and a new line of 1 is added at 5.
                                if (addItem.item_qty <= dic.Value.ToDecimal())
                                {
                                    addItem.SpecType = "C0";
                                    addItem.SpecSheet = bym.SheetNo;
                                    addItem.sale_prc = perPrice;
                                    addItem.sale_amt = addItem.sale_prc * addItem.item_qty;
                                }
                                else
                                {
                                    addItem.item_qty = addItem.item_qty - dic.Value.ToDecimal();
                                    addItem.sale_amt = addItem.sale_prc * addItem.item_qty;
                                    AddDataGridView(findItem, "C0", t.SheetNo, t.IsIntegral, (decimal)dic.Value.ToDecimal(), perPrice);
                                }
                            }
                        }
                        // The panel is rebuilt inside the loop, so the next rule's
                        // GetEnoughMoreAdd sees the added lines among the panel controls with
                        // fresh Order numbers.
                        ReflashDataGridView();
                    }
                    #endregion
                }
            }
            //换购送赠差异单价问题
            var moreAddByGift = moreAddList.Where(t => t.GiveType == 2).ToList();
            // For each GiveType 2 rule that is met, every line is passed to DealWithMainUserItem
            // with tag "C2", walking from the last list entry to the first.
            if (moreAddByGift.Any())
            {
                foreach (var t in moreAddByGift)
                {
                    var findSMAModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, true);
                    #region 第二层循环
                    if (findSMAModel != null)
                    {
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            /*减整单常规折*/
                            UserItem mainItem = listUserItem[listUserItem.Count - i - 1];
                            BizSalePriceInstance.Instance.DealWithMainUserItem(mainItem, findSMAModel, repositoryUserItem, "C2");
                        }
                    }
                    #endregion
                }
                // Totals are recomputed once, after all GiveType 2 rules have been applied.
                StatisTotal(true);
            }

            // This pass covers rules with GiveType 1 whose SendDetail.GiveType is 1. They are
            // handled with tag "C1", and a rounding correction follows.
            var moreAddByAmt = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            //满够送 总实际金额  老系统是分摊上去
            if (moreAddByAmt.Any())
            {
                foreach (var t in moreAddByAmt)
                {
                    var findSMAModel = BizSalePriceInstance.Instance.GetEnoughMoreAdd(t, pnlSaleDetail.Controls, true);
                    #region 第二层循环
                    if (findSMAModel != null)
                    {
                        // This records the sale_amt of each line that DealWithMainUserItem reports
                        // as changed, keyed by Order, in the reverse walk order.
                        Dictionary<int, decimal> saledAmt = new Dictionary<int, decimal>();
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            /*减整单常规折*/
                            UserItem mainItem = listUserItem[listUserItem.Count - i - 1];
                            var isSale = BizSalePriceInstance.Instance.DealWithMainUserItem(mainItem, findSMAModel, repositoryUserItem, "C1");
                            if (isSale)
                            {
                                saledAmt.Add(mainItem.Order, mainItem.sale_amt);
                            }
                        }
                        //将比例过后减剩下的钱给第一条数据 
                        //比方说满60 送14  30/166*14=2.5301204819277108433734939759036
                        //前3个应该分摊2.53 而此时前3个值1*2.53+1*2.53+1*2.53是7.59 和实际的7.56不符
                        if (saledAmt != null && saledAmt.Count > 0)
                        {
                            decimal totalAmt = saledAmt.Sum(x => x.Value);
                            // The target is TotalAmt minus SendDetail.GiveAmtqty. If the recorded
                            // amounts miss it, the first enumerated entry absorbs the gap. For
                            // example, a target of 52.00 against 30.00 + 22.03 turns 30.00 into
                            // 29.97, and that line's unit price is then recomputed from its
                            // quantity.
                            if (totalAmt != findSMAModel.TotalAmt - findSMAModel.SendDetail.GiveAmtqty)
                            {
                                var firstOrder = saledAmt.FirstOrDefault().Key;
                                // The line is read from repositoryUserItem, so
                                // DealWithMainUserItem must have stored it there under the same
                                // Order, or the indexer throws.
                                var firstItem = repositoryUserItem[firstOrder];
                                decimal firstAmt = firstItem.sale_amt;
                                firstItem.sale_amt = findSMAModel.TotalAmt - findSMAModel.SendDetail.GiveAmtqty - (totalAmt - firstAmt);
                                firstItem.sale_prc = firstItem.sale_amt / firstItem.item_qty;
                            }
                        }
                    }
                    #endregion
                }
            }
            StatisTotal(true);
        }

        /// <summary>
        /// 增加一条新数据项
        /// </summary>
        /// <param name="item"></param>
        private void AddDataGridView(bi_item item, string SpecType, string SheetNo, bool IsIntegral, decimal sendQty, decimal sendPrice)
        {
            // This builds a promotion line for a given item, with an explicit quantity and unit
            // price, and appends it to listUserItem without redrawing. The caller must call
            // ReflashDataGridView for it to appear.
            UserItem uItem = new UserItem(UserItem.Style.ADD, item, null);

            if (sellWay == SellWay.ReturnSale)
                item.item_qty = -Math.Abs(item.item_qty);
            uItem.round_amt = 0;
            uItem.SpecSheet = SheetNo;
            uItem.SpecType = SpecType;
            // is_integral is stored as the string "1" or "0".
            uItem.is_integral = IsIntegral ? "1" : "0";
            uItem.item_qty = item.item_qty;
            uItem.unit = item.unit_no;
            uItem.org_prc = item.sale_prc;
            // Unit type "A" makes the added line a candidate line for GetEvenGiveList.
            uItem.unit_type = "A";
            uItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
            uItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
            uItem.Width = pnlSaleDetail.Width;
            uItem.Dock = DockStyle.Top;
            uItem.BorderType = DockStyle.Bottom;
            uItem.Click += new EventHandler(saleItem_Click);
            if (item.item_id != 0 && item.itemcs_flag != "1")
                uItem.DoubleClick += new EventHandler(saleItem_DoubleClick);
            if (SysPara.Trade == PosTrade.VIPStoreClothes && item.itemcs_flag == "1")
                uItem.DoubleClick += new EventHandler(saleItem_Cloth_DoubleClick);

            // The earlier quantity assignment is overwritten: the line ends with sendQty units at
            // sendPrice. The amount is their product passed through ToStringAmtEx(2).
            uItem.sale_prc = 0;
            uItem.item_qty = sendQty;
            uItem.sale_amt = (sendQty * sendPrice).ToStringAmtEx(2).ToDecimal();
            uItem.sale_prc = sendPrice;
            listUserItem.Add(uItem);
        }
        #endregion

        /// <summary>
        ///  刷新销售清单
        /// </summary>
        private void ReflashDataGridView()
        {
            // The panel is cleared and refilled from listUserItem, from the last entry to the
            // first.
            pnlSaleDetail.Controls.Clear();
            for (int i = 0; i < listUserItem.Count; i++)
            {
                UserItem uItem = listUserItem[listUserItem.Count - i - 1];
                // Order is numbered by list position, so listUserItem[k] gets k + 1. In a list of
                // 3, the last entry gets 3.
                uItem.Order = listUserItem.Count - i;
                // Only the last entry in listUserItem ends up Checked.
                if ((listUserItem.Count - 1) == i)
                {
                    listUserItem[i].Checked = true;
                }
                else
                {
                    listUserItem[i].Checked = false;
                }
                // Entries are hidden from the front of the list when the lines from there to the
                // end would overflow the panel. With a row height of 50, a panel of 200 and 6
                // lines, the first two are hidden. This method never makes a hidden line visible
                // again.
                if (((listUserItem.Count - i) * paenEx.Height) > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                    listUserItem[i].Visible = false;
                }
                else
                {
                    pnlPage.Visible = false;
                }

                ShowCartItemSubNo(uItem);
                pnlSaleDetail.Controls.Add(uItem);
            }
            // The pager's final visibility depends only on the total line count, overriding the
            // per-line toggles inside the loop.
            if ((listUserItem.Count * paenEx.Height) > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
            }
            else
            {
                pnlPage.Visible = false;
            }
        }

        private void tmrAutoDownload_Tick(object sender, EventArgs e)
        {
            // The refresh is skipped while a sale is in progress, when BizTimeLoadInstance refuses
            // the download, or while the item detail panel has a negative height.
            if (isSale()) return;
            bool isAccess = BizTimeLoadInstance.Instance.OpenDownloadTimer();
            if (!isAccess) return;
            if (pnlItemDetail.Height < 0)
            {
                return;
            }

            #region 商品查询
            //缓存控制，每次下载数据的时候重调接口让云平台缓存失效
            DataCache.DelCache("");
            //清除其他正常购物带过来的兑换信息
            BizCookies.Clear();
            // Stored cookies are reloaded after clearing only when IsAllCookies is set.
            if (SysPara.Instance.setupOpSet.IsAllCookies)
                BizCookiesData.LoadCookies();

            SysPara.VPayInfo = BizPay.GetPayInfo();

            // Categories are rebound from the root at page 1, then the sub-items of the currently
            // checked category are reloaded.
            itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
            BtnState ctrl = GetCheckedItem();
            if (ctrl != null)
            {
                //绑定商品内容
                GetItemSubClsInfo(new bi_clsparam() { parentNo = ctrl.Tag.ToStringEx(false), pageIndex = 1 });
            }
            #endregion
        }

        private void SaveSaleCount()
        {
            try
            {
                // The lock on obj keeps concurrent callers, such as the TestGetOrder loop, from
                // building and writing the label at the same time.
                lock (obj)
                {
                    string showMsg = string.Empty;
                    // The held count and the order count are each shown only when the network is
                    // on and that option is enabled. If both are off, the order panel is hidden.
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowOrderNum)
                    {
                        int count = bizSale.GetFetchCount();
                        showMsg = "挂: " + count.ToString();
                    }
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowSaleOrderNum)
                    {
                        int orderCount = bizSale.GetOrderCount();
                        showMsg = showMsg + "  订: " + orderCount.ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(showMsg))
                    {
                        UIHelper.SetControlVisible(pnlOrder, true, false);
                        // When called off the UI thread, the label is updated through BeginInvoke.
                        if (lblOrder.InvokeRequired) lblOrder.BeginInvoke(new Action(() => lblOrder.Text = showMsg)); else lblOrder.Text = showMsg;
                    }
                    else
                    {
                        UIHelper.SetControlVisible(pnlOrder, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 测试升级，直接该方法内容
        /// </summary>
        private void TestGetOrder()
        {
            // This loop never returns, refreshing the counts every 60000 ms (one minute), so it
            // must run on a worker thread.
            while (true)
            {
                SaveSaleCount();
                Thread.Sleep(60000);
            }
        }

        private bool FrmShowMsg(UserItem uItem)
        {
            // Returns true, after showing the message, only for a scanned weighed item flagged
            // "01" when GetCZItemUpdateQty allows the check. Otherwise it returns false without a
            // message.
            bool isShow = false;
            if (uItem.itemInfo.item_flag == "01" && uItem.scanWeight && BizCommonHelper.Instance.GetCZItemUpdateQty())
            {
                MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！", "", false);
                isShow = true;
            }
            return isShow;
        }

        /// <summary>
        /// 判断参加指定规则的数量满足条件的
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        private bool IsMSPromote(UserItem uItem)
        {
            // The result stays true unless a cost check below rejects a price. Lines that are not
            // unit "A", have zk_flag other than "1", are flagged itemcs_flag "1", or belong to a
            // return sale skip the checks entirely.
            bool isCanNext = true;
            //扫描的数量也需要加上
            decimal item_qty = GetMSQty(uItem) + decimal.One;
            //可销售数量满足查询中的指定规则
            //满商品进行操作
            //退货的不参加价格优惠
            if (uItem.unit_type == "A" && uItem.itemInfo.zk_flag == "1" && sellWay != SellWay.ReturnSale && uItem.itemInfo.itemcs_flag != "1")
            {
                // Each quantity from 1 up to the sold-plus-scanned count is priced by tier. For
                // example, a GetMSQty of 2 checks quantities 1, 2 and 3.
                SpecLevelResult result = BizPrice.GetSpecLevelPrice(uItem.itemInfo);
                if (result != null && result.SpecLevels != null)
                    for (int i = 1; i <= item_qty; i++)
                    {//查找当前商品对应多个规则中低于当前最低售价的价格作为最低售价传进去，进行利润判断(规则是大于等于)
                        decimal minPrice = BizCommon.GetSpecLevelPrice(result.SpecLevels, uItem.itemInfo.sale_prc, i, uItem.itemInfo.sale_prc);
                        // Only a tier price below the line's current sale price is checked against
                        // cost.
                        if (minPrice < uItem.sale_prc)
                        {
                            SalePriceRet priceRet = new SalePriceRet() { Price = minPrice, SaleType = SpecCode.MJCX };
                            //判断商品最低成本价
                            Result rResult = BizPrice.SalePriceLessInPrice(uItem.itemInfo.item_id, uItem.itemInfo.in_prc, "A", priceRet, minPrice);
                            // For item_flag "00", a failed check shows the error and rejects. A
                            // warning asks Yes or No, and No rejects.
                            if (!rResult.bResult && uItem.itemInfo.item_flag == "00")
                            {
                                MessageBoxEx.Show(this, rResult.errMsg, "", false);

                                return false;
                            }
                            if (!string.IsNullOrEmpty(rResult.errMsg) && uItem.itemInfo.item_flag == "00")
                            {
                                DialogResult dr = MessageBoxEx.Show(this, rResult.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (dr == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
            }
            return isCanNext;
        }
    }
}
