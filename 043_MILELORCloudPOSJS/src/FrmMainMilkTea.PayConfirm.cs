/*
 * Settles the current sale from the pay button, then stores and prints it. bntPay_Click runs a
 * chain of checks: the pay method is enabled, a desk number and salesperson are present,
 * authorization passes and the totals are not zero. It then records one tender in the form's pays
 * list, through the branch that matches payway, the pay text and the member state. Each tender is
 * first added to a running amount and passed to validate, and is rolled back if rejected or
 * declined; only then is a pos_pay row appended and StatisTotal called. Once isOk holds, SaveSale
 * adjusts member integral, stores the sale through bizSale.Add, and runs printing on a background
 * thread. A timeout thread watches that work while a modal wait window blocks the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using System.Data;
using MILELOR.Tools;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
namespace MILELOR.Cloud.POS.JS
{
    /// <summary>
    /// POS销售
    /// </summary>
    public partial class FrmMainMilkTea : Form
    {

        //场景类型
        public static SellWay sellWay = SellWay.Default;

        #region 支付    
        /// <summary>
        /// Validates the sale and records one tender per click. A partial tender returns after
        /// refreshing totals, so the next click can add another. Saving happens only when isOk
        /// holds after the tender steps. The parameters default to null so code can call the
        /// handler directly. Any exception is logged and swallowed, and pays rows and amounts
        /// changed before it stay as they are.
        /// </summary>
        private void bntPay_Click(object sender = null, EventArgs e = null)
        {
            #region 验证
            // b holds the result of the latest authorization check; A1 must pass for every
            // settlement, and A8 as well when the order-level salesperson prompt is used.
            bool b = false;
            try
            {
                // Nothing is checked or charged unless isSale is true; otherwise the cashier is
                // told to sell first.
                if (isSale())
                {
                    string payName = pay;
                    // A payway of 0 with the quick-settle pay text is treated as cash (payway
                    // 100), and payName becomes the cash label so the disabled-method message
                    // below names cash.
                    if (payway == 0 && pay == "速结")
                    {
                        payway = 100;
                        payName = "现金";
                    }
                    // Only a nonzero payway is checked against the back-office list of enabled pay
                    // methods; it is passed as a string, and a disabled method stops the click
                    // with a message.
                    if (payway != 0 && !BizCommon.GetPosPayWayIsUse(payway + ""))
                    {
                        MessageBoxEx.Show(payName + "支付方式在后台付款方式未启用，请确认！", "");
                        return;
                    }
                    // With setting IsInputDeskNo at "1", a desk number is required. sysval and
                    // ispay are set just before the desk number window is opened through
                    // trlMore_Button_Click; if deskNo is still empty when it returns, payment
                    // stops.
                    string IsInputDeskNo = BizSystem.GetValue("IsInputDeskNo");
                    if (IsInputDeskNo == "1")
                    {
                        if (string.IsNullOrEmpty(deskNo))
                        {
                            sysval = "1";
                            ispay = true;

                            trlMore_Button_Click(ShowWindow.InputDeskNo, -1, string.Empty);
                            if (string.IsNullOrEmpty(deskNo))
                            {
                                return;
                            }
                        }
                    }

                    // Three settings decide how a salesperson is required. "1" in
                    // PosMustInputItemNo turns the order-level prompt off. Order-level plus
                    // per-item mode instead demands that at least one detail line carries a
                    // sale_man, and then also turns the prompt off.
                    string PosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo");
                    string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");
                    string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem");
                    if (PosMustInputItemNo == "1")
                    {
                        PosMustInputSaleNo = "0";
                    }
                    else if (PosMustInputSaleNo == "1" && PosMustInputToItem == "1")
                    {
                        List<pos_detailtaste> saletastes = null;
                        List<pos_detail> SaleDetail = GetSaleDetail(ref saletastes);
                        int iNocount = 0;
                        // The loop stops at the first line with a salesperson, so iNocount is only
                        // ever 0 or 1 and acts as a found flag.
                        foreach (pos_detail item in SaleDetail)
                        {
                            if (!string.IsNullOrWhiteSpace(item.sale_man))
                            {
                                iNocount += 1;
                                break;
                            }
                        }
                        if (iNocount == 0)
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！", "");
                            return;
                        }
                        PosMustInputSaleNo = "0";
                    }
                    // The order-level salesperson prompt needs authorization A8 first. The chosen
                    // name goes to the label and the id to saleMan; cancelling leaves saleMan
                    // empty and payment stops.
                    if (PosMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
                    {
                        using (FrmSaleMan frmsale = new FrmSaleMan())
                        {
                            b = AuthOper.Authorized("A8");
                            if (!b)
                            {
                                return;
                            }

                            frmsale.StartPosition = FormStartPosition.CenterScreen;
                            frmsale.TopMost = true;
                            if (frmsale.ShowDialog() == DialogResult.OK)
                            {
                                lblSaleMan.Text = frmsale.saleManName;
                                saleMan = frmsale.saleMan;
                            }
                        }
                        if (string.IsNullOrEmpty(saleMan))
                        {
                            return;
                        }
                    }
                    // Authorization A1 is checked after all the setting-driven prompts above, so
                    // those prompts appear even when this check later fails.
                    b = AuthOper.Authorized("A1");
                    if (!b)
                    {
                        return;
                    }
                    // The amount due is rounded to four places before the zero test, so tiny
                    // decimal remainders count as paid; with positive change already shown,
                    // another tender is refused.
                    if (Math.Round(dPaidTotal, 4) == 0 && Utils.ToDecimal(lblChange.Text) > 0)
                    {
                        MessageBoxEx.Show("当前待收金额为0,无需再次付款！", "");
                        return;
                    }
                    // In the cck scenario a total of zero or less is allowed only when setting
                    // IsMoneyZero is not "0".
                    if (sellWay == SellWay.cck)
                    {
                        if (dPaidTotal <= 0)
                        {
                            string value = BizSystem.GetValue("IsMoneyZero");
                            if (value == "0")
                            {
                                MessageBoxEx.Show(this, "销售金额大于0元才能结算！", "");
                                return;
                            }
                        }
                    }
                    #endregion

                    //六、结算
                    if (!isOk)
                    {
                        #region 付款窗口
                        // Barcode payment is used when isBarcodePay is "1" and payway is 400, 500
                        // or 502, or one specific pay name is used under one specific softid. The
                        // scan dialog receives the sheet number, existing pay rows, sale detail,
                        // and the amount due as both payable and default pay amount.
                        if ((payway == 400 || payway == 500 || payway == 502 || (pay == "民生银行" && SysPara.softid == 108203)) && isBarcodePay == "1")//条码支付
                        {
                            List<pos_detailtaste> saletastes = null;
                            List<pos_detail> SaleDetail = GetSaleDetail(ref saletastes);

                            using (FrmPayScan frm = new FrmPayScan(string.Empty, string.Empty))
                            {


                            frm.payWayName = pay;
                            frm.payWay = payway + "";

                            frm.sheetNo = sheetNo;
                            frm.payDetail = GetPayInfos();
                            frm.SaleDetail = SaleDetail;
                            frm.Payable = dPaidTotal;
                            frm.payAmt = dPaidTotal;
                            frm.sellWay = sellWay;
                            frm.orderDate = saleDate;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isSync = false;
                                // The scanned amount is added to otherAmt before validate is
                                // called. It is subtracted again when validation fails or the
                                // cashier answers No to its warning, so otherAmt keeps only
                                // amounts that received a pay row.
                                otherAmt += frm.payAmt;

                                Result r = validate();
                                if (!r.bResult)
                                {
                                    MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), "", true);
                                    otherAmt -= frm.payAmt;
                                    return;
                                }
                                // A successful result can still carry a message; it is asked as a
                                // Yes/No question, and No cancels this tender.
                                if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(r.oResult)))
                                {
                                    DialogResult drcheck = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    if (drcheck == DialogResult.No)
                                    {
                                        otherAmt -= frm.payAmt;
                                        return;
                                    }
                                }

                                // When setting tx_pay is "1", a payway of 500 is replaced by the
                                // payWay value the scan dialog returns, and that value is what the
                                // pay row stores.
                                if (Utils.ToStringEx(BizSystem.GetValue("tx_pay")) == "1" && payway == 500)
                                    payway = Utils.ToIntEx(frm.payWay);

                                // sheet_sort is pays.Count + 1, computed before Add, so rows are
                                // numbered from 1 in order: the first tender gets 1, the next 2.
                                // trade_no keeps the payment id from the scan dialog.
                                pays.Add(new pos_pay
                                {
                                    card_no = frm.vip_no,
                                    pay_amt = frm.payAmt,
                                    pay_type = "01",
                                    pay_way = payway + "",
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = SysPara.softid + "",
                                    oper_date = saleDate,
                                    trade_no = frm.payId
                                });
                                {

                                    // A scan covering the whole amount due refreshes totals and
                                    // falls through to the isOk check below. A partial scan
                                    // refreshes totals and returns, so the rest is tendered with
                                    // another click.
                                    if (frm.payAmt >= dPaidTotal)
                                    {
                                        StatisTotal();
                                    }
                                    else
                                    {
                                        StatisTotal();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Cancelling the scan dialog ends the click with nothing recorded.
                                return;
                            }
                            }
                        }
                        else if (payway == 102)
                        {
                            // pay_way, the string form of payway, is what the customer display
                            // below receives.
                            pay_way = Convert.ToString(payway);
                            decimal AlDebt;
                            AlDebt = default(decimal);
                            // VipDebtCertain must return true for credit payment to go on; its out
                            // value AlDebt goes to the credit dialog as alDebt, along with the
                            // amount due.
                            bool bb = VipDebtCertain(out AlDebt);
                            if (!bb)
                                return;

                            using (FrmVipDebt f = new FrmVipDebt(vipInfo))
                            {
                            f.orderAmt = dPaidTotal;
                            f.alDebt = AlDebt;
                            {
                                if (f.ShowDialog() == DialogResult.OK)
                                {
                                    isSync = false;
                                    // The credit dialog's chgAmt goes through the same tentative
                                    // add on otherAmt, validation and rollback as the scan branch.
                                    // card_no takes the member number when a member is loaded, and
                                    // trade_no stays empty.
                                    otherAmt += f.chgAmt;

                                    Result r = validate();
                                    if (!r.bResult)
                                    {
                                        MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), "", true);
                                        otherAmt -= f.chgAmt;
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(r.oResult)))
                                    {
                                        DialogResult drcheck = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                        if (drcheck == DialogResult.No)
                                        {
                                            otherAmt -= f.chgAmt;
                                            return;
                                        }
                                    }

                                    pays.Add(new pos_pay
                                    {
                                        card_no = (vipInfo != null) ? vipInfo.vip_no : string.Empty,
                                        pay_amt = f.chgAmt,
                                        pay_type = "01",
                                        pay_way = payway + "",
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = SysPara.softid + "",
                                        oper_date = saleDate,
                                        trade_no = string.Empty
                                    });
                                    {
                                        // As with the scan branch, a credit amount short of the
                                        // amount due refreshes totals and returns for another
                                        // tender.
                                        if (f.chgAmt >= dPaidTotal)
                                        {
                                            StatisTotal();
                                        }
                                        else
                                        {
                                            StatisTotal();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            }
                        }
                        else if (payway == 101)
                        {
                            // Method 101 opens a token dialog that receives the member and
                            // tokenList, the list that collects each token number accepted in this
                            // branch.
                            pay_way = Convert.ToString(payway);
                            FrmShoppingToken f = new FrmShoppingToken(vipInfo, null, tokenList);
                            f.orderAmt = dPaidTotal;
                            {
                                if (f.ShowDialog() == DialogResult.OK)
                                {
                                    isSync = false;
                                    // The token amount follows the same add, validate and roll
                                    // back pattern on otherAmt.
                                    otherAmt += f.chgAmt;
                                    Result r = validate();
                                    if (!r.bResult)
                                    {
                                        MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), "", true);
                                        otherAmt -= f.chgAmt;
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(r.oResult)))
                                    {
                                        DialogResult drcheck = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                        if (drcheck == DialogResult.No)
                                        {
                                            otherAmt -= f.chgAmt;
                                            return;
                                        }
                                    }

                                    pays.Add(new pos_pay
                                    {
                                        card_no = string.Empty,
                                        pay_amt = f.chgAmt,
                                        pay_type = "01",
                                        pay_way = payway + "",
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = SysPara.softid + "",
                                        oper_date = saleDate,
                                        trade_no = f.tokenNo
                                    });
                                    // The token number is stored both as trade_no and in
                                    // tokenList, so later token dialogs in this sale receive it.
                                    tokenList.Add(f.tokenNo);
                                    {
                                        if (f.chgAmt >= dPaidTotal)
                                        {
                                            StatisTotal();
                                        }
                                        else
                                        {
                                            StatisTotal();
                                            return;
                                        }
                                    }

                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        else if ((vipInfo != null) && (!string.IsNullOrWhiteSpace(vipInfo.vip_no)))
                        {
                            // A loaded member with is_spare "1" and isVipPay set pays by stored
                            // value. The scan dialog opens with the member number and payway fixed
                            // to "200", and the row stores the returned vip_no as both card_no and
                            // trade_no.
                            if (vipInfo.is_spare == "1" && isVipPay)
                            {
                                using (FrmPayScan frm = new FrmPayScan(vipInfo.vip_no, string.Empty))
                                {

                                frm.payWay = "200";
                                frm.sheetNo = sheetNo;
                                frm.payDetail = GetPayInfos();
                                frm.Payable = dPaidTotal;
                                frm.payAmt = dPaidTotal;
                                frm.sellWay = sellWay;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    isSync = false;
                                    otherAmt += frm.payAmt;
                                    Result r = validate();
                                    if (!r.bResult)
                                    {
                                        MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), "", true);
                                        otherAmt -= frm.payAmt;
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(r.oResult)))
                                    {
                                        DialogResult drcheck = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                        if (drcheck == DialogResult.No)
                                        {
                                            otherAmt -= frm.payAmt;
                                            return;
                                        }
                                    }

                                    pays.Add(new pos_pay
                                    {
                                        card_no = frm.vip_no,
                                        pay_amt = frm.payAmt,
                                        pay_type = "01",
                                        pay_way = "200",
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = SysPara.softid + "",
                                        oper_date = saleDate,
                                        trade_no = frm.vip_no
                                    });
                                    {

                                        if (frm.payAmt >= dPaidTotal)
                                        {
                                            StatisTotal();
                                        }
                                        else
                                        {
                                            StatisTotal();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // Cancelling the stored-value scan resets payway to cash (100)
                                    // and clears isVipPay, so the next click takes the tender path
                                    // below instead of this dialog.
                                    payway = 100;
                                    isVipPay = false;
                                    return;
                                }
                                }
                            }
                            else
                            {
                                // Here pay holds either a method name or a typed amount. Two
                                // method names and quick settle tender the full sale amount. Text
                                // that converts to 0 while the sale amount is not 0 also tenders
                                // the full amount, leaving payway as it is. Anything else is typed
                                // cash: pay "50" gives payway 100 and a tender of 50. The
                                // non-member branch below matches one more method name.
                                if (pay == "微信支付" || pay == "支付宝支付")
                                {
                                    if (pay == "微信支付")
                                        payway = 500;//微信
                                    if (pay == "支付宝支付")
                                        payway = 400; //支付宝
                                    thisPayAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                                }
                                else if (pay == "速结")
                                {
                                    payway = 100;
                                    thisPayAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                                }
                                else if (Utils.ToDecimal(pay) == 0 && Utils.ToDecimal(uTotalAmt.sale_amt) != 0)
                                {
                                    thisPayAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                                }
                                else
                                {
                                    payway = 100;
                                    thisPayAmt = Utils.ToDecimal(pay);
                                }
                                // Cash-style tenders accumulate in yfPayAmt rather than otherAmt,
                                // with the same rollback when validate fails or the cashier
                                // declines its warning.
                                yfPayAmt += thisPayAmt;
                                Result r = validate();
                                if (!r.bResult)
                                {
                                    MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), "", true);
                                    yfPayAmt -= thisPayAmt;
                                    return;
                                }
                                if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(r.oResult)))
                                {
                                    DialogResult drcheck = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    if (drcheck == DialogResult.No)
                                    {
                                        yfPayAmt -= thisPayAmt;
                                        return;
                                    }
                                }

                                // The tender row holds the full amount handed over, not the amount
                                // due; the difference goes into the change row that follows.
                                pays.Add(new pos_pay
                                {
                                    card_no = string.Empty,
                                    oper_date = saleDate,
                                    pay_amt = thisPayAmt,
                                    pay_memo = string.Empty,
                                    pay_type = "01",
                                    pay_way = payway + "",
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = SysPara.softid + "",
                                    trade_no = string.Empty
                                });
                                // When the tender differs from the amount due, a change row with
                                // pay_type "00" is added, holding the negated difference. For
                                // example, tendering 50 with 38 still due adds a row of -12, so the
                                // pay rows net to the sale amount. An underpayment gives a
                                // positive row.
                                if (thisPayAmt - dPaidTotal != 0)
                                {
                                    decimal change;
                                    change = default(decimal);
                                    change = -(thisPayAmt - dPaidTotal);
                                    pays.Add(new pos_pay
                                    {
                                        card_no = (vipInfo != null) ? vipInfo.vip_no : string.Empty,
                                        oper_date = saleDate,
                                        pay_amt = change,
                                        pay_memo = string.Empty,
                                        pay_type = "00",
                                        pay_way = payway + "",
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = SysPara.softid + "",
                                        trade_no = (vipInfo != null) ? vipInfo.vip_no : string.Empty
                                    });
                                }
                                // There is no early return after refreshing totals here, unlike
                                // the dialog branches, so this tender always goes on to the isOk
                                // check.
                                StatisTotal();
                            }
                        }
                        else
                        {
                            // Without a member, three method names map to payways 500, 400 and
                            // 502, each tendering the full sale amount; the other cases match the
                            // member branch above.
                            if (pay == "微信支付" || pay == "支付宝支付" || pay == "威支付")
                            {
                                if (pay == "微信支付")
                                    payway = 500;//微信
                                if (pay == "支付宝支付")
                                    payway = 400; //支付宝
                                if (pay == "威支付")
                                    payway = 502; //威支付
                                thisPayAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                            }
                            else if (pay == "速结")
                            {
                                payway = 100;
                                thisPayAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                            }
                            else if (Utils.ToDecimal(pay) == 0 && Utils.ToDecimal(uTotalAmt.sale_amt) != 0)
                            {
                                thisPayAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                            }
                            else
                            {
                                payway = 100;
                                thisPayAmt = Utils.ToDecimal(pay);
                            }
                            // The amount is added to yfPayAmt before validate and removed again if
                            // validation fails or is declined.
                            yfPayAmt += thisPayAmt;
                            Result r = validate();
                            if (!r.bResult)
                            {
                                MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), "", true);
                                yfPayAmt -= thisPayAmt;
                                return;
                            }
                            if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(r.oResult)))
                            {
                                DialogResult drcheck = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(r.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (drcheck == DialogResult.No)
                                {
                                    yfPayAmt -= thisPayAmt;
                                    return;
                                }
                            }

                            // sheet_sort comes from pays.Count before each Add, so a tender and
                            // its change row get consecutive numbers, for example 1 and 2 on an
                            // empty list.
                            pays.Add(new pos_pay
                            {
                                card_no = string.Empty,
                                oper_date = saleDate,
                                pay_amt = thisPayAmt,
                                pay_memo = string.Empty,
                                pay_type = "01",
                                pay_way = payway + "",
                                sheet_no = sheetNo,
                                sheet_sort = pays.Count + 1,
                                softid = SysPara.softid + "",
                                trade_no = string.Empty
                            });
                            // Same change row as in the member branch: the negated difference
                            // between the tender and the amount still due, with pay_type "00".
                            if (thisPayAmt - dPaidTotal != 0)
                            {
                                decimal change;
                                change = default(decimal);
                                change = -(thisPayAmt - dPaidTotal);
                                pays.Add(new pos_pay
                                {
                                    card_no = (vipInfo != null) ? vipInfo.vip_no : string.Empty,
                                    oper_date = saleDate,
                                    pay_amt = change,
                                    pay_memo = string.Empty,
                                    pay_type = "00",
                                    pay_way = payway + "",
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = SysPara.softid + "",
                                    trade_no = (vipInfo != null) ? vipInfo.vip_no : string.Empty
                                });
                            }
                            StatisTotal();
                        }
                        #endregion
                    }
                    // isOk is tested again in a separate if rather than an else, so a tender
                    // recorded above in this same click can lead straight to saving.
                    if (isOk)
                    {
                        #region 四舍五入处理
                        // With setting IsMoneyRudPriceAmt at "3", the amount due passes through
                        // BizPrice.GetPosdecimal before saving; other values leave it unchanged.
                        string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                        if (IsMoneyRudPriceAmt == "3")
                        {
                            dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal);
                        }
                        #endregion

                        // The customer display and ResetSale run only when SaveSale succeeds. A
                        // failure shows errMsg and keeps the current sale and its pay rows.
                        Result r = SaveSale();
                        if (r.bResult)
                        {
                            #region 顾客显示屏
                            // The display shows the sum of yfPayAmt, otherAmt and FreeAmt as paid,
                            // and that sum minus dPayAmt as change, both with two decimals. For
                            // pay_way "101" the change shows 0. For example, 50 paid against 38
                            // shows 50.00 and 12.00.
                            FrmPayDisplay frm = new FrmPayDisplay(pay_way);
                            frm.pay = (yfPayAmt + otherAmt + FreeAmt).ToString("0.00");
                            if (pay_way == "101")
                                frm.zhaol = "0";
                            else
                                frm.zhaol = (yfPayAmt + otherAmt + FreeAmt - dPayAmt).ToString("0.00");
                            frm.ShowDialog();
                            #endregion
                            // ResetSale runs only after the modal display window closes.
                            ResetSale();
                        }
                        else
                            MessageBoxEx.Show(this, "支付失败，原因：" + r.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    MessageBoxEx.Show("请先销售再结算！", "");
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here; this catch shows the cashier no message.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        #endregion
        /// <summary>
        /// Stores the current sale and, when any device output is configured, prints on a
        /// background thread while a wait window blocks the form. It returns the result of
        /// bizSale.Add, or an earlier failure with errMsg set. Exceptions are logged and their
        /// message copied to errMsg; bResult keeps its value, which is false before bizSale.Add has
        /// run. With the wait window, the result comes back only after that window closes.
        /// </summary>
        private Result SaveSale()
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                // A sale without a sheet number is refused before anything is read or stored.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    result.bResult = false;
                    result.errMsg = "销售单号为空，请重新销售此单！";
                    return result;
                }

                //主表
                var master = GetSaleMaster();

                //菜式表
                List<pos_detailtaste> saletastes = null;
                // tmptastes is a separate list filled with the taste rows from GetSaleDetail; this
                // list, not saletastes, is passed to the print thread.
                List<pos_detailtaste> tmptastes = new List<pos_detailtaste>();

                //明细表
                List<pos_detail> saledetails = GetSaleDetail(ref saletastes);

                tmptastes.AddRange(saletastes);

                #region 会员积分判断
                if ((vipInfo != null) && (!string.IsNullOrWhiteSpace(vipInfo.vip_no)))
                {
                    // The refund integral check reads this form's own sellWay. When refunding,
                    // the summed line integral, taken as an absolute value, must not exceed the
                    // member's remaining integral.
                    if (sellWay == SellWay.tk)
                    {
                        // Only members with is_integral "1" are checked. Line integral values are
                        // summed with their signs before Abs is taken: lines of -30 and -20 give
                        // 50, which is refused when the member has 40 left.
                        if (vipInfo.is_integral == "1")
                        {
                            decimal s = 0;
                            foreach (var item in saledetails)
                            {
                                s += Utils.ToDecimal(item.vip_integral);
                            }
                            if (Math.Abs(s) > Utils.ToDecimal(vipInfo.vip_integral))
                            {
                                result.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}"
                                    , vipInfo.vip_integral.Value
                                    , Math.Abs(s));
                                result.bResult = false;
                                return result;
                            }
                        }
                    }
                }
                #endregion

                #region 退货，积分抵扣部分

                // totalAmt sums real_amt over lines that earn integral, and tdpayamt sums pay rows
                // whose method is flagged as integral payment. A zero in either skips the scaling
                // below.
                decimal totalAmt = 0, tdpayamt = 0;

                // Besides vipInfo, this check needs the member number label to be non-blank.
                if ((vipInfo != null) && (!string.IsNullOrWhiteSpace(lblVipNo.Text)) && vipInfo.is_integral == "1")
                {
                    foreach (var item in saledetails)
                    {
                        if (item.vip_integral > 0)
                        {
                            totalAmt += Utils.ToDecimal(item.real_amt);
                        }
                    }
                }
                bool isZF = false;
                // isZF becomes true when any pay row uses payway "100"; it later decides whether
                // the cash drawer may open.
                List<pos_pay> salepays = GetPays();
                for (int i = 0; i < salepays.Count; i++)
                {
                    var pay_way = salepays[i].pay_way;
                    if (pay_way == "100")
                    {
                        isZF = true;
                        break;
                    }
                }
                foreach (var item in salepays)
                {
                    // The integral flag is looked up by each row's pay_way. Rows flagged "0" are
                    // summed as the amount paid by integral.
                    var pay_type = BizCommon.GetPosPayWayIsIntegral(item.pay_way);
                    if (pay_type == "0")//使用积分
                        tdpayamt += Utils.ToDecimal(item.pay_amt);
                }

                // Integral earned is cut by the share of the amount paid through integral-flagged
                // methods. countinte is tdpayamt over totalAmt after GetPosdecimal. For example,
                // 20 paid that way against 100 of earning lines gives 0.2, and a line earning 10
                // is cut to 8.00, rounded to two places.
                if (totalAmt > 0 && tdpayamt > 0)
                {
                    var countinte = tdpayamt / BizPrice.GetPosdecimal(totalAmt);
                    foreach (var item in saledetails)
                    {
                        if (item.vip_integral > 0)
                        {
                            item.vip_integral = Math.Round(Utils.ToDecimal(item.vip_integral * (1 - countinte)), 2);
                        }
                    }
                }
                #endregion

                #region 存储

                //存储
                result = bizSale.Add(master, saledetails, salepays, saletastes, isSync);
                // A failed store is logged as a sale operation under this sheet number and shown
                // in lblMsg, and nothing is printed.
                if (!result.bResult)
                {
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = ((int)OperType.销售).ToString(),
                        sheet_no = sheetNo,
                        oper_txt = result.errMsg
                    });
                    lblMsg.Text = string.Format("销售信息保存失败，失败原因为：{0}", result.errMsg);
                    return result;
                }
                #endregion

                #region 打印&开钱箱

                bool isPrint = false;
                string printInfo = string.Empty;
                bool isOpenCash = false;
                bool isPrintBarcode = false;

                // Even without a cash row, setting IsOpenMoneyBox lets the drawer open.
                if (!isZF)
                {
                    if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
                        isZF = true;
                }
                // The drawer stays shut when it runs through the printer but no printer is named,
                // when its port is "NONE" and it is not on the printer, or when nothing above
                // enabled it. printInfo names the action for the wait and timeout texts; when
                // printing is also on, the receipt text replaces it.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)
                    isOpenCash = false;
                else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort == "NONE" && !SysPara.Instance.setupMoneyBox.IsConPrinter)
                    isOpenCash = false;
                else if (!isZF)
                    isOpenCash = false;
                else
                {
                    isOpenCash = true;
                    printInfo = "打开钱箱";
                }

                // A receipt prints only when a printer name is set and IsPrint is on.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                    isPrint = false;
                else if (!SysPara.Instance.setupPrintSet.IsPrint)
                    isPrint = false;
                else
                {
                    isPrint = true;
                    printInfo = "打印小票";
                }

                // Label printing needs IsLabelPrint plus both a label template and a label printer
                // name.
                isPrintBarcode = SysPara.Instance.setupFoodSet.IsLabelPrint;
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintMold) || string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintName))
                    isPrintBarcode = false;

                // With no output to do, the result is returned without a wait window or threads.
                if (!isPrint && !isOpenCash && !isPrintBarcode)
                {
                    return result;
                }

                // finish and frmwait are set before either thread starts, because both threads
                // read them; finish becomes true from Print's finally block or from the timeout.
                finish = false;
                frmwait = new FrmWait("正在" + printInfo + "...");
                // The watch thread polls finish once a second and closes the wait window when
                // finish is set. Once more than five seconds have passed, it switches to the UI
                // thread with Invoke to show a timeout message, abort the print thread, set finish
                // and close the window. Any exception from Invoke is ignored, and the thread ends
                // either way.
                Thread thdStatus = new Thread(new ThreadStart(() =>
                {
                    DateTime bgin = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            return;
                        }

                        if ((DateTime.Now - bgin).Seconds > 5)//超时
                        {
                            try
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, printInfo + "超时，请检查设置", "");

                                    if (thdPrint != null)
                                    {
                                        thdPrint.Abort();
                                    }
                                    finish = true;
                                    CloseWait(frmwait);
                                }));
                            }
                            catch { }
                            return;
                        }

                        Thread.Sleep(1000);
                    }
                }));
                thdStatus.Start();

                // The print thread is a background thread, so it does not keep the process alive.
                // It is held in the thdPrint field so the watch thread can abort it.
                thdPrint = new Thread(new ThreadStart(() =>
                {
                    Print(master, saledetails, salepays, vipInfo, tmptastes, isPrint, isOpenCash, isPrintBarcode);

                }));
                thdPrint.IsBackground = true;
                thdPrint.Start();

                // ShowDialog blocks this method, and the pay click that called it, until either
                // thread closes the wait window.
                frmwait.ShowDialog();

                #endregion
            }
            catch (Exception ex)
            {
                // The exception text goes to errMsg, which the pay click shows on failure.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 打印POS小票和钱箱
        /// </summary>
        private void Print(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> tastes, bool isPrint, bool isOpenCash, bool isPrintBarcode)
        {
            // Runs on the print thread. The drawer opens first, then the receipt prints, then
            // labels; each step runs only when its flag is true.
            try
            {
                string msg = string.Empty;
                if (isOpenCash)
                    DoOpenCashbox();
                //1、打POS小票
                if (isPrint)
                    DoPrint(master, details, pays, vipInfo, tastes);
                //2、打印标签 
                if (isPrintBarcode)
                {
                    // A failed label print shows the reason from msg but does not change the
                    // result, since the sale is already stored.
                    if (!BizPrintBarcode.Print(master, details, tastes, ref msg))
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + msg, "", false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            finally
            {
                // finish is set and the wait window closed whether printing worked or threw, so
                // the watch thread and the blocked SaveSale both end without waiting for the
                // timeout.
                finish = true;
                CloseWait(frmwait);
            }
        }
    }
}
