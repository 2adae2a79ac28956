/*
 * Builds the sale detail grid's columns, lays out the member information panels, loads an optional
 * branding logo, and checks a sale price against an item's floor price, all for the main POS form.
 * InitDataGridStyle adds columns in a fixed order. Visible columns are mostly sized from a tenth
 * of the grid's current width, and one block of columns exists only for the 服饰 trade. It then
 * calls ApplyGridStyle and fills the grid with 50 blank rows, so it must run while the grid is
 * still unbound. LoadCompanyInfo reads SysPara and Xml.AppPath and logs its own failures instead
 * of throwing. IsLowestSalePrice both reports and warns: by the time it returns true, the user has
 * already seen a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

using MILELOR.Pay;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Device;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Column order here is display order. Visible columns share one base unit, and hidden
        /// columns carry extra per-row data alongside the shown cells. Nothing here clears
        /// dgvSaleDetail.Columns first, so a second call would add every column again.
        /// </summary>
        private void InitDataGridStyle()
        {
            #region 单据列表 
            // Integer division, taken once from the grid's width at call time. For example, a
            // 1000-pixel grid gives 100, so barcode and colour-size code get 150, name 210,
            // quantity and unit 50, the two prices 70, and subtotal and promotion info 100.
            // Resizing the grid later does not recompute these widths.
            var width = dgvSaleDetail.Width / 10;
            DataGridViewColumn dgvtxtbox_2 = new DataGridViewTextBoxColumn();
            dgvtxtbox_2.HeaderText = "序号";

            // The sequence column has a fixed 50-pixel width that does not depend on the grid
            // width. Like most columns here it is NotSortable, so clicking its header never
            // reorders the rows.
            dgvtxtbox_2.Width = 50;
            dgvtxtbox_2.ReadOnly = true;
            dgvtxtbox_2.Name = "flow_id";
            dgvtxtbox_2.DataPropertyName = "flow_id";
            dgvtxtbox_2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Each column gets its own DataGridViewCellStyle and Font instance with the same face
            // and 12-point size. Only Alignment varies: right for amounts, prices and counts,
            // centre for sequence, size and unit, and left for codes and text.
            dgvtxtbox_2.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            // Name and DataPropertyName are set to the same string on each column here, so a cell
            // can be found by the same key that binds it.
            dgvSaleDetail.Columns.Add(dgvtxtbox_2);

            DataGridViewColumn dgvtxtbox3 = new DataGridViewTextBoxColumn();
            dgvtxtbox3.HeaderText = "货号/条码";
            // Barcode and the colour-size code both get width + 50, giving them more room than the
            // numeric columns for long codes.
            dgvtxtbox3.Width = width + 50;
            dgvtxtbox3.Name = "barcode";
            dgvtxtbox3.ReadOnly = true;
            dgvtxtbox3.DataPropertyName = "barcode";
            dgvtxtbox3.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox3);

            DataGridViewColumn dgvtxtbox3q = new DataGridViewTextBoxColumn();
            dgvtxtbox3q.HeaderText = "色码";
            dgvtxtbox3q.Width = width + 50;
            dgvtxtbox3q.Name = "colorcm_bar";
            dgvtxtbox3q.ReadOnly = true;
            dgvtxtbox3q.DataPropertyName = "colorcm_bar";
            dgvtxtbox3q.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox3q.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox3q);

            DataGridViewColumn dgvtxtbox_3 = new DataGridViewTextBoxColumn();
            dgvtxtbox_3.HeaderText = "商品名称";
            // The item name column is the widest derived column at width + 110, which is 210
            // pixels with a 1000-pixel grid.
            dgvtxtbox_3.Width = width + 110;
            dgvtxtbox_3.ReadOnly = true;
            // The key comes from the cs_item_name field rather than a literal. Quantity, subtotal,
            // both memo columns and the hidden promotion-type column follow the same pattern, so
            // their keys stay defined in one place.
            dgvtxtbox_3.DataPropertyName = cs_item_name;
            dgvtxtbox_3.Name = cs_item_name;
            dgvtxtbox_3.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_3);

            // Colour, size, their hidden ids and the discount rate are added only when
            // SysPara.Trade is PosTrade.服饰. In any other trade the grid has no columns with these
            // names, so looking one up by name finds nothing.
            if (SysPara.Trade == PosTrade.服饰)
            {
                DataGridViewColumn dgvtxtbox_6 = new DataGridViewTextBoxColumn();
                dgvtxtbox_6.HeaderText = "颜色";

                // width - 50 gives 50 pixels with the 1000-pixel example, the same as quantity and
                // unit.
                dgvtxtbox_6.Width = width - 50;

                dgvtxtbox_6.ReadOnly = true;
                dgvtxtbox_6.DataPropertyName = "item_color";
                dgvtxtbox_6.Name = "item_color";
                dgvtxtbox_6.DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
                };
                dgvtxtbox_6.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(dgvtxtbox_6);


                DataGridViewColumn dgvtxtbox_7 = new DataGridViewTextBoxColumn();
                dgvtxtbox_7.HeaderText = "尺码";
                dgvtxtbox_7.Width = width - 50;

                dgvtxtbox_7.ReadOnly = true;
                dgvtxtbox_7.DataPropertyName = "item_cm";
                dgvtxtbox_7.Name = "item_cm";
                dgvtxtbox_7.DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
                };
                dgvtxtbox_7.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(dgvtxtbox_7);

                // color_id and cm_id are hidden, so the ids travel with each row without taking
                // screen space next to the visible colour and size text.
                DataGridViewColumn dgvtxtbox_8 = new DataGridViewTextBoxColumn();
                dgvtxtbox_8.HeaderText = "颜色ID";
                dgvtxtbox_8.Width = width - 50;
                dgvtxtbox_8.Visible = false;
                dgvtxtbox_8.ReadOnly = true;
                dgvtxtbox_8.DataPropertyName = "color_id";
                dgvtxtbox_8.Name = "color_id";
                dgvtxtbox_8.DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
                };
                dgvtxtbox_8.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(dgvtxtbox_8);

                DataGridViewColumn dgvtxtbox_9 = new DataGridViewTextBoxColumn();
                dgvtxtbox_9.HeaderText = "尺码ID";
                dgvtxtbox_9.Width = width - 50;
                dgvtxtbox_9.Visible = false;
                dgvtxtbox_9.ReadOnly = true;
                dgvtxtbox_9.DataPropertyName = "cm_id";
                dgvtxtbox_9.Name = "cm_id";
                dgvtxtbox_9.DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
                };
                dgvtxtbox_9.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(dgvtxtbox_9);

                // The discount rate belongs to the trade-specific block, so it appears only when
                // the colour and size columns do.
                DataGridViewColumn dgvtxtbox_20 = new DataGridViewTextBoxColumn();
                dgvtxtbox_20.HeaderText = "折扣率";

                dgvtxtbox_20.Width = width - 50;
                dgvtxtbox_20.ReadOnly = true;
                dgvtxtbox_20.Name = "discount";
                dgvtxtbox_20.DataPropertyName = "discount";
                dgvtxtbox_20.DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
                };
                dgvtxtbox_20.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(dgvtxtbox_20);
            }

            // Quantity and unit come after the optional block, so their column index shifts with
            // the trade setting. Lookups by name stay stable where positions do not.
            DataGridViewColumn dgvtxtbox_4 = new DataGridViewTextBoxColumn();
            dgvtxtbox_4.HeaderText = "数量";
            dgvtxtbox_4.Width = width - 50;
            dgvtxtbox_4.ReadOnly = true;
            dgvtxtbox_4.DataPropertyName = cs_item_qty;
            dgvtxtbox_4.Name = cs_item_qty;
            dgvtxtbox_4.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_4.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_4);

            DataGridViewColumn dgvtxtbox_5 = new DataGridViewTextBoxColumn();
            dgvtxtbox_5.HeaderText = "单位";
            dgvtxtbox_5.Width = width - 50;

            dgvtxtbox_5.ReadOnly = true;
            dgvtxtbox_5.DataPropertyName = "item_unit";
            dgvtxtbox_5.Name = "item_unit";
            dgvtxtbox_5.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_5.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_5);

            // Original price and sale price sit side by side at width - 30 each, which is 70
            // pixels with a 1000-pixel grid.
            DataGridViewColumn dgvtxtbox_80 = new DataGridViewTextBoxColumn();
            dgvtxtbox_80.HeaderText = "原价";
            
            dgvtxtbox_80.Width = width - 30;

            dgvtxtbox_80.ReadOnly = true;
            dgvtxtbox_80.DataPropertyName = "org_price";
            dgvtxtbox_80.Name = "org_price";
            dgvtxtbox_80.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_80.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_80);

            DataGridViewColumn dgvtxtbox_50 = new DataGridViewTextBoxColumn();
            dgvtxtbox_50.HeaderText = "单价";
            
            dgvtxtbox_50.Width = width - 30;

            dgvtxtbox_50.ReadOnly = true;
            dgvtxtbox_50.DataPropertyName = "sale_price";
            dgvtxtbox_50.Name = "sale_price";
            dgvtxtbox_50.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_50.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_50);

            // The subtotal takes the full base unit, the widest of the numeric columns.
            DataGridViewColumn dgvtxtbox_6z = new DataGridViewTextBoxColumn();
            dgvtxtbox_6z.HeaderText = "小计";
            dgvtxtbox_6z.Width = width;
            dgvtxtbox_6z.ReadOnly = true;
            dgvtxtbox_6z.DataPropertyName = cs_sale_amt;
            dgvtxtbox_6z.Name = cs_sale_amt;
            dgvtxtbox_6z.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };

            dgvtxtbox_6z.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_6z);

            // Promotion info is left-aligned text at the full base unit.
            DataGridViewColumn dgvtxtboxx = new DataGridViewTextBoxColumn();
            dgvtxtboxx.HeaderText = "促销信息";
            dgvtxtboxx.Width = width;

            dgvtxtboxx.ReadOnly = true;
            dgvtxtboxx.DataPropertyName = "discount_info";
            dgvtxtboxx.Name = "discount_info";
            dgvtxtboxx.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtboxx.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtboxx);


            // Whole-order memo, line memo, three text memos and three number memos follow, all
            // visible at width - 30 and left-aligned, including the number memos.
            DataGridViewColumn dgvtxtbox_mem = new DataGridViewTextBoxColumn();
            dgvtxtbox_mem.HeaderText = "整单备注";

            dgvtxtbox_mem.Width = width - 30;
            dgvtxtbox_mem.ReadOnly = true;
            dgvtxtbox_mem.Name = cs_pos_memo;
            dgvtxtbox_mem.DataPropertyName = cs_pos_memo;
            dgvtxtbox_mem.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_mem.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_mem);

            DataGridViewColumn dgvtxtbox_7m = new DataGridViewTextBoxColumn();
            dgvtxtbox_7m.HeaderText = "单品备注";

            dgvtxtbox_7m.Width = width - 30;
            dgvtxtbox_7m.ReadOnly = true;
            dgvtxtbox_7m.Name = cs_sale_memo;
            dgvtxtbox_7m.DataPropertyName = cs_sale_memo;
            dgvtxtbox_7m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_7m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_7m);

            // The three text memo columns bind str_memo1 to str_memo3, using their names directly
            // as keys.
            DataGridViewColumn dgvtxtbox_8m = new DataGridViewTextBoxColumn();
            dgvtxtbox_8m.HeaderText = "字符备注1";
            dgvtxtbox_8m.Width = width - 30;
            dgvtxtbox_8m.ReadOnly = true;
            dgvtxtbox_8m.Name = "str_memo1";
            dgvtxtbox_8m.DataPropertyName = "str_memo1";
            dgvtxtbox_8m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_8m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_8m);

            DataGridViewColumn dgvtxtbox_9m = new DataGridViewTextBoxColumn();
            dgvtxtbox_9m.HeaderText = "字符备注2";

            dgvtxtbox_9m.Width = width - 30;
            dgvtxtbox_9m.ReadOnly = true;
            dgvtxtbox_9m.Name = "str_memo2";
            dgvtxtbox_9m.DataPropertyName = "str_memo2";
            dgvtxtbox_9m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_9m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_9m);

            DataGridViewColumn dgvtxtbox_10m = new DataGridViewTextBoxColumn();
            dgvtxtbox_10m.HeaderText = "字符备注3";

            dgvtxtbox_10m.Width = width - 30;
            dgvtxtbox_10m.ReadOnly = true;
            dgvtxtbox_10m.Name = "str_memo3";
            dgvtxtbox_10m.DataPropertyName = "str_memo3";
            dgvtxtbox_10m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_10m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_10m);

            // The number memos bind num_memo1 to num_memo3 and keep left alignment, unlike the
            // price and quantity columns.
            DataGridViewColumn dgvtxtbox_11m = new DataGridViewTextBoxColumn();
            dgvtxtbox_11m.HeaderText = "数字备注1";

            dgvtxtbox_11m.Width = width - 30;
            dgvtxtbox_11m.ReadOnly = true;
            dgvtxtbox_11m.Name = "num_memo1";
            dgvtxtbox_11m.DataPropertyName = "num_memo1";
            dgvtxtbox_11m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_11m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_11m);

            DataGridViewColumn dgvtxtbox_12m = new DataGridViewTextBoxColumn();
            dgvtxtbox_12m.HeaderText = "数字备注2";

            dgvtxtbox_12m.Width = width - 30;
            dgvtxtbox_12m.ReadOnly = true;
            dgvtxtbox_12m.Name = "num_memo2";
            dgvtxtbox_12m.DataPropertyName = "num_memo2";
            dgvtxtbox_12m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_12m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_12m);

            DataGridViewColumn dgvtxtbox_13m = new DataGridViewTextBoxColumn();
            dgvtxtbox_13m.HeaderText = "数字备注3";

            dgvtxtbox_13m.Width = width - 30;
            dgvtxtbox_13m.ReadOnly = true;
            dgvtxtbox_13m.Name = "num_memo3";
            dgvtxtbox_13m.DataPropertyName = "num_memo3";
            dgvtxtbox_13m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox_13m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox_13m);

            // EditPrice and SpecialType are hidden and set only Name, binding and style. Width,
            // read-only and sort mode stay at the DataGridViewTextBoxColumn defaults.
            DataGridViewColumn dgvtxtbox_11 = new DataGridViewTextBoxColumn();
            dgvtxtbox_11.Visible = false;
            dgvtxtbox_11.Name = "EditPrice";
            dgvtxtbox_11.DataPropertyName = "EditPrice";
            dgvtxtbox_11.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvSaleDetail.Columns.Add(dgvtxtbox_11);

            DataGridViewColumn dgvtxtbox1_27m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_27m.HeaderText = "促销类型2";
            dgvtxtbox1_27m.Visible = false;
            dgvtxtbox1_27m.Name = "SpecialType";
            dgvtxtbox1_27m.DataPropertyName = "SpecialType";
            dgvtxtbox1_27m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvSaleDetail.Columns.Add(dgvtxtbox1_27m);

            // From here on every column is hidden: item record, promotion type, size spec,
            // promotion sheet, unit type, round-off amount, salesperson code and name, gift flags,
            // extra attributes and member price. Setting Visible to false keeps them out of the
            // layout while their values stay on each row.
            DataGridViewColumn dgvtxtbox1_1m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_1m.HeaderText = "商品档案信息";
            dgvtxtbox1_1m.Width = 0;

            dgvtxtbox1_1m.Visible = false;
            dgvtxtbox1_1m.ReadOnly = true;
            dgvtxtbox1_1m.Name = "bi_item";
            dgvtxtbox1_1m.DataPropertyName = "bi_item";
            dgvtxtbox1_1m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_1m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_1m);

            DataGridViewColumn dgvtxtbox1_2m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_2m.HeaderText = "促销类型";
            dgvtxtbox1_2m.Width = 0;
            dgvtxtbox1_2m.Visible = false;
            dgvtxtbox1_2m.ReadOnly = true;
            dgvtxtbox1_2m.Name = cs_spec_type;
            dgvtxtbox1_2m.DataPropertyName = cs_spec_type;
            dgvtxtbox1_2m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_2m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_2m);

            DataGridViewColumn dgvtxtbox1_4m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_4m.HeaderText = "规格";
            dgvtxtbox1_4m.Width = 0;
            dgvtxtbox1_4m.Visible = false;
            dgvtxtbox1_4m.ReadOnly = true;

            dgvtxtbox1_4m.Name = "item_size";
            dgvtxtbox1_4m.DataPropertyName = "item_size";
            dgvtxtbox1_4m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_4m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_4m);

            DataGridViewColumn dgvtxtbox1_5m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_5m.HeaderText = "促销单号";
            dgvtxtbox1_5m.Width = 0;
            dgvtxtbox1_5m.Visible = false;
            dgvtxtbox1_5m.ReadOnly = true;
            dgvtxtbox1_5m.Name = "SpecSheet";
            dgvtxtbox1_5m.DataPropertyName = "SpecSheet";
            dgvtxtbox1_5m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_5m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_5m);

            DataGridViewColumn dgvtxtbox1_26m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_26m.HeaderText = "单位类型";
            dgvtxtbox1_26m.Width = 0;
            dgvtxtbox1_26m.Visible = false;
            dgvtxtbox1_26m.ReadOnly = true;
            dgvtxtbox1_26m.Name = "unit_type";
            dgvtxtbox1_26m.DataPropertyName = "unit_type";
            dgvtxtbox1_26m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_26m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_26m);

            // The round-off amount is kept per row but never shown in the grid.
            DataGridViewColumn dgvtxtbox1_46m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_46m.HeaderText = "抹零金额";
            dgvtxtbox1_46m.Width = 0;
            dgvtxtbox1_46m.Visible = false;
            dgvtxtbox1_46m.ReadOnly = true;
            dgvtxtbox1_46m.Name = "round_amt";
            dgvtxtbox1_46m.DataPropertyName = "round_amt";
            dgvtxtbox1_46m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_46m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_46m);

            // Salesperson code and name are both kept hidden on each row.
            DataGridViewColumn dgvtxtbox1_21m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_21m.HeaderText = "营业员";
            dgvtxtbox1_21m.Width = 0;
            dgvtxtbox1_21m.Visible = false;
            dgvtxtbox1_21m.ReadOnly = true;
            dgvtxtbox1_21m.Name = "sale_man";
            dgvtxtbox1_21m.DataPropertyName = "sale_man";
            dgvtxtbox1_21m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_21m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_21m);

            DataGridViewColumn dgvtxtbox1_22m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_22m.HeaderText = "营业员名称";
            dgvtxtbox1_22m.Width = 0;
            dgvtxtbox1_22m.Visible = false;
            dgvtxtbox1_22m.ReadOnly = true;
            dgvtxtbox1_22m.Name = "sale_manname";
            dgvtxtbox1_22m.DataPropertyName = "sale_manname";
            dgvtxtbox1_22m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_22m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_22m);

            // A hidden flag marking the main gift item of a promotion.
            DataGridViewColumn dgvtxtbox1_23m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_23m.HeaderText = "是否是主赠送商品";
            dgvtxtbox1_23m.Width = 0;
            dgvtxtbox1_23m.Visible = false;
            dgvtxtbox1_23m.ReadOnly = true;
            dgvtxtbox1_23m.Name = "is_MasterGive";
            dgvtxtbox1_23m.DataPropertyName = "is_MasterGive";
            dgvtxtbox1_23m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_23m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_23m);

            DataGridViewColumn dgvtxtbox1_231 = new DataGridViewTextBoxColumn();
            dgvtxtbox1_231.HeaderText = "是否是主赠送商品";
            dgvtxtbox1_231.Width = 0;
            dgvtxtbox1_231.Visible = false;
            dgvtxtbox1_231.ReadOnly = true;
            dgvtxtbox1_231.Name = "is_Give";
            dgvtxtbox1_231.DataPropertyName = "is_MasterGive";
            dgvtxtbox1_231.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_231.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_231);

            DataGridViewColumn dgvtxtbox1_24m = new DataGridViewTextBoxColumn();
            dgvtxtbox1_24m.HeaderText = "商品额外属性";
            dgvtxtbox1_24m.Width = 0;
            dgvtxtbox1_24m.Visible = false;
            dgvtxtbox1_24m.ReadOnly = true;
            dgvtxtbox1_24m.Name = "shopAttributeEx";
            dgvtxtbox1_24m.DataPropertyName = "shopAttributeEx";
            dgvtxtbox1_24m.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_24m.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_24m);

            // Member price is the last column and is hidden, so its width of 20 takes no space
            // while Visible stays false.
            DataGridViewColumn dgvtxtbox1_vipprc = new DataGridViewTextBoxColumn();
            dgvtxtbox1_vipprc.HeaderText = "会员价";

            dgvtxtbox1_vipprc.Width = 20;
            dgvtxtbox1_vipprc.Visible = false;
            dgvtxtbox1_vipprc.ReadOnly = true;
            dgvtxtbox1_vipprc.Name = "vip_prc";
            dgvtxtbox1_vipprc.DataPropertyName = "vip_prc";
            dgvtxtbox1_vipprc.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular)
            };
            dgvtxtbox1_vipprc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(dgvtxtbox1_vipprc);
            
            #endregion

            // Called only after every column exists and before any row is created.
            ApplyGridStyle();

            // Adds 50 empty rows up front so the grid shows a full page of blank lines.
            // DataGridView.Rows.Add throws if the grid has no columns or has a DataSource, which
            // is why this comes after the column setup and requires the grid to be unbound here.
            dgvSaleDetail.Rows.Add(50);

            // Splits the member tuple panel into four equal parts, so 800 pixels gives 200 each.
            // Integer division drops any remainder, so up to three pixels at the right stay
            // unused.
            var vipTupleWidth = pnlVipTuple.Width / 4;
            // The chained assignment gives every one of the eight panels on this line the same
            // quarter width.
            pnlVK1.Width = pnlV1.Width = pnlV2.Width = pnlVK2.Width = pnlV4.Width = pnlV3.Width = pnlVK4.Width = pnlVK3.Width = vipTupleWidth;
            // The same quarter width goes to the eight labels on this line, so each label lines up
            // with one quarter of the member row.
            lblV1.Width = lblV2.Width = lblV3.Width = lblV4.Width = lblVipStore.Width = lblVipNo.Width = lblVipName.Width = lblVipIntegral.Width = vipTupleWidth;
        }


    
        /// <summary>
        /// 载入公司信息
        /// </summary>
        private void LoadCompanyInfo()
        {
            // The whole body is guarded. If Image.FromFile or the path building throws, the error
            // is logged instead of aborting form startup, and picLog keeps whatever background
            // image it already had.
            try
            {
                // Only when SysPara.Oem is set is the logo replaced; otherwise the method does
                // nothing.
                if (SysPara.Oem)
                {
                    // The file name is the company's ProName plus .png in the application
                    // directory. For example, a ProName of Shop gives Shop.png under Xml.AppPath.
                    var path = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    // A missing file is not an error: the check skips the load silently.
                    // Image.FromFile keeps the file open for as long as the loaded image is in
                    // use.
                    if (File.Exists(path)) picLog.BackgroundImage = Image.FromFile(path);
                }
            }
            catch (Exception ex)
            {
                // Logging is the only failure handling, so no message reaches the user and startup
                // continues.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Returns true after warning the user when salePrice is below the item's floor for the
        /// given unit type, and false otherwise. Unit type A uses the floor as stored; B scales it
        /// by unit_factor.
        /// </summary>
        private bool IsLowestSalePrice(bi_item item, string unitType, decimal salePrice)
        {
            // Stays 0 for any unitType other than A or B, and a floor of 0 switches off the check
            // below.
            var lowestPrice = 0m;//最低售价 
            // A uses lowsale_prc directly, while B multiplies it by unit_factor. For example,
            // lowsale_prc 2.5 and unit_factor 12 give a floor of 30 for B and 2.5 for A.
            if (unitType == "A")
                lowestPrice = item.lowsale_prc;
            else if (unitType == "B")
                lowestPrice = item.lowsale_prc * item.unit_factor;

            // All three conditions must hold: price below the floor, floor above zero, and
            // item_flag not "03". With a floor of 30, a salePrice of 29.9 returns true, while
            // exactly 30 passes because the comparison is strict. Items flagged "03" are never
            // blocked.
            if (salePrice < lowestPrice && lowestPrice > 0 && item.item_flag != "03")
            {
                // The warning names the item and is shown before returning, so a true result
                // always means the user has already been told.
                MessageBoxEx.Show("商品【" + item.item_name + "】不能低于最低售价！", "", false);
                return true;
            }
            // Reached when the price is at or above the floor, when the floor is zero or negative,
            // and for items whose item_flag is "03".
            return false;
        }
    }
}
