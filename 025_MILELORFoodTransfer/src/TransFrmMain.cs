/*
 * Runs a repeating sync pass on a background thread and shows its progress in the log box. Load
 * reads the interval from the ini file and starts the loop at once through the Start handler. Each
 * pass, under a static lock, compares a system value from two sources to decide whether to call
 * UpdateCmtrans, downloads data, then uploads four kinds of log data. The Start and Stop tiles
 * swap their enabled state and images so only one of them is active, and they start or stop the
 * thread. The close picture only minimizes the form; the tray menu exits and the settings tile
 * restarts the application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Transfer.BLL;
using System.Drawing;
using System.Threading;
using MILELOR.Food.Transfer.Instal;

namespace MILELOR.Food.Transfer
{
    public partial class TransFrmMain : FrmBase
    {
        //控制是否关闭当前窗体
        bool isClose = false;
        //定义线程
        System.Threading.Thread thread = null;
        /// <summary>
        /// Loop flag read by the worker thread; StartTransData sets it and StopTransData clears it.
        /// </summary>
        bool isTrue = false;
        /// <summary>
        /// Base directory with any "DataTrans\" segment removed, used as the root when looking for
        /// the ini file.
        /// </summary>
        string file = string.Empty;
        string filePath = string.Empty;
        /// <summary>
        /// Minutes between passes; stays 5 unless the ini holds a value that converts to more than
        /// zero.
        /// </summary>
        int transTime = 5;
        /// <summary>
        /// Static, so every form instance shares this lock and doTrans passes can never overlap,
        /// even when a restart leaves an aborting thread behind.
        /// </summary>
        private static Object objThread = new Object();

        public TransFrmMain()
        {
            InitializeComponent();
        }

        private void TransFrmMain_Load(object sender, EventArgs e)
        {
            // Lets the worker thread write to rtxtLog through TransferShowMsg without marshalling
            // to the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;//取消对线程间操作的合法性检查，即可以跨线程操作
            try
            {
                // A base directory such as C:\App\DataTrans\ becomes C:\App\, so the ini is looked
                // for beside the parent first and then inside the DataTrans folder.
                file = AppDomain.CurrentDomain.BaseDirectory.Replace("DataTrans\\", "");
                filePath = Path.Combine(file, "MILELOR.Food.ini");
                if (!File.Exists(filePath))
                    filePath = Path.Combine(file, "DataTrans", "MILELOR.Food.ini");
                IniFile ini = new IniFile(filePath);
                Log.WriteDebug(this.GetType(), filePath);
                // The value is read and converted twice; TransTime=10 gives a sleep of 600000 ms,
                // while an empty or zero value keeps the default.
                if (Utils.ToIntEx(ini.IniReadValue("SETTIME", "TransTime", "")) > 0)
                {
                    this.transTime = Utils.ToIntEx(ini.IniReadValue("SETTIME", "TransTime", ""));
                }
                lblVer.Text = "Ver:" + TransCommon.GetLocalVer();
                // Calling the handler with null arguments applies the same tile state as a click
                // and starts the first pass immediately.
                btnbegin_Click(null, null);

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 启动转换线程
        /// </summary>
        private void StartTransData()
        {
            // The flag must be set before the thread starts or the loop would exit on its first
            // check. Each call creates a new thread and overwrites the reference to the previous
            // one.
            isTrue = true;
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isTrue)
                {

                    doTrans();
                    // The sleep follows each pass, so clearing the flag alone takes effect only
                    // after up to transTime minutes; StopTransData therefore also aborts the
                    // thread.
                    Thread.Sleep(1000 * 60 * transTime);
                }
            }));
            // A background thread does not keep the process alive once the forms have closed.
            thread.IsBackground = true;
            thread.Start();
        }

        private void doTrans()
        {
            // Enter is taken before the try so the finally only releases a lock that was actually
            // acquired.
            Monitor.Enter(objThread);
            try
            {
                // Order per pass: the backup-table check, then the download, then the uploads in
                // list order.
                List<UpInfo> li = new List<UpInfo>();
                li.Add(UpInfo.PayLog);
                li.Add(UpInfo.MemLog);
                li.Add(UpInfo.DishLog);
                li.Add(UpInfo.OffLog);
                IsClearData();
                DownPosData();
                UpPosData(li);
            }
            catch (ThreadAbortException ex)
            {
                Log.WriteLog(this.GetType(), "Start ThreadAbortException:" + ex);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "Start Exception:" + ex);
            }
            finally
            {
                Monitor.Exit(objThread);
            }
        }
        #region 清理备份表
        /// <summary>
        /// 是否清除备份表
        /// </summary>
        private void IsClearData()
        {
            // Both reads use key "1007"; only a strictly greater Ali value runs the update, e.g. 3
            // against 2 updates and 2 against 2 does not.
            int aliValue = GetAliSysValue();
            int posValue = GetPosSysValue();
            if (aliValue > posValue)
            {
                UpdateTable();
            }
        }

        /// <summary>
        /// 获取Ali数据库系统变量
        /// </summary>
        /// <returns></returns>
        private int GetAliSysValue()
        {
            return Utils.ToIntEx(BizSystem.GetAliValue("1007", false));
        }

        /// <summary>
        /// 获取Pos数据库系统变量
        /// </summary>
        /// <returns></returns>
        private int GetPosSysValue()
        {
            return Utils.ToIntEx(TransCommon.GetValue(Utils.ToStringEx(SysParam.softId), SysParam.BranchNo, "1007"));
        }

        /// <summary>
        /// 修改正式表的数据
        /// </summary>
        private void UpdateTable()
        {
            BizResult result = BizSystem.UpdateCmtrans();
        }

        #endregion
        /// <summary>
        /// 停止线程方法
        /// </summary>
        private void StopTransData()
        {
            // The flag is cleared first so the loop also ends if the abort does not land; Abort
            // interrupts the worker even while it sleeps.
            isTrue = false;
            if (thread != null)
            {
                try
                {
                    //终止线程
                    thread.Abort();
                }
                catch (ThreadAbortException ex)
                {
                    Log.WriteLog(this.GetType(), "Stop ThreadAbortException:" + ex);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), "Stop Exception:" + ex);
                }
            }
        }

        #region 下载数据
        /// <summary>
        /// 下载数据
        /// </summary>
        private void DownPosData()
        {
            try
            {
                // The key is built from the soft id, operator id and branch number, the same way
                // as in UpPosData.
                string key = HashEncode.GetKey(Utils.ToStringEx(SysParam.softId), SysParam.operId, SysParam.BranchNo);
                BizDownData data = new BizDownData();
                string type = "zip";
                // A new BizDownData each pass means this subscription does not pile up across
                // passes.
                data.DownShowMsg += new Action<string, bool>(TransferShowMsg);
                BizResult result = data.GetData(key, Utils.ToStringEx(SysParam.softId), SysParam.BranchNo, type);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion 下载数据

        #region 上传POS的数据
        /// <summary>
        /// 上传pos的数据
        /// </summary>
        private void UpPosData(List<UpInfo> upList)
        {
            try
            {
                string key = HashEncode.GetKey(Utils.ToStringEx(SysParam.softId), SysParam.operId, SysParam.BranchNo);
                BizUpload data = new BizUpload();
                data.UpShowMsg += new Action<string, bool>(TransferShowMsg);
                Log.WriteDebug("获取上传数据列表");
                TransferShowMsg("获取上传数据列表", true);
                // One upload per kind in PayLog, MemLog, DishLog, OffLog order; an exception stops
                // the remaining kinds, because the try surrounds the whole loop.
                foreach (UpInfo item in upList)
                {
                    BizResult result = data.UpPosSaleData(key, item);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #endregion 上传POS的数据

        #region 通知栏操作事件
        /// <summary>
        /// 信息输出方法
        /// </summary>
        /// <param name="strMsg"></param>
        private void TransferShowMsg(string strMsg, bool isTrue)
        {
            // The parameter isTrue hides the loop field here, so this passes the message's own
            // flag and not the running state.
            AppUtils.Append(isTrue, strMsg, this.rtxtLog, "");
        }

        /// <summary>
        /// 任务栏中的右击菜单状态的实现
        /// <summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// 托盘区信息回复到窗口
        /// </summary>
        private void ntyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Only a minimized window is restored; double-clicking the icon does nothing
            // otherwise.
            if (this.WindowState == FormWindowState.Minimized)//判断窗口是否最小化
            {
                try
                {
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }
        #endregion 通知栏操作事件

        private void btnbegin_Click(object sender, EventArgs e)
        {
            // Disabling Start while the loop runs stops a second click from creating another
            // worker thread.
            pnlStart.Enabled = false;
            pnlStop.Enabled = true;
            ////开始
            //1、改背景图
            picStart.BackgroundImage = MILELOR.Food.Transfer.Properties.Resources.开始灰色;
            picStart.BackgroundImageLayout = ImageLayout.Zoom;
            ////停止
            picStop.BackgroundImage = MILELOR.Food.Transfer.Properties.Resources.停止;
            picStop.BackgroundImageLayout = ImageLayout.Zoom;
            StartTransData();
        }

        /// <summary>
        /// Re-enables Start and aborts the running worker.
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            pnlStart.Enabled = true;
            pnlStop.Enabled = false;
            //开始
            picStart.BackgroundImage = MILELOR.Food.Transfer.Properties.Resources.开始;
            picStart.BackgroundImageLayout = ImageLayout.Zoom;
            //停止
            picStop.BackgroundImage = MILELOR.Food.Transfer.Properties.Resources.停止灰色;
            picStop.BackgroundImageLayout = ImageLayout.Zoom;
            StopTransData();
        }

        /// <summary>
        /// When idle this just starts; when running it stops and starts again, so a pass begins now
        /// instead of after the current sleep.
        /// </summary>
        private void btnManual_click(object sender, EventArgs e)
        {
            //手动操作->将两个控件可用状态取反
            if (pnlStart.Enabled)
            {
                //数据同步操作
                //启动
                btnbegin_Click(sender, e);
            }
            else
            {
                btnEnd_Click(sender, e);
                btnbegin_Click(sender, e);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close picture hides the form to the tray instead of ending the program.
            this.WindowState = FormWindowState.Minimized;
            ntyIcon.Visible = true;
            isClose = false;
        }

        private void tscExit_Click(object sender, EventArgs e)
        {
            // Exit happens only on OK; the tray icon is disposed first so it does not linger after
            // the process ends.
            if (MessageBoxEx.ShowQuestion("是否确定退出门店同步云端工具？", "示例软件") == DialogResult.OK)
            {
                isClose = true;
                ntyIcon.Dispose();
                Program.Application_ApplicationExit(sender, e);
                System.Windows.Forms.Application.Exit();
            }
        }

        private void pnlStart_MouseEnter(object sender, EventArgs e)
        {
            pnlStart.BackColor = Color.FromArgb(245, 245, 245);
            pnlStart.BorderStyle = BorderStyle.FixedSingle;
            lblStart.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlStart_MouseLeave(object sender, EventArgs e)
        {
            // Mono recreates a panel's window when its border changes and then reports a leave while
            // the pointer is still over it; such a leave is no leave (and would flip the border again).
            if (pnlStart.ClientRectangle.Contains(pnlStart.PointToClient(Control.MousePosition))) return;
            pnlStart.BackColor = Color.FromArgb(253, 253, 253);
            pnlStart.BorderStyle = BorderStyle.None;
            lblStart.ForeColor = Color.FromArgb(63, 63, 63);
        }

        private void pnlStop_MouseEnter(object sender, EventArgs e)
        {
            pnlStop.BackColor = Color.FromArgb(245, 245, 245);
            pnlStop.BorderStyle = BorderStyle.FixedSingle;
            lblStop.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlStop_MouseLeave(object sender, EventArgs e)
        {
            // Same guard against a false leave as on the Start tile.
            if (pnlStop.ClientRectangle.Contains(pnlStop.PointToClient(Control.MousePosition))) return;
            pnlStop.BackColor = Color.FromArgb(253, 253, 253);
            pnlStop.BorderStyle = BorderStyle.None;
            lblStop.ForeColor = Color.FromArgb(63, 63, 63);
        }

        private void TransFrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close disposes the tray icon, covering paths that do not go through the tray
            // Exit item.
            ntyIcon.Dispose();
        }

        /// <summary>
        /// 标题栏移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                // WM_SYSCOMMAND (0x0112) with 0xF012 starts a window move as if the caption were
                // dragged, letting the title panel move the form.
                SendMessage(Handle, 0x0112, 0xF012, 0);
            }
            catch
            {

            }
        }

        private void pnlSet_Click(object sender, EventArgs e)
        {
            // A restart after OK makes Load reread the ini, so changed settings such as TransTime
            // take effect; other results leave the loop running.
            FrmSetup setFrm = new FrmSetup(true);
            setFrm.ShowDialog();
            if (setFrm.DialogResult == DialogResult.OK)
            {
                //重启应用程序
                isClose = true;
                Program.Application_ApplicationExit(sender, e);
                System.Windows.Forms.Application.Restart();
                //修改参数界面的参数，同步服务端需要重启
            }
        }

        private void pnlSet_MouseEnter(object sender, EventArgs e)
        {
            pnlSet.BackColor = Color.FromArgb(245, 245, 245);
            pnlSet.BorderStyle = BorderStyle.FixedSingle;
            lblSet.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlSet_MouseLeave(object sender, EventArgs e)
        {
            if (pnlSet.ClientRectangle.Contains(pnlSet.PointToClient(Control.MousePosition))) return;
            pnlSet.BackColor = Color.FromArgb(253, 253, 253);
            pnlSet.BorderStyle = BorderStyle.None;
            lblSet.ForeColor = Color.FromArgb(63, 63, 63);
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Clears only the on-screen text; files written through Log are not touched.
            rtxtLog.Clear();
        }

        private void pnlManualOper_MouseEnter(object sender, EventArgs e)
        {
            // Hover styling; the matching leave handler restores the colours and removes the
            // border.
            pnlManualOper.BackColor = Color.FromArgb(245, 245, 245);
            pnlManualOper.BorderStyle = BorderStyle.FixedSingle;
            lblManualOper.ForeColor = Color.FromArgb(252, 155, 101);
        }

        private void pnlManualOper_MouseLeave(object sender, EventArgs e)
        {
            if (pnlManualOper.ClientRectangle.Contains(pnlManualOper.PointToClient(Control.MousePosition))) return;
            pnlManualOper.BackColor = Color.FromArgb(253, 253, 253);
            pnlManualOper.BorderStyle = BorderStyle.None;
            lblManualOper.ForeColor = Color.FromArgb(63, 63, 63);
        }
    }
}
