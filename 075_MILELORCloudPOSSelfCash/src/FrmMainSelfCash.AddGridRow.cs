/*
 * Adds a scanned item to the self-checkout sale grid after pricing and checking it. AddDataGridRow
 * and AddSpecDataGridRow both hold the objAddItem lock, add up the weights already stored in
 * wList, and price the item through BizPrice. They then reject a sale that is below cost or below
 * the lowest price, optionally weigh the item in FrmScaleItem, hand the result to itemInfo_LS, and
 * recompute totals. AddSpecDataGridRow also caps quantities for quantity-limited activities
 * through GetSpecAny. When a scan goes over the cap, it splits the scan into a further row by
 * calling itself on a copy made with CopyEntity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using System.Threading;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : POS.Pub.FrmBase
    {
        /// <summary>
        /// Prices one scan of itemInfo and writes it to the grid. Every rejection shows a message
        /// and returns early, and no row data is written then. When isScalage is set and a scale is
        /// configured, a weighed item's quantity and amount come from the scale dialog rather than
        /// from item_qty.
        /// </summary>
        private void AddDataGridRow(bi_item itemInfo, String unitType, bool isIntegral, bool isScalage, string searchKey, decimal addNum, int scanshop = 0)
        {
            try
            {
                // Entering the lock inside try lets the finally block release it on every early
                // return and on every exception.
                Monitor.Enter(objAddItem);

                decimal weight = 0;
                //是否改价
                bool isPriceChange = false;

                // Total weight already recorded for this sale. FrmScaleItem receives it along with
                // the item.
                if (wList.Count > 0)
                {
                    foreach (KeyValuePair<int, decimal> item in wList)
                    {
                        weight += item.Value;
                    }
                }
                else
                {
                    weight = 0;
                }

                // Selling needs an open shift number. Without one, nothing is priced or added.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，请联系管理员进行当班！");
                    return;
                }

                decimal amt = default(decimal);//销售金额
                decimal price = default(decimal);
                bool isBack = true;
                SalePriceRet saleRet = new SalePriceRet();

                string isMoneyRoud = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");

                //单价都在这儿取值
                saleRet = BizPrice.GetSalePrice(itemInfo, unitType, vipType, isIntegral, 0, this.vipInfo);

                // With itemcs_flag "1" the amount is the unit price itself, whatever the quantity.
                // Otherwise, for example, 2.50 × 3 gives 7.50.
                if (itemInfo.itemcs_flag == "1")//采购金额=销售金额
                    amt = saleRet.Price.Value;
                else
                {
                    amt = saleRet.Price.Value * itemInfo.item_qty;
                }

                // For unit A items with zk_flag "1", a market level price replaces the current
                // price only when it is lower. The level is chosen from the quantity already in
                // the sale plus this one, and the item is then marked with sale type "60".
                if (unitType == "A" && itemInfo.zk_flag == "1")
                {
                    //开启市场等级价按当前最新等级价计算
                    SpecLevelResult specLevelResults = BizPrice.GetSpecLevelPrice(itemInfo);
                    if (specLevelResults != null && specLevelResults.SpecLevels != null)
                    {
                        decimal itemPrice = itemInfo.sale_prc;

                        //会员售价
                        if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(saleRet.SaleType))
                        {
                            itemPrice = saleRet.Price.Value;
                        }
                        // The level count is based on GetMSQty plus this single unit; for example,
                        // 2 already in the sale gives level quantity 3.
                        decimal itemNum = GetMSQty(itemInfo) + 1;//已经购买了的商品不会累计
                        decimal marketPrice = BizCommon.GetSpecLevelPrice(specLevelResults.SpecLevels, itemPrice, itemNum, itemInfo.sale_prc);
                        if (marketPrice < saleRet.Price)
                        {
                            saleRet.Price = marketPrice;
                            saleRet.SaleType = "60";
                        }
                    }
                }


                // Price checks are skipped for no-weight items and for itemcs_flag "1" items.
                if (itemInfo.item_flag != Item.Flag_NoWeight &&
                    itemInfo.itemcs_flag != "1")
                {
                    if (saleRet.Price.Value == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }

                    //销售售价
                    //开启会员特价商品按销售特价作为现金大于进价，折扣大于进成本价         
                    Result bisMsg = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.unit_type == "B" ? itemInfo.big_inprc : itemInfo.in_prc, unitType, saleRet, amt);
                    // Only items with item_flag "00" are stopped by a failed cost check. A
                    // non-empty message with a passing result instead asks for Yes/No
                    // confirmation, and No cancels the scan.
                    if (!bisMsg.bResult && itemInfo.item_flag == "00")
                    {
                        MessageBoxEx.Show(bisMsg.errMsg);
                        return;
                    }
                    if (!string.IsNullOrEmpty(bisMsg.errMsg) && itemInfo.item_flag == "00")
                    {
                        DialogResult dr = MessageBoxEx.Show(this, bisMsg.errMsg, MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }

                    //小于最低售价判断,无重量商品不执行最低价格判断,大于0才进行最低售价判断
                    decimal LowSalePrc = default(decimal);
                    // The lowest price is held per base unit, so unit B scales it by unit_factor;
                    // for example, 2.50 × 12 gives 30.00. For any other unit type it stays 0,
                    // which disables the check.
                    if (unitType == "A")
                        LowSalePrc = itemInfo.lowsale_prc;
                    else if (unitType == "B")
                        LowSalePrc = itemInfo.lowsale_prc * itemInfo.unit_factor;

                    if (saleRet.Price.Value < LowSalePrc && LowSalePrc > 0 && itemInfo.item_flag != Item.Flag_NoWeight)
                    {
                        MessageBoxEx.Show("不能低于最低售价");
                        return;
                    }

                }


                // p_flowid < dgvSaleDetail.Rows.Count 修改数量 销售界面只能修改数量不新增改货行
                if (!(flowId < dgvSaleDetail.Rows.Count))
                {
                    // rowindex is filled by ExistsSaleList but not read here.
                    int rowindex = 0;
                    // A new grid row is added only when flowId points past the last row. Even
                    // then, with ScanItemAdd "1", an existing matching line found by
                    // ExistsSaleList is reused instead.
                    if (!(BizSystem.GetValue("ScanItemAdd") == "1" && ExistsSaleList(itemInfo, unitType, ref rowindex)))
                    {
                        dgvSaleDetail.Rows.Add(1);
                    }
                }

                // An empty scale name is replaced by a fixed marker, and the weighing condition
                // below compares against that marker.
                string scalgeName = setupSet.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scalgeName))
                    scalgeName = "无电子秤_none";

                // From here on the item carries the unit being sold. The cost check above read the
                // unit stored on the item before this assignment.
                itemInfo.unit_type = unitType;//数据库中商品是按A存储
                itemInfo.is_integral = saleRet.Is_integral ? "1" : "0";//是否积分商品

                string eledPrice = BizSystem.GetValue("eleIsDouPrice");//电子秤价格是否双倍
                string barCode = BizSystem.GetValue("elebarCodeType");

                //称重商品扫码
                price = saleRet.Price.Value;//单价			
                // The scale dialog opens only for weighed, unit A, non-itemcs items when a scale
                // is configured and the caller asked for weighing. Cancelling the dialog abandons
                // the scan.
                if (isScalage && itemInfo.item_flag == Item.Flag_Weigh
                    && scalgeName != "无电子秤_none" && itemInfo.unit_type == "A" && itemInfo.itemcs_flag != "1")//商品与采购开启条码及重量商品进行称重
                {
                    // The dialog returns the weight (deckg), the amount (deAmt) and the unit price
                    // it used (dprice).
                    FrmScaleItem frmScalItem = new FrmScaleItem(itemInfo, saleRet.Price.Value, weight);
                    DialogResult dr = frmScalItem.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        amt = frmScalItem.deAmt;
                        itemInfo.item_qty = frmScalItem.deckg;
                        itemInfo.org_prc = frmScalItem.deAmt;

                        // With double scale price enabled and barcode type other than "07", weight
                        // and amount are both doubled; for example, 0.5 kg at 6.00 becomes 1.0 kg
                        // and 12.00.
                        if (eledPrice == "1" && barCode != "07")//2倍量，扫的时候按一个商品数量，采购按2个，电子秤价格加倍时启用
                        {
                            amt = amt * 2;
                            itemInfo.item_qty = itemInfo.item_qty * 2;
                        }

                        // For these two scale models the weight is kept per flowId. The Contains
                        // check keeps a second weighing of the same line from adding another
                        // entry.
                        if ((scalgeName.Equals("大华ACS-A") || scalgeName.Equals("PBX-OS2系列"))
                            && !wList.Keys.Contains(flowId))
                        {
                            wList.Add(flowId, frmScalItem.deckg);//重量
                        }

                        // A unit price changed in the dialog is used for the line, flagged as a
                        // price change, and logged with both prices.
                        if (saleRet.Price.Value != frmScalItem.dprice)
                        {
                            isPriceChange = true;
                            //记录改价日志
                            price = frmScalItem.dprice; //按单个计算价格
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)EnumLogType.ChangePrice),
                                item_id = itemInfo.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "改价为：" + frmScalItem.dprice.ToString() + " ，原价：" + saleRet.Price.Value.ToString()
                            });
                        }

                        // The weighed quantity becomes the quantity passed on to itemInfo_LS.
                        addNum = itemInfo.item_qty;
                    }
                    else
                    {
                        return;
                    }
                }

                // Weighed and one-price items are passed to itemInfo_LS with isBack false.
                if (itemInfo.item_flag == POS.Pub.Item.Flag_Weigh
                    || itemInfo.item_flag == POS.Pub.Item.Flag_OnePrice)
                {
                    isBack = false;//数量非反向
                }
                // In double price mode the amount is recomputed from the list price and the
                // possibly doubled quantity, replacing the scale's amount; for example, 6.00 × 1.0
                // gives 6.00.
                if (itemInfo.item_flag == Item.Flag_Weigh && eledPrice == "1" && itemInfo.itemcs_flag != "1")//扫描件数商品与采购模式电子秤重量为双倍时采用
                {
                    amt = saleRet.Price.Value * itemInfo.item_qty;
                }
                //不定价商品不能在此销售
                else if (itemInfo.item_flag == POS.Pub.Item.Flag_NoWeight && itemInfo.itemcs_flag != "1")
                {
                    // This method does not sell no-weight items at all. AddSpecDataGridRow instead
                    // asks for a price.
                    MessageBoxEx.Show("此商品为不定价商品，请联系管理员处理！");
                    return;
                }

                // itemInfo_LS receives the final unit price, amount and quantity. The scan is
                // logged, and quantity and totals are refreshed only after it returns.
                itemInfo_LS(itemInfo, isBack, unitType, amt, price, saleRet,
                    addNum, searchKey, scanshop, isPriceChange);
                //扫描商品
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，条码为：" + itemInfo.item_barcode,
                    oper_type = Utils.ToStringEx((int)EnumLogType.ScanAdd)

                });


                ChangeQty(itemInfo);
                StatisTotal();
                //商品图片显示
                ShowDisplay.ShowDisplayImg(Utils.ToStringEx(itemInfo.item_id));

            }
            catch (Exception ex)
            {
                // Any exception is logged and the scan silently ends. Grid changes made before the
                // exception are left as they are.
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
                return;
            }
            finally
            {
                // After any outcome, a scanshop 1 scan of an item_flag "01" item has item_qty
                // reset to 1, because weighing may have overwritten it.
                if (scanshop == 1 && itemInfo.item_flag == "01")
                {
                    itemInfo.item_qty = 1;
                }
                //解锁
                Monitor.Exit(objAddItem);
            }

        }
        /// <summary>
        /// Like AddDataGridRow, this prices a scan and adds a row, with extra support for
        /// quantity-limited activities, price refresh, manual price entry for no-weight items, memo
        /// and salesman. It may call itself once more for the part of a scan that goes over an
        /// activity limit, or to re-price a weighed item. The Monitor lock is re-entrant, so these
        /// nested calls run while the outer call still holds it.
        /// </summary>
        private void AddSpecDataGridRow(bi_item itemInfo, String unitType, 
            bool isIntegral, bool isScalage, string searchKey, decimal addNum,
             int scanshop = 0, bool needConWeight = false, bool reFresh = false, decimal EditPrice = 0, string memo = ""
            , string saleMan = "", string saleManName = "")
        {
            // Quantities are handled as positive here. tempNum detects whether GetSpecAny capped
            // the quantity, and specNum keeps the full scanned amount so the remainder can be
            // worked out. Entityprice keeps the item's price from before any change in this call.
            addNum = Math.Abs(addNum);
            decimal tempNum = addNum;
            bool isSaleAnyNum = false;
            decimal specNum = addNum;
            decimal Entityprice = itemInfo.sale_prc;

            try
            {
                // As above, the finally block releases the lock on every path, including the
                // recursive calls.
                Monitor.Enter(objAddItem);

                //获取已过重量
                decimal weight = 0;
                //是否改价
                bool isPriceChange = false;

                if (wList.Count > 0)
                {
                    foreach (KeyValuePair<int, decimal> item in wList)
                    {
                        weight += item.Value;
                    }
                }
                else
                {
                    weight = 0;
                }

                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，请联系管理员进行当班！");
                    return;
                }

                decimal amt = default(decimal);//销售金额
                decimal price = default(decimal);
                bool isBack = true;
                SalePriceRet saleRet = new SalePriceRet();
                
                string isMoneyRoud = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");

                // A refresh with a non-zero EditPrice prices through GetSalePriceNew with that
                // price. All other cases use the normal sale price lookup.
                if (EditPrice != 0 & reFresh)
                {
                    //单价都在这儿取值
                    saleRet = BizPrice.GetSalePriceNew(itemInfo, unitType, vipType, isIntegral, 0, this.vipInfo, EditPrice);
                }
                else
                {
                    //单价都在这儿取值
                    saleRet = BizPrice.GetSalePrice(itemInfo, unitType, vipType, isIntegral, 0, this.vipInfo);
                }

                //获取活动限购数量
                if (saleRet.Limit_Qty > 0 && saleRet.Limit_Type == 1 && itemInfo.item_flag != Item.Flag_NoWeight)
                {
                    // For a limited activity, GetSpecAny cuts addNum down to the quota still left
                    // for this activity on this item. For example, a limit of 3 with 1 already in
                    // the grid and 5 scanned gives 2.
                    addNum = GetSpecAny(saleRet, unitType, itemInfo, addNum);
                    // A cut quantity marks that the rest of the scan must be added as a further
                    // row at the end of this call.
                    if (addNum != tempNum)
                        isSaleAnyNum = true;
                    //本次商品转化单位
                    decimal nowsaleprc = 0;
                    // nowsaleprc is the regular price of the unit being sold; for example, unit B
                    // at 1.20 with factor 10 gives 12.00.
                    if (unitType == "A")
                    {
                        nowsaleprc = itemInfo.sale_prc;
                    }
                    else if (unitType == "B")
                    {
                        nowsaleprc = itemInfo.sale_prc * itemInfo.unit_factor;
                    }
                    // A price fixed earlier on the item, such as the scale price or an entered
                    // price, replaces the activity price. This happens only if the activity price
                    // is not that fixed price, not the regular unit price, the regular price is
                    // non-zero, and no refresh is running.
                    if (itemInfo.sale_oldPrc != 0 && saleRet.Price != itemInfo.sale_oldPrc 
                        && saleRet.Price != nowsaleprc && nowsaleprc != 0 && !reFresh)
                    {
                        saleRet.Price = itemInfo.sale_oldPrc;
                    }
                }

                if (itemInfo.itemcs_flag == "1")//采购金额=销售金额
                    amt = saleRet.Price.Value;
                else
                {
                    // Here the amount uses addNum, the possibly capped quantity, rather than
                    // item_qty.
                    amt = saleRet.Price.Value * addNum;
                }

                // Market level prices are not applied to items in a limited activity.
                if (unitType == "A" && itemInfo.zk_flag == "1" && (saleRet.Limit_Qty <= 0 || saleRet.Limit_Type != 1))
                {
                    //开启市场等级价按当前最新等级价计算
                    SpecLevelResult specLevelResults = BizPrice.GetSpecLevelPrice(itemInfo);
                    if (specLevelResults != null && specLevelResults.SpecLevels != null)
                    {
                        decimal itemPrice = itemInfo.sale_prc;

                        //会员售价
                        if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(saleRet.SaleType))
                        {
                            itemPrice = saleRet.Price.Value;
                        }

                        decimal itemNum = GetMSQty(itemInfo) + 1;//已经购买了的商品不会累计
                        decimal marketPrice = BizCommon.GetSpecLevelPrice(specLevelResults.SpecLevels, itemPrice, itemNum, itemInfo.sale_prc);
                        if (marketPrice < saleRet.Price)
                        {
                            saleRet.Price = marketPrice;
                            saleRet.SaleType = "60";
                        }
                    }
                }


                if (itemInfo.item_flag != Item.Flag_NoWeight &&
                    itemInfo.itemcs_flag != "1")
                {
                    if (saleRet.Price.Value == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }

                    //销售售价
                    //开启会员特价商品按销售特价作为现金大于进价，折扣大于进成本价         
                    decimal tempAmt = amt;
                    // Under a limited activity the cost check is given the unit price instead of
                    // the line amount.
                    if (saleRet.Limit_Qty > 0 && saleRet.Limit_Type == 1)
                    {
                        tempAmt = saleRet.Price.Value;
                    }
                    Result bisMsg = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.unit_type == "B" ? itemInfo.big_inprc : itemInfo.in_prc, unitType, saleRet, tempAmt);
                    // Same cost and lowest price rules as AddDataGridRow: a hard stop only for
                    // item_flag "00", and a Yes/No prompt when a message comes back with a passing
                    // result.
                    if (!bisMsg.bResult && itemInfo.item_flag == "00")
                    {
                        MessageBoxEx.Show(bisMsg.errMsg);
                        return;
                    }
                    if (!string.IsNullOrEmpty(bisMsg.errMsg) && itemInfo.item_flag == "00")
                    {
                        DialogResult dr = MessageBoxEx.Show(this, bisMsg.errMsg, MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }

                    //小于最低售价判断,无重量商品不执行最低价格判断,大于0才进行最低售价判断
                    decimal LowSalePrc = default(decimal);
                    if (unitType == "A")
                        LowSalePrc = itemInfo.lowsale_prc;
                    else if (unitType == "B")
                        LowSalePrc = itemInfo.lowsale_prc * itemInfo.unit_factor;

                    if (saleRet.Price.Value < LowSalePrc && LowSalePrc > 0 && itemInfo.item_flag != Item.Flag_NoWeight)
                    {
                        MessageBoxEx.Show("不能低于最低售价");
                        return;
                    }

                }


                // p_flowid < dgvSaleDetail.Rows.Count 修改数量 销售界面只能修改数量不新增改货行
                if (!(flowId < dgvSaleDetail.Rows.Count))
                {
                    // Unlike AddDataGridRow, an existing matching line is never merged here. A new
                    // row is added whenever flowId points past the last row.
                    dgvSaleDetail.Rows.Add(1);
                }

                string scalgeName = setupSet.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scalgeName))
                    scalgeName = "无电子秤_none";

                itemInfo.unit_type = unitType;//数据库中商品是按A存储
                itemInfo.is_integral = saleRet.Is_integral ? "1" : "0";//是否积分商品

                string eledPrice = BizSystem.GetValue("eleIsDouPrice");//电子秤价格是否双倍
                string barCode = BizSystem.GetValue("elebarCodeType");

                //称重商品扫码
                price = saleRet.Price.Value;//单价			
                if (isScalage && itemInfo.item_flag == Item.Flag_Weigh
                    && scalgeName != "无电子秤_none" && itemInfo.unit_type == "A" && itemInfo.itemcs_flag != "1")//商品与采购开启条码及重量商品进行称重
                {
                    // Same weighing dialog and doubling rules as AddDataGridRow. Here the weight
                    // is only flagged through needConWeight and stored further down.
                    FrmScaleItem frmScalItem = new FrmScaleItem(itemInfo, saleRet.Price.Value, weight);
                    DialogResult dr = frmScalItem.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        amt = frmScalItem.deAmt;
                        itemInfo.item_qty = frmScalItem.deckg;
                        itemInfo.org_prc = frmScalItem.deAmt;

                        if (eledPrice == "1" && barCode != "07")//2倍量，扫的时候按一个商品数量，采购按2个，电子秤价格加倍时启用
                        {
                            amt = amt * 2;
                            itemInfo.item_qty = itemInfo.item_qty * 2;
                        }

                        // The flag is set only when no weight is yet stored for flowId.
                        if ((scalgeName.Equals("大华ACS-A") || scalgeName.Equals("PBX-OS2系列"))
                            && !wList.Keys.Contains(flowId))
                        {
                            needConWeight = true;//秤出称量
                        }

                        if (saleRet.Price.Value != frmScalItem.dprice)
                        {
                            isPriceChange = true;
                            //记录改价日志
                            price = frmScalItem.dprice; //按单个计算价格
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)EnumLogType.ChangePrice),
                                item_id = itemInfo.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "改价为：" + frmScalItem.dprice.ToString() + " ，原价：" + saleRet.Price.Value.ToString()
                            });
                        }

                        // A weighed item under a limited activity is priced again in a nested call
                        // with the weighed quantity. Weighing is turned off for that call, so the
                        // dialog does not open twice.
                        if (saleRet.Limit_Qty > 0 && saleRet.Limit_Type == 1)
                        {
                            isSaleAnyNum = false;
                            // The copy gets the original price back, and the scale's unit price
                            // goes into sale_oldPrc, which the price override above then keeps.
                            // The outer call returns straight after, so only the nested call
                            // writes the line.
                            bi_item itemInfoIcon = this.CopyEntity<bi_item>(itemInfo);
                            addNum = itemInfo.item_qty;
                            itemInfoIcon.sale_prc = Entityprice;
                            itemInfoIcon.sale_oldPrc = frmScalItem.dprice;
                            itemInfoIcon.haveSpec = false;
                            // isSaleAnyNum was cleared just before, so this outer call will not
                            // also add a remainder row.
                            AddSpecDataGridRow(itemInfoIcon, unitType, isIntegral, false, searchKey, addNum, scanshop, needConWeight, reFresh, 0, memo, saleMan, saleManName);
                            return;
                        }

                        addNum = itemInfo.item_qty;
                    }
                    else
                    {
                        return;
                    }

                }

                // Stores the line's weight under flowId, either flagged by the weighing above or
                // requested by the caller.
                if (needConWeight)
                {
                    wList.Add(flowId, addNum);
                }

                // Here no-weight items are also passed on with isBack false.
                if (itemInfo.item_flag == POS.Pub.Item.Flag_Weigh
                    || itemInfo.item_flag == POS.Pub.Item.Flag_OnePrice
                    || itemInfo.item_flag == POS.Pub.Item.Flag_NoWeight)
                {
                    isBack = false;//数量非反向
                }
                if (itemInfo.item_flag == Item.Flag_Weigh && eledPrice == "1" && itemInfo.itemcs_flag != "1")//扫描件数商品与采购模式电子秤重量为双倍时采用
                {
                    amt = saleRet.Price.Value * addNum;
                }
                //不定价商品扫码需输入价格
                else if (itemInfo.item_flag == POS.Pub.Item.Flag_NoWeight && itemInfo.itemcs_flag != "1")
                {
                    // On refresh, a no-weight item keeps its stored price and only has the member
                    // price looked up again, with integral pricing off.
                    if(reFresh)
                    {
                        //刷新重新计算会员价
                        price = Utils.ToDecimal(BizPrice.GetSalePrice(itemInfo, unitType, vipType, false, 0, vipInfo).Price);
                        // The amount is the refreshed unit price times the quantity; for example,
                        // 4.80 × 2 gives 9.60.
                        amt = price * addNum;
                    }
                    else
                    {
                        // The price entry dialog is centred on this form by hand.
                        POS.Pub.FrmItemEdit frmIE = new POS.Pub.FrmItemEdit(OperType.NoWeightPrice, itemInfo, unitType);
                        //居中
                        frmIE.Location = new Point(this.Width / 2 - frmIE.Width / 2, this.Height / 2 - frmIE.Height / 2);
                        frmIE.StartPosition = FormStartPosition.Manual;
                        // Any answer other than Yes cancels the scan.
                        if (frmIE.ShowDialog() == DialogResult.Yes)
                        {
                            decimal itemPrice = frmIE.Result;
                            //最低售价
                            decimal LowSalePrc = default(decimal);
                            if (unitType == "A")
                                LowSalePrc = itemInfo.lowsale_prc;
                            else if (unitType == "B")
                                LowSalePrc = itemInfo.lowsale_prc * itemInfo.unit_factor;
                            // The entered price must not fall below the lowest price, using the
                            // same per-unit scaling as above.
                            if (itemPrice < LowSalePrc && LowSalePrc > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                return;
                            }
                            itemInfo.org_prc = itemPrice;//单价
                            decimal oldPrice = itemInfo.sale_prc;
                            decimal oldBigPrclecimal = itemInfo.big_saleprc;
                            // Both unit prices are set to the entered price so that the next
                            // lookup applies member discounts to it.
                            itemInfo.sale_prc = itemInfo.big_saleprc = itemInfo.org_prc;
                            price = itemInfo.big_saleprc;
                            //重新获取会员折扣后价格
                            price = Utils.ToDecimal(BizPrice.GetSalePrice(itemInfo, unitType, vipType, false, 0, vipInfo).Price);
                            // The amount uses the discounted price; for example, entry 10.00 with
                            // a 0.95 member rate gives 9.50 per unit.
                            amt = price * addNum;
                            // Recording the entered price lets a later refresh or nested call keep
                            // it through the override above.
                            itemInfo.sale_oldPrc = itemPrice;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // itemInfo_LS writes the line with the final price, amount and quantity plus the
                // memo, refresh flag and salesman values.
                itemInfo_LS(itemInfo, isBack, unitType, amt, price, saleRet,
                    addNum, searchKey, scanshop, isPriceChange, memo, reFresh, saleMan, saleManName);
                //扫描商品
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，条码为：" + itemInfo.item_barcode,
                    oper_type = Utils.ToStringEx((int)EnumLogType.ScanAdd)

                });

                // ChangeQty is skipped for items in a limited activity.
                if (!(saleRet.Limit_Qty > 0 && saleRet.Limit_Type == 1))
                {
                    ChangeQty(itemInfo);
                }
                StatisTotal();
                //商品图片显示
                ShowDisplay.ShowDisplayImg(Utils.ToStringEx(itemInfo.item_id));

                // The part of the scan over the activity limit is added through a nested call on a
                // copy, with the original price and no fixed price. For example, 5 scanned with 2
                // allowed gives a further call for 3. That call runs GetSpecAny again, so it sells
                // at the regular price once the quota is used up.
                if (isSaleAnyNum)
                {
                    isSaleAnyNum = false;
                    bi_item itemInfoIcon = this.CopyEntity<bi_item>(itemInfo);
                    addNum = specNum - addNum;
                    itemInfoIcon.sale_prc = Entityprice;
                    itemInfoIcon.haveSpec = false;
                    itemInfoIcon.sale_oldPrc = 0;
                    AddSpecDataGridRow(itemInfoIcon, unitType, isIntegral, false, searchKey, addNum, scanshop, needConWeight, reFresh, 0, memo, saleMan, saleManName);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
                return;
            }
            finally
            {
                //解锁
                Monitor.Exit(objAddItem);
                // isSaleAnyNum is a local, so clearing it here has no effect beyond this call.
                if (isSaleAnyNum)
                {
                    isSaleAnyNum = false;
                }

                // As in AddDataGridRow, a scanshop 1 scan of an item_flag "01" item gets item_qty
                // set back to 1.
                if (scanshop == 1 && itemInfo.item_flag == "01")
                {
                    itemInfo.item_qty = 1;
                }

            }

        }

        /// <summary>
        /// Makes a deep copy by writing obj with DataContractSerializer to a memory stream and
        /// reading it back. T must be serializable by DataContractSerializer. If serialization
        /// fails, the exception is swallowed and default(T) is returned, which is null for a class
        /// such as bi_item.
        /// </summary>
        private T CopyEntity<T>(T obj)
        {
            //创建流对象
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(ms, obj);
                    ms.Seek(0, SeekOrigin.Begin);
                    // The stream is rewound so ReadObject reads from the start of what WriteObject
                    // wrote.
                    return (T)serializer.ReadObject(ms);
                }
            }
            catch (Exception)
            {
            }
            return default(T); 

        }
        /// <summary>
        /// Returns how much of addNum may still be sold under the activity in salePriceRet. It
        /// marks the item's haveSpec accordingly. Once the quota is used up, it switches
        /// salePriceRet to the regular price and clears its activity fields, returning addNum
        /// unchanged.
        /// </summary>
        private decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, decimal addNum)
        {
            decimal oldNum = addNum;
            decimal limitNum = salePriceRet.Limit_Qty;//该活动限购数量
            decimal saleNum = 0;//已售商品数量
            string oldSaleType = salePriceRet.SaleType;

            try
            {
                // The sold count comes from grid rows that hold the same item and whose SpecSheet
                // cell equals the activity sheet number. Rows without a bi_item value are skipped.
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    bi_item itemInfo = (bi_item)dgvSaleDetail["bi_item", i].Value;
                    if (itemInfo != null)
                    {
                        if (Utils.ToStringEx(dgvSaleDetail["SpecSheet", i].Value) == salePriceRet.SaleSheet_no && itemInfo.item_id == item.item_id)
                        {
                            saleNum += Utils.ToDecimal(dgvSaleDetail["item_qty", i].Value);
                        }
                    }
                }

                // Signed row quantities are summed first and the absolute value is taken of the
                // total.
                saleNum = Math.Abs(saleNum);
                // When the quota is used up, unit B prefers big_saleprc and falls back to sale_prc
                // times unit_factor when big_saleprc is not positive. Unit A uses sale_prc.
                if (saleNum >= limitNum)
                {
                    if (unitType == "B")
                    {
                        if (item.big_saleprc > 0)
                        {
                            salePriceRet.Price = item.big_saleprc;
                        }
                        else
                        {
                            salePriceRet.Price = item.sale_prc * item.unit_factor;
                        }

                    }
                    else
                    {
                        salePriceRet.Price = item.sale_prc;
                    }
                    item.haveSpec = false;
                    salePriceRet.SaleType = "";
                    salePriceRet.SaleSheet_no = "";
                }
                else
                {
                    // A quantity larger than the remaining quota is cut to the quota, keeping the
                    // sign of addNum. For example, a limit of 5 with 2 sold and addNum 4 gives 3,
                    // and addNum -4 gives -3.
                    if (limitNum - saleNum < Math.Abs(addNum))
                    {
                        oldNum = addNum < 0 ? -(limitNum - saleNum) : (limitNum - saleNum);
                        item.haveSpec = true;
                    }
                    else
                        item.haveSpec = true;

                }
            }
            catch (Exception)
            {
            }
            // Any exception during counting is swallowed, and the quantity worked out so far is
            // returned, which is addNum if nothing was cut.
            return oldNum;
        }
    }
}
