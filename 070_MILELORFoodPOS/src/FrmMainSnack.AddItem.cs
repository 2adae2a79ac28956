/*
 * Handles the quick-service sales screen's menu bar events and keyboard shortcuts, gets a sheet
 * number for the current order, and adds picked items to the shopping cart. Each pick goes through
 * uCtrlSale_EventItemInfoResult: it checks and records the item's daily sell-out stock, builds a
 * PosSaleItemParam, opens dialogs for table quantity, temporary items, set meals or multi-choice
 * items, and then hands the parent line and any child lines to uCtrlShoppingCart. The cart reports
 * totals back through uCtrlShoppingCart_EventResultStaticTotal, which applies rounding, platform,
 * promotion and member discounts to the form's dPayAmt and updates the labels and customer
 * display. Sheet number, page index, vipType, deskInfo and the itemInfos list are form state that
 * these handlers share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System.Reflection;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay;
using static MILELOR.Food.POS.Device.Printer;
using MILELOR.Pay;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;
using MILELOR.SrvProxy;
using PromotionModuleModel = MILELOR.Food.Model.PromotionModuleModel;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 快餐模式界面
    /// </summary>
    public partial class FrmMainSnack : Form
    {
        #region 各个用户控件定义赋

        /// <summary>
        /// Enum.Parse throws ArgumentException when code_key names no ShowWindow member, and this
        /// handler does not catch it.
        /// </summary>
        private void uCtrlMenu_EventResultMenu(sys_menuCodeParam param)
        {
            ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), param.code_key), param.code_key);
        }

        /// <summary>
        /// A mouse-down on a menu button opens the menu settings dialog for that entry.
        /// </summary>
        private void uCtrlMenu_EventResultMenuMouseDown(MILELOR.Food.Model.sys_menuCodeParam param)
        {
            // The four handlers are attached before ShowDialog so the dialog can delete, move up,
            // move down or update the entry while it is still open.
            FrmMenuSet frm = new FrmMenuSet(param);
            frm.SetSysMenu += new Action<sys_menuCodeParam>(frm_SetSysMenu);
            frm.SetUpMenu += new Action<sys_menuCodeParam>(frm_SetUpMenu);
            frm.SetDownMenu += new Action<sys_menuCodeParam>(frm_SetDownMenu);
            frm.UpdateMenu += new Action<sys_menuCodeParam>(frmset_UpdateMenu);
            frm.ShowDialog();
        }

        /// <summary>
        /// Removes the entry from the menu control; any exception is logged here so it does not
        /// reach the settings dialog.
        /// </summary>
        private void frm_SetSysMenu(sys_menuCodeParam param)
        {
            try
            {
                uCtrlMenu.DelSysMenu(param);
            }
            catch (Exception ex)
            {
                ///记录异常
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Moves the entry one place earlier in the menu control, logging instead of throwing on
        /// failure.
        /// </summary>
        private void frm_SetUpMenu(sys_menuCodeParam param)
        {
            try
            {
                uCtrlMenu.SetPreSysMenu(param);
            }
            catch (Exception ex)
            {
                ///记录异常
                Log.WriteLog(MethodInfo.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// Moves the entry one place later in the menu control, logging instead of throwing on
        /// failure.
        /// </summary>
        private void frm_SetDownMenu(sys_menuCodeParam param)
        {
            try
            {
                uCtrlMenu.SetDownSysMenu(param);
            }
            catch (Exception ex)
            {
                ///记录异常
                Log.WriteLog(MethodInfo.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// Saves changes to the entry in the menu control, logging instead of throwing on failure.
        /// </summary>
        private void frmset_UpdateMenu(sys_menuCodeParam param)
        {
            try
            {
                uCtrlMenu.UpdateSysMenu(param);
            }
            catch (Exception ex)
            {
                ///记录异常
                Log.WriteLog(MethodInfo.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// Redraws the menu buttons into pnlMenu using the snack-mode layout.
        /// </summary>
        private void frm_RefreshMenu()
        {
            uCtrlMenu.RefreshMenu(pnlMenu, MainShowStatus.Snack);
        }

        /// <summary>
        /// uCtrlMenu_EventResultMenu
        /// </summary>
        private void frm_EventResultMenu(sys_menuCodeParam param)
        {
            // Same dispatch as uCtrlMenu_EventResultMenu: the menu's code_key must be a ShowWindow
            // member name, because it is parsed to pick the window and also passed through as the
            // type string.
            ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), param.code_key), param.code_key);
        }

        /// <summary>
        /// FrmMainSnack_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainSnack_KeyDown(object sender, KeyEventArgs e)
        {
            {
                // The key name is reduced to the text stored in ShortcutKeyList so Ctrl shortcuts
                // can be looked up by value.
                string key = e.KeyCode.ToString();
                // Digit keys are named like "D5" or "NumPad5"; keeping only the last character
                // turns both into "5". "Delete" is excluded so it keeps its full name and can
                // match the Delete shortcut below.
                if (key.Length >= 2 && (key.Contains("NumPad") || key.Contains("D")) && !key.Contains("Delete"))
                {
                    // Example: Keys.NumPad7 becomes "NumPad7", then "7"; Keys.D3 becomes "3".
                    key = key.Substring(key.Length - 1, 1);
                }
                //Ctrl+功能键
                if (e.Modifiers.CompareTo(Keys.Control) == 0 && uCtrlMenu.ShortcutKeyList.ContainsValue(key))
                {
                        // ShortcutKeyList maps a window name to its key text, so the first entry
                        // whose value equals the pressed key supplies the window to open.
                        string type = uCtrlMenu.ShortcutKeyList.First(x => x.Value == key).Key;
                        ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), type), type);
                }
                //支持Delete键执行功能键
                else if (e.Modifiers.CompareTo(Keys.Control) != 0 
                    && key.Length >= 2 && key.Contains("Delete") && uCtrlMenu.ShortcutKeyList.ContainsValue(key))
                {
                    // Delete needs no Ctrl modifier; the full word "Delete" must be stored as the
                    // shortcut value.
                    string type = uCtrlMenu.ShortcutKeyList.First(x => x.Value == key).Key;
                    ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), type), type);
                }
                //支持*键执行菜品数量修改弹出框
                else if (e.Modifiers.CompareTo(Keys.Control) != 0 
                    && key.Length >= 2 && uCtrlMenu.ShortcutKeyList.ContainsValue("*") && key.Contains("Multiply") && pnlMenu.Enabled)
                {
                    // The "*" shortcut runs only while pnlMenu is enabled. After the quantity
                    // window opens, the search box is cleared so the asterisk typed into it is
                    // discarded.
                    string type = uCtrlMenu.ShortcutKeyList.First(x => x.Value == "*").Key;
                    ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), type), type);
                    // Clearing here happens after ShowMainFrom returns.
                    this.txtSearch.Text = string.Empty;
                }
                //esc,回车,上下箭头
                else if (e.Modifiers.CompareTo(Keys.Control) != 0)
                {
                    // Any other unmodified key is handled here; exceptions from the search control
                    // or exit handler are logged instead of escaping the key event.
                    try
                    {
                        // The switch reads e.KeyCode directly, not the trimmed key string.
                        switch (e.KeyCode)
                        {
                            case Keys.Escape:
                                // Esc runs the same path as the exit button.
                                this.btnExit_Click(sender, e);
                                break;
                            case Keys.Return:
                                // Enter, Up and Down go to the search result list only while it is
                                // visible; Enter also picks the highlighted result and hides the
                                // list.
                                if (this.uCtrlItemSearch.Visible)
                                {
                                    this.uCtrlItemSearch.Key_Enter();
                                    this.uCtrlItemSearch.Visible = false;
                                }
                                break;
                            case Keys.Up:
                                if (this.uCtrlItemSearch.Visible)
                                {
                                    this.uCtrlItemSearch.Key_Up();
                                }
                                break;
                            case Keys.Down:
                                if (this.uCtrlItemSearch.Visible)
                                {
                                    this.uCtrlItemSearch.Key_Down();
                                }
                                break;
                            // Alt+L locks the screen; a plain L does nothing here.
                            case Keys.L:
                                if (e.Alt)
                                    this.LockWin();
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmMain), ex);
                    }
                }
            }
        }

        #endregion

        #region 开单具体功能


        /// <summary>
        /// 获取开单单号
        /// </summary>
        private void GetSaleSheetNo()
        {
            try
            {
                // sheetNoNum counts consecutive failures. From the third failure on, each retry
                // first asks whether to quit. If the user declines, the method goes on to try
                // again.
                if (sheetNoNum >= 3)
                {
                    // Exiting requires the OK answer; any other answer falls through to another
                    // attempt.
                    if (MessageBoxEx.ShowQuestion("单号获取失败超过3次，系统异常，是否退出软件!") == DialogResult.OK)
                    {
                        Application.ExitThread();
                        Application.Exit();
                        // Kill ends the process even if ExitThread and Exit leave it running.
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
                //获取单号
                pos_sheetnoResult sheetResult = BizCommon.GetSheetNo();
                // The number is stored in the sheetNo field, which every new cart line copies.
                sheetNo = sheetResult.sheetNo;
                Utils.SetText(lblSheetNo, sheetNo);

                //成功获取台号则清零
                sheetNoNum = 0;
            }
            catch (Exception ex)
            {
                ///记录异常
                Log.WriteLog(MethodInfo.GetCurrentMethod().DeclaringType, ex);
                // The message box is shown and the counter is raised before the recursive retry.
                // Without a successful call the method keeps retrying, and from the third failure
                // on it asks each time whether to quit.
                MessageBoxEx.Show("开单失败，正在尝试重新获取单号");
                sheetNoNum += 1;
                // Recursive retry; the counter is reset to zero only by a successful call.
                GetSaleSheetNo();
            }
        }

        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <returns></returns>
        private string getSheetNo()
        {
            // Returns the cached sheetNo field and does not contact BizCommon; it stays empty
            // until GetSaleSheetNo has succeeded.
            return sheetNo;
        }

        /// <summary>
        /// 浏览购物车信息
        /// </summary>
        private void uCtrlShoppingCar_ItemClick(object sender, EventArgs e)
        {
            // Clicks on cart items are forwarded unchanged to the sale control.
            uCtrlSale.ShoppingCarItem_ItemClick(sender, e);
        }
        #endregion

        #region 沽清控制

        /// <summary>
        /// 检查菜品的沽清信息
        /// </summary>
        /// <param name="itemInfo">商品信息</param>
        /// <param name="Num">销售数量(0取商品数量)</param>
        /// <returns></returns>
        private bool CheckItemNothing(bi_itemParam itemInfo, decimal Num = 0)
        {
            // Checks one item against its daily sell-out record and, if the sale may go ahead,
            // records the quantity as used. Returns false only when the configured mode blocks the
            // sale or the user cancels the warning. Errors, including a failed usage update, are
            // logged and the method still returns true.
            decimal sale_Num = 0;
            sale_Num = 0;
            bool result = true;
            try
            {
                // A Num of 0 means "use the item's own quantity", so a real sale of zero cannot be
                // passed in.
                if (Num == 0)
                {
                    sale_Num = itemInfo.item_qty;
                }
                else
                {
                    sale_Num = Num;
                }

                // The sell-out mode comes from local configuration. An empty or whitespace value
                // turns the check off entirely, and no usage is recorded.
                string type = LocalConfig.IsItemNothingSale;

                type = string.IsNullOrEmpty(type) ? "" : type.Trim();

                if (type == "")//不需要沽清检查
                {
                    return result;
                }

                decimal odd_qty = 0;
                // The lookup returns false when the item has no sell-out record; then nothing is
                // checked or recorded and the result stays true.
                if (CheckItemNothing(itemInfo.item_name, itemInfo.item_id, ref odd_qty))
                {
                    if (sale_Num > 0)
                    {
                        // The limit triggers when nothing is left or the sale exceeds what is
                        // left. Example: odd_qty 2 and sale_Num 3 triggers it; odd_qty 5 and
                        // sale_Num 3 does not.
                        if (odd_qty <= 0 || sale_Num > odd_qty)
                        {
                            // In the blocking mode, a positive remainder shows how many are left,
                            // and zero or less reports the item as sold out. Either way the sale
                            // is refused.
                            if (type == "不允许销售")
                            {
                                if (sale_Num != 0 && odd_qty > 0)
                                    MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日剩余量为" + odd_qty.ToString() + "，不允许再添加！");
                                else
                                    MessageBoxEx.Show("[" + itemInfo.item_name + "] 今日已经沽清");
                                return false;
                            }
                            else if (type == "允许销售但提醒")
                            {
                                // In the warning mode the user may continue; only Cancel stops the
                                // sale, and any other answer falls through to recording the usage.
                                DialogResult drResult = DialogResult.None;

                                if (sale_Num != 0 && odd_qty > 0)
                                    drResult = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日剩余数量为" + odd_qty.ToString() + "，是否继续销售？");
                                else
                                    drResult = MessageBoxEx.ShowQuestion("[" + itemInfo.item_name + "] 今日已经沽清，是否继续销售？");

                                // Any other mode value, for example an unrecognised string,
                                // neither blocks nor warns.
                                if (drResult == DialogResult.Cancel)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // Reached whenever a record exists and the sale was not refused, including
                    // sales within the remaining stock.
                    bi_itemnothingParam dr = new bi_itemnothingParam();
                    dr.softid = SysParam.softId;
                    dr.branch_jg = SysParam.BranchNo;
                    dr.item_id = itemInfo.item_id;
                    // The full sale quantity is sent as used, so BizItemNothing.Update receives
                    // the amount to consume and not the new remainder.
                    dr.use_qty = sale_Num;

                    // A failed update is only logged; the item is still added to the cart.
                    BizResult result1 = new BizItemNothing().Update(dr);
                    if (!result1.bResult)
                    {
                        Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + dr.item_id.ToString()
                            + "  商品数量:" + sale_Num.ToString() + "  " + result1.errMsg + "  本地操作时间："
                            + System.DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                    }
                    else
                    {
                        Log.OperLog("更新沽清数量成功，商品id:" + dr.item_id.ToString()
                        + "  商品数量:" + sale_Num.ToString() + "  本地操作时间："
                        + System.DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, result is still true, so an error never blocks the sale.
                Log.WriteLog(this.GetType(), ex);
            }
            // Only the early returns produce false; this path always returns true.
            return result;
        }

        /// <summary>
        /// Checks a list of items, typically the components of a set meal, in two passes. The first
        /// pass validates every item and collects usage records. The second writes them only after
        /// all items pass, so a refusal on any item leaves no usage recorded for the others.
        /// </summary>
        private bool CheckItemNothing(List<bi_itemParam> listitemInfo)
        {
            List<bi_itemnothingParam> listNothingInfo = new List<bi_itemnothingParam>();
            bool result = true;
            try
            {
                // A null or empty list passes with nothing recorded.
                if (listitemInfo != null && listitemInfo.Count > 0)
                {
                    foreach (bi_itemParam m in listitemInfo)
                    {
                        decimal sale_Num = 0;
                        sale_Num = m.item_qty;

                        decimal odd_qty = 0;

                        // Items with no sell-out record are skipped and add nothing to the update
                        // list.
                        if (CheckItemNothing(m.item_name, m.item_id, ref odd_qty))
                        {
                            if (sale_Num > 0)
                            {
                                if (odd_qty <= 0 || sale_Num > odd_qty)
                                {
                                    // Unlike the single-item check, the mode is read here without
                                    // trimming and without the empty-setting shortcut, so with an
                                    // empty setting no prompt appears but usage is still recorded.
                                    string type = LocalConfig.IsItemNothingSale;
                                    if (type == "不允许销售")
                                    {
                                        if (sale_Num != 0 && odd_qty > 0)
                                            MessageBoxEx.Show("[" + m.item_name + "] 今日剩余量为" + odd_qty.ToString() + "，不允许再添加！");
                                        else
                                            MessageBoxEx.Show("[" + m.item_name + "] 今日已经沽清");
                                        return false;
                                    }
                                    else if (type == "允许销售但提醒")
                                    {
                                        DialogResult drResult = DialogResult.None;

                                        if (sale_Num != 0 && odd_qty > 0)
                                            drResult = MessageBoxEx.ShowQuestion("[" + m.item_name + "] 今日剩余数量为" + odd_qty.ToString() + "，是否继续销售？");
                                        else
                                            drResult = MessageBoxEx.ShowQuestion("[" + m.item_name + "] 今日已经沽清，是否继续销售？");

                                        if (drResult == DialogResult.Cancel)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }

                            // Collected, not written yet, so that a later refusal can still abort
                            // the whole list.
                            bi_itemnothingParam dr = new bi_itemnothingParam();
                            dr.softid = SysParam.softId;
                            dr.branch_jg = SysParam.BranchNo;
                            dr.item_id = m.item_id;
                            dr.use_qty = sale_Num;

                            // One record per item with a sell-out entry, in list order.
                            listNothingInfo.Add(dr);
                        }
                    }
                    // Every collected record is written; a failed write is logged and the loop
                    // continues with the next record.
                    foreach (bi_itemnothingParam dr in listNothingInfo)
                    {
                        BizResult m = new BizItemNothing().Update(dr);
                        if (!m.bResult)
                        {
                            Log.WriteLog(this.GetType(), "异常信息未知,更新沽清数量错误，商品id:" + dr.item_id.ToString()
                                + "  商品数量:" + dr.use_qty.ToString() + "  " + m.errMsg + "  本地操作时间："
                                + System.DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                        }
                        else
                        {
                            Log.OperLog("更新沽清数量成功，商品id:" + dr.item_id.ToString()
                            + "  商品数量:" + dr.use_qty.ToString() + "  本地操作时间："
                            + System.DateTime.Now.ToString("yyyy-MM-dd") + "   操作员：" + SysParam.operId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Looks up the item's sell-out record by id. It returns true and sets odd_qty from the
        /// first record only when at least one exists; otherwise odd_qty keeps the caller's value.
        /// item_name is not used. Exceptions from GetList are not caught here.
        /// </summary>
        public bool CheckItemNothing(string item_name, int item_id, ref decimal odd_qty)
        {
            bool result = false;

            // Only the first entry of the returned list is used.
            List<bi_itemnothingParam> infos = new BizItemNothing().GetList(item_id).LstResult;
            if (infos != null && infos.Count > 0)
            {
                // Utils.ToDecimal converts the stored remainder, which the callers compare against
                // the sale quantity.
                odd_qty = Utils.ToDecimal(infos[0].odd_qty);
                result = true;
            }
            return result;
        }
        #endregion

        #region 翻页事件

        /// <summary>
        /// 购物车翻页按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalePage_Click(object sender, EventArgs e)
        {
            // A single page has nothing to flip to.
            if (pageSize == 1) return;
            // The page index wraps: with pageSize 3, pressing on page 3 moves to page 4, which
            // resets to 1.
            saleIndexPage++;
            if (saleIndexPage > pageSize)
                saleIndexPage = 1;

            // The cart is redrawn before the secondary screen is told the new page, so both show
            // the same page.
            uCtrlShoppingCart.SaleLstPage(saleIndexPage);

            //刷新副屏显示
            if (StaticDelegate._StaRefreshShoppingCart != null)
                StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
        }

        /// <summary>
        /// 购物车一共有几页
        /// </summary>
        /// <param name="indexPage"></param>
        /// <param name="pageSize"></param>
        private void uCtrlShoppingCart_EventResultPageSize(int indexPage, int pageSize)
        {
            // Stores the page count that btnSalePage_Click uses for wrapping.
            this.pageSize = pageSize;
            // An index of 0 or one past the end is clamped to the last page. Example: indexPage 5
            // with pageSize 3 shows page 3 of 3.
            if (indexPage == 0 || (indexPage > pageSize))
            {
                indexPage = pageSize;
            }
            saleIndexPage = indexPage;
            // The button caption shows "current/total" before the text 翻页 (flip page).
            this.btnSalePage.ButtonText = string.Format("{0}/{1} 翻页", saleIndexPage, pageSize);
        }
        #endregion

        #region 统计计算

        /// <summary>
        /// 计算购物车的总数
        /// </summary>
        /// <param name="dQnty">总数量</param>
        /// <param name="dPayAmt">总价格</param>
        private void uCtrlShoppingCart_EventResultStaticTotal(decimal dQnty, decimal dPayAmt)
        {
            // Quantity is shown as a whole number after Utils.ToIntEx.
            lblQty.Text = Utils.ToStringEx(Utils.ToIntEx(dQnty));
            // Any voucher amount is cleared whenever the cart total changes, so vouchers must be
            // applied again after each change.
            GiftPay = 0;
            // Each voucher handler is given an empty dictionary to clear what it holds; handlers
            // that are not registered are skipped.
            if (StaticDelegate._GiftVoucherPay != null)
            {
                StaticDelegate._GiftVoucherPay(new Dictionary<string, decimal>());
            }
            if (StaticDelegate._NoNumGiftVoucherPay != null)
            {
                StaticDelegate._NoNumGiftVoucherPay(new Dictionary<string, decimal>());
            }
            if (StaticDelegate._ZDStampPay != null)
            {
                StaticDelegate._ZDStampPay(new Dictionary<string, decimal>());
            }

            // Called with three empty dictionaries and false, after GiftPay was set to 0; the
            // voucher label below uses GiftPay as it stands after this call.
            GetdicGiftVoucherPay(new Dictionary<string, decimal>(), new Dictionary<string, decimal>(), new Dictionary<string, decimal>(), false);
            #region 实收优惠
            // Setting value "3" turns on rounding of the collected amount. mlAmt keeps the removed
            // part, and only the rounded amount goes on to the discounts below.
            if (BizSystem.GetValue("IsMoneyRudPriceAmt", false) == "3")
            {
                // GetPosdecimal gives the rounded payable amount, and mlAmt is the difference from
                // the cart total.
                decimal less = BizPrice.GetPosdecimal(dPayAmt);
                //实际抹零优惠金额
                mlAmt = dPayAmt - less;
                //设置当前的实收金额为参与优惠的金额(如是抹零则参与优惠的金额要扣除零头)
                dPayAmt = less;
            }
            else
                mlAmt = 0;
            //总应收金额去平台折扣券
            this.dPayAmt = dPayAmt - FreeAmt;

            //优惠券专柜断码优惠折扣金额=打完会员价-推广优惠折扣金额
            PromotionModuleModel.PromotionModel saleModel = Promotion.GetPromotionInfo(this.dPayAmt, vipType);
            // The promotion's free amount is subtracted only when a promotion with an AmtFree part
            // is returned; otherwise spec_amtfree is reset to 0.
            if (saleModel != null && saleModel.AmtFree != null)
            {
                // Worked total: cart 100, no rounding, FreeAmt 5 and free_amt 10 leave 85 here.
                // After VipAmt 3 below, the label shows 82 plus depditAmt.
                spec_amtfree = Utils.ToDecimal(saleModel.AmtFree.free_amt);
                this.dPayAmt -= spec_amtfree;
            }
            else
                spec_amtfree = 0;

            // The voucher/promotion label combines the promotion discount with GiftPay.
            lblQTAmt.Text = "券/促：" + Utils.ToStringEx(spec_amtfree + GiftPay);
            // A null device name is treated as empty; the customer display is used only when a
            // device is set and the name is not "none" in any letter case.
            string disMod = string.IsNullOrEmpty(PosConfig.PosInstance.MoneyBox.SeledShowDevice) ? "" : PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            if (disMod.Trim() != "" && disMod.ToLower().Trim() != "none")
            {
                MILELOR.Food.Model.display_info displayInfo = new Model.display_info();
                displayInfo.disCmd = Model.DisCmd.DIS_TOTAL;
                // The customer display receives the total before the member discount, so in the
                // example it shows 85.00 while the on-screen label shows 82.00.
                displayInfo.disText = new string[] { this.dPayAmt.ToString("0.00") };
                Display.SendDis(displayInfo);
            }
            #endregion
            // The member discount is taken after the display update and is applied to the stored
            // dPayAmt, which the payment step reads.
            this.dPayAmt -= VipAmt;
            lbxVipAmt.Text = "会 员：" + Utils.ToStringEx(VipAmt);

            //此处的实收不能再减去优惠金额
            lblPayAmt.Text = (this.dPayAmt + depditAmt).ToString("0.00");

            //刷新副屏显示
            if (StaticDelegate._StaRefreshDisplay != null)
            {
                // The secondary screen gets a minimal master record holding only the sheet number
                // from the label and the fixed name 快餐 (snack), plus the payable text.
                PosSaleParam master = new PosSaleParam();
                master.master = new Food.Model.pos_master();
                master.master.sheet_no = lblSheetNo.Text;
                master.master.dr_name = "快餐";
                StaticDelegate._StaRefreshDisplay(master, lblPayAmt.Text);
            }
        }

        #endregion

        #region 添加菜品流水
        /// <summary>
        /// 点击菜单添加菜品
        /// </summary>
        /// <param name="itemInfo">菜品信息</param>
        /// <param name="sale_prc">销售价格</param>
        /// <param name="IsChangeNum">是否弹出数量修改</param>
        private void uCtrlSale_EventItemInfoResult(bi_itemParam itemInfo, decimal sale_prc, bool IsChangeNum = false)
        {
            // Adds one picked item to the cart. The item must pass the sell-out check first. Set
            // meals and multi-choice items then need their dialog to end with OK before a parent
            // line and its child lines are added. Any exception is logged and the cart keeps
            // whatever was already added.
            try
            {
                // A pick made from the search list closes it and brings the sale menu back.
                if (this.uCtrlItemSearch.Visible)
                {
                    this.txtSearch.Text = string.Empty;
                    this.uCtrlItemSearch.Visible = false;
                    this.uCtrlSale.Visible = true;
                }
                if (itemInfo == null && this.uCtrlItemSearch.Visible)
                {
                    this.txtSearch.Text = string.Empty;
                    this.uCtrlItemSearch.Visible = false;
                    this.uCtrlSale.Visible = true;
                    return;
                }

                // Stays true for plain items and for set-meal or multi-choice dialogs that end
                // with OK; a cancelled dialog sets it false, so no list entry or log is made.
                bool isSuccess = true;//添加成功标识
                // The sell-out check runs with Num 0, so it uses itemInfo.item_qty as the sale
                // quantity.
                if (!CheckItemNothing(itemInfo))
                {
                    return;
                }
                // A null is_tmpfood counts as "not temporary"; only "1", ignoring surrounding
                // spaces, marks a temporary item whose name and price can be typed in.
                string sTmp = string.IsNullOrEmpty(itemInfo.is_tmpfood) ? "" : itemInfo.is_tmpfood.Trim();

                bool bIsTmpFood = sTmp == "1" ? true : false;

                // The new line is a parent or standalone line: sheetSort -1, no primary id yet and
                // no temporary name.
                PosSaleItemParam saleInfo = new PosSaleItemParam();
                // The item is stored as Utils.CopyValue(itemInfo), and later edits such as
                // isPrimary and unit_no are made on that object.
                saleInfo.item = Utils.CopyValue(itemInfo);
                saleInfo.salePrc = sale_prc;
                saleInfo.sheetNo = sheetNo;
                saleInfo.vipType = vipType;
                saleInfo.unitType = itemInfo.unit_type; ;
                // All lines added here use the self-order sell type.
                saleInfo.sellType = SellWay.SinceOrder;
                saleInfo.retQty = 0;
                saleInfo.giveQty = 0;
                saleInfo.isClick = false;
                saleInfo.sPrimaryId = string.Empty;
                saleInfo.isNew = true;
                saleInfo.sheetSort = -1;
                saleInfo.retMemo = "";
                saleInfo.disMemo = "";
                saleInfo.giveMemo = "";
                saleInfo.tmpItemFlag = "";
                saleInfo.tmpItemName = "";
                saleInfo.item_size = itemInfo.item_size;


                // temp multiplies set-meal and multi-choice component quantities; it is 1 without
                // a table and the table's desk_qty otherwise.
                int temp = 1;
                // Table-dependent setup (drink type, quantity, temporary item and quantity
                // dialogs) runs only when deskInfo is set.
                if (deskInfo != null)
                {
                    // The multiplier uses Utils.ToIntEx while the line quantity below uses
                    // Utils.ToDecimal on the same desk_qty.
                    temp = Utils.ToIntEx(deskInfo.desk_qty);
                    //台位信息
                    saleInfo.dr_type = deskInfo.drtype_no;
                    // The line starts with the table's quantity.
                    saleInfo.item_qty = Utils.ToDecimal(deskInfo.desk_qty);

                    // For a temporary item, the entry dialog starts with the table quantity, or 1
                    // when that is 0.
                    if (bIsTmpFood)
                    {
                        decimal tempItemQty = saleInfo.item_qty;
                        if (tempItemQty == 0)
                        {
                            tempItemQty = 1;
                        }
                        // The dialog is given the current name, quantity, price and unit.
                        FrmChangedTmpItem frm = new FrmChangedTmpItem(saleInfo.item.item_name, tempItemQty, saleInfo.salePrc, saleInfo.item.unit_no);
                        // Only a Yes result applies the dialog values; otherwise the table
                        // quantity and list price stay.
                        if (frm.ShowDialog() == DialogResult.Yes)
                        {
                            // A zero price from the dialog keeps the list price.
                            if (saleInfo.salePrc != frm.Pri && frm.Pri != 0)
                            {
                                saleInfo.salePrc = frm.Pri;
                            }
                            // A changed name is kept separately as tmpItemName, with tmpItemFlag
                            // "1", and item.item_name is left as it is.
                            if (!saleInfo.item.item_name.Equals(frm.ItemName))
                            {
                                saleInfo.tmpItemName = frm.ItemName;
                                saleInfo.tmpItemFlag = "1";
                            }
                            // Quantity and unit are always taken from the dialog once it returns
                            // Yes.
                            saleInfo.item_qty = frm.Qty;
                            saleInfo.item.unit_no = frm.Unit;
                        }
                    }

                    // The quantity keypad appears only for non-temporary items and only when the
                    // setting is on; a non-Yes result keeps the table quantity.
                    if (PosConfig.PosInstance.setupOpSet.IsNormalQnty && !bIsTmpFood)
                    {
                        FrmNumKeys frmNum = new FrmNumKeys(OperType.Qnty, null, "", saleInfo.item_qty);
                        if (frmNum.ShowDialog() == DialogResult.Yes)
                        {
                            saleInfo.item_qty = frmNum.Result;
                        }
                    }
                    // sjitem_qty is set from item_qty only inside the table block.
                    saleInfo.sjitem_qty = saleInfo.item_qty;
                }

                //套餐
                if (saleInfo.item.isPrimary = (saleInfo.item.itemcs_flag == "1"))
                {
                    // The assignment inside the if sets isPrimary to whether itemcs_flag is "1"
                    // and tests that same value, so every item leaves it false unless it is a set
                    // meal, or a multi-choice item, which sets it below.
                    bi_itemcsParam csParam = new bi_itemcsParam();
                    csParam.softid = SysParam.softId;
                    csParam.item_id = saleInfo.item.item_id;
                    csParam.main_name = saleInfo.item.item_name;
                    // The set-meal dialog reports the chosen components through GetSaleLst; the
                    // loop below reads the form's itemInfos list once the dialog returns OK.
                    FrmItemDetailcs frmDetail = new FrmItemDetailcs(csParam);
                    frmDetail.GetSaleLst += new Action<bool, List<UserItemFood>>(frmDetail_GetSaleLst);
                    frmDetail.ShowDialog();
                    // A cancelled dialog adds nothing and sets isSuccess to false.
                    if (frmDetail.DialogResult == DialogResult.OK)
                    {
                        // The components are checked as one list, so one refused component stops
                        // the whole set meal before anything is added.
                        List<bi_itemParam> infos = new List<bi_itemParam>();//总的点项菜品数量库存验证
                        foreach (UserItemFood m in itemInfos)
                        {
                            // Each component quantity is scaled by the table multiplier. Example:
                            // 2 per set and desk_qty 3 gives 6.
                            m.item_qty = m.itemInfo.item_qty * temp;
                            infos.Add(m.itemInfo);
                        }
                        // A refused component ends the method before the parent line is added.
                        if (!CheckItemNothing(infos))
                        {
                            return;
                        }
                        // The primary id from the dialog links the parent line to its components,
                        // and the parent's price is kept in orgitemcssalePrc.
                        saleInfo.sPrimaryId = frmDetail.sPrimaryId;
                        saleInfo.orgitemcssalePrc = saleInfo.salePrc;
                        // The parent goes into the cart first; if the cart refuses it, no
                        // component is added.
                        bool isSuccessLocal = uCtrlShoppingCart.AddSaleItem(saleInfo, true, 0);
                        if (!isSuccessLocal)
                            return;

                        // Components are numbered 1, 2, 3… in itemInfos order through
                        // sheetChildSort.
                        int sheetChildSort = 1;
                        // The set-price display setting is copied to every component's
                        // showShowSalePriBak.
                        bool isChangeSalePri = LocalConfig.ShowcsPri;
                        foreach (UserItemFood userFood in itemInfos)
                        {
                            // Each component becomes a child line with sheetSort -2 and the shared
                            // primary id. Its price comes from the component's sale_prc, and its
                            // original price from sale_prc_bak.
                            PosSaleItemParam saleCsInfo = new PosSaleItemParam();
                            saleCsInfo.item = userFood.itemInfo;
                            saleCsInfo.sPrimaryId = userFood.PrimaryId;
                            saleCsInfo.salePrc = Utils.ToDecimal(userFood.itemInfo.sale_prc);
                            saleCsInfo.orgitemcssalePrc = Utils.ToDecimal(userFood.itemInfo.sale_prc_bak);
                            saleCsInfo.sheetNo = sheetNo;
                            saleCsInfo.vipType = vipType;
                            saleCsInfo.unitType = userFood.unit_type;
                            saleCsInfo.sellType = SellWay.SinceOrder;
                            saleCsInfo.item_qty = userFood.item_qty;
                            saleCsInfo.retQty = 0;
                            saleCsInfo.giveQty = 0;
                            saleCsInfo.isClick = false;
                            saleCsInfo.isNew = true;
                            // -2 sets child rows apart from the -1 used for the parent line.
                            saleCsInfo.sheetSort = -2;
                            saleCsInfo.sheetChildSort = sheetChildSort;
                            saleCsInfo.retMemo = "";
                            saleCsInfo.disMemo = "";
                            saleCsInfo.giveMemo = "";
                            saleCsInfo.tmpItemFlag = "";
                            saleCsInfo.post_flag = "0";
                            saleCsInfo.item_size = userFood.itemInfo.item_size;
                            // This clears the child's temporary name on every loop pass.
                            saleCsInfo.tmpItemName = "";
                            // A component with an extra charge is marked with add_pri "1"; the
                            // flag is set on userFood.itemInfo, which saleCsInfo.item was assigned
                            // directly without Utils.CopyValue.
                            if (userFood.sale_prc > 0)
                            {
                                userFood.itemInfo.add_pri = "1";
                            }
                            userFood.itemInfo.showShowSalePriBak = isChangeSalePri;
                            // The result of adding a component is not checked; the loop continues
                            // with the next one either way.
                            uCtrlShoppingCart.AddSaleItem(saleCsInfo, true, 0);
                            sheetChildSort++;
                        }
                    }
                    else
                        isSuccess = false;
                }
                //多单点
                else if (saleInfo.item.many_flag == "1")
                {
                    // The multi-choice dialog reports its choices and an amount through
                    // GetSaleLst, and its primary id becomes the parent's.
                    FrmItemMany frmMany = new FrmItemMany(saleInfo.item);
                    frmMany.GetSaleLst += new Action<bool, List<UserItemFood>, decimal>(frmMany_GetSaleLst);
                    frmMany.ShowDialog();
                    // Unlike set meals, multi-choice components get no sell-out check before they
                    // are added.
                    if (frmMany.DialogResult == DialogResult.OK)
                    {
                        saleInfo.sPrimaryId = frmMany.sPrimaryId;
                        // The parent of a multi-choice group is marked primary here because the
                        // itemcs_flag test above left it false.
                        saleInfo.item.isPrimary = true;
                        // Multi-choice lines pass false as the second AddSaleItem argument, where
                        // set-meal lines pass true.
                        bool isSuccessLocal = uCtrlShoppingCart.AddSaleItem(saleInfo, false, 0);
                        if (!isSuccessLocal)
                            return;

                        int sheetChildSort = 1;

                        foreach (UserItemFood userFood in itemInfos)
                        {
                            // The scaled quantity is written back to userFood before it is copied
                            // to the child line.
                            userFood.item_qty = userFood.itemInfo.item_qty * temp;
                            PosSaleItemParam saleCsInfo = new PosSaleItemParam();
                            saleCsInfo.item = userFood.itemInfo;
                            saleCsInfo.item_qty = userFood.item_qty;
                            saleCsInfo.sPrimaryId = userFood.PrimaryId;
                            // The child price is userFood.sale_prc directly, not converted from
                            // itemInfo.sale_prc as in the set-meal path.
                            saleCsInfo.salePrc = userFood.sale_prc;
                            saleCsInfo.sheetNo = sheetNo;
                            saleCsInfo.vipType = vipType;
                            saleCsInfo.unitType = userFood.unit_type;
                            saleCsInfo.sellType = SellWay.SinceOrder;
                            saleCsInfo.retQty = 0;
                            saleCsInfo.giveQty = 0;
                            saleCsInfo.isClick = false;
                            saleCsInfo.isNew = true;
                            saleCsInfo.sheetSort = -2;
                            saleCsInfo.sheetChildSort = sheetChildSort;
                            saleCsInfo.retMemo = "";
                            saleCsInfo.disMemo = "";
                            saleCsInfo.giveMemo = "";
                            saleCsInfo.tmpItemFlag = "";
                            saleCsInfo.tmpItemName = "";
                            if (userFood.sale_prc > 0)
                            {
                                userFood.itemInfo.add_pri = "1";
                            }
                            // As with set meals, the child add result is not checked.
                            uCtrlShoppingCart.AddSaleItem(saleCsInfo, false, 0);
                            sheetChildSort++;
                        }
                    }
                    else
                        isSuccess = false;
                }
                else
                {
                    // A plain item is a single cart line; if the cart refuses it, the method ends
                    // without logging or refreshing.
                    bool isSuccessLocal = uCtrlShoppingCart.AddSaleItem(saleInfo, false, 0);
                    if (!isSuccessLocal)
                        return;
                }

                // Only lines that were added reach the sale list and the operation log, and only
                // the parent line is added to posSaleList.
                if (isSuccess)
                {
                    /*放进购物车流水容器*/
                    posSaleList.Add(saleInfo);

                    //添加点菜详细日志
                    BizLog.AddOperDetailLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((int)OperDetail.PointItem),
                        sheet_no = deskInfo != null ? deskInfo.sheet_no : sheetNo,
                        item_id = saleInfo.item.item_id,
                        oper_txt = "点菜：" + saleInfo.item.item_name
                    });
                    // StatisTotal is called after the line has been added.
                    this.uCtrlShoppingCart.StatisTotal();

                    // Selecting the item and clearing the search text prepare the screen for the
                    // next pick.
                    uCtrlShoppingCart.SelectItem();
                    this.txtSearch.Text = "";
                    //显示称重界面
                    if (saleInfo.item.weigh_flag == "1" && !string.IsNullOrEmpty(PosConfig.PosInstance.SelScaleShow.scalgeName) && !PosConfig.PosInstance.SelScaleShow.scalgeName.Equals("无电子秤_none"))
                    {
                        // Weighed items open the scale window when a scale is configured and it is
                        // not the "无电子秤_none" (no scale) entry.
                        ShowMainFrom(ShowWindow.Scale, Utils.ToStringEx(ShowWindow.Scale));
                    }

                    // The quantity window is found through the "*" shortcut; if there is no such
                    // entry, First throws and the outer catch logs it.
                    if (IsChangeNum)
                    {
                        // Uses the same lookup as the "*" key handler, so the two paths open the
                        // same window.
                        string type = uCtrlMenu.ShortcutKeyList.First(x => x.Value == "*").Key;
                        ShowMainFrom((ShowWindow)Enum.Parse(typeof(ShowWindow), type), type);
                    }
                }
                // The secondary screen is refreshed even after a cancelled dialog, but not after
                // the early returns above.
                if (StaticDelegate._StaRefreshShoppingCart != null)
                    StaticDelegate._StaRefreshShoppingCart(uCtrlShoppingCart.GetSaleLst, saleIndexPage);
            }
            catch (Exception ex)
            {
                // The exception is only logged; lines already added to the cart stay there.
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 搜索菜品

        /// <summary>
        /// 执行搜索
        /// </summary>
        private void DoSearch(string strKey, bool islike = true)
        {
            // An exception from the search control is logged instead of being raised.
            try
            {
                // A blank or whitespace key leaves the current view unchanged.
                if (string.IsNullOrWhiteSpace(strKey))
                {
                    return;
                }
                this.uCtrlItemSearch.Visible = true;
                this.uCtrlSale.Visible = false;
                // strKey only decides whether to search; the query itself uses the current
                // txtSearch text and the like flag, which defaults to true.
                this.uCtrlItemSearch.doQuery(this.txtSearch, this.txtSearch.Text, islike);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion


        #region 公用定时器
        /// <summary>
        /// 公用定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrFocus_Tick(object sender, EventArgs e)
        {
            //如果文本框失去焦点，那么获取焦点
            if (!txtSearch.Focused) 
                txtSearch.Focus(); 
        }

        #endregion
    }
}
