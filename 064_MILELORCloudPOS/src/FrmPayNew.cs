/*
 * Runs the payment form for a sale or a return: it works out the amount due, rounds it off
 * according to system settings, and lets the cashier key in the amount tendered. On load the
 * incoming payable is saved in orgSheetAmt and mainPayable before any rounding. It is then rounded
 * through BizPrice.GetPosdecimal, and the part taken off goes into roundAmt. Scanned-code orders
 * and some pick-up orders put that rounding back. Changing the pay way through SetpayWay either
 * rounds again (SetEraseZero) or undoes the rounding (ReSetEraseZero). Both rewrite payable,
 * roundAmt and the amount labels, so they share state and must stay consistent. The numeric keys
 * build the tendered amount in uPayAmt and txtPay, and for returns the amount gets a minus sign.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Model.Control;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : FrmBaseNew
    {
        private decimal payableOld;
        private FrmWait frmwait;
        private Result result;
        private pos_master master;
        private pos_master cMaster;
        private List<pos_pay> pays;
        private List<pos_pay> cpays;
        private Thread thdPrint;
        public pos_poison poison;
        public static decimal disAmtNew;
        public DateTime date;
        private SellWay sellWay;
        public PayDisplayOrderInfo payDisplay;
        private decimal changeSaveAmt;
        private List<PayTypeSetUpEx> listPayType;

        private PanelLine pnlPayType;
        private PanelLine pnlLeft;
        private Label lblYiShou;
        private Label label6;
        private Label lblRoundAmt;
        private Label label2;
        private UserAmt uTotalAmt;
        private Label lblAmt;
        private Panel panel6;
        private PanelLine panelLine1;
        private PanelLine pnlNoControl;
        private TextBoxEx txtPay;
        private PanelLine pnlControl;
        private UserAmt uPayAmt;
        private Bntex btnDel;
        private Bntex btnML;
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
        private PanelLine pnlRight;
        private PanelLine panelLine2;
        private Bntex bntex5;
        private Bntex btnCancel;
        private Label lblMsg;
        private Label label9;
        private Label lblDais;
        private DataGridView dgvPayDetail;
        private Label lblDiscount;
        private Label label8;
        private Panel pnlzhaoling;
        private Label lblZhaol;
        private Label label4;
        private LabelExNew btnDiscount;
        private LabelExNew btnWeiXin;
        private LabelExNew btnBWPay;
        private LabelExNew bntVipPay;
        private LabelExNew btnBank;
        private LabelExNew btnPayMore;
        private PanelLine panel13;
        private PanelLine panel4;
        private PanelLine panel7;
        private PanelLine panel2;
        private PanelLine panel1;
        private PanelLine pnlDis;
        private PanelEx pnlNum;
        private PanelLine panel5;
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

        public FrmPayNew(SellWay sellWay, vip_infoResult vipInfo)
        {
            try
            {
                InitializeComponent();
                // An exchange is handled as a plain sale here, so every later sellWay check sees
                // only sale, secondsale or the other values.
                this.sellWay = (sellWay == SellWay.exchange ? SellWay.sale : sellWay);
                this.vipInfo = vipInfo;
                if (vipInfo != null)
                {
                    this.vip_no = vipInfo.vip_no;
                    this.vip_pass = vipInfo.vip_pass;
                    // Keeps the member's chg_amt from when the form opened, so later code can
                    // compare it with the balance after paying.
                    this.oldChgAmt = vipInfo.chg_amt;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex.Message);
            }
        }

        /// <summary>
        /// Esc does the same as the cancel button; like BaseClose it passes null for both sender
        /// and event args.
        /// </summary>
        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        /// <summary>
        /// 应收(抹零后的)
        /// </summary>
        public decimal mainPayable { set; get; }
        /// <summary>
        /// 实际del
        /// </summary>
        public decimal payable { get; set; }

        public decimal disPayable { get; set; }

        public List<pos_detail> SaleDetail { set; get; }

        public string SheetNo { get; set; }
        
        public string pos_frm { get; set; }

        public string ReMark { get; set; }

        public string VipNo { get; set; }

        public string ScanBarcode { get; set; }

        private decimal paid { get; set; }
        private decimal change { get; set; }

        public List<OrderItemControl> ItemControls { get; set; }

        private Image img = null; 

        public event ItemDiscounteEventHandle ItemDiscount;
        public event QYJEventHandle Qyj;

        public PayResultNew payResult { get; set; }

        BizSale bizSale = new BizSale();
        BizSaleOrder bizSaleOrder = new BizSaleOrder();
        BizDalneNiaApi bizDalneNiaApi = new BizDalneNiaApi();

        //当点击其它支付按钮时，因支付不成功，抹掉的尾数需要重新反回来
        private decimal tmpPayable = 0;
        /// <summary>
        /// Read-only view of tmpPayable. SetEraseZero sets it to the amount still due after
        /// rounding, and the load step sets it to the voucher amount just before calling
        /// Pay(false).
        /// </summary>
        public decimal TmpPayable
        {
            get
            {
                return tmpPayable;
            }
        }

        private string tokenNo = string.Empty;
        private List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();
        private List<string> tokenList = new List<string>();
        private int iFlow = 1;
        private bool isOk = false;
        private decimal discount = 0;
        private bool isSync = true;
        public string payId = string.Empty;
        public vip_infoResult fastVipInfo = null;
        private string cardNo = string.Empty;
        public string vip_no_history = string.Empty;
        public VipInfoDalneNia vipInfoDalneNia = new VipInfoDalneNia();
        public string userId = string.Empty;
        private string operDate = string.Empty;
        public decimal disrebate = 1;
        /// <summary>
        /// Rounding amount worked out at load time; it is kept even after roundAmt is later
        /// cleared.
        /// </summary>
        private decimal orgRounAmt = 0;
        /// <summary>
        /// Payable as it was before any rounding. It is written back to uTotalAmt when a pay way
        /// other than "100" undoes the rounding.
        /// </summary>
        private decimal orgSheetAmt = 0;
        /// <summary>
        /// Amount already paid: the sum of PosPay when given, otherwise totalAmt for payset orders,
        /// otherwise 0.
        /// </summary>
        private decimal payedAmt = 0;
        /// <summary>
        /// Setting read at load. With "1", rounding is applied only while the pay way is "100"; for
        /// returns, "0" allows rounding whatever the pay way.
        /// </summary>
        private string onlyCashRound = string.Empty;
        /// <summary>
        /// Difference between the unrounded and the rounded payable. Nonzero means rounding is in
        /// effect: SetEraseZero rounds only while it is 0, and ReSetEraseZero acts only while it is
        /// nonzero, so rounding is never applied twice.
        /// </summary>
        private decimal roundAmt = 0;
        /// <summary>
        /// Extra amount shown together with roundAmt in lblRoundAmt.
        /// </summary>
        private decimal mlAmt = 0;
        private int DebtCount = 0;
        public List<pos_pay> PosPay = null;
        private string paytype = string.Empty;
        public bool isPickUpOrder = false;
        private bool isCheckPosReceiptTimes = false;
        public decimal totalAmt = 0;
        private bool zhifubKey = true;
        private bool weiXinKey = true;
        private bool bwPayKwy = true;
        private bool vipPayKey = true;
        private bool vipQianKey = true;
        private bool giftTokeKey = true;
        private bool couponVerify = true;
        private bool chaodouPay = true;
        private bool bankPayKey = true;
        private bool sfPayKey = true;
        private bool bwxzb = true;
        private ShopBabyBLL shopBabyBLL = new ShopBabyBLL();
        private List<pos_log> poslog = new List<pos_log>();
        public bool isFastVipPay = false;
        public string pos_memo = string.Empty;
        public SFVipInfo sFVipInfo = null;
        private decimal oldChgAmt = 0;
        private decimal totalChgAmt = 0;
        public string invoinceQrCode = string.Empty;
        public bool isPrintInvoinceQrCode = false;
        private bool isVPayUseElectronTickt = false;
        /// <summary>
        /// Current pay way code, "100" by default. The load step switches it to "610" only for the
        /// automatic voucher payment.
        /// </summary>
        private string payWay = "100";
        private string vip_no = string.Empty;
        private string vip_pass = string.Empty;
        private string payName = string.Empty;
        private bool finish = false;
        public decimal zhaol = 0;
        private vip_infoResult vipInfo = null;
        public ZDVipInfo ZDvipinfo = null;
        public string receiver_no = string.Empty;
        public string cus_addr = string.Empty;
        private string vpayType = string.Empty;
        private vip_infoResult payVipInfo = new vip_infoResult();
        private ZDVipInfo zdpayVipInfo = new ZDVipInfo();
        private List<vip_infoResult> payVipInfos = new List<vip_infoResult>();
        private string codes = string.Empty;
        private bool isPayCode = false;
        private string enterStr = string.Empty;
        private string payStr = string.Empty;
        /// <summary>
        /// Stays false until the first keypad press, so the first digit replaces the prefilled
        /// amount instead of being appended to it.
        /// </summary>
        private bool isFirst = false;
        private bool IsCancel = false;
        public DisType disType = DisType.None;
        public decimal disValue = 0;
        private int allWidth = 0;
        private List<PayTypeSetUpEx> payTypeList = new List<PayTypeSetUpEx>();
        private BizVipIntegralAmt bizVipIntegral = new BizVipIntegralAmt();
        private DalItemInfo itemInfo = new DalItemInfo();
        private bool isOnCLickXZB = false;
        private List<vip_tokenResult> retlist = new List<vip_tokenResult>();
        private bool isCoupon = false;
        private BizVipInfo bizVip = new BizVipInfo();
        private BizPosHot bizPosHot = new BizPosHot();
        private bool ishasVipPay = false;
        private IContainer components = null;

        #region 施工
        public string OrgSheetNo { get; set; }

        public List<pos_detail> ChangeDetail { get; set; }

        /// <summary>
        /// The parameter decides only which branch runs. SetEraseZero checks the field payWay, so
        /// for sales rounding happens only if that field is also "100". If onlyCashRound is not
        /// "1", SetEraseZero leaves a sale unchanged, and returns never call ReSetEraseZero here.
        /// </summary>
        public void SetpayWay(string payWay)
        {
            if (sellWay == SellWay.secondsale)
            {
                if (SysPara.Instance.setupOpSet.IsMLByRetGoods)
                {
                    if (onlyCashRound == "0" || (onlyCashRound == "1" && payWay == "100"))
                    {
                        SetEraseZero();
                    }
                }
            }
            else
            {
                if (payWay == "100")
                    SetEraseZero();
                else
                    ReSetEraseZero();
            }
        }


        #endregion

        /// <summary>
        /// Re-applies rounding to the current payable and refreshes every amount display. Example:
        /// if GetPosdecimal(12.34) yields 12.30 and 5.00 is already paid, roundAmt becomes 0.04,
        /// payable becomes 12.30, and the amount due shows 7.30.
        /// </summary>
        private void SetEraseZero(string thisPayWay = "")
        {
            try
            {
                if (sellWay == SellWay.secondsale)
                {
                    if (SysPara.Instance.setupOpSet.IsMLByRetGoods)
                    {
                        if (onlyCashRound == "0" || (onlyCashRound == "1" && payWay == "100"))
                        {
                            // Rounds only when nothing is rounded yet (roundAmt is 0) and the
                            // setting is "3" or "13", so calling this again does not take a second
                            // amount off.
                            if (onlyCashRound == "1" && payWay == "100" && roundAmt == 0)
                            {
                                string ret = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);

                                if (ret == "3" || ret == "13")   //进货单(渠道应付)也参与抹零
                                {
                                    decimal tmpROundedPayable = BizPrice.GetPosdecimal(payable);

                                    roundAmt = payable - tmpROundedPayable;

                                    payable = tmpROundedPayable;

                                    uTotalAmt.sale_amt = UtilityHandler.TryMath(tmpROundedPayable);

                                    // The amount due is the rounded total minus what GetPayAnt
                                    // reports as already paid; that figure fills lblDais, txtPay
                                    // and uPayAmt alike.
                                    decimal payAnt = GetPayAnt();
                                    string dis = UtilityHandler.TryMath((tmpROundedPayable - payAnt));

                                    UIHelper.SetText(lblDais, dis);
                                    txtPay.SetText(dis);
                                    uPayAmt.sale_amt = dis;

                                    lblRoundAmt.Text = UtilityHandler.TryMath((roundAmt + mlAmt));
                                    mainPayable = payable;
                                    ShowMLAmt(roundAmt.ToStringEx());
                                    // tmpPayable keeps the rounded amount due, so a later failed
                                    // payment can bring back the part taken off.
                                    tmpPayable = uPayAmt.sale_amt.TryDecimal();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A non-"100" pay way passed in with onlyCashRound "1" drops the rounding from
                    // the display. The amount due is the current payable minus paid, roundAmt is
                    // cleared, and the total goes back to orgSheetAmt; payable itself is not
                    // changed here.
                    if (onlyCashRound == "1" && thisPayWay.ToStringEx(true) != "" && thisPayWay.ToStringEx(true) != "100")
                    {
                        decimal payAnt = GetPayAnt();
                        string dis = UtilityHandler.TryMath((payable - payAnt));
                        
                        UIHelper.SetText(lblDais, dis);
                        txtPay.SetText(dis);
                        uPayAmt.sale_amt = dis;
                        roundAmt = 0;
                        UIHelper.SetText(lblRoundAmt, "0.00");
                        mainPayable = payable;
                        ShowMLAmt("0.00");
                        tmpPayable = uPayAmt.sale_amt.TryDecimal();
                        UIHelper.SetSale_amt(uTotalAmt, UtilityHandler.TryMath(orgSheetAmt));
                    }
                    else 
                    {
                        // Same rounding as the return branch, applied to a sale when the field
                        // payWay is "100" and nothing is rounded yet.
                        if (onlyCashRound == "1" && payWay == "100" && roundAmt == 0)
                        {
                            string ret = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);

                            if (ret == "3" || ret == "13")   //进货单(渠道应付)也参与抹零
                            {
                                decimal tmpROundedPayable = BizPrice.GetPosdecimal(payable);

                                roundAmt = payable - tmpROundedPayable;

                                payable = tmpROundedPayable;

                                uTotalAmt.sale_amt = UtilityHandler.TryMath(tmpROundedPayable);

                                decimal payAnt = GetPayAnt();
                                string dis = UtilityHandler.TryMath((tmpROundedPayable - payAnt));

                                UIHelper.SetText(lblDais, dis);
                                txtPay.SetText(dis);
                                uPayAmt.sale_amt = dis;

                                lblRoundAmt.Text = UtilityHandler.TryMath((roundAmt + mlAmt));
                                mainPayable = payable;
                                ShowMLAmt(roundAmt.ToStringEx());
                                tmpPayable = uPayAmt.sale_amt.TryDecimal();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Undoes rounding only when onlyCashRound is "1", an amount was taken off (roundAmt is
        /// nonzero) and no pay with way "100" is recorded yet. Once such a pay exists, the rounding
        /// stays.
        /// </summary>
        private void ReSetEraseZero(bool paybefore = false)
        {
            try
            {
                if (onlyCashRound == "1" && roundAmt != 0)
                {
                    if (!IsExitsPay("100"))
                    {
                        string ret = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);

                        if (ret == "3" || ret == "13")   //进货单(渠道应付)也参与抹零
                        {
                            // The re-rounded payable plus roundAmt rebuilds the full amount. The
                            // amount due is that sum minus the paid amount, e.g. 12.30 rounded,
                            // 0.04 back and 5.00 paid shows 7.34.
                            decimal payAnt = GetPayAnt();
                            decimal tmpRRoundedPayable = BizPrice.GetPosdecimal(payable);

                            // payable gets the amount taken off added back, with or without
                            // paybefore. The amount due shown always adds roundAmt back.
                            if (paybefore)
                            {
                                payable = tmpRRoundedPayable + roundAmt;
                            }
                            else
                            {
                                payable = tmpRRoundedPayable + roundAmt;
                            }

                            string dis = ((tmpRRoundedPayable - payAnt) + roundAmt).ToString();
                            UIHelper.SetText(lblDais, dis);
                            txtPay.SetText(dis);
                            uPayAmt.sale_amt = dis;

                            // Clearing roundAmt makes a repeat call do nothing and lets
                            // SetEraseZero round again later.
                            roundAmt = 0;

                            // The label updates go through Invoke so they run on the form's UI
                            // thread, even when this method is called from another thread.
                            Invoke(new ThreadStart(() => {
                                uTotalAmt.sale_amt = payable.ToString("0.00");
                                lblRoundAmt.Text = roundAmt.ToString("0.00");
                            }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Turns SaleDetail into lines for the customer display; returns an empty list when
        /// SaleDetail is null. Prices, quantities and amounts are read through .Value, so each of
        /// those fields must be set. For returns, quantity and amount are shown as minus the
        /// absolute value: a sub_qty of 2 or of -2 both show as "-2.000".
        /// </summary>
        private List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            if (SaleDetail != null)
            {
                DisplayItemInfo disItem;

                foreach (var item in SaleDetail)
                {
                    disItem = new DisplayItemInfo();
                    disItem.sort = item.sheet_sort;
                    disItem.itemName = item.item_name;
                    disItem.itemPrc = item.real_prc.Value.ToString("0.00");
                    disItem.itemOrg = item.org_prc.Value.ToString("0.00");
                    disItem.itemUnit = item.unit_no;
                    if (sellWay == SellWay.secondsale)
                    {
                        disItem.itemQty = "-" + Math.Abs(item.sub_qty.Value).ToString("0.000");
                        disItem.itemAmt = "-" + Math.Abs(item.real_amt.Value).ToString("0.00");
                    }
                    else
                    {
                        disItem.itemQty = item.sub_qty.Value.ToString("0.000");
                        disItem.itemAmt = item.real_amt.Value.ToString("0.00");
                    }
                    itemLst.Add(disItem);
                }
            }
            return itemLst;
        }

        /// <summary>
        /// The order matters. The unrounded amount is saved first, the settings are read, the paid
        /// amount is summed, payable is rounded, the rounding may be undone, and only then are the
        /// screen and quick keys built from the final payable.
        /// </summary>
        private void FrmPayNew_Load(object sender, EventArgs e)
        {
            try
            {
                //允许在一个不是创建它的线程中访问某个控件
                CheckForIllegalCrossThreadCalls = false;

                // Both values are taken before rounding, so the undo branches below can put
                // payable back to mainPayable.
                orgSheetAmt = payable;
                mainPayable = payable;
                decimal tmpROundedPayable = 0;
                string erase = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string notDec = BizSystem.GetValue(SysIds.vpaynotamtml, false);
                onlyCashRound = BizSystem.GetValue(SysIds.onlyCashRound, false);

                if (PosPay?.Count > 0)
                {
                    payedAmt = PosPay?.Sum(t => t.pay_amt).ToDecimal() ?? 0;
                }
                else if(sellWay== SellWay.payset)
                {
                    payedAmt = totalAmt;
                }

                // 获取商品明细
                List<DisplayItemInfo> itemLst = GetItemLst();

                #region 收银抹零
                if (sellWay == SellWay.secondsale)
                {
                    #region  退货单抹零获取需退金额
                    // For returns, rounding happens only when the IsMLByRetGoods option is on as
                    // well as the erase setting being "3" or "13".
                    if (SysPara.Instance.setupOpSet.IsMLByRetGoods)
                    {
                        if (erase == "3" || erase == "13")//进货单(渠道应付)也参与抹零
                        {
                            tmpROundedPayable = BizPrice.GetPosdecimal(payable);

                            roundAmt = payable - tmpROundedPayable;
                            orgRounAmt = roundAmt;
                            payable = tmpROundedPayable;

                            // Sends the rounded amount as a single line to the customer-facing
                            // display.
                            display_info disInfo = new display_info();
                            disInfo.disCmd = DisCmd.SingleLine;
                            disInfo.disText = new string[] { payable.ToString("0.00") };
                            Display.SendDis(disInfo);
                        }
                    }
                    #endregion
                    ShowDisplay.ShowDisplayItem(itemLst, payable.ToStringEx(false));
                }
                else
                {
                    if (erase == "3" || erase == "13")//进货单(渠道应付)也参与抹零
                    {
                        tmpROundedPayable = BizPrice.GetPosdecimal(payable);

                        roundAmt = payable - tmpROundedPayable;
                        orgRounAmt = roundAmt;
                        payable = tmpROundedPayable;

                        display_info disInfo = new display_info();
                        disInfo.disCmd = DisCmd.SingleLine;
                        disInfo.disText = new string[] { payable.ToString("0.00") };
                        Display.SendDis(disInfo);
                    }
                    ShowDisplay.ShowDisplayItem(itemLst, payable.ToStringEx(false));
                }
                #endregion

                //扫码支付不做抹零处理
                if (!string.IsNullOrWhiteSpace(ScanBarcode) && !ScanBarcode.Contains("WZF") && BizCommon.GetPosPayWayIsUse("502") && notDec == "1")
                {
                    if (onlyCashRound != "1")
                    {
                        payable = mainPayable;
                        roundAmt = 0;
                    }
                }
                
                //乐高订单不做抹零处理
                if (isPickUpOrder && !string.IsNullOrWhiteSpace(SysPara.LGCompanyId) && !string.IsNullOrWhiteSpace(pos_frm))
                {
                    if (pos_frm.Equals("LG", StringComparison.OrdinalIgnoreCase))
                    {
                        payable = mainPayable;
                        roundAmt = 0;
                    }
                }

                // lblRoundAmt shows roundAmt plus mlAmt, and it is set before InitializeData fills
                // the other amount controls from payable.
                lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                InitializeData();
                SetQuickKey(payable);
                AdDisplay(true, uTotalAmt.sale_amt, lblYiShou.Text, lblDais.Text, "0.00");
                ShowMLAmt(roundAmt.ToStringEx());

                date = DateTime.Now;
                MILELOR.Utility.Log.Debug("FrmPay窗口加载结束时间" + DateTime.Now.ToString());

                //抹零后的数据，符合条件的话。自动生成乐高代金卡，一些订单不允许使用
                if (!string.IsNullOrWhiteSpace(userId) && !string.IsNullOrWhiteSpace(OrgSheetNo))
                {
                    List<pos_pay> pays = BizPay.Select(OrgSheetNo);
                    decimal quanAmt = pays.Where((p) => p.pay_way == "610").Sum(p => p.pay_amt.Value).ToDecimal();
                    decimal realAmt = SaleDetail.Sum(x => x.real_amt).ToDecimal();
                    decimal payAmt = pays.Sum((p) => p.pay_amt).ToDecimal();
                    // The "610" share of the original pays is applied to this order's total.
                    // Example: pays of 200 with 50 by "610" give 0.25; with real_amt summing to
                    // -80, quanAmt is 20. If the original pays sum to 0, the division throws, and
                    // the catch below shows the message.
                    quanAmt = Math.Round(quanAmt / payAmt, 4).ToDecimal() * Math.Abs(realAmt);
                    if (quanAmt > 0)
                    {
                        // The automatic payment is capped at the amount due: -quanAmt when
                        // abs(payable) covers it, otherwise payable itself.
                        if (Math.Abs(payable) >= quanAmt)
                        {
                            tmpPayable = -quanAmt;
                        }
                        else
                        {
                            tmpPayable = payable;
                        }

                        // payWay is "610" only for this Pay(false) call and is set back to "100"
                        // right after it; isSync stays false afterwards.
                        payWay = "610";
                        isSync = false;
                        Pay(false);
                        payWay = "100";
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void InitializeData()
        {
            try
            {
                // Builds one timestamp for the whole sale. A value with three space-separated
                // parts keeps only the first and the third.
                operDate = DateTimeEx.GetNowLongDate;

                string[] arrDate = operDate.Split(' ');

                if (arrDate.Length == 3)
                {
                    operDate = arrDate[0] + " " + arrDate[2];
                }
                // If the trimmed text does not parse as a date, operDate becomes null, and every
                // detail line then gets a null oper_date.
                try
                {
                    DateTime d = Convert.ToDateTime(operDate);
                }
                catch (Exception ex)
                {
                    operDate = null;
                }

                // Throws when SaleDetail is null; the catch below then shows the message in
                // lblMsg.
                foreach (var item in SaleDetail)
                {
                    item.oper_date = operDate;
                }

                uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);

                string actamt = payable.ToString("0.00");

                // Amounts longer than seven characters, e.g. "12345.67", get the smaller font so
                // they fit the total control.
                if (actamt.Length > 7)
                {
                    uTotalAmt.AmtFont = new System.Drawing.Font("微软雅黑", 18.25f, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    uTotalAmt.AmtFont = new System.Drawing.Font("微软雅黑", 21.50f, System.Drawing.FontStyle.Bold);
                }

                // With receiptMoenySet "0", the tendered amount is not prefilled; any other value
                // also prefills uPayAmt with payable.
                string recieveMoeny = BizSystem.GetValue(SysIds.receiptMoenySet, false);
                if (recieveMoeny == "0")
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
                    case SellWay.sale:
                        lblAmt.Text = "应收:";
                        break;
                    // Returns always prefill the refund amount, whatever receiptMoenySet says, and
                    // change the caption to the refund wording.
                    case SellWay.secondsale:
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
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        public override void BaseClose()
        {
            btnCancel_Click(null, null);
        }

        #region 金额录入

        /// <summary>
        /// Shared handler for every keypad button; the text to append comes from the clicked
        /// button's ButtonText.
        /// </summary>
        private void btnnum1_Click(object sender, EventArgs e)
        {
            try
            {
                // The first press after opening clears the prefilled amount, so typing starts from
                // empty.
                if (!isFirst)
                {
                    txtPay.Text = uPayAmt.sale_amt = "";
                }

                enterStr = ((Bntex)sender).ButtonText;
                payStr = uPayAmt.sale_amt;

                // A second decimal point is ignored.
                if (enterStr == "." && payStr.IndexOf(".") > -1) return;
                // An empty or zero amount is replaced, not appended to, and "00" becomes "0". For
                // returns a minus sign is added, e.g. pressing 5 gives "-5".
                if ((payStr == "0" || payStr == "-0" || payStr == "") && enterStr != ".")
                {
                    if (sellWay == SellWay.secondsale)
                        txtPay.Text = uPayAmt.sale_amt = "-" + (enterStr == "00" ? "0" : enterStr);
                    else
                        txtPay.Text = uPayAmt.sale_amt = enterStr == "00" ? "0" : enterStr;
                }
                else
                {                   
                    // Otherwise the key is appended. For returns a missing minus sign is added
                    // first, e.g. "12" plus 3 gives "-123".
                    if (sellWay == SellWay.secondsale && payStr.IndexOf("-")==-1)
                       txtPay.Text = uPayAmt.sale_amt = "-"+payStr + enterStr;
                    else
                        txtPay.Text = uPayAmt.sale_amt = payStr + enterStr;                        
                }
                // Moves the caret to the end so further typing continues after the last digit.
                txtPay.SelectionStart = txtPay.Text.Length;

                isFirst = true;
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,ex);
            }
        }
        #endregion
    }
}
