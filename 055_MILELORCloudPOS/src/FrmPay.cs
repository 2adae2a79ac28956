/*
 * Payment form for one POS sale or return. On load it keeps the unrounded payable, can round
 * payable by a system setting and keep the difference as roundAmt, then sends the amount to the
 * customer display and the multi-item display. It then fills the amount labels, builds pages of
 * three bank-card buttons and sets quick keys. The member-balance handlers ask for an amount in a
 * dialog, set payWay, cardNo, tmpPayable and isSync, call Pay(false), and then chain to the next
 * member payment or reset the pay way. payable, SaleDetail, sellWay and vipInfo must be set before
 * the form loads, because loading reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using MILELOR.Utility;
using ZXing;
using ZXing.Common;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// 小票二维码图片
        /// </summary>
        private Image img;

        /// <summary>
        /// Backing field for the bizSale property; stays null until the first read.
        /// </summary>
        private BizSale _bizSale;

        private decimal payableOld;
        /// <summary>
        /// Amount read back from a member-payment dialog after OK, set just before Pay(false) is
        /// called.
        /// </summary>
        private decimal tmpPayable;
        private bool isOk;
        private decimal discount;
        /// <summary>
        /// Difference between the unrounded and the rounded payable, set on load; shown with mlAmt
        /// in lblRoundAmt.
        /// </summary>
        private decimal roundAmt;
        private decimal mlAmt;
        private ControlEx.FrmWait frmwait;
        private pos_master master;
        private pos_master cMaster;
        private List<pos_pay> pays;
        private List<pos_pay> cpays;
        private Thread thdPrint;
        private int DebtCount;
        private bool isCheckPosReceiptTimes;
        public PayDisplayOrderInfo payDisplay;
        public static decimal disAmtNew;
        public DateTime loadDate;
        private SellWay sellWay;
        private bool finish;
        public decimal zhaol;
        private vip_infoResult vipInfo;
        private bool isVPayUseElectronTickt;
        private bool isPayCode;
        private bool isCoupon;
        private bool isFirst;
        private int allWidth;

        #region 控件

        private Panel panel1;
        private Panel panel2;
        private Panel pnlBody;
        private Panel panel6;
        private Panel panel5;
        private Panel panel11;
        private Bntex btnDel;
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
        private Label label4;
        private Label lblZhaol;
        private Panel pnlDis;
        private Label lblDiscount;
        private Label label8;
        private Panel panel13;
        private Label lblYiShou;
        private Label label6;
        private Label label9;
        private Panel panel9;
        private Label lblDais;
        private Label label3;
        private Panel panel7;
        private Label lblAmt;
        private PanelLine pnlNoControl;
        private Bntex bntex1;
        private Bntex bntex4;
        private Bntex bntex3;
        private Bntex bntex2;
        private Panel pnlBankCard;
        private TextBoxEx txtPay;
        private Label lblMsg;
        private DataGridView dgvPayDetail;
        private DataGridViewTextBoxColumn colpayway;
        private Panel panel3;
        private Bntex btnSubItemUpPage;
        private Bntex btnSubItemNextPage;
        private Panel panel4;
        private Label lblRoundAmt;
        private Label label2;
        private Bntex btnML;
        private UserAmt uTotalAmt;
        private PanelLine pnlControl;
        private UserAmt uPayAmt;
        private PanelLine panelLine1;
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
        private DataGridViewTextBoxColumn colFlowId;
        private DataGridViewTextBoxColumn pay_type;
        private DataGridViewTextBoxColumn colpaywayname;
        private DataGridViewTextBoxColumn colrate;
        private DataGridViewTextBoxColumn colPayAmt;
        private DataGridViewTextBoxColumn payAmt;
        private DataGridViewTextBoxColumn disAmt;
        private DataGridViewTextBoxColumn colcard;
        private DataGridViewTextBoxColumn colpaywayid;
        private DataGridViewTextBoxColumn paymemo;
        private DataGridViewTextBoxColumn paywayIsIntegral;
        private DataGridViewTextBoxColumn vpay_type;

        private IContainer components = null;

        #endregion

        /// <summary>
        /// Creates a BizSale on first read; assigning null makes the next read create a new one.
        /// </summary>
        private BizSale bizSale
        {
            get { return _bizSale ?? (_bizSale = new BizSale()); }
            set { _bizSale = value; }
        }

        /// <summary>
        /// 商品明细信息
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        /// <summary>
        /// 商品明细信息
        /// </summary>
        public List<pos_detail_pc> DetailPC { get; set; }

        /// <summary>
        /// 应付金额（会员打折前金额）有零头
        /// </summary>
        public decimal mainPayable { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal payable { get; set; }

        /// <summary>
        /// 会员价支付后的应收
        /// </summary>
        public decimal disPayable { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        private decimal paid { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        private decimal change { get; set; }
        /// <summary>
        /// 功能标记（退单）
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// On load, for pick-up orders, this is compared with "LG" ignoring case to decide whether
        /// rounding is undone.
        /// </summary>
        public string pos_frm { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string ReMark { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }

        /// <summary>
        /// 扫描枪输入的数据（cleanUpWithBarcode）
        /// </summary>
        public string ScanBarcode { get; set; }

        #region 事务

        #region 会员打折事件

        #region ItemDiscount 事件委托

        /// <summary>
        /// Handler that takes a discount type and rate and returns the resulting DiscountItemInfo.
        /// </summary>
        public delegate DiscountItemInfo ItemDiscounteEventHandle(DisType disType, decimal disrebate);
        /// <summary>
        /// 会员使用
        /// </summary>
        public event ItemDiscounteEventHandle ItemDiscount;

        #endregion

        #endregion

        #endregion

        #region 电子小票

        /// <summary>
        /// 退货小票关联单号
        /// </summary>
        public string OrgSheetNo { get; set; }

        public List<pos_detail> ChangeDetail { get; set; }

        private BizSaleOrder bizSaleOrder = new BizSaleOrder();

        private string tokenNo = string.Empty;
        private List<string> tokenList = new List<string>();
        private int iFlow = 1;
        /// <summary>
        /// Set to false by the member-balance handlers before they call Pay(false).
        /// </summary>
        private bool isSync = true;
        public string payId = string.Empty;
        private string cardNo = string.Empty;
        private string operDate = string.Empty;
        private decimal disrebate = 1M;
        /// <summary>
        /// Holds the setting read on load; the value "1" keeps rounding in place even when a
        /// member-card barcode would otherwise undo it.
        /// </summary>
        private string onlyCashRound = string.Empty;

        /// <summary>
        ///使用优惠券
        /// </summary>
        public List<pos_pay> PosPay = null;
        private string paytype = string.Empty;

        //是否是取货单
        public bool isPickUpOrder = false;

        /// <summary>
        /// Used as the already-paid amount for a 补码单 sale when PosPay has no entries.
        /// </summary>
        public decimal totalAmt = 0;


        //判断支付宝，微信等返回的标识页没有数据，可能没返回，继续下一页检查
        private bool zhifubKey = true;
        private bool weiXinKey = true;
        private bool bwPayKwy = true;
        private bool vipPayKey = true;
        private bool vipQianKey = true;
        private bool giftTokeKey = true;
        private bool couponVerify = true;
        private bool bankPayKey = true;
        private bool sfPayKey = true;

        /// <summary>
        /// 支付方式
        /// </summary>
        /// 
        private string payWay = "100";
        private string vip_no = string.Empty;
        private string vip_pass = string.Empty;
        string payName = string.Empty;

        List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();
        string vpayType = string.Empty;

        public string finalOpenId = string.Empty;

        #region 扫描器监听

        ScanerHook listener = new ScanerHook();

        #endregion

        #region 多客显

        /// <summary>
        /// Built once on load from SaleDetail and sent to the multi-item customer display.
        /// </summary>
        List<DisplayItemInfo> listDisplayItems = null;
        /// <summary>
        /// Current bank-card page, counted from 1; SetButtonView and SetPayKey use it to pick the
        /// three visible cards.
        /// </summary>
        int iPageIndex = 1;
        /// <summary>
        /// Number of bank-card pages, set by LoadBankCard as the card count divided by three,
        /// rounded up.
        /// </summary>
        int iPageSize = 1;

        #endregion

        /// <summary>
        /// Copy of roundAmt taken on load; it keeps its value even if roundAmt is later reset to
        /// zero.
        /// </summary>
        decimal orgRounAmt;//原正整零头
        /// <summary>
        /// payable as it was before any rounding on load.
        /// </summary>
        decimal orgSheetAmt;//原单金额;
        /// <summary>
        /// Sum of pay_amt over PosPay, or totalAmt for a 补码单 sale; the member handlers subtract it
        /// when sheet rounding is active.
        /// </summary>
        decimal payedAmt;  //原已付金额
        string enterStr = string.Empty;
        string payStr = string.Empty;

        private BizVipInfo bizVip = new BizVipInfo();
        #endregion

        #region 循环执行的变量
        private DisType disType = DisType.None;

        private bool isListen = true;

        private MILELOR.Cloud.POS.DAL.DalItemInfo dalItemInfo = new DAL.DalItemInfo();

        #endregion

        /// <summary>
        /// Maps 扣库存收银 to 正常销售, so the rest of the form only sees 正常销售. It copies the member number
        /// and password when vipInfo is not null and subscribes saleAmt_Changed to pay-amount
        /// changes.
        /// </summary>
        public FrmPay(SellWay sellWay, vip_infoResult vipInfo)
        {
            InitializeComponent();
            this.sellWay = sellWay == SellWay.扣库存收银 ? SellWay.正常销售 : sellWay;
            this.vipInfo = vipInfo;
            if (vipInfo != null)
            {
                vip_no = vipInfo.vip_no;
                vip_pass = vipInfo.vip_pass;
            }

            uPayAmt.saleAmtChanged += saleAmt_Changed;
        }

        /// <summary>
        /// Esc goes through the same path as the cancel button, with null sender and args.
        /// </summary>
        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        List<vip_tokenResult> retlist = new List<vip_tokenResult>();

        #region 扫描器监听方法
        private void StartScanerHook()
        {
            try
            {

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void StopScanerHook()
        {

        }
        #endregion


        #region 页面加载事件FrmPay_Load
        /// <summary>
        /// 加载时初始化数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPay_Load(object sender, EventArgs e)
        {
            // Any exception here stops the rest of loading; the message goes to lblMsg and the
            // log, and the form stays open partly initialized.
            try
            {
                btnSubItemUpPage.BackgroundImage = Resources.uppage;
                btnSubItemNextPage.BackgroundImage = Resources.nextpage;
                btnDel.BackgroundImage = Resources.del2;
                btnDel.Image = Resources.del2;
                GetGridStyle();
                // Both values are taken before the rounding below changes payable, so mainPayable
                // stays available to undo it.
                orgSheetAmt = payable;
                mainPayable = payable;
                string sheetMlStr = BizSystem.GetValue(Model.SysIds.IsMoneyRudPriceAmt, false);//整、零模式
                string payMlStr = BizSystem.GetValue(Model.SysIds.vpaynotamtml, false);//会员卡支付时按是否为整元处理尾数
                onlyCashRound = BizSystem.GetValue(Model.SysIds.onlyCashRound, false);//现金支付不处理尾数
                // The null-conditional makes a null PosPay fall through to the next check, the
                // same as an empty list.
                if (PosPay?.Count > 0)
                {
                    payedAmt = MILELOR.Utility.UtilityHandler.ToDecimal(PosPay?.Sum(t => t.pay_amt));
                }
                else if (sellWay == SellWay.补码单)
                {
                    payedAmt = totalAmt;
                }
                listDisplayItems = GetItemLst();
                //退货不处理零头
                if (sellWay == SellWay.退单)
                {
                    // Returns are rounded only when IsMLByRetGoods is on; otherwise a return keeps
                    // its exact amount and roundAmt stays zero.
                    if (setupSet.setupOpSet.IsMLByRetGoods)
                    {
                        //是否只处理尾数
                        if (sheetMlStr == "3")
                        {
                            // For example, if GetPosdecimal returned 12.30 for a payable of 12.37,
                            // roundAmt and orgRounAmt would become 0.07 and payable 12.30.
                            decimal intRount = BizPrice.GetPosdecimal(payable);
                            roundAmt = payable - intRount;
                            orgRounAmt = roundAmt;
                            payable = intRount;
                            display_info display = new display_info();
                            display.disCmd = DisCmd.DisMoney;
                            display.disText = new string[] { payable.ToString("0.00") };
                            // Sends the rounded amount, formatted to two decimals, to the customer
                            // display as a money command.
                            Display.SendDis(display);
                        }
                    }
                }
                else
                {
                    //是否只处理尾数
                    if (sheetMlStr == "3")
                    {
                        decimal intRount = BizPrice.GetPosdecimal(payable);
                        roundAmt = payable - intRount;
                        orgRounAmt = roundAmt;
                        payable = intRount;
                        display_info display = new display_info();
                        display.disCmd = DisCmd.DisMoney;
                        display.disText = new string[] { payable.ToString("0.00") };
                        Display.SendDis(display);
                    }
                }

                // Sent after rounding, so the item display shows the rounded payable even if a
                // branch below restores it.
                ShowDisplay.ShowDisplayItem(listDisplayItems, payable.ToStringEx());

                //会员卡支付不处理尾数
                if (!string.IsNullOrWhiteSpace(ScanBarcode) && !ScanBarcode.Contains("WZF") && BizCommon.GetPosPayWayIsUse("502") && payMlStr == "1")
                {
                    if (onlyCashRound != "1")
                    {

                        payable = mainPayable;
                        roundAmt = 0;
                    }
                }
                //到店取货
                if (isPickUpOrder && !string.IsNullOrWhiteSpace(SysPara.LGCompanyId)
                    && !string.IsNullOrWhiteSpace(pos_frm))
                {
                    if (pos_frm.Equals("LG", StringComparison.OrdinalIgnoreCase))
                    {
                        payable = mainPayable;
                        roundAmt = 0;
                    }
                }


                // Written after both undo branches above, so the label shows the rounding that
                // finally applies.
                lblRoundAmt.Text = MILELOR.Utility.UtilityHandler.TryMath(roundAmt + mlAmt);
                // InitializeData and SetQuickKey read payable, so they must run after the rounding
                // adjustments above.
                InitializeData();//初始化信息
                LoadBankCard();//加载银行卡
                SetQuickKey(payable);
                AdDisplay(true, this.uTotalAmt.sale_amt, lblYiShou.Text, lblDais.Text, "0.00");
                ShowMLAmt(roundAmt.ToStringEx());
                // Time the form finished loading.
                loadDate = System.DateTime.Now;
                lblMsg.Text = "按住不动进行拖放";
                // Dragging the message label moves the whole form.
                lblMsg.MouseDown += lblMsg_MouseDown;
                MILELOR.Utility.Log.Debug("FrmPay窗口加载结束时间" + System.DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 移动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblMsg_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this, e);
        }
        #endregion

        void StartScanCodeTask()
        {
        }
        /// <summary>
        /// 获取多客显集合
        /// </summary>
        /// <returns></returns>
        private List<DisplayItemInfo> GetItemLst()
        {
            // A null SaleDetail gives an empty list. Each detail must have real_prc, org_prc,
            // sub_qty and real_amt set, since .Value on an empty nullable throws.
            List<DisplayItemInfo> lst = new List<DisplayItemInfo>();
            if (SaleDetail == null) return lst;
            foreach (pos_detail detail in SaleDetail)
            {
                DisplayItemInfo info = new DisplayItemInfo();
                info.sort = detail.sheet_sort;
                info.itemName = detail.item_name;
                info.itemPrc = detail.real_prc.Value.ToString("0.00");
                info.itemOrg = detail.org_prc.Value.ToString("0.00");
                info.itemUnit = detail.unit_no;
                // Returns always show a leading minus on the absolute value, so a stored quantity
                // of 2 or -2 both show as "-2.000".
                if (sellWay == SellWay.退单)
                {
                    info.itemQty = "-" + Math.Abs(detail.sub_qty.Value).ToString("0.000");
                    info.itemAmt = "-" + Math.Abs(detail.real_amt.Value).ToString("0.00");
                }
                else
                {
                    info.itemQty = detail.sub_qty.Value.ToString("0.000");
                    info.itemAmt = detail.real_amt.Value.ToString("0.00");
                }
                lst.Add(info);
            };
            return lst;
        }

        #region 所有改支事件
        #region 转账（会员支付）

        /// <summary>
        /// Pays from the member's 暂存 balance: asks for an amount, records it with payWay "202",
        /// then offers balance payment or resets the pay way.
        /// </summary>
        private void btnChangePay()
        {
            try
            {
                // A blank or non-positive pending amount falls back to the whole payable; only
                // returns may go on with zero or less.
                decimal payAmt = lblDais.Text.ToDecimal();
                if (payAmt <= 0) payAmt = payable;
                if (payAmt <= 0 && sellWay != SellWay.退单)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }
                // When sheet rounding is active, the amount becomes payable minus payedAmt and the
                // pending label is ignored; for example 100 and 30 give 70.
                bool isRound = IsSheetRoundStart();
                payAmt = isRound ? payable - payedAmt : payAmt;
                payWay = "202";
                FrmChangePay frmChangePay = new FrmChangePay();
                frmChangePay.orderAmt = payAmt;
                // vipInfo is used without a null check; a null vipInfo throws, and the catch
                // switches to cash.
                frmChangePay.chgAmt = vipInfo.chg_amt;
                if (frmChangePay.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only after OK is the amount read back from the dialog and paid.
                    tmpPayable = frmChangePay.chgAmt;
                    frmChangePay.Dispose();
                    cardNo = vip_no;
                    isSync = false;
                    Pay(false);
                    // Chains to member balance payment when is_spare is "1", pay way "200" is
                    // enabled and spare_amt exceeds least_amt, or for any return. Otherwise the
                    // card number is reset. Cancelling the dialog leads to the same choice.
                    if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.退单))
                        if (BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            ResetPayWayCardNo();
                        }
                    else
                    {
                        ResetPayWayCardNo();
                    }
                }
                else
                {
                    frmChangePay.Dispose();
                    if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.退单))
                        if (BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            ResetPayWayCardNo();
                        }
                    else
                    {
                        ResetPayWayCardNo();
                    }
                }
                // If rounding was started and paid still equals payedAmt, nothing new was paid, so
                // the rounding is ended with false.
                if (isRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception exx)
            {
                // Any failure tells the cashier the payment falls back to cash, resets the pay way
                // and logs the exception.
                MILELOR.Cloud.POS.MessageBoxEx.Show("会员暂存金额支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                MILELOR.Utility.Log.Error(exx);
            }
        }
        #endregion

        #region 退还支付

        /// <summary>
        /// Pays from the member's 返利 amount with payWay "203". After OK or cancel it first tries
        /// the 暂存 payment when chg_amt is positive, it is not a return and "202" is enabled.
        /// Otherwise it falls through to the same balance-or-reset choice as btnChangePay.
        /// </summary>
        private void btnRetuPay()
        {
            try
            {
                decimal payAmt = lblDais.Text.ToDecimal();
                if (payAmt <= 0) payAmt = payable;
                if (payAmt <= 0 && sellWay != SellWay.退单)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }

                bool isRound = IsSheetRoundStart();
                payAmt = isRound ? payable - payedAmt : payAmt;
                payWay = "203";
                FrmRetuPay frmReturPay = new FrmRetuPay();
                frmReturPay.orderAmt = payAmt;
                // vipInfo must be non-null here as well; a null value ends in the catch below.
                frmReturPay.retuAmt = vipInfo.retu_amt.ToDecimal();
                if (frmReturPay.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tmpPayable = frmReturPay.retuAmt;
                    frmReturPay.Dispose();
                    cardNo = vip_no;
                    isSync = false;
                    Pay(false);
                    //付款成功是否继续支付
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.退单 && BizCommon.GetPosPayWayIsUse("202")) btnChangePay();
                    else
                    {
                        if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.退单))
                        {
                            if (BizCommon.GetPosPayWayIsUse("200"))
                                bntVipPay_Click(null, null);//开启会员余额支付
                            else
                            {
                                ResetPayWayCardNo();
                            }
                        }
                        else
                        {
                            ResetPayWayCardNo();
                        }
                    }
                }
                else
                {
                    frmReturPay.Dispose();
                    //取消是否继续支付
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.退单 && BizCommon.GetPosPayWayIsUse("202")) btnChangePay();
                    else
                    {
                        if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.退单))
                        {
                            if (BizCommon.GetPosPayWayIsUse("200"))
                                bntVipPay_Click(null, null);
                            else
                            {
                                ResetPayWayCardNo();
                            }
                        }
                        else
                        {
                            ResetPayWayCardNo();
                        }
                    }
                }
                if (isRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception exx)
            {
                MILELOR.Cloud.POS.MessageBoxEx.Show("会员返利金额支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                MILELOR.Utility.Log.Error(exx);
            }
        }
        #endregion
        #endregion

        /// <summary> 初始化页面信息数据
        /// </summary>
        private void InitializeData()
        {

            try
            {
                // When the long date string has three space-separated parts, the middle part is
                // dropped and the first and last are kept.
                operDate = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                string[] date = operDate.Split(' ');
                if (date.Length == 3)
                {
                    operDate = date[0] + " " + date[2];
                }
                try
                {
                    // Only checks that the string parses; if it does not, operDate becomes null
                    // and every detail gets a null oper_date.
                    DateTime dt = Convert.ToDateTime(operDate);
                }
                catch (Exception)
                {
                    operDate = null;
                }
                // A null SaleDetail throws here; the catch shows the message, and the labels below
                // stay unset.
                foreach (pos_detail detail in SaleDetail)
                {
                    detail.oper_date = operDate;
                }
                //应收金额
                uTotalAmt.sale_amt = MILELOR.Utility.UtilityHandler.TryMath(payable);
                //根据付款方式修改其字体大小
                string strPayable = payable.ToString("0.00");
                // For example, "12345.67" has eight characters and gets the smaller font, while
                // "1234.56" keeps the larger one.
                if (strPayable.Length > 7)
                {
                    uTotalAmt.AmtFont = new Font("微软雅黑", 18.25F, FontStyle.Bold);
                }
                else
                {
                    uTotalAmt.AmtFont = new Font("微软雅黑", 21.50F, FontStyle.Bold);
                }
                string receiptMoneySet = BizSystem.GetValue(Model.SysIds.receiptMoenySet, false);
                txtPay.Text = "0.00";
                // With "0" the cashier types the amount received; any other value pre-fills the
                // pay amount with the full payable.
                if (receiptMoneySet == "0")//允许输入小于等于应收金额
                {
                    uTotalAmt.sale_amt = MILELOR.Utility.UtilityHandler.TryMath(payable);
                }
                else//不允许输入小于应收
                {
                    uTotalAmt.sale_amt = uPayAmt.sale_amt = MILELOR.Utility.UtilityHandler.TryMath(payable);
                }
                switch (sellWay)
                {
                    case SellWay.正常销售:
                        lblAmt.Text = "应收:";
                        break;
                    case SellWay.退单:
                        lblAmt.Text = "应退:";
                        // Returns always pre-fill the amount to refund, whatever the setting
                        // above.
                        uPayAmt.sale_amt = MILELOR.Utility.UtilityHandler.TryMath(payable);
                        break;
                    case SellWay.补码单:
                        break;
                    case SellWay.挂单取回:
                        break;
                    case SellWay.主机重传:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 加载银行卡
        /// </summary>
        private void LoadBankCard()
        {
            // A null list returns early, so SetButtonView is not called and no card keys are
            // assigned.
            List<PayCard> lstCard = BizPay.GetPayCard();
            if (lstCard == null) return;
            // Rounds the page count up: 6 cards give 2 pages, 7 give 3. Null entries count toward
            // the pages even though no button is made for them.
            if (lstCard.Count % 3 == 0) iPageSize = lstCard.Count / 3;
            else iPageSize = lstCard.Count / 3 + 1;
            foreach (var card in lstCard)
            {
                if (card == null)
                {
                    continue;
                }
                UBankCard uCard = new UBankCard();
                uCard.Height = 55;
                uCard.CardName = card.CardName;
                uCard.CardNo = card.CardNo;
                uCard.Dock = DockStyle.Top;
                uCard.CoinRate = card.coin_rate;
                pnlBankCard.Controls.Add(uCard);
                uCard.Click += uCard_Click;
            }
            SetButtonView();
        }

        /// <summary>
        /// 是否能继续支付
        /// </summary>
        private bool IsValidPay()
        {
            return true;
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        private void SetButtonView()
        {
            // Shows only cards (iPageIndex-1)*3+1 to iPageIndex*3 and labels the visible ones with
            // F keys counting down. Hidden cards reset the counter for a short last page. With 7
            // controls on page 3 the reset gives 3-(9-7)=1, so the seventh card gets F1. On a full
            // page the cards get F3, F2, F1.
            try
            {
                int i = 1;
                int index = 3;  //序号
                // With fewer than three controls, numbering starts at the count; for example two
                // cards get F2 and F1.
                if (pnlBankCard.Controls.Count < 3)
                {
                    index = pnlBankCard.Controls.Count;
                }
                foreach (var card in pnlBankCard.Controls.OfType<UBankCard>())
                {
                    if (i >= (iPageIndex - 1) * 3 + 1 && i <= iPageIndex * 3)
                    {
                        card.Visible = true;
                        card.KeyCode = "F" + index;
                        index--;
                    }
                    else
                    {
                        card.Visible = false;
                        if (pnlBankCard.Controls.Count < 3 * iPageIndex)
                        {
                            index = 3 - (3 * iPageIndex - pnlBankCard.Controls.Count);
                        }
                        else
                            index = 3;
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 设置快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetPayKey(object sender, KeyEventArgs e)
        {
            // Uses the same counting as SetButtonView, so F1 to F3 click the card whose shown
            // KeyCode matches the key.
            try
            {
                #region 旧
                int i = 1;
                int index = 3;  //序号
                if (pnlBankCard.Controls.Count < 3)
                {
                    index = pnlBankCard.Controls.Count;
                }
                int num = 1;
                switch (e.KeyCode)
                {
                    case Keys.F1:
                        num = 1;
                        break;
                    case Keys.F2:
                        num = 2;
                        break;
                    case Keys.F3:
                        num = 3;
                        break;
                    default:
                        break;
                }
                foreach (var card in pnlBankCard.Controls.OfType<UBankCard>())
                {
                    if (i >= (iPageIndex - 1) * 3 + 1 && i <= iPageIndex * 3)
                    {
                        if (num == index)
                        {
                            uCard_Click(card, e);
                        }
                        index--;
                    }
                    else
                    {
                        if (pnlBankCard.Controls.Count < 3 * iPageIndex)
                        {
                            index = 3 - (3 * iPageIndex - pnlBankCard.Controls.Count);
                        }
                        else
                            index = 3;
                    }
                    i++;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Works as a toggle. The card's state is taken before SetBankCardsCheckState runs and the
        /// opposite is then applied, so clicking a checked card unchecks it and sets payWay back to
        /// "100".
        /// </summary>
        private void uCard_Click(object sender, EventArgs e)
        {
            UBankCard c = (UBankCard)sender;
            bool falg = c.Checked;
            SetBankCardsCheckState(false, true);
            c.Checked = !falg;
            payWay = c.Checked ? c.CardNo : "100";
        }
    }
}
