/*
 * Shows a grid of an item's colour and size combinations, lets the user tick rows and set
 * quantities, and returns the selection as one encoded string. On load a background thread
 * marshals onto the UI thread to fill the grid from the DataTable, pre-ticking rows listed in the
 * incoming qtys string or matching a scanned barcode. Enter or the confirm button rebuilds qtys
 * from the ticked rows and closes with DialogResult.OK. F2 edits a quantity, and F5, F6 and F7
 * sort the grid. Quantity edits and tick clicks run CheckStock, which can untick a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using SysPara = MILELOR.Tools.Model.SysPara;
using Result = MILELOR.Tools.Model.Result;
using bi_itemcolorcm = MILELOR.Tools.Model.bi_itemcolorcm;
using System.Threading;

namespace MILELOR.Tools
{
    public partial class FrmColorCmPub : FrmBase
    {
        /// <summary>
        /// Source rows for the grid; BindColorCm reads the columns colorcm_bar, color_name,
        /// cm_name, color_no, cm_no, color_id and cm_id from each row.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Only set by the ColorCmParam constructor; BindColorCm reads its SearchKey through a
        /// null-conditional, so the other constructors work without it.
        /// </summary>
        private ColorCmParam _colorCmParam;

        public FrmColorCmPub()
        {
            InitializeComponent();

        }

        ///        
        /// 构造方法
        /// 
        /// DataTable
        /// 商品Id
        /// 颜色Id尺码Id|数量;颜色Id尺码Id|数量
        public FrmColorCmPub(DataTable dt, int item_id, string qtys): this()
        {
            // Takes the table, item id and previous selection string as they are; the grid is
            // filled later, in the Load handler.
            DoInit(dt, item_id, qtys);
        }

        private void DoInit(DataTable dt, int item_id, string qtys)
        {
            this.dt = dt;
            // Written into every output entry that GetData builds, as its first
            // underscore-separated field.
            this.item_id = item_id;
            // Input and output share this field: BindColorCm parses it to pre-tick rows, and
            // GetData overwrites it with the new selection.
            this.qtys = qtys;

            //解决不允许跨线程访问
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        
        public FrmColorCmPub(ColorCmParam colorCmParam) : this()
        {
            _colorCmParam = colorCmParam;
            
            // Same set-up as the three-argument constructor; the parameter object is also kept so
            // BindColorCm can read SearchKey.
            DoInit(_colorCmParam.ColorCmTable, _colorCmParam.ItemId, _colorCmParam.Qtys);
        }
        
        private Thread thread = null;

        private string frmType = "";  //打开窗体类型	
        public int color_id = 0; //颜色ID
        public int cm_id = 0;  //尺码ID
        public string color_name = "";  //颜色名称
        public string cm_name = "";  //令码名称
        /// <summary>
        /// Parsed format, per entry: item_color_cm_bar:qty|colorName|cmName, entries joined by ';'.
        /// For example "5_3_7_A01:2|Red|M" means colour 3, size 7, quantity 2.
        /// </summary>
        public string qtys = string.Empty;  //颜色尺码  颜色Id尺码Id|数量;颜色Id尺码Id|数量
        public int item_id = 0;//商品ID
        /// <summary>
        /// GetData adds each ticked row's quantity here and never resets it, so each call raises
        /// the total further.
        /// </summary>
        public decimal totalQty = 0; //总数量(页面上的)
        /// <summary>
        /// CheckStock only queries stock when this is "1"; it starts empty, so the check is skipped
        /// unless a caller sets it.
        /// </summary>
        public string stock_flag = string.Empty; //库存管理方式： 0不管理 1管理批号 2管理串号   
        public List<bi_itemcolorcm> colorcmList = null;

        /// <summary>
        /// Each flag picks the next sort direction for its column: true means the next key press
        /// sorts descending and flips the flag to false.
        /// </summary>
        private bool isColorAsc = true;    //颜色降序、升序  false 降序  true升序 
        private bool isCmAsc = true;       //尺码降序、升序  false 降序  true升序 
        private bool isColorCmAsc = true;  //色码降序、升序  false 降序  true升序 
        
        private void FrmColorCmPub_Load(object sender, EventArgs e)
        {
            // The thread only forwards to BindColorCm through Invoke, so the grid itself is filled
            // on the UI thread.
            thread = new Thread(() => { BindItemColorCm(); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 绑定色码值
        /// </summary>
        private void BindItemColorCm()
        {
            try
            {
                // Called from the Load thread, so InvokeRequired is normally true and the binding
                // runs through Invoke on the grid's thread.
                if (dgvColorCmList.InvokeRequired)
                {
                    dgvColorCmList.Invoke((ThreadStart)(() =>
                    {
                        BindColorCm();
                    }));
                }
                else
                {
                    BindColorCm();
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }

        /// <summary>
        /// 绑色码值数据
        /// </summary>
        protected void BindColorCm()
        {
            try
            {
                // Clearing first means a second call rebuilds the grid instead of adding duplicate
                // rows.
                dgvColorCmList.Rows.Clear();
                string[] arry = qtys.TrimEnd(';').Split(';');
                int len = 0;
                // Splitting an empty qtys still gives one empty element, so this check keeps len
                // at 0 and skips parsing when nothing was passed in.
                if (arry.Length > 0 && !string.IsNullOrWhiteSpace(qtys))
                {
                    len = arry.Length;
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Null when the form was built without a ColorCmParam; colorCmBar comes from
                    // ToString and is never null, so in that case no row is ticked by barcode.
                    var scanBarCode = _colorCmParam?.SearchKey;

                    foreach (DataRow rows in dt.Rows)
                    {
                        //先在网格里显示出来
                        int index = dgvColorCmList.Rows.Add();
                        DataGridViewRow dataGridViewRow1 = dgvColorCmList.Rows[index];
                        var colorCmBar = rows["colorcm_bar"].ToString();
                        // Ticks the row whose barcode equals the scanned search key; every row
                        // starts at quantity 1.
                        dataGridViewRow1.Cells["ColSelect"].Value = colorCmBar == scanBarCode ? "1" : "0";
                        dataGridViewRow1.Cells["ColColorName"].Value = rows["color_name"];
                        dataGridViewRow1.Cells["ColCmName"].Value = rows["cm_name"];
                        dataGridViewRow1.Cells["ColColorCmBar"].Value = colorCmBar;
                        dataGridViewRow1.Cells["ColQty"].Value = "1";
                        dataGridViewRow1.Cells["ColColorNo"].Value = rows["color_no"];
                        dataGridViewRow1.Cells["ColCmNo"].Value = rows["cm_no"];
                        dataGridViewRow1.Cells["ColColorId"].Value = rows["color_id"];
                        dataGridViewRow1.Cells["ColCmId"].Value = rows["cm_id"];
                        //查看是否已经扫描
                        for (int i = 0; i < len; i++)
                        {
                            // Works on the format GetData writes: for "5_3_7_A01:2|Red|M", the
                            // part before ':' split on '_' gives colour 3 at index 1 and size 7 at
                            // index 2, and the part after ':' split on '|' gives quantity 2.
                            int colorId = Utility.Utils.ToIntEx((arry[i].Split(':'))[0].Split('_')[1]);
                            int cmId = Utility.Utils.ToIntEx((arry[i].Split(':'))[0].Split('_')[2]);
                            int iQty = Utility.Utils.ToIntEx((arry[i].Split(':'))[1].Split('|')[0]);
                            // On the first entry matching this row's colour and size, the row is
                            // ticked and its quantity is replaced by the saved one; later
                            // duplicates are ignored.
                            if (Utility.Utils.ToIntEx(rows["color_id"]) == colorId && Utility.Utils.ToIntEx(rows["cm_id"]) == cmId)
                            {
                                dataGridViewRow1.Cells["ColSelect"].Value = "1";
                                dataGridViewRow1.Cells["ColQty"].Value = iQty;
                                break;
                            }
                        }
                    }
                }
                // Commits any pending cell edit so the values just written are the ones shown and
                // read.
                dgvColorCmList.EndEdit();
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }

        private void FrmColorCmPub_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter confirms the same way as the confirm button; F2 to F7 act on the grid.
                if (e.KeyCode == Keys.Return)  //回车
                {
                    GetData();
                }
                else if (e.KeyCode == Keys.F5) //F5  			
                {
                    OrderByColor();
                }
                else if (e.KeyCode == Keys.F6) // F6
                {
                    OrderByCm();
                }
                else if (e.KeyCode == Keys.F7) // F7
                {
                    OrderByColorCm();
                }
                else if (e.KeyCode == Keys.F2) // F2
                {
                    // Moves focus to the quantity cell of the current row and opens it for
                    // editing; with no current row, CurrentRow is null and the exception is caught
                    // and logged.
                    dgvColorCmList.CurrentCell = dgvColorCmList.Rows[dgvColorCmList.CurrentRow.Index].Cells["ColQty"];
                    dgvColorCmList.BeginEdit(true);
                }

            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }

        }

        ///        
        /// 获取选择的颜色尺码
        /// 
        private void GetData()
        {
            try
            {
                // Commits an open quantity edit first; otherwise a value still being typed would
                // not be read.
                dgvColorCmList.EndEdit();
                StringBuilder sb_Colorcm_list = new StringBuilder();
                for (int i = 0; i < dgvColorCmList.Rows.Count; i++)
                {

                    // A row counts only when its tick cell holds exactly "1", the column's
                    // TrueValue; null or "0" rows are skipped.
                    if (dgvColorCmList["ColSelect", i].Value == null || Utility.Utils.ToStringEx(dgvColorCmList["ColSelect", i].Value) != "1")
                    {
                        continue;
                    }
                    string color_name = Utility.Utils.ToStringEx(dgvColorCmList["ColColorName", i].Value);
                    string cm_name = Utility.Utils.ToStringEx(dgvColorCmList["ColCmName", i].Value);
                    int color_id = Utility.Utils.ToIntEx(dgvColorCmList["ColColorId", i].Value);
                    int cm_id = Utility.Utils.ToIntEx(dgvColorCmList["ColCmID", i].Value);
                    decimal qty = Utility.Utils.ToDecimal(dgvColorCmList["ColQty", i].Value);
                    string bar_code = Utility.Utils.ToStringEx(dgvColorCmList["ColColorCmBar", i].Value);

                    // Writes one entry per ticked row in the format BindColorCm parses, ending in
                    // ';'. For example item 5, colour 3, size 7, barcode A01, qty 2, Red, M gives
                    // "5_3_7_A01:2|Red|M;".
                    sb_Colorcm_list.Append($"{item_id}_{color_id}_{cm_id}_{bar_code}:{qty}|{color_name}|{cm_name};");
                    totalQty += qty;
                }
                qtys = sb_Colorcm_list.ToString();

                // With nothing ticked the string is empty, so the user gets a message and the form
                // stays open with DialogResult unchanged.
                if (!string.IsNullOrWhiteSpace(qtys))
                {
                    // Drops the final ';' so the returned string has no empty last entry.
                    qtys = qtys.TrimEnd(';');
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show("没有选择任何行", "");
                }

            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }

        /// <summary>
        /// 根据颜色编号排序
        /// </summary>
        private void OrderByColor()
        {
            try
            {
                // Sorts on the hidden colour id column, alternating direction on each F5:
                // descending first, then ascending.
                if (isColorAsc) //降序
                {
                    dgvColorCmList.Sort(dgvColorCmList.Columns["ColColorId"], ListSortDirection.Descending);
                    isColorAsc = false;
                }
                else  //升序
                {
                    dgvColorCmList.Sort(dgvColorCmList.Columns["ColColorId"], ListSortDirection.Ascending);
                    isColorAsc = true;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }

        /// <summary>
        /// 根据尺码编号排序
        /// </summary>
        private void OrderByCm()
        {
            try
            {
                // Same toggle as colour sorting, using the hidden size id column and the F6 key.
                if (isCmAsc) //降序
                {
                    dgvColorCmList.Sort(dgvColorCmList.Columns["ColCmID"], ListSortDirection.Descending);
                    isCmAsc = false;
                }
                else  //升序
                {
                    dgvColorCmList.Sort(dgvColorCmList.Columns["ColCmID"], ListSortDirection.Ascending);
                    isCmAsc = true;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }

        /// <summary>
        /// 根据色码排序
        /// </summary>
        private void OrderByColorCm()
        {
            try
            {
                // Same toggle for F7, but on the visible barcode text column.
                if (isColorCmAsc) //降序
                {
                    dgvColorCmList.Sort(dgvColorCmList.Columns["ColColorCmBar"], ListSortDirection.Descending);
                    isColorCmAsc = false;
                }
                else  //升序
                {
                    dgvColorCmList.Sort(dgvColorCmList.Columns["ColColorCmBar"], ListSortDirection.Ascending);
                    isColorCmAsc = true;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }

        private void dgvColorCmList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Acts only on data rows (header clicks have row index -1) and only on the tick
                // column.
                if (e.RowIndex != -1 && dgvColorCmList.Columns[e.ColumnIndex].Name == "ColSelect")
                {
                    string sel = Utility.Utils.ToStringEx(dgvColorCmList["ColSelect", e.RowIndex].Value);
                    // Flips the tick between the column's FalseValue "0" and TrueValue "1".
                    if (sel == "1")
                    {
                        dgvColorCmList["ColSelect", e.RowIndex].Value = "0";
                    }
                    else
                    {
                        dgvColorCmList["ColSelect", e.RowIndex].Value = "1";
                    }
                    dgvColorCmList.EndEdit();
                    // Checks stock using the row's current quantity and its hidden colour and size
                    // ids, and clears the tick if stock is short.
                    if (!CheckStock(item_id, stock_flag, Utility.Utils.ToDecimal(dgvColorCmList.Rows[e.RowIndex].Cells["ColQty"].Value),
                        Utility.Utils.ToIntEx(dgvColorCmList.Rows[e.RowIndex].Cells["ColColorId"].Value), Utility.Utils.ToIntEx(dgvColorCmList.Rows[e.RowIndex].Cells["ColCmID"].Value)))
                    {
                        MessageBoxEx.Show(this, "库存不足！", "");
                        dgvColorCmList.Rows[e.RowIndex].Cells["ColSelect"].Value = "0";
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }



        private void bntSure_Click(object sender, EventArgs e)
        {
            GetData();
        }

        private void bntCancle_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// 检查是否有库存
        /// </summary>
        /// <param name="item_id">商品ID</param>
        /// <param name="stock_flag">库存标志</param>
        /// <param name="itemQty">开单数量</param>
        /// <param name="color_id">颜色ID</param>
        /// <param name="cm_id">尺码ID</param>
        /// <returns></returns>
        private bool CheckStock(int item_id, string stock_flag, decimal itemQty, int color_id = 0, int cm_id = 0)
        {
            // Starts at true, so a skipped check, a failed stock query or an exception all let the
            // row through.
            bool result = true;
            BizStock stock = new BizStock();
            Result rel = new Result();
            try
            {
                string is_check = MILELOR.Tools.BLL.BizSysParam.GetValue("IsCheckStock");
                // Stock is checked only when the system parameter IsCheckStock is "1", stock_flag
                // is "1" and SysPara.Net is true.
                if (is_check == "1" && stock_flag == "1" && SysPara.Net)
                {
                    rel = stock.GetSerStockNumFZ(item_id, color_id, cm_id);
                    if (rel.bResult == true)
                    {
                        var stockQty = Utility.Utils.ToDecimal(rel.oResult);
                        // Only a fetched stock strictly below the requested quantity fails: stock
                        // 2 with qty 2 passes, qty 3 fails.
                        if (stockQty < itemQty)
                        {
                            result = false;
                            return result;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        // The query failed, so the user is told, but result stays true and the
                        // quantity is not blocked.
                        MessageBoxEx.Show("获取库存失败", "");
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
            return result;
        }

        private void dgvColorCmList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string fieldName = dgvColorCmList.Columns[e.ColumnIndex].Name;
                if (fieldName == "ColQty")
                {
                    decimal qty = Utility.Utils.ToDecimal(dgvColorCmList.Rows[e.RowIndex].Cells["ColQty"].Value);
                    // Zero or negative quantities are rejected and reset to 1 before any stock
                    // check runs.
                    if (qty <= 0)
                    {
                        MessageBoxEx.Show(this, "数量不能小于0！", "");
                        dgvColorCmList.Rows[e.RowIndex].Cells["ColQty"].Value = 1;
                        return;
                    }
                    if (!CheckStock(item_id, stock_flag, qty,
                        Utility.Utils.ToIntEx(dgvColorCmList.Rows[e.RowIndex].Cells["ColColorId"].Value), Utility.Utils.ToIntEx(dgvColorCmList.Rows[e.RowIndex].Cells["ColCmID"].Value)))
                    {
                        MessageBoxEx.Show(this, "库存不足！", "");
                        // A quantity above stock unticks the row, so GetData leaves it out; the
                        // quantity typed in stays in the cell.
                        dgvColorCmList.Rows[e.RowIndex].Cells["ColSelect"].Value = "0";
                        return;
                    }
                    dgvColorCmList.Rows[e.RowIndex].Cells["ColSelect"].Selected = true;//让qty编辑之后依然被选中，有利于选中项数据的收集
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(FrmColorCmPub), ex);
            }
        }

        /// <summary>
        /// Applies the header checkbox state to every row, writing "1" or "0" into each tick cell
        /// and setting its Selected state to match.
        /// </summary>
        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            bool clicked = chkSelAll.Checked;
            for (int i = 0; i < dgvColorCmList.Rows.Count; i++)
            {
                dgvColorCmList["ColSelect", i].Value = clicked ? "1" : "0";
                dgvColorCmList["ColSelect", i].Selected = clicked;
            }
        }
    }
}
