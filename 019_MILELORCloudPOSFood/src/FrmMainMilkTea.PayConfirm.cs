/*
 * Runs one tender step of checkout for the milk-tea sale screen, then saves the sale once it is
 * fully paid. The button handler stamps the sale time and checks several gates: the pay way must
 * be enabled, a desk number or salesperson may be required, and operator authorization is needed.
 * It then picks one tender path from the selected pay way: external payment, scan form,
 * stored-value account, gift token, member pay, or plain amount or label. Each path adds its
 * amount to a shared running total (otherAmt or yfPayAmt), asks validate() to accept it, and
 * undoes the addition if refused. Accepted tenders are appended as pos_pay rows to the shared pays
 * list, and a partial payment returns early so the cashier can tender again. When isOk is true at
 * the end, the sale is saved, the customer display is fed and the sale is reset, while
 * GetVipTokenList supplies the gift-token path with the member's tokens not yet used in this sale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx;
namespace MILELOR.Cloud.POS.Food
{
    //
     // 收银操作窗体
     //
    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// The optional parameters let code call this handler directly as well as through the
        /// button event. It returns nothing, so every outcome is carried by form fields such as
        /// pays, otherAmt, yfPayAmt and isOk. Any exception is logged and swallowed, so a failure
        /// part-way leaves the fields and rows changed before that point as they are.
        /// </summary>
        private void bntPay_Click(object sender = null, EventArgs e = null)
        {
            // Reused for both authorization checks; its value is never read after the method
            // decides whether to continue.
            bool OK = false;

            try
            {
                // The sale time is taken fresh on every click, so each pos_pay row added in this
                // click gets the same oper_date.
                saleDate = DateTimeEx.GetNowLongDate;

                // The timestamp text is split on spaces and, when it has exactly three parts, the
                // middle one is dropped: text "A B C" becomes "A C". Other shapes are kept
                // unchanged.
                string[] sDates = saleDate.Split(' ');

                if (sDates.Length == 3)
                {
                    saleDate = sDates[0] + " " + sDates[2];
                }

                // Without a sale in progress nothing below runs and the cashier is told to sell
                // first.
                if (isSale())
                {

                    string posName = pay;

                    // With no pay way chosen and the "速结" label, cash handling applies: pay way
                    // 100, named "现金" in the disabled-way message.
                    if (payway == 0 && pay == "速结")
                    {
                        payway = 100;
                        posName = "现金";
                    }

                    // A pay way of 0 skips the enabled check. Any other code must be enabled in
                    // the back-office pay ways, or the click stops here.
                    if (payway != 0 && !BizCommon.GetPosPayWayIsUse(Utils.ToStringEx(payway)))
                    {
                        MessageBoxEx.Show(posName + "支付方式在后台付款方式未启用，请确认！", "", false);
                        return;
                    }

                    string pIsInputDeskNo = BizSystem.GetValue("IsInputDeskNo", false);//是否需要输入桌台号  2017-03-27

                    // When a desk number is required but missing, sysval and ispay are set before
                    // the desk-number window opens through trlMore_Button_Click. If the cashier
                    // leaves without entering one, deskNo is still empty and payment stops.
                    if (pIsInputDeskNo == "1" && string.IsNullOrEmpty(deskNo))
                    {
                        sysval = "1";
                        ispay = true;
                        trlMore_Button_Click(ShowWindow.frmDeskNo, -1, string.Empty);
                        if (string.IsNullOrEmpty(deskNo))
                        {
                            return;
                        }
                    }

                    // These three settings decide whether a salesperson is asked for the whole
                    // order, per item, or both.
                    string pPosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo", false);
                    string pPosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo", false);
                    string pPosMustInputToItem = BizSystem.GetValue("PosMustInputToItem", false);

                    // Per-item entry being required turns off the order-level prompt further down.
                    if (pPosMustInputItemNo == "1")
                    {
                        pPosMustInputSaleNo = "0";
                    }
                    else if (pPosMustInputSaleNo == "1" && pPosMustInputToItem == "1")
                    {
                        List<pos_detailtaste> detailtaste = null;
                        List<pos_detail> detail = GetSaleDetail(ref detailtaste, false);
                        // i is used only as a found flag: it becomes 1 at the first line with a
                        // sale_man and the loop stops there.
                        int i = 0;
                        foreach (pos_detail mpos in detail)
                        {
                            if (!String.IsNullOrWhiteSpace(mpos.sale_man))
                            {
                                i++;
                                break;
                            }
                        }
                        if (i == 0)
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！", "", false);
                            return;
                        }

                        pPosMustInputSaleNo = "0";
                    }

                    // The salesperson window opens only while order-level entry is still required
                    // and no salesperson is set. Operator authorization is checked before it is
                    // shown.
                    if (pPosMustInputSaleNo == "1" && String.IsNullOrEmpty(saleMan))
                    {
                        using (FrmSaleMan frm = new FrmSaleMan("", ""))
                        {
                            OK = AuthOper.Authorized("A8");
                            if (!OK)
                            {
                                return;
                            }

                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.TopMost = true;
                            // Only an OK result copies the chosen salesperson into the label and
                            // the saleMan field. On cancel, saleMan stays empty and the check
                            // below stops payment.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                lblSaleMan.Text = frm.saleManName;
                                saleMan = frm.saleMan;
                            }
                        }

                        if (String.IsNullOrEmpty(saleMan))
                        {
                            return;
                        }
                    }

                    // This authorization is needed for every tender path. Being refused returns
                    // before any amount is touched.
                    OK = AuthOper.Authorized("A1");
                    if (!OK)
                    {
                        return;
                    }

                    // The remaining amount is rounded to 4 places before comparing to zero, which
                    // absorbs tiny decimal leftovers. The click is blocked only when nothing is
                    // due and the change label already shows a positive value.
                    if (Math.Round(dPaidTotal, 4) == 0 && (Utils.ToDecimal(lblChange.Text) > 0))
                    {
                        MessageBoxEx.Show("当前待收金额为0,无需再次付款！", "", false);
                        return;
                    }

                    // A coupon sale with a sale amount of zero or less is refused only when
                    // IsMoneyZero is "0". Any other setting value lets it proceed.
                    if (sellWay == Model.SellWay.UseCoupons && Utils.ToDecimal(uTotalAmt.sale_amt) <= 0)
                    {
                        if (
                            BizSystem.GetValue("IsMoneyZero", false) ==
                            "0")
                        {
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！", "", false);
                            return;
                        }
                    }
                    // The tender step runs only while the sale is not yet settled. If isOk is
                    // already true, the click goes straight to saving.
                    if (!isOk)
                    {
                        //打印换购付款单
                        if (this.vipInfo != null && vipInfo.chg_amt > 0 && sellWay != Model.SellWay.ChangeTwo
                            && BizCommon.GetPosPayWayIsUse("202") && isVipZC)
                        {
                            // Beyond the member and pay-way conditions above, the exchange-payment
                            // window also needs this display setting to be on.
                            if (SysPara.Instance.setupOpSet.IsShowVipChangePayForm)
                            {
                                btnChangePay(vipInfo.vip_no);
                            }
                        }

                        // Codes 502 and 503 go to Vpay here only when barcode pay is "1" and
                        // vpay_lib is not "1". With vpay_lib set to "1", code 502 falls through to
                        // the scan-form branch below, and 503 falls to a later branch.
                        if ((payway == 502 && isBarcodePay == "1" && MILELOR.Cloud.POS.Model.SysPara.vpay_lib != "1") ||
                            (payway == 503 && isBarcodePay == "1" && MILELOR.Cloud.POS.Model.SysPara.vpay_lib != "1"))
                        {
                            //威支付

                            decimal vcb_AppliedAmt = 0.00M;
                            string log_info = "";

                            // Vpay returns the amount actually applied and a log text through the
                            // ref parameters. On failure the click ends with nothing added to
                            // totals or rows.
                            Result smResult = Vpay(saleDate, dPaidTotal, ref vcb_AppliedAmt, ref log_info);

                            if (smResult.bResult)
                            {
                                // Every tender path follows the same pattern: add the amount to
                                // the running total first, because validate() judges the updated
                                // totals. A failed result shows its message and the amount is
                                // taken back out. A successful result with a message is treated as
                                // a Yes/No confirmation, and No also takes the amount back out.
                                otherAmt += vcb_AppliedAmt;

                                Result vResult = validate();

                                if (!vResult.bResult)
                                {
                                    MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), "", true);
                                    otherAmt -= vcb_AppliedAmt;
                                    return;
                                }

                                if (!string.IsNullOrEmpty(Utils.ToStringEx(vResult.oResult)))
                                {
                                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                                    if (result == DialogResult.No)
                                    {
                                        otherAmt -= vcb_AppliedAmt;
                                        return;
                                    }
                                }

                                // sheet_sort is computed from pays.Count before the row is added,
                                // so rows are numbered 1, 2, 3 in the order they were tendered.
                                // The Vpay log text is stored as both trade_no and pay_memo.
                                pays.Add(new pos_pay
                                {
                                    card_no = "",
                                    pay_amt = vcb_AppliedAmt,
                                    pay_type = "01",
                                    pay_way = Utils.ToStringEx(payway),
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    oper_date = saleDate,
                                    trade_no = log_info,
                                    pay_memo = log_info
                                });
                                // Both outcomes recompute totals, but only a payment that covers
                                // the whole remaining amount goes on to the save check. Example:
                                // with 68.00 due and 50.00 applied, the row is recorded,
                                // StatisTotal runs and the method returns, so the cashier tenders
                                // the other 18.00 on the next click.
                                if (vcb_AppliedAmt >= dPaidTotal)
                                {
                                    StatisTotal();
                                }
                                else
                                {
                                    StatisTotal();
                                    return;
                                }

                            }
                            else
                            {
                                return;
                            }
                        }
                        else if ((payway == 400 || payway == 500 || payway == 502 || //支付宝扫码，微信扫码，威支付扫码
                            (pay == "民生银行" && SysPara.softid == 108203)) && isBarcodePay == "1")
                        {
                            List<pos_detailtaste> detailtaste = null;
                            // The sale detail lines are loaded so the scan form receives the items
                            // along with the earlier pays.
                            List<pos_detail> detail = GetSaleDetail(ref detailtaste, false);
                            using (FrmPayScan frm = new FrmPayScan("", ""))
                            {
                            frm.payWayName = pay;
                            frm.payWay = Utils.ToStringEx(payway);
                            frm.sheetNo = sheetNo;
                            frm.payDetail = GetPayInfos();
                            frm.SaleDetail = detail;
                            // Both the payable amount and the proposed pay amount start at what is
                            // still due. The form may hand back a smaller payAmt, which the
                            // partial check below handles.
                            frm.Payable = dPaidTotal;
                            frm.payAmt = dPaidTotal;
                            frm.sellWay = sellWay;
                            frm.orderDate = saleDate;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // The amount added is the form's payAmt, not dPaidTotal, so the
                                // total reflects what was actually charged.
                                otherAmt += frm.payAmt;
                                Result vResult = validate();

                                if (!vResult.bResult)
                                {
                                    MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), "", true);
                                    otherAmt -= frm.payAmt;
                                    return;
                                }

                                if (!string.IsNullOrEmpty(Utils.ToStringEx(vResult.oResult)))
                                {
                                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                                    if (result == DialogResult.No)
                                    {
                                        otherAmt -= frm.payAmt;
                                        return;
                                    }
                                }
                                
                                // With tx_pay set to "1", a 500 payment takes the code the scan
                                // form reports. That code is then written into this pos_pay row,
                                // so the row can differ from the code the cashier selected.
                                if(Utils.ToStringEx(BizSystem.GetValue("tx_pay",false))=="1" && payway == 500)
                                    payway = Utils.ToIntEx(frm.payWay);

                                // card_no comes from the scan form's vip_no, and the form's payId
                                // is stored as both trade_no and pay_memo.
                                pays.Add(new pos_pay
                                {
                                    card_no = frm.vip_no,
                                    pay_amt = frm.payAmt,
                                    pay_type = "01",
                                    pay_way = Utils.ToStringEx(payway),
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    oper_date = saleDate,
                                    trade_no = frm.payId,
                                    pay_memo = frm.payId
                                });

                                // As in the other paths, a partial scan payment is recorded and
                                // the method returns before the save check.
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
                            else
                            {
                                return;
                            }
                            }
                        }
                        else if (payway == 102)//储值账户
                        {
                            #region 储值账户支付
                            // pay_way is a string field separate from the integer payway. It is
                            // read again after saving, where "101" changes how change is shown.
                            pay_way = Utils.ToStringEx(payway);

                            decimal DebtAmt = 0.00M;
                            // VipDebtCertain reports the debt amount through the out parameter. A
                            // false result stops payment before the stored-value window opens.
                            bool isSure = VipDebtCertain(out DebtAmt);

                            if (isSure == false)
                                return;

                            //储值账户管理页面
                            using (FrmVipDebt frm = new FrmVipDebt(vipInfo))
                            {
                            // The window receives what is due and the reported debt, and returns
                            // the amount charged as chgAmt.
                            frm.orderAmt = dPaidTotal;
                            frm.alDebt = DebtAmt;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // isSync is cleared only when a stored-value, gift-token or member
                                // payment is accepted through its window.
                                isSync = false;
                                otherAmt += frm.chgAmt;

                                Result vResult = validate();

                                if (!vResult.bResult)
                                {
                                    MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), "", true);
                                    otherAmt -= frm.chgAmt;
                                    return;
                                }

                                if (!string.IsNullOrEmpty(Utils.ToStringEx(vResult.oResult)))
                                {
                                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                                    if (result == DialogResult.No)
                                    {
                                        otherAmt -= frm.chgAmt;
                                        return;
                                    }
                                }

                                // The stored-value row uses the member number when a member is
                                // loaded, and an empty card number otherwise.
                                pays.Add(new pos_pay
                                {
                                    card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                    pay_amt = frm.chgAmt,
                                    pay_type = "01",
                                    pay_way = Utils.ToStringEx(payway),
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    oper_date = saleDate,
                                    trade_no = string.Empty
                                    
                                });

                                // A stored-value charge below the amount due is recorded and
                                // returns, leaving the rest for another tender.
                                if (frm.chgAmt >= dPaidTotal)
                                {
                                    StatisTotal();
                                }
                                else {
                                    StatisTotal();
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                            }

                            #endregion
                        }
                        else if (payway == 101)
                        {
                            #region 礼券支付
                            // retlist is rebuilt from the service each time. A false result means
                            // the lookup failed and has already shown its own message.
                            bool tResult = GetVipTokenList(ref retlist);

                            if (!tResult)
                            {
                                return;
                            }


                            // Tokens already used in this sale are removed again, this time
                            // matching either card_id or cp_barcode. GetVipTokenList removes by
                            // card_id only, so this also drops tokens recorded by their barcode.
                            if (tokenList.Count > 0 && retlist != null && retlist.Count > 0)
                            {
                                foreach (string cardid in tokenList)
                                {
                                    vip_tokenResult model = retlist.Where(t => t.card_id == cardid || t.cp_barcode == cardid).FirstOrDefault();

                                    if (model != null)
                                    {
                                        retlist.Remove(model);
                                    }
                                }
                            }

                            pay_way = Utils.ToStringEx(payway);
                            // The token window gets the member, the available tokens, the tokens
                            // used so far and the amount due. It returns the token number and the
                            // amount it covers.
                            FrmShoppingToken frm = new FrmShoppingToken(vipInfo, retlist, tokenList, null);
                            frm.orderAmt = dPaidTotal;

                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isSync = false;
                                otherAmt += frm.chgAmt;
                                Result vResult = validate();

                                if (!vResult.bResult)
                                {
                                    MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), "", true);
                                    otherAmt -= frm.chgAmt;
                                    return;
                                }

                                if (!string.IsNullOrEmpty(Utils.ToStringEx(vResult.oResult)))
                                {
                                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                                    if (result == DialogResult.No)
                                    {
                                        otherAmt -= frm.chgAmt;
                                        return;
                                    }
                                }

                                // The gift-token row stores the token number in trade_no and
                                // leaves the card number empty.
                                pays.Add(new pos_pay
                                {
                                    card_no =string.Empty,
                                    pay_amt = frm.chgAmt,
                                    pay_type = "01",
                                    pay_way = Utils.ToStringEx(payway),
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    oper_date = saleDate,
                                    trade_no = frm.tokenNo
                                });

                                // The token is added to tokenList right after its row is recorded,
                                // so later lookups in this sale leave it out.
                                tokenList.Add(frm.tokenNo);
                                if (frm.chgAmt >= dPaidTotal)
                                {
                                    StatisTotal();
                                }
                                else
                                {
                                    StatisTotal();
                                    return;
                                }
                            }
                            else
                            {
                                return;
                                //返回
                            }
                            #endregion
                        }
                        else if (vipInfo != null && !String.IsNullOrWhiteSpace(vipInfo.vip_no) && SysPara.Instance.setupOpSet.IsShowVipPayForm)
                        {
                            // With is_spare "1" and isVipPay set, the member is charged through
                            // the scan form with pay way "200". The member number is used as both
                            // card_no and trade_no.
                            if (vipInfo.is_spare == "1" && isVipPay)
                            {
                                FrmPayScan frm = new FrmPayScan(vipInfo.vip_no, "");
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
                                    Result vResult = validate();

                                    if (!vResult.bResult)
                                    {
                                        MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), "", true);
                                        otherAmt -= frm.payAmt;
                                        return;
                                    }

                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(vResult.oResult)))
                                    {
                                        System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                                        if (result == DialogResult.No)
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
                                        softid = Utils.ToStringEx(SysPara.softid),
                                        oper_date = saleDate,
                                        trade_no = frm.vip_no
                                    });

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
                                else
                                {
                                    // Cancelling the member charge resets the pay way to 100 and
                                    // clears isVipPay. The next click in this branch therefore
                                    // takes the amount path below instead of reopening the form.
                                    payway = 100;
                                    isVipPay = false;
                                    return;
                                }
                            }
                            else
                            {
                                // The payment labels map to codes 500 and 400 and tender the whole
                                // sale amount, not the remaining dPaidTotal. After an earlier
                                // partial tender, the difference therefore shows up as change
                                // below.
                                if (pay == "微信支付" || pay == "支付宝支付")
                                {
                                    if (pay == "微信支付") payway = 500;
                                    if (pay == "支付宝支付") payway = 400;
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
                                    // Otherwise pay is read as a typed amount paid in cash: a pay
                                    // of "100" gives payway 100 and thisPayAmt 100.
                                    payway = 100;
                                    thisPayAmt = Utils.ToDecimal(pay);
                                }

                                // Amount tenders build up in yfPayAmt, while form-based tenders
                                // use otherAmt. Both are added back together when the change is
                                // shown.
                                yfPayAmt += thisPayAmt;

                                Result vResult = validate();

                                if (!vResult.bResult)
                                {
                                    MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), "", true);
                                    yfPayAmt -= thisPayAmt;
                                    return;
                                }

                                if (!string.IsNullOrEmpty(Utils.ToStringEx(vResult.oResult)))
                                {
                                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                                    if (result == DialogResult.No)
                                    {
                                        yfPayAmt -= thisPayAmt;
                                        return;
                                    }
                                }

                                pays.Add(new pos_pay
                                {
                                    card_no = string.Empty,
                                    oper_date = saleDate,
                                    pay_amt = thisPayAmt,
                                    pay_memo = string.Empty,
                                    pay_type = "01",
                                    pay_way = Utils.ToStringEx(payway),
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    trade_no = string.Empty
                                });

                                // Any difference between tender and the amount still due becomes
                                // change, written as a negative amount. Tender 100 against 68.00
                                // gives result -32.00.
                                if (thisPayAmt - dPaidTotal != 0)
                                {
                                    decimal result = 0.00M;
                                    result = -(thisPayAmt - dPaidTotal);

                                    #region 找零储蓄
                                    // Change saving needs IsPosChgAmt set to "1" and a positive
                                    // PosChgAmtMin. The minimum is the unit that change is rounded
                                    // against.
                                    string isChgOpen = BizSystem.GetValue("IsPosChgAmt", false);

                                    decimal minChgAmtSave = Utils.ToDecimal(BizSystem.GetValue("PosChgAmtMin", false));

                                    decimal exceedAmt = Math.Abs(result);

                                    // fraction is the digits after the decimal point read as an
                                    // integer, and 0 when there are none. Text "32.50" gives 50,
                                    // while "32.00" or "32" gives 0, and no saving is offered.
                                    string[] amtParts = Utils.ToStringEx(exceedAmt).Split('.');
                                    int fraction = 0;
                                    if (amtParts.Length == 2 && Utils.ToIntEx(amtParts[1]) > 0)
                                        fraction = Utils.ToIntEx(amtParts[1]);

                                    // Saving is offered only to a member when the change is not
                                    // exactly the minimum and has a nonzero fractional part.
                                    // payWay, a separate member from payway and pay_way, must also
                                    // not be "101".
                                    if (!String.IsNullOrWhiteSpace(vipInfo.vip_no) && isChgOpen == "1" && exceedAmt != minChgAmtSave && minChgAmtSave > 0 && !payWay.Equals("101") && fraction > 0)
                                    {
                                        FrmChangeSave frm = new FrmChangeSave();
                                        frm.changeAmt = Math.Abs(result);
                                        // The saved part is the change left over after whole
                                        // multiples of the minimum. With minimum 1.00 and change
                                        // 32.50, floor gives 32 and 32.50 - 32.00 leaves 0.50.
                                        // Change below the minimum, such as 0.50 against 1.00, is
                                        // offered whole.
                                        if (exceedAmt > minChgAmtSave)
                                        {
                                            decimal surplus = Math.Floor(exceedAmt / minChgAmtSave);
                                            decimal changeSaveAmt = exceedAmt - minChgAmtSave * surplus;
                                            frm.changeSaveAmt = changeSaveAmt;
                                        }
                                        else
                                        {
                                            frm.changeSaveAmt = exceedAmt;
                                        }

                                        // On OK, changeZC holds the saved amount as a negative
                                        // number, and a pay_type "00", pay_way "201" row records
                                        // that amount as negative.
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            changeZC = -Math.Abs(frm.changeSaveAmt);
                                            result = -Math.Abs(frm.changeAmt);

                                            pays.Add(new pos_pay
                                            {
                                                card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                                oper_date = saleDate,
                                                pay_amt = -Math.Abs(frm.changeSaveAmt),
                                                pay_memo = string.Empty,
                                                pay_type = "00",
                                                pay_way = "201",
                                                sheet_no = sheetNo,
                                                sheet_sort = pays.Count + 1,
                                                softid = Utils.ToStringEx(SysPara.softid),
                                                trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                                            });
                                        }
                                    }
                                    #endregion
                                }

                                // The change row is written here and the amount saved is taken off
                                // first. Example: tender 100.00 against 67.50 with 0.50 saved
                                // gives 100.00 - 67.50 - 0.50 = 32.00, so the row is -32.00. With
                                // changeZC at zero the row is the full -32.50.
                                if (thisPayAmt - dPaidTotal + changeZC != 0)
                                {
                                    decimal result = 0.00M;
                                    result = -(thisPayAmt - dPaidTotal + changeZC);

                                    pays.Add(new pos_pay
                                    {
                                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                        oper_date = saleDate,
                                        pay_amt = result,
                                        pay_memo = string.Empty,
                                        pay_type = "00",
                                        pay_way = Utils.ToStringEx(payway),
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = Utils.ToStringEx(SysPara.softid),
                                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                                    });
                                }
                                StatisTotal();
                            }
                        }
                        else
                        {
                            // Without the member form, the four labels map to codes 500, 400, 502
                            // and 503 and tender the whole sale amount. This path offers no change
                            // saving.
                            if (pay == "微信支付" || pay == "支付宝支付" || pay == "威支付" || pay == "三方支付")
                            {

                                if (pay == "微信支付") payway = 500;
                                if (pay == "支付宝支付") payway = 400;
                                if (pay == "威支付") payway = 502;
                                if (pay == "三方支付") payway = 503;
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

                            yfPayAmt += thisPayAmt;

                            Result vResult = validate();

                            if (!vResult.bResult)
                            {
                                MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), "", true);
                                yfPayAmt -= thisPayAmt;
                                return;
                            }

                            if (!string.IsNullOrEmpty(Utils.ToStringEx(vResult.oResult)))
                            {
                                System.Windows.Forms.DialogResult result = MessageBoxEx.Show(this, Utils.ToStringEx(vResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);

                                if (result == DialogResult.No)
                                {
                                    yfPayAmt -= thisPayAmt;
                                    return;
                                }
                            }

                            pays.Add(new pos_pay
                            {
                                card_no = string.Empty,
                                oper_date = saleDate,
                                pay_amt = thisPayAmt,
                                pay_memo = string.Empty,
                                pay_type = "01",
                                pay_way = Utils.ToStringEx(payway),
                                sheet_no = sheetNo,
                                sheet_sort = pays.Count + 1,
                                softid = Utils.ToStringEx(SysPara.softid),
                                trade_no = string.Empty
                            });

                            // Change here is the tender minus the amount still due, written
                            // negative. A 100 tender against 68.00 adds a -32.00 row.
                            if (thisPayAmt - dPaidTotal != 0)
                            {
                                decimal result = 0.00M;
                                result = -(thisPayAmt - dPaidTotal);
                                pays.Add(new pos_pay
                                {
                                    card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                    oper_date = saleDate,
                                    pay_amt = result,
                                    pay_memo = string.Empty,
                                    pay_type = "00",
                                    pay_way = Utils.ToStringEx(payway),
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                                });
                            }
                            StatisTotal();
                        }
                    }

                    // Saving happens only when the sale counts as settled. This covers a tender
                    // that just completed it as well as a click made while it was already settled.
                    if (isOk)
                    {
                        //销售金额小数点处理 2018-08-27
                        string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                        // When IsMoneyRudPriceAmt is "3", the amount due is passed through
                        // BizPrice.GetPosdecimal before the sale is saved.
                        if (isMoneyRudPriceAmt == "3")
                        {
                            dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal);
                        }

                        // If saving fails, the reason is shown and the sale is not reset, so its
                        // rows and totals are still there for another try.
                        Result sResult = SaveSale();
                        if (sResult.bResult)
                        {

                            // Shown change is everything tendered plus changeZC minus dPayAmt.
                            // changeZC is negative, so money put into savings is not shown as cash
                            // change. Example: 100.00 tendered, -0.50 saved and 67.50 gives 32.00.
                            decimal a = (yfPayAmt + otherAmt + FreeAmt + changeZC - dPayAmt);

                            // When pay_way is "101", the display always shows zero change.
                            if (pay_way == "101")
                            {
                                a = 0;
                            }

                            // The display info is filled in before ResetSale runs, so it uses the
                            // values of the sale just saved.
                            PayDisplayOrderInfo pInfo = new PayDisplayOrderInfo
                            {
                                FlowNo = sheetNo,
                                Receivable = Utils.ToDecimal(uTotalAmt.sale_amt),
                                Accepted = Utils.ToDecimal(yfPayAmt + otherAmt + FreeAmt),
                                GiveChange = a
                            };

                            ResetSale();
                            PayDisplay(pInfo);
                        }
                        else
                            MessageBoxEx.Show(this, "支付失败，原因：" + sResult.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    }
                }
                else
                {
                    MessageBoxEx.Show("请先销售再结算！", "", false);
                }
            }
            catch (Exception e1)
            {
                // Errors are only logged, with no message to the cashier, and the click simply
                // ends.
                Log.WriteLog(typeof(FrmMainMilkTea), e1);
            }
        }

        /// <summary>
        /// Fetches the gift tokens that may be used for the current sale. tList is replaced with a
        /// new empty list before the call, so a failure never leaves an older list in the caller's
        /// variable. The result is true only when the service call succeeds.
        /// </summary>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            try
            {
                tList = new List<vip_tokenResult>();
                BizGiftToken BizGiftToken = new BizGiftToken();
                vip_tokenParam model = new vip_tokenParam();
                model.softid = SysPara.softid;  //服务新增参数
                model.card_status = "'4','5','6'"; //使用中的礼券和绑定中或者已绑定礼券
                model.branch_jg = Utils.ToStringEx(SysPara.BranchNo);
                // Without a loaded member the query runs without a member number and is filtered
                // only by softid, status and branch.
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    model.vip_no = vipInfo.vip_no;
                Result retInfo = BizGiftToken.GetGiftTokenList(model);
                if (retInfo.bResult)
                {
                    // If the service text deserializes to null, tList becomes null and the method
                    // still returns true. The caller checks for null before using it.
                    tList = JsonHelp.ToObject<List<vip_tokenResult>>(Utils.ToStringEx(retInfo.oResult));
                    if (tokenList.Count > 0 && tList != null && tList.Count > 0)
                    {
                        // Tokens already used in this sale are dropped by card_id, so the window
                        // cannot offer the same token twice.
                        foreach (string cardid in tokenList)
                        {
                            vip_tokenResult modelValue = tList.Where(t => t.card_id == cardid).FirstOrDefault();
                            if (modelValue != null)
                            {
                                tList.Remove(modelValue);
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    // A service failure shows the service's error message and returns false, which
                    // makes the caller stop the gift-token payment.
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + retInfo.errMsg, false);
                    return false;
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged under the FrmPay type with only their message, and return
                // false like a service failure.
                Log.WriteLog(typeof(FrmPay), e.Message);
                return false;
            }


        }
    }
}
