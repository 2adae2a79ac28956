using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.CaiYang;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;

using MILELOR.Cloud.POS.Pay.TxPay;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmPayScan : FrmBase
    {

        #region Private_Inner_Field
        /// <summary>
        /// Account settings from BizPay.GetPayInfo, loaded in Load and loaded again on the 502
        /// worker thread; validate rejects every way except "200" while this is null.
        /// </summary>
        SetupPayInfo payInfo;

        /// <summary>
        /// Built in Load, with fields filled only for ways "400" and "500"; the direct scan path
        /// hands it to PayApi.
        /// </summary>
        private PayConfig payconfig = null;
        private CYPayConfig cypayconfig = new CYPayConfig();
        /// <summary>
        /// Request for the 502 path, rebuilt on its worker thread; CancelPay cancels whatever
        /// request this field holds when the cancel fires.
        /// </summary>
        private VPayParam vpay = new VPayParam();
        /// <summary>
        /// Cloud-pay request filled on the worker thread; the UI thread reads its out_trad_no_key
        /// and orderNo afterwards for the log text.
        /// </summary>
        private CloudPayParam cpay = new CloudPayParam();
        private bool isConn = false;
        private Thread thdFind = null;
        /// <summary>
        /// Shared wait dialog. Each threaded branch replaces it with a new instance before showing
        /// it modally, and the worker and watchdog lambdas call CloseWait with the field, so they
        /// close whichever instance is current at that moment.
        /// </summary>
        FrmWait frmwait = new FrmWait("支付中，请稍等...");
        #endregion

        #region Properties
        /// <summary>
        /// "wx" and "zfb" pick the tips image and title in Init and hide the password panels; other
        /// values leave the layout to the payWay switch.
        /// </summary>
        public string payName { get; set; }
        /// <summary>
        /// Selects the branch in Load, Init, validate, txtbarcode_TextChanged and Pay. A successful
        /// cloud payment overwrites it with "500" or "400" to match the platform the result
        /// reports.
        /// </summary>
        public string payWay { get; set; }
        public string payWayName { get; set; }
        public payType paytype { get; set; }
        /// <summary>
        /// Written into each pos_log, the cloud-pay request and the 502 flow record.
        /// </summary>
        public string sheetNo { get; set; }
        /// <summary>
        /// Passed as operDate in the 502 request.
        /// </summary>
        public string orderDate { get; set; }
        //陆续会变化
        public decimal payAmt { get; set; }
        /// <summary>
        /// 应付
        /// </summary>
        public decimal Payable { get; set; }
        /// <summary>
        /// Result reference for the caller. The direct scan path sets it to the scanned code, the
        /// cloud path to the transaction number, the "200" path to vipin_id (or vip_no when that is
        /// empty), and the 502 path to the generated order number.
        /// </summary>
        public string payId { get; set; }
        /// <summary>
        /// Keeps the card number given to the constructor, while vip_no is overwritten after a
        /// successful card payment.
        /// </summary>
        public string orgvip_no = string.Empty;
        /// <summary>
        /// When the entered text equals this number and vip_pass is not empty, the "200" path skips
        /// the password check.
        /// </summary>
        public string vip_no = string.Empty;
        public string vip_pass = string.Empty;
        /// <summary>
        /// Member record. The "200" text handler replaces it after a lookup; ShowRateDetail reuses
        /// it when its vip_no equals the box text; the voucher checks compare its vip_no with
        /// token.vip_no and read its wx_openid.
        /// </summary>
        public vip_infoResult vipinfo { get; set; }
        /// <summary>
        /// 早已输入的支付金额先保存走，不再输入
        /// </summary>
        public List<PayInfo> payDetail { get; set; }
        /// <summary>
        /// SellWay.开盒 lets zero amounts pass validate and makes ShowRateDetail skip the member
        /// lookup.
        /// </summary>
        public SellWay sellWay { get; set; }
        /// <summary>
        /// Sale lines handed to the payment-parameter builders and used to match voucher class
        /// restrictions.
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        #endregion

        #region Init
        /// <summary>
        /// Rebate rule picked in FrmSelectVipRebate; its use_integral and retu_rate give the cash
        /// value converted.
        /// </summary>
        vip_retuResult retuResult = null;
        //记录已支付成功的会员信息 -1000137 【付款比例】的储值卡支付方式存在重复支付的情况
        public List<string> HadPayVipInfo = new List<string>();
        /// <summary>
        /// Supplies the rebate rule list and performs the integral-to-cash conversion.
        /// </summary>
        BizVipIntegChangeCash biz = new BizVipIntegChangeCash();

        /// <summary>
        /// 是否已查询过付款比例
        /// </summary>
        private bool isSearchRate = false;

        /// <summary>
        /// 是否为快捷会员支付
        /// </summary>
        public bool isFastVipPay = false;

        /// <summary>
        /// 流程日志集合
        /// </summary>
        private List<pos_log> logs = new List<pos_log>();

        /// <summary>
        /// Replaced only by a non-empty constructor argument, so a null or empty one leaves the
        /// empty default.
        /// </summary>
        List<vip_tokenResult> tokenList = new List<vip_tokenResult>();
        /// <summary>
        /// Voucher numbers already used on this sale; IsExistToken rejects a voucher whose card_id
        /// is listed here.
        /// </summary>
        List<string> saleList = new List<string>();
        /// <summary>
        /// Vouchers already applied to the sale. Their cp_value total minus their low_amt total is
        /// added to payAmt for the minimum-spend check in IsExistToken.
        /// </summary>
        public List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();
        public string tokenNo = string.Empty;
        /// <summary>
        /// Amount a voucher covers: the smaller of its value and orderAmt, set by btnSure_Click.
        /// </summary>
        public decimal chgAmt = 0;
        public decimal tokenValue = 0;
        /// <summary>
        /// Voucher found by IsExistToken; btnSure_Click reads its value, card id and owner from
        /// here.
        /// </summary>
        public vip_tokenResult token = null;
        BizGiftToken bllToken = new BizGiftToken();

        List<pos_detail> pos_Details = new List<pos_detail>();

        /// <summary>
        /// Upper bound for chgAmt in the voucher path.
        /// </summary>
        public decimal orderAmt = 0;
        public decimal YiFuAmt = 0;
        /// <summary>
        /// Payment ratio for the member's type. Only values strictly between 0 and 1 switch on the
        /// ratio logic; ShowRateDetail stores 0 for anything else.
        /// </summary>
        public decimal payRate = 0;
        public decimal rate = 0;
        /// <summary>
        /// Member balance, stored by the lookup in the "200" text handler and by ShowRateDetail.
        /// </summary>
        public decimal vipMoeny = 0;
        public string vipType = string.Empty;
        /// <summary>
        /// Set only by the constructor that takes a FrmBase. When it is set, the "200" path passes
        /// true to BizVipInfo.Pay and, on a short balance, charges what is available instead of
        /// failing.
        /// </summary>
        private FrmBase frmBase = null;
        private PayParam param = null;
        /// <summary>
        /// Completion flag shared between the UI thread, the workers, the watchdogs and CancelPay.
        /// Pay resets it; each worker sets it when done; a watchdog sets it on timeout, which also
        /// ends its own loop.
        /// </summary>
        private bool finish = false;

        public FrmPayScan()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Used when a member, the vouchers already used and the sale lines are known; the
        /// card-number fields stay empty, so the "200" password bypass does not apply.
        /// </summary>
        public FrmPayScan(vip_infoResult vipInfo, List<vip_tokenResult> tokenList, List<string> _saleList, List<pos_detail> _pos_Details = null)
        {
            InitializeComponent();
            this.vipinfo = vipInfo;
            // A null or empty token list keeps the default empty list.
            if (tokenList != null && tokenList.Count > 0)
                this.tokenList = tokenList;
            // Stored as given; IsExistToken reads its Count whenever the voucher query succeeds.
            this.saleList = _saleList;
            this.SaleDetail = _pos_Details;
        }
        /// <summary>
        /// 储值卡传入卡号与密码
        /// </summary>
        /// <param name="_vip_no"></param>
        /// <param name="_vip_pass"></param>
        public FrmPayScan(string _vip_no = "", string _vip_pass = "")
        {
            try
            {
                // Turns off the cross-thread check for the whole process, which lets the worker
                // threads in Pay set lblMsg, DialogResult and Close directly. Only these two
                // constructors set it.
                Control.CheckForIllegalCrossThreadCalls = false;
                InitializeComponent();
                // Both copies start equal; see vip_no and orgvip_no for how they can diverge.
                orgvip_no = _vip_no;
                vip_no = _vip_no;
                vip_pass = _vip_pass;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
            }
        }

        public FrmPayScan(FrmBase from, string _vip_no = "", string _vip_pass = "")
        {
            try
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                InitializeComponent();
                orgvip_no = _vip_no;
                vip_no = _vip_no;
                vip_pass = _vip_pass;
                // A non-null value changes how the "200" path handles a short balance.
                frmBase = from;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
            }
        }

        /// <summary>
        /// Runs Init first so the layout matches payName and payWay, then loads the account
        /// settings and fills the PayConfig. Ways other than "400" and "500" leave the PayConfig
        /// empty.
        /// </summary>
        private void FrmWxPayScan_Load(object sender, EventArgs e)
        {
            Init();

            payInfo = BizPay.GetPayInfo();
            payconfig = new PayConfig();

            switch (payWay)
            {
                case "400":
                    // Way "400" uses PayType 1 with version 2, and takes the app id and key pair
                    // values from the saved settings.
                    payconfig.PayType = 1;
                    payconfig.PayVersion = 2;
                    payconfig.AliPID = payInfo.aliyPayCarId;
                    payconfig.AliKey = payInfo.aliyPayAppCode;
                    payconfig.AliAPPID = payInfo.aliyAppId;
                    payconfig.AliMerchant_private_key = payInfo.aliPayMerchantPrivate;
                    payconfig.AliMerchant_public_key = payInfo.aliPayMerchantPublic;
                    payconfig.Alipay_public_key = payInfo.aliPayPublic;
                    payconfig.LOG_LEVENL = 3;

                    Log.Debug("AliPID" + payconfig.AliPID);
                    Log.Debug("AliAPPID" + payconfig.AliAPPID);
                    Log.Debug("AliMerchant_public_key" + payconfig.AliMerchant_public_key);
                    Log.Debug("Alipay_public_key" + payconfig.Alipay_public_key);
                    Log.Debug("PayVersion" + payconfig.PayVersion.ToString());
                    break;
                case "500":
                    payconfig.PayType = 0;
                    // When wxVer is 2, only the sub-merchant id comes from the settings; app id,
                    // merchant id, certificate password and key are fixed literals in this code.
                    // Other versions take all four from the saved settings and use version 1.
                    if (payInfo.wxVer == 2)
                    {
                        payconfig.PayVersion = 2;
                        payconfig.WxSUB_MCHID = payInfo.wxSubStoreId;
                        payconfig.WxAPPID = "WX_APP_ID_PLACEHOLDER";
                        payconfig.WxMCHID = "WX_MCH_ID_PLACEHOLDER";
                        payconfig.WxSSLCERT_PASSWORD = "WX_SSLCERT_PASSWORD_PLACEHOLDER";
                        payconfig.WxKEY = "WX_KEY_PLACEHOLDER";
                        payconfig.LOG_LEVENL = 3;


                        Log.Debug("WxSUB_MCHID:" + payconfig.WxSUB_MCHID);
                        Log.Debug("WxAPPID:WX_APP_ID_PLACEHOLDER");
                        Log.Debug("WxMCHID:WX_MCH_ID_PLACEHOLDER");
                    }
                    else
                    {
                        payconfig.PayVersion = 1;
                        payconfig.WxAPPID = payInfo.wxPublicId;
                        payconfig.WxMCHID = payInfo.wxStoreId;
                        payconfig.WxSSLCERT_PASSWORD = payInfo.wxCerPwd;
                        payconfig.WxKEY = payInfo.wxAppCode;

                        Log.Debug("PayVersion" + payconfig.PayVersion.ToString());
                        Log.Debug("WxAPPID" + payconfig.WxAPPID);
                        Log.Debug("WxMCHID" + payconfig.WxMCHID);
                    }
                    break;
            }
        }

        /// <summary>
        /// Closes the form without setting DialogResult to OK, so the caller does not treat it as a
        /// payment.
        /// </summary>
        private void pnlBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Every non-blank text change is handled as a complete entry: a member lookup for "200"
        /// while password entry is enabled, and otherwise an immediate Pay.
        /// </summary>
        private void txtbarcode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Pay's finally block clears this box, which raises TextChanged again; the blank
                // check stops that re-entry.
                if (string.IsNullOrWhiteSpace(txtbarcode.Text.Trim()))
                {
                    return;
                }

                // Text changes that happen before the window handle exists are ignored.
                if (!IsHandleCreated)
                {
                    return;
                }

                // When the flag is set, the first change clears it and decrements
                // SysPara.PayCodeCount, so the counter drops once per flag.
                if (isPayCode)
                {
                    isPayCode = false;
                    SysPara.PayCodeCount--;
                }

                // For "200", a disabled password box means no password is expected, so the rate is
                // shown and payment starts at once; an enabled box means the text is a lookup key
                // for the member.
                if (payWay == "200")
                {
                    if (!txtVipPwd.Enabled)
                    {
                        ShowRateDetail(txtbarcode.Text);

                        //微信or支付宝-快速登录，自动支付
                        Pay();
                    }
                    else
                    {
                        //扫卡输入卡号，会员部提供接口根据卡号获取会员号，这样来扫卡的时候就是已授权的支付行为了
                        #region 扫会员卡
                        
                        string IsScanVipNo = BizSystem.GetValue("IsScanVipNo", false);
                        // With the IsScanVipNo setting at "1", empty text stops the lookup.
                        if (IsScanVipNo == "1" && string.IsNullOrEmpty(txtbarcode.Text)) return;
                     

                        // Cleared first so a member from an earlier scan does not survive a failed
                        // lookup.
                        vipinfo = null;
                        BizVipInfo bizvip = new BizVipInfo();
                        // The query can match several members: exactly one is taken directly, and
                        // more than one opens FrmSelVipNo to choose.
                        var vipList = bizvip.GetVipInfosQuery(txtbarcode.Text);
                        if (vipList != null && vipList.Count == 1)
                        {
                            vipinfo = vipList[0];
                        }
                        else if (vipList != null && vipList.Count > 1)
                        {
                            // Off the UI thread the picker is shown through Invoke. In that path a
                            // cancelled picker does not return, so it falls through to the "not
                            // found" message; the direct path returns without a message.
                            if (InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(delegate ()
                                {
                                    FrmSelVipNo fs = new FrmSelVipNo(vipList);
                                    Point pp = this.Location;
                                    // Centres the picker over this form: a form at X 100 and 800
                                    // wide with a picker 400 wide puts the picker at 100 + 400 −
                                    // 200 = 300.
                                    pp.X += this.Width / 2 - fs.Width / 2;
                                    pp.Y += this.Height / 2 - fs.Height / 2;
                                    fs.TopMost = true;
                                    fs.Location = pp;
                                    fs.StartPosition = FormStartPosition.Manual;
                                    DialogResult dr = fs.ShowDialog();
                                    if (dr == System.Windows.Forms.DialogResult.OK)
                                    {
                                        vipinfo = vipList[fs.selListIndex];

                                    }
                                }));
                            }
                            else
                            {
                                FrmSelVipNo fs = new FrmSelVipNo(vipList);
                                Point pp = this.Location;
                                pp.X += this.Width / 2 - fs.Width / 2;
                                pp.Y += this.Height / 2 - fs.Height / 2;
                                fs.TopMost = true;
                                fs.Location = pp;
                                fs.StartPosition = FormStartPosition.Manual;
                                DialogResult dr = fs.ShowDialog();
                                if (dr == System.Windows.Forms.DialogResult.OK)
                                {
                                    vipinfo = vipList[fs.selListIndex];

                                }
                                else
                                {
                                    return;
                                }
                            }
                        }

                        #endregion
                        // A found member's balance and type name are kept, and the box is
                        // rewritten with the canonical vip_no. If that differs from the typed
                        // text, the assignment raises TextChanged again and the lookup repeats
                        // with the member number.
                        if (vipinfo != null && !string.IsNullOrWhiteSpace(vipinfo.vip_no))
                        {
                            this.vipMoeny = vipinfo.spare_amt.ToDecimal();
                            vipType = BizVipInfo.GetVipTypeName(vipinfo.viptype_no);

                            this.txtbarcode.Text = vipinfo.vip_no;
                            ShowRateDetail(this.txtbarcode.Text);
                            // Moves the operator to the password box, whose contents Pay verifies.
                            this.txtVipPwd.Focus();
                            this.txtVipPwd.SelectAll();
                        }
                        else
                        {
                            //储值卡会员号不存在
                            lblMsg.Text = "未找到当前会员信息";
                            // Resets the display fields and the ratio so a later Pay does not use
                            // values from an earlier member.
                            vipType = "";
                            vipMoeny = 0;
                            payRate = 0m;
                        }
                    }
                }
                else
                {
                    // Every other way pays as soon as the box holds non-blank text.
                    Pay();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
        }

        /// <summary>
        /// Same handle guard as the text handler; the pay-code counter drops only when the box text
        /// equals SysPara.PayCode.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsHandleCreated)
                {
                    return;
                }

                if (isPayCode)
                {
                    if (txtbarcode.Text == SysPara.PayCode)
                    {
                        isPayCode = false;
                        SysPara.PayCodeCount--;
                    }
                }

                Pay();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
        }

        private void pnlBarCodeKey_Click(object sender, EventArgs e)
        {
            // Way "101" opens the voucher keypad; a Yes result writes the number into the box, and
            // the resulting TextChanged runs Pay and the voucher check.
            if (payWay == "101")
            {
                using (FrmNumInputToken f = new FrmNumInputToken(OperType.礼券, ""))
                {
                    // isListen is cleared before the keypad opens.
                    this.isListen = false;
                    f.TopMost = true;
                    string result = System.String.Empty;
                    f.StartPosition = FormStartPosition.CenterScreen;

                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.txtbarcode.Text = f.Result;
                    }
                }
            }
            else
                BarCodeKey();
        }
        /// <summary>
        /// A member chosen on the keypad has its vip_no written into the box, which raises
        /// TextChanged and runs the "200" lookup.
        /// </summary>
        private void BarCodeKey()
        {
            using (FrmNumInputVIP f = new FrmNumInputVIP())
            {
                this.isListen = false;
                f.TopMost = true;
                f.StartPosition = FormStartPosition.CenterScreen;
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (f.objVipInfo != null)
                    {
                        this.txtbarcode.Text = f.objVipInfo.vip_no;
                    }
                }
            }
        }

        private void pnlVipPwdKey_Click(object sender, EventArgs e)
        {
            VipPwdKey();
        }
        private void VipPwdKey()
        {
            // The keypad starts with the current password; only a Yes result overwrites the box.
            using (FrmNumInputToken f = new FrmNumInputToken(OperType.密码, txtVipPwd.Text.Trim()))
            {
                this.isListen = false;
                f.TopMost = true;
                f.StartPosition = FormStartPosition.CenterScreen;
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    this.txtVipPwd.Text = f.Result;
                }
            }
        }

        /// <summary>
        /// The payName switch runs first and the payWay switch second, so when both match, the
        /// payWay title and tips image are the ones that stay.
        /// </summary>
        private void Init()
        {
            int btnHieght = 0;
            switch (payName)
            {
                case "wx":
                    this.pnlTips.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.微信支付提示;
                    this.labTitle.Text = "微信支付";
                    this.pnlVipPwd.Visible = this.pnlPwdKey.Visible = this.pnlPwd.Visible = false;
                    break;
                case "zfb":
                    this.pnlTips.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.支付宝提示;
                    this.labTitle.Text = "支付宝支付";
                    this.pnlVipPwd.Visible = this.pnlPwdKey.Visible = this.pnlPwd.Visible = false;
                    break;
            }
            switch (payWay)
            {
                case "101":
                    this.pnlTips.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.抵用券兑换;
                    this.labTitle.Text = "礼券支付";
                    txtbarcode.HintText = "请扫描您的抵用券或输入券号";
                    this.pnlkeycode_pic.Visible = true;
                    this.pnlVipPwd.Visible = this.pnlPwdKey.Visible = this.pnlPwd.Visible = false;
                    // Way "101" grows the bottom panel by 70% of the tips height: tips 200 high
                    // gives 200 − 60 = 140 added.
                    btnHieght = (int)(this.pnlTips.Height - this.pnlTips.Height * 0.3).ToIntEx();
                    this.pnlButtom.Height = this.pnlButtom.Height + (btnHieght);
                    lblMsg.Text = string.Empty;
                    break;
                case "200":
                    this.pnlTips.BackgroundImage = null;
                    this.labTitle.Text = "储值卡支付";
                    txtbarcode.HintText = "请输入您的会员号";
                    //储值卡过来的
                    this.pnlkeycode_pic.Visible = true;
                    // Way "200" grows the bottom panel by the full tips height, shows the pay
                    // button and puts vip_no into the box, which raises TextChanged.
                    this.pnlButtom.Height = this.pnlButtom.Height + ((int)this.pnlTips.Height.ToIntEx());
                    this.btnPay.Visible = true;
                    this.txtbarcode.Text = vip_no;
                    lblMsg.Text = string.Empty;
                    break;
            }

            // Each side panel gets 20% of the form width: a form 1000 wide gives 200 per side.
            this.pnlLeft.Width = this.pnlRight.Width = (this.Width * 0.2).ToIntEx();
        }
        #endregion

        #region PayAction
        private bool IsValidPay()
        {
            return true;
        }
        /// <summary>
        /// Validates, blocks exercise mode, then dispatches on payWay. The threaded branches start
        /// their workers and block on the modal wait form. The finally block resets the cursor and
        /// clears the box only after the wait form has closed, so every call ends with an empty
        /// box.
        /// </summary>
        private void Pay()
        {
            Result result = null;
            string errmsg = string.Empty;
            this.Cursor = Cursors.WaitCursor;
            // Used only for the five-digit suffix of the 502 order number.
            Random rd = new Random();
            param = new PayParam();
            // Reset so a flag left true by an earlier attempt does not end the new attempt's
            // watchdog at once.
            finish = false;
            try
            {
                this.payAmt = payAmt.ToDecimal();
                // validate returns the first problem as text; any text stops the payment before a
                // network call.
                errmsg = validate();
                if (!string.IsNullOrWhiteSpace(errmsg))
                {
                    MessageBoxEx.Show("支付出错，错误信息为：" + errmsg, "");
                    return;
                }

                // Exercise mode blocks every payment way.
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "");
                    return;
                }
                switch (payWay)
                {
                    #region 微信或支付宝扫码
                    case "400":
                    case "500":
                        // The cloud route is taken only when tx_pay is "1" and the way is "500"; a
                        // "400" payment goes to the direct PayApi code.
                        if (Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1" && payWay == "500")
                        {
                            #region 腾讯云支付
                            string outShopId = Utils.ToStringEx(BizSystem.GetValue("tx_out_shopid", false));
                            // Authorization is checked only when tx_out_shopid is set and differs
                            // from a fixed literal; an operator without authorization gets a
                            // message and no payment.
                            if (!string.IsNullOrWhiteSpace(outShopId) && outShopId != "TX_OUT_SHOP_ID_PLACEHOLDER")
                            {
                                if (!BizSystem.IsAuthOperToCloudPay())
                                {
                                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                    lblMsg.Text = "请先授权后再进行腾讯云支付！";
                                    return;
                                }
                            }

                            // Declared before the watchdog so the watchdog's lambda can abort this
                            // thread once it is assigned.
                            Thread threadCpay = null;
                            // Watchdog: it checks once a second and closes the wait form as soon
                            // as finish is true. After more than 60 seconds it shows a timeout
                            // message, aborts the pay thread, sets finish and closes the wait
                            // form.
                            Thread thdCpayTimeout = new Thread(() =>
                            {
                                DateTime starTime = DateTime.Now;
                                while (true)
                                {
                                    if (finish)
                                    {
                                        CloseWait(frmwait);
                                        return;
                                    }
                                    else
                                    {
                                        if ((DateTime.Now - starTime).TotalSeconds > 60)
                                        {
                                            try
                                            {
                                                // Invoke runs the message and the abort on the UI
                                                // thread, so the message box is owned by this form.
                                                Invoke(new ThreadStart(() =>
                                                {
                                                    MessageBoxEx.Show(this, "腾讯云支付超时,请检查网络状况。", "");
                                                    if (threadCpay != null)
                                                    {
                                                        // Any exception thrown by Abort is swallowed so the
                                                        // timeout still sets finish.
                                                        try { threadCpay.Abort(); }
                                                        catch { }
                                                    }
                                                    finish = true;
                                                }));
                                            }
                                            catch (Exception ex)
                                            {
                                                Log.WriteLog(typeof(FrmPayScan), ex);
                                            }
                                            finally
                                            {
                                                CloseWait(frmwait);
                                            }
                                            return;
                                        }
                                    }
                                    Thread.Sleep(1000);
                                }
                            });
                            // A background thread does not keep the process alive if the form is
                            // gone.
                            thdCpayTimeout.IsBackground = true;
                            thdCpayTimeout.Start();

                            string errMMsg = string.Empty;
                            string cStatus = string.Empty;
                            // The worker uses this copy instead of reading the control.
                            string txtbarcodeStr = txtbarcode.Text;
                            // A new wait form replaces the shared one. The 502 path passes true
                            // and hooks CancelPay; this one passes false and hooks no cancel
                            // handler.
                            frmwait = new FrmWait(false, "支付中，请稍等...");
                            threadCpay = new Thread(() =>
                            {
                                // Builds the cloud request from the sheet, code, amount and sale
                                // lines, and stores it in cpay for the log text written later.
                                cpay = FrmCommon.GetCloudPayParam(sheetNo, txtbarcodeStr, payAmt, SaleDetail);
                                Log.WriteLog(typeof(FrmPayScan), "开始腾讯云支付:" + Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) + "payWay:" + payWay);
                                CloudPayResult cpayReuslt = new CloudPayResult();
                                // The first call submits the order; a true bResult leads to status
                                // polling, a false one goes straight to the failure message.
                                cpayReuslt = CloudPayBLL.SaleCloudPay(cpay);
                                Log.WriteLog(typeof(FrmPayScan), "腾讯云支付结束:" + cpayReuslt.msg + cpayReuslt.bResult);
                                string tip = string.Empty;
                                if (cpayReuslt.bResult)
                                {
                                    payId = cpayReuslt.trandNo;
                                    // Platform 1 maps to way "500" and any other value to "400",
                                    // so the caller sees the platform that was actually charged.
                                    if (cpayReuslt.payType == 1)
                                    {
                                        payWay = "500";
                                        tip = "微信";
                                    }
                                    else
                                    {
                                        payWay = "400";
                                        tip = "支付宝";
                                    }

                                    CloudPayParam cparm = new CloudPayParam();
                                    cparm.platform = cpayReuslt.payType;
                                    cparm.orderNo = cpayReuslt.trandNo;
                                    // Polls QueryOrder until retNum is not −2 or 60 seconds pass,
                                    // sleeping 2.8 seconds between calls, which gives at most
                                    // about 22 queries. The watchdog has its own 60-second limit
                                    // from an earlier start and may abort the thread first.
                                    DateTime dt = System.DateTime.Now.AddSeconds(60);

                                    while (DateTime.Now < dt)
                                    {
                                        cpayReuslt = CloudPayBLL.QueryOrder(cparm);
                                        if (!(cpayReuslt.retNum == -2))
                                        {
                                            break;
                                        }
                                        Thread.Sleep(2800);
                                    }

                                    // After polling, the bResult of the last query decides; a
                                    // failure goes to lblMsg through Invoke and to the log
                                    // together with the payment code.
                                    if (!cpayReuslt.bResult)
                                    {
                                        errMMsg = cpayReuslt.msg;
                                        cStatus = "12";
                                        Invoke(new ThreadStart(() =>
                                        {
                                            lblMsg.Text = "支付失败，失败原因：" + errMMsg;
                                        }));
                                        Log.WriteLog(typeof(FrmPayScan), "支付失败，失败原因：" + cpayReuslt.msg + " 付款码：" + txtbarcodeStr);
                                    }
                                    else
                                    {
                                        // The success log entry is added on the worker thread
                                        // before the form is closed through Invoke.
                                        logs.Add(new pos_log()
                                        {
                                            oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_腾讯云扫码支付),
                                            sheet_no = sheetNo,
                                            jh_no = SysPara.Jh,
                                            oper_id = SysPara.operId,
                                            oper_date = DateTime.Now,
                                            oper_txt = "腾讯云(" + tip + ")付款：交易号：" + cpay.out_trad_no_key + cpay.orderNo + ",付款码：" + txtbarcodeStr + ",支付金额：" + payAmt
                                        });

                                        Invoke(new ThreadStart(() =>
                                        {
                                            DialogResult = DialogResult.OK;
                                            Close();
                                        }));
                                    }
                                }
                                else
                                {
                                    errMMsg = cpayReuslt.msg;
                                    cStatus = "12";
                                    Invoke(new ThreadStart(() =>
                                    {
                                        lblMsg.Text = "支付失败，失败原因：" + errMMsg;
                                    }));
                                    Log.WriteLog(typeof(FrmPayScan), "支付失败，失败原因：" + cpayReuslt.msg + " 付款码：" + txtbarcodeStr);
                                }

                                // Reached on both success and failure, so the watchdog stops and
                                // the modal wait returns.
                                finish = true;
                                CloseWait(frmwait);
                            });
                            threadCpay.IsBackground = true;
                            threadCpay.Start();
                            // ShowDialog blocks the UI thread until CloseWait closes the form; it
                            // is skipped if the form has already been disposed.
                            if (frmwait != null && !frmwait.IsDisposed)
                            {
                                frmwait.ShowDialog();
                            }

                            // After the wait returns, a stored failure message adds a second log
                            // entry and is shown again in lblMsg; on the UI thread the direct
                            // branch runs.
                            if (!string.IsNullOrWhiteSpace(errMMsg))
                            {
                                logs.Add(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_腾讯云扫码支付),
                                    sheet_no = sheetNo,
                                    jh_no = SysPara.Jh,
                                    oper_id = SysPara.operId,
                                    oper_date = DateTime.Now,
                                    oper_txt = "腾讯云强制付款：交易号：" + cpay.out_trad_no_key + cpay.orderNo + ",付款码：" + txtbarcode.Text + ",支付金额：" + payAmt
                                });
                                if (lblMsg.InvokeRequired)
                                {
                                    lblMsg.Invoke(new ThreadStart(() =>
                                    {
                                        lblMsg.Visible = true;
                                        lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                        lblMsg.Text = "支付失败：" + errMMsg;
                                    }));
                                }
                                else
                                {
                                    lblMsg.Visible = true;
                                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                    lblMsg.Text = "支付失败：" + errMMsg;
                                    return;
                                }
                            }
                            // Every outcome of the cloud route returns here, so it never falls
                            // into the direct PayApi code below.
                            return;
                            #endregion
                        }

                        // Direct route: FrmCommon builds the parameters, passing SaleDetail for
                        // "400" but not for "500". The log entry is added before the call, so
                        // attempts are logged whatever the outcome.
                        if (payWay == "400")
                        {
                            param = FrmCommon.GetAliPayParam(txtbarcode.Text, txtbarcode.Text, payAmt, SaleDetail);

                            logs.Add(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_支付宝扫码支付),
                                sheet_no = sheetNo,
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = "支付宝付款：交易号：" + param.trade_no + ",付款码：" + txtbarcode.Text + ",支付金额：" + payAmt
                            });
                        }
                        else
                        {
                            param = FrmCommon.GetWxPayParam(txtbarcode.Text, txtbarcode.Text, payAmt);
                            logs.Add(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_微信扫码支付),
                                sheet_no = sheetNo,
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = "微信付款：交易号：" + param.trade_no + ",付款码：" + txtbarcode.Text + ",支付金额：" + payAmt
                            });
                        }

                        // Runs on the UI thread with no wait form or watchdog. OrderQuery runs
                        // only when SwingCardPay succeeded, and the final ret.status decides the
                        // outcome.
                        PayApi payApi2 = new PayApi(payconfig);
                        string requestJsonString = JsonHelp.ToString(param);
                        Log.Debug("retParam:" + requestJsonString);
                        PayResult ret = payApi2.payApi.SwingCardPay(param);
                        if (ret.status)
                        {
                            ret = payApi2.payApi.OrderQuery(param);
                        }
                        string trade_state = string.Empty;

                        if (ret.status)
                        {
                            // This route reports the scanned code itself as payId.
                            payId = txtbarcode.Text;
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        else
                        {
                            // On failure the same parameters are used to cancel the order before
                            // the reason is shown.
                            payApi2.payApi.CancelOrder(param);
                            lblMsg.Text = "支付失败，失败原因：" + ret.msg;
                        }

                        break;
                    #endregion
                    #region 礼券
                    case "101":
                        // Vouchers reuse the confirm handler, which runs IsExistToken and closes
                        // with OK on success.
                        btnSure_Click(null, null);
                        break;
                    #endregion
                    #region 储值卡
                    case "200":
                        // Card payments need the member service online; offline mode stops here.
                        if (!SysPara.VipNet)
                        {
                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                            lblMsg.Text = "VIP服务处于离线模式，无法支付！";
                            return;
                        }
                        Thread threadQuery = null;
                        var bizvipInfo = new BizVipInfo();
                        // The password is checked unless the box text (trailing spaces removed)
                        // equals the vip_no passed in and vip_pass is not empty: constructed with
                        // "8001" and a password, text "8001" skips the check, while text "8002"
                        // needs one.
                        var isPass = true; //是否验证密码
                        if (txtbarcode.Text.TrimEnd() == vip_no)
                        {
                            if (!string.IsNullOrWhiteSpace(vip_pass)) isPass = false;
                        }

                        // The rate is looked up at most once per form; isSearchRate becomes true
                        // inside ShowRateDetail only after a member is found.
                        if (!isSearchRate)
                        {
                            ShowRateDetail(this.txtbarcode.Text);
                            payAmt = payAmt.ToDecimal();
                        }

                        // With IsShowVipRebate on, a rebate is offered before charging, and no
                        // query watchdog is started on this branch; with it off, only the watchdog
                        // is started.
                        if (SetupSet.Instance.setupOpSet.IsShowVipRebate)
                        {
                            List<vip_infoResult> vipList = new List<vip_infoResult>();
                            if (vipinfo != null && !string.IsNullOrWhiteSpace(vipinfo.vip_no))
                            {
                                vipList.Add(vipinfo);
                            }
                            else
                            {
                                // Without a current member, the rebate check looks the member up
                                // by the box text and uses the first match.
                                vipList = bizvipInfo.GetVipInfos(txtbarcode.Text);
                            }

                            if (vipList != null && vipList.Count > 0)
                            {
                                // The offer needs a date-valid member with is_spare and
                                // is_integral both "1".
                                if (vipList[0].Is_Datevalid && vipList[0].is_spare == "1" && vipList[0].is_integral == "1")
                                {
                                    bool bVerPwdVal = true;
                                    if (isPass)
                                    {
                                        // The entered password goes through HashEncode.DePwd
                                        // before it is compared with the stored vip_pass. A
                                        // mismatch only skips the offer; the payment still goes
                                        // ahead.
                                        string vipPwd = HashEncode.DePwd(txtVipPwd.Text);

                                        if (!(vipPwd == vipList[0].vip_pass))
                                        {
                                            bVerPwdVal = false;
                                        }
                                    }

                                    if (bVerPwdVal)
                                    {
                                        decimal vipIntegral = vipList[0].vip_integral.ToDecimal();

                                        vip_retuResult retuReslut = new vip_retuResult();
                                        // The first rule's start_integral is the threshold. An
                                        // offer needs a threshold above zero and an integral above
                                        // it: threshold 500 with 800 points offers, with exactly
                                        // 500 it does not.
                                        List<vip_retuResult> resultList = biz.GetVipRetuAmtList();
                                        decimal ruslt4 = 0;
                                        if (resultList != null && resultList.Count > 0)
                                        {
                                            ruslt4 = resultList[0].start_integral.ToDecimal();
                                        }

                                        if (vipIntegral > ruslt4 && ruslt4 > 0)
                                        {
                                            DialogResult result1 = MessageBoxEx.Show(this, "会员可以积分返利，是否立即返利？", MessageBoxButtons.
                                            YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                            if (result1 == DialogResult.Yes)
                                            {
                                                FrmSelectVipRebate onlineForm = new FrmSelectVipRebate(vipList[0].viptype_no, vipList[0].vip_integral.ToDecimal());

                                                DialogResult result2 = onlineForm.ShowDialog();
                                                if (result2 == DialogResult.OK)
                                                {
                                                    this.retuResult = onlineForm.retuResult;
                                                    if (this.retuResult != null)
                                                    {
                                                        decimal integral = this.retuResult.use_integral.ToDecimal();
                                                        decimal rate = this.retuResult.retu_rate.ToDecimal();
                                                        // Cash value of the rebate: 300 points at rate 0.01
                                                        // gives 3.00.
                                                        decimal cash = integral * rate;

                                                        bool verify = false;//免验证密码

                                                        // An IsVipFLSave setting of "1" passes verify as
                                                        // true to IntegralChangeCash; any other value passes
                                                        // false.
                                                        string val = BizSystem.GetValue("IsVipFLSave", false);
                                                        if (val == "1")
                                                        {
                                                            verify = true;
                                                        }
                                                        Result changeRet = biz.IntegralChangeCash(vipList[0].vip_no, vipList[0].viptype_no, integral, cash, "前台支付时返利", verify);

                                                        if (changeRet != null && changeRet.bResult)
                                                        {
                                                            // A receipt is printed only after a successful
                                                            // conversion; a failure shows the service error, or
                                                            // a fixed message when there is no result.
                                                            this.Print(vipList[0].vip_no, integral, cash);
                                                            MessageBoxEx.Show(this, "转入储值成功！", "");
                                                        }
                                                        else
                                                        {
                                                            MessageBoxEx.Show(this, changeRet != null ? changeRet.errMsg : "转入储值失败！", "");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Query watchdog: it checks once a second and fires when the elapsed
                            // span's Seconds component exceeds 10, then shows a timeout, aborts
                            // the query thread, sets finish and closes the wait form.
                            Thread thdQueryTimeout = new Thread(() =>
                            {
                                DateTime starTime = DateTime.Now;
                                while (true)
                                {
                                    if (finish)
                                    {
                                        CloseWait(frmwait);
                                        return;
                                    }
                                    else
                                    {
                                        if ((DateTime.Now - starTime).Seconds > 10)
                                        {
                                            try
                                            {
                                                Invoke(new ThreadStart(() =>
                                                {
                                                    MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。", "");
                                                    if (threadQuery != null)
                                                    {
                                                        try { threadQuery.Abort(); }
                                                        catch { }
                                                    }
                                                    finish = true;
                                                }));
                                            }
                                            catch (Exception ex)
                                            {
                                                Log.WriteLog(typeof(FrmPayScan), ex);
                                            }
                                            finally
                                            {
                                                CloseWait(frmwait);
                                            }
                                            return;
                                        }
                                    }
                                    Thread.Sleep(1000);
                                }
                            });
                            thdQueryTimeout.IsBackground = true;
                            thdQueryTimeout.Start();
                        }

                        // The box and password texts are copied before the worker starts, so the
                        // worker does not read the controls.
                        frmwait = new FrmWait("加载中，请稍等...");
                        string barcode = txtbarcode.Text;
                        string pwdText = txtVipPwd.Text;
                        threadQuery = new Thread(() =>
                        {
                            // On success the result carries the member record in oResult; on
                            // failure, errMsg is the message and oResult may hold an amount.
                            result = bizvipInfo.Pay(barcode, pwdText, payAmt, isPass, vipinfo, frmBase != null ? true : false);
                            CloseWait(frmwait);
                            if (result.bResult)
                            {
                                // vip_no and vipinfo change on every successful call, but the
                                // settlement below runs only when payDetail is set.
                                this.vip_no = barcode;
                                vipinfo = (vip_infoResult)result.oResult;
                                if (payDetail != null)
                                {
                                    // Adds up the earlier stored-value payments with this card on
                                    // the sale: two "200" entries for the same card of 30 and 20
                                    // give 50.
                                    decimal tmpPaid = 0;
                                    foreach (PayInfo item in payDetail)
                                    {
                                        if (barcode == item.CardNo && item.PayType == "200")
                                        {
                                            tmpPaid += item.Paid;
                                        }
                                    }

                                    // A successful call with no member record shows a card-number
                                    // error and ends the wait.
                                    if (vipinfo == null)
                                    {
                                        if (lblMsg.InvokeRequired)
                                        {
                                            lblMsg.Invoke(new ThreadStart(() =>
                                            {
                                                lblMsg.Visible = true;
                                                lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                                lblMsg.Text = "会员号错误，请重新输入会员号";
                                                finish = true;
                                            }));
                                        }
                                        else
                                        {
                                            lblMsg.Visible = true;
                                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                            lblMsg.Text = "会员号错误，请重新输入会员号";
                                            finish = true;
                                            return;
                                        }
                                    }
                                    else if (vipinfo.spare_amt - vipinfo.least_amt < payAmt + tmpPaid)
                                    {
                                        // Available balance is spare_amt − least_amt. Example:
                                        // spare 100, least 10, already paid 50, this payment 60
                                        // gives 90 < 110, so the balance is short. With frmBase
                                        // set, payAmt becomes 100 − 10 − 50 = 40 and the payment
                                        // succeeds; otherwise the totals are shown.
                                        if (frmBase != null)
                                        {
                                            this.payAmt = vipinfo.spare_amt.Value - vipinfo.least_amt - tmpPaid;
                                            this.vip_no = vipinfo.vip_no;
                                            // vipin_id is preferred as the payment reference, with
                                            // vip_no used when it is empty.
                                            this.payId = string.IsNullOrEmpty(vipinfo.vipin_id) ? vip_no : vipinfo.vipin_id;

                                            logs.Add(new pos_log()
                                            {
                                                oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_储值卡支付),
                                                jh_no = SysPara.Jh,
                                                sheet_no = this.sheetNo,
                                                oper_id = SysPara.operId,
                                                oper_date = DateTime.Now,
                                                oper_txt = "储值卡付款：会员卡号：" + txtbarcode.Text + ",支付金额：" + payAmt
                                            });

                                            finish = true;
                                            // DialogResult and Close are set directly from the
                                            // worker thread here, without Invoke.
                                            DialogResult = DialogResult.OK;
                                            this.Close();
                                        }
                                        else
                                        {
                                            // The short-balance message lists the running total,
                                            // balance, floor and available amount; the form stays
                                            // open for another try.
                                            if (lblMsg.InvokeRequired)
                                            {
                                                lblMsg.Invoke(new ThreadStart(() =>
                                                {
                                                    lblMsg.Visible = true;
                                                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                                    lblMsg.Text = "会员可用余额不足本次付款，会员累计付款金额为：" + (payAmt + tmpPaid).ToDecimal() + "\r\n余额为：" + vipinfo.spare_amt + ",保底金额为：" + vipinfo.least_amt + ",可用余额为：" + (vipinfo.spare_amt - vipinfo.least_amt);
                                                    finish = true;
                                                }));
                                            }
                                            else
                                            {
                                                lblMsg.Visible = true;
                                                lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                                lblMsg.Text = "会员可用余额不足本次付款，会员累计付款金额为：" + (payAmt + tmpPaid).ToDecimal() + "\r\n余额为：" + vipinfo.spare_amt + ",保底金额为：" + vipinfo.least_amt + ",可用余额为：" + (vipinfo.spare_amt - vipinfo.least_amt);
                                                finish = true;
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Enough balance: record the reference, log the payment
                                        // and close with OK.
                                        this.vip_no = vipinfo.vip_no;
                                        this.payId = string.IsNullOrEmpty(vipinfo.vipin_id) ? vip_no : vipinfo.vipin_id;
                                        logs.Add(new pos_log()
                                        {
                                            oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_储值卡支付),
                                            jh_no = SysPara.Jh,
                                            sheet_no = this.sheetNo,
                                            oper_id = SysPara.operId,
                                            oper_date = DateTime.Now,
                                            oper_txt = "储值卡付款：会员卡号：" + txtbarcode.Text + ",支付金额：" + payAmt
                                        });
                                        finish = true;
                                        DialogResult = DialogResult.OK;
                                        this.Close();
                                    }

                                }
                            }
                            else
                            {
                                // Failure path on the UI thread: shows errMsg, and when oResult
                                // holds a value, adjusts payAmt so the next Pay can succeed.
                                Invoke(new ThreadStart(() =>
                                {
                                    try
                                    {
                                        lblMsg.Visible = true;
                                        lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                        lblMsg.Text = result.errMsg;
                                        if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(result.oResult)))
                                        {
                                            if ((payRate > 0m && payRate < 1))
                                            {
                                                // A member already paid under a ratio is blocked by
                                                // setting payAmt to 0, which validate then rejects.
                                                if (HadPayVipInfo.Contains(barcode))
                                                {
                                                    MessageBoxEx.Show(this, "当前会员已通过【付款比例】支付成功。", "");
                                                    payAmt = 0;
                                                    lblMsg.Text = "当前会员已通过【付款比例】支付成功，不允许进行重复支付。";
                                                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                                }
                                                else if (!string.IsNullOrWhiteSpace(payAmt.ToStringAmtEx(2)))
                                                {
                                                    // Ratio share of the full payable, rounded to cents
                                                    // away from zero: 99.99 × 0.3 = 29.997 becomes
                                                    // 30.00. It is taken only when it does not exceed
                                                    // the amount in oResult.
                                                    decimal bbb = Math.Round(this.Payable * ((decimal)payRate), 2, MidpointRounding.AwayFromZero);
                                                    if (bbb <= Utils.ToDecimal(result.oResult))
                                                    {
                                                        payAmt = bbb;
                                                        lblMsg.Text = string.Format("应付金额为：" + this.Payable + "\r\n会员【付款比例】的付款金额为：" + payAmt);
                                                        lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                                    }
                                                }
                                            }
                                            else
                                                payAmt = result.oResult.ToDecimal();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        lblMsg.Visible = true;
                                        lblMsg.Text = ex.Message;
                                        Log.WriteLog(typeof(FrmPayScan), ex);
                                    }
                                }));
                            }

                            // Set after every outcome so the wait form and any watchdog finish.
                            finish = true;
                        });
                        threadQuery.IsBackground = true;
                        threadQuery.Start();
                        // Blocks until the worker or the watchdog closes the wait form; Pay's
                        // finally block then runs.
                        if (frmwait != null)
                        {
                            frmwait.ShowDialog();
                        }
                        break;
                    #endregion
                    #region 威支付
                    case "502":
                        Thread threadVpay = null;
                        // Watchdog with an absolute deadline 60 seconds after start; otherwise it
                        // behaves like the cloud watchdog.
                        Thread thdVpayTimeout = new Thread(() =>
                        {
                            DateTime deadline = DateTime.Now.AddSeconds(60);
                            while (true)
                            {
                                if (finish)
                                {
                                    CloseWait(frmwait);
                                    return;
                                }
                                else
                                {
                                    if (DateTime.Now > deadline)
                                    {
                                        try
                                        {
                                            Invoke(new ThreadStart(() =>
                                            {
                                                MessageBoxEx.Show(this, "威支付超时,请检查网络状况。", "");
                                                if (threadVpay != null)
                                                {
                                                    try { threadVpay.Abort(); }
                                                    catch { }
                                                }
                                                finish = true;
                                            }));
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(typeof(FrmPayScan), ex);
                                        }
                                        finally
                                        {
                                            CloseWait(frmwait);
                                        }
                                        return;
                                    }
                                }
                                Thread.Sleep(1000);
                            }
                        });
                        thdVpayTimeout.IsBackground = true;
                        thdVpayTimeout.Start();

                        // This wait form passes true and has CancelPay attached, so cancelling
                        // from the wait form cancels the 502 order and ends the wait.
                        frmwait = new FrmWait(true, "支付中，请稍等...");

                        #region frmwait.CancelPay-询问事件
                        frmwait.CancelPay += new Action<object, EventArgs>(CancelPay);
                        string errVMsg = string.Empty;
                        string vstatus = string.Empty;
                        #endregion

                        threadVpay = new Thread(() =>
                        {
                            VpayBLL bll = new VpayBLL();
                            // Settings are loaded again on the worker so the request uses the
                            // current bwPayNo and bwPayPwd.
                            payInfo = BizPay.GetPayInfo();
                            vpay = new VPayParam();
                            vpay.aSoftId = "60";
                            vpay.aVPayId = payInfo.bwPayNo;
                            Log.Debug("payInfo.bwPayNo" + payInfo.bwPayNo);
                            vpay.aVPayKey = payInfo.bwPayPwd;
                            vpay.branchNo = SysPara.BranchNo;
                            vpay.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                            vpay.posNo = SysPara.Jh;
                            vpay.aUISkinName = "";
                            vpay.aUILayoutStyle = "";
                            int platID = bll.VpayGetPlatID();
                            // The order number joins the platform id, the GetVer trade code (empty
                            // for unlisted trades), bwPayNo, the branch number, a yyMMddHHmmss
                            // timestamp and a random number from 10000 to 99998.
                            vpay.orderNo = platID.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + rd.Next(10000, 99999).ToString();
                            // The amount is sent in cents: 12.34 becomes 1234.
                            vpay.amount = (payAmt.ToDecimal() * 100).ToIntEx();
                            vpay.qRCode = txtbarcode.Text;
                            vpay.operId = SysPara.operId;
                            vpay.operName = SysPara.operName;
                            vpay.operDate = orderDate;

                            WPayResult postResult = bll.VPay(vpay);
                            // An empty status is kept as "0"; only bResult true together with
                            // status "11" counts as paid.
                            vstatus = postResult.status == "" ? "0" : postResult.status;

                            if (postResult.bResult && postResult.status == "11")
                            {
                                payId = vpay.orderNo;
                                // A paid order is saved as a flow record through
                                // BizSale.AddVPayInfo, linking the sheet, the local order number
                                // and the platform order number.
                                pos_t_vpay_sheet pos_t_vpay_flow_sheet = new pos_t_vpay_sheet();

                                pos_t_vpay_flow_sheet.softid = SysPara.softid;
                                pos_t_vpay_flow_sheet.flow_no = sheetNo;
                                pos_t_vpay_flow_sheet.order_no = payId;
                                pos_t_vpay_flow_sheet.platorderno = postResult.platOrderNo;
                                pos_t_vpay_flow_sheet.status_flag = postResult.status;
                                pos_t_vpay_flow_sheet.pay_amt = payAmt.ToDecimal();
                                pos_t_vpay_flow_sheet.oper_date = DateTimeEx.GetNowLongDate;
                                pos_t_vpay_flow_sheet.pay_way = postResult.payType;
                                BizSale sa = new BizSale();
                                sa.AddVPayInfo(pos_t_vpay_flow_sheet);
                                logs.Add(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_威支付),
                                    sheet_no = sheetNo,
                                    jh_no = SysPara.Jh,
                                    oper_id = SysPara.operId,
                                    oper_date = DateTime.Now,
                                    oper_txt = "威支付付款：付款码：" + txtbarcode.Text + "交易单号" + payId + ",支付金额：" + payAmt.ToString()
                                });
                                // No Close call follows; setting DialogResult on a form shown with
                                // ShowDialog closes it once its modal loop regains control.
                                DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                errVMsg = postResult.msg;
                            }

                            finish = true;
                            CloseWait(frmwait);
                        });
                        threadVpay.IsBackground = true;
                        threadVpay.Start();
                        if (frmwait != null)
                        {
                            frmwait.ShowDialog();
                        }
                        // Runs on the UI thread after the wait form has closed, showing and
                        // logging the 502 failure reason.
                        if (!string.IsNullOrWhiteSpace(errVMsg))
                        {
                            lblMsg.Visible = true;
                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                            lblMsg.Text = "支付失败：" + errVMsg;
                            Log.WriteLog(typeof(FrmPayScan), "威支付失败，失败原因：" + errVMsg);
                        }
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception during dispatch is shown and logged, and the finally block still
                // clears the box.
                MessageBoxEx.Show("支付失败，失败原因：" + ex.Message, "");
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                txtbarcode.Text = "";
                txtbarcode.Focus();
            }
        }

        /// <summary>
        /// Closes a wait form from any thread: off the UI thread the close is marshalled through
        /// this form's Invoke, and a null or disposed form is left alone. Exceptions are only
        /// logged.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null && !frmwait.IsDisposed)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null && !frmwait.IsDisposed)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
        }

        /// <summary>
        /// Confirms a voucher: it must exist, be unused, meet its minimum spend and, if it belongs
        /// to a member, match the current member; the covered amount and voucher number are then
        /// left for the caller.
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtbarcode.Text))
                {
                    MessageBoxEx.Show("条码不能为空,请确认!", "");
                    return;
                }
                if (!IsExistToken())
                {
                    return;
                }

                // A member-bound voucher needs a current member with the same vip_no; with no
                // member loaded the comparison fails and the voucher is refused.
                if (!string.IsNullOrEmpty(token.vip_no) && vipinfo?.vip_no.ToStringEx() != token.vip_no)
                {
                    MessageBoxEx.Show("当前礼券为指定会员的礼券,请输入当前会员消费!", "");
                    return;
                }

                tokenValue = token.cp_value;
                // Covered amount is capped at the order amount: a voucher worth 50 on an order of
                // 30 gives chgAmt 30.
                chgAmt = tokenValue > orderAmt ? orderAmt : tokenValue;
                tokenNo = token.card_id.ToStringEx();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmShoppingToken), ex.Message);
            }
        }
        /// <summary>
        /// 验证是否满足积分兑换礼券商品
        /// </summary>
        private bool IsExistToken()
        {
            // Looks the voucher up by id and by barcode (both lower-cased and trimmed) among
            // statuses 4, 5 and 6 for this branch. It then applies the rules in order: not already
            // used on the sale, member class restriction, and minimum spend.
            bool result = true;
            token = new vip_tokenResult();
            vip_tokenParam tp = new vip_tokenParam();
            tp.softid = SysPara.softid;
            // The statuses go to the query as a quoted, comma-separated list.
            tp.card_status = "'4','5','6'";
            tp.branch_jg = SysPara.BranchNo.ToStringEx();
            tp.card_id = txtbarcode.Text.ToLower().Trim();
            tp.cp_barcode = txtbarcode.Text.ToLower().Trim();
            tp.isSelfCash = true;
            // A failed query shows the service error and returns false before any other check.
            var resTData = bllToken.GetGiftTokenList(tp);
            if (resTData.bResult)
            {
                var tResult = JsonHelp.ToObject<List<vip_tokenResult>>(resTData.oResult.ToStringEx());
                // Only the first match is kept as token.
                if (tResult.Count > 0)
                    token = tResult.FirstOrDefault();
                //同一个券号只能用一次
                if (saleList.Count > 0 && token != null && !string.IsNullOrEmpty(token.card_id))
                {
                    // A voucher number already used on this sale clears the token, and it is then
                    // reported as wrong or used.
                    foreach (var item in saleList)
                    {
                        if (token.card_id == item)
                        {
                            token = null;
                            break;
                        }
                    }
                }
            }
            else
            {
                MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + resTData.errMsg);

                return result = false;
            }

            // No match, or a match with no card_id, is refused.
            if (token == null || string.IsNullOrEmpty(token.card_id))
            {
                MessageBoxEx.Show("券号/条码有误或已消费,请确认!", "");
                result = false;
            }
            else
            {
                #region 是否会员独享
                // The class restriction is checked only for a member with a wx_openid.
                if (!string.IsNullOrEmpty(vipinfo?.wx_openid))
                {
                    // The gift record comes from GetVipGift and drives the class checks that
                    // follow.
                    wshop_t_vipgift vipgift = GetVipGift(tp);

                    //支持经过类限制
                    if ((!string.IsNullOrEmpty(vipgift?.barcode) || !string.IsNullOrEmpty(vipgift?.gift_no))
                        && !string.IsNullOrEmpty(vipgift?.giftclsno))
                    {
                        List<pos_detail> pos_Details = new List<pos_detail>();
                        // giftclsno is a comma-separated list of class prefixes. Sale lines whose
                        // cls_no starts with any prefix are collected: "01,0203" matches classes
                        // "0105" and "020301".
                        var posClasses = vipgift?.giftclsno.Split(',');
                        foreach (var tmp in posClasses)
                        {
                            if (!string.IsNullOrEmpty(tmp))
                            {
                                var temp = (SaleDetail ?? new List<pos_detail>()).Where(t => t.cls_no.StartsWith(tmp)).ToList();
                                if (temp != null && temp.Any()) pos_Details.AddRange(temp);
                            }
                        }
                        // A sale with no line in an allowed class is refused.
                        if (!pos_Details.Any())
                        {
                            MessageBoxEx.Show("当前单据不包含礼券允许的商品类别,不予使用!", "");
                            return result = false;
                        }

                        // Distinct is applied before real_amt is summed, and the matching total
                        // must reach the voucher's low_amt.
                        decimal totalAmt = pos_Details.Distinct().Sum(t => t.real_amt).ToDecimal();
                        if (token.low_amt > 0 && token.low_amt > totalAmt)
                        {
                            MessageBoxEx.Show("满足条件商品的总金额小于礼券的最低消费额,不予使用!", "");
                            return result = false;
                        }
                    }
                }
                #endregion

                //检查消费总金额（当前消费+礼券总额-礼券最低消费总额）是否大于礼券低消金额
                decimal salesAmt = payAmt
                    + checkTokenList.Sum(t => t.cp_value) - checkTokenList.Sum(t => t.low_amt);
                // salesAmt = payAmt + applied voucher values − applied voucher minimums. Example:
                // payAmt 80 with one applied voucher worth 20 and minimum 100 gives 80 + 20 − 100
                // = 0, so a new voucher with low_amt 50 is refused.
                if (token.low_amt > 0 && token.low_amt > salesAmt)
                {
                    MessageBoxEx.Show("单据总金额小于礼券的最低消费额,不予使用!", "");
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first gift record from the service, or an empty wshop_t_vipgift when the
        /// call fails, returns nothing or throws.
        /// </summary>
        private wshop_t_vipgift GetVipGift(vip_tokenParam param)
        {
            wshop_t_vipgift vipgift = new wshop_t_vipgift();
            try
            {
                Result res = bllToken.GetVipGift(param);
                if (res.bResult)
                {
                    var giftList = JsonHelp.ToObject<List<wshop_t_vipgift>>(res.oResult.ToStringEx());
                    if (giftList.Count > 0)
                        vipgift = giftList.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmShoppingToken), ex.Message);
            }

            return vipgift;
        }
        #endregion
        #region 校验
        /// <summary>
        /// Returns the first problem as text, or an empty string when all checks pass. Way "200"
        /// only needs a card number; the other ways need settings, the account fields for their way
        /// and a payment code unless isScan is set. The amount rules apply to all ways, and an
        /// exception is logged and counts as a pass.
        /// </summary>
        private string validate(bool isScan = false)
        {
            try
            {
                if (payWay == "200")
                {
                    //vip储值卡
                    if (string.IsNullOrWhiteSpace(this.txtbarcode.Text)) return "请输入会员号";
                }
                else
                {
                    if (payInfo == null)
                    {
                        return "请设置账号信息";
                    }

                    // Way "500" needs wxPublicId or wxSubStoreId unless tx_pay is "1".
                    if (payWay == "500" && string.IsNullOrWhiteSpace(payInfo.wxPublicId) && string.IsNullOrWhiteSpace(payInfo.wxSubStoreId)
                        && Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) != "1") //非腾讯云不验证
                    {
                        return "请设置微信支付账号信息";
                    }

                    if (payWay == "400" && string.IsNullOrWhiteSpace(payInfo.aliyAppId))
                    {
                        return "请设置支付宝账号信息";
                    }

                    if (payWay == "502" && (string.IsNullOrWhiteSpace(payInfo.bwPayNo) || string.IsNullOrWhiteSpace(payInfo.bwPayPwd)))
                    {
                        return "请设置威支付账号信息";
                    }

                    // Way "300" needs a bank card number.
                    if (string.IsNullOrWhiteSpace(this.txtbarcode.Text) && (payWay == "300"))
                        return "请输入银行卡号!";

                    if (!isScan)
                    {
                        if (string.IsNullOrWhiteSpace(this.txtbarcode.Text)) return "请输入手机客户端的付款码!";
                    }
                }

                // An amount above the payable is refused: 50.01 against 50 fails.
                if (Utils.ToDecimal(this.payAmt) > Utils.ToDecimal(this.Payable))
                {
                    return "付款金额，不能大于应付金额！";
                }

                // Zero or negative amounts are refused except for SellWay.开盒.
                if (Utils.ToDecimal(this.payAmt) <= 0 && sellWay != SellWay.开盒)
                {
                    return "付款金额必须大于零";
                }

                if (payAmt <= 0 && sellWay != SellWay.开盒) return "付款金额必须大于零!";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex);
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Finds the member for the number and applies their type's payment ratio to payAmt, also
        /// storing vipType and vipMoeny. Blank input clears these values, and the lookup is skipped
        /// for the 超市 trade with PosMainStyle 1 and for SellWay.开盒.
        /// </summary>
        public void ShowRateDetail(string vipRateNo)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(vipRateNo))
                {
                    vipType = "";
                    vipMoeny = 0;
                    payRate = 0;

                    return;
                }

                if (SysPara.Trade == PosTrade.超市 && SetupSet.Instance.setupOpSet.PosMainStyle == 1)
                {
                    return;
                }

                //储值卡款显示会员类型
                if (sellWay != SellWay.开盒)
                {
                    BizVipInfo bizvipInfo = new BizVipInfo();
                    vip_infoResult vip = new vip_infoResult();
                    List<vip_infoResult> vipList = new List<vip_infoResult>();

                    // The loaded member is reused only when its vip_no equals the box text;
                    // otherwise the member is looked up by the given number and the first match is
                    // used.
                    if (vipinfo != null && !string.IsNullOrWhiteSpace(vipinfo.vip_no) && vipinfo.vip_no == txtbarcode.Text)
                        vipList.Add(vipinfo);
                    else
                        vipList = bizvipInfo.GetVipInfos(vipRateNo);

                    if (vipList != null && vipList.Any())
                    {
                        vip = vipList[0];
                    }
                    else
                    {
                        lblMsg.Text = "未找到当前会员信息";
                        return;
                    }

                    // Marked only after a member is found, so a failed lookup is repeated on the
                    // next Pay.
                    isSearchRate = true;
                    payRate = BizVipInfo.GetVipTypeRate(vip.viptype_no);
                    //判断当前会员有无设置比例
                    if (payRate > 0 && payRate < 1)
                    {
                        lblMsg.Visible = true;
                        // Ratio share of the payable, rounded to cents away from zero: 45.55 × 0.5
                        // = 22.775 gives 22.78.
                        decimal al = Math.Round(Payable.ToDecimal() * payRate, 2, MidpointRounding.AwayFromZero);

                        // A member already paid by ratio on this sale gets payAmt 0 and a message
                        // instead of a second charge.
                        if (HadPayVipInfo.Contains(txtbarcode.Text))
                        {
                            MessageBoxEx.Show(this, "当前会员已通过【付款比例】支付成功。", "");
                            payAmt = 0;
                            lblMsg.Text = "当前会员已通过【付款比例】支付成功，不允许进行重复支付。";
                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                        }
                        else if (!string.IsNullOrWhiteSpace(Utils.ToStringAmtEx(payAmt, 2)) && vip.spare_amt > al)
                        {
                            // With a balance above the share, payAmt becomes the share. Below it,
                            // the second branch charges spare_amt − least_amt (spare 20 and least
                            // 5 give 15). A balance exactly equal to the share matches neither
                            // branch and leaves payAmt unchanged.
                            payAmt = al;
                            lblMsg.Text = string.Format("应付金额为：" + this.Payable + "\r\n会员【付款比例】的付款金额为：" + payAmt);
                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                        }
                        //余额不够时，只刷可用余额
                        else if (vip.spare_amt < al)
                        {
                            lblMsg.Text = "余额不足，部分付款！";
                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                            payAmt = (vip.spare_amt - vip.least_amt).ToDecimal();
                        }
                    }
                    else
                    {
                        // Rates of 0 or less, or 1 or more, are stored as 0 so no ratio logic
                        // runs.
                        payRate = 0;
                    }

                    vipType = BizVipInfo.GetVipTypeName(vip.viptype_no);
                    vipMoeny = vip?.spare_amt == null ? 0 : vip.spare_amt.ToDecimal();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
            }
        }

        /// <summary>
        /// Prints the integral-to-cash slip: card, points, cash, operator, time, branch and a
        /// signature line, followed by PrintLine lines of "." as feed. A print error is shown only
        /// when the printer returns a message.
        /// </summary>
        private void Print(string vip_no, decimal? integral, decimal? cash)
        {
            string errorMsg = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("储值卡号：{0}\n", vip_no);
            sb.AppendFormat("返利积分：{0}\n", integral);
            sb.AppendFormat("转入金额：{0}\n", cash);
            sb.AppendFormat("操作员：{0}\n", SysPara.operId);
            sb.AppendFormat("时间：{0}\n", DateTimeEx.GetNowLongDate);
            sb.AppendFormat("操作机构：{0}\n", BizBranchInfo.GetBranch_name(SysPara.BranchNo));
            sb.AppendFormat("签名： \n");
            //行距
            for (int i = 0; i < SetupSet.Instance.setupPrintSet.PrintLine; i++)
            {
                sb.Append(".\n");
            }

            if (!Printer.Print("积分转储值", Utils.ToStringEx(sb), null, ref errorMsg, false, null))
            {
                if (!string.IsNullOrWhiteSpace(errorMsg))
                    MessageBoxEx.Show(this, errorMsg, "");
            }
        }
        # region 控件操作

        /// <summary>
        /// Cleared by the text and button handlers, each time decrementing SysPara.PayCodeCount
        /// once.
        /// </summary>
        private bool isPayCode = false;
        #endregion

        #region 杂项
        private static CardOpt cardop = new CardOpt();
        bool isListen = true;
        /// <summary>
        /// Two-digit trade code for the 502 order number: 百货 and 烟雪茄 give "35", 超市 "34", 餐饮 "33",
        /// and any other trade an empty string.
        /// </summary>
        private string GetVer()
        {
            string ver = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.百货:
                case PosTrade.烟雪茄:
                    {
                        ver = "35";
                        break;
                    }
                case PosTrade.超市:
                    {
                        ver = "34";
                        break;
                    }
                case PosTrade.餐饮:
                    {
                        ver = "33";
                        break;
                    }
            }
            return ver;
        }
        #endregion
        #region 取消支付
        /// <summary>
        /// 取消支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelPay(object sender, EventArgs e)
        {
            try
            {
                // Set first so the 502 watchdog stops at its next check, whatever the cancel call
                // returns.
                finish = true;
                VpayBLL bll = new VpayBLL();
                // Cancels the request held in vpay and shows the service's message; the finally
                // block closes the wait form, which ends the modal wait in Pay.
                WPayResult vret = bll.VpayCancel(vpay);
                logs.Add(new pos_log()
                {
                    oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.FrmPayScan_取消威支付显示),
                    jh_no = SysPara.Jh,
                    oper_id = SysPara.operId,
                    oper_date = DateTime.Now,
                    oper_txt = "取消威支付付款"
                });
                if (lblMsg.InvokeRequired)
                {
                    lblMsg.Invoke(new ThreadStart(() =>
                    {
                        lblMsg.Visible = true;
                        lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                        lblMsg.Text = "取消支付：" + vret.msg;
                        finish = true;
                    }));
                }
                else
                {
                    lblMsg.Visible = true;
                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                    lblMsg.Text = "取消支付：" + vret.msg;
                    finish = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
            finally
            {
                CloseWait(frmwait);
            }
        }
        #endregion
    }
}
