/*
 * Runs a dialog for one online-shop order, which the constructor receives. ShowFrmMold picks one
 * of three modes: 2 processes a return and its refunds, 3 only shows a finished return, and any
 * other value, including the default 1, ships the order. Load fills labels from the order and
 * reads goods lines into detailLst and payment records into payList. In return modes it also reads
 * refund records stored under the order number plus "_TK". The label texts LPayEx, LReturnGds,
 * LCash, LCard, LWx and LLpk are both display and the amounts later handlers parse back, so every
 * handler that moves money rewrites them. btnSenderOrder_Click turns the order into a POS sale
 * sheet (negated for returns) saved through BizSale, and btnPrint_Click reuses it with firstprint
 * set to print a picking bill only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.WShop;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using MILELOR.Utility;
using System.Drawing;

/// <summary>
/// The POS namespace.
/// </summary>
namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// Class FrmSenderOrder.
    /// </summary>
    /// <seealso cref="MILELOR.Cloud.POS.Pub.FrmBase" />
    public partial class FrmSenderOrder : FrmBase
    {
        #region 构造函数

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmSenderOrder"/> class.
        /// </summary>
        /// <param name="master">The master.</param>
        public FrmSenderOrder(wshop_t_order master)
        {
            // Load reads appMaster.order_no before its try block, so the order passed in must not
            // be null or the form fails while loading.
            InitializeComponent();
            appMaster = master;
        }

        #endregion 构造函数

        /// <summary>
        /// Handles the MouseDown event of the lblTitle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing on the title label lets the user drag the form; the move itself is left to
            // WindowsAPI.MoveForm with this form's window handle.
            WindowsAPI.MoveForm(this.Handle);
        }

        #region 变量定义

        /// <summary>
        /// 页面类别
        /// </summary>
        /// <value>The show frm mold.</value>
        public int ShowFrmMold = 1;

        /// <summary>
        /// The sheet no
        /// </summary>
        private string sheetNo = string.Empty;

        /// <summary>
        /// 是否为退款查询
        /// </summary>
        private bool isRefundQuery = false;

        /// <summary>
        /// 订单状态
        /// </summary>
        public string status = "";

        /// <summary>
        /// 发货状态
        /// </summary>
        public string express = "";

        /// <summary>
        /// 支付状态
        /// </summary>
        public string payment = "";

        /// <summary>
        /// The pay first way
        /// </summary>
        private string payFirstWay = "";

        #endregion 变量定义

        #region 类变量定义

        /// <summary>
        /// 实例化OrderAccountLogic
        /// </summary>
        private BizSale bizSale = new BizSale();

        /// <summary>
        /// 状态显示
        /// </summary>
        private OrderStandard standard = new OrderStandard();

        /// <summary>
        /// 订单主表
        /// </summary>
        private wshop_t_order appMaster = null;

        /// <summary>
        /// 会员操作类
        /// </summary>
        private BizVipInfo bizVipinfo = null;

        /// <summary>
        /// The biz order
        /// </summary>
        private BizShopOrder bizOrder = new BizShopOrder();

        /// <summary>
        /// The detail LST
        /// </summary>
        private List<wshop_t_order_goods> detailLst = new List<wshop_t_order_goods>();

        /// <summary>
        /// The pay LST
        /// </summary>
        private List<wshop_t_payment> payList = new List<wshop_t_payment>();

        /// <summary>
        /// The refun pay LST
        /// </summary>
        private List<wshop_t_payment> refunPayList = new List<wshop_t_payment>();

        /// <summary>
        /// 是否第一次打印
        /// </summary>
        /// <value><c>true</c> if [firstprint]; otherwise, <c>false</c>.</value>
        private bool firstprint = false;

        #endregion 类变量定义

        #region 页面加载事件

        /// <summary>
        /// Handles the Load event of the FrmSenderOrder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void FrmSenderOrder_Load(object sender, EventArgs e)
        {
            // The member helper is created here rather than at declaration, so GetVipInfo, and
            // with it btnSenderOrder_Click, works only after Load has run.
            this.bizVipinfo = new BizVipInfo();
            // sheetNo holds the shop order number for every later query and status update; the
            // matching refund order number is derived from it through GetRefundOrderNo.
            this.sheetNo = this.appMaster.order_no;
            try
            {
                // The designer hides the colour and size columns; they are shown only in ToC trade
                // mode, although LoadDetails fills those cells in every mode.
                if (SysPara.Trade == PosTrade.ToC)
                {
                    this.dgvGoodsList.Columns["cm_name"].Visible = true;
                    this.dgvGoodsList.Columns["color_name"].Visible = true;
                }

                this.lblOrder.Text = this.sheetNo;
                // add_time is nullable; a missing time shows as empty text instead of throwing.
                this.lblOrderDate.Text = this.appMaster.add_time == null ? "" : this.appMaster.add_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                this.lblName.Text = this.appMaster.receive_man;
                this.lblTel.Text = this.appMaster.receive_mobile;
                this.lblAddr.Text = this.appMaster.receive_addr;
                this.lblRemark.Text = this.appMaster.message;
                // The amount fields are read with .Value, so a null amount throws, jumps to the
                // catch below and leaves the remaining labels with their designer text.
                this.LRealAmt.Text = this.appMaster.real_amount.Value.ToString("0.00");
                this.LPayAmt.Text = this.appMaster.payable_amount.Value.ToString("0.00");
                this.LOrderAmt.Text = this.appMaster.order_amount.Value.ToString("0.00");
                this.LExpFee.Text = this.appMaster.express_fee.Value.ToString("0.00");
                // Amount still due is payable plus express fee minus what was already paid, e.g.
                // 100.00 + 8.00 - 90.00 = 18.00. Assigning LPayEx.Text fires LPayEx_TextChanged,
                // which hides btnPay when the result is zero.
                this.LPayEx.Text = (this.appMaster.payable_amount.Value + this.appMaster.express_fee.Value - this.appMaster.real_amount.Value).ToString("0.00");
                // The goods grid and the refund-payment grid share pnlShow; only one is visible
                // and docked to fill at a time, and btnRefundQuery_Click swaps them.
                this.dgvGoodsList.Visible = true;
                this.dgvGoodsList.Dock = DockStyle.Fill;
                this.dgvPay.Visible = false;
                this.dgvPay.Dock = DockStyle.None;
                
                // Both the remark caption and its text are hidden when the order carries no
                // message.
                if (String.IsNullOrWhiteSpace(appMaster.message))
                {
                    this.lblRemark.Visible = this.lblMessage.Visible = false;
                }
                // LoadDetails replaces detailLst, which btnSenderOrder_Click later turns into POS
                // sale lines, so it must run before any action button is used.
                this.LoadDetails();

                // payList holds the order's original payment records; it feeds the per-way totals,
                // the pay-way caption, both refund handlers, the offline payment and the sale's
                // pay lines.
                payList = bizOrder.GetOrderPay(sheetNo);
                // Mode 2 handles a pending return, mode 3 only shows a finished one, and every
                // other value falls to default, the normal shipping view.
                switch (ShowFrmMold)
                {
                    case 2://退货
                        //退货界面
                        this.txtExpress.Enabled = false;
                        // Return mode shows the refund panel and keeps the express number
                        // read-only, filled from the order.
                        this.pnlRefund.Visible = true;

                        this.lblTitle.Text = "正在申请退货中••••••";
                        this.txtExpress.Text = appMaster.express_no;
                        //快递单打印锁定
                        this.lblPrint.Visible = this.chkPrint.Visible = this.chkPrint.Checked = false;
                        lblPayEx.Text = "待退款金额：";
                        // The amount left to refund starts as the whole paid amount; refunds
                        // already recorded are subtracted further down.
                        LPayEx.Text = LRealAmt.Text;
                        //隐藏支付功能
                        this.btnPay.Visible = false;

                        LReturnGds.Text = "0.00";

                        
                        // Queries the server for a refund order under the "_TK" number, using the
                        // first four characters of SysPara.BranchNo as btnUpRefund_Click does. If
                        // one exists, the pay group is enabled and btnUpRefund shows "退款中", which
                        // blocks a second refund request.
                        WshopPosMasterParam wshopPosParam = new WshopPosMasterParam();
                        wshopPosParam.indexPage = 1;
                        wshopPosParam.pageSize = 8;
                        wshopPosParam.softid = SysPara.softid;
                        wshopPosParam.branchNo = SysPara.BranchNo.Substring(0, 4);
                        wshopPosParam.orderNo = GetRefundOrderNo(sheetNo);
                        wshopPosParam.isRefund = true;
                        WshopMasterResult wshopResult = bizOrder.GetOrder(wshopPosParam);

                        if (wshopResult.appMasterLst != null && wshopResult.appMasterLst.Count > 0)
                        {
                            gpbPay.Enabled = true;
                            btnUpRefund.ButtonText = "退款中";
                        }

                        // Per-way totals of the original payments: A and B count as cash, C as
                        // stored-value card, D as WeChat, E as gift voucher; F is not shown. Each
                        // payment_amount must be non-null or .Value throws.
                        LCash.Text = payList.Where(t => t.payment_way == "A" || t.payment_way == "B").Sum(t => t.payment_amount.Value).ToString("0.00");
                        LCard.Text = payList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount.Value).ToString("0.00");
                        LWx.Text = payList.Where(t => t.payment_way == "D").Sum(t => t.payment_amount.Value).ToString("0.00");
                        LLpk.Text = payList.Where(t => t.payment_way == "E").Sum(t => t.payment_amount.Value).ToString("0.00");

                        // Refund records live under the refund order number, so these sums show
                        // what has already been given back for each way.
                        refunPayList = bizOrder.GetOrderPay(GetRefundOrderNo(sheetNo));
                        if (refunPayList != null && refunPayList.Any())
                        {
                            // A way whose refunded total equals its paid total, compared as
                            // two-decimal text, is shown in red as fully refunded; e.g. paid
                            // "30.00" and refunded "30.00" match, but a zero total never turns
                            // red. For WeChat the refund button is hidden as well.
                            if (LCash.Text == refunPayList.Where(t => t.payment_way == "A" || t.payment_way == "B").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (LCash.Text != "0.00")
                                {
                                    LCash.ForeColor = Color.Red;
                                }
                            }
                            if (LCard.Text == refunPayList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (LCard.Text != "0.00")
                                {
                                    LCard.ForeColor = Color.Red;
                                }
                            }
                            if (LWx.Text == refunPayList.Where(t => t.payment_way == "D").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (LWx.Text != "0.00")
                                {
                                    LWx.ForeColor = Color.Red;
                                    btnWxRefund.Visible = false;
                                }
                            }
                            if (LLpk.Text == refunPayList.Where(t => t.payment_way == "E").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (LLpk.Text != "0.00")
                                {
                                    LLpk.ForeColor = Color.Red;
                                }
                            }
                        }
                        // With no WeChat money on the order there is nothing for btnWxRefund_Click
                        // to do, so its button is hidden whatever the refund records say.
                        if (LWx.Text == "0.00")
                        {
                            btnWxRefund.Visible = false;
                        }
                        // Total already refunded is subtracted from the paid amount, e.g. 120.00
                        // paid with 30.00 refunded leaves 90.00; in mode 2, btnSenderOrder_Click
                        // refuses the return until this reaches "0.00".
                        LReturnGds.Text = refunPayList.Sum(t => t.payment_amount.Value).ToString("0.00");
                        LPayEx.Text = (Convert.ToDecimal(LPayEx.Text) - Convert.ToDecimal(LReturnGds.Text)).ToString("0.00");
                        // In return mode the main button completes the return instead of shipping.
                        btnSenderOrder.ButtonText = "退货";
                        break;
                    // Mode 3 is read-only: refund actions, payment, printing and the main button
                    // are hidden or disabled, leaving the refund query as the only working action.
                    case 3:
                        this.txtExpress.Enabled = false;
                        this.pnlRefund.Visible = this.gpbPay.Enabled = true;
                        this.lblTitle.Text = "退货单查询";
                        this.btnSenderOrder.Visible = false;
                        this.btnUpRefund.ButtonText = "退货查询";
                        this.btnUpRefund.Enabled = false;


                        btnWxRefund.Visible = btnCash.Visible = this.btnPay.Visible = false;
                        this.chkPrint.Visible = this.chkPrint.Checked = lblPrint.Visible = false;

                        // In this mode the per-way labels show refunded amounts rather than paid
                        // ones.
                        refunPayList = bizOrder.GetOrderPay(GetRefundOrderNo(sheetNo));
                        Log.WriteDebug("已退款支付表：" + JsonHelp.ToString(refunPayList));
                        if (refunPayList != null && refunPayList.Any())
                        {
                            LCash.Text = refunPayList.Where(t => t.payment_way == "A" || t.payment_way == "B").Sum(t => t.payment_amount.Value).ToString("0.00");
                            LCard.Text = refunPayList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount.Value).ToString("0.00");
                            LWx.Text = refunPayList.Where(t => t.payment_way == "D").Sum(t => t.payment_amount.Value).ToString("0.00");
                            LLpk.Text = refunPayList.Where(t => t.payment_way == "E").Sum(t => t.payment_amount.Value).ToString("0.00");

                            LReturnGds.Text = refunPayList.Sum(t => t.payment_amount.Value).ToString("0.00");

                            lblPayEx.Text = "待退款金额：";
                            LPayEx.Text = "0.00";
                        }
                        else
                        {
                            // Without refund records every total shows zero and the due amount
                            // keeps the value computed above.
                            LCash.Text = LCard.Text = LWx.Text = LLpk.Text = LReturnGds.Text = "0.00";
                        }
                        break;

                    default:
                        // Normal mode has no refund panel, so the form shrinks by 150 pixels, the
                        // panel's designed height.
                        this.Height -= 150;
                        // When express equals "ET" the button caption becomes 完成; when status
                        // equals "C" the button is hidden and the order cannot be processed from
                        // here.
                        if (express == "ET")
                        {
                            this.btnSenderOrder.ButtonText = "完成";
                        }
                        if (status == "C")
                        {
                            this.btnSenderOrder.Visible = false;
                        }
                        break;
                }
                
                // Only the first payment record decides the pay-way caption, and an unknown code
                // leaves it empty. btnSenderOrder_Click later compares this caption to allow
                // shipping unpaid pay-at-store or cash-on-delivery orders.
                if (payList.Any())
                {
                    switch (payList[0].payment_way)
                    {
                        case "A":
                            payFirstWay = "到店付款";
                            break;
                        case "B":
                            payFirstWay = "货到付款";
                            break;
                        case "C":
                            payFirstWay = "会员余额付款";
                            break;
                        case "D":
                            payFirstWay = "微信支付";
                            break;
                        case "E":
                            payFirstWay = "礼券付款";
                            break;
                        case "F":
                            payFirstWay = "积分抵消";
                            break;
                    }
                }

                // Captions are appended to the designer prefixes. StateDic is indexed directly, so
                // a code missing from it throws KeyNotFoundException, which the catch below logs,
                // leaving the later captions unfilled.
                this.lblPayway.Text += payFirstWay;                                     //付款方式
                this.lblPaystate.Text += standard.StateDic[payment];                    //支付状态
                this.lblOrderstate.Text += standard.StateDic[status];                   //订单状态
                this.lblExpreesstate.Text += standard.StateDic[express];                //发货状态
            }
            catch (Exception ex)
            {
                // Load errors are only logged; the form still opens with whatever was filled
                // before the failure.
                Log.WriteLog(typeof(FrmSenderOrder), ex.Message);
            }

            // Runs outside the try, so the form stops staying above other windows even when
            // loading failed.
            TopMost = false;
        }

        #endregion 页面加载事件

        #region 发货

        /// <summary>
        /// Handles the Click event of the btnSenderOrder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnSenderOrder_Click(object sender, EventArgs e)
        {

            // sso is the pack size written for lines in unit type A.
            int sso=1;
            // An order with no goods lines can be neither shipped nor returned.
            Log.WriteDebug("获取商品明细：" + JsonHelp.ToString(this.detailLst));
            if (this.detailLst != null && !this.detailLst.Any())
            {
                MessageBoxEx.Show(this, "当前订单未能查找到商品明细，不能进行发货处理！", "", false);
                return;
            }

            // Only return mode has extra checks before the shared path that builds the sale sheet.
            switch (ShowFrmMold)
            {
                case 1:
                    break;

                case 2:
                    // Compared as text: anything other than exactly "0.00" still to refund blocks
                    // the return.
                    if (LPayEx.Text != "0.00")
                    {
                        MessageBoxEx.Show("退货失败！\r\n\n支付未完成，还有待退款金额", "", false);
                        return;
                    }

                    // The code treats "EF" as not yet shipped, as its own messages show. For such
                    // a return, both the order and its refund order get status "6" and no sale
                    // sheet is written; Yes closes with OK, No keeps the form open with the button
                    // hidden and disabled.
                    if (express == "EF")
                    {
                        bool up1 = bizOrder.SetOrderStatus(sheetNo, "6", StatusMold.appMaster, "");
                        bool up2 = bizOrder.SetOrderStatus(GetRefundOrderNo(sheetNo), "6", StatusMold.appMaster, "");
                        if (up1 && up2)
                        {
                            if (MessageBoxEx.Show(this, "退货成功\r\n\n当前未发货订单已成功退款。", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                this.DialogResult = DialogResult.OK;
                                this.Close();
                            }
                            else
                            {
                                btnSenderOrder.Visible = btnSenderOrder.Enabled = false;
                                return;
                            }
                        }
                        else
                        {
                            // Either status update failing stops the return with an error message.
                            MessageBoxEx.Show(this, "退货异常！", "", false);
                            return;
                        }
                    }
                    break;

                case 3:
                    break;

                default:
                    break;
            }

            //需要发货
            string _print = "当前订单发货成功！";
            // Messages start with shipping wording and are switched to return wording in mode 2
            // below.
            string _noPrint = "当前订单发货失败！";
            string _Error = "发货失败，请重试！";

            string printInfo = string.Empty;
            // A fresh POS sheet number identifies the sale built from this order; every detail and
            // pay line below is keyed to it.
            string saleSheetNo = BizCommon.GetSheetNo(out printInfo);
            var itemInfoBll = new BizItemInfo();
            pos_master masterModel = new pos_master();
            // Member data is looked up by the order's WeChat openid; when none is found,
            // GetVipInfo returns an object whose vip_no is empty.
            var vipInfoResult = GetVipInfo();
            var payModelLst = new List<pos_pay>();
            // This local list shadows the field of the same name: the field holds the shop order
            // lines, this one the POS sale lines built from them.
            var detailLst = new List<pos_detail>();

            decimal orgAmt = 0;     //原金额
            decimal realAmt = 0;    //实付金额
            string errMsg = string.Empty;
            try
            {
                // Stored-value card payments (way C) are summed, and the operation is refused if
                // the member's spare balance is smaller, e.g. 50.00 paid by card against a 40.00
                // balance. The check runs in every mode, printing included.
                decimal spareNum = Utils.ToDecimal(payList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount));

                if (vipInfoResult.spare_amt < spareNum)
                {
                    MessageBoxEx.Show(this, "会员可用余额不足本次付款,请确认！", "", false);
                    return;
                }
                int i = 1;

                // Each shop line becomes one POS line; a line whose item cannot be found locally
                // is skipped and adds nothing to the totals.
                foreach (var detailModel in this.detailLst)
                {
                    bi_item itemModel = itemInfoBll.GetItemInfo(Utils.ToStringEx(detailModel.item_id));
                    if (itemModel == null)
                    {
                        continue;
                    }

                    // Cost price and cost amount are written as zero.
                    decimal pos = 0;
                    // realAmt and orgAmt accumulate price times quantity unsigned, and GetRealData
                    // negates them when stored in return mode. E.g. 2 × 15.00 adds 30.00, stored
                    // as -30.00 for a return.
                    realAmt += Utils.ToDecimal(detailModel.sale_price.Value) * detailModel.sale_qnty.Value;

                    orgAmt += Utils.ToDecimal(detailModel.source_price) * detailModel.sale_qnty.Value;
                    var detailModelItem = new pos_detail()
                    {
                        softid = Utils.ToStringEx(SysPara.softid),
                        sheet_no = saleSheetNo,
                        sheet_sort = detailModel.sheet_sort,
                        oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        item_id = detailModel.item_id,
                        input_bar = itemModel.item_barcode,
                        sell_way = "A",
                        unit_type = detailModel.unit_type,
                        unit_no = itemModel.unit_no,
                        unit_pack = itemModel.unit_factor,
                        sub_qty = GetRealData(detailModel.sale_qnty),
                        org_prc = detailModel.source_price,
                        org_amt = GetRealData(detailModel.source_price * detailModel.sale_qnty),
                        real_prc = detailModel.sale_price,
                        real_amt = GetRealData(detailModel.sale_price * detailModel.sale_qnty),
                        spec_type = detailModel.special_type,
                        spec_sheet = string.Empty,
                        vip_integral = detailModel.point,
                        sale_man = string.Empty,
                        ml_amt = decimal.Zero,
                        power_id = "",
                        cost_prc = pos,
                        cost_amt = pos,
                        sale_memo = "微信订单处理",
                        item_subno = itemModel.item_subno,
                        item_name = itemModel.item_name,
                        is_itemcs = null,
                        is_print = "0",
                        item_size = itemModel.item_size,
                        cls_no = itemModel.cls_no,
                    };

                    // Shop unit type "1" maps to POS type A with pack 1. Type "2" maps to type B
                    // with the order's pack factor and the item's larger unit. Anything else falls
                    // back to type A.
                    switch (detailModel.unit_type.ToLower())
                    {
                        case "1":
                            detailModelItem.unit_type = "A";
                            detailModelItem.unit_pack = sso;
                            break;

                        case "2":
                            detailModelItem.unit_type = "B";
                            detailModelItem.unit_pack = detailModel.unit_factor;
                            detailModelItem.unit_no = itemModel.maxunit_no;
                            break;

                        default:
                            detailModelItem.unit_type = "A";
                            detailModelItem.unit_pack = sso;
                            break;
                    }
                    //判断是否计算积分
                    if (vipInfoResult.is_integral == "1")
                    {
                        //计算积分
                        decimal integral = 0;
                        // With integral_rate -1 the points come from BizVipInfo.GetVipIntegral; a
                        // positive rate divides the line amount by it, e.g. 100.00 / 10 = 10.00
                        // points. Any other rate gives 0, and negative results clamp to 0, so
                        // returns, whose line amounts are negative, earn none.
                        if (itemModel.integral_rate == -1)
                        {
                            integral = BizVipInfo.GetVipIntegral(itemModel, vipInfoResult, detailModelItem.real_amt.Value);
                            integral = Math.Abs(integral <= 0 ? 0 : integral); //取正数;
                        }
                        else if (itemModel.integral_rate > 0)
                        {
                            decimal Integ = detailModelItem.real_amt.Value; //销售金额;
                            integral = ((decimal?)(Integ / itemModel.integral_rate)).ToDecimalRound(2).Value;
                            integral = Math.Abs(integral <= 0 ? 0 : integral); //取正数;
                        }
                        detailModelItem.vip_integral = integral;
                    }

                    // ToC mode also carries colour and size ids converted to int; a non-numeric id
                    // throws, and the catch at the end aborts the whole operation.
                    if (SysPara.Trade == PosTrade.ToC)
                    {
                        detailModelItem.color_id = Convert.ToInt32(detailModel.color_id);   //int
                        detailModelItem.color_name = detailModel.color_name;
                        detailModelItem.cm_id = Convert.ToInt32(detailModel.cm_id);     //int
                        detailModelItem.cm_name = detailModel.cm_name;
                    }

                    detailLst.Add(detailModelItem);
                    i++;
                }

                // Every line was skipped because no item was found locally, so nothing can be
                // posted.
                if (detailLst != null && !detailLst.Any())
                {
                    MessageBoxEx.Show(this, "当前订单未能查找到商品明细，不能进行发货处理！", "", false);
                    return;
                }

                // Sheet type "11" becomes "31" in return mode below, and org_sheet ties the POS
                // sheet back to the shop order. pay_amt is payable plus express fee, negated for
                // returns.
                masterModel = new pos_master()
                {
                    jh_no = SysPara.Jh,
                    oper_date = DateTimeEx.GetNowLongDate,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    org_amt = GetRealData(orgAmt),
                    real_amt = GetRealData(realAmt),
                    org_sheet = sheetNo,
                    pos_frm = "WxShop",
                    branch_no = SysPara.StockNo,
                    softid = Utils.ToStringEx(SysPara.softid),
                    vip_no = vipInfoResult.vip_no,
                    pos_memo = "微信订单处理",
                    sheet_no = saleSheetNo,
                    deal_no = SysPara.DealNo,
                    sheet_type = "11",
                    pay_amt = GetRealData(appMaster.payable_amount + appMaster.express_fee.Value),
                };

                // Payment records become POS pay lines numbered from 1 in payList order.
                int j = 1;
                foreach (var payItem in payList)
                {
                    //判断若是支付费用是0，就不添加支付记录了
                    if (payItem.payment_amount == 0 && payItem.payment_way == "D")
                    {
                        // Only zero-amount WeChat records are dropped; a zero cash placeholder
                        // such as btnPay_Click looks for is still posted.
                        continue;
                    }
                    var modelPay = new pos_pay()
                    {
                        card_no = "",
                        pay_amt = GetRealData(payItem.payment_amount),
                        pay_memo = "微信订单处理",
                        pay_type = "01",
                        pay_way = "100",
                        sheet_no = saleSheetNo,
                        sheet_sort = j,
                        softid = Utils.ToStringEx(SysPara.softid),
                        trade_no = "",
                        oper_date = DateTimeEx.GetNowLongDate,
                    };
                    // Shop pay ways map to POS pay_way codes: A and B to 100; C to 200, with the
                    // member number as card and trade number; D to 500, with the shop payment
                    // number as trade number; E to 101, with the gift number. F keeps the initial
                    // 100.
                    switch (payItem.payment_way)
                    {
                        //现金支付
                        case "A":
                        case "B":
                            modelPay.pay_way = "100";
                            break;

                        //储值卡支付
                        case "C":
                            modelPay.pay_way = "200";
                            modelPay.card_no = modelPay.trade_no = vipInfoResult.vip_no;
                            modelPay.pay_memo += "会员号：" + vipInfoResult.vip_no;
                            break;

                        //微信支付
                        case "D":
                            modelPay.pay_way = "500";
                            modelPay.trade_no = payItem.payment_no;
                            break;

                        //礼品卡消费
                        case "E":
                            modelPay.pay_way = "101";
                            modelPay.card_no = modelPay.trade_no = string.IsNullOrWhiteSpace(payItem.gift_no) ? "" : payItem.gift_no;
                            modelPay.pay_memo += "礼券面值：" + modelPay.pay_amt;
                            break;
                        case "F":
                            break;

                        default:
                            modelPay.pay_way = "100";
                            break;
                    }

                    payModelLst.Add(modelPay);
                    j++;
                }

                // Picking-print path from btnPrint_Click: it prints under the shop order number
                // and returns without changing any status or saving a sale.
                if (firstprint)
                {
                    masterModel.sheet_no = sheetNo;
                    ExpressBill(masterModel, detailLst, payModelLst, errMsg);
                    return;
                }

                // For an unshipped order not marked "PY" whose first payment is pay-at-store or
                // cash-on-delivery, the user may ship anyway. Yes prints, stores the express
                // number with sub-status "1" and reports success; either answer then closes with
                // OK, and no POS sale is saved on this path.
                if (express == "EF" && payment != "PY" && !String.IsNullOrWhiteSpace(payFirstWay) && (payFirstWay == "到店付款" || payFirstWay == "货到付款"))
                {
                    if (MessageBoxEx.Show(this, "当前订单未能完全支付，是否进行发货操作?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        masterModel.sheet_no = sheetNo;
                        ExpressBill(masterModel, detailLst, payModelLst, errMsg);
                        bizOrder.SetOrderStatus(sheetNo, "1", StatusMold.appSubMaster, txtExpress.Text);
                        MessageBoxEx.Show(this, "发货成功。", "", false);
                        this.btnSenderOrder.ButtonText = "完成";
                        this.lblExpreesstate.Text = "发货状态 : 已发货";
                        lblExpreesstate.Update();
                    }

                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // Any other order not marked "PY" cannot be completed; btnPay_Click sets payment
                // to "PY" after an offline payment succeeds.
                if (payment != "PY")
                {
                    MessageBoxEx.Show(this, "订单未支付，不允许完成订单！请支付订单！", "", false);
                    return;
                }

                bool flag = false;

                // A return saves sheet type 31 with the refunded total, negated by GetRealData, as
                // its pay amount.
                if (ShowFrmMold == 2)
                {
                    masterModel.sheet_type = "31";
                    masterModel.pay_amt = GetRealData(LReturnGds.Text);
                    //如果订单未发货，减免储值卡金额
                    if (express == "EF")
                    {
                        // For an unshipped return, stored-value lines (pay way 200) are zeroed,
                        // matching lblWarning's note that card money is not counted before
                        // shipping.
                        var listCash = payModelLst.Where(t => t.pay_way == "200").ToList();
                        foreach (var itemCash in listCash)
                        {
                            itemCash.pay_amt = 0;
                            itemCash.pay_memo = "微信商城退款：订单未发货，减免储值卡金额为0.";
                        }

                    }

                    // Success here depends on the original order's status update alone; the refund
                    // order is set to "6" as well.
                    flag = bizOrder.SetOrderStatus(sheetNo, "6", StatusMold.appMaster, "");
                    bizOrder.SetOrderStatus(GetRefundOrderNo(sheetNo), "6", StatusMold.appMaster, "");
                    _print = "当前订单退货成功！";
                    _noPrint = "当前订单退货失败！";
                    _Error = "退货失败，请重试！";
                }
                else
                {
                    // Shipping sets master status "2", then sub-status "1" with the typed express
                    // number; && skips the second update if the first fails.
                    flag = bizOrder.SetOrderStatus(sheetNo, "2", StatusMold.appMaster, "") && bizOrder.SetOrderStatus(sheetNo, "1", StatusMold.appSubMaster, txtExpress.Text);
                }

                if (flag)
                {
                    // The sale is saved only after the shop status update succeeded, and the lists
                    // are logged after the save attempt.
                    var result = bizSale.Add(masterModel, detailLst, payModelLst, null, true);
                    Log.WriteDebug("支付列表：" + JsonHelp.ToString(payModelLst));
                    Log.WriteDebug("订单主表：" + JsonHelp.ToString(masterModel));
                    Log.WriteDebug("订单详情表：" + JsonHelp.ToString(detailLst));
                    if (result.bResult)
                    {
                        MessageBoxEx.Show(_print, "", false);
                        // The delivery bill prints only for orders that were unshipped, and only
                        // while chkPrint is checked.
                        if (express == "EF") ExpressBill(masterModel, detailLst, payModelLst, errMsg);
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        MessageBoxEx.Show(_noPrint, "", false);
                        this.DialogResult = DialogResult.Cancel;
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, _Error, "", false);
                }
            }
            catch (Exception ex)
            {
                // Any exception above, from parsing, lookups or saving, is logged and its message
                // shown.
                Log.WriteLog(typeof(FrmSenderOrder), ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 组织会员信息
        /// </summary>
        /// <returns>vip_infoResult.</returns>
        public vip_infoResult GetVipInfo()
        {
            // Starts with an empty vip_no, so callers get a usable object even when the lookup
            // fails or finds nobody.
            vip_infoResult vipInfoLst = new vip_infoResult() { vip_no = "" };
            // Queries members by wx_openid with the order's openid; when several match, the first
            // one is used.
            SechParam param = new SechParam() { querType = "wx_openid", querValue = appMaster.openid };
            try
            {
                Result result = bizVipinfo.Select(param);
                if (result.bResult && result.oResult != null)
                {
                    // oResult is turned into a string and parsed as a JSON list of members.
                    var data = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(result.oResult));
                    if (data != null && data.Any())
                    {
                        vipInfoLst = data[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the empty default is returned.
                Log.WriteDebug("获取会员信息失败：" + ex.Message);
            }

            return vipInfoLst;
        }
        #endregion
        #region 快递单打印
        /// <summary>
        /// 快递单打印
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <param name="errMsg"></param>
        public void ExpressBill(pos_master master, List<pos_detail> details, List<pos_pay> pays, string errMsg)
        {
            try
            {
                // Nothing prints while chkPrint is unchecked, which Load forces in modes 2 and 3.
                if (this.chkPrint.Checked)
                {
                    // Receiver name, phone, address, first pay way and the order message go onto
                    // the printout.
                    app_vipaddr addr = new app_vipaddr();
                    addr.real_name = this.appMaster.receive_man;
                    addr.mobile = this.appMaster.receive_mobile;
                    addr.vip_addr = this.appMaster.receive_addr;
                    addr.pay_way = payFirstWay;
                    addr.posMemo = appMaster.message;
                    PrintType print = PrintType.Delivery;
                    // firstprint, set only during btnPrint_Click, selects the dispatch bill
                    // instead of the delivery bill.
                    if (firstprint) print = PrintType.DispatchBill;
                    // General trade with the name-only-row page setting prints through PrintData;
                    // every other setup uses PrintDataBak.
                    if (SysPara.Trade == PosTrade.General && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                    {
                        bizSale.PrintData(master, details, pays, null, null, null, ref errMsg, print, addr);
                    }
                    else
                    {
                        bizSale.PrintDataBak(master, details, pays, null, null, null, ref errMsg, print, null, addr);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSenderOrder), ex.Message);
            }
        }
        #endregion
        #region 关闭
        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing through this button also reports OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region 手动发起支付

        /// <summary>
        /// Handles the Click event of the btnPay control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnPay_Click(object sender, EventArgs e)
        {
            // Nothing is due, so nothing is paid; the amount is parsed from the label's current
            // text.
            if (Convert.ToDecimal(LPayEx.Text) == 0) return;
            if (MessageBoxEx.Show(this, "线下发起支付\r\n\n当前支付总金额为：" + LPayEx.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                decimal amt = Convert.ToDecimal(LPayEx.Text);
                bool flag = false;
                // Builds a new cash payment (way A) for the due amount under the shop order.
                wshop_t_payment paymentAdd = GetPaymentData(null, amt);

                //未发起支付之前 payment_way = "A" || B 的payment_amount = 0.00
                var pay = payList.FirstOrDefault(t => t.payment_amount == 0 && (t.payment_way == "A" || t.payment_way == "B"));

                // If a zero-amount A or B placeholder exists, the new record reuses its payment
                // number, payer and currency for UpdataOrderPay, and the in-memory placeholder
                // takes the amount. Otherwise the new record is appended to payList after success.
                if (pay != null && (pay.payment_way == "A" || pay.payment_way == "B"))
                {
                    pay.trade_type = "JSAPI";
                    pay.payment_amount = amt;
                    paymentAdd.payment_no = pay.payment_no;
                    paymentAdd.payment_man = pay.payment_man;
                    paymentAdd.coin_no = pay.coin_no;
                }
                else
                {
                    flag = true;
                }

                Log.WriteDebug("手动发起支付的信息：" + JsonHelp.ToString(paymentAdd));
                // The payment status update runs only if the payment update succeeded.
                bool up = bizOrder.UpdataOrderPay(paymentAdd);
                bool pd = up && bizOrder.SetOrderStatus(sheetNo, "1", StatusMold.paymentMold, "");

                if (up && pd)
                {
                    LRealAmt.Text = LPayEx.Text;
                    LRealAmt.Update();
                    // Setting the due amount to "0.00" fires LPayEx_TextChanged, which hides
                    // btnPay.
                    LPayEx.Text = "0.00";
                    LPayEx.Update();

                    this.lblPaystate.Text = "支付状态 : 已支付";
                    this.lblPaystate.Update();
                    // Marks the order paid in memory, so btnSenderOrder_Click now allows
                    // completion.
                    payment = "PY";

                    if (flag)
                    {
                        payList.Add(paymentAdd);
                    }

                    MessageBoxEx.Show(this, "支付成功", "", false);
                }
                else
                {
                    MessageBoxEx.Show(this, "支付异常", "", false);
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the LPayEx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void LPayEx_TextChanged(object sender, EventArgs e)
        {
            // Hides the pay button once nothing is due; this handler never shows it again, and
            // text that is not a number throws.
            if (Convert.ToDecimal(LPayEx.Text) == 0)
            {
                btnPay.Visible = false;
            }
        }

        #endregion 手动发起支付

        #region 退款

        /// <summary>
        /// Handles the Click event of the btnCash control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnCash_Click(object sender, EventArgs e)
        {
            // Compared as text: "0.00" means nothing is left to refund.
            if (LPayEx.Text == "0.00")
            {
                MessageBoxEx.Show(this, "没有待退款的金额", "", false);
                return;
            }

            // WeChat must be refunded first; its button stays visible until btnWxRefund_Click
            // succeeds, unless Load already hid it.
            if (btnWxRefund.Visible)
            {
                MessageBoxEx.Show(this, "请先执行微信退款的操作", "", false);
                return;
            }

            // Unshipped orders show the note that stored-value money is not counted.
            if (express == "EF")
            {
                this.lblWarning.Visible = true;
            }

            if (MessageBoxEx.Show(this, "退款提示\r\n\n当前退款总金额为：" + LPayEx.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                List<wshop_t_payment> payList1 = new List<wshop_t_payment>();

                // Original payments are collected for each way whose label total is non-zero: cash
                // A and B, card C, voucher E. WeChat is handled by btnWxRefund_Click.
                if (LCash.Text != "0.00")
                {
                    var cashList = this.payList.Where(t => t.payment_way == "A" || t.payment_way == "B").ToList();
                    payList1.AddRange(cashList);
                }
                if (LCard.Text != "0.00")
                {
                    var cardImes = this.payList.Where(t => t.payment_way == "C").ToList();
                    payList1.AddRange(cardImes);
                }
                if (LLpk.Text != "0.00")
                {
                    var lpk = this.payList.Where(t => t.payment_way == "E").ToList();
                    payList1.AddRange(lpk);
                }

                bool flag = false;
                // Each collected payment gets a refund record through GetPaymentData (type "2",
                // under the "_TK" order, pointing at the original payment) sent to WshopRefundPay.
                // The loop stops at the first failure; an empty collection leaves flag false and
                // reports an error.
                foreach (var item in payList1)
                {
                    flag = bizOrder.WshopRefundPay(GetPaymentData(item, 0));
                    if (!flag)
                    {
                        break;
                    }
                }

                if (flag)
                {
                    MessageBoxEx.Show(this, "整单退款成功。", "", false);

                    // The whole remaining amount counts as refunded, e.g. 30.00 already refunded
                    // plus 60.00 due gives 90.00, and the due amount becomes 0.00.
                    LReturnGds.Text = (Convert.ToDecimal(LReturnGds.Text) + Convert.ToDecimal(LPayEx.Text)).ToString("0.00");
                    LPayEx.Text = "0.00";

                    foreach (var item in payList1)
                    {
                        if (item.payment_way == "A" || item.payment_way == "B")
                        {
                            LCash.ForeColor = Color.Red;
                        }
                        if (item.payment_way == "C")
                        {
                            LCard.ForeColor = Color.Red;
                        }
                        if (item.payment_way == "E")
                        {
                            LLpk.ForeColor = Color.Red;
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "整单退款操作异常。", "", false);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnWxRefund control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnWxRefund_Click(object sender, EventArgs e)
        {
            // Exactly one WeChat payment must exist; none or several stop with a message.
            List<wshop_t_payment> payWx = payList.Where(t => t.payment_way == "D").ToList();
            if (!payWx.Any())
            {
                MessageBoxEx.Show(this, "微信退款异常\r\n\n当前订单未能找到微信支付记录。", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return;
            }
            if (payWx.Count > 1)
            {
                MessageBoxEx.Show(this, "微信退款异常\r\n\n当前订单存在多条微信支付记录。", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return;
            }

            // The refund record's org_payment_no is the original payment number, which the API
            // receives as out_trade_no.
            wshop_t_payment paymentAdd = GetPaymentData(payWx[0], 0);

            PayParam param = new PayParam();

            // Amounts go to the API as whole cents in text, e.g. 12.34 becomes "1234"; total and
            // refund amounts are the same value, so the refund is for the full payment.
            param = new PayParam()
            {
                out_trade_no = paymentAdd.org_payment_no,
                total_amount = Utils.ToStringEx(Utils.ToIntEx(paymentAdd.payment_amount.Value * 100)),
                refund_amount = Utils.ToStringEx(Utils.ToIntEx(paymentAdd.payment_amount.Value * 100)), 
            };
            PayConfig config = new PayConfig();
            config.PayType = 0;

            SetupPayInfo payInfo = BizPay.GetPayInfo();
            // Only a WeChat version 2 setup is accepted; the sub-merchant id comes from the local
            // pay setup and the other credentials are assigned here.
            if (payInfo.wxVer == 2)
            {
                config.PayVersion = 2;
                config.WxSUB_MCHID = payInfo.wxSubStoreId;
                config.WxAPPID = "YOUR_WX_APPID";
                config.WxMCHID = "YOUR_WX_MCHID";
                config.WxSSLCERT_PASSWORD = "YOUR_WX_SSLCERT_PASSWORD";
                config.WxKEY = "YOUR_WX_KEY";
                config.LOG_LEVENL = 3;                                  //日志等级
            }
            else
            {
                MessageBoxEx.Show(this, "微信退款异常:请使用微信2.0的支付配置。", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return;
            }
            PayApi payApi = new PayApi(config);
            try
            {
                Log.WriteDebug("微信退款--retParam:" + JsonHelp.ToString(param));
                // After a successful refund, a refund query fetches the refund id and channel; if
                // the query fails, the refund result is kept instead.
                PayResult result = payApi.payApi.Refund(param);
                Log.WriteDebug("微信退款--result:" + JsonHelp.ToString(result));
                if(result.status)
                {
                    PayResult refundResult = result;
                    result = payApi.payApi.RefundQuery(param);
                    Log.WriteDebug("查询微信退款--result:" + JsonHelp.ToString(result));
                    if(!result.status)
                    {
                        MessageBoxEx.Show(this, "退款成功，但查询退款失败\r\n\n"+result.msg, "", false);
                        result = refundResult;
                    }
                }
                else//退款不成功则判断 是否是因为‘订单已退款’ 而执行的退款不成功，
                {

                    // A failure saying the order is already fully refunded is checked with a
                    // refund query, so an earlier refund can still be recorded here.
                    if (result.msg.Contains("订单已全额退款"))
                    {
                        result = payApi.payApi.RefundQuery(param);
                        Log.WriteDebug("订单已全额退款，查询微信退款--result:" + JsonHelp.ToString(result));
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "退款失败：异常操作", "", false);
                        Log.WriteDebug("退款失败：异常操作：" + result.msg);
                    }
                }

                // On success, the WeChat amount moves from due to refunded, e.g. due 50.00 with
                // WeChat 20.00 leaves 30.00. The server record is then written and retried once if
                // the first write fails.
                if (result.status)
                {
                    LReturnGds.Text = (Convert.ToDecimal(LReturnGds.Text) + Convert.ToDecimal(LWx.Text)).ToString("0.00");
                    LPayEx.Text = (Convert.ToDecimal(LPayEx.Text) - Convert.ToDecimal(LWx.Text)).ToString("0.00");
                    LWx.ForeColor = Color.Red;

                    btnWxRefund.Visible = false;

                    paymentAdd.refund_id = result.refund_id;
                    paymentAdd.refund_channel = result.refund_channel;
                    bool flag = bizOrder.WshopRefundPay(paymentAdd);
                    if (flag)
                    {
                        MessageBoxEx.Show(this, "微信退款成功。", "", false);
                    }
                    else
                    {
                        flag = bizOrder.WshopRefundPay(paymentAdd);
                        if (!flag)
                        {
                            MessageBoxEx.Show(this, "微信退款操作异常:更新服务器的支付记录异常\r\n\n可能网络通讯异常，该笔订单可在本地销售报表查询", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else
                {
                    // When no success was confirmed, CancelOrder is called with the same
                    // parameters and its result only logged.
                    PayResult result1 = payApi.payApi.CancelOrder(param);
                    Log.WriteDebug("取消微信订单--result:" + JsonHelp.ToString(result1));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the payment API are logged and shown; the labels are left as
                // they were before the call.
                Log.WriteDebug("微信支付失败：" + ex.Message);
                MessageBoxEx.Show(this, "微信退款操作异常:" + ex.Message, "", false);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnUpRefund control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnUpRefund_Click(object sender, EventArgs e)
        {
            // The caption doubles as state: once it reads "退款中", set here or by Load, another
            // request is refused.
            if (btnUpRefund.ButtonText == "退款中")
            {
                MessageBoxEx.Show(this, "当前正在退款中，请勿重新发起退款。", "", false);
                return;
            }

            WshopPosMasterParam paramPos = new WshopPosMasterParam()
            {
                softid = SysPara.softid,
                branchNo = SysPara.BranchNo.Substring(0,4),
                orderNo = sheetNo,
            };

            // Asks the server to start a refund for the original order; success enables the pay
            // group holding the per-way refund buttons.
            bool flag = bizOrder.WshopHandUpRefund(paramPos);

            if (flag)
            {
                gpbPay.Enabled = true;
                btnUpRefund.ButtonText = "退款中";
            }
            else
            {
                MessageBoxEx.Show(this, "发起退款操作异常。", "", false);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRefundQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnRefundQuery_Click(object sender, EventArgs e)
        {
            // Refund records are reloaded on every click, so refunds made since Load also appear.
            refunPayList = bizOrder.GetOrderPay(GetRefundOrderNo(sheetNo));
            Log.WriteDebug("已退款支付表：" + JsonHelp.ToString(refunPayList));
            if (refunPayList == null || !refunPayList.Any())
            {
                MessageBoxEx.Show(this, "当前订单没有退款支付记录。", "", false);
                return;
            }

            // Toggles between the goods grid and the refund grid; the caption names the view the
            // next click will show.
            isRefundQuery = !isRefundQuery;
            dgvPay.Rows.Clear();

            if (isRefundQuery)
            {
                btnRefundQuery.ButtonText = "商品查询";
                dgvGoodsList.Visible = false;
                dgvGoodsList.Dock = DockStyle.None;
                dgvPay.Visible = true;
                dgvPay.Dock = DockStyle.Fill;

                foreach (var item in refunPayList)
                {
                    int idx = dgvPay.Rows.Add();
                    DataGridViewRow row = dgvPay.Rows[idx];
                    row.Cells["payment_no"].Value = item.payment_no;
                    row.Cells["payment_amount"].Value = item.payment_amount;
                    row.Cells["payment_way"].Value = item.payment_way;
                    row.Cells["payment_time"].Value = item.payment_time;
                    row.Cells["transaction_id"].Value = item.transaction_id;
                    row.Cells["refund_id"].Value = item.refund_id;
                    row.Cells["org_payment_no"].Value = item.org_payment_no;
                    row.Cells["gift_no"].Value = item.gift_no;

                    // Pay way codes are replaced by names; F keeps its raw code and unknown codes
                    // show as cash.
                    switch (item.payment_way)
                    {
                        case "A":
                        case "B":
                            row.Cells["payment_way"].Value = "现金支付";
                            break;
                        case "C":
                            row.Cells["payment_way"].Value = "储值卡支付";
                            break;
                        case "D":
                            row.Cells["payment_way"].Value = "微信支付";
                            break;
                        case "E":
                            row.Cells["payment_way"].Value = "礼券消费";
                            break;
                        case "F":
                            break;
                        default:
                            row.Cells["payment_way"].Value = "现金支付";
                            break;
                    }
                }
            }
            else
            {
                btnRefundQuery.ButtonText = "退款查询";
                dgvGoodsList.Visible = true;
                dgvGoodsList.Dock = DockStyle.Fill;
                dgvPay.Visible = false;
                dgvPay.Dock = DockStyle.None;
            }
        }

        #endregion

        /// <summary>
        /// 载入明细
        /// </summary>
        private void LoadDetails()
        {
            // With no lines, the method returns before the grid is cleared.
            detailLst = bizOrder.GetOrderDetail(sheetNo);
            if (detailLst == null || !detailLst.Any()) return;
            // Promotion codes 0 to 4 have names; any other code shows an empty cell.
            Dictionary<string, string> oper = new Dictionary<string, string>
            {
                {"0","原价"},
                { "1","全场促销"},
                {"2","特价促销"},
                {"3","会员促销"},
                { "4","会员价"}
            };
            // Sorted by sheet_sort, so the grid and the later sale lines follow the order's line
            // sequence.
            detailLst = detailLst.OrderBy(t => t.sheet_sort).ToList();
            this.dgvGoodsList.Rows.Clear();

            BizItemInfo itemLogic = new BizItemInfo();
            foreach (var item in detailLst)
            {
                var modelItem = itemLogic.GetItemInfo(Utils.ToStringEx(item.item_id));
                // Lines whose item is missing locally are not shown, just as btnSenderOrder_Click
                // skips them.
                if (modelItem != null)
                {
                    int idx = dgvGoodsList.Rows.Add();
                    DataGridViewRow row = dgvGoodsList.Rows[idx];
                    row.Cells["order_no"].Value = item.order_no;
                    row.Cells["item_name"].Value = item.item_name;
                    row.Cells["item_no"].Value = item.item_subno;
                    row.Cells["sale_qnty"].Value = item.sale_qnty;
                    row.Cells["sale_price"].Value = item.sale_price;
                    row.Cells["source_price"].Value = item.source_price;
                    row.Cells["cm_name"].Value = item.cm_name;
                    row.Cells["color_name"].Value = item.color_name;
                    // Only special types "0" and "1" get captions; any other value shows empty.
                    switch (item.special_type)
                    {
                        case "0":
                            row.Cells["special_type"].Value = "原价";
                            break;

                        case "1":
                            row.Cells["special_type"].Value = "特价";
                            break;

                        default:
                            row.Cells["special_type"].Value = "";
                            break;
                    }

                    string oper_Log;
                    row.Cells["promotion_no"].Value = oper.TryGetValue(item.promotion_no, out oper_Log) ? oper_Log : "";

                    // Unit type "2" shows the item's larger unit with the line's pack factor; any
                    // other type shows the base unit with factor 1.
                    switch (item.unit_type.ToLower())
                    {
                        case "2":
                            row.Cells["unit"].Value = Utils.ToStringEx(modelItem.maxunit_no);
                            row.Cells["unit_factor"].Value = item.unit_factor;
                            break;

                        default:
                            row.Cells["unit"].Value = Utils.ToStringEx(modelItem.unit_no);
                            row.Cells["unit_factor"].Value = 1;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 判断掉数据
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private decimal GetRealData(object num)
        {
            // Parses any value through ToString, so a null argument throws; unparsable text gives
            // 0. Mode 2 negates the result, so 15.50 becomes -15.50 for a return; other modes keep
            // the sign.
            decimal result = 0;

            if (decimal.TryParse(num.ToString(), out result))
            {
                switch (ShowFrmMold)
                {
                    //正常订单
                    case 1:
                        break;

                    //退货订单
                    case 2:
                        result = -result;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获得退货单号
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>string.</returns>
        private string GetRefundOrderNo(string orderNo)
        {
            // A refund order shares the original number with the suffix "_TK", e.g. "123" gives
            // "123_TK"; Load, both refund handlers, the refund query and the return status updates
            // all rely on this pairing.
            return orderNo + "_TK";
        }

        /// <summary>
        /// 获得退款数据
        /// </summary>
        /// <param name="payment">要退款的数据</param>
        /// <param name="realAmt">实付款金额</param>
        /// <returns>wshop_t_payment.</returns>
        private wshop_t_payment GetPaymentData(wshop_t_payment payment, decimal realAmt)
        {
            // flag becomes the currency rate of a new payment.
            int flag = 1;

            wshop_t_payment paymentAdd = new wshop_t_payment();

            // Given an original payment, this builds a refund record: type "2", under the "_TK"
            // order, copying amount and details, with org_payment_no set to the original payment
            // number. realAmt is ignored on this path.
            if (payment != null)
            {
                paymentAdd.softid = payment.softid;
                // New payment numbers come from the local clock, down to millionths of a second.
                paymentAdd.payment_no = DateTime.Now.ToString("yyyyMMddHHmmssffffff");
                paymentAdd.payment_time = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                paymentAdd.payment_man = payment.payment_man;
                paymentAdd.order_no = GetRefundOrderNo(payment.order_no);
                paymentAdd.payment_amount = payment.payment_amount;
                paymentAdd.payment_way = payment.payment_way;
                paymentAdd.coin_no = payment.coin_no;
                paymentAdd.coin_rate = payment.coin_rate;
                paymentAdd.payment_type = "2";
                paymentAdd.device_info = payment.device_info;
                paymentAdd.trade_type = payment.trade_type;
                paymentAdd.bank_type = payment.bank_type;
                paymentAdd.transaction_id = payment.transaction_id;
                paymentAdd.refund_id = payment.refund_id;
                paymentAdd.refund_channel = payment.refund_channel;
                paymentAdd.org_payment_no = payment.payment_no;
                paymentAdd.gift_no = payment.gift_no;
                paymentAdd.fare_num1 = payment.fare_num1;
                paymentAdd.fare_num2 = payment.fare_num2;
                paymentAdd.fare_num3 = payment.fare_num3;
            }
            else
            {
                // Without one, this builds a new cash payment of realAmt under the shop order: way
                // A, type "1", RMB at rate 1, paid by the order's openid.
                paymentAdd.softid = SysPara.softid;
                paymentAdd.payment_no = DateTime.Now.ToString("yyyyMMddHHmmssffffff");
                paymentAdd.payment_time = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                paymentAdd.payment_man = appMaster.openid;
                paymentAdd.order_no = sheetNo;
                paymentAdd.payment_amount = realAmt;
                paymentAdd.payment_way = "A";
                paymentAdd.coin_no = "RMB";
                paymentAdd.coin_rate = flag;
                paymentAdd.payment_type = "1";
                paymentAdd.device_info = "";
                paymentAdd.trade_type = "JSAPI";
                paymentAdd.bank_type = "";
                paymentAdd.transaction_id = "";
                paymentAdd.refund_id = "";
                paymentAdd.refund_channel = "";
                paymentAdd.org_payment_no = "";
                paymentAdd.gift_no = "";
                paymentAdd.fare_num1 = null;
                paymentAdd.fare_num2 = null;
                paymentAdd.fare_num3 = null;
            }
            return paymentAdd;
        }

        #region 打印

        /// <summary>
        /// Handles the Click event of the btnPrint control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // firstprint makes btnSenderOrder_Click print a dispatch bill and return once the
                // lines are built. The earlier checks still run first, so in mode 2 an outstanding
                // refund still blocks printing. finally resets the flag even if the call throws.
                this.firstprint = true;
                this.btnSenderOrder_Click(sender, e);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSenderOrder), ex.Message);
            }
            finally
            {
                this.firstprint = false;
            }

        }

        #endregion
    }
}
