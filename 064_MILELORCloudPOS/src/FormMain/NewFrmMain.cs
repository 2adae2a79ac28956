/*
 * Hosts the borderless, maximized point-of-sale window, which has a top bar of clickable labels, a
 * status strip, and an order panel docked beside a sale panel. Load builds a FormMainControll
 * around the two panels and passes most clicks and startup work to it. It then builds
 * FrmMainChange, ShowSettleFormController and FrmMoreControll and subscribes them to
 * StaticDelegate events, so other code can switch layouts, show settlement and open child forms.
 * NewFrmMain_KeyDown maps keys to operations on uCtrlOrder, uCtrlSale or
 * FrmMoreControll.ShowMoreFrm, and most of them only act in the 寻货_销售 form style. GetControls lets
 * code on other threads look up a control here by name.
 */
namespace MILELOR.Cloud.POS.FormMain
{
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.FormMain;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Model.Enum;
    using MILELOR.Cloud.POS.Model.Static;
    using MILELOR.Cloud.POS.Pub;
    using MILELOR.Cloud.POS.Pub.Controller;
    using MILELOR.Cloud.POS.Pub.DrawControl;
    using MILELOR.Cloud.POS.ResourcesEx;
    using MILELOR.Cloud.Service;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using WindowsInput;

    public class NewFrmMain : Form
    {
        /// <summary>
        /// Created in NewFrmMain_Load and used by nearly every handler below, so it is null until
        /// Load has run.
        /// </summary>
        private FormMainControll FormMainControll;
        /// <summary>
        /// Assigned near the end of Load. F4, F8, F10 and every Alt shortcut go through it.
        /// </summary>
        private FrmMoreControll FrmMoreControll;
        private FrmMainChange frmMainChange;
        private ShowSettleFormController showSettleFormController;
        private System.ComponentModel.IContainer components = null;
        private PanelEx pnlTop;
        private PictureBox picLog;
        private LabelEx lblCustomerService;
        private LabelEx lblDatetime;
        private LabelEx lblUser;
        private LabelEx labelEx2;
        private LabelEx lblLockScreen;
        private LabelEx lblListItem;
        private LabelEx lblNetwork;
        private LabelEx lblClose;
        private PanelEx pnlBottom;
        private StatusStrip statusStrip1;
        /// <summary>
        /// InitializeComponent declares this but never creates it. Load creates it and docks it
        /// inside panelAll.
        /// </summary>
        private PanelEx panelMain;
        private PanelEx panelAll;
        private UCtrlOrderNew uCtrlOrder;
        private UCtrlSaleNew uCtrlSale;
        private NotifyIcon notifyIcon1;
        public ToolStripStatusLabel toolStripInc;
        public ToolStripStatusLabel toolStripDueDate;
        public ToolStripStatusLabel toolStripSoftInfo;
        public ToolStripStatusLabel toolStripVer;
        private LabelEx lblChangeWin;
        private PanelLine pnlOrder;
        private Label lblOrder;
        private PanelLine pnlNotUpdate;
        private Label lblUpdata;
        private LabelEx lblPrint;

        public NewFrmMain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// FormMainControll is built first because FrmMainChange and FrmMoreControll both take it
        /// as a constructor argument. The StaticDelegate subscriptions come after the objects they
        /// point at exist.
        /// </summary>
        private void NewFrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.FormMainControll = new FormMainControll(this, uCtrlOrder, uCtrlSale);
                // Gives the controller a way to find any control on this form by name. GetControls
                // marshals the lookup to the UI thread, so the controller can call it from its own
                // threads.
                FormMainControll.FuncMainControl += new Func<string, Control>(GetControls);
                // panelAll already holds uCtrlSale and uCtrlOrder from InitializeComponent.
                // panelMain is added after them and docked Fill, then handed to FrmMainChange.
                panelMain = new PanelEx();
                panelAll.Controls.Add(panelMain);
                panelMain.Dock = DockStyle.Fill;
                FormMainControll.FormMain_FullPanel();

                this.frmMainChange = new FrmMainChange(this.FormMainControll, panelMain,uCtrlOrder,uCtrlSale);
                // These are static events, so any code that raises _ChangeFormMainDelegate or
                // _ShowSettleForm reaches this form's instances without holding a reference to the
                // form.
                StaticDelegate._ChangeFormMainDelegate += frmMainChange.ChangeFormMain;

                showSettleFormController = new ShowSettleFormController();
                StaticDelegate._ShowSettleForm += showSettleFormController.ShowSettleForm;

                this.FormMainControll.FormMain_SetTitle(lblUser);
                this.FormMainControll.FormMain_SetBottom(this.toolStripInc, this.toolStripSoftInfo, this.toolStripVer, this.toolStripDueDate, this.picLog);
                // Passes the labels and panels that the controller's started threads update:
                // network state, clock, held or ordered counts, and pending uploads.
                this.FormMainControll.Load_StartThread(this.lblNetwork, this.lblDatetime, this.pnlOrder, this.lblOrder, this.lblUpdata);
                this.FormMainControll.RegisterEvent();

                FormMainControll.SetUppanlFillLeft();

                this.FormMainControll.ChildControlLoading();
                this.FormMainControll.FormMain_OtherLoad();
                // Only a main form wider than 1024 pixels calls AutoShowBottom. A width of exactly
                // 1024 skips it, while 1280 calls it.
                if (CommonStatic._MainForm.Width > 1024)
                {
                    uCtrlSale.AutoShowBottom();
                }
                FrmMoreControll = new FrmMoreControll(this.FormMainControll, this);
                this.FrmMoreControll.Load_StartThread();

                StaticDelegate._showMoreFrm += this.FrmMoreControll.ShowMoreFrm;
                //5.3 添加刷新软件参数的事件
                StaticDelegate.ReferenceUserSysPara += this.FrmMoreControll.ReferenceUserSysPara;
            }
            catch (Exception exception)
            {
                Log.WriteLog(GetType(), exception);
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            FormMainControll.lblClose_Click(sender, e);
        }


        private void lblShortcutBar_Click(object sender, EventArgs e)
        {
        }

        private void lblChangeWin_Click(object sender, EventArgs e)
        {
            // This handler is also called with null sender and e from the tray icon,
            // lblOpenMgr_Click and Ctrl+Home. After switching, the controller receives five title
            // labels to enable or disable.
            FormMainControll.lblChangeWin_Click(sender, e, lblChangeWin, notifyIcon1, pnlTop, pnlBottom);
            //禁用按钮
            FormMainControll.EnabledTitleButton(new Label[] { lblCustomerService, lblLockScreen, lblListItem, lblNetwork, lblPrint});
        }

        private void lblNetwork_Click(object sender, EventArgs e)
        {
            FormMainControll.lblNetwork_Click(sender, e, lblNetwork, lblUser, this.toolStripInc, this.toolStripSoftInfo, this.toolStripVer, this.toolStripDueDate, this.picLog);
        }


        private void lblTransfer_Click(object sender, EventArgs e)
        {
            // The upload runs before the download.
            FormMainControll.Up_Transfer();
            FormMainControll.Down_Transfer();
        }


        private void lblListItem_Click(object sender, EventArgs e)
        {
            FormMainControll.lblListItem_Click(sender, e);
        }

        private void lblLockScreen_Click(object sender, EventArgs e)
        {
            FormMainControll.lblLockScreen_Click(sender, e);
        }

        private void lblCustomerService_Click(object sender, EventArgs e)
        {
            FormMainControll.lblCustomerService_Click(sender, e);
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon reuses the same window switch as the lblChangeWin
            // button.
            this.lblChangeWin_Click(null, null);
        }

        private void lblOpenMgr_Click(object sender, EventArgs e)
        {
            // The window is switched first, then the web management page is opened.
            this.lblChangeWin_Click(null, null);
            this.FormMainControll.OpenWebMgr();
        }

        private void lblSetUp_Click(object sender, EventArgs e)
        {
        }

        private void SetControlMouseEnter(object sender, EventArgs e)
        {
            // The cast holds because InitializeComponent wires this handler only to MouseEnter of
            // the seven LabelEx buttons on pnlTop.
            this.FormMainControll.SetControlMouseEnter((LabelEx)sender, this.pnlTop);
        }

        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            this.FormMainControll.panlTop_MouseDown(sender, e);
        }

        private void NewFrmMain_Shown(object sender, EventArgs e)
        {

        }

        private void NewFrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // flag is true only in the 寻货_销售 form style, and most keys do nothing outside it.
                // flag2 depends on the window being maximized and gates F12 and Alt+L.
                bool flag = CommonStatic._EnumFormStyle == EnumFormStyle.寻货_销售;
                bool flag2 = base.WindowState == FormWindowState.Maximized;
                // Every listed case returns, so only keys falling through to default reach the
                // KeyValue switch further down.
                switch (e.KeyCode)
                {
                    // Escape triggers the same close path as the lblClose button, whatever the
                    // form style.
                    case Keys.Escape:
                        this.FormMainControll.lblClose_Click(sender, e);
                        return;

                    case Keys.F1:
                        this.FormMainControll.ShowKeyTipsHelper();
                        return;

                    // F2 to F11 and Delete only act when flag is true. F3 and Delete both send
                    // "Delete" to the order panel.
                    case Keys.F2:
                        if (flag)
                        {
                            this.uCtrlOrder.ShoppingRefreshSortOrOpertion("Qty");
                        }
                        return;

                    case Keys.F3:
                        if (flag)
                        {
                            this.uCtrlOrder.ShoppingRefreshSortOrOpertion("Delete");
                        }
                        return;

                    case Keys.F4:
                        if (flag)//会员
                        {
                            this.FrmMoreControll.ShowMoreFrm(EnumChildrenFrm.会员);
                        }
                        return;

                    case Keys.F5:
                        if (flag)//改价
                        {
                            this.uCtrlOrder.ShoppingRefreshSortOrOpertion("ChangePrice");
                        }
                        return;

                    case Keys.F6:
                        if (flag)//提取
                        {
                            this.uCtrlOrder.ShoppingRefreshSortOrOpertion("FetchSaleItem");
                        }
                        return;

                    case Keys.F7:
                        if (flag)//会员导购
                        {
                            this.uCtrlOrder.ShoppingRefreshSortOrOpertion("VipClerk");
                        }
                        return;

                    case Keys.F8:
                        if (flag)//进单
                        {
                            this.FrmMoreControll.ShowMoreFrm(EnumChildrenFrm.进单);
                        }
                        return;

                    case Keys.F9:
                        if (flag)
                        {
                            this.uCtrlOrder.ShoppingRefreshSortOrOpertion("Give");
                        }
                        return;

                    case Keys.F10:
                        if (flag)
                        {
                            this.FrmMoreControll.ShowMoreFrm(EnumChildrenFrm.交班);
                        }
                        return;

                    case Keys.Delete:
                        if (flag)//清空
                        {
                            this.uCtrlOrder.ShoppingRefreshSortOrOpertion("Delete");
                        }
                        return;

                    case Keys.F11:
                        if (flag)//销售
                        {
                            this.uCtrlSale.MainkeyOpertion("QueryType", e);
                        }
                        return;

                    // F12 checks the window state, not the form style, and then runs the same
                    // print handler as the lblPrint button.
                    case Keys.F12:
                        if (flag2)
                        {
                            this.lblPrint_Click(sender, e);
                        }
                        return;
                    case Keys.Return:
                        {
                            if (flag)//回车
                            {
                                this.uCtrlSale.MainkeyOpertion("Enter", e);
                            }
                        }
                        return;

                    default:
                        // The comparison is exact. Ctrl+Shift+Home gives ModifierKeys of
                        // Control|Shift, which is not equal to Control, so the Control branch is
                        // skipped.
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    this.lblChangeWin_Click(null, null);
                                    break;
                                case Keys.M:
                                    break;
                            }
                        }
                        else if (ModifierKeys == Keys.Alt)
                        {
                            // Starts at 空. Any Alt key with no case, and Alt+R, S and Y, leave it
                            // at 空, which is still passed to ShowMoreFrm after the switch.
                            EnumChildrenFrm EnumChildrenFrm = EnumChildrenFrm.空;
                            switch (e.KeyCode)
                            {
                                case Keys.A:
                                    EnumChildrenFrm = EnumChildrenFrm.填写消费金额;
                                    break;

                                case Keys.B:
                                    EnumChildrenFrm = EnumChildrenFrm.融宝;
                                    break;

                                case Keys.C:
                                    EnumChildrenFrm = EnumChildrenFrm.礼券交易;
                                    break;

                                case Keys.D:
                                    EnumChildrenFrm = EnumChildrenFrm.查看储值卡交易;
                                    break;

                                case Keys.E:
                                    EnumChildrenFrm = EnumChildrenFrm.外部支付;
                                    break;

                                case Keys.F:
                                    EnumChildrenFrm = EnumChildrenFrm.SetMember;
                                    break;

                                case Keys.G:
                                    // Under the 寻货系统 trade, Alt+G keeps 空.
                                    if (SysPara.Trade != PosTrade.寻货系统)//寻货系统下此功能屏蔽
                                    {
                                        EnumChildrenFrm = EnumChildrenFrm.会员权限交易;
                                    }
                                    break;

                                case Keys.H:
                                    EnumChildrenFrm = EnumChildrenFrm.LuckyMoney;
                                    break;

                                case Keys.I:
                                    EnumChildrenFrm = EnumChildrenFrm.OrderEntry;
                                    break;

                                case Keys.J:
                                    EnumChildrenFrm = EnumChildrenFrm.DZPService;
                                    break;

                                case Keys.K:
                                    EnumChildrenFrm = EnumChildrenFrm.信用卡;
                                    break;

                                case Keys.L:
                                    // Alt+L only selects 顾客签单 while the window is maximized.
                                    if (flag2)
                                    {
                                        EnumChildrenFrm = EnumChildrenFrm.顾客签单;
                                    }
                                    break;

                                case Keys.M:
                                    // With a blank SysPara.DealNo, a message box is shown and the
                                    // method returns, skipping ShowMoreFrm and the KeyValue
                                    // switch.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))//还未当班-- 按单退货不能使用
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                                        return;
                                    }
                                    EnumChildrenFrm = EnumChildrenFrm.按单退货;
                                    break;

                                case Keys.N:
                                    // The result depends only on DealNo. Blank or whitespace gives
                                    // 无单退货, and any other value gives 面单退货.
                                    EnumChildrenFrm = EnumChildrenFrm.无单退货;
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))//如果没单 则无单退货 变更为面单退货
                                    {
                                        EnumChildrenFrm = EnumChildrenFrm.无单退货;
                                    }
                                    else
                                    {
                                        EnumChildrenFrm = EnumChildrenFrm.面单退货;
                                    }
                                    break;

                                case Keys.O:
                                    EnumChildrenFrm = EnumChildrenFrm.多币种外币;
                                    break;

                                case Keys.P:
                                    EnumChildrenFrm = EnumChildrenFrm.OpenDrawer;
                                    break;

                                case Keys.Q:
                                    EnumChildrenFrm = EnumChildrenFrm.修改客户单价;
                                    break;

                                case Keys.R:
                                    if (flag)
                                    {
                                        this.uCtrlOrder.ShoppingRefreshSortOrOpertion("OpenNewOrder");
                                    }
                                    break;

                                case Keys.S:
                                    if (flag)//退货
                                    {
                                        this.uCtrlOrder.ShoppingRefreshSortOrOpertion("ReturnGoods");
                                    }
                                    break;

                                case Keys.T:
                                    EnumChildrenFrm = EnumChildrenFrm.线上订单;
                                    break;

                                case Keys.U:
                                    EnumChildrenFrm = EnumChildrenFrm.悠家惠;
                                    break;

                                case Keys.V:
                                    EnumChildrenFrm = EnumChildrenFrm.套餐兑换;// 套餐兑换
                                    break;

                                case Keys.W:
                                     // Alt+W opens 团购 under the 电光 trade and 开始收银 under any other
                                     // trade.
                                     if (SysPara.Trade == PosTrade.电光)
                                    {
                                        EnumChildrenFrm = EnumChildrenFrm.团购;
                                    }
                                    else
                                    {
                                        EnumChildrenFrm = EnumChildrenFrm.开始收银;
                                    }
                                     break;


                                case Keys.X:
                                    EnumChildrenFrm = EnumChildrenFrm.打印;
                                    break;

                                case Keys.Y:
                                    if (flag)
                                    {
                                        this.uCtrlOrder.ShoppingRefreshSortOrOpertion("SalesClerk");
                                    }
                                    break;

                                case Keys.Z:
                                        if (flag)
                                    {
                                        EnumChildrenFrm = EnumChildrenFrm.额外功能;
                                    }
                                    break;
                                // Alt+PageUp and Alt+Up both open 挂单读单. Alt+PageDown and Alt+Down
                                // both open 挂单.
                                case Keys.Prior://取单
                                case Keys.Up:
                                    EnumChildrenFrm = EnumChildrenFrm.挂单读单;
                                    break;

                                case Keys.Next://挂单
                                case Keys.Down:
                                    EnumChildrenFrm = EnumChildrenFrm.挂单;
                                    break;

                                case Keys.Divide://版本信息
                                case Keys.OemQuestion:
                                    EnumChildrenFrm = EnumChildrenFrm.版本信息;
                                    break;

                                case Keys.D1://钱箱控制1
                                    EnumChildrenFrm = EnumChildrenFrm.钱箱控制;
                                    break;

                                case Keys.D2://设备类型
                                    EnumChildrenFrm = EnumChildrenFrm.设备类型;
                                    break;
                            }
                            // Runs for every Alt key except an early return from Alt+M, including
                            // keys that left the value at 空.
                            this.FrmMoreControll.ShowMoreFrm(EnumChildrenFrm);
                        }
                        else
                        {
                            // Without a Control or Alt modifier, Up and Down move within the order
                            // list, but only in the 寻货_销售 style.
                            if (flag && (e.KeyCode == Keys.Up))
                            {
                                this.uCtrlOrder.ShoppingRefreshSortOrOpertion("Up");
                            }
                            if (flag && (e.KeyCode == Keys.Down))
                            {
                                this.uCtrlOrder.ShoppingRefreshSortOrOpertion("Down");
                            }
                        }
                        // Reached for every default-case key, with or without modifiers. 0x6b and
                        // 0x6d are the values of Keys.Add and Keys.Subtract, the keypad plus and
                        // minus. For example, Alt+keypad plus first calls ShowMoreFrm with 空, then
                        // sends "Add" when flag is true.
                        switch (e.KeyValue)
                        {
                            case 0x6b://+加号
                                {
                                    if (flag)
                                    {
                                        this.uCtrlSale.MainkeyOpertion("Add", e);
                                    }
                                }
                                return;

                            case 0x6d://-减号
                                {
                                    if (flag)
                                    {
                                        this.uCtrlSale.MainkeyOpertion("Cut", e);
                                    }
                                }
                                return;

                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any exception from a shortcut is logged under the FrmMain type and the key is
                // otherwise ignored.
                Log.WriteLog(typeof(FrmMain), exception);
            }
        }

        private void NewFrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
 
        }

        /// <summary>
        /// Alt+F4 is consumed here, so it never reaches the form's default close handling. Every
        /// other key returns false and continues as a normal key message, reaching
        /// NewFrmMain_KeyDown through KeyPreview.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Alt | Keys.F4))
            {
                //注销快捷键 , Alt +F4 功能
                return true;
            }
            return false;
        }

        private void lblUpdata_Click(object sender, EventArgs e)
        {
            // The dialog is modal, and the using block disposes it once it closes.
            using (FrmUnUpData frm = new FrmUnUpData())
            {
                frm.ShowDialog();
            }
        }
        #region 打印
        /// <summary>
        /// Shared by the lblPrint click and by F12 when the window is maximized.
        /// </summary>
        private void lblPrint_Click(object sender, EventArgs e)
        {
            FormMainControll.lblPrint_Click(sender, e, lblPrint);
        }
        #endregion

        #region 多线程操作控件
        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has run the search, then returns
        /// the match, or null when no control has that name.
        /// </summary>
        public Control GetControls(string Name)
        {
            return (Control)Invoke(new Func<string, Control>(str=> { return GetControl(this.Controls, str); }), Name);
        }
        /// <summary>
        /// 查找控件
        /// </summary>
        /// <param name="control"></param>
        /// <param name="Name"></param>
        private Control GetControl(Control.ControlCollection control, string Name)
        {
            // Searches depth-first in collection order and returns the first control whose Name
            // matches exactly. Children are searched before the control's later siblings.
            foreach (Control item in control)
            {
                // A Form or UserControl is skipped together with everything inside it, so neither
                // it nor its children can be returned.
                if (item is Form || item is UserControl)
                {

                }
                else
                {
                    if (item.Name == Name)
                        return item;
                    else
                    {
                        if (item.Controls.Count > 0)
                        {
                            Control cont = GetControl(item.Controls, Name);
                            if (cont != null)
                                return cont;
                        }
                    }
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Disposes the components container, which owns the notify icon, panels and labels that
        /// were created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form starts maximized, borderless and with Opacity 0, hidden from the taskbar.
        /// KeyPreview lets it see keys before its children do. pnlTop is added to Controls last, so
        /// docking places it at the top first, then pnlBottom, and panelAll fills the rest. Inside
        /// panelAll, uCtrlOrder docks left at 320 pixels and uCtrlSale fills the remainder.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFrmMain));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.panelAll = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.uCtrlSale = new MILELOR.Cloud.POS.Pub.DrawControl.UCtrlSaleNew();
            this.uCtrlOrder = new MILELOR.Cloud.POS.Pub.DrawControl.UCtrlOrderNew();
            this.pnlBottom = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripInc = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSoftInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDueDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlTop = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.pnlNotUpdate = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblUpdata = new System.Windows.Forms.Label();
            this.pnlOrder = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblOrder = new System.Windows.Forms.Label();
            this.lblPrint = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblCustomerService = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblDatetime = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblUser = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblLockScreen = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblListItem = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblNetwork = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblChangeWin = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblClose = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.picLog = new System.Windows.Forms.PictureBox();
            this.panelAll.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlNotUpdate.SuspendLayout();
            this.pnlOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // panelAll
            // 
            this.panelAll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelAll.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelAll.Controls.Add(this.uCtrlSale);
            this.panelAll.Controls.Add(this.uCtrlOrder);
            this.panelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAll.Location = new System.Drawing.Point(0, 50);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(1024, 688);
            this.panelAll.TabIndex = 0;
            // 
            // uCtrlSale
            // 
            this.uCtrlSale.BackColor = System.Drawing.Color.FromArgb(229, 237, 243);
            this.uCtrlSale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uCtrlSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uCtrlSale.FlowNo = null;
            this.uCtrlSale.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uCtrlSale.Location = new System.Drawing.Point(320, 0);
            this.uCtrlSale.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uCtrlSale.Name = "uCtrlSale";
            this.uCtrlSale.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.uCtrlSale.Size = new System.Drawing.Size(704, 688);
            this.uCtrlSale.TabIndex = 6;
            // 
            // uCtrlOrder
            // 
            this.uCtrlOrder.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.uCtrlOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.uCtrlOrder.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uCtrlOrder.Location = new System.Drawing.Point(0, 0);
            this.uCtrlOrder.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uCtrlOrder.Name = "uCtrlOrder";
            this.uCtrlOrder.Size = new System.Drawing.Size(320, 688);
            this.uCtrlOrder.TabIndex = 5;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            this.pnlBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlBottom.Controls.Add(this.statusStrip1);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 738);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1024, 30);
            this.pnlBottom.TabIndex = 2;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripInc,
            this.toolStripSoftInfo,
            this.toolStripVer,
            this.toolStripDueDate});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip1.Size = new System.Drawing.Size(1022, 28);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            // 
            // toolStripInc
            // 
            this.toolStripInc.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripInc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripInc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolStripInc.Name = "toolStripInc";
            this.toolStripInc.Size = new System.Drawing.Size(358, 23);
            this.toolStripInc.Spring = true;
            this.toolStripInc.Text = "示例科技有限公司  ";
            // 
            // toolStripSoftInfo
            // 
            this.toolStripSoftInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripSoftInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolStripSoftInfo.Name = "toolStripSoftInfo";
            this.toolStripSoftInfo.Size = new System.Drawing.Size(118, 23);
            this.toolStripSoftInfo.Text = "企业ID：888888";
            // 
            // toolStripVer
            // 
            this.toolStripVer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripVer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolStripVer.Name = "toolStripVer";
            this.toolStripVer.Size = new System.Drawing.Size(358, 23);
            this.toolStripVer.Spring = true;
            this.toolStripVer.Text = "示例购物广场";
            // 
            // toolStripDueDate
            // 
            this.toolStripDueDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolStripDueDate.Name = "toolStripDueDate";
            this.toolStripDueDate.Size = new System.Drawing.Size(172, 23);
            this.toolStripDueDate.Text = "软件到期日期:2015-04-23";
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(170)))), ((int)(((byte)(242)))));
            this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.pnlNotUpdate);
            this.pnlTop.Controls.Add(this.pnlOrder);
            this.pnlTop.Controls.Add(this.lblPrint);
            this.pnlTop.Controls.Add(this.lblCustomerService);
            this.pnlTop.Controls.Add(this.lblDatetime);
            this.pnlTop.Controls.Add(this.lblUser);
            this.pnlTop.Controls.Add(this.labelEx2);
            this.pnlTop.Controls.Add(this.lblLockScreen);
            this.pnlTop.Controls.Add(this.lblListItem);
            this.pnlTop.Controls.Add(this.lblNetwork);
            this.pnlTop.Controls.Add(this.lblChangeWin);
            this.pnlTop.Controls.Add(this.lblClose);
            this.pnlTop.Controls.Add(this.picLog);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1024, 50);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // pnlNotUpdate
            // 
            this.pnlNotUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNotUpdate.BackColor = System.Drawing.Color.Transparent;
            this.pnlNotUpdate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlNotUpdate.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlNotUpdate.Controls.Add(this.lblUpdata);
            this.pnlNotUpdate.CornerRadius = 8;
            this.pnlNotUpdate.GotColor = System.Drawing.Color.Transparent;
            this.pnlNotUpdate.Grp = 1;
            this.pnlNotUpdate.Location = new System.Drawing.Point(584, 6);
            this.pnlNotUpdate.LostColor = System.Drawing.Color.Transparent;
            this.pnlNotUpdate.Name = "pnlNotUpdate";
            this.pnlNotUpdate.Size = new System.Drawing.Size(100, 39);
            this.pnlNotUpdate.TabIndex = 31;
            // 
            // lblUpdata
            // 
            this.lblUpdata.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpdata.AutoSize = true;
            this.lblUpdata.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdata.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblUpdata.ForeColor = System.Drawing.Color.White;
            this.lblUpdata.Location = new System.Drawing.Point(-4, 9);
            this.lblUpdata.Name = "lblUpdata";
            this.lblUpdata.Size = new System.Drawing.Size(101, 20);
            this.lblUpdata.TabIndex = 1;
            this.lblUpdata.Text = "未上传数据：0";
            this.lblUpdata.Click += new System.EventHandler(this.lblUpdata_Click);
            // 
            // pnlOrder
            // 
            this.pnlOrder.BackColor = System.Drawing.Color.Transparent;
            this.pnlOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOrder.Controls.Add(this.lblOrder);
            this.pnlOrder.CornerRadius = 8;
            this.pnlOrder.GotColor = System.Drawing.Color.Transparent;
            this.pnlOrder.Grp = 1;
            this.pnlOrder.Location = new System.Drawing.Point(261, 5);
            this.pnlOrder.LostColor = System.Drawing.Color.Transparent;
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(71, 39);
            this.pnlOrder.TabIndex = 30;
            this.pnlOrder.Visible = false;
            // 
            // lblOrder
            // 
            this.lblOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrder.AutoSize = true;
            this.lblOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblOrder.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblOrder.ForeColor = System.Drawing.Color.Red;
            this.lblOrder.Location = new System.Drawing.Point(1, 9);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(61, 20);
            this.lblOrder.TabIndex = 1;
            this.lblOrder.Text = "挂0  订0";
            // 
            // lblPrint
            // 
            this.lblPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrint.BackColor = System.Drawing.Color.Transparent;
            this.lblPrint.BorderColor = System.Drawing.Color.Transparent;
            this.lblPrint.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblPrint.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPrint.BorderWidth = 1;
            this.lblPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPrint.FunckeyHeight = 15;
            this.lblPrint.FuncKeyText = "";
            this.lblPrint.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrint.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Image")));
            this.lblPrint.Location = new System.Drawing.Point(690, 2);
            this.lblPrint.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(45, 50);
            this.lblPrint.TabIndex = 29;
            this.lblPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrint.Click += new System.EventHandler(this.lblPrint_Click);
            this.lblPrint.MouseEnter += new System.EventHandler(this.SetControlMouseEnter);
            // 
            // lblCustomerService
            // 
            this.lblCustomerService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomerService.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomerService.BorderColor = System.Drawing.Color.Transparent;
            this.lblCustomerService.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblCustomerService.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblCustomerService.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCustomerService.BorderWidth = 1;
            this.lblCustomerService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCustomerService.FunckeyHeight = 15;
            this.lblCustomerService.FuncKeyText = "";
            this.lblCustomerService.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCustomerService.Image = ((System.Drawing.Image)(resources.GetObject("lblCustomerService.Image")));
            this.lblCustomerService.Location = new System.Drawing.Point(738, 1);
            this.lblCustomerService.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCustomerService.Name = "lblCustomerService";
            this.lblCustomerService.Size = new System.Drawing.Size(45, 50);
            this.lblCustomerService.TabIndex = 29;
            this.lblCustomerService.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCustomerService.Click += new System.EventHandler(this.lblCustomerService_Click);
            this.lblCustomerService.MouseEnter += new System.EventHandler(this.SetControlMouseEnter);
            // 
            // lblDatetime
            // 
            this.lblDatetime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDatetime.AutoSize = true;
            this.lblDatetime.BackColor = System.Drawing.Color.Transparent;
            this.lblDatetime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblDatetime.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblDatetime.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblDatetime.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDatetime.BorderWidth = 1;
            this.lblDatetime.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblDatetime.ForeColor = System.Drawing.Color.White;
            this.lblDatetime.FunckeyHeight = 15;
            this.lblDatetime.FuncKeyText = "";
            this.lblDatetime.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDatetime.Location = new System.Drawing.Point(387, 25);
            this.lblDatetime.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblDatetime.Name = "lblDatetime";
            this.lblDatetime.Size = new System.Drawing.Size(170, 20);
            this.lblDatetime.TabIndex = 27;
            this.lblDatetime.Text = "2020-03-09 11:35 星期二";
            // 
            // lblUser
            // 
            this.lblUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUser.AutoSize = true;
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            this.lblUser.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblUser.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblUser.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblUser.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblUser.BorderWidth = 1;
            this.lblUser.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblUser.ForeColor = System.Drawing.Color.White;
            this.lblUser.FunckeyHeight = 15;
            this.lblUser.FuncKeyText = "";
            this.lblUser.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUser.Location = new System.Drawing.Point(448, 5);
            this.lblUser.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(139, 20);
            this.lblUser.TabIndex = 24;
            this.lblUser.Text = "系统管理员（1001）";
            // 
            // labelEx2
            // 
            this.labelEx2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.ForeColor = System.Drawing.Color.White;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(387, 4);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(65, 20);
            this.labelEx2.TabIndex = 23;
            this.labelEx2.Text = "操作员：";
            // 
            // lblLockScreen
            // 
            this.lblLockScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLockScreen.BackColor = System.Drawing.Color.Transparent;
            this.lblLockScreen.BorderColor = System.Drawing.Color.Transparent;
            this.lblLockScreen.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblLockScreen.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLockScreen.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLockScreen.BorderWidth = 1;
            this.lblLockScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLockScreen.FunckeyHeight = 15;
            this.lblLockScreen.FuncKeyText = "";
            this.lblLockScreen.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLockScreen.Image = ((System.Drawing.Image)(resources.GetObject("lblLockScreen.Image")));
            this.lblLockScreen.Location = new System.Drawing.Point(789, 0);
            this.lblLockScreen.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLockScreen.Name = "lblLockScreen";
            this.lblLockScreen.Size = new System.Drawing.Size(45, 50);
            this.lblLockScreen.TabIndex = 22;
            this.lblLockScreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLockScreen.Click += new System.EventHandler(this.lblLockScreen_Click);
            this.lblLockScreen.MouseEnter += new System.EventHandler(this.SetControlMouseEnter);
            // 
            // lblListItem
            // 
            this.lblListItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblListItem.BackColor = System.Drawing.Color.Transparent;
            this.lblListItem.BorderColor = System.Drawing.Color.Transparent;
            this.lblListItem.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblListItem.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblListItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblListItem.BorderWidth = 1;
            this.lblListItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblListItem.FunckeyHeight = 15;
            this.lblListItem.FuncKeyText = "";
            this.lblListItem.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblListItem.Image = ((System.Drawing.Image)(resources.GetObject("lblListItem.Image")));
            this.lblListItem.Location = new System.Drawing.Point(838, 0);
            this.lblListItem.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblListItem.Name = "lblListItem";
            this.lblListItem.Size = new System.Drawing.Size(45, 50);
            this.lblListItem.TabIndex = 21;
            this.lblListItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblListItem.Click += new System.EventHandler(this.lblListItem_Click);
            this.lblListItem.MouseEnter += new System.EventHandler(this.SetControlMouseEnter);
            // 
            // lblNetwork
            // 
            this.lblNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNetwork.BackColor = System.Drawing.Color.Transparent;
            this.lblNetwork.BorderColor = System.Drawing.Color.Transparent;
            this.lblNetwork.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblNetwork.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNetwork.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNetwork.BorderWidth = 1;
            this.lblNetwork.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNetwork.FunckeyHeight = 15;
            this.lblNetwork.FuncKeyText = "";
            this.lblNetwork.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNetwork.Image = ((System.Drawing.Image)(resources.GetObject("lblNetwork.Image")));
            this.lblNetwork.Location = new System.Drawing.Point(878, 0);
            this.lblNetwork.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(45, 50);
            this.lblNetwork.TabIndex = 19;
            this.lblNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNetwork.Click += new System.EventHandler(this.lblNetwork_Click);
            this.lblNetwork.MouseEnter += new System.EventHandler(this.SetControlMouseEnter);
            // 
            // lblChangeWin
            // 
            this.lblChangeWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChangeWin.BackColor = System.Drawing.Color.Transparent;
            this.lblChangeWin.BorderColor = System.Drawing.Color.Transparent;
            this.lblChangeWin.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblChangeWin.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblChangeWin.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblChangeWin.BorderWidth = 1;
            this.lblChangeWin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChangeWin.FunckeyHeight = 15;
            this.lblChangeWin.FuncKeyText = "";
            this.lblChangeWin.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblChangeWin.Image = ((System.Drawing.Image)(resources.GetObject("lblChangeWin.Image")));
            this.lblChangeWin.Location = new System.Drawing.Point(927, 0);
            this.lblChangeWin.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblChangeWin.Name = "lblChangeWin";
            this.lblChangeWin.Size = new System.Drawing.Size(45, 50);
            this.lblChangeWin.TabIndex = 18;
            this.lblChangeWin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblChangeWin.Click += new System.EventHandler(this.lblChangeWin_Click);
            this.lblChangeWin.MouseEnter += new System.EventHandler(this.SetControlMouseEnter);
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.BorderColor = System.Drawing.Color.Transparent;
            this.lblClose.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblClose.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblClose.BorderWidth = 1;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.FunckeyHeight = 15;
            this.lblClose.FuncKeyText = "";
            this.lblClose.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Image = ((System.Drawing.Image)(resources.GetObject("lblClose.Image")));
            this.lblClose.Location = new System.Drawing.Point(976, 0);
            this.lblClose.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(45, 50);
            this.lblClose.TabIndex = 17;
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            this.lblClose.MouseEnter += new System.EventHandler(this.SetControlMouseEnter);
            // 
            // picLog
            // 
            this.picLog.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picLog.BackColor = System.Drawing.Color.Transparent;
            this.picLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLog.BackgroundImage")));
            this.picLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picLog.Location = new System.Drawing.Point(1, 5);
            this.picLog.Name = "picLog";
            this.picLog.Size = new System.Drawing.Size(241, 40);
            this.picLog.TabIndex = 7;
            this.picLog.TabStop = false;
            // 
            // NewFrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.panelAll);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "NewFrmMain";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例云POS零售-触屏版";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewFrmMain_FormClosing);
            this.Load += new System.EventHandler(this.NewFrmMain_Load);
            this.Shown += new System.EventHandler(this.NewFrmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewFrmMain_KeyDown);
            this.panelAll.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlNotUpdate.ResumeLayout(false);
            this.pnlNotUpdate.PerformLayout();
            this.pnlOrder.ResumeLayout(false);
            this.pnlOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).EndInit();
            this.ResumeLayout(false);

        }        
    }
}
