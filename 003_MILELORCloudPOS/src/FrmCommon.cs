/*
 * Static helpers for the sale screen that change a sale line's quantity or amount after checking
 * manager authorization, the lowest sale price and server stock, and then recompute the line's
 * price, quantity and amount. The current sale list is shared static state: FrmMain.listUserItem
 * when PosMainStyle is 0, otherwise FrmMain2.listUserItem. GetItemQty, GetMSQty and GetMoreQty
 * total quantities of one item across that list. ChangQty and ChangAmt call GetItemQty to learn
 * how much of the item is already being sold before comparing with stock. The remaining helpers
 * build scan text, a give-away quantity and a lowest-price check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.PosMemberAct;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// Has the same name as its base class in the Pub namespace, and adds only static members.
    /// </summary>
    public class FrmCommon:MILELOR.Cloud.POS.Pub.FrmCommon
    {
        /// <summary>
        /// Returns false and leaves item_qty unchanged when authorization, the stock read or the
        /// stock check fails; on success it writes item_qty, sale_amt and possibly round_amt.
        /// </summary>
        public static bool ChangQty(UserItem uItem, decimal qty, SellWay sellWay)
        {
            try
            {
                // A value of "2" turns on the rounding step at the end, which stores the removed
                // part in round_amt.
                string isDecimals = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);

                string isCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false);

                // Only lowering the quantity needs the "A0" authorization; raising it or leaving
                // it the same does not.
                if (qty < uItem.item_qty)
                {
                    bool blt = AuthOper.Authorized("A0", "", "");
                    if (!blt)
                    {
                        return false;
                    }
                }

                // Stock is checked only when online: "1" blocks a sale that exceeds stock, and "2"
                // warns and lets the cashier continue.
                if (SysPara.Net && (isCheckStock == "1" || isCheckStock == "2"))
                {
                    // Only stock-tracked items in the 零售 and 会员零售 sell ways are checked; returns
                    // and other sell ways skip the stock check.
                    if (uItem.itemInfo.stock_flag == "1" && (sellWay == SellWay.零售 || sellWay == SellWay.会员零售))
                    {
                        BizStock bh = new BizStock();
                        Result result;
                        // The garment trade reads stock per colour and size, while other trades
                        // read it per item id.
                        if (SysPara.Trade == PosTrade.服装)
                        {
                            result = bh.GetSerStockNumFZ(uItem.itemInfo.item_id, uItem.colorId, uItem.cmId, "");
                        }
                        else
                        {
                            result = bh.GetSerStockNum(uItem.itemInfo.item_id.ToStringEx());
                        }

                        if (!result.bResult)
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return false;
                        }

                        // saleNum is what the list already sells in base units plus the change.
                        // Example: unit B with factor 6, the line at 2 and another line of 4
                        // single units gives GetItemQty 16 when this line is in the list; a new
                        // qty of 3 gives 16 + 6 × 1 = 22.
                        decimal saleNum = 0;
                        decimal stockNum = UtilityHandler.ToDecimal(result.oResult);
                        // A unit_type other than "A" or "B" leaves saleNum at 0, so such a line
                        // fails the check only when stock is below zero.
                        if (uItem.unit_type == "A")
                        {
                            saleNum = GetItemQty(uItem) + (qty - uItem.item_qty);
                        }
                        else if (uItem.unit_type == "B")
                        {
                            saleNum = GetItemQty(uItem) + (uItem.itemInfo.unit_factor) * (qty - uItem.item_qty);
                        }

                        if (stockNum < saleNum)
                        {
                            if (isCheckStock == "1")
                            {
                                MessageBoxEx.Show("库存不足");
                                return false;
                            }
                            else
                            {
                                DialogResult dr=MessageBoxEx.Show("库存不足，是否继续?", MessageBoxButtons.YesNo);
                                if (dr != DialogResult.Yes)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                // A return quantity is stored as negative whatever sign was typed.
                if (sellWay == SellWay.零售退货 )
                {
                    qty = -System.Math.Abs(qty);
                }

                uItem.item_qty = qty;

                int mainStyle = SetupBase.setupSet.setupOpSet.PosMainStyle;
                // In the second main style, every line in FrmMain2's list that has the same Order
                // gets the same quantity, so they stay in step with uItem.
                if (mainStyle != 0)
                {
                    foreach (var ux in FrmMain2.listUserItem)
                    {
                        if (ux.Order == uItem.Order)
                        {
                            ux.item_qty = qty;
                        }
                    }
                }

                // For returns the amount is negative because the quantity now is.
                decimal saleAmt = uItem.sale_prc * uItem.item_qty;

                string isDouble = BizSystem.GetValue(SysIds.eleIsDouPrice, false);
                // Items with item_flag "01" get a doubled amount when eleIsDouPrice is "1", unless
                // the item has itemcs_flag "1".
                if (uItem.itemInfo.item_flag == "01" && isDouble == "1" && uItem.itemInfo.itemcs_flag != "1")
                {
                    saleAmt = saleAmt * 2;
                }
                // If saleAmt is 12.37 and GetPosdecimal returns 12.30, round_amt becomes 0.07 and
                // sale_amt becomes 12.30; if the value does not change, round_amt is reset to 0.
                if (isDecimals == "2")
                {
                    decimal outPrice= BizPrice.GetPosdecimal(saleAmt);
                    uItem.round_amt = 0;
                    if (outPrice != saleAmt)
                    {
                        uItem.round_amt = saleAmt - outPrice;
                    }

                    saleAmt = outPrice;
                }
                uItem.sale_amt = saleAmt;
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        private static List<UserItem> GetMainListUserItem()
        {
            // Returns the live list, so the callers' sums include whatever lines are on screen,
            // this line among them.
            List<UserItem> listUItem;
            int mainStyle = SetupBase.setupSet.setupOpSet.PosMainStyle;
            if (mainStyle == 0)
                listUItem = FrmMain.listUserItem;
            else
                listUItem = FrmMain2.listUserItem;

            return listUItem;
        }

        /// <summary>
        /// Sums absolute quantities in base units, so returned lines add to the total too. Example:
        /// a unit A line at 3 and a unit B line at -2 with factor 12 give 3 + 24 = 27. Lines with
        /// itemcs_flag "1" are ignored.
        /// </summary>
        public static decimal GetItemQty(UserItem uItem)
        {
            decimal qty = 0;
            List<UserItem> listUItem = GetMainListUserItem();
            foreach (UserItem item in listUItem)
            {
                if (item.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }
                if (SysPara.Trade == PosTrade.服装)
                {
                    // In the garment trade a line counts only if pcNo, item id, colour and size
                    // all match; outside it, the item id alone decides.
                    if (item.pcNo == uItem.pcNo && item.itemInfo.item_id == uItem.itemInfo.item_id)
                    {
                        if (item.colorId == uItem.colorId && item.cmId == uItem.cmId && item.unit_type=="A")
                        {
                            qty += System.Math.Abs(item.item_qty);
                        }
                        else if (item.colorId == uItem.colorId && item.cmId == uItem.cmId && item.unit_type == "B")
                        {
                            qty += System.Math.Abs(item.item_qty) * item.itemInfo.unit_factor;
                        }
                    }
                }
                else
                {
                    if ( item.itemInfo.item_id == uItem.itemInfo.item_id)
                    {
                        if (item.unit_type == "A")
                        {
                            qty += System.Math.Abs(item.item_qty);
                        }
                        else if (item.unit_type == "B")
                        {
                            qty += System.Math.Abs(item.item_qty)*item.itemInfo.unit_factor;
                        }
                    }
                }
            }
            return qty;
        }

        /// <summary>
        /// 修改数量的时候，调整金额
        /// </summary>
        public static bool ChangAmt(UserItem uItem, decimal saleAmt, SellWay sellWay)
        {
            try
            {
                // Takes an amount and derives one of price or quantity from it, depending on
                // IsCalculatePrice; a zero line price falls back to the item's catalogue price.
                decimal itemQty = 0;
                decimal salePrc = uItem.sale_prc;
                if (salePrc == decimal.Zero)
                {
                    salePrc = uItem.itemInfo.sale_prc;
                }

                // Price mode keeps the quantity and sets the price to |amount / qty|, for example
                // 25 / 2 = 12.5. A zero quantity makes the decimal division throw, which the catch
                // turns into false. SpecType "30" marks the line.
                if (SetupBase.setupSet.setupOpSet.IsCalculatePrice)
                {
                    itemQty = uItem.item_qty;
                    salePrc = Math.Abs(UtilityHandler.ToDecimal(BizCommon.FormatPrice(saleAmt / itemQty)));
                    uItem.SpecType = "30";
                }
                else
                {
                    // Quantity mode keeps the price and sets qty = amount / price, for example 25
                    // / 10 = 2.5 before FormatQty. A zero price leaves the quantity at 0.
                    if (salePrc != decimal.Zero)
                    {
                        itemQty = UtilityHandler.ToDecimal(BizCommon.FormatQty(saleAmt / salePrc));
                    }

                    // In quantity mode, lowering the quantity below the current absolute quantity
                    // needs "A0" authorization; price mode skips this check.
                    if (itemQty < Math.Abs(uItem.item_qty))
                    {
                        bool blt = AuthOper.Authorized("A0", "", "");
                        if (!blt)
                        {
                            return false;
                        }
                    }
                }

                string isCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false);

                // The minimum is checked for at least one unit, using the new quantity.
                // E.g. lowsale_prc 8, unit B, factor 6, qty 2 → 96.
                decimal finalNum = itemQty < 1 ? 1 : itemQty;
                //最低售价
                decimal lowPrc = 0;
                if (uItem.unit_type == "A")
                    lowPrc = uItem.itemInfo.lowsale_prc * finalNum;
                else if (uItem.unit_type == "B")
                    lowPrc = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * finalNum;

                // A lowest price of 0, or a unit_type other than "A" or "B", turns the minimum
                // check off.
                if (saleAmt < lowPrc && lowPrc > 0)
                {
                    MessageBoxEx.Show("不能低于最低售价");
                    return false;
                }

                // Unlike ChangQty, this check runs only in blocking mode "1" and only for the 零售
                // sell way.
                if (SysPara.Net && isCheckStock == "1" )   //isCheckStock == "1" 库存不足不给销售
                {
                    if (uItem.itemInfo.stock_flag == "1")
                    {
                        if (sellWay == SellWay.零售)
                        {
                            BizStock bh = new BizStock();
                            Result result;
                            if (SysPara.Trade == PosTrade.服装)
                            {
                                result = bh.GetSerStockNumFZ(uItem.itemInfo.item_id, uItem.colorId, uItem.cmId, "");
                            }
                            else
                            {
                                result = bh.GetSerStockNum(uItem.itemInfo.item_id.ToStringEx());
                            }

                            if (!result.bResult)
                            {
                                MessageBoxEx.Show("获取库存失败");
                                return false;
                            }

                            decimal saleNum = 0;
                            decimal stockNum = UtilityHandler.ToDecimal(result.oResult);
                            if (uItem.unit_type == "A")
                            {
                                // The current quantity is taken as an absolute value because a
                                // line's quantity can be negative, which matches GetItemQty's
                                // absolute sums.
                                saleNum = GetItemQty(uItem) + (itemQty - System.Math.Abs(uItem.item_qty));
                            }
                            else if (uItem.unit_type == "B")
                            {
                                saleNum = GetItemQty(uItem) + (uItem.itemInfo.unit_factor) * (itemQty - System.Math.Abs(uItem.item_qty));
                            }

                            if (stockNum < saleNum)
                            {
                                MessageBoxEx.Show("库存不足");
                                return false;
                            }
                        }
                    }
                }

                // For returns, both quantity and amount are stored as negative.
                if (sellWay == SellWay.零售退货 )
                {
                    itemQty = -System.Math.Abs(itemQty);
                    saleAmt = -System.Math.Abs(saleAmt);
                }

                // Once set, the flag stays true; GetMoreQty then leaves this line out of its
                // total.
                if (uItem.IsChangeTotalPrice == false)
                {
                    uItem.IsChangeTotalPrice = (uItem.sale_amt != saleAmt);
                }

                // The line is written only after every check has passed, so a failed call leaves
                // it as it was.
                uItem.sale_prc = salePrc;
                uItem.item_qty = itemQty;
                uItem.sale_amt = saleAmt;

                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sums the absolute quantities of unit A lines for the item, skipping itemcs_flag "1"
        /// lines and any line whose quantity differs from its ToIntEx value. Example: quantities 2,
        /// 1.5 and -3 give 5.
        /// </summary>
        public static decimal GetMSQty(UserItem uItem)
        {
            decimal qty = 0;
            List<UserItem> listUItem = GetMainListUserItem();
            foreach (UserItem item in listUItem)
            {
                if (item.item_qty.ToIntEx() != item.item_qty)
                {
                    continue;
                }
                if (item.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }
                if (item.itemInfo.item_id == uItem.itemInfo.item_id && item.unit_type=="A")
                {
                    qty += System.Math.Abs(item.item_qty);
                }
            }
            return qty;
        }

        public static decimal GetMoreQty(UserItem uItem)
        {
            // Picks the list the same way as GetMainListUserItem, then sums the absolute
            // quantities of unit A lines for the item whose total price was not changed by hand.
            int mainStyle = SetupBase.setupSet.setupOpSet.PosMainStyle;
            List<UserItem> listUItem = mainStyle == 0 ? FrmMain.listUserItem : FrmMain2.listUserItem;
            decimal qty = listUItem.Where(x => x.itemInfo.itemcs_flag != "1" && x.unit_type == "A" && x.itemInfo.item_id == uItem.itemInfo.item_id
                                                                             && x.IsChangeTotalPrice == false).Sum(x => System.Math.Abs( x.item_qty));
            return qty;
        }

        /// <summary>
        /// Gives back a third of allQty, rounded to whole or half units from its two-decimal form.
        /// A fraction above 0.7 adds 1, a fraction above 0.5 adds 0.5, and anything else is
        /// dropped. Examples: 10 → 3.33 → 3, 8 → 2.67 → 2.5, 11 → 3.67 → 3.5. Any exception is
        /// logged and the result is 0.
        /// </summary>
        public static decimal GetGiveQty(decimal allQty)
        {
            decimal giveQty = 0;
            try
            {
                decimal tempQty = 0;
                decimal tempAllQty = allQty / 3;
                string tempS = tempAllQty.ToString("0.00");//保留两位小数
                int xIndex = tempS.IndexOf(".");//找到小数的index
                decimal xiaoShu = UtilityHandler.ToDecimal(0.ToString() + "." + tempS.Substring(xIndex + 1));//拿到小数部分
                decimal zhengShu = UtilityHandler.ToDecimal(tempS.Substring(0, xIndex));//拿到整数部分
                if (xiaoShu > 0 && xiaoShu > UtilityHandler.ToDecimal(0.5))//小数大于0.5
                {
                    tempQty = xiaoShu > UtilityHandler.ToDecimal(0.7) ? 1 : UtilityHandler.ToDecimal(0.5);
                }
                giveQty = zhengShu + tempQty;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return giveQty;
        }

        public static string GetScanItemInputBar(bi_item item, string sUnitType)
        {
            // The big-unit barcode is used for unit "B", otherwise the item barcode; an empty one
            // falls back to item_subno and then to item_id.
            string sText = sUnitType == "B" ? item.big_barcode : item.item_barcode;
            if (!string.IsNullOrEmpty(sText))
                return sText;
            sText = item.item_subno;
            if (string.IsNullOrEmpty(sText))
            {
                sText = string.Format("{0}", item.item_id);
            }
            return sText;
        }

        public static string GetScanItemOperText(bi_item item)
        {
            // Uses the same fallback order as GetScanItemInputBar, but reads the unit from
            // item.unit_type and names which key was used in the message.
            bool isBigUnt = item.unit_type == "B";
            string type = isBigUnt == true ? "条码(大)" : "条码";
            string sText = isBigUnt == true ? item.big_barcode : item.item_barcode;
            if (string.IsNullOrEmpty(sText))
            {
                type = "货号";
                sText = item.item_subno;
                if (string.IsNullOrEmpty(sText))
                {
                    type = "ID";
                    sText = string.Format("{0}", item.item_id);
                }
            }

            string msg = "扫描商品，" + type + "为：" + sText;
            return msg;
        }

        /// <summary>
        /// Returns true, after showing a message, when salePrice is below the minimum for the unit;
        /// unit "B" multiplies the minimum by the factor (8 × 6 = 48), and items with item_flag
        /// "03" are never held to the minimum.
        /// </summary>
        public static bool IsLowestSalePrice(bi_item item, string unitType, decimal salePrice)
        {
            decimal lowPrc = 0;
            if (unitType == "A") lowPrc = item.lowsale_prc;
            else if (unitType == "B") lowPrc = item.lowsale_prc * item.unit_factor;

            if (salePrice < lowPrc && lowPrc > decimal.Zero && item.item_flag != "03")
            {
                MessageBoxEx.Show("商品【" + item.item_name + "】不能低于最低售价！");
                return true;
            }

            return false;
        }
    }
}
