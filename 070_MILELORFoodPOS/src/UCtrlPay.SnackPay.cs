/*
 * Runs checkout for the snack payment control. SnackOnPay loads the sale amounts into fields and
 * labels, and later steps read them: SnackPay and BarPay, which validate the entered amount and
 * add rows to the payment grid; the gift-voucher handlers, which add or remove voucher rows and
 * recompute the discount label; and GetPos_Pay, which turns the grid plus the rounding, free-dish,
 * special-price and voucher amounts into pos_pay records. The isOk field links the two phases of
 * BarPay: a first call records payment rows, and once isOk is true a further call saves the sale.
 * Becoming visible locks the order through bizSale, and hiding releases the lock only when the
 * holder matches SysParam.Jh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Security.Cryptography;
using System.Data;

using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Pay;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.ServiceModel;
using MILELOR.Food.POS.Service;

namespace MILELOR.Food.POS
{
    public partial class UCtrlPay : UserControl
    {
        #region 按钮方法

        /// <summary>
        /// Flips both print flags to the opposite of the current IsNormalPrint value and writes the
        /// whole config to Config.xml. The button state and message change only if the save
        /// succeeds.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PosConfig pos = PosConfig.PosInstance;
            bool cbool = !pos.PrintSetup.IsNormalPrint;
            string returns = string.Empty;
            // IsNormalPrint and IsPrint are always set to the same value here, so they stay in
            // step after every toggle.
            pos.PrintSetup.IsNormalPrint = pos.PrintSetup.IsPrint = cbool;
            if (Xml.SaveConfig<PosConfig>(pos, "", "Config.xml"))
            {

                if (cbool)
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
            {
                // The save failed, so the in-memory flags are put back, keeping them equal to what
                // is still in the file.
                pos.PrintSetup.IsNormalPrint = pos.PrintSetup.IsPrint = !cbool;
            }
        }
        //是否是线上付款
        public bool IsOnLinePay()
        {
            // Returns true at the first row whose pay way is 104, 105 or 106, ignoring rows of pay
            // type "03" and deposit rows (memo "押金"). In bar mode the inner check never passes, so
            // the method returns false there.
            foreach (DataGridViewRow drv in dgvPayInfos.Rows)
            {
                string payway = Utils.ToStringEx(drv.Cells["colPayWay"].Value);
                string paytype = Utils.ToStringEx(drv.Cells["colPayType"].Value);
                string paymemo = Convert.ToString(drv.Cells["pay_memo"].Value);
                if (paytype == "03" || paymemo == "押金")
                {

                    continue;
                }
                if (payway == "104" || payway == "105" || payway == "106")
                {
                    if (!MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.isBar)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as any grid row has pay way "103", and false for an empty grid.
        /// </summary>
        public bool IsVipPay()
        {
            foreach (DataGridViewRow drv in dgvPayInfos.Rows)
            {
                string payway = Utils.ToStringEx(drv.Cells["colPayWay"].Value);
                if (payway == "103")
                {
                    return true;
                }
            }
            return false;
        }
        #region 结账显示展示屏

        /// <summary>
        /// Only stores the display amounts in fields for later use; nothing is sent to the display
        /// here.
        /// </summary>
        public void RefreshPayPic(string service_amt, string cover_amt, bool mlAmt)
        {
            DZcover_amt = cover_amt;     //有优惠展示屏金额
            DZservice_amt = service_amt;  //无优惠展示屏金额
            DZmlAmt = mlAmt;
        }
        #endregion



        #endregion

        #region 公用方法

        private void CombinationPosSaleParam()
        {
            // The static discount flag and list are reset before the delegate runs, so the rebuilt
            // sale parameters start with no discount state from an earlier call.
            Model.Static.StaticModel.FindDiscount = false;
            Model.Static.StaticModel.ListDiscount.Clear();
            Model.Static.StaticDelegate._CombinationPosSaleParam(saleParam, vipInfo, zdvipInfo, sheetNo);
        }


        #endregion

        #region 数据状态显示

        private void txtPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the account button. In bar mode the cashier must first confirm the
            // clear-table question, and only OK continues.
            if (e.KeyCode == Keys.Enter)
            {
                if (MILELOR.Food.Model.PosConfig.PosInstance.itemSetup.isBar)
                {
                    string sMessage = string.Format("是否进行清台？");
                    DialogResult dr = MessageBoxEx.ShowQuestion(sMessage);
                    if (dr == DialogResult.OK)
                    {
                        btnAccount_Click(sender, e);
                    }
                }
                else
                    btnAccount_Click(sender, e);
            }
        }

        //刷新展示屏
        private void lblWaitPayAmt_TextChanged(object sender, EventArgs e)
        {
            // The display is refreshed only in snack trade and only when a refresh handler is
            // registered, using the new waiting-to-pay text.
            if (SysParam.Trade == PosTrade.Snack)
            {
                if (Model.Static.StaticDelegate._StaRefreshDisplay != null)
                    Model.Static.StaticDelegate._StaRefreshDisplay(saleParam, lblWaitPayAmt.Text);
            }
        }
        /// <summary>
        /// 处理状态变化灯处理
        /// </summary>
        private void UCtrlPay_VisibleChanged(object sender, EventArgs e)
        {
            // When a handler is subscribed, sheetNo is taken from it first, so the lock calls
            // below act on the current order and not on a stale sheet number.
            BizResult result = null;
            if (GetPayAmtEvent != null)
            {
                var payinfo = GetPayAmtEvent();
                sheetNo = payinfo.sheetNo;
            }
            if (SysParam.Trade == PosTrade.Snack)
            {
                // On hide, the lock is deleted only if the order is locked and the lock value
                // returned in oResult equals SysParam.Jh, so a lock held under another value is
                // left alone. The display is cleared either way.
                if (!this.Visible)
                {
                    result = bizSale.IsOrderLock(sheetNo);
                    if (result != null && result.bResult && Utils.ToStringEx(result.oResult) == SysParam.Jh)
                    {
                        result = bizSale.OrderLock_Del(sheetNo, false);
                    }
                    if (Model.Static.StaticDelegate._StaClearDisplay != null)
                        Model.Static.StaticDelegate._StaClearDisplay();
                }
                else
                {
                    // On show, the order is locked only when the service answers that it is not
                    // locked yet. A null result skips locking, but the display is still refreshed.
                    result = bizSale.IsOrderLock(sheetNo);
                    if (result != null && !result.bResult)
                    {
                        result = bizSale.OrderLock(sheetNo, false);
                    }
                    //刷新展示屏
                    if (Model.Static.StaticDelegate._StaRefreshDisplay != null)
                        Model.Static.StaticDelegate._StaRefreshDisplay(saleParam, lblWaitPayAmt.Text);
                }
            }
        }
        #endregion

        #region 快餐结算
        /// <summary>
        /// Must run before SnackPay, BarPay or GetPos_Pay, because they read the amounts, sheet
        /// number and voucher dictionaries stored here. The dictionaries are kept by reference, and
        /// the voucher handlers add keys to them later.
        /// </summary>
        public void SnackOnPay(decimal Amt, string sheet_no, decimal ml_amt, decimal freeamt, decimal spec_amtfree, decimal GiftPay, Dictionary<string, decimal> dicGiftVoucherPay, Dictionary<string, decimal> dicGiftNoNum)
        {

            accountAmt = Amt;
            mlAmt = ml_amt;
            sheetNo = sheet_no;
            freeAmt = freeamt;
            this.spec_amtfree = spec_amtfree;
            this.GiftPay = GiftPay;
            this.dicGiftVoucherPay = dicGiftVoucherPay;
            this.dicGiftVoucherPayNoNum = dicGiftNoNum;
            // The account label shows the amount before voucher and special-price deductions. For
            // example, Amt 80, GiftPay 20 and spec_amtfree 0 show 100, while the waiting-to-pay
            // amount is 80.
            lblAccountAmt.Text = Utils.TryMath(accountAmt + GiftPay + spec_amtfree);
            lblWaitPayAmt.Text = txtPay.Text = Utils.TryMath(accountAmt);
            lblMLAmt.Text = Utils.TryMath(mlAmt);
            // When receiptMoenySet is "0", the input box is emptied and selected so the cashier
            // types the tendered amount. Any other value pre-fills the full amount due.
            string value = BizSystem.GetValue("receiptMoenySet", false);
            if (value == "0")
            {
                txtPay.Text = "";
                txtPay.Select();
                lblAccountAmt.Text = Utils.TryMath(accountAmt + GiftPay + spec_amtfree);
            }
            else
            {
                txtPay.Text = Utils.TryMath(accountAmt);
            }
            // Clearing isOk means the next BarPay call starts by recording payment rows instead of
            // saving the sale.
            isOk = false;
            SetQuickKey(accountAmt);		//根据应收生成快捷键金额
            txtPay.Focus();
        }

        /// <summary>
        /// 收款
        /// </summary>
        private void SnackPay()
        {
            // Reads the typed amount before validate runs, since the check works on thisPayAmt.
            thisPayAmt = Utils.TryDecimal(txtPay.Text);
            Result checkResult = validate();
            if (!checkResult.bResult)
            {
                MessageBoxEx.Show(Utils.ToStringEx(checkResult.oResult));
            }
            else
            {
                // A passing validation that still carries text is a question for the cashier.
                // Cancel stops before any rows are added or logged.
                if (!string.IsNullOrEmpty(Utils.ToStringEx(checkResult.oResult)))
                {
                    DialogResult dResult = MessageBoxEx.ShowQuestion(Utils.ToStringEx(checkResult.oResult));
                    if (dResult == DialogResult.Cancel)
                        return;
                }
                List<PayInfo> dataPayInfos = null;
                dataPayInfos = statistics();
                AddGridView(dataPayInfos);
                OperAddLog(dataPayInfos);
                // EventResult fires only if isOk is true after the grid and log calls, which is
                // the sign that the payment is complete.
                if (isOk == true)
                {
                    EventResult("True");
                }
            }
        }

        /// <summary>
        /// Builds save records in two parts. First, one record comes from each grid row, using its
        /// flow number as sheet_sort. Then records are appended for rounding (type "04"), free
        /// dishes ("02"), special price ("05") and vouchers ("06" and "07"); all of these use pay
        /// way "100", the current operator and a new GetFlowId number.
        /// </summary>
        public List<pos_pay> GetPos_Pay()
        {
            List<pos_pay> payInfos = new List<pos_pay>();
            pos_pay SavePayInfo = new pos_pay();
            foreach (DataGridViewRow drv in dgvPayInfos.Rows)
            {
                SavePayInfo = new pos_pay();
                SavePayInfo.sheet_no = this.sheetNo;
                SavePayInfo.sheet_sort = Utils.ToIntEx(drv.Cells["colFlow"].Value);//支付项的序号
                SavePayInfo.card_no = Utils.ToStringEx(drv.Cells["colCardNo"].Value);
                SavePayInfo.isNew = (Utils.ToStringEx(drv.Cells["colIsNew"].Value)) == "1" ? true : false;
                SavePayInfo.oper_date = DateTime.Now;
                SavePayInfo.pay_amt = Utils.ToDecimal(drv.Cells["colPayAmt"].Value);//实收
                SavePayInfo.pay_type = Utils.ToStringEx(drv.Cells["colPayType"].Value);
                SavePayInfo.pay_way = Utils.ToStringEx(drv.Cells["colPayWay"].Value);
                SavePayInfo.softid = SysParam.softId;
                SavePayInfo.trade_no = Utils.ToStringEx(drv.Cells["colTransNo"].Value);
                SavePayInfo.oper_id = Utils.ToStringEx(drv.Cells["oper_id"].Value);
                payInfos.Add(SavePayInfo);
            }
            // Math.Abs makes a negative rounding amount produce a record too; only an exact zero
            // is skipped.
            if (Math.Abs(mlAmt) > 0)
            {
                SavePayInfo = new pos_pay();
                SavePayInfo.sheet_no = this.sheetNo;
                SavePayInfo.sheet_sort = GetFlowId();
                SavePayInfo.card_no = string.Empty;
                SavePayInfo.isNew = true;
                SavePayInfo.oper_date = DateTime.Now;
                SavePayInfo.pay_amt = mlAmt;//实收
                SavePayInfo.pay_type = "04";
                SavePayInfo.pay_way = "100";
                SavePayInfo.softid = SysParam.softId;
                SavePayInfo.trade_no = string.Empty;
                SavePayInfo.oper_id = SysParam.operId;
                payInfos.Add(SavePayInfo);
            }
            //免费菜
            if (freeAmt > 0)
            {
                SavePayInfo = new pos_pay();
                SavePayInfo.sheet_no = this.sheetNo;
                SavePayInfo.sheet_sort = GetFlowId();
                SavePayInfo.card_no = string.Empty;
                SavePayInfo.isNew = true;
                SavePayInfo.oper_date = DateTime.Now;
                SavePayInfo.pay_amt = freeAmt;//实收
                SavePayInfo.pay_type = "02";
                SavePayInfo.pay_way = "100";
                SavePayInfo.softid = SysParam.softId;
                SavePayInfo.trade_no = string.Empty;
                SavePayInfo.oper_id = SysParam.operId;
                payInfos.Add(SavePayInfo);
            }
            //特价菜
            if (spec_amtfree > 0)
            {
                SavePayInfo = new pos_pay();
                SavePayInfo.sheet_no = this.sheetNo;
                SavePayInfo.sheet_sort = GetFlowId();
                SavePayInfo.card_no = string.Empty;
                SavePayInfo.isNew = true;
                SavePayInfo.oper_date = DateTime.Now;
                SavePayInfo.pay_amt = spec_amtfree;//实收
                SavePayInfo.pay_type = "05";
                SavePayInfo.pay_way = "100";
                SavePayInfo.softid = SysParam.softId;
                SavePayInfo.trade_no = string.Empty;
                SavePayInfo.oper_id = SysParam.operId;
                payInfos.Add(SavePayInfo);
            }
            //礼券抵扣
            if (GiftPay > 0)
            {
                // The budget vouchers may cover is the amount due plus GiftPay. Each voucher takes
                // its face value until the budget runs out, and later ones are capped. For
                // example, budget 50 with faces 40 and 20 gives 40 then 10, and any further
                // voucher gets 0.
                Decimal diff = accountAmt + GiftPay;
                foreach (var item in dicGiftVoucherPay)
                {
                    Decimal amt = Utils.ToDecimal(item.Value);
                    if ((diff - amt) <= 0)
                    {
                        amt = diff;
                        diff = 0;
                    }
                    else
                    {
                        diff -= amt;
                    }

                    SavePayInfo = new pos_pay();
                    SavePayInfo.sheet_no = this.sheetNo;
                    SavePayInfo.sheet_sort = GetFlowId();
                    SavePayInfo.card_no = item.Key;
                    SavePayInfo.isNew = true;
                    SavePayInfo.oper_date = DateTime.Now;
                    SavePayInfo.pay_amt = amt;//实收
                    SavePayInfo.pay_type = "06";
                    SavePayInfo.pay_way = "100";
                    SavePayInfo.softid = SysParam.softId;
                    SavePayInfo.trade_no = string.Empty;
                    // The memo keeps both the face value and the amount actually deducted, because
                    // the cap can make them differ.
                    SavePayInfo.pay_memo = "礼券面值" + Utils.ToStringEx(item.Value) + "元，实际抵扣" + Utils.ToStringEx(amt) + "元";
                    SavePayInfo.oper_id = SysParam.operId;
                    payInfos.Add(SavePayInfo);
                }
                // diff carries over from the fixed-value loop, so those vouchers use up the budget
                // first and these vouchers only get what is left.
                foreach (var item in dicGiftVoucherPayNoNum)
                {
                    Decimal amt = Utils.ToDecimal(item.Value);
                    if ((diff - amt) <= 0)
                    {
                        amt = diff;
                        diff = 0;
                    }
                    else
                    {
                        diff -= amt;
                    }
                    SavePayInfo = new pos_pay();
                    SavePayInfo.sheet_no = this.sheetNo;
                    SavePayInfo.sheet_sort = GetFlowId();
                    SavePayInfo.card_no = "";
                    SavePayInfo.isNew = true;
                    SavePayInfo.oper_date = DateTime.Now;
                    SavePayInfo.pay_amt = amt;//实收
                    SavePayInfo.pay_type = "07";
                    SavePayInfo.pay_way = "100";
                    SavePayInfo.softid = SysParam.softId;
                    SavePayInfo.trade_no = string.Empty;
                    SavePayInfo.pay_memo = "礼券面值" + Utils.ToStringEx(item.Value) + "元，实际抵扣" + Utils.ToStringEx(amt) + "元";
                    SavePayInfo.oper_id = SysParam.operId;
                    payInfos.Add(SavePayInfo);
                }
            }
            return payInfos;
        }

        private void GetdicGiftVoucherPay(Dictionary<string, decimal> dic)
        {

            // thisPayAmt is zeroed here, so after this call it holds only the voucher amount added
            // or removed by this call.
            thisPayAmt = 0;
            if (dic != null && dic.Count > 0)
            {
                bool flag = false;
                // Vouchers are set against the current waiting-to-pay label, not against the
                // amount the sale was opened with.
                decimal waitpayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                foreach (var kv in dic)
                {
                    // A voucher number already in the dictionary is skipped, so sending the same
                    // voucher twice adds no second row or deduction.
                    if (dicGiftVoucherPay.ContainsKey(kv.Key))
                    {
                        continue;
                    }
                    dicGiftVoucherPay.Add(kv.Key, kv.Value);

                    Decimal amt = Utils.ToDecimal(kv.Value);
                    // A voucher takes its full face value while it is smaller than what is still
                    // due. The first one that reaches the remainder takes exactly the remainder,
                    // and later ones get 0. For example, with 50 due and three 30 vouchers, the
                    // deductions are 30, 20 and 0.
                    if ((waitpayAmt - amt) <= 0)
                    {
                        if (flag)
                        {
                            amt = 0;
                        }
                        else
                        {
                            amt = waitpayAmt;
                        }
                        flag = true;
                        waitpayAmt = 0;
                    }
                    else
                    {
                        waitpayAmt -= amt;
                    }
                    thisPayAmt += amt;
                    int i = dgvPayInfos.Rows.Add();
                    dgvPayInfos.Rows[i].Cells["colFlow"].Value = this.GetFlowId();
                    dgvPayInfos.Rows[i].Cells["colPayWay"].Value = "100";
                    dgvPayInfos.Rows[i].Cells["colPayWayName"].Value = "礼券 " + kv.Value + "元";
                    // The grid stores the amount as text with two decimals; QTPrice and GetPos_Pay
                    // parse it back.
                    dgvPayInfos.Rows[i].Cells["colPayAmt"].Value = amt.ToString("0.00");
                    dgvPayInfos.Rows[i].Cells["colCardNo"].Value = kv.Key;   //卡号
                    dgvPayInfos.Rows[i].Cells["colTransNo"].Value = string.Empty;
                    dgvPayInfos.Rows[i].Cells["colPayType"].Value = "06";
                    dgvPayInfos.Rows[i].Cells["colIsNew"].Value = "1";
                    dgvPayInfos.Rows[i].Cells["pay_memo"].Value = "礼券面值" + Utils.ToStringEx(kv.Value) + "元，实际抵扣" + Utils.ToStringEx(amt) + "元";
                    dgvPayInfos.CurrentCell = dgvPayInfos.Rows[i].Cells["colPayAmt"];
                }
            }
            else
            {
                // An empty or null input removes every type "06" row. Each pass removes the first
                // match and restarts the scan, because removing a row shifts the indices. Looping
                // stops when the grid is empty or a full pass reaches the last row without a
                // match.
                bool breaks = true;
                while (breaks)
                {
                    if (dgvPayInfos.Rows.Count <= 0)
                        breaks = false;
                    for (int i = 0; i < dgvPayInfos.Rows.Count; i++)
                    {
                        if (Utils.ToStringEx(dgvPayInfos.Rows[i].Cells["colPayType"].Value) == "06")
                        {
                            // thisPayAmt starts at zero, so after removal it ends as minus the
                            // total that was removed.
                            thisPayAmt -= Utils.ToDecimal(dgvPayInfos.Rows[i].Cells["colPayAmt"].Value);
                            dgvPayInfos.Rows.Remove(dgvPayInfos.Rows[i]);
                            break;
                        }
                        else
                        {
                            if ((i + 1) == dgvPayInfos.Rows.Count)
                                breaks = false;
                        }
                    }
                }
                // The dictionary is cleared only on the removal path, so numbers added earlier
                // stay blocked from being added twice until vouchers are cleared.
                dicGiftVoucherPay.Clear();
            }
            // The discount label and display are recomputed after every add or remove.
            QTPrice();
        }
        //无固定面额礼券
        private void GetdicGiftVoucherPayNoNum(Dictionary<string, decimal> dic)
        {
            // Works the same way as the fixed-value voucher handler, but uses
            // dicGiftVoucherPayNoNum, type "07" rows and a card cell prefixed "编号:".
            thisPayAmt = 0;
            if (dic != null && dic.Count > 0)
            {
                bool flag = false;
                decimal waitpayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                foreach (var kv in dic)
                {
                    if (dicGiftVoucherPayNoNum.ContainsKey(kv.Key))
                    {
                        continue;
                    }
                    dicGiftVoucherPayNoNum.Add(kv.Key, kv.Value);

                    Decimal amt = Utils.ToDecimal(kv.Value);
                    // Uses the same allocation: full face while less than the remainder, the first
                    // voucher reaching it takes the remainder, and later ones take 0.
                    if ((waitpayAmt - amt) <= 0)
                    {
                        if (flag)
                        {
                            amt = 0;
                        }
                        else
                        {
                            amt = waitpayAmt;
                        }
                        flag = true;
                        waitpayAmt = 0;
                    }
                    else
                    {
                        waitpayAmt -= amt;
                    }
                    thisPayAmt += amt;
                    int i = dgvPayInfos.Rows.Add();
                    dgvPayInfos.Rows[i].Cells["colFlow"].Value = this.GetFlowId();
                    dgvPayInfos.Rows[i].Cells["colPayWay"].Value = "100";
                    dgvPayInfos.Rows[i].Cells["colPayWayName"].Value = "礼券 " + kv.Value + "元";
                    dgvPayInfos.Rows[i].Cells["colPayAmt"].Value = amt.ToString("0.00");
                    dgvPayInfos.Rows[i].Cells["colCardNo"].Value = "编号:" + kv.Key;   //卡号
                    dgvPayInfos.Rows[i].Cells["colTransNo"].Value = string.Empty;
                    dgvPayInfos.Rows[i].Cells["colPayType"].Value = "07";
                    dgvPayInfos.Rows[i].Cells["colIsNew"].Value = "1";
                    dgvPayInfos.Rows[i].Cells["pay_memo"].Value = "礼券面值" + Utils.ToStringEx(kv.Value) + "元，实际抵扣" + Utils.ToStringEx(amt) + "元";
                    dgvPayInfos.CurrentCell = dgvPayInfos.Rows[i].Cells["colPayAmt"];
                }
            }
            else
            {
                // The removal loop is the same as the fixed-value one, but it matches type "07"
                // rows and then clears the no-number dictionary.
                bool breaks = true;
                while (breaks)
                {
                    if (dgvPayInfos.Rows.Count <= 0)
                        breaks = false;
                    for (int i = 0; i < dgvPayInfos.Rows.Count; i++)
                    {
                        if (Utils.ToStringEx(dgvPayInfos.Rows[i].Cells["colPayType"].Value) == "07")
                        {
                            thisPayAmt -= Utils.ToDecimal(dgvPayInfos.Rows[i].Cells["colPayAmt"].Value);
                            dgvPayInfos.Rows.Remove(dgvPayInfos.Rows[i]);
                            break;
                        }
                        else
                        {
                            if ((i + 1) == dgvPayInfos.Rows.Count)
                                breaks = false;
                        }
                    }
                }
                dicGiftVoucherPayNoNum.Clear();
            }
            QTPrice();
        }
        //计算优惠金额
        private void QTPrice()
        {
            // The discount is the sum of grid rows of type "06" or "05". Type "07" rows are not
            // counted in this total.
            decimal discountAmt = 0;
            for (int i = 0; i < dgvPayInfos.Rows.Count; i++)
            {
                if (Utils.ToStringEx(dgvPayInfos.Rows[i].Cells["colPayType"].Value) == "06"
                    || Utils.ToStringEx(dgvPayInfos.Rows[i].Cells["colPayType"].Value) == "05")
                {
                    discountAmt += Utils.ToDecimal(dgvPayInfos.Rows[i].Cells["colPayAmt"].Value);
                }
            }
            if (discountAmt > 0)
            {
                lblDisAmt.Text = Utils.ToStringEx(discountAmt);
            }
            else
            {
                lblDisAmt.Text = "0.00";
            }
            // statistics is called again here and its return value is discarded.
            statistics();

            //刷新展示屏-有优惠
            string SeledShowDevice = string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            // A display command is sent only when a show device is configured and its trimmed name
            // is not "none" in any letter case.
            if (SeledShowDevice.Trim() != "" && SeledShowDevice.ToLower().Trim() != "none")
            {
                display_info pc = new display_info();
                pc.disCmd = DisCmd.SHOW_DISCOUNT;
                // The display shows the amount due minus the discount. For example, accountAmt 100
                // and discount 20 shows "80.00".
                pc.disText = new string[] { (accountAmt - discountAmt).ToString("0.00") };
                Display.SendDis(pc);
            }
        }


        #endregion

        /// <summary>
        ///  订单被锁
        /// </summary>
        /// <returns></returns>
        private bool IsOrderLock()
        {
            // Blocks payment only when the service reports a lock with a non-empty message, and
            // that message is then shown. A lock whose message mentions a manual lock ("手动锁定"), a
            // lock with an empty message, or a null result all return false, so payment goes on.
            BizResult result = bizSale.IsOrderLock(sheetNo);
            if (result != null && result.bResult)
            {
                string sMsg = string.IsNullOrEmpty(result.errMsg) ? "" : result.errMsg;
                if (sMsg.Trim() != "")
                {
                    if (sMsg.Contains("手动锁定"))
                    {
                        return false;
                    }
                    MessageBoxEx.Show(result.errMsg);
                    return true;
                }
                return false;
            }
            return false;
        }

        public decimal GetlblWaitPayAmt()
        {
            // Parses the waiting-to-pay label, so callers get the amount currently shown, which
            // includes any voucher changes.
            return Utils.ToDecimal(lblWaitPayAmt.Text);
        }


        private void butBarPay_Click(object sender, EventArgs e)
        {
            // The checks run in this order: order lock, account permission, IsPay, amount limits,
            // voided-order check, then a confirmation for large amounts. The first failing check
            // ends the click.
            if (IsOrderLock())
            {
                return;
            }
            string msg = string.Empty;
            bool authorized = AuthOper.Authorized("Account", ref msg);
            if (!authorized)
            {
                MessageBoxEx.Show("当前操作员没有设置结账权限！");
                return;
            }
            if (IsPay()) return;
            decimal money = Utils.ToDecimal(lblWaitPayAmt.Text);
            string value = BizSystem.GetValue("IsMoneyZero", false);
            // With IsMoneyZero set to "0", a zero amount is rejected. Otherwise zero may be
            // settled, but a negative amount is always rejected below.
            if (value == "0" && money <= 0)
            {
                MessageBoxEx.Show("当前结账金额为0,不允许结算！");
                return;
            }
            if (money < 0)
            {
                MessageBoxEx.Show("当前结账金额小于0,不允许结算！");
                return;
            }
            if (GetSaleDetail())  //查询订单是否被作废
            {
                return;
            }

            // The tendered amount is read here so that the large-amount prompt and BarPay both use
            // the same value.
            thisPayAmt = Utils.TryDecimal(txtPay.Text);

            // Amounts above 100000 are allowed only after the cashier confirms.
            if (thisPayAmt > 100000)
            {
                DialogResult msgResultCount = MessageBoxEx.ShowQuestion("金额过大是否继续?");
                if (msgResultCount == DialogResult.Cancel)
                {
                    return;
                }
            }

            BarPay();

        }
        /// <summary>
        /// 快餐吧台收费
        /// </summary>
        private void BarPay()
        {
            string msg = string.Empty;
            List<PayInfo> dataPayInfos = null;
            try
            {
                // Before any payment, the current shift is checked. Only the first open shift from
                // GetDealNow is looked at; if it belongs to another operator, payment is blocked,
                // and otherwise its deal_no is adopted.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    var deals = bizDeal.GetDealNow().LstResult;
                    if (deals != null && deals.Count > 0)
                    {
                        foreach (var item in deals)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            SysParam.DealNo = item.deal_no;
                            break;
                        }
                    }
                    else
                    {
                        // With no open shift, the shift dialog is shown. The check below still
                        // refuses payment if DealNo stays empty after it closes.
                        FrmDealNow frmDeal = new FrmDealNow();
                        frmDeal.ShowDialog();
                    }
                }
                else
                {
                    // Even with DealNo already set, the first open shift must belong to the
                    // current operator.
                    var deals = bizDeal.GetDealNow().LstResult;
                    if (deals != null && deals.Count > 0)
                    {
                        foreach (var item in deals)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            break;
                        }
                    }
                }
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(string.Format("操作员[{0}]还未当班，必须当班以后才允许结账", SysParam.operId));
                    return;
                }
                // First phase: validate, confirm any warning, then add the payment rows and log
                // them.
                if (isOk == false)
                {
                    Result checkResult = validate();
                    if (!checkResult.bResult)
                    {
                        MessageBoxEx.Show(Utils.ToStringEx(checkResult.oResult));
                        return;
                    }
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(checkResult.oResult)))
                    {
                        DialogResult dResult = MessageBoxEx.ShowQuestion(Utils.ToStringEx(checkResult.oResult));
                        if (dResult == DialogResult.Cancel)
                            return;
                    }
                    dataPayInfos = statistics();
                    AddGridView(dataPayInfos);
                    OperAddLog(dataPayInfos);
                    if (isOk == true)
                    {
                        // Once the rows complete the payment, BarPay calls itself. The shift
                        // checks run again, and isOk now sends control to the save branch.
                        BarPay();
                    }
                }//调用付款
                else
                {
                    // The button stays disabled while the sale is saved, so a second click cannot
                    // save the same sale twice. The finally block turns it back on.
                    btnAccount.Enabled = false;
                    BizResult result = SaveSale();
                    if (result.bResult)
                    {
                        //显示找零界面
                        FrmPayDisplay Pdial = new FrmPayDisplay();
                        Pdial.pay = lblPaidAmt.Text;
                        Pdial.zhaol = changeAmt.ToString("0.00");
                        string packageZL = string.Empty;
                        pos_log poslog = new pos_log();
                        poslog.oper_type = Utils.ToStringEx((int)OperLogType.DealLog);
                        poslog.sheet_no = sheetNo;
                        // The log records the account label, paid amount and change; packageZL is
                        // always empty here.
                        poslog.oper_txt = string.Format("即付款模式结算完成，应收：{0}，实收：{1}，找零：{2}{3}", lblAccountAmt.Text, Pdial.pay, Pdial.zhaol, packageZL);
                        BizLog.AddOperLog(poslog);
                        Pdial.ShowDialog();
                        Pdial.Dispose();
                        // The finish event receives the sale master's dr_no after the change
                        // dialog closes.
                        if (EventPayFinishResult != null) EventPayFinishResult(saleParam.master.dr_no);
                        string SeledShowDevice = string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : MILELOR.Food.Model.PosConfig.PosInstance.MoneyBox.SeledShowDevice;
                        if (SeledShowDevice.Trim() != "" && SeledShowDevice.ToLower().Trim() != "none")
                        {
                            display_info pc = new display_info();
                            pc.disCmd = DisCmd.SHOW_PAY;
                            pc.disText = new string[] { changeAmt.ToString("0.00") };
                            Display.SendDis(pc);
                        }
                        LoadBankCard();
                        // Payment fields, the paid and rounding labels, the grid and the card
                        // number are reset so the next sale starts from zero.
                        saleAmt = accountAmt = thisPayAmt = paidAmt = changeAmt = mlAmt = 0;
                        payWay = "100";
                        lblPaidAmt.Text = "0";
                        lblMLAmt.Text = "0.00";
                        dgvPayInfos.Rows.Clear();
                        cardNo = string.Empty;
                    }
                    else
                    {
                        // The table-changed message is matched exactly and not shown again, since
                        // its text already tells the cashier the data will refresh; every other
                        // failure is reported.
                        if (result.errMsg != "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！")
                        {
                            MessageBoxEx.Show("支付失败，原因：" + result.errMsg);
                        }
                    }
                    // SetPayStatus runs after both success and failure of the save.
                    SetPayStatus();
                }
            }
            catch (Exception ex)
            {
                // Any exception is only written to the log; the cashier sees no message for it.
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                // Runs on every exit, early returns included. After the recursive call, both the
                // inner and outer calls re-enable the button.
                btnAccount.Enabled = true;
            }
        }
    }
}
