/*
 * Runs a checkout dialog for one sheet: the constructor takes the sale, deposit, rounding,
 * package, free-dish and gift-voucher amounts, and Load reads the payments already stored for the
 * sheet into the grid and shows the totals. btnVPay_Click adds a scanned payment to the grid once
 * the FrmPayScan dialog returns OK. GetPos_Pay then turns the grid rows plus the rounding,
 * package, free-dish and voucher amounts into pos_pay records for the caller. The payment-way list
 * on the left is paged three at a time and answers both clicks and the digit keys read by
 * SetPayKey, with the chosen way kept in payWay. GetFlowId hands out rising sequence numbers
 * through the shared count field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// State is split between the amounts set once by the constructor, ysAmt (the running paid
    /// total), and the grid, which is the only place the individual payment lines live until
    /// GetPos_Pay reads them back.
    /// </summary>
    public class FrmSnackPayNew : FormBase
    {
        /// <summary>
        /// 获取付款信息列表
        /// </summary>
        public List<pos_pay> posList = new List<pos_pay>();

        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal accountAmt { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal saleAmt { get; set; }

        /// <summary>
        /// 押金
        /// </summary>
        public decimal depositAmt { get; set; }

        /// <summary>
        /// 预收
        /// </summary>
        public decimal ysAmt { get; set; }

        /// <summary>
        /// 抹零
        /// </summary>
        public decimal mlAmt { get; set; }

        /// <summary>
        /// 套餐金额
        /// </summary>
        public decimal freeAmt { get; set; }

        /// <summary>
        /// 赠送菜品金额
        /// </summary>
        public decimal spec_amtfree { get; set; }

        /// <summary>
        /// 礼品券使用金额
        /// </summary>
        public decimal GiftPay { get; set; }

        /// <summary>
        /// Voucher number to face value; each entry becomes one voucher record in GetPos_Pay, with
        /// the key stored as its card number.
        /// </summary>
        public Dictionary<string, decimal> dicGiftVoucherPay { get; set; } = new Dictionary<string, decimal>();
        /// <summary>
        /// Face values of vouchers without a stored number; the keys only tell entries apart and
        /// are not written into the records.
        /// </summary>
        public Dictionary<string, decimal> dicGiftVoucherPayNoNum { get; set; } = new Dictionary<string, decimal>();

        /// <summary>
        /// Reads the payments already saved for the sheet when the form loads.
        /// </summary>
        BizPosPay posPay = new BizPosPay();

        /// <summary>
        /// Supplies the four quick-key amounts shown on the keypad.
        /// </summary>
        BizSale bizSale = new BizSale();

        /// <summary>
        /// 单据
        /// </summary>
        public string sheetNo { get; set; } = string.Empty;

        /// <summary>
        /// The bill amount is the sale plus the deposit, e.g. a sale of 80 and a deposit of 20 give
        /// accountAmt 100; GiftPay and spec_amtfree are kept apart and only added back for display
        /// and for the voucher cap.
        /// </summary>
        public FrmSnackPayNew(decimal saleamt, decimal depositamt, string sheet_no, decimal ml_amt, decimal freeamt, decimal spec_amtfree, decimal GiftPay, Dictionary<string, decimal> dicGiftVoucherPay, Dictionary<string, decimal> dicGiftNoNum)
        {
            InitializeComponent();
            this.saleAmt = saleamt;
            this.depositAmt = depositamt;
            this.accountAmt = saleamt + depositamt;
            this.mlAmt = ml_amt;
            this.freeAmt = freeamt;
            this.spec_amtfree = spec_amtfree;
            this.GiftPay = GiftPay;
            this.sheetNo = sheet_no;
            this.dicGiftVoucherPay = dicGiftVoucherPay;
            this.dicGiftVoucherPayNoNum = dicGiftNoNum;
        }

        /// <summary>
        /// Rebuilds the grid from the stored payments, so reopening the form never shows a line
        /// twice, then derives the paid total and the outstanding amount from them.
        /// </summary>
        private void FrmSnackPayNew_Load(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvPayInfos.Rows != null)
                    this.dgvPayInfos.Rows.Clear();

                List<pos_pay> addList = posPay.GetPosPayTemp(sheetNo);

                // Each stored line needs a pay_amt value, because a null Nullable throws on Value
                // and the whole load falls into the catch below. An empty list gives ysAmt 0.
                this.ysAmt = addList.Sum(p => p.pay_amt.Value);

                AddGridView(addList);

                this.lblSaleAmt.Text = Utils.TryMath(saleAmt);//消费金额
                this.lblBuffetAmt.Text = Utils.TryMath(depositAmt);//押金
                // Worked example: sale 80, deposit 20, GiftPay 10, spec_amtfree 5 and 30 already
                // paid show a bill of 115 and an outstanding amount of 70; the outstanding amount
                // leaves the voucher and free-dish parts out.
                this.lblAccountAmt.Text = Utils.TryMath(accountAmt + GiftPay + this.spec_amtfree);//账单金额
                this.lblWaitPayAmt.Text = this.txtPay.Text = Utils.TryMath(accountAmt - ysAmt);//待收金额
                this.lblMLAmt.Text = Utils.TryMath(mlAmt);//抹零金额
                this.lblPaidAmt.Text = Utils.TryMath(ysAmt);//已收金额

                //读取其它设置：消费界面打开时收款金额处理
                string receiptMoenySet = BizSystem.GetValue("receiptMoenySet", false);
                // The setting decides whether the entry box starts empty, with the cursor in it,
                // or starts prefilled with the outstanding amount.
                if (receiptMoenySet == "0")//为0时收款金额重置为0.   0  为数据库中默认值
                {
                    this.txtPay.Text = "";
                    this.txtPay.Select();
                    this.lblAccountAmt.Text = Utils.TryMath(accountAmt + GiftPay + this.spec_amtfree);//账单金额
                }
                else
                {
                    this.txtPay.Text = Utils.TryMath(accountAmt - ysAmt);//待收金额
                }
                // Done before the payment list and quick keys are built, so both start from a
                // known state.
                isOk = false;
                LoadBankCard();
                // The quick keys are worked out from the bill amount, not from what is still owed.
                SetQuickKey(accountAmt);
                this.txtPay.Focus();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds one grid row per stored payment, in list order.
        /// </summary>
        private void AddGridView(List<pos_pay> payInfos)
        {
            foreach (pos_pay pay in payInfos)
            {
                AddGridView(pay);
            }
        }

        private void AddGridView(pos_pay pay)
        {
            // The row is added before GetFlowId runs, so the new row, which has no sequence value
            // yet, already counts toward the grid's row total.
            int columnIndex = this.dgvPayInfos.Rows.Add();

            this.dgvPayInfos.Rows[columnIndex].Cells["colFlow"].Value = GetFlowId();
            this.dgvPayInfos.Rows[columnIndex].Cells["colPayWay"].Value = pay.pay_way;
            this.dgvPayInfos.Rows[columnIndex].Cells["colPayWayName"].Value = BizCommon.GetPos_PayWayName(pay.pay_way);
            // Stored as text with two decimals; GetPos_Pay parses it back into a decimal.
            this.dgvPayInfos.Rows[columnIndex].Cells["colPayAmt"].Value = pay.pay_amt.Value.ToString("0.00");
            this.dgvPayInfos.Rows[columnIndex].Cells["colCardNo"].Value = pay.card_no;
            this.dgvPayInfos.Rows[columnIndex].Cells["colTransNo"].Value = pay.trade_no;
            this.dgvPayInfos.Rows[columnIndex].Cells["colPayType"].Value = pay.pay_type;
            // Lines added through this method are all marked "1", which GetPos_Pay reads back as
            // isNew = true.
            this.dgvPayInfos.Rows[columnIndex].Cells["colIsNew"].Value = "1";
            this.dgvPayInfos.Rows[columnIndex].Cells["pay_memo"].Value = pay.pay_memo;

            // Moves the current cell to the new line so the newest payment is the one selected.
            this.dgvPayInfos.CurrentCell = this.dgvPayInfos.Rows[columnIndex].Cells["colPayAmt"];
        }

        /// <summary>
        /// 字典金额格式
        /// </summary>
        /// <param name="payAmt"></param>
        private void SetQuickKey(decimal payAmt)
        {
            try
            {
                // The list must hold at least four amounts. With fewer, the index that is out of
                // range throws, the catch only logs, and the buttons not reached yet keep their
                // design-time values.
                List<decimal> lstKeyAmt = bizSale.GetQuickKeyLst(payAmt);

                // The shared Tag marks these four buttons as quick keys, unlike the plain digit
                // buttons whose Tag is their digit.
                btn100.Tag = btn50.Tag = btn20.Tag = btn10.Tag = "quickkey";
                btn100.buttonValue = lstKeyAmt[0].ToString();
                btn100.ButtonText = lstKeyAmt[0].ToString();
                btn50.buttonValue = lstKeyAmt[1].ToString();
                btn50.ButtonText = lstKeyAmt[1].ToString();
                btn20.buttonValue = lstKeyAmt[2].ToString();
                btn20.ButtonText = lstKeyAmt[2].ToString();
                btn10.buttonValue = lstKeyAmt[3].ToString();
                btn10.ButtonText = lstKeyAmt[3].ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSnackPayNew), ex);
            }
        }

        /// <summary>
        /// Builds the records to save: one per grid row in row order, then up to three extra lines
        /// for rounding, package and free-dish amounts, then one line per gift voucher. The grid is
        /// only read, never changed.
        /// </summary>
        public List<pos_pay> GetPos_Pay()
        {
            List<pos_pay> posPays = new List<pos_pay>();
            pos_pay pay = new pos_pay();
            foreach (DataGridViewRow row in this.dgvPayInfos.Rows)
            {
                pay = new pos_pay();
                pay.sheet_no = this.sheetNo;
                pay.sheet_sort = Utils.ToIntEx(row.Cells["colFlow"].Value);//流水号
                pay.card_no = Utils.ToStringEx(row.Cells["colCardNo"].Value);//卡号
                // Any value other than "1", including an empty cell, counts as not new.
                pay.isNew = Utils.ToStringEx(row.Cells["colIsNew"].Value) == "1" ? true : false;//是否新增
                pay.oper_date = DateTime.Now;//操作时间
                pay.pay_amt = Utils.ToDecimal(row.Cells["colPayAmt"].Value);//支付金额
                pay.pay_type = Utils.ToStringEx(row.Cells["colPayType"].Value); //支付类型
                pay.pay_way = Utils.ToStringEx(row.Cells["colPayWay"].Value); //支付方式
                pay.softid = SysParam.softId;
                pay.trade_no = Utils.ToStringEx(row.Cells["colTransNo"].Value); //交易号
                posPays.Add(pay);
            }

            // Math.Abs lets a negative rounding amount through as well; only an amount of exactly
            // zero adds no line.
            if (Math.Abs(this.mlAmt) > 0)
            {
                pay = new pos_pay();
                pay.sheet_no = this.sheetNo;
                pay.sheet_sort = GetFlowId();//流水号
                pay.card_no = string.Empty;//卡号
                pay.isNew = true;//是否新增
                pay.oper_date = DateTime.Now;//操作时间
                pay.pay_amt = this.mlAmt;//支付金额
                pay.pay_type = "04"; //支付类型
                pay.pay_way = "100"; //支付方式
                pay.softid = SysParam.softId;
                pay.trade_no = string.Empty; //交易号
                posPays.Add(pay);
            }

            // Unlike the rounding line, the package line and the free-dish line below are only
            // added for amounts above zero.
            if (this.freeAmt > 0)
            {
                pay = new pos_pay();
                pay.sheet_no = this.sheetNo;
                pay.sheet_sort = GetFlowId();//流水号
                pay.card_no = string.Empty;//卡号
                pay.isNew = true;//是否新增
                pay.oper_date = DateTime.Now;//操作时间
                pay.pay_amt = this.freeAmt;//支付金额
                pay.pay_type = "02"; //支付类型
                pay.pay_way = "100"; //支付方式
                pay.softid = SysParam.softId;
                pay.trade_no = string.Empty; //交易号
                posPays.Add(pay);
            }
            if (this.spec_amtfree > 0)
            {
                pay = new pos_pay();
                pay.sheet_no = this.sheetNo;
                pay.sheet_sort = GetFlowId();//流水号
                pay.card_no = string.Empty;//卡号
                pay.isNew = true;//是否新增
                pay.oper_date = DateTime.Now;//操作时间
                pay.pay_amt = this.spec_amtfree;//支付金额
                pay.pay_type = "05"; //支付类型
                pay.pay_way = "100"; //支付方式
                pay.softid = SysParam.softId;
                pay.trade_no = string.Empty; //交易号
                posPays.Add(pay);
            }
            // Vouchers are only split out when a voucher amount was passed in; otherwise both
            // dictionaries are ignored.
            if (this.GiftPay > 0)
            {
                // The cap for all vouchers together is the bill plus the voucher amount, and both
                // dictionaries draw on the same remainder, numbered vouchers first. Example:
                // accountAmt 100 and GiftPay 50 give a cap of 150; face values 100 and 80 deduct
                // 100 and then only 50, and any later voucher deducts 0.
                decimal Amt = this.accountAmt + this.GiftPay;
                foreach (KeyValuePair<string, decimal> kv in this.dicGiftVoucherPay)
                {
                    decimal paysubAmt = Utils.ToDecimal(kv.Value);
                    // Covers an exact match too: a voucher equal to the remainder deducts all of
                    // it and leaves 0.
                    if (Amt - paysubAmt <= 0)
                    {
                        paysubAmt = Amt;
                        Amt = 0;
                    }
                    else
                    {
                        Amt = Amt - paysubAmt;

                    }
                    pay = new pos_pay();
                    pay.sheet_no = this.sheetNo;
                    pay.sheet_sort = GetFlowId();//流水号
                    pay.card_no = kv.Key;//卡号
                    pay.isNew = true;//是否新增
                    pay.oper_date = DateTime.Now;//操作时间
                    pay.pay_amt = paysubAmt;//支付金额
                    pay.pay_type = "06"; //支付类型
                    pay.pay_way = "100"; //支付方式
                    pay.softid = SysParam.softId;
                    pay.trade_no = string.Empty; //交易号
                    // The memo keeps both the face value and the amount actually deducted, so a
                    // capped voucher shows the difference.
                    pay.pay_memo = "礼券面值" + Utils.ToStringEx(kv.Value) + "元，实际抵扣" + Utils.ToStringEx(paysubAmt) + "元";
                    posPays.Add(pay);
                }
                // Same capping as the loop above, continuing from whatever remainder it left.
                foreach (KeyValuePair<string, decimal> kv in this.dicGiftVoucherPayNoNum)
                {
                    decimal paysubAmt = Utils.ToDecimal(kv.Value);
                    if (Amt - paysubAmt <= 0)
                    {
                        paysubAmt = Amt;
                        Amt = 0;
                    }
                    else
                    {
                        Amt = Amt - paysubAmt;
                    }
                    pay = new pos_pay();
                    pay.sheet_no = this.sheetNo;
                    pay.sheet_sort = GetFlowId();//流水号
                    pay.card_no = "";//卡号
                    pay.isNew = true;//是否新增
                    pay.oper_date = DateTime.Now;//操作时间
                    pay.pay_amt = paysubAmt;//支付金额
                    pay.pay_type = "07"; //支付类型
                    pay.pay_way = "100"; //支付方式
                    pay.softid = SysParam.softId;
                    pay.trade_no = string.Empty; //交易号
                    pay.pay_memo = "礼券面值" + Utils.ToStringEx(kv.Value) + "元，实际抵扣" + Utils.ToStringEx(paysubAmt) + "元";
                    posPays.Add(pay);
                }
            }
            return posPays;
        }

        /// <summary>
        /// 获取流水ID
        /// </summary>
        /// <returns></returns>
        private int GetFlowId()
        {
            // Result is one more than the larger of count and the highest number in the grid, and
            // count is updated so the next call goes higher still.
            int flowID = 1;

            int maxFlow = 0;

            // An empty grid continues from count, so the first id is 1 and later ones keep rising.
            if (this.dgvPayInfos.Rows.Count == 0) return count = count + 1;

            foreach (DataGridViewRow row in this.dgvPayInfos.Rows)
            {
                // When count is set, the first row seeds maxFlow with it; later rows only replace
                // it if their own number is higher. Example: rows numbered 1 and 2 with count 2
                // return 3.
                if (count != 0 && count > maxFlow)
                {
                    maxFlow = count;
                }
                else if ((Utils.ToIntEx(row.Cells["colFlow"].Value) > maxFlow))
                {
                    maxFlow = Utils.ToIntEx(row.Cells["colFlow"].Value);
                }
            }

            flowID = maxFlow + 1;
            // Keeps the last number handed out, so calls that add no grid row, as in GetPos_Pay,
            // still get rising numbers.
            count = flowID;
            return flowID;
        }

        /// <summary>
        /// Rebuilds the payment-way list from the payment info query, one UserPayWay control per
        /// non-null entry, and goes back to the first page.
        /// </summary>
        private void LoadBankCard()
        {
            iPageIndex = 1;
            pnlSelfPay.Controls.Clear();
            UserPayWay uCard;

            bi_payinfoParam bi = new bi_payinfoParam();
            bi.softid = SysParam.softId;
            bi.is_All = false;
            var payResult = MILELOR.Food.POS.BLL.BizPay.GetPayInfoValue(bi);
            List<bi_payinfoParam> lstInfo = new List<bi_payinfoParam>();

            // When the query returns no list, the panel stays empty and the page settings are left
            // as they were.
            lstInfo = payResult.LstResult;

            if (lstInfo != null)
            {
                // Page count rounds up over groups of three: 7 ways give 3 pages, 6 give 2, 0 give
                // 0.
                if (lstInfo.Count % 3 == 0)
                    iPageSize = lstInfo.Count / 3;
                else
                    iPageSize = lstInfo.Count / 3 + 1;
                foreach (bi_payinfoParam info in lstInfo)
                {
                    if (info != null)
                    {
                        uCard = new UserPayWay();
                        uCard.Height = 44;
                        uCard.CardName = info.pay_name;
                        uCard.CardNo = info.pay_way;
                        uCard.Dock = DockStyle.Top;
                        // Every control shares one handler, which uses the sender to tell which
                        // way was picked.
                        uCard.Click += new EventHandler(uCard_Click);
                        this.pnlSelfPay.Controls.Add(uCard);
                    }
                }

                SetButtonView();
            }
        }

        /// <summary>
        /// Shows only the controls of the current page and labels them Alt+3 down to Alt+1 in panel
        /// order, so SetPayKey can map a key back to the same control.
        /// </summary>
        private void SetButtonView()
        {
            int index = 1;
            int keyCodeIndex = 3;
            // A panel with fewer than three controls starts the labels at its count, e.g. two
            // controls get Alt+2 and Alt+1.
            if (this.pnlSelfPay.Controls.Count < 3)
            {
                keyCodeIndex = this.pnlSelfPay.Controls.Count;

            }
            foreach (Control control in this.pnlSelfPay.Controls)
            {
                if (control is UserPayWay)
                {
                    if (index >= ((iPageIndex - 1) * 3 + 1) && index <= iPageIndex * 3)
                    {
                        control.Visible = true;
                        ((UserPayWay)control).KeyCode = "Alt+" + keyCodeIndex.ToString();
                        keyCodeIndex--;
                    }
                    else
                    {
                        control.Visible = false;
                        // A hidden control before the page resets the starting label so the last
                        // page counts down to Alt+1. Example: 5 controls on page 2 give 3 - (6 -
                        // 5) = 2, so controls 4 and 5 become Alt+2 and Alt+1.
                        if (this.pnlSelfPay.Controls.Count < 3 * iPageIndex)
                        {
                            keyCodeIndex = 3 - (3 * iPageIndex - this.pnlSelfPay.Controls.Count);
                        }
                        else
                            keyCodeIndex = 3;
                    }
                    index++;
                }

            }
        }

        /// <summary>
        /// Walks the panel with the same paging and labelling as SetButtonView and clicks the
        /// visible control whose label number matches the key pressed.
        /// </summary>
        public void SetPayKey(object sender, KeyEventArgs e)
        {
            int index = 1;
            int keyCodeIndex = 3;
            int keydownIndex = 1;
            if (this.pnlSelfPay.Controls.Count < 3)
            {
                keyCodeIndex = this.pnlSelfPay.Controls.Count;
            }

            // Any key other than D1 to D3 leaves keydownIndex at 1, so it picks the same control
            // as D1.
            switch (e.KeyCode)
            {
                case Keys.D1:
                    keydownIndex = 1;
                    break;

                case Keys.D2:
                    keydownIndex = 2;
                    break;

                case Keys.D3:
                    keydownIndex = 3;
                    break;
                default:
                    break;
            }

            foreach (Control control in this.pnlSelfPay.Controls)
            {
                if (control is UserPayWay)
                {
                    if (index >= ((iPageIndex - 1) * 3 + 1) && index <= iPageIndex * 3)
                    {
                        // The comparison works on the label number alone; the modifier keys are
                        // not checked here.
                        if (keydownIndex == keyCodeIndex)
                        {
                            uCard_Click(control, e);
                        }
                        keyCodeIndex--;
                    }
                    else
                    {
                        if (this.pnlSelfPay.Controls.Count < 3 * iPageIndex)
                        {
                            keyCodeIndex = 3 - (3 * iPageIndex - this.pnlSelfPay.Controls.Count);
                        }
                        else
                            keyCodeIndex = 3;
                    }
                    index++;
                }

            }
        }

        /// <summary>
        /// Works as a toggle: clicking the chosen way clears it and sets payWay back to "100";
        /// clicking another clears all the others, so at most one stays checked.
        /// </summary>
        private void uCard_Click(object sender, EventArgs e)
        {
            if (((UserPayWay)sender).Checked)
            {
                ((UserPayWay)sender).Checked = false;
                this.payWay = "100";
            }
            else
            {
                // The cast assumes the panel holds only UserPayWay controls, which holds while
                // LoadBankCard is the only code filling it.
                foreach (Control control in this.pnlSelfPay.Controls)
                {
                    ((UserPayWay)control).Checked = false;
                }

                ((UserPayWay)sender).Checked = true;
                this.payWay = ((UserPayWay)sender).CardNo;
            }
        }

        /// <summary>
        /// Payment-way code for the payment in progress; "100" is the value it falls back to after
        /// each payment and after a toggle-off.
        /// </summary>
        public string payWay = "100";
        /// <summary>
        /// Last sequence number GetFlowId handed out; it only grows while the form is open.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Current 1-based page of the payment-way list.
        /// </summary>
        private int iPageIndex = 1;
        /// <summary>
        /// Number of pages, set by LoadBankCard; 0 when the list is empty.
        /// </summary>
        private int iPageSize = 1;

        /// <summary>
        /// Moves to the next page and wraps from the last page back to the first; with 0 pages it
        /// stays on page 1.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            if (iPageIndex >= iPageSize)
                iPageIndex = 1;
            else
                iPageIndex++;

            SetButtonView();
        }
        private bool isOk = false;//是不是已有付款方式 

        /// <summary>
        /// Checks the amount and the operator's right, opens FrmPayScan for the amount typed, and
        /// on OK records the amount the dialog reports as a new grid line and lowers the
        /// outstanding amount.
        /// </summary>
        private void btnVPay_Click(object sender, EventArgs e)
        {
            string cardNo = string.Empty;
            try
            {
                decimal nTotalMoney = Utils.ToDecimal(this.txtPay.Text);
                string IsMaetOrderApp = BizSystem.GetValue("IsMoneyZero", false);
                // When this setting is "0", a zero or negative amount is refused before the rights
                // check; the check on payAmt below refuses it in every case anyway.
                if (IsMaetOrderApp == "0" && nTotalMoney <= 0)
                {
                    MessageBoxEx.Show("当前结账金额为0,不允许结算！");
                    return;
                }
                string errorInfo = string.Empty;

                // The button Tag names the right that is checked; when it is refused the method
                // only returns, with no message of its own here.
                bool bll = AuthOper.Authorized(Utils.ToStringEx(this.btnVPay.Tag), ref errorInfo);
                if (!bll)
                {
                    return;
                }

                decimal payAmt = nTotalMoney;

                if (payAmt <= 0)
                {
                    MessageBoxEx.Show("威支付，付款金额必须大于零！");
                    return;
                }

                this.payWay = "106";
                FrmPayScan frmPayQRCode = new FrmPayScan("", "");

                frmPayQRCode.payWay = payWay = "106";
                frmPayQRCode.sheetNo = this.sheetNo;
                frmPayQRCode.Payable = nTotalMoney;
                frmPayQRCode.payAmt = payAmt;
                // Only OK adds a payment; any other result just disposes the dialog and resets
                // payWay.
                if (frmPayQRCode.ShowDialog() == DialogResult.OK)
                {
                    pos_pay pay = new pos_pay();
                    pay.softid = SysParam.softId;
                    pay.pay_way = "106";
                    pay.sheet_no = this.sheetNo;
                    // The dialog may report an amount different from the one typed in, and that
                    // reported amount is what gets recorded.
                    pay.pay_amt = frmPayQRCode.payAmt;//真实支付金额
                    pay.trade_no = frmPayQRCode.payId;
                    // The dialog is disposed only after payAmt and payId have been read from it.
                    frmPayQRCode.Dispose();
                    pay.pay_type = "01";
                    pay.oper_date = DateTime.Now;
                    pay.sheet_sort = GetFlowId();
                    AddGridView(pay);

                    // The paid total adds the amount actually paid, as recorded on the grid line.
                    ysAmt += pay.pay_amt.Value;
                    this.lblWaitPayAmt.Text = this.txtPay.Text = Utils.TryMath(accountAmt - ysAmt);
                    this.lblPaidAmt.Text = Utils.TryMath(ysAmt);
                    Pay();

                    payWay = "100";
                }
                else
                {
                    frmPayQRCode.Dispose();
                    payWay = "100";
                }

            }
            catch (Exception ex)
            {
                // Any exception ends with a message, payWay reset and a log entry; no grid line is
                // added.
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！");
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmSnackPayNew), ex);
            }
        }

        private void Pay()
        {
        }

        /// <summary>
        /// 配置是否打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Flips normal printing on or off and writes the change to Config.xml, keeping IsPrint
            // and IsNormalPrint equal.
            PosConfig PosConfig = PosConfig.PosInstance;
            bool isNormalPrint = !PosConfig.PrintSetup.IsNormalPrint;
            string strMessage = string.Empty;
            PosConfig.PrintSetup.IsPrint = PosConfig.PrintSetup.IsNormalPrint = isNormalPrint;
            // If saving fails, both flags are set back to their earlier value, so the config held
            // in memory still matches the file and the toggle shows no message.
            if (Xml.SaveConfig<PosConfig>(PosConfig, "", "Config.xml"))
            {
                if (isNormalPrint)
                {
                    btnPrint.Checked = true;
                    MessageBoxEx.Show("开启打印！");
                }
                else
                {
                    btnPrint.Checked = false;
                    MessageBoxEx.Show("关闭打印！");
                }
            }
            else
                PosConfig.PrintSetup.IsPrint = PosConfig.PrintSetup.IsNormalPrint = !isNormalPrint;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form from top to bottom: the payment buttons, the totals and the payment
        /// grid, the entry row with the print toggle, and the keypad with the paged payment-way
        /// list on its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSnackPayNew));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlOtherPay = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butSFZFPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnBankPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVipPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnWxPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnZfbPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSelfPay = new System.Windows.Forms.Panel();
            this.pnlNext = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlKeyBoard = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAccount = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn01 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn100 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn20 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn50 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelFrameEx3 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.txtPay = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelFrameTitleEx3 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.pnlnfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSubInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelFrameEx1 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblAccountAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx4 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx13 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblBuffetAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx17 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx4 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblSaleAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx7 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx1 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.pnlPayInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelFrameEx2 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblChange_Amt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx2 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelFrameEx7 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblPaidAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx6 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.dgvPayInfos = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.colFlow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayWayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCardNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFrameEx5 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblWaitPayAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx15 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.lblMLAmt = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx14 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameTitleEx5 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlOtherPay.SuspendLayout();
            this.pnlKey.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlNext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            this.pnlKeyBoard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.panelFrameEx3.SuspendLayout();
            this.pnlnfo.SuspendLayout();
            this.pnlSubInfo.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelFrameEx13.SuspendLayout();
            this.panelFrameEx4.SuspendLayout();
            this.pnlPayInfo.SuspendLayout();
            this.panelEx7.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx8.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            this.panelEx9.SuspendLayout();
            this.panelFrameEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayInfos)).BeginInit();
            this.panelFrameEx5.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(2, 3);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTitle.Size = new System.Drawing.Size(700, 67);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(658, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Size = new System.Drawing.Size(42, 67);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(3, 16);
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "结算";
            // 
            // pnlOtherPay
            // 
            this.pnlOtherPay.BackColor = System.Drawing.Color.White;
            this.pnlOtherPay.BorderColor = System.Drawing.Color.FromArgb(247, 120, 37);
            this.pnlOtherPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOtherPay.Controls.Add(this.butSFZFPay);
            this.pnlOtherPay.Controls.Add(this.btnVPay);
            this.pnlOtherPay.Controls.Add(this.btnBankPay);
            this.pnlOtherPay.Controls.Add(this.btnVipPay);
            this.pnlOtherPay.Controls.Add(this.btnWxPay);
            this.pnlOtherPay.Controls.Add(this.btnZfbPay);
            this.pnlOtherPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOtherPay.Location = new System.Drawing.Point(2, 70);
            this.pnlOtherPay.Name = "pnlOtherPay";
            this.pnlOtherPay.Size = new System.Drawing.Size(700, 77);
            this.pnlOtherPay.TabIndex = 15;
            // 
            // butSFZFPay
            // 
            this.butSFZFPay.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.RMB;
            this.butSFZFPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.butSFZFPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.ButtonText = "三方支付(F11)";
            this.butSFZFPay.CornerRadius = 8;
            this.butSFZFPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.butSFZFPay.FontColor = System.Drawing.Color.Black;
            this.butSFZFPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.butSFZFPay.Grp = 1;
            this.butSFZFPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butSFZFPay.Location = new System.Drawing.Point(432, 6);
            this.butSFZFPay.LostColor = System.Drawing.Color.White;
            this.butSFZFPay.Name = "butSFZFPay";
            this.butSFZFPay.Size = new System.Drawing.Size(105, 69);
            this.butSFZFPay.TabIndex = 7;
            this.butSFZFPay.Tag = "Account";
            this.butSFZFPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            // 
            // btnVPay
            // 
            this.btnVPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnVPay.BackImage")));
            this.btnVPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPay.ButtonText = "威支付(F5)";
            this.btnVPay.CornerRadius = 8;
            this.btnVPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVPay.FontColor = System.Drawing.Color.Black;
            this.btnVPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnVPay.Grp = 1;
            this.btnVPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVPay.Location = new System.Drawing.Point(3, 6);
            this.btnVPay.LostColor = System.Drawing.Color.White;
            this.btnVPay.Name = "btnVPay";
            this.btnVPay.Size = new System.Drawing.Size(80, 69);
            this.btnVPay.TabIndex = 6;
            this.btnVPay.Tag = "Account";
            this.btnVPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnVPay.Click += new System.EventHandler(this.btnVPay_Click);
            // 
            // btnBankPay
            // 
            this.btnBankPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnBankPay.BackImage")));
            this.btnBankPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnBankPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.ButtonText = "银行卡(F10)";
            this.btnBankPay.CornerRadius = 8;
            this.btnBankPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnBankPay.FontColor = System.Drawing.Color.Black;
            this.btnBankPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnBankPay.Grp = 1;
            this.btnBankPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.Location = new System.Drawing.Point(342, 6);
            this.btnBankPay.LostColor = System.Drawing.Color.White;
            this.btnBankPay.Name = "btnBankPay";
            this.btnBankPay.Size = new System.Drawing.Size(90, 69);
            this.btnBankPay.TabIndex = 4;
            this.btnBankPay.Tag = "Account";
            this.btnBankPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            // 
            // btnVipPay
            // 
            this.btnVipPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnVipPay.BackImage")));
            this.btnVipPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVipPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.ButtonText = "储值卡(F8)";
            this.btnVipPay.CornerRadius = 8;
            this.btnVipPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnVipPay.FontColor = System.Drawing.Color.Black;
            this.btnVipPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnVipPay.Grp = 1;
            this.btnVipPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVipPay.Location = new System.Drawing.Point(256, 6);
            this.btnVipPay.LostColor = System.Drawing.Color.White;
            this.btnVipPay.Name = "btnVipPay";
            this.btnVipPay.Size = new System.Drawing.Size(80, 69);
            this.btnVipPay.TabIndex = 4;
            this.btnVipPay.Tag = "Account";
            this.btnVipPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            // 
            // btnWxPay
            // 
            this.btnWxPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnWxPay.BackImage")));
            this.btnWxPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnWxPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.ButtonText = "微信(F7)";
            this.btnWxPay.CornerRadius = 8;
            this.btnWxPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnWxPay.FontColor = System.Drawing.Color.Black;
            this.btnWxPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnWxPay.Grp = 1;
            this.btnWxPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnWxPay.Location = new System.Drawing.Point(172, 6);
            this.btnWxPay.LostColor = System.Drawing.Color.White;
            this.btnWxPay.Name = "btnWxPay";
            this.btnWxPay.Size = new System.Drawing.Size(80, 69);
            this.btnWxPay.TabIndex = 4;
            this.btnWxPay.Tag = "Account";
            this.btnWxPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            // 
            // btnZfbPay
            // 
            this.btnZfbPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnZfbPay.BackImage")));
            this.btnZfbPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnZfbPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.ButtonText = "支付宝(F6)";
            this.btnZfbPay.CornerRadius = 8;
            this.btnZfbPay.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnZfbPay.FontColor = System.Drawing.Color.Black;
            this.btnZfbPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnZfbPay.Grp = 1;
            this.btnZfbPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnZfbPay.Location = new System.Drawing.Point(87, 6);
            this.btnZfbPay.LostColor = System.Drawing.Color.White;
            this.btnZfbPay.Name = "btnZfbPay";
            this.btnZfbPay.Size = new System.Drawing.Size(80, 69);
            this.btnZfbPay.TabIndex = 4;
            this.btnZfbPay.Tag = "Account";
            this.btnZfbPay.TextFont = new System.Drawing.Font("微软雅黑", 11F);
            // 
            // pnlKey
            // 
            this.pnlKey.BackColor = System.Drawing.Color.White;
            this.pnlKey.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKey.Controls.Add(this.pnlLeft);
            this.pnlKey.Controls.Add(this.pnlKeyBoard);
            this.pnlKey.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKey.Location = new System.Drawing.Point(2, 397);
            this.pnlKey.Name = "pnlKey";
            this.pnlKey.Size = new System.Drawing.Size(700, 259);
            this.pnlKey.TabIndex = 16;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLeft.Controls.Add(this.pnlSelfPay);
            this.pnlLeft.Controls.Add(this.pnlNext);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(198, 259);
            this.pnlLeft.TabIndex = 102;
            // 
            // pnlSelfPay
            // 
            this.pnlSelfPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelfPay.Location = new System.Drawing.Point(0, 0);
            this.pnlSelfPay.Name = "pnlSelfPay";
            this.pnlSelfPay.Size = new System.Drawing.Size(196, 191);
            this.pnlSelfPay.TabIndex = 2;
            // 
            // pnlNext
            // 
            this.pnlNext.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlNext.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlNext.Controls.Add(this.btnNextPage);
            this.pnlNext.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNext.Location = new System.Drawing.Point(0, 191);
            this.pnlNext.Name = "pnlNext";
            this.pnlNext.Size = new System.Drawing.Size(196, 66);
            this.pnlNext.TabIndex = 1;
            // 
            // btnNextPage
            // 
            this.btnNextPage.BackgroundImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.nextpage;
            this.btnNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnNextPage.ButtonText = "";
            this.btnNextPage.buttonValue = null;
            this.btnNextPage.CornerRadius = 8;
            this.btnNextPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNextPage.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnNextPage.Grp = 2;
            this.btnNextPage.Location = new System.Drawing.Point(0, 0);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(196, 66);
            this.btnNextPage.TabIndex = 0;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // pnlKeyBoard
            // 
            this.pnlKeyBoard.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKeyBoard.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKeyBoard.Controls.Add(this.btnAccount);
            this.pnlKeyBoard.Controls.Add(this.btn3);
            this.pnlKeyBoard.Controls.Add(this.btn6);
            this.pnlKeyBoard.Controls.Add(this.btnCancel);
            this.pnlKeyBoard.Controls.Add(this.buttonEx1);
            this.pnlKeyBoard.Controls.Add(this.btn7);
            this.pnlKeyBoard.Controls.Add(this.btn8);
            this.pnlKeyBoard.Controls.Add(this.btn4);
            this.pnlKeyBoard.Controls.Add(this.btn5);
            this.pnlKeyBoard.Controls.Add(this.btnDel);
            this.pnlKeyBoard.Controls.Add(this.btn1);
            this.pnlKeyBoard.Controls.Add(this.btn0);
            this.pnlKeyBoard.Controls.Add(this.btn01);
            this.pnlKeyBoard.Controls.Add(this.btn2);
            this.pnlKeyBoard.Controls.Add(this.btn9);
            this.pnlKeyBoard.Controls.Add(this.btn10);
            this.pnlKeyBoard.Controls.Add(this.btn100);
            this.pnlKeyBoard.Controls.Add(this.btn20);
            this.pnlKeyBoard.Controls.Add(this.btn50);
            this.pnlKeyBoard.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlKeyBoard.Location = new System.Drawing.Point(198, 0);
            this.pnlKeyBoard.Name = "pnlKeyBoard";
            this.pnlKeyBoard.Size = new System.Drawing.Size(502, 259);
            this.pnlKeyBoard.TabIndex = 101;
            // 
            // btnAccount
            // 
            this.btnAccount.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAccount.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnAccount.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnAccount.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnAccount.ButtonText = "结账";
            this.btnAccount.buttonValue = null;
            this.btnAccount.CornerRadius = 8;
            this.btnAccount.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAccount.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccount.Grp = 2;
            this.btnAccount.Location = new System.Drawing.Point(378, 66);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new System.Drawing.Size(120, 124);
            this.btnAccount.TabIndex = 96;
            this.btnAccount.TabStop = false;
            this.btnAccount.Tag = "";
            this.btnAccount.Text = "9";
            this.btnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccount.UseVisualStyleBackColor = true;
            // 
            // btn3
            // 
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn3.ButtonText = "3";
            this.btn3.buttonValue = "3";
            this.btn3.CornerRadius = 8;
            this.btn3.ForeColor = System.Drawing.Color.Black;
            this.btn3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.Grp = 2;
            this.btn3.Location = new System.Drawing.Point(283, 130);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(90, 60);
            this.btn3.TabIndex = 91;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // btn6
            // 
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn6.ButtonText = "6";
            this.btn6.buttonValue = "6";
            this.btn6.CornerRadius = 8;
            this.btn6.ForeColor = System.Drawing.Color.Black;
            this.btn6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.Grp = 2;
            this.btn6.Location = new System.Drawing.Point(283, 66);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(90, 60);
            this.btn6.TabIndex = 88;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancel.ButtonText = "返回";
            this.btnCancel.buttonValue = "";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(378, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(121, 60);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.Text = "6";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx1.ButtonText = "00";
            this.buttonEx1.buttonValue = "00";
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(189, 194);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(90, 60);
            this.buttonEx1.TabIndex = 97;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Tag = "00";
            this.buttonEx1.Text = "0";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // btn7
            // 
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn7.ButtonText = "7";
            this.btn7.buttonValue = "7";
            this.btn7.CornerRadius = 8;
            this.btn7.ForeColor = System.Drawing.Color.Black;
            this.btn7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.Grp = 2;
            this.btn7.Location = new System.Drawing.Point(96, 2);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(90, 60);
            this.btn7.TabIndex = 83;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.UseVisualStyleBackColor = true;
            // 
            // btn8
            // 
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn8.ButtonText = "8";
            this.btn8.buttonValue = "8";
            this.btn8.CornerRadius = 8;
            this.btn8.ForeColor = System.Drawing.Color.Black;
            this.btn8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.Grp = 2;
            this.btn8.Location = new System.Drawing.Point(189, 2);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(90, 60);
            this.btn8.TabIndex = 84;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.UseVisualStyleBackColor = true;
            // 
            // btn4
            // 
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn4.ButtonText = "4";
            this.btn4.buttonValue = "4";
            this.btn4.CornerRadius = 8;
            this.btn4.ForeColor = System.Drawing.Color.Black;
            this.btn4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.Grp = 2;
            this.btn4.Location = new System.Drawing.Point(96, 66);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(90, 60);
            this.btn4.TabIndex = 86;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.UseVisualStyleBackColor = true;
            // 
            // btn5
            // 
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn5.ButtonText = "5";
            this.btn5.buttonValue = "5";
            this.btn5.CornerRadius = 8;
            this.btn5.ForeColor = System.Drawing.Color.Black;
            this.btn5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.Grp = 2;
            this.btn5.Location = new System.Drawing.Point(189, 66);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(90, 60);
            this.btn5.TabIndex = 87;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDel.ButtonText = "<-";
            this.btnDel.buttonValue = "del";
            this.btnDel.CornerRadius = 8;
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Grp = 2;
            this.btnDel.Location = new System.Drawing.Point(378, 2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(120, 60);
            this.btnDel.TabIndex = 95;
            this.btnDel.TabStop = false;
            this.btnDel.Tag = "del";
            this.btnDel.Text = "6";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // btn1
            // 
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn1.ButtonText = "1";
            this.btn1.buttonValue = "1";
            this.btn1.CornerRadius = 8;
            this.btn1.ForeColor = System.Drawing.Color.Black;
            this.btn1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Grp = 2;
            this.btn1.Location = new System.Drawing.Point(96, 130);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(90, 60);
            this.btn1.TabIndex = 89;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // btn0
            // 
            this.btn0.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn0.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn0.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn0.ButtonText = "0";
            this.btn0.buttonValue = "0";
            this.btn0.CornerRadius = 8;
            this.btn0.ForeColor = System.Drawing.Color.Black;
            this.btn0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.Grp = 2;
            this.btn0.Location = new System.Drawing.Point(96, 194);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(90, 60);
            this.btn0.TabIndex = 92;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn0.UseVisualStyleBackColor = true;
            // 
            // btn01
            // 
            this.btn01.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn01.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn01.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn01.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn01.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn01.ButtonText = ".";
            this.btn01.buttonValue = ".";
            this.btn01.CornerRadius = 8;
            this.btn01.ForeColor = System.Drawing.Color.Black;
            this.btn01.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn01.Grp = 2;
            this.btn01.Location = new System.Drawing.Point(282, 194);
            this.btn01.Name = "btn01";
            this.btn01.Size = new System.Drawing.Size(90, 60);
            this.btn01.TabIndex = 93;
            this.btn01.TabStop = false;
            this.btn01.Tag = ".";
            this.btn01.Text = "←";
            this.btn01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn01.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn2.ButtonText = "2";
            this.btn2.buttonValue = "2";
            this.btn2.CornerRadius = 8;
            this.btn2.ForeColor = System.Drawing.Color.Black;
            this.btn2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.Grp = 2;
            this.btn2.Location = new System.Drawing.Point(189, 130);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(90, 60);
            this.btn2.TabIndex = 90;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // btn9
            // 
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn9.ButtonText = "9";
            this.btn9.buttonValue = "9";
            this.btn9.CornerRadius = 8;
            this.btn9.ForeColor = System.Drawing.Color.Black;
            this.btn9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.Grp = 2;
            this.btn9.Location = new System.Drawing.Point(282, 2);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(90, 60);
            this.btn9.TabIndex = 85;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.UseVisualStyleBackColor = true;
            // 
            // btn10
            // 
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn10.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn10.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn10.ButtonText = "10";
            this.btn10.buttonValue = "10";
            this.btn10.CornerRadius = 8;
            this.btn10.ForeColor = System.Drawing.Color.Black;
            this.btn10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn10.Grp = 2;
            this.btn10.Location = new System.Drawing.Point(3, 194);
            this.btn10.Name = "btn10";
            this.btn10.Size = new System.Drawing.Size(90, 60);
            this.btn10.TabIndex = 85;
            this.btn10.TabStop = false;
            this.btn10.Tag = "10";
            this.btn10.Text = "9";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.UseVisualStyleBackColor = true;
            // 
            // btn100
            // 
            this.btn100.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn100.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn100.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn100.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn100.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn100.ButtonText = "100";
            this.btn100.buttonValue = "100";
            this.btn100.CornerRadius = 8;
            this.btn100.ForeColor = System.Drawing.Color.Black;
            this.btn100.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn100.Grp = 2;
            this.btn100.Location = new System.Drawing.Point(3, 2);
            this.btn100.Name = "btn100";
            this.btn100.Size = new System.Drawing.Size(90, 60);
            this.btn100.TabIndex = 85;
            this.btn100.TabStop = false;
            this.btn100.Tag = "100";
            this.btn100.Text = "9";
            this.btn100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn100.UseVisualStyleBackColor = true;
            // 
            // btn20
            // 
            this.btn20.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn20.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn20.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn20.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn20.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn20.ButtonText = "20";
            this.btn20.buttonValue = "20";
            this.btn20.CornerRadius = 8;
            this.btn20.ForeColor = System.Drawing.Color.Black;
            this.btn20.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn20.Grp = 2;
            this.btn20.Location = new System.Drawing.Point(3, 130);
            this.btn20.Name = "btn20";
            this.btn20.Size = new System.Drawing.Size(90, 60);
            this.btn20.TabIndex = 85;
            this.btn20.TabStop = false;
            this.btn20.Tag = "20";
            this.btn20.Text = "9";
            this.btn20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn20.UseVisualStyleBackColor = true;
            // 
            // btn50
            // 
            this.btn50.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn50.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn50.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btn50.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn50.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn50.ButtonText = "50";
            this.btn50.buttonValue = "50";
            this.btn50.CornerRadius = 8;
            this.btn50.ForeColor = System.Drawing.Color.Black;
            this.btn50.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn50.Grp = 2;
            this.btn50.Location = new System.Drawing.Point(3, 66);
            this.btn50.Name = "btn50";
            this.btn50.Size = new System.Drawing.Size(90, 60);
            this.btn50.TabIndex = 85;
            this.btn50.TabStop = false;
            this.btn50.Tag = "50";
            this.btn50.Text = "9";
            this.btn50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn50.UseVisualStyleBackColor = true;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnPrint);
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Controls.Add(this.panelFrameEx3);
            this.panelEx2.Controls.Add(this.panelFrameTitleEx3);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(2, 347);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(700, 50);
            this.panelEx2.TabIndex = 23;
            // 
            // btnPrint
            // 
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.Checked = true;
            this.btnPrint.Location = new System.Drawing.Point(106, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.sGotText = "是";
            this.btnPrint.Size = new System.Drawing.Size(87, 35);
            this.btnPrint.sLostText = "否";
            this.btnPrint.TabIndex = 26;
            this.btnPrint.TabStop = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(16, 15);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 22);
            this.labelEx1.TabIndex = 25;
            this.labelEx1.Text = "是否打印：";
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.BackColor = System.Drawing.Color.White;
            this.panelFrameEx3.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx3.Controls.Add(this.txtPay);
            this.panelFrameEx3.Location = new System.Drawing.Point(298, 2);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(401, 45);
            this.panelFrameEx3.TabIndex = 24;
            // 
            // txtPay
            // 
            this.txtPay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPay.EnterToTab = false;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.txtPay.Location = new System.Drawing.Point(14, 11);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(370, 22);
            this.txtPay.TabIndex = 3;
            this.txtPay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPay.TextType = 9;
            // 
            // panelFrameTitleEx3
            // 
            this.panelFrameTitleEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFrameTitleEx3.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.panelFrameTitleEx3.BorderBottomColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.panelFrameTitleEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx3.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx3.Location = new System.Drawing.Point(208, 2);
            this.panelFrameTitleEx3.Name = "panelFrameTitleEx3";
            this.panelFrameTitleEx3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx3.Size = new System.Drawing.Size(86, 45);
            this.panelFrameTitleEx3.TabIndex = 23;
            this.panelFrameTitleEx3.Text = "输入金额";
            this.panelFrameTitleEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlnfo
            // 
            this.pnlnfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlnfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlnfo.Controls.Add(this.pnlSubInfo);
            this.pnlnfo.Controls.Add(this.pnlPayInfo);
            this.pnlnfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlnfo.Location = new System.Drawing.Point(2, 147);
            this.pnlnfo.Name = "pnlnfo";
            this.pnlnfo.Size = new System.Drawing.Size(700, 200);
            this.pnlnfo.TabIndex = 24;
            // 
            // pnlSubInfo
            // 
            this.pnlSubInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSubInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSubInfo.Controls.Add(this.panelFrameEx1);
            this.pnlSubInfo.Controls.Add(this.panelFrameEx13);
            this.pnlSubInfo.Controls.Add(this.panelFrameEx4);
            this.pnlSubInfo.Controls.Add(this.panelFrameTitleEx1);
            this.pnlSubInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSubInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlSubInfo.Name = "pnlSubInfo";
            this.pnlSubInfo.Size = new System.Drawing.Size(336, 200);
            this.pnlSubInfo.TabIndex = 1;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx1.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx1.Controls.Add(this.lblAccountAmt);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx4);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 165);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(336, 35);
            this.panelFrameEx1.TabIndex = 11;
            // 
            // lblAccountAmt
            // 
            this.lblAccountAmt.BackColor = System.Drawing.Color.White;
            this.lblAccountAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblAccountAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccountAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAccountAmt.ForeColor = System.Drawing.Color.Black;
            this.lblAccountAmt.Location = new System.Drawing.Point(127, 1);
            this.lblAccountAmt.Name = "lblAccountAmt";
            this.lblAccountAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblAccountAmt.Size = new System.Drawing.Size(208, 33);
            this.lblAccountAmt.TabIndex = 4;
            this.lblAccountAmt.Text = "0.00";
            this.lblAccountAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx4
            // 
            this.panelFrameTitleEx4.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx4.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx4.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx4.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx4.Name = "panelFrameTitleEx4";
            this.panelFrameTitleEx4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx4.Size = new System.Drawing.Size(126, 33);
            this.panelFrameTitleEx4.TabIndex = 3;
            this.panelFrameTitleEx4.Text = "(=)应收金额:";
            this.panelFrameTitleEx4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx13
            // 
            this.panelFrameEx13.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx13.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx13.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx13.Controls.Add(this.lblBuffetAmt);
            this.panelFrameEx13.Controls.Add(this.panelFrameTitleEx17);
            this.panelFrameEx13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx13.Location = new System.Drawing.Point(0, 54);
            this.panelFrameEx13.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx13.Name = "panelFrameEx13";
            this.panelFrameEx13.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx13.ShowBorder = true;
            this.panelFrameEx13.Size = new System.Drawing.Size(336, 30);
            this.panelFrameEx13.TabIndex = 10;
            // 
            // lblBuffetAmt
            // 
            this.lblBuffetAmt.BackColor = System.Drawing.Color.White;
            this.lblBuffetAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblBuffetAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBuffetAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBuffetAmt.ForeColor = System.Drawing.Color.Black;
            this.lblBuffetAmt.Location = new System.Drawing.Point(105, 1);
            this.lblBuffetAmt.Name = "lblBuffetAmt";
            this.lblBuffetAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblBuffetAmt.Size = new System.Drawing.Size(230, 28);
            this.lblBuffetAmt.TabIndex = 6;
            this.lblBuffetAmt.Text = "0.00";
            this.lblBuffetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx17
            // 
            this.panelFrameTitleEx17.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx17.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx17.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx17.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx17.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx17.Name = "panelFrameTitleEx17";
            this.panelFrameTitleEx17.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx17.Size = new System.Drawing.Size(104, 28);
            this.panelFrameTitleEx17.TabIndex = 5;
            this.panelFrameTitleEx17.Text = "(+)待收押金:";
            this.panelFrameTitleEx17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx4
            // 
            this.panelFrameEx4.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx4.Controls.Add(this.lblSaleAmt);
            this.panelFrameEx4.Controls.Add(this.panelFrameTitleEx7);
            this.panelFrameEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx4.Location = new System.Drawing.Point(0, 26);
            this.panelFrameEx4.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.Name = "panelFrameEx4";
            this.panelFrameEx4.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.ShowBorder = true;
            this.panelFrameEx4.Size = new System.Drawing.Size(336, 28);
            this.panelFrameEx4.TabIndex = 3;
            // 
            // lblSaleAmt
            // 
            this.lblSaleAmt.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblSaleAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblSaleAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSaleAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleAmt.ForeColor = System.Drawing.Color.Black;
            this.lblSaleAmt.Location = new System.Drawing.Point(105, 1);
            this.lblSaleAmt.Name = "lblSaleAmt";
            this.lblSaleAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblSaleAmt.Size = new System.Drawing.Size(230, 26);
            this.lblSaleAmt.TabIndex = 6;
            this.lblSaleAmt.Text = "0";
            this.lblSaleAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx7
            // 
            this.panelFrameTitleEx7.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelFrameTitleEx7.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx7.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx7.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx7.Name = "panelFrameTitleEx7";
            this.panelFrameTitleEx7.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx7.Size = new System.Drawing.Size(104, 26);
            this.panelFrameTitleEx7.TabIndex = 5;
            this.panelFrameTitleEx7.Text = "消费总额:";
            this.panelFrameTitleEx7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(336, 26);
            this.panelFrameTitleEx1.TabIndex = 2;
            this.panelFrameTitleEx1.Text = "小计信息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlPayInfo
            // 
            this.pnlPayInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlPayInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPayInfo.Controls.Add(this.panelEx7);
            this.pnlPayInfo.Controls.Add(this.panelFrameTitleEx5);
            this.pnlPayInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPayInfo.Location = new System.Drawing.Point(339, 0);
            this.pnlPayInfo.Name = "pnlPayInfo";
            this.pnlPayInfo.Size = new System.Drawing.Size(361, 200);
            this.pnlPayInfo.TabIndex = 0;
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.panelEx1);
            this.panelEx7.Controls.Add(this.dgvPayInfos);
            this.panelEx7.Controls.Add(this.panelFrameEx5);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx7.Location = new System.Drawing.Point(0, 26);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(361, 174);
            this.panelEx7.TabIndex = 5;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx8);
            this.panelEx1.Controls.Add(this.panelEx9);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(361, 31);
            this.panelEx1.TabIndex = 8;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.panelFrameEx2);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx8.Location = new System.Drawing.Point(171, 0);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(190, 31);
            this.panelEx8.TabIndex = 1;
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx2.Controls.Add(this.lblChange_Amt);
            this.panelFrameEx2.Controls.Add(this.panelFrameTitleEx2);
            this.panelFrameEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx2.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(0);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(190, 30);
            this.panelFrameEx2.TabIndex = 1;
            // 
            // lblChange_Amt
            // 
            this.lblChange_Amt.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblChange_Amt.BorderBottomColor = System.Drawing.Color.White;
            this.lblChange_Amt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChange_Amt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChange_Amt.ForeColor = System.Drawing.Color.Black;
            this.lblChange_Amt.Location = new System.Drawing.Point(90, 1);
            this.lblChange_Amt.Name = "lblChange_Amt";
            this.lblChange_Amt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblChange_Amt.Size = new System.Drawing.Size(99, 28);
            this.lblChange_Amt.TabIndex = 10;
            this.lblChange_Amt.Text = "0";
            this.lblChange_Amt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx2.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(89, 28);
            this.panelFrameTitleEx2.TabIndex = 9;
            this.panelFrameTitleEx2.Text = "找零总额:";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.panelFrameEx7);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx9.Location = new System.Drawing.Point(0, 0);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(171, 31);
            this.panelEx9.TabIndex = 0;
            // 
            // panelFrameEx7
            // 
            this.panelFrameEx7.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx7.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx7.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx7.Controls.Add(this.lblPaidAmt);
            this.panelFrameEx7.Controls.Add(this.panelFrameTitleEx6);
            this.panelFrameEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx7.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx7.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx7.Name = "panelFrameEx7";
            this.panelFrameEx7.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx7.ShowBorder = true;
            this.panelFrameEx7.Size = new System.Drawing.Size(171, 30);
            this.panelFrameEx7.TabIndex = 0;
            // 
            // lblPaidAmt
            // 
            this.lblPaidAmt.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblPaidAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblPaidAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPaidAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaidAmt.ForeColor = System.Drawing.Color.Black;
            this.lblPaidAmt.Location = new System.Drawing.Point(91, 1);
            this.lblPaidAmt.Name = "lblPaidAmt";
            this.lblPaidAmt.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblPaidAmt.Size = new System.Drawing.Size(79, 28);
            this.lblPaidAmt.TabIndex = 8;
            this.lblPaidAmt.Text = "0";
            this.lblPaidAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx6
            // 
            this.panelFrameTitleEx6.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelFrameTitleEx6.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx6.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx6.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx6.Name = "panelFrameTitleEx6";
            this.panelFrameTitleEx6.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx6.Size = new System.Drawing.Size(90, 28);
            this.panelFrameTitleEx6.TabIndex = 7;
            this.panelFrameTitleEx6.Text = "已付总额:";
            this.panelFrameTitleEx6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvPayInfos
            // 
            this.dgvPayInfos.AddToolMenuStript = false;
            this.dgvPayInfos.AllowUserToAddRows = false;
            this.dgvPayInfos.AllowUserToDeleteRows = false;
            this.dgvPayInfos.AllowUserToResizeColumns = false;
            this.dgvPayInfos.AllowUserToResizeRows = false;
            this.dgvPayInfos.BackgroundColor = System.Drawing.Color.White;
            this.dgvPayInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPayInfos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPayInfos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPayInfos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPayInfos.ColumnHeadersHeight = 30;
            this.dgvPayInfos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFlow,
            this.colPayWayName,
            this.colPayAmt,
            this.colPayWay,
            this.colCardNo,
            this.colIsNew,
            this.colPayType,
            this.colTransNo,
            this.pay_memo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(252, 225, 210);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPayInfos.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPayInfos.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvPayInfos.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvPayInfos.EnableHeadersVisualStyles = false;
            this.dgvPayInfos.EnterNextRowColumn = null;
            this.dgvPayInfos.JumpColumns = null;
            this.dgvPayInfos.Location = new System.Drawing.Point(0, 31);
            this.dgvPayInfos.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPayInfos.MergeRowNames")));
            this.dgvPayInfos.MultiSelect = false;
            this.dgvPayInfos.Name = "dgvPayInfos";
            this.dgvPayInfos.ReadOnly = true;
            this.dgvPayInfos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dgvPayInfos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPayInfos.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvPayInfos.RowTemplate.Height = 40;
            this.dgvPayInfos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPayInfos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPayInfos.ShowButtonColumns = null;
            this.dgvPayInfos.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvPayInfos.Size = new System.Drawing.Size(361, 108);
            this.dgvPayInfos.SummaryColumns = null;
            this.dgvPayInfos.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.SummaryHeaderBold = false;
            this.dgvPayInfos.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPayInfos.SummaryHeaderText = null;
            this.dgvPayInfos.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvPayInfos.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvPayInfos.SummaryRowVisible = true;
            this.dgvPayInfos.TabIndex = 7;
            // 
            // colFlow
            // 
            this.colFlow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colFlow.HeaderText = "序号";
            this.colFlow.Name = "colFlow";
            this.colFlow.ReadOnly = true;
            this.colFlow.Visible = false;
            this.colFlow.Width = 45;
            // 
            // colPayWayName
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayWayName.DefaultCellStyle = dataGridViewCellStyle4;
            this.colPayWayName.HeaderText = "支付方式";
            this.colPayWayName.Name = "colPayWayName";
            this.colPayWayName.ReadOnly = true;
            this.colPayWayName.Width = 145;
            // 
            // colPayAmt
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayAmt.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPayAmt.HeaderText = "付款金额";
            this.colPayAmt.Name = "colPayAmt";
            this.colPayAmt.ReadOnly = true;
            this.colPayAmt.Width = 70;
            // 
            // colPayWay
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colPayWay.DefaultCellStyle = dataGridViewCellStyle6;
            this.colPayWay.HeaderText = "colPayWay";
            this.colPayWay.Name = "colPayWay";
            this.colPayWay.ReadOnly = true;
            this.colPayWay.Visible = false;
            // 
            // colCardNo
            // 
            this.colCardNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCardNo.HeaderText = "卡号/券号";
            this.colCardNo.Name = "colCardNo";
            this.colCardNo.ReadOnly = true;
            // 
            // colIsNew
            // 
            this.colIsNew.HeaderText = "colIsNew";
            this.colIsNew.Name = "colIsNew";
            this.colIsNew.ReadOnly = true;
            this.colIsNew.Visible = false;
            // 
            // colPayType
            // 
            this.colPayType.HeaderText = "colPayType";
            this.colPayType.Name = "colPayType";
            this.colPayType.ReadOnly = true;
            this.colPayType.Visible = false;
            // 
            // colTransNo
            // 
            this.colTransNo.HeaderText = "colTransNo";
            this.colTransNo.Name = "colTransNo";
            this.colTransNo.ReadOnly = true;
            this.colTransNo.Visible = false;
            // 
            // pay_memo
            // 
            this.pay_memo.HeaderText = "备注";
            this.pay_memo.Name = "pay_memo";
            this.pay_memo.ReadOnly = true;
            this.pay_memo.Visible = false;
            // 
            // panelFrameEx5
            // 
            this.panelFrameEx5.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx5.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx5.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx5.Controls.Add(this.lblWaitPayAmt);
            this.panelFrameEx5.Controls.Add(this.panelFrameTitleEx15);
            this.panelFrameEx5.Controls.Add(this.lblMLAmt);
            this.panelFrameEx5.Controls.Add(this.panelFrameTitleEx14);
            this.panelFrameEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFrameEx5.Location = new System.Drawing.Point(0, 139);
            this.panelFrameEx5.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx5.Name = "panelFrameEx5";
            this.panelFrameEx5.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx5.ShowBorder = true;
            this.panelFrameEx5.Size = new System.Drawing.Size(361, 35);
            this.panelFrameEx5.TabIndex = 6;
            // 
            // lblWaitPayAmt
            // 
            this.lblWaitPayAmt.BackColor = System.Drawing.Color.White;
            this.lblWaitPayAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblWaitPayAmt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWaitPayAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWaitPayAmt.ForeColor = System.Drawing.Color.Black;
            this.lblWaitPayAmt.Location = new System.Drawing.Point(244, 1);
            this.lblWaitPayAmt.Name = "lblWaitPayAmt";
            this.lblWaitPayAmt.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblWaitPayAmt.Size = new System.Drawing.Size(116, 33);
            this.lblWaitPayAmt.TabIndex = 8;
            this.lblWaitPayAmt.Text = "0.00";
            this.lblWaitPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx15
            // 
            this.panelFrameTitleEx15.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx15.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx15.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx15.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx15.Location = new System.Drawing.Point(159, 1);
            this.panelFrameTitleEx15.Name = "panelFrameTitleEx15";
            this.panelFrameTitleEx15.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelFrameTitleEx15.Size = new System.Drawing.Size(85, 33);
            this.panelFrameTitleEx15.TabIndex = 7;
            this.panelFrameTitleEx15.Text = "待收金额:";
            this.panelFrameTitleEx15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMLAmt
            // 
            this.lblMLAmt.BackColor = System.Drawing.Color.White;
            this.lblMLAmt.BorderBottomColor = System.Drawing.Color.White;
            this.lblMLAmt.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMLAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMLAmt.ForeColor = System.Drawing.Color.Black;
            this.lblMLAmt.Location = new System.Drawing.Point(86, 1);
            this.lblMLAmt.Name = "lblMLAmt";
            this.lblMLAmt.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblMLAmt.Size = new System.Drawing.Size(73, 33);
            this.lblMLAmt.TabIndex = 10;
            this.lblMLAmt.Text = "0.00";
            this.lblMLAmt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFrameTitleEx14
            // 
            this.panelFrameTitleEx14.BackColor = System.Drawing.Color.White;
            this.panelFrameTitleEx14.BorderBottomColor = System.Drawing.Color.White;
            this.panelFrameTitleEx14.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFrameTitleEx14.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx14.ForeColor = System.Drawing.Color.Black;
            this.panelFrameTitleEx14.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx14.Name = "panelFrameTitleEx14";
            this.panelFrameTitleEx14.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.panelFrameTitleEx14.Size = new System.Drawing.Size(85, 33);
            this.panelFrameTitleEx14.TabIndex = 9;
            this.panelFrameTitleEx14.Text = "抹零金额:";
            this.panelFrameTitleEx14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameTitleEx5
            // 
            this.panelFrameTitleEx5.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.panelFrameTitleEx5.BorderBottomColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.panelFrameTitleEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx5.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx5.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx5.Name = "panelFrameTitleEx5";
            this.panelFrameTitleEx5.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx5.Size = new System.Drawing.Size(361, 26);
            this.panelFrameTitleEx5.TabIndex = 4;
            this.panelFrameTitleEx5.Text = "付款信息";
            this.panelFrameTitleEx5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmSnackPayNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 659);
            this.Controls.Add(this.pnlnfo);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.pnlKey);
            this.Controls.Add(this.pnlOtherPay);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmSnackPayNew";
            this.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Text = "结算";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmSnackPayNew_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlOtherPay, 0);
            this.Controls.SetChildIndex(this.pnlKey, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlnfo, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlOtherPay.ResumeLayout(false);
            this.pnlKey.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlNext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            this.pnlKeyBoard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.panelFrameEx3.ResumeLayout(false);
            this.panelFrameEx3.PerformLayout();
            this.pnlnfo.ResumeLayout(false);
            this.pnlSubInfo.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx13.ResumeLayout(false);
            this.panelFrameEx4.ResumeLayout(false);
            this.pnlPayInfo.ResumeLayout(false);
            this.panelEx7.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            this.panelFrameEx2.ResumeLayout(false);
            this.panelEx9.ResumeLayout(false);
            this.panelFrameEx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayInfos)).EndInit();
            this.panelFrameEx5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private MILELOR.Food.ControlEx.PanelEx pnlOtherPay;
        private MILELOR.Food.ControlEx.ButtonForImage butSFZFPay;
        /// <summary>
        /// The only payment button here with a Click handler.
        /// </summary>
        private MILELOR.Food.ControlEx.ButtonForImage btnVPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnBankPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnVipPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnWxPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnZfbPay;
        private MILELOR.Food.ControlEx.PanelEx pnlKey;
        private MILELOR.Food.ControlEx.PanelEx pnlLeft;
        /// <summary>
        /// Holds only the UserPayWay controls that LoadBankCard creates.
        /// </summary>
        private System.Windows.Forms.Panel pnlSelfPay;
        private MILELOR.Food.ControlEx.PanelEx pnlNext;
        private MILELOR.Food.ControlEx.ButtonEx btnNextPage;
        private MILELOR.Food.ControlEx.PanelEx pnlKeyBoard;
        private MILELOR.Food.ControlEx.ButtonEx btnAccount;
        private MILELOR.Food.ControlEx.ButtonEx btn3;
        private MILELOR.Food.ControlEx.ButtonEx btn6;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btn7;
        private MILELOR.Food.ControlEx.ButtonEx btn8;
        private MILELOR.Food.ControlEx.ButtonEx btn4;
        private MILELOR.Food.ControlEx.ButtonEx btn5;
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btn1;
        private MILELOR.Food.ControlEx.ButtonEx btn0;
        private MILELOR.Food.ControlEx.ButtonEx btn01;
        private MILELOR.Food.ControlEx.ButtonEx btn2;
        private MILELOR.Food.ControlEx.ButtonEx btn9;
        private MILELOR.Food.ControlEx.ButtonEx btn10;
        /// <summary>
        /// The four quick-key buttons are relabelled from GetQuickKeyLst when the form loads; the
        /// values shown here are only their defaults.
        /// </summary>
        private MILELOR.Food.ControlEx.ButtonEx btn100;
        private MILELOR.Food.ControlEx.ButtonEx btn20;
        private MILELOR.Food.ControlEx.ButtonEx btn50;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.BtnOnOff btnPrint;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx3;
        /// <summary>
        /// Filled with the outstanding amount or cleared on load, depending on a setting, and read
        /// by btnVPay_Click as the amount to pay.
        /// </summary>
        private MILELOR.Food.ControlEx.TextBoxEx txtPay;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx3;
        private MILELOR.Food.ControlEx.PanelEx pnlnfo;
        private MILELOR.Food.ControlEx.PanelEx pnlPayInfo;
        private MILELOR.Food.ControlEx.PanelEx pnlSubInfo;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx5;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx5;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblWaitPayAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx15;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblMLAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx14;
        /// <summary>
        /// Read-only grid; its hidden columns carry the way, card, type, trade number and memo,
        /// which GetPos_Pay reads back by column name.
        /// </summary>
        private MILELOR.Food.ControlEx.DataGridViewEx dgvPayInfos;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayWayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayWay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIsNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_memo;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx2;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblChange_Amt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx7;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblPaidAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx6;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx1;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx4;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblSaleAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx7;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx13;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblBuffetAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx17;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx1;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx lblAccountAmt;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx4;
    }
}
