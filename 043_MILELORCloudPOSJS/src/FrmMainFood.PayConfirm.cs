/*
 * Part of the point-of-sale main form, it handles the order list and the checkout button.
 * CopyControlValue copies one order-line control into another. ReflashDataGridView rebuilds the
 * order panel from listUserItemFood. dialogFrom positions and shows secondary windows, and the
 * small handlers drive the keypad, clock, setup and reset. bntPay_Click runs checkout in a fixed
 * order: prerequisite checks, then one tender (member, scanned mobile payment or cash) appended to
 * pays, then SaveSale once isOk holds. The tender steps share the form's running totals (yfPayAmt,
 * otherAmt, dPaidTotal) and undo their own additions when validate rejects the amount.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ShopMall;
using MILELOR.Cloud.POS.Transfer;
using System.Data.SqlClient;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Pay;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        #region 复制控件的值

        /// <summary>
        /// 复制控件的值
        /// </summary>
        /// <param name="newCtrl">要复制的新控件</param>
        /// <param name="oldCtrl">被复制的控件</param>
        /// <returns></returns>
        private UserItemFood CopyControlValue(UserItemFood newCtrl, UserItemFood oldCtrl, bi_item item = null)
        {
            // Copies the sale state of oldCtrl onto newCtrl and returns the same newCtrl instance.
            // Only the properties listed here are carried over. Layout, colours and event wiring
            // are set fresh, so the copy behaves like a newly created order line.
            newCtrl.EditPrice = oldCtrl.EditPrice;
            newCtrl.itemcolorcm = oldCtrl.itemcolorcm;
            // A supplied item replaces the old item info. Either item or oldCtrl.itemInfo must be
            // non-null, because the item_id check below dereferences itemInfo.
            newCtrl.itemInfo = item == null ? oldCtrl.itemInfo : item;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.scanWeight = oldCtrl.scanWeight;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.round_amt = oldCtrl.round_amt;
            newCtrl.sale_prc = oldCtrl.sale_prc;
            newCtrl.SaleMan = oldCtrl.SaleMan;
            newCtrl.SaleManName = oldCtrl.SaleManName;
            newCtrl.is_integral = oldCtrl.is_integral;
            newCtrl.item_qty = oldCtrl.item_qty;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.org_prc = oldCtrl.org_prc;
            newCtrl.sale_amt = oldCtrl.sale_amt;
            newCtrl.is_Give = oldCtrl.is_Give;
            newCtrl.Order = oldCtrl.Order;
            newCtrl.is_MasterGive = oldCtrl.is_MasterGive;
            // Fixed unfocused and focused button colours are applied, so the copy does not keep
            // oldCtrl's colours.
            newCtrl.ButtonLostColor = Color.FromArgb(242, 233, 230);
            newCtrl.ButtonGotColor = Color.FromArgb(250, 234, 200);
            // The copy takes the current width of the order panel and docks to the top, matching
            // how ReflashDataGridView stacks lines in pnlSaleDetail.
            newCtrl.Width = pnlSaleDetail.Width;
            newCtrl.Dock = DockStyle.Top;
            newCtrl.BorderType = DockStyle.Bottom;
            // Each call adds another subscription. Passing the same newCtrl twice would make
            // saleItem_Click run twice per click.
            newCtrl.Click += new EventHandler(this.saleItem_Click);
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            newCtrl.power_id = oldCtrl.power_id;
            newCtrl.isEighteen = oldCtrl.isEighteen;
            // Double-click editing is wired only for lines with a non-zero item_id whose
            // itemcs_flag is not "1". Other lines can be clicked but not double-clicked.
            if (newCtrl.itemInfo.item_id != 0 && newCtrl.itemInfo.itemcs_flag != "1")
            {
                newCtrl.DoubleClick += new EventHandler(this.saleItem_DoubleClick);
            }
            return newCtrl;
        }

        #endregion

        /// <summary>
        /// 刷新商品详情
        /// </summary>
        private void ReflashDataGridView()
        {
            // The panel is emptied and refilled from listUserItemFood on every call, so the list
            // is the only source of what the panel shows.
            pnlSaleDetail.Controls.Clear();
            //依次加载后台存放的数据到内存加载 顺序：正在选中的商品-》总前面一条商品-》依次到第一条

            for (int i = 0; i < listUserItemFood.Count; i++)
            {
                // Order is set to the one-based list position. With three lines, i=0 gives index 2
                // Order 3, i=1 gives index 1 Order 2, and i=2 gives index 0 Order 1.
                listUserItemFood[listUserItemFood.Count - i - 1].Order = listUserItemFood.Count - i;
                // Only the last entry in the list, the most recently added one, is marked as
                // checked; every other line is unchecked.
                if ((listUserItemFood.Count - 1) == i)
                {
                    //判断当前是否选中行
                    listUserItemFood[i].Checked = true;
                }
                else
                {
                    listUserItemFood[i].Checked = false;
                }
                if ((listUserItemFood.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                    //提示：控件高超出显示范围
                    listUserItemFood[i].Visible = false;
                }
                else
                {
                    pnlPage.Visible = false;
                    listUserItemFood[i].Visible = true;
                }
                pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
            }
            // The paging bar's final visibility is decided here from the total height of all
            // lines, whatever the loop set it to.
            if (listUserItemFood.Count * paenEx.Height > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
                //提示：控件高超出显示范围
            }
            else
            {
                pnlPage.Visible = false;
            }
        }

        /// <summary>
        /// 窗口展示，可选是否全屏展示
        /// </summary>
        private void dialogFrom(Form frm, bool IsCenter = false)
        {
            bool Flag = true;
            try
            {
                if (Flag)
                {
                    // The position is computed by hand and applied with StartPosition set to
                    // Manual. Without Manual, WinForms would ignore Location.
                    Point point = new Point();
                    if (IsCenter)
                    {
                        // Centres on the primary screen. A 1920x1080 screen and a 400x300 form
                        // give (760, 390).
                        Rectangle rec = Screen.PrimaryScreen.Bounds;
                        point.X = (rec.Width - frm.Width) / 2;
                        point.Y = (rec.Height - frm.Height) / 2;
                    }
                    else
                    {
                        // Otherwise the window is placed relative to the More button: 390 pixels
                        // to its right, and raised by half the window's height plus 140.
                        point = this.PointToScreen(btnMore.Location);
                        point.X += 390;
                        point.Y -= frm.Height / 2 + 140;
                    }
                    frm.Location = point;
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.TopMost = true;
                    // ShowDialog blocks until the window closes. The form is disposed here, so
                    // callers must not reuse frm after dialogFrom returns.
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from positioning or showing the window are only logged; the caller
                // continues as if the dialog had closed.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void bntSetup_Click(object sender, EventArgs e)
        {
            // The setup screen opens only when the operator passes the "A4" permission check;
            // otherwise the click is ignored.
            bool Authorized = AuthOper.Authorized("A4");

            if (!Authorized)
            {
                return;
            }

            // Setup is opened through the same menu dispatcher as the More menu, with -1 as the
            // index argument.
            trlMore_Button_Click(ShowWindow.setup, -1);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Reset requires the "AM" permission. Without it neither the sale reset nor the reset
            // window happens.
            bool Authorized = AuthOper.Authorized("AM");

            if (!Authorized)
            {
                return;
            }
            // The current sale is reset before the reset window is shown.
            ResetSale();
            ShowFrom(ShowWindow.reset);
        }

        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // On each tick, focus is pulled back to the barcode box unless the barcode or payment
            // box already has it, so scanner input is not lost to other controls.
            if (!txtCode.Focused && !txtPay.Focused)
                txtCode.Focus();
            lblTime.Text = DateTimeEx.GetNowLongDate;
            // timerShow is stopped once the payment display panel has been hidden, so it does not
            // keep running after the display is gone.
            if (!this.panlPayDisplay.Visible && timerShow.Enabled)
            {
                timerShow.Stop();
                timerShow.Enabled = false;
            }
        }

        public void btnNum(object sender, EventArgs e)
        {
            // On-screen keypad handler. The button's text is sent as a keystroke to whichever
            // control has focus at that moment.
            string value = ((Bntex)sender).ButtonText;
            switch (value)
            {
                case "Del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    // Every other button text is wrapped in braces for SendKeys, so a button
                    // labelled "5" sends "{5}".
                    SendKeys.Send("{" + value + "}");
                    break;
            }
        }

        private void txtPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers payment; other keys are left to the text box.
            if (e.KeyCode == Keys.Return)
            {
                // The typed amount is stored in thisPayAmt before validate runs. If validate
                // fails, the message is shown and bntPay_Click is not called.
                thisPayAmt = Utils.ToDecimal(this.txtPay.Text);
                Result result = new Result();
                result = this.validate();
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                    return;
                }
                // bntPay_Click validates again inside its own tender branches, so an amount
                // accepted here can still be rejected there.
                this.bntPay_Click(sender, e);
            }
        }

        private void bntPay_Click(object sender = null, EventArgs e = null)
        {
            bool Authorized = false;
            try
            {
                // saleDate is captured once per click, and every pos_pay record added during this
                // click uses it as oper_date.
                saleDate = DateTimeEx.GetNowLongDate;//记录操作时间
                // If the long date text splits into three space-separated parts, the middle part
                // is dropped and the first and third are kept.
                string[] arr = saleDate.Split(' ');
                if (arr.Length == 3)
                    saleDate = arr[0] + " " + arr[2];
                // Checkout runs only when isSale reports something to settle. Otherwise the else
                // branch at the end prompts the cashier to sell first.
                if (isSale())
                {
                    // When the "IsInputDeskNo" setting is "1" and no table number is set yet, the
                    // table dialog opens. Checkout stops if it closes without a number.
                    string IsInputDeskNo = BizSystem.GetValue("IsInputDeskNo");
                    if (IsInputDeskNo == "1" && string.IsNullOrEmpty(deskNo))
                    {
                        sysval = "1";
                        ispay = true;
                        // sysval and ispay are set before the table dialog opens, so the dialog
                        // can tell it was opened from checkout.
                        trlMore_Button_Click(ShowWindow.desk_set, -1);
                        if (string.IsNullOrEmpty(deskNo))
                        {
                            return;
                        }
                    }
                    string PosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo");//结算是否必须输入营业员
                    string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");//商品必须输入营业员
                    string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem");//输入营业员小于所有商品时
                    // When each item must carry its own salesperson, the checkout-level
                    // salesperson requirement is switched off.
                    if (PosMustInputItemNo == "1")
                    {
                        PosMustInputSaleNo = "0";
                    }
                    else if (PosMustInputSaleNo == "1" && PosMustInputToItem == "1")
                    {
                        // When a checkout-level salesperson is required but item-level entry is
                        // allowed, the current sale lines are scanned for any line that has a
                        // salesperson.
                        List<pos_detailtaste> listPosDetailTaste = null;
                        List<pos_detail> Details = GetSaleDetail(ref listPosDetailTaste, false);
                        // flag can only be 0 or 1, because the loop stops at the first line that
                        // has a salesperson.
                        int flag = 0;
                        foreach (var item in Details)
                        {
                            if (!string.IsNullOrWhiteSpace(item.sale_man))
                            {
                                flag++;
                                break;
                            }
                        }
                        // If no line has a salesperson, checkout is refused. If at least one does,
                        // the checkout-level requirement is waived.
                        if (flag == 0)
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！", "", false);
                            return;
                        }
                        PosMustInputSaleNo = "0";
                    }
                    //选择营业员
                    if (PosMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
                    {
                        // Salesperson selection needs the "A8" permission, checked before the
                        // dialog is shown. On OK the chosen person is stored in saleMan and logged
                        // against the sheet; checkout stops if saleMan is still empty afterwards.
                        using (FrmSaleMan frm = new FrmSaleMan())
                        {
                            Authorized = AuthOper.Authorized("A8");
                            if (!Authorized)
                            {
                                return;
                            }
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.TopMost = true;
                            DialogResult dr = frm.ShowDialog();
                            if (dr == DialogResult.OK)
                            {
                                lblSaleMan.Text = frm.saleManName;
                                saleMan = frm.saleMan;
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = Utils.ToStringEx(EOperLog.CheckSalemanTrue),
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

                    //增加结算权限
                    Authorized = AuthOper.Authorized("A1");
                    // "A1" is the settlement permission and is checked after all the prerequisite
                    // dialogs. Without it the click ends here.
                    if (!Authorized)
                    {
                        return;
                    }

                    //结算金额为0时验证
                    if (Math.Round(dPaidTotal, 4) == 0M && Utils.ToDecimal(lblChange.Text) > 0)
                    {
                        // Reached when the amount due, rounded to four decimals, is zero and the
                        // change label shows a positive amount; another payment is refused.
                        MessageBoxEx.Show("当前待收金额为0,无需再次付款！", "", false);
                        return;
                    }

                    // For the 共享宝 sell way, a zero or negative sale amount may be settled only
                    // when the "IsMoneyZero" setting is not "0".
                    if (sellWay == SellWay.共享宝 && Utils.ToDecimal(uTotalAmt.sale_amt) <= 0)
                    {
                        if (BizSystem.GetValue("IsMoneyZero") == "0")
                        {
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！", "", false);
                            return;
                        }
                    }
                    #region 保存并打印
                    // Payment is collected only while isOk is false. Each branch below adds at
                    // most one tender, plus a change entry for cash. The save block runs only if
                    // isOk is true once the branch finishes.
                    if (!isOk)
                    {

                        //会员支付
                        if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                        {
                            // A member number containing this marker, with pay way "111" enabled,
                            // goes through the member-scan flow. Other members fall to the
                            // original member pay ways.
                            if (vipInfo.vip_no.Contains("智鼎会员") && BizCommon.GetPosPayWayIsUse("111"))
                            {
                                // With isVipPay set, the member pays by scan, but only when
                                // is_spare is "1"; otherwise nothing is collected in this branch.
                                // With isVipPay clear, the sale is taken in cash.
                                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && isVipPay)
                                {
                                    if (vipInfo.is_spare == "1")
                                    {
                                        // FrmPayScan receives the amount due, the tenders already
                                        // taken, and the member payments so far, and returns the
                                        // amount actually charged in payAmt.
                                        using (FrmPayScan frmPayScan = new Pub.FrmPayScan(vipInfo.vip_no, ""))
                                        {
                                        frmPayScan.payWay = "111";
                                        frmPayScan.sheetNo = sheetNo;
                                        frmPayScan.payDetail = GetPayInfos();
                                        frmPayScan.Payable = dPaidTotal;
                                        frmPayScan.payAmt = dPaidTotal;
                                        frmPayScan.vipinfo = vipInfo;
                                        frmPayScan.sellWay = sellWay;
                                        frmPayScan.HadPayVipInfo = GetPayVipInfo();
                                        if (frmPayScan.ShowDialog() == DialogResult.OK)
                                        {
                                            // The charged amount is added to otherAmt before
                                            // validate runs, so validate sees the new total. Every
                                            // rejection path below subtracts it again.
                                            isSync = false;
                                            otherAmt += frmPayScan.payAmt;
                                            // A failed validate aborts. A successful one with a
                                            // message asks for confirmation, and No also rolls
                                            // back otherAmt.
                                            var result = this.validate();
                                            if (!result.bResult)
                                            {
                                                MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                                                Log.WriteLog(this.GetType(), "智鼎会员支付失败：" + Utils.ToStringEx(result.oResult));
                                                otherAmt -= frmPayScan.payAmt;
                                                return;
                                            }
                                            if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                                            {
                                                DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button1);
                                                if (res == DialogResult.No)
                                                {
                                                    otherAmt -= frmPayScan.payAmt;
                                                    return;
                                                }
                                            }
                                            string text = string.Format("会员号：{0},金额：{1}", frmPayScan.vip_no, frmPayScan.payAmt);
                                            BizLog.AddLog(new pos_log()
                                            {
                                                oper_type = Utils.ToStringEx(EOperLog.VipPay),
                                                sheet_no = sheetNo,
                                                oper_txt = text
                                            });
                                            // sheet_sort is pays.Count + 1, read before the add,
                                            // so tenders are numbered 1, 2, 3… in the order they
                                            // are taken.
                                            pays.Add(new pos_pay()
                                            {
                                                card_no = frmPayScan.vip_no,
                                                pay_amt = frmPayScan.payAmt,
                                                pay_type = "01",
                                                pay_way = "111",
                                                sheet_no = sheetNo,
                                                sheet_sort = pays.Count + 1,
                                                softid = Utils.ToStringEx(SysPara.softid),
                                                oper_date = saleDate,
                                                trade_no = frmPayScan.vip_no
                                            });
                                            // isVipPay is cleared after one member-scan payment,
                                            // so the next click does not reopen the member-scan
                                            // dialog.
                                            isVipPay = false;
                                            #region 虚拟货币

                                            // If the charge covers the amount due, dPaidTotal and
                                            // txtPay are set to the charged amount and checkout
                                            // falls through to saving. A partial charge only
                                            // refreshes the totals and returns, leaving the rest
                                            // for another tender.
                                            if (frmPayScan.payAmt >= dPaidTotal)
                                            {
                                                txtPay.Text = (dPaidTotal = frmPayScan.payAmt).ToString();
                                                StatisTotal();
                                            }
                                            else
                                            {
                                                StatisTotal();
                                                return;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // On cancel, payWay is reset to "100" and the
                                            // cancellation is logged. isVipPay is cleared and
                                            // checkout stops with no tender added.
                                            payWay = "100";
                                            string msg = string.Format("取消智鼎会员支付,会员号：{0}", frmPayScan.vip_no);
                                            BizLog.AddLog(new pos_log()
                                            {
                                                oper_type = Utils.ToStringEx(EOperLog.VipPay),
                                                sheet_no = sheetNo,
                                                oper_txt = msg
                                            });
                                            isVipPay = false;
                                            return;
                                        }
                                        }
                                    }
                                }
                                else
                                {
                                    // Quick pay with a scanned code cannot be combined with a
                                    // member; the cashier may switch to cash or stop.
                                    if (!string.IsNullOrEmpty(scanBarcode))
                                    {
                                        DialogResult result1 = MessageBoxEx.Show(this, "刷会员后不能使用快速支付，是否转为现金？", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1);
                                        if (result1 == DialogResult.No)
                                        {
                                            return;
                                        }
                                    }
                                    // This cash path matches the plain cash branch below. The
                                    // tendered amount is added to yfPayAmt for validate and
                                    // removed again if validate rejects it or the cashier answers
                                    // No.
                                    thisPayAmt = Utils.ToDecimal(this.txtPay.Text);
                                    yfPayAmt += thisPayAmt;
                                    var result = this.validate();
                                    if (!result.bResult)
                                    {
                                        MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                                        yfPayAmt -= thisPayAmt;
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                                    {
                                        DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1);
                                        if (res == DialogResult.No)
                                        {
                                            yfPayAmt -= thisPayAmt;
                                            return;
                                        }
                                    }
                                    // The log and the change entry both use the negation of
                                    // txtChange, so a txtChange of -13 is logged and stored as
                                    // change 13.
                                    string msg = string.Format("付款金额：{0};找零金额：{1}", Utils.ToDecimal(txtPay.Text), -Utils.ToDecimal(txtChange.Text));
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx(EOperLog.CashFlow),
                                        sheet_no = sheetNo,
                                        oper_txt = msg
                                    });
                                    // The full tendered amount is stored as a "01" cash tender;
                                    // any change is stored separately below as a "00" entry.
                                    pays.Add(new pos_pay()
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
                                    // A change entry is added only when the change label is
                                    // non-zero, and it carries the member number when a member is
                                    // attached.
                                    if (Utils.ToDecimal(lblChange.Text) != 0)
                                    {
                                        decimal temp = 0;
                                        temp = -Utils.ToDecimal(txtChange.Text);
                                        pays.Add(new pos_pay()
                                        {
                                            card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                            oper_date = saleDate,
                                            pay_amt = temp,
                                            pay_memo = string.Empty,
                                            pay_type = "00",
                                            pay_way = "100",
                                            sheet_no = sheetNo,
                                            sheet_sort = pays.Count + 1,
                                            softid = Utils.ToStringEx(SysPara.softid),
                                            trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                                        });
                                    }

                                    // StatisTotal runs after the cash tender and change entry are
                                    // added, before the isOk check decides whether to save.
                                    StatisTotal();
                                }
                            }
                            else
                            {
                                #region 原有支付方式
                                // Only the first matching member pay way runs. Stored change
                                // balance (way "202", isVipZC, not self-service) comes first, but
                                // its dialog opens only if IsShowVipChangePayForm is on. Rebate
                                // balance (way "203", isVipFL) comes second, then plain member pay
                                // (way "200").
                                if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.自助售货 && BizCommon.GetPosPayWayIsUse("202") && isVipZC)
                                {
                                    if (SysPara.Instance.setupOpSet.IsShowVipChangePayForm)
                                    {
                                        // The member number is passed so the change-balance
                                        // payment is drawn from this member's account.
                                        btnChangePay(vipInfo.vip_no);
                                    }
                                }
                                else if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && vipInfo.retu_amt > 0 && BizCommon.GetPosPayWayIsUse("203") && isVipFL)
                                {
                                    // Rebate payment is chosen only when the member has a positive
                                    // retu_amt.
                                    btnRetuPay();
                                }
                                else if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && BizCommon.GetPosPayWayIsUse("200"))
                                {
                                    // Plain member payment is used only when neither balance case
                                    // applies.
                                    bntVipPay();
                                }
                                #endregion
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(scanBarcode) && BizCommon.GetPosPayWayIsUse("502"))
                        {
                            #region 微支付
                            // When the "vpaynotyfamt" setting is "0", the cashier first confirms
                            // or edits the amount to charge. The dialog opens pre-filled with
                            // dPaidTotal, and cancelling it ends checkout.
                            if (BizSystem.GetValue("vpaynotyfamt") == "0")
                            {
                                using (FrmVPayPrice pPrice = new FrmVPayPrice())
                                {
                                    pPrice.Price = dPaidTotal;
                                    pPrice.TopMost = true;
                                    pPrice.StartPosition = FormStartPosition.CenterScreen;
                                    if (Utils.DialogResultIsOK(pPrice.ShowDialog()))
                                    {
                                        // If the edited amount differs from the amount due, the
                                        // "posReceiptTimes" setting decides: "0" refuses, "2" asks
                                        // for confirmation (Cancel is the default button), and
                                        // other values accept without asking.
                                        if (dPaidTotal != pPrice.Price)
                                        {
                                            string posReceiptTimes = BizSystem.GetValue("posReceiptTimes");//付款金额不匹配时：0禁止付款 1一次付款 2多次付款
                                            if (posReceiptTimes == "0")
                                            {
                                                MessageBoxEx.Show("付款金额不能小于应付金额", "", false);
                                                return;
                                            }
                                            else if (posReceiptTimes == "2")
                                            {
                                                if (Utils.DialogResultIsCancel(MessageBoxEx.ShowQuestion(this.FindForm(), "多次收款,是否继续？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                                                {
                                                    return;
                                                }
                                            }

                                        }
                                        // The accepted amount replaces dPaidTotal, so the mobile
                                        // payment charges exactly what the cashier entered.
                                        dPaidTotal = pPrice.Price;
                                    }
                                    else
                                        return;
                                }
                            }
                            //微支付
                            if (SysPara.vpay_lib == "1")
                            {
                                // When vpay_lib is "1", the mobile payment runs through FrmPayScan
                                // with the scanned code and the order time. Otherwise it goes
                                // through Vpay.
                                using (FrmPayScan frmPayScan = new Pub.FrmPayScan("", ""))
                                {
                                frmPayScan.payWay = "502";
                                frmPayScan.sheetNo = sheetNo;
                                frmPayScan.payDetail = GetPayInfos();
                                frmPayScan.Payable = dPaidTotal;
                                frmPayScan.payAmt = dPaidTotal;
                                frmPayScan.sellWay = sellWay;
                                frmPayScan.ScanBarcode = scanBarcode;
                                frmPayScan.orderDate = saleDate;
                                // On OK the same add-validate-rollback pattern as the member scan
                                // is applied to otherAmt. The gateway's payId is stored as both
                                // trade_no and pay_memo.
                                if (frmPayScan.ShowDialog() == DialogResult.OK)
                                {
                                    otherAmt += frmPayScan.payAmt;
                                    var result = this.validate();
                                    if (!result.bResult)
                                    {
                                        MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                                        Log.WriteLog(this.GetType(), "威支付失败：" + Utils.ToStringEx(result.oResult));
                                        otherAmt -= frmPayScan.payAmt;
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                                    {
                                        DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1);
                                        if (res == DialogResult.No)
                                        {
                                            otherAmt -= frmPayScan.payAmt;
                                            return;
                                        }
                                    }
                                    pays.Add(new pos_pay()
                                    {
                                        card_no = frmPayScan.vip_no,
                                        pay_amt = frmPayScan.payAmt,
                                        pay_type = "01",
                                        pay_way = "502",
                                        sheet_no = sheetNo,
                                        sheet_sort = pays.Count + 1,
                                        softid = Utils.ToStringEx(SysPara.softid),
                                        oper_date = saleDate,
                                        trade_no = frmPayScan.payId,
                                        pay_memo = frmPayScan.payId
                                    });
                                    // A charge that covers the amount due leads on to saving; a
                                    // smaller one refreshes the totals and returns for another
                                    // tender.
                                    if (frmPayScan.payAmt >= dPaidTotal)
                                    {
                                        txtPay.Text = (dPaidTotal = frmPayScan.payAmt).ToString();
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
                                    // A cancelled scan clears isVipPay and stops checkout without
                                    // adding a tender.
                                    isVipPay = false;
                                    return;
                                }
                                }
                            }
                            else
                            {
                                // The pay way is "502", or "503" when fast pay is on. In that case
                                // the form's payWay field is also set to "503".
                                string ways = "502";
                                if (SysPara.IsFastPay)
                                    payWay = ways = "503";


                                decimal vpayAmt = 0;
                                string tradeNo = "";
                                // Vpay returns the charged amount and trade number through ref
                                // parameters. On success otherAmt and pays are updated directly,
                                // with no validate step.
                                var result = this.Vpay(saleDate, dPaidTotal, ref vpayAmt, ref tradeNo);
                                if (result.bResult)
                                {
                                    otherAmt += vpayAmt;
                                    pays.Add(new pos_pay()
                                {
                                    card_no = "",
                                    pay_amt = vpayAmt,
                                    pay_type = "01",
                                    pay_way = ways,
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    oper_date = saleDate,
                                    trade_no = tradeNo,
                                    pay_memo = tradeNo
                                });
                                    // A partial charge returns after refreshing the totals, just
                                    // as in the other mobile branch.
                                    if (vpayAmt >= dPaidTotal)
                                    {
                                        txtPay.Text = (dPaidTotal = vpayAmt).ToString();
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
                                    // A failed Vpay call clears isVipPay and stops checkout with
                                    // no tender recorded.
                                    isVipPay = false;
                                    return;
                                }
                            }
                            #endregion
                        }
                        //收取现金
                        else
                        {
                            // Cash can be taken only when pay way "100" is enabled in the back
                            // office.
                            if (!BizCommon.GetPosPayWayIsUse("100"))
                            {
                                MessageBoxEx.Show("现金支付在后台付款方式未使用，请确认！", "", false);
                                return;
                            }
                            #region Old
                            //收取现金
                            thisPayAmt = Utils.ToDecimal(this.txtPay.Text);
                            // yfPayAmt holds the cash tendered so far. The new amount is added
                            // before validate runs and removed again if validate rejects it or the
                            // cashier answers No.
                            yfPayAmt += thisPayAmt;
                            var result = this.validate();
                            if (!result.bResult)
                            {
                                MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                                yfPayAmt -= thisPayAmt;
                                return;
                            }
                            if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                            {
                                DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1);
                                if (res == DialogResult.No)
                                {
                                    yfPayAmt -= thisPayAmt;
                                    return;
                                }
                            }
                            // This log uses the same negated txtChange as the change entry below
                            // it.
                            string msg = string.Format("付款金额：{0};找零金额：{1}", Utils.ToDecimal(txtPay.Text), -Utils.ToDecimal(txtChange.Text));
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(EOperLog.CashFlow),
                                sheet_no = sheetNo,
                                oper_txt = msg
                            });
                            pays.Add(new pos_pay()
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
                            // The change entry (pay_type "00") is written only when the change
                            // label is non-zero. It stores the negated txtChange value.
                            if (Utils.ToDecimal(lblChange.Text) != 0)
                            {
                                decimal temp = 0;
                                temp = -Utils.ToDecimal(txtChange.Text);
                                pays.Add(new pos_pay()
                                {
                                    card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                                    oper_date = saleDate,
                                    pay_amt = temp,
                                    pay_memo = string.Empty,
                                    pay_type = "00",
                                    pay_way = "100",
                                    sheet_no = sheetNo,
                                    sheet_sort = pays.Count + 1,
                                    softid = Utils.ToStringEx(SysPara.softid),
                                    trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                                });
                            }

                            StatisTotal();
                            #endregion
                        }
                    }
                    // Saving happens only when isOk is true after the tender step, whether that
                    // tender came from this click or from an earlier one.
                    if (isOk)
                    {
                        string amtpay = BizSystem.GetValue("IsMoneyRudPriceAmt");
                        //结算应仔处理
                        if (amtpay == "3")
                        {
                            // With "IsMoneyRudPriceAmt" set to "3", the amount due is rounded by
                            // BizPrice.GetPosdecimal before the balance check.
                            dPaidTotal = BizPrice.GetPosdecimal(dPaidTotal);
                        }
                        Log.WriteDebug("结算完成，开始保存销售数据1");
                        // The amount paid must not be below the amount due rounded to two
                        // decimals. With 50 paid, a due of 50.004 rounds to 50.00 and passes,
                        // while a due of 50.01 is refused.
                        if ((Utils.ToDecimal(txtPay.Text)) - Math.Round(dPaidTotal, 2) < 0)
                        {
                            MessageBoxEx.Show("账务不平，不能埋单！", "", false);
                            return;
                        }
                        Log.WriteDebug("结算完成，开始保存销售数据2");
                        // SaveSale may return null; null and a false bResult are both treated as
                        // failure.
                        var re = SaveSale();
                        if (re != null && re.bResult)
                        {
                            // The customer display figures are read from the totals before
                            // ResetSale runs.
                            PayDisplayOrderInfo payDisplayOrderInfo = new PayDisplayOrderInfo();
                            payDisplayOrderInfo.FlowNo = sheetNo;
                            payDisplayOrderInfo.Receivable = Utils.ToDecimal(uTotalAmt.sale_amt);
                            // Accepted is cash tendered plus other tenders plus FreeAmt.
                            payDisplayOrderInfo.Accepted = Utils.ToDecimal(yfPayAmt + otherAmt + FreeAmt);
                            // Change is the accepted total plus changeZC minus dPayAmt. With 100
                            // cash, no other amounts and dPayAmt 87, it shows 13.
                            payDisplayOrderInfo.GiveChange = Utils.ToDecimal(yfPayAmt + otherAmt + FreeAmt + changeZC - dPayAmt);
                            // The sale is reset only after a successful save; a failed save keeps
                            // the sale on screen.
                            ResetSale();
                            PayDisplay(payDisplayOrderInfo);

                        }
                        else
                        {
                            // The failure reason is logged and shown to the cashier; when SaveSale
                            // returned null the reason is empty.
                            Log.WriteLog(typeof(FrmMainFood), "支付失败，原因：" + (re != null ? re.errMsg : string.Empty));
                            MessageBoxEx.Show(this, "支付失败，原因：" + (re != null ? re.errMsg : string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                    #endregion


                }
                else
                {
                    // Shown when isSale reports nothing to settle. The barcode box text is
                    // selected so the next scan replaces it.
                    MessageBoxEx.Show("请先销售再结算！", "", false);
                    txtCode.SelectAll();
                    txtCode.Focus();
                }
            }
            catch (Exception ex)
            {

                // Any exception during checkout is only logged and is not shown to the cashier.
                // Tenders already added to pays stay in place.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
    }
}
