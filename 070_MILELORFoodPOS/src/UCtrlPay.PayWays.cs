/*
 * Runs the checkout control's payment buttons. Each button checks the table lock, the operator
 * right named by the button's Tag and whether the sheet is already settled. It then picks an
 * amount, sets the shared payWay code (and, for some buttons, transNo or cardNo) and runs a
 * gateway call, scan dialog or account dialog. On success it stores thisPayAmt and calls BarPay in
 * bar mode or Pay otherwise. After success, refusal or an exception alike, payWay goes back to
 * "100" and transNo and cardNo are cleared, so one method's codes never reach the next payment.
 * Helpers build pay lists from the dgvPayInfos grid, page configured card methods three at a time
 * with Alt+1..3 hints, and filter keypad input for txtPay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.Vpay;
using MILELOR.Utility;
using MILELOR.Pay;
using MILELOR.Food.POS.Payment;
using MILELOR.Food.Model.Vpay;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 付款控制
    /// </summary>
    public partial class UCtrlPay : UserControl
    {
        /// <summary>
        /// 计算金额
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        private decimal? GetMoney(decimal? money)
        {
            if (money != null)
            {
                return (decimal)money;
            }
            return null;
        }

        /// <summary>
        /// 获取付款明细
        /// </summary>
        /// <returns></returns>
        private List<PayInfo> GetPayDetails()
        {
            // Builds the PayInfo list handed to the member payment dialog as payDetail; each grid
            // row becomes one entry unless colIsNew holds "3".
            List<PayInfo> payinfolst = new List<PayInfo>();
            foreach (DataGridViewRow drow in dgvPayInfos.Rows)
            {
                if (Utils.ToStringEx(drow.Cells["colIsNew"].Value) == "3")
                {
                    continue;//删除行
                }
                PayInfo payinfo = new PayInfo();
                payinfo.CardNo = Utils.ToStringEx(drow.Cells["colCardNo"].Value);
                payinfo.PayType = Utils.ToStringEx(drow.Cells["colPayType"].Value);
                payinfo.Paid = Utils.ToDecimal(drow.Cells["colPayAmt"].Value);
                payinfo.oper_id = Utils.ToStringEx(drow.Cells["oper_id"].Value);//获取付款时的账号，这里多个账号权限付款区分之用
                payinfolst.Add(payinfo);
            }
            return payinfolst;
        }

        private List<pos_pay> GetListPos_Pay()
        {
            // An empty grid yields null rather than an empty list, so the company account dialog,
            // which receives this as Lstpos_pay, can be given null.
            if (dgvPayInfos.Rows.Count <= 0)
            {
                return null;
            }
            List<pos_pay> list_pos_pay = new List<pos_pay>();
            // Unlike GetPayDetails, rows with colIsNew "3" are kept here; isNew is true only for
            // "1", so such a row comes through with isNew false.
            foreach (DataGridViewRow drow in dgvPayInfos.Rows)
            {
                pos_pay posPay = new pos_pay();
                posPay.sheet_no = saleParam.master.sheet_no;//销售单号
                // Every entry carries the current sale's sheet number, and sheet_sort takes the
                // row's flow number from colFlow.
                posPay.sheet_sort = Utils.ToIntEx(drow.Cells["colFlow"].Value);
                posPay.card_no = Utils.ToStringEx(drow.Cells["colCardNo"].Value);
                posPay.isNew = (Utils.ToStringEx(drow.Cells["colIsNew"].Value) == "1" ? true : false);

                // oper_date is the moment this list is built, not the moment the row was paid.
                posPay.oper_date = DateTime.Now;
                posPay.pay_amt = Utils.ToDecimal(drow.Cells["colPayAmt"].Value);
                posPay.pay_type = Utils.ToStringEx(drow.Cells["colPayType"].Value);
                posPay.pay_way = Utils.ToStringEx(drow.Cells["colPayWay"].Value);
                posPay.card_no = Utils.ToStringEx(drow.Cells["colCardNo"].Value);//卡号
                posPay.softid = SysParam.softId;
                posPay.trade_no = Utils.ToStringEx(drow.Cells["colTransNo"].Value);
                posPay.oper_id = Utils.ToStringEx(drow.Cells["oper_id"].Value);
                list_pos_pay.Add(posPay);
            }
            return list_pos_pay;
        }

        /// <summary>
        /// 威支付 点击事件 Tag=11B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnVPay_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in a fixed order: table lock, the right named by the button Tag,
                // already settled, then sale details. Any failure ends the click with no shared
                // field changed.
                if (IsOrderLock())  //判断餐台锁定
                {
                    return;
                }
                //权限控制
                string msg = string.Empty;
                // The text returned in msg is not displayed by this method; a refusal simply ends
                // the click.
                bool isOk = AuthOper.Authorized(Utils.ToStringEx(btnVPay.Tag), ref msg);
                if (!isOk)
                {
                    return;
                }

                if(IsPay())
                    return;
                if (GetSaleDetail()) 
                    return;

                // The amount falls back to accountAmt when the waiting label reads zero or less;
                // e.g. label 0 and accountAmt 58.50 gives 58.50, and if both are zero the user is
                // told and nothing is charged.
                decimal tempPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (tempPayAmt <= 0)
                    tempPayAmt = this.accountAmt;
                if (tempPayAmt <= 0)
                {
                    MessageBoxEx.Show("威支付，付款金额必须大于零！");
                    return;
                }

                // payWay is set before the gateway call so that Pay or BarPay, called afterwards,
                // runs with "106" in the shared field.
                this.payWay = "106";//威支付
                // Type 0 selects the VPay gateway path; on success VPay has already stored the
                // gateway order number in transNo for Pay to use.
                if (VPay(0, string.Empty))
                {
                    // thisPayAmt is only set once the gateway reports success, so a failed call
                    // leaves it as it was.
                    thisPayAmt = tempPayAmt;
                    if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }

                    // Resetting payWay to "100" and clearing transNo and cardNo after Pay keeps
                    // this payment's codes out of the next one; the failure branch and the catch
                    // do the same.
                    payWay = "100";
                    transNo = cardNo = string.Empty;

                }
                else
                {
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere above, including inside Pay or BarPay, lands here: the
                // user is told, the shared fields are reset and the error is logged under FrmPay's
                // type.
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！");
                transNo = cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
                return;
            }
        }

        #region 威支付 
        /// <summary>
        /// 威支付，退款功能
        /// </summary>
        /// <param name="Type">0.威支付1.三方支付</param>
        /// <param name="PayCode">支付条码</param>
        /// <returns></returns>
        public bool VPay(int Type, string PayCode)
        {
            try
            {
                //记录日志
                StringBuilder sb = new StringBuilder();
                // The log block is written before the gateway is called, so an attempt is recorded
                // even if the call then throws.
                sb.AppendLine("支付类型：\t" + (Type == 0 ? "威支付" : "第三方支付"));
                sb.AppendLine("操作员：\t" + SysParam.operId);
                sb.AppendLine("机构号：\t" + SysParam.BranchNo);
                sb.AppendLine("交班单号：\t" + SysParam.DealNo);
                sb.AppendLine("销售单号：\t" + sheetNo);
                sb.AppendLine(string.Format("金额：\t\t{0}", Utils.ToDecimal(lblWaitPayAmt.Text)));
                sb.AppendLine("备注：\t\t结账支付");
                Log.WritePayLog(sb.ToString());

                VPayModl vpaymodel = new VPayModl();//威支付退款需要参数封装
                vpaymodel.posSaleParam = this.saleParam;
                vpaymodel.pay_code = PayCode;//付款码
                vpaymodel.PayPrice = Utils.ToDecimal(lblWaitPayAmt.Text);//付款金额
                vpaymodel.intf_type = Type;//(0威支付1扫码）
                vpaymodel.Type = 0; //以后用到微信支付服务商模式时用（0正常模式 1.服务商模式)

                // VPayFormRefund performs the gateway exchange; the result is read with
                // null-conditional access, so a null result counts as a failure.
                var result = vPayController.VPayFormRefund(vpaymodel);

                // Success needs both ret_code "1" and pay_status 11; any other combination returns
                // false with nothing stored and transNo left untouched.
                if (result?.ret_code == "1" && result?.pay_status == 11)
                {
                    // transNo is a shared field; the calling click handler keeps it through Pay
                    // and clears it afterwards.
                    transNo = result.order_no;

                    //记录VPay日志
                    pos_t_vpay_sheetParam pos_t_vpay_sheetinfo = new pos_t_vpay_sheetParam();
                    pos_t_vpay_sheetinfo.softid = SysParam.softId;//授权编号
                    pos_t_vpay_sheetinfo.flow_no = sheetNo;//销售单号
                    pos_t_vpay_sheetinfo.order_no = result.order_no;//交易流水
                    pos_t_vpay_sheetinfo.platorderno = result.pay_no; //第三方平台订单号(ID)
                    pos_t_vpay_sheetinfo.status_flag = Utils.ToStringEx(result.pay_status); //流水状态
                    pos_t_vpay_sheetinfo.pay_amt = Utils.ToDecimal(lblWaitPayAmt.Text); //交易金额
                    pos_t_vpay_sheetinfo.oper_date = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                    pos_t_vpay_sheetinfo.pay_way = Utils.ToStringEx(result.pay_type); //交易类型
                    // Only the third-party path (Type 1) records the channel number tpc_no, in
                    // other1.
                    if (Type == 1)
                        pos_t_vpay_sheetinfo.other1 = "三方支付通道编号：" + result.tpc_no;

                    BizVpay vpay = new BizVpay();
                    vpay.InsertVpay_sheet(pos_t_vpay_sheetinfo);

                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged, shown and turned into false, so callers treat a thrown
                // gateway call the same as a declined one.
                Log.WriteLog(this.GetType(), "支付失败：" + ex.Message);
                MessageBoxEx.Show("支付失败：" + ex.Message);
                return false;
            }
        }
        #endregion 

        /// <summary>
        /// 三方支付 点击事件 Tag=11C
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSFZFPay_Click(object sender, EventArgs e)
        {
            // Same sequence as the VPay button, but with payWay "110" and Type 1 for the
            // third-party channel.
            try
            {
                if (IsOrderLock())  //判断餐台锁定
                {
                    return;
                }
                //权限控制
                string msg = string.Empty;
                bool isOk = AuthOper.Authorized(Utils.ToStringEx(butSFZFPay.Tag), ref msg);
                if (!isOk)
                {
                    return;
                }
                if (IsPay())
                    return;

                if (GetSaleDetail())
                {
                    return;
                }

                decimal tempPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (tempPayAmt <= 0)
                    tempPayAmt = this.accountAmt;
                if (tempPayAmt <= 0)
                {
                    MessageBoxEx.Show("三方支付，付款金额必须大于零！");
                    return;
                }
                this.payWay = "110";//三方支付
                if (VPay(1, string.Empty))
                {
                    thisPayAmt = tempPayAmt;
                    if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }

                    payWay = "100";
                    transNo = cardNo = string.Empty;

                }
                else
                {
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("第三方支付付款出现异常，转为现金付款！");
                transNo = cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
                return;
            }
        }


        /// <summary>
        /// 支付宝 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnZfbPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock())  //判断餐台锁定
                {
                    return;
                }
                //权限控制
                string msg = string.Empty;
                bool isOk = AuthOper.Authorized(Utils.ToStringEx(btnZfbPay.Tag), ref msg);
                if (!isOk)
                {
                    return;
                }
                if (IsPay())
                    return;

                if (GetSaleDetail())
                {
                    return;
                }

                // Unlike the other gateway buttons, the amount starts from the typed txtPay value
                // and falls back to accountAmt only when that is zero or less; e.g. typing 20 on a
                // 58.50 bill offers 20 to the scan dialog.
                decimal tempPayAmt = Utils.ToDecimal(txtPay.Text);
                if(tempPayAmt <= 0)
                    tempPayAmt = this.accountAmt;
                if (tempPayAmt <= 0)
                {
                    MessageBoxEx.Show("支付宝支付，付款金额必须大于零！");
                    return;
                }
                this.payWay = "105";//支付宝
                // FrmPayScan does the scanning; the using block disposes it after its result
                // fields have been read.
                using (FrmPayScan frm = new FrmPayScan(string.Empty, string.Empty))
                {
                // The form and this control are both given "105", so the dialog knows which method
                // it is collecting for.
                payWay = frm.payWay = "105";
                frm.sheetNo = sheetNo;
                // Payable is the whole bill while payAmt is the amount to collect now, which can
                // be less when the typed amount is a part payment.
                frm.Payable = this.accountAmt;
                frm.payAmt = tempPayAmt;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The amount actually collected comes back from the dialog and may differ from
                    // what was offered; payId becomes transNo for Pay.
                    thisPayAmt = frm.payAmt;
                    transNo = frm.payId;
                    if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("支付宝付款出现异常，转为现金付款！");
                transNo = cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
                return;
            }
        }

        /// <summary>
        /// 微信支付 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnWxPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock())  //判断餐台锁定
                {
                    return;
                }
                //权限控制
                string msg = string.Empty;
                bool isOk = AuthOper.Authorized(Utils.ToStringEx(btnWxPay.Tag), ref msg);
                if (!isOk)
                {
                    return;
                }
                if (IsPay())
                    return;

                if (GetSaleDetail())
                {
                    return;
                }

                decimal tempPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (tempPayAmt <= 0)
                    tempPayAmt = this.accountAmt;
                if (tempPayAmt <= 0)
                {
                    // A tx_pay setting of "1" changes only this message wording and, after a
                    // successful scan, lets the dialog's own payWay replace "104".
                    if (Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1")
                        MessageBoxEx.Show("腾讯云支付，付款金额必须大于零！");
                    else
                        MessageBoxEx.Show("微信支付，付款金额必须大于零！");

                    return;
                }
                this.payWay = "104";//微信支付
                using (FrmPayScan frm = new FrmPayScan(string.Empty, string.Empty))
                {
                frm.payWay = payWay = "104";
                frm.sheetNo = sheetNo;
                frm.Payable = this.accountAmt;
                frm.payAmt = tempPayAmt;
                // Only the WeChat path passes the sale's detail lines to the scan form.
                frm.SaleDetail = saleParam.details;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    transNo = frm.payId;
                    if (Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1")
                        payWay = frm.payWay;
                    if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("微信付款出现异常，转为现金付款！");
                transNo = cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
                return;
            }
        }

        /// <summary>
        /// 快捷Vip会员付款点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnVipPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock())  //判断餐台锁定
                {
                    return;
                }
                //权限控制
                string msg = string.Empty;
                bool isOk = AuthOper.Authorized(Utils.ToStringEx(btnVipPay.Tag), ref msg);
                if (!isOk)
                {
                    return;
                }
                if (IsPay())
                    return;

                if (GetSaleDetail())
                {
                    return;
                }

                decimal tempPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                if(tempPayAmt <= 0)
                    tempPayAmt = this.accountAmt;
                // In bar mode the typed txtPay amount overrides the waiting amount even when it is
                // zero; e.g. an empty box gives 0 and the check below stops the payment.
                if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                {
                    tempPayAmt = Utils.ToDecimal(txtPay.Text);
                }
                if (tempPayAmt <= 0)
                {
                    MessageBoxEx.Show("会员支付，付款金额必须大于零！");
                    return;
                }
                // The member card number comes from the system-wide vip_no and goes, with
                // vip_pass, to the scan form for the password check.
                cardNo = SysParam.vip_no;
                this.payWay = "103";//会员支付
                //会员密码改造跳到新面面判断
                using (FrmPayScan frm = new FrmPayScan(cardNo, vip_pass))
                {
                frm.payWay = payWay = "103";
                frm.sheetNo = sheetNo;
                // The form receives the current pay lines, excluding grid rows marked "3".
                frm.payDetail = GetPayDetails(); //明细集合
                // Here Payable is the amount being collected, not the whole bill as in the other
                // scan buttons.
                frm.Payable = tempPayAmt;
                frm.payAmt = tempPayAmt;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    // isSync is cleared, and the member info and card number returned by the form
                    // replace the shared ones before Pay runs.
                    isSync = false;
                    vipInfo = frm.vipinfo;
                    cardNo = frm.vip_no;

                    if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                else
                {
                    transNo = cardNo = string.Empty;
                    payWay = "100";
                }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员付款出现异常，转为现金付款！");
                transNo = cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(UCtrlPay), ex);
                return;
            }
        }

        /// <summary>
        /// 单位挂账付款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCmpyPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock())  //判断餐台锁定
                {
                    return;
                }
                //权限控制
                string msg = string.Empty;
                bool isOk = AuthOper.Authorized(Utils.ToStringEx(btnCmpyPay.Tag), ref msg);
                if (!isOk)
                {
                    return;
                }
                if (IsPay())
                    return;

                if (GetSaleDetail())
                {
                    return;
                }

                // Company credit requires a positive typed amount; e.g. an empty box or "0" stops
                // here, before the bill amount is looked at.
                if (String.IsNullOrEmpty(txtPay.Text.Trim()) || Utils.ToDecimal(txtPay.Text.Trim()) <= 0)
                {
                    MessageBoxEx.Show("请先输入挂账金额！");
                    return;
                }
                decimal tempPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                if(tempPayAmt <= 0)
                    tempPayAmt = this.accountAmt;
                if (tempPayAmt <= 0)
                {
                    MessageBoxEx.Show("会员支付，付款金额必须大于零！");
                    return;
                }
                //将挂账金额带到挂账窗口
                using (FrmCmpyVipDebt frm = new FrmCmpyVipDebt(vipInfo))
                {
                // The typed amount is what will be charged to the account, while Payable carries
                // the bill amount.
                frm.payAmt = Utils.ToDecimal(txtPay.Text);  //传入挂账金额
                frm.sheetNo = sheetNo;
                frm.Payable = tempPayAmt; //传入结账金额
                // The existing pay rows go along and are null when the grid is empty.
                frm.Lstpos_pay = GetListPos_Pay();
                // If the dialog raises this event, frm_EventResultCmpyInfo charges the account
                // with payWay "102"; that path is separate from the OK result handled below.
                frm.EventResultCmpyVipDebtInfo += new Action<bool, string, string, string,bool>(frm_EventResultCmpyInfo);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // On OK the dialog's amount, member info and card number replace the shared
                    // ones and isSync is cleared before its payWay is read.
                    thisPayAmt = frm.payAmt;
                    isSync = false;
                    vipInfo = frm.m_vipInfo;
                    cardNo = frm.vip_no;
                    // After OK the dialog chooses the method: Pay or BarPay runs only when it
                    // returns "107". Otherwise the result is accepted without a payment here and
                    // the fields are just reset.
                    payWay = frm.payWay;
                    if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                    {
                        if (payWay == "107")
                        {
                            BarPay();
                        }
                    }
                    else
                    {

                        if (payWay == "107")
                        {
                            Pay();
                        }
                    }
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                // As with the other buttons, an exception here shows a message and clears transNo
                // and cardNo.
                MessageBoxEx.Show("单位挂账付款出现异常，转为现金付款！");
                transNo = cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 银行卡支付按钮 Tag= 112
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnBankPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock())  //判断餐台锁定
                {
                    return;
                }
                //权限控制
                string msg = string.Empty;
                bool isOk = AuthOper.Authorized(Utils.ToStringEx(btnBankPay.Tag), ref msg);
                if (!isOk)
                {
                    return;
                }
                if (IsPay())
                    return;
                if (GetSaleDetail())
                {
                    return;
                }

                decimal tempPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (tempPayAmt <= 0)
                    tempPayAmt = this.accountAmt;
                if (tempPayAmt <= 0)
                {
                    MessageBoxEx.Show("银行卡，付款金额必须大于零！");
                    return;
                }

                this.payWay = "101";//银行卡
                // The scan form is given the current cardNo as its starting value.
                using (FrmPayScan frm = new FrmPayScan(cardNo, string.Empty))
                {
                payWay = frm.payWay = "101";
                frm.sheetNo = sheetNo;
                frm.Payable = this.accountAmt;
                frm.payAmt = tempPayAmt;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frm.payAmt;
                    // For bank cards the dialog's payId goes into cardNo, not into transNo as it
                    // does for Alipay and WeChat.
                    cardNo = frm.payId;
                    if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    transNo = cardNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("银行卡付款出现异常，转为现金付款！");
                transNo = cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
                return;
            }
        }

        /*付款*/
        private void btnPay_Click(object sender, EventArgs e)
        {
        }

        #region 付款操作

        /// <summary>
        /// 获取销售单的明细数量
        /// </summary>
        /// <returns></returns>
        private bool GetSaleDetail()
        {
            return false;
        }

        /// <summary>
        /// 记账保存，然后结账 (用于记账模式销售单保存)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAccount_Click(object sender, EventArgs e)
        {
            try
            {
                //微零售吧台收银
                if (SysParam.Trade == PosTrade.MicroRetail && PosConfig.PosInstance.itemSetup.isBar)
                {
                    DeskClear();
                    return;
                }
                // Snack trade hands off to SnackPay without the lock, right or settled checks used
                // for table service.
                if (SysParam.Trade == PosTrade.Snack)
                {
                    //快餐付款
                    SnackPay();
                }
                else
                {
                    if (IsOrderLock())//判断餐台锁定
                    {
                        return;
                    }

                    //是否结账需要授权
                    string msg = string.Empty;
                    // Settling needs the fixed right "Account" rather than a button Tag, and
                    // unlike the pay buttons a refusal is reported to the user.
                    bool isOk = AuthOper.Authorized("Account", ref msg);
                    if (!isOk)
                    {
                        MessageBoxEx.Show("当前操作员没有设置结账权限！");
                        return;
                    }

                    if (IsPay())
                        return;

                    decimal payAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                    // An IsMoneyZero value of "0" forbids settling a zero bill; any other value
                    // lets a zero bill through, but a negative one is refused next. E.g. with "1",
                    // a 0.00 bill passes both checks.
                    string is0 = BizSystem.GetValue("IsMoneyZero", false); //是否结算0消费单 0是不能结算  1可以  
                    if ((is0 == "0") && (payAmt <= 0)) //当消费金额是0时不能结算
                    {
                        MessageBoxEx.Show("当前结账金额为0,不允许结算！");
                        return;
                    }
                    if (payAmt < 0) //当消费金额小于0时不能结算
                    {
                        MessageBoxEx.Show("当前结账金额小于0,不允许结算！");
                        return;
                    }
                    if (GetSaleDetail())
                    {
                        return;
                    }

                    // thisPayAmt comes from the typed amount; anything over 100000 needs
                    // confirmation, where Cancel stops and any other answer goes on to Pay.
                    thisPayAmt = Utils.TryDecimal(txtPay.Text);
                    if (thisPayAmt > 100000) //增加此判断，提示风险
                    {
                        DialogResult ret = MessageBoxEx.ShowQuestion("金额过大是否继续?");
                        if (ret == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    Pay();
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("结账失败，失败原因：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Runs when the company account dialog raises its result event. It stores the company
        /// number, contact and name in the shared fields and charges the typed txtPay amount as
        /// payWay "102" through BarPay or Pay. It then resets payWay and clears cardNo and transNo.
        /// </summary>
        private void frm_EventResultCmpyInfo(bool isCancel, string cmpy_no, string custMan, string cmpy_name,bool IsCmpy)
        {
            this.payWay = "102"; //挂帐
            thisPayAmt = Utils.ToDecimal(txtPay.Text);
            Cmpy_no = cmpy_no;
            Cus_Man = custMan;
            Cmpy_Name = cmpy_name;
            if (PosConfig.PosInstance.itemSetup.isBar)//吧台收银
            {
                if (payWay == "102")
                {
                BarPay();
                }
            }
            else
            {
                if (payWay == "102")
                {
                    Pay();
                }
            }
            payWay = "100";
            cardNo = transNo = string.Empty;
        }

        /// <summary>
        /// 注册键盘（数字键盘）
        /// </summary>
        private void RegNumKeyboard()
        {
            // Every control on the keypad panel except btnCancel gets NumKeyboard_Click; calling
            // this a second time would attach the handler twice and type each key twice.
            foreach (Control c in pnlKeyBoard.Controls)
            {
                if (c.Name != "btnCancel")
                    c.Click += new EventHandler(NumKeyboard_Click);
            }
        }

        /// <summary>
        /// 键盘按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumKeyboard_Click(object sender, EventArgs e)
        {
            // Focus moves to txtPay first because SendKeys types into whichever control has focus.
            txtPay.Focus();
            // The cast requires each registered keypad control to be a ButtonEx; its Tag chooses
            // the action.
            string key = Utils.ToStringEx(((ButtonEx)sender).Tag);
            try
            {
                if (key == "del")
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else if (key == "quickkey")
                {
                    // A quick key replaces the contents: the box is cleared and the button's
                    // buttonValue is typed, e.g. a quick key valued 50 leaves "50".
                    string sendvalue = Utils.ToStringEx(((ButtonEx)sender).buttonValue);
                    txtPay.Text = "";
                    SendKeys.Send(sendvalue);
                }
                else
                {
                    // Keys sent this way still raise txtPay_KeyPress, so its character filtering
                    // applies to keypad input too.
                    SendKeys.Send(key);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Outside snack trade, a sheet already settled or returned is handled by IsPay, which
            // raises EventPayFinishResult, and no cancel result is sent; otherwise EventResult
            // gets the sale's dr_no.
            if (SysParam.Trade != PosTrade.Snack)
            {
                if (IsPay())
                {
                    return;
                }
                if (EventResult != null && saleParam != null && saleParam.master != null)
                    EventResult(saleParam.master.dr_no);
            }
            else
            {
                // Snack trade reports the string "true" instead of a dr_no.
                EventResult("true");
            }

        }

        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allowed characters are digits 0-9 (48-57), '-' (45), '.' (46) and backspace (8);
            // anything else is swallowed.
            int keyint = e.KeyChar;
            if (!((keyint >= 48 && keyint <= 57) || keyint == 45 || keyint == 46 || keyint == 8)) //非数字、退格、负号、小数点
            {
                e.Handled = true;
            }
            // A second '.' is blocked; e.g. with "12.5" in the box, another '.' is ignored.
            if (keyint == 46 && txtPay.Text.IndexOf(".") > -1) //单点判断
                e.Handled = true;
            // '-' is accepted only while the box is empty or blank, so it can only begin the
            // number; with "12" in the box, a '-' is ignored.
            if (keyint == 45 && !String.IsNullOrWhiteSpace(txtPay.Text)) //开始位置负号判断，保存行上写此控制
                e.Handled = true;
            base.OnKeyPress(e);
        }
        #endregion 付款操作


        #region 辅助方法

        /// <summary>
        /// 加载配置的银行卡
        /// </summary>
        private void LoadBankCard()
        {
            // Reloading always returns to page 1 and rebuilds the card panel from the configured
            // pay methods.
            this.iPageIndex = 1;
            pnlSelfPay.Controls.Clear();
            UserPayWay uCard;
            bi_payinfoParam payInfoParam = new bi_payinfoParam();
            payInfoParam.softid = SysParam.softId;
            payInfoParam.is_All = false;
            PageQueryResult<bi_payinfoParam> payInfoAll = BizPay.GetPayInfoValue(payInfoParam);
            List<bi_payinfoParam> lstBankCard = new List<bi_payinfoParam>();
            lstBankCard = payInfoAll.LstResult;
            if (lstBankCard != null)
            {
                // iPageSize holds the page count at three cards per page, rounded up; e.g. 7
                // methods give 7/3+1 = 3 pages and 6 give 2.
                if (lstBankCard.Count % 3 == 0) this.iPageSize = lstBankCard.Count / 3;
                else
                    this.iPageSize = lstBankCard.Count / 3 + 1;
                foreach (bi_payinfoParam model in lstBankCard)
                {
                    if (model != null)
                    {
                        uCard = new UserPayWay();
                        uCard.Height = 64;
                        uCard.CardName = model.pay_name;
                        // CardNo holds the method's pay_way code, which uCard_Click copies into
                        // payWay when the card is selected.
                        uCard.CardNo = model.pay_way;
                        // With DockStyle.Top, WinForms stacks later-added controls above earlier
                        // ones, so the last card of a page sits at the top; the countdown in
                        // SetButtonView gives that top card Alt+1.
                        uCard.Dock = DockStyle.Top;
                        uCard.Click += new EventHandler(uCard_Click);
                        pnlSelfPay.Controls.Add(uCard);
                    }
                }
                // Paging is only set up when a list came back; with a null list the panel stays
                // empty.
                SetButtonView();
            }
        }

        /// <summary>
        /// 组织界面的快捷键按键提示
        /// </summary>
        private void SetButtonView()
        {
            // i counts cards from 1, and page p shows cards 3p-2 to 3p; num is the Alt number for
            // the next visible card and counts down, so the first visible card in the collection
            // gets the highest number.
            int i = 1;
            int num = 3;
            // With fewer than three cards the numbering starts lower; e.g. two cards get Alt+2 and
            // Alt+1.
            if (pnlSelfPay.Controls.Count < 3)
            {
                num = pnlSelfPay.Controls.Count;
            }
            foreach (Control c in pnlSelfPay.Controls)
            {
                if (c is UserPayWay)
                {
                    if (i >= (this.iPageIndex - 1) * 3 + 1 && i <= (this.iPageIndex) * 3)
                    {
                        c.Visible = true;
                        ((UserPayWay)c).KeyCode = ("Alt+" + num.ToString());
                        num--;
                    }
                    else
                    {
                        c.Visible = false;
                        // Hidden cards before the page set num for the page being shown: a full
                        // page starts at 3, a short last page at its card count. E.g. 7 cards on
                        // page 3: 7 < 9, so num = 3-(9-7) = 1 and card 7 gets Alt+1.
                        if (pnlSelfPay.Controls.Count < 3 * this.iPageIndex)
                        {
                            num = (3 - (3 * this.iPageIndex - pnlSelfPay.Controls.Count));
                        }
                        else
                            num = 3;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// pay快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SetPayKey(object sender, KeyEventArgs e)
        {
            // Repeats the numbering of SetButtonView, so a pressed key reaches the card showing
            // the same Alt number; the two methods must be changed together.
            int i = 1;
            int num = 3;
            int keyValue = 1;
            if (pnlSelfPay.Controls.Count < 3)
            {
                num = pnlSelfPay.Controls.Count;
            }
            // D1 to D3 give 1 to 3; any other key leaves keyValue at 1 and so picks the Alt+1
            // card.
            switch (e.KeyCode)
            {
                case Keys.D1:
                    keyValue = 1;
                    break;
                case Keys.D2:
                    keyValue = 2;
                    break;
                case Keys.D3:
                    keyValue = 3;
                    break;
            }
            foreach (Control c in pnlSelfPay.Controls)
            {
                if (c is UserPayWay)
                {
                    if (i >= (this.iPageIndex - 1) * 3 + 1 && i <= (this.iPageIndex) * 3)
                    {
                        // The card whose running num equals the key is clicked through uCard_Click
                        // as if by mouse; e.g. Alt+2 on a full page clicks the second card from
                        // the top.
                        if (keyValue == num)
                        {
                            uCard_Click(c, e);
                        }
                        num--;
                    }
                    else
                    {
                        if (pnlSelfPay.Controls.Count < 3 * this.iPageIndex)
                        {
                            num = (3 - (3 * this.iPageIndex - pnlSelfPay.Controls.Count));
                        }
                        else
                            num = 3;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// 设置选中选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uCard_Click(object sender, EventArgs e)
        {
            // Clicking the selected card unselects it and returns payWay to "100"; clicking
            // another card clears every card, selects this one and takes its CardNo as payWay.
            if (((UserPayWay)sender).Checked)
            {
                ((UserPayWay)sender).Checked = false;
                payWay = "100";
            }
            else
            {
                // Every control in the panel is cast to UserPayWay, so the panel must hold only
                // those cards.
                foreach (Control c in pnlSelfPay.Controls)
                {
                    ((UserPayWay)c).Checked = false;
                }
                ((UserPayWay)sender).Checked = true;
                payWay = ((UserPayWay)sender).CardNo;
            }

        }

        /// <summary>
        /// 下一页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Paging wraps around after the last page; e.g. with 3 pages the sequence is 1, 2, 3,
            // 1.
            if (this.iPageIndex >= this.iPageSize)
                this.iPageIndex = 1;
            else
                this.iPageIndex++;
            SetButtonView();
        }
        #endregion 辅助方法

        /// <summary>
        /// Returns true when the lookup finds exactly one master for this sheet and it is settled
        /// (pay_status "02") or returned (ret_flag "1"); the user is told and EventPayFinishResult
        /// gets the sale's dr_no. No match or several matches return false and let payment go on.
        /// </summary>
        private bool IsPay()
        {
            bool flag = false;

            //判断当前销售单是否已经结账，如果是则提示不需要重复付款！
            PosSaleParam searchParam = new PosSaleParam() { sheetNo = sheetNo};
            searchParam.operDate = DateTime.Now.ToString("yyyyMMdd") + "' or oper_txt = '" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
            searchParam.iPageIndex = 1;
            searchParam.iPageSize = 50;

            // Only the first page of up to 50 matches is read.
            PageQueryResult<pos_master> posmasterRest = bizSale.GetMasterLst(searchParam);
            if (posmasterRest.LstResult != null)
            {
                if (posmasterRest.LstResult.Count == 1)
                {
                    if (posmasterRest.LstResult[0].pay_status == "02")
                    {
                        MessageBoxEx.Show("当前订单已经结算，不需要重复结算！");
                        // The finish event is raised even though nothing was paid in this call.
                        if (EventPayFinishResult != null) EventPayFinishResult(saleParam.master.dr_no);
                        return true;
                    }

                    if (posmasterRest.LstResult[0].ret_flag == "1")
                    {
                        MessageBoxEx.Show("当前桌台已经退台！");
                        if (EventPayFinishResult != null) EventPayFinishResult(saleParam.master.dr_no);
                        return true;
                    }
                }
            }

            return flag;
        }
    }
}
