/*
 * Lists kitchen print records for the current branch one page at a time, shows the print details
 * of the selected record, and lets the user mark checked records for reprinting. A query starts in
 * QueryList. When a total is requested, GetTotalPage first counts every matching record on the UI
 * thread. A background thread then fetches one page through ShowPrintList and uses Invoke to hand
 * the grid fill, paging-button state and detail load back to the UI thread. pageIndex and
 * totalPage are shared by the paging buttons, QueryList and the page label. The reprint button
 * writes back through bizManage and then reruns the search from page 1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Food.Printer.Properties;
using MILELOR.Utility;

namespace MILELOR.Food.Printer
{
    public partial class FrmOrderList : FrmBase
    {
        #region 窗体初始化

        /// <summary>
        /// Used only for the reprint write-backs; every read goes through the static BizOrderManage
        /// calls instead.
        /// </summary>
        private BizCookroomManage bizManage = new BizCookroomManage();
        /// <summary>
        /// Only read by CloseWait, which closes it if one is present when a background query ends.
        /// </summary>
        private FrmWait frmWait = null;
        /// <summary>
        /// Holds the most recent query thread; each QueryList call replaces it with a new
        /// background thread and never joins the old one.
        /// </summary>
        private Thread thread = null;
        /// <summary>
        /// One-based page number sent as iPageIndex; the paging buttons keep it between 1 and
        /// totalPage.
        /// </summary>
        private int pageIndex = 1;
        /// <summary>
        /// Starts at 1 and is recomputed only by GetTotalPage, so page-to-page navigation keeps the
        /// total from the last full search.
        /// </summary>
        private int totalPage = 1;


        public FrmOrderList()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// 窗体加载事件，加载厨打记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmOrderList_Load(object sender, EventArgs e)
        {
            // Opens the form on page 1 with the page total recalculated, the same path the search
            // button takes.
            LoadPrintMore();
        }
        #endregion

        #region 加载数据方法

        /// <summary>
        /// 加载厨打记录
        /// </summary>
        private void LoadPrintMore()
        {
            try
            {
                // Resetting to page 1 before counting keeps the label and the query from pointing
                // past the end when the new total is smaller.
                pageIndex = 1;
                // Passing true makes QueryList recount the pages before fetching.
                QueryList(true);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }


        /// <summary>
        /// 加载分单数据
        /// </summary>
        /// <param name="bTotal"></param>
        private void QueryList(bool bTotal = false)
        {
            try
            {
                // The page size comes from the text box on every query, so editing it takes effect
                // on the next search or page turn.
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                // Anything below 1 after conversion stops the query with a message, which also
                // keeps GetTotalPage from dividing by zero.
                if (pageSize < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确");
                    return;
                }

                pos_printmasterParam param = new pos_printmasterParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                // An empty sheet number after trimming is passed through as is; the shown code
                // applies no extra filter for it.
                param.sheet_no = txtSheetNo.Text.Trim();
                // Only records with print flag "1" are listed, the value the status formatter
                // shows as completed.
                param.print_flag = "1";
                //分页参数
                param.iPageIndex = pageIndex;
                param.iPageSize = pageSize;
                param.bizType = BizType.PosHandler;
                // The count runs on the UI thread before the page fetch starts, so totalPage is
                // already set when ShowPageIndex runs just below.
                if (bTotal) GetTotalPage(pageSize);

                // The page fetch runs off the UI thread; ShowPrintList must marshal every control
                // update back itself.
                thread = new Thread(new ThreadStart(() =>
                {
                    ShowPrintList(param);
                }));
                // A background thread does not keep the process alive if the form closes while a
                // query is still running.
                thread.IsBackground = true;
                thread.Start();
                // This runs right after Start, without waiting for the page data, so the label can
                // change before the grid is refilled.
                ShowPageIndex();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }

        /// <summary>
        ///  读取记录总页数
        /// </summary>
        /// <param name="pageSize"></param>
        private void GetTotalPage(int pageSize)
        {
            try
            {
                // Defaults to one page, which stays in effect when the count fails, comes back
                // null, or has no more rows than one page.
                totalPage = 1;
                //查询条件
                pos_printmasterParam param = new pos_printmasterParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.sheet_no = txtSheetNo.Text.Trim();
                param.print_flag = "1";
                //分页参数
                param.iPageIndex = 1;
                // A page size of -1 is sent with page 1 so the call returns the full matching set
                // to be counted.
                param.iPageSize = -1;
                param.bizType = BizType.PosHandler;

                List<pos_printmasterParam> printMasterLst = BizOrderManage.SelectPrintMaster(param);
                if (printMasterLst != null)
                {
                    // Example with page size 20: 45 rows gives 45 / 20 = 2 with remainder 5, so 3
                    // pages; 40 rows divides evenly into 2 pages; 20 or fewer rows fails this test
                    // and leaves 1 page.
                    if (printMasterLst.Count > pageSize)
                    {
                        if (printMasterLst.Count % pageSize == 0)
                        {
                            totalPage = printMasterLst.Count / pageSize;
                        }
                        else
                        {
                            totalPage = printMasterLst.Count / pageSize + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }

        /// <summary>
        /// 加载厨房打印记录
        /// </summary>
        /// <param name="param"></param>
        private void ShowPrintList(pos_printmasterParam param)
        {
            try
            {
                // This database read runs on the background thread started by QueryList.
                List<pos_printmasterParam> printLst = BizOrderManage.SelectPrintMaster(param);
                // On the background thread InvokeRequired is true, so the grid is filled on the UI
                // thread; the direct call covers a call made from the UI thread.
                if (dgvPrintMore.InvokeRequired)
                    dgvPrintMore.Invoke(new ThreadStart(() =>
                    {
                        GetPrintMoreDetail(printLst);
                    }));
                else
                    GetPrintMoreDetail(printLst);

                // Both paging buttons are switched together: enabled when there is more than one
                // page, disabled otherwise. The click handlers still enforce the page bounds.
                if (totalPage > 1)
                {
                    // These Invoke calls skip the InvokeRequired check because this method is
                    // started from the worker thread in QueryList.
                    btnNextPage.Invoke(new ThreadStart(() =>
                    {
                        btnNextPage.Enabled = true;
                    }));
                    btnPrePage.Invoke(new ThreadStart(() =>
                    {
                        btnPrePage.Enabled = true;
                    }));
                }
                else//如果总是只有一页,则都设置为false
                {
                    btnNextPage.Invoke(new ThreadStart(() =>
                    {
                        btnNextPage.Enabled = false;
                    }));
                    btnPrePage.Invoke(new ThreadStart(() =>
                    {
                        btnPrePage.Enabled = false;
                    }));
                }

                //第一次查询时,默认去第一行数据的单明细.
                if (dgvPrintMoreInfo.InvokeRequired)
                    dgvPrintMoreInfo.Invoke(new ThreadStart(() =>
                    {
                        // The selection handler is called directly with null arguments so the
                        // detail grid follows the freshly filled list even if no selection event
                        // fires.
                        dgvPrintMore_SelectionChanged(null, null);
                    }));
                else
                    dgvPrintMore_SelectionChanged(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // Runs whether the fetch succeeds or throws, so a waiting dialog is closed in both
                // cases.
                CloseWait();
            }
        }
        /// <summary>
        /// 显示页面的当前页数
        /// </summary>
        private void ShowPageIndex()
        {
            // Shows the one-based current page and the total as last computed by GetTotalPage.
            lblPageIndex.Text = string.Format("第{0}页,共{1}页", pageIndex, totalPage);
        }
        /// <summary>
        /// 填充下单单据
        /// </summary>
        private void GetPrintMoreDetail(List<pos_printmasterParam> printLst)
        {
            try
            {
                // The old rows are always cleared first, so a null list leaves the grid empty
                // rather than stale.
                if (dgvPrintMore.Rows != null)
                    dgvPrintMore.Rows.Clear();
                if (printLst == null) return;

                foreach (pos_printmasterParam param in printLst)
                {
                    int k = dgvPrintMore.Rows.Add();
                    // Every new row starts unchecked; btnPrint_Click casts this cell to bool, so
                    // the value must always be set.
                    dgvPrintMore.Rows[k].Cells["ColMoreSeleded"].Value = false;
                    dgvPrintMore.Rows[k].Cells["ColMoreSoftId"].Value = param.softid;
                    dgvPrintMore.Rows[k].Cells["ColMorePrintId"].Value = param.print_id;
                    dgvPrintMore.Rows[k].Cells["ColMoreSheetNo"].Value = param.sheet_no;
                    dgvPrintMore.Rows[k].Cells["ColMoreDesk"].Value = param.dr_no;
                    dgvPrintMore.Rows[k].Cells["ColMoreSectNo"].Value = param.sect_no;
                    dgvPrintMore.Rows[k].Cells["ColMoreSectName"].Value = param.sect_name;
                    dgvPrintMore.Rows[k].Cells["ColMoreServiceMan"].Value = param.service_man;
                    dgvPrintMore.Rows[k].Cells["ColMorePrintState"].Value = param.print_flag;
                    // The visible type column gets the description directly, while the raw code is
                    // kept in the hidden column for later formatting and lookup.
                    dgvPrintMore.Rows[k].Cells["ColMorePrintType"].Value = BizPrintType.GetDesc(Utils.ToIntEx(param.print_type));
                    dgvPrintMore.Rows[k].Cells["ColMorePrintTypeNo"].Value = param.print_type;
                    // The whole record is stored in the row's Tag alongside the cell values.
                    dgvPrintMore.Rows[k].Tag = param;
                }

                // Row headers are numbered 1, 2, 3 … within the page, so the numbering restarts on
                // each page.
                int n = 1;
                foreach (DataGridViewRow row in dgvPrintMore.Rows)
                {
                    row.HeaderCell.Value = Utils.ToStringEx(n);
                    n++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }

        /// <summary>
        /// 关闭等待框
        /// </summary>
        public void CloseWait()
        {
            try
            {
                // Marshals the close to the UI thread only when the wait form is owned by another
                // thread; the inner null check covers the form being cleared before the delegate
                // runs.
                if ((frmWait != null) && frmWait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmWait != null)
                        {
                            frmWait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmWait != null)
                        frmWait.Close();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search always goes back to page 1 and recounts, so a changed sheet number or
            // page size cannot leave pageIndex beyond the new total.
            pageIndex = 1;
            QueryList(true);
        }

        /// <summary>
        /// 重打当前选中打印记录
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                List<pos_printmasterParam> printLst = new List<pos_printmasterParam>();
                List<pos_printdetailParam> printDetailMmasterLst = new List<pos_printdetailParam>();
                // Commits a checkbox the user has just clicked but not yet left, so that tick is
                // counted in the loop below.
                dgvPrintMore.EndEdit();
                for (int i = 0; i < dgvPrintMore.Rows.Count; i++)
                {
                    // The direct bool cast relies on GetPrintMoreDetail having set every row's
                    // checkbox value.
                    if ((bool)dgvPrintMore["ColMoreSeleded", i].Value == true)
                    {
                        pos_printmasterParam param = new pos_printmasterParam();
                        // The batch key is built from the softid, sheet_no and print_id cells of
                        // the checked row.
                        param.softid = Utils.ToIntEx(dgvPrintMore["ColMoreSoftId", i].Value);
                        param.sheet_no = Utils.ToStringEx(dgvPrintMore["ColMoreSheetNo", i].Value);
                        param.print_id = Utils.ToStringEx(dgvPrintMore["ColMorePrintId", i].Value);
                        printLst.Add(param);

                        pos_printdetailParam detPosPrintmaster = new pos_printdetailParam();
                        detPosPrintmaster.softid = param.softid;
                        detPosPrintmaster.sheet_no = param.sheet_no;
                        detPosPrintmaster.print_id = param.print_id;
                        // The detail record is marked with the reprint memo and flag "0", the same
                        // flag value the master gets in UpdatePrintMaster.
                        detPosPrintmaster.print_memo = "重打";
                        detPosPrintmaster.print_flag = "0";
                        printDetailMmasterLst.Add(detPosPrintmaster);
                    }
                }

                if (printLst.Count > 0)
                {
                    DialogResult result = MessageBoxEx.ShowQuestion("您确定要重打所选择的单号吗？");
                    // Only Cancel aborts; any other answer from the dialog proceeds with the
                    // reprint.
                    if (result == DialogResult.Cancel) return;
                    // Masters are updated first; UpdatePrintMaster also reruns the search from
                    // page 1 before UpdatePrintDetail writes the detail records.
                    UpdatePrintMaster(printLst);
                    UpdatePrintDetail(printDetailMmasterLst);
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
        /// 重打
        /// </summary>
        /// <param name="paramLst"></param>
        protected void UpdatePrintMaster(List<pos_printmasterParam> paramLst)
        {
            // A null or empty list does nothing, and the list is not refreshed either.
            if (paramLst != null && paramLst.Count > 0)
            {
                foreach (pos_printmasterParam param in paramLst)
                {
                    //更改标识为重打
                    param.print_flag = "0";
                    // Each master is written one at a time; an exception here is not caught in
                    // this method and reaches the try block in btnPrint_Click.
                    bizManage.UpdatePrintMaster(param);
                }
                // Refreshes the list from page 1 with a fresh page count after all masters are
                // written.
                btnSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Writes each detail record in turn; an exception stops the loop at that record and is
        /// only logged.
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

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPage_Click(object sender, EventArgs e)
        {

            try
            {
                // The index is raised first and undone if it passes totalPage, so the last page
                // stays put without querying again.
                pageIndex += 1;
                if (pageIndex > totalPage)
                {
                    pageIndex -= 1;
                    return;
                }
                // No recount here, so totalPage stays as it was after the last full search.
                this.QueryList();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrePage_Click(object sender, EventArgs e)
        {
            try
            {
                // Going back from page 1 yields 0, which is reset to 1 and returns without a
                // query.
                pageIndex -= 1;

                if (!(pageIndex > 0))
                {
                    pageIndex = 1;
                    return;
                }
                this.QueryList();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Applies the header checkbox state to every row on the current page only.
                bool bCheck = chkAll.Checked;
                for (int i = 0; i < dgvPrintMore.Rows.Count; i++)
                {
                    dgvPrintMore["ColMoreSeleded", i].Value = bCheck;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 数据格式化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPrintMore_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // A negative row index means a header cell, which needs no formatting.
                if (e.RowIndex < 0) return;
                if (dgvPrintMore != null && dgvPrintMore.Rows.Count > 0)
                {
                    if (dgvPrintMore.Columns[e.ColumnIndex].Name.Equals("ColMorePrintState"))//状态
                    {
                        // Only "0" and "1" are replaced with the unfinished and finished labels;
                        // any other status is shown as it is.
                        string status = Utils.ToStringEx(e.Value);
                        switch (status)
                        {
                            case "0": e.Value = "未完成"; break;
                            case "1": e.Value = "已完成"; break;

                        }
                    }
                    else if (dgvPrintMore.Columns[e.ColumnIndex].Name.Equals("ColMoreSectNo"))//市别
                    {
                        string sectNo = Utils.ToStringEx(e.Value);
                        switch (sectNo)
                        {
                            case "01": e.Value = "早市"; break;
                            case "02": e.Value = "午市"; break;
                            case "03": e.Value = "晚市"; break;
                            default: e.Value = "未知"; break;
                        }
                    }
                    else if (dgvPrintMore.Columns[e.ColumnIndex].Name.Equals("ColMorePrintTypeNo"))//单据类型
                    {
                        // Turns the hidden numeric type code into its description, the same way
                        // the visible type column was filled.
                        int printType = Utils.ToIntEx(e.Value);
                        e.Value = BizPrintType.GetDesc(printType);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug("数据格式化异常，异常信息：" + ex.Message);
            }
        }

        private void dgvPrintMore_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The detail grid is always cleared first, so with no current row or a blank sheet
                // number it stays empty.
                if (dgvPrintMoreInfo.Rows != null)
                    dgvPrintMoreInfo.Rows.Clear();
                if (dgvPrintMore != null && dgvPrintMore.Rows.Count > 0 && dgvPrintMore.CurrentRow != null)
                {
                    int softId = SysParam.softId;
                    string sheetNo = Utils.ToStringEx(dgvPrintMore.CurrentRow.Cells["ColMoreSheetNo"].Value);
                    string printId = Utils.ToStringEx(dgvPrintMore.CurrentRow.Cells["ColMorePrintId"].Value);
                    if (!string.IsNullOrWhiteSpace(sheetNo))
                    {
                        pos_printdetailParam printDetParam = new pos_printdetailParam();
                        // The detail query uses the system soft id and branch, not the soft id
                        // stored in the selected row.
                        printDetParam.softid = SysParam.softId;
                        printDetParam.branch_jg = SysParam.BranchNo;
                        printDetParam.sheet_no = sheetNo;
                        printDetParam.print_id = printId;
                        printDetParam.bizType = BizType.PosHandler;
                        // The foreach below needs a non-null list; a null result would throw, and
                        // the catch only writes a debug log, leaving the grid empty.
                        List<pos_printdetailParam> printLst = BizOrderManage.SelectPrintDetail(printDetParam);
                        foreach (pos_printdetailParam param in printLst)
                        {
                            int k = dgvPrintMoreInfo.Rows.Add();
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoCb"].Value = param.cb_no;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoCbName"].Value = param.cb_name;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoItemName"].Value = param.item_name;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoPrintState"].Value = param.print_flag;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoPrintMemo"].Value = param.print_memo;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoPrintDate"].Value = param.print_date;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoPrintNum"].Value = param.print_num;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoSheetSort"].Value = param.sheet_sort;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoItemId"].Value = param.item_id;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoSubQty"].Value = param.sub_qty;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoUnitNo"].Value = param.unit_no;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoRealPrc"].Value = param.real_prc;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoSaleMan"].Value = param.sale_man;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoIsItemcs"].Value = param.is_itemcs;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoIsPrint"].Value = param.is_print;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoIsPrimary"].Value = param.isprimary;
                            dgvPrintMoreInfo.Rows[k].Cells["ColMoreInfoRetMemo"].Value = param.ret_memo;
                            dgvPrintMoreInfo.Rows[k].Tag = param;
                        }

                        // Detail row headers are numbered 1 upward for each selected record.
                        int n = 1;
                        foreach (DataGridViewRow row in dgvPrintMoreInfo.Rows)
                        {
                            row.HeaderCell.Value = Utils.ToStringEx(n);
                            n++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug("显示明细异常，异常信息：" + ex.Message);
            }
        }

        private void dgvPrintMoreInfo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                if (dgvPrintMoreInfo != null && dgvPrintMoreInfo.Rows.Count > 0)
                {
                    if (dgvPrintMoreInfo.Columns[e.ColumnIndex].Name.Equals("ColMoreInfoPrintState"))//状态
                    {
                        string status = Utils.ToStringEx(e.Value);
                        switch (status)
                        {
                            // As in the master grid, only "0" and "1" are relabelled; other status
                            // values show as they are.
                            case "0": e.Value = "未完成"; break;
                            case "1": e.Value = "已完成"; break;

                        }
                    }
                    else if (dgvPrintMoreInfo.Columns[e.ColumnIndex].Name.Equals("ColMoreInfoCb"))//厨部编号
                    {
                        // A blank kitchen-section code is shown as the "none" label, so the column
                        // never looks empty.
                        if (string.IsNullOrWhiteSpace(Utils.ToStringEx(e.Value)))
                        {
                            e.Value = "无";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug("数据格式化异常，异常信息：" + ex.Message);
            }
        }
        /// <summary>
        /// 鼠标按下，拖运窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse capture is released before the message is sent to the form's own handle;
                // per the method summary, this lets a press on the title panel drag the window.
                ReleaseCapture();
                SendMessage(this.Handle, 0x112, 0xF012, 0);
            }
            catch { }
        }
        #endregion
        #region api声明

        /// <summary>
        /// Native import from user32.dll used by pnlTitle_MouseDown.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Native import from User32.dll with integer parameters, used only by pnlTitle_MouseDown
        /// to send to this form's handle.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #endregion

    }
}
