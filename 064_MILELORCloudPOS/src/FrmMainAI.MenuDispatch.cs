/*
 * Runs the action behind a main-window menu or shortcut choice on the POS sale screen. ShowMoreFrm
 * switches on a ChildrenFrm value. Most branches first pass a chain of guards: server data-clear
 * state, practice mode, an open shift, a sale in progress and an operator permission. They then
 * open a modal dialog and copy its results back into the form's sale state, such as sellWay,
 * orgsheetNo, the sheet label, member and payment data. Some branches end by resetting the ticket
 * or restarting the application. Whatever branch runs, the finally block rebuilds or removes the
 * global keyboard hook from the current setup option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using System.Drawing;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System.Diagnostics;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using System.Xml;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.DAL;
using System.Data.SqlClient;
using System.Data;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using System.Threading.Tasks;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using ZXing;
using Result = MILELOR.Cloud.POS.Model.Result;
using BWSimpleCache = MILELOR.Utility.BWSimpleCache;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 操作
        /// <summary>
        /// Runs the one menu action chosen by childrenfrm. Every early return inside the switch
        /// still passes through the finally block below, so the keyboard-hook state is reapplied
        /// whether the action ran, was refused a permission or was cancelled. Exceptions thrown by
        /// any branch are only written to the log and the operator sees no message. A value with no
        /// matching case falls to default and does nothing.
        /// </summary>
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {
            try
            {
                // Holds the result of the latest permission check. Each branch that needs a
                // permission sets it and returns when it is false, so a refused check leaves the
                // sale state as it was.
                bool isAuthOk = false;
                // Cleared before any dialog opens; nothing in this method sets it back to true.
                isListen = false;
                switch (childrenfrm)
                {
                    case ChildrenFrm.FrmSaleMan:
                        {
                            // The chosen number and name are copied out of the dialog before the
                            // using block disposes it, because they are applied only after the
                            // dialog has closed.
                            string inputSaleMan = string.Empty;
                            string inputSaleManName = string.Empty;
                            using (FrmSaleMan frm = new FrmSaleMan())
                            {
                                // The permission code is the dialog's own Tag text in lower case,
                                // so the right needed to pick a clerk is set on the form rather
                                // than here. A refusal returns before the dialog is shown.
                                isAuthOk = Pub.AuthOper.Authorized(frm.Tag.ToStringEx().ToLower(), "", "");
                                if (!isAuthOk)
                                {
                                    return;
                                }
                                frm.TopMost = true;
                                // Any result other than OK, such as closing the dialog, returns
                                // and keeps the current clerk.
                                if (frm.ShowDialog() != DialogResult.OK)
                                {
                                    return;
                                }

                                inputSaleMan = frm.saleMan;
                                inputSaleManName = frm.saleManName;

                            }
                            // If either setting equals "1", the clerk is attached to the current
                            // item held in paenEx instead of the whole ticket. Any other value,
                            // including an empty one, takes the ticket-level branch below.
                            string isMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                            string isMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                            if (isMustInputToItem == "1" || isMustInputItemNo == "1")
                            {
                                // The chained assignment gives the label and paenEx.SaleManName
                                // the same name, and the number goes to paenEx.SaleMan. The
                                // ticket-level saleMan field is not touched in this branch.
                                lblSaleMan.Text = paenEx.SaleManName = inputSaleManName;
                                paenEx.SaleMan = inputSaleMan;
                                StringBuilder logContent = new StringBuilder();
                                // The log names the item by its subno. For the clothing trade a
                                // non-blank colorcmBar replaces it, so a blank colour code still
                                // logs the subno.
                                string wordContent = "商品货号：" + paenEx.itemInfo.item_subno;
                                if (SysPara.Trade == PosTrade.Cloth)
                                {
                                    if (!string.IsNullOrWhiteSpace(paenEx.colorcmBar))
                                    {
                                        wordContent = "商品色码：" + paenEx.colorcmBar;
                                    }
                                }
                                // Each clerk entry is recorded twice: once in the local operation
                                // log and once, in slightly different wording, in the text sent to
                                // the video overlay through SendMsgToVideo.
                                BizLog.AddLog(new pos_log { oper_type = ((int)LogType.TicketClerk).ToStringEx(), oper_txt = wordContent + "，营业员编号：" + inputSaleMan + "，姓名：" + inputSaleManName });
                                logContent.Append(wordContent + "，输入营业员,编号:" + inputSaleMan + "，姓名:" + inputSaleManName);

                                SendMsgToVideo(LogType.TicketClerk, logContent.ToStringEx());
                            }
                            else
                            {
                                // The ticket-level clerk goes into the saleMan field, which the
                                // exchange-goods branch below also passes to FrmChangeGoods.
                                lblSaleMan.Text = inputSaleManName;
                                saleMan = inputSaleMan;
                                BizLog.AddLog(new pos_log { oper_type = ((int)LogType.TicketClerk).ToStringEx(), oper_txt = "营业员编号：" + inputSaleMan + "，姓名：" + inputSaleManName });
                                string logContent = "输入营业员,编号:" + inputSaleMan + "，姓名:" + inputSaleManName;
                                SendMsgToVideo(LogType.TicketClerk, logContent);
                            }
                        }
                        break;
                    case ChildrenFrm.FrmStock:

                        // Data-clear guard. Once the server has reported that the store's data was
                        // cleared, the cached ServerDataClear flag blocks the action at once, with
                        // no further server call.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        // When online, the server is asked again. Only a result with both
                        // IsDataClear and IsClearAll set blocks the action. That result also
                        // caches the flag and message, so every later guard stops at the cached
                        // check. A null result or a partial clear lets the action go on. Offline,
                        // only the cached flag is consulted.
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        // The clothing trade has its own stock query screen; every other trade
                        // uses the general one.
                        if (SysPara.Trade == PosTrade.Cloth)
                        {
                            FrmClothStockQuery frm = new FrmClothStockQuery();
                            dialogFrom(frm, true);
                        }
                        else
                        {
                            FrmStockQuery frm = new FrmStockQuery();
                            dialogFrom(frm, true);
                        }
                        break;
                    case ChildrenFrm.FrmSlae:
                        {
                            // While the sale query screen is open it pushes items into this ticket
                            // through the AddRetItem and AddSaleItem events. The handlers are
                            // attached before dialogFrom shows it, together with the current
                            // isSale() result and sellWay.
                            FrmNewSaleQuery frmNewSale = new FrmNewSaleQuery();
                            frmNewSale.isSale = isSale();
                            frmNewSale.sellWay = sellWay;
                            frmNewSale.AddRetItem += AddRetItem;
                            frmNewSale.AddSaleItem += AddSaleItem;
                            dialogFrom(frmNewSale, true);
                            // This form changes its return state only when the query screen
                            // reports IsRetItem. Otherwise the ticket stays as the dialog's events
                            // left it.
                            if (frmNewSale.IsRetItem)
                            {
                                // A no-payment return turns the ticket into a return ticket:
                                // sellWay becomes Ret, the sheet label reads as a return sheet in
                                // red, and the original number comes from the dialog's sheetNo
                                // rather than orgSheetNo.
                                if (frmNewSale.isNoPayRet)
                                {
                                    sellWay = SellWay.Ret;
                                    lblMianSheetno.Text = "退货单:";
                                    lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                                    isNoPayRet = frmNewSale.isNoPayRet;
                                    orgsheetNo = frmNewSale.sheetNo;
                                }
                                else
                                {
                                    // In this branch isNoPayRet is false, so the inner check
                                    // passes. The original number is kept from orgSheetNo and the
                                    // ticket is then reset with ResetSale(0).
                                    isNoPayRet = frmNewSale.isNoPayRet;
                                    orgsheetNo = frmNewSale.orgSheetNo;

                                    if (!frmNewSale.isNoPayRet)
                                    {
                                        ResetSale(0);
                                    }
                                }
                            }
                        }
                        break;
                    case ChildrenFrm.FrmSetup:
                        {
                            // The main window gives up TopMost so that the setup dialog, itself
                            // set TopMost, shows above it. TopMost is set again below only if the
                            // reloaded setup asks for it.
                            TopMost = false;
                            using (FrmSetupNew frm = new FrmSetupNew())
                            {
                                // Same Tag-based permission as the clerk dialog. A refusal returns
                                // while the main window is still not TopMost.
                                isAuthOk = Pub.AuthOper.Authorized(frm.Tag.ToStringEx().ToLower(), "", "");
                                if (!isAuthOk)
                                {
                                    return;
                                }
                                frm.TopMost = true;
                                frm.ShowDialog();
                                frm.Dispose();
                                // Config.xml is reloaded after the dialog closes, so saved changes
                                // take effect at once. A missing file or a missing print section
                                // falls back to new default objects, which keeps the IsPrint read
                                // below from meeting a null.
                                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                                if (setupSet == null) setupSet = new SetupSet();
                                if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                            }
                            // The print icon mirrors the reloaded IsPrint flag: one image when
                            // printing is on, the other when off.
                            bool isPrint = setupSet.setupPrintSet.IsPrint;
                            if (isPrint)
                                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.printNew;
                            else
                                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprintNew;

                            // Keeping the main window on top also starts the window lock with its
                            // key handler. Turning the option off stops the lock.
                            if (setupSet.setupOpSet.IsMainTopMost)
                            {
                                TopMost = true;
                                _winlock.Start(_winlock.OnKeyPress);
                            }
                            else
                            {
                                _winlock.Stop();
                            }

                            // Timers, the number-pad panel and the item subno display are
                            // refreshed after setup. pnlJS reads SysPara.Instance.setupOpSet
                            // rather than the setupSet just loaded.
                            BizTimeLoadInstance.Instance.ChangeInstanceState();
                            LoadAutoLoadTimer();
                            pnlJS.Visible = SysPara.Instance.setupOpSet.IsSetNumFor1;
                            ShowCartItemSubNo();
                        }
                        break;
                    case ChildrenFrm.FrmVipQuery:

                        // Member query uses the same data-clear guard before its own checks.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        // Member lookup is refused in order mode once a member is on the ticket.
                        // It is also refused for any ticket with a non-blank userId, which the
                        // message calls an online-store order.
                        if (sellWay == SellWay.Ydth && vipInfo != null)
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
                            frm.TopMost = true;
                            // The query screen hands a chosen member number back through GetVipNo
                            // to frm_GetVipNo. The fast member payment branch below wires
                            // GetVipPrice to the same handler.
                            frm.GetVipNo += frm_GetVipNo;
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.ResetSale:
                        // Clearing the ticket needs permission "AM", and a refusal does nothing.
                        // This is the only call in this method that passes 1 to ResetSale; every
                        // other call passes 0.
                        bool isAuthOperRetResetSale = Pub.AuthOper.Authorized("AM", "", "");
                        if (isAuthOperRetResetSale)
                        {
                            ResetSale(1);
                        }
                        break;
                    case ChildrenFrm.FrmReturnGoods:

                        // A return cannot start while the ticket holds a sale or while a pickup is
                        // in progress, so it does not begin on top of open lines.
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "", false);
                            return;
                        }

                        if (sellWay == SellWay.YDQH)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
                            return;
                        }

                        // When the new return screen is enabled, the whole return happens inside
                        // FrmNewReturnGoods and the main ticket's mode is not changed here.
                        if (SysPara.Instance.setupOpSet.IsNewRetGoods)
                        {
                            isAuthOk = Pub.AuthOper.Authorized("BA", "", "");
                            if (!isAuthOk)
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
                            // In the older flow, RetMoenyToSheet "0" or "1" switches the main
                            // ticket to return mode before the dialog opens, so the mode is
                            // already set when the dialog calls AddRetItem. Any other value opens
                            // FrmReturnGoods without an argument and resets the ticket afterwards.
                            if (BizLocalSystem.RetMoenyToSheet == "0" || BizLocalSystem.RetMoenyToSheet == "1")
                            {
                                isAuthOk = Pub.AuthOper.Authorized("BA", "", "");
                                if (!isAuthOk)
                                {
                                    return;
                                }
                                sellWay = SellWay.Ret;
                                lblMianSheetno.Text = "退货单:";
                                lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                                using (FrmReturnGoods frm = new FrmReturnGoods(BizLocalSystem.RetMoenyToSheet))
                                {
                                    frm.TopMost = true;
                                    frm.AddRetItem += AddRetItem;
                                    frm.ShowDialog();
                                    // The dialog's return flags are copied back after it closes.
                                    // When isNoPayRet is false the ticket is reset with
                                    // ResetSale(0); a no-payment return keeps the lines the dialog
                                    // added.
                                    isNoPayRet = frm.isNoPayRet;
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
                        // Starting a shift needs permission "A3". dialogFrom is given false here,
                        // unlike most screens in this method.
                        isAuthOk = Pub.AuthOper.Authorized("A3", "", "");
                        if (isAuthOk)
                        {
                            dialogFrom(new FrmDealNow(), false);
                        }
                        break;
                    case ChildrenFrm.DealOff:

                        // Shift handover is blocked by a cleared server before its permission is
                        // even asked.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        // Ending a shift uses the same permission as starting one.
                        isAuthOk = Pub.AuthOper.Authorized("A3", "", "");
                        if (isAuthOk)
                        {
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班", "", false);
                                return;
                            }
                            // With no current shift number there is nothing to hand over, so the
                            // shift-start screen opens instead.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                dialogFrom(new FrmDealNow(), false);
                            else
                            {
                                // The held-ticket check runs when posInFetchNoExit is empty or
                                // "1", so an unset value still blocks handover while held tickets
                                // exist. Only another value, such as "0", skips the check.
                                string posInFetchNoExit = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                                if (String.IsNullOrEmpty(posInFetchNoExit) || posInFetchNoExit == "1")
                                {
                                    BizSale bizSale = new BizSale();
                                    int fetchCount = bizSale.GetFetchCount();
                                    if (fetchCount > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班", "", false);
                                        return;
                                    }
                                }

                                if (isSale())
                                {
                                    MessageBoxEx.Show(this, "有未结算的数据，不能交班", "", false);
                                    return;
                                }
                                // UploadData runs before handover. Only when it returns true and
                                // IsUploadData is on is the upload screen FrmUpdata(true) shown as
                                // well.
                                if (UploadData())
                                {
                                    if (SysPara.Instance.setupOpSet.IsUploadData)
                                        dialogFrom(new FrmUpdata(true), true);
                                }
                                // workAmt starts at 0 and stays 0 unless the cash-entry step below
                                // runs and is confirmed. It is then passed to whichever handover
                                // screen opens.
                                string IsPOSMangJiaoBan = BizSystem.GetValue(SysIds.IsPOSMangJiaoBan, false);
                                decimal workAmt = 0;
                                // With IsPOSMangJiaoBan set to "1", the operator enters the drawer
                                // cash before handover. The drawer is opened first only if
                                // permission "AB" is granted. A drawer failure is logged and shown
                                // but does not stop the handover.
                                if (IsPOSMangJiaoBan == "1")
                                {
                                    try
                                    {
                                        bool isAuthOD = Pub.AuthOper.Authorized("AB", "", "");
                                        if (isAuthOD)
                                        {
                                            string err = "";
                                            if (!Device.Cashbox.Open(ref err))
                                            {
                                                BizLog.AddLog(new pos_log { oper_type = ((int)LogType.OpenCashDrawerFailed).ToStringEx(), oper_txt = "打开钱箱失败，失败原因：" + err });
                                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + err, "", false);
                                            }
                                        }
                                        FrmInputCash frmInputCash = new FrmInputCash();
                                        // Cancelling the cash entry aborts the whole handover. An
                                        // exception inside this block is only logged, and the
                                        // handover goes on with workAmt as it stood.
                                        if (frmInputCash.ShowDialog() == DialogResult.OK)
                                        {
                                            workAmt = frmInputCash.workAmt;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(GetType(), ex);
                                    }
                                }
                                // IsPrintFullNameOfDeal chooses between two handover screens. Both
                                // receive workAmt and, on OK, take the same steps; any other
                                // result leaves the application running.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintFullNameOfDeal)
                                {
                                    using (FrmDealOffNew frm = new FrmDealOffNew(workAmt))
                                    {
                                        frm.TopMost = true;
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            // isShowDialog is cleared before the shutdown or
                                            // restart that follows.
                                            isShowDialog = false;
                                            if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                            {
                                                DialogResult dr = MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false);
                                                // The box's OK button answers Yes, its Cancel
                                                // button No.
                                                if (dr == DialogResult.Yes)
                                                {
                                                    // Windows is told to shut down with no delay, and
                                                    // the method returns, so the application is not also
                                                    // restarted.
                                                    System.Diagnostics.Process.Start("shutdown.exe", "-s -t 0");
                                                    return;
                                                }
                                            }
                                            // Without a shutdown, a confirmed handover ends by
                                            // restarting the application.
                                            RestartApplication();
                                        }
                                    }
                                }
                                else
                                {
                                    // Standard handover screen, used when the full-name option is
                                    // off; its OK path mirrors the one above.
                                    using (FrmDealOff1 frm = new FrmDealOff1(workAmt))
                                    {
                                        frm.TopMost = true;
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            isShowDialog = false;
                                            if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                            {
                                                DialogResult dr = MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false);
                                                if (dr == DialogResult.Yes)
                                                {
                                                    System.Diagnostics.Process.Start("shutdown.exe", "-s -t 0");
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
                        LockWin();
                        break;
                    case ChildrenFrm.FrmReturn:
                        isAuthOk = Pub.AuthOper.Authorized("AD", "", "");
                        if (isAuthOk)
                        {

                            RetrunGs();
                        }
                        break;
                    case ChildrenFrm.DownLoad:

                        // Downloading needs the network and a ticket with no open sale.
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

                        clsIndex = 1;
                        // After the download screen closes, the data cache and cookies are reset
                        // and cached system parameters refreshed before anything reloads. The
                        // category panel and lists rebuilt further down then read the downloaded
                        // data instead of entries cached earlier.
                        dialogFrom(new FrmDownData(), true);
                        BWSimpleCache.DataCache.DelCache("");
                        BizCookies.Clear();
                        //清空系统参数缓存
                        BizLocalSystem.Refresh();
                        // GetLoadDown runs on a background task that is not awaited, so the steps
                        // below do not wait for it to finish.
                        Task.Factory.StartNew(() => { BizSup.GetLoadDown(); });
                        if (SysPara.Instance.setupOpSet.IsAllCookies) BizCookiesData.LoadCookies();

                        // Pay settings are reloaded into SysPara.VPayInfo, from which the
                        // VPayOrder branch reads bwPayVer.
                        SysPara.VPayInfo = BizPay.GetPayInfo();
                        if (SysPara.Instance.setupOpSet.IsAllCookies) BizCookiesData.LoadCookies();
                        // The ticket is reset and the category panel is rebound from page 1 of the
                        // top level (parentNo "0"). If a category button is still checked, its
                        // subcategories are reloaded as well.
                        ResetSale(0);
                        itemCls.BindItemCls(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });
                        var btn = penItemCls.Controls.OfType<BtnState>().FirstOrDefault(x => x.Checked);
                        if (btn != null)
                        {
                            GetItemSubClsInfo(new bi_clsparam { parentNo = btn.Tag.ToStringEx(), pageIndex = 1 });
                        }
                        LoadItemCls();
                        // The special-gift list is reloaded last, after categories and items.
                        BizSpecGiveInstance.Instance.LoadSpecGiveList();
                        break;
                    case ChildrenFrm.Updata:
                        // FrmUpdata gets false here; the handover branch passes true.
                        dialogFrom(new FrmUpdata(false), true);
                        break;
                    case ChildrenFrm.OpenMgr:
                        // The back-office web page opened depends on the trade: POSBelreVex and
                        // POSDBaby have their own server addresses, and every other trade uses
                        // webSvrUrl.
                        picChangeWin_Click(null, null);
                        // picChangeWin_Click runs first, with no sender or event arguments, before
                        // the web page is opened.
                        if (SysPara.Trade == PosTrade.POSBelreVex)
                            Utility.UtilityHandler.OpenWebMgr(SysPara.zhySvrUrl);
                        else if (SysPara.Trade == PosTrade.POSDBaby)
                            UtilityHandler.OpenWebMgr(SysPara.ixtaRioSvrUrl);
                        else
                            Utility.UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                    case ChildrenFrm.ScoeExchange:
                        // Points exchange passes the data-clear guard before the shift check.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        // Points exchange needs an open shift, shown by a non-blank
                        // SysPara.DealNo. The same test guards shop orders, storage, pickup and
                        // exchange goods below.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能积分兑换！", "", false);
                            return;
                        }
                        dialogFrom(new FrmSoreExchange(), true);
                        break;
                    case ChildrenFrm.BiItemInfo:
                        // The dialog is built before permission "AH" is checked, so a refusal
                        // still disposes it through the using block. SelectItem feeds the chosen
                        // item to SechItem.
                        using (FrmItemInfo frm = new FrmItemInfo())
                        {
                            isAuthOk = Pub.AuthOper.Authorized("AH", "", "");
                            if (!isAuthOk)
                            {
                                return;
                            }
                            frm.TopMost = true;
                            frm.SelectItem += SechItem;
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.OpenMoenyBox:
                        // Opening the drawer needs permission "AB". Success and failure are each
                        // logged and sent to the video overlay; only a failure shows a message.
                        isAuthOk = Pub.AuthOper.Authorized("AB", "", "");
                        if (!isAuthOk)
                        {
                            return;
                        }
                        string errMsg = string.Empty;
                        if (!Device.Cashbox.Open(ref errMsg))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errMsg, "", false);
                            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.OpenCashDrawerFailed).ToStringEx(), oper_txt = "打开钱箱失败，失败原因：" + errMsg });
                            SendMsgToVideo(LogType.OpenCashDrawerFailed, "打开钱箱失败,失败原因:" + errMsg);
                        }
                        else
                        {
                            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.OpenCashDrawerFailed).ToStringEx(), oper_txt = "打开钱箱成功" });
                            SendMsgToVideo(LogType.OpenCashDrawerFailed, "打开钱箱成功");
                        }
                        break;
                    case ChildrenFrm.ShopOrder:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！", "", false);
                            return;
                        }
                        // The order screen is held in the orderDetail field only while it is open,
                        // and the field is cleared as soon as it closes.
                        orderDetail = new FrmOrderDetail();
                        dialogFrom(orderDetail, true);
                        orderDetail = null;

                        // GetSaleSheetNo is called after the order screen closes.
                        GetSaleSheetNo();
                        break;
                    case ChildrenFrm.AliRecharge:
                        dialogFrom(new FrmCaiYangAli(), true);
                        break;
                    case ChildrenFrm.WeiXinRecharge:
                        dialogFrom(new FrmCaiYangWeiXin(), true);
                        break;
                    case ChildrenFrm.PanDian:
                        // The stock-count, barcode and label tools each receive the same five
                        // session values: software id, operator, branch, trade as text and
                        // SysPara.Key.
                        MILELOR.Tools.FrmCheckNew frmPD = new MILELOR.Tools.FrmCheckNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        frmPD.ShowDialog();
                        break;
                    case ChildrenFrm.Barcode:
                        MILELOR.Tools.FrmPrintbarCode frmBarcode = new MILELOR.Tools.FrmPrintbarCode(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        frmBarcode.ShowDialog();
                        break;
                    case ChildrenFrm.LabelCode:
                        MILELOR.Tools.FrmPrintLabNew frmlab = new MILELOR.Tools.FrmPrintLabNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        frmlab.ShowDialog();
                        break;
                    case ChildrenFrm.Weight:
                        // IsOpenPL chooses which of the two FrmEbDown screens opens.
                        if (SysPara.Instance.setupOpSet.IsOpenPL)
                        {
                            FrmEbDownNew frmWeight = new FrmEbDownNew();
                            frmWeight.ShowDialog();
                        }
                        else
                        {
                            FrmEbDown frmWeight = new FrmEbDown();
                            frmWeight.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.DealOffQuery:
                        using (FrmDealOffList frmDealOffList = new FrmDealOffList())
                        {
                            // The list form is built first; permission "AQ" is asked before it is
                            // shown.
                            isAuthOk = Pub.AuthOper.Authorized("AQ", "", "");
                            if (!isAuthOk)
                            {
                                return;
                            }
                            frmDealOffList.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmVipStorIns:
                        // Storing goods for a member passes the data-clear guard, then needs an
                        // open shift and permission "AZ".
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品暂存！", "", false);
                            return;
                        }
                        using (FrmVipStorInsNew frm = new FrmVipStorInsNew())
                        {
                            // A refused permission returns inside the using block, which still
                            // disposes the form.
                            isAuthOk = Pub.AuthOper.Authorized("AZ", "", "");
                            if (!isAuthOk)
                            {
                                return;
                            }
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmVipStorOut:
                        // Member pickup repeats the storage guards, ending with permission "AX".
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品取货！", "", false);
                            return;
                        }
                        using (FrmVipStorOut frm = new FrmVipStorOut())
                        {
                            isAuthOk = Pub.AuthOper.Authorized("AX", "", "");
                            if (!isAuthOk)
                            {
                                return;
                            }
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmIdCheck:
                        // The identification screen receives the current sheetNo. Only an OK
                        // result replaces poison with the screen's posPoison.
                        using (FrmIdentification frm = new FrmIdentification(sheetNo))
                        {
                            frm.TopMost = true;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                poison = frm.posPoison;
                            }

                        }
                        break;
                    case ChildrenFrm.FrmRetrive:
                        using (FrmRetriveGoods frm = new FrmRetriveGoods())
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmOrderGoods:
                        // Ordering is refused in practice mode before any server call is made.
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
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        // The guards run in a fixed order: practice mode, data clear, permission
                        // "BC", pickup in progress, sale in progress, then network. The first
                        // failure stops the action with its own message.
                        isAuthOk = Pub.AuthOper.Authorized("BC", "", "");
                        if (!isAuthOk)
                        {
                            return;
                        }
                        if (sellWay == SellWay.YDQH)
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
                        // Entering order mode fetches a new order number from GetYDSheetNo only on
                        // the first press. Choosing the action again while already in order mode
                        // changes nothing, so the existing number is kept.
                        if (sellWay != SellWay.Ydth)
                        {
                            sellWay = SellWay.Ydth;
                            GetYDSheetNo();
                            lblMianSheetno.Text = "订货单:";
                            lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                        }
                        break;
                    case ChildrenFrm.FrmPickUpGoods:
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        // Pickup repeats the ordering guards, with permission "BD" and an
                        // open-shift check added.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);

                            return;
                        }

                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }

                        isAuthOk = Pub.AuthOper.Authorized("BD", "", "");
                        if (!isAuthOk)
                        {
                            return;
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
                        // The ticket is put into pickup mode before the dialog opens, so the mode
                        // is already in effect when the dialog calls AddOrderItem.
                        if (sellWay != SellWay.YDQH)
                        {
                            sellWay = SellWay.YDQH;
                            lblMianSheetno.Text = "提货单:";
                            lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                        }
                        using (FrmPickUpGoods frm = new FrmPickUpGoods(sheetNo))
                        {
                            frm.TopMost = true;
                            frm.AddOrderItem += AddOrderItem;
                            // The pickup is kept only when the dialog returns OK and isPickUpOrder
                            // is true. isPickUpOrder is a field of this form, not of the dialog.
                            if (frm.ShowDialog() == DialogResult.OK && isPickUpOrder)
                            {
                                // An edited order switches the ticket back to order mode and shows
                                // the dialog's original number as the sheet number. Otherwise that
                                // number is kept as orgsheetNo. Either way the dialog's payList is
                                // taken over.
                                if (frm.isEdit)
                                {
                                    ydSheetNo = frm.orgSheetNo;
                                    sellWay = SellWay.Ydth;
                                    lblMianSheetno.Text = "订货单:";
                                    UtilityHandler.SetText(lblSheetNo, ydSheetNo);
                                }
                                else
                                {
                                    orgsheetNo = frm.orgSheetNo;
                                }
                                payList = frm.payList;
                            }
                            else
                            {
                                // A cancelled pickup, or an order that failed to load, clears
                                // whatever the dialog added, and the ticket is reset.
                                ResetSale(0);
                            }
                        }
                        break;
                    case ChildrenFrm.FrmChangeGoods:
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);

                            return;
                        }
                        // Exchange goods repeats the practice-mode and data-clear guards, then
                        // needs permission "BE" and an open shift.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);

                            return;
                        }

                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        isAuthOk = Pub.AuthOper.Authorized("BE", "", "");
                        if (!isAuthOk)
                        {
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能换购！", "", false);
                            return;
                        }
                        // Exchange is refused during a pickup or another exchange. During a sale
                        // it is refused only when sellWay is Sale, so a ticket holding items in
                        // another mode, such as Ret, passes this check.
                        if (sellWay == SellWay.YDQH)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！", "", false);
                            return;
                        }
                        if (sellWay == SellWay.Hgd)
                        {
                            MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！", "", false);
                            return;
                        }
                        if (isSale() && sellWay == SellWay.Sale)
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！", "", false);
                            return;
                        }
                        // The exchange screen receives the current sheetNo and the ticket-level
                        // clerk.
                        using (FrmChangeGoods frm = new FrmChangeGoods(sheetNo, saleMan))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // The switch to exchange mode happens only after OK, so a
                                // cancelled dialog leaves the ticket mode as it was.
                                if (sellWay != SellWay.Hgd)
                                {
                                    sellWay = SellWay.Hgd;
                                    lblMianSheetno.Text = "换购单:";
                                    lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                                }

                                // When the original order carried a member number, the member is
                                // looked up with an exact-number query. The server's JSON text is
                                // turned into a list and only its first entry is used. A failed
                                // query, a null result or an empty list leaves the ticket's member
                                // unchanged.
                                if (!string.IsNullOrWhiteSpace(frm.OrgOrderVipNo))
                                {
                                    vip_infoResult vipinforet = null;
                                    BizVipInfo bizvip = new BizVipInfo();
                                    Result res = bizvip.Select(new SechParam
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = frm.OrgOrderVipNo
                                    });
                                    if (res.bResult && res.oResult != null)
                                    {
                                        var vips = JsonHelp.ToObject<List<vip_infoResult>>(res.oResult.ToStringEx());
                                        if (vips != null) vipinforet = vips.FirstOrDefault();
                                    }
                                    if (vipinforet != null)
                                    {
                                        // The member name is stamped on each exchange line before
                                        // SetVipInfo applies the member to the ticket.
                                        foreach (var detail in frm.changeItem)
                                        {
                                            detail.vip_name = vipinforet.vip_name;
                                        }
                                        SetVipInfo(vipinforet);
                                    }

                                }
                                // The ticket's detail list, total and original number are replaced
                                // outright by the exchange screen's values.
                                cPosDetail = frm.changeItem;
                                totalAmt = frm.totalAmt;
                                orgsheetNo = frm.orgSheetNo;
                            }
                        }
                        break;
                    case ChildrenFrm.FrmChangePrice:

                        // Price adjustment passes the data-clear guard, then needs a ticket with
                        // no open sale.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再进行商品调价！", "", false);
                            return;
                        }
                        // Permission "BB" is asked only after the ticket is known to hold no sale.
                        isAuthOk = Pub.AuthOper.Authorized("BB", "", "");
                        if (!isAuthOk)
                        {
                            return;

                        }
                        FrmAdjustPrice adjustFrm = new FrmAdjustPrice();
                        if (adjustFrm.ShowDialog() == DialogResult.OK)
                        {
                            // After a confirmed price change the data cache is reset and the
                            // category panel rebound, so item buttons show the new prices. The
                            // checked button is found through GetCheckedItem here, not the LINQ
                            // search used after a download.
                            BWSimpleCache.DataCache.DelCache("");

                            itemCls.BindItemCls(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });
                            var checkedBtn = GetCheckedItem();
                            if (checkedBtn != null)
                            {
                                GetItemSubClsInfo(new bi_clsparam { parentNo = checkedBtn.Tag.ToStringEx(), pageIndex = 1 });
                            }
                        }
                        break;
                    case ChildrenFrm.FrmNewGoods:

                        // Here permission "BJ" is checked before the data-clear guard, the reverse
                        // of most branches, so a refused operator causes no server query.
                        isAuthOk = Pub.AuthOper.Authorized("BJ", "", "");
                        if (!isAuthOk)
                            return;
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        using (FrmNewGoods frm = new FrmNewGoods())
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmLqPublic:
                        // Delegates to btnToken_Click with no sender or event arguments.
                        btnToken_Click(null, null);
                        break;
                    case ChildrenFrm.FrmHelp:

                        using (FrmHelper frm = new FrmHelper())
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmInputVipNo:
                        // Fast member payment passes the data-clear guard first.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        // Fast member payment needs the member network, a Sale-mode ticket for
                        // which isSale() is true, and pay way "200" in use. The message for the
                        // last check speaks of stored-value card payment.
                        if (!SysPara.VipNet)
                        {
                            MessageBoxEx.Show(this, "会员网络不通！！", "", false);

                            return;
                        }
                        if (!isSale() || sellWay != SellWay.Sale)
                        {
                            MessageBoxEx.Show(this, "请先销售！", "", false);
                            return;
                        }
                        if (!BizCommon.GetPosPayWayIsUse("200"))
                        {
                            MessageBoxEx.Show(this, "未开启储值卡支付！", "", false);
                            return;
                        }
                        //启用储值卡支付后

                        using (FrmInputVipNo frm = new FrmInputVipNo())
                        {
                            // The dialog starts from the ticket's current member and reports back
                            // through two handlers: GetVipPrice to frm_GetVipNo and SetVipInfo to
                            // frm_SetVipNo.
                            frm.vipInfo = vipInfo;
                            frm.GetVipPrice += frm_GetVipNo;
                            frm.SetVipInfo += frm_SetVipNo;
                            frm.ShowDialog();
                            // On OK, isFastVipPay is raised and the pay button handler runs
                            // directly, so payment starts without a second press.
                            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                            {
                                isFastVipPay = true;
                                btnPay_Click(null, null);
                            }
                        }
                        break;
                    case ChildrenFrm.FrmItemRemark:
                        AddItemReMark();
                        break;
                    case ChildrenFrm.DealDown:
                        using (FrmDealDown frm = new FrmDealDown())
                        {
                            // On OK the dialog's isShowDialog is copied out and
                            // Application.Restart is called straight away, rather than
                            // RestartApplication as in handover.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isShowDialog = frm.isShowDialog;
                                Application.Restart();
                            }
                        }
                        break;
                    case ChildrenFrm.PrintInvoinceQrCode:
                        // The condition reduces to Sale mode with a trade of Drug, Cloth, Brand or
                        // SmallProg. A Cloth ticket in Sale mode toggles the flag; a Drug ticket
                        // in Ret mode, or any other trade in Sale mode, does nothing.
                        if (sellWay == SellWay.Sale && (!(SysPara.Trade != PosTrade.Drug && SysPara.Trade != PosTrade.Cloth && SysPara.Trade != PosTrade.Brand) || SysPara.Trade == PosTrade.SmallProg))
                        {
                            // Each press flips the flag and repaints the detail panel, so the new
                            // state shows at once.
                            isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                            pnlSaleDetail.Refresh();
                        }
                        break;
                    case ChildrenFrm.VipInfoDalneNia:
                        // The DalneNia member screen opens only when its API is enabled. It starts
                        // from vipinfo_DalneNia and replaces it only on OK.
                        if (BizSystem.IsEnableDalneNiaApi())
                        {
                            using (FrmVipInfoDalneNia frm = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                            {
                                isListen = false;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    vipinfo_DalneNia = frm.vipInfoDalneNia;
                                }
                            }
                        }
                        break;
                    case ChildrenFrm.BSFunc:
                        // Any non-blank text returned by OpenBSFunc is shown as a message; a blank
                        // result shows nothing.
                        string openResult = BizCommon.OpenBSFunc();
                        if (!string.IsNullOrWhiteSpace(openResult))
                        {
                            MessageBoxEx.Show(this, openResult, "", false);
                        }
                        break;
                    case ChildrenFrm.AddReMark:
                        AddReMark();
                        break;
                    case ChildrenFrm.BuyInBound:
                        // BizConfig.AllowOpen("BuyInbound") gates the screen. A false result
                        // returns with no message, before the practice-mode and data-clear guards
                        // run.
                        bool entryInBuyInBound = BizConfig.AllowOpen("BuyInbound");
                        if (!entryInBuyInBound)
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
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        using (FrmBuyInbound frm = new FrmBuyInbound())
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.BuyOutBound:
                        // Outbound uses its own "BuyOutbound" gate, followed by the same guards as
                        // inbound.
                        bool entryOutBuyInBound = BizConfig.AllowOpen("BuyOutbound");
                        if (!entryOutBuyInBound)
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
                            DataClearResult result = BizUpdata.IsDataClear();
                            if (result != null)
                            {
                                if (result.IsDataClear && result.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = result.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                                    return;
                                }
                            }
                        }
                        using (FrmBuyOutbound frm = new FrmBuyOutbound())
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.VPayOrder:
                        // VPayParam(0) is built before the order dialog and passed unchanged to
                        // VPayOrder once the dialog returns OK.
                        var param = new VPayParam(0);
                        using (FrmVPayOrder frm = new FrmVPayOrder(vPayController))
                        {
                            frm.oper_id = SysPara.UserCode;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // The order query sends the pay version from SysPara.VPayInfo. A
                                // null reply stops here, and only ret_code "1" goes on to
                                // settlement.
                                var result = vPayController.VPayOrder(param, SysPara.VPayInfo.bwPayVer);
                                if (result == null) return;
                                if (result.ret_code == "1")
                                {
                                    // pay_amt is divided by 1000, so a reply of 12500 gives an
                                    // order amount of 12.5.
                                    decimal orderAmt = result.pay_amt.ToDecimal() / 1000m;

                                    string allreadySheeNo = string.Empty;
                                    // If this order number and amount are already recorded on a
                                    // settled sale, the operator is told which sheet holds it and
                                    // nothing is paid again.
                                    if (bizSale.ExistsVPay(out allreadySheeNo, result.order_no, orderAmt))
                                    {
                                        MessageBoxEx.Show(this, "付款单号：" + result.order_no + "\r\n在销售单号:" + allreadySheeNo + "已结账", "", false);
                                        return;
                                    }
                                    // If the order is already linked to a sheet, a sheet number
                                    // different from the current one asks for confirmation: No
                                    // stops, and Yes relinks the order to the current sheet. A
                                    // link to the current sheet passes straight on.
                                    if (bizSale.ExistsVPaySheet(out allreadySheeNo, result.order_no, orderAmt))
                                    {
                                        if (sheetNo != allreadySheeNo)
                                        {
                                            if (MessageBoxEx.ShowQuestion(this, "付款单号：" + result.order_no + "的销售单号:" + allreadySheeNo + "和当前销售单号:" + sheetNo + "不匹配,是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                            {
                                                return;
                                            }
                                            bizSale.UpdateVpaySheet(sheetNo, result.order_no);
                                        }
                                    }
                                    else
                                    {
                                        // An order with no link yet is recorded against this
                                        // ticket by DoAddVPayInfo before payment.
                                        DoAddVPayInfo(orderAmt, result);
                                    }

                                    // Pay runs on every path that reaches this point: newly
                                    // recorded, relinked, or already linked to this sheet.
                                    Pay(result);

                                }
                            }
                        }
                        break;
                    case ChildrenFrm.PrintZKM:

                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        using (FrmPrintZKM frmZKM = new FrmPrintZKM())
                        {
                            frmZKM.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.DayReport:
                        // The day report opens only when BizConfig.AllowOpen("DayPrint") is true;
                        // otherwise it returns silently.
                        bool entryDayRep = BizConfig.AllowOpen("DayPrint");
                        if (!entryDayRep)
                            return;
                        using (FrmDayReport form = new FrmDayReport())
                        {
                            form.ShowDialog();
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Logged against FrmMainAI with no message to the operator; the finally block
                // still runs afterwards.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {


                // The hook is brought in line with IsCtrlHomeTray after every action, including
                // those that returned early. When the option is on and no hook exists, a new
                // UserActivityHook sends KeyDown to actHook_KeyDown. A failure to create it is
                // ignored and leaves IsKeyBoardHook unchanged.
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    if (actHook == null)
                    {
                        try
                        {
                            actHook = new UserActivityHook(false, true);
                            actHook.KeyDown += new KeyEventHandler(actHook_KeyDown);
                            IsKeyBoardHook = true;
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    // When the option is off, an existing hook is unsubscribed and its reference
                    // dropped. The removal builds a new delegate for the same handler, which C#
                    // matches to the one added earlier by target and method.
                    if (actHook != null)
                    {
                        actHook.KeyDown -= new KeyEventHandler(actHook_KeyDown);
                        IsKeyBoardHook = false;
                        actHook = null;
                    }
                }
            }
        }
        #endregion
    }
}
