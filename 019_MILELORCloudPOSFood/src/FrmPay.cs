/*
 * Lets the cashier pick a payment method for the current sale and carry it out, inside a panel
 * control that reports back through events. When a pay-type configuration is returned, the
 * constructor shows only the fixed top-row buttons whose Tag matches a configured Sort and renames
 * each one to its pay code. On load, a grid of further card buttons is built in pnlPayDetail from
 * BizPay.GetPayCard, and a preselected type, if one is given, is run at once. Fixed buttons go
 * through PayTypeALLPay, which switches on the pay code to a handler that opens a scan, token or
 * debt dialog or calls Vpay. A success raises ResultPay and then Button_Click with FrmPayClose,
 * and a cancel sets payWay back to 100. Grid cards raise ResultOtherPay and close with
 * FrmPayTypeClose, except for one card name under one softid, which goes through the scan dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using System.Linq;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmPay : pnlBaseCtrl
    {
        #region 属性和变量
        /// <summary>
        /// 售卖方式
        /// </summary>
        private SellWay sellWay;
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal payAmt = 0.00M;

        /// <summary>
        /// 销售单号
        /// </summary>
        public string sheetNo;
        /// <summary>
        /// 支付方式;
        /// </summary>
        public string payWay = string.Empty;

        /// <summary>
        /// 银联交易流水号
        /// </summary>
        public string payId;
        /// <summary>
        /// 付款后实际金额
        /// </summary>
        private decimal tmpPayable = 0M;
        /// <summary>
        /// 退出页面
        /// </summary>
        public override event Action<MILELOR.Cloud.POS.Model.ShowWindow, int, string> Button_Click;
        /// <summary>
        /// 其他付款方式返回事件
        /// </summary>
        public event Action<string, string> ResultOtherPay;
        /// <summary>
        /// 欠款次数
        /// </summary>
        private int DebtCount = 0;
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string vipNo = string.Empty;
        /// <summary>
        /// 会员信息
        /// </summary>
        private vip_infoResult vipinfo = null;

        /// <summary>
        /// Passed to the member-account scan dialog as HadPayVipInfo. No method of this class adds
        /// to it, so any contents are set from outside the class through the public field.
        /// </summary>
        public List<string> pays = new List<string>(); // 已经付款的

        #region V付
        /// <summary>
        /// 扫描到的条码
        /// </summary>
        public string ScanBarcode { get; set; }
        /// <summary>
        /// 返回值事件
        /// </summary>
        public event Action<vip_infoResult, string, decimal, string> ResultPay;
        /// <summary> 礼券卡号 </summary>
        private string cardNo = string.Empty;

        /// <summary>礼券单号</summary>
        private string tokenNo = string.Empty;

        /// <summary>已选礼券</summary>
        private List<string> tokenList = new List<string>();
        /// <summary> 检查付款次数 </summary>
        private bool isCheckPosReceiptTimes = false;
        /// <summary> 商品明细 </summary>
        public List<pos_detail> SaleDetail { get; set; }
        #endregion

        /// <summary>
        /// 按钮间隔
        /// </summary>
        private int itemGap = 5;

        /// <summary>
        /// 宽度
        /// </summary>
        private int iItemWeight = 180;

        /// <summary>
        /// 最大宽度
        /// </summary>
        private int iItemWeightMax = 250;

        /// <summary>
        /// 最小宽度
        /// </summary>
        private int iItemWeightMin = 121;

        /// <summary>
        /// 最大高度
        /// </summary>
        private int iItemHeightMax = 128;

        /// <summary>
        /// 最小高度
        /// </summary>
        private int iItemHeightMin = 106;

        /// <summary>
        /// 高度
        /// </summary>
        private int iItemHeight = 106;

        /// <summary>
        /// 付款方式
        /// </summary>
        private string selectPayType = string.Empty;
        /// <summary>
        /// 付款方式名称
        /// </summary>
        private string selectPayName = string.Empty;
        /// <summary>
        /// 多支付方式
        /// </summary>
        private List<MILELOR.Cloud.POS.Model.PayInfo> payDetails = null;

        /// <summary> 选择支付方式 </summary>
        private string selfPayWay = "";
        /// <summary> 选择支付方式名称 </summary>
        private string selfPayWayName = "";

        /// <summary>礼券价格 </summary>
        private List<vip_tokenResult> retlist = new List<vip_tokenResult>();

        #endregion 属性

        /// <summary>
        /// 付款方式选择
        /// </summary>
        /// <param name="_selectPayType"> 付款方式</param>
        /// <param name="_selectPayName"> 付款方式名称</param>
        public FrmPay(decimal payAmt, string sheetNo, string vipNo, List<MILELOR.Cloud.POS.Model.PayInfo> payDetails, SellWay sellWay, vip_infoResult vipinfo,
            List<string> tList = null, int debtCount = 0,
            string _selectPayType = "", string _selectPayName = "")
        {
            // The preselected type and name are stored before the controls are built, and
            // FrmPay_Load reads them to start a payment without a click.
            selectPayType = _selectPayType;
            selectPayName = _selectPayName;
            InitializeComponent();
            this.payAmt = payAmt;
            this.sheetNo = sheetNo;
            this.vipNo = vipNo;
            this.payDetails = payDetails;
            this.sellWay = sellWay;
            this.vipinfo = vipinfo;
            // tokenList holds the card ids already used on this order; both token lookups drop
            // matching coupons from the list that is offered.
            tokenList = tList;
            // A count above zero makes VipDebtCertain refuse a second debt payment on the same
            // order.
            DebtCount = debtCount;
            // Runs after InitializeComponent because it walks panel1's buttons, which exist only
            // once the designer code has created them.
            GetGridStyle();
        }

        #region 方法
        #region ToPayFrom

        /// <summary>
        /// Raises ResultPay with the method code, the amount actually paid and the transaction id;
        /// if no one has subscribed, the result is dropped without notice.
        /// </summary>
        private void DoResultPay(vip_infoResult vipInfo, string payWay, decimal payAmt, string transNo)
        {
            if (ResultPay != null)
                ResultPay(vipinfo, payWay, payAmt, transNo);
        }

        /// <summary>
        /// Hands a grid-selected card code and name to ResultOtherPay; if no one has subscribed,
        /// nothing happens.
        /// </summary>
        private void DoResultOtherPay(string payWay, string payWayName)
        {
            if (ResultOtherPay != null)
                ResultOtherPay(payWay, payWayName);
        }
        /// <summary>
        /// Runs pay way 400 through FrmPayScan. Most single-dialog handlers below share this shape:
        /// check the amount, set payWay, copy the sheet number and amount into the dialog, and on
        /// OK read back the amount and id the dialog ended with before reporting and closing.
        /// </summary>
        private void btnZhifb_Click(object sender, EventArgs e)
        {
            // A zero or negative balance is refused before any dialog opens, and payWay is left as
            // it was.
            if (payAmt <= 0.00M)
            {
                MessageBoxEx.Show("支付宝支付，付款金额必须大于零！");
                return;
            }
            this.payWay = "400";
            FrmPayScan payForm = new FrmPayScan("", "");
            payForm.payWay = payWay = "400";
            payForm.sheetNo = sheetNo;
            payForm.Payable = payAmt;
            payForm.payAmt = payAmt;
            if (payForm.ShowDialog() == DialogResult.OK)
            {
                // The reported amount is read back from the dialog's payAmt, not from this panel's
                // own field.
                tmpPayable = payForm.payAmt;
                payId = payForm.payId;
                DoResultPay(null, payWay, tmpPayable, payId);
                // Closing is requested only after ResultPay has been raised, so the owner receives
                // the payment before the panel is closed.
                Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
            }
            else
            {
                // Cancelling the dialog resets payWay to 100, the code these handlers fall back to
                // whenever a payment is not completed.
                this.payWay = "100";
            }
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        private void btnWeiXin_Click(object sender, EventArgs e)
        {
            if (payAmt <= 0.00M)
            {
                MessageBoxEx.Show("微信支付，付款金额必须大于零！");
                return;
            }
            // 处理支付逻辑
            payWay = "500"; // 微信支付
            // Unlike pay way 400, the sale lines are also handed to the dialog.
            FrmPayScan payForm = new FrmPayScan("", "");
            payForm.payWay = payWay = "500";
            payForm.sheetNo = sheetNo;
            payForm.Payable = payAmt;
            payForm.payAmt = payAmt;
            payForm.SaleDetail = SaleDetail;
            if (payForm.ShowDialog() == DialogResult.OK)
            {
                // When the tx_pay setting is 1, the code the dialog ends with replaces 500, so the
                // reported method can differ from the button that was pressed.
                if (BizSystem.GetValue("tx_pay", false).ToStringEx() == "1")
                    payWay = payForm.payWay;
                tmpPayable = payForm.payAmt;
                payId = payForm.payId;
                DoResultPay(null, payWay, tmpPayable, payId);
                Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
            }
            else
            {
                this.payWay = "100";
            }
        }

        /// <summary>
        /// 会员账户付款
        /// </summary>
        private void bntVipPay_Click(object sender, EventArgs e)
        {
            this.payWay = "200";
            // The member card number is passed in, so the dialog already knows which account to
            // charge.
            FrmPayScan payForm = new FrmPayScan(vipNo, "");
            payForm.payWay = payWay = "200";
            payForm.sheetNo = sheetNo;
            payForm.payDetail = payDetails;
            payForm.Payable = payAmt;
            payForm.payAmt = payAmt;
            payForm.sellWay = sellWay;
            // Shares the pays list and the current member info with the dialog. This handler makes
            // no amount check, so a zero balance still opens the dialog.
            payForm.HadPayVipInfo = pays;
            payForm.vipinfo = vipinfo;
            if (payForm.ShowDialog() == DialogResult.OK)
            {
                tmpPayable = payForm.payAmt;
                payId = payForm.payId;
                DoResultPay(vipinfo, payWay, tmpPayable, payId);
                Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
            }
            else
            {
                this.payWay = "100";
            }
        }

        /// <summary>
        /// 银行卡付款
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            // 处理支付逻辑
            this.payWay = "300";
            // Bank card payment also passes vipNo and sellWay. Unlike the member-account handler,
            // it does not pass the payment details or the earlier payments.
            FrmPayScan payForm = new FrmPayScan(vipNo, "");
            payForm.payWay = payWay = "300";
            payForm.sheetNo = sheetNo;
            payForm.Payable = payAmt;
            payForm.payAmt = payAmt;
            payForm.sellWay = sellWay;
            if (payForm.ShowDialog() == DialogResult.OK)
            {
                tmpPayable = payForm.payAmt;
                payId = payForm.payId;
                DoResultPay(vipinfo, payWay, tmpPayable, payId);
                Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
            }
            else
            {
                this.payWay = "100";
            }
        }

        /// <summary>
        /// Closes with FrmPayClose without reporting any payment.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
        }

        /// <summary>
        /// Builds the grid of extra card buttons, then starts the preselected payment if there is
        /// one. Any exception stops the remaining steps and is only logged.
        /// </summary>
        private void FrmPay_Load(object sender, EventArgs e)
        {
            try
            {
                // Each PayCard becomes one button whose text is CardName and whose Tag is CardNo;
                // a null or empty list leaves the grid blank.
                List<MILELOR.Cloud.POS.Model.PayCard> payCard = MILELOR.Cloud.POS.BLL.BizPay.GetPayCard(); //所有付款方式
                int iRow = 0;//行数
                int iCols = 0;//列数
                int num = 0;
                #region 初始化列表界面产生支付方式
                // For a 632x289 panel this yields 5 columns of width 121 and 3 rows of height 91,
                // so 15 cells fit without scrolling.
                GetItemAddNum(pnlPayDetail, out iRow, out iCols);//动态添加行列个数
                // One point per grid cell, iRow*iCols in all, with rows added when there are
                // more cards than cells, since the loop below indexes it by card count; the panel
                // then scrolls to them.
                List<PointEx> CtrlPoint = GetCtrlPoint(payCard != null ? Math.Max(iRow, (payCard.Count + iCols - 1) / iCols) : iRow, iCols);
                // Scrolling is switched on only when the cards outnumber the cells that fit. For
                // example, 17 cards against 15 cells gives (17+4)/5 = 4 rows of points and a
                // scrollable panel.
                pnlPayDetail.AutoScroll = payCard != null && payCard.Count > iRow * iCols;
                if (payCard != null && payCard.Count > 0)
                {
                    foreach (PayCard carditem in payCard)
                    {
                        Bntex btnM = new Bntex();
                        btnM.ButtonText = carditem.CardName;
                        btnM.Tag = carditem.CardNo;
                        // num walks the point list in the same order as the cards, so the first
                        // card lands in the top-left cell and each row fills from left to right.
                        btnM.Location = new Point(CtrlPoint[num].x, CtrlPoint[num].y);
                        btnM.ButtonLostColor = Color.FromArgb(255, 240, 229);
                        btnM.ForeColor = Color.Black;
                        btnM.BorderColor = Color.Transparent;
                        // Every grid button shares button_Click, which reads the clicked button's
                        // text and Tag to learn which card was chosen.
                        btnM.Click += new EventHandler(button_Click);
                        // Uses the cell width and height that GetItemAddNum has just computed, not
                        // the values the fields were declared with.
                        btnM.Size = new Size(iItemWeight, iItemHeight);
                        pnlPayDetail.Controls.Add(btnM);

                        num++;
                    }
                }
                #endregion 初始化列表界面产生支付方式





                // A preset type makes the panel pay straight away. Codes below 800 are fixed
                // methods dispatched by PayTypeALLPay; any other code is treated as a grid card
                // and sent through button_Click.
                if (!string.IsNullOrEmpty(selectPayType))
                {
                    if (selectPayType.ToIntEx() < 800)
                    {
                        // payName carries the code here, which matches the Name that GetGridStyle
                        // gives the fixed buttons.
                        payName = selectPayType;
                        payTypeText = selectPayName;
                        //执行付款
                        PayTypeALLPay(null, null);

                    }
                    else
                    {
                        // With a null sender, button_Click keeps these preset values instead of
                        // reading them from a button.
                        selfPayWay = selectPayType;
                        selfPayWayName = selectPayName;
                        //执行付款
                        button_Click(null, null);
                    }



                }


            }
            catch (Exception ex)
            {
                // Buttons added before the failure stay on the panel, and the panel still shows.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// With a sender, it reads the card's name and code from the clicked button. With a null
        /// sender, it relies on selfPayWay and selfPayWayName having been set earlier, as
        /// FrmPay_Load does.
        /// </summary>
        public void button_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    selfPayWayName = ((Bntex)sender).ButtonText.ToStringEx();
                    selfPayWay = ((Bntex)sender).Tag.ToStringEx();
                }

                // Only the card name compared here, together with the softid value in the
                // condition, is paid on the spot through the scan dialog. Every other card is
                // handed back to the owner to settle.
                if (selfPayWayName == "民生银行" && SysPara.softid == 108203) // 民生银行仅限指定软件商
                {
                    // Same amount check as the fixed methods; it returns before payWay is touched.
                    if (payAmt <= 0.00M)
                    {
                        MessageBoxEx.Show("付款金额必须大于零！");
                        return;
                    }
                    payWay = selfPayWay; // 处理支付逻辑

                    try
                    {
                        object obj = new object();
                        lock (obj)
                        {
                            FrmPayScan payForm = new FrmPayScan("", "");
                            // The card code from the grid becomes the dialog's pay way, and the
                            // card name is passed along with it.
                            payForm.payWay = payWay = selfPayWay;
                            payForm.payWayName = selfPayWayName;
                            payForm.sheetNo = sheetNo;
                            payForm.Payable = payAmt;
                            payForm.payAmt = payAmt;

                            if (payForm.ShowDialog() == DialogResult.OK)
                            {
                                tmpPayable = payForm.payAmt;
                                // The debug entry records the amount and the dialog's transaction
                                // id before they are reported.
                                Log.WriteDebug(this.GetType(), "民生银行支付成功1支付金额:" + tmpPayable.ToString() + "交易单号:" + payForm.payId);
                                payId = payForm.payId;
                                DoResultPay(null, payWay, tmpPayable, payId);
                                Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                            }
                            else
                            {
                                // A cancelled dialog falls back to 100 and the panel stays open.
                                payWay = "100";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                }
                else
                {
                    // Returns the chosen card to the owner and closes with FrmPayTypeClose, a
                    // different window code from the FrmPayClose used after a completed payment.
                    DoResultOtherPay(selfPayWay, selfPayWayName);
                    Button_Click(ShowWindow.FrmPayTypeClose, -1, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; nothing is reported and the panel stays
                // open.
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 动态添加产生付款按钮
        /// <summary>
        /// 得到各个按钮坐标点
        /// </summary>
        private List<PointEx> GetCtrlPoint(int row, int cols)
        {
            // Builds the positions row by row. Column c and row r sit at itemGap +
            // c*(iItemWeight+itemGap) and itemGap + r*(iItemHeight+itemGap), so with width 121,
            // height 91 and gap 5, x runs 5, 131, 257, 383, 509 and y runs 5, 101, 197.
            List<PointEx> lst = new List<PointEx>();
            int X = 0;
            int Y = 0;

            for (int i = 1; i <= row; i++)
            {
                for (int iCol = 1; iCol <= cols; iCol++)
                {
                    PointEx point = new PointEx(itemGap + X, itemGap + Y, false);
                    X = X + iItemWeight + itemGap;

                    lst.Add(point);
                }
                // X restarts at each new row, while Y moves down by one cell height plus the gap.
                X = 0;
                Y = Y + iItemHeight + itemGap;
            }
            // Holds row*cols points; zero rows or zero columns give an empty list.
            return lst;
        }
        /// <summary>
        /// 计算行列数
        /// </summary>
        /// <param name="pnlItemDetail">按钮所在面板</param>
        /// <param name="iRow">行数</param>
        /// <param name="iCols">列数</param>
        private void GetItemAddNum(Panel pnlItemDetail, out int iRow, out int iCols)
        {
            // Sizes the grid cells for the panel. It starts from 110x80 cells, fits a whole number
            // of them in each direction, then stretches the cells so the cells and their gaps fill
            // the space.
            iRow = iCols = 0;
            int mod = 0;
            //处理宽度
            iItemWeight = 110;
            // These bounds overwrite the values the fields were declared with, so after this call
            // the limits are 110 to 150 wide and 80 to 120 high.
            iItemHeight = 80;
            iItemWeightMax = 150;
            iItemHeightMax = 120;
            iItemWeightMin = 110;
            iItemHeightMin = 80;
            // When the width is an exact multiple of 110, the first branch divides the space
            // without checking the bounds: 550 gives 5 columns of (550-25)/5 = 105.
            mod = pnlItemDetail.Width % iItemWeight;
            if (mod == 0)
            {
                iCols = pnlItemDetail.Width / iItemWeight;
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
            }
            else
            {
                // Otherwise the column count is width/110, and each column gets an equal share of
                // the width left after one gap per column. For 632, 5 columns give (632-25)/5 =
                // 121, which is inside 110 to 150, so it stands.
                iCols = pnlItemDetail.Width / iItemWeight;
                iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                //处理列数
                if (iItemWeight < iItemWeightMin)
                {
                    // A width that is too narrow drops one column: 560 first gives 5 columns of
                    // (560-25)/5 = 107, below 110, so 4 columns of (560-20)/4 = 135 are used
                    // instead.
                    iCols = iCols - 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else if (iItemWeight > iItemWeightMax)
                {
                    // A width that is too wide adds one column: 219 gives 1 column of 214, above
                    // 150, so 2 columns of (219-10)/2 = 104 are used. The recomputed width is not
                    // checked against the bounds again.
                    iCols = iCols + 1;
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
                else
                {
                    iItemWeight = (pnlItemDetail.Width - iCols * itemGap) / iCols;
                }
            }


            // Rows follow the same steps with height 80 and bounds 80 to 120. For a 289-high
            // panel, 289 % 80 = 49, so 3 rows of (289-15)/3 = 91 result.
            mod = pnlItemDetail.Height % iItemHeight;
            if (mod == 0)
            {
                iRow = pnlItemDetail.Height / iItemHeight;
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
            }
            else
            {
                iRow = pnlItemDetail.Height / iItemHeight;
                iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;

                //处理行数
                if (iItemHeight < iItemHeightMin)
                {
                    // Example: a 165-high panel gives 2 rows of (165-10)/2 = 77, below 80, so it
                    // becomes 1 row of 160.
                    iRow = iRow - 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else if (iItemHeight > iItemHeightMax)
                {
                    // Example: a 150-high panel gives 1 row of 145, above 120, so it becomes 2
                    // rows of (150-10)/2 = 70, which is not checked again.
                    iRow = iRow + 1;
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
                else
                {
                    iItemHeight = (pnlItemDetail.Height - iRow * itemGap) / iRow;
                }
            }


        }
        #endregion





        /// <summary>
        /// Hands the chosen grid card back the same way button_Click does for ordinary cards, but
        /// only when both a card code and a card name have been chosen.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {

                if (!string.IsNullOrWhiteSpace(selfPayWay) && !string.IsNullOrWhiteSpace(selfPayWayName))
                {
                    DoResultOtherPay(selfPayWay, selfPayWayName);
                    Button_Click(ShowWindow.FrmPayTypeClose, -1, string.Empty);
                }
                else
                {
                    // With nothing chosen, the cashier is asked to pick a method and the panel
                    // stays open.
                    MessageBoxEx.Show("请选择付款方式！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// Closes with FrmPayClose without raising any result event.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
        }
        #region V付支付

        private void btnVPay_Click(object sender, EventArgs e)
        {
            if (payAmt <= 0.00M)
            {
                MessageBoxEx.Show("威支付，付款金额必须大于零！");
                return;
            }

            // When vpaynotyfamt is 0, the cashier confirms or edits the amount in FrmVPayPrice
            // before paying; any other value skips this step.
            string isConfirm = BizSystem.GetValue("vpaynotyfamt", false);
            if (isConfirm == "0")
            {
                // Cleared first so that a flag from an earlier attempt does not carry into this
                // one.
                isCheckPosReceiptTimes = false;
                using (FrmVPayPrice frm = new FrmVPayPrice())
                {
                    frm.Price = payAmt;
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (Utils.DialogResultIsOK(frm.ShowDialog()))
                    {
                        // A changed amount is checked against posReceiptTimes. A value of 0
                        // refuses it outright, 2 asks whether to continue and sets
                        // isCheckPosReceiptTimes, and any other value accepts it without a prompt.
                        // Once accepted, the edited price replaces payAmt for the rest of this
                        // handler and for any later payment from this panel.
                        if (payAmt != frm.Price)
                        {
                            string isCheckTimes = BizSystem.GetValue("posReceiptTimes", false);
                            if (isCheckTimes == "0")
                            {
                                MessageBoxEx.Show("付款金额不能小于应付金额");
                                return;
                            }
                            else if (isCheckTimes == "2")
                            {
                                ////提示
                                if (Utils.DialogResultIsCancel(
                                    MessageBoxEx.ShowQuestion(FindForm(), "多次收款,是否继续？",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                                {
                                    return;
                                }

                                isCheckPosReceiptTimes = true;
                            }
                        }
                        //线下折扣应付金额
                        payAmt = frm.Price;
                    }
                    else
                        return;
                }
            }

            // 502 is set before the branch so that both the scan dialog and Vpay see it; Vpay
            // reads payWay and sends interface type 0 for it.
            payWay = "502"; // V付
            // A vpay_lib value of 1 keeps the scan-dialog flow; any other value builds and sends
            // the request directly through Vpay.
            if (SysPara.vpay_lib == "1") //原：威付
            {
                FrmPayScan payForm = new FrmPayScan("", "");
                payForm.payWay = payWay = "502"; // V付
                payForm.sheetNo = sheetNo;
                payForm.Payable = payAmt;
                payForm.payAmt = payAmt;
                if (payForm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = payForm.payAmt;
                    payId = payForm.payId;
                    DoResultPay(null, payWay, tmpPayable, payId);
                    Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                }
                else
                {
                    isCheckPosReceiptTimes = false;
                    this.payWay = "100";
                }
                // Disposed explicitly, since this path does not wrap the dialog in a using block.
                payForm.Dispose();
            }
            else //新威付
            {
                // The long date string is cut to its first and third space-separated parts when it
                // has exactly three, so "A B C" becomes "A C".
                string datetimestr = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                string[] arrstr = datetimestr.Split(' ');
                if (arrstr.Length == 3)
                {
                    datetimestr = arrstr[0] + " " + arrstr[2];
                }

                try
                {
                    // The parsed value is discarded; the call only tests that the string is a
                    // valid date, and a string that fails the test is sent as null.
                    DateTime newdomainDate = Convert.ToDateTime(datetimestr);

                }
                catch (Exception)
                {

                    datetimestr = null;
                }

                // Vpay fills tmpPayable and payId through ref only on success or a manual
                // confirmation; otherwise both keep their earlier values.
                Result ret = Vpay(datetimestr, payAmt, ref tmpPayable, ref payId);
                if (ret.bResult)
                {
                    DoResultPay(null, payWay, tmpPayable, payId);
                    Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                }
                else
                {
                    isCheckPosReceiptTimes = false;
                    this.payWay = "100";
                }

            }
        }

        #endregion

        #region 三方支付

        /// <summary>
        /// Same flow as the direct 502 path but with code 503, which makes Vpay send intf_type 1
        /// and use the third-party label. Unlike btnVPay_Click, the whole body is guarded, so an
        /// exception shows a message, clears payId and falls back to 100.
        /// </summary>
        private void btnSFPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (payAmt <= 0.00M)
                {
                    MessageBoxEx.Show("三方支付，付款金额必须大于零！");
                    return;
                }

                //威付改三付 编号 502 改503
                string isConfirm = BizSystem.GetValue("vpaynotyfamt", false);
                // Amount confirmation is identical to btnVPay_Click, including the posReceiptTimes
                // handling and the replacement of payAmt.
                if (isConfirm == "0")
                {
                    isCheckPosReceiptTimes = false;
                    using (FrmVPayPrice frm = new FrmVPayPrice())
                    {
                        frm.Price = payAmt;
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        if (Utils.DialogResultIsOK(frm.ShowDialog()))
                        {
                            if (payAmt != frm.Price)
                            {
                                string isCheckTimes = BizSystem.GetValue("posReceiptTimes", false);
                                if (isCheckTimes == "0")
                                {
                                    MessageBoxEx.Show("付款金额不能小于应付金额");
                                    return;
                                }
                                else if (isCheckTimes == "2")
                                {
                                    ////提示
                                    if (Utils.DialogResultIsCancel(
                                        MessageBoxEx.ShowQuestion(FindForm(), "多次收款,是否继续？",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                                    {
                                        return;
                                    }

                                    isCheckPosReceiptTimes = true;
                                }
                            }
                            //线下折扣应付金额
                            payAmt = frm.Price;
                        }
                        else
                            return;
                    }
                }


                // There is no scan-dialog option here; pay way 503 always goes through Vpay.
                payWay = "503"; //威付改三付 编号 502 改503
                string datetimestr = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                string[] arrstr = datetimestr.Split(' ');
                if (arrstr.Length == 3)
                {
                    datetimestr = arrstr[0] + " " + arrstr[2];
                }

                try
                {
                    DateTime newdomainDate = Convert.ToDateTime(datetimestr);

                }
                catch (Exception)
                {

                    datetimestr = null;
                }

                Result ret = Vpay(datetimestr, payAmt, ref tmpPayable, ref payId);
                if (ret.bResult)
                {
                    DoResultPay(null, payWay, tmpPayable, payId);
                    Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                }
                else
                {
                    this.payWay = "100";
                    isCheckPosReceiptTimes = false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("三方支付付款出现异常，转为现金付款！");
                payId = string.Empty;
                this.payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #endregion
        /// <summary>
        /// 选择的付款方式名称
        /// </summary>
        private string payName = string.Empty;
        /// <summary>
        /// 选择的付款方式文本
        /// </summary>
        private string payTypeText = string.Empty;

        /// <summary>
        /// GetGridStyle renamed each fixed button to its CardNo, so Name here is the pay code that
        /// PayTypeALLPay switches on, such as "400". If no configuration was loaded, Name is still
        /// the designer name and the not-supported branch is taken.
        /// </summary>
        private void btnPayType_Click(object sender, EventArgs e)
        {
            payName = ((Bntex)sender).Name;
            payTypeText = ((Bntex)sender).ButtonText;

            PayTypeALLPay(sender, e);

        }
        /// <summary>
        /// 所有付款方式执行付款
        /// </summary>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            // Maps each pay code to its handler. The sender is passed along but none of these
            // handlers read it, so the null sender from FrmPay_Load works; any other code shows
            // the button text with a not-supported message.
            switch (payName)
            {
                case "400":

                    btnZhifb_Click(sender, e);
                    break;
                case "500":
                    btnWeiXin_Click(sender, e);
                    break;

                case "502":
                    btnVPay_Click(sender, e);
                    break;
                case "503":
                    btnSFPay_Click(sender, e);
                    break;
                case "200":
                    bntVipPay_Click(sender, e);
                    break;
                case "300":
                    btnBank_Click(sender, e);
                    break;
                case "101":
                    btnToken_Click(sender, e);
                    break;
                case "102":
                    btnvipDebt_Click(sender, e);
                    break;
                case "103":
                    btnNoNumToken_Click(sender, e);
                    break;

                default:
                    MessageBoxEx.Show(payTypeText + "方式暂不支持", "", false);
                    break;
            }
        }

        /// <summary>
        /// 威支付/第三方支付付款
        /// </summary>
        /// <param name="operDate">交易时间</param>
        /// <param name="vpayAmt">金额</param>
        /// <param name="tmpPayable">实付金额</param>
        /// <param name="payId">交易单号</param>
        /// <returns></returns>
        private Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // Starts as a failure with a default message, so a null reply or an exception thrown
            // before a success branch both return bResult false.
            Result rsult = new Result();
            rsult.bResult = false;
            rsult.errMsg = "第三方支付支付失败";
            try
            {
                // The merchant id, password and per-item switch come from the configured pay info.
                // VpayBLL supplies only the platform id, and VPayController sends the request.
                SetupPayInfo payInfo = MILELOR.Cloud.POS.BLL.BizPay.GetPayInfo();
                MILELOR.Cloud.POS.Pay.WPay.VpayBLL mark = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();
                MILELOR.Cloud.POS.Pay.WPayNew.VPayController payObj = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                Random r = new Random();
                MILELOR.Cloud.POS.Pay.WPay.VPayParam param = new MILELOR.Cloud.POS.Pay.WPay.VPayParam();

                #region 2017-12-29 更新新增威支付参数
                param.aSoftId = SysPara.softid.ToStringEx();// 软件商ID 要增加的
                param.aVPayId = payInfo.bwPayNo;

                MILELOR.Utility.Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);

                // The configured password is placed between fixed text and MD5-hashed to give the
                // request key.
                string AppKey = string.Format("{0}{1}{2}", "<KEY_PREFIX>", payInfo.bwPayPwd, "<KEY_SUFFIX>");


                param.aVPayKey = DEncrypt.GetMD5(AppKey); // 威付钥匙  要增加的
                param.branchNo = SysPara.BranchNo;
                param.branchName = MILELOR.Cloud.POS.BLL.BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                param.posNo = SysPara.Jh;
                param.aUISkinName = "";
                param.aUILayoutStyle = "";
                #endregion

                int ver = mark.VpayGetPlatID(); // 平台标识

                // The order number joins the platform id, the trade prefix from GetVer, the
                // merchant id, the branch, a yyMMddHHmmss timestamp and a random number from 10000
                // to 99998, since Next excludes its upper bound.
                param.orderNo = ver.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + r.Next(10000, 99999).ToString();// 订单编号 (商家编码+门店编码+日期+随机数)
                // The amount is sent in cents, so 12.34 becomes 1234.
                param.amount = Utils.ToIntEx(vpayAmt * 100);
                param.qRCode = ScanBarcode;
                param.operId = SysPara.operId;
                param.operName = SysPara.operName;// 操作员编码
                param.item_id = GetVer();// 权限编号
                param.Type = 0;
                // One specific SellWay value sets Type to 1; every other sale mode sends 0.
                if (sellWay == SellWay.Lakala) param.Type = 1;// 拉卡拉为1
                // The interface type follows payWay: 503 sends 1 and anything else sends 0, so
                // callers must set payWay before calling.
                param.intf_type = payWay == "503" ? 1 : 0; ;//接口类型:威付宝为0、第三方支付为1
                param.operDate = operDate;// 交易时间(营业日期+当前时间)
                decimal total_amt = 0.00M;
                decimal orgnl_amt = 0.00M;
                decimal disct_amt = 0.00M;
                List<goods_detail> gdls = new List<goods_detail>();
                {
                    // Totals are summed over SaleDetail, and disct_amt is recomputed on every line
                    // as the running difference. After lines (org 10, real 8) and (org 5, real 5)
                    // it is 15 - 13 = 2. A null SaleDetail throws here, which ends in the catch
                    // with a failed result.
                    foreach (pos_detail t in SaleDetail)
                    {
                        total_amt += t.real_amt.Value;
                        orgnl_amt += t.org_amt.Value;
                        disct_amt = orgnl_amt - total_amt;
                        if (payInfo.isItemSaleFunc == "1")
                        {
                            goods_detail gd = new goods_detail();
                            // The goods id falls back from input_bar to item_subno to item_id when
                            // the earlier values are empty or blank.
                            string barcode = string.IsNullOrEmpty(t.input_bar) ? "" : t.input_bar;
                            if (barcode.Trim() == "")
                            {
                                barcode = string.IsNullOrEmpty(t.item_subno) ? "" : t.item_subno;
                            }
                            if (barcode.Trim() == "")
                            {
                                barcode = string.IsNullOrEmpty(t.item_id.Value.ToString()) ? "" : t.item_id.Value.ToString();
                            }

                            gd.goods_id = barcode;
                            gd.goods_name = t.item_name;
                            // The price is sent in cents, and the quantity is rounded to two
                            // decimals by going through an F2 string.
                            gd.price = Utils.ToIntEx(Utils.ToDecimal(t.real_prc) * 100);//商品价格，单位：分
                            gd.quantity = Utils.ToDecimal(Utils.ToDecimal(t.sub_qty).ToString("F2"));
                            gdls.Add(gd);
                        }
                    }
                    if (payInfo.isItemSaleFunc == "1")
                    {
                        // Goods detail is sent only when isItemSaleFunc is 1, wrapped in an object
                        // under a goods_detail key.
                        param.goods_detail = "{\"goods_detail\":" + JsonHelp.ToString(gdls) + "}";//商品详细
                    }
                }
                param.business_no = sheetNo;// 商家门店的订单编码    威斯业务关联销售单号 已传
                param.total_amt = total_amt;// 订单总实收金额
                param.orgnl_amt = orgnl_amt;// 订单总原价
                param.disct_amt = disct_amt;// 订单总优惠金额
                param.payinfo = (payWay == "502" ? "威支付" : "第三方支付") + "收款:" + vpayAmt.ToString() + "元"; // 付款信息
                param.disct_memo = "";// 优惠信息
                param.vip_no = vipNo;// 会员编码
                // The member text uses the loaded member's name and number when a member is
                // loaded, falls back to the card number alone, and is empty when neither is
                // available.
                param.vip_info = this.vipinfo == null ? (string.IsNullOrEmpty(vipNo) ? "" : "会员卡号:" + vipNo) : "会员姓名:" + this.vipinfo.vip_name + "  会员卡号:" + this.vipinfo.vip_no; ;// 会员信息
                param.bus_type = "1";// 业务类型：1. 收银

                // The key is blanked for the debug dump of the parameters and restored before
                // sending, so the logged JSON leaves it out.
                string vpayKey = param.aVPayKey;
                param.aVPayKey = string.Empty;
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "付款参数：" + JsonHelp.ToString(param));
                param.aVPayKey = vpayKey;
                // A null reply leaves the default failure result unchanged.
                MILELOR.Pay.Model.PayResultNew retbean = payObj.VPayFormRefund(param);
                if (retbean != null)
                {

                    string paytypename = retbean.pay_type_name;
                    // The label used in the logs and in payId is one of two fixed texts chosen by
                    // intf_type, followed by the reply's pay type name in parentheses.
                    string payway = param.intf_type == 1 ? "第三方支付" + "(" + paytypename + ")" : "威支付" + "(" + paytypename + ")";
                    // ret_code 1 with pay_status 11 is the only automatic success; ret_code 1 with
                    // any other status fails with the reply's message.
                    if (retbean.ret_code == "1")
                    {
                        if (retbean.pay_status == 11)/// 等于11为成功
                        {
                            #region 2017-12-20 增加支付状态判断
                            // On success the transaction is stored with the sheet number, the
                            // platform order numbers, the status and the amount, before the log
                            // entry is written.
                            pos_t_vpay_sheet vpaysheet = new pos_t_vpay_sheet();
                            vpaysheet.softid = SysPara.softid;
                            vpaysheet.flow_no = sheetNo;
                            vpaysheet.order_no = retbean.order_no;
                            vpaysheet.platorderno = retbean.pay_no;
                            vpaysheet.status_flag = retbean.pay_status.ToStringEx();
                            vpaysheet.pay_amt = vpayAmt;
                            vpaysheet.oper_date = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                            vpaysheet.pay_way = retbean.pay_type.ToStringEx();
                            vpaysheet.tpc_no = retbean.tpc_no;
                            BizSale biz = new BizSale();
                            biz.AddVPayInfo(vpaysheet);
                            #endregion 2017-12-20 增加支付状态判断
                            // Callers get back the requested amount as the amount paid, not a
                            // field from the reply.
                            tmpPayable = vpayAmt;// 设置金额
                            rsult.bResult = true;
                            //这里要记LOG日志
                            pos_log log = new pos_log();
                            log.oper_type = ((int)OperType.oper_vpay).ToStringEx();
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payway + " 付款码:" + retbean.pay_code + "交易单号" + retbean.order_no + ",支付金额：" + vpayAmt.ToString();
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);

                            // payId joins the label and the platform order number.
                            payId = payway + "交易单号" + retbean.order_no;//交易单号
                        }
                        else
                        {
                            rsult.bResult = false;
                            rsult.errMsg = retbean.ret_info;
                            //这里要记LOG日志
                            pos_log log = new pos_log();
                            log.oper_type = ((int)OperType.oper_vpay).ToStringEx();
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payway + "付款失败:" + retbean.ret_info + " 付款码:" + retbean.pay_code + "交易单号" + retbean.order_no + ",支付金额：" + vpayAmt.ToString();
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);

                        }

                    }
                    else if (retbean.ret_code == "2")
                    {

                        // Code 2 counts as a success confirmed by the cashier by hand. It returns
                        // the same amount and payId as an automatic success, but no transaction
                        // record is stored.
                        tmpPayable = vpayAmt;// 设置金额
                        payId = payway + "交易单号" + retbean.order_no;//交易单号
                        rsult.bResult = true;
                        rsult.errMsg = "收银员人工确认成功";
                        //这里要记LOG日志
                        pos_log log = new pos_log();
                        log.oper_type = ((int)OperType.oper_vpay).ToStringEx();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + retbean.order_no + ",付款码：" + retbean.pay_code + ",支付金额：" + vpayAmt.ToString();
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);

                    }
                    else if (retbean.ret_code == "3")
                    {
                        // Code 3 is a rejection made by hand, and nothing is returned through the
                        // ref parameters.
                        rsult.bResult = false;
                        rsult.errMsg = "收银员人工确认失败";
                        //这里要记LOG日志
                        pos_log log = new pos_log();
                        log.oper_type = ((int)OperType.oper_vpay).ToStringEx();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + retbean.order_no + ",付款码：" + retbean.pay_code + ",支付金额：" + vpayAmt.ToString();
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);

                    }

                    else
                    {
                        // Any other code fails with the reply's message and is logged the same way
                        // as a failed automatic payment.
                        rsult.bResult = false;
                        rsult.errMsg = retbean.ret_info;
                        //这里要记LOG日志
                        pos_log log = new pos_log();
                        log.oper_type = ((int)OperType.oper_vpay).ToStringEx();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = payway + "付款失败:" + retbean.ret_info + " 付款码:" + retbean.pay_code + "交易单号" + retbean.order_no + ",支付金额：" + vpayAmt.ToString();
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);

                    }

                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the result keeps whatever was set before the
                // exception.
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
            }

            return rsult;
        }

        /// <summary>
        /// Returns 34 for PosTrade.HaoKu and an empty string for every other trade. Vpay uses it
        /// both inside the order number and as item_id.
        /// </summary>
        private static string GetVer()
        {
            string ver = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.HaoKu:
                    ver = "34";
                    break;
                default:
                    break;
            }

            return ver;
        }

        #region 礼品券
        /// <summary>
        /// 礼券支付
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            try
            {
                if (payAmt <= 0.00M)
                {
                    MessageBoxEx.Show("礼券支付，付款金额必须大于零！");
                    return;
                }

                // Refreshes retlist with the coupons the server still offers. On a failed lookup,
                // GetVipTokenList has already shown its own message, so this handler simply stops.
                bool flag = GetVipTokenList(ref retlist);
                if (!flag)
                {
                    return;
                }

                // Drops coupons already used on this order, matched by card id or by barcode. The
                // lookup has already removed card-id matches, so this pass also catches the
                // barcode matches.
                if (tokenList.Count > 0 && retlist != null && retlist.Count > 0)
                {
                    foreach (string cardid in tokenList)
                    {
                        vip_tokenResult var = retlist.Where(t => t.card_id == cardid || t.cp_barcode == cardid).FirstOrDefault();
                        if (var != null)
                        {
                            retlist.Remove(var);
                        }
                    }

                }

                payWay = "101";
                // The dialog receives the remaining coupons and the list of coupons already used,
                // with orderAmt set to the balance due.
                FrmShoppingToken payForm = new FrmShoppingToken(vipinfo, retlist, tokenList, null);
                payForm.orderAmt = payAmt;
                if (payForm.ShowDialog() == DialogResult.OK)
                {
                    // The chosen token number becomes the transaction id, and chgAmt becomes the
                    // amount reported.
                    payId = payForm.tokenNo;
                    tmpPayable = payForm.chgAmt;
                    DoResultPay(vipinfo, payWay, tmpPayable, payId);// 记录付款信息

                    Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                    // These copies are stored after the result has been raised and the close
                    // requested, so they do not change what was reported.
                    tokenNo = payForm.tokenNo;
                    tmpPayable = payForm.chgAmt;
                }
                else
                {
                    // On cancel, payWay falls back to 100 and the stored card and token numbers
                    // are cleared.
                    payWay = "100";
                    cardNo = string.Empty;
                    tokenNo = string.Empty;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！");
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获取可用礼券
        /// </summary>
        /// <param name="tList">可用礼券</param>
        /// <returns></returns>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            bool flag = false;
            try
            {
                // tList is replaced at once, so after any failure the caller's list is a new empty
                // list rather than its old contents.
                tList = new List<vip_tokenResult>();
                BizGiftToken vipToken = new BizGiftToken();
                vip_tokenParam param_token = new vip_tokenParam();
                param_token.softid = SysPara.softid;
                // The status filter is passed as a quoted list. A member number is added only when
                // a loaded member has one; otherwise the query filters by branch alone.
                param_token.card_status = "'4','5','6'";
                param_token.branch_jg = SysPara.BranchNo.ToStringEx();
                if (vipinfo != null && !string.IsNullOrEmpty(vipinfo.vip_no))
                    param_token.vip_no = vipinfo.vip_no;
                Result ret = vipToken.GetGiftTokenList(param_token);
                if (ret.bResult)
                {
                    ////礼券
                    tList = JsonHelp.ToObject<List<vip_tokenResult>>(ret.oResult.ToStringEx());
                    //已选择的礼券去处
                    if (tokenList.Count > 0 && tList != null && tList.Count > 0)
                    {
                        foreach (string cardid in tokenList)
                        {
                            // Only card_id is compared in this pass.
                            vip_tokenResult var = tList.Where(t => t.card_id == cardid).FirstOrDefault();
                            if (var != null)
                            {
                                tList.Remove(var);
                            }
                        }
                    }

                    return flag = true;
                }
                else
                {
                    //查询有误
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + ret.errMsg);
                    // Shows the service's error text and returns false, which makes btnToken_Click
                    // stop.
                    return flag = false;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex.Message);
                return flag = false;
            }
        }

        #endregion


        #region 会员欠款
        /// <summary>
        /// Checks in order that a member is loaded, that credit is allowed, that credit_amt is
        /// above zero and that no debt has yet been taken on this order. The first failing check
        /// shows its message and returns false with alDebt at 0.
        /// </summary>
        private bool VipDebtCertain(out decimal alDebt)
        {
            bool flag = false;
            alDebt = 0.0M;
            if (vipinfo == null)
            {
                MessageBoxEx.Show("会员信息为空,不允许会员欠款支付!");
                return flag;
            }
            else if (vipinfo.can_credit == "0")//"1":允许信用额度, "0":不允许
            {
                MessageBoxEx.Show("当前会员不允许欠款支付!");
                return flag;
            }

            else if (vipinfo.credit_amt <= 0)
            {
                MessageBoxEx.Show("当前会员信誉额度不足，不允许会员欠款支付!");
                return flag;
            }
            //欠款
            else if (DebtCount > 0)
            {
                MessageBoxEx.Show("一个订单不允许多次会员欠款");
                return flag;
            }

            BizVipInfo biz = new BizVipInfo();
            rp_vipdebtParam var = new rp_vipdebtParam();
            var.softid = SysPara.softid.ToIntEx();
            var.vip_no = vipinfo.vip_no;
            // On success, alDebt holds the member's existing debt from the service, which is then
            // passed on to FrmVipDebt.
            Result ret = biz.SelectVipDebt(var);
            if (ret.bResult)
            {
                //原来应结 = 原来欠款金额 + 用户输入 - 赊账应冲账款
                //可能有大于0的欠款
                alDebt = Utils.ToDecimal(ret.oResult);
                return flag = true;
            }
            else
            {
                //查询有误
                MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + ret.errMsg);
                return flag;
            }

        }


        /// <summary>
        /// Runs only after VipDebtCertain passes. payAmt goes in as the order amount, and the
        /// dialog's chgAmt comes back as the amount paid.
        /// </summary>
        private void btnvipDebt_Click(object sender, EventArgs e)
        {
            try
            {
                if (payAmt <= 0.00M)
                {
                    MessageBoxEx.Show("会员欠款，金额必须大于零！");
                    return;
                }

                decimal alDebt = 0.0M;
                bool flag = VipDebtCertain(out alDebt);
                if (!flag)
                    return;

                payWay = "102";
                FrmVipDebt payForm = new FrmVipDebt(vipinfo);
                payForm.orderAmt = payAmt;//会员欠款是 应付金额(减去赊账金额后的)
                payForm.alDebt = alDebt;
                if (payForm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = payForm.chgAmt;
                    payId = vipNo; // 交易流水号暂时为会员卡号
                    DoResultPay(vipinfo, payWay, tmpPayable, payId);
                    Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                }
                else
                {
                    payWay = "100";
                }
            }
            catch (Exception ex)
            {
                // An exception shows a message and falls back to 100; DebtCount is not changed in
                // this handler.
                MessageBoxEx.Show("会员欠款支付出现异常，转为现金付款！");
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }

        }

        #endregion

        #endregion 方法

        #region 民生支付
        private void btnMSPay(object sender, EventArgs e)
        {
            if (payAmt <= 0.00M)
            {
                MessageBoxEx.Show("付款金额必须大于零！");
                return;
            }

            payWay = selfPayWay; // 处理支付逻辑
            try
            {
                object obj = new object();
                lock (obj)
                {
                    FrmPayScan payForm = new FrmPayScan("", "");
                    payForm.payWay = payWay = selfPayWay;
                    payForm.payWayName = selfPayWayName;
                    payForm.sheetNo = sheetNo;
                    payForm.Payable = payAmt;
                    payForm.payAmt = payAmt;

                    if (payForm.ShowDialog() == DialogResult.OK)
                    {
                        Log.WriteDebug(this.GetType(), "民生银行支付成功1");
                        tmpPayable = payForm.payAmt;
                        payId = payForm.payId;
                        DoResultPay(null, payWay, tmpPayable, payId);
                        Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                    }
                    else
                    {
                        payWay = "100";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #endregion 民生支付

        #region 无券啊金额礼券支付
        /// <summary>
        /// 无金额礼券支付
        /// </summary>
        private void btnNoNumToken_Click(object sender, EventArgs e)
        {
            try
            {
                if (payAmt <= 0.00M)
                {
                    MessageBoxEx.Show("无礼券支付，付款金额必须大于零！");
                    return;
                }

                // Pay way 103 uses FrmNoNumToken, which reports the amount covered, the face value
                // and the coupon type.
                payWay = "103";
                FrmNoNumToken payForm = new FrmNoNumToken();
                payForm.orderAmt = payAmt;
                if (payForm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = payForm.chgAmt;
                    // payId here is descriptive text built from the face value and the type code,
                    // not a transaction number.
                    payId = "礼券面值:" + payForm.tokenValue.ToStringEx() + " 礼券类型编号:" + payForm.cpType;
                    DoResultPay(vipinfo, payWay, tmpPayable, payId);// 记录付款信息

                    Button_Click(ShowWindow.FrmPayClose, -1, string.Empty);
                    // Unlike the other handlers, payWay and payId are reset right after reporting,
                    // so this panel does not keep them.
                    payWay = "100";
                    payId = string.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = string.Empty;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("无礼券支付出现异常，转为现金付款！");
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
        private void GetGridStyle()
        {
            // Fetches the configured fixed pay types; when none are returned, every designer
            // button keeps its designer state.
            List<PayTypeSetUpEx> szlist = BizPay.GetPayCardFood(false);
            if (szlist != null && szlist.Count > 0)
            {
                // The seven method buttons are hidden first, so only the configured types appear
                // again.
                HidenOldPayType();
                foreach (Control item in panel1.Controls)
                {
                    if (item is Bntex)
                    {
                        // Each button's Tag, 1 to 7 from the designer, is matched against a
                        // configured Sort. The first match in Sort order shows the button and
                        // gives it that type's name, its code as Name, the pay flag, the width and
                        // the hot key; buttons with no match stay hidden.
                        var szlist2 = szlist.OrderBy(k => k.Sort);
                        foreach (PayTypeSetUpEx item2 in szlist2)
                        {
                            if (((Bntex)item).Tag.ToIntEx() == item2.Sort)
                            {
                                ((Bntex)item).Visible = true;
                                ((Bntex)item).ButtonText = item2.CardName;
                                ((Bntex)item).Name = item2.CardNo;
                                ((Bntex)item).IsPay = item2.IsPay;
                                ((Bntex)item).Width = item2.Weight;
                                ((Bntex)item).HotKey = item2.HotKey;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// btnCancel is not in this list, so its visibility stays as the designer set it.
        /// </summary>
        private void HidenOldPayType()
        {
            btnZhifb.Visible = false;
            btnWeiXin.Visible = false;
            bntVipPay.Visible = false;
            btnBank.Visible = false;
            btnVPay.Visible = false;
            btnvipDebt.Visible = false;
            btnToken.Visible = false;
        }

    }
}
