/*
 * Runs the payment step of a point-of-sale checkout: it takes the payable amount, sale lines and
 * earlier payments set by the caller, optionally rounds the amount, and collects payment by member
 * balances, keypad entry or bank cards. FrmPay_Load drives setup in a fixed order: it works out
 * the amount already paid, rounds payable, then InitializeData, LoadBankCard and SetQuickKey all
 * work from the rounded figure. The member flows chain into one another: btnRetuPay can lead into
 * btnChangePay, and either can lead to bntVipPay_Click, with ResetPayWayCardNo as the fallback at
 * each step. They share payable, payedAmt, payWay, tmpPayable, cardNo and isSync, setting them
 * before each Pay(false) call. payable, SaleDetail and PosPay must be set before the form loads,
 * because Load reads them.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;

using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
       
        /// <summary>
        /// Set to 0 here and not written anywhere in this file.
        /// </summary>
        private decimal payableOld = 0;
        #region 参数
        Image img = null;
        /// <summary>
        /// 销售类
        /// </summary>
        BizSale bizSale = new BizSale();
        /// <summary>
        /// Sale-order business object, created with the form for the form's whole lifetime.
        /// </summary>
        BizSaleOrder bizSaleOrder = new MILELOR.Cloud.POS.BLL.BizSaleOrder();
        /// <summary>
        /// 请等待
        /// </summary>
        FrmWait frmwait = null;
        /// <summary>
        /// 销售主表
        /// </summary>
        pos_master master = null;

        /// <summary>
        /// 订单数据主表
        /// </summary>
        pos_master cMaster = null;

        /// <summary>
        /// 支付对像
        /// </summary>
        List<pos_pay> pays = null;

        /// <summary>
        /// 定金支付对像
        /// </summary>
        List<pos_pay> cpays = null;

        /// <summary>
        /// Thread field for printing; this file declares it but does not start it.
        /// </summary>
        System.Threading.Thread thdPrint;

        /// <summary>
        /// Public so the caller can set it on the form.
        /// </summary>
        public pos_poison poison;

        /// <summary>
        /// Public so the caller can hand order details to the form.
        /// </summary>
        public PayDisplayOrderInfo payDisplay;

        /// <summary>
        /// Static, so one value is shared by every FrmPay instance and is kept after a form closes.
        /// </summary>
        public static decimal disAmtNew;

        /// <summary>
        /// Set to DateTime.Now at the end of a successful FrmPay_Load. It stays at its default if
        /// loading throws first.
        /// </summary>
        public DateTime loadDate;

        /// <summary>
        /// 付款金额
        /// </summary>
        decimal tmpPayable = 0;

        /// <summary>
        /// 小费储值卡充值
        /// </summary>
        string tokenNo = string.Empty;
        /// <summary>
        /// token(礼品卡)
        /// </summary>
        List<string> tokenList = new List<string>();
        /// <summary>
        /// Holds vip_tokenResult entries alongside tokenList; this file only creates it as an empty
        /// list.
        /// </summary>
        List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();
        //流水号
        int iFlow = 1;

        //支付是否完成
        bool isOk = false;

        /// <summary>
        /// Starts at 0; the whole-order rate is kept separately in disrebate, which starts at 1.
        /// </summary>
        decimal discount = 0;

        /// <summary>
        /// btnChangePay and btnRetuPay set this to false right before calling Pay(false).
        /// </summary>
        bool isSync = true;

        //支付唯一验证
        public string payId = "";

        /// <summary>
        /// Member flows copy vip_no into this field before Pay(false), tying the payment to the
        /// member's card.
        /// </summary>
        string cardNo = "";

        //会员卡号
        public string vip_no_history = string.Empty;

        //操作时间
        string operDate = string.Empty;

        /// <summary>
        /// One of a group of per-payment-type flags that all start as true.
        /// </summary>
        bool zhifubKey = true;
        bool weiXinKey = true;
        bool bwPayKwy = true;
        bool vipPayKey = true;
        bool vipQianKey = true;
        bool giftTokeKey = true;
        bool bankPayKey = true;
        bool sfPayKey = true;
        bool couponVerify = true;

        //支付方式
        string payWay = "100";

        /// <summary>
        /// Starts empty; this file adds no entries to it.
        /// </summary>
        List<vip_tokenResult> retlist = new List<vip_tokenResult>();
        #endregion
        #region  公用函数
        /// <summary>
        /// 收银界面传过来的集合
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        /// <summary>
        /// 订单信息专用的商品
        /// </summary>
        public List<pos_detail_pc> DetailPC { get; set; }
        /// <summary>
        /// 主付款金额
        /// </summary>
        public decimal mainPayable { get; set; }
        /// <summary>
        /// 应付款总额
        /// </summary>
        public decimal payable { get; set; }
        /// <summary>
        /// 优惠后的应付款金额
        /// </summary>
        public decimal disPayable { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal TmpPayable
        {
            // Read-only for callers. Inside the form, the member flows set tmpPayable to the
            // amount confirmed in their dialogs.
            get
            {
                // Returns the amount of the last member payment confirmed in a dialog, or 0 if
                // none was made.
                return tmpPayable;
            }
        }

        /// <summary>
        /// btnChangePay and btnRetuPay compare this with payedAmt to decide whether to call
        /// IsSheetRoundEnd(false).
        /// </summary>
        private decimal paid
        {
            get;
            set;
        }

        /// <summary>
        /// Private auto-property with no reads or writes in this file.
        /// </summary>
        private decimal change
        {
            get;
            set;
        }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string ReMark { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo
        {
            // Plain auto-property. The member card number used for payments comes from
            // vipInfo.vip_no, not from this property.
            get;
            set;
        }

        /// <summary>
        /// 充值用户
        /// </summary>
        public string UserId
        {
            // Plain auto-property, set by the caller.
            get;
            set;
        }

        /// <summary>
        /// 条码
        /// </summary>
        public string ScanBarcode { get; set; }

        /// <summary>
        /// Public event that other code can subscribe to; this file does not raise it.
        /// </summary>
        public event ItemDiscounteEventHandle ItemDiscount;
        /// <summary>
        /// OrgSheetNo
        /// </summary>
        public string OrgSheetNo
        {
            // Plain auto-property holding the source sheet number given by the caller.
            get; set;
        }
        /// <summary>
        /// Set by the caller; this file does not read it.
        /// </summary>
        public List<pos_detail> ChangeDetail { get; set; }
        /// <summary>
        /// 重新挂上次销售表单使用 OrderBarCode
        /// </summary>
        public string pos_frm { get; set; }
        #endregion


        #region  构造函数
        /// <summary>
        /// 销售方式
        /// </summary>
        /// <param name="sellWay"></param>
        /// <param name="vipInfo"></param>
        public FrmPay(SellWay sellWay, vip_infoResult vipInfo)
        {

            // Must run first, because the lines after it touch uPayAmt, which the designer code
            // creates.
            InitializeComponent();
            // Maps the backfilled-sale mode (销售补登) to a normal sale. As a result, the rounding
            // branch in Load and the label switch in InitializeData treat it exactly like 销售.
            this.sellWay = sellWay == SellWay.销售补登 ? SellWay.销售 : sellWay;
            // A null vipInfo is allowed. vip_no and vip_pass then stay empty, and the member flows
            // check vipInfo for null before reading spare balances.
            this.vipInfo = vipInfo;
            if (vipInfo != null)
            {
                vip_no = vipInfo.vip_no;
                vip_pass = vipInfo.vip_pass;
            }
            // Subscribed before the form is shown, so amount edits made during Load already raise
            // saleAmt_Changed.
            uPayAmt.saleAmtChanged += saleAmt_Changed;
        }
        MILELOR.Cloud.POS.Model.SellWay sellWay;
        #endregion

        #region  事件
        /// <summary>
        /// Esc goes down the same path as the Cancel button, with null sender and args.
        /// </summary>
        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }
        #region  扫描键
        /// <summary>
        /// 启动勾子
        /// </summary>
        private void StartScanerHook()
        {
            try
            {
            }
            catch (Exception ex)
            {
                // Logs the exception instead of rethrowing it, so the form keeps running.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 卸载扫描条码事件
        /// </summary>
        private void StopScanerHook()
        {
        }


        /// <summary>
        /// 扫描事件
        /// </summary>
        string enterStr = string.Empty;
        /// <summary>
        /// Holds the keypad amount as it was before the current keystroke is appended.
        /// </summary>
        string payStr = string.Empty;
        /// <summary>
        /// False until the first keystroke, which clears the prefilled amount instead of appending
        /// to it.
        /// </summary>
        bool isFirst = false;


        #endregion

     
        /// <summary>
        /// Sets up the form once, before the user can act. Any exception is shown in lblMsg and
        /// logged, and the form stays open.
        /// </summary>
        private void FrmPay_Load(object sender, EventArgs e)
        {
            try
            {
                this.btnSubItemUpPage.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.uppageNew;
                this.btnSubItemNextPage.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.nextpageNew;
                this.btnDel.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.del2;
                this.btnDel.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.del2;

                // Keeps the unrounded amount, because RoundBySheet below may overwrite payable.
                orgSheetAmt = payable;
                mainPayable = payable; //应付
                // When this setting is "1", the fresh-order check below can undo the rounding.
                string vpaynotamtml = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("vpaynotamtml", false);
                onlyCashRound = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("onlyCashRound", false);
                // Null-conditional: when PosPay is null the comparison is false, so the gift-card
                // branch below is tried instead.
                if (PosPay?.Count > 0)
                    payedAmt = PosPay.Sum(t => t.pay_amt).ToDecimal();
                else if (sellWay == SellWay.礼金卡)//新增判断成礼金卡时，之前出现PayPamt为空的情况
                {
                    // For gift cards (礼金卡) with no earlier payments, the caller-supplied totalAmt
                    // counts as already paid.
                    payedAmt = totalAmt;
                }

                // Returns (销售退货) round only when returned-goods rounding is on and onlyCashRound
                // is "1". Every other sell way always goes through RoundBySheet.
                if (sellWay == SellWay.销售退货)
                {
                    if (base.setupSet.setupOpSet.IsMLByRetGoods && onlyCashRound == "1")
                    {
                        RoundBySheet();
                    }
                }
                else
                {
                    RoundBySheet();
                }

                //生鲜订单，零头自动挂帐的情况下
                if (!string.IsNullOrWhiteSpace(ScanBarcode) && !ScanBarcode.Contains("WZF") && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("502") && vpaynotamtml == "1")
                {
                    //只收现金进位最小面值
                    if (onlyCashRound != "1")
                    {
                        // Puts back the unrounded amount saved before rounding and clears
                        // roundAmt. orgRounAmt keeps the value RoundBySheet stored.
                        payable = mainPayable;
                        roundAmt = 0;
                    }
                }
                // The rounding label shows roundAmt and mlAmt added together.
                this.lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);

                // Must follow the rounding steps, because InitializeData copies payable into the
                // total and pay-amount controls.
                InitializeData();
                LoadBankCard();
                SetQuickKey(payable);
                AdDisplay(true, this.uTotalAmt.sale_amt, this.lblYiShou.Text, this.lblDais.Text, "0.00");
                ShowMLAmt(roundAmt.ToStringEx());
                // Set last, so it only records a load that got this far without an exception.
                loadDate = DateTime.Now;
                this.lblMsg.MouseDown += lblMsg_MouseDown;

            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        //移动窗体
        void lblMsg_MouseDown(object sender, MouseEventArgs e)
        {
            // Lets the user drag the whole window by its message label.
            WindowsAPI.MoveForm(this, e);
        }
        #region  四舍五入法

        /// <summary>
        /// 四舍五入法
        /// </summary>
        private void RoundBySheet()
        {
            // Rounding only applies when the setting is exactly "3". Any other value, including
            // empty, leaves payable unchanged.
            string value = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            if (value != "3") return;

            decimal payab = BizPrice.GetPosdecimal(payable);
            // roundAmt is the amount dropped by rounding. If GetPosdecimal turned 12.34 into
            // 12.30, roundAmt would be 0.04. It is negative when the rounded value is higher.
            roundAmt = payable - payab;
            payable = payab;

            // Saved separately because Load can later reset roundAmt to 0.
            orgRounAmt = roundAmt;//保存零头

            display_info d = new display_info();
            d.disCmd = DisCmd.ymd_xz;
            d.disText = new string[] { payable.ToString("0.00") };
            // Passes the rounded amount, formatted to two decimals, to Display.SendDis under the
            // ymd_xz command.
            Display.SendDis(d);

        }
        #endregion
       
        #region  扫码模块

        /// <summary>
        /// 启动任务
        /// </summary>
        private void StartScanCodeTask()
        {
        }
        #endregion

        #endregion

        #region  读取参数并初始化金额
        /// <summary>
        /// 会员暂存金额支付
        /// </summary>
        private void btnChangePay()
        {
            // Pays from the member's chg_amt balance, then moves on to the stored-value step. Any
            // exception falls back to ResetPayWayCardNo.
            try
            {
                // The outstanding amount comes from the label text. A zero or unparsable value
                // falls back to the full payable.
                decimal payMoney = UtilityHandler.ToDecimal(lblDais.Text);
                if (payMoney <= 0)
                {
                    // If payable is also not above zero, a sale stops here with a message. A
                    // return carries on.
                    payMoney = payable;
                }
                if (payMoney <= 0 && sellWay != SellWay.销售退货)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }

                bool isStart = IsSheetRoundStart();
                // In sheet-rounding mode, the amount becomes payable minus payedAmt, whatever the
                // label showed.
                payMoney = isStart ? (payable - payedAmt) : payMoney;


                string vPayChgAmt = BizSystem.GetValue(SysIds.posVipHasZCnotUp, false);
                // xqchgAmt is the fractional part of the amount: for the text "12.35" the digits
                // "35" follow "0.", giving 0.35. It stays 0 when there is no fraction.
                String[] cleft = payMoney.ToStringEx().Split('.');
                decimal xqchgAmt = 0;
                if (cleft.Length == 2 && cleft[1].ToIntEx() > 0)
                {
                    xqchgAmt = ("0." + cleft[1]).ToDecimal();
                }

                // Setting "0" always opens the dialog. Setting "1" opens it only when the balance
                // is below 1, is at least the fraction, and the fraction is positive. For 12.35
                // with chg_amt 0.50 that holds (0.50 ≥ 0.35); with chg_amt 0.20 it does not.
                if (vPayChgAmt == "0" || (vPayChgAmt == "1" && vipInfo.chg_amt < 1 && vipInfo.chg_amt >= xqchgAmt && xqchgAmt > 0))
                {
                    // Set before the dialog opens, so payWay is already "202" even if the dialog
                    // is cancelled.
                    payWay = "202";
                    FrmChangePay frmChg = new FrmChangePay();
                    frmChg.orderAmt = payMoney;
                    frmChg.chgAmt = vipInfo.chg_amt;
                    frmChg.tNum = xqchgAmt;
                    if (frmChg.ShowDialog() == DialogResult.OK)
                    {
                        // The amount taken is whatever the dialog confirms, which can be less than
                        // payMoney.
                        tmpPayable = frmChg.chgAmt;
                        cardNo = vip_no;

                        vip_no_history = vip_no;

                        isSync = false;
                        this.Pay(false);

                        //是否有产权充值
                        if (vipInfo != null && vipInfo.is_spare == "1" &&
                          ((vipInfo.spare_amt - vipInfo.least_amt) > 0 ||
                          sellWay == SellWay.销售退货))
                        {
                            if (BizCommon.GetPosPayWayIsUse("200"))
                            {
                                bntVipPay_Click(null, null);
                            }
                            else
                                ResetPayWayCardNo();
                        }
                        else
                        {
                            ResetPayWayCardNo();
                        }

                    }
                    else
                    {
                        //是否有产权充值
                        if (vipInfo != null && vipInfo.is_spare == "1" &&
                          ((vipInfo.spare_amt - vipInfo.least_amt) > 0 ||
                          sellWay == SellWay.销售退货))
                        {
                            if (BizCommon.GetPosPayWayIsUse("200"))
                            {
                                bntVipPay_Click(null, null);
                            }
                            else
                                ResetPayWayCardNo();
                        }
                        else
                        {
                            ResetPayWayCardNo();
                        }
                    }
                }
                else
                {

                    // This branch skips the chg_amt dialog entirely and goes straight to the
                    // stored-value decision.
                    if (vipInfo != null && vipInfo.is_spare == "1" &&
                          ((vipInfo.spare_amt - vipInfo.least_amt) > 0 ||
                          sellWay == SellWay.销售退货))
                    {
                        if (BizCommon.GetPosPayWayIsUse("200"))
                        {
                            bntVipPay_Click(null, null);
                        }
                        else
                            ResetPayWayCardNo();
                    }
                    else
                    {
                        ResetPayWayCardNo();
                    }

                }

                // Only closes the rounding session once paid equals payedAmt after the chained
                // payments.
                if (isStart && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                // The message tells the cashier the payment is switching to cash.
                // ResetPayWayCardNo then clears the member payment state.
                MessageBoxEx.Show("会员暂存金额支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                Log.Error(ex);
            }

        }
        /// <summary>
        /// 会员返利金额支付
        /// </summary>
        private void btnRetuPay()
        {
            // Pays from the member's retu_amt balance. It can then chain into btnChangePay, which
            // can itself chain into the stored-value payment.
            try
            {
                decimal payMoney = UtilityHandler.ToDecimal(lblDais.Text);
                if (payMoney <= 0)
                {
                    payMoney = payable;
                }
                if (payMoney <= 0 && sellWay != SellWay.销售退货)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }

                bool isStart = IsSheetRoundStart();
                // Same rounding-mode override as in btnChangePay: the remaining amount is payable
                // minus payedAmt.
                payMoney = isStart ? (payable - payedAmt) : payMoney;


                // Unlike btnChangePay, this flow opens its dialog with no setting or fraction
                // check.
                payWay = "203";
                FrmRetuPay frm = new FrmRetuPay();
                frm.orderAmt = payMoney;
                frm.retuAmt = UtilityHandler.ToDecimal(vipInfo.retu_amt);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Records the amount confirmed in the dialog, not the order amount.
                    tmpPayable = frm.retuAmt;
                    cardNo = vip_no;

                    vip_no_history = vip_no;

                    isSync = false;
                    // Next it goes to btnChangePay when chg_amt is positive, the sale is not a
                    // return and pay way "202" is enabled. Otherwise it uses the same stored-value
                    // check as btnChangePay.
                    this.Pay(false);

                    //是否有积分兑换现金金额
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.销售退货 && BizCommon.GetPosPayWayIsUse("202"))
                        btnChangePay();
                    else
                    {

                        //是否有产权充值
                        if (vipInfo != null && vipInfo.is_spare == "1" &&
                          ((vipInfo.spare_amt - vipInfo.least_amt) > 0 ||
                          sellWay == SellWay.销售退货))
                        {
                            if (BizCommon.GetPosPayWayIsUse("200"))
                            {
                                bntVipPay_Click(null, null);
                            }
                            else
                                ResetPayWayCardNo();
                        }
                        else
                        {
                            ResetPayWayCardNo();
                        }
                    }
                }
                else
                {
                    //是否有积分兑换现金金额
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.销售退货 && BizCommon.GetPosPayWayIsUse("202"))
                        btnChangePay();
                    else
                    {
                        if (vipInfo != null && vipInfo.is_spare == "1" &&
                              ((vipInfo.spare_amt - vipInfo.least_amt) > 0 ||
                              sellWay == SellWay.销售退货))
                        {
                            if (BizCommon.GetPosPayWayIsUse("200"))
                            {
                                bntVipPay_Click(null, null);
                            }
                            else
                                ResetPayWayCardNo();
                        }
                        else
                        {
                            ResetPayWayCardNo();
                        }
                    }
                }

                // Same condition as in btnChangePay for ending the rounding session.
                if (isStart && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员返利金额支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                Log.Error(ex);
            }
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitializeData()
        {
            // Fills the amount controls and stamps the sale lines. Called from Load after
            // rounding.
            try
            {
                operDate = MILELOR.Utility.DateTimeEx.GetNowLongDate;

                //处理日期带‘周’，导致开窗报错
                string[] sal = operDate.Split(' ');
                // A three-part value such as "date weekday time" keeps only the first and third
                // parts, dropping the middle part.
                if (sal.Length == 3)
                {
                    operDate = sal[0] + " " + sal[2];
                }


                //检查是否为null及格式
                try { Convert.ToDateTime(operDate); } catch (Exception) { operDate = null; }

                // Every sale line gets the same date string. If the string did not parse, the
                // lines get null.
                foreach (pos_detail d in SaleDetail)
                {
                    d.oper_date = operDate;
                }

                // Note that a null SaleDetail throws in the loop above. The catch then shows the
                // message, and the amounts set from here on are skipped.
                uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);

                string payStr = payable.ToString("0.00");
                // The text length picks the font size: 1234.56 is 7 characters and gets 21.5,
                // while 12345.67 is 8 characters and gets the smaller 18.25.
                if (payStr.Length > 7)
                {
                    uTotalAmt.AmtFont = new Font("微软雅黑", 18.25F, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    uTotalAmt.AmtFont = new Font("微软雅黑", 21.5F, System.Drawing.FontStyle.Bold);
                }
                string receiptMoenySet = BizSystem.GetValue("receiptMoenySet", false);

                txtPay.Text = "0.00";
                // Setting "0" shows only the total. Any other value also prefills the payment
                // amount with payable.
                if (receiptMoenySet == "0")
                {
                    uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                }
                else
                    uTotalAmt.sale_amt = uPayAmt.sale_amt = UtilityHandler.TryMath(payable);
                // Sell ways not listed here keep the designer's label text. For returns, the
                // payment amount is always prefilled with payable.
                switch (sellWay)
                {
                    case SellWay.销售:
                        this.lblAmt.Text = "应收:";
                        break;
                    case SellWay.销售退货:
                        this.lblAmt.Text = "应退:";
                        uPayAmt.sale_amt = UtilityHandler.TryMath(payable);
                        break;
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }
        #endregion

        #region  启动扫描枪接收付款码
        //监听扫描事件
        ScanerHook listener = new ScanerHook();
        /// <summary>
        /// Text buffer declared with the scanner hook objects; this file does not read it.
        /// </summary>
        string codes = string.Empty;
        bool isPayCode = false;
        /// <summary>
        /// Pay-code hook object created with the form.
        /// </summary>
        BizPayCodeHook hook = new BizPayCodeHook();
        #region  扫描键
        /// <summary>
        /// 启动勾子
        /// </summary>
        private void Listener_ScanerCodeEvent(int code)
        {
            try
            {
                // Turns a character code into its digit by subtracting 48: code 53 gives "5".
                enterStr = string.Format("{0}", code - 48);
                // The first keystroke wipes the prefilled amount, so typing replaces it instead of
                // appending.
                if (!isFirst)
                {
                    txtPay.Text = uPayAmt.sale_amt = "";
                }
                payStr = uPayAmt.sale_amt;
                if (enterStr == "." && payStr.Contains("."))
                    return;
                // A lone "0" or "-0" is replaced, not appended to. A return puts the minus sign
                // first: "-0" followed by 7 becomes "-7".
                if (payStr == "0" || payStr == "-0")
                {
                    if (sellWay == SellWay.销售退货)
                        txtPay.Text = uPayAmt.sale_amt = "-" + enterStr;
                    else
                        txtPay.Text = uPayAmt.sale_amt = enterStr;
                }
                else
                {
                    // On returns, a missing minus sign is added while appending: "12" followed by
                    // 3 becomes "-123".
                    if (sellWay == SellWay.销售退货 && payStr.IndexOf("-") == -1)
                        txtPay.Text = uPayAmt.sale_amt = "-" + payStr + enterStr;
                    else
                        txtPay.Text = uPayAmt.sale_amt = payStr + enterStr;
                }
                // From now on, keystrokes append to the current amount.
                isFirst = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 扫面付款
        /// </summary>
        /// <param name="bPayCode"></param>
        /// <param name="payCode"></param>
        private void Listener_ScanerPayCodeEvent(bool bPayCode, string payCode)
        {
        }

        #endregion

        #region  券码
        /// <summary>
        /// 是否是券码 
        /// </summary>
        bool isCoupon = false;



        #endregion

        #endregion
        /// <summary>
        /// Member-info business object created with the form.
        /// </summary>
        BizVipInfo bizVip = new BizVipInfo();
        DisType disType = DisType.None;
        /// <summary>
        /// Starts as true; this file never changes it.
        /// </summary>
        bool isListen = true;
        int allWidth = 0;

        #region  设置键盘上下页
        /// <summary>
        /// 1-based number of the bank-card page shown now. SetButtonView shows cards
        /// (iPageIndex-1)*3+1 to iPageIndex*3.
        /// </summary>
        private int iPageIndex = 1;
        /// <summary>
        /// Despite its name, this holds the page count worked out in LoadBankCard. The page size
        /// itself is fixed at three.
        /// </summary>
        private int iPageSize = 1;

        private MILELOR.Cloud.POS.DAL.DalItemInfo dalItemInfo = new MILELOR.Cloud.POS.DAL.DalItemInfo();

        /// <summary>
        /// 加载银行卡
        /// </summary>
        private void LoadBankCard()
        {
            // Adds one UBankCard per pay card, then sets which page is visible and the function
            // keys.
            List<MILELOR.Cloud.POS.Model.PayCard> cards = MILELOR.Cloud.POS.BLL.BizPay.GetPayCard();
            if (cards == null || cards.Count == 0) return;

            // Rounds the page count up for three cards per page: 6 cards gives 2 pages, 7 cards
            // gives 3.
            if (cards.Count % 3 == 0)
                iPageSize = cards.Count / 3;
            else
                iPageSize = cards.Count / 3 + 1;

            foreach (MILELOR.Cloud.POS.Model.PayCard card in cards)
            {
                // Null entries are skipped, but they still counted toward the page total above.
                if (card == null) continue;

                UBankCard uCard = new UBankCard();
                uCard.BackColor = Color.White;
                uCard.Height = 55;
                uCard.CardName = card.CardName;
                uCard.CardNo = card.CardNo;
                uCard.Dock = DockStyle.Top;
                pnlBankCard.Controls.Add(uCard);
                // All cards share one click handler, which tells them apart by the sender.
                uCard.Click += uCard_Click;
            }
            // Must run after every card is added, because visibility and key numbering depend on
            // the panel's control count.
            SetButtonView();
        }

        /// <summary>
        /// 支付校验
        /// </summary>
        /// <returns></returns>
        private bool IsValidPay()
        {
            // Every call returns true, so no payment is blocked by it.
            return true;
        }

        /// <summary>
        /// 设置银行卡按钮显示及快捷键
        /// </summary>
        private void SetButtonView()
        {
            // Shows only the current page's cards and gives them F3, F2, F1 in that order. A short
            // page counts down from its own size.
            try
            {
                int index = 1;
                // With fewer than three controls, numbering starts at their count: two cards get
                // F2 and F1.
                int keyNo = 3;
                if (pnlBankCard.Controls.Count < 3)
                {
                    keyNo = pnlBankCard.Controls.Count;
                }
                foreach (UBankCard uCard in pnlBankCard.Controls.OfType<UBankCard>())
                {
                    // With iPageIndex 2, indices 4 to 6 are visible.
                    if (index >= (iPageIndex - 1) * 3 + 1 && index <= iPageIndex * 3)
                    {
                        uCard.Visible = true;
                        uCard.KeyCode = "F" + keyNo;
                        keyNo--;
                    }
                    else
                    {
                        uCard.Visible = false;
                        // A hidden card resets the start key to the number of cards on a short
                        // last page. With 7 cards on page 3: 3-(9-7)=1, so card 7 gets F1.
                        if (pnlBankCard.Controls.Count < 3 * iPageIndex)
                            keyNo = 3 - (3 * iPageIndex - pnlBankCard.Controls.Count);
                        else
                            keyNo = 3;
                    }
                    // Counts every UBankCard, hidden or not, so the page window matches the card's
                    // position in the panel.
                    index++;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        #region "获取会员液晶屏显示"
        /// <summary>
        /// Filled from vipInfo in the constructor. The member flows copy it into cardNo and
        /// vip_no_history.
        /// </summary>
        string vip_no = string.Empty;
        string vip_pass = string.Empty;
        string payName = string.Empty;

        /// <summary>
        /// 支付成功页面关毕
        /// </summary>
        bool finish = false;
        /// <summary>
        /// 找零
        /// </summary>
        public decimal zhaol = 0;

        /// <summary>
        /// 刷新会员信息
        /// </summary>
        vip_infoResult vipInfo = null;

        /// <summary>
        /// 打印发票相关信息
        /// </summary>
        public string invoinceQrCode = string.Empty;

        /// <summary>
        /// 发票打印
        /// </summary>
        public bool isPrintInvoinceQrCode = false;
        #endregion

        #region 整单打折
        /// <summary>
        /// Whole-order discount rate, starting at 1 (no discount).
        /// </summary>
        decimal disrebate = 1;
        #endregion
        #region  四舍五入
        /// <summary>
        /// 零头
        /// </summary>
        decimal roundAmt = 0;

        /// <summary>
        /// Added to roundAmt for the rounding label. It starts at 0 and is not changed in this
        /// file.
        /// </summary>
        decimal mlAmt = 0;

        //零头
        decimal orgRounAmt = 0;
        //大小票都 表单原始金额
        decimal orgSheetAmt = 0;
        //已付款金额；
        decimal payedAmt = 0;

        /// <summary>
        /// Setting read in Load. "1" enables rounding on returns and keeps the rounding on fresh
        /// orders.
        /// </summary>
        string onlyCashRound = string.Empty;
        #endregion

        /// <summary>
        /// Starts at 0 and is not changed in this file.
        /// </summary>
        private int DebtCount = 0;
        /// <summary>
        /// Earlier payments set by the caller. Their pay_amt sum becomes payedAmt in Load.
        /// </summary>
        public List<pos_pay> PosPay = null;
        string paytype = string.Empty;

        //零时表单信息是否已经为挂上次销售补打标签；
        public bool isPickUpOrder = false;//false 挂上次  true 销售补打

        //是否订金补差价
        public decimal totalAmt = 0;

        /// <summary>
        /// 是否检查开票时间
        /// </summary>
        bool isCheckPosReceiptTimes = false;

        #region  控件
        /// <summary>
        /// Designer-created controls. They are only valid after InitializeComponent has run in the
        /// constructor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.DataGridView dgvPayDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpayway;
        private System.Windows.Forms.Timer timer1;
        private PanelLine pnlPayType;
        private PanelLine pnlRight;
        private PanelLine pnlLeft;
        private Bntex btnvipDebt;
        private Bntex btnToken;
        private Bntex btnBank;
        private Bntex bntVipPay;
        private Bntex btnBWPay;
        private Bntex btnWeiXin;
        private Bntex btnZhifb;
        private Bntex btnDiscount;
        private Bntex btnCancel;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label lblZhaol;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label lblDais;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label lblYiShou;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblRoundAmt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlDis;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel7;
        private UserAmt uTotalAmt;
        private System.Windows.Forms.Label lblAmt;
        private PanelLine panelLine1;
        private PanelLine pnlNoControl;
        private TextBoxEx txtPay;
        private PanelLine pnlControl;
        private UserAmt uPayAmt;
        private Bntex btnDel;
        private Bntex btnML;
        private Bntex btnSubItemNextPage;
        private Bntex btnSubItemUpPage;
        private Bntex bntex1;
        private Bntex bntex4;
        private Bntex bntex2;
        private Bntex bntex3;
        private Bntex btnPay;
        private Bntex btnnum9;
        private Bntex btnnum6;
        private Bntex btnnum5;
        private Bntex btnnum1_;
        private Bntex btnnum8;
        private Bntex btnnum2;
        private Bntex btnnum3;
        private Bntex btnnum4;
        private Bntex btnnum7;
        private Bntex btnnum0;
        private Bntex btnnum1;
        private PanelLine panelLine2;
        private PanelLine panelLine3;
        private PanelLine panelLine4;
        private PanelLine panelLine6;
        private PanelLine panelLine7;
        /// <summary>
        /// Holds the UBankCard controls added by LoadBankCard. SetButtonView pages through them by
        /// counting this panel's controls.
        /// </summary>
        private PanelLine pnlBankCard;
        private PanelLine panelLine10;
        private PanelLine panelLine8;
        private PanelLine panelLine5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlowId;
        private System.Windows.Forms.DataGridViewTextBoxColumn paywayIsIntegral;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpaywayname;
        private System.Windows.Forms.DataGridViewTextBoxColumn colrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn payAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn disAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colcard;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpaywayid;
        private System.Windows.Forms.DataGridViewTextBoxColumn paymemo;
        #endregion
    }
}
