/*
 * Shows the extra menu buttons that BizSysMenu loads into pnlMore and turns each button press into
 * an action. The menu list is chosen by code_type (set from the main screen status in the
 * constructor) and menu_type (set from the trade in Load). Every mouse-down is routed through a
 * 100 ms timer that waits one system double-click interval before acting. A right single click
 * opens FrmMenuSet to hide, move or edit that button. A left single click on the MoreMenu key
 * opens FrmSysMenu to add menus. Any other press, a plain MenuClick or a matching hotkey raises
 * EventResultMenu with a sys_menuCodeParam describing the button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Service;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmMoreMenu : FormBase
    {
        /// <summary>
        /// Shared by every method here: it builds the buttons in pnlMore, raises the
        /// MenuMouseDownClick and MenuClick events handled below, and performs the add-menu call.
        /// </summary>
        private readonly BizSysMenu bizMenu = new BizSysMenu();
        // 主界面的显示状态
        private MainShowStatus mainShowStatus = default(MainShowStatus);
        //餐台类型
        public string code_type = "10";
        //系统类型
        public string menu_type = "01";

        #region 定义属性来判断
        //是否第一次点击
        private bool _isfirstclick = true;
        //是否双击
        private bool _isdoubleclick = false;
        //计数双击时间
        private int _milliseconds = 0;
        #endregion 定义属性来判断

        //菜单控件模型
        private UserMenu userMenu = null;
        //菜单鼠标点击模型
        private MouseEventArgs ee = null;
        //定时器
        private Timer _doubleclicktimer;
        //定义双击矩形范围
        private Rectangle _doublerec = new Rectangle();
        /// <summary>
        /// Used for hiding, moving and updating menus; the static UCtrlMenu.flag is read after each
        /// move or update call to decide whether to rebind.
        /// </summary>
        UCtrlMenu uCtrlMenu = new UCtrlMenu();

        /// <summary>
        /// Raised only by RefreshMoreMenu, before the panel is rebound; BindMoreMenu and
        /// frm_SetSysMenu rebind without raising it.
        /// </summary>
        public event Action RefreshMenu;
        /// <summary>
        /// Subscribers receive the softid, branch, terminal and the chosen button's code, key,
        /// hotkey and value; raised from bizMenu_Click, from a left single click in the timer and
        /// from a matching hotkey.
        /// </summary>
        public event Action<sys_menuCodeParam> EventResultMenu;

        /// <summary>
        /// With this constructor code_type keeps its field default of "10".
        /// </summary>
        public FrmMoreMenu()
        {
            InitializeComponent();
        }


        public FrmMoreMenu(MainShowStatus mainShowStatus)
        {
            InitializeComponent();
            this.mainShowStatus = mainShowStatus;
            // Maps the main screen status to the menu code type, e.g. TakeOutStatus gives "20" and
            // RestStatus gives "30".
            switch (mainShowStatus)
            {
                case MainShowStatus.Normal:
                    code_type = "10";
                    break;
                case MainShowStatus.TakeOutStatus:
                    code_type = "20";
                    break;
                case MainShowStatus.RestStatus:
                    code_type = "30";
                    break;
                // Any other status leaves code_type at "10".
                default:
                    break;
            }
        }


        /// <summary>
        /// 初始化绑定更多菜单
        /// </summary>
        private void FrmMoreMenu_Load(object sender, EventArgs e)
        {
            // Retail gives "01", Restaurant "02" and WesteRestaurant "03"; KTV and any other trade
            // keep the default "01".
            switch (SysParam.Trade)
            {
                case PosTrade.Retail:
                    menu_type = "01";
                    break;
                case PosTrade.Restaurant:
                    menu_type = "02";
                    break;
                case PosTrade.WesteRestaurant:
                    menu_type = "03";
                    break;
                case PosTrade.KTV:
                    break;
                default:
                    break;
            }

            // Every mouse-down on a button goes to the double-click detector; the timer it starts
            // is created just below, in the same Load, before BindMoreMenu fills the panel.
            bizMenu.MenuMouseDownClick += new Action<object, MouseEventArgs>(bizMenu_MouseDownClick);
            //实例化定时器
            _doubleclicktimer = new Timer();
            // Each tick adds this same 100 to _milliseconds, so the tick handler measures elapsed
            // time by counting ticks.
            _doubleclicktimer.Interval = 100;
            //设置定时器开始倒计时方法
            _doubleclicktimer.Tick += new EventHandler(_doubleclicktimer_tick);
            // MenuClick is handled separately from the mouse-down path, so one press can reach
            // both bizMenu_Click and the timer handler.
            bizMenu.MenuClick += new Action<object, EventArgs>(bizMenu_Click);
            // Uses the code_type and menu_type settled by the constructor and the switch above.
            BindMoreMenu();
        }


        /// <summary>
        /// 绑定更多菜单
        /// </summary>
        private void BindMoreMenu()
        {
            // InitMoreMenu runs only on this first bind; later rebinds call BindMoreMenu alone.
            bizMenu.InitMoreMenu(pnlMore);
            bizMenu.BindMoreMenu(pnlMore, new sys_menuCodeParam
            {
                softid = SysParam.softId,
                branch_no = SysParam.BranchNo,
                jh_no = SysParam.Jh,
                code_type = code_type,
                menu_type = menu_type,
                more_flag = "0"
            });
        }

        /// <summary>
        /// Public so callers can force a rebind; every rebind in this form passes more_flag "0"
        /// with the current code_type and menu_type.
        /// </summary>
        public void RefreshMoreMenu()
        {
            if (RefreshMenu != null) RefreshMenu();
            bizMenu.BindMoreMenu(pnlMore, new sys_menuCodeParam
            {
                softid = SysParam.softId,
                branch_no = SysParam.BranchNo,
                jh_no = SysParam.Jh,
                code_type = code_type,
                menu_type = menu_type,
                more_flag = "0"
            });
        }

        #region 判断是否双击事件
        /// <summary>
        /// 子菜单按键点击触发事件-判断是否双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _doubleclicktimer_tick(object sender, EventArgs e)
        {
            // With a DoubleClickTime of 500, the fifth tick reaches 500 and makes the decision; a
            // value that is not a multiple of 100 is rounded up to the next tick, e.g. 450 waits
            // 500 ms.
            _milliseconds += 100;
            //判断是否超过双击响应时间
            if (_milliseconds >= SystemInformation.DoubleClickTime)
            {
                //定时器停止
                _doubleclicktimer.Stop();
                try
                {
                if (_isdoubleclick)
                {
                    if (((ShowWindow)Enum.Parse(typeof(ShowWindow), userMenu.menuKey)) == ShowWindow.MoreMenu)
                    {
                    }
                }
                else
                {
                    //单击
                    // 此处触发具体一次点击的的菜单点击事件窗口弹出
                    if (ee.Button == MouseButtons.Right)
                    {
                        // Enum.Parse throws on a menuKey that is not a ShowWindow name. This
                        // handler logs that, and the click state is still reset.
                        if (((ShowWindow)Enum.Parse(typeof(ShowWindow), userMenu.menuKey)) == ShowWindow.MoreMenu)
                        {
                        }
                        else
                        {
                            //数据显示初始化
                            sys_menuCodeParam param = new sys_menuCodeParam();
                            // userMenu and ee hold the last button pressed, since every mouse-down
                            // overwrites them before the timer fires.
                            param.softid = SysParam.softId;                                      //软件号
                            param.branch_no = SysParam.BranchNo;                                 //网点号
                            param.jh_no = SysParam.Jh;                                           //机号
                            param.code_no = userMenu.menuCode;                                   //菜单号
                            param.code_type = this.userMenu.codeType;                            //菜单类型
                            param.menu_type = this.userMenu.menuType;                            //系统类型
                            param.code_name = userMenu.menuName;                                 //显示菜单名称
                            param.code_key = userMenu.menuKey;                                   //菜单关键字
                            param.code_hotkey = userMenu.menuHotKey;                             //菜单热键
                            param.code_value = Utils.ToStringEx(userMenu.menuValue);             //菜单返回值
                            // The settings dialog calls back into this form to hide, move up, move
                            // down or update the menu; each handler rebinds pnlMore itself.
                            FrmMenuSet frm = new FrmMenuSet(param);
                            frm.SetSysMenu += new Action<sys_menuCodeParam>(frm_SetSysMenu);
                            frm.SetUpMenu += new Action<sys_menuCodeParam>(frm_SetUpMenu);
                            frm.SetDownMenu += new Action<sys_menuCodeParam>(frm_SetDownMenu);
                            frm.UpdateMenu += new Action<sys_menuCodeParam>(frmset_UpdateMenu);
                            frm.ShowDialog();
                            // The dialog is shown modally, so it is disposed only after it closes
                            // and its callbacks have run.
                            frm.Dispose();
                        }
                    }
                    else
                    {
                        // Left (or any non-right) single click: the MoreMenu key opens the
                        // add-menu dialog, every other key is reported through EventResultMenu.
                        if (((ShowWindow)Enum.Parse(typeof(ShowWindow), userMenu.menuKey)) == ShowWindow.MoreMenu)
                        {

                            FrmSysMenu frm = new FrmSysMenu(code_type, menu_type);
                            frm.AddSysMenu += new Action<List<sys_menuCodeParam>>(frm_AddSysMenu);

                            // An OK result from the add-menu dialog also closes this form.
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                this.Close();
                            }
                        }


                        else
                        {
                            //数据显示初始化
                            sys_menuCodeParam param = new sys_menuCodeParam();
                            param.softid = SysParam.softId;                                      //软件号
                            param.branch_no = SysParam.BranchNo;                                 //网点号
                            param.jh_no = SysParam.Jh;                                           //机号
                            param.code_no = userMenu.menuCode;                                   //菜单号
                            param.code_type = this.userMenu.codeType;                            //菜单类型
                            param.menu_type = this.userMenu.menuType;                            //系统类型
                            param.code_name = userMenu.menuName;                                 //显示菜单名称
                            param.code_key = userMenu.menuKey;                                   //菜单关键字
                            param.code_hotkey = userMenu.menuHotKey;                             //菜单热键
                            param.code_value = Utils.ToStringEx(userMenu.menuValue);             //菜单返回值

                            // Checked for null because raising an event with no subscribers would
                            // throw.
                            if (EventResultMenu != null)
                            {
                                EventResultMenu(param);
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMoreMenu), ex);
                }

                //双击和计数时间归零
                _isdoubleclick = false;
                // Resetting here, after the decision and after any logged exception, makes the
                // next mouse-down start a new measurement as a first click.
                _isfirstclick = true;
                _milliseconds = 0;
            }
        }
        #endregion

        #region 双击事件和单击事件的委托事件

        /// <summary>
        /// 判断是否双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bizMenu_MouseDownClick(object sender, MouseEventArgs e)
        {
            // The sender is cast to UserMenu; a sender of another type throws here, outside any
            // try.
            userMenu = (UserMenu)sender;
            ee = e;
            // Only the first press of a pair starts the timer; a second press within the interval
            // only marks the double click.
            if (_isfirstclick)
            {
                // 点击时获取鼠标的XY 轴并定义出这个矩形
                _doublerec = new Rectangle(e.X - SystemInformation.DoubleClickSize.Width / 2,
                    e.Y - SystemInformation.DoubleClickSize.Height / 2,
                    SystemInformation.DoubleClickSize.Width,
                    SystemInformation.DoubleClickSize.Height
                    );
                // From now until the timer decides, further presses go to the else branch.
                _isfirstclick = false;
                _doubleclicktimer.Start();
            }
            else
            {
                //第二次点击的时候触发按钮并且判断是否在第一次输入的区域范围内
                if (_doublerec.Contains(e.Location))
                {
                    // A second press anywhere inside the rectangle counts, e.g. with a 4x4
                    // DoubleClickSize and a first press at (20,30) the rectangle is (18,28,4,4),
                    // covering x 18 to 21 and y 28 to 31, since Rectangle.Contains excludes the
                    // right and bottom edges.
                    _isdoubleclick = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// 菜单按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bizMenu_Click(object sender, EventArgs e)
        {
            // Acts at once, with no timer: the MoreMenu key opens the add-menu dialog, any other
            // key is reported; a menuKey that is not a ShowWindow name makes Enum.Parse throw and
            // is only logged.
            try
            {
                //判断按钮KEY为更多操作
                if (((ShowWindow)Enum.Parse(typeof(ShowWindow), ((UserMenu)sender).menuKey)) == ShowWindow.MoreMenu)
                {
                    FrmSysMenu frm = new FrmSysMenu(code_type, menu_type);
                    frm.AddSysMenu += new Action<List<sys_menuCodeParam>>(frm_AddSysMenu);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.Close();
                    }
                }
                else
                {
                    // Same fields as the timer path, read straight from the sender.
                    sys_menuCodeParam param = new sys_menuCodeParam();
                    param.softid = SysParam.softId;                             //软件号
                    param.branch_no = SysParam.BranchNo;                        //网点号
                    param.jh_no = SysParam.Jh;                                  //机号
                    param.code_no = ((UserMenu)sender).menuCode;                //菜单号
                    param.code_type = ((UserMenu)sender).codeType;              //菜单类型
                    param.menu_type = ((UserMenu)sender).menuType;              //系统类型
                    param.code_name = ((UserMenu)sender).menuName;              //显示菜单名称
                    param.code_key = ((UserMenu)sender).menuKey;                //菜单关键字
                    param.code_hotkey = ((UserMenu)sender).menuHotKey;          //菜单热键
                    param.code_value = Utils.ToStringEx(((UserMenu)sender).menuValue);    //菜单返回值

                    if (EventResultMenu != null)
                    {
                        EventResultMenu(param);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMoreMenu), ex);
            }

        }

        /// <summary>
        /// 设置菜单隐藏
        /// </summary>
        /// <param name="param"></param>
        private void frm_SetSysMenu(sys_menuCodeParam param)
        {
            try
            {
                // Unlike the move and update handlers, this rebinds without checking
                // UCtrlMenu.flag and without raising RefreshMenu.
                uCtrlMenu.DelSysMenu(param);

                bizMenu.BindMoreMenu(pnlMore, new sys_menuCodeParam //菜单数据绑定
                {
                    softid = SysParam.softId,
                    branch_no = SysParam.BranchNo,
                    jh_no = SysParam.Jh,
                    code_type = code_type,
                    menu_type = menu_type,
                    more_flag = "0"
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 菜单上移
        /// </summary>
        /// <param name="param"></param>
        private void frm_SetUpMenu(sys_menuCodeParam param)
        {
            try
            {
                uCtrlMenu.SetPreSysMenu(param);

                // The static flag set by the move call decides whether the panel is rebound; when
                // it is false the panel keeps its current layout.
                if (UCtrlMenu.flag)
                {
                    RefreshMoreMenu();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 菜单下移
        /// </summary>
        /// <param name="param"></param>
        private void frm_SetDownMenu(sys_menuCodeParam param)
        {
            try
            {
                uCtrlMenu.SetDownSysMenu(param);

                if (UCtrlMenu.flag)
                {
                    RefreshMoreMenu();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 菜单修改
        /// </summary>
        /// <param name="param"></param>

        private void frmset_UpdateMenu(sys_menuCodeParam param)
        {
            try
            {
                uCtrlMenu.UpdateSysMenu(param);

                if (UCtrlMenu.flag)
                {
                    RefreshMoreMenu();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 添加菜单
        /// </summary>
        /// <param name="menuLst"></param>
        private void frm_AddSysMenu(List<sys_menuCodeParam> menuLst)
        {
            try
            {
                // Each selected menu is stamped with this terminal's softid, branch and terminal
                // number and this form's code_type and menu_type, overwriting whatever FrmSysMenu
                // supplied; a null list throws and is only logged.
                foreach (sys_menuCodeParam addmenu in menuLst)
                {
                    addmenu.softid = SysParam.softId;
                    addmenu.branch_no = SysParam.BranchNo;
                    addmenu.jh_no = SysParam.Jh;
                    addmenu.code_type = code_type;
                    addmenu.menu_type = menu_type;
                }

                sys_menuCodeParam param = new sys_menuCodeParam();
                param.paramLst = menuLst;
                // The whole list is sent in one call through paramLst.
                var result = bizMenu.AddSysMenu(param);
                if (result.bResult)
                {
                    MessageBoxEx.Show("添加成功！");
                    RefreshMoreMenu();
                }
                else if (!result.bResult && string.IsNullOrWhiteSpace(result.errMsg))
                {
                    // A failure with an empty or blank errMsg is reported as the function already
                    // existing; a failure with text shows that text instead.
                    MessageBoxEx.Show(this, "该功能已经存在！");
                }
                else
                {
                    MessageBoxEx.Show(this, result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 快捷键功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMoreMenu_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyCode names are used as text, e.g. "D5", "NumPad5", "Delete" or "Multiply".
                string inputKey = e.KeyCode.ToString(); //获取键值
                #region 单击事件
                // Modifiers must be exactly Control (CompareTo equals 0), so Ctrl+Shift
                // combinations are ignored, while Delete and Multiply work without a modifier.
                if (e.Modifiers.CompareTo(Keys.Control) == 0 || inputKey.Contains("Delete") || inputKey.Contains("Multiply"))
                {
                    // Delete or Multiply pressed together with Control is ignored.
                    if (e.Modifiers.CompareTo(Keys.Control) == 0 && (inputKey.Contains("Delete") || inputKey.Contains("Multiply")))
                    {
                        return;
                    }

                    //检测热键是否数字，小键盘输入的数字需要处理一下
                    if ((e.KeyValue >= 48 && e.KeyValue <= 57) || (e.KeyValue >= 96 && e.KeyValue <= 105))
                    {
                        // KeyValue 48 to 57 are the top-row digits and 96 to 105 the keypad
                        // digits; keeping the last character maps both "D3" and "NumPad3" to "3".
                        inputKey = inputKey.Substring(inputKey.Length - 1, 1);
                    }
                    else if (e.KeyValue == 106)
                    {
                        // KeyValue 106 is the keypad Multiply key, matched against hotkeys as "*".
                        inputKey = "*";
                    }

                    //遍历按钮找到对应的名称
                    foreach (Control f in pnlMore.Controls)
                    {
                        // Hidden buttons are skipped, so only buttons shown in pnlMore can be
                        // triggered by a hotkey.
                        if (f is UserMenu && f.Visible)
                        {
                            // This is a substring test, so a key such as "1" matches any hotkey
                            // text containing "1"; buttons are tried in pnlMore.Controls order.
                            if (((UserMenu)f).menuHotKey.Contains(inputKey))
                            {
                                sys_menuCodeParam param = new sys_menuCodeParam();
                                param.softid = SysParam.softId;                                      //软件号
                                param.branch_no = SysParam.BranchNo;                                 //网点号
                                param.jh_no = SysParam.Jh;                                           //机号
                                param.code_no = ((UserMenu)f).menuCode;                              //菜单号
                                param.code_type = ((UserMenu)f).codeType;                            //菜单类型
                                param.menu_type = ((UserMenu)f).menuType;                            //系统类型
                                param.code_name = ((UserMenu)f).menuName;                            //显示菜单名称
                                param.code_key = ((UserMenu)f).menuKey;                              //菜单关键字
                                param.code_hotkey = ((UserMenu)f).menuHotKey;                        //菜单热键
                                param.code_value = Utils.ToStringEx(((UserMenu)f).menuValue);        //菜单返回值

                                if (EventResultMenu != null)
                                {
                                    EventResultMenu(param);
                                    // The search stops at the first match only when there is a
                                    // subscriber; with none, the loop goes on checking the
                                    // remaining buttons.
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors, e.g. a button whose menuHotKey is null, are only logged, so the key
                // press has no effect.
                Log.WriteLog(typeof(FrmMoreMenu), ex);
            }
        }
    }
}
