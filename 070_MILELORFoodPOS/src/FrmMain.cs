/*
 * Drives the main point-of-sale screen, switching the right-hand panel between the desk, ordering,
 * payment and search views and keeping the sale state of the current desk in step. Button clicks
 * and keyboard shortcuts pass guards first (CheckIsPay, online partial payment, unsaved new
 * items), then set mainShowStatus and call MainShow, which shows the matching child of pnlRight
 * and updates the button checks and pnlMenu. The payment control calls back into this form: two
 * callbacks pull the current amounts and sale parameters, and its result events reset the sale
 * with ResetSale, rebind the desk room and refresh the member display. Form fields such as
 * deskInfo, sheetNo, deskNo, vipInfo, zdvipInfo, posSale, dPayAmt, FreeAmt and MLAmt carry the
 * state between these handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Drawing;
using MILELOR.Food.ControlEx;
using System.Collections.Generic;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.POS
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Copies two LocalConfig display flags into the shopping cart; it is called just before
        /// the cart loads sale details or a temporary order, so the cart uses the current settings.
        /// </summary>
        private void SetShoppingCartShow()
        {
            uCtrlShoppingCart.ShowDcy = LocalConfig.IsShowDCY;
            uCtrlShoppingCart.ShowYYY = LocalConfig.IsShowYYY;
        }
        #region EventOther
        /// <summary>
        /// Runs when the payment control reports a finished payment for desk room drNo. In bar mode
        /// the order is saved first unless IsOrderLock(true) is true; any exception from that step
        /// is logged and swallowed, so the screen is still reset afterwards.
        /// </summary>
        private void uCtrlPay_EventPayFinishResult(string drNo)
        {
            if (PosConfig.PosInstance.itemSetup.isBar)
            {
                try
                {
                    if (!IsOrderLock(true))
                    {
                        // Both flags are set to true before SaveOrder runs.
                        this.IsUpdateSave = this.IsSave = true;

                        // This return leaves the whole method, so when CheckIsPay is true the sale
                        // is not reset and the view does not change.
                        if (CheckIsPay()) return;

                        SaveOrder(true, false);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }

            // Sale state is cleared first, then the view returns to the desk status and the
            // buttons are set, and the desk room drNo is rebound last so the desk tiles show the
            // status after payment.
            ResetSale();
            mainShowStatus = MainShowStatus.桌台显示;
            MainShow();
            SetMainButton();
            uCtrlDesk.BindDeskRoom(drNo);

            //此处初始化快捷支付按钮
            if (SysParam.Trade == PosTrade.零售快餐)
            {
                // Quick-pay buttons are rebuilt only for the 零售快餐 trade.
                InitQuickPay();
            }

            DisVipInfo();
        }
        /// <summary>
        /// Handles the desk-clear result the same way as a finished payment, but without the
        /// bar-mode save or the quick-pay rebuild.
        /// </summary>
        private void uCtrlPay_EventDeskClearFinishResult(string drNo)
        {
            ResetSale();
            mainShowStatus = MainShowStatus.桌台显示;
            MainShow();
            SetMainButton();

            uCtrlDesk.BindDeskRoom(drNo);
            DisVipInfo();
        }
        /// <summary>
        /// Runs when the payment control returns without finishing. It re-enables btnSale, which
        /// btnPay_Click_1 disables when union desks are chosen, and it recombines union desks
        /// before it returns to the desk view and reselects the desk shown in lbldr_no.
        /// </summary>
        private void uCtrlPay_EventResult(string drNo)
        {
            btnSale.Enabled = true;
            if (deskInfo != null)
            {
                // A null union sheet number becomes an empty string, and otherwise the value is
                // trimmed, so a value of only spaces also counts as no union.
                string unionSheetNo = string.IsNullOrEmpty(deskInfo.UniondeskSheetNo) ? "" : deskInfo.UniondeskSheetNo.Trim();
                if (deskInfo.main_flag == "0" && unionSheetNo != "")
                {
                    // Only for a desk whose main_flag is "0" and that has a union sheet number.
                    BizResult res = bizDesk.ReUnionMoreDeskToOne(deskInfo, false);
                    if (res.bResult)
                    {
                        // oResult holds a comma-separated list of desk numbers, so for example
                        // "A01,A02" refreshes those two desks.
                        string unionUpCartDeskNos = Utils.ToStringEx(res.oResult);
                        uCtrlDesk.RefreshDesk(unionUpCartDeskNos.Split(','));
                    }

                    // The cart is reloaded from the saved sheet only when a sheet number exists.
                    if (!string.IsNullOrEmpty(sheetNo))
                    {
                        SetShoppingCartShow();
                        uCtrlShoppingCart.LoadingSaleDetail(this.sheetNo, this.deskInfo, this.vipInfo, this.zdvipInfo, false);
                    }
                }
            }

            mainShowStatus = MainShowStatus.桌台显示;
            MainShow();
            SetMainButton();
            uCtrlDesk.BindDeskRoom(drNo);
            uCtrlDesk.SelDesk(lbldr_no.Text);
        }
        /// <summary>
        /// The foot-the-bill result only rebinds the desk room and sets the status label; the
        /// current view stays as it is.
        /// </summary>
        private void uCtrlPay_EventFootTheBillResult(string drNo)
        {
            uCtrlDesk.BindDeskRoom(drNo);
            lblStatus.Text = "埋单";
        }
        /// <summary>
        /// Callback that gives the payment control the payable amount, the free amount and the
        /// sheet number as they are when it is called.
        /// </summary>
        private PayInfo uCtrlPay_GetPayAmtEvent()
        {
            return new PayInfo
            {
                Payable = this.dPayAmt,
                Free = this.FreeAmt,
                sheetNo = this.sheetNo
            };
        }
        /// <summary>
        /// Callback that builds the sale parameters for payment. The master record is created only
        /// once per sale, while saleDesk is rebuilt from deskInfo on every call. deskInfo must not
        /// be null, because its fields are read directly below.
        /// </summary>
        private PosSaleParam uCtrlPay_GetPayInfosEvent()
        {
            if (posSale.master == null)
            {
                posSale.master = GetSaleMaster();
            }

            posSale.saleDesk = new pos_saledesk();
            posSale.saleDesk.softid = SysParam.softId;
            posSale.saleDesk.sheet_no = sheetNo;
            posSale.saleDesk.dr_no = deskNo;
            posSale.saleDesk.man_nums = this.deskInfo.people_nums;
            posSale.saleDesk.main_flag = this.deskInfo.main_flag;
            posSale.saleDesk.olddr_no = this.deskInfo.maindr_no;//用主桌号保存同桌台号
            // The temporary desk name is filled only when a main desk number is present.
            if (!string.IsNullOrWhiteSpace(posSale.saleDesk.olddr_no)) posSale.saleDesk.tmpdr_name = this.deskInfo.dr_name;
            posSale.saleDesk.desk_date = Utils.ToDateTimeEx(this.deskInfo.desk_date);

            BizDesk bizDesk = new BizDesk();
            bi_deskroom_typeParam deskType = null;
            // If the desk type lookup returns null, the minimum-consumption, service and cover
            // amounts keep their default values.
            deskType = bizDesk.GetDeskType(this.deskInfo.drtype_no);
            if (deskType != null)
            {
                posSale.saleDesk.mincons_amt = deskType.mincons_amt;
                posSale.saleDesk.service_amt = deskType.service_amt;
                posSale.saleDesk.cover_amt = deskType.cover_amt;
            }
            posSale.master.sect_name = lblSect.Text;
            posSale.saleDesk.dr_name = this.deskInfo.dr_name;
            // In bar mode the details come straight from the cart, because the order may not have
            // been saved; GetSaleDetail fills posTastes through the ref parameter.
            if (PosConfig.PosInstance.itemSetup.isBar)
            {
                List<pos_detailtaste> posTastes = null;
                posSale.details = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref posTastes, false);
                posSale.posTastes = posTastes;
                posSale.deskStatus = this.deskInfo != null ? this.deskInfo : new bi_deskroom_statusParam();
            }
            return posSale;
        }
        /// <summary>
        /// Returns the form to an empty sale: it zeroes the amounts, clears the cart and the header
        /// labels, clears the desk and sheet identifiers, and hides the member panel.
        /// </summary>
        private void ResetSale()
        {
            MLAmt = 0;
            FreeAmt = 0;
            this.dPayAmt = 0;
            uCtrlShoppingCart.ClearShoppingCart();

            lblDeskNo.Text = string.Empty;
            lblSheetNo.Text = string.Empty;
            lblOpenTime.Text = string.Empty;
            lblCoverAmt.Text = string.Empty;
            lblRemarts.Text = string.Empty;
            lblRemart.Visible = false;
            lblPayAmt.Text = lbldTotal.Text = "0.00";
            lblQty.Text = "0";
            deskNo = string.Empty;
            sheetNo = string.Empty;
            // SysParam is shared, so clearing the member number and type here also clears them for
            // any other code that reads SysParam.
            SysParam.vip_no = string.Empty;
            SysParam.vip_type = string.Empty;

            pnlVipInfo.Visible = false;
            lblVipNo.Text = lblVipName.Text = lblVipIntegral.Text = lblVipSpare.Text = string.Empty;

            // A new PosSaleParam leaves master null, so the next uCtrlPay_GetPayInfosEvent builds
            // it again with GetSaleMaster.
            posSale = new PosSaleParam();
            retItemMeno = string.Empty;

            DisVipInfo();
        }
        #endregion
        #region Method
        /// <summary>
        /// Gets a new sheet number from BizCommon and shows it. If the call throws, the error is
        /// logged, and sheetNo and the label keep their old values.
        /// </summary>
        private void GetSaleSheetNo()
        {

            try
            {
                pos_sheetnoResult res = BizCommon.GetSheetNo();

                sheetNo = res.sheetNo;

                Utils.SetText(lblSheetNo, sheetNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType, ex);
            }
        }

        private string getSheetNo() {
            return this.sheetNo;
        }
        #endregion

        #region Event
        /// <summary>
        /// The dialog is modal, so the main form waits until it closes.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            FrmDeskMore frmDeskMore = new FrmDeskMore();
            frmDeskMore.ShowDialog();
        }
        /// <summary>
        /// Maps keys to actions. Ctrl plus a key found in uCtrlMenu.ShortcutKeyList opens the
        /// window named by that entry, and keys without Ctrl go to the function-key and navigation
        /// switch below.
        /// </summary>
        private void FrmSale_KeyDown(object sender, KeyEventArgs e)
        {
            string keyValue = e.KeyCode.ToString();
            // Key names are cut to their last character, so for example NumPad5 becomes "5" and D7
            // becomes "7"; names containing Delete are not cut, so they can match a Delete
            // shortcut.
            if (keyValue.Length >= 2 && (keyValue.Contains("NumPad") || keyValue.Contains("D")) && !keyValue.Contains("Delete"))
            {
                keyValue = keyValue.Substring(keyValue.Length - 1, 1);
            }
            // The list maps a ShowWindow member name to a key text. Enum.Parse needs every key in
            // the list to be a ShowWindow name, and it runs outside the try block below.
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && uCtrlMenu.ShortcutKeyList.ContainsValue(keyValue) && !keyValue.Contains("Delete") && !keyValue.Contains("Multiply"))
            {
                string key = uCtrlMenu.ShortcutKeyList.First(x => x.Value == keyValue).Key;
                ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), key), key);
            }
            else if (e.Modifiers.CompareTo(Keys.Control) != 0 && keyValue.Length >= 2 && keyValue.Contains("Delete") && uCtrlMenu.ShortcutKeyList.ContainsValue(keyValue))
            {
                string key = uCtrlMenu.ShortcutKeyList.First(x => x.Value == keyValue).Key;
                ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), key), key);
            }
            else if (e.Modifiers.CompareTo(Keys.Control) != 0 && keyValue.Length >= 2 && uCtrlMenu.ShortcutKeyList.ContainsValue("*") && keyValue.Contains("Multiply") && pnlMenu.Enabled)
            {
                string key = uCtrlMenu.ShortcutKeyList.First(x => x.Value == "*").Key;
                ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), key), key);
                txtSearch.Text = string.Empty;
            }
            else if (e.Modifiers.CompareTo(Keys.Control) == 0 && keyValue.Contains("Return") && btnOrderSave.Visible)
            {
                btnOrderSave_Click(null, null);
            }
            else if (e.Modifiers.CompareTo(Keys.Control) != 0)
            {
                try
                {
                    switch (e.KeyCode)
                    {
                        // F2 to F4 act only when the menu and the matching button are enabled and
                        // visible, so a shortcut works only when the button could be clicked.
                        case Keys.F2:
                            if (pnlMenu.Enabled && btnDesk.Enabled && btnDesk.Visible) btnDesk_Click(sender, e);
                            break;
                        case Keys.F3:
                            if (pnlMenu.Enabled && btnSale.Enabled && btnSale.Visible) btnSale_Click_1(sender, e);
                            break;
                        case Keys.F4:
                            if (pnlMenu.Enabled && btnPay.Enabled && btnPay.Visible) btnPay_Click_1(sender, e);
                            break;
                        // F5 to F12 go to payment-control buttons and act only in the 买单显示 view
                        // with the menu enabled.
                        case Keys.F5:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {

                                uCtrlPay.btnVPay_Click(sender, e);

                            }
                            break;
                        case Keys.F6:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                uCtrlPay.btnZfbPay_Click(sender, e);
                            }
                            break;
                        case Keys.F7:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                uCtrlPay.btnWxPay_Click(sender, e);
                            }
                            break;
                        case Keys.F8:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                uCtrlPay.btnVipPay_Click(sender, e);
                            }
                            break;
                        case Keys.F9:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                uCtrlPay.btnCmpyPay_Click(sender, e);
                            }
                            break;
                        case Keys.F10:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                uCtrlPay.btnBankPay_Click(sender, e);
                            }
                            break;
                        case Keys.F11:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                uCtrlPay.butSFZFPay_Click(sender, e);
                            }
                            break;
                        case Keys.F12:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                uCtrlPay.ZDPay_Click(sender, e);
                            }
                            break;
                        // Escape calls the exit handler in every view.
                        case Keys.Escape:
                            btnExit_Click(sender, e);
                            break;
                        // Enter, Up and Down go to the item search or the desk search, whichever
                        // is visible and matches the current status.
                        case Keys.Return:
                            if (uCtrlItemSearch.Visible && mainShowStatus == MainShowStatus.商品搜索)
                            {
                                uCtrlItemSearch.Key_Enter();
                                uCtrlItemSearch.Visible = false;
                            }
                            else if (uCtrlDeskSearch.Visible && mainShowStatus == MainShowStatus.桌台搜索)
                            {
                                uCtrlDeskSearch.Key_Enter();
                            }
                            break;
                        case Keys.Up:
                            if (uCtrlItemSearch.Visible && mainShowStatus == MainShowStatus.商品搜索)
                            {
                                uCtrlItemSearch.Key_Up();
                            }
                            else if (uCtrlDeskSearch.Visible && mainShowStatus == MainShowStatus.桌台搜索)
                            {
                                uCtrlDeskSearch.Key_Up();
                            }
                            break;
                        case Keys.Down:
                            if (uCtrlItemSearch.Visible && mainShowStatus == MainShowStatus.商品搜索)
                            {
                                uCtrlItemSearch.Key_Down();
                            }
                            else if (uCtrlDeskSearch.Visible && mainShowStatus == MainShowStatus.桌台搜索)
                            {
                                uCtrlDeskSearch.Key_Down();
                            }
                            break;
                        // This case has no view or modifier check apart from the outer Ctrl test.
                        case Keys.A://券核销面板
                            uCtrlPay.bntCouponVerify_Click(sender, e);
                            break;
                        // The window locks only for Alt+L.
                        case Keys.L:
                            if (e.Alt) LockWin();
                            break;
                        default:
                            if (pnlMenu.Enabled && mainShowStatus == MainShowStatus.买单显示)
                            {
                                // This reads Control.ModifierKeys, the live keyboard state, and it
                                // must equal Alt exactly, so Alt+1 to Alt+3 set a payment key only
                                // in the payment view.
                                if (Control.ModifierKeys == Keys.Alt)
                                {
                                    switch (e.KeyCode)
                                    {
                                        case Keys.D1:
                                        case Keys.D2:
                                        case Keys.D3:
                                            uCtrlPay.SetPayKey(sender, e);
                                            break;
                                    }
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the shortcut handlers are logged and not rethrown, so a
                    // failing action does not end key handling.
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
        }
        /// <summary>
        /// Switches to the desk view. If the cart has new items, the user must first place the
        /// order or store it temporarily; if there is an online partial payment outside bar mode,
        /// the payment view stays.
        /// </summary>
        private void btnDesk_Click(object sender, EventArgs e)
        {
            if (CheckIsPay()) return;
            btnSale.Enabled = true;
            if (deskInfo != null)
            {
                // Handles union desks as uCtrlPay_EventResult does, but also rebinds the current
                // desk room before it refreshes the listed desks.
                string unionSheetNo = string.IsNullOrEmpty(deskInfo.UniondeskSheetNo) ? "" : deskInfo.UniondeskSheetNo.Trim();
                if (deskInfo.main_flag == "0" && unionSheetNo != "")
                {
                    BizResult res = bizDesk.ReUnionMoreDeskToOne(deskInfo, false);
                    if (res.bResult)
                    {
                        string unionUpCartDeskNos = Utils.ToStringEx(res.oResult);
                        uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                        uCtrlDesk.RefreshDesk(unionUpCartDeskNos.Split(','));
                    }
                }
            }
            txtSearch.Text = "";
            if (uCtrlShoppingCart.IsNew())
            {
                List<UserItemFood> lstAllFood = uCtrlShoppingCart.GetAllSale();
                if (lstAllFood != null && lstAllFood.Count > 0)
                {
                    // SpecType "40" items that are new stop the switch and keep the ordering view
                    // until the order is placed.
                    if (lstAllFood.Exists(x => x.SpecType == "40" && x.isNew == true))
                    {
                        MessageBoxEx.Show("积分兑换品项需要先落单，\r\n请落单再进行其他操作！");
                        mainShowStatus = MainShowStatus.点菜显示;
                        MainShow();
                        return;
                    }
                    if (lstAllFood.Exists(x => x.isChanged == true && x.isNew == true))
                    {
                        MessageBoxEx.Show("套菜子菜有不限制换菜，需要先落单，\r\n请落单再进行其他操作！");
                        mainShowStatus = MainShowStatus.点菜显示;
                        MainShow();
                        return;
                    }
                }
                // Answering no, or a failed temporary save, keeps the ordering view and stops the
                // switch.
                if (DialogResult.OK == MessageBoxEx.ShowQuestion("未落单是否暂存数据！"))
                {
                    if (!Tmp_SaveOrder())
                    {
                        mainShowStatus = MainShowStatus.点菜显示;
                        MainShow();
                        return;
                    }
                }
                else
                {
                    mainShowStatus = MainShowStatus.点菜显示;
                    MainShow();
                    return;
                }
                mainShowStatus = MainShowStatus.桌台显示;
            }
            else if (uCtrlPay.IsOnLinePay())
            {
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    // This path sets the status but does not call MainShow, so the screen does not
                    // change.
                    MessageBoxEx.Show("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                    mainShowStatus = MainShowStatus.买单显示;
                    return;
                }
            }
            else
            {
                mainShowStatus = MainShowStatus.桌台显示;
            }
            // The cart is reloaded only for an existing sheet and only when EventArgs is not null.
            if (!string.IsNullOrEmpty(sheetNo) && e != null)
            {
                SetShoppingCartShow();
                uCtrlShoppingCart.LoadingSaleDetail(this.sheetNo, this.deskInfo, this.vipInfo, this.zdvipInfo, false);
            }
            uCtrlDesk.SelDesk(lbldr_no.Text);
            MainShow();
        }
        /// <summary>
        /// 点菜
        /// </summary>        
        private void btnSale_Click_1(object sender, EventArgs e)
        {
            // Opens the ordering view after the payment, WeChat-shop and online-payment guards. It
            // loads any temporary order into the cart and loads the item list for the desk type.
            if (CheckIsPay()) return;
            if (IsWshop_Pay())
            {
                return;
            }
            if (uCtrlPay.IsOnLinePay())
            {
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    MessageBoxEx.Show("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                    mainShowStatus = MainShowStatus.买单显示;
                    return;
                }
            }
            SetShoppingCartShow();
            uCtrlShoppingCart.TmpOrderAdd(sheetNo, deskInfo, vipInfo, zdvipInfo);
            txtSearch.Text = "";
            mainShowStatus = MainShowStatus.点菜显示;
            MainShow();
            if (deskInfo != null)
            {
                uCtrlSale.GetItems(deskInfo.drtype_no);
            }
            else
            {
                // Without a desk, an empty desk type is passed to GetItems.
                uCtrlSale.GetItems("");

            }
            
            // For a cart with new items, order saving starts as soon as the view opens.
            if (uCtrlShoppingCart.IsNew())
            {
                StartSaveOrder();
            }
        }
        /// <summary>
        /// Opens the payment view. deskInfo is first read again from bizDesk, so the union checks
        /// below use the stored desk state; this requires deskInfo to be non-null before the click.
        /// </summary>
        private void btnPay_Click_1(object sender, EventArgs e)
        {
            this.deskInfo = bizDesk.GetDeskInfo(this.deskInfo.dr_no);
            string unionSheetNo = string.IsNullOrEmpty(this.deskInfo.uniondeskdeskdrno) ? "" : this.deskInfo.uniondeskdeskdrno.Trim();
            if (CheckIsPay()) return;
            //新增在线支付
            if (uCtrlPay.IsOnLinePay()) return;
            // When the code check fails, the current view is redrawn and payment does not open.
            if (!Pay_CheckCode())
            {
                MainShow();
                return;
            }

            List<UserItemFood> lstAllFood = uCtrlShoppingCart.GetAllSale();
            if (lstAllFood != null && lstAllFood.Count > 0)
            {
                if (lstAllFood.Exists(x => x.SpecType == "40" && x.isNew == true))
                {
                    MessageBoxEx.Show("积分兑换品项需要先落单，\r\n请落单再进行其他操作！");
                    mainShowStatus = MainShowStatus.点菜显示;
                    MainShow();
                    return;
                }
            }

            // In the 快速 trade outside bar mode, new items that have not been placed send the user
            // back to ordering instead of payment.
            if (uCtrlShoppingCart.IsNew() && SysParam.Trade == PosTrade.快速 && !PosConfig.PosInstance.itemSetup.isBar)
            {
                MessageBoxEx.Show("有未落单的新菜品，请先落单！");
                mainShowStatus = MainShowStatus.点菜显示;
                MainShow();
            }
            else
            {
                mainShowStatus = MainShowStatus.买单显示;
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    // Outside bar mode the cart is reloaded from the saved sheet, so
                    // posSale.master supplies the original amount, discount and free amount used
                    // below.
                    uCtrlShoppingCart.LoadingSaleDetail(this.sheetNo, this.deskInfo, this.vipInfo, this.zdvipInfo, false);
                }
                decimal org_amt = 0;
                decimal discount = 0;

                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    if (posSale.master != null)
                    {
                        org_amt = Utils.ToDecimal(posSale.master.org_amt);
                        discount = posSale.master.discount;
                        FreeAmt = Utils.ToDecimal(posSale.master.free_amt);
                    }
                }
                MainShow();
                int peopleNums = 0;
                string drtype_no = string.Empty;
                if (deskInfo != null)
                {
                    peopleNums = Utils.ToIntEx(deskInfo.people_nums);
                    drtype_no = deskInfo.drtype_no;
                }
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    isunionDesk = false;
                    uCtrlPay.OnPay(deskInfo, drtype_no, peopleNums, vipInfo, MLAmt, org_amt, discount);

                    // Desks with main_flag "4" or "5" that have union desks show a chooser when
                    // LocalConfig.MoreDeskPay is set, placed at the screen position of the pay
                    // panel.
                    if ((deskInfo.main_flag == "4" || deskInfo.main_flag == "5") && unionSheetNo != "" && LocalConfig.MoreDeskPay)
                    {
                        FrmChooseUnionDesk frmChooseUnionDesk = new FrmChooseUnionDesk(deskInfo);
                        frmChooseUnionDesk.StartPosition = FormStartPosition.Manual;
                        Point pointTemp = uCtrlPay.PointToScreen(uCtrlPay.pnlPay.Location);
                        frmChooseUnionDesk.SetDesktopLocation(pointTemp.X, pointTemp.Y);
                        if (frmChooseUnionDesk.ShowDialog() == DialogResult.OK)
                        {
                            // After a confirmed union choice, ordering is disabled, the desk is
                            // read again and rebound, and this handler runs again so payment opens
                            // with the updated desk.
                            isunionDesk = true;
                            btnSale.Enabled = false;
                            deskInfo = bizDesk.GetDeskInfo(deskInfo.dr_no);
                            uCtrlDesk.BindDeskRoom(deskInfo.dr_no);
                            SetDeskInfo(deskInfo);
                            btnPay_Click_1(sender, e);
                            return;
                        }
                        else
                        {
                            // A cancelled chooser goes back to the desk view.
                            mainShowStatus = MainShowStatus.桌台显示;
                            MainShow();
                            return;
                        }
                    }
                }
                // Reached in bar mode, and outside bar mode when the union chooser is not shown.
                uCtrlPay.OnPay(deskInfo, drtype_no, peopleNums, vipInfo, MLAmt, org_amt, discount);

            }
        }
        /// <summary>
        /// Redraws the right panel from mainShowStatus. The first loop hides every child, except
        /// that uCtrlPay stays as it is in the payment view. The second loop shows the first child
        /// whose name matches the status and sets the three button check states.
        /// </summary>
        private void MainShow()
        {
            string temp = string.Empty;
            foreach (Control control in pnlRight.Controls)
            {
                if (mainShowStatus == MainShowStatus.买单显示 && control.Name == "uCtrlPay")
                {
                }
                else
                    control.Visible = false;
            }
            foreach (Control control in pnlRight.Controls)
            {
                temp = control.Name;
                if (mainShowStatus == MainShowStatus.桌台显示 && temp == "uCtrlDesk")
                {
                    // In the 零售快餐 and 酒店 trades the desk status is changed to 点菜显示 and btnSale is
                    // checked, but the desk control is the one made visible.
                    if (PosConfig.PosInstance.deskSetup.posTrade == PosTrade.零售快餐 || PosConfig.PosInstance.deskSetup.posTrade == PosTrade.酒店)
                    {
                        mainShowStatus = MainShowStatus.点菜显示;
                        btnSale.Checked = true;
                        btnDesk.Checked = false;
                        btnPay.Checked = false;
                        control.Visible = true;
                        break;
                    }
                    btnSale.Checked = false;
                    btnDesk.Checked = true;
                    btnPay.Checked = false;
                    control.Visible = true;
                    // The member-refresh delegate is called only if it is set, and only from the
                    // desk, ordering and payment branches.
                    if (StaticDelegate._StaRefreshVip != null) StaticDelegate._StaRefreshVip(vipInfo,zdvipInfo);
                    break;
                }
                else if (mainShowStatus == MainShowStatus.点菜显示 && temp == "uCtrlSale")
                {
                    btnSale.Checked = true;
                    btnDesk.Checked = false;
                    btnPay.Checked = false;
                    control.Visible = true;
                    if (StaticDelegate._StaRefreshVip != null) StaticDelegate._StaRefreshVip(vipInfo,zdvipInfo);
                    break;
                }
                else if (mainShowStatus == MainShowStatus.买单显示 && temp == "uCtrlPay")
                {
                    btnSale.Checked = false;
                    btnDesk.Checked = false;
                    btnPay.Checked = true;
                    control.Visible = true;
                    if (StaticDelegate._StaRefreshVip != null) StaticDelegate._StaRefreshVip(vipInfo,zdvipInfo);
                    break;
                }
                else if (mainShowStatus == MainShowStatus.桌台搜索 && temp == "uCtrlDeskSearch")
                {
                    btnSale.Checked = false;
                    btnDesk.Checked = true;
                    btnPay.Checked = false;
                    control.Visible = true;
                    uCtrlDeskSearch.Visible = true;
                    uCtrlItemSearch.Visible = false;

                    break;
                }
                else if (mainShowStatus == MainShowStatus.商品搜索 && temp == "uCtrlItemSearch")
                {
                    btnSale.Checked = true;
                    btnDesk.Checked = false;
                    btnPay.Checked = false;
                    uCtrlDeskSearch.Visible = false;
                    uCtrlItemSearch.Visible = true;
                    control.Visible = true;
                    break;
                }
            }
            // This test uses the status after any change made in the loop above. For example, in
            // the 快速 trade with no desk number and the ordering status, the menu is disabled.
            if (PosConfig.PosInstance.deskSetup.posTrade == PosTrade.快速 && string.IsNullOrWhiteSpace(lblDeskNo.Text) && ! (mainShowStatus == MainShowStatus.桌台显示))
            {
                pnlMenu.Enabled = false;
            }
            else
            {
                pnlMenu.Enabled = true;
            }
            // The desk view always leaves the menu enabled, and RefreshMenu then receives the
            // final status.
            if (mainShowStatus == MainShowStatus.桌台显示) pnlMenu.Enabled = true;
            uCtrlMenu.RefreshMenu(pnlMenu, mainShowStatus);
        }
        #endregion
    }
}
