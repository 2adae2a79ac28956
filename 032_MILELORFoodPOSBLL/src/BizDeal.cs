/*
 * Records and reports cashier shifts on a POS terminal: it opens a shift, fetches and stores the
 * current shift number, posts the closing totals, reads shift and sales summaries back, and builds
 * and prints the shift-handover slip. Each request goes through AliSrvProxy when
 * SysParam.IsCloudModel is set and through PosProxy otherwise, except GetNewDeal_No and the member
 * figures in GetDealOff, which always use AliSrvProxy. GetDealNo writes the shift number into
 * SysParam.DealNo, and GetDealNow, DealOff, GetDealOff and PrintDeal read it back, so GetDealNo
 * has to succeed first for those to address the right shift. PrintDeal assembles a list of
 * PrintText blocks, using GetDealOffCls and GetDealOffItem for the category and item tables, then
 * sends it to the configured printer mode. Most methods catch exceptions and report them through a
 * failed result, a partial list, null or errMsg rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Food.POS.Device.ThreadPrint;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// Holds no fields; each method reads terminal identity (softId, operId, Jh, BranchNo) from the
    /// static SysParam and builds a fresh request object on every call.
    /// </summary>
    public class BizDeal
    {
        /// <summary>
        /// Opens a shift with the given starting amount. When NewdealNo is null, empty or
        /// whitespace, a shift number is built locally by concatenating SysParam.BranchNo,
        /// SysParam.Jh, DateTimeEx.GetShortDate and DateTimeEx.GetNowTime; otherwise NewdealNo is
        /// used as given. The number is returned in oResult, and SysParam.DealNo is not changed
        /// here.
        /// </summary>
        public BizResult DealOn(decimal dealAmt, string NewdealNo)
        {
            var result = new BizResult();
            string dealNo = string.Empty;
            var pParam = new pos_deal();
            try
            {
                //得到单据号多加一个收银机号
                if (string.IsNullOrWhiteSpace(NewdealNo))
                {
                    dealNo = SysParam.BranchNo + SysParam.Jh + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime; ///数据库存储过程里面不在加机号
                }
                else
                    dealNo = NewdealNo;

                // The request carries the opening amount as work_amt and the local clock as
                // start_date, with appr_flag "0".
                pParam.softid = SysParam.softId;
                pParam.bizType = BizType.InsertOne;
                pParam.oper_id = SysParam.operId;
                pParam.jh_no = SysParam.Jh;
                pParam.deal_no = dealNo;
                pParam.work_amt = dealAmt;
                pParam.start_date =DateTime.Now;
                pParam.appr_flag = "0";
                // branch_no keeps only the first four characters of BranchNo, while the generated
                // shift number uses the full value; a BranchNo shorter than four characters makes
                // Substring throw, which the catch turns into a failed result.
                pParam.branch_no = SysParam.BranchNo.Substring(0, 4);
                //////云端模式走中心服务
                if (SysParam.IsCloudModel)
                {
                    // PosParam001 serves opening, numbering and current-shift reads, told apart by
                    // bizType: InsertOne here, No in GetDealNo and GetNow in GetDealNow.
                    result=AliSrvProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.PosParam001, pParam);
                }
                else
                {
                    result = PosProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.PosParam001, pParam);
                }
                // oResult is overwritten with the shift number whenever the proxy call returns,
                // including when the service reported bResult false, so callers must check bResult
                // before relying on it.
                result.oResult = dealNo;
            }
            catch (System.Exception ex)
            {
                // Any exception, whether from building the request or from the proxy, comes back
                // as bResult false with the message, and is logged to both Log and BizLog.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);

            }

            return result;
        }
        /// <summary>
        /// Asks the service for the current shift number of this operator and machine and stores it
        /// in SysParam.DealNo, the shared value later read by GetDealNow, DealOff, GetDealOff and
        /// PrintDeal.
        /// </summary>
        public BizResult GetDealNo()
        {
            var result = new BizResult();
            var pParam = new pos_deal();
            try
            {

                pParam.softid = SysParam.softId;
                pParam.bizType = BizType.No;
                pParam.oper_id = SysParam.operId;
                pParam.jh_no = SysParam.Jh;
                pParam.branch_no = SysParam.BranchNo;
                //////云端模式走中心服务
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.PosParam001, pParam);
                }
                else
                    result = PosProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.PosParam001, pParam);
                // On a failed result SysParam.DealNo is cleared to an empty string so an earlier
                // number is not reused; if the proxy call throws, this line is skipped and
                // SysParam.DealNo keeps its previous value.
                SysParam.DealNo = result.bResult ? result.oResult.ToStringEx() : string.Empty;
            }
            catch (System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);

            }
            return result;
        }

        /// <summary>
        /// Fetches the record of the current shift identified by SysParam.DealNo, so it depends on
        /// GetDealNo having run.
        /// </summary>
        public PageQueryResult<pos_deal> GetDealNow()
        {
            var result = new PageQueryResult<pos_deal>();
            string where = string.Empty, order = string.Empty;
            var pParam = new pos_deal();
            try
            {

                pParam.bizType = BizType.GetNow;
                pParam.softid = SysParam.softId;
                pParam.jh_no = SysParam.Jh;
                pParam.branch_no = SysParam.BranchNo;
                pParam.deal_no = SysParam.DealNo;
                pParam.iPageSize = -1;
                //////云端模式走中心服务
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_deal>(MILELOR.Food.Model.pubQueryModel.PosParam001, pParam);
                }
                else
                    result = PosProxy.WebRequestQuery<pos_deal>(MILELOR.Food.Model.pubQueryModel.PosParam001, pParam);
            }
            catch (System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }
        /// <summary>
        /// 结账处理
        /// </summary>
        /// <param name="dealInfo"></param>
        /// <returns></returns>
        public BizResult DealOff(pos_dealStaticParam dealInfo)
        {
            // Posts the closing totals in dealInfo to PosParam002. dealInfo is changed in place:
            // its identity fields are overwritten from SysParam, so any softId, operId, jhNo,
            // dealNo or branchNo the caller set is replaced.
            var result = new BizResult();

            try
            {
                dealInfo.softId = SysParam.softId;
                dealInfo.bizType = BizType.InsertOne;
                dealInfo.operId = SysParam.operId;
                dealInfo.jhNo = SysParam.Jh;
                // The shift closed is always the one in SysParam.DealNo; if GetDealNo failed and
                // left it empty, an empty number is sent.
                dealInfo.dealNo = SysParam.DealNo;
                // As in DealOn, only the first four characters of BranchNo are sent, and a shorter
                // BranchNo throws into the catch.
                dealInfo.branchNo = SysParam.BranchNo.Substring(0,4);
                //////云端模式走中心服务
                if (SysParam.IsCloudModel)
                {
                    // PosParam002 is the same query model that GetDealOff reads the shift summary
                    // back from.
                    result = AliSrvProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.PosParam002, dealInfo);
                }
                else
                {
                    result = PosProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.PosParam002, dealInfo);
                }
            }
            catch (System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);

            }
            return result;
        }
        /// <summary>
        /// 查询交班统计
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<pos_dealStaticParam> GetDealOff(string dealno = "")
        {
            // Reads the shift summary from PosParam002, then merges member recharge figures from a
            // second query on PosParam015 into it.
            var result = new PageQueryResult<pos_dealStaticParam>();
            PageQueryResult<pos_dealStaticParam> result1 = new PageQueryResult<pos_dealStaticParam>();
            var pParam = new pos_dealStaticParam();
            try
            {
                pParam.softId = SysParam.softId;
                pParam.branchNo = SysParam.BranchNo;
                pParam.operId = SysParam.operId;
                pParam.jhNo = SysParam.Jh;
                // Only an exact "" falls back to SysParam.DealNo; a whitespace-only or null dealno
                // is sent as given.
                if (dealno != "")
                {
                    pParam.dealNo = dealno;
                }
                else
                {
                    pParam.dealNo = SysParam.DealNo;
                }
                pParam.bizType = BizType.GetNow;
                //////云端模式走中心服务
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_dealStaticParam>(MILELOR.Food.Model.pubQueryModel.PosParam002, pParam);
                }
                else
                    result = PosProxy.WebRequestQuery<pos_dealStaticParam>(MILELOR.Food.Model.pubQueryModel.PosParam002, pParam);
                // Find is set to false on the same request object before it is reused for the
                // member query.
                pParam.Find = false;
                // This second request always goes through AliSrvProxy, whether or not cloud mode
                // is on.
                result1 = AliSrvProxy.WebRequestQuery<pos_dealStaticParam>(MILELOR.Food.Model.pubQueryModel.PosParam015, pParam);
                // Only the four member fields are copied from the second result; if the first
                // query returned no Result, the assignment throws and the catch marks the whole
                // result failed.
                if (result1.Result != null)
                {
                    result.Result.vipGiveAmt = result1.Result.vipGiveAmt;
                    result.Result.vipPayAmt = result1.Result.vipPayAmt;
                    result.Result.vipPayQty = result1.Result.vipPayQty;
                    result.Result.dealVipLst = result1.Result.dealVipLst;
                }
            }
            catch (System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);

            }
            return result;

        }
        /// <summary>
        /// Builds the handover slip from result and prints it, returning the print outcome and
        /// passing printer or build errors out through errMsg. isPrintAmt replaces many amounts
        /// with "******", isUpAmt folds the shift's workAmt into the cash figures, clsLst and
        /// itemLst add the category and item tables when not null, a non-blank dealno marks the
        /// slip as a reprint, and showunit adds units to item quantities.
        /// </summary>
        public bool PrintDeal(pos_dealStaticParam result, bool isPrintAmt, bool isUpAmt, List<dealNowOfCls> clsLst, List<dealNowOfItem> itemLst, ref string errMsg, string dealno = "", bool showunit = false)
        {
            BizBranch bizBranch = new BizBranch();
            System.Text.StringBuilder sbPrint = new System.Text.StringBuilder();
            System.Text.StringBuilder sbSoftName = new System.Text.StringBuilder();
            //是否打印会员流水
            bool flag = MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.IsPrintVipDealOff;

            // Blocks are appended in print order; each block is a separate PrintText so the
            // branch-name header can carry its own center, big and bold styling.
            List<PrintText> LstText = new List<PrintText>();
            //是否打印微信支付流水
            List<bi_payinfoParam> lstpayinfo = new List<bi_payinfoParam>();
            // Payment-method settings for all pay ways (is_All) are loaded up front; in the pay
            // loop below, any pay way whose setting has pay_flag "0" is left out.
            MILELOR.Food.Model.bi_payinfoParam paraminfo = new bi_payinfoParam();
            paraminfo.softid = SysParam.softId;
            paraminfo.is_All = true;
            var resultinfo = MILELOR.Food.POS.BLL.BizPay.GetPayInfoValue(paraminfo);
            if (resultinfo != null && resultinfo.LstResult != null && resultinfo.LstResult.Count > 0)
                lstpayinfo = resultinfo.LstResult;

            // The branch name is printed as a heading only when the setup flag is on and the name
            // lookup returns non-blank text.
            if (PosConfig.PosInstance.PrintSetup.IsPrintSoftName)
            {
                string branch_name = bizBranch.GetBranch_name(SysParam.BranchNo);
                if (!string.IsNullOrWhiteSpace(branch_name))
                {
                    sbSoftName.AppendFormat("{0}\n", branch_name);
                    LstText.Add(new PrintText()
                    {
                        text = sbSoftName.ToStringEx(),
                        isCenter = true,
                        isBig = true,
                        isBold = true
                    });
                    // sbSoftName is replaced so the title appended later does not repeat the
                    // branch name.
                    sbSoftName = new System.Text.StringBuilder();
                }
            }
            // Default title; it becomes the reprint title when dealno is supplied, and the
            // variable is reused after the try block to hold the printer mode name.
            string title = "交班单";
            try
            {
                string strDealBegin = result.dealBegin.ToStringEx();
                string strDealEnd = result.endDate.ToStringEx();
                string strOrderQTY = result.orderQty.ToStringEx();

                decimal dec_SaleAmt = result.saleAmt;
                decimal dec_RetAmt = Math.Abs(result.retAmt);
                List<dealNowOfPay> dealPayLst = result.dealPayLst.CopyList<List<dealNowOfPay>>();
                decimal dec_DisAmt = result.disAmt;

                // dec_Other starts at zero and accumulates the payAmt of each printed pay line.
                decimal dec_Other = new decimal(0);

                List<dealNowOfVip> dealVipLst = result.dealVipLst;//会员卡信息
                int vipNum = result.vipPayQty;//会员卡充值笔数
                decimal vipAmt = result.vipPayAmt;//会员卡充值总金额
                decimal vipSpareCash = result.vipGiveAmt;//会员赠送总金额
                decimal dec_solveAmt = result.realAtm;//需缴纳金额
                decimal dec_deskAmt = result.deskAmt;
                decimal dec_freeAmt = result.dealDesk.service_amt;
                decimal dec_mlAmt = result.dealDesk.cover_amt;
                decimal dec_jfAmt = result.dealDesk.mincons_amt;
                decimal vipGiveAmt = result.saleGiveAmt;
                decimal spare_mlamt = result.mlAmt;
                decimal dec_spare_free = result.freeAmt;
                decimal spec_amtfree = result.spec_amtfree;
                decimal dec_cp_value = result.cp_value;
                decimal dec_WorkAmt = result.workAmt;

                string strPrintA_Workamt = string.Empty;
                decimal vipAmtsum = 0;//会员充值总金额

                // Gross sales printed as the sales total: saleAmt plus saleGiveAmt plus vipPayAmt
                // minus mlAmt; e.g. 1000 + 50 + 200 - 3 = 1247.
                decimal dec_saleamt = (result.saleAmt + result.saleGiveAmt + result.vipPayAmt - result.mlAmt);
                // A blank dealno means the current shift from SysParam.DealNo; any other value
                // prints that shift number and switches the title to the reprint title.
                if (string.IsNullOrWhiteSpace(dealno))
                {
                    dealno = SysParam.DealNo;
                }
                else
                {
                    title = "重打交班单";
                }
                sbSoftName.AppendFormat("{0}\n", title);

                LstText.Add(new PrintText(sbSoftName.ToStringEx()));

                // For direct, LAN and cloud network printers the page width comes from the receipt
                // template named in BillOfAccountsName: its style text is decoded with
                // IOEDString.Out and loaded into a PosPrinter, and the width becomes printSize +
                // 5. Every other printer mode uses a fixed width of 60.
                if (MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType.Equals(MILELOR.Food.Model.PrintMode.ProjectDirect)
                    || MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType.Equals(MILELOR.Food.Model.PrintMode.NetLan)
                    || MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType.Equals(MILELOR.Food.Model.PrintMode.NetCloud))
                {
                    var tpParam4 = new MILELOR.Food.Model.PrintModel.bi_printinfoParam();
                    tpParam4.softid=SysParam.softId;
                    tpParam4.print_no = PosConfig.PosInstance.PrintSetup.BillOfAccountsName; //收银面单的模板名称
                    var mPrintcommon = new PrintCommon();
                    var mPrintDriect = new Model.PrintModel.PosPrinter();
                    var tpStyleLst4 = BizCookroomManage.SelectPrintStyle(tpParam4);
                    string mpstyleText4 = "";
                    string mpstyle4 = "";
                    // Only the first template returned is used; with none, empty style text is
                    // passed to LoadStyle.
                    if (tpStyleLst4 != null && tpStyleLst4.Count > 0)
                    {
                        mpstyleText4 = tpStyleLst4[0].print_text.ToStringEx();
                        mpstyle4 = tpStyleLst4[0].print_style;
                    }
                    if (mpstyleText4 != "")
                    {
                        string key = "YOUR_PRINT_STYLE_KEY";
                        mpstyleText4 = IOEDString.Out(mpstyleText4, key);
                    }
                    mPrintcommon.LoadStyle(mpstyleText4, ref mPrintDriect);
                    // PageWidth is stored in the shared PosConfig print style, so GetDealOffCls
                    // and GetDealOffItem, called later in this method, size their columns from
                    // this same value.
                    PosConfig.PosInstance.PrintStyle.PageWidth = mPrintDriect.printSize + 5;
                }
                else
                {
                    PosConfig.PosInstance.PrintStyle.PageWidth = 60;
                }
                // PadLeft with '=' on "\n" gives a rule of PageWidth - 11 '=' characters followed
                // by the newline; for width 60 that is 49.
                sbPrint.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
                sbPrint.AppendFormat("当班号:{0}      \n", dealno);
                sbPrint.AppendFormat("收银员:{0}  机号：{1}      \n", SysParam.operId, SysParam.Jh);
                sbPrint.AppendFormat("当班从:{0}\n", Utils.ToStrForMat(strDealBegin, "yyyy-MM-dd HH:mm:ss"));
                sbPrint.AppendFormat("    到:{0}\n", Utils.ToStrForMat(strDealEnd, "yyyy-MM-dd HH:mm:ss"));
                sbPrint.AppendFormat("结账单数:{0}\n", strOrderQTY);
                sbPrint.AppendFormat("来客人数:{0}\n", result.peopleNum);
                // The shift amount here is printed as is and is not masked by isPrintAmt.
                sbPrint.AppendFormat("当班金额:{0}\n", result.workAmt);

                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();
                // isPrintAmt hides actual sales with "******"; the free, rounding, full-reduction,
                // coupon, gift and gross lines that follow are always printed in full.
                if (isPrintAmt) strPrintA_Workamt = "******";
                else
                    strPrintA_Workamt = BizCommon.FormatPrice(dec_SaleAmt);
                sbPrint.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));

                sbPrint.AppendFormat("实销金额:{0}\n", strPrintA_Workamt);
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();
                // flag (IsPrintVipDealOff) controls all member output: this recharge line, the
                // recharge statistics block and the recharge line in the payment section.
                if (flag)
                {
                    if (isPrintAmt) strPrintA_Workamt = "******";
                    else
                        strPrintA_Workamt = BizCommon.FormatPrice(vipAmt);
                    sbPrint.AppendFormat("会员充值金额:{0}\n", strPrintA_Workamt);
                    LstText.Add(new PrintText(sbPrint.ToStringEx()));
                    sbPrint = new StringBuilder();
                }

                sbPrint.AppendFormat("免单金额:{0}\n", BizCommon.FormatPrice(dec_spare_free));
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();

                sbPrint.AppendFormat("抹零金额:{0}\n", BizCommon.FormatPrice(spare_mlamt));
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();
                sbPrint.AppendFormat("满额减现:{0}\n", BizCommon.FormatPrice(spec_amtfree));
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();
                sbPrint.AppendFormat("礼券抵扣:{0}\n", BizCommon.FormatPrice(dec_cp_value));
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();
                sbPrint.AppendFormat("赠送金额:{0}\n", BizCommon.FormatPrice(vipGiveAmt));
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();
                sbPrint.AppendFormat("销售总额:{0}\n", BizCommon.FormatPrice(dec_saleamt));
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
                sbPrint = new StringBuilder();


                // The discount block appears only when disAmt is positive. It shares its
                // StringBuilder with what follows, so it goes out with the member block, or with
                // the payment block when flag is off.
                if (dec_DisAmt > 0)
                {
                    sbPrint.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));

                    sbPrint.AppendFormat("折让金额:{0}\n", BizCommon.FormatPrice(dec_DisAmt));
                }
                if (flag)
                {
                    sbPrint.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
                    sbPrint.Append("前台会员卡充值统计\n");
                    sbPrint.AppendFormat("充值笔数:{0}\n", vipNum);
                    if (isPrintAmt) strPrintA_Workamt = "******";
                    else
                        strPrintA_Workamt = BizCommon.FormatPrice(vipAmt);
                    sbPrint.AppendFormat("充值总金额:{0}\n", strPrintA_Workamt);
                    if (isPrintAmt) strPrintA_Workamt = "******";
                    else
                        strPrintA_Workamt = BizCommon.FormatPrice(vipSpareCash);
                    sbPrint.AppendFormat("赠送金额:{0}\n", strPrintA_Workamt);
                    // Each member recharge is listed by its pay-way name; recharges with payWay
                    // "100" are also totalled into vipAmtsum, which is used only when the shift
                    // has no pay lines.
                    if (dealVipLst != null && dealVipLst.Count > 0)
                    {
                        sbPrint.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
                        sbPrint.Append("会员卡充值明细\n");
                        foreach (dealNowOfVip vip in dealVipLst)
                        {

                            strPrintA_Workamt = BizCommon.GetPos_PayWayName(vip.payWay) + "充值:";
                            string strTemp = BizCommon.FormatPrice(vip.spareCash.ToDecimal());
                            sbPrint.AppendFormat("{0}{1}\n", strPrintA_Workamt, strTemp);
                            if (vip.payWay == "100")
                                vipAmtsum += vip.spareCash.ToDecimal();
                        }
                    }
                    LstText.Add(new PrintText(sbPrint.ToStringEx()));
                    sbPrint = new StringBuilder();
                }

                // Payment section: one line per pay way, then the amount to hand in.
                sbPrint.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
                sbPrint.Append("实际应交金额明细:\n");
                //打印时现金栏里添加会员卡金额
                bool isFirst = false;
                // isFirst is set only when no pay line has payWay "100" and isUpAmt is on; it
                // makes the loop print a separate cash line carrying workAmt before the first pay
                // line, provided workAmt is positive. With no pay lines at all the loop body never
                // runs and that line is not printed.
                var q = dealPayLst.Find(p => p.payWay == "100");
                if (q == null & isUpAmt)
                {
                    isFirst = true;
                }
                foreach (dealNowOfPay dealSum in dealPayLst)
                {
                    if (isFirst && result.workAmt > 0)
                    {
                        sbPrint.AppendFormat(string.Format("现金：{0}\n", result.workAmt.ToString("0.00")));
                        isFirst = false;
                    }

                    // When a payWay "100" line exists and isUpAmt is on, workAmt is added to that
                    // line's payAmt whether or not flag is set; e.g. a 300.00 line with workAmt
                    // 200.00 prints as 500.00 and counts 500.00 toward the hand-in total.
                    if (flag && isUpAmt && dealSum.payWay == "100")
                    {
                        dealSum.payAmt = dealSum.payAmt + result.workAmt;
                    }
                    else if (dealSum.payWay == "100" && isUpAmt)
                    {
                        dealSum.payAmt = dealSum.payAmt + result.workAmt;
                    }
                    // Masking changes only the printed text; dec_Other below still sums the real
                    // payAmt.
                    if (isPrintAmt) strPrintA_Workamt = "******";
                    else
                        strPrintA_Workamt = BizCommon.FormatPrice(dealSum.payAmt);
                    // Pay ways matched in lstpayinfo with pay_flag "0" are skipped entirely: not
                    // printed and not added to dec_Other.
                    if (lstpayinfo != null && lstpayinfo.Count > 0)
                    {
                        if (lstpayinfo.Exists(x => x.pay_flag == "0" && x.pay_way == dealSum.payWay))
                        {
                            //仅反扫手机支付读取微信支付流水，因此特殊处理
                            continue;
                        }
                    }
                    dec_Other = dec_Other + dealSum.payAmt;
                    sbPrint.AppendFormat("{0}消费:{1}\n\r", dealSum.payWayName, strPrintA_Workamt);
                }
                if (flag)
                {
                    if (isPrintAmt) strPrintA_Workamt = "******";
                    else
                        strPrintA_Workamt = BizCommon.FormatPrice(vipAmt);
                    sbPrint.AppendFormat("会员充值金额:{0}\n\r", strPrintA_Workamt);
                }
                // These totals for pay ways "103" and "111" are summed over all of dealPayLst,
                // including lines skipped in the loop.
                decimal decOther = dealPayLst.Where(p => p.payWay == "103").Sum(p => p.payAmt);
                decimal decOther1 = dealPayLst.Where(p => p.payWay == "111").Sum(p => p.payAmt);

                // Amount to hand in = vipAmt + dec_Other - pay way 103 total - pay way 111 total;
                // e.g. 200 + 500 - 50 - 30 = 620. vipAmt is added even when flag is off, and this
                // figure is not masked by isPrintAmt.
                decimal decsharge = (vipAmt + dec_Other - decOther - decOther1);
                strPrintA_Workamt = BizCommon.FormatPrice(decsharge);
                sbPrint.AppendFormat("实际应交金额:{0}\n", strPrintA_Workamt);
                // With no pay lines, member printing on and a positive vipAmtsum, a final cash
                // line is added: workAmt + vipAmtsum when isUpAmt is on (e.g. 200 + 150 = 350.00),
                // otherwise vipAmtsum alone.
                if (dealPayLst.Count == 0 && flag && vipAmtsum > 0 && isUpAmt)
                {
                    sbPrint.AppendFormat(string.Format("现金：{0}", (result.workAmt + vipAmtsum).ToString("0.00")));
                }
                else if (dealPayLst.Count == 0 && flag && vipAmtsum > 0 && !isUpAmt)
                {
                    sbPrint.AppendFormat(string.Format("现金：{0}", vipAmtsum.ToString("0.00")));
                }
                LstText.Add(new PrintText(sbPrint.ToStringEx()));


                sbPrint = new StringBuilder();
                // The category and item tables are emitted only when their lists are not null; an
                // empty list still adds an empty PrintText because the helpers return no lines for
                // it.
                if (clsLst != null)
                {
                    foreach (string cls in GetDealOffCls(clsLst))
                    {
                        sbPrint.Append(cls + "\n");
                    }
                    LstText.Add(new PrintText(sbPrint.ToStringEx()));
                    sbPrint = new StringBuilder();
                }
                if (itemLst != null)
                {
                    // result.LstdealPrintItem limits which sold items are printed; see
                    // GetDealOffItem.
                    foreach (string item in GetDealOffItem(itemLst, result.LstdealPrintItem, showunit))
                    {
                        sbPrint.Append(item + "\n");
                    }
                    LstText.Add(new PrintText(sbPrint.ToStringEx()));
                    sbPrint = new StringBuilder();
                }
                sbPrint.Append("\n".PadLeft(PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
                sbPrint.Append("收银员签名      财务签名\n\n");
                sbPrint.AppendFormat("打印时间:{0}", DateTimeEx.GetNowLongDate);
                // PrintLine sets how many line feeds follow the print time, and two more are
                // always added after them.
                for (int indexLine = 0; indexLine < PosConfig.PosInstance.PrintSetup.PrintLine; indexLine++)
                {
                    sbPrint.Append("\n");
                }
                sbPrint.Append("\n");
                sbPrint.Append("\n");
                LstText.Add(new PrintText(sbPrint.ToStringEx()));
            }
            catch (System.Exception ex)
            {
                // An exception stops building the slip, but the blocks already in LstText are
                // still sent to the printer below; errMsg receives the message before the print
                // call, which also takes errMsg by ref, and the return value reflects only that
                // print call.
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);
                errMsg = ex.Message;
            }
            // title now holds the printer mode name, compared below against NetCloud by string.
            title = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
            var iRes = false;
            // Direct printing passes the template-derived PageWidth; the final fallback, which LAN
            // printing also reaches, passes width 0.
            if (MILELOR.Food.Model.PosConfig.PosInstance.PrintSetup.PrintType.Equals(MILELOR.Food.Model.PrintMode.ProjectDirect))
            {
                iRes = MILELOR.Food.POS.Device.Printer.Print(LstText, null, ref errMsg, null, null, null, PosConfig.PosInstance.PrintStyle.PageWidth, null, false, 4, false);
            }
            ///服务器本地模板打印
            else if (title.Equals(MILELOR.Food.Model.PrintMode.NetCloud.ToString()))
            {
                // Cloud printing runs BizPrint.RunIpPubPrint on a background thread with LstText
                // as its argument, and Join blocks until it finishes; iRes is set true without any
                // result from that thread.
                System.Threading.Thread printThread1 = new System.Threading.Thread(new BizPrint().RunIpPubPrint);
                printThread1.IsBackground = true;
                printThread1.Start(LstText);
                printThread1.Join();
                iRes = true;
            }
            else
                iRes = MILELOR.Food.POS.Device.Printer.Print(LstText, null, ref errMsg, null, null, null, 0, null, false, 4, false);
            return iRes;

        }

        /// <summary>
        /// Formats the category table: a rule, a header, one row per category with
        /// sold-minus-gifted quantity and amount, then a gift section listing gifted quantities.
        /// Columns are 11, 5 and 10 characters wide, with a space between quantity and amount.
        /// </summary>
        public List<string> GetDealOffCls(List<dealNowOfCls> clsLst)
        {
            List<string> result = new List<string>();
            try
            {
                // Null or empty input returns an empty list with no rule or header.
                if (clsLst != null && clsLst.Count > 0)
                {

                    result.Add("".PadLeft(MILELOR.Food.Model.PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));
                    result.Add(Utility.Print.GetPrintText("分类", "Left", 11) + Utility.Print.GetPrintText("数量", "Right", 5) + Utility.Print.GetPrintText("金额", "Right", 10));
                    // The system setting IsNotPrintDealAmt equal to "1" replaces every amount in
                    // the table with "******"; any other value prints saleAmt for sold rows and
                    // "0.00" for gifted rows.
                    if (BizSystem.GetValue("IsNotPrintDealAmt", false) == "1")
                    {
                        foreach (var item in clsLst)
                        {
                            // Rows where the gifted quantity covers all sales (e.g. saleQty 2,
                            // giveQty 2) are left out of the sold rows but still appear in the
                            // gift section.
                            if (item.saleQty - item.giveQty <= 0)
                                continue;
                            result.Add(string.Format("{0}{1} {2}", Utility.Print.GetPrintText(item.clsName, "Left", 11), Utility.Print.GetPrintText((item.saleQty - item.giveQty).ToString("0.00"), "Right", 5), Utility.Print.GetPrintText("******", "Right", 10)));
                        }
                        var result1 = clsLst.FindAll(x => x.giveQty > 0);
                        if (result1 != null && result1.Count > 0)
                        {

                            result.Add(Utility.Print.GetPrintText("【赠送】", "Left", 11));
                            foreach (var item in result1)
                            {
                                result.Add(string.Format("{0}{1} {2}", Utility.Print.GetPrintText(item.clsName, "Left", 11), Utility.Print.GetPrintText(item.giveQty.ToString("0.00"), "Right", 5), Utility.Print.GetPrintText("******", "Right", 10)));
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in clsLst)
                        {
                            if (item.saleQty - item.giveQty <= 0)
                                continue;
                            result.Add(string.Format("{0}{1} {2}", Utility.Print.GetPrintText(item.clsName, "Left", 11), Utility.Print.GetPrintText((item.saleQty - item.giveQty).ToString("0.00"), "Right", 5), Utility.Print.GetPrintText(item.saleAmt.ToString("0.00"), "Right", 10)));
                        }
                        var result1 = clsLst.FindAll(x => x.giveQty > 0);
                        if (result1 != null && result1.Count > 0)
                        {
                            result.Add(Utility.Print.GetPrintText("【赠送】", "Left", 11));
                            foreach (var item in result1)
                            {
                                result.Add(string.Format("{0}{1} {2}", Utility.Print.GetPrintText(item.clsName, "Left", 11), Utility.Print.GetPrintText(item.giveQty.ToString("0.00"), "Right", 5), Utility.Print.GetPrintText("0.00", "Right", 10)));
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // On exception the lines built so far are returned, and the exception is written
                // through Utility.Log.
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }
        /// <summary>
        /// Formats the item table like the category table, but column widths follow PageWidth and
        /// long names wrap onto their own line. When LstPrintItem has entries, only items whose
        /// itemNo matches an item_id in it appear in the sold rows; the gift section is not
        /// filtered by it.
        /// </summary>
        public List<string> GetDealOffItem(List<dealNowOfItem> itemLst, List<pos_deal_item> LstPrintItem = null, bool showunit = false)
        {
            List<string> result = new List<string>();
            try
            {
                if (itemLst != null && itemLst.Count > 0)
                {

                    result.Add("".PadLeft(MILELOR.Food.Model.PosConfig.PosInstance.PrintStyle.PageWidth - 10, '='));

                    // Usable width: PageWidth - 10, or PageWidth - 15 when PageWidth exceeds 40.
                    var maxlen = MILELOR.Food.Model.PosConfig.PosInstance.PrintStyle.PageWidth - 10;
                    if (MILELOR.Food.Model.PosConfig.PosInstance.PrintStyle.PageWidth > 40)
                    {
                        maxlen = MILELOR.Food.Model.PosConfig.PosInstance.PrintStyle.PageWidth - 15;
                    }

                    // The name column takes a third and the rest is split between quantity and
                    // amount, with the odd character going to amount; e.g. PageWidth 60 gives
                    // maxlen 45 and columns 15, 15, 15, and PageWidth 46 gives maxlen 31 and
                    // columns 10, 10, 11.
                    int len1 = maxlen / 3; int len3 = maxlen - len1; int len2 = len3 / 2; int len4 = len3 - len2;
                    var isoverleft1 = false; string stritemnameleft = string.Empty;
                    var isoverleft2 = false; string str2left = string.Empty;
                    var isoverleft4 = false; string stritemname4 = string.Empty;

                    // Header labels are all left-aligned, matching the Left alignment of the rows
                    // in the unmasked layout.
                    result.Add(Utility.Print.GetPrintText("商品", "Left", len1) + Utility.Print.GetPrintText("数量", "Left", len2) + Utility.Print.GetPrintText("金额", "Left", len4));
                    if (BizSystem.GetValue("IsNotPrintDealAmt", false) == "1")
                    {
                        foreach (var item in itemLst)
                        {
                            if (LstPrintItem != null && LstPrintItem.Count > 0)
                            {
                                if (!LstPrintItem.Exists(x => x.item_id == item.itemNo))
                                    continue;
                            }
                            if (item.saleQty - item.giveQty <= 0)
                                continue;
                            // When GetPrintText reports through isoverleft1 that the name does not
                            // fit len1, the row is printed as the full name, a line break, and the
                            // figures on the next line.
                            stritemnameleft = Utility.Print.GetPrintText(item.itemName, "Left", len1, ref isoverleft1);
                            if (isoverleft1)
                            {
                                str2left = (item.saleQty - item.giveQty).ToString("0.00");
                                // In the masked layout a wrapped row right-aligns the quantity in
                                // len1 + 6 characters; if that overflows too, the raw quantity
                                // text is used.
                                string str3left = Utility.Print.GetPrintText(str2left, "Right", len1 + 6, ref isoverleft2);
                                if (isoverleft2) str3left = str2left;

                                string str4Left = Utility.Print.GetPrintText("******", "Right", len4, ref isoverleft4);
                                if (isoverleft4)
                                {
                                    str4Left = "******";
                                }
                                string str5Left = str3left + str4Left;
                                result.Add(item.itemName + "\n" + str5Left);
                            }
                            else
                            {
                                str2left = (item.saleQty - item.giveQty).ToString("0.00");
                                str2left = Utility.Print.GetPrintText(str2left, "Left", len2, ref isoverleft2);
                                if (isoverleft2) str2left = (item.saleQty - item.giveQty).ToString("0.00");
                                string str4Left = Utility.Print.GetPrintText("******", "Left", len4);

                                result.Add(string.Format("{0}{1}{2}", Utility.Print.GetPrintText(item.itemName, "Left", len1),
                                        str2left,
                                       str4Left));
                            }
                        }
                        // Gift rows in the masked layout use the same wrapping, with the quantity
                        // right-aligned in len1 + 6 characters.
                        var result1 = itemLst.FindAll(x => x.giveQty > 0);
                        if (result1 != null && result1.Count > 0)
                        {
                            result.Add(Utility.Print.GetPrintText("【赠送】", "Left", len1));
                            foreach (var item in result1)
                            {
                                // In the masked layout the unit suffix is added only to gift
                                // quantities; sold quantities never carry it.
                                string giveQty = item.giveQty.ToString("0.00") + (!showunit || string.IsNullOrEmpty(item.Unit_no) ? "" : ("(" + item.Unit_no + ")"));
                                stritemnameleft = Utility.Print.GetPrintText(item.itemName, "Left", len1, ref isoverleft1);
                                if (isoverleft1)
                                {
                                    str2left = Utility.Print.GetPrintText(giveQty, "Right", len1 + 6, ref isoverleft2);
                                    if (isoverleft2) str2left = giveQty;
                                    string str4Left = Utility.Print.GetPrintText("******", "Right", len4, ref isoverleft4);
                                    if (isoverleft4)
                                    {
                                        str4Left = "******";
                                    }
                                    string str5Left = str2left + str4Left;
                                    result.Add(item.itemName + "\n" + str5Left);
                                }
                                else
                                {
                                    str2left = Utility.Print.GetPrintText(giveQty, "Left", len2, ref isoverleft2);
                                    if (isoverleft2) str2left = giveQty;
                                    result.Add(string.Format("{0}{1}{2}", Utility.Print.GetPrintText(item.itemName, "Left", len1),
                                           str2left,
                                           Utility.Print.GetPrintText("******", "Left", len4)));
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in itemLst)
                        {
                            if (LstPrintItem != null && LstPrintItem.Count > 0)
                            {
                                if (!LstPrintItem.Exists(x => x.item_id == item.itemNo))
                                    continue;
                            }
                            if (item.saleQty - item.giveQty <= 0)
                                continue;
                            // With showunit on and Unit_no not empty, the quantity gets the unit
                            // in brackets, e.g. 3.00 with unit BOX becomes 3.00(BOX).
                            string dealQty = (item.saleQty - item.giveQty).ToString("0.00") + (!showunit || string.IsNullOrEmpty(item.Unit_no) ? "" : ("(" + item.Unit_no + ")"));
                            stritemnameleft = Utility.Print.GetPrintText(item.itemName, "Left", len1, ref isoverleft1);
                            if (isoverleft1)
                            {
                                // A wrapped sold row leaves the name column blank on its second
                                // line so quantity and amount stay under their headers.
                                string strTempLeft = Utility.Print.GetPrintText("", "Left", len1);
                                string str2Left = Utility.Print.GetPrintText(dealQty, "Left", len2);
                                string str4Left = item.saleAmt.ToString("0.00");
                                str4Left = Utility.Print.GetPrintText(str4Left, "Left", len4, ref isoverleft4);
                                if (isoverleft4) str4Left = item.saleAmt.ToString("0.00");
                                string str5Left = strTempLeft + str2Left + str4Left;
                                result.Add(item.itemName + "\n" + str5Left);
                            }
                            else
                            {
                                string str4Left = Utility.Print.GetPrintText(item.saleAmt.ToString("0.00"), "Left", len4, ref isoverleft4);
                                if (isoverleft4) str4Left = item.saleAmt.ToString("0.00");
                                result.Add(string.Format("{0}{1}{2}", stritemnameleft,
                                       Utility.Print.GetPrintText(dealQty, "Left", len2),
                                       str4Left));
                            }
                        }
                        // Gifted items are listed with amount 0.00; a wrapped gift row
                        // right-aligns the quantity in len1 + 2 characters instead of keeping the
                        // column layout.
                        var result1 = itemLst.FindAll(x => x.giveQty > 0);
                        if (result1 != null && result1.Count > 0)
                        {
                            result.Add(Utility.Print.GetPrintText("【赠送】", "Left", len1));
                            foreach (var item in result1)
                            {
                                string dealQty = item.giveQty.ToString("0.00") + (!showunit || string.IsNullOrEmpty(item.Unit_no) ? "" : ("(" + item.Unit_no + ")"));
                                stritemnameleft = Utility.Print.GetPrintText(item.itemName, "Left", len1, ref isoverleft1);
                                if (isoverleft1)
                                {
                                    string strTempLeft = Utility.Print.GetPrintText(dealQty, "Right", len1 + 2);
                                    string str4Left = Utility.Print.GetPrintText("0.00", "Right", len4, ref isoverleft4);
                                    if (isoverleft4) str4Left = "0.00";
                                    string str5Left = strTempLeft + str4Left;
                                    result.Add(item.itemName + "\n" + str5Left);
                                }
                                else
                                {
                                    result.Add(string.Format("{0}{1}{2}", stritemnameleft,
                                          Utility.Print.GetPrintText(dealQty, "Left", len2),
                                          Utility.Print.GetPrintText("0.00", "Left", len4)));

                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // As in GetDealOffCls, an exception returns the lines built so far.
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }
        /// <summary>
        /// 查询交班统计
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<pos_deal> QueryDealList(string deal_no = "")
        {
            var result = new PageQueryResult<pos_deal>();
            string where = string.Empty, order = string.Empty;
            var pParam = new pos_deal();
            try
            {
                // Lists shift records for this machine and branch via PosParam003, passing deal_no
                // through as given, including the default empty string.
                pParam.bizType = BizType.Deal_List_Query;
                pParam.softid = SysParam.softId;
                pParam.jh_no = SysParam.Jh;
                pParam.branch_no = SysParam.BranchNo;
                pParam.deal_no = deal_no;
                pParam.iPageSize = -1;
                if (SysParam.IsCloudModel)
                    result = AliSrvProxy.WebRequestQuery<pos_deal>(MILELOR.Food.Model.pubQueryModel.PosParam003, pParam);
                else
                    result = PosProxy.WebRequestQuery<pos_deal>(MILELOR.Food.Model.pubQueryModel.PosParam003, pParam);
            }
            catch (System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }
        public PageQueryResult<pos_dealflow> QueryDealDetail(string deal_no)
        {
            var result = new PageQueryResult<pos_dealflow>();
            string where = string.Empty, order = string.Empty;
            var pParam = new pos_dealflow();
            try
            {
                // Reads the detail records of one shift from SspParam002 by deal_no and softid
                // only, without branch or machine filters.
                pParam.bizType = BizType.Simple_Query;
                pParam.softid = SysParam.softId;
                pParam.deal_no = deal_no;
                if (SysParam.IsCloudModel)
                    result = AliSrvProxy.WebRequestQuery<pos_dealflow>(MILELOR.Food.Model.pubQueryModel.SspParam002, pParam);
                else
                    result = PosProxy.WebRequestQuery<pos_dealflow>(MILELOR.Food.Model.pubQueryModel.SspParam002, pParam);
            }
            catch (System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
                BizLog.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }

        /// <summary>
        /// Requests a new shift number via PosParam003 with Get_Deal_No. This call always goes
        /// through AliSrvProxy, and on exception it returns the message without writing to Log or
        /// BizLog.
        /// </summary>
        public BizResult GetNewDeal_No()
        {
            var result = new BizResult();
            var pParam = new pos_deal();
            try
            {

                pParam.bizType = BizType.Get_Deal_No;
                pParam.softid = SysParam.softId;
                pParam.jh_no = SysParam.Jh;
                pParam.branch_no = SysParam.BranchNo;
                result = AliSrvProxy.WebRequest(MILELOR.Food.Model.pubQueryModel.PosParam003, pParam);

            }
            catch (System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        ///读取台帐头记录
        /// </summary>
        /// <param name="softid">软件编号</param>
        /// <param name="sheetNo">单号</param>
        /// <returns></returns>
        public pos_master SelectPosMaster(int softid, string sheetNo)
        {
            // Reads one master record by softid and sheet number via PosParam012; returns null
            // when the request throws, otherwise whatever Result the query holds.
            PageQueryResult<pos_master> result = null;
            pos_master ret_master = null;
            try
            {
                ///是否采用云脚印方式
                var pParam = new pos_master();
                pParam.softid = softid;
                pParam.sheet_no = sheetNo;
                pParam.bizType = BizType.GetNow;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_master>(MILELOR.Food.Model.pubQueryModel.PosParam012, pParam);
                }
                else
                    result = PosProxy.WebRequestQuery<pos_master>(MILELOR.Food.Model.pubQueryModel.PosParam012, pParam);
                ret_master = result.Result;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizDeal), ex);
            }
            return ret_master;
        }
    }
}
