/*
 * Handles the payment side of the checkout control. It turns stored deposits and booking earnest
 * into payment rows, checks that the current operator holds the open shift, validates and tallies
 * each amount entered, and saves the sale once the bill is covered. The amount being entered
 * builds up in thisPayAmt and is weighed against accountAmt and the amount already paid, paidAmt;
 * statistics moves it into paidAmt, works out changeAmt and sets isOk. Pay drives the flow:
 * validate, then statistics, then AddGridView, which numbers rows through GetFlowId and merges
 * them through isExists. Once isOk is set, Pay runs again to call SaveSale and, on success, reset
 * the amounts. CheckDepositPay must run SetDefaultDepositAmt before reading deposits so that a
 * newly written deduction is shown and counted.
 */
namespace MILELOR.Food.POS
{
    using MILELOR.Food.Model;
    using MILELOR.Food.POS.BLL;
    using MILELOR.Food.POS.Device;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using MILELOR.Food.POS.Base;
    using MILELOR.Food.ControlEx;
    using MILELOR.Food.Model.DeskBooking;
    using MILELOR.Utility;

    public partial class UCtrlPay : UserControl
    {
        #region 押金处理

        /// <summary>
        /// 默认预存金额
        /// </summary>
        void SetDefaultDepositAmt()
        {
            // Returns without querying when no desk is loaded or LocalConfig.IsDefaultTakeOutPosit
            // is off; a blank sheet_no also leaves everything untouched.
            if (deskInfo == null) return;
            if (!LocalConfig.IsDefaultTakeOutPosit) return;

            if (!string.IsNullOrWhiteSpace(deskInfo.sheet_no))
            {
                pos_deposit para = new pos_deposit();
                para.bizType = BizType.QUERY;
                para.softid = SysParam.softId;
                para.oper_id = SysParam.operId;
                para.sheet_no = deskInfo.sheet_no;
                try
                {
                    var res = new BizPosDeposit().GetListPos_Deposit(para);
                    if (res?.LstResult?.Count > 0)
                    {
                        // Type "30" rows are the deductions this method writes, so finding any
                        // means the deduction was already made and a second run adds nothing; an
                        // empty query result skips everything too.
                        var lst = res.LstResult.FindAll(x => x.deposit_type == "30");
                        if (lst?.Count > 0)//已经付过，不需要再预存了
                        {

                        }
                        else
                        {
                            //默认预存
                            var dep = res.LstResult.Find(x => x.deposit_type == "10");
                            // Only the first type "10" row is used, and the deduction is written
                            // as its negative: a deposit of 200 becomes a type "30" row of -200
                            // with the same pay_way, so summing all rows for the sheet later nets
                            // to zero.
                            if (dep != null)
                            {
                                pos_deposit sdepositParam = new pos_deposit
                                {
                                    deposit_type = "30",
                                    deposit_amt = -dep.deposit_amt,
                                    pay_way = dep.pay_way,
                                    pay_sheet_no = deskInfo.sheet_no,
                                    print_time = 0,
                                    dr_no = deskInfo.dr_no
                                };

                                // SaveDeposit fills softid and sheet_no from deskInfo before
                                // inserting; the outcome is only logged inside it.
                                SaveDeposit(sdepositParam);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in the query or the insert is logged and swallowed, so the caller
                    // carries on with whatever rows exist.
                    Log.WriteLog(GetType(), ex);
                }
            }
        }

        BizResult SaveDeposit(pos_deposit SaveModel)
        {
            BizResult res = new BizResult();
            // Overwrites softid and sheet_no on the passed model with the loaded desk's values, so
            // callers need not set them, but deskInfo must be non-null here.
            SaveModel.softid = deskInfo.softid;
            SaveModel.sheet_no = deskInfo.sheet_no;

            res = new BizPosDeposit().Insert(SaveModel);
            // Success and failure are both only logged together with errMsg; the caller decides
            // from the returned bResult.
            if (!res.bResult)
            {
                Log.WriteLog(this.GetType(), "扣押金失败");
                Log.WriteLog(GetType(), res.errMsg);
            }
            else
            {
                Log.WriteLog(this.GetType(), "扣押金成功");
                Log.WriteLog(GetType(), res.errMsg);
            }
            return res;
        }

        /// <summary>
        /// 订金作为付款方式显示
        /// </summary>
        void BookDeskAmtPay()
        {
            if (deskInfo == null) return;

            //订金
            if ((deskInfo.earnest_amt != null && deskInfo.earnest_amt > 0))
            {
                // Falls back to "100" when no booking master is found for the sale's sheet_no,
                // otherwise takes the first master's pay_way; saleParam.master must be loaded for
                // the lookup.
                string payWay = "100";//默认现金
                bi_bookingdesk_masterParam para = new bi_bookingdesk_masterParam();
                para.sale_sheet_no = saleParam.master.sheet_no;
                PageQueryResult<bi_bookingdesk_masterParam> bookingMasterRes = bizDeskBook.GetDesk_MasterBySaleSheeNo(para);
                if (bookingMasterRes.LstResult != null && bookingMasterRes.bResult && bookingMasterRes.LstResult.Count > 0)
                {
                    payWay = bookingMasterRes.LstResult[0].pay_way;
                }              
                // The earnest counts toward thisPayAmt, the amount statistics later tallies
                // against accountAmt; an earnest_amt of 50 adds 50 and shows as a "50.00" row with
                // pay type "03".
                thisPayAmt += Convert.ToDecimal(deskInfo.earnest_amt);
                int rowIndex = dgvPayInfos.Rows.Add();
                dgvPayInfos.Rows[rowIndex].Cells["colFlow"].Value = GetFlowId();
                dgvPayInfos.Rows[rowIndex].Cells["colPayWay"].Value = payWay;
                dgvPayInfos.Rows[rowIndex].Cells["colPayWayName"].Value = "定金";
                dgvPayInfos.Rows[rowIndex].Cells["colPayAmt"].Value = Utils.ToDecimal(deskInfo.earnest_amt).ToString("0.00");
                dgvPayInfos.Rows[rowIndex].Cells["colCardNo"].Value = string.Empty;
                dgvPayInfos.Rows[rowIndex].Cells["colTransNo"].Value = string.Empty;
                dgvPayInfos.Rows[rowIndex].Cells["colPayType"].Value = "03";
                dgvPayInfos.Rows[rowIndex].Cells["colIsNew"].Value = "1";
                dgvPayInfos.Rows[rowIndex].Cells["oper_id"].Value = SysParam.operId;
                // Moving the current cell to the amount column leaves the new row selected for
                // editing.
                dgvPayInfos.CurrentCell = dgvPayInfos.Rows[rowIndex].Cells["colPayAmt"];
            }
        }

        decimal GetYsDeposit()
        {
            decimal val = 0.00M;
            // A null desk, a blank sheet_no or any exception during the query all give 0.
            if (deskInfo == null) return val;
            if (!string.IsNullOrWhiteSpace(deskInfo.sheet_no))
            {
                BizPosDeposit bizPosDeposit = new BizPosDeposit();
                pos_deposit param = new pos_deposit();
                param.bizType = BizType.QUERY;
                param.softid = SysParam.softId;
                param.oper_id = SysParam.operId;
                param.sheet_no = deskInfo.sheet_no;
                try
                {
                    PageQueryResult<pos_deposit> res = bizPosDeposit.GetLst(param);//查历史库不要了
                    // Sums every deposit row for the sheet, the negative type "30" deductions
                    // included, so a 200 deposit that was already deducted nets to 0; a null list
                    // throws inside the try and also yields 0.
                    val = res.LstResult.Sum(x => x.deposit_amt);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
            }
            return val;
        }

        void CheckDepositPay()
        {
            if (deskInfo == null) return;

            if (!string.IsNullOrWhiteSpace(deskInfo.sheet_no))
            {
                // Runs the default deduction first so the type "30" row it may insert is already
                // counted in the sum below and returned by the query after it.
                SetDefaultDepositAmt();
                decimal depoSit = GetYsDeposit();
                // A net deposit of zero or less is shown as "0.00".
                if (depoSit > 0)
                {
                    txtYSDeposit.Text = depoSit.ToString("0.00");
                }
                else
                {
                    txtYSDeposit.Text = "0.00";
                }

                pos_deposit para = new pos_deposit();
                para.bizType = BizType.QUERY;
                para.softid = SysParam.softId;
                para.oper_id = SysParam.operId;
                para.sheet_no = deskInfo.sheet_no;
                PageQueryResult<pos_deposit> res = new BizPosDeposit().GetListPos_Deposit(para);
                if (res != null && res.LstResult != null && res.LstResult.Count > 0)
                {
                    List<pos_deposit> lst = res.LstResult.FindAll(x => x.deposit_type == "30");
                    if (lst != null && lst.Count > 0)//已经付过，不需要再预存了
                    {
                        // Each type "30" row becomes a payment row: its absolute amount is added
                        // to thisPayAmt, so -200 adds 200. Pay way defaults to "100" and the name
                        // to "现金" when blank, pay type is "01", and the deposit's pay_sheet_no
                        // serves as the transaction number.
                        foreach (pos_deposit dep in lst)
                        {
                            string payway = string.IsNullOrWhiteSpace(dep.pay_way) ? "100" : dep.pay_way;
                            string PayWayName = string.IsNullOrWhiteSpace(dep.pay_way_name) ? "现金" : dep.pay_way_name;

                            thisPayAmt += Convert.ToDecimal(Math.Abs(dep.deposit_amt));

                            int rowIndex = dgvPayInfos.Rows.Add();
                            dgvPayInfos.Rows[rowIndex].Cells["colFlow"].Value = GetFlowId();
                            dgvPayInfos.Rows[rowIndex].Cells["colPayWay"].Value = payway;
                            dgvPayInfos.Rows[rowIndex].Cells["colPayWayName"].Value = PayWayName;
                            dgvPayInfos.Rows[rowIndex].Cells["colPayAmt"].Value = Utils.ToDecimal(Math.Abs(dep.deposit_amt)).ToString("0.00");
                            dgvPayInfos.Rows[rowIndex].Cells["colCardNo"].Value = string.Empty;
                            dgvPayInfos.Rows[rowIndex].Cells["colTransNo"].Value = dep.pay_sheet_no;
                            dgvPayInfos.Rows[rowIndex].Cells["colPayType"].Value = "01";
                            dgvPayInfos.Rows[rowIndex].Cells["colIsNew"].Value = "1";
                            dgvPayInfos.Rows[rowIndex].Cells["pay_memo"].Value = "押金";
                            dgvPayInfos.Rows[rowIndex].Cells["oper_id"].Value = dep.oper_id;
                            dgvPayInfos.CurrentCell = dgvPayInfos.Rows[rowIndex].Cells["colPayAmt"];
                        }
                    }
                    else
                    {
                        if (IsPreDeposit) return;

                        IsPreDeposit = false;
                    }
                }
            }
        }

        #endregion

        void SetQuickKey(decimal payAmt)
        {
            try
            {
                // Expects at least four quick amounts; a shorter list throws when indexed, which
                // is caught and logged, and the later buttons keep their previous values.
                List<decimal> lstDec = bizSale.GetQuickKeyLst(payAmt);
                this.btn100.Tag = this.btn50.Tag = this.btn20.Tag = this.btn10.Tag = "quickkey";
                String str;
                // Each button gets the same amount as both its buttonValue and its visible text.
                this.btn100.buttonValue = this.btn100.ButtonText = str = lstDec[0].ToString();
                this.btn50.buttonValue = this.btn50.ButtonText = str = lstDec[1].ToString();
                this.btn20.buttonValue = this.btn20.ButtonText = str = lstDec[2].ToString();
                this.btn10.buttonValue = this.btn10.ButtonText = str = lstDec[3].ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 支付点击
        /// </summary>
        void Pay()
        {
            string errMsg = string.Empty;
            List<PayInfo> payInfos = null;
            try
            {
                //验证是否当班
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    //查询班次信息
                    var deals = bizDeal.GetDealNow().LstResult;
                    // Only the first open shift is examined: if it belongs to another operator
                    // checkout is blocked, otherwise its deal_no is adopted.
                    if (deals != null && deals.Count > 0)
                    {
                        foreach (pos_deal deal in deals)
                        {
                            if (deal.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", deal.oper_id));
                                return;
                            }
                            else
                            {
                                SysParam.DealNo = deal.deal_no;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no open shift the shift dialog is shown modally; whether it
                        // produced a DealNo is checked right after these branches.
                        FrmDealNow frm = new FrmDealNow();
                        frm.ShowDialog();
                    }
                }
                else
                {
                    //查询班次信息
                    var deals = bizDeal.GetDealNow().LstResult;
                    if (deals != null && deals.Count > 0)
                    {
                        foreach (pos_deal deal in deals)
                        {
                            // Even with a DealNo already set, the first open shift is still
                            // checked, so another operator's unclosed shift blocks checkout;
                            // DealNo itself is not changed here.
                            if (deal.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", deal.oper_id));
                                return;
                            }
                            break;
                        }
                    }
                }
                //点了交班之后，需要重新再判断一次，是否成功
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    // Reached when DealNo is still blank, for example after the shift dialog was
                    // closed without a shift being started.
                    MessageBoxEx.Show(string.Format("操作员[{0}]还未当班，必须当班以后才允许结账", SysParam.operId));
                    return;
                }

                //统计金额
                if (!isOk)
                {
                    //验证是否可继续支付
                    Result res = validate();
                    // validate signals a hard stop with bResult false, or a question with bResult
                    // true and a non-empty message; Cancel on the question aborts, OK goes on.
                    if (!res.bResult)
                    {
                        MessageBoxEx.Show(Utils.ToStringEx(res.oResult));
                        return;
                    }
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(res.oResult)))
                    {
                        DialogResult dlgRst = MessageBoxEx.ShowQuestion(Utils.ToStringEx(res.oResult));
                        if (dlgRst == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    // statistics folds thisPayAmt into paidAmt and sets isOk once the amount due
                    // is covered; its entries are then written to the grid.
                    payInfos = statistics();
                    AddGridView(payInfos);

                    OperAddLog(payInfos);
                    if (isOk)
                    {
                        // When this entry covered the bill, Pay calls itself and now takes the
                        // save branch, so one click both records the last payment and saves the
                        // sale; the inner finally re-enables the button before the outer one does
                        // so again.
                        Pay();
                    }
                }
                else
                {
                    // Disabled while saving so a second click can't start another save; the
                    // finally block re-enables it on every path.
                    btnAccount.Enabled = false;
                    BizResult res = SaveSale();
                    if (res.bResult)
                    {
                        #region 显示顾客界面

                        MILELOR.Food.POS.Base.FrmPayDisplay frm = new MILELOR.Food.POS.Base.FrmPayDisplay();
                        frm.pay = lblPaidAmt.Text;
                        frm.zhaol = changeAmt.ToString("0.00");

                        string curInfo = string.Empty;
                        pos_log pLog = new pos_log
                        {
                            oper_type = Utils.ToStringEx((int)LogType.Pay),
                            sheet_no = sheetNo,
                            oper_txt = string.Format("结算完成，应收：{0}，实收：{1}，找零：{2}{3}", 
                                                        lblAccountAmt.Text,//应收
                                                        frm.pay,//实收
                                                        frm.zhaol,//找零
                                                        curInfo)
                        };
                        // The log text takes due, paid and change from the labels; curInfo stays
                        // empty.
                        POS.BLL.BizLog.AddOperLog(pLog);

                        frm.ShowDialog();
                        // EventPayFinishResult receives the sale's dr_no only after the customer
                        // display form is closed.
                        if (EventPayFinishResult != null)
                            EventPayFinishResult(saleParam.master.dr_no);
                        #endregion

                        string Dis = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;

                        // The change goes to the pole display only when a device is selected and
                        // its name isn't "none" in any letter case.
                        if (Dis.Trim() != "" && Dis.ToLower().Trim() != "none")
                        {
                            display_info disPaream = new display_info();
                            disPaream.disCmd = DisCmd.DisLeft;
                            disPaream.disText = new string[] { changeAmt.ToString("0.00") };
                            Display.SendDis(disPaream);
                        }

                        #region 退储值卡金额
                        LoadBankCard();
                        #endregion

                        // Clears all amounts, resets payWay to "100" and empties the grid and card
                        // number so the next sale starts fresh; isOk is not reset here.
                        this.thisPayAmt = this.paidAmt = this.changeAmt = this.mlAmt = accountAmt = saleAmt = 0.00M;
                        payWay = "100";
                        lblPaidAmt.Text = "0";
                        lblMLAmt.Text = "0.00";
                        lblChange_Amt.Text = "0";
                        dgvPayInfos.Rows.Clear();
                        this.cardNo = string.Empty;

                        // When related desks exist the operator may call up the first one; Cancel
                        // returns before SetPayStatus runs, though the finally block still
                        // re-enables the button.
                        if (sourceDrNo?.Count > 0)
                        {
                            var drNo = sourceDrNo.FirstOrDefault();
                            DialogResult dlgRst = MessageBoxEx.ShowQuestion("发现相关联桌台：【" + drNo?.dr_name + "】,是否调出桌台？");
                            if (dlgRst == DialogResult.Cancel)
                            {
                                return;
                            }
                            if (EventResultDeskInfo != null)
                            {
                                EventResultDeskInfo(drNo);
                            }
                        }
                    }
                    else
                    {
                        // This one message, that the desk data changed and will be refreshed, is
                        // not shown again as a payment failure.
                        if (res.errMsg != "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！")
                        {
                            MessageBoxEx.Show("支付失败，原因：" + res.errMsg);
                        }
                    }
                    //至支付成功时更改状态
                    SetPayStatus();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                btnAccount.Enabled = true;
            }
        }

        void SetPayStatus()
        {
            // The pay status label is visible only when a loaded sale master has pay_status "01".
            if (saleParam != null && saleParam.master != null && saleParam.master.pay_status == "01")
            {
                lblPayStatus.Visible = true;
            }
            else
            {
                lblPayStatus.Visible = false;
            }

        }

        void AddGridView(List<PayInfo> payInfos)
        {
            foreach (PayInfo p in payInfos)
            {
                //防止无法支付的情况
                if (String.IsNullOrWhiteSpace(p.PayType))
                {
                    // A blank PayType ends the whole loop; entries before it are already in the
                    // grid.
                    MessageBoxEx.Show("付款方式错误，请重试！");
                    return;
                }
                // isExists gets the payWay field and the entry's CardNo, but the row to merge into
                // is then matched on the cardNo field; on a match the entry's Paid is added to
                // that row's amount.
                if (isExists(payWay, p.CardNo))
                {
                    foreach (DataGridViewRow dr in dgvPayInfos.Rows)
                    {
                        if (payWay == Utils.ToStringEx(dr.Cells["colPayWay"].Value)
                            && cardNo == Utils.ToStringEx(dr.Cells["colCardNo"].Value))
                        {
                            // The sum is stored as a decimal rather than the "0.00" string that
                            // new rows hold.
                            dr.Cells["colPayAmt"].Value = Utils.ToDecimal(dr.Cells["colPayAmt"].Value) + p.Paid;
                            break;
                        }
                    }
                }
                else
                {
                    // Every other entry gets a new row. For pay way "102", Cmpy_no replaces the
                    // card number and Cus_Man fills the memo. The change entry from statistics
                    // also lands here, so a change of -12 gives a -12.00 row with pay type "00".
                    int rowIndex = dgvPayInfos.Rows.Add();
                    dgvPayInfos.Rows[rowIndex].Cells["colFlow"].Value = GetFlowId();
                    dgvPayInfos.Rows[rowIndex].Cells["colPayWay"].Value = payWay;
                    dgvPayInfos.Rows[rowIndex].Cells["colPayWayName"].Value = BizCommon.GetPos_PayWayName(payWay);
                    dgvPayInfos.Rows[rowIndex].Cells["colPayAmt"].Value = p.Paid.ToString("0.00");
                    dgvPayInfos.Rows[rowIndex].Cells["colCardNo"].Value = payWay == "102" ? Cmpy_no : p.CardNo;
                    dgvPayInfos.Rows[rowIndex].Cells["colTransNo"].Value = transNo;
                    dgvPayInfos.Rows[rowIndex].Cells["colPayType"].Value = p.PayType;
                    dgvPayInfos.Rows[rowIndex].Cells["colIsNew"].Value = "1";
                    dgvPayInfos.Rows[rowIndex].Cells["pay_memo"].Value = payWay == "102" ? Cus_Man : "";
                    dgvPayInfos.Rows[rowIndex].Cells["oper_id"].Value = p.oper_id;
                    dgvPayInfos.CurrentCell = dgvPayInfos.Rows[rowIndex].Cells["colPayAmt"];
                }
            }
        }

        bool isExists(string payWay, string cardNo)
        {
            bool isTrue = false;
            // Only pay way "103" with a non-blank card number can report a match, when some row
            // holds that same way and card; for any other pay way the result is false, so each
            // payment gets its own row.
            if (string.IsNullOrWhiteSpace(cardNo)) return isTrue;
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                if (payWay == "103")
                {
                    if (payWay == Utils.ToStringEx(dr.Cells["colPayWay"].Value) && cardNo == Utils.ToStringEx(dr.Cells["colCardNo"].Value))
                    {
                        isTrue = true;
                    }
                }
            }
            return isTrue;
        }


        /// <summary>
        /// 流水号码
        /// </summary>
        /// <returns></returns>
        int GetFlowId()
        {
            int flowId = 1;
            int maxFlowId = 0;
            // An empty grid gives 1 without updating count; the callers shown add the row first,
            // so the grid holds at least that new row, whose blank colFlow reads as 0.
            if (dgvPayInfos.Rows.Count == 0) return flowId;
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                // A nonzero count above the running maximum wins, and only otherwise is the row's
                // colFlow compared. With count 5 and rows numbered 1, 2 plus a new blank row the
                // result is 6, so numbers keep rising past removed rows while count holds its
                // value.
                if (count != 0 && count > maxFlowId)
                {
                    maxFlowId = count;
                }
                else if (Utils.ToIntEx(dr.Cells["colFlow"].Value) > maxFlowId)
                {
                    maxFlowId = Utils.ToIntEx(dr.Cells["colFlow"].Value);
                }
            }
            flowId = maxFlowId + 1;
            // The issued number is kept in count for the next call.
            count = flowId;
            return flowId;
        }

        void OperAddLog(List<PayInfo> payInfos)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        Result validate()
        {
            //20170216 加载参数修改为系统变量
            string payRes = BizSystem.GetValue("refundMoeny", false);

            //0不能足额支付2可以足额 小于应收亏损(整单折扣导致金额不能被应收整除的情况)
            string receiptTimes = BizSystem.GetValue("posReceiptTimes", false);
            // posReceiptTimes defaults to "0" when missing; refundMoeny has no default, so a
            // missing value matches none of its cases below.
            if (string.IsNullOrEmpty(receiptTimes))
            {
                receiptTimes = "0";
            }


            Result res = new Result();
            // Valid by default: any case not matched below returns bResult true with no message,
            // which Pay takes as go-ahead without prompting.
            res.bResult = true;
            //支付金额异常
            if (thisPayAmt == 0 && accountAmt != 0 && paidAmt == 0 && !PosConfig.PosInstance.itemSetup.isBar)
            {
                // A nonzero bill with nothing entered and nothing yet paid is refused, except in
                // bar mode (itemSetup.isBar).
                res.oResult = "请输入支付金额!";
                res.bResult = false;
                return res;
            }
            else if (accountAmt - (thisPayAmt + paidAmt) > 0)
            {
                #region 收款次数处理

                // Underpayment: receiptTimes "0" refuses it for both trades, and "2" asks before
                // accepting except for CoffeeMachine, where it passes silently; any other value
                // accepts without a prompt. Due 100 with 60 tendered and "2" set, for instance,
                // asks.
                if (SysParam.Trade == PosTrade.CoffeeMachine)
                {
                    if (receiptTimes == "0")//0为一次收款
                    {
                        res.oResult = "付款金额不能小于应付金额";
                        res.bResult = false;
                    }
                }
                else
                {
                    if (receiptTimes == "0")//0为一次收款
                    {
                        res.oResult = "付款金额不能小于应付金额";
                        res.bResult = false;
                    }
                    else if (receiptTimes == "2")//2为多次收款
                    {
                        res.oResult = "多次收款,是否继续？";
                        res.bResult = true;
                    }
                }

                #endregion
                return res;
            }
            else if (paidAmt + thisPayAmt - accountAmt >= 100)
            {
                // Overpayment by 100 or more: refundMoeny "0" refuses, "1" allows silently and "2"
                // asks; due 88 with 200 tendered gives change 112 and falls here. Other values
                // pass silently.
                if (payRes == "0")
                {
                    res.oResult = "找零不能大于等于100";
                    res.bResult = false;
                }
                else if (payRes == "1")
                {
                    res.oResult = null;
                    res.bResult = true;
                }
                else if (payRes == "2")
                {
                    res.oResult = "找零大于等于100,是否继续？";
                    res.bResult = true;
                }
                return res;
            }
            return res;
        }

        List<PayInfo> statistics()
        {
            List<PayInfo> payInfos = new List<PayInfo>();
            // Exact cover, for example due 100, paid 40 and an entry of 60 leaving 0: paidAmt
            // becomes 100, one "01" entry of 60 is produced and isOk is set.
            if (accountAmt - (thisPayAmt + paidAmt) == 0)
            {
                this.paidAmt += thisPayAmt;

                payInfos.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = thisPayAmt,
                    Paid = thisPayAmt,
                    PayType = "01",
                    CardNo = cardNo,
                    oper_id = SysParam.operId
                });

                lblPaidAmt.Text = Utils.TryMath(this.paidAmt);
                lblWaitPayAmt.Text = Utils.TryMath(accountAmt - paidAmt);

                isOk = true;
            }
            else if (accountAmt - (thisPayAmt + paidAmt) > 0)//没有找零的情况下，找零包括积分抵消金额，券抵消金额，抹零，储值卡找零等
            {
                // Partial payment, for example due 100, nothing paid, entry 60: Payable is 100 -
                // 60 = 40 with earlier payments not subtracted, Paid is 60, paidAmt 60, 40 is left
                // to pay, and isOk false makes Pay stop after recording.
                payInfos.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = accountAmt - thisPayAmt,
                    Paid = thisPayAmt,
                    PayType = "01",
                    CardNo = cardNo,
                    oper_id = SysParam.operId
                });
                this.paidAmt += thisPayAmt;
                lblPaidAmt.Text = Utils.TryMath(this.paidAmt);
                lblWaitPayAmt.Text = Utils.TryMath(accountAmt - paidAmt);
                isOk = false;
            }
            else if (thisPayAmt > 0 || paidAmt > 0)
            {
                // Overpayment: changeAmt is accountAmt - paidAmt and so negative; due 88 with an
                // entry of 100 gives paidAmt 100, a "01" entry of 100 and a "00" change entry of
                // -12, with isOk true. A zero entry produces only the change entry.
                paidAmt += thisPayAmt;
                //找零金额重新统计
                changeAmt = accountAmt - paidAmt;
                if (thisPayAmt != 0)
                {
                    payInfos.Add(new PayInfo()
                    {
                        Change = 0,
                        Obligation = 0,
                        Payable = thisPayAmt,
                        Paid = thisPayAmt,
                        PayType = "01",
                        CardNo = cardNo,
                        oper_id = SysParam.operId
                    });
                }
                payInfos.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = changeAmt,
                    Paid = changeAmt,
                    PayType = "00",
                    CardNo = "",
                    oper_id = SysParam.operId
                });

                lblPaidAmt.Text = Utils.TryMath(paidAmt);
                lblWaitPayAmt.Text = Utils.TryMath(0.00M);
                lblChange_Amt.Text = Utils.TryMath(changeAmt);

                isOk = true;
            }

            // A negative remainder with nothing paid yields no entry and leaves isOk unchanged;
            // the change label is refreshed in every case.
            lblChange_Amt.Text = Utils.TryMath(changeAmt);

            // The payment box is prefilled with the amount still due and selected so typing
            // replaces it.
            txtPay.Text = lblWaitPayAmt.Text;
            txtPay.SelectAll();
            return payInfos;
        }

        void AdDisplay(bool isShow, string yinsamt, string yishousamt, string daishou, string zhaol)
        {
        }
    }
}
