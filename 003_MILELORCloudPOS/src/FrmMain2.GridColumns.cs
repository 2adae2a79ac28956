/*
 * Builds the cashier screen's sale-detail grid and loads an optional logo. InitDataGridStyle adds
 * every column in code, in display order. Visible widths come from one tenth of the grid's current
 * width, and a clothing trade inserts extra colour, size and discount columns. Many hidden columns
 * carry per-line data that other code can read from a row by column name. Once the columns exist,
 * the method applies grid settings, pre-fills 50 empty rows and splits the member information
 * strip into four equal widths. LoadCompanyInfo shows a product-specific PNG in the logo box, but
 * only in OEM mode, and logs any failure instead of letting it escape.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 收银首页
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        # region 控件声明

        /// <summary>
        /// Logo box; LoadCompanyInfo sets its BackgroundImage only when an OEM logo file is found,
        /// otherwise whatever image it already has stays.
        /// </summary>
        private PictureBox picLog;
        /// <summary>
        /// Sale-line grid; its width at the moment InitDataGridStyle runs fixes the column widths,
        /// so later resizing does not recompute them here.
        /// </summary>
        private DataGridView dgvSaleDetail;
        /// <summary>
        /// The lblV1 to lblV4 captions and the lblVip value labels below are all set to a quarter
        /// of pnlVipTuple's width at the end of InitDataGridStyle.
        /// </summary>
        private Label lblV2;
        private Label lblVipNo;
        /// <summary>
        /// Container of the member information strip; its width divided by four gives each caption
        /// and value slot its width.
        /// </summary>
        private ControlEx.PanelLine pnlVipTuple;
        private Label lblVipIntegral;
        private Label lblVipStore;
        private Label lblV1;
        private Label lblVipName;
        private Label lblV4;
        private Label lblV3;
        /// <summary>
        /// The pnlV and pnlVK panels are all given the same quarter width as the labels, so a
        /// caption panel and its value panel line up in one of four equal slots.
        /// </summary>
        private ControlEx.PanelLine pnlV3;
        private ControlEx.PanelLine pnlV4;
        private ControlEx.PanelLine pnlV2;
        private ControlEx.PanelLine pnlV1;
        private ControlEx.PanelLine pnlVK3;
        private ControlEx.PanelLine pnlVK4;
        private ControlEx.PanelLine pnlVK2;
        private ControlEx.PanelLine pnlVK1;

        #endregion

        #region DGV控件

        /// <summary>
        /// 初始化DGV列表
        /// </summary>
        private void InitDataGridStyle()
        {
            // This local shadows the form's own Width property, so every "Width" inside this
            // method means a tenth of the grid width, using integer division. For example, a 1000
            // px grid gives 100, so barcode is 150, item name 210, quantity 50, prices 70 and
            // subtotal 100.
            int Width = dgvSaleDetail.Width / 10;

            // The row-number column has a fixed 50 px width that does not follow the grid width.
            // Name is the key used for lookups such as Columns["flow_id"], and DataPropertyName is
            // the field matched when the grid is bound to a data source.
            var c_flow_ids = new DataGridViewTextBoxColumn
            {
                HeaderText = "序号",
                Width = 50,
                ReadOnly = true,
                Name = "flow_id",
                DataPropertyName = "flow_id",
                SortMode = DataGridViewColumnSortMode.NotSortable,
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                }
            };
            // Columns appear in the order they are added, so the sequence of Add calls below is
            // also the left-to-right layout.
            dgvSaleDetail.Columns.Add(c_flow_ids);

            // Declared as the base DataGridViewColumn type, but it is still a text box column like
            // the others, so its cells behave the same.
            DataGridViewColumn c_item_id = new DataGridViewTextBoxColumn
            {
                HeaderText = "货号/条码",
                Width = Width + 50,
                Name = "barcode",
                ReadOnly = true,
                DataPropertyName = "barcode",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_item_id);

            // Item name gets the widest visible share, a tenth plus 110 px, because it usually
            // holds the longest text.
            var c_item_name = new DataGridViewTextBoxColumn
            {
                HeaderText = "商品名称",
                Width = Width + 110,
                ReadOnly = true,
                DataPropertyName = "item_name",
                Name = "item_name",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_item_name);

            // Only the clothing trade gets colour, size, their ids and the discount rate. This
            // shifts every later column's index: quantity is index 8 for clothing and index 3
            // otherwise. Code reading rows should therefore use column names, not positions.
            if (SysPara.Trade == PosTrade.Clothing)
            {
                // Colour is shown right-aligned while size below is centred; both use a tenth
                // minus 50 px.
                var c_color = new DataGridViewTextBoxColumn
                {
                    HeaderText = "颜色",
                    Width = Width - 50,
                    ReadOnly = true,
                    DataPropertyName = "item_color",
                    Name = "item_color",
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleRight,
                        Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                    },
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                dgvSaleDetail.Columns.Add(c_color);

                var c_cm = new DataGridViewTextBoxColumn
                {
                    HeaderText = "尺码",
                    Width = Width - 50,
                    ReadOnly = true,
                    DataPropertyName = "item_cm",
                    Name = "item_cm",
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter,
                        Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                    },
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                dgvSaleDetail.Columns.Add(c_cm);

                // The colour id and size id columns are hidden. They keep the identifiers beside
                // the displayed colour and size text, so a row can be matched back to its variant.
                var c_color_id = new DataGridViewTextBoxColumn
                {
                    HeaderText = "颜色ID",
                    Width = Width - 50,
                    Visible = false,
                    ReadOnly = true,
                    DataPropertyName = "color_id",
                    Name = "color_id",
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleRight,
                        Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                    },
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                dgvSaleDetail.Columns.Add(c_color_id);

                var c_cm_id = new DataGridViewTextBoxColumn
                {
                    HeaderText = "尺码ID",
                    Width = Width - 50,
                    Visible = false,
                    ReadOnly = true,
                    DataPropertyName = "cm_id",
                    Name = "cm_id",
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter,
                        Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                    },
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                dgvSaleDetail.Columns.Add(c_cm_id);

                // Outside the clothing trade no column named "discount" exists. A lookup by that
                // name then finds nothing, and callers must allow for that.
                var c_discount = new DataGridViewTextBoxColumn
                {
                    HeaderText = "折扣率",
                    Width = Width - 50,
                    ReadOnly = true,
                    Name = "discount",
                    DataPropertyName = "discount",
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleRight,
                        Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                    },
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                dgvSaleDetail.Columns.Add(c_discount);
            }

            // Quantity, unit, prices, subtotal, promotion text and memo are added for every trade,
            // after the optional clothing block.
            var c_item_qty = new DataGridViewTextBoxColumn
            {
                HeaderText = "数量",
                Width = Width - 50,
                ReadOnly = true,
                DataPropertyName = "item_qty",
                Name = "item_qty",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_item_qty);

            var c_item_unit = new DataGridViewTextBoxColumn
            {
                HeaderText = "单位",
                Width = Width - 50,
                ReadOnly = true,
                DataPropertyName = "item_unit",
                Name = "item_unit",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_item_unit);

            // Original price and sale price sit side by side, so a difference between them is
            // visible on the line itself.
            var c_org_price = new DataGridViewTextBoxColumn
            {
                HeaderText = "原价",
                Width = Width - 30,
                ReadOnly = true,
                DataPropertyName = "org_price",
                Name = "org_price",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_org_price);

            var c_sale_price = new DataGridViewTextBoxColumn
            {
                HeaderText = "单价",
                Width = Width - 30,
                ReadOnly = true,
                DataPropertyName = "sale_price",
                Name = "sale_price",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_sale_price);

            // Subtotal takes exactly one tenth of the grid width, the base unit all the other
            // widths are offset from.
            var c_sale_amt = new DataGridViewTextBoxColumn
            {
                HeaderText = "小计",
                Width = Width,
                ReadOnly = true,
                DataPropertyName = "sale_amt",
                Name = "sale_amt",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_sale_amt);

            // The promotion text is left-aligned like the other free-text columns, while numeric
            // columns are right-aligned.
            DataGridViewColumn c_discount_info = new DataGridViewTextBoxColumn
            {
                HeaderText = "促销信息",
                Width = Width,
                ReadOnly = true,
                DataPropertyName = "discount_info",
                Name = "discount_info",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_discount_info);

            // The header shows Ctrl+M as the way to set a memo. The column is read-only, so the
            // text cannot be typed into the cell directly.
            var c_memo = new DataGridViewTextBoxColumn
            {
                HeaderText = "备注 (Ctrl+M)",
                Width = Width - 30,
                ReadOnly = true,
                Name = "memo",
                DataPropertyName = "memo",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_memo);

            // Hidden column with no header. Unlike the others, it leaves SortMode at the text box
            // column default instead of NotSortable.
            DataGridViewColumn c_save_price = new DataGridViewTextBoxColumn
            {
                Visible = false,
                Name = "EditPrice",
                DataPropertyName = "EditPrice",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                }
            };
            dgvSaleDetail.Columns.Add(c_save_price);

            // Hidden column holding a per-line special type value, readable through the
            // "SpecialType" column name.
            DataGridViewColumn c_woint = new DataGridViewTextBoxColumn
            {
                Visible = false,
                Name = "SpecialType",
                DataPropertyName = "SpecialType",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                }
            };
            dgvSaleDetail.Columns.Add(c_woint);

            // From here on, most columns are hidden with a zero width. They store the item record,
            // promotion type and sheet number, spec, unit type, rounding amount and salesperson
            // data on each row without showing them.
            DataGridViewColumn c_spec = new DataGridViewTextBoxColumn
            {
                HeaderText = "商品档案信息",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "bi_item",
                DataPropertyName = "bi_item",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_spec);

            // Promotion type and promotion sheet number sit in separate hidden columns, so a
            // line's promotion can be identified beyond the text shown in the promotion info
            // column.
            DataGridViewColumn c_SpecType = new DataGridViewTextBoxColumn
            {
                HeaderText = "促销类型",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "SpecType",
                DataPropertyName = "SpecType",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_SpecType);

            DataGridViewColumn c_item_size = new DataGridViewTextBoxColumn
            {
                HeaderText = "规格",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "item_size",
                DataPropertyName = "item_size",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_item_size);

            DataGridViewColumn c_SpecSheet = new DataGridViewTextBoxColumn
            {
                HeaderText = "促销单号",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "SpecSheet",
                DataPropertyName = "SpecSheet",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_SpecSheet);

            DataGridViewColumn c_unit_type = new DataGridViewTextBoxColumn
            {
                HeaderText = "单位类型",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "unit_type",
                DataPropertyName = "unit_type",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_unit_type);

            // Hidden per-line rounding amount, kept on the row next to the visible amounts.
            DataGridViewColumn c_round_amt = new DataGridViewTextBoxColumn
            {
                HeaderText = "抹零金额",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "round_amt",
                DataPropertyName = "round_amt",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_round_amt);

            // The salesperson id and name are kept in two hidden columns, "sale_man" and
            // "sale_manname".
            var c_sale_man = new DataGridViewTextBoxColumn
            {
                HeaderText = "营业员",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "sale_man",
                DataPropertyName = "sale_man",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_sale_man);
            var c_saleName = new DataGridViewTextBoxColumn
            {
                HeaderText = "营业员名称",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "sale_manname",
                DataPropertyName = "sale_manname",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_saleName);

            // Hidden flag column named "is_MasterGive", bound to the field of the same name.
            DataGridViewColumn c_is_Give = new DataGridViewTextBoxColumn
            {
                HeaderText = "是否是主赠送商品",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "is_MasterGive",
                DataPropertyName = "is_MasterGive",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_is_Give);
            DataGridViewColumn c_givemaster = new DataGridViewTextBoxColumn
            {
                HeaderText = "是否是主赠送商品",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "is_Give",
                DataPropertyName = "is_MasterGive",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_givemaster);

            // Hidden column for the item's extra attributes, readable through the
            // "shopAttributeEx" name.
            DataGridViewColumn c_shopAttributeEx = new DataGridViewTextBoxColumn
            {
                HeaderText = "商品额外属性",
                Width = 0,
                Visible = false,
                ReadOnly = true,
                Name = "shopAttributeEx",
                DataPropertyName = "shopAttributeEx",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleLeft,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_shopAttributeEx);

            // Member price is hidden, so its 20 px width only matters if other code makes it
            // visible.
            DataGridViewColumn c_VipPrice = new DataGridViewTextBoxColumn
            {
                HeaderText = "会员价",
                Width = 20,
                Visible = false,
                ReadOnly = true,
                Name = "vip_prc",
                DataPropertyName = "vip_prc",
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Font = new Font("微软雅黑", 12f, FontStyle.Regular)
                },
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            dgvSaleDetail.Columns.Add(c_VipPrice);

            // Called only after every column has been added, so any settings it applies can reach
            // all of them, including the trade-specific ones.
            GetGridStyle(); // 获取设置信息
            // Adds 50 blank rows straight into the grid's row collection. DataGridView allows this
            // only when the grid already has columns and no DataSource is set, so this call must
            // stay after the column setup.
            dgvSaleDetail.Rows.Add(50);

            // 会员信息栏等宽排列
            var tupleWidth = pnlVipTuple.Width / 4;

            // The chained assignment runs from right to left, and every one of the eight panels
            // ends up with tupleWidth. For example, an 800 px strip gives each panel 200 px.
            pnlVK1.Width = pnlV1.Width = pnlV2.Width = pnlVK2.Width = pnlV4.Width = pnlV3.Width = pnlVK4.Width = pnlVK3.Width = tupleWidth;
            // The eight labels get the same quarter width, so each caption and value fills its
            // panel slot.
            lblV1.Width = lblV2.Width = lblV3.Width = lblV4.Width = lblVipStore.Width = lblVipNo.Width = lblVipName.Width = lblVipIntegral.Width = tupleWidth;
        }
        #endregion

        /// <summary>
        /// 加载公司Logo
        /// </summary>
        private void LoadCompanyInfo()
        {
            // Any exception while loading the logo, for example a file that is not a valid image,
            // is caught and logged. The form keeps loading with the logo box unchanged.
            try
            {
                #region 加载Logo

                // Only OEM builds replace the logo; non-OEM builds keep the picture box's existing
                // image.
                if (SysPara.Oem)
                {
                    // The logo file is expected in the application folder, named after the
                    // company's ProName with ".png" appended.
                    var logpath = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    // When the file is missing, nothing happens and no error is logged, so a
                    // missing logo fails silently. Image.FromFile keeps the file locked for as
                    // long as the image is in use.
                    if (File.Exists(logpath))
                        picLog.BackgroundImage = Image.FromFile(logpath);
                }

                #endregion

            }
            catch (Exception ex)
            {
                // The error is logged and not shown to the user.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
    }
}
