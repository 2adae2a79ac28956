/*
 * Runs the main till's member, hold and recall buttons, plus a clock and focus timer and an update
 * dialog. When isSale() reports a sale in progress, the hold button builds a master and detail
 * record under a fetch number. It stores that record locally or on the server, depending on setup,
 * and then resets the card. Otherwise the button clears the card and opens the recall dialog,
 * whose SetFetchSale event calls frm_SetFetchSale. That method restores the sheet number, the
 * member and the items, and deletes the held record once the items are on the card. Both paths
 * share the form's sheetNo, vipInfo, isIntegral and strReMark fields, along with the matching
 * SaleCard fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub.DrawControl;
using System.Collections.Generic;
using System.Linq;
using WindowsInput;
using WindowsInput.Native;
//云POS机前台收银主界面所在类
namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew : FrmBase
    {
        /// <summary>
        /// 会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVip_Click(object sender, EventArgs e)
        {
            try
            {
                // The "A6" permission is checked before any other rule, and a refusal returns with
                // no message from this method.
                if (!AuthOper.Authorized("A6")) return;
                //【我店】订单
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！");
                    return;
                }

                // An advance order that already has a member attached keeps that member, because
                // the member's prepayment belongs to it.
                if (sellWay == SellWay.RunDanDo && vipInfo != null)
                {
                    MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!");
                    return;
                }

                // In exchange mode the check passes when cPosDetail is null. It refuses when any
                // detail line already carries a vip_name.
                if (sellWay == SellWay.Change && (cPosDetail != null && (from x in cPosDetail
                                                                         where !string.IsNullOrWhiteSpace(x.vip_name)
                                                                         select x).Any()))
                {
                    MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!");
                    return;
                }
                using (FrmVipInfoNew frm = new FrmVipInfoNew(vipInfo, null))
                {
                    // The sale card's listening flag is switched off while the member dialog has
                    // the keyboard.
                    this.SaleCard.isListen = false;
                    System.Drawing.Point p = this.PointToScreen(btnVip.Location);
                    // The point from PointToScreen only serves as a container. Both coordinates
                    // are replaced by half the form size minus half the dialog size, counted from
                    // the screen origin: a 1024-wide form and a 600-wide dialog give X = 212.
                    p.X = this.Width / 2 - frm.Width / 2;
                    p.Y = this.Height / 2 - frm.Height / 2;
                    frm.Location = p;
                    frm.StartPosition = FormStartPosition.Manual;
                    // The cancel flag is cleared before the dialog opens, so a cancel from an
                    // earlier dialog cannot carry into this one.
                    SaleCard.isCancelVip = false;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog's cancel choice is written to both the card and this form.
                        // CancelVipInfo reads the form's copy, so the form's flag must be set
                        // before that call.
                        SaleCard.isCancelVip = this.isCancelVip = frm.isCancelVip;
                        if (isCancelVip) //是否取消会员
                        {
                            CancelVipInfo();

                        }
                        else
                            frm_GetVipNo(frm.objVipInfo);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors appear in the status label rather than a message box and are logged under
                // the FrmMain type.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// Does nothing unless isCancelVip is set. It removes the member from both the form and the
        /// sale card, zeroes the balance and points, and reprices the lines without member prices.
        /// </summary>
        private void CancelVipInfo()
        {
            if (isCancelVip)
            {
                this.SaleCard.vipInfo = vipInfo = null;
                // Points earning stays on when sFVipInfo is present, even though the member itself
                // is cleared.
                this.SaleCard.isIntegral = isIntegral = (sFVipInfo != null) ? true : false; ;
                this.SaleCard.vipType = this.vipType = vipNo = txtVipNo = string.Empty;
                this.vipIntegral = 0;
                this.vipMoeny = 0;
                VipName = string.Empty;
                // Lines are repriced with NewSetPricePrc when a limit price exists, and with
                // SetPricePrc otherwise.
                if (BizPrice.GetIsExistLimitPrc())
                    this.SaleCard.NewSetPricePrc();
                else
                   this.SaleCard.SetPricePrc();
                // The customer display is cleared of member details so it matches the card.
                ShowDisplay.ShowDisVipInfo(null);
            }
        }

        /// <summary>
        /// The card receives the form's current sheetNo before Give runs, so the gift is booked
        /// against the sale now on screen.
        /// </summary>
        private void btnGive_Click(object sender, EventArgs e)
        {
            SaleCard.sheetNo = this.sheetNo;
            SaleCard.Give();
        }



        /// <summary>
        /// 保存销售单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                // Holding or recalling needs an open shift; an empty DealNo stops both paths
                // before any other check.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！");
                    return;
                }
                //退货时禁止挂单
                if (sellWay == SellWay.RetailBack) //退货
                {
                    MessageBoxEx.Show("退货时不能挂单！");
                    return;
                }
                // Advance-order, pickup (THDO) and exchange modes are refused in the same way as
                // returns. Only the remaining sell ways reach the hold and recall logic.
                if (sellWay == SellWay.RunDanDo) //订货
                {
                    MessageBoxEx.Show("订货时不能挂单！");
                    return;
                }
                if (sellWay == SellWay.THDO) //提货
                {
                    MessageBoxEx.Show("提货时不能挂单！");
                    return;
                }
                if (sellWay == SellWay.Change) //换购
                {
                    MessageBoxEx.Show("换购时不能挂单！");
                    return;
                }
                //断网状态禁止远程挂单
                if (SysPara.LostNet && setupSet.setupOpSet.IsRemoteSaveSale)
                {
                    // Offline with remote holding switched on is refused here, before the "AC"
                    // permission prompt, because the server could not be reached anyway.
                    MessageBoxEx.Show("断网不允许操作远程挂单！");
                    return;
                }
                // Permission is checked after the mode checks, so a blocked mode shows its message
                // without asking for a permission.
                if (!AuthOper.Authorized("AC")) return;
                // A disabled button also ends the handler quietly, which matters when the handler
                // is reached without a real click.
                if (!this.btnSaveSale.Enabled)
                    return;
                //判断是否可以挂单（有销售商品后才能挂单）
                if (this.isSale())
                {
                    // When posInFetchInputNo is "1" the cashier types the fetch number. A
                    // cancelled dialog or an empty entry saves nothing, and any other setting lets
                    // SaveFatchSheet generate the number.
                    string sysPara = BizSystem.GetValue(SysIds.posInFetchInputNo);
                    if (sysPara == "1")
                    {
                        FrmFatchSheetNo frm = new FrmFatchSheetNo();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frm.sheet_no))
                            {
                                SaveFatchSheet(frm.sheet_no);
                            }
                        }
                    }
                    else
                    {
                        SaveFatchSheet();
                    }
                }
                else //取单
                {
                    // With no sale in progress the button recalls instead. The card is reset
                    // first, and the dialog's event passes on its own isLocal, DalneNia member and
                    // memo while the deskNo argument is dropped.
                    ResetSale(0);
                    using (FrmFetchSale frm = new FrmFetchSale())
                    {
                        this.isListen = false;
                        frm.SetFetchSale += (listItem, fetchSaleno, vipObj, saleMan, orgSheet, deskNo) => frm_SetFetchSale(listItem, fetchSaleno, vipObj, saleMan, orgSheet, frm.isLocal, frm.vipInfoDalneNia, frm.posMemo);
                        Point p;
                        p = new Point();
                        // The recall dialog is centred on the primary screen rather than on this
                        // form, and it is kept on top.
                        Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                        p.X = rect.Width / 2 - frm.Width / 2;
                        p.Y = rect.Height / 2 - frm.Height / 2;
                        frm.Location = p;
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.Manual;
                        // An OK result needs no work here, because the items were already loaded
                        // through the SetFetchSale callback while the dialog was open.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {

                        }
                    }

                }
                // The saved-sale count is refreshed after either path, held or recalled.
                SaveSaleCount();
            }
            catch (Exception ex)
            {
                // Exceptions are logged at debug level and also shown to the cashier.
                Log.WriteDebug(typeof(FrmMainNew), (Object)ex);
                MessageBoxEx.Show(this, ex.Message);

            }
        }

        /// <summary>
        /// 保存挂单
        /// </summary>
        /// <param name="fetch_sheetNo">取单号</param>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {

                // When the caller gives no fetch number, BizCommon.GetFetchSheetNo generates one.
                // A typed number from the hold button is used exactly as entered.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    //生成取单号
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();

                }
                decimal pay_amt = SaleCard.TotalAmt;
                string vip_no = this.uSaleCardHead1.txtVipNo;
                // Every detail line is stamped with the fetch number. If there are no lines the
                // method returns quietly, with nothing saved and nothing reset.
                List<pos_detail> saledetail = GetSaleDetail(fetch_sheetNo);
                saledetail.ForEach(delegate(pos_detail p)
                {
                    p.sheet_no = fetch_sheetNo;
                });

                if (saledetail.Count == 0)
                {
                    return;
                }

                // The current remark travels with the held sale and is cleared only after a
                // successful save.
                string posMemo = strReMark;
                // vip_no packs five colon-separated fields: member number, member type, points
                // flag ("1" or "0"), balance and points. For example V001, type 02, points on,
                // 50.00 and 120 give "V001:02:1:50.00:120". With no member the first two fields
                // are empty. org_sheet is the current sheetNo when IsLockOrg_sheet is "1", and a
                // fresh GD number otherwise.
                pos_master master = new pos_master()
                {
                    appr_flag = "0",
                    branch_no = SysPara.StockNo,
                    deal_no = SysPara.DealNo,
                    jh_no = SysPara.Jh,
                    pos_memo = posMemo,
                    ml_amt = 0,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_amt = pay_amt,
                    sheet_no = fetch_sheetNo,
                    softid = Utils.ToStringEx(SysPara.softid),
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vip_no, vipType, this.isIntegral ? "1" : "0", this.uSaleCardHead1.vipMoeny, this.uSaleCardHead1.vipIntegral),
                    org_amt = pay_amt,
                    org_sheet = (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "1") ? sheetNo : BizCommon.GetGDSheetNo(),
                    sheet_type = Utils.ToStringEx((int)SheetType.Local),
                    dalnenia_mobile = this.vipinfo_DalneNia == null ? null : this.vipinfo_DalneNia.userMobile//挂单上传会员手机号
                };
                //挂单前判断是允许本地挂单还是远程挂单
                //是否允许远程挂单
                Result result = null;
                // The IsRemoteSaveSale setting alone decides between the server store and the
                // local store. The offline case was already refused by the hold button.
                if (setupSet.setupOpSet.IsRemoteSaveSale)
                {
                    result = RemoteSaveSale(fetch_sheetNo, master, saledetail);
                }
                else
                {
                    result = LocalSaveSale(fetch_sheetNo, master, saledetail);
                }
                if (result != null && result.bResult)
                {

                    // With IsLockOrg_sheet "1" the held sale kept the current sheetNo as its
                    // org_sheet, so the screen needs a new sale number. If GetSheetNo returns the
                    // same number as sheetNo, sheet.AddDateSheetNo runs before GetSaleSheetNo;
                    // otherwise GetSaleSheetNo runs alone.
                    if (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "1")
                    {
                        string newsheetno = BizCommon.GetSheetNo(out sLongSheetNo);

                        if (newsheetno == sheetNo)
                        {
                            sheet.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                        {
                            GetSaleSheetNo();
                        }

                    }

                    // The card, user items, remark and customer display are all cleared so the
                    // next customer starts empty. ResetSale at the end finishes the reset.
                    ClearSaleDetail(false);
                    listUserItem.Clear();

                    strReMark = string.Empty;

                    ShowDisplay.ShowDisplayItem(null, "0.00");
                    ShowDisplay.ShowDisVipInfo(null);

                    //操作日志
                    if (saledetail?.Count > 0)
                    {
                        // One sale_rm log row is written per held line with its quantity. A
                        // summary row follows with item_id -1, which marks it as the whole-sheet
                        // entry.
                        foreach (pos_detail pitem in saledetail)
                        {
                            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.sale_rm), sheet_no = fetch_sheetNo, oper_txt = string.Format("交易{0}个", Utils.ToDecimal(pitem.sub_qty)), item_id = pitem.item_id });

                        }
                    }

                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.sale_rm), sheet_no = fetch_sheetNo, item_id = -1, oper_txt = string.Format("挂单,共[{0}]行商品", saledetail?.Count) });

                    //led挂单显示
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        //led挂单显示
                        DJVideo ledDisplay = new DJVideo();
                        // The LED text is padded to a 40-character width by PaddingCenter before
                        // it is sent under the sale_rm operation code.
                        string s = "挂单,单号:" + fetch_sheetNo;
                        s = ledDisplay.PaddingCenter(s, 40);
                        List<string> listString = new List<string>();
                        listString.Add(s);
                        ledDisplay.SendVideoMsg(Utils.ToStringEx((int)OperType.sale_rm), listString);
                    }



                    // Printing runs on a background thread while the wait form blocks modally. A
                    // second thread checks the shared finish flag every second, closes the wait
                    // form once the flag is set, and handles the timeout.
                    if (SysPara.Instance.setupOpSet.IsPrintPendingOrder)
                    {
                        frmwait = new FrmWait("正在打印挂单凭证,请稍候。。。");

                        //线程监听
                        Thread t = new Thread(new ThreadStart(
                        () =>
                        {
                            // The deadline is 300 seconds, and the one-second sleep means the flag
                            // is checked about 300 times before the timeout branch runs.
                            DateTime dtWait = DateTime.Now.AddSeconds(300);
                            while (true)
                            {
                                if (finish)
                                {
                                    CloseWait(frmwait);

                                    return;
                                }
                                if (DateTime.Now > dtWait)
                                {
                                    //窗体close
                                    try
                                    {
                                        // The timeout work is sent to the UI thread with
                                        // BeginInvoke, because it shows a message box and closes a
                                        // form. It stops the print thread and sets finish itself.
                                        // Any exception from BeginInvoke is swallowed.
                                        this.BeginInvoke(
                                            new ThreadStart(
                                                () =>
                                                {
                                                    //提示超时
                                                    MessageBoxEx.Show(this, "打印挂单凭证超时，请检查设置");
                                                    if (thdPrint != null)
                                                    {
                                                        thdPrint.Abort();
                                                    }
                                                    finish = true;
                                                    CloseWait(frmwait);
                                                }
                                            )
                                        );
                                    }
                                    catch
                                    {

                                    }
                                    return;
                                }
                                Thread.Sleep(1000);
                            }

                        }
                        ));
                        t.Start();

                        // The print thread is a background thread, so an unfinished print does not
                        // keep the process alive after the main form closes.
                        thdPrint = new Thread(new ThreadStart(
                        () =>
                        {

                            Print(master, saledetail);
                        }));
                        thdPrint.IsBackground = true;
                        thdPrint.Start();
                        // ShowDialog blocks this method until the wait form closes, so ResetSale
                        // below runs only after printing finishes or times out.
                        frmwait.ShowDialog();
                    }

                    ResetSale(0);

                }
                else
                {
                    //local:提示错误
                    MessageBoxEx.Show(this, result.errMsg);

                }
            }
            catch (Exception ex)
            {
                // Any failure while holding is shown to the cashier. An inner message ending with
                // the 99999 serial-limit text also gets a second, stronger warning.
                MessageBoxEx.Show(this, ex.Message);
                if (ex.InnerException != null)
                {
                    if (Utils.ToStringEx(ex.InnerException.Message) != "" &&
                        ex.InnerException.Message.EndsWith("超过最大流水99999"))
                    {
                        MessageBoxEx.Show(this, ex.InnerException.Message + ",已严重影响程序的稳定，请查证!");
                    }
                }

            }
        }

        /// <summary>
        /// 本地挂单
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <param name="master"></param>
        /// <param name="saledetail"></param>
        /// <returns></returns>
        private Result LocalSaveSale(string fetch_sheetNo, pos_master master, List<pos_detail> saledetail)
        {
            try
            {
                // A held sale carries no payments, so an empty payment list is passed. Exceptions
                // go back to SaveFatchSheet, which shows them.
                List<pos_pay> paymentType = new List<pos_pay>();
                BizSale bizSale = new BizSale();

                return bizSale.AddLocal(master, saledetail, paymentType, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 远程挂单
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <param name="master"></param>
        /// <param name="saledetail"></param>
        /// <returns></returns>
        private Result RemoteSaveSale(string fetch_sheetNo, pos_master master, List<pos_detail> saledetail)
        {
            try
            {
                List<pos_pay> paymentType = new List<pos_pay>();
                BizSale bizSale = new BizSale();
                // The network is tested before the server call. When the test fails, a failed
                // Result with an offline message is returned, and SaveFatchSheet shows it instead
                // of resetting the sale.
                if (PosProxy.TestNet())
                    return bizSale.AddRemote(master, saledetail, paymentType, null);
                Result result = new Result();
                result.bResult = false;
                result.errMsg = "离线模式不允许远程挂单";
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Restores a recalled sale in this order: sale man, sheet number, member, then items.
        /// Items that need a stock check are added only after a server stock query. The held record
        /// is deleted once its items are on the card, and the recall is logged.
        /// </summary>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man, string org_sheet, bool isLocal, VipInfoDalneNia vipInfoDalneNia, string pos_memo)
        {
            try
            {
                // The sale man id is stored even when empty; the displayed name changes only for a
                // non-empty id.
                saleManId = sale_man;
                decimal itemQty = 0;
                //取单时的库存验证
                string isCheckStock = BizSystem.GetValue(SysIds.IsCheckStock);
                BizSale bizsale = new BizSale();
                if (!string.IsNullOrWhiteSpace(sale_man)) uSaleCardHead1.SaleMan = BizSysOper.GetSaleManName(sale_man);
                // Only a 17-character org_sheet is used. It is split as 4-digit year, 2-digit
                // month, 6-digit flow and 5-digit suffix, which gives the long form
                // yyyyMM-ffffff-nnnnn.
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    // With IsLockOrg_sheet "0" the numerically larger of the current and held
                    // numbers wins. For example, a current number ending 100 against a held number
                    // ending 120 adopts the held number. With "1" the held number is always
                    // adopted.
                    if (BizSystem.GetValue(SysIds.IsLockOrg_sheet) == "0")
                    {

                        if (Convert.ToDecimal(sheetNo) >= Convert.ToDecimal(org_sheet))
                        {
                            // When the current number wins, org_sheet is overwritten too, so the
                            // substrings below are cut from the current number.
                            SaleCard.sheetNo = org_sheet = sheetNo;
                        }
                        else
                        {
                            SaleCard.sheetNo = this.sheetNo = org_sheet;
                        }
                    }
                    else
                    {
                        SaleCard.sheetNo = this.sheetNo = org_sheet;
                    }
                    string year = org_sheet.Substring(0, 4);
                    string month = org_sheet.Substring(4, 2);
                    string flowNoDay = org_sheet.Substring(6, 6);
                    string notdo = org_sheet.Substring(12, 5);
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", year, month, flowNoDay, notdo);
                    // Unless POSSheetEndSubRule is "1", a sheet number that already exists is
                    // replaced by raising the 5-digit suffix until an unused one is found. For
                    // example, if 00045 is taken, 00046 and then 00047 are tried.
                    if (SysPara.POSSheetEndSubRule != "1")
                    {
                        sheetNo = sLongSheetNo.Replace("-", string.Empty);
                        if (bizSale.Exists(sheetNo))
                        {
                            int o = Utils.ToIntEx(notdo);
                            while (true)
                            {
                                o++;
                                notdo = Utils.ToStringEx(o).PadLeft(5, '0');
                                string temp = string.Format("{0}{1}{2}{3}", year, month, flowNoDay, notdo);
                                if (!bizSale.Exists(temp))
                                {
                                    SaleCard.sheetNo = sheetNo = temp;
                                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", year, month, flowNoDay, notdo);
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    // The header always shows the dashed long form, whether or not the suffix was
                    // raised.
                    uSaleCardHead1.SheetNo = sLongSheetNo;
                }

                // vipObj is dereferenced without a null check, so recalling a sale requires a
                // member object. A null one ends in the catch with the generic recall error.
                this.vipInfo = vipObj;
                this.vipType = vipObj.viptype_no;
                this.isIntegral = vipObj.is_integral == "1" ? true : false;
                this.vipinfo_DalneNia = vipInfoDalneNia;//会员信息

                SaleCard.vipInfo = vipObj;
                SaleCard.vipType = vipObj.viptype_no;

                this.strReMark = pos_memo; //备注值给strReMark


                // The member header fields and the customer display are updated through Invoke,
                // which marshals the work onto the UI thread.
                this.Invoke(new ThreadStart(delegate()
                {
                    uSaleCardHead1.VipName = vipObj.vip_name;
                    uSaleCardHead1.txtVipNo = vipObj.vip_no;
                    uSaleCardHead1.vipIntegral = vipObj.vip_integral;
                    uSaleCardHead1.vipMoeny = vipObj.spare_amt;
                    ShowDisplay.ShowDisVipInfo(vipObj);
                }));


                // posBiItems collects lines deferred for a stock check. fetchToSaleCount starts at
                // 1 so that the last line passed to AddFetchSaleItem is flagged as completing the
                // recall: with 3 direct lines the calls see 1, 2 and 3, and only the third gets
                // true.
                List<pos_bi_item> posBiItems = new List<pos_bi_item>();
                int fetchGoodsCount = listItem.Count;
                int fetchToSaleCount = 1;
                bool toSaleCompleted = false;

                foreach (pos_bi_item obj in listItem)
                {
                    // A line is deferred only when all of these hold: item_id is not 0,
                    // IsCheckStock is "1", the line's stock_flag is "1", the till is online,
                    // itemcs_flag is not "1" and cs_flag is not "05". Any other line goes straight
                    // onto the card.
                    if (Utils.ToStringEx(obj.item_id) != "0" && isCheckStock == "1" && obj.stock_flag == "1" && SysPara.Net && obj.itemcs_flag != "1" && obj.cs_flag != "05")
                    {
                        posBiItems.Add(obj);
                        continue;
                    }
                    this.Invoke(new ThreadStart(delegate()
                    {
                        toSaleCompleted = fetchToSaleCount == fetchGoodsCount;

                        SaleCard.AddFetchSaleItem(obj, isIntegral, toSaleCompleted);

                        fetchToSaleCount++;
                    }));

                    // The held sale is deleted once every item has been added straight away (no
                    // item waits for a stock check). Local holds use Del and server holds use
                    // DelSale.
                    if (fetchToSaleCount == fetchGoodsCount + 1)//全部加入成功后即删除取单
                    {
                        if (isLocal)
                            bizsale.Del(FetchSaleno);
                        else
                            bizsale.DelSale(FetchSaleno);
                    }
                }
                //判定库存是否充足
                if (posBiItems.Count > 0)
                {
                    // The deferred lines' ids are joined with commas, such as "12,35", for a
                    // single stock query. Unless cs_flag is "04", a non-zero auto-split id
                    // replaces the item's own id.
                    StringBuilder sbitem_id = new StringBuilder();
                    foreach (pos_bi_item item in posBiItems)
                    {
                        int temp_item_id = item.item_id;
                        if (item.cs_flag != "04")
                        {
                            int id = bizItemInfo.GetAutoSplitInfo(item.item_id);
                            temp_item_id = id != 0 ? id : item.item_id;
                        }
                        sbitem_id.Append(temp_item_id);
                        sbitem_id.Append(",");
                    }

                    if (sbitem_id.Length > 1)
                    {
                        // Trims the trailing comma. The list holds at least one id, so it is
                        // always at least two characters long.
                        sbitem_id.Remove(sbitem_id.Length - 1, 1);
                    }
                    BizStock bizStock = new BizStock();
                    // The server answer is read as JSON mapping item id to available quantity.
                    Result result = bizStock.GetSerStockNums(Utils.ToStringEx(sbitem_id));
                    if (result.bResult)
                    {
                        List<pos_bi_item> listNO = new List<pos_bi_item>();
                        Dictionary<int?, decimal> dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(result.oResult));
                        foreach (pos_bi_item itemInfo in posBiItems)
                        {
                            int item_id = itemInfo.item_id;
                            if (itemInfo.cs_flag != "04")
                            {
                                int id = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                                item_id = id != 0 ? id : itemInfo.item_id;
                            }
                            // A missing id counts as zero stock. Box units ("B") are converted
                            // before comparing, so 2 boxes of 12 need 24 units.
                            decimal stock = GetdicStock(dicStock, item_id);
                            itemQty = itemInfo.item_qty;
                            if (itemInfo.unit_type == "B")
                            {
                                itemQty = itemInfo.item_qty * itemInfo.unit_factor;
                            }
                            // A line that fits is added and its quantity is taken off the
                            // dictionary, so later lines for the same item see what is left. With
                            // stock 30 and two lines of 20, the first is added and the second is
                            // listed as short with stock_qty 10.
                            if (stock >= itemQty)
                            {
                                this.Invoke(new ThreadStart(delegate()
                                {
                                    toSaleCompleted = fetchToSaleCount == fetchGoodsCount;
                                    SaleCard.AddFetchSaleItem(itemInfo, isIntegral, toSaleCompleted);
                                    dicStock[item_id] = dicStock[item_id] - itemQty;
                                    fetchToSaleCount++;
                                }));

                            }
                            else
                            {
                                itemInfo.stock_qty = stock;
                                listNO.Add(itemInfo);
                            }
                        }
                        // If any line was deferred, the in-loop deletion never fires, so deletion
                        // is decided here. With shortages, the cashier picks items in
                        // FrmFetchNoStock, and the held record is deleted only when that dialog
                        // returns OK; otherwise it is kept.
                        if (listNO.Count > 0)
                        {
                            Invoke(new ThreadStart(delegate()
                            {
                                FrmFetchNoStock frm = new FrmFetchNoStock(listNO);
                                frm.AddItemMain += pItem => AddItemBuy(pItem, true, true);
                                DialogResult dr = frm.ShowDialog();
                                if (dr == System.Windows.Forms.DialogResult.OK)
                                {
                                    if (isLocal)
                                    {
                                        bizsale.Del(FetchSaleno);
                                    }
                                    else
                                    {
                                        bizsale.DelSale(FetchSaleno);

                                    }
                                }

                            }));

                        }
                        else
                        {
                            if (isLocal)
                                bizsale.Del(FetchSaleno);
                            else
                                bizsale.DelSale(FetchSaleno);
                        }

                    }
                    else
                    {
                        // If the stock query fails, the held record is kept, and any lines already
                        // added directly stay on the card.
                        MessageBoxEx.Show(this, result.errMsg);
                    }

                }

                //操作日志
                if (listItem?.Count > 0)
                {
                    // Each recalled line is logged as sale_ck with its quantity, followed by a
                    // summary row with item_id -1, mirroring the hold log.
                    foreach (bi_item pitem in listItem)
                    {
                        BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.sale_ck), sheet_no = FetchSaleno, item_id = pitem.item_id, oper_txt = string.Format("交易{0}个", pitem.item_qty) });

                    }
                }
                BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.sale_ck), sheet_no = FetchSaleno, item_id = -1, oper_txt = string.Format("取单,共{0}行商品", listItem?.Count) });

                // The LED screen shows the recalled fetch number, padded to 40 characters like the
                // hold message.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    //led取单显示
                    DJVideo ledDisplay = new DJVideo();
                    string s = "取单,单号:" + FetchSaleno;
                    s = ledDisplay.PaddingCenter(s, 40);
                    List<string> listString = new List<string>();
                    listString.Add(s);
                    ledDisplay.SendVideoMsg(Utils.ToStringEx((int)OperType.sale_ck), listString);
                }
            }
            catch (Exception ex)
            {
                // Any failure during recall is logged and reported with one generic message; items
                // added before the failure stay on the card.
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("取单错误！");

            }
        }

        /// <summary>
        /// Returns 0 for a null or empty dictionary, and also for a missing id, because the
        /// KeyNotFoundException is swallowed.
        /// </summary>
        private decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal stock = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    stock = dicStock[item_id];
                }
            }
            catch
            {

            }
            return stock;
        }
        /// <summary>
        /// Handler for items chosen in the shortage dialog. isFetchStock is not used, and
        /// isComplete is passed on as the completion flag.
        /// </summary>
        void AddItemBuy(pos_bi_item pItem, bool isFetchStock, bool isComplete)
        {
            SaleCard.AddFetchSaleItem(pItem, this.isIntegral, isComplete);
        }

        /// <summary>
        /// 检测是否有新版本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            // Opens the update dialog modally, blocking the main form until it closes.
            FrmUnUpData frm = new FrmUnUpData();
            frm.ShowDialog();
        }

        /// <summary>
        /// 定时更新时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // On each tick the clock is refreshed and focus is pulled back: to the pinyin
            // keyboard's text box while that panel is shown, otherwise to the barcode box.
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            //焦点切换
            if (pnlPYM.Visible)
            {
                //拼音面板显示状态
                keyboardPYM1.textBox1.Focus();
            }
            else
            {
                if (!txtBarcode.Focused)
                {
                    txtBarcode.Focus();
                }
                else
                {
                    // Once the barcode box already has focus, scanner listening is turned on only
                    // when Chinese input is off.
                    if (isChiness == false)
                    {
                        isListen = true;
                    }
                    else
                    {
                        isListen = false;
                    }
                }
            }
        }
    }
}
