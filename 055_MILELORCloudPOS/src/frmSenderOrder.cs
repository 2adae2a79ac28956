/*
 * Shows one online shop order and, depending on ShowFrmMold, either ships it, runs its return and
 * refund, or only displays its refunds. The constructor keeps the order, and Load fills the
 * header, goods grid and payment list and adjusts the layout for the mode. In return mode Load
 * also sums paid and refunded amounts per payment way and turns fully refunded ways red.
 * btnSenderOrder_Click turns the goods lines and payments into one POS sheet, signed by
 * GetRealData and negative for returns, updates the online order status, writes the sale and may
 * print a delivery slip. The refund handlers file refund payment records under the order number
 * with "_TK" appended, and WeChat refunds go through the pay API first. The handlers pass state to
 * each other through payList, the pending-amount text in LPayEx, label colours and button texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.WShop;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;

namespace MILELOR.Cloud.POS
{
    public partial class FrmSenderOrder : FrmBaseNew
    {
        /// <summary>
        /// Selects the mode that Load and the handlers branch on: 1 ships, 2 runs the return flow,
        /// 3 only shows refunds, and any other value takes the default branch. The caller sets it
        /// after construction and before the form loads. GetRealData also reads it and negates
        /// amounts only for 2.
        /// </summary>
        public int ShowFrmMold = 1;
        
        /// <summary>
        /// Order number of appMaster, set in Load. It keys the detail and payment lookups and the
        /// status updates. With "_TK" appended by GetRefundOrderNo, it also keys the refund order.
        /// </summary>
        private string sheetNo = string.Empty;
        /// <summary>
        /// status, express and payment are codes the caller sets before loading. Load appends their
        /// entries from standard.StateDic to the state captions. The handlers compare them with
        /// literal codes such as "C", "ET", "EF" and "PY". btnPay_Click sets payment to "PY" after
        /// a successful offline payment.
        /// </summary>
        public string status = "";
        public string express = "";
        public string payment = "";
        /// <summary>
        /// Label chosen in Load from the first payment record's way. It stays empty when there are
        /// no payments or the way is not one of A to F. btnSenderOrder_Click compares it with the
        /// labels for ways A and B, and ExpressBill prints it on the slip.
        /// </summary>
        private string payFirstWay = "";//支付类型
        private BizSale bizSale = new BizSale();
        private OrderStandard standard = new OrderStandard();
        private BizShopOrder bizOrder = new BizShopOrder();
        /// <summary>
        /// The online order passed to the constructor. Every label, the pending amount and the
        /// fallback payment built by GetPaymentData read from it.
        /// </summary>
        private wshop_t_order appMaster;
        /// <summary>
        /// Goods lines sorted by sheet_sort and filled by LoadDetails. btnSenderOrder_Click turns
        /// each line that has local item info into a POS detail line.
        /// </summary>
        private List<wshop_t_order_goods> detailLst = new List<wshop_t_order_goods>();
                
        /// <summary>
        /// 支付记录
        /// </summary>
        private List<wshop_t_payment> payList = new List<wshop_t_payment>();
        /// <summary>
        /// Payments recorded under the refund order number. Load in modes 2 and 3 and
        /// btnRefundQuery_Click reload it.
        /// </summary>
        private List<wshop_t_payment> refunPayList = new List<wshop_t_payment>();
        /// <summary>
        /// Toggled by btnRefundQuery_Click. It is true while the grid area shows refund payments
        /// instead of goods.
        /// </summary>
        private bool isRefundQuery;

        /// <summary>
        /// Created in Load, so GetVipInfo works only after the form has loaded.
        /// </summary>
        private BizVipInfo bizVipinfo;
        
        /// <summary>
        /// Only stores the order. All reading and display happen in FrmSenderOrder_Load, which runs
        /// after the caller has set ShowFrmMold and the state codes.
        /// </summary>
        public FrmSenderOrder(wshop_t_order master)
        {
            InitializeComponent();

            appMaster = master;
        }

        /// <summary>
        /// Runs entirely inside one try block. Any failure while reading the order, its lines or
        /// its payments is caught at the end, which turns the form into a read-only view.
        /// </summary>
        private void FrmSenderOrder_Load(object sender, EventArgs e)
        {
            bizVipinfo = new BizVipInfo();

            sheetNo = appMaster.order_no;

            try
            {
                this.lblOrder.Text = sheetNo;
                // A missing add_time leaves the date blank rather than failing.
                this.lblOrderDate.Text = !appMaster.add_time.HasValue ? "" : appMaster.add_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                this.lblName.Text = appMaster.receive_man;
                this.lblTel.Text = appMaster.receive_mobile;
                this.lblAddr.Text = appMaster.receive_addr;
                this.lblRemark.Text = appMaster.message;

                // Each amount uses .Value on a nullable field, so a null amount throws
                // InvalidOperationException. The catch at the end then logs it and disables the
                // action buttons.
                LRealAmt.Text = appMaster.real_amount.Value.ToString("0.00");                               //实付金额
                LPayAmt.Text = appMaster.payable_amount.Value.ToString("0.00");                             //应付金额
                LOrderAmt.Text = appMaster.order_amount.Value.ToString("0.00");                             //配送订单金额
                LExpFee.Text = appMaster.express_fee.Value.ToString("0.00");                                //配送费
                // Pending amount is payable plus express fee minus what was already paid. For
                // payable 100.00, fee 10.00 and real 80.00 it shows 30.00. Assigning this text
                // raises LPayEx_TextChanged, which hides btnPay when the value is zero.
                LPayEx.Text = (appMaster.payable_amount.Value + appMaster.express_fee.Value - appMaster.real_amount.Value).ToString("0.00");//待支付

                // The goods grid starts as the filled view. btnRefundQuery_Click swaps it with the
                // payment grid and back.
                dgvGoodsList.Visible = true;
                dgvGoodsList.Dock = DockStyle.Fill;
                dgvPay.Visible = false;
                dgvPay.Dock = DockStyle.None;

                // Without a remark, both the caption and the value label are hidden.
                if (string.IsNullOrWhiteSpace(appMaster.message))
                {
                    lblRemark.Visible = lblMessage.Visible = false;
                }

                sheetNo = appMaster.order_no;

                this.LoadDetails();

                // payList holds the order's own payments. The mode branches, the first-way label
                // below and every handler read it.
                payList = bizOrder.GetOrderPay(sheetNo);

                switch (ShowFrmMold)
                {
                    case 1:

                        break;
                    // In return mode the express number is read-only and the refund panel is
                    // shown. Printing is switched off, so ExpressBill prints nothing. The pending
                    // label becomes the amount still to refund, starting from what the customer
                    // actually paid.
                    case 2:
                        this.txtExpress.Enabled = false;
                        this.pnlRefund.Visible = true;
                        this.Text = "正在申请退货中••••••";
                        this.txtExpress.Text = appMaster.express_no;
                        this.lblPrint.Visible = this.chkPrint.Visible = chkPrint.Checked = false;
                        this.lblPayEx.Text = "待退款金额：";
                        this.LPayEx.Text = this.LRealAmt.Text;
                        btnPay.Visible = false;
                        this.LReturnGds.Text = "0.00";
                        // Looks up whether a refund order already exists. A hit enables the
                        // paid-amount group and sets the refund button to its in-progress text,
                        // which btnUpRefund_Click checks to refuse a second request. Substring(0,
                        // 4) requires SysPara.BranchNo to have at least four characters; a shorter
                        // value throws into the catch.
                        var param = new WshopPosMasterParam();
                        param.indexPage = 1;
                        param.pageSize = 8;
                        param.softid = SysPara.softid;
                        param.branchNo = SysPara.BranchNo.Substring(0, 4);
                        param.orderNo = GetRefundOrderNo(this.sheetNo);
                        param.isRefund = true;
                        WshopMasterResult result = bizOrder.GetOrder(param);
                        if (result.appMasterLst != null && result.appMasterLst.Count > 0)
                        {
                            gpbPay.Enabled = true;
                            this.btnUpRefund.ButtonText = "退款中";
                        }
                        // Paid totals per way: A and B together as cash, C as stored-value card, D
                        // as WeChat and E as gift voucher. Way F is counted in none of these
                        // labels.
                        this.LCash.Text = payList.Where(t => t.payment_way == "A" || t.payment_way == "B").Sum(t => t.payment_amount.Value).ToString("0.00");//支付金额
                        this.LCard.Text = payList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount.Value).ToString("0.00");
                        this.LWx.Text = payList.Where(t => t.payment_way == "D").Sum(t => t.payment_amount.Value).ToString("0.00");
                        this.LLpk.Text = payList.Where(t => t.payment_way == "E").Sum(t => t.payment_amount.Value).ToString("0.00");
                        refunPayList = bizOrder.GetOrderPay(this.GetRefundOrderNo(sheetNo));
                        // A way turns red when its refunded total equals its paid total and is not
                        // zero. btnCash_Click skips red ways, and a fully refunded WeChat total
                        // also hides btnWxRefund. The comparison is on two-decimal text, so totals
                        // that round to the same cents count as equal.
                        if (refunPayList != null && refunPayList.Any())
                        {
                            if (this.LCash.Text == refunPayList.Where(t => t.payment_way == "A" || t.payment_way == "B").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (this.LCash.Text != "0.00")
                                {
                                    this.LCash.ForeColor = Color.Red;
                                }

                            }
                            if (this.LCard.Text == refunPayList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (this.LCard.Text != "0.00")
                                {
                                    this.LCard.ForeColor = Color.Red;
                                }
                            }
                            if (this.LWx.Text == refunPayList.Where(t => t.payment_way == "D").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (this.LWx.Text != "0.00")
                                {
                                    this.LWx.ForeColor = Color.Red;
                                    this.btnWxRefund.Visible = false;
                                }
                            }
                            if (this.LLpk.Text == refunPayList.Where(t => t.payment_way == "E").Sum(t => t.payment_amount.Value).ToString("0.00"))
                            {
                                if (this.LLpk.Text != "0.00")
                                {
                                    this.LLpk.ForeColor = Color.Red;
                                }
                            }
                        }
                        // With no WeChat money there is nothing to refund through WeChat, so the
                        // button is hidden.
                        if (this.LWx.Text == "0.00")
                        {
                            this.btnWxRefund.Visible = false;
                        }
                        // The already refunded total is subtracted from the pending refund. For
                        // example, paid 80.00 and refunded 50.00 leaves 30.00 pending.
                        this.LReturnGds.Text = refunPayList.Sum(t => t.payment_amount.Value).ToString("0.00");
                        this.LPayEx.Text = (Convert.ToDecimal(this.LPayEx.Text) - Convert.ToDecimal(this.LReturnGds.Text)).ToString("0.00");
                        this.btnSenderOrder.ButtonText = "退货";
                        break;
                    // Query mode hides every action except the refund-view toggle. The per-way
                    // labels show refunded totals instead of paid ones, and nothing is pending.
                    case 3://查询退货单用
                        this.txtExpress.Enabled = false;
                        this.pnlRefund.Visible = this.gpbPay.Enabled = true;
                        this.Text = "退货单查询";
                        this.btnSenderOrder.Visible = false;
                        this.btnUpRefund.ButtonText = "退货查询";
                        this.btnUpRefund.Enabled = false;
                        this.btnCash.Visible = this.btnWxRefund.Visible = this.btnPay.Visible = this.lblPrint.Visible = this.chkPrint.Visible = chkPrint.Checked = false;
                        refunPayList = bizOrder.GetOrderPay(this.GetRefundOrderNo(sheetNo));
                        Log.Debug(@"已退款支付表：" + JsonHelp.ToString(refunPayList));
                        if (refunPayList != null && refunPayList.Any())
                        {
                            this.LCash.Text = refunPayList.Where(t => t.payment_way == "A" || t.payment_way == "B").Sum(t => t.payment_amount.Value).ToString("0.00");
                            this.LCard.Text = refunPayList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount.Value).ToString("0.00");
                            this.LWx.Text = refunPayList.Where(t => t.payment_way == "D").Sum(t => t.payment_amount.Value).ToString("0.00");
                            this.LLpk.Text = refunPayList.Where(t => t.payment_way == "E").Sum(t => t.payment_amount.Value).ToString("0.00");
                            this.LReturnGds.Text = refunPayList.Sum(t => t.payment_amount.Value).ToString("0.00");
                            this.lblPayEx.Text = "待退款金额：";
                            LPayEx.Text = "0.00";
                        }
                        else
                        {
                            // With no refund records, every total reads 0.00.
                            this.LReturnGds.Text = this.LCash.Text = this.LCard.Text = this.LWx.Text = this.LLpk.Text = "0.00";
                        }
                        break;
                    default:
                        // Other modes shrink the form by 150, the height of the refund panel,
                        // which stays hidden. Express code "ET" relabels the ship button, and
                        // status "C" hides it.
                        this.Height -= 150;
                        if (this.express == "ET")
                        {
                            this.btnSenderOrder.ButtonText = "完成";
                        }
                        if (this.status == "C")
                        {
                            this.btnSenderOrder.Visible = false;
                        }
                        break;
                }

                // Only the first payment record decides the label, even when the order has several
                // payments.
                if (payList.Any())
                {
                    switch (payList[0].payment_way)
                    {
                        case "A":
                            payFirstWay = "到店付款";
                            break;
                        case "B"://现金支付
                            payFirstWay = "货到付款";
                            break;
                        case "C"://储值卡支付
                            payFirstWay = "会员余额付款";
                            break;
                        case "D"://微信支付
                            payFirstWay = "微信支付";
                            break;
                        case "E"://礼券支付
                            payFirstWay = "礼券付款";
                            break;
                        case "F"://积分抵消
                            payFirstWay = "积分抵消";
                            break;
                    }
                }
                this.lblPayway.Text += payFirstWay;

                // The three caller-set codes are looked up here, so they must be set before the
                // form loads.
                this.lblPaystate.Text += standard.StateDic[payment];
                this.lblOrderstate.Text += standard.StateDic[status];
                this.lblExpreesstate.Text += standard.StateDic[express];

            }
            catch (Exception exception)
            {
                // A failure during loading leaves the form open but disables ship, pay and all
                // refund buttons. No action can then run on a half-filled screen.
                Log.Error(exception);
                this.btnSenderOrder.Enabled = this.btnPay.Enabled = this.btnCash.Enabled = this.btnWxRefund.Enabled = this.btnUpRefund.Enabled = false;
                MessageBoxEx.Show(this, exception.Message);
            }
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSenderOrder_Click(object sender, EventArgs e)
        {
                // Pack size written for single-unit lines in the unit mapping below.
                int ratio = 1;

                Log.Debug("获取商品明细：" + JsonHelp.ToString(detailLst));
                // An order with no goods lines cannot be shipped or returned.
                if (detailLst != null && !detailLst.Any())
                {
                    MessageBoxEx.Show(this, "当前订单未能查找到商品明细，不能进行发货处理！");
                    return;
                }

                switch (ShowFrmMold)
                {
                    case 1:

                        break;
                    // Return mode requires the pending refund to be fully cleared first. The check
                    // is on the formatted text, so only exactly "0.00" passes.
                    case 2:
                        if (this.LPayEx.Text != "0.00")
                        {
                            MessageBoxEx.Show("退货失败！\r\n\n支付未完成，还有待退款金额");
                            return;
                        }
                        // For express code "EF", both the order and its "_TK" refund order are set
                        // to status "6" before any POS sheet is built. After Yes the form closes,
                        // but the method does not return, so execution continues into the
                        // sale-sheet code below. After No the button is hidden and disabled and
                        // the method stops. If either status update fails, nothing else runs.
                        if (this.express == "EF")
                        {
                            bool status1 = bizOrder.SetOrderStatus(sheetNo, "6", StatusMold.状态, "");
                            bool status2 = bizOrder.SetOrderStatus(GetRefundOrderNo(sheetNo), "6", StatusMold.状态, "");
                            if (status1 && status2)
                            {
                                if (MessageBoxEx.Show(this, "退货成功\r\n\n当前未发货订单已成功退款。", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    DialogResult = DialogResult.OK;
                                    Close();
                                }
                                else
                                {
                                    this.btnSenderOrder.Visible = this.btnSenderOrder.Enabled = false;
                                    return;
                                }

                            }
                            else
                            {
                                MessageBoxEx.Show(this, "退货异常！");
                                return;
                            }
                        }

                        break;
                    case 3://查询退货单
                        break;
                }

                // The messages default to shipping wording; the return branch below swaps them.
                string strPosSuc = "当前订单发货成功！";
                string strPosFail = "当前订单发货失败！";
                string strFail = "发货失败，请重试！";

                //商品明细
                string sheetMsg;
                // One new POS sheet number serves the master, every detail line and every payment
                // line.
                string posSheetNo = BizCommon.GetSheetNo(out sheetMsg);
                var bizItem = new BizItemInfo();
                // The member is matched by the order's openid. When none is found, the default
                // object from GetVipInfo with an empty vip_no is used.
                vip_infoResult vipInfo = GetVipInfo();

                var lstPos = new List<pos_pay>();
                var posDetails = new List<pos_detail>();
                decimal orgAmt = 0m;//原始金额
                decimal realAmt = 0;//实际金额
                string trade_no = string.Empty;
                try
                {
                    // Outside return mode, the member's spare balance must cover the total paid by
                    // way C, the card amount that becomes a payment line on the sale.
                    var payAmt = UtilityHandler.ToDecimal(payList.Where(t => t.payment_way == "C").Sum(t => t.payment_amount));
                    if (ShowFrmMold != 2 && vipInfo.spare_amt < payAmt)
                    {
                        MessageBoxEx.Show(this, "会员可用余额不足本次付款,请确认！");
                        return;
                    }
                    //获取商品
                    foreach (wshop_t_order_goods item in detailLst)
                    {
                        // A line whose item is not found in the local item table is skipped, so it
                        // adds to neither the totals nor the sheet.
                        bi_item bi = bizItem.GetItemInfo(UtilityHandler.ToStringEx(item.item_id));

                        #region pos销售表

                        if (bi == null)
                            continue;
                        decimal vipIntegral = 0;
                        // Totals accumulate as positive sums and are signed by GetRealData only
                        // when written to the master. For example, price 20 times quantity 3 adds
                        // 60 to realAmt.
                        realAmt += UtilityHandler.ToDecimal(item.sale_price.Value) * item.sale_qnty.Value;
                        orgAmt += UtilityHandler.ToDecimal(item.source_price) * item.sale_qnty.Value;
                        // Line amounts pass through GetRealData, so in return mode 20 times 3
                        // becomes real_amt −60. vip_integral starts as the order line's point
                        // value and is replaced only when the member collects points.
                        var detail = new pos_detail
                        {
                            softid = UtilityHandler.ToStringEx(SysPara.softid),
                            sheet_no = posSheetNo,
                            sheet_sort = item.sheet_sort,
                            oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            item_id = item.item_id,
                            input_bar = bi.item_barcode,
                            sell_way = "A",
                            unit_type = item.unit_type,
                            unit_no = bi.unit_no,
                            unit_pack = bi.unit_factor,
                            sub_qty = GetRealData(item.sale_qnty),
                            org_prc = item.source_price,
                            real_prc = item.sale_price,
                            org_amt = GetRealData(item.source_price * item.sale_qnty),
                            real_amt = GetRealData(item.sale_price * item.sale_qnty),
                            spec_type = item.special_type,
                            spec_sheet = string.Empty,
                            vip_integral = item.point,
                            sale_man = string.Empty,
                            ml_amt = decimal.Zero,
                            power_id = "",
                            cost_prc = decimal.Zero,
                            cost_amt = decimal.Zero,
                            sale_memo = "微信订单处理",
                            item_subno = bi.item_subno,
                            item_name = bi.item_name,
                            is_itemcs = null,
                            is_print = "0",
                            item_size = bi.item_size,
                            cls_no = bi.cls_no

                        };
                        // Unit type "1" and any unknown value become POS type "A" with pack size
                        // 1. Type "2" becomes "B" with the order line's unit_factor and the item's
                        // larger unit.
                        switch (item.unit_type.ToLower())
                        {
                            case "1":
                                detail.unit_type = "A";
                                detail.unit_pack = ratio;
                                break;
                            case "2":
                                detail.unit_type = "B";
                                detail.unit_pack = item.unit_factor;
                                detail.unit_no = bi.maxunit_no;
                                break;
                            default:
                                detail.unit_type = "A";
                                detail.unit_pack = ratio;
                                break;
                        }

                        //积分
                        if (vipInfo.is_integral == "1")
                        {
                            //小于 0 为清理积分 
                            if (bi.integral_rate == -1)
                            {
                                // An item rate of −1 delegates to BizVipInfo.GetVipIntegral, and
                                // the result is floored at zero.
                                vipIntegral = BizVipInfo.GetVipIntegral(bi, vipInfo, detail.real_amt.Value);
                                vipIntegral = Math.Abs(vipIntegral <= 0 ? 0m : vipIntegral);
                            }
                            //大于0为固定积分
                            else if (bi.integral_rate > 0)
                            {
                                // A positive rate gives the real amount divided by the rate,
                                // rounded to two places: 60 / 10 gives 6.00. In return mode the
                                // amount is negative, so −60 / 10 = −6 is clamped to 0. Any other
                                // rate, including 0, leaves vipIntegral at 0, which still replaces
                                // the line's point value.
                                vipIntegral = UtilityHandler.ToDecimalRound(detail.real_amt.Value / bi.integral_rate, 2).Value;
                                vipIntegral = Math.Abs(vipIntegral <= 0 ? 0m : vipIntegral);
                            }
                            detail.vip_integral = vipIntegral;
                        }
                        #endregion

                        posDetails.Add(detail);
                    }

                    // If every item lookup failed the sheet would be empty, so the method stops
                    // here as well.
                    if (posDetails != null && !posDetails.Any())
                    {
                        MessageBoxEx.Show(this, "当前订单未能查找到商品明细，不能进行发货处理！");
                        return;
                    }

                    //主表
                    var master = new pos_master();
                    master.jh_no = SysPara.Jh;
                    master.oper_date = DateTimeEx.GetNowLongDate;
                    master.oper_id = SysPara.operId;
                    master.oper_txt = DateTimeEx.GetNowDate;
                    // Master amounts are signed by GetRealData and are negative in return mode.
                    master.org_amt = GetRealData(orgAmt);
                    master.real_amt = GetRealData(realAmt);
                    master.org_sheet = sheetNo;
                    master.pos_frm = "WxShop";
                    master.branch_no = SysPara.StockNo;
                    master.softid = UtilityHandler.ToStringEx(SysPara.softid);
                    master.vip_no = vipInfo.vip_no;
                    master.pos_memo = "微信订单处理";
                    master.sheet_no = posSheetNo;
                    master.deal_no = SysPara.DealNo;
                    master.sheet_type = "11";//表示pos零售
                    // Payable plus express fee, signed. Return mode overwrites it below with the
                    // refunded total.
                    master.pay_amt = GetRealData(appMaster.payable_amount + appMaster.express_fee);//微信不会计算配送费

                    //支付
                    int sort = 1;

                    foreach (wshop_t_payment item in payList)
                    {
                        // A zero-amount WeChat record adds no line. sort advances only for lines
                        // that are added, so sheet_sort stays contiguous from 1.
                        if (item.payment_amount == 0 && item.payment_way == "D")
                        {
                            continue;
                        }
                        
                        // Each line starts as pay_way "100" with no card or trade number, and its
                        // amount is signed by GetRealData.
                        var pay = new pos_pay()
                        {
                            card_no = "",
                            pay_amt = GetRealData(item.payment_amount),
                            pay_memo = "微信订单处理",
                            pay_type = "01",
                            pay_way = "100",
                            sheet_no = posSheetNo,
                            sheet_sort = sort,
                            softid = UtilityHandler.ToStringEx(SysPara.softid),
                            trade_no = "",
                            oper_date = DateTimeEx.GetNowLongDate
                        };

                        // Ways A, B and unknown ways map to "100". C maps to "200" with the member
                        // number as card and trade number. D maps to "500" with the online payment
                        // number. E maps to "101" with the gift number. F keeps the default "100".
                        switch (item.payment_way)
                        {
                            case "A":
                            case "B":
                                pay.pay_way = "100";
                                break;
                            case "C":
                                pay.pay_way = "200";
                                pay.trade_no = pay.card_no = vipInfo.vip_no;
                                pay.pay_memo += "会员号：" + vipInfo.vip_no;
                                break;
                            case "D":
                                pay.pay_way = "500";
                                pay.trade_no = item.payment_no;
                                break;
                            case "E":
                                pay.pay_way = "101";
                                pay.trade_no = pay.card_no = string.IsNullOrWhiteSpace(item.gift_no) ? "" : item.gift_no;
                                pay.pay_memo += "礼券面值：" + pay.pay_amt;
                                break;
                            case "F":
                                break;
                            default:
                                pay.pay_way = "100";
                                break;
                        }
                        lstPos.Add(pay);
                        sort++;
                    }

                    // An order with express "EF" that is not paid ("PY") and whose first payment
                    // was way A or B can be shipped after confirmation. On that path the slip is
                    // printed if chkPrint is checked and the delivery status is set to "1" with
                    // the entered express number, but no POS sale is written. Whether the user
                    // answers Yes or No, the form then closes with OK.
                    if (express == "EF" && payment != "PY" && !string.IsNullOrWhiteSpace(payFirstWay) && (payFirstWay == "到店付款" || payFirstWay == "货到付款"))
                    {
                        if (MessageBoxEx.Show(this, "当前订单未能完全支付，是否进行发货操作?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            this.ExpressBill(master, posDetails, lstPos, "");
                            bizOrder.SetOrderStatus(sheetNo, "1", StatusMold.配送状态, txtExpress.Text);
                            MessageBoxEx.Show(this, "发货成功。");
                            btnSenderOrder.ButtonText = "完成";
                            lblExpreesstate.Text = "发货状态 : 已发货";
                            lblExpreesstate.Update();
                        }
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    }
                    else
                    {
                        // Every other unpaid order is refused, so the rest of the method runs only
                        // when payment is "PY".
                        if (payment != "PY")
                        {
                            MessageBoxEx.Show(this, "订单未支付，不允许完成订单！请支付订单！");
                            return;
                        }
                    }

                    bool IsOrder = false;//订单处理成功

                    // Return mode turns the sheet into a return. pay_amt becomes the refunded
                    // total negated, so LReturnGds "96.56" gives −96.56.
                    if (this.ShowFrmMold == 2)
                    {
                        master.sheet_type = "31";//表示pos退货
                        master.pay_amt = GetRealData(this.LReturnGds.Text);
                        // For express "EF", stored-value card lines (pay_way "200", from way C)
                        // are zeroed. This is the same case in which btnCash_Click shows
                        // lblWarning.
                        if (this.express == "EF")
                        {
                            var passItems = lstPos.Where(t => t.pay_way == "200").ToList();
                            foreach (var passItem in passItems)
                            {
                                passItem.pay_amt = 0;
                                passItem.pay_memo = @"微信商城退款：订单未发货，减免储值卡金额为0.";
                            }
                        }
                        // Only the main order's update decides IsOrder; the result for the refund
                        // order is not checked.
                        IsOrder = bizOrder.SetOrderStatus(sheetNo, "6", StatusMold.状态, "");
                        bizOrder.SetOrderStatus(GetRefundOrderNo(sheetNo), "6", StatusMold.状态, "");
                        strPosSuc = "当前订单退货成功！";
                        strPosFail = "当前订单退货失败！";
                        strFail = "退货失败，请重试！";
                    }
                    else
                    {
                        // Shipping sets status "2" and then delivery status "1" with the express
                        // number. The && skips the second call when the first fails.
                        IsOrder = bizOrder.SetOrderStatus(sheetNo, "2", StatusMold.状态, "") && bizOrder.SetOrderStatus(sheetNo, "1", StatusMold.配送状态, txtExpress.Text);
                    }

                    if (IsOrder)
                    {
                        //插入销售表
                        Result result = bizSale.Add(master, posDetails, lstPos, null, true);
                        Log.Debug(@"支付列表：" + JsonHelp.ToString(lstPos));
                        Log.Debug(@"订单主表：" + JsonHelp.ToString(master));
                        Log.Debug(@"订单详情表：" + JsonHelp.ToString(posDetails));
                        // On success the slip is printed only for express code "EF", and only if
                        // chkPrint is checked.
                        if (result.bResult)
                        {
                            MessageBoxEx.Show(strPosSuc);
                            if (this.express == "EF")
                                ExpressBill(master, posDetails, lstPos, "");
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            // If writing the sale fails in ship mode, both statuses go back to
                            // "0". In return mode the "6" statuses set above remain.
                            if (ShowFrmMold == 1)
                            {
                                bizOrder.SetOrderStatus(sheetNo, "0", StatusMold.状态, "");
                                bizOrder.SetOrderStatus(sheetNo, "0", StatusMold.配送状态, txtExpress.Text);
                            }
                            MessageBoxEx.Show(strPosFail);
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, strFail);
                        return;
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions are logged and shown, and the form stays open.
                    Log.Error(exception);
                    MessageBox.Show(exception.Message);
                }

        }

        /// <summary>
        /// 获取会员
        /// </summary>
        /// <returns></returns>
        public vip_infoResult GetVipInfo()
        {
            // Starts with a default member whose vip_no is empty, so callers always get an object.
            // A false bResult, a null payload, an empty list or an exception all return this
            // default.
            vip_infoResult vipInfo = new vip_infoResult { vip_no = "" };
            var param = new SechParam
            {
                querType = "wx_openid",
                querValue = appMaster.openid
            };

            try
            {
                Result result = bizVipinfo.Select(param);
                if (result.bResult && result.oResult != null)
                {
                    // The result payload is turned into text and parsed as a member list, and only
                    // its first entry is used.
                    var lst = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx());
                    if (lst != null && lst.Any())
                    {
                        vipInfo = lst[0];
                    }
                }
            }
            catch (Exception error)
            {
                Log.Error(@"获取会员信息失败。", error);
            }
            return vipInfo;
        }

        /// <summary>
        /// Prints the delivery slip only when chkPrint is checked, which Load turns off in modes 2
        /// and 3. errMsg is passed by ref to PrintData but is a value parameter here, so the caller
        /// never sees what PrintData writes into it.
        /// </summary>
        public void ExpressBill(pos_master master, List<pos_detail> details, List<pos_pay> pays, string errMsg)
        {
            if (this.chkPrint.Checked)
            {
                var app = new app_vipaddr();
                app.real_name = appMaster.receive_man;
                app.mobile = appMaster.receive_mobile;
                app.vip_addr = appMaster.receive_addr;
                app.pay_way = this.payFirstWay;
                app.posMemo = this.appMaster.message;
                bizSale.PrintData(master, details, pays, null, null, null, ref errMsg, PrintType.配送打印, app);
            }
        }

        /// <summary>
        /// Closing reports OK regardless of what was done on the form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is pending, so no payment is made.
                if (UtilityHandler.ToDecimal(this.LPayEx.Text) == 0)
                    return;
                if (MessageBoxEx.Show(this, "线下发起支付\r\n\n当前支付总金额为：" + this.LPayEx.Text, MessageBoxButtons.YesNo,
                                      MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                    DialogResult.Yes)
                {
                    // The whole pending amount is paid as one record built by GetPaymentData with
                    // no source record. That record uses this order, way A, type "1" and currency
                    // RMB.
                    decimal realAmt = UtilityHandler.ToDecimal(this.LPayEx.Text);
                    bool isAdd = false;
                    wshop_t_payment wmPayment = GetPaymentData(null, realAmt);//支付实体
                    // If the order already has a zero-amount way A or B record, the new record
                    // takes that record's payment number, payer and currency, and the cached entry
                    // gets the amount and trade type. Otherwise the new record is appended to
                    // payList, but only after both server calls succeed.
                    wshop_t_payment wPayment = payList.FirstOrDefault(t => t.payment_amount == 0 && (t.payment_way == "A" || t.payment_way == "B"));
                    if (wPayment != null)
                    {
                        wPayment.trade_type = "JSAPI";
                        wPayment.payment_amount = realAmt;
                        wmPayment.payment_no = wPayment.payment_no;
                        wmPayment.payment_man = wPayment.payment_man;
                        wmPayment.coin_no = wPayment.coin_no;
                    }
                    else
                    {
                        isAdd = true;
                    }
                    Log.Debug(@"手动发起支付的信息：" + JsonHelp.ToString(wmPayment));
                    var status1 = bizOrder.UpdataOrderPay(wmPayment);
                    // Both server calls run even if the first one fails; the displayed state
                    // changes only when both succeed.
                    var status2 = bizOrder.SetOrderStatus(sheetNo, "1", StatusMold.支付状态);

                    if (status1 && status2)
                    {
                        // For example, real 80.00 plus pending 30.00 gives 110.00, and pending
                        // becomes 0.00, which hides btnPay through LPayEx_TextChanged. Setting
                        // payment to "PY" lets btnSenderOrder_Click pass its paid check, and
                        // payList now includes the cash for the later balance check and payment
                        // lines.
                        this.LRealAmt.Text = (UtilityHandler.ToDecimal(this.LRealAmt.Text) + UtilityHandler.ToDecimal(this.LPayEx.Text)).ToString("0.00");
                        this.LRealAmt.Update();
                        this.LPayEx.Text = "0.00";
                        this.LPayEx.Update();
                        lblPaystate.Text = "支付状态 : 已支付";
                        lblPaystate.Update();
                        payment = "PY";
                        if (isAdd)
                        {
                            payList.Add(wmPayment);
                        }
                        MessageBoxEx.Show(this, "支付成功");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "支付异常");
                    }
                }
            }
            catch (Exception error)
            {
                // Errors are only logged; no message is shown.
                Log.Error(error);
            }
        }

        /// <summary>
        /// Hides btnPay whenever the pending text parses as zero. Nothing in this form shows the
        /// button again.
        /// </summary>
        private void LPayEx_TextChanged(object sender, EventArgs e)
        {
            if (UtilityHandler.ToDecimal(this.LPayEx.Text) == 0)
            {
                this.btnPay.Visible = false;
            }
        }

        /// <summary>
        /// 发起整单订单退款（现金）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCash_Click(object sender, EventArgs e)
        {
            // The exact text "0.00" means nothing is pending.
            if (LPayEx.Text == "0.00")
            {
                MessageBoxEx.Show(this, "没有待退款的金额");
                return;
            }
            else if (btnWxRefund.Visible)
            {
                // WeChat must be refunded first. btnWxRefund stays visible until the WeChat amount
                // is refunded or was zero.
                MessageBoxEx.Show(this, "请先执行微信退款的操作");
                return;
            }
            else
            {
                if (express == "EF")
                {
                    // For express "EF", the note about the card amount is shown before
                    // confirmation and stays visible afterwards.
                    lblWarning.Visible = true;
                }
                if (MessageBoxEx.Show(this, "退款提示\r\n\n当前退款总金额为：" + this.LPayEx.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    List<wshop_t_payment> lstpPayments = new List<wshop_t_payment>();
                    // Only ways whose label is not "0.00" and not already fully refunded (red)
                    // are refunded here. WeChat is never included.
                    if (LCash.Text != @"0.00" && LCash.ForeColor != Color.Red)
                    {
                        List<wshop_t_payment> cashList = payList.Where(t => t.payment_way == "A" || t.payment_way == "B").ToList();
                        if (cashList.Any())
                        {
                            foreach (var item in cashList)
                            {
                                lstpPayments.Add(item);
                            }
                        }
                    }
                    if (LCard.Text != @"0.00" && LCard.ForeColor != Color.Red)
                    {
                        List<wshop_t_payment> cardList = payList.Where(t => t.payment_way == "C").ToList();
                        if (cardList.Any())
                        {
                            foreach (var item in cardList)
                            {
                                lstpPayments.Add(item);
                            }
                        }
                    }
                    if (LLpk.Text != @"0.00" && LLpk.ForeColor != Color.Red)
                    {
                        List<wshop_t_payment> lpkList = payList.Where(t => t.payment_way == "E").ToList();
                        if (lpkList.Any())
                        {
                            foreach (var item in lpkList)
                            {
                                lstpPayments.Add(item);
                            }
                        }
                    }
                    // status starts false, so an empty selection, where every way is zero or red,
                    // reports failure without calling the server.
                    bool status = false;
                    foreach (wshop_t_payment payment in lstpPayments)
                    {
                        // Each selected payment becomes a refund record under the "_TK" order,
                        // with a new payment number and org_payment_no pointing at the original.
                        // The loop stops at the first rejected record, and records sent before it
                        // are not revisited.
                        status = bizOrder.WshopRefundPay(GetPaymentData(payment, decimal.Zero));
                        if (!status)
                        {
                            // 有退款不成功，则退款失败
                            break;
                        }

                    }

                    if (!status)
                    {
                        MessageBoxEx.Show(this, @"整单退款操作异常。");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, @"整单退款成功。");
                        // On success the whole pending amount moves into the refunded total:
                        // refunded 50.00 plus pending 30.00 gives 80.00. Each refunded way turns
                        // red, so a later click skips it.
                        this.LReturnGds.Text = (Convert.ToDecimal(this.LReturnGds.Text) + Convert.ToDecimal(this.LPayEx.Text)).ToString("0.00");
                        this.LPayEx.Text = "0.00";
                        foreach (var payment in lstpPayments)
                        {
                            if (payment.payment_way == "A" || payment.payment_way=="B")
                            {
                                this.LCash.ForeColor = Color.Red;
                            }
                            if (payment.payment_way == "C")
                            {
                                this.LCard.ForeColor = Color.Red;
                            }
                            if (payment.payment_way == "E")
                            {
                                this.LLpk.ForeColor = Color.Red;

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 发起微信退款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWxRefund_Click(object sender, EventArgs e)
        {
            // Exactly one WeChat payment record is required; none or several stop the refund.
            List<wshop_t_payment> lstpPayments = payList.Where(t => t.payment_way == "D").ToList();
            if (!lstpPayments.Any())
            {
                MessageBoxEx.Show(this, "微信退款异常\r\n\n当前订单未能找到微信支付记录。", MessageBoxButtons.YesNo);
                return;
            }
            else if (lstpPayments.Count > 1)
            {
                MessageBoxEx.Show(this, "微信退款异常\r\n\n当前订单存在多条微信支付记录。", MessageBoxButtons.YesNo);
                return;
            }
            // The refund record's org_payment_no is the original payment number, and the pay API
            // receives it as out_trade_no.
            wshop_t_payment payment = GetPaymentData(lstpPayments[0], decimal.Zero);
            PayParam retParam = new PayParam();
            //如果在单笔订单的情况下，使用out_trade_no，在计算的价格是使用total_amount
            retParam.out_trade_no = payment.org_payment_no;
            // Amounts are sent in hundredths as integer text, so 12.34 becomes "1234". Total and
            // refund are equal, so the whole WeChat payment is refunded.
            retParam.total_amount = UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(payment.payment_amount.Value * 100));
            retParam.refund_amount = UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(payment.payment_amount.Value * 100));

            PayConfig config = new PayConfig();
            config.PayType = 0;
            SetupPayInfo setupPayInfo = BizPay.GetPayInfo();
            // Only version 2 of the WeChat setup is accepted. The sub-merchant number comes from
            // the local pay setup.
            if (setupPayInfo.wxVer == 2)
            {
                config.PayVersion = 2;
                config.WxSUB_MCHID = setupPayInfo.wxSubStoreId;//子商户号
                config.WxAPPID = "YOUR_WX_APPID";
                config.WxMCHID = "YOUR_WX_MCHID";
                config.WxSSLCERT_PASSWORD = "YOUR_WX_MCHID";
                config.WxKEY = "YOUR_WX_KEY";
                config.LOG_LEVENL = 3;
            }
            else
            {
                MessageBoxEx.Show(this, "微信退款异常:请使用微信2.0的支付配置。", MessageBoxButtons.YesNo);
                return;
            }
            PayApi api = new PayApi(config);
            try
            {
                Log.Debug("微信退款--retParam:" + JsonHelp.ToString(retParam));
                // After a successful refund call a refund query follows, and the method returns in
                // both outcomes. A failed query shows a message.
                PayResult result = api.payApi.Refund(retParam);
                Log.Debug("微信退款--result:" + JsonHelp.ToString(result));
                if (result.status)
                {
                    //如果返回成功
                    result = api.payApi.RefundQuery(retParam);
                    Log.Debug("查询微信退款--result:" + JsonHelp.ToString(result));
                    if (!result.status)
                    {
                        MessageBoxEx.Show(this, "退款成功，但查询退款失败\r\n\n" + result.msg);
                    }
                    return;
                }
                else
                {
                    // A failure whose message reports the order as already fully refunded is
                    // checked with a refund query, since the refund may have gone through.
                    if (result.msg.Contains("订单已全额退款"))
                    {
                        //有可能出现退款成功但是返回订单已全额退款，因此需要退款查询来确认是否退款成功
                        result = api.payApi.RefundQuery(retParam);
                        Log.Debug("订单已全额退款，查询微信退款--result:" + JsonHelp.ToString(result));
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "退款失败：异常操作");
                    Log.Debug("退款失败：异常操作：" + result.msg);
                    }

                }
                // If the result is still failing, either because the query failed or because of
                // any other refund error, the original payment order is cancelled and the method
                // stops. Only a successful query after the fully-refunded reply reaches the label
                // and record updates below.
                if (!result.status)
                {
                    //取消原来的支付订单
                    PayResult cancelResult = api.payApi.CancelOrder(retParam);
                    Log.Debug("取消微信订单--result:" + JsonHelp.ToString(cancelResult));
                    return;
                }

                // Moves the WeChat amount from pending to refunded: pending 30.00 with WeChat
                // 20.00 leaves 10.00. It then marks WeChat red and hides its button, so
                // btnCash_Click is no longer blocked.
                this.LReturnGds.Text = (Convert.ToDecimal(this.LReturnGds.Text) + Convert.ToDecimal(this.LWx.Text)).ToString("0.00");
                this.LPayEx.Text = (Convert.ToDecimal(this.LPayEx.Text) - Convert.ToDecimal(this.LWx.Text)).ToString("0.00");
                this.LWx.ForeColor = Color.Red;
                this.btnWxRefund.Visible = false;
                // The refund id and channel returned by the API are stored on the refund record
                // before it is sent to the server.
                payment.refund_id = result.refund_id;
                payment.refund_channel = result.refund_channel;
                bool status = bizOrder.WshopRefundPay(payment);

                if (status)
                {
                    MessageBoxEx.Show(this, "微信退款成功。");
                }
                else
                {
                    // A failed update is tried once more, and the message appears only when the
                    // retry also fails.
                    if (!bizOrder.WshopRefundPay(payment))
                    {
                        MessageBoxEx.Show(this, "微信退款操作异常:更新服务器的支付记录异常\r\n\n可能网络通讯异常，该笔订单可在本地销售报表查询", MessageBoxButtons.YesNo);
                    }
                }
            }
            catch (Exception error)
            {
                // Exceptions are logged only; no message is shown.
                Log.Error("微信支付失败：", error);
            }
        }

        /// <summary>
        /// 发起退款申请
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpRefund_Click(object sender, EventArgs e)
        {
            // The button text doubles as the in-progress flag. It is set here on success, or by
            // Load when a refund order already exists.
            if (btnUpRefund.ButtonText == "退款中")
            {
                MessageBoxEx.Show(this, "当前正在退款中，请勿重新发起退款。");
                return;
            }
            WshopPosMasterParam param = new WshopPosMasterParam();
            param.softid = SysPara.softid;
            // The branch is sent as the first four characters of SysPara.BranchNo, as in Load.
            // Here the call is outside any try, so a shorter value throws out of the handler.
            param.branchNo = SysPara.BranchNo.Substring(0, 4);
            param.orderNo = this.sheetNo;
            bool status = bizOrder.WshopHandUpRefund(param);
            if (status)
            {
                // Success unlocks the paid-amount group with its cash and WeChat refund buttons.
                gpbPay.Enabled = true;
                this.btnUpRefund.ButtonText = "退款中";
            }
            else
            {
                MessageBoxEx.Show(this, "发起退款操作异常。");
            }
        }

        /// <summary>
        /// 退款单查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefundQuery_Click(object sender, EventArgs e)
        {
            // Reloads the refunds on each click, so the view reflects the server at that moment.
            // With no refunds the view is left as it is and the toggle does not change.
            refunPayList = bizOrder.GetOrderPay(GetRefundOrderNo(sheetNo));
            Log.Debug(@"已退款支付表：" + JsonHelp.ToString(refunPayList));
            if (refunPayList == null || !refunPayList.Any())
            {
                MessageBoxEx.Show(this, "当前订单没有退款支付记录。");
                return;
            }
            isRefundQuery = !isRefundQuery;
            // Rows are cleared in both directions and rebuilt only when switching to the refund
            // view.
            this.dgvPay.Rows.Clear();
            if (!isRefundQuery)
            {
                this.btnRefundQuery.ButtonText = "退款查询";

                dgvGoodsList.Visible = true;
                dgvGoodsList.Dock = DockStyle.Fill;
                dgvPay.Visible = false;
                dgvPay.Dock = DockStyle.None;
                return;
            }
            this.btnRefundQuery.ButtonText = "商品查询";

            dgvGoodsList.Visible = false;
            dgvGoodsList.Dock = DockStyle.None;
            dgvPay.Visible = true;
            dgvPay.Dock = DockStyle.Fill;

            foreach (var payment in refunPayList)
            {
                // Cells are addressed by the designer's column names, so renaming a column breaks
                // this fill. The raw way code is written first and then replaced by a label. Way F
                // keeps its raw code, and unknown codes show as cash.
                int i = this.dgvPay.Rows.Add();
                DataGridViewRow row = this.dgvPay.Rows[i];
                row.Cells["payment_no"].Value = payment.payment_no;//付款单号
                row.Cells["payment_amount"].Value = payment.payment_amount;//付款金额
                row.Cells["payment_way"].Value = payment.payment_way;//付款方式
                row.Cells["payment_time"].Value = payment.payment_time;//退款时间
                row.Cells["transaction_id"].Value = payment.transaction_id;//原交易单号
                row.Cells["refund_id"].Value = payment.refund_id;//退款单号
                row.Cells["org_payment_no"].Value = payment.org_payment_no;
                row.Cells["gift_no"].Value = payment.gift_no;
                switch (payment.payment_way)
                {
                    case "A"://现金支付
                    case "B":
                        row.Cells["payment_way"].Value = "现金支付";
                        break;
                    case "C"://储值卡支付
                        row.Cells["payment_way"].Value = "储值卡支付";
                        break;
                    case "D"://微信支付
                        row.Cells["payment_way"].Value = "微信支付";
                        break;
                    case "E"://礼券支付
                        row.Cells["payment_way"].Value = "礼券消费";
                        break;
                    case "F"://积分抵消
                        break;
                    default:
                        row.Cells["payment_way"].Value = "现金支付";
                        break;
                }
            }


        }

        /// <summary>
        /// 设置订单商品信息
        /// </summary>
        private void LoadDetails()
        {
            // A null or empty result returns before the grid is cleared.
            detailLst = bizOrder.GetOrderDetail(sheetNo);

            if (detailLst == null || !detailLst.Any()) return;

            // Sorting by sheet_sort fixes the order of the grid rows and, later, of the POS detail
            // lines.
            detailLst = detailLst.OrderBy(t => t.sheet_sort).ToList();

            dgvGoodsList.Rows.Clear();
            var bizItem = new BizItemInfo();
            foreach (wshop_t_order_goods item in detailLst)
            {
                var bi = bizItem.GetItemInfo(item.item_id.ToStringEx());
                // A line without local item info gets no grid row but stays in detailLst.
                // btnSenderOrder_Click skips it the same way.
                if (bi == null) continue;

                int index = this.dgvGoodsList.Rows.Add();
                this.dgvGoodsList.Rows[index].Cells["order_no"].Value = item.order_no;
                this.dgvGoodsList.Rows[index].Cells["item_name"].Value = item.item_name;
                this.dgvGoodsList.Rows[index].Cells["item_no"].Value = item.item_subno;

                this.dgvGoodsList.Rows[index].Cells["sale_qnty"].Value = item.sale_qnty;
                this.dgvGoodsList.Rows[index].Cells["sale_price"].Value = item.sale_price;
                this.dgvGoodsList.Rows[index].Cells["source_price"].Value = item.source_price;

                // Colour and size are filled even though their columns are hidden in the designer.
                this.dgvGoodsList.Rows[index].Cells["cm_name"].Value = item.cm_name;
                this.dgvGoodsList.Rows[index].Cells["color_name"].Value = item.color_name;

                // Special-price codes other than "0" and "1" show blank, as do promotion codes
                // outside "0" to "4" below.
                switch (item.special_type)
                {
                    case "0"://原价
                        this.dgvGoodsList.Rows[index].Cells["special_type"].Value = "原价";
                        break;
                    case "1":
                        this.dgvGoodsList.Rows[index].Cells["special_type"].Value = "特价";
                        break;
                    default:
                        this.dgvGoodsList.Rows[index].Cells["special_type"].Value = "";
                        break;
                }

                switch (item.promotion_no)
                {
                    case "0":
                        this.dgvGoodsList.Rows[index].Cells["promotion_no"].Value = "原价";
                        break;
                    case "1":
                        this.dgvGoodsList.Rows[index].Cells["promotion_no"].Value = "全场促销";
                        break;
                    case "2":
                        this.dgvGoodsList.Rows[index].Cells["promotion_no"].Value = "特价促销";
                        break;
                    case "3":
                        this.dgvGoodsList.Rows[index].Cells["promotion_no"].Value = "会员促销";
                        break;
                    case "4":
                        this.dgvGoodsList.Rows[index].Cells["promotion_no"].Value = "会员价";
                        break;
                    default:
                        this.dgvGoodsList.Rows[index].Cells["promotion_no"].Value = "";
                        break;
                }

                // Unit type "2" shows the item's larger unit and the line's unit_factor. Every
                // other type shows the base unit and 1, matching the unit mapping in
                // btnSenderOrder_Click.
                switch (item.unit_type.ToLower())
                {
                    case "2":
                        this.dgvGoodsList.Rows[index].Cells["unit"].Value = bi.maxunit_no.ToStringEx();
                        this.dgvGoodsList.Rows[index].Cells["unit_factor"].Value = item.unit_factor;
                        break;
                    default:
                        this.dgvGoodsList.Rows[index].Cells["unit"].Value = bi.unit_no.ToStringEx();
                        this.dgvGoodsList.Rows[index].Cells["unit_factor"].Value = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 转为实际发生金额
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private decimal GetRealData(object num)
        {
            decimal rNum;
            // Parses the value's text form, and num must not be null because ToString is called on
            // it. Return mode negates the result, other modes keep it, and unparseable text gives
            // 0. For example, mode 1 turns 60 into 60, mode 2 turns "96.56" into −96.56, and mode
            // 3 turns 60 into 60.
            if (decimal.TryParse(num.ToString(), out rNum))
            {
                switch (ShowFrmMold)
                {
                    case 1:
                        break;
                    case 2://退货
                        rNum = -rNum;
                        break;
                }
            }
            else
            {
                rNum = default(decimal);
            }
            return rNum;

        }

        /// <summary>
        /// 获取退货的唯一订单号
        /// </summary>
        /// <param name="orderNo">线上订单号</param>
        /// <returns></returns>
        private string GetRefundOrderNo(string orderNo)
        {
            // Appends "_TK", so order "A1001" has refund order "A1001_TK". Refund payments, refund
            // status updates and refund lookups all use this key.
            return orderNo + "_TK";
        }

        /// <summary>
        /// 退货单支付记录
        /// </summary>
        /// <param name="shopPayment"></param>
        private wshop_t_payment GetPaymentData(wshop_t_payment shopPayment, decimal realAmt)
        {
            // Builds either a refund record from an existing payment or a fresh cash payment for
            // this order. The realAmt argument is used only in the second case.
            int coinRate = 1;//币种
            var wshoPayment = new wshop_t_payment();
            if (shopPayment != null)// 有支付记录
            {
                wshoPayment.softid = shopPayment.softid;
                // The new payment number is the local time down to six fractional-second digits,
                // giving a 20-digit string.
                wshoPayment.payment_no = DateTime.Now.ToString(@"yyyyMMddHHmmssffffff");
                wshoPayment.payment_time = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                wshoPayment.payment_man = shopPayment.payment_man;
                // The refund record is filed under the "_TK" order with type "2". It keeps the
                // original's amount, way, currency and transaction data and points back through
                // org_payment_no.
                wshoPayment.order_no = GetRefundOrderNo(shopPayment.order_no);
                wshoPayment.payment_amount = shopPayment.payment_amount;
                wshoPayment.payment_way = shopPayment.payment_way;
                wshoPayment.coin_no = shopPayment.coin_no;
                wshoPayment.coin_rate = shopPayment.coin_rate;
                wshoPayment.payment_type = "2";//付款类型(1...普通支付,2...售后,3...专场支付)
                wshoPayment.device_info = shopPayment.device_info;
                wshoPayment.trade_type = shopPayment.trade_type;
                wshoPayment.bank_type = shopPayment.bank_type;
                wshoPayment.transaction_id = shopPayment.transaction_id;
                wshoPayment.refund_id = shopPayment.refund_id;
                wshoPayment.refund_channel = shopPayment.refund_channel;
                wshoPayment.org_payment_no = shopPayment.payment_no;// 原支付单号
                wshoPayment.gift_no = shopPayment.gift_no;
                wshoPayment.fare_num1 = shopPayment.fare_num1;
                wshoPayment.fare_num2 = shopPayment.fare_num2;
                wshoPayment.fare_num3 = shopPayment.fare_num3;
                return wshoPayment;
            }
            else// 无支付记录
            {
                // Without a source record, the result is a way A payment of realAmt for this
                // order. The payer is the order's openid, the currency RMB at rate 1 and the type
                // "1", with every reference field empty.
                wshoPayment.softid = SysPara.softid;
                wshoPayment.payment_no = DateTime.Now.ToString(@"yyyyMMddHHmmssffffff");
                wshoPayment.payment_time = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                wshoPayment.payment_man = appMaster.openid;
                wshoPayment.order_no = this.sheetNo;
                wshoPayment.payment_amount = realAmt;
                wshoPayment.payment_way = "A";//对应正向支付为现金支付
                wshoPayment.coin_no = "RMB";
                wshoPayment.coin_rate = coinRate;
                wshoPayment.payment_type = "1";
                wshoPayment.device_info = "";
                wshoPayment.trade_type = "JSAPI";
                wshoPayment.bank_type = "";
                wshoPayment.transaction_id = "";
                wshoPayment.refund_id = "";
                wshoPayment.refund_channel = "";
                wshoPayment.org_payment_no = "";
                wshoPayment.gift_no = "";
                wshoPayment.fare_num1 = null;
                wshoPayment.fare_num2 = null;
                wshoPayment.fare_num3 = null;
                return wshoPayment;
            }
        }
    }
}
