/*
 * Builds and prints small receipts: member top-up, points-to-balance and points adjustment slips,
 * a table checkout-code slip and a deposit voucher. Each method assembles a list of PrintText
 * lines with big and centered flags, then sends it down one of three paths chosen by
 * PosConfig.PosInstance.PrintSetup.PrintType: ticket printing through Printer.Print with the paper
 * width, a background thread running RunIpPubPrint, or plain Printer.Print. The three member
 * methods first look up the bill print template, decode it and load it into a PosPrinter, then
 * copy its printSize into the shared temp_len field. The checkout-code and deposit methods skip
 * that step and reuse whatever temp_len already holds. Every method catches all exceptions and
 * only logs them, so callers get no sign of failure.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.POS.Device.ThreadPrint;
using MILELOR.Food.POS.Device;

namespace MILELOR.Food.POS.BLL
{
    public partial class BizPrint
    {
        /// <summary>
        /// 打印会员充值单
        /// </summary>
        /// <param name="vip_no">会员卡号</param>
        /// <param name="vip_name">会员姓名</param>
        /// <param name="fullAmt">充值金额</param>
        /// <param name="giveAmt">赠送金额</param>
        /// <param name="vip_store">剩余金额</param>
        /// <param name="payWay">付款方式</param>
        /// <param name="bz">备注</param>
        public void PrintVip(string vip_no, string vip_name, decimal fullAmt, decimal giveAmt, decimal vip_store, string payWay, string bz)
        {
            // Any exception from the template lookup, decoding or printing is logged below and
            // swallowed; if it happens before dispatch, nothing is printed.
            try
            {
                // Template query key: the software id plus the template name configured as the
                // bill-of-accounts print setup.
                MILELOR.Food.Model.PrintModel.bi_printinfoParam bi_parint = new Model.PrintModel.bi_printinfoParam();
                bi_parint.softid = SysParam.softId;          //软件标示
                bi_parint.print_no = PosConfig.PosInstance.PrintSetup.BillOfAccountsName; //被操作的打印模板
                PrintCommon printCommon = new PrintCommon();
                MILELOR.Food.Model.PrintModel.PosPrinter posPrint = new Model.PrintModel.PosPrinter();

                // Only the first returned row is used; a null or empty result leaves styles as ""
                // so the decode step is skipped.
                List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> list = BizCookroomManage.SelectPrintStyle(bi_parint);
                string styles = "";
                string print_style = "";
                if (list != null && list.Count > 0)
                {
                    styles = Utils.ToStringEx(list[0].print_text);
                    print_style = list[0].print_style;
                }
                // Decoding runs only for a non-empty template, using the key held in str_key; an
                // empty string goes straight to LoadStyle.
                if (styles != "")
                {
                    string str_key = "YOUR_KEY";
                    styles = IOEDString.Out(styles, str_key);
                }
                // LoadStyle fills posPrint through ref, and its printSize is stored in the
                // temp_len field, which the ticket-print branch passes to Printer.Print and which
                // PrintCheckCode and PrintPosDeposit later reuse without setting it.
                printCommon.LoadStyle(styles, ref posPrint);
                temp_len = posPrint.printSize;
                // Passed by ref to Printer.Print, which may write back the printer it used; the
                // value is not read afterward.
                string printer_name = string.Empty;
                List<PrintText> vipList = new List<PrintText>();
                // The title is the only centered line; every following field is a big,
                // left-aligned line with its label concatenated to the value.
                vipList.Add(new PrintText { isBig = true, isCenter = true, text = "会员充值" });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "会员卡号：" + vip_no });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "会员名称：" + vip_name });
                // Amounts use decimal.ToString() with the current culture and no fixed format, so
                // 100m prints as "100" and 100.50m as "100.50".
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "充值金额：" + fullAmt.ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "赠送金额：" + giveAmt.ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "剩余金额：" + vip_store.ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "付款方式：" + payWay });
                // The operator comes from the global SysParam.operId, not from a parameter, so it
                // reflects the currently logged-in session.
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "操作员：" + SysParam.operId });
                // The slip time is taken at print time, not at the time of the top-up itself.
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "备注：" + bz });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "签名：" });
                // Two bare "\n" entries pad the end of the slip; they must stay the last two items
                // because the ticket-print loop below relies on that position.
                for (int i = 0; i < 2; i++)
                {
                    vipList.Add(new PrintText { text = "\n" });
                }

                // PrintType decides the output path; any value other than FrankPrint or
                // ExpressIpPrint falls through to plain printing.
                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.FrankPrint))
                {
                    //票据打印
                    for (int i = 0; i < vipList.Count - 2; i++)
                    {
                        // Appends a newline to each content line but not to the two trailing
                        // padding entries; in PrintVip the list has 14 entries, so indices 0
                        // through 11 get "\n".
                        vipList[i].text += "\n";
                    }
                    // Ticket printing is the only branch that passes temp_len, the paper width
                    // taken from the loaded template.
                    Printer.Print(vipList, null, ref printer_name, null, null, null, temp_len, null, false);
                }
                else if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.ExpressIpPrint))
                {
                    //公共异步打印
                    Thread thr_print = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                    // A background thread does not keep the process alive, so a slip still
                    // printing at shutdown may be cut off; exceptions on this thread are outside
                    // the catch below.
                    thr_print.IsBackground = true;
                    // The same list object is handed to the thread, so it must not be changed
                    // after Start.
                    thr_print.Start(vipList);
                }
                else
                {
                    //普通打印
                    Printer.Print(vipList, null, ref printer_name, null, null, null);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the BizSale type rather than BizPrint.
                Log.WriteLog(typeof(BizSale), ex);
            }
        }

        //会员积分转储值
        public void PrintVipSpareAmt(string vip_no, string vip_name, decimal fullAmt, decimal Spare_amt, decimal vip_integral, decimal Orgvip_integral, string bz)
        {
            // Same template lookup, decode and dispatch sequence as PrintVip; only the slip lines
            // differ.
            try
            {
                MILELOR.Food.Model.PrintModel.bi_printinfoParam bi_parint = new Model.PrintModel.bi_printinfoParam();
                bi_parint.softid = SysParam.softId;          //软件标示
                bi_parint.print_no = PosConfig.PosInstance.PrintSetup.BillOfAccountsName; //被操作的打印模板
                PrintCommon printCommon = new PrintCommon();
                MILELOR.Food.Model.PrintModel.PosPrinter posPrint = new Model.PrintModel.PosPrinter();

                // As in PrintVip, the first template row wins and an empty result means no
                // decoding.
                List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> list = BizCookroomManage.SelectPrintStyle(bi_parint);
                string styles = "";
                string print_style = "";
                if (list != null && list.Count > 0)
                {
                    styles = Utils.ToStringEx(list[0].print_text);
                    print_style = list[0].print_style;
                }
                if (styles != "")
                {
                    string str_key = "YOUR_KEY";
                    styles = IOEDString.Out(styles, str_key);
                }
                // This also refreshes temp_len for any later checkout-code or deposit slip printed
                // with this object.
                printCommon.LoadStyle(styles, ref posPrint);
                temp_len = posPrint.printSize;
                string printer_name = string.Empty;
                List<PrintText> vipList = new List<PrintText>();
                vipList.Add(new PrintText { isBig = true, isCenter = true, text = "会员积分转储值" });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "会员卡号：" + vip_no });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "会员名称：" + vip_name });
                // fullAmt is printed under the top-up amount label and Spare_amt under remaining
                // balance; both are printed as given, with no arithmetic here.
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "充值金额：" + fullAmt.ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "剩余金额：" + Spare_amt.ToString() });
                // vip_integral is shown as points consumed and Orgvip_integral as points
                // remaining, both printed exactly as passed in.
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "消费积分：" + vip_integral.ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "剩余积分：" + Orgvip_integral.ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "操作员：" + SysParam.operId });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "备注：" + bz });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "签名：" });
                // The padding entries again stay last so the ticket loop skips them; this list has
                // 13 entries, so indices 0 through 10 get a newline.
                for (int i = 0; i < 2; i++)
                {
                    vipList.Add(new PrintText { text = "\n" });
                }

                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.FrankPrint))
                {
                    //票据打印
                    for (int i = 0; i < vipList.Count - 2; i++)
                    {
                        vipList[i].text += "\n";
                    }
                    Printer.Print(vipList, null, ref printer_name, null, null, null, temp_len, null, false);
                }
                else if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.ExpressIpPrint))
                {
                    //公共异步打印
                    Thread thr_print = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                    thr_print.IsBackground = true;
                    thr_print.Start(vipList);
                }
                else
                {
                    //普通打印
                    Printer.Print(vipList, null, ref printer_name, null, null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
            }
        }

        //会员积分
        public void PrintVIPIntegral(string vip_no, string vip_name, decimal devip_integral, decimal vip_integral, string bz)
        {
            // Same lookup and dispatch sequence as PrintVip, but with no signature line on the
            // slip.
            try
            {
                MILELOR.Food.Model.PrintModel.bi_printinfoParam bi_parint = new Model.PrintModel.bi_printinfoParam();
                bi_parint.softid = SysParam.softId;          //软件标示
                bi_parint.print_no = PosConfig.PosInstance.PrintSetup.BillOfAccountsName; //被操作的打印模板
                PrintCommon printCommon = new PrintCommon();
                MILELOR.Food.Model.PrintModel.PosPrinter posPrint = new Model.PrintModel.PosPrinter();

                List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> list = BizCookroomManage.SelectPrintStyle(bi_parint);
                string styles = "";
                string print_style = "";
                if (list != null && list.Count > 0)
                {
                    styles = Utils.ToStringEx(list[0].print_text);
                    print_style = list[0].print_style;
                }
                if (styles != "")
                {
                    string str_key = "YOUR_KEY";
                    styles = IOEDString.Out(styles, str_key);
                }
                printCommon.LoadStyle(styles, ref posPrint);
                // temp_len is set here too, before the slip lines are built.
                temp_len = posPrint.printSize;
                string printer_name = string.Empty;
                List<PrintText> vipList = new List<PrintText>();

                vipList.Add(new PrintText { isBig = true, isCenter = true, text = "会员积分" });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "会员卡号：" + vip_no });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "会员名称：" + vip_name });
                // devip_integral is the balance before the change and vip_integral is the signed
                // adjustment.
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "原始积分：" + devip_integral.ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "加减积分：" + vip_integral.ToString() });
                // Remaining points are computed here rather than passed in, for example 100 +
                // (-30) prints "70"; a positive adjustment adds points.
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "剩余积分：" + (devip_integral + vip_integral).ToString() });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "操作员：" + SysParam.operId });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                vipList.Add(new PrintText { isBig = true, isCenter = false, text = "备注：" + bz });
                // With nine content lines plus two padding entries, the ticket loop below touches
                // indices 0 through 8.
                for (int i = 0; i < 2; i++)
                {
                    vipList.Add(new PrintText { text = "\n" });
                }

                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.FrankPrint))
                {
                    //票据打印
                    for (int i = 0; i < vipList.Count - 2; i++)
                    {
                        vipList[i].text += "\n";
                    }
                    Printer.Print(vipList, null, ref printer_name, null, null, null, temp_len, null, false);
                }
                else if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.ExpressIpPrint))
                {
                    //公共异步打印
                    Thread thr_print = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                    thr_print.IsBackground = true;
                    thr_print.Start(vipList);
                }
                else
                {
                    //普通打印
                    Printer.Print(vipList, null, ref printer_name, null, null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
            }
        }

        /// <summary>
        /// 去小数点后面多余的0
        /// </summary>
        /// <param name="dec"></param>
        /// <returns></returns>
        public string DecimalDigits(decimal? dec)
        {
            // Null and zero both return "0" immediately, so a value such as 0.00m never reaches
            // the formatting checks.
            if (dec == null || dec == 0)
            {
                return "0";
            }
            // The digit count after the point is the string length minus the position of '.' minus
            // one; for "12.3456" that is 7 - 2 - 1 = 4.
            string str = Utils.ToStringEx(dec);

            // More than two decimals are rounded to two, so "12.3456" becomes "12.35"; if the
            // string has no '.', IndexOf returns -1 and the count equals the whole length, so
            // "12345" also takes this branch and prints "12345.00".
            if (str.Length - str.IndexOf('.') - 1 > 2)
            {
                return (Utils.ToDecimal(dec)).ToString("0.00");
            }
            else if (str.Length - str.IndexOf('.') - 1 == 1)
            {
                return (Utils.ToDecimal(dec)).ToString("0.0");
            }
            else
            {
                // Exactly two decimals, or a two-character whole number such as "12", are returned
                // as the converted value's string form.
                return Utils.ToStringEx(Utils.ToDecimal(dec));
            }
        }

        #region 结账码打印
        /// <summary>
        /// 结账码打印
        /// </summary>
        public void PrintCheckCode(pos_checkParam pos_check, bi_deskroom_statusParam _deskInfo)
        {
            // No template is loaded here, so the ticket branch uses whatever temp_len already
            // holds on this instance, and it can be unset if no member slip was printed first.
            try
            {
                string printer_name = string.Empty;
                List<PrintText> posCheckCode = new List<PrintText>();
                posCheckCode.Add(new PrintText { isCenter = true, isBig = true, text ="结账码" });
                // Desk number followed by its name in parentheses, for example dr_no "A01" and
                // dr_name "Hall" give "  桌台号：A01(Hall)"; a null _deskInfo throws and is only
                // logged.
                posCheckCode.Add(new PrintText { isBig = true, isCenter = false, text = "  桌台号：" + _deskInfo.dr_no + string.Format("({0})", _deskInfo.dr_name) });
                // The checkout code is printed as stored on pos_check, with no formatting or
                // check.
                posCheckCode.Add(new PrintText { isBig = true, isCenter = false, text = "  结账码：" + pos_check.checkcode });
          
                // These two padding entries must stay last; the slip has three content lines, so
                // the ticket loop adds newlines to indices 0 through 2.
                for (int i = 0; i < 2; i++)
                {
                    posCheckCode.Add(new PrintText { text = "\n" });
                }

                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.FrankPrint))
                {
                    //票据打印
                    for (int i = 0; i < posCheckCode.Count - 2; i++)
                    {
                        posCheckCode[i].text += "\n";
                    }
                    // temp_len here is not derived from this slip; it comes from an earlier
                    // member-slip call on this object, if any.
                    Printer.Print(posCheckCode, null, ref printer_name, null, null, null, temp_len, null, false);
                }
                else if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.ExpressIpPrint))
                {
                    //公共异步打印
                    Thread thr_print = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                    thr_print.IsBackground = true;
                    thr_print.Start(posCheckCode);
                }
                else
                {
                    //普通打印
                    Printer.Print(posCheckCode, null, ref printer_name, null, null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
            }

        }

        #endregion

        #region 押金凭证小票打印
        /// <summary>
        /// 押金凭证小票打印
        /// </summary>
        public void PrintPosDeposit(bi_deskroom_statusParam _deskInfo,pos_deposit posdeposit)
        {
            try
            {
                // Like PrintCheckCode, this method loads no template and depends on the existing
                // temp_len for ticket printing.
                string printer_name = string.Empty;
                List<PrintText> posDepositList = new List<PrintText>();
                // The branch name from SysParam heads the voucher, centered, above the voucher
                // title.
                posDepositList.Add(new PrintText { isCenter = true, isBig = true, text = SysParam.branch_name });
                posDepositList.Add(new PrintText { isCenter = true, isBig = true, text = "押金凭证小票" });
                // Body lines are printed small (isBig false), unlike the member slips.
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "桌台号：" + _deskInfo.dr_no + string.Format("({0})", _deskInfo.dr_name) });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "人数：" + _deskInfo.man_nums.ToString() });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "开台时间：" + _deskInfo.open_time.ToString() });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "----------------------------" });
                // Column heading for the single deposit row below; alignment depends only on the
                // fixed runs of spaces, not on measured widths.
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "类型       金额    时间" });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "----------------------------" });
                // Only one deposit record is printed per voucher; oper_date must convert to
                // DateTime, otherwise Convert.ToDateTime throws and the whole voucher is skipped
                // and logged.
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = posdeposit.deposit_type_name + "   " + posdeposit.deposit_amt.ToString() + "    " + System.Convert.ToDateTime(posdeposit.oper_date).ToString("MM-dd HH:mm") });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "----------------------------" });
                // Print time uses DateTime.Now.ToString() with the current culture's default
                // format, unlike the fixed formats used elsewhere.
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "打印时间：" + DateTime.Now.ToString() });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "收款人：(" + posdeposit.oper_id + ")" + posdeposit.oper_name });
                // The count shown is the stored print_time plus one, so a first print of a record
                // with print_time 0 shows 1; the stored value is not changed here.
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "打印次数：" + (posdeposit.print_time + 1).ToString() });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "请保管好此凭证小票" });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "方便结账时退还押金" });
                posDepositList.Add(new PrintText { isBig = false, isCenter = false, text = "如遗失，请及时联系工作人员" });
                // Sixteen content lines precede these two padding entries, so the ticket loop
                // below appends newlines to indices 0 through 15.
                for (int i = 0; i < 2; i++)
                {
                    posDepositList.Add(new PrintText { text = "\n" });
                }

                if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.FrankPrint))
                {
                    //票据打印
                    for (int i = 0; i < posDepositList.Count - 2; i++)
                    {
                        posDepositList[i].text += "\n";
                    }
                    // Same ticket-print call as the other slips, with the inherited temp_len as
                    // the width.
                    Printer.Print(posDepositList, null, ref printer_name, null, null, null, temp_len, null, false);
                }
                else if (PosConfig.PosInstance.PrintSetup.PrintType.Equals(PrintMode.ExpressIpPrint))
                {
                    //公共异步打印
                    Thread thr_print = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                    // The background thread receives posDepositList directly, and this method
                    // returns without waiting for the print.
                    thr_print.IsBackground = true;
                    thr_print.Start(posDepositList);
                }
                else
                {
                    //普通打印
                    Printer.Print(posDepositList, null, ref printer_name, null, null, null);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under BizSale and not rethrown, so the caller cannot tell
                // that the voucher was not printed.
                Log.WriteLog(typeof(BizSale), ex);
            }

        }

        #endregion
    }
}
