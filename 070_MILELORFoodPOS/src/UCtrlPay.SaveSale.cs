/*
 * Settles the current sale and then carries out the follow-up work that a successful settlement
 * needs. SaveSale first calls SaveSaleParam to copy the on-screen totals and payment grid into the
 * shared saleParam. It then posts the sale through one of three bizSale calls and, only on
 * success, runs the voucher, company-account, debt, external-member, points and member-deduction
 * steps. Last comes an optional cash-drawer and receipt step. That step runs Print on thdPrint
 * while a watcher thread and the modal frmwait share the finish flag. FootTheBill and SaveSaleSrv
 * send pay-only saves through bizSale.SavePay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ServiceModel;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.BWCloud;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL.BizVip_Dept;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

using System.Threading;
using ThoughtWorks.QRCode.Codec;

using System.Windows.Forms;



namespace MILELOR.Food.POS
{
    partial class UCtrlPay
    {
        /// <summary>
        /// Returns the settlement result, whose bResult starts false. SaveSaleParam runs first, so
        /// its exceptions for a blank sheet number, a stored-value row with no member number, or a
        /// blank pay way reach the outer catch, which puts the exception text in errMsg. Each
        /// post-save step only logs its own failure and does not undo the settlement. Bar mode
        /// returns before printing. Otherwise the method can block on frmwait.ShowDialog until
        /// printing finishes or times out.
        /// </summary>
        private BizResult SaveSale()
        {
            BizResult result = new BizResult();
            result.bResult = false;

            try
            {
                // Must run before any bizSale call, because it rebuilds saleParam.posPays from the
                // grid and every later step reads that list.
                SaveSaleParam();

                //快速消费处理
                if (SysParam.Trade == PosTrade.QuickStore)
                {
                    // The three branches are exclusive: the QuickStore trade setting takes
                    // priority over the bar setting, and SaveAccount is used when neither applies.
                    result = bizSale.QuickPay(saleParam);
                }
                else if (PosConfig.PosInstance.itemSetup.isBar)
                {
                    //付款成功后更新关联的酒水单
                    result = bizSale.BarPay(saleParam);
                }
                else
                {
                    result = bizSale.SaveAccount(saleParam);
                }

                //判断过账成功
                if (result.bResult)
                {
                    //新增平台结算时间展示
                    saleParam.master.settle_date = Convert.ToDateTime(result.errMsg);

                    //在此单作优惠券销付
                    BizResult rst = new BizResult();
                    // Collects the card numbers of voucher-type rows (pay type 06) that are not
                    // yet paid. Each number is quoted and followed by a comma, so cards A1 and B2
                    // give "'A1','B2',".
                    var vipcardstr = "";
                    for (int i = 0; i < saleParam.posPays.Count; i++)
                    {
                        // Rows with isPay true came from grid rows whose colIsNew was "3", and
                        // every post-save step here skips them.
                        if (saleParam.posPays[i].pay_type == "06" && saleParam.posPays[i].isPay == false)
                        {
                            vipcardstr += "'" + saleParam.posPays[i].card_no + "',";
                        }
                    }
                    if (!string.IsNullOrEmpty(vipcardstr))
                    {
                        // Drops the trailing comma, so the example becomes "'A1','B2'". This
                        // single string goes into card_id for one TradingPay call covering all the
                        // cards.
                        vipcardstr = vipcardstr.Substring(0, vipcardstr.Length - 1);
                        vip_trading_stampParam param = new vip_trading_stampParam();
                        param.card_id = vipcardstr; param.sheet_no = saleParam.master.sheet_no;

                        rst = new BizGiftVoucher().TradingPay(param);

                        if (!rst.bResult)
                        {
                            Log.WriteLog(this.GetType(), rst.errMsg);
                        }
                    }


                    //现金歌劵挂账，insert进挂账表
                    var myPayway = saleParam.posPays.Find(x => x.pay_way == "102" && x.isPay == false);
                    // Find returns only the first unpaid pay-way 102 row, so at most one
                    // company-flow record is inserted per sale, carrying that row's amount.
                    if (myPayway != null)
                    {
                        //挂账金额入库
                        pos_cmpy_flowParam param = new pos_cmpy_flowParam();
                        param.bizType = BizType.Insert;
                        param.cmpy_man = Cus_Man;
                        param.cmpy_no = Cmpy_no;
                        param.deal_no = SysParam.DealNo;
                        param.oper_id = SysParam.operId;
                        param.sheet_amt = myPayway.pay_amt;
                        param.sheet_no = saleParam.master.sheet_no;
                        param.softid = SysParam.softId;
                        var cmpyFlow = new MILELOR.Food.POS.BLL.BizCmpyFlow();
                        // A failed insert is only logged; the sale stays settled.
                        rst = cmpyFlow.AddCmpyFlow(param);
                        if (!rst.bResult)
                        {
                            Log.WriteLog(this.GetType(), rst.errMsg);
                        }
                    }

                    #region 处理挂账
                    // As with the 102 row above, only the first unpaid 107 row is recorded as
                    // member debt.
                    var debtResult = saleParam.posPays.Find(x => x.pay_way == "107" && x.isPay == false);
                    if (debtResult != null)
                    {
                        rp_vipdebtParam pam = new rp_vipdebtParam();
                        pam.softid = SysParam.softId;
                        pam.vip_no = debtResult.card_no;
                        pam.oper_date = debtResult.oper_date;
                        pam.sheet_no = saleParam.master.sheet_no;
                        pam.debt_amt = debtResult.pay_amt;
                        // The new debt starts fully outstanding: the amount owed equals the debt
                        // amount, nothing is settled or waived, and the settle flag is "0".
                        pam.needpay_amt = debtResult.pay_amt;
                        pam.settle_amt = 0.00M;
                        pam.free_amt = 0.00M;
                        pam.settle_flag = "0";
                        //用于打印欠款提示
                        saleParam.rpvipdebtParam = pam;
                        // saleParam.rpvipdebtParam is set before the insert, so the printed debt
                        // notice has the record even if the insert fails.
                        BizVipDebt bh2 = new BizVipDebt();
                        rst = bh2.Insert(pam);
                        if (!rst.bResult)
                        {
                            Log.WriteLog(this.GetType(), rst.errMsg);
                        }
                    }
                    #endregion

                    #region 智鼎处理

                    //查询所有的智鼎付款方式
                    var zdSalePays = saleParam.posPays.FindAll(x => x.pay_way == "111" && x.isPay == false);
                    // The null-conditional Count treats a null list like an empty one. FindAll
                    // returns a list for every unpaid pay-way 111 row, and each row is charged
                    // separately.
                    if (zdSalePays?.Count > 0)
                    {
                        foreach (var item in zdSalePays)
                        {
                            //非会员卡就从用条形码的卡号了
                            var cardno = item.card_no;
                            // Card numbers may carry a prefix before a colon, and only the text
                            // after the last colon is used, so "X:123" becomes "123".
                            if (cardno.IndexOf(":") != -1)
                            {
                                cardno = item.card_no.Split(':').LastOrDefault();
                            }
                            // Deducts the row amount for its sheet and time. The queue push that
                            // follows runs only if this deduction succeeds, so a failed deduction
                            // is never pushed.
                            var vipresult = ZDUnitiy.GetVipPayAmt(cardno, item.sheet_no, item.pay_amt.Value, item.oper_date.Value,"");

                            if (!vipresult.bResult)
                            {
                                Log.WriteLog(this.GetType(), "智鼎会员扣款失败，卡号：" + cardno + ",原因：" + vipresult.errMsg);
                            }
                            else
                            {
                                //推送到服务端队列中处理
                                ZDUnitiy.VipSaleSheet(cardno, item.sheet_no, item.pay_amt.Value, 0, item.oper_date.Value,"");
                            }
                        }
                    }

                    #endregion

                    #region 威云处理

                    //查询所有的威云付款方式
                    var wyZdSalePays = saleParam.posPays.FindAll(x => x.pay_way == "112" && x.isPay == false);
                    // Same per-row handling as the 111 block, for pay-way 112 rows.
                    if (wyZdSalePays?.Count > 0)
                    {
                        foreach (var item in wyZdSalePays)
                        {
                            //非会员卡就从用条形码的卡号了
                            var cardno = item.card_no;
                            if (cardno.IndexOf(":") != -1)
                            {
                                cardno = item.card_no.Split(':').LastOrDefault();
                            }
                            // The row amount is passed for both amount arguments. A failure is
                            // logged, and no queue push follows in this branch.
                            var vipresult = BWCloudUnitiy.Vipexpense(cardno, item.pay_amt.Value, item.pay_amt.Value, item.sheet_no);

                            if (!vipresult.bResult)
                            {
                                Log.WriteLog(this.GetType(), "威云会员扣款失败，卡号：" + cardno + ",原因：" + vipresult.errMsg);
                            }
                        }
                    }

                    #endregion



                    #region 积分处理 

                    //计算积分，智鼎会员才做计算积分处理
                    decimal sheetIntegral = 0;//本次消费积分
                    decimal vip_integral = 0;//最终积分
                    // The points step has its own try, so a points failure is logged and does not
                    // skip the member deduction or printing below.
                    try
                    {
                        var _vip_no = saleParam.master.vip_no;
                        // A null vip_no becomes "", which fails the check below, so sales without
                        // a member skip points.
                        _vip_no = string.IsNullOrEmpty(_vip_no) ? "" : _vip_no.Trim();

                        // Points apply only when the trimmed member number starts with this fixed
                        // prefix. The number used afterwards is the part after the last colon.
                        if (_vip_no != "" && _vip_no.StartsWith("智鼎"))
                        {
                            var vipno = _vip_no.Split(':').LastOrDefault();
                            var vipinfo = ZDUnitiy.GetVipInfoForVipNo(vipno);

                            // The member's own is_integral flag must be "1"; otherwise no points
                            // are calculated or sent.
                            if (vipinfo.is_integral == "1")
                            {
                                sheetIntegral = calcIntegral(saleParam); //计算本次积分
                                vip_integral = MILELOR.Utility.Utils.ToDecimal(vipinfo.vip_integral);

                                //近退处理
                                if (saleParam.master.sheet_type == "11")
                                {
                                    // Sheet type "11" adds this sale's points to the member's
                                    // balance; every other sheet type subtracts them.
                                    vip_integral += sheetIntegral;
                                }
                                else
                                {
                                    vip_integral -= sheetIntegral;
                                    // Keeps the balance from going negative: a balance of 50 with
                                    // 80 points for this sale gives -30, which is stored as 0.
                                    vip_integral = vip_integral < 0 ? 0 : vip_integral;
                                }

                                // Sends the resulting balance, not the difference, for this sheet
                                // and member number.
                                BizResult integralResult = ZDUnitiy.VipIntegralAddDec(saleParam.master.sheet_no, vipno, 0, vip_integral, "消费得积分", "");

                                // Only after the balance is written is the sale pushed to the
                                // queue, with zero amount and this sale's points.
                                if (integralResult.bResult)
                                {
                                    //推送到服务端队列中处理
                                    ZDUnitiy.VipSaleSheet(vipno, saleParam.master.sheet_no, 0, sheetIntegral, DateTime.Now, "");
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion

                    #region 扣款处理

                    BizVipFlow biz = new BizVipFlow();

                    //去掉储值卡扣款
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        // In bar mode the list is replaced by only the unpaid pay-way 103 rows.
                        // This changes saleParam.posPays for everything that follows, and bar mode
                        // returns before the printing step reads it.
                        saleParam.posPays = saleParam.posPays.FindAll(x => x.pay_way == "103" && x.isPay == false);
                    }

                    // Removes the debt rows, already recorded above, from the shared list before
                    // VipPayAmt charges member payments. The printing step below therefore also
                    // sees the shorter list.
                    if (saleParam.posPays?.Count > 0)
                        saleParam.posPays = saleParam.posPays.FindAll(p => p.pay_way != "107");
                    rst = biz.VipPayAmt(saleParam);
                    if (!rst.bResult)
                    {
                        // The failure message box appears only when StaticModel.IsWMVip is set;
                        // the error is logged in every case.
                        if (StaticModel.IsWMVip)
                            MessageBoxEx.Show("会员实际扣款失败！错误：" + rst.errMsg);
                        Log.WriteLog(this.GetType(), rst.errMsg);
                    }
                    #endregion

                    // Bar sales end here with the settlement result: no cash drawer and no
                    // receipt.
                    if (PosConfig.PosInstance.itemSetup.isBar) return result;

                    #region 打印及开钱箱
                    bool isPrint = false;
                    string printInfo = string.Empty;

                    //判断是否打开钱箱 默认有现金支付打开 
                    bool isOpenCash = false;
                    // The drawer stays closed when it is wired to the printer but no printer name
                    // is set, or when its port is "NONE" and it is not wired to the printer.
                    if ((string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.PrinterName) && PosConfig.PosInstance.MoneyBox.IsConPrinter) ||
                        (PosConfig.PosInstance.MoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !PosConfig.PosInstance.MoneyBox.IsConPrinter))
                        isOpenCash = false;
                    else
                    {
                        // Opens when any row has pay way 100, paid or not, or when IsOpenMoneyBox
                        // is set. SaveSaleParam adds pay-way 100 rows for a free amount or a
                        // nonzero ML amount, so either one alone makes this true.
                        if (saleParam.posPays.Find(x => x.pay_way == "100") != null || PosConfig.PosInstance.MoneyBox.IsOpenMoneyBox)
                        {
                            isOpenCash = true;
                            printInfo = "打开钱箱";
                        }
                    }
                    // Printing needs all three settings: a print type other than ENotPrint,
                    // IsPrint on, and a bill template name.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.ENotPrint)
                        isPrint = false;
                    else if (!PosConfig.PosInstance.PrintSetup.IsPrint)
                        isPrint = false;
                    else if (string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.BillOfAccountsName))
                        isPrint = false;
                    else
                    {
                        // When both drawer and receipt apply, this overwrites printInfo, so the
                        // wait text and any timeout message name only the receipt.
                        isPrint = true;
                        printInfo = "打印结账小票";
                    }

                    // This is always false here, so the early return depends only on the drawer
                    // and receipt flags.
                    bool isPrintBarcode = false;
                    if (!isPrint && !isOpenCash && !isPrintBarcode)
                        return result;

                    // finish and frmwait are shared with both threads below. They must be set
                    // before either thread starts, because the watcher and Print read them
                    // straight away.
                    finish = false;
                    frmwait = new ControlEx.FrmWait("正在" + printInfo + "...");

                    // The watcher thread checks finish about once a second. When Print sets
                    // finish, the watcher closes the wait form and exits.
                    Thread thd = new Thread(() =>
                    {
                        DateTime startTime = DateTime.Now;
                        while (true)
                        {
                            if (finish)
                            {
                                //关闭等待界面
                                CloseWait(frmwait);
                                return;
                            }
                            // Because of the one-second sleep, the timeout is noticed between
                            // about 5 and 6 seconds after start.
                            if ((DateTime.Now - startTime).TotalMilliseconds > 5000)// 超时提示
                            {
                                try
                                {
                                    // The timeout message, the abort of thdPrint and the close run
                                    // on the UI thread through Invoke. Any exception from Invoke
                                    // is swallowed and the watcher exits.
                                    this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(printInfo + "超时，请检查设置");
                                        if (thdPrint != null)
                                        {
                                            thdPrint.Abort();
                                        }
                                        finish = true;
                                        //关闭等待界面
                                        CloseWait(frmwait);
                                    }));
                                }
                                catch
                                {
                                }
                                return;
                            }
                            Thread.Sleep(1000);
                        }
                    });
                    thd.Start();

                    // Print runs off the UI thread so the modal wait form can stay responsive.
                    // IsBackground means this thread does not keep the process alive.
                    thdPrint = new Thread(() =>
                    {
                        Print(isPrint, isOpenCash, isPrintBarcode);
                    });
                    thdPrint.IsBackground = true;
                    thdPrint.Start();
                    // Blocks the UI thread until CloseWait closes the form from Print's finally
                    // block or from the watcher's timeout.
                    frmwait.ShowDialog();
                    #endregion
                }
                else
                {
                    MessageBoxEx.Show("结账失败，失败原因：" + result.errMsg);
                    // Only this exact error text triggers a refresh of the pay view, with an empty
                    // string as sender. Other failures only show the message.
                    if (result.errMsg == "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！")
                    {
                        this._RefreshPay(string.Empty, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from SaveSaleParam or the settlement steps end up here. The returned
                // result carries the exception text.
                result.errMsg = ex.ToStringEx();
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Adds the absolute vip_integral of every detail line whose spec_type is not "40". Lines
        /// of 10 and -5 plus a type-40 line of 20 give 15. No details gives 0.
        /// </summary>
        private decimal calcIntegral(PosSaleParam condition)
        {
            decimal returnValue = 0m;
            foreach (pos_detail item in condition.details)
            {
                //判断是 产品费用标识 不能计算积分
                if (item.spec_type != "40")
                    returnValue += Math.Abs(MILELOR.Utility.Utils.ToDecimal(item.vip_integral));
            }
            return returnValue;
        }

        /// <summary>
        /// 保存销售记录
        /// </summary>
        /// <returns></returns>
        private void SaveSaleParam()
        {
            // The check uses the sheetNo field, not saleParam.master.sheet_no, which the pay rows
            // below copy.
            if (string.IsNullOrWhiteSpace(sheetNo))
            {
                throw new Exception("销售单号为空，请重新销售此单！");
            }
            saleParam.DepositAmt = buffetAmt;

            saleParam.master.deal_no = SysParam.DealNo;
            saleParam.master.org_amt = MILELOR.Utility.Utils.ToDecimal(lblSaleAmt.Text);
            // The paid amount is the sum of the account, ML and free labels. Each label is read
            // through Utils.ToDecimal.
            saleParam.master.pay_amt = (MILELOR.Utility.Utils.ToDecimal(lblAccountAmt.Text) + MILELOR.Utility.Utils.ToDecimal(lblMLAmt.Text) + MILELOR.Utility.Utils.ToDecimal(lblFreeAmt.Text));
            saleParam.master.real_amt = MILELOR.Utility.Utils.ToDecimal(lblSaleAmt.Text);
            saleParam.master.ml_amt = 0;
            saleParam.master.service_amt = MILELOR.Utility.Utils.ToDecimal(lblServiceAmt.Text);
            saleParam.master.pay_status = "02";
            saleParam.master.free_amt = freeAmt;
            saleParam.master.order_amt = 0;

            if (saleParam.saleDesk != null)
            {
                saleParam.saleDesk.service_amt = MILELOR.Utility.Utils.ToDecimal(lblServiceAmt.Text);
                saleParam.saleDesk.cover_amt = MILELOR.Utility.Utils.ToDecimal(lblCoverAmt.Text);
                saleParam.saleDesk.mincons_amt = MILELOR.Utility.Utils.ToDecimal(lblMinconsAmt.Text);
                saleParam.saleDesk.overmoney_amt = MILELOR.Utility.Utils.ToDecimal(lblovermoneyAmt.Text);
                saleParam.saleDesk.cash_total = saleParam.saleDesk.service_amt + saleParam.saleDesk.cover_amt + saleParam.saleDesk.mincons_amt + MILELOR.Utility.Utils.ToDecimal(lblovermoneyAmt.Text);
                // Recovers the pre-discount amount by dividing by the master discount, with a
                // discount of zero or less treated as 1. For example, 9 at discount 0.9 gives 10.
                saleParam.saleDesk.service_org_amt = service_org_amt / (saleParam.master.discount <= 0 ? 1 : saleParam.master.discount);
                saleParam.saleDesk.cover_org_amt = cover_org_amt / (saleParam.master.discount <= 0 ? 1 : saleParam.master.discount);
                saleParam.saleDesk.mincons_org_amt = Parmincons_org_amt / (saleParam.master.discount <= 0 ? 1 : saleParam.master.discount);
                saleParam.saleDesk.overmoney_org_amt = Overmoney_org_amt / (saleParam.master.discount <= 0 ? 1 : saleParam.master.discount);

            }

            // The list is rebuilt from scratch on every call, so rows from an earlier attempt are
            // not kept.
            saleParam.posPays = new List<pos_pay>();
            pos_pay pay = new pos_pay();
            foreach (DataGridViewRow row in dgvPayInfos.Rows)
            {
                pay = new pos_pay();
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = MILELOR.Utility.Utils.ToIntEx(row.Cells["colFlow"].Value);
                pay.card_no = MILELOR.Utility.Utils.ToStringEx(row.Cells["colCardNo"].Value);
                // colIsNew "1" or "3" marks the row as new. Only "3" sets isPay, and the
                // settlement steps skip rows with isPay set.
                pay.isNew = MILELOR.Utility.Utils.ToStringEx(row.Cells["colIsNew"].Value) == "1" || MILELOR.Utility.Utils.ToStringEx(row.Cells["colIsNew"].Value) == "3";
                pay.oper_date = DateTime.Now;
                pay.pay_amt = MILELOR.Utility.Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                pay.pay_type = MILELOR.Utility.Utils.ToStringEx(row.Cells["colPayType"].Value);
                pay.pay_way = MILELOR.Utility.Utils.ToStringEx(row.Cells["colPayWay"].Value);
                pay.softid = SysParam.softId;
                pay.trade_no = MILELOR.Utility.Utils.ToStringEx(row.Cells["colTransNo"].Value);
                pay.pay_memo = MILELOR.Utility.Utils.ToStringEx(row.Cells["pay_memo"].Value);
                pay.isPay = MILELOR.Utility.Utils.ToStringEx(row.Cells["colIsNew"].Value) == "3" ? true : false;
                pay.oper_id = MILELOR.Utility.Utils.ToStringEx(row.Cells["oper_id"].Value);
                saleParam.posPays.Add(pay);
            }
            // A positive free amount becomes its own pay row with pay type "02" and pay way "100".
            // Its sort number comes from GetFlowId.
            if (freeAmt > 0)
            {
                pay = new pos_pay();
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = GetFlowId();
                pay.card_no = string.Empty;
                pay.isNew = true;
                pay.oper_date = DateTime.Now;
                pay.pay_amt = freeAmt;
                pay.pay_type = "02";
                pay.pay_way = "100";
                pay.softid = SysParam.softId;
                pay.trade_no = string.Empty;
                pay.oper_id = SysParam.operId;
                saleParam.posPays.Add(pay);
            }

            // Math.Abs means an ML amount of either sign adds a pay-type "04", pay-way "100" row
            // with the signed amount.
            if (Math.Abs(mlAmt) > 0)
            {
                pay = new pos_pay();
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = GetFlowId();
                pay.card_no = string.Empty;
                pay.isNew = true;
                pay.oper_date = DateTime.Now;
                pay.pay_amt = mlAmt;
                pay.pay_type = "04";
                pay.pay_way = "100";
                pay.softid = SysParam.softId;
                pay.trade_no = string.Empty;
                pay.oper_id = SysParam.operId;
                saleParam.posPays.Add(pay);
            }

            for (int i = 0; i < saleParam.posPays.Count; i++)
            {
                // Pay-way 101 rows, except pay type "03", need a reference. A blank trade_no is
                // filled from card_no, and the method throws when both are blank.
                if (saleParam.posPays[i].pay_way == "101" && saleParam.posPays[i].pay_type != "03")
                {
                    if (string.IsNullOrWhiteSpace(saleParam.posPays[i].trade_no) && !string.IsNullOrWhiteSpace(saleParam.posPays[i].card_no))
                    {
                        saleParam.posPays[i].trade_no = saleParam.posPays[i].card_no;
                    }
                    else if (string.IsNullOrWhiteSpace(saleParam.posPays[i].trade_no) && string.IsNullOrWhiteSpace(saleParam.posPays[i].card_no))
                        throw new Exception("付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！");
                }
            }

            // Runs after the free and ML rows are added and checks every row. A single blank pay
            // way throws and stops the settlement before anything is saved.
            foreach (var item in saleParam.posPays)
            {
                if (string.IsNullOrWhiteSpace(item.pay_way))
                {
                    throw new Exception("付款方式为空，请重新付款！");
                }
            }
        }

        /// <summary>
        /// 保存销售记录
        /// </summary>
        /// <returns></returns>
        private BizResult FootTheBill()
        {
            // Returns SavePay's result. If the bill is already marked or the save throws, it
            // returns the initial result with bResult false.
            BizResult result = new BizResult();
            result.bResult = false;
            try
            {
                // A pay status of 01 means the bill has already been settled at the table. The
                // status is set to 01 before SavePay runs, and it is put back if the save fails.
                if (saleParam.master == null || saleParam.master.pay_status == "01")
                {
                    MessageBoxEx.Show("此桌台已埋单！");
                }
                else
                {
                    // Keeps the previous status so that a failed or throwing SavePay leaves the
                    // bill unmarked.
                    string oldPayStatus = saleParam.master.pay_status;
                    saleParam.master.pay_status = "01";

                    try
                    {
                        result = bizSale.SavePay(saleParam);
                    }
                    finally
                    {
                        // If SavePay throws, result is still the initial false object, so the
                        // status is restored here before the outer catch logs the exception.
                        if (result == null || !result.bResult) saleParam.master.pay_status = oldPayStatus;
                    }
                    if (result.bResult)
                    {
                        // Subscribers are told the bill number only after a successful save.
                        if (this.EventFootTheBillResult != null)
                            this.EventFootTheBillResult(saleParam.master.dr_no);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }


        /// <summary>
        /// 保存销售记录
        /// </summary>
        /// <returns></returns>
        private BizResult SaveSaleSrv()
        {
            // Sends only the grid's pay rows to SavePay and returns SavePay's result. Exceptions
            // are not caught here.
            BizResult result = new BizResult();

            // This local saleParam hides the shared field, so this method never changes the field
            // that SaveSale and Print use.
            PosSaleParam saleParam = new PosSaleParam();
            saleParam.master = new pos_master();
            saleParam.master.softid = SysParam.softId;
            saleParam.master.sheet_no = string.Empty;
            saleParam.master.org_amt = 0;
            saleParam.master.pay_amt = 0;
            saleParam.master.real_amt = 0;
            saleParam.master.ml_amt = 0;
            saleParam.master.service_amt = 0;
            saleParam.master.pay_status = "01"; //为了后台把酒水传输走
            saleParam.master.free_amt = 0;
            saleParam.master.order_amt = 0;

            saleParam.posPays = new List<pos_pay>();
            pos_pay pay = new pos_pay();
            foreach (DataGridViewRow row in dgvPayInfos.Rows)
            {
                pay = new pos_pay();
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = MILELOR.Utility.Utils.ToIntEx(row.Cells["colFlow"].Value);
                pay.card_no = MILELOR.Utility.Utils.ToStringEx(row.Cells["colCardNo"].Value);
                // Unlike SaveSaleParam, only colIsNew "1" counts as new here, and isPay and
                // pay_memo are left at their defaults.
                pay.isNew = MILELOR.Utility.Utils.ToStringEx(row.Cells["colIsNew"].Value) == "1" ? true : false;
                pay.oper_date = DateTime.Now;
                pay.pay_amt = MILELOR.Utility.Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                pay.pay_type = MILELOR.Utility.Utils.ToStringEx(row.Cells["colPayType"].Value);
                pay.pay_way = MILELOR.Utility.Utils.ToStringEx(row.Cells["colPayWay"].Value);
                pay.card_no = MILELOR.Utility.Utils.ToStringEx(row.Cells["colCardNo"].Value);
                pay.softid = SysParam.softId;
                pay.trade_no = MILELOR.Utility.Utils.ToStringEx(row.Cells["colTransNo"].Value);
                pay.oper_id = MILELOR.Utility.Utils.ToStringEx(row.Cells["oper_id"].Value);
                saleParam.posPays.Add(pay);
            }

            // Every row carries the empty sheet number set on the master above.
            result = bizSale.SavePay(saleParam);

            return result;
        }

        /// <summary>
        /// Runs on thdPrint. Whatever happens, its finally block sets finish and closes the wait
        /// form, and that ends the modal wait in SaveSale. The isPrintLabe argument is not read.
        /// </summary>
        private void Print(bool isPrint, bool isOpenCash, bool isPrintLabe)
        {
            string printType = string.Empty;
            try
            {
                // The drawer opens before printing starts, so a printing error does not keep it
                // shut.
                if (isOpenCash) DoOpenCashbox();

                if (isPrint)
                {
                    MILELOR.Food.POS.BLL.BizPrint bll = new BLL.BizPrint();
                    MILELOR.Food.POS.BLL.BizSale bll_sale = new MILELOR.Food.POS.BLL.BizSale();

                    string _sheetNo = saleParam.master.sheet_no;
                    // Unless the sheet number is empty or this fixed literal, the sale is
                    // reloaded. A successful reload replaces the shared saleParam field, which
                    // keeps the reloaded data after printing.
                    if (!string.IsNullOrEmpty(_sheetNo) && _sheetNo != "合计")
                    {
                        var _sale = bll_sale.GetSale(SysParam.softId, _sheetNo);
                        if (_sale != null && _sale.bResult && _sale.Result != null)
                        {
                            saleParam = _sale.Result;
                        }
                    }

                    bool IsMergeDetail = LocalConfig.IsMergeDetail;
                    bool IsMergeTaste = LocalConfig.IsMergeTaste;
                    PosSaleParam newPosSaleParam = new PosSaleParam();

                    // With merging on, the receipt uses the merged copy and the unmerged saleParam
                    // is left for the other paths.
                    if (IsMergeDetail)
                    {
                        saleParam.IsMergeDetail = true;
                        saleParam.IsMergeTaste = IsMergeTaste;
                        newPosSaleParam = new MILELOR.Food.POS.BLL.BizPrint().MergeDetailAndTaste(saleParam);
                        newPosSaleParam.DepositAmt = buffetAmt;
                    }

                    // The deposit is set on both objects, because either one may be printed.
                    saleParam.DepositAmt = buffetAmt;
                    printType = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                    // IP printer modes hand printing to another background thread and return at
                    // once, so finally sets finish and the wait form closes before that print
                    // completes.
                    if (printType.Equals(PrintMode.EIpSelfPrinter.ToString())
                        || printType.Equals(PrintMode.EIpPrinter.ToString()))
                    {
                        Thread thread1 = new Thread(new ParameterizedThreadStart(new MILELOR.Food.POS.BLL.BizPrint().RunIpPayPrint));
                        thread1.IsBackground = true;

                        if (IsMergeDetail) thread1.Start(newPosSaleParam);
                        else thread1.Start(saleParam);
                        return;
                    }

                    // Local print runs synchronously. PrintData gets printType by ref and, on
                    // failure, the text left in it is shown as the reason. Print types not matched
                    // here print nothing.
                    if (printType.Equals(PrintMode.ELocalPrint.ToString()))
                    {
                        bool ps = false;
                        if (IsMergeDetail) ps = new BLL.BizPrint().PrintData(newPosSaleParam, null, null, ref printType, PrintType.EBillOfAccountsA);
                        else
                            ps = new BLL.BizPrint().PrintData(saleParam, null, null, ref printType, PrintType.EBillOfAccountsA);

                        if (!ps)
                        {
                            ControlEx.MessageBoxEx.Show("结账单打印失败，原因：" + printType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // Setting finish here also stops the watcher thread on its next check, so both
                // close attempts can happen.
                finish = true;
                //关闭等待界面
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// Opens the cash drawer either through a network printer or through the device port, and
        /// records the outcome in the operation log.
        /// </summary>
        private void DoOpenCashbox()
        {
            string info = string.Empty;
            try
            {
                // With a network printer, a drawer wired to the printer opens through the printer.
                // A drawer on its own port is opened by Cashbox.Open.
                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.ENetPrinter && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                {
                    if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        string textStr = string.Empty;

                        // The configured drawer command is read here and written to the debug log.
                        textStr = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;

                        Log.WriteDebug("开钱箱指令：" + textStr);
                        List<PrintText> content = new List<PrintText>();
                        content.Add(new PrintText()
                        {
                            isBig = false,
                            isCenter = false,
                            text = "打开钱箱"
                        });
                        // The job for the printer-wired drawer runs on its own background thread,
                        // so this method does not wait for it.
                        Thread thread1 = new Thread(new ParameterizedThreadStart(new Food.POS.BLL.BizPrint().RunIpPubPrint));
                        thread1.IsBackground = true;
                        thread1.Start(content);
                    }
                }
                else if (!Food.POS.Device.Cashbox.Open(ref info))
                {
                    // A failed open is reported and logged only when Cashbox.Open returns an error
                    // text; with an empty text, the failure goes unreported.
                    if (!string.IsNullOrWhiteSpace(info))
                    {
                        ControlEx.MessageBoxEx.Show("无法打开钱箱，错误信息:" + info);
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = ((int)MILELOR.Food.Model.LogType.ElseType).ToStringEx(),
                            oper_txt = "无法打开钱箱，错误信息:" + info
                        });
                        return;
                    }
                }
                else
                {
                    BizLog.AddOperLog(new pos_log()
                    {
                        oper_type = ((int)MILELOR.Food.Model.LogType.ElseType).ToStringEx(),
                        oper_txt = "打开钱箱成功"
                    });
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmPay), e);
            }
        }

        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            // May be called from the watcher thread, from thdPrint or from the UI thread. Invoke
            // runs the close on the control's thread, and any exception from Invoke is swallowed.
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    if (frmwait != null) frmwait.Close();
                }));
            }
            catch
            {
            }
        }
    }
}
