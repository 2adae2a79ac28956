/*
 * Builds the printable summaries of a deal, settles the current deal, checks the cloud for a deal
 * that should be dropped locally, and picks the fonts and script used for thermal tickets. The
 * summary builders read DataTables from dal and turn them into fixed-width text lines or row
 * models. Where a field would carry money and masking is requested, they show "******" instead.
 * Methods that take a deal number fall back to SysPara.DealNo when it is blank, and all calls use
 * SysPara.softid. Most methods log exceptions and return what they have; ChangeDeal and
 * GetSaleTotal let them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Drawing;
using System.Linq;


namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizDeal
    {
        #region 返回单据明细汇总
        /// <summary>
        /// Returns the deal's quantities and amounts as text lines grouped by category, with each
        /// category line followed by its item lines. When the deal has no category rows, the list
        /// comes back empty, with no separator or header. If an exception occurs partway, the lines
        /// built so far are returned. isGiveItemOnlyRow is passed on to the item query and also
        /// turns on the gift and return name prefixes.
        /// </summary>
        public List<string> GetDealOffClsItemSum(string dealno = "", bool isNotPrintAmt=false,bool isGiveItemOnlyRow=false)
        {
            DataTable theDt = null;

            BizSysCode bizSysCode = new BizSysCode();

            List<string> txts = new List<string>();

            BizItemCls baseInfoService = new BizItemCls();

            try
            {
                // Read once, so the numbering style stays the same for the whole ticket.
                bool isSort = SysPara.Instance.setupOpSet.IsItemSort;
                

                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }

                // One row per category, giving cls_no, sub_qty and pay_amt; each cls_no then
                // drives a separate item query.
                theDt = dal.GetDealOffClsNoSum(SysPara.softid.ToIntEx(), dealno);

                if (theDt != null && theDt.Rows.Count > 0)
                {
                    // The separator is PageWidth - 10 characters long; for example, a PageWidth of
                    // 42 gives 32 '=' characters.
                    txts.Add("".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

                    // Header fields are nameWidth, 5 and 10 wide. The category rows below use
                    // nameWidth-2, 5 and 10 plus two trailing spaces, which adds up to the same
                    // nameWidth+15.
                    txts.Add(Print.GetPrintText("商品/分类", "Left", nameWidth) + Print.GetPrintText("数量", "Right", 5) + Print.GetPrintText("金额", "Right", 10));
                    // indexN numbers the categories from 1 and is never reset. index numbers the
                    // items and is reset to 0 for each category.
                    int index = 0,indexN=0;
                    // The masked and unmasked branches run the same queries and layout. The only
                    // difference is that the amount field holds "******" instead of pay_amt.
                    if (isNotPrintAmt)
                    {
                        foreach (DataRow dr in theDt.Rows)
                        {
                            indexN++;
                            index = 0;
                            if (isSort)
                            {
                                // With sorting on, the category name gets the Utils.NumToCNNum
                                // form of its counter and a dot in front; for example, the second
                                // category gets NumToCNNum(2) + ".".
                                txts.Add($"{Print.GetPrintText(Utils.NumToCNNum(indexN) + "."+baseInfoService.GetClsInfo(Utils.ToStringEx(dr["cls_no"])).cls_name, "Left", nameWidth - 2)}{Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText("******", "Right", 10)}  ");
                            }
                            else
                            {
                                txts.Add($"{Print.GetPrintText(baseInfoService.GetClsInfo(Utils.ToStringEx(dr["cls_no"])).cls_name, "Left", nameWidth - 2)}{Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText("******", "Right", 10)}  ");
                            }



                            // The item query runs once per category row, so a deal with N
                            // categories makes N extra database calls.
                            DataTable dtItem = dal.GetDealOffItemSum(SysPara.softid.ToIntEx(), dealno, Utils.ToStringEx(dr["cls_no"]), isGiveItemOnlyRow);
                            if (dtItem != null && dtItem.Rows.Count > 0)
                            {
                                foreach (DataRow drItem in dtItem.Rows)
                                {
                                    // Each item row's name is looked up by aa.item_id. An item
                                    // that returns null is left out entirely.
                                    bi_item bi_Item = new DalItemInfo().GetItemInfoNew(SysPara.softid.ToIntEx(), Utils.ToStringEx(drItem["aa.item_id"]));
                                    if (bi_Item != null)
                                    {
                                        // Incremented only after the lookup succeeds, so left-out
                                        // items leave no gaps in the numbering.
                                        index++;
                                        string itemName = bi_Item.item_name;
                                        // The column check keeps the indexer from throwing when
                                        // the query result has no aa.sell_way column.
                                        if (isGiveItemOnlyRow && dtItem.Columns.Contains("aa.sell_way"))
                                        {
                                            string sell_way = Utils.ToStringEx(drItem["aa.sell_way"]);
                                            sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                            // sell_way "C" gets the [赠送] prefix and "B" gets the
                                            // [退] prefix. Any other value, including blank, leaves
                                            // the name as it is.
                                            if (sell_way == "C")
                                            {
                                                itemName = "[赠送]" + bi_Item.item_name;
                                            }
                                            else if (sell_way == "B")
                                            {
                                                itemName = "[退]" + bi_Item.item_name;
                                            }
                                        }
                                        if (isSort)
                                        {
                                            // Sorted item line: a one-space indent and a 3-wide
                                            // number such as "1.", then the name cut down to
                                            // nameWidth-6 so the quantity and amount fields keep
                                            // their places.
                                            txts.Add($" {Print.GetPrintText(index+".", "Left", 3)}{Print.GetPrintText(itemName, "Left", nameWidth-6)}{Print.GetPrintText(Utils.ToDecimal(drItem["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText("******", "Right", 10)}");
                                        }
                                        else {
                                            txts.Add($" {Print.GetPrintText(itemName, "Left", nameWidth - 2)}{Print.GetPrintText(Utils.ToDecimal(drItem["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText("******", "Right", 10)}");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same as the masked branch above, except that the category and item lines
                        // print pay_amt with two decimals.
                        foreach (DataRow dr in theDt.Rows)
                        {
                            indexN++;
                            index = 0;
                            if (isSort)
                            {
                                txts.Add($"{Print.GetPrintText(Utils.NumToCNNum(indexN) + "." + baseInfoService.GetClsInfo(Utils.ToStringEx(dr["cls_no"])).cls_name, "Left", nameWidth - 2)}{Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText(Utils.ToDecimal(dr["pay_amt"]).ToString("0.00"), "Right", 10)}  ");
                            }
                            else {
                                txts.Add($"{Print.GetPrintText(baseInfoService.GetClsInfo(Utils.ToStringEx(dr["cls_no"])).cls_name, "Left", nameWidth - 2)}{Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText(Utils.ToDecimal(dr["pay_amt"]).ToString("0.00"), "Right", 10)}  ");
                            }
                            

                            DataTable dtItem = dal.GetDealOffItemSum(SysPara.softid.ToIntEx(), dealno, Utils.ToStringEx(dr["cls_no"]), isGiveItemOnlyRow);
                            if (dtItem != null && dtItem.Rows.Count > 0)
                            {
                                foreach (DataRow drItem in dtItem.Rows)
                                {
                                    bi_item bi_Item = new DalItemInfo().GetItemInfoNew(SysPara.softid.ToIntEx(), Utils.ToStringEx(drItem["aa.item_id"]));
                                    if (bi_Item != null)
                                    {
                                        index++;
                                        string itemName = bi_Item.item_name;
                                        if (isGiveItemOnlyRow && dtItem.Columns.Contains("aa.sell_way"))
                                        {
                                            string sell_way = Utils.ToStringEx(drItem["aa.sell_way"]);
                                            sell_way = string.IsNullOrEmpty(sell_way) ? "" : sell_way.Trim();
                                            if (sell_way == "C")
                                            {
                                                itemName = "[赠送]" + bi_Item.item_name;
                                            }
                                            else if(sell_way == "B")
                                            {
                                                itemName = "[退]" + bi_Item.item_name;
                                            }
                                        }
                                        if (isSort)
                                        {
                                            // In this branch, item lines are indented two spaces
                                            // instead of one.
                                            txts.Add($"  {Print.GetPrintText(index+".", "Left", 3)}{Print.GetPrintText(itemName, "Left", nameWidth-6)}{Print.GetPrintText(Utils.ToDecimal(drItem["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText(Utils.ToDecimal(drItem["pay_amt"]).ToString("0.00"), "Right", 10)}");
                                        }
                                        else {
                                            txts.Add($"  {Print.GetPrintText(itemName, "Left", nameWidth - 2)}{Print.GetPrintText(Utils.ToDecimal(drItem["sub_qty"]).ToString("0.00"), "Right", 5)}{Print.GetPrintText(Utils.ToDecimal(drItem["pay_amt"]).ToString("0.00"), "Right", 10)}");
                                        } 
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The error is only logged. The caller gets a partial or empty list and no
                // exception.
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return txts;

        }
        #endregion

        #region 获取小票汇总信息
        
        /// <summary>
        /// The helpers in this region always use the current deal number and log errors,
        /// returning null (or 0) so callers must check.
        /// </summary>
        public DataTable GetDealSumDT()
        {
            DataTable dt = null;
            try
            {
                // Category totals for the current deal: the same query GetDealOffClsNoSum uses,
                // but with no printing.
                dt = dal.GetDealOffClsNoSum(SysPara.softid.ToIntEx(), SysPara.DealNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return dt;
        }
        public DataTable GetDealItemDT(string cls_no)
        {
            DataTable dt = null;
            try
            {
                // Passes false for isGiveItemOnlyRow, so rows come back in the query's default
                // mode.
                dt = dal.GetDealOffItemSum(SysPara.softid.ToIntEx(), SysPara.DealNo, cls_no, false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return dt;
        }
        public bi_item GetDealItemNewDT(string id)
        {
            bi_item dt = null;
            try
            {
                // Item master lookup by id; a new DalItemInfo is created for each call.
                dt = new DalItemInfo().GetItemInfoNew(SysPara.softid.ToIntEx(), id);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return dt;
        }
        public DataTable GetDealSaleManSum()
        {
            DataTable dt=null;
            try
            {
                // Per-salesperson totals for the current deal, with columns aa.sale_man, sub_qty
                // and pay_amt.
                dt= dal.GetDealOffSaleSum(SysPara.softid.ToIntEx(), SysPara.DealNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return dt;
        }
        public int GetDealSaleManTotal(string no)
        {
            int count = 0;
            try
            {
                // Number of sales counted for salesperson no in the current deal; it stays 0 if
                // the call throws.
                count = dal.GetSaleTotalBySaleMan(SysPara.softid.ToIntEx(), SysPara.DealNo, no);
              
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return count;
        }
        #endregion
        #region 返回单据明细汇总(DoPrint用 返回集合)
        /// <summary>
        /// Builds one PrintDetail per salesperson: Name, quantity in Qty, sale count in OrgPri and
        /// amount in PayAmt. The list comes back empty when there are no rows, and partial if an
        /// exception occurs partway.
        /// </summary>
        public List<PrintDetail> GetDealOffSaleSum1(string dealno = "", bool isNotPrintAmt = false)
        {
            List<PrintDetail> details = new List<PrintDetail>();
            DataTable theDt = null;
            PrintDetail model = null;
            try
            {
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }

                theDt = dal.GetDealOffSaleSum(SysPara.softid.ToIntEx(), dealno);

                if (theDt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in theDt.Rows)
                    {
                        model = new PrintDetail();
                        string sale_man = Utils.ToStringEx(dr["aa.sale_man"]);
                        // Each row makes one more query for that salesperson's sale count.
                        int theCount = dal.GetSaleTotalBySaleMan(SysPara.softid.ToIntEx(), dealno, sale_man);
                        string saleManName = BizSysOper.GetSaleManName(sale_man);
                        // A blank or missing name is printed as "未知", so the row is never left
                        // without a name.
                        if (string.IsNullOrWhiteSpace(saleManName))
                            saleManName = "未知";
                        model.Name = saleManName;
                        model.Qty= Utils.ToDecimal(dr["sub_qty"]).ToString("0.00");
                        // The count is an int but is formatted with two decimals, so 3 becomes
                        // "3.00".
                        model.OrgPri = theCount.ToString("0.00");
                        if (isNotPrintAmt)
                        {
                            model.PayAmt = "******";
                        }
                        else {
                            model.PayAmt= Utils.ToDecimal(dr["pay_amt"]).ToString("0.00");
                        }
                        details.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return details;
        }

        /// <summary>
        /// Same data as GetDealOffSaleSum1, but returned as DealSaleManModel with SheetCount in
        /// place of OrgPri. Amt is masked when isNotPrintAmt is set.
        /// </summary>
        public List<DealSaleManModel> GetDealOffSaleSumNew(string dealno = "", bool isNotPrintAmt = false)
        {
            DataTable theDt = null;

            BizSysCode bizSysCode = new BizSysCode();

            List<DealSaleManModel> txts = new List<DealSaleManModel>();

            try
            {
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }

                theDt = dal.GetDealOffSaleSum(SysPara.softid.ToIntEx(), dealno);

                if (theDt?.Rows?.Count > 0)
                {

                    foreach (DataRow dr in theDt.Rows)
                    {
                        string sale_man = Utils.ToStringEx(dr["aa.sale_man"]);
                        int theCount = dal.GetSaleTotalBySaleMan(SysPara.softid.ToIntEx(), dealno, sale_man);
                        string saleManName = BizSysOper.GetSaleManName(sale_man);
                        if (string.IsNullOrWhiteSpace(saleManName))
                            saleManName = "未知";
                        if (isNotPrintAmt)
                        {
                            txts.Add(new DealSaleManModel()
                            {
                                SaleMan = saleManName,
                                Qty = Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"),
                                SheetCount = theCount.ToString("0.00"),
                                Amt = "******"
                            });

                        }
                        else {
                            txts.Add(new DealSaleManModel()
                            {
                                SaleMan = saleManName,
                                Qty = Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"),
                                SheetCount = theCount.ToString("0.00"),
                                Amt = Utils.ToDecimal(dr["pay_amt"]).ToString("0.00")
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return txts;

        }

        #endregion
        #region 返回单据明细汇总
        /// <summary>
        /// Text form of the salesperson summary: a separator, a header, then one line per
        /// salesperson with quantity, sale count and amount.
        /// </summary>
        public List<string> GetDealOffSaleSum( string dealno = "", bool isNotPrintAmt = false)
        {
            DataTable theDt = null;

            BizSysCode bizSysCode = new BizSysCode();

            List<string> txts = new List<string>();

            try
            {
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }

                theDt = dal.GetDealOffSaleSum(SysPara.softid.ToIntEx(), dealno);

                if (theDt != null && theDt.Rows.Count > 0)
                {
                    txts.Add("".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

                    // Header fields are nameWidth-8, 6, 6 and 10 wide, which totals nameWidth+14.
                    // Each row below uses the same widths.
                    txts.Add(Print.GetPrintText("营业员", "Left", nameWidth-8) + Print.GetPrintText("数量", "Right", 6) + Print.GetPrintText("单数", "Right", 6) + Print.GetPrintText("金额", "Right", 10));

                    foreach (DataRow dr in theDt.Rows)
                    {
                        string sale_man = Utils.ToStringEx(dr["aa.sale_man"]);
                        // Each salesperson row makes one more query for that person's sale count.
                        int theCount = dal.GetSaleTotalBySaleMan(SysPara.softid.ToIntEx(), dealno, sale_man);
                        string saleManName = BizSysOper.GetSaleManName(sale_man);
                        if (string.IsNullOrWhiteSpace(saleManName))
                            saleManName = "未知";

                        if (isNotPrintAmt)
                        {
                            // The masked and unmasked lines split the same 12 columns equally
                            // between quantity and sheet count (6/6), matching the header.
                            txts.Add($"{Print.GetPrintText(saleManName, "Left", nameWidth-8)}{Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right",6)}{Print.GetPrintText(theCount.ToString("0.00"), "Right",6)}{Print.GetPrintText("******", "Right",10)}");

                        }
                        else {
                            txts.Add($"{Print.GetPrintText(saleManName, "Left", nameWidth - 8)}{Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right", 6)}{Print.GetPrintText(theCount.ToString("0.00"), "Right",6)}{Print.GetPrintText(Utils.ToDecimal(dr["pay_amt"]).ToString("0.00"), "Right", 10)}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }

            return txts;

        }
        #endregion

        #region 交易操作
        /// <summary>
        /// Returns the sale count for a deal, or for the current deal when dealno is blank. It has
        /// no try/catch, so failures reach the caller, and softid is passed as a string rather than
        /// an int.
        /// </summary>
        public int GetSaleTotal(string dealno = "")
        {

            if (string.IsNullOrWhiteSpace(dealno))
            {
                dealno = SysPara.DealNo;
            }

            return dal.GetSaleTotal(SysPara.softid.ToStringEx(false), dealno).ToIntEx();
        }
        /// <summary>
        /// Settles the current deal through dal.ChangeDeal. On success it can record a payment
        /// document and then sends the deal to BizUpdata. Any exception is logged and rethrown, so
        /// callers have to handle it.
        /// </summary>
        public bool ChangeDeal(List<vip_infoResult> flowlist, decimal giveAmt, List<pos_payorderResult> tempList, string DealEndTime,decimal factAmt=0, List<vip_infoResult> vippay = null, List<vip_infoResult> vipnopay = null)
        {
            bool b = false;
            try
            {
                // A blank end time becomes the current time from DateTimeEx.GetNowLongDate.
                if (string.IsNullOrWhiteSpace(DealEndTime))
                {
                    DealEndTime = DateTimeEx.GetNowLongDate;
                }

                decimal payAmt;
                // payAmt is an out value from this call, and the payment document below uses it.
                // The document therefore has to be built after this step.
                b = dal.ChangeDeal(SysPara.softid, SysPara.DealNo, flowlist, giveAmt, out payAmt, tempList, DealEndTime, vippay, vipnopay);

                if (b)
                {
                    // A payment document is created only when factAmt is not zero. The default of
                    // 0 skips it completely.
                    if (factAmt != decimal.Zero)
                    {
                        pos_deal_fund masterFund = new pos_deal_fund();
                        
                        pos_deal_fundmaster fundModel = new pos_deal_fundmaster();
                        List<pos_deal_funddetail> theListFund = new List<pos_deal_funddetail>();
                        fundModel.branch_no = SysPara.BranchNo;
                        fundModel.cashier_no = SysPara.operId;//当前收银员
                        fundModel.oper_id = SysPara.operId;
                        fundModel.memo= "前台营业员交款单";
                        fundModel.softid = SysPara.softid;

                        masterFund.master = fundModel;

                        // One detail line carries the fact amount passed in and the pay amount
                        // returned by dal.ChangeDeal, both tied to the current deal number.
                        theListFund.Add(new pos_deal_funddetail()
                        {
                            pay_way = "100",
                            deal_no = SysPara.DealNo,
                            deal_type = "01",
                            fact_amt = factAmt,
                            pay_amt = payAmt,
                            softid = SysPara.softid,
                            memo= "前台营业员交款单"
                        });

                        masterFund.detail = theListFund;

                        new BizYinYuanJiaoKuanDan().AddYinYuanJiaoKuanDan(masterFund);
                    }

                    // The deal and its flows are read back after the change, and only the first
                    // deal row is passed to UpdataDeal.
                    List<pos_deal> posDeal = GetDealModel(dal.GetDealOff(SysPara.softid, SysPara.DealNo));
                    if (posDeal != null && posDeal.Count > 0)
                    {
                        List<pos_dealflow> posDealFlow = GetDealFlow(dal.GetDealFlow(SysPara.softid, SysPara.DealNo));
                        BizUpdata.Instance.UpdataDeal(posDeal[0], posDealFlow);


                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
                throw ex;
            }

            return b;
        }
        #endregion
        #region 有单据未完成
        /// <summary>
        /// When only one deal is allowed and the terminal is online, asks the server whether this
        /// deal number already exists. If it does, the local deal is deleted and SysPara.DealNo is
        /// cleared.
        /// </summary>
        public void GetExisitDeal(string dealNo)
        {
            try
            {
                //check whether pos_deal exists
                if (!SysPara.AllowMoreDeal && SysPara.Net)
                {
                    string key = Utils.ToStringEx(SysPara.Key, true);
                    // A key of 8 characters or fewer skips the check altogether. Its first 8
                    // characters go to IOEDString.Request.
                    if (key.Length > 8)
                    {
                        pos_deal deal = new pos_deal();
                        deal.softid = SysPara.softid;
                        deal.branch_no = SysPara.BranchNo;
                        deal.jh_no = SysPara.Jh;
                        deal.deal_no = dealNo;
                        // The deal identity is serialised to JSON and passed through
                        // IOEDString.Request. The MD5 of that result is sent with the request
                        // body.
                        string platData = JsonHelp.ToString(deal);
                        string secPlatData = IOEDString.Request(platData, key.Substring(0, 8));
                        string hashData = HashEncode.GetMD5(secPlatData);
                        Result result = PosProxy.NetRequest(Condition.PosDealExist, secPlatData, hashData, key);
                        if (result.bResult)
                        {
                            // Only a bool true in oResult causes the deletion; null, false or any
                            // other type leaves the local deal alone.
                            if (result.oResult != null && result.oResult is bool)
                            {
                                bool isExists = (bool)result.oResult;
                                if (isExists)
                                {
                                    new DalDeal().DeleteDeal(SysPara.softid, SysPara.Jh, SysPara.BranchNo, dealNo);
                                    SysPara.DealNo = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            // This exception is caught by the catch below and only logged, so the
                            // caller never sees the failed request.
                            throw new Exception("云端是否已交班:" + result.errMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeal), ex);
            }
        }
        #endregion

        #region 热敏打印

        /// <summary>
        /// Chooses the title and content fonts for a ticket. It reads optional overrides from
        /// TicketStyle.json, fills in default fonts, then maps the configured size names to them.
        /// If an exception occurs before assignment, both ref fonts are left as the caller passed
        /// them.
        /// </summary>
        private void GetFontStyle(ref Font titleFont, ref Font contentFont)
        {
            var config_data = new TicketFont();
            try
            {
                string theAppPath = CurProc.ExeName;
                // The JSON is looked for in the folder of the executable, found by cutting ExeName
                // at its last backslash. If the path has no backslash, Substring throws, and the
                // error is logged.
                string appPath = theAppPath.Substring(0, theAppPath.LastIndexOf("\\"));
                string customerSetPath = Path.Combine(appPath, "TicketStyle.json");
                if (File.Exists(customerSetPath))
                {
                    config_data = JsonHelp.ToObject<TicketFont>(File.ReadAllText(customerSetPath));
                    // A file that deserialises to null falls back to an empty TicketFont, so the
                    // default fonts are filled in below.
                    if (config_data == null) config_data = new TicketFont();
                }

                #region 实例化缺省字体

                // Any size the JSON leaves out gets a bold 宋体 default: 14 for big, 12 for middle
                // and 8.8 for small.
                if (config_data.BigFont == null)
                {
                    config_data.BigFont = new Font("宋体", 14, FontStyle.Bold);
                }
                if (config_data.MiddleFont == null)
                {
                    config_data.MiddleFont = new Font("宋体", 12, FontStyle.Bold);
                }
                if (config_data.SmallFont == null)
                {
                    config_data.SmallFont = new Font("宋体", 8.8f, FontStyle.Bold);
                }
                #endregion

                // The title font defaults to the middle size when unset. An unrecognised name also
                // falls to middle through the default case.
                string typeName = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketTitleFont) ? "中号字体" : SysPara.Instance.setupPrintPageSet.TicketTitleFont.Trim();
                switch (typeName)
                {
                    case "小号字体":
                        titleFont = config_data.SmallFont;
                        break;
                    case "大号字体":
                        titleFont = config_data.BigFont;
                        break;
                    default:
                        titleFont = config_data.MiddleFont;
                        break;
                }

                // The content font defaults to the small size, and unrecognised names also fall to
                // small.
                typeName = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketContentFont) ? "小号字体" : SysPara.Instance.setupPrintPageSet.TicketContentFont.Trim();
                switch (typeName)
                {
                    case "大号字体":
                        contentFont = config_data.BigFont;
                        break;
                    case "中号字体":
                        contentFont = config_data.MiddleFont;
                        break;
                    default:
                        contentFont = config_data.SmallFont;
                        break;
                }

                // Last guard so that neither font is null when the method returns normally.
                if (titleFont == null) titleFont = new Font("宋体", 12, FontStyle.Bold);
                if (contentFont == null) contentFont = new Font("宋体", 8.8f, FontStyle.Bold);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Converts ticket text to Traditional Chinese only when IsTraditional is set and the text
        /// is not empty. Otherwise it returns the ToStringEx(true) form of the text unchanged.
        /// </summary>
        private string ToTraditionalChinese(string txt)
        {
            string result = txt.ToStringEx(true);
            if (SysPara.Instance.setupPrintPageSet.IsTraditional && result != "")
            {
                result = result.ToTraditionalChinese();
            }
            return result;
        }

        #endregion
    }
}
