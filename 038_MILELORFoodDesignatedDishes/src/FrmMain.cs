/*
 * Runs the main window of the dish-marking system: a 160-pixel left menu and a panMain area on the
 * right that hosts one embedded child form at a time. The constructor reads Configure.ini and
 * takes the comboBoxEx1 entry as cb_no, which it hands to each child form it creates. On load,
 * work is moved off the UI thread to build the default FrmDesk view, remove old records and look
 * up the current station name. Each menu handler hides the other views, creates its own form on
 * first use and reuses it afterwards, then calls Selected to highlight its menu row. The handlers
 * expect frmdesk to have been created already by LoaddefaultWin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;

namespace MILELOR.Food.DesignatedDishes
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Used once in FrmMain_Load to fade the window in.
        /// </summary>
        [DllImport("user32", EntryPoint = "AnimateWindow")]

        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        /// <summary>
        /// Standard user32 imports for releasing mouse capture and sending a window message.
        /// </summary>
        [DllImport("user32.dll")]

        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]

        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);


        /// <summary>
        /// Child views embedded in panMain. Each stays null until its first menu click, then is
        /// kept and only toggled visible. frmdesk is the exception: LoaddefaultWin creates it at
        /// startup.
        /// </summary>
        private FrmDesk frmdesk = null;
        private FrmItemInfo frmItemInfo = null;
        private FrmHCRecord frmhcRecord = null;
        private FrmItemNothing frmItemNothing = null;
        private FrmDeskInfo frmDeskInfo = null;
        /// <summary>
        /// Key/value pairs read from Configure.ini in the constructor.
        /// </summary>
        public Dictionary<string, string> ConfigureList;
        /// <summary>
        /// Stays empty when Configure.ini has no comboBoxEx1 key. The value "0" makes FrmMain_Load
        /// show a fixed station label instead of querying.
        /// </summary>
        public string cb_no = string.Empty;
        /// <summary>
        /// Shared by GetHCDate and DeleteHCInfo, which both run away from the UI thread.
        /// </summary>
        DeskManager deskmanager = new DeskManager();
        public FrmMain()
        {
            InitializeComponent();
            // The ini path is stored in the VersionId setting, and that same setting is the path
            // GetToConfigure reads.
            Properties.Settings.Default.VersionId = Application.StartupPath + "\\Configure.ini";
            ConfigureList = Common.GetToConfigure(Properties.Settings.Default.VersionId);
            if (ConfigureList.ContainsKey("comboBoxEx1"))
            {
                // The ContainsKey check above guarantees First finds a match, so it cannot throw
                // here.
                cb_no = ConfigureList.First(x => x.Key == "comboBoxEx1").Value;
            }               
            // The desk view is the page loaded at startup, so its row starts out highlighted
            // exactly as Selected(3) would leave it.
            panelEx6.BackColor = Color.FromArgb(250, 136, 73);
            labelEx21.Image = Properties.Resources.箭头2;
            // Other forms can raise these events to switch back to the desk view or to open one
            // table's details. The subscriptions last as long as the form.
            SetUp._SwitchingInterface += labelEx7_Click;          
            SetUp._ShowDeskInfo += PanDeskInfo_Click;
        }

        /// <summary>
        /// 获取划菜间信息
        /// </summary>
        private void GetHCDate()
        {
            // Only the first result page's HCList is searched for this station's cb_no.
            PageQueryResult<pos_hcflow> result = deskmanager.GetHCDate(0);
            if (result.bResult)
            {
                if (result.LstResult != null)
                {
                    // Invoke marshals the label update onto the UI thread because this method runs
                    // in the background. The code expects LstResult to hold at least one entry.
                    labelEx20.Invoke(new ThreadStart(delegate
                    {
                        if (result.LstResult[0].HCList != null)
                        {
                            // With no match the label keeps the designer text "当前划菜间：" with no
                            // name appended.
                            var hcinfo = result.LstResult[0].HCList.Find(x => x.cb_no == cb_no);
                            if (hcinfo != null)
                            {
                                //设置划菜间名称
                                labelEx20.Text = "当前划菜间：" + hcinfo.cb_name;
                            }
                        }
                    }));
                }
            }
            else
                MessageBoxEx.Show("获取划菜间数据失败，错误原因：" + result.errMsg);
        }

        /// <summary>
        /// 解决闪屏问题
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                // 0x02000000 is WS_EX_COMPOSITED. The window paints its children bottom to top
                // with double buffering, which reduces flicker when the child forms are swapped.
                parms.ExStyle |= 0x02000000;
                return parms;
            }
        }
        #region  窗体拖动
        private void panelEx2_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 页面美人框
        /// <summary>
        /// Draws the separator at y=140, the top edge of panelEx3, under the title and operator
        /// area.
        /// </summary>
        private void panelEx1_Paint(object sender, PaintEventArgs e)
        {
            Graphics gs = e.Graphics;
            using (Pen p = new Pen(Color.FromArgb(234, 234, 234)))
                gs.DrawLine(p, new Point(0, 140), new Point(160, 140));
        }

        /// <summary>
        /// Draws the vertical divider at x=160 between the 160-wide left menu and the header and
        /// content area, which start at x=160 and x=161.
        /// </summary>
        private void FrmMain_Paint(object sender, PaintEventArgs e)
        {
            Graphics gs = e.Graphics;
            using (Pen p = new Pen(Color.FromArgb(234, 234, 234)))
                gs.DrawLine(p, new Point(160, 0), new Point(160, this.Height));
        }
        #endregion

        #region 关闭最小化
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Only Cancel aborts. Any other answer continues to shut down.
            if (MessageBoxEx.ShowQuestion("是否需要退出系统？") == DialogResult.Cancel)
            {
                return;
            }
            // frmdesk is closed without a null check. The other views are checked because they
            // exist only if their menu entry was opened.
            frmdesk.Close();
            if (frmItemInfo != null)
                frmItemInfo.Close();

            if (frmhcRecord != null)
                frmhcRecord.Close();

            if (frmItemNothing != null)
                frmItemNothing.Close();

            if (frmDeskInfo != null)
                frmDeskInfo.Close();

            // The message loop ends first, then every form, and Kill ends the process even if
            // other threads are still running.
            Application.ExitThread();
            Application.Exit();
            Process.GetCurrentProcess().Kill();
        }
        #endregion

        #region 公共菜单栏点击事件

        /// <summary>
        /// Toggles the 按桌台 row and moves panelEx7 to make room: y=195 when the row is hidden, y=294
        /// when it is shown. Every menu handler first closes the on-screen keyboards via Common.
        /// </summary>
        private void panHC_Click(object sender, EventArgs e)
        {
            //关闭软键盘
            Common.FrmNumKeyBoardClose();
            //关闭功能键
            Common.FrmKeyBorad();

            if (panelEx6.Visible)
            {
                panelEx6.Visible = false;
                panelEx7.Location = new Point(0, 195);
            }
            else
            {
                panelEx6.Visible = true;
                panelEx7.Location = new Point(0, 294);
            }
        }
        #endregion

        #region 菜单栏点击加载左边内容相应的界面
        private void FrmMain_Load(object sender, EventArgs e)
        {
            lblVer.Text = "Ver:" + BLL.Common.GetLocalVer();

            // lblModel is invisible in the designer, so this text shows only if it is made visible
            // elsewhere.
            lblModel.Text = SysParam.IsCloudModel ? "模式：云端" : "模式：本地";

            //加载桌台划菜界面
            Thread tlaodWin = new Thread(() =>
            {
                // The thread only starts the delegate asynchronously and then ends. LoaddefaultWin
                // therefore runs off the UI thread and takes its Invoke branch.
                Action aciont = LoaddefaultWin;
                aciont.BeginInvoke(null, null);
            });
            // A background thread does not keep the process alive on exit.
            tlaodWin.IsBackground = true;
            tlaodWin.Start();

            // 0x00080000 is AW_BLEND, a 500 ms fade-in. Mono's user32 has no AnimateWindow: the window then
            // shows without the fade.
            try { AnimateWindow(this.Handle, 500, 0x00080000); } catch (EntryPointNotFoundException) { }
            // Shows the operator id next to the operator icon.
            labelEx3.Text = SysParam.operId;

            //删除过期的划菜记录
            Thread trddethc = new Thread(() =>
            {
                // Same pattern as above: record deletion runs asynchronously so Load does not wait
                // for it.
                Action aciont = DeleteHCInfo;
                aciont.BeginInvoke(null, null);
            });
            trddethc.IsBackground = true;
            trddethc.Start();

            // Only the exact string "0" skips the lookup. Any other value, including an empty
            // cb_no, queries the station list.
            if (cb_no == "0")
            {
                labelEx20.Text = "当前划菜间：系统默认";
            }
            else
            {
                //加载划菜间数据
                Thread trd = new Thread(() =>
                {
                    Action aciont = GetHCDate;
                    aciont.BeginInvoke(null, null);
                });
                trd.IsBackground = true;
                trd.Start();
            }
        }

        /// <summary>
        /// Builds the desk view sized to panMain's current size. TopLevel must be false before the
        /// form can be added as a child control. Both branches do the same work, and InvokeRequired
        /// picks the thread it runs on.
        /// </summary>
        private void LoaddefaultWin()
        {
            if (panMain.InvokeRequired)
            {
                panMain.Invoke(new ThreadStart(delegate
                {
                    frmdesk = new FrmDesk(panMain.Width, panMain.Height);
                    frmdesk.TopLevel = false;
                    frmdesk.Cb_No = cb_no;
                    frmdesk.Show();
                    this.panMain.Controls.Add(frmdesk);
                }));
            }
            else
            {
                frmdesk = new FrmDesk(panMain.Width, panMain.Height);
                frmdesk.TopLevel = false;
                frmdesk.Cb_No = cb_no;
                frmdesk.Show();
                this.panMain.Controls.Add(frmdesk);
            }
        }

        private void DeleteHCInfo()
        {
            // The string "7" is passed as dayNum to the manager's DeleteHCInfo.
            string dayNum = "7";
            deskmanager.DeleteHCInfo(dayNum);
        }
        /// <summary>
        /// Mapping: 1 is 沽清 (panelGQ), 2 is 划菜记录 (panelEx7), 3 is 按桌台 (panelEx6) and 4 is 按菜品
        /// (panelEx4). The chosen row gets orange with 箭头2 and the rest get white with 箭头1. Any
        /// other number leaves the colours unchanged but still hides the desk-info view.
        /// </summary>
        private void Selected(int num)
        {
            switch (num)
            {
                case 1:
                    panelGQ.BackColor = Color.FromArgb(250, 136, 73);
                    labelEx10.Image = Properties.Resources.箭头2;

                    panelEx7.BackColor = Color.White;
                    labelEx12.Image = Properties.Resources.箭头1;

                    panelEx6.BackColor = Color.White;
                    labelEx21.Image = Properties.Resources.箭头1;

                    panelEx4.BackColor = Color.White;
                    labelEx22.Image = Properties.Resources.箭头1;

                    break;
                case 2:
                    panelGQ.BackColor = Color.White;
                    labelEx10.Image = Properties.Resources.箭头1;

                    panelEx7.BackColor = Color.FromArgb(250, 136, 73);
                    labelEx12.Image = Properties.Resources.箭头2;
                    panelEx6.BackColor = Color.White;
                    labelEx21.Image = Properties.Resources.箭头1;

                    panelEx4.BackColor = Color.White;
                    labelEx22.Image = Properties.Resources.箭头1;
                    break;
                case 3:
                    panelGQ.BackColor = Color.White;
                    labelEx10.Image = Properties.Resources.箭头1;

                    panelEx7.BackColor = Color.White;
                    labelEx12.Image = Properties.Resources.箭头1;
                    panelEx6.BackColor = Color.FromArgb(250, 136, 73);
                    labelEx21.Image = Properties.Resources.箭头2;

                    panelEx4.BackColor = Color.White;
                    labelEx22.Image = Properties.Resources.箭头1;
                    break;
                case 4:
                    panelGQ.BackColor = Color.White;
                    labelEx10.Image = Properties.Resources.箭头1;

                    panelEx7.BackColor = Color.White;
                    labelEx12.Image = Properties.Resources.箭头1;

                    panelEx6.BackColor = Color.White;
                    labelEx21.Image = Properties.Resources.箭头1;

                    panelEx4.BackColor = Color.FromArgb(250, 136, 73);
                    labelEx22.Image = Properties.Resources.箭头2;
                    break;

            }

            // The desk-info view has no menu row, so switching to any menu page must hide it here.
            if (frmDeskInfo != null)
            {
                frmDeskInfo.Visible = false;
            }
        }
        /// <summary>
        /// Raised through SetUp._ShowDeskInfo. It hides every other view and the colour legend,
        /// then shows FrmDeskInfo in panMain without calling Selected, so the previous menu
        /// highlight stays.
        /// </summary>
        private void PanDeskInfo_Click(string dr_No, string Sheet_No, string dr_name)
        {
            //关闭软键盘
            Common.FrmNumKeyBoardClose();
            //关闭功能键
            Common.FrmKeyBorad();

            if (frmhcRecord != null)
                frmhcRecord.Visible = false;
            if (frmItemInfo != null)
                frmItemInfo.Visible = false;
            if (frmItemNothing != null)
                frmItemNothing.Visible = false;

            frmdesk.Visible = false;
            panelEx8.Visible = false;
            if (frmDeskInfo == null)
            {
                frmDeskInfo = new FrmDeskInfo();
                frmDeskInfo.Width = panMain.Width;
                frmDeskInfo.Height = panMain.Height;
                frmDeskInfo.TopLevel = false;
                // Its designer centres it on the screen, which .NET applies to top-level forms only;
                // Mono would centre it inside panMain too.
                frmDeskInfo.StartPosition = FormStartPosition.Manual;
                frmDeskInfo.Cb_No = cb_no;
                frmDeskInfo.Show();
                this.panMain.Controls.Add(frmDeskInfo);
            }
            else
            {
                // The child's WindowState is reset only while the main window is maximized or
                // normal. When the main window is minimized this step is skipped.
                if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
                {
                    frmDeskInfo.WindowState = FormWindowState.Normal;
                }
                frmDeskInfo.Visible = true;
            }
            // These values are assigned after the form has been shown or made visible, both on
            // creation and on reuse.
            frmDeskInfo.dr_No = dr_No;
            frmDeskInfo.sheet_No = Sheet_No;
            frmDeskInfo.dr_name = dr_name;
        }
        /// <summary>
        /// Handler for the 沽清 row, wired to panelGQ and both of its labels so a click anywhere on
        /// the row works.
        /// </summary>
        private void panelGQ_Click(object sender, EventArgs e)
        {


            //关闭软键盘
            Common.FrmNumKeyBoardClose();
            //关闭功能键
            Common.FrmKeyBorad();

            if (frmhcRecord != null)
                frmhcRecord.Visible = false;
            if (frmItemInfo != null)
                frmItemInfo.Visible = false;              
            frmdesk.Visible = false;
            // panelEx8 is the colour legend (催菜, 叫起, 正常). It is visible only together with the
            // desk view.
            panelEx8.Visible = false;
            if (frmItemNothing == null)
            {
                frmItemNothing = new FrmItemNothing(panMain.Width, panMain.Height);
                frmItemNothing.TopLevel = false;               
                frmItemNothing.Show();
                this.panMain.Controls.Add(frmItemNothing);
            }
            else
            {
                if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
                {
                    frmItemNothing.WindowState = FormWindowState.Normal;
                }
                frmItemNothing.Visible = true;
            }
            Selected(1);
        }

        private void labelEx13_Click(object sender, EventArgs e)
        {
            //关闭软键盘
            Common.FrmNumKeyBoardClose();
            //关闭功能键
            Common.FrmKeyBorad();

            if (frmItemInfo != null)
                frmItemInfo.Visible = false;
            if (frmItemNothing != null)
                frmItemNothing.Visible = false;
            frmdesk.Visible = false;
            panelEx8.Visible = false;
            // Created once with the current cb_no. On later visits PageIndex is reset to 1 and
            // GetDeskInfoList reloads, so the list always reopens on its first page with fresh
            // data.
            if (frmhcRecord == null)
            {
                frmhcRecord = new FrmHCRecord(panMain.Width, panMain.Height);
                frmhcRecord.TopLevel = false;
                frmhcRecord.Cb_No = cb_no;
                frmhcRecord.Show();
                this.panMain.Controls.Add(frmhcRecord);
            }
            else
            {
                if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
                {
                    frmhcRecord.WindowState = FormWindowState.Normal;
                }
                frmhcRecord.Visible = true;
                frmhcRecord.PageIndex = 1;
                frmhcRecord.GetDeskInfoList();
            }
            Selected(2);
        }

        /// <summary>
        /// Desk-view handler, also reached through SetUp._SwitchingInterface. Unlike the other
        /// views, this one reloads from page 1 on every call, including the first.
        /// </summary>
        private void labelEx7_Click(object sender, EventArgs e)
        {
            //关闭软键盘
            Common.FrmNumKeyBoardClose();
            //关闭功能键
            Common.FrmKeyBorad();

            if (frmhcRecord != null)
                frmhcRecord.Visible = false;
            if (frmItemInfo != null)
                frmItemInfo.Visible = false;
            if (frmItemNothing != null)
                frmItemNothing.Visible = false;

            if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
            {
                frmdesk.WindowState = FormWindowState.Normal;
            }

            frmdesk.Visible = true;
            panelEx8.Visible = true;
            // Puts keyboard focus in the desk view's txthc_no box before the list reloads.
            frmdesk.txthc_no.Select();

            frmdesk.PageIndex = 1;
            frmdesk.GetDeskList();
            Selected(3);
        }

        /// <summary>
        /// Handler for the 按菜品 row. txthc_no gets focus on both the first and later visits, but the
        /// explicit reload of page 1 happens only when the form is reused.
        /// </summary>
        private void labelEx9_Click(object sender, EventArgs e)
        {
            //关闭软键盘
            Common.FrmNumKeyBoardClose();
            //关闭功能键
            Common.FrmKeyBorad();
            frmdesk.Visible = false;
            panelEx8.Visible = false;
            if (frmhcRecord != null)
                frmhcRecord.Visible = false;
            if (frmItemNothing != null)
                frmItemNothing.Visible = false;
            if (frmItemInfo == null)
            {
                frmItemInfo = new FrmItemInfo(panMain.Width, panMain.Height);
                frmItemInfo.TopLevel = false;
                frmItemInfo.Cb_No = cb_no;
                frmItemInfo.Show();
                this.panMain.Controls.Add(frmItemInfo);
                frmItemInfo.txthc_no.Select();
            }
            else
            {
                if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
                {
                    frmItemInfo.WindowState = FormWindowState.Normal;
                }
                frmItemInfo.Visible = true;
                frmItemInfo.txthc_no.Select();
                frmItemInfo.PageIndex = 1;
                frmItemInfo.GetDeskInfoList();
            }
            Selected(4);
        }


        #endregion

    }
}
