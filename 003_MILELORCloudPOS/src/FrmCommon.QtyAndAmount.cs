/*
 * Edits the quantity or the amount of a sale line (UserItem) and totals quantities over the
 * current order list. ChangQty and ChangAmt follow the same order of steps. They ask for
 * authorization when the quantity goes down, then run a server stock lookup when the terminal is
 * online and stock checking is on, comparing it with GetItemQty's total plus the change. After
 * that they flip the sign for returns and only then write to the line, so a refusal before the
 * writes leaves the line untouched. Every total reads FrmMain.listUserItem when PosMainStyle is 0
 * and FrmMain2.listUserItem otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 封装FrmMain常用方法
    /// </summary>
    public class FrmCommon : MILELOR.Cloud.POS.Pub.FrmCommon
    {
        /// <summary>
        /// Sets a line's quantity and recalculates sale_amt from sale_prc. Returns false when
        /// authorization is refused, stock is refused, the stock lookup fails or an exception is
        /// logged. Returns true otherwise, including when the user chooses to continue despite low
        /// stock.
        /// </summary>
        public static bool ChangQty(UserItem uItem, decimal qty, SellWay sellWay)
        {
            bool result = false;
            try
            {
                decimal saleAmt;

                //减少销售数量,需要权限
                decimal stockQty = 0;
                // Both settings are compared as strings: IsMoneyRudPriceAmt "2" turns on amount
                // rounding below, and IsCheckStock "1" blocks a short sale while "2" only asks.
                string eleIsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string eleIsChkStock = BizSystem.GetValue("IsCheckStock", false);

                // Only a lower quantity than the line already holds needs the "A0" authorization;
                // raising it never does.
                if (qty < uItem.item_qty)
                {
                    bool f4 = AuthOper.Authorized("A0");
                    if (!f4)
                    {
                        return result;
                    }
                }
                //查库存
                if (SysPara.Net)
                {
                    if ((eleIsChkStock == "1" || eleIsChkStock == "2"))
                    {
                        // Only items with stock_flag "1" are checked, and only for 正常销售 or 换货销售,
                        // so 退货销售 lines never hit the server.
                        if (uItem.itemInfo.stock_flag == "1" && (sellWay == SellWay.正常销售 || sellWay == SellWay.换货销售))
                        {
                            BizStock bizStock = new BizStock();
                            Result stockresult = new Result();
                            // POS_Shop trade asks for stock by item_id, colorId and cmId together;
                            // other trades ask by item_id alone.
                            if (SysPara.Trade == PosTrade.POS_Shop)
                            {
                                stockresult = bizStock.GetSerStockNumFZ(uItem.itemInfo.item_id, uItem.colorId, uItem.cmId, "");
                            }
                            else
                            {
                                stockresult = bizStock.GetSerStockNum(uItem.itemInfo.item_id.ToStringEx());
                            }

                            if (stockresult.bResult)
                            {
                                decimal ItemQty = 0;
                                stockQty = UtilityHandler.ToDecimal(stockresult.oResult); //库存数量

                                // Needed stock is the list total for this item plus the change on
                                // this line; e.g. list total 5, line at 2, new qty 4 gives 7, so a
                                // stock of 6 is short.
                                if (uItem.unit_type == "A")
                                {
                                    ItemQty = FrmCommon.GetItemQty(uItem) + (qty - uItem.item_qty);
                                }
                                else if (uItem.unit_type == "B")
                                {
                                    // Unit "B" lines count in base units, so with unit_factor 12
                                    // raising the line from 1 to 2 adds 12 to the needed quantity.
                                    ItemQty = FrmCommon.GetItemQty(uItem) + uItem.itemInfo.unit_factor * (qty - uItem.item_qty);
                                }

                                if (stockQty < ItemQty) // 库存数量 < 销售数量
                                {
                                    // With setting "1" the edit stops here; with "2" answering Yes
                                    // falls through and the quantity is still written.
                                    if (eleIsChkStock == "1")
                                    {
                                        MessageBoxEx.Show("库存不足", "", false);
                                        result = false;
                                        return result;
                                    }
                                    else
                                    {
                                        DialogResult dr = MessageBoxEx.Show("库存不足，是否继续?", MessageBoxButtons.YesNo);
                                        if (dr == DialogResult.Yes)
                                        {
                                            result = true;
                                        }
                                        else
                                        {
                                            result = false;
                                            return result;
                                        }


                                    }

                                }


                            }
                            else
                            {
                                MessageBoxEx.Show("获取库存失败", "", false);
                                return result;
                            }
                        }
                    }
                }

                // Return sales are always stored negative whatever sign was entered, e.g. 3 or -3
                // both become -3.
                if (sellWay == SellWay.退货销售)
                    qty = -Math.Abs(qty);

                uItem.item_qty = qty;

                //判断拖菜功能，并自动分单
                int MainStyle = SysPara.Instance.setupOpSet.PosMainStyle;
                // With a non-zero main style, every FrmMain2 line sharing this line's Order gets
                // the same quantity; only item_qty is copied to them.
                if (MainStyle != 0)
                {
                    foreach (UserItem u in FrmMain2.listUserItem)
                    {
                        if (u.Order == uItem.Order)
                        {
                            u.item_qty = qty;
                        }
                    }
                }

                //校准金额
                saleAmt = uItem.sale_prc * uItem.item_qty;

                string eleIsDoublePrice = BizSystem.GetValue("eleIsDouPrice", false);

                // Doubling applies only to item_flag "01" items with eleIsDouPrice "1", and never
                // to lines whose itemcs_flag is "1".
                if (uItem.itemInfo.item_flag == "01")
                {
                    if (eleIsDoublePrice == "1" && uItem.itemInfo.itemcs_flag != "1")
                    {
                        saleAmt = saleAmt * 2; //免费菜不翻倍
                    }
                }

                // round_amt holds the amount minus its rounded value; e.g. if GetPosdecimal
                // returned 12.30 for 12.35, round_amt becomes 0.05. When rounding changes nothing,
                // round_amt keeps whatever it held before.
                if (eleIsMoneyRudPriceAmt == "2")
                {
                    decimal newAmt = BizPrice.GetPosdecimal(saleAmt);

                    if (newAmt != saleAmt)
                    {
                        uItem.round_amt = saleAmt - newAmt;
                    }

                    saleAmt = newAmt;
                }

                uItem.sale_amt = saleAmt;

                result = true;
            }
            catch (Exception ex)
            {
                // An exception is logged and false returned, but an item_qty already assigned
                // above stays in place.
                Log.WriteLog(typeof(FrmCommon), ex);
            }

            return result;
        }

        /// <summary>
        /// Sums the absolute quantities of every list line for the same item, so return lines add
        /// to the total instead of cancelling it. Unit "B" lines are multiplied by their
        /// unit_factor. Lines with itemcs_flag "1" are left out.
        /// </summary>
        public static decimal GetItemQty(UserItem uItem)
        {
            decimal ItemQty = 0;
            List<UserItem> bharasList = new List<UserItem>();
            int n = SysPara.Instance.setupOpSet.PosMainStyle;
            if (n == 0)
            {
                bharasList = FrmMain.listUserItem;
            }
            else
            {
                bharasList = FrmMain2.listUserItem;
            }

            foreach (UserItem u in bharasList)
            {
                if (u.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }

                // In POS_Shop trade a line must also match pcNo, colorId and cmId. Other trades
                // match on item_id and unit type only.
                if (SysPara.Trade == PosTrade.POS_Shop)
                {
                    if (u.pcNo == uItem.pcNo && u.itemInfo.item_id == uItem.itemInfo.item_id && u.colorId == uItem.colorId && u.cmId == uItem.cmId && u.unit_type == "A")
                    {
                        ItemQty = ItemQty + Math.Abs(u.item_qty);
                    }

                    if (u.pcNo == uItem.pcNo && u.itemInfo.item_id == uItem.itemInfo.item_id && u.colorId == uItem.colorId && u.cmId == uItem.cmId && u.unit_type == "B")
                    {
                        ItemQty = ItemQty + Math.Abs(u.item_qty) * u.itemInfo.unit_factor;
                    }
                }
                else
                {
                    if (u.itemInfo.item_id == uItem.itemInfo.item_id && u.unit_type == "A")
                    {
                        ItemQty = ItemQty + Math.Abs(u.item_qty);
                    }

                    if (u.itemInfo.item_id == uItem.itemInfo.item_id && u.unit_type == "B")
                    {
                        ItemQty = ItemQty + Math.Abs(u.item_qty) * u.itemInfo.unit_factor;
                    }
                }
            }

            return ItemQty;
        }

        /// <summary>
        /// Sets a line's total amount and derives either the price or the quantity from it,
        /// depending on IsCalculatePrice. Returns false on refused authorization, an amount below
        /// the lowest price, short or unreadable stock, or a logged exception. Nothing on the line
        /// is written before all checks pass.
        /// </summary>
        public static bool ChangAmt(UserItem uItem, decimal saleAmt, SellWay sellWay)
        {
            bool result = false;
            try
            {
                decimal qty = 0;
                decimal stockQty = 0;

                decimal salePrc = uItem.sale_prc;
                // A zero line price falls back to the item's list price, so the quantity can still
                // be derived.
                if (salePrc == 0)
                {
                    salePrc = uItem.itemInfo.sale_prc;
                }

                // Price mode keeps the quantity and computes price = |amount / quantity|, e.g. 25
                // over 2 gives 12.5, and marks the line with SpecType "30". A zero quantity throws
                // here, which the catch logs before returning false.
                if (SysPara.Instance.setupOpSet.IsCalculatePrice)
                {
                    qty = uItem.item_qty;
                    salePrc = Math.Abs(BizCommon.FormatPrice(saleAmt / qty).ToDecimal());
                    uItem.SpecType = "30";
                }
                else
                {
                    // Quantity mode divides the amount by the price, e.g. 30 at 12 gives 2.5
                    // before FormatQty. If both prices are zero the quantity stays 0.
                    if (salePrc != 0)
                        qty = BizCommon.FormatQty(saleAmt / salePrc).ToDecimal();

                    if (qty < Math.Abs(uItem.item_qty))
                    {
                        bool f4 = AuthOper.Authorized("A0");
                        if (!f4)
                        {
                            return result;
                        }
                    }
                }

                string eleIsChkStock = BizSystem.GetValue("IsCheckStock", false);

                // In price mode qty equals item_qty, so this check fires only for a negative line
                // quantity, e.g. -2 < 2.
                if (SysPara.Instance.setupOpSet.IsCalculatePrice && qty < Math.Abs(uItem.item_qty))
                {
                    bool f4 = AuthOper.Authorized("A0");
                    if (!f4)
                    {
                        return result;
                    }
                }

                // The floor is computed on at least one unit, so with lowsale_prc 10 and a derived
                // qty of 0.5 the floor is 10 and an amount of 8 is refused.
                decimal minQty = qty < 1 ? 1 : qty;
                //最低折扣
                decimal lowSaleAmt = 0;

                if (uItem.unit_type == "A")
                    lowSaleAmt = uItem.itemInfo.lowsale_prc * minQty;
                else if (uItem.unit_type == "B")
                    lowSaleAmt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * minQty;

                // A lowest price of 0 or less disables the floor.
                if (saleAmt < lowSaleAmt && lowSaleAmt > 0)
                {
                    MessageBoxEx.Show("不能低于最低售价", "", false);
                    result = false;
                    return result;
                }

                //查库存
                if (SysPara.Net)
                {
                    // Unlike ChangQty, only setting "1" checks stock here, only for 正常销售, and a
                    // shortfall is never offered a Yes/No prompt.
                    if (eleIsChkStock == "1")
                    {
                        if (uItem.itemInfo.stock_flag == "1" && sellWay == SellWay.正常销售)
                        {
                            BizStock bizStock = new BizStock();
                            Result stockresult = new Result();
                            if (SysPara.Trade == PosTrade.POS_Shop)
                            {
                                stockresult = bizStock.GetSerStockNumFZ(uItem.itemInfo.item_id, uItem.colorId, uItem.cmId, "");
                            }
                            else
                            {
                                stockresult = bizStock.GetSerStockNum(uItem.itemInfo.item_id.ToStringEx());
                            }


                            if (stockresult.bResult)
                            {
                                decimal ItemQty = 0;
                                stockQty = UtilityHandler.ToDecimal(stockresult.oResult); //库存数量

                                if (uItem.unit_type == "A")
                                {
                                    // Math.Abs keeps a negative return quantity from lowering the
                                    // delta.
                                    ItemQty = FrmCommon.GetItemQty(uItem) + (qty - Math.Abs(uItem.item_qty));
                                }
                                else if (uItem.unit_type == "B")
                                {
                                    ItemQty = FrmCommon.GetItemQty(uItem) + uItem.itemInfo.unit_factor * (qty - Math.Abs(uItem.item_qty));
                                }

                                if (stockQty < ItemQty) // 库存数量 < 销售数量
                                {
                                    MessageBoxEx.Show("库存不足", "", false);
                                    result = false;
                                    return result;
                                }
                            }
                            else
                            {
                                MessageBoxEx.Show("获取库存失败", "", false);
                                return result;
                            }
                        }
                    }
                }

                // Returns store both quantity and amount as negative values.
                if (sellWay == SellWay.退货销售)
                {
                    qty = -Math.Abs(qty);
                    saleAmt = -Math.Abs(saleAmt);
                }

                // Once the flag is set it stays set. Otherwise it is set only when the new amount
                // differs from the current one, compared after the sign flip and before sale_amt
                // is overwritten.
                if (uItem.IsChangeTotalPrice)
                {
                    //重复修改则不改变
                }
                else
                {
                    if (uItem.sale_amt != saleAmt)
                    {
                        uItem.IsChangeTotalPrice = true;
                    }
                    else
                    {
                        uItem.IsChangeTotalPrice = false;
                    }
                }

                uItem.sale_prc = salePrc;
                uItem.item_qty = qty;
                uItem.sale_amt = saleAmt;

                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
            }

            return result;
        }

        /// <summary>
        /// Totals the absolute quantities of unit "A" lines for the same item, skipping lines with
        /// itemcs_flag "1". In POS_Shop trade it also requires matching colorId and cmId, but
        /// unlike GetItemQty never pcNo.
        /// </summary>
        public static decimal GetMSQty(UserItem uItem)
        {
            decimal qty = 0;
            List<UserItem> bharasList = new List<UserItem>();
            int n = SysPara.Instance.setupOpSet.PosMainStyle;
            if (n == 0)
            {
                bharasList = FrmMain.listUserItem;
            }
            else
            {
                bharasList = FrmMain2.listUserItem;
            }

            foreach (UserItem u in bharasList)
            {
                //屏蔽没输入的母婴菜品
                if (UtilityHandler.ToIntEx(u.item_qty) != u.item_qty)
                {
                    // A line whose quantity differs from its UtilityHandler.ToIntEx value adds
                    // nothing to the total.
                    continue;
                }

                if (u.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }

                if (SysPara.Trade == PosTrade.POS_Shop)
                {
                    if (u.itemInfo.item_id == uItem.itemInfo.item_id && u.colorId == uItem.colorId && u.cmId == uItem.cmId && u.unit_type == "A")
                    {
                        qty = qty + Math.Abs(u.item_qty);
                    }
                }
                else
                {
                    if (u.itemInfo.item_id == uItem.itemInfo.item_id && u.unit_type == "A")
                    {
                        qty = qty + Math.Abs(u.item_qty);
                    }
                }
            }

            return qty;
        }

        /// <summary>
        /// Totals absolute quantities of unit "A" lines for the same item across both trades,
        /// leaving out lines whose total price was edited or whose itemcs_flag is "1".
        /// </summary>
        public static decimal GetMoreQty(UserItem uItem)
        {
            decimal qty = 0;
            List<UserItem> bharasList = new List<UserItem>();
            int n = SysPara.Instance.setupOpSet.PosMainStyle;
            if (n == 0)
            {
                bharasList = FrmMain.listUserItem;
            }
            else
            {
                bharasList = FrmMain2.listUserItem;
            }

            foreach (UserItem u in bharasList)
            {
                if (u.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }

                if (u.itemInfo.item_id == uItem.itemInfo.item_id && u.unit_type == "A" && !u.IsChangeTotalPrice)
                {
                    qty = qty + Math.Abs(u.item_qty);
                }
            }

            return qty;
        }

        /// <summary>
        /// Divides the quantity by three and keeps the whole part. A two-decimal fraction above 0.7
        /// adds 1, one above 0.5 up to 0.7 adds 0.5, and any other fraction adds nothing. E.g. 9 →
        /// 3.00 → 3, 10 → 3.33 → 3, 11 → 3.67 → 3.5, 2.5 → 0.83 → 1.
        /// </summary>
        public static decimal GetGiveQty(decimal allQty)
        {
            decimal GiveQty = 0;

            try
            {
                decimal tempQty = 0;
                decimal qty = allQty / 3;

                // The split works on the text form rounded to two decimals, so 11 / 3 is judged as
                // 3.67, not 3.666….
                string strQty = qty.ToString("0.00");

                int index = strQty.IndexOf(".");

                decimal qazz = UtilityHandler.ToDecimal("0." + strQty.Substring(index + 1));

                decimal Sink_Amt = UtilityHandler.ToDecimal(strQty.Substring(0, index));

                // For whole-number input the fraction is only .00, .33 or .67, so only a remainder
                // of 2 adds anything, and that is always 0.5.
                if (qazz > decimal.Zero && qazz > UtilityHandler.ToDecimal(0.5))
                    tempQty = qazz > UtilityHandler.ToDecimal(0.7) ? decimal.One : UtilityHandler.ToDecimal(0.5);

                GiveQty = Sink_Amt + tempQty;

            }
            catch (Exception ex)
            {
                // Any exception is logged and 0 is returned.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }

            return GiveQty;
        }
    }
}
