/*
 * Shows a paged list of orders from BizOrderManage in a grid, lets the user tick rows, and passes
 * the ticked rows to subscribers of a static event for reprinting. Load, search, next page and
 * previous page all follow the same steps: they build a pos_masterparam from the page-size box and
 * the shared pageIndex, update the page label, refill the grid through ShowPrintList, and then
 * call setButton. ShowPrintList refreshes totalPage, which setButton reads, so it has to run
 * first. Load and search reset pageIndex to 1, and the paging buttons move it by one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Printer.Model;
using MILELOR.Printer.BLL;
using MILELOR.Utility;
using MILELOR.Printer.Properties;

namespace MILELOR.Printer
{
    public partial class FrmOrderList : FrmBase
    {
        /// <summary>
        /// These Win32 imports are used only by toolMain_MouseDown.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// 重打订单列表
        /// </summary>
        public static event Action<List<pos_master>> AddGridViewListAgain;

        /// <summary>
        /// Raises the static event only when something has subscribed.
        /// </summary>
        private void doAddGridViewListAgain(List<pos_master> posList)
        {
            if (AddGridViewListAgain != null)
            {
                AddGridViewListAgain(posList);
            }
        }

        int softid = SysPara.softid;

        /// <summary>
        /// 1-based page number, shared by the paging handlers, the page label and setButton.
        /// </summary>
        int pageIndex = 1;

        /// <summary>
        /// Set by ShowPrintList from the record count, or to 0 when loading fails, which makes
        /// setButton disable the next-page button.
        /// </summary>
        int totalPage = 1;

        public FrmOrderList()
        {
            InitializeComponent();
        }

        private void FrmOrderList_Load(object sender, EventArgs e)
        {
            BindPrintFinish();
        }

        /// <summary>
        /// Initial load always starts at page 1 and sends no search key, unlike search and paging,
        /// which pass the trimmed sheet-number text.
        /// </summary>
        private void BindPrintFinish()
        {
            try
            {
                int pagesize = UtilityHandler.ToIntEx(txtPageSize.Text);
                // A page size below 1 stops the load with a message before any query runs.
                if (pagesize < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确", "", false);
                    return;
                }

                pageIndex = 1;
                pos_masterparam param = new pos_masterparam();
                param.sortid = SysPara.softid;
                param.pageIndex = pageIndex;
                param.pageSize = pagesize;

                ShowLabPageIndex();

                //获取打印完成列表
                ShowPrintList(param);

                //控制按钮是否可以点击
                setButton();
            }
            catch (Exception ex)
            {
                // Only exceptions that escape ShowPrintList reach here, and they are just logged.
                MILELOR.Utility.Log.WriteDebug("绑定打印完成数据异常，异常信息：" + ex.Message);
            }
        }

        //显示列表数据
        private void ShowPrintList(pos_masterparam param)
        {
            try
            {
                // The grid is cleared only after both queries return, so if the first query
                // throws, the catch block empties the grid instead.
                List<pos_master> poslist = BizOrderManage.GetMasterList(param);
                //单据总页数
                totalPage = GetTotalPage(param);
                //清空行
                dgvPrintFinish.Rows.Clear();
                if (poslist != null && poslist.Count > 0)
                {
                    for (int i = 0, j = poslist.Count; i < j; i++)
                    {
                        dgvPrintFinish.Rows.Add();
                        // After Add, the row count equals the new row's 1-based position, so
                        // numbering restarts at 1 on every page.
                        dgvPrintFinish["c_no", dgvPrintFinish.Rows.Count - 1].Value = (dgvPrintFinish.Rows.Count);
                        // Each row's checkbox is set to false so that btnPrintAgain's cast to bool
                        // always finds a value.
                        dgvPrintFinish["cCheck", dgvPrintFinish.Rows.Count - 1].Value = false;
                        dgvPrintFinish["cSoftId", dgvPrintFinish.Rows.Count - 1].Value = poslist[i].softid;
                        dgvPrintFinish["cSheetNo", dgvPrintFinish.Rows.Count - 1].Value = poslist[i].sheet_no;
                        dgvPrintFinish["cOperDate", dgvPrintFinish.Rows.Count - 1].Value = poslist[i].oper_date;
                        // Only "0" shows as unfinished; any other value, including null, shows as
                        // finished.
                        dgvPrintFinish["cState", dgvPrintFinish.Rows.Count - 1].Value = (poslist[i].order_state == "0" ? "未完成" : "已完成");
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmOrderList), ex);
                dgvPrintFinish.Rows.Clear();
                // A totalPage of 0 makes setButton disable the next-page button, because any
                // pageIndex is at least 0.
                totalPage = 0;
                MessageBoxEx.Show(this, "获取订单列表失败", "", false);
            }
        }

        private void ShowLabPageIndex()
        {
            lblPageIndex.Text =string.Format("第{0}页",pageIndex);
        }

        /// <summary>
        /// A search always restarts at page 1, with the trimmed box text as the key; page sizes
        /// below 1 only show a message.
        /// </summary>
        private void btnSech_Click(object sender, EventArgs e)
        {
            int pagesize = UtilityHandler.ToIntEx(txtPageSize.Text);
            if (pagesize > 0)
            {
                pageIndex = 1;
                pos_masterparam param = new pos_masterparam();
                param.sortid = SysPara.softid;
                param.pageIndex = pageIndex;
                param.pageSize = pagesize;
                param.sechkey = txtSheetNo.Text.Trim();
                ShowLabPageIndex();
                //获取打印完成列表
                ShowPrintList(param);
                //控制按钮是否可以点击
                setButton();
            }
            else
            {
                MessageBoxEx.Show(this, "页数错误", "", false);
            }
        }

        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private int GetTotalPage(pos_masterparam param)
        {
            // The returned value is treated as a record count and turned into pages by rounding
            // up. For 45 records at 20 per page, 45 % 20 = 5, so the result is 45 / 20 + 1 = 3;
            // for 40 records it is exactly 2. A page size of 0 or less returns the raw count, but
            // every caller rejects such sizes before getting here.
            int totalCount = BizOrderManage.GetTotalPage(param);

            if (param.pageSize > 0)
            {
                if (totalCount % param.pageSize == 0)
                {
                    totalCount = totalCount / param.pageSize;
                }
                else
                {
                    totalCount = (totalCount / param.pageSize) + 1;
                }
            }

            return totalCount;
        }

        private void bntNextPage_Click(object sender, EventArgs e)
        {
            int pagesize = UtilityHandler.ToIntEx(txtPageSize.Text);
            if (pagesize < 1)
            {
                MessageBoxEx.Show(this, "页数不正确", "", false);
                return;
            }

            // The only upper bound is setButton, which disables this button once pageIndex reaches
            // totalPage.
            pageIndex++;
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }

            pos_masterparam param = new pos_masterparam();
            param.sortid = SysPara.softid;
            param.pageIndex = pageIndex;
            param.pageSize = pagesize;
            param.sechkey = txtSheetNo.Text.Trim();
            ShowLabPageIndex();
            //获取打印完成列表
            ShowPrintList(param);
            //控制按钮是否可以点击
            setButton();
        }

        private void btnUpPage_Click(object sender, EventArgs e)
        {
            int pagesize = UtilityHandler.ToIntEx(txtPageSize.Text);
            if (pagesize < 1)
            {
                MessageBoxEx.Show(this, "页数不正确", "", false);
                return;
            }
            // Going back from page 1 stays on page 1 and reloads it.
            pageIndex--;
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            pos_masterparam param = new pos_masterparam();
            param.sortid = SysPara.softid;
            param.pageIndex = pageIndex;
            param.pageSize = pagesize;
            param.sechkey = txtSheetNo.Text.Trim();
            ShowLabPageIndex();
            //获取打印完成列表
            ShowPrintList(param);
            //控制按钮是否可以点击
            setButton();
        }

        private void setButton()
        {
            // Both buttons are enabled first so that a state left over from the last page doesn't
            // stick. With pageIndex 1 and totalPage 1, both end up disabled.
            btnUpPage.Enabled = true;
            bntNextPage.Enabled = true;

            if (this.pageIndex == 1)
            {
                btnUpPage.Enabled = false;
            }

            if (this.pageIndex >= this.totalPage)
            {
                bntNextPage.Enabled = false;
            }
        }

        private void txtSheetNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the sheet-number box runs the same search as the button.
            if (e.KeyCode == Keys.Enter)
            {
                btnSech_Click(sender, e);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolMain_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                // Any exception from the native calls is swallowed.
                SendMessage(this.Handle, 274, 0xf012, 0);
            }
            catch
            { }
        }

        /// <summary>
        /// Sets every loaded row's checkbox to match chkAll; chkAll itself is not reset when the
        /// grid reloads.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //全选
                bool check = chkAll.Checked;
                for (int i = 0; i < dgvPrintFinish.Rows.Count; i++)
                {
                    dgvPrintFinish["cCheck", i].Value = check;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }

        private void btnPrintAgain_Click(object sender, EventArgs e)
        {
            List<pos_master> posList = new List<pos_master>();
            bool check = false;
            try
            {
                // Commits a checkbox edit still in progress, so the cell the user just clicked
                // reports its new value.
                this.dgvPrintFinish.EndEdit();

                for (int i = 0; i < dgvPrintFinish.Rows.Count; i++)
                {
                    // A null value counts as unchecked.
                    if (dgvPrintFinish["cCheck", i].Value != null)
                    {
                        check = (bool)dgvPrintFinish["cCheck", i].Value;
                    }
                    else
                    {
                        check = false;
                    }

                    //判断是否选中行
                    if (check)
                    {
                        //获取选中行
                        pos_master pos = new pos_master();
                        // Only softid and sheet_no are copied from the row; the other fields of
                        // each pos_master keep their defaults.
                        pos.softid = UtilityHandler.ToIntEx(dgvPrintFinish["cSoftId", i].Value);
                        pos.sheet_no = UtilityHandler.ToStringEx(dgvPrintFinish["cSheetNo", i].Value);

                        posList.Add(pos);
                    }
                }

                // Raised even when no row is ticked, so subscribers can receive an empty list.
                doAddGridViewListAgain(posList);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmOrderList), ex);
            }
        }
    }
}
