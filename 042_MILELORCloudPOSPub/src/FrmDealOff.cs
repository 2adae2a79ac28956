/*
 * Shift hand-over dialog for the POS. On load, a background task fetches the current shift's
 * sales, payment and member-recharge totals, composes a text summary in sTotal and shows it in
 * lblTotal, then hands off to chkPrintVip_Click, which clears and recomputes the same totals
 * according to the recharge checkbox. The item, category and salesperson checkboxes each fetch an
 * extra breakdown on a thread-pool worker while a FrmWait dialog blocks the UI, append it after
 * sTotal and keep the printable lines in totalPrint. DealOff refuses to run while held orders
 * exist, asks for confirmation, closes the shift through BizDeal.ChangeDeal, optionally prints the
 * accumulated amounts, opens the cash drawer and closes the form. All totals live in instance
 * fields that worker threads write and DealOff reads later, and closing the form saves the
 * checkbox choices held in setupSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmDealOff : FrmBase
    {
        /// <summary>
        /// Per-item sale sums for the shift; each row's orgsum minus realsum feeds yhAmt, and its
        /// realsum seeds mlAmt.
        /// </summary>
        List<pos_v_dealdetail_sum> dealdetailsums = null;
        /// <summary>
        /// Per-payment-way sums; they drive paysum, yjAmt, returnAmt and the payment lines of the
        /// summary, and are handed to PrintDeal.
        /// </summary>
        List<pos_v_dealpay_sum> dealpaysums = null;
        /// <summary>
        /// Member recharge entries from GetVipPayFlow; passed to ChangeDeal and PrintDeal and
        /// listed one line per entry in the summary.
        /// </summary>
        List<vip_infoResult> flowlist = null;
        /// <summary>
        /// Sum of every paysum in dealpaysums, shown on the 实销金额 line.
        /// </summary>
        decimal paysum = 0;
        /// <summary>
        /// Summary text shown in lblTotal and written ahead of each breakdown; chkPrintVip_Click
        /// swaps in a fresh builder before rebuilding it.
        /// </summary>
        StringBuilder sTotal = new StringBuilder();
        /// <summary>
        /// Recharge total returned by GetVipFullAmt; DealOff zeroes it before printing when the
        /// recharge checkbox is off.
        /// </summary>
        decimal vipFullAmt = 0;
        /// <summary>
        /// Gift amount written through the ref parameter of GetVipFullAmt and passed on to
        /// ChangeDeal and PrintDeal.
        /// </summary>
        decimal giveAmt = 0;
        /// <summary>
        /// Holds the pay_way "100" payment rows plus vipCashFullAtmt and, when IsContainsDealAmt is
        /// set, the shift's work_amt; shown as 实际应交金额.
        /// </summary>
        decimal yjAmt = 0;
        /// <summary>
        /// Starts as the sum of realsum over dealdetailsums and has each paysum subtracted, so it
        /// holds the gap between item totals and payments; realsum 90 against payments of 89.5
        /// leaves 0.5.
        /// </summary>
        decimal mlAmt = 0;
        /// <summary>
        /// Sum of orgsum minus realsum over the item rows; the discount section is written only
        /// when this is positive.
        /// </summary>
        decimal yhAmt = 0;
        /// <summary>
        /// Sum of paysum over sheet_type "31" rows; the 含退货 label and the return section appear
        /// only when it is negative.
        /// </summary>
        decimal returnAmt = 0;
        BizDeal bizDeal = new BizDeal();
        /// <summary>
        /// Sale count from GetSaleTotal, shown in lblOrderTotal and passed to PrintDeal.
        /// </summary>
        int orderSum = 0;
        /// <summary>
        /// Recharge count from GetVipFlowCount, queried only when flowlist has entries.
        /// </summary>
        int vipSum = 0;
        /// <summary>
        /// Set when system value IsNotPrintDealAmt is "1"; it masks amounts as ****** in the
        /// summary and is passed to PrintDeal. Nothing here sets it back to false.
        /// </summary>
        bool isNotPrintAmt = false;

        /// <summary>
        /// Sum of spare_cash over flowlist entries whose pay_way is "100"; it is added into yjAmt.
        /// </summary>
        decimal vipCashFullAtmt = 0;

        /// <summary>
        /// Checkbox states copied from setupSet.setupOpSet at load and written back by the click
        /// handlers.
        /// </summary>
        bool IsPrintDealOff = true;
        bool IsPrintVipDealOff = true;
        bool IsItem = false;
        bool IsItemCls = false;
        bool IsSaleMan = false;
        /// <summary>
        /// Loaded from Config.xml at load, or a fresh SetupSet when loading returns null; the click
        /// handlers edit its setupOpSet, and FormClosing saves it.
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// Printable breakdown lines: item or category lines from their handlers, with any
        /// salesperson lines appended. It is null when no breakdown is selected and is passed to
        /// PrintDeal as is.
        /// </summary>
        List<string> totalPrint = null;

        public FrmDealOff()
        {
            InitializeComponent();
        }

        private void FrmDealOff_Load(object sender, EventArgs e)
        {
            try
            {
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                // A null result and a null setupOpSet are both replaced with defaults, so the
                // checkbox code below can dereference setupSet.setupOpSet.
                if (setupSet == null) setupSet = new SetupSet();
                if (setupSet.setupOpSet == null) setupSet.setupOpSet = new SetupOpSet();

                IsPrintDealOff = SysPara.Instance.setupOpSet.IsPrintDealOff;
                IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;
                IsItem = SysPara.Instance.setupOpSet.IsItem;
                IsItemCls = SysPara.Instance.setupOpSet.IsItemCls;

                // These assignments replace the values just read from SysPara.Instance, so the
                // checkboxes start from setupSet.
                IsPrintDealOff = setupSet.setupOpSet.IsPrintDealOff;
                IsPrintVipDealOff = setupSet.setupOpSet.IsPrintVipDealOff;
                IsItem = setupSet.setupOpSet.IsItem;
                IsItemCls = setupSet.setupOpSet.IsItemCls;

                chkPrint.Checked = IsPrintDealOff;
                chkPrintVip.Checked = IsPrintVipDealOff;
                chkItemPrint.Checked = IsItem;
                chkClsPrint.Checked = IsItemCls;

                lblTitle.BackColor = Background.TitleBack;
                this.BackColor = Background.TitleBack;
                lblNowDate.Text = DateTimeEx.GetNowLongDate;
                lblDealNo.Text = SysPara.DealNo;
                lblJh.Text = SysPara.Jh;
                pos_deal dealInfo = null;
                string printStr = string.Empty;


                pnlDetail.AutoScroll = true;
                // Scrolls the detail panel toward its bottom-right corner.
                pnlDetail.AutoScrollPosition = new Point(pnlDetail.Right, pnlDetail.Bottom);

                // Shows the name, then the id in square brackets; operName "A" and operId "7" give
                // "A[7]".
                lblOperId.Text = string.Format("{0}[{1}]", SysPara.operName, SysPara.operId);
                lblEdndate.Text = DateTimeEx.GetNowLongDate;

                // These placeholders stay until the background task writes the real values.
                lblOrderTotal.Text = "正在统计中....";
                lblTotal.Text = "正在统计中....";
                // Everything below runs on a thread-pool task, and the labels are written through
                // UtilityHandler.SetText rather than set directly. The surrounding catch covers
                // only the synchronous setup, because an exception inside the task is not rethrown
                // there.
                new Task(() =>
                {
                    orderSum = bizDeal.GetSaleTotal("");
                    UtilityHandler.SetText(lblOrderTotal, Utils.ToStringEx(orderSum));
                    dealdetailsums = bizDeal.GetDealOffDetailSum("");
                    dealpaysums = bizDeal.GetDealOffPaySum("");
                    vipFullAmt = GetVipFullAmt(ref giveAmt);
                    flowlist = GetVipPayFlow();

                    if (flowlist != null && flowlist.Count > 0)
                    {
                        // The count is fetched only when the flow list has entries; otherwise
                        // vipSum keeps its current value.
                        vipSum = GetVipFlowCount();
                        foreach (vip_infoResult info in flowlist)
                        {
                            if (info.pay_way == "100")
                            {
                                vipCashFullAtmt += Utils.ToDecimal(info.spare_cash);
                            }
                        }
                    }

                    // The shift record supplies the start time for lblStartDate and, further down,
                    // work_amt.
                    dealInfo = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);
                    if (dealInfo != null)
                    {
                        UtilityHandler.SetText(lblStartDate, UtilityHandler.DateFormart(dealInfo.start_date, "yyyy-mm-dd hh:mm:ss"));
                    }

                    // Worked example: one item row with orgsum 100 and realsum 90, plus payments
                    // of 50 (pay_way "100") and 39.5, give yhAmt 10, paysum 89.5, mlAmt 0.5, and
                    // yjAmt 50 before recharge cash is added.
                    foreach (pos_v_dealdetail_sum item in dealdetailsums)
                    {
                        yhAmt += item.orgsum - item.realsum;
                        mlAmt += item.realsum;
                    }
                    foreach (pos_v_dealpay_sum item in dealpaysums)
                    {
                        paysum += item.paysum;
                        if (item.pay_way == "100")
                        {
                            yjAmt += item.paysum;
                        }
                        if (item.sheet_type == "31")
                        {
                            returnAmt += item.paysum;
                        }
                        mlAmt -= item.paysum;
                    }
                    yjAmt += vipCashFullAtmt;
                    if (BizSystem.GetValue(Model.SysIds.IsNotPrintDealAmt, false) == "1") isNotPrintAmt = true;

                    // IsHideXJ masks only this total line; the per-payment lines below follow
                    // isNotPrintAmt alone.
                    if (isNotPrintAmt || setupSet.setupPrintPageSet.IsHideXJ)
                        printStr = "******";
                    else
                        printStr = (BizCommon.FormatPrice(paysum));

                    // Separator line: PadLeft fills the newline out to PageWidth - 10 characters,
                    // so a PageWidth of 42 gives 31 '=' followed by the newline. A PageWidth below
                    // 10 gives a negative width, and PadLeft throws.
                    this.sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                    if (returnAmt < 0)
                    {
                        sTotal.AppendFormat("实销金额(含退货):{0}\n", printStr);
                    }
                    else
                    {
                        sTotal.AppendFormat("实销金额:{0}\n", printStr);
                    }
                    if (dealpaysums != null)
                    {
                        foreach (pos_v_dealpay_sum item in dealpaysums)
                        {
                            if (isNotPrintAmt)
                                printStr = "******";
                            else
                                printStr = (BizCommon.FormatPrice(item.paysum));
                            sTotal.AppendFormat("{0}支付:{1}\n", item.pay_name, printStr);
                        }
                    }
                    if (yhAmt > 0)
                    {
                        sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                        if (isNotPrintAmt)
                            sTotal.AppendFormat("折让金额:{0}\n", "******");
                        else
                            sTotal.AppendFormat("折让金额:{0}\n", BizCommon.FormatPrice(yhAmt));
                    }
                    if (mlAmt != 0)
                    {
                        sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                        if (isNotPrintAmt)
                            sTotal.AppendFormat("付款抹零金额:{0}\n", "******");
                        else
                            sTotal.AppendFormat("付款抹零金额:{0}\n", BizCommon.FormatPrice(mlAmt));
                    }
                    if (returnAmt < 0)
                    {
                        sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                        if (isNotPrintAmt)
                            sTotal.AppendFormat("退货金额:{0}\n", "******");
                        else
                            sTotal.AppendFormat("退货金额:{0}\n", BizCommon.FormatPrice(returnAmt));
                    }
                    sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                    sTotal.Append("前台会员卡充值统计\n");
                    sTotal.AppendFormat("充值笔数:{0}\n", vipSum);
                    if (isNotPrintAmt)
                        printStr = "******";
                    else
                        printStr = (BizCommon.FormatPrice(vipFullAmt));
                    sTotal.AppendFormat("充值总金额:{0}\n", printStr);
                    if (isNotPrintAmt)
                        printStr = "******";
                    else
                        printStr = (BizCommon.FormatPrice(giveAmt));
                    sTotal.AppendFormat("赠送金额:{0}\n", printStr);
                    if (flowlist != null && flowlist.Count > 0)
                    {
                        this.sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                        foreach (vip_infoResult item in flowlist)
                        {
                            printStr = item.pay_name + "充值:";
                            string jg;
                            if (isNotPrintAmt)
                                jg = "******";
                            else
                                jg = BizCommon.FormatPrice(Utils.ToDecimal(item.spare_cash));
                            sTotal.AppendFormat("{0}{1}\n", printStr, jg);
                        }
                    }

                    // dealInfo is still null when GetDealNow found nothing, hence the
                    // null-conditional.
                    if (setupSet.setupPrintPageSet.IsContainsDealAmt)
                        yjAmt += Utils.ToDecimal(dealInfo?.work_amt);

                    this.sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                    if (isNotPrintAmt)
                        printStr = "******";
                    else
                        printStr = (BizCommon.FormatPrice(yjAmt));
                    sTotal.AppendFormat("实际应交金额:{0}\n", printStr);
                    // The text built here is shown only briefly; the call below clears it and
                    // rebuilds the summary with the checkbox states applied.
                    UtilityHandler.SetText(lblTotal, Utils.ToStringEx(this.sTotal));
                    // Invoke runs the handler on the UI thread and holds this task until the
                    // handler returns, including the wait dialog that handler shows.
                    this.Invoke(new ThreadStart(() => chkPrintVip_Click(null, null)));
                })
                .Start();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        /// <summary>
        /// F2 runs the same hand-over as the button, then the base F2 handling.
        /// </summary>
        protected override void KeyF2()
        {
            DealOff();
            base.KeyF2();
        }

        private void btnDealOff_Click(object sender, EventArgs e)
        {
            DealOff();
        }

        /// <summary>
        /// Asks the server for the shift's recharge total for this softid, DealNo and operator. It
        /// returns 0 and leaves giveAmt untouched when SysPara.Net is false, when either result
        /// flag is false, or on any exception, which is only logged at debug level. On success the
        /// inner Result carries the total in oResult and the gift amount in errMsg.
        /// </summary>
        private decimal GetVipFullAmt(ref decimal giveAmt)
        {
            if (SysPara.Net)
            {
                try
                {
                    var item = new MILELOR.Mobile.Model.GetViprechargeParam();
                    item.softId = SysPara.softid;
                    item.dealNo = SysPara.DealNo;
                    item.OperId = SysPara.operId;

                    // Request body: the parameter object as JSON, run through IOEDString.Request
                    // with the first eight characters of SysPara.Key; the sign is the MD5 of that
                    // output. A key shorter than eight characters throws here, and the catch
                    // handles it.
                    string key = JsonHelp.ToString(item);
                    string content = IOEDString.Request(key, SysPara.Key.Substring(0, 8));
                    string sign = HashEncode.GetMD5(content);
                    var result = PosProxy.NetRequest(
                        Cloud.POS.Model.Condition.YIegetViprecharge,
                        content, sign, SysPara.Key);
                    if (result.bResult)
                    {
                        // The outer result wraps a JSON Result, and that inner bResult decides
                        // success.
                        var res = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                        if (res.bResult)
                        {
                            giveAmt = Utils.ToDecimal(res.errMsg);
                            return Utils.ToDecimal(res.oResult);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Log.WriteDebug(typeof(FrmDealOff), ex);
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same request pattern as GetVipFullAmt, adding the branch, Jh and oper_type
        /// "30". The count comes back as text in errMsg and is parsed with Utils.ToIntEx; the
        /// method returns 0 when offline or on any failure.
        /// </summary>
        private int GetVipFlowCount()
        {
            int count = 0;

            if (SysPara.Net)
            {
                try
                {
                    var item = new vip_flowParam();
                    item.softid = SysPara.softid;
                    item.branch_no = SysPara.BranchNo;
                    item.oper_id = SysPara.operId;
                    item.jh_no = SysPara.Jh;
                    item.oper_type = "30";
                    item.sheet_no = SysPara.DealNo;

                    string key = JsonHelp.ToString(item);
                    string content = IOEDString.Request(key, SysPara.Key.Substring(0, 8));
                    string sign = HashEncode.GetMD5(content);
                    var result = PosProxy.NetRequest(
                        Cloud.POS.Model.Condition.YIegetVipFlowCount,
                        content, sign, SysPara.Key);
                    if (result.bResult)
                    {
                        var res = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                        if (res.bResult)
                        {
                            count = Utils.ToIntEx(res.errMsg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteDebug(typeof(FrmDealOff), ex);
                }
            }
            return count;
        }

        /// <summary>
        /// Closes the shift. The held-order check and the confirmation come first, and the log
        /// entry is written before ChangeDeal. Printing, the cash drawer and closing the form
        /// happen only when ChangeDeal returns true; when it returns false, the form simply stays
        /// open.
        /// </summary>
        protected void DealOff()
        {
            string errString = string.Empty;
            var zjbll = new BizSale();
            // Any held sale blocks the hand-over before the question is asked.
            var rows = zjbll.GetFetchCount();
            if (rows > 0)
            {
                MessageBoxEx.Show("有挂单不能交班", "", false);
                return;
            }
            // Only Yes proceeds; any other answer leaves the form open with nothing changed.
            if (MessageBoxEx.Show(this, "是否确定交班？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false) == DialogResult.Yes)
            {
                try
                {
                    // The logout entry carrying the shift number is written before the shift
                    // changes, so it exists even if ChangeDeal then fails.
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(Operation.Logout),
                        oper_txt = "交班单号为:" + SysPara.DealNo
                    });
                    // ChangeDeal and PrintDeal share this one timestamp, so the closed shift and
                    // the printout carry the same end time.
                    var dt = DateTimeEx.GetNowLongDate;
                    if (bizDeal.ChangeDeal(flowlist, giveAmt, null, dt))
                    {
                        if (chkPrint.Checked)
                        {
                            // The recharge total is dropped from the printout when its checkbox is
                            // off; the field stays zero afterwards.
                            if (!chkPrintVip.Checked)
                            {
                                vipFullAmt = 0;
                            }
                            bool isprintReportTt = false;
                            if (Utils.ToStringEx(SysPara.sGrant, true) != ""
                                && SysPara.operId != "1001")
                                isprintReportTt = SysPara.sGrant.Contains("RT");
                            // PrintDeal receives the figures from the last summary build, plus
                            // totalPrint for any selected breakdown, and errString carries its
                            // failure reason. A print failure is reported but does not stop the
                            // shift from closing.
                            if (!bizDeal.PrintDeal(dealpaysums, lblStartDate.Text, dt, paysum, yjAmt, yhAmt, mlAmt, returnAmt
                                , vipFullAmt, giveAmt, orderSum, vipSum, isNotPrintAmt, flowlist, totalPrint, null, false, null, 0, null, 0, 0, ref errString))
                            {
                                if (string.IsNullOrWhiteSpace(errString))
                                    MessageBoxEx.Show(this, "交班打印失败", "", false);
                                else
                                    MessageBoxEx.Show(this, "交班打印失败，失败原因:" + errString, "", false);
                            }
                        }
                        //钱箱    				
                        Device.Cashbox.Open(ref errString);
                        // DialogResult is set before Close so the caller sees OK. Closing also
                        // raises FormClosing, which saves setupSet. The cash drawer has already
                        // been opened even if printing failed.
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    // An exception from logging, ChangeDeal or printing leaves the form open with
                    // this message shown.
                    MessageBoxEx.Show("交班失败，失败原因：" + ex.Message, "", false);
                    Log.WriteLog(typeof(FrmDealOff), ex);
                }
            }
        }


        /// <summary>
        /// Fetches the shift's member recharge entries with the same parameters as GetVipFlowCount,
        /// but without the SysPara.Net check. It starts from an empty list, so a failed request or
        /// an exception returns that empty list; on success it returns whatever the inner oResult
        /// deserializes to.
        /// </summary>
        private List<vip_infoResult> GetVipPayFlow()
        {
            List<vip_infoResult> flow = new List<vip_infoResult>();
            try
            {
                var item = new vip_flowParam();
                item.softid = SysPara.softid;
                item.branch_no = SysPara.BranchNo;
                item.oper_id = SysPara.operId;
                item.jh_no = SysPara.Jh;
                item.oper_type = "30";
                item.sheet_no = SysPara.DealNo;

                string key = JsonHelp.ToString(item);
                string content = IOEDString.Request(key, SysPara.Key.Substring(0, 8));
                string sign = HashEncode.GetMD5(content);
                var result = PosProxy.NetRequest(
                    Cloud.POS.Model.Condition.YIegetVipPayFlow,
                    content, sign, SysPara.Key);
                if (result.bResult)
                {
                    // The response is unwrapped twice: the outer oResult holds a Result, and that
                    // Result's oResult holds the list JSON.
                    result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                    flow = JsonHelp.ToObject<List<Model.vip_infoResult>>(Utils.ToStringEx(result.oResult));
                }
                else
                {
                    result.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmDealOff), ex);
            }

            return flow;

        }

        /// <summary>
        /// Opens FrmDealOffList modally.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            FrmDealOffList frm = new FrmDealOffList();
            frm.ShowDialog();
        }

        /// <summary>
        /// Category breakdown toggle. Checking it unchecks the item toggle and clears the text; a
        /// worker then fetches the category lines into totalPrint and appends sTotal followed by
        /// those lines. Unchecking it while the item toggle is also off restores the plain summary.
        /// Because the text was rebuilt, any selected salesperson lines are appended again at the
        /// end.
        /// </summary>
        private void chkClsPrint_Click(object sender, EventArgs e)
        {
            try
            {
                IsItemCls = chkClsPrint.Checked;
                setupSet.setupOpSet.IsItemCls = IsItemCls;
                setupSet.setupOpSet.IsItemCls = IsItemCls;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
            if (chkClsPrint.Checked)
            {
                chkItemPrint.Checked = false;
                try
                {
                    lblTotal.Clear();
                    FrmWait frm = new FrmWait("加载中，请稍等...");
                    ThreadPool.QueueUserWorkItem((p) =>
                    {
                        try
                        {
                            // totalPrint is replaced by the category lines, which drops any
                            // salesperson lines added earlier; the call at the end of this handler
                            // adds them back.
                            var strTotal = this.totalPrint = bizDeal.GetDealOffClsSum("");
                            StringBuilder strItemTotal = new StringBuilder();
                            foreach (string s in strTotal)
                            {
                                strItemTotal.AppendFormat("{0}\n", s);
                            }

                            // From the worker, AppendText goes through Invoke, so sTotal and then
                            // the lines are appended in that order on the UI thread.
                            if (lblTotal.InvokeRequired)
                            {
                                lblTotal.Invoke(new ThreadStart(() =>
                                {
                                    lblTotal.AppendText(Utils.ToStringEx(this.sTotal));
                                    lblTotal.AppendText(Utils.ToStringEx(strItemTotal));
                                }));
                            }
                            else
                            {
                                lblTotal.AppendText(Utils.ToStringEx(this.sTotal));
                                lblTotal.AppendText(Utils.ToStringEx(strItemTotal));
                            }
                            lblTotal.Refresh();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(FrmDealOff), ex);
                        }
                        if (frm != null) frm.FormClose();

                    });
                    // ShowDialog blocks until the worker calls FormClose, which it also does
                    // after logging an error.
                    frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmDealOff), ex);
                }
            }
            else
            {
                // Reached only when this toggle was unchecked; the box returns to just the summary
                // when neither breakdown is active.
                if (chkItemPrint.Checked == false && chkClsPrint.Checked == false)
                {
                    UtilityHandler.SetText(lblTotal, Utils.ToStringEx(this.sTotal));
                    lblTotal.Refresh();
                }
            }
            // Runs after ShowDialog has returned, so the salesperson lines follow the category
            // lines.
            if (chkSaleManPrint.Checked)
                chkSaleManPrint_Click(null, null);
        }

        /// <summary>
        /// Item breakdown toggle. It mirrors chkClsPrint_Click, using GetDealOffItemSum and
        /// unchecking the category toggle instead, so checking one clears the other.
        /// </summary>
        private void chkItemPrint_Click(object sender, EventArgs e)
        {
            try
            {
                IsItem = chkItemPrint.Checked;
                setupSet.setupOpSet.IsItem = IsItem;
                setupSet.setupOpSet.IsItem = IsItem;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
            if (chkItemPrint.Checked)
            {
                chkClsPrint.Checked = false;
                lblTotal.Clear();
                try
                {
                    FrmWait frm = new FrmWait("加载中，请稍等...");
                    ThreadPool.QueueUserWorkItem((p) =>
                    {
                        try
                        {
                            // The item lines replace totalPrint in the same way the category
                            // handler does.
                            var strTotal = this.totalPrint = bizDeal.GetDealOffItemSum("");
                            StringBuilder strItemTotal = new StringBuilder();
                            foreach (string s in strTotal)
                            {
                                strItemTotal.AppendFormat("{0}\n", s);
                            }

                            if (lblTotal.InvokeRequired)
                            {
                                lblTotal.Invoke(new ThreadStart(() =>
                                {
                                    lblTotal.AppendText(Utils.ToStringEx(this.sTotal));
                                    lblTotal.AppendText(Utils.ToStringEx(strItemTotal));
                                }));
                            }
                            else
                            {
                                lblTotal.AppendText(Utils.ToStringEx(this.sTotal));
                                lblTotal.AppendText(Utils.ToStringEx(strItemTotal));
                            }
                            lblTotal.Refresh();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(FrmDealOff), ex);
                        }
                        if (frm != null) frm.FormClose();

                    });
                    // Blocks until the worker closes the wait dialog, which it does even after
                    // logging an error.
                    frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmDealOff), ex);
                }
            }
            else
            {
                if (chkItemPrint.Checked == false && chkClsPrint.Checked == false)
                {
                    UtilityHandler.SetText(lblTotal, Utils.ToStringEx(this.sTotal));
                    lblTotal.Refresh();
                }
            }
            // Adds the salesperson lines back after the item lines.
            if (chkSaleManPrint.Checked)
                chkSaleManPrint_Click(null, null);
        }

        /// <summary>
        /// Rebuilds the whole summary. Counters and totals are reset on the UI thread; a worker
        /// then re-queries sales and payments, and the member recharge data only when the recharge
        /// toggle is checked, writes sTotal and shows it. Finally it re-runs the selected breakdown
        /// handlers on the UI thread so their lines follow the fresh summary. Load calls this with
        /// null arguments once its own pass finishes.
        /// </summary>
        private void chkPrintVip_Click(object sender, EventArgs e)
        {
            try
            {
                IsPrintVipDealOff = chkPrintVip.Checked;
                setupSet.setupOpSet.IsPrintVipDealOff = IsPrintVipDealOff;
                setupSet.setupOpSet.IsPrintVipDealOff = IsPrintVipDealOff;

                pos_deal dealInfo = null;
                string printStr = string.Empty;

                // These start from zero so the sums below do not add onto a previous pass;
                // giveAmt, flowlist and isNotPrintAmt are not reset.
                orderSum = 0;
                vipSum = 0;
                paysum = 0;

                yhAmt = 0;
                yjAmt = 0;
                mlAmt = 0;
                returnAmt = 0;
                vipCashFullAtmt = 0;
                vipFullAmt = 0;
                this.sTotal = new StringBuilder();
                lblTotal.Clear();

                FrmWait frm = new FrmWait("加载中，请稍等...");
                ThreadPool.QueueUserWorkItem((p) =>
                {
                    try
                    {
                        orderSum = bizDeal.GetSaleTotal("");
                        // The sale count label is updated as soon as it is known, before the
                        // slower queries.
                        UtilityHandler.SetText(lblOrderTotal, Utils.ToStringEx(orderSum));
                        dealdetailsums = bizDeal.GetDealOffDetailSum("");
                        dealpaysums = bizDeal.GetDealOffPaySum("");
                        // With the toggle off, vipFullAmt, vipSum and vipCashFullAtmt stay at
                        // zero, so yjAmt holds only pay_way "100" payments and, when configured,
                        // work_amt. Cash payments of 50 plus recharge cash of 20 give 70 with the
                        // toggle checked and 50 without it.
                        if (chkPrintVip.Checked)
                        {
                            vipFullAmt = GetVipFullAmt(ref giveAmt);
                            flowlist = GetVipPayFlow();

                            if (flowlist != null && flowlist.Count > 0)
                            {
                                vipSum = GetVipFlowCount();
                                foreach (vip_infoResult info in flowlist)
                                {
                                    if (info.pay_way == "100")
                                    {
                                        vipCashFullAtmt += Utils.ToDecimal(info.spare_cash);
                                    }
                                }
                            }
                        }

                        dealInfo = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);
                        if (dealInfo != null)
                        {
                            UtilityHandler.SetText(lblStartDate, UtilityHandler.DateFormart(dealInfo.start_date, "yyyy-mm-dd hh:mm:ss"));
                        }

                        foreach (pos_v_dealdetail_sum item in dealdetailsums)
                        {
                            yhAmt += item.orgsum - item.realsum;
                            mlAmt += item.realsum;
                        }
                        foreach (pos_v_dealpay_sum item in dealpaysums)
                        {
                            paysum += item.paysum;
                            if (item.pay_way == "100")
                            {
                                //现金支付
                                yjAmt += item.paysum;
                            }
                            if (item.sheet_type == "31")
                                //退货
                                returnAmt += item.paysum;
                            //抹零
                            mlAmt -= item.paysum;
                        }
                        yjAmt += vipCashFullAtmt;
                        if (BizSystem.GetValue(Model.SysIds.IsNotPrintDealAmt, false) == "1") isNotPrintAmt = true;
                        if (isNotPrintAmt || setupSet.setupPrintPageSet.IsHideXJ)
                            printStr = "******";
                        else
                            printStr = (BizCommon.FormatPrice(paysum));

                        this.sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                        if (returnAmt < 0)
                        {
                            sTotal.AppendFormat("实销金额(含退货):{0}\n", printStr);
                        }
                        else
                        {
                            sTotal.AppendFormat("实销金额:{0}\n", printStr);
                        }
                        if (dealpaysums != null)
                        {
                            foreach (pos_v_dealpay_sum item in dealpaysums)
                            {
                                if (isNotPrintAmt)
                                    printStr = "******";
                                else
                                    printStr = (BizCommon.FormatPrice(item.paysum));
                                sTotal.AppendFormat("{0}支付:{1}\n", item.pay_name, printStr);
                            }
                        }
                        if (yhAmt > 0)
                        {
                            sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                            if (isNotPrintAmt)
                                sTotal.AppendFormat("折让金额:{0}\n", "******");
                            else
                                sTotal.AppendFormat("折让金额:{0}\n", BizCommon.FormatPrice(yhAmt));
                        }
                        if (mlAmt != 0)
                        {
                            sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                            if (isNotPrintAmt)
                                sTotal.AppendFormat("付款抹零金额:{0}\n", "******");
                            else
                                sTotal.AppendFormat("付款抹零金额:{0}\n", BizCommon.FormatPrice(mlAmt));
                        }
                        if (returnAmt < 0)
                        {
                            sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                            if (BizSystem.GetValue(Model.SysIds.IsNotPrintDealAmt, false) == "1")
                                sTotal.AppendFormat("退货金额:{0}\n", "******");
                            else
                                sTotal.AppendFormat("退货金额:{0}\n", BizCommon.FormatPrice(returnAmt));
                        }
                        // The recharge section, including the per-entry lines, is written only
                        // when the toggle is checked.
                        if (chkPrintVip.Checked)
                        {
                            sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                            sTotal.Append("前台会员卡充值统计\n");
                            sTotal.AppendFormat("充值笔数:{0}\n", vipSum);
                            if (isNotPrintAmt)
                                printStr = "******";
                            else
                                printStr = (BizCommon.FormatPrice(vipFullAmt));
                            sTotal.AppendFormat("充值总金额:{0}\n", printStr);
                            if (isNotPrintAmt)
                                printStr = "******";
                            else
                                printStr = (BizCommon.FormatPrice(giveAmt));
                            sTotal.AppendFormat("赠送金额:{0}\n", printStr);
                            if (flowlist != null && flowlist.Count > 0)
                            {
                                this.sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                                foreach (vip_infoResult item in flowlist)
                                {
                                    printStr = item.pay_name + "充值:";
                                    string jg;
                                    if (isNotPrintAmt)
                                        jg = "******";
                                    else
                                        jg = BizCommon.FormatPrice(Utils.ToDecimal(item.spare_cash));
                                    sTotal.AppendFormat("{0}{1}\n", printStr, jg);
                                }
                            }
                        }

                        if (setupSet.setupPrintPageSet.IsContainsDealAmt)
                            yjAmt += Utils.ToDecimal(dealInfo?.work_amt);

                        this.sTotal.Append("\n".PadLeft(setupSet.setupPrintPageSet.PageWidth - 10, '='));
                        if (isNotPrintAmt)
                            printStr = "******";
                        else
                            printStr = (BizCommon.FormatPrice(yjAmt));
                        sTotal.AppendFormat("实际应交金额:{0}\n", printStr);
                        UtilityHandler.SetText(lblTotal, Utils.ToStringEx(this.sTotal));

                        // Each breakdown handler runs on the UI thread, opens its own wait dialog and
                        // appends after this summary. The item and category handlers add the
                        // salesperson lines themselves.
                        this.Invoke(new ThreadStart(() =>
                        {
                            if (chkItemPrint.Checked)
                            {
                                chkItemPrint_Click(null,null);
                            }
                            if (chkClsPrint.Checked)
                            {
                                chkClsPrint_Click(null, null);
                            }
                            // With no breakdown checked, the salesperson lines go straight after
                            // the summary.
                            if (chkSaleManPrint.Checked && !chkItemPrint.Checked && !chkClsPrint.Checked)
                                chkSaleManPrint_Click(null, null);
                        }));

                        lblTotal.Refresh();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmDealOff), ex);
                    }
                    if (frm != null) frm.FormClose();

                });
                // Returns once the worker calls FormClose, which happens after any nested
                // breakdown dialogs have closed.
                frm.ShowDialog();


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// Print toggle: stored in SysPara.Instance for the running session and in setupSet for
        /// saving on close. DealOff reads the checkbox itself when deciding whether to print.
        /// </summary>
        private void chkPrint_Click(object sender, EventArgs e)
        {
            try
            {
                IsPrintDealOff = chkPrint.Checked;
                SysPara.Instance.setupOpSet.IsPrintDealOff = IsPrintDealOff;
                setupSet.setupOpSet.IsPrintDealOff = IsPrintDealOff;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// Saves the checkbox choices through Xml.SaveConfig; errors are logged and never block
        /// closing.
        /// </summary>
        private void FrmDealOff_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (setupSet != null)
                {
                    //更新本地val
                    Xml.SaveConfig<SetupSet>(setupSet);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// Wired to lblTitle's MouseDown; passes the form's handle to WindowsAPI.MoveForm.
        /// </summary>
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(Handle);
        }

        /// <summary>
        /// Salesperson summary toggle. Checking it appends salesperson lines to both the text and
        /// totalPrint on a worker. Unchecking it rebuilds from whichever breakdown remains, or
        /// falls back to the plain summary and a null totalPrint when none is selected.
        /// </summary>
        private void chkSaleManPrint_Click(object sender, EventArgs e)
        {
            try
            {
                IsSaleMan = chkSaleManPrint.Checked;
                SysPara.Instance.setupOpSet.IsSaleMan = IsSaleMan;
                setupSet.setupOpSet.IsSaleMan = IsSaleMan;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
            if (chkSaleManPrint.Checked)
            {
                try
                {
                    FrmWait frm = new FrmWait("加载中，请稍等...");
                    // Read on the UI thread before queuing. With a breakdown loaded, the
                    // salesperson lines extend its totalPrint list so both get printed; without
                    // one, they start a new list.
                    bool hasBreakdown = chkItemPrint.Checked || chkClsPrint.Checked;
                    ThreadPool.QueueUserWorkItem((p) =>
                    {
                        try
                        {
                            var strTotal = bizDeal.GetDealOffSaleSum("");
                            StringBuilder strItemTotal = new StringBuilder();
                            // totalPrint starts empty when it is still null or no breakdown is loaded.
                            if (totalPrint == null || !hasBreakdown)
                                totalPrint = new List<string>();
                            foreach (string s in strTotal)
                            {
                                strItemTotal.AppendFormat("{0}\n", s);
                                totalPrint.Add(s);
                            }

                            if (lblTotal.InvokeRequired)
                            {
                                lblTotal.Invoke(new ThreadStart(() =>
                                {
                                    // Only the salesperson lines are appended here, because sTotal
                                    // and any breakdown are already in the box.
                                    lblTotal.AppendText(Utils.ToStringEx(strItemTotal));
                                }));
                            }
                            else
                            {
                                lblTotal.AppendText(Utils.ToStringEx(strItemTotal));
                            }
                            lblTotal.Refresh();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(FrmDealOff), ex);
                        }
                        if (frm != null) frm.FormClose();

                    });
                    frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmDealOff), ex);
                }
            }
            else
            {
                if (chkItemPrint.Checked == false && chkClsPrint.Checked == false && chkSaleManPrint.Checked == false)
                {
                    totalPrint = null;
                    UtilityHandler.SetText(lblTotal, Utils.ToStringEx(this.sTotal));
                    lblTotal.Refresh();
                }
                // Re-running the remaining breakdown handler clears the text and replaces
                // totalPrint, which removes the salesperson lines from both.
                if (chkItemPrint.Checked) chkItemPrint_Click(null, null);
                if (chkClsPrint.Checked) chkClsPrint_Click(null, null);
            }
        }
    }
}
