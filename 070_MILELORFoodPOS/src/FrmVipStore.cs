/*
 * Adds or subtracts stored value on one member account. The member passed to the constructor fills
 * the labels on Load, payment methods are bound to cmbPayType, and a system setting decides
 * whether the bonus box can be edited. Entering a top-up amount runs GetPrice through
 * btnGive_Click to fill the bonus from tiered rules. btnSale_Click checks practice mode, the bonus
 * and the operator's permission, then hands off to AddStore or SubStore. These validate, ask for
 * confirmation and run OpStore on a Task, and NetResut prints, reports and closes on the UI
 * thread. butSFZFPay_Click is a second top-up path that charges through VPay first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Vpay;
using MILELOR.Food.POS.BLL.Vpay;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Payment;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmVipStore : Base.FormBase
    {
        /// <summary>
        /// Used only by VPay to send the charge request.
        /// </summary>
        private VPayController vPayController = new VPayController();
        private vip_infoParam vipInfo;
        /// <summary>
        /// Public so the caller can read the balance after the dialog closes with OK. Load sets it
        /// to spare plus total bonus; OpStore overwrites it with the balance after the operation.
        /// </summary>
        public decimal vip_store = 0;
        /// <summary>
        /// vipAmt is parsed from lblAmt in AddStore and SubStore before their Task starts, and
        /// OpStore reads it on the worker thread to compute the new balance. fullAmt and giveAmt
        /// are written here only by SubStore; AddStore and butSFZFPay_Click use locals of the same
        /// names.
        /// </summary>
        private decimal vipAmt = 0, fullAmt = 0, giveAmt = 0, leastAmt = 0;
        private BizVipSpareGive biz = new BizVipSpareGive();
        private BizVipFlow bizFlow = new BizVipFlow();
        /// <summary>
        /// Read on Load from the system setting "IsVipFullGive". Only the exact string "1" enables
        /// txtGive, both here and in the radio handlers.
        /// </summary>
        private string isEditFullGive = string.Empty;//是否可以修改赠送金额
        /// <summary>
        /// Window returned by ShowKeyborad for the remark box, kept so FormClosing can close it
        /// along with this form.
        /// </summary>
        private Form keyFrom;
        /// <summary>
        /// Set to false when an add or subtract starts. Set back to true when its Task finishes,
        /// when the operator declines the confirmation, or when butSFZFPay_Click catches an
        /// exception.
        /// </summary>
        bool isFinish = true;
        /// <summary>
        /// The member object must not be null, because Load dereferences it before anything else
        /// runs.
        /// </summary>
        public FrmVipStore(vip_infoParam _vipInfo)
        {
            InitializeComponent();
            vipInfo = _vipInfo;
        }

        private void FrmVipStore_Load(object sender, EventArgs e)
        {
           

            lblVipNo.Text = vipInfo.vip_no;
            lblVipName.Text = vipInfo.vip_name;
            // Balance shown is spare amount plus total bonus. For example, spare 100 and bonus 20
            // display as "120.00", and AddStore and SubStore later parse that text back into
            // vipAmt.
            vip_store = Convert.ToDecimal(vipInfo.spare_amt) + Convert.ToDecimal(vipInfo.totalgive_amt);
            lblAmt.Text = (Convert.ToDecimal(vipInfo.spare_amt) + Convert.ToDecimal(vipInfo.totalgive_amt)).ToString("0.00");
            // A member without a guaranteed minimum is shown with a minimum of 0.
            lblLeastAmt.Text = vipInfo.least_amt.GetValueOrDefault().ToString("0.00");
            // Loads every payment method for this softid. The combo shows pay_name and yields
            // pay_way as SelectedValue, which OnlinePayment and OpStore read.
            bi_payinfoParam param = new bi_payinfoParam();
            param.softid = SysParam.softId;
            param.is_All = true;
            PageQueryResult<bi_payinfoParam> pay = BizPay.GetPayInfoValue(param);
            cmbPayType.DisplayMember = "pay_name";
            cmbPayType.ValueMember = "pay_way";
            cmbPayType.DataSource = pay.LstResult;
            isEditFullGive = BizSystem.GetValue("IsVipFullGive");
            if (isEditFullGive == "1")
                txtGive.Enabled = true;
            else
                txtGive.Enabled = false;
            // rbtAdd starts checked in the designer, so the third-party pay panel is visible at
            // first and hidden only in subtract mode.
            pnlPay.Visible = rbtAdd.Checked;
            // Focus and selection let the operator type the amount straight away.
            txtStore.Focus();
            txtStore.SelectAll();
        }
        private void btnSale_Click(object sender, EventArgs e)
        {
            // In practice mode no stored-value change is allowed.
            if (SysParam.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }
            // An empty bonus box is filled by calling GetPrice directly, not through
            // btnGive_Click's Task, so the check below sees the computed value.
            if (string.IsNullOrWhiteSpace( txtGive.Text))
                GetPrice();
            if (txtGive.Text.ToDecimal() < 0)
            {
                MessageBoxEx.Show(this, "赠送金额不能小于0");
                return;
            }
            // Each direction checks the permission named by its radio button's Tag ("AddStore" or
            // "SubStore"). A refused check returns with no message from this method.
            if (rbtAdd.Checked)
            {
                string outMsg = string.Empty;
                bool bResult = AuthOper.Authorized(rbtAdd.Tag.ToStringEx(),ref outMsg);
                if (!bResult)
                {
                    return;
                }
                AddStore();
            }
            else if (rbtSub.Checked)
            {
                // Members flagged IsWMVip may be topped up but never reduced here.
                if (Model.Static.StaticModel.IsWMVip)
                {
                    MessageBoxEx.Show("微盟会员不能操作减少储值！");
                    return;
                }
                string outMsg = string.Empty;
                bool bResult = AuthOper.Authorized(rbtSub.Tag.ToStringEx(), ref outMsg);
                if (!bResult)
                {
                    return;
                }
                SubStore();
            }

    
        }
        /// <summary>
        /// Runs on a worker Task started by AddStore, SubStore or butSFZFPay_Click. It writes one
        /// flow record and then derives the new balance. oper_type is 0 for add and 1 for subtract,
        /// and a subtract passes negated amounts. payWay is only passed on to NetResut; the
        /// record's pay_way is read from the combo through Invoke, because the combo belongs to the
        /// UI thread.
        /// </summary>
        public void OpStore(string vipno, decimal fullAmt, decimal giveAmt, int oper_type, string payWay, string strRemark)
        {
            BizResult ret = null;
            try
            {
                // Pauses the worker thread for 50 ms before building the record.
                System.Threading.Thread.Sleep(50);
               
                vip_flowParam flow = new vip_flowParam();
                flow.softid = SysParam.softId;
                flow.vip_no = vipno;
                flow.branch_no = SysParam.BranchNo;
                flow.oper_id = SysParam.operId;
                flow.oper_type = oper_type.ToStringEx();
                flow.spare_cash = fullAmt;
                flow.jh_no = SysParam.Jh;
                flow.give_cash = giveAmt;
                flow.sheet_no = SysParam.DealNo;
                flow.pay_way = (string)Invoke(new Func<string>(() => cmbPayType.SelectedValue.ToStringEx()));
              
                // The text uses the signed sum. A subtract of 50 with no bonus reads "会员…储值加减-50".
                if (!string.IsNullOrWhiteSpace(strRemark))
                    flow.oper_txt = string.Format("会员{0}储值加减{1},{2}", vipno, (fullAmt + giveAmt), strRemark);
                else
                    flow.oper_txt = string.Format("会员{0}储值加减{1}", vipno, (fullAmt + giveAmt));
               
                // If Insert throws, ret stays null. The error is logged and shown through Invoke,
                // and NetResut then does nothing.
                ret = bizFlow.Insert((vip_flowParam)flow);
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmVipStore), ex); ;
                Invoke(new Action(() => MessageBoxEx.Show(this, "储值记录保存失败：" + ex.Message)));
            }
            // Math.Abs makes the direction depend only on oper_type, whatever the sign of the
            // amounts. Add 100 plus bonus 20 on a balance of 120 gives 240; subtract -50 plus 0 on
            // 120 gives 70. This runs even when the insert failed.
            if (oper_type == 0)
                vip_store = vipAmt + Math.Abs((fullAmt + giveAmt));
            else
                vip_store = vipAmt - Math.Abs((fullAmt + giveAmt));
            NetResut(ret, fullAmt, giveAmt, vip_store, payWay);
        }
        private void NetResut(BizResult ret, decimal fullAmt, decimal giveAmt, decimal spareAmt, string payWay)
        {
            // OpStore runs on a Task thread, so printing, messages and closing are marshalled back
            // to the UI thread. When the insert threw an exception, ret stays null, OpStore has
            // already shown the error and the dialog stays open.
            if (ret != null)
                Invoke(new System.Threading.ThreadStart(() =>
                {
                    // On a failed insert the service's errMsg is shown and the dialog stays open
                    // for another try.
                    if (ret.bResult)
                    {
                        // Printing depends on a local setting. The receipt uses the label texts
                        // and the combo's display text rather than its pay_way value.
                        bool isPrint = LocalConfig.IsPrintVipstore;
                        if (isPrint)
                        {
                            BizPrint bpr = new BizPrint();
                            bpr.PrintVip(lblVipNo.Text.ToStringEx(),
                                    lblVipName.Text.ToStringEx(),
                                    fullAmt,
                                    giveAmt,
                                    spareAmt,
                                    cmbPayType.Text.ToStringEx(),
                                    txtRemark.Text.ToStringEx());
                        }
                        MessageBoxEx.Show(this, "加减储值成功！");
                        // Setting OK before Close tells the caller that vip_store now holds the
                        // new balance.
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                        MessageBoxEx.Show(this, ret.errMsg);
                }));
        }
       
        /// <summary>
        /// Subtract path. It reads the amounts, takes the current balance and minimum from the
        /// labels, range-checks the amount (greater than 0, at most 250000), asks for confirmation
        /// and checks the minimum, then starts OpStore with negated amounts.
        /// </summary>
        private void SubStore()
        {
            fullAmt = this.txtStore.Text.ToDecimal();
            giveAmt = this.txtGive.Text.ToDecimal();

            string vipno = this.lblVipNo.Text;
            string strRemark = this.txtRemark.Text;
            var payWay = cmbPayType.Text;
            try
            {
                // Local that shadows the vip_store field; it holds the amount typed for this
                // subtraction.
                var vip_store = this.txtStore.Text.ToDecimal();
               
                vipAmt = lblAmt.Text.ToDecimal();
                leastAmt = lblLeastAmt.Text.ToDecimal();

                isFinish = false;
                if (vip_store > 0 && vip_store <= 250000)
                {
                    var dr = MessageBoxEx.ShowQuestion(string.Format("您确定给会员{0} 减 {1}储值吗？", vipno, vip_store));
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        // The amount plus bonus must not exceed the balance above the minimum.
                        // With a balance of 120 and a minimum of 20, 90 is allowed (90 ≤ 100) and
                        // 110 is refused.
                        if ((vip_store + giveAmt) > vipAmt - leastAmt)
                        {
                            MessageBoxEx.Show(this, "您减少储值后的余额，不能小于保底金额");
                            return;
                        }
                        // The Task is started and the operation log is written right away on the
                        // UI thread, without waiting for the flow insert. The log therefore
                        // records the attempt, not its outcome.
                        Task task = new Task(new Action(() =>
                       {
                           // Negated amounts with oper_type 1 make OpStore store negative cash and
                           // lower the balance.
                           OpStore(vipno, -vip_store, -giveAmt, 1, payWay, strRemark);
                           isFinish = true;
                       }));
                        task.Start();
                        var oper_log = new pos_log()
                        {
                            oper_type = 32.ToStringEx(),
                            oper_txt = string.Format("会员编号：{0}，储值减：-{1}", vipno, fullAmt),
                        };
                        BizLog.AddOperLog(oper_log);
                    }
                    else
                        isFinish = true;
                }
                else
                {
                    MessageBoxEx.Show(this, "储值输入范围>0,<=250000");
                    txtStore.SelectAll();
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmVipStore), ex);
            }
        }
        /// <summary>
        /// Add path. It uses the same range check and confirmation as SubStore, then runs
        /// OnlinePayment before starting OpStore with positive amounts and oper_type 0.
        /// </summary>
        private void AddStore()
        {
            decimal fullAmt = this.txtStore.Text.ToDecimal();
            decimal giveAmt = this.txtGive.Text.ToDecimal();
            string vipno = this.lblVipNo.Text;
            string strRemark = this.txtRemark.Text;
            var payWay = cmbPayType.Text;
            isFinish = false;
            try
            {
                vipAmt = lblAmt.Text.ToDecimal();
                if (fullAmt > 0 && fullAmt <= 250000)
                {
                    var dr = MessageBoxEx.ShowQuestion(string.Format("您确定给会员{0} 增加 {1}储值吗？", vipno, fullAmt));
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        // If the scan payment is not confirmed, nothing is written and the dialog
                        // stays open.
                        if (OnlinePayment() == false)
                        {
                            return;
                        }

                        Task task = new Task(new Action(() =>
                        {
                            OpStore(vipno, fullAmt, giveAmt, 0, payWay, strRemark);
                            isFinish = true;
                        }));
                        task.Start();
                        var oper_log = new pos_log()
                        {
                            oper_type = 31.ToStringEx(),
                            oper_txt = string.Format("会员编号：{0}，储值加：+{1}", vipno, fullAmt),
                        };
                        BizLog.AddOperLog(oper_log);
                    }
                    else
                        isFinish = true;
                }
                else
                {
                    MessageBoxEx.Show(this, "储值输入范围>0,<=250000");
                    txtStore.SelectAll();
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmVipStore), ex);
            }
        }
        /// <summary>
        /// Enter recomputes the bonus, then moves to the bonus box if it is editable, or else to
        /// the remark.
        /// </summary>
        private void txtStore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnGive_Click(sender, e);
                if (txtGive.Enabled)
                {
                    txtGive.Focus();
                    txtGive.SelectAll();
                }
                else
                {
                    txtRemark.Focus();
                    txtRemark.SelectAll();
                }
            }
        }
        /// <summary>
        /// Keyboard filter using ASCII codes: digits 48–57, backspace 8, and '.' 46 only while the
        /// text has no point yet. Every other key is swallowed. Text pasted in is not filtered
        /// here.
        /// </summary>
        private void txtStore_KeyPress(object sender, KeyPressEventArgs e)
        {
            int text = (int)e.KeyChar;
            if (text == 46 && this.txtStore.Text.IndexOf(".") > -1)
                e.Handled = true;
            if (text != 46 && (text < 48 || text > 57) && text != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shared by the button, Enter, F5 and leaving txtStore. An out-of-range amount shows the
        /// message and returns focus to txtStore without touching the bonus.
        /// </summary>
        private void btnGive_Click(object sender, EventArgs e)
        {
            decimal fullAmt = this.txtStore.Text.ToDecimal();
            if (fullAmt <= 0 || fullAmt > 250000)
            {
                MessageBoxEx.Show(this, "储值输入范围>0,<=250000");
                txtStore.Focus();
                txtStore.SelectAll();
                return;
            }
            // The bonus lookup is queued from a Task and runs on the UI thread.
            Task task = new Task(new Action(() =>
           {
               Invoke(new Action(GetPrice));
           }));
            task.Start();
        }
        /// <summary>
        /// Fills txtGive from the bonus tiers for the typed amount. The loop relies on the tiers
        /// coming back in ascending full_amt order. An exact match uses that tier's bonus.
        /// Otherwise the last tier below the amount applies, multiplied by floor(amount / tier)
        /// when dou_flag is "1". If the query fails, txtGive is left unchanged.
        /// </summary>
        private void GetPrice()
        {
            decimal fullamt = this.txtStore.Text.ToDecimal();
            vip_sparegive range = new vip_sparegive();
            range.softid = SysParam.softId;
            range.full_amt = fullamt;
            var rst = biz.GetSpareGive(range);
            if (rst.bResult)
            {
                List<vip_sparegive> dt = rst.LstResult;
                decimal give_amt = 0, givenum = 1;
                vip_sparegive pr = null;
                // Example: tiers 100→10 (dou_flag "1") and 500→80. For 250, pr becomes the 100
                // tier and the loop stops at 500; the multiplier is floor(2.5) = 2, so the bonus
                // is 20. For 50 the loop stops at once, pr stays null and the bonus is 0.
                foreach (vip_sparegive p in dt)
                {
                    if (p.full_amt == fullamt)
                    {
                       
                        this.txtGive.Text = p.give_amt.Value.ToString("0");
                        
                        return;
                    }
                    else if (fullamt < p.full_amt)
                        break;
                    pr = p;
                }
                if (pr != null)
                {
                    if (pr.dou_flag == "1")
                    {
                        givenum = Math.Floor((fullamt / pr.full_amt).Value);
                    }
                    give_amt = pr.give_amt.Value;
                }
                // The "0" format shows the bonus with no decimals, rounding any fraction.
                this.txtGive.Text = ((decimal)(give_amt * givenum)).ToString("0");
            }
        }

        /// <summary>
        /// Fires for both radios when the choice changes. It re-enables btnGive, applies the
        /// editable-bonus setting again and shows the pay panel when add is chosen.
        /// </summary>
        private void rbtAdd_CheckedChanged(object sender, EventArgs e)
        {
           
            txtGive.Enabled = btnGive.Enabled = true;

            if (isEditFullGive == "1")
                txtGive.Enabled = true;
            else
                txtGive.Enabled = false;
            if (rbtAdd.Checked)
                pnlPay.Visible = true;
        }

        private void rbtSub_CheckedChanged(object sender, EventArgs e)
        {
          
            txtGive.Enabled = btnGive.Enabled = true;
            if (isEditFullGive == "1")
                txtGive.Enabled = true;
            else
                txtGive.Enabled = false;
            // Third-party top-up has no meaning in subtract mode, so its panel is hidden.
            if (rbtSub.Checked)
                pnlPay.Visible = false;

        }

        private void btnexEse_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnKey_Click(object sender, EventArgs e)
        {
            // Numeric on-screen keypad writing into the top-up amount; btnKeyboard_Click does the
            // same for the bonus box.
            ShowKeyBorard.ShowNum(this, txtStore);
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtGive);
        }

        private void btnKeyboard2_Click(object sender, EventArgs e)
        {
            // Full on-screen keyboard for the remark. Its window is kept in keyFrom.
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtRemark);
        }

        private void FrmVipStore_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the remark keyboard, if one was opened, along with this form.
            ShowKeyBorard.CloseKeyBorad(keyFrom);
        }

        /// <summary>
        /// Shortcuts matching the button captions: F5 bonus lookup, F10 commit, Esc cancel.
        /// </summary>
        private void FrmVipStore_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    btnGive_Click(sender, e);
                    break;
                case Keys.F10:
                    btnSale_Click(sender, e);
                    break;
                case Keys.Escape:
                    btnexEse_Click(sender, e);
                    break;
            }
        }

        private void txtStore_Leave(object sender, EventArgs e)
        {
           
            // Leaving an empty amount box does nothing, so tabbing past it shows no range error.
            if (String.IsNullOrEmpty(this.txtStore.Text.Trim()))
            {
                return;
            }
            btnGive_Click(null, null);
        }

        

        private void txtStore_TextChanged(object sender, EventArgs e)
        {
           
        }

        #region 第三方支付

        /// <summary>
        /// 在线支付
        /// </summary>
        /// <returns></returns>
        private bool OnlinePayment()
        {
            // For four specific pay_way values, a scan-pay dialog must succeed for the txtStore
            // amount before anything is recorded. Every other method returns true with no external
            // step. Text that Convert.ToDecimal cannot parse throws here, and AddStore's catch
            // logs it.
            if (cmbPayType.SelectedValue.ToStringEx() == "105" || cmbPayType.SelectedValue.ToStringEx() == "104" || cmbPayType.SelectedValue.ToStringEx() == "106" || cmbPayType.SelectedValue.ToStringEx() == "110")
            {


                FrmPayScan dialog = new FrmPayScan("", "");
                dialog.payWay = cmbPayType.SelectedValue.ToStringEx();
                dialog.sheetNo = "";
                dialog.FindReadOnly = true;
                dialog.FindVipInfo = true;
                dialog.Payable = Convert.ToDecimal(txtStore.Text.ToStringEx());
                dialog.payAmt = Convert.ToDecimal(txtStore.Text.ToStringEx());
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    MessageBoxEx.Show("付款失败！");
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        #endregion

        private void butSFZFPay_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Second top-up path. It forces pay_way "110" into the combo so OpStore's Invoke reads it,
        /// and uses the add permission. It charges through VPay with no confirmation dialog and no
        /// OnlinePayment, then starts OpStore and writes the same add log as AddStore.
        /// </summary>
        private void butSFZFPay_Click(object sender, EventArgs e)
        {
            if (SysParam.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }
            string outMsg = string.Empty;
            bool bResult = AuthOper.Authorized(rbtAdd.Tag.ToStringEx(), ref outMsg);
            if (!bResult)
            {
                return;
            }
            string payWay = "110";
            // Setting SelectedValue here matters because OpStore reads pay_way from the combo, not
            // from its payWay argument.
            cmbPayType.SelectedValue = payWay;

            decimal fullAmt = this.txtStore.Text.ToDecimal();
            decimal giveAmt = this.txtGive.Text.ToDecimal();
            string vipno = this.lblVipNo.Text;
            string strRemark = this.txtRemark.Text;
            isFinish = false;
            if (fullAmt > 0 && fullAmt <= 250000)
            {
                try
                {
                    if (VPay(1, string.Empty))
                    {
                        Task task = new Task(new Action(() =>
                        {
                            OpStore(vipno, fullAmt, giveAmt, 0, payWay, strRemark);
                            isFinish = true;
                        }));
                        task.Start();
                        var oper_log = new pos_log()
                        {
                            oper_type = 31.ToStringEx(),
                            oper_txt = string.Format("会员编号：{0}，储值加：+{1}", vipno, fullAmt),
                        };
                        BizLog.AddOperLog(oper_log);
                    }
                    else
                    {

                        MessageBoxEx.Show("充值付款失败");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions thrown before the Task starts land here; isFinish is reset and
                    // the message is shown.
                    Utility.Log.WriteLog(this.GetType(), ex);
                    isFinish = true;
                    MessageBoxEx.Show("充值失败：" + ex.Message);
                }
            }

            else
            {
                MessageBoxEx.Show(this, "储值输入范围>0,<=250000");
                txtStore.SelectAll();
            }
        }
        /// <param name="Type">0.威支付 1.三方支付</param>
        /// <param name="PayCode"></param>
        /// <returns></returns>
        public bool VPay(int Type, string PayCode)
        {
            try
            {
                string flowNo = this.lblVipNo.Text + "-" + DateTime.Now.ToFileTime().ToString();
                MILELOR.Pay.Model.PayResultNew pr;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("支付类型：\t" + (Type == 0 ? "威支付" : "第三方支付"));
                sb.AppendLine("操作员：\t" + SysParam.operId);
                sb.AppendLine("机构号：\t" + SysParam.BranchNo);
                sb.AppendLine("交班单号：\t" + SysParam.DealNo);
                sb.AppendLine("销售单号：\t" + flowNo);
                sb.AppendLine("金额：\t\t" + "" + this.txtStore.Text.ToDecimal());
                sb.AppendLine("备注：\t\t充值支付");
                Utility.Log.WritePayLog(sb.ToString());
                var vPayModl = new VPayModl();
                vPayModl.posSaleParam = null;
                vPayModl.pay_code = PayCode;
                vPayModl.PayPrice = this.txtStore.Text.ToDecimal();
                vPayModl.intf_type = Type; //0.微支付 1.三方支付
                vPayModl.Type = 0; // .消费 1.退款 2.撤销
                pr = vPayController.VPayFormRefund(vPayModl);
                // A null result fails both null-conditional tests and returns false. Success needs
                // ret_code "1" together with pay_status 11.
                if (pr?.ret_code == "1" && pr?.pay_status == 11)//付款成功直接返回
                {
                    //记录销售
                    pos_t_vpay_sheetParam vpaysheet = new pos_t_vpay_sheetParam();
                    vpaysheet.softid = SysParam.softId;
                    vpaysheet.flow_no = flowNo;
                    vpaysheet.order_no = pr.order_no;
                    vpaysheet.platorderno = pr.pay_no;
                    vpaysheet.status_flag = pr.pay_status.ToStringEx();
                    vpaysheet.pay_amt = this.txtStore.Text.ToDecimal();
                    vpaysheet.oper_date = DateTimeEx.GetNowLongDate;
                    vpaysheet.pay_way = pr.pay_type.ToStringEx();
                    // Only the third-party type records its channel number in other1.
                    if (Type == 1)
                        vpaysheet.other1 = "三方支付通道编号：" + pr.tpc_no;
                    Log.WritePayLog(JsonHelp.ToString<pos_t_vpay_sheetParam>(vpaysheet));
                    BizVpay biz = new BizVpay();
                    biz.InsertVpay_sheet(vpaysheet);
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                // A thrown error is shown here and false is returned, so butSFZFPay_Click then
                // also shows its own failure message.
                Utility.Log.WriteLog(this.GetType(), "支付失败：" + ex.Message);
                MessageBoxEx.Show("支付失败：" + ex.Message);
                return false;
            }
        }
    }
}
