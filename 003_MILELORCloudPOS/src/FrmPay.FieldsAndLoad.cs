/*
 * Holds the payment form's state and its load-time and member-payment logic. The constructor
 * stores the sale mode and member record. On load, the payable is optionally rounded by
 * configuration, the customer display and amount labels are filled, and the quick-pay card panel
 * is built with three cards per page and F-key labels. A digit-key handler builds the typed amount
 * string in uPayAmt and txtPay. The member-payment helpers set payWay, cardNo, vip_no_history,
 * isSync and tmpPayable before calling Pay(false), then chain to the next member method or reset
 * to the cash code "100".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Pub;
using System.Threading;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        #region DLL 继承
        /// <summary>
        /// Win32 imports from user32.dll: ReleaseCapture releases mouse capture held by a window of
        /// the calling thread, and SendMessage sends a window message synchronously to the given
        /// handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="hwnd">句柄</param>
        /// <param name="wMsg">消息类型</param>
        /// <param name="wParam">高字节存放附件信息</param>
        /// <param name="lParam">高字节存放附件信息</param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion

        #region 控件
        /// <summary>
        /// Designer container for the form's components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label label9;
        private Label lblMsg;
        private DataGridView dgvPayDetail;
        private DataGridViewTextBoxColumn colpayway;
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
        private Panel panel11;
        private Label lblZhaol;
        private Label label4;
        private Panel panel9;
        private Label lblDais;
        private Label label3;
        private Panel panel13;
        private Label lblYiShou;
        private Label label6;
        private Panel panel4;
        private Label lblRoundAmt;
        private Label label2;
        private Panel pnlDis;
        private Label lblDiscount;
        private Label label8;
        private Panel panel7;
        private UserAmt uTotalAmt;
        private Label lblAmt;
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
        private PanelLine pnlBankCard;
        private PanelLine panelLine10;
        private PanelLine panelLine8;
        private PanelLine panelLine5;
        private DataGridViewTextBoxColumn colFlowId;
        private DataGridViewTextBoxColumn paywayIsIntegral;
        private DataGridViewTextBoxColumn pay_type;
        private DataGridViewTextBoxColumn colpaywayname;
        private DataGridViewTextBoxColumn colrate;
        private DataGridViewTextBoxColumn colPayAmt;
        private DataGridViewTextBoxColumn payAmt;
        private DataGridViewTextBoxColumn disAmt;
        private DataGridViewTextBoxColumn colcard;
        private DataGridViewTextBoxColumn colpaywayid;
        private DataGridViewTextBoxColumn paymemo;
        #endregion

        #region 属性
        /// <summary>
        /// 销售单明细
        /// </summary>
        public List<pos_detail> SaleDetail
        {
            get;
            set;
        }

        /// <summary>
        /// 销售取货明细
        /// </summary>
        public List<pos_detail_pc> DetailPC
        {
            get;
            set;
        }

        /// <summary>
        /// 主销售单金额 用来连打小票
        /// </summary>
        public decimal mainPayable { get; set; }

        /// <summary>
        /// 应付
        /// </summary>
        public decimal payable { get; set; }

        /// <summary>
        /// 打折后的金额
        /// </summary>
        public decimal disPayable { get; set; }

        /// <summary>
        /// 已付
        /// </summary>
        private decimal paid { get; set; }

        /// <summary>
        /// 找零
        /// </summary>
        private decimal change { get; set; }

        /// <summary>
        /// Backing field for TmpPayable. btnChangePay and btnRetuPay set it to the amount confirmed
        /// in their dialogs just before calling Pay(false).
        /// </summary>
        private decimal tmpPayable = decimal.Zero;

        /// <summary>
        /// 销售小票退出时暂时保留的金额
        /// </summary>
        public decimal TmpPayable
        {
            get { return tmpPayable; }
        }

        /// <summary>
        /// 销售单号
        /// </summary>
        public string SheetNo
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string ReMark { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string VipNo
        {
            get;
            set;
        }
        /// <summary>
        /// 扫描条码
        /// </summary>
        public string ScanBarcode { get; set; }

        /// <summary>
        /// 单品折扣返回
        /// </summary>
        public event ItemDiscounteEventHandle ItemDiscount;

        /// <summary>
        ///  原始销售 不能再次修改
        /// </summary>
        public string OrgSheetNo
        {
            get;
            set;
        }

        /// <summary>
        /// 更改商品明细后重新提取只取明细信息
        /// </summary>
        public List<pos_detail> ChangeDetail
        { get; set; }


        /// <summary>
        /// FrmSale 为销售窗口退出；RetuSale退货窗口退出
        /// </summary>
        public string pos_frm
        {
            get;
            set;
        }

        #endregion

        #region 变量定义
        /// <summary>
        /// Form-wide working state. Most of these fields are read or changed by the payment
        /// handlers as well as by the load code below.
        /// </summary>
        Image img = null;
        BizSale bizSale = new BizSale();
        BizSaleOrder bizSaleOrder = new BizSaleOrder();
        decimal payableOld;
        FrmWait frmwait;
        Result result;
        Thread thdPrint;
        string tokenNo = string.Empty;
        private List<string> tokenList = new List<string>();     //暂存回写token list
        private List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();
        int iFlow = 1;

        bool isOk = false;

        decimal discount =+0M;
        /// <summary>
        /// btnChangePay and btnRetuPay set this to false before their Pay(false) call.
        /// </summary>
        bool isSync = true;                         //是否是实时交易 true 实时；false 脱机
        public string payId = string.Empty;         //支付单号 一笔交易使用一个支付单号
        string cardNo = string.Empty;               //会员卡号
        public string vip_no_history = string.Empty;//历史会员卡号
        string operDate = string.Empty;             //实际操作员填写的销售日期

        decimal disrebate = 1M;                     //上报打破折扣
        /// <summary>
        /// Set on load to the payable minus its rounded value. For example, if
        /// BizPrice.GetPosdecimal turns 12.37 into 12.30, this becomes 0.07 and the payable becomes
        /// 12.30.
        /// </summary>
        decimal roundAmt = +0M;                     //舍位金额
        /// <summary>
        /// Added to roundAmt when lblRoundAmt is filled on load.
        /// </summary>
        decimal mlAmt = +0M;                        //抹零金额

        /// <summary>
        /// Count of debt payments, starting at zero.
        /// </summary>
        int DebtCount = 0;                          //挂欠支付的次数

        /// <summary>
        /// 付款明细
        /// </summary>
        public List<MILELOR.Cloud.POS.Model.pos_pay> PosPay = null;
        List<pos_pay> pays;
        List<pos_pay> cpays;

        pos_master master;
        pos_master cMaster;
        string paytype = string.Empty;

        /// <summary>
        /// 取货单标记
        /// </summary>
        public bool isPickUpOrder = false;

        /// <summary>
        /// 交易总金额 针对使用 牡丹Token支付的总交易发送
        /// </summary>
        public decimal totalAmt = decimal.Zero;

        bool isCheckPosReceiptTimes = false;

        /// <summary>
        /// support 二 维 码支 付 flag
        /// </summary>
        bool zhifubKey = true;
        bool weiXinKey = true;
        bool bwPayKwy = true;
        bool vipPayKey = true;
        bool vipQianKey = true;
        bool giftTokeKey = true;
        bool bankPayKey = true;
        /// <summary>
        /// support add sf
        /// </summary>
        bool sfPayKey = true;
        /// <summary>
        /// support add coupon Verify
        /// </summary>
        bool couponVerify = true;


        /// <summary>
        /// Current payment-way code. The member-payment paths set their own codes and put this back
        /// to "100" whenever they end without a member payment or throw.
        /// </summary>
        string payWay = "100";      //默认值 现金支付

        string vip_no = string.Empty;
        string vip_pass = string.Empty;
        string payName = string.Empty;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool finish = false;

        #region 会员积分返利
        /// <summary>
        /// Public value that starts at zero.
        /// </summary>
        public decimal zhaol = 0M;
        #endregion

        #region 会员信息
        vip_infoResult vipInfo = null;
        #endregion

        #region 二维码扫描
        /// <summary>
        /// Scanner hook instance created with the form.
        /// </summary>
        ScanerHook listener = new ScanerHook();

        string codes = string.Empty;

        /// <summary>
        /// 收到的数据是否是二维码 
        /// </summary>
        bool isPayCode = false;
        Thread taskScanCode = null;

        BizPayCodeHook hook = new BizPayCodeHook();
        #endregion

        #region 支付卡信息
        /// <summary>
        /// One-based page of quick-pay cards. SetButtonView shows the cards whose one-based index
        /// lies from (iPageIndex-1)*3+1 to iPageIndex*3.
        /// </summary>
        int iPageIndex = 1;
        /// <summary>
        /// Page count, computed in LoadBankCard as the card count divided by three, rounded up.
        /// Seven cards give 3 pages and six give 2.
        /// </summary>
        int iPageSize = 1;
        bool isCoupon = false;
        #endregion

        /// <summary>
        /// 扫描枪扫描数值
        /// </summary>
        string enterStr = string.Empty;
        /// <summary>
        /// 收银界面输入的金额
        /// </summary>
        string payStr = string.Empty;
        /// <summary>
        /// False until the first digit key. The first key clears the prefilled amount so the typed
        /// value replaces it instead of being appended to it.
        /// </summary>
        bool isFirst = false;
        #endregion

        DisType disType = DisType.None;
        decimal disValue = decimal.Zero;

        /// <summary>
        /// Starts true.
        /// </summary>
        bool isListen = true;

        List<vip_tokenResult> retlist = new List<vip_tokenResult>();   //待退回的卡

        int allWidth = 0;
        #region 收银支付显示单
        public PayDisplayOrderInfo payDisplay;

        #endregion

        #region 退款申请
        public pos_poison poison = null;
        #endregion


        #region 会员超额返利
        /// <summary>
        /// Static, so the value is shared by every FrmPay instance and persists between forms.
        /// </summary>
        public static decimal disAmtNew = +0m;
        #endregion

        /// <summary>
        /// 显示界面加载的时间
        /// </summary>
        public DateTime loadDate = DateTime.Now;

        /// <summary>
        /// Defaults to a normal sale. The constructor overwrites it.
        /// </summary>
        SellWay sellWay = SellWay.Sell;         //销售方式


        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="sellWay">销售方式</param>
        /// <param name="vipInfo">会员信息</param>
        public FrmPay(SellWay sellWay, vip_infoResult vipInfo)
        {
            // InitializeComponent has to run first so the designer controls exist before any later
            // code touches them.
            InitializeComponent();
            // A RetuProduct sell way is stored as Sell, so the rest of the form treats it like a
            // normal sale, including the "应收" label and the rounding rule.
            this.sellWay = sellWay == SellWay.RetuProduct ? SellWay.Sell : sellWay;
            this.vipInfo = vipInfo;
            // Without a member record, vip_no and vip_pass stay empty strings.
            if (vipInfo != null)
            {
                vip_no = vipInfo.vip_no;
                vip_pass = vipInfo.vip_pass;
            }
        }

        /// <summary>
        /// Esc runs the cancel button's handler with a null sender and null event args.
        /// </summary>
        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        /// <summary>
        /// 启动扫码枪监听事件 
        /// </summary>
        private void StartScanerHook()
        {
            try
            {

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 停止扫码枪监听
        /// </summary>
        private void StopScanerHook()
        {
        }

        /// <summary>
        /// 扫码枪错误事件
        /// </summary>
        /// <param name="code"></param>
        private void Listener_ScanerCodeEvent(int code)
        {
            try
            {
                string str = uPayAmt.sale_amt;
                // Maps character codes 48 to 57 ('0' to '9') to the matching single-digit string
                // in enterStr.
                switch (code)
                {
                    case 48:
                        enterStr = "0";
                        break;
                    case 49:
                        enterStr = "1";
                        break;
                    case 50:
                        enterStr = "2";
                        break;
                    case 51:
                        enterStr = "3";
                        break;
                    case 52:
                        enterStr = "4";
                        break;
                    case 53:
                        enterStr = "5";
                        break;
                    case 54:
                        enterStr = "6";
                        break;
                    case 55:
                        enterStr = "7";
                        break;
                    case 56:
                        enterStr = "8";
                        break;
                    case 57:
                        enterStr = "9";
                        break;
                }
                // On the first key, both the text box and uPayAmt are emptied. With 25.00
                // prefilled, pressing 3 gives "3" instead of "25.003".
                if (!isFirst)
                    txtPay.Text = uPayAmt.sale_amt = str = "";
                payStr = uPayAmt.sale_amt;

                // A second decimal point is ignored once the amount already contains one.
                if (enterStr == "." && payStr.IndexOf(".") > -1)
                    return;


                // A lone "0" or "-0" is replaced rather than extended. "0" followed by 5 becomes
                // "5", or "-5" when returning a sale.
                if (payStr == "0" || payStr == "-0")
                {
                    if (sellWay == SellWay.RetuSale)
                        txtPay.Text = uPayAmt.sale_amt = "-" + enterStr;
                    else
                        txtPay.Text = uPayAmt.sale_amt = enterStr;
                }
                else
                {
                    // When returning a sale, a minus sign is put in front if it is missing. "12"
                    // followed by 3 becomes "-123", while "-12" followed by 3 becomes "-123" by
                    // plain appending.
                    if (sellWay == SellWay.RetuSale && payStr.IndexOf("-") == -1)
                        txtPay.Text = uPayAmt.sale_amt = "-" + payStr + enterStr;
                    else
                        txtPay.Text = uPayAmt.sale_amt = payStr + enterStr;
                }
                // From now on, later keys append to the current amount.
                isFirst = true;
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmPay), ex); }

        }

        /// <summary>
        /// 支付二维码扫描事件
        /// </summary>
        /// <param name="isPayCode"></param>
        /// <param name="payCode"></param>
        private void Listener_ScanerPayCodeEvent(bool isPayCode, string payCode)
        {
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPay_Load(object sender, EventArgs e)
        {
            try
            {
                btnSubItemUpPage.BackgroundImage = Resources.uppageNew;
                btnSubItemNextPage.BackgroundImage = Resources.nextpageNew;
                btnDel.BackgroundImage = Resources.del2;
                btnDel.Image = Resources.del2;
                // Captured before the rounding below, so mainPayable keeps the unrounded amount
                // while payable may be reduced.
                mainPayable = payable;

                //当MainPayable 配置抹零的时候 首次显示的应收金额是被抹零的只
                decimal tmp = 0;
                tmp = 0;
                // Rounding is applied to the payable only when this setting is "3".
                string type = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                if (sellWay == SellWay.RetuSale)
                {
                    // When returning a sale, rounding also needs the IsMLByRetGoods setup flag. A
                    // normal sale needs only the setting.
                    if (SysPara.Instance.setupOpSet.IsMLByRetGoods)
                    {
                        if (type == "3")
                        {
                            tmp = BizPrice.GetPosdecimal(this.payable);
                            // The part removed by rounding goes to roundAmt, and payable is
                            // replaced by the rounded value. Everything shown later uses the
                            // rounded figure.
                            roundAmt = this.payable - tmp;
                            this.payable = tmp;

                            // The customer display is sent the rounded payable in two-decimal
                            // format.
                            display_info disinfo = new display_info();
                            disinfo.disCmd = DisCmd.DIS;
                            disinfo.disText = new string[] { this.payable.ToString("0.00") };
                            // Sends the rounded amount to the customer display.
                            Display.SendDis(disinfo);

                        }
                    }
                }
                else
                {
                    if (type == "3")
                    {
                        // Same rounding as the return branch, for every other sell way.
                        tmp = BizPrice.GetPosdecimal(this.payable);
                        roundAmt = this.payable - tmp;
                        this.payable = tmp;

                        // The customer display is sent the rounded payable in two-decimal format.
                        display_info disinfo = new display_info();
                        disinfo.disCmd = DisCmd.DIS;
                        disinfo.disText = new string[] { this.payable.ToString("0.00") };
                        Display.SendDis(disinfo);
                    }
                }
              
                // The label shows roundAmt plus mlAmt, and it is filled before InitializeData
                // runs.
                lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                // Order matters: InitializeData fills the amount labels from the rounded payable,
                // then LoadBankCard builds the card panel, and then the quick keys are set from
                // the same payable.
                InitializeData();
                LoadBankCard();

                SetQuickKey(payable);

                // The display is fed the total and the current paid and due labels, with a change
                // of "0.00".
                AdDisplay(true, uTotalAmt.sale_amt, lblYiShou.Text, lblDais.Text, "0.00");

                #region 抹零
                // Shows only the rounding part, not mlAmt.
                ShowMLAmt(UtilityHandler.ToStringEx(roundAmt));
                #endregion

                loadDate = DateTime.Now;
                Log.WriteDebug("FrmPay窗口加载结束时间" + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                // A failure during load is shown in lblMsg and logged, and the form stays open.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 开启扫码任务事件
        /// </summary>
        private void StartScanCodeTask()
        {

        }

        /// <summary>
        /// 会员积分支付
        /// </summary>
        private void btnChangePay()
        {
            try
            {
                // The amount to pay is the due label. When that is zero or negative, the full
                // payable is used instead.
                decimal eAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (eAmt <= decimal.Zero)
                    eAmt = payable;

                // For a sale, nothing is charged to the member when no positive amount is due.
                // Returns skip this check.
                if (eAmt <= decimal.Zero && sellWay != SellWay.RetuSale)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", Resources.Msg);
                    return;
                }
                // Decides when the dialog below opens: "0" opens it every time, and "1" opens it
                // only under the cents condition.
                string setChange = BizSystem.GetValue("posVipHasZCnotUp", false);

                // Splits the amount at the decimal point to get its fractional part. If 35.60 is
                // formatted as "35.60", arr[1] is "60" and dTNum becomes 0.60. A whole amount
                // leaves dTNum at 0.
                string[] arr = UtilityHandler.ToStringEx(eAmt).Split('.');
                decimal dTNum = 0M;
                if (arr.Length == 2 && UtilityHandler.ToIntEx(arr[1]) > 0)
                    dTNum = UtilityHandler.ToDecimal("0." + arr[1]);

                //暂存+返利 > 支付金额  启动 返利支付界面  2018.12.3 防止支付金额带角分的问题
                if (setChange == "0" ||
                    (setChange == "1" && vipInfo.chg_amt < 1M && vipInfo.chg_amt >= dTNum && dTNum > decimal.Zero))
                {
                    // The payment-way code is set before the dialog opens. Both outcomes below
                    // then overwrite or keep it.
                    payWay = "202";
                    FrmChangePay frmchage = new FrmChangePay();
                    frmchage.orderAmt = eAmt;
                    frmchage.chgAmt = vipInfo.chg_amt;
                    frmchage.tNum = dTNum;
                    // Only a confirmed dialog records a payment.
                    if (frmchage.ShowDialog() == DialogResult.OK)
                    {
                        // The amount confirmed in the dialog, the member's card number, the
                        // offline flag and the payment way are the state Pay(false) runs with.
                        tmpPayable = frmchage.chgAmt;
                        cardNo = vip_no;
                        vip_no_history = vip_no;
                        isSync = false;
                        Pay(false);
                        // After the payment, control goes on to the member stored-value payment
                        // when the member has is_spare "1", a spare balance above least_amt (or
                        // this is a return), and pay way "200" is enabled. Otherwise the code
                        // falls back to "100" with no card.
                        if (vipInfo != null && vipInfo.is_spare == "1"
                            && (vipInfo.spare_amt - vipInfo.least_amt > decimal.Zero || sellWay == SellWay.RetuSale)
                            && BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            payWay = "100";
                            cardNo = string.Empty;
                        }
                    }
                    else
                    {
                        // Cancelling the dialog follows the same fallback as a confirmed payment,
                        // just without calling Pay.
                        if (vipInfo != null && vipInfo.is_spare == "1"
                            && (vipInfo.spare_amt - vipInfo.least_amt > decimal.Zero || sellWay == SellWay.RetuSale)
                            && BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            payWay = "100";
                            cardNo = string.Empty;
                        }
                    }

                }
                else
                {
                    // When the dialog is skipped, the same stored-value check decides between the
                    // member payment and cash.
                    if (vipInfo != null && vipInfo.is_spare == "1"
                        && (vipInfo.spare_amt - vipInfo.least_amt > decimal.Zero || sellWay == SellWay.RetuSale)
                        && BizCommon.GetPosPayWayIsUse("200"))
                        bntVipPay_Click(null, null);
                    else
                    {
                        payWay = "100";
                        cardNo = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception on this path tells the user, then resets the state to the cash
                // code "100" with no card.
                MessageBoxEx.Show("会员暂存金额支付出现异常，转为现金付款！", Resources.Msg);
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 退换货支付
        /// </summary>
        private void btnRetuPay()
        {
            try
            {
                // The amount is the due label, falling back to the full payable when that is zero
                // or negative.
                decimal eAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (eAmt <= decimal.Zero)
                    eAmt = payable;

                // For a sale, nothing is charged to the member when no positive amount is due.
                // Returns skip this check.
                if (eAmt <= decimal.Zero && sellWay != SellWay.RetuSale)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", Resources.Msg);
                    return;
                }
                // The payment-way code is set before the dialog opens.
                payWay = "203";
                FrmRetuPay frmretu = new FrmRetuPay();
                frmretu.orderAmt = eAmt;
                // The member's retu_amt is converted to decimal and passed to the dialog as the
                // available amount.
                frmretu.retuAmt = UtilityHandler.ToDecimal(vipInfo.retu_amt);
                // Only a confirmed dialog records a payment.
                if (frmretu.ShowDialog() == DialogResult.OK)
                {
                    // The confirmed amount, the card number, the offline flag and the payment way
                    // are set before Pay(false), as in btnChangePay.
                    tmpPayable = frmretu.retuAmt;
                    cardNo = vip_no;
                    vip_no_history = vip_no;
                    isSync = false;
                    Pay(false);
                    // Member methods are chained in the order retu_amt, then chg_amt through
                    // btnChangePay (sales only, when "202" is enabled), then the stored balance,
                    // and finally cash "100".
                    if (vipInfo != null && vipInfo.chg_amt > decimal.Zero && sellWay != SellWay.RetuSale && BizCommon.GetPosPayWayIsUse("202"))
                        btnChangePay();
                    else
                    {
                        if (vipInfo != null && vipInfo.is_spare == "1"
                            && (vipInfo.spare_amt - vipInfo.least_amt > decimal.Zero || sellWay == SellWay.RetuSale)
                            && BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            payWay = "100";
                            cardNo = string.Empty;
                        }
                    }
                }
                else
                {
                    // Cancelling the dialog follows the same chain, without calling Pay.
                    if (vipInfo != null && vipInfo.chg_amt > decimal.Zero && sellWay != SellWay.RetuSale && BizCommon.GetPosPayWayIsUse("202"))
                        btnChangePay();
                    else
                    {
                        if (vipInfo != null && vipInfo.is_spare == "1"
                            && (vipInfo.spare_amt - vipInfo.least_amt > decimal.Zero || sellWay == SellWay.RetuSale)
                            && BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            payWay = "100";
                            cardNo = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception resets the state to cash with no card.
                MessageBoxEx.Show("会员返利金额支付出现异常，转为现金付款！", Resources.Msg);
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 初始化付款信息
        /// </summary>
        private void InitializeData()
        {
            try
            {
                // When the current long date splits on spaces into three parts, the middle part is
                // dropped: "A B C" becomes "A C".
                operDate = DateTimeEx.GetNowLongDate;
                string[] f = operDate.Split(' ');
                if (f.Length == 3)
                {
                    operDate = f[0] + " " + f[2];
                }

                // If the result cannot be parsed by Convert.ToDateTime, operDate becomes null, and
                // the sale details are stamped with null.
                try
                {
                    DateTime dDate = Convert.ToDateTime(operDate);
                }
                catch (Exception)
                {
                    operDate = null;
                }
                // Every sale detail gets the same operation date. SaleDetail must be set before
                // load, or the loop throws and the outer catch reports the error.
                foreach (pos_detail item in SaleDetail) 
                {
                    item.oper_date = operDate;
                }
                uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                string tmp = payable.ToString("0.00");
                // A smaller font is used when the two-decimal payable is longer than 7 characters.
                // "1234.50" keeps 21.5pt, and "12345.00" gets 18.25pt.
                if (UtilityHandler.ToStringEx(tmp).Length > 7)
                {
                    uTotalAmt.AmtFont = new Font("微软雅黑", 18.25F, FontStyle.Bold);
                }
                else
                {
                    uTotalAmt.AmtFont = new Font("微软雅黑", 21.5F, FontStyle.Bold);
                }                

                // With "0", uPayAmt is not prefilled. Any other value prefills it with the
                // payable.
                string showAmt = BizSystem.GetValue("receiptMoenySet", false);
                if (showAmt == "0")
                {
                    txtPay.Text = "0.00";
                    uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                }
                else
                {
                    txtPay.Text = "0.00";
                    uTotalAmt.sale_amt = uPayAmt.sale_amt = UtilityHandler.TryMath(payable);
                }

                switch (sellWay)
                {
                    case SellWay.Sell:
                        lblAmt.Text = "应收:";
                        break;
                    // A returned sale always prefills uPayAmt with the payable, whatever the
                    // setting above.
                    case SellWay.RetuSale:
                        lblAmt.Text = "应退:";
                        uPayAmt.sale_amt = UtilityHandler.TryMath(payable);
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 加载快捷支付方式
        /// </summary>
        private void LoadBankCard()
        {
            // Nothing is built and the page count stays at 1 when the list is null. An empty list
            // gives 0 pages.
            List<PayCard> lstPayCard = BizPay.GetPayCard();
            UBankCard card;
            if (lstPayCard != null)
            {
                // Page count is the card count divided by three, rounded up.
                if (lstPayCard.Count % 3 == 0)
                    iPageSize = lstPayCard.Count / 3;
                else
                    iPageSize = lstPayCard.Count / 3 + 1;
                foreach (PayCard payCard in lstPayCard)
                {
                    if (payCard != null)
                    {
                        // Each non-null card becomes a 55-pixel UBankCard docked to the top of the
                        // panel, and uCard_Click handles its click.
                        card = new UBankCard();
                        card.BackColor = Color.White;
                        card.Height = 55;
                        card.CardName = payCard.CardName;
                        card.CardNo = payCard.CardNo;
                        card.Dock = DockStyle.Top;
                        pnlBankCard.Controls.Add(card);
                        card.Click += new EventHandler(uCard_Click);
                    }
                }

                // Runs once all cards are added, so the first page and its F-key labels reflect
                // the full list.
                SetButtonView();
            }
        }

        /// <summary>
        /// 判断支付的付款方式
        /// </summary>
        /// <returns></returns>
        private bool IsValidPay()
        {
            return true;
        }

        /// <summary>
        /// 设置付款方式
        /// </summary>
        private void SetButtonView()
        {
            try
            {
                // index counts cards from 1. iFlag counts down from 3, or from the card count when
                // there are fewer than three, so visible cards get F3, F2, F1 in panel order.
                int index = 1;
                int iFlag = 3;
                if (pnlBankCard.Controls.Count < 3)
                {
                    iFlag = pnlBankCard.Controls.Count;
                }
                foreach (Control c in pnlBankCard.Controls)
                {
                    if (c is UBankCard)
                    {
                        // A card is shown only when its index falls on the current page. For page
                        // 2, only cards 4 to 6 qualify.
                        if (index >= (iPageIndex - 1) * 3 + 1 && index <= (iPageIndex) * 3)
                        {
                            c.Visible = true;
                            ((UBankCard)c).KeyCode = "F" + iFlag;
                            iFlag--;
                        }
                        else
                        {
                            c.Visible = false;
                            // A hidden card resets the counter for the page's first visible card.
                            // On the last, partial page it starts below 3. With 5 controls on page
                            // 2, iFlag = 3 - (6 - 5) = 2, so cards 4 and 5 get F2 and F1.
                            if (pnlBankCard.Controls.Count < 3 * iPageIndex)
                            {
                                iFlag = 3 - (3 * iPageIndex - pnlBankCard.Controls.Count);
                            }
                            else
                                iFlag = 3;
                        }

                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 设置支付快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetPayKey(object sender, KeyEventArgs e)
        {
            try
            {
                // Uses the same index and iFlag walk as SetButtonView, so the card that receives a
                // key is the one whose label shows that F-key.
                int index = 1;
                int iFlag = 3;
                int iCode = 1;
                if (pnlBankCard.Controls.Count < 3)
                {
                    iFlag = pnlBankCard.Controls.Count;
                }

                #region 设计思想： 定义两个变量进行传递，通过变化i 0 1 2 来清除按键  变化index来表示当前是哪一个种支付方式
                // F1, F2 and F3 select iCode 1, 2 and 3.
                switch (e.KeyCode)
                {
                    case Keys.F1:
                        {
                            iCode = 1;
                            break;
                        }
                    case Keys.F2:
                        {
                            iCode = 2;
                            break;
                        }
                    case Keys.F3:
                        {
                            iCode = 3;
                            break;
                        }
                    default:
                        break;
                }
                #endregion
                foreach (Control c in pnlBankCard.Controls)
                {
                    if (c is UBankCard)
                    {
                        if (index >= (iPageIndex - 1) * 3 + 1 && index <= (iPageIndex) * 3)
                        {
                            // The visible card whose countdown value matches the pressed key gets
                            // uCard_Click, with the key args passed as the event args. With 5
                            // cards on page 1, F3 selects the first card.
                            if (iCode == iFlag)
                            {
                                uCard_Click(c, e);
                            }
                            iFlag--;
                        }
                        else
                        {
                            // Same counter reset as in SetButtonView, so the labels and the key
                            // matching agree on partial pages.
                            if (pnlBankCard.Controls.Count < 3 * iPageIndex)
                            {
                                iFlag = 3 - (3 * iPageIndex - pnlBankCard.Controls.Count);
                            }
                            else
                                iFlag = 3;
                        }

                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

    }
}
