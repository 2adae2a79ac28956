/*
 * Shows the returned-item records of one business date on a paged grid, optionally filtered by
 * sheet number. The date picker, the search icon, Enter in the sheet box and the refresh icon all
 * reset PageIndex to 1 and call GetSaleList, which starts a background thread running RefreshData.
 * RefreshData reads the inputs through Invoke, queries BizSimpleReport, reshapes the rows with
 * GetCountData and stores them in m_LstReturnDetail. BindData then slices that list into pages,
 * and the paging buttons re-slice it. threadQuery is shared state: only the most recently started
 * query may write its results, and closing the form aborts it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL.SimpleSaleReport;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SimpleSaleReport;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Utility;

namespace MILELOR.Food.POS.SalesBusiness
{
    public partial class FrmRetSaleDetail : Form
    {
        /// <summary>
        /// 打开窗体标志。
        /// </summary>
        private bool FindClose = false;
        /// <summary>
        /// Report service that runs the return-detail query.
        /// </summary>
        private BizSimpleReport bizReport = new BizSimpleReport();

        /// <summary>
        /// Full result set, including the appended total row, that BindData pages through.
        /// </summary>
        private List<ReportReturnDetail> m_LstReturnDetail = new List<ReportReturnDetail>();
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex = 1;
        /// <summary>
        /// 总页码
        /// </summary>
        private int PageCount = 1;

        /// <summary>
        /// 页面数
        /// </summary>
        private int PageSize = 10;

        /// <summary>
        /// Thread of the latest query; RefreshData compares against it to drop results from queries
        /// that were replaced.
        /// </summary>
        private Thread threadQuery = null;
        public FrmRetSaleDetail(int width,int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
            // Turning off auto-generation means only the designer's columns, matched by
            // DataPropertyName, appear.
            this.dataGridView.AutoGenerateColumns = false;
        }

        private void FrmRetSaleDetail_Load(object sender, EventArgs e)
        {
            // 36 is the header height and 52 the row height set in the designer; with a 519-pixel
            // grid, (519 - 36) / 52 = 9 rows per page after integer division.
            this.PageSize = Convert.ToInt32((this.dataGridView.Height - 36) / 52);
            this.dateOperTime.Value = System.DateTime.Now;
            // Subscribed after setting the value, so loading does not start a query.
            this.dateOperTime.ValueChanged += new EventHandler(this.dateOperTime_ValueChanged);
        }

        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            LabelEx l = (LabelEx)sender;
            if (l != null)
            {
                l.Image = Resources.刷新;
            }
        }

        private void lblRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx l = (LabelEx)sender;
            if (l != null)
            {
                l.Image = Resources.刷新选中;
            }
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // If the on-screen keyboard form is already open, the click closes it instead of
            // opening another.
            Thread.Sleep(300);
            if (this.FrmKeyBorad())
                return;
            // The keyboard is attached to the sheet-number box.
            ShowKeyBorard.ShowKeyborad(this, (TextBox)this.txtSheet_no, 0, 8);

        }

        /// <summary>
        /// Returns true when a form named "FrmKeyBorad" was open and has been closed.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (null != Application.OpenForms["FrmKeyBorad"])
            {

                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        private void dateOperTime_ValueChanged(object sender, EventArgs e)
        {
            this.PageIndex = 1;
            this.GetSaleList();
        }

        private void txtSheet_no_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same search as clicking the search icon.
                this.labelEx1_Click(null, null);
            }
        }

        private void labelEx1_Click(object sender, EventArgs e)
        {
            this.PageIndex = 1;
            this.GetSaleList();
        }

        private void txtSheet_no_Enter(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            TextBoxEx textBoxEx = (TextBoxEx)sender;
            // "单号" is placeholder text in grey; it is cleared on entry so the user types into an
            // empty box.
            if (((Control)textBoxEx).Text == "单号")
                ((Control)textBoxEx).Text = string.Empty;
            ((Control)textBoxEx).ForeColor = Color.Black;
        }

        private void txtSheet_no_Leave(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            TextBoxEx textBoxEx = (TextBoxEx)sender;
            // A blank box gets the grey placeholder back; typed text is left as is.
            if (!string.IsNullOrEmpty(((Control)textBoxEx).Text.Trim()))
                return;
            ((Control)textBoxEx).ForeColor = Color.FromArgb(183, 181, 180);
            ((Control)textBoxEx).Text = "单号";
        }

        private void lblRefresh_Click(object sender, EventArgs e)
        {
            this.PageIndex = 1;
            this.GetSaleList();
        }
        public void GetSaleList()
        {
            // Each call starts a new thread and overwrites threadQuery, so an older query still
            // running can no longer pass the check in RefreshData.
            threadQuery = new Thread(RefreshData);
            threadQuery.IsBackground = true;
            threadQuery.Start();
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            try
            {
                ReportModelAll reportModelAll = new ReportModelAll();
                reportModelAll.bizType = BizType.HR_SA_SALE;//必须 
                string sheetText = null;
                DateTime operTime = DateTime.Now;
                // Control values are read on the UI thread, since the worker must not touch
                // controls directly.
                this.Invoke(new ThreadStart(() =>
                {
                    sheetText = this.txtSheet_no.Text;
                    operTime = this.dateOperTime.Value;
                }));
                // The placeholder counts as no filter.
                reportModelAll.sheet_no = sheetText == "单号" ? "" : sheetText.Trim();
                // Formatting to yyyy-MM-dd and parsing back drops the time of day, so the query
                // starts at midnight of the chosen date.
                reportModelAll.Query_dateStart = Convert.ToDateTime(operTime.ToString("yyyy-MM-dd"));
                reportModelAll.QueryEnum = ReportQueryEnum.DTLSALESALE;//表示查询 
                ReportModelAll info = bizReport.GetReportModelAll(reportModelAll);
                // Captured so the UI-thread callbacks can check whether this query is still the
                // latest one.
                Thread current = Thread.CurrentThread;
                // A null result, a missing list, or an empty list all lead to the "empty result"
                // message, and the previously bound rows are cleared.
                if (info != null && info.LstReportReturnDetail != null && info.LstReportReturnDetail.Count > 0)
                {
                    // The reshaping runs on the worker thread; only the assignment and binding go
                    // through Invoke.
                    List<ReportReturnDetail> countData = this.GetCountData(info.LstReportReturnDetail);
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (threadQuery == current)
                        {
                            this.m_LstReturnDetail = countData;
                            // Passing 0 still shows the first page: Skip((0 - 1) * PageSize) gets
                            // a negative count, which skips nothing, and Take returns the first
                            // PageSize rows.
                            BindData(0);
                        }
                    }));
                }
                else
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (threadQuery == current)
                        {
                            this.m_LstReturnDetail = new List<ReportReturnDetail>();
                            // A PageCount of 0 makes PageNumberShow display "0/0".
                            PageCount = 0;
                            PageNumberShow();
                            BindData(0);
                            MessageBoxEx.Show(this, "数据查询为空！");
                        }
                    }));
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure is logged and reported; ThreadAbortException, raised when
                // OnClosing aborts the thread, is ignored above.
                Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show(this, "数据查询失败,错误原因：" + ex.Message);
            }
            finally
            {
            }
        }


        private List<ReportReturnDetail> GetCountData(List<ReportReturnDetail> LstDataSoure)
        {
            List<ReportReturnDetail> retList = new List<ReportReturnDetail>();
            // Distinct sheet numbers in their order of first appearance; each group's rows are
            // then copied in source order.
            var q = from c in LstDataSoure
                    group c by new { c.sheet_no } into b
                    select new { b.Key };
            foreach (var dr in q)
            {
                List<ReportReturnDetail> lst = LstDataSoure.FindAll(c => c.sheet_no == Convert.ToString(dr.Key.sheet_no));
                if (lst != null && lst.Count > 0)
                {
                    bool b = true;
                    foreach (ReportReturnDetail item in lst)
                    {
                        ReportReturnDetail x = new ReportReturnDetail();
                        x.softid = item.softid;
                        // Only the first row of each sheet carries sheet_no, so in the grid the
                        // number appears once per sheet. For rows A1, A2, B1 the column shows A,
                        // blank, B.
                        if (b) x.sheet_no = item.sheet_no;
                        x.dr_no = item.dr_no;
                        x.dr_name = item.dr_name;
                        x.sect_no = item.sect_no;
                        x.sect_name = item.sect_name;
                        x.item_id = item.item_id;
                        x.item_subno = item.item_subno;
                        x.item_name = item.item_name;
                        x.tmpitem_name = item.tmpitem_name;
                        x.item_size = item.item_size;
                        x.sub_qty = item.sub_qty;
                        x.ret_qty = item.ret_qty;
                        x.real_amt = item.real_amt;
                        x.ret_memo = item.ret_memo;
                        x.oper_name = item.oper_name;
                        x.oper_date = item.oper_date;
                        x.flag_name = item.flag_name;
                        x.teste_txt = item.teste_txt;
                        x.jh_no = item.jh_no;
                        x.cls_name = item.cls_name;
                        retList.Add(x);
                        b = false;
                    }
                }
            }
            // A total row is appended with item_name "合计" and the sums of ret_qty and real_amt
            // over every source row. BindData finds this row by its name to colour it.
            ReportReturnDetail vo = new ReportReturnDetail();
            vo.item_name = "合计";
            vo.ret_qty = LstDataSoure.Sum(x => x.ret_qty);
            vo.real_amt = LstDataSoure.Sum(x => x.real_amt);
            retList.Add(vo);
            return retList;
        }



        private void BindData(int PageIndex)
        {
            // The grid is updated through Invoke on the UI thread, where BindData is called from
            // the query's own Invoke and from the paging buttons.
            this.Invoke(new ThreadStart(() =>
            {
                if (m_LstReturnDetail != null && m_LstReturnDetail.Count > 0)
                {
                    // The total row is counted as a data row. With 25 rows and PageSize 9,
                    // Math.Ceiling(25 / 9.0) = 3 pages.
                    PageCount = Convert.ToInt32(Math.Ceiling(m_LstReturnDetail.Count / Convert.ToDouble(PageSize)));//页数
                    PageNumberShow();
                    // The parameter shadows the PageIndex field. Page 2 with PageSize 9 takes rows
                    // 9 to 17.
                    List<ReportReturnDetail> viewList = m_LstReturnDetail.Skip((PageIndex - 1) * PageSize).Take(PageSize).ToList();
                    if (viewList?.Count() > 0)
                    {
                        foreach (var item in viewList)
                        {
                            string tmpitem_name = string.IsNullOrEmpty(item.tmpitem_name) ? "" : item.tmpitem_name.Trim();
                            if (tmpitem_name != "")
                            {
                                // Stored items are modified in place, so the replacement with
                                // tmpitem_name persists in m_LstReturnDetail.
                                item.item_name = tmpitem_name;
                            }
                        }
                    }
                    // Clearing first forces the grid to rebind even when a list is assigned again.
                    dataGridView.DataSource = null;
                    this.dataGridView.DataSource = viewList;
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {

                        if (Convert.ToString(row.Cells["item_name"].Value) == "合计")
                        {
                            // Highlights the total row, which lands on the last page.
                            row.DefaultCellStyle.BackColor = Color.PeachPuff;
                        }
                    }

                }
                else
                {
                    dataGridView.DataSource = null;
                }
            }));

        }

     


        /// <summary>
        /// 显示当前页码
        /// </summary>
        private void PageNumberShow()
        {
            this.labelEx3.Invoke(new ThreadStart(() =>
            {
                if (PageCount == 0)
                {
                    // No data shows "0/0" regardless of PageIndex.
                    this.labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                }
                else
                {
                    this.labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                }
            }));
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Decrements first, then clamps at 1 and warns instead of rebinding.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BindData(PageIndex);
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Moving past PageCount is pulled back to PageCount with a warning, and the current
            // page stays shown.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindData(PageIndex);
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            FindClose = true;
            if (threadQuery != null)
            {
                if (threadQuery.IsAlive)
                {
                    // The abort lands in RefreshData's ThreadAbortException handler, so a query
                    // still running does not call Invoke on a closing form.
                    threadQuery.Abort();
                }
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// 关闭刷新
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            if (frmwait != null)
            {
                // Closes the wait form on the UI thread when called from another thread.
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        frmwait.Close();
                    }));
                }
                else
                {
                    frmwait.Close();
                }
            }
        }
    }
}
