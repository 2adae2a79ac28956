/*
 * Static helpers for WinForms DataGridView controls: one adds a configured column, one estimates
 * how many rows fit in the visible area, and one moves the selection one row up or down. They
 * share no state, and each works only on the grid passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;

namespace MILELOR.Utility.Tools
{
    public class ToolsDgv
    {
        /// <summary>
        /// Builds one column chosen by type_flag: "1" is a text box, "2" a check box and "3" a
        /// combo box. Any other value adds nothing. Each column is bound by DataPropertyName to the
        /// same string as its Name, gets the Tag and FillWeight passed in, and cannot be sorted by
        /// header click.
        /// </summary>
        public static void AddGridColumn(string sColName, string sHeadText, int iwidth,
            DataGridViewContentAlignment iAlignment, ////对齐方式
            bool bFrozrn, DataGridView dgv, string type_flag = "1", List<object> LstData = null, float FillWeight = 100f, object Tag = null)
        {
            switch (type_flag)
            {
                case "1"://文本类型 
                    DataGridViewTextBoxColumn clm = new DataGridViewTextBoxColumn();
                    clm.Name = sColName;
                    clm.HeaderText = sHeadText;
                    clm.DataPropertyName = sColName;
                    clm.Tag = Tag;
                    // Width rule: a positive iwidth is a fixed width, while zero or a negative
                    // value makes the column fill the remaining space. Below -1 its magnitude also
                    // becomes the minimum width, so -80 gives a fill column at least 80 pixels
                    // wide; 0 and -1 keep the default minimum.
                    if (iwidth > 0)
                    {
                        clm.Width = iwidth;
                    }
                    else
                    {
                        clm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        if (iwidth < -1)
                        {
                            clm.MinimumWidth = iwidth * (-1);
                        }
                    }
                    clm.DefaultCellStyle.Alignment = iAlignment;
                    clm.Frozen = bFrozrn;
                    clm.FillWeight = FillWeight;
                    clm.SortMode = DataGridViewColumnSortMode.NotSortable;

                    dgv.Columns.Add(clm);
                    break;
                case "2"://选择类型
                    DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                    chk.Name = sColName;
                    chk.HeaderText = sHeadText;
                    chk.DataPropertyName = sColName;
                    chk.Tag = Tag;
                    if (iwidth > 0)
                    {
                        chk.Width = iwidth;

                    }
                    else
                    {
                        chk.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        if (iwidth < -1)
                        {
                            chk.MinimumWidth = iwidth * (-1);
                        }
                    }
                    chk.DefaultCellStyle.Alignment = iAlignment;
                    chk.Frozen = bFrozrn;
                    chk.FillWeight = FillWeight;
                    chk.SortMode = DataGridViewColumnSortMode.NotSortable;

                    dgv.Columns.Add(chk);
                    break;
                case "3"://Combobox选择类型
                    DataGridViewComboBoxColumn Clm = new DataGridViewComboBoxColumn();
                    Clm.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    Clm.FlatStyle = FlatStyle.System;
                    Clm.Name = sColName;
                    Clm.HeaderText = sHeadText;
                    Clm.DataPropertyName = sColName;
                    Clm.Tag = Tag;
                    if (iwidth > 0)
                    {
                        Clm.Width = iwidth;

                    }
                    else
                    {
                        Clm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        if (iwidth < -1)
                        {
                            Clm.MinimumWidth = iwidth * (-1);
                        }
                    }
                    Clm.DefaultCellStyle.Alignment = iAlignment;
                    Clm.Frozen = bFrozrn;
                    Clm.FillWeight = FillWeight;
                    Clm.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // The items of LstData become the dropdown choices, and the same list is bound
                    // for every row of this column.
                    Clm.DataSource = LstData;
                    dgv.Columns.Add(Clm);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Divides the grid height left under the header by the row template height, for example
        /// (300 - 40) / 26 = 10 rows. When that gives zero or less, such as a grid shorter than its
        /// header, it returns 10 instead.
        /// </summary>
        public static int GetGridRowsNum(DataGridView dgv)
        {
            int iHight = dgv.ColumnHeadersHeight;
            int irowHi = dgv.RowTemplate.Height;
            int iRowNum = (dgv.Height - iHight) / irowHi;
            if (iRowNum > 0)
                return iRowNum;
            return 10;
        }
        /// <summary>
        /// Moves the selection one row forward when bNext is true, or back when it is false, from
        /// the first selected row. When there is no current row or nothing is selected, it only
        /// scrolls the grid to the top.
        /// </summary>
        public static void JumpRowIndex(bool bNext, DataGridView dgv)
        {
            if (dgv.Rows.Count <= 0) return;

            // Without at least one column, Cells[0] below would not exist.
            if (dgv.ColumnCount <= 0) return;
            //翻页要点击当前单元格
            if (dgv.CurrentRow == null)
            {
                dgv.FirstDisplayedScrollingRowIndex = 0;
            }
            else
            {
                if (dgv.SelectedRows.Count <= 0)
                {
                    dgv.FirstDisplayedScrollingRowIndex = 0;
                }
                else
                {
                    int iRowIndex = dgv.SelectedRows[0].Index;

                    if (bNext)
                    {
                        // Clamps at the ends: on the last row the index stays put, so repeated
                        // calls never step past the grid.
                        iRowIndex = iRowIndex + 1 >= dgv.RowCount ? iRowIndex : iRowIndex + 1;
                        dgv.Rows[iRowIndex].Selected = true;
                        // Setting CurrentCell to the first cell of the row moves the grid's focus
                        // there, and the grid scrolls to show it.
                        dgv.CurrentCell = dgv.Rows[iRowIndex].Cells[0];

                    }
                    else
                    {
                        // Likewise the first row stays selected rather than going to index -1.
                        iRowIndex = iRowIndex - 1 < 0 ? iRowIndex : iRowIndex - 1;
                        dgv.Rows[iRowIndex].Selected = true;
                        dgv.CurrentCell = dgv.Rows[iRowIndex].Cells[0];
                    }

                }
            }



        }
    }
}
