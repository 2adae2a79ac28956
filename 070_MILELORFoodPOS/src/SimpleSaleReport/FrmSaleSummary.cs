/*
 * Shows a sales summary per item for a chosen date range, with optional filters by item type and
 * by main and sub category, paged ten rows at a time and printable. A query runs on a background
 * thread. RefreshData fetches the report, and GetCountData merges the raw rows per item and adds
 * child breakdown rows for combo items. FilterCountDetail applies the combo-box filters and
 * appends a totals row, and BindData shows one page on the UI thread. The unfiltered merged rows
 * are kept so that a filter change only re-filters them, without a new query. m_LstCountDetail
 * holds the filtered rows that paging and printing use, and BindControlData must fill the combo
 * boxes before the first query because the filter reads their selected values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System.Threading;
using BizType = MILELOR.Food.Model.BizType;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.SimpleSaleReport;
using MILELOR.Food.POS.BLL.SimpleSaleReport;
using MILELOR.Utility;

namespace MILELOR.Food.POS.SimpleSaleReport
{
    /// <summary>
    /// 汇总商品销售统计窗体
    /// </summary>
    public partial class FrmSaleSummary : Form
    {
        bool query = false;
        /// <summary>
        /// Business object that fetches the report data for RefreshData.
        /// </summary>
        BizSimpleReport bizReport = new BizSimpleReport();
        /// <summary>
        /// 报表明细
        /// </summary>
        List<ReportSaleDetail> m_LstCountDetail = new List<ReportSaleDetail>();
        /// <summary>
        /// Unfiltered merged rows from the latest query, with no totals row; every filter change
        /// re-filters this list rather than the currently shown one.
        /// </summary>
        List<ReportSaleDetail> LstFilterDetail = new List<ReportSaleDetail>();
        /// <summary>
        /// All item categories loaded once in BindControlData; the sub-category combo box is
        /// rebuilt from this list whenever the main category changes.
        /// </summary>
        List<bi_clsParam> m_listCls = new List<bi_clsParam>();
        /// <summary>
        /// Statistics-type key to display name, filled once in BindControlData; printing looks up
        /// the selected key here, so key "99" must stay present for the blank choice.
        /// </summary>
        Dictionary<string, string> dic = new Dictionary<string, string>();
        /// <summary>
        /// One-based page currently shown. The paging buttons change it before calling BindData,
        /// and BindData(0) resets it to 1.
        /// </summary>
        public int PageIndex = 1;//请求页面
        /// <summary>
        /// Number of pages, recomputed by BindData from the filtered row count; the next-page
        /// button clamps PageIndex to it.
        /// </summary>
        private int PageCount = 1;//总页数
        /// <summary>
        /// Rows per page; with 23 filtered rows there are 3 pages, the last holding 3 rows.
        /// </summary>
        private int PageSize = 10;//每页请求的记录数
        /// <summary>
        /// Thread of the most recently started query; RefreshData compares itself to it so that
        /// only the newest query's results are bound.
        /// </summary>
        Thread threadQuery = null;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="width">窗体宽度</param>
        /// <param name="height">窗体高度</param>
        public FrmSaleSummary(int width, int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
            // Only the designer's columns are shown, and each one binds to the ReportSaleDetail
            // property named in its DataPropertyName.
            this.dataGridView.AutoGenerateColumns = false;

        }
        /// <summary>
        /// 获取数据
        /// </summary>
        public void GetSaleList()
        {
            // Each call starts a new background query and overwrites threadQuery, so results of
            // any earlier query still running are dropped when they arrive.
            threadQuery = new Thread(RefreshData);
            // A background thread does not keep the process alive if the form's application exits
            // while a query is still running.
            threadQuery.IsBackground = true;
            threadQuery.Start();
        }

        /// <summary>
        /// Runs on the background thread. It builds the query from the date pickers, merges and
        /// filters the returned rows, then hands both lists to the UI thread for binding.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                ReportModelAll model = new ReportModelAll();//报表获取查询数据
                model.bizType = BizType.Online;
                // The text round trip strips the time of day, so the start is midnight of the
                // chosen start day.
                model.Query_dateStart = Convert.ToDateTime(dateOperTimestart.Value.ToString("yyyy-MM-dd"));
                // The end becomes midnight of the day after the chosen end day, so a pick of 15:30
                // on some day reaches 00:00 of the next day and the whole end day is covered.
                model.Query_dateEnd = Convert.ToDateTime(dateOperTimeEnd.Value.AddDays(1).ToString("yyyy-MM-dd"));
                model.QueryEnum = ReportQueryEnum.SaleSummary;
                ReportModelAll LstReport = this.bizReport.GetReportModelAll(model);
                if (LstReport != null && LstReport.ReportSaleSummary != null)
                {
                    if (LstReport.ReportSaleSummary.LstReportSaleDetail != null)
                    {
                        // Merging and filtering happen here on the background thread;
                        // FilterCountDetail reads the combo boxes through Invoke.
                        List<ReportSaleDetail> countData = GetCountData(LstReport.ReportSaleSummary);
                        List<ReportSaleDetail> filterData = FilterCountDetail(countData);
                        // Captured so that the UI-thread callback can tell whether this thread is
                        // still the newest query.
                        Thread current = Thread.CurrentThread;
                        this.Invoke(new ThreadStart(() =>
                        {
                            // A query replaced by a newer one leaves the rows to the newer query.
                            if (current != threadQuery) return;
                            // Unfiltered merged rows are kept as the base for later filter
                            // changes, and the filtered rows with their totals row become the list
                            // that is paged and printed.
                            LstFilterDetail = countData;
                            this.m_LstCountDetail = filterData;
                            // Zero makes BindData reset to the first page.
                            BindData(0);
                        }));
                    }
                }
                else
                {
                    // Reached when the service returned nothing or no summary; a summary whose
                    // detail list is null leaves the grid unchanged and shows no message.
                    MessageBoxEx.Show(this, "数据查询失败为空！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, "数据查询失败,错误原因：" + ex.Message);
            }
            finally
            {
                // Set after every attempt, whether it succeeded, failed or returned nothing.
                query = true;
            }

        }

        /// <summary>
        /// 根据条件筛选数据
        /// </summary>
        /// <param name="LstFilterDetailTemp"></param>
        /// <returns></returns>
        private List<ReportSaleDetail> FilterCountDetail(List<ReportSaleDetail> LstFilterDetailTemp)
        {
            if (LstFilterDetailTemp == null || LstFilterDetailTemp.Count <= 0)
            {
                return new List<ReportSaleDetail>();
            }
            List<ReportSaleDetail> m_LstCountDetail = LstFilterDetailTemp;

            string MainCls_No = null;
            string StatisticsKey = null;
            string SmallValue = null;
            // The combo boxes are read on the UI thread because this may run on a background thread.
            this.Invoke(new ThreadStart(() =>
            {
                // Convert.ToString turns a null SelectedValue into an empty string, which the
                // blank checks below treat as no filter.
                MainCls_No = Convert.ToString(cmbMainClass.SelectedValue);
                StatisticsKey = Convert.ToString(cmbStatistics.SelectedValue);
                SmallValue = Convert.ToString(cmbSmallClass.SelectedValue);
            }));

            ////普通菜品  套菜
            if (!string.IsNullOrWhiteSpace(StatisticsKey))
            {
                if (StatisticsKey == "0")
                {
                    // Rows whose is_itemcs is "0" are plain items; rows with any other value,
                    // including null, fall into the combo branch below.
                    m_LstCountDetail = m_LstCountDetail.FindAll(x => x.is_itemcs == "0");
                }
                else if (StatisticsKey == "1")
                {
                    m_LstCountDetail = m_LstCountDetail.FindAll(x => x.is_itemcs != "0");
                }
            }


            //按大类、小类筛选
            if (!string.IsNullOrWhiteSpace(MainCls_No))
            {
                if (MainCls_No != "99")
                {
                    // Matches the cls_no that GetCountData has already swapped to hold the main
                    // category, so a row sold under a sub category still matches its main
                    // category.
                    m_LstCountDetail = m_LstCountDetail.FindAll(x => x.cls_no == MainCls_No);
                    if (!string.IsNullOrWhiteSpace(SmallValue) && SmallValue != "99")
                    {
                        if (m_LstCountDetail != null && m_LstCountDetail.Count > 0)
                        {
                            m_LstCountDetail = m_LstCountDetail.FindAll(x => x.cs_cls_no == SmallValue);
                        }
                    }
                }
            }


            if (m_LstCountDetail != null && m_LstCountDetail.Count > 0)
            {
                // When no type or category filter applies, this list is the same instance as
                // LstFilterDetail, so it is copied first and the cached rows are never changed.
                // Removing every row named "合计" with no sheet_no keeps exactly one totals row
                // after each re-filter.
                m_LstCountDetail = new List<ReportSaleDetail>(m_LstCountDetail);
                m_LstCountDetail.RemoveAll(x => x.item_name == "合计" && x.sheet_no == null);
                ReportSaleDetail saleDetailSum = new ReportSaleDetail();
                saleDetailSum.item_name = "合计";
                // Child breakdown rows, marked IsDetailcs "1", are left out so their quantities
                // are not counted twice: a parent with quantity 3 and a child row with quantity 6
                // add 3 to the total.
                saleDetailSum.sub_qty = m_LstCountDetail.FindAll(x => x.IsDetailcs != "1").Sum(x => x.sub_qty);
                saleDetailSum.real_amt = m_LstCountDetail.FindAll(x => x.IsDetailcs != "1").Sum(x => x.real_amt);
                saleDetailSum.add_amt = m_LstCountDetail.FindAll(x => x.IsDetailcs != "1").Sum(x => x.add_amt);
                // The totals row comes last, so it appears at the end of the last page.
                m_LstCountDetail.Add(saleDetailSum);
            }

            return m_LstCountDetail;
        }



        /// <summary>
        /// 数据 
        /// </summary>
        /// <param name="LstDataSoure"></param>
        /// <returns></returns>
        private List<ReportCountDetail> GetCountDataGGG(List<ReportCountDetail> LstDataSoure)
        {
            List<ReportCountDetail> LstReportCountDetail = new List<ReportCountDetail>();
            var groupbyLst = from c in LstDataSoure
                             group c by new
                             {
                                 c.cls_no
                             }
                                 into b
                                 select new { key = b.Key };
            foreach (var dr in groupbyLst)
            {
                List<ReportCountDetail> LstDetail = LstDataSoure.FindAll(x => x.cls_no == Convert.ToString(dr.key.cls_no));

                if (LstDetail == null || LstDetail.Count <= 0) continue;

                var groupbyLstMai = from g in LstDetail
                                    group g by new
                                    {
                                        g.item_id,
                                        g.item_size,
                                        g.item_name,
                                    }
                                        into r
                                        select new { key = r.Key };

                foreach (var pk in groupbyLstMai)
                {
                    List<ReportCountDetail> LstDetailCaiPin = LstDetail.FindAll(x => x.item_id == Convert.ToInt32(pk.key.item_id)
                        && x.item_size == Convert.ToString(pk.key.item_size)
                        && x.item_name == Convert.ToString(pk.key.item_name));

                    if (LstDetailCaiPin == null || LstDetailCaiPin.Count <= 0) continue;

                    ReportCountDetail saleCountDetailmain = new ReportCountDetail();

                    saleCountDetailmain.softid = LstDetailCaiPin[0].softid;
                    saleCountDetailmain.item_id = LstDetailCaiPin[0].item_id;
                    saleCountDetailmain.item_name = LstDetailCaiPin[0].item_name;
                    saleCountDetailmain.item_size = LstDetailCaiPin[0].item_size;
                    saleCountDetailmain.sub_qty = LstDetailCaiPin.Sum(x => x.sub_qty);
                    saleCountDetailmain.real_amt = LstDetailCaiPin.Sum(x => x.real_amt);

                    saleCountDetailmain.cls_no = LstDetailCaiPin[0].cls_no;
                    saleCountDetailmain.cls_name = LstDetailCaiPin[0].cls_name;


                    LstReportCountDetail.Add(saleCountDetailmain);
                }
                ReportCountDetail saleCountDetail = new ReportCountDetail();

                saleCountDetail.item_name = "合计";
                saleCountDetail.sub_qty = LstDetail.Sum(x => x.sub_qty);
                saleCountDetail.real_amt = LstDetail.Sum(x => x.real_amt);

                LstReportCountDetail.Add(saleCountDetail);
            }
            return LstReportCountDetail;
        }
        /// <summary>
        /// 数据集
        /// </summary>
        /// <param name="DataSoure"></param>
        /// <returns></returns>
        private List<ReportSaleDetail> GetCountData(ReportSaleSummary DataSoure)
        {
            List<ReportSaleDetail> LstReportCountDetail = new List<ReportSaleDetail>();
            List<ReportSaleDetail> LstDataSoure = DataSoure.LstReportSaleDetail;
            List<SaleDetailcs> LstSaleDetailcs = DataSoure.LstSaleDetailcs;

            var groupbyLst = from c in LstDataSoure
                              group c by new
                             {
                                 c.item_id,
                                 c.item_name,
                             }
                                 into b
                                 select new { key = b.Key };
            foreach (var dr in groupbyLst)
            {
                // Collects every raw row of this item, so the sums below cover all of its sales in
                // the range.
                List<ReportSaleDetail> LstDetail = LstDataSoure.FindAll(x => x.item_id == Convert.ToInt32(dr.key.item_id) && x.item_name == dr.key.item_name);

                if (LstDetail != null && LstDetail.Count > 0)
                {
                    //————————菜品汇总合计

                    ReportSaleDetail saleCountDetailmain = new ReportSaleDetail();

                    saleCountDetailmain.softid = LstDetail[0].softid;
                    saleCountDetailmain.item_id = LstDetail[0].item_id;
                    saleCountDetailmain.item_name = LstDetail[0].item_name;
                    saleCountDetailmain.sub_qty = LstDetail.Sum(x => x.sub_qty);
                    saleCountDetailmain.real_amt = LstDetail.Sum(x => x.real_amt);
                    saleCountDetailmain.add_amt = LstDetail.Sum(x => x.add_amt);
                    // A cls_no longer than three characters is a sub-category code, as in the
                    // sub-category lookup that takes the first two characters as the main
                    // category. The main and sub fields are then swapped so that cls_no always
                    // holds the main category for filtering.
                    if (LstDetail[0].cls_no.Length > 3)
                    {
                        saleCountDetailmain.cls_no = LstDetail[0].cs_cls_no;
                        saleCountDetailmain.cls_name = LstDetail[0].cs_cls_name;
                        saleCountDetailmain.cs_cls_no = LstDetail[0].cls_no;
                        saleCountDetailmain.cs_cls_name = LstDetail[0].cls_name;
                    }
                    else
                    {
                        saleCountDetailmain.cls_no = LstDetail[0].cls_no;
                        saleCountDetailmain.cls_name = LstDetail[0].cls_name;

                        saleCountDetailmain.cs_cls_no = LstDetail[0].cs_cls_no;
                        saleCountDetailmain.cs_cls_name = LstDetail[0].cs_cls_name;
                    }
                    //是否是寄存菜品 0不是 1是
                    saleCountDetailmain.is_itemcs = LstDetail[0].is_itemcs;
                    //一品多吃标志：0 非一品多吃 1 母菜品 2 子菜品  
                    saleCountDetailmain.many_flag = LstDetail[0].many_flag;
                    //寄存子菜品标志 0 非子菜品 1 子菜品 
                    saleCountDetailmain.itemcs_flag = LstDetail[0].itemcs_flag;
                    //是否是明细子菜品 0不是 1是
                    saleCountDetailmain.IsDetailcs = "0";
                    LstReportCountDetail.Add(saleCountDetailmain);
                    //-------------------------------------一品多吃明细汇总
                    if (LstDetail[0].is_itemcs != "0" && LstSaleDetailcs != null && LstSaleDetailcs.Count > 0)
                    {
                        List<SaleDetailcs> LstSaleDetails = LstSaleDetailcs.FindAll(x => x.item_id == LstDetail[0].item_id);
                        if (LstSaleDetails != null && LstSaleDetails.Count > 0)
                        {
                            //一品多吃菜品分组统计
                            var groupbyLstMai = from c in LstSaleDetails
                                                group c by new
                                                {
                                                    c.child_id,
                                                    c.item_nameCs,
                                                }
                                                    into b
                                                    select new { key = b.Key };
                            foreach (var ikey in groupbyLstMai)
                            {
                                // Groups are keyed by child id and name, but rows are gathered by
                                // child id alone, so a child id appearing under two names yields
                                // two rows built from the same data.
                                List<SaleDetailcs> LstSaleDetailcsDetails = LstSaleDetails.FindAll(x => x.child_id == Convert.ToInt32(ikey.key.child_id));
                                if (LstSaleDetailcsDetails != null && LstSaleDetailcsDetails.Count > 0)
                                {
                                    ReportSaleDetail saleCountDetailmainCcs = new ReportSaleDetail();


                                    saleCountDetailmainCcs.softid = LstDetail[0].softid;
                                    saleCountDetailmainCcs.item_id = Convert.ToInt32(LstSaleDetailcsDetails[0].child_id);
                                    saleCountDetailmainCcs.item_name = LstSaleDetailcsDetails[0].item_nameCs;
                                    // Child quantity is the parent's total quantity times the
                                    // child's per-unit quantity, so 3 parents with cs_qty 2 give
                                    // 6.
                                    saleCountDetailmainCcs.sub_qty = LstDetail.Sum(x => x.sub_qty) * LstSaleDetailcsDetails[0].cs_qty;
                                    // Child rows carry no sales amount; the parent row holds it.
                                    saleCountDetailmainCcs.real_amt = 0;
                                    // Surcharge scales with the parent's quantity: 3 parents with
                                    // add_range 1.5 give 4.5.
                                    saleCountDetailmainCcs.add_amt = LstDetail.Sum(x => x.sub_qty) * LstSaleDetailcsDetails[0].add_range;

                                    if (LstSaleDetailcsDetails[0].cls_no.Length > 3)
                                    {
                                        saleCountDetailmainCcs.cls_no = LstSaleDetailcsDetails[0].cs_cls_no;
                                        saleCountDetailmainCcs.cls_name = LstSaleDetailcsDetails[0].cs_cls_name;
                                        saleCountDetailmainCcs.cs_cls_no = LstSaleDetailcsDetails[0].cls_no;
                                        saleCountDetailmainCcs.cs_cls_name = LstSaleDetailcsDetails[0].cls_name;
                                    }
                                    else
                                    {
                                        saleCountDetailmainCcs.cls_no = LstSaleDetailcsDetails[0].cls_no;
                                        saleCountDetailmainCcs.cls_name = LstSaleDetailcsDetails[0].cls_name;
                                        saleCountDetailmainCcs.cs_cls_no = LstSaleDetailcsDetails[0].cs_cls_no;
                                        saleCountDetailmainCcs.cs_cls_name = LstSaleDetailcsDetails[0].cs_cls_name;
                                    }

                                    //是否是寄存菜品 0不是 1是
                                    saleCountDetailmainCcs.is_itemcs = LstDetail[0].is_itemcs;
                                    //一品多吃标志：0 非一品多吃 1 母菜品 2 子菜品  
                                    saleCountDetailmainCcs.many_flag = LstDetail[0].many_flag;
                                    //寄存子菜品标志 0 非子菜品 1 子菜品 
                                    saleCountDetailmainCcs.itemcs_flag = LstDetail[0].itemcs_flag;
                                    // Marks the row as a breakdown so the totals skip it and
                                    // BindData draws it smaller on a light blue background.
                                    saleCountDetailmainCcs.IsDetailcs = "1";

                                    LstReportCountDetail.Add(saleCountDetailmainCcs);
                                }
                            }
                        }
                    }
                }

            }
            return LstReportCountDetail;
        }

        /// <summary>
        /// 查询翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butQuery_Click(object sender, EventArgs e)
        {
            GetSaleList();
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="PageIndex"></param>
        private void BindData(int PageIndex)
        {
            if (PageIndex < 1)
            {
                PageIndex = 1;
                this.PageIndex = 1;
            }
            this.Invoke(new ThreadStart(() =>
            {
                if (this.m_LstCountDetail != null && this.m_LstCountDetail.Count > 0)
                {
                    // Ceiling division: 23 rows with 10 per page give 3 pages.
                    PageCount = Convert.ToInt32(Math.Ceiling(m_LstCountDetail.Count / Convert.ToDouble(PageSize)));
                    PageNumberShow();
                    // Page 3 of 23 rows skips 20 and takes the remaining 3.
                    List<ReportSaleDetail> LstDetail = this.m_LstCountDetail.Skip((PageIndex - 1) * PageSize).Take(PageSize).ToList<ReportSaleDetail>();
                    // Clearing first forces the grid to rebind even when handed a new list of the
                    // same shape.
                    dataGridView.DataSource = null;
                    dataGridView.DataSource = LstDetail;
                    foreach (DataGridViewRow item in dataGridView.Rows)
                    {
                        // The hidden IsDetailcs column can still be read by name, which is why it
                        // stays in the grid.
                        if (Convert.ToString(item.Cells["item_name"].Value) == "合计")
                        {
                            //小计
                            item.DefaultCellStyle.BackColor = Color.PeachPuff;
                        }
                        // 菜品组成  普通菜品 和子菜单
                        if (Convert.ToString(item.Cells["IsDetailcs"].Value) == "1")
                        {
                            item.DefaultCellStyle.Font = new Font("微软雅黑", 9F);
                            item.DefaultCellStyle.BackColor = Color.AliceBlue;
                        }
                    }
                }
                else
                {
                    // With no rows the grid is cleared, but PageCount and the page label keep
                    // their previous values.
                    dataGridView.DataSource = null;
                }
            }));

        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Going below page 1 restores it and shows a message without rebinding the grid.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                BindData(PageIndex);
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Going past the last page clamps to PageCount and shows a message without rebinding
            // the grid.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                BindData(PageIndex);
            }
        }
        /// <summary>
        /// 当前页数
        /// </summary>
        private void PageNumberShow()
        {
            try
            {
                if (this.labelEx3.InvokeRequired)
                {
                    this.labelEx3.Invoke(new ThreadStart(delegate
                    {
                        if (PageCount == 0)
                        {
                            this.labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                        }
                        else
                        {
                            this.labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                        }
                    }));
                }
                else
                {
                    if (PageCount == 0)
                    {
                        this.labelEx3.Text = 0.ToString() + "/" + PageCount.ToString();
                    }
                    else
                    {
                        this.labelEx3.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }
        
        /// <summary>
        /// Closes an open form named FrmKeyBorad and returns true, or returns false when none is
        /// open.
        /// </summary>
        public  bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }

        private void FrmSaleSummary_Load(object sender, EventArgs e)
        {
            // The combo boxes must be bound before the first query, because FilterCountDetail
            // reads their selected values.
            BindControlData();
            GetSaleList();
            
        }

        /// <summary>
        /// Fills the filter combo boxes and sets the default start date to four days ago; the end
        /// picker keeps its default value. Each list starts with a blank "99" entry meaning no
        /// filter. This must run only once per form, because dic.Add throws on a repeated key.
        /// </summary>
        private void BindControlData()
        {
            dateOperTimestart.Value = DateTime.Now.AddDays(-4);
            //统计方式绑定
            dic.Add("99", "");
            dic.Add("0", "普通菜品");
            dic.Add("1", "套菜/一品多吃");
            // Binding a dictionary through a BindingSource exposes its pairs with Key and Value
            // members, which the member names below use.
            BindingSource sbs = new BindingSource();
            sbs.DataSource = dic;
            cmbStatistics.DataSource = sbs;
            cmbStatistics.DisplayMember = "Value";
            cmbStatistics.ValueMember = "Key";
            cmbStatistics.Text = "";
            //菜品大类绑定
            List<bi_clsParam> dicItemBClass = new List<bi_clsParam>();
            dicItemBClass.Add(new bi_clsParam() { cls_no = "99", cls_name = "" });
            BizCls bizCls = new BizCls();
            bi_clsParam bi_clsParam = new bi_clsParam();
            bi_clsParam.softid = SysParam.softId;//网点编码
            bi_clsParam.iPageIndex = 1;  //页码
            bi_clsParam.iPageSize = 1000;//条数
            bi_clsParam.output_flag = "1";//菜品标志（1 菜品 0非菜品 9原料）
            // Up to 1000 categories of the current outlet with output flag "1"; the full list is
            // kept for the sub-category lookup.
            this.m_listCls = bizCls.GetBiClsList(bi_clsParam);
            // Categories whose parent_no is "0" are the main categories offered in the combo box.
            List<bi_clsParam> listClsBig = this.m_listCls.FindAll(x => x.parent_no == "0");//大类列表
            if (listClsBig != null && listClsBig.Count > 0)
            {
                dicItemBClass.AddRange(listClsBig);
            }
            cmbMainClass.DataSource = dicItemBClass;
            cmbMainClass.DisplayMember = "cls_name";
            cmbMainClass.ValueMember = "cls_no";
            cmbMainClass.Text = "";

            //菜品简日期
            Dictionary<string, string> FastDateDic = new Dictionary<string, string>();
            FastDateDic.Add("99", "");
            FastDateDic.Add("0", "昨天"); 
            FastDateDic.Add("1", "本周"); 
            FastDateDic.Add("2", "上周"); 
            FastDateDic.Add("3", "本月"); 
            FastDateDic.Add("4", "上月"); 
            BindingSource FastDateDicbs = new BindingSource();
            FastDateDicbs.DataSource = FastDateDic;
            cmbFastDate.DataSource = FastDateDicbs;
            cmbFastDate.DisplayMember = "Value";
            cmbFastDate.ValueMember = "Key";
            cmbFastDate.Text = "";
        }

        /// <summary>
        /// Rebuilds the sub-category list for the chosen main category, then re-filters the cached
        /// rows and shows the first page without a new query.
        /// </summary>
        private void cmbMainClass_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string strValue = Convert.ToString(cmbMainClass.SelectedValue);
            List<bi_clsParam> listCls = new List<bi_clsParam>();
            listCls.Add(new bi_clsParam() { cls_no = "99", cls_name = "" });
            // Sub categories have codes longer than three characters that start with the main
            // category's two characters; main "12" matches "1203". A null cls_no in m_listCls
            // would throw here.
            List<bi_clsParam> SmallClasList = m_listCls.FindAll(x => x.cls_no.Length>3 && x.cls_no.Substring(0,2) == Convert.ToString( strValue));//小类列表
            if (SmallClasList != null && SmallClasList.Count>0)
            {
                listCls.AddRange(SmallClasList);
            }
            // Clearing the data source first lets the combo box accept a new list.
            cmbSmallClass.DataSource = null;
            cmbSmallClass.DataSource = listCls;
            cmbSmallClass.DisplayMember = "cls_name";
            cmbSmallClass.ValueMember = "cls_no";
            cmbSmallClass.Text = "";


            // Re-filters LstFilterDetail, the unfiltered rows, so earlier filters do not stack.
            this.m_LstCountDetail = FilterCountDetail(LstFilterDetail);
            BindData(0);
        }

        private void cmbStatistics_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.m_LstCountDetail = FilterCountDetail(LstFilterDetail);
            BindData(0);
        }

        private void cmbSmallClass_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.m_LstCountDetail = FilterCountDetail(LstFilterDetail);
            BindData(0);
        }

        /// <summary>
        /// Prints every filtered row, across all pages and including the totals row, along with the
        /// chosen dates and filter names.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ReportSaleSummary ReportSaleSummary = new ReportSaleSummary();
                //销售明细
                ReportSaleSummary.LstReportSaleDetail = m_LstCountDetail;
                ReportSaleSummary.StartTime = Convert.ToDateTime(dateOperTimestart.Value.ToString("yyyy-MM-dd"));
                // The end date printed is the picked day itself, without the extra day added for
                // the query.
                ReportSaleSummary.EndTime = Convert.ToDateTime(dateOperTimeEnd.Value.ToString("yyyy-MM-dd"));

                string StatisticsKey = Convert.ToString(cmbStatistics.SelectedValue);
                // A blank or null selection maps to "99", the blank entry in dic, so the lookup
                // below finds a key.
                StatisticsKey = string.IsNullOrEmpty(StatisticsKey) ? "99" : StatisticsKey.Trim();
                if (StatisticsKey == "") StatisticsKey = "99";
                ReportSaleSummary.StatisticsName = dic[StatisticsKey]; //统计方式
                // The main and sub combo boxes are bound to bi_clsParam lists, so their selected
                // items can be cast back to read the names.
                bi_clsParam clsBig = (bi_clsParam)cmbMainClass.SelectedItem;
                if (clsBig != null)
                    ReportSaleSummary.MainClass = Convert.ToString(clsBig.cls_name);
                bi_clsParam clsSmall = (bi_clsParam)cmbSmallClass.SelectedItem;
                if (clsSmall != null)
                    ReportSaleSummary.SmallClass = Convert.ToString(clsSmall.cls_name);

                BizPrint bizPrint = new BizPrint();
                bizPrint.PrintSaleSummary(ReportSaleSummary, true);
            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), Utils.ToStringEx(ex));
                MessageBoxEx.Show(this, "打印失败,错误原因：" + ex.Message);
            }
        }

        /// <summary>
        /// Sets both date pickers to a preset range and starts a new query; a blank or "99" choice
        /// changes nothing.
        /// </summary>
        private void cmbFastDate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string strValue = Convert.ToString(cmbFastDate.SelectedValue);
            if (string.IsNullOrWhiteSpace(strValue))
                return;
            if (strValue=="99")
                return;
            DateTime dtBeg = DateTime.Now;
            DateTime dtEnd = DateTime.Now;
            switch (strValue)
            {
                case "0"://昨天
                    dtBeg = Utility.DateTimeEx.GetLastDateTime();
                    dateOperTimestart.Value = dtBeg;
                    // Both pickers show the same day, and the query's extra day on the end makes
                    // that single day the whole range.
                    dateOperTimeEnd.Value = dtBeg;
                    break;
                case "1"://本周
                    dtBeg = Utility.DateTimeEx.GetWeekMondayDateTime();//本周周一
                    dtEnd = Utility.DateTimeEx.GetWeekSundayDateTime();//本周周日
                    dateOperTimestart.Value = dtBeg;
                    dateOperTimeEnd.Value = dtEnd;
                    break;
                case "2"://上周
                    dtBeg = Utility.DateTimeEx.GetLastWeekMondayDateTime();//上周周一
                    dtEnd = Utility.DateTimeEx.GetLastWeekSundayDateTime();//上周周日
                    dateOperTimestart.Value = dtBeg;
                    dateOperTimeEnd.Value = dtEnd;
                    break;
                case "3"://本月
                    dtBeg = Utility.DateTimeEx.GetStartMonthDateTime();//一个月的第一天
                    dtEnd = Utility.DateTimeEx.GetEndMonthDateTime();//一个月的最后一天
                    dateOperTimestart.Value = dtBeg;
                    dateOperTimeEnd.Value = dtEnd;
                    break;
                case "4"://上月
                    dtBeg = Utility.DateTimeEx.GetLastStartMonthDateTime();//上个月的第一天
                    dtEnd = Utility.DateTimeEx.GetLastEndMonthDateTime();//上个月的最后一天
                    dateOperTimestart.Value = dtBeg;
                    dateOperTimeEnd.Value = dtEnd;
                    break;
                    
            }
            // A preset triggers the query at once, while manual date changes wait for the query
            // button.
            GetSaleList();
        }
    }
}
