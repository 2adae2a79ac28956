/*
 * Sets up and runs the checkout screen's payment session. OnPay stores the desk, member and
 * rounding inputs and then calls InitializeData. InitializeData pulls the sale through the
 * GetPayInfosEvent and GetPayAmtEvent events and asks the discount service for desk charges. It
 * then computes accountAmt and fills dgvPayInfos with the booking earnest, deposit offsets, the
 * automatic promotion and earlier payments, adding each to thisPayAmt. The two member-payment
 * handlers read the amount due and open a scan dialog with a payWay code. They then hand off to
 * BarPay or Pay and afterwards put payWay, cardNo and transNo back to their defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MILELOR.Food.Model;
using MILELOR.Food.Model.Calculation;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Food.Model.PromotionModuleModel;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;

using MILELOR.Utility;
using MILELOR.Pay;

namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew : UserControl
    {
        /// <summary>
        /// 智鼎支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ZDPay_Click(object sender, EventArgs e)
        {
            // On any exception the catch block below shows a message, clears the member card and
            // transaction numbers, puts payWay back to "100" and logs the error.
            try
            {
                // Each guard returns silently when it fails, in this order: order lock, operator
                // authorization against the tag of btnVipPay, whether the bill is already paid,
                // and loading the sale details.
                if (IsOrderLock()) return;

                string sMessage = string.Empty;
                if (!AuthOper.Authorized(Utils.ToStringEx(btnVipPay.Tag), ref sMessage))
                {
                    return;
                }
                if (IsPay()) return;

                if (GetSaleDetail()) return;
                // Picks the amount to charge. It starts with the waiting-to-pay label and falls
                // back to accountAmt when that label is zero or negative. In bar mode the typed
                // txtPay value replaces both. For example, a label of 0 with accountAmt 120 gives
                // 120.
                decimal ssMoney = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (ssMoney <= 0) ssMoney = accountAmt;
                if (PosConfig.PosInstance.itemSetup.isBar) ssMoney = Utils.ToDecimal(txtPay.Text);
                if (ssMoney <= 0)
                {
                    MessageBoxEx.Show("智鼎会员支付，付款金额必须大于零！");
                    return;
                }
                // Takes the card number from SysParam.vip_no only when it carries this handler's
                // prefix. It keeps the text after the last colon, so "prefix:8801" gives "8801".
                // Without a matching prefix the dialog opens with an empty card number.
                cardNo = string.Empty;
                if (!string.IsNullOrEmpty(SysParam.vip_no))
                {
                    if (SysParam.vip_no.StartsWith("智鼎"))
                    {
                        cardNo = SysParam.vip_no.Split(':').LastOrDefault();
                    }
                }
                payWay = "111";
                FrmZDPayScan frm = new FrmZDPayScan(cardNo) { payWay = "111", sheetNo = sheetNo, payDetail = GetPayDetails(), Payable = ssMoney, payAmt = ssMoney };
                // Copies the dialog's amount and member number into the shared fields before
                // BarPay or Pay runs, so that call sees this dialog's result. isSync is cleared
                // first.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    isSync = false;
                    cardNo = frm.vip_no;
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    // Once the payment call returns, payWay and the card and transaction numbers
                    // are reset, so the next payment starts from the default "100" and not from
                    // this member payment.
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    cardNo = transNo = string.Empty;
                    payWay = "100";
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(UCtrlPay), ex);
            }
        }

        /// <summary>
        /// Works the same way as ZDPay_Click, with payWay "112", a different vip_no prefix and
        /// different messages. The guards, the amount selection, the dialog type and the reset of
        /// payWay, cardNo and transNo are the same.
        /// </summary>
        public void BWCloudVIPPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock()) return;
                string sMessage = string.Empty;
                if (!AuthOper.Authorized(Utils.ToStringEx(btnVipPay.Tag), ref sMessage))
                {
                    return;
                }
                if (IsPay()) return;

                if (GetSaleDetail()) return;
                decimal ssMoney = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (ssMoney <= 0) ssMoney = accountAmt;
                if (PosConfig.PosInstance.itemSetup.isBar) ssMoney = Utils.ToDecimal(txtPay.Text);
                if (ssMoney <= 0)
                {
                    MessageBoxEx.Show("威云会员支付，付款金额必须大于零！");
                    return;
                }

                cardNo = string.Empty;
                if (!string.IsNullOrEmpty(SysParam.vip_no))
                {
                    if (SysParam.vip_no.StartsWith("威云"))
                    {
                        // Keeps the text after the last colon of vip_no, but only when vip_no
                        // starts with this handler's prefix. Otherwise cardNo stays empty.
                        cardNo = SysParam.vip_no.Split(':').LastOrDefault();
                    }
                }
                payWay = "112";
                FrmZDPayScan frm = new FrmZDPayScan(cardNo) { payWay = "112", sheetNo = sheetNo, payDetail = GetPayDetails(), Payable = ssMoney, payAmt = ssMoney };
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    isSync = false;
                    cardNo = frm.vip_no;
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    // Both the accepted and the cancelled dialog paths leave payWay at "100" with
                    // an empty cardNo and transNo.
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    cardNo = transNo = string.Empty;
                    payWay = "100";
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("威云会员付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(UCtrlPay), ex);
            }
        }

        /// <summary>
        /// Centres pnlPay horizontally. Vertically it centres pnlPay and pnlOtherPay together, with
        /// pnlPay placed just below pnlOtherPay.
        /// </summary>
        private void SetLocation()
        {
            // Example: a Height of 600, pnlOtherPay 100 high and pnlPay 300 high give
            // (600-100-300)/2+100 = 200. The result is clamped to 0 so the panel never starts
            // above the control's top.
            int y = (Height - pnlOtherPay.Height - pnlPay.Height) / 2 + pnlOtherPay.Height;
            if (y <= 0)
            {
                y = 0;
            }

            pnlPay.Location = new Point((Width - pnlPay.Width) / 2, y);

            pnlPay.Update();
        }

        public event Action<bi_deskroom_statusParam> EventResultDeskInfo;

        /// <summary>
        /// Starts a payment session for one desk. All fields are stored before InitializeData runs
        /// because it reads deskInfo and mlAmt. A null deskInfo throws inside InitializeData, which
        /// shows the error and rethrows it to the caller.
        /// </summary>
        public void OnPay(bi_deskroom_statusParam deskInfo, string drtype_no, int peopleNum, vip_infoParam vipInfo,decimal MlAmt, decimal orgAmt, decimal discount)
        {
            // For main_flag "4" or "5" the related desks are loaded by the sheet number and the
            // current desk's own sheet is removed, leaving only the other desks. Any other flag
            // clears the list from an earlier session.
            if (deskInfo.main_flag == "4" || deskInfo.main_flag == "5")
            {
                sourceDrNo = new BizDesk().GetUnionDeskInfo(deskInfo.sheet_no);
                sourceDrNo.Remove(sourceDrNo.Where(p => p.sheet_no == deskInfo.sheet_no).FirstOrDefault());
            }
            else
                sourceDrNo?.Clear();
            OrgAmt = orgAmt;
            Discount = discount;
            // Clears the results of the previous session, namely gift voucher tallies and the paid
            // amount, before new data loads.
            dicGiftVoucherPay.Clear();
            dicGiftVoucherPayNoNum.Clear();
            lblPaidAmt.Text = "0";
            paidAmt = 0;
            SetLocation();

            this.vipInfo = vipInfo;
            this.deskInfo = deskInfo;
            this.drtype_no = drtype_no;
            this.peopleNum = peopleNum;
            mlAmt = MlAmt;
            InitializeData();
            isOk = false;
            
            // The quick-amount keys are built from accountAmt, which is only valid after
            // InitializeData has computed it.
            SetQuickKey(accountAmt); //设置快捷按键
            SetPayStatus();
            txtPay.Focus();
        }

        //台转台支付
        public void RetDeskPay(string drtype_no, int peopleNum)
        {
            // Unlike OnPay, this does not replace deskInfo, vipInfo or mlAmt. It reuses whatever
            // an earlier OnPay stored, then reloads and runs the pay and account button handlers
            // in that order with no user input.
            this.drtype_no = drtype_no;
            this.peopleNum = peopleNum;
            InitializeData();
            isOk = false;

            SetQuickKey(accountAmt); //设置快捷按键
            SetPayStatus();
            btnPay_Click(null, null);
            btnAccount_Click(null, null);
        }

        /// <summary>
        /// Rebuilds every charge, total and grid row for the current desk. The charge fields are
        /// zeroed first, so desks with main_flag "2" or "3", which skip the desk-charge query, end
        /// with no service, minimum, cover or over-limit charges. Any exception is logged, shown
        /// and rethrown.
        /// </summary>
        private void InitializeData()
        {
            try
            {
                changeAmt = 0;
                Overmoney_amt = service_amt = mincons_amt = Parmincons_amt = cover_amt = 0;
                thisPayAmt = 0;
                buffetAmt = 0;
                txtYSDeposit.Text = "0.00"; //进入页面默认为0
                SetDefaultDepositAmt();
                if (dgvPayInfos.Rows != null) dgvPayInfos.Rows.Clear();

                // Both events are optional. If no handler is attached, saleParam, sheetNo, saleAmt
                // and freeAmt keep their previous values.
                if (GetPayInfosEvent != null)
                {
                    saleParam = GetPayInfosEvent();
                }
                              
                if (GetPayAmtEvent != null)
                {
                    PayInfo q = GetPayAmtEvent();
                    sheetNo = q.sheetNo;
                    saleAmt = q.Payable;
                    freeAmt = q.Free;
                }
                // In bar mode the request also carries the master discount and the current sale
                // amount inside a PosSale master, along with the IsPosBar flag.
                if (deskInfo.main_flag != "2" && deskInfo.main_flag != "3")
                {
                    DiscountParam param = new DiscountParam();
                    param.softid = SysParam.softId;
                    param.sheetNo = sheetNo;
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        param.discount = saleParam.master.discount;
                        param.PosSale = new PosSaleParam();
                        param.IsPosBar = true;
                        param.discount = saleParam.master.discount;
                        param.PosSale.master = new pos_master();
                        param.PosSale.master.discount = saleParam.master.discount;
                        param.PosSale.master.real_amt = saleAmt;
                    }
                    BizResult r = bizDiscount.DeskCost(param);
                    if (r.bResult)
                    {
                        // The result is read as four '|' separated fields: service, minimum
                        // consumption, cover, over-limit. For example, "5|0|10|0" gives service 5,
                        // minimum 0, cover 10 and over-limit 0. Any other field count leaves all
                        // four at zero.
                        string[] st = Utils.ToStringEx(r.oResult).Split('|');

                        if (st.Length == 4)
                        {
                            service_amt = Utils.ToDecimal(st[0]);
                            cover_amt = Utils.ToDecimal(st[2]);
                            mincons_amt = Utils.ToDecimal(st[1]);
                            Overmoney_amt = Utils.ToDecimal(st[3]);
                            service_percent = Utils.ToDecimal(st[3]);
                        }
                    }
                }
                // If the deposit lookup fails, buffetAmt is forced to 0 so a partial value is not
                // added into the total.
                if (PayDeposit)
                {
                    bool bok = getdeposit();
                    if (!bok)
                        buffetAmt = 0;
                }
                else buffetAmt = 0;

                operDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                
                lblSaleAmt.Text = Utils.TryMath(saleAmt);
                lblMinconsAmt.Text = Utils.TryMath(mincons_amt);
                lblBuffetAmt.Text = Utils.TryMath(buffetAmt);
                // The *_org_amt copies keep the charges as first loaded, separate from the working
                // values.
                Parmincons_org_amt = mincons_amt;
                cover_org_amt = cover_amt;
                service_org_amt = service_amt;
                Overmoney_org_amt = Overmoney_amt;
                lblCoverAmt.Text = Utils.TryMath(cover_amt);
                lblServiceAmt.Text = Utils.TryMath(service_amt);
                lblovermoneyAmt.Text = Utils.TryMath(Overmoney_amt);
                lblFreeAmt.Text = Utils.TryMath(freeAmt);
                // Total due = sale + minimum + cover + service + over-limit (+ buffet when
                // PayDeposit is set, + the deposit sum in bar mode) − free. Example:
                // 100+0+10+5+0+0−3 = 112. The result is then passed through TryMath and parsed
                // back so later comparisons use the displayed rounding.
                if (PayDeposit == true)
                {
                    if (PosConfig.PosInstance.itemSetup.isBar)  //收银模式
                    {
                        decimal dr = GetYsDeposit();
                        accountAmt = saleAmt + mincons_amt + cover_amt + service_amt + Overmoney_amt + buffetAmt + dr - freeAmt;
                    }
                    else
                    {
                        accountAmt = saleAmt + mincons_amt + cover_amt + service_amt + Overmoney_amt + buffetAmt - freeAmt;
                    }
                }
                else
                {
                    accountAmt = saleAmt + mincons_amt + cover_amt + service_amt + Overmoney_amt - freeAmt;
                }
                accountAmt = Utils.ToDecimal(Utils.TryMath(accountAmt));
                
                // If no rounding amount was passed in and the rounding setting is "3", the
                // automatic rounding is applied. If GetPosdecimal returns 112.00 for 112.35, then
                // mlAmt becomes 0.35 and accountAmt becomes 112.00. A nonzero mlAmt passed in is
                // subtracted as given.
                if (mlAmt == 0)
                {
                    if (BizSystem.GetValue("IsMoneyRudPriceAmt", false) == "3"&&!DZmlAmt)//抹零按钮点击后，应付金额的计算要以button1中的计算过程为准
                    {
                        decimal temp = BizPrice.GetPosdecimal(accountAmt);
                        mlAmt = accountAmt - temp;
                        accountAmt = temp;
                    }
                    else
                        mlAmt = 0;
                }
                else
                {
                    accountAmt -= mlAmt;
                }
                // The waiting, account and input fields all start at the full amount due.
                // thisPayAmt is reset here because the steps below add to it.
                lblWaitPayAmt.Text = lblAccountAmt.Text = txtPay.Text = Utils.TryMath(accountAmt);
                thisPayAmt = 0;

                #region 预约定金
                // The order here sets the grid order: booking earnest first, then deposit offsets,
                // then the promotion row, then earlier payments. Each step adds to thisPayAmt.
                BookDeskAmtPay();
                #endregion

                #region 押金
                CheckDepositPay(); ;
                #endregion
                #region 自动折扣
                // The promotion is looked up against the amount due after rounding. A qualifying
                // rule adds its free amount as a payment row with payWay "100" and pay type "05",
                // labelled with the threshold and the reduction.
                PromotionModel p = Promotion.GetPromotionInfo(accountAmt, SysParam.vip_type);
                if (p != null && p.AmtFree != null)
                {
                    thisPayAmt += Utils.ToDecimal(p.AmtFree.free_amt);
                    var rownum = dgvPayInfos.Rows.Add();
                    dgvPayInfos.Rows[rownum].Cells["colFlow"].Value = GetFlowId();
                    dgvPayInfos.Rows[rownum].Cells["colPayWay"].Value = "100";
                    dgvPayInfos.Rows[rownum].Cells["colPayWayName"].Value = "满" + p.AmtFree.amt.ToString() + "减" + Utils.ToStringEx(p.AmtFree.free_amt);
                    dgvPayInfos.Rows[rownum].Cells["colPayAmt"].Value = Utils.ToDecimal(p.AmtFree.free_amt).ToString("0.00");
                    dgvPayInfos.Rows[rownum].Cells["colCardNo"].Value = string.Empty;
                    dgvPayInfos.Rows[rownum].Cells["colTransNo"].Value = string.Empty;
                    dgvPayInfos.Rows[rownum].Cells["colPayType"].Value = "05";
                    dgvPayInfos.Rows[rownum].Cells["colIsNew"].Value = "1";
                    dgvPayInfos.CurrentCell = dgvPayInfos.Rows[rownum].Cells["colPayAmt"];
                }
                #endregion
                decimal amt_cat = 0;
                // Payments already saved on the sale are shown again with colIsNew "3". In bar
                // mode, pay types "02" and "04" are also left out.
                if (saleParam.posPays != null && saleParam.posPays.Count > 0)
                {
                    for (int i = 0; i < saleParam.posPays.Count; i++)
                    {
                        if (saleParam.posPays[i].pay_type == "05" || saleParam.posPays[i].pay_type == "03") //不显示 积分和押金
                        { continue; }
                        if (PosConfig.PosInstance.itemSetup.isBar && (saleParam.posPays[i].pay_type == "02" || saleParam.posPays[i].pay_type == "04"))  //收银模式
                        {
                            continue;
                        }
                        thisPayAmt += Utils.ToDecimal(saleParam.posPays[i].pay_amt);
                        amt_cat += Utils.ToDecimal(saleParam.posPays[i].pay_amt);
                        var rownum = dgvPayInfos.Rows.Add();
                        dgvPayInfos.Rows[rownum].Cells["colFlow"].Value = GetFlowId();
                        dgvPayInfos.Rows[rownum].Cells["colPayWay"].Value = saleParam.posPays[i].pay_way;
                        dgvPayInfos.Rows[rownum].Cells["colPayWayName"].Value = BizCommon.GetPos_PayWayName(saleParam.posPays[i].pay_way);
                        dgvPayInfos.Rows[rownum].Cells["colPayAmt"].Value = Utils.ToDecimal(saleParam.posPays[i].pay_amt).ToString("0.00");
                        dgvPayInfos.Rows[rownum].Cells["colCardNo"].Value = saleParam.posPays[i].card_no;
                        dgvPayInfos.Rows[rownum].Cells["colTransNo"].Value = saleParam.posPays[i].trade_no;
                        dgvPayInfos.Rows[rownum].Cells["colPayType"].Value = saleParam.posPays[i].pay_type;
                        dgvPayInfos.Rows[rownum].Cells["oper_id"].Value = saleParam.posPays[i].oper_id;
                        dgvPayInfos.Rows[rownum].Cells["colIsNew"].Value = "3";
                        dgvPayInfos.CurrentCell = dgvPayInfos.Rows[rownum].Cells["colPayAmt"];
                    }
                }
                // QTPrice runs after every row is in place. DZmlAmt is reset so that the manual
                // rounding state affects only this one load.
                QTPrice();//抹零付款方式
                DZmlAmt = false;//抹零状态只能一次
                lblMLAmt.Text = Utils.TryMath(mlAmt);
                // A setting of "0" clears txtPay so the cashier types the tendered amount.
                // Otherwise txtPay is pre-filled with the waiting amount.
                string sType = BizSystem.GetValue("receiptMoenySet", false);
                if (sType == "0")
                {
                    txtPay.Text = "";
                    txtPay.Select();
                    lblAccountAmt.Text = Utils.TryMath(accountAmt);
                }
                else
                {
                    lblAccountAmt.Text = Utils.TryMath(accountAmt);
                    txtPay.Text = lblWaitPayAmt.Text;
                    decimal amt = Utils.ToDecimal(lblAccountAmt.Text);
                    if (paidAmt > amt)
                    {
                        if (!PosConfig.PosInstance.itemSetup.isBar)
                            txtPay.Text = Utils.TryMath(amt - paidAmt);
                    }
                }
                SetPayStatus();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlPay), ex);
                MessageBoxEx.Show("结账数据加载出现异常：" + ex.Message);
                throw;
            }

        }
     
        /// <summary>
        /// Adds an offsetting deposit record once per sheet, and only when
        /// LocalConfig.IsDefaultTakeOutPosit is on. If any record of type "30" already exists it
        /// stops, so the second call from CheckDepositPay adds nothing. Otherwise the first type
        /// "10" record is mirrored as a type "30" record with the negated amount, so a deposit of
        /// 50 produces a record of −50. Errors are logged and not rethrown.
        /// </summary>
        private void SetDefaultDepositAmt()
        {
            if (this.deskInfo == null) return;

            if (!LocalConfig.IsDefaultTakeOutPosit) return;

            if (!string.IsNullOrWhiteSpace(deskInfo.sheet_no))
            {
                pos_deposit p = new pos_deposit();
                p.bizType = BizType.消费;
                p.softid = SysParam.softId;
                p.oper_id = SysParam.operId;
                p.sheet_no = deskInfo.sheet_no;
              
                try
                {
                    PageQueryResult<pos_deposit> r = new BizPosDeposit().GetListPos_Deposit(p);
                    if (r?.LstResult?.Count > 0)
                    {
                        List<pos_deposit> diskList = r.LstResult.FindAll(x => x.deposit_type == "30");
                        if (diskList?.Count > 0) return;
                        pos_deposit model = r.LstResult.Find(x => x.deposit_type == "10");

                        if (model != null)
                        {
                            pos_deposit pmodel = new pos_deposit() { deposit_type = "30", deposit_amt = -model.deposit_amt, pay_way = model.pay_way, pay_sheet_no = deskInfo.sheet_no, print_time = 0, dr_no = deskInfo.dr_no };
                            SaveDeposit(pmodel);
                        }
                    }
                }
                catch (Exception ex)
                {

                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        /// <summary>
        /// 保存押金信息
        /// </summary>
        /// <param name="SaveModel"></param>
        private BizResult SaveDeposit(pos_deposit SaveModel)
        {
            // The caller's softid and sheet_no are overwritten with the current desk's values, so
            // every saved record belongs to this desk's sheet. The insert result is logged either
            // way and returned.
            BizResult r = new BizResult();
            SaveModel.softid = deskInfo.softid;
            SaveModel.sheet_no = deskInfo.sheet_no;
            r = new BizPosDeposit().Insert(SaveModel);
            if (!r.bResult)
            {
                Log.WriteLog(this.GetType(), "扣押金失败");
                Log.WriteLog(this.GetType(), r.errMsg);
            }
            else
            {
                Log.WriteLog(this.GetType(), "扣押金成功");
                Log.WriteLog(this.GetType(), r.errMsg);
            }
            return r;
        }
        /// <summary>
        /// 预约定金恢复
        /// </summary>
        private void BookDeskAmtPay()
        {
            // Runs only when the desk has a positive earnest amount. It looks up the booking by
            // the sale's sheet number to get the pay way and uses "100" when no booking row comes
            // back. The earnest is added as a pay type "03" row and counted into thisPayAmt.
            if (this.deskInfo == null) return;
            if ((Convert.ToDecimal(deskInfo.earnest_amt)) > 0)
            {
                string pay_way = "100"; // 取付款判断
                bi_bookingdesk_masterParam model = new bi_bookingdesk_masterParam();
                model.sale_sheet_no = saleParam.master.sheet_no;
                PageQueryResult<bi_bookingdesk_masterParam> mms = bizDeskBook.GetDesk_MasterBySaleSheeNo(model);
                if (mms.LstResult != null && mms.bResult && mms.LstResult.Count > 0)
                {
                    pay_way = mms.LstResult[0].pay_way;//取
                }
                thisPayAmt += Convert.ToDecimal(deskInfo.earnest_amt);
                int rownum = dgvPayInfos.Rows.Add();
                dgvPayInfos.Rows[rownum].Cells["colFlow"].Value = GetFlowId();
                dgvPayInfos.Rows[rownum].Cells["colPayWay"].Value = pay_way;
                dgvPayInfos.Rows[rownum].Cells["colPayWayName"].Value = "定金";
                dgvPayInfos.Rows[rownum].Cells["colPayAmt"].Value = Utils.ToDecimal(deskInfo.earnest_amt).ToString("0.00");
                dgvPayInfos.Rows[rownum].Cells["colCardNo"].Value = string.Empty;
                dgvPayInfos.Rows[rownum].Cells["colTransNo"].Value = string.Empty;
                dgvPayInfos.Rows[rownum].Cells["colPayType"].Value = "03";
                dgvPayInfos.Rows[rownum].Cells["colIsNew"].Value = "1";
                dgvPayInfos.Rows[rownum].Cells["oper_id"].Value = SysParam.operId;
                dgvPayInfos.CurrentCell = dgvPayInfos.Rows[rownum].Cells["colPayAmt"];
            }
        }

        /// <summary>
        /// 获取当前消费单押金合计
        /// </summary>
        /// <returns></returns>
        private decimal GetYsDeposit()
        {
            // Sums deposit_amt over every deposit record of the desk's sheet, so a type "10"
            // record of 50 and a type "30" record of −50 sum to 0. Without a desk or sheet number,
            // or when the query throws, the sum stays 0 and the error is logged.
            decimal SumAmt = 0;
            if (this.deskInfo == null) return SumAmt;

            //获取押金
            if (!string.IsNullOrWhiteSpace(deskInfo.sheet_no))
            {
                BizPosDeposit bizD = new BizPosDeposit();
                pos_deposit p = new pos_deposit();
                p.bizType = BizType.消费;
                p.softid = SysParam.softId;
                p.oper_id = SysParam.operId;
                p.sheet_no = deskInfo.sheet_no;

                try
                {
                    PageQueryResult<pos_deposit> r = bizD.GetLst(p);
                    SumAmt = r.LstResult.Sum(x => x.deposit_amt);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }

            }

            return SumAmt;
        }
        /// <summary>
        /// Makes sure the offset record exists, then shows the net deposit in txtYSDeposit, with
        /// zero or negative sums shown as 0.00. Every type "30" record becomes a pay type "01" grid
        /// row at its absolute value and is added to thisPayAmt. The record's pay way and name are
        /// used when present, otherwise "100" and "现金". The record's pay_sheet_no goes into the
        /// transaction column.
        /// </summary>
        private void CheckDepositPay()
        {
            if (this.deskInfo == null) return;

            if (!string.IsNullOrWhiteSpace(deskInfo.sheet_no))
            {
                SetDefaultDepositAmt();
                decimal amt= GetYsDeposit();
                if (amt > 0 )
                {
                    txtYSDeposit.Text = amt.ToString("0.00");
                }
                else
                {
                    txtYSDeposit.Text = "0.00";
                }

                // 消费押金 
                #region 押金
                BizPosDeposit bizD = new BizPosDeposit();
                pos_deposit p1 = new pos_deposit();
                p1.bizType = BizType.消费;
                p1.softid = SysParam.softId;
                p1.oper_id = SysParam.operId;
                p1.sheet_no = deskInfo.sheet_no;
                PageQueryResult<pos_deposit> ps = bizD.GetListPos_Deposit(p1);
                if (ps != null && ps.LstResult != null && ps.LstResult.Count > 0)
                {
                    List<pos_deposit> Flist = ps.LstResult.FindAll(x => x.deposit_type == "30");
                    if (Flist != null && Flist.Count > 0)
                    {
                        foreach (pos_deposit model in Flist)
                        {
                            string pay_way = "100";
                            string pay_way_name = "现金";
                            if (string.IsNullOrWhiteSpace(model.pay_way) == false) pay_way = model.pay_way;
                            if (string.IsNullOrWhiteSpace(model.pay_way_name) == false) pay_way_name = model.pay_way_name;
                            thisPayAmt += Convert.ToDecimal(Math.Abs(model.deposit_amt));
                            int rownum = dgvPayInfos.Rows.Add();
                            dgvPayInfos.Rows[rownum].Cells["colFlow"].Value = GetFlowId();
                            dgvPayInfos.Rows[rownum].Cells["colPayWay"].Value = pay_way;
                            dgvPayInfos.Rows[rownum].Cells["colPayWayName"].Value = pay_way_name;
                            dgvPayInfos.Rows[rownum].Cells["colPayAmt"].Value = Utils.ToDecimal(Math.Abs(model.deposit_amt)).ToString("0.00");
                            dgvPayInfos.Rows[rownum].Cells["colCardNo"].Value = string.Empty;
                            dgvPayInfos.Rows[rownum].Cells["colTransNo"].Value = model.pay_sheet_no;
                            dgvPayInfos.Rows[rownum].Cells["colPayType"].Value = "01";
                            dgvPayInfos.Rows[rownum].Cells["colIsNew"].Value = "1";
                            dgvPayInfos.Rows[rownum].Cells["pay_memo"].Value = "押金";
                            dgvPayInfos.Rows[rownum].Cells["oper_id"].Value = model.oper_id;
                            dgvPayInfos.CurrentCell = dgvPayInfos.Rows[rownum].Cells["colPayAmt"];
                        }
                    }
                    else
                    {
                        if(IsPreDeposit) return;
                        IsPreDeposit = false;
                    }
                }
                #endregion
            }
        }

    }
}
