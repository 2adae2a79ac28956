/*
 * Turns key presses on the main sales form into configured POS actions. FrmMain2_KeyDown works out
 * which of Alt, Ctrl and Shift are held and passes them, with the virtual key code, to Run. Run
 * reloads the shortcut list from ShutData, finds the entry whose three modifier flags and key
 * value all match, and then either acts at once or picks a ChildrenFrm value that ShowMoreFrm
 * opens at the end. The face-member shortcut starts face recognition on a background task, runs
 * the member lookup in QueryFiceVipInfo on its own thread, and uses a watchdog thread, the shared
 * finish flag and the frmwait wait dialog to end or time out the lookup. GetKeyChar only turns key
 * codes into names for the debug log.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Cloud.Service;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using ZXing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    { 
        /// <summary>
        /// Handles KeyDown for the main form. Alt+F1 opens the About dialog before any shortcut
        /// lookup, so a stored shortcut on Alt+F1 is never reached. Exceptions in the lookup are
        /// logged and swallowed, so a failing shortcut never stops the form from taking keys.
        /// </summary>
        private void FrmMain2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F1)
            {
                this.btnAbout_Click(null, null);
                return;
            }

            try
            {
                // The three flags are only ever set to true, never cleared, so later checks can
                // add a modifier but never remove one already found.
                bool alt = false;
                bool ctrl = false;
                bool shift = false;

                // The multi-modifier combinations are read from e.Modifiers, which is the modifier
                // state carried by this key event, and must match exactly: Ctrl+Shift+F3 sets ctrl
                // and shift here and nothing else.
                if (e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    ctrl = true;
                    alt = true;
                    shift = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Alt))
                {
                    ctrl = true;
                    alt = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Shift))
                {
                    ctrl = true;
                    shift = true;
                }

                // Shift+Alt is tested separately from the chain above. When it fails, the else
                // branch reads Control.ModifierKeys, which is the keyboard state at the moment of
                // the call rather than the event's own state.
                if (e.Modifiers == (Keys.Shift | Keys.Alt))
                {
                    alt = true;
                    shift = true;
                }
                else
                {
                    // Each comparison is an exact equality, so it only fires when that one
                    // modifier is held alone. With Ctrl+Shift held, Control.ModifierKeys equals
                    // Control|Shift, none of these match, and the flags from the first block are
                    // kept. With Ctrl alone, for example Ctrl+S, only ctrl becomes true.
                    if (Control.ModifierKeys == Keys.Control)
                        ctrl = true;
                    else if (Control.ModifierKeys == Keys.Alt)
                        alt = true;
                    // Shift is tested on its own line rather than in the else-if chain. Exact
                    // equality still means it is only set here when Shift is the only modifier
                    // held.
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        shift = true;
                    }
                }

                // Only the keys listed below are passed to the configured-shortcut lookup. Any
                // other key, such as Left or Right, gets no shortcut handling from this method.
                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                    case Keys.Escape:

                    case Keys.PageUp:
                    case Keys.PageDown:
                    case Keys.Home:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Insert:
                    case Keys.Delete:
                    case Keys.D0:
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                    case Keys.A:
                    case Keys.B:
                    case Keys.C:
                    case Keys.D:
                    case Keys.E:
                    case Keys.F:
                    case Keys.G:
                    case Keys.H:
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.M:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.Q:
                    case Keys.R:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.V:
                    case Keys.W:
                    case Keys.X:
                    case Keys.Y:
                    case Keys.Z:
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                    case Keys.Add:
                    case Keys.Subtract:
                    case Keys.Divide:
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                    case Keys.F4:
                    case Keys.F5:
                    case Keys.F6:
                    case Keys.F7:
                    case Keys.F8:
                    case Keys.F9:
                    case Keys.F10:
                    case Keys.F11:
                    case Keys.F12:

                    case Keys.Oemplus:
                    case Keys.OemMinus:
                    case Keys.OemQuestion:
                        // e.KeyCode is the virtual key code. Stored shortcuts are matched against
                        // this number, not against a character, so D1 and NumPad1 are different
                        // shortcuts.
                        Run(alt, ctrl, shift, (int)e.KeyCode, sender, e);
                        break;
                    // End bypasses the shortcut table. It acts only when the system setting
                    // IsPYPByKey reads "1", and then passes the form's tmpAmt value to SetNfcAmt
                    // with true.
                    case Keys.End:

                        string pypByKey = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsPYPByKey, false);
                        if (pypByKey == "1")
                        {
                            this.SetNfcAmt(tmpAmt, true);
                        }
                        break;
                    default:
                        if (e.KeyCode == Keys.Oemplus && Control.ModifierKeys == Keys.Shift)
                        {
                            AddSubQty();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// Runs the configured action for one key combination. shutKey is the integer virtual key
        /// code, for example 83 for S. Branches that return early, such as a refused authorization,
        /// skip the ShowMoreFrm call at the end. Exceptions are rethrown to FrmMain2_KeyDown, which
        /// logs them.
        /// </summary>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)
        {
            try
            {
                // The shortcut list is cleared and loaded again on every key press, so a change to
                // the shortcut settings takes effect at the next key press without restarting the
                // form.
                MILELOR.Cloud.POS.Model.ShutData.ShutLst.Clear();
                MILELOR.Cloud.POS.Model.ShutData.LoadShut();

                // An empty list is only logged here. The lookup below still runs on it, finds
                // nothing, and reaches the "not found" debug log.
                if (MILELOR.Cloud.POS.Model.ShutData.ShutLst == null || MILELOR.Cloud.POS.Model.ShutData.ShutLst.Count == 0)
                {
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "快捷键配置为空");
                }
                else
                {
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "快捷键配置全部配置内容：" + MILELOR.Utility.JsonHelp.ToString(MILELOR.Cloud.POS.Model.ShutData.ShutLst));
                }

                // The match needs all four fields to agree, and List.Find returns the first entry
                // in list order, so when two entries share a combination only the earlier one ever
                // runs. Example: Ctrl+S matches an entry with Ctrl=true, Alt=false, Shift=false,
                // KeyValue=83.
                MILELOR.Cloud.POS.Model.ShutItem shutItem = MILELOR.Cloud.POS.Model.ShutData.ShutLst.Find(p => p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey);
                if (shutItem != null)
                {
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), string.Format("快捷键配置找到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3} KeyChar:{4}", alt, ctrl, shift, shutKey, GetKeyChar(shutKey)));

                    // childfrm starts as None and only some branches change it. ShowMoreFrm is
                    // called with whatever value it holds after the switch, so branches that act
                    // directly leave it at None.
                    ChildrenFrm childfrm = ChildrenFrm.None;

                    switch (shutItem.Use)
                    {
                        case "AddNum":
                            {
                                AddSubQty();
                                break;
                            }
                        case "SubNum":
                        case "SubNum1":
                            {
                                ReduceSaleItemQty();
                                break;
                            }
                        // Runs the helper dialog modally, then calls SetShutControl once the
                        // dialog has closed.
                        case "Helper":
                            {
                                using (var frm = new MILELOR.Cloud.POS.Pub.FrmHelper(false))
                                {
                                    frm.ShowDialog();
                                    this.SetShutControl();
                                }
                                break;
                            }
                        case "ChangeNum":
                            {
                                this.QtyFrmAddSub();
                                break;
                            }
                        case "DelItem":
                        case "DelItem1":
                            {
                                // A row is deleted only when the barcode box is empty or its caret
                                // is at the end of the text, so a delete shortcut pressed while
                                // the caret is inside typed text deletes no row.
                                if (string.IsNullOrEmpty(this.txtBarcode.Text) || this.txtBarcode.SelectionStart >= this.txtBarcode.Text.Length)
                                {
                                    if (dgvSaleDetail.CurrentCell.RowIndex >= 0)
                                    {
                                        this.Cursor = Cursors.WaitCursor;

                                        // Only rows whose flow_id cell converts to 1 or more are
                                        // deleted, and only after authorization code "AN" passes.
                                        // If it is refused, the wait cursor is reset before
                                        // returning, because the later reset is skipped.
                                        if (Utils.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value) >= 1)
                                        {
                                            bool flag3 = AuthOper.Authorized("AN", "", "");
                                            if (!flag3)
                                            {
                                                this.Cursor = Cursors.Default;
                                                return;
                                            }
                                            // The item to delete is read from the first selected
                                            // row, while the flow_id check above reads the row of
                                            // the current cell.
                                            MILELOR.Cloud.POS.Model.bi_item bi_Item = (MILELOR.Cloud.POS.Model.bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;

                                            this.DelItem(bi_Item, true);

                                            // After the deletion, StatisTotal is called with
                                            // (false, false, true) to recompute the sale totals.
                                            this.StatisTotal(false, false, true);
                                        }

                                        this.Cursor = Cursors.Default;
                                    }
                                }
                                break;
                            }
                        case "Discount":
                            {
                                this.btnDis_Click(sender, e);
                                break;
                            }
                        case "ChangePrc":
                            {
                                this.ChgFrmPrice();
                                break;
                            }
                        case "SaveSale":
                            {
                                // SysPara.DealNo is blank when no shift has been opened. The
                                // message says an order cannot be put on hold before the shift
                                // starts, and the return skips ShowMoreFrm.
                                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                                {
                                    MessageBoxEx.Show(this, "还未当班，不能挂单！");
                                    return;
                                }
                                this.btnSaleDetail_Click(sender, e);
                                break;
                            }
                        case "Vip":
                            {
                                this.btnVip_Click(sender, e);
                                break;
                            }
                        case "More":
                            {
                                this.btnSetup_Click(sender, e);
                                break;
                            }
                        case "Give":
                            {
                                this.btnGive_Click(sender, e);
                                break;
                            }
                        case "SaleMan":
                            {
                                childfrm = ChildrenFrm.FrmSaleMan;
                                break;
                            }
                        case "QueryType":
                            {
                                this.btnQueryType_Click(sender, e);
                                break;
                            }
                        case "IsPrint":
                            {
                                this.picIsPrint_Click(sender, e);
                                break;
                            }
                        case "Up":
                            {
                                // Moves the selection and the current cell up one row, to column
                                // 0. RowIndex on the following line is still the old current row,
                                // because setting Selected does not move the current cell. On the
                                // first row nothing happens.
                                if (dgvSaleDetail.CurrentCell.RowIndex - 1 >= 0)
                                {
                                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Selected = true;
                                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex - 1].Cells[0];
                                    dgvSaleDetail.Update();
                                }

                                break;
                            }
                        case "Down":
                            {
                                // Moves down one row only while flowId is greater than the current
                                // row index plus 2. For example, at row 0 this needs flowId of at
                                // least 3.
                                if (flowId > dgvSaleDetail.CurrentCell.RowIndex + 2)
                                {
                                    dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex + 1].Selected = true;
                                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex + 1].Cells[0];
                                    dgvSaleDetail.Update();
                                }
                                break;
                            }
                        case "ChangeWin":
                            {
                                // Switching windows by shortcut is skipped while IsKeyBoardHook is
                                // set.
                                if (!IsKeyBoardHook)
                                    picChangeWin_Click(null, null);
                                break;
                            }
                        case "AddReMark":
                            {
                                AddReMark();
                                break;
                            }
                        case "Token":
                            {
                                btnToken_Click(null, null);
                                break;
                            }
                        case "NetControl":
                            {
                                NetControl();
                                break;
                            }
                        case "InputVipNo":
                            //录入会员
                            childfrm = ChildrenFrm.FrmInputVipNo;
                            break;
                        case "PrintInvoinceQrCode":
                            {
                                // The invoice QR code toggle works only in normal sale mode and
                                // only for the Retail, Wmeals, Bar and Weight trades. The label's
                                // visibility and isPrintInvoinceQrCode are always set together, so
                                // the label shows the current state.
                                if (sellWay == Model.SellWay.Sale)
                                {
                                    if (MILELOR.Cloud.POS.Model.SysPara.Trade == Model.PosTrade.Retail || MILELOR.Cloud.POS.Model.SysPara.Trade == Model.PosTrade.Wmeals || MILELOR.Cloud.POS.Model.SysPara.Trade == Model.PosTrade.Bar || MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.Weight)
                                    {
                                        if (isPrintInvoinceQrCode)
                                        {
                                            labPrintInvoiceQrCode.Visible = isPrintInvoinceQrCode = false;

                                        }
                                        else
                                        {
                                            labPrintInvoiceQrCode.Visible = isPrintInvoinceQrCode = true;

                                        }
                                    }
                                }
                                break;
                            }
                        case "ZoreCodeItem":
                            {
                                // The zero-code item shortcut does nothing unless the trade is
                                // Retail.
                                if (MILELOR.Cloud.POS.Model.SysPara.Trade == Model.PosTrade.Retail)
                                    btnZoreCodeItem_Click(sender, e);
                                break;
                            }
                        case "VipInfoDalneNia":
                            // The dialog opens only when the external member API is enabled.
                            // isListen is set to false before the dialog is shown, and
                            // vipinfo_DalneNia is replaced only when the dialog returns OK.
                            if (MILELOR.Cloud.POS.BLL.BizSystem.IsEnableDalneNiaApi())
                            {
                                using (var frm2 = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                {
                                    isListen = false;
                                    if (frm2.ShowDialog() == DialogResult.OK)
                                    {
                                        vipinfo_DalneNia = frm2.vipInfoDalneNia;
                                    }
                                }
                            }
                            break;
                        case "AddItemReMark":
                            {
                                AddItemReMark();
                                break;
                            }
                        case "BSFunc":
                            //商行方式
                            childfrm = ChildrenFrm.BSFunc;
                            break;
                        case "ChangeGoods":
                            //换购
                            childfrm = ChildrenFrm.FrmChangeGoods;
                            break;
                        case "VipStorOut":
                            //会员储值消费
                            childfrm = ChildrenFrm.FrmVipStorOut;
                            break;
                        case "PanDian":
                            childfrm = ChildrenFrm.PanDian;
                            break;
                        case "DownData":
                            childfrm = ChildrenFrm.DownLoad;
                            break;
                        case "Barcode":
                            childfrm = ChildrenFrm.Barcode;
                            break;
                        case "LabelCode":
                            childfrm = ChildrenFrm.LabelCode;
                            break;
                        case "BarcodeScale":
                            {
                                // In the Weight trade this shortcut opens nothing, because
                                // childfrm stays None.
                                if (MILELOR.Cloud.POS.Model.SysPara.Trade != Model.PosTrade.Weight)
                                    childfrm = ChildrenFrm.Weight;
                                break;
                            }
                        case "Setup":
                            childfrm = ChildrenFrm.FrmSetup;
                            break;
                        case "ItemInfo":
                            childfrm = ChildrenFrm.BiItemInfo;
                            break;
                        case "DealOff":
                            childfrm = ChildrenFrm.DealOffQuery;
                            break;
                        case "ScoeExchange":
                            //积分兑换
                            childfrm = ChildrenFrm.ScoeExchange;
                            break;
                        case "Lock":
                            childfrm = ChildrenFrm.FrmLock;
                            break;
                        case "ReturnGoods":
                            // Returning goods against an order also needs an open shift. The
                            // message says returns by order are not allowed before going on duty.
                            if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                            {
                                MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                return;
                            }
                            childfrm = ChildrenFrm.FrmReturnGoods;
                            break;
                        case "DealNow":
                            //当班
                            childfrm = ChildrenFrm.DealNow;
                            // The same shortcut toggles the shift: it opens the shift when DealNo
                            // is blank and opens the shift-close form when a shift is running.
                            if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                            { childfrm = ChildrenFrm.DealNow; }
                            else
                            { childfrm = ChildrenFrm.DealOff; }

                            break;
                        case "VipStorIns":
                            //会员储值充值
                            childfrm = ChildrenFrm.FrmVipStorIns;
                            break;
                        case "OpenMgr":
                            childfrm = ChildrenFrm.OpenMgr;
                            break;
                        case "Sale":
                            //销售
                            childfrm = ChildrenFrm.FrmSlae;
                            break;
                        case "ReSale":
                            childfrm = ChildrenFrm.ResetSale;
                            break;
                        case "Return":
                            //退货
                            childfrm = ChildrenFrm.FrmReturn;
                            break;
                        case "Stock":
                            //盘点
                            childfrm = ChildrenFrm.FrmStock;
                            break;
                        case "UpData":
                            childfrm = ChildrenFrm.Updata;
                            break;
                        case "VipQuery":
                            //会员查询
                            childfrm = ChildrenFrm.FrmVipQuery;
                            break;
                        case "ShopOrder":
                            // The shop-order shortcut opens the retrieve form in the Wmeals trade
                            // and the shop-order form in every other trade.
                            if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.Wmeals)
                                childfrm = ChildrenFrm.FrmRetrive;
                            else
                                childfrm = ChildrenFrm.ShopOrder;
                            break;
                        case "OpenMoneyBox":
                            childfrm = ChildrenFrm.OpenMoenyBox;
                            break;
                        case "SaleManY":
                            childfrm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "ItemDetail":
                            // The item detail view is shown only when isNoPayRet is false.
                            if (!isNoPayRet)
                                ShowItemDetail();
                            break;
                        case "NewGoods":
                            childfrm = ChildrenFrm.FrmNewGoods;
                            break;
                        case "OrderGoods":
                            childfrm = ChildrenFrm.FrmOrderGoods;
                            break;
                        case "PickUpGoods":
                            childfrm = ChildrenFrm.FrmPickUpGoods;
                            break;
                        case "DealDown":
                            childfrm = ChildrenFrm.DealDown;
                            break;
                        case "ChangePrice":
                            childfrm = ChildrenFrm.FrmChangePrice;
                            break;
                        case "vipFice":
                            // Face member lookup first checks authorization code "A6". It is then
                            // refused for orders with a userId (shown to the cashier as an
                            // online-store order), for cake orders that already have a member, and
                            // for trade-in orders where any line already has a member name.
                            bool b = AuthOper.Authorized("A6", "", "");
                            if (!b)
                            {
                                return;
                            }
                            if (!string.IsNullOrWhiteSpace(userId))
                            {
                                MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！");
                                return;
                            }

                            //如果是预定单已经输入过会员，则不允许会员操作
                            if (this.sellWay == Model.SellWay.CakeOrder && this.vipInfo != null)
                            {
                                MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!");
                                return;
                            }

                            //如果是换购单已经输入过会员，则不允许会员操作
                            if ((this.sellWay == Model.SellWay.TradeIn) && this.cPosDetail != null && this.cPosDetail.Any(x => !string.IsNullOrWhiteSpace(x.vip_name)))
                            {
                                MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!");
                                return;
                            }

                            // When the IsFaceVip setting is not "1", the shortcut returns silently
                            // with no message.
                            if (MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsFaceVip, false) != "1")
                            {
                                return;
                            }

                            // Face lookup needs the member service online: VipNet must be true and
                            // LostNet false. Otherwise the cashier is told the member service is
                            // offline.
                            if (!MILELOR.Cloud.POS.Model.SysPara.VipNet || MILELOR.Cloud.POS.Model.SysPara.LostNet)
                            {
                                MessageBoxEx.Show(this, "VIP服务处于离线模式,无法刷脸会员", "", false);
                                return;
                            }

                            SetupPayInfo spi = BizPay.GetPayInfo();
                            VPayParam param = new VPayParam(0);

                            // Recognition and the lookup run off the UI thread, so the key handler
                            // returns at once. Any exception inside is logged and shown, not
                            // rethrown.
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    AIFaceResult aIFaceResult = vPayController.AIFacerecognition(param, spi.bwPayVer);
                                    // A ret_code of "1" means recognition succeeded, and ret_info
                                    // then holds the face result used in the lookup key. Any other
                                    // code shows ret_info as the failure reason and logs it.
                                    if (aIFaceResult.ret_code == "1")
                                    {
                                        // The lookup value is the soft id and the recognition
                                        // result joined with an underscore. For example, soft id
                                        // 12 and result abc give "12_abc".
                                        string querValue = MILELOR.Cloud.POS.Model.SysPara.softid.ToString() + "_" + aIFaceResult.ret_info;
                                        Thread threadQuery = null;
                                        // Watchdog thread. Once a second it checks the shared
                                        // finish flag. When finish is true it aborts the query
                                        // thread and closes the wait dialog. If 60 seconds pass
                                        // first, it shows a timeout message, aborts the query
                                        // thread, sets finish and closes the dialog. It is a
                                        // background thread, so it does not keep the process
                                        // alive.
                                        Thread th = new Thread(() =>
                                    {
                                        DateTime dt1 = DateTime.Now;
                                        while (true)
                                        {
                                            if (finish)
                                            {
                                                // threadQuery is a local captured by both lambdas.
                                                // It stays null until the Invoke below assigns it,
                                                // so the watchdog checks for null before aborting.
                                                if (threadQuery != null)
                                                {
                                                    try
                                                    {
                                                        threadQuery.Abort();
                                                    }
                                                    catch { }
                                                }
                                                // CloseWait reads the frmwait field when it is
                                                // called. The watchdog starts before frmwait is
                                                // created, so it always closes the wait dialog that
                                                // is current at that moment.
                                                CloseWait(frmwait);
                                                break;
                                            }
                                            else if ((DateTime.Now - dt1).TotalSeconds > 60)
                                            {
                                                try
                                                {
                                                    MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                                    if (threadQuery != null)
                                                    {
                                                        try
                                                        {
                                                            threadQuery.Abort();
                                                        }
                                                        catch { }
                                                    }
                                                    finish = true;
                                                    CloseWait(frmwait);
                                                }
                                                catch { }
                                                break;
                                            }
                                            else
                                            {
                                                Thread.Sleep(1000);
                                            }
                                        }
                                    });
                                        th.IsBackground = true;
                                        th.Start();
                                        // The wait dialog is created before the query thread
                                        // starts, so QueryFiceVipInfo's CloseWait call finds this
                                        // instance.
                                        frmwait = new FrmWait("加载中，请稍等...");
                                        SechParam sechparam = new SechParam();
                                        sechparam.querType = "faceid";
                                        sechparam.querValue = querValue;
                                        // isAllowLastSearch is set to true on the search
                                        // parameters. The query type "faceid" selects lookup by
                                        // the face result.
                                        sechparam.isAllowLastSearch = true;
                                        // The query thread is created and started from inside
                                        // Invoke, on the UI thread. Invoke waits for that delegate
                                        // to finish, so threadQuery is assigned before the wait
                                        // dialog is shown below.
                                        Invoke(new ThreadStart(delegate ()
                                        {
                                            threadQuery = new Thread(() =>
                                            {
                                                this.QueryFiceVipInfo(sechparam);
                                            });
                                            threadQuery.IsBackground = true;
                                            threadQuery.Start();
                                        }));

                                        // ShowDialog blocks this task's thread until the dialog is
                                        // closed by the query or the watchdog. The check covers
                                        // the case where the dialog has already been closed and
                                        // disposed.
                                        if (this.frmwait != null && !this.frmwait.IsDisposed)
                                        {
                                            frmwait.ShowDialog();
                                        }
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show("人脸识别失败,原因：" + aIFaceResult.ret_info);
                                        MILELOR.Utility.Log.WriteLog(this.GetType(), "人脸识别失败,原因：" + aIFaceResult.ret_info);
                                    }
                                }
                                catch (Exception excepiton)
                                {
                                    MILELOR.Utility.Log.WriteLog(this.GetType(), excepiton);
                                    MessageBoxEx.Show(this, excepiton.Message);
                                }
                            });


                            break;
                        case "BuyInbound":
                            //进货入库

                            bool bInBound = MILELOR.Cloud.POS.BLL.BizConfig.AllowOpen("BuyInbound");
                            // The inbound and outbound stock forms open only when
                            // BizConfig.AllowOpen allows the matching function name. Otherwise
                            // childfrm stays None.
                            if (bInBound) childfrm = ChildrenFrm.BuyInBound;
                            break;
                        case "BuyOutbound":
                            //商品出库
                            bool bOutBound = MILELOR.Cloud.POS.BLL.BizConfig.AllowOpen("BuyOutbound");
                            if (bOutBound) childfrm = ChildrenFrm.BuyOutBound;
                            break;
                        case "PrintZKM":
                            childfrm = ChildrenFrm.PrintZKM;
                            break;
                        case "VPayOrder":
                            childfrm = ChildrenFrm.VPayOrder;
                            break;
                        case "DayReport":
                            //日结
                            bool bPrint = MILELOR.Cloud.POS.BLL.BizConfig.AllowOpen("DayPrint");
                            // The day-report form uses the "DayPrint" permission name, not
                            // "DayReport".
                            if (bPrint) childfrm = ChildrenFrm.DayReport;
                            break;
                        default:
                            break;
                    }

                    // Opens the form chosen in the switch. Branches that acted directly pass None
                    // here.
                    this.ShowMoreFrm(childfrm);
                }
                else
                {
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), string.Format("快捷键配置找不到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3} KeyChar:{4}", alt, ctrl, shift, shutKey, GetKeyChar(shutKey)));
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up members by face result and applies the result to the sale. It runs on the query
        /// thread started in Run. The wait dialog is closed as soon as the server answers, before
        /// any result is shown. One match is applied at once; several matches open a picker for the
        /// cashier.
        /// </summary>
        private void QueryFiceVipInfo(SechParam sechparam)
        {
            try
            {
                MILELOR.Utility.Log.WriteDebug("开始在线查询会员");
                // Select returns a Result. bResult reports whether the query itself succeeded, and
                // oResult holds the member list as JSON text.
                MILELOR.Cloud.POS.Model.Result rs = bizVipinfo.Select(sechparam);

                MILELOR.Utility.Log.WriteDebug("在线查询会员结束");

                CloseWait(frmwait);

                if (rs.bResult && rs.oResult != null)
                {
                    MILELOR.Utility.Log.WriteDebug("在线查询完成，解析会员信息");
                    List<vip_infoResult> lstv = MILELOR.Utility.JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(rs.oResult));
                    // The null-conditional makes a null parse result compare as false, so it shows
                    // the same "no such member" message as an empty list.
                    if (lstv?.Count > 0)
                    {
                        if (lstv.Count == 1)
                        {
                            vipInfo = lstv[0];
                            this.frm_GetVipNo(vipInfo);
                        }
                        else if (lstv.Count > 1)
                        {
                            // When called from the query thread, the picker dialog is created and
                            // shown on the UI thread through Invoke. The direct branch below
                            // covers a call made on the UI thread.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    //多个会员就弹出选择会员列表让用户选择
                                    var frm1 = new FrmSelVipNo(lstv);
                                    // Centers the picker over the main form. Example: main form at
                                    // (100, 50), 1000 by 700, and picker 400 by 300 give X = 100 +
                                    // 500 - 200 = 400 and Y = 50 + 350 - 150 = 250.
                                    Point p = Location;
                                    p.X += Width / 2 - frm1.Width / 2;
                                    p.Y += Height / 2 - frm1.Height / 2;
                                    frm1.Location = p;
                                    frm1.StartPosition = FormStartPosition.Manual;
                                    DialogResult res = frm1.ShowDialog();
                                    if (res == DialogResult.OK)
                                    {
                                        // selListIndex is the picker's selected row and indexes
                                        // the same lstv list passed to the picker. Cancelling
                                        // leaves vipInfo unchanged.
                                        vipInfo = lstv[frm1.selListIndex];
                                        this.frm_GetVipNo(vipInfo);
                                    }
                                    frm1.Dispose();
                                }));
                            }
                            else
                            {
                                //多个会员就弹出选择会员列表让用户选择
                                var frm1 = new FrmSelVipNo(lstv);
                                Point p = Location;
                                p.X += Width / 2 - frm1.Width / 2;
                                p.Y += Height / 2 - frm1.Height / 2;
                                frm1.Location = p;
                                frm1.StartPosition = FormStartPosition.Manual;
                                DialogResult res = frm1.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    vipInfo = lstv[frm1.selListIndex];
                                    this.frm_GetVipNo(vipInfo);
                                }
                                frm1.Dispose();
                            }

                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此会员信息");
                    }
                }
                else if (rs.bResult)
                {
                    // The query succeeded but returned no data, which the cashier also sees as "no
                    // such member".
                    MessageBoxEx.Show(this, "没有此会员信息");
                }
                else
                {
                    // The query failed. The server error text from errMsg is shown with the
                    // message.
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + rs.errMsg);
                }
            }
            catch (Exception excepiton) when (!(excepiton is ThreadAbortException))
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), excepiton);
                CloseWait(frmwait);
                MessageBoxEx.Show(this, excepiton.Message);
            }
        }

        /// <summary>
        /// Returns the Keys enum name for a key code, used only in the debug log lines in Run. For
        /// example, 112 gives "F1" and 65 gives "A". Any failure is logged and an empty string is
        /// returned.
        /// </summary>
        string GetKeyChar(int keyvalue)
        {
            string str = string.Empty;
            try
            {
                str = ((Keys)keyvalue).ToString();
            }
            catch (Exception excepiton)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), excepiton);
            }
            return str;
        }

    }
}
