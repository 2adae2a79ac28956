/*
 * Shows kitchen-print records in four tabs: a text log, the batch being printed, slips waiting to
 * print, and finished slips. Pending masters come from BizOrderManage.SelectPrintMaster into
 * dgvPrintNew. StartTask later reads that grid back, fetches each slip's details, groups the slips
 * by print_id and hands each group to printThread. The static PrintThread events and
 * FrmMain.ShowMsg, subscribed in Load, feed the log box and the printing grid from other threads.
 * For the finished tab, a worker thread loads masters and caches all details in m_LstprintDetai
 * while a wait dialog is shown. Selecting a finished row then filters that cache in memory instead
 * of querying again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.Printer
{
    public partial class FrmPrintShow : FrmBase
    {
        #region  系统级别 方法坐标计算相关
        //窗体运动坐标计算
       
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

     

        /// <summary>
        /// Takes int message arguments and returns bool; in this file only pnlTitle_MouseDown calls
        /// it, right after ReleaseCapture.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #endregion
        #region  init函数定义

        /// <summary>
        /// Starts true; btnClose_Click sets it to false at the moment it hides the form.
        /// </summary>
        public bool showFlag = true; //显示窗体 

        #endregion

        #region 变量定义
        /// <summary>
        /// Receives every print batch built in StartTask; the events this form listens to are
        /// subscribed on the PrintThread type itself, not on this instance.
        /// </summary>
        PrintThread printThread = new PrintThread();

        /// <summary>
        /// Static, so every FrmPrintShow instance shares one lock; StartTask holds it for the whole
        /// run, so two calls never read and dispatch the pending grid at the same time.
        /// </summary>
        private static object objThread = new object();

        /// <summary>
        /// Used only for the status updates sent by the delete and reprint actions; reads go
        /// through the static BizOrderManage instead.
        /// </summary>
        BizCookroomManage bizManage = new BizCookroomManage();

        /// <summary>
        /// Cache of finished-slip details for the chosen date range. It starts empty, so the
        /// finished detail grid shows nothing until the query button has been used once.
        /// </summary>
        List<pos_printdetailParam> m_LstprintDetai = new List<pos_printdetailParam>();
        #endregion

        /// <summary>
        /// Only builds the controls; data loading and event subscriptions wait for the Load event.
        /// </summary>
        public FrmPrintShow()
        {
            InitializeComponent();

        }

        private void FrmPrintShow_Load(object sender, EventArgs e)
        {
            // DateTime.Now carries the time of day, so the range is the last 48 hours rather than
            // whole days: opened at 10:30, the start is 10:30 two days earlier.
            this.DateTimeStart.Value = System.DateTime.Now.AddDays(-2);
            this.DateTimeEnd.Value   = System.DateTime.Now;
            try
            {
                // The pending grid is filled before the handlers are attached, so the first
                // RefreshPrint from the print thread finds a populated form.
                LoadPrintNew();
                // Because these events are static, each subscription keeps a reference to this
                // form. RefreshPrint re-queries pending slips, AddGridViewIng shows the current
                // batch and ShowMsg writes to the log.
                PrintThread.RefreshPrint += RefreshPrint;
                PrintThread.AddGridViewIng += AddGridViewIng;
                PrintThread.ShowMsg += FrmMain_ShowMsg;
                // Messages from the main form go through the same log writer, so both sources
                // interleave in one text box in arrival order.
                FrmMain.ShowMsg += FrmMain_ShowMsg;
            }
            catch (Exception ex)
            {
                // LoadPrintNew catches its own errors, so this mainly covers a failure while
                // attaching the handlers.
                Log.WriteLog(this.GetType(), ex);
            }
            // A static property, so it turns off the cross-thread access check for every control
            // in the process, not just this form; the handlers below still use Invoke whenever
            // InvokeRequired is true.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Passed as a success message, so it is written in black as the first log line.
            FrmMain_ShowMsg(new ShowInfo(true, " 打印未开启..."));
        }

        /// <summary>
        /// 加载新打印任务
        /// </summary>
        private void LoadPrintNew()
        {
            try
            {
                // Flag "0" asks only for masters not yet printed; the pending grid's formatter
                // shows "0" as unfinished.
                pos_printmasterParam param = new pos_printmasterParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.print_flag = "0";
                ((IParam)param).bizType = BizType.GET_POS_PRINT_MASTER;
                // The query runs on whichever thread called LoadPrintNew; only the grid work below
                // is marshalled to the UI thread.
                var printLst = BizOrderManage.SelectPrintMaster(param);
                // StartTask can call this from a non-UI thread, so filling the grid is pushed
                // through Invoke in that case.
                if (this.dgvPrintNew.InvokeRequired)
                {
                    dgvPrintNew.Invoke(new ThreadStart(() => { GetPrintNewMaster(printLst); }));
                }
                else
                {
                    GetPrintNewMaster(printLst);
                }
                // After the rows are rebuilt, the detail grid is reloaded for the new current row;
                // null sender and args are enough because the handler ignores both.
                if (this.dgvPrintNew.InvokeRequired)
                    dgvPrintNew.Invoke(new ThreadStart(() => { dgvPrintNew_SelectionChanged(null, null); }));
                else
                    dgvPrintNew_SelectionChanged(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Rebuilds dgvPrintNew from scratch on every call, so any checkbox ticks from before are
        /// lost.
        /// </summary>
        private void GetPrintNewMaster(List<pos_printmasterParam> printLst)
        {
            try
            {
                if (dgvPrintNew == null) return;
                // Rows are cleared before the select-all box is reset. If the box was checked,
                // unchecking it fires chkNewSelAll_CheckedChanged, which then loops over zero
                // rows.
                if (dgvPrintNew.Rows != null) dgvPrintNew.Rows.Clear();
                this.chkNewSelAll.Checked = false;

                // A null or empty list leaves the grid empty and the header numbering loop is
                // skipped.
                if (printLst == null || printLst.Count <= 0)
                {
                    return;
                }
                foreach (var param in printLst)
                {
                    // Rows.Add() returns the new row's index, which addresses the cells of just
                    // that row below.
                    int index = dgvPrintNew.Rows.Add();
                    // Every row gets an explicit false, so the (bool) casts in btnDelete_Click and
                    // StartTask's readers always find a boolean rather than an empty cell.
                    dgvPrintNew.Rows[index].Cells["ColNewSeleded"].Value = false;
                    dgvPrintNew.Rows[index].Cells["ColNewSoftId"].Value = param.softid;
                    // print_id
                    dgvPrintNew.Rows[index].Cells["ColNewPrintId"].Value = param.print_id;
                    dgvPrintNew.Rows[index].Cells["ColNewSheetNo"].Value = param.sheet_no;
                    dgvPrintNew.Rows[index].Cells["ColNewDesk"].Value = param.dr_no;
                    dgvPrintNew.Rows[index].Cells["ColNewSectNo"].Value = param.sect_no;
                    dgvPrintNew.Rows[index].Cells["ColNewSectName"].Value = param.sect_name;
                    dgvPrintNew.Rows[index].Cells["ColNewServiceMan"].Value = param.service_man;
                    // The raw flag is stored; only the display is turned into text, by
                    // dgvPrintNew_CellFormatting.
                    dgvPrintNew.Rows[index].Cells["ColNewPrintState"].Value = param.print_flag;
                    // The visible column gets the description, while the hidden ColNewPrintTypeNo
                    // keeps the raw code. CellFormatting changes only what is drawn, so StartTask
                    // reads back the code unchanged.
                    dgvPrintNew.Rows[index].Cells["ColNewPrintType"].Value = BizPrintType.GetDesc(Utils.ToIntEx(param.print_type));
                    dgvPrintNew.Rows[index].Cells["ColNewPrintTypeNo"].Value = param.print_type;
                    // The hidden order_type and tablet_no columns exist only so StartTask can copy
                    // these values into the batch it builds.
                    dgvPrintNew.Rows[index].Cells["order_type"].Value = param.order_type;
                    dgvPrintNew.Rows[index].Cells["tablet_no"].Value = param.tablet_no;
                    // The source object is kept on the row, though StartTask rebuilds its
                    // parameters from the cell values instead.
                    dgvPrintNew.Rows[index].Tag = param;
                }
                // Row headers are numbered from 1 in display order, so three slips show 1, 2 and
                // 3.
                int i = 1;
                foreach (DataGridViewRow row in dgvPrintNew.Rows)
                {
                    row.HeaderCell.Value = Utils.ToStringEx(i);
                    i++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintShow), ex);
            }
        }

        /// <summary>
        /// 加载已完成打印任务
        /// </summary>
        private void LoadPrintFinish()
        {
            try
            {
                // Flag "1" together with the picker range selects finished masters; the
                // history-page biz type tells the back end which query to run.
                pos_printmasterParam param = new pos_printmasterParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.print_flag = "1";
                ((IParam)param).bizType = BizType.SELECT_PRINT_MASTER_HISTORY_PAGE;
                // Both values include the time of day shown by the pickers' clock, not just the
                // date.
                param.Query_dateStart = this.DateTimeStart.Value;
                param.Query_dateEnd   = this.DateTimeEnd.Value;
                var printLst = BizOrderManage.GetHistoryPrintMaster(param);
                // btnQueryFinish_Click runs this on a worker thread, so the Invoke branch is the
                // one normally taken.
                if (this.dgvPrintFinish.InvokeRequired)
                {
                    dgvPrintFinish.Invoke(new ThreadStart(() => { GetPrintFinishMaster(printLst); }));
                }
                else
                {
                    GetPrintFinishMaster(printLst);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 加载已完成打印任务详情
        /// </summary>
        private void LoadPrintFinishDetail()
        {
            try
            {
                // No sheet or print_id is set, so this fetches every detail in the date range in
                // one call. dgvPrintFinish_SelectionChanged later picks the rows it needs from
                // that set.
                pos_printdetailParam print_detail = new pos_printdetailParam();
                print_detail.softid = SysParam.softId;
                print_detail.branch_jg = SysParam.BranchNo;
                print_detail.Query_dateStart = this.DateTimeStart.Value;
                print_detail.Query_dateEnd = this.DateTimeEnd.Value;
                ((IParam)print_detail).bizType = BizType.GET_HISTORY_PRINT_DETAIL;
                List<pos_printdetailParam> printDetailLst = BizOrderManage.SelectPrintDetail(print_detail);
                // On an empty result m_LstprintDetai is replaced by the new, empty list.
                if (printDetailLst != null)
                {
                    // A null result leaves the earlier cache in place, so details from the
                    // previous query stay available.
                    m_LstprintDetai = printDetailLst;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Same rebuild as GetPrintNewMaster, but without the order type and tablet columns, which
        /// the finished grid does not have.
        /// </summary>
        private void GetPrintFinishMaster(List<pos_printmasterParam> printLst)
        {
            try
            {
                if (dgvPrintFinish == null) return;
                if (dgvPrintFinish.Rows != null) dgvPrintFinish.Rows.Clear();
                // As in the pending grid, rows are cleared first, so resetting the select-all box
                // touches no rows.
                this.chkFinishSelAll.Checked = false;

                if (printLst == null || printLst.Count <= 0)
                {
                    return;
                }
                foreach (var param in printLst)
                {
                    int index = dgvPrintFinish.Rows.Add();
                    // The explicit false keeps the (bool) cast in btnPrintAgain_Click from meeting
                    // an empty cell.
                    dgvPrintFinish.Rows[index].Cells["ColFinishSeleded"].Value = false;
                    dgvPrintFinish.Rows[index].Cells["ColFinishSoftId"].Value = param.softid;
                    // print_id
                    dgvPrintFinish.Rows[index].Cells["ColFinishPrintId"].Value = param.print_id;
                    dgvPrintFinish.Rows[index].Cells["ColFinishSheetNo"].Value = param.sheet_no;
                    dgvPrintFinish.Rows[index].Cells["ColFinishDesk"].Value = param.dr_no;
                    dgvPrintFinish.Rows[index].Cells["ColFinishSectNo"].Value = param.sect_no;
                    dgvPrintFinish.Rows[index].Cells["ColFinishSectName"].Value = param.sect_name;
                    dgvPrintFinish.Rows[index].Cells["ColFinishServiceMan"].Value = param.service_man;
                    dgvPrintFinish.Rows[index].Cells["ColFinishPrintState"].Value = param.print_flag;
                    dgvPrintFinish.Rows[index].Cells["ColFinishPrintType"].Value = BizPrintType.GetDesc(Utils.ToIntEx(param.print_type));
                    dgvPrintFinish.Rows[index].Cells["ColFinishPrintTypeNo"].Value = param.print_type;
                    dgvPrintFinish.Rows[index].Tag = param;
                }
                int i = 1;
                foreach (DataGridViewRow row in dgvPrintFinish.Rows)
                {
                    row.HeaderCell.Value = Utils.ToStringEx(i);
                    i++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintShow), ex);
            }
        }

        /// <summary>
        /// Hides instead of closing, so the grids, the cache and the static event subscriptions
        /// stay alive for the next time the form is shown.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Hide();
            showFlag = false;

        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears only the on-screen text; the messages written through Log.WriteLog are
                // untouched.
                txtLog.Clear();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "清空厨打日志异常，异常信息：" + ex.Message);
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The log box's context-menu entry reuses the button handler; neither argument is
            // read.
            btnClearLog_Click(null, null);
        }
        #region 重打、删除、列名

        /// <summary>
        /// Collects the ticked pending slips, asks for confirmation, marks masters and details with
        /// flag "3", then reloads the pending list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                List<pos_printmasterParam> printMasterLst = new List<pos_printmasterParam>();
                List<pos_printdetailParam> printDetailLst = new List<pos_printdetailParam>();
                // Commits a checkbox cell still in edit mode; without it, the box the user clicked
                // last could still read its old value in the loop.
                dgvPrintNew.EndEdit();
                pos_printmasterParam printMaster;
                pos_printdetailParam printDetail;

                for (int i = 0; i < dgvPrintNew.Rows.Count; i++)
                {
                    // Relies on every row's checkbox holding a boolean, which GetPrintNewMaster
                    // and the select-all handler ensure.
                    if ((bool)dgvPrintNew["ColNewSeleded", i].Value)
                    {
                        
                        printMaster = new pos_printmasterParam();
                        // The company id comes from the row's own cell here, whereas StartTask
                        // uses SysParam.softId.
                        printMaster.softid = Utils.ToIntEx(dgvPrintNew["ColNewSoftId", i].Value);
                        printMaster.sheet_no = Utils.ToStringEx(dgvPrintNew["ColNewSheetNo", i].Value);
                        printMaster.print_id = Utils.ToStringEx(dgvPrintNew["ColNewPrintId", i].Value);
                        // The state formatters in this form map only "0" and "1", so a row
                        // carrying "3" would show the raw value.
                        printMaster.print_flag = "3";
                        printMasterLst.Add(printMaster);

                        printDetail = new pos_printdetailParam();
                        printDetail.softid = printMaster.softid;
                        printDetail.sheet_no = printMaster.sheet_no;
                        printDetail.print_id = printMaster.print_id;
                        printDetail.print_memo = "删除";
                        printDetail.print_flag = "3";
                        printDetailLst.Add(printDetail);
                    }
                }
                // When nothing is ticked, the user gets a message and no confirmation is asked.
                if (printMasterLst.Count > 0)
                {
                    
                    DialogResult dr = MessageBoxEx.ShowQuestion("您确定要删除所选择的单号吗？");
                    // Only a Cancel result stops the action; any other answer goes ahead.
                    if (dr == DialogResult.Cancel) return;
                    // Masters are updated first, then details, and only then is the pending list
                    // re-queried, so the grid reflects both updates.
                    DeletePrintMaster(printMasterLst);
                    UpdatePrintDetail(printDetailLst);
                    RefreshPrint();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择任何数据！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Works on the ticked finished slips and sets master and detail flags back to "0", so the
        /// slips can show up again in the pending list.
        /// </summary>
        private void btnPrintAgain_Click(object sender, EventArgs e)
        {
            try
            {
                List<pos_printmasterParam> printMasterLst = new List<pos_printmasterParam>();
                List<pos_printdetailParam> printDetailLst = new List<pos_printdetailParam>();
                // Commits any checkbox still being edited before the ticks are read.
                dgvPrintFinish.EndEdit();
                pos_printmasterParam printMaster;
                pos_printdetailParam printDetail;

                for (int i = 0; i < dgvPrintFinish.Rows.Count; i++)
                {
                    if ((bool)dgvPrintFinish["ColFinishSeleded", i].Value)
                    {
                        printMaster = new pos_printmasterParam();
                        printMaster.softid = Utils.ToIntEx(dgvPrintFinish["ColFinishSoftId", i].Value);
                        printMaster.sheet_no = Utils.ToStringEx(dgvPrintFinish["ColFinishSheetNo", i].Value);
                        printMaster.print_id = Utils.ToStringEx(dgvPrintFinish["ColFinishPrintId", i].Value);
                        // No master flag is set here; UpdatePrintMaster writes "0" into each item
                        // before sending it.
                        printMasterLst.Add(printMaster);

                        printDetail = new pos_printdetailParam();
                        printDetail.softid = printMaster.softid;
                        printDetail.sheet_no = printMaster.sheet_no;
                        printDetail.print_id = printMaster.print_id;
                        printDetail.print_memo = "重打";
                        // Detail flag "0" with a reprint memo lets the detail rows be fetched
                        // again by StartTask, whose detail query also asks for flag "0".
                        printDetail.print_flag = "0";
                        printDetailLst.Add(printDetail);
                    }
                }
                if (printMasterLst.Count > 0)
                {
                    DialogResult dr = MessageBoxEx.ShowQuestion("您确定要重打所选择的单号吗？");
                    if (dr == DialogResult.Cancel) return;
                    // The master update overwrites each item's print_flag with "0" in place, so
                    // printMasterLst holds "0" on return.
                    UpdatePrintMaster(printMasterLst);
                    UpdatePrintDetail(printDetailLst);
                    // After the reload, the reprinted sheets can appear in the pending grid and be
                    // picked up by the next StartTask run.
                    RefreshPrint();
                    // One operation-log entry is added per selected sheet, after the refresh and
                    // whatever the individual update results were.
                    foreach (var item in printMasterLst)
                    {
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_txt = "重打厨打单",
                            sheet_no = item.sheet_no,
                            oper_type = Utils.ToStringEx((int)LogType.RePrint)
                        });
                    }
                    
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择任何数据！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 修改、删除

        /// <summary>
        /// The flag "3" set by btnDelete_Click is what this sends; the same UpdatePrintMaster call
        /// is used, and each result is reported to the log as success, or as failure with errMsg.
        /// </summary>
        protected void DeletePrintMaster(List<pos_printmasterParam> paramLst)
        {
            try
            {
                if (paramLst != null && paramLst.Count > 0)
                {
                    // An exception ends the loop for the remaining items, because the catch sits
                    // outside it; items already sent stay updated.
                    foreach (pos_printmasterParam param in paramLst)
                    {
                        FrmMain_ShowMsg(new ShowInfo(true, "删除，批次号:" + param.print_id + " 单号:" + param.sheet_no));
                        BizResult result = bizManage.UpdatePrintMaster(param);
                        if (((IResult)result).bResult)
                        {
                            FrmMain_ShowMsg(new ShowInfo(true, "删除成功！"));
                        }
                        else
                        {
                            FrmMain_ShowMsg(new ShowInfo(false, "删除失败！" + ((IResult)result).errMsg));
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Forces each item to flag "0" and sends it. No result is inspected, and the log line is
        /// written after every call whatever it returned.
        /// </summary>
        protected void UpdatePrintMaster(List<pos_printmasterParam> paramLst)
        {
            try
            {
                if (paramLst != null && paramLst.Count > 0)
                {
                    foreach (pos_printmasterParam param in paramLst)
                    {
                        // Changes the caller's object itself, not a copy.
                        param.print_flag = "0";
                        bizManage.UpdatePrintMaster(param);
                        FrmMain_ShowMsg(new ShowInfo(true, "重打，批次号:" + param.print_id + " 单号:" + param.sheet_no));
                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Sends one update per detail item; an exception stops the rest and is only logged.
        /// </summary>
        protected void UpdatePrintDetail(List<pos_printdetailParam> paramLst)
        {
            try
            {
                if (paramLst != null && paramLst.Count > 0)
                {
                    foreach (pos_printdetailParam param in paramLst)
                    {
                        bizManage.UpdatePrintDetail(param);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #endregion

        /// <summary>
        /// Opens the order list modally. The grids here are not reloaded when it closes.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            FrmOrderList frm = new FrmOrderList();
            frm.ShowDialog();
        }

        /// <summary>
        /// Writes the same value into every row's checkbox; it also runs when GetPrintNewMaster
        /// resets the box.
        /// </summary>
        private void chkNewSelAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool chkNewSelAll = this.chkNewSelAll.Checked;
                for (int i = 0; i < dgvPrintNew.Rows.Count; i++)
                {
                    dgvPrintNew["ColNewSeleded", i].Value = chkNewSelAll;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Same pattern for the finished grid; the local reuses the pending handler's name but
        /// reads chkFinishSelAll.
        /// </summary>
        private void chkFinishSelAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool chkNewSelAll = this.chkFinishSelAll.Checked;
                for (int i = 0; i < dgvPrintFinish.Rows.Count; i++)
                {
                    dgvPrintFinish["ColFinishSeleded", i].Value = chkNewSelAll;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #region tab控制和按钮风格状态

        /// <summary>
        /// The four tab buttons call this directly after setting SelectedTab, with null arguments
        /// that are never read.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each tab shows only its own action panel; the printing tab shows none, because
                // it has no actions.
                if (tabControl1.SelectedTab == tabPage1)
                {
                    pnlTab1.Visible = true;
                    pnlTab2.Visible = false;
                    pnlTab3.Visible = false;
                    pnlTab1.Dock = DockStyle.Right;
                }
                else if (tabControl1.SelectedTab == tabPage2)
                {
                    pnlTab1.Visible = false;
                    pnlTab2.Visible = false;
                    pnlTab3.Visible = false;
                }
                else if (tabControl1.SelectedTab == tabPage3)
                {
                    pnlTab1.Visible = false;
                    pnlTab2.Visible = true;
                    pnlTab3.Visible = false;
                    pnlTab2.Dock = DockStyle.Right;
                    // The pending list is re-queried every time its tab is opened. The finished
                    // tab is not, and needs the query button.
                    LoadPrintNew();
                }
                else if (tabControl1.SelectedTab == tabPage4)
                {
                    pnlTab1.Visible = false;
                    pnlTab2.Visible = false;
                    pnlTab3.Visible = true;
                    pnlTab3.Dock = DockStyle.Right;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Bolds the clicked button and resets the other three to regular; new Font objects are
        /// built on every click.
        /// </summary>
        private void btnPrintLog_Click(object sender, EventArgs e)
        {
            btnPrintLog.ForeFont = new Font("微软雅黑", 12f,System.Drawing.FontStyle.Bold);
            btnPrinting.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrintNew.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrintFinish.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            // SelectedTab is set before the panel logic runs, because that logic decides from
            // SelectedTab.
            tabControl1.SelectedTab = tabPage1;
            tabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Same pattern as btnPrintLog_Click, for the printing tab.
        /// </summary>
        private void btnPrinting_Click(object sender, EventArgs e)
        {
            btnPrintLog.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrinting.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold);
            btnPrintNew.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrintFinish.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            tabControl1.SelectedTab = tabPage2;
            tabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Same pattern, for the pending tab; through tabControl1_SelectedIndexChanged this also
        /// reloads the pending slips.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            btnPrintLog.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrinting.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrintNew.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold);
            btnPrintFinish.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            tabControl1.SelectedTab = tabPage3;
            tabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Same pattern, for the finished tab; its data is not reloaded here.
        /// </summary>
        private void btnPrintFinish_Click(object sender, EventArgs e)
        {
            btnPrintLog.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrinting.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrintNew.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular);
            btnPrintFinish.ForeFont = new Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold);
            tabControl1.SelectedTab = tabPage4;
            tabControl1_SelectedIndexChanged(null, null);
        }
        #endregion

        #region 添加待打印信息，日志跟踪

        /// <summary>
        /// Writes one timestamped entry to txtLog: black for a success result, red otherwise. The
        /// colour is set first so the appended text takes it.
        /// </summary>
        private void FrmMain_ShowMsg(ShowInfo sMsg)
        {
            try
            {
                // Messages from the print thread arrive off the UI thread, so the same steps run
                // through Invoke there.
                if (txtLog.InvokeRequired)
                {
                    txtLog.Invoke(new ThreadStart(() =>
                    {
                        if (sMsg.result)
                        {
                            txtLog.SelectionColor = Color.Black;
                        }
                        else
                        {
                            txtLog.SelectionColor = Color.Red;
                        }
                        // Each entry is the current time, a line break, the message and a newline;
                        // a failed message "x" at 10:00 appears as a red timestamp line followed
                        // by a red line with x.
                        txtLog.AppendText(System.DateTime.Now.ToString() + "\r\n" + sMsg.errMsg + "\n");

                    }));

                }
                else
                {
                    if (sMsg.result)
                        txtLog.SelectionColor = Color.Black;
                    else
                        txtLog.SelectionColor = Color.Red;
                    txtLog.AppendText(System.DateTime.Now.ToString() + "\r\n" + sMsg.errMsg + "\n");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintShow), ex);
            }
        }
        #endregion

        #region 更新datagridview信息

        /// <summary>
        /// Checks InvokeRequired on dgvPrintNew although dgvPrintIng is updated; both were created
        /// on the same thread in InitializeComponent, so either answers the same.
        /// </summary>
        private void AddGridViewIng(pos_printmasterParam param)
        {
            try
            {
                if (dgvPrintNew.InvokeRequired)
                {
                    dgvPrintNew.Invoke(new ThreadStart(() => { GetIng(param); }));
                }
                else
                {
                    GetIng(param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintShow), ex);
            }
        }
        /// <summary>
        /// The printing grid holds at most one row: it is cleared, then the given master is added.
        /// A null argument just leaves it empty.
        /// </summary>
        private void GetIng(pos_printmasterParam param)
        {
            try
            {
                if (dgvPrintIng == null) return;
                if (dgvPrintIng.Rows != null) dgvPrintIng.Rows.Clear();
                if (param != null)
                {
                    int index = dgvPrintIng.Rows.Add();
                    dgvPrintIng.Rows[index].Cells["ColIngSoftId"].Value = param.softid;
                    dgvPrintIng.Rows[index].Cells["ColIngPrintId"].Value = param.print_id;
                    dgvPrintIng.Rows[index].Cells["ColIngSheetNo"].Value = param.sheet_no;
                    dgvPrintIng.Rows[index].Cells["ColIngDesk"].Value = param.dr_no;
                    dgvPrintIng.Rows[index].Cells["ColIngSectNo"].Value = param.sect_no;
                    dgvPrintIng.Rows[index].Cells["ColIngSectName"].Value = param.sect_name;
                    dgvPrintIng.Rows[index].Cells["ColIngServiceMan"].Value = param.service_man;
                    dgvPrintIng.Rows[index].Cells["ColIngPrintState"].Value = param.print_flag;
                    dgvPrintIng.Rows[index].Cells["ColIngPrintType"].Value = BizPrintType.GetDesc(Utils.ToIntEx(param.print_type));
                    dgvPrintIng.Rows[index].Cells["ColIngPrintTypeNo"].Value = param.print_type;
                    // The master object stays on the row, while the detail lookup reads the sheet
                    // and print_id cells.
                    dgvPrintIng.Rows[index].Tag = param;
                }
                int i = 1;
                foreach (DataGridViewRow row in dgvPrintIng.Rows)
                {
                    row.HeaderCell.Value = Utils.ToStringEx(i);
                    i++;
                }
                // Reloads the detail grid beneath for the row just shown, or clears it when there
                // is none.
                dgvPrintIng_SelectionChanged(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region  界面刷新 自动任务
        /// <summary>
        /// Target of the static PrintThread.RefreshPrint event and of the delete and reprint
        /// actions; it only re-queries the pending slips.
        /// </summary>
        private void RefreshPrint()
        {
            LoadPrintNew();
        }

        /// <summary>
        /// Dispatches every pending slip to the print thread, one batch per print_id, holding
        /// objThread for the whole run.
        /// </summary>
        public void StartTask()
        {
            lock (objThread)
            {
                try
                {
                    PosPrinter posPrinter = new PosPrinter();
                    // Reloading first makes the grid, which is the only source of work here, match
                    // the server before its rows are read.
                    LoadPrintNew();
                    if (dgvPrintNew != null && dgvPrintNew.Rows.Count > 0)
                    {
                        List<pos_printmasterParam> printLst = new List<pos_printmasterParam>();
                        for (int i = 0; i < dgvPrintNew.Rows.Count; i++)
                        {
                            pos_printmasterParam param = new pos_printmasterParam();
                            // The company id comes from SysParam, not from the row's hidden cell.
                            param.softid = SysParam.softId;
                            // print_id
                            param.print_id = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewPrintId"].Value);
                            param.sheet_no = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewSheetNo"].Value);
                            param.dr_no = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewDesk"].Value);
                            param.sect_no = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewSectNo"].Value);
                            param.sect_name = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewSectName"].Value);
                            param.service_man = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewServiceMan"].Value);
                            param.print_flag = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewPrintState"].Value);
                            // Reads the raw code from the hidden column; the display formatting
                            // does not change the stored value.
                            param.print_type = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["ColNewPrintTypeNo"].Value);
                            param.order_type = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["order_type"].Value);
                            param.tablet_no = Utils.ToStringEx(dgvPrintNew.Rows[i].Cells["tablet_no"].Value);

                            // Details are fetched per slip by sheet and print_id, limited to flag
                            // "0", so only lines still waiting are sent.
                            pos_printdetailParam print_detail = new pos_printdetailParam();
                            print_detail.softid = SysParam.softId;
                            print_detail.branch_jg = SysParam.BranchNo;
                            print_detail.sheet_no = param.sheet_no;
                            print_detail.print_id = param.print_id;
                            print_detail.print_flag = "0";
                            ((IParam)print_detail).bizType = BizType.GET_PRINT_DETAIL_BY_SHEETNO;
                            List<pos_printdetailParam> printDetailLst = BizOrderManage.SelectPrintDetail(print_detail);
                            if (printDetailLst != null && printDetailLst.Count > 0)
                            {
                                foreach (var posprintdetailModel in printDetailLst)
                                {
                                    // Each detail's sect_no is given the master's sect_name, and
                                    // service_man the master's service_man, before the details
                                    // travel with the master.
                                    posprintdetailModel.sect_no = param.sect_name;
                                    posprintdetailModel.service_man = param.service_man;
                                }
                            }
                            
                            // The list is attached even when null or empty, so a master can reach
                            // the print thread with no detail lines.
                            param.details = printDetailLst;
                            printLst.Add(param);
                        }

                        // Groups keep first-appearance order, so slips with print_ids A, B, A give
                        // batch A with two slips, then batch B with one.
                        var printGroupList = (from c in printLst
                                group c by new { c.print_id }
                            into b
                                select new
                                {
                                    Key = b.Key
                                }).ToList();
                        foreach (var printgroup in printGroupList)
                        {
                            var printid = Utils.ToStringEx(printgroup.Key.print_id);
                            // A batch takes exactly the slips whose print_id equals printid.
                            var tempList = printLst.Where(p => Utils.ToStringEx(p.print_id) == printid).ToList();
                            printThread.RunInThread(tempList);
                            // Reloading after each batch updates the grid, but printLst was built
                            // before the loop, so later batches are not affected by the reload.
                            RefreshPrint();
                        }
                        

                        // When the reload after the last batch finds no pending rows, the printing
                        // grid is cleared; otherwise it keeps whatever AddGridViewIng last showed.
                        if (dgvPrintNew == null || dgvPrintNew.Rows.Count <= 0)
                        {
                            if (this.dgvPrintNew.InvokeRequired)
                            {
                                dgvPrintNew.Invoke(new ThreadStart(() => { GetIng(null); }));
                            }
                            else
                            {
                                GetIng(null);
                            }
                        }
                    }
                    else
                    {
                        // No pending rows at the start also clears the printing grid, so it does
                        // not keep showing an old batch.
                        if (this.dgvPrintNew.InvokeRequired)
                        {
                            dgvPrintNew.Invoke(new ThreadStart(() => { GetIng(null); }));
                        }
                        else
                        {
                            GetIng(null);
                        }
                    }
                }
                catch (ThreadAbortException ex)
                {
                    // A thread abort is logged with the full exception, other errors with the
                    // message only; leaving the lock block releases objThread either way.
                    Log.WriteLog(this.GetType(), "Start ThreadAbortException:" + ex);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), "开始厨打任务异常信息：" + ex.Message);
                    
                }
                
            }
        }
        #endregion

        #region 显示日志，gridview格式化

        /// <summary>
        /// Replaces only the displayed text. Header rows (index below 0) are skipped, and every
        /// state cell reads "printing..." whatever its value.
        /// </summary>
        private void dgvPrintIng_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (dgvPrintIng != null && dgvPrintIng.Rows.Count > 0)
                {
                    if (dgvPrintIng.Columns[e.ColumnIndex].Name.Equals("ColIngPrintState"))
                    {
                        e.Value = "打印中...";
                    }
                    else if (dgvPrintIng.Columns[e.ColumnIndex].Name.Equals("ColIngPrintTypeNo"))
                    {
                        // The hidden type-code column is also drawn as its description, so a code
                        // that fails to parse shows whatever GetDesc returns for the value ToIntEx
                        // gives.
                        int type = Utils.ToIntEx(e.Value);
                        e.Value = BizPrintType.GetDesc(type);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "打印中数据格式化异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// "0" shows as unfinished and "1" as finished; any other value, such as the "3" set by
        /// delete, is drawn unchanged.
        /// </summary>
        private void dgvPrintNew_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (dgvPrintNew != null && dgvPrintNew.Rows.Count > 0)
                {
                    if (dgvPrintNew.Columns[e.ColumnIndex].Name.Equals("ColNewPrintState"))
                    {
                        string state = Utils.ToStringEx(e.Value);
                        switch (state)
                        {
                            case "0": e.Value = "未完成"; break;
                            case "1": e.Value = "已完成"; break;
                        }
                    }
                    else if (dgvPrintNew.Columns[e.ColumnIndex].Name.Equals("ColNewPrintTypeNo"))
                    {
                        int type = Utils.ToIntEx(e.Value);
                        e.Value = BizPrintType.GetDesc(type);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "待打印数据格式化异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Same mapping as the pending grid; the stored cell value stays the raw flag.
        /// </summary>
        private void dgvPrintFinish_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (dgvPrintFinish != null && dgvPrintFinish.Rows.Count > 0)
                {
                    if (dgvPrintFinish.Columns[e.ColumnIndex].Name.Equals("ColFinishPrintState"))
                    {
                        string state = Utils.ToStringEx(e.Value);
                        switch (state)
                        {
                            case "0": e.Value = "未完成"; break;
                            case "1": e.Value = "已完成"; break;
                        }
                    }
                    else if (dgvPrintFinish.Columns[e.ColumnIndex].Name.Equals("ColFinishPrintTypeNo"))
                    {
                        int type = Utils.ToIntEx(e.Value);
                        e.Value = BizPrintType.GetDesc(type);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "打印完成数据格式化异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Clears the detail grid, then queries the server for the current printing row's sheet and
        /// print_id, restricted to flag "0".
        /// </summary>
        private void dgvPrintIng_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvPrintIngInfo == null) return;
                if (dgvPrintIngInfo.Rows != null) dgvPrintIngInfo.Rows.Clear();
                if (dgvPrintIng != null && dgvPrintIng.Rows.Count > 0 && dgvPrintIng.CurrentRow != null)
                {
                    int softid = SysParam.softId;
                    string sheetno = Utils.ToStringEx(dgvPrintIng.CurrentRow.Cells["ColIngSheetNo"].Value);
                    string printid = Utils.ToStringEx(dgvPrintIng.CurrentRow.Cells["ColIngPrintId"].Value);
                    // A blank sheet number leaves the detail grid empty, without a query.
                    if (!string.IsNullOrWhiteSpace(sheetno))
                    {
                        pos_printdetailParam param = new pos_printdetailParam();
                        param.softid = SysParam.softId;
                        param.branch_jg = SysParam.BranchNo;
                        param.sheet_no = sheetno;
                        param.print_id = printid;
                        ((IParam)param).bizType = BizType.GET_HISTORY_PRINT_DETAIL;
                        param.print_flag = "0";
                        var printDetailLst = BizOrderManage.SelectPrintDetail(param);
                        // A null list makes this foreach throw; the catch below logs it, and the
                        // grid stays cleared.
                        foreach (var item in printDetailLst)
                        {
                            int rowindex = dgvPrintIngInfo.Rows.Add();
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoCb"].Value = item.cb_no;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoCbName"].Value = item.cb_name;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoItemName"].Value = item.item_name;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoPrintState"].Value = item.print_flag;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoPrintMemo"].Value = item.print_memo;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoPrintDate"].Value = item.print_date;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoPrintNum"].Value = item.print_num;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoSheetSort"].Value = item.sheet_sort;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoItemId"].Value = item.item_id;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoSubQty"].Value = item.sub_qty;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoUnitNo"].Value = item.unit_no;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoRealPrc"].Value = item.real_prc;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoSaleMan"].Value = item.sale_man;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoIsItemcs"].Value = item.is_itemcs;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoIsPrint"].Value = item.is_print;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoIsPrimary"].Value = item.isprimary;
                            dgvPrintIngInfo.Rows[rowindex].Cells["ColIngInfoRetMemo"].Value = item.ret_memo;
                            dgvPrintIngInfo.Rows[rowindex].Tag = item;
                        }

                        // Detail rows are numbered from 1, like the master grids.
                        int i = 1;
                        foreach (DataGridViewRow row in dgvPrintIngInfo.Rows)
                        {
                            row.HeaderCell.Value = Utils.ToStringEx(i);
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "显示打印中明细异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the printing tab's handler, but no print_flag is set on the query, so the
        /// request carries no flag of its own.
        /// </summary>
        private void dgvPrintNew_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvPrintNewInfo == null) return;
                if (dgvPrintNewInfo.Rows != null) dgvPrintNewInfo.Rows.Clear();
                if (dgvPrintNew != null && dgvPrintNew.Rows.Count > 0 && dgvPrintNew.CurrentRow != null)
                {
                    int softid = SysParam.softId;
                    string sheetno = Utils.ToStringEx(dgvPrintNew.CurrentRow.Cells["ColNewSheetNo"].Value);
                    string printid = Utils.ToStringEx(dgvPrintNew.CurrentRow.Cells["ColNewPrintId"].Value);
                    if (!string.IsNullOrWhiteSpace(sheetno))
                    {
                        pos_printdetailParam param = new pos_printdetailParam();
                        param.softid = SysParam.softId;
                        param.branch_jg = SysParam.BranchNo;
                        param.sheet_no = sheetno;
                        param.print_id = printid;
                        ((IParam)param).bizType = BizType.GET_HISTORY_PRINT_DETAIL;
                        var printDetailLst = BizOrderManage.SelectPrintDetail(param);
                        // As in the printing handler, a null result throws here and is logged, and
                        // the detail grid stays empty.
                        foreach (var item in printDetailLst)
                        {
                            int rowindex = dgvPrintNewInfo.Rows.Add();
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoCb"].Value = item.cb_no;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoCbName"].Value = item.cb_name;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoItemName"].Value = item.item_name;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoPrintState"].Value = item.print_flag;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoPrintMemo"].Value = item.print_memo;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoPrintDate"].Value = item.print_date;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoPrintNum"].Value = item.print_num;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoSheetSort"].Value = item.sheet_sort;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoItemId"].Value = item.item_id;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoSubQty"].Value = item.sub_qty;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoUnitNo"].Value = item.unit_no;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoRealPrc"].Value = item.real_prc;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoSaleMan"].Value = item.sale_man;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoIsItemcs"].Value = item.is_itemcs;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoIsPrint"].Value = item.is_print;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoIsPrimary"].Value = item.isprimary;
                            dgvPrintNewInfo.Rows[rowindex].Cells["ColNewInfoRetMemo"].Value = item.ret_memo;
                            dgvPrintNewInfo.Rows[rowindex].Tag = item;
                        }

                        int i = 1;
                        foreach (DataGridViewRow row in dgvPrintNewInfo.Rows)
                        {
                            row.HeaderCell.Value = Utils.ToStringEx(i);
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "显示待打印明细异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Does not query the server: it filters the cache filled by LoadPrintFinishDetail, so
        /// details match the last query, not the current server state.
        /// </summary>
        private void dgvPrintFinish_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvPrintFinishInfo == null) return;
                if (dgvPrintFinishInfo.Rows != null) dgvPrintFinishInfo.Rows.Clear();
                if (dgvPrintFinish != null && dgvPrintFinish.Rows.Count > 0 && dgvPrintFinish.CurrentRow != null)
                {
                    int softid = SysParam.softId;
                    string sheetno = Utils.ToStringEx(dgvPrintFinish.CurrentRow.Cells["ColFinishSheetNo"].Value);
                    string printid = Utils.ToStringEx(dgvPrintFinish.CurrentRow.Cells["ColFinishPrintId"].Value);
                    if (!string.IsNullOrWhiteSpace(sheetno))
                    {
                        // Both keys must match exactly; the same sheet printed under two print_ids
                        // shows only the lines of the selected batch.
                        var printDetailLst = m_LstprintDetai.FindAll(x => x.sheet_no == sheetno && x.print_id==printid);
                        if (printDetailLst == null || printDetailLst.Count <= 0)
                        {
                            // FindAll returns an empty list rather than null, so this runs when
                            // nothing matched; the grid is already empty from the clear above.
                            dgvPrintFinishInfo.Rows.Clear();
                        }
                        foreach (var item in printDetailLst)
                        {
                            int rowindex = dgvPrintFinishInfo.Rows.Add();
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoCb"].Value = item.cb_no;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoCbName"].Value = item.cb_name;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoItemName"].Value = item.item_name;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoPrintState"].Value = item.print_flag;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoPrintMemo"].Value = item.print_memo;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoPrintDate"].Value = item.print_date;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoPrintNum"].Value = item.print_num;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoSheetSort"].Value = item.sheet_sort;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoItemId"].Value = item.item_id;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoSubQty"].Value = item.sub_qty;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoUnitNo"].Value = item.unit_no;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoRealPrc"].Value = item.real_prc;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoSaleMan"].Value = item.sale_man;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoIsItemcs"].Value = item.is_itemcs;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoIsPrint"].Value = item.is_print;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoIsPrimary"].Value = item.isprimary;
                            dgvPrintFinishInfo.Rows[rowindex].Cells["ColFinishInfoRetMemo"].Value = item.ret_memo;
                            dgvPrintFinishInfo.Rows[rowindex].Tag = item;
                        }

                        int i = 1;
                        foreach (DataGridViewRow row in dgvPrintFinishInfo.Rows)
                        {
                            row.HeaderCell.Value = Utils.ToStringEx(i);
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "显示打印完成明细异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// "0" shows as waiting to print, "1" as finished, and a blank kitchen number as "none";
        /// other values pass through.
        /// </summary>
        private void dgvPrintIngInfo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (dgvPrintIngInfo != null && dgvPrintIngInfo.Rows.Count > 0)
                {
                    if (dgvPrintIngInfo.Columns[e.ColumnIndex].Name.Equals("ColIngInfoPrintState"))
                    {
                        string state = Utils.ToStringEx(e.Value);
                        switch (state)
                        {
                            case "0": e.Value = "待打印"; break;
                            case "1": e.Value = "已完成"; break;
                        }
                    }
                    else if (dgvPrintIngInfo.Columns[e.ColumnIndex].Name.Equals("ColIngInfoCb"))
                    {
                        if (string.IsNullOrWhiteSpace(Utils.ToStringEx(e.Value)))
                        {
                            e.Value = "无";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "打印中明细数据格式化异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Same mapping as the printing detail grid.
        /// </summary>
        private void dgvPrintNewInfo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (dgvPrintNewInfo != null && dgvPrintNewInfo.Rows.Count > 0)
                {
                    if (dgvPrintNewInfo.Columns[e.ColumnIndex].Name.Equals("ColNewInfoPrintState"))
                    {
                        string state = Utils.ToStringEx(e.Value);
                        switch (state)
                        {
                            case "0": e.Value = "待打印"; break;
                            case "1": e.Value = "已完成"; break;
                        }
                    }
                    else if (dgvPrintNewInfo.Columns[e.ColumnIndex].Name.Equals("ColNewInfoCb"))
                    {
                        if (string.IsNullOrWhiteSpace(Utils.ToStringEx(e.Value)))
                        {
                            e.Value = "无";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "待打印明细数据格式化异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Here "0" reads as unfinished rather than waiting to print; a blank kitchen number still
        /// shows "none".
        /// </summary>
        private void dgvPrintFinishInfo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (dgvPrintFinishInfo != null && dgvPrintFinishInfo.Rows.Count > 0)
                {
                    if (dgvPrintFinishInfo.Columns[e.ColumnIndex].Name.Equals("ColFinishInfoPrintState"))
                    {
                        string state = Utils.ToStringEx(e.Value);
                        switch (state)
                        {
                            case "0": e.Value = "未完成"; break;
                            case "1": e.Value = "已完成"; break;
                        }
                    }
                    else if (dgvPrintFinishInfo.Columns[e.ColumnIndex].Name.Equals("ColFinishInfoCb"))
                    {
                        if (string.IsNullOrWhiteSpace(Utils.ToStringEx(e.Value)))
                        {
                            e.Value = "无";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "打印完成明细数据格式化异常，异常信息：" + ex.Message);
            }
        }

        /// <summary>
        /// Releases mouse capture, then sends the form's own handle the fixed message and arguments
        /// shown. Any exception is discarded.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();//释放鼠标占用 
                SendMessage(this.Handle, 0x112, 0xF012, 0);
            }
            catch (Exception)
            { }
        }
        #endregion

        #region 已完成查询
        /// <summary>
        /// Shared between the UI thread, which shows it, and the worker thread, which closes it
        /// through CloseWait.
        /// </summary>
        FrmWait frmwait = null;
        private void btnQueryFinish_Click(object sender, EventArgs e)
        {
            // A new dialog is made per query, so CloseWait always closes the one for the current
            // run.
            frmwait = new FrmWait("");
            // The worker runs the master query and the detail query in that order, then closes the
            // wait dialog, then refreshes the detail grid on the UI thread.
            Thread cT = new Thread(new ThreadStart(() =>
            {
                try
                {
                    LoadPrintFinish();
                    LoadPrintFinishDetail();
                    // The dialog is closed before the detail refresh, so the refresh runs on the
                    // UI thread after the modal loop ends.
                    CloseWait();
                    // Runs only after the cache is replaced, so the detail grid is built from the
                    // new query's details.
                    dgvPrintFinish.Invoke(new ThreadStart(() => { dgvPrintFinish_SelectionChanged(null, null); }));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }));
            // A background thread does not keep the process alive if the application exits during
            // a query.
            cT.IsBackground = true;
            cT.Start();
            // ShowDialog blocks this handler, but its message loop still processes the worker's
            // Invoke calls that fill the grid.
            frmwait.ShowDialog();
        }

        /// <summary>
        /// Closes the wait dialog on the thread that owns it; a null field means no query has
        /// started.
        /// </summary>
        private void CloseWait()
        {
            if (frmwait != null)
            {
                if (frmwait.InvokeRequired)
                    frmwait.Invoke(new ThreadStart(() => { frmwait.Close(); }));
                else
                    frmwait.Close();
            }
        }
        #endregion
    }
}
