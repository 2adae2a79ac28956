/*
 * Dispatches a ChildrenFrm choice from the cashier main form to the matching dialog, device call
 * or mode switch, then updates the form's sale state from what that dialog returns. Before
 * anything opens, isListen is cleared, and many branches pass the same guards in turn: a
 * permission code checked by AuthOper.Authorized, practice-mode and shift-open checks, and a
 * server data-clear check whose result is latched in SysPara. Fields such as sellWay, sheetNo,
 * orgsheetNo, isNoPayRet and the SaleCard control are read and rewritten here, so several cases
 * change how the next sale or payment behaves. Exceptions from any case are caught and logged. The
 * finally block runs on every exit, early returns included, and installs or removes the global
 * keyboard hook to match the current IsCtrlHomeTray setting.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;

using MILELOR.Utility;

using MILELOR.Utility.BWSimpleCache;
using MILELOR.Utility.Encrypt;
using MILELOR.Pay.Model;
using ZXing.Common;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay.WPay;






using MILELOR.Cloud.POS.ResourcesEx.Properties;


namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 收银系统主窗体
    /// </summary>
    public partial class FrmMainNew : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// Runs one menu action chosen by childrenfrm. A `return` inside a case ends the whole
        /// method, but the finally block still runs, so the keyboard hook is always brought back in
        /// line with the IsCtrlHomeTray setting. A `break` also reaches the finally block after any
        /// post-dialog updates in that case. A ChildrenFrm value with no case here falls through
        /// the switch and does nothing except that hook step.
        /// </summary>
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {
            // Exceptions from any case land in the catch below. They are logged and are not
            // rethrown, so a failing dialog never takes down the main form.
            try
            {
                // Holds the result of the most recent AuthOper.Authorized call. Each case that
                // needs a permission overwrites it before reading it.
                bool qx = false;
                // Cleared for every choice before the switch runs. No line in this method sets it
                // back to true, so turning it on again is left to other members of the form.
                isListen = false;

                switch (childrenfrm)
                {
                    // The salesperson dialog is built before the permission check because its Tag
                    // supplies the permission code. An early return inside the using block still
                    // disposes the form.
                    case ChildrenFrm.FrmSaleMan:
                        using (FrmSaleMan frmSale = new FrmSaleMan(string.Empty, string.Empty))
                        {
                            // Tag is turned into a string and lowercased before the lookup, so the
                            // permission code stored on the form is matched in lowercase.
                            qx = AuthOper.Authorized(Utils.ToStringEx(frmSale.Tag).ToLower());
                            if (!qx)
                            {
                                return;
                            }
                            frmSale.TopMost = true;
                            // Two system settings decide where the chosen salesperson is stored.
                            // If either one equals "1", the salesperson is attached to
                            // SaleCard.paenEx, the current line's data. Otherwise the salesperson
                            // goes into the form-wide SaleMan and saleManId fields, which apply to
                            // the whole sheet.
                            string loginYyyInput = BizSystem.GetValue(Model.SysIds.PosMustInputToItem);
                            string loginInputItemNo = BizSystem.GetValue(Model.SysIds.PosMustInputItemNo);
                            if (loginYyyInput == "1" || loginInputItemNo == "1")
                            {
                                // Only an OK result stores anything. If the dialog is cancelled,
                                // both the line and the sheet keep their previous salesperson.
                                if (frmSale.ShowDialog() == DialogResult.OK)
                                {
                                    string saleManName;
                                    // The chained assignment copies the same name to both the line
                                    // data and the form's SaleMan property. In this branch
                                    // saleManId is left as it was.
                                    SaleCard.paenEx.SaleManName = saleManName = frmSale.saleManName;
                                    SaleMan = saleManName;
                                    SaleCard.paenEx.SaleMan = frmSale.saleMan;
                                    // The log text names the item by its sub number by default.
                                    // For the Cloth trade with a non-blank colour-size barcode,
                                    // that barcode replaces it. For example, colorcmBar "A1-38"
                                    // produces the "商品色码：A1-38" prefix instead of the sub number.
                                    string item_Info_Result = string.Format("商品货号：{0}", SaleCard.paenEx.itemInfo.item_subno);
                                    if (SysPara.Trade == PosTrade.Cloth)
                                    {
                                        if (!string.IsNullOrWhiteSpace(SaleCard.paenEx.colorcmBar))
                                        {
                                            item_Info_Result = string.Format("商品色码：{0}", SaleCard.paenEx.colorcmBar);
                                        }
                                    }
                                    // Records the salesperson entry under the InputSale log type.
                                    // The log text is built from the item prefix, then the number,
                                    // then the name, using format slots {2},{0},{1}.
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((int)PosLogType.InputSale),
                                        oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", frmSale.saleMan, frmSale.saleManName, item_Info_Result)
                                    });

                                    // When the video overlay is enabled, the same event is sent to
                                    // the video device as a single line centred to width 40 by
                                    // PaddingCenter. The log-type number is passed as a string
                                    // key.
                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        MILELOR.Cloud.POS.Device.DJVideo djvideo = new MILELOR.Cloud.POS.Device.DJVideo();
                                        string txt = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", frmSale.saleMan, frmSale.saleManName, item_Info_Result);
                                        txt = djvideo.PaddingCenter(txt, 40);
                                        List<string> listVideoTxt = new List<string>();
                                        listVideoTxt.Add(txt);
                                        djvideo.SendVideoMsg(Utils.ToStringEx((int)PosLogType.InputSale), listVideoTxt);
                                    }
                                }
                            }
                            else
                            {
                                // Sheet-level path: the chosen salesperson becomes the default for
                                // the sale through SaleMan and saleManId. No item prefix is
                                // written because no single line is targeted.
                                if (frmSale.ShowDialog() == DialogResult.OK)
                                {
                                    SaleMan = frmSale.saleManName;
                                    saleManId = frmSale.saleMan;
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((int)PosLogType.InputSale),
                                        oper_txt = string.Format("营业员编号：{0}，姓名：{1}", frmSale.saleMan, frmSale.saleManName)
                                    });
                                    // Same video overlay step as the line-level path, only without
                                    // the item prefix.
                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        MILELOR.Cloud.POS.Device.DJVideo djvideo = new MILELOR.Cloud.POS.Device.DJVideo();
                                        string txt = string.Format("输入营业员,编号:{0}，姓名:{1}", frmSale.saleMan, frmSale.saleManName);
                                        txt = djvideo.PaddingCenter(txt, 40);
                                        List<string> listVideoTxt = new List<string>();
                                        listVideoTxt.Add(txt);
                                        djvideo.SendVideoMsg(Utils.ToStringEx((int)PosLogType.InputSale), listVideoTxt);
                                    }
                                }
                            }
                        }
                        break;
                    // Stock query. It goes through the data-clear gate first, then picks a
                    // trade-specific query form.
                    case ChildrenFrm.FrmStock:
                        // Data-clear gate, used by many cases below. If a cleared state was
                        // already latched, the stored message is shown and the action stops
                        // without asking the server. Online, the server is asked once. If both
                        // IsDataClear and IsClearAll are true, the state and message are latched
                        // into SysPara so that later actions stop straight away. A null result, a
                        // partial clear or offline mode lets the action go on.
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                // Both flags must be true. A clear that is not total (IsClearAll
                                // false) does not block the action.
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        // The Cloth trade uses the clothing stock query from Pub. Every other
                        // trade uses the general FrmStockQuery.
                        if (SysPara.Trade == PosTrade.Cloth)
                        {
                            dialogFrom(new Pub.FrmClothStockQuery());
                        }
                        else
                        {
                            dialogFrom(new FrmStockQuery());
                        }
                        break;
                    // Sale query. The current sale state and sellWay are passed in. The AddRetItem
                    // and AddSaleItem events let the query form push rows into the open sale while
                    // the dialog is still showing.
                    case ChildrenFrm.FrmSlae:
                        FrmNewSaleQuery frmNewSaleQuery = new FrmNewSaleQuery();
                        frmNewSaleQuery.isSale = isSale();
                        frmNewSaleQuery.sellWay = sellWay;
                        frmNewSaleQuery.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);
                        frmNewSaleQuery.AddSaleItem += new Action<List<pos_detail>, vip_infoResult>(AddSaleItem);
                        dialogFrom(frmNewSaleQuery);
                        // The query form's flags are read only after the modal dialog has closed.
                        // IsRetItem true means a return was started from a queried sheet.
                        if (frmNewSaleQuery.IsRetItem == true)
                        {
                            // A no-payment return switches the form to NoRetOrderRefund mode with
                            // a red "退货单:" header. It records the query's sheetNo as the original
                            // sheet, and the sale is not reset, so the returned rows stay on
                            // screen.
                            if (frmNewSaleQuery.isNoPayRet == true)
                            {
                                sellWay = SellWay.NoRetOrderRefund;
                                uSaleCardHead1.lblMianSheetno.Text = "退货单:";
                                uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                                isNoPayRet = frmNewSaleQuery.isNoPayRet;
                                orgsheetNo = frmNewSaleQuery.sheetNo;
                            }
                            else
                            {
                                // In this branch isNoPayRet is false, so after the original sheet
                                // number (orgSheetNo) is recorded, the sale is reset with
                                // ResetSale(0).
                                isNoPayRet = frmNewSaleQuery.isNoPayRet;
                                orgsheetNo = frmNewSaleQuery.orgSheetNo;
                                if (!frmNewSaleQuery.isNoPayRet)
                                {
                                    ResetSale(0);
                                }
                            }
                        }

                        break;
                    // Settings. The main form drops TopMost while setup is open. It becomes
                    // TopMost again only if the reloaded settings ask for it.
                    case ChildrenFrm.FrmSetup:
                        base.TopMost = false;
                        using (FrmSetupNew frmSetup = new FrmSetupNew())
                        {
                            // Same Tag-based permission lookup as the salesperson dialog.
                            qx = AuthOper.Authorized(Utils.ToStringEx(frmSetup.Tag).ToLower());
                            if (!qx)
                            {
                                return;
                            }
                            frmSetup.TopMost = true;
                            frmSetup.ShowDialog();
                            frmSetup.Dispose();
                            // Config.xml is reloaded after the dialog closes, so any changes saved
                            // in setup take effect. Null results are replaced by defaults, so the
                            // property reads below cannot hit a null setupSet or setupPrintSet.
                            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                            if (setupSet == null) setupSet = new SetupSet();
                            if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                            if (setupSet != null)
                            {
                                // The print toggle icon is switched between the print and no-print
                                // images to match the saved IsPrint flag.
                                bool isPrint = setupSet.setupPrintSet.IsPrint;
                                if (isPrint)
                                    pictprint.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.打印;
                                else
                                    pictprint.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.不打印;

                                // IsMainTopMost makes the main form TopMost and starts _winlock
                                // with its own OnKeyPress handler. Otherwise the lock is stopped.
                                if (setupSet.setupOpSet.IsMainTopMost)
                                {
                                    base.TopMost = true;
                                    _winlock.Start(new CraneofficeWinLock.ProcessKeyHandle(_winlock.OnKeyPress));
                                }
                                else
                                {
                                    _winlock.Stop();
                                }
                            }
                            // These are reapplied after setup because they depend on settings that
                            // may have changed: the timed-load instance state, the auto-load timer
                            // and the function grid style.
                            MILELOR.Cloud.POS.BLL.BizTimeLoadInstance.Instance.ChangeInstanceState();
                            LoadAutoLoadTimer();
                            GetFunCGridStyle();
                            // The pnlJS panel on the sale card is shown only when IsSetNumFor1 is
                            // on. This flag is read from SysPara.Instance, not from the setupSet
                            // just reloaded.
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
                    // Member query. After the data-clear gate, two sale states block it.
                    case ChildrenFrm.FrmVipQuery:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        // In Order mode a member already attached to the order (vipInfo not null)
                        // cannot be swapped through the query.
                        if (sellWay == SellWay.Order && vipInfo != null)
                        {
                            MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!");
                            return;
                        }
                        // A non-blank userId marks the current order as one the query must not
                        // change, so the action is refused.
                        if (!string.IsNullOrWhiteSpace(userId))
                        {
                            MessageBoxEx.Show(this, "此单为【我店】订单，不允许会员查询操作！");
                            return;
                        }
                        using (FrmVipQuery frmVipQ = new FrmVipQuery())
                        {
                            frmVipQ.TopMost = true;
                            // A member picked in the query is handed back through frm_GetVipNo
                            // while the dialog is still open.
                            frmVipQ.GetVipNo += new Action<vip_infoResult>(frm_GetVipNo);
                            frmVipQ.ShowDialog();
                        }
                        break;
                    // Reset of the current sale. It needs permission "AM" and calls ResetSale with
                    // argument 1, while the other resets in this method pass 0.
                    case ChildrenFrm.ResetSale:
                        qx = AuthOper.Authorized("AM");
                        if (qx)
                        {
                            ResetSale(1);
                        }
                        break;
                    // Return goods. The return is refused while a sale or a Take (pick-up) is in
                    // progress, so return rows never mix with an open sheet.
                    case ChildrenFrm.FrmReturnGoods:
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！");
                            return;
                        }
                        if (sellWay == SellWay.Take)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
                            return;
                        }
                        // With IsNewRetGoods on, the newer return dialog handles the whole flow.
                        // It gets the RetMoenyToSheet setting, and the break skips the older paths
                        // below.
                        if (SysPara.Instance.setupOpSet.IsNewRetGoods)
                        {
                            qx = AuthOper.Authorized("BA");
                            if (!qx)
                            {
                                return;
                            }
                            using (var frmgoods = new FrmNewReturnGoods(BizLocalSystem.RetMoenyToSheet))
                            {
                                frmgoods.StartPosition = FormStartPosition.CenterScreen;
                                frmgoods.ShowInTaskbar = false;
                                frmgoods.ShowDialog();
                            }
                            break;
                        }

                        // RetMoenyToSheet values "0" and "1" use the permission-checked return
                        // flow. Any other value opens a plain FrmReturnGoods with no permission
                        // check and no change to sellWay, then resets the sale.
                        if (BizLocalSystem.RetMoenyToSheet == "0" || BizLocalSystem.RetMoenyToSheet == "1")
                        {
                            qx = AuthOper.Authorized("BA");
                            if (!qx)
                            {
                                return;
                            }
                            // The mode is switched to NoRetOrderRefund on both the sale card and
                            // the form before the dialog opens, so rows added through AddRetItem
                            // are treated as return rows.
                            SaleCard.sellWay = sellWay = SellWay.NoRetOrderRefund;
                            uSaleCardHead1.MianSheetno = "退货单:";
                            uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                            using (FrmReturnGoods frmReturnGoods = new FrmReturnGoods(BizLocalSystem.RetMoenyToSheet))
                            {
                                frmReturnGoods.TopMost = true;
                                frmReturnGoods.AddRetItem += new Action<List<pos_detail>, vip_infoResult, string>(AddRetItem);
                                frmReturnGoods.ShowDialog();
                                // After the dialog closes, its isNoPayRet is copied to both the
                                // sale card and the form together with the original sheet number.
                                // A return that is not a no-payment return resets the sale.
                                SaleCard.isNoPayRet = isNoPayRet = frmReturnGoods.isNoPayRet;
                                this.orgsheetNo = frmReturnGoods.orgSheetNo;
                                if (!frmReturnGoods.isNoPayRet)
                                {
                                    ResetSale(0);
                                }
                            }
                        }
                        else
                        {
                            dialogFrom(new FrmReturnGoods());
                            ResetSale(0);
                        }
                        break;
                    // Opens the shift-start dialog under permission "A3", then refreshes the
                    // function grid style, which may depend on the shift state.
                    case ChildrenFrm.DealNow:
                        qx = AuthOper.Authorized("A3");
                        if (qx)
                        {
                            dialogFrom(new FrmDealNow());
                            GetFunCGridStyle();
                        }
                        break;
                    // Shift handover. It runs the data-clear gate, needs permission "A3" and
                    // refuses while a sale is open.
                    case ChildrenFrm.DealOff:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        qx = AuthOper.Authorized("A3");
                        if (qx)
                        {
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班");
                                return;
                            }
                            // With no shift number yet, the handover turns into opening a shift
                            // with FrmDealNow.
                            if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                                dialogFrom(new FrmDealNow());
                            else
                            {
                                // workAmt starts at 0 and stays there unless the cash-count step
                                // below runs and returns OK.
                                string posMang = BizSystem.GetValue(Model.SysIds.posInFetchNoExit);
                                Decimal workAmt = 0;
                                // If the posInFetchNoExit setting is empty or "1", any held sale
                                // (GetFetchCount > 0) blocks the handover. Any other value lets
                                // held sales carry over.
                                if (string.IsNullOrEmpty(posMang) || posMang == "1")
                                {
                                    BizSale bizsale = new BizSale();
                                    int count = bizsale.GetFetchCount();
                                    if (count > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班");
                                        return;
                                    }
                                }
                                if (isSale())
                                {
                                    MessageBoxEx.Show(this, "有未结算的数据，不能交班");
                                    return;
                                }
                                // With IsUploadData on, pending data is uploaded through
                                // FrmUpdata(true) before the handover dialog.
                                if (SysPara.Instance.setupOpSet.IsUploadData)
                                    dialogFrom(new FrmUpdata(true));

                                
                                // When IsPOSMangJiaoBan is "1", the cashier must count the cash
                                // first. Permission "AB" only controls whether the cash drawer
                                // opens. FrmInputCash is shown either way.
                                string yiBaoBoss = BizSystem.GetValue(Model.SysIds.IsPOSMangJiaoBan);
                                if (yiBaoBoss == "1")
                                {
                                    try
                                    {
                                        qx = AuthOper.Authorized("AB");
                                        if (qx)
                                        {
                                            string error = "";
                                            // A failed drawer open is logged and shown, but the
                                            // cash count still goes ahead.
                                            if (!Cashbox.Open(ref error))
                                            {
                                                BizLog.AddLog(new pos_log()
                                                {
                                                    oper_type = Utils.ToStringEx((int)PosLogType.OpenMoenyBox),
                                                    oper_txt = "打开钱箱失败，失败原因：" + error
                                                });
                                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + error);
                                            }
                                        }
                                        using (FrmInputCash frm = new FrmInputCash())
                                        {
                                            // OK supplies the counted amount. Cancel returns and
                                            // abandons the whole handover.
                                            if (frm.ShowDialog() == DialogResult.OK)
                                            {
                                                workAmt = frm.workAmt;
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                    }catch(Exception exp)
                                    {
                                        Log.WriteLog(this.GetType(), exp);
                                    }
                                }
                                
                                // IsPrintFullNameOfDeal picks FrmDealOffNew. Otherwise FrmDealOff1
                                // is used with the same workAmt. The break after this branch keeps
                                // both from running.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintFullNameOfDeal == true)
                                {
                                    using (FrmDealOffNew frmDealOff = new FrmDealOffNew(workAmt))
                                    {
                                        frmDealOff.TopMost = true;
                                        if (frmDealOff.ShowDialog() == DialogResult.OK)
                                        {
                                            // Cleared before the shutdown prompt or restart, so
                                            // the close that follows does not raise the form's own
                                            // confirmation.
                                            isShowDialog = false;
                                            if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                            {
                                                // The dialog offers OK/Cancel buttons; MessageBoxEx
                                                // reports its OK button as Yes.
                                                if (MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                                {
                                                    // shutdown.exe with "-s -t 0" powers Windows off
                                                    // with no delay. The return skips
                                                    // RestartApplication.
                                                    System.Diagnostics.Process.Start("shutdown.exe", "-s -t 0");
                                                    return;
                                                }
                                            }
                                            // Without a shutdown, the application restarts so the
                                            // next shift starts from a fresh process.
                                            RestartApplication();
                                        }
                                    }
                                    break;
                                }
                                // FrmDealOff1 path. It follows the same OK handling, optional
                                // shutdown prompt and restart as the full-name path above.
                                using (FrmDealOff1 frmDealOff = new FrmDealOff1(workAmt))
                                {
                                    frmDealOff.TopMost = true;
                                    if (frmDealOff.ShowDialog() == DialogResult.OK)
                                    {
                                        isShowDialog = false;
                                        if (SysPara.Instance.setupOpSet.IsDealOffShutDownWin)
                                        {
                                            if (MessageBoxEx.Show(this, "是否交班后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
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
                        break;
                    // Locks the cashier screen through LockWin.
                    case ChildrenFrm.FrmLock:
                        LockWin();
                        break;
                    case ChildrenFrm.FrmReturn:

                        // Goods return through RetrunGs under permission "AD", then a grid style
                        // refresh.
                        qx = AuthOper.Authorized("AD");
                        if (qx)
                        {
                            RetrunGs();
                            GetFunCGridStyle();
                        }
                        break;

                    // Data download. It needs online mode and no open sale, because the caches
                    // below are rebuilt and the sale is reset afterwards.
                    case ChildrenFrm.DownLoad:
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据");
                            return;
                        }
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再下载数据！");
                            return;
                        }
                        // The second argument is passed as true to dialogFrom only here and in no
                        // other case.
                        dialogFrom(new FrmDownData(),true);
                        // After the download, the data cache, cookies and local system values are
                        // cleared or refreshed, so later reads pick up the new data instead of
                        // stale copies.
                        DataCache.DelCache("");
                        BizCookies.Clear();
                        BizLocalSystem.Refresh();

                        //下载供应
                        Task.Factory.StartNew(() =>
                        {
                            // Supplier data is loaded on a background task that is not awaited.
                            // The case goes on at once, and exceptions thrown inside the task are
                            // not seen by this method's catch.
                            BizSup.GetLoadDown();
                        });

                        // With IsAllCookies on, cookie data is loaded again. Payment info is
                        // fetched again before the sale is reset.
                        if (SysPara.Instance.setupOpSet.IsAllCookies)
                            BizCookiesData.LoadCookies();
                        SysPara.VPayInfo = BizPay.GetPayInfo();
                        ResetSale(0);
                        
                        // Class buttons, header and special-give list are rebuilt from the
                        // downloaded data.
                        userItemCls1.BindMainClsInfo();
                        uSaleCardHead1.Invalidate();

                        BizSpecGiveInstance.Instance.LoadSpecGiveList();

                        break;
                    // Opens the upload dialog with no arguments, unlike the handover path, which
                    // passes true.
                    case ChildrenFrm.Updata:
                        dialogFrom(new FrmUpdata());
                        break;
                    // Opens the web management site. picChangeWin_Click runs first, then the URL
                    // is chosen by trade: ZhiYingBaoPos uses zhySvrUrl, DBabyPos uses dBabySvrUrl,
                    // and every other trade uses webSvrUrl.
                    case ChildrenFrm.OpenMgr:
                        picChangeWin_Click(null, null);
                        if (SysPara.Trade == PosTrade.ZhiYingBaoPos)
                            MILELOR.Utility.UtilityHandler.OpenWebMgr(SysPara.zhySvrUrl);
                        else if (SysPara.Trade == PosTrade.DBabyPos)
                            MILELOR.Utility.UtilityHandler.OpenWebMgr(SysPara.dBabySvrUrl);
                        else
                            MILELOR.Utility.UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                    // Points exchange. It runs the data-clear gate and also needs an open shift
                    // (non-blank DealNo).
                    case ChildrenFrm.ScoeExchange:

                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
                            return;
                        }
                        dialogFrom(new FrmSoreExchange());
                        break;
                    // Item info. The form is built before permission "AH" is checked, and the
                    // using block disposes it on the early return.
                    case ChildrenFrm.BiItemInfo:
                        using (FrmItemInfo frmItem = new FrmItemInfo())
                        {
                            qx = AuthOper.Authorized("AH");
                            if (!qx)
                            {
                                return;
                            }
                            frmItem.TopMost = true;
                            // Picking an item in the dialog calls SechItem with the item and six
                            // more values (a decimal and five flags), so the item is added while
                            // the dialog is still open.
                            frmItem.SelectItem += new Action<bi_itemparam, decimal, bool, bool, bool, bool, bool>(SechItem);
                            frmItem.ShowDialog();
                        }
                        break;
                    // Manual cash drawer open under permission "AB". The outcome is logged under
                    // OpenMoenyBox in both cases and echoed to the video overlay when that is
                    // enabled.
                    case ChildrenFrm.OpenMoenyBox:
                        qx = AuthOper.Authorized("AB");
                        if (!qx)
                        {
                            return;
                        }
                        string error1 = string.Empty;
                        // Cashbox.Open reports failure through its return value and puts the
                        // reason in error1. Only failures are shown to the cashier. A success is
                        // just logged.
                        if (!Cashbox.Open(ref error1))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + error1);
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)PosLogType.OpenMoenyBox),
                                oper_txt = "打开钱箱失败，失败原因：" + error1
                            });
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                MILELOR.Cloud.POS.Device.DJVideo djvideo = new MILELOR.Cloud.POS.Device.DJVideo();
                                string txt = string.Format("打开钱箱失败,失败原因:{0}", error1);
                                txt = djvideo.PaddingCenter(txt, 40);
                                List<string> listVideoTxt = new List<string>();
                                listVideoTxt.Add(txt);
                                djvideo.SendVideoMsg(Utils.ToStringEx((int)PosLogType.OpenMoenyBox), listVideoTxt);
                            }
                        }
                        else
                        {
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)PosLogType.OpenMoenyBox),
                                oper_txt = "打开钱箱成功"
                            });
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                MILELOR.Cloud.POS.Device.DJVideo djvideo = new MILELOR.Cloud.POS.Device.DJVideo();
                                string txt = string.Format("打开钱箱成功");
                                txt = djvideo.PaddingCenter(txt, 40);
                                List<string> listVideoTxt = new List<string>();
                                listVideoTxt.Add(txt);
                                djvideo.SendVideoMsg(Utils.ToStringEx((int)PosLogType.OpenMoenyBox), listVideoTxt);
                            }
                        }
                        break;
                    // Online-shop orders. The data-clear gate runs, then an open shift is
                    // required.
                    case ChildrenFrm.ShopOrder:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！");
                            return;
                        }
                        // orderDetail refers to the open dialog only while dialogFrom runs and is
                        // nulled afterwards, so other members can reach the form only during that
                        // time.
                        orderDetail = new FrmOrderDetail();
                        dialogFrom(orderDetail);
                        orderDetail = null;
                        // The sale sheet number is fetched again after the order dialog closes.
                        GetSaleSheetNo();
                        break;
                    // Opens the Alipay recharge form through dialogFrom, with no checks.
                    case ChildrenFrm.AliRecharge:
                        dialogFrom(new FrmCaiYangAli());
                        break;
                    // Opens the WeChat recharge form through dialogFrom, with no checks.
                    case ChildrenFrm.WeiXinRecharge:
                        dialogFrom(new FrmCaiYangWeiXin());
                        break;
                    // The stock-take tool, like the barcode and label tools below, is built from
                    // the same five values: softid, operId, BranchNo, the trade as a string, and
                    // Key.
                    case ChildrenFrm.PanDian:
                        MILELOR.Tools.FrmCheckNew frmCheck = new MILELOR.Tools.FrmCheckNew(
                                                        SysPara.softid,
                                                        SysPara.operId,
                                                        SysPara.BranchNo,
                                                        Utils.ToStringEx(SysPara.Trade),
                                                        SysPara.Key);
                        frmCheck.ShowDialog();
                        break;
                    case ChildrenFrm.Barcode:
                        MILELOR.Tools.FrmPrintBarCodeNew frmBarcode = new MILELOR.Tools.FrmPrintBarCodeNew(
                                                        SysPara.softid,
                                                        SysPara.operId,
                                                        SysPara.BranchNo,
                                                        Utils.ToStringEx(SysPara.Trade),
                                                        SysPara.Key);
                        frmBarcode.ShowDialog();
                        break;
                    case ChildrenFrm.LabelCode:
                        MILELOR.Tools.FrmPrintLabNew frmLabel = new MILELOR.Tools.FrmPrintLabNew(
                                                        SysPara.softid,
                                                        SysPara.operId,
                                                        SysPara.BranchNo,
                                                        Utils.ToStringEx(SysPara.Trade),
                                                        SysPara.Key);
                        frmLabel.ShowDialog();
                        break;
                    // Scale download. IsOpenPL picks the newer form FrmEbDownNew; otherwise
                    // FrmEbDown is used.
                    case ChildrenFrm.Weight:
                        if (SysPara.Instance.setupOpSet.IsOpenPL)
                        {
                            FrmEbDownNew frmEbDownNew = new FrmEbDownNew();
                            frmEbDownNew.ShowDialog();
                        }
                        else
                        {
                            FrmEbDown frmEbDown = new FrmEbDown();
                            frmEbDown.ShowDialog();
                        }
                        break;
                    // Shift history list, under permission "AQ".
                    case ChildrenFrm.DealOffQuery:
                        using (FrmDealOffList frmDeal = new FrmDealOffList())
                        {
                            qx = AuthOper.Authorized("AQ");
                            if (!qx)
                            {
                                return;
                            }
                            frmDeal.ShowDialog();
                        }
                        break;

                    // Member goods storage. Here the open-shift check comes before the data-clear
                    // gate, and permission "AZ" is checked last, inside the using block.
                    case ChildrenFrm.FrmVipStorIns:
                        if (String.IsNullOrWhiteSpace(SysPara.DealNo))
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
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        using (FrmVipStorInsNew frmVipStor = new FrmVipStorInsNew())
                        {
                            qx = AuthOper.Authorized("AZ");
                            if (!qx)
                            {
                                return;
                            }
                            frmVipStor.ShowDialog();
                        }
                        break;
                    // Taking stored goods back out. It has the same order of checks as storage,
                    // with permission "AX".
                    case ChildrenFrm.FrmVipStorOut:
                        if (String.IsNullOrWhiteSpace(SysPara.DealNo))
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
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        using (FrmVipStorOut frmVipStor = new FrmVipStorOut())
                        {
                            qx = AuthOper.Authorized("AX");
                            if (!qx)
                            {
                                return;
                            }
                            frmVipStor.ShowDialog();
                        }
                        break;
                    // Identity check for the current sheet. Only an OK result replaces poison with
                    // the dialog's posPoison.
                    case ChildrenFrm.FrmIdCheck:
                        using (FrmIdentification frmRemark = new FrmIdentification(sheetNo))
                        {
                            frmRemark.TopMost = true;
                            if (frmRemark.ShowDialog() == DialogResult.OK)
                            {
                                poison = frmRemark.posPoison;
                            }
                        }
                        break;
                    case ChildrenFrm.FrmRetrive:
                        using (FrmRetriveGoods frmRetrive = new FrmRetriveGoods())
                        {
                            frmRetrive.ShowDialog();
                        }
                        break;
                    // Start an order (Order mode). isClearNfc is set first, so it stays true even
                    // when a later check refuses the action.
                    case ChildrenFrm.FrmOrderGoods:
                        isClearNfc = true;
                        if (SysPara.IsExercisePay == true)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        // Permission "BC" is checked before the data-clear gate. Take mode, an
                        // open sale and offline mode each block the action afterwards.
                        qx = AuthOper.Authorized("BC");
                        if (!qx)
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
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        if (sellWay == SellWay.Take)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再订货！");
                            return;
                        }
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再订货！");
                            return;
                        }
                        // The data-clear gate only talks to the server when online, so offline
                        // mode is refused separately here.
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能订货,请知悉！");
                            return;
                        }

                        // Switching into Order mode fetches a new order sheet number through
                        // GetYDSheetNo and shows the red "订货单:" header. If Order mode is already
                        // on, nothing changes.
                        if (sellWay != SellWay.Order)
                        {
                            SaleCard.sellWay = sellWay = SellWay.Order;
                            GetYDSheetNo();
                            uSaleCardHead1.MianSheetno = "订货单:";
                            uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }
                        break;
                    // Pick-up of ordered goods. The checks run in this order: practice mode,
                    // permission "BD", the data-clear gate, an open shift, no open sale, then
                    // online mode.
                    case ChildrenFrm.FrmPickUpGoods:
                        if (SysPara.IsExercisePay == true)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        qx = AuthOper.Authorized("BD");
                        if (!qx)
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
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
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
                        // Take mode is set before the dialog opens, so order rows added through
                        // AddOrderItem land in a pick-up sheet.
                        if (sellWay != SellWay.Take)
                        {
                            sellWay = SellWay.Take;
                            uSaleCardHead1.MianSheetno = "提货单:";
                            uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }
                        using (FrmPickUpGoods frmPickUpGoods = new FrmPickUpGoods(sheetNo))
                        {
                            frmPickUpGoods.TopMost = true;
                            frmPickUpGoods.AddOrderItem += new Action<List<pos_detail>, vip_infoResult, pos_masterorderResult>(AddOrderItem);
                            if (frmPickUpGoods.ShowDialog() == DialogResult.OK)
                            {
                                // isEdit turns the pick-up into editing the original order.
                                // ydSheetNo takes the order's sheet number, the mode goes back to
                                // Order on both the card and the form, and the header shows that
                                // number.
                                if (frmPickUpGoods.isEdit)
                                {
                                    ydSheetNo = frmPickUpGoods.orgSheetNo;
                                    SaleCard.sellWay = sellWay = SellWay.Order;
                                    uSaleCardHead1.MianSheetno = "订货单:";
                                    uSaleCardHead1.SheetNo = ydSheetNo;
                                }
                                else
                                {
                                    // A normal pick-up records the original order sheet number
                                    // instead.
                                    orgsheetNo = frmPickUpGoods.orgSheetNo;
                                }
                                // Payments already made on the order are carried into the pick-up
                                // through payList.
                                payList = frmPickUpGoods.payList;
                            }
                            else
                            {
                                // Cancelling the pick-up resets the sale, so it does not stay in
                                // Take mode with no rows.
                                ResetSale(0);
                            }
                        }
                        break;
                    // Exchange purchase. It runs after practice mode, permission "BE", the
                    // data-clear gate and open-shift checks.
                    case ChildrenFrm.FrmChangeGoods:
                        if (SysPara.IsExercisePay == true)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        qx = AuthOper.Authorized("BE");
                        if (!qx)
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
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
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
                        // Take and ExChange modes always block. An open sale blocks only in plain
                        // Sale mode, so existing rows in other modes do not stop the exchange.
                        if (sellWay == SellWay.Take)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！");
                            return;
                        }
                        if (sellWay == SellWay.ExChange)
                        {
                            MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！");
                            return;
                        }
                        if (isSale() && sellWay == SellWay.Sale)
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！");
                            return;
                        }
                        // The dialog gets the current sheet number and salesperson id.
                        using (FrmChangeGoods frmChangeGoods = new FrmChangeGoods(sheetNo, saleManId))
                        {
                            if (frmChangeGoods.ShowDialog() == DialogResult.OK)
                            {
                                // On OK the mode becomes ExChange with a red "换购单:" header. If
                                // ExChange is already on, the header stays as it is.
                                if (sellWay != SellWay.ExChange)
                                {
                                    SaleCard.sellWay = sellWay = SellWay.ExChange;
                                    uSaleCardHead1.MianSheetno = "换购单:";
                                    uSaleCardHead1.lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                                }
                                // If the original order had a member, that member is looked up
                                // again by exact member number.
                                if (!string.IsNullOrWhiteSpace(frmChangeGoods.OrgOrderVipNo))
                                {
                                    // This local vipInfo hides the form field of the same name; it
                                    // only holds the lookup result.
                                    vip_infoResult vipInfo = null;
                                    BizVipInfo vipbll = new BizVipInfo();
                                    Result result = vipbll.Select(new SechParam()
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = frmChangeGoods.OrgOrderVipNo
                                    });
                                    // oResult is turned into a string and parsed as a JSON list.
                                    // Only the first match is used, and an empty list leaves
                                    // vipInfo null.
                                    if (result.bResult && result.oResult != null)
                                    {
                                        List<vip_infoResult> vipInfos = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(result.oResult));
                                        if (vipInfos != null)
                                            vipInfo = vipInfos.FirstOrDefault();
                                    }
                                    if (vipInfo != null)
                                    {
                                        // The member name is written onto every exchanged row
                                        // before SetVipInfo attaches the member to the sale.
                                        foreach (var item in frmChangeGoods.changeItem)
                                        {
                                            item.vip_name = vipInfo.vip_name;
                                        }
                                        SetVipInfo(vipInfo);
                                    }
                                }
                                // The exchanged rows, total amount and original sheet number are
                                // copied from the dialog, whether or not a member was found.
                                cPosDetail = frmChangeGoods.changeItem;
                                totalAmt = frmChangeGoods.totalAmt;
                                orgsheetNo = frmChangeGoods.orgSheetNo;
                            }
                        }
                        break;
                    // Price adjustment. It runs the data-clear gate, refuses during a sale and
                    // needs permission "BB".
                    case ChildrenFrm.FrmChangePrice:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再进行商品调价！");
                            return;
                        }
                        qx = AuthOper.Authorized("BB");
                        if (!qx)
                        {
                            return;
                        }
                        FrmAdjustPrice frmAdjustPrice = new FrmAdjustPrice();
                        if (frmAdjustPrice.ShowDialog() == DialogResult.OK)
                        {
                            // A successful adjustment clears the data cache and rebuilds the class
                            // buttons, so the new prices are read fresh.
                            DataCache.DelCache("");
                            userItemCls1.BindMainClsInfo();
                            // If a class button is still checked, its subclasses are reloaded from
                            // page 1 so the item grid shows the new prices. With no checked
                            // button, only the class list is rebuilt.
                            BtnStateCls btnstate = userItemCls1.penItemCls.Controls.OfType<BtnStateCls>().FirstOrDefault(x => x.Checked == true);
                            if (btnstate != null)
                                userItemCls1.GetItemSubClsInfo(new bi_clsparam() { parentNo = Utils.ToStringEx(btnstate.Tag), pageIndex = 1 });
                        }
                        break;
                    // New goods entry. Permission "BJ" is checked before the data-clear gate.
                    case ChildrenFrm.FrmNewGoods:
                        qx = AuthOper.Authorized("BJ");
                        if (!qx) return;
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        using (FrmNewGoods frmGoods = new FrmNewGoods())
                        {
                            frmGoods.ShowDialog();
                        }
                        break;
                    // Gift tokens under permission "AY". isListen is cleared again inside the
                    // using block.
                    case ChildrenFrm.FrmLqPublic:
                        using (FrmGiftToken frmGift = new FrmGiftToken())
                        {
                            isListen = false;
                            qx = AuthOper.Authorized("AY");
                            if (!qx)
                            {
                                return;
                            }
                            frmGift.ShowDialog();
                        }
                        break;
                    // Opens FrmHelper with the argument false.
                    case ChildrenFrm.FrmHelp:
                        using (FrmHelper frmHelper = new FrmHelper(false))
                        {
                            frmHelper.ShowDialog();
                        }
                        break;
                    // These choices reuse the main form's button handlers with null sender and
                    // event args, so they behave the same as clicking those buttons.
                    case ChildrenFrm.FrmDiscount:
                        btnDiscount_Click(null, null);
                        break;
                    case ChildrenFrm.FrmChange:
                        btnChange_Click(null, null);
                        break;
                    case ChildrenFrm.FrmSave:
                        btnSaveSale_Click(null, null);
                        break;
                    // Member entry. It runs the data-clear gate, then the member button handler.
                    case ChildrenFrm.FrmVip:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        btnVip_Click(null, null);
                        break;
                    case ChildrenFrm.FrmGive:
                        btnGive_Click(null, null);
                        break;
                    // Fast member payment. It needs the member network, an open sale in Sale mode
                    // and the payment-way code "200" enabled, each checked in turn.
                    case ChildrenFrm.FrmInputVipNo:
                        if (SysPara.ServerDataClear)
                        {
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                        if (SysPara.Net)
                        {
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        if (!SysPara.VipNet)
                        {
                            MessageBoxEx.Show(this, "会员网络不通！！");
                            return;
                        }
                        // Refused unless a sale is open and the mode is plain Sale. Order, Take
                        // and the other modes cannot use this shortcut.
                        if (!isSale() || sellWay != SellWay.Sale)
                        {
                            MessageBoxEx.Show(this, "请先销售！");
                            return;
                        }
                        if (!BizCommon.GetPosPayWayIsUse("200"))
                        {
                            MessageBoxEx.Show(this, "未开启储值卡支付！");
                            return;
                        }
                        using (FrmInputVipNo FrmVipNoPay = new Pub.FrmInputVipNo())
                        {
                            // The current member is passed in. The dialog reports back through
                            // frm_GetVipNo (member prices) and frm_SetVipNo (member info).
                            FrmVipNoPay.vipInfo = vipInfo;
                            FrmVipNoPay.GetVipPrice += new Action<vip_infoResult>(frm_GetVipNo);
                            FrmVipNoPay.SetVipInfo += new Action<vip_infoResult>(frm_SetVipNo);
                            FrmVipNoPay.ShowDialog();
                            // On OK, isFastVipPay is set before the pay handler runs, so the
                            // payment takes the fast member path.
                            if (FrmVipNoPay.DialogResult == DialogResult.OK)
                            {
                                isFastVipPay = true;
                                bntPay_Click(null, null);
                            }
                        }
                        break;
                    // Adds a remark to the current item through AddItemReMark.
                    case ChildrenFrm.FrmItemRemark:
                        AddItemReMark();
                        break;
                    // Shift download. On OK, the dialog's isShowDialog is copied before
                    // Application.Restart, which closes and restarts the process.
                    case ChildrenFrm.DealDown:
                        using (FrmDealDown frmDealDown = new FrmDealDown())
                        {
                            if (frmDealDown.ShowDialog() == DialogResult.OK)
                            {
                                isShowDialog = frmDealDown.isShowDialog;
                                System.Windows.Forms.Application.Restart();
                            }
                        }
                        break;
                    // By De Morgan, the negated conjunction is true exactly when the trade is
                    // ShangHe, Cloth or Catering. With the Retail test, the toggle works for those
                    // four trades. For example, Cloth makes the inner conjunction false, its
                    // negation true, and the flag flips. Any other trade leaves the flag as it is.
                    case ChildrenFrm.PrintInvoinceQrCode:
                        if (!(SysPara.Trade != PosTrade.ShangHe &&
                            SysPara.Trade != PosTrade.Cloth &&
                            SysPara.Trade != PosTrade.Catering) ||
                            SysPara.Trade == PosTrade.Retail)
                        {
                            // The flag is flipped on the form and copied to the sale card, then
                            // the detail panel is repainted to show the new state.
                            isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                            SaleCard.isPrintInvoinceQrCode = isPrintInvoinceQrCode;
                            SaleCard.pnlSaleDetail.Refresh();
                        }
                        break;
                    // Only when that API is enabled. The current vipinfo_DalneNia is passed in and
                    // replaced only on OK.
                    case ChildrenFrm.VipInfoDalneNia:
                        if (BizSystem.IsEnableDalneNiaApi())
                        {
                            using (FrmVipInfoDalneNia frmDalneNiaVipInfo = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                            {
                                isListen = false;
                                if (frmDalneNiaVipInfo.ShowDialog() == DialogResult.OK)
                                {
                                    vipinfo_DalneNia = frmDalneNiaVipInfo.vipInfoDalneNia;
                                }
                            };
                        }
                        break;
                    // Deletes the selected row through the sale card.
                    case ChildrenFrm.DelItem:
                        SaleCard.Delete();
                        break;
                    case ChildrenFrm.BSFunc:
                        // A non-blank return value is a message for the cashier. A blank one means
                        // nothing to show.
                        string retMsg = BizCommon.OpenBSFunc();
                        if (!string.IsNullOrWhiteSpace(retMsg))
                        {
                            MessageBoxEx.Show(this, retMsg);
                        }
                        break;
                    // Runs the zero-code item button handler with null sender and args.
                    case ChildrenFrm.ZoreCode:
                        btnZoreCodeItem_Click(null, null);
                        break;
                    // Adds a remark to the sheet through AddReMark.
                    case ChildrenFrm.AddReMark:
                        AddReMark();
                        break;
                    // Purchase inbound. When BizConfig.AllowOpen("BuyInbound") is false, the
                    // action returns silently. After that come the practice-mode block and the
                    // data-clear gate.
                    case ChildrenFrm.BuyInBound:
                        bool isEnableBuyInbound = BizConfig.AllowOpen("BuyInbound");
                        if (!isEnableBuyInbound) return;
                        if (SysPara.IsExercisePay == true)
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
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        using (FrmBuyInbound frmBuyInbound = new FrmBuyInbound())
                        {
                            frmBuyInbound.ShowDialog();
                        }
                        break;
                    // Purchase outbound. It follows the same order of checks, keyed on
                    // "BuyOutbound".
                    case ChildrenFrm.BuyOutBound:
                        bool isEnableBuyOutbound = BizConfig.AllowOpen("BuyOutbound");
                        if (!isEnableBuyOutbound) return;
                        if (SysPara.IsExercisePay == true)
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
                            DataClearResult dataClearResult = BizUpdata.IsDataClear();
                            if (dataClearResult != null)
                            {
                                if (dataClearResult.IsDataClear == true && dataClearResult.IsClearAll == true)
                                {
                                    SysPara.ServerDataClear = true;
                                    SysPara.ServerDataClearMsg = dataClearResult.errMsg;
                                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                                    return;
                                }
                            }
                        }
                        using (FrmBuyOutbound frmBuyOutbound = new FrmBuyOutbound())
                        {
                            frmBuyOutbound.ShowDialog();
                        }
                        break;
                    // V-pay order lookup. VPayOrder gets a VPayParam built with 0 and the bwPayVer
                    // from the cached payment info. A null result or any ret_code other than "1"
                    // leaves the sale untouched.
                    case ChildrenFrm.VPayOrder:
                        VPayParam payParam = new VPayParam(0);
                        PayResultNew vCodeReslut = vPayController.VPayOrder(payParam, SysPara.VPayInfo.bwPayVer);
                        if (vCodeReslut == null) return;
                        if (vCodeReslut.ret_code == "1")
                        {
                            // pay_amt is divided by 100 before comparison and storage, so "1250"
                            // becomes 12.50.
                            Decimal pay_amt = Utils.ToDecimal(vCodeReslut.pay_amt) / 100.0m;
                            string oldSheetNo = string.Empty;
                            // If the payment was already settled on a sheet, the sheet number is
                            // shown and no payment is applied.
                            if (bizSale.ExistsVPay(out oldSheetNo, vCodeReslut.order_no, pay_amt))
                            {
                                MessageBoxEx.Show(this, "付款单号：" + vCodeReslut.order_no + "\r\n在销售单号:" + oldSheetNo + "已结账");
                            }
                            else
                            {
                                // If the payment is recorded against an unsettled sheet other than
                                // the current one, the cashier must confirm, with No as the
                                // default button. Yes moves the record to the current sheet
                                // through UpdateVpaySheet. No returns without paying.
                                if (bizSale.ExistsVPaySheet(out oldSheetNo, vCodeReslut.order_no, pay_amt))
                                {
                                    if (sheetNo != oldSheetNo)
                                    {
                                        if (MessageBoxEx.ShowQuestion(this, "付款单号：" + vCodeReslut.order_no + "的销售单号:" + oldSheetNo + "和当前销售单号:" + sheetNo + "不匹配,是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            return;
                                        }
                                        bizSale.UpdateVpaySheet(sheetNo, vCodeReslut.order_no);
                                    }
                                }
                                else
                                {
                                    // A payment not recorded anywhere is recorded first, then
                                    // applied to the sale by Pay.
                                    DoAddVPayInfo(pay_amt, vCodeReslut);
                                }
                                this.Pay(vCodeReslut);
                            }

                        }
                        break;
                    // Opens the FrmPrintZKM print form, blocked in practice mode.
                    case ChildrenFrm.PrintZKM:
                        if (SysPara.IsExercisePay == true)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！");
                            return;
                        }
                        using (FrmPrintZKM frmPrintZKM = new FrmPrintZKM())
                        {
                            frmPrintZKM.ShowDialog();
                        }
                        break;
                    // Day report. When BizConfig.AllowOpen("DayPrint") is false, it returns
                    // silently.
                    case ChildrenFrm.DayReport:
                        bool isEnableDayReport = BizConfig.AllowOpen("DayPrint");
                        if (!isEnableDayReport) return;
                        using (FrmDayReport frmDayReport = new FrmDayReport())
                        {
                            frmDayReport.ShowDialog();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the FrmMain type. Only an inner exception whose message
                // ends with the 99999 serial-limit text is also shown to the cashier; every other
                // error is only logged.
                Log.WriteLog(typeof(FrmMain), ex);
                if (ex.InnerException != null)
                {
                    if (Utils.ToStringEx(ex.InnerException.Message, true) != ""
                        && ex.InnerException.Message.EndsWith("超过最大流水99999"))
                    {
                        MessageBoxEx.Show(this, ex.InnerException.Message + ",已严重影响程序的稳定，请查证!");
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early returns. With IsCtrlHomeTray on, a
                // global keyboard hook is created only if none exists, so repeated calls do not
                // stack handlers.
                if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                {
                    if (actHook == null)
                    {
                        try
                        {
                            // If the hook constructor throws, the error is swallowed, actHook
                            // stays null and IsKeyBoardHook keeps its old value. The next call to
                            // this method tries again.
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
                    if (actHook != null)
                    {
                        // Unsubscribing with a new delegate works because delegates compare equal
                        // when they have the same target and method. The hook is then dropped, so
                        // a later call with the setting on creates a fresh one.
                        actHook.KeyDown -= new KeyEventHandler(actHook_KeyDown);
                        IsKeyBoardHook = false;

                        actHook = null;
                    }
                }
            }
        }
    }
}
