/*
 * Runs the main sales window's startup and keyboard handling. The constructor installs an optional
 * global keyboard hook and a window lock, depending on setup options. The Load handler then
 * subscribes to scale, AI-keyboard and pinyin-keyboard events, creates the business-layer helpers,
 * starts the lock timer and three background threads, and prepares the scale and customer display
 * for the configured models. FrmMain_KeyDown_bak maps function keys and Ctrl or Alt chords onto
 * existing click handlers or onto child forms opened through ShowMoreFrm. Wegiht_State, a scale
 * callback, adds a lone AI-recognised item once per placement after a stable weight above a
 * threshold appears, using isnext as the once-only guard.
 */
using System;
using System.CodeDom;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Media;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Schema;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System.Collections.Concurrent;


namespace MILELOR.Cloud.POS
{
    /// <summary>

    ///程序主窗体
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Dispatches one key press on the main form. Plain keys are matched first, and Ctrl and
        /// Alt chords are handled in the default branch. The whole dispatch sits in one try, so an
        /// exception thrown by any handler it calls is logged and then swallowed, and the key press
        /// simply does nothing further.
        /// </summary>
        private void FrmMain_KeyDown_bak(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape://ESE键退出
                        // Escape first closes an open on-screen keyboard. Only when none is open
                        // does it try to close the main form, and it refuses while isSale()
                        // reports a sale in progress.
                        if (keyboard != null)
                        {
                            keyboard.Close();
                            // Clearing both the shared IsShow flag and the keyboard field means
                            // the next Escape takes the close-form branch instead of trying to
                            // close a keyboard again.
                            FrmKeyboardCommon.IsShow = false;
                            keyboard = null;
                        }
                        else
                        {
                            if (!isSale())
                            {
                                this.Close();
                            }
                            else
                            {
                                lblMsg.Text = "销售状态下不允许关闭程序！";
                                MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                            }
                        }
                        break;
                    case Keys.F1:
                        // The help dialog is modal and is disposed by the using block when it
                        // closes.
                        using (FrmHelper frmHelp = new FrmHelper(false))
                        {
                            frmHelp.ShowDialog();
                        }
                        break;
                    case Keys.F2:
                        bntQty_Click(sender, e);
                        break;
                    case Keys.F3:
                        btnDel_Click(sender, e);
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
                        // Delete removes the selected sale line only when the barcode box is empty
                        // or the caret sits at the end of its text; otherwise the key edits the
                        // text. For example, with "123" and the caret after "1" the text is
                        // edited, and with the caret after "3" the sale line is deleted.
                        if (string.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                        {
                            btnDel_Click(sender, e);
                        }
                        break;
                    case Keys.Up://上键
                        // SelectItemUp takes the direction as the string "up" or "next".
                        SelectItemUp("up");
                        break;
                    case Keys.Down://下键
                        SelectItemUp("next");
                        break;
                    case Keys.F11:
                        btnQueryType_Click(sender, e);
                        break;
                    case Keys.F12:
                        picIsPrint_Click(sender, e);
                        break;
                    case Keys.Tab:
                        // Each test checks where focus currently is and moves it one panel on; the
                        // checks are exclusive, so one press moves focus once.
                        if (this.penItemCls.ContainsFocus)
                        {
                            // Tab cycles focus from the category panel to the item panel, then to
                            // the sale detail panel, and from anywhere else back to the category
                            // panel.
                            pnlItemDetail.Select();
                            pnlItemDetail.Focus();
                        }
                        else if (pnlItemDetail.ContainsFocus)
                        {
                            pnlSaleDetail.Focus();
                        }
                        else
                        {
                            this.penItemCls.Focus();
                        }
                        break;
                    default:
                        // The comparison with Keys.Control is exact, so Ctrl combined with Shift
                        // or Alt does not reach this switch. Keys not listed here fall through to
                        // the +/- switch below.
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    picChangeWin_Click(null, null);
                                    break;
                                case Keys.End://隐藏
                                    break;
                                case Keys.M://打开小票页面
                                    AddReMark();
                                    break;
                                case Keys.B://商品备注
                                    AddItemReMark();
                                    break;
                                case Keys.A://扫管家二维码
                                    btnToken_Click(null, null);
                                    break;
                                case Keys.N://网络管理
                                    NetControl();
                                    break;
                                case Keys.Y:
                                    ShowMoreFrm(ChildrenFrm.FrmInputVipNo);
                                    break;
                                case Keys.R:
                                    // Ctrl+R toggles invoice QR-code printing only in retail
                                    // selling with the general trade. Refresh repaints the sale
                                    // detail panel so the new state shows at once.
                                    if (sellWay == SellWay.Retail)
                                    {
                                        if (SysPara.Trade == PosTrade.General)
                                        {
                                            isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                            pnlSaleDetail.Refresh();
                                        }
                                    }
                                    break;
                                case Keys.P:
                                    btnPYM_Click(sender, e);
                                    break;
                                case Keys.O:
                                    // Ctrl+O opens zero-code item entry only for the general
                                    // trade, which matches the Load step that shows that button
                                    // only for this trade.
                                    if (SysPara.Trade == PosTrade.General)
                                        btnZoreCodeItem_Click(sender, e);
                                    break;
                                case Keys.D:
                                    if (BizSystem.IsEnableDalneNiaApi())
                                    {
                                        using (FrmVipInfoDalneNia frm = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                        {
                                            // isListen is cleared before the modal member dialog
                                            // opens. The stored member info is replaced only when
                                            // the dialog returns OK, so a cancel keeps the
                                            // previous value.
                                            isListen = false;
                                            if (frm.ShowDialog() == DialogResult.OK)
                                            {
                                                vipinfo_DalneNia = frm.vipInfoDalneNia;
                                            }
                                        }
                                    }
                                    break;
                                case Keys.W://秤管理
                                    ShowMoreFrm(ChildrenFrm.BSFunc);
                                    break;
                                case Keys.V://会员支付
                                    // Ctrl+V checks its gates in order: authorization "A6"; no
                                    // userId, because those orders refuse member actions; no
                                    // member already on a booking sale; no line with a member name
                                    // on an exchange sale; and the IsFaceVip setting equal to "1".
                                    // Each failed gate returns from the whole handler, which also
                                    // skips the +/- handling.
                                    var flags = AuthOper.Authorized("A6");
                                    if (!flags)
                                        return;
                                    if (!String.IsNullOrWhiteSpace(userId))
                                    {
                                        MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！");
                                        return;
                                    }
                                    if (sellWay == SellWay.BookRetail && vipInfo != null)
                                    {
                                        MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!");
                                        return;
                                    }
                                    if (sellWay == SellWay.Change && cPosDetail != null && cPosDetail.Any(x=>!String.IsNullOrWhiteSpace(x.vip_name)))
                                    {
                                        MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!");
                                        return;
                                    }
                                    var isface = BizSystem.GetValue(SysIds.IsFaceVip, false);
                                    if (isface != "1")
                                        return;
                                    var payvip = new Pay.WPay.VPayParam(0);
                                    var paymodel = BizPay.GetPayInfo();
                                    // The face lookup runs on a thread-pool task so the window
                                    // stays responsive. Exceptions inside it never reach the
                                    // handler's outer catch, so the task logs them itself and
                                    // shows the message.
                                    Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            MILELOR.Cloud.POS.Model.vip_infoResult vip = new BizVipInfo().GetVipFormFace(this);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(GetType(), ex);
                                            MessageBoxEx.Show(this, ex.Message);
                                        }
                                    });

                                    break;
                            }
                        }
                        else if (ModifierKeys == Keys.Alt)
                        {
                            // Each Alt chord only picks a child form. The single ShowMoreFrm call
                            // after the switch opens it, and keys with no case, or cases that
                            // assign nothing, pass ChildrenFrm.None.
                            ChildrenFrm frm = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A://改价
                                    frm = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B://会员储值取出
                                    frm = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C://盘点/查价
                                    frm = ChildrenFrm.PanDian;
                                    break;
                                case Keys.D://下载
                                    frm = ChildrenFrm.DownLoad;
                                    break;
                                case Keys.E://条码打印
                                    frm = ChildrenFrm.Barcode;
                                    break;
                                case Keys.F://价签打印
                                    frm = ChildrenFrm.LabelCode;
                                    break;
                                case Keys.G://称重
                                    // Alt+G selects the weighing form only when the trade is not
                                    // fruit; for the fruit trade frm stays None.
                                    if (SysPara.Trade != PosTrade.Fruit)
                                        frm = ChildrenFrm.Weight;
                                    break;
                                case Keys.H://系统设置
                                    frm = ChildrenFrm.FrmSetup;
                                    break;
                                case Keys.I://商品资料
                                    frm = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J:
                                    frm = ChildrenFrm.DealOffQuery;
                                    break;
                                case Keys.K://积分兑换
                                    frm = ChildrenFrm.ScoeExchange;
                                    break;
                                case Keys.L://锁屏
                                    frm = ChildrenFrm.FrmLock;
                                    break;
                                case Keys.M://退货
                                    // Return by receipt number requires an open shift (a non-blank
                                    // SysPara.DealNo). Otherwise a message is shown and the
                                    // handler returns before ShowMoreFrm.
                                    if (String.IsNullOrWhiteSpace
                                        (SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                        return;
                                    }
                                    frm = ChildrenFrm.FrmReturnGoods;
                                    break;
                                case Keys.N://当班
                                    frm = ChildrenFrm.DealNow;
                                    // Alt+N toggles the shift: with no DealNo it opens the
                                    // shift-start form, and with one it opens the shift-end form.
                                    if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        frm = ChildrenFrm.DealNow;
                                    }
                                    else
                                    {
                                        frm = ChildrenFrm.DealOff;
                                    }
                                    break;
                                case Keys.O://会员储值
                                    frm = ChildrenFrm.FrmVipStorIns;
                                    break;
                                case Keys.P://开票
                                    frm = ChildrenFrm.OpenMgr;
                                    break;
                                case Keys.Q://销售统计
                                    frm = ChildrenFrm.FrmSlae;
                                    break;
                                case Keys.R://小票重打印
                                    frm = ChildrenFrm.ResetSale;
                                    break;
                                case Keys.S://小票退货
                                    frm = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T://临期商品
                                    frm = ChildrenFrm.FrmStock;
                                    break;
                                case Keys.U://升级
                                    frm = ChildrenFrm.Updata;
                                    break;
                                case Keys.V://会员查询
                                    frm = ChildrenFrm.FrmVipQuery;
                                    break;
                                case Keys.W://补登销售单
                                    // Alt+W opens a different sales-entry form depending on the
                                    // trade.
                                    if (SysPara.Trade == PosTrade.HouseOfChange)
                                        frm = ChildrenFrm.FrmRetrive;
                                    else
                                        frm = ChildrenFrm.ShopOrder;
                                    break;
                                case Keys.X://开钱箱
                                    frm = ChildrenFrm.OpenMoenyBox;
                                    break;
                                case Keys.Y://导购员
                                    frm = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z://手工退款
                                    // Alt+Z calls ShowItemDetail directly when isNoPayRet is
                                    // false. It assigns no child form, so frm stays None.
                                    if(!isNoPayRet)
                                    ShowItemDetail();
                                    break;
                                case Keys.Insert:
                                    frm = ChildrenFrm.FrmNewGoods;
                                    break;
                                case Keys.PageUp://获取预定订单
                                    frm = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.PageDown:
                                    frm = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide://预定单汇总
                                    frm = ChildrenFrm.DealDown;
                                    break;
                                case Keys.OemQuestion://价格更新
                                    frm = ChildrenFrm.FrmChangePrice;
                                    break;

                            }
                            ShowMoreFrm(frm);
                        }
                        // This switch runs for every key that reaches the default branch, whether
                        // or not a Ctrl or Alt chord was also handled above.
                        switch (e.KeyCode)
                        {
                            case Keys.Oemplus://"+"号键盘加一
                                // On the main keyboard "+" is Shift with the Oemplus key, so the
                                // unshifted key (the "=" character) is ignored. The keypad Add key
                                // needs no modifier.
                                if (ModifierKeys == Keys.Shift)
                                {
                                    AddSaleItemQty(sender, e);
                                }
                                break;
                            case Keys.Add://“+"号按键加一   
                                AddSaleItemQty(sender, e);
                                break;
                            case Keys.Subtract://“-”按键
                            case Keys.OemMinus://“-“ 减一
                                // Splitting on '-' and testing the first piece means a minus
                                // decrements the quantity only when the barcode text is empty or
                                // starts with '-'. For example, "" splits to [""] and decrements,
                                // while "12-3" gives "12" and leaves the minus as typed text.
                                // Split always returns at least one element, so bhm[0] exists.
                                var bhm = txtBarcode.Text.Trim().Split(new char[] { '-' });
                                //主键盘减一
                                if (string.IsNullOrWhiteSpace(bhm[0]))
                                {
                                    btnSub_Click(sender, e);
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// "+号按键加一 
        /// </summary>
        private void AddSaleItemQty(object sender, KeyEventArgs e)
        {
            // Uses the same rule as the minus key: "" or "+5" gives an empty first piece and
            // increments the selected line, while "12+" gives "12" and leaves the plus as typed
            // text.
            var bhm = txtBarcode.Text.Trim().Split(new char[] { '+' });
            if (string.IsNullOrWhiteSpace(bhm[0]))
            {
                btnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// Every window message is passed unchanged to the base implementation.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// Forces the main window to the foreground and puts focus in the barcode box. The
        /// foreground handle is logged before and after, together with the owning process name and
        /// window title. Off the UI thread the method re-enters itself through a synchronous
        /// Invoke. Any exception, for example when the process id cannot be resolved, is ignored,
        /// so callers never see activation failures.
        /// </summary>
        private void SetActivate()
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        SetActivate();
                    }));
                }
                else
                {
                    IntPtr handl = WindowsAPI.GetForegroundWindow();
                    Log.OperLog($"当前活动窗口句柄:{handl}，主窗口句柄:{this.Handle}");
                    SetForegroundWindow(this.Handle);
                    this.BringToFront();
                    this.Activate();
                    this.Focus();
                    txtBarcode.Focus();
                    handl = WindowsAPI.GetForegroundWindow();
                    Log.OperLog($"当前活动窗口句柄:{handl}");
                    int pid = -1;
                    // pid starts at -1 and is overwritten with the id of the process that owns the
                    // current foreground window.
                    WindowsAPI.GetWindowThreadProcessId(handl, ref pid);
                    using (Process p = Process.GetProcessById(pid))
                    if (p != null)
                    {
                        string title = WindowsAPI.GetWindowTitle(handl);
                        Log.OperLog($"当前活动窗口句柄:{handl},所在程序：{p.ProcessName},所在窗口:{title}");
                    }


                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Runs before Load. keyboardPYM1.ShowEx is called here, which the Load handler relies on
        /// when it subscribes to that keyboard's textbox and buttons.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            this.MouseWheel += FrmMain_MouseWheel;
            keyboardPYM1.ShowEx();

            // The global keyboard hook is installed only when IsCtrlHomeTray is set. If creating
            // it throws, the failure is logged, IsKeyBoardHook is not set to true, and
            // construction continues.
            if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
            {
                try
                {
                    //实例化Hook对象
                    actHook = new UserActivityHook(false, true);//创建键盘，鼠标钩子
                    actHook.KeyDown += new KeyEventHandler(actHook_KeyDown);
                    IsKeyBoardHook = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), $"勾键盘失败：原因：{ex.Message}");
                }
            }
            // The lock object is always created and bound to this form, but it is started, and the
            // window made topmost, only when IsMainTopMost is set.
            _winlock = new MILELOR.Utility.CraneofficeWinLock();
            _winlock.form = this;
            if (SysPara.Instance.setupOpSet.IsMainTopMost)
            {
                this.TopMost = true;
                _winlock.Start(new CraneofficeWinLock.ProcessKeyHandle(_winlock.OnKeyPress));
            }
        }
        /// <summary>
        /// 设置托盘
        /// </summary>
        private void SetTray()
        {
            try
            {
                if (SysPara.Trade == PosTrade.General)
                {
                    ntfMenu.SetText(this, "威云POS商业版");
                }
                else if (SysPara.Trade == PosTrade.Fruit)
                {
                    ntfMenu.SetText(this, "威云POS服装版");
                }
                else if (SysPara.Trade == PosTrade.Convenience)
                {
                    ntfMenu.SetText(this, "店宝贝");
                }
                else if (SysPara.Trade == PosTrade.HouseOfChange)
                {
                    ntfMenu.SetText(this, "威云POS农资版");
                }
                else if (SysPara.Trade == PosTrade.YY)
                {
                    ntfMenu.SetText(this, "智慧云");
                }
               
                ntfMenu.Visible = false;//隐藏托盘
                ntfMenu.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);//托盘图标
            }
            catch
            {

            }
        }
        /// <summary>
        /// The inner try logs a setup failure, and later steps are then skipped. The outer finally
        /// still restores the cursor and wires and loads the auto-download timer, so those two
        /// steps happen even after a partial failure.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    FlowLog.Log(FlowLogEnum.FrmMains);
                    SetTray();
                    SetNfcAmt(0);
                    if (SysPara.Instance.setupOpSet.IsMainTopMost)//判断如果任务管理器开启，FrmMain窗体顶置
                        this.TopMost = true;
                    this.picChangeWin.BackgroundImage = ResourcesEx.Properties.Resources.还原;
                    this.picChangeWin.Update();
                    // Subscribes to the weight-panel events. The stable-weight callback
                    // Wegiht_State drives AI auto-add.
                    ucpnlWegiht.ChangeWeight += ChangeWeight;
                    ucpnlWegiht.State += Wegiht_State;
                    ucpnlWegiht.CState += Wegiht_CState;
                    // AI-keyboard events are routed to the pinyin search handlers and to ClearAI
                    // when its mode changes.
                    AIKeyBoard.ChangeMode += ClearAI;
                    AIKeyBoard.Txt_Changed += TextPYM_TextChanged;
                    AIKeyBoard.Txt_Enter += TextPYM_KeyDown;
                    AIKeyBoard.ReAI += ReAI_Click;
                    keyboardPYM1.textBox1.TextChanged += TextPY_TextChanged;
                    keyboardPYM1.btnCloseNum.Click += KeyBroadPYMClose_Click;
                    keyboardPYM1.btnClose.Click += KeyBroadPYMClose_Click;
                    keyboardPYM1.textBox1.KeyDown += TextPY_KeyDwon;
                    // While auto-enter is on, the manual confirm-weight button is disabled and
                    // weights are entered without operator confirmation.
                    ucpnlWegiht.btnSureWeight.Enabled = !SysPara.Instance.SelScaleShow.IsAutoEnter;
                    iniAi();
                    if (SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        this.ucpnlWegiht.SetControlVisible(true, false);
                    }

                    this.Cursor = Cursors.WaitCursor;

                    this.lblSoftId.SetText(SysPara.softid.ToStringEx());
                    this.lblOper.SetText(SysPara.operId);
                    // The business helpers are created here rather than in the constructor, so any
                    // handler that uses itemCls, itemInfo, bizSale, sheet or bizPosUser depends on
                    // Load having run first.
                    itemCls = new BizItemCls();
                    itemInfo = new BizItemInfo();
                    bizSale = new BizSale();
                    sheet = new BizSheetNo();
                    bizPosUser = new BizPosUser();
                    // The lock-check timer fires every 4000 ms, that is every 4 seconds.
                    this.tmrChkLock.SetInterval(this, 4000);
                    this.tmrChkLock.SetEnabled(this, true);//打开锁定定时器
                    this.lblSaleMan.SetText("");
                    BizSysOper.AddLoginTime();

                    lockTime = BizCommon.GetLockTime();
                    this.lblVer.SetText(BizUpdateApp.BizGetLocalVer());
                    // The due date is read as a raw string, shown in the status label and also
                    // passed to ShowMsg.
                    var duedate = BizSysParam.GetValue(1013.ToString());
                    this.lblDueDate.SetText(this, $"到期日期:{duedate}");

                    // The network, member-network and order checks each run on their own
                    // background thread. IsBackground means they do not keep the process alive
                    // after the main window closes.
                    Thread th = new Thread(TestNet);
                    th.IsBackground = true;
                    th.Start();
                    Thread th1 = new Thread(TestVipNet);
                    th1.IsBackground = true;
                    th1.Start();
                    Thread th2 = new Thread(TestGetOrder);
                    th2.IsBackground = true;
                    th2.Start();
                    ShowDisplay.Show(this.Location);
                    this.lblvipIntegral.SetText("0");
                    this.lblvipMoeny.SetText("0");
                    this.lblVipName.SetText("");
                    this.lblVipNo.SetText("");
                    btnZoreCodeItem.SetControlVisible(SysPara.Trade == PosTrade.General);
                    LoadCompanyInfo();
                    ShowUpInfo();
                    ShowBackImage();
                    ShowMsg(duedate);
                    int pIntHeight = Screen.PrimaryScreen.Bounds.Height;
                    int pIntWidth = Screen.PrimaryScreen.Bounds.Width;
                    // Buttons are repositioned only for a primary screen of exactly 800 by 600.
                    // Any other resolution keeps the designer layout.
                    if (pIntHeight == 600 && pIntWidth == 800)
                    {
                        SetButtonLocation();
                    }
                    // The cached isprint flag starts from the print setting and selects the
                    // matching print or no-print icon.
                    isprint = SysPara.Instance.setupPrintSet.IsPrint;
                    if (isprint)
                        picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.printNew;
                    else
                        picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprintNew;

                    ucpnlWegiht.btnSureWeight.Enabled = !SysPara.Instance.SelScaleShow.IsAutoEnter;

                    setQueryType();

                    // The hint text about selling uncoded items appears only when
                    // CanSellNoCodeItem is exactly "1"; otherwise the hint is cleared.
                    if (BizSysParam.GetValue(SysIds.CanSellNoCodeItem) == "1")
                        this.txtBarcode.SetHintText("0~100进行无码销售");
                    else
                        this.txtBarcode.SetHintText("");
                    // The configured scale model name, matched exactly and case-sensitively,
                    // chooses which scale helper is opened or zeroed at startup. Names matching
                    // none of the branches get no initialisation here.
                    string scal = SysPara.Instance.SelScaleShow.scalgeName;

                    if (scal == "PS1XD" || scal == "PS1X6" || scal == "PS1X-New")
                    {
                        EBDingJianNew.CreateComm();
                    }
                    else if (scal == "LONGFLY ACS-C6")
                    {
                        EBLongFly.ClearTocZero();
                    }
                    else if (scal == "中崎MSART-A182")
                    {
                        EBZhongQi.ClearTocZero();
                    }
                    else if (scal == "寺冈5800II")
                    {
                        EBSiGangII.ClearTocZero();
                    }
                    // The customer-display port is opened only for the one display model named in
                    // the check.
                    if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                    {
                        HSDisplay.OpenHSCom();
                    }
                    // Registers the shared price and quantity formatters so code that calls these
                    // static delegates formats values with BizCommon's rules.
                    StaticDelegateOld._FormatPrice += BizCommon.FormatPrice;
                    StaticDelegateOld._FormatQty += BizCommon.FormatQty;

                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                tmrAutoDownload.Tick += tmrAutoDownload_Tick;
                LoadAutoLoadTimer();
            }
        }
        private void ShowAiState(string msg)
        {
            lblAIState.SetText(msg);
        }
        /// <summary>
        /// Resets the AI search: it clears the status text, the input and the result panel, hides
        /// the AI panels, re-enables the pinyin button, and shows the normal item panel and line
        /// again.
        /// </summary>
        private void ClearAI()
        {
            ShowAiState("");
            AIKeyBoard.Txt = "";
            pnlAIItemDetail.ClearPanel();
            panelAI.SetControlVisible(false, false);
            btnPYM.SetControlEnable(true, false);
            pnlAIItemDetail.SetControlVisible(false, false);
            pnlItemDetail.SetControlVisible(true, false);
            panelLine4.SetControlVisible(true, false);
        }
        /// <summary>
        /// 电子秤回调事件
        /// </summary>
        /// <param name="deckg">重量</param>
        /// <param name="bo">稳定状态</param>
        private void Wegiht_State(decimal deckg, bool bo)
        {
            // The minimum AI weight is a gram string such as "4g" and defaults to "4g" when empty.
            // It is converted to kilograms to compare with deckg: "4g" becomes 4, then 0.004 kg.
            string mincatch = SysPara.Instance.SelScaleShow.MinAIWeight;
            if (string.IsNullOrEmpty(mincatch))
                mincatch = "4g";
            decimal catchweight= decimal.Parse(mincatch.Replace("g", ""));
            decimal kgRate = catchweight / 1000;
            Log.WriteDebug($"自动添加商品重量：{deckg} 最小识别重量:{kgRate}");
            // A reading at or below the threshold counts as an empty scale. Resetting isnext to 0
            // lets the next stable placement be auto-added as a new item; for example, 0.003 kg
            // against 0.004 kg resets it.
            if (deckg <= kgRate)
            {
                isnext = 0;
                Log.WriteDebug("是否换商品:" + isnext.ToString());
            }
            else if (bo)//有称止
            {
                // Auto-add needs exactly one AI candidate, isnext at 0 and IsAIAddSale enabled. A
                // zero-priced item whose item_flag is "01" is left for the operator while the
                // weight panel is shown on the main window.
                if (AIItem.Count == 1 && isnext == 0 && SysPara.Instance.SelScaleShow.IsAIAddSale)
                {
                    if (AIItem.FirstOrDefault().sale_prc == 0 && AIItem.FirstOrDefault().itemInfo.item_flag == "01" && SysPara.Instance.SelScaleShow.IsShowMain)
                    {

                        return;
                    }

                    // isnext is raised before adding, so further stable readings while the same
                    // item stays on the scale add nothing until the weight falls back to the
                    // threshold.
                    isnext++;
                    Log.WriteDebug("自动添加商品");
                    // The scale callback can arrive off the UI thread, so the add is marshalled
                    // through Invoke before it touches the sale controls.
                    if (InvokeRequired)
                    {
                        this.Invoke(new ThreadStart(() =>
                        {
                            ItemInfo_ClickItemChange_AI(AIItem.FirstOrDefault(), null);
                        }));
                    }
                    else
                    {
                        ItemInfo_ClickItemChange_AI(AIItem.FirstOrDefault(), null);
                    }

                }
            }
        }
    }
}
