/*
 * Drives the cashier shift handover screen. On load it reads saved print options, gathers the
 * shift's sales, payment, member-card and prepaid-order totals on a thread-pool worker, and turns
 * them into positioned text items that three Paint handlers draw into the summary, item/category
 * and salesman panes. chkPrintVip_Click is the central recompute: it zeroes every accumulator,
 * refills the lists from BizDeal, derives paysum and yjAmt, then calls LoadData(0) to rebuild the
 * item pane, while chkSaleManPrint_Click rebuilds the salesman pane. DealOff (F2 or the button)
 * commits the handover through BizDeal.ChangeDeal and then prints the cached figures. YuPrint (F1)
 * prints the same figures as a pre-print without committing.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmDealOffNew : FrmBase
    {
        /// <summary>
        /// Cash amount handed in by the cashier, given through the second constructor. Load
        /// compares it with yjAmt to catch an oversized entry, and DealOff passes it to ChangeDeal
        /// and to every print path.
        /// </summary>
        public decimal Fact_amt { get; set; }

        #region 私有变量

        #region 打印变量

        /// <summary>
        /// Used only by DealOff to count held orders before allowing the handover.
        /// </summary>
        private BizSale bizsale = new BizSale();
        /// <summary>
        /// 交班对象
        /// </summary>
        public BizDeal bizDeal = new BizDeal();

        /// <summary>
        /// 打印有序列的
        /// </summary>
        private List<PrintItemBase> printLeft = new List<PrintItemBase>();

        /// <summary>
        /// 商品明细打印
        /// </summary>
        private List<PrintItemBase> printDealItem = new List<PrintItemBase>();

        /// <summary>
        /// 营业员汇总打印
        /// </summary>
        private List<PrintItemBase> printSaleMan = new List<PrintItemBase>();

        /// <summary>
        /// 打印字符串数组集合
        /// </summary>
        private List<string> totalSalePrint = new List<string>();

        /// <summary>
        /// Salesman summary text built with amounts always included (isNotPrintAmt passed as
        /// false). Only the legacy positional PrintDeal call takes it; it is set to null when the
        /// salesman option is unchecked.
        /// </summary>
        private List<string> totalOrgSalePrint = new List<string>();

        /// <summary>
        /// 打印字符串数组集合
        /// </summary>
        private List<string> totalPrint = new List<string>();

        /// <summary>
        /// Item/category text built with amounts always included, for the legacy positional
        /// PrintDeal call. LoadData fills it only when NewPrintDealOff is off and nulls it when
        /// both item and category options are unchecked.
        /// </summary>
        private List<string> totalOrgPrint = new List<string>();

        private List<string> Itemslst = null;

        private List<string> Saleslst = null;

        private List<string> Clsslst = null;
        #endregion

        #region 统计变量
        /// <summary>
        /// 订单集合
        /// </summary>
        public List<pos_v_dealdetail_sum> dealdetailsums { get; set; } = null;

        /// <summary>
        /// 收款统计
        /// </summary>
        public List<pos_v_dealpay_sum> dealpaysums { get; set; } = null;

        /// <summary>
        /// 会员消费卡发放明细
        /// </summary>
        public List<vip_infoResult> flowlist { get; set; } = null;
        /// <summary>
        /// 预付单收银
        /// </summary>
        public List<pos_payorderResult> tList { get; set; } = null;

        /// <summary>
        /// 会员欠款明细
        /// </summary>
        public List<vip_infoResult> vippay { get; set; } = null;

        /// <summary>
        /// 会员欠款挂账
        /// </summary>
        public List<vip_infoResult> vipnopay { get; set; } = null;

        /// <summary>
        /// 按项目统计的集合
        /// </summary>
        public List<PrintDetail> totalPrintClsItem = new List<PrintDetail>();

        /// <summary>
        /// 按项目统计的集合
        /// </summary>
        public List<PrintDetail> totalPrintCls = new List<PrintDetail>();

        /// <summary>
        /// 按项目统计的集合
        /// </summary>
        public List<PrintDetail> totalPrintItem = new List<PrintDetail>();

        /// <summary>
        /// 按销售的集合
        /// </summary>
        public List<PrintDetail> SalePrint = new List<PrintDetail>();
        #endregion

        #region 配置文件

        /// <summary>
        /// 配置文件参数
        /// </summary>
        public SetupSet setupSet = null;

        /// <summary>
        /// /无现金流，打印交班小票时会显示
        /// </summary>
        public bool printNorCash { get; set; } = false;

        /// <summary>
        /// 打印交班小票 默认为勾选
        /// </summary>
        public bool IsPrintDealOff
        {
            // Loaded at Load from SysPara.Instance.setupOpSet.IsPrintDealOff and mirrored into
            // chkPrint. DealOff and YuPrint read chkPrint.Checked directly, not this property.
            get; set;
        } = true;

        /// <summary>
        /// 是否打印会员消费卡信息
        /// </summary>
        public bool IsPrintVipDealOff
        {
            // Mirrors chkPrintVip. chkPrintVip_Click copies it into setupSet only, so
            // SysPara.Instance keeps its old value until the settings are reloaded from
            // Config.xml.
            get; set;
        } = true;

        /// <summary>
        /// 赠送商品单独一行 默认为不勾选
        /// </summary>
        public bool IsGiveItemOnlyRow
        {
            // Passed to every item-level BizDeal query, so toggling chkGIveOnlyRow (LoadData(4))
            // changes both the on-screen list and the printed item lists.
            get; set;
        } = false;

        /// <summary>
        /// 按商品打印 默认为不勾选
        /// </summary>
        public bool IsItem { get; set; } = false;

        /// <summary>
        /// 按商品分类打印 默认为不勾选
        /// </summary>
        public bool IsItemCls
        {
            // Set from chkClsPrint by LoadData(2). The PrintPage16 paths without NewPrintDealOff
            // read the SysPara copy of this flag rather than the checkbox.
            get; set;
        } = false;

        /// <summary>
        /// 按序号排序
        /// </summary>
        public bool IsItemSort
        {
            // Kept in step with chkSort by chkSort_CheckedChanged. LoadData reads chkSort.Checked
            // itself when it builds the item pane.
            get; set;
        } = false;

        /// <summary>
        /// 按营业员汇总 默认为不勾选
        /// </summary>
        public bool IsSaleMan
        {
            // Restored into chkSaleManPrint at Load. Setting Checked there raises CheckedChanged,
            // which runs chkSaleManPrint_Click and builds the salesman pane.
            get; set;
        } = false;

        /// <summary>
        /// 是否刷新交班界面
        /// </summary>
        public bool IsRefresh { get; set; } = false;

        #endregion

        #region 交班变量

        /// <summary>
        /// 接单数量
        /// </summary>
        public int orderSum { get; set; } = 0;

        /// <summary>
        /// 消费卡销售数量
        /// </summary>
        public int vipSum { get; set; } = 0;

        /// <summary>
        /// 自赠金额
        /// </summary>
        private decimal giveAmt = 0M;

        /// <summary>
        /// 麦零金额
        /// </summary>
        public decimal mlAmt { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal yhAmt { get; set; }

        /// <summary>
        /// 退单金额
        /// </summary>
        public decimal returnAmt { get; set; }

        /// <summary>
        /// 消费卡金额
        /// </summary>
        public decimal vipFullAmt { get; set; }

        /// <summary>
        /// 是否打印交班金额
        /// </summary>
        public bool isNotPrintAmt { get; set; } = false;

        /// <summary>
        /// 是否显示订单明细
        /// </summary>
        public bool isShowOrderGoods { get; set; } = true;

        /// <summary>
        /// 改变显示方式
        /// </summary>
        public bool isChange { get; set; } = false;

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal paysum { get; set; }

        /// <summary>
        /// 应上交金额
        /// </summary>
        public decimal yjAmt { get; set; }

        /// <summary>
        /// 应上交金额
        /// </summary>
        public decimal XJyjAmt { get; set; }

        /// <summary>
        /// 预付单统计
        /// </summary>
        private decimal yfOrderAmt = 0M;

        /// <summary>
        /// 预付单统计
        /// </summary>
        private int yfSum = 0;

        /// <summary>
        /// 会员现金支付金额
        /// </summary>
        public decimal vipCashFullAtmt { get; set; }

        /// <summary>
        /// 会员欠款冲账金额
        /// </summary>
        public decimal vipDebtpayAmt { get; set; }

        /// <summary>
        /// 会员补登现金金额
        /// </summary>
        public decimal vipCashAddAmt { get; set; }

        /// <summary>
        /// 会员明细发放统计
        /// </summary>
        public List<vip_infoResult> addlist { get; set; } = null;

        /// <summary>
        /// 会员补登金额
        /// </summary>
        public decimal vipAddAmt { get; set; }

        /// <summary>
        /// 补登总数量
        /// </summary>
        public int addAmtSum { get; set; } = 0;

        #endregion
        #endregion
        /// <summary>
        /// Current shift record from BizDeal.GetDealNow, fetched in the chkPrintVip_Click worker.
        /// It is null when no shift is returned, which is why every use of work_amt goes through ?.
        /// and the lblMsg warning is shown.
        /// </summary>
        public pos_deal dealInfo { get; set; } = null;

        /// <summary>
        /// 是否是取消
        /// </summary>
        public bool isCancel { get; set; } = false;
        /// <summary>
        /// 支付金额信息
        /// </summary>
        private pos_payorderAmt payorderAmt = null;

        #region 构造函数
        /// <summary>
        /// The designer layout shows sample text in the labels. Load overwrites the header labels
        /// before the form is seen.
        /// </summary>
        public FrmDealOffNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before Fact_amt is stored.
        /// </summary>
        public FrmDealOffNew(decimal _factamt) : this() { this.Fact_amt = _factamt; }

        #endregion

        /// <summary>
        /// Order matters here. Settings are read first, the checkboxes are set from them, then
        /// chkPrintVip_Click computes totals and the item pane, and only afterwards are button
        /// visibility and the oversized-amount check applied, because both depend on isNotPrintAmt,
        /// XJyjAmt and yjAmt set by that recompute.
        /// </summary>
        private void FrmDealOffNew_Load(object sender, EventArgs e)
        {
            try
            {
                // If Config.xml cannot be loaded, a blank SetupSet is used so that later writes to
                // setupSet.setupOpSet and SaveConfig still have an object. The next save then
                // rewrites the file from these defaults.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                {
                    setupSet = new SetupSet();
                    MessageBoxEx.Show("参数配置文件损坏，请重新设置参数", "");
                }

                // printNorCash is decided only for a non-1001 operator whose sGrant is non-empty;
                // it becomes true when sGrant contains "RT". Otherwise it keeps its default of
                // false.
                if (SysPara.sGrant.Utils_ToStringEx(true) != "" && SysPara.operId != "1001")
                    printNorCash = SysPara.sGrant.Contains("RT");

                if (setupSet.setupOpSet == null)
                    setupSet.setupOpSet = new SetupOpSet();

                // Option flags come from the shared SysPara.Instance settings, not from the
                // setupSet just loaded. setupSet is only the object that gets written back to
                // Config.xml.
                IsPrintDealOff = SysPara.Instance.setupOpSet.IsPrintDealOff;

                IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;

                IsItem = SysPara.Instance.setupOpSet.IsItem;

                IsGiveItemOnlyRow = SysPara.Instance.setupOpSet.IsGiveItemOnlyRow;

                IsItemCls = SysPara.Instance.setupOpSet.IsItemCls;

                IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;

                IsSaleMan = SysPara.Instance.setupOpSet.IsSaleMan;

                // Assigning Checked in code does not raise Click, so these lines do not trigger
                // LoadData. Of the CheckedChanged handlers reached here, only chkSort's persists
                // anything.
                chkPrint.Checked = IsPrintDealOff;

                this.chkPrintVip.Checked = IsPrintVipDealOff;

                this.chkItemPrint.Checked = IsItem;

                this.chkClsPrint.Checked = IsItemCls;

                this.chkSort.Checked = IsItemSort;

                this.lblTitle.BackColor = Background.TitleBack;

                this.BackColor = Background.TitleBack;

                #region 赋值头部

                // The print time and the shift end label get the same current timestamp.
                // lblEdndate is what both print paths send as endDate, except DealOff's legacy
                // call, which takes a fresh timestamp.
                UtilityHandler.SetText(this.lblNowDate, DateTimeEx.GetNowLongDate);//打印时间

                UtilityHandler.SetText(this.lblDealNo, SysPara.DealNo);//当班号

                UtilityHandler.SetText(this.lblJh, SysPara.Jh);//机台号

                UtilityHandler.SetText(this.lblOperId, string.Format("{0}[{1}]", SysPara.operName, SysPara.operId));

                UtilityHandler.SetText(this.lblEdndate, DateTimeEx.GetNowLongDate);//打印时间

                #endregion

                #region 赋值尾部

                // Placeholder text is shown until the worker in chkPrintVip_Click replaces the
                // count.
                UtilityHandler.SetText(this.lblOrderTotal, "正在统计中....");//接单统计

                UtilityHandler.SetText(this.lblTotal, "正在统计中....");//交班总结

                #endregion

                #region 刷新统计

                //普通读取
                IsRefresh = true;

                // IsRefresh is set just before this call so the wait dialog is shown modally. The
                // call runs the full recompute: totals, summary pane, then LoadData(0) for the
                // item pane once the dialog closes.
                chkPrintVip_Click(null, null);

                //营业员统计打印
                chkSaleManPrint.Checked = IsSaleMan;
                #endregion

                // bu is true only for the two listed softid values with a non-1001 operator whose
                // lower-cased sGrant contains "bs". In that case the amount-reveal button stays
                // hidden even when amounts are hidden.
                bool bu = false;
                if ((SysPara.softid == 126993 || SysPara.softid == 130813) && SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bs"))
                {
                    bu = true;
                }
                if (bu)
                {
                    UtilityHandler.SetVisible(btnIsNotPDealAmt, false);
                }
                else
                {
                    // The reveal button (F3) appears only when the recompute decided to hide
                    // amounts.
                    if (isNotPrintAmt)
                        UtilityHandler.SetVisible(btnIsNotPDealAmt, true);
                }
                // Same softid and operator test, but an sGrant containing "bu" hides the pre-print
                // button.
                if ((SysPara.softid == 126993 || SysPara.softid == 130813) && SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bu"))
                {
                    UtilityHandler.SetVisible(btnYuPrint, false);
                }
                // These re-apply the same values already set above. chkGIveOnlyRow gets its
                // restored state only here.
                UtilityHandler.SetChecked(this.chkItemPrint, IsItem);
                UtilityHandler.SetChecked(this.chkGIveOnlyRow, this.IsGiveItemOnlyRow);
                UtilityHandler.SetChecked(this.chkClsPrint, IsItemCls);
                UtilityHandler.SetChecked(this.chkSort, IsItemSort);
                UtilityHandler.SetChecked(this.chkSaleManPrint, IsSaleMan);

                #region 输入的实收金额对比应上交

                // XJyjAmt was just set to yjAmt by the recompute. Example: yjAmt 100 and Fact_amt
                // 1500 gives a ratio of 15 > 10, so the cashier is asked; choosing No closes the
                // form. A zero yjAmt skips the check, which also avoids dividing by zero.
                if (XJyjAmt != 0 && Fact_amt != 0)
                {
                    if (yjAmt != 0 && Fact_amt / yjAmt > 10)
                    {
                        if (MessageBoxEx.Show(this, "输入的上交金额过大，是否继续", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                             MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            UtilityHandler.Close(this);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while loading blocks the handover button so a shift is not closed on
                // partial figures.
                MessageBoxEx.Show("获取交班数据异常，请重试", "");

                UtilityHandler.SetEnabled(this.btnDealOff, false);

                Log.WriteLog(typeof(FrmDealOffNew), ex);
            }
        }

        /// <summary>
        /// F2 does the same as the handover button; the base handler runs after the handover
        /// attempt.
        /// </summary>
        protected override void KeyF2()
        {
            DealOff();
            base.KeyF2();
        }

        /// <summary>
        /// 单机交班
        /// </summary>
        protected void DealOff()
        {
            // Inner exceptions are rethrown and land in the outer catch, which shows the reason
            // and logs it. The form stays open in that case.
            try
            {
                var errorMsg = string.Empty;

                // When the system value HasGdNoDeal is "1", any held order counted by
                // GetFetchCount blocks the handover before the confirmation prompt.
                var gdno = BizSystem.GetValue(SysIds.HasGdNoDeal, false);
                if (gdno == "1")
                {
                    var fetchCount = bizsale.GetFetchCount();
                    if (fetchCount > 0)
                    {
                        MessageBoxEx.Show("有挂单不能交班", "");
                        return;
                    }
                }
                if (MessageBoxEx.Show(this, "是否确定交班？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        // The log entry is written before ChangeDeal runs, so it is recorded even
                        // when the handover itself fails.
                        var log = new pos_log
                        {
                            oper_type = ((int)PosOperType.收银员交班).Utils_ToStringEx(),
                            oper_txt = "交班单号为:" + SysPara.DealNo
                        };
                        BizLog.AddLog(log);

                        // This timestamp is taken when the handover is confirmed. ChangeDeal and
                        // the legacy print call use it, while the other print paths use
                        // lblEdndate.Text from Load.
                        var end_date = DateTimeEx.GetNowLongDate;
                        //单机交班方法
                        if (bizDeal.ChangeDeal(flowlist, giveAmt, tList, end_date, Fact_amt, vippay, vipnopay))
                        {

                            #region 打印
                            if (chkPrint.Checked)
                            {
                                // Unchecking member printing zeroes the stored member-card amount
                                // itself, not just the printout. The value stays zero until the
                                // next recompute.
                                if (!chkPrintVip.Checked)
                                {
                                    vipFullAmt = 0;
                                }

                                bool b = false;
                                // Three print paths. NewPrintDealOff together with PrintPage16
                                // uses the PrintDealOff object with lists cached by LoadData and
                                // chkSaleManPrint_Click. PrintPage16 alone uses PrintDealOffNew
                                // and queries the lists again. Any other print type uses the
                                // positional PrintDeal call with the amounts-included text lists.
                                if (SysPara.Instance.setupPrintPageSet.NewPrintDealOff && SysPara.Instance.setupPrintSet.PrintType == PrintMode.PrintPage16)
                                {
                                    PrintDealOff PrintDealOff = new PrintDealOff();

                                    PrintDealOff.isPrePrint = false;
                                    // This path takes item, category and salesman choices from the
                                    // checkboxes, while the PrintDealOffNew path below takes them
                                    // from SysPara.Instance.setupOpSet.
                                    PrintDealOff.PrintCls = chkClsPrint.Checked;
                                    PrintDealOff.PrintItem = chkItemPrint.Checked;

                                    PrintDealOff.PrintSaleMan = chkSaleManPrint.Checked;

                                    PrintDealOff.dealsums = this.dealpaysums;
                                    PrintDealOff.beginDate = this.lblStartDate.Text;
                                    PrintDealOff.endDate = this.lblEdndate.Text;
                                    PrintDealOff.paysum = this.paysum;

                                    PrintDealOff.yjamt = this.yjAmt;
                                    PrintDealOff.yhamt = this.yhAmt;
                                    PrintDealOff.mlamt = this.mlAmt;
                                    PrintDealOff.returnAmt = this.returnAmt;
                                    PrintDealOff.vipFullAmt = this.vipFullAmt;
                                    PrintDealOff.vipGiveAmt = this.giveAmt;
                                    PrintDealOff.orderSum = this.orderSum;

                                    PrintDealOff.vipSum = this.vipSum;
                                    PrintDealOff.isPrintAmt = this.isNotPrintAmt;
                                    PrintDealOff.flowlist = this.flowlist;

                                    // These lists hold data only if LoadData ran with
                                    // NewPrintDealOff on and the matching options checked.
                                    // Otherwise they stay empty or are null, and the printer gets
                                    // no item section.
                                    PrintDealOff.totalPrintClsItem = this.totalPrintClsItem;
                                    PrintDealOff.totalPrintCls = this.totalPrintCls;
                                    PrintDealOff.totalPrintItem = this.totalPrintItem;

                                    PrintDealOff.zkSalesPrint = new List<PrintDetail>();
                                    PrintDealOff.IsZkSalesPrint = false;
                                    // SalePrint is null when the salesman option is unchecked,
                                    // because chkSaleManPrint_Click clears it.
                                    PrintDealOff.SalePrint = this.SalePrint;

                                    PrintDealOff.isShowOrderGoods = this.isShowOrderGoods;
                                    PrintDealOff.tList = this.tList;

                                    PrintDealOff.yfSum = this.yfSum;
                                    PrintDealOff.addlist = this.addlist;
                                    PrintDealOff.vipAddAmt = this.vipAddAmt;
                                    PrintDealOff.vipAddAmtSum = this.addAmtSum;

                                    PrintDealOff.dealno = "";

                                    // A missing shift record gives the null work amount to
                                    // Utils_ToDecimal.
                                    PrintDealOff.workAmt = (dealInfo?.work_amt).Utils_ToDecimal();

                                    PrintDealOff.factAmt = this.Fact_amt;

                                    //参数设置参数
                                    PrintDealOff.printName = SysPara.Instance.setupPrintSet.PrinterName;
                                    PrintDealOff.IsTraditional = SysPara.Instance.setupPrintPageSet.IsTraditional;
                                    PrintDealOff.IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;
                                    PrintDealOff.IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;


                                    PrintDealOff.vippay = this.vippay;
                                    PrintDealOff.vipnopay = this.vipnopay;
                                    PrintDealOff.printNorCash = printNorCash;

                                    b = this.bizDeal.NewPrintDeal(PrintDealOff, ref errorMsg);
                                }
                                else if (SysPara.Instance.setupPrintSet.PrintType == PrintMode.PrintPage16)
                                {
                                    var printDealOff = new PrintDealOffNew();

                                    printDealOff.IsTraditional = SysPara.Instance.setupPrintPageSet.IsTraditional;
                                    printDealOff.isNotPrintAmt = this.isNotPrintAmt;
                                    printDealOff.IsHideXJ = SysPara.Instance.setupPrintPageSet.IsHideXJ;
                                    printDealOff.IsPrintSSPrice = SysPara.Instance.setupPrintPageSet.IsPrintSSPrice;
                                    printDealOff.IsDealOffShowVpay = SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay;
                                    printDealOff.IsPrintZRPrice = SysPara.Instance.setupPrintPageSet.IsPrintZRPrice;
                                    printDealOff.printNorCash = printNorCash;
                                    printDealOff.isShowOrderGoods = this.isShowOrderGoods;

                                    printDealOff.IsPrintVip = this.chkPrintVip.Checked;//是否打印会员消费卡

                                    printDealOff.IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;

                                    printDealOff.IsPrintSort = SysPara.Instance.setupOpSet.IsItemSort;

                                    printDealOff.PrintCls = SysPara.Instance.setupOpSet.IsItemCls;

                                    printDealOff.PrintItem = SysPara.Instance.setupOpSet.IsItem;

                                    printDealOff.PrintSaleMan = SysPara.Instance.setupOpSet.IsSaleMan;

                                    printDealOff.dealInfo = dealInfo;
                                    printDealOff.work_amt = dealInfo?.work_amt;
                                    printDealOff.isPrePrint = false;
                                    printDealOff.dealNo = string.Empty;
                                    printDealOff.beginDate = this.lblStartDate.Text;
                                    printDealOff.endDate = this.lblEdndate.Text;
                                    printDealOff.orderSum = this.orderSum;
                                    printDealOff.paysum = this.paysum;
                                    printDealOff.returnAmt = this.returnAmt;
                                    printDealOff.mlAmt = this.mlAmt;
                                    // ssAmt removes mlAmt again, because the recompute added mlAmt
                                    // into paysum. Example: payments 820 plus mlAmt 0.4 gives
                                    // paysum 820.4 and ssAmt 820.
                                    printDealOff.ssAmt = paysum - mlAmt;
                                    printDealOff.dealpaysums = this.dealpaysums;
                                    printDealOff.yhAmt = this.yhAmt;
                                    printDealOff.vipSum = this.vipSum;
                                    printDealOff.vipFullAmt = this.vipFullAmt;
                                    printDealOff.giveAmt = this.giveAmt;
                                    printDealOff.flowlist = this.flowlist;
                                    printDealOff.addAmtSum = this.addAmtSum;
                                    printDealOff.vipAddAmt = this.vipAddAmt;
                                    printDealOff.addlist = this.addlist;
                                    printDealOff.vippay = this.vippay;
                                    printDealOff.vipnopay = this.vipnopay;
                                    printDealOff.tList = this.tList;
                                    // When IsContainsDealAmt is set, yjAmt already includes the
                                    // shift's work_amt from the last recompute.
                                    printDealOff.yjAmt = this.yjAmt;
                                    XJyjAmt = this.yjAmt;
                                    printDealOff.Fact_amt = this.Fact_amt;
                                    // Only one of the three lists is filled, chosen by the current
                                    // checkbox pair. They are queried with amounts included
                                    // (false) instead of using the cached lists.
                                    if (chkItemPrint.Checked && chkClsPrint.Checked)
                                        printDealOff.totalPrintClsItem = bizDeal.GetDealOffClsItemSum1("", false, IsGiveItemOnlyRow);
                                    else if (!chkItemPrint.Checked && chkClsPrint.Checked)
                                        printDealOff.totalPrintCls = bizDeal.GetDealOffClsSum1("", false);
                                    else if (chkItemPrint.Checked && !chkClsPrint.Checked)
                                        printDealOff.totalPrintItem = bizDeal.GetDealOffItemSum1("", false, IsGiveItemOnlyRow);
                                    // Salesman totals are always fetched for this path. Whether
                                    // they are printed is left to PrintSaleMan.
                                    printDealOff.totalPrintSaleMan = bizDeal.GetDealOffSaleSumNew("", this.isNotPrintAmt);

                                    b = this.bizDeal.PrintDeal(printDealOff, ref errorMsg);
                                }
                                else
                                {
                                    // The legacy call gets the amounts-included text lists
                                    // totalOrgPrint and totalOrgSalePrint and the fresh end_date.
                                    // It passes 0 in the slot where YuPrint passes 1.
                                    b = this.bizDeal.PrintDeal(this.dealpaysums, this.lblStartDate.Text, end_date, this.paysum, this.yjAmt, this.yhAmt, this.mlAmt, this.returnAmt, vipFullAmt, this.giveAmt, orderSum, vipSum, this.isNotPrintAmt,
                                        flowlist, this.totalOrgPrint, this.totalOrgSalePrint, isShowOrderGoods, this.tList, this.yfSum, addlist, this.vipAddAmt, addAmtSum, ref errorMsg, "", 0,
                                        (dealInfo?.work_amt).Utils_ToDecimal(), this.Fact_amt, null, this.vippay, this.vipnopay, printNorCash, null);
                                }

                                // A print failure is reported, but the handover is already
                                // committed and the flow continues to the cash drawer and close.
                                if (!b)
                                {
                                    if (string.IsNullOrWhiteSpace(errorMsg))
                                        MessageBoxEx.Show(this, "交班打印失败", "");
                                    else
                                        MessageBoxEx.Show(this, "交班打印失败，失败原因:" + errorMsg, "");
                                }
                            }
                            #endregion


                            // The drawer-open error is written into errorMsg but not shown.
                            // DialogResult OK tells the caller the handover completed, and
                            // isCancel is still false, so FormClosing lets the form close.
                            Cashbox.Open(ref errorMsg);
                            DialogResult = DialogResult.OK;
                            UtilityHandler.Close(this);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("交班失败，失败原因：" + ex.Message, "");

                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 加载交班数据
        /// </summary>
        private void LoadData(int state)
        {
            // state picks which checkbox to persist: 1 item, 2 category, 3 sort, 4 give-away row.
            // 0 skips persistence and only rebuilds; chkPrintVip_Click uses 0.
            if (state != 0)
            {
                try
                {
                    if (state == 1)
                    {
                        // Each option is written to three places: the form property, the shared
                        // SysPara.Instance settings used by the print paths, and setupSet, which
                        // SaveConfig writes to Config.xml.
                        this.IsItem = this.chkItemPrint.Checked;
                        SysPara.Instance.setupOpSet.IsItem = this.IsItem;
                        this.setupSet.setupOpSet.IsItem = this.IsItem;
                    }
                    else if (state == 2)
                    {
                        this.IsItemCls = this.chkClsPrint.Checked;
                        SysPara.Instance.setupOpSet.IsItemCls = this.IsItemCls;
                        this.setupSet.setupOpSet.IsItemCls = this.IsItemCls;
                    }
                    else if (state == 3)
                    {
                        this.IsItemSort = this.chkSort.Checked;
                        SysPara.Instance.setupOpSet.IsItemSort = this.IsItemSort;
                        this.setupSet.setupOpSet.IsItemSort = this.IsItemSort;
                    }
                    else if (state == 4)
                    {
                        this.IsGiveItemOnlyRow = this.chkGIveOnlyRow.Checked;
                        SysPara.Instance.setupOpSet.IsGiveItemOnlyRow = this.IsGiveItemOnlyRow;
                        this.setupSet.setupOpSet.IsGiveItemOnlyRow = this.IsGiveItemOnlyRow;
                    }

                    this.SaveConfig();
                    this.SaveConfig();

                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmDealOffNew), ex);
                }
            }

            // The pane list is replaced with an empty one before branching. If both options are
            // off, the Refresh below paints nothing.
            printDealItem = new List<PrintItemBase>();

            printDealItem.Clear();

            // The condition is true whenever at least one of item or category is checked.
            if ((chkItemPrint.Checked && chkClsPrint.Checked) || (chkItemPrint.Checked && !chkClsPrint.Checked) || (!chkItemPrint.Checked && chkClsPrint.Checked))
            {
                try
                {
                    // Graphics, font, colour and width are captured on the UI thread before
                    // queueing, so the worker only measures with them.
                    var g = lblDealItem.CreateGraphics();
                    g.PageUnit = GraphicsUnit.Pixel;//采用像素单位
                    var font = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, 134);
                    var color = Color.FromArgb(240, 240, 240);
                    var widthPx = Convert.ToSingle(lblDealItem.Width);



                    // The wait dialog is created up front so the worker can close it when done. It
                    // is shown only when IsRefresh is set, which Load sets before the first
                    // recompute.
                    FrmWait frm = new FrmWait("加载中，请稍等...");
                    ThreadPool.QueueUserWorkItem(new WaitCallback(p =>
                    {

                        var dealItemParam = new DealItemParam();
                        dealItemParam.g = g;
                        dealItemParam.font = font;
                        dealItemParam.color = color;
                        dealItemParam.widthPx = widthPx;
                        dealItemParam.IsClsPrint = chkClsPrint.Checked;
                        dealItemParam.IsItemPrint = chkItemPrint.Checked;
                        dealItemParam.IsPrintSort = chkSort.Checked;

                        #region 统计打印方式
                        // Each mode fills three things. totalPrint is the on-screen text, which
                        // respects isNotPrintAmt. Either the *1 list for the new printer or
                        // totalOrgPrint for the legacy printer is filled, always with amounts.
                        // dealItemParam gets the *1 list the pane is laid out from.
                        if (chkItemPrint.Checked && chkClsPrint.Checked)
                        {
                            totalPrint = Clsslst = bizDeal.GetDealOffClsItemSum("", this.isNotPrintAmt, IsGiveItemOnlyRow);
                            if (SysPara.Instance.setupPrintPageSet.NewPrintDealOff)
                            {
                                totalPrintClsItem = this.bizDeal.GetDealOffClsItemSum1("", false, IsGiveItemOnlyRow);
                            }
                            else
                            {
                                totalOrgPrint = this.bizDeal.GetDealOffClsItemSum("", false, IsGiveItemOnlyRow);
                            }
                            dealItemParam.totalPrintClsItem = this.bizDeal.GetDealOffClsItemSum1("", false, IsGiveItemOnlyRow);
                        }
                        else if (!chkItemPrint.Checked && chkClsPrint.Checked)
                        {
                            totalPrint = this.Clsslst = bizDeal.GetDealOffClsSum("", this.isNotPrintAmt);
                            if(SysPara.Instance.setupPrintPageSet.NewPrintDealOff)
                            {
                                totalPrintCls = this.bizDeal.GetDealOffClsSum1("", false);
                            }
                            else
                            {
                                totalOrgPrint = this.bizDeal.GetDealOffClsSum("", false);
                            }
                             dealItemParam.totalPrintCls= this.bizDeal.GetDealOffClsSum1("", false);
                        }
                        else if (chkItemPrint.Checked && !chkClsPrint.Checked)
                        {
                            totalPrint = this.Clsslst = bizDeal.GetDealOffItemSum("", this.isNotPrintAmt, IsGiveItemOnlyRow);
                            if (SysPara.Instance.setupPrintPageSet.NewPrintDealOff)
                            {
                                // The item-only new-printer list follows the give-away row
                                // option.
                                totalPrintItem = this.bizDeal.GetDealOffItemSum1("", false, IsGiveItemOnlyRow);
                            }
                            else
                            {
                                totalOrgPrint = this.bizDeal.GetDealOffItemSum("", false, IsGiveItemOnlyRow);
                            }
                            dealItemParam.totalPrintItem = this.bizDeal.GetDealOffItemSum1("", false, IsGiveItemOnlyRow);
                        }
                        // GetDealDetail returns positioned text items. The pane is then sized to
                        // fit the last one.
                        printDealItem = bizDeal.GetDealDetail(dealItemParam);
                        #endregion
                        // Example: a last item at Y 300 with Height 22 makes the picture 322 px
                        // tall. The AutoScroll panel around it then scrolls it.
                        var lastItem = printDealItem.LastOrDefault();
                        if (lastItem != null)
                        {
                            lblDealItem.Height = (lastItem.Y + lastItem.Height).Utils_ToIntEx();
                        }
                       
                        // Refresh raises lblDealItem_Paint, which draws the printDealItem list
                        // that was just built.
                        lblDealItem.Refresh();

                        if (frm != null)
                            frm.FormClose();

                    }));

                    // ShowDialog is modal, so the caller waits here until the worker closes the
                    // dialog.
                    if (this.IsRefresh)
                    {
                        frm.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmDealOffNew), ex);
                }
            }
            else
            {
                // With both options off, every item and category list is cleared. The print paths
                // then get null lists and the pane paints blank.
                if (!chkItemPrint.Checked && !chkClsPrint.Checked)
                {
                    totalPrint = null;
                    totalOrgPrint = null;
                    totalPrintClsItem = null;
                    totalPrintCls = null;
                    totalPrintItem = null;
                    lblDealItem.Refresh();
                }
            }

        }

        /// <summary>
        /// Clicking, not just changing Checked, rebuilds the item pane and saves the category
        /// option.
        /// </summary>
        private void chkClsPrint_Click(object sender, EventArgs e)
        {
            LoadData(2);
        }

        private void chkClsPrint_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkItemPrint_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking saves the item option and rebuilds the item pane.
        /// </summary>
        private void chkItemPrint_Click(object sender, EventArgs e)
        {
            LoadData(1);
        }

        /// <summary>
        /// Central recompute, also run from Load and from F3 after authorization. All accumulators
        /// are summed with +=, so each one is zeroed first; without this a second run would double
        /// every total. The heavy queries run on a worker while the modal wait dialog holds the UI.
        /// </summary>
        private void chkPrintVip_Click(object sender, EventArgs e)
        {
            try
            {
                var errorMsg = string.Empty;

                IsPrintVipDealOff = chkPrintVip.Checked;

                // The member option goes to setupSet only and is saved by SaveConfig at the end of
                // this method.
                this.setupSet.setupOpSet.IsPrintVipDealOff = IsPrintVipDealOff;

                orderSum = 0;

                vipSum = 0;

                paysum = 0;

                yhAmt = 0;

                yjAmt = 0;

                mlAmt = 0;

                returnAmt = 0;

                vipCashFullAtmt = 0;

                vipFullAmt = 0;

                giveAmt = 0;

                vipDebtpayAmt = 0;

                #region 预付单统计
                this.yfOrderAmt = 0;
                this.yfSum = 0;
                #endregion

                #region 会员补登

                this.vipAddAmt = 0;

                this.addAmtSum = 0;

                this.vipCashAddAmt = 0;
                #endregion

                // The worker's outer try catches anything from the queries, disables handover and
                // shows lblMsg. Errors while building the summary layout are caught separately
                // further down.
                FrmWait frm = new FrmWait("加载中，请稍等...");
                ThreadPool.QueueUserWorkItem(new WaitCallback(p =>
                {
                    try
                    {

                    #region 加载刷新时修改配置信息
                    // The shift start time shown and printed comes from the shift record. Without
                    // one, lblMsg tells the cashier to retry.
                    dealInfo = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);

                    if (dealInfo != null)
                    {
                        UtilityHandler.SetText(this.lblStartDate, dealInfo.start_date);
                    }
                    else
                    {
                        UtilityHandler.SetVisible(this.lblMsg, true);
                    }
                    orderSum = bizDeal.GetSaleTotal("");

                    UtilityHandler.SetText(this.lblOrderTotal, orderSum.Utils_ToStringEx());

                    //获取汇总统计信息
                    dealdetailsums = bizDeal.GetDealOffDetailSum("");

                    dealpaysums = bizDeal.GetDealOffPaySum("");

                    //麦零统计
                    mlAmt = bizDeal.GetMLAmt("");

                    //取会员消费卡发放明细
                    flowlist = bizDeal.GetVipPayFlow("", "01");

                    // The four member-flow lists are fetched with the codes "01", "06", "07" and
                    // "03". The code picks which flows a list holds.
                    vippay = bizDeal.GetVipRePayFlow("", "06");

                    vipnopay = bizDeal.GetVipRePayFlow("", "07");

                    addlist = bizDeal.GetVipPayFlow("", "03");
                    // vipDebtpayAmt sums spare_cash from pay_way "100" rows of vippay. It is later
                    // added to yjAmt whether or not member printing is checked.
                    if (vippay?.Count > 0)
                    {
                        foreach (var item in vippay)
                        {
                            if (item.pay_way == "100")
                            {
                                vipDebtpayAmt += item.spare_cash.Utils_ToDecimal();
                            }
                        }
                    }
                    //根据参数设置判断消费卡数据
                    if (chkPrintVip.Checked)
                    {
                        // giveAmt is filled through ref alongside the returned card total.
                        vipFullAmt = bizDeal.GetVipFullAmt(ref giveAmt, "", "01");

                        //补登统计
                        vipAddAmt = bizDeal.GetVipFullAmt("", "03");

                        addAmtSum = bizDeal.GetVipFlowCount("", "03");

                        // vipSum is counted only when the flow list is non-empty, so it stays zero
                        // otherwise.
                        if (this.flowlist != null && this.flowlist.Count > 0)
                        {
                            vipSum = bizDeal.GetVipFlowCount("", "01");
                            foreach (var item in this.flowlist)
                            {
                                if (item.pay_way == "100")
                                {
                                    vipCashFullAtmt += item.spare_cash.Utils_ToDecimal();
                                }
                            }
                        }
                        if (addlist != null && addlist.Count > 0)
                        {
                            foreach (var item in addlist)
                            {
                                if (item.pay_way == "100")
                                {
                                    vipCashAddAmt += item.spare_cash.Utils_ToDecimal();
                                }

                            }
                        }
                    }
                    // Prepaid orders are collected only when the network test passes.
                    // GetDealOffOrderPaySum fills yfSum and yfOrderAmt through ref, and each
                    // prepaid row's pay_amt is added into paysum.
                    var t = PosProxy.TestNet();
                    if (t)
                    {
                        this.tList = bizDeal.GetDealOffOrderPaySum(ref yfSum, ref yfOrderAmt, SysPara.DealNo);
                        if (tList != null && tList.Count > 0)
                        {
                            foreach (var m in tList)
                            {
                                paysum += m.pay_amt.Utils_ToDecimal();
                            }
                        }
                        payorderAmt = bizDeal.GetpayorderAmt(SysPara.DealNo);
                    }
                    else
                    {
                        // When offline, a Single-trade setup just hides order goods. Other setups
                        // ask the cashier on the UI thread through Invoke, since the worker cannot
                        // show a dialog itself.
                        if (SysPara.Trade == PosTrade.Single)
                        {
                            isShowOrderGoods = false;
                        }
                        else
                        {
                            var result = (DialogResult)this.Invoke(new Func<DialogResult>(() => MessageBoxEx.Show(this, "处于离线模式，不会统计预支付金额\r\n是否继续交班?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                           MessageBoxDefaultButton.Button1)));
                            // Choosing No closes the wait dialog and the form and leaves the
                            // worker before any totals are derived.
                            if (result == DialogResult.No)
                            {
                                if (frm != null)
                                    frm.FormClose();
                                UtilityHandler.Close(this);
                                return;
                            }
                            else if (result == DialogResult.Yes)
                            {
                                isShowOrderGoods = false;
                            }
                        }
                    }

                    // yhAmt is the sum of orgsum minus realsum over the detail rows. Example: rows
                    // 100 to 90 and 50 to 45 give 15.
                    if (dealdetailsums != null && dealdetailsums.Count > 0)
                    {
                        foreach (var item in dealdetailsums)
                        {
                            yhAmt += item.orgsum - item.realsum;
                        }
                    }

                    // Every payment row adds to paysum. Rows with pay_way "100" also add to yjAmt,
                    // and rows with sheet_type "31" add to returnAmt.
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

                    // yjAmt ends as the pay_way "100" payments plus the member cash, prepaid
                    // amount, top-up cash and debt repayments. Example: payments 500,
                    // vipCashFullAtmt 50 and yfOrderAmt 20 give 570.
                    yjAmt += this.vipCashFullAtmt;

                    yjAmt += this.yfOrderAmt;

                    yjAmt += this.vipCashAddAmt;

                    yjAmt += this.vipDebtpayAmt;

                    // mlAmt is folded into paysum here, and ssAmt later subtracts it again.
                    paysum += mlAmt;

                    // isChange is set once F3 authorization has revealed amounts. It stops this
                    // recompute from hiding them again through the IsNotPrintDealAmt or "ai"
                    // checks.
                    if (!isChange)
                    {
                        if (BizSystem.GetValue(SysIds.IsNotPrintDealAmt, false) == "1" && SysPara.operId != "1001")
                            isNotPrintAmt = true;
                        else
                        {
                            if (SysPara.sGrant.ToLower().Contains("ai") && SysPara.operId != "1001")
                                isNotPrintAmt = true;
                        }
                    }
                    // For the two listed softid values this overrides the checks above, even after
                    // authorization. It forces hiding for a non-1001 operator with "bs" in sGrant
                    // and forces showing in every other case.
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813) && SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bs"))
                    {
                        isNotPrintAmt = true;
                    }
                    else if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        isNotPrintAmt = false;
                    }

                    var sumQty = this.bizDeal.GetSaleSumTotal(SysPara.DealNo);
                    #region 获取交班总结
                    try
                    {
                        var g = lblTotal.CreateGraphics();
                        g.PageUnit = GraphicsUnit.Pixel;//采用像素单位
                        var font = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, 134);
                        var color = Color.FromArgb(240, 240, 240);
                        var widthPx = Convert.ToSingle(lblTotal.Width);

                        var dealLeftParam = new DealLeftParam();
                        dealLeftParam.color = color;
                        dealLeftParam.font = font;
                        dealLeftParam.g = g;
                        dealLeftParam.isNotPrintAmt = isNotPrintAmt;
                        dealLeftParam.IsHideXJ = SysPara.Instance.setupPrintPageSet.IsHideXJ;
                        dealLeftParam.IsPrintSSPrice = SysPara.Instance.setupPrintPageSet.IsPrintSSPrice;
                        dealLeftParam.IsDealOffShowVpay = SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay;
                        dealLeftParam.IsPrintZRPrice = SysPara.Instance.setupPrintPageSet.IsPrintZRPrice;
                        dealLeftParam.printNorCash = printNorCash;
                        dealLeftParam.isShowOrderGoods = isShowOrderGoods;
                        dealLeftParam.IsPrintVip = this.chkPrintVip.Checked;//是否打印会员消费卡
                        dealLeftParam.widthPx = widthPx;
                        dealLeftParam.sumQty = sumQty;
                        // work_amt is passed to the summary only when positive, so a zero or
                        // missing shift amount is left out.
                        if (this.dealInfo != null && this.dealInfo.work_amt > 0)
                        {
                            dealLeftParam.work_amt = dealInfo.work_amt;
                        }
                        dealLeftParam.paysum = this.paysum;
                        dealLeftParam.returnAmt = this.returnAmt;
                        dealLeftParam.mlAmt = this.mlAmt;
                        dealLeftParam.ssAmt = paysum - mlAmt;
                        dealLeftParam.dealpaysums = this.dealpaysums;
                        dealLeftParam.yhAmt = this.yhAmt;
                        dealLeftParam.vipSum = this.vipSum;
                        dealLeftParam.vipFullAmt = this.vipFullAmt;
                        dealLeftParam.giveAmt = this.giveAmt;
                        dealLeftParam.flowlist = this.flowlist;
                        dealLeftParam.addAmtSum = this.addAmtSum;
                        dealLeftParam.vipAddAmt = this.vipAddAmt;
                        dealLeftParam.addlist = this.addlist;
                        dealLeftParam.vippay = this.vippay;
                        dealLeftParam.vipnopay = this.vipnopay;
                        dealLeftParam.tList = this.tList;
                        // The work amount is added after yjAmt is complete. Because yjAmt is
                        // zeroed at the start of each recompute, it is added once per run, not
                        // once per click.
                        if (SysPara.Instance.setupPrintPageSet.IsContainsDealAmt)
                            this.yjAmt = this.yjAmt + (dealInfo?.work_amt).Utils_ToDecimal();

                        dealLeftParam.yjAmt = this.yjAmt;
                        // XJyjAmt copies the final yjAmt. Load's oversized-amount check reads this
                        // copy.
                        XJyjAmt = this.yjAmt;
                        dealLeftParam.Fact_amt = this.Fact_amt;
                        dealLeftParam.payorderAmt = this.payorderAmt;
                        // GetDealSum returns the positioned summary lines. lblTotal_Paint draws
                        // them after the resize and Refresh below.
                        this.printLeft = this.bizDeal.GetDealSum(dealLeftParam);

                        var lastItem = printLeft.LastOrDefault();

                        if (lastItem != null)
                        {
                            lblTotal.Height = (lastItem.Y + lastItem.Height).Utils_ToIntEx();
                        }

                        lblTotal.Refresh();
                    }
                    catch
                    {

                    }

                    #endregion
                    #endregion
                    if (frm != null)
                        frm.FormClose();
                    }
                    catch (Exception ex)
                    {
                        // A loading error disables handover, shows lblMsg and closes the wait dialog.
                        Log.WriteLog(typeof(FrmDealOffNew), ex);
                        UtilityHandler.SetEnabled(this.btnDealOff, false);
                        UtilityHandler.SetVisible(this.lblMsg, true);
                        if (frm != null)
                            frm.FormClose();
                    }

                }));

                // Modal here as well. LoadData(0) below runs only after the worker has closed the
                // wait dialog, so the item pane is rebuilt once the totals and isNotPrintAmt are
                // settled.
                if (this.IsRefresh)
                {
                    frm.ShowDialog();
                }

                LoadData(0);

            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("获取交班数据异常，请重试", "");

                UtilityHandler.SetEnabled(this.btnDealOff, false);

                UtilityHandler.SetVisible(this.lblMsg, true);
                Log.WriteLog(typeof(FrmDealOffNew), ex);
            }



            // Saves the member option written to setupSet at the top, whether or not the recompute
            // succeeded.
            SaveConfig();
        }

        /// <summary>
        /// The print flag is saved to Config.xml through setupSet. DealOff and YuPrint read
        /// chkPrint.Checked itself.
        /// </summary>
        private void chkPrint_Click(object sender, EventArgs e)
        {
            try
            {
                IsPrintDealOff = chkPrint.Checked;

                this.setupSet.setupOpSet.IsPrintDealOff = IsPrintDealOff;

                SaveConfig();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOffNew), ex);
            }
        }

        /// <summary>
        /// Routes changes made in code, such as Load restoring IsSaleMan, through the same rebuild
        /// as a click.
        /// </summary>
        private void chkSaleManPrint_CheckedChanged(object sender, EventArgs e)
        {
            chkSaleManPrint_Click(sender, e);
        }

        private void chkSaleManPrint_Click(object sender, EventArgs e)
        {
            // The pane list is replaced first, so an unchecked option paints an empty pane after
            // the Refresh below.
            printSaleMan = new List<PrintItemBase>();

            printSaleMan.Clear();

            try
            {
                // The salesman option is written to the shared settings and to setupSet and saved
                // before the pane is rebuilt.
                IsSaleMan = chkSaleManPrint.Checked;

                SysPara.Instance.setupOpSet.IsSaleMan = IsSaleMan;

                this.setupSet.setupOpSet.IsSaleMan = IsSaleMan;

                SaveConfig();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOffNew), ex);
            }
            if (chkSaleManPrint.Checked)
            {
                try
                {
                    // As in LoadData, drawing resources are captured on the UI thread and only
                    // used by the worker for measuring.
                    var g = lblSaleMan.CreateGraphics();

                    g.PageUnit = GraphicsUnit.Pixel;//采用像素单位

                    var font = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, 134);

                    var color = Color.FromArgb(240, 240, 240);

                    var widthPx = Convert.ToSingle(lblSaleMan.Width);

                    FrmWait frm = new FrmWait("加载中，请稍等...");
                    ThreadPool.QueueUserWorkItem(new WaitCallback(p =>
                    {
                        var dealSaleManParam = new DealSaleManParam();
                        dealSaleManParam.g = g;
                        dealSaleManParam.font = font;
                        dealSaleManParam.color = color;
                        dealSaleManParam.widthPx = widthPx;
                        dealSaleManParam.IsSaleManPrint = chkSaleManPrint.Checked;
                        // Four salesman sets are built. totalPrintSaleMan and totalSalePrint
                        // respect isNotPrintAmt. totalOrgSalePrint always includes amounts, for
                        // legacy printing. SalePrint feeds the NewPrintDealOff printer.
                        dealSaleManParam.totalPrintSaleMan = bizDeal.GetDealOffSaleSumNew("", this.isNotPrintAmt);
                        Saleslst = totalSalePrint = bizDeal.GetDealOffSaleSum("", this.isNotPrintAmt);
                        totalOrgSalePrint = bizDeal.GetDealOffSaleSum("", false);
                        SalePrint = bizDeal.GetDealOffSaleSum1("", this.isNotPrintAmt);
                        // The layout items for the pane come from GetDealSaleMan, and the picture
                        // height follows the last item.
                        printSaleMan = bizDeal.GetDealSaleMan(dealSaleManParam);
                        var lastItem = printSaleMan.LastOrDefault();
                        if (lastItem != null)
                        {
                            lblSaleMan.Height = (lastItem.Y + lastItem.Height).Utils_ToIntEx();
                        }

                        lblSaleMan.Refresh();

                        if (frm != null)
                            frm.FormClose();
                    }));

                    if (this.IsRefresh)
                    {
                        frm.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmDealOffNew), ex);
                }
            }
            else
            {
                // Clearing these means the following print gets no salesman section: null lists go
                // to both the legacy and the NewPrintDealOff printer.
                totalSalePrint = null;

                totalOrgSalePrint = null;

                SalePrint = null;
                lblSaleMan.Refresh();
            }
        }

        /// <summary>
        /// A close is refused only when the system values mjbNotExitPage and IsPOSMangJiaoBan are
        /// both "1" and the close came from Esc or the cancel button, which set isCancel. Closes
        /// from DealOff, Load or the offline prompt leave isCancel false and go through.
        /// </summary>
        private void FrmDealOffNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            var mjbNotExitPage = BizSystem.GetValue(SysIds.mjbNotExitPage, false);
            var isMjb = BizSystem.GetValue(SysIds.IsPOSMangJiaoBan, false);
            if (mjbNotExitPage == "1" && isMjb == "1" && isCancel)
            {
                // isCancel is reset so that the refusal applies to this one attempt only.
                isCancel = false;
                MessageBoxEx.Show("盲交班不允许退出交班界面", "");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes setupSet to Config.xml. A null setupSet is skipped, and write errors are only
        /// logged, so option changes can be lost silently.
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                if (this.setupSet != null)
                {
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOffNew), ex);
            }
        }

        /// <summary>
        /// Marks the close as a cancel so FormClosing can apply its rule.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            isCancel = true;
            UtilityHandler.Close(this);
        }

        private void btnDealOff_Click(object sender, EventArgs e)
        {
            DealOff();
        }

        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // The title label acts as the drag handle: pressing on it hands the form handle to
            // WindowsAPI.MoveForm.
            WindowsAPI.MoveForm(this.Handle);
        }

        private void btnYuPrint_Click(object sender, EventArgs e)
        {
            YuPrint();
        }

        /// <summary>
        ///预打印
        /// </summary>
        protected void YuPrint()
        {
            // Pre-print uses the same three print paths and cached figures as DealOff, but does
            // not call ChangeDeal, marks the job as a pre-print and also passes payorderAmt.
            // Exceptions are logged with WriteDebug and show no message.
            try
            {
                var errorMsg = string.Empty;
                var b = false;
                if (chkPrint.Checked)
                {
                    // As in DealOff, unchecking member printing zeroes the stored vipFullAmt until
                    // the next recompute.
                    if (!chkPrintVip.Checked)
                    {
                        vipFullAmt = 0;
                    }
                    if (SysPara.Instance.setupPrintPageSet.NewPrintDealOff && SysPara.Instance.setupPrintSet.PrintType == PrintMode.PrintPage16)
                    {
                        PrintDealOff PrintDealOff = new PrintDealOff();

                        // isPrePrint true is the flag that separates this job from the final
                        // handover print on the PrintDealOff path.
                        PrintDealOff.isPrePrint = true;
                        PrintDealOff.PrintCls = chkClsPrint.Checked;
                        PrintDealOff.PrintItem = chkItemPrint.Checked;

                        PrintDealOff.PrintSaleMan = chkSaleManPrint.Checked;

                        PrintDealOff.dealsums = this.dealpaysums;
                        PrintDealOff.beginDate = this.lblStartDate.Text;
                        PrintDealOff.endDate = this.lblEdndate.Text;
                        PrintDealOff.paysum = this.paysum;

                        PrintDealOff.yjamt = this.yjAmt;
                        PrintDealOff.yhamt = this.yhAmt;
                        PrintDealOff.mlamt = this.mlAmt;
                        PrintDealOff.returnAmt = this.returnAmt;
                        PrintDealOff.vipFullAmt = this.vipFullAmt;
                        PrintDealOff.vipGiveAmt = this.giveAmt;
                        PrintDealOff.orderSum = this.orderSum;

                        PrintDealOff.vipSum = this.vipSum;
                        PrintDealOff.isPrintAmt = this.isNotPrintAmt;
                        PrintDealOff.flowlist = this.flowlist;

                        PrintDealOff.totalPrintClsItem = this.totalPrintClsItem;
                        PrintDealOff.totalPrintCls = this.totalPrintCls;
                        PrintDealOff.totalPrintItem = this.totalPrintItem;

                        PrintDealOff.zkSalesPrint = new List<PrintDetail>();
                        PrintDealOff.IsZkSalesPrint = false;
                        PrintDealOff.SalePrint = this.SalePrint;

                        PrintDealOff.isShowOrderGoods = this.isShowOrderGoods;
                        PrintDealOff.tList = this.tList;

                        PrintDealOff.yfSum = this.yfSum;
                        PrintDealOff.addlist = this.addlist;
                        PrintDealOff.vipAddAmt = this.vipAddAmt;
                        PrintDealOff.vipAddAmtSum = this.addAmtSum;

                        PrintDealOff.dealno = "";

                        PrintDealOff.workAmt = (dealInfo?.work_amt).Utils_ToDecimal();

                        PrintDealOff.factAmt = this.Fact_amt;

                        //参数设置参数
                        PrintDealOff.printName = SysPara.Instance.setupPrintSet.PrinterName;
                        PrintDealOff.IsTraditional = SysPara.Instance.setupPrintPageSet.IsTraditional;
                        PrintDealOff.IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;
                        PrintDealOff.IsItemSort = SysPara.Instance.setupOpSet.IsItemSort;

                        PrintDealOff.vippay = this.vippay;
                        PrintDealOff.vipnopay = this.vipnopay;
                        PrintDealOff.printNorCash = printNorCash;
                        PrintDealOff.payorderAmt = payorderAmt;
                        b = bizDeal.NewPrintDeal(PrintDealOff, ref errorMsg);
                    }
                    else if (SysPara.Instance.setupPrintSet.PrintType == PrintMode.PrintPage16)
                    {
                        var printDealOff = new PrintDealOffNew();

                        printDealOff.IsTraditional = SysPara.Instance.setupPrintPageSet.IsTraditional;
                        printDealOff.isNotPrintAmt = this.isNotPrintAmt;
                        printDealOff.IsHideXJ = SysPara.Instance.setupPrintPageSet.IsHideXJ;
                        printDealOff.IsPrintSSPrice = SysPara.Instance.setupPrintPageSet.IsPrintSSPrice;
                        printDealOff.IsDealOffShowVpay = SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay;
                        printDealOff.IsPrintZRPrice = SysPara.Instance.setupPrintPageSet.IsPrintZRPrice;
                        printDealOff.printNorCash = printNorCash;
                        printDealOff.isShowOrderGoods = this.isShowOrderGoods;

                        printDealOff.IsPrintVip = this.chkPrintVip.Checked;//是否打印会员消费卡

                        printDealOff.IsPrintVipDealOff = SysPara.Instance.setupOpSet.IsPrintVipDealOff;

                        printDealOff.IsPrintSort = SysPara.Instance.setupOpSet.IsItemSort;

                        printDealOff.PrintCls = SysPara.Instance.setupOpSet.IsItemCls;

                        printDealOff.PrintItem = SysPara.Instance.setupOpSet.IsItem;

                        printDealOff.PrintSaleMan = SysPara.Instance.setupOpSet.IsSaleMan;

                        printDealOff.dealInfo = dealInfo;
                        printDealOff.work_amt = dealInfo?.work_amt;
                        printDealOff.isPrePrint = true;
                        printDealOff.dealNo = string.Empty;
                        printDealOff.beginDate = this.lblStartDate.Text;
                        printDealOff.endDate = this.lblEdndate.Text;
                        printDealOff.orderSum = this.orderSum;
                        printDealOff.paysum = this.paysum;
                        printDealOff.returnAmt = this.returnAmt;
                        printDealOff.mlAmt = this.mlAmt;
                        printDealOff.ssAmt = paysum - mlAmt;
                        printDealOff.dealpaysums = this.dealpaysums;
                        printDealOff.yhAmt = this.yhAmt;
                        printDealOff.vipSum = this.vipSum;
                        printDealOff.vipFullAmt = this.vipFullAmt;
                        printDealOff.giveAmt = this.giveAmt;
                        printDealOff.flowlist = this.flowlist;
                        printDealOff.addAmtSum = this.addAmtSum;
                        printDealOff.vipAddAmt = this.vipAddAmt;
                        printDealOff.addlist = this.addlist;
                        printDealOff.vippay = this.vippay;
                        printDealOff.vipnopay = this.vipnopay;
                        printDealOff.tList = this.tList;
                        // yjAmt already includes work_amt under IsContainsDealAmt, as in DealOff.
                        printDealOff.yjAmt = this.yjAmt;
                        XJyjAmt = this.yjAmt;
                        printDealOff.Fact_amt = this.Fact_amt;
                        // One list is queried with amounts included, chosen by the current item
                        // and category checkboxes. With neither checked, none is set.
                        if (chkItemPrint.Checked && chkClsPrint.Checked)
                            printDealOff.totalPrintClsItem = bizDeal.GetDealOffClsItemSum1("", false, IsGiveItemOnlyRow);
                        else if (!chkItemPrint.Checked && chkClsPrint.Checked)
                            printDealOff.totalPrintCls = bizDeal.GetDealOffClsSum1("", false);
                        else if (chkItemPrint.Checked && !chkClsPrint.Checked)
                            printDealOff.totalPrintItem = bizDeal.GetDealOffItemSum1("", false, IsGiveItemOnlyRow);
                        printDealOff.totalPrintSaleMan = bizDeal.GetDealOffSaleSumNew("", this.isNotPrintAmt);
                        printDealOff.payorderAmt = payorderAmt;
                        b = this.bizDeal.PrintDeal(printDealOff, ref errorMsg);
                    }
                    else
                    {
                        // The legacy call takes lblEdndate.Text as the end date and passes 1 in
                        // the slot where DealOff passes 0.
                        b = bizDeal.PrintDeal(this.dealpaysums, this.lblStartDate.Text, this.lblEdndate.Text, this.paysum, this.yjAmt, this.yhAmt, this.mlAmt, this.returnAmt,
                                          vipFullAmt, this.giveAmt, orderSum, vipSum, this.isNotPrintAmt, flowlist, this.totalOrgPrint, this.totalOrgSalePrint, isShowOrderGoods,
                                          this.tList, this.yfSum, addlist, this.vipAddAmt, addAmtSum, ref errorMsg, "", 1, (dealInfo?.work_amt).Utils_ToDecimal(), this.Fact_amt,null,
                                          this.vippay,this.vipnopay, printNorCash, payorderAmt);
                    }
                    // Unlike DealOff, pre-print also confirms success.
                    if (!b)
                    {
                        if (string.IsNullOrWhiteSpace(errorMsg))
                            MessageBoxEx.Show(this, "预打印失败", "");
                        else
                            MessageBoxEx.Show(this, "预打印失败，失败原因:" + errorMsg, "");
                    }
                    else
                        MessageBoxEx.Show(this, "预打印成功", "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmDealOffNew), ex);
            }
        }

        /// <summary>
        /// F1 runs the pre-print, then the base handler.
        /// </summary>
        protected override void KeyF1()
        {
            YuPrint();
            base.KeyF1();
        }

        /// <summary>
        /// F3 runs the amount-reveal logic, then the base handler.
        /// </summary>
        protected override void KeyF3()
        {
            btnIsNotPDealAmt_Click(null, null);
            base.KeyF3();
        }


        /// <summary>
        /// Amounts stay hidden, with a message, when the IsNotPrintDealAmt system value is "1" or
        /// the "bs" grant applies to a listed softid. Otherwise the operator is authorized for
        /// "AI"; on success amounts are shown and all figures are rebuilt.
        /// </summary>
        private void btnIsNotPDealAmt_Click(object sender, EventArgs e)
        {
            if (BizSystem.GetValue(SysIds.IsNotPrintDealAmt, false) == "1" && SysPara.operId != "1001")
            {
                MessageBoxEx.Show("后台机构参数已设置不打印交班金额");
                isNotPrintAmt = true;
            }
            else if ((SysPara.softid == 126993 || SysPara.softid == 130813) && SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bs"))
            {
                isNotPrintAmt = true;
                MessageBoxEx.Show("后台功能权限设置隐藏交班现金金额");
            }
            else
            {
                var quan = AuthOper.Authorized("AI", "", "");
                this.isNotPrintAmt = !quan;
                if (!isNotPrintAmt)
                {
                    // isChange keeps the recompute from hiding amounts again. chkPrintVip_Click
                    // then rebuilds the summary and item panes, and chkSaleManPrint_Click rebuilds
                    // the salesman pane with amounts.
                    isChange = true;
                    chkPrintVip_Click(null, null);
                    chkItemPrint_CheckedChanged(null, null);
                    chkSaleManPrint_Click(null, null);
                }
            }
        }

        private void FrmDealOffNew_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Esc counts as a cancel, the same as the cancel button, so FormClosing can refuse
                // it under its rule.
                if (e.KeyCode == Keys.Escape)
                {
                    isCancel = true;
                    UtilityHandler.Close(this);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        private void chkSort_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the sort option persists it at once. The item pane picks up
                // chkSort.Checked on its next rebuild.
                this.IsItemSort = this.chkSort.Checked;
                SysPara.Instance.setupOpSet.IsItemSort = this.IsItemSort;
                this.setupSet.setupOpSet.IsItemSort = this.IsItemSort;

                this.SaveConfig();

                this.chkItemPrint_CheckedChanged(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void chkGIveOnlyRow_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region 打印界面paint事件
        /// <summary>
        /// Draws whatever summary items the worker last stored in printLeft. Each item carries its
        /// own text, font, colour, rectangle and format, and the brush is disposed per item.
        /// </summary>
        private void lblTotal_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (printLeft?.Count > 0)
                {
                    foreach (var itemBase in printLeft)
                    {
                        using (var brush = new SolidBrush(itemBase.Color))
                            e.Graphics.DrawString(itemBase.PrintText, itemBase.Font, brush, itemBase.Rectangle, itemBase.StringFormat);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the item/category layout from printDealItem. An empty list after both options are
        /// cleared leaves the pane blank.
        /// </summary>
        private void lblDealItem_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (printDealItem?.Count > 0)
                {
                    foreach (var itemBase in printDealItem)
                    {
                        using (var brush = new SolidBrush(itemBase.Color))
                            e.Graphics.DrawString(itemBase.PrintText, itemBase.Font, brush, itemBase.Rectangle, itemBase.StringFormat);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the salesman layout from printSaleMan, which is emptied when the option is
        /// unchecked.
        /// </summary>
        private void lblSaleMan_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (printSaleMan?.Count > 0)
                {
                    foreach (var itemBase in printSaleMan)
                    {
                        using (var brush = new SolidBrush(itemBase.Color))
                            e.Graphics.DrawString(itemBase.PrintText, itemBase.Font, brush, itemBase.Rectangle, itemBase.StringFormat);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        private void chkClsPrint_ClientSizeChanged(object sender, EventArgs e) { }

        /// <summary>
        /// Saves the give-away-row option and rebuilds the item pane, because that option changes
        /// the item-level queries.
        /// </summary>
        private void chkGIveOnlyRow_Click(object sender, EventArgs e)
        {
            this.LoadData(4);
        }
    }
}
