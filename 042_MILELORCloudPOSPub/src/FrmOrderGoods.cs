/*
 * Collects customer, pickup and deposit details for a customer goods order, takes the deposit
 * through the chosen payment route, and saves the order with its detail and payment rows. The
 * caller sets SaleDetail, SheetNo, payable and ReMark, and may pass a member, earlier deposits and
 * the existing order. Load copies the sale lines into order lines, fills the pay-way list and
 * reads the receipt copy count from Config.xml. btnSave_Click validates the input, runs the
 * payment step for the selected code, then calls SaveSale. SaveSale expands package lines, writes
 * through BizSaleOrder.Add and, when copies are wanted, prints on a background thread behind a
 * modal wait window watched by a five-second monitor. Fields such as pay_code, cardNo, master and
 * pays carry state between these steps.
 */
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ControlEx.KeyBoard;
using MILELOR.Cloud.POS.ControlEx.TEXT;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// Modal dialog: DialogResult is set to OK only after a successful save, and to Cancel by
    /// btnCancel_Click.
    /// </summary>
    public class FrmOrderGoods : FrmBase
    {
        /// <summary>
        /// Order header built fresh by each SaveSale call; the print methods read it afterwards, so
        /// printing must follow SaveSale.
        /// </summary>
        pos_master_order master = null;
        /// <summary>
        /// Print worker started by NetResult; the timeout callback aborts it if it is still set.
        /// </summary>
        private Thread thdPrint = null;
        /// <summary>
        /// Wait dialog shown modally by NetResult and closed through CloseWait, either from the
        /// print thread or from the monitor thread.
        /// </summary>
        private FrmWait frmwait = null;
        /// <summary>
        /// Handed to ShowKeyBorard.CloseKeyBorad when the form closes.
        /// </summary>
        private Form keyFrom;
        /// <summary>
        /// 订单详细
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        /// <summary>
        /// Prefixed to the memo text typed in txtmemo when the order header is built.
        /// </summary>
        public string ReMark { get; set; }
        /// <summary>
        /// Order number shown in lblOrderNo and used in logs, payment forms and detail rows; it
        /// must be set before the form loads.
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// Order total: shown in lblOrderAmt, stored as the header amounts, and used by
        /// CheckDeposit as the cap on new plus earlier deposits.
        /// </summary>
        public decimal payable { get; set; }

        /// <summary>
        /// Member the order is for, or null; it is replaced by the member returned from the scan
        /// form.
        /// </summary>
        vip_infoResult vipInfo = null;
        /// <summary>
        /// Settings loaded from Config.xml in Load and saved back on close; its OrderPrintNum
        /// follows the copy spinner.
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// Number of receipt copies wanted; zero skips printing after the save.
        /// </summary>
        int orderPrintNum = 0;
        /// <summary>
        /// 是否结束异步打印
        /// </summary>
        bool finish = false;
        /// <summary>
        /// 会员编号
        /// </summary>
        string vip_no = string.Empty;
        /// <summary>
        /// Passed with vip_no to the scan form, only for pay code 200.
        /// </summary>
        string vip_pass = string.Empty;
        /// <summary>
        /// 会员地址
        /// </summary>
        string vip_addr = string.Empty;
        /// <summary>
        /// Card or trade number produced by the payment step; it becomes the card_no and trade_no
        /// of the new payment row.
        /// </summary>
        string cardNo = string.Empty;
        /// <summary>
        /// Load time in long date form; it gives the displayed order date and the oper_date of the
        /// payment row.
        /// </summary>
        string operdate = string.Empty;

        string pay_memo = string.Empty;
        /// <summary>
        /// 门店信息
        /// </summary>
        private BizBranchInfo branchInfo = new BizBranchInfo();
        /// <summary>
        /// Source of the pay-way codes that are filtered into cmbPayType.
        /// </summary>
        private BizSysCode bizSysCode = new BizSysCode();
        /// <summary>
        /// Selected pay-way code, kept equal to cmbPayType's value by its SelectedIndexChanged
        /// handler; the payment branches and the payment row read this field rather than the combo.
        /// </summary>
        string pay_code = string.Empty;
        /// <summary>
        /// Saves the order and provides both receipt print styles.
        /// </summary>
        BizSaleOrder bizSaleOrder = new BizSaleOrder();
        /// <summary>
        /// 订货明细
        /// </summary>
        List<pos_detail_order> detailOrder = new List<pos_detail_order>();
        /// <summary>
        /// 订金列表
        /// </summary>
        List<pos_pay> payList = new List<pos_pay>();
        /// <summary>
        /// Sum of earlier deposits from payList, shown in lblyfAmt; zero for a new order.
        /// </summary>
        decimal yfSum = 0;
        /// <summary>
        /// Count of earlier deposits, used to number the new payment row.
        /// </summary>
        int yfCount = 0;
        /// <summary>
        /// Existing order whose customer fields refill the form when earlier deposits are passed.
        /// </summary>
        pos_masterorderResult orderMaster = new pos_masterorderResult();
        /// <summary>
        /// Payment rows written with the order; rebuilt by each SaveSale call and read by the print
        /// methods.
        /// </summary>
        List<pos_pay_order> pays = new List<pos_pay_order>();
        /// <summary>
        /// 会员欠款信息
        /// </summary>
        BizVipInfo debtInfo = new BizVipInfo();
        /// <summary>
        /// 会员信息
        /// </summary>
        private BizVipInfo bizVipinfo = new BizVipInfo();
        /// <summary>
        /// 组合
        /// </summary>
        private BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
        private System.ComponentModel.IContainer components = null;
        Label label1;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSave;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private PanelLine panelLine3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private PanelLine panelLine2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblorderjg;
        private PanelLine panelLine1;
        private System.Windows.Forms.Label lbloperid;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbljh;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbBranch;
        private PanelLine panelLine4;
        private System.Windows.Forms.Label label2;
        private PanelLine panelLine5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private PanelLine panelLine6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dtpysDate;
        private PanelLine panelLine7;
        private System.Windows.Forms.Label lblOrderAmt;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblOrderDate;
        private System.Windows.Forms.Label label18;
        private PanelLine panelLine8;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblyfAmt;
        private System.Windows.Forms.Label label16;
        public ControlEx.NumerDownEx ndExprintset_pagenum;
        private System.Windows.Forms.Label label15;
        private BWTextBoxEx txtcustName;
        private BWTextBoxEx txtCustAddress;
        private BWTextBoxEx txtreceiver_no;
        private PanelLine panelLine9;
        private System.Windows.Forms.Label label19;
        private BWTextBoxEx txtmemo;
        private BWTextBoxEx txtyfAmt;
        private BWTextBoxEx txtCustTel;
        /// <summary>
        /// 订单构造函数
        /// </summary>
        /// <param name="vipInfo">会员信息</param>
        /// <param name="posPayList">定金列表</param>
        /// <param name="master">订单信息</param>
        public FrmOrderGoods(vip_infoResult vipInfo, List<pos_pay> posPayList = null,
            pos_masterorderResult master = null)
        {
            // The controls must exist before the member fields are copied into the text boxes, so
            // InitializeComponent runs first.
            InitializeComponent();
            this.vipInfo = vipInfo;
            if (vipInfo != null)
            {
                this.vip_no = vipInfo.vip_no;
                this.vip_pass = vipInfo.vip_pass;
                this.txtcustName.InputText = vipInfo.vip_name;
                // Uses vip_tel unless it is empty after ToStringEx, in which case the mobile
                // number is shown; for example, an empty tel and a set mobile give the mobile.
                this.txtCustTel.InputText = (vipInfo.vip_tel.ToStringEx(true)) == "" ? vipInfo.vip_mobile : vipInfo.vip_tel;
                this.txtCustAddress.InputText = this.vip_addr = vipInfo.vip_addr;
            }
            // yfSum is still zero here, so the label starts at a formatted zero; Load replaces it
            // when deposits were passed.
            lblyfAmt.Text = yfSum.ToStringEx(false);
            this.payList = posPayList;
            this.orderMaster = master;
        }

        private void FrmOrderGoods_Load(object sender, EventArgs e)
        {
            // InitializeData must run first: it fills cmbPayType, and the SelectedValue assignment
            // below needs that list.
            InitializeData();
            // Needs SaleDetail to be set by the caller; a null list throws here.
            GetDetailInfo();

            // Earlier deposits mean the order already exists, so the form becomes an
            // additional-deposit form: the deposit box is reset to 0 and the customer fields come
            // from orderMaster, which must then be non-null.
            if (payList != null && payList.Count > 0)
            {
                // For example, two earlier deposits of 100 and 50 give yfSum 150 and yfCount 2.
                yfSum = payList.Sum(t => t.pay_amt).ToDecimal();
                lblyfAmt.Text = yfSum.ToStringEx(false);
                yfCount = payList.Count();
                // Preselects the pay way of the first earlier deposit when that code is in the
                // list, which also moves pay_code through the combo handler.
                cmbPayType.SelectedValue = payList[0].pay_way;
                label11.Location = new System.Drawing.Point(23, 18);
                label11.Text = "追加订金：";
                txtyfAmt.InputText = "0";
                txtcustName.InputText = orderMaster.cust_name;
                txtCustTel.InputText = orderMaster.cust_tel;
                txtCustAddress.InputText = orderMaster.cust_addr;
                txtreceiver_no.InputText = orderMaster.receiver_no;
                txtmemo.InputText = orderMaster.pos_memo;
            }
            // A missing or unreadable config and a missing operation section both fall back to new
            // defaults, so setupSet and its setupOpSet are non-null from here on.
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null)
            {
                setupSet = new SetupSet();
            }
            if (setupSet.setupOpSet == null)
            {
                setupSet.setupOpSet = new SetupOpSet();
            }
            // The copy count starts from the saved setting; both a click and leaving the spinner
            // write changes back.
            orderPrintNum = setupSet.setupOpSet.OrderPrintNum;
            ndExprintset_pagenum.Value = orderPrintNum;
            ndExprintset_pagenum.NumerClick += new Action(ndExprintset_pagenum_NumerClick);
            ndExprintset_pagenum.NumerLeave += new Action(ndExprintset_pagenum_NumerClick);

        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitializeData()
        {
            // Captured once per form; the same value is displayed and stamped on the payment row.
            operdate = DateTimeEx.GetNowLongDate;
            lblOrderNo.Text = SheetNo;
            lbloperid.Text = SysPara.operId;
            lbljh.Text = SysPara.Jh;
            lblorderjg.Text = SysPara.BranchNo;
            lblOrderAmt.Text = this.payable.ToStringEx(false);
            lblOrderDate.Text = Convert.ToDateTime(operdate).ToString("yyyy-MM-dd");
            // Operator id 1001 is passed as the admin flag to the branch list loader.
            bool isAdmin = SysPara.operId == "1001";
            branchInfo.BranchData(cmbBranch, isAdmin, true);
            // Code 102 is offered only when the member allows credit ('1') and has a positive
            // credit limit; otherwise the list holds the same codes without 102. Both branches set
            // DisplayMember and ValueMember before DataSource, so SelectedValue yields code_no.
            if (vipInfo != null && vipInfo.can_credit == "1" && vipInfo.credit_amt > 0)
            {//可欠款 11,信用卡,支付宝,微信,欠款
                List<sys_code> oSysCodes = bizSysCode.GetSysCodeLst(SysPara.softid, "2", false).Where(t => t.code_no == "100" || t.code_no == "502" || t.code_no == "503" || t.code_no == "500" || t.code_no == "400" || t.code_no == "200" || t.code_no == "102").ToList();
                this.cmbPayType.DisplayMember = "code_value";
                this.cmbPayType.ValueMember = "code_no";
                this.cmbPayType.DataSource = oSysCodes;
            }
            else
            {//不可欠款 10,信用卡,支付宝,微信
                List<sys_code> oSysCodes = bizSysCode.GetSysCodeLst(SysPara.softid, "2", false).Where(t => t.code_no == "100" || t.code_no == "502" || t.code_no == "503" || t.code_no == "500" || t.code_no == "400" || t.code_no == "200").ToList();
                this.cmbPayType.DisplayMember = "code_value";
                this.cmbPayType.ValueMember = "code_no";
                this.cmbPayType.DataSource = oSysCodes;
            }
        }

        private void GetDetailInfo()
        {
            // Fills detailOrder with an order-line copy of each sale line; org_amt, real_amt and
            // round_amt are formatted to two places and parsed back. This is called once from
            // Load; a second call would append duplicate lines.
            foreach (var itemDetail in SaleDetail)
            {
                pos_detail_order itemDetailOrder = new pos_detail_order();
                itemDetailOrder.IsTJDBOnlyShowMain = itemDetail.IsTJDBOnlyShowMain;
                itemDetailOrder.softid = itemDetail.softid;
                itemDetailOrder.sheet_no = itemDetail.sheet_no;
                itemDetailOrder.sheet_sort = itemDetail.sheet_sort;
                itemDetailOrder.oper_date = itemDetail.oper_date;
                itemDetailOrder.item_id = itemDetail.item_id;
                itemDetailOrder.input_bar = itemDetail.input_bar;
                itemDetailOrder.sell_way = itemDetail.sell_way;
                itemDetailOrder.unit_type = itemDetail.unit_type;
                itemDetailOrder.unit_no = itemDetail.unit_no;
                itemDetailOrder.unit_pack = itemDetail.unit_pack;
                itemDetailOrder.sub_qty = itemDetail.sub_qty;
                itemDetailOrder.org_prc = itemDetail.org_prc;
                itemDetailOrder.real_prc = itemDetail.real_prc;
                itemDetailOrder.org_amt = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(itemDetail.org_amt, 2));
                itemDetailOrder.real_amt = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(itemDetail.real_amt, 2));
                itemDetailOrder.spec_type = itemDetail.spec_type;
                itemDetailOrder.spec_sheet = itemDetail.spec_sheet;
                itemDetailOrder.vip_integral = itemDetail.vip_integral;
                itemDetailOrder.sale_man = itemDetail.sale_man;
                // The salesperson name is looked up only when a salesperson code is present.
                if (itemDetailOrder.sale_man.ToStringEx(true) != "")
                    itemDetailOrder.sale_manName = BizSysOper.GetSaleManName(itemDetail.sale_man);
                itemDetailOrder.ml_amt = itemDetail.ml_amt;
                itemDetailOrder.power_id = itemDetail.power_id;
                itemDetailOrder.sale_memo = itemDetail.sale_memo;
                itemDetailOrder.is_itemcs = itemDetail.is_itemcs;
                itemDetailOrder.is_print = itemDetail.is_print;
                itemDetailOrder.pack_no = itemDetail.pack_no;
                itemDetailOrder.item_size = itemDetail.item_size;
                itemDetailOrder.color_id = itemDetail.color_id;
                itemDetailOrder.cm_id = itemDetail.cm_id;
                itemDetailOrder.cm_name = itemDetail.cm_name;
                itemDetailOrder.color_name = itemDetail.color_name;
                itemDetailOrder.add_amt = itemDetail.add_amt;
                itemDetailOrder.round_amt = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(itemDetail.round_amt, 2));
                itemDetailOrder.item_name = itemDetail.item_name;
                itemDetailOrder.item_subno = itemDetail.item_subno;
                detailOrder.Add(itemDetailOrder);
            }
        }

        /// <summary>
        /// Returns false to block the save. Empty input only asks whether to continue, and Yes
        /// saves with no deposit row. Otherwise the text must parse, must not be negative, and
        /// together with earlier deposits must not exceed payable.
        /// </summary>
        private bool CheckDeposit()
        {
            decimal depositAmt = 0;
            if (string.IsNullOrEmpty(txtyfAmt.InputText) || string.IsNullOrEmpty(txtyfAmt.InputText))
            {
                var PopDialogResult = MessageBoxEx.Show(this, "订金未输入，是否继续？", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                if (PopDialogResult == DialogResult.No)
                {
                    return false;
                }
            }
            else
            {
                if (!decimal.TryParse(txtyfAmt.InputText, out depositAmt))
                {
                    MessageBoxEx.Show(this, "订金输入有误,请确认!");
                    return false;
                }
                if (depositAmt < 0)
                {
                    MessageBoxEx.Show(this, "订金不能为负,请确认!");
                    return false;
                }

                // For example, payable 500 with 200 already paid: a new 350 gives 550 > 500 and is
                // refused, while a new 300 gives exactly 500 and passes.
                if (depositAmt + yfSum > payable)
                {
                    MessageBoxEx.Show(this, "订金金额不能高于订单总金额,请确认!");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Save flow: validate the name, the pickup date and the deposit, ask for confirmation,
        /// take the payment for the selected code, then save. Every early return leaves the dialog
        /// open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank or whitespace-only customer name stops the save with focus on the name
                // box.
                if (string.IsNullOrWhiteSpace(txtcustName.InputText) || string.IsNullOrEmpty(txtcustName.InputText))
                {
                    txtcustName.Focus();
                    MessageBoxEx.Show(this, "客户名称不能为空,请确认!");
                    return;
                }
                // Both sides are cut to the date, so today passes and only earlier days are
                // refused.
                if (MILELOR.Utility.Utils.ToDateTimeEx(dtpysDate.Value.ToString("yyyy-MM-dd")) < MILELOR.Utility.Utils.ToDateTimeEx(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    MessageBoxEx.Show(this, "预提货日期不能低于订货日期!");
                    return;
                }
                if (!CheckDeposit())
                {
                    txtyfAmt.Focus();
                    return;
                }
                var PopDialogResult = MessageBoxEx.Show(this, "是否确认订货完毕？", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                if (PopDialogResult == DialogResult.Yes)
                {
                    // Code 100 skips all payment steps and goes straight to SaveSale. Every other
                    // code takes one of the three branches below, and any failure there returns
                    // before the order is written.
                    if (cmbPayType.SelectedValue.ToStringEx(false) != "100")
                    {
                        if (pay_code == "502" || pay_code == "503")
                        {
                            // Codes 502 and 503 go through VPayController. The amount is sent in
                            // cents (12.34 becomes 1234), and intf_type is 1 for 503 and 0 for
                            // 502, which also picks the label text used in the log.
                            SetupPayInfo setupPayInfo = BizPay.GetPayInfo(); //获取支付配置的信息
                            //威支付
                            VPayParam w_Pay = new VPayParam(1)
                            {
                                amount = Utils.ToIntEx(Utils.ToDecimal(this.txtyfAmt.InputText) * 100),
                                intf_type = (pay_code == "503" ? 1 : 0)
                            };

                            VPayController controller = new VPayController();
                            //根据配置 不同的支付方式
                            PayResultNew ret = controller.VPayFormRefund(w_Pay, setupPayInfo.bwPayVer);
                            // A null result returns without a message or a log entry.
                            if (ret != null)
                            {
                                // Only ret_code "1" with pay_status 11 counts as paid. The type-66
                                // log is written, and DoAddVPayInfo records the transaction before
                                // the order is saved.
                                if (ret.ret_code == "1" && ret.pay_status == 11) //支付成功去保存
                                {
                                    string retdescript = ret.pay_type_name, retpayway = w_Pay.intf_type == 1 ? "第三方支付(" + retdescript + ")" : "威支付(" + retdescript + ")";
                                    //写日志
                                    pos_log oLog = new pos_log();
                                    oLog.oper_type = 66.ToStringEx(false);
                                    oLog.sheet_no = SheetNo;
                                    oLog.jh_no = SysPara.Jh;
                                    oLog.oper_id = SysPara.operId;
                                    oLog.oper_date = DateTime.Now;
                                    oLog.oper_txt = "订货单预支付 " + retpayway + " 付款码:" + ret.pay_code + "交易单号"+ret.order_no+",支付金额：" + Utils.ToDecimal(txtyfAmt.InputText).ToString();
                                    BizLog.AddLog(oLog);
                                    DoAddVPayInfo(Utils.ToDecimal(txtyfAmt.InputText), ret);
                                }
                                else
                                {
                                    // Any other result logs the failure reason under type 66 and
                                    // stops the save.
                                    string retdescript = ret.pay_type_name, retpayway = w_Pay.intf_type == 1 ? "第三方支付(" + retdescript + ")" : "威支付(" + retdescript + ")";
                                    pos_log oLog = new pos_log();
                                    oLog.oper_type = 66.ToStringEx(false);
                                    oLog.sheet_no = SheetNo;
                                    oLog.jh_no = SysPara.Jh;
                                    oLog.oper_id = SysPara.operId;
                                    oLog.oper_date = DateTime.Now;
                                    oLog.oper_txt = "订货单预支付 " + retpayway + "付款失败，失败原因：" + ret.ret_info + "付款码：" + ret.pay_code + "交易单号"+ret.order_no+",支付金额：" + Utils.ToDecimal(txtyfAmt.InputText).ToString();
                                    BizLog.AddLog(oLog);
                                    MessageBoxEx.Show(this, cmbPayType.SelectedText + "预支付失败,请确认原因!" + ret.ret_info);
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (pay_code == "102")
                        {//欠款
                            // Code 102 is only in the list when InitializeData saw a member with
                            // credit, so vipInfo is set here. The current debt from SelectVipDebt
                            // plus the deposit must fit the credit limit: credit 1000, debt 800
                            // and a deposit of 300 give 1100 > 1000, which is refused with 200
                            // shown as available.
                            decimal credit_amt = vipInfo.credit_amt;
                            rp_vipdebtParam param = new rp_vipdebtParam();
                            param.softid = SysPara.softid.ToIntEx();
                            param.vip_no = vipInfo.vip_no;
                            var debtResult = debtInfo.SelectVipDebt(param);
                            if (debtResult.bResult)
                            {
                                decimal debtAmt = debtResult.oResult.ToDecimal();
                                decimal payAMT = txtyfAmt.InputText.ToDecimal();
                                if (credit_amt < debtAmt + payAMT)
                                {
                                    MessageBoxEx.Show(this, string.Format("当前会员欠款大于信誉额度!，可欠款余额：{0}", credit_amt - debtAmt));
                                    return;
                                }
                                // The member number becomes the card number of the payment row,
                                // which SaveSale requires for code 102.
                                cardNo = vipInfo.vip_no;
                            }
                            else
                            {
                                // A failed debt query stops the save instead of assuming zero
                                // debt.
                                MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + debtResult.errMsg);
                                return;
                            }
                        }
                        else
                        {
                            // The remaining codes use the scan form; only code 200 passes the
                            // member number, the password and an empty pay detail list.
                            FrmPayScan frm = null;
                            if (cmbPayType.SelectedValue.ToStringEx(false) == "200")
                            {
                                frm = new FrmPayScan(vip_no, vip_pass);
                                frm.payDetail = new List<PayInfo>();
                            }
                            else
                            {
                                frm = new FrmPayScan("", "");
                            }
                            frm.payWay = pay_code;
                            frm.sheetNo = SheetNo;
                            frm.Payable = payable;
                            frm.payAmt = txtyfAmt.InputText.ToDecimal();
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // On OK the scan form's payId becomes cardNo. A member different
                                // from the one on the order, or a paid amount that differs from
                                // the deposit text, stops the save.
                                cardNo = frm.payId;
                                if (vipInfo != null && frm.vipinfo != null)
                                {
                                    if (vipInfo.vip_no != frm.vipinfo.vip_no)
                                    {
                                        MessageBoxEx.Show("会员不一致");
                                        return;
                                    }
                                }
                                if (txtyfAmt.InputText.ToDecimal() != frm.payAmt)
                                {
                                    MessageBoxEx.Show("付款金额跟订金不一致，请确认");
                                    return;
                                }
                                // vipInfo, vip_no and the customer fields are only overwritten when
                                // a member came back from the scan form.
                                if (frm.vipinfo != null)
                                {
                                    vipInfo = frm.vipinfo;
                                    vip_no = vipInfo.vip_no;
                                    this.txtcustName.InputText = vipInfo.vip_name;
                                    this.txtCustTel.InputText = vipInfo.vip_tel;
                                }
                            }
                            else
                            {
                                // Any result other than OK, including closing the scan form, stops
                                // the save.
                                MessageBoxEx.Show(this, cmbPayType.SelectedText + "预支付失败,请确认原因!");
                                return;
                            }
                        }
                    }
                    // Reached for code 100, or after a payment branch succeeded.
                    var result = SaveSale();
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(this, "预定失败，原因：" + result.errMsg,
                            System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Question);
                    }
                    else
                    {
                        //写日志
                        BizLog.AddLog(new pos_log() { oper_type = 77.ToStringEx(false), sheet_no = SheetNo, oper_txt = "客户订货，订货单号：" + SheetNo });

                        // The type-77 log has been written; OK tells the caller that the order was
                        // saved.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and shown to the user. The dialog stays open.
                Log.WriteLog(typeof(FrmOrderGoods), ex);
                MessageBoxEx.Show(this, "预定失败，原因：" + ex.Message);
            }
        }
        /// <summary>
        /// 增加威支付信息
        /// </summary>
        /// <param name="vpayAmt"></param>
        private void DoAddVPayInfo(decimal vpayAmt, PayResultNew payResult)
        {
            //写威支付明细
            pos_t_vpay_sheet pos_T_Vpay_Sheet = new pos_t_vpay_sheet();
            // Records the VPay transaction under SheetNo as flow_no, with the gateway's order and
            // platform numbers and with status and pay type as strings, through
            // BizSale.AddVPayInfo.
            pos_T_Vpay_Sheet.softid = SysPara.softid;
            pos_T_Vpay_Sheet.flow_no = SheetNo;
            pos_T_Vpay_Sheet.order_no = payResult.order_no;
            pos_T_Vpay_Sheet.platorderno = payResult.pay_no;
            pos_T_Vpay_Sheet.status_flag = payResult.pay_status.ToStringEx(false);
            pos_T_Vpay_Sheet.pay_amt = vpayAmt;
            pos_T_Vpay_Sheet.oper_date = DateTimeEx.GetNowLongDate;
            pos_T_Vpay_Sheet.pay_way = payResult.pay_type.ToStringEx(false);
            pos_T_Vpay_Sheet.tpc_no = payResult.tpc_no;
            pos_T_Vpay_Sheet.transaction_id = payResult.transaction_id;
            //小票
            BizSale saleBll = new BizSale();
            saleBll.AddVPayInfo(pos_T_Vpay_Sheet);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The Cancel result lets the caller tell an abandoned order from a saved one.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <returns>执行结果</returns>
        private Result SaveSale()
        {
            // The result starts as a failure and pays is reset, so an exception before the Add
            // call returns bResult false, and rows from an earlier attempt are never saved again.
            Result oResult = new Result();
            pays = new List<pos_pay_order>();
            oResult.bResult = false;
            //定金总额
            decimal ysSum = 0;
            try
            {
                string cardno = string.Empty;
                master = new pos_master_order();
                master.appr_flag = "0";
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = 0;
                master.oper_id = SysPara.operId;
                master.oper_name = BizSysOper.GetSaleManName(SysPara.operId);
                master.oper_txt = DateTimeEx.GetNowDate;
                // pay_amt holds the new deposit only; order_amt below adds the earlier paid amount
                // from lblyfAmt, so 100 new plus 150 earlier gives 250.
                master.pay_amt = txtyfAmt.InputText.ToDecimal();
                master.sheet_no = this.lblOrderNo.Text;
                master.softid = SysPara.softid.ToStringEx(false);
                master.vip_no = vip_no;
                master.ys_date = dtpysDate.Value.ToStringEx(false);
                master.org_amt = lblOrderAmt.Text.ToDecimal();
                master.sheet_type = "11";
                master.real_amt = lblOrderAmt.Text.ToDecimal();
                master.org_sheet = string.Empty;
                // ReMark and the typed memo are joined with no separator.
                master.pos_memo = this.ReMark + txtmemo.InputText;
                master.order_flag = "0";
                master.pos_frm = "PC";
                master.cust_addr = txtCustAddress.InputText;
                master.Vip_addr = vip_addr;
                master.vip_integral = vipInfo?.vip_integral;
                master.vip_name = vipInfo?.vip_name;
                master.cust_name = txtcustName.InputText;
                master.cust_tel = txtCustTel.InputText;
                master.branch_no = cmbBranch.SelectedValue.ToStringEx(false);
                master.order_amt = txtyfAmt.InputText.ToDecimal() + lblyfAmt.Text.ToDecimal();
                master.order_jg = lblorderjg.Text;
                master.receiver_no = txtreceiver_no.InputText;
                master.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // With earlier deposits, a match on the current pay way lowers yfCount by one,
                // however many rows match; ysSum is the sum of those matches.
                if (payList != null && payList.Count > 0)
                {
                    List<pos_pay> temp = payList.Where(t => t.pay_way == pay_code).ToList();
                    if (temp != null && temp.Count > 0)
                    {
                        ysSum = temp.Sum(t => t.pay_amt).ToDecimal();
                        yfCount--;
                    }
                }
                // A payment row is written only for a positive deposit; zero or an empty box saves
                // the order with no payment rows. sheet_sort is yfCount + 1: two earlier deposits
                // with none on this way give 3, and with one on this way give 2.
                if (txtyfAmt.InputText.ToDecimal() > 0)
                {
                    decimal newYfSum = txtyfAmt.InputText.ToDecimal();
                    //插入支付表
                    pos_pay_order pos_Pay_Order = null;
                    pos_Pay_Order = new pos_pay_order();
                    pos_Pay_Order.card_no = cardNo;
                    pos_Pay_Order.pay_amt = newYfSum;
                    pos_Pay_Order.pay_type = "06";
                    pos_Pay_Order.pay_way = pay_code;
                    pos_Pay_Order.sheet_no = lblOrderNo.Text;
                    pos_Pay_Order.sheet_sort = yfCount + 1;
                    pos_Pay_Order.softid = SysPara.softid.ToStringEx(false);
                    pos_Pay_Order.oper_date = operdate;
                    if (pos_Pay_Order.pay_way == "200") pos_Pay_Order.trade_no = pos_Pay_Order.card_no = cardNo;
                    else pos_Pay_Order.trade_no = cardNo;
                    pos_Pay_Order.pay_memo = pay_memo;
                    // Codes 200 and 102 need a card number. When the payment step left cardNo
                    // blank, the method returns a failure before anything is saved.
                    if (pos_Pay_Order.pay_way == "200" || pos_Pay_Order.pay_way == "102")
                    {
                        if (string.IsNullOrWhiteSpace(pos_Pay_Order.trade_no) && string.IsNullOrWhiteSpace(pos_Pay_Order.card_no))
                        {
                            return new Result() { bResult = false, errMsg = "付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！" };
                        }
                    }
                    pays.Add(pos_Pay_Order);
                }
                // Final detail rows; sheet_sort runs from 1 across all of them, in the order they
                // are added.
                List<pos_detail_order> pos_Detail_Orders = new List<pos_detail_order>();
                //写入订单明细表
                if (detailOrder?.Count > 0)
                {
                    int detailCount = 1;
                    string vipTypeNo = string.Empty;
                    bool IsInt = false;
                    //如果存在推荐搭配,促销分摊到明细商品
                    if (detailOrder.Find(p => p.IsTJDBOnlyShowMain) != null && vipInfo != null)
                    {
                        vipTypeNo = vipInfo.viptype_no;
                        if (vipInfo.is_integral == "1")
                        {
                            IsInt = true;
                        }
                    }
                    BizSale bizSale = new BizSale();
                    foreach (var itemDetail in detailOrder)
                    {
                        if (itemDetail.IsTJDBOnlyShowMain)
                        {
                            //推荐搭配
                            List<pos_spec_detail> specPagDetails = bizSale.CreateSpecPagDetail(itemDetail.item_id.ToIntEx(), itemDetail.item_name, SellWay.Sale, itemDetail.unit_type, SheetNo, vipTypeNo, IsInt, vipInfo);
                            if (specPagDetails?.Count > 0)
                            {
                                // The component rows are added once per unit of the absolute
                                // quantity, with fractions rounded up. Quantity 2 with 3
                                // components adds 6 rows; quantity 1.5 adds them twice, and so
                                // does quantity -2.
                                for (int row = 0; row < Math.Abs(itemDetail.sub_qty.ToDecimal()); row++)
                                {
                                    if (specPagDetails?.Count > 0)
                                    {
                                        foreach (var pack_item in specPagDetails)
                                        {
                                            pos_detail_order pos_Detail_Order = new pos_detail_order();
                                            pos_Detail_Order.softid = SysPara.softid.ToStringEx(false);
                                            pos_Detail_Order.sheet_no = SheetNo;
                                            pos_Detail_Order.sheet_sort = detailCount;
                                            pos_Detail_Order.oper_date = itemDetail.oper_date;
                                            pos_Detail_Order.pack_no = pack_item.pack_no.ToIntEx();
                                            pos_Detail_Order.item_id = pack_item.item_id;
                                            pos_Detail_Order.input_bar = pack_item.input_bar;
                                            pos_Detail_Order.sell_way = pack_item.sell_way;
                                            pos_Detail_Order.unit_type = pack_item.unit_type;
                                            pos_Detail_Order.unit_no = pack_item.unit_no;
                                            pos_Detail_Order.unit_pack = pack_item.unit_pack;
                                            pos_Detail_Order.sub_qty = pack_item.sub_qty;
                                            pos_Detail_Order.org_prc = pack_item.org_prc;
                                            pos_Detail_Order.real_prc = pack_item.real_prc;
                                            pos_Detail_Order.org_amt = pack_item.org_amt;
                                            pos_Detail_Order.real_amt = pack_item.real_amt;
                                            pos_Detail_Order.spec_type = pack_item.spec_type;
                                            pos_Detail_Order.spec_sheet = pack_item.spec_sheet;
                                            pos_Detail_Order.vip_integral = pack_item.vip_integral;
                                            // Salesperson, permission and memo come from the
                                            // package line; all other values come from the
                                            // component.
                                            pos_Detail_Order.sale_man = itemDetail.sale_man;
                                            pos_Detail_Order.ml_amt = pack_item.ml_amt;
                                            pos_Detail_Order.power_id = itemDetail.power_id;
                                            pos_Detail_Order.sale_memo = itemDetail.sale_memo;
                                            pos_Detail_Order.item_subno = pack_item.item_subno;
                                            pos_Detail_Order.item_name = pack_item.item_name;
                                            pos_Detail_Order.is_itemcs = pack_item.is_itemcs;
                                            pos_Detail_Order.is_print = pack_item.is_print;
                                            pos_Detail_Order.item_size = pack_item.item_size;
                                            pos_Detail_Order.cls_no = pack_item.cls_no;
                                            pos_Detail_Order.color_id = pack_item.color_id;
                                            pos_Detail_Order.cm_id = pack_item.cm_id;
                                            pos_Detail_Order.color_name = pack_item.color_name;
                                            pos_Detail_Order.cm_name = pack_item.cm_name;
                                            pos_Detail_Order.round_amt = pack_item.round_amt;
                                            pos_Detail_Order.item_flag = pack_item.item_flag;
                                            pos_Detail_Order.brand_no = pack_item.brand_no;
                                            pos_Detail_Order.add_amt = pack_item.add_amt;
                                            pos_Detail_Orders.Add(pos_Detail_Order);
                                            detailCount++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Ordinary lines are copied with CopyValue and only given a new
                            // sheet_sort.
                            pos_detail_order pos_detailTemp = Utils.CopyValue<pos_detail_order, pos_detail_order>(itemDetail);
                            pos_detailTemp.sheet_sort = detailCount;
                            pos_Detail_Orders.Add(pos_detailTemp);
                            detailCount++;
                        }
                    }
                }
                // Header, details and payment rows are written in one call. On failure its result
                // is returned unchanged and nothing is printed.
                oResult = bizSaleOrder.Add(master, pos_Detail_Orders, pays);
                if (!oResult.bResult)
                {
                    return oResult;
                }
                // Printing blocks here until the wait window closes, because NetResult shows it
                // modally.
                if (orderPrintNum > 0)
                    NetResult(pos_Detail_Orders); //打印小票

            }
            catch (System.Exception ex)
            {
                // An exception after a successful Add, for example during printing, is logged and
                // the method still returns that success result.
                MILELOR.Utility.Log.WriteLog(typeof(FrmOrderGoods), ex);
            }
            return oResult;
        }
        /// <summary>
        /// 支付类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps pay_code equal to the selected code_no; the save path reads pay_code, so a
            // selection takes effect only through this handler.
            pay_code = cmbPayType.SelectedValue.ToStringEx(false);
        }

        private void panelLine8_Click(object sender, EventArgs e)
        {
            // The close icon in the header closes the dialog without saving.
            Close();
        }
        #region 拖动事件
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {   //允许窗口拖动
            // Dragging the title label moves the form through WindowsAPI.MoveForm.
            WindowsAPI.MoveForm(this.Handle);
        }
        #endregion

        private void btncustName_Click(object sender, EventArgs e)
        {

        }

        private void btnCustTel_Click(object sender, EventArgs e)
        {

        }
        private void ShowNumKeyBorard(TextBox txtbox)
        {
            // Opens the numeric keyboard for the box only if no form named FrmNumKeyBoard is
            // already open, so repeated calls show a single keyboard.
            if (System.Windows.Forms.Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard fKb = new FrmNumKeyBoard(txtbox);
                fKb.Show(this);
            }
        }

        private void bntex1_Click(object sender, EventArgs e)
        {

        }

        private void btnAddress_Click(object sender, EventArgs e)
        {

        }

        private void btnmemo_Click(object sender, EventArgs e)
        {

        }

        private void FrmOrderGoods_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭输入窗口
            ShowKeyBorard.CloseKeyBorad(keyFrom);
            // Saves the settings, including any copy count changed on the spinner, whether or not
            // the order was saved.
            if (setupSet != null)
            {
                Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
            }
        }


        private void FrmOrderGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same save path as the Save button.
            if (e.KeyCode == Keys.Return)
            {
                btnSave_Click(null, null);
            }
        }

        private void ndExprintset_pagenum_NumerClick()
        {
            try
            {
                // Wired to both a click on the spinner and leaving it; updates the count SaveSale
                // checks and the setting saved on close. Exceptions are only logged.
                orderPrintNum = ndExprintset_pagenum.Value;
                setupSet.setupOpSet.OrderPrintNum = orderPrintNum;
            }
            catch (System.Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 订金提货条打印
        /// </summary>
        private void DoTDPrint()
        {
            string descript = string.Empty;
            try
            {

                // Reads the copy count from the SysPara.Instance settings rather than the form's
                // spinner, and prints each copy from detailOrder, the unexpanded lines. A failed
                // copy shows a message and the loop goes on.
                var printNums = SysPara.Instance.setupOpSet.OrderPrintNum;
                for (int index = 0; index < printNums; index++)
                {
                    var isSuccss = bizSaleOrder.TDPrintData(master, detailOrder, pays, null, ref descript);
                    if (!isSuccss)
                    {
                        MessageBoxEx.Show(this, "打印失败，失败原因：" + descript);
                    }
                }

            }
            catch (System.Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmVipStorIns), ex);
            }
            finally
            {
                // The finally block signals the monitor and closes the wait window even when
                // printing throws.
                finish = true;
                CloseWait(frmwait);
            }
        }
        /// <summary>
        /// 正常打印
        /// </summary>
        /// <param name="pos_Detail_Orders"></param>
        private void Print(List<pos_detail_order> pos_Detail_Orders)
        {
            string descript = string.Empty;
            try
            {
                // Passes both the unexpanded lines and the expanded saved rows in a single call,
                // whatever the copy count.
                var isSuccss = bizSaleOrder.PrintData(master, detailOrder, pos_Detail_Orders, pays, null, ref descript);
                if (!isSuccss)
                {
                    MessageBoxEx.Show(this, "打印失败，失败原因：" + descript);
                }
            }
            catch (System.Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmVipStorIns), ex);
            }
            finally
            {
                // Same completion signal as DoTDPrint, so the monitor thread stops at its next
                // check.
                finish = true;
                CloseWait(frmwait);
            }
        }
        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="pos_Detail_Orders"></param>
        private void NetResult(List<pos_detail_order> pos_Detail_Orders)
        {
            // The flag is reset before the threads start, so a value left from a previous print
            // does not end the new monitor at once.
            finish = false;
            frmwait = new FrmWait("正在打印小票...");
            Thread tdmon = new Thread(() =>
            {
                DateTime dtback = DateTime.Now;
                while (true)
                {
                    if (finish)
                    {
                        CloseWait(frmwait);
                        break;
                    }
                    // The monitor polls once a second, so the timeout fires at the first check
                    // after five seconds have passed. Its handler runs on the UI thread through
                    // BeginInvoke: it shows a message, aborts the print thread and closes the wait
                    // window.
                    if ((DateTime.Now - dtback).TotalMilliseconds > 5000) //5秒
                    {
                        try
                        {
                            this.BeginInvoke(new ThreadStart(() =>
                            {
                                MessageBoxEx.Show(this, "打印小票超时，请检查设置");
                                if (thdPrint != null)
                                {
                                    thdPrint.Abort();
                                }
                                finish = true;
                                CloseWait(frmwait);
                            }));
                        }
                        catch { }
                        // The monitor ends after posting the timeout, whether or not BeginInvoke
                        // succeeded.
                        break;
                    }
                    Thread.Sleep(1000);
                }
            });
            tdmon.Start();
            thdPrint = new Thread(() =>
            {
                // Routing: a named normal printer with normal printing on uses Print. Otherwise a
                // named pickup-slip printer with both pickup-slip flags on uses DoTDPrint.
                // Anything else falls back to Print.
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupPrintSet.IsNormalPrint)
                {
                    Print(pos_Detail_Orders);
                }
                else if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName) && SysPara.Instance.setupPrintSet.IsOrderGoodsTDPrint && SysPara.Instance.setupPrintSet.IsTDPrint)
                {
                    DoTDPrint();
                }
                else
                {
                    Print(pos_Detail_Orders);
                }
            });
            // A background thread, so an unfinished print does not keep the process alive.
            thdPrint.IsBackground = true;
            thdPrint.Start();
            // Shown modally, this blocks SaveSale until the print thread or the monitor closes it.
            frmwait.ShowDialog();
        }
        /// <summary>
        /// 关闭等待窗口线程
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // A null window is ignored and errors from closing are swallowed, since this is
                // reached from the print thread, the monitor thread and the timeout callback.
                if (frmwait == null)
                {
                    return;
                }
                else
                    UIHelper.FormClose(frmwait, true);
            }
            catch
            {
            }
        }

        private void bntreceiver_no_Click(object sender, EventArgs e)
        {

        }


        private void dtpysDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DateTime ysDate = Convert.ToDateTime(dtpysDate.Value.ToStringEx(false)); //预抵达日期
                DateTime opDate = Convert.ToDateTime(lblOrderDate.Text.ToStringEx(false)); //订单日期
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderGoods), ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then disposes the base
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the title label on top, then eight docked rows for order info, branch
        /// and pickup date, customer name and phone, address, receiver, deposit and pay way, memo,
        /// and totals, then a bottom panel with the copy spinner and the Save and Cancel buttons.
        /// The deposit box accepts 0, or up to ten integer digits with no leading zero, with an
        /// optional point and at most two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderGoods));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ndExprintset_pagenum = new MILELOR.Cloud.POS.ControlEx.NumerDownEx();
            this.label15 = new System.Windows.Forms.Label();
            this.btnSave = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblyfAmt = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblOrderAmt = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblOrderDate = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtmemo = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtyfAmt = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtreceiver_no = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.label19 = new System.Windows.Forms.Label();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtCustAddress = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtCustTel = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.txtcustName = new MILELOR.Cloud.POS.ControlEx.TEXT.BWTextBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dtpysDate = new System.Windows.Forms.DateTimePicker();
            this.cmbBranch = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lbljh = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblorderjg = new System.Windows.Forms.Label();
            this.lbloperid = new System.Windows.Forms.Label();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.panelLine7.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.panelLine5.SuspendLayout();
            this.panelLine9.SuspendLayout();
            this.panelLine4.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(220, 231, 248);
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(585, 46);
            this.label1.TabIndex = 10;
            this.label1.Text = "客户订货单";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ndExprintset_pagenum);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(0, 447);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 63);
            this.panel1.TabIndex = 94;
            // 
            // ndExprintset_pagenum
            // 
            this.ndExprintset_pagenum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ndExprintset_pagenum.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ndExprintset_pagenum.ImeMode = System.Windows.Forms.ImeMode.On;
            this.ndExprintset_pagenum.Location = new System.Drawing.Point(110, 11);
            this.ndExprintset_pagenum.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ndExprintset_pagenum.Name = "ndExprintset_pagenum";
            this.ndExprintset_pagenum.OldValue = 0;
            this.ndExprintset_pagenum.Size = new System.Drawing.Size(117, 39);
            this.ndExprintset_pagenum.TabIndex = 69;
            this.ndExprintset_pagenum.Value = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(12, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 20);
            this.label15.TabIndex = 68;
            this.label15.Text = "小票打印份数：";
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnSave.ButtonText = "确定";
            this.btnSave.CardNo = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = System.Drawing.Color.Green;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new System.Drawing.Point(365, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(83, 47);
            this.btnSave.TabIndex = 9;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保存(F10)";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(480, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 47);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelLine8
            // 
            this.panelLine8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLine8.BackColor = System.Drawing.Color.FromArgb(220, 231, 248);
            this.panelLine8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine8.BackgroundImage")));
            this.panelLine8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.GotColor = System.Drawing.Color.FromArgb(220, 231, 248);
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(553, 11);
            this.panelLine8.LostColor = System.Drawing.Color.FromArgb(220, 231, 248);
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(27, 27);
            this.panelLine8.TabIndex = 97;
            this.panelLine8.Click += new System.EventHandler(this.panelLine8_Click);
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine7.Controls.Add(this.lblyfAmt);
            this.panelLine7.Controls.Add(this.label16);
            this.panelLine7.Controls.Add(this.lblOrderAmt);
            this.panelLine7.Controls.Add(this.label14);
            this.panelLine7.Controls.Add(this.lblOrderDate);
            this.panelLine7.Controls.Add(this.label18);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine7.GotColor = System.Drawing.Color.White;
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(0, 382);
            this.panelLine7.LostColor = System.Drawing.Color.White;
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(585, 61);
            this.panelLine7.TabIndex = 95;
            // 
            // lblyfAmt
            // 
            this.lblyfAmt.AutoSize = true;
            this.lblyfAmt.ForeColor = System.Drawing.Color.Black;
            this.lblyfAmt.Location = new System.Drawing.Point(491, 15);
            this.lblyfAmt.Name = "lblyfAmt";
            this.lblyfAmt.Size = new System.Drawing.Size(43, 17);
            this.lblyfAmt.TabIndex = 56;
            this.lblyfAmt.Text = "label7";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(417, 15);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 17);
            this.label16.TabIndex = 55;
            this.label16.Text = "已付金额：";
            // 
            // lblOrderAmt
            // 
            this.lblOrderAmt.AutoSize = true;
            this.lblOrderAmt.ForeColor = System.Drawing.Color.Black;
            this.lblOrderAmt.Location = new System.Drawing.Point(320, 15);
            this.lblOrderAmt.Name = "lblOrderAmt";
            this.lblOrderAmt.Size = new System.Drawing.Size(43, 17);
            this.lblOrderAmt.TabIndex = 54;
            this.lblOrderAmt.Text = "label7";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(235, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 17);
            this.label14.TabIndex = 53;
            this.label14.Text = "订单总金额：";
            // 
            // lblOrderDate
            // 
            this.lblOrderDate.AutoSize = true;
            this.lblOrderDate.ForeColor = System.Drawing.Color.Black;
            this.lblOrderDate.Location = new System.Drawing.Point(88, 15);
            this.lblOrderDate.Name = "lblOrderDate";
            this.lblOrderDate.Size = new System.Drawing.Size(50, 17);
            this.lblOrderDate.TabIndex = 52;
            this.lblOrderDate.Text = "label16";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(23, 15);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 17);
            this.label18.TabIndex = 51;
            this.label18.Text = "订货日期：";
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine6.Controls.Add(this.txtmemo);
            this.panelLine6.Controls.Add(this.label13);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine6.GotColor = System.Drawing.Color.White;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(0, 334);
            this.panelLine6.LostColor = System.Drawing.Color.White;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(585, 48);
            this.panelLine6.TabIndex = 91;
            // 
            // txtmemo
            // 
            this.txtmemo.BackColor = System.Drawing.Color.Transparent;
            this.txtmemo.ConerRadius = 5;
            this.txtmemo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtmemo.DecLength = 2;
            this.txtmemo.FillColor = System.Drawing.Color.Transparent;
            this.txtmemo.InputText = "";
            this.txtmemo.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.NotControl;
            this.txtmemo.IsRadius = false;
            this.txtmemo.IsShowRect = false;
            this.txtmemo.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.UCKeyBorderAll_EN;
            this.txtmemo.Location = new System.Drawing.Point(91, 6);
            this.txtmemo.MaxValue = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtmemo.MinValue = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.txtmemo.Multiline = false;
            this.txtmemo.Name = "txtmemo";
            this.txtmemo.Padding = new System.Windows.Forms.Padding(5);
            this.txtmemo.PasswordChar = '\0';
            this.txtmemo.PromptColor = System.Drawing.Color.Gray;
            this.txtmemo.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtmemo.PromptText = "";
            this.txtmemo.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtmemo.RectWidth = 1;
            this.txtmemo.RegexPattern = "";
            this.txtmemo.Size = new System.Drawing.Size(489, 35);
            this.txtmemo.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(47, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(44, 17);
            this.label13.TabIndex = 53;
            this.label13.Text = "备注：";
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine5.Controls.Add(this.txtyfAmt);
            this.panelLine5.Controls.Add(this.cmbPayType);
            this.panelLine5.Controls.Add(this.label7);
            this.panelLine5.Controls.Add(this.label11);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.GotColor = System.Drawing.Color.White;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 286);
            this.panelLine5.LostColor = System.Drawing.Color.White;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(585, 48);
            this.panelLine5.TabIndex = 90;
            // 
            // txtyfAmt
            // 
            this.txtyfAmt.BackColor = System.Drawing.Color.Transparent;
            this.txtyfAmt.ConerRadius = 5;
            this.txtyfAmt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtyfAmt.DecLength = 2;
            this.txtyfAmt.FillColor = System.Drawing.Color.Transparent;
            this.txtyfAmt.InputText = "";
            this.txtyfAmt.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.Regex;
            this.txtyfAmt.IsRadius = false;
            this.txtyfAmt.IsShowRect = false;
            this.txtyfAmt.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.UCKeyBorderNum;
            this.txtyfAmt.Location = new System.Drawing.Point(91, 7);
            this.txtyfAmt.MaxValue = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtyfAmt.MinValue = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.txtyfAmt.Multiline = false;
            this.txtyfAmt.Name = "txtyfAmt";
            this.txtyfAmt.Padding = new System.Windows.Forms.Padding(5);
            this.txtyfAmt.PasswordChar = '\0';
            this.txtyfAmt.PromptColor = System.Drawing.Color.Gray;
            this.txtyfAmt.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtyfAmt.PromptText = "";
            this.txtyfAmt.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtyfAmt.RectWidth = 1;
            this.txtyfAmt.RegexPattern = "^([1-9]\\d{0,9}|0)([.]?|(\\.\\d{1,2})?)$";
            this.txtyfAmt.Size = new System.Drawing.Size(208, 35);
            this.txtyfAmt.TabIndex = 4;
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(398, 15);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(136, 25);
            this.cmbPayType.TabIndex = 66;
            this.cmbPayType.SelectedIndexChanged += new System.EventHandler(this.cmbPayType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(330, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 17);
            this.label7.TabIndex = 67;
            this.label7.Text = "付款方式：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(47, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 17);
            this.label11.TabIndex = 53;
            this.label11.Text = "订金：";
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine9.Controls.Add(this.txtreceiver_no);
            this.panelLine9.Controls.Add(this.label19);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine9.GotColor = System.Drawing.Color.White;
            this.panelLine9.Grp = 1;
            this.panelLine9.Location = new System.Drawing.Point(0, 238);
            this.panelLine9.LostColor = System.Drawing.Color.White;
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(585, 48);
            this.panelLine9.TabIndex = 98;
            // 
            // txtreceiver_no
            // 
            this.txtreceiver_no.BackColor = System.Drawing.Color.Transparent;
            this.txtreceiver_no.ConerRadius = 5;
            this.txtreceiver_no.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtreceiver_no.DecLength = 2;
            this.txtreceiver_no.FillColor = System.Drawing.Color.Transparent;
            this.txtreceiver_no.InputText = "";
            this.txtreceiver_no.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.NotControl;
            this.txtreceiver_no.IsRadius = false;
            this.txtreceiver_no.IsShowRect = false;
            this.txtreceiver_no.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.UCKeyBorderAll_EN;
            this.txtreceiver_no.Location = new System.Drawing.Point(91, 6);
            this.txtreceiver_no.MaxValue = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtreceiver_no.MinValue = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.txtreceiver_no.Multiline = false;
            this.txtreceiver_no.Name = "txtreceiver_no";
            this.txtreceiver_no.Padding = new System.Windows.Forms.Padding(5);
            this.txtreceiver_no.PasswordChar = '\0';
            this.txtreceiver_no.PromptColor = System.Drawing.Color.Gray;
            this.txtreceiver_no.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtreceiver_no.PromptText = "";
            this.txtreceiver_no.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtreceiver_no.RectWidth = 1;
            this.txtreceiver_no.RegexPattern = "";
            this.txtreceiver_no.Size = new System.Drawing.Size(208, 35);
            this.txtreceiver_no.TabIndex = 3;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(35, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 17);
            this.label19.TabIndex = 53;
            this.label19.Text = "收货人：";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.Controls.Add(this.txtCustAddress);
            this.panelLine4.Controls.Add(this.label2);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.GotColor = System.Drawing.Color.White;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 190);
            this.panelLine4.LostColor = System.Drawing.Color.White;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(585, 48);
            this.panelLine4.TabIndex = 89;
            // 
            // txtCustAddress
            // 
            this.txtCustAddress.BackColor = System.Drawing.Color.Transparent;
            this.txtCustAddress.ConerRadius = 5;
            this.txtCustAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCustAddress.DecLength = 2;
            this.txtCustAddress.FillColor = System.Drawing.Color.Transparent;
            this.txtCustAddress.InputText = "";
            this.txtCustAddress.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.NotControl;
            this.txtCustAddress.IsRadius = false;
            this.txtCustAddress.IsShowRect = false;
            this.txtCustAddress.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.UCKeyBorderAll_EN;
            this.txtCustAddress.Location = new System.Drawing.Point(91, 6);
            this.txtCustAddress.MaxValue = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtCustAddress.MinValue = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.txtCustAddress.Multiline = false;
            this.txtCustAddress.Name = "txtCustAddress";
            this.txtCustAddress.Padding = new System.Windows.Forms.Padding(5);
            this.txtCustAddress.PasswordChar = '\0';
            this.txtCustAddress.PromptColor = System.Drawing.Color.Gray;
            this.txtCustAddress.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtCustAddress.PromptText = "";
            this.txtCustAddress.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtCustAddress.RectWidth = 1;
            this.txtCustAddress.RegexPattern = "";
            this.txtCustAddress.Size = new System.Drawing.Size(489, 35);
            this.txtCustAddress.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(23, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 53;
            this.label2.Text = "客户地址：";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.Controls.Add(this.txtCustTel);
            this.panelLine3.Controls.Add(this.txtcustName);
            this.panelLine3.Controls.Add(this.label9);
            this.panelLine3.Controls.Add(this.label8);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.GotColor = System.Drawing.Color.White;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 142);
            this.panelLine3.LostColor = System.Drawing.Color.White;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(585, 48);
            this.panelLine3.TabIndex = 88;
            // 
            // txtCustTel
            // 
            this.txtCustTel.BackColor = System.Drawing.Color.Transparent;
            this.txtCustTel.ConerRadius = 5;
            this.txtCustTel.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCustTel.DecLength = 2;
            this.txtCustTel.FillColor = System.Drawing.Color.Transparent;
            this.txtCustTel.InputText = "";
            this.txtCustTel.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.NotControl;
            this.txtCustTel.IsRadius = false;
            this.txtCustTel.IsShowRect = false;
            this.txtCustTel.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.UCKeyBorderNum;
            this.txtCustTel.Location = new System.Drawing.Point(398, 5);
            this.txtCustTel.MaxValue = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtCustTel.MinValue = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.txtCustTel.Multiline = false;
            this.txtCustTel.Name = "txtCustTel";
            this.txtCustTel.Padding = new System.Windows.Forms.Padding(5);
            this.txtCustTel.PasswordChar = '\0';
            this.txtCustTel.PromptColor = System.Drawing.Color.Gray;
            this.txtCustTel.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtCustTel.PromptText = "";
            this.txtCustTel.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtCustTel.RectWidth = 1;
            this.txtCustTel.RegexPattern = "";
            this.txtCustTel.Size = new System.Drawing.Size(182, 35);
            this.txtCustTel.TabIndex = 1;
            // 
            // txtcustName
            // 
            this.txtcustName.BackColor = System.Drawing.Color.Transparent;
            this.txtcustName.ConerRadius = 5;
            this.txtcustName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtcustName.DecLength = 2;
            this.txtcustName.FillColor = System.Drawing.Color.Transparent;
            this.txtcustName.InputText = "";
            this.txtcustName.InputType = MILELOR.Cloud.POS.ControlEx.TEXT.TextInputType.NotControl;
            this.txtcustName.IsRadius = false;
            this.txtcustName.IsShowRect = false;
            this.txtcustName.KeyBoardType = MILELOR.Cloud.POS.ControlEx.KeyBoard.KeyBoardType.UCKeyBorderAll_EN;
            this.txtcustName.Location = new System.Drawing.Point(91, 9);
            this.txtcustName.MaxValue = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.txtcustName.MinValue = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.txtcustName.Multiline = false;
            this.txtcustName.Name = "txtcustName";
            this.txtcustName.Padding = new System.Windows.Forms.Padding(5);
            this.txtcustName.PasswordChar = '\0';
            this.txtcustName.PromptColor = System.Drawing.Color.Gray;
            this.txtcustName.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtcustName.PromptText = "";
            this.txtcustName.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.txtcustName.RectWidth = 1;
            this.txtcustName.RegexPattern = "";
            this.txtcustName.Size = new System.Drawing.Size(208, 35);
            this.txtcustName.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(23, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 17);
            this.label9.TabIndex = 53;
            this.label9.Text = "客户名称：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(330, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 17);
            this.label8.TabIndex = 51;
            this.label8.Text = "客户电话：";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.dtpysDate);
            this.panelLine2.Controls.Add(this.cmbBranch);
            this.panelLine2.Controls.Add(this.label10);
            this.panelLine2.Controls.Add(this.label12);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.White;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 94);
            this.panelLine2.LostColor = System.Drawing.Color.White;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(585, 48);
            this.panelLine2.TabIndex = 87;
            // 
            // dtpysDate
            // 
            this.dtpysDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpysDate.Location = new System.Drawing.Point(398, 12);
            this.dtpysDate.Name = "dtpysDate";
            this.dtpysDate.Size = new System.Drawing.Size(136, 23);
            this.dtpysDate.TabIndex = 63;
            this.dtpysDate.ValueChanged += new System.EventHandler(this.dtpysDate_ValueChanged);
            // 
            // cmbBranch
            // 
            this.cmbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBranch.FormattingEnabled = true;
            this.cmbBranch.Location = new System.Drawing.Point(91, 10);
            this.cmbBranch.Name = "cmbBranch";
            this.cmbBranch.Size = new System.Drawing.Size(208, 25);
            this.cmbBranch.TabIndex = 53;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(23, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 17);
            this.label10.TabIndex = 51;
            this.label10.Text = "提货仓库：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(318, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 17);
            this.label12.TabIndex = 51;
            this.label12.Text = "预提货日期：";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.lbljh);
            this.panelLine1.Controls.Add(this.label5);
            this.panelLine1.Controls.Add(this.label6);
            this.panelLine1.Controls.Add(this.lblorderjg);
            this.panelLine1.Controls.Add(this.lbloperid);
            this.panelLine1.Controls.Add(this.lblOrderNo);
            this.panelLine1.Controls.Add(this.label4);
            this.panelLine1.Controls.Add(this.label3);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 46);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(585, 48);
            this.panelLine1.TabIndex = 86;
            // 
            // lbljh
            // 
            this.lbljh.AutoSize = true;
            this.lbljh.ForeColor = System.Drawing.Color.Black;
            this.lbljh.Location = new System.Drawing.Point(543, 15);
            this.lbljh.Name = "lbljh";
            this.lbljh.Size = new System.Drawing.Size(32, 17);
            this.lbljh.TabIndex = 54;
            this.lbljh.Text = "lbljh";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(502, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 17);
            this.label5.TabIndex = 53;
            this.label5.Text = "机号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(352, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 17);
            this.label6.TabIndex = 51;
            this.label6.Text = "做单机构：";
            // 
            // lblorderjg
            // 
            this.lblorderjg.AutoSize = true;
            this.lblorderjg.ForeColor = System.Drawing.Color.Black;
            this.lblorderjg.Location = new System.Drawing.Point(417, 15);
            this.lblorderjg.Name = "lblorderjg";
            this.lblorderjg.Size = new System.Drawing.Size(66, 17);
            this.lblorderjg.TabIndex = 52;
            this.lblorderjg.Text = "lblorderjg";
            // 
            // lbloperid
            // 
            this.lbloperid.AutoSize = true;
            this.lbloperid.ForeColor = System.Drawing.Color.Black;
            this.lbloperid.Location = new System.Drawing.Point(268, 15);
            this.lbloperid.Name = "lbloperid";
            this.lbloperid.Size = new System.Drawing.Size(61, 17);
            this.lbloperid.TabIndex = 52;
            this.lbloperid.Text = "lbloperid";
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.ForeColor = System.Drawing.Color.Black;
            this.lblOrderNo.Location = new System.Drawing.Point(88, 15);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(75, 17);
            this.lblOrderNo.TabIndex = 52;
            this.lblOrderNo.Text = "lblOrderNo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(215, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 17);
            this.label4.TabIndex = 51;
            this.label4.Text = "收银员：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(35, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 51;
            this.label3.Text = "订单号：";
            // 
            // FrmOrderGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(585, 514);
            this.Controls.Add(this.panelLine8);
            this.Controls.Add(this.panelLine7);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLine6);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine9);
            this.Controls.Add(this.panelLine4);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.label1);
            this.Name = "FrmOrderGoods";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "A6";
            this.Text = "FrmPickUpGoods";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrderGoods_FormClosing);
            this.Load += new System.EventHandler(this.FrmOrderGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOrderGoods_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.panelLine7.ResumeLayout(false);
            this.panelLine7.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.panelLine9.ResumeLayout(false);
            this.panelLine9.PerformLayout();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
