/*
 * Shows the dish-marking records with hc_status "1" for the kitchen code in Cb_No, filtered by the
 * search box and split into pages that fit the grid, and lets the user cancel a record from a row.
 * Loading, Enter in the search box and both search labels go through GetDeskInfoList, which starts
 * RefreshData on a background thread. RefreshData queries deskmanager, stores the rows and the
 * page count under loadLock, then calls ShowposHcflow, which fills the grid and the page label
 * through Invoke. The paging buttons slice the stored list again without querying. The cancel
 * column calls HC, which calls CancelHC_Update and reloads on success.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.DesignatedDishes
{
    public partial class FrmHCRecord : Form
    {
        /// <summary>
        /// Cb_No is the only entry put into the query's HCList, so it decides which records come
        /// back; set it before the form loads, because Load runs the first query.
        /// </summary>
        public string Cb_No = string.Empty;
        /// <summary>
        /// PageIndex is 1-based. Searches reset it to 1, the paging buttons move it, and
        /// GetDeskInfoList passes its current value to the worker thread.
        /// </summary>
        public int PageIndex = 1;
        private int PageCount = 1;
        DeskManager deskmanager = new DeskManager();
        /// <summary>
        /// Holds the rows from the last accepted query, newest order time first; paging slices this
        /// list and does not query again.
        /// </summary>
        List<pos_hcflow> posHcflowList = new List<pos_hcflow>();
        /// <summary>
        /// Each RefreshData call takes a new number from loadVersion. When its query returns, a
        /// call whose number is no longer the latest drops its result under this lock, so a slow
        /// earlier query cannot overwrite a newer one.
        /// </summary>
        private readonly object loadLock = new object();
        private int loadVersion = 0;


        /// <summary>
        /// The size is applied after InitializeComponent, so the anchored grid stretches with the
        /// form, and the grid height sets the page size.
        /// </summary>
        public FrmHCRecord(int width, int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }

        #region 双缓冲绘制，减少闪烁
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The extended-style flag is OR'd onto the base value, so the styles base already
                // set are kept.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        #endregion

        #region 菜品名称/菜品编号
        /// <summary>
        /// 菜品名称/菜品编号--进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtItem_Enter(object sender, EventArgs e)
        {
            // Enter and Leave do nothing while the form is hidden, so focus changes during hide or
            // show leave the placeholder alone.
            if (!this.Visible)
            {
                return;
            }
            if (txtItem.Text == "菜品名称/菜品编号")
            {
                txtItem.Text = string.Empty;
            }
            txtItem.ForeColor = Color.Black;
        }
        /// <summary>
        /// 菜品名称/菜品编号--离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtItem_Leave(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            // Whitespace-only text counts as empty and brings back the grey placeholder, which
            // RefreshData then ignores as a filter.
            if (string.IsNullOrEmpty(txtItem.Text.Trim()))
            {
                txtItem.ForeColor = Color.FromArgb(183, 181, 180);
                txtItem.Text = "菜品名称/菜品编号";
            }
        }

        /// <summary>
        /// 菜品名称/菜品编号--键盘按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // A new filter always starts at page 1, so it never opens on a page past the end
                // of a shorter result.
                PageIndex = 1;
                GetDeskInfoList();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelEx1_Click(object sender, EventArgs e)
        {
            // Both labelEx1 and lblRefresh are wired to this handler, so a refresh also returns to
            // page 1.
            PageIndex = 1;
            GetDeskInfoList();
        }
        #endregion

        #region 刷新
        /// <summary>
        /// 刷新离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            LabelEx o = (LabelEx)sender;
            if (o != null)
            {
                o.Image = Properties.Resources.刷新;
            }
        }
        /// <summary>
        /// 刷新光标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx o = (LabelEx)sender;
            if (o != null)
            {
                o.Image = Properties.Resources.刷新选中;
            }
        }
        #endregion

        #region 获取划菜记录
        public void GetDeskInfoList()
        {
            // The query runs off the UI thread. IsBackground lets the process exit without waiting
            // for it, and PageIndex is copied as the start argument.
            Thread thProductRecordNew = new Thread(RefreshData);
            thProductRecordNew.IsBackground = true;
            thProductRecordNew.Start(PageIndex);
        }

      /// <summary>
      ///  获取数据
      /// </summary>
      /// <param name="PageIndex"></param>
        private void RefreshData(object PageIndex)
        {
            try
            {
                int version = Interlocked.Increment(ref loadVersion);
                // Page size is the grid height minus 50, divided by the 52-pixel row height and
                // rounded down; for example, a height of 534 gives 484/52 = 9.3, so 9 rows.
                int pageSize = Utils.ToIntEx(Math.Floor(Convert.ToDecimal((dataGridViewEx1.Height - 50)) /52));
                pos_hcflow posMod = new pos_hcflow();
                posMod.iPageIndex = Convert.ToInt32(PageIndex);
                posMod.iPageSize = pageSize;
                posMod.softid = SysParam.softId;
                posMod.branch_jg = SysParam.BranchNo;
                posMod.HCList = new List<bi_cookroomParam>();
                posMod.HCList.Add(new bi_cookroomParam { cb_no = Cb_No });
                posMod.hc_status = "1";
                // The text is read through Invoke because this method runs on the worker thread.
                string item_name_id = (string)txtItem.Invoke(new Func<string>(() => txtItem.Text.Trim()));
                if (!string.IsNullOrEmpty(item_name_id) && item_name_id != "菜品名称/菜品编号")
                {
                    // Numeric text also sets item_id, and other text sets it to -1. item_name
                    // always gets the raw text: "105" sends 105 and "105", while "鱼" sends -1 and
                    // "鱼".
                    try
                    {
                        posMod.item_id = Convert.ToInt32(item_name_id);
                    }
                    catch
                    {
                        posMod.item_id = -1;
                    }
                    posMod.item_name = item_name_id;
                }

                PageQueryResult<pos_hcflow> searchResult = deskmanager.Select_HCInfoDate(posMod);
                if (searchResult.bResult)
                {
                    // The version check, the list and page-count update and the redraw happen
                    // together under the lock, so two finished queries cannot interleave.
                    lock (loadLock)
                    {
                    if (version != loadVersion)
                    {
                        return;
                    }
                    if (searchResult.LstResult != null && searchResult.LstResult.Count > 0)
                    {
                        posHcflowList = searchResult.LstResult.OrderByDescending(x => x.po_time).ToList();
                    }
                    else
                    {
                        posHcflowList = new List<pos_hcflow>();
                    }
                    // Rounds up, so 19 rows at 9 per page gives 3 pages; no rows gives 0, which
                    // PageNumberShow shows as "0/0".
                    PageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(posHcflowList.Count) / pageSize));
                    ShowposHcflow(Utils.ToIntEx(PageIndex));
                    }
                }
                else
                {
                    // On a failed query the stored list, the page count and the grid keep their
                    // previous contents.
                    MessageBoxEx.Show("数据查询失败! 错误原因：" + searchResult.errMsg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, not rethrown, so the worker thread just ends.
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.ShowNo("数据查询失败,错误原因：" + ex.Message);
            }

        }
        #endregion

        #region 绑定datagridviw

        private void ShowposHcflow(int pageIndex)
        {
            int pageSize = Utils.ToIntEx(Math.Floor(Convert.ToDecimal((dataGridViewEx1.Height - 50)) / 52));
            List<pos_hcflow> lspos_hcflow = new List<pos_hcflow>();
            // Skips (pageIndex - 1) * pageSize rows of the list sorted by Min; page 3 at size 9
            // skips 18 and takes up to 9. The slice is built on the calling thread, and only the
            // grid update goes through Invoke.
            lspos_hcflow = posHcflowList.OrderBy(x => x.Min).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

            dataGridViewEx1.Invoke(new ThreadStart(delegate
            {
                dataGridViewEx1.Rows.Clear();
                if (lspos_hcflow != null && lspos_hcflow.Count > 0)
                {
                    for (int i = 0; i < lspos_hcflow.Count; i++)
                    {
                        string spe = string.Empty;
                        // A sheet_sort above 9999 marks the row with the "[套]" prefix.
                        if (lspos_hcflow[i].sheet_sort > 9999)
                        {
                            spe = "[套]";
                        }

                        String item_name1 = lspos_hcflow[i].item_name;
                        // A non-empty tmpitem_name replaces item_name in both name cells.
                        if (!string.IsNullOrEmpty(lspos_hcflow[i].tmpitem_name))
                        {
                            item_name1 = lspos_hcflow[i].tmpitem_name;
                        }
                        string item_size_name = string.IsNullOrWhiteSpace(lspos_hcflow[i].item_size) ? "" : "(" + lspos_hcflow[i].item_size + ")";

                        // The values must follow the designer's column order. Column 2 is
                        // sheet_no, column 9 (cz) gets the cancel image, then come the hidden hcNo
                        // and the size-free name in Item_Name_back. The cell handlers find columns
                        // 2 and 9 by position.
                        dataGridViewEx1.Rows.Add(lspos_hcflow[i].dr_no, lspos_hcflow[i].dr_Name, lspos_hcflow[i].sheet_no, spe + item_name1 + item_size_name,
                            lspos_hcflow[i].teste_txt, lspos_hcflow[i].sub_qty, Convert.ToDateTime(lspos_hcflow[i].po_time).ToString("MM-dd HH:mm"),
                            Convert.ToDateTime(lspos_hcflow[i].hc_time).ToString("MM-dd HH:mm"), lspos_hcflow[i].hc_oper,
                            Properties.Resources.取消, lspos_hcflow[i].hc_no, spe + item_name1);
                    }
                }
            }));

            PageNumberShow();
        }

        #endregion

        #region 页码
        /// <summary>
        /// 页面显示
        /// </summary>
        private void PageNumberShow()
        {
            labelEx3.Invoke(new ThreadStart(delegate
            {
                // With no pages the label reads "0/0" whatever PageIndex holds.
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
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // The index is lowered first and clamped afterwards, so pressing at page 1 leaves it
            // at 1 and shows a message without redrawing.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
                return;
            }
            ShowposHcflow(PageIndex);
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            PageIndex++;
            // The same clamp toward PageCount applies; stepping past the last page restores it and
            // only shows a message.
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
                return;
            }
            ShowposHcflow(PageIndex);
        }
        #endregion

        private void FrmHCRecord_Load(object sender, EventArgs e)
        {
            // The first query runs when the form loads, using the PageIndex and Cb_No set before
            // showing.
            GetDeskInfoList();
        }

        #region 复制单号

        /// <summary>
        ///  双击复制单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0)
                return;

            // Only the sheet_no column (index 2) copies on a double-click.
            if (e.ColumnIndex == 2)
            {
                Clipboard.SetText(Utils.ToStringEx(dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                MessageBoxEx.Show("单号复制成功！");
            }
        }
        #endregion
        /// <summary>
        /// 软键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // Waits 300 ms on the UI thread before asking Common.FrmKeyBorad. When that returns
            // true no keyboard is opened; otherwise the soft keyboard is shown for txtItem.
            Thread.Sleep(300);
            if (MILELOR.Food.DesignatedDishes.BLL.Common.FrmKeyBorad())
            {
                return;
            }
            else
            {
                ShowKeyBorard.ShowKeyborad(this, txtItem, 0, 8);
            }
        }

        #region  -------------------- 取消划菜  -------------------------------

        /// <summary>
        /// Find makes mouse-move set the highlighted cancel image only once. Leaving a cancel cell
        /// restores the normal image and re-arms Find, so the image is not reassigned on every
        /// move.
        /// </summary>
        bool Find = true;

        private void dataGridViewEx1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0)
                return;


            if (e.ColumnIndex == 9)
            {
                Find = true;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.取消;
            }
        }

        private void dataGridViewEx1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == 9 && Find)
            {
                Find = false;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.取消选中;
            }
        }

        private void dataGridViewEx1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex == 9)//取消划菜
            {
                // Reads the hidden hcNo and sheet_no cells by name; a null cell value would throw
                // here.
                HC(dataGridViewEx1.Rows[e.RowIndex].Cells["hcNo"].Value.ToString(), dataGridViewEx1.Rows[e.RowIndex].Cells["sheet_no"].Value.ToString());
            }
        }
        /// <summary>
        /// Builds the cancel request with flow_id -1, the current operator and the current time. On
        /// success it reloads through GetDeskInfoList, which keeps the current PageIndex.
        /// </summary>
        private void HC(string no, string sheet_no)
        {
            pos_hcflow my = new pos_hcflow();
            my.hc_no = no;
            my.flow_id = -1;
            my.sheet_no = sheet_no;
            my.hc_oper = SysParam.operId;
            my.hc_time = DateTime.Now;

            BizResult ms = deskmanager.CancelHC_Update(my);

            if (ms.bResult)
            {
                MessageBoxEx.Show("取消划菜成功！");
                GetDeskInfoList();
            }
            else
            {
                // The failure message uses oResult text first, then errMsg, then a generic hint to
                // check the code or sequence number.
                if (string.IsNullOrEmpty(Utils.ToStringEx(ms.oResult)))
                {
                    if (string.IsNullOrEmpty(ms.errMsg))
                    {
                        MessageBoxEx.Show("取消划菜失败,请确认划菜码或者划菜序号是否正确！");
                    }
                    else
                        MessageBoxEx.Show("取消划菜失败！ 错误原因：" + ms.errMsg);
                }
                else
                {
                    MessageBoxEx.Show("取消划菜失败," + Utils.ToStringEx(ms.oResult));
                }
            }
        }

        #endregion
    }
}
