/*
 * Presents the extra POS functions as a picker form: each button or shortcut records the follow-up
 * screen or action in childrenfrm, sets DialogResult to OK and closes, and leaves the work itself
 * to whoever showed the form. On load it adjusts captions, icons, visibility and positions to the
 * shift state, trade type, network mode, sell way and business configuration. It then replaces
 * designer tooltips with shortcuts from ShutData's list. Key presses pass through FrmMore_KeyDown,
 * which derives the Alt/Ctrl/Shift flags and hands the bare key code to Run. Run reloads the
 * shortcut configuration and maps the matching entry's Use string to a ChildrenFrm value. The
 * network-mode button asks the ManualNetstate event before it changes SysPara's network flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMoreNew : Pub.Common.FormBase
    {
        /// <summary>
        /// Four line orientations numbered 0 to 3; mLineStyle holds one of them and starts at
        /// VLine.
        /// </summary>
        public enum LineStyles
        {
            HLine = 0,
            VLine = 1,
            LLine = 2,
            RLine = 3
        }

        /// <summary>
        /// Callback shape that bntlostNet_Click consults before switching network mode; a true
        /// return lets the switch go ahead.
        /// </summary>
        public delegate bool ManualNetState();
        /// <summary>
        /// With no subscriber, the null-conditional invoke in bntlostNet_Click yields null, which
        /// is not equal to true, so the network button then does nothing at all.
        /// </summary>
        public event ManualNetState ManualNetstate;


        /// <summary>
        /// Sell mode given at construction; FrmMore_Load reads it once to pick btnReturn's caption
        /// and icon.
        /// </summary>
        private SellWay _sellWay;

        /// <summary>
        /// The form's answer: the screen or action picked by a click or shortcut. It stays None
        /// when the form closes without any handler assigning it.
        /// </summary>
        public ChildrenFrm childrenfrm = ChildrenFrm.None;

        /// <summary>
        /// Shortcut entries used only for tooltip text. The constructor takes them from
        /// ShutData.ShutLst, while Run reloads and reads ShutData.ShutLst itself on each key press.
        /// </summary>
        List<ShutItem> Shutlist = new List<ShutItem>();

        private LineStyles mLineStyle = LineStyles.VLine;

        /// <summary>
        /// InitializeComponent builds all buttons and designer tooltips before the shortcut list is
        /// taken, and a null shared list is replaced by an empty one so InitializeToolTip's Find
        /// has a list to search.
        /// </summary>
        public FrmMoreNew(SellWay sellWay)
        {
            _sellWay = sellWay;
            InitializeComponent();
            Shutlist = ShutData.ShutLst;
            if(Shutlist == null)
                Shutlist = new List<ShutItem>();
        }

        public bool IsActivateShop { get; set; }

        /// <summary>
        /// Closes without touching childrenfrm or DialogResult, so both keep whatever values they
        /// already had.
        /// </summary>
        private void btnClos_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The picker handlers share three steps: store the choice in childrenfrm, set DialogResult
        /// to OK, then Close. This one first returns early when its button is disabled, so nothing
        /// is recorded and the form stays open.
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            if (!btnSaleMan.Enabled) return;

            childrenfrm = ChildrenFrm.FrmSaleMan;
            // Setting DialogResult on a form shown with ShowDialog already ends the modal loop;
            // the Close call that follows also covers a form shown without ShowDialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnStock_Click(object sender, EventArgs e)
        {
            if (!btnStock.Enabled) return;

            childrenfrm = ChildrenFrm.FrmStock;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            if (!btnSaleQuery.Enabled) return;

            childrenfrm = ChildrenFrm.FrmSlae;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            if (!btnSetup.Enabled) return;

            childrenfrm = ChildrenFrm.FrmSetup;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bntVipQuery_Click(object sender, EventArgs e)
        {
            if (!bntVipQuery.Enabled) return;

            childrenfrm = ChildrenFrm.FrmVipQuery;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 综合功能快捷键
        /// </summary>
        private void FrmMore_KeyDown(object sender, KeyEventArgs e)
        {
            // Any exception from modifier detection or the shortcut lookup is written to the log
            // rather than raised out of the key handler.
            try
            {
                #region 修饰键

                // The flags are found in two stages: exact combinations are read from e.Modifiers,
                // and single modifiers are read from the live Control.ModifierKeys state.
                bool alt = false, ctrl = false, shift = false;

                // Ctrl+Alt+Shift sets all three flags. The else branch further down then adds
                // nothing, because ModifierKeys equals no single modifier key.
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

                // This test does not depend on the first block. When it fails, the else branch
                // still runs after Ctrl+Alt was found and changes nothing, since a two-key state
                // equals no single modifier. Ctrl+Shift matches none of the tests, so all three
                // flags stay false.
                if (e.Modifiers == (Keys.Shift | Keys.Alt))
                {
                    alt = true;
                    shift = true;
                }
                else
                {
                    // A lone Ctrl or Alt is taken from the keyboard state at the moment the
                    // handler runs, not from the event arguments.
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        ctrl = true;
                    }
                    else if (Control.ModifierKeys == Keys.Alt)
                    {
                        alt = true;
                    }

                    // Checked apart from Ctrl and Alt, so a lone Shift sets only shift.
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        shift = true;
                    }
                }
                #endregion

                #region 配置快捷键
                // Only the keys listed below are looked up in the shortcut configuration.
                switch (e.KeyCode)
                {
                    // Every listed key, with or without modifiers, goes to Run. A bare letter,
                    // digit or function key can therefore match only an entry whose Alt, Ctrl and
                    // Shift flags are all false.
                    case Keys.Tab:
                    case Keys.Return:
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
                        // The key code without modifier bits is passed. For example, Alt+N
                        // arrives as alt = true with key code 78 (Keys.N), and it must equal the
                        // entry's stored KeyValue.
                        Run(alt, ctrl, shift, (int)e.KeyCode, sender, e);
                        break;
                    default:
                        if (e.KeyCode == Keys.Escape)
                        {
                            Close();
                        }
                        else if (e.KeyCode == Keys.Down)
                        {
                            SendKeys.Send("{Tab}");
                        }
                        else if (e.KeyCode == Keys.Up)
                        {
                            SendKeys.Send("{BackSpace}");
                        }

                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmNewNewMore), ex);
            }
        }

        /// <summary>
        /// 综合功能快捷键=>屏蔽
        /// </summary>
        private void FrmMore_KeyDown_bak(object sender, KeyEventArgs e)
        {

            // Fixed-key mapping that does no configuration lookup. Escape closes the form, and
            // Down and Up are replayed as Tab and Backspace through SendKeys. Ctrl or Alt
            // combinations then pick a ChildrenFrm straight from hard-coded keys.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Down)
            {
                SendKeys.Send("{Tab}");
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("{BackSpace}");
            }
            // With Ctrl held, DialogResult becomes OK even when the key matches no case, and
            // childrenfrm keeps its earlier value.
            if (Control.ModifierKeys == Keys.Control)
            {
                switch (e.KeyCode)
                {

                    case Keys.N:
                        // Ctrl+N runs the network-mode switch at once instead of recording a
                        // choice.
                        bntlostNet_Click(null, null);
                        break;
                    case Keys.A:
                        childrenfrm = ChildrenFrm.FrmLqPublic; 
                        break;                                 
                    case Keys.R:
                        childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
                        break;
                    case Keys.M:
                        childrenfrm = ChildrenFrm.AddReMark;
                        break;
                    case Keys.H:
                        childrenfrm = ChildrenFrm.PrintZKM;
                        break;
                }
                DialogResult = DialogResult.OK;
            }
            else if (Control.ModifierKeys == Keys.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.R:
                        childrenfrm = ChildrenFrm.ResetSale;
                        break;
                    case Keys.Y:
                        childrenfrm = ChildrenFrm.FrmSaleMan;
                        break;
                    case Keys.X:
                        childrenfrm = ChildrenFrm.OpenMoenyBox;
                        break;
                    case Keys.N:
                        // The Alt+N choice depends on whether a shift is open: an empty or
                        // whitespace SysPara.DealNo gives DealNow, anything else gives DealOff,
                        // the same test btnDealNow_Click uses.
                        childrenfrm = ChildrenFrm.DealNow;
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            childrenfrm = ChildrenFrm.DealNow;
                        else
                            childrenfrm = ChildrenFrm.DealOff;
                        break;
                    case Keys.S:
                        childrenfrm = ChildrenFrm.FrmReturn;
                        break;
                    case Keys.M:
                        childrenfrm = ChildrenFrm.FrmReturnGoods;
                        break;
                    case Keys.T:
                        childrenfrm = ChildrenFrm.FrmStock;
                        break;
                    case Keys.Q:
                        childrenfrm = ChildrenFrm.FrmSlae;
                        break;
                    case Keys.V:
                        childrenfrm = ChildrenFrm.FrmVipQuery;
                        break;
                    case Keys.U:
                        childrenfrm = ChildrenFrm.Updata;
                        break;
                    case Keys.D:
                        childrenfrm = ChildrenFrm.DownLoad;
                        break;
                    case Keys.H:
                        childrenfrm = ChildrenFrm.FrmSetup;
                        break;
                    case Keys.L:
                        childrenfrm = ChildrenFrm.FrmLock;
                        break;

                    case Keys.K:
                        childrenfrm = ChildrenFrm.ScoeExchange;
                        break;
                    case Keys.W:
                        // Under the PowerRetrive trade this key opens the trace screen instead of
                        // shop orders, which matches the caption change in FrmMore_Load.
                        if (SysPara.Trade == PosTrade.PowerRetrive)
                            childrenfrm = ChildrenFrm.FrmRetrive;
                        else
                            childrenfrm = ChildrenFrm.ShopOrder;
                        break;
                    case Keys.PageUp:
                        childrenfrm = ChildrenFrm.FrmOrderGoods;
                        break;
                    case Keys.B:
                        childrenfrm = ChildrenFrm.FrmVipStorOut;
                        break;
                    case Keys.O:
                        childrenfrm = ChildrenFrm.FrmVipStorIns;
                        break;
                    case Keys.PageDown:
                        childrenfrm = ChildrenFrm.FrmPickUpGoods;
                        break;
                    case Keys.Insert:
                        childrenfrm = ChildrenFrm.FrmNewGoods;
                        break;
                    case Keys.Divide:
                        childrenfrm = ChildrenFrm.DealDown;
                        break;
                }
                // As in the Ctrl branch, any key pressed with Alt ends the dialog with OK, whether
                // or not it matched a case.
                DialogResult = DialogResult.OK;
            }
            else if (e.KeyCode == Keys.F1)
            {
                // F1 selects help only when neither Ctrl nor Alt was held, because those branches
                // are tested first.
                childrenfrm = ChildrenFrm.FrmHelp;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Finds the pressed combination in the shortcut configuration and, on a match, turns the
        /// entry's Use string into a ChildrenFrm choice. Example: Alt+N arrives as alt true, ctrl
        /// and shift false, shutKey 78. An entry with Alt set, Ctrl and Shift clear and KeyValue 78
        /// matches, and Use "DealNow" then gives DealNow or DealOff by shift state.
        /// </summary>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)
        {
            try
            {
                #region 查找已存在的快捷键配置功能

                // The shared list is cleared and reloaded on every key press, so the lookup always
                // uses the configuration as LoadShut returns it at that moment.
                ShutData.ShutLst.Clear();

                ShutData.LoadShut();

                // Each lookup writes a debug line, either that the configuration is empty or the
                // whole list as JSON.
                if (ShutData.ShutLst == null || ShutData.ShutLst.Count == 0)
                {
                    Log.WriteDebug(GetType(), "快捷键配置为空");
                }
                else
                {
                    Log.WriteDebug(GetType(), "快捷键配置全部配置内容：" + JsonHelp.ToString(ShutData.ShutLst));
                }

                // All four fields must be equal. List.Find returns the first match in list order,
                // so when two entries share a combination the earlier one wins.
                var item = ShutData.ShutLst.Find(p => p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey);

                if (item != null)
                {
                    // GetKeyChar turns the numeric key back into its Keys name for the log; for
                    // example, 78 becomes N.
                    Log.WriteDebug(GetType(), string.Format("快捷键配置找到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3} KeyChar:{4}", alt, ctrl, shift, shutKey, GetKeyChar(shutKey)));
                    #region 运行已存在的快捷键配置功能

                    // Use strings are compared case-sensitively and must match the spellings below
                    // exactly. An unrecognised Use leaves childrenfrm unchanged but still reaches
                    // the DialogResult assignment after the switch.
                    switch (item.Use)
                    {
                        // NetControl performs the network switch in place rather than recording a
                        // screen to open.
                        case "NetControl":
                            bntlostNet_Click(null, null);
                            break;
                        case "PrintInvoinceQrCode":
                            childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
                            break;
                        case "VipInfoDalneNia":
                            childrenfrm = ChildrenFrm.VipInfoDalneNia;
                            break;
                        case "BSFunc":
                            childrenfrm = ChildrenFrm.BSFunc;
                            break;
                        case "ReSale":
                            childrenfrm = ChildrenFrm.ResetSale;
                            break;
                        case "SaleManY":
                            childrenfrm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "OpenMoenyBox":
                            childrenfrm = ChildrenFrm.OpenMoenyBox;
                            break;
                        case "DealNow":
                            childrenfrm = ChildrenFrm.DealNow;
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                childrenfrm = ChildrenFrm.DealNow;
                            else
                                childrenfrm = ChildrenFrm.DealOff;
                            break;
                        case "Return":
                            childrenfrm = ChildrenFrm.FrmReturn;
                            break;
                        case "ReturnGoods":
                            childrenfrm = ChildrenFrm.FrmReturnGoods;
                            break;
                        case "Stock":
                            childrenfrm = ChildrenFrm.FrmStock;
                            break;
                        case "Slae":
                            childrenfrm = ChildrenFrm.FrmSlae;
                            break;
                        case "VipQuery":
                            childrenfrm = ChildrenFrm.FrmVipQuery;
                            break;
                        case "Updata":
                            childrenfrm = ChildrenFrm.Updata;
                            break;
                        case "DownLoad":
                            childrenfrm = ChildrenFrm.DownLoad;
                            break;
                        case "Setup":
                            childrenfrm = ChildrenFrm.FrmSetup;
                            break;
                        case "Lock":
                            childrenfrm = ChildrenFrm.FrmLock;
                            break;
                        case "ScoeExchange":
                            childrenfrm = ChildrenFrm.ScoeExchange;
                            break;
                        case "ShopOrder":
                            // Same trade test as btnShopOrder_Click, so the configured shortcut
                            // and the button always lead to the same screen.
                            if (SysPara.Trade == PosTrade.PowerRetrive)
                                childrenfrm = ChildrenFrm.FrmRetrive;
                            else
                                childrenfrm = ChildrenFrm.ShopOrder;
                            break;
                        case "OrderGoods":
                            childrenfrm = ChildrenFrm.FrmOrderGoods;
                            break;
                        case "VipStorOut":
                            childrenfrm = ChildrenFrm.FrmVipStorOut;
                            break;
                        case "VipStorIns":
                            childrenfrm = ChildrenFrm.FrmVipStorIns;
                            break;
                        case "PickUpGoods":
                            childrenfrm = ChildrenFrm.FrmPickUpGoods;
                            break;
                        case "NewGoods":
                            childrenfrm = ChildrenFrm.FrmNewGoods;
                            break;
                        case "DealDown":
                            childrenfrm = ChildrenFrm.DealDown;
                            break;
                        case "AddReMark":
                            childrenfrm = ChildrenFrm.AddReMark;
                            break;
                        case "BuyInbound":
                            childrenfrm = ChildrenFrm.BuyInBound;
                            break;
                        case "BuyOutbound":
                            childrenfrm = ChildrenFrm.BuyOutBound;
                            break;
                        case "VPayOrder":
                            childrenfrm = ChildrenFrm.VPayOrder;
                            break;
                        case "PrintZKM":
                            childrenfrm = ChildrenFrm.PrintZKM;
                            break;
                        case "DayReport":
                            childrenfrm = ChildrenFrm.DayReport;
                            break;
                    }
                    // Unlike the click handlers, no Close follows; setting DialogResult is what
                    // ends a modal ShowDialog here.
                    DialogResult = DialogResult.OK;

                    #endregion
                }
                else
                {
                    // An unmatched key is only logged, and the form stays open with childrenfrm
                    // unchanged.
                    Log.WriteDebug(GetType(), string.Format("快捷键配置找不到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3} KeyChar:{4}", alt, ctrl, shift, shutKey, GetKeyChar(shutKey)));
                }

                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        
        /// <summary>
        /// Replaces the designer tooltip of each listed button with its configured shortcut, keyed
        /// by the Use string beside it. A key with no entry keeps the text set in
        /// InitializeComponent. Buttons not listed here, such as btnHelp, btnDiscount or btnDel,
        /// always keep their designer text.
        /// </summary>
        private void InitializeToolTips()
        {
            try
            {
                InitializeToolTip(btnReSale, "ReSale");
                InitializeToolTip(btnSaleMan, "SaleMan");
                InitializeToolTip(bntOpenBox, "OpenMoneyBox");
                InitializeToolTip(btnSetup, "Setup");
                InitializeToolTip(btnBarcode, "Barcode");
                InitializeToolTip(btnDealNow, "DealNow");
                InitializeToolTip(btnOpenMgr, "OpenMgr");
                InitializeToolTip(btnLock, "Lock");
                InitializeToolTip(btnShopOrder, "ShopOrder");
                InitializeToolTip(btnLabel, "LabelCode");
                InitializeToolTip(btnStock, "Stock");
                InitializeToolTip(btnSaleQuery, "Sale");
                InitializeToolTip(bntVipQuery, "VipQuery");
                InitializeToolTip(btnShowItemInfo, "ItemInfo");
                InitializeToolTip(bntDealOffQue, "DealOff");
                InitializeToolTip(btnUpdata, "UpData");
                InitializeToolTip(btnDownLoad, "DownData");
                InitializeToolTip(btnReturn, "Return");
                InitializeToolTip(btnRetGoods, "ReturnGoods");
                InitializeToolTip(btnPanDian, "PanDian");
                InitializeToolTip(btnScoreExchange, "ScoeExchange");
                InitializeToolTip(btnWeight, "BarcodeScale");
                InitializeToolTip(btnStorIns, "VipStorIns");
                InitializeToolTip(btnStorOut, "VipStorOut");
                InitializeToolTip(btnOrderGoods, "OrderGoods");
                InitializeToolTip(btnPickUpGoods, "PickUpGoods");
                InitializeToolTip(btnChangeGoods, "ChangeGoods");
                InitializeToolTip(btnPrice, "ChangePrice");
                InitializeToolTip(btnNewGoods, "NewGoods");
                InitializeToolTip(btnDealDown, "DealDown");
                InitializeToolTip(btnPrintInvoiceQrCode, "PrintInvoinceQrCode");
                InitializeToolTip(btnItemRemark, "AddItemReMark");
                InitializeToolTip(btnPosMemo, "AddReMark");
                InitializeToolTip(bntlostNet, "NetControl");
                InitializeToolTip(btnVipInfoDalneNia, "VipInfoDalneNia");
                InitializeToolTip(btnBSFunc, "BSFunc");
                InitializeToolTip(btnVPayOrder, "VPayOrder");
                InitializeToolTip(BuyInbound, "BuyInbound");
                InitializeToolTip(BuyOutbound, "BuyOutbound"); 
                InitializeToolTip(btnPrintZKM, "PrintZKM");
                InitializeToolTip(btnDayReport, "DayReport"); 

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// Builds the label in the fixed order Ctrl, Alt, Shift, then the entry's KeyCode text,
        /// joined by plus signs. Example: an entry with Ctrl and Shift set and KeyCode "F" gives
        /// "Ctrl+Shift+F", shown as 快捷键：Ctrl+Shift+F.
        /// </summary>
        private void InitializeToolTip(LabelEx btn, string key)
        {
            try
            {
                // Searches the list captured in the constructor, not a fresh reload. Only the
                // first entry with this Use is shown, and the key must equal that Use exactly.
                var item = Shutlist.Find(p => p.Use == key);

                if (item != null)
                {
                    string keyCode = "";

                    if (item.Ctrl)
                    {
                        // An empty result means no modifier has been added yet, so the first one
                        // is written without a leading plus sign.
                        keyCode = keyCode.ToStringEx(true) == "" ? "Ctrl" : keyCode + "+" + "Ctrl";
                    }

                    if (item.Alt)
                    {
                        keyCode = keyCode.ToStringEx(true) == "" ? "Alt" : keyCode + "+" + "Alt";
                    }

                    if (item.Shift)
                    {
                        keyCode = keyCode.ToStringEx(true) == "" ? "Shift" : keyCode + "+" + "Shift";
                    }

                    // With no modifiers the tooltip is just the KeyCode text, for example F1.
                    keyCode = keyCode.ToStringEx(true) == "" ? item.KeyCode : keyCode + "+" + item.KeyCode;

                    toolTip1.SetToolTip(btn, "快捷键：" + keyCode);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Casting an int to Keys does not validate it. Enum.ToString then gives the member name,
        /// or the number itself when no name fits, so the result is never empty unless the catch
        /// path runs.
        /// </summary>
        private string GetKeyChar(int keyvalue)
        {
            string result = string.Empty;
            try
            {
                result = ((Keys)keyvalue).ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return result;
        }

        private void btnReSale_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.ResetSale;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Hide takes the picker off screen before the result is set. The choice between starting
        /// and ending a shift follows the same DealNo test that FrmMore_Load uses for this button's
        /// caption.
        /// </summary>
        private void btnDealNow_Click(object sender, EventArgs e)
        {
            Hide();
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                childrenfrm = ChildrenFrm.DealNow;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                childrenfrm = ChildrenFrm.DealOff;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            // The shift check runs before the Enabled check. With no open shift, a message appears
            // and the form stays open without recording a choice.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                return;
            }
            if (!btnRetGoods.Enabled) return;
            childrenfrm = ChildrenFrm.FrmReturnGoods;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmLock;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            if (!btnReturn.Enabled) return;

            childrenfrm = ChildrenFrm.FrmReturn;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Adapts the picker to current state by overwriting designer defaults step by step. Any
        /// exception stops the remaining steps and is logged, so the later adjustments and the
        /// tooltips may then be skipped.
        /// </summary>
        private void FrmMore_Load(object sender, EventArgs e)
        {
            try
            {
                // The DalneNia member button shows only when BizSystem reports that API as enabled.
                if (BizSystem.IsEnableDalneNiaApi())
                    btnVipInfoDalneNia.Visible = true;
                else
                    btnVipInfoDalneNia.Visible = false;

                // With no DealNo a shift can be started, so the caption offers 当班; otherwise it
                // offers 交班.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    btnDealNow.Text = "当  班";
                }
                else
                {
                    btnDealNow.Text = "交 班";
                }

                // The Clothing trade drops the scale button and shifts the print buttons left:
                // btnLabel moves from x 786 to btnBarcode's x 699, and btnBarcode moves to the
                // scale's x 612, all at y 19. The two assignments must stay in this order, because
                // the first reads btnBarcode.Location before it changes.
                if (SysPara.Trade == PosTrade.Clothing)
                {
                    btnWeight.Visible = false;
                    btnLabel.Location = btnBarcode.Location;
                    btnBarcode.Location = btnWeight.Location;
                }
                else
                    btnWeight.Visible = true;

                // Caption and icon name the mode the button switches to: in lost-net mode it
                // offers 联网模式, otherwise 断网模式. bntlostNet_Click reads this caption to decide the
                // direction.
                if (SysPara.LostNet)
                {
                    bntlostNet.Text = "联网模式";
                    bntlostNet.Image = Resources.联网模式;
                }
                else
                {
                    bntlostNet.Text = "断网模式";
                    bntlostNet.Image = Resources.断网模式;
                }

                // Only Return and Sale set btnReturn here; any other SellWay keeps the designer
                // caption and image.
                switch (_sellWay)
                {
                    case SellWay.Return:    //按退货
                        btnReturn.Text = "商品退货";
                        btnReturn.Image = Resources.商品退货;
                        break;
                    case SellWay.Sale:      //按销售
                        btnReturn.Text = "销售商品";
                        btnReturn.Image = Resources.销售商品;
                        break;
                }
                // Matches the PowerRetrive branch in btnShopOrder_Click, which opens the trace
                // screen instead of shop orders.
                if (SysPara.Trade == PosTrade.PowerRetrive)
                {
                    btnShopOrder.Text = "追溯查询";
                }
                // The purchase buttons and the day-report button are shown according to
                // BizConfig.AllowOpen for their keys.
                bool isbuyin = BizConfig.AllowOpen("BuyInbound");
                bool isbuyout = BizConfig.AllowOpen("BuyOutbound");
                bool isdayPrint = BizConfig.AllowOpen("DayPrint");

                // btnVipInfoDalneNia starts at x 699, y 195 and fills a gap left by hidden
                // purchase buttons. With only outbound allowed it takes BuyInbound's slot at x
                // 438. With neither allowed it takes BuyOutbound's slot at x 351. With inbound
                // allowed it stays where it is.
                if (isbuyout && !isbuyin)
                {
                    btnVipInfoDalneNia.Location = BuyInbound.Location;
                }
                else if (!isbuyin && !isbuyout)
                {
                    btnVipInfoDalneNia.Location = BuyOutbound.Location;
                }
                BuyInbound.Visible = isbuyin;
                BuyOutbound.Visible = isbuyout;
                btnDayReport.Visible = isdayPrint;

                // Discount-code printing shows only when the IsPOSZKM system value is exactly "1";
                // any other value hides the button.
                if(BizSystem.GetValue(SysIds.IsPOSZKM) == "1")
                {
                    btnPrintZKM.Visible = true;
                }
                else
                {
                    btnPrintZKM.Visible = false;
                }

                // Tooltips are set after all caption and layout changes, so the configured
                // shortcut text replaces the designer text.
                InitializeToolTips();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMore), ex);
            }
        }

        /// <summary>
        /// Shows and enables each direct child of the form whose Tag occurs in SysPara.sGrant,
        /// compared without case, and hides and disables it otherwise. Children with an empty Tag
        /// are skipped. The test is a substring search, so Tag "AD" matches sGrant "a3,ad", and Tag
        /// "A3" would also match inside "A34".
        /// </summary>
        private void OperGrant()
        {
            string code = string.Empty;

            foreach (Control ctl in Controls)
            {

                code = ctl.Tag.ToStringEx();


                if (string.IsNullOrWhiteSpace(code))
                {
                    continue;
                }

                if (SysPara.sGrant.ToLower().IndexOf(code.ToLower()) >= 0)
                {
                    ctl.Enabled = ctl.Visible = true;
                }
                else
                {
                    ctl.Enabled = ctl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Download needs SysPara.Net. When it is false, a message shows and the form stays open
        /// with no choice recorded.
        /// </summary>
        private void btnDownLoad_Click(object sender, EventArgs e)
        {
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法下载");
                return;
            }
            childrenfrm = ChildrenFrm.DownLoad;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Same network precondition as btnDownLoad_Click, with its own message for upload.
        /// </summary>
        private void btnUpdata_Click(object sender, EventArgs e)
        {
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法上传");
                return;
            }
            childrenfrm = ChildrenFrm.Updata;
            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Like most handlers below, this one only records its choice; it has no shift, network or
        /// Enabled precondition.
        /// </summary>
        private void bntOpenBox_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.OpenMoenyBox;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnOpenMgr_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.OpenMgr;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmMore_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// As in btnRetGoods_Click, the open-shift check comes first, and its message keeps the
        /// form open.
        /// </summary>
        private void btnScoreExchange_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
                return;
            }
            if (!btnScoreExchange.Enabled) return;

            childrenfrm = ChildrenFrm.ScoeExchange;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnShowItemInfo_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.BiItemInfo;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The trade test here matches both the Alt+W mapping and Run's "ShopOrder" case, so every
        /// path to this function leads to the same screen.
        /// </summary>
        private void btnShopOrder_Click(object sender, EventArgs e)
        {
            if (SysPara.Trade == PosTrade.PowerRetrive)
                childrenfrm = ChildrenFrm.FrmRetrive;
            else
                childrenfrm = ChildrenFrm.ShopOrder;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnPanDian_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.PanDian;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBarcode_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.Barcode;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnLabel_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.LabelCode;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnWeight_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.Weight;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bntDealOffQue_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DealOffQuery;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnStorIns_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmVipStorIns;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bntStorOut_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmVipStorOut;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnOrderGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmOrderGoods;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnPickUpGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmPickUpGoods;
            DialogResult = DialogResult.OK;
            Close();
        }


        private void btnChangeGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmChangeGoods;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 商品调价
        /// </summary> 
        private void btnPrice_Click(object sender, EventArgs e)
        {
            // In practice-payment mode (SysPara.IsExercisePay) price changes are refused; a
            // message shows and the form stays open.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }

            childrenfrm = ChildrenFrm.FrmChangePrice;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 礼券
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLqPublic_Click(object sender, EventArgs e) 
        {
            childrenfrm = ChildrenFrm.FrmLqPublic;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 新建商品
        /// </summary>
        private void btnNewGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmNewGoods;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Switches network mode only when a ManualNetstate subscriber returns true. A caption
        /// containing 联网 means lost-net mode is on, so it is turned off; any other caption turns
        /// lost-net mode on. SysPara.Net ends false on both paths. childrenfrm is not changed, so
        /// the form closes with OK and its previous choice.
        /// </summary>
        private void bntlostNet_Click(object sender, EventArgs e)
        {
            if (ManualNetstate?.Invoke() == true)
            {
                if (bntlostNet.Text.Contains("联网"))
                {
                    SysPara.Net = false;
                    SysPara.LostNet = false;
                    bntlostNet.Text = "断网模式(N)";
                }
                else
                {
                    SysPara.LostNet = true;
                    SysPara.Net = false;
                    bntlostNet.Text = "联网模式(N)";
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void FrmMoreNew_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmHelp;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The sale-editing buttons in this group (discount, price change, save, member, give) only
        /// record a ChildrenFrm value; none of them checks shift or network state.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmDiscount;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmChange;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmSave;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnVip_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmVip;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnGive_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmGive;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bntItemRemark_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmItemRemark;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnDealDown_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DealDown;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnPrintInvoiceQrCode_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
            DialogResult = DialogResult.OK;
            Close();
        }

        //爱客会员
        private void btnVipInfoDalneNia_Click(object sender, EventArgs e)
        {
            // Reachable only when FrmMore_Load made the button visible, which depends on
            // BizSystem.IsEnableDalneNiaApi.
            childrenfrm = ChildrenFrm.VipInfoDalneNia;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DelItem;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBSFunc_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.BSFunc;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 无码商品
        /// </summary> 
        private void lblZoreCode_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.ZoreCode;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 整单备注
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPosMemo_Click(object sender, EventArgs e)
        {
            // AddReMark is also the value Run returns for Use "AddReMark"; the single-item remark
            // button gives FrmItemRemark instead.
            childrenfrm = ChildrenFrm.AddReMark;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 采购出库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuyOutbound_Click(object sender, EventArgs e)
        {
            // The button is visible only when BizConfig allows "BuyOutbound", as set in
            // FrmMore_Load.
            childrenfrm = ChildrenFrm.BuyOutBound;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 采购入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuyInbound_Click(object sender, EventArgs e)
        {
            // The button is visible only when BizConfig allows "BuyInbound"; its visibility also
            // decides where btnVipInfoDalneNia sits.
            childrenfrm = ChildrenFrm.BuyInBound;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 威支付订单查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVPayOrder_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.VPayOrder;
            DialogResult = DialogResult.OK;
            Close();
        }

         /// <summary>
        /// 打印折扣码
        /// </summary>
        private void btnPrintZKM_Click(object sender, EventArgs e)
        {
            // The button is visible only when the IsPOSZKM system value is "1"; its choice equals
            // Run's result for Use "PrintZKM".
            childrenfrm = ChildrenFrm.PrintZKM;
            DialogResult = DialogResult.OK;
            Close();
        }

                /// <summary>
        /// 交班日结打印
        /// </summary>
        private void btnDayReport_Click(object sender, EventArgs e)
        {
            // The button is visible only when BizConfig allows "DayPrint"; this records DayReport,
            // the same value Run gives for Use "DayReport".
            childrenfrm = ChildrenFrm.DayReport;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
