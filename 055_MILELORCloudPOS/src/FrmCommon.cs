/*
 * Shared static helpers for the POS sale screens: they change a line's quantity, amount or price,
 * add up how much of an item the current order already holds, build the text shown for a scan, and
 * check the minimum sale price. ChangQty, ChangAmt and ChangAmtNew run their authorization,
 * minimum-price and server stock checks first and write to the UserItem only after every check has
 * passed. Each returns false when a check refuses, and also when an exception is thrown, which is
 * logged. The counting helpers read FrmMain.listUserItem or FrmMain2.listUserItem depending on
 * AppPara.PosMainStyle and skip lines whose itemcs_flag is "1". GetItemQty supplies the quantity
 * already in the order, in small units, to the stock checks.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 所有POS界面，公用函数
    /// </summary>
    public class FrmCommon : Pub.FrmCommon
    {
        /// <summary>
        /// Reads through SetupSet.Instance on every access, so a changed setup is seen the next
        /// time it is used.
        /// </summary>
        private static SetupOpSet setupOpSet { get { return SetupSet.Instance.setupOpSet; } }

        //修改数量
        public static bool ChangQty(UserItem uItem, decimal qty, SellWay sellWay)
        {
            try
            {
                string isRudPrice = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string IsCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false); //是否检查库存
                Boolean bRet;

                // Lowering a quantity needs A0 authorization. The comparison uses the absolute
                // value, so a return line holding -3 that is set to 2 counts as a reduction.
                if (qty < Math.Abs(uItem.item_qty))
                {
                    bRet = AuthOper.Authorized("A0"); //A0退数量退金额
                    if (!bRet)
                    {
                        return false;
                    }
                }


                if (SysPara.Net && (IsCheckStock == "1" || IsCheckStock == "2") && uItem.itemInfo.cs_flag != "05")
                {
                    if (uItem.itemInfo.stock_flag == "1" && (sellWay == SellWay.Buy ||sellWay == SellWay.PHMJ))
                    {
                        BizItemInfo bizitem = new BizItemInfo();
                        string item_id = UtilityHandler.ToStringEx(uItem.itemInfo.item_id);
                        string itemName = string.Empty; //拆分成的商品名
                        // Lines with item_flag "05" are checked against the stock of their master
                        // item. A master id of -5 is turned into id "0".
                        if (uItem.itemInfo.item_flag == "05")
                        {
                            int item_mid = bizitem.GetItemMasterId(uItem.itemInfo.item_id);
                            item_id = item_mid == -5 ? "0" : item_mid.ToString(); //父商品ID
                        }
                        else
                        {
                            // For all items except cs_flag "04", a nonzero id from
                            // GetAutoSplitInfo replaces the item id for the stock lookup. That
                            // item's name is kept so the shortage message can name it.
                            if (uItem.itemInfo.cs_flag != "04")
                            {
                                int autoSplitId = bizitem.GetAutoSplitInfo(uItem.itemInfo.item_id); //拆分的商品ID
                                if (autoSplitId != 0)
                                {
                                    itemName = bizitem.GetItemInfo(UtilityHandler.ToStringEx(autoSplitId)) == null ? "" : bizitem.GetItemInfo(UtilityHandler.ToStringEx(autoSplitId)).item_name;
                                    item_id = autoSplitId.ToString();
                                }
                            }


                        }


                        BizStock bizStock = new BizStock();
                        Result result;
                        // Lines that carry a pcNo use the lookup taking a numeric id. If item_id
                        // does not parse, TryParse leaves itemid at 0.
                        if (!string.IsNullOrWhiteSpace(uItem.pcNo))
                        {
                            int itemid = 0;
                            int.TryParse(item_id, out itemid);
                            result = bizStock.GetSerStockNumFZ(itemid, uItem.pcNo);
                        }
                        else
                        {
                             result = bizStock.GetSerStockNum(item_id);
                        }
                       
                        if (!result.bResult)
                        {
                            MessageBoxEx.Show("获取库存失败", "", false);
                            return false;
                        }

                        // The needed stock is the amount already in the order plus the change, in
                        // small units. Example for unit A: the order holds 5 and this line goes
                        // from 2 to 4, so 5 + 2 = 7. For unit B with a factor of 12: 5 + 12 × 2 =
                        // 29. Any other unit type leaves needQty at 0.
                        decimal needQty = default(decimal);
                        decimal stockQty = UtilityHandler.ToDecimal(result.oResult);
                        if (uItem.unit_type == POSDEF.UnitTypeA)
                        {
                            needQty = GetItemQty(uItem) + (qty - uItem.item_qty);
                        }
                        else if (uItem.unit_type == POSDEF.UnitTypeB)
                        {
                            needQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor * (qty - uItem.item_qty);
                        }

                        // An IsCheckStock value of "1" refuses outright. Any other value that
                        // reaches here ("2") asks the cashier and carries on only on Yes.
                        if (stockQty < needQty)
                        {
                            if (IsCheckStock == "1")
                            {
                                if (!string.IsNullOrWhiteSpace( itemName))
                                    MessageBoxEx.Show("主商品[" + itemName + "] 库存不足", "", false);
                                else
                                    MessageBoxEx.Show("库存不足", "", false);

                                return false;
                            }
                            else
                            {
                                DialogResult msgRet = MessageBoxEx.Show("库存不足，是否继续?", MessageBoxButtons.YesNo);
                                if (msgRet != DialogResult.Yes)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
             

                //如果是返货的产品   数量转换负数
                if (sellWay == SellWay.SaleBack) qty = -Math.Abs(qty);
                // The quantity is written here only after the authorization and stock checks have
                // passed. A SaleBack quantity is always stored negative.
                uItem.item_qty = qty;

                int posMainStyle = AppPara.PosMainStyle;
                // When PosMainStyle is not 0, the new quantity is also copied to every FrmMain2
                // line with the same Order. Only item_qty is copied; sale_amt is not.
                if (posMainStyle != 0)
                {
                    foreach (UserItem ui in FrmMain2.listUserItem)
                    {
                        if (ui.Order == uItem.Order)
                        {
                            ui.item_qty = qty;
                        }
                    }
                }

                // Worked from the stored price and the signed quantity, so a SaleBack line gets a
                // negative amount.
                decimal saleAmt = uItem.sale_prc * uItem.item_qty;

                // With RudPrice_2 the amount is rounded by GetPosdecimal and the difference goes
                // to round_amt, which is 0 when rounding changes nothing.
                if (isRudPrice == POSDEF.RudPrice_2)
                {
                    decimal newSaleAmt = BizPrice.GetPosdecimal(saleAmt);
                    uItem.round_amt = 0;
                    if (newSaleAmt != saleAmt)
                    {
                        uItem.round_amt = saleAmt - newSaleAmt;
                    }
                    saleAmt = newSaleAmt;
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

        //修改总金额
        /// <summary>
        /// 修改金额
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="saleAmt"></param>
        /// <param name="sellWay"></param>
        /// <returns></returns>
        public static bool ChangAmt(UserItem uItem, decimal saleAmt, SellWay sellWay)
        {
            // Stays false if an exception is thrown before the line is updated.
            bool changeResult = false;
            try
            {
                decimal qty = default(decimal); //数量
                // With a zero sale price qty stays 0. The line then ends with quantity 0, and any
                // nonzero current quantity triggers the A0 check below.
                if (uItem.sale_prc != 0) //售价不等于0时，用已知的售价反算数量
                {
                    qty = AlignQty(uItem.item_qty, uItem.sale_prc, saleAmt);
                }
                string IsCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false); //是否检查库存
                bool bRet;

                if (qty < Math.Abs(uItem.item_qty))
                {
                    bRet = AuthOper.Authorized("A0"); //A0退数量退金额
                    if (!bRet)
                    {
                        return false;
                    }
                }

                //低于多少折提示
                decimal qty_1;
                // The minimum amount is figured on the new quantity and at least one unit.
                // Example: lowsale_prc 8 with qty 0.5 gives 8; unit B, factor 12, qty 2 gives
                // 8*12*2 = 192.
                if (qty < 1)
                {
                    qty_1 = 1;
                }
                else
                {
                    qty_1 = qty;
                }
                decimal lowamt = default(decimal);
                if (uItem.unit_type == POSDEF.UnitTypeA)
                    lowamt = uItem.itemInfo.lowsale_prc * qty_1;
                else if (uItem.unit_type == POSDEF.UnitTypeB)
                    lowamt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * qty_1;
                // A lowamt of 0 means no minimum is set, so no amount is refused.
                if (saleAmt < lowamt && lowamt > 0)
                {
                    MessageBoxEx.Show("商品【" + uItem.itemInfo.item_name + "】不能低于最低售价！", "", false);
                    return false;
                }

                // Unlike ChangQty, only IsCheckStock "1" and SellWay.Buy are checked here, and a
                // shortage always refuses without asking.
                if (SysPara.Net && IsCheckStock == "1" && uItem.itemInfo.cs_flag != "05")
                {
                    if (uItem.itemInfo.stock_flag == "1" && sellWay == SellWay.Buy)
                    {
                        BizStock bizStock = new BizStock();
                        string item_id = UtilityHandler.ToStringEx(uItem.itemInfo.item_id);
                        if (uItem.itemInfo.item_flag == "05")
                        {
                            BizItemInfo bizitem = new BizItemInfo();
                            int item_mid = bizitem.GetItemMasterId(uItem.itemInfo.item_id);
                            item_id = item_mid == -5 ? "0" : item_mid.ToString(); //父商品ID
                        }
                        Result result;
                        if (!string.IsNullOrWhiteSpace(uItem.pcNo))
                        {
                            result = bizStock.GetSerStockNumFZ(uItem.itemInfo.item_id,uItem.pcNo);
                        }
                        else
                        {
                             result = bizStock.GetSerStockNum(item_id);
                        }

                        if (result.bResult)
                        {
                            decimal qty_need;
                            qty_need = default(decimal);
                            decimal qty_s = UtilityHandler.ToDecimal(result.oResult);

                            if (uItem.unit_type == POSDEF.UnitTypeA)
                            {
                                qty_need = GetItemQty(uItem) + (qty - Math.Abs(uItem.item_qty));
                            }
                            else if (uItem.unit_type == POSDEF.UnitTypeB)
                            {
                                qty_need = GetItemQty(uItem) + uItem.itemInfo.unit_factor * (qty - Math.Abs(uItem.item_qty));
                            }


                            if (qty_s < qty_need)
                            {
                                MessageBoxEx.Show("库存不足", "", false);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败", "", false);
                            return false;
                        }
                    }
                }

                if (sellWay == SellWay.SaleBack)  //退款
                {
                    qty = -Math.Abs(qty);
                    saleAmt = -Math.Abs(saleAmt);
                }

                // Once set, IsChangeTotalPrice stays true. It turns on when the new amount differs
                // from the stored sale_amt, and GetMoreQty leaves such lines out.
                if (!uItem.IsChangeTotalPrice)
                { 
                    uItem.IsChangeTotalPrice = uItem.sale_amt != saleAmt; 
                }  
                uItem.item_qty = qty;
                uItem.sale_amt = saleAmt;
                changeResult = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return changeResult;
        }

        /// <summary>
        /// 修改金额(允许改价【支持高档位】)
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="saleAmt"></param>
        /// <param name="sellWay"></param>
        /// <returns></returns>
        public static bool ChangAmtNew(UserItem uItem, decimal saleAmt, SellWay sellWay)
        {
            try
            {
                decimal qty = default(decimal); //数量

              
                // A line priced 0 falls back to the item's catalogue price when the price or
                // quantity is worked out.
                decimal uprc = uItem.sale_prc;
                if (uprc == 0) //售价等于零时，用原商品的售价
                {
                    uprc = uItem.itemInfo.sale_prc;
                }

                // With IsCalculatePrice on, the quantity is kept and the unit price is derived
                // from the amount: 25 over a quantity of 2 gives 12.5. SpecType is then set to
                // "30". A zero quantity throws here, and the catch returns false.
                if (setupOpSet.IsCalculatePrice)
                {//支持 数量 带入 单价 计算
                    qty = uItem.item_qty;
                    uprc = Math.Abs(UtilityHandler.ToDecimal(BizCommon.FormatPrice(saleAmt / qty)));
                    uItem.SpecType = "30";//改价
                }
                else
                {
                    // Otherwise the price is kept and the quantity is derived: 30 at a price of 12
                    // gives 2.5 after FormatQty.
                    if (uprc != 0) //售价不等于0时，用已知的售价反算数量
                    {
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



                // FUNC_A9 authorization is needed for every change made through this method,
                // whichever branch worked out the values.
                bool IsModifyStr = AuthOper.Authorized(POSDEF.FUNC_A9); // 无改价权限  start
                if (!IsModifyStr)
                {
                    return false;
                }

                if (uItem.itemInfo.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("零售特价打包不允许改价！", "", false);
                    return false;
                }

                // For ITEMFLAG_01 and ITEMFLAG_05 items, a price change is refused when
                // elenumChangePrice is "0".
                if (uItem.itemInfo.item_flag == POSDEF.ITEMFLAG_01 || uItem.itemInfo.item_flag == POSDEF.ITEMFLAG_05)
                {
                    string elenumChangePrice = BizSystem.GetValue(SysIds.elenumChangePrice, false);//称重商品是否可改价
                    if (elenumChangePrice == "0")
                    {
                        MessageBoxEx.Show("称重产品不允许改价", "", false);
                        return false;
                    }
                }

                // A line with a zero amount is treated as a gift, and its price cannot be changed.
                if (uItem.sale_amt == 0)
                {
                    MessageBoxEx.Show("赠送商品不允许改价！", "", false);
                    return false;
                }

                //判断是否改价
                SalePriceRet salePriceRet = new SalePriceRet() { Price = uprc };
                decimal price = UtilityHandler.ToDecimal(uprc);

                DialogResult dRet = DialogResult.None;
                // Only prices above 100000 ask for confirmation. dRet stays None otherwise, and
                // any answer other than No carries on.
                if (price > 100000)
                    dRet = MessageBoxEx.Show("输入数字大于10W是否继续？ ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dRet == DialogResult.No) return false;

                // The result is checked against the purchase price only for item_flag "01" and
                // "03". A failure refuses the change, while a success that carries a message asks
                // for confirmation. Other flags ignore the result.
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
                // Unlike ChangAmt, the minimum here is per unit and is compared with the unit
                // price. Example: lowsale_prc 8 with unit B and a factor of 12 gives 96 per big
                // unit.
                if (uItem.unit_type == POSDEF.UnitTypeA)
                    lowamt = uItem.itemInfo.lowsale_prc;
                else if (uItem.unit_type == POSDEF.UnitTypeB)
                    lowamt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor;

                if (uprc < lowamt && lowamt > 0)
                {
                    MessageBoxEx.Show("商品【" + uItem.itemInfo.item_name + "】不能低于最低售价！", "", false);
                    return false;
                }
                //判断是否改价  end

                if (sellWay == SellWay.SaleBack)  //退款
                {
                    qty = -Math.Abs(qty);
                    saleAmt = -Math.Abs(saleAmt);
                }

                if (!uItem.IsChangeTotalPrice)
                {
                    uItem.IsChangeTotalPrice = uItem.sale_amt != saleAmt;
                }
                // Price, quantity and amount are written together, only after every check above
                // has passed.
                uItem.sale_prc = uprc;
                uItem.item_qty = qty;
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
        /// 调剂数量
        /// </summary>
        /// <returns></returns>
        public static decimal AlignQty(decimal itemQty, decimal price, decimal saleAmt)
        {
            decimal rqty = default(decimal); //数量
            // A zero current quantity returns 0 without dividing.
            if (itemQty == 0) return rqty;

            // If the current quantity already rounds to the wanted amount, it is kept unchanged.
            if (BizPrice.GetPosdecimal(price * itemQty) == saleAmt)
            {
                rqty = itemQty;
                return rqty;
            }
            // Otherwise start from amount/price rounded to 4 decimals, then step by 0.0001 toward
            // the amount until the rounded amount matches, giving up once 1 away from the original
            // value. Example: amount 10, price 3 gives 3.3333, then 3.3334 is tried. A zero
            // price divides by zero, so callers keep it from coming in.
            rqty = Convert.ToDecimal((saleAmt / price).ToString("0.####"));
            if (BizPrice.GetPosdecimal(rqty * price) != BizPrice.GetPosdecimal(saleAmt))
            {
               
                decimal j = rqty + 1;
                decimal cur_post = BizPrice.GetPosdecimal(rqty * price); //当前位置的价格
                decimal post = BizPrice.GetPosdecimal(saleAmt);
                decimal step = cur_post > post ? new decimal(-0.0001) : new decimal(0.0001);
                if (step < 0) j = rqty - 1;
                // The loop stops once the rounded amounts match or the bound j is reached. In the
                // second case the quantity returned may not round exactly to the amount.
                while (cur_post != post)
                {
                    rqty += step;
                    if (step > 0 ? rqty >= j : rqty <= j)
                    {
                        break;
                    }
                    cur_post = BizPrice.GetPosdecimal(rqty * price);
                }
            }
            return rqty;
        }


        /// <summary>
        /// 商品销售某种售价时商品购买数量（促销条件可能有不同单位，比如买5升返2升 或者 买5升酒赠送2个玻璃杯 ,统一数量，如果其他单位不是1升换算成升）
        /// 这个数量是对于组合商品没有组合而独立的商品   如原组商品 + 赠送商品是一样的，组合的数量相加时只能用原商品
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetSameItemQty(UserItem uItem, bool haveSpec)
        {
            // Adds the absolute quantities, without unit conversion, of all lines with the same
            // item id and unit type. With haveSpec set, only lines whose item has haveSpec count.
            // Example: lines of 2 and -1 give 3.
            decimal qty = default(decimal);
            int posMainStyle = AppPara.PosMainStyle;
            List<UserItem> listUser = posMainStyle == 0 ? FrmMain.listUserItem : FrmMain2.listUserItem;
            foreach (UserItem ui in listUser)
            {
                if (ui.itemInfo.itemcs_flag == "1")//特价打包 不赠送 不促销
                {
                }
                else if (haveSpec)
                {
                    if (ui.itemInfo.item_id == uItem.itemInfo.item_id && ui.unit_type == uItem.unit_type && ui.itemInfo.haveSpec)
                    {
                        qty += Math.Abs(ui.item_qty);
                    }
                }
                else
                {
                    if (ui.itemInfo.item_id == uItem.itemInfo.item_id && ui.unit_type == uItem.unit_type)
                    {
                        qty += Math.Abs(ui.item_qty);
                    }
                }
            }

            return qty;
        }

        /// <summary>
        /// 当前某种商品累计购买数量 条码商品用条码计算 货号商品用货号计算
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetItemQty(UserItem uItem)
        {
            // Returns small units: unit A lines add |qty|, and other lines add |qty| ×
            // unit_factor. Example: 3 of unit A plus 2 of unit B with a factor of 6 gives 15. The
            // line being edited is counted when it is in the list, so callers add only the change.
            decimal qty = default(decimal);
            int posMainStyle = AppPara.PosMainStyle;
            List<UserItem> listUser = posMainStyle == 0 ? FrmMain.listUserItem : FrmMain2.listUserItem;
            foreach (UserItem ui in listUser)
            {
                if (ui.itemInfo.itemcs_flag == "1")//特价打包 不赠送 不促销
                {
                }
                else if (uItem.itemInfo.item_flag == "05")//选配件
                {
                    // Every branch also requires the same pcNo. Accessory lines (item_flag "05")
                    // match lines with the same levelItemId or whose item is that levelItemId.
                    if (ui.pcNo == uItem.pcNo && (ui.levelItemId == uItem.levelItemId || ui.itemInfo.item_id == uItem.levelItemId))
                        qty += ui.unit_type == POSDEF.UnitTypeA ? Math.Abs(ui.item_qty) : Math.Abs(ui.item_qty) * ui.itemInfo.unit_factor;
                }
                else
                {
                    //非拆分的商品 特殊操作 指买即消的商品  不检查括子里为什么这么写 误删导致下次修改  这个代码还是还是改动的
                    if (!string.IsNullOrWhiteSpace(uItem.itemInfo.cs_flag) && uItem.itemInfo.cs_flag == "04")
                    {
                        // For cs_flag "04", lines match when they hold the same item or when their
                        // splitId is this item.
                        if (ui.pcNo == uItem.pcNo && (ui.itemInfo.item_id == uItem.itemInfo.item_id || ui.splitId == uItem.itemInfo.item_id))
                            qty += ui.unit_type == POSDEF.UnitTypeA ? Math.Abs(ui.item_qty) : Math.Abs(ui.item_qty) * ui.itemInfo.unit_factor;
                    }
                    else
                    {
                        if (uItem.splitId != 0)//拆分的商品
                        {
                            // For a split item, lines match when they hold the same item, hold the
                            // split target, or share its splitId. Otherwise, lines match when they
                            // hold the same item or carry it as their levelItemId.
                            if (ui.pcNo == uItem.pcNo && (ui.itemInfo.item_id == uItem.itemInfo.item_id || ui.itemInfo.item_id == uItem.splitId || ui.splitId == uItem.splitId))
                                qty += ui.unit_type == POSDEF.UnitTypeA ? Math.Abs(ui.item_qty) : Math.Abs(ui.item_qty) * ui.itemInfo.unit_factor;
                        }
                        else if (ui.pcNo == uItem.pcNo && (ui.itemInfo.item_id == uItem.itemInfo.item_id || ui.levelItemId == uItem.itemInfo.item_id))
                        {
                            //按货号 条码计算
                            qty += ui.unit_type == POSDEF.UnitTypeA ? Math.Abs(ui.item_qty) : Math.Abs(ui.item_qty) * ui.itemInfo.unit_factor;
                        }
                    }
                }
            }
            return qty;
        }

        /// <summary>
        /// 多少即 多少件
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetMSQty(UserItem uItem)
        {
            // Counts only unit A lines of the same item, as raw absolute quantities, whatever unit
            // the given line uses.
            decimal qty = default(decimal);
            int posMainStyle = AppPara.PosMainStyle;
            List<UserItem> listUser = posMainStyle == 0 ? FrmMain.listUserItem : FrmMain2.listUserItem ;
            foreach (UserItem ui in listUser)
            {
                if (ui.itemInfo.itemcs_flag == "1")//特价打包 不赠送 不促销
                {
                }
                else if (ui.itemInfo.item_id == uItem.itemInfo.item_id && ui.unit_type == POSDEF.UnitTypeA)
                {
                    qty += Math.Abs(ui.item_qty);
                }
            }

            return qty;
        }
        /// <summary>
        /// 多少即 多少件
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetMoreQty(UserItem uItem)
        {
            // Lines of the same item and unit whose total price was changed by hand are left out
            // of this count.
            decimal qty = default(decimal);
            int posMainStyle = AppPara.PosMainStyle;
            List<UserItem> listUser = posMainStyle == 0 ? FrmMain.listUserItem : FrmMain2.listUserItem;
            foreach (UserItem ui in listUser)
            {
                if (ui.itemInfo.itemcs_flag == "1")//特价打包 不赠送 不促销
                {
                }
                else if (ui.itemInfo.item_id == uItem.itemInfo.item_id && ui.unit_type == uItem.unit_type && !ui.IsChangeTotalPrice)
                {
                    qty += Math.Abs(ui.item_qty);
                }
            }

            return qty;
        }

        #region 扫描之类的文本
        /// <summary>
        /// 获取每个单品扫描时，输入框里显示的内容
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sUnitType">单位类型，用于确定条码，A小单位，B大单位</param>
        /// <returns></returns>
        public static string GetScanItemInputBar(bi_item item, string sUnitType)
        {
            // Fallback order: scan barcode, then the big or small barcode chosen by sUnitType,
            // then item_subno, then item_id. Strings are checked only for null or empty, so
            // whitespace counts as a value.
            string code = item.scan_barcode;
            if (!string.IsNullOrEmpty(code)) return code;

            code = sUnitType == POSDEF.UnitTypeB ? item.big_barcode : item.item_barcode;
            if (!string.IsNullOrEmpty(code)) return code;

            code = item.item_subno;
            if (string.IsNullOrEmpty(code)) { code = string.Format("{0}", item.item_id); }
            return code;
        }

        /// <summary>
        /// 获取每个单品扫描时，操作信息表中的内容
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetScanItemOperText(bi_item item)
        {
            // Follows the same fallback as GetScanItemInputBar, but picks the big or small barcode
            // from item.unit_type. The label names which source was used.
            string strType = "扫码";
            string strBarCode = item.scan_barcode;
            if (string.IsNullOrEmpty(strBarCode))
            {
                bool isUnitTypeB = item.unit_type == POSDEF.UnitTypeB;
                strType = isUnitTypeB ? "条码(大)" : "条码";
                strBarCode = isUnitTypeB ? item.big_barcode : item.item_barcode;
                if (string.IsNullOrEmpty(strBarCode))
                {
                    strBarCode = item.item_subno;
                    if (string.IsNullOrEmpty(strBarCode))
                    {
                        strType = "ID";
                        strBarCode = string.Format("{0}", item.item_id);
                    }
                    else
                    {
                        strType = "货号";
                        strBarCode = item.item_subno;
                    }
                }
            }

            string ret = "扫描商品，" + strType + "为：" + strBarCode;
            return ret;
        }
        #endregion

        /// <summary>
        /// 检查商品是否低于了最低售价
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unitType"></param>
        /// <param name="salePrice"></param>
        /// <returns>true-低于最低售价，false-没有低于最低售价</returns>
        public static bool IsLowestSalePrice(bi_item item, string unitType, decimal salePrice)
        {
            decimal lowamt = default(decimal);
            if (unitType == POSDEF.UnitTypeA)
                lowamt = item.lowsale_prc;
            else if (unitType == POSDEF.UnitTypeB)
                lowamt = item.lowsale_prc * item.unit_factor;

            // Items with item_flag "03" are never refused, and an unknown unit type leaves lowamt
            // at 0 so no price is refused. A return of true means the price is too low and the
            // message has already been shown.
            if (salePrice < lowamt && lowamt > 0 && item.item_flag != "03")
            {
                MessageBoxEx.Show("商品【" + item.item_name + "】不能低于最低售价！", "", false);
                return true;
            }

            return false;
        }
    }
}
