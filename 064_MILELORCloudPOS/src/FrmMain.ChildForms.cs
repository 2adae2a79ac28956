/*
 * Handles every main-form menu command through one switch on the ChildrenFrm value. Each branch
 * runs its own guards first: AuthOper.Authorized permission codes, the server data-clear state,
 * whether a shift number exists, whether a sale is open, exercise mode and network state. It then
 * either shows a child dialog or changes the main form's sale state. Dialog results come back in
 * two ways: through delegates subscribed before ShowDialog, or through fields read after the
 * dialog closes, which then set sellWay, the sheet-number caption, orgsheetNo, payList and cart
 * data. Exceptions are logged and swallowed, and the finally block re-syncs the keyboard hook on
 * every exit, early returns included.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using ZXing.OneD;
using ZXing.QrCode;
using ZXing.Common;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Media;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Collections.Concurrent;

using System.Diagnostics;

using WindowsInput;
using WindowsInput.Native;

using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Device;

using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static; 

using MILELOR.Cloud.POS.ControlEx;

using MILELOR.Cloud.POS.ResourcesEx;

using MILELOR.Cloud.POS.Pay.WPay;

using MILELOR.Cloud.Service;

using MILELOR.Tools;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        ///  弹出菜单子窗口
        /// </summary>
        /// <param name="childrenfrm"></param>
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {
            // Many branches leave with return rather than break. Because those returns are inside
            // this try, the finally block below still runs for them, so the keyboard hook is
            // re-synced whichever way a command ends.
            try
            {
                // Shared by every case that checks permission. It is assigned right before each
                // read, so its false default never decides a result on its own.
                bool isPerm = false;
                // Cleared before any branch runs, including branches that return at once. This
                // method does not set it back, so whatever listening it controls stays off after
                // the command.
                isListen = false;
                switch (childrenfrm)
                {
                    // Salesman selection. The dialog is constructed before the permission check
                    // because its Tag supplies the permission code, lower-cased. On denial or a
                    // non-OK close, the using block disposes the form and the salesman fields are
                    // left unchanged.
                    case ChildrenFrm.FrmSaleMan:
                        string st = string.Empty;
                        string nm = string.Empty;
                        using (FrmSaleMan frm = new FrmSaleMan("", ""))
                        {
                            isPerm = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower());
                            if (!isPerm)
                            {
                                return;
                            }
                            frm.TopMost = true;
                            DialogResult rs = frm.ShowDialog();
                            if (rs != DialogResult.OK)
                            {
                                return;
                            }
                            // Both values are copied out while the form is still inside the using
                            // block. After the block, the local strings are the only source of the
                            // choice.
                            st = frm.saleMan;
                            nm = frm.saleManName;
                        }
                        // Both settings are compared with the exact string "1". If either one
                        // matches, the choice is stored on paenEx and written to lblSaleMan in a
                        // single chained assignment. Any other value, empty included, takes the
                        // else branch, which stores the code in the saleMan field instead.
                        string ToCheck = BizSystem.GetValue(SysIds.PosMustInputToItem);

                        string NoCheck = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                        if (ToCheck == "1" || NoCheck == "1")
                        {
                            lblSaleMan.Text = paenEx.SaleManName = nm;
                            paenEx.SaleMan = st;

                            // The log text names the item by paenEx.itemInfo.item_subno. In the
                            // Cloth trade a non-blank colorcmBar replaces that text. For example,
                            // a cloth item with a colour-size bar set logs that bar and not the
                            // sub-number.
                            string msg = "商品货号：" + paenEx.itemInfo.item_subno;
                            if (SysPara.Trade == PosTrade.Cloth)
                            {
                                if (!string.IsNullOrWhiteSpace(paenEx.colorcmBar))
                                {
                                    msg = "商品色码：" + paenEx.colorcmBar;
                                }
                            }

                            // Each salesman change is recorded twice: once in the local operation
                            // log, and once as a message to SendMsgToVideo under the same LogType.
                            // The two texts are built separately, so a wording change must be made
                            // in both.
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = LogType.输入营业员.ToStringEx(),
                                oper_txt = msg + "，营业员编号：" + st + "，姓名：" + nm
                            });

                            string res = msg + "，输入营业员,编号:" + st + "，姓名:" + nm;
                            SendMsgToVideo(LogType.输入营业员, res);
                        }
                        else
                        {
                            // Here the salesman goes into the form-level saleMan field, and paenEx
                            // is left untouched. The log text carries no item reference.
                            lblSaleMan.Text = nm;
                            saleMan = st;
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = LogType.输入营业员.ToStringEx(),
                                oper_txt = "营业员编号：" + st + "，姓名：" + nm
                            });

                            string res = "输入营业员,编号:" + st + "，姓名:" + nm;
                            SendMsgToVideo(LogType.输入营业员, res);
                        }
                        break;
                    // Stock query. This is the first use of the data-clear guard that many cases
                    // repeat. A flag already cached in SysPara blocks the command at once.
                    // Otherwise, only when online, BizUpdata.IsDataClear is asked. A null result,
                    // or one that is not both IsDataClear and IsClearAll, lets the command
                    // continue.
                    case ChildrenFrm.FrmStock:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                // Only a full clear is cached, together with its message. From
                                // then on every case using this guard stops at the first
                                // SysPara.ServerDataClear check without asking the server again.
                                // This method never resets that flag.
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        // The Cloth trade gets the clothing stock query and every other trade gets
                        // the general one. The break inside the if stops the general form from
                        // also opening.
                        if (SysPara.Trade == PosTrade.Cloth)
                        {
                            dialogFrom(new FrmClothStockQuery(), true);
                            break;
                        }
                        dialogFrom(new FrmStockQuery(), true);
                        break;
                    case ChildrenFrm.FrmSlae:
                        // Sale query. Both delegates are subscribed before the dialog opens, so
                        // any items the dialog hands back, as returns or as sales, go straight
                        // into the cart through AddRetItem or AddSaleItem. The isSale and sellWay
                        // values passed in describe the cart as it was when the query opened.
                        FrmNewSaleQuery frmSaleQuery = new FrmNewSaleQuery();
                        frmSaleQuery.isSale = isSale();
                        frmSaleQuery.sellWay = sellWay;
                        frmSaleQuery.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);
                        frmSaleQuery.AddSaleItem += new Action<List<pos_detail>, vip_infoResult>(AddSaleItem);
                        dialogFrom(frmSaleQuery, true);

                        // Read only after the dialog closes. Nothing changes here unless the query
                        // produced a return.
                        if (frmSaleQuery.IsRetItem)
                        {
                            // A no-pay return switches the main form into NoPayRet mode with a red
                            // return-sheet caption. It stores the query's sheetNo as the original
                            // sheet, while the other branch stores orgSheetNo.
                            if (frmSaleQuery.isNoPayRet)
                            {
                                sellWay = SellWay.NoPayRet;
                                this.lblMianSheetno.Text = "退货单:";
                                this.lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                                isNoPayRet = frmSaleQuery.isNoPayRet;
                                orgsheetNo = frmSaleQuery.sheetNo;

                            }
                            else
                            {
                                // For a paid return the original sheet number is kept, and the
                                // cart is reset with ResetSale(0).
                                isNoPayRet = frmSaleQuery.isNoPayRet;
                                orgsheetNo = frmSaleQuery.orgSheetNo;
                                if (!frmSaleQuery.isNoPayRet)
                                {
                                    ResetSale(0);
                                }
                            }
                        }
                        break;
                    // Setup. TopMost is dropped before the setup dialog opens, so it can appear
                    // above the main form. Only the IsMainTopMost setting read afterwards decides
                    // whether the main form becomes topmost again.
                    case ChildrenFrm.FrmSetup:
                        TopMost = false;
                        using (FrmSetupNew frmsetup = new FrmSetupNew())
                        {
                            isPerm = AuthOper.Authorized(Utils.ToStringEx(frmsetup.Tag).ToLower());
                            if (!isPerm)
                            {
                                return;
                            }
                            frmsetup.TopMost = true;
                            frmsetup.ShowDialog();
                            frmsetup.Dispose();

                            // Config.xml is reloaded after the dialog closes, so changes made in
                            // setup take effect here. A missing file result, print section or
                            // operation section is replaced with a default object. The lines below
                            // can therefore read setupPrintSet and setupOpSet without null checks.
                            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                            if (setupSet == null) setupSet = new SetupSet();
                            if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                            if (setupSet.setupOpSet == null)
                            {
                                setupSet.setupOpSet = new SetupOpSet();
                            }

                            if (setupSet != null)
                            {
                                // The print toggle icon is switched to match IsPrint: printNew
                                // when printing is on, noprintNew when it is off.
                                var img = setupSet.setupPrintSet.IsPrint;
                                if (img) picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.printNew;
                                else picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprintNew;

                                // When true, topmost is restored and _winlock starts with its own
                                // OnKeyPress handler. When false, _winlock stops and the form
                                // keeps the TopMost = false set at the start of this case.
                                if (setupSet.setupOpSet.IsMainTopMost)
                                {
                                    TopMost = true;
                                    _winlock.Start(_winlock.OnKeyPress);
                                }
                                else
                                {
                                    _winlock.Stop();
                                }
                                
                            }
                        }
                        // These refreshes run after the using block and are reached only when
                        // setup was authorized, since denial returns earlier. They read
                        // SysPara.Instance.setupOpSet, not the setupSet field loaded above.
                        BizTimeLoadInstance.Instance.ChangeInstanceState();
                        LoadAutoLoadTimer();
                        pnlJS.Visible = SysPara.Instance.setupOpSet.IsSetNumFor1;
                        ShowCartItemSubNo();
                        break;
                    // Member query. After the data-clear guard, two sale states block it: an order
                    // (Indent) sale that already has a member, and a sale carrying a non-blank
                    // userId. A member picked in the dialog reaches the form through frm_GetVipNo.
                    case ChildrenFrm.FrmVipQuery:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        if (sellWay == SellWay.Indent && vipInfo != null)
                        {
                            MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!");
                            return;
                        }

                        if (!string.IsNullOrWhiteSpace(userId))
                        {
                            MessageBoxEx.Show(this, "此单为【我店】订单，不允许会员查询操作！");
                            return;
                        }
                        using (FrmVipQuery frmsale = new FrmVipQuery())
                        {
                            frmsale.TopMost = true;
                            frmsale.GetVipNo += new Action<vip_infoResult>(frm_GetVipNo);
                            frmsale.ShowDialog();
                        }
                        break;
                    // Requires permission code "AM". This is the only branch that calls ResetSale
                    // with 1; the others use 0.
                    case ChildrenFrm.ResetSale:
                        isPerm = AuthOper.Authorized("AM");
                        if (isPerm)
                        {
                            ResetSale(1);
                        }
                        break;
                    // Returns are refused while a sale is in progress or while in Exchange mode.
                    // Either one returns before any permission prompt.
                    case ChildrenFrm.FrmReturnGoods:
                        if (this.isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！");
                            return;
                        }

                        if (sellWay == SellWay.Exchange)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
                            return;
                        }

                        // With IsNewRetGoods on, the newer return form handles the whole return
                        // after the "BA" check. No delegate is attached and the main form's sale
                        // state is not changed here.
                        if (SysPara.Instance.setupOpSet.IsNewRetGoods)
                        {
                            isPerm = AuthOper.Authorized("BA");
                            if (!isPerm)
                            {
                                return;
                            }
                            using (FrmNewReturnGoods frmsale = new FrmNewReturnGoods(BizLocalSystem.RetMoenyToSheet))
                            {
                                frmsale.StartPosition = FormStartPosition.CenterScreen;
                                frmsale.ShowInTaskbar = false;
                                frmsale.ShowDialog();
                            }
                        }
                        else
                        {
                            // The older return path depends on RetMoenyToSheet. For "0" or "1",
                            // the form switches to NoPayRet before the dialog opens, so items
                            // arriving through AddRetItem while it is open enter a return sheet.
                            if (BizLocalSystem.RetMoenyToSheet == "0" || BizLocalSystem.RetMoenyToSheet == "1")
                            {
                                isPerm = AuthOper.Authorized("BA");
                                if (!isPerm)
                                {
                                    return;
                                }
                                sellWay = SellWay.NoPayRet;
                                this.lblMianSheetno.Text = "退货单:";
                                this.lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);

                                using (FrmReturnGoods frmsale = new FrmReturnGoods(BizLocalSystem.RetMoenyToSheet))
                                {
                                    frmsale.TopMost = true;
                                    frmsale.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);
                                    frmsale.ShowDialog();
                                    // After the dialog closes, the original sheet number is taken
                                    // over. If the return is not a no-pay return, the cart is
                                    // reset with ResetSale(0).
                                    isNoPayRet = frmsale.isNoPayRet;
                                    orgsheetNo = frmsale.orgSheetNo;
                                    if (!frmsale.isNoPayRet)
                                    {
                                        ResetSale(0);
                                    }
                                }
                            }
                            else
                            {
                                // For any other RetMoenyToSheet value, empty included, the
                                // parameterless return form opens without the AddRetItem delegate
                                // and without the "BA" check. The cart is always reset afterwards.
                                dialogFrom(new FrmReturnGoods(), true);
                                ResetSale(0);
                            }
                        }
                        break;
                    // Opens the shift-start form under permission code "A3". This is also where
                    // the handover case goes when no shift is open.
                    case ChildrenFrm.DealNow:
                        isPerm = AuthOper.Authorized("A3");
                        if (isPerm)
                        {
                            dialogFrom(new FrmDealNow(), false);
                        }
                        break;
                    // Shift handover. Checks run in this order: the data-clear guard, permission
                    // "A3", no open sale, and an existing shift number. If SysPara.DealNo is
                    // blank, the shift-start form opens instead of any handover step.
                    case ChildrenFrm.DealOff:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        isPerm = AuthOper.Authorized("A3");
                        if (isPerm)
                        {
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班");
                                return;
                            }

                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                dialogFrom(new FrmDealNow(), false);
                            else
                            {

                                // An empty setting counts the same as "1". Both block handover
                                // while GetFetchCount reports at least one suspended sale, so only
                                // a value other than empty or "1" allows handover with suspended
                                // sales.
                                string posInFetchNoExit = BizSystem.GetValue(SysIds.posInFetchNoExit);

                                if (string.IsNullOrEmpty(posInFetchNoExit) || posInFetchNoExit == "1")
                                {
                                    BizSale _cash = new BizSale();
                                    int count = _cash.GetFetchCount();
                                    if (count > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班");
                                        return;
                                    }
                                }

                                if (this.isSale())
                                {
                                    MessageBoxEx.Show(this, "有未结算的数据，不能交班");
                                    return;
                                }

                                // With IsUploadData on, the upload dialog runs before any cash
                                // entry or handover form, so pending data is sent while the shift
                                // is still open.
                                if (SysPara.Instance.setupOpSet.IsUploadData)
                                    dialogFrom(new FrmUpdata(true), true);
                                // When IsPOSMangJiaoBan is "1", a cash count is taken before
                                // handover. Otherwise workAmt stays 0 and is passed on as 0.
                                string ismangjiaoban = BizSystem.GetValue(SysIds.IsPOSMangJiaoBan);
                                decimal workAmt = 0;

                                if (ismangjiaoban == "1")
                                {
                                    try
                                    {
                                        // Permission "AB" only decides whether the cash drawer
                                        // opens. A failed open is logged and shown but does not
                                        // stop the handover, and without "AB" the cash entry
                                        // dialog still follows.
                                        isPerm = AuthOper.Authorized("AB");

                                        if (isPerm)
                                        {
                                            string msg = "";
                                            if (!Cashbox.Open(ref msg))
                                            {
                                                BizLog.AddLog(new pos_log()
                                                {
                                                    oper_type = LogType.开钱箱.ToStringEx(),
                                                    oper_txt = "打开钱箱失败，失败原因：" + msg
                                                });

                                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg);
                                            }
                                        }

                                        // Cancelling the cash entry returns from the method and
                                        // ends the handover with nothing closed. An OK close
                                        // carries the counted amount into the handover form.
                                        using (FrmInputCash frmcash = new FrmInputCash())
                                        {
                                            if (frmcash.ShowDialog() == DialogResult.OK)
                                            {
                                                workAmt = frmcash.workAmt;
                                            }
                                            else { return; }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception in the drawer or cash-entry step is only
                                        // logged. Handover then goes on with workAmt as it stood,
                                        // 0 if the entry never completed.
                                        Log.WriteLog(this.GetType(), ex);
                                    }
                                }
                                // IsPrintFullNameOfDeal only picks which handover form opens,
                                // FrmDealOffNew or FrmDealOff1. Both get workAmt, and both
                                // branches handle the OK result the same way.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintFullNameOfDeal)
                                {
                                    using (FrmDealOffNew frmsale = new FrmDealOffNew(workAmt))
                                    {
                                        frmsale.TopMost = true;
                                        if (frmsale.ShowDialog() == DialogResult.OK)
                                        {
                                            // After a confirmed handover, isShowDialog is cleared
                                            // before the optional shutdown and before the restart.
                                            isShowDialog = false;

                                            if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                            {
                                                // The box offers OK and Cancel; its OK button
                                                // returns Yes, which confirms the shutdown.
                                                if (MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                                     MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                                {
                                                    // shutdown.exe with -s -t 0 turns Windows off with
                                                    // no delay. The return skips RestartApplication, so
                                                    // the application does not restart first.
                                                    Process.Start("shutdown.exe", "-s -t 0");
                                                    return;
                                                }
                                            }

                                            // Reached when the shutdown option is off or not
                                            // confirmed. A cancelled handover form skips both the
                                            // restart and the shutdown.
                                            RestartApplication();
                                        }
                                    }
                                }
                                else
                                {
                                    using (FrmDealOff1 frmsale = new FrmDealOff1(workAmt))
                                    {
                                        frmsale.TopMost = true;
                                        if (frmsale.ShowDialog() == DialogResult.OK)
                                        {
                                            // Same follow-up as in the other handover form:
                                            // isShowDialog is cleared, shutdown is offered, and
                                            // otherwise the application restarts.
                                            isShowDialog = false;

                                            if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                            {
                                                if (MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                                     MessageBoxDefaultButton.Button2) == DialogResult.Yes)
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
                        LockWin();
                        break;
                    // Requires permission code "AD" before RetrunGs runs.
                    case ChildrenFrm.FrmReturn:
                        isPerm = AuthOper.Authorized("AD");
                        if (isPerm)
                        {
                            RetrunGs();
                        }
                        break;
                    // Data download. Offline, a message is shown and the case ends with break.
                    // With an open sale it ends with return. Both paths still go through the
                    // finally block, and nothing follows the switch.
                    case ChildrenFrm.DownLoad:

                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据");
                            break;
                        }
                        if (this.isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再下载数据！");
                            return;
                        }
                        // clsIndex is set to 1 before the download dialog opens.
                        clsIndex = 1;
                        dialogFrom(new FrmDownData(), true);
                        // After the download, the data cache and cookies are cleared and
                        // BizLocalSystem is refreshed. All of this runs before the category
                        // buttons are rebound below.
                        DataCache.DelCache("");

                        BizCookies.Clear();

                        BizLocalSystem.Refresh();

                        // BizSup.GetLoadDown runs on a background task that is not awaited. It
                        // overlaps the rebinding that follows, and an exception thrown inside it
                        // is not caught by this method's catch.
                        Task.Factory.StartNew(() => { BizSup.GetLoadDown(); });

                        if (SysPara.Instance.setupOpSet.IsAllCookies)
                            BizCookiesData.LoadCookies();

                        // The cart is reset after the refresh, whether or not the download dialog
                        // changed anything.
                        ResetSale(0);

                        // Top-level categories (parentNo "0", page 1) are rebound. The first
                        // BtnState that comes out checked supplies, through its Tag, the parent
                        // number for its subcategories. If no button is checked, subcategories are
                        // not loaded.
                        itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                        var fistItem = penItemCls.Controls.OfType<BtnState>().FirstOrDefault(x => x.Checked);

                        if (fistItem != null)
                        {
                            GetItemSubClsInfo(new bi_clsparam() { parentNo = MILELOR.Utility.Utils.ToStringEx(fistItem.Tag), pageIndex = 1 });
                        }

                        LoadItemCls();

                        BizSpecGiveInstance.Instance.LoadSpecGiveList();
                        break;
                    case ChildrenFrm.Updata:
                        // Opens the upload dialog with false. The handover case passes true.
                        dialogFrom(new FrmUpdata(false), true);
                        break;
                    case ChildrenFrm.OpenMgr:
                        // picChangeWin_Click runs before the browser opens. The management URL
                        // then depends on the trade: wyxbb uses zhySvrUrl, dBaby uses dBabySvrUrl,
                        // and every other trade uses webSvrUrl.
                        picChangeWin_Click(null, null);
                        if (SysPara.Trade == PosTrade.wyxbb)
                            UtilityHandler.OpenWebMgr(SysPara.zhySvrUrl);
                        else if (SysPara.Trade == PosTrade.dBaby)
                            UtilityHandler.OpenWebMgr(SysPara.dBabySvrUrl);
                        else
                            UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                    case ChildrenFrm.ScoeExchange:
                        // Points exchange checks for an open shift before the data-clear guard.
                        // With no shift, no server call is made.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        dialogFrom(new FrmSoreExchange(), true);
                        break;
                    case ChildrenFrm.BiItemInfo:
                        using (FrmItemInfo frminfo = new FrmItemInfo())
                        {
                            // The item lookup form is built before the "AH" check and disposed by
                            // the using block on denial. Items chosen in it reach the cart through
                            // SechItem.
                            isPerm = AuthOper.Authorized("AH");
                            if (!isPerm)
                            {
                                return;
                            }
                            frminfo.TopMost = true;
                            frminfo.SelectItem += new Action<bi_itemparam, decimal, bool, bool, bool, bool, bool>(SechItem);
                            frminfo.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.OpenMoenyBox:
                        // Opening the cash drawer requires permission code "AB".
                        isPerm = AuthOper.Authorized("AB");
                        if (!isPerm)
                        {
                            return;
                        }
                        string errmsg = string.Empty;
                        // Cashbox.Open reports through its return value and fills errmsg on
                        // failure. On failure the message box comes before the log entry, so the
                        // log is written only after the user closes the box. Both outcomes are
                        // logged and sent to SendMsgToVideo.
                        if (!Cashbox.Open(ref errmsg))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errmsg);
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = LogType.开钱箱.ToStringEx(),
                                oper_txt = "打开钱箱失败，失败原因：" + errmsg
                            });
                            SendMsgToVideo(LogType.开钱箱, "打开钱箱失败,失败原因:" + errmsg);
                        }
                        else
                        {
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = LogType.开钱箱.ToStringEx(),
                                oper_txt = "打开钱箱成功"
                            });
                            SendMsgToVideo(LogType.开钱箱, "打开钱箱成功");
                        }
                        break;
                    case ChildrenFrm.ShopOrder:
                        // Online-shop orders need an open shift and then pass the data-clear
                        // guard.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！");
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        // The order form is held in the orderDetail field only while dialogFrom
                        // runs, and the field is cleared when it closes. GetSaleSheetNo then
                        // refreshes the sale number.
                        orderDetail = new FrmOrderDetail();
                        dialogFrom(orderDetail, true);

                        orderDetail = null;
                        GetSaleSheetNo();
                        break;
                    case ChildrenFrm.AliRecharge:
                        // Both recharge dialogs open directly, with no permission, shift or
                        // data-clear check.
                        dialogFrom(new FrmCaiYangAli(), true);
                        break;
                    case ChildrenFrm.WeiXinRecharge:
                        dialogFrom(new FrmCaiYangWeiXin(), true);
                        break;
                    case ChildrenFrm.PanDian:
                        // Stock count, barcode printing and label printing each receive the same
                        // five SysPara values: softid, operId, BranchNo, the trade as a string,
                        // and Key. Each is shown modally.
                        FrmCheckNew f = new FrmCheckNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, Utils.ToStringEx(SysPara.Trade), SysPara.Key);
                        f.ShowDialog();
                        break;
                    case ChildrenFrm.Barcode:
                        FrmPrintbarCode f1 = new FrmPrintbarCode(SysPara.softid, SysPara.operId, SysPara.BranchNo, Utils.ToStringEx(SysPara.Trade), SysPara.Key);
                        f1.ShowDialog();
                        break;
                    case ChildrenFrm.LabelCode:
                        FrmPrintLabNew f2 = new FrmPrintLabNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, Utils.ToStringEx(SysPara.Trade), SysPara.Key);
                        f2.ShowDialog();
                        break;
                    case ChildrenFrm.Weight:
                        // IsOpenPL picks FrmEbDownNew; otherwise FrmEbDown opens. Both are shown
                        // modally with no checks.
                        if (SysPara.Instance.setupOpSet.IsOpenPL)
                        {
                            FrmEbDownNew frm = new FrmEbDownNew();
                            frm.ShowDialog();
                        }
                        else
                        {
                            FrmEbDown frm = new FrmEbDown();
                            frm.ShowDialog();
                        }

                        break;
                    case ChildrenFrm.DealOffQuery:
                        using (FrmDealOffList frmsale = new FrmDealOffList())
                        {
                            // The handover list opens only with permission code "AQ". On denial
                            // the form built above is disposed unshown.
                            isPerm = AuthOper.Authorized("AQ");
                            if (!isPerm)
                            {
                                return;
                            }
                            frmsale.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmVipStorIns:
                        // Storing goods needs an open shift, a clear data-clear guard and
                        // permission "AZ", in that order. The permission comes last, so a denied
                        // user can still trigger the server check.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品暂存！");
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        using (FrmVipStorInsNew frmVipStorIn = new FrmVipStorInsNew())
                        {
                            isPerm = AuthOper.Authorized("AZ");
                            if (!isPerm)
                            {
                                return;
                            }
                            frmVipStorIn.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmVipStorOut:

                        // Goods retrieval applies the same order of checks as storing, with
                        // permission code "AX".
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品取货！");
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        using (FrmVipStorOut frmVipStorOut = new FrmVipStorOut())
                        {
                            isPerm = AuthOper.Authorized("AX");
                            if (!isPerm)
                            {
                                return;
                            }
                            frmVipStorOut.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmIdCheck:
                        // Identity check for the current sheetNo. Only an OK close replaces poison
                        // with the form's posPoison; any other close leaves the previous value.
                        using (FrmIdentification idCheck = new FrmIdentification(sheetNo))
                        {
                            idCheck.TopMost = true;
                            if (idCheck.ShowDialog() == DialogResult.OK)
                            {
                                poison = idCheck.posPoison;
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
                        // Set before every guard, so it stays true even when one of the checks
                        // below ends the command.
                        isClearNfc = true;
                        // Order mode checks run in this order: exercise mode, permission "BC", the
                        // data-clear guard, Exchange mode, an open sale, and offline. The offline
                        // test comes after the guard, which makes no server call when offline.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        isPerm = AuthOper.Authorized("BC");
                        if (!isPerm)
                        {
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        if (sellWay == SellWay.Exchange)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再订货！");
                            return;
                        }
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再订货！");
                            return;
                        }
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能订货,请知悉！");
                            return;
                        }

                              
					    // The switch to order mode happens only if the form is not already in
					    // Indent. Only then is a new order number fetched with GetYDSheetNo and
					    // the red order caption set. Choosing the command again while already in
					    // Indent changes nothing.
					    if (sellWay != MILELOR.Cloud.POS.Model.SellWay.Indent)
					    {
					        sellWay = MILELOR.Cloud.POS.Model.SellWay.Indent;
                            GetYDSheetNo();

					        this.lblMianSheetno.Text = "订货单:";
					        this.lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
					    } 
                        break;
                    case ChildrenFrm.FrmPickUpGoods:
                        // Pickup checks run in this order: exercise mode, permission "BD", the
                        // data-clear guard, an open shift, no open sale, and online. Only after
                        // all of them does the form enter Exchange mode.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        isPerm = AuthOper.Authorized("BD");
                        if (!isPerm)
                        {
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能提货！");
                            return;
                        }

                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再提货！");
                            return;
                        }
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能提货,请知悉！");
                            return;
                        }

					    // Exchange mode and its red caption are set before the pickup dialog
					    // opens, so order items passed through AddOrderItem while it is open land
					    // in a pickup sheet.
					    if (sellWay != MILELOR.Cloud.POS.Model.SellWay.Exchange)
					    {
					        sellWay = MILELOR.Cloud.POS.Model.SellWay.Exchange;
					        this.lblMianSheetno.Text = "提货单:";
					        this.lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
					    } 

                        using (FrmPickUpGoods frm = new FrmPickUpGoods(sheetNo))
                        {
                            frm.TopMost = true;
                            frm.AddOrderItem += new Action<List<pos_detail>, vip_infoResult, MILELOR.Cloud.POS.Model.pos_masterorderResult>(AddOrderItem);
                            // Editing a pickup turns it back into order mode under the original
                            // order number. A plain pickup keeps the original sheet number for
                            // settlement. The payments already made are carried over in both
                            // cases. Cancelling, or an order that failed to load, resets the cart.
                            if (frm.ShowDialog() == DialogResult.OK && isPickUpOrder)
                            {
                                if (frm.isEdit)
                                {
                                    // The edited order keeps its original number in ydSheetNo, and
                                    // that number is shown in lblSheetNo. The caption colour stays
                                    // red from the Exchange switch above.
                                    ydSheetNo = frm.orgSheetNo;
                                    sellWay = SellWay.Indent;
                                    this.lblMianSheetno.Text = "订货单:";
                                    this.lblSheetNo.SetText(ydSheetNo);
                                }
                                else
                                {
                                    orgsheetNo = frm.orgSheetNo;
                                }
                                // Taken from the form in both OK cases. It replaces any payment
                                // list already held by the main form.
                                payList = frm.payList;
                            }
                            else
                            {
                                ResetSale(0);
                            }
                        }
                        break;
                    case ChildrenFrm.FrmChangeGoods:
                        // Exchange-purchase checks run in this order: exercise mode, permission
                        // "BE", the data-clear guard and an open shift.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        isPerm = AuthOper.Authorized("BE");
                        if (!isPerm)
                        {
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能换购！");
                            return;
                        }

                        // Blocks Exchange mode, SwapGoods mode and a Normal sale that has items. A
                        // sale in another mode with items, such as Indent or NoPayRet, passes this
                        // check.
                        if (sellWay == SellWay.Exchange)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！");
                            return;
                        }
                        if (sellWay == SellWay.SwapGoods)
                        {
                            MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！");
                            return;
                        }
                        if (isSale() && sellWay == SellWay.Normal)
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！");
                            return;
                        }

                        // The current sheetNo and saleMan go into the dialog. Nothing in the main
                        // form changes unless it closes with OK.
                        using (FrmChangeGoods frm = new FrmChangeGoods(sheetNo, saleMan))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                if (sellWay != SellWay.SwapGoods)
                                {
                                    sellWay = SellWay.SwapGoods;
                                    this.lblMianSheetno.Text = "换购单:";
                                    this.lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                                }

                                // A non-blank OrgOrderVipNo is looked up with query type
                                // "vipNoEqual". The JSON result is read as a list and only its
                                // first entry is used. A failed call or an empty list leaves the
                                // current member unchanged and shows nothing.
                                if (!string.IsNullOrWhiteSpace(frm.OrgOrderVipNo))
                                {
                                    vip_infoResult _vipInfo = null;
                                    BizVipInfo bizvip = new BizVipInfo();
                                    Result rs = bizvip.Select(new SechParam()
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = frm.OrgOrderVipNo
                                    });
                                    if (rs.bResult && rs.oResult != null)
                                    {
                                        var ss = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(rs.oResult));
                                        if (ss != null) _vipInfo = ss.FirstOrDefault();
                                    }
                                    if (_vipInfo != null)
                                    {
                                        // The member name is written onto each returned line
                                        // before SetVipInfo runs, so the lines and the form's
                                        // member agree.
                                        foreach (pos_detail item in frm.changeItem)
                                        {
                                            item.vip_name = _vipInfo.vip_name;
                                        }

                                        SetVipInfo(_vipInfo);
                                    }


                                }

                                // The cart lines, total and original sheet number are replaced
                                // from the dialog whether or not the member lookup found anyone.
                                cPosDetail = frm.changeItem;
                                totalAmt = frm.totalAmt;
                                orgsheetNo = frm.orgSheetNo;
                            }
                        }
                        break;
                    case ChildrenFrm.FrmChangePrice:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        // Price changes are refused while a sale is open. The message is not
                        // followed by a return; the else simply skips the rest, and the case ends
                        // at break.
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再进行商品调价！");
                        }
                        else
                        {
                            isPerm = AuthOper.Authorized("BB");
                            if (!isPerm)
                            {
                                return;
                            }
                            FrmAdjustPrice frm = new FrmAdjustPrice();
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // After a confirmed price change the data cache is cleared and the
                                // category buttons are rebound. Subcategories come from
                                // GetCheckedItem, while the download case searches penItemCls
                                // directly.
                                DataCache.DelCache("");
                                itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                                var checkedItem = GetCheckedItem();
                                if (checkedItem != null)
                                {
                                    GetItemSubClsInfo(new bi_clsparam() { parentNo = MILELOR.Utility.Utils.ToStringEx(checkedItem.Tag), pageIndex = 1 });
                                }
                            }
                        }
                        break;
                    case ChildrenFrm.FrmNewGoods:
                        // Permission "BJ" is checked before the data-clear guard, so a denied user
                        // never triggers the server call. Denial ends the case with break, not
                        // return.
                        isPerm = AuthOper.Authorized("BJ");
                        if (!isPerm) break;

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        using (FrmNewGoods frmNewGoods = new FrmNewGoods())
                        {
                            frmNewGoods.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmLqPublic:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        // After the guard, the work is handed to btnToken_Click with null sender
                        // and event arguments.
                        btnToken_Click(null, null);
                        break;
                    case ChildrenFrm.FrmHelp:
                        // The help form is opened with false and disposed when it closes.
                        using (FrmHelper frm = new FrmHelper(false))
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmInputVipNo:

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }

                        // After the data-clear guard, member network state is checked with
                        // SysPara.VipNet.
                        if (!SysPara.VipNet)
                        {
                            MessageBoxEx.Show(this, "会员网络不通！！");
                            return;
                        }

                        // Passes only for a Normal sale that has items. An empty cart, or items in
                        // any other mode such as Indent, shows the "sell first" message.
                        if (!isSale() || sellWay != SellWay.Normal)
                        {
                            MessageBoxEx.Show(this, "请先销售！");
                            return;
                        }
                        // Payment way "200" must be enabled, or the command stops with a message.
                        if (!BizCommon.GetPosPayWayIsUse("200"))
                        {
                            MessageBoxEx.Show(this, "未开启储值卡支付！");
                            return;
                        }
                        using (FrmInputVipNo frmsale = new FrmInputVipNo())
                        {
                            // The current member is passed in. The dialog can update it through
                            // both frm_GetVipNo and frm_SetVipNo while open.
                            frmsale.vipInfo = vipInfo;
                            frmsale.GetVipPrice += new Action<vip_infoResult>(frm_GetVipNo);
                            frmsale.SetVipInfo += new Action<vip_infoResult>(frm_SetVipNo);
                            frmsale.ShowDialog();
                            if (frmsale.DialogResult == DialogResult.OK)
                            {
                                // The flag is set before btnPay_Click runs, so that payment call
                                // sees it. This method does not clear it afterwards.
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
                            // After an OK close the form takes isShowDialog from the dialog and
                            // restarts through Application.Restart. The handover case uses
                            // RestartApplication instead.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isShowDialog = frm.isShowDialog;
                                System.Windows.Forms.Application.Restart();
                            }
                        }
                        break;
                    case ChildrenFrm.PrintInvoinceQrCode:
                        // Only a Normal sale can toggle the invoice QR flag.
                        if (sellWay == SellWay.Normal)
                        {
                            // The negated conjunction holds when Trade is Sale, Cloth or Baby, and
                            // the extra test adds ZP. A Cloth shop therefore toggles the flag,
                            // while any other trade leaves it alone. Each call flips the flag, so
                            // two calls restore it.
                            if (!(SysPara.Trade != PosTrade.Sale &&
                                SysPara.Trade != PosTrade.Cloth &&
                                        SysPara.Trade != PosTrade.Baby) ||
                                        SysPara.Trade == PosTrade.ZP)
                            {
                                isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                // Refresh repaints the sale detail panel at once, so the flipped
                                // flag shows right away.
                                this.pnlSaleDetail.Refresh();
                            }
                        }
                        break;
                    case ChildrenFrm.VipInfoDalneNia:
                        // Runs only when BizSystem.IsEnableDalneNiaApi is true. The stored
                        // vipinfo_DalneNia is passed in and replaced only on an OK close.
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
                        // Any non-blank string returned by BizCommon.OpenBSFunc is shown to the
                        // user. A blank result shows nothing.
                        string empStr = BizCommon.OpenBSFunc();
                        if (!string.IsNullOrWhiteSpace(empStr))
                        {
                            MessageBoxEx.Show(this, empStr);
                        }
                        break;
                    case ChildrenFrm.AddReMark:
                        AddReMark();
                        break;
                    case ChildrenFrm.BuyInBound:

                        // When BizConfig.AllowOpen rejects "BuyInbound", the command returns with
                        // no message. Exercise mode and the data-clear guard are checked only
                        // after that.
                        bool isBuyInbound = BizConfig.AllowOpen("BuyInbound");
                        if (!isBuyInbound) return;

                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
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

                        // Same sequence as inbound, keyed by "BuyOutbound".
                        bool isBuyOutbound = BizConfig.AllowOpen("BuyOutbound");
                        if (!isBuyOutbound) return;

                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult datacleaRes = BizUpdata.IsDataClear();
                            if (datacleaRes != null)
                            {
                                if (datacleaRes.IsDataClear && datacleaRes.IsClearAll)
                                {
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClear = true;
                                    MILELOR.Cloud.POS.Model.SysPara.ServerDataClearMsg = datacleaRes.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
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

                        // A null result ends the command silently, and so does any ret_code other
                        // than "1", which falls through to break.
                        VPayParam param = new VPayParam(0);
                        var result = vPayController.VPayOrder(param, SysPara.VPayInfo.bwPayVer);
                        if (result == null) return;
                        if (result.ret_code == "1")
                        {
                            // pay_amt is divided by 100 before any lookup. For example, a pay_amt
                            // of "1250" becomes 12.50, and both existence checks use that value
                            // together with order_no.
                            var amt = Utils.ToDecimal(result.pay_amt) / 100.0m;

                            var tempSheetNo = string.Empty;
                            // A payment already settled on a sale is refused, and the message
                            // names the sheet that used it.
                            if (bizSale.ExistsVPay(out tempSheetNo, result.order_no, amt))
                            {
                                MessageBoxEx.Show(this, "付款单号：" + result.order_no + "\r\n在销售单号:" + tempSheetNo + "已结账");
                                return;
                            }
                            // A payment recorded against another sheet needs confirmation, and the
                            // default button is the second one. Answering No stops the command;
                            // answering Yes moves the payment to the current sheet before Pay. A
                            // payment recorded against the current sheet goes straight to Pay.
                            if (bizSale.ExistsVPaySheet(out tempSheetNo, result.order_no, amt))
                            {
                                if (sheetNo != tempSheetNo)
                                {
                                    if (MessageBoxEx.ShowQuestion(this, "付款单号：" + result.order_no + "的销售单号:" + tempSheetNo +
                                                                        "和当前销售单号:" + sheetNo + "不匹配,是否继续？",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                    {
                                        return;
                                    }
                                    bizSale.UpdateVpaySheet(sheetNo, result.order_no);
                                }
                            }
                            else
                            {
                                // A payment not yet recorded anywhere is stored first through
                                // DoAddVPayInfo, so every path that reaches Pay has the payment on
                                // record.
                                DoAddVPayInfo(amt, result);
                            }

                            Pay(result);
                        }
                        break;
                    case ChildrenFrm.PrintZKM:

                        // Exercise mode is the only check before the print form opens.
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }

                        using (FrmPrintZKM frm = new FrmPrintZKM())
                        {
                            frm.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.DayReport:

                        // When BizConfig.AllowOpen rejects "DayPrint", the command returns with no
                        // message.
                        var isDayPrint = BizConfig.AllowOpen("DayPrint");
                        if (!isDayPrint) return;

                        using (FrmDayReport frm = new FrmDayReport())
                        {
                            frm.ShowDialog();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. State changed before the failure, such
                // as a sellWay switch or a new caption, stays as it was left.
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                // Runs after every command, including early returns and caught exceptions. It
                // keeps the keyboard hook in line with IsCtrlHomeTray as it is after the command,
                // which matters when setup has just changed that setting.
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    //键盘Hook-actHook
                    if (actHook == null)
                    {
                        // A new hook is created only when none exists. A failing constructor is
                        // swallowed, which leaves actHook null and IsKeyBoardHook unchanged, so
                        // the next command tries again.
                        try
                        {
                            actHook = new UserActivityHook(false, true); //键盘Hook
                            actHook.KeyDown += new KeyEventHandler(actHook_KeyDown);
                            IsKeyBoardHook = true;
                        }
                        catch
                        {

                        }
                    }
                }
                else
                {
                    if (actHook != null)
                    {
                        // Removing a freshly created delegate works because delegate equality
                        // compares target and method, so this detaches the handler added earlier.
                        // The reference is then dropped, and a later enable creates a new hook.
                        actHook.KeyDown -= new KeyEventHandler(actHook_KeyDown);
                        IsKeyBoardHook = false;
                        actHook = null;
                    }
                }
            }
        }

    }
}
