/*
 * Shows a paged, read-only list of logged operations for one chosen day. A refresh, run on load or
 * from the refresh icon, starts a background thread that fetches every log entry through
 * BizLog.GetAllLog and caches it in listLog. Band then runs on the UI thread, filters that cache
 * by the picked date and the optional sheet-number text, computes PageCount and fills the grid
 * with one page. The date picker, the search icon, Enter in the search box and the page buttons
 * re-filter only the cache, so new entries appear only after another refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using System.Threading;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System.Linq;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.SalesBusiness
{


    /// <summary>
    /// 敏感操作记录
    /// </summary>
    public partial class FrmSensitiveOperation : Form
    {

        BizLog bizLog = new BizLog();
        /// <summary>
        /// One-based number of the page on display; every filter change or reload resets it to 1.
        /// </summary>
        public int PageIndex = 1;
        /// <summary>
        /// PageSize starts at 8 but is recalculated in Load from the grid height.
        /// </summary>
        private int PageCount = 1; private int PageSize = 8;
        public FrmSensitiveOperation(int width, int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Set in OnClosing so that exceptions the worker raises while the form closes are neither
        /// logged nor shown.
        /// </summary>
        private bool FindClose = false;
        /// <summary>
        /// 全局线程
        /// </summary>
        private Thread th = null;

        /// <summary>
        /// Unfiltered result of the last successful fetch; Band filters a copy of it and never
        /// changes it.
        /// </summary>
        private List<pos_log> listLog = new List<pos_log>();

        private void FrmSensitiveOperation_Load(object sender, EventArgs e)
        {
            // Rows that fit: grid height minus the 36-pixel header, divided by the 52-pixel row
            // height, with integer division; the designer height of 518 gives (518 - 36) / 52 = 9.
            PageSize = Convert.ToInt32((dataGridViewEx.Height - 36) / 52);
            // Setting the value may raise ValueChanged, whose Band call does nothing here because
            // listLog is still empty; the refresh below loads the data.
            dateOperTime.Value = DateTime.Now;
            lblRefresh_Click(null, null);
        }

        #region 刷新图标切换
        /// <summary>
        /// The MouseMove and MouseLeave handlers swap the refresh icon between its hover image and
        /// its normal image.
        /// </summary>
        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            LabelEx label = (LabelEx)sender;
            if (label != null)
            {
                label.Image = ResourcesEx.Properties.Resources.刷新; ;
            }
        }

        private void lblRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx label = (LabelEx)sender;
            if (label != null)
            {
                label.Image = ResourcesEx.Properties.Resources.刷新选中; ;
            }
        }
        #endregion

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // After a short pause the button toggles the keyboard: it closes the ABC keyboard if
            // one is open, and otherwise opens one bound to txtSheet_no.
            Thread.Sleep(300);
            if (FrmKeyBorad())
            {


            }
            else ShowKeyBorard.ShowKeyborad(this, this.txtSheet_no, 0, 8);
        }

        /// <summary>
        /// 关闭数字键盘
        /// </summary>
        public bool FrmNumKeyBoardClose()
        {
            // Looks the keyboard up by form name in Application.OpenForms and returns whether one
            // was found and closed.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 关闭ABC键盘
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        private void dateOperTime_ValueChanged(object sender, EventArgs e)
        {
            // A new date goes back to page 1 and re-filters the cached list without fetching it
            // again.
            PageIndex = 1;
            Band(PageIndex);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void txtSheet_no_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                labelEx1_Click(null, null);
            }
        }

        private void labelEx1_Click(object sender, EventArgs e)
        {
            // Searching does nothing until a fetch has filled the cache.
            if (listLog != null && listLog.Count > 0)
            {
                PageIndex = 1;
                Band(PageIndex);
            }
        }
        //单号输入框的提示文字
        private void txtSheet_no_Enter(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            TextBoxEx barCodeTable = (TextBoxEx)sender;
            // "单号" is the grey prompt text: entering the box clears it, and leaving the box empty
            // puts it back; Band treats that exact text as no filter.
            if (barCodeTable.Text == "单号")
            {
                barCodeTable.Text = string.Empty;
            }
            barCodeTable.ForeColor = System.Drawing.Color.Black;
        }

        private void txtSheet_no_Leave(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            TextBoxEx barCodeTable = (TextBoxEx)sender;
            if (string.IsNullOrEmpty(barCodeTable.Text.Trim()))
            {
                barCodeTable.ForeColor = System.Drawing.Color.FromArgb(183, 181, 180); ;
                barCodeTable.Text = "单号";
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
                PageIndex = 1;
                GetSaleList();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void GetSaleList()
        {
            // Each refresh starts a new thread and overwrites th, which is the thread OnClosing
            // aborts; PageIndex is passed as the boxed start argument.
            th = new Thread(RefreshData);//在新线程中查询数据
            th.IsBackground = true;//后台线程，窗体关闭后不会挂住进程
            th.Start(PageIndex);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="PageIndex"></param>
        private void RefreshData(object PageIndex)
        {
            try
            {

                string msg = string.Empty;
                List<pos_log> bizLogs = new List<pos_log>();
                // GetAllLog reports failure through msg, and an empty msg means success.
                bizLogs = bizLog.GetAllLog(out msg);
           
                if (string.IsNullOrEmpty(msg))
                {
                    // The cache is replaced only on success, so a failed fetch leaves the earlier
                    // list in place.
                    listLog = bizLogs;
                    //绑定信息
                    Band(Utils.ToIntEx(PageIndex));
                }
                else
                {
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + msg);
                }
            }
            catch (Exception ex)
            {
                if (!FindClose)
                {
                    Log.WriteLog(this.GetType(), ex);
                    MessageBoxEx.Show("数据查询失败,错误原因：" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="pageIndex"></param>
        private void Band(int pageIndex)
        {
            try
            {
                // Invoke runs the body synchronously on the UI thread, because this method is also
                // called from the worker thread and controls may only be touched on their own
                // thread.
                this.Invoke(new ThreadStart(() =>
                {
                   
                    if (listLog != null && listLog.Count > 0)
                    {
                        // Keeps entries whose oper_date falls on the picked day, compared as
                        // yyyyMMdd strings, and that either carry a sheet number or have oper_type
                        // "40".
                        var data = listLog.FindAll(x => Convert.ToDateTime( x.oper_date).ToString("yyyyMMdd") == dateOperTime.Value.ToString("yyyyMMdd") && (!string.IsNullOrEmpty(x.sheet_no)||x.oper_type=="40"));
                        if (!string.IsNullOrEmpty(txtSheet_no.Text)&&txtSheet_no.Text!= "单号")
                        {
                            // The sheet filter is a substring match, so with a filter active any
                            // entry without a sheet number, type 40 included, is dropped.
                            data = data.FindAll(x => !string.IsNullOrEmpty(x.sheet_no) && x.sheet_no.Contains(txtSheet_no.Text));
                        }
                        // Rounds up: 19 matches with a page size of 9 gives Ceiling(2.11) = 3
                        // pages, and 0 matches gives 0.
                        PageCount = Convert.ToInt32(Math.Ceiling(data.Count / Convert.ToDouble(PageSize)));
                        // PageNumberShow reads the PageIndex field, not the pageIndex argument;
                        // every caller passes the field, so the two agree.
                        PageNumberShow();
                        // Sorts by date and then by sheet number before paging; page 3 with a page
                        // size of 9 skips 18 rows and takes 9.
                        data = data.OrderBy(x => x.oper_date).ThenBy(x => x.sheet_no).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList();
                        dataGridViewEx.Rows.Clear();
                        foreach (var item in data)
                        {
                            // The time column shows only the time of day, since the picker already
                            // fixes the date.
                            dataGridViewEx.Rows.Add(item.sheet_no, item.jh_no,GetType(Utils.ToIntEx(item.oper_type)), item.oper_id,item.oper_txt,Convert.ToDateTime(item.oper_date).ToString(" HH:mm:ss"));
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// 格式化页码
        /// </summary>
        private void PageNumberShow()
        {
            labelEx3.Invoke(new ThreadStart(() =>
            {
                // With no matches the label reads 0/0 rather than the current page.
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
        /// <summary>
        /// 操作类型名称
        /// </summary>
        private string GetType(int Type)
        {
            // Maps numeric operation codes to display names, and any code not listed gives an
            // empty string.
            switch (Type)
            {
                case 2:
                    return "整单折扣";
                case 3:
                    return "单品折扣";
                case 10:
                    return "赠送";
                case 17:
                    return "改价";
                case 18:
                    return "退品";
                case 30:
                    return "付款";
                case 37:
                    return "退台";
                case 38:
                    return "搭台";
                case 39:
                    return "换台";
                case 40:
                    return "并桌";
                case 41:
                    return "宴席加台";
                case 42:
                    return "开台";
                case 44:
                    return "落单";
                case 45:
                    return "免单";
                case 46:
                    return "移菜";

                default:
                    break;
            }
            return string.Empty;
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {

            // Decrements first and then clamps, so on page 1 the index stays 1 and only the
            // message is shown.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                Band(PageIndex);
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {

            // Past the last page the index is clamped back to PageCount and the grid is not
            // rebound.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                Band(PageIndex);
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // FindClose is set before the abort so that the worker's catch block stays silent
            // while the form closes.
            FindClose = true;
            if (th != null)
            {
                if (th.IsAlive)
                {
                    th.Abort();
                }
            }
            base.OnClosing(e);
        }
    }
}
