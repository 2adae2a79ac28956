/*
 * Builds and prints shift-handover slips (交班单) and reads shift records for this terminal. One
 * PrintDeal overload fills a PrintDealOff model from system settings and hands it to
 * NewDrivePrinter. The other writes the whole slip as text into two StringBuilders, a header with
 * branch and title and a body with amounts, and passes both to Printer.Print. Both overloads read
 * global settings through SysPara and use the same test on softid 126993 or 130813, the operator
 * id and the grant string to decide whether amounts print as ******. The remaining methods turn
 * DataTables from the data layer into pos_deal objects with dates formatted as yyyy-MM-dd
 * HH:mm:ss. GetDealOffList tries a remote request first when SysPara.Net is set and falls back to
 * the local table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 交班数据处理
    /// </summary>
    public partial class BizDeal
    {
        /// <summary>
        /// 打印交班单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool PrintDeal(PrintDealOff data, ref string errMsg)
        {
            // Stays false unless the printer driver reports success, so any exception returns
            // false with errMsg set to the exception message.
            bool isReturn = false;
            try
            {
                // Read from setup on every call, overwriting whatever the caller put in this
                // field.
                data.IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;
                // Defaults to true and turns false only for softid 126993 or 130813 when the
                // operator id is not "1001" and the lower-cased grant string contains "bt". This
                // is the same test that sets isAllPrint to false in the other overload.
                data.DZisNotPrintAmt = true;
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bt"))
                    {
                        data.DZisNotPrintAmt = false;
                    }
                }
                // Title precedence: a blank dealno keeps 交班单 and is filled with the current
                // SysPara.DealNo, and a supplied dealno makes it a reprint. isPrePrint overrides
                // both, so a reprint that is also a pre-print is titled 预打交班单.
                data.Title = "交班单";
                if (string.IsNullOrWhiteSpace(data.dealno))
                {
                    data.dealno = SysPara.DealNo;
                }
                else
                {
                    data.Title = "重打交班单";
                }
                if (data.isPrePrint)
                {
                    data.Title = "预打交班单";
                }
                // SoftName is set only when IsPrintSoftName is on and a non-blank branch name
                // comes back; otherwise the caller's value stays. For example, branch name X with
                // BranchNo 001 gives "X[001]\n".
                if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
                {
                    string strbranchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(strbranchName))
                    {
                        data.SoftName = string.Format("{0}[{1}]\n", strbranchName, SysPara.BranchNo);
                    }
                }
                // Runs after dealno has been defaulted, so a blank dealno totals the current shift
                // rather than an empty number.
                data.SaleSumTotal = GetSaleSumTotal(data.dealno);
                data.IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;
                // DealZKRange is copied only for the FAST_FOOD_PAY trade combined with one of the
                // two softids; in every other case the model keeps its existing value.
                if (SysPara.Trade == PosTrade.FAST_FOOD_PAY && (SysPara.softid == 126993 || SysPara.softid == 130813))
                {
                    data.DealZKRange = SysPara.Instance.setupFoodSet.DealZKRange;
                }
                data.ItemOther = new BizItemOther().GetAll();
                // The driver receives the fully populated model; its result flag and error text
                // are copied back only after Print returns.
                NewDrivePrinter drive = new NewDrivePrinter(data);
                drive.Print();
                isReturn = drive.result;
                errMsg = drive.errMsg;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                errMsg = ex.Message;
            }
            return isReturn;
        }




        /// <summary>
        /// 打印交班单
        /// </summary>
        /// <param name="dealsums"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="paysum"></param>
        /// <param name="yjamt"></param>
        /// <param name="workAmt">当班钱箱金额</param>
        /// <param name="factAmt">实际上交金额</param>
        /// <param name="returnAmt">退货支付金额</param>
        /// <param name="vipFullAmt">会员卡充值</param>
        /// <param name="vipGiveAmt">赠送金额</param>
        /// <param name="orderSum">开单张数</param>
        /// <param name="vipSum">充值笔数</param>
        /// <param name="flowlist">充值明细</param>
        /// <param name="addlist">会员卡充值加金额明细</param>
        /// <param name="vipAddAmt">会员卡充值加入的金额</param>
        /// <param name="vipAddAmtSum">会员卡充值加入的笔数</param>
        /// <param name="errMsg">打印错误信息</param>
        /// <param name="yfSum">预付款单据</param>
        /// <param name="tList">订金统计方式</param>
        /// <param name="printTotal">抽成统计</param>
        /// <param name="isShowOrderGoods">是否显示菜品订金统计</param>
        /// <param name="dealno">重打交班单传入的交班号</param>
        /// <param name="printSaleManTotal">营业员抽成统计方法</param>
        /// <param name="isReadyPrint">是否为预打印交班单 1表示是预打印交班单</param>
        /// <param name="vippay">会员还款</param>
        /// <param name="vipnopay">会员免付款</param>
        /// <returns></returns>
        public bool PrintDeal(List<pos_v_dealpay_sum> dealsums, string beginDate, string endDate, decimal paysum,
            decimal yjamt, decimal yhamt, decimal mlamt, decimal returnAmt, decimal vipFullAmt, decimal vipGiveAmt,
            int orderSum, int vipSum, bool isPrintAmt, List<vip_infoResult> flowlist, List<string> printTotal, List<string> printSaleManTotal, bool isShowOrderGoods, List<pos_payorderResult> tList, int yfSum, List<vip_infoResult> addlist, decimal vipAddAmt, int vipAddAmtSum, ref string errMsg, string dealno = "", int isReadyPrint = 0, decimal workAmt = 0, decimal factAmt = 0, List<string> zkSales = null, List<vip_infoResult> vippay = null, List<vip_infoResult> vipnopay = null, bool printNorCash = false,pos_payorderAmt payorderAmt=null)
        {
            // sbSoftName holds the header (optional branch line, then the title) and sb holds the
            // body. They stay separate until both are handed to Printer.Print at the end.
            StringBuilder sb = new StringBuilder();
            StringBuilder sbSoftName = new StringBuilder();
            // Read once here; it decides whether the whole top-up and add-amount block further
            // down is included.
            bool isPrintVip = SysPara.Instance.setupOpSet.IsPrintVipDealOff;
            string titleStr;
            // This branch lookup runs before the try block, so an exception from GetBranch_name
            // reaches the caller instead of producing a false return.
            if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
            {
                string strbranchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                if (!string.IsNullOrWhiteSpace(strbranchName))
                {
                    sbSoftName.AppendFormat("{0}[{1}]\n", strbranchName, SysPara.BranchNo);
                }
            }
            titleStr = "交班单";
            try
            {
                // isAllPrint matters only for softid 126993 or 130813. For those two it replaces
                // isPrintAmt and IsHideXJ as the masking switch, and it becomes false under the
                // operator-id and "bt" grant test.
                bool isAllPrint = true;
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bt"))
                    {
                        isAllPrint = false;
                    }
                }
                string printAmtStr = string.Empty;
                // Same title precedence as the model-based overload, except that any non-zero
                // isReadyPrint selects the pre-print title.
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysPara.DealNo;
                }
                else
                {
                    titleStr = "重打交班单";
                }
                if (!isReadyPrint.Equals(0))
                {
                    titleStr = "预打交班单";
                }
                sbSoftName.AppendFormat("{0}\n", titleStr);
                // Separator line: PadLeft on "\n" to PageWidth - 10 gives PageWidth - 11 '='
                // characters followed by the newline, so PageWidth 42 gives 31 '='. A PageWidth
                // below 10 makes the width negative, PadLeft throws, and the catch returns false.
                sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                sb.AppendFormat("当班号:{0}      \n", dealno);
                // Operator names of four or more characters push the terminal number onto its own
                // line so the line does not run past the page width.
                if (SysPara.operName.Length >= 4)
                {
                    sb.AppendFormat("收银员:{0}[{1}]      \n", SysPara.operName, SysPara.operId);
                    sb.AppendFormat("  机号:{0}      \n", SysPara.Jh);
                }
                else
                {
                    sb.AppendFormat("收银员:{0}[{1}]  机号:{2}      \n", SysPara.operName, SysPara.operId, SysPara.Jh);
                }
                // The "HH" pattern is a 24-hour clock, so 13:05 and 01:05 print differently.
                sb.AppendFormat("当班从:{0}\n", beginDate.ToStrForMat("yyyy-MM-dd HH:mm:ss"));
                sb.AppendFormat("    至:{0}\n", endDate.ToStrForMat("yyyy-MM-dd HH:mm:ss"));
                sb.AppendFormat("开单张数:{0}\n", orderSum);
                // The sale count is queried again using the defaulted dealno rather than being
                // passed in by the caller.
                sb.AppendFormat("销售总数量:{0}\n", GetSaleSumTotal(dealno));
                //判断钱箱是否为空
                if (workAmt > 0) sb.AppendFormat("当班钱箱金额:(人民币){0}\n", workAmt.ToStringAmtEx());
                // Masking rule, repeated for most amounts below: for the two softids, mask when
                // isAllPrint is false; for all others, mask when isPrintAmt is true or IsHideXJ is
                // on. A masked amount prints as ******.
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (isAllPrint)
                    {
                        printAmtStr = paysum.ToStringAmtEx();
                    }
                    else
                    {
                        printAmtStr = "******";
                    }
                }
                else
                {
                    if (isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                        printAmtStr = "******";
                    else
                        printAmtStr = paysum.ToStringAmtEx();
                }
                sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                // A negative returnAmt is the only sign of returns. It switches this label and
                // later adds a separate return line, while zero or positive keeps the plain label.
                if (returnAmt < 0)
                {
                    sb.AppendFormat("实销金额(含退货):{0}\n", printAmtStr);
                }
                else
                {
                    sb.AppendFormat("实销金额:{0}\n", printAmtStr);
                }
                // This optional line shows paysum minus mlamt under the same masking rule. For
                // example, paysum 100.00 and mlamt 0.30 print 99.70.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSSPrice)
                {
                    string sss = returnAmt < 0 ? "含退货," : "";
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = (paysum - mlamt).ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            printAmtStr = "******";
                        else
                            printAmtStr = (paysum - mlamt).ToStringAmtEx();
                    }
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    string reStr = string.Format("实收金额(" + sss + "不含抹零金额):{0}", printAmtStr);
                    // If the value Print.GetSubString returns for the one-line label reaches
                    // PageWidth - 10, a newline is put inside the label so it breaks at a fixed
                    // point instead of wherever the printer wraps.
                    if (Print.GetSubString(reStr) >= SysPara.Instance.setupPrintPageSet.PageWidth - 10)
                    {
                        sb.AppendFormat("实收金额(" + sss + "不含抹零\n金额):{0}\n", printAmtStr);
                    }
                    else
                    {
                        sb.Append(reStr + "\n");
                    }
                }

                // Each payment row is masked on its own. pay_way "100" follows isAllPrint for the
                // two softids, or IsHideXJ otherwise. pay_way "502" is masked whenever
                // IsDealOffShowVpay is off. printNorCash masks every pay_way other than "100".
                // isPrintAmt masks all rows for the other softids.
                foreach (pos_v_dealpay_sum item in dealsums)
                {
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if ((!isAllPrint && item.pay_way == "100") || (!SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay && item.pay_way == "502") || (printNorCash && item.pay_way != "100"))
                        {
                            printAmtStr = "******";
                        }
                        else
                            printAmtStr = item.paysum.ToStringAmtEx();
                    }
                    else
                    {
                        if (isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && item.pay_way == "100") || (!SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay && item.pay_way == "502") || (printNorCash && item.pay_way != "100"))
                            printAmtStr = "******";
                        else
                            printAmtStr = item.paysum.ToStringAmtEx();
                    }
                    // Rows with sheet_type "31" get the 退货支付 label; every other sheet type gets
                    // 支付.
                    if (item.sheet_type == "31")
                        sb.AppendFormat("{0}退货支付:{1}\n\r", item.pay_name, printAmtStr);
                    else
                        sb.AppendFormat("{0}支付:{1}\n\r", item.pay_name, printAmtStr);
                }
                // Printed only when mlamt is non-zero, whether positive or negative.
                if (mlamt != 0)
                {
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = mlamt.ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            printAmtStr = "******";
                        else
                            printAmtStr = mlamt.ToStringAmtEx();
                    }
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    sb.AppendFormat("付款抹零金额:{0}\n", printAmtStr);
                }
                //增加让利
                if (yhamt > 0 && SysPara.Instance.setupPrintPageSet.IsPrintZRPrice)
                {
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = yhamt.ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            printAmtStr = "******";
                        else
                            printAmtStr = yhamt.ToStringAmtEx();
                    }
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    sb.AppendFormat("折让金额:{0}\n", printAmtStr);
                }
                // Printed only for a negative returnAmt, and the value keeps its minus sign.
                if (returnAmt < 0)
                {
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = returnAmt.ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            printAmtStr = "******";
                        else
                            printAmtStr = returnAmt.ToStringAmtEx();
                    }
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    sb.AppendFormat("退货金额:{0}\n", printAmtStr);
                }

                // Everything down to the add-amount details depends on this setting; the repayment
                // and deposit blocks after it do not.
                if (isPrintVip)
                {
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    sb.Append("前台会员卡充值统计\n");
                    sb.AppendFormat("充值笔数:{0}\n", vipSum);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = vipFullAmt.ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        // For softids other than the two, the top-up totals are masked only by
                        // isPrintAmt, so IsHideXJ does not hide them.
                        if (isPrintAmt)
                            printAmtStr = "******";
                        else
                            printAmtStr = vipFullAmt.ToStringAmtEx();
                    }
                    sb.AppendFormat("充值总金额:{0}\n", printAmtStr);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = vipGiveAmt.ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt)
                            printAmtStr = "******";
                        else
                            printAmtStr = vipGiveAmt.ToStringAmtEx();
                    }
                    sb.AppendFormat("赠送金额:{0}\n", printAmtStr);
                    //明细
                    if (flowlist != null && flowlist.Count > 0)
                    {
                        sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                        sb.Append("会员卡充值明细\n");
                        string cashamt = "";
                        // Each row's spare_cash is converted with ToDecimal before formatting.
                        // Masking follows pay_way as in the payment rows, but IsDealOffShowVpay is
                        // not applied here.
                        foreach (vip_infoResult vip in flowlist)
                        {
                            printAmtStr = vip.pay_name + "充值:";
                            if (SysPara.softid == 126993 || SysPara.softid == 130813)
                            {
                                if ((vip.pay_way == "100" && !isAllPrint) || (printNorCash && vip.pay_way != "100"))
                                {
                                    cashamt = "******";
                                }
                                else
                                    cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                            }
                            else
                            {
                                if (isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && vip.pay_way == "100") || (printNorCash && vip.pay_way != "100"))
                                    cashamt = "******";
                                else
                                    cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                            }
                            sb.AppendFormat("{0}{1}\n", printAmtStr, cashamt);
                        }

                    }
                    //增加加入金额情况
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    sb.Append("积分兑换另加金额统计\n");
                    sb.AppendFormat("另加金额兑换笔数:{0}\n", vipAddAmtSum);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = vipAddAmt.ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt)
                            printAmtStr = "******";
                        else
                            printAmtStr = vipAddAmt.ToStringAmtEx();
                    }
                    sb.AppendFormat("礼品另加总金额:{0}\n", printAmtStr);
                    //明细
                    if (addlist != null && addlist.Count > 0)
                    {
                        sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                        sb.Append("另加金额明细\n");
                        // Same per-row masking as the top-up details; each label is the row's
                        // pay_name followed by a colon.
                        foreach (vip_infoResult vip in addlist)
                        {
                            printAmtStr = vip.pay_name + ":";
                            string cashamt;
                            if (SysPara.softid == 126993 || SysPara.softid == 130813)
                            {
                                if ((vip.pay_way == "100" && !isAllPrint) || (printNorCash && vip.pay_way != "100"))
                                {
                                    cashamt = "******";
                                }
                                else
                                {
                                    cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                                }
                            }
                            else
                            {
                                if (isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && vip.pay_way == "100") || (printNorCash && vip.pay_way != "100"))
                                    cashamt = "******";
                                else
                                    cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                            }
                            sb.AppendFormat("{0}{1}\n", printAmtStr, cashamt);
                        }
                    }

                }
                // The heading prints once when either list has rows; both lists then print under
                // it, repayments first.
                if ((vippay != null && vippay.Count > 0) || (vipnopay != null && vipnopay.Count > 0))
                {

                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    sb.Append("会员还款明细\n");
                }
                if (vippay != null && vippay.Count > 0)
                {
                    string cashamt = "";
                    foreach (vip_infoResult vip in vippay)
                    {
                        // Each label is built from the row's pay_name, and masking uses the same
                        // pay_way rules as the top-up details.
                        printAmtStr = vip.pay_name + "还款:";
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            if ((vip.pay_way == "100" && !isAllPrint) || (printNorCash && vip.pay_way != "100"))
                            {
                                cashamt = "******";
                            }
                            else
                                cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        else
                        {
                            if (isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && vip.pay_way == "100") || (printNorCash && vip.pay_way != "100"))
                                cashamt = "******";
                            else
                                cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        sb.AppendFormat("{0}{1}\n", printAmtStr, cashamt);
                    }

                }
                if (vipnopay != null && vipnopay.Count > 0)
                {
                    string cashamt = "";
                    foreach (vip_infoResult vip in vipnopay)
                    {
                        // Every vipnopay row uses the same fixed label whatever its pay_name, so
                        // rows are told apart only by amount.
                        printAmtStr = "免付金额:";
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            if ((vip.pay_way == "100" && !isAllPrint) || (printNorCash && vip.pay_way != "100"))
                            {
                                cashamt = "******";
                            }
                            else
                                cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        else
                        {
                            if (isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && vip.pay_way == "100") || (printNorCash && vip.pay_way != "100"))
                                cashamt = "******";
                            else
                                cashamt = vip.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        sb.AppendFormat("{0}{1}\n", printAmtStr, cashamt);
                    }
                }
                // The deposit block needs isShowOrderGoods. Inside it, tList rows whose pay_amt
                // converts to zero or less are skipped entirely.
                if (isShowOrderGoods)
                {
                    //显示订金统计
                    if (tList != null && tList.Count > 0)
                    {
                        sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                        foreach (pos_payorderResult po in tList)
                        {
                            if (po.pay_amt.ToDecimal() > 0)
                            {
                                printAmtStr = po.pay_name + ":";
                                string cashamt;
                                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                                {
                                    if ((po.pay_way == "100" && !isAllPrint) || (printNorCash && po.pay_way != "100"))
                                    {
                                        cashamt = "******";
                                    }
                                    else
                                    {
                                        cashamt = po.pay_amt.ToDecimal().ToStringAmtEx();
                                    }
                                }
                                else
                                {
                                    if (isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && po.pay_way == "100") || (printNorCash && po.pay_way != "100"))
                                        cashamt = "******";
                                    else
                                        cashamt = po.pay_amt.ToDecimal().ToStringAmtEx();
                                }
                                sb.AppendFormat("{0}{1}\n", printAmtStr, cashamt);
                            }
                        }
                    }
                    if (payorderAmt != null)
                    {
                        // The separator appears only when at least one of the two amounts is
                        // non-zero; a zero amount prints no line.
                        if (payorderAmt.RecAmt != 0 || payorderAmt.RefundAmt != 0)
                        {//显示本次订金数
                            sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                        }
                        if (payorderAmt.RecAmt != 0)
                        {
                            // Deposit amounts are masked only by isPrintAmt, for every softid,
                            // unlike the other amounts, which also check isAllPrint or IsHideXJ.
                            if (isPrintAmt)
                            {
                                sb.Append("本次收订金：******\n");
                            }
                            else
                            {
                                // The deposit received is printed as RecAmt alone; any refund
                                // prints on its own line below.
                                sb.AppendFormat("本次收订金：{0}\n", payorderAmt.RecAmt.ToStringAmtEx());
                            }
                        }
                        if (payorderAmt.RefundAmt != 0)
                        {
                            if (isPrintAmt)
                            {
                                sb.Append("本次退订金：******\n");
                            }
                            else
                            {
                                sb.AppendFormat("本次退订金：{0}\n", payorderAmt.RefundAmt.ToStringAmtEx());
                            }
                        }
                    }
                }
                // The payable yjamt line always prints, under the standard masking rule.
                sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (isAllPrint)
                    {
                        printAmtStr = yjamt.ToStringAmtEx();
                    }
                    else
                    {
                        printAmtStr = "******";
                    }
                }
                else
                {
                    if (isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                        printAmtStr = "******";
                    else
                        printAmtStr = yjamt.ToStringAmtEx();
                }
                sb.AppendFormat("实际应交金额:{0}\n", printAmtStr);
                // When factAmt is positive, two lines are added: the amount actually handed in,
                // and factAmt - yjamt. For example, 500 handed in against 520 payable gives -20.
                // For softids other than the two, the first line is masked only by isPrintAmt,
                // while the difference is also masked by IsHideXJ.
                if (factAmt > 0)
                {
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = factAmt.ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt)
                            printAmtStr = "******";
                        else
                            printAmtStr = factAmt.ToStringAmtEx();
                    }
                    sb.AppendFormat("实际上交金额:{0}\n", printAmtStr);
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (isAllPrint)
                        {
                            printAmtStr = (factAmt - yjamt).ToStringAmtEx();
                        }
                        else
                        {
                            printAmtStr = "******";
                        }
                    }
                    else
                    {
                        if (isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            printAmtStr = "******";
                        else
                            printAmtStr = (factAmt - yjamt).ToStringAmtEx();
                    }
                    sb.AppendFormat("实交应交差额:{0}\n", printAmtStr);
                }
                // The caller's pre-formatted lines are appended as they are, with no masking; a
                // null list is skipped.
                if (printTotal != null)
                {
                    foreach (string item in printTotal)
                    {
                        sb.Append(item + "\n");
                    }
                }
                if (printSaleManTotal != null)
                {
                    foreach (string item in printSaleManTotal)
                    {
                        sb.Append(item + "\n");
                    }
                }
                // The null-conditional Count makes a null zkSales compare false, so no separator
                // is printed for it.
                if (zkSales?.Count > 0)
                {
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    foreach (var item in zkSales)
                    {
                        sb.Append(item + "\n");
                    }
                }
                sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                sb.Append("收银员签名      财务签名\n\n");
                sb.AppendFormat("打印时间:{0}", DateTimeEx.GetNowLongDate);
                // Adds PrintLine blank lines to feed the paper, plus the two fixed lines after the
                // loop.
                for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                {
                    sb.Append("\n");
                }
                //兼顾其他打印机
                sb.Append("\n");
                sb.Append("\n");
            }
            catch (Exception ex)
            {
                // Nothing reaches the printer on this path; the caller gets false and the
                // exception message.
                Log.WriteLog(typeof(BizDeal), ex);
                errMsg = ex.Message;
                return false;
            }
            // The slip is sent to the printer only when building it completed; a failure returns
            // false with the exception message.
            return Printer.Print(sbSoftName.ToString(), sb.ToString(), null, ref errMsg, true);
        }

        /// <summary>
        /// 未交班的集合
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public List<pos_deal> GetNoDealNow(int softid, string operId)
        {
            // The list is returned even after a failure. The exception is logged, and rows added
            // before it stay in the list.
            List<pos_deal> list = new List<pos_deal>();
            try
            {
                pos_deal model = null;
                DataTable dts = dal.GetNoDealNow(softid, operId);
                // A null table, null Rows or zero rows leaves the list empty.
                if (dts?.Rows?.Count > 0)
                {
                    foreach (DataRow row in dts.Rows)
                    {
                        model = new pos_deal();
                        model.branch_no = row["branch_no"].TryStr();
                        model.deal_no = row["deal_no"].TryStr();
                        model.jh_no = row["jh_no"].TryStr();
                        model.oper_id = row["oper_id"].TryStr();
                        // If ToDateTimeEx yields null, the null-conditional leaves start_date null
                        // instead of throwing.
                        model.start_date = row["start_date"].ToDateTimeEx()?.ToString("yyyy-MM-dd HH:mm:ss");
                        model.work_amt = row["work_amt"].TryDecimal();
                        list.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return list;
        }

        /// <summary>
        /// 获得指定交班号的pos_deal
        /// </summary>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        public pos_deal GetDealNow(int softid, string dealNo)
        {
            // There is no try/catch here, so exceptions from the data layer reach the caller.
            DataTable dts = null;
            // The return is never null; a null table or empty result gives a pos_deal with unset
            // fields.
            pos_deal model = new pos_deal();
            dts = dal.GetDealNow(softid, dealNo);
            if (dts != null)
            {
                foreach (DataRow row in dts.Rows)
                {
                    model.branch_no = row["branch_no"].TryStr();
                    model.deal_no = row["deal_no"].TryStr();
                    model.jh_no = row["jh_no"].TryStr();
                    model.oper_id = row["oper_id"].TryStr();
                    model.start_date = row["start_date"].ToDateTimeEx()?.ToString("yyyy-MM-dd HH:mm:ss");
                    model.work_amt = row["work_amt"].TryDecimal();
                    // Only the first row is used; any further rows are ignored.
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// 已交班的班次 of this terminal, latest first: online those it uploaded to the central service (the upload
        /// deletes its own), offline its own
        /// </summary>
        public List<pos_deal> GetDealOffList()
        {
            // When SysPara.Net is set, the records are requested remotely with softid, branch and
            // terminal number. Only a successful bResult returns remote data; any failure falls
            // through to the local table, as the offline path does.
            if (SysPara.Net)
            {
                Result ret = new BizVipInfo().VipRequest(Condition.Pay退款查询附加数据, new pos_deal { softid = SysPara.softid, branch_no = SysPara.BranchNo, jh_no = SysPara.Jh }, "获取交班记录失败");
                // oResult is deserialized as it comes, so these records skip the date defaults and
                // the softid assignment that GetDealModel applies.
                if (ret.bResult) return JsonHelp.ToObject<List<pos_deal>>(ret.oResult.ToStringEx());
            }
            // Local records go through GetDealModel, so blank dates become the current time.
            return GetDealModel(dal.GetDealOffList(SysPara.softid));
        }

        /// <summary>
        /// 获得交班的Model集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pos_deal> GetDealModel(DataTable dts)
        {
            // A null table gives an empty list, never null.
            List<pos_deal> list = new List<pos_deal>();
            pos_deal model = null;
            if (dts != null)
            {
                foreach (DataRow row in dts.Rows)
                {
                    model = new pos_deal();
                    model.branch_no = row["branch_no"].TryStr();
                    model.deal_no = row["deal_no"].TryStr();
                    // A row whose end_date text is empty gets the current time as its end date;
                    // start_date below is handled the same way. Both values therefore always hold
                    // a formatted date, unless ToDateTimeEx returns null for non-empty text.
                    if (row["end_date"] != null && row["end_date"].ToStringEx(false) != "")
                    {
                        model.end_date = row["end_date"].ToDateTimeEx()?.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        model.end_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    model.jh_no = row["jh_no"].TryStr();
                    model.oper_id = row["oper_id"].TryStr();
                    if (row["start_date"] != null && row["start_date"].ToStringEx(false) != "")
                    {
                        model.start_date = row["start_date"].ToDateTimeEx()?.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        model.start_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // softid comes from SysPara, not from the row, so every record carries the
                    // running terminal's softid.
                    model.softid = SysPara.softid;
                    model.work_amt = row["work_amt"].TryDecimal();
                    list.Add(model);
                }
            }
            return list;
        }
    }
}
