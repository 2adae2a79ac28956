/*
 * Fills the label-printing grid DGItem from item lists and sends the chosen rows to a label
 * printer. AddItem adds one row per item not yet in the grid, copying its fields, prices, unit
 * choices and extra barcodes, and for items already present only clothing mode merges colour and
 * size data into the existing row. FillClothInfoToGrid keeps a per-row ColQtys string of
 * semicolon-separated entries shaped "itemId_colorId_cmId_bar:qty|color|cm", with BuildColQtys and
 * IsExistsColQty keeping the entries unique. TotalPrint sums the print counts into lblTotalPrint
 * after each import. toolPrint_Click checks printer, template and grid data in turn, builds a
 * print object from an XML template under PrintMold and hands it to PrintBarCode.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Device;
using MILELOR.Tools.HelperClass;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace MILELOR.Tools
{
    public partial class FrmPrintbarCode : FrmBase
    {
        /// <summary>
        /// Rows are keyed by item_id, so a repeated item in listBi_item is added once and later
        /// copies only feed the clothing merge. isQuote stops the stock-based print count from
        /// overriding the row's count. isClothImport is passed through to FillClothInfoToGrid.
        /// </summary>
        private void AddItem(List<bi_item> listBi_item, string sheet_memo, bool isQuote = false, bool isClothImport = false)
        {
            try
            {
                // Default label count for a new row when the item carries no positive item_qty.
                decimal num = decimal.One;
                if (listBi_item != null && listBi_item.Count > 0)
                {
                    if (isCloth)
                    {
                        // In clothing mode the default is 0 so that FillClothInfoToGrid's "+1 per
                        // matched colour/size" gives 1 for the first scan rather than 2.
                        num = 0m;
                    }
                    BizItemCls bizItemCls = new BizItemCls();
                    foreach (bi_item current in listBi_item)
                    {
                        // Linear scan of the grid; -1 means the item has no row yet.
                        int num2 = this.IsExistDG(current.item_id);
                        if (num2 == -1)
                        {
                            // Extra lookup by softid and item_id, used only for valid_flag,
                            // valid_days and item_alias; when it finds nothing those cells stay
                            // null through the null-conditional reads.
                            bi_item mList = this.bizIteminfo.GetItemInfoList2(new bi_item
                            {
                                softid = SysPara.softid,
                                item_id = current.item_id
                            }).FirstOrDefault<bi_item>();
                            int num3 = this.DGItem.Rows.Add();
                            DataGridViewRow dataGridViewRow = this.DGItem.Rows[num3];
                            // Row number is the grid's row count taken right after the add.
                            dataGridViewRow.Cells["Col_No"].Value = this.DGItem.Rows.Count;
                            dataGridViewRow.Cells["ColSeled"].Value = true;
                            dataGridViewRow.Cells["col_sheet_memo"].Value = sheet_memo;
                            dataGridViewRow.Cells["item_barcode"].Value = current.item_barcode;
                            dataGridViewRow.Cells["item_subno"].Value = current.item_subno;
                            dataGridViewRow.Cells["item_name"].Value = current.item_name;
                            dataGridViewRow.Cells["cls_no"].Value = current.cls_no ?? "";
                            dataGridViewRow.Cells["brand_no"].Value = current.brand_no;
                            dataGridViewRow.Cells["brand_name"].Value = current.brand_name;
                            dataGridViewRow.Cells["sale_prc"].Value = current.sale_prc.ToString("0.00");
                            dataGridViewRow.Cells["vip_prc"].Value = current.vip_prc;
                            dataGridViewRow.Cells["in_prc"].Value = current.in_prc;
                            dataGridViewRow.Cells["item_size"].Value = current.item_size;
                            dataGridViewRow.Cells["item_id"].Value = current.item_id;
                            // The *Old columns keep the unchanged prices so the weighed-goods
                            // halving below works from the original value, not from a cell already
                            // halved.
                            dataGridViewRow.Cells["sale_prcOld"].Value = current.sale_prc.ToString("0.00");
                            dataGridViewRow.Cells["vip_prcOld"].Value = current.vip_prc.ToString("0.00");
                            // Unit cell: with a big unit it becomes a small/big choice, as a
                            // combo, unless _isVipSpecSheet, which takes a plain text cell. With
                            // only a small unit it is a text cell, and with no unit it is an empty
                            // read-only text cell.
                            if (!string.IsNullOrWhiteSpace(current.maxunit_no))
                            {
                                if (!this._isVipSpecSheet)
                                {
                                    DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
                                    dataGridViewComboBoxCell.Items.Add(current.unit_no);
                                    dataGridViewComboBoxCell.Items.Add(current.maxunit_no);
                                    GridView.SetCell(dataGridViewRow, "unit_no", dataGridViewComboBoxCell);
                                }
                                else
                                {
                                    GridView.SetCell(dataGridViewRow, "unit_no", new DataGridViewTextBoxCell());
                                }
                                dataGridViewRow.Cells["unit_no"].Value = current.unit_no;
                                dataGridViewRow.Cells["orgUnit"].Value = current.unit_no;
                                dataGridViewRow.Cells["bigUnit"].Value = current.maxunit_no;
                            }
                            else if (!string.IsNullOrWhiteSpace(current.unit_no) && string.IsNullOrWhiteSpace(current.maxunit_no))
                            {
                                GridView.SetCell(dataGridViewRow, "unit_no", new DataGridViewTextBoxCell());
                                dataGridViewRow.Cells["unit_no"].Value = current.unit_no;
                                dataGridViewRow.Cells["orgUnit"].Value = current.unit_no;
                            }
                            else
                            {
                                GridView.SetCell(dataGridViewRow, "unit_no", new DataGridViewTextBoxCell());
                                dataGridViewRow.Cells["unit_no"].ReadOnly = true;
                            }
                            dataGridViewRow.Cells["sup_name"].Value = current.sup_name;
                            dataGridViewRow.Cells["sup_name"].ToolTipText = current.sup_name;
                            dataGridViewRow.Cells["cust_no"].Value = current.cust_no;
                            dataGridViewRow.Cells["cust_name"].Value = current.cust_name;
                            dataGridViewRow.Cells["cust_name"].ToolTipText = current.cust_name;
                            dataGridViewRow.Cells["orgSalePrc"].Value = current.org_prc.ToString("0.00");
                            // orgUnit is written here for every branch, so it also gets unit_no
                            // when the item has no unit at all.
                            dataGridViewRow.Cells["orgUnit"].Value = current.unit_no;
                            dataGridViewRow.Cells["small_orgprc"].Value = current.org_prc.ToString("0.00");
                            // sale_prc shows the list price while small_saleprc takes
                            // GetSalePrice, which can be a lower promotional price.
                            dataGridViewRow.Cells["small_saleprc"].Value = this.GetSalePrice(current).Value.ToString("0.00");
                            dataGridViewRow.Cells["small_vipprc"].Value = current.vip_prc.ToString("0.00");
                            dataGridViewRow.Cells["small_barcode"].Value = current.item_barcode;
                            // Stock is shown only when rdbYes is checked; otherwise the cell stays
                            // empty.
                            if (this.rdbYes.Checked)
                            {
                                dataGridViewRow.Cells["stock"].Value = current.item_stock;
                            }
                            dataGridViewRow.Cells["big_orgprc"].Value = current.big_saleprc.ToString("0.00");
                            dataGridViewRow.Cells["big_saleprc"].Value = this.GetBigSalePrice(current).Value.ToString("0.00");
                            dataGridViewRow.Cells["big_vipprc"].Value = current.big_vipprc.ToString("0.00");
                            dataGridViewRow.Cells["big_barcode"].Value = current.big_barcode;
                            // Example: item_qty 3 gives 3 labels; item_qty 0 falls back to num, so
                            // 1 normally or 0 in clothing mode.
                            dataGridViewRow.Cells["ColprintNum"].Value = ((Utils.ToIntEx(current.item_qty) > 0) ? Utils.ToIntEx(current.item_qty) : Utils.ToIntEx(num));
                            dataGridViewRow.Cells["ColQtys"].Value = current.colorcm_qty;
                            dataGridViewRow.Cells["spec_vipprc"].Value = current.spec_vipprc;
                            dataGridViewRow.Cells["spec_vipprcOld"].Value = current.spec_vipprc;
                            if (this.isCloth)
                            {
                                // In clothing mode this usually replaces the ColprintNum and
                                // ColQtys values set just above.
                                this.FillClothInfoToGrid(current, dataGridViewRow, isClothImport);
                            }
                            else
                            {
                                string value2 = BizSysParam.GetValue(4001.ToString());
                                string value3 = BizSysParam.GetValue(4002.ToString());
                                // For weighed items, system parameter 4001 equal to "1" halves the
                                // sale price and 4002 equal to "1" halves the VIP and special VIP
                                // prices. Example: sale_prcOld "12.00" becomes 6. The halved
                                // values are stored as decimals, not as "0.00" strings.
                                if (this.IsWeight(current.item_id))
                                {
                                    if (value2 == "1")
                                    {
                                        dataGridViewRow.Cells["sale_prc"].Value = Utils.ToDecimal(dataGridViewRow.Cells["sale_prcOld"].Value) / 2m;
                                    }
                                    if (value3 == "1")
                                    {
                                        dataGridViewRow.Cells["vip_prc"].Value = Utils.ToDecimal(dataGridViewRow.Cells["vip_prcOld"].Value) / 2m;
                                        dataGridViewRow.Cells["spec_vipprc"].Value = Utils.ToDecimal(dataGridViewRow.Cells["spec_vipprcOld"].Value) / 2m;
                                    }
                                }
                                // Parameter 5001 set to "1" or "2" swaps the unit cell for a text
                                // cell holding a fixed unit label for weighed items. This
                                // overrides any unit combo built above.
                                string value4 = BizSysParam.GetValue(5001.ToString());
                                if (value4 == "1" && this.IsWeight(current.item_id))
                                {
                                    GridView.SetCell(dataGridViewRow, "unit_no", new DataGridViewTextBoxCell());
                                    dataGridViewRow.Cells["unit_no"].Value = "斤";
                                }
                                else if (value4 == "2" && this.IsWeight(current.item_id))
                                {
                                    GridView.SetCell(dataGridViewRow, "unit_no", new DataGridViewTextBoxCell());
                                    dataGridViewRow.Cells["unit_no"].Value = "500g";
                                }
                                dataGridViewRow.Cells["valid_flag"].Value = mList?.valid_flag;
                                dataGridViewRow.Cells["valid_days"].Value = mList?.valid_days;
                            }
                            dataGridViewRow.Cells["item_area"].Value = current.item_area;
                            dataGridViewRow.Cells["sup_no"].Value = current.sup_no;
                            dataGridViewRow.Cells["str_memo1"].Value = current.str_memo1;
                            dataGridViewRow.Cells["str_memo2"].Value = current.str_memo2;
                            dataGridViewRow.Cells["str_memo3"].Value = current.str_memo3;
                            dataGridViewRow.Cells["num_memo1"].Value = current.num_memo1;
                            dataGridViewRow.Cells["num_memo2"].Value = current.num_memo2;
                            dataGridViewRow.Cells["num_memo3"].Value = current.num_memo3;
                            dataGridViewRow.Cells["item_memo"].Value = current.item_memo;
                            dataGridViewRow.Cells["col_itemyear"].Value = current.item_year;
                            dataGridViewRow.Cells["col_itemsex"].Value = current.item_sex;
                            dataGridViewRow.Cells["col_itemseason"].Value = current.item_season;
                            dataGridViewRow.Cells["vip_prc2"].Value = current.vip_prc2;
                            dataGridViewRow.Cells["small_vipprc2"].Value = current.vip_prc2;
                            dataGridViewRow.Cells["big_vipprc2"].Value = current.big_vipprc2;
                            dataGridViewRow.Cells["vip_prc3"].Value = current.vip_prc3;
                            dataGridViewRow.Cells["small_vipprc3"].Value = current.vip_prc3;
                            dataGridViewRow.Cells["big_vipprc3"].Value = current.big_vipprc3;
                            dataGridViewRow.Cells["bar_qty"].Value = current.bar_qty;
                            dataGridViewRow.Cells["big_barqty"].Value = current.big_barqty;
                            dataGridViewRow.Cells["start_date"].Value = current.start_date;
                            dataGridViewRow.Cells["end_date"].Value = current.end_date;
                            // Extra barcodes are always looked up for unit "A" here, even when the
                            // row is switched to the big unit further down.
                            this.AddItemTuple(num3, current.item_id, current.bar_qty, "A");
                            dataGridViewRow.Cells["fabric"].Value = current.fabric;
                            dataGridViewRow.Cells["base_fabric"].Value = current.base_fabric;
                            // The raw cls_no written earlier is replaced by the class name, except
                            // for the literal bundle class value, which stays as it is.
                            if (current.cls_no != "特价打包")
                            {
                                dataGridViewRow.Cells["cls_no"].Value = bizItemCls.GetClsInfo(current.cls_no).cls_name;
                            }
                            // With stock-based printing on, the label count becomes the stock
                            // quantity, except for quote imports.
                            if (this.isPrintStockNum && !isQuote)
                            {
                                dataGridViewRow.Cells["ColprintNum"].Value = Convert.ToInt32(current.item_stock);
                            }
                            // The row starts on the big unit when the item has both units and the
                            // current searchNum equals its big_barcode, or when unit_type is "B".
                            // ChangeClsNoIndex is then called for the row with 1.
                            if (!(string.IsNullOrWhiteSpace(current.unit_no) || string.IsNullOrWhiteSpace(current.maxunit_no) || string.IsNullOrEmpty(this.searchNum) || !(this.searchNum == current.big_barcode)) || current.unit_type == "B")
                            {
                                dataGridViewRow.Cells["unit_no"].Value = current.maxunit_no;
                                int rowIndex = num3;
                                this.ChangeClsNoIndex(rowIndex, 1);
                            }
                            dataGridViewRow.Cells["item_alias"].Value = mList?.item_alias;
                        }
                        else
                        {
                            // An item that already has a row is ignored outside clothing mode; in
                            // clothing mode its colour/size data is merged into that row.
                            if (this.isCloth)
                            {
                                DataGridViewRow row = this.DGItem.Rows[num2];
                                this.FillClothInfoToGrid(current, row, isClothImport);
                            }
                        }
                    }
                }
                // Runs even for a null or empty list, so the total always reflects the current
                // grid.
                this.TotalPrint();
            }
            catch (Exception ex)
            {
                // Any failure stops the import partway, which can leave a partly filled last row;
                // the total is refreshed and the user is told.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                this.TotalPrint();
                MessageBoxEx.Show("导入出错," + ex.Message);
            }
        }

        /// <summary>
        /// Three cases. When the item carries a qtys string it is copied as is. Otherwise the
        /// colour/size variants are looked up: no variants gives a placeholder entry, a single
        /// variant is merged directly, and with several variants only the one whose bar equals
        /// _SearchKey is merged. The isCloth check inside makes this a no-op outside clothing mode.
        /// </summary>
        private void FillClothInfoToGrid(bi_item obj, DataGridViewRow dgRow, bool isClothImport)
        {
            if (isCloth)
            {
                if (!string.IsNullOrWhiteSpace(obj.qtys))
                {
                    dgRow.Cells["ColQtys"].Value = obj.qtys;
                    // An explicit clothing import keeps item_qty as given, even 0. Other callers
                    // get at least 1.
                    int num = Utils.ToIntEx(obj.item_qty);
                    if (isClothImport)
                    {
                        dgRow.Cells["ColprintNum"].Value = num;
                    }
                    else
                    {
                        dgRow.Cells["ColprintNum"].Value = ((num > 0) ? num : 1);
                    }
                }
                else
                {
                    int num2 = SysPara.softid;
                    int num3 = obj.item_id;
                    BizStock bizStock = new BizStock();
                    // One row per colour/size variant of the item, with names, ids and the variant
                    // barcode colorcm_bar.
                    System.Data.DataTable dataTable = bizStock.SelectColorCm(num2, num3);
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        string itemNoSub = obj.item_subno;
                        // Placeholder for an item without variants: colour and size ids 0, and a
                        // bar made from item_subno plus six zeros. Example: item 15 with subno
                        // "A1" gives "15_0_0_A1000000:1" followed by fixed colour and size text.
                        dgRow.Cells["ColQtys"].Value = string.Format("{0}_0_0_{1}000000:1|不定|无", num3, itemNoSub);
                        dgRow.Cells["ColprintNum"].Value = ((Utils.ToIntEx(obj.item_qty) > 0) ? Utils.ToIntEx(obj.item_qty) : 1);
                    }
                    else
                    {
                        // With exactly one variant no key match is needed. Its entry carries the
                        // item's quantity, and the print count is set to that quantity rather than
                        // increased.
                        if (dataTable.Rows.Count == 1)
                        {
                            System.Data.DataRow dataRow = dataTable.Rows[0];
                            int num4 = (Utils.ToIntEx(obj.item_qty) > 0) ? Utils.ToIntEx(obj.item_qty) : 1;
                            string str_color = Utils.ToStringEx(dataRow["color_name"]);
                            string str_cm = Utils.ToStringEx(dataRow["cm_name"]);
                            int num5 = Utils.ToIntEx(dataRow["color_id"]);
                            int num6 = Utils.ToIntEx(dataRow["cm_id"]);
                            string str_colorCm = Utils.ToStringEx(dataRow["colorcm_bar"]);
                            string text = dgRow.Cells["ColQtys"].Value?.ToString();
                            text = this.BuildColQtys(text, string.Format("{0}_{1}_{2}_{3}:{4}|{5}|{6};", new object[]
                            {
                                num3,
                                num5,
                                num6,
                                str_colorCm,
                                num4,
                                str_color,
                                str_cm
                            }));
                            dgRow.Cells["ColQtys"].Value = text;
                            dgRow.Cells["ColprintNum"].Value = num4;
                            return;
                        }
                        // Apostrophes are doubled to fit DataTable.Select filter syntax. A null
                        // search key is treated as empty, which matches only a variant with an
                        // empty bar.
                        System.Data.DataRow[] array = dataTable.Select("colorcm_bar='" + (this._SearchKey ?? "").Replace("'", "''") + "'");
                        // Zero or several matches leave the row untouched.
                        if (array.Length == 1)
                        {
                            System.Data.DataRow dataRow2 = array[0];
                            string str_color = Utils.ToStringEx(dataRow2["color_name"]);
                            string str_cm = Utils.ToStringEx(dataRow2["cm_name"]);
                            int num7 = Utils.ToIntEx(dataRow2["color_id"]);
                            int num8 = Utils.ToIntEx(dataRow2["cm_id"]);
                            string str_colorCm = Utils.ToStringEx(dataRow2["colorcm_bar"]);
                            string text = dgRow.Cells["ColQtys"].Value?.ToString();
                            string text2 = string.Format("{0}_{1}_{2}_{3}:1|{4}|{5};", new object[]
                            {
                                num3,
                                num7,
                                num8,
                                str_colorCm,
                                str_color,
                                str_cm
                            });
                            // Scanning the same variant again changes nothing, because the
                            // identical entry text, including its ":1" quantity, is already
                            // present.
                            if (this.IsExistsColQty(text, text2))
                            {
                                return;
                            }
                            text = this.BuildColQtys(text, text2);
                            dgRow.Cells["ColQtys"].Value = text;
                            int num9 = 0;
                            if (dgRow.Cells["ColprintNum"].Value != null)
                            {
                                num9 = Convert.ToInt32(dgRow.Cells["ColprintNum"].Value);
                            }
                            // Each newly added variant adds one label. Example: a count of 2
                            // becomes 3; an empty cell counts as 0 and becomes 1.
                            dgRow.Cells["ColprintNum"].Value = num9 + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares whole entries: newQtys loses its trailing ';' and must equal one of the
        /// ';'-separated parts. Example: old "5_1_2_X:1|r|s" and new "5_1_2_X:1|r|s;" gives true.
        /// Empty or null old text gives false.
        /// </summary>
        private bool IsExistsColQty(string oldQtys, string newQtys)
        {
            if (string.IsNullOrEmpty(oldQtys))
            {
                return false;
            }
            List<string> list = oldQtys.Split(new char[]
            {
                ';'
            }).Distinct<string>().ToList<string>();
            return list.Contains(newQtys.TrimEnd(new char[]
            {
                ';'
            }));
        }

        /// <summary>
        /// Appends with ';', splits, drops repeated parts keeping the first occurrence in order,
        /// and rejoins. Example: old "a;b" with new "b" gives "a;b". Empty old text returns newQtys
        /// unchanged.
        /// </summary>
        private string BuildColQtys(string oldQtys, string newQtys)
        {
            if (string.IsNullOrEmpty(oldQtys))
            {
                return newQtys;
            }
            string str = oldQtys + ";" + newQtys;
            List<string> list = str.Split(new char[]
            {
                ';'
            }).Distinct<string>().ToList<string>();
            str = string.Join(";", list);
            return str;
        }

        /// <summary>
        /// Fills the barAssist cell of row index from the item's extra barcodes for the given unit.
        /// When qty is 0 or less the cell is an empty text cell, when qty is 1 it holds the first
        /// barcode, and above 1 it becomes an editable combo of all barcodes with the first one
        /// selected. Clothing trade always gets an empty read-only cell without a lookup.
        /// </summary>
        private void AddItemTuple(int index, int itemId, int qty, string unit = "A")
        {
            this.DGItem["barAssist", index].ReadOnly = true;
            // Compared in lower case; a null posTrade never equals "clothing".
            if (SysPara.posTrade?.ToLower() == "clothing")
            {
                this.DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                this.DGItem["barAssist", index].Value = "";
                this.DGItem["barAssist", index].ReadOnly = true;
                return;
            }
            // Lookup errors are only logged, leaving whatever cell was already placed.
            try
            {
                if (qty <= 0)
                {
                    this.DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                    this.DGItem["barAssist", index].Value = "";
                }
                else if (qty == 1)
                {
                    this.DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                    List<bi_itembar> itembarList = this.bizInfo.GetItembarList(itemId, unit);
                    if (itembarList != null)
                    {
                        this.DGItem["barAssist", index].Value = itembarList.FirstOrDefault<bi_itembar>().item_barcode;
                    }
                    else
                    {
                        this.DGItem["barAssist", index].Value = "";
                    }
                }
                else
                {
                    List<bi_itembar> itembarList = this.bizInfo.GetItembarList(itemId, unit);
                    if (itembarList != null)
                    {
                        DataGridViewComboBoxCell cmb;
                        this.DGItem["barAssist", index] = cmb = new DataGridViewComboBoxCell();
                        itembarList.ForEach(delegate (bi_itembar t)
                        {
                            cmb.Items.Add(t.item_barcode);
                        });
                        this.DGItem["barAssist", index].Value = itembarList.FirstOrDefault<bi_itembar>().item_barcode;
                        this.DGItem["barAssist", index].ReadOnly = false;
                    }
                    else
                    {
                        this.DGItem["barAssist", index] = new DataGridViewTextBoxCell();
                        this.DGItem["barAssist", index].Value = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            // Runs after every path, including a logged exception. Only the multi-barcode combo
            // ends up editable.
            if (!(this.DGItem["barAssist", index] is DataGridViewComboBoxCell)) this.DGItem["barAssist", index].ReadOnly = true;
        }

        /// <summary>
        /// With zk_flag "0" the list price is used. Otherwise the unit "A" price from BizPrice is
        /// taken only if the call succeeded and it is lower. Example: list 10 and computed 8 gives
        /// 8; computed 12 gives 10. Either way the result holds a value.
        /// </summary>
        private decimal? GetSalePrice(bi_item item)
        {
            decimal? result;
            if (item.zk_flag == "0")
            {
                result = new decimal?(item.sale_prc);
            }
            else
            {
                SalePriceRet salePrice = BizPrice.GetSalePrice(item, "A", "", false);
                result = ((salePrice.bResult && salePrice.Price < item.sale_prc) ? salePrice.Price : new decimal?(item.sale_prc));
            }
            return result;
        }

        /// <summary>
        /// Same rule as GetSalePrice, for unit "B" against big_saleprc.
        /// </summary>
        private decimal? GetBigSalePrice(bi_item item)
        {
            decimal? result;
            if (item.zk_flag == "0")
            {
                result = new decimal?(item.big_saleprc);
            }
            else
            {
                SalePriceRet salePrice = BizPrice.GetSalePrice(item, "B", "", false);
                result = ((salePrice.bResult && salePrice.Price < item.big_saleprc) ? salePrice.Price : new decimal?(item.big_saleprc));
            }
            return result;
        }

        /// <summary>
        /// Sums ColprintNum over every grid row, whether or not its ColSeled box is ticked.
        /// </summary>
        private void TotalPrint()
        {
            int num = 0;
            for (int i = 0; i < this.DGItem.Rows.Count; i++)
            {
                num += Utils.ToIntEx(this.DGItem["ColprintNum", i].Value);
            }
            this.lblTotalPrint.Text = string.Format("{0}", num);
        }

        /// <summary>
        /// Compares item_id as text and returns the first matching row index.
        /// </summary>
        private int IsExistDG(int itemid)
        {
            for (int i = 0; i < this.DGItem.Rows.Count; i++)
            {
                if (this.DGItem["item_id", i].Value.ToString() == itemid.ToString())
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Old printing path, refused while the new barcode print mode (chkIsBarPrint) is on. The
        /// steps run in order: printer chosen in FrmPrintOption, template from cmbModel, rows from
        /// GetDGData. Each missing input stops with a message before anything is printed.
        /// </summary>
        private void toolPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkIsBarPrint.Checked)
                {
                    MessageBoxEx.Show("开启新打印的模式下不能旧打印!", "", false);
                }
                else
                {
                    FrmPrintOption frmPrintOption = new FrmPrintOption(DesignType.normal);
                    if (frmPrintOption.ShowDialog() == DialogResult.OK)
                    {
                        string printDivType = frmPrintOption.printDivType;
                        string printName = frmPrintOption.printName;
                        if (string.IsNullOrEmpty(printName))
                        {
                            MessageBoxEx.Show("没有选择打印机", "", false);
                        }
                        else
                        {
                            string text = this.cmbModel.Text;
                            if (string.IsNullOrEmpty(text))
                            {
                                MessageBoxEx.Show("没有选择模版", "", false);
                            }
                            else
                            {
                                System.Data.DataTable dGData = this.GetDGData();
                                if (dGData.Rows.Count <= 0)
                                {
                                    MessageBoxEx.Show("没有选择任何行", "", false);
                                }
                                else
                                {
                                    // History is recorded before the template is loaded, so it is
                                    // kept even when building the print object fails.
                                    this.AddHistory(dGData);
                                    // The pixel value derived from the chosen print type is passed
                                    // to template building. The print type itself then selects how
                                    // PrintBarCode sends the job.
                                    int pixels = DeCommon.GetPixels(printDivType);
                                    ResultT<PrintObj> printObj = FrmDCommon.GetPrintObj(Path.Combine("PrintMold", text + ".xml"), dGData, pixels);
                                    if (!printObj.bResult)
                                    {
                                        MessageBoxEx.Show(this, printObj.errMsg, "", false);
                                    }
                                    else
                                    {
                                        PrintObj oResult = printObj.oResult;
                                        oResult.PrintName = printName;
                                        oResult.LableNum = printObj.oResult.LableNum;
                                        oResult.iDarkness = printObj.oResult.iDarkness;
                                        PrintBarCode printBarCode = new PrintBarCode();
                                        bool isOldMinPrint = false;
                                        // IsOldMinPrint is false when no food settings are
                                        // present.
                                        if (this.setupSet.setupFoodSet != null)
                                        {
                                            isOldMinPrint = this.setupSet.setupFoodSet.IsOldMinPrint;
                                        }
                                        PrintType printType = DeCommon.GetPrintType(printDivType);
                                        Result result = printBarCode.Print(printType, oResult, isOldMinPrint);
                                        if (result.bResult)
                                        {
                                            MessageBoxEx.Show("已成功发送到打印机", "", false);
                                        }
                                        else
                                        {
                                            MessageBoxEx.Show(result.errMsg, "", false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                // Any exception in the chain is logged and shown; nothing is retried.
                MessageBoxEx.Show("打印出错," + ex.Message, "", false);
            }
        }

        /// <summary>
        /// Loads config.xml, replaces only the print type and printer name, and writes the whole
        /// object back, so other settings keep their loaded values.
        /// </summary>
        private void SavePrintConfig(string printDivType, string printName)
        {
            Config config = (Config)Xml.Load(typeof(Config), "config.xml");
            config.PrintDivType = printDivType;
            config.PrintName = printName;
            Xml.Save(config, "config.xml");
        }
    }
}
