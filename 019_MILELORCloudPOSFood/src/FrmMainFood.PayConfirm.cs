/*
 * Handles the food sale screen's checkout: it re-prices a line item for a member type, places
 * modal dialogs, and handles toolbar, timer and keypad events. bntPay_Click drives payment. It
 * checks the preconditions first: desk number, salesperson, authorizations, and an amount still
 * owed. It then takes one payment route: member scan payment, member or plain cash, or scan pay.
 * Each route appends pos_pay records to the shared pays list and adjusts the shared running totals
 * (yfPayAmt, otherAmt, dPaidTotal, changeZC) before StatisTotal recomputes. When isOk holds
 * afterwards, the sale is saved, the form is reset and the paid amounts are shown. Amounts are
 * added before validate() runs and are subtracted again whenever validate rejects them or the
 * cashier declines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood
    {
        /// <summary>
        /// Re-prices one item for the given member type. It gets a price from
        /// BizPrice.GetSalePrice, passing the item's current sale_prc, and multiplies by item_qty.
        /// Example: price 12.5 and qty 2 give 25. If item_flag is "01", eleIsDouPrice is "1" and
        /// itemcs_flag is not "1", the amount doubles to 50. The new price and amount are written
        /// only if the item is not excluded and the price is lower than sale_prc or tagged
        /// "vipprc". is_integral is updated and Update is called in every case.
        /// </summary>
        void ChangePrice(UserItemFood uItem,string vipType)
        {
            // A value of "2" rounds the line amount per item. The value "3" is handled once at
            // settlement in bntPay_Click.
            string setghVIP = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            SalePriceRet salePriceRet = BizPrice.GetSalePrice(uItem.itemInfo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, uItem.sale_prc);
            decimal sale_amt = salePriceRet.Price.Value * uItem.item_qty;

            //加入点菜折扣价格需要*2
            string setdiscount = BizSystem.GetValue("eleIsDouPrice", false);
            // The doubling applies only to items whose item_flag is "01". Items with itemcs_flag
            // "1" keep the plain price times quantity.
            if (uItem.itemInfo.item_flag == "01")
            {
                if (setdiscount == "1" && uItem.itemInfo.itemcs_flag != "1")
                {
                    sale_amt = sale_amt * 2;
                }
            }

            // round_amt receives the difference between the raw amount and the GetPosdecimal
            // result. It is left untouched when the two are equal, so a value from an earlier call
            // stays. It is written here before the decision below on whether the new price is
            // applied.
            if (setghVIP == "2")
            {
                decimal sale_amt1 = BizPrice.GetPosdecimal(sale_amt);
                if (sale_amt1 != sale_amt)
                {
                    uItem.round_amt = sale_amt - sale_amt1;
                }
                sale_amt = sale_amt1;
            }

            // The empty branch keeps the current price for items whose zk_flag is "0". It does the
            // same for items whose itemcs_flag is "1", unless the returned SaleType is "40".
            if (uItem.itemInfo.zk_flag == "0" || (uItem.itemInfo.itemcs_flag=="1"&&salePriceRet.SaleType!="40"))
            {
            }
            else
            {
                // A price higher than the current sale_prc is ignored unless the price result is
                // tagged "vipprc". A lower price, or a tagged one, replaces sale_prc and sale_amt
                // together.
                if (salePriceRet.Price.Value < uItem.sale_prc || (!string.IsNullOrEmpty(salePriceRet.SaleMsg) && salePriceRet.SaleMsg == "vipprc"))
                {
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = sale_amt;

                    // The sale type and sheet number are copied together with the price, so the
                    // item carries the source of the price it now uses.
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }
            }
            uItem.is_integral = salePriceRet.Is_integral;
            uItem.Update();
        }

        /// <summary>
        /// Shows frm modally and then disposes it, so a caller must not use frm after this returns.
        /// With IsCenter, the form is centred on the primary screen. Example: on a 1920x1080 screen
        /// a 400x300 form is placed at (760, 390). Exceptions are written to the log and not passed
        /// on.
        /// </summary>
        void dialogFrom(Form frm, bool IsCenter = false)
        {
            try
            {
                if (true)
                {
                    Point ptForm = new Point();
                    if (IsCenter)
                    {
                        Rectangle rect = Screen.PrimaryScreen.Bounds;
                        ptForm.X = (rect.Width - frm.Width) / 2;
                        ptForm.Y = (rect.Height - frm.Height) / 2;
                    }
                    else
                    {
                        // The form is placed relative to btnMore's position converted to screen
                        // coordinates. It sits 390 pixels to the right, and higher by half the
                        // form's height plus 140. Example: a point of (100, 800) and a form 300
                        // high give (490, 510).
                        ptForm = this.PointToScreen(btnMore.Location);
                        ptForm.X += 390;
                        ptForm.Y -= (frm.Height / 2 + 140);
                    }

                    frm.Location = ptForm;

                    // Manual start position is required for WinForms to honour the Location set
                    // above instead of choosing its own placement.
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.TopMost = true;
                    frm.ShowDialog();
                    frm.Dispose();

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        #region 事件绑定
        //设置按钮
        void bntSetup_Click(object sender, EventArgs e)
        {
            // The base setup window opens only when the current operator passes the "A4"
            // authorization. The -1 and empty string are handed to trlMore_Button_Click unchanged.
            bool authFlag = AuthOper.Authorized("A4");
            if (!authFlag)
            {
                return;
            }
            trlMore_Button_Click(ShowWindow.BaseSetup, -1, string.Empty);
        }

        //清空
        void btnReset_Click(object sender, EventArgs e)
        {
            // Clearing the sale requires the "AM" authorization. ResetSale runs before ShowFrom so
            // that the default view is shown on the cleared sale.
            bool authFlag = AuthOper.Authorized("AM");
            if (!authFlag)
            {
                return;
            }


            ResetSale();
            ShowFrom(ShowWindow.showDefault);
        }

        //时间控
        void tmrNow_Tick(object sender, EventArgs e)
        {
            // Each tick pulls focus back to the code box unless the code box or the pay box
            // already has it. This keeps keyboard input going to one of the two entry fields.
            if (!txtCode.Focused && !txtPay.Focused)
                txtCode.Focus();
            lblTime.Text = DateTimeEx.GetNowLongDate;

            //计时器处理现金找零显示处理
            if (!panlPayDisplay.Visible)
            {
                // timerShow is stopped once the pay display panel has been hidden. This way it
                // only runs while the change display is visible.
                if (timerShow.Enabled)
                {
                    timerShow.Stop();
                    timerShow.Enabled = false;
                }
            }
        }


        //数字键点击事件 添加 2016-04-20
        public void btnNum(object sender, EventArgs e)
        {

            // Turns an on-screen key into a keystroke for the focused control. "Del" becomes
            // Backspace, and any other button text is sent in braces, so "5" is sent as "{5}". The
            // text must therefore be a key name that SendKeys accepts in braces.
            string key = ((Bntex)sender).ButtonText;
            switch (key)
            {
                case "Del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send("{" + key + "}");
                    break;
            }
        }


        //付款输入验证事件
        void txtPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the pay box parses the amount into thisPayAmt and runs validate(). It stops
            // with the message on failure, otherwise it continues into bntPay_Click. The
            // member-cash and cash branches there read txtPay again and call validate a second
            // time.
            if (e.KeyCode == Keys.Enter)
            {
                thisPayAmt = MILELOR.Utility.Utils.ToDecimal(txtPay.Text);
                Result res = validate();
                //非支付异常处理
                if (!res.bResult)
                {
                    MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult), "", true);
                    return;
                }

                bntPay_Click(sender, e);
            }
        }


        //付款确认
        void bntPay_Click(object sender = null, EventArgs e = null)
        {
            // IsYYY holds the result of whichever authorization check ran last. It does not affect
            // the flow beyond the early returns.
            bool IsYYY = false;
            try
            {
                #region 获取日期时间
                // saleDate becomes the oper_date of every payment record written in this click. A
                // value made of three space-separated parts keeps only the first and third; for
                // example "p1 p2 p3" becomes "p1 p3".
                saleDate = DateTimeEx.GetNowLongDate;
                string[] NowTime = saleDate.Split(' ');
                if (NowTime.Length == 3)
                    saleDate = NowTime[0] + " " + NowTime[2];
                #endregion
                // Everything below runs only while isSale() reports a sale in progress. Otherwise
                // the cashier is told to sell first and focus returns to the code box.
                if (isSale())
                {
                  // With IsInputDeskNo set to "1", a missing desk number opens the desk picker
                  // with sysval "1" and ispay true. Payment stops if deskNo is still empty after
                  // the picker returns.
                  string IsInputDeskNo=MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsInputDeskNo", false);
                  if (IsInputDeskNo=="1")
                  {
                      //收银员需要输入桌位后才能结账
                      if (string.IsNullOrEmpty(deskNo))
                      {
                          sysval = "1";
                          ispay = true;
                          trlMore_Button_Click(ShowWindow.sel_desk, -1, string.Empty);
                          if (string.IsNullOrEmpty(deskNo))
                          {
                              return;
                          }
                      }
                  
                  }

                    // Three settings decide whether a bill-level salesperson is required.
                    // PosMustInputItemNo "1" switches the requirement off outright. When both
                    // PosMustInputSaleNo and PosMustInputToItem are "1", one detail line with a
                    // salesperson satisfies it. If no line has one, payment stops with a message.
                    string PosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo", false);
                    string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo", false);
                    string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem", false);

                    if (PosMustInputItemNo == "1")
                    {
                        PosMustInputSaleNo = "0";
                    }
                    else if (PosMustInputSaleNo == "1" && PosMustInputToItem == "1")
                    {
                        //存储 taste中的 hb_item_stype记录商品在不在中间值段
                        List<pos_detailtaste> listTaste = null;
                        // The loop breaks at the first line with a non-blank sale_man, so
                        // billselstaffnum is only ever 0 or 1.
                        List<pos_detail> listMain = GetSaleDetail(ref listTaste, false);
                        int billselstaffnum = 0;
                        foreach (var list in listMain)
                        {
                            if (!string.IsNullOrWhiteSpace(list.sale_man))
                            {
                                billselstaffnum++;
                                break;
                            }
                        }

                        if (billselstaffnum == 0)
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！", "", false);
                            return;
                        }
                        else
                        {
                            PosMustInputSaleNo = "0";
                        }
                    }

                    if (PosMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
                    {
                        // The salesperson dialog is reached only through the "A8" authorization.
                        // Confirming sets the label and saleMan and logs operation type 27 with
                        // the name and code. Cancelling leaves saleMan empty, so the check below
                        // stops payment.
                        using (FrmSaleMan frm = new FrmSaleMan("", ""))
                        {
                            IsYYY = AuthOper.Authorized("A8");
                            if (!IsYYY)
                            {
                                return;
                            }

                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.TopMost = true;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                lblSaleMan.Text = frm.saleManName;
                                saleMan = frm.saleMan;
                                //记录营业员输入日志
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx(27),
                                    sheet_no = sheetNo,
                                    oper_txt = frm.saleManName + "(" + frm.saleMan + ")"
                                });
                            }
                        }
                        if (string.IsNullOrEmpty(saleMan))
                        {
                            return;
                        }
                    }
                    // The "A1" authorization is required for every payment route. It is checked
                    // after the desk and salesperson steps, so those run first even when this
                    // check later fails.
                    IsYYY = AuthOper.Authorized("A1");
                    if (!IsYYY)
                    {
                        return;
                    }

                    // dPaidTotal is rounded to four places before comparing with zero. Small
                    // leftovers from decimal arithmetic then still count as nothing owed when
                    // change is already showing.
                    if (Math.Round(dPaidTotal, 4) == 0 && MILELOR.Utility.Utils.ToDecimal(lblChange.Text) > 0)
                    {
                        MessageBoxEx.Show("当前待收金额为0,无需再次付款！", "", false);
                        return;
                    }

                    // A BookSale with a sale amount of zero or less is blocked only when
                    // IsMoneyZero is "0". Any other setting value lets it proceed.
                    if (sellWay == SellWay.BookSale && Utils.ToDecimal(uTotalAmt.sale_amt) <= 0)
                    {
                        if (MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsMoneyZero", false) == "0")
                        {
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！", "", false);
                            return;
                        }
                    }
                    #region    //快速支付判断
                    // isOk is checked again after these branches. If the calls inside a branch set
                    // it, the sale is saved in the same click; otherwise the cashier must pay
                    // again.
                    if (!isOk)
                    {
                        #region 会员储值
                        //会员储值处理
                        if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.Return
                            && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("202"))
                        {
                            //会员本储值处理
                            if (isVipZC)
                            {
                                // Stored-value top-up is offered only for non-return sales by a
                                // member with chg_amt above zero, with pay way "202" in use,
                                // isVipZC set and the setup option on. Flow then continues into
                                // member payment below; there is no return here.
                                if (SysPara.Instance.setupOpSet.IsShowVipChangePayForm)
                                {
                                    
                                    btnChangePay(vipInfo.vip_no);
                                }
                            }
                        }
                        #endregion
                        #region 会员支付
                        //会员支付处理
                        if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        {

                            // The scan dialog for member payment is used only when is_spare is
                            // "1", isVipPay is still set and the setup option is on. Otherwise the
                            // member's payment goes through the cash-style path in the else
                            // branch.
                            if (vipInfo.is_spare == "1" && isVipPay && SysPara.Instance.setupOpSet.IsShowVipPayForm)
                            {
                                // The dialog is seeded with dPaidTotal as both payable and default
                                // amount. It also receives the payments already recorded and the
                                // member details already used, so it can account for earlier
                                // partial payments.
                                using (FrmPayScan frm = new FrmPayScan(vipInfo.vip_no, string.Empty))
                                {
                                frm.payWay = "200";
                                frm.sheetNo =sheetNo;
                                frm.payDetail = GetPayInfos();
                                frm.Payable = dPaidTotal;
                                frm.payAmt = dPaidTotal;
                                frm.sellWay = sellWay;
                                frm.HadPayVipInfo = GetPayVipInfo();

                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    isSync = false;
                                    // The paid amount is added to otherAmt before validate() so
                                    // that validation sees it. It is subtracted again on every
                                    // path that rejects the payment.
                                    otherAmt += frm.payAmt;
                                    Result res = validate();
                                    //非支付异常处理
                                    if (!res.bResult)
                                    {
                                        MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult), "", true);
                                        Log.WriteLog(this.GetType(), "会员支付失败：" + MILELOR.Utility.Utils.ToStringEx(res.oResult));
                                        otherAmt -= frm.payAmt;
                                        return;
                                    }

                                    if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(res.oResult)))
                                    {
                                        // A successful validation may still carry a message, which
                                        // is asked as a Yes/No question. No undoes the amount and
                                        // stops.
                                        DialogResult dr = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                        if (dr == DialogResult.No)
                                        {
                                            otherAmt -= frm.payAmt;
                                            return;
                                        }
                                    }

                                    string operTxt = string.Format("会员号：{0},金额：{1}", frm.vip_no, frm.payAmt);
                                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx(63), sheet_no = sheetNo, oper_txt = operTxt });

                                    // sheet_sort is read before the record is added, so the
                                    // records of a sheet are numbered 1, 2, 3 in the order they
                                    // are added.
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
                                    }
                                    );

                                    // Clearing isVipPay sends the next click for this member down
                                    // the cash-style path instead of reopening the scan dialog.
                                    isVipPay = false;
                                    //需要重新计算金额，避免计算不准的情况下，无法重新刷新找零的情况
                                    if (frm.payAmt >= dPaidTotal)
                                    {
                                        txtPay.Text = (dPaidTotal = frm.payAmt).ToString();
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
                                    // Cancelling the dialog resets payWay to "100", logs the
                                    // cancellation under type 63 and clears isVipPay. No payment
                                    // record is added.
                                    payWay = "100";
                                    string operTxt = string.Format("取消会员支付,会员号：{0}", frm.vip_no);
                                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx(63), sheet_no = sheetNo, oper_txt = operTxt });
                                    isVipPay = false;
                                    return;
                                }
                                }

                            }
                            else
                            {
                                //会员支付的是快速支付，暂时处理方法
                                if (!string.IsNullOrEmpty(scanBarcode))
                                {
                                    // A pending scan barcode cannot be combined with a member card
                                    // here. Answering Yes continues as cash, but scanBarcode
                                    // itself is left as it is.
                                    DialogResult dr = MessageBoxEx.Show(this, "刷会员后不能使用快速支付，是否转为现金？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                    if (dr == DialogResult.No)
                                    {
                                        return;
                                    }
                                }
                                #region 会员付款
                                // yfPayAmt accumulates cash tendered across clicks. thisPayAmt is
                                // kept so each rejection below can subtract exactly what this
                                // click added.
                                thisPayAmt = MILELOR.Utility.Utils.ToDecimal(txtPay.Text);
                                yfPayAmt += thisPayAmt;
                                #endregion

                                Result res = validate();
                                //非支付异常处理
                                if (!res.bResult)
                                {
                                    MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult), "", true);
                                    yfPayAmt -= thisPayAmt;
                                    return;
                                }
                                if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(res.oResult)))
                                {
                                    DialogResult dr = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                    if (dr == DialogResult.No)
                                    {
                                        yfPayAmt -= thisPayAmt;
                                        return;
                                    }
                                }

                                // The log records the tendered amount and the negated value of
                                // txtChange as the change. validate() has already run at this
                                // point, so txtChange reflects this payment.
                                string operTxt = string.Format("付款金额：{0};找零金额：{1}", Utils.ToDecimal(txtPay.Text), -Utils.ToDecimal(txtChange.Text));
                                BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx(23), sheet_no =sheetNo, oper_txt = operTxt });
                                pays.Add(new pos_pay
                                {
                                    card_no = string.Empty,
                                    oper_date = saleDate,
                                    pay_amt = Utils.ToDecimal(txtPay.Text),
                                    pay_memo = string.Empty,
                                    pay_type = "01",
                                    pay_way = "100",
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    trade_no = string.Empty
                                });


                                //找零处理
                                if (Utils.ToDecimal(lblChange.Text) > 0)
                                {

                                    // The change amount is taken as a positive figure in
                                    // changeAmt1. The digits after its decimal point, read as an
                                    // integer, become iKeyUp. Example: 3.5 gives iKeyUp 5, while a
                                    // whole 3 has no decimal part and gives 0. A whole change
                                    // amount therefore never triggers the offer to save change.
                                    decimal changeAmt = 0;
                                    changeAmt = -Utils.ToDecimal(txtChange.Text);
                                    string IsPosChgAmt = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsPosChgAmt", false);
                                    decimal PosChgAmtMin = Utils.ToDecimal(MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosChgAmtMin", false));
                                    decimal changeAmt1 = Math.Abs(changeAmt);
                                    string[] szSalMoney = Utils.ToStringEx(changeAmt1).Split('.');

                                    int iKeyUp = 0;
                                    if (szSalMoney.Length == 2 && Utils.ToIntEx(szSalMoney[1]) > 0)
                                        iKeyUp = Utils.ToIntEx(szSalMoney[1]);

                                    //会员余额储蓄
                                    if (!string.IsNullOrWhiteSpace(vipInfo.vip_no) && IsPosChgAmt == "1" && changeAmt1 != PosChgAmtMin && PosChgAmtMin > 0 && !payWay.Equals("101") && iKeyUp > 0)
                                    {
                                        // Saving change to the member's balance is offered only
                                        // under all of these conditions: a member number is
                                        // present, IsPosChgAmt is "1", PosChgAmtMin is above zero
                                        // and differs from the change, payWay is not "101", and
                                        // the change has a fractional part.
                                        using (FrmChangeSave frm = new FrmChangeSave())
                                        {
                                        frm.changeAmt = Math.Abs(changeAmt);

                                        if (changeAmt1 > PosChgAmtMin)
                                        {

                                            // The suggested amount to save is the remainder after
                                            // removing whole multiples of PosChgAmtMin. Example:
                                            // change 7.5 with a minimum of 2 gives floor(3.75) =
                                            // 3, and 7.5 - 6 = 1.5. Change below the minimum is
                                            // suggested in full.
                                            decimal payAmt1 = Math.Floor(changeAmt1 / PosChgAmtMin);
                                            decimal payAmt2 = changeAmt1 - PosChgAmtMin * payAmt1;

                                            frm.changeSaveAmt = payAmt2;
                                        }
                                        else
                                        {
                                            frm.changeSaveAmt = changeAmt1;
                                        }

                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            // The dialog may alter both figures, so they are read
                                            // back from it. changeZC keeps the saved amount as a
                                            // negative value, and both change boxes show what is
                                            // left. A pay way "201" record with pay_type "00" and
                                            // a negative amount records the saving.
                                            changeZC = -Math.Abs(frm.changeSaveAmt);
                                            changeAmt = -Math.Abs(frm.changeAmt);
                                            txtChange.Text = lblChange.Text = Utils.ToStringEx(-changeAmt);

                                            //储值记录显示
                                            pays.Add(
                                                new pos_pay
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
                                                }
                                                );
                                        }
                                        }

                                    }

                                }


                                // Any remaining non-zero change is recorded as a pay_type "00",
                                // pay way "100" record whose amount is the negation of txtChange.
                                // The record is tied to the member's number when a member is
                                // present.
                                if (Utils.ToDecimal(lblChange.Text) != 0)
                                {
                                    decimal changeAmt = 0;
                                    changeAmt = -Utils.ToDecimal(txtChange.Text);
                                    //找零数据
                                    pays.Add(
                                        new pos_pay
                                        {

                                            card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                            oper_date = saleDate,
                                            pay_amt = changeAmt,
                                            pay_memo = string.Empty,
                                            pay_type = "00",
                                            pay_way = "100",
                                            sheet_no = sheetNo,
                                            sheet_sort = pays.Count + 1,
                                            softid = Utils.ToStringEx(SysPara.softid),
                                            trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                                        }
                                        );
                                }

                                // StatisTotal recomputes the totals from the amounts adjusted
                                // above before the settlement check.
                                StatisTotal();
                            }
                        }
                        #endregion
                        #region 威支付
                        else if (!string.IsNullOrWhiteSpace(scanBarcode) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("502"))
                        {

                            // Scan payment requires a positive amount due. When the amount is zero
                            // or less, payWay is reset to "100" and nothing is charged.
                            if (dPaidTotal <= 0)
                            {
                                MessageBoxEx.Show("威支付，付款金额必须大于零！", "", false);

                                payWay = "100";
                                return;
                            }

                            // When vpaynotyfamt is "0", the cashier can edit the amount to charge.
                            // A different amount is refused when posReceiptTimes is "0" and needs
                            // confirmation when it is "2"; any other value accepts it. An accepted
                            // amount overwrites dPaidTotal, and cancelling stops payment.
                            if (MILELOR.Cloud.POS.BLL.BizSystem.GetValue("vpaynotyfamt", false) == "0")
                            {
                                using (FrmVPayPrice frm = new FrmVPayPrice())
                                {
                                    frm.Price = dPaidTotal;
                                    frm.TopMost = true;
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog().DialogResultIsOK())
                                    {
                                        if (dPaidTotal != frm.Price)
                                        {
                                            string posReceiptTimes = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("posReceiptTimes", false);
                                            if (posReceiptTimes == "0")
                                            {
                                                MessageBoxEx.Show("付款金额不能小于应付金额", "", false);
                                                return;
                                            }
                                            else if (posReceiptTimes == "2")
                                            {
                                                if (MessageBoxEx.ShowQuestion(this.FindForm(), "多次收款,是否继续？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).DialogResultIsCancel())
                                                {
                                                    return;
                                                }
                                            }
                                        }

                                        dPaidTotal = frm.Price;
                                    }
                                    else
                                        return;
                                }
                            }

                            // With vpay_lib "1", the charge runs through the scan dialog using the
                            // pending barcode. Any other value calls Vpay directly.
                            if (SysPara.vpay_lib == "1")
                            {
                                using (FrmPayScan frm = new FrmPayScan(string.Empty, string.Empty))
                                {
                                frm.payWay = "502";
                                frm.sheetNo = sheetNo;
                                frm.payDetail = GetPayInfos();
                                frm.Payable = dPaidTotal;
                                frm.payAmt = dPaidTotal;
                                frm.sellWay = sellWay;
                                frm.ScanBarcode = scanBarcode;
                                frm.orderDate = saleDate;

                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    // The same add-then-validate pattern as member payment is used
                                    // here. otherAmt is raised before validate() and lowered again
                                    // on rejection or when the cashier answers No.
                                    otherAmt += frm.payAmt;
                                    Result res = validate();
                                    //非支付异常处理
                                    if (!res.bResult)
                                    {
                                        MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult), "", true);
                                        Log.WriteLog(this.GetType(), "威支付失败：" + MILELOR.Utility.Utils.ToStringEx(res.oResult));
                                        otherAmt -= frm.payAmt;
                                        return;
                                    }

                                    if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(res.oResult)))
                                    {
                                        DialogResult dr = MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                        if (dr == DialogResult.No)
                                        {
                                            otherAmt -= frm.payAmt;
                                            return;
                                        }
                                    }

                                    // The dialog's payId is stored as both trade_no and pay_memo,
                                    // giving the record the identifier of the scan transaction.
                                    pays.Add(new pos_pay
                                    {
                                        card_no = frm.vip_no,
                                        pay_amt = frm.payAmt,
                                        pay_type = "01",
                                        pay_way = "502",
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = Utils.ToStringEx(SysPara.softid),
                                        oper_date =saleDate,
                                        trade_no = frm.payId,
                                        pay_memo = frm.payId
                                    }
                                    );

                                    //需要重新计算金额，避免计算不准的情况下，无法重新刷新找零的情况
                                    if (frm.payAmt >= dPaidTotal)
                                    {
                                        txtPay.Text = (dPaidTotal = frm.payAmt).ToString();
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
                                    // Cancelling the scan dialog only clears isVipPay and returns.
                                    // payWay is left as it was and no record is added.
                                    isVipPay = false;
                                    return;
                                }
                                }
                            }
                            else
                            {

                                // When SysPara.IsFastPay is set, both the record's pay way and the
                                // form's payWay field become "503" instead of "502".
                                string pay_way = "502";

                                if (SysPara.IsFastPay)
                                    payWay = pay_way = "503";


                                decimal payAmt = 0;
                                string message = string.Empty;
                                // Vpay returns the charged amount and a message through its ref
                                // parameters. The message is stored as card_no, trade_no and
                                // pay_memo. This route adds to otherAmt directly without calling
                                // validate().
                                Result res = Vpay(saleDate, dPaidTotal, ref payAmt, ref message);
                                if (res.bResult)
                                {
                                    otherAmt += payAmt;
                                    #region 储存付款
                                    pays.Add(new pos_pay
                                    {
                                        card_no = message,
                                        pay_amt = payAmt,
                                        pay_type = "01",
                                        pay_way = pay_way,
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = Utils.ToStringEx(SysPara.softid),
                                        oper_date = saleDate,
                                        trade_no = message,
                                        pay_memo = message
                                    }
                                    );
                                    #endregion

                                    //需要重新计算金额，避免计算不准的情况下，无法重新刷新找零的情况
                                    if (payAmt >= dPaidTotal)
                                    {
                                        txtPay.Text = (dPaidTotal = payAmt).ToString();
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
                                    // A failed charge clears isVipPay and stops. Nothing is added
                                    // to otherAmt or pays.
                                    isVipPay = false;
                                    return;
                                }
                            }
                        }
                        #endregion
                        //处理现金付款
                        else
                        {

                            // Plain cash is refused when pay way "100" is not in use in the back
                            // office.
                            if (!MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("100"))
                            {
                                MessageBoxEx.Show("现金支付在后台付款方式未使用，请确认！", "", false);
                                return;
                            }

                            #region 现金付款
                            // This mirrors the member-cash path: the amount is added to yfPayAmt,
                            // validated, and subtracted again on rejection. Unlike that path,
                            // there is no offer to save the change to a member balance.
                            thisPayAmt = MILELOR.Utility.Utils.ToDecimal(txtPay.Text);
                            yfPayAmt += thisPayAmt;
                            #endregion

                            Result res = validate();
                            //非支付异常处理
                            if (!res.bResult)
                            {
                                MessageBoxEx.Show(this,
                                    MILELOR.Utility.Utils.ToStringEx(res.oResult), "", true);
                                yfPayAmt -= thisPayAmt;
                                return;
                            }
                            if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(res.oResult)))
                            {
                                DialogResult dr =
                                    MessageBoxEx.Show(this, MILELOR.Utility.Utils.ToStringEx(res.oResult),
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (dr == DialogResult.No)
                                {
                                    yfPayAmt -= thisPayAmt;
                                    return;
                                }
                            }
                            string operTxt = string.Format("付款金额：{0};找零金额：{1}", Utils.ToDecimal(txtPay.Text),
                                -Utils.ToDecimal(txtChange.Text));
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(23),
                               sheet_no= sheetNo,
                                oper_txt = operTxt
                            });

                            pays.Add(new pos_pay
                            {
                                card_no = string.Empty,
                                oper_date = saleDate,
                                pay_amt = Utils.ToDecimal(
                                    txtPay.Text),
                                pay_memo = string.Empty,
                                pay_type = "01",
                                pay_way = "100",
                                sheet_no = sheetNo,
                                sheet_sort = pays.Count + 1,
                                softid = Utils.ToStringEx(SysPara.
                                    softid),
                                trade_no = string.Empty
                            });


                            //找零处理
                            if (Utils.ToDecimal(lblChange.Text) != 0)
                            {
                                // Non-zero change is written as a pay_type "00" record whose
                                // amount is the negation of txtChange. It carries the member
                                // number when a member is present.
                                decimal changeAmt = 0;
                                changeAmt = -Utils.ToDecimal(txtChange.Text);

                                //找零数据
                                pays.Add(
                                    new pos_pay
                                    {

                                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                        oper_date = saleDate,
                                        pay_amt = changeAmt,
                                        pay_memo = string.Empty,
                                        pay_type = "00",
                                        pay_way = "100",
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = Utils.ToStringEx(SysPara.softid),
                                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                                    }
                                    );
                            }

                            // The totals are recomputed so that the isOk check below reflects this
                            // cash payment.
                            StatisTotal();
                        }
                        #endregion
                    }



                    //结算确立
                    if (isOk)
                    {
                        // With IsMoneyRudPriceAmt set to "3", the whole amount due is rounded once
                        // here through GetPosdecimal, before the balance check.
                        string setghVIP = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                        if (setghVIP == "3")
                        {
                            //会员免零分
                            dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal);
                        }
                        Log.WriteDebug("结算完成，开始保存销售数据1");
                        // The tendered amount must not fall short of the total rounded to two
                        // places. Example: tendering 99.99 against 100.004 rounds to 100.00,
                        // leaves -0.01, and blocks the sale.
                        if (MILELOR.Utility.Utils.ToDecimal(txtPay.Text) - Math.Round(dPaidTotal, 2) < 0)
                        {
                            MessageBoxEx.Show("账务不平，不能埋单！", "", false);
                            return;
                        }

                        Log.WriteDebug("结算完成，开始保存销售数据2");
                        //保存数据
                        Result res = SaveSale();
                        if (res != null && res.bResult)
                        {

                            //显示支付信息
                            PayDisplayOrderInfo displayOrderInfo = new PayDisplayOrderInfo()
                            {
                                FlowNo = sheetNo,
                                Receivable = MILELOR.Utility.Utils.ToDecimal(uTotalAmt.sale_amt),
                                Accepted = MILELOR.Utility.Utils.ToDecimal(yfPayAmt + otherAmt + FreeAmt),
                                GiveChange = MILELOR.Utility.Utils.ToDecimal(yfPayAmt + otherAmt + FreeAmt + changeZC - dPayAmt)
                            };

                            ResetSale();
                            PayDisplay(displayOrderInfo);
                        }
                        else
                        {
                            // The failure reason from SaveSale is logged and shown. The payments
                            // already recorded stay in pays.
                            Log.WriteLog(typeof(FrmMainFood), "支付失败，原因：" + res.errMsg);
                            MessageBoxEx.Show(this, "支付失败，原因：" + res.errMsg, MessageBoxButtons.OK,
                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        }
                            
                    }
                }
                else
                {
                    MessageBoxEx.Show("请先销售再结算！", "", false);
                    txtCode.SelectAll();
                    txtCode.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the handler returns normally. pays and the running
                // totals stay as they were when the exception occurred.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        #endregion
    }
}
