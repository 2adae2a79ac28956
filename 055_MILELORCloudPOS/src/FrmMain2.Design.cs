/*
 * Builds the columns of dgvSaleDetail and checks a proposed price against an item's lowest sale
 * price. InitDataGridStyle first adds the visible columns, with widths derived from a tenth of the
 * grid's width. It then adds a block of hidden columns that hold per-row data under fixed names
 * and passes the finished column set to GetGridStyle and SaveGridStyle. Last, it adds 50 empty
 * rows and splits one panel's width into quarters across a group of panels and labels.
 * IsLowestSalePrice picks the price floor for a unit type, shows a message when the price is under
 * it and reports the result. The dictWeight property creates its dictionary on first read.
 */
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS
{
    partial class FrmMain2
    {
        /// <summary>
        /// Read this property rather than _dictWeight. The backing field stays null until the first
        /// read stores an empty ConcurrentDictionary keyed by int with decimal values, and every
        /// later read returns that same instance.
        /// </summary>
        private ConcurrentDictionary<int, decimal> dictWeight
        {
            get
            {
                if (_dictWeight == null) _dictWeight = new ConcurrentDictionary<int, decimal>();
                return _dictWeight;
            }
        }

        /// <summary>
        /// 初始表格
        /// </summary>
        private void InitDataGridStyle()
        {
            //销售列表			
            int w = this.dgvSaleDetail.Width / 10;

            // Visible widths come from w, which is a tenth of dgvSaleDetail's width at the moment
            // of the call, so resizing the grid later does not change them. Only the serial-number
            // column has a fixed width of 50. The twelve visible columns add up to 11w + 40: a
            // grid 1000 pixels wide gives w = 100 and 1140 pixels of visible columns.
            DataGridViewColumn ColflowId = new DataGridViewTextBoxColumn();
            ColflowId.HeaderText = "序号";
            ColflowId.Width = 50;
            ColflowId.ReadOnly = true;
            // Other code reads cells through Name, while DataPropertyName is what a bound source
            // would fill. Here both take the cs_flow_id key.
            ColflowId.Name = cs_flow_id;
            ColflowId.DataPropertyName = cs_flow_id;
            // With NotSortable, clicking the header does not reorder rows, so row order changes
            // only through code.
            ColflowId.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Each column builds its own DataGridViewCellStyle with the same 12-point regular
            // font. Only alignment differs: centred for the serial number and unit, right for
            // quantity and money, left for text.
            ColflowId.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            this.dgvSaleDetail.Columns.Add(ColflowId);

            // The input-code column is w + 50 wide, which is 150 pixels when w is 100.
            DataGridViewColumn Colbarcode = new DataGridViewTextBoxColumn();
            Colbarcode.HeaderText = "输入码";
            Colbarcode.Width = w + 50;
            Colbarcode.Name = cs_barcode;
            Colbarcode.ReadOnly = true;
            Colbarcode.DataPropertyName = cs_barcode;
            Colbarcode.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            Colbarcode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(Colbarcode);

            //新增条码输出列//
            DataGridViewColumn ColbarcodeNew = new DataGridViewTextBoxColumn();
            // This barcode column is keyed by the literal "codeNew" and not by a cs_ constant, so
            // code that reads it must use that exact string. It has the same width as the
            // input-code column.
            ColbarcodeNew.HeaderText = "条码";
            ColbarcodeNew.Width = w + 50;
            ColbarcodeNew.Name = "codeNew";
            ColbarcodeNew.ReadOnly = true;
            ColbarcodeNew.DataPropertyName = "codeNew";
            ColbarcodeNew.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColbarcodeNew.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColbarcodeNew);

            // The item-name column is the widest visible one at w + 110, which is 210 pixels when
            // w is 100.
            DataGridViewColumn ColitemName = new DataGridViewTextBoxColumn();
            ColitemName.HeaderText = "商品名称";
            ColitemName.Width = w + 110;
            ColitemName.ReadOnly = true;
            ColitemName.DataPropertyName = cs_item_name;
            ColitemName.Name = cs_item_name;
            ColitemName.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColitemName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColitemName);

            // Quantity and unit each take w - 50, which is 50 pixels when w is 100. A grid
            // narrower than 500 pixels gives a w below 50, so this subtraction would yield a
            // negative number.
            DataGridViewColumn ColitemQuantity = new DataGridViewTextBoxColumn();
            ColitemQuantity.HeaderText = "数量";
            ColitemQuantity.Width = w - 50;
            ColitemQuantity.ReadOnly = true;
            ColitemQuantity.DataPropertyName = cs_item_qty;
            ColitemQuantity.Name = cs_item_qty;
            ColitemQuantity.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular),
            };
            ColitemQuantity.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColitemQuantity);

            // The unit text is centred, while the quantity beside it is right aligned like the
            // money columns.
            DataGridViewColumn ColitemUnit = new DataGridViewTextBoxColumn();
            ColitemUnit.HeaderText = "单位";
            ColitemUnit.Width = w - 50;
            ColitemUnit.ReadOnly = true;
            ColitemUnit.DataPropertyName = cs_item_unit;
            ColitemUnit.Name = cs_item_unit;
            ColitemUnit.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColitemUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColitemUnit);

            // Original price and unit sale price sit side by side at w - 30 each, which is 70
            // pixels for a 1000-pixel grid.
            DataGridViewColumn ColitemPrice = new DataGridViewTextBoxColumn();
            ColitemPrice.HeaderText = "原价";
            ColitemPrice.Width = w - 30;
            ColitemPrice.ReadOnly = true;
            ColitemPrice.DataPropertyName = cs_org_price;
            ColitemPrice.Name = cs_org_price;
            ColitemPrice.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColitemPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColitemPrice);

            DataGridViewColumn ColsalePrice = new DataGridViewTextBoxColumn();
            ColsalePrice.HeaderText = "单价";
            ColsalePrice.Width = w - 30;
            ColsalePrice.ReadOnly = true;
            ColsalePrice.DataPropertyName = cs_sale_price;
            ColsalePrice.Name = cs_sale_price;
            ColsalePrice.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColsalePrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColsalePrice);

            // Subtotal and promotion info use the plain w. Counting the two memo columns below,
            // these are the last visible columns before the hidden block.
            DataGridViewColumn ColsaleAmt = new DataGridViewTextBoxColumn();
            ColsaleAmt.HeaderText = "小计";
            ColsaleAmt.Width = w;
            ColsaleAmt.ReadOnly = true;
            ColsaleAmt.DataPropertyName = cs_sale_amt;
            ColsaleAmt.Name = cs_sale_amt;
            ColsaleAmt.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColsaleAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColsaleAmt);

            DataGridViewColumn ColDiscountInfo = new DataGridViewTextBoxColumn();
            ColDiscountInfo.HeaderText = "促销信息";
            ColDiscountInfo.Width = w;
            ColDiscountInfo.ReadOnly = true;
            // The promotion-info column is keyed by the literal "discount_info".
            ColDiscountInfo.DataPropertyName = "discount_info";
            ColDiscountInfo.Name = "discount_info";
            ColDiscountInfo.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColDiscountInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColDiscountInfo);

            // The order memo and item memo columns are each w - 30 wide and end the visible set.
            DataGridViewColumn Colmemo = new DataGridViewTextBoxColumn();
            Colmemo.HeaderText = "整单备注";
            Colmemo.Width = w - 30;
            Colmemo.ReadOnly = true;
            Colmemo.Name = cs_memo;
            Colmemo.DataPropertyName = cs_memo;
            Colmemo.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            Colmemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(Colmemo);

            DataGridViewColumn Colitemmemo = new DataGridViewTextBoxColumn();
            Colitemmemo.HeaderText = "单品备注";
            Colitemmemo.Width = w - 30;
            Colitemmemo.ReadOnly = true;
            Colitemmemo.Name = cs_item_memo;
            Colitemmemo.DataPropertyName = cs_item_memo;
            Colitemmemo.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            Colitemmemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(Colitemmemo);

            // EditPrice and SpecialType are hidden from the start. Unlike the block that follows,
            // they set no header text, width, ReadOnly or sort mode, so they keep the column
            // defaults for those.
            DataGridViewColumn ColEditPrice = new DataGridViewTextBoxColumn();
            ColEditPrice.Visible = false;
            ColEditPrice.Name = "EditPrice";
            ColEditPrice.DataPropertyName = "EditPrice";
            ColEditPrice.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            this.dgvSaleDetail.Columns.Add(ColEditPrice);

            // This column is keyed by the literal "SpecialType", which is a separate name from the
            // cs_spec_type column further down.
            DataGridViewColumn ColSpecialType = new DataGridViewTextBoxColumn();
            ColSpecialType.Visible = false;
            ColSpecialType.Name = "SpecialType";
            ColSpecialType.DataPropertyName = "SpecialType";
            ColSpecialType.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            this.dgvSaleDetail.Columns.Add(ColSpecialType);


            // From here on, the columns are hidden carriers for item, promotion, salesperson and
            // barcode data, at the least width a column takes (the zero width asked for is that
            // minimum under .NET). Code elsewhere reads them by Name, so their names must
            // not change.
            DataGridViewColumn ColshopInfo = new DataGridViewTextBoxColumn();
            // By its header, this column carries the row's item record, keyed by cs_bi_item.
            ColshopInfo.HeaderText = "商品档案信息";
            ColshopInfo.Width = ColshopInfo.MinimumWidth;
            ColshopInfo.Visible = false;
            ColshopInfo.ReadOnly = true;
            ColshopInfo.Name = cs_bi_item;
            ColshopInfo.DataPropertyName = cs_bi_item;
            ColshopInfo.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColshopInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColshopInfo);

            // By its header, this column holds the promotion type, keyed by cs_spec_type.
            DataGridViewColumn ColspecType = new DataGridViewTextBoxColumn();
            ColspecType.HeaderText = "促销类型";
            ColspecType.Width = ColspecType.MinimumWidth;
            ColspecType.Visible = false;
            ColspecType.ReadOnly = true;
            ColspecType.Name = cs_spec_type;
            ColspecType.DataPropertyName = cs_spec_type;
            ColspecType.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColspecType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColspecType);

            // By its header, this column holds the item specification, keyed by the literal
            // "item_size".
            DataGridViewColumn ColspecSize = new DataGridViewTextBoxColumn();
            ColspecSize.HeaderText = "规格";
            ColspecSize.Width = ColspecSize.MinimumWidth;
            ColspecSize.Visible = false;
            ColspecSize.ReadOnly = true;
            ColspecSize.Name = "item_size";
            ColspecSize.DataPropertyName = "item_size";
            ColspecSize.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColspecSize.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColspecSize);

            // By its header, this column holds the promotion sheet number, keyed by the literal
            // "SpecSheet".
            DataGridViewColumn ColspecSheet = new DataGridViewTextBoxColumn();
            ColspecSheet.HeaderText = "促销单号";
            ColspecSheet.Width = ColspecSheet.MinimumWidth;
            ColspecSheet.Visible = false;
            ColspecSheet.ReadOnly = true;
            ColspecSheet.Name = "SpecSheet";
            ColspecSheet.DataPropertyName = "SpecSheet";
            ColspecSheet.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColspecSheet.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColspecSheet);

            // By its header, this column holds the unit type, keyed by cs_unit_type.
            DataGridViewColumn ColunitType = new DataGridViewTextBoxColumn();
            ColunitType.HeaderText = "单位类型";
            ColunitType.Width = ColunitType.MinimumWidth;
            ColunitType.Visible = false;
            ColunitType.ReadOnly = true;
            ColunitType.Name = cs_unit_type;
            ColunitType.DataPropertyName = cs_unit_type;
            ColunitType.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColunitType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColunitType);

            // By its header, this column holds the round-off amount, keyed by cs_round_amt.
            DataGridViewColumn ColroundAmt = new DataGridViewTextBoxColumn();
            ColroundAmt.HeaderText = "抹零金额";
            ColroundAmt.Width = ColroundAmt.MinimumWidth;
            ColroundAmt.Visible = false;
            ColroundAmt.ReadOnly = true;
            ColroundAmt.Name = cs_round_amt;
            ColroundAmt.DataPropertyName = cs_round_amt;
            ColroundAmt.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColroundAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColroundAmt);

            // The salesperson is held in two columns: the code under cs_sale_man and the name
            // under the literal "sale_manname".
            DataGridViewColumn ColsaleMan = new DataGridViewTextBoxColumn();
            ColsaleMan.HeaderText = "营业员编号";
            ColsaleMan.Width = ColsaleMan.MinimumWidth;
            ColsaleMan.Visible = false;
            ColsaleMan.ReadOnly = true;
            ColsaleMan.Name = cs_sale_man;
            ColsaleMan.DataPropertyName = cs_sale_man;
            ColsaleMan.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColsaleMan.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColsaleMan);

            DataGridViewColumn ColsaleManname = new DataGridViewTextBoxColumn();
            ColsaleManname.HeaderText = "营业员名称";
            ColsaleManname.Width = ColsaleManname.MinimumWidth;
            ColsaleManname.Visible = false;
            ColsaleManname.ReadOnly = true;
            ColsaleManname.Name = "sale_manname";
            ColsaleManname.DataPropertyName = "sale_manname";
            ColsaleManname.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColsaleManname.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColsaleManname);

            // By its header, this column holds extra item attributes, keyed by the literal
            // "shopAttributeEx".
            DataGridViewColumn ColshopAttributeEx = new DataGridViewTextBoxColumn();
            ColshopAttributeEx.HeaderText = "商品额外属性";
            ColshopAttributeEx.Width = ColshopAttributeEx.MinimumWidth;
            ColshopAttributeEx.Visible = false;
            ColshopAttributeEx.ReadOnly = true;
            ColshopAttributeEx.Name = "shopAttributeEx";
            ColshopAttributeEx.DataPropertyName = "shopAttributeEx";
            ColshopAttributeEx.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            ColshopAttributeEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(ColshopAttributeEx);

            // By its header, this column flags a main gift item, keyed by the literal
            // "is_MasterGive".
            DataGridViewColumn Colis_MasterGive = new DataGridViewTextBoxColumn();
            Colis_MasterGive.HeaderText = "是否是主赠送商品";
            Colis_MasterGive.Width = Colis_MasterGive.MinimumWidth;
            Colis_MasterGive.Visible = false;
            Colis_MasterGive.ReadOnly = true;
            Colis_MasterGive.Name = "is_MasterGive";
            Colis_MasterGive.DataPropertyName = "is_MasterGive";
            Colis_MasterGive.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            Colis_MasterGive.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(Colis_MasterGive);

            // Code that looks this column up by Name must use "is_Give".
            DataGridViewColumn Colis_Give = new DataGridViewTextBoxColumn();
            Colis_Give.HeaderText = "是否是主赠送商品";
            Colis_Give.Width = Colis_Give.MinimumWidth;
            Colis_Give.Visible = false;
            Colis_Give.ReadOnly = true;
            Colis_Give.Name = "is_Give";
            Colis_Give.DataPropertyName = "is_MasterGive";
            Colis_Give.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            Colis_Give.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(Colis_Give);

            // By its header, this column flags an 18-digit barcode, keyed by cs_isEighteen.
            DataGridViewColumn Colis_Eighteen = new DataGridViewTextBoxColumn();
            Colis_Eighteen.HeaderText = "是否18位条码";
            Colis_Eighteen.Width = Colis_Eighteen.MinimumWidth;
            Colis_Eighteen.Visible = false;
            Colis_Eighteen.ReadOnly = true;
            Colis_Eighteen.Name = cs_isEighteen;
            Colis_Eighteen.DataPropertyName = cs_isEighteen;
            Colis_Eighteen.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            Colis_Eighteen.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(Colis_Eighteen);


            // By its header, this column flags a 13-digit barcode that carries an amount, keyed by
            // cs_IsScanAmt.
            DataGridViewColumn Colis_ScanAmt = new DataGridViewTextBoxColumn();
            Colis_ScanAmt.HeaderText = "是否13位金额条码";
            Colis_ScanAmt.Width = Colis_ScanAmt.MinimumWidth;
            Colis_ScanAmt.Visible = false;
            Colis_ScanAmt.ReadOnly = true;
            Colis_ScanAmt.Name = cs_IsScanAmt;
            Colis_ScanAmt.DataPropertyName = cs_IsScanAmt;
            Colis_ScanAmt.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("微软雅黑", 12F, FontStyle.Regular),
            };
            Colis_ScanAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvSaleDetail.Columns.Add(Colis_ScanAmt);

            // These two calls come only after every column, hidden ones included, has been added,
            // so they work on the complete column set. GetGridStyle runs before SaveGridStyle.
            GetGridStyle();
            SaveGridStyle();
            // This adds 50 empty rows at once. DataGridView.Rows.Add throws when the grid has a
            // DataSource, so the grid must still be unbound when this method runs.
            this.dgvSaleDetail.Rows.Add(50);

            #region 自动宽度调整
            // Integer division drops the remainder: a 802-pixel panel gives i = 200, leaving 2
            // pixels unassigned.
            int i = this.panelLine12.Width / 4;
            // Each chained assignment gives every control in the chain the same quarter width i.
            // The four statements cover a fixed group of panels and labels.
            this.panelLine19.Width = panelLine14.Width = panelLine16.Width = lblVipStore.Width = i;
            this.panelLine18.Width = panelLine13.Width = panelLine15.Width = panelLine17.Width = lblVipNo.Width = i;
            this.panelLine2.Width = label7.Width = label8.Width = label16.Width = lblvipName.Width = i;
            this.lblVipIntegral.Width = label26.Width = i;
            #endregion
        }

        /// <summary>
        /// 低于最低售价判定
        /// </summary>
        /// <param name="item">bi_item实例</param>
        /// <param name="unitType">单位类型</param>
        /// <param name="salePrice">调整价格</param>
        /// <returns>是否低于最低价格</returns>
        private bool IsLowestSalePrice(bi_item item, string unitType, decimal salePrice)
        {
            // The floor starts at zero, and zero means no floor. A unit type other than "A" or
            // "B", or an item whose lowsale_prc is zero or negative, therefore returns false.
            decimal dLowestSalePrice = 0;
            // Unit types are compared case-sensitively. "A" uses lowsale_prc as stored, while "B"
            // multiplies it by unit_factor: lowsale_prc 2.50 with unit_factor 12 gives a "B" floor
            // of 30.00.
            if (unitType == "A")
                dLowestSalePrice = item.lowsale_prc;
            else if (unitType == "B")
                dLowestSalePrice = item.lowsale_prc * item.unit_factor;
            // The test is strict less-than, so a price equal to the floor passes: with a 30.00
            // floor, 29.99 is rejected and 30.00 is accepted. The operands are checked left to
            // right, so item_flag is read only when the price is under a positive floor.
            if (salePrice < dLowestSalePrice && dLowestSalePrice > 0 && item.item_flag != "03")//控电食品忽略最低售价
            {
                // The message is shown before returning true, so a caller that receives true does
                // not need to show its own message.
                MessageBoxEx.Show("商品【" + item.item_name + "】不能低于最低售价！", "", false);
                return true;
            }
            // False covers three cases: a price at or above the floor, no positive floor, and an
            // item whose item_flag is "03".
            return false;
        }
    }
}
