/*
 * Hosts a vertical menu that a business object builds into a bordered panel. The same object
 * reports menu presses back to this control, which turns them into sys_menuCodeParam events for
 * the host. A timer waits out the system double-click time before it treats a mouse press as a
 * single click. After that wait, a right press raises EventResultMenuMouseDown and any other
 * button raises EventResultMenu. Delete, move and update requests go to the business object, and
 * the menu is rebound on success or an error message is shown on failure.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class UCtrlMenu : UserControl
    {
        public UCtrlMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint this control and all its child controls
        /// bottom-to-top in one double-buffered pass, which cuts flicker when many menu buttons
        /// redraw.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// The status is stored before Load runs, so BindSysMenu in the Load handler builds the
        /// menu for that screen state instead of Normal.
        /// </summary>
        public UCtrlMenu(MainShowStatus mainShowStatus)
        {
            InitializeComponent();
            this.mainShowStatus = mainShowStatus;
        }

        BizSysMenu bizMenu = new BizSysMenu();

        MainShowStatus mainShowStatus = MainShowStatus.Normal; //记录当前所展现的界面状态
        /// <summary>
        /// Filled by BindSysMenu through a ref parameter, and rebuilt from scratch on every
        /// refresh.
        /// </summary>
        public Dictionary<string, string> ShortcutKeyList = null;

        public event Action<sys_menuCodeParam> EventResultMenu;
        public event Action<sys_menuCodeParam> EventResultMenuMouseDown;

        /// <summary>
        /// Together with the four fields below, this timer detects double clicks by hand: each tick
        /// adds 100 ms until the system double-click time has passed.
        /// </summary>
        Timer _doubleclicktimer;
        bool _isfirstclick = true;
        bool _isdoubleclick = false;
        Rectangle _doublerec;
        int _milliseconds = 0;

        private void UCtrlMenu_Load(object sender, EventArgs e)
        {
            // The handlers are subscribed before InitSysMenu and BindSysMenu run, so any press on
            // a menu built there is delivered here.
            bizMenu.MenuMouseDownClick += bizMenu_MouseDownClick;
            _doubleclicktimer = new Timer();
            _doubleclicktimer.Interval = 100;
            _doubleclicktimer.Tick += _doubleclicktimer_tick;
            bizMenu.MenuClick += bizMenu_Click;
            ShortcutKeyList = new Dictionary<string, string>();

            bizMenu.InitSysMenu(pnlMenu);
            // The "More" entry is added before binding so that BindSysMenu receives a list that
            // already holds it.
            ShortcutKeyList.Add("More", "0"); //默认添加更多按钮的快捷
            bizMenu.BindSysMenu(pnlMenu, mainShowStatus,ref ShortcutKeyList);
        }

        /// <summary>
        /// 刷新菜单
        /// </summary>
        /// <param name="pnlMenu"></param>
        public void RefreshMenu(PanelEx pnlMenu, MainShowStatus mainShowStatus)
        {
            // This replaces the panel this control binds into, so later refreshes from DelSysMenu
            // and the move or update methods use the panel passed here.
            this.pnlMenu = pnlMenu;
            this.mainShowStatus = mainShowStatus;
            // A new dictionary drops shortcuts of items that no longer exist, and "More" is added
            // back first just as in Load.
            ShortcutKeyList = new Dictionary<string, string>();
            ShortcutKeyList.Add("More", "0"); //默认添加更多按钮的快捷
            bizMenu.BindSysMenu(pnlMenu, mainShowStatus, ref ShortcutKeyList);
        }

        private void _doubleclicktimer_tick(object sender, EventArgs e)
        {
            // The elapsed time is counted in ticks and not read from a clock. With a
            // DoubleClickTime of 500 ms, the fifth tick reaches 500 and ends the wait.
            _milliseconds += 100;
            if (_milliseconds >= SystemInformation.DoubleClickTime)
            {
                _doubleclicktimer.Stop();
                // A confirmed double click raises no event and only falls through to the reset
                // below.
                if (_isdoubleclick)
                {
                    //双击
                }
                else
                {
                    //单击
                    if (ee.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        //右键
                        sys_menuCodeParam param = new sys_menuCodeParam();
                        // userMenu and ee hold the latest press, so the item and button used here
                        // come from the last mouse-down seen during the wait.
                        param.softid = SysParam.softId;
                        param.branch_no = SysParam.BranchNo;
                        param.jh_no = SysParam.Jh;
                        param.code_no = userMenu.menuCode;
                        param.code_type = userMenu.codeType;
                        param.menu_type = userMenu.menuType;
                        param.code_name = userMenu.menuName;
                        param.code_key = userMenu.menuKey;
                        param.code_hotkey = userMenu.menuHotKey;
                        param.code_value = Utils.ToStringEx(userMenu.menuValue);

                        // The "More" button never raises the right-press event.
                        if (EventResultMenuMouseDown != null)
                            if (userMenu.menuKey != "More")
                                EventResultMenuMouseDown(param);
                    }
                    else
                    {
                        //左键
                        sys_menuCodeParam param = new sys_menuCodeParam();
                        param.softid = SysParam.softId;
                        param.branch_no = SysParam.BranchNo;
                        param.jh_no = SysParam.Jh;
                        param.code_no = userMenu.menuCode;
                        param.code_type = userMenu.codeType;
                        param.menu_type = userMenu.menuType;
                        param.code_name = userMenu.menuName;
                        param.code_key = userMenu.menuKey;
                        param.code_hotkey = userMenu.menuHotKey;
                        param.code_value = Utils.ToStringEx(userMenu.menuValue);

                        // This branch handles every non-right button, including the middle button.
                        if (EventResultMenu != null)
                            EventResultMenu(param);
                    }
                }
                // The reset re-arms detection, so the next press starts a new window.
                _isdoubleclick = false;
                _isfirstclick = true;
                _milliseconds = 0;
            }
        }

        UserMenu userMenu = null;
        MouseEventArgs ee = null;
        private void bizMenu_MouseDownClick(object sender, MouseEventArgs e)
        {
            // sender must be a UserMenu, or the cast throws.
            userMenu = (UserMenu)sender;
            ee = e;

            if (_isfirstclick)
            {
                // The rectangle is DoubleClickSize centred on the first press. For example, with a
                // 4x4 size and a press at (10,10) it spans (8,8) to (12,12). A second press
                // outside it neither marks a double click nor restarts the timer.
                _doublerec = new Rectangle(e.X - SystemInformation.DoubleClickSize.Width / 2, e.Y - SystemInformation.DoubleClickSize.Height / 2, SystemInformation.DoubleClickSize.Width, SystemInformation.DoubleClickSize.Height);
                _isfirstclick = false;
                _doubleclicktimer.Start();
            }
            else if(_doublerec.Contains(e.Location))
            {
                //双击
                _isdoubleclick = true;
            }
        }

        private void bizMenu_Click(object sender, EventArgs e)
        {
            // This is raised straight from the business object's MenuClick event, with no
            // double-click wait. It reads the item fields from sender in the same way as the tick
            // handler.
            sys_menuCodeParam param = new sys_menuCodeParam();
            param.softid = SysParam.softId;
            param.branch_no = SysParam.BranchNo;
            param.jh_no = SysParam.Jh;
            param.code_no = ((UserMenu)sender).menuCode;
            param.code_type = ((UserMenu)sender).codeType;
            param.menu_type = ((UserMenu)sender).menuType;
            param.code_name = ((UserMenu)sender).menuName;
            param.code_key = ((UserMenu)sender).menuKey;
            param.code_hotkey = ((UserMenu)sender).menuHotKey;
            param.code_value = Utils.ToStringEx(((UserMenu)sender).menuValue);

            if (EventResultMenu != null)
                EventResultMenu(param);
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="param"></param>
        public void DelSysMenu(sys_menuCodeParam param)
        {
            // Exceptions are logged and swallowed, so the caller gets no sign of the failure and
            // the menu is not rebound.
            try
            {
                BizResult bizResult = bizMenu.DelSysMenu(param);
                if (bizResult.bResult)
                {
                    RefreshMenu(pnlMenu, mainShowStatus);
                }
                else
                {
                    MessageBoxEx.Show(bizResult.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlMenu), ex);
            }
        }
        /// <summary>
        /// The flag is static, so all instances share it. It is true after a successful move or
        /// update and false after a reported failure. A thrown exception or DelSysMenu leaves it
        /// unchanged.
        /// </summary>
        public static bool flag = true;
        /// <summary>
        /// 前移
        /// </summary>
        /// <param name="param"></param>
        public void SetPreSysMenu(sys_menuCodeParam param)
        {
            try
            {
                // On success the whole menu is rebound so the new order shows.
                BizResult bizResult = bizMenu.SetPreSysMenu(param);
                if (bizResult.bResult)
                {
                    RefreshMenu(pnlMenu, mainShowStatus);
                    flag = true;
                }
                else
                {
                    flag = false;
                    MessageBoxEx.Show(bizResult.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlMenu), ex);
            }
        }

        /// <summary>
        /// 后移
        /// </summary>
        /// <param name="param"></param>
        public void SetDownSysMenu(sys_menuCodeParam param)
        {
            try
            {
                // This follows the same steps as SetPreSysMenu, but the business call moves the
                // item the other way.
                BizResult bizResult = bizMenu.SetDownSysMenu(param);
                if (bizResult.bResult)
                {
                    RefreshMenu(pnlMenu, mainShowStatus);
                    flag = true;
                }
                else
                {
                    flag = false;
                    MessageBoxEx.Show(bizResult.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlMenu), ex);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="param"></param>
        public void UpdateSysMenu(sys_menuCodeParam param)
        {
            try
            {
                // On success the menu is rebound so that changed names, keys or shortcuts show and
                // ShortcutKeyList is rebuilt.
                BizResult bizResult = bizMenu.UpdateSysMenu(param);
                if (bizResult.bResult)
                {
                    RefreshMenu(pnlMenu, mainShowStatus);
                    flag = true;
                }
                else
                {
                    flag = false;
                    MessageBoxEx.Show(bizResult.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UCtrlMenu), ex);
            }
        }
    }
}
