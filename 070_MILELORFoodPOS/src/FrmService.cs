/*
 * Shows service calls from BizPosService in a paged grid and lets staff mark them handled.
 * GetAllInfo loads every record into listService. Band filters that list by the Find flag, takes
 * one page of PageSize rows and fills the grid through Invoke, because the refresh handler runs
 * the load on a background thread. The toggle and paging handlers change Find or PageIndex, then
 * either rebind from the cached list or start a full reload. After each Update call, the form
 * reloads from page 1.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using static MILELOR.Food.POS.Device.NewStaPrint;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmService : MILELOR.Food.POS.Base.FormBase
    {

        public FrmService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the full result of the last successful load; Band filters and pages this cache, so
        /// paging never queries the service again.
        /// </summary>
        List<pos_serviceParam> listService = new List<pos_serviceParam>();
        BizPosService bizservice = new BizPosService();
        /// <summary>
        /// Band recomputes PageCount from the filtered count; PageIndex is 1-based and every
        /// refresh resets it to 1.
        /// </summary>
        private int PageCount = 1;
        private int PageIndex = 1;
        private int PageSize = 8;//一页数量
        /// <summary>
        /// False shows unhandled calls (is_handle 0), true shows handled ones (is_handle 1).
        /// </summary>
        bool Find = false;
        //初始化
        private void FrmService_Load(object sender, EventArgs e)
        {
            GetAllInfo();
        }

        /// <summary>
        /// From Load this runs on the UI thread, from the refresh handler on a background thread.
        /// The cache is replaced only when the result is non-null and bResult is true; otherwise
        /// the previous rows stay. Exceptions are logged by message only.
        /// </summary>
        private void GetAllInfo()
        {
            try
            {
                lock (listService)
                {
                    var res = bizservice.GetAllInfo();
                    if (res != null)
                    {
                        if (res.bResult)
                        {
                            listService = res.LstResult;
                            Band(PageIndex);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex.Message);
            }
        }

        //获取数据源 Find默认为0
        /// <summary>
        /// 按是否已处理筛选并绑定指定页
        /// </summary>
        /// <param name="pageIndex">页码</param>
        private void Band(int pageIndex)
        {
            // Grid changes go through Invoke because Band may be running on the refresh thread.
            dataGridViewEx.Invoke(new ThreadStart(() =>
            {
                dataGridViewEx.Rows.Clear();
            }));
            if (listService != null && listService.Count > 0)
            {
                int is_handle = Find ? 1 : 0;//是否已处理 0未处理 1已处理
                var query = listService.FindAll(x => Utils.ToIntEx(x.is_handle) == is_handle);
                if (query != null && query.Count > 0)
                {
                    // For example, 17 matching calls with PageSize 8 give Ceiling(17 / 8.0) = 3
                    // pages, and page 3 skips 16 rows and takes the one left.
                    PageCount = Convert.ToInt32(Math.Ceiling(query.Count / Convert.ToDouble(PageSize)));
                    PageNumberShow();
                    //按处理时间排序
                    if (Find)
                    {
                        // Handled calls appear with the latest handling time first; unhandled
                        // calls keep the order the service returned.
                        query = query.OrderByDescending(x => x.handel_date).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
                    }
                    else
                    {
                        query = query.Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
                    }
                    for (int i = 0; i < query.Count; i++)
                    {
                        // When PrintRealDeskName is set, the _bak table number and name replace
                        // the plain ones in the first two columns.
                        bool IsPrintDeskReal = PayParam.PrintRealDeskName;
                        string dr_no = query[i].dr_no;
                        string dr_name = query[i].dr_name;
                        if (IsPrintDeskReal)
                        {
                            dr_no = query[i].dr_no_bak;
                            dr_name = query[i].dr_name_bak;
                        }
                        // Invoke waits for the delegate to finish, so the captured loop variable i
                        // still points at this row when it runs.
                        dataGridViewEx.Invoke(new ThreadStart(() =>
                        {
                            string isHandle = (Utils.ToIntEx(query[i].is_handle) == 0) ? "未处理" : "已处理";
                            string handelDate = string.Empty;
                            if (query[i].handel_date != null)
                            {
                                handelDate = Convert.ToDateTime(query[i].handel_date).ToString("MM-dd HH:mm");
                            }
                            // Values follow the designer column order; the hidden id column is
                            // what the handle buttons read back.
                            dataGridViewEx.Rows.Add(dr_no, dr_name, query[i].call_date.ToString("MM-dd HH:mm"), isHandle,
                            query[i].oper_id, handelDate, query[i].id, query[i].memo);
                        }));
                    }
                }
                else
                {
                    PageCount = 0;
                    PageNumberShow();
                }
            }
        }
        //切换呼叫状态
        private void picIs_handle_Click(object sender, EventArgs e)
        {
            // The single handle button shows only in the unhandled view; the refresh call then
            // reloads and returns to page 1.
            if (Find)
            {
                Find = false;
                picIs_handle.Image = Resources.未处理;
                buthandle.Visible = true;
            }
            else
            {
                Find = true;
                picIs_handle.Image = Resources.已处理;
                buthandle.Visible = false;
            }
            lblRefreshW_Click(null, null);
        }

        //刷新
        private void lblRefreshW_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
            // A background thread keeps the form responsive during the load and does not keep the
            // process alive on exit.
            System.Threading.Thread threadGetProduct = new Thread(GetAllInfo);
            threadGetProduct.IsBackground = true;
            threadGetProduct.Start();
        }

        //上一页
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // The index is decremented first and then clamped: below 1 it goes back to 1 and shows
            // a message without rebinding.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                Band(PageIndex);
        }

        //下一页
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            PageIndex++;
            // Past the last page the index returns to PageCount and the grid keeps its rows.
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                Band(PageIndex);
        }

        //总页数和当前页数显示
        private void PageNumberShow()
        {
            labelEx4.Invoke(new ThreadStart(() =>
            {
                // Shows 0/0 when the filter matched nothing, otherwise current page over total
                // pages.
                if (PageCount == 0)
                {
                    labelEx4.Text = 0.ToString() + "/" + PageCount.ToString();
                }
                else
                {
                    labelEx4.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                }
            }));
        }

        //处理
        private void buthandle_Click(object sender, EventArgs e)
        {
            if (dataGridViewEx.SelectedRows.Count <= 0)
            {
                MessageBoxEx.Show("请先选中一行数据!");
                return;
            }
            // The id comes from the hidden column of the current row, not from SelectedRows.
            int id = Utils.ToIntEx(dataGridViewEx.Rows[dataGridViewEx.CurrentRow.Index].Cells["id"].Value);
            if (id >= 0)
            {
                var res = bizservice.Update(new pos_serviceParam { id = id });
                if (res.bResult)
                {
                    MessageBoxEx.Show("处理成功!");
                }
                else
                {
                    MessageBoxEx.Show("处理失败,失败原因:" + res.errMsg);
                }
                lblRefreshW_Click(null, null);
            }
        }

        /// <summary>
        /// 鼠标移出时修改按钮背景图片
        /// </summary>
        /// <param name="sender"></param>
        private void lblRefreshW_MouseLeave(object sender, EventArgs e)
        {
            LabelEx label = (LabelEx)sender;
            if (label != null) label.Image = Resources.刷新;
        }

        /// <summary>
        /// 鼠标移入时修改按钮背景图片
        /// </summary>
        /// <param name="sender"></param>
        private void lblRefreshW_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx label = (LabelEx)sender;
            if (label != null) label.Image = Resources.刷新选中;
        }

        private void butallhandle_Click(object sender, EventArgs e)
        {
            if (dataGridViewEx.Rows.Count <= 0)
            {
                MessageBoxEx.Show("没有数据!");
                return;
            }
            // Collects the id of every grid row, and the grid holds only the current page, so only
            // those calls go to Update in one call.
            List<int> list = new List<int>();
            int id = 0;
            foreach (DataGridViewRow dr in dataGridViewEx.Rows)
            {
                id = Utils.ToIntEx(dr.Cells["id"].Value);
                list.Add(id);
            }
            var res = bizservice.Update(list);
            if (res.bResult)
            {
                MessageBoxEx.Show("处理成功!");
            }
            else
            {
                MessageBoxEx.Show("处理失败,失败原因:" + res.errMsg);
            }
            // The reload runs after both success and failure and returns the view to page 1.
            lblRefreshW_Click(null, null);
        }
    }
}
