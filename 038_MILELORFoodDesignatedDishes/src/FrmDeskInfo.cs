/*
 * Shows the dish lines of one table's order in a paged grid, and lets staff mark dishes as served
 * either by clicking a row or by scanning or typing a code. Setting dr_name starts a background
 * thread that runs GetDate, which queries DeskManager once and keeps the whole result in
 * posHcflowList; paging then happens locally through ShowposHcflow, or through BindposHcflow when
 * a filter button has put a subset in m_ListposHcflow. Operchar records which list the paging
 * buttons page through. A second background thread reloads the data every few minutes until the
 * form closes, and a one-second timer blinks the timeout button.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MILELOR.Food.DesignatedDishes
{
    public partial class FrmDeskInfo : Form
    {
        public FrmDeskInfo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Does the queries and the mark-as-served updates for every handler in this form.
        /// </summary>
        DeskManager deskmanager = new DeskManager();
        /// <summary>
        /// Table number. It is read by the dr_name setter and by GetDate, so assign it before
        /// dr_name.
        /// </summary>
        public string dr_No;
        private string _dr_name;
        /// <summary>
        /// Assigning this both retitles the form and starts a data load. dr_No and sheet_No should
        /// therefore already be set, because the background query reads them.
        /// </summary>
        public string dr_name
        {
            get
            {
                return _dr_name;
            }
            set
            {
                _dr_name = value;
                // For example, name "A1" with dr_No "08" gives the title "A1-08-桌台详情".
                labelEx10.Text = _dr_name + "-" + dr_No + "-桌台详情";
                GetDeskInfoList();
            }
        }

        /// <summary>
        /// Order (sheet) number. It is sent with every query and shown in labelEx7, whose text is
        /// what the row-click path later sends as the sheet number.
        /// </summary>
        private string _sheet_No;

        public string sheet_No
        {
            get
            {
                return _sheet_No;
            }
            set
            {
                _sheet_No = value;
                labelEx7.Text = _sheet_No;
            }
        }

        #region 划菜界面字段
        /// <summary>
        /// 分页控制
        /// </summary>
        int PageIndex = 1;

        /// <summary>
        /// 总页数
        /// </summary>
        int PageCount = 1;
        /// <summary>
        /// 厨房No
        /// </summary>
        public string Cb_No = string.Empty;
        #endregion
        /// <summary>
        /// Full result of the last query, unfiltered and unsorted. Paging, the filter buttons and
        /// the timer all read it.
        /// </summary>
        List<pos_hcflow> posHcflowList = new List<pos_hcflow>();
        /// <summary>
        /// Subset of posHcflowList picked by the add-dish, timeout or warning button. It is paged
        /// instead of the full list whenever Operchar is not 'V'.
        /// </summary>
        List<pos_hcflow> m_ListposHcflow = new List<pos_hcflow>();
        Thread thAuto = null;
        /// <summary>
        /// Set once, in OnFormClosed. The auto-refresh loop waits on it, so setting it both ends
        /// the wait and stops the loop.
        /// </summary>
        private readonly ManualResetEvent autoStop = new ManualResetEvent(false);
        /// <summary>
        /// Serializes background loads with each other. It is never taken on the UI thread.
        /// </summary>
        private readonly object refreshLock = new object();
        /// <summary>
        /// 加菜或超时或预警令牌
        /// </summary>
        char Operchar = 'V';
        /// <summary>
        /// These defaults are replaced from SetUp in FrmDeskInfo_Load. A row counts as a warning
        /// when warn &lt;= Min &lt; timeout, and as timed out when Min &gt;= timeout.
        /// </summary>
        int iWarnMinute = 20;
        int iTimeOutMinute = 30;
        /// <summary>
        /// When false, every row is painted white and the three filter buttons are hidden.
        /// </summary>
        bool bChangeColor = false;
        private void labelEx2_MouseLeave(object sender, EventArgs e)
        {
            labelEx2.BackColor = Color.Transparent;
        }

        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // Waits 300 ms, then opens the full on-screen keyboard for the dish search box, but
            // only if Common.FrmKeyBorad() returns false.
            Thread.Sleep(300);
            if (!Common.FrmKeyBorad())
            {
                ShowKeyBorard.ShowKeyborad(this, txtItem);
            }
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            // Same pattern as above, but opens the numeric pad for the code box, guarded by
            // Common.FrmNumKeyBoardClose().
            if (!Common.FrmNumKeyBoardClose())
            {
                ShowKeyBorard.ShowNum(this, txthc_no);
            }
        }

        /// <summary>
        /// Shared by both text boxes, which are told apart by Name. On focus it clears the grey
        /// placeholder text and switches the text to black.
        /// </summary>
        private void txthc_no_Enter(object sender, EventArgs e)
        {
            // Focus events can fire while the form is hidden, and in that case nothing is changed.
            if (!this.Visible) return;
            TextBoxEx txt = (TextBoxEx)sender;
            if (txt.Name == "txthc_no")
            {
                if (txt.Text == "请扫描划菜码")
                {
                    txt.Text = string.Empty;
                }
            }
            else
            {
                if (txt.Text == "菜品名称/菜品编号")
                {
                    txt.Text = string.Empty;
                }
            }
            txt.ForeColor = Color.Black;
        }

        private void txthc_no_Leave(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            TextBoxEx txt = (TextBoxEx)sender;
            // Restores the matching placeholder in grey when the box is left empty or blank.
            // txthc_no_Enter later recognizes and clears exactly that string.
            if (string.IsNullOrEmpty(txt.Text.Trim()))
            {
                txt.ForeColor = Color.FromArgb(183, 181, 180);
                if (txt.Name == "txthc_no")
                {
                    txt.Text = "请扫描划菜码";
                }
                else
                {
                    txt.Text = "菜品名称/菜品编号";
                }

            }
            // Focus goes back to the code box unless the user has moved to the search box, so the
            // next scan lands in txthc_no.
            if (!txtItem.Focused)
            {
                txthc_no.Select();
            }
        }

        private void lblScreen_MouseLeave(object sender, EventArgs e)
        {
            LabelEx lblScreenMin = sender as LabelEx;
            if (lblScreenMin != null)
            {
                lblScreenMin.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.刷新;
            }
        }

        private void lblScreen_MouseMove(object sender, MouseEventArgs e)
        {
            LabelEx lblScreenMin = sender as LabelEx;
            if (lblScreenMin != null)
            {
                lblScreenMin.Image = MILELOR.Food.DesignatedDishes.Properties.Resources.刷新选中;
            }
        }

        /// <summary>
        /// Enter marks the dish as served. A scanner that sends Enter after the code therefore
        /// submits it right away.
        /// </summary>
        private void txthc_no_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.HC();
            }
        }

        private void labelEx2_Click(object sender, EventArgs e)
        {
            this.HC();
        }
        #region 加载方法

        /// <summary>
        /// Also wired to the search icon. It restarts at page 1 so that a new search never opens on
        /// a page past the end.
        /// </summary>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            PageIndex = 1;
            GetDeskInfoList();
        }

        private void txtItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                PageIndex = 1;
                GetDeskInfoList();
            }
        }

        //上页
        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // The index is moved first and then clamped, so at page 1 it stays at 1 and only a
            // message is shown.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
            {
                // 'V' means no filter is active, so the full list is paged. Any other value pages
                // the filtered subset.
                if (Operchar == 'V')
                    ShowposHcflow(PageIndex);
                else
                    BindposHcflow(PageIndex, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        //下页
        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // Clamps to PageCount. With no data PageCount can be 0, and the index then becomes 0.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
            {
                if (Operchar == 'V')
                    ShowposHcflow(PageIndex);
                else
                    BindposHcflow(PageIndex, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        /// <summary>
        /// Runs on its own background thread for the life of the form. SetUp.AutoRefresh is in
        /// minutes, so 2 gives a 120000 ms wait. Each refresh reloads from page 1, but only while
        /// the form is visible. Closing the form or any exception ends the loop.
        /// </summary>
        private void AutoRefresh()
        {
            try
            {
                while (true)
                {
                    
                    if (autoStop.WaitOne(SetUp.AutoRefresh *1000*60)) break;
                    if (this.Visible)
                    {
                        // Called from the worker thread. It resets PageIndex and starts yet
                        // another loader thread, so the grid itself is still updated only through
                        // Invoke.
                        lblRefresh_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 显示分页
        /// </summary>
        private void PageNumberShow()
        {
            // Marshals to the UI thread, so any thread may call this. When PageCount is 0 it shows
            // "0/0" instead of showing the current index.
            labelEx9.Invoke(new ThreadStart(delegate()
            {
                if (PageCount == 0)
                {
                    labelEx9.Text = 0.ToString() + "/" + PageCount.ToString();

                }
                else
                {
                    labelEx9.Text = PageIndex.ToString() + "/" + PageCount.ToString();
                }
            }));
        }
        #endregion
        #region 营业数据-桌台详情
        /// <summary>
        /// Takes the page number as an object so it can be used as a ParameterizedThreadStart. It
        /// fetches every matching row for the table and order, then shows one page of them.
        /// </summary>
        private void GetDate(object PageIndex)
        {
            try
            {
                // Only worker threads take the lock: a worker holding it waits in Invoke for the
                // UI thread, where the filter buttons load.
                lock (dataGridViewEx1.InvokeRequired ? refreshLock : new object())
                {
                    pos_hcflow hcflow = new pos_hcflow();
                    // Rows per page are derived from the grid height and a 52 px row. For a height
                    // of 458: (458-45)/52 = 7.94, floored to 7. A grid shorter than 97 px gives 0,
                    // and the page-count division further down then throws into the catch.
                    int iPageSize = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(dataGridViewEx1.Height - 45) / 52));
                    hcflow.iPageIndex = Convert.ToInt32(PageIndex);
                    hcflow.iPageSize = iPageSize;
                    hcflow.dr_no = dr_No;
                    hcflow.sheet_no = sheet_No;
                    hcflow.HCList = new List<bi_cookroomParam>();
                    // Restricts the query to one kitchen, Cb_No.
                    hcflow.HCList.Add(new bi_cookroomParam() { cb_no = Cb_No });
                    // Reads the search box through Invoke because this usually runs off the UI
                    // thread.
                    if (string.IsNullOrEmpty(TheDishes))
                    {
                        TheDishes = (string)txtItem.Invoke(new Func<string>(() => txtItem.Text.Trim()));
                    }
                    // Text that parses as an int is sent as item_id as well as item_name.
                    // Non-numeric text such as "鱼" sends item_id -1 and relies on the name alone.
                    if (!string.IsNullOrEmpty(TheDishes) && TheDishes != "菜品名称/菜品编号")
                    {
                        try
                        {
                            hcflow.item_id = Convert.ToInt32(TheDishes);
                        }
                        catch
                        {
                            hcflow.item_id = -1;
                        }
                        hcflow.item_name = TheDishes;
                    }
                    // Empties the grid before the query runs, so a failed query leaves the grid
                    // blank.
                    dataGridViewEx1.Invoke(new ThreadStart(delegate()
                    {
                        dataGridViewEx1.Rows.Clear();
                    }));
                    PageQueryResult<pos_hcflow> result = deskmanager.GetHCInfoDate(hcflow);
                    if (result.bResult)
                    {
                        if (result.LstResult != null)
                        {
                            int times = DateTime.Now.Hour * 60 + DateTime.Now.Minute;
                            #region 一次性绑定数据
                            if (result.LstResult != null && result.LstResult.Count > 0)
                            {
                                // The whole result is kept, even though iPageIndex and iPageSize
                                // were sent with the query. Paging below slices this list locally.
                                posHcflowList = result.LstResult;

                            }
                            else
                            {
                                posHcflowList = new List<pos_hcflow>();
                            }
                            #endregion
                            // A fresh load always leaves filter mode. The filter buttons set
                            // Operchar again after calling this.
                            Operchar = 'V';
                            // For example, 15 rows with a page size of 7 gives ceil(15/7) = 3
                            // pages. 0 rows gives 0 pages.
                            PageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(posHcflowList.Count) / iPageSize));
                            ShowposHcflow(Utils.ToIntEx(PageIndex));
                            dataGridViewEx1.Invoke(new ThreadStart(ChangeDgvRowColor));
                        }
                        // Clears the search term so the next load reads the text box again.
                        TheDishes = string.Empty;
                    }
                    else
                    {
                        TheDishes = string.Empty;
                        MessageBoxEx.Show("获取桌台详细数据失败，错误原因：" + result.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown. TheDishes is not cleared on this path.
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.ShowNo("获取桌台详细数据失败,错误原因："+ex.Message);
            }
        }
        /// <summary>
        /// Paging is local. Rows are ordered by Min, largest first, so the longest-waiting dishes
        /// lead page 1. With pageIndex 0, Skip receives a negative count, which LINQ treats as 0,
        /// so the first page is shown.
        /// </summary>
        private void ShowposHcflow(int pageIndex)
        {
            // This page size uses the same 45 px allowance as GetDate, so both agree on rows per
            // page.
            int iPageSize = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(dataGridViewEx1.Height - 45) / 52));
            List<pos_hcflow> lstPosHcflow = new List<pos_hcflow>();
            lstPosHcflow = posHcflowList.OrderByDescending(x => x.Min).Skip((pageIndex - 1) * iPageSize).Take(iPageSize).ToList();
            dataGridViewEx1.Invoke(new ThreadStart(delegate()
            {
                dataGridViewEx1.Rows.Clear();
                if (lstPosHcflow != null && lstPosHcflow.Count > 0)
                {
                    for (int i = 0; i < lstPosHcflow.Count; i++)
                    {
                        // Maps cook_status codes "1" to "4" to labels. Any other value, including
                        // null, shows as normal.
                        string status = "正常";
                        if (lstPosHcflow[i].cook_status == "1")
                        {
                            status = "叫起";
                        }
                        else if (lstPosHcflow[i].cook_status == "3")
                        {
                            status = "催菜";
                        }
                        else if (lstPosHcflow[i].cook_status == "2")
                        {
                            status = "起叫";
                        }
                        else if (lstPosHcflow[i].cook_status == "4")
                        {
                            status = "部分退菜";
                        }
                        string sheetSort = string.Empty;
                        // A sheet_sort above 99999 prefixes the name with the set-meal tag "[套]".
                        if (lstPosHcflow[i].sheet_sort > 99999)
                        {
                            sheetSort = "[套]";
                        }
                        string hc_time = string.Empty;
                        if (lstPosHcflow[i].hc_time != null)
                        {
                            hc_time = Convert.ToDateTime(lstPosHcflow[i].hc_time).ToString("HH:mm");
                        }
                        //如果加菜码名称不为空时使用加菜码名称
                        string itemOldName = lstPosHcflow[i].item_name;
                        // A temporary name, when present, replaces the catalog name in both the
                        // visible column and the hidden Item_Name_back column.
                        if (!string.IsNullOrEmpty(lstPosHcflow[i].tmpitem_name))
                        {
                            itemOldName = lstPosHcflow[i].tmpitem_name;
                        }
                        string item_size = string.IsNullOrWhiteSpace(lstPosHcflow[i].item_size) ? "" : "(" + lstPosHcflow[i].item_size + ")";
                        // The values must follow the 16 grid columns in order. Hidden columns
                        // carry the code, head count, memo, order note, minutes and add-dish flag
                        // that the row click, printing and coloring read back by column name.
                        dataGridViewEx1.Rows.Add(new object[] { status, sheetSort + itemOldName + item_size,lstPosHcflow[i].teste_txt+lstPosHcflow[i].item_memo, lstPosHcflow[i].sub_qty, lstPosHcflow[i].hc_qty, Convert.ToDateTime(lstPosHcflow[i].po_time).ToString("MM-dd HH:mm:ss"), hc_time, lstPosHcflow[i].hc_no, lstPosHcflow[i].hc_oper, Properties.Resources.划菜, sheetSort + itemOldName ,lstPosHcflow[i].man_nums ,lstPosHcflow[i].item_memo,Utils.ToStringEx(lstPosHcflow[i].pos_memo),lstPosHcflow[i].Min,lstPosHcflow[i].addfood_flag});
                    }
                }
            }));

            PageNumberShow();
            // The order note comes from the first row of the full list, not of the shown page, so
            // it is the same on every page.
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                lbxPos_memo.Invoke(new ThreadStart(delegate()
                {
                    lbxPos_memo.Text = string.Format("单注：{0}", posHcflowList[0].pos_memo);
                }));
                
            }
        }
        #endregion

        private void FrmDeskInfo_Load(object sender, EventArgs e)
        {
            bChangeColor = SetUp.bChangColor;
            iWarnMinute = SetUp.AutoWarn;
            iTimeOutMinute = SetUp.AutoTimeOut;
            // The three filter buttons are shown only when row coloring is enabled.
            btnWarning.Visible = btnTimeOut.Visible = btnAddFood.Visible = SetUp.bChangColor;
            // The refresh loop runs on a background thread, so it does not keep the process alive.
            thAuto = new Thread(AutoRefresh);
            thAuto.IsBackground = true;
            thAuto.Start();
        }

        private void dataGridViewEx1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column index 9 is the image column hc_flow; clicking its image marks that row's dish
            // as served.
            if (e.ColumnIndex == 9)
            {
                // A dish in the "叫起" state is blocked unless IsPayUp returns true for the sheet
                // number shown in labelEx7.
                if (dataGridViewEx1.Rows[e.RowIndex].Cells["hc_status"].Value.ToString() == "叫起" && !deskmanager.IsPayUp(labelEx7.Text))
                {
                    MessageBoxEx.Show("当前菜品是叫起状态，不能划菜！");
                }
                else
                {
                    string cheflag = "1";
                    // Remaining quantity = total - already served. For example, with 3 ordered and
                    // 1 served, 2 are left. A result of 0 or less is refused.
                    Decimal bc_qty = Utils.ToDecimal(dataGridViewEx1.Rows[e.RowIndex].Cells["sub_qty"].Value) - Utils.ToDecimal(dataGridViewEx1.Rows[e.RowIndex].Cells["hc_qty"].Value);
                    if (bc_qty <= 0)
                    {
                        MessageBoxEx.Show("当前菜品没有可划菜数量，不能划菜！");
                    }
                    else
                    {
                        // With more than one portion left, a dialog asks how many to serve.
                        // Exactly one portion is served without asking.
                        if (bc_qty > 1)
                        {
                            using (FrmItemNothingAdd frm = new FrmItemNothingAdd(Utils.ToStringEx(dataGridViewEx1.Rows[e.RowIndex].Cells["Item_Name_back"].Value)))
                            {
                            frm.Find = true;
                            frm.Qty = bc_qty;
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.Yes)
                            {
                                // Serving fewer than remain, such as 1 of 2, sends status "2".
                                // Serving all remaining portions keeps "1". Any result other than
                                // Yes cancels with no update.
                                if (frm.Result != bc_qty)
                                {
                                    cheflag = "2";
                                }
                                bc_qty = frm.Result;
                            }
                            else
                            {
                                return;
                            }
                            }
                        }
                        pos_hcflow hcUpdate = new pos_hcflow();
                        // The row is identified by its hidden code, with flow_id -1, in contrast
                        // to HC() below, which fills flow_id from the typed number.
                        hcUpdate.hc_no = dataGridViewEx1.Rows[e.RowIndex].Cells["hcNo"].Value.ToString();
                        hcUpdate.flow_id = -1;
                        hcUpdate.hc_oper = SysParam.operId;
                        hcUpdate.hc_time = DateTime.Now;
                        hcUpdate.sheet_no = labelEx7.Text;
                        hcUpdate.bc_qty = bc_qty;
                        hcUpdate.hc_status = cheflag;
                        BizResult result = deskmanager.HC_Update(hcUpdate);
                        if (result.bResult)
                        {
                            // A slip is printed only when normal printing is on and the print type
                            // is not Customer. SetUp.PrintFormat picks StaPrinters or StaPrinter.
                            if (PosConfig.PosInstance.PrintSetup.IsNormalPrint && PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.Customer)
                            {
                                if (SetUp.PrintFormat)
                                {
                                    SetUp.StaPrinters(dr_name, Utils.ToIntEx(dataGridViewEx1.Rows[e.RowIndex].Cells["man_nums"].Value),
                                       dataGridViewEx1.Rows[e.RowIndex].Cells["item_name"].Value.ToString(), bc_qty,
                                       dataGridViewEx1.Rows[e.RowIndex].Cells["testeTxt"].Value.ToString(),
                                       dataGridViewEx1.Rows[e.RowIndex].Cells["pos_memo"].Value.ToString());
                                }
                                else
                                {
                                    SetUp.StaPrinter(dr_name, Utils.ToIntEx(dataGridViewEx1.Rows[e.RowIndex].Cells["man_nums"].Value),
                                        dataGridViewEx1.Rows[e.RowIndex].Cells["item_name"].Value.ToString(), bc_qty,
                                        dataGridViewEx1.Rows[e.RowIndex].Cells["testeTxt"].Value.ToString(),
                                        dataGridViewEx1.Rows[e.RowIndex].Cells["pos_memo"].Value.ToString());
                                }
                                
                            }
                            
                            MessageBoxEx.Show("划菜成功！");
                        }
                        else
                        {
                            // A message in oResult takes precedence over errMsg when reporting a
                            // failure.
                            if (string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                            {
                                MessageBoxEx.Show("划菜失败！ 错误原因：" + result.errMsg);
                            }
                            else
                                MessageBoxEx.Show("划菜失败," + Utils.ToStringEx(result.oResult));
                        }
                        // Reloads after success and after failure, so the served quantities shown
                        // match the server.
                        GetDeskInfoList();
                    }
                }

            }
        }

        /// <summary>
        /// Marks a dish as served by the scanned or typed code. It is called with no argument from
        /// Enter in the code box and from the "划菜" label.
        /// </summary>
        private void HC(string no = "")
        {
            if (string.IsNullOrEmpty(no))
            {
                no = txthc_no.Text.Trim();
            }
            if (string.IsNullOrEmpty(no))
            {
                MessageBoxEx.Show("请先扫描划菜码，或者输入划菜序号");
                return;
            }
            // Accepts digits only, with at least one nonzero digit. "007" passes and "000" or ""
            // fails.
            if (Regex.IsMatch(no, "^[0-9]*[1-9][0-9]*$"))
            {
                pos_hcflow hcUpdate = new pos_hcflow();
                hcUpdate.hc_no = no;
                try
                {
                    // A code outside int range, such as "99999999999", fails here. flow_id then
                    // becomes -1 while hc_no still carries the full string.
                    hcUpdate.flow_id = Convert.ToInt32(no);
                }
                catch (Exception ex)
                {
                    hcUpdate.flow_id = -1;
                }
                hcUpdate.hc_oper = SysParam.operId;
                hcUpdate.hc_time = DateTime.Now;
                hcUpdate.hc_status = "1";
                // Tells the update to look the row up by this number rather than by the row
                // click's identifiers.
                hcUpdate.ISFind_No = true;
                BizResult result = deskmanager.HC_Update(hcUpdate);
                if (result.bResult)
                {
                    if (PosConfig.PosInstance.PrintSetup.IsNormalPrint && PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.Customer)
                    {
                        // The update returns no dish details, so a second query fetches them for
                        // the print slip. The slip shows sub_qty, the full ordered quantity.
                        PageQueryResult<pos_hcflow> ret = deskmanager.GetHCInfo(hcUpdate);
                        if (ret.bResult)
                        {
                            if (ret.LstResult != null && ret.LstResult.Count > 0)
                            {
                                pos_hcflow hcinfo = ret.LstResult[0];
                                //如果加菜码名称不为空时使用加菜码名称
                                string item_name = hcinfo.item_name;
                                if (!string.IsNullOrEmpty(hcinfo.tmpitem_name))
                                {
                                    item_name = hcinfo.tmpitem_name;
                                }
                                if (SetUp.PrintFormat)
                                {
                                    SetUp.StaPrinters(hcinfo.dr_Name, Utils.ToIntEx(hcinfo.man_nums),
                                item_name, Convert.ToDecimal(hcinfo.sub_qty), Utils.ToStringEx(hcinfo.teste_txt), hcinfo.pos_memo);
                                }
                                else
                                {
                                    SetUp.StaPrinter(hcinfo.dr_Name, Utils.ToIntEx(hcinfo.man_nums),
                                item_name, Convert.ToDecimal(hcinfo.sub_qty), Utils.ToStringEx(hcinfo.teste_txt), hcinfo.pos_memo);
                                }
                                
                            }
                        }
                    }
                    // The code box is cleared only on success, so a failed code stays there to be
                    // corrected.
                    txthc_no.Text = string.Empty;
                    MessageBoxEx.Show("划菜成功！");
                    GetDeskInfoList();
                }
                else
                {
                    if (string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                    {
                        // With no reason given at all, the failure is reported as a probably wrong
                        // code.
                        if (string.IsNullOrEmpty(result.errMsg))
                        {
                            MessageBoxEx.Show("划菜失败,请确认划菜码或者划菜序号是否正确！");
                        }
                        else
                            MessageBoxEx.Show("划菜失败！ 错误原因：" + result.errMsg);
                    }
                    else
                        MessageBoxEx.Show("划菜失败," + Utils.ToStringEx(result.oResult));
                }
            }
            else
            {
                MessageBoxEx.Show("请输入正确的划菜码或者划菜序号");
            }
        }

        /// <summary>
        /// Every call starts a new background thread, which gets the current PageIndex boxed at the
        /// time of the call.
        /// </summary>
        public void GetDeskInfoList()
        {
            Thread th = new Thread(GetDate);
            th.IsBackground = true;
            th.Start(PageIndex);
        }

        #region 增加根据条件进行查询的方法,如必须为加菜,或者必须为超时方法

        /// <summary>
        /// 根据条件对数据集重新查询并绑定界面上面
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="LstposHcflow"></param>
        private void BindposHcflow(int pageIndex, List<pos_hcflow> LstposHcflow = null)
        {
            List<pos_hcflow> lstPosHcflow;

            // pageIndex 0, which the filter buttons pass, resets PageIndex to 1. Any other value
            // leaves the PageIndex field as it is; the paging buttons have already set it.
            PageIndex = pageIndex == 0 ? 1 : PageIndex;
            // An empty subset shows an empty grid with PageCount and PageIndex both 1, so the
            // pager then reads "1/1".
            if (LstposHcflow == null || LstposHcflow.Count <= 0)
            {
                dataGridViewEx1.Invoke(new ThreadStart(delegate()
                {
                    dataGridViewEx1.Rows.Clear();
                    dataGridViewEx1.Refresh();
                }));
                PageCount = 1;
                PageIndex = 1;
                PageNumberShow();
            }
            else
            {
                // Uses a 50 px allowance. For a height of 458: (458-50)/52 = 7.85, floored to 7.
                int iPageSize = Utils.ToIntEx(Math.Floor(Convert.ToDecimal(dataGridViewEx1.Height - 50) / 52));
                PageCount = Convert.ToInt32(Math.Ceiling(Utils.ToDecimal(LstposHcflow.Count) / iPageSize));
                lstPosHcflow = new List<pos_hcflow>();
                // Same descending-Min order and the same Skip rule as ShowposHcflow.
                lstPosHcflow = LstposHcflow.OrderByDescending(x => x.Min).Skip((pageIndex - 1) * iPageSize).Take(iPageSize).ToList();
                dataGridViewEx1.Invoke(new ThreadStart(delegate()
                {
                    dataGridViewEx1.Rows.Clear();
                    if (lstPosHcflow != null && lstPosHcflow.Count > 0)
                    {
                        for (int i = 0; i < lstPosHcflow.Count; i++)
                        {
                            string status = "正常";
                            if (lstPosHcflow[i].cook_status == "1")
                            {
                                status = "叫起";
                            }
                            else if (lstPosHcflow[i].cook_status == "3")
                            {
                                status = "催菜";
                            }
                            else if (lstPosHcflow[i].cook_status == "2")
                            {
                                status = "起叫";
                            }
                            else if (lstPosHcflow[i].cook_status == "4")
                            {
                                status = "部分退菜";
                            }
                            string sheetSort = string.Empty;
                            if (lstPosHcflow[i].sheet_sort > 99999)
                            {
                                sheetSort = "[套]";
                            }
                            string hc_time = string.Empty;
                            if (lstPosHcflow[i].hc_time != null)
                            {
                                hc_time = Convert.ToDateTime(lstPosHcflow[i].hc_time).ToString("HH:mm");
                            }
                            //如果加菜码名称不为空时使用加菜码名称
                            string itemOldName = lstPosHcflow[i].item_name;
                            if (!string.IsNullOrEmpty(lstPosHcflow[i].tmpitem_name))
                            {
                                itemOldName = lstPosHcflow[i].tmpitem_name;
                            }
                            string item_size = string.IsNullOrWhiteSpace(lstPosHcflow[i].item_size) ? "" : "(" + lstPosHcflow[i].item_size + ")";
                            dataGridViewEx1.Rows.Add(new object[] { status, sheetSort + itemOldName + item_size, lstPosHcflow[i].teste_txt + lstPosHcflow[i].item_memo, lstPosHcflow[i].sub_qty, lstPosHcflow[i].hc_qty, Convert.ToDateTime(lstPosHcflow[i].po_time).ToString("MM-dd HH:mm:ss"), hc_time, lstPosHcflow[i].hc_no, lstPosHcflow[i].hc_oper, Properties.Resources.划菜, sheetSort + itemOldName, lstPosHcflow[i].man_nums, lstPosHcflow[i].item_memo, Utils.ToStringEx(lstPosHcflow[i].pos_memo), lstPosHcflow[i].Min, lstPosHcflow[i].addfood_flag });
                        }
                    }
                }));

                PageNumberShow();
                // The order note still comes from the full list, not from the filtered subset.
                if (posHcflowList != null && posHcflowList.Count > 0)
                {
                    lbxPos_memo.Invoke(new ThreadStart(delegate()
                    {
                        lbxPos_memo.Text = string.Format("单注：{0}", posHcflowList[0].pos_memo);
                    }));

                }
            }
        }

        /// <summary>
        /// Reloads synchronously on the UI thread, then keeps only rows with addfood_flag "1". If
        /// the reload returns nothing, Operchar stays 'V' and the unfiltered view remains.
        /// </summary>
        private void btnAddFood_Click(object sender, EventArgs e)
        {
            GetDate(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'A';
                m_ListposHcflow = posHcflowList.FindAll(x => x.addfood_flag == "1");
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        private void btnTimeOut_Click(object sender, EventArgs e)
        {
            GetDate(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'T';
                // Timed out means Min >= iTimeOutMinute. With a threshold of 30, a row at 30
                // minutes is included.
                m_ListposHcflow = posHcflowList.FindAll(x => x.Min >= iTimeOutMinute);
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }

        private void btnWarning_Click(object sender, EventArgs e)
        {
            GetDate(0);
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                Operchar = 'W';
                // The warning band excludes timed-out rows. With thresholds 20 and 30, a row at 25
                // is shown and a row at 30 is not.
                m_ListposHcflow = posHcflowList.FindAll(x => x.Min >= iWarnMinute && x.Min < iTimeOutMinute);
                BindposHcflow(0, m_ListposHcflow);
                ChangeDgvRowColor();
            }
        }
        /// <summary>
        /// 根据时间判断增加变色,加菜超时预警等情况
        /// </summary>
        private void ChangeDgvRowColor()
        {
            if (dataGridViewEx1.Rows.Count > 0)
            {
                if (!bChangeColor)
                {
                    foreach (DataGridViewRow row in dataGridViewEx1.Rows)
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in dataGridViewEx1.Rows)
                    {
                        int min = Convert.ToInt32(row.Cells["min"].Value);
                        string addfood = Convert.ToString(row.Cells["addfood_flag"].Value);
                        // Checks are ordered so timeout beats warning, and warning beats add-dish.
                        // An add-dish row at 35 minutes is painted with the timeout color.
                        if (min >= iTimeOutMinute)
                        {
                            row.DefaultCellStyle.BackColor = SetUp._TimeOutColor;
                        }
                        else if (min >= iWarnMinute && min < iTimeOutMinute)
                        {
                            row.DefaultCellStyle.BackColor = SetUp._WarnColor;
                        }
                        else if (addfood == "1")
                        {
                            row.DefaultCellStyle.BackColor = SetUp._AddFoodColor;
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = Color.White;
                        }
                    }
                }
            }

            
        }
        #endregion

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // Hands the return to the table view to SetUp._SwitchingInterface.
            SetUp._SwitchingInterface(null, null);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Releases the auto-refresh wait at once, so its thread leaves the loop instead of
            // waiting out the full interval.
            autoStop.Set();
            base.OnFormClosed(e);
        }

        private void dataGridViewEx1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex< 0) return;
            // Find ensures the image at column index 10 is swapped only once per hover. MouseMove
            // sets the highlighted image and clears Find, and MouseLeave restores the image and
            // sets Find again.
            if (e.ColumnIndex == 10)
            {
                Find = true;
                dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.划菜;
            }
        }

        private void dataGridViewEx1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridViewEx1.EndEdit();
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 10)
            {
                if (Find)
                {
                    Find = false;
                    dataGridViewEx1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.划菜选中;
                }
            }
            
        }

        private string TheDishes = string.Empty;
        private bool Find = true;

        /// <summary>
        /// Runs every 1000 ms on the UI thread. It alternates btnTimeOut between Attention and
        /// Common, so the button blinks while any row has timed out.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (posHcflowList != null && posHcflowList.Count > 0)
            {
                // While the timeout filter is showing, the button stays steady instead of
                // blinking.
                if (Operchar != 'T')
                {
                    if (posHcflowList.Exists(x => x.Min >= iTimeOutMinute))
                    {
                        if (btnTimeOut.BtnStyle == ButtonEx.ButtonStyle.Attention)
                        {
                            btnTimeOut.BtnStyle = ButtonEx.ButtonStyle.Common;
                            
                        }
                        else
                        {
                            btnTimeOut.BtnStyle = ButtonEx.ButtonStyle.Attention;
                            
                        }
                    }
                    else
                    {
                        btnTimeOut.BtnStyle = ButtonEx.ButtonStyle.Common;
                        
                    }
                }
                else
                {
                    btnTimeOut.BtnStyle = ButtonEx.ButtonStyle.Common;
                }
            }
            else
            {
                btnTimeOut.BtnStyle = ButtonEx.ButtonStyle.Common;
            }
            // Forces a repaint so the new style shows on this tick.
            btnTimeOut.Refresh();
        }


    }
}
