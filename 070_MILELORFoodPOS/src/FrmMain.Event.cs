/*
 * Handles the main POS form's events for menu maintenance, menu navigation and desk selection. The
 * four menu-maintenance handlers are wired into a modal FrmMenuSet and pass its requests on to the
 * menu control, logging any exception. Desk selection comes from the payment screen or the
 * desk-status view. It either opens a new sheet through FrmDeskOpen or loads an existing sheet
 * into the shopping cart, resolving a sales area before loading the menu. Both paths then refresh
 * the header labels and buttons and switch the main view. SetDeskInfo stores the chosen desk in
 * the shared deskInfo field, so it must run before any step that reads this.deskInfo, such as
 * LoadingSaleDetail.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Utility;
using System.Drawing;
using Calculation = MILELOR.Food.Model.Calculation;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 后台主界面菜单事件
    /// </summary>
    public partial class FrmMain : Form
    {


        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="param"></param>
        private void frm_SetSysMenu(sys_menuCodeParam param) {
            // Exceptions from the menu control are logged with the form's runtime type and
            // swallowed, so a failed delete never propagates back into the FrmMenuSet dialog that
            // raised it.
            try {
                //提交删除已有菜单
                this.uCtrlMenu.DelSysMenu(param);
            } catch (Exception ex) {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 上移菜单
        /// </summary>
        /// <param name="param"></param>
        private void frm_SetUpMenu(sys_menuCodeParam param) {
            try {
                this.uCtrlMenu.SetPreSysMenu(param);
            } catch (Exception ex) {
                // Logs with the method's declaring type, found by reflection; the exception is not
                // rethrown.
                Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// 下移菜单
        /// </summary>
        /// <param name="param"></param>
        private void frm_SetDownMenu(sys_menuCodeParam param) {
            try {
                this.uCtrlMenu.SetDownSysMenu(param);
            } catch (Exception ex) {
                Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// 莱单修改
        /// </summary>
        /// <param name="param"></param>
        private void frmset_UpdateMenu(sys_menuCodeParam param) {
            try {
                this.uCtrlMenu.UpdateSysMenu(param);
            } catch (Exception ex) {
                Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// 菜单修改事件
        /// </summary>
        /// <param name="param"></param>
        private void uCtrlMenu_EventResultMenuMouseDown(sys_menuCodeParam param) {
            // A fresh dialog is built for each mouse-down with the clicked menu's parameters. Its
            // four actions are wired before ShowDialog so the modal dialog can call back into this
            // form while open. Dispose is called explicitly because a form shown with ShowDialog
            // is not disposed when it closes.
            FrmMenuSet frmset = new FrmMenuSet(param);
            //绑定菜单事件
            frmset.SetSysMenu += new Action<sys_menuCodeParam>(frm_SetSysMenu);
            frmset.SetUpMenu += new Action<sys_menuCodeParam>(frm_SetUpMenu);
            frmset.SetDownMenu += new Action<sys_menuCodeParam>(frm_SetDownMenu);
            frmset.UpdateMenu += new Action<sys_menuCodeParam>(frmset_UpdateMenu);
            frmset.ShowDialog();
            frmset.Dispose();
        }

        /// <summary>
        /// 点击菜单事件
        /// </summary>
        private void uCtrlMenu_EventResultMenu(sys_menuCodeParam param) {
            // code_key must exactly match a ShowWindow member name, or Enum.Parse throws
            // ArgumentException, which nothing here catches; the raw key is passed along as well.
            ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), param.code_key), param.code_key);
        }
        /// <summary>
        /// 收银界面返回桌台信息事件
        /// </summary>
        private void uCtrlPay_EventResultDeskInfo(bi_deskroom_statusParam deskInfo) {
            // A null desk while the search panel is visible means the search was abandoned: clear
            // the text, hide the panel and fall back to the desk view. A null desk with the panel
            // hidden goes to the else branch, skips the desk block and still resets the buttons
            // and opens the payment view.
            if (deskInfo == null && this.uCtrlDeskSearch.Visible) {
                this.txtSearch.Text = string.Empty;
                this.uCtrlDeskSearch.Visible = false;
                this.btnDesk_Click(null, null);
            } else {
                if (deskInfo != null) {
                    // Only the codes BC, FC and FD change the status label; any other code leaves
                    // the previous text in place.
                    switch (deskInfo.desk_status) {
                        case "BC": this.lblStatus.Text = "开台"; break;
                        case "FC": this.lblStatus.Text = "点菜"; break;
                        case "FD": this.lblStatus.Text = "埋单"; break;
                    }
                    // Any status other than the empty string enables the menu panel; an empty
                    // status leaves the panel as it was.
                    if (deskInfo.desk_status != "") {
                        this.pnlMenu.Enabled = true;
                    }
                    string GetPosMenuType = BizSystem.GetValue("GetPosMenuType", false);
                    string salearea_no = deskInfo.salearea_no;
                    // When the desk carries no sales area, it is looked up from the desk model. A
                    // desk number containing an underscore is resolved through maindr_no instead
                    // of its own number. If the lookup returns null, salearea_no stays empty.
                    if (string.IsNullOrEmpty(salearea_no)) {
                        if (deskInfo.dr_no.Contains("_")) {
                            var maindr_Param = this.bizDesk.GetDeskModel(deskInfo.maindr_no);
                            if (maindr_Param != null) {
                                salearea_no = maindr_Param.salearea_no;
                            }
                        } else {
                            var dr_Param = this.bizDesk.GetDeskModel(deskInfo.dr_no);
                            if (dr_Param != null) {
                                salearea_no = dr_Param.salearea_no;
                            }
                        }
                    }

                    // Loads the menu for the configured menu type, the desk's section and the
                    // resolved sales area.
                    SysParam.GetMenu(GetPosMenuType, deskInfo.sect_no, salearea_no);
                    this.lblSect.Text = deskInfo.sect_name;
                    this.isNewOrder = false;
                    this.sheetNo = deskInfo.sheet_no;

                    // Convert.ToDateTime throws if open_time cannot be parsed. In the format, 月
                    // and 日 are literal characters, so a desk opened at 18:05 on 3 July shows
                    // 开台时间:07月03日18:05.
                    this.lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
                    // Must come before LoadingSaleDetail, which receives this.deskInfo; that field
                    // is assigned only inside SetDeskInfo.
                    this.SetDeskInfo(deskInfo);
                    this.DisVipInfo();

                    this.uCtrlShoppingCart.LoadingSaleDetail(this.sheetNo, this.deskInfo, this.vipInfo, this.zdvipInfo, false);
                    this.uCtrlShoppingCart.SelectItem();
                    // When IsWshop_Pay is true the handler stops here, skipping the view change,
                    // the button refresh, the MLAmt reset and the payment click below.
                    if (IsWshop_Pay()) {
                        return;
                    }
                    // In MD_OrderTrade the bill and the cart lines are pushed to the static
                    // display delegates, each only if someone has subscribed to it.
                    this.mainShowStatus = MainShowStatus.CheckOut;
                    if (SysParam.Trade == PosTrade.MD_OrderTrade) {
                        //电子菜谱异步显示全部账单
                        if (StaticDelegate._StaRefreshDisplay != null) {
                            PosSaleParam posSale = this.uCtrlPay_GetPayInfosEvent();
                            StaticDelegate._StaRefreshDisplay(posSale, "");
                        }
                        if (StaticDelegate._StaRefreshShoppingCart != null) {
                            StaticDelegate._StaRefreshShoppingCart(this.uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                        }
                    }
                }
                // Reached for a loaded desk that did not return early, and for a null desk while
                // the search panel is hidden.
                this.SetMainButton();
                this.MainShow();
                this.txtSearch.Text = "";
                this.MLAmt = 0;

                // Simulates a click on the pay button with null sender and arguments to bring up
                // the payment view.
                this.btnPay_Click_1(null, null);
            }
        }
        /// <summary>
        /// 桌态返回桌台事件
        /// </summary>
        private void uCtrlDesk_EventResultDeskInfo(bi_deskroom_statusParam deskInfo, bi_bookingdesk_masterParam BookDeskMaster, bool isDoubleClick) {
            // The null-desk handling matches the payment-screen handler, but this path never
            // triggers the pay button at the end.
            if (deskInfo == null && this.uCtrlDeskSearch.Visible) {
                this.txtSearch.Text = string.Empty;
                this.uCtrlDeskSearch.Visible = false;
                this.btnDesk_Click(null, null);
            } else {
                if (deskInfo != null) {
                    switch (deskInfo.desk_status) {
                        case "BC": this.lblStatus.Text = "开台"; break;
                        case "FC": this.lblStatus.Text = "点菜"; break;
                        case "FD": this.lblStatus.Text = "埋单"; break;
                    }
                    if (deskInfo.desk_status != "") {
                        this.pnlMenu.Enabled = true;
                    }
                    // A blank sheet number means the desk has no open sheet, so this branch opens
                    // one; otherwise the existing sheet is loaded.
                    if (string.IsNullOrWhiteSpace(deskInfo.sheet_no)) {
                        // When dr_lock is "1", the user is asked to unlock. Declining reselects
                        // the previously shown desk (lbldr_no) and aborts; accepting unlocks and
                        // refreshes that desk's tile.
                        if (deskInfo.dr_lock == "1") {
                            DialogResult result = MessageBoxEx.ShowQuestion("当前桌台已被锁定，是否需要解锁！");
                            if (result == DialogResult.OK) {
                                frmItemDesk.btnUnlock_Click(deskInfo);
                            } else {
                                this.uCtrlDesk.SelDesk(this.lbldr_no.Text);
                                return;
                            }
                            this.uCtrlDesk.RefreshDesk(new string[] { deskInfo.dr_no });
                        }
                        // A booking with a sheet number blocks opening from this screen, and the
                        // user is told to use the booking screen.
                        if (BookDeskMaster != null && !(string.IsNullOrWhiteSpace(BookDeskMaster.sheet_no))) {
                            MessageBoxEx.Show("当前桌台已经被预定，\r\n\n请到预定界面开台或删除预定！");
                            return;
                        }
                        // While the dialog is open, frm_EventResultDeskRoom may run and call
                        // SetDeskInfo with the opened desk. That is why the OK branch reads
                        // this.deskInfo rather than the parameter.
                        FrmDeskOpen frmDeskOpen = new FrmDeskOpen(deskInfo, deskInfo.sheet_no);

                        frmDeskOpen.EventResultDeskRoom += new Action<bi_deskroom_statusParam>(frm_EventResultDeskRoom);
                        DialogResult openResult = frmDeskOpen.ShowDialog();
                        frmDeskOpen.Dispose();
                        if (openResult == DialogResult.OK) {
                            string GetPosMenuType = BizSystem.GetValue("GetPosMenuType", false);
                            // Unlike the existing-sheet path, this fallback looks up only dr_no
                            // and never maindr_no.
                            string salearea_no = deskInfo.salearea_no;
                            if (string.IsNullOrEmpty(salearea_no)) {
                                var dr_Param = this.bizDesk.GetDeskModel(deskInfo.dr_no);
                                if (dr_Param != null) {
                                    salearea_no = dr_Param.salearea_no;
                                }
                            }
                            SysParam.GetMenu(GetPosMenuType, deskInfo.sect_no, salearea_no);
                            // ResetSale clears the previous sale before sheetNo is taken from the
                            // newly opened desk.
                            this.ResetSale();
                            this.sheetNo = this.deskInfo.sheet_no;

                            this.lblOpenTime.Text = Convert.ToDateTime(this.deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
                            this.SetDeskInfo(this.deskInfo);
                            // A freshly opened desk always starts as a new order in the Order view
                            // with the menu panel enabled.
                            this.isNewOrder = true;
                            this.mainShowStatus = MainShowStatus.Order;
                            this.pnlMenu.Enabled = true;
                            deskInfo.dr_lock = "1";
                            if (this.deskInfo != null) {
                                this.uCtrlSale.GetItems(this.deskInfo.drtype_no);
                            }

                            // The deposit dialog appears only when the setup is not a bar and
                            // OpenDeskBuffet is set; SetDefaultDeposit(true) runs after it closes,
                            // whatever the dialog returned.
                            if (!PosConfig.PosInstance.itemSetup.isBar) {
                                if (LocalConfig.OpenDeskBuffet) {
                                    FrmDeposit frmDeposit = new FrmDeposit(this.deskInfo, dPayAmt, false, true);
                                    frmDeposit.ShowDialog();
                                    this.SetDefaultDeposit(true);
                                }
                            }
                            // Runs the discount delegate with an empty string only if one is
                            // subscribed.
                            StaticDelegate._Discount?.Invoke("");
                        } else {
                            // On cancel the menu panel stays usable and the desk view reselects
                            // the previously shown desk.
                            this.pnlMenu.Enabled = true;
                            this.uCtrlDesk.SelDesk(this.lbldr_no.Text);
                        }
                    } else {
                        // An existing sheet is loaded the same way as in the payment-screen
                        // handler, including the underscore rule for sales-area lookup.
                        string GetPosMenuType = BizSystem.GetValue("GetPosMenuType", false);
                        string salearea_no = deskInfo.salearea_no;
                        if (string.IsNullOrEmpty(salearea_no)) {
                            if (deskInfo.dr_no.Contains("_")) {
                                var maindr_Param = this.bizDesk.GetDeskModel(deskInfo.maindr_no);
                                if (maindr_Param != null) {
                                    salearea_no = maindr_Param.salearea_no;
                                }
                            } else {
                                var dr_Param = this.bizDesk.GetDeskModel(deskInfo.dr_no);
                                if (dr_Param != null) {
                                    salearea_no = dr_Param.salearea_no;
                                }
                            }
                        }
                        SysParam.GetMenu(GetPosMenuType, deskInfo.sect_no, salearea_no);
                        this.lblSect.Text = deskInfo.sect_name;
                        this.isNewOrder = false;
                        this.sheetNo = deskInfo.sheet_no;

                        this.lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
                        this.SetDeskInfo(deskInfo);
                        this.DisVipInfo();

                        this.uCtrlShoppingCart.LoadingSaleDetail(this.sheetNo, this.deskInfo, this.vipInfo, this.zdvipInfo, false);
                        this.uCtrlShoppingCart.SelectItem();
                        if (IsWshop_Pay()) {
                            return;
                        }
                        // A double-click goes straight to ordering. It adds a temporary order,
                        // loads items for the desk type and starts saving if the cart is new. A
                        // single click only shows the cart.
                        if (isDoubleClick) {
                            this.uCtrlShoppingCart.TmpOrderAdd(this.sheetNo, this.deskInfo, this.vipInfo, this.zdvipInfo);
                            if (this.deskInfo != null) {
                                // After SetDeskInfo the parameter and this.deskInfo are the same
                                // object, so either supplies drtype_no.
                                this.uCtrlSale.GetItems(deskInfo.drtype_no);
                            }
                            if (this.uCtrlShoppingCart.IsNew()) {
                                this.StartSaveOrder();
                            }
                            this.mainShowStatus = MainShowStatus.Order;
                        } else {
                            this.mainShowStatus = MainShowStatus.Cart;
                        }

                        if (SysParam.Trade == PosTrade.MD_OrderTrade) {
                            //电子菜谱异步显示全部账单
                            if (StaticDelegate._StaRefreshDisplay != null) {
                                PosSaleParam posSale = this.uCtrlPay_GetPayInfosEvent();
                                StaticDelegate._StaRefreshDisplay(posSale, "");
                            }
                            if (StaticDelegate._StaRefreshShoppingCart != null) {
                                StaticDelegate._StaRefreshShoppingCart(this.uCtrlShoppingCart.GetSaleLst, saleIndexPage);
                            }
                        }
                    }
                }
                // Shared tail for both the open and load paths; unlike the payment-screen handler,
                // no pay click follows.
                this.SetMainButton();
                this.MainShow();
                this.txtSearch.Text = "";
                this.MLAmt = 0;
            }

        }
        #region 点菜按钮设置
        /// <summary>
        /// In KTV and YJ_OrderTrade, the desk button is hidden, and sale and pay are shown at fixed
        /// positions. The view is forced to Order, and MainShow is called here as well as by the
        /// callers. Elsewhere, sale and pay show only when both the desk label and the sheet label,
        /// set by SetDeskInfo, are non-blank.
        /// </summary>
        private void SetMainButton() {
            if (SysParam.Trade == PosTrade.KTV || SysParam.Trade == PosTrade.YJ_OrderTrade) {//电子菜谱的点菜为快餐模式
                this.btnDesk.Visible = false;
                this.btnSale.Visible = true;
                this.btnPay.Visible = true;
                this.mainShowStatus = MainShowStatus.Order;
                this.btnSale.Location = new System.Drawing.Point(407, 22);
                this.btnPay.Location = new System.Drawing.Point(522, 22);
                this.MainShow();
            } else {
                if (string.IsNullOrWhiteSpace(this.lblDeskNo.Text) || string.IsNullOrWhiteSpace(this.lblSheetNo.Text)) {
                    this.btnSale.Visible = false;
                    this.btnPay.Visible = false;
                } else {
                    this.btnSale.Visible = true;
                    this.btnPay.Visible = true;
                   
                }
            }
        }
        #endregion
        #region 获取茶位费
        /// <summary>
        /// Returns null for a null desk, a failed DeskCost call, or a result string that does not
        /// split into exactly four '|' fields. Otherwise the third field is parsed as the cover
        /// charge, so a result of a|b|12.5|c yields 12.5.
        /// </summary>
        private decimal? GetCover_amt(bi_deskroom_statusParam deskInfo) {
            decimal? ex_disc1 = null;
            if (deskInfo == null) return ex_disc1;
            MILELOR.Food.Model.Calculation.DiscountParam param = new MILELOR.Food.Model.Calculation.DiscountParam();
            param.softid = SysParam.softId;
            param.sheetNo = deskInfo.sheet_no;
            BizResult result = new BizDiscount().DeskCost(param);
            if (result.bResult) {
                string[] res = result.oResult.ToStringEx().Split('|');
                if (res.Length == 4) {
                    ex_disc1 = res[2].ToDecimal();
                }
            }
            return ex_disc1;
        }
        #endregion
        #region 设置当前台信息
        /// <summary>
        /// deskInfo must not be null, because its fields are read straight away; the null check
        /// further down never sees a null.
        /// </summary>
        private void SetDeskInfo(bi_deskroom_statusParam deskInfo) {
            this.deskInfo = deskInfo;

            this.lbldr_no.Text = deskInfo.dr_no;
            // Shows the desk number followed by its name in parentheses, for example A01(Hall).
            this.lblDeskNo.Text = deskInfo.dr_no + string.Format("({0})", deskInfo.dr_name);

            this.lblRemart.Visible = true;
            this.deskNo = deskInfo.dr_no;
            this.lblSheetNo.Text = deskInfo.sheet_no;

            this.lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
            // Calls the discount service on every call to fetch the cover charge; when none comes
            // back, the label shows only its prefix.
            decimal? cover_amt = this.GetCover_amt(deskInfo);
            lblCoverAmt.Text = !cover_amt.HasValue ? "茶位费：" : "茶位费：" + cover_amt.Value.ToString();

            if (deskInfo != null) {
                // Unlike the event handlers, an empty status here is shown as 空台.
                switch (deskInfo.desk_status) {
                    case "": this.lblStatus.Text = "空台"; break;
                    case "BC": this.lblStatus.Text = "开台"; break;
                    case "FC": this.lblStatus.Text = "点菜"; break;
                    case "FD": this.lblStatus.Text = "埋单"; break;
                }

                this.lblSect.Text = deskInfo.sect_name;
            }
        }
        #endregion
        /// <summary>
        /// Callback from FrmDeskOpen. The old sale is reset first, then the desk tile is refreshed
        /// and the desk becomes current, so this.deskInfo and sheetNo hold the opened desk before
        /// the dialog returns.
        /// </summary>
        private void frm_EventResultDeskRoom(bi_deskroom_statusParam deskInfo) {
            this.ResetSale();
            this.uCtrlDesk.RefreshDesk(new string[] { deskInfo.dr_no });
            this.SetDeskInfo(deskInfo);
            this.sheetNo = deskInfo.sheet_no;
            this.lblOpenTime.Text = Convert.ToDateTime(deskInfo.open_time).ToString("开台时间:MM月dd日HH:mm");
        }

        /// <summary>
        /// Clears the current sale and rebinds the desk view to the given desk number.
        /// </summary>
        private void frm_EventResultDeskInfo(bi_deskroom_statusParam deskInfo) {
            this.ResetSale();
            this.uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
        }
    }
}
