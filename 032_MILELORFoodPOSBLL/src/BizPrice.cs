/*
 * Prices menu items for the point-of-sale client: it checks a sale or promotional price against
 * cost, rounds unit prices and line amounts according to system settings, applies banquet
 * discounts, and forwards price queries and price updates to a back-end service. The rounding
 * methods read IsMoneyRudPriceAmt, moneyround and price_length through BizSystem.GetValue on every
 * call and write results straight into a grid row or a UserItemFood. Every service call first sets
 * softid and a bizType on its parameter, then goes to the cloud proxy when SysParam.IsCloudModel
 * is set and to PosProxy otherwise. The query and update methods catch exceptions, log them, and
 * report them through bResult and errMsg.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Net;
using System.Net.Sockets;
namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 价格功能类
    /// </summary>
    public class BizPrice
    {
        /// <summary>
        /// 促销价低于进价
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="unit_type">单位类型</param>
        /// <param name="inPrice">当前售价</param>
        /// <param name="salePriceRet"></param>
        /// <returns></returns>
        public static BizResult SalePriceLessInPrice(int itemId, decimal inPrice, string unit_type, SalePriceRet salePriceRet, decimal sale_amt)
        {
            // Starts from a passing result, so a price at or above cost returns bResult true with
            // no message. Both the promotional price salePriceRet.Price and the line amount
            // sale_amt are compared against the same cost price; either one falling below it
            // triggers the setting lookup.
            var result = new BizResult();
            result.bResult = true;
            try
            {
                decimal inPriceOfBranch = GetInPriceOfBranch(unit_type, itemId, inPrice);
                // Price is nullable; a null value throws InvalidOperationException at .Value,
                // which ends in the catch block.
                if (salePriceRet.Price.Value < inPriceOfBranch || sale_amt < inPriceOfBranch)
                {
                    // A non-empty SaleType other than 20, AS or BS is treated as a promotion and
                    // governed by the PvLessInPrice setting; an empty SaleType or one of those
                    // three codes falls to the lessinPrice setting for an ordinary sale price.
                    if (!string.IsNullOrEmpty(salePriceRet.SaleType) && salePriceRet.SaleType != "20"
                        && salePriceRet.SaleType != "AS" && salePriceRet.SaleType != "BS")//非会员卡临时改价
                    {
                        // Setting values: empty or 0 blocks, 1 allows silently, 2 allows but sets
                        // errMsg so the caller can ask for confirmation. Any other value leaves
                        // bResult true with no message, the same as 1.
                        string pvmodel = BizSystem.GetValue("PvLessInPrice", false);
                        if (string.IsNullOrEmpty(pvmodel) || pvmodel == "0")
                        {
                            result.bResult = false;
                            result.errMsg = "促销价不能低于进价";
                        }
                        else if (pvmodel == "1")
                        {
                            result.bResult = true;
                        }
                        else if (pvmodel == "2")
                        {
                            // bResult true together with a non-empty errMsg is how the caller can
                            // tell a warning from a silent pass.
                            result.bResult = true;
                            result.errMsg = "促销价低于进价,是否继续?";
                        }
                    }
                    else
                    {
                        // Same three-way rule as the promotion branch, with its own setting and
                        // message text.
                        string lesspricemodel = BizSystem.GetValue("lessinPrice", false);
                        if (string.IsNullOrEmpty(lesspricemodel) || lesspricemodel == "0")
                        {
                            result.bResult = false;
                            result.errMsg = "销售价不能低于进价";
                        }
                        else if (lesspricemodel == "1")
                        {
                            result.bResult = true;
                        }
                        else if (lesspricemodel == "2")
                        {
                            result.bResult = true;
                            result.errMsg = "销售价低于进价,是否继续?";
                        }
                    }
                }
                // If an exception is logged, the method returns bResult false with the exception
                // message, so the price is blocked.
                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPrice), ex);
            }
            return result;
        }

        public static decimal GetPosdecimal(decimal dVal)
        {
            // Starts as the input so that a failure anywhere below returns dVal unrounded.
            decimal value = dVal;
            try
            {
                string moneyround = BizSystem.GetValue("moneyround", false);
                // An empty moneyround setting passes zero digits to GetPosRound; a non-numeric one
                // makes int.Parse throw, which is logged and the unrounded value returned.
                int digit = 0;
                if (!string.IsNullOrEmpty(moneyround))
                {
                    digit = int.Parse(moneyround);
                }
                // The nullable result of BizCommon.GetPosRound is unwrapped, so a null return also
                // lands in the catch and leaves dVal as the result.
                value = BizCommon.GetPosRound(dVal, null, digit).Value;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPrice), ex);
            }
            return value;
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="dataRow"></param>
        /// <param name="salePrice"></param>
        public static void ChangePrice(System.Windows.Forms.DataGridView dataGridView, int dataRow, decimal salePrice)
        {
            decimal itemAmt;
            string specType = string.Empty;
            // IsMoneyRudPriceAmt picks the rounding target: 0 trims the unit price to price_length
            // decimals, 1 rounds the unit price with GetPosdecimal, 2 rounds the line amount
            // instead. Any other value leaves both as computed.
            string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            string moneyround = BizSystem.GetValue("moneyround", false);

            if (IsMoneyRudPriceAmt == "0")//从小数位数
            {
                int price_length = Utils.ToIntEx(BizSystem.GetValue("price_length", false));
                // F formatting fixes the decimals: with price_length 2, 12.3456 becomes "12.35"
                // and is parsed back to 12.35. This branch does not consult moneyround.
                salePrice = Utils.ToDecimal(salePrice.ToString("F" + price_length));
            }
            if (IsMoneyRudPriceAmt == "1")//从分钱
            {
                decimal money_val = BizPrice.GetPosdecimal(salePrice);
                if (salePrice != money_val)
                {
                    // specType is empty at this point, so the deciding test is moneyround; a
                    // setting of 0 keeps the unrounded price even in mode 1.
                    if (string.IsNullOrEmpty(specType) && moneyround != "0")
                    {
                        salePrice = money_val;
                    }
                }
            }
            dataGridView.Rows[dataRow].Cells["sale_price"].Value = BizCommon.FormatPrice(salePrice);
            // The amount is the value just written to the sale_price cell times the item_qty cell,
            // so whatever form FormatPrice gives the price is what gets multiplied.
            itemAmt = Utils.ToDecimal(dataGridView.Rows[dataRow].Cells["sale_price"].Value)
                * Utils.ToDecimal(dataGridView.Rows[dataRow].Cells["item_qty"].Value);

            // Mode 2 rounds the product instead: price 3.33 and quantity 3 give 9.99 before
            // rounding, and GetPosdecimal's result replaces it only when it differs and moneyround
            // is not 0.
            if (IsMoneyRudPriceAmt == "2")
            {
                decimal money_val = BizPrice.GetPosdecimal(itemAmt);
                if (itemAmt != money_val)
                {
                    if (string.IsNullOrEmpty(specType) && moneyround != "0")
                    {
                        itemAmt = money_val;
                    }
                }
            }
            if (moneyround != "0" && string.IsNullOrEmpty(Utils.ToStringEx(dataGridView.Rows[dataRow].Cells["SpecType"].Value)))
            {
                dataGridView.Rows[dataRow].Cells["SpecType"].Value = specType;
            }
            // Written last, after the optional amount rounding, so the row's amount reflects the
            // chosen mode.
            dataGridView.Rows[dataRow].Cells["sale_amt"].Value = BizCommon.FormatPrice(itemAmt);
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="salePrice"></param>
        /// <param name="Find"></param>
        public static void ChangePrice(MILELOR.Food.ControlEx.UserItemFood uItem, decimal salePrice, bool Find = true)
        {
            // ml_amt stays 0 unless mode 1 or 2 runs; it then holds the amount removed by rounding
            // across the sold quantity.
            decimal itemAmt, ml_amt = 0;
            string specType = string.Empty;
            // Unlike the grid overload, this one does not read moneyround, so modes 1 and 2 apply
            // whenever Find is true.
            string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            // This default amount excludes returned quantity, as do the rounding branches below.
            itemAmt = salePrice * (uItem.item_qty - uItem.ret_totalqty);//餐厅这边的金额跟salePrice 还是要保留到分
            // Mode 0 trims the unit price after itemAmt has already been computed, so in that mode
            // the amount keeps the untrimmed price.
            if (IsMoneyRudPriceAmt == "0")//从小数位数
            {
                int price_length = Utils.ToIntEx(BizSystem.GetValue("price_length", false));
                salePrice = Utils.ToDecimal(salePrice.ToString("F" + price_length));
            }
            else if (IsMoneyRudPriceAmt == "1" && Find)//从分钱
            {
                decimal money_val = BizPrice.GetPosdecimal(salePrice);
                // Mode 1 rounds the unit price and keeps the per-unit difference. Example: if
                // GetPosdecimal turns 12.34 into 12.30 and item_qty is 3 with 1 returned, ml_amt
                // is 0.04 × 2 = 0.08 and itemAmt is 12.30 × 2 = 24.60, while sale_prc still
                // records 12.34.
                ml_amt = (salePrice - money_val) * (uItem.item_qty - uItem.ret_totalqty);
                itemAmt = money_val * (uItem.item_qty - uItem.ret_totalqty);
            }
            else if (IsMoneyRudPriceAmt == "2" && Find)
            {
                // Mode 2 rounds the whole line: 3.33 × 3 = 9.99, and if that rounds to 10.00 then
                // ml_amt is -0.01 and itemAmt 10.00. When Find is false neither rounded mode runs,
                // and the default itemAmt and zero ml_amt stand.
                decimal money_val = BizPrice.GetPosdecimal(salePrice * (uItem.item_qty - uItem.ret_totalqty));
                ml_amt = salePrice * (uItem.item_qty - uItem.ret_totalqty) - money_val;
                itemAmt = money_val;
            }

            // The original price is captured only the first time (org_prc still 0) or for items
            // flagged currentprc_flag 1, whose original follows each new price.
            if (uItem.org_prc == 0 || uItem.itemInfo.currentprc_flag == "1")
            {
                uItem.org_prc = salePrice;
            }
            uItem.sale_prc = salePrice;
            uItem.sale_amt = itemAmt;
            uItem.ml_amt = ml_amt;
        }

        /// <summary>
        /// 筵席改价
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="rebate">折扣</param>
        public static void ChangeBanquePrice(MILELOR.Food.ControlEx.UserItemFood uItem, decimal rebate)
        {
            decimal itemAmt;
            // A rebate of 1 restores the saved original price; any other rebate scales the current
            // sale_prc, so discounts compound: 20 × 0.8 = 16, then 16 × 0.8 = 12.8 on a second
            // call, and rebate 1 brings back org_prc.
            decimal salePrice = rebate == 1 ? uItem.org_prc : (uItem.sale_prc * rebate);
            string specType = string.Empty;
            string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            string moneyround = BizSystem.GetValue("moneyround", false);

            if (IsMoneyRudPriceAmt == "0")//从小数位数
            {
                int price_length = Utils.ToIntEx(BizSystem.GetValue("price_length", false));
                salePrice = Utils.ToDecimal(salePrice.ToString("F" + price_length));
            }
            // Modes 0 and 1 treat the discounted unit price the same way as the grid overload of
            // ChangePrice, including the moneyround check.
            if (IsMoneyRudPriceAmt == "1")//从分钱
            {
                decimal money_val = BizPrice.GetPosdecimal(salePrice);
                if (salePrice != money_val)
                {
                    if (string.IsNullOrEmpty(specType) && moneyround != "0")
                    {
                        salePrice = money_val;
                    }
                }
            }

            // A child item (not primary and linked by PrimaryId) keeps its original from
            // itemInfo.sale_prc the first time and then has itemInfo.sale_prc itself overwritten
            // with the discounted price; primary items only record org_prc.
            if (!uItem.itemInfo.isPrimary && !string.IsNullOrWhiteSpace(uItem.PrimaryId))
            {
                if (uItem.org_prc == 0)
                {
                    uItem.org_prc = Utils.ToDecimal(uItem.itemInfo.sale_prc);//主商品
                }
                uItem.itemInfo.sale_prc = salePrice;
            }
            else
            {
                //第一次筵席的时候改价，保存原始售价
                if (uItem.org_prc == 0 || uItem.itemInfo.currentprc_flag == "1")
                {
                    uItem.org_prc = salePrice;
                }
            }
            uItem.sale_prc = salePrice;
            // This amount multiplies by the full item_qty, without subtracting returned quantity
            // as the other ChangePrice overload does.
            itemAmt = uItem.sale_prc * uItem.item_qty;

            if (IsMoneyRudPriceAmt == "2")
            {
                decimal money_val = BizPrice.GetPosdecimal(itemAmt);
                if (itemAmt != money_val)
                {
                    if (string.IsNullOrEmpty(specType) && moneyround != "0")
                    {
                        itemAmt = money_val;
                    }
                }
            }
            if (moneyround != "0" && string.IsNullOrEmpty(uItem.SpecType))
            {
                uItem.SpecType = specType;
            }

            decimal totalAdd_range = 0;
            //有做法费的话跟着折扣走
            if (uItem.tasteInfos != null && uItem.tasteInfos.Count > 0)
            {
                // Taste fees follow the same rebate. org_range keeps each fee's undiscounted base
                // once set, and baseFee is true when the fee is priced from that base: on the
                // first pass, or whenever rebate is 1.
                foreach (var item in uItem.tasteInfos)
                {
                    bool baseFee = rebate == 1 || !item.org_range.HasValue || item.org_range == 0;
                    if (!item.org_range.HasValue || item.org_range == 0)
                    {
                        //第一次是没原始值的
                        item.org_range = item.add_range;
                    }
                    // Rebate 1 resets the fee to its base before the multiplication below, undoing
                    // earlier discounts.
                    if (rebate == 1)
                    {
                        item.add_range = item.org_range;
                    }
                    // The fee changes only while some quantity remains after gifts and returns;
                    // otherwise it keeps its current value, apart from the reset above. add_range
                    // must hold a value here, since .Value throws on null.
                    if (uItem.item_qty - uItem.give_qty - uItem.ret_totalqty > 0)
                    {
                        // A per-quantity fee (qty_dou 1) is multiplied by the remaining quantity
                        // only when starting from base, so it is not multiplied twice. Example:
                        // base 2, remaining quantity 3, rebate 0.9 on the first call gives 5.4; a
                        // second 0.9 call gives 5.4 × 0.9 = 4.86; rebate 1 resets to 2 and gives
                        // 6.
                        if (item.qty_dou == "1" && baseFee)
                        {
                            item.add_range = (uItem.item_qty - uItem.give_qty - uItem.ret_totalqty) * item.add_range.Value * rebate;
                        }
                        else
                        {
                            item.add_range = (item.add_range.Value) * rebate;
                        }
                    }

                    totalAdd_range += Utils.ToDecimal(item.add_range);
                }
            }
            uItem.sale_amt = itemAmt;
        }

        #region 取分公司的促销价
        /// <summary>
        /// 取商品价格信息，主要算出促销价与打折信息
        /// </summary>
        /// <param name="param">调用参数</param>
        /// <returns>返回商品价格与折扣信息</returns>
        public static SalePriceRet GetbranchPrice(bi_distprcParam param)
        {
            // On an exception, the returned object is this fresh one with bResult false, not a
            // partial service response.
            SalePriceRet ret = new SalePriceRet();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.food;
                // Sends query 100120; the service's own bResult is returned as is, unlike
                // GetSalePrice, which overrides it.
                if (SysParam.IsCloudModel)
                {
                    ret = AliSrvProxy.WebRequest<SalePriceRet>(pubQueryModel.Query100120, param);
                }
                else
                {
                    ret = PosProxy.WebRequest<SalePriceRet>(pubQueryModel.Query100120, param);
                }
            }
            catch (Exception ex)
            {
                ret.bResult = false;
                ret.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return ret;
        }
        #endregion
        #region 取商品价格信息，主要算出促销价与打折信息
        /// <summary>
        /// 取进价（因商品多规格，取分店进价时，得到规格对应的进价）
        /// </summary>
        /// <param name="itemId">商品编码</param>
        /// <param name="inPrice">进价</param>
        /// <param name="unitType">单位类型</param>
        /// <returns></returns>
        public static decimal GetInPriceOfBranch(string unitType, int itemId, decimal inPrice)
        {
            decimal ret = new decimal();
            if (unitType == "A")
                unitType = "AI";
            else
                unitType = "BI";

            return inPrice;
        }
        #endregion
        #region 取商品价格
        /// <param name="item">商品信息</param>
        /// <param name="salePrc">菜品售价</param>
        /// <param name="itemSize">规格</param>
        /// <param name="unitType">单位类型</param>
        /// <param name="vipType">会员类型</param>
        /// <param name="is_integral">是否积分</param>
        /// <param name="dr_type"></param>
        /// <param name="Ysale_prc">原价</param>
        /// <returns></returns>
        public static SalePriceRet GetSalePrice(bi_itemParam item, decimal salePrc, string itemSize, string unitType, string vipType, bool is_integral, string dr_type = "", decimal Ysale_prc = -1)
        {
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = true;
            SalePriceParam salePriceParam = new SalePriceParam();
            try
            {
                salePriceParam.softid = SysParam.softId;
                salePriceParam.bizType = BizType.food;
                salePriceParam.BranchNo = SysParam.BranchNo;
                salePriceParam.big_saleprc = Utils.ToDecimal(item.big_saleprc);
                salePriceParam.big_vipprc = Utils.ToDecimal(item.big_vipprc);
                salePriceParam.is_integral = is_integral;
                salePriceParam.item_id = Utils.ToIntEx(item.item_id);
                salePriceParam.itemcs_flag = item.itemcs_flag;
                // With unit type B the item's own sale_prc is sent and the salePrc argument
                // ignored; any other unit type sends salePrc.
                if (unitType == "B")
                {
                    salePriceParam.sale_prc = Utils.ToDecimal(item.sale_prc);
                }
                else
                {//小单位时
                    salePriceParam.sale_prc = salePrc;
                }
                salePriceParam.unit_factor = Utils.ToDecimal(item.unit_factor);
                salePriceParam.unitType = unitType;
                salePriceParam.house_prc = item.house_prc;
                salePriceParam.vipdesk_prc = item.vipdesk_prc;
                salePriceParam.viphouse_prc = item.viphouse_prc;
                salePriceParam.viptype_no = vipType;
                // The default -1 is sent unchanged when the caller gives no original price.
                salePriceParam.Ysale_prc = Ysale_prc; /* 原价 */
                if (!string.IsNullOrWhiteSpace(vipType))
                {
                    // VIP type details are fetched through BizVipInfo only for a non-blank
                    // vipType; otherwise vip_typeinfo is left unset.
                    salePriceParam.vip_typeinfo = BizVipInfo.GetVipType(vipType);
                }
                salePriceParam.zk_flag = item.zk_flag;
                salePriceParam.drtype_no = dr_type;
                salePriceParam.item_size = itemSize;

                if (SysParam.IsCloudModel)
                {
                    ret = AliSrvProxy.WebRequest<SalePriceRet>(pubQueryModel.Query100123, salePriceParam);
                }
                else
                {
                    ret = PosProxy.WebRequest<SalePriceRet>(pubQueryModel.Query100123, salePriceParam);
                }
                // bResult is forced to true after any response that does not throw, replacing
                // whatever the service returned in it.
                ret.bResult = true;
            }
            catch (Exception ex)
            {
                ret.bResult = false;
                ret.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return ret;
        }
        #endregion

        #region 取列表商品价格,算价
        /// <summary>
        /// 取商品价格信息，主要算出促销价与打折信息
        /// </summary>
        /// <param name="param">调用参数</param>
        /// <returns>返回商品价格与折扣信息</returns>
        public static SalePriceRet GetListSalePrice(SalePriceParam param)
        {
            SalePriceRet ret = new SalePriceRet();
            ret.bResult = true;
            try
            {
                param.softid = SysParam.softId;
                // This path sets BizType.pos, while the single-item GetSalePrice sends
                // BizType.food to the same query 100123.
                param.bizType = BizType.pos;
                param.BranchNo = SysParam.BranchNo;

                if (SysParam.IsCloudModel)
                {
                    ret = AliSrvProxy.WebRequest<SalePriceRet>(pubQueryModel.Query100123, param);
                }
                else
                {
                    ret = PosProxy.WebRequest<SalePriceRet>(pubQueryModel.Query100123, param);
                }
                // As in GetSalePrice, any response that arrives without an exception is marked
                // successful.
                ret.bResult = true;
            }
            catch (Exception ex)
            {
                ret.bResult = false;
                ret.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return ret;
        }
        /// <summary>
        /// 增加算价参数
        /// </summary>
        /// <param name="item">商品信息</param>
        /// <param name="itemSize">规格</param>
        /// <param name="unitType">单位类型</param>
        /// <param name="Sort">循环位置</param>
        /// <returns></returns>
        public static SalePriceParam AddListSale(bi_itemParam item, decimal salePrc, string itemSize, string unitType, string vipType, bool is_integral, vip_typeinfo vip_typeinfo, int Sort, string dr_type = "", decimal Ysale_prc = -1)
        {
            // Builds one price-request entry without calling the service; the result has the same
            // type that GetListSalePrice sends.
            SalePriceParam salePriceParam = new SalePriceParam();
            try
            {
                salePriceParam.softid = SysParam.softId;
                salePriceParam.bizType = BizType.food;
                salePriceParam.BranchNo = SysParam.BranchNo;
                salePriceParam.big_saleprc = Utils.ToDecimal(item.big_saleprc);
                salePriceParam.big_vipprc = Utils.ToDecimal(item.big_vipprc);
                salePriceParam.is_integral = is_integral;
                salePriceParam.item_id = Utils.ToIntEx(item.item_id);
                salePriceParam.itemcs_flag = item.itemcs_flag;
                // Unlike GetSalePrice, salePrc is used for every unit type, including B.
                salePriceParam.sale_prc = salePrc;
                salePriceParam.unit_factor = Utils.ToDecimal(item.unit_factor);
                salePriceParam.unitType = unitType;
                salePriceParam.house_prc = item.house_prc;
                salePriceParam.vipdesk_prc = item.vipdesk_prc;
                salePriceParam.viphouse_prc = item.viphouse_prc;
                salePriceParam.viptype_no = vipType;
                salePriceParam.Ysale_prc = Ysale_prc; /* 原价 */
                if (!string.IsNullOrWhiteSpace(vipType))
                {
                    // The caller supplies vip_typeinfo, so no lookup happens here; it is attached
                    // only for a non-blank vipType.
                    salePriceParam.vip_typeinfo = vip_typeinfo;
                }
                salePriceParam.zk_flag = item.zk_flag;
                salePriceParam.drtype_no = dr_type;
                salePriceParam.item_size = itemSize;
                // Sort carries the caller's loop position into the parameter.
                salePriceParam.Sort = Sort;
            }
            catch (Exception ex)
            {
                // On an exception the partly filled parameter is still returned, with only a log
                // entry recording the failure.
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return salePriceParam;
        }
        #endregion

        #region 修改价格信息
        /// <summary>
        /// 修改价格信息
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns>返回操作结果</returns>
        public BizResult UpdatePrice(PosSaleParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // The three update methods differ only in bizType: this one sends BizType.食品类 to
                // query 100111, UpdateBanqueDisPrc sends 筵席折扣, and UpdateWeight sends 市场重量改单价.
                param.bizType = BizType.食品类;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.Query100111, param);
                }
                else
                {
                    result = PosProxy.WebRequest<BizResult>(pubQueryModel.Query100111, param);
                }
            }
            catch (Exception ex)
            {
                // Exceptions become bResult false with the message and a log entry; a returned
                // result is passed through unchanged.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return result;
        }

        /// <summary>
        /// 修改筵席折扣商品售价
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateBanqueDisPrc(PosSaleParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // Same route, query and error handling as UpdatePrice; only this bizType differs.
                param.bizType = BizType.筵席折扣;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.Query100111, param);
                }
                else
                {
                    result = PosProxy.WebRequest<BizResult>(pubQueryModel.Query100111, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return result;
        }

        /// <summary>
        /// 修改称重商品售价
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateWeight(PosSaleParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // Same route, query and error handling as UpdatePrice; only this bizType differs.
                param.bizType = BizType.市场重量改单价;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.Query100111, param);
                }
                else
                {
                    result = PosProxy.WebRequest<BizResult>(pubQueryModel.Query100111, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrice), ex);
            }
            return result;
        }
        #endregion
    }
}
