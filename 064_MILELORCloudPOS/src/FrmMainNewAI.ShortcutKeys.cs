/*
 * Routes keyboard shortcuts and a few mouse and click events on the main sales form to the
 * matching sales actions. Run reloads the shortcut list on every press and finds the entry whose
 * modifier flags and key value match. It then switches on that entry's Use name. Some cases act at
 * once, such as changing quantities, deleting a line, paying or editing remarks. The others only
 * choose a ChildrenFrm value, and ShowMoreFrm receives it after the switch. FrmMainNew_KeyDown_bak
 * maps a fixed key layout onto the same actions without reading any configuration. The remaining
 * methods adjust checked sale lines, edit the order and line remarks, page lists under the mouse
 * wheel and log in again to bring the network back.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.Device;
using BuyBound = MILELOR.Cloud.POS.Model.BuyConfigType;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        #region 快捷键

        #region 处理全局快捷键

        /// <summary>
        /// Receives the three modifier flags and the key value separately, and passes sender and e
        /// unchanged to the button click handlers it calls. Any exception from loading, lookup or
        /// an action goes back to the caller.
        /// </summary>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)//bool keyEffect
        {
            try
            {
                // Emptying and reloading the list on each call means the lookup below always works
                // on a freshly loaded configuration rather than a cached one.
                ShutData.ShutLst.Clear();
                ShutData.LoadShut();
                // An empty configuration is only logged. Find then returns null, so the not-found
                // branch below logs the key that was pressed.
                if (ShutData.ShutLst == null || ShutData.ShutLst.Count==0)
                {
                    Log.WriteDebug(this.GetType(),"快捷键配置为空");
                }
                else
                {  
                    // The whole configuration is written to the debug log as JSON on every key
                    // press.
                    Log.WriteDebug(this.GetType(), "快捷键配置全部配置内容："+JsonHelp.ToString(ShutData.ShutLst));
                }
                // All four fields must match exactly, so a plain key press needs an entry with
                // Alt, Ctrl and Shift all false. An entry with Ctrl set does not match the bare
                // key. Find returns the first match, so a later duplicate entry for the same keys
                // is never reached.
                var shutItem = ShutData.ShutLst.Find(p => p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey);
                if (shutItem != null)
                {
                    Log.WriteDebug(this.GetType(), string.Format("快捷键配置找到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3}  KeyChar:{4}", alt, ctrl, shift,shutKey, GetKeyChar(shutKey)));
                    // Starts at None, and only the cases that open a child window change it.
                    // ShowMoreFrm is still called after the switch for every matched entry,
                    // including those that acted directly, which pass None.
                    ChildrenFrm frm = ChildrenFrm.None;
                    switch (shutItem.Use)
                    {
                        case "Close":
                            // When the on-screen keyboard is open, Close dismisses only that
                            // keyboard and clears its shown flag. The main form is closed only
                            // when no keyboard is open and isSale() reports no sale in progress.
                            // Otherwise the refusal appears both in the message label and in a
                            // message box.
                            if (keyboard != null)
                            {
                                keyboard.Close();
                                FrmKeyboardCommon.IsShow = false;
                                keyboard = null;
                            }
                            else
                            {
                                if (!isSale())
                                    this.Close();
                                else
                                {
                                    lblMsg.Text = "销售状态下不允许关闭程序！";
                                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                                }
                            }
                            break;
                        case "AddNum":
                            // The quantity helpers act only when the barcode box holds no leading
                            // text, so typing "12+" in the box is not turned into a quantity
                            // change.
                            AddSaleItemQty();
                            break;
                        case "SubNum":
                        // Both configured names run the same decrease, so either one can be bound
                        // to a key.
                        case "SubNum1":
                            ReduceSaleItemQty();
                            break;
                        case "Pay":
                            bntPay_Click(sender, e);
                            break;
                        case "Helper":
                            // SetShutControl runs only after the helper dialog has closed, while
                            // it is still inside the using block. The dialog is disposed whether
                            // or not anything changed.
                            using (FrmHelper frmHelper = new FrmHelper(false)) { frmHelper.ShowDialog(); SetShutControl(); }
                            break;
                        case "ChangeNum":
                            SaleCard.updateQty();
                            break;
                        case "DelItem":
                            SaleCard.Delete();
                            break;
                        case "Discount":
                            btnDiscount_Click(sender, e);
                            break;
                        case "ChangePrc":
                            btnChange_Click(sender, e);
                            break;
                        case "SaveSale":
                            btnSaveSale_Click(sender, e);
                            break;
                        case "Vip":
                            btnVip_Click(sender, e);
                            break;
                        case "More":
                            btnMore_Click(sender, e);
                            break;
                        case "Give":
                            btnGive_Click(sender, e);
                            break;
                        case "SaleMan":
                            ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                            break;
                        case "DelItem1":
                            // Deletes a sale line only when the barcode box is empty or the caret
                            // sits at the end of its text. For example, with "123" and the caret
                            // after "1" nothing is deleted here. With the caret after "3",
                            // SaleCard.Delete runs.
                            if (string.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                            {
                                SaleCard.Delete();
                            }
                            break;
                        case "Up":
                            // SelectItemUp treats only the exact string "up" as upward. Any other
                            // value, including "next", moves to the next line.
                            SelectItemUp("up");
                            break;
                        case "Down":
                            SelectItemUp("next");
                            break;
                        case "QueryType":
                            btnQueryType_Click(sender, e);
                            break;
                        case "IsPrint":
                            pictprint_Click(sender, e);
                            break;
                        case "Tab":
                            // Each test checks where focus currently is and moves it one panel on; the
                            // checks are exclusive, so one press moves focus once.
                            if (userItemCls1.penItemCls.ContainsFocus)
                            {
                                pnlItemDetail.Select();
                                pnlItemDetail.Focus();
                            }
                            else if (pnlItemDetail.ContainsFocus)
                            {
                                SaleCard.pnlSaleDetail.Focus();
                            }
                            else
                            {
                                this.userItemCls1.penItemCls.Focus();
                            }
                            break;
                        case "ChangeWin":
                            // Ignored while IsKeyBoardHook is true. The click handler receives
                            // null sender and null arguments, so it must not rely on them.
                            if (!IsKeyBoardHook)
                                picChangeWin_Click(null, null); //切换显示界面
                            break;
                        case "AddReMark":
                            AddReMark();
                            break;
                        case "AddItemReMark":
                            AddItemReMark();
                            break;

                        case "Token":
                            // From here on, most cases only pick the child window. The window is
                            // opened once, by ShowMoreFrm after the switch.
                            frm = ChildrenFrm.FrmLqPublic; //打开领取证件功能
                            break;
                        case "NetControl":
                            NetControl();
                            break;
                        case "SFVip":
                            UseSFVip();
                            break;
                        case "InputVipNo":
                            frm = ChildrenFrm.FrmInputVipNo; //输入会员号
                            break;
                        case "PrintInvoinceQrCode":
                            // The flag changes only when the sell way is WeiXinCustom and the
                            // trade is LinglingOrder. In every other combination the key does
                            // nothing.
                            if (sellWay == SellWay.WeiXinCustom) // 关注公众号领小票
                            {
                                if (SysPara.Trade == PosTrade.LinglingOrder) // 零零售有按品名汇总出小票的功能
                                {
                                    if (isPrintInvoinceQrCode)
                                    {
                                        // The chained assignment writes the same value to the
                                        // form's flag and the header's flag, so the two never
                                        // differ after a toggle.
                                        isPrintInvoinceQrCode = uSaleCardHead1.isPrintInvoinceQrCode = false;
                                    }
                                    else
                                    {
                                        isPrintInvoinceQrCode = uSaleCardHead1.isPrintInvoinceQrCode = true;
                                    }
                                    // Invalidate makes the header repaint so it shows the new flag
                                    // state at once.
                                    uSaleCardHead1.Invalidate();
                                }
                            }
                            break;
                        case "PYM":
                            btnPYM_Click(sender, e);
                            break;
                        case "ZoreCodeItem":
                            // Available only for the LinglingOrder trade; for other trades the key
                            // does nothing.
                            if (SysPara.Trade == PosTrade.LinglingOrder) // 零零售有按品名汇总出小票的功能
                                btnZoreCodeItem_Click(sender, e);
                            break;
                        case "VipInfoDalneNia":
                            // Acts only when the external member API is enabled. isListen is
                            // cleared before the modal dialog opens. The stored member info is
                            // replaced only when the dialog returns OK, and Cancel keeps the
                            // previous value.
                            if (BizSystem.IsEnableDalneNiaApi())
                            {
                                using (FrmVipInfoDalneNia frm1 = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                {
                                    isListen = false;
                                    if (frm1.ShowDialog() == DialogResult.OK)
                                    {
                                        vipinfo_DalneNia = frm1.vipInfoDalneNia;
                                    }
                                }
                            }
                            break;
                        case "BSFunc":
                            frm = ChildrenFrm.BSFunc;
                            break;
                        case "ChangeGoods":
                            frm = ChildrenFrm.FrmChangeGoods;
                            break;  
                        case "VipStorOut":
                            frm = ChildrenFrm.FrmVipStorOut;
                            break;
                        case "PanDian":
                            frm = ChildrenFrm.PanDian; //打开盘点
                            break;
                        case "DownData":
                            frm = ChildrenFrm.DownLoad; //下载数据
                            break;
                        case "Barcode":
                            frm = ChildrenFrm.Barcode; //标签打印
                            break;
                        case "LabelCode":
                            frm = ChildrenFrm.LabelCode; //生鲜条码打印
                            break;
                        case "BarcodeScale":
                            // Under the LinglingScale trade frm stays None, so no weighing window
                            // is chosen.
                            if (SysPara.Trade != PosTrade.LinglingScale)
                                frm = ChildrenFrm.Weight;
                            break;
                        case "Setup":
                            frm = ChildrenFrm.FrmSetup; //打开系统设置
                            break;
                        case "ItemInfo":
                            frm = ChildrenFrm.BiItemInfo;
                            break;
                        case "DealOff":
                            frm = ChildrenFrm.DealOffQuery; //当班查询
                            break;
                        case "ScoeExchange":
                            frm = ChildrenFrm.ScoeExchange; //积分兑换
                            break;
                        case "Lock":
                            frm = ChildrenFrm.FrmLock; //锁定收银机
                            break;
                        case "ReturnGoods":
                            // With no open shift number, the message is shown and Run returns at
                            // once, so ShowMoreFrm is not reached for this press.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                return;
                            }
                            frm = ChildrenFrm.FrmReturnGoods; //按单退货
                            break;
                        case "DealNow":

                            // The same entry toggles between the two windows: DealNow when
                            // SysPara.DealNo is blank or whitespace, and DealOff when a shift
                            // number is set.
                            frm = ChildrenFrm.DealNow; //当班
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                frm = ChildrenFrm.DealNow; //当班
                            }
                            else
                            {
                                frm = ChildrenFrm.DealOff;
                            }
                            break;
                        case "VipStorIns":
                            frm = ChildrenFrm.FrmVipStorIns;  //会员储值
                            break;
                      
                        case "OpenMgr":
                            frm = ChildrenFrm.OpenMgr; //打开管理员界面
                            break;
                        case "Sale":
                            frm = ChildrenFrm.FrmSlae; //销售查询
                            break;
                        case "ReSale":
                            frm =ChildrenFrm.ResetSale; //补打小票
                            break;
                        case "Return":
                            frm = ChildrenFrm.FrmReturn;
                            break;
                        case "Stock":
                            frm = ChildrenFrm.FrmStock; //盘点查询
                            break;
                        case "UpData":
                            frm =ChildrenFrm.Updata; //上传数据
                            break;
                        case "VipQuery":
                            frm = ChildrenFrm.FrmVipQuery; //会员查询
                            break;
                        case "ShopOrder":
                            // The Credence trade opens FrmRetrive. Every other trade opens
                            // ShopOrder.
                            if (SysPara.Trade == PosTrade.Credence)
                                frm = ChildrenFrm.FrmRetrive; //取券
                            else
                                frm = ChildrenFrm.ShopOrder; //线上健康订单
                            break;
                        case "OpenMoneyBox":
                            frm = ChildrenFrm.OpenMoenyBox; //打开钱箱
                            break;
                        case "SaleManY":
                            frm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "ItemDetail":
                            // When isNoPayRet is true nothing happens. Otherwise the item detail
                            // is shown directly rather than through frm.
                            if (!isNoPayRet)
                                SaleCard.ShowItemDetail(); //显示商品详情
                            break;
                        case "NewGoods":
                            frm =  ChildrenFrm.FrmNewGoods;
                            break;
                        case "OrderGoods":
                            frm = ChildrenFrm.FrmOrderGoods;
                            break;
                        case "PickUpGoods":
                            frm = ChildrenFrm.FrmPickUpGoods;
                            break;
                        case "DealDown":
                            frm = ChildrenFrm.DealDown;//强制下班
                            break;
                        case "ChangePrice":
                            frm = ChildrenFrm.FrmChangePrice;//改价功能
                            break;
                        case "BuyInbound":
                            // BizConfig.AllowOpen receives the enum member's name as a string.
                            // When it returns false frm stays None and no window is chosen.
                            bool function1 = BizConfig.AllowOpen(BuyBound.BuyInbound.ToString());
                            if (function1)
                                frm = ChildrenFrm.BuyInBound;//扫码开箱
                            break;
                        case "BuyOutbound":
                            bool function2 = BizConfig.AllowOpen(BuyBound.BuyOutbound.ToString());
                            if (function2)
                                frm = ChildrenFrm.BuyOutBound;//扫码出箱
                            break;
                        case "PrintZKM":
                            frm = ChildrenFrm.PrintZKM;
                            break;
                        case "VPayOrder":
                            frm = ChildrenFrm.VPayOrder;
                            break;
                        case "DayReport":
                            // The daily report is gated the same way, by the name of
                            // uPOSFunction.DayPrint.
                            bool function3 = BizConfig.AllowOpen(uPOSFunction.DayPrint.ToString());
                            if (function3)
                                frm = ChildrenFrm.DayReport;
                            break;
                    }
                    // Runs for every matched entry. It receives None when the chosen case acted
                    // directly or was refused by its condition.
                    ShowMoreFrm(frm);
                }
                else
                {
                    // An unmatched combination is only logged, with the key name from GetKeyChar
                    // added for readability. No action is taken.
                    Log.WriteDebug(this.GetType(), string.Format("快捷键配置找不到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3} KeyChar:{4}" ,alt, ctrl, shift, shutKey, GetKeyChar(shutKey)));
                }
            }
            catch (Exception ex)
            {

                // The exception is handed back to the caller, which has to catch it to keep the
                // form running.
                throw ex;
            }
        }
        /// <summary>
        /// Casting an int to Keys does not check the value. ToString returns the member name for a
        /// defined key and the number's digits for a value with no named member. On any exception
        /// an empty string is logged and returned.
        /// </summary>
        private string GetKeyChar(int keyvalue)
        {
            string keychar = string.Empty;
            try
            {
                keychar = ((Keys)keyvalue).ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return keychar;
        }
        #endregion

        #region  窗体快捷键 Oec.KeyDown
        /// <summary>
        /// 窗体快捷键
        /// </summary>
        private void FrmMainNew_KeyDown_bak(object sender, KeyEventArgs e)
        {
            // A fixed layout with no configuration. Bare keys are handled in the outer switch.
            // Letters held with exactly Ctrl or exactly Alt are handled in the default branch,
            // followed by a switch on the raw key value. Unlike Run, exceptions are logged here
            // and not rethrown.
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        // Works the same as the configured Close entry: first the on-screen
                        // keyboard, then the form, and only outside a sale.
                        if (keyboard != null)
                        {
                            keyboard.Close();
                            FrmKeyboardCommon.IsShow = false;
                            keyboard = null;
                        }
                        else
                        {
                            if (!isSale())
                                this.Close();
                            else
                            {
                                lblMsg.Text = "销售状态下不允许关闭程序！";
                                MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                            }
                        }                        
                        break;
                    case Keys.F1:
                        // Unlike the configured Helper entry, SetShutControl is not called after
                        // this dialog closes.
                        using (FrmHelper frmHelper = new FrmHelper(false))
                            frmHelper.ShowDialog();
                        break;
                    #region Function Keys 功能键
                    case Keys.F2:
                        SaleCard.updateQty();
                        break;
                    case Keys.F3:
                        SaleCard.Delete();
                        break;
                    case Keys.F4:
                        btnDiscount_Click(sender, e);
                        break;
                    case Keys.F5:
                        btnChange_Click(sender, e);
                        break;
                    case Keys.F6:
                        btnSaveSale_Click(sender, e);
                        break;
                    case Keys.F7:
                        btnVip_Click(sender, e);
                        break;
                    case Keys.F8:
                        btnMore_Click(sender, e);
                        break;
                    case Keys.F9:                       
                        btnGive_Click(sender, e);
                        break;
                    case Keys.F10:                       
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        break;
                    case Keys.Delete:
                        // Same rule as DelItem1: a line is deleted only when the barcode box is
                        // empty or the caret is at the end of its text.
                        if (string.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                        {
                            SaleCard.Delete();
                        }
                        break;
                    case Keys.Up:
                        SelectItemUp("up");
                        break;
                    case Keys.Down:
                        SelectItemUp("next");
                        break;
                    #endregion
                    #region 界面查询快捷键

                    case Keys.F11:
                        btnQueryType_Click(sender, e);
                        break;
                    case Keys.F12:
                        pictprint_Click(sender, e);
                        break;
                    case Keys.Tab:
                        // Cycles focus from the item list to the item detail panel, then to the
                        // sale detail panel, then back to the item list.
                        if (userItemCls1.penItemCls.ContainsFocus)
                        {
                            pnlItemDetail.Select();
                            pnlItemDetail.Focus();
                        }
                        else if (pnlItemDetail.ContainsFocus)
                        {
                            SaleCard.pnlSaleDetail.Focus();
                        }
                        else
                        {
                            this.userItemCls1.penItemCls.Focus();
                        }
                        break;
                    #endregion

                    // Reached for every key not listed above. The modifiers come from
                    // Control.ModifierKeys, the live keyboard state, and must match exactly. So
                    // Ctrl+Shift+M matches neither the Ctrl branch nor the Alt branch.
                    default:
                        #region  Ctrl+Key
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    picChangeWin_Click(null, null); //切换显示界面
                                    break;
                                case Keys.M:
                                    AddReMark();
                                    break;
                                case Keys.B:
                                    AddItemReMark();
                                    break;
                                case Keys.A:
                                    ShowMoreFrm(ChildrenFrm.FrmLqPublic);//打开领取证件功能
                                    break;

                                case Keys.N:
                                    NetControl();
                                    break;

                                case Keys.Q:
                                    UseSFVip();
                                    break;

                                case Keys.Y:
                                    ShowMoreFrm(ChildrenFrm.FrmInputVipNo);//输入会员号
                                    break;
                                case Keys.R:
                                    // Same double condition as the configured PrintInvoinceQrCode
                                    // entry. Both flags are toggled together, and the header is
                                    // repainted.
                                    if (sellWay == SellWay.WeiXinCustom) // 关注公众号领小票
                                    {
                                        if (SysPara.Trade == PosTrade.LinglingOrder) // 零零售有按品名汇总出小票的功能
                                        {
                                            if (isPrintInvoinceQrCode)
                                            {
                                                isPrintInvoinceQrCode = uSaleCardHead1.isPrintInvoinceQrCode = false;
                                            }
                                            else
                                            {
                                                isPrintInvoinceQrCode = uSaleCardHead1.isPrintInvoinceQrCode = true;
                                            }
                                            uSaleCardHead1.Invalidate();
                                        }
                                    }
                                    break;
                                case Keys.P:
                                    btnPYM_Click(sender, e);
                                    break;
                                case Keys.O:
                                    if (SysPara.Trade == PosTrade.LinglingOrder) // 零零售有按品名汇总出小票的功能
                                        btnZoreCodeItem_Click(sender, e);
                                    break;
                                case Keys.D:
                                    // Same flow as the configured VipInfoDalneNia entry. isListen
                                    // is cleared first, and the member info is kept unless the
                                    // dialog returns OK.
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
                                case Keys.W:                                    
                                    ShowMoreFrm(ChildrenFrm.BSFunc);
                                    break;
                                    
                                case Keys.C:
                                    break;
                                case Keys.S:                                    
                                    break;
                                case Keys.T:
                                    break;
                                case Keys.U:
                                    break;
                                case Keys.V:
                                    break;
                                case Keys.X:                                    
                                    break;
                            }
                        }
                        #endregion
                        #region Alt + Key
                        else if (Control.ModifierKeys == Keys.Alt)
                        {
                            // Each Alt case only picks a window, and one ShowMoreFrm call opens it
                            // after the switch. Alt+Z is the exception: it shows the item detail
                            // directly and leaves frm at None.
                            ChildrenFrm frm = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A:
                                    frm = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B:
                                    frm = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C:
                                    frm = ChildrenFrm.PanDian; //打开盘点
                                    break;
                                case Keys.D:
                                    frm = ChildrenFrm.DownLoad; //下载数据
                                    break;
                                case Keys.E:
                                    frm = ChildrenFrm.Barcode; //标签打印
                                    break;
                                case Keys.F:
                                    frm = ChildrenFrm.LabelCode; //生鲜条码打印
                                    break;
                                case Keys.G:
                                    if (SysPara.Trade != PosTrade.LinglingScale)
                                        frm = ChildrenFrm.Weight;
                                    break;
                                case Keys.H:
                                    frm = ChildrenFrm.FrmSetup; //打开系统设置
                                    break;
                                case Keys.I:
                                    frm = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J:
                                    frm = ChildrenFrm.DealOffQuery; //当班查询
                                    break;
                                case Keys.K:
                                    frm = ChildrenFrm.ScoeExchange; //积分兑换
                                    break;
                                case Keys.L:
                                    frm =ChildrenFrm.FrmLock; //锁定收银机
                                    break;
                                case Keys.M:
                                    // The return leaves the whole handler, so the key-value switch
                                    // further down is skipped for this press.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                        return;
                                    }
                                    frm = ChildrenFrm.FrmReturnGoods; //按单退货
                                    break;
                                case Keys.N:                                    
                                    frm = ChildrenFrm.DealNow; //当班
                                    // As in Run, an empty shift number chooses DealNow, and an
                                    // existing one chooses DealOff.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        frm = ChildrenFrm.DealNow; //当班
                                    }
                                    else
                                    {
                                        frm = ChildrenFrm.DealOff;
                                    }
                                    break;
                                case Keys.O:
                                    frm = ChildrenFrm.FrmVipStorIns;  //会员储值
                                    break;
                                case Keys.P:
                                    frm = ChildrenFrm.OpenMgr; //打开管理员界面
                                    break;
                                case Keys.Q:
                                    frm = ChildrenFrm.FrmSlae; //销售查询
                                    break;
                                case Keys.R:
                                    frm = ChildrenFrm.ResetSale; //补打小票
                                    break;
                                case Keys.S:
                                    frm = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T:
                                    frm = ChildrenFrm.FrmStock; //盘点查询
                                    break;
                                case Keys.U:
                                    frm = ChildrenFrm.Updata; //上传数据
                                    break;
                                case Keys.V:
                                    frm = ChildrenFrm.FrmVipQuery; //会员查询
                                    break;
                                case Keys.W:                                    
                                    // Chooses the window by trade, exactly as the configured
                                    // ShopOrder entry does.
                                    if (SysPara.Trade == PosTrade.Credence)
                                        frm = ChildrenFrm.FrmRetrive; //取券
                                    else
                                        frm = ChildrenFrm.ShopOrder; //线上健康订单
                                    break;
                                case Keys.X:
                                    frm = ChildrenFrm.OpenMoenyBox; //打开钱箱
                                    break;
                                case Keys.Y:
                                    frm = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z:
                                    if (!isNoPayRet)
                                        SaleCard.ShowItemDetail(); //显示商品详情
                                    break;
                                case Keys.Insert:
                                    frm = ChildrenFrm.FrmNewGoods;
                                    break;
                                case Keys.PageUp:
                                    frm = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.PageDown:
                                    frm = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide:
                                    frm = ChildrenFrm.DealDown;//强制下班
                                    break;
                                case Keys.OemQuestion:
                                    frm = ChildrenFrm.FrmChangePrice;//改价功能
                                    break;
                            }
                            ShowMoreFrm(frm);
                        }
                        #endregion
                        // Runs for every key that reached the default branch, after the Ctrl and
                        // Alt handling and whatever modifiers are held. So one key can trigger a
                        // letter action and then a value action in the same press.
                        switch (e.KeyValue)
                        {
                            case 187:
                                // 187 increases quantity only while exactly Shift is held. 107
                                // increases with any modifiers.
                                if (Control.ModifierKeys == Keys.Shift)
                                {
                                    AddSaleItemQty();
                                }
                                break;
                            case 107:
                                //增加
                                AddSaleItemQty();
                                break;
                            case 109:
                            // Both key values run the same decrease of the checked lines.
                            case 189:
                                //减少
                                ReduceSaleItemQty();
                                break;
                            case 191:
                                // 191 starts payment with the same sender and arguments the key
                                // event carried.
                                bntPay_Click(sender, e);
                                break;
                            case 188:
                                break;
                            case 190:
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the form keeps handling later key presses.
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        #endregion

        /// <summary>
        /// 选择上下条数据
        /// </summary>
        /// <param name="type"></param>
        private void SelectItemUp(string type)
        {
            //向上选择
            if (type == "up")
            {
                // Only the exact string "up" moves the selection up. Every other value moves it to
                // the next line.
                SaleCard.SelectItemUp();
            }
            else
            {
                SaleCard.SelectItemNext();
            }
        }

        /// <summary>
        /// 增加选择商品数量
        /// </summary>
        private void AddSaleItemQty()
        {
            // Split always returns at least one element, so buf[0] is safe even for an empty box.
            // Quantities change only when the text before the first '+' is blank. For example, ""
            // or "+3" adds, while "123+" gives buf[0] "123", so nothing changes.
            string[] buf = txtBarcode.Text.Trim().Split('+');
            if (string.IsNullOrWhiteSpace(buf[0]))
            {
                // Each checked sale line is adjusted, so with three lines checked all three
                // change. The line's current item_qty is passed to AddQty along with the line
                // itself.
                foreach (UserItemNew o in SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>().Where(x => x.Checked == true))
                {
                    SaleCard.AddQty(o, o.item_qty);
                }
            }
        }

        /// <summary>
        /// 减少选择商品数量
        /// </summary>
        private void ReduceSaleItemQty()
        {
            // Same guard with '-'. For example, "-2" or "" reduces, while "45-" leaves the lines
            // alone.
            string[] buf = txtBarcode.Text.Trim().Split('-');
            if (string.IsNullOrWhiteSpace(buf[0]))
            {
                foreach (UserItemNew o in SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>().Where(x => x.Checked == true))
                {
                    // Each checked line is passed to SubQty with its current item_qty.
                    SaleCard.SubQty(o, o.item_qty);
                }
            }
        }

        /// <summary>
        /// 增加备注
        /// </summary>
        private void AddReMark()
        {
            // The dialog opens pre-filled with the current order remark. Cancel leaves the remark
            // unchanged and writes neither the log nor the customer display.
            FrmRemark fd = new FrmRemark(strReMark);
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // A null or empty result is stored as string.Empty, so the form and the sale card
                // never hold null.
                if (string.IsNullOrEmpty(fd.strReMark))
                {
                    // The chained assignment keeps the form's copy and the sale card's copy of the
                    // order remark identical.
                    strReMark = SaleCard.strReMark = string.Empty;
                }
                else
                {
                    strReMark = SaleCard.strReMark = fd.strReMark;
                }

                #region 客显内容

                // Logged against the current sheetNo even when the remark was cleared. In that
                // case the text is only the prefix.
                BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx(uposLogType.Other), sheet_no = sheetNo, oper_txt = "输入备注：" + fd.strReMark });

                // With the customer display enabled, the remark text is centred to a width of 40
                // by PaddingCenter. It is then sent as a single line under the Other log type.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo dj = new DJVideo();
                    string barCodeTemp = string.Format("添加备注:{0}", fd.strReMark);
                    barCodeTemp = dj.PaddingCenter(barCodeTemp, 40);
                    List<string> listStr = new List<string>();
                    listStr.Add(barCodeTemp); 
                    dj.SendVideoMsg(Utils.ToStringEx(uposLogType.Other), listStr);
                }

                #endregion
            }
            // Reached on both the OK and the Cancel paths, so the dialog is released in either
            // case.
            fd.Dispose();
        }
        /// <summary>
        /// 增加商品备注
        /// </summary>
        private void AddItemReMark()
        {
            // Walks the sale panel's controls in order and edits only the first checked line. The
            // break after it means other checked lines are never offered a remark, even when the
            // dialog is cancelled.
            foreach (var o in SaleCard.pnlSaleDetail.Controls)
            {
                if (o is UserItemNew)
                {
                    UserItemNew uitem = (UserItemNew)o;
                    if (uitem.Checked)
                    {
                        // The dialog is seeded with that line's own remark. An OK with empty text
                        // clears the remark to string.Empty.
                        FrmRemark fd = new FrmRemark(uitem.item_demo);
                        if (fd.ShowDialog() == DialogResult.OK)
                        {
                            if (string.IsNullOrEmpty(fd.strReMark))
                            {
                                uitem.item_demo = string.Empty;
                            }
                            else
                            {
                                uitem.item_demo = fd.strReMark;
                            }

                            #region 客显内容

                            // The log entry records the sheet and the text but not which line was
                            // changed.
                            BizLog.AddLog(new pos_log() {oper_type = Utils.ToStringEx(uposLogType.Other), sheet_no = sheetNo, oper_txt = "输入备注：" + fd.strReMark });

                            // The customer display receives the same centred 40-wide message as
                            // for an order remark.
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo dj = new DJVideo();
                                string barCodeTemp = string.Format("添加备注:{0}", fd.strReMark);
                                barCodeTemp = dj.PaddingCenter(barCodeTemp, 40);
                                List<string> listStr = new List<string>();
                                listStr.Add(barCodeTemp);
                                dj.SendVideoMsg(Utils.ToStringEx(uposLogType.Other), listStr);
                            }

                            #endregion
                        }
                        fd.Dispose();

                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 简单直接点击备注
        /// </summary>
        private void picReMark_Click(object sender, EventArgs e)
        {
            // Listening is switched off on both the sale card and the form before the remark
            // dialog opens.
            SaleCard.isListen = isListen = false;
            AddReMark();
        }

        /// <summary>
        /// 鼠标滚动时，对所在列表翻页
        /// </summary>
        private void FrmMain_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The wheel event's point is shifted by the form's position so it can be compared
                // with each panel's display rectangle converted to screen coordinates.
                Point p = new Point(e.X, e.Y);
                PanelLine lineCls = null;
                p.Offset(Location.X, Location.Y);
                //商品分类
                if (userItemCls1.pnlSubItemType.RectangleToScreen(userItemCls1.pnlSubItemType.DisplayRectangle).Contains(p))
                {
                    lineCls = userItemCls1.pnlSubItemType;
                    paneStyleTyle = 0;  //滚动条，按键翻页
                }

                //购物清单
                else if (SaleCard.pnlSaleDetail.RectangleToScreen(SaleCard.pnlSaleDetail.DisplayRectangle).Contains(p))
                {
                    // The sale detail panel is cast to PanelLine so the same paging calls serve
                    // all three panels.
                    lineCls = (PanelLine)SaleCard.pnlSaleDetail;
                    paneStyleTyle = 0;
                }

                //商品列表
                else if (userItemCls1.penItemCls.RectangleToScreen(userItemCls1.penItemCls.DisplayRectangle).Contains(p))
                {
                    lineCls = (PanelLine)userItemCls1.penItemCls;
                    paneStyleTyle = 1;
                }
                // When the pointer is over none of the three panels, the wheel does nothing.
                if (lineCls != null)
                {
                    // A positive Delta, from turning the wheel away from the user, shows the
                    // previous page. Zero or a negative Delta shows the next page.
                    if (e.Delta > 0)
                    {
                        itemInfo.ShowUpPageLine(lineCls, 0);
                    }
                    else
                    {
                        itemInfo.ShowNextPageLine(lineCls, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        #endregion

        #region 网络切换

        /// <summary>
        /// 连接网络点击事件
        /// </summary>
        private void bntConNet_Click(object sender, EventArgs e)
        {
            // The re-login dialog is disposed right after it closes. Only its result is used, and
            // nothing changes unless it is OK.
            FrmReLogin frmReLogin = new FrmReLogin();
            DialogResult result = frmReLogin.ShowDialog();
            frmReLogin.Dispose();
            if (result == DialogResult.OK)
            {
                // The title is rebuilt as the store name followed by the branch name in square
                // brackets, both read again after the login.
                lblSoftName.Text = BizSysParam.GetValue(Utils.ToStringEx(uposSysParam.StoreName)) + " [" + BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                saleManId = BizSysOper.GetSaleManName(SysPara.operId);

                // After a successful login the network state is redrawn, the connect button is
                // hidden and oldNet is set to Free. The data download window then opens through
                // dialogFrom.
                ShowNetState(SysPara.Net);
                bntConNet.Visible = false;
                oldNet = NetState.Free;

                dialogFrom(new FrmDownData(), true);
            }
        }
        #endregion
    }
}
