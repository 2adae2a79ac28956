using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.POS.Device;

namespace MILELOR.Food.POS
{
    // FrmMain's start-up, in no part of the first commit: places the desk, sale, pay and search
    // panels, the menu bar and the cart, hooks their events to this form's handlers and registers
    // the shared hooks, as FrmMainSnack_Load/InitControls do for the snack screen.
    public partial class FrmMain : Form
    {
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The panels are sized by docking before Load on .NET; Mono raises Load before that layout.
            PerformLayout();
            mainShowStatus = MainShowStatus.桌台显示;
            InitControls();
            RegNumKeyboard();
            // The customer display, whose refresh hooks this screen calls, opens as on the snack screen (ShowDisplay): when enabled and a second screen is attached.
            if (PosConfig.PosInstance.adSetup.isShowAD && Screen.AllScreens.Length >= 2)
                new FrmCTXDisplay(PosConfig.PosInstance.adSetup.ImgDate, PosConfig.PosInstance.adSetup.isShowImg, PosConfig.PosInstance.adSetup.isImgUrl).Show();

            NewStaPrint.GetAllPrintTmplate();
            StaticDelegate._StaCheckItemNothing = new StaticDelegate.StaCheckItemNothing(CheckItemNothing);
            StaticDelegate._StaTCCheckItemNothing = new StaticDelegate.StaTCCheckItemNothing(CheckItemNothing);
            StaticDelegate._InitPortMachine += new StaticDelegate.InitPortMachine(this.InitMachine);
            StaticDelegate._AutomaticOrderDlg = new StaticDelegate.AutomaticOrderDelegate(AutomaticOrder);
            StaticDelegate._CombinationPosSaleParam = new StaticDelegate.CombinationPosSaleParam(uCtrlShoppingCart.CombinationPosSaleParam);

            MainShow();
            SetMainButton();
            tmrFocus.Start();
            tmrChkLock.Start();
            LoadSSCS();
            DisVipInfo();

            if (PosConfig.PosInstance.setupOpSet.IsInitComPort)
            {
                InitMachine(false);
            }
            isLike = PosConfig.PosInstance.setupOpSet.IsLike;
            btnLike.ButtonText = isLike ? "模" : "精";
        }

        private void InitControls()
        {
            uCtrlDesk = new UCtrlDesk();
            uCtrlDesk.Name = "uCtrlDesk";
            uCtrlDesk.Size = new Size(pnlRight.Width, pnlRight.Height);
            uCtrlDesk.Location = new Point(0, 0);
            uCtrlDesk.EventResultDeskInfo += new Action<bi_deskroom_statusParam, MILELOR.Food.Model.DeskBooking.bi_bookingdesk_masterParam, bool>(uCtrlDesk_EventResultDeskInfo);

            uCtrlSale.Name = "uCtrlSale";
            uCtrlSale.Size = new Size(pnlRight.Width, pnlRight.Height);
            uCtrlSale.Location = new Point(0, 0);
            uCtrlSale.EventItemInfoResult += new Action<bi_itemParam, decimal, bool>(uCtrlSale_EventItemInfoResult);
            uCtrlSale.EventItemTasteResult += new Action<bi_tasteParam>(uCtrlSale_EventItemTasteResult);
            uCtrlSale.EventItemTasteDel += new Action(uCtrlSale_EventItemTasteDel);
            uCtrlSale.EventSizeInfoResult += new Action<bi_sizeParam>(uCtrlSale_EventSizeInfoResult);
            uCtrlSale.GetPayInfosEvent += new UCtrlSale.GetPayInfosDlgt(uCtrlSale_GetPosSaleParamEvent);
            uCtrlSale.CheckSaleEvent += new UCtrlSale.CheckSale(uCtrlSale_EventCheckSale);
            uCtrlSale.EventQuickPayResult += new Action<string>(uCtrlSale_EventQuickPayResult);

            uCtrlPay = new UCtrlPayNew();
            uCtrlPay.Name = "uCtrlPay";
            uCtrlPay.Size = new Size(pnlRight.Width, pnlRight.Height);
            uCtrlPay.Location = new Point(0, 0);
            uCtrlPay.GetPayInfosEvent += new UCtrlPayNew.GetPayInfosDlgt(uCtrlPay_GetPayInfosEvent);
            uCtrlPay.GetPayAmtEvent += new UCtrlPayNew.GetPayAmtDlgt(uCtrlPay_GetPayAmtEvent);
            uCtrlPay.EventPayFinishResult += new Action<string>(uCtrlPay_EventPayFinishResult);
            uCtrlPay.EventDeskClearFinishResult += new Action<string>(uCtrlPay_EventDeskClearFinishResult);
            uCtrlPay.EventFootTheBillResult += new Action<string>(uCtrlPay_EventFootTheBillResult);
            uCtrlPay.EventResult += new Action<string>(uCtrlPay_EventResult);
            uCtrlPay.EventResultDeskInfo += new Action<bi_deskroom_statusParam>(uCtrlPay_EventResultDeskInfo);

            uCtrlDeskSearch.Name = "uCtrlDeskSearch";
            uCtrlDeskSearch.Size = new Size(pnlRight.Width, pnlRight.Height);
            uCtrlDeskSearch.Location = new Point(0, 0);

            uCtrlItemSearch.Name = "uCtrlItemSearch";
            uCtrlItemSearch.Size = new Size(pnlRight.Width, pnlRight.Height);
            uCtrlItemSearch.Location = new Point(0, 0);
            uCtrlItemSearch.EventItemInfoResult += new Action<bi_itemParam, decimal, bool>(uCtrlSale_EventItemInfoResult);
            uCtrlItemSearch.EventSetMainControl += new Action(uCtrl_EventSetMainControl);

            uCtrlMenu = new UCtrlMenu(mainShowStatus);
            uCtrlMenu.Name = "uCtrlMenu";
            uCtrlMenu.Size = new Size(pnlMenu.Width, pnlMenu.Height);
            uCtrlMenu.Location = new Point(0, 0);
            uCtrlMenu.EventResultMenu += new Action<sys_menuCodeParam>(uCtrlMenu_EventResultMenu);
            uCtrlMenu.EventResultMenuMouseDown += new Action<sys_menuCodeParam>(uCtrlMenu_EventResultMenuMouseDown);

            uCtrlShoppingCart.Height = pnlSaleDetail.Height;
            uCtrlShoppingCart.Width = pnlSaleDetail.Width;
            uCtrlShoppingCart.Location = new Point(0, 0);
            uCtrlShoppingCart.EventResultSaleInfos += new Action<PosSaleParam, vip_infoParam, ZDVipInfo>(uCtrlShoppingCart_EventResultSaleInfos);
            uCtrlShoppingCart.EventResultStaticTotal += new Action<decimal, decimal>(uCtrlShoppingCart_EventResultStaticTotal);
            uCtrlShoppingCart.EventResultPageSize += new Action<int, int>(uCtrlShoppingCart_EventResultPageSize);
            uCtrlShoppingCart.ItemClick += new Action<object, EventArgs>(uCtrlShoppingCar_ItemClick);
            StaticDelegate._GetSheetNo += new StaticDelegate.GetSheetNo(getSheetNo);

            pnlMenu.Controls.Add(uCtrlMenu);
            pnlSaleDetail.Controls.Add(uCtrlShoppingCart);
            pnlRight.Controls.Add(uCtrlDesk);
            pnlRight.Controls.Add(uCtrlSale);
            pnlRight.Controls.Add(uCtrlPay);
            pnlRight.Controls.Add(uCtrlDeskSearch);
            pnlRight.Controls.Add(uCtrlItemSearch);
        }

        /// <summary>
        /// 自动接单(GetUntreated 在设置 AutomaticOrder 开时调用)：接下所有待处理的扫码订单，如扫码点餐订单界面的接单，再刷新桌台
        /// </summary>
        private void AutomaticOrder(bool isAutomaticOrder, string sheetNo)
        {
            if (!isAutomaticOrder) return;
            PageQueryResult<WeCharOrderParam> result = bizwx.GetDeskPageLst(new WeCharOrderParam { foodprint = FrmScanCodeOrder.Untreated });
            if (!result.bResult) return;
            foreach (OrderInfo order in FrmScanCodeOrder.Orders(result))
            {
                FrmScanCodeOrder.Accept(bizwx, order);
            }
            uCtrlDesk.BindDeskRoom(deskNo);
        }
    }
}
