/*
 * Builds the cashier shift-handover screen. It gathers the current shift's sales, payment, member
 * top-up, add-on-amount and prepaid-order totals from BizDeal, shows them as text and in two
 * grids, and can then test-print or close the shift. Loading and each checkbox toggle recompute
 * one section on a thread-pool worker while a modal FrmWait blocks the form. The worker fills
 * shared fields (the amount totals, the row lists, sTotal, totalPrint, totalSalePrint), and the
 * print calls later pass these to BizDeal.PrintDeal. Amounts are shown as "******" while
 * isNotPrintAmt is set, and checkbox choices are saved both to SysPara and to Config.xml.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmNewDealOff : FrmBaseNew
    {
        #region 定义变量
        /// <summary>
        /// Per-class rows of the shift summary. For each row the worker in chkPrintVip_Click adds
        /// orgsum minus realsum into yhAmt.
        /// </summary>
        List<pos_v_dealdetail_sum> dealdetailsums = null;//交班汇总
        /// <summary>
        /// Rows for each payment way in the shift. Every row's paysum goes into paysum, rows with
        /// pay_way "100" also go into yjAmt, and rows with sheet_type "31" go into returnAmt. The
        /// list is listed line by line in the summary and passed to PrintDeal.
        /// </summary>
        List<pos_v_dealpay_sum> dealpaysums = null;//交班汇总-支付
        /// <summary>
        /// Member flow rows fetched with type "01". Their pay_way "100" rows feed vipCashFullAtmt,
        /// and the list is also handed to ChangeDeal and PrintDeal.
        /// </summary>
        List<vip_infoResult> flowlist = null;//会员卡充值统计
        /// <summary>
        /// Prepaid-order payment rows, fetched only while TestNet reports a connection. Each row's
        /// pay_amt is added to paysum, and rows with a positive amount get their own summary line.
        /// </summary>
        List<pos_payorderResult> tList = null;//订货支付统计
        /// <summary>
        /// Headline net-sales figure: every dealpaysums paysum, plus every tList pay_amt, plus
        /// mlAmt. It is rebuilt with += on each run, so it must be reset to zero before each
        /// recompute.
        /// </summary>
        decimal paysum = 0;
        /// <summary>
        /// Summary text. It is replaced with a new builder on each recompute and copied into
        /// lblTotal when the worker finishes.
        /// </summary>
        StringBuilder sTotal = new StringBuilder();
        decimal vipFullAmt = 0;//会员卡充值
        decimal giveAmt = 0;//赠送金额
        /// <summary>
        /// Amount the cashier should hand in: the pay_way "100" payment rows plus vipCashFullAtmt,
        /// yfOrderAmt and vipCashAddAmt. Example: 500 + 200 + 50 + 10 = 760.
        /// </summary>
        decimal yjAmt = 0;//应交金额
        /// <summary>
        /// Value from GetMLAmt. It is added into paysum, then subtracted again for the optional
        /// line that leaves it out.
        /// </summary>
        decimal mlAmt = 0;//抹零金额
        /// <summary>
        /// 折让汇总
        /// </summary>
        decimal yhAmt = 0;
        /// <summary>
        /// 退货汇总
        /// </summary>
        decimal returnAmt = 0;
        /// <summary>
        /// One instance shared by the UI thread and the thread-pool workers. Every shift query,
        /// ChangeDeal and both PrintDeal calls go through it.
        /// </summary>
        MILELOR.Cloud.POS.BLL.BizDeal bizDeal = new MILELOR.Cloud.POS.BLL.BizDeal();
        int orderSum = 0;//开单数
        int vipSum = 0;//充值笔数
        /// <summary>
        /// While true, amounts in the text, the grids and the print lines are replaced by "******".
        /// The worker sets it from a system value or the operator's grants unless isChange is set,
        /// and btnIsNotPDealAmt_Click sets it from the authorization result.
        /// </summary>
        bool isNotPrintAmt = false;//是否可以打印交班金额
        /// <summary>
        /// Set once an authorized operator unmasks amounts. Later recomputes then skip the step
        /// that would set isNotPrintAmt back to true.
        /// </summary>
        bool isChange = false;
        /// <summary>
        /// Sum of spare_cash over flowlist rows with pay_way "100". It is computed only when the
        /// member option is checked and is added into yjAmt.
        /// </summary>
        decimal vipCashFullAtmt = 0;//会员卡充值，现金部分
        /// <summary>
        /// 小票打印
        /// </summary>
        private bool IsPrintDealOff = true;
        /// <summary>
        /// 打印会员信息
        /// </summary>
        private bool IsPrintVipDealOff = true;
        /// <summary>
        /// Set true in Load before the section loaders run. Each loader shows its modal wait dialog
        /// only when this is true.
        /// </summary>
        private bool IsRefresh = false;
        //预支付改改造 是否打印订货支付
        private bool isShowOrderGoods = true;
        /// <summary>
        /// Filled by reference from GetDealOffOrderPaySum and added into yjAmt. It stays 0 when
        /// offline.
        /// </summary>
        private decimal yfOrderAmt = 0m;
        /// <summary>
        /// 预支付订货笔数
        /// </summary>
        private int yfSum = 0;
        /// <summary>
        /// Member flow rows fetched with type "03". Rows with pay_way "100" feed vipCashAddAmt, and
        /// every row is listed under the add-on section of the summary.
        /// </summary>
        List<vip_infoResult> addlist = null;//另计金额统计
        decimal vipCashAddAmt = 0;//另计金额统计_现金部分
        int addAmtSum = 0;//另计金额兑换笔数
        decimal vipAddAmt = 0;//礼品另计兑换总金额
        /// <summary>
        /// Shift window that YuPrint passes to PrintDeal. The worker sets both values only when
        /// GetDealNow returns a row, and the end is the moment the figures were computed. DealOff
        /// passes its own end time instead.
        /// </summary>
        string startDealDate = string.Empty;//起始交班时间
        string endDealDate = string.Empty;//截至交班时间
        /// <summary>
        /// Current shift row from GetDealNow. Its start_date fills lblTime, and a positive work_amt
        /// adds a cash-box line. work_amt is also passed to PrintDeal, with 0 used while this is
        /// null.
        /// </summary>
        pos_deal dealInfo = null;//交班表
        #endregion

        #region 初始化
        /// <summary>
        /// Settings read from Config.xml in Load. The checkbox handlers update its setupOpSet, and
        /// SaveConfig writes it back. The initial checkbox states are taken from SysPara.Instance
        /// instead.
        /// </summary>
        MILELOR.Cloud.POS.Model.SetupSet setupSet = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmNewDealOff()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_factamt">退出后的金额</param>
        public FrmNewDealOff(decimal _factamt)
        {
            InitializeComponent();
            // Amount entered before the form opened. A positive value adds the handed-in and
            // difference lines to the summary, and Load compares it with the computed due amount.
            Fact_amt = _factamt;
        }

        /// <summary>
        /// 实际上交金额
        /// </summary>
        public decimal Fact_amt { get; set; }

        /// <summary>
        /// Copies of the item, class, numbering and salesperson checkbox states, refreshed by their
        /// click handlers. GetItemTitle reads IsItem and IsItemCls, and GetSumItem reads
        /// IsItemSort.
        /// </summary>
        private bool IsItem = false;
        private bool IsItemCls = false;
        private bool IsItemSort = false;
        private bool IsSaleMan = false;
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmNewDealOff_Load(object sender, EventArgs e)
        {
            try
            {
                Title = "收银员交班";
                // A missing or unreadable Config.xml gives null. Defaults are then used and the
                // operator is warned, and a null setupOpSet is replaced so the handlers can write
                // into it.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                {
                    setupSet = new SetupSet();
                    MessageBoxEx.Show("参数配置文件损坏，请重新设置参数", "", false);
                }
                if (setupSet.setupOpSet == null) setupSet.setupOpSet = new SetupOpSet();

                // The checkbox states are set before the loaders run, because each loader reads
                // the checkboxes to decide what to fetch and show.
                IsPrintDealOff = SysPara.Instance.setupOpSet.IsPrintDealOff;
                IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;
                IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;
                this.chkItemSort.Checked = SysPara.Instance.setupOpSet.IsItemSort;
                this.chkItemPrint.Checked = SysPara.Instance.setupOpSet.IsItem;
                this.chkClsPrint.Checked = SysPara.Instance.setupOpSet.IsItemCls;
                this.chkSaleManPrint.Checked = SysPara.Instance.setupOpSet.IsSaleMan;
                chkPrint.Checked = IsPrintDealOff;
                chkPrintVip.Checked = IsPrintVipDealOff;

                lblNowDate.Text = DateTimeEx.GetNowLongDate;
                lblDealNo.Text = SysPara.DealNo;
                lblJh.Text = SysPara.Jh;
                lblOperId.Text = string.Format("{0}[{1}]", SysPara.operName, SysPara.operId);
                lblEndTime.Text = DateTimeEx.GetNowLongDate;
                lblTotal.Text = "正在统计中....";
                // The three loaders run one after another, each blocking on its own wait dialog:
                // first the totals and summary text, then the item/class grid, then the
                // salesperson grid.
                IsRefresh = true;
                chkPrintVip_Click(null, null);
                chkItemPrint_Click(null, null);
                chkSaleManPrint_Click(null, null);
                // isNotPrintAmt was set by the totals worker before it closed its wait dialog. The
                // unmask button is therefore shown only when that run masked amounts.
                if (isNotPrintAmt) btnIsNotPDealAmt.Visible = true;
                #region 加载退出金额
                // XJyjAmt holds the due amount from the totals run. Example: handing in 5000
                // against a due 400 gives 12.5, which is above 10, so the operator is asked, and
                // answering No closes the form.
                if (XJyjAmt != 0 && Fact_amt != 0)
                {
                    //大于10倍数,弹出提示
                    if (Fact_amt / yjAmt > 10)
                    {
                        DialogResult fr1 = MessageBoxEx.Show(this, "输入的上交金额过大，是否继续", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        if (fr1 == DialogResult.No)
                        {
                            this.Close();
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure in Load leaves the handover button disabled, so the shift cannot be
                // closed from this screen until it is reopened.
                MessageBoxEx.Show("获取交班数据异常，请重试", "", false);
                this.btnDealOff.Enabled = false;
                Log.WriteLog(typeof(FrmNewDealOff), ex);
            }
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrintVip_Click(object sender, EventArgs e)
        {
            try
            {
                // Recomputes every shift total and rebuilds the summary text. It runs from Load,
                // from the member-top-up toggle and after unmasking. The toggle state goes into
                // setupSet and is saved at the end.
                IsPrintVipDealOff = chkPrintVip.Checked;
                setupSet.setupOpSet.IsPrintVipDealOff = IsPrintVipDealOff;
                string printStr = string.Empty;
                // All running totals are reset first because the worker adds into them with +=.
                // Without the reset, a second click would double every figure.
                orderSum = 0;
                vipSum = 0;
                paysum = 0;
                yhAmt = 0;
                yjAmt = 0;
                mlAmt = 0;
                returnAmt = 0;
                vipCashFullAtmt = 0;
                vipFullAmt = 0;
                yfOrderAmt = 0m;
                yfSum = 0;
                vipAddAmt = 0;
                addAmtSum = 0;
                vipCashAddAmt = 0;
                sTotal = new StringBuilder();
                lblTotal.Clear();

                // The wait dialog is shown modally on the UI thread while the queued worker
                // fetches data. The worker closes it on success, on error, and when the operator
                // cancels while offline.
                MILELOR.Cloud.POS.ControlEx.FrmWait frm = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                System.Threading.ThreadPool.QueueUserWorkItem(p =>
                {
                    try
                    {
                    // When GetDealNow returns a row, its start time fills lblTime and the window
                    // ends now. Otherwise lblMsg is shown, and the start and end times keep their
                    // earlier values.
                    dealInfo = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);
                    if (dealInfo != null)
                    {
                        Utility.UtilityHandler.SetText(this.lblTime, dealInfo.start_date);
                        startDealDate = dealInfo.start_date;
                        endDealDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        // Control updates from the worker go through Invoke when InvokeRequired,
                        // because WinForms controls belong to the UI thread.
                        if (lblMsg.InvokeRequired)
                            lblMsg.Invoke(new ThreadStart(() =>
                            {
                                lblMsg.Visible = true;
                            }));
                        else
                            lblMsg.Visible = true;
                    }

                    // These queries run whatever the member option is. Only the member amounts and
                    // counts below depend on it.
                    orderSum = bizDeal.GetSaleTotal("");
                    dealdetailsums = bizDeal.GetDealOffDetailSum("");//交班汇总列表
                    dealpaysums = bizDeal.GetDealOffPaySum("");//交班支付
                    mlAmt = bizDeal.GetMLAmt("");
                    flowlist = bizDeal.GetVipPayFlow("", "01");
                    addlist = bizDeal.GetVipPayFlow("", "03");//另计金额统计
                    // Member figures are gathered only when the option is checked. Otherwise
                    // vipFullAmt, vipAddAmt, addAmtSum, vipSum and both cash parts stay at their
                    // reset value of 0 and add nothing to yjAmt.
                    if (chkPrintVip.Checked)
                    {
                        // Besides returning the top-up total, GetVipFullAmt writes the bonus
                        // amount into giveAmt by reference.
                        vipFullAmt = bizDeal.GetVipFullAmt(ref giveAmt, "", "01");//会员卡充值统计
                        vipAddAmt = bizDeal.GetVipFullAmt("", "03");//另计金额统计
                        addAmtSum = bizDeal.GetVipFlowCount("", "03");//另计金额笔数
                        if (flowlist != null && flowlist.Count > 0)//计算会员卡充值的现金金额之和
                        {
                            // The top-up count is fetched only when at least one flow row exists,
                            // so an empty list leaves vipSum at 0.
                            vipSum = bizDeal.GetVipFlowCount("", "01");//充值笔数
                            foreach (var item in flowlist)//计算会员卡充值的现金金额之和
                            {
                                if (item.pay_way == "100")
                                {
                                    vipCashFullAtmt += item.spare_cash.ToDecimal();
                                }
                            }
                        }
                        if (addlist != null && addlist.Count > 0)
                        {
                            foreach (var item in addlist)
                            {
                                if (item.pay_way == "100")
                                {
                                    vipCashAddAmt += item.spare_cash.ToDecimal();
                                }
                            }
                        }
                    }

                    // Prepaid-order totals are fetched only when TestNet succeeds. Each row's
                    // pay_amt then goes into paysum, and yfSum and yfOrderAmt are filled through
                    // ref.
                    bool bl = MILELOR.Cloud.POS.BLL.PosProxy.TestNet();
                    if (bl)
                    {
                        tList = bizDeal.GetDealOffOrderPaySum(ref yfSum, ref yfOrderAmt, SysPara.DealNo);
                        if (tList != null && tList.Count > 0)
                        {
                            foreach (pos_payorderResult i in tList)
                            {
                                paysum += i.pay_amt.ToDecimal();
                            }
                        }
                    }
                    else
                    {
                        // Offline handling: a pledge trade drops the prepaid-order figures
                        // silently. Other trades ask the operator through Invoke, so the dialog
                        // runs on the UI thread while the worker waits for the answer.
                        if (SysPara.Trade == PosTrade.Pledge)
                        {
                            isShowOrderGoods = false; //押金机 不计算预支付和打印预支付
                        }
                        else
                        {
                            DialogResult fr = (DialogResult)this.Invoke(new Func<DialogResult>(() => MessageBoxEx.Show(this, "处于离线模式，不会统计预支付金额\r\n是否继续交班?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false)));
                            if (fr == DialogResult.No)
                            {
                                // Answering No closes the wait dialog and the form, and stops the
                                // worker before any total is shown.
                                if (frm != null) frm.FormClose();
                                this.Invoke(new ThreadStart(() => this.Close()));
                                return;
                            }
                            else if (fr == DialogResult.Yes)
                            {
                                isShowOrderGoods = false;
                            }
                        }
                    }
                    // Discount total is orgsum minus realsum per class row. Example: orgsum 120
                    // and realsum 100 add 20 to yhAmt.
                    if (dealdetailsums != null && dealdetailsums.Count > 0)
                    {
                        foreach (var item in dealdetailsums)
                        {
                            yhAmt += (item.orgsum - item.realsum);
                        }
                    }
                    // Example: a pay_way "100" row of 500 and another row of 300 add 800 to paysum
                    // and 500 to yjAmt. A sheet_type "31" row of −50 would also lower returnAmt to
                    // −50.
                    if (dealpaysums != null && dealpaysums.Count > 0)
                    {
                        foreach (var item in dealpaysums)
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
                        }
                    }
                    // These three amounts come from outside the payment rows and are added to the
                    // due amount. Example: 500 from payment rows + 200 + 50 + 10 gives 760.
                    yjAmt += vipCashFullAtmt;
                    yjAmt += yfOrderAmt;//预支付的现金金额
                    yjAmt += vipCashAddAmt;//添加会员另计金额统计_现金部分
                    // Example: 800 from payment rows, 50 from prepaid orders and 0.30 from mlAmt
                    // give paysum 850.30.
                    paysum += mlAmt;
                    // Masking is decided only before an authorized unmask. It applies when the
                    // system value IsNotPrintDealAmt is "1", or when the grant string contains
                    // "ai" in any letter case. Operator "1001" is exempt in both cases. This block
                    // only ever sets the flag to true.
                    if (!isChange)
                    {
                        if (BizSystem.GetValue(SysIds.IsNotPrintDealAmt, false) == "1" && SysPara.operId != "1001")
                            isNotPrintAmt = true;
                        else if (SysPara.sGrant.ToLower().Contains("ai") && SysPara.operId != "1001")
                            isNotPrintAmt = true;
                    }

                    sTotal.AppendFormat("开单数:{0}\n", Utils.ToStringEx(orderSum, false));

                    // IsHideXJ masks the headline amount as well as the lines for cash payments.
                    if (isNotPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) printStr = "******";
                    else printStr = paysum.ToStringAmtEx();
                    string saleTotal = bizDeal.GetSaleSumTotal(SysPara.DealNo);
                    sTotal.AppendFormat("销售总数量:{0}\n", saleTotal);
                    if (dealInfo != null && dealInfo.work_amt > 0)
                    {
                        sTotal.AppendFormat("当班钱箱金额:(人民币){0}\n", dealInfo.work_amt);
                    }
                    // Separator rule used throughout. For a PageWidth above 20, "\n" is padded to
                    // PageWidth − 20 characters, so 32 gives eleven '=' and a newline. Otherwise
                    // the full width is used, so 20 gives nineteen '='.
                    if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                        sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                    else
                        sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                    // Returns are summed as negative paysum values, so a negative returnAmt
                    // switches the label to the variant that includes returns.
                    if (returnAmt < 0)
                    {
                        sTotal.AppendFormat("实销金额(含退货):{0}\n", printStr);
                    }
                    else
                    {
                        sTotal.AppendFormat("实销金额:{0}\n", printStr);
                    }
                    // Optional received-amount line, which leaves mlAmt out. Example: 850.30 −
                    // 0.30 prints 850.00, with the returns note added when returnAmt is negative.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSSPrice)
                    {
                        if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                        else
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                        string text = (returnAmt < 0 ? "含退货," : "");
                        if (isNotPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) sTotal.AppendFormat("实收金额(" + text + "不含抹零金额):{0}\n", "******");
                        else sTotal.AppendFormat("实收金额(" + text + "不含抹零金额):{0}\n", (paysum - mlAmt).ToStringAmtEx());
                    }
                    if (dealpaysums != null)
                    {
                        foreach (var item in dealpaysums)
                        {
                            // && binds tighter than ||, so a row is masked when isNotPrintAmt is
                            // set, when IsHideXJ is on and the row is the cash pay name, or when
                            // setupSet's IsDealOffShowVpay is off and the name matches the one
                            // tested there.
                            if (isNotPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ && item.pay_name == "现金" || !setupSet.setupPrintPageSet.IsDealOffShowVpay && item.pay_name == "威支付")
                                printStr = "******";
                            else
                                printStr = item.paysum.ToStringAmtEx();
                            // Rows with sheet_type "31" are labelled as return payments. Other
                            // rows are labelled as plain payments.
                            if (item.sheet_type == "31")
                                sTotal.AppendFormat("{0}退货支付:{1}\n", item.pay_name, printStr);
                            else
                                sTotal.AppendFormat("{0}支付:{1}\n", item.pay_name, printStr);
                        }
                        // The rounding-off line appears only for a nonzero mlAmt. It is masked by
                        // isNotPrintAmt alone, not by IsHideXJ.
                        if (mlAmt != 0)
                        {
                            if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                            else
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                            if (isNotPrintAmt) sTotal.AppendFormat("付款抹零金额:{0}\n", "******");
                            else sTotal.AppendFormat("付款抹零金额:{0}\n", mlAmt.ToStringAmtEx());
                        }
                    }
                    // Discounts are listed only when positive and when IsPrintZRPrice is on.
                    // Returns are listed only when negative. Both are masked by isNotPrintAmt
                    // alone.
                    if (yhAmt > 0 && SysPara.Instance.setupPrintPageSet.IsPrintZRPrice)
                    {
                        if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                        else
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                        if (isNotPrintAmt) sTotal.AppendFormat("折让金额:{0}\n", "******");
                        else sTotal.AppendFormat("折让金额:{0}\n", yhAmt.ToStringAmtEx());
                    }
                    if (returnAmt < 0)
                    {
                        if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                        else
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                        if (isNotPrintAmt) sTotal.AppendFormat("退货金额:{0}\n", "******");
                        else sTotal.AppendFormat("退货金额:{0}\n", returnAmt.ToStringAmtEx());
                    }
                    // Both member sections, top-ups and points-exchange add-on amounts, are
                    // written only while the member option is checked, matching the data gathered
                    // above.
                    if (chkPrintVip.Checked)
                    {
                        if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                        else
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                        sTotal.Append("前台会员卡充值统计\n");
                        sTotal.AppendFormat("充值笔数:{0}\n", vipSum);
                        if (isNotPrintAmt) printStr = "******";
                        else printStr = vipFullAmt.ToStringAmtEx();
                        sTotal.AppendFormat("充值总金额:{0}\n", printStr);
                        if (isNotPrintAmt) printStr = "******";
                        else printStr = giveAmt.ToStringAmtEx();
                        sTotal.AppendFormat("赠送金额:{0}\n", printStr);
                        if (flowlist != null && flowlist.Count > 0)
                        {
                            if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                            else
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                            foreach (vip_infoResult i in flowlist)
                            {
                                printStr = i.pay_name + "充值:";
                                string text = "";
                                // Here a row counts as cash when its pay name contains the cash
                                // text, rather than the exact match used for the payment rows
                                // above.
                                if (isNotPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && i.pay_name.Contains("现金"))) text = "******";
                                else text = i.spare_cash.ToDecimal().ToStringAmtEx();
                                sTotal.AppendFormat("{0}{1}\n", printStr, text);
                            }
                        }
                        if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                        else
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                        sTotal.Append("积分兑换另加金额统计\n");
                        sTotal.AppendFormat("另加金额兑换笔数:{0}\n", addAmtSum);
                        if (isNotPrintAmt) printStr = "******";
                        else printStr = vipAddAmt.ToStringAmtEx();
                        sTotal.AppendFormat("礼品另加总金额:{0}\n", printStr);
                        if (addlist != null && addlist.Count > 0)
                        {
                            if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                            else
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                            foreach (vip_infoResult i in addlist)
                            {
                                printStr = i.pay_name + ":";
                                string text = "";
                                if (isNotPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && i.pay_name.Contains("现金"))) text = "******";
                                else text = i.spare_cash.ToDecimal().ToStringAmtEx();
                                sTotal.AppendFormat("{0}{1}\n", printStr, text);
                            }
                        }
                    }
                    // Prepaid-order lines are skipped offline. Rows with a zero or negative
                    // pay_amt are left out even though their amounts were added into paysum.
                    if (isShowOrderGoods)
                    {
                        if (tList != null && tList.Count > 0)
                        {
                            if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                            else
                                sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                            foreach (pos_payorderResult i in tList)
                            {
                                if (i.pay_amt.ToDecimal() > 0)
                                {
                                    printStr = i.pay_name + ":";
                                    string text = "";
                                    if (isNotPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && i.pay_name.Contains("现金"))) text = "******";
                                    else text = i.pay_amt.ToDecimal().ToStringAmtEx();
                                    sTotal.AppendFormat("{0}{1}\n", printStr, text);
                                }
                            }
                        }
                    }
                    if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                        sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                    else
                        sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));

                    // The due amount is masked by either isNotPrintAmt or IsHideXJ, the same rule
                    // used for the headline figure.
                    if (isNotPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) printStr = "******";
                    else printStr = yjAmt.ToStringAmtEx();
                    sTotal.AppendFormat("实际应交金额:{0}\n", printStr);
                    //获取应交金额
                    XJyjAmt = yjAmt;
                    // The handed-in and difference lines appear only for a positive Fact_amt.
                    // Example: handing in 800 against a due 760 prints a difference of 40.00, and
                    // 700 would print −60.00.
                    if (Fact_amt > 0)
                    {
                        if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                        else
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                        if (isNotPrintAmt) printStr = "******";
                        else printStr = Fact_amt.ToStringAmtEx();
                        sTotal.AppendFormat("实际上交金额:{0}\n", printStr);
                        if (SysPara.Instance.setupPrintPageSet.PageWidth > 20)
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 20, '='));
                        else
                            sTotal.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth, '='));
                        if (isNotPrintAmt) printStr = "******";
                        else printStr = (Fact_amt - XJyjAmt).ToStringAmtEx();
                        sTotal.AppendFormat("实交应交差额:{0}\n", printStr);
                    }

                    // The finished text replaces lblTotal's content on the UI thread. Refresh
                    // repaints it at once while the wait dialog is still up.
                    if (lblTotal.InvokeRequired)
                        lblTotal.Invoke(new ThreadStart(() =>
                        {
                            Utility.UtilityHandler.SetText(lblTotal, sTotal.ToStringEx(false));
                            lblTotal.Refresh();
                        }));
                    else
                    {
                        Utility.UtilityHandler.SetText(lblTotal, sTotal.ToStringEx(false));
                        lblTotal.Refresh();
                    }
                    if (frm != null) frm.FormClose();
                    }
                    catch (Exception ex)
                    {
                        // Errors inside the worker have to be caught here because they do not
                        // reach the outer catch. The handover button is disabled and lblMsg shown
                        // through BeginInvoke.
                        Log.WriteLog(typeof(FrmNewDealOff), ex);
                        if (frm != null) frm.FormClose();
                        this.BeginInvoke(new ThreadStart(() =>
                        {
                            MessageBoxEx.Show("获取交班数据异常，请重试", "", false);
                            this.btnDealOff.Enabled = false;
                            lblMsg.Visible = true;
                        }));
                    }
                });

                // ShowDialog blocks this handler until the worker calls FormClose. Only after that
                // does SaveConfig run and the caller continue.
                if (IsRefresh)
                    frm.ShowDialog();
            }
            catch (Exception ex)
            {
                // Covers failures while setting up the worker, such as creating the wait dialog.
                // The same disable-and-warn steps as the worker's catch are applied.
                MessageBoxEx.Show("获取交班数据异常，请重试", "", false);
                this.btnDealOff.Enabled = false;
                if (lblMsg.InvokeRequired)
                    lblMsg.Invoke(new ThreadStart(() =>
                    {
                        lblMsg.Visible = true;
                    }));
                else
                    lblMsg.Visible = true;
                Log.WriteLog(typeof(FrmNewDealOff), ex);
            }

            // Persists the member toggle state stored in setupSet above.
            SaveConfig();
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // This toggle only decides whether YuPrint and DealOff call PrintDeal. No figures
                // are recomputed.
                IsPrintDealOff = chkPrint.Checked;
                setupSet.setupOpSet.IsPrintDealOff = IsPrintDealOff;
                SaveConfig();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// Print lines for the item/class section: the header from GetItemTitle, then one line per
        /// class and/or item. chkItemPrint_Click clears and rebuilds it, and it is passed to
        /// PrintDeal.
        /// </summary>
        List<string> totalPrint = new List<string>();
        /// <summary>
        /// Name column width, taken once when the form is created. Example: PageWidth 48 gives 23.
        /// The header then spans 23 + 5 + 10 = 38, matching the PageWidth − 10 = 38 '=' rule above
        /// it.
        /// </summary>
        int nameWidth = SysPara.Instance.setupPrintPageSet.PageWidth - 25;
        /// <summary>
        /// 商品或分类是否打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkItemPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Shared handler for the item and class checkboxes. It clears the grid and print
                // lines, stores both states in SysPara and setupSet, and saves them, ignoring any
                // error. It then rebuilds the section from the current selection.
                totalPrint.Clear();
                dgvDealItem.Rows.Clear();

                IsItem = chkItemPrint.Checked;
                SysPara.Instance.setupOpSet.IsItem = IsItem;
                setupSet.setupOpSet.IsItem = IsItem;

                IsItemCls = chkClsPrint.Checked;
                SysPara.Instance.setupOpSet.IsItemCls = IsItemCls;
                setupSet.setupOpSet.IsItemCls = IsItemCls;

                SaveConfig();
            }
            catch (Exception)
            {
            }

            // With neither box checked, nothing is fetched and totalPrint stays empty, so the
            // print gets no item/class section.
            if (!IsItem && !IsItemCls)
            {
                dgvDealItem.Rows.Clear();
            }
            else
            {
                try
                {
                    MILELOR.Cloud.POS.ControlEx.FrmWait frm = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                    System.Threading.ThreadPool.QueueUserWorkItem(p =>
                    {
                        DataTable tb = null;
                        BizItemCls bizCls = new BizItemCls();
                        // GetDealSumDT gives one row per class with cls_no, sub_qty and pay_amt.
                        // The header lines are added only when at least one row exists.
                        tb = bizDeal.GetDealSumDT();
                        if (tb != null && tb.Rows.Count > 0)
                        {
                            totalPrint.AddRange(GetItemTitle());
                            // When called from the worker, the whole row-building loop runs inside
                            // Invoke on the UI thread, so the per-class and per-item queries run
                            // there too. The else branch repeats the same three modes for a call
                            // already on the UI thread.
                            if (dgvDealItem.InvokeRequired)
                            {
                                dgvDealItem.Invoke(new ThreadStart(() =>
                                {
                                    //分类加商品
                                    if (chkItemPrint.Checked && chkClsPrint.Checked)
                                    {
                                        foreach (DataRow dr in tb.Rows)
                                        {
                                            // In the class-plus-item mode, numbering restarts for
                                            // every class. Example: class A with three items and
                                            // class B with two are numbered 1,2,3 then 1,2.
                                            int clsSort = 0;
                                            SetDgvClsItem(bizCls, dr);
                                            totalPrint.AddRange(GetClsItem(dr));

                                            DataTable drs = bizDeal.GetDealItemDT(Utils.ToStringEx(dr["cls_no"], false));
                                            if (drs == null || !(drs.Rows.Count > 0))
                                            {
                                                continue;
                                            }
                                            foreach (DataRow drsItem in drs.Rows)
                                            {
                                                // Items whose details cannot be loaded are skipped
                                                // and take no number.
                                                bi_item bi_Item = bizDeal.GetDealItemNewDT(Utils.ToStringEx(drsItem["aa.item_id"], false));
                                                if (bi_Item == null) continue;
                                                clsSort += 1;
                                                SetDgvSumItem(bi_Item, drsItem);
                                                totalPrint.AddRange(GetSumItem(drsItem, bi_Item, clsSort));
                                            }
                                        }
                                    }
                                    else if (chkItemPrint.Checked && !chkClsPrint.Checked)//仅商品
                                    {
                                        // In the item-only mode the counter spans all classes, so
                                        // the same example is numbered 1 to 5 with no class lines.
                                        int clsSort = 0;
                                        foreach (DataRow dr in tb.Rows)
                                        {
                                            //获取体系商品
                                            DataTable drs = bizDeal.GetDealItemDT(Utils.ToStringEx(dr["cls_no"], false));
                                            if (drs == null || !(drs.Rows.Count > 0))
                                            {
                                                continue;
                                            }
                                            foreach (DataRow drsItem in drs.Rows)
                                            {
                                                bi_item bi_Item = bizDeal.GetDealItemNewDT(Utils.ToStringEx(drsItem["aa.item_id"], false));
                                                if (bi_Item == null) continue;
                                                clsSort += 1;
                                                SetDgvSumItem(bi_Item, drsItem);
                                                totalPrint.AddRange(GetSumItem(drsItem, bi_Item, clsSort));
                                            }
                                        }
                                    }
                                    else if (!chkItemPrint.Checked && chkClsPrint.Checked)//仅分类
                                    {
                                        // Class-only mode adds one bold grid row and one print
                                        // line per class, with no item queries.
                                        foreach (DataRow dr in tb.Rows)
                                        {
                                            SetDgvClsItem(bizCls, dr);
                                            totalPrint.AddRange(GetClsItem(dr));
                                        }
                                    }
                                }));
                            }
                            else
                            {
                                //分类加商品
                                if (chkItemPrint.Checked && chkClsPrint.Checked)
                                {
                                    foreach (DataRow dr in tb.Rows)
                                    {
                                        int clsSort = 0;
                                        SetDgvClsItem(bizCls, dr);
                                        totalPrint.AddRange(GetClsItem(dr));

                                        DataTable drs = bizDeal.GetDealItemDT(Utils.ToStringEx(dr["cls_no"], false));
                                        if (drs == null || !(drs.Rows.Count > 0))
                                        {
                                            continue;
                                        }
                                        foreach (DataRow drsItem in drs.Rows)
                                        {
                                            bi_item bi_Item = bizDeal.GetDealItemNewDT(Utils.ToStringEx(drsItem["aa.item_id"], false));
                                            if (bi_Item == null) continue;
                                            clsSort += 1;
                                            SetDgvSumItem(bi_Item, drsItem);
                                            totalPrint.AddRange(GetSumItem(drsItem, bi_Item, clsSort));
                                        }
                                    }
                                }
                                else if (chkItemPrint.Checked && !chkClsPrint.Checked)//仅商品
                                {
                                    // Same item-only numbering across all classes as the Invoke
                                    // branch.
                                    int clsSort = 0;
                                    foreach (DataRow dr in tb.Rows)
                                    {
                                        //获取体系商品
                                        DataTable drs = bizDeal.GetDealItemDT(Utils.ToStringEx(dr["cls_no"], false));
                                        if (drs == null || !(drs.Rows.Count > 0))
                                        {
                                            continue;
                                        }
                                        foreach (DataRow drsItem in drs.Rows)
                                        {
                                            bi_item bi_Item = bizDeal.GetDealItemNewDT(Utils.ToStringEx(drsItem["aa.item_id"], false));
                                            if (bi_Item == null) continue;
                                            clsSort += 1;
                                            SetDgvSumItem(bi_Item, drsItem);
                                            totalPrint.AddRange(GetSumItem(drsItem, bi_Item, clsSort));
                                        }
                                    }
                                }
                                else if (!chkItemPrint.Checked && chkClsPrint.Checked)//仅分类
                                {
                                    foreach (DataRow dr in tb.Rows)
                                    {
                                        SetDgvClsItem(bizCls, dr);
                                        totalPrint.AddRange(GetClsItem(dr));
                                    }
                                }
                            }

                        }
                        else
                        {
                            // No class rows leaves the grid empty and totalPrint without even a
                            // header.
                            dgvDealItem.Rows.Clear();
                        }
                        if (frm != null) frm.FormClose();
                    });
                    if (IsRefresh)
                        frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmNewDealOff), ex);
                }
            }
        }

        /// <summary>
        /// 商品序号是否打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkItemSort_Click(object sender, EventArgs e)
        {
            try
            {
                // Item numbers are built into the print lines, so after saving the new state the
                // section is rebuilt through chkItemPrint_Click.
                IsItemSort = chkItemSort.Checked;
                SysPara.Instance.setupOpSet.IsItemSort = IsItemSort;
                setupSet.setupOpSet.IsItemSort = IsItemSort;
                SaveConfig();
                chkItemPrint_Click(null, null);
            }
            catch (Exception)
            {
            }
        }

        #region  打印界面
        /// <summary>
        /// 加载分类信息
        /// </summary>
        /// <param name="bizCls"></param>
        /// <param name="dr"></param>
        private void SetDgvClsItem(BizItemCls bizCls, DataRow dr)
        {
            try
            {
                // Class rows are bold and left-aligned, and item rows are tinted and
                // right-aligned, so items read as sub-rows of their class. The name comes from
                // GetClsInfo, and exceptions are rethrown to the caller.
                int index = dgvDealItem.Rows.Add();
                DataGridViewRow rowItem = dgvDealItem.Rows[index];
                rowItem.Cells["name"].Value = bizCls.GetClsInfo(Utils.ToStringEx(dr["cls_no"], false)).cls_name;
                rowItem.Cells["qty"].Value = Utils.ToDecimal(dr["sub_qty"]).ToString("0.00");
                rowItem.Cells["amt"].Value = isNotPrintAmt ? "******" : Utils.ToDecimal(dr["pay_amt"]).ToString("0.00");
                rowItem.DefaultCellStyle.Font = new Font("微软雅黑", 11, FontStyle.Bold);
                rowItem.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 加载商品信息
        /// </summary>
        /// <param name="bi_Item"></param>
        /// <param name="drs"></param>
        private void SetDgvSumItem(bi_item bi_Item, DataRow drs)
        {
            try
            {
                // Item grid row using the name from bi_item, with quantity and amount formatted to
                // two decimals. The amount is masked by isNotPrintAmt.
                int index = dgvDealItem.Rows.Add();
                DataGridViewRow rowItem2 = dgvDealItem.Rows[index];
                rowItem2.Cells["name"].Value = bi_Item.item_name;
                rowItem2.Cells["qty"].Value = Utils.ToDecimal(drs["sub_qty"]).ToString("0.00");
                rowItem2.Cells["amt"].Value = isNotPrintAmt ? "******" : Utils.ToDecimal(drs["pay_amt"]).ToString("0.00");
                rowItem2.DefaultCellStyle.BackColor = Color.FromArgb(245, 248, 255);
                rowItem2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取打印标头
        /// </summary>
        /// <returns></returns>
        private List<string> GetItemTitle()
        {
            // The header word follows the selection. The only caller reaches here when at least
            // one of IsItem and IsItemCls is set.
            List<string> rList = new List<string>();
            string itemName = string.Empty;
            if (IsItem && IsItemCls)//分类加商品
            {
                itemName = "商品/分类";
            }
            else if (IsItem && !IsItemCls)//仅商品
            {
                itemName = "商品";
            }
            else if (!IsItem && IsItemCls)//仅分类
            {
                itemName = "分类";
            }
            // The '=' rule is PageWidth − 10 long, for example 38 for PageWidth 48, the same width
            // as the column header below it.
            rList.Add("".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

            rList.Add(Print.GetPrintText(itemName, "Left", nameWidth) +
                      Print.GetPrintText("数量", "Right", 5) +
                      Print.GetPrintText("金额", "Right", 10));
            return rList;
        }

        /// <summary>
        /// 获取分类小票
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private List<string> GetClsItem(DataRow dr)
        {
            List<string> rList = new List<string>();
            BizItemCls bizCls = new BizItemCls();
            try
            {
                // The widths nameWidth − 2, 5 and 10 plus two trailing spaces add up to nameWidth
                // + 15, which is PageWidth − 10. An exception, such as a failed class lookup, is
                // swallowed and yields an empty list, so that line is dropped.
                rList.Add(string.Format("{0}{1}{2}  ",
                     Print.GetPrintText(bizCls.GetClsInfo(Utils.ToStringEx(dr["cls_no"], false)).cls_name, "Left", nameWidth - 2),
                     Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right", 5),
                     Print.GetPrintText(isNotPrintAmt ? "******" : Utils.ToDecimal(dr["pay_amt"]).ToString("0.00"), "Right", 10)));
            }
            catch (Exception)
            {
            }


            return rList;
        }

        /// <summary>
        /// 获取商品小票
        /// </summary>
        /// <param name="drs"></param>
        /// <param name="bi_Item"></param>
        /// <returns></returns>
        private List<string> GetSumItem(DataRow drs, bi_item bi_Item, int sort)
        {
            List<string> rList = new List<string>();
            BizItemCls bizCls = new BizItemCls();
            try
            {
                // With numbering on, the number ("1、" and so on) fills a 3-wide column after the
                // two-space indent, and the name column shrinks by 4. Example: with nameWidth 23,
                // plain rows span 2 + 21 + 15 = 38 and numbered rows 2 + 3 + 17 + 15 = 37.
                if (IsItemSort)
                {
                    rList.Add(string.Format("  {3}{0}{1}{2}",
                     Print.GetPrintText(bi_Item.item_name, "Left", nameWidth - 6),
                     Print.GetPrintText(Utils.ToDecimal(drs["sub_qty"]).ToString("0.00"), "Right", 5),
                     Print.GetPrintText(isNotPrintAmt ? "******" : Utils.ToDecimal(drs["pay_amt"]).ToString("0.00"), "Right", 10),
                     Print.GetPrintText(sort + "、", "Left", 3)));
                }
                else
                {
                    rList.Add(string.Format("  {0}{1}{2}",
                     Print.GetPrintText(bi_Item.item_name, "Left", nameWidth - 2),
                     Print.GetPrintText(Utils.ToDecimal(drs["sub_qty"]).ToString("0.00"), "Right", 5),
                     Print.GetPrintText(isNotPrintAmt ? "******" : Utils.ToDecimal(drs["pay_amt"]).ToString("0.00"), "Right", 10)));
                }

            }
            catch (Exception)
            {
            }


            return rList;
        }

        #endregion

        /// <summary>
        /// 营业员汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSaleManPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the salesperson grid and print lines and saves the new state. It then
                // refills both from GetDealSaleManSum only while the box is checked.
                totalSalePrint.Clear();
                dgvSalemanItem.Rows.Clear();

                IsSaleMan = chkSaleManPrint.Checked;
                SysPara.Instance.setupOpSet.IsSaleMan = IsSaleMan;
                setupSet.setupOpSet.IsSaleMan = IsSaleMan;
                SaveConfig();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }

            if (IsSaleMan)
            {
                try
                {
                    MILELOR.Cloud.POS.ControlEx.FrmWait frm = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                    System.Threading.ThreadPool.QueueUserWorkItem(p =>
                    {
                        // One row per salesperson with "aa.sale_man", sub_qty and pay_amt. For
                        // each row, the order count and the display name are looked up separately.
                        DataTable tb = bizDeal.GetDealSaleManSum();
                        if (tb != null && tb.Rows.Count > 0)
                        {
                            totalSalePrint.AddRange(GetPrintSaleManTitle());
                            if (dgvSalemanItem.InvokeRequired)
                            {
                                // As in the item section, the loop and its per-row lookups run
                                // inside Invoke on the UI thread when called from the worker.
                                dgvSalemanItem.Invoke(new ThreadStart(() =>
                                {
                                    foreach (DataRow dr in tb.Rows)
                                    {
                                        string sale_man = Utils.ToStringEx(dr["aa.sale_man"], false);
                                        int saleTotal = bizDeal.GetDealSaleManTotal(sale_man);
                                        string saleName = BizSysOper.GetSaleManName(sale_man);
                                        SetDgvSaleManItem(dr, saleTotal, saleName);
                                        totalSalePrint.AddRange(GetPrintSaleManItem(dr, saleName, saleTotal));
                                    }
                                }));
                            }
                            else
                            {
                                foreach (DataRow dr in tb.Rows)
                                {
                                    string sale_man = Utils.ToStringEx(dr["aa.sale_man"], false);
                                    int saleTotal = bizDeal.GetDealSaleManTotal(sale_man);
                                    string saleName = BizSysOper.GetSaleManName(sale_man);
                                    SetDgvSaleManItem(dr, saleTotal, saleName);
                                    totalSalePrint.AddRange(GetPrintSaleManItem(dr, saleName, saleTotal));
                                }
                            }
                        }
                        if (frm != null) frm.FormClose();
                    });
                    if (IsRefresh)
                        frm.ShowDialog();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmNewDealOff), ex);
                }
            }
        }

        /// <summary>
        /// 加载营业员信息
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="saleTotal"></param>
        /// <param name="sale_man"></param>
        private void SetDgvSaleManItem(DataRow dr, int saleTotal, string sale_man)
        {
            try
            {
                // A blank name is shown as "未知". The int order count is formatted with two
                // decimals, so 3 shows as "3.00". Exceptions are swallowed, which can leave a
                // half-filled row.
                if (string.IsNullOrWhiteSpace(sale_man))
                {
                    sale_man = "未知";
                }
                int index = dgvSalemanItem.Rows.Add();
                DataGridViewRow rowItem = dgvSalemanItem.Rows[index];
                rowItem.Cells["dealName"].Value = sale_man;
                rowItem.Cells["dealQty"].Value = Utils.ToDecimal(dr["sub_qty"]).ToString("0.00");
                rowItem.Cells["dealNum"].Value = saleTotal.ToString("0.00");
                rowItem.Cells["dealAmt"].Value = isNotPrintAmt ? "******" : Utils.ToDecimal(dr["pay_amt"]).ToString("0.00");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取打印标头
        /// </summary>
        /// <returns></returns>
        private List<string> GetPrintSaleManTitle()
        {
            List<string> rList = new List<string>();
            // Header widths add up to nameWidth − 8 + 6 + 6 + 10. For PageWidth 48 that is 37,
            // under a 38-character '=' rule.
            rList.Add("".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
            rList.Add(
                Print.GetPrintText("营业员", "Left", nameWidth - 8) +
                Print.GetPrintText("数量", "Right", 6) +
                Print.GetPrintText("单数", "Right", 6) +
                Print.GetPrintText("金额", "Right", 10));
            return rList;
        }

        /// <summary>
        /// 获取营业员小票
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private List<string> GetPrintSaleManItem(DataRow dr, string sale_man, int saleTotal)
        {
            List<string> rList = new List<string>();
            try
            {
                // Builds the printed line with the same blank-name substitute and column widths as
                // the header. Any failure returns an empty list, so that salesperson is left off
                // the print.
                if (string.IsNullOrWhiteSpace(sale_man))
                {
                    sale_man = "未知";
                }
                rList.Add(string.Format("{0}{1}{2}{3}",
                     Print.GetPrintText(sale_man, "Left", nameWidth - 8),
                     Print.GetPrintText(Utils.ToDecimal(dr["sub_qty"]).ToString("0.00"), "Right", 6),
                     Print.GetPrintText(saleTotal.ToString("0.00"), "Right", 6),
                     Print.GetPrintText(isNotPrintAmt ? "******" : Utils.ToDecimal(dr["pay_amt"]).ToString("0.00"), "Right", 10)));
            }
            catch (Exception)
            {
            }


            return rList;
        }
        #endregion

        #region 打印动作
        /// <summary>
        /// 预打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnYPrint_Click(object sender, EventArgs e)
        {
            YuPrint();
        }

        /// <summary>
        /// 预打印
        /// </summary>
        protected void YuPrint()
        {
            try
            {
                string strError = string.Empty;
                // Test print runs only while the print toggle is on and leaves the shift open. It
                // passes the worker's endDealDate and 1 where DealOff passes its own end time and
                // 0.
                if (chkPrint.Checked)
                {
                    // vipFullAmt is zeroed in the shared field itself, so member top-ups are
                    // printed as 0 until the next recompute fills it again.
                    if (!chkPrintVip.Checked)
                        vipFullAmt = 0;
                    // A null dealInfo passes 0 as the cash-box amount. A false result shows
                    // strError when PrintDeal filled it.
                    if (!bizDeal.PrintDeal(dealpaysums, startDealDate, endDealDate, paysum, yjAmt,
                        yhAmt, mlAmt, returnAmt, vipFullAmt, giveAmt, orderSum, vipSum, isNotPrintAmt, flowlist,
                        totalPrint, totalSalePrint, isShowOrderGoods, tList, yfSum, addlist, vipAddAmt,
                        addAmtSum, ref strError, "", 1, dealInfo?.work_amt.ToDecimal() ?? 0, Fact_amt))
                    {
                        if (string.IsNullOrWhiteSpace(strError))
                            MessageBoxEx.Show(this, "预打印失败", "", false);
                        else
                            MessageBoxEx.Show(this, "预打印失败，失败原因:" + strError, "", false);
                    }
                    else MessageBoxEx.Show(this, "预打印成功", "", false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the test print are only logged, and the operator sees no
                // message.
                Log.WriteDebug(typeof(FrmNewDealOff), ex);
            }
        }

        private void btnDealOff_Click(object sender, EventArgs e)
        {
            DealOff();
        }

        /// <summary>
        /// 交班
        /// </summary>
        protected void DealOff()
        {
            // Closes the shift. A blocking system setting is checked first, then the operator
            // confirms, then ChangeDeal runs and the print follows only after ChangeDeal succeeds.
            string strError = string.Empty;
            BizSale bizSale = new BizSale();
            //是否能交班
            string val = BizSystem.GetValue(SysIds.HasGdNoDeal, false);

            // When HasGdNoDeal is "1", any count from GetFetchCount above zero refuses the
            // handover before confirmation.
            if (val == "1")
            {
                int cnt = bizSale.GetFetchCount();
                //有挂单记录及不能交班
                if (cnt > 0)
                {
                    MessageBoxEx.Show(this, "有挂单不能交班", "", false);
                    return;
                }
            }
            if (MessageBoxEx.Show(this, "是否确定交班？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false)
                == DialogResult.Yes)
            {
                try
                {
                    //获取交班单号
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = ((int)LogType.Deal).ToStringEx(),
                        oper_txt = "交班单号为:" + SysPara.DealNo
                    });
                    // One end time is used for both ChangeDeal and the handover print, so both
                    // carry the same close moment.
                    string end_date = DateTimeEx.GetNowLongDate;
                    // If ChangeDeal returns false, nothing is shown and the form stays open.
                    if (bizDeal.ChangeDeal(flowlist, giveAmt, tList, end_date, Fact_amt, null, null))
                    {
                        // A print failure is only reported. The cash box still opens and the form
                        // still closes with DialogResult.OK.
                        if (chkPrint.Checked)
                        {
                            if (!chkPrintVip.Checked)
                                vipFullAmt = 0;
                            if (!bizDeal.PrintDeal(dealpaysums, startDealDate, end_date, paysum, yjAmt,
                            yhAmt, mlAmt, returnAmt, vipFullAmt, giveAmt, orderSum, vipSum, isNotPrintAmt, flowlist,
                            totalPrint, totalSalePrint, isShowOrderGoods, tList, yfSum, addlist, vipAddAmt,
                            addAmtSum, ref strError, "", 0, dealInfo?.work_amt.ToDecimal() ?? 0, Fact_amt))
                            {
                                if (string.IsNullOrWhiteSpace(strError))
                                    MessageBoxEx.Show(this, "交班打印失败", "", false);
                                else
                                    MessageBoxEx.Show(this, "交班打印失败，失败原因:" + strError, "", false);
                            }
                        }
                        Cashbox.Open(ref strError);
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during logging, closing the shift or printing is shown with
                    // its message and logged, and the form stays open.
                    MessageBoxEx.Show("交班失败，失败原因：" + ex.Message, "", false);
                    Log.WriteLog(typeof(FrmDealOff), ex);
                }
            }
        }
        #endregion

        #region 保存XML
        /// <summary>
        /// 保存配置文件
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                // A null setupSet is skipped, and write errors are logged rather than raised, so
                // callers never see a save failure.
                if (setupSet != null)
                {
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmNewDealOff), ex);
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Marks the close as a cancel, so FrmNewDealOff_FormClosing can refuse it in
            // blind-handover mode.
            isCancel = true;
            Close();
        }

        private void panelLine2_Click(object sender, EventArgs e)
        {
            // Closes without setting isCancel, so the blind-handover check in
            // FrmNewDealOff_FormClosing does not stop this close.
            this.Close();
        }

        private void FrmNewDealOff_Paint(object sender, PaintEventArgs e)
        {
            // Fills the client area with a white-to-light-grey gradient at 45 degrees. The brush
            // is disposed by the using block.
            Graphics g = e.Graphics;
            Color mColor = Color.FromArgb(255, 255, 255);
            Color mColor1 = Color.FromArgb(245, 245, 245);
            using (Brush myBrush = new LinearGradientBrush(ClientRectangle, mColor, mColor1, 45))
                g.FillRectangle(myBrush, ClientRectangle);
        }
        /// <summary>
        /// 允许操作金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIsNotPDealAmt_Click(object sender, EventArgs e)
        {
            // When the system value forbids amounts for this operator, amounts stay masked.
            // Otherwise "AI" authorization decides, and on success isChange is set and all three
            // sections are recomputed without masks.
            if (BizSystem.GetValue(SysIds.IsNotPrintDealAmt, false) == "1" && SysPara.operId != "1001")
            {
                MessageBoxEx.Show(this, "后台机构参数已设置不打印交班金额", "", false);
                isNotPrintAmt = true;
            }
            else
            {
                // A refused authorization leaves isNotPrintAmt true and recomputes nothing, so the
                // screen keeps its masked figures.
                bool tag = AuthOper.Authorized("AI", "", "");
                isNotPrintAmt = !tag;
                if (!isNotPrintAmt)
                {
                    isChange = true;
                    chkPrintVip_Click(null, null);
                    chkItemPrint_Click(null, null);
                    chkSaleManPrint_Click(null, null);
                }
            }
        }
        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                // F2 closes the shift, F1 test-prints, F3 asks to unmask amounts and Escape
                // closes. base.OnKeyDown then raises the KeyDown event, and any exception is
                // ignored.
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        DealOff();//交班
                        break;
                    case Keys.F1:
                        YuPrint();//预打印
                        break;
                    case Keys.F3:
                        btnIsNotPDealAmt_Click(null, null);
                        break;
                    case Keys.Escape:
                        this.Close();
                        break;
                    default:
                        break;
                }
                base.OnKeyDown(e);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmNewDealOff_FormClosing(object sender, FormClosingEventArgs e)
        {
            string IsMangJIaoBanName = BizSystem.GetValue(SysIds.mjbNotExitPage, false);//盲交班不允许退出页面
            string IsMangJIaoBan = BizSystem.GetValue(SysIds.IsPOSMangJiaoBan, false);//盲交班
            // In blind-handover mode (both system values "1"), a close flagged as a cancel is
            // refused. isCancel is reset so the flag does not stick to a later close.
            if (IsMangJIaoBanName == "1" && IsMangJIaoBan == "1" && isCancel)
            {
                isCancel = false;
                MessageBoxEx.Show(this, "盲交班不允许退出交班界面", "", false);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmNewDealOff_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is treated as a cancel, so it goes through the blind-handover check in
            // FrmNewDealOff_FormClosing.
            if (e.KeyCode == Keys.Escape)
            {
                isCancel = true;
                Close();
            }
        }


        /// <summary>
        /// Due amount copied from yjAmt at the end of each totals run. Load's ratio check and the
        /// difference line read it.
        /// </summary>
        private decimal XJyjAmt = 0;
        /// <summary>
        /// True only for a close started by the cancel button or the Escape handler.
        /// FrmNewDealOff_FormClosing resets it when refusing.
        /// </summary>
        private bool isCancel = false;

        /// <summary>
        /// Print lines for the salesperson section: a header from GetPrintSaleManTitle and one line
        /// per salesperson. chkSaleManPrint_Click rebuilds it, and it is passed to PrintDeal.
        /// </summary>
        List<string> totalSalePrint = new List<string>();
        #region IDispos
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, then lets the base form release its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer-created controls. lblTotal is a read-only RichTextBox holding the summary text,
        /// dgvDealItem shows classes and items, and dgvSalemanItem shows salespeople.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.RichTextBox lblTotal;
        private System.Windows.Forms.Label lblNowDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDealNo;
        private System.Windows.Forms.Label lblJh;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblOperId;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private System.Windows.Forms.Label label8;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private System.Windows.Forms.Label label32;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine9;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnYPrint;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDealOff;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DataGridView dgvDealItem;
        private System.Windows.Forms.Label label9;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New chkClsPrint;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New chkItemPrint;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New chkSaleManPrint;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblMsg;
        private System.Windows.Forms.DataGridView dgvSalemanItem;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnIsNotPDealAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn DealName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DealQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn DealNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn DealAmt;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxExNew chkPrintVip;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxExNew chkPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn amt;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.Label lblEndTime;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New chkItemSort;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Lays out three 330×561 panels side by side at x 20, 350 and 680 (summary, item/class,
        /// salesperson), with a button bar at y 650. Both the item and class checkboxes are wired
        /// to chkItemPrint_Click. The print and member toggles start checked, while the unmask
        /// button and lblMsg start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewDealOff));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvDealItem = new System.Windows.Forms.DataGridView();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkClsPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.chkItemPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvSalemanItem = new System.Windows.Forms.DataGridView();
            this.DealName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DealQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DealNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DealAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkSaleManPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.label25 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkPrintVip = new MILELOR.Cloud.POS.ControlEx.CheckBoxExNew();
            this.chkPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxExNew();
            this.btnIsNotPDealAmt = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label9 = new System.Windows.Forms.Label();
            this.btnYPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDealOff = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label8 = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblNowDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblEndTime = new System.Windows.Forms.Label();
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblMsg = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblDealNo = new System.Windows.Forms.Label();
            this.lblJh = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkItemSort = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx1New();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLine6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealItem)).BeginInit();
            this.panelLine7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClsPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemPrint)).BeginInit();
            this.panelLine8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalemanItem)).BeginInit();
            this.panelLine9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaleManPrint)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsNotPDealAmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.panelLine3.SuspendLayout();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemSort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine6
            // 
            this.panelLine6.BackColor = System.Drawing.Color.White;
            this.panelLine6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine6.BackgroundImage")));
            this.panelLine6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelLine6.BorderColor = System.Drawing.Color.White;
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine6.Controls.Add(this.dgvDealItem);
            this.panelLine6.Controls.Add(this.panelLine7);
            this.panelLine6.Controls.Add(this.label20);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.panelLine6.GotColor = System.Drawing.Color.White;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(350, 74);
            this.panelLine6.LostColor = System.Drawing.Color.White;
            this.panelLine6.Margin = new System.Windows.Forms.Padding(2);
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(330, 561);
            this.panelLine6.TabIndex = 14;
            // 
            // dgvDealItem
            // 
            this.dgvDealItem.AllowUserToAddRows = false;
            this.dgvDealItem.AllowUserToDeleteRows = false;
            this.dgvDealItem.AllowUserToResizeRows = false;
            this.dgvDealItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvDealItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDealItem.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDealItem.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 11F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDealItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDealItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name,
            this.qty,
            this.amt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 11F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDealItem.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDealItem.GridColor = System.Drawing.Color.White;
            this.dgvDealItem.Location = new System.Drawing.Point(15, 96);
            this.dgvDealItem.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDealItem.Name = "dgvDealItem";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 11F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDealItem.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvDealItem.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDealItem.RowTemplate.Height = 23;
            this.dgvDealItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDealItem.Size = new System.Drawing.Size(300, 450);
            this.dgvDealItem.TabIndex = 4;
            // 
            // name
            // 
            this.name.HeaderText = "分类/商品";
            this.name.Name = "name";
            this.name.Width = 125;
            // 
            // qty
            // 
            this.qty.HeaderText = "数量";
            this.qty.Name = "qty";
            this.qty.Width = 77;
            // 
            // amt
            // 
            this.amt.HeaderText = "金额";
            this.amt.Name = "amt";
            this.amt.Width = 97;
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.White;
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine7.Controls.Add(this.chkItemSort);
            this.panelLine7.Controls.Add(this.label1);
            this.panelLine7.Controls.Add(this.chkClsPrint);
            this.panelLine7.Controls.Add(this.chkItemPrint);
            this.panelLine7.Controls.Add(this.label10);
            this.panelLine7.Controls.Add(this.label13);
            this.panelLine7.Controls.Add(this.label14);
            this.panelLine7.Controls.Add(this.label19);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.GotColor = System.Drawing.Color.White;
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(15, 49);
            this.panelLine7.LostColor = System.Drawing.Color.White;
            this.panelLine7.Margin = new System.Windows.Forms.Padding(2);
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(300, 45);
            this.panelLine7.TabIndex = 3;
            // 
            // chkClsPrint
            // 
            this.chkClsPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkClsPrint.BackgroundImage")));
            this.chkClsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkClsPrint.Checked = false;
            this.chkClsPrint.Location = new System.Drawing.Point(109, 4);
            this.chkClsPrint.Margin = new System.Windows.Forms.Padding(2);
            this.chkClsPrint.Name = "chkClsPrint";
            this.chkClsPrint.Size = new System.Drawing.Size(24, 24);
            this.chkClsPrint.TabIndex = 20;
            this.chkClsPrint.TabStop = false;
            this.chkClsPrint.Click += new System.EventHandler(this.chkItemPrint_Click);
            // 
            // chkItemPrint
            // 
            this.chkItemPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkItemPrint.BackgroundImage")));
            this.chkItemPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkItemPrint.Checked = false;
            this.chkItemPrint.Location = new System.Drawing.Point(11, 3);
            this.chkItemPrint.Margin = new System.Windows.Forms.Padding(2);
            this.chkItemPrint.Name = "chkItemPrint";
            this.chkItemPrint.Size = new System.Drawing.Size(24, 24);
            this.chkItemPrint.TabIndex = 19;
            this.chkItemPrint.TabStop = false;
            this.chkItemPrint.Click += new System.EventHandler(this.chkItemPrint_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label10.Location = new System.Drawing.Point(139, 5);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 21);
            this.label10.TabIndex = 18;
            this.label10.Text = "按分类";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(108, 163);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 19);
            this.label13.TabIndex = 8;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label14.Location = new System.Drawing.Point(36, 11);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(0, 20);
            this.label14.TabIndex = 2;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label19.Location = new System.Drawing.Point(39, 5);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(58, 21);
            this.label19.TabIndex = 1;
            this.label19.Text = "按商品";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.label20.Location = new System.Drawing.Point(97, 20);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(141, 27);
            this.label20.TabIndex = 2;
            this.label20.Text = "商品/商品分类";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLine8
            // 
            this.panelLine8.BackColor = System.Drawing.Color.White;
            this.panelLine8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine8.BackgroundImage")));
            this.panelLine8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelLine8.BorderColor = System.Drawing.Color.White;
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.dgvSalemanItem);
            this.panelLine8.Controls.Add(this.panelLine9);
            this.panelLine8.Controls.Add(this.label32);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.panelLine8.GotColor = System.Drawing.Color.White;
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(680, 74);
            this.panelLine8.LostColor = System.Drawing.Color.White;
            this.panelLine8.Margin = new System.Windows.Forms.Padding(2);
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(330, 561);
            this.panelLine8.TabIndex = 13;
            // 
            // dgvSalemanItem
            // 
            this.dgvSalemanItem.AllowUserToAddRows = false;
            this.dgvSalemanItem.AllowUserToDeleteRows = false;
            this.dgvSalemanItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.dgvSalemanItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvSalemanItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvSalemanItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSalemanItem.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSalemanItem.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 11F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalemanItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvSalemanItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalemanItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DealName,
            this.DealQty,
            this.DealNum,
            this.DealAmt});
            this.dgvSalemanItem.GridColor = System.Drawing.Color.White;
            this.dgvSalemanItem.Location = new System.Drawing.Point(15, 94);
            this.dgvSalemanItem.Margin = new System.Windows.Forms.Padding(2);
            this.dgvSalemanItem.Name = "dgvSalemanItem";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 11F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalemanItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvSalemanItem.RowHeadersVisible = false;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvSalemanItem.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvSalemanItem.RowTemplate.Height = 23;
            this.dgvSalemanItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSalemanItem.Size = new System.Drawing.Size(300, 452);
            this.dgvSalemanItem.TabIndex = 5;
            // 
            // DealName
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DealName.DefaultCellStyle = dataGridViewCellStyle9;
            this.DealName.HeaderText = "营业员";
            this.DealName.Name = "DealName";
            this.DealName.Width = 90;
            // 
            // DealQty
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DealQty.DefaultCellStyle = dataGridViewCellStyle10;
            this.DealQty.HeaderText = "数量";
            this.DealQty.Name = "DealQty";
            this.DealQty.Width = 65;
            // 
            // DealNum
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DealNum.DefaultCellStyle = dataGridViewCellStyle11;
            this.DealNum.HeaderText = "单数";
            this.DealNum.Name = "DealNum";
            this.DealNum.Width = 65;
            // 
            // DealAmt
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DealAmt.DefaultCellStyle = dataGridViewCellStyle12;
            this.DealAmt.HeaderText = "金额";
            this.DealAmt.Name = "DealAmt";
            this.DealAmt.Width = 90;
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = System.Drawing.Color.White;
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine9.Controls.Add(this.chkSaleManPrint);
            this.panelLine9.Controls.Add(this.label25);
            this.panelLine9.Controls.Add(this.label30);
            this.panelLine9.Controls.Add(this.label31);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.GotColor = System.Drawing.Color.White;
            this.panelLine9.Grp = 1;
            this.panelLine9.Location = new System.Drawing.Point(15, 49);
            this.panelLine9.LostColor = System.Drawing.Color.White;
            this.panelLine9.Margin = new System.Windows.Forms.Padding(2);
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(300, 45);
            this.panelLine9.TabIndex = 3;
            // 
            // chkSaleManPrint
            // 
            this.chkSaleManPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSaleManPrint.BackgroundImage")));
            this.chkSaleManPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkSaleManPrint.Checked = false;
            this.chkSaleManPrint.Location = new System.Drawing.Point(20, 3);
            this.chkSaleManPrint.Margin = new System.Windows.Forms.Padding(2);
            this.chkSaleManPrint.Name = "chkSaleManPrint";
            this.chkSaleManPrint.Size = new System.Drawing.Size(24, 24);
            this.chkSaleManPrint.TabIndex = 21;
            this.chkSaleManPrint.TabStop = false;
            this.chkSaleManPrint.Click += new System.EventHandler(this.chkSaleManPrint_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.Location = new System.Drawing.Point(108, 163);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(0, 19);
            this.label25.TabIndex = 8;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label30.Location = new System.Drawing.Point(45, 11);
            this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(0, 20);
            this.label30.TabIndex = 2;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label31.Location = new System.Drawing.Point(51, 5);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(106, 21);
            this.label31.TabIndex = 1;
            this.label31.Text = "按营业员汇总";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.label32.Location = new System.Drawing.Point(106, 20);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(112, 27);
            this.label32.TabIndex = 2;
            this.label32.Text = "营业员汇总";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLine5
            // 
            this.panelLine5.BackColor = System.Drawing.Color.White;
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.chkPrintVip);
            this.panelLine5.Controls.Add(this.chkPrint);
            this.panelLine5.Controls.Add(this.btnIsNotPDealAmt);
            this.panelLine5.Controls.Add(this.label9);
            this.panelLine5.Controls.Add(this.btnYPrint);
            this.panelLine5.Controls.Add(this.btnDealOff);
            this.panelLine5.Controls.Add(this.btnCancel);
            this.panelLine5.Controls.Add(this.label8);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.GotColor = System.Drawing.Color.White;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 650);
            this.panelLine5.LostColor = System.Drawing.Color.White;
            this.panelLine5.Margin = new System.Windows.Forms.Padding(2);
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(1024, 78);
            this.panelLine5.TabIndex = 2;
            // 
            // chkPrintVip
            // 
            this.chkPrintVip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrintVip.BackgroundImage")));
            this.chkPrintVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrintVip.Checked = true;
            this.chkPrintVip.Location = new System.Drawing.Point(302, 20);
            this.chkPrintVip.Name = "chkPrintVip";
            this.chkPrintVip.sGotText = "是";
            this.chkPrintVip.Size = new System.Drawing.Size(72, 31);
            this.chkPrintVip.sLostText = "否";
            this.chkPrintVip.TabIndex = 23;
            this.chkPrintVip.TabStop = false;
            this.chkPrintVip.Click += new System.EventHandler(this.chkPrintVip_Click);
            // 
            // chkPrint
            // 
            this.chkPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPrint.BackgroundImage")));
            this.chkPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkPrint.Checked = true;
            this.chkPrint.Location = new System.Drawing.Point(94, 20);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.sGotText = "是";
            this.chkPrint.Size = new System.Drawing.Size(72, 31);
            this.chkPrint.sLostText = "否";
            this.chkPrint.TabIndex = 22;
            this.chkPrint.TabStop = false;
            this.chkPrint.Click += new System.EventHandler(this.chkPrint_Click);
            // 
            // btnIsNotPDealAmt
            // 
            this.btnIsNotPDealAmt.BorderColor = System.Drawing.Color.Transparent;
            this.btnIsNotPDealAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnIsNotPDealAmt.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.javaStyle;
            this.btnIsNotPDealAmt.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnIsNotPDealAmt.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnIsNotPDealAmt.ButtonText = "查看当班金额(F3)";
            this.btnIsNotPDealAmt.CornerRadius = 8;
            this.btnIsNotPDealAmt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIsNotPDealAmt.EnterColor = System.Drawing.Color.Green;
            this.btnIsNotPDealAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnIsNotPDealAmt.ForeFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnIsNotPDealAmt.Grp = 2;
            this.btnIsNotPDealAmt.HotKey = "";
            this.btnIsNotPDealAmt.IsPay = "0";
            this.btnIsNotPDealAmt.Location = new System.Drawing.Point(452, 10);
            this.btnIsNotPDealAmt.Margin = new System.Windows.Forms.Padding(2);
            this.btnIsNotPDealAmt.Name = "btnIsNotPDealAmt";
            this.btnIsNotPDealAmt.Size = new System.Drawing.Size(120, 60);
            this.btnIsNotPDealAmt.TabIndex = 21;
            this.btnIsNotPDealAmt.TabStop = false;
            this.btnIsNotPDealAmt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIsNotPDealAmt.Visible = false;
            this.btnIsNotPDealAmt.Click += new System.EventHandler(this.btnIsNotPDealAmt_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.Location = new System.Drawing.Point(191, 24);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 21);
            this.label9.TabIndex = 19;
            this.label9.Text = "打印会员充值";
            // 
            // btnYPrint
            // 
            this.btnYPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnYPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnYPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.javaStyle;
            this.btnYPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnYPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnYPrint.ButtonText = "预打印      (F1)";
            this.btnYPrint.CornerRadius = 8;
            this.btnYPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnYPrint.EnterColor = System.Drawing.Color.Green;
            this.btnYPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnYPrint.ForeFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnYPrint.Grp = 2;
            this.btnYPrint.HotKey = "";
            this.btnYPrint.IsPay = "0";
            this.btnYPrint.Location = new System.Drawing.Point(597, 10);
            this.btnYPrint.Margin = new System.Windows.Forms.Padding(2);
            this.btnYPrint.Name = "btnYPrint";
            this.btnYPrint.Size = new System.Drawing.Size(120, 60);
            this.btnYPrint.TabIndex = 17;
            this.btnYPrint.TabStop = false;
            this.btnYPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnYPrint.Click += new System.EventHandler(this.btnYPrint_Click);
            // 
            // btnDealOff
            // 
            this.btnDealOff.BorderColor = System.Drawing.Color.Transparent;
            this.btnDealOff.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealOff.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.javaStyle;
            this.btnDealOff.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnDealOff.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnDealOff.ButtonText = "交班后退出  (F2)";
            this.btnDealOff.CornerRadius = 8;
            this.btnDealOff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDealOff.EnterColor = System.Drawing.Color.Green;
            this.btnDealOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDealOff.ForeFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnDealOff.Grp = 2;
            this.btnDealOff.HotKey = "";
            this.btnDealOff.IsPay = "0";
            this.btnDealOff.Location = new System.Drawing.Point(742, 10);
            this.btnDealOff.Margin = new System.Windows.Forms.Padding(2);
            this.btnDealOff.Name = "btnDealOff";
            this.btnDealOff.Size = new System.Drawing.Size(120, 60);
            this.btnDealOff.TabIndex = 16;
            this.btnDealOff.TabStop = false;
            this.btnDealOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealOff.Click += new System.EventHandler(this.btnDealOff_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.javaStyle;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(109)))), ((int)(((byte)(9)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(129)))), ((int)(((byte)(9)))));
            this.btnCancel.ButtonText = "取消       (ESC)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(887, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 60);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.Location = new System.Drawing.Point(15, 24);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 21);
            this.label8.TabIndex = 11;
            this.label8.Text = "打印小票";
            // 
            // panelLine3
            // 
            this.panelLine3.BackColor = System.Drawing.Color.Transparent;
            this.panelLine3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine3.BackgroundImage")));
            this.panelLine3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.lblNowDate);
            this.panelLine3.Controls.Add(this.label6);
            this.panelLine3.Controls.Add(this.panelLine4);
            this.panelLine3.Controls.Add(this.label2);
            this.panelLine3.CornerRadius = 50;
            this.panelLine3.GotColor = System.Drawing.Color.White;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(20, 74);
            this.panelLine3.LostColor = System.Drawing.Color.White;
            this.panelLine3.Margin = new System.Windows.Forms.Padding(2);
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(330, 561);
            this.panelLine3.TabIndex = 1;
            // 
            // lblNowDate
            // 
            this.lblNowDate.AutoSize = true;
            this.lblNowDate.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblNowDate.Location = new System.Drawing.Point(95, 525);
            this.lblNowDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNowDate.Name = "lblNowDate";
            this.lblNowDate.Size = new System.Drawing.Size(78, 21);
            this.lblNowDate.TabIndex = 12;
            this.lblNowDate.Text = "打印时间:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.Location = new System.Drawing.Point(20, 525);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 21);
            this.label6.TabIndex = 11;
            this.label6.Text = "打印时间:";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.labelEx2);
            this.panelLine4.Controls.Add(this.lblEndTime);
            this.panelLine4.Controls.Add(this.labelEx1);
            this.panelLine4.Controls.Add(this.lblMsg);
            this.panelLine4.Controls.Add(this.lblDealNo);
            this.panelLine4.Controls.Add(this.lblJh);
            this.panelLine4.Controls.Add(this.label5);
            this.panelLine4.Controls.Add(this.lblOperId);
            this.panelLine4.Controls.Add(this.lblTime);
            this.panelLine4.Controls.Add(this.label7);
            this.panelLine4.Controls.Add(this.lbl2);
            this.panelLine4.Controls.Add(this.label4);
            this.panelLine4.Controls.Add(this.label3);
            this.panelLine4.Controls.Add(this.lblTotal);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.GotColor = System.Drawing.Color.White;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(17, 49);
            this.panelLine4.LostColor = System.Drawing.Color.White;
            this.panelLine4.Margin = new System.Windows.Forms.Padding(2);
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(299, 474);
            this.panelLine4.TabIndex = 3;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(35, 80);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(30, 21);
            this.labelEx2.TabIndex = 71;
            this.labelEx2.Text = "至:";
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEndTime.Location = new System.Drawing.Point(60, 80);
            this.lblEndTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(135, 21);
            this.lblEndTime.TabIndex = 70;
            this.lblEndTime.Text = "2020.11.11 10:20";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(3, 54);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(62, 21);
            this.labelEx1.TabIndex = 69;
            this.labelEx1.Text = "当班从:";
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblMsg.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.BorderWidth = 1;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.FunckeyHeight = 15;
            this.lblMsg.FuncKeyText = "";
            this.lblMsg.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.Location = new System.Drawing.Point(31, 140);
            this.lblMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMsg.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(243, 60);
            this.lblMsg.TabIndex = 68;
            this.lblMsg.Text = "获取交班数据异常，请重新点击交班。";
            this.lblMsg.Visible = false;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDealNo.Location = new System.Drawing.Point(60, 6);
            this.lblDealNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new System.Drawing.Size(26, 21);
            this.lblDealNo.TabIndex = 10;
            this.lblDealNo.Text = "王";
            // 
            // lblJh
            // 
            this.lblJh.AutoSize = true;
            this.lblJh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblJh.Location = new System.Drawing.Point(240, 30);
            this.lblJh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblJh.Name = "lblJh";
            this.lblJh.Size = new System.Drawing.Size(19, 21);
            this.lblJh.TabIndex = 9;
            this.lblJh.Text = "2";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(108, 163);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 19);
            this.label5.TabIndex = 8;
            // 
            // lblOperId
            // 
            this.lblOperId.AutoSize = true;
            this.lblOperId.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOperId.Location = new System.Drawing.Point(60, 30);
            this.lblOperId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(26, 21);
            this.lblOperId.TabIndex = 7;
            this.lblOperId.Text = "王";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.Location = new System.Drawing.Point(60, 54);
            this.lblTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(135, 21);
            this.lblTime.TabIndex = 6;
            this.lblTime.Text = "2020.11.11 10:20";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.Location = new System.Drawing.Point(197, 30);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 21);
            this.label7.TabIndex = 5;
            this.label7.Text = "机号:";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbl2.Location = new System.Drawing.Point(3, 30);
            this.lbl2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(62, 21);
            this.lbl2.TabIndex = 3;
            this.lbl2.Text = "收银员:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label4.Location = new System.Drawing.Point(45, 11);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 20);
            this.label4.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 21);
            this.label3.TabIndex = 1;
            this.label3.Text = "当班号:";
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.White;
            this.lblTotal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblTotal.Location = new System.Drawing.Point(7, 103);
            this.lblTotal.Margin = new System.Windows.Forms.Padding(2);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.ReadOnly = true;
            this.lblTotal.Size = new System.Drawing.Size(280, 367);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.label2.Location = new System.Drawing.Point(99, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 27);
            this.label2.TabIndex = 2;
            this.label2.Text = "交班统计信息";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkItemSort
            // 
            this.chkItemSort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkItemSort.BackgroundImage")));
            this.chkItemSort.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkItemSort.Checked = false;
            this.chkItemSort.Location = new System.Drawing.Point(210, 5);
            this.chkItemSort.Margin = new System.Windows.Forms.Padding(2);
            this.chkItemSort.Name = "chkItemSort";
            this.chkItemSort.Size = new System.Drawing.Size(24, 24);
            this.chkItemSort.TabIndex = 22;
            this.chkItemSort.TabStop = false;
            this.chkItemSort.Click += new System.EventHandler(this.chkItemSort_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(240, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 21);
            this.label1.TabIndex = 21;
            this.label1.Text = "序号";
            // 
            // FrmNewDealOff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 728);
            this.Controls.Add(this.panelLine6);
            this.Controls.Add(this.panelLine8);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmNewDealOff";
            this.Padding = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmNewDealOff";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNewDealOff_FormClosing);
            this.Load += new System.EventHandler(this.FrmNewDealOff_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmNewDealOff_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNewDealOff_KeyDown);
            this.Controls.SetChildIndex(this.panelLine3, 0);
            this.Controls.SetChildIndex(this.panelLine5, 0);
            this.Controls.SetChildIndex(this.panelLine8, 0);
            this.Controls.SetChildIndex(this.panelLine6, 0);
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealItem)).EndInit();
            this.panelLine7.ResumeLayout(false);
            this.panelLine7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkClsPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemPrint)).EndInit();
            this.panelLine8.ResumeLayout(false);
            this.panelLine8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalemanItem)).EndInit();
            this.panelLine9.ResumeLayout(false);
            this.panelLine9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaleManPrint)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsNotPDealAmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDealOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemSort)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
