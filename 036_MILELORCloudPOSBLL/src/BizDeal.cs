/*
 * Business-layer operations for a terminal's sales deal: finding or opening the current deal, and
 * reading back its settled totals for receipt printing. Every database call goes through the
 * shared dal object, keyed by static SysPara values (softid, terminal Jh, BranchNo, operId), and
 * each summary method falls back to SysPara.DealNo when no deal number is passed. Payment rows get
 * display names from BizSysCode, class rows from BizItemCls and item rows from DalItemInfo, so one
 * summary call can run one extra lookup per returned row. The item and class summaries come in
 * pairs: the methods ending in 1 return PrintDetail objects, and the others return ready-made
 * fixed-width text lines with a separator and header. Most methods that catch exceptions log them
 * and return whatever they had built, while GetDealOffDetailSum and GetDealOffPaySum log and
 * rethrow.
 */
using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizDeal
    {
        /// <summary> 是否存在订单 </summary>
        public string Exists(string softid,
                     string jh_no,
                     string branch_no,
                    string operId = "")
        {
            // Passes straight through to dal with no try block, so database exceptions reach the
            // caller; GetDealNo and AddDealNow wrap it. Both read a non-blank result as the number
            // of the terminal's open deal and a blank one as no open deal.
            return dal.Exists(softid, jh_no, branch_no,operId);
        }

        /// <summary> 取销售单流水号 </summary>
        public string GetDealNo(string operId = "")
        {
            string ret = string.Empty;
            try
            {
                // Errors are logged and swallowed, so a failed lookup returns an empty string, the
                // same as having no open session. AddDealNow queries Exists itself, so a failed
                // lookup there does not create a new session.
                ret = Exists(
                    SysPara.softid.ToStringEx(),
                    SysPara.Jh,
                    SysPara.BranchNo, operId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }

            // Blank here means either no open deal or a logged failure, and the caller cannot tell
            // which.
            return ret;
        }

        /// <summary>
        /// 生成新销售单
        /// </summary>
        public string AddDealNow(DateTime? beingDate, decimal work_amt = 0m)
        {
            // Blank is the failure value: it stays blank if an exception occurs or if the insert
            // reports false.
            string ret = string.Empty;
            try
            {
                // Looks up with the current SysPara.operId, so an open deal for this terminal,
                // branch and operator is reused rather than created again.
                ret = Exists(SysPara.softid.ToStringEx(), SysPara.Jh, SysPara.BranchNo, SysPara.operId);
                // Returning early hands back the existing deal number and skips the insert, so
                // repeated calls during one open deal yield the same number.
                if (!string.IsNullOrWhiteSpace(ret)) return ret;

                // The new number joins the branch code, the terminal code and DateTimeEx's
                // short-date and time strings, in that order. It is both stored as deal_no and
                // returned.
                ret = SysPara.BranchNo + SysPara.Jh + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime;

                // The row starts with appr_flag "0", no end_date and the given work_amt. softid,
                // terminal, branch and operator come from SysPara, the same keys Exists was just
                // queried with.
                pos_deal model = new pos_deal()
                {
                    appr_flag = "0",
                    branch_no = SysPara.BranchNo,
                    deal_no = ret,
                    end_date = null,
                    jh_no = SysPara.Jh,
                    oper_id = SysPara.operId,
                    softid = SysPara.softid,
                    work_amt = work_amt
                };

                // A false result means the row was not written, so the generated number is
                // discarded rather than handed out.
                if (!dal.AddDeal(model))
                {
                    ret = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
                // Clearing ret matters here because it may already hold the generated number when
                // the insert throws.
                ret = string.Empty;
            }

            return ret;
        }


        /// <summary> 关闭订单金额 </summary>
        public bool OffDealNow(string dealNo, decimal vipFullAtm)
        {
            try
            { }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return false;
        }

        /// <summary> 获取已结算销售支付汇总 </summary>
        public List<pos_v_deal_sum> GetDealOffSum(string dealno = "")
        {
            System.Data.DataTable dt = null;
            pos_v_deal_sum item = null;
            // One BizSysCode is created per call and reused for every row's payment-name lookup.
            BizSysCode BSC = new BizSysCode();
            List<pos_v_deal_sum> ret = new List<pos_v_deal_sum>();
            try
            {
                // A blank or whitespace-only dealno means the current deal in SysPara.DealNo; the
                // same fallback opens every summary method below.
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                // This query takes softid as a string, while the item and class queries further
                // down take it as an int via ToIntEx.
                dt = dal.GetDealOffSum(SysPara.softid.ToStringEx(), dealno);
                // A null table or zero rows leaves the list empty rather than null, so callers can
                // iterate it without checks.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow tempItem in dt.Rows)
                    {
                        // A new object per row, so list entries never share state.
                        item = new pos_v_deal_sum();
                        // Column names differ from property names: payamt feeds paysum and orgamt
                        // feeds orgsum, while realsum maps by the same name.
                        item.paysum = tempItem["payamt"].ToDecimal();
                        item.pay_way = tempItem["pay_way"].ToStringEx();
                        item.realsum = tempItem["realsum"].ToDecimal();
                        item.orgsum = tempItem["orgamt"].ToDecimal();
                        item.sheet_type = tempItem["sheet_type"].ToStringEx();
                        // Looks up the row's pay_way under code type "2"; one lookup runs for each
                        // row.
                        sys_code sc = BSC.GetSysCodeValue(SysPara.softid, "2", item.pay_way);

                        // A missing code gives the placeholder 未知 (unknown) rather than a blank
                        // name. GetDealOffPaySum leaves pay_name empty in the same case.
                        if (sc != null)
                        {
                            item.pay_name = sc.code_value;
                        }
                        else
                            item.pay_name = "未知";
                        ret.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed: the caller receives the rows mapped before the failure,
                // possibly none.
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return ret;
        }

        /// <summary> 获取已结算销售商品汇总 </summary>
        public List<pos_v_dealdetail_sum> GetDealOffDetailSum(string dealno = "")
        {
            System.Data.DataTable dt = null;
            pos_v_dealdetail_sum item = null;
            List<pos_v_dealdetail_sum> ret = new List<pos_v_dealdetail_sum>();
            try
            {
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                // Same string softid and deal number keys as GetDealOffSum; only realamt, orgamt
                // and sheet_type are read from each row.
                dt = dal.GetDealOffDetailSum(SysPara.softid.ToStringEx(), dealno);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow tempItem in dt.Rows)
                    {
                        item = new pos_v_dealdetail_sum();
                        // The real amount is read from the realamt column here, not the realsum
                        // column used by GetDealOffSum.
                        item.realsum = tempItem["realamt"].ToDecimal();
                        item.orgsum = tempItem["orgamt"].ToDecimal();
                        item.sheet_type = tempItem["sheet_type"].ToStringEx();

                        ret.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
                // Unlike GetDealOffSum, the failure is logged and then rethrown, so callers of
                // this method need their own handling.
                throw ex;
            }
            return ret;
        }

        /// <summary> 获取已结算销售支付汇总（区分退换货和正常销售）) </summary>
        public List<pos_v_dealpay_sum> GetDealOffPaySum(string dealno = "")
        {
            System.Data.DataTable dt = null;
            pos_v_dealpay_sum item = null;
            BizSysCode BSC = new BizSysCode();
            List<pos_v_dealpay_sum> ret = new List<pos_v_dealpay_sum>();
            try
            {
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                dt = dal.GetDealOffPaySum(SysPara.softid.ToStringEx(), dealno);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow tempItem in dt.Rows)
                    {
                        item = new pos_v_dealpay_sum();
                        // Only payamt, pay_way and sheet_type are read from each row.
                        item.paysum = tempItem["payamt"].ToDecimal();
                        item.pay_way = tempItem["pay_way"].ToStringEx();
                        item.sheet_type = tempItem["sheet_type"].ToStringEx();

                        sys_code sc = BSC.GetSysCodeValue(SysPara.softid, "2", item.pay_way);
                        string pir_name = string.Empty;
                        // Without a matching code the name stays an empty string.
                        if (sc != null)
                            pir_name = sc.code_value;
                        item.pay_name = pir_name;
                        ret.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
                // Rethrows after logging, as GetDealOffDetailSum does.
                throw ex;
            }
            return ret;
        }

        /// <summary> 获取已结算销售商品明细 </summary>
        public List<PrintDetail> GetDealOffItemSum1(string dealno = "", bool isNotPrintAmt = false, bool isGiveItemOnlyRow = false)
        {
            List<PrintDetail> ret = new List<PrintDetail>();

            System.Data.DataTable dt = null;
            PrintDetail prinItem = null;
            try
            {
                bool IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                // The empty third argument is the class filter slot that GetDealOffClsItemSum1
                // fills with a cls_no to fetch one class's items. isGiveItemOnlyRow is forwarded
                // here, and the sell_way labelling below also depends on it.
                dt = dal.GetDealOffItemSum(SysPara.softid.ToIntEx(), dealno, "",isGiveItemOnlyRow);

                // The null-conditional test is false for a null table, null Rows or zero rows, so
                // each of those returns an empty list.
                if (dt?.Rows?.Count > 0)
                {
                    int itemNo = 0;
                    // The two branches differ only in PayAmt: masked as ****** here, and the
                    // formatted pay_amt in the else branch.
                    if (isNotPrintAmt)
                    {
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            // Each row triggers its own item lookup through a new DalItemInfo. A
                            // row whose item id finds nothing is skipped entirely, so the list can
                            // be shorter than the table.
                            bi_item iteminfo = new DAL.DalItemInfo().GetItemInfoNew(SysPara.softid.ToIntEx(), tempItem["aa.item_id"].ToStringEx());
                            if (iteminfo != null)
                            {
                                prinItem = new PrintDetail();
                                prinItem.ItemId = iteminfo.item_id;
                                itemNo++;
                                // The printed name comes from the item master, not from the deal
                                // row.
                                string itemname = iteminfo.item_name;
                                // Labels apply only when the caller asked for this mode and the
                                // table actually has aa.sell_way; otherwise the plain name is
                                // kept.
                                if (isGiveItemOnlyRow && dt.Columns.Contains("aa.sell_way"))
                                {
                                    string sell_way = tempItem["aa.sell_way"].ToStringEx();
                                    // Trimming lets a padded value such as "C " match; null or
                                    // empty becomes "" and gets no label.
                                    sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                    // C gets the gift prefix [赠送] and B the return prefix [退]; any
                                    // other value leaves the name as it is.
                                    if (sell_way == "C")
                                    {
                                        itemname = "[赠送]" + iteminfo.item_name;
                                    }
                                    else if (sell_way == "B")
                                    {
                                        itemname = "[退]" + iteminfo.item_name;
                                    }
                                }
                                prinItem.Name = itemname;
                                // Quantity is formatted with two decimals: 3 becomes "3.00" and
                                // 1.5 becomes "1.50".
                                prinItem.Qty = tempItem["sub_qty"].ToDecimal().ToString("0.00");
                                prinItem.PayAmt = "******";
                                ret.Add(prinItem);
                            }
                        }
                    }
                    else
                    {
                        // This loop repeats the lookup, skip and labelling steps of the masked
                        // loop; only PayAmt differs.
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            bi_item iteminfo = new DAL.DalItemInfo().GetItemInfoNew(SysPara.softid.ToIntEx(), tempItem["aa.item_id"].ToStringEx());
                            if (iteminfo != null)
                            {
                                prinItem = new PrintDetail();
                                prinItem.ItemId = iteminfo.item_id;
                                itemNo++;
                                string itemname = iteminfo.item_name;
                                if (isGiveItemOnlyRow && dt.Columns.Contains("aa.sell_way"))
                                {
                                    string sell_way = tempItem["aa.sell_way"].ToStringEx();
                                    sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                    if (sell_way == "C")
                                    {
                                        itemname = "[赠送]" + iteminfo.item_name;
                                    }
                                    else if (sell_way == "B")
                                    {
                                        itemname = "[退]" + iteminfo.item_name;
                                    }
                                }
                                prinItem.Name = itemname;
                                prinItem.Qty = tempItem["sub_qty"].ToDecimal().ToString("0.00");
                                // Amounts use the same two-decimal format, so 12.5 becomes
                                // "12.50".
                                prinItem.PayAmt = tempItem["pay_amt"].ToDecimal().ToString("0.00");
                                ret.Add(prinItem);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the loop, and the rows already added are still returned.
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return ret;
        }


        /// <summary> 获取已结算销售商品明细 </summary>
        public List<string> GetDealOffItemSum(string dealno = "", bool isNotPrintAmt = false,bool isGiveItemOnlyRow=false)
        {
            System.Data.DataTable dt = null;
            BizSysCode BSC = new BizSysCode();
            List<string> ret = new List<string>();
            try
            {
                bool IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                dt = dal.GetDealOffItemSum(SysPara.softid.ToIntEx(), dealno, "", isGiveItemOnlyRow);

                // The separator and header are added only when the query returns rows, so a deal
                // with no items yields an empty list and no section at all.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The separator is PageWidth - 10 '=' characters, for example 38 for a width
                    // of 48. A width below 10 makes PadLeft throw, which ends in the catch with an
                    // empty list.
                    ret.Add("".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

                    // The header uses the same column widths as the data rows: nameWidth for the
                    // name, 5 for quantity and 10 for amount.
                    ret.Add(Print.GetPrintText("商品", "Left", nameWidth)
                        + Print.GetPrintText("数量", "Right", 5)
                        + Print.GetPrintText("金额", "Right", 10));


                    int itemNo = 0;
                    if (isNotPrintAmt)
                    {
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            bi_item iteminfo = new DAL.DalItemInfo().GetItemInfoNew(SysPara.softid.ToIntEx(), tempItem["aa.item_id"].ToStringEx());
                            if (iteminfo != null)
                            {
                                // itemNo counts printed rows only, so numbering stays consecutive
                                // when an item lookup returns nothing.
                                itemNo++;
                                string itemname = iteminfo.item_name;
                                if (isGiveItemOnlyRow && dt.Columns.Contains("aa.sell_way"))
                                {
                                    string sell_way = tempItem["aa.sell_way"].ToStringEx();
                                    sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                    if (sell_way == "C")
                                    {
                                        itemname = "[赠送]" + iteminfo.item_name;
                                    }else if (sell_way == "B")
                                    {
                                        itemname = "[退]" + iteminfo.item_name;
                                    }
                                }
                                if (IsItemSort)
                                {
                                    // The 3-wide sequence prefix ("1.") is placed first, and the
                                    // name column shrinks by 3 to make room. With nameWidth 20 a
                                    // numbered row is 3+17+5+10 = 35 characters, the same as a
                                    // plain row's 20+5+10 = 35.
                                    ret.Add(
                                        string.Format("{3}{0}{1}{2}",
                                        Print.GetPrintText(itemname, "Left", nameWidth - 3),
                                        Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                                        Print.GetPrintText("******", "Right", 10),
                                        Print.GetPrintText(itemNo.ToString() + ".", "Left", 3))
                                        );
                                }
                                else
                                {
                                    // Without numbering, the name keeps the full nameWidth.
                                    ret.Add(
                                        string.Format("{0}{1}{2}",
                                        Print.GetPrintText(itemname, "Left", nameWidth),
                                        Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                                        Print.GetPrintText("******", "Right", 10))
                                        );
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            // Same lookup, skip and labelling steps as the masked loop, with the
                            // real pay_amt in the amount column.
                            bi_item iteminfo = new DAL.DalItemInfo().GetItemInfoNew(SysPara.softid.ToIntEx(), tempItem["aa.item_id"].ToStringEx());
                            if (iteminfo != null)
                            {
                                itemNo++;

                                string itemname = iteminfo.item_name;
                                if (isGiveItemOnlyRow && dt.Columns.Contains("aa.sell_way"))
                                {
                                    string sell_way = tempItem["aa.sell_way"].ToStringEx();
                                    sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                    if (sell_way == "C")
                                    {
                                        itemname = "[赠送]" + iteminfo.item_name;
                                    }
                                    else if (sell_way == "B")
                                    {
                                        itemname = "[退]" + iteminfo.item_name;
                                    }
                                }
                                if (IsItemSort)
                                {
                                    // A numbered row with the real pay_amt; the prefix and width
                                    // split match the masked branch.
                                    ret.Add(
                                        string.Format("{3}{0}{1}{2}",
                                        Print.GetPrintText(itemname, "Left", nameWidth - 3),
                                        Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                                        Print.GetPrintText(tempItem["pay_amt"].ToDecimal().ToString("0.00"), "Right", 10),
                                        Print.GetPrintText(itemNo.ToString() + ".", "Left", 3))
                                        );
                                }
                                else
                                {
                                    ret.Add(
                                        string.Format("{0}{1}{2}",
                                        Print.GetPrintText(itemname, "Left", nameWidth),
                                        Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                                        Print.GetPrintText(tempItem["pay_amt"].ToDecimal().ToString("0.00"), "Right", 10))
                                        );
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only: the lines built so far are returned, which may be just the
                // separator and header.
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return ret;
        }

        /// <summary> 获取已结算销售分类统计 </summary>
        public List<PrintDetail> GetDealOffClsSum1(string dealno = "", bool isNotPrintAmt = false)
        {
            List<PrintDetail> ret = new List<PrintDetail>();
            // One BizItemCls serves all class-name lookups in this call.
            BizItemCls BIC = new BizItemCls();
            System.Data.DataTable dt = null;
            PrintDetail prinItem = null;
            try
            {
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                bool IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;
                // Each returned row is read for cls_no, sub_qty and, when amounts are printed,
                // pay_amt.
                dt = dal.GetDealOffClsNoSum(SysPara.softid.ToIntEx(), dealno);

                if (dt?.Rows?.Count > 0)
                {
                    int itemNo = 0;
                    if (isNotPrintAmt)
                    {
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            // Every class row is counted, because no lookup here skips a row the
                            // way the item lists do.
                            itemNo++;
                            prinItem = new PrintDetail();
                            if (IsItemSort)
                            {
                                // The sequence number comes from Utils.NumToCNNum and is joined to
                                // the class name with 、. GetClsInfo is dereferenced directly, so a
                                // cls_no it cannot resolve throws, and the catch returns the rows
                                // built so far.
                                prinItem.Name = Utils.NumToCNNum(itemNo) + "、" + BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name;
                            }
                            else
                            {
                                prinItem.Name = BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name;
                            }
                            // Class quantity and amount use the same two-decimal format as item
                            // rows.
                            prinItem.Qty = tempItem["sub_qty"].ToDecimal().ToString("0.00");
                            prinItem.PayAmt = "******";
                            ret.Add(prinItem);
                        }
                    }
                    else
                    {
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            itemNo++;
                            prinItem = new PrintDetail();
                            if (IsItemSort)
                            {
                                prinItem.Name = Utils.NumToCNNum(itemNo) + "、" + BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name;
                            }
                            else
                            {
                                prinItem.Name = BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name;
                            }
                            prinItem.Qty = tempItem["sub_qty"].ToDecimal().ToString("0.00");
                            prinItem.PayAmt = tempItem["pay_amt"].ToDecimal().ToString("0.00");

                            ret.Add(prinItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so partial results are returned.
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return ret;
        }

        /// <summary> 获取已结算销售分类统计 </summary>
        public List<string> GetDealOffClsSum(string dealno = "", bool isNotPrintAmt = false)
        {
            System.Data.DataTable dt = null;
            BizSysCode BSC = new BizSysCode();
            List<string> ret = new List<string>();
            BizItemCls BIC = new BizItemCls();
            try
            {
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                bool IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;
                dt = dal.GetDealOffClsNoSum(SysPara.softid.ToIntEx(), dealno);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Same separator and header layout as GetDealOffItemSum, with 分类 (class) as
                    // the first heading.
                    ret.Add("".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    ret.Add(Print.GetPrintText("分类", "Left", nameWidth)
                        + Print.GetPrintText("数量", "Right", 5)
                        + Print.GetPrintText("金额", "Right", 10));

                    int itemNo = 0;
                    if (isNotPrintAmt)
                    {
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            itemNo++;
                            if (IsItemSort)
                            {
                                // A numbered class row puts the number, a dot and the name
                                // together in one nameWidth column, with no separate 3-wide prefix
                                // as in the item list.
                                ret.Add(
                                string.Format("{0}{1}{2}",
                                Print.GetPrintText(Utils.NumToCNNum(itemNo) + "." + BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name, "Left", nameWidth),
                                Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                                Print.GetPrintText("******", "Right", 10))
                                );
                            }
                            else
                            {
                                // A plain class row uses the full nameWidth without a number.
                                ret.Add(
                               string.Format("{0}{1}{2}",
                               Print.GetPrintText(BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name, "Left", nameWidth),
                               Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                               Print.GetPrintText("******", "Right", 10))
                               );
                            }
                        }
                    }
                    else
                    {
                        foreach (System.Data.DataRow tempItem in dt.Rows)
                        {
                            itemNo++;
                            if (IsItemSort)
                            {
                                ret.Add(
                                string.Format("{0}{1}{2}",
                                Print.GetPrintText(Utils.NumToCNNum(itemNo) + "." + BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name, "Left", nameWidth),
                                Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                                Print.GetPrintText(tempItem["pay_amt"].ToDecimal().ToString("0.00"), "Right", 10))
                                );
                            }
                            else
                            {
                                ret.Add(
                                string.Format("{0}{1}{2}",
                                Print.GetPrintText(BIC.GetClsInfo(tempItem["cls_no"].ToStringEx()).cls_name, "Left", nameWidth),
                                Print.GetPrintText(tempItem["sub_qty"].ToDecimal().ToString("0.00"), "Right", 5),
                                Print.GetPrintText(tempItem["pay_amt"].ToDecimal().ToString("0.00"), "Right", 10))
                                );
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like the PrintDetail version.
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return ret;
        }


        /// <summary> 获取已结算销售分类统计下带商品清单 </summary>
        public List<PrintDetail> GetDealOffClsItemSum1(string dealno = "", bool isNotPrintAmt = false, bool isGiveItemOnlyRow = false)
        {
            List<PrintDetail> ret = new List<PrintDetail>();

            System.Data.DataTable dt = null;
            PrintDetail prinItem = null;
            BizItemCls BIC = new BizItemCls();
            // A single DalItemInfo is reused for every item lookup in this method, unlike the
            // per-row instances in GetDealOffItemSum1.
            DAL.DalItemInfo DII = new DAL.DalItemInfo();
            try
            {
                bool IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                // The result is a flat list in which each class row is followed directly by its
                // own items. For two classes with three items and one item, the list holds six
                // entries: class, three items, class, one item.
                dt = dal.GetDealOffClsNoSum(SysPara.softid.ToIntEx(), dealno);

                if (dt?.Rows?.Count > 0)
                {
                    int itemRowNo = 0;
                    int itemNo = 0;
                    if (isNotPrintAmt)
                    {
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            itemNo++;
                            itemRowNo = 0;
                            // Class rows leave ItemId unset, while item rows below set it.
                            prinItem = new PrintDetail();
                            if (IsItemSort)
                            {
                                // In this masked branch the number and name are joined with a dot;
                                // the unmasked branch below uses 、.
                                prinItem.Name = Utils.NumToCNNum(itemNo) + "." + BIC.GetClsInfo(row["cls_no"].ToStringEx()).cls_name;
                            }
                            else
                            {
                                prinItem.Name = BIC.GetClsInfo(row["cls_no"].ToStringEx()).cls_name;
                            }
                            prinItem.Qty = row["sub_qty"].ToDecimal().ToString("0.00");
                            prinItem.PayAmt = "******";
                            ret.Add(prinItem);

                            //***获取每类商品下的商品明细***
                            System.Data.DataTable itemDt = dal.GetDealOffItemSum(SysPara.softid.ToIntEx(), dealno, row["cls_no"].ToStringEx(), isGiveItemOnlyRow);
                            // One extra query runs per class, filtered by that class's cls_no with
                            // the same isGiveItemOnlyRow flag. An empty result leaves the class
                            // row without items beneath it.
                            if (itemDt?.Rows?.Count > 0)
                            {
                                foreach (System.Data.DataRow itemRow in itemDt.Rows)
                                {
                                    bi_item iteminfo = DII.GetItemInfoNew(SysPara.softid.ToIntEx(), itemRow["aa.item_id"].ToStringEx());
                                    // Items not found in the item master are left out, so a class
                                    // can show fewer items than its query returned.
                                    if (iteminfo != null)
                                    {
                                        prinItem = new PrintDetail();
                                        itemRowNo++;
                                        string itemname = iteminfo.item_name;
                                        if (isGiveItemOnlyRow && itemDt.Columns.Contains("aa.sell_way"))
                                        {
                                            string sell_way = itemRow["aa.sell_way"].ToStringEx();
                                            sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                            if (sell_way == "C")
                                            {
                                                itemname = "[赠送]" + iteminfo.item_name;
                                            }
                                            else if (sell_way == "B")
                                            {
                                                itemname = "[退]" + iteminfo.item_name;
                                            }
                                        }
                                        prinItem.ItemId = iteminfo.item_id;
                                        prinItem.Name = itemname;
                                        prinItem.Qty = itemRow["sub_qty"].ToDecimal().ToString("0.00");
                                        // Item amounts are masked the same way as the class amount
                                        // above.
                                        prinItem.PayAmt = "******";
                                        ret.Add(prinItem);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same structure as the masked loop, with real amounts on both the class
                        // rows and the item rows.
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            itemNo++;
                            itemRowNo = 0;
                            prinItem = new PrintDetail();
                            if (IsItemSort)
                            {
                                prinItem.Name = Utils.NumToCNNum(itemNo) + "、" + BIC.GetClsInfo(row["cls_no"].ToStringEx()).cls_name;
                            }
                            else
                            {
                                prinItem.Name = BIC.GetClsInfo(row["cls_no"].ToStringEx()).cls_name;
                            }
                            prinItem.Qty = row["sub_qty"].ToDecimal().ToString("0.00");
                            // Real class amount; each item beneath it gets its own pay_amt.
                            prinItem.PayAmt = row["pay_amt"].ToDecimal().ToString("0.00");
                            ret.Add(prinItem);

                            //***获取每类商品下的商品明细***
                            System.Data.DataTable itemDt = dal.GetDealOffItemSum(SysPara.softid.ToIntEx(), dealno, row["cls_no"].ToStringEx(), isGiveItemOnlyRow);
                            if (itemDt?.Rows?.Count > 0)
                            {
                                foreach (System.Data.DataRow itemRow in itemDt.Rows)
                                {
                                    bi_item iteminfo = DII.GetItemInfoNew(SysPara.softid.ToIntEx(), itemRow["aa.item_id"].ToStringEx());
                                    if (iteminfo != null)
                                    {
                                        prinItem = new PrintDetail();
                                        itemRowNo++;
                                        string itemname = iteminfo.item_name;
                                        if (isGiveItemOnlyRow && itemDt.Columns.Contains("aa.sell_way"))
                                        {
                                            string sell_way = itemRow["aa.sell_way"].ToStringEx();
                                            sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                            if (sell_way == "C")
                                            {
                                                itemname = "[赠送]" + iteminfo.item_name;
                                            }
                                            else if (sell_way == "B")
                                            {
                                                itemname = "[退]" + iteminfo.item_name;
                                            }
                                        }
                                        prinItem.ItemId = iteminfo.item_id;
                                        prinItem.Name = itemname;
                                        prinItem.Qty = itemRow["sub_qty"].ToDecimal().ToString("0.00");
                                        prinItem.PayAmt = itemRow["pay_amt"].ToDecimal().ToString("0.00");
                                        ret.Add(prinItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the list may end partway through a class's items.
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return ret;
        }

    }
}
