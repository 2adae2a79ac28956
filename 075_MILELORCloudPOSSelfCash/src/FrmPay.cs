/*
 * Runs the payment step of a checkout. It shows the totals and lets the customer pick a pay
 * button. One or more payments are collected as rows of the hidden dgvPayDetail grid, and once the
 * amount is covered the sale is saved and printed. Each payment handler sets payWay, tmpPayable,
 * cardNo and payId and then calls Pay, which validates the amount, turns it into PayInfo rows
 * through statistics, adds them to the grid and logs them. When statistics finds the bill covered
 * it sets isOk, and Pay calls itself to run SaveSale, which builds pos_master and pos_pay records
 * from the grid and hands them to BizSale. FrmPay_Load prepares the amounts and buttons, and
 * FrmPay_Shown can then start payments by itself from preset pays, a scanned code or the member's
 * balances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using System.Windows.Forms;
using MILELOR.Cloud.POS.SelfCash.Properties;
using MILELOR.Cloud.POS.Model.Item;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmPay : FrmBase
    {
        #region 属性
        /// <summary>
        /// 明细
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        /// <summary>
        /// 主支付金额
        /// </summary>
        public decimal mainPayable { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal payable { get; set; }
        /// <summary>
        /// 折扣后金额
        /// </summary>
        public decimal  disPayable { get; set; }
        /// <summary>
        /// Shared by SaveSale, for saving and invoice lookup, and by DoPrint on the print thread;
        /// Vpay creates its own BizSale instance to record the scan payment.
        /// </summary>
        private BizSale bizSale = new BizSale();
        /// <summary>
        /// Used only in SaveSale for a pickup order: it marks the order as collected and, when
        /// pos_frm is LG, also updates the logistics order status.
        /// </summary>
        private BizSaleOrder bizSaleOrder = new BizSaleOrder();
        /// <summary>
        /// 已付金额
        /// </summary>
        public decimal paid { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        private decimal change { get; set; }

        /// <summary>
        /// 临时支付金额
        /// </summary>
        public decimal TmpPayable { get { return tmpPayable; } }

        /// <summary>
        /// Outcome of the last SaveSale, read by DoPrint and DoTDPrint on the print thread to
        /// decide between printing and logging the failure. SaveSale clears it to null on entry and
        /// assigns it only after the sheet has been saved and before printing starts, so the print
        /// methods must not run before that assignment.
        /// </summary>
        private Result result = null;

        /// <summary>
        /// 销售单号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// Compared case-insensitively with "LG" in SaveSale; only then, and only for a pickup
        /// order with a non-blank LGCompanyId, is the logistics order status also updated.
        /// </summary>
        public string pos_frm { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string ReMark { get; set; }
        /// <summary>
        /// Member number written to the sheet header. SaveSale's return-integral check and the
        /// change-save prompt in statistics only run when it is non-blank, independently of vip_no,
        /// which comes from the constructor's vipInfo.
        /// </summary>
        public string VipNo { get; set; }

        /// <summary>
        /// Payment code scanned before the form opened. When scan pay is enabled FrmPay_Shown pays
        /// with it at once and then clears it, and Vpay sends it as the QR code. In FrmPay_Load a
        /// code not containing WZF can undo the rounding (see the scan-code rule there).
        /// </summary>
        public string ScanBarcode { get; set; }

        /// <summary>
        /// Handed back through ItemDiscount when the checkout is cancelled, so the caller can undo
        /// a whole-order discount on these item controls.
        /// </summary>
        public List<OrderItemControl> ItemControls { get; set; }

        /// <summary>
        /// Sale header built by SaveSale. It is kept as a field because DoPrint and DoTDPrint read
        /// it from the print thread after SaveSale has filled it.
        /// </summary>
        private pos_master master = null;

        /// <summary>
        /// Return sheet built only for SellWay.CreditItemPay. Its sheet number is SheetNo prefixed
        /// with C, and it is saved before the sale sheet itself.
        /// </summary>
        private pos_master cMaster = null;

        /// <summary>
        /// Pay rows built by SaveSale from the grid plus the rounding rows; also read by the print
        /// methods.
        /// </summary>
        private List<pos_pay> pays = null;
        /// <summary>
        /// The single pay row of the cMaster return sheet, for the negative totalAmt.
        /// </summary>
        private List<pos_pay> cpays = null;

        private decimal payableOld = 0;

        /// <summary>
        /// Cleared while a payment dialog is open and set back to true when that dialog is
        /// cancelled, fails or throws.
        /// </summary>
        private bool isListen = true;

        /// <summary>
        /// Amount of the payment in progress. Every handler sets it before calling Pay, and
        /// statistics adds it to paid. It is not reset afterwards, so each new payment path has to
        /// assign it again before calling Pay.
        /// </summary>
        private decimal tmpPayable = 0;

        /// <summary>
        /// Wait dialog that SaveSale shows modally while printing runs on another thread. Both the
        /// print thread and the timeout watcher close it through CloseWait.
        /// </summary>
        private FrmWait frmwait = null;

        /// <summary>
        /// Token picked in a token dialog, or preset by the caller together with tokenValue so that
        /// FrmPay_Load pays with it straight away. Pay adds any non-empty value to tokenList before
        /// taking the payment.
        /// </summary>
        public string tokenNo = String.Empty;

        /// <summary>
        /// Tokens already applied in this checkout. The list is passed to each token dialog and
        /// grows after every accepted token payment.
        /// </summary>
        public List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();

        /// <summary>
        /// Numbers of tokens already used. GetVipTokenList and btnToken_Click drop these from the
        /// offered list so the same token is not offered twice. btnCancel_Click sets it to null.
        /// </summary>
        public List<string> tokenList = new List<string>();

        /// <summary>
        /// When true, GetVipTokenList also copies the retlist entry matching tokenNo into
        /// checkTokenList for each used token it finds in the fresh list.
        /// </summary>
        public bool isLoadAddList = false;

        /// <summary>
        /// Face value of a preset token; together with tokenNo it triggers the automatic token
        /// payment in FrmPay_Load.
        /// </summary>
        public decimal tokenValue = 0;

        /// <summary>
        /// Background thread running Print for the sale just saved. SaveSale's timeout watcher
        /// refers to it when printing takes too long.
        /// </summary>
        private Thread thdPrint;

        private Image img = null;

        /// <summary>
        /// Becomes true when statistics finds the payments covering payable, or when a manual
        /// rounding leaves nothing due. While it is true, the next Pay call saves the sale instead
        /// of taking another payment.
        /// </summary>
        private bool isOk = false;

        private decimal discount = 0;

        /// <summary>
        /// Whole-order discount rate, where 1 means none. When it differs from 1, SaveSale appends
        /// a whole-order-discount note to every detail line, and btnCancel_Click passes it back
        /// through ItemDiscount.
        /// </summary>
        private decimal disrebate = 1;

        /// <summary>
        /// Payments taken before this form opened. FrmPay_Shown replays each entry through Pay in
        /// list order, carrying its way, amount, memo, card and pay type.
        /// </summary>
        public List<pos_pay> PosPay = null;

        /// <summary>
        /// Original purchase amount in a CreditItemPay. FrmPay_Shown uses it as the first payment,
        /// and SaveSale books it as a negative amount on the cMaster return sheet.
        /// </summary>
        public decimal totalAmt = 0;

        private ShopBabyBLL shopBabyBLL = new ShopBabyBLL();

        /// <summary>
        /// The member's chg_amt as it was when the form opened; btnCancel_Click writes it back when
        /// the checkout is cancelled.
        /// </summary>
        private decimal oldChgAmt = 0;

        /// <summary>
        /// Running sum of Paid over rows newly added to the grid. Amounts merged into an existing
        /// row in addDataGrid are not added here.
        /// </summary>
        private decimal totalChgAmt = 0;

        /// <summary>
        /// Piece count and quantity as text from the caller. InitializeData converts both to
        /// decimal before showing them.
        /// </summary>
        public string TotalJS = string.Empty;

        public string TotalQty = string.Empty;

        public decimal TotalPayAmt = 0;

        public decimal TotalYiFuAmt = 0;

        /// <summary>
        /// Text of roundAmt plus mlAmt as it stands at the end of FrmPay_Load. It is sent in the
        /// video message after a successful save.
        /// </summary>
        private string Ml_Amt = string.Empty;

        /// <summary>
        /// pay_type reported by the last successful Vpay. Pay captures it into oldVpayType and
        /// clears it on entry, so it is written only to the grid row of the payment it came with.
        /// </summary>
        private string vpayType = string.Empty;

        /// <summary>
        /// Code of the payment in progress. Handlers set it before Pay, and Pay and most handlers
        /// clear it afterwards. The initial "100" is the value FrmPay_Load also sets before paying
        /// a zero-amount sale.
        /// </summary>
        private string payWay = "100";

        /// <summary>
        /// Member number and password from the constructor's vipInfo; they are passed to the
        /// member-pay dialog and into Vpay's parameters.
        /// </summary>
        private string vip_no = string.Empty;

        private string vip_pass = string.Empty;

        /// <summary>
        /// Name of the clicked pay button, for example btnWx. Names that ToIntEx reads as 800 or
        /// more become SelfPayType, and PayTypeALLPay switches on the result.
        /// </summary>
        private string payName = string.Empty;

        /// <summary>
        /// 找零
        /// </summary>
        public decimal ChangeAmt = 0;

        /// <summary>
        /// Member passed to the constructor; Pay sets it to null after a successful save.
        /// </summary>
        private vip_infoResult vipInfo = null;

        /// <summary>
        /// Written to the sale header only when isPickUpOrder is set.
        /// </summary>
        public string receiver_no = string.Empty;

        public string cus_addr = string.Empty;

        /// <summary>
        /// Copy of payable taken in FrmPay_Load before any rounding is applied.
        /// </summary>
        private decimal sheetAmt = 0;

        /// <summary>
        /// Used only when isFastVipPay is set: its number and password replace the constructor's
        /// ones in the member-pay dialog, which FrmPay_Shown then opens directly.
        /// </summary>
        public vip_infoResult fastVipInfo = null;

        public bool isFastVipPay = false;

        public string pos_memo = string.Empty;

        /// <summary>
        /// When set, validate skips every amount check once and clears the flag again.
        /// </summary>
        private bool isCoupon = false;

        /// <summary>
        /// Whole-order adjustment currently in force. Any value other than None makes
        /// btnCancel_Click send CancelDis through ItemDiscount and log the cancellation.
        /// </summary>
        private DisType disType = DisType.None;

        private decimal disValue = 0;

        /// <summary>
        /// Tokens that can still be offered to this member. GetVipTokenList loads it, and it
        /// shrinks as tokens are used.
        /// </summary>
        private List<vip_tokenResult> retlist = new List<vip_tokenResult>();

        #endregion

        #region 事件

        /// <summary>
        /// Signature of the ItemDiscount event: the adjustment kind, the discount rate and the item
        /// controls in, and a DiscountItemInfo back.
        /// </summary>
        public delegate DiscountItemInfo ItemDiscounteEventHandle(DisType disType, decimal disrebate, List<OrderItemControl> _ItemControls);

        /// <summary>
        /// Raised only from btnCancel_Click here, and the DiscountItemInfo it returns is not used
        /// there.
        /// </summary>
        public event ItemDiscounteEventHandle ItemDiscount;

        /// <summary>
        /// Kinds of whole-order adjustment carried by disType and passed through ItemDiscount.
        /// </summary>
        public enum DisType : byte
        {
            /// <summary>
            /// No whole-order adjustment; btnCancel_Click sends this with rate 1 when disType is
            /// None.
            /// </summary>
            None = 0,
            /// <summary>
            /// 整单折扣
            /// </summary>
            Discount = 1,
            /// <summary>
            /// 整单改价
            /// </summary>
            Price = 2,
            /// <summary>
            /// 整单取消
            /// </summary>
            CancelDis = 3,
            YHAmt = 4,
        }

        public pos_poison poison;
        /// <summary>
        /// 组织单号
        /// </summary>
        public string OrgSheetNo { get; set; }

        /// <summary>
        /// Result of an ItemDiscount handler: the recalculated detail lines together with the
        /// payable amount after the discount.
        /// </summary>
        public struct DiscountItemInfo
        {
            public List<pos_detail> details;
            public decimal disPay;
        }

        /// <summary>
        /// Kind of sheet. Sale, ReturnSale and CreditItemPay decide the sign rules in validate and
        /// statistics, the sheet_type in SaveSale and which member payments are offered.
        /// </summary>
        SellWay sellWay;
        #endregion

        /// <summary>
        /// Detail lines of the cMaster return sheet in a CreditItemPay; they are also passed to the
        /// receipt and form printers.
        /// </summary>
        public List<pos_detail> ChangeDetail { get; set; }

        /// <summary>
        /// Filled after a successful save with the sheet number, receivable, accepted, change and
        /// change-save amounts, so the caller can show them.
        /// </summary>
        public Model.Control.PayDisplayOrderInfo payDisplay;

        private SetupSet setupSet { get { return SetupSet.Instance; } }

        /// <summary>
        /// Part of the change the member chose to keep in the change-save dialog in statistics; it
        /// is copied into payDisplay after saving.
        /// </summary>
        private decimal changeSaveAmt = 0;
        /// <summary>
        /// Builds the form, normalises the sell way and snapshots the member's number, password and
        /// change balance for later payment dialogs and for the restore on cancel. Any exception is
        /// logged, not rethrown, so the form can still open with defaults.
        /// </summary>
        public FrmPay(SellWay sellWay, vip_infoResult vipInfo)
        {
            try
            {
                InitializeComponent();
                // CreditCardPay is treated exactly like Sale from here on; no other sell way is
                // changed.
                this.sellWay = (sellWay == SellWay.CreditCardPay) ? SellWay.Sale : sellWay;
                this.vipInfo = vipInfo;
                if (vipInfo != null)
                {
                    vip_no = vipInfo.vip_no;
                    vip_pass = vipInfo.vip_pass;
                    oldChgAmt = vipInfo.chg_amt;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }
        }

        /// <summary>
        /// Set in FrmPay_Load when ZZPosEnThirdPay is "1" and pay way 503 is enabled. The scan
        /// handlers then use 503 instead of 502, and Vpay marks such a request with interface type
        /// 1.
        /// </summary>
        bool isUseSFPay = false;
        /// <summary>
        /// 主窗体启动时加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPay_Load(object sender, EventArgs e)
        {
            try
            {
                // IsPayHq equal to "1" only changes the flag handed to the ZZPosEnThirdPay lookup
                // below; the lookup result alone decides isUseSFPay.
                bool defIsPayHq = false;
                if (MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsPayHq", false) == "1")
                    defIsPayHq = true;
                string posUseShelfAutoUpdate = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("ZZPosEnThirdPay", defIsPayHq);
               
                if (posUseShelfAutoUpdate == "1" && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("503"))
                {
                    isUseSFPay = true;
                }
                Control.CheckForIllegalCrossThreadCalls = false;
                // mainPayable and sheetAmt keep the amount before rounding, so that the scan-code
                // rule below can put payable back to its unrounded value.
                mainPayable = payable;
                sheetAmt = payable;
                var money = 0.0M;

                money = 0;

                string IsMoneyRudPriceAmt = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string vpaynotamtml = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("vpaynotamtml", false);
                //四舍五入
                if (IsMoneyRudPriceAmt == "3")
                {
                    // With rounding mode "3" the amount is replaced by GetPosdecimal's result and
                    // the difference is kept as roundAmt. For example, if payable is 10.37 and
                    // GetPosdecimal returns 10.40, roundAmt becomes -0.03 and payable 10.40.
                    // SaveSale later books that roundAmt as an automatic-rounding pay row.
                    money = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(payable);
                    // 抹零金额
                    roundAmt = (payable - money);
                    payable = money;

                    // Sends the rounded amount to the customer display so it matches what will be
                    // charged.
                    display_info diinfo = new display_info
                    {
                        disCmd = DisCmd.Money,
                        disText = new string[] { payable.ToString("0.00") }
                    };
                    Display.SendDis(diinfo);
                }
                // A scanned code that does not contain WZF, with pay way 502 enabled and
                // vpaynotamtml set to "1", cancels the rounding. payable goes back to mainPayable
                // and roundAmt back to zero, so the scan payment is taken for the exact amount.
                if (!string.IsNullOrWhiteSpace(this.ScanBarcode) && !ScanBarcode.Contains("WZF") 
                    && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("502")
                       && vpaynotamtml == "1")
                {
                    payable = mainPayable;
                    roundAmt = 0;
                }
                // Computed after the rounding decision, so it reflects the final roundAmt; mlAmt
                // is still zero at this point unless set earlier.
                Ml_Amt = UtilityHandler.TryMath(this.roundAmt + this.mlAmt);
                // Must run before any payment below: it stamps oper_date on the detail lines and
                // fills the amount labels that every pay handler reads back.
                InitializeData();
                //获取零售付款方式 

                RestButtonLocation();
                // Loads the member's available tokens once into retlist; the token handlers narrow
                // that list later.
                GetVipTokenList(ref retlist);
                // A sale that costs nothing is saved at once. With tmpPayable still 0 and payable
                // 0, validate passes the amount checks, and statistics takes its exact-match
                // branch with a zero payment under pay way 100. That sets isOk, so Pay immediately
                // goes on to SaveSale.
                if (SaleDetail != null && SaleDetail.Count > 0 && payable == 0)
                {
                    payWay = "100";
                    isSync = false;
                    Pay();
                }

                // A token preset by the caller is paid straight away for its face value, with the
                // token number as the card number and the face value recorded in payId.
                if (!string.IsNullOrWhiteSpace(tokenNo) && tokenValue > 0)
                {
                    payWay = "101";
                    tmpPayable = tokenValue;
                    cardNo = tokenNo;
                    isSync = false;
                    payId = "礼券面值:" + Utils.ToStringEx(tokenValue);
                    Pay();
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error("加载支付窗体出错。", ex);
            }

        }

        /// <summary>
        /// Escape goes through the full cancel path, including the discount undo and the balance
        /// restore.
        /// </summary>
        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        /// <summary>
        /// Closes the form without going through btnCancel_Click, so here there is no discount
        /// undo, no chg_amt restore and no cancel log entry.
        /// </summary>
        private void pnlBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Operation time shared by the detail lines, the sale and pay records and the scan payment
        /// request; it is null when the time text cannot be parsed.
        /// </summary>
        private string operDate = String.Empty;
        private void InitializeData()
        {
            try
            {
                // When the time text splits into three space-separated parts, the middle part is
                // dropped, so "A B C" becomes "A C".
                operDate = DateTimeEx.GetNowLongDate;
                string[] oryperDateArray = operDate.Split(' ');
                if (oryperDateArray.Length == 3)
                {
                    operDate = oryperDateArray[0] + " " + oryperDateArray[2];
                }
                try
                {
                    // The parse only tests the text; a value Convert.ToDateTime rejects is
                    // replaced by null instead of stopping the checkout.
                    DateTime operdateTime = Convert.ToDateTime(operDate);
                }
                catch (Exception)
                {
                    operDate = null;
                }
                // Every detail line gets the same time, matching what SaveSale writes into the
                // header and pay rows.
                foreach (pos_detail item in SaleDetail)
                {
                    item.oper_date = operDate;
                }

                // The pay handlers read lblDaiFuAmt back as the amount still due, so it has to
                // show payable minus paid from the start.
                labPayTotalAmt.Text = UtilityHandler.TryMath(payable);
                lblDaiFuAmt.Text = UtilityHandler.TryMath(payable - paid);
                labYiFuAmt.Text = UtilityHandler.TryMath(paid);

                lblTotalJS.Text = UtilityHandler.TryMath(Utils.ToDecimal(TotalJS));
                labTotalQty.Text = UtilityHandler.TryMath(Utils.ToDecimal(TotalQty));

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 价格改变或者计算后需要更新按键状态的
        /// </summary>
        /// <param name="sWhere"></param>
        private void RestButtonLocation(string sWhere = "")
        {
            // Vertical offset added to every computed button position, pushing the whole grid of
            // buttons 10 pixels down.
            int locationY = 10;
            // Buttons are rebuilt from scratch on every call, so earlier buttons and their Click
            // handlers go away with the Clear.
            pnlPayType.Controls.Clear();

            if (payType == null)
            {
                return;
            }
            int iRow = 0;
            int iCols = 0;
            // Computes the rows, columns and button size from the panel size; GetCtrlPoint then
            // yields rows times columns slots, and the loop below needs at least one slot for
            // every entry in payType.
            GetItemAddNum(out iRow, out iCols);
            List<PointEx> pointlist = GetCtrlPoint(iRow, iCols);
            // Index into the slot list. With the 4 entries in payType and 3 rows of 4 columns, the
            // buttons take the first 4 slots, all of them in the first row.
            int i = 0;
            foreach (string item in payType)
            {
                ButtonForImageEx btnPayType = new ButtonForImageEx();
                btnPayType.Width = iWeight;
                btnPayType.Height = iHeight;
                // The name carries the payType entry, for example btnWx, which is exactly what
                // PayTypeALLPay switches on.
                btnPayType.Name = "btn" + item;
                btnPayType.BorderColor = Color.White;
                btnPayType.BorderStyle = BorderStyle.None;
                btnPayType.ForeColor = Color.White;
                btnPayType.Click += new EventHandler(btnPayType_Click);
                btnPayType.GotColor = Color.FromArgb(244, 246, 245);
                btnPayType.LostColor = Color.FromArgb(244, 246, 245);
                btnPayType.Location = new Point(pointlist[i].x, locationY + pointlist[i].y);
                btnPayType.Cursor = Cursors.Hand;
                // Only these four entries get an image; any other entry becomes a button with no
                // picture.
                switch (item)
                {
                    case "Wx":
                        btnPayType.BackImage = Resources.微信;
                        break;
                    case "ZFB":
                        btnPayType.BackImage = Resources.支付宝;
                        break;
                    case "VipPay":
                        btnPayType.BackImage = Resources.储值卡;
                        break;
                    case "Token":
                        btnPayType.BackImage = Resources.抵用券;
                        break;
                }
                this.pnlPayType.Controls.Add(btnPayType);
                i++;
            }
            this.pnlPayType.Update();
        }

        int iWeight = 180;
        int iWeightMax = 230;
        int iWeightMin = 179;

        int iHeightMax = 161;
        int iHeightMin = 141;
        int iHeight = 151;

        /// <summary>
        /// 根据已知条件计算行和列
        /// </summary>
        /// <param name="iRow">行数</param>
        /// <param name="iCols">列数</param>
        private void GetItemAddNum(out int iRow, out int iCols)
        {
            // Sizes buttons from the panel and the form. For example, with a 1024 by 454 panel, a
            // 1024-wide form and 768-high form, and iWeight at 180: the width gives 1024/180 = 5
            // columns and (1024-50)/5 = 194 pixels per button. The leftover 1024-970 = 54 is below
            // 194, so one column is dropped, leaving 4 columns. The height gives 454/151 = 3 rows
            // of (454-30)/3 = 141 pixels.
            iRow = iCols = 0;
            int fu = 0;
            //横向固定高度横向高度
            //横向计算
            iHeight = 151;
            // The height and the limits are reset on every call, but iWeight is not, so a second
            // call starts from the width computed by the previous one.
            iWeightMax = 230;
            iHeightMax = 161;

            iWeightMin = 180;
            iHeightMin = 141;

            //如果容器宽度 除以 图片宽度 取余 等于0 证明 每一行都排满图片  反之则不满
            fu = Width % iWeight;
            if (fu == 0)
            {
                //如果容器宽度 除以 图片宽度 等于行数
                iCols = pnlPayType.Width / iWeight;
                iWeight = pnlPayType.Width / ((iCols * iGap) + iWeight);
            }
            else
            {
                //计算应该每行显示多少个
                iCols = pnlPayType.Width / iWeight;
                //按行数重新计 宽度
                iWeight = (pnlPayType.Width - (iCols * iGap)) / iCols;
                // If spreading the panel width over the columns makes a button narrower than
                // iWeightMin, one column is removed. If it makes it wider than iWeightMax, one
                // column is added. Either way the width is recomputed for the new column count.
                if (iWeight < iWeightMin)
                {
                    iCols = iCols - 1;
                    //按行数重新计 宽度
                    iWeight = (pnlPayType.Width - (iCols * iGap)) / iCols;
                }
                else if (iWeight > iWeightMax)
                {
                    iCols = iCols + 1;
                    //按行数重新计 宽度
                    iWeight = (pnlPayType.Width - (iCols * iGap)) / iCols;
                }
                else
                {
                    iWeight = (pnlPayType.Width - (iCols * iGap)) / iCols;
                }

                // Compares the form width with the total button width and drops one more column
                // when the leftover is less than one button; this is the step that turns 5 columns
                // into 4 in the example above.
                if (Width - (iWeight * iCols) < iWeight)
                {
                    iCols = iCols - 1;
                }
            }


            // The height goes through the same steps as the width, using iHeight, iHeightMin,
            // iHeightMax and the same gap.
            fu = pnlPayType.Height % iHeight;
            if (fu == 0)
            {
                iRow = pnlPayType.Height / iHeight;
                iHeight = (pnlPayType.Height - (iRow * iGap)) / iRow;
            }
            else
            {
                //计算应该每列显示多少个
                iRow = pnlPayType.Height / iHeight;
                //按行数重新计 高度
                iHeight = (pnlPayType.Height - (iRow * iGap)) / iRow;
                if (iHeight < iHeightMin)
                {
                    iRow = iRow - 1;
                    iHeight = (pnlPayType.Height - (iRow * iGap)) / iRow;
                }
                else if (iHeight > iHeightMax)
                {
                    iRow = iRow + 1;
                    iHeight = (pnlPayType.Height - (iRow * iGap)) / iRow;
                }
                else
                {
                    iHeight = (pnlPayType.Height - (iRow * iGap)) / iRow;
                }

                if (Height - (iHeight * iCols) < iHeight)
                {
                    iRow = iRow - 1;
                }
            }
        }

        /// <summary>
        /// 统一处理付款方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPayType_Click(object sender, EventArgs e)
        {
            // Every dynamic button shares this handler; its Name identifies the payment, with
            // numeric names of 800 and above folded into SelfPayType.
            payName = ((ButtonForImageEx)sender).Name;
            if(Utils.ToIntEx(payName) >= 800)
            {
                payName = "SelfPayType";
            }
            PayTypeALLPay(sender, e);
        }


        private void btnChangePay()
        {
            try
            {
                // Pays from the member's change balance. The amount due falls back to the full
                // payable when the label shows zero or less, and only a return may go on with a
                // non-positive amount.
                decimal daiShou = Utils.ToDecimal(lblDaiFuAmt.Text);
                if (daiShou <= 0)
                    daiShou = payable;
                if (daiShou <= 0 && sellWay != SellWay.ReturnSale)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }

                string posVipHasZCnotUp = BizSystem.GetValue("posVipHasZCnotUp", false);

                // Takes the fractional part of the amount due; for 35.6 it is 0.6. A whole amount
                // gives xs = 0.
                string[] xiaoshu = Utils.ToStringEx(daiShou).Split('.');
                decimal xs = 0;
                if (xiaoshu.Length == 2 && Utils.ToIntEx(xiaoshu[1]) > 0)
                    xs = Utils.ToDecimal("0." + xiaoshu[1]);
                // With posVipHasZCnotUp at "0" the dialog always opens. With "1" it opens only
                // when there is a fraction and the change balance is below 1 yet covers that
                // fraction. For 35.6 that means a chg_amt of at least 0.6 and below 1.
                if (posVipHasZCnotUp == "0" || (posVipHasZCnotUp == "1" && vipInfo.chg_amt < 1 && vipInfo.chg_amt >= xs && xs > 0))
                {
                    payWay = "202";

                    // The dialog receives the amount due, the balance and the fraction, and
                    // returns the amount to charge in chgAmt.
                    FrmChangePay frm = new FrmChangePay();
                    frm.orderAmt = daiShou;
                    frm.chgAmt = vipInfo.chg_amt;
                    frm.tNum = xs;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tmpPayable = frm.chgAmt;
                        cardNo = vip_no;
                        isSync = false;
                        Pay();
                        // The empty branch keeps payWay and cardNo when the member also qualifies
                        // for pay way 200, meaning a spare balance above the least amount, or a
                        // return. Otherwise both are cleared so the next payment starts clean. The
                        // same test repeats in each outcome below.
                        if ((vipInfo != null && vipInfo.is_spare == "1") && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.ReturnSale) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        {
                        }
                        else
                        {
                            payWay = string.Empty;
                            cardNo = string.Empty;
                        }
                    }
                    else
                    {
                        if ((vipInfo != null && vipInfo.is_spare == "1") && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.ReturnSale) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        {
                        }
                        else
                        {
                            payWay = string.Empty;
                            cardNo = string.Empty;
                        }
                    }
                    // Disposed on both the OK and the cancel path, since the dialog was shown with
                    // ShowDialog.
                    frm.Dispose();
                }
                else
                {
                    if ((vipInfo != null && vipInfo.is_spare == "1") && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.ReturnSale) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                    {
                    }
                    else
                    {
                        payWay = string.Empty;
                        cardNo = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员暂存金额支付出现异常！", "", false);
                cardNo = string.Empty;
                payWay = string.Empty;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 会员返利支付
        /// </summary>
        private void btnRetuPay()
        {
            try
            {
                // Pays from the member's rebate balance, with the same amount-due fallback and
                // sign check as the change-balance payment.
                decimal daiShou = Utils.ToDecimal(lblDaiFuAmt.Text);
                if (daiShou <= 0)
                    daiShou = payable;
                if (daiShou <= 0 && sellWay != SellWay.ReturnSale)
                {
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }
                payWay = "203";
                FrmRetuPay frm = new FrmRetuPay();
                frm.orderAmt = daiShou;
                frm.retuAmt = Utils.ToDecimal(vipInfo.retu_amt);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = frm.retuAmt;
                    cardNo = vip_no;
                    isSync = false;
                    Pay();
                    // After a rebate payment the flow continues to the change-balance payment when
                    // the member has a positive change balance, this is not a return and pay way
                    // 202 is enabled.
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.ReturnSale && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("202"))
                        btnChangePay();
                    else
                    {
                        if ((vipInfo != null && vipInfo.is_spare == "1") && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.ReturnSale) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        {

                        }
                        else
                        {
                            payWay = string.Empty;
                            cardNo = string.Empty;
                        }
                    }
                }
                else
                {
                    // When the rebate dialog is cancelled, the change-balance dialog still
                    // follows, but only if IsShowVipChangePayForm is set.
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.ReturnSale && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("202") )
                    {
                        if (setupSet.setupOpSet.IsShowVipChangePayForm)
                        {
                            btnChangePay();
                        }
                    }
                    else
                    {
                        if ((vipInfo != null && vipInfo.is_spare == "1") && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.ReturnSale) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        {
                        }
                        else
                        {
                            payWay = string.Empty;
                            cardNo = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员返利金额支付出现异常！", "", false);
                cardNo = string.Empty;
                payWay = string.Empty;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Set from ticket_apply by the last successful Vpay. When it is true and IsPrintBWPay is
        /// off, SaveSale skips printing for a sale whose last grid row is pay way 502.
        /// </summary>
        bool isVPayUseElectronTickt = false;
        /// <summary>
        /// 设置以什么方式付款
        /// </summary>
        private void Pay(bool isML = false)
        {
            // Central step for every payment. In the first phase (isOk false) it validates and
            // records one payment. Once statistics reports the bill as covered, it calls itself to
            // run the second phase, which saves, announces and closes the form. Exceptions are
            // shown and logged, not rethrown.
            string id = string.Empty;
            List<PayInfo> payInfos = null;
            // The vpayType of the current payment is captured before being cleared, so only this
            // payment's grid row carries it.
            string oldVpayType = vpayType;
            vpayType = string.Empty;
            try
            {
                //以零抹零
                if (!isOk)
                {
                    // With isML, tmpPayable is a manual rounding amount. It is stored in mlAmt
                    // instead of being added to the grid, and for a sale it must not exceed what
                    // is still due. SaveSale later books it as a manual-rounding pay row.
                    if (isML)
                    {
                        if (((paid - payable) > 0) && sellWay == SellWay.Sale)
                        {
                            MessageBoxEx.Show(this, "手动抹零金额不能大于待支付金额", "", true);
                            return;
                        }
                        if (((paid - payable) == 0) && sellWay == SellWay.Sale)
                        {
                            lblDaiFuAmt.Text = UtilityHandler.TryMath(payable - paid);
                            isOk = true;
                        }
                        else
                        {
                            lblDaiFuAmt.Text = UtilityHandler.TryMath(payable - paid);
                            isOk = false;
                        }
                        mlAmt = tmpPayable;
                    }
                    else
                    {
                        // Blocking problems stop the payment with a message. A success that
                        // carries a message is a warning that the user must accept with Yes.
                        Result result = validate();
                        if (!result.bResult)
                        {
                            MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                            return;
                        }
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                        {
                            DialogResult dr = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                            if (dr == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // Any pending token number is recorded as used, so later token lists leave
                        // it out.
                        if (!string.IsNullOrEmpty(tokenNo)) tokenList.Add(tokenNo);
                        // statistics updates paid and the labels and may set isOk; its rows are
                        // then added to the grid and logged, and payWay is cleared for the next
                        // payment.
                        payInfos = statistics();
                        addDataGrid(payInfos, oldVpayType);
                        OperAddLog(payInfos);
                        payWay = string.Empty;
                    }
                    // Re-entering Pay with isOk true runs the save branch; this is how the final
                    // payment leads straight to SaveSale.
                    if (isOk)
                    {
                        Pay();
                    }
                }
                else
                {
                    Result result = SaveSale();
                    if (result.bResult)
                    {
                        // 成功播报
                        string sMsg = "成功收款:" + Utils.ToDecimal(this.labYiFuAmt.Text).ToString() + "元";
                        // The voice announcement runs on a pool task so the UI does not wait for
                        // it, and only when voice is enabled and a voice is configured.
                        Task.Factory.StartNew(() =>
                        {
                            if (setupSet.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(setupSet.setupOpSet.SysVoice))
                                BWWinTTSSDK.BWTTSSpeek(sMsg);
                        });
                        ChangeAmt = 0;
                        // ChangeAmt is set to zero just above, so GiveChange is always 0 here,
                        // whatever the change was.
                        payDisplay = new PayDisplayOrderInfo
                        {
                            FlowNo = SheetNo,
                            Receivable = Utils.ToDecimal(this.labPayTotalAmt.Text),
                            Accepted = Utils.ToDecimal(this.labYiFuAmt.Text),
                            GiveChange = ChangeAmt,
                            ZCAmt = changeSaveAmt
                        };
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(56),
                            sheet_no = SheetNo,
                            oper_txt = string.Format("结算完成，应收：{0}，实收：{1}，找零：{2}", Utils.ToDecimal(this.labPayTotalAmt.Text), this.labYiFuAmt.Text, ChangeAmt)
                        });

                        if (setupSet.setupVideoSet.IsVideo)
                        {
                            DJVideo dv = new DJVideo();
                            List<string> msgList = new List<string>();
                            string msg = "结算完成";
                            msg = dv.PaddingRight(msg, 40);
                            msgList.Add(msg);
                            string msg1 = string.Format("应收:{0},实收:{1},找零:{2},抹零:{3}", Utils.ToDecimal(this.labPayTotalAmt.Text), Utils.ToDecimal(this.labYiFuAmt.Text), ChangeAmt, Ml_Amt);
                            msg1 = dv.PaddingRight(msg1, 40);
                            msgList.Add(msg1);
                            dv.SendVideoMsg(Utils.ToStringEx(56), msgList);
                        }


                        // After success the manual rounding and the member are cleared, and
                        // DialogResult OK both reports success and closes the modal form.
                        mlAmt = 0;
                        MessageBoxEx.Show("支付成功！", "", false);
                        vipInfo = null;
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // On failure the form closes without setting DialogResult to OK, so the
                        // caller sees the sale as not completed.
                        MessageBoxEx.Show(this, "支付失败，原因：" + result.errMsg,
                          MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(string.Format("支付过程中出现异常，异常信息为:{0}", ex.Message), "", false);
                Log.Error("支付过程中出现异常。", ex);
            }
        }

        /// <summary>
        /// 数据校验
        /// </summary>
        /// <returns></returns>
        private Result validate()
        {
            // Decides whether tmpPayable may be taken as the next payment. bResult false blocks it
            // with oResult as the message. bResult true with a non-empty oResult asks the user to
            // confirm first. Exceptions are logged and leave the result as success.
            Result result = new Result();
            result.bResult = true;
            try
            {
                string refundMoeny = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("refundMoeny", false);
                // An unset posReceiptTimes counts as "0", which forbids paying less than the
                // amount due.
                string posReceiptTimes = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("posReceiptTimes", false);
                if (string.IsNullOrEmpty(posReceiptTimes))
                {
                    posReceiptTimes = "0";
                }
                if (this.isCoupon)
                {
                    isCoupon = false;
                    result.oResult = null;
                    result.bResult = true;
                }
				else
				{
                    // A zero payment is only allowed when the whole sheet is zero.
                    if (tmpPayable == 0 && payable != 0)
                    {
                        result.oResult = "请输入支付金额!";
                        result.bResult = false;
                        return result;
                    }
                    // A short payment is one that leaves money due: for a sale, payable 100 with
                    // paid 0 and tmpPayable 50 leaves 50. For a return, where amounts are
                    // negative, payable -50 with tmpPayable -30 leaves -20. Mode "0" blocks it,
                    // mode "2" asks unless this is a pickup order or isCheckPosReceiptTimes is
                    // set, and other modes accept it silently.
                    if (((payable - (tmpPayable + paid) > 0)
                        && sellWay == SellWay.Sale) ||
                          (((payable - (tmpPayable + paid)) < 0)
                          && sellWay == SellWay.ReturnSale))
                    {
                        if (posReceiptTimes == "0")
                        {
                            result.oResult = "付款金额不能小于应付金额";
                            result.bResult = false;
                        }
                        else if (posReceiptTimes == "2")
                        {
                            if (!isPickUpOrder && !isCheckPosReceiptTimes)
                            {
                                result.oResult = "多次收款,是否继续？";
                                result.bResult = true;
                            }
                        }
                        return result;
                    }
                    // Excess of 100 or more is checked for all pay ways except 101. For example,
                    // payable 100, paid 0 and tmpPayable 250 gives 150 of change. refundMoeny "0"
                    // blocks this, "1" accepts, and "2" asks first.
                    if ((paid + tmpPayable - payable >= 100
                        && sellWay == SellWay.Sale &&
                        !payWay.Equals("101")) ||
                        ((tmpPayable + paid - payable) <= -100 && sellWay == SellWay.ReturnSale && !payWay.Equals("101")))
                    {
                        if (refundMoeny == "0")
                        {
                            result.oResult = "找零不能大于等于100";
                            result.bResult = false;
                        }
                        else if (refundMoeny == "1")
                        {
                            result.oResult = null;
                            result.bResult = true;
                        }
                        else if (refundMoeny == "2")
                        {
                            result.oResult = "找零大于等于100,是否继续？";
                            result.bResult = true;
                        }
                        return result;
                    }

                }
                // With PosJustVipCard set, a member with a spare balance and a member number may
                // only pay with pay way 200. The check also runs when isCoupon skipped the amount
                // checks.
                string PosJustVipCard = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosJustVipCard", false);
                if (PosJustVipCard == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(vip_no))
                {
                    if (payWay != "200")
                    {
                        result.oResult = "后台已设置前台刷卡仅支持储值卡付款";
                        result.bResult = false;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("校验支付数据出错。", ex);
            }

            return result;
        }

        #region
        /// <summary>
        /// Turns tmpPayable into PayInfo rows and updates paid, the labels, isOk and the customer
        /// display. An exact payment finishes the bill. A short one leaves isOk false with the
        /// remainder due. An excess one finishes the bill and adds a negative change row,
        /// optionally splitting part of it into a change-save row.
        /// </summary>
        private List<PayInfo> statistics()
        {
            decimal yufu = 0;

            List<PayInfo> _payInfos = new List<PayInfo>();

            // The amount is formatted with two decimals and parsed back, so paid grows by at most
            // two decimal places. The return-sale tests below compare the unformatted tmpPayable
            // instead.
            decimal payAmount = Utils.ToDecimal(UtilityHandler.ToStrForMat(tmpPayable, "0.00"));

            if (((payable - (payAmount + paid)) == 0 &&
                sellWay == SellWay.Sale) ||
                (payable - tmpPayable - paid == 0 && sellWay == SellWay.ReturnSale))
            {
                // Exact payment: payable 100, paid 0 and tmpPayable 100 gives paid 100, due 0 and
                // isOk true.
                paid += payAmount;
                _payInfos.Add(new PayInfo
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                this.labYiFuAmt.Text = UtilityHandler.TryMath(paid);
                lblDaiFuAmt.Text = UtilityHandler.TryMath((payable - paid));
                isOk = true;
            }
            else if (((payable - (payAmount + paid) > 0)
                     && (sellWay == SellWay.Sale || sellWay == SellWay.CreditItemPay)) ||
                     (((payable - (tmpPayable + paid)) < 0)
                     && sellWay == SellWay.ReturnSale))
            {
                // Short payment: the row's Payable is the sheet total minus this payment, for
                // example 100 - 60 = 40, and the due label shows 40 after paid becomes 60.
                _payInfos.Add(new PayInfo
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = payable - tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                paid += payAmount;
                this.labYiFuAmt.Text = UtilityHandler.TryMath(paid);
                lblDaiFuAmt.Text = UtilityHandler.TryMath((payable - paid));
                isOk = false;
                yufu = payable - (payAmount + paid);//待付款金额
            }
            else
            {
                // Excess payment: change is payable minus paid and is negative for a sale, for
                // example 100 - 120 = -20. Pay ways 101 and 105 keep the earlier change value.
                paid += payAmount;
                if (!payWay.Equals("101") && !payWay.Equals("105"))
                    change = payable - paid;
                _payInfos.Add(new PayInfo
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                string _IsPosChgAmt = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsPosChgAmt", false);
                decimal PosChgAmtMin = Utils.ToDecimal(MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosChgAmtMin", false));

                // xs is the digits after the decimal point as an integer, so only change with a
                // non-zero fraction qualifies for the change-save prompt below.
                decimal chginfo = Math.Abs(change);
                string[] xiaoshu = Utils.ToStringEx(chginfo).Split('.');
                int xs = 0;
                if (xiaoshu.Length == 2 && Utils.ToIntEx(xiaoshu[1]) > 0)
                    xs = Utils.ToIntEx(xiaoshu[1]);

                // The change-save prompt needs a member number, IsPosChgAmt "1", a positive
                // PosChgAmtMin different from the change, a pay way other than 101, and a
                // fractional change.
                if (!string.IsNullOrWhiteSpace(VipNo)
                    && _IsPosChgAmt == "1"
                    && chginfo != PosChgAmtMin
                    && PosChgAmtMin > 0
                    && !payWay.Equals("101")
                    && xs > 0
                    )
                {
                    FrmChangeSave frm = new FrmChangeSave();
                    frm.changeAmt = Math.Abs(change);
                    // The suggested saved part is what is left after taking whole multiples of
                    // PosChgAmtMin. For change 20.5 and a minimum of 1: floor(20.5/1) = 20, so
                    // 20.5 - 20 = 0.5 is offered. A change smaller than the minimum is offered in
                    // full.
                    if (chginfo > PosChgAmtMin)
                    {
                        decimal count = Math.Floor(chginfo / PosChgAmtMin);
                        decimal yuggg = chginfo - (PosChgAmtMin * count);
                        frm.changeSaveAmt = yuggg;
                    }
                    else
                    {
                        frm.changeSaveAmt = chginfo;
                    }
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // After confirmation, change becomes the dialog's amount as a negative
                        // value, and the saved part is booked as a negative row under pay way 201.
                        change = -Math.Abs(frm.changeAmt);
                        changeSaveAmt = frm.changeSaveAmt;
                        _payInfos.Add(new PayInfo
                        {
                            Change = 0,
                            Obligation = 0,
                            Payable = -Math.Abs(frm.changeSaveAmt),
                            Paid = -Math.Abs(frm.changeSaveAmt),
                            PayType = "201",//存零
                            CardNo = cardNo
                        });
                    }
                }

                // The change itself is booked as a negative row under the current pay way, so the
                // grid sum equals payable; with 120 paid on 100 the rows are 120 and -20.
                if (!payWay.Equals("101") && Math.Abs(change) > 0)
                {
                    _payInfos.Add(new PayInfo
                    {
                        Change = 0,
                        Obligation = 0,
                        Payable = change,
                        Paid = change,
                        PayType = payWay,
                        CardNo = cardNo
                    });
                }
                this.labYiFuAmt.Text = UtilityHandler.TryMath(paid);
                lblDaiFuAmt.Text = UtilityHandler.TryMath(0);
                isOk = true;
            }

            // yufu is only set in the short-payment branch; there the display shows the sheet
            // total, and every other case shows the change.
            if (yufu > 0)
            {
                display_info diinfo = new display_info
                {
                    disCmd = DisCmd.Money,
                    disText = new string[] { payable.ToString("0.00") }
                };
                Display.SendDis(diinfo);
            }
            else
            {
                display_info diinfo = new display_info
                {
                    disCmd = DisCmd.Change,
                    disText = new string[] { change.ToString("0.00") }
                };
                Display.SendDis(diinfo);
            }
            return _payInfos;
        }
        #endregion


        /// <summary>
        /// Writes one log entry per PayInfo row, with the pay-way name, code and amount, and sends
        /// the same lines as a video message when video is on. The finally block writes whatever
        /// entries were built, even after an exception.
        /// </summary>
        private void OperAddLog(List<PayInfo> payInfos)
        {
            try
            {
                // Starts a fresh list because poslog is shared with SaveSale and btnCancel_Click,
                // which also replace it before use.
                poslog = new List<pos_log>();
                List<string> itemOutputVideoContents = new List<string>();
                DJVideo dv = new DJVideo();
                foreach (PayInfo item in payInfos)
                {
                    string strmsg = string.Format("付款类型：{0}[{1}]，支付金额：{2}", MILELOR.Cloud.POS.BLL.BizCommon.GetPos_PayWayName(item.PayType, ""), item.PayType, Utils.ToStringEx(item.Paid.ToString("0.00")));
                    itemOutputVideoContents.Add(dv.PaddingRight(strmsg, 40));
                    poslog.Add(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(56),
                        sheet_no = SheetNo,
                        oper_txt = strmsg
                    });
                }

                if (setupSet.setupVideoSet.IsVideo)
                {
                    dv.SendVideoMsg(Utils.ToStringEx(56), itemOutputVideoContents);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                BizLog.AddLogs(poslog);
            }
        }


        /// <summary>
        /// Memo of the payment in progress, for example the scan transaction text or the token face
        /// value; it ends up in the grid's paymemo column and then in pay_memo.
        /// </summary>
        public string payId = string.Empty;
        /// <summary>
        /// Card or token number of the payment in progress; it becomes the grid's colcard value,
        /// and SaveSale uses it as the default card_no of every pay row.
        /// </summary>
        private string cardNo = string.Empty;

        /// <summary>
        /// Log entries collected during one operation and written in bulk in a finally block.
        /// SaveSale, OperAddLog and btnCancel_Click each start a new list, and DoPrint and
        /// DoTDPrint may add to it from the print thread.
        /// </summary>
        List<pos_log> poslog = new List<pos_log>();

        #region 保存销售数据
        /// <summary>
        /// Persists the paid sale and then prints. It checks the sheet number, redeems coupons and
        /// checks return integral. Next it builds the header and the pay rows from the grid, adds
        /// the rounding rows and scales the integral. Finally it saves the optional return sheet
        /// and the sale, and starts printing behind a modal wait dialog. Any failure returns a
        /// Result with bResult false and errMsg set.
        /// </summary>
        private Result SaveSale()
        {
            result = null;
            Result rett = new Result();
            rett.bResult = false;
            poslog = new List<pos_log>();
            try
            {
                // TopMost is turned off so the wait dialog and the message boxes raised during
                // saving can appear above this form.
                if (this.TopMost == true)
                    this.TopMost = false;
                string payingType = "0";
                // A discount rate other than 1 appends the whole-order-discount note to every
                // line's sale_memo; calling this twice would append it twice.
                if (disrebate != 1)
                {
                    foreach (pos_detail item in SaleDetail)
                    {
                        item.sale_memo = item.sale_memo + ",整单打折";
                    }
                }

                // Nothing is saved without a sheet number.
                if (string.IsNullOrWhiteSpace(SheetNo))
                {
                    rett.bResult = false;
                    rett.errMsg = "销售单号为空，请重新销售此单！";
                    return rett;
                }

                // Coupon rows under pay way 104 with a code are redeemed against the sheet before
                // anything is saved. The first non-SUCCESS reply stops the save with that reply's
                // message.
                foreach (DataGridViewRow dr in dgvPayDetail.Rows)
                {
                    if (Utils.ToStringEx(dr.Cells["colpaywayid"].Value) == "104")
                    {
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(dr.Cells["colcard"].Value)))
                        {
                            string couponCode = Utils.ToStringEx(dr.Cells["colcard"].Value);
                            //核销
                            MILELOR.Cloud.POS.Pay.ShopBaby.ShopBabyResult shopBabyResult = shopBabyBLL.ShopBabyCouponUse(couponCode, SheetNo);

                            if (shopBabyResult.return_code.ToUpper() != "SUCCESS")
                            {
                                rett.bResult = false;
                                rett.errMsg = "店宝贝卡券核销失败！" + shopBabyResult.return_msg;
                                return rett;
                            }
                        }
                    }
                }
                //积分消费
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo))
                {
                    // For a return by an integral member, the integral of all lines is summed. If
                    // its absolute value exceeds the member's balance the return is refused; for
                    // example, lines worth -30 against a balance of 20 are refused.
                    decimal vipinter = 0;
                    if (sellWay == SellWay.ReturnSale && vipInfo.is_integral == "1")
                    {
                        foreach (pos_detail item in SaleDetail)
                        {
                            vipinter = vipinter + Utils.ToDecimal(item.vip_integral);
                        }
                        if (Math.Abs(vipinter) > Utils.ToDecimal(vipInfo.vip_integral))
                        {
                            rett.errMsg = string.Format("\r\n" + "会员积分余额不足，不能退货!\r\n" + "剩余积分{0},本次退货需扣减积分{1}", Utils.ToDecimal(vipInfo.vip_integral).ToString("0.00"), Math.Abs(vipinter));
                            rett.bResult = false;
                            return rett;
                        }
                    }
                }

                // The header takes its station fields from SysPara; the pay and real amounts are
                // both the final payable after rounding.
                master = new pos_master();
                master.appr_flag = "0";
                master.branch_no = Model.SysPara.StockNo;
                master.deal_no = Model.SysPara.DealNo;
                master.jh_no = Model.SysPara.Jh;
                master.ml_amt = 0M;
                master.oper_id = Model.SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                master.pay_amt = GetMoney(payable);
                master.sheet_no = SheetNo;
                master.softid = Utils.ToStringEx(Model.SysPara.softid);
                master.vip_no = VipNo;
                master.oper_date = operDate;
                master.org_amt = SaleDetail.Sum(t => t.org_amt);
                // CreditItemPay is stored as sheet type "11"; any other sell way uses its numeric
                // value.
                master.sheet_type = sellWay == SellWay.CreditItemPay ? "11" : Utils.ToStringEx((int)sellWay);
                master.real_amt = GetMoney(payable).Value;
                master.org_sheet = sellWay == SellWay.CreditItemPay ? "" : OrgSheetNo;
                master.LGCompanyId = SysPara.LGCompanyId;
                master.card_no = vipInfo != null ? vipInfo.vip_no : "";
                master.vipin_id = vipInfo != null ? vipInfo.vipin_id : "";
                master.pos_frm = "ZZ";
                if (isPickUpOrder)
                {
                    master.receiver_no = receiver_no;
                    master.cust_addr = cus_addr;
                }
                // A non-blank original sheet outside a pickup order marks the sale as a return by
                // original sheet in pos_memo.
                if (!string.IsNullOrWhiteSpace(master.org_sheet) && !isPickUpOrder)
                {
                    master.pos_memo = "按单退货!" + ReMark;
                }
                else
                {
                    master.pos_memo = ReMark;
                }

                pays = new List<pos_pay>();
                pos_pay pay = null;
                decimal payingammp = 0;//属于虚拟货币付款金额
                decimal thePayAmt = 0;
                // Sum of real_amt over lines that carry a non-zero integral; it is the base for
                // the integral scaling below.
                decimal HasMultVipInter = 0;//存在多会员积分的金额
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo) && vipInfo.is_integral == "1")
                {
                    foreach (pos_detail item1 in SaleDetail)
                    {
                        if (Math.Abs(Utils.ToDecimal(item1.vip_integral)) > 0)
                        {
                            HasMultVipInter = HasMultVipInter + Utils.ToDecimal(item1.real_amt);
                        }
                    }
                }
                // Each grid row becomes one pos_pay. The sheet_sort comes from the row's flow
                // number, and colPayAmt supplies the amount.
                foreach (DataGridViewRow row in dgvPayDetail.Rows)
                {
                    thePayAmt = Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                    pay = new pos_pay();

                    // card_no starts as the cardNo field, which most handlers have cleared by now;
                    // rows for pay ways 200 and 101 replace it with the row's own card value
                    // below.
                    pay.card_no = cardNo;
                    pay.pay_amt = GetMoney(thePayAmt);
                    // A row tagged "06" keeps that type. Otherwise a return is always "01", and a
                    // sale is "01" for a positive amount and "00" for zero or negative, such as
                    // the -20 change row.
                    if (Utils.ToStringEx(row.Cells["pay_type"].Value) == "06")
                    {
                        pay.pay_type = "06";
                    }
                    else
                    {
                        pay.pay_type = (sellWay == SellWay.ReturnSale) ? "01" : (thePayAmt > 0 ? "01" : "00");
                    }
                    pay.pay_way = Utils.ToStringEx(row.Cells["colpaywayid"].Value);
                    pay.sheet_no = SheetNo;
                    pay.sheet_sort = Utils.ToIntEx(row.Cells["colFlowId"].Value);
                    pay.softid = Utils.ToStringEx(Model.SysPara.softid);
                    pay.oper_date = operDate;

                    if (pay.pay_way == "200" || pay.pay_way == "101")
                    {
                        pay.trade_no = pay.card_no = Utils.ToStringEx(row.Cells["colcard"].Value);
                    }
                    else
                    {
                        pay.trade_no = Utils.ToStringEx(row.Cells["colcard"].Value);
                    }
                    pay.pay_memo = Utils.ToStringEx(row.Cells["paymemo"].Value);
                    // For pay way 200 the row's memo, which holds the dialog's payId, is also
                    // stored as vipin_id.
                    if (pay.pay_way == "200")
                        pay.vipin_id = pay.pay_memo;

                    pay.vpay_type = Utils.ToStringEx(row.Cells["vpay_type"].Value);

                    pays.Add(pay);
                    // Amounts of pay ways whose integral flag is "0" are summed into payingammp,
                    // the part of the payment that earns no integral.
                    payingType = Utils.ToStringEx(row.Cells["paywayIsIntegral"].Value);
                    if (payingType == "0")
                        payingammp += Utils.ToDecimal(pay.pay_amt);
                }


                // The integral is reduced by the share paid without integral. For HasMultVipInter
                // 100 and payingammp 20 the ratio is 0.2, so a line integral of 50 becomes 50 ×
                // 0.8 = 40. When payingammp equals the whole real amount, every line's integral is
                // set to 0.
                if (HasMultVipInter > 0 && payingammp > 0)
                {
                    decimal _vipIntegralAmt = payingammp / MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(HasMultVipInter);
                    foreach (pos_detail item1 in SaleDetail)
                    {
                        if (payingammp == master.real_amt.GetValueOrDefault())
                            item1.vip_integral = 0;
                        else if (item1.vip_integral.GetValueOrDefault() > 0)
                            item1.vip_integral = Math.Round(Utils.ToDecimal(item1.vip_integral * (1 - _vipIntegralAmt)), 2);
                    }
                }

                //抹零记账
                decimal round = GetRoundAmt(SaleDetail);
                // The automatic rounding, roundAmt plus each line's round_amt, is booked as its
                // own row. Its sheet_sort is one above the highest so far, for example 3 after
                // rows 1 and 2.
                if (round != 0 && pays != null && pays.Count > 0)
                {
                    pays.Add(new pos_pay()
                    {
                        card_no = String.Empty,
                        oper_date = operDate,
                        pay_amt = round,
                        pay_memo = "自动抹零",
                        pay_type = "04",
                        pay_way = "100",
                        sheet_no = SheetNo,
                        sheet_sort = pays.Max(p => p.sheet_sort) + 1,
                        softid = Utils.ToStringEx(Model.SysPara.softid),
                        trade_no = String.Empty,
                    });
                }
                // The manual rounding amount from Pay's isML path is booked the same way, after
                // the automatic one.
                if (mlAmt != 0 && pays != null && pays.Count > 0)//手动抹零
                {
                    pays.Add(new pos_pay()
                    {
                        card_no = String.Empty,
                        oper_date = operDate,
                        pay_amt = mlAmt,
                        pay_memo = "手动抹零",
                        pay_type = "05",
                        pay_way = "100",
                        sheet_no = SheetNo,
                        sheet_sort = pays.Max(p => p.sheet_sort) + 1,
                        softid = Utils.ToStringEx(Model.SysPara.softid),
                        trade_no = String.Empty,
                    });
                }

                //抹零不计算积分 所以折算金额有点对不上
                string mlAmtNotIntegralType = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("mlAmtNotIntegral", false);
                // With mlAmtNotIntegral at "1", the integral is further reduced by the rounding's
                // share of HasMultVipInter. For example, rounding 0.5 on 100 gives 0.005, so an
                // integral of 50 becomes 49.75.
                if (mlAmtNotIntegralType == "1" && Math.Abs(mlAmt + round) > 0 && Math.Abs(mlAmt + round) <= Math.Abs(HasMultVipInter))
                {
                    if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo) && vipInfo.is_integral == "1")
                    {
                        if (Math.Abs(HasMultVipInter) > 0)
                        {
                            decimal _vipIntegralAmt = (mlAmt + round) / HasMultVipInter;
                            foreach (pos_detail item1 in SaleDetail)
                            {
                                if (Math.Abs(Utils.ToDecimal(item1.vip_integral)) > 0)
                                    item1.vip_integral = item1.vip_integral * (1 - _vipIntegralAmt);
                            }
                        }
                    }
                }

                // Only the two rounding rows added above carry pay types 04 and 05, since grid
                // rows get 06, 01 or 00. So this is the total rounding written to roundAmt.
                decimal vipPayAmt = pays.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
                decimal oldAmt = 0, realAmt = 0;
                // Lines with an item_id add original against real amount, and lines whose item_id
                // reads as 0 add their real amount to both sides, so only real items count toward
                // yhAmt. For example, an item with org 12 and real 10 plus a 0-id line of 5 gives
                // 17 - 15 = 2.
                foreach (var item in SaleDetail)
                {
                    if (Utils.ToIntEx(item.item_id) != 0)
                    {
                        oldAmt = oldAmt + item.org_amt.Value;
                        realAmt = realAmt + item.real_amt.Value;
                    }
                    if (Utils.ToIntEx(item.item_id) == 0)
                    {
                        oldAmt = oldAmt + item.real_amt.Value;
                        realAmt = realAmt + item.real_amt.Value;
                    }
                }
                decimal yhAmt = oldAmt - realAmt;//优惠抹零合计
                master.roundAmt = vipPayAmt;
                master.yhAmt = yhAmt;
                // Any pay row without a pay way stops the save, before anything is written.
                foreach (pos_pay item in pays)
                {
                    if (string.IsNullOrWhiteSpace(item.pay_way))
                    {
                        return new Result() { bResult = false, errMsg = "付款方式为空，请重新付款！" };
                    }
                }
                // Pay rows under 200 need a member reference: a missing trade_no is filled from
                // card_no, and when both are blank the save stops.
                for (int i = 0; i < pays.Count; i++)
                {
                    if (pays[i].pay_way == "200")
                    {
                        if (string.IsNullOrWhiteSpace(pays[i].trade_no) && !string.IsNullOrWhiteSpace(pays[i].card_no))
                        {
                            pays[i].trade_no = pays[i].card_no;
                        }
                        else if (string.IsNullOrWhiteSpace(pays[i].trade_no) && string.IsNullOrWhiteSpace(pays[i].card_no))
                        {
                            return new Result() { bResult = false, errMsg = "付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！" };
                        }
                    }
                }
                //换购存先存一单退货
                if (sellWay == SellWay.CreditItemPay)
                {
                    // For CreditItemPay a separate return sheet for the original purchase is
                    // prepared. Its amounts are forced negative, its sheet type is "31", its sheet
                    // number is C plus SheetNo, and it has one pay row under pay way 100.
                    cMaster = new pos_master();
                    cMaster.appr_flag = "0";
                    cMaster.branch_no = Model.SysPara.StockNo;
                    cMaster.deal_no = Model.SysPara.DealNo;
                    cMaster.jh_no = Model.SysPara.Jh;
                    cMaster.ml_amt = 0M;
                    cMaster.oper_id = Model.SysPara.operId;
                    cMaster.oper_txt = DateTimeEx.GetNowDate;
                    cMaster.pay_amt = -Math.Abs(totalAmt);
                    cMaster.sheet_no = "C" + SheetNo;
                    cMaster.softid = Utils.ToStringEx(Model.SysPara.softid);
                    cMaster.vip_no = VipNo;
                    cMaster.oper_date = operDate;
                    cMaster.org_amt = -Math.Abs(totalAmt);
                    cMaster.sheet_type = "31";
                    cMaster.real_amt = -Math.Abs(totalAmt);
                    cMaster.org_sheet = OrgSheetNo;
                    cMaster.pos_memo = "换购退货!" + ReMark;
                    cpays = new List<pos_pay>();
                    pos_pay cpay = new pos_pay();
                    cpay.card_no = cardNo;
                    cpay.pay_amt = GetMoney(-Math.Abs(totalAmt));
                    cpay.pay_type = "01";
                    cpay.pay_way = "100";
                    cpay.sheet_no = "C" + SheetNo;
                    cpay.sheet_sort = 1;
                    cpay.softid = Utils.ToStringEx(Model.SysPara.softid);
                    cpay.oper_date = operDate;
                    cpay.pay_memo = "换购退货";
                    cpays.Add(cpay);
                }
                if (isPickUpOrder)
                {
                    // A pickup sale first marks its order as collected. A failure here returns
                    // before the sale is saved.
                    pos_masterorderParam po = new pos_masterorderParam();
                    po.sheet_no = master.org_sheet;
                    po.sale_sheet = master.sheet_no;
                    po.order_flag = "1";
                    po.oper_date = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    po.softid = Utils.ToIntEx(master.softid);
                    rett = bizSaleOrder.Update(po);     // 修改取货单状态，表示该取货单对应的货物已取货
                    if (!rett.bResult)
                    {
                        return rett;
                    }

                    // The logistics status update runs only for an LG pickup with a company id. A
                    // failure also returns before the sale is saved.
                    if (!string.IsNullOrWhiteSpace(SysPara.LGCompanyId) && !string.IsNullOrWhiteSpace(pos_frm) && pos_frm.Equals("LG", StringComparison.OrdinalIgnoreCase))
                    {
                        lg_masterorderParam param = new lg_masterorderParam
                        {
                            companyId = SysPara.LGCompanyId,
                            orderNo = master.org_sheet,
                            orderStatus = "1",
                            expressStatus = "1",
                            expressTime = Utils.ToStringEx(DateTime.Now),
                        };
                        rett = bizSaleOrder.LgUpdateOrderStatus(param, Utils.ToIntEx(master.softid));     // 修改物流订单状态
                        if (!rett.bResult)
                        {
                            return rett;
                        }
                    }
                }
                // When an invoice QR code is wanted, or a return must be reported because
                // retsys_val is "1", isSync is forced to false for this save.
                if (isPrintInvoinceQrCode || (sellWay == SellWay.ReturnSale && MILELOR.Cloud.POS.Model.SysPara.retsys_val == "1"))
                {
                    isSync = false;
                }

                // The Farm trade uses its own save call with poison. Every other trade saves the
                // cMaster return sheet first when there is one, then the sale with its payment
                // gift list.
                if (MILELOR.Cloud.POS.Model.SysPara.Trade == Model.PosTrade.Farm)
                {
                    rett = bizSale.AddFarm(master, SaleDetail, pays, poison, isSync, null);
                }
                else
                {
                    List<pos_payment> gifts = bizSale.GetPayMentListInfo(Utils.ToIntEx(master.softid), master.sheet_no, Utils.ToStringEx((int)sellWay));
                    // The return sheet's Result is overwritten by the sale's, so only a failed
                    // sale save is caught by the check below.
                    if (cMaster != null && !string.IsNullOrEmpty(cMaster.sheet_no))
                        rett = bizSale.Add(cMaster, ChangeDetail, cpays, null, isSync, null, null);
                    rett = bizSale.Add(master, SaleDetail, pays, null, isSync, gifts, null);
                }
                if (!rett.bResult)
                {
                    return rett;
                }


                // After a successful save the invoice QR address is fetched; it is kept only when
                // the lookup succeeds, for the receipt printers to use.
                if (isPrintInvoinceQrCode || (sellWay == SellWay.ReturnSale && MILELOR.Cloud.POS.Model.SysPara.retsys_val == "1"))
                {
                    Result res = bizSale.GetInvoiceLoginInfo(master.sheet_no);
                    MILELOR.Utility.Log.Debug($"发票数据上传,错误信息：{res.errMsg},二维码地址：{res.oResult}");
                    if (res.bResult)
                    {
                        invoinceQrCode = MILELOR.Utility.Utils.ToStringEx(res.oResult);
                    }
                }


                // Published before printing starts, because DoPrint and DoTDPrint read it from the
                // print thread.
                result = rett;
                bool isPrint = false;
                string printInfo = string.Empty;
                bool isOpenCash = false;
                bool isPrintBarcode = false;
                bool def = false;
                if (!def && setupSet.setupMoneyBox.IsOpenMoneyBox)
                    def = true;

                #region 钱箱
                // The cash box opens only when it is enabled and has a way to be driven: a printer
                // name when it hangs off the printer, or a port other than NONE when it does not.
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName) && setupSet.setupMoneyBox.IsConPrinter)
                    isOpenCash = false;
                else if (setupSet.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !setupSet.setupMoneyBox.IsConPrinter)
                    isOpenCash = false;
                else if (!def)
                    isOpenCash = false;
                else
                {
                    isOpenCash = true;
                    printInfo = "打开钱箱";
                }
                #endregion
                #region 票据
                // A receipt is printed only with a printer name and IsPrint on. Each enabled task
                // overwrites printInfo, so the wait text names the last of them.
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName))
                    isPrint = false;
                else if (!setupSet.setupPrintSet.IsPrint)
                    isPrint = false;
                else
                {
                    isPrint = true;
                    printInfo = "打印小票";
                }
                #endregion

                #region 标签
                isPrintBarcode = setupSet.setupFoodSet.IsLabelPrint;
                if (string.IsNullOrWhiteSpace(setupSet.setupFoodSet.LabePrintMold) ||
                         string.IsNullOrWhiteSpace(setupSet.setupFoodSet.LabePrintName))
                    isPrintBarcode = false;
                if (isPrintBarcode)
                {
                    printInfo = "打印标签";
                }
                #endregion
                // With nothing to print or open, the save result is returned without a wait
                // dialog.
                if (!isPrint && !isOpenCash && !isPrintBarcode)
                {
                    return rett;
                }
                // pay holds the last row built from the grid. When that row is 502 and the payment
                // reported an electronic ticket while IsPrintBWPay is off, printing is skipped.
                if (pay.pay_way == "502")
                {
                    if (!setupSet.setupPrintPageSet.IsPrintBWPay && isVPayUseElectronTickt)
                    {
                        return rett;
                    }
                    printInfo = "打印小票";
                }

                // finish is the signal between the print thread and the watcher; it must be false
                // before either thread starts.
                finish = false;
                #region 弹窗
                frmwait = new FrmWait("正在" + printInfo + "...");
                // The watcher checks finish once per second and closes the wait dialog when
                // printing ends. After 300 seconds it reports a timeout on the UI thread and
                // closes the dialog itself.
                Thread th = new Thread(new ThreadStart(delegate()
                {
                    DateTime endTime = DateTime.Now.AddSeconds(300.0);
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            break;
                        }
                        else if (DateTime.Now > endTime)
                        {
                            try
                            {
                                BeginInvoke(new ThreadStart(delegate()
                                {
                                    MessageBoxEx.Show(this, printInfo + "超时，请检查设置", "", false);
                                    if (thdPrint != null)
                                        thdPrint.Abort();
                                    finish = true;
                                    CloseWait(frmwait);
                                }));
                            }
                            catch { }
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }));
                th.Start();
                #endregion
                // Printing runs on a background thread so the UI thread can show the modal wait
                // dialog.
                thdPrint = new Thread(new ThreadStart(delegate()
                {
                    Print(isPrint, isOpenCash, isPrintBarcode);
                }));
                thdPrint.IsBackground = true;
                thdPrint.Start();

                // Blocks here until CloseWait closes the dialog, so SaveSale returns only after
                // printing ends or times out.
                frmwait.ShowDialog();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // The log entries, including any added by the print methods, are written whether
                // saving succeeded or failed.
                BizLog.AddLogs(poslog);
            }
            return rett;
        }

        /// <summary>
        /// Set by the caller to request an invoice QR code after saving; it also forces isSync to
        /// false.
        /// </summary>
        public bool isPrintInvoinceQrCode = false;
        public string invoinceQrCode = string.Empty;
        /// <summary>
        /// 打印
        /// </summary>
        private void Print(bool isPrint, bool isOpenCash, bool isPrintLabe)
        {
            // Runs on the print thread: it opens the cash box, prints the normal and form receipts
            // and prints labels, as requested. The finally block always sets finish and closes the
            // wait dialog, even after an exception.
            string msg = string.Empty;
            try
            {
                #region 开钱箱
                if (isOpenCash)
                    DoOpenCashbox();
                #endregion
                #region 打印小票
                if (isPrint)
                {
                    // Within receipt printing, the normal printer still needs a name and
                    // IsNormalPrint.
                    bool istrue = false;
                    if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName))
                        istrue = false;
                    else if (!setupSet.setupPrintSet.IsNormalPrint)
                        istrue = false;
                    else
                    {
                        istrue = true;
                    }
                    if (istrue)
                    {
                        DoPrint();
                    }

                    // The form printer is decided separately, by its own name and IsTDPrint, so
                    // one sale can print on both printers.
                    bool istrue1 = false;
                    if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.TDPrintName))
                        istrue1 = false;
                    else if (!setupSet.setupPrintSet.IsTDPrint)
                        istrue1 = false;
                    else
                    {
                        istrue1 = true;
                    }
                    if (istrue1)
                    {
                        DoTDPrint();
                    }
                }
                #endregion

                #region 打印标签
                if (isPrintLabe)
                {
                    // Labels are printed for all detail lines; a failure is reported with the
                    // message filled in by the printer call.
                    if (!MILELOR.Cloud.POS.BLL.BizPrintBarcode.Print(this.SaleDetail, null, ref msg))
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + msg, "", false);
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                finish = true;
                CloseWait(frmwait);
            }
        }
        #region 销售单打印
        /// <summary>
        /// 打印小票
        /// </summary>
        private void DoPrint()
        {
            // Prints the sale receipt only when the save succeeded; otherwise it logs and shows
            // the save error. The trade and IsPrintNameOnlyRow choose between PrintData and
            // PrintDataBak, and the image is passed only when img is set.
            try
            {
                Result res = new Result();
                string error = string.Empty;
                if (result.bResult)
                {
                    bool jg = false;
                    if (img != null)
                    {
                        if ((MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.Standard
                       || MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.Lc) && setupSet.setupPrintPageSet.IsPrintNameOnlyRow)
                            jg = bizSale.PrintData(master, SaleDetail, pays, vipInfo, img, null, ref error, PrintType.Sale, null, this.ChangeDetail,
                        totalAmt, false, invoinceQrCode, 0, null);
                        else
                            jg = bizSale.PrintDataBak(master, SaleDetail, pays, vipInfo, img, null, ref error, PrintType.Sale, null, null, this.ChangeDetail,
                        totalAmt, false, invoinceQrCode, 0, null);
                    }
                    else
                    {
                        if ((MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.Standard
                      || MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.Lc) && setupSet.setupPrintPageSet.IsPrintNameOnlyRow)
                            jg = bizSale.PrintData(master, SaleDetail, pays, vipInfo, null, null, ref error, PrintType.Sale, null, this.ChangeDetail,
                        totalAmt, false, invoinceQrCode, 0, null);
                        else
                            jg = bizSale.PrintDataBak(master, SaleDetail, pays, vipInfo, null, null, ref error, PrintType.Sale, null, null, this.ChangeDetail,
                        totalAmt, false, invoinceQrCode, 0, null);
                    }
                    // A failed print is reported only when the printer call supplied an error
                    // text.
                    if (!jg)
                    {
                        if (!string.IsNullOrWhiteSpace(error))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + error, "", false);
                    }
                }
                else
                {
                    poslog.Add(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(28),
                        sheet_no = master.sheet_no,
                        oper_txt = result.errMsg
                    });
                    MessageBoxEx.Show(this, string.Format("销售信息保存失败，失败原因为：{0}", result.errMsg), "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 套打打印
        /// </summary>
        private void DoTDPrint()
        {
            try
            {
                // Prints the form receipt TDPrintNum times. jg keeps only the last copy's result,
                // so only a failure of the last copy is reported.
                Result res = new Result();
                string error = string.Empty;
                if (result.bResult)
                {
                    bool jg = false;
                    MILELOR.Cloud.POS.BLL.BizPrintTD tdp = new MILELOR.Cloud.POS.BLL.BizPrintTD();
                    // A count of zero or less is raised to 1 in the shared settings object itself.
                    if (setupSet.setupPrintSet.TDPrintNum <= 0)
                        setupSet.setupPrintSet.TDPrintNum = 1;
                    for (int i = 0; i < setupSet.setupPrintSet.TDPrintNum; i++)
                        jg = tdp.TDPrintData(master, SaleDetail, pays, vipInfo, ref error, ChangeDetail);
                    if (!jg)
                    {
                        if (!string.IsNullOrWhiteSpace(error))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + error, "", false);
                    }
                }
                else
                {
                    poslog.Add(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(28),
                        sheet_no = master.sheet_no,
                        oper_txt = result.errMsg
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            // Opens the cash box and writes a log entry for success, or for a failure that has an
            // error text; a failure without text is silent.
            string error = string.Empty;
            try
            {
                if (!Cashbox.Open(ref error))
                {
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + error, "", false);
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(19),
                            oper_txt = "无法打开钱箱，错误信息:" + error
                        });
                    }
                }
                else
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(19),
                        oper_txt = "打开钱箱成功"
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }


        #endregion
        /// <summary>
        /// Set by Print in its finally block, and by the watcher on timeout; the watcher thread
        /// polls it.
        /// </summary>
        bool finish = false;
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Closing goes through BeginInvoke so it runs on the UI thread; any exception from
                // BeginInvoke is ignored.
                this.BeginInvoke(new ThreadStart(delegate()
                {
                    if (frmwait != null)
                        frmwait.Close();
                }));
            }
            catch
            {
            }
        }
        /// <summary>
        /// 统一处理金额
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        private decimal? GetMoney(decimal? money)
        {
            // Returns the amount unchanged; SaveSale routes all header and pay amounts through it.
            return money;
        }

        //获取抹零金额
        decimal GetRoundAmt(List<pos_detail> details)
        {
            // Total automatic rounding: the sheet-level roundAmt plus the sum of round_amt over
            // all detail lines. For -0.03 and lines of 0.01 and 0.02 the result is 0.
            return GetPayRound() + GetDetailRound(details);
        }
        decimal GetDetailRound(List<pos_detail> details)
        {
            decimal round = 0;
            foreach (var item in details)
            {
                round = round + item.round_amt;
            }
            return round;
        }

        decimal GetPayRound()
        {
            return roundAmt;
        }
        #endregion

        /// <summary>
        /// Sheet-level rounding set in FrmPay_Load as the original minus the rounded amount, and
        /// zero when the scan-code rule applies.
        /// </summary>
        decimal roundAmt = 0;
        /// <summary>
        /// Manual rounding from Pay's isML path; SaveSale books it, and Pay resets it after a
        /// successful save.
        /// </summary>
        decimal mlAmt = 0;
        private int DebtCount = 0;
        #region 金额数量
        /// <summary>
        /// Cancels the checkout. It undoes or clears the whole-order discount through ItemDiscount,
        /// drops the used-token list and restores the member's change balance. It then logs the
        /// cancel and closes with DialogResult Cancel. The log entries are written in finally even
        /// when something throws.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                poslog = new List<pos_log>();

                StopScanerHook();
                // Only an active adjustment is cancelled and logged; otherwise the handler is told
                // None with rate 1.
                if (disType != DisType.None)
                {
                    ItemDiscount?.Invoke(DisType.CancelDis, disrebate, ItemControls);
                    poslog.Add(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(2),
                        sheet_no = SheetNo,
                        oper_txt = "取消整单折扣"
                    });
                }
                else
                {
                    ItemDiscount?.Invoke(DisType.None, 1, ItemControls);
                }
                tokenList = null;
                // The change balance is restored only when the change-balance pay way is enabled
                // and this is not a return, which is where it could have been used.
                if (vipInfo != null && sellWay != SellWay.ReturnSale && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("202"))
                {
                    vipInfo.chg_amt = oldChgAmt;
                }

                poslog.Add(new pos_log()
                {
                    oper_type = Utils.ToStringEx(56),
                    sheet_no = SheetNo,
                    oper_txt = "取消结算",
                });
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, "", false);
                Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
            finally
            {
                MILELOR.Cloud.POS.BLL.BizLog.AddLogs(poslog);
            }
        }



        /// <summary>
        /// Adds PayInfo rows to the grid, merging into an existing row only where isExists allows.
        /// Any row without a pay type stops the whole batch with a message, so rows before it stay
        /// added and rows after it are skipped.
        /// </summary>
        private void addDataGrid(List<PayInfo> payInfos, string _vpayType = "")
        {
            try
            {
                foreach (PayInfo item in payInfos)
                {
                    if (string.IsNullOrWhiteSpace(item.PayType))
                    {
                        MessageBoxEx.Show("付款方式错误，请重试！", "", false);
                        return;
                    }

                    // isExists is true only for pay way 200 with a card number and a matching
                    // pay_type, so repeated member-card payments on the same card share one row.
                    if (isExists(item.PayType, item.CardNo, paytype))
                    {
                        #region 存在//内存此方式，找到金额相加
                        foreach (DataGridViewRow dr in dgvPayDetail.Rows)
                        {
                            // The merge looks the row up by the current payWay and cardNo fields
                            // rather than the item's own values, and adds the amount to colPayAmt,
                            // disAmt and payAmt.
                            if (payWay == Utils.ToStringEx(dr.Cells["colpaywayid"].Value) && cardNo == Utils.ToStringEx(dr.Cells["colcard"].Value))
                            {
                                dr.Cells["colPayAmt"].Value = dr.Cells["disAmt"].Value = Utils.ToDecimal(dr.Cells["colPayAmt"].Value) + item.Paid;
                                dr.Cells["payAmt"].Value = dr.Cells["colPayAmt"].Value;
                                break;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // A new row gets the next flow number, the pay-way name, a fixed rate of
                        // 1.0, the amount in both raw and text form, and the integral flag of its
                        // pay way, which SaveSale later reads.
                        int row = dgvPayDetail.Rows.Add();
                        dgvPayDetail.Rows[row].Cells["colFlowId"].Value = iFlow.ToString();
                        dgvPayDetail.Rows[row].Cells["colpaywayname"].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetPos_PayWayName(item.PayType, "");
                        dgvPayDetail.Rows[row].Cells["colrate"].Value = "1.0";
                        dgvPayDetail.Rows[row].Cells["colPayAmt"].Value = item.Paid;
                        dgvPayDetail.Rows[row].Cells["disAmt"].Value = item.Paid.ToString("0.00");
                        dgvPayDetail.Rows[row].Cells["colcard"].Value = item.CardNo;
                        dgvPayDetail.Rows[row].Cells["colpaywayid"].Value = item.PayType;
                        dgvPayDetail.Rows[row].Cells["paymemo"].Value = item.PayMemo;
                        dgvPayDetail.Rows[row].Cells["pay_type"].Value = paytype;
                        dgvPayDetail.Rows[row].Cells["payAmt"].Value = item.Paid.ToString("0.00");
                        dgvPayDetail.Rows[row].Cells["paywayIsIntegral"].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsIntegral(item.PayType);
                        dgvPayDetail.Rows[row].Cells["vpay_type"].Value = _vpayType;
                        totalChgAmt = totalChgAmt + item.Paid;
                        iFlow++;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, "", false);
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Reports whether the grid already has a row for this pay way, card and pay_type. It is
        /// false for a blank card and for any pay way other than 200.
        /// </summary>
        private bool isExists(string payWay, string cardNo, string paytype)
        {
            bool result = false;
            if (string.IsNullOrWhiteSpace(cardNo)) return result;
            foreach (DataGridViewRow dr in dgvPayDetail.Rows)
            {
                if (payWay == "200")
                {//内存此方式，找到金额相加
                    if (payWay == Utils.ToStringEx(dr.Cells["colpaywayid"].Value)
                        && cardNo == Utils.ToStringEx(dr.Cells["colcard"].Value)
                        && paytype == Utils.ToStringEx(dr.Cells["pay_type"].Value)
                        )
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Next flow number for a new grid row, starting at 1; SaveSale uses it as sheet_sort.
        /// </summary>
        private int iFlow = 1;
        /// <summary>
        /// 会员支付时确定cardno/是否是微信支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            // Maps the clicked button to a pay-way code and starts the matching handler. In
            // training mode every payment is refused first.
            try
            {
                //支付屏蔽
                if (MILELOR.Cloud.POS.Model.SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }

                // Codes and button names share cases. btnZFB and btnWx set 400 and 500, but their
                // handlers then replace payWay with 502 or 503.
                switch (payName)
                {
                    case "400":
                    case "btnZFB":
                        payWay = "400";
                        btnZhifb_Click(sender, e);
                        break;
                    case "500":
                    case "btnWx":
                        payWay = "500";
                        btnBank_Click(sender, e);
                        break;
                    // These cases only set payWay without opening any dialog or calling Pay.
                    case "502":
                    case "btnBWPay":
                        payWay = "502";
                        break;
                    case "503":
                    case "btnSFPay":
                        payWay = "503";
                        break;
                    case "200":
                    case "btnVipPay":
                        payWay = "200";
                        bntVipPay_Click(sender, e);
                        break;
                    case "300":
                    case "btnBank":
                        payWay = "300";
                        break;
                    case "101":
                    case "btnToken":
                        payWay = "101";
                        btnToken_Click(sender, e);
                        break;
                    case "102":
                    case "btnvipDebt":
                        payWay = "102";
                        break;
                    case "103":
                        payWay = "103";
                        break;
                    case "104":
                        payWay = "104";
                        break;
                    case "SelfPayType":
                        break;
                    case "105":
                        break;
                    default:
                        MessageBoxEx.Show("暂不支持此支付方式", "", false);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }
        }

        /// <summary>
        /// 会员支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntVipPay_Click(object sender, EventArgs e)
        {
            // Takes a member payment through the scan dialog. The amount due falls back to
            // payable, and a non-positive amount is only allowed for a return. The dialog gets the
            // payments already made and the cards already used.
            try
            {
                isListen = false;
                decimal daiShou = Utils.ToDecimal(lblDaiFuAmt.Text);
                if (daiShou <= 0)
                    daiShou = payable;
                if (daiShou <= 0 && sellWay != SellWay.ReturnSale)
                {
                    payWay = string.Empty;
                    payId = string.Empty;
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }
                payWay = "200";
                string PosJustVipCard = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosJustVipCard", false);
                FrmPayScan frm = null;
                // With PosJustVipCard set, the dialog is created with this form as an extra
                // argument; in both cases it gets the stored number and password.
                if (PosJustVipCard == "1")
                {
                    frm = new FrmPayScan(this, vip_no, vip_pass);
                }
                else
                {
                    frm = new FrmPayScan(vip_no, vip_pass);
                }
                // The dialog is placed a quarter of this form's height minus 45 pixels below its
                // top, and sized to cover the pay buttons and the bottom panel.
                Point point = this.Location;
                point.X = point.X;
                point.Y = point.Y + (this.Height / 4 - 45);
                frm.TopMost = true;
                frm.Location = point;
                frm.StartPosition = FormStartPosition.Manual;
                frm.Width = this.pnlPayType.Width;
                frm.Height = this.pnlPayType.Height + pnlButtom.Height;
                frm.payWay = payWay = "200";
                frm.sheetNo = SheetNo;
                // The payments already in the grid and the member cards already used are passed so
                // the dialog can take them into account.
                frm.payDetail = GetPayDetails();
                frm.Payable = this.payable;
                frm.payAmt = daiShou;
                frm.isFastVipPay = this.isFastVipPay;

                if (isFastVipPay)
                {
                    frm.vip_no = fastVipInfo.vip_no;
                    frm.vip_pass = fastVipInfo.vip_pass;
                }
                frm.sellWay = sellWay;
                frm.vipinfo = vipInfo;
                frm.HadPayVipInfo = this.GetPayVipInfo();
                // On OK the dialog's amount, memo and card number become the payment in progress,
                // and Pay records it.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = frm.payAmt;
                    payId = frm.payId;
                    isSync = false;
                    // TopMost is restored here; SaveSale turns it off again before showing its own
                    // dialogs.
                    if (!this.TopMost)
                        this.TopMost = true;
                    cardNo = frm.vip_no;
                    Pay();
                    payWay = string.Empty;
                    cardNo = string.Empty;
                }
                else
                {
                    cardNo = string.Empty;
                    payWay = string.Empty;
                    isListen = true;
                    // Under PosJustVipCard a member with a spare balance may only pay by card, so
                    // cancelling the card dialog cancels the whole checkout.
                    if (PosJustVipCard == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(vip_no))
                    {
                        btnCancel_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("会员付款出现异常！", "", false);
                cardNo = string.Empty;
                payWay = string.Empty;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Copies each grid row's card, pay way and amount into PayInfo for the member-pay dialog.
        /// </summary>
        private List<PayInfo> GetPayDetails()
        {
            List<PayInfo> payInfos = new List<PayInfo>();
            foreach (DataGridViewRow dr in dgvPayDetail.Rows)
            {
                PayInfo payInfo = new PayInfo();
                payInfo.CardNo = Utils.ToStringEx(dr.Cells["colcard"].Value);
                payInfo.PayType = Utils.ToStringEx(dr.Cells["colpaywayid"].Value);
                payInfo.Paid = Utils.ToDecimal(dr.Cells["colPayAmt"].Value);
                payInfos.Add(payInfo);
            }
            return payInfos;
        }


        /// <summary>
        /// Card numbers of the grid rows under pay way 200, in grid order and with duplicates kept.
        /// </summary>
        private List<string> GetPayVipInfo()
        {
            List<string> vips = new List<string>();
            foreach (DataGridViewRow dr in dgvPayDetail.Rows)
            {
                if (dr.Cells["colpaywayid"] != null && Utils.ToStringEx(dr.Cells["colpaywayid"].Value) == "200")
                    vips.Add(Utils.ToStringEx(dr.Cells["colcard"].Value));
            }
            return vips;
        }

        /// <summary>
        /// Applies the usual fallback to payable and rejects a non-positive amount. The message
        /// names the pay service from aPayWayCode, and payId and payWay are cleared so no stale
        /// values reach the next payment.
        /// </summary>
        private bool CheckPayAmt(decimal daiShou, string aPayWayCode)
        {
            if (daiShou <= 0)
                daiShou = payable;
            if (daiShou <= 0)
            {
                string payName = "微信";
                if (aPayWayCode == "zfb")
                    payName = "支付宝";
                else if (aPayWayCode == "xzb")
                    payName = "校之宝";
                MessageBoxEx.Show(this, payName + "支付，付款金额必须大于零！", "", false);
                payId = String.Empty;
                payWay = String.Empty;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 微信扫码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBank_Click(object sender, EventArgs e)
        {
            // Scan payment for the Wx button. It picks 503 or 502 from isUseSFPay, then either
            // opens the scan dialog when vpay_lib is "1" or calls Vpay directly with the scanned
            // code, and records the payment through Pay on success.
            try
            {
                isListen = false;
                decimal daiShou = Utils.ToDecimal(lblDaiFuAmt.Text);
                if (!CheckPayAmt(daiShou, "wx"))
                    return;
                if (isUseSFPay)
                {
                    payWay = "503";
                }
                else
                {
                    payWay = "502";
                }
                // With vpay_lib "1" the payment runs inside FrmPayScan, which gets the amount, the
                // details and the operation time.
                if (MILELOR.Cloud.POS.Model.SysPara.vpay_lib == "1")
                {
                    FrmPayScan frm = new FrmPayScan();

                    Point point = this.Location;
                    point.X = point.X;
                    point.Y = point.Y + (this.Height / 4 - 45);
                    frm.TopMost = true;
                    frm.Location = point;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Width = this.pnlPayType.Width;
                    frm.Height = this.pnlPayType.Height + pnlButtom.Height;
                    frm.payWay = payWay;
                    frm.payName = "wx";
                    frm.sheetNo = SheetNo;
                    frm.Payable = this.payable;
                    frm.payAmt = daiShou;
                    frm.SaleDetail = this.SaleDetail;
                    frm.orderDate = operDate;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tmpPayable = frm.payAmt;
                        payId = frm.payId;
                        Pay();
                        payWay = string.Empty;
                        payId = string.Empty;
                    }
                    else
                    {
                        MessageBoxEx.Show("威支付支付失败！", "", false);
                        payWay = string.Empty;
                        isCheckPosReceiptTimes = false;
                        isListen = true;
                        // The one-second pause after a failure keeps the UI thread busy briefly
                        // before the next action.
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    // Vpay writes the amount and the memo straight into tmpPayable and payId
                    // through its ref parameters.
                    Result res = Vpay(operDate, daiShou, ref tmpPayable, ref payId);
                    if (res.bResult)
                    {
                        Pay();
                        payWay = string.Empty;
                        payId = string.Empty;
                    }
                    else
                    {
                        // On failure oResult holds the service reply, and its tpc_no chooses the
                        // failure message; Vpay leaves oResult null when the service returned
                        // nothing.
                        MILELOR.Pay.Model.PayResultNew ret = (MILELOR.Pay.Model.PayResultNew)res.oResult;
                        string msg = string.Empty;
                        if (ret.tpc_no == "bkyunpos")
                        {
                            msg = "帮刻支付失败！";
                        }
                        else
                        {
                            msg = "威支付支付失败！";
                        }
                        Log.Debug(msg);
                        MessageBoxEx.Show(msg, "", false);
                        payWay = string.Empty;
                        isCheckPosReceiptTimes = false;
                        isListen = true;
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("微信付款出现异常！", "", false);
                cardNo = string.Empty;
                payWay = string.Empty;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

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
        /// 支付宝扫码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZhifb_Click(object sender, EventArgs e)
        {
            // Scan payment for the ZFB button. It follows the same flow as btnBank_Click and
            // differs only in the name passed to CheckPayAmt and the scan dialog and in the error
            // text.
            try
            {
                isListen = false;
                decimal daiShou = Utils.ToDecimal(lblDaiFuAmt.Text);
                if (!CheckPayAmt(daiShou, "zfb"))
                    return;
                if (isUseSFPay)
                {
                    payWay = "503";
                }
                else
                {
                    payWay = "502";
                }
                if (MILELOR.Cloud.POS.Model.SysPara.vpay_lib == "1")
                {
                    FrmPayScan frm = new FrmPayScan();

                    Point point = this.Location;
                    point.X = point.X;
                    point.Y = point.Y + (this.Height / 4 - 45);

                    frm.TopMost = true;
                    frm.Location = point;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Width = this.pnlPayType.Width;
                    frm.Height = this.pnlPayType.Height + pnlButtom.Height;
                    frm.payWay = payWay;
                    frm.payName = "zfb";
                    frm.sheetNo = SheetNo;
                    frm.Payable = this.payable;
                    frm.payAmt = daiShou;
                    frm.SaleDetail = this.SaleDetail;
                    frm.orderDate = operDate;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tmpPayable = frm.payAmt;
                        payId = frm.payId;
                        Pay();
                        payWay = string.Empty;
                        payId = string.Empty;
                    }
                    else
                    {
                        MessageBoxEx.Show("威支付支付失败！", "", false);
                        payWay = string.Empty;
                        isCheckPosReceiptTimes = false;
                        isListen = true;
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    Result res = Vpay(operDate, daiShou, ref tmpPayable, ref payId);
                    if (res.bResult)
                    {
                        Pay();
                        payWay = string.Empty;
                        payId = string.Empty;
                    }
                    else
                    {
                        MILELOR.Pay.Model.PayResultNew ret = (MILELOR.Pay.Model.PayResultNew)res.oResult;
                        string msg = string.Empty;
                        if (ret.tpc_no == "bkyunpos")
                        {
                            msg = "帮刻支付失败！";
                        }
                        else
                        {

                            msg = "威支付支付失败！";
                        }
                        Log.Debug(msg);
                        MessageBoxEx.Show(msg, "", false);
                        payWay = string.Empty;
                        isCheckPosReceiptTimes = false;
                        isListen = true;
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("支付宝付款出现异常！", "", false);
                payId = string.Empty;
                payWay = string.Empty;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 礼券
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToken_Click(object sender, EventArgs e)
        {
            // Token payment chosen by the user. It removes used tokens from the offered list,
            // opens the token dialog, then records the token and pays its amount with the face
            // value in payId.
            try
            {
                isListen = false;
                decimal daiShou = Utils.ToDecimal(lblDaiFuAmt.Text);
                if (daiShou <= 0)
                    daiShou = payable;
                if (daiShou <= 0)
                {
                    payWay = string.Empty;
                    payId = string.Empty;
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);
                    return;
                }
                // Used tokens are matched by card_id or cp_barcode, so a token used through either
                // number is no longer offered.
                if (tokenList.Count > 0 && retlist != null && retlist.Count > 0)
                {
                    foreach (string cardid in tokenList)
                    {
                        vip_tokenResult result = retlist.Where(t => t.card_id == cardid || t.cp_barcode == cardid).FirstOrDefault();
                        if (result != null)
                        {
                            retlist.Remove(result);
                        }
                    }
                }
                payWay = "101";
                FrmPayScan frm = new FrmPayScan(vipInfo, retlist, tokenList, SaleDetail);
                Point point = this.Location;
                point.X = point.X;
                point.Y = point.Y + (this.Height / 4 - 45);
                frm.TopMost = true;
                frm.Location = point;
                frm.StartPosition = FormStartPosition.Manual;
                frm.Width = this.pnlPayType.Width;
                frm.Height = this.pnlPayType.Height + pnlButtom.Height;
                frm.payAmt = daiShou;
                frm.orderAmt = daiShou;
                frm.checkTokenList = this.checkTokenList;
                frm.payWay = payWay;
                frm.Payable = this.payable;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tokenNo = frm.tokenNo;
                    tmpPayable = frm.chgAmt;
                    cardNo = tokenNo;
                    isSync = false;
                    // A token picked from the list is added from retlist; one entered outside the
                    // list is added from the dialog's token object when there is one.
                    if (retlist.Find(t => t.card_id == tokenNo) == null)
                    {
                        if (frm.token != null)
                        {
                            checkTokenList.Add(frm.token);
                        }
                    }
                    else
                    {
                        checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                    }
                    payId = "礼券面值:" + Utils.ToStringEx(frm.tokenValue);
                    Pay();
                    payWay = string.Empty;
                    cardNo = String.Empty;
                    tokenNo = string.Empty;
                    payId = string.Empty;
                }
                else
                {
                    payWay = string.Empty;
                    cardNo = String.Empty;
                    tokenNo = string.Empty;
                    isListen = true;
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("礼券支付出现异常！", "", false);
                cardNo = string.Empty;
                payWay = string.Empty;
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Runs one scan payment through VPayController for vpayAmt. It builds the request from
        /// settings, the sheet and its lines, then maps the reply codes to success or failure and
        /// logs each outcome. On success it sets tmpPayable and payId through its ref parameters,
        /// which are the form fields when called from the pay handlers.
        /// </summary>
        private Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "第三方支付支付失败";
            try
            {
                // Supplies the payment account, key, version and the item-detail switch used
                // below.
                Model.SetupPayInfo payInfo = MILELOR.Cloud.POS.BLL.BizPay.GetPayInfo();

                MILELOR.Cloud.POS.Pay.WPay.VpayBLL vpay = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();
                MILELOR.Cloud.POS.Pay.WPayNew.VPayController vPayController = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                Random random = new Random();
                MILELOR.Cloud.POS.Pay.WPay.VPayParam param = new MILELOR.Cloud.POS.Pay.WPay.VPayParam();
                param.aSoftId = Utils.ToStringEx(MILELOR.Cloud.POS.Model.SysPara.softid);
                param.aVPayId = payInfo.bwPayNo;
                MILELOR.Utility.Log.Debug("payInfo.bwPayNo" + payInfo.bwPayNo);
                param.aVPayKey = payInfo.bwPayPwd;
                param.branchNo = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
                param.branchName = MILELOR.Cloud.POS.BLL.BizBranchInfo.GetBranch_name(MILELOR.Cloud.POS.Model.SysPara.BranchNo);
                param.posNo = MILELOR.Cloud.POS.Model.SysPara.Jh;
                param.aUISkinName = "";
                param.aUILayoutStyle = "";
                // The order number joins the platform id, the GetVer code, the account, the
                // branch, a twelve-digit yyMMddHHmmss timestamp and a random number from 10000 to
                // 99998.
                int nVpayPlatId = vpay.VpayGetPlatID();
                //Orderno长度限定为不超过32位
                param.orderNo = nVpayPlatId + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + System.DateTime.Now.ToString("yyMMddHHmmss") + random.Next(10000, 99999).ToString();
                // The amount is sent in cents: 12.34 becomes 1234.
                param.amount = Utils.ToIntEx(vpayAmt * 100);
                param.qRCode = this.ScanBarcode;
                param.operId = SysPara.operId;
                param.operName = SysPara.operName;
                // item_id carries the same trade code as the one used in the order number.
                param.item_id = GetVer();
                param.Type = 0;
                param.operDate = operDate;
                // Type is 0 for a payment and 1 for a return.
                if (sellWay == SellWay.ReturnSale) param.Type = 1;

                // Interface type 1 marks a 503 payment; the switch-state check below can also
                // force it.
                param.intf_type = payWay == "503" ? 1 : 0;

                decimal tot_amt = 0;
                decimal ofag_amt = 0;
                decimal disc_amt = 0;
                List<MILELOR.Cloud.POS.Model.goods_detail> detailList = new List<MILELOR.Cloud.POS.Model.goods_detail>();
                foreach (MILELOR.Cloud.POS.Model.pos_detail item in SaleDetail)
                {
                    tot_amt = tot_amt + item.real_amt.Value;
                    ofag_amt = ofag_amt + item.org_amt.Value;
                    disc_amt = ofag_amt - tot_amt;

                    if (payInfo.isItemSaleFunc == "1")
                    {
                        MILELOR.Cloud.POS.Model.goods_detail d = new MILELOR.Cloud.POS.Model.goods_detail();
                        // The goods id falls back from the input barcode to item_subno and then to
                        // item_id.
                        string goods_id = string.IsNullOrEmpty(item.input_bar) ? "" : item.input_bar;
                        if (goods_id.Trim() == "")//input_bar没有的情况下
                        {
                            goods_id = string.IsNullOrEmpty(item.item_subno) ? "" : item.item_subno;
                        }
                        if (goods_id.Trim() == "")//input_bar/item_subno没有的情况下
                        {
                            goods_id = string.IsNullOrEmpty(item.item_id.Value.ToString()) ? "" : item.item_id.Value.ToString();
                        }
                        d.goods_id = goods_id;
                        d.goods_name = item.item_name;
                        // The unit price is sent in cents, and the quantity is rounded to two
                        // decimals through text.
                        d.price = Utils.ToIntEx(Utils.ToDecimal(item.real_prc) * 100);
                        d.quantity = Utils.ToDecimal(Utils.ToDecimal(item.sub_qty).ToString("F2"));
                        detailList.Add(d);
                    }
                }

                // The detail list is sent as JSON wrapped in an object under goods_detail, and
                // only when isItemSaleFunc is "1".
                if (payInfo.isItemSaleFunc == "1")
                {
                    param.goods_detail = "{\"goods_detail\":" + MILELOR.Utility.JsonHelp.ToString(detailList) + "}";
                }

                param.business_no = this.SheetNo;

                param.total_amt = tot_amt;
                param.orgnl_amt = ofag_amt;
                param.disct_amt = disc_amt;
                param.payinfo = (payWay == "502" ? "威支付" : "第三方支付") + "收款:" + vpayAmt.ToString() + "元";
                param.disct_memo = "";
                param.vip_no = this.vip_no;
                param.vip_info = vipInfo == null ? (string.IsNullOrEmpty(vip_no) ? "" : "会员卡号:" + vip_no) : "会员姓名:" + vipInfo.vip_name + "  会员卡号:" + vipInfo.vip_no;
                param.bus_type = "1";

                // An active switch state of 1 sends the request as a third-party scan with tpc_no
                // bkyunpos, whatever payWay chose.
                if (MILELOR.Cloud.POS.Pub.Common.VBankResults.Instance.IsSwitchStateOk && MILELOR.Cloud.POS.Pub.Common.VBankResults.Instance.SwitchStateStatus == 1)
                {
                    param.intf_type = 1;//智付第三方扫码
                    param.tpc_no = "bkyunpos";//主扫模式下为bkyunpos
                }
                // The key is replaced by *** only while the parameters are serialised for the
                // debug log, then restored before the request is sent.
                string payKey = param.aVPayKey;
                param.aVPayKey = "***";
                string info = MILELOR.Utility.JsonHelp.ToString(param);
                param.aVPayKey = payKey;
                Log.Debug("payVer:" + payInfo.bwPayVer + " 付款参数：" + info);
                // A null reply leaves the result as the failure set at the top of the method.
                MILELOR.Pay.Model.PayResultNew r = vPayController.VPayFormRefund(param, payInfo.bwPayVer);
                result.oResult = r;
                Log.Debug("支付返回：" + MILELOR.Utility.JsonHelp.ToString(r));
                if (r != null)
                {
                    string bwStr = r.pay_type_name;
                    string flowstr = param.intf_type == 1 ? "第三方支付(" + bwStr + ")" : "威支付(" + bwStr + ")";
                    // Only ret_code "1" with pay_status 11 is a confirmed success. That case also
                    // stores the transaction record, the ticket flag and vpayType, and builds
                    // payId from the flow text and the order number.
                    if (r.ret_code == "1")//交易状态10是处理中，11是成功，12 是交易失败，13是已撤销，14已退款，15是已撤单
                    {
                        if (r.pay_status == 11)
                        {
                            pos_t_vpay_sheet tsheet = new pos_t_vpay_sheet();
                            tsheet.softid = SysPara.softid;
                            tsheet.flow_no = this.SheetNo;
                            tsheet.order_no = r.order_no;
                            tsheet.platorderno = r.pay_no;
                            tsheet.status_flag = Utils.ToStringEx(r.pay_status);
                            tsheet.pay_amt = vpayAmt;
                            tsheet.oper_date = DateTimeEx.GetNowLongDate;
                            tsheet.pay_way = Utils.ToStringEx(r.pay_type);
                            tsheet.tpc_no = r.tpc_no;
                            tsheet.transaction_id = r.transaction_id;
                            // ticket_apply of 1 or more sets isVPayUseElectronTickt, which
                            // SaveSale uses to skip printing.
                            if (Utils.ToIntEx(r.ticket_apply) >= 1)
                            {
                                isVPayUseElectronTickt = true;
                            }
                            else
                            {
                                isVPayUseElectronTickt = false;
                            }
                            vpayType = Utils.ToStringEx(r.pay_type);
                            BizSale bizSale = new BizSale();
                            bizSale.AddVPayInfo(tsheet);
                            tmpPayable = vpayAmt;
                            result.bResult = true;
                            // 付款成功上传日志
                            pos_log log = new pos_log();
                            log.oper_type = Utils.ToStringEx(66);
                            log.sheet_no = this.SheetNo;
                            log.jh_no = Model.SysPara.Jh;
                            log.oper_id = Model.SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = flowstr + " 付款码:" + r.pay_code + "交易单号" + r.order_no + ",支付金额：" + vpayAmt.ToString();
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                            payId = flowstr + "交易单号" + r.order_no;
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = r.ret_info;
                            // 付款失败未知异常
                            pos_log log = new pos_log();
                            log.oper_type = Utils.ToStringEx(66);
                            log.sheet_no = this.SheetNo;
                            log.jh_no = Model.SysPara.Jh;
                            log.oper_id = Model.SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = flowstr + "付款失败:" + r.ret_info + " 付款码:" + r.pay_code + "交易单号" + r.order_no + ",支付金额：" + vpayAmt.ToString();
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                        }
                    }
                    else if (r.ret_code == "2")
                    {
                        // ret_code "2" counts as success after manual confirmation. The amount and
                        // payId are set, but no transaction record or vpayType is stored.
                        tmpPayable = vpayAmt;
                        payId = flowstr + "交易单号" + r.order_no;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        // 日志
                        pos_log log = new pos_log();
                        log.oper_type = Utils.ToStringEx(66);
                        log.sheet_no = this.SheetNo;
                        log.jh_no = Model.SysPara.Jh;
                        log.oper_id = Model.SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + r.order_no + ",付款码：" + r.pay_code + ",支付金额：" + vpayAmt.ToString();
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                    }
                    else if (r.ret_code == "3")
                    {
                        // ret_code "3" is a manually confirmed failure; it is logged with the
                        // order number and the pay code.
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        // 日志
                        pos_log log = new pos_log();
                        log.oper_type = Utils.ToStringEx(66);
                        log.sheet_no = this.SheetNo;
                        log.jh_no = Model.SysPara.Jh;
                        log.oper_id = Model.SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + r.order_no + ",付款码：" + r.pay_code + ",支付金额：" + vpayAmt.ToString();
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                    }
                    else
                    {
                        // Any other code is a failure carrying the reply's ret_info.
                        result.bResult = false;
                        result.errMsg = r.ret_info;
                        pos_log log = new pos_log();
                        log.oper_type = Utils.ToStringEx(66);
                        log.sheet_no = this.SheetNo;
                        log.jh_no = Model.SysPara.Jh;
                        log.oper_id = Model.SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = flowstr + "付款失败:" + r.ret_info + " 付款码:" + r.pay_code + "交易单号" + r.order_no + ",支付金额：" + vpayAmt.ToString();
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("威支付出错", ex);
            }
            return result;
        }

        /// <summary>
        /// Maps the trade to a version code: 35 for Standard and Lc, 33 for Drug and 34 for Chain;
        /// other trades get an empty string.
        /// </summary>
        private string GetVer()
        {
            string ver = string.Empty;
            switch (Model.SysPara.Trade)
            {
                case Model.PosTrade.Standard:
                case Model.PosTrade.Lc:
                    ver = "35";
                    break;
                case Model.PosTrade.Drug:
                    ver = "33";
                    break;
                case Model.PosTrade.Chain:
                    ver = "34";
                    break;
                default:
                    break;
            }
            return ver;
        }
        #endregion

        /// <summary>
        /// Starts payments the user did not pick, in this order: the credit-item first payment, the
        /// preset payments and the scanned code. Then comes either the fast member payment or the
        /// chain of token, rebate, change-balance and member-card dialogs. Any step that covers the
        /// bill calls SaveSale through Pay.
        /// </summary>
        private void FrmPay_Shown(object sender, EventArgs e)
        {
            try
            {
                // For CreditItemPay the original amount is paid first. When it exceeds the new
                // payable, the user must first agree to refund the customer, and refusing cancels
                // the form.
                if (sellWay == SellWay.CreditItemPay && totalAmt > 0)
                {
                    if (totalAmt > payable)
                    {
                        DialogResult d = MessageBoxEx.Show(this, "换购金额小于原购货金额，确认给客户退款吗?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        if (d == DialogResult.No)
                        {
                            DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                    payWay = string.Empty;
                    tmpPayable = totalAmt;

                    Pay();
                    payWay = string.Empty;
                }

                // Each preset payment goes through Pay with its own way, amount, memo, card and
                // pay type. paytype is cleared afterwards so later grid rows do not inherit it.
                if (PosPay != null && PosPay.Count > 0)
                {
                    foreach (pos_pay item in PosPay)
                    {
                        payWay = item.pay_way;
                        tmpPayable = Utils.ToDecimal(item.pay_amt);
                        payId = item.pay_memo;
                        cardNo = item.card_no;
                        paytype = item.pay_type;
                        Pay();
                    }
                    payWay = string.Empty;
                    cardNo = string.Empty;
                    paytype = string.Empty;
                }
                #region 扫码付款
                // The scanned code is paid immediately when pay way 502 is enabled and IsScanPay
                // is "1". IsFastPay with isUseSFPay selects 503, otherwise 502, and the code is
                // cleared afterwards.
                if (!string.IsNullOrWhiteSpace(this.ScanBarcode) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("502"))
                {
                    bool defIsPayHq = false;
                    if (MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsPayHq", false) == "1")
                        defIsPayHq = true;
                    string IsScanPay = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsScanPay", defIsPayHq);
                    if (IsScanPay == "1")
                    {
                        if (MILELOR.Cloud.POS.Model.SysPara.IsFastPay && isUseSFPay)
                        {
                            payWay = "503";
                            btnBank_Click(null, null);
                            ScanBarcode = string.Empty;
                        }
                        else
                        {
                            // A code of exactly WZF is turned into null before paying, so no QR
                            // code is sent with the request.
                            if (ScanBarcode == "WZF")
                                ScanBarcode = null;
                            payWay = "502";
                            btnBank_Click(null, null);
                            ScanBarcode = string.Empty;
                        }
                    }
                }
                #endregion

                // Fast member payment skips the token, rebate and change-balance offers below.
                if (isFastVipPay && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                {
                    bntVipPay_Click(sender, e);
                }
                else
                {
                    // The token dialog is offered first for a member with a number, unless this is
                    // a return or pay way 101 is disabled.
                    if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("101") && sellWay != SellWay.ReturnSale)
                    {
                        TokenPay();
                    }
                    // Rebate comes next, and btnRetuPay goes on to the change balance itself; the
                    // change balance is offered directly here only when there is no rebate.
                    if (vipInfo != null && vipInfo.retu_amt > 0 && sellWay != SellWay.ReturnSale && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("203"))
                        btnRetuPay();
                    else
                    {
                        if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.ReturnSale && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("202"))
                        {
                            if (setupSet.setupOpSet.IsShowVipChangePayForm)
                            {
                                btnChangePay();
                            }
                        }
                        else
                        {
                            // The member-card dialog opens only when there is neither a rebate nor
                            // a change balance to offer, the member has a spare balance above the
                            // least amount or this is a return, and IsShowVipPayForm is on.
                            if ((vipInfo != null && vipInfo.is_spare == "1") && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.ReturnSale) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                            {
                                if (setupSet.setupOpSet.IsShowVipPayForm)
                                {
                                    if (setupSet.setupOpSet.IsAllowVipPay)
                                    {
                                        bntVipPay_Click(sender, e);
                                    }
                                    else
                                    {
                                        // When IsAllowVipPay is off, the card dialog opens only if
                                        // the spare balance alone covers payable.
                                        if (vipInfo.spare_amt - payable >= 0)
                                        {
                                            bntVipPay_Click(sender, e);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("显示支付窗体出错。", ex);
            }
        }

        /// <summary>
        /// Passed to BizSale when saving. The member, token, rebate and change-balance handlers and
        /// FrmPay_Load's automatic payments set it to false, and so does SaveSale for invoices and
        /// reported returns. The scan handlers and the preset-payment replay leave it as it is.
        /// </summary>
        bool isSync = true;

        /// <summary>
        /// Loads the member's tokens into tList, removes those already in tokenList and returns
        /// true only when at least one token remains. A failed query shows a message and leaves
        /// tList empty.
        /// </summary>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            bool isTokeSuc = false;
            Stopwatch watch;
            try
            {
                watch = new Stopwatch();
                watch.Reset();
                watch.Start();
                tList = new List<vip_tokenResult>();
                MILELOR.Cloud.POS.BLL.BizGiftToken bgifttoken = new MILELOR.Cloud.POS.BLL.BizGiftToken();
                MILELOR.Cloud.POS.Model.vip_tokenParam tokenparam = new MILELOR.Cloud.POS.Model.vip_tokenParam();
                tokenparam.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                // The query is limited to the statuses listed in card_status, to this branch and,
                // when a member is known, to that member.
                tokenparam.card_status = "'4','5','6'";
                tokenparam.branch_jg = MILELOR.Utility.Utils.ToStringEx(MILELOR.Cloud.POS.Model.SysPara.BranchNo);
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    tokenparam.vip_no = vipInfo.vip_no;
                Result res = bgifttoken.GetGiftTokenList(tokenparam);
                if (res.bResult)
                {
                    tList = MILELOR.Utility.JsonHelp.ToObject<List<vip_tokenResult>>(MILELOR.Utility.Utils.ToStringEx(res.oResult));
                    watch.Stop();
                    MILELOR.Utility.Log.Debug("运行时间:" + watch.Elapsed.TotalMilliseconds.ToString());
                }
                else
                {
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + res.errMsg, false);
                    isTokeSuc = false;
                }
            }
            catch (Exception ex)
            {
                isTokeSuc = false;
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }
            finally
            {
                // Runs even after an exception, so the used tokens are always removed from
                // whatever list was loaded.
                if (tokenList.Count > 0 && tList != null && tList.Count > 0)
                {
                    foreach (string cardid in tokenList)
                    {
                        vip_tokenResult result = tList.Where(t => t.card_id == cardid).FirstOrDefault();
                        if (result != null)
                        {
                            if (isLoadAddList)
                            {
                                checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                            }
                            tList.Remove(result);
                        }
                    }
                }
                // The return value depends only on whether any token is left, so an empty list
                // also makes TokenPay stop.
                if (tList.Count > 0)
                {
                    isTokeSuc = true;
                }
            }
            return isTokeSuc;
        }

        /// <summary>
        /// 抵用券支付
        /// </summary>
        private void TokenPay()
        {
            // Offers tokens automatically when the form is shown. It refreshes retlist, stops when
            // no token is left or nothing is due, and otherwise takes the picked token as a
            // payment the same way btnToken_Click does.
            try
            {
                bool isok = GetVipTokenList(ref retlist);
                if (!isok)
                {
                    return;
                }
                decimal daiShou = Utils.ToDecimal(lblDaiFuAmt.Text);
                if (daiShou <= 0)
                    daiShou = payable;
                if (daiShou <= 0)
                {
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);
                    return;
                }
                payWay = "101";
                FrmPayScan frm = new FrmPayScan(vipInfo, retlist, tokenList, SaleDetail);
                Point point = this.Location;
                point.X = point.X;
                point.Y = point.Y + (this.Height / 4 - 45);
                frm.TopMost = true;
                frm.Location = point;
                frm.StartPosition = FormStartPosition.Manual;
                frm.Width = this.pnlPayType.Width;
                frm.Height = this.pnlPayType.Height + pnlButtom.Height;
                frm.payAmt = daiShou;
                frm.orderAmt = daiShou;
                frm.checkTokenList = this.checkTokenList;
                frm.payWay = payWay;
                frm.Payable = this.payable;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tokenNo = frm.tokenNo;
                    tmpPayable = frm.chgAmt;
                    cardNo = tokenNo;
                    isSync = false;
                    // Unlike btnToken_Click, this adds the retlist entry found for the token,
                    // which is null when the token came from outside the list.
                    checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                    Pay();
                    payWay = string.Empty;
                    cardNo = String.Empty;
                    tokenNo = string.Empty;
                }
                else
                {
                    payWay = string.Empty;
                    cardNo = String.Empty;
                    tokenNo = string.Empty;
                    isListen = true;
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("礼券支付出现异常！", "", false);
                cardNo = string.Empty;
                payWay = string.Empty;
                Log.Error("礼券支付出现异常", ex);
            }
        }

        /// <summary>
        /// Order and set of the pay buttons built by RestButtonLocation; each entry needs a
        /// matching btn-prefixed case in PayTypeALLPay.
        /// </summary>
        private List<string> payType = new List<string>()
        { "Wx","ZFB" ,"Token","VipPay"};

        /// <summary>
        /// 相关界面与控件相关操作
        /// </summary>
        int iGap = 10;

        /// <summary>
        /// 获取坐标点
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cols">列</param>
        private List<PointEx> GetCtrlPoint(int row, int cols)
        {

            // Returns the top-left corner of every slot, row by row, with a gap of iGap before
            // each slot. For 3 rows and 4 columns at 194 by 141 pixels the x values are 10, 214,
            // 418 and 622, and the y values are 10, 161 and 312.
            List<PointEx> Plist = new List<PointEx>();
            int x = 0;
            int y = 0;
            PointEx p;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    p = new PointEx(iGap + x, iGap + y, false);
                    x += iWeight + iGap;
                    Plist.Add(p);
                }
                x = 0;
                y += iHeight + iGap;
            }
            return Plist;
        }

        #region 上下文切换
        private void StopScanerHook()
        {
        }
        #endregion
        private MILELOR.Cloud.POS.Device.ScanerHook listener = new MILELOR.Cloud.POS.Device.ScanerHook();

        string codes = string.Empty;

        bool isPayCode = false;

        Thread taskScanCode = null;

        MILELOR.Cloud.POS.BLL.BizPayCodeHook hook = new MILELOR.Cloud.POS.BLL.BizPayCodeHook();

        private void Listener_ScanerPayCodeEvent(bool isPayCode, string payCode)
        {
        }

        /// <summary>
        /// pay_type of a replayed PosPay entry. It is written into each new grid row's pay_type
        /// column, compared in isExists and checked for "06" in SaveSale.
        /// </summary>
        string paytype = string.Empty;

        /// <summary>
        /// Marks a pickup order. It suppresses the multiple-payment prompt in validate, and makes
        /// SaveSale write the receiver fields and update the order status.
        /// </summary>
        public bool isPickUpOrder = false;

        /// <summary>
        /// When set, validate does not ask before accepting a short payment in mode "2"; the scan
        /// handlers reset it to false after a failed payment.
        /// </summary>
        bool isCheckPosReceiptTimes = false;

    }
}
