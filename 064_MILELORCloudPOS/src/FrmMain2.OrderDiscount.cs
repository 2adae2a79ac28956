/*
 * Applies order-wide discounts and QYJ prices to the rows of the sale grid dgvSaleDetail, and runs
 * the endless loops that watch the business and member networks. The discount methods walk the
 * grid rows and skip rows that a setting or flag excludes. They rewrite prices through
 * BizPrice.ChangePrice, spread a fixed discount amount across rows with rounding corrections, then
 * call StatisTotal and return the grid details and new total to the payment form. TestNet and
 * TestVipNet poll once a second, updating SysPara flags, the network labels and a login and upload
 * state kept in oldNet. Total changes also feed a customer display through a task guarded by the
 * obShowAd lock, and a key hook toggles the window size.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region
        /// <summary>
        /// 打折
        /// </summary>
        /// <param name="disType"></param>
        /// <param name="disrebate"></param>
        /// <param name="_ItemControl"></param>
        /// <returns></returns>
        private FrmPayNew.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate, List<Model.Item.OrderItemControl> _ItemControl, bool bakDis = false)
        {
            // When bakDis is set, the rebate and type are copied into the form's Alldisrebate and
            // AlldisType fields before any row is touched.
            if (bakDis)
            {
                Alldisrebate = disrebate;
                AlldisType = disType;
            }
            bi_item item = null;
            // IsMoreDiscount governs stacking. With "1", rows already sold below their original
            // price are skipped. With "2" in a retail sale, None and the rate types other than
            // Price recompute from org_price instead of the current sale_price.
            string isMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);

            // First pass: each row that passes every filter below is repriced according to
            // disType. YHAmt rows get no price change here; their amount is split over the rows
            // after this loop.
            foreach (DataGridViewRow r in dgvSaleDetail.Rows)
            {
                item = (bi_item)r.Cells["bi_item"].Value;
                // Rows whose bi_item cell holds no item object are skipped, as in the later
                // passes.
                if (item == null) continue;
                decimal org_price = Utils.ToDecimal(r.Cells["org_price"].Value);
                decimal sale_price = Utils.ToDecimal(r.Cells["sale_price"].Value);
                //加这个判断是 已经执行过折扣操作的  活动一定有打折码
                if (Utils.ToStringEx(r.Cells["zk_barcode"].Value, true) != "")
                {
                    continue;
                }
                // The stacking check applies only to real discounts; CancelDis and None pass it so
                // that they can restore prices on rows that are already reduced.
                if (disType != DisType.CancelDis && disType != DisType.None)
                {
                    if (sale_price < org_price)
                    {
                        if (isMoreDiscount == "1")
                        {
                            continue;//不以折连折
                        }
                    }
                }
                if (item.itemcs_flag == "1")//不查折
                {
                    continue;
                }
                // The memo cell is read first, and item_demo is the fallback when memo is blank or
                // whitespace.
                string str_demo = Utils.ToStringEx(r.Cells["memo"].Value, false);
                if (string.IsNullOrEmpty(str_demo) || str_demo.Trim() == "")
                {
                    str_demo = Utils.ToStringEx(r.Cells["item_demo"].Value, false);
                }
                // Rows already tagged with the 整单打折(优惠金额) marker bypass the zero-amount check. So
                // a row that an earlier exact YHAmt split set to sale_amt 0 can still be cancelled
                // or discounted again.
                if (!str_demo.Contains("整单打折(优惠金额)"))
                {
                    //如果是订钱 折扣没作用
                    if (Utils.ToDecimal(r.Cells["sale_amt"].Value) == 0 && Utils.ToStringEx(r.Cells["SpecType"].Value, false) != "31")
                    {
                        continue;//除了第一次打折无限制，续打折，要么在打折的范围打，要么就在
                    }
                }
                // Only rows with zk_flag "1" are repriced. Other rows that reach here fall through
                // to the percentage display only.
                if (item.zk_flag == "1")
                {
                    if (disType == DisType.CancelDis)
                    {
                        // Cancel asks BizPrice for the row's normal price, with the last argument
                        // false, and applies it. It then drops every comma-separated memo segment
                        // that starts with 整单打折 or 本条优惠 and keeps the others in order. For
                        // example, "A,整单打折(优惠金额):10,本条优惠:3.34" becomes "A".
                        SalePriceRet saleRet = new SalePriceRet();
                        saleRet = BizPrice.GetSalePrice(item,
                                               sheetNo,
                                               item.unit_type,
                                               vipType,
                                               isIntegral,
                                               0,
                                               vipInfo,
                                               0,
                                               false//是否需要返回价格，只返回打折码，已解决散称打折码覆盖导致价格不正确
                                               );

                        decimal newPrices = Utils.ToDecimal(saleRet.Price);
                        BizPrice.ChangePrice(dgvSaleDetail, r.Index, newPrices, null);
                        string memo = Utils.ToStringEx(r.Cells["memo"].Value, false);
                        memo = string.IsNullOrEmpty(memo) ? "" : memo.Trim();
                        if (memo != "" && memo.Contains("整单打折"))
                        {
                            List<string> mylist = new List<string>();
                            List<string> stylist = memo.Split(',').ToList();
                            foreach (string s in stylist)
                            {
                                if (!s.StartsWith("整单打折") && !s.StartsWith("本条优惠"))
                                {
                                    mylist.Add(s);
                                }
                            }
                            memo = string.Join(",", mylist);
                        }
                        r.Cells["memo"].Value = memo;
                        r.Cells["memo"].Value = memo;
                        r.Cells["item_demo"].Value = memo;
                        // Clearing SpecType "31" undoes the mark that the rate branch below sets,
                        // so the zero-amount filter treats the row as an ordinary row again.
                        if (Utils.ToStringEx(r.Cells["SpecType"].Value, false) == "31")
                            r.Cells["SpecType"].Value = "";//调次 整单打折， 不算销售额
                    }
                    else if (disType == DisType.None)
                    {
                        // None reapplies a price without any rebate. Under setting "2" in a retail
                        // sale it resets to org_price; otherwise the current sale_price is written
                        // back through ChangePrice.
                        if (isMoreDiscount == "2" && sellWay == SellWay.Retail_Sale)
                        {
                            //如果连续折扣VIP优先 原始价格重新计算
                            BizPrice.ChangePrice(dgvSaleDetail, r.Index, Utils.ToDecimal(r.Cells["org_price"].Value), null);
                        }
                        else
                        {
                            BizPrice.ChangePrice(dgvSaleDetail, r.Index, Utils.ToDecimal(r.Cells["sale_price"].Value), null);//按照原折扣方式计算  原始价格
                        }
                    }
                    else if (disType == DisType.Price)
                    {
                        // Price multiplies the current sale_price by disrebate, so 10.00 at 0.5
                        // becomes 5.00. Unlike the other rate types it sets no SpecType, and the
                        // row totals are later trued up to FrmPayNew.disAmtNew.
                        BizPrice.ChangePrice(dgvSaleDetail, r.Index, Utils.ToDecimal(r.Cells["sale_price"].Value) * disrebate, null);
                    }
                    else if (disType != DisType.YHAmt)
                    {
                        //如果已经整单打折优先VIP
                        if (isMoreDiscount == "2" && sellWay == SellWay.Retail_Sale)
                        {
                            // Other rate types start from org_price under setting "2" in a retail
                            // sale, otherwise from sale_price, and multiply by disrebate.
                            BizPrice.ChangePrice(dgvSaleDetail, r.Index, Utils.ToDecimal(r.Cells["org_price"].Value) * disrebate, null);
                        }
                        else
                        {
                            BizPrice.ChangePrice(dgvSaleDetail, r.Index, Utils.ToDecimal(r.Cells["sale_price"].Value) * disrebate, null);
                        }
                        // SpecType "31" is what lets a zero-amount row pass the order-money filter
                        // on the next discount, and what the cancel branch clears.
                        r.Cells["SpecType"].Value = "31";//调次 整单打折， 不算销售额
                    }
                }

                // Restaurant and chain trades re-read both prices after repricing and show
                // sale_price as a percentage of org_price. For example, 8.00 against 10.00 gives
                // 80 before FormatPrice and TrimZero shape it.
                if (SysPara.Trade == PosTrade.Restaurant || SysPara.Trade == PosTrade.Chain)
                {
                    org_price = Utils.ToDecimal(r.Cells["org_price"].Value);
                    sale_price = Utils.ToDecimal(r.Cells["sale_price"].Value);
                    // Shows the price as a percent of the original; a zero original price leaves
                    // the cell as it is.
                    if (org_price != 0)
                        r.Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_price / org_price * 100)) + "%";
                }
            }
            /*
         * 每条打折 导致整单打折差额N
        //对应方法，将N均摊到每条打折明细        
        */
            decimal totalDisPrice = disType == DisType.Price ? FrmPayNew.disAmtNew : 0;//如果是按照金额打折计算 
            // YHAmt splits the fixed amount FrmPayNew.disAmtNew across the zk_flag "1" rows that
            // pass the item, itemcs_flag and zero-amount filters. This pass does not check
            // zk_barcode, the stacking setting or the memo tag.
            if (disType == DisType.YHAmt)
            {
                totalDisPrice = FrmPayNew.disAmtNew;
                // totalDisRePrice collects the chosen rows' sale_amt. _Old_Rebate_Price keeps the
                // full discount for memo text, because totalDisPrice is reduced below until it
                // holds only the rounding remainder.
                decimal totalDisRePrice = 0;
                decimal _Old_Rebate_Price = totalDisPrice;
                List<int> lstRow = new List<int>();//记录打折的行
                foreach (DataGridViewRow r in dgvSaleDetail.Rows)
                {
                    item = (bi_item)r.Cells["bi_item"].Value;
                    if (item == null) continue;
                    if (item.itemcs_flag == "1")//不查折
                    {
                        continue;
                    }
                    //如果是订钱 折扣没作用
                    if (Utils.ToDecimal(r.Cells["sale_amt"].Value) == 0 && Utils.ToStringEx(r.Cells["SpecType"].Value, false) != "31")
                    {
                        continue;//除了第一次打折无限制，续打折，要么在打折的范围打，要么就在
                    }
                    if (item.zk_flag == "1")
                    {
                        totalDisRePrice = totalDisRePrice + Utils.ToDecimal(r.Cells["sale_amt"].Value);
                        lstRow.Add(r.Index);
                    }
                }
                // When the chosen rows sum to zero, no row is changed, which also keeps the ratio
                // below from dividing by zero.
                if (totalDisRePrice != 0)
                {
                    // When the discount equals the sum exactly, each chosen row is tagged with the
                    // whole discount and its former amount, then set to zero.
                    if (totalDisPrice == totalDisRePrice)
                    {
                        foreach (int index in lstRow)
                        {
                            string memo = Utils.ToStringEx(dgvSaleDetail.Rows[index].Cells["memo"].Value, false);
                            if (string.IsNullOrEmpty(memo) || memo.Trim() == "")
                            {
                                memo = Utils.ToStringEx(dgvSaleDetail.Rows[index].Cells["item_demo"].Value, false);
                            }

                            if (string.IsNullOrEmpty(memo) || memo.Trim() == "")
                            {
                                memo = string.Format("整单打折(优惠金额):{0},本条优惠:{1}", totalDisPrice, Utils.ToStringAmtEx(dgvSaleDetail.Rows[index].Cells["sale_amt"].Value, 2));
                            }
                            else
                            {
                                memo += string.Format(",整单打折(优惠金额):{0},本条优惠:{1}", totalDisPrice, Utils.ToStringAmtEx(dgvSaleDetail.Rows[index].Cells["sale_amt"].Value, 2));
                            }
                            dgvSaleDetail.Rows[index].Cells["memo"].Value = memo;
                            dgvSaleDetail.Rows[index].Cells["item_demo"].Value = memo;
                            // sale_amt is zeroed only after the memo, because the memo text
                            // records the old amount as this row's share.
                            dgvSaleDetail.Rows[index].Cells["sale_amt"].Value = 0.00M;
                        }
                    }
                    else
                    {
                        //相当于  66/120 
                        decimal price = totalDisPrice / totalDisRePrice;
                        // Each row's share is its sale_amt times discount/sum, taken to two
                        // decimals, and totalDisPrice is left with the rounding remainder.
                        // Example: 10.00 over rows of 10, 10 and 10 gives ratio 0.333…, shares of
                        // 3.33 each, and a remainder of 0.01.
                        decimal temp = 0;
                        // Maps each chosen row index to its share. The grid cells keep the
                        // untouched amounts until the passes below subtract the shares.
                        Dictionary<int, decimal> lstSaleAmt = new Dictionary<int, decimal>();//记录尾差实际应折率金额
                        foreach (int index in lstRow)
                        {
                            decimal disSaleAmt = Utils.ToDecimal(dgvSaleDetail.Rows[index].Cells["sale_amt"].Value) * price;
                            disSaleAmt = Utils.ToDecimal(Utils.ToStringAmtEx(disSaleAmt, 2));//保留小数点第二恶位
                            lstSaleAmt.Add(index, disSaleAmt);
                            totalDisPrice = totalDisPrice - disSaleAmt;
                        }
                        //更新最原始的总折扣金额
                        if (totalDisPrice < 0)
                        {
                            // A negative remainder means the shares overshoot the discount. It is
                            // taken from the first share that can absorb it, and earlier shares
                            // that cannot are zeroed while the deficit carries on; for example,
                            // share 0.67 with remainder -0.01 becomes 0.66. ToList copies the
                            // pairs so the dictionary can be written inside the loop.
                            foreach (KeyValuePair<int, decimal> values in lstSaleAmt.ToList())
                            {
                                if ((values.Value + totalDisPrice) >= 0)
                                {
                                    lstSaleAmt[values.Key] = (values.Value + totalDisPrice);
                                    totalDisPrice = 0;
                                    break;
                                }
                                else
                                {
                                    //values 是负数
                                    if ((values.Value + totalDisPrice) < 0)
                                    {
                                        totalDisPrice = totalDisPrice + values.Value;
                                        lstSaleAmt[values.Key] = 0;
                                    }
                                }
                            }
                        }
                        //尾差记录已经到每条记录的lstSaleAmt 中
                        if (totalDisPrice > 0)
                        {
                            // A positive remainder is pushed onto rows in order. Each row can take
                            // at most its leftover, sale_amt minus share, and a row that takes
                            // extra records share plus extra in its memo. Example: remainder 0.01
                            // on a first row of 10.00 with share 3.33 leaves that row at 6.66 with
                            // memo amount 3.34. The next rows, reached with nPrice at zero, each
                            // drop to 6.67, so the three rows total 20.00.
                            decimal nPrice = totalDisPrice;
                            foreach (KeyValuePair<int, decimal> values in lstSaleAmt)
                            {
                                decimal valSysPrice = values.Value;//绝对该明细的实际应折率金额
                                decimal old_index_rowBack = Utils.ToDecimal(dgvSaleDetail.Rows[values.Key].Cells["sale_amt"].Value);//根明细原始应收金额

                                if (nPrice > 0)
                                {
                                    if (((old_index_rowBack - valSysPrice) > nPrice))
                                    {
                                        GetMemo(values.Key, _Old_Rebate_Price, valSysPrice + nPrice);
                                        dgvSaleDetail.Rows[values.Key].Cells["sale_amt"].Value = (old_index_rowBack - valSysPrice - nPrice);//部分打到当前- 应收 
                                        nPrice = 0;//归集给从最后一条记录
                                    }
                                    else if (((old_index_rowBack - valSysPrice) <= nPrice))
                                    {
                                        // A row whose leftover is not more than the remaining
                                        // extra gives all of it and ends at zero, and the rest
                                        // passes on. A row whose share exceeds its own amount is
                                        // left untouched while extra remains.
                                        if ((old_index_rowBack - valSysPrice) >= 0)
                                        {
                                            //全部打到当前- 应收
                                            decimal disPrice = old_index_rowBack - valSysPrice;
                                            GetMemo(values.Key, _Old_Rebate_Price, valSysPrice + disPrice);
                                            dgvSaleDetail.Rows[values.Key].Cells["sale_amt"].Value = (old_index_rowBack - valSysPrice - disPrice);
                                            nPrice = nPrice - disPrice;//继续传给下一个明细
                                        }
                                    }
                                }
                                else
                                {
                                    // Once nPrice is used up, each later row just loses its own
                                    // share and records it.
                                    if (nPrice == 0)
                                    {
                                        GetMemo(values.Key, _Old_Rebate_Price, valSysPrice);
                                        dgvSaleDetail.Rows[values.Key].Cells["sale_amt"].Value = (old_index_rowBack - valSysPrice);
                                    }
                                }
                            }
                        }
                        else if (totalDisPrice == 0)
                        {
                            // With no remainder, each row loses exactly its share and gets the tag
                            // with the full discount and that share.
                            foreach (KeyValuePair<int, decimal> values in lstSaleAmt)
                            {
                                decimal valSysPrice = values.Value;//绝对该明细的实际应折率金额
                                decimal old_index_rowBack = Utils.ToDecimal(dgvSaleDetail.Rows[values.Key].Cells["sale_amt"].Value);//根明细原始应收金额
                                GetMemo(values.Key, _Old_Rebate_Price, valSysPrice);
                                dgvSaleDetail.Rows[values.Key].Cells["sale_amt"].Value = (old_index_rowBack - valSysPrice);
                            }
                        }
                    }
                }
            }
            // Price: the item rows are trued up so their sale_amt values add to
            // FrmPayNew.disAmtNew, and the whole rounding gap goes onto the last item row.
            if (disType == DisType.Price)
            {
                decimal total_money = 0;//记录当前金额
                // dgvTableRow counts item rows, so the next pass can recognise the last one by
                // counting down to zero.
                int dgvTableRow = 0;
                DataGridViewRow lastRow;
                foreach (DataGridViewRow r in dgvSaleDetail.Rows)
                {
                    item = (bi_item)r.Cells["bi_item"].Value;
                    if (item == null) continue;
                    dgvTableRow++;
                }
                lastRow = null;

                //解决 整单打5折   两个商品以上因四舍五入导致的金额问题
                if (totalDisPrice != 0 && disType == DisType.Price && disrebate != 1)
                {
                    // Sums sale_amt of every item row at two decimals, not only the discounted
                    // rows. A zero target or a rebate of exactly 1 skips the correction. Example:
                    // two rows of 3.33 against a target of 6.67 leave the last row at 3.34.
                    foreach (DataGridViewRow r in dgvSaleDetail.Rows)
                    {
                        item = (bi_item)r.Cells["bi_item"].Value;
                        if (item == null) continue;
                        total_money += Utils.ToDecimal(Utils.ToStringAmtEx(r.Cells["sale_amt"].Value, 2));
                        dgvTableRow--;
                        if (dgvTableRow == 0) lastRow = r;//记录最后一条记录

                    }
                    // Adding or subtracting the absolute gap comes to adding target minus total to
                    // the last row's sale_amt.
                    if (dgvTableRow == 0 && lastRow != null)
                    {
                        if (total_money < totalDisPrice)
                            lastRow.Cells["sale_amt"].Value = Utils.ToDecimal(lastRow.Cells["sale_amt"].Value) + Math.Abs(total_money - totalDisPrice);
                        else
                            lastRow.Cells["sale_amt"].Value = Utils.ToDecimal(lastRow.Cells["sale_amt"].Value) - Math.Abs(total_money - totalDisPrice);
                    }
                }
            }

            // StatisTotal runs only after all row changes, and the result then reads the grid
            // details and uTotalAmt.sale_amt as disPay.
            StatisTotal(true, false, true);
            return new FrmPayNew.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = Utils.ToDecimal(uTotalAmt.sale_amt),
                disType = disType
            };
        }
        /// <summary>
        /// Appends the amount-discount tag, holding the order discount zkyh and this row's share
        /// itemyh, to the row memo. It falls back to item_demo and starts a new memo when both are
        /// blank, then writes the text to both cells. Errors are logged, not thrown.
        /// </summary>
        private void GetMemo(int index, decimal zkyh, decimal itemyh)
        {
            try
            {
                string memo = Utils.ToStringEx(dgvSaleDetail.Rows[index].Cells["memo"].Value, false);
                if (string.IsNullOrEmpty(memo) || memo.Trim() == "")
                {
                    memo = Utils.ToStringEx(dgvSaleDetail.Rows[index].Cells["item_demo"].Value, false);
                }

                if (string.IsNullOrEmpty(memo) || memo.Trim() == "")
                {
                    memo = string.Format("整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                }
                else
                {
                    memo += string.Format(",整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                }
                dgvSaleDetail.Rows[index].Cells["memo"].Value = memo;
                dgvSaleDetail.Rows[index].Cells["item_demo"].Value = memo;
            }
            catch (Exception e) { Log.WriteLog(GetType(), e); }
        }
        /// <summary>
        /// 设置群友价
        /// </summary>
        /// <param name="QyjVipType"></param>
        /// <param name="QyjName"></param>
        /// <param name="_ItemControl"></param>
        /// <returns></returns>
        private FrmPayNew.DiscountItemInfo frmPay_SetQWJ(string QyjVipType, string QyjName, List<Model.Item.OrderItemControl> _ItemControl)
        {
            // Reprices eligible rows to the price BizPrice.GetQYJ returns for QyjVipType. It
            // applies the same zk_barcode, stacking and zero-amount filters as the discount pass,
            // but no zk_flag or itemcs_flag check.
            try
            {
                bi_item item = null;
                string isMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
                foreach (DataGridViewRow r in dgvSaleDetail.Rows)
                {
                    item = (bi_item)r.Cells["bi_item"].Value;
                    if (item == null) continue;
                    if (Utils.ToStringEx(r.Cells["zk_barcode"].Value, true) != "")
                    {
                        continue;
                    }
                    decimal org_price = Utils.ToDecimal(r.Cells["org_price"].Value);
                    decimal sale_price = Utils.ToDecimal(r.Cells["sale_price"].Value);
                    if (sale_price < org_price)
                    {
                        if (isMoreDiscount == "1")
                        {
                            continue;//不以折连折
                        }
                    }
                    //如果是订钱 折扣没作用
                    if (Utils.ToDecimal(r.Cells["sale_amt"].Value) == 0 && Utils.ToStringEx(r.Cells["SpecType"].Value, false) != "31")
                    {
                        continue;//除了第一次打折无限制，续打折，要么在打折的范围打，要么就在
                    }
                    SalePriceRet saleRet = new SalePriceRet();
                    saleRet = BizPrice.GetQYJ(item,
                                           sheetNo,
                                           item.unit_type,
                                           QyjVipType,
                                           0
                                           );
                    decimal newPrices = Utils.ToDecimal(saleRet.Price);
                    // The lookup price is used only when it succeeds and is strictly lower than
                    // the current sale_price, so it only ever lowers a price. Such rows get
                    // SpecType "11" and a pos_log entry with operation type 72.
                    if (saleRet.bResult)
                    {
                        //一定要 大于
                        if (sale_price > newPrices)
                        {
                            BizPrice.ChangePrice(dgvSaleDetail, r.Index, newPrices, null);
                            r.Cells["SpecType"].Value = "11";
                            BizLog.AddLog(
                                new pos_log
                                {
                                    item_id = item.item_id,
                                    sheet_no = sheetNo,
                                    oper_txt = string.Format("{0}[群友价]{1}[会员类别]{2}", QyjName, newPrices, QyjVipType),
                                    oper_type = Utils.ToStringEx(72, false)
                                });
                        }
                    }
                    if (SysPara.Trade == PosTrade.Restaurant || SysPara.Trade == PosTrade.Chain)
                    {
                        org_price = Utils.ToDecimal(r.Cells["org_price"].Value);
                        sale_price = Utils.ToDecimal(r.Cells["sale_price"].Value);
                        if (org_price != 0)
                            r.Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_price / org_price * 100)) + "%";
                    }
                }
                StatisTotal(true, false, true);
            }
            catch (Exception e)
            {
                // An exception ends the pass and skips StatisTotal, and only its message is
                // logged. The details and total are still returned, with disType left at its
                // default.
                Log.WriteLog(typeof(FrmMain), e.Message);
            }
            return new FrmPayNew.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = Utils.ToDecimal(uTotalAmt.sale_amt),

            };
        }
        #endregion

        #region 功能方法
        /// <summary>
        /// 按Label名字设置文本
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="msg"></param>
        private void SetLabelTxt(Label lbl, string msg)
        {
            // Called from the network threads. Off the UI thread it re-calls itself through
            // Invoke, which waits until the label has been set on the UI thread.
            if (lbl.InvokeRequired)
            {
                lbl.Invoke(new ThreadStart(() =>
                {
                    SetLabelTxt(lbl, msg);
                }));
            }
            else
            {
                lbl.Text = msg;
            }
        }
        /// <summary>
        /// 测试业务网络
        /// </summary>
        /// <returns></returns>
        private bool TestBussNet()
        {

            // The main service is tested first. Only when it fails are the Service2 to Service4
            // settings decrypted from the config file and tried through BizCommon.TestNetMain.
            bool ret = PosProxy.TestNetMain();
            if (!ret)
            {
                string service2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
                string service3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
                string service4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
                ret = BizCommon.TestNetMain(service2, service3, service4);
            }
            return ret;
        }
        /// <summary>
        /// 判断业务服务是否连通线程
        /// </summary>
        private void TestNet()
        {
            // Loops forever with a one-second sleep, so it has to run off the UI thread, and
            // labels are set through SetLabelTxt. modelQ is reused for every login attempt.
            BizSysOper bllSys = new BizSysOper();
            UserInfo modelQ = new UserInfo();
            //25 是否Ping网络  1 ping 2 ping+webservice
            string IsPingNet = BizSystem.GetValue(SysIds.IsPingNet, false);
            // IsPingNet is read once before the loop, so a changed setting takes effect only when
            // the loop is started again.
            int IntervalcCnt = 0;
            while (true)
            {
                try
                {
                    bool b = false;
                    // With setting "1", it only pings svrAddr and runs the full service test once
                    // the counter passes 100, which is about every 101 passes. Any other value
                    // runs the full test on every pass.
                    if (IsPingNet == "1")
                    {
                        if (IntervalcCnt > 100)
                        {
                            //100秒进来1次
                            b = TestBussNet();
                        }
                        else
                        {
                            b = BizCommon.NetPing(SysPara.svrAddr);
                        }
                    }
                    else
                    {
                        b = TestBussNet();
                    }

                    if (b)
                    {
                        //连接仓库服务测试联网   
                        if (!SysPara.LostNet)
                        {
                            // Nothing happens on a good check while SysPara.LostNet is set.
                            // Without a session key a login is tried, but not again while oldNet
                            // is ReckonLice, the state a failed login leaves; a new attempt comes
                            // only after the network drops and returns.
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                //登录过来就是1   
                                if (oldNet != NetState.ReckonLice)
                                {
                                    modelQ.iSoftid = SysPara.softid;
                                    modelQ.sIsfast = "0";
                                    modelQ.sUserId = SysPara.operId;
                                    modelQ.sUserPwd = SysPara.Pwd;
                                    SetLabelTxt(lblNet, "正在登录...");
                                    LoginUserResult retq = bllSys.LoginSvr(modelQ);
                                    if (retq.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = retq.sKey;
                                        SetLabelTxt(lblNet, "联网");
                                        // After a login, an upload starts only when the previous
                                        // state was DisReckonLice, that is, when the network had
                                        // dropped.
                                        if (oldNet == NetState.DisReckonLice) UpdateData();
                                        oldNet = NetState.Normal;
                                    }
                                    else
                                    {
                                        SetLabelTxt(lblNet, "联网,未登录");
                                        SysPara.Net = false;
                                        // ShowHideBntConNet flips the connect button rather than
                                        // setting it. The loss branch flips it again only from
                                        // ReckonLice, which pairs with this call.
                                        ShowHideBntConNet();
                                        oldNet = NetState.ReckonLice;
                                    }
                                }
                            }
                            else
                            {
                                SysPara.Net = true;
                                SetLabelTxt(lblNet, "联网");
                                // With a key already held, any return from a state other than
                                // Normal starts an upload.
                                if (oldNet != NetState.Normal) UpdateData();
                                oldNet = NetState.Normal;
                            }
                        }
                    }
                    else
                    {
                        // Network loss clears SysPara.Net and moves to DisReckonLice. So the next
                        // good check either logs in again, when there is no key, or starts an
                        // upload.
                        SysPara.Net = false;
                        SetLabelTxt(lblNet, "断网");
                        if (oldNet == NetState.ReckonLice) ShowHideBntConNet();
                        oldNet = NetState.DisReckonLice;
                    }
                    // This label is set through Invoke, like the network label above.
                    SetLabelTxt(lblUpdata, Utils.ToStringEx(bizSale.GetNotUpload(), false));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain2), ex);
                }
                System.Threading.Thread.Sleep(1000);//睡1秒钟
                // The counter is reset after the pass that exceeded 100 and then incremented, so
                // its values cycle from 1 to 101.
                if (IntervalcCnt > 100)
                {
                    IntervalcCnt = 0;
                }
                IntervalcCnt++;
            }
        }
        /// <summary>
        /// 会员数据网络 
        /// </summary>
        private void TestVipNet()
        {
            //25 是否Ping网络  1 ping 2 ping+webservice
            string IsPingNet = BizSystem.GetValue(SysIds.IsPingNet, false);
            // Same loop as TestNet for the member service. It pings vipAddr and runs
            // PosProxy.TestVipNetMain once the counter passes 50, or on every pass for other
            // settings, and it only sets SysPara.VipNet, touching no UI.
            int IntervalcCnt = 0;
            while (true)
            {
                try
                {
                    bool b = false;
                    if (IsPingNet == "1")
                    {
                        if (IntervalcCnt > 50)
                        {
                            //50秒进来1次
                            b = PosProxy.TestVipNetMain();
                        }
                        else
                        {
                            b = BizCommon.NetPing(SysPara.vipAddr);
                        }
                    }
                    else
                    {
                        b = PosProxy.TestVipNetMain();
                    }
                    if (b)
                    {
                        SysPara.VipNet = true;
                    }
                    else
                    {
                        SysPara.VipNet = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain2), ex);
                }
                System.Threading.Thread.Sleep(1000);//睡1秒钟
                if (IntervalcCnt > 50)
                {
                    IntervalcCnt = 0;
                }


                IntervalcCnt++;
            }
        }

        /// <summary>
        /// 显示netlabel文本
        /// </summary>
        /// <param name="msg"></param>
        private void ShowlblNetTxt(string msg)
        {
            // Unlike SetLabelTxt, it always goes through the form's Invoke, which also works when
            // already on the UI thread.
            this.Invoke(new ThreadStart(() =>
            {
                lblNet.Text = msg;
            }));
        }

        /// <summary>
        /// 显示隐藏连接网络按扭
        /// </summary>
        private void ShowHideBntConNet()
        {
            // Flips visibility instead of setting it, so the result depends on the button's state
            // at the time of the call.
            this.Invoke(new ThreadStart(() =>
            {
                if (!bntConNet.Visible)
                    bntConNet.Visible = true;
                else
                    bntConNet.Visible = false;
            }));
        }

        /// <summary>
        /// 更新上传数据
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // Each call starts a new background thread running BizUpdata.Instance.UpdatePage,
                // and only when the UpInfo enum has any names. A failure to start is logged.
                int nCountArr = Enum.GetNames(typeof(UpInfo)).Length;
                if (nCountArr > 0)
                {
                    Thread t = new Thread(new ThreadStart(BizUpdata.Instance.UpdatePage));
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        #endregion

        /// <summary>
        /// 合计文本改变时触发
        /// </summary>
        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Display work runs on a task so the text-change handler returns at once, and
                // ShowItemInfo makes overlapping runs take turns.
                Task t = new Task(() =>
                {
                    ShowItemInfo();
                });
                t.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        private void ShowItemInfo()
        {
            try
            {
                // obShowAd makes concurrent display tasks wait their turn, so updates from quick
                // total changes do not interleave. The finally block releases it even when the
                // display call throws.
                Monitor.Enter(obShowAd);
                List<DisplayItemInfo> itemLst = GetItemLst();

                ShowDisplay.ShowDisplayItem(itemLst, uTotalAmt.sale_amt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
            finally
            {
                Monitor.Exit(obShowAd);
            }
        }
        /// <summary>
        /// Builds one DisplayItemInfo per item row. When called from the task, it reads the grid on
        /// the grid's own thread through Invoke, which waits, so the list is complete before it is
        /// returned.
        /// </summary>
        private List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();

            bi_item item;
            if (dgvSaleDetail.InvokeRequired)
            {
                dgvSaleDetail.Invoke(new ThreadStart(() =>
                {
                    foreach (DataGridViewRow r in dgvSaleDetail.Rows)
                    {
                        item = (bi_item)r.Cells["bi_item"].Value;
                        if (item == null) continue;
                        itemLst.Add(GetDisplayItemInfo(r));
                    }
                }));
            }
            else
            {
                foreach (DataGridViewRow r in dgvSaleDetail.Rows)
                {
                    item = (bi_item)r.Cells["bi_item"].Value;
                    if (item == null) continue;
                    itemLst.Add(GetDisplayItemInfo(r));
                }
            }
            return itemLst;
        }
        /// <summary>
        /// 取得当前商品信息返回显示使用
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        private DisplayItemInfo GetDisplayItemInfo(DataGridViewRow ctrl)
        {
            DisplayItemInfo itemInfo = new DisplayItemInfo();
            itemInfo.sort = Utils.ToIntEx(ctrl.Cells["flow_id"].Value);
            itemInfo.itemName = Utils.ToStringEx(ctrl.Cells["item_name"].Value, false);
            itemInfo.itemPrc = Utils.ToDecimal(ctrl.Cells["sale_price"].Value).ToString("0.00");
            itemInfo.itemOrg = Utils.ToDecimal(ctrl.Cells["org_price"].Value).ToString("0.00");
            itemInfo.itemUnit = Utils.ToStringEx(ctrl.Cells["item_unit"].Value, false);
            //显示负数
            if (this.sellWay == SellWay.Retail_Return)
            {
                itemInfo.itemQty = "-" + Math.Abs(Utils.ToDecimal(ctrl.Cells["item_qty"].Value)).ToString("0.000");
                itemInfo.itemAmt = "-" + Math.Abs(Utils.ToDecimal(ctrl.Cells["sale_amt"].Value)).ToString("0.00");
            }
            else
            {
                itemInfo.itemQty = Utils.ToDecimal(ctrl.Cells["item_qty"].Value).ToString("0.000");
                itemInfo.itemAmt = Utils.ToDecimal(ctrl.Cells["sale_amt"].Value).ToString("0.00");
            }
            return itemInfo;
        }

        /// <summary>
        /// 实现功能键切换(窗口普通放大)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void actHook_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The match needs Control alone, so Ctrl+Shift+Home does not equal Keys.Control
                // and is ignored.
                if (Control.ModifierKeys == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                            // The window-size click handler is reused here with null sender and
                            // arguments.
                            picChangeWin_Click(null, null);
                            break;
                    }
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmMain), ex); }
        }
    }
}
