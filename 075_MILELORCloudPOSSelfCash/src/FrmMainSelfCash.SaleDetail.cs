/*
 * Turns the self-checkout sale grid into pos_detail records, and provides the row lookups and the
 * price and quantity editing that feed that grid. GetSaleDetail walks every dgvSaleDetail row that
 * holds a bi_item. It copies cell values and item fields, negates quantities and amounts for
 * returns, and works out member points from a system setting, the row's spec type and the item's
 * point rate. The Exists and quantity helpers scan the same rows to find a line to merge into or
 * to total one product's quantity; clothing variants also match color and size ids. ChgFrmPrice
 * and QtyFrmAddSub open a FrmItemEdit dialog, and ChgPrice then checks authority and price limits,
 * rewrites the current row's cells, tags it as spec type "30" and recalculates totals.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.ControlEx;
using System.Collections.Concurrent;
 

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : FrmBase
    {
        /// <summary>
        /// 获取销售详细
        /// </summary>
        private List<pos_detail> GetSaleDetail()
        {
            // Pack size written for unit type "A" rows; "B" rows take unit_factor instead.
            int unitPack = 1;
            List<pos_detail> posDetail = new List<pos_detail>();
            pos_detail saleDetail = null;
            bi_item item = null;
            decimal integralValue = 0;
            decimal price = 0;
            // The ItemIntegral setting decides which row spec types stop point earning. "0"
            // disables the exclusion, and "1", "2" and "3" each pick a different set of spec
            // types.
            string integralNegative = BizSystem.GetValue("ItemIntegral", false);
            // Every grid row is visited, but only rows whose bi_item cell holds an item produce a
            // detail record. Rows without one are skipped, so an empty grid returns an empty list.
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                item = (bi_item)row.Cells["bi_item"].Value;
                if (item != null)
                {
                    // Starts true for each row and is cleared when the row's spec type falls in
                    // the excluded set for the current ItemIntegral setting. The item then earns
                    // no points.
                    bool isTref = true;
                    integralValue = 0;
                    saleDetail = new pos_detail();
                    // In return mode the quantity and amount are forced negative whatever sign the
                    // grid holds. The quantity cell is also rewritten, so the grid itself shows
                    // negative quantities after this call.
                    if (sellWay == SellWay.ReturnGoods)
                    {
                        //已经变成负数了，不需要再加减号了
                        saleDetail.sub_qty = -Math.Abs(MILELOR.Utility.Utils.ToDecimal(row.Cells["item_qty"].Value));
                        row.Cells["item_qty"].Value = -Math.Abs(MILELOR.Utility.Utils.ToDecimal(row.Cells["item_qty"].Value));
                        saleDetail.real_amt = -Math.Abs(MILELOR.Utility.Utils.ToDecimal(row.Cells["sale_amt"].Value));
                    }
                    else
                    {
                        saleDetail.sub_qty = Utils.ToDecimal(row.Cells["item_qty"].Value);
                        saleDetail.real_amt = MILELOR.Utility.Utils.ToDecimal(row.Cells["sale_amt"].Value);
                    }
                    // The barcode actually scanned on the item wins over the row's barcode cell.
                    // For non-"A" unit types it is replaced again by big_barcode below.
                    if (string.IsNullOrEmpty(item.scan_barcode))
                        saleDetail.input_bar = MILELOR.Utility.Utils.ToStringEx(row.Cells["barcode"].Value);
                    else
                        saleDetail.input_bar = MILELOR.Utility.Utils.ToStringEx(item.scan_barcode);
                    saleDetail.item_id = item.item_id;
                    saleDetail.item_name = item.item_name;
                    saleDetail.item_subno = item.item_subno;
                    saleDetail.item_flag = item.item_flag;
                    saleDetail.cls_no = item.cls_no;
                    saleDetail.brand_no = item.brand_no;
                    saleDetail.ml_amt = 0;
                    saleDetail.item_barcode = MILELOR.Utility.Utils.ToStringEx(row.Cells["codeNew"].Value);
                    // A missing unit type is treated like "A": the single-unit sale price is the
                    // reference price.
                    if (item.unit_type == "A" || string.IsNullOrEmpty(item.unit_type))
                    {
                        price = item.sale_prc;
                        saleDetail.vip_prc = item.vip_prc;
                    }
                    else
                    {
                        // For the larger unit the reference price is big_saleprc when positive,
                        // otherwise the unit price times unit_factor. For example, big_saleprc 0,
                        // sale_prc 2.5 and unit_factor 12 give 30.
                        price = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                        saleDetail.input_bar = item.big_barcode;
                        saleDetail.vip_prc = item.vip_prc;
                    }
                    // The price actually charged comes from the grid, which ChgPrice may have
                    // changed. The catalogue price computed above is kept separately as org_prc.
                    saleDetail.real_prc = MILELOR.Utility.Utils.ToDecimal(row.Cells["sale_price"].Value);
                    // For item_flag "03" rows the original price and amount come from the row's
                    // org_price cell times quantity, not from the catalogue price.
                    if (item.item_flag == "03")//赠品不打折
                    {
                        saleDetail.org_prc = MILELOR.Utility.Utils.ToDecimal(row.Cells["org_price"].Value);
                        saleDetail.org_amt = MILELOR.Utility.Utils.ToDecimal(row.Cells["item_qty"].Value) * saleDetail.org_prc;
                    }
                    else
                    {
                        saleDetail.org_prc = price;
                        // The difference is only used as a test. If the charged price differs from
                        // the reference, org_amt becomes qty times reference; otherwise it equals
                        // real_amt. For example, real_prc 8, price 10 and qty 3 give org_amt 30.
                        saleDetail.org_amt = saleDetail.real_prc - price;
                        if (saleDetail.org_amt != 0)
                            saleDetail.org_amt = (MILELOR.Utility.Utils.ToDecimal(row.Cells["item_qty"].Value)) * price;
                        else
                            saleDetail.org_amt = saleDetail.real_amt;
                    }
                    // Sell way is "B" for returns, "C" for zero-price lines in gift mode, and "A"
                    // otherwise.
                    saleDetail.sell_way = GetSell_way(MILELOR.Utility.Utils.ToDecimal(row.Cells["sale_price"].Value));
                    //为了方便销售机打印，改为用ydSheetNo（那边要通过销售明细的流水号去查询预订的完整信息）
                    saleDetail.sheet_no = sellWay == SellWay.Subscription ? ydSheetNo : sheetNo;
                    // The row's flow_id becomes the line order within the sheet.
                    saleDetail.sheet_sort = MILELOR.Utility.Utils.ToIntEx(row.Cells["flow_id"].Value);
                    saleDetail.softid = MILELOR.Utility.Utils.ToStringEx(SysPara.softid);
                    saleDetail.spec_type = MILELOR.Utility.Utils.ToStringEx(row.Cells["SpecType"].Value);
                    saleDetail.spec_sheet = MILELOR.Utility.Utils.ToStringEx(row.Cells["SpecSheet"].Value);
                    // power_id holds the operator id that authorised a price change, copied into
                    // the row by ChgPrice.
                    saleDetail.power_id = MILELOR.Utility.Utils.ToStringEx(row.Cells["power_id"].Value);
                    #region 计算规格
                    // Only "A" and "B" set unit_no and unit_pack. An empty unit type, although
                    // priced like "A" above, leaves both fields at their defaults.
                    if (item.unit_type == "A")
                    {
                        saleDetail.unit_no = item.unit_no;
                        saleDetail.unit_pack = unitPack;
                    }
                    else if (item.unit_type == "B")
                    {
                        saleDetail.unit_no = item.maxunit_no;
                        saleDetail.unit_pack = item.unit_factor;
                    }
                    #endregion
                    saleDetail.unit_type = item.unit_type;
                    #region 计算积分
                    integralValue = 0;
                    // The spec-type lists below are compared as strings. "30" is the value
                    // ChgPrice writes into SpecType, so price-changed lines lose points under
                    // settings "1" and "3".
                    if (integralNegative != "0")
                    {
                        string specType = MILELOR.Utility.Utils.ToStringEx(row.Cells["SpecType"].Value);
                        if (!string.IsNullOrWhiteSpace(specType))
                        {
                            if (integralNegative == "1")
                            {
                                if (specType == "00" || specType == "30" || specType == "31" || specType == "10" || specType == "40" || specType == "50")
                                {
                                    isTref = false;
                                }
                            }
                            else if (integralNegative == "2")
                            {
                                if (specType == "00" || specType == "10" || specType == "40" || specType == "50")
                                {
                                    isTref = false;
                                }
                            }
                            else if (integralNegative == "3")
                            {
                                if (specType == "30" || specType == "31")
                                {
                                    isTref = false;
                                }
                            }
                        }
                    }
                    // Points are calculated only for a loaded member whose account allows points.
                    // Otherwise integralValue stays 0 and the detail records no points.
                    if (vipInfo != null && vipInfo.is_integral == "1")
                    {
                        // The item's integral_rate selects the rule. -1 delegates to BizVipInfo, 0
                        // means no points, and a positive value divides the line amount by it.
                        decimal integralRule = item.integral_rate;
                        bool isItemIntegral1 = item.is_integral == "1";
                        if (isItemIntegral1)
                            isItemIntegral1 = isTref;
                        if (integralRule == -1)
                        {
                            if (isItemIntegral1)
                            {
                                // BizVipInfo.GetVipIntegral works from the grid's sale_amt, and a
                                // result of -1 is turned into 0 points.
                                integralValue = BizVipInfo.GetVipIntegral(item, vipInfo, MILELOR.Utility.Utils.ToDecimal(row.Cells["sale_amt"].Value));
                                if (integralValue == -1)
                                {
                                    integralValue = 0;
                                }
                            }
                        }
                        else if (integralRule == 0)
                        {
                            //不积分 取消积分
                        }
                        else if (integralRule > 0)
                        {
                            if (isItemIntegral1)
                            {
                                // A positive rate below 1 triggers a reload of the item record.
                                // Its integral_rate replaces the rule when the item is found, and
                                // the rate used is logged.
                                if (integralRule < 1)
                                {
                                    bi_item itemInfo = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                    if (itemInfo != null)
                                        integralRule = itemInfo.integral_rate;
                                    Log.WriteLog(typeof(FrmMainSelfCash), "积分率为小数," + integralRule);
                                }
                                decimal vipIntegral = Utils.ToDecimal(row.Cells["sale_amt"].Value);
                                // Points are the line amount divided by the rate, rounded to 2
                                // decimals. For example, sale_amt 25 at rate 10 gives 2.5 points.
                                integralValue = UtilityHandler.ToDecimalRound((vipIntegral / integralRule), 2).Value;
                                // The result is forced non-negative and dropped to 0 if the item's
                                // own integral_rate is not positive, even when a reloaded rate was
                                // used above.
                                integralValue = Math.Abs(item.integral_rate <= 0 ? 0 : integralValue);
                                string memo = string.Format("商品ID：{0}，积分：{1}", item.item_id, integralValue);
                                // Each positive-rate calculation writes a log entry with the item
                                // id and points, including when the result is 0.
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)LogType.HuiYuanJiFen),
                                    oper_txt = memo,
                                });
                            }
                        }

                    }
                    // Returned lines carry negative points so they cancel the points earned when
                    // the goods were sold.
                    saleDetail.vip_integral = sellWay == SellWay.ReturnGoods ? -Math.Abs(integralValue) : Math.Abs(integralValue);

                    // Resets the shared counter that GetVipIntegral uses to stop repeated
                    // calculation, so each processed row starts again from zero.
                    calcIntegralNum = 0;
                    #endregion

                    saleDetail.sale_memo = MILELOR.Utility.Utils.ToStringEx(row.Cells["memo"].Value);
                    saleDetail.isDPRemard = true;
                    saleDetail.is_print = item.print_flag;
                    saleDetail.oper_date = DateTimeEx.GetNowLongDate;
                    saleDetail.item_flag = item.item_flag;
                    saleDetail.is_itemcs = item.itemcs_flag;
                    // Brand and supplier numbers are turned into names through DalBrand, one
                    // lookup each per row.
                    saleDetail.brand_name = DalBrand.GetBrandName((int?)SysPara.softid, item.brand_no);
                    saleDetail.sup_no = DalBrand.GetSupName((int?)SysPara.softid, item.sup_no);

                    saleDetail.pack_no = item.master_id;
                    saleDetail.item_size = item.item_size;
                    //1 有套餐
                    if (item.itemcs_flag == "1")
                    {
                        saleDetail.is_itemcs = "2";
                        saleDetail.pack_no = item.master_id;
                        saleDetail.org_amt = price;
                    }
                    // Color and size cells are read only when the till runs in the clothing trade;
                    // in other trades these fields keep their defaults.
                    if (SysPara.Trade == PosTrade.clothing)
                    {
                        saleDetail.color_name = MILELOR.Utility.Utils.ToStringEx(row.Cells["item_color"].Value);
                        saleDetail.cm_name = MILELOR.Utility.Utils.ToStringEx(row.Cells["item_cm"].Value);
                        saleDetail.color_id = MILELOR.Utility.Utils.ToIntEx(row.Cells["color_id"].Value);
                        saleDetail.cm_id = MILELOR.Utility.Utils.ToIntEx(row.Cells["cm_id"].Value);
                    }
                    //四舍五入金额
                    saleDetail.round_amt = MILELOR.Utility.Utils.ToDecimal(row.Cells["round_amt"].Value);
                    // Rows marked "[金额修改]" in shopAttributeEx get that note appended to the memo.
                    // GetMoreQty leaves such rows out of its count.
                    if (row.Cells["shopAttributeEx"].Value != null && MILELOR.Utility.Utils.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                    {
                        saleDetail.sale_memo += "金额修改";
                    }
                    saleDetail.vip_name = vipInfo != null ? vipInfo.vip_name : "";
                    saleDetail.oper_handle = "";
                    // The scanshop cell is compared with the text "True", so a boolean true cell
                    // matches. oper_handle then receives a JSON wrapper of that value under
                    // "scanWeight".
                    if (MILELOR.Utility.Utils.ToStringEx(row.Cells["scanshop"].Value) == "True")
                    {
                        saleDetail.oper_handle = JsonHelp.ToString(BizCommonHelper.Instance.SealObject("scanWeight", MILELOR.Utility.Utils.ToStringEx(row.Cells["scanshop"].Value)));
                    }
                    posDetail.Add(saleDetail);
                }
            }
            return posDetail;
        }

        /// <summary>
        /// 计算销售积分(全部商品)
        /// </summary>
        /// <param name="saleAmt"></param>
        /// <param name="integralRate"></param>
        /// <returns></returns>
        private decimal GetVipIntegral(decimal? saleAmt, decimal integralRate)
        {
            // Rounds the sale amount divided by the rate to 2 decimals and returns its absolute
            // value. The shared counter stops the work once more than five calls have been made
            // since GetSaleDetail last reset it.
            decimal localNum = 0;
            calcIntegralNum++;
            // On the sixth call after a reset the user is told to settle again and 0 points are
            // returned.
            if (calcIntegralNum > 5)
            {
                MessageBoxEx.Show(this, "积分计算错误，请重新结算！", "", false);
                return 0;
            }
            // ToDecimalRound returns a nullable decimal, and .Value is read straight away. A null
            // saleAmt is converted by Utils.ToDecimal before the division.
            decimal? num = UtilityHandler.ToDecimalRound((Utils.ToDecimal(saleAmt) / integralRate), 2);
            localNum = Math.Abs(num.Value);
            if (localNum < 0) localNum = 0;
            if (localNum == saleAmt * integralRate)
            {
                //计算积分之后的积分再次计算，，否则没小数的四舍五入之后积分对不上
                localNum = Math.Abs(UtilityHandler.ToDecimalRound(localNum, 2).Value);
            }
            return localNum;
        }

        /// <summary>
        /// 获取销售方式
        /// </summary>
        /// <param name="salePrice"></param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            // Any sell way other than Gift or ReturnGoods falls through with "A".
            string returnValue = "A";
            switch (sellWay)
            {
                case SellWay.Gift://赠送
                    // In gift mode only a zero price marks the line as a gift; a discounted
                    // non-zero price stays "A".
                    if (salePrice == 0)
                        returnValue = "C";
                    else
                        returnValue = "A";//折扣
                    break;
                case SellWay.ReturnGoods:
                    returnValue = "B";
                    break;
            }


            return returnValue;
        }

        /// <summary>
        /// 检测列表是否存在相同的商品，若存在，则返回true
        /// </summary>
        /// <param name="item">商品</param>
        /// <param name="unit_type">a单位系列</param>
        /// <param name="existsRow">已经存在的行</param>
        /// <returns></returns>
        private bool ExistsSaleList(bi_item item, string unit_type, ref int existsRow)
        {
            // Items with item_id 0 never match an existing line, so each one is added as a new
            // row.
            if (item.item_id == 0)
            {
                return false;
            }
            // Items with itemcs_flag "1" are never merged, and rows holding such items are skipped
            // during the scan.
            if (item.itemcs_flag == "1") return false; //套餐打包
            bool isExists = false;
            bi_item bi;
            // Returns at the first matching row. existsRow is written only on a match, so on false
            // it keeps whatever value the caller passed in.
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi = (bi_item)(dgvSaleDetail["bi_item", i].Value);
                if (bi != null)
                {
                    if (bi.itemcs_flag == "1") continue; //套餐打包
                    // A line matches only when it has the same item id, unit type and haveSpec
                    // value and its item_flag is "00". Rows with other flags, such as "01" or
                    // "03", are never merged into.
                    if (bi.item_id == item.item_id
                        && bi.unit_type == unit_type && bi.item_flag == "00" && bi.haveSpec == item.haveSpec)  //商品相同，包装级数一致，为正常商品
                    {
                        existsRow = i;
                        isExists = true;
                        break;
                    }
                }
            }
            return isExists;
        }

        /// <summary>
        /// 检测列表是否存在相同的商品，若存在，则返回true
        /// </summary>
        /// <param name="item">商品</param>
        /// <param name="unit_type">a单位系列</param>
        /// <param name="existsRow">已经存在的行</param>
        /// <returns></returns>
        private bool ExistsSaleListFZ(bi_item item, string unit_type, ref int existsRow)
        {
            // Same matching as ExistsSaleList but for clothing variants: color_id and cm_id from
            // the row cells must equal the item's. haveSpec is not compared.
            if (item.item_id == 0)
            {
                return false;
            }
            if (item.itemcs_flag == "1") return false; //套餐打包
            bool isExists = false;
            bi_item bi; int color_id; int cm_id;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi = (bi_item)(dgvSaleDetail["bi_item", i].Value);
                color_id = MILELOR.Utility.Utils.ToIntEx(dgvSaleDetail["color_id", i].Value);
                cm_id = MILELOR.Utility.Utils.ToIntEx(dgvSaleDetail["cm_id", i].Value);
                // The scan stops at the first row with no item instead of skipping it, so matching
                // rows below such a row are not found.
                if (bi == null) { break; }
                if (bi.itemcs_flag == "1") continue; //套餐打包
                if (bi.item_id == item.item_id && color_id == item.color_id && cm_id == item.cm_id
                    && bi.unit_type == unit_type && bi.item_flag == "00")  //商品相同，包装级数一致，为正常商品
                {
                    existsRow = i;
                    isExists = true;
                    break;
                }
            }
            return isExists;
        }

        /// <summary>
        /// 检测列表里面是否存在相同商品，存在则返回其数量
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private decimal ExistsSaleQty(bi_item item)
        {
            // Adds up the absolute quantity of every non-package row for this item id, converting
            // "B" rows to base units. The total is the same in return mode as in normal sale.
            decimal qty = 0;
            bi_item bi;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi = (bi_item)(dgvSaleDetail["bi_item", i].Value);
                if (bi != null)
                {
                    decimal unitQty = Math.Abs(MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail["item_qty", i].Value));
                    if (bi.itemcs_flag == "1") continue; //套餐打包
                    if (bi.item_id == item.item_id)  //商品相同
                    {
                        if (bi.unit_type == "B")
                        {
                            // "B" rows are multiplied by the factor of the item passed in. For
                            // example, 2 packs with unit_factor 6 add 12.
                            qty += unitQty * item.unit_factor;
                        }
                        else
                        {
                            qty += unitQty;
                        }
                    }
                }
            }
            return qty;
        }

        /// <summary>
        /// 检测列表里面是否存在相同商品，存在则返回其数量
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private decimal ExistsSaleQtyFZ(bi_item item)
        {
            // Clothing counterpart of ExistsSaleQty: rows must also match the item's color_id and
            // cm_id before their quantity is added.
            decimal qty = 0;
            bi_item bi;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi = (bi_item)(dgvSaleDetail["bi_item", i].Value);
                if (bi != null)
                {
                    int color_id = MILELOR.Utility.Utils.ToIntEx(dgvSaleDetail["color_id", i].Value);
                    int cm_id = MILELOR.Utility.Utils.ToIntEx(dgvSaleDetail["cm_id", i].Value);
                    decimal unitQty = Math.Abs(MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail["item_qty", i].Value));
                    if (bi.itemcs_flag == "1") continue; //套餐打包
                    if (bi.item_id == item.item_id && color_id == item.color_id && cm_id == item.cm_id)  //商品相同
                    {
                        if (bi.unit_type == "B")
                        {
                            qty += unitQty * item.unit_factor;
                        }
                        else
                        {
                            qty += unitQty;
                        }
                    }
                }
            }
            return qty;
        }

        /// <summary>
        /// 获取重量商品数量
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public decimal GetMSQty(bi_item item)
        {
            // Sums absolute quantities of this item's unit type "A" rows, skipping package rows.
            // In the clothing trade the row's color and size ids must also match the item.
            decimal MSQty = 0;
            bi_item bi;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi = (bi_item)(dgvSaleDetail["bi_item", i].Value);
                if (bi == null) continue;
                decimal qty = Math.Abs(MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail["item_qty", i].Value));

                if (SysPara.Trade == PosTrade.clothing)
                {
                    int color_id = MILELOR.Utility.Utils.ToIntEx(dgvSaleDetail["color_id", i].Value);
                    int cm_id = MILELOR.Utility.Utils.ToIntEx(dgvSaleDetail["cm_id", i].Value);
                    if (bi != null)
                    {
                        if (bi.itemcs_flag == "1") continue; //套餐打包
                        if (bi.item_id == item.item_id && bi.unit_type == "A" && color_id == item.color_id && cm_id == item.cm_id)  //商品相同，包装级数一致
                        {
                            MSQty += qty;
                        }
                    }
                }
                else
                {
                    if (bi != null)
                    {
                        if (bi.itemcs_flag == "1") continue; //套餐打包
                        if (bi.item_id == item.item_id && bi.unit_type == "A")  //商品相同，包装级数一致
                        {
                            MSQty += qty;
                        }
                    }
                }
            }
            return MSQty;
        }

        /// <summary>
        /// 获取除小票退货外的数量
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public decimal GetMoreQty(bi_item item)
        {
            // Sums absolute quantities of rows with the same item id and unit type as the
            // argument. Rows whose amount was edited by hand (marked "[金额修改]") and package rows
            // are left out.
            decimal MSQty = 0;
            bi_item bi;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi = (bi_item)(dgvSaleDetail["bi_item", i].Value);
                if (bi == null) continue;
                decimal qty = Math.Abs(MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail["item_qty", i].Value));
                bool haveMoney = false;
                if (dgvSaleDetail["shopAttributeEx", i].Value != null)
                {
                    haveMoney = MILELOR.Utility.Utils.ToStringEx(dgvSaleDetail["shopAttributeEx", i].Value).Contains("[金额修改]");
                }
                if (bi != null)
                {
                    if (bi.itemcs_flag == "1") continue; //套餐打包
                    if (bi.item_id == item.item_id && bi.unit_type == item.unit_type && !haveMoney)  //商品相同，包装级数一致
                    {
                        MSQty += qty;
                    }
                }

            }
            return MSQty;
        }

        #region 成衣
        /// <summary>
        /// 改价格（打开）
        /// </summary>
        private void ChgFrmPrice()
        {
            // Reads the item of the grid's current row; the dialog is not opened when that row
            // holds no item.
            MILELOR.Cloud.POS.Model.bi_item useInfo = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            if (useInfo == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }
            using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.ChgPrc))
            {
                isListen = false;
                // Centres the dialog on this form. For example, a 1024-wide form and a 400-wide
                // dialog give x = 312.
                Point formLocation = new Point(this.Width / 2 - frmItemEdit.Width / 2, this.Height / 2 - frmItemEdit.Height / 2);
                frmItemEdit.Location = formLocation;
                frmItemEdit.TopMost = true;
                frmItemEdit.StartPosition = FormStartPosition.Manual;
                if (frmItemEdit.ShowDialog() == DialogResult.Yes)
                {
                    decimal price = MILELOR.Utility.Utils.ToDecimal(frmItemEdit.Result);
                    // Zero is accepted here and passed on, where ChgPrice treats it as giving the
                    // item away; only negative input is rejected.
                    if (price >= 0)
                    {
                        // Prices above 10,000,000 are refused and the barcode box is cleared
                        // before returning.
                        if (price > 10000000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售价格大于1000万", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, false);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        // isChgPrc true lets ChgPrice also overwrite org_price for item_flag "03"
                        // rows.
                        ChgPrice(price, true);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "输入的价格不正确", "", false);
                    }
                }
            }
        }


        /// <summary>
        /// 改价格
        /// </summary>
        private void ChgPrice(decimal price, bool isChgPrc = false)
        {
            // Cost price of the current row's item, filled only for unit types "A" and "B"; for
            // other unit types it stays 0.
            decimal inPrice = 0;
            try
            {
                var itemInfo = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
                if (itemInfo == null)
                {
                    MessageBoxEx.Show("没有选择行", "", false);
                    return;
                }
                // Checks run in order and any failure returns with the row unchanged: package
                // item, zero line amount, "A9" authorization, then the weighed-item setting.
                if (itemInfo.itemcs_flag == "1")
                {
                    MessageBoxEx.Show("特价打包促销商品不允许改价！", "", false);
                    return;
                }
                if (MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value) == 0)
                {
                    MessageBoxEx.Show("赠送商品不允许改价！", "", false);
                    return;
                }
                bool Authorized = AuthOper.Authorized("A9", "", "");
                if (!Authorized)
                {
                    return;
                }
                if (itemInfo.item_flag == "01")
                {
                    // For item_flag "01" items a price change is blocked only when
                    // elenumChangePrice is exactly "0".
                    string elenumChangePrice = BizSystem.GetValue("elenumChangePrice", false);
                    if (elenumChangePrice == "0")
                    {
                        MessageBoxEx.Show("称重产品不允许改价", "", false);
                        return;
                    }
                }
                // A zero price needs a second, "AE" authorization and marks the row memo "赠送".
                // This path skips the cost, minimum-price and return-price checks below.
                if (price == 0)
                {
                    bool authorizedGift = AuthOper.Authorized("AE", "", "");
                    if (!authorizedGift) return;//没有授权，不能赠送

                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "赠送";
                }
                else
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["memo"].Value = "";
                    ItemPrice itemPrice = BizPrice.GetInPrice(itemInfo.item_id);
                    if (itemInfo.unit_type == "A")
                    {
                        // The cost price is looked up per branch, using the small or large unit
                        // cost as the base according to unit type.
                        inPrice = BizCommon.GetInPriceOfBranch("A", itemInfo.item_id, itemPrice.in_prc);
                    }
                    else if (itemInfo.unit_type == "B")
                    {
                        inPrice = BizCommon.GetInPriceOfBranch("B", itemInfo.item_id, itemPrice.big_inprc);
                    }

                    string lessinPrc = BizSystem.GetValue("lessinPrice", false);
                    // Selling below cost depends on lessinPrice: empty or "0" blocks it, "1"
                    // allows it silently, "2" asks the user, and any other value allows it.
                    if (price < inPrice)//进价
                    {
                        if (String.IsNullOrEmpty(lessinPrc) || lessinPrc == "0")//实体
                        {
                            MessageBoxEx.Show("不能低于进价", "", false);
                            return;
                        }
                        else if (lessinPrc == "1")//服装不需要校验
                        {

                        }
                        else if (lessinPrc == "2")//提示用户
                        {
                            DialogResult dlgRes = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                            if (dlgRes == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                    decimal minPrc = 0;
                    // The minimum price scales with the unit. For example, lowsale_prc 1.5 with
                    // unit_factor 10 gives 15 for a "B" row, and a minimum of 0 disables the
                    // check.
                    if (itemInfo.unit_type == "A") minPrc = itemInfo.lowsale_prc;
                    else if (itemInfo.unit_type == "B") minPrc = itemInfo.lowsale_prc * itemInfo.unit_factor;
                    if (price < minPrc && minPrc > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价", "", false);
                        return;
                    }

                    // When returning by receipt with isNoPayRet set, the new price may not exceed
                    // the item's sale price in absolute value.
                    if (sellWay == SellWay.ReturnGoods && isNoPayRet)
                    {
                        if (Math.Abs(price) > Math.Abs(itemInfo.sale_prc))
                        {
                            MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！", "", false);
                            return;
                        }
                    }

                }
                #region 处理小数
                string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);//单价四舍五入 1-单价 2-金额
                string moneyround = BizSystem.GetValue("moneyround", false);//获取数据库单价保留的小数点
                // round_amt is cleared first so an earlier rounding difference does not survive
                // when the new value needs no rounding.
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = 0m;
                // IsMoneyRudPriceAmt "1" rounds the unit price through BizPrice.GetPosdecimal and
                // keeps the difference in round_amt. For example, 9.996 rounded to 10.00 stores
                // -0.004.
                if (IsMoneyRudPriceAmt == "1")//单价四舍五入 1-单价 2-金额
                {
                    decimal amt = BizPrice.GetPosdecimal(price);
                    if (amt != price)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = price - amt;
                    }
                    price = amt;
                }
                #endregion
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value = BizCommon.FormatPrice(price);
                //手工改价更改原价
                if (itemInfo.item_flag == "03" && isChgPrc)
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value = BizCommon.FormatPrice(price);
                }

                #region //数量*单价
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
                // The amount is quantity times the already formatted price read back from the
                // cell, so any rounding from the cell's formatting is included.
                decimal amt1 = MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["item_qty"].Value)
                       * MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_price"].Value);
                // With setting "2" the line amount is rounded instead, and round_amt holds the
                // amount minus its rounded value.
                if (IsMoneyRudPriceAmt == "2")//单价四舍五入 1-单价 2-金额
                {
                    decimal amt = BizPrice.GetPosdecimal(amt1);
                    if (amt != amt1)
                    {
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["round_amt"].Value = amt1 - amt;
                    }
                    amt1 = amt;
                }
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["sale_amt"].Value = BizCommon.FormatPrice(amt1);
                #endregion

                // The discount column shows new price over original price as a percentage; for
                // example 8 over 10 shows 80%. It is skipped when org_price is 0, which avoids
                // dividing by zero.
                if (SysPara.Trade == PosTrade.Retailers || SysPara.Trade == PosTrade.Restaurant || SysPara.Trade == PosTrade.clothing)
                {

                    decimal Amt = MILELOR.Utility.Utils.ToDecimal(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["org_price"].Value);
                    if (Amt != 0)
                        dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount"].Value = MILELOR.Cloud.POS.BLL.BizCommon.TrimZero(MILELOR.Cloud.POS.BLL.BizCommon.FormatPrice((price / Amt) * 100)) + "%";
                }
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Selected = true;
                // Tagging the row as spec type "30" marks it as price-changed. GetSaleDetail later
                // reads this value when deciding whether the row earns points.
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecType"].Value = "30"; //改价
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["EditPrice"].Value = BizCommon.FormatPrice(price); //如果是改价，记录改的价格
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["SpecialType"].Value = "30"; //改价格 “*”要用到计算金额
                dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["discount_info"].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetSpectype("30");
                // The id of the operator who authorised the change goes into the row's power_id
                // and is then cleared, so it is not reused for the next edit.
                if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
                {
                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["power_id"].Value = AuthOper.AuthOperId;
                    AuthOper.AuthOperId = string.Empty;
                }
                this.dgvSaleDetail.Update();
                //操作日志
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                {
                    oper_type = Utils.ToStringEx((int)LogType.YongHuXiuGaiJiaGe),

                    item_id = itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "价格改为：" + price,
                });

                // The price change is logged above and also sent to the DJVideo device as a
                // message.
                Device.DJVideo.SendVideoMsg(LogType.YongHuXiuGaiJiaGe, string.Format("将商品,货号({0})价格改为:{1}", itemInfo.item_subno, price));
                // Totals are recomputed after the row change so the payable amount matches the new
                // line amount.
                StatisTotal(false);
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown; cells changed before it stay as they
                // are.
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }

        /// <summary>
        /// 数量编辑(打开)
        /// </summary>
        private void QtyFrmAddSub()
        {
            // Like ChgFrmPrice, the quantity dialog opens only when the current row holds an item.
            MILELOR.Cloud.POS.Model.bi_item useInfo = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;
            if (useInfo == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }
            using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.ChgQty))
            {
                isListen = false;

                Point formLocation = new Point(this.Width / 2 - frmItemEdit.Width / 2, this.Height / 2 - frmItemEdit.Height / 2);
                frmItemEdit.Location = formLocation;
                frmItemEdit.TopMost = true;
                frmItemEdit.StartPosition = FormStartPosition.Manual;
                if (frmItemEdit.ShowDialog() == DialogResult.Yes)
                {
                    decimal Qty = MILELOR.Utility.Utils.ToDecimal(frmItemEdit.Result);
                    // Only positive quantities up to 100,000 are passed on to QtyAddSub. Zero or
                    // negative input shows an error, and larger input also clears the barcode box.
                    if (Qty > 0)
                    {
                        if (Qty > 100000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售数量大于10万", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, false);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        QtyAddSub(Qty);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "数量不正确", "", false);
                    }
                }
            }
        }
        #endregion
    }
}
