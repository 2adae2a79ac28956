/*
 * Builds the sale-detail grid of the main sales form in code and sizes a block of panels and
 * labels below it. The single method scales the grid's row height by a configured percentage and
 * adds text columns in a fixed order. That makes 44 columns, or 49 when SysPara.Trade is
 * PosTrade.Shoe. It then calls GetGridStyle and SaveGridStyle on the full column set and adds 50
 * blank rows. Most widths come from a thirteenth of the grid's width read at call time. Other code
 * can reach the cells through each column's Name, and through DataPropertyName if the grid is
 * bound.
 */
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Drawing;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools;
using MILELOR.POS.Model;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Meant to run once on a grid with no columns and no data source. A second call would
        /// scale the row height again and add every column a second time under the same names. Its
        /// steps depend on order: the row height is set first, then the columns, then the two style
        /// calls, and the rows come last.
        /// </summary>
        private void InitDataGridStyle()
        {
            // Scales whatever height the row template holds at this moment, treating KBRowPercent
            // as a percentage. For example, a 22-pixel template at 150 gives 22 × 150 × 0.01 = 33.
            // The new height only reaches rows created from the template afterwards, which is why
            // the 50 blank rows are added at the end.
            dgvSaleDetail.RowTemplate.Height = Utils.ToIntEx((decimal)dgvSaleDetail.RowTemplate.Height*SysPara.Instance.setupOpSet.KBRowPercent*(decimal)0.01);
            // Integer division, so a 1300- or 1310-pixel grid both give w = 100. The value is read
            // once, and later resizing of the grid does not change any width set here. With w =
            // 100 and the trade other than shoes, the visible columns come to 19 × w − 120 plus
            // the narrow item_demo column, about 1780 pixels. That is wider than the 1300-pixel
            // grid they sit in.
            int w = dgvSaleDetail.Width / 13;
            // The line-number column gets a fixed 50 pixels whatever the grid width, and it is
            // centred. It stays at index 0 in both trades.
            DataGridViewColumn clmflowid = new DataGridViewTextBoxColumn();
            clmflowid.HeaderText = "序号";
            clmflowid.Width = 50;
            // Read-only cells cannot be typed into from the grid, so any change to a row's values
            // has to come from code setting the cell.
            clmflowid.ReadOnly = true;
            clmflowid.Name = "flow_id";
            // DataPropertyName only matters if the grid is later given a DataSource. The Name set
            // just above is the key that Columns["flow_id"] and Cells["flow_id"] use.
            clmflowid.DataPropertyName = "flow_id";
            // With sorting off, clicking the header does not reorder the rows. The rows therefore
            // stay in the order they were filled.
            clmflowid.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Each column builds its own Font instance at 12 points, regular weight. Every column
            // in this method uses the same face and size.
            clmflowid.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            dgvSaleDetail.Columns.Add(clmflowid);

            // The input-code, barcode and item-number columns each get w + 50, which is 150 pixels
            // when w is 100.
            DataGridViewColumn clmbarcode = new DataGridViewTextBoxColumn();
            clmbarcode.HeaderText = "输入码";
            clmbarcode.Width = w + 50;
            clmbarcode.Name = "barcode";
            clmbarcode.ReadOnly = true;
            clmbarcode.DataPropertyName = "barcode";
            clmbarcode.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmbarcode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmbarcode);

            DataGridViewColumn clmcode = new DataGridViewTextBoxColumn();
            clmcode.HeaderText = "条码";
            clmcode.Width = w + 50;
            clmcode.Name = "codeNew";
            clmcode.ReadOnly = true;
            clmcode.DataPropertyName = "codeNew";
            clmcode.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmcode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmcode);

            // The variable name has no bearing on the column. The grid knows this column only by
            // its Name, subno.
            DataGridViewColumn clmchk_date = new DataGridViewTextBoxColumn();
            clmchk_date.HeaderText = "货号";
            clmchk_date.Width = w + 50;
            clmchk_date.Name = "subno";
            clmchk_date.ReadOnly = true;
            clmchk_date.DataPropertyName = "subno";
            clmchk_date.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmchk_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmchk_date);

            // The item-name column is the widest, at w + 110, which is 210 pixels when w is 100.
            DataGridViewColumn clmitemname = new DataGridViewTextBoxColumn();
            clmitemname.HeaderText = "商品名称";
            clmitemname.Width = w + 110;
            clmitemname.ReadOnly = true;
            clmitemname.DataPropertyName = "item_name";
            clmitemname.Name = "item_name";
            clmitemname.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmitemname.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmitemname);

            // The shoe branch puts six columns between item_name and item_qty: item_color,
            // item_cm, color_id, cm_id, discount and clsName. Every later column therefore sits
            // six places further right in the shoe trade than in the others.
            if (SysPara.Trade == PosTrade.Shoe)
            {
                // Colour and size are shown at w − 50, which is 50 pixels when w is 100. The
                // colour text is right-aligned and the size is centred.
                DataGridViewColumn clmcolornoname = new DataGridViewTextBoxColumn();
                clmcolornoname.HeaderText = "颜色";
                clmcolornoname.Width = w - 50;
                clmcolornoname.ReadOnly = true;
                clmcolornoname.DataPropertyName = "item_color";
                clmcolornoname.Name = "item_color";
                clmcolornoname.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
                clmcolornoname.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(clmcolornoname);

                DataGridViewColumn clmcmname = new DataGridViewTextBoxColumn();
                clmcmname.HeaderText = "尺码";
                clmcmname.Width = w - 50;
                clmcmname.ReadOnly = true;
                clmcmname.DataPropertyName = "item_cm";
                clmcmname.Name = "item_cm";
                clmcmname.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
                clmcmname.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(clmcmname);

                // The colour and size ids are hidden but still given a width. They travel in each
                // row beside the names shown to the cashier.
                DataGridViewColumn colorId = new DataGridViewTextBoxColumn();
                colorId.HeaderText = "颜色ID";
                colorId.Width = w - 50;
                colorId.Visible = false;
                colorId.ReadOnly = true;
                colorId.DataPropertyName = "color_id";
                colorId.Name = "color_id";
                colorId.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
                colorId.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(colorId);

                DataGridViewColumn cmid = new DataGridViewTextBoxColumn();
                cmid.HeaderText = "尺码ID";
                cmid.Width = w - 50;
                cmid.Visible = false;
                cmid.ReadOnly = true;
                cmid.DataPropertyName = "cm_id";
                cmid.Name = "cm_id";
                cmid.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
                cmid.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(cmid);

                // This shoe discount column is named "discount", the same name as the other trades' one
                // further down. Only one of the two branches can run for a given trade, so the
                // name is never added twice.
                DataGridViewColumn discount1 = new DataGridViewTextBoxColumn();
                discount1.HeaderText = "折扣率";
                discount1.Width = w - 50;
                discount1.ReadOnly = true;
                discount1.Name = "discount";
                discount1.DataPropertyName = "discount";
                discount1.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
                discount1.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(discount1);

                // The item-class column exists only in the shoe trade. Columns["clsName"] finds
                // nothing in the other trades.
                DataGridViewColumn clsName = new DataGridViewTextBoxColumn();
                clsName.HeaderText = "商品分类";
                clsName.Width = w - 50;
                clsName.ReadOnly = true;
                clsName.Name = "clsName";
                clsName.DataPropertyName = "clsName";
                clsName.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
                clsName.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(clsName);
            }

            // Quantity sits at index 5 when the trade is not shoes and at index 11 when it is,
            // because of the six shoe columns. Look it up by the name item_qty to get it in either
            // trade.
            DataGridViewColumn clmqty = new DataGridViewTextBoxColumn();
            clmqty.HeaderText = "数量";
            clmqty.Width = w - 50;
            clmqty.ReadOnly = true;
            clmqty.DataPropertyName = "item_qty";
            clmqty.Name = "item_qty";
            clmqty.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmqty.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmqty);

            // The unit is centred, while the quantity and the money columns around it are
            // right-aligned.
            DataGridViewColumn clmunit = new DataGridViewTextBoxColumn();
            clmunit.HeaderText = "单位";
            clmunit.Width = w - 50;
            clmunit.ReadOnly = true;
            clmunit.DataPropertyName = "item_unit";
            clmunit.Name = "item_unit";
            clmunit.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmunit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmunit);

            // The original and current price columns are both w − 30, which is 70 pixels when w is
            // 100.
            DataGridViewColumn clmoriprice = new DataGridViewTextBoxColumn();
            clmoriprice.HeaderText = "原价";
            clmoriprice.Width = w - 30;
            clmoriprice.ReadOnly = true;
            clmoriprice.DataPropertyName = "org_price";
            clmoriprice.Name = "org_price";
            clmoriprice.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmoriprice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmoriprice);

            DataGridViewColumn clmprice = new DataGridViewTextBoxColumn();
            clmprice.HeaderText = "单价";
            clmprice.Width = w - 30;
            clmprice.ReadOnly = true;
            clmprice.DataPropertyName = "sale_price";
            clmprice.Name = "sale_price";
            clmprice.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmprice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmprice);

            // The line subtotal and the promotion text each get the full w.
            DataGridViewColumn clmsubtotal = new DataGridViewTextBoxColumn();
            clmsubtotal.HeaderText = "小计";
            clmsubtotal.Width = w;
            clmsubtotal.ReadOnly = true;
            clmsubtotal.DataPropertyName = "sale_amt";
            clmsubtotal.Name = "sale_amt";
            clmsubtotal.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmsubtotal.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmsubtotal);

            // In the trade other than shoes, this column is at index 10 and the hidden discount
            // column follows at index 11. In the shoe trade it is at index 16.
            DataGridViewColumn clmpromoinfo = new DataGridViewTextBoxColumn();
            clmpromoinfo.HeaderText = "促销信息";
            clmpromoinfo.Width = w;
            clmpromoinfo.ReadOnly = true;
            clmpromoinfo.DataPropertyName = "discount_info";
            clmpromoinfo.Name = "discount_info";
            clmpromoinfo.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmpromoinfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmpromoinfo);

            //服装折扣率字段
            if (SysPara.Trade != PosTrade.Shoe)
            {
                // The discount column of the trades other than shoes (a new line, and the
                // supermarket's and retail's price changes, write its rate) is named "discount"
                // like the shoe one, but it is hidden and sits after the promotion column. Code
                // that finds it by name works in every trade; code that finds it by index does not.
                DataGridViewColumn discount = new DataGridViewTextBoxColumn();
                discount.HeaderText = "折扣率";
                discount.Visible = false;
                discount.Width = w - 50;
                discount.ReadOnly = true;
                discount.Name = "discount";
                discount.DataPropertyName = "discount";
                discount.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
                discount.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSaleDetail.Columns.Add(discount);
            }

            // The header text carries a keyboard shortcut label, but the cell itself is read-only
            // like the others.
            DataGridViewColumn clmmemo = new DataGridViewTextBoxColumn();
            clmmemo.HeaderText = "备注 (Ctrl+M)";
            clmmemo.Width = w - 30;
            clmmemo.ReadOnly = true;
            clmmemo.Name = "memo";
            clmmemo.DataPropertyName = "memo";
            clmmemo.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmmemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmmemo);

            // memo and item_memo are separate columns with separate names, although their headers
            // are close.
            DataGridViewColumn imemo = new DataGridViewTextBoxColumn();
            imemo.HeaderText = "备注";
            imemo.Width = w - 30;
            imemo.ReadOnly = true;
            imemo.Name = "item_memo";
            imemo.DataPropertyName = "item_memo";
            imemo.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            imemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(imemo);

            // Three string memo columns come first, then three numeric ones. The numeric memos are
            // left-aligned like text, not right-aligned like the quantities and amounts.
            DataGridViewColumn itemdemo1 = new DataGridViewTextBoxColumn();
            itemdemo1.HeaderText = "字符备注1";
            itemdemo1.Width = w - 30;
            itemdemo1.ReadOnly = true;
            itemdemo1.Name = "str_memo1";
            itemdemo1.DataPropertyName = "str_memo1";
            itemdemo1.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            itemdemo1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(itemdemo1);

            DataGridViewColumn itemdemo2 = new DataGridViewTextBoxColumn();
            itemdemo2.HeaderText = "字符备注2";
            itemdemo2.Width = w - 30;
            itemdemo2.ReadOnly = true;
            itemdemo2.Name = "str_memo2";
            itemdemo2.DataPropertyName = "str_memo2";
            itemdemo2.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            itemdemo2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(itemdemo2);

            DataGridViewColumn itemdemo3 = new DataGridViewTextBoxColumn();
            itemdemo3.HeaderText = "字符备注3";
            itemdemo3.Width = w - 30;
            itemdemo3.ReadOnly = true;
            itemdemo3.Name = "str_memo3";
            itemdemo3.DataPropertyName = "str_memo3";
            itemdemo3.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            itemdemo3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(itemdemo3);

            // The variable names do not follow the column order. The columns are added as
            // num_memo1, num_memo2 and num_memo3, in that order.
            DataGridViewColumn itemdemo22 = new DataGridViewTextBoxColumn();
            itemdemo22.HeaderText = "数字备注1";
            itemdemo22.Width = w - 30;
            itemdemo22.ReadOnly = true;
            itemdemo22.Name = "num_memo1";
            itemdemo22.DataPropertyName = "num_memo1";
            itemdemo22.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            itemdemo22.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(itemdemo22);

            DataGridViewColumn itemdemo21 = new DataGridViewTextBoxColumn();
            itemdemo21.HeaderText = "数字备注2";
            itemdemo21.Width = w - 30;
            itemdemo21.ReadOnly = true;
            itemdemo21.Name = "num_memo2";
            itemdemo21.DataPropertyName = "num_memo2";
            itemdemo21.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            itemdemo21.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(itemdemo21);

            DataGridViewColumn itemdemo13 = new DataGridViewTextBoxColumn();
            itemdemo13.HeaderText = "数字备注3";
            itemdemo13.Width = w - 30;
            itemdemo13.ReadOnly = true;
            itemdemo13.Name = "num_memo3";
            itemdemo13.DataPropertyName = "num_memo3";
            itemdemo13.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            itemdemo13.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(itemdemo13);

            // EditPrice is hidden and has no header text. It is the one column besides SpecialType
            // that keeps the default sort mode and is not set read-only, which has no visible
            // effect while it stays hidden.
            DataGridViewColumn clmeditprice = new DataGridViewTextBoxColumn();
            clmeditprice.Visible = false;
            clmeditprice.Name = "EditPrice";
            clmeditprice.DataPropertyName = "EditPrice";
            clmeditprice.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            dgvSaleDetail.Columns.Add(clmeditprice);

            // SpecialType is a separate column from the hidden SpecType one further down. Each
            // name addresses its own cell.
            DataGridViewColumn clmspecialtype = new DataGridViewTextBoxColumn();
            clmspecialtype.Visible = false;
            clmspecialtype.Name = "SpecialType";
            clmspecialtype.DataPropertyName = "SpecialType";
            clmspecialtype.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            dgvSaleDetail.Columns.Add(clmspecialtype);

            // The columns from here to the is-scan-amount column are hidden, at the least width a
            // column takes (the zero width asked for is that minimum under .NET). They
            // carry item, promotion, rounding, salesperson, authoriser and barcode-kind values
            // along with each row, for use by other code.
            DataGridViewColumn column27 = new DataGridViewTextBoxColumn();
            column27.HeaderText = "商品档案信息";
            column27.Width = column27.MinimumWidth;
            column27.Visible = false;
            column27.ReadOnly = true;
            column27.Name = "bi_item";
            column27.DataPropertyName = "bi_item";
            column27.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column27.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column27);


            // The promotion type and the promotion sheet number are stored per row in separate
            // hidden columns.
            DataGridViewColumn column28 = new DataGridViewTextBoxColumn();
            column28.HeaderText = "促销类型";
            column28.Width = column28.MinimumWidth;
            column28.Visible = false;
            column28.ReadOnly = true;
            column28.Name = "SpecType";
            column28.DataPropertyName = "SpecType";
            column28.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column28.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column28);

            DataGridViewColumn column29 = new DataGridViewTextBoxColumn();
            column29.HeaderText = "规格";
            column29.Width = column29.MinimumWidth;
            column29.Visible = false;
            column29.ReadOnly = true;
            column29.Name = "item_size";
            column29.DataPropertyName = "item_size";
            column29.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column29.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column29);

            DataGridViewColumn column30 = new DataGridViewTextBoxColumn();
            column30.HeaderText = "促销单号";
            column30.Width = column30.MinimumWidth;
            column30.Visible = false;
            column30.ReadOnly = true;
            column30.Name = "SpecSheet";
            column30.DataPropertyName = "SpecSheet";
            column30.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column30.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column30);
            
            DataGridViewColumn column31 = new DataGridViewTextBoxColumn();            
            column31.HeaderText = "单位类型";
            column31.Width = column31.MinimumWidth;
            column31.Visible = false;
            column31.ReadOnly = true;
            column31.Name = "unit_type";
            column31.DataPropertyName = "unit_type";
            column31.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column31.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column31);

            // round_amt holds a per-row amount in a hidden column, so it never shows in the grid.
            DataGridViewColumn column34 = new DataGridViewTextBoxColumn();
            column34.HeaderText = "抹零金额";
            column34.Width = column34.MinimumWidth;
            column34.Visible = false;
            column34.ReadOnly = true;
            column34.Name = "round_amt";
            column34.DataPropertyName = "round_amt";
            column34.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column34.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column34);

            // The salesperson's id and name are kept side by side in two hidden columns.
            DataGridViewColumn column38 = new DataGridViewTextBoxColumn();
            column38.HeaderText = "营业员编号";
            column38.Width = column38.MinimumWidth;
            column38.Visible = false;
            column38.ReadOnly = true;
            column38.Name = "sale_man";
            column38.DataPropertyName = "sale_man";
            column38.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column38.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column38);

            DataGridViewColumn column39 = new DataGridViewTextBoxColumn();
            column39.HeaderText = "营业员名称";
            column39.Width = column39.MinimumWidth;
            column39.Visible = false;
            column39.ReadOnly = true;
            column39.Name = "sale_manname";
            column39.DataPropertyName = "sale_manname";
            column39.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column39.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column39);

            DataGridViewColumn column40 = new DataGridViewTextBoxColumn();
            column40.HeaderText = "商品额外属性";
            column40.Width = column40.MinimumWidth;
            column40.Visible = false;
            column40.ReadOnly = true;
            column40.Name = "shopAttributeEx";
            column40.DataPropertyName = "shopAttributeEx";
            column40.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column40.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column40);

            // is_MasterGive is a hidden per-row column.
            DataGridViewColumn column41 = new DataGridViewTextBoxColumn();
            column41.HeaderText = "是否是主赠送商品";
            column41.Width = column41.MinimumWidth;
            column41.Visible = false;
            column41.ReadOnly = true;
            column41.Name = "is_MasterGive";
            column41.DataPropertyName = "is_MasterGive";
            column41.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column41.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column41);

            DataGridViewColumn column42 = new DataGridViewTextBoxColumn();
            column42.HeaderText = "是否是主赠送商品";
            column42.Width = column42.MinimumWidth;
            column42.Visible = false;
            column42.ReadOnly = true;
            column42.Name = "is_Give";
            column42.DataPropertyName = "is_MasterGive";
            column42.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column42.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column42);

            // power_id is stored hidden with each row.
            DataGridViewColumn column43 = new DataGridViewTextBoxColumn();
            column43.HeaderText = "授权人ID";
            column43.Width = column43.MinimumWidth;
            column43.Visible = false;
            column43.ReadOnly = true;
            column43.Name = "power_id";
            column43.DataPropertyName = "power_id";
            column43.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column43.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column43);

            DataGridViewColumn column44 = new DataGridViewTextBoxColumn();
            column44.HeaderText = "扫描商品";
            column44.Width = column44.MinimumWidth;
            column44.Visible = false;
            column44.ReadOnly = true;
            column44.Name = "scanshop";
            column44.DataPropertyName = "scanshop";
            column44.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column44.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column44);

            // isEighteen and IsScanAmt are the last two hidden columns of this run. They hold
            // per-row values kept for other code, as their headers indicate.
            DataGridViewColumn column45 = new DataGridViewTextBoxColumn();
            column45.HeaderText = "是否18位条码";
            column45.Width = column45.MinimumWidth;
            column45.Visible = false;
            column45.ReadOnly = true;
            column45.Name = "isEighteen";
            column45.DataPropertyName = "isEighteen";
            column45.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column45.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column45);

            DataGridViewColumn column48 = new DataGridViewTextBoxColumn();
            column48.HeaderText = "是否13位金额条码";
            column48.Width = column48.MinimumWidth;
            column48.Visible = false;
            column48.ReadOnly = true;
            column48.Name = "IsScanAmt";
            column48.DataPropertyName = "IsScanAmt";
            column48.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column48.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(column48);

            // Unlike the run of columns above it, item_demo is not set hidden. It is added visible
            // at the minimum column width, 5 pixels by default.
            DataGridViewColumn column49 = new DataGridViewTextBoxColumn();
            column49.HeaderText = "单品备注";
            column49.Width = column49.MinimumWidth;
            column49.ReadOnly = true;
            column49.Name = "item_demo";
            column49.DataPropertyName = "item_demo";
            column49.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            column49.SortMode = DataGridViewColumnSortMode.NotSortable;

            dgvSaleDetail.Columns.Add(column49);

            // The shelf-life column is visible at w − 30 and placed after all the hidden columns.
            // It is the last column the cashier can see.
            DataGridViewColumn clmValidDays = new DataGridViewTextBoxColumn();
            clmValidDays.HeaderText = "保质期(天)";
            clmValidDays.Width = w - 30;
            clmValidDays.ReadOnly = true;
            clmValidDays.Name = "valid_days";
            clmValidDays.DataPropertyName = "valid_days";
            clmValidDays.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmValidDays.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmValidDays);


            // The pack quantity, stock quantity, surcharge and discount-code columns are hidden
            // but keep a w − 30 width. Setting Visible to true is enough to show them at a usable
            // size.
            DataGridViewColumn clmPackQty = new DataGridViewTextBoxColumn();
            clmPackQty.HeaderText = "包装数量";
            clmPackQty.Width = w - 30;
            clmPackQty.Visible = false;
            clmPackQty.ReadOnly = true;
            clmPackQty.Name = "pack_qty";
            clmPackQty.DataPropertyName = "pack_qty";
            clmPackQty.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmPackQty.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmPackQty);

            DataGridViewColumn clmStockQty = new DataGridViewTextBoxColumn();
            clmStockQty.HeaderText = "库存数量";
            clmStockQty.Width = w - 30;
            clmStockQty.Visible = false;
            clmStockQty.ReadOnly = true;
            clmStockQty.Name = "stock_qty";
            clmStockQty.DataPropertyName = "stock_qty";
            clmStockQty.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmStockQty.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmStockQty);

            DataGridViewColumn clmaddamt = new DataGridViewTextBoxColumn();
            clmaddamt.HeaderText = "加价";
            clmaddamt.Width = w - 30;
            clmaddamt.Visible = false;
            clmaddamt.ReadOnly = true;
            clmaddamt.Name = "add_amt";
            clmaddamt.DataPropertyName = "add_amt";
            clmaddamt.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            clmaddamt.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(clmaddamt);

            DataGridViewColumn zk_barcode_CLM = new DataGridViewTextBoxColumn();
            zk_barcode_CLM.HeaderText = "折扣码";
            zk_barcode_CLM.Width = w - 30;
            zk_barcode_CLM.Visible = false;
            zk_barcode_CLM.ReadOnly = true;
            zk_barcode_CLM.Name = "zk_barcode";
            zk_barcode_CLM.DataPropertyName = "zk_barcode";
            zk_barcode_CLM.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            zk_barcode_CLM.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(zk_barcode_CLM);

            // Its header describes it as keeping the price before the discount-code discount is
            // stacked. It sits right after zk_barcode as the last of all columns.
            DataGridViewColumn zk_salePrc_CLM = new DataGridViewTextBoxColumn();
            zk_salePrc_CLM.HeaderText = "折扣码折上折保留未折扣时的价格";
            zk_salePrc_CLM.Width = w - 30;
            zk_salePrc_CLM.Visible = false;
            zk_salePrc_CLM.ReadOnly = true;
            zk_salePrc_CLM.Name = "zk_salePrc";
            zk_salePrc_CLM.DataPropertyName = "zk_salePrc";
            zk_salePrc_CLM.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight, Font = new Font("微软雅黑", 12, System.Drawing.FontStyle.Regular) };
            zk_salePrc_CLM.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvSaleDetail.Columns.Add(zk_salePrc_CLM);

            // Both calls run once every column for the current trade exists and before any row has
            // been added. They therefore see the final column set, including the shoe-only or the
            // non-shoe discount column.
            GetGridStyle();
            SaveGridStyle();

            // The blank rows take their height from the row template scaled at the top of the
            // method.
            for (int i = 0; i < 50; i++)         //默认50行空行
            {
                // Adding rows this way only works while the grid has no DataSource, because a
                // bound grid refuses Rows.Add. Each call appends one row with empty cells under
                // every column, the hidden ones included.
                dgvSaleDetail.Rows.Add();
            }

            // Integer quarter of panelLine12's width. For example, 402 pixels gives 100 and drops
            // the remainder.
            var ww = panelLine12.Width / 4;
            // Chained assignment gives all eight panels the same quarter width, ww.
            panelLine2.Width = panelLine13.Width = panelLine14.Width = panelLine15.Width = panelLine16.Width = panelLine17.Width = panelLine18.Width = panelLine19.Width = ww;
            // The eight labels, including the four member-info labels, get the same quarter width
            // as the panels.
            label26.Width = label7.Width = label8.Width = label16.Width = lblVipStore.Width = lblVipNo.Width = lblvipName.Width = lblVipIntegral.Width = ww;
        }
    }
}
