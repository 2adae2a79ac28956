/*
 * Lets the user pick colours (style 0) or sizes (any other style) by moving rows between two
 * grids: the left grid holds the chosen items and the right grid the ones still available. On
 * load, GetColorCmList fills both grids from BizClothColorCm and stores each model object in a
 * hidden column beside its number, id and name. The four arrow buttons copy rows from one grid to
 * the other and then remove them from the source, using each row's tick box, and the check box
 * above each grid ticks or unticks that whole grid. Saving reads the left grid's model objects
 * into the public colorList or cmList and closes with OK, after a 50-item cap check that the
 * leftward moves also apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 设置颜色、尺码
    /// </summary>
    public partial class FrmSetColAndCm : FrmBase
    {
        /// <summary>
        /// Source of both lists; GetColorList and GetCmList are called only from GetColorCmList.
        /// </summary>
        BizClothColorCm bizCloth = new BizClothColorCm();
        /// <summary>
        /// Id string from the caller. When it is empty, the left grid starts empty and no number-2
        /// query is made, but the right grid is still loaded with it.
        /// </summary>
        private string ids = string.Empty;
        /// <summary>
        /// Result for style 0: btnOk_Click rebuilds it from the left grid's rows, in grid order,
        /// just before the OK result, and the caller reads it afterwards.
        /// </summary>
        public List<bi_color> colorList = new List<bi_color>();
        /// <summary>
        /// Result for any style other than 0, filled with bi_cm objects in the same way.
        /// </summary>
        public List<bi_cm> cmList = new List<bi_cm>();
        /// <summary>
        /// Picks both the title and which model type the hidden ColItem and ColItem1 cells hold;
        /// btnOk_Click casts those cells by this value, so it must not change after load.
        /// </summary>
        private int style = 0;//0颜色，1尺码
        /// <summary>
        /// Scratch list shared by the move handlers; each handler replaces it before use, so
        /// nothing carries over between clicks.
        /// </summary>
        private List<DataGridViewRow> drList = new List<DataGridViewRow>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_style">样式类型，默认0</param>
        public FrmSetColAndCm(string _ids, int _style = 0)
        {
            // InitializeComponent must run first, because lblTitle does not exist before it; the
            // text set below replaces the designer's title.
            InitializeComponent();
            style = _style;
            ids = _ids;
            if (style == 0)
                lblTitle.Text = "修改颜色";
            else
                lblTitle.Text = "修改尺码";
        }
        /// <summary>
        /// 加载时事件
        /// </summary>
        private void FrmMainColSetup_Load(object sender, EventArgs e)
        {
            // Both grids are filled only here, once each time the form loads.
            GetColorCmList();
        }
        /// <summary>
        /// 获取颜色、尺码
        /// </summary>
        private void GetColorCmList()
        {
            try
            {
                // The two branches differ only in model type, query method and field names, so a
                // change to one usually needs the same change in the other.
                if (style == 0)
                {
                    List<bi_color> showCList = new List<bi_color>();
                    if (!string.IsNullOrEmpty(ids))
                        showCList = bizCloth.GetColorList(ids, 2);
                    // The right grid is loaded even when ids is empty.
                    List<bi_color> allCList = bizCloth.GetColorList(ids, 1);
                    // Load runs on the UI thread, so Invoke runs this delegate at once and returns
                    // after the rows are in place. Clearing first makes a repeat call replace the
                    // rows rather than add to them.
                    dgvShowItemlist.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        dgvShowItemlist.Rows.Clear();
                        foreach (var item in showCList)
                        {
                            int index = dgvShowItemlist.Rows.Add();
                            DataGridViewRow dr = dgvShowItemlist.Rows[index];
                            // Rows start ticked, matching the check box above the grid, which the
                            // designer sets to checked.
                            dr.Cells["col_flag"].Value = true;
                            dr.Cells["col_no"].Value = item.color_no;
                            dr.Cells["col_id"].Value = item.color_id;
                            dr.Cells["col_name"].Value = item.color_name;
                            // The hidden column keeps the model object itself; the move handlers
                            // carry it across, and btnOk_Click casts it back, so the saved list
                            // holds the same objects that were loaded.
                            dr.Cells["ColItem"].Value = item;
                        }
                    }));
                    dgvAllItemList.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        dgvAllItemList.Rows.Clear();
                        foreach (var item in allCList)
                        {
                            int index = dgvAllItemList.Rows.Add();
                            DataGridViewRow dr = dgvAllItemList.Rows[index];
                            dr.Cells["col_flag1"].Value = true;
                            dr.Cells["col_no1"].Value = item.color_no;
                            dr.Cells["col_id1"].Value = item.color_id;
                            dr.Cells["col_name1"].Value = item.color_name;
                            dr.Cells["ColItem1"].Value = item;
                        }
                    }));
                }
                else
                {
                    List<bi_cm> showCList = new List<bi_cm>();
                    if (!string.IsNullOrEmpty(ids))
                        showCList = bizCloth.GetCmList(ids, 2);
                    List<bi_cm> allCList = bizCloth.GetCmList(ids, 1);
                    dgvShowItemlist.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        dgvShowItemlist.Rows.Clear();
                        foreach (var item in showCList)
                        {
                            int index = dgvShowItemlist.Rows.Add();
                            DataGridViewRow dr = dgvShowItemlist.Rows[index];
                            dr.Cells["col_flag"].Value = true;
                            dr.Cells["col_no"].Value = item.cm_no;
                            dr.Cells["col_id"].Value = item.cm_id;
                            dr.Cells["col_name"].Value = item.cm_name;
                            dr.Cells["ColItem"].Value = item;
                        }
                    }));
                    dgvAllItemList.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        dgvAllItemList.Rows.Clear();
                        foreach (var item in allCList)
                        {
                            int index = dgvAllItemList.Rows.Add();
                            DataGridViewRow dr = dgvAllItemList.Rows[index];
                            dr.Cells["col_flag1"].Value = true;
                            dr.Cells["col_no1"].Value = item.cm_no;
                            dr.Cells["col_id1"].Value = item.cm_id;
                            dr.Cells["col_name1"].Value = item.cm_name;
                            dr.Cells["ColItem1"].Value = item;
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // A failure while loading is only logged; the form stays open with whatever rows
                // were already added.
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, this closes it with Cancel and leaves
            // colorList and cmList untouched.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Returns the rows of dgv whose check box cell in column chkName holds true, in grid
        /// order; a null or empty grid gives an empty list. If a cell value cannot be cast to bool,
        /// the exception is logged and the rows gathered so far are returned.
        /// </summary>
        private List<DataGridViewRow> GetCheckedItem(DataGridView dgv, string chkName)
        {
            List<DataGridViewRow> drAllList = new List<DataGridViewRow>();
            try
            {
                if (dgv?.Rows?.Count > 0)
                {
                    foreach (DataGridViewRow dg in dgv.Rows)
                    {
                        if ((bool)dg.Cells[chkName].Value == true)
                        {
                            drAllList.Add(dg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
            return drAllList;
        }
        private void btnDelLstView_Click(object sender, EventArgs e)
        {
            try
            {
                // New left rows take the state of the check box above the left grid, so they agree
                // with it.
                bool flag = chkShowItem.Checked;
                // Size of the left grid before the move, used for the 50 cap.
                int count = dgvShowItemlist.Rows.Count;
                if (dgvAllItemList.Rows.Count > 0)
                {
                    drList = new List<DataGridViewRow>();
                    List<DataGridViewRow> drAllList = GetCheckedItem(dgvAllItemList, "col_flag1");
                    // Cap of 50 chosen items. For example, with 45 rows on the left and 8 ticked
                    // on the right, the message shows and only the first 5 ticked rows move, while
                    // 3 stay on the right. With 50 or more rows already on the left, Take gets
                    // zero or a negative count and nothing moves.
                    if (count + drAllList.Count > 50)
                    {
                        if (style == 0)
                            MessageBoxEx.Show("颜色最多选择50个", "", false);
                        else
                            MessageBoxEx.Show("尺码最多选择50个", "", false);
                        drList.AddRange(drAllList.Take(50 - count));
                    }
                    else
                    {
                        drList = drAllList;
                    }
                    if (drList?.Count > 0)
                    {
                        foreach (var item in drList)
                        {
                            int index = dgvShowItemlist.Rows.Add();
                            DataGridViewRow dr = dgvShowItemlist.Rows[index];
                            dr.Cells["col_flag"].Value = flag;
                            // Number, id and name are copied as strings, while the ColItem cell
                            // keeps the model object reference.
                            dr.Cells["col_no"].Value = item.Cells["col_no1"].Value.ToStringEx();
                            dr.Cells["col_id"].Value = item.Cells["col_id1"].Value.ToStringEx();
                            dr.Cells["col_name"].Value = item.Cells["col_name1"].Value.ToStringEx();
                            dr.Cells["ColItem"].Value = item.Cells["ColItem1"].Value;
                        }
                        foreach (var item in drList)
                        {
                            dgvAllItemList.Rows.Remove(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        /// <summary>
        /// Moves every available row, ticked or not, into the chosen grid, under the same 50 cap
        /// as the single move.
        /// </summary>
        private void btnDelAllLstView_Click(object sender, EventArgs e)
        {
            try
            {
                bool flag = chkShowItem.Checked;
                int count = dgvShowItemlist.Rows.Count;
                if (dgvAllItemList.Rows.Count > 0)
                {
                    drList = new List<DataGridViewRow>();
                    // All right-grid rows in order, whatever their tick state.
                    List<DataGridViewRow> drAllList = dgvAllItemList.Rows.Cast<DataGridViewRow>().ToList();
                    if (count + drAllList.Count > 50)
                    {
                        if (style == 0)
                            MessageBoxEx.Show("颜色最多选择50个", "", false);
                        else
                            MessageBoxEx.Show("尺码最多选择50个", "", false);
                        // Same cap as the single move. For example, with 48 chosen and 5 available,
                        // only 2 move.
                        drList.AddRange(drAllList.Take(50 - count));
                    }
                    else
                    {
                        drList = drAllList;
                    }
                    if (drList?.Count > 0)
                    {
                        foreach (var item in drList)
                        {
                            int index = dgvShowItemlist.Rows.Add();
                            DataGridViewRow dr = dgvShowItemlist.Rows[index];
                            dr.Cells["col_flag"].Value = flag;
                            dr.Cells["col_no"].Value = item.Cells["col_no1"].Value.ToStringEx();
                            dr.Cells["col_id"].Value = item.Cells["col_id1"].Value.ToStringEx();
                            dr.Cells["col_name"].Value = item.Cells["col_name1"].Value.ToStringEx();
                            dr.Cells["ColItem"].Value = item.Cells["ColItem1"].Value;
                        }
                        foreach (var item in drList)
                        {
                            dgvAllItemList.Rows.Remove(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        private void btnAddLstView_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves ticked rows from the left grid to the right one. Unlike the opposite
                // direction, this has no cap.
                if (dgvShowItemlist.Rows.Count > 0)
                {
                    // New right rows take the state of the check box above the right grid.
                    bool flag = chkAllItem.Checked;
                    drList = new List<DataGridViewRow>();
                    foreach (DataGridViewRow dr in dgvShowItemlist.Rows)
                    {
                        if ((bool)dr.Cells["col_flag"].Value == true)
                        {
                            int index = dgvAllItemList.Rows.Add();
                            DataGridViewRow dr1 = dgvAllItemList.Rows[index];
                            dr1.Cells["col_flag1"].Value = flag;
                            dr1.Cells["col_no1"].Value = dr.Cells["col_no"].Value.ToStringEx();
                            dr1.Cells["col_id1"].Value = dr.Cells["col_id"].Value.ToStringEx();
                            dr1.Cells["col_name1"].Value = dr.Cells["col_name"].Value.ToStringEx();
                            dr1.Cells["ColItem1"].Value = dr.Cells["ColItem"].Value;
                            // The source row is only recorded here; removing it inside this
                            // foreach over dgvShowItemlist.Rows would change the collection being
                            // enumerated.
                            drList.Add(dr);
                        }
                    }
                    foreach (var item in drList)
                    {
                        dgvShowItemlist.Rows.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        private void btnAddAllLstView_Click(object sender, EventArgs e)
        {
            try
            {
                bool flag = chkAllItem.Checked;
                if (dgvShowItemlist.Rows.Count > 0)
                {
                    // Every left row is copied regardless of its tick, and the whole left grid is
                    // then cleared in one step.
                    foreach (DataGridViewRow dr in dgvShowItemlist.Rows)
                    {
                        int index = dgvAllItemList.Rows.Add();
                        DataGridViewRow dr1 = dgvAllItemList.Rows[index];
                        dr1.Cells["col_flag1"].Value = flag;
                        dr1.Cells["col_no1"].Value = dr.Cells["col_no"].Value.ToStringEx();
                        dr1.Cells["col_id1"].Value = dr.Cells["col_id"].Value.ToStringEx();
                        dr1.Cells["col_name1"].Value = dr.Cells["col_name"].Value.ToStringEx();
                        dr1.Cells["ColItem1"].Value = dr.Cells["ColItem"].Value;
                    }
                    dgvShowItemlist.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Checked again at save time because the loader can fill the left grid with more
                // than 50 rows. Returning without a DialogResult keeps the dialog open so the user
                // can move some rows back.
                if (dgvShowItemlist.Rows.Count > 50)
                {
                    if (style == 0)
                        MessageBoxEx.Show("颜色最多选择50个", "", false);
                    else
                        MessageBoxEx.Show("尺码最多选择50个", "", false);
                    return;
                }
                if (style == 0)
                {
                    colorList = new List<bi_color>();
                    // The saved list follows the left grid's row order, with moved-in rows at the
                    // end where they were appended.
                    foreach (DataGridViewRow dr in dgvShowItemlist.Rows)
                    {
                        // The cast holds because every ColItem value comes from the loader under
                        // the same style, either directly or carried across by a move handler.
                        bi_color clr = (bi_color)dr.Cells["ColItem"].Value;
                        colorList.Add(clr);
                    }
                }
                else
                {
                    cmList = new List<bi_cm>();
                    foreach (DataGridViewRow dr in dgvShowItemlist.Rows)
                    {
                        bi_cm cm = (bi_cm)dr.Cells["ColItem"].Value;
                        cmList.Add(cm);
                    }
                }
                // Set only after the list is fully rebuilt; an exception before this point is
                // logged and leaves the dialog open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            // Wired to the title label's MouseDown.
            WindowsAPI.MoveForm(this.Handle);
        }
        private void chkShowItem_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Applies this box's state to every left row, whatever its current tick.
                bool flag = chkShowItem.Checked;
                for (int i = 0; i < dgvShowItemlist.Rows.Count; i++)
                {
                    dgvShowItemlist["col_flag", i].Value = flag;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        private void chkAllItem_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Applies this box's state to every right row, whatever its current tick.
                bool flag = chkAllItem.Checked;
                for (int i = 0; i < dgvAllItemList.Rows.Count; i++)
                {
                    dgvAllItemList["col_flag1", i].Value = flag;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetColAndCm), ex);
            }
        }
        private void dgvShowItemlist_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box click at once, so the new value is in the cell's Value for
            // GetCheckedItem and the move handlers, rather than only after the cell leaves edit
            // mode.
            this.dgvShowItemlist.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void dgvAllItemList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Same immediate commit for the right grid, whose ticks GetCheckedItem reads for the
            // leftward move.
            this.dgvAllItemList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
