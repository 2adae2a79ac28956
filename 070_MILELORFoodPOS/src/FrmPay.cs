/*
 * Runs the checkout screen for one order. The constructor takes the desk, the sale and the row
 * controls; Load moves those rows into the left panel, totals the sale details and any existing
 * payments, and sizes the quick-amount keys from the amount still due. Keypad and quick-amount
 * handlers edit txtPay, and Enter or the pay button checks that amount against system settings and
 * turns it into payment rows in the grid. Once the balance is covered, every grid row is saved
 * through BizSale.SavePay. The fields paid, change, payable and isOk carry state between these
 * steps, and settling (btnAccount) is allowed only after the saved status is "01" and nothing is
 * left to collect.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System.Drawing;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 付款功能
    /// </summary>
    public partial class FrmPay : Form
    {
        #region 属性
        /// <summary>
        /// Row controls supplied by the caller; LoadSaleDetail reparents each of them into
        /// pnlSaleDetail, so they leave whatever container held them before.
        /// </summary>
        List<UserItemFood> saleLists = null;
        bi_deskroom_statusParam deskInfo = null;
        PosSaleParam saleParam = null;
        /// <summary>
        /// Payment-way code written into colPayWay and used for the display name of every row that
        /// AddGridView adds; nothing in this form changes it, so all new payments carry this code.
        /// </summary>
        string payWay = "100";
        /// <summary>
        /// 应付金额
        /// </summary>
        private decimal payable { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        private decimal saleAmt { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        private decimal orgSaleAmt { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        private decimal paid { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        private decimal change { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        private decimal giveAmt { get; set; }
        /// <summary>
        /// 会员卡
        /// </summary>
        private string VipNo { get; set; }
        /// <summary>
        /// 交易号
        /// </summary>
        private string transNo { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        int iFlow = 1;

        //是否支付成功
        bool isOk = false;

        //卡号
        private string cardNo { get; set; }

        //结账方式
        SellWay sellWay = SellWay.SigleBill;
        vip_infoParam vipInfo = null;

        /// <summary>
        /// Single business object reused for quick-key amounts, saving payments and settling the
        /// bill.
        /// </summary>
        BizSale bizSale = new BizSale();

        //============================
        //临时
        //============================

        /// <summary>
        /// 这次输入的付款
        /// </summary>
        decimal tmpPayable = 0;
        /// <summary>
        /// 输入的字符
        /// </summary>
        string enterStr = string.Empty;
        /// <summary>
        /// Text of txtPay captured before a keypad digit is appended, used to reject a second
        /// decimal point.
        /// </summary>
        string payStr = string.Empty;
        /// <summary>
        /// False until the first keypad or quick-amount press, so the first press replaces the
        /// default "0.00" instead of appending to it.
        /// </summary>
        bool isFirst = false;
        #endregion
        #region 构造函数

        /// <summary>
        /// 付款功能
        /// </summary>
        /// <param name="deskInfo"></param>
        /// <param name="saleParam"></param>
        /// <param name="saleLists"></param>
        public FrmPay(bi_deskroom_statusParam deskInfo, PosSaleParam saleParam, List<UserItemFood> saleLists)
        {
            // This static switch turns off the WinForms cross-thread check for every form in the
            // process, not only this one, from this point on.
            Form.CheckForIllegalCrossThreadCalls = false;
            // Must run before the label assignments below, which dereference designer-created
            // fields.
            InitializeComponent();

            this.saleLists = saleLists;
            this.deskInfo = deskInfo;
            this.saleParam = saleParam;
            lblJh.Text = SysParam.Jh;
            // saleParam.master and deskInfo are dereferenced without a null check, so a null
            // argument throws here in the constructor rather than later in Load.
            lblSheetNo.Text = saleParam.master.sheet_no;
            lblSaleMan.Text = saleParam.master.oper_id;
            // Shows the desk as number followed by name in square brackets, for example
            // "05[Room]".
            lblDeskNo.Text = string.Format("{0}[{1}]", deskInfo.dr_no, deskInfo.dr_name);
        }
        #endregion

        #region 装载订单明细

        /// <summary>
        /// Adds every caller-supplied row control to pnlSaleDetail in list order; a null saleLists
        /// throws inside the try and is only logged, leaving the panel empty.
        /// </summary>
        private void LoadSaleDetail()
        {
            try
            {
                // When called off the UI thread the additions are marshalled through Invoke, which
                // blocks until the UI thread has added all rows.
                if (pnlSaleDetail.InvokeRequired)
                {
                    pnlSaleDetail.Invoke(new ThreadStart(delegate()
                    {
                        foreach (var item in saleLists)
                        {
                            pnlSaleDetail.Controls.Add(item);
                        }
                    }));
                }
                else
                {
                    foreach (var item in saleLists) pnlSaleDetail.Controls.Add(item);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion

        #region 窗体事件

        /// <summary>
        /// 装载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPay_Load(object sender, EventArgs e)
        {
            try
            {
                // Splits the pay area into two equal columns with 30 pixels of margin; with the
                // designer width of 586 each column becomes 278 wide and the info panel starts at
                // x = 298.
                pnlAmt.Width = pnlPayInfo.Width = (pnlPay.Width - 30) / 2;
                pnlPayInfo.Location = new Point(pnlAmt.Width + 20, 10);

                //装载订单
                LoadSaleDetail();
                //设置
                SetSalePayInfo();

                // Must follow SetSalePayInfo, because payable is only computed there; called
                // earlier it would size the quick keys from zero.
                SetQuickKey(payable);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 填充付款和金额
        /// </summary>
        private void SetSalePayInfo()
        {
            try
            {
                // A null sale skips all totals and leaves every label at its designer default.
                if (saleParam == null)
                {
                    return;
                }
                if (saleParam != null && saleParam.details != null)
                {
                    // The accumulating properties start at zero and are never reset here, so this
                    // method relies on being called once per form; a second call would double
                    // every total.
                    foreach (pos_detail detail in saleParam.details)
                    {
                        // Line amount is quantity times real price, for example 2 × 15.00 adds
                        // 30.00; the gift total below counts only lines with zero sold quantity
                        // and sell_way "C".
                        saleAmt = saleAmt + (Decimal)detail.sub_qty * (Decimal)detail.real_amt;
                        orgSaleAmt = orgSaleAmt + (Decimal)detail.org_amt;
                        //统计赠送金额
                        if (detail.sub_qty == 0 && detail.sell_way == "C") giveAmt = giveAmt + (Decimal)detail.real_amt * detail.give_qty;
                    }
                }

                lblSaleAmt.Text = saleAmt.ToString("0.00");
                lblPayAmt.Text = saleAmt.ToString("0.00");

                //填充付款信息
                if (saleParam != null && saleParam.posPays != null)
                {
                    // Rows loaded from earlier payments are marked colIsNew "0" so SaveSale can
                    // tell them from payments taken in this session.
                    foreach (pos_pay pay in saleParam.posPays)
                    {
                        int index = dgvPayInfos.Rows.Add();
                        dgvPayInfos.Rows[index].Cells["colFlow"].Value = GetFlowId();
                        dgvPayInfos.Rows[index].Cells["colPayWay"].Value = pay.pay_way;
                        dgvPayInfos.Rows[index].Cells["colPayWayName"].Value = BizCommon.GetPos_PayWayName(pay.pay_way); ;
                        dgvPayInfos.Rows[index].Cells["colPayAmt"].Value = Utils.ToDecimal(pay.pay_amt).ToString("0.00");
                        dgvPayInfos.Rows[index].Cells["colCardNo"].Value = pay.card_no;
                        dgvPayInfos.Rows[index].Cells["colTransNo"].Value = pay.trade_no;
                        dgvPayInfos.Rows[index].Cells["colPayType"].Value = pay.pay_type;
                        dgvPayInfos.Rows[index].Cells["colIsNew"].Value = "0";

                        // Moving the current cell to the latest row keeps the newest payment
                        // selected and scrolled into view.
                        dgvPayInfos.CurrentCell = dgvPayInfos.Rows[index].Cells["colPayAmt"];
                        //统计实付金额
                        if (pay.pay_type == "00") paid = paid + (decimal)pay.pay_amt;
                        //统计找零
                        else if (pay.pay_type == "01") change = change + (decimal)pay.pay_amt;
                    }
                }
                // Change rows are stored as negative amounts, so they reduce what counts as paid:
                // a 120.00 sale with 150.00 paid ("00") and -30.00 change ("01") leaves payable at
                // 0.
                payable = saleAmt - (paid + change);

                pnlPaid.Text = (paid + change).ToString("0.00");
                lblPayableAmt.Text = payable.ToString("0.00");
                // Status "01" marks an order that already has saved payments; the badge then says
                // whether the recomputed balance is zero.
                if (saleParam.master.pay_status == "01")
                {
                    lblPayStatus.Visible = true;
                    if (Utils.ToDecimal(lblPayableAmt.Text) == 0) lblPayStatus.Text = "已付完";
                    else lblPayStatus.Text = "未付完";
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmPay), ex); }
        }

        private void SetQuickKey(decimal payAmt)
        {
            try
            {
                // The list must hold at least four amounts; if it is shorter the indexing throws,
                // the buttons already set keep their new values and the rest keep designer values.
                List<decimal> keyLst = bizSale.GetQuickKeyLst(payAmt);
                // Tag is what btnnum2_Click copies into txtPay, so Tag and caption are kept
                // identical.
                btn100.Tag = btn100.ButtonText = keyLst[0].ToString();
                btn50.Tag = btn50.ButtonText = keyLst[1].ToString();
                btn20.Tag = btn20.ButtonText = keyLst[2].ToString();
                btn10.Tag = btn10.ButtonText = keyLst[3].ToString();
            }
            catch (Exception exp) { Log.WriteLog(typeof(FrmPay), exp); }
        }
        #endregion

        #region 按钮事件
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Both this button and the title-bar close button use this handler; setting
            // DialogResult on a modal form ends ShowDialog with Cancel.
            this.Hide();
            DialogResult = DialogResult.Cancel;
        }

        private void CloseFrm()
        {
            if (this != null)
            {
                // Close is marshalled to the UI thread when needed, since btnAccount_Click may
                // finish on another thread.
                if (this.InvokeRequired) this.Invoke(new ThreadStart(delegate { this.Close(); }));
                else this.Close();
            }
        }

        /// <summary>
        /// 按N，输入金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnnum_Click(object sender, EventArgs e)
        {
            try
            {
                // The box is cleared only before the first press; afterwards digits append to what
                // is there.
                if (!isFirst) txtPay.Text = "";
                // Uses the caption, not Tag, so the "00" key appends "00" and the "." key appends
                // a point.
                enterStr = ((ButtonEx)sender).ButtonText;
                payStr = txtPay.Text;
                //只允许输入一个小数点
                if (enterStr == "." && payStr.IndexOf(".") > -1) return;

                // A lone "0" is replaced rather than extended, so after statistics resets the box
                // to "0" pressing 5 gives "5", not "05".
                if (payStr == "0") txtPay.Text = enterStr;
                else txtPay.Text = payStr + enterStr;

                //设置光标的显示位置
                txtPay.SelectionStart = txtPay.Text.Length;
                // From now on presses append: starting at "0.00", pressing 5, ".", "." yields "5"
                // then "5." and the second point is ignored.
                isFirst = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        private void btnnum2_Click(object sender, EventArgs e)
        {
            try
            {
                // Quick-amount keys replace the whole entry with their Tag value instead of
                // appending.
                txtPay.Text = Utils.ToStringEx(((ButtonEx)sender).Tag);
                txtPay.SelectionStart = txtPay.Text.Length;
                isFirst = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        /// <summary>
        /// 删除付款金额的最后一位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes one character from the end; an empty box is left as is.
                if (txtPay.Text.Length > 0) txtPay.Text = txtPay.Text.Substring(0, txtPay.Text.Length - 1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEmpty_Click(object sender, EventArgs e)
        {
            // isFirst is left unchanged, so digits typed afterwards append to the empty text.
            txtPay.Text = "";
        }

        private void trmFocus_Tick(object sender, EventArgs e)
        {
            // Every 500 ms focus is pulled back to txtPay, so physical keyboard input and Enter
            // always reach its KeyDown handler.
            if (!txtPay.Focused) txtPay.Focus();
        }
        /// <summary>
        /// The already-paid check is a plain text comparison, so it only matches when the
        /// outstanding label reads exactly "0.00".
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            //检查是否已经付款
            if (lblPayableAmt.Text == "0.00")
            {
                MessageBoxEx.Show(this, "已经付款，不需要再次付款！");
            }
            else
            {
                // Unparseable input is taken as whatever Utils.TryDecimal returns; amounts above
                // 100000 need an extra confirmation.
                tmpPayable = Utils.TryDecimal(txtPay.Text);
                if (tmpPayable > 100000)
                {
                    DialogResult result = MessageBoxEx.ShowQuestion("金额过大是否继续?");
                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                }
                //判断付款金额是否大于等于应付金额
                if (tmpPayable < Utils.ToDecimal(lblPayableAmt.Text))
                    MessageBoxEx.Show(this, "付款金额不能小于待收金额");
                else
                    Pay();
            }


        }
        #endregion

        #region 付款
        /// <summary>
        /// 虚拟付款
        /// </summary>
        private void Pay()
        {
            //检查付款金额是否允许
            List<PayInfo> pays = null;

            try
            {
                // First phase: validate the entered amount, convert it to payment rows and, if
                // that covers the balance, recurse once into the save phase below.
                if (!isOk)
                {
                    Result r = validate();

                    if (!r.bResult)
                    {
                        // A failed rule shows its message and adds no row, so paid and the grid
                        // stay unchanged.
                        MessageBoxEx.Show(Utils.ToStringEx(r.oResult));
                        return;
                    }
                    // A passing result that still carries text is a warning that the cashier must
                    // confirm before any row is added.
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(r.oResult)))
                    {
                        DialogResult result = MessageBoxEx.ShowQuestion(Utils.ToStringEx(r.oResult));
                        if (result != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    //=============================
                    //统计付款金额和支付金额
                    //=============================
                    pays = statistics();

                    // Rows are added before saving, so a failed save leaves them in the grid and
                    // isOk stays true; the next pay click then goes straight to saving again.
                    AddGridView(pays);
                    if (isOk)
                        Pay();
                }
                else
                {
                    // Save phase: writes the master totals and all grid rows; btnPay is disabled
                    // only when the save succeeds.
                    BizResult r = SaveSale();
                    if (r.bResult)
                    {
                        btnPay.Enabled = false;
                        lblPayStatus.Visible = true;

                        AdDisplay(false, "0.00", "0.00", "", "0.00");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "支付失败，原因：" + r.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        private Result validate()
        {
            Result r = new Result();
            r.bResult = true;
            // Both settings come from system configuration; a missing posReceiptTimes is treated
            // as "0", while refundMoeny has no default.
            string refundMoeny = BizSystem.GetValue("refundMoeny");
            string posReceiptTimes = BizSystem.GetValue("posReceiptTimes");
            if (string.IsNullOrEmpty(posReceiptTimes))
            {
                posReceiptTimes = "0";
            }
            //付款金额等于0,并且应付金额不等于0
            if (tmpPayable == 0 && payable != 0)
            {
                // Zero input is accepted only when nothing is due.
                r.oResult = "请输入支付金额!";
                r.bResult = false;
                return r;
            }
            //付款金额不能输入小于应付金额.单位收银不能小于.挂账结账可以付款少于应付金额
            else if (payable - (tmpPayable + paid) > 0 && sellWay == SellWay.SigleBill
                || (payable - (tmpPayable + paid) < 0 && sellWay == SellWay.pickUp))
            {
                // For a short payment, "0" forbids it, "2" asks for confirmation, and any other
                // value passes with no message.
                if (posReceiptTimes == "0")
                {
                    r.oResult = "付款金额不能小于应付金额";
                    r.bResult = false;
                }
                else if (posReceiptTimes == "2")
                {
                    r.oResult = "多次收款,是否继续？";
                    r.bResult = true;
                }
                // Returning here means the change limit below is never checked for the same entry.
                return r;
            }
            //找零不能大于等于100.单位收银需要提醒
            else if (tmpPayable - payable >= 100 && sellWay == SellWay.SigleBill
                || tmpPayable - paid - payable <= -100 && sellWay == SellWay.pickUp)
            {
                // Change of 100 or more, for example 200.00 tendered on 58.00 due, gives 142.00;
                // "0" blocks it, "1" allows it silently, "2" asks first.
                if (refundMoeny == "0")
                {
                    r.oResult = "找零不能大于等于100";
                    r.bResult = false;
                }
                else if (refundMoeny == "1")
                {
                    r.oResult = null;
                    r.bResult = true;
                }
                else if (refundMoeny == "2")
                {
                    r.oResult = "找零大于等于100,是否继续？";
                    r.bResult = true;
                }
                return r;
            }
            // Reached only when no rule applies, returning success with no message.
            return r;
        }

        /// <summary>
        /// 付款明细添加行
        /// </summary>
        /// <param name="payInfos"></param>
        private void AddGridView(List<PayInfo> payInfos)
        {
            // Each new row is stamped with colIsNew "1" and with the current payWay, VipNo and
            // transNo fields, the same for every row in the batch.
            foreach (var item in payInfos)
            {
                int index = dgvPayInfos.Rows.Add();
                dgvPayInfos.Rows[index].Cells["colFlow"].Value = GetFlowId();
                dgvPayInfos.Rows[index].Cells["colPayWay"].Value = payWay;
                dgvPayInfos.Rows[index].Cells["colPayWayName"].Value = BizCommon.GetPos_PayWayName(payWay);
                dgvPayInfos.Rows[index].Cells["colPayAmt"].Value = item.Payable.ToString("0.00");
                dgvPayInfos.Rows[index].Cells["colCardNo"].Value = VipNo;
                dgvPayInfos.Rows[index].Cells["colTransNo"].Value = transNo;
                dgvPayInfos.Rows[index].Cells["colPayType"].Value = item.PayType;
                dgvPayInfos.Rows[index].Cells["colIsNew"].Value = "1";

                dgvPayInfos.CurrentCell = dgvPayInfos.Rows[index].Cells["colPayAmt"];
            }
        }
        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <returns></returns>
        private int GetFlowId()
        {
            // Returns one more than the highest colFlow in the grid, or 1 for an empty grid; rows
            // numbered 1, 2 and 4 give 5.
            int flowId = 1;
            int tmp = 0;
            if (dgvPayInfos.Rows.Count == 0) return flowId;
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                if (Utils.ToIntEx(dr.Cells["colFlow"].Value) > tmp)
                    tmp = Utils.ToIntEx(dr.Cells["colFlow"].Value);
            }
            flowId = tmp + 1;
            return flowId;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        private BizResult SaveSale()
        {
            // The old status is kept so it can be restored if saving fails.
            string oldPayStatus = saleParam.master.pay_status;
            saleParam.master.org_amt = orgSaleAmt;
            saleParam.master.pay_amt = saleAmt;
            saleParam.master.real_amt = saleAmt;
            // Rounding, service, free and order amounts are always written as zero, and both pay
            // and real amounts take the computed sale total.
            saleParam.master.ml_amt = 0;
            saleParam.master.service_amt = 0;
            saleParam.master.pay_status = "01";
            saleParam.master.free_amt = 0;
            saleParam.master.order_amt = 0;

            // The payment list is rebuilt from every grid row, old and new alike, so the grid is
            // the single source of what gets saved.
            saleParam.posPays = new List<pos_pay>();
            pos_pay pays = new pos_pay();
            BizResult r = new BizResult();
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                pays = new pos_pay();
                pays.sheet_no = saleParam.master.sheet_no;
                pays.sheet_sort = Utils.ToIntEx(dr.Cells["colFlow"].Value);
                pays.card_no = Utils.ToStringEx(dr.Cells["colCardNo"].Value);
                // Lets the save layer tell payments taken in this session from ones loaded from
                // earlier.
                pays.isNew = Utils.ToStringEx(dr.Cells["colIsNew"].Value) == "1";
                pays.oper_date = DateTime.Now;
                pays.pay_amt = Utils.ToDecimal(dr.Cells["colPayAmt"].Value);
                pays.pay_type = Utils.ToStringEx(dr.Cells["colPayType"].Value);
                pays.pay_way = Utils.ToStringEx(dr.Cells["colPayWay"].Value);
                pays.card_no = Utils.ToStringEx(dr.Cells["colCardNo"].Value);
                pays.softid = SysParam.softId;
                pays.trade_no = Utils.ToStringEx(dr.Cells["colTransNo"].Value);
                saleParam.posPays.Add(pays);
            }
            try
            {
                // An exception from SavePay still runs the finally block and then propagates to
                // Pay's catch, where it is only logged.
                r = bizSale.SavePay(saleParam);
            }
            finally
            {
                // On failure the status and the outstanding label are rolled back, but paid and
                // the added grid rows are not.
                if (r == null || !r.bResult)
                {
                    saleParam.master.pay_status = oldPayStatus;
                    lblPayableAmt.Text = payable.ToString("0.00");
                }
            }


            return r;
        }
        #endregion

        #region 数据统计

        private void AdDisplay(bool isShow, string yinsamt, string yishousamt, string daishou, string zhaol)
        {
        }

        /// <summary>
        /// 统计付款金额
        /// </summary>
        private List<PayInfo> statistics()
        {
            var payInfos = new List<PayInfo>();
            // Exact payment: one "00" row for the entered amount and isOk set, so Pay goes on to
            // save.
            if (payable - (tmpPayable + paid) == 0 && sellWay == SellWay.SigleBill
                || (payable - tmpPayable - paid == 0 && sellWay == SellWay.pickUp))
            {
                paid += tmpPayable;
                payInfos.Add(new PayInfo { Change = 0, Obligation = 0, Payable = tmpPayable, Paid = tmpPayable, PayType = "00", CardNo = cardNo });
                pnlPaid.Text = Utils.TryMath(paid);
                lblPayableAmt.Text = Utils.TryMath(payable - paid);
                isOk = true;
            }
            else if (payable - (tmpPayable + paid) > 0 && sellWay == SellWay.SigleBill
                || (payable - (tmpPayable + paid) < 0 && sellWay == SellWay.pickUp))
            {
                // Short payment: paid grows by the entered amount and isOk stays false, so the
                // order stays open for another payment.
                payInfos.Add(new PayInfo { Change = 0, Obligation = 0, Payable = payable - tmpPayable, Paid = tmpPayable, PayType = "00", CardNo = cardNo });
                paid += tmpPayable;
                pnlPaid.Text = Utils.TryMath(paid);
                lblPayableAmt.Text = Utils.TryMath(payable - paid);
                isOk = false;
            }
            else
            {
                // Overpayment: the tendered amount is booked as "00" and the difference as a
                // negative "01" change row; with 58.00 due and 100.00 tendered, change is -42.00
                // and paid ends at 58.00.
                paid += tmpPayable;

                change = payable - tmpPayable;
                payInfos.Add(new PayInfo { Change = 0, Obligation = 0, Payable = tmpPayable, Paid = tmpPayable, PayType = "00", CardNo = cardNo });
                // Change is computed from payable alone, without the earlier paid amount.
                if (change < 0)
                {
                    paid += change;
                    payInfos.Add(new PayInfo { Change = 0, Obligation = 0, Payable = change, Paid = change, PayType = "01", CardNo = cardNo });
                }
                pnlPaid.Text = Utils.TryMath(paid);
                lblPayableAmt.Text = Utils.TryMath(0);
                isOk = true;
            }
            // Resets the entry to "0" with its text selected, ready for the next amount.
            txtPay.Text = "0";
            txtPay.SelectAll();
            return payInfos;
        }
        #endregion

        #region 微信、支付宝的支付
        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWxPay_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZfbPay_Click(object sender, EventArgs e)
        {

        }

        #endregion
        #region 按钮事件

        private void btnAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // Settling needs both a saved payment status "01" and an outstanding label that
                // parses to zero.
                if (saleParam.master.pay_status != "01"
                    || Utils.ToDecimal(lblPayableAmt.Text) != 0)
                {
                    MessageBoxEx.Show("此单未付完款，不允许结账！");
                    return;
                }
                // Settles the order through the business layer; only a successful result closes
                // the form.
                BizResult bizResult = bizSale.SaveAccount(this.saleParam);

                if (bizResult.bResult)
                {
                    // DialogResult is set before closing, so a caller using ShowDialog sees OK.
                    DialogResult = DialogResult.OK;

                    CloseFrm();
                }
                else
                {
                    MessageBoxEx.Show("结账失败，失败原因：" + bizResult.errMsg);
                }

            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("结账失败，失败原因：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        /// <summary>
        /// 输入金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same path as the pay button; trmFocus keeps txtPay focused so the key
            // reaches here.
            if (e.KeyCode == Keys.Enter) btnPay_Click(sender, e);
        }

        private void btnVipPay_Click(object sender, EventArgs e)
        {
            // Shows the member dialog modally and disposes it on return; its result is not read
            // here.
            using (FrmVipInfo frm = new FrmVipInfo())
            {
                frm.ShowDialog();
            }
        }
    }
}
