/*
 * Adjusts a POS cart line when the cashier changes its quantity or its total amount. The editing
 * methods check permissions, stock and minimum prices, then write sale_prc, item_qty and sale_amt
 * back onto the UserItem. The stock checks compare a server stock figure with the total of the
 * same item already in the cart, and GetItemQty builds that total by scanning the static
 * listUserItem of whichever main form the settings select. GetSameItemQty, GetMSQty and GetMoreQty
 * scan the same list with other matching rules. GetGiveQty turns a spend total into a points
 * count, and AutoDeleteData prunes old files under the BakData and Log folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// The static helpers reach the main forms only through their static listUserItem fields and
    /// show prompts through MessageBoxEx, so any screen can call them without a form instance;
    /// AutoDeleteData and DeleteFile are the only instance methods besides the constructor.
    /// </summary>
    public class FrmCommon : MILELOR.Cloud.POS.Pub.FrmCommon
    {
        public FrmCommon()
            : base()
        {

        }


        /// <summary>
        /// 修改数量
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public static bool ChangQty(MILELOR.Cloud.POS.ControlEx.UserItem uItem, decimal qty, Model.SellWay sellWay)
        {

            // ChangQty runs in a fixed order: the A0 authorization, then an optional stock check,
            // then it writes the quantity and recomputes sale_amt from sale_prc. blRefu stays
            // false until the final assignment, so every early return and any logged exception
            // report false.
            bool blRefu = false;

            try
            {
                bool blckkz = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("A0");
                if (!blckkz)
                {
                    return blRefu;
                }

                // odlQty receives the server stock figure once it has been read; it stays 0 when
                // the stock check is skipped.
                decimal odlQty = 0;
                //判断库存要不要检查

                string rqty = BLL.BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsMoneyRudPriceAmt);
                // rqty, read just above, only decides the repricing at the end; IsCheckStock "1"
                // blocks a shortage, "2" asks whether to continue, and any other value skips the
                // stock check.
                string IsCheckStock = BLL.BizSystem.GetValue(SysIds.IsCheckStock);


                // The online stock check needs mode "1" or "2", cs_flag other than "05",
                // stock_flag "1" and a Sale or Order sell way, so returns and other sell ways
                // change quantity without any stock query.
                if (Model.SysPara.Net && (IsCheckStock == "1" || IsCheckStock == "2") && uItem.itemInfo.cs_flag != "05")
                {
                    if (uItem.itemInfo.stock_flag == "1" && (sellWay == Model.SellWay.Sale || sellWay == Model.SellWay.Order))
                    {
                        BLL.BizItemInfo item = new BLL.BizItemInfo();
                        string itemId = Utility.Utils.ToStringEx(uItem.itemInfo.item_id);

                        string mainName = string.Empty;
                        // For any cs_flag except "04", GetAutoSplitInfo may return a linked main
                        // item. A nonzero id replaces itemId, so the server stock is read for that
                        // item and its name goes into the shortage message. The cart total below
                        // still counts lines of uItem's own item_id.
                        if (uItem.itemInfo.cs_flag != "04")//4搭配不用查
                        {
                            int mainItemId = item.GetAutoSplitInfo(uItem.itemInfo.item_id);
                            if (mainItemId != 0)
                            {
                                // GetItemInfo is called twice for the same id, once to test for
                                // null and once to read item_name; a null result leaves mainName
                                // empty, so the plain shortage message is shown.
                                mainName = item.GetItemInfo(Utility.Utils.ToStringEx(mainItemId)) == null ? "" : item.GetItemInfo(Utility.Utils.ToStringEx(mainItemId)).item_name;
                                itemId = mainItemId.ToString();
                            }
                        }

                        BLL.BizStock stock = new BLL.BizStock();
                        Model.Result rs = new Model.Result();

                        // Agent trade reads stock for the specific colorId and cmId of the line;
                        // other trades read it by item id alone.
                        if (Model.SysPara.Trade == Model.PosTrade.Agent)
                        {
                            rs = stock.GetSerStockNumFZ(Utility.Utils.ToIntEx(itemId), uItem.colorId, uItem.cmId);
                        }
                        else
                        {
                            rs = stock.GetSerStockNum(itemId); //检查此商品有没有库存

                        }
                        // A failed stock query shows a message and returns false, which blocks the
                        // change even in mode "2" where a shortage could be confirmed.
                        if (rs.bResult)
                        {
                            decimal qorder = 0;
                            //当前商品数量
                            odlQty = Utility.Utils.ToDecimal(rs.oResult);

                            // GetItemQty already includes this line's current quantity in base
                            // units, so only the difference is added. For example, with stock 10
                            // and a cart total of 8 that includes this line at 3, new quantity 5
                            // gives 10 and passes, and 6 gives 11 and is refused. For unit "B" the
                            // difference is multiplied by unit_factor, so going from 1 to 2 with
                            // factor 12 adds 12. Any other unit_type leaves qorder at 0, so the
                            // check fails only when the stock figure is negative.
                            if (uItem.unit_type == "A")
                            {
                                qorder = GetItemQty(uItem) + (qty - uItem.item_qty);
                            }
                            else if (uItem.unit_type == "B")
                            {
                                qorder = GetItemQty(uItem) + uItem.itemInfo.unit_factor * (qty - uItem.item_qty);
                            }

                            if (odlQty < qorder)
                            {
                                // Mode "1" refuses outright. In mode "2" a Yes answer falls
                                // through to write the quantity, and a No answer returns false.
                                if (IsCheckStock == "1")
                                {
                                    if (!string.IsNullOrWhiteSpace(mainName))
                                        MessageBoxEx.Show("主商品[" + mainName + "] 库存不足");
                                    else
                                        MessageBoxEx.Show("库存不足");
                                    blRefu = false;
                                    return blRefu;
                                }
                                else
                                {
                                    DialogResult blg = MessageBoxEx.Show("库存不足，是否继续?", MessageBoxButtons.YesNo);
                                    if (blg == DialogResult.Yes)
                                    {
                                        blRefu = true;

                                    }
                                    else
                                    {
                                        blRefu = false;
                                        return blRefu;
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return blRefu;
                        }
                    }

                }
                else if (!Model.SysPara.Net && (IsCheckStock == "1" || IsCheckStock == "2") && uItem.itemInfo.cs_flag != "05")
                {

                    // When offline with checking enabled, no stock is read; the memo marks the
                    // line and the quantity change still goes ahead.
                    uItem.sale_memo = "离线无法获取实时库存";

                }

                // A return always stores a negative quantity whatever sign was typed, which also
                // makes the recomputed sale_amt negative when the price is positive.
                if (sellWay == Model.SellWay.Back)
                    qty = -Math.Abs(qty);


                uItem.item_qty = qty;
                // When PosMainStyle is nonzero, every FrmMain2 line with the same Order as uItem
                // also takes the new quantity. Only uItem has its amount and round_amt recomputed
                // below.
                int MainStyle = Model.SysPara.Instance.setupOpSet.PosMainStyle;
                if (MainStyle != 0)
                {
                    foreach (ControlEx.UserItem itemuserItem in FrmMain2.listUserItem)
                    {
                        if (itemuserItem.Order == uItem.Order)
                        {
                            itemuserItem.item_qty = qty;
                        }
                    }
                }
                // The amount is rebuilt from price times quantity and normalised to two decimals
                // through ToStringAmtEx, so any earlier manual total on the line is replaced.
                decimal amt = uItem.sale_prc * uItem.item_qty;
                amt = Utility.Utils.ToDecimal(Utility.Utils.ToStringAmtEx(amt, 2));
                // System settings "2" and "12" reprice the amount through GetPosdecimal. The
                // difference is kept in round_amt. For example, 12.37 repriced to 12.30 stores
                // 0.07, and no difference stores 0.
                if (rqty == "2" || rqty == "12")//重新计算商品金额
                {
                    decimal t = BLL.BizPrice.GetPosdecimal(amt);
                    t = Utility.Utils.ToDecimal(Utility.Utils.ToStringAmtEx(t, 2));
                    // round_amt is reset before the comparison, so a difference left by an earlier
                    // edit cannot survive when the new amount needs no repricing.
                    uItem.round_amt = 0;
                    if (t != amt)
                    {
                        uItem.round_amt = amt - t;
                    }
                    amt = t;
                }
                uItem.sale_amt = amt;
                blRefu = true;
            }
            catch (Exception ex)
            {
                // If the failure comes after item_qty has been assigned, the line keeps the new
                // quantity while the method still returns false.
                Utility.Log.WriteLog(typeof(FrmCommon), ex);
            }


            return blRefu;
        }

        /// <summary>
        /// 获取选中商品在集合中数量，主要是为检查库存
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetSameItemQty(ControlEx.UserItem uItem, bool haveSpec)
        {
            // GetSameItemQty sums absolute quantities in each line's own unit without applying
            // unit_factor, and it includes uItem itself when that line is in the list. An empty
            // list gives 0.
            decimal itemQty = 0;
            List<ControlEx.UserItem> listUserItem = new List<ControlEx.UserItem>();

            // PosMainStyle 0 selects FrmMainAI's list only when IsAIInit is 1, the trade is JZHB
            // and IsOpenNewAI is set, and otherwise FrmMain's list; any nonzero style selects
            // FrmMain2's list. The same selection is repeated in GetItemQty, GetMSQty and
            // GetMoreQty.
            int MainStyle = Model.SysPara.Instance.setupOpSet.PosMainStyle;
            if (MainStyle == 0)
            {
                if (Model.SysPara.IsAIInit == 1 && Model.SysPara.Trade == Model.PosTrade.JZHB && Model.SysPara.Instance.SelScaleShow.IsOpenNewAI)
                {
                    listUserItem = FrmMainAI.listUserItem;
                }
                else
                {
                    listUserItem = FrmMain.listUserItem;
                }
            }
            else
            {
                listUserItem = FrmMain2.listUserItem;
            }

            foreach (ControlEx.UserItem userItem in listUserItem)
            {
                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                // In Agent trade colorId and cmId must also match unless IsCXClothNotCM is set.
                // When haveSpec is true, the scanned line's own itemInfo.haveSpec must be true as
                // well, while haveSpec false counts lines with or without specs.
                if (Model.SysPara.Trade == Model.PosTrade.Agent)
                {
                    if (haveSpec)//有规格
                    {

                        if (Model.SysPara.Instance.setupOpSet.IsCXClothNotCM)
                        {
                            if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                            && userItem.unit_type == uItem.unit_type &&
                            userItem.itemInfo.haveSpec)
                            {
                                itemQty += Math.Abs(userItem.item_qty);
                            }
                        }
                        else
                        {
                            if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                            && userItem.colorId == uItem.colorId && userItem.cmId == uItem.cmId
                            && userItem.unit_type == uItem.unit_type &&
                            userItem.itemInfo.haveSpec)
                            {
                                itemQty += Math.Abs(userItem.item_qty);
                            }
                        }

                    }
                    else //无规格
                    {

                        if (Model.SysPara.Instance.setupOpSet.IsCXClothNotCM)
                        {
                            if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                                && userItem.unit_type == uItem.unit_type)
                            {
                                itemQty += Math.Abs(userItem.item_qty);
                            }
                        }
                        else
                        {
                            if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                                && userItem.colorId == uItem.colorId && userItem.cmId == uItem.cmId
                                && userItem.unit_type == uItem.unit_type)
                            {
                                itemQty += Math.Abs(userItem.item_qty);
                            }
                        }


                    }
                }
                else
                {
                    // Other trades never compare colorId or cmId, so every colour and size variant
                    // of the same item and unit is counted together.
                    if (haveSpec)//有规格
                    {
                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                          && userItem.unit_type == uItem.unit_type &&
                         userItem.itemInfo.haveSpec)
                        {
                            itemQty += Math.Abs(userItem.item_qty);
                        }

                    }
                    else //无规格
                    {

                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                            && userItem.unit_type == uItem.unit_type)
                        {
                            itemQty += Math.Abs(userItem.item_qty);
                        }
                    }
                }
            }
            return itemQty;
        }
        /// <summary>
        /// 获取某商品在集合中数量，主要是为检查库存
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetItemQty(ControlEx.UserItem uItem)
        {
            // GetItemQty converts every matching line to base units: unit "A" counts as is and
            // unit "B" is multiplied by its unit_factor. For example, lines of 3 A and 2 B with
            // factor 12 give 27. Lines with any other unit_type add nothing, and absolute values
            // make return lines add to the total instead of cancelling it.
            decimal itemQty = 0;
            List<ControlEx.UserItem> listUserItem = new List<ControlEx.UserItem>();

            int MainStyle = Model.SysPara.Instance.setupOpSet.PosMainStyle;
            if (MainStyle == 0)
            {
                if (Model.SysPara.IsAIInit == 1 && Model.SysPara.Trade == Model.PosTrade.JZHB && Model.SysPara.Instance.SelScaleShow.IsOpenNewAI)
                {
                    listUserItem = FrmMainAI.listUserItem;
                }
                else
                {
                    listUserItem = FrmMain.listUserItem;
                }
            }
            else
            {
                listUserItem = FrmMain2.listUserItem;
            }

            foreach (ControlEx.UserItem userItem in listUserItem)
            {
                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                if (Model.SysPara.Trade == Model.PosTrade.Agent)
                {
                    // With IsCXClothNotCM set, Agent trade matches on item_id alone; otherwise
                    // colorId and cmId must match too, as in GetSameItemQty.
                    if (Model.SysPara.Instance.setupOpSet.IsCXClothNotCM)
                    {
                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                           && userItem.unit_type == "A")
                        {
                            itemQty += Math.Abs(userItem.item_qty);
                        }

                        // The A and B tests are separate ifs, but a line's unit_type can match
                        // only one of them, so no line is counted twice.
                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                            && userItem.unit_type == "B")
                        {
                            itemQty += Math.Abs(userItem.item_qty) * (userItem.itemInfo.unit_factor);
                        }

                    }
                    else
                    {
                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                        && userItem.colorId == uItem.colorId && userItem.cmId == uItem.cmId
                            && userItem.unit_type == "A")
                        {
                            itemQty += Math.Abs(userItem.item_qty);
                        }

                        if (userItem.itemInfo.item_id == uItem.itemInfo.item_id && userItem.colorId == uItem.colorId && userItem.cmId == uItem.cmId
                            && userItem.unit_type == "B")
                        {
                            itemQty += Math.Abs(userItem.item_qty) * (userItem.itemInfo.unit_factor);
                        }

                    }
                }
                else
                {
                    if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                        && userItem.unit_type == "A")
                    {
                        itemQty += Math.Abs(userItem.item_qty);
                    }

                    if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                        && userItem.unit_type == "B")
                    {
                        itemQty += Math.Abs(userItem.item_qty) * (userItem.itemInfo.unit_factor);
                    }
                }
            }
            return itemQty;
        }


        /// <summary>
        /// ChangAmt takes a new total for the line. With IsCalculatePrice it keeps the quantity and
        /// derives the unit price; otherwise it keeps the price and derives the quantity. A stock
        /// check follows, and then the values are written.
        /// </summary>
        public static bool ChangAmt(MILELOR.Cloud.POS.ControlEx.UserItem uItem, decimal saleAmt, Model.SellWay sellWay)
        {


            bool blRefu = false;
            try
            {


                decimal qty = 0;

                decimal price = uItem.sale_prc;
                // A zero line price falls back to the item's master price so the division below
                // has a divisor. If both prices are zero, qty stays 0.
                if (price == 0)
                {
                    price = uItem.itemInfo.sale_prc;
                }
                if (Model.SysPara.Instance.setupOpSet.IsCalculatePrice)
                {

                    // An item_qty of 0 makes this division throw; the catch logs it and returns
                    // false. SpecType is set before the later checks, so it stays "30" even when a
                    // check below refuses the change.
                    qty = uItem.item_qty;
                    price = Math.Abs(Utility.Utils.ToDecimal(BLL.BizCommon.FormatPrice(saleAmt / qty)));

                    uItem.SpecType = "30";  //变价


                }
                else
                {


                    if (price != 0)
                    {
                        // For example, saleAmt 30 at price 12 gives 2.5 before FormatQty formats
                        // it.
                        qty =Utility.Utils.ToDecimal( BLL.BizCommon.FormatQty(saleAmt / price));
                    }
                    //如果改成的数量比原数量小，需要权限判断
                    if (qty < Math.Abs(uItem.item_qty))
                    {
                        // The comparison uses the absolute old quantity, so a return line of -3
                        // changed to 2 also needs A0. A quantity of 0 from a zero price is below
                        // any nonzero old quantity and always asks.
                        bool blckkz = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("A0");
                        if (!blckkz)
                        {
                            return blRefu;
                        }
                    }

                }


                // Only mode "1" is acted on in this method; mode "2" gets no stock check or prompt
                // here.
                string IsCheckStock = BLL.BizSystem.GetValue(SysIds.IsCheckStock);

                // The minimum-price check uses the new quantity, never below 1, so a line of 0.5
                // is still checked against one unit's minimum. For example, lowsale_prc 5, unit
                // "B", unit_factor 12 and qty 2 give a minimum of 120.
                var xqty = qty < 1 ? 1 : qty;
                decimal minamt = 0;
                if (uItem.unit_type=="A")
                   minamt = uItem.itemInfo.lowsale_prc * xqty;
                else if (uItem.unit_type == "B")
                    minamt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * xqty;
                // Returns are exempt from the minimum, and a zero or negative minimum (lowsale_prc
                // 0) disables the check.
                if (saleAmt < minamt && minamt > 0 && sellWay!=Model.SellWay.Back)
                {
                    MessageBoxEx.Show("不能低于最低售价");
                    blRefu = false;
                    return blRefu;
                }
                // Unlike ChangQty, this check covers Sale only, not Order, and never substitutes a
                // linked main item.
                if (Model.SysPara.Net && IsCheckStock == "1" && uItem.itemInfo.cs_flag != "05")
                {
                    if (uItem.itemInfo.stock_flag == "1" && sellWay == Model.SellWay.Sale)
                    {
                        BLL.BizStock stock = new BLL.BizStock();
                        Model.Result rs = new Model.Result();

                        if (Model.SysPara.Trade == Model.PosTrade.Agent)
                        {

                            rs = stock.GetSerStockNumFZ(uItem.itemInfo.item_id, uItem.colorId, uItem.cmId);
                        }
                        else
                        {
                            rs = stock.GetSerStockNum(Utility.Utils.ToStringEx(uItem.itemInfo.item_id)); //检查此商品有没有库存

                        }

                        if (rs.bResult)
                        {
                            decimal qorder = 0;
                            decimal odlQty = Utility.Utils.ToDecimal(rs.oResult); //当前商品数量
                            if (uItem.unit_type == "A")
                            {
                                // The difference uses the absolute old quantity. For example, with
                                // stock 10, a cart total of 8 and this line at 3, a derived
                                // quantity of 6 gives 8 + 3 = 11 and is refused.
                                qorder = GetItemQty(uItem) + (qty - Math.Abs(uItem.item_qty));
                            }
                            else if (uItem.unit_type == "B")
                            {
                                qorder = GetItemQty(uItem) + uItem.itemInfo.unit_factor * (qty - Math.Abs(uItem.item_qty));
                            }

                            if (odlQty < qorder)
                            {
                                MessageBoxEx.Show("库存不足");
                                blRefu = false;
                                return blRefu;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return blRefu;
                        }
                    }

                }

                //类型为退货
                if (sellWay==Model.SellWay.Back)
                {
                    // Both quantity and amount are made negative for a return, so the comparison
                    // and assignments below work with signed values.
                    qty = -Math.Abs(qty);
                    saleAmt = -Math.Abs(saleAmt);
                }


                // IsChangeTotalPrice is sticky. Once true it is never cleared here; otherwise it
                // becomes true when the new amount, after the return negation, differs from the
                // current sale_amt. GetMoreQty skips lines that carry this flag.
                if (uItem.IsChangeTotalPrice)
                {

                }
                else
                {
          
                   uItem.IsChangeTotalPrice = uItem.sale_amt != saleAmt;
                }

                // The three fields are written together only after every check has passed, so any
                // refusal above leaves them unchanged.
                uItem.sale_prc = price;
                uItem.item_qty = qty;
                uItem.sale_amt = saleAmt;

                blRefu = true;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmCommon), ex);
            }
            return blRefu;
        }


        #region 搭售相关


        /// <summary>
        /// 获取某商品在集合中数量，主要是为检查库存
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetMSQty(ControlEx.UserItem uItem)
        {

            // GetMSQty counts only unit "A" lines with whole-number quantities, in their own unit.
            // Unit "B" lines are never counted, and colour and size matching follows the same
            // Agent rules as GetItemQty.
            decimal itemQty = 0;

            List<ControlEx.UserItem> listUserItem = new List<ControlEx.UserItem>();

            int MainStyle = Model.SysPara.Instance.setupOpSet.PosMainStyle;
            if (MainStyle == 0)
            {
                if (Model.SysPara.IsAIInit == 1 && Model.SysPara.Trade == Model.PosTrade.JZHB && Model.SysPara.Instance.SelScaleShow.IsOpenNewAI)
                {
                    listUserItem = FrmMainAI.listUserItem;
                }
                else
                {
                    listUserItem = FrmMain.listUserItem;
                }
            }
            else
            {
                listUserItem = FrmMain2.listUserItem;
            }


            foreach (ControlEx.UserItem userItem in listUserItem)
            {
                // Any fractional quantity differs from its integer conversion, so a line of 1.5 is
                // skipped while a line of 2 is counted.
                if (Utility.Utils.ToIntEx(userItem.item_qty) != userItem.item_qty) continue; //数量不是整数，搭售难匹配
                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                if (Model.SysPara.Trade == Model.PosTrade.Agent)
                {
                    if (Model.SysPara.Instance.setupOpSet.IsCXClothNotCM)
                    {
                        if (
                            userItem.itemInfo.item_id == uItem.itemInfo.item_id
                             && userItem.unit_type == "A")
                        {
                            itemQty += Math.Abs(userItem.item_qty);
                        }

                    }
                    else
                    {
                        if (
                            userItem.itemInfo.item_id == uItem.itemInfo.item_id
                            && userItem.colorId == uItem.colorId && userItem.cmId == uItem.cmId
                            && userItem.unit_type == "A")
                        {
                            itemQty += Math.Abs(userItem.item_qty);
                        }
                    }
                }
                else
                {
                    if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                        && userItem.unit_type == "A")
                    {
                        itemQty += Math.Abs(userItem.item_qty);
                    }
                }
            }
            return itemQty;
        }

        /// <summary>
        /// 获取某商品在集合中数量，主要是为检查库存
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetMoreQty(ControlEx.UserItem uItem)
        {
            // GetMoreQty matches item_id and unit_type only, with no colorId or cmId test in any
            // trade and no unit_factor. It also skips gift lines and lines whose total price was
            // changed by hand.
            decimal itemQty = 0;
            List<ControlEx.UserItem> listUserItem = new List<ControlEx.UserItem>();

            int MainStyle = Model.SysPara.Instance.setupOpSet.PosMainStyle;
            if (MainStyle == 0)
            {
                if (Model.SysPara.IsAIInit == 1 && Model.SysPara.Trade == Model.PosTrade.JZHB && Model.SysPara.Instance.SelScaleShow.IsOpenNewAI)
                {
                    listUserItem = FrmMainAI.listUserItem;
                }
                else
                {
                    listUserItem = FrmMain.listUserItem;
                }
            }
            else
            {
                listUserItem = FrmMain2.listUserItem;
            }


            foreach (ControlEx.UserItem userItem in listUserItem)
            {

                if (userItem.itemInfo.itemcs_flag == "1") continue;//赠送过滤
                if (userItem.itemInfo.item_id == uItem.itemInfo.item_id
                    && userItem.unit_type == uItem.unit_type
                    && !userItem.IsChangeTotalPrice)
                {
                    itemQty += Math.Abs(userItem.item_qty);
                }

            }
            return itemQty;
        }
        #endregion




        #region 第三方会员赠送逻辑

        /// <summary>
        /// 修改金额(允许改价【支持高档位】) (055 FrmCommon holds the same member; its FrmItemDetail, which FrmMain opens, calls it)
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="saleAmt"></param>
        /// <param name="sellWay"></param>
        /// <returns></returns>
        public static bool ChangAmtNew(UserItem uItem, decimal saleAmt, SellWay sellWay)
        {
            // ChangAmtNew derives price or quantity the same way as ChangAmt, then adds more
            // permission and price checks. It has no stock check and negates values only for
            // SaleBack.
            try
            {
                decimal qty = default(decimal); //数量

              
                decimal uprc = uItem.sale_prc;
                if (uprc == 0) //售价等于零时，用原商品的售价
                {
                    uprc = uItem.itemInfo.sale_prc;
                }

                if (SysPara.Instance.setupOpSet.IsCalculatePrice)
                {//支持 数量 带入 单价 计算
                    qty = uItem.item_qty;
                    // A line quantity of 0 makes the division throw, and the catch returns false;
                    // SpecType is already "30" if a later check refuses.
                    uprc = Math.Abs(UtilityHandler.ToDecimal(BizCommon.FormatPrice(saleAmt / qty)));
                    uItem.SpecType = "30";//改价
                }
                else
                {
                    if (uprc != 0) //售价不等于0时，用已知的售价反算数量
                    {
                        // When the price is 0, qty stays 0, and the check below then asks for A0
                        // whenever the old quantity is nonzero.
                        qty = UtilityHandler.ToDecimal(BizCommon.FormatQty(saleAmt / uprc));
                    }

                    if (qty < Math.Abs(uItem.item_qty))
                    {
                        bool bRet = AuthOper.Authorized("A0"); //A0退数量退金额
                        if (!bRet)
                        {
                            return false;
                        }
                    }
                }



                // Both A9 and, when the quantity drops, A0 must pass before any price rule is
                // checked.
                bool IsModifyStr = AuthOper.Authorized("A9"); // 无改价权限  start
                if (!IsModifyStr)
                {
                    return false;
                }

                if (uItem.itemInfo.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("零售特价打包不允许改价！", "", false);
                    return false;
                }

                // Items with item_flag "01" or "05" are refused only when elenumChangePrice is
                // exactly "0"; any other setting lets them be repriced.
                if (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "05")
                {
                    string elenumChangePrice = BizSystem.GetValue(SysIds.elenumChangePrice, false);//称重商品是否可改价
                    if (elenumChangePrice == "0")
                    {
                        MessageBoxEx.Show("称重产品不允许改价", "", false);
                        return false;
                    }
                }

                // A line whose current amount is 0 is refused before the price checks.
                if (uItem.sale_amt == 0)
                {
                    MessageBoxEx.Show("赠送商品不允许改价！", "", false);
                    return false;
                }

                //判断是否改价
                SalePriceRet salePriceRet = new SalePriceRet() { Price = uprc };
                // In the non-IsCalculatePrice branch, uprc is still the line's current price, so
                // the checks below test that price and not one derived from saleAmt. dRet stays
                // None unless the price exceeds 100000, so only an explicit No stops here.
                decimal price = UtilityHandler.ToDecimal(uprc);

                DialogResult dRet = DialogResult.None;
                if (price > 100000)
                    dRet = MessageBoxEx.Show("输入数字大于10W是否继续？ ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dRet == DialogResult.No) return false;

                // The SalePriceLessInPrice result is enforced only for item_flag "01" and "03". A
                // failed result refuses the change, and a successful result that carries a message
                // asks for confirmation. For other item flags the result is ignored.
                Result result = BizPrice.SalePriceLessInPrice(uItem.itemInfo.item_id, uItem.itemInfo.in_prc, uItem.unit_type, salePriceRet, price);
                if (!result.bResult && (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "03"))
                {
                    MessageBoxEx.Show(result.errMsg, "", false);
                    return false;
                }
                if (!string.IsNullOrEmpty(result.errMsg) && (uItem.itemInfo.item_flag == "01" || uItem.itemInfo.item_flag == "03"))
                {
                    DialogResult dialogResult = MessageBoxEx.Show(result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dialogResult == DialogResult.No)
                    {
                        return false;
                    }
                }
                //低于多少折提示
                decimal lowamt = default(decimal);
                // lowamt is a per-line-unit minimum compared with the unit price uprc, not with
                // the amount. For example, lowsale_prc 5 on a unit "B" line with factor 12 gives
                // 60.
                if (uItem.unit_type == "A")
                    lowamt = uItem.itemInfo.lowsale_prc;
                else if (uItem.unit_type == "B")
                    lowamt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor;

                if (uprc < lowamt && lowamt > 0)
                {
                    MessageBoxEx.Show("商品【" + uItem.itemInfo.item_name + "】不能低于最低售价！", "", false);
                    return false;
                }
                //判断是否改价  end

                if (sellWay == SellWay.SaleBack)  //退款
                {
                    // Only SaleBack negates here; a Back sell way keeps the signs as derived.
                    qty = -Math.Abs(qty);
                    saleAmt = -Math.Abs(saleAmt);
                }

                if (!uItem.IsChangeTotalPrice)
                {
                    // The same sticky rule as in ChangAmt: the flag is set only when the amount
                    // changes and is never cleared here.
                    uItem.IsChangeTotalPrice = uItem.sale_amt != saleAmt;
                }
                uItem.sale_prc = uprc;
                uItem.item_qty = qty;
                uItem.sale_amt = saleAmt;
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false, with SpecType possibly already
                // changed to "30".
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据总消费金额，算出赠送的积分数量。会员积分赠送逻辑：3花1送，1块钱是1个积分，超过1.5按2算，不到不算
        /// </summary>
        /// <param name="allQty"></param>
        /// <returns></returns>
        public static decimal GetGiveQty(decimal allQty)
        {
            // GetGiveQty divides the total by 3, rounds to two decimals and treats the integer and
            // fractional parts separately. A fraction above 0.7 adds 1, a fraction above 0.5 up to
            // 0.7 adds 0.5, and anything lower adds nothing. For example, 10 gives 3.33 and so 3;
            // 11 gives 3.67 and so 3.5; 2.3 gives 0.77 and so 1; 2.1 gives exactly 0.70 and so
            // 0.5.
            decimal giveQty = 0;
            try
            {


                decimal pqty = 0;
                decimal tqqty = allQty / 3;
                string aa = tqqty.ToString("0.00");
                int intIndex = aa.IndexOf(".");
                // Both parts are rebuilt from the formatted text around the first ".". The
                // fraction keeps the two rounded digits, so 3.67 becomes 0.67 and 3.
                decimal decbb = Utility.Utils.ToDecimal("0" + "." + aa.Substring(intIndex + 1));
                decimal dec = Utility.Utils.ToDecimal(aa.Substring(0, intIndex));
                if (decbb > 0 && decbb > Utility.Utils.ToDecimal(0.5))
                    pqty = decbb > Utility.Utils.ToDecimal(0.7) ? 1 : Utility.Utils.ToDecimal(0.5);
                giveQty = dec + pqty;
            }
            catch (Exception ex)
            {
                // On an exception giveQty is still 0, because it is assigned only after both parts
                // have been computed.
                Utility.Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            return giveQty;
        }



        #endregion
        //自动删除
        public void AutoDeleteData()
        {
            // Each cleanup runs only when its day setting is above 0, BakData first and Log
            // second. An exception in the first cleanup skips the second, because both share one
            // try block.
            string path = string.Empty;
            try
            {
                if (Model.SysPara.Instance.setupOpSet.DelBakDataDay > 0)
                {
                    path = Path.Combine(Utility.CurProc.AppDir, "BakData");
                    DeleteFile(path, Model.SysPara.Instance.setupOpSet.DelBakDataDay);
                }
                if (Model.SysPara.Instance.setupOpSet.DelLogFileDay > 0)
                {
                    path = Path.Combine(Utility.CurProc.AppDir, "Log");
                    DeleteFile(path, Model.SysPara.Instance.setupOpSet.DelLogFileDay);
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmCommon), ex);
            }

        }

        private void DeleteFile(string fileDirectory, int saveDay)
        {
            // now is read once, so every file in the run is aged against the same instant.
            DateTime now = DateTime.Now;
            if (!Directory.Exists(fileDirectory))
                return;
            DirectoryInfo dicInfo = new DirectoryInfo(fileDirectory);
            DirectoryInfo[] dics = dicInfo.GetDirectories();
            // Only immediate subfolders are processed, each on its own, before the files that sit
            // directly in the top folder.
            if (dics != null && dics.Length > 0)
            {
                FileAttributes fa = File.GetAttributes(fileDirectory);
                if ((fa & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    foreach (DirectoryInfo dic in dics)
                    {
                        // Files older than saveDay by creation time are deleted, and a subfolder
                        // left with no files is removed. Directory.GetFiles lists only files
                        // directly inside, so a subfolder holding only nested folders counts as
                        // empty and is deleted with everything under it.
                        string[] files = Directory.GetFiles(dic.FullName);
                        if (files != null && files.Length > 0)
                        {
                            foreach (string file in files)
                            {
                                FileInfo fInfo = new FileInfo(file);
                                TimeSpan dateDiff = now - fInfo.CreationTime;
                                // TimeSpan.Days counts whole days and drops the remainder. With
                                // saveDay 7, a file 7 days 23 hours old is kept and one 8 days old
                                // is deleted.
                                int days = dateDiff.Days;
                                if (days > saveDay)
                                {
                                    File.Delete(file);
                                }
                            }
                            string[] files2 = Directory.GetFiles(dic.FullName);
                            if (files2 == null || files2.Length == 0)
                                Directory.Delete(dic.FullName, true);
                        }
                        else
                            Directory.Delete(dic.FullName, true);
                    }
                }
            }
            // Files directly in the top folder follow the same age rule, but the top folder itself
            // is never deleted.
            string[] files3 = Directory.GetFiles(fileDirectory);
            if (files3 != null && files3.Length > 0)
            {
                foreach (string file in files3)
                {
                    FileInfo fInfo = new FileInfo(file);
                    TimeSpan dateDiff = now - fInfo.CreationTime;
                    int days = dateDiff.Days;
                    if (days > saveDay)
                    {
                        File.Delete(file);
                    }
                }
            }
        }
    }
}
