/*
 * Handles the main form's "more" menu: ShowMoreFrm takes a ChildrenFrm value and runs the matching
 * action. Most actions check a permission through AuthOper.Authorized and test the sale state,
 * whether a shift is open (SysPara.DealNo) and whether the network is up, before opening a modal
 * form. After the form closes, its results are copied back into shared fields such as sellWay,
 * orgsheetNo, payList, vipInfo and the sheet-number label. SetVipInfo and frm_GetVipNo load a
 * member into those fields and labels, log the balance before the purchase and update the customer
 * display; frm_GetVipNo also reprices the current sale behind a wait form. dialogFrom is the
 * shared helper that checks the form's own Tag as a permission code, then shows the form centred
 * and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using System.Diagnostics;
using MILELOR.Cloud.POS.Device;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility.BWSimpleCache;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 更多菜单
        //执行弹窗
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {
            // isAuthor is shared by every case. It holds the result of whichever permission check
            // that case runs.
            bool isAuthor = false;
            // Listening is switched off before any case runs, and this method never switches it
            // back on.
            isListen = false;
            // Any exception thrown by a case is caught and logged at the bottom of the method and
            // is not rethrown. The action simply stops at the step that failed, and any mode or
            // label changes made before that step stay in place.
            try
            {
                // Holds the checked category button. The download case uses it to reload that
                // category's subcategories after new data arrives.
                BtnState state;
                // The three tool forms are declared before the switch because each one is assigned
                // in a separate case (PanDian, Barcode, LabelCode).
                MILELOR.Tools.FrmCheckNew frm = null;
                MILELOR.Tools.FrmPrintbarCode Printbarcad = null;
                MILELOR.Tools.FrmPrintLabNew FrmPrintLab = null;
                switch (childrenfrm)
                {
                    case ChildrenFrm.FrmSaleMan:
                        //设置营业员
                        AddSaleItemSaleMan(paenEx?.itemInfo, false);
                        break;
                    case ChildrenFrm.FrmStock:
                        dialogFrom(new FrmStockQuery(), true);
                        break;
                    case ChildrenFrm.FrmSale:
                        // The form is created before the permission check because its Tag supplies
                        // the permission code. The using block disposes it even when the check
                        // fails and the method returns early.
                        using (FrmNewSaleQuery frmSQ = new FrmNewSaleQuery(isSale(), sellWay))
                        {
                            // The Tag is lower-cased before the check here, while dialogFrom
                            // passes the Tag as it is.
                            isAuthor = AuthOper.Authorized(frmSQ.Tag.ToStringEx().ToLower());
                            if (!isAuthor)
                            {
                                return;
                            }
                            frmSQ.TopMost = true;
                            // The lambda drops the dialog's isRet flag and always forwards the
                            // details and member to AddRetItem with an empty third argument.
                            frmSQ.AddSaleItem += (details, vip, isRet) => AddRetItem(details, vip, "");
                            frmSQ.ShowDialog();
                            // orgsheetNo is read back however the dialog was closed, so a
                            // cancelled query still overwrites it with whatever the form holds.
                            orgsheetNo = frmSQ.orgSheetNo;
                        }
                        break;
                    case ChildrenFrm.FrmSetup:
                        using (MILELOR.Cloud.POS.Pub.FrmSetupNew frmSetup = new MILELOR.Cloud.POS.Pub.FrmSetupNew())
                        {
                            isAuthor = MILELOR.Cloud.POS.Pub.AuthOper.Authorized(frmSetup.Tag.ToStringEx().ToLower());
                            if (!isAuthor)
                            {
                                return;
                            }
                            frmSetup.TopMost = false;
                            frmSetup.ShowDialog();

                        }
                        //设置更改完成后，刷新缓存
                        int cachePosMainStyle = AppPara.PosMainStyle;
                        SetupSet.Reload();
                        AppPara.PosMainStyle = cachePosMainStyle;
                        ReLayout();
                        // The customer display's item line is cleared when either the sale-detail
                        // display or the display itself (IsUserDis) is turned off. The member area
                        // follows the same two flags.
                        if (!setupSet.setupOpSet.Display_SaleDetail || !setupSet.setupOpSet.IsUserDis)
                        {
                            ShowDisplay.ShowDisplayItem(null, "0.00");
                        }
                        if (!setupSet.setupOpSet.DisPaly_VipInfo || !setupSet.setupOpSet.IsUserDis)
                        {
                            ShowDisplay.ShowDisVipInfo(null);
                        }
                        else
                        {
                            ShowDisplay.ShowDisVipInfo(vipInfo);
                        }
                        // A missing print set is replaced with a default object so that reading
                        // IsPrint below does not throw.
                        if (setupSet.setupPrintSet == null)
                            setupSet.setupPrintSet = new MILELOR.Cloud.POS.Model.SetupPrintSet();
                        if (setupSet != null)
                        {
                            if (setupSet.setupPrintSet.IsPrint)
                                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.printNew;
                            else
                                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprintNew;
                            // When the main window must stay on top, it becomes TopMost and
                            // _winlock starts with OnKeyPress as its handler. Otherwise _winlock
                            // is stopped.
                            if (setupSet.setupOpSet.IsMainTopMost)
                            {
                                this.TopMost = true;
                                _winlock.Start(_winlock.OnKeyPress);
                            }
                            else
                            {
                                _winlock.Stop();
                            }
                        }
                        //加载点击完设置后再次确认下是否要修改时间加载
                        BizTimeLoadInstance.Instance.ChangeInstanceState();

                        //设置完成后的单机自动更新设计
                        LoadAutoLoadTimer();
                        // The pnlJS panel is shown only when the IsSetNumFor1 option is on. This
                        // is re-evaluated after every settings change.
                        pnlJS.Visible = setupSet.setupOpSet.IsSetNumFor1;
                        break;
                    case ChildrenFrm.FrmVipQuery:
                        // While an order is being taken with a member already swiped, the member
                        // query is refused, so the order's member cannot be changed mid-order.
                        if (sellWay == SellWay.vipOrder)
                        {
                            if (vipInfo != null)
                            {
                                MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!", "", false);
                                return;
                            }
                        }
                        using (var frv = new FrmVipQuery())
                        {
                            frv.TopMost = true;
                            // The chosen member comes back through GetVipNo, which starts the
                            // repricing in frm_GetVipNo; cancel leaves the sale untouched.
                            frv.GetVipNo += frm_GetVipNo;
                            frv.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.ResetSale:
                        // Resetting the sale needs a fixed permission code rather than one taken
                        // from a form Tag.
                        isAuthor = AuthOper.Authorized("AM");
                        if (isAuthor)
                        {
                            ResetSale();
                        }
                        break;
                    case ChildrenFrm.FrmReturnGoods:
                        // A return is refused while items are on the current sale or goods are
                        // being picked up, so return lines never mix with a sale.
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "", false);
                            return;
                        }
                        if (sellWay == SellWay.pickGoods)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
                            return;
                        }
                        // The return setting is read fresh and cached in SysPara.retsys_val. A
                        // value of "0" or "1" takes the sheet-based return flow under its own
                        // permission. Any other value, including empty, opens FrmReturnGoods
                        // through dialogFrom and resets the sale afterwards.
                        string retsetVal = BizSystem.GetValue(SysIds.retMoenyToSheet, false);
                        SysPara.retsys_val = retsetVal;
                        if (retsetVal == "0" || retsetVal == "1")
                        {
                            isAuthor = AuthOper.Authorized("BA");
                            if (!isAuthor)
                            {
                                return;
                            }
                            // The mode and the red "return sheet" label are set before the dialog
                            // opens, so items that FrmReturnGoods adds through AddRetItem land in
                            // return mode.
                            sellWay = SellWay.retSheetNo;
                            lblMianSheetno.Text = "退货单:";
                            lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);

                            using (FrmReturnGoods frmRG = new FrmReturnGoods(retsetVal))
                            {
                                frmRG.TopMost = true;
                                frmRG.AddRetItem += AddRetItem;
                                frmRG.ShowDialog();
                                isNoPayRet = frmRG.isNoPayRet;
                                orgsheetNo = frmRG.orgSheetNo;
                                // The sale is reset after the dialog unless the form reports
                                // isNoPayRet. In that case the items added through AddRetItem stay
                                // on the main form, and orgsheetNo points at the original sheet.
                                if (!frmRG.isNoPayRet)
                                {
                                    ResetSale();
                                }
                            }
                        }
                        else
                        {
                            // In this path the permission comes from FrmReturnGoods' own Tag
                            // (checked in dialogFrom), not from the fixed code above.
                            dialogFrom(new FrmReturnGoods(), true);
                            ResetSale();
                        }
                        break;
                    case ChildrenFrm.DealNow:
                        isAuthor = AuthOper.Authorized("A3");
                        if (isAuthor)
                        {
                            // Opening a shift uses the same permission code as closing one.
                            dialogFrom(new FrmDealNow(), false);
                        }
                        break;
                    case ChildrenFrm.DealOff:
                        isAuthor = AuthOper.Authorized("A3");
                        if (isAuthor)
                        {
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班", "", false);
                                return;
                            }
                            // With no shift open (blank DealNo), choosing shift-off opens the
                            // shift-on form instead.
                            if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                                dialogFrom(new FrmDealNow(), false);
                            else
                            {
                                BizSale bs = new BizSale();
                                // Two separate settings can block shift-off when held sheets
                                // exist. HasGdNoDeal blocks only when it is "1". posInFetchNoExit
                                // blocks when it is empty or "1". For example, with HasGdNoDeal
                                // "0", posInFetchNoExit empty and 2 held sheets, the first check
                                // passes and the second one stops shift-off.
                                string HasGdNoParam = BizSystem.GetValue(SysIds.HasGdNoDeal, false);
                                if (HasGdNoParam == "1")
                                {
                                    int getCount = bs.GetFetchCount();
                                    if (getCount > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班", "", false);
                                        return;
                                    }
                                }
                                string posInFetchNoExitBizValue = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                                if (string.IsNullOrEmpty(posInFetchNoExitBizValue) || posInFetchNoExitBizValue == "1")
                                {
                                    int getCount = bs.GetFetchCount();
                                    if (getCount > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能退出系统", "", false);
                                        return;
                                    }
                                }
                                if (isSale())
                                {
                                    MessageBoxEx.Show(this, "有未结算的数据，不能交班", "", false);
                                    return;
                                }
                                // When IsUploadData is on, data is uploaded before the shift-off
                                // dialog opens. The true argument marks this as the shift-off
                                // upload.
                                if (setupSet.setupOpSet.IsUploadData)
                                {
                                    dialogFrom(new FrmUpdata(true), true);//默认交班上传
                                }
                                using (FrmDealOff1 frmdo = new FrmDealOff1())
                                {
                                    frmdo.TopMost = true;
                                    // The application restarts only when the shift-off dialog
                                    // returns OK. isShowDialog is cleared first; cancelling leaves
                                    // the shift open and the state unchanged.
                                    if (frmdo.ShowDialog() == DialogResult.OK)
                                    {
                                        isShowDialog = false;
                                        Application.Restart();
                                    }
                                }
                            }
                        }
                        break;
                    case ChildrenFrm.FrmLock:
                        LockWin();
                        break;
                    case ChildrenFrm.FrmReturn:
                        isAuthor = AuthOper.Authorized("AD");
                        if (isAuthor)
                        {
                            RetrunGs();
                        }
                        break;
                    case ChildrenFrm.DownLoad:
                        // Downloading needs network mode and an empty sale, because the sale is
                        // reset and the category panels are rebuilt afterwards.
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
                        // After the download, clsIndex goes back to 1. Root categories (parentNo
                        // "0", page 1) are rebound, the checked category's subcategories are
                        // reloaded, and the special-gift list is reloaded, so the screen shows the
                        // new data.
                        clsIndex = 1;
                        dialogFrom(new FrmDownData(), true);
                        ResetSale();
                        itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                        state = GetCheckedItemCls();
                        if (state != null)
                        {
                            GetItemSubClsInfo(new bi_clsparam() { parentNo = state.Tag.ToStringEx(), pageIndex = 1 });
                        }
                        LoadItemCls();
                        BizSpecGiveInstance.Instance.LoadSpecGiveList();
                        break;
                    case ChildrenFrm.Updata:
                        dialogFrom(new FrmUpdata(false), true);
                        break;
                    case ChildrenFrm.OpenMgr:
                        // The existing picChangeWin click handler runs with null arguments before
                        // the web management site at SysPara.webSvrUrl is opened.
                        picChangeWin_Click(null, null);
                        UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                    case ChildrenFrm.ScoeExchange:        
                        // Points exchange, mall orders, storing goods and picking up goods all
                        // require an open shift, meaning a non-blank DealNo.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能积分兑换！", "", false);
                            return;
                        }
                        dialogFrom(new FrmSoreExchange(), true);
                        break;
                    case ChildrenFrm.BiItemInfo:
                        using (FrmItemInfo frmItems = new FrmItemInfo())
                        {
                            isAuthor = AuthOper.Authorized("AH");
                            if (!isAuthor)
                            {
                                return;
                            }
                            // Only the first three arguments of SelectItem reach SechItem; the
                            // other four are ignored. Inside the lambda, the parameter named
                            // isSale hides the isSale method.
                            frmItems.SelectItem += (param, price, isSale, b2, b3, b4, b5) => SechItem(param, price, isSale);
                            frmItems.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmItemRemark:
                        AddItemReMark();
                        break;
                    case ChildrenFrm.OpenMoenyBox:
                        isAuthor = AuthOper.Authorized("AB");
                        if (!isAuthor)
                        {
                            return;
                        }
                        string errorMsg = string.Empty;
                        // Cashbox.Open reports why it failed through errorMsg. Success and failure
                        // are both logged under the OpenCash log type and sent to DJVideo with the
                        // same text.
                        if (!Cashbox.Open(ref errorMsg))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errorMsg, "", false);
                            BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log()
                            {
                                oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.OpenCash).ToStringEx(),
                                oper_txt = "打开钱箱失败，失败原因：" + errorMsg
                            });
                            DJVideo.SendVideoMsg(LogType.OpenCash, ("打开钱箱失败,失败原因:" + errorMsg), System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                        }
                        else
                        {
                            BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log()
                            {
                                oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.OpenCash).ToStringEx(),
                                oper_txt = "打开钱箱成功"
                            });
                            DJVideo.SendVideoMsg(LogType.OpenCash, ("打开钱箱成功"), System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                        }
                        break;
                    case ChildrenFrm.ShopOrder:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！", "", false);
                            return;
                        }
                        // orderDetail holds the mall order form only while its dialog is open and
                        // is cleared afterwards. The sale sheet number is then fetched again.
                        orderDetail = new FrmOrderDetail();
                        dialogFrom(orderDetail, true);
                        orderDetail = null;
                        GetSaleSheetNo();
                        break;
                    case ChildrenFrm.PanDian:
                        // The three tool forms are built with the same five values (softid,
                        // operId, branch, trade as a string, Key). None of these three cases runs
                        // a permission check here.
                        frm =
                        new MILELOR.Tools.FrmCheckNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        frm.ShowDialog();
                        break;
                    case ChildrenFrm.Barcode:
                        Printbarcad = new MILELOR.Tools.FrmPrintbarCode(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);

                        Printbarcad.ShowDialog();
                        break;
                    case ChildrenFrm.LabelCode:
                        FrmPrintLab = new MILELOR.Tools.FrmPrintLabNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        FrmPrintLab.ShowDialog();
                        break;
                    case ChildrenFrm.Weight:
                        // The IsOpenPL setting picks FrmEbDownNew. The break inside the if ends
                        // the case, so FrmEbDown opens only when the setting is off.
                        if (setupSet.setupOpSet.IsOpenPL)
                        {
                            FrmEbDownNew frmEbDown = new FrmEbDownNew();
                            frmEbDown.ShowDialog();
                            break;
                        }
                        FrmEbDown frmEb = new FrmEbDown();
                        frmEb.ShowDialog();
                        break;
                    case ChildrenFrm.DealOffQuery:

                        using (FrmDealOffList frml = new FrmDealOffList())
                        {
                            isAuthor = AuthOper.Authorized("AQ");
                            if (!isAuthor)
                            {
                                return;
                            }
                            frml.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmVipStorIns:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品暂存！", "", false);
                            return;
                        }
                        using (FrmVipStorInsNew frmVipIns = new FrmVipStorInsNew())
                        {
                            isAuthor = AuthOper.Authorized("AZ");
                            if (!isAuthor)
                            {
                                return;
                            }
                            frmVipIns.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmVipStorOut:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能商品取货！", "", false);
                            return;
                        }
                        using (FrmVipStorOut formVipOut = new FrmVipStorOut())
                        {
                            isAuthor = AuthOper.Authorized("AX");
                            if (!isAuthor)
                            {
                                return;
                            }
                            formVipOut.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmOrderGoods:
                        // isClearNfc is set before the permission check, so it stays true even
                        // when the operator is refused.
                        isClearNfc = true;
                        isAuthor = AuthOper.Authorized("BC");
                        if (!isAuthor)
                        {
                            return;
                        }
                        if (sellWay == SellWay.pickGoods)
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
                        // A new order sheet number is fetched only when switching into order mode.
                        // Choosing the menu again during an order keeps the current sheet.
                        if (sellWay != SellWay.vipOrder)
                        {
                            sellWay = SellWay.vipOrder;
                            GetYDSheetNo();
                            lblMianSheetno.Text = "订货单:";
                            lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }
                        break;
                    case ChildrenFrm.FrmPickUpGoods:
                        isAuthor = AuthOper.Authorized("BD");
                        if (!isAuthor)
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
                        // Pickup mode and its red label are set before the dialog. FrmPickUpGoods
                        // receives the current sheetNo, and the items it adds arrive through
                        // AddOrderItem.
                        if (sellWay != SellWay.pickGoods)
                        {
                            sellWay = SellWay.pickGoods;
                            lblMianSheetno.Text = "提货单:";
                            lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }

                        using (FrmPickUpGoods frmPUG = new FrmPickUpGoods(sheetNo))
                        {
                            frmPUG.TopMost = true;
                            frmPUG.AddOrderItem += AddOrderItem;
                            if (frmPUG.ShowDialog() == DialogResult.OK)
                            {

                                // On OK, isEdit means an existing order was opened for editing:
                                // its sheet number becomes ydSheetNo, the mode switches to order
                                // mode and the labels show that sheet. Otherwise, only orgsheetNo
                                // is taken. payList is copied in both branches, and cancelling
                                // resets the sale.
                                if (frmPUG.isEdit)
                                {
                                    ydSheetNo = frmPUG.orgSheetNo;
                                    sellWay = SellWay.vipOrder;
                                    lblMianSheetno.Text = "订货单:";
                                    lblSheetNo.SetText(ydSheetNo);
                                }
                                else
                                {
                                    orgsheetNo = frmPUG.orgSheetNo;
                                }
                                payList = frmPUG.payList;
                            }
                            else
                            {
                                ResetSale();
                            }
                        }
                        break;
                    case ChildrenFrm.FrmChangeGoods:
                        isAuthor = AuthOper.Authorized("BE");
                        if (!isAuthor)
                        {
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能换购！", "", false);
                            return;
                        }
                        if (sellWay == SellWay.pickGoods)
                        {
                            MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！", "", false);
                            return;
                        }
                        if (sellWay == SellWay.changeGoods)
                        {
                            MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！", "", false);
                            return;
                        }
                        // Exchange purchase is refused during a sale only when the mode is member.
                        // Items on the sale in other modes do not block it.
                        if (isSale() && sellWay == SellWay.member)
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！", "", false);
                            return;
                        }
                        using (FrmChangeGoods frmCG = new FrmChangeGoods(sheetNo, saleMan))
                        {
                            if (frmCG.ShowDialog() == DialogResult.OK)
                            {
                                // The exchange mode is set only after the dialog returns OK,
                                // unlike pickup and return, which switch mode before their
                                // dialogs.
                                if (sellWay != SellWay.changeGoods)
                                {
                                    sellWay = SellWay.changeGoods;
                                    lblMianSheetno.Text = "换购单:";
                                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                                }
                                // When the original order has a member number, the member is
                                // looked up by exact number and the JSON result is read as a list.
                                // The first match goes through SetVipInfo. A failed lookup or no
                                // match leaves the current member as it is.
                                if (!string.IsNullOrWhiteSpace(frmCG.OrgOrderVipNo))
                                {
                                    vip_infoResult changeVipInfo = null;
                                    BizVipInfo bi = new BizVipInfo();
                                    Result retResult = bi.Select(new SechParam() { softid = SysPara.softid, querType = "vipNoEqual", querValue = frmCG.OrgOrderVipNo });
                                    if (retResult.bResult && retResult.oResult != null)
                                    {
                                        var lstVipInfo = MILELOR.Utility.JsonHelp.ToObject<List<vip_infoResult>>(retResult.oResult.ToStringEx());
                                        if (lstVipInfo != null)
                                            changeVipInfo = lstVipInfo.FirstOrDefault();

                                    }
                                    if (changeVipInfo != null)
                                    {
                                        SetVipInfo(changeVipInfo);
                                    }
                                }
                                // The exchanged item, total amount and original sheet number come
                                // from the dialog and replace the main form's values.
                                cPosDetail = frmCG.changeItem;
                                totalAmt = frmCG.totalAmt;
                                orgsheetNo = frmCG.orgSheetNo;
                            }
                        }
                        break;
                    case ChildrenFrm.FrmChangePrice:
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "请结算完之后再进行商品调价！", "", false);
                        }
                        else
                        {
                            isAuthor = AuthOper.Authorized("BB");
                            if (!isAuthor)
                            {
                                return;
                            }
                            FrmAdjustPrice frmAD = new FrmAdjustPrice();
                            if (frmAD.ShowDialog() == DialogResult.OK)
                            {
                                // After an OK, DataCache.DelCache runs, and the root categories
                                // and the checked category's subcategories are rebuilt, so the
                                // category panels reflect the adjusted prices.
                                DataCache.DelCache("");
                                itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                                BtnState state_AD = GetCheckedItemCls();
                                if (state_AD != null)
                                {
                                    GetItemSubClsInfo(new bi_clsparam() { parentNo = state_AD.Tag.ToStringEx(), pageIndex = 1 });
                                }
                            }
                        }
                        break;
                    case ChildrenFrm.FrmNewGoods:
                        isAuthor = AuthOper.Authorized("BJ");
                        if (!isAuthor) return;
                        using (FrmNewGoods frmNG = new FrmNewGoods())
                        {
                            frmNG.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.FrmToken:
                        using (FrmGiftToken frmToken = new FrmGiftToken())
                        {
                            isListen = false;
                            isAuthor = AuthOper.Authorized("AY");
                            if (!isAuthor) return;
                            frmToken.ShowDialog();
                        }
                        break;
                    case ChildrenFrm.DealDown:
                        // On OK, the isShowDialog flag comes from the dialog before the restart,
                        // whereas shift-off always clears it.
                        using (FrmDealDown frmDOD = new FrmDealDown())
                        {
                            if (frmDOD.ShowDialog() == DialogResult.OK)
                            {
                                isShowDialog = frmDOD.isShowDialog;
                                Application.Restart();
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Only logged; the operator sees no message for an exception in any case.
                Log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 设置会员信息
        /// </summary>
        /// <param name="aVipInfo">会员信息</param>
        private void SetVipInfo(vip_infoResult aVipInfo)
        {
            // The field is assigned even when aVipInfo is null. In that case the labels, the log
            // and the customer display keep showing the previous member.
            vipInfo = aVipInfo;
            if (vipInfo != null)
            {
                isIntegral = (vipInfo.is_integral == "1");//是否允许返现
                vipType = vipInfo.viptype_no;
                lblVipNo.Text = vipNo = vipInfo.vip_no;
                // A missing points value or balance shows as "0.00". Otherwise the value is
                // formatted to two decimals.
                lblvipIntegral.Text = !vipInfo.vip_integral.HasValue ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                lblvipMoeny.Text = !vipInfo.spare_amt.HasValue ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                lblVipName.Text = vipInfo.vip_name;
                // The log records the member number and the balance before the purchase against
                // the current sheetNo. A null balance makes that part of the text empty.
                BizLog.AddLog(new pos_log()
                {
                    oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.BeforeVipConsumption).ToStringEx(),
                    sheet_no = sheetNo,
                    oper_txt = "会员号：" + vipInfo.vip_no
                    + ",消费前金额：" + vipInfo.spare_amt.ToString()
                });
                MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisVipInfo(vipInfo);
            }
        }

        /// <summary>
        /// 获取会员帐户数据
        /// </summary>
        /// <param name="aVipInfo"></param>
        void frm_GetVipNo(vip_infoResult aVipInfo)
        {
            // vipInfo is assigned before the null check, so a null argument clears the member
            // field but leaves the labels unchanged and skips repricing.
            vipInfo = aVipInfo;
            if (aVipInfo == null)
                return;
            frmwait = new FrmWait("正在统计价格,请销后。。。");
            // Invoke blocks until the labels are set on the form's thread, so they are updated
            // before repricing starts, whichever thread raised GetVipNo.
            Invoke(new ThreadStart(() =>
            {
                isIntegral = (aVipInfo.is_integral == "1");//是否允许返现
                vipType = aVipInfo.viptype_no;
                lblVipNo.Text = vipNo = aVipInfo.vip_no;
                lblvipIntegral.Text = !aVipInfo.vip_integral.HasValue ? "0.00" : aVipInfo.vip_integral.Value.ToString("0.00");
                lblvipMoeny.Text = !aVipInfo.spare_amt.HasValue ? "0.00" : aVipInfo.spare_amt.Value.ToString("0.00");
                lblVipName.Text = aVipInfo.vip_name;
            }));
            Debug.WriteLine("开始价格" + DateTime.Now.ToString());
            // The task only marshals the repricing back to the UI thread and then closes the wait
            // form, in a finally so that it closes even when the repricing throws. ShowDialog
            // below keeps the message loop running so that the Invoke can complete; the task
            // starts once the dialog is shown, so the form is there to be closed. The
            // limit-price algorithm is used whenever any limit price exists.
            var taskLoad = new Task(() =>
            {
                try
                {
                    pnlSaleDetail.Invoke(new ThreadStart(() =>
                    {
                        if (MILELOR.Cloud.POS.BLL.BizPrice.GetIsExistLimitPrc())
                            NewSetPricePrc();//新增的价格算法
                        else
                            SetPricePrc();
                    }));
                }
                finally
                {
                    frmwait.CloseFrm();
                }
            });
            // Starting the task from Shown ties repricing to the wait dialog being visible.
            // ShowDialog returns only after CloseFrm runs in the task's finally.
            frmwait.Shown += delegate { taskLoad.Start(); };
            frmwait.ShowDialog();//弹出等待界面
            Debug.WriteLine("结束价格" + DateTime.Now.ToString());
            // The balance is logged and the customer display is updated only after the wait dialog
            // closes, meaning after repricing has finished or failed.
            BizLog.AddLog(new pos_log()
            {
                oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.BeforeVipConsumption).ToStringEx(),
                sheet_no = sheetNo,
                oper_txt = "会员号：" + aVipInfo.vip_no
                 + ",消费前金额：" + aVipInfo.spare_amt.ToString()
            });
            MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisVipInfo(aVipInfo);
        }

        /// <summary>
        /// Shows a form modally, but only if the operator holds the permission named by the form's
        /// Tag, used without lower-casing. When the check fails, the form is neither shown nor
        /// disposed here, and the call returns quietly.
        /// </summary>
        private void dialogFrom(Form frm, bool IsCenter = false)
        {
            bool isAuthor = AuthOper.Authorized(frm.Tag.ToStringEx());
            try
            {
                if (isAuthor)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                    // The form is disposed right after its dialog closes, so a caller must not
                    // read its properties after dialogFrom returns.
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only logged; the caller carries on as if the dialog had closed normally.
                Log.Error(ex);
            }
        }
    }
}
