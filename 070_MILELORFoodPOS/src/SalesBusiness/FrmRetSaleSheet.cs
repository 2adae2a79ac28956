/*
 * Shows a day's return sheets in a paged grid and, for a selected sheet, its dish lines in a
 * shopping-cart control that has its own paging. Refresh, search, Enter in the sheet box and a
 * date change all reset to page 1 and call GetSaleList, which starts a background thread running
 * RefreshData; that thread reads the inputs and binds results through Invoke on the UI thread.
 * GetFilterDataListSheet turns the raw detail rows into one row per sheet plus total rows, kept in
 * m_LstReturnSheet, and BindDataReturnSheet shows one PageSize slice of that list. Clicking a row
 * loads that sale through BizSale into the cart and fills the quantity and amount labels.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SimpleSaleReport;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.SimpleSaleReport;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.SalesBusiness
{
    public partial class FrmRetSaleSheet : Form
    {
        /// <summary>
        /// Report service used by RefreshData for the return-detail query.
        /// </summary>
        BizSimpleReport bizReport = new BizSimpleReport();
        /// <summary>
        /// Filtered per-sheet rows plus total rows; written only on the UI thread inside Invoke and
        /// paged by BindDataReturnSheet.
        /// </summary>
        private List<ReportReturnSheet> m_LstReturnSheet = new System.Collections.Generic.List<ReportReturnSheet>();
        private List<pos_master> m_listMaster = new List<pos_master>();

        private bool FindClose = false;
        BizSale bizsale = new BizSale();
        PosSaleAll posSaleAll = new PosSaleAll();
        /// <summary>
        /// Sale loaded by the last grid click; set to null when the click hits a total row or the
        /// load fails.
        /// </summary>
        PosSaleParam possale = null;
        //购物车
        UCtrlShoppingCart uCtrlShoppingCart = new UCtrlShoppingCart(false);
        /// <summary>
        /// Paging state for the sheet grid: PageIndex is 1-based, PageCount is recomputed on each
        /// bind, and PageSize is set from the grid height on Load.
        /// </summary>
        public int PageIndex = 1;
        private int PageCount = 1;
        private int PageSize = 10;

        public decimal mincons_amt = 0;
        public decimal cover_amt = 0;
        public decimal service_amt = 0;
        public decimal Overmoney_amt = 0;
        /// <summary>
        /// Most recently started query thread; RefreshData compares itself with it to drop the
        /// results of superseded queries, and OnClosing aborts it.
        /// </summary>
        Thread threadQuery = null;
        /// <summary>
        /// Paging of the dish lines in the cart, separate from PageSize and PageIndex above:
        /// pageSize holds the total page count reported by the cart and saleIndexPage the page
        /// shown.
        /// </summary>
        private int pageSize = 1; //菜品分页对象
        private int saleIndexPage = 1;//菜品分页对象
        /// <summary>
        /// Sizes the form to the given width and height and places the shopping cart inside the
        /// detail panel, wired to report its page count and item clicks back to this form.
        /// </summary>
        public FrmRetSaleSheet(int width,int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
            // Without this the grid would add a column for every property of the bound rows; only
            // the designer columns, matched by DataPropertyName, are shown.
            this.dataGridView.AutoGenerateColumns = false;
            // The cart takes the detail panel's size as it is at construction time.
            this.uCtrlShoppingCart.Height = this.pnlSaleDetail.Height;
            this.uCtrlShoppingCart.Width = this.pnlSaleDetail.Width;
            this.uCtrlShoppingCart.Location = new System.Drawing.Point(0, 0);
            this.uCtrlShoppingCart.EventResultPageSize += new Action<int, int>(uCtrlShoppingCart_EventResultPageSize);
            this.uCtrlShoppingCart.ItemClick += new Action<object, EventArgs>(uCtrlShoppingCar_ItemClick);
            this.pnlSaleDetail.Controls.Add(uCtrlShoppingCart);
        }

        private void FrmRetSaleSheet_Load(object sender, EventArgs e)
        {
            // Counts the rows that fit below the 36-pixel header at the 52-pixel row height set in
            // the designer; integer division drops a partial row, so a 518-pixel grid gives
            // (518-36)/52 = 9 rows per page.
            PageSize = Convert.ToInt32((dataGridView.Height - 36) / 52);
            this.dateOperTime.Value = System.DateTime.Now;
            // Subscribing after Value is set keeps that initial assignment from starting a query;
            // no query runs on Load itself.
            this.dateOperTime.ValueChanged += new System.EventHandler(dateOperTime_ValueChanged);
        }
        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal refresh image when the pointer leaves; MouseMove below swaps in
            // the highlighted image.
            LabelEx lbl = sender as LabelEx;
            if (lbl != null)
            {
                lbl.Image = MILELOR.Food.POS.ResourcesEx.Properties.Resources.刷新;
            }
        }

        private void lblRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx lbl = sender as LabelEx;
            if (lbl != null)
            {
                lbl.Image = MILELOR.Food.POS.ResourcesEx.Properties.Resources.刷新选中;
            }
        }
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            ///主线程休眠300ms,否则会导致软键盘控件奇怪的bug
            Thread.Sleep(300);
            // Toggles the on-screen keyboard: closes it if it is already open, otherwise opens it
            // for the sheet-number box.
            if (FrmKeyBorad()) { }
            else MILELOR.Food.ControlEx.ShowKeyBorard.ShowKeyborad(this, txtSheet_no, 0, 8);
        }
        /// <summary>
        /// 弹出软键盘了
        /// </summary>
        /// <returns></returns>
        public bool FrmKeyBorad()
        {
            // The keyboard is found by its form name among the application's open forms.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        private void dateOperTime_ValueChanged(object sender, EventArgs e)
        {
            PageIndex = 1;
            GetSaleList();
        }

        private void txtSheet_no_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the sheet box runs the same search as clicking the search icon.
            if (e.KeyCode == Keys.Enter)  //检测按键
            {
                labelEx1_Click(null, null);
            }
        }

        private void labelEx1_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
            GetSaleList();
        }

        private void txtSheet_no_Enter(object sender, EventArgs e)
        {
            // Focus events are ignored while the form is hidden.
            if (!this.Visible)
            {
                return;
            }
            TextBoxEx txtbox = sender as TextBoxEx;
            // The grey text 单号 acts as a placeholder: focusing clears it and switches the text to
            // black.
            if (txtbox.Text == "单号")
            {
                txtbox.Text = string.Empty;
            }
            txtbox.ForeColor = Color.Black;
        }

        private void txtSheet_no_Leave(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            TextBoxEx txtbox = sender as TextBoxEx;
            // Leaving an empty or blank box restores the placeholder in the same grey the designer
            // uses.
            if (string.IsNullOrEmpty(txtbox.Text.Trim()))
            {
                txtbox.ForeColor = Color.FromArgb(183, 181, 180);
                txtbox.Text = "单号";
            }
        }

        private void lblRefresh_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
            GetSaleList();
        }
        public void GetSaleList()
        {
            
            // Each call starts a new background thread without waiting for an earlier one;
            // overwriting threadQuery here means only the last-started thread's results are
            // applied.
            threadQuery = new Thread(new ThreadStart(RefreshData));
            // As a background thread it does not keep the process alive once the UI has closed.
            threadQuery.IsBackground = true;
            threadQuery.Start();
        }

        /// <summary>
        /// Runs on the background thread from GetSaleList; controls are read and the grid is
        /// bound through Invoke on the UI thread.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                #region   数据查询
                ReportModelAll modelAll = new ReportModelAll();
                modelAll.bizType = BizType.退货销售详细;
                string sheetText = null;
                DateTime operTime = DateTime.Now;
                // The controls are read on the UI thread; Invoke blocks until the values are
                // copied out.
                this.Invoke(new ThreadStart(() =>
                {
                    sheetText = txtSheet_no.Text;
                    operTime = dateOperTime.Value;
                }));
                // The placeholder text counts as no sheet filter.
                modelAll.sheet_no = sheetText == "单号" ? "" : sheetText.Trim();
                // Formatting to yyyy-MM-dd and parsing back drops the time of day, so the query
                // starts at midnight of the chosen date.
                modelAll.Query_dateStart = Convert.ToDateTime(operTime.ToString("yyyy-MM-dd"));
                modelAll.QueryEnum = ReportQueryEnum.Pos_Master_Detail;
                ReportModelAll modelResult = bizReport.GetReportModelAll(modelAll);
                // Captured here so the UI-thread callbacks can tell whether this thread is still
                // threadQuery.
                Thread current = Thread.CurrentThread;
                // A null model, a null list and zero rows all take the empty branch.
                if (modelResult != null && modelResult.LstReportReturnSheet != null && modelResult.LstReportReturnSheet.Count > 0)
                {
                    this.Invoke(new ThreadStart(
                        () =>
                        {
                            // A query replaced by a newer one leaves the list to the newer query.
                            if (current != threadQuery) return;
                            m_LstReturnSheet = GetFilterDataListSheet(modelResult.LstReportReturnSheet);
                            // Passing 0 gives Skip a negative count, which LINQ treats as skipping
                            // nothing, so the first page is shown while PageIndex stays 1 as the
                            // caller set it.
                            BindDataReturnSheet(0);
                        }));
                }
                else
                {
                    this.Invoke(new ThreadStart(
                        () =>
                        {
                            if (current != threadQuery) return;
                            // On an empty result the previous list, grid and page count are cleared.
                            m_LstReturnSheet = new List<ReportReturnSheet>();
                            PageCount = 0;
                            PageNumberShow();
                            BindDataReturnSheet(0);
                            MessageBoxEx.Show(this, "数据查询为空！");
                        }));
                }
                #endregion

            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure is logged and reported with its message; a
                // ThreadAbortException raised by OnClosing is swallowed silently above.
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, "数据查询失败,错误原因：" + ex.Message);
            }
        }

        private List<pos_master> GetFilterDataList(PosSaleAll sale)
        {
            List<pos_master> listresult = new List<pos_master>();
            if (sale != null && sale.Listmaster != null && sale.Listmaster.Count > 0)
            {
                if (SysParam.Trade == PosTrade.over)
                {
                    listresult = sale.Listmaster.FindAll(x => x.oper_date != null && !x.sheet_no.Contains("T") && x.sheet_type == "11" && x.ret_flag == "1" && x.order_type == "1" && Convert.ToDateTime(x.oper_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd"));
                }
                else
                {
                    listresult = sale.Listmaster.FindAll(x => x.oper_date != null && !x.sheet_no.Contains("T") && x.ret_flag == "1" && Convert.ToDateTime(x.oper_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd"));
                }
                if (!(string.IsNullOrEmpty(txtSheet_no.Text)) && txtSheet_no.Text != "单号")
                {
                    listresult = listresult.FindAll(x => (x.sheet_no.Contains(txtSheet_no.Text)));
                }
                if (listresult != null && listresult.Count > 0)
                {
                    var sumda = listresult.GroupBy(m => m.softid).Select(g =>
                    new pos_master
                    {
                        pay_amt = g.Sum(m => m.real_amt)
                    });
                    foreach (var line in sumda)
                    {
                        pos_master master = new pos_master();
                        master.sheet_no = "合计";
                        master.pay_amt = Utils.ToDecimal(line.pay_amt);
                        listresult.Add(master);
                    }
                }
                return listresult;
            }
            return listresult;
        }

        private void BindData(int PageIndex)
        {
            this.Invoke(new ThreadStart(
               () =>
               {
                   if (m_listMaster != null && m_listMaster.Count > 0)
                   {
                       PageCount = Convert.ToInt32(Math.Ceiling(m_listMaster.Count / Convert.ToDouble(PageSize)));
                       PageNumberShow();
                       var m_listTempData = m_listMaster.Skip((PageIndex - 1) * PageSize).Take(PageSize).ToList();
                       dataGridView.DataSource = null;
                       dataGridView.DataSource = m_listTempData;
                   }
                   else
                   {
                       dataGridView.DataSource = null;
                   }
               }));
        }

        /// <summary>
        /// Computes PageCount from the whole list and binds one PageSize slice on the UI thread; an
        /// empty or null list only clears the grid and leaves PageCount and the page label as they
        /// were.
        /// </summary>
        private void BindDataReturnSheet(int PageIndex)
        {
            this.Invoke(new ThreadStart(
               () =>
               {
                   if (m_LstReturnSheet != null && m_LstReturnSheet.Count > 0)
                   {
                       // Example: 23 rows with PageSize 9 give ceil(23/9.0) = 3 pages; page 2
                       // skips 9 rows and takes rows 10 to 18.
                       PageCount = Convert.ToInt32(Math.Ceiling(m_LstReturnSheet.Count / Convert.ToDouble(PageSize)));
                       PageNumberShow();
                       var m_listTempData = m_LstReturnSheet.Skip((PageIndex - 1) * PageSize).Take(PageSize).ToList();
                       dataGridView.DataSource = null;
                       dataGridView.DataSource = m_listTempData;
                   }
                   else
                   {
                       dataGridView.DataSource = null;
                   }
               }));
        }
        /// <summary>
        /// Runs inside Invoke on the UI thread, so it reads dateOperTime and txtSheet_no directly.
        /// Rows must have an oper_date on the picker's day, ret_flag "1" and a sheet_no without
        /// "T"; in PosTrade.over mode they also need sheet_type "11" and order_type "1".
        /// </summary>
        private List<ReportReturnSheet> GetFilterDataListSheet(List<ReportReturnSheet> Listsale)
        {
            List<ReportReturnSheet> listresult = new List<ReportReturnSheet>();
            List<ReportReturnSheet> listresult1 = new List<ReportReturnSheet>();
            if (Listsale != null && Listsale.Count > 0)
            {
                if (SysParam.Trade == PosTrade.over)
                {
                    listresult = Listsale.FindAll(x => x.oper_date != null && !x.sheet_no.Contains("T") && x.sheet_type == "11" && x.ret_flag == "1" && x.order_type == "1" && Convert.ToDateTime(x.oper_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd"));
                }
                else
                {
                    listresult = Listsale.FindAll(x => x.oper_date != null && !x.sheet_no.Contains("T") && x.ret_flag == "1" && Convert.ToDateTime(x.oper_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd"));
                }
                if (!(string.IsNullOrEmpty(txtSheet_no.Text)) && txtSheet_no.Text != "单号")
                {
                    // The sheet filter is a case-sensitive substring match on the trimmed text,
                    // as the query itself uses.
                    listresult = listresult.FindAll(x => (x.sheet_no.Contains(txtSheet_no.Text.Trim())));
                }
                if (listresult != null && listresult.Count > 0)
                {
                    // Grouping by sheet_no collapses detail lines into one row per sheet:
                    // quantities are summed, while real_amt and the names and memos come from the
                    // sheet's first line.
                    var group = from r in listresult
                                group r by new { r.sheet_no }
                                    into gg
                                    select new { GG = gg.Key };
                    foreach (var line in group)
                    {
                        List<ReportReturnSheet> list = listresult.FindAll(x => x.sheet_no == line.GG.sheet_no);
                        if (list != null && list.Count > 0)
                        {
                            ReportReturnSheet sheet = new ReportReturnSheet();
                            sheet.sheet_no = list[0].sheet_no;
                            sheet.oper_name = list[0].oper_name;
                            sheet.sect_name = list[0].sect_name;
                            sheet.sub_qty = list.Sum(x => x.sub_qty);
                            sheet.real_amt = list[0].real_amt;
                            sheet.ret_flag = list[0].ret_flag;
                            sheet.ret_memo = list[0].ret_memo;
                            sheet.pos_memo = list[0].pos_memo;
                            listresult1.Add(sheet);
                        }
                    }
                    // Total rows labelled 合计： are appended, one per distinct softid among the
                    // per-sheet rows, summing their amounts and quantities; for example, sheets
                    // with quantities 2 and 3 and amounts 10 and 15 in one group give a total row
                    // of 5 and 25.
                    var sumda = listresult1.GroupBy(m => m.softid).Select(g =>
                    new ReportReturnSheet
                    {
                        real_amt = g.Sum(m => m.real_amt),
                        sub_qty = g.Sum(m => m.sub_qty)

                    });
                    foreach (var line in sumda)
                    {
                        ReportReturnSheet sheet = new ReportReturnSheet();
                        sheet.sheet_no = "合计：";
                        sheet.sub_qty = Utils.ToDecimal(line.sub_qty);
                        sheet.real_amt = Utils.ToDecimal(line.real_amt);
                        listresult1.Add(sheet);
                    }
                }
                return listresult1;
            }
            return listresult1;
        }
        private void PageNumberShow()
        {
            // Marshals to the UI thread through the label; when it is already called from the UI
            // thread, Invoke runs the delegate at once.
            this.labelEx3.Invoke(new ThreadStart(
                () =>
                {
                    // An empty query result sets PageCount to 0, which is shown as 0/0.
                    if (PageCount == 0)
                    {
                        labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                    }
                    else
                    {
                        labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                    }
                }));

        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            this.PageIndex--;
            // Stepping below page 1 clamps to 1 and shows a message without rebinding.
            if (PageIndex < 1)
            {
                this.PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else BindDataReturnSheet(PageIndex);
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            this.PageIndex++;
            // PageCount is 1 until a list is bound and 0 after an empty result, so Next on an
            // empty screen only shows the message.
            if (PageIndex > PageCount)
            {
                // After an empty result PageCount is 0, so PageIndex is clamped to 0 here; the
                // next Previous click raises it back to 1.
                this.PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else BindDataReturnSheet(PageIndex);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            FindClose = true;
            // Aborting a running query makes it end through the silent ThreadAbortException
            // handler in RefreshData.
            if (threadQuery != null)
            {
                if (threadQuery.IsAlive)
                {
                    threadQuery.Abort();
                }
            }
            base.OnClosing(e);
        }

        #region 常用方法
        /// <summary>
        /// 关闭数据加载等待窗口
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            // Closes the wait form on the UI thread, marshalling through this form's Invoke when
            // called from another thread; a null form does nothing.
            if (frmwait != null)
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(
                        () =>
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
        #endregion
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and clicks with no current cell are ignored; the sheet number
            // is read from the current row, which full-row selection keeps on the clicked row.
            if (e.RowIndex == -1 || dataGridView.CurrentCell == null) return;
            string saleno = dataGridView.Rows[dataGridView.CurrentRow.Index].Cells["sheet_no"].Value.ToString();
            // Total rows carry 合计 or 合计： as their sheet number, so clicking them clears possale
            // instead of loading a sale.
            if (!string.IsNullOrEmpty(saleno) && saleno != "合计" && saleno != "合计：")
            {
                // This is a synchronous call on the UI thread; a failed result or a missing sale
                // shows an error and clears possale.
                PageQueryResult<PosSaleParam> result = bizsale.GetSale(SysParam.softId, saleno);
                if (result != null && result.bResult && result.Result != null)
                {
                    possale = result.Result;
                    // The cart is given only the sheet number; the quantity and amount labels
                    // below are filled from the GetSale result.
                    uCtrlShoppingCart.LoadingSaleDetail(saleno, null, null, null, false);
                    if (result.Result != null)
                    {
                        decimal amt = 0;
                        decimal payamt = 0;
                        if (result.Result.master != null)
                        {
                            payamt = Utils.ToDecimal(result.Result.master.real_amt);
                        }
                        if (result.Result.details != null)
                        {
                            foreach (var item in result.Result.details)
                            {
                                amt += Utils.ToDecimal(item.sub_qty);
                            }
                        }
                        // Quantity is the sum of sub_qty over all detail lines, shown as an
                        // integer through Utils.ToIntEx; the amount is the master's real_amt with
                        // two decimals, or 0.00 when there is no master.
                        lblQty.Text = Utils.ToStringEx(Utils.ToIntEx(amt));
                        lblPayAmt.Text = payamt.ToString("0.00");
                    }
                }
                else
                {
                    MessageBoxEx.Show("获取数据失败!");
                    possale = null;
                }

            }
            else
            {
                possale = null;
            }
        }


        /// <summary>
        /// 加载明细
        /// </summary>
        private void ShowDetail()
        {
            if (possale == null) return;
        }


        #region 菜品分页
        private void btnSalePage_Click(object sender, EventArgs e)
        {
            // Cycles through the cart's dish pages and wraps to the first after the last, so with
            // 3 pages page 3 goes to 1; nothing happens when there is a single page.
            if (pageSize == 1) return;
            saleIndexPage = saleIndexPage + 1;
            if (saleIndexPage > pageSize) saleIndexPage = 1;
            uCtrlShoppingCart.SaleLstPage(saleIndexPage);
        }
        /// <summary>
        /// 分页总计页数
        /// </summary>
        /// <param name="indexPage">当前是第生页</param>
        /// <param name="pageSize">总计分页页数</param>
        private void uCtrlShoppingCart_EventResultPageSize(int indexPage, int pageSize)
        {
            // Called by the cart with its current page and page total; a current page of 0 or one
            // past the total is shown as the last page, so (0, 4) gives 4/4 翻页.
            this.pageSize = pageSize;
            if (indexPage == 0 || indexPage > pageSize)
            {
                indexPage = pageSize;
            }
            saleIndexPage = indexPage;
            btnSalePage.ButtonText = string.Format("{0}/{1} 翻页", saleIndexPage, pageSize);
        }
        private void uCtrlShoppingCar_ItemClick(object sender, EventArgs e)
        {
        }
        #endregion



        /// <summary>
        /// 释放该窗口内存
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container; base.Dispose then disposes the form and
            // its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
