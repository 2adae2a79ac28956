/*
 * Routes the main POS form's "more" menu choices to dialogs, device actions and changes of sales
 * mode, and also polls for new online shop orders in the background. A click on the lblMore label
 * goes through LbxClick and LeftLabelClick, which open the FrmNewMore picker, and then to
 * ShowMoreFrm, which switches on the chosen EnumChildrenFrm value. Most cases first pass some
 * gates before they act: NAuthOper.Authorized, an open shift (a non-blank SysPara.DealNo), an
 * empty cart, the current SellWay and being online. Cart state lives in ShoppingCatController and
 * main-form actions go to the FormMainControll passed in. Load_StartThread starts the shop-order
 * loop, which reads this class's SetupOpSet copy; ReferenceUserSysPara refreshes that copy and
 * pushes it on to the main controller.
 */
using MILELOR.Cloud.POS.BLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.FrmOpertion;
using MILELOR.Cloud.POS.Model.Vip;
using MILELOR.Cloud.Service.CacheParam;
using MILELOR.Cloud.POS.Pub.GrantAuth;
namespace MILELOR.Cloud.POS.FormMain
{
    /// <summary>
    /// Holds the main form and its controller. It is the single place where "more" menu choices
    /// turn into forms, cart mode changes and background order notifications.
    /// </summary>
    public class FrmMoreControll
    {
        /// <summary>
        /// Settings copy read by the polling loop on every pass (ShopTime, IsAutoShopNotify,
        /// SoundPath). It is set in the constructor and again by ReferenceUserSysPara.
        /// </summary>
        MILELOR.Cloud.POS.Model.SetupOpSet _setupOpSet;
        public MILELOR.Cloud.POS.Model.SetupOpSet SetupOpSet
        {
            get { return _setupOpSet; }
            set { _setupOpSet = value; }
        }
        /// <summary>
        /// Receives the main-screen actions: the setup form, web management, screen lock, upload
        /// and download, reload after a price change, and the print setup refresh.
        /// </summary>
        FormMainControll formMainControll;

        /// <summary>
        /// Owner window for several message boxes and the target of Invoke in the polling loop. Its
        /// handle must exist before that loop calls Invoke.
        /// </summary>
        public NewFrmMain NewFrmMain;

        /// <summary>
        /// Takes the settings from SysPara.Instance.setupOpSet through Utils.CopyValue, so the poll
        /// has an interval and flags before Load_StartThread runs.
        /// </summary>
        public FrmMoreControll(FormMainControll _formMainControll, NewFrmMain newFrmMain)
        {
            formMainControll = _formMainControll;
            this.NewFrmMain = newFrmMain;
            SetupOpSet = Utils.CopyValue<MILELOR.Cloud.POS.Model.SetupOpSet, MILELOR.Cloud.POS.Model.SetupOpSet>(SysPara.Instance.setupOpSet);
        }

        /// <summary>
        /// Each call starts another independent endless polling task.
        /// </summary>
        public void Load_StartThread()
        {
            StartTaskShopOrder();
        }

        /// <summary>
        /// The picker and any action chosen there run inside LeftLabelClick before the name check
        /// below. Any exception, including a sender that is not a LabelEx, is caught here and goes
        /// no further.
        /// </summary>
        public void LbxClick(object sender, Label lblCashier)
        {
            try
            {
                LabelEx labelEx = (LabelEx)sender;
                if (!LeftLabelClick(labelEx)) return;
                if (labelEx.Name == "lblMore")
                {
                    // Convert.ToBoolean treats a null Tag as false. A label with no Tag yet
                    // therefore counts as not selected and gets the selected image back.
                    if (!Convert.ToBoolean(lblCashier.Tag))
                    {

                        lblCashier.Image = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.收银台选中;
                        formMainControll.SetUpLabelEx(lblCashier);

                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Returns false only for a null label or a blank name. Any other name returns true,
        /// whether or not it matched a case and whether or not the user picked anything in the
        /// dialog.
        /// </summary>
        private bool LeftLabelClick( LabelEx labelEx)
        {

            if (labelEx == null || string.IsNullOrWhiteSpace(labelEx.Name)) return false;


            switch (labelEx.Name)
            {
                case "lblMore":
                    // This default never reaches ShowMoreFrm. It is only replaced and used when
                    // the picker closes with OK.
                    EnumChildrenFrm childrenfrm = EnumChildrenFrm.交班退出;
                    // The picker is disposed only after ShowMoreFrm returns, because the chosen
                    // action runs inside the using block.
                    using (FrmNewMore frm = new FrmNewMore())
                    {
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            childrenfrm = frm.childrenfrm;
                            ShowMoreFrm(childrenfrm);
                        }
                    }
                    break;
                default:
                    break;
            }

            return true;
        }
        /// <summary>
        /// Performs one menu action. A failed authorization or a failed gate ends the action with a
        /// return, and any exception is written to the log with the FrmMain type. Several cases
        /// check their gates in a different order, so the order decides which prompt or message the
        /// cashier sees first.
        /// </summary>
        public void ShowMoreFrm(EnumChildrenFrm childrenfrm)
        {
            try
            {
                bool bResult = false;
                // Read once on entry. Cases that call SetSellWay later do not update this local,
                // so every comparison uses the mode as it was when the menu item was chosen.
                SellWay sellWay = ShoppingCatController.GetSellWay();
                switch (childrenfrm)
                {

                    // Reopens the picker and recurses. Choosing 更多 again nests one more dialog and
                    // one more call level.
                    case EnumChildrenFrm.更多:
                        childrenfrm = EnumChildrenFrm.交班退出;
                        using (FrmNewMore frm = new FrmNewMore())
                        {
                            frm.TopMost = true;
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                childrenfrm = frm.childrenfrm;
                                ShowMoreFrm(childrenfrm);
                            }
                        }
                        break;
                    case EnumChildrenFrm.整单取消:
                        // The same pattern appears across the switch: when authorization is
                        // refused, the action stops here without any message from this method.
                        bResult = NAuthOper.Authorized(AuthType.整单取消);
                        if (!bResult)
                        {
                            return;
                        }
                        // Passing null to the new-order delegate starts a fresh order. The
                        // null-conditional call does nothing when no handler is registered.
                        StaticDelegate._NewOrder?.Invoke(null);
                        break;
                    case EnumChildrenFrm.设置:
                        formMainControll.ShowSetupForm();
                        break;
                    case EnumChildrenFrm.后台管理:
                        formMainControll.OpenWebMgr();
                        break;
                    case EnumChildrenFrm.锁定收银机:
                        formMainControll.lblLockScreen_Click(null, null);
                        break;
                    case EnumChildrenFrm.收银员:
                        ShoppingCatController.ChoiceSaleMan();
                        break;
                    case EnumChildrenFrm.上传交易:
                        formMainControll.Up_Transfer();
                        break;
                    case EnumChildrenFrm.下载基础资料:
                        formMainControll.Down_Transfer();
                        break;
                    case EnumChildrenFrm.库存查询:
                        bResult = NAuthOper.Authorized(AuthType.库存查询);
                        if (!bResult)
                        {
                            return;
                        }
                        // The clothing trade gets its own stock query form; every other trade uses
                        // FrmStockQuery.
                        if (SysPara.Trade == PosTrade.服装)
                        {
                            MILELOR.Cloud.POS.Pub.FrmClothStockQuery frmClothStockQuery = new MILELOR.Cloud.POS.Pub.FrmClothStockQuery();
                            frmClothStockQuery.StartPosition = FormStartPosition.CenterScreen;
                            frmClothStockQuery.ShowDialog();
                            frmClothStockQuery.Dispose();
                        }
                        else
                        {
                            FrmStockQuery frmStockQuery = new FrmStockQuery();
                            frmStockQuery.StartPosition = FormStartPosition.CenterScreen;
                            frmStockQuery.ShowDialog();
                            frmStockQuery.Dispose();
                        }
                        break;
                    case EnumChildrenFrm.销售单查询:
                        bResult = NAuthOper.Authorized(AuthType.销售单查询);
                        if (!bResult)
                        {
                            return;
                        }
                        FrmNewSaleQuery frmSaleQuery = new FrmNewSaleQuery();
                        frmSaleQuery.StartPosition = FormStartPosition.CenterScreen;
                        frmSaleQuery.ShowDialog();
                        frmSaleQuery.Dispose();
                        break;
                    case EnumChildrenFrm.日结查询:
                        bResult = NAuthOper.Authorized(AuthType.当前日结);
                        if (!bResult)
                        {
                            return;
                        }
                        FrmDealNow frmDealnow = new FrmDealNow();
                        frmDealnow.StartPosition = FormStartPosition.CenterParent;
                        frmDealnow.ShowDialog();
                        frmDealnow.Dispose();
                        break;
                    // Handover uses the same permission as the daily summary. It then needs an
                    // empty cart and an open shift, may check held orders depending on a setting,
                    // and only then opens the handover dialog.
                    case EnumChildrenFrm.交班:
                        bResult = NAuthOper.Authorized(AuthType.当前日结);
                        if (!bResult) return;
                        if (ShoppingCatController.GetItemControlsCount > 0)
                        {

                            MessageBoxEx.Show("请结算完之后再交班");
                            return;
                        }

                        // With no shift number there is nothing to hand over, so the current-day
                        // summary is shown instead and the handover stops.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            FrmDealNow frmDealnownotExit = new FrmDealNow();
                            frmDealnownotExit.StartPosition = FormStartPosition.CenterScreen;
                            frmDealnownotExit.ShowDialog();
                            frmDealnownotExit.Dispose();
                            return;
                        }

                        // A missing value or "1" means held orders block the handover. Any other
                        // value, for example "0", skips the held-order count.
                        string strPosInFectNotExit = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.posInFetchNoExit);
                        if (string.IsNullOrEmpty(strPosInFectNotExit) || strPosInFectNotExit == "1")
                        {
                            BizSale bizSale = new BizSale();
                            // Any positive count of held orders, for example 1, refuses the
                            // handover with a message.
                            int nFetchCount = bizSale.GetFetchCount();
                            if (nFetchCount > 0)
                            {
                                MessageBoxEx.Show("有挂单不能交班");
                                return;
                            }
                        }
                        if (ShoppingCatController.GetItemControlsCount > 0)
                        {

                            MessageBoxEx.Show("有未结算的数据，不能交班");
                            return;
                        }
                        FrmDealOff1 frmDealoff2 = new FrmDealOff1();
                        frmDealoff2.StartPosition = FormStartPosition.CenterScreen;
                        // A confirmed handover restarts the application. On any other result,
                        // the form is disposed and nothing further happens in this case.
                        if (frmDealoff2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            frmDealoff2.Dispose();
                            Application.Restart();
                        }
                        else
                        {
                            frmDealoff2.Dispose();
                        }
                        break;
                    case EnumChildrenFrm.打开钱箱:
                        bResult = NAuthOper.Authorized(AuthType.打开钱箱);
                        if (!bResult)
                        {
                            return;
                        }
                        string strCashBoxMsg = string.Empty;
                        // Cashbox.Open reports its failure reason through the ref string, and that
                        // reason is appended to the error text.
                        if (!Cashbox.Open(ref strCashBoxMsg))
                        {
                            string strError = "打开钱箱失败,失败原因:" + strCashBoxMsg;
                            MessageBoxEx.Show(NewFrmMain, strError);
                            // On both failure and success the outcome is recorded in BizLog and
                            // also passed to StaticClientCommon.DJVideo.
                            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.失败信息).ToStringEx(), oper_txt = strError });
                            StaticClientCommon.DJVideo(strError, LogType.失败信息);
                        }
                        else
                        {
                            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.失败信息).ToStringEx(), oper_txt = "打开钱箱成功" });
                            StaticClientCommon.DJVideo("打开钱箱成功", LogType.失败信息);
                        }

                        break;
                    case EnumChildrenFrm.阿里接口:
                        FrmCaiYangAli frmcaiyangali = new FrmCaiYangAli();
                        frmcaiyangali.StartPosition = FormStartPosition.CenterScreen;
                        frmcaiyangali.ShowDialog();
                        frmcaiyangali.Dispose();
                        break;
                    case EnumChildrenFrm.微信莱购:
                        FrmCaiYangWeiXin frmcaiyangwx = new FrmCaiYangWeiXin();
                        frmcaiyangwx.StartPosition = FormStartPosition.CenterScreen;
                        frmcaiyangwx.ShowDialog();
                        frmcaiyangwx.Dispose();
                        break;
                    case EnumChildrenFrm.检查升级:
                        // The upgrade check and the two print tools below receive softid,
                        // operator, branch, trade text and key as constructor arguments.
                        MILELOR.Tools.FrmCheckNew frmCheck = new FrmCheckNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        frmCheck.ShowDialog();
                        break;
                    case EnumChildrenFrm.条码打印:
                        FrmPrintbarCode frmPrintBarcode = new FrmPrintbarCode(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        frmPrintBarcode.ShowDialog();
                        break;
                    case EnumChildrenFrm.标签打印:
                        FrmPrintLabNew frmPrintLab = new FrmPrintLabNew(SysPara.softid, SysPara.operId, SysPara.BranchNo, SysPara.Trade.ToStringEx(), SysPara.Key);
                        frmPrintLab.ShowDialog();
                        break;
                    case EnumChildrenFrm.下载保险资料:
                        FrmEbDown frmebdown = new FrmEbDown();
                        frmebdown.ShowDialog();
                        break;
                    case EnumChildrenFrm.交班汇总查询:
                        bResult = NAuthOper.Authorized(AuthType.交班报表);
                        if (!bResult)
                        {
                            return;
                        }
                        FrmDealOffList frmDealoffList = new FrmDealOffList();
                        frmDealoffList.StartPosition = FormStartPosition.CenterScreen;
                        frmDealoffList.ShowDialog();
                        frmDealoffList.Dispose();
                        break;
                    case EnumChildrenFrm.商品取货:
                        MILELOR.Cloud.POS.Pub.FrmRetriveGoods frmretrivegoods = new MILELOR.Cloud.POS.Pub.FrmRetriveGoods();
                        frmretrivegoods.StartPosition = FormStartPosition.CenterScreen;
                        frmretrivegoods.ShowDialog();
                        frmretrivegoods.Dispose();
                        break;
                    case EnumChildrenFrm.商城订单:
                        // Shop orders, point exchange and the two storage cases need an open
                        // shift. The message uses NewFrmMain as owner.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(NewFrmMain, "还未当班，不能进行商城订单操作！");
                            return;
                        }
                        FrmOrderDetail frmorder = new FrmOrderDetail();
                        frmorder.StartPosition = FormStartPosition.CenterScreen;
                        frmorder.ShowDialog();
                        frmorder.Dispose();
                        break;
                    case EnumChildrenFrm.兑换中心:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(NewFrmMain, "还未当班，不能积分兑换！");
                            return;
                        }
                        MILELOR.Cloud.POS.Pub.FrmSoreExchange frmexchange = new MILELOR.Cloud.POS.Pub.FrmSoreExchange();
                        frmexchange.StartPosition = FormStartPosition.CenterScreen;
                        frmexchange.ShowDialog();
                        frmexchange.Dispose();
                        break;
                    case EnumChildrenFrm.会员档案:
                        // CheckCanOperVip decides whether member work is allowed right now. A
                        // member picked in the query form reaches the cart through the GetVipNo
                        // handler.
                        if (!ShoppingCatController.CheckCanOperVip())
                            return;
                        FrmVipQuery frmVipQuery = new FrmVipQuery();
                        frmVipQuery.StartPosition = FormStartPosition.CenterScreen;
                        frmVipQuery.GetVipNo += FrmVipQuery_GetVipNo;
                        frmVipQuery.ShowDialog();
                        frmVipQuery.Dispose();
                        break;
                    case EnumChildrenFrm.会员储物柜服务:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(NewFrmMain, "还未当班，不能商品暂存！");
                            return;
                        }
                        // The shift check runs before the permission check, so without an open
                        // shift no authorization prompt appears.
                        bResult = NAuthOper.Authorized(AuthType.会员暂存);
                        if (!bResult)
                        {
                            return;
                        }
                        MILELOR.Cloud.POS.Pub.FrmVipStorIns frmvipstorins = new MILELOR.Cloud.POS.Pub.FrmVipStorIns();
                        frmvipstorins.StartPosition = FormStartPosition.CenterScreen;
                        frmvipstorins.ShowDialog();
                        frmvipstorins.Dispose();
                        break;
                    case EnumChildrenFrm.会员储物柜取货:
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(NewFrmMain, "还未当班，不能商品取货！");
                            return;
                        }
                        bResult = NAuthOper.Authorized(AuthType.会员暂存提货);
                        if (!bResult)
                        {
                            return;
                        }
                        MILELOR.Cloud.POS.Pub.FrmVipStorOut frmvipstorout = new MILELOR.Cloud.POS.Pub.FrmVipStorOut();
                        frmvipstorout.StartPosition = FormStartPosition.CenterScreen;
                        frmvipstorout.ShowDialog();
                        frmvipstorout.Dispose();
                        break;
                    case EnumChildrenFrm.订货:
                        bResult = NAuthOper.Authorized(AuthType.订货);
                        if (!bResult)
                        {
                            return;
                        }
                        // Order-taking checks run in this sequence: permission, not in pickup
                        // mode, empty cart, online. Each failure shows its own message.
                        if (sellWay == SellWay.取货)
                        {
                            MessageBoxEx.Show("您正在取货，请结算商品后再订货！");
                            return;
                        }
                        if (ShoppingCatController.GetItemControlsCount > 0)
                        {
                            MessageBoxEx.Show("您正在销售，请结算商品后再订货！");
                            return;
                        }
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show("断网模式下不能订货,请知悉！");
                            return;
                        }
                        if (sellWay != SellWay.订货)
                        {
                            //如果已经处于订货模式下就不起作用
                            var flowNo = BizCommon.GetYDSheetNo();
                            ShoppingCatController.SetFlowNo(flowNo);
                            ShoppingCatController.SetSellWay(SellWay.订货);
                        }
                        break;
                    case EnumChildrenFrm.提货:
                        bResult = NAuthOper.Authorized(AuthType.提货);
                        if (!bResult)
                        {
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show("还未当班，不能提货！");
                            return;
                        }
                        if (ShoppingCatController.GetItemControlsCount > 0)
                        {
                            MessageBoxEx.Show("您正在销售，请结算商品后再提货！");
                            return;
                        }
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show("断网模式下不能提货,请知悉！");
                            return;
                        }
                        // The dialog gets the current flow number. While it is open, AddOrderItem
                        // pushes picked items into the cart through PickUpGoodsToItemControls.
                        using (FrmPickUpGoods frmPickUpGoods = new FrmPickUpGoods(ShoppingCatController.GetFlowNo(false)))
                        {
                            frmPickUpGoods.AddOrderItem += ShoppingCatController.PickUpGoodsToItemControls;
                            if (frmPickUpGoods.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                //如果有数据表示取货
                                if (frmPickUpGoods.isEdit)
                                {
                                    // When editing, the booked order's sheet number becomes the
                                    // flow number and the cart goes back to order mode. Otherwise
                                    // that number is kept as the original flow number and the cart
                                    // enters pickup mode.
                                    ShoppingCatController.SetFlowNo(frmPickUpGoods.orgSheetNo);
                                    ShoppingCatController.SetSellWay(SellWay.订货);
                                }
                                else
                                {
                                    ShoppingCatController.SetOrgFlowNo(frmPickUpGoods.orgSheetNo);
                                    ShoppingCatController.SetSellWay(SellWay.取货);
                                }
                                // The booked order's payments are kept on the controller as
                                // BookOrderPayList.
                                ShoppingCatController.BookOrderPayList = frmPickUpGoods.payList;
                            }
                            else
                            {
                                // Cancelling starts a new order, which clears whatever the dialog
                                // pushed into the cart.
                                StaticDelegate._NewOrder?.Invoke(null);
                            }
                        }
                        break;

                    // Exchange is refused in pickup mode and while already exchanging. A non-empty
                    // cart blocks it only in retail mode, so a cart with items in order or return
                    // mode still reaches the dialog.
                    case EnumChildrenFrm.换购:
                        bResult = NAuthOper.Authorized(AuthType.换购);
                        if (!bResult)
                        {
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show("还未当班，不能换购！");
                            return;
                        }
                        if (sellWay == SellWay.取货)
                        {
                            MessageBoxEx.Show("您正在取货，请结算商品后再换购！");
                            return;
                        }
                        if (sellWay == SellWay.积分换购)
                        {
                            MessageBoxEx.Show("您正在换购，请结算商品后再换购！");
                            return;
                        }
                        if (ShoppingCatController.GetItemControlsCount > 0 && sellWay == SellWay.零售)
                        {
                            MessageBoxEx.Show("您正在销售，请结算商品后再换购！");
                            return;
                        }
                        // The second constructor argument is an empty string. On OK, the source
                        // sheet number is stored as the original flow number.
                        using (FrmChangeGoods frmchangegoods = new FrmChangeGoods(ShoppingCatController.GetFlowNo(false), ""))
                        {
                            if (Utils.DialogResultIsOK(frmchangegoods.ShowDialog()))
                            {
                                ShoppingCatController.SetOrgFlowNo(frmchangegoods.orgSheetNo);
                                if (sellWay != SellWay.积分换购)
                                {
                                    ShoppingCatController.SetSellWay(SellWay.积分换购);
                                }
                                // When the source order carries a member number, that member is
                                // looked up with the vipNoEqual query.
                                if (!string.IsNullOrWhiteSpace(frmchangegoods.OrgOrderVipNo))
                                {
                                    vip_infoResult modelvip = null;
                                    var Resultvip = bizVipInfo.Select(new SechParam
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = frmchangegoods.OrgOrderVipNo,
                                    });
                                    if (Resultvip.bResult && Resultvip.oResult != null)
                                    {
                                        // oResult is turned into text and parsed as a list, and
                                        // only its first entry is used. A failed call, a null
                                        // result or an empty list leaves modelvip null and skips
                                        // the member steps.
                                        List<vip_infoResult> lisvipInfo = JsonHelp.ToObject<List<vip_infoResult>>(Resultvip.oResult.ToStringEx());
                                        if (lisvipInfo != null) modelvip = lisvipInfo.FirstOrDefault();
                                    }
                                    if (modelvip != null)
                                    {
                                        var modelVipTypeInfo = bizVipInfo.SelectVipTypeInfo(SysPara.softid, modelvip.viptype_no);
                                        foreach (var item in frmchangegoods.changeItem)
                                        {
                                            // Each exchanged item is stamped with the member's
                                            // name before the member is attached to the cart and
                                            // the selection is logged.
                                            item.vip_name = modelvip.vip_name;
                                        }

                                        ShoppingCatController.SetVipModelCheck(new VipInfoModel { VipInfo = modelvip, VipTypeInfo = modelVipTypeInfo });
                                        StaticDelegate._OperatorLog?.Invoke("会员编号：" + modelvip.vip_no, LogType.选择会员, ShoppingCatController.GetFlowNo(false), null, "", "", "");
                                    }
                                }

                                // The exchanged items and their total are handed to
                                // ShoppingCatController as ChangeOrderItemDetail and
                                // ChangeOrderTotalAmt.
                                ShoppingCatController.ChangeOrderItemDetail = frmchangegoods.changeItem;
                                ShoppingCatController.ChangeOrderTotalAmt = frmchangegoods.totalAmt;
                            }
                            else
                            {
                            }
                        }
                        break;
                    case EnumChildrenFrm.礼券兑换:
                        bResult = NAuthOper.Authorized(AuthType.礼券兑换);
                        if (!bResult)
                        {
                            return;
                        }
                        FrmGiftToken frmGiftToken = new FrmGiftToken();
                        frmGiftToken.StartPosition = FormStartPosition.CenterScreen;
                        frmGiftToken.ShowDialog();
                        break;
                    case EnumChildrenFrm.商品档案:
                        bResult = NAuthOper.Authorized(AuthType.商品档案);
                        if (!bResult)
                        {
                            return;
                        }
                        FrmItemInfo frmiteminfo = new FrmItemInfo();
                        frmiteminfo.StartPosition = FormStartPosition.CenterScreen;
                        // Items chosen in the item archive form are added to the cart through
                        // FrmItemInfo_SelectItem.
                        frmiteminfo.SelectItem += FrmItemInfo_SelectItem;
                        frmiteminfo.ShowDialog();
                        break;
                    case EnumChildrenFrm.商品调价:
                        // Price changes need an empty cart. This is checked before the permission
                        // prompt.
                        if (ShoppingCatController.GetItemControlsCount > 0)
                        {
                            MessageBoxEx.Show("请结算完之后再进行商品调价！");
                            return;
                        }
                        bResult = NAuthOper.Authorized(AuthType.商品调价);
                        if (!bResult)
                        {
                            return;
                        }
                        FrmAdjustPrice frmAdjustPrice = new FrmAdjustPrice();
                        if (frmAdjustPrice.ShowDialog() == DialogResult.OK)
                        {
                            //删除本地缓存
                            CacheParamService.RemoveAllCache();
                            //加载本地缓存
                            formMainControll.ChildControlLoading();
                        }
                        break;
                    case EnumChildrenFrm.订单备注:
                        AddRemark();

                        break;
                    case EnumChildrenFrm.退货:
                        // Return entry is refused in pickup mode. In retail or order mode it
                        // switches to return mode only when the cart is empty; in any other mode
                        // it invokes the new-order delegate instead.
                        bResult = NAuthOper.Authorized(AuthType.单品实退);
                        if (!bResult)
                        {
                            return;
                        }
                        if (sellWay == SellWay.取货)
                        {
                            MessageBoxEx.Show("您正在取货，请结算商品后再退货！");
                            return;
                        }
                        if (sellWay == SellWay.零售 || sellWay == SellWay.订货)
                        {
                            if (ShoppingCatController.GetItemControlsCount > 0)
                            {
                                MessageBoxEx.Show("当前有商品在销售，不能变为商品退货");
                                return;
                            }
                            ShoppingCatController.SetSellWay(SellWay.退货);
                        }
                        else
                        {
                            StaticDelegate._NewOrder?.Invoke(null);
                        }
                        break;
                    case EnumChildrenFrm.单据退货:
                        // Receipt-based returns need an empty cart, must not be in pickup mode and
                        // need permission. These are checked in that order.
                        if (ShoppingCatController.GetItemControlsCount > 0)
                        {
                            MessageBoxEx.Show("您正在销售，请结算商品后再退货！");
                            return;
                        }
                        if (sellWay == SellWay.取货)
                        {
                            MessageBoxEx.Show("您正在取货，请结算商品后再退货！");
                            return;
                        }
                        bResult = NAuthOper.Authorized(AuthType.单据退货);
                        if (!bResult)
                        {
                            return;
                        }
                        string retMoenyToSheet = BizSystem.GetValue(SysIds.retMoenyToSheet);
                        // When the setting is "0", the cart switches to return mode and the dialog
                        // pushes returned items into it through AddRetItem. Any other value,
                        // including empty, uses the parameterless dialog and then starts a new
                        // order.
                        if (retMoenyToSheet == "0")
                        {

                            ShoppingCatController.SetSellWay(SellWay.退货);
                            using (FrmReturnGoods frmreturngoods = new FrmReturnGoods(retMoenyToSheet))
                            {
                                frmreturngoods.TopMost = false;
                                frmreturngoods.AddRetItem += ShoppingCatController.ReturnGoodsToItemControls;
                                frmreturngoods.ShowDialog();
                                // These values are read after the dialog closes, whatever its
                                // result. When isNoPayRet is false, a new order follows.
                                ShoppingCatController.IsOrderReturnGoods = frmreturngoods.isNoPayRet;
                                ShoppingCatController.SetOrgFlowNo(frmreturngoods.orgSheetNo);
                                if (!frmreturngoods.isNoPayRet)
                                {
                                    StaticDelegate._NewOrder?.Invoke(null);
                                }

                            }
                        }
                        else
                        {

                            FrmReturnGoods frmreturngoods = new FrmReturnGoods();
                            frmreturngoods.TopMost = false;
                            frmreturngoods.ShowDialog();
                            StaticDelegate._NewOrder?.Invoke(null);
                        }
                        break;
                    case EnumChildrenFrm.整单折扣:
                        // This first check has no amount. orderItemDiscount checks the same
                        // permission again once the discount value is known.
                        bResult = NAuthOper.Authorized(AuthType.整单折扣);
                        if (!bResult)
                            return;
                        orderItemDiscount();
                        break;
                    case EnumChildrenFrm.查看商品信息:
                        // Shows the details of the currently selected cart row.
                        OrderItemControl taker = ShoppingCatController.GetOrderItem();
                        ShoppingCatController.itemController.ShowItemDetaild(taker);
                        break;
                }
            
            }
            catch (Exception ex)
            {
                // Exceptions from any case end up here. Nothing is shown to the cashier by this
                // method.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }


        /// <summary>
        /// Applies or removes a discount on the selected cart row. CheckEditPrice must allow
        /// editing before the discount dialog opens.
        /// </summary>
        private void orderItemDiscount()
        {

            OrderItemControl taker = ShoppingCatController.GetOrderItem();
            if (orderController.CheckEditPrice(taker, true))
            {
                FrmDiscount frmDiscount = new FrmDiscount();
                frmDiscount.StartPosition = FormStartPosition.CenterScreen;
                if (frmDiscount.ShowDialog() == DialogResult.OK)
                {
                    if (frmDiscount.isdisCancel)
                    {
                        // Removing the discount clears special pricing, sets the discount to zero
                        // and prices the row again from the item's sales price for the row's
                        // member type.
                        taker.ClearSpecail();
                        taker.Discount = decimal.Zero;
                        decimal price = taker.bi_T_Item_Info.SalesPrice(taker.vip_Type, false, "", 0, true);
                        // A false or null result from CheckPrice (GetValueOrDefault turns null
                        // into false) replaces that price with the item's actual original price.
                        if (!ShoppingCatController.itemController.CheckPrice(price, taker.bi_T_Item_Info, "", taker.Give).GetValueOrDefault())
                        {
                            price = taker.bi_T_Item_Info.ActualOriginalPrice("");
                        }
                        taker.Price = price;
                        ShoppingCatController.RefreshOrderRecalculatePrice(taker);
                        ShoppingCatController.OrderPriceTotal();
                        return;
                    }

                    decimal discount = frmDiscount.Discount;
                    // Authorization is checked a second time, now with the chosen discount value.
                    // The totals are recalculated only when OperationDisCount reports success.
                    var result = NAuthOper.Authorized(AuthType.整单折扣, discount);
                    if (!result)
                        return;
                    if (orderController.OperationDisCount(taker, discount))
                    {
                        ShoppingCatController.OrderPriceTotal();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the chosen member's type information, attaches both to the cart through
        /// SetVipModelCheck and logs the selection under the current flow number.
        /// </summary>
        private void FrmVipQuery_GetVipNo(vip_infoResult obj)
        {
            BizVipInfo bizVipInfo = new BizVipInfo();
            var modelVipTypeInfo = bizVipInfo.SelectVipTypeInfo(SysPara.softid, obj.viptype_no);
            ShoppingCatController.SetVipModelCheck(new VipInfoModel { VipInfo = obj, VipTypeInfo = modelVipTypeInfo });
            StaticDelegate._OperatorLog?.Invoke("会员编号：" + obj.vip_no, LogType.选择会员, ShoppingCatController.GetFlowNo(false), null, "", "", "");
        }

        /// <summary>
        /// Only arg1.sechkey is used. The item is added through FormMainControll.AddSelectItem with
        /// true, and the other arguments are ignored.
        /// </summary>
        private void FrmItemInfo_SelectItem(bi_itemparam arg1, decimal arg2, bool arg3, bool arg4, bool isScanCode = false, bool isPYM = false, bool isPYMRealTimeQuery = false)
        {
            FormMainControll.AddSelectItem(arg1.sechkey, true);
        }

        /// <summary>
        /// In the supermarket style the remark belongs to the selected row. In any other style it
        /// belongs to the whole order. Both paths log the text and pass it to DJVideo.
        /// </summary>
        public void AddRemark()
        {
            if (CommonStatic.IsChoiceFormStyle( EnumFormStyle.超市版))
            {
                OrderItemControl taker = ShoppingCatController.GetOrderItem();
                if (taker == null)
                {
                    // Without a selected row there is nothing to annotate, so the cashier is asked
                    // to select one.
                    MessageBoxEx. Show("请选中一行商品！");
                    return;
                }
                FrmRemark frmRemark = new FrmRemark(taker.Memo);
                if (Utils.DialogResultIsOK(frmRemark.ShowDialog()))
                {
                    taker.Memo = frmRemark.strReMark;
                    var sWriteTempString = "输入备注：" + frmRemark.strReMark;
                    StaticDelegate._OperatorLog?.Invoke(sWriteTempString, LogType.输入备注, ShoppingCatController.GetFlowNo(false), taker.bi_T_Item_Info.item_id, "", "", "");
                    StaticClientCommon.DJVideo(sWriteTempString, LogType.输入备注);
                    // Repaints the row so the new memo shows up.
                    taker.InvalidateControl();
                }
            }
            else
            {

                FrmRemark frmRemark = new FrmRemark(ShoppingCatController.OrderRemark);
                if (Utils.DialogResultIsOK(frmRemark.ShowDialog()))
                {
                    ShoppingCatController.OrderRemark = frmRemark.strReMark;
                    var sWriteTempString = "输入备注：" + frmRemark.strReMark;
                    StaticDelegate._OperatorLog?.Invoke(sWriteTempString, LogType.输入备注, ShoppingCatController.GetFlowNo(false), null, "", "", "");
                    StaticClientCommon.DJVideo(sWriteTempString, LogType.输入备注);
                }
            }

        }

        #region 微信外卖自动弹窗
        /// <summary>
        /// Starts an endless background loop. Each pass reads the interval and flags from
        /// SetupOpSet and runs GetShopOrder on the UI thread. Control.Invoke waits until
        /// GetShopOrder returns, including any modal popup, so the next sleep only starts after the
        /// popup closes.
        /// </summary>
        public void StartTaskShopOrder()
        {
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    var time = SetupOpSet.ShopTime;
                    // ShopTime is in seconds. A value of zero or less becomes 15, so 0 gives a 15
                    // s interval and 30 stays 30 s.
                    time = time <= 0 ? 15 : time;
                    try
                    {
                        // Polling does anything only when automatic popups are on or a sound path
                        // is set.
                        if (SetupOpSet.IsAutoShopNotify || !string.IsNullOrWhiteSpace(SetupOpSet.SoundPath))
                        {
                            if (time != 0)
                            {
                                this.NewFrmMain.Invoke(new System.Threading.ThreadStart(() =>
                                {
                                    GetShopOrder();
                                }));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception ends the loop for good, though the finally block still
                        // sleeps once before the task ends.
                        Log.WriteLog(GetType(), "自动微信商城弹窗异常：" + ex.ToString());
                        return;
                    }
                    finally
                    {

                        // Seconds are turned into milliseconds here, for example 15 becomes 15000.
                        System.Threading.Thread.Sleep(time * 1000);
                    }
                }
            });
        }
        /// <summary>
        /// Start of the next order query window. It stays empty until the first poll sets it to the
        /// current time.
        /// </summary>
        string shopLastTime = "";
        /// <summary>
        /// Used by orderItemDiscount to check price editing and to apply the discount.
        /// </summary>
        public MILELOR.Cloud.POS.Pub.Controller.OrderController orderController = new MILELOR.Cloud.POS.Pub.Controller.OrderController();
        /// <summary>
        /// Used by the exchange case to look up the source order's member.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizVipInfo bizVipInfo = new BizVipInfo();
        /// <summary>
        /// 获取商城订单
        /// </summary>
        private void GetShopOrder()
        {
            // Polling is skipped while offline and while a notification form is already on screen.
            if (SysPara.Net)
            {
                if (FrmNotification.ShowForm) return;

                try
                {
                    if (string.IsNullOrWhiteSpace(shopLastTime))
                        shopLastTime = DateTimeEx.GetNowLongDate;
                    // The query runs from shopLastTime to the end of today: first page, 50 rows,
                    // status "0", no refunds. The branch is the first four characters of BranchNo;
                    // a shorter BranchNo throws here and is caught below.
                    var result = new MILELOR.Cloud.POS.BLL.BizShopOrder().GetOrder(new WshopPosMasterParam
                    {
                        beginDate = shopLastTime,
                        endDate = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59"),
                        branchNo = SysPara.BranchNo.Substring(0, 4),
                        softid = SysPara.softid,
                        indexPage = 1,
                        pageSize = 50,
                        orderStatus = "0",
                        isRefund = false,
                        orderNo = "",

                    });
                    // The next window starts at the time this call returned. If GetOrder throws,
                    // this line is skipped and the same start time is queried again.
                    shopLastTime = DateTimeEx.GetNowLongDate;
                    // A positive pageSize in the result triggers the sound and the optional popup.
                    if (result.pageSize > 0)
                    {
                        if (BizTimeLoadInstance.Instance.PlayMediaSound())
                        {
                        }

                        // This reads the live BizTimeLoadInstance settings, not this class's
                        // SetupOpSet copy.
                        if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify)
                        {
                            try
                            {
                                if (result.appMasterLst != null && result.appMasterLst.Any())
                                {
                                    // Only the first order in the list is shown.
                                    using (FrmNotification frmNotification = new FrmNotification(result.appMasterLst[0]))
                                    {
                                        // When the form raises RefreshTmr with true, automatic
                                        // popups are turned off in the live settings, so later
                                        // polls still play the sound but show no popup.
                                        frmNotification.RefreshTmr += (b) =>
                                        {
                                            if (b)
                                                BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify = false;
                                        };
                                        frmNotification.StartPosition = FormStartPosition.Manual;
                                        frmNotification.TopLevel = true;
                                        frmNotification.TopMost = true;

                                        frmNotification.ShowDialog();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Popup errors are logged at debug level and do not reach the
                                // outer catch.
                                Log.WriteDebug("微信商城弹窗提示异常：" + ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reloads the settings into this class's copy and gives the main controller its own copy
        /// of them. The polling loop picks up a changed ShopTime on its next pass, after its
        /// current sleep.
        /// </summary>
        public void ReferenceUserSysPara()
        {
            SetupOpSet = Utils.CopyValue<MILELOR.Cloud.POS.Model.SetupOpSet, MILELOR.Cloud.POS.Model.SetupOpSet>(SysPara.Instance.setupOpSet);
            formMainControll.SetupOpSet = Utils.CopyValue<MILELOR.Cloud.POS.Model.SetupOpSet, MILELOR.Cloud.POS.Model.SetupOpSet>(SetupOpSet);
            // Refreshes the print setup through the print label's click handler, with null
            // arguments.
            formMainControll.lblPrint_Click(null, null, null);
            // Updates the shared scale weight digit count from the scale display settings.
            CommonStatic.ClientWeightQtyNum = Utils.ToDecimal(SysPara.Instance.SelScaleShow.WeightNum);
        }
    }
}
