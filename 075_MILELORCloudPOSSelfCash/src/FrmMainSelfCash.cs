/*
 * Runs a self-checkout sale screen: loading it starts tmrBack, gets a sale sheet number, starts
 * two background network checks, handles any barcode passed in through inputBarCode, and, when
 * configured, switches an unattended-mode service. Pressing Enter in the barcode box sends the
 * input one of three ways: to checkout when the box is empty, to checkout as a scanned payment
 * code when it has a payment-code shape, or to item lookup otherwise. Checkout runs under lockPay,
 * recalculates promotions, and hands the sale lines, payable amount, member, payment code and
 * voucher fields to a payment dialog. The form closes when that dialog returns OK; if it is
 * cancelled, the grid is rebuilt from tmpUserItem. Many fields here (sheetNo, vipInfo,
 * scanBarcode, payList, the voucher fields) are state that the key handler, the checkout and the
 * dialogs all share.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System.Linq.Expressions;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.Pay;

#endregion

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 收银界面
    /// </summary>
    public partial class FrmMainSelfCash : FrmBase
    {
        #region 成员变量 和 属性

        /// <summary>
        /// Pick-up order master record; when it is not null, checkout passes it to FrmOrderGoods
        /// and copies its pos_memo and pos_frm into the payment form.
        /// </summary>
        pos_masterorderResult _master = null;//提货单主单
        //POS参数
        private SetupSet setupSet
        {
            // Each read returns SetupSet.Instance, so the form sees the current shared settings
            // rather than a copy taken at construction.
            get
            {
                return SetupSet.Instance;
            }
        }

        /// <summary>
        /// 未支付小票号
        /// </summary>
        private string sheetNo = string.Empty;

        /// <summary>
        /// 销售行数
        /// </summary>
        private int ScanItemAddRow;

        /// <summary>
        /// 销售模式
        /// </summary>
        private SellWay sellWay = SellWay.SaleNormal;

        /// <summary>
        /// 授权操作员
        /// </summary>
        private string AuthOperId = string.Empty;

        /// <summary>
        /// 尾数
        /// </summary>
        private int count = 0;

        /// <summary>
        /// 会员号
        /// </summary>
        public string vipNo = string.Empty;

        /// <summary>
        /// Created in Load, so it stays null until the form has loaded.
        /// </summary>
        private BizItemInfo bizItemInfo = null;

        /// <summary>
        /// 长小票号
        /// </summary>
        private string sLongSheetNo = string.Empty;

        /// <summary>
        /// 会员
        /// </summary>
        public vip_infoResult vipInfo = null;

        /// <summary>
        /// 进账传递参数
        /// </summary>
        private bi_itemparam itemParam = null;

        /// <summary>
        /// 是否积分
        /// </summary>
        public bool isIntegral = true;

        public string vipType = string.Empty;

        /// <summary>
        /// 记录网络初始状态
        /// </summary>
        private NetState oldNet = NetState.Offline;

        /// <summary>
        /// Created in Load right after the sheet number is fetched; it is null before Load runs.
        /// </summary>
        private BizSale bizSale = null;

        /// <summary>
        /// Also created only in Load; if Load throws before this line, it stays null.
        /// </summary>
        private BizPosUser bizPosUser = null;

        /// <summary>
        /// 打印失败
        /// </summary>
        private bool isprint = false;

        #region 扫码用户

        /// <summary>
        /// 扫描条码
        /// </summary>
        private string scanBarcode = string.Empty;

        /// <summary>
        /// 临时存储数据
        /// </summary>
        List<UserItem> tmpUserItem = new List<UserItem>();
        #endregion

        #region 混合支付

        /// <summary>
        /// 混合支付
        /// </summary>
        List<pos_pay> payList = null;

        #endregion

        #region 无小票退货变量
        /// <summary>
        /// 无小票退货
        /// </summary>
        private bool isNoPayRet = false;
        #endregion

        /// <summary>
        /// 销售行数
        /// </summary>
        private int flowId = 1;

        #region 提货单新增

        /// <summary>
        /// 是预订单取货
        /// </summary>
        private bool isPickUpOrder = false;

        /// <summary>
        /// 订单小票号
        /// </summary>
        private string ydSheetNo = string.Empty;
        #endregion

        #region 取消会员
        /// <summary>
        /// 不要积分
        /// </summary>
        private bool isCancelVip = false;
        #endregion

        /// <summary>
        /// Passed to the payment form as ChangeDetail on every checkout.
        /// </summary>
        List<pos_detail> cPosDetail = new List<pos_detail>();

        #region 找零现金
        /// <summary>
        /// 总共应付金额
        /// </summary>
        private decimal totalAmt = 0;
        #endregion

        #region 快捷扫码
        /// <summary>
        /// 快捷扫码支付
        /// </summary>
        private bool isFastVipPay = false;

        /// <summary>
        /// 会员信息
        /// </summary>
        private vip_infoResult fastVipInfo = null;

        /// <summary>
        /// 原始小票号
        /// </summary>
        private string orgsheetNo = string.Empty;
        #endregion
        PromotionComputingCenterService service = new PromotionComputingCenterService();

        /// <summary>
        /// 查询方式
        /// </summary>
        QueryType queryType = QueryType.BarCode;

        /// <summary>
        /// Salesperson id; none of the handlers here read it.
        /// </summary>
        private string saleMan = string.Empty;

        /// <summary>
        /// Remark text passed as ReMark to both FrmOrderGoods and FrmPay.
        /// </summary>
        private string strReMark = string.Empty;

        /// <summary>
        /// Passed unchanged to FrmPay.TotalJS.
        /// </summary>
        private string TotalJS = string.Empty;

        /// <summary>
        /// 定时退出
        /// </summary>
        private int backTime = 80;

        #region 代金券
        List<vip_tokenResult> tokenList = new List<vip_tokenResult>();

        /// <summary>
        /// Passed to FrmPay as tokenList, and replaced with an empty list when a payment is
        /// cancelled.
        /// </summary>
        List<string> saleList = new List<string>();

        /// <summary>
        /// 代金券列表
        /// </summary>
        public List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();

        /// <summary>
        /// 代金券
        /// </summary>
        public string tokenNo = string.Empty;

        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal chgAmt = 0;

        /// <summary>
        /// 代金券面额
        /// </summary>
        public decimal tokenValue = 0;

        vip_tokenResult token = null;

        BizGiftToken bllToken = new BizGiftToken();
        #endregion

        List<pos_detail> pos_Details = new List<pos_detail>();

        /// <summary>
        /// 外部输入的条码
        /// </summary>
        public string inputBarCode = string.Empty;

        /// <summary>
        /// 存储进度条的奔跑信息
        /// key：奔跑顺序编号（1、2....10）
        /// value：小于1
        /// </summary>
        private Dictionary<int, decimal> wList = new Dictionary<int, decimal>();

        /// <summary>
        /// 扫描枪转换
        /// </summary>
        ScanerHook listener = new ScanerHook();

        /// <summary>
        /// 开启或关闭扫描枪
        /// </summary>
        bool isListen = true;

        /// <summary>
        /// Reset to false on every Enter in the barcode box.
        /// </summary>
        bool isChiness = false;

        /// <summary>
        /// Win32 call that fills LASTINPUTINFO with the tick count of the last keyboard or mouse
        /// input; it returns false on failure.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Returns milliseconds since the last user input, as a non-negative long.
        /// </summary>
        public long getIdleTick()
        {
            // The API requires cbSize to hold the structure size before the call, so it is set
            // from the marshalled size.
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            // Idle time in milliseconds since the last keyboard or mouse input. For example,
            // TickCount 50000 and dwTime 47000 give 3000. It returns 0 when the API call fails,
            // which callers cannot tell apart from "just used"; so does Mono, which has no
            // GetLastInputInfo (its exception would end the sale screen from the timer tick).
            try { if (!GetLastInputInfo(ref vLastInputInfo)) return 0; } catch (TypeLoadException) { return 0; }
            // The subtraction is done in uint so it stays right after TickCount wraps: dwTime
            // 4294967000 with TickCount 296 gives 296 + 296 = 592 ms, not a huge negative number.
            return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
        }

        /// <summary>
        /// 活动页面
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = CharSet.Auto,
      ExactSpelling = true)]
        public static extern IntPtr GetForegroundWindow();

        #endregion
        #region 收营模式
        /// <summary>
        /// Layout sizes: a gap of 10, a width of 150 between 100 and 200, and a height of 70
        /// between 60 and 80.
        /// </summary>
        int iGap = 10;
        int iWeight = 150;
        int iWeightMax = 200;
        int iWeightMin = 100;
        int iHeightMax = 80;
        int iHeightMin = 60;
        int iHeight = 70;


        #endregion

        /// <summary>
        /// When this is set and the scanned input matches SysPara.PayCode, it is cleared and
        /// SysPara.PayCodeCount drops by one, so each set matches only once.
        /// </summary>
        bool isPayCode = false;

        /// <summary>
        /// 临时需要去折扣的金额
        /// </summary>
        private decimal tmpAmt = 0;

        /// <summary>
        /// 临时记录数量
        /// </summary>
        private decimal tmpQty = 0;

        private int calcIntegralNum = 0;

        /// <summary>
        /// 搜索条码
        /// </summary>
        bool isSearch = false;



        /// <summary>
        /// 其它销售加价
        /// </summary>
        private decimal _addSalePrc = 0;

        public FrmWait frmwait;

        private List<DataGridViewRow> listItem;

        #region 控件

        private System.ComponentModel.IContainer components = null;
        private PanelLine pnlTitle;
        private Label lblTime;
        private PanelLine pnlPic;
        private PanelLine pnlButtom;
        private PanelLine pnlShowMsg;
        private Label lblShowMsg;
        private PanelLine panelLine6;
        private Label lblMsg;
        private PanelLine pnlRight;
        private PanelLine pnlmid;
        private PanelLine pnlRight_top;
        private Bntex btnMore;
        private Bntex btnToken;
        private Bntex btnVip;
        private Bntex btnBarcode;
        private Bntex btnClear;
        private Bntex btnDel;
        private Bntex btnQuantity;
        private PanelLine pnlRight_title;
        private Label label2;
        private PanelLine RightPanelBody;
        private PanelLine panelLine10;
        private PanelLine panelLine9;
        private PanelLine panelLine8;
        private PanelLine pnlBarcode;
        private PanelLine pnlBack;
        private PanelLine panelLine12;
        private PanelLine panelLine14;
        private PanelLine pnlbarcode_search;
        private TextBoxEx txtBarcode;
        private PanelLine pnlBarCodeKey;
        private Bntex btnPay;
        private PanelLine pnlkeycode_pic;
        private PanelLine pnlLeft;
        private Panel pnlSaleDetails;
        private PanelLine pnlBags;
        private PanelLine pnlPay;
        private DataGridView dgvSaleDetail;
        private PanelLine pnlTotal;
        private UserAmt uTotalAmt;
        private PanelLine panelLine1;
        private PanelLine panelLine2;
        private Label lblTotalJS;
        private Label lblTotal;
        private System.Windows.Forms.Timer tmrFocus;
        private System.Windows.Forms.Timer tmrNow;
        private Label lblTotalQty;
        private Label lblBack_lab1;
        private Label lblBack_lab2;
        private Label lblBack;
        private Label lblVip;
        private Label label1;
        private Label lblOperId;
        private Label lblJh;
        private Label label4;
        private System.Windows.Forms.Timer tmrBack;
        private PanelLine pnlBKHelp;

        #endregion

        #region 构造方法

        /// <summary>
        /// Only builds the controls; the business objects, sheet number and timer are set up in
        /// Load, so public fields such as vipInfo and inputBarCode must be assigned before the form
        /// is shown.
        /// </summary>
        public FrmMainSelfCash()
        {
            InitializeComponent();
        }

        #endregion

        #region 方法

        /// <summary>
        /// Load runs its steps in a fixed order: operator and register labels, grid style, sheet
        /// number, sale object, background network checks, the barcode passed in, and finally the
        /// unattended-mode switch.
        /// </summary>
        private void FrmMainSelfCash_Load(object sender, EventArgs e)
        {
            try
            {
                // The unattended-mode help panel stays hidden unless the service below reports
                // status 1.
                pnlBKHelp.Visible = false;
                // Started here, then stopped and restarted around each checkout.
                tmrBack.Start();
                lblOperId.Text = SysPara.operId;
                lblJh.Text = SysPara.Jh;
                lblBack.Text = backTime.ToString();
                bizItemInfo = new BizItemInfo();
                InitDataGridStyle();
                //取单号
                GetSaleSheetNo();
                bizSale = new BizSale();

                // The network checks run on background threads so the form appears without waiting
                // for them; IsBackground lets the process exit without waiting for these threads
                // to finish.
                Thread th = new Thread(TestNet);
                th.IsBackground = true;
                th.Start();
                Thread th1 = new Thread(TestVipNet);
                th1.IsBackground = true;
                th1.Start();

                bizPosUser = new BizPosUser();
                RestButtonLocation("");

                // vipInfo is a public field, so the greeting only shows a member the caller
                // assigned before the form loaded.
                if (vipInfo != null)
                    lblVip.Text = string.Format("欢迎您，{0}", vipInfo.vip_name);
                else
                    lblVip.Text = string.Empty;
                //外部传入条码
                if (!string.IsNullOrWhiteSpace(inputBarCode))
                {
                    // A barcode passed in is handled once, the same way as one typed in, and then
                    // both the box and inputBarCode are cleared so it is not handled again.
                    txtBarcode.Text = inputBarCode;
                    SechItem(new bi_itemparam { sechkey = txtBarcode.Text.Trim() }, 0, false);
                    txtBarcode.Text = string.Empty;
                    inputBarCode = string.Empty;
                }

                #region 无人自动售货会

                // This block runs only when IsOpenBK is on; every path through it ends the method,
                // so it must stay the last step of Load.
                if (setupSet.setupOpSet.IsOpenBK)
                {
                    VBankResults vbank = VBankResults.Instance;
                    string tmpBrachStr = string.Empty;
                    // If the mode switch has already succeeded, only its message is shown and the
                    // help panel revealed; neither binding nor switching is called again.
                    if (vbank.IsSwitchStateOk)
                    {
                        tmpBrachStr = vbank.SwitchStateMsg;
                        SetVBankMsg(tmpBrachStr);
                        if (vbank.SwitchStateStatus == 1)
                        {
                            this.pnlBKHelp.Visible = true;
                        }
                        return;
                    }
                    else if (vbank.DoBindBranch() && vbank.BindBranchStatus == 1)
                    {
                        if (vbank.DoSwitchState())
                        {
                            tmpBrachStr = vbank.SwitchStateMsg;
                            SetVBankMsg(tmpBrachStr);
                            if (vbank.SwitchStateStatus == 1)
                            {
                                this.pnlBKHelp.Visible = true;
                                MessageBoxEx.Show(this, "自动进入无人自助模式成功", false);
                            }
                            else
                            {

                                MessageBoxEx.Show(this, "当前处于有人值守模式", false);
                            }
                        }
                        else
                        {
                            // When the switch call fails, its message is shown instead of a
                            // dialog.
                            SetVBankMsg(vbank.SwitchStateMsg);
                            return;
                        }
                    }
                    else
                    {
                        // When binding fails, its message is shown and the switch is never
                        // attempted.
                        SetVBankMsg(vbank.BindBranchMsg);
                        return;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged and the form still opens, possibly half set up; for example,
                // bizSale stays null if fetching the sheet number throws.
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }

        /// <summary>
        /// Shows a status message from the unattended-mode service and also writes it to the debug
        /// log.
        /// </summary>
        private void SetVBankMsg(string strMsg)
        {
            this.lblShowMsg.Text = strMsg;
            Log.Debug(strMsg);
        }

        /// <summary>
        /// 输入条码
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The trimmed text is read on every key press, but only Enter goes further;
                // scanBarcode is cleared on every key press too.
                string barcode = txtBarcode.Text.Trim();
                bool isHQ = false;
                scanBarcode = string.Empty;

                if (e.KeyCode != Keys.Return)
                {
                    return;
                }
                // No sale input is accepted until a shift number (DealNo) exists.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，请联系管理员进行当班！", false);
                    return;
                }
                Log.Debug("扫描条码:" + barcode);

                // Both settings are read again on each Enter, so configuration changes take effect
                // without reopening the form.
                string IsJustVipCard = BizSystem.GetValue("PosJustVipCard", false);

                // isHQ only sets the second argument of the IsScanPay lookup below.
                if (BizSystem.GetValue("IsPayHq", false) == "1")
                    isHQ = true;

                // The scanner flag is turned off before any branch runs and is not turned back on
                // here.
                isListen = false;

                isChiness = false;

                //练习付款
                if (SysPara.IsExercisePay && BizSystem.GetExePOSValue("ExePOSOneSheetItem") == "1")
                {
                    FrmSelectItemPrice frm = new FrmSelectItemPrice(sheetNo, barcode);
                    frm.ShowDialog();
                    txtBarcode.Text = string.Empty;
                    return;
                }

                string payscan = BizSystem.GetValue("IsScanPay", isHQ);

                // Enter on an empty box acts as the pay button.
                if (barcode == "")
                {
                    isListen = false;
                    btnPay_Click(sender, e);
                }
                else if (payscan == "1" && barcode.Length == 18 && (barcode.StartsWith("1") || barcode.StartsWith("2") || barcode.StartsWith("5")))
                {
                    // These prefix and type settings fall back to fixed defaults when they are
                    // empty.
                    string elescalageStart = BizSystem.GetValue("elescalageStart", false);
                    string elenumStart = BizSystem.GetValue("elenumStart", false);
                    string elebarCodeType = BizSystem.GetValue("elebarCodeType", false);
                    if (string.IsNullOrEmpty(elescalageStart))
                    {
                        elescalageStart = "22";
                    }
                    if (string.IsNullOrEmpty(elenumStart))
                    {
                        elenumStart = "25";
                    }
                    if (string.IsNullOrEmpty(elebarCodeType))
                    {
                        elebarCodeType = "02";
                    }
                    // With barcode type 94 or 98, an 18-character code with a scale prefix is
                    // first tried as an item; only if that lookup leaves isSearch false does it go
                    // on as a payment code.
                    if ((elebarCodeType.Equals("94") || elebarCodeType.Equals("98")) && (txtBarcode.Text.StartsWith(elescalageStart) || txtBarcode.Text.StartsWith(elenumStart)))
                    {
                        Stopwatch watchs = new Stopwatch();
                        watchs.Reset();
                        watchs.Start();
                        SechItem(new bi_itemparam { sechkey = txtBarcode.Text.Trim() }, 0, false);
                        watchs.Stop();
                        Log.Debug(string.Format("运行时间:{0}", watchs.Elapsed.TotalMilliseconds));
                        if (isSearch)
                        {
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                    }
                    // Practice mode blocks payment codes, but the item lookup above has already
                    // run.
                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                        return;
                    }

                    // When the PosJustVipCard setting is on and a member is set, scanned payment
                    // is refused.
                    if (IsJustVipCard == "1" && vipInfo != null)
                    {
                        MessageBoxEx.Show("前台刷卡仅支持储值卡付款", "", false);
                        return;
                    }
                    // The code is kept in scanBarcode before the box is cleared, because checkout
                    // passes it to FrmPay.ScanBarcode.
                    scanBarcode = txtBarcode.Text;
                    txtBarcode.Text = string.Empty;
                    if (isPayCode && scanBarcode == SysPara.PayCode)
                    {
                        isPayCode = false;
                        SysPara.PayCodeCount--;
                    }
                    Log.Debug(string.Format("Count:::{0}", SysPara.PayCodeCount));
                    // Each scanned payment is written to the operation log with the current sheet
                    // number before checkout starts.
                    BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Sale), sheet_no = sheetNo, oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode) });
                    btnPay_Click(sender, e);
                }
                else if (payscan == "1" && barcode.Length == 19 && barcode.StartsWith("62"))
                {
                    if (SysPara.IsExercisePay)
                    {
                        MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                        return;
                    }

                    if (IsJustVipCard == "1" && vipInfo != null)
                    {
                        MessageBoxEx.Show("前台刷卡仅支持储值卡付款", "", false);
                        return;
                    }
                    scanBarcode = txtBarcode.Text;
                    txtBarcode.Text = string.Empty;
                    if (isPayCode && scanBarcode == SysPara.PayCode)
                    {
                        isPayCode = false;
                        SysPara.PayCodeCount--;
                    }
                    Log.Debug(string.Format("Count::{0}", SysPara.PayCodeCount));

                    BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Sale), sheet_no = sheetNo, oper_txt = string.Format("威支付快捷扫码支付，支付码:{0}", scanBarcode) });
                    btnPay_Click(sender, e);
                }
                else
                {
                    // Any other input is an item search; here PayCode is matched with Contains,
                    // not with equality as in the payment branches.
                    txtBarcode.Text = string.Empty;
                    if (isPayCode && barcode.Contains(SysPara.PayCode))
                    {
                        isPayCode = false;
                        SysPara.PayCodeCount--;
                        Log.Debug(string.Format("Count:{0}", SysPara.PayCodeCount));
                    }
                    Stopwatch watch = new Stopwatch();
                    watch.Reset();
                    watch.Start();
                    // Passes 0 and false, the same arguments used for the barcode handled in Load.
                    SechItem(new bi_itemparam { sechkey = barcode }, 0, false);
                    watch.Stop();
                    Log.Debug("运行时间:" + watch.Elapsed.TotalMilliseconds);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; isListen stays false after a failed key press.
                Log.Error("按键出错。", ex);
            }
        }

        /// <summary>
        /// 结算
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            // Tracks whether operator authorization "A1" succeeded; checkout stops quietly when it
            // is refused.
            bool isAuth = false;

            try
            {
                //准备结算时，禁用计时器
                tmrBack.Stop();
                // Holding lockPay means only one checkout runs at a time; Monitor locks are
                // reentrant, so a nested call on the same thread does not block.
                lock (lockPay)
                {
                    // Checks are applied in order: a sale exists, settings allow payment, then
                    // authorization; the first that fails ends the checkout.
                    if (!isSale())
                    {
                        MessageBoxEx.Show(this, "请先销售再结算！", "", false);
                        txtBarcode.Text = string.Empty;
                        return;
                    }

                    //检测POS参数互斥项
                    if (!IsValidPay())
                        return;

                    //授权
                    isAuth = AuthOper.Authorized("A1", "", "");
                    if (!isAuth)
                    {
                        return;
                    }

                    //促销新算法支持提货单
                    if (sellWay == SellWay.SaleNormal || sellWay == SellWay.taking)
                    {
                        #region 原算法

                        if (BizSystem.GetValue("PosSaleNewWay", false) == "1")
                        {
                            //新算法
                            OrderRecalculatePrice();
                        }
                        else
                        {
                            //判断是否赠送商品
                            SpecOrderGive();

                            // Pay-list changes are applied only when the promotion step returns at
                            // least one result.
                            List<BizSaleMoreAdd> tmpResult = GetResultPayList();

                            if (tmpResult.Any())
                            {
                                UpdatePayList(tmpResult);
                            }
                        }

                        #endregion
                    }

                    // The amount due is read from the total control after recalculation, so it
                    // includes any promotion changes.
                    decimal payable = uTotalAmt.sale_amt.ToDecimal();

                    // A payable of zero or less is blocked only in a normal sale, and only when
                    // IsMoneyZero is "0"; any other setting lets it pass.
                    if (sellWay == SellWay.SaleNormal)
                    {
                        if (payable <= 0)
                        {
                            if (BizSystem.GetValue("IsMoneyZero", false) == "0")
                            {
                                MessageBoxEx.Show(this, "销售金额大于0元才能结算！", "", false);
                                return;
                            }
                        }
                    }

                    BizLog.AddLog(new pos_log { sheet_no = sheetNo, oper_txt = "结算(自助收银模式)", oper_type = Utils.ToStringEx((int)LogType.Sale) });

                    //发送结算商品信息
                    DJVideo.SendVideoMsg(LogType.Sale, "结算,单号:" + sheetNo);

                    // Order-taking goes to FrmOrderGoods using ydSheetNo instead of sheetNo; the
                    // sale is reset only on OK, and the form stays open either way.
                    if (sellWay == SellWay.MakeOut)
                    {
                        using (FrmOrderGoods frmOrderGoodsForm = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            frmOrderGoodsForm.SaleDetail = GetSaleDetail();
                            frmOrderGoodsForm.payable = payable;
                            frmOrderGoodsForm.SheetNo = ydSheetNo;
                            frmOrderGoodsForm.ReMark = strReMark;
                            if (frmOrderGoodsForm.ShowDialog() == DialogResult.OK)
                            {
                                ResetSale();
                            }
                        }

                        return;
                    }

                    // For a pick-up order, prepaid amounts larger than what is due are refused;
                    // for example, 50 prepaid against 40 payable stops checkout.
                    if (sellWay == SellWay.taking)
                    {
                        if (payList != null && payList.Count > 0)
                        {
                            var tmpPayAmt = payList.Sum(t => t.pay_amt).ToDecimal();
                            if (tmpPayAmt > payable)
                            {
                                MessageBoxEx.Show("提货单金额低于订货金额,请确认！", "", false);
                                return;
                            }
                        }
                    }

                    using (FrmPay frmPayForm = new FrmPay(sellWay, vipInfo))
                    {
                        //在子窗体，明细区商品的物流处理方式发生变化，引发主窗体金额变更。
                        frmPayForm.ItemDiscount += new FrmPay.ItemDiscounteEventHandle(frm_ItemDiscount);

                        if (_master != null)
                        {
                            frmPayForm.pos_memo = _master.pos_memo;
                            frmPayForm.pos_frm = _master.pos_frm;
                        }
                        frmPayForm.SaleDetail = GetSaleDetail();
                        frmPayForm.payable = payable;
                        // Holds the discountable amount next to the full payable amount.
                        frmPayForm.disPayable = getPayable();
                        frmPayForm.SheetNo = sheetNo;
                        frmPayForm.VipNo = vipInfo != null ? vipInfo.vip_no : "";
                        frmPayForm.ReMark = strReMark;
                        frmPayForm.ScanBarcode = scanBarcode;
                        frmPayForm.isFastVipPay = isFastVipPay;
                        frmPayForm.fastVipInfo = fastVipInfo;
                        frmPayForm.OrgSheetNo = orgsheetNo;
                        frmPayForm.PosPay = payList;
                        frmPayForm.isPickUpOrder = isPickUpOrder;
                        frmPayForm.ChangeDetail = cPosDetail;
                        frmPayForm.TotalPayAmt = totalAmt;
                        frmPayForm.TotalJS = TotalJS;
                        frmPayForm.TotalQty = lblTotalQty.Text;
                        frmPayForm.tokenNo = tokenNo;
                        frmPayForm.checkTokenList = checkTokenList;
                        frmPayForm.tokenList = saleList;
                        frmPayForm.tokenValue = tokenValue;

                        // With a voucher number set, the dialog is told to load its add list.
                        if (!string.IsNullOrWhiteSpace(tokenNo))
                        {
                            frmPayForm.isLoadAddList = true;
                        }

                        // A completed payment resets the sale and closes this form.
                        if (frmPayForm.ShowDialog() == DialogResult.OK)
                        {
                            ResetSale();
                            Close();
                        }
                        else
                        {
                            // On cancel, fast-pay state is cleared; fastVipInfo becomes an empty
                            // object, not null.
                            scanBarcode = string.Empty;
                            isFastVipPay = false;
                            fastVipInfo = new vip_infoResult();

                            //若明细信息中ISardQtyEd已经存在，则需要先清除。
                            if (dgvSaleDetail.Rows.Count > 0 && (sellWay == SellWay.SaleNormal || sellWay == SellWay.taking))
                            {
                                flowId = 1;

                                dgvSaleDetail.Rows.Clear();

                                dgvSaleDetail.Update();

                                tmpUserItem = tmpUserItem.OrderBy(t => t.Order).ToList();
                                foreach (UserItem item in tmpUserItem)
                                {
                                    // A row is added when flowId reaches the row count, so row
                                    // flowId-1 exists before it is written: with 0 rows and flowId
                                    // 1, one row is added and index 0 is filled.
                                    if (flowId >= dgvSaleDetail.Rows.Count)
                                    {
                                        dgvSaleDetail.Rows.Add(1);
                                    }
                                    bi_item itemInfo = item.itemInfo;
                                    if (itemInfo == null)
                                    {
                                        // A missing item skips the write and keeps flowId, so the
                                        // row already added is reused by the next item.
                                        continue;
                                    }

                                    int currIdx = flowId - 1;
                                    CopyDgvData(currIdx, null, itemInfo, item, item.power_id);
                                flowId++;

                                }

                                //重新统计总数
                                StatisTotal(true);
                                //R2.0沿用老代码代金券逻辑清除缓存
                                tokenNo = string.Empty;
                                checkTokenList = new List<vip_tokenResult>();
                                tokenValue = 0;
                                saleList = new List<string>();
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any error ends checkout after logging, and the finally block still restarts the
                // timer.
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
            finally
            {
                // The timer restarts on every exit path, including the early returns inside the
                // lock.
                tmrBack.Start();
            }
        }
        #endregion
    }
}
