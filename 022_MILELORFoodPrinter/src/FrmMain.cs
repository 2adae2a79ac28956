/*
 * Runs the main window of the store kitchen-print service. In local mode, Load reads the stored
 * login values and exits if any is missing. In cloud mode it opens a WebSocket client instead.
 * BizPrint then builds cook-room items in pnlMain, and their cb_no values fill cbNos, which gates
 * all later work. Local mode runs a 2-second refresh loop and a print thread that calls
 * frmShow.StartTask every 2.5 seconds while isPrint holds. Cloud mode refreshes and runs one Print
 * pass for each accepted socket message that mentions sheet_no. The rest handles the tray icon,
 * minimising, exit and hover effects.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using MILELOR.Utility.SocketEx;
using PrintModel = MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Win32 imports called from pnlTitle_MouseDown when the title panel is pressed.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);


        /// <summary>
        /// 打印展示窗口
        /// </summary>
        FrmPrintShow frmShow = null;

        /// <summary>
        /// 打印展示窗口是否显示
        /// </summary>
        bool showFlag = false;
        /// <summary>
        /// Builds and refreshes the cook-room items in pnlMain; it is used both from the UI thread
        /// and from the refresh task's worker thread.
        /// </summary>
        BLL.BizPrint bizPrint = new BLL.BizPrint();
        /// <summary>
        /// Holds the cb_no of each bound cook room, rebuilt by GetCookRoomLst. An empty list makes
        /// the refresh loop idle and makes MessageReceived ignore sheet messages.
        /// </summary>
        volatile List<string> cbNos = new List<string>();
        /// <summary>
        /// The current print-loop thread; a loop exits once this field no longer refers to it, so
        /// assigning a new thread retires the old one.
        /// </summary>
        Thread taskPrint = null;
        /// <summary>
        /// Set by start and cleared by stop; the print loop rechecks it on each pass.
        /// </summary>
        private bool isPrint = true;
        /// <summary>
        /// Keeps the refresh loop in StartRefreshTask running while true.
        /// </summary>
        private bool isTrue = true;

        /// <summary>
        /// Set true on a confirmed exit from the tray menu and false when the close picture sends
        /// the window to the tray.
        /// </summary>
        bool isClose = false;

        /// <summary>
        /// Static, so it is shared by every FrmMain instance and its subscribers get start and stop
        /// notices without holding a reference to the form.
        /// </summary>
        public static event Action<PrintModel.ShowInfo> ShowMsg;
        void doShowMsg(PrintModel.ShowInfo sMsg)
        {
            // Raises ShowMsg only when a handler is attached, so it does nothing with no
            // subscribers.
            if (ShowMsg != null) ShowMsg(sMsg);
        }
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception escaping the steps below is logged and the form stays open in whatever
        /// state was reached.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Prunes the log folder beside the executable before start-up logging begins.
                Log.DeleteLog(Application.StartupPath+"\\log");

                if (!SysParam.IsCloudModel)
                {
                    // The value stored under key 1006 becomes the soft id; strsoftidPass keeps the
                    // raw stored text for the failure log.
                    string strsoftid = BLL.BizCommand.GetValue(Utils.ToStringEx(1006));
                    string strsoftidPass = strsoftid;

                    int tempInx;
                    if (!string.IsNullOrWhiteSpace(strsoftid))
                    {
                        // A stored "123" parses and is kept as is; non-numeric text is first
                        // passed through IOEDString.Out, and ToIntEx converts the result either
                        // way.
                        if (!int.TryParse(strsoftid, out tempInx)) strsoftid = IOEDString.Out(strsoftid, "YOUR_SOFTID_KEY");

                    }
                    SysParam.softId = Utils.ToIntEx(strsoftid);

                    // The branch number under key 1015 follows the same numeric-or-decode rule but
                    // stays a string.
                    string strbranchNo = BLL.BizCommand.GetValue(Utils.ToStringEx(1015));
                    if (!string.IsNullOrWhiteSpace(strbranchNo))
                    {
                        if (!int.TryParse(strbranchNo, out tempInx)) strbranchNo = IOEDString.Out(strbranchNo, "YOUR_BRANCH_KEY");

                    }
                    SysParam.BranchNo = strbranchNo;

                    // The operator id under key 1007 is used as stored, with no decode step.
                    SysParam.operId = BLL.BizCommand.GetValue(
                       Utils.ToStringEx(1007)
                        );

                    // All three values are required: a soft id of zero or below, or a blank
                    // operator id or branch number, aborts start-up.
                    if (SysParam.softId <= 0 || string.IsNullOrWhiteSpace(SysParam.operId ) || string.IsNullOrWhiteSpace(SysParam.BranchNo))
                    {
                        Log.WriteLog(this.GetType(), "softid:" + SysParam.softId + "\n operId:" + SysParam.operId + "\n BranchNo:" + SysParam.BranchNo + "\n strsoftid:" + strsoftidPass);
                        ControlEx.MessageBoxEx.Show("未获取到门店登陆信息，请先登陆门店同步工具");

                        // Runs the program's exit handler before Application.Exit; the return
                        // keeps the rest of Load from running without login values.
                        Program.Application_ApplicationExit(sender, e);
                        //关闭进程并释放资源
                        Application.Exit();
                        return;
                    }
                }

                lblVer.Text = "Ver:" + MILELOR.Food.Printer.BLL.BizCommand.GetLocalVer();
                lblModel.Text = SysParam.IsCloudModel ? "模式：云端" : "模式：本地";
                lblsoftid.Text = MILELOR.Utility.Utils.ToStringEx(SysParam.softId);

                // Socket set-up runs on a thread-pool task so connecting doesn't hold up Load.
                // Errors inside the task are logged there, because the outer catch only sees
                // failures to queue it.
                if (SysParam.IsCloudModel)
                {
                    //开启WebSocket监听
                    try
                    {
                        Task.Factory.StartNew(() =>
                                                    {
                                                        try
                                                        {
                                                            string wssrv = GetSocketSrv;

                                                            MILELOR.Utility.Log.WriteDebug("Socket:服务器地址" + wssrv);
                                                            Dictionary<string, string> param = new Dictionary<string, string>();
                                                            param.Add("softid", MILELOR.Utility.Utils.ToStringEx(SysParam.softId));
                                                            param.Add("branchno", SysParam.BranchNo);
                                                            param.Add("operid", SysParam.operId);
                                                            param.Add("source", SocketAppKey.Printer);

                                                            // The URI, the cookies and all handlers are assigned
                                                            // before Init and Start. The cookies send softid,
                                                            // branchno, operid and source to the server.
                                                            WSocketClient.SocketServiceUri = wssrv;
                                                            WSocketClient.Cookies = param;
                                                            WSocketClient.Closed += Socket_Closed;
                                                            WSocketClient.ErrorMessage += Socket_ErrorMessage;
                                                            WSocketClient.MessageReceived += MessageReceived;
                                                            WSocketClient.Opened += Socket_Opend;

                                                            WSocketClient.Init();
                                                            WSocketClient.Start();
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            Log.WriteLog(this.GetType(), ex);
                                                        }
                                                    });

                        // In cloud mode printing is driven by socket messages, so the manual start
                        // and stop buttons are hidden.
                        btnStart.Visible = false;
                        btnStop.Visible = false;

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                }

                // Builds the items at panelEx1's width, then BindCookRoom fills cbNos from them
                // before any refresh or print path reads it.
                bizPrint.InitPrint(this.pnlMain, this.panelEx1.Width, false);
                BindCookRoom();
                bizPrint.InsertStyle(SysParam.softId);
                if (!SysParam.IsCloudModel)
                {
                    // frmShow is created before btnStart_Click because that handler shows it and
                    // the print thread calls its StartTask.
                    StartRefreshTask();
                    frmShow = new FrmPrintShow();
                    btnStart_Click(null, null);
                }
                else
                {
                    // Cloud mode runs one initial Print pass from a background thread; Print
                    // itself moves onto the UI thread.
                    Thread th = new Thread(Print);
                    th.IsBackground = true;
                    th.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Returns the SocketSrv app setting when it has non-blank text, otherwise the built-in
        /// default. A failure to read the configuration is logged and the default is used.
        /// </summary>
        private string GetSocketSrv
        {
            get
            {
                string wssrv = "ws://203.0.113.10:9999";
                try
                {
                    string cfg = System.Configuration.ConfigurationManager.AppSettings["SocketSrv"];
                    // The trimmed check rejects a setting of only spaces, so "  " keeps the
                    // default.
                    if (!string.IsNullOrEmpty(cfg) && cfg.Trim() != "")
                    {
                        wssrv = cfg;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
                return wssrv;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Socket_Closed()
        {
            // This handler and the two below only write debug lines; they neither reconnect nor
            // change printing state.
            MILELOR.Utility.Log.WriteDebug("Socket:关闭");
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="msg"></param>
        private void Socket_ErrorMessage(string msg)
        {
            MILELOR.Utility.Log.WriteDebug("Socket:错误" + msg);
        }

        /// <summary>
        /// 打开
        /// </summary>
        private void Socket_Opend()
        {
            MILELOR.Utility.Log.WriteDebug("Socket:打开");
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void Print()
        {
            // Called from worker threads as well as the UI thread. Off the UI thread, it re-enters
            // itself through Invoke, which blocks the caller until the pass ends, so the body
            // below runs on the UI thread.
            if (this.InvokeRequired)
            {
                ThreadStart d = Print;
                this.Invoke(d);
            }
            else
            {

                // Created on demand because cloud mode never creates frmShow in Load.
                if (frmShow == null) frmShow = new FrmPrintShow();
                try
                {
                    // Only local mode raises the start notice here; cloud-mode passes print
                    // without one.
                    if (!SysParam.IsCloudModel) doShowMsg(new PrintModel.ShowInfo(true, " 启动打印..."));
                    isPrint = true;
                    // Shows the print window again if a settings or project dialog hid it.
                    if (!showFlag) btnShowPrint_Click(null, null);


                    // Runs one StartTask pass, then refreshes the item panel.
                    frmShow.StartTask();
                    if (bizPrint != null ) bizPrint.DoRefresh(this.pnlMain);

                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }


        /// <summary>
        /// Time of the last accepted socket message. It starts at form creation, so a message
        /// within 2 seconds of construction is also dropped.
        /// </summary>
        private DateTime PreReceivedTime = DateTime.Now;
        /// <summary>
        /// 消息
        /// </summary>
        /// <param name="msg"></param>
        private void MessageReceived(string msg)
        {
            DateTime now=DateTime.Now;
            // A message 2 seconds or less after the last accepted one is dropped and doesn't move
            // the timestamp. If one is accepted at 10.0 s, later ones at 11.5 s and 12.0 s are
            // dropped and one at 12.1 s is accepted.
            if ((now - this.PreReceivedTime).TotalSeconds <= 2)
            {
                Log.WriteDebug("2秒内重复收到消息:" + msg);
                return;
            }
            this.PreReceivedTime = now;

            // Null becomes empty and other text is trimmed before logging and matching.
            msg = string.IsNullOrEmpty(msg) ? "" : msg.Trim();

            Log.WriteDebug("SOCKET收到消息:" + msg);
            try
            {
                // Text containing ServerTime anywhere is skipped unparsed. Other messages are
                // deserialised and acted on only when their content contains sheet_no.
                if (!msg.Contains("ServerTime"))
                {
                    SocketMessageModel model = JsonHelp.ToObject<SocketMessageModel>(msg);

                    if (model.content.Contains("sheet_no"))
                    {
                        // With no cook rooms bound, nothing is refreshed or printed.
                        if (cbNos == null || cbNos.Count == 0) return;
                        // The refresh runs on the socket's calling thread. The print pass is
                        // queued to a task and reaches the UI thread through Print's Invoke.
                        if (bizPrint != null) bizPrint.DoRefresh(this.pnlMain);
                        Task.Factory.StartNew(() =>
                            {
                                Print();
                            }
                            );
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 绑定
        /// </summary>
        public void BindCookRoom()
        {
            try
            {
                // If binding throws, GetCookRoomLst is skipped and cbNos keeps its previous list;
                // the exception is only logged.
                bizPrint.BindCookPrint(this.pnlMain);
                GetCookRoomLst();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void GetCookRoomLst()
        {
            // Assigns a new list rather than clearing the old one, so threads reading cbNos see
            // either the old list or the new one. Three UserItems, one without a CookRoom, give
            // two cb_no values; duplicates are kept.
            cbNos = new List<string>();
            try
            {
                foreach (Control item in pnlMain.Controls)
                {
                    if (item is MILELOR.Food.ControlEx.UserItem)
                    {
                        if (((MILELOR.Food.ControlEx.UserItem)item).CookRoom != null)
                            cbNos.Add(((MILELOR.Food.ControlEx.UserItem)item).CookRoom.cb_no);
                    }
                }
            }
            catch (Exception exp)
            { Log.WriteLog(typeof(FrmMain), exp); }
        }

        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Disables start and enables stop, so a running loop can't be started a second time
            // from the button.
            this.btnStart.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Grp2Down;
            this.btnStart.Enabled = false;
            this.btnStop.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Grp2Up;
            this.btnStop.Enabled = true;
            try
            {
                doShowMsg(new PrintModel.ShowInfo(true, " 启动打印..."));
                isPrint = true;
                // Shows frmShow unconditionally, so it must already exist; Load creates it before
                // calling this handler.
                btnShowPrint_Click(null, null);
                // Each call starts a fresh thread; a previous one exits at its next check, because
                // taskPrint now points elsewhere.
                StartPrintTask();
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }

        /// <summary>
        /// 结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            this.btnStart.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Grp2Up;
            this.btnStart.Enabled = true;
            this.btnStop.BtnStyle = ControlEx.ButtonEx.ButtonStyle.Grp2Down;
            this.btnStop.Enabled = false;
            // Stop only clears isPrint. The print thread notices after its current StartTask and
            // sleep, and the refresh loop keeps running.
            doShowMsg(new PrintModel.ShowInfo(true, " 停止打印..."));
            isPrint = false;
        }

        /// <summary>
        /// 参数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintSet_Click(object sender, EventArgs e)
        {
            // Hides the print window before the modal dialog and clears showFlag so a later Print
            // pass shows it again. ShowDialog blocks until the dialog closes.
            if (frmShow != null)
            {
                frmShow.Hide();
                showFlag = false;
            }
            FrmSetup frmSet = new FrmSetup();
            frmSet.ShowDialog();
        }

        /// <summary>
        /// 打印方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintProject_Click(object sender, EventArgs e)
        {
            // Hides the print window the same way as the settings button before opening the
            // print-project dialog.
            if (frmShow != null)
            {
                frmShow.Hide();
                showFlag = false;
            }
            FrmPrintProject frmProject = new FrmPrintProject();
            frmProject.ShowDialog();
        }

        /// <summary>
        /// 打印信息展示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowPrint_Click(object sender, EventArgs e)
        {
            // Re-centres the window on screen at every call and marks it shown in both this form
            // and frmShow.
            frmShow.StartPosition = FormStartPosition.CenterScreen;
            frmShow.Show();
            showFlag = true;
            frmShow.showFlag = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close picture doesn't close the form: it minimises it and removes it from the
            // taskbar while the tray icon stays, so printing carries on.
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            this.ntfMenu.Visible = true;
            isClose = false;
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only cloud mode disposes the socket client when the form closes; the local-mode
            // loops aren't touched here.
            if (SysParam.IsCloudModel)
                WSocketClient.Dispose();
        }

        private void tsmShow_Click(object sender, EventArgs e)
        {
            // Only restores the window state; the tray double-click also brings the taskbar entry
            // back.
            this.WindowState = FormWindowState.Normal;
        }

        private void tsmExit_Click(object sender, EventArgs e)
        {

            // Proceeds only after OK. It marks closing and disposes the tray icon, then runs the
            // exit handler. After that it calls ExitThread, Exit and finally kills the process, so
            // background threads and loops end too; each step is logged.
            if (ControlEx.MessageBoxEx.ShowQuestion("是否确定退出门店厨打服务？", "示例公司") == DialogResult.OK)
            {
                isClose = true;
                ntfMenu.Dispose();

                Program.Application_ApplicationExit(sender, e);
                try
                {
                    Log.WriteDebug("退出系统:退出线程");

                    Application.ExitThread();
                    Log.WriteDebug("退出系统:退出线程成功");

                    //关闭进程并释放资源
                    Application.Exit();
                    Log.WriteDebug("退出系统:结束线程");

                    Process.GetCurrentProcess().Kill();
                    Log.WriteDebug("退出系统:结束线程成功");

                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        private void ntfMenu_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts only on a minimised window; otherwise a double-click on the tray icon does
            // nothing.
            if (this.WindowState == FormWindowState.Minimized)
            {
                try
                {
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                    this.ShowInTaskbar = true;
                }
                catch (Exception exp)
                {
                    Log.WriteLog(typeof(FrmMain), exp);
                }
            }
        }

        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles between minimised and normal; any other state, such as maximised,
                // becomes normal.
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }

        #region 定时任务
        /// <summary>
        /// 定时刷新
        /// </summary>
        public  void StartRefreshTask()
        {
            try
            {

                // Every 2 seconds, calls DoRefresh from this worker thread if cbNos has entries,
                // otherwise just waits. It rereads cbNos on each pass, so a rebind picks up the
                // new list.
                Task tk = new Task(() =>
                                  {


                                      while (isTrue)
                                      {
                                          if (cbNos == null || cbNos.Count == 0)
                                          {
                                              Thread.Sleep(2000);
                                              continue;
                                          }
                                          if (bizPrint != null ) bizPrint.DoRefresh(this.pnlMain);
                                          Thread.Sleep(2000);
                                      }


                                  });
                tk.Start();
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }

        private void StartPrintTask()
        {

            try
            {
                // The thread is marked background so it doesn't keep the process alive; it calls
                // frmShow.StartTask from the worker thread every 2.5 seconds.
                taskPrint = new Thread(() =>
                {

                    // If start runs twice, the second thread replaces taskPrint; the first finds
                    // taskPrint isn't itself at its next check and exits, leaving one loop.
                    while (isPrint && taskPrint == Thread.CurrentThread)//此处可设置线程停止条件
                    {
                        frmShow.StartTask();
                        Thread.Sleep(2500);
                    }


                });
                taskPrint.IsBackground = true;
                taskPrint.Start();
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), "主打印线程异常信息：" + exp.Message);
            }
        }

        #endregion

        #region 鼠标效果
        /// <summary>
        /// Enter gives a lighter background, a border and an orange label; leave restores them. The
        /// child label and picture use the same handlers.
        /// </summary>
        private void pnlSetup_MouseEnter(object sender, EventArgs e)
        {
            this.pnlSetup.BackColor = Color.FromArgb(245, 245, 245);
            this.pnlSetup.BorderStyle = BorderStyle.FixedSingle;
            lblSetup.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlSetup_MouseLeave(object sender, EventArgs e)
        {
            // Mono recreates a panel's window when its border changes and then reports a leave while
            // the pointer is still over it; such a leave is no leave (and would flip the border again).
            if (this.pnlSetup.ClientRectangle.Contains(this.pnlSetup.PointToClient(Control.MousePosition))) return;
            this.pnlSetup.BackColor = Color.FromArgb(253, 253, 253);
            this.pnlSetup.BorderStyle = BorderStyle.None;
            lblSetup.ForeColor = Color.FromArgb(63, 63, 63);
        }
        private void pnlCb_MouseEnter(object sender, EventArgs e)
        {
            this.pnlCb.BackColor = Color.FromArgb(245, 245, 245);
            this.pnlCb.BorderStyle = BorderStyle.FixedSingle;
            lblCb.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlCb_MouseLeave(object sender, EventArgs e)
        {
            // Same in-bounds check as for the setup panel.
            if (this.pnlCb.ClientRectangle.Contains(this.pnlCb.PointToClient(Control.MousePosition))) return;
            this.pnlCb.BackColor = Color.FromArgb(253, 253, 253);
            this.pnlCb.BorderStyle = BorderStyle.None;
            lblCb.ForeColor = Color.FromArgb(63, 63, 63);
        }

        private void pnlPrint_MouseEnter(object sender, EventArgs e)
        {
            this.pnlPrint.BackColor = Color.FromArgb(245, 245, 245);
            this.pnlPrint.BorderStyle = BorderStyle.FixedSingle;
            lblPrint.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlPrint_MouseLeave(object sender, EventArgs e)
        {
            if (this.pnlPrint.ClientRectangle.Contains(this.pnlPrint.PointToClient(Control.MousePosition))) return;
            this.pnlPrint.BackColor = Color.FromArgb(253, 253, 253);
            this.pnlPrint.BorderStyle = BorderStyle.None;
            lblPrint.ForeColor = Color.FromArgb(63, 63, 63);
        }

        /// <summary>
        /// Releases mouse capture and sends a message to the form's own handle; any exception is
        /// swallowed.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                SendMessage(this.Handle, 0x0112, 0xF002, 0);
            }
            catch { }
        }
        #endregion

        private void FrmMain_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // When both flags say the print window is showing and it isn't disposed, it is
                // shown again and re-centred.
                if (showFlag && frmShow.showFlag)
                {
                    if (!frmShow.IsDisposed)
                    {
                        btnShowPrint_Click(null, null);
                    }
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(FrmMain), exp);
            }
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // Ticks the menu item to match StartMin; when it is set, the print window is
                // hidden and the form goes to the tray through btnClose_Click.
                var cfg = PrintModel.PrintConfig.PrintInstance;

                var blStartMin = cfg.StartMin;
                tsmopenMin.Checked = blStartMin;

                if (blStartMin)
                {
                    if (frmShow != null)
                    {
                        frmShow.Hide();
                        showFlag = false;
                    }
                    btnClose_Click(sender, e);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }

        private void tsmopenMin_Click(object sender, EventArgs e)
        {       
            try
            {
                var cfg = PrintModel.PrintConfig.PrintInstance;

                // Flips StartMin, ticks the menu item and saves the whole configuration to
                // Config.xml; FrmMain_Shown reads it on the next start.
                var blStartMin=!cfg.StartMin;
                tsmopenMin.Checked = blStartMin;
                cfg.StartMin = blStartMin;
                Xml.SaveConfig(cfg, "", "Config.xml");


            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }       
        }
    }
}
