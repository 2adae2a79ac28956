/*
 * Routes each main-screen menu command, given as a ChildrenFrm value, to a dialog or an action of
 * the point-of-sale form. Most cases first pass gates: an operator permission code through
 * AuthOper.Authorized, practice mode, an open shift number (DealNo), the online flag and a
 * server-side data-clear flag. A case returns early when any gate fails. After a modal dialog
 * closes, the case copies its results back into the form's shared sale state: sellWay, the sheet
 * numbers, the VIP, the salesman and the sale-card header. Exceptions from any case are logged and
 * swallowed, and the finally block re-syncs the keyboard hook with the current setting after each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Media;
using System.Threading.Tasks;

using WindowsInput;
using WindowsInput.Native;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;

using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;

using MILELOR.Cloud.POS.Model.Static;

using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Pay.Model;
using MILELOR.Tools;

using MILELOR.Cloud.POS.ResourcesEx;
using BWSimpleCache = MILELOR.Utility.BWSimpleCache;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI
    {

        /// <summary>
        /// 显示界面
        /// </summary>
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {

            // The switch handles one command per call and leaves through early returns inside the
            // try when a gate refuses. The finally block still runs on those returns. Several
            // cases build their form before the permission check. The using block then disposes
            // that form even when permission is refused, so construction happens but nothing is
            // shown.
            try
            {
                // isListen is cleared before any case runs, and this method never sets it back to
                // true. Every command therefore runs with it off, whether or not a dialog ends up
                // being shown.
                isListen = false;
                switch (childrenfrm)
                {

                    case ChildrenFrm.FrmSaleMan:

                        // The salesman dialog is built with two empty strings. Its Tag,
                        // lower-cased, is the permission key checked next. A refusal returns
                        // before the dialog is shown, so the sale and the current item keep their
                        // earlier salesman.
                        using (FrmSaleMan frm = new FrmSaleMan("", ""))
                        {

                            bool istrue = AuthOper.Authorized(((Control)frm).Tag.ToStringEx().ToLower(), "", "");
                            if (!istrue)
                            {
                                return;
                            }

                            ((Form)frm).TopMost = true;
                            // Two system values decide where the chosen salesman goes. If either
                            // PosMustInputToItem or PosMustInputItemNo reads "1", the salesman is
                            // written onto the current line item held in SaleCard.paenEx.
                            // Otherwise it is stored on the form as SaleMan and saleManId for the
                            // whole sale. In both branches a cancelled dialog changes nothing and
                            // writes no log.
                            string str_LevelTo = BizSystem.GetValue(SysIds.PosMustInputToItem);
                            string str_LevelNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                            if (str_LevelTo == "1" || str_LevelNo == "1")
                            {
                                if (((Form)frm).ShowDialog() == DialogResult.OK)
                                {
                                    // In the per-item branch, the item panel gets both the number
                                    // and the name, and the form-level SaleMan name is also
                                    // updated. saleManId is left as it was, so the whole-sale
                                    // salesman id keeps its earlier value.
                                    SaleCard.paenEx.SaleManName = frm.saleManName;
                                    SaleMan = frm.saleManName;
                                    SaleCard.paenEx.SaleMan = frm.saleMan;

                                    // The log text begins with the item's subno under an
                                    // item-number label. In the clothing-return trade, a non-blank
                                    // colorcmBar replaces it under a colour-code label; a blank
                                    // colorcmBar keeps the subno. The placeholders {2}, {0} and
                                    // {1} put that item text first, then the salesman number, then
                                    // the name.
                                    string ItemSubNoInfo = string.Format("商品货号：{0}", SaleCard.paenEx.itemInfo.item_subno);
                                    if (SysPara.Trade == PosTrade.return_Clothing)
                                    {
                                        if (!string.IsNullOrWhiteSpace(SaleCard.paenEx.colorcmBar))
                                        {
                                            ItemSubNoInfo = string.Format("商品色码：{0}", SaleCard.paenEx.colorcmBar);
                                        }
                                    }
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = ((int)PosLogType.设置营业员).ToStringEx(),
                                        oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName, ItemSubNoInfo)
                                    });


                                    // When the video setting is on, the same event is also sent to
                                    // a new DJVideo device under the same log type code. The text
                                    // goes through PaddingCenter with width 40 and is sent as a
                                    // one-element list. The per-item text keeps the item prefix,
                                    // so the device message matches the log entry.
                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo device = new DJVideo();

                                        String strmsg = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName, ItemSubNoInfo);
                                        strmsg = device.PaddingCenter(strmsg, 40);
                                        List<string> list = new List<string>();
                                        list.Add(strmsg);
                                        device.SendVideoMsg(((int)PosLogType.设置营业员).ToStringEx(), list);
                                    }
                                }
                            }
                            else
                            {
                                // In the whole-sale branch only form fields are set, so the
                                // salesman applies to the sale rather than to one line. The log
                                // and device text here carry no item prefix.
                                if (((Form)frm).ShowDialog() == DialogResult.OK)
                                {
                                    SaleMan = frm.saleManName;

                                    saleManId = frm.saleMan;

                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = ((int)PosLogType.设置营业员).ToStringEx(),
                                        oper_txt = string.Format("营业员编号：{0}，姓名：{1}", frm.saleMan, frm.saleManName)
                                    });

                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo device = new DJVideo();

                                        String strmsg = string.Format("输入营业员,编号:{0}，姓名:{1}", frm.saleMan, frm.saleManName);
                                        strmsg = device.PaddingCenter(strmsg, 40);
                                        List<string> list = new List<string>();
                                        list.Add(strmsg);
                                        device.SendVideoMsg(((int)PosLogType.设置营业员).ToStringEx(), list);
                                    }
                                }
                            }
                        }
                        break;
                    case ChildrenFrm.FrmStock:

                        // This data-clear gate repeats across many cases below. Once
                        // ServerDataClear is true, this method never clears it. The stored message
                        // is then shown and no server call is made. Otherwise, when online,
                        // BizUpdata.IsDataClear is asked. Only when both IsDataClear and
                        // IsClearAll are true is the flag latched together with its errMsg. A null
                        // reply, a partial clear (IsDataClear without IsClearAll), or offline mode
                        // all let the command continue.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    // The flag and message are latched before the message is
                                    // shown. Later commands in this session then refuse at the
                                    // first check without asking the server again.
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        // The stock query form depends on the trade. The clothing-return trade
                        // gets the clothing stock query, and every other trade gets the standard
                        // one. Both are opened through dialogFrom with true.
                        if (SysPara.Trade == PosTrade.return_Clothing)
                        {
                            dialogFrom(new FrmClothStockQuery(), true);
                        }
                        else
                        {
                            dialogFrom(new FrmStockQuery(), true);
                        }

                        break;
                    case ChildrenFrm.FrmSlae:
                        // The sale query is told whether the current sale has items (isSale()) and
                        // which sellWay is active. Its AddRetItem and AddSaleItem events feed the
                        // chosen lines straight into this form while the dialog is open. A new
                        // form with fresh handlers is made on each call.
                        var frmsale = new FrmNewSaleQuery();

                        frmsale.isSale = isSale();
                        frmsale.sellWay = sellWay;

                        frmsale.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);
                        frmsale.AddSaleItem += new Action<List<pos_detail>, vip_infoResult>(AddSaleItem);

                        dialogFrom(frmsale, true);

                        // After the query closes, IsRetItem marks that lines were taken for a
                        // return. With isNoPayRet, the form switches into return mode, turns the
                        // sheet label red, and keeps the query's sheetNo as the original sheet.
                        // Otherwise the original sheet comes from orgSheetNo and ResetSale(0)
                        // clears the sale. When IsRetItem is false, nothing here changes.
                        if (frmsale.IsRetItem)
                        {
                            if (frmsale.isNoPayRet)
                            {
                                sellWay = SellWay.Ret;
                                uSaleCardHead1.lblMianSheetno.Text = "退货单:";
                                uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);

                                isNoPayRet = frmsale.isNoPayRet;
                                orgsheetNo = frmsale.sheetNo;
                            }
                            else
                            {
                                isNoPayRet = frmsale.isNoPayRet;

                                orgsheetNo = frmsale.orgSheetNo;
                                if (!frmsale.isNoPayRet)
                                {
                                    ResetSale(0);
                                }
                            }
                        }

                        break;
                    case ChildrenFrm.FrmSetup:
                        // The main window drops TopMost first, so the setup dialog, which is made
                        // TopMost itself, can sit above it. If the permission check refuses, the
                        // method returns with the main window still not top-most.
                        TopMost = false;
                        using (FrmSetupNew frm = new FrmSetupNew())
                        {

                            bool istrue = AuthOper.Authorized(((Control)frm).Tag.ToStringEx().ToLower(), "", "");
                            if (!istrue)
                            {
                                return;
                            }
                            ((Form)frm).TopMost = true;
                            ((Form)frm).ShowDialog();
                            ((Component)frm).Dispose();

                            // Settings are re-read from Config.xml after the dialog closes, so
                            // changes take effect without a restart. A missing result or a missing
                            // print section is replaced by a default object, so setupSet and
                            // setupPrintSet are non-null for the code that follows.
                            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                            if (setupSet == null) setupSet = new SetupSet();
                            if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                            if (setupSet != null)
                            {
                                // The print icon is chosen from
                                // SysPara.Instance.setupPrintSet.IsPrint. The top-most choice
                                // below reads setupOpSet from the setupSet that was just loaded.
                                bool isprint = SysPara.Instance.setupPrintSet.IsPrint;
                                if (isprint)
                                    pictprint.BackgroundImage = ResourcesEx.Properties.Resources.打印;
                                else
                                    pictprint.BackgroundImage = ResourcesEx.Properties.Resources.不打印;

                                // With IsMainTopMost on, the main window is put back on top and
                                // the window lock starts with its own OnKeyPress handler. With it
                                // off, the lock is stopped and the window stays not top-most after
                                // the earlier reset.
                                if (setupSet.setupOpSet.IsMainTopMost)
                                {
                                    TopMost = true;
                                    _winlock.Start(new CraneofficeWinLock.ProcessKeyHandle(_winlock.OnKeyPress));
                                }
                                else
                                {
                                    _winlock.Stop();
                                }

                            }

                            // After settings change, several items are refreshed in this order:
                            // the timer instance state, the auto-load timer and the function grid
                            // style. The counting panel pnlJS is then shown or hidden from
                            // IsSetNumFor1.
                            BizTimeLoadInstance.Instance.ChangeInstanceState();
                            LoadAutoLoadTimer();
                            GetFunCGridStyle();

                            if (SysPara.Instance.setupOpSet.IsSetNumFor1)
                            {
                                SaleCard.pnlJS.Visible = true;
                            }
                            else
                            {
                                SaleCard.pnlJS.Visible = false;
                            }
                        }
                        break;
                    case ChildrenFrm.FrmVipQuery:

                        // This is the same data-clear gate as the stock query, applied before the
                        // VIP query opens.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        // There are two extra refusals before the VIP query opens. One is an order
                        // that already holds a VIP. The other is any sale whose userId is
                        // non-blank, which the message names as a separate order type. Both show a
                        // message and return.
                        if (sellWay == SellWay.Order && vipInfo != null)
                        {
                            MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!", "", false);
                            return;
                        }
                        if (!string.IsNullOrWhiteSpace(userId))
                        {
                            MessageBoxEx.Show(this, "此单为【我店】订单，不允许会员查询操作！", "", false);
                            return;
                        }

                        using (FrmVipQuery frm = new FrmVipQuery())
                        {
                            ((Form)frm).TopMost = true;
                            // frm_GetVipNo receives the VIP picked in the query form while it is
                            // still open. The using block disposes the form once it closes.
                            frm.GetVipNo += new Action<vip_infoResult>(frm_GetVipNo);
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.ResetSale:
                        //判断是否有权限
                        bool t31 = AuthOper.Authorized("AM", "", "");
                        // Permission code AM is required before ResetSale(1) runs. The other
                        // resets in this method pass 0.
                        if (t31)
                        {
                            ResetSale(1);
                        }
                        break;
                    case ChildrenFrm.FrmReturnGoods:
                        // Returns are refused while the current sale has items and while the form
                        // is in pickup (Get) mode. A return therefore starts from an empty sale
                        // that is not in pickup mode.
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "", false);
                            return;
                        }
                        if (sellWay == SellWay.Get)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
                            return;
                        }

                        // IsNewRetGoods selects the return flow. The new flow checks permission BA
                        // and opens FrmNewReturnGoods with the RetMoenyToSheet value, centred and
                        // hidden from the taskbar. It does not change this form's sellWay or
                        // header.
                        if (SysPara.Instance.setupOpSet.IsNewRetGoods)
                        {
                            bool t3 = AuthOper.Authorized("BA", "", "");
                            if (!t3)
                            {
                                return;
                            }

                            using (FrmNewReturnGoods frm = new FrmNewReturnGoods(BizLocalSystem.RetMoenyToSheet))
                            {
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                frm.ShowInTaskbar = false;
                                frm.ShowDialog();
                            }
                        }
                        else
                        {
                            // In the older flow, a RetMoenyToSheet value of "0" or "1" requires
                            // permission BA. The form then enters return mode before the dialog
                            // opens, so lines arriving through AddRetItem land in return mode. Any
                            // other value opens a parameterless FrmReturnGoods through dialogFrom
                            // and then resets the sale with ResetSale(0).
                            if (BizLocalSystem.RetMoenyToSheet == "0" ||
                                BizLocalSystem.RetMoenyToSheet == "1")
                            {
                                //判断退货是否有权限
                                bool t3 = AuthOper.Authorized("BA", "", "");
                                if (!t3)
                                {
                                    return;
                                }

                                // The mode is written to both SaleCard and the form, so the card
                                // and the form agree. The header label text and its red colour
                                // mark the return sheet.
                                SaleCard.sellWay = sellWay = SellWay.Ret;
                                uSaleCardHead1.MianSheetno = "退货单:";
                                uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);

                                using (FrmReturnGoods frm = new FrmReturnGoods(BizLocalSystem.RetMoenyToSheet))
                                {
                                    ((Form)frm).TopMost = true;
                                    frm.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);

                                    ((Form)frm).ShowDialog();

                                    // After the dialog, isNoPayRet is copied to both SaleCard and
                                    // the form, and the original sheet number is kept. When
                                    // isNoPayRet is false the sale is reset, which also leaves
                                    // return mode as ResetSale(0) sets it.
                                    SaleCard.isNoPayRet = isNoPayRet = frm.isNoPayRet;
                                    orgsheetNo = frm.orgSheetNo;
                                    if (!frm.isNoPayRet)
                                    {
                                        ResetSale(0);
                                    }
                                }
                            }
                            else
                            {
                                dialogFrom(new FrmReturnGoods(), true);
                                ResetSale(0);
                            }
                        }
                        break;
                    case ChildrenFrm.DealNow:
                        //判断是否有权限
                        bool t2d = AuthOper.Authorized("A3", "", "");
                        // Permission A3 gates the shift-start dialog. The function grid style is
                        // reloaded afterwards, because it may depend on the shift.
                        if (t2d)
                        {
                            dialogFrom(new FrmDealNow(), true);
                            GetFunCGridStyle();
                        }

                        break;
                    case ChildrenFrm.DealOff:

                        // The handover is gated by the data-clear check first, then by permission
                        // A3 and an empty sale.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        //判断是否有权限
                        bool t2 = AuthOper.Authorized("A3", "", "");
                        if (t2)
                        {
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班", "", false);
                                return;
                            }

                            // A blank DealNo means there is no shift to close yet. The shift-start
                            // dialog opens instead of the handover.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                dialogFrom(new FrmDealNow(), true);
                            else
                            {
                                // A posInFetchNoExit value that is empty or "1" blocks handover
                                // while GetFetchCount reports held sales above zero. Any other
                                // value skips the count. For example, a count of 2 shows the
                                // held-sales message and returns, while a count of 0 moves on.
                                string str_commvalue1w = BizSystem.GetValue(SysIds.posInFetchNoExit);
                                if (string.IsNullOrEmpty(str_commvalue1w) || str_commvalue1w == "1")
                                {
                                    BizSale bizsale = new BizSale();
                                    int fetchquerycount = bizsale.GetFetchCount();
                                    if (fetchquerycount > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班", "", false);
                                        return;
                                    }
                                }

                                // The sale is checked again here, after the held-sale count,
                                // before any upload or cash step starts.
                                if (isSale())
                                {
                                    MessageBoxEx.Show(this, "有未结算的数据，不能交班", "", false);
                                    return;
                                }

                                // Data is uploaded before handover only when IsUploadData is on.
                                // FrmUpdata receives true here and false from the Updata command.
                                if (SysPara.Instance.setupOpSet.IsUploadData)
                                    dialogFrom(new FrmUpdata(true), true);

                                // When IsPOSMangJiaoBan is "1", the cashier is asked for the
                                // counted cash. Otherwise workAmt stays 0. In both cases workAmt
                                // is handed to the handover form.
                                string osMangJiaoBan = BizSystem.GetValue(SysIds.IsPOSMangJiaoBan);
                                decimal workAmt = 0;
                                if (osMangJiaoBan == "1")
                                {
                                    try
                                    {
                                        // With permission AB, the cash drawer is opened first. A
                                        // failed open is logged with the reason and shown, but it
                                        // does not stop the handover. Without AB the drawer step
                                        // is skipped and the cash entry still follows.
                                        bool t109 = AuthOper.Authorized("AB", "", "");
                                        if (t109)
                                        {
                                            string fail = string.Empty;
                                            if (!MILELOR.Cloud.POS.Device.Cashbox.Open(ref fail))
                                            {
                                                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                                                {
                                                    oper_type = ((int)PosLogType.打开钱箱).ToStringEx(),
                                                    oper_txt = "打开钱箱失败，失败原因：" + fail
                                                });
                                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + fail, "", false);
                                            }
                                        }

                                        // Cancelling the cash entry aborts the whole handover. OK
                                        // takes the entered workAmt.
                                        FrmInputCash frmInputCash = new FrmInputCash();
                                        if (frmInputCash.ShowDialog() == DialogResult.OK)
                                        {
                                            workAmt = frmInputCash.workAmt;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    catch (Exception eex)
                                    {
                                        // An exception in the cash step is logged, and the
                                        // handover continues with whatever workAmt held. That is 0
                                        // if the failure came before the assignment.
                                        Log.WriteLog(GetType(), eex);
                                    }
                                }

                                // IsPrintFullNameOfDeal picks FrmDealOffNew or FrmDealOff1. Both
                                // receive workAmt, are made TopMost, and follow the same steps on
                                // OK.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintFullNameOfDeal)
                                {
                                    using (FrmDealOffNew frm = new FrmDealOffNew(workAmt))
                                    {
                                        ((Form)frm).TopMost = true;
                                        if (((Form)frm).ShowDialog() == DialogResult.OK)
                                        {
                                            // On a confirmed handover, isShowDialog is cleared.
                                            // With IsDealOffShutDownWin on, the cashier is asked
                                            // about shutting Windows down. A positive answer runs
                                            // shutdown with -s -t 0, which requests an immediate
                                            // shutdown, and returns. Otherwise the application
                                            // restarts through RestartApplication.
                                            isShowDialog = false;
                                            if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                            {
                                                if (MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                                {
                                                    Process.Start("shutdown.exe", "-s -t 0");
                                                    return;
                                                }
                                            }

                                            RestartApplication();
                                        }
                                    }
                                }
                                else
                                {
                                    using (FrmDealOff1 frm = new FrmDealOff1(workAmt))
                                    {
                                        ((Form)frm).TopMost = true;
                                        if (((Form)frm).ShowDialog() == DialogResult.OK)
                                        {
                                            // This follows the same confirmed-handover steps as
                                            // the full-name form: clear isShowDialog, optional
                                            // shutdown prompt, then restart.
                                            isShowDialog = false;


                                            if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                            {
                                                if (MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                                {
                                                    Process.Start("shutdown.exe", "-s -t 0");
                                                    return;
                                                }
                                            }

                                            RestartApplication();
                                        }
                                    }

                                }
                            }

                        }
                        break;
                    case ChildrenFrm.FrmLock:
                        // Locking is delegated to LockWin with no gate here.
                        LockWin();
                        break;
                    case ChildrenFrm.FrmReturn:
                        //判断是否有权限
                        bool t3d = AuthOper.Authorized("AD", "", "");
                        // Permission AD is required. RetrunGs runs, then the function grid style
                        // is refreshed.
                        if (t3d)
                        {
                            RetrunGs();
                            GetFunCGridStyle();
                        }
                        break;
                    case ChildrenFrm.DownLoad:

                        // Download needs online mode and an empty sale. Each refusal shows its own
                        // message.
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                            return;
                        }


                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再下载数据！", "", false);
                            return;
                        }


                        dialogFrom(new FrmDownData(), true);
                        //提货方式为服务器，每次登录会清空cookies缓存，第一笔销售时会报错，所以此处下载之后需要刷新

                        BWSimpleCache.DataCache.DelCache("");
                        // After the download, cached data is dropped with DelCache(""), cookies
                        // are cleared and local system values are refreshed. Later lookups then
                        // read the downloaded data instead of earlier cached values.
                        BizCookies.Clear();
                        BizLocalSystem.Refresh();

                        //清除仓库在线查询后的本地库存，下载完成之后重新加载一次
                        Task.Factory.StartNew(() =>
                        {
                            // GetLoadDown runs on a background task and is not awaited. The steps
                            // below run while it may still be loading.
                            BizSup.GetLoadDown();
                        });


                        // Cookies reload only when IsAllCookies is on. Then pay info is fetched
                        // again into SysPara.VPayInfo, the sale resets, the main classes rebind,
                        // the header repaints and the special gift list reloads.
                        if (SysPara.Instance.setupOpSet.IsAllCookies)
                            BizCookiesData.LoadCookies();
                        SysPara.VPayInfo = BizPay.GetPayInfo();
                        ResetSale(0);
                        userItemCls1.BindMainClsInfo();
                        uSaleCardHead1.Invalidate();

                        BizSpecGiveInstance.Instance.LoadSpecGiveList();
                        break;
                    case ChildrenFrm.Updata:

                        dialogFrom(new FrmUpdata(false), true);

                        break;
                    case ChildrenFrm.OpenMgr:


                        // picChangeWin_Click is called with null sender and args before the web
                        // manager opens. The URL depends on the trade: ZhuaHuoYi uses zhySvrUrl,
                        // DBaby uses dBabySvrUrl, and every other trade uses webSvrUrl.
                        picChangeWin_Click(null, null);
                        if (SysPara.Trade == PosTrade.ZhuaHuoYi)
                            UtilityHandler.OpenWebMgr(SysPara.zhySvrUrl);
                        else if (SysPara.Trade == PosTrade.DBaby)
                            UtilityHandler.OpenWebMgr(SysPara.dBabySvrUrl);
                        else
                            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                    case ChildrenFrm.ScoeExchange:
                        // Points exchange checks for an open shift (DealNo) before the data-clear
                        // gate. When both would refuse, the shift message is the one shown.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能积分兑换！", "", false);
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        dialogFrom(new FrmSoreExchange(), true);
                        break;
                    case ChildrenFrm.BiItemInfo:
                        using (FrmItemInfo frm = new FrmItemInfo())
                        {
                            // Permission AH is checked after the item info form is built.
                            // SelectItem passes the chosen item, a decimal and five flags to
                            // SechItem while the form is open.
                            bool istrue = AuthOper.Authorized("AH", "", "");
                            if (!istrue)
                            {
                                return;
                            }

                            ((Form)frm).TopMost = true;
                            frm.SelectItem += new Action<bi_itemparam, decimal, bool, bool, bool, bool, bool>(SechItem);
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.OpenMoenyBox:
                        // The cash drawer needs permission AB. Both failure and success are logged
                        // under the drawer log type, and with video on both are sent to DJVideo.
                        // Only a failure shows a message, which includes the reason filled in by
                        // Cashbox.Open.
                        bool t7 = AuthOper.Authorized("AB", "", "");
                        if (!t7)
                        {
                            return;
                        }
                        string msg = string.Empty;
                        if (!Cashbox.Open(ref msg))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg, "", false);
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                            {
                                oper_type = ((int)PosLogType.打开钱箱).ToStringEx(),
                                oper_txt = "打开钱箱失败，失败原因：" + msg
                            });
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo device = new DJVideo();

                                String strmsg = string.Format("打开钱箱失败,失败原因:{0}", msg);
                                strmsg = device.PaddingCenter(strmsg, 40);
                                List<string> list = new List<string>();
                                list.Add(strmsg);
                                device.SendVideoMsg(((int)PosLogType.打开钱箱).ToStringEx(), list);
                            }
                        }
                        else
                        {
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                            {
                                oper_type = ((int)PosLogType.打开钱箱).ToStringEx(),
                                oper_txt = "打开钱箱成功"
                            });

                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo device = new DJVideo();

                                String strmsg = "打开钱箱成功";
                                strmsg = device.PaddingCenter(strmsg, 40);
                                List<string> list = new List<string>();
                                list.Add(strmsg);
                                device.SendVideoMsg(((int)PosLogType.打开钱箱).ToStringEx(), list);
                            }
                        }
                        break;
                    case ChildrenFrm.ShopOrder:
                        // A shop order needs an open shift, then passes the data-clear gate.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！", "", false);
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        // orderDetail holds the form only while its dialog is open and is nulled
                        // right after. Within this method, a non-null value therefore means the
                        // shop-order dialog is showing.
                        orderDetail = new FrmOrderDetail();
                        dialogFrom(orderDetail, true);
                        orderDetail = null;

                        //取货后 取货单号被销毁 需要重新获取
                        GetSaleSheetNo();
                        break;
                    case ChildrenFrm.AliRecharge:

                        dialogFrom(new FrmCaiYangAli(), true);
                        break;
                    case ChildrenFrm.WeiXinRecharge:

                        dialogFrom(new FrmCaiYangWeiXin(), true);
                        break;
                    case ChildrenFrm.PanDian:

                        // The stocktake and label forms get the soft id, operator, branch, trade
                        // and key directly. They are disposed once closed.
                        FrmCheckNew wfrm = new FrmCheckNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        // These forms are not in using blocks. Dispose follows ShowDialog, so an
                        // exception from ShowDialog skips Dispose and goes to the catch below.
                        wfrm.ShowDialog();
                        wfrm.Dispose();
                        break;
                    case ChildrenFrm.Barcode:
                        // Barcode printing and label printing receive the same five values as the
                        // stocktake form: soft id, operator, branch, trade text and key.
                        FrmPrintBarCodeNew wfrm1 = new FrmPrintBarCodeNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        wfrm1.ShowDialog();
                        wfrm1.Dispose();
                        break;
                    case ChildrenFrm.LabelCode:
                        FrmPrintLabNew FrmPrintLab = new FrmPrintLabNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        FrmPrintLab.ShowDialog();
                        FrmPrintLab.Dispose();
                        break;
                    case ChildrenFrm.Weight:
                        //新版评论功能
                        if (SysPara.Instance.setupOpSet.IsOpenPL)
                        {
                            // IsOpenPL chooses FrmEbDownNew or FrmEbDown. Neither dialog result is
                            // read, so nothing on this form changes afterwards.
                            FrmEbDownNew frmNew = new FrmEbDownNew();
                            frmNew.ShowDialog();
                        }
                        else
                        {
                            FrmEbDown frm = new FrmEbDown();
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.DealOffQuery:

                        using (var frm = new FrmDealOffList())
                        {
                            //判断查看上期交班信息是否有权限
                            bool istrue = AuthOper.Authorized("AQ", "", "");
                            // Permission AQ is needed to view the handover list. The form is
                            // disposed by the using block either way.
                            if (!istrue)
                            {
                                return;
                            }
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmVipStorIns:
                        // Storing goods needs an open shift and the data-clear gate, then
                        // permission AZ. Taking stored goods out uses the same gates with
                        // permission AX.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品暂存！", "", false);
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        using (FrmVipStorInsNew frm = new FrmVipStorInsNew())
                        {
                            bool istrue = AuthOper.Authorized("AZ", "", "");
                            if (!istrue)
                            {
                                return;
                            }
                            frm.ShowDialog();
                        }

                        break;
                    case ChildrenFrm.FrmVipStorOut:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品取货！", "", false);
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        using (FrmVipStorOut frm = new FrmVipStorOut())
                        {
                            bool istrue = AuthOper.Authorized("AX", "", "");
                            if (!istrue)
                            {
                                return;
                            }

                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmIdCheck:
                        // The ID check form receives the current sheetNo. Only OK copies its
                        // posPoison into poison; a cancel keeps the earlier value.
                        using (FrmIdentification fmidca = new FrmIdentification(sheetNo))
                        {
                            fmidca.TopMost = true;
                            if (fmidca.ShowDialog() == DialogResult.OK)
                            {
                                poison = fmidca.posPoison;
                            }
                        }
                        break;
                    case ChildrenFrm.FrmRetrive:
                        using (FrmRetriveGoods frm = new FrmRetriveGoods())
                        {
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmOrderGoods:

                        // isInDiscount is set true before any check runs, so it stays true even
                        // when a check below returns.
                        isInDiscount = true;

                        // Ordering has its own gate order: practice mode, permission BC,
                        // data-clear, not in pickup, empty sale, then online. In offline mode the
                        // data-clear gate makes no server query, and the explicit offline check
                        // further down then refuses.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }

                        bool t110 = AuthOper.Authorized("BC", "", "");
                        if (!t110)
                        {
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        if (sellWay == SellWay.Get)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再订货！", "", false);
                            return;
                        }

                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再订货！", "", false);
                            return;
                        }

                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能订货,请知悉！", "", false);
                            return;
                        }

                        // Order mode is entered only when the form is not already in it. A new
                        // order sheet number comes from GetYDSheetNo and the header label changes
                        // to red. Choosing the command again while in order mode changes nothing.
                        if (sellWay != SellWay.Order)
                        {
                            SaleCard.sellWay = sellWay = SellWay.Order;

                            GetYDSheetNo();

                            uSaleCardHead1.MianSheetno = "订货单:";
                            uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }
                        break;
                    case ChildrenFrm.FrmPickUpGoods:
                        // Pickup has its own gate order: practice mode, permission BD, data-clear,
                        // open shift, empty sale, then online.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }

                        bool t111 = AuthOper.Authorized("BD", "", "");
                        if (!t111)
                        {
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }


                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能提货！", "", false);
                            return;
                        }

                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再提货！", "", false);
                            return;
                        }

                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能提货,请知悉！", "", false);
                            return;
                        }

                        // Pickup mode is set before the dialog opens, so lines sent through
                        // AddOrderItem land in Get mode. The header shows the pickup label in red.
                        if (sellWay != SellWay.Get)
                        {
                            sellWay = SellWay.Get;
                            uSaleCardHead1.MianSheetno = "提货单:";
                            uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }

                        using (FrmPickUpGoods frm = new FrmPickUpGoods(sheetNo))
                        {
                            ((Form)frm).TopMost = true;
                            frm.AddOrderItem += new Action<List<pos_detail>, vip_infoResult, pos_masterorderResult>(AddOrderItem);
                            // OK with isEdit means the order is being edited. ydSheetNo takes
                            // orgSheetNo, and the form returns to order mode with that number in
                            // the header. A plain pickup only records orgsheetNo. payList is taken
                            // in both branches.
                            if (((Form)frm).ShowDialog() == DialogResult.OK)
                            {
                                if (frm.isEdit)
                                {
                                    ydSheetNo = frm.orgSheetNo;
                                    SaleCard.sellWay = sellWay = SellWay.Order;

                                    //ydSheetNo 已赋值在订货提货界面 就不过采取获取getOrderSheetNo(orgsheetNo)的方法去获取订货单号
                                    uSaleCardHead1.MianSheetno = "订货单:";
                                    uSaleCardHead1.SheetNo = ydSheetNo;
                                }
                                else
                                {
                                    orgsheetNo = frm.orgSheetNo;
                                }
                                payList = frm.payList;
                            }
                            else
                            {
                                // A cancelled pickup clears the sale with ResetSale(0). This
                                // undoes the Get mode and any lines added while the dialog was
                                // open.
                                ResetSale(0);
                            }

                        }
                        break;
                    case ChildrenFrm.FrmChangeGoods:
                        // The exchange has its own gate order: practice mode, permission BE,
                        // data-clear, open shift, then the mode checks below.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }

                        bool t123 = AuthOper.Authorized("BE", "", "");
                        if (!t123)
                        {
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能换购！", "", false);
                            return;
                        }

                        // The exchange refuses pickup mode and change mode. It refuses a sale with
                        // items only in Normal mode, so a non-empty sale in Ret or Order mode
                        // passes these checks.
                        if (sellWay == SellWay.Get)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！", "", false);
                            return;
                        }

                        if (sellWay == SellWay.Change)
                        {
                            MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！", "", false);
                            return;
                        }

                        if (isSale() && sellWay == SellWay.Normal)
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！", "", false);
                            return;
                        }


                        // FrmChangeGoods receives the current sheetNo and saleManId. Everything
                        // below runs only on OK.
                        using (FrmChangeGoods frm = new FrmChangeGoods(sheetNo, saleManId))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // On OK the form switches to change mode once and sets the header.
                                // If the original order carries a VIP number, that VIP is looked
                                // up by exact number.
                                if (sellWay != SellWay.Change)
                                {
                                    SaleCard.sellWay = sellWay = SellWay.Change;
                                    uSaleCardHead1.MianSheetno = "换购单:";
                                    uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);

                                }

                                if (!string.IsNullOrWhiteSpace(frm.OrgOrderVipNo))
                                {
                                    vip_infoResult tmvip = null;
                                    BizVipInfo bc = new BizVipInfo();
                                    Result rs = bc.Select(new SechParam()
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = frm.OrgOrderVipNo,
                                    });
                                    // The lookup result is JSON text turned into a list, and its
                                    // first entry is used. A failed query, a null result or an
                                    // empty list leave tmvip null.
                                    if (rs.bResult && rs.oResult != null)
                                    {
                                        List<vip_infoResult> retvip =
                                        JsonHelp.ToObject<List<vip_infoResult>>(rs.oResult.ToStringEx());
                                        if (retvip != null)
                                            tmvip = retvip.FirstOrDefault();


                                    }
                                    // When the VIP is found, each exchange line gets the VIP's
                                    // name and the VIP becomes the sale's VIP. A failed lookup
                                    // leaves the lines without a name but still loads them.
                                    if (tmvip != null)
                                    {
                                        foreach (pos_detail det in frm.changeItem)
                                        {
                                            det.vip_name = tmvip.vip_name;

                                        }
                                        SetVipInfo(tmvip);
                                    }
                                }
                                // The exchange lines, the total and the original sheet number
                                // replace the current ones on the form.
                                cPosDetail = frm.changeItem;
                                totalAmt = frm.totalAmt;

                                orgsheetNo = frm.orgSheetNo;
                            }

                        }
                        break;
                    case ChildrenFrm.FrmChangePrice:
                        // A price change is refused with a message while the sale has items. The
                        // gates and the dialog sit in the else branch, so nothing else runs.
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再进行商品调价！", "", false);
                        }
                        else
                        {
                            bool t121 = AuthOper.Authorized("BB", "", "");
                            if (!t121)
                            {
                                return;
                            }

                            if (SysPara.ServerDataClear)
                            {
                                MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                return;
                            }

                            if (SysPara.Net)
                            {
                                var retdata = BizUpdata.IsDataClear();
                                if (retdata != null)
                                {
                                    if (retdata.IsDataClear && retdata.IsClearAll)
                                    {
                                        SysPara.ServerDataClear = true;
                                        SysPara.ServerDataClearMsg = retdata.errMsg;
                                        MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                        return;
                                    }
                                }
                            }

                            // After a confirmed price change, the cache is cleared and the main
                            // classes rebind. Then the checked category button in penItemCls, if
                            // any, reloads its sub-classes from page 1 with its Tag as parentNo.
                            // With no checked button, only the main classes refresh.
                            var frmchange = new FrmAdjustPrice();
                            if (frmchange.ShowDialog() == DialogResult.OK)
                            {
                                BWSimpleCache.DataCache.DelCache("");
                                userItemCls1.BindMainClsInfo();

                                BtnStateCls tmbtn =
                                ((Control)userItemCls1.penItemCls).Controls.OfType<BtnStateCls>().FirstOrDefault(x => x.Checked);
                                if (tmbtn != null)
                                {
                                    userItemCls1.GetItemSubClsInfo(new bi_clsparam()
                                    {
                                        parentNo = ((Control)tmbtn).Tag.ToStringEx(),
                                        pageIndex = 1
                                    });

                                }
                            }
                        }
                        break;
                    case ChildrenFrm.FrmNewGoods:
                        // New goods need permission BJ, then the data-clear gate, before
                        // FrmNewGoods opens.
                        bool t122 = AuthOper.Authorized("BJ", "", "");
                        if (!t122)
                            return;

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        using (FrmNewGoods frm = new FrmNewGoods())
                        {
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmLqPublic:
                        using (FrmGiftToken frm = new FrmGiftToken())
                        {
                            // isListen is cleared again here, though it is already false from the
                            // start of the method. Permission AY follows.
                            isListen = false;
                            bool istrue = AuthOper.Authorized("AY", "", "");
                            if (!istrue)
                            {
                                return;
                            }
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmHelp:
                        using (FrmHelper frm = new FrmHelper(false))
                        {
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmDiscount:
                        // These commands reuse the button click handlers with null sender and
                        // args, so they run the same code as the buttons.
                        btnDiscount_Click(null, null);
                        break;

                    case ChildrenFrm.FrmChange:
                        btnChange_Click(null, null);
                        break;
                    case ChildrenFrm.FrmSave:
                        btnSaveSale_Click(null, null);
                        break;
                    case ChildrenFrm.FrmVip:
                        // The VIP command goes through the data-clear gate before btnVip_Click.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        btnVip_Click(null, null);
                        break;
                    case ChildrenFrm.FrmGive:
                        btnGive_Click(null, null);
                        break;
                    case ChildrenFrm.FrmInputVipNo:

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        // Fast VIP pay needs the VIP network, a non-empty sale in Normal mode, and
                        // pay way "200" enabled. Each failure shows its own message and returns.
                        if (!SysPara.VipNet)
                        {
                            MessageBoxEx.Show(this, "会员网络不通！！", "", false);
                            return;
                        }
                        if (!isSale() || sellWay != SellWay.Normal)
                        {
                            MessageBoxEx.Show(this, "请先销售！", "", false);
                            return;
                        }

                        if (!BizCommon.GetPosPayWayIsUse("200"))
                        {
                            MessageBoxEx.Show(this, "未开启储值卡支付！", "", false);
                            return;
                        }

                        // The dialog receives the current vipInfo. Its GetVipPrice and SetVipInfo
                        // events update this form while it is open.
                        using (var frm = new FrmInputVipNo())
                        {
                            frm.vipInfo = vipInfo;
                            frm.GetVipPrice += new Action<vip_infoResult>(frm_GetVipNo);
                            frm.SetVipInfo += new Action<vip_infoResult>(frm_SetVipNo);
                            ((Form)frm).ShowDialog();

                            // On OK, isFastVipPay is set before bntPay_Click is called, so the
                            // payment step starts with that flag on. A cancel leaves the flag as
                            // it was.
                            if (((Form)frm).DialogResult == DialogResult.OK)
                            {
                                isFastVipPay = true;
                                bntPay_Click(null, null);
                            }
                        }
                        break;
                    case ChildrenFrm.FrmItemRemark:
                        AddItemReMark();
                        break;
                    case ChildrenFrm.DealDown:
                        using (FrmDealDown frm = new FrmDealDown())
                        {
                            // On OK, FrmDealDown's isShowDialog is copied to the form, and
                            // Application.Restart closes and relaunches the application.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isShowDialog = frm.isShowDialog;
                                Application.Restart();
                            }
                        }
                        break;
                    case ChildrenFrm.PrintInvoinceQrCode:
                        // The condition reduces to this: the trade is Food, return_Clothing,
                        // Standard4S or Supermarket. For those trades the QR-code flag flips on
                        // each call, is copied to SaleCard, and the detail panel repaints. For
                        // example, two presses in Food return the flag to its start value. Other
                        // trades ignore the command.
                        if (!(SysPara.Trade != PosTrade.Food &&
                            SysPara.Trade != PosTrade.return_Clothing &&
                            SysPara.Trade != PosTrade.Standard4S) ||
                            SysPara.Trade == PosTrade.Supermarket)
                        {
                            isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                            SaleCard.isPrintInvoinceQrCode = isPrintInvoinceQrCode;
                            SaleCard.pnlSaleDetail.Refresh();
                        }
                        break;
                    case ChildrenFrm.VipInfoDalneNia:

                        // This runs only when the API is enabled. The form starts from the current
                        // vipinfo_DalneNia, and only OK replaces it.
                        if (BizSystem.IsEnableDalneNiaApi())
                        {
                            using (FrmVipInfoDalneNia frm = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                            {
                                isListen = false;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    this.vipinfo_DalneNia = frm.vipInfoDalneNia;
                                }
                            }
                        }
                        break;

                    case ChildrenFrm.DelItem:
                        // SaleCard.Delete removes a line on the sale card, with no gate here.
                        SaleCard.Delete();
                        break;
                    case ChildrenFrm.BSFunc:
                        // OpenBSFunc returns an error text. A blank or whitespace result counts as
                        // success and shows nothing.
                        string errMsg = BizCommon.OpenBSFunc();
                        if (!string.IsNullOrWhiteSpace(errMsg))
                        {
                            MessageBoxEx.Show(this, errMsg, "", false);
                        }
                        break;
                    case ChildrenFrm.ZoreCode:
                        btnZoreCodeItem_Click(null, null);
                        break;
                    case ChildrenFrm.AddReMark:
                        AddReMark();
                        break;
                    case ChildrenFrm.BuyInBound:
                        // A false result from AllowOpen("BuyInbound") returns silently. The
                        // practice-mode check and the data-clear gate follow. Outbound uses the
                        // same steps with "BuyOutbound".
                        bool allowin = BizConfig.AllowOpen("BuyInbound");
                        if (allowin == false)
                            return;
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        using (var frm = new FrmBuyInbound())
                        {
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.BuyOutBound:
                        bool allowout = BizConfig.AllowOpen("BuyOutbound");
                        if (allowout == false) return;
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }

                        if (SysPara.Net)
                        {
                            var retdata = BizUpdata.IsDataClear();
                            if (retdata != null)
                            {
                                if (retdata.IsDataClear && retdata.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = retdata.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        using (var frm = new FrmBuyOutbound())
                        {
                            ((Form)frm).ShowDialog();
                        }
                        break;
                    case ChildrenFrm.VPayOrder:

                        // In the virtual pay flow, a null result from VPayOrder stops the command,
                        // and only ret_code "1" continues. pay_amt is divided by 100, so a pay_amt
                        // of 1250 gives an amount of 12.50. That amount is used in the lookups and
                        // the record.
                        VPayParam param = new VPayParam(0);
                        Pay.WPayNew.VPayController payCtl = new Pay.WPayNew.VPayController();
                        PayResultNew r = payCtl.VPayOrder(param, SysPara.VPayInfo.bwPayVer);
                        if (r == null) return;
                        if (r.ret_code == "1")
                        {
                            decimal amount = r.pay_amt.ToDecimal() / 100M;
                            string sheetNoStr = string.Empty;
                            // If ExistsVPay is true, this payment order already settled a sale.
                            // The message reports that sheet number, and Pay is not called.
                            if (bizSale.ExistsVPay(out sheetNoStr, r.order_no, amount))
                            {
                                MessageBoxEx.Show(this, "付款单号：" + r.order_no + "\r\n在销售单号:" + sheetNoStr + "已结账", "", false);
                            }
                            else
                            {
                                // Otherwise, a payment already recorded against a different sheet
                                // needs the cashier's Yes. The record is then moved to the current
                                // sheet with UpdateVpaySheet, and a No returns. A record on the
                                // same sheet needs no step. An unrecorded payment is inserted
                                // through DoAddVPayInfo.
                                if (bizSale.ExistsVPaySheet(out sheetNoStr, r.order_no, amount))
                                {
                                    if (sheetNo != sheetNoStr)
                                    {
                                        if (MessageBoxEx.ShowQuestion(this, "付款单号：" + r.order_no + "的销售单号:" + sheetNoStr + "和当前销售单号:" + sheetNo + "不匹配,是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            return;
                                        }
                                        bizSale.UpdateVpaySheet(sheetNo, r.order_no);
                                    }
                                }
                                else
                                {
                                    //插入记录
                                    DoAddVPayInfo(amount, r);
                                }
                                // Pay(r) runs on each path that reaches this point: matched sheet,
                                // moved sheet or new record.
                                this.Pay(r);
                            }
                        }
                        break;
                    case ChildrenFrm.PrintZKM:

                        // Practice mode refuses printing before FrmPrintZKM is built.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        using (var frm = new FrmPrintZKM())
                        {
                            ((Form)frm).ShowDialog();
                        }
                        break;

                    case ChildrenFrm.DayReport:
                        // A false result from AllowOpen("DayPrint") returns silently, before the
                        // report form is built.
                        bool allow = BizConfig.AllowOpen("DayPrint");
                        if (allow == false) return;
                        using (var frm = new FrmDayReport())
                        {
                            ((Form)frm).ShowDialog();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any case are logged under FrmMainNewAI and not rethrown. A failing
                // command leaves the form's state as it stood at the point of failure.
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
            finally
            {
                // After each command, whether it succeeded, returned early or threw, the keyboard
                // hook is matched to IsCtrlHomeTray. With the setting on and no hook yet, a
                // UserActivityHook is created and its KeyDown is wired to actHook_KeyDown. A
                // failure while creating it is swallowed and leaves actHook null, so the next call
                // tries again.
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    if (actHook == null)
                    {
                        try
                        {
                            actHook = new UserActivityHook(false, true);
                            actHook.KeyDown += actHook_KeyDown;
                            IsKeyBoardHook = true;
                        }
                        catch { }
                    }
                }
                else
                {
                    // With the setting off, the KeyDown handler is removed, IsKeyBoardHook is
                    // cleared and the reference is dropped. The next call with the setting on then
                    // builds a fresh hook.
                    if (actHook != null)
                    {
                        actHook.KeyDown -= actHook_KeyDown;
                        IsKeyBoardHook = false;
                        actHook = null;
                    }
                }
            }
        }


    }
}
