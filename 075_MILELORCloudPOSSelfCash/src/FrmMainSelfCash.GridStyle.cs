/*
 * Builds the sale detail grid's columns, and lays out one button per bag item on pnlBags; pressing
 * a button adds that item to the sale. RestButtonLocation first removes the old buttons and
 * fetches the bag items. GetItemAddNum then sets the row and column counts and the shared button
 * size fields iWeight and iHeight. GetCtrlPoint turns those into positions. Each button stores its
 * bi_item in Tag, and button_Click reads it back for AddDataGridRow. InitDataGridStyle appends
 * columns without clearing existing ones, so each call adds a full set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 收银功能菜单主画面:
    /// 包括菜单区，销售明细 ，营业员，办理业务栏
    /// </summary>
    public partial class FrmMainSelfCash : FrmBase
    {
        /// <summary>
        /// 初始化销售明细列表的列
        /// </summary>
        private void InitDataGridStyle()
        {
            // Most visible column widths are derived from one eighth of the grid width, then
            // widened or narrowed by a fixed amount. Example: a 960 wide grid gives iWidth = 120,
            // so the item name column is 190 and the quantity column is 120. A width below a
            // column's minimum (a grid narrower than 440 for iWidth - 50) is the minimum, as .NET
            // makes it (Mono refuses it).
            int iWidth = dgvSaleDetail.Width / 8;
            //序号
            DataGridViewColumn xh = new DataGridViewTextBoxColumn();
            xh.HeaderText = "序号";
            // The sequence column keeps a fixed width of 50 whatever the grid width, unlike the
            // columns derived from iWidth.
            xh.Width = 50;
            xh.ReadOnly = true;
            // Name is the key for Columns["..."] and Cells["..."] lookups, and DataPropertyName is
            // the property of the bound row that fills the cell; most columns here use the same
            // string for both.
            xh.Name = "flow_id";
            xh.DataPropertyName = "flow_id";
            // NotSortable means a header click never reorders rows, so row positions follow the
            // bound list.
            xh.SortMode = DataGridViewColumnSortMode.NotSortable;
            // This is the only column aligned MiddleCenter; every other column uses MiddleLeft.
            // Each column gets its own new cell style and Font, so changing one column's style
            // leaves the others alone.
            xh.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            this.dgvSaleDetail.Columns.Add(xh);
            //条码 barcode
            DataGridViewColumn barcode = new DataGridViewTextBoxColumn();
            barcode.HeaderText = "输入码";
            // At a 960 wide grid this is 170, even though the column starts hidden.
            barcode.Width = iWidth + 50;
            barcode.Name = "barcode";
            barcode.ReadOnly = true;
            // A hidden column still holds the bound value, so code can read a row's barcode that
            // the cashier never sees.
            barcode.Visible = false;
            barcode.DataPropertyName = "barcode";
            barcode.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            barcode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(barcode);
            //条码  codeNew
            DataGridViewColumn codeNew = new DataGridViewTextBoxColumn();
            // Of the three code columns (barcode, codeNew, subno), only this one is visible, under
            // the header 条码.
            codeNew.HeaderText = "条码";
            codeNew.Width = iWidth + 50;
            codeNew.Name = "codeNew";
            codeNew.ReadOnly = true;
            codeNew.DataPropertyName = "codeNew";
            codeNew.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            codeNew.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(codeNew);       
            //货号
            DataGridViewColumn subno = new DataGridViewTextBoxColumn();
            subno.HeaderText = "货号";
            subno.Width = iWidth + 50;
            subno.Name = "subno";
            subno.ReadOnly = true;
            subno.DataPropertyName = "subno";
            subno.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            subno.SortMode = DataGridViewColumnSortMode.NotSortable;
            subno.Visible = false;
            this.dgvSaleDetail.Columns.Add(subno);
            //商品名称
            DataGridViewColumn name = new DataGridViewTextBoxColumn();
            name.HeaderText = "商品名称";
            // This is the widest derived column, iWidth + 70.
            name.Width = iWidth + 70;
            name.ReadOnly = true;
            name.DataPropertyName = "item_name";
            name.Name = "item_name";
            name.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(name);
            //尺码  颜色
            if (SysPara.Trade == PosTrade.CLOTHING)
            {
                //颜色
                DataGridViewColumn color_name = new DataGridViewTextBoxColumn();
                // Only the CLOTHING trade gets these six columns, placed between item_name and
                // item_qty. Four are visible (color, size, discount rate, category) and the two
                // ids are hidden. Because they are inserted here, every later column's index is
                // six higher in this trade, and only the Names stay the same across trades.
                color_name.HeaderText = "颜色";
                color_name.Width = Math.Max(color_name.MinimumWidth, iWidth - 50);
                color_name.ReadOnly = true;
                // Lookups use the Name item_color, not the variable name color_name; the size
                // column below likewise uses item_cm.
                color_name.DataPropertyName = "item_color";
                color_name.Name = "item_color";
                color_name.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
                color_name.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvSaleDetail.Columns.Add(color_name);


                //尺码
                DataGridViewColumn cm_name = new DataGridViewTextBoxColumn();
                cm_name.HeaderText = "尺码";
                cm_name.Width = Math.Max(cm_name.MinimumWidth, iWidth - 50);
                cm_name.ReadOnly = true;
                cm_name.DataPropertyName = "item_cm";
                cm_name.Name = "item_cm";
                cm_name.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
                cm_name.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvSaleDetail.Columns.Add(cm_name);

                //颜色  color_id 
                DataGridViewColumn color_id = new DataGridViewTextBoxColumn();
                color_id.HeaderText = "颜色ID";
                // The colour and size ids travel hidden with each row, next to the visible names
                // bound from item_color and item_cm.
                color_id.Width = Math.Max(color_id.MinimumWidth, iWidth - 50);
                color_id.Visible = false;
                color_id.ReadOnly = true;
                color_id.DataPropertyName = "color_id";
                color_id.Name = "color_id";
                color_id.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
                color_id.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvSaleDetail.Columns.Add(color_id);


                // 尺码cm_id

                DataGridViewColumn cm_id = new DataGridViewTextBoxColumn();
                cm_id.HeaderText = "尺码ID";
                cm_id.Width = Math.Max(cm_id.MinimumWidth, iWidth - 50);
                cm_id.Visible = false;
                cm_id.ReadOnly = true;
                cm_id.DataPropertyName = "cm_id";
                cm_id.Name = "cm_id";
                cm_id.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
                cm_id.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvSaleDetail.Columns.Add(cm_id);


                //折扣discount
                DataGridViewColumn discont = new DataGridViewTextBoxColumn();
                // This discount column is visible. The WINERY branch adds a hidden column with the
                // same Name, and a single value of SysPara.Trade can match only one of the two
                // trades, so at most one discount column is added.
                discont.HeaderText = "折扣率";
                discont.Width = Math.Max(discont.MinimumWidth, iWidth - 50);
                discont.ReadOnly = true;
                discont.Name = "discount";
                discont.DataPropertyName = "discount";
                discont.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
                discont.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvSaleDetail.Columns.Add(discont);

                //商品分类
                DataGridViewColumn clsName = new DataGridViewTextBoxColumn();
                clsName.HeaderText = "商品分类";
                clsName.Width = Math.Max(clsName.MinimumWidth, iWidth - 50);
                clsName.ReadOnly = true;
                clsName.Name = "clsName";
                clsName.DataPropertyName = "clsName";
                clsName.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
                clsName.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvSaleDetail.Columns.Add(clsName);
            }
            //数量
            DataGridViewColumn qty = new DataGridViewTextBoxColumn();
            qty.HeaderText = "数量";
            // Quantity, original price, price and subtotal all take exactly iWidth, which is 120
            // at a 960 wide grid.
            qty.Width = iWidth;
            qty.ReadOnly = true;
            qty.DataPropertyName = "item_qty";
            qty.Name = "item_qty";
            qty.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            qty.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(qty);
            //单位
            DataGridViewColumn unit = new DataGridViewTextBoxColumn();
            unit.HeaderText = "单位";
            unit.Width = Math.Max(unit.MinimumWidth, iWidth - 50);
            unit.ReadOnly = true;
            // Unit starts hidden, but its width is still derived so it has a sensible size if it
            // is shown.
            unit.Visible = false;
            unit.DataPropertyName = "item_unit";
            unit.Name = "item_unit";
            unit.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            unit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(unit);
            //原价
            DataGridViewColumn org_price = new DataGridViewTextBoxColumn();
            org_price.HeaderText = "原价";
            // The original price and the sale price sit side by side, bound to org_price and
            // sale_price.
            org_price.Width = iWidth;
            org_price.ReadOnly = true;
            org_price.DataPropertyName = "org_price";
            org_price.Name = "org_price";
            org_price.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            org_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(org_price);
            //单价
            DataGridViewColumn price = new DataGridViewTextBoxColumn();
            price.HeaderText = "单价";
            price.Width = iWidth;
            price.ReadOnly = true;
            price.DataPropertyName = "sale_price";
            price.Name = "sale_price";
            price.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            price.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(price);
            //金额
            DataGridViewColumn amt = new DataGridViewTextBoxColumn();
            // The header reads 小计 while the column binds sale_amt.
            amt.HeaderText = "小计";
            amt.Width = iWidth;
            amt.ReadOnly = true;
            amt.DataPropertyName = "sale_amt";
            amt.Name = "sale_amt";
            amt.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(amt);
            //促销信息
            DataGridViewColumn ratio = new DataGridViewTextBoxColumn();
            ratio.HeaderText = "促销信息";
            ratio.Width = iWidth;
            ratio.ReadOnly = true;
            // Promotion text is carried per row but hidden.
            ratio.Visible = false;
            ratio.DataPropertyName = "discount_info";
            ratio.Name = "discount_info";
            ratio.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            ratio.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ratio);


            // The WINERY trade adds only a hidden discount column, between discount_info and memo.
            // In that trade, every later column's index is one higher.
            if (SysPara.Trade == PosTrade.WINERY)
            {
                DataGridViewColumn discount = new DataGridViewTextBoxColumn();
                discount.HeaderText = "折扣率";
                discount.Visible = false;
                discount.Width = Math.Max(discount.MinimumWidth, iWidth - 50);
                discount.ReadOnly = true;
                discount.Name = "discount";
                discount.DataPropertyName = "discount";
                discount.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
                discount.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvSaleDetail.Columns.Add(discount);
            }
            //备注
            DataGridViewColumn memo = new DataGridViewTextBoxColumn();
            // The header names the Ctrl+M shortcut, but the column starts hidden. Its width is
            // iWidth - 30, which is 90 at a 960 wide grid.
            memo.HeaderText = "备注 (Ctrl+M)";
            memo.Width = Math.Max(memo.MinimumWidth, iWidth - 30);
            memo.ReadOnly = true;
            memo.Name = "memo";
            memo.DataPropertyName = "memo";
            memo.Visible = false;
            memo.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            memo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(memo);

            //是否修改价格
            DataGridViewColumn edit = new DataGridViewTextBoxColumn();
            // Only Visible, the names and the cell style are set here; header, width, read-only
            // and sort mode keep the column defaults. The same holds for SpecialType below.
            edit.Visible = false;
            edit.Name = "EditPrice";
            edit.DataPropertyName = "EditPrice";
            edit.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            //控制添加新列(内容为列Index值)
            this.dgvSaleDetail.Columns.Add(edit);
            // 商品信息是否来自特殊类型
            //  0:不是特殊商品  1：套装   2： 组合
            DataGridViewColumn suit = new DataGridViewTextBoxColumn();
            suit.Visible = false;
            suit.Name = "SpecialType";
            suit.DataPropertyName = "SpecialType";
            suit.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            //控制添加新列(内容为列Index值)
            this.dgvSaleDetail.Columns.Add(suit);

            // 商品档案信息对象
            DataGridViewColumn bi_item = new DataGridViewTextBoxColumn();
            // A text box column's cell can hold any value, so this hidden column can carry the
            // row's item record object.
            bi_item.HeaderText = "商品档案信息";
            // These columns are hidden and exist only so that each row carries the data. Their
            // width is the minimum, which is what .NET makes of a width of 0 (Mono refuses it).
            bi_item.Width = bi_item.MinimumWidth;
            bi_item.Visible = false;
            bi_item.ReadOnly = true;
            bi_item.Name = "bi_item";
            bi_item.DataPropertyName = "bi_item";
            bi_item.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            bi_item.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(bi_item);
            // 商品所属于的促销类型
            DataGridViewColumn SpecType = new DataGridViewTextBoxColumn();
            SpecType.HeaderText = "促销类型";
            SpecType.Width = SpecType.MinimumWidth;
            SpecType.Visible = false;
            SpecType.ReadOnly = true;
            SpecType.Name = "SpecType";
            SpecType.DataPropertyName = "SpecType";
            SpecType.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            SpecType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(SpecType);
            // 规格
            DataGridViewColumn item_size = new DataGridViewTextBoxColumn();
            item_size.HeaderText = "规格";
            item_size.Width = item_size.MinimumWidth;
            item_size.Visible = false;
            item_size.ReadOnly = true;
            item_size.Name = "item_size";
            item_size.DataPropertyName = "item_size";
            item_size.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            item_size.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(item_size);
            // 多档促销ID
            DataGridViewColumn SpecSheet = new DataGridViewTextBoxColumn();
            SpecSheet.HeaderText = "促销单号";
            SpecSheet.Width = SpecSheet.MinimumWidth;
            SpecSheet.Visible = false;
            SpecSheet.ReadOnly = true;
            SpecSheet.Name = "SpecSheet";
            SpecSheet.DataPropertyName = "SpecSheet";
            SpecSheet.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            SpecSheet.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(SpecSheet);
            // 单位类型
            DataGridViewColumn UnitType = new DataGridViewTextBoxColumn();
            UnitType.HeaderText = "单位类型";
            UnitType.Width = UnitType.MinimumWidth;
            UnitType.Visible = false;
            UnitType.ReadOnly = true;
            UnitType.Name = "unit_type";
            UnitType.DataPropertyName = "unit_type";
            UnitType.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            UnitType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(UnitType);
            // 抹零金额
            DataGridViewColumn RoundAmt = new DataGridViewTextBoxColumn();
            RoundAmt.HeaderText = "抹零金额";
            RoundAmt.Width = RoundAmt.MinimumWidth;
            RoundAmt.Visible = false;
            RoundAmt.ReadOnly = true;
            RoundAmt.Name = "round_amt";
            RoundAmt.DataPropertyName = "round_amt";
            RoundAmt.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            RoundAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(RoundAmt);
            //  销售单内营业员编号
            DataGridViewColumn SaleMan = new DataGridViewTextBoxColumn();
            // The salesperson number and name are stored per row, so each line of the sale can
            // carry its own salesperson.
            SaleMan.HeaderText = "营业员编号";
            SaleMan.Width = SaleMan.MinimumWidth;
            SaleMan.Visible = false;
            SaleMan.ReadOnly = true;
            SaleMan.Name = "sale_man";
            SaleMan.DataPropertyName = "sale_man";
            SaleMan.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            SaleMan.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(SaleMan);
            //  销售单内营业员名称
            DataGridViewColumn SaleManName = new DataGridViewTextBoxColumn();
            SaleManName.HeaderText = "营业员名称";
            SaleManName.Width = SaleManName.MinimumWidth;
            SaleManName.Visible = false;
            SaleManName.ReadOnly = true;
            SaleManName.Name = "sale_manname";
            SaleManName.DataPropertyName = "sale_manname";
            SaleManName.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            SaleManName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(SaleManName);
            //传递商品扩展属性
            DataGridViewColumn shopAttributeEx = new DataGridViewTextBoxColumn();
            shopAttributeEx.HeaderText = "商品额外属性";
            shopAttributeEx.Width = shopAttributeEx.MinimumWidth;
            shopAttributeEx.Visible = false;
            shopAttributeEx.ReadOnly = true;
            shopAttributeEx.Name = "shopAttributeEx";
            shopAttributeEx.DataPropertyName = "shopAttributeEx";
            shopAttributeEx.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            shopAttributeEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(shopAttributeEx);
            //是否是主赠送商品
            DataGridViewColumn is_Give = new DataGridViewTextBoxColumn();
            // Code finds this column by its Name, is_MasterGive, not by the variable name is_Give.
            is_Give.HeaderText = "是否是主赠送商品";
            is_Give.Width = is_Give.MinimumWidth;
            is_Give.Visible = false;
            is_Give.ReadOnly = true;
            is_Give.Name = "is_MasterGive";
            is_Give.DataPropertyName = "is_MasterGive";
            is_Give.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            is_Give.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(is_Give);
            //是否是赠送商品
            DataGridViewColumn is_Mgive = new DataGridViewTextBoxColumn();
            is_Mgive.HeaderText = "是否是主赠送商品";
            is_Mgive.Width = is_Mgive.MinimumWidth;
            is_Mgive.Visible = false;
            is_Mgive.ReadOnly = true;
            is_Mgive.Name = "is_Give";
            is_Mgive.DataPropertyName = "is_MasterGive";
            is_Mgive.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            is_Mgive.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(is_Mgive);

            #region OnLy授权
            //授权人ID：默认也是商品属性
            DataGridViewColumn power_id = new DataGridViewTextBoxColumn();
            // The authorising person's id is kept per row in a hidden column, like the item
            // attributes around it.
            power_id.HeaderText = "授权人ID";
            power_id.Width = power_id.MinimumWidth;
            power_id.Visible = false;
            power_id.ReadOnly = true;
            power_id.Name = "power_id";
            power_id.DataPropertyName = "power_id";
            power_id.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            power_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(power_id);

            #endregion

            // 添加扫描的商品项，原样显示出来
            DataGridViewColumn scanshop = new DataGridViewTextBoxColumn();
            // The scanned input is kept per row as it was entered.
            scanshop.HeaderText = "扫描商品";
            scanshop.Width = scanshop.MinimumWidth;
            scanshop.Visible = false;
            scanshop.ReadOnly = true;
            scanshop.Name = "scanshop";
            scanshop.DataPropertyName = "scanshop";
            scanshop.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            scanshop.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(scanshop);
            // 是否18位条码
            DataGridViewColumn isEighteen = new DataGridViewTextBoxColumn();
            // A hidden per-row marker for whether the scanned barcode was an 18-digit one.
            isEighteen.HeaderText = "是否18位条码";
            isEighteen.Width = isEighteen.MinimumWidth;
            isEighteen.Visible = false;
            isEighteen.ReadOnly = true;
            isEighteen.Name = "isEighteen";
            isEighteen.DataPropertyName = "isEighteen";
            isEighteen.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleLeft, Font = new Font("微软雅黑", 12, FontStyle.Regular) };
            isEighteen.SortMode = DataGridViewColumnSortMode.NotSortable;
            // This is the last column. The method adds 28 columns in most trades, 34 in CLOTHING
            // and 29 in WINERY, counting the hidden ones.
            this.dgvSaleDetail.Columns.Add(isEighteen);
        }

        /// <summary>
        /// 根据数量重绘按钮的大小和位置
        /// 自动调整  默认高度75
        /// </summary>
        private void RestButtonLocation(string sWhere = "")
        {
            // 按钮顶部偏移
            int iTop = 60;
            // Old buttons are cleared before the new ones are added, so repeated calls never stack
            // duplicate bag buttons. They are disposed first, since Clear only removes the buttons
            // from the panel.
            for (int k = pnlBags.Controls.Count - 1; k >= 0; k--)
            {
                pnlBags.Controls[k].Dispose();
            }
            pnlBags.Controls.Clear();
            // 查询条件
            itemParam = new bi_itemparam() { pageIndex = 1, queryType = queryType, isBags = true };
            // 绑定数据

            List<bi_item> lstBags = bizItemInfo.BindItemData(itemParam, 0);
            // 如果没有数据则退出
            if (lstBags == null) { return; }

            // 计算每行存放的按钮数
            int iRow = 0;
            // Reaching here means the query returned a list. A null result returns early and
            // leaves the panel empty, because the old buttons are already gone.
            int iCols = 0;
            // This call must come before GetCtrlPoint and before the buttons are sized. It writes
            // the fields iWeight and iHeight, which both of them read.
            GetItemAddNum(out iRow, out iCols);

            // 计算单击按钮位置
            List<PointEx> lstPointEx = GetCtrlPoint(iRow, iCols);

            // 按钮序号
            int i = 0;

            // 加入界面
            foreach (bi_item bi in lstBags)
            {
                // lstPointEx holds exactly iRow * iCols positions; bags beyond that are not shown.
                if (i >= lstPointEx.Count) { break; }
                Bntex button = new Bntex();
                // Every button has the same size, taken from the fields GetItemAddNum just set.
                button.Width = iWeight;
                button.Height = iHeight;
                // The index in the name keeps button names unique within one layout pass.
                button.Name = "btnBag" + i.ToString();
                // The button shows two lines: the item name, then sale_prc in its default ToString
                // format.
                button.ButtonText = bi.item_name + "\r\n" + bi.sale_prc.ToString();
                button.BorderColor = Color.Transparent;
                button.ForeColor = Color.White;
                // Tag is the only link from a button back to its item; button_Click casts it back
                // to bi_item.
                button.Tag = bi;//存储对象
                button.ForeFont = new Font("微软雅黑", 13, FontStyle.Regular);
                // Each new button gets one handler. The old buttons are disposed rather than
                // reused, so handlers never pile up on a button.
                button.Click += new System.EventHandler(this.button_Click);
                // The two colours are the button's got and lost states; their use is up to Bntex.
                button.ButtonGotColor = Color.FromArgb(10, 140, 220);
                button.ButtonLostColor = Color.FromArgb(35, 173, 245);
                // The loop stops before i reaches the end of lstPointEx, so this index stays
                // within the list.
                button.Location = new Point(lstPointEx[i].x, iTop + lstPointEx[i].y);
                // Buttons are added in list order, which follows the row-major order of the
                // positions.
                this.pnlBags.Controls.Add(button);

                // i counts only placed buttons, so it is both the position index and the name
                // suffix.
                i++;
            }
            //刷新当前控件
            this.pnlBags.Update();
        }

        /// <summary>
        /// 获取列表的按钮初始定位
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="cols">列数</param>
        /// <returns> 定位列表</returns>
        private List<PointEx> GetCtrlPoint(int row, int cols)
        {
            //定位列表
            List<PointEx> ControlList = new List<PointEx>();
            //按钮首次定位横坐标
            int Weight = 0;
            //按钮首次定位纵坐标
            int Height = 0;
            //按钮定位对象
            PointEx point;
            // Positions are produced row by row, left to right. For example, with iGap 10 and
            // iWeight 120, the third point of a row has x = 10 + 2 × 130 = 270. Its y is iGap plus
            // (row - 1) × (iHeight + iGap).
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    //按钮定位
                    point = new PointEx(iGap + Weight, iGap + Height, false);
                    //下一个按钮的横向间隔
                    Weight += iWeight + iGap;
                    //保存定位值
                    ControlList.Add(point);
                }
                //每换一行横向置0
                Weight = 0;
                //每换一行纵向间隔增加
                Height += iHeight + iGap;
            }
            // The list has exactly row × cols entries; a zero or negative row or cols gives an
            // empty list.
            return ControlList;
        }

        /// <summary>
        /// 计算每行最大按钮数  必须先赋值进来
        ///  iHeight;
        /// </summary>
        /// <param name="iRow">行数</param>
        /// <param name="iCols">列数</param>
        private void GetItemAddNum(out int iRow, out int iCols)
        {
            // 1.计算宽 
            iRow = iCols = 0;
            // 按钮个数
            int iBtnNum = 0;

            // 尺寸限制复位
            iHeightMin = 75;
            // iHeight is reset to 75 on every call but iWeight is not, so the width fit starts
            // from whatever value iWeight was left at by the previous call or its initializer.
            iHeight = 75;
            iWeightMax = 120;
            // iHeightMin and iHeightMax are both 75, so the height-fit branches below keep a
            // fitted height unchanged only when it is exactly 75.
            iHeightMax = 75;
            iWeightMin = 118;
            iHeightMin = 75;

            // 余数
            iBtnNum = this.Width % iWeight;
            // 每行加入数做除
            if (iBtnNum == 0)
            {
                // 余数为0最简单
                iCols = this.pnlBags.Width / (iWeight);
                // The remainder above is taken from the form's width, while the column count comes
                // from the panel's width. In this branch the fitted width is not checked against
                // the limits. A panel narrower than iWeight gives iCols 0, and the division then
                // throws DivideByZeroException.
                iWeight = (this.pnlBags.Width - (iCols * iGap)) / iCols;
            }
            else
            {
                // 余数不为0情况
                iCols = this.pnlBags.Width / iWeight;
                // Example with iGap 10, iWeight 120 and a 1000 wide panel: iCols = 8, and iWeight
                // = (1000 - 80) / 8 = 115. That is below 118, so the next branch applies.
                iWeight = (this.pnlBags.Width - (iCols * iGap)) / iCols;

                // 最小值判断
                if (iWeight < iWeightMin)
                {
                    // Dropping one column widens the buttons. Continuing the example: iCols = 7,
                    // and iWeight = (1000 - 70) / 7 = 132. The new width is not checked against
                    // iWeightMax, and an iCols of 1 here would divide by zero.
                    iCols = iCols - 1;
                    iWeight = (this.pnlBags.Width - (iCols * iGap)) / iCols;
                }
                else if (iWeight > iWeightMax)
                {
                    // Adding a column narrows the buttons. The new width is not checked again
                    // against iWeightMin.
                    iCols = iCols + 1;
                    iWeight = (this.pnlBags.Width - (iCols * iGap)) / iCols;
                }
                else
                {

                    // Within the limits, the width keeps the value from the same formula.
                    iWeight = (this.pnlBags.Width - (iCols * iGap)) / iCols;
                }
            }
            // 2.计算高
            // 余数
            iBtnNum = this.pnlBags.Height % iHeight;
            // 每行加入数做除
            if (iBtnNum == 0)
            {
                // 余数为0最简单
                iRow = this.pnlBags.Height / iHeight;

                // This branch is taken when the panel height is an exact multiple of 75. For
                // example, 300 tall with iGap 10 gives iRow = 4 and iHeight = (300 - 40) / 4 = 65,
                // with no limit check. A panel under 75 tall gives iRow 0 and a division by zero.
                iHeight = (this.pnlBags.Height - (iRow * iGap)) / iRow;
            }
            else
            {
                // 余数不为0情况
                iRow = this.pnlBags.Height / iHeight;
                // Example with iGap 10 and a 400 tall panel: 400 % 75 = 25, so this branch runs.
                // iRow = 5, and iHeight = (400 - 50) / 5 = 70.
                iHeight = (this.pnlBags.Height - (iRow * iGap)) / iRow;

                // 最小值判断
                if (iHeight < iHeightMin)
                {
                    // Continuing the example: 70 is below 75, so iRow = 4 and iHeight = (400 - 40)
                    // / 4 = 90. That is above iHeightMax, but it is not checked again.
                    iRow = iRow - 1;
                    iHeight = (this.pnlBags.Height - (iRow * iGap)) / iRow;
                }
                else if (iHeight > iHeightMax)
                {
                    // One more row shortens the buttons; the result is not compared with
                    // iHeightMin.
                    iRow = iRow + 1;
                    iHeight = (this.pnlBags.Height - (iRow * iGap)) / iRow;
                }
                else
                {
                    // This is reached only when the fitted height is exactly 75, the value of both
                    // limits.
                    iHeight = (this.pnlBags.Height - (iRow * iGap)) / iRow;
                }
            }
        }

        /// <summary>
        /// 商品按钮按下时，将对应商品加入销售明细。
        /// </summary>
        /// <param name="snder"></param>
        /// <param name="e"></param>
        private void button_Click(object snder, EventArgs e)
        {
            try
            {
                // The sender must be a Bntex whose Tag holds a bi_item, as RestButtonLocation sets
                // up; anything else throws InvalidCastException here.
                bi_item item = (bi_item)((Bntex)snder).Tag;
                // 积分条码加入功能
                AddDataGridRow(item, item.unit_type, isIntegral, false, item.item_name, item.item_qty,0);
            }
            catch (Exception ex)
            {
                // Any exception from the cast or from AddDataGridRow is logged and not rethrown,
                // so a failed press shows the cashier nothing.
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
            finally
            {

            }
        }
    }
}
