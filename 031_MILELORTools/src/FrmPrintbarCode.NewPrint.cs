/*
 * Manages the barcode-label print grid DGItem: radio and check toggles rewrite the price or unit
 * cells of weighed items and save the choice as system parameters, while several import dialogs
 * feed rows into the grid through SelectItem or AddItem. Cell handlers keep the print count
 * ColprintNum and, in clothing mode, the ColQtys colour and size string in step, then call
 * TotalPrint. The print and preview commands read the rows from GetDGData, check the printer, the
 * template name and the template file, and pass the rows to NewPrintPrintData. NewPrintPrintData
 * builds an XML command, percent-encodes it and posts it to a print service on 127.0.0.1. The
 * handlers share the form state DGItem, setupSet, isCloth, isNewPrint, cmbModel and bizIteminfo,
 * and setupSet must be set before any handler that reads setupPrintSet runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Tools.HelperClass;
using Sys_systemParam = MILELOR.Tools.Model.Sys_systemParam;
using SysPara = MILELOR.Tools.Model.SysPara;
using bi_item = MILELOR.Tools.Model.bi_item;
using MILELOR.Tools.UControlEx;
using MILELOR.Utility;
using System.Linq;
using System.IO;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Tools
{
    public partial class FrmPrintbarCode : FrmBase
    {
        /// <summary>
        /// Saves one visible (is_disp "1") parameter for the current softid under the given id. An
        /// exception is only logged, so the toggles that call this still change the grid even when
        /// saving fails.
        /// </summary>
        private void SaveParam(string sysValue, string sysId)
        {
            try
            {
                BizSysParam.SaveValue(new Sys_systemParam()
                {
                    softid = SysPara.softid,
                    is_disp = "1",
                    sys_value = sysValue,
                    sys_id = sysId,
                });
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), e);
            }
        }

        /// <summary>
        /// Rewrites sale_prc only on rows whose item IsWeight reports as weighed, calling
        /// GetItemFlag once per row. Checked halves the stored sale_prcOld; unchecked copies
        /// sale_prcOld back. Because the result is always derived from sale_prcOld, repeated clicks
        /// do not compound. For example, sale_prcOld 12.00 gives 6.00 on every checked click and
        /// 12.00 on every unchecked click.
        /// </summary>
        private void chkWeight_Click(object sender, EventArgs e)
        {
            if (chkWeightS.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["sale_prc", i].Value = Utils.ToDecimal(DGItem["sale_prcOld", i].Value) / 2; ;
                    }
                }
                // The state is saved as "1" (checked) or "0" (unchecked) under parameter id 4001.
                SaveParam("1", "4001");
            }
            else
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["sale_prc", i].Value = DGItem["sale_prcOld", i].Value;
                    }
                }
                SaveParam("0", "4001");

            }

        }

        /// <summary>
        /// Puts the unit_no of each weighed row back to its orgUnit. This is option "0" of
        /// parameter 5001, which rdbJin and rdbGram share with the values "1" and "2".
        /// </summary>
        private void rdbNoHandle_Click(object sender, EventArgs e)
        {
            if (rdbNoHandle.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        try
                        {
                            // When the row has a bigUnit, the cell becomes a combo box listing
                            // orgUnit and then bigUnit. This lets the user switch units, and the
                            // cell starts on orgUnit, its first item.
                            if (DGItem["bigUnit", i].Value != null)
                            {
                                DataGridViewComboBoxCell dgvcc = new DataGridViewComboBoxCell();
                                dgvcc.Items.Add(DGItem["orgUnit", i].Value);
                                dgvcc.Items.Add(DGItem["bigUnit", i].Value);
                                // The new cell has to be placed before Value is set, so that the
                                // value lands in the combo cell rather than in the cell it
                                // replaces.
                                DGItem["unit_no", i] = dgvcc;
                                DGItem["unit_no", i].Value = DGItem["orgUnit", i].Value;
                            }
                            else
                            {
                                DGItem["unit_no", i].Value = DGItem["orgUnit", i].Value;
                            }
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
                SaveParam("0", "5001");
            }
        }

        private void rdbJin_Click(object sender, EventArgs e)
        {
            if (rdbJin.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        // A fresh text-box cell replaces any combo cell left by rdbNoHandle, so
                        // the fixed text "斤" can be stored whatever the cell held before. The
                        // choice is saved as "1" under 5001.
                        DataGridViewTextBoxCell dgvcc = new DataGridViewTextBoxCell();
                        DGItem["unit_no", i] = dgvcc;
                        DGItem["unit_no", i].Value = "斤";
                    }
                }
                SaveParam("1", "5001");
            }
        }

        private void rdbGram_Click(object sender, EventArgs e)
        {
            if (rdbGram.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        // Same as rdbJin, but the text is "500g" and the saved value is "2" under
                        // 5001.
                        DataGridViewTextBoxCell dgvcc = new DataGridViewTextBoxCell();
                        DGItem["unit_no", i] = dgvcc;
                        DGItem["unit_no", i].Value = "500g";
                    }
                }
                SaveParam("2", "5001");
            }
        }

        private bool IsWeight(int item_id)
        {
            // Returns true only when the flag string equals "01" exactly. Null or any other value
            // gives false. A new BizItemInfo is created on every call.
            BizItemInfo biz = new BizItemInfo();
            string flag = biz.GetItemFlag(SysPara.softid, item_id);
            return flag == "01" ? true : false;
        }

        private void toolimportBarCode_Click(object sender, EventArgs e)
        {
            try
            {
                // Grid columns whose names are in this list are offered to the import dialog. The
                // name check ignores case, and the offered fields keep the order of DGItem.Columns
                // rather than the order of this array.
                string[] Cols = new string[] {
                    "ColprintNum",
                    "item_name",
                    "item_barcode",
                    "item_subno",
                    "brand_no",
                    "cls_no",
                    "sale_prc",
                    "vip_prc",
                    "unit_no",
                    "item_size",
                    "brand_name",
                    "sup_name",
                    "item_area",
                    "barAssist",
                    "vip_prc2",
                    "vip_prc3",
                    "item_memo",
                    "str_memo1",
                    "str_memo2",
                    "str_memo3",
                    "num_memo1",
                    "num_memo2",
                    "num_memo3",
                    "start_date",
                    "end_date",
                    "valid_days",
                    "item_alias"};

                // For the "clothing" and "food" trades, valid_days is not offered. A null or blank
                // posTrade keeps the full list.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing" || (SysPara.posTrade.ToLower() == "food")))
                {
                    Cols = Cols.Except(new[] { "valid_days" }).ToArray();
                }
                List<PrintEx> print = new List<PrintEx>();

                foreach (DataGridViewColumn dc in DGItem.Columns)
                {
                    string ColName = dc.Name;
                    if (Cols.Any(x => x.ToLower() == ColName.ToLower()))
                    {
                        print.Add(new PrintEx(dc.Name, dc.HeaderText, 30, false));
                    }
                    // In clothing mode, five colour and size fields are added at the position
                    // where the ColQtys column appears. They are not grid columns, so they are not
                    // matched against Cols.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                    {
                        if (ColName == "ColQtys")
                        {
                            print.Add(new PrintEx("color_name", "颜色", 30, false));
                            print.Add(new PrintEx("cm_name", "尺码", 30, false));
                            print.Add(new PrintEx("colorcm_bar", "色码", 30, false));

                            print.Add(new PrintEx("color_id", "颜色id", 30, false));
                            print.Add(new PrintEx("cm_id", "尺码id", 30, false));
                        }
                    }
                }
                FrmPrintIpBarCode FrmPrint = new FrmPrintIpBarCode(print, "FrmPrintbarCode");
                // isPrintStockNum is true only when parameter 3001 is exactly "1". It is read just
                // before the dialog opens.
                string paramvalue = BizSysParam.GetValue("3001");
                isPrintStockNum = (paramvalue == "1") ? true : false;
                // Rows chosen in the import dialog come back through the Import event into
                // SelectItem.
                FrmPrint.Import += SelectItem;
                FrmPrint.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 条码，副编码都为空
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool IsNullBarcodeSubNo(bi_item item)
        {
            // The literal text "NULL" counts the same as null or whitespace. The result is true
            // only when both the barcode and the sub-number are empty in that sense.
            return ((item.item_barcode == "NULL" || string.IsNullOrWhiteSpace(item.item_barcode))
                    && (item.item_subno == "NULL" || string.IsNullOrWhiteSpace(item.item_subno)));
        }

        /// <summary>
        /// Resolves each imported item to a grid row and merges rows that share an item_id before
        /// handing the whole list to AddItem. For example, two imports of item_id 7 with item_qty 2
        /// and 3 become one row with item_qty 5, and their qtys strings are joined with ";".
        /// </summary>
        public void SelectItem(List<bi_item> items)
        {
            // If any item has no barcode, no sub-number and no colorcm_bar, the whole batch is
            // dropped, including the valid items.
            if (items.Any(x => IsNullBarcodeSubNo(x) && string.IsNullOrWhiteSpace(x.colorcm_bar)))
            {
                return;
            }
            List<bi_item> list = new List<bi_item>();
            // 遍历items 获取数据
            for (int i = 0; i < items.Count; i++)
            {
                bi_item item = items[i];
                bi_item biz = new bi_item();
                biz.softid = SysPara.softid;
                biz.item_barcode = item.item_barcode;
                biz.item_subno = item.item_subno;
                biz.colorcm_bar = item.colorcm_bar;
                biz.item_stock = item.item_stock;
                // The lookup key is the barcode, sub-number, colour-size barcode and stock of the
                // imported item, within the current softid.
                List<bi_item> dt = bizIteminfo.GetItemInfoList2(biz);
                // In clothing mode, a non-empty qtys string and a non-zero item_qty from the
                // import override the values on every looked-up row.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                {
                    foreach (bi_item row in dt)
                    {
                        if (!string.IsNullOrWhiteSpace(item.qtys))
                        {
                            row.qtys = item.qtys;
                        }
                        if (item.item_qty != 0)
                        {
                            row.item_qty = item.item_qty;
                        }
                    }
                }
                if (dt.Count == 0)// 查询特价打印
                {
                    // This fallback runs only when the normal lookup found nothing, and it
                    // searches by barcode alone.
                    dt.AddRange(bizIteminfo.GetSpcePackItem2(biz.item_barcode));
                }

                List<bi_item> DTorgpr = GetbranchPrice(dt);//处理门店价格，如果有门店多价效果，则弹窗选择
                bi_item biorgpr = null;
                if (DTorgpr.Count > 0)//门店多价效果
                {
                    // With several store prices, a cancelled choice in FrmSelItem aborts the whole
                    // import. Nothing is added, not even the items already resolved in earlier
                    // loop passes.
                    if (DTorgpr.Count > 1)
                    {
                        FrmSelItem frManyPrice = new FrmSelItem(DTorgpr);
                        if (frManyPrice.ShowDialog() != DialogResult.OK) return;
                        biorgpr = DTorgpr[frManyPrice.iSelItemId];
                    }
                    else if (DTorgpr.Count == 1)
                    {
                        biorgpr = DTorgpr[0];
                    }

                    // Only a positive imported sale_prc overrides the price of the chosen row;
                    // zero or a negative value keeps the looked-up price.
                    if (item.sale_prc > 0)
                    {
                        biorgpr.sale_prc = item.sale_prc;
                    }
                    // Merging is by item_id, so the same item arriving through a barcode on one
                    // line and a sub-number on another still ends up in one row.
                    bi_item ExistsItem = list.FirstOrDefault(t => t.item_id == biorgpr.item_id);
                    if (ExistsItem != null)
                    {
                        ExistsItem.qtys = ExistsItem.qtys + ";" + biorgpr.qtys;
                        ExistsItem.item_qty += item.item_qty;
                    }
                    else 
                    {
                        // A new row gets both item_stock and item_qty set to the imported
                        // item_qty.
                        biorgpr.item_stock = biorgpr.item_qty = item.item_qty;
                        list.Add(biorgpr);
                    }
                }

            }
            // The batch reaches the grid only after the loop finishes, and focus then returns to
            // the search box for the next scan.
            AddItem(list, string.Empty, false, isCloth);
            txtSechkey.Focus();
        }

        private void txtSechkey_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the search button.
            if (e.KeyCode == Keys.Return)
            {
                btnSech_Click(sender, e);
            }
        }

        private void tsbImportInstore_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens with stock shown or hidden according to rdbYes. Its rows reach
                // the grid through AddItem, and GetStockParam answers its parameter requests.
                bool isShowStock = rdbYes.Checked;
                FrmInStore frm = new FrmInStore(isShowStock);
                frm.GetParam += GetStockParam;
                frm.SelItem += AddItem;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void toolStoreRequst_Click(object sender, EventArgs e)
        {
            try
            {
                // Works the same way as the in-store import, with a requisition dialog as the
                // source. Errors are logged under the FrmStoreRequisition type.
                bool isShowStock = rdbYes.Checked;
                FrmStoreRequisition frm = new FrmStoreRequisition(isShowStock);
                frm.GetParam += GetStockParam;
                frm.SelItem += AddItem;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStoreRequisition), ex);
            }
        }

        private void DGItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only a click on ColprintNum in a data row counts here, and only when posTrade is
                // clothing. This check uses posTrade, while CellEndEdit uses isCloth.
                if (e.RowIndex != -1 && DGItem.Columns[e.ColumnIndex].Name == "ColprintNum")
                {
                    if (string.IsNullOrWhiteSpace(SysPara.posTrade) || SysPara.posTrade.ToLower() != "clothing") return;

                    int softid = SysPara.softid;
                    int item_id = Utils.ToIntEx(DGItem.Rows[e.RowIndex].Cells["item_id"].Value);
                    DataTable dt = new BizStock().SelectColorCm(softid, item_id);
                    // The colour and size dialog opens only when the item has more than one colour
                    // and size row. With zero or one row, CellEndEdit builds ColQtys instead.
                    if (dt != null && dt.Rows.Count > 1)
                    {
                        // ColprintNum becomes read-only for this row. After that, its count
                        // changes only through the dialog, which writes ColQtys and the total
                        // together.
                        DGItem.Rows[e.RowIndex].Cells["ColprintNum"].ReadOnly = true;
                        DGItem.EndEdit();
                        string Qtys = Utils.ToStringEx(DGItem.Rows[e.RowIndex].Cells["ColQtys"].Value);
                        ColorCmParam ccParam = new ColorCmParam()
                        {
                            ColorCmTable = dt,
                            ItemId = item_id,
                            Qtys = Qtys,
                            SearchKey = _SearchKey
                        };
                        using (FrmColorCmPub frColorCm = new FrmColorCmPub(ccParam))
                        {
                            frColorCm.StartPosition = FormStartPosition.CenterScreen;
                            // Only OK writes back. The total count is converted with ToIntEx
                            // before it is stored, and TotalPrint then recomputes the form totals.
                            if (frColorCm.ShowDialog() == DialogResult.OK)
                            {
                                DGItem.Rows[e.RowIndex].Cells["ColQtys"].Value = frColorCm.qtys;
                                DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value = Utils.ToIntEx(frColorCm.totalQty);
                                TotalPrint();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void FrmPrintbarCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // On close, setupSet goes through DoSetSetupSet and is then written to Config.xml.
                // A failure is only logged and does not stop the form from closing.
                if (setupSet != null)
                {
                    DoSetSetupSet(setupSet);
                    Xml.SaveConfig(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void DGItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs when editing of a ColprintNum cell ends. A negative count is reset to 0 after a
            // message. TotalPrint runs at the end in every case.
            if (e.RowIndex != -1 && DGItem.Columns[e.ColumnIndex].Name == "ColprintNum")
            {
                if (Utils.ToDecimal(DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value) < 0)
                {
                    MessageBoxEx.Show("打印份数不能小于0", "", false);
                    DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value = 0;
                }
                if (isCloth)
                {
                    int softid = SysPara.softid;
                    int item_id = Utils.ToIntEx(DGItem["item_id", e.RowIndex].Value);
                    string item_subno = Utils.ToStringEx(DGItem["item_subno", e.RowIndex].Value);
                    DataTable dt = new BizStock().SelectColorCm(softid, item_id);
                    int printNum = Utils.ToIntEx(DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value);
                    // When the item has exactly one colour and size row, ColQtys becomes
                    // item_id_colorid_cmid_colorcm_bar:count|color_name|cm_name. For example, item
                    // 15, colour 3, size 7, barcode "ABC", count 2 and names "red" and "M" give
                    // "15_3_7_ABC:2|red|M". With more than one row, ColQtys is left for the dialog
                    // in CellContentClick to set.
                    if (dt != null && dt.Rows.Count == 1)
                    {
                        string color_name = Utils.ToStringEx(dt.Rows[0]["color_name"]);
                        string cm_name = Utils.ToStringEx(dt.Rows[0]["cm_name"]);
                        int color_id = Utils.ToIntEx(dt.Rows[0]["color_id"]);
                        int cm_id = Utils.ToIntEx(dt.Rows[0]["cm_id"]);
                        string colorcm_bar = Utils.ToStringEx(dt.Rows[0]["colorcm_bar"]);

                        string temp = item_id.ToString() + "_" + color_id.ToString() + "_" + cm_id.ToString() + "_" + colorcm_bar + ":" + printNum.ToString() + "|" + color_name + "|" + cm_name;
                        DGItem["ColQtys", e.RowIndex].Value = temp;
                    }
                    else if (dt == null || dt.Rows.Count == 0)
                    {
                        // With no colour or size rows, the ids are 0, the barcode is item_subno
                        // followed by "000000", and the names are the fixed texts "不定" and "无".
                        // For example, item 15, sub-number "8801" and count 2 give
                        // "15_0_0_8801000000:2|不定|无".
                        DGItem["ColQtys", e.RowIndex].Value = item_id.ToString() + "_0_0_" + item_subno + "000000:" + printNum.ToString() + "|" + "不定" + "|" + "无";
                    }
                }
                TotalPrint();
            }
        }

        private void toolModify_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits a checkbox that is still being edited, so its value is seen by
                // the scan below.
                DGItem.EndEdit();
                int rownum = 0;
                // The scan stops at the first ticked ColSeled row, so rownum ends as 0 or 1 and
                // serves only as a found flag.
                for (int i = DGItem.Rows.Count - 1; i >= 0; i--)
                {
                    // A ColSeled cell that was never set counts as unselected.
                    if (DGItem["ColSeled", i].Value != null && (bool)DGItem["ColSeled", i].Value)
                    {
                        rownum++;
                        break;
                    }
                }
                if (rownum == 0)
                {
                    MessageBoxEx.Show("没有选择任何行", "", false);
                    return;
                }
                FrmModifyPrintNum frmModify = new FrmModifyPrintNum();
                // The number entered in FrmModifyPrintNum comes back through GetPrintNum into
                // ModifyPrintNum.
                frmModify.GetPrintNum += ModifyPrintNum;
                frmModify.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void ModifyPrintNum(int num)
        {
            try
            {
                DGItem.EndEdit();
                // Every ticked row gets the same count. Setting Value in code does not raise
                // CellEndEdit, so ColQtys on these rows is not rebuilt here.
                for (int i = DGItem.Rows.Count - 1; i >= 0; i--)
                {
                    if (DGItem["ColSeled", i].Value != null && (bool)DGItem["ColSeled", i].Value)
                    {
                        DGItem["ColprintNum", i].Value = num;
                    }
                }
                TotalPrint();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// A shared handler for the stock radio buttons: Tag "1" shows the stock column and any
        /// other Tag hides it. The Tag is saved under 3001 through SaveStockParam. The Tag must not
        /// be null, because ToString is called on it.
        /// </summary>
        private void StockQty_Click(object sender, EventArgs e)
        {
            if (!(sender is RadioButton)) return;

            RadioButton rdb = sender as RadioButton;
            string isShowStock = rdb.Tag.ToString();
            DGItem.Columns["stock"].Visible = isShowStock == "1";

            SaveStockParam(isShowStock, "3001");
        }

        private void rdbNo_Click(object sender, EventArgs e)
        {
            // Hides the stock column and saves "0" under 3001, the same result as StockQty_Click
            // with Tag "0".
            if (rdbNo.Checked)
            {
                DGItem.Columns["stock"].Visible = false;
                SaveStockParam("0", "3001");
            }
        }

        private void rdbYes_Click(object sender, EventArgs e)
        {
            // Shows the stock column and saves "1" under 3001.
            if (rdbYes.Checked)
            {
                DGItem.Columns["stock"].Visible = true;
                SaveStockParam("1", "3001");
            }
        }

        private void toolDInStore_Click(object sender, EventArgs e)
        {
            try
            {
                // Only SelItem is wired here, so this dialog hands rows to AddItem but gets no
                // GetStockParam callback.
                bool isShowStock = rdbYes.Checked;
                FrmDInStore frm = new FrmDInStore(isShowStock);
                frm.SelItem += AddItem;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void toolDesign_Click(object sender, EventArgs e)
        {
            try
            {
                // Design is allowed only in the new print mode. TopMost is cleared while the
                // designer is open and is set back to true only when the designer returns OK.
                if (chkIsBarPrint.Checked)
                {
                    TopMost = false;
                    FrmDesignBarCode frm = new FrmDesignBarCode(setupSet);
                    // A setup saved in the designer replaces setupSet through frm_GetSetupSet,
                    // which also refreshes the template list.
                    frm.GetSetupSet += frm_GetSetupSet;
                    if (frm.ShowDialog() == DialogResult.OK) { TopMost = true; }
                }
                else MessageBoxEx.Show("未开启新打印的模式下不能用新打印设计!", "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally
            {
                // Show runs on every path, including the path that only shows a message.
                Show();
            }
        }

        private void toolNewPrint_Click(object sender, EventArgs e)
        {
            // Checks run in order: rows to print, printer name, template name, template file under
            // AppDir/Print/PrintBarModel. The first failed check shows its message and returns,
            // and the finally block still calls Show.
            if (chkIsBarPrint.Checked)
            {
                try
                {
                    toolNewPrint.HideDropDown();
                    DataTable dt = GetDGData();
                    if (dt.Rows.Count <= 0)
                    {
                        MessageBoxEx.Show("没有选择任何行", "", false);
                        return;
                    }
                    string printerName = setupSet.setupPrintSet.BarPrintName1;
                    string modelName = cmbModel.Text;

                    if (string.IsNullOrEmpty(printerName))
                    {
                        MessageBoxEx.Show("没有选择打印机", "", false);
                        return;
                    }
                    if (string.IsNullOrEmpty(modelName))
                    {
                        MessageBoxEx.Show("没有选择模版", "", false);
                        return;
                    }
                    string currPath = CurProc.AppDir;
                    string currModelPath = Path.Combine(currPath, "Print", "PrintBarModel", modelName);
                    if (!File.Exists(currModelPath))
                    {
                        MessageBoxEx.Show("模版文件没有找到！", "", false);
                        return;
                    }
                    string err = string.Empty;
                    Hide();
                    // PrintType "0" is sent to the service. Any error text, or a false result,
                    // counts as a failure and is shown with that text.
                    bool flag = NewPrintPrintData(dt, "0", ref err);
                    if (!string.IsNullOrEmpty(err) || flag == false)
                    {
                        MessageBoxEx.Show("新打印打印失败:" + err, "", false);
                    }
                    else
                    {
                        MessageBoxEx.Show("新打印打印成功", "", false);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                }
                finally
                {
                    Show();
                }
            }
            else
            {
                MessageBoxEx.Show("未开启新打印的模式下不能用新打印打印！", "", false);
            }
        }

        private void toolView_Click(object sender, EventArgs e)
        {
            // Runs the same checks as toolNewPrint. The differences are that it sends PrintType
            // "1" and shows no message on success.
            if (chkIsBarPrint.Checked)
            {
                try
                {
                    toolNewPrint.HideDropDown();
                    DataTable dt = GetDGData();
                    if (dt.Rows.Count <= 0)
                    {
                        MessageBoxEx.Show("没有选择任何行", "", false);
                        return;
                    }
                    string printerName = setupSet.setupPrintSet.BarPrintName1;
                    string modelName = cmbModel.Text;

                    if (string.IsNullOrEmpty(printerName))
                    {
                        MessageBoxEx.Show("没有选择打印机", "", false);
                        return;
                    }
                    if (string.IsNullOrEmpty(modelName))
                    {
                        MessageBoxEx.Show("没有选择模版", "", false);
                        return;
                    }
                    string currPath = CurProc.AppDir;
                    string currModelPath = Path.Combine(currPath, "Print", "PrintBarModel", modelName);
                    if (!File.Exists(currModelPath))
                    {
                        MessageBoxEx.Show("模版文件没有找到！", "", false);
                        return;
                    }
                    Hide();
                    string err = string.Empty;
                    bool flag = NewPrintPrintData(dt, "1", ref err);
                    if (!string.IsNullOrEmpty(err) || flag == false)
                    {
                        MessageBoxEx.Show("新打印预览失败:" + err, "", false);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                }
                finally
                {
                    Show();
                }
            }

            else
            {
                MessageBoxEx.Show("未开启新打印的模式下不能用新打印预览！", "", false);
            }
        }

        /// <summary>
        /// Sends the given rows to the print service in a single request and returns the service's
        /// boolReturn. Any failure returns false, and errMsg is filled when there is a message for
        /// it. The form is hidden during the call and shown again in the finally block.
        /// </summary>
        public bool NewPrintPrintData(System.Data.DataTable dt, string PrintType, ref string errMsg)
        {
            StringBuilder param = new StringBuilder();
            bool flag = false;

            try
            {
                // AddHistory runs before any check, so the rows are recorded even when the print
                // fails afterwards.
                AddHistory(dt);
                string currPath = CurProc.AppDir;
                string currModelPath = Path.Combine(currPath, "Print", "PrintBarModel");
                if (!Directory.Exists(currModelPath))
                {
                    Directory.CreateDirectory(currModelPath);
                }
                string modelName = cmbModel.Text;
                string templConstStr = string.Empty;
                // With no template name, the method returns false and leaves errMsg empty, so
                // callers show the failure with no detail.
                if (string.IsNullOrWhiteSpace(modelName)) return flag;
                string currModelFileName = Path.Combine(currModelPath, modelName);
                // Only the first line of the template file is read, so the template must be stored
                // on one line. A missing file leaves the template text empty, and the request is
                // still sent.
                if (File.Exists(currModelFileName))
                {
                    StreamReader reader = File.OpenText(currModelFileName);
                    templConstStr = reader.ReadLine();
                    reader.Close();
                }

                Hide();
                string port = setupSet.setupPrintSet.BarPrintPort;
                // The service is addressed on the local machine at the port stored in
                // BarPrintPort.
                string webAdress = "http://127.0.0.1:" + port + "/";
                string printerName = setupSet.setupPrintSet.BarPrintName1;
                StringBuilder sbSend = new StringBuilder();
                sbSend.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sbSend.Append("<bwWebDriveSrv>");
                sbSend.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The envelope nests WebCommand, CmmdInfo (CmmdType "19"), CmmdTxt, the template
                // in CDATAText, and then the Dataset with the rows.
                sbSend.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sbSend.Append("<CmmdTxt>");
                sbSend.AppendFormat("<CDATAText>{0}</CDATAText>", templConstStr);
                // The printer name is passed through SecurityElement.Escape because it sits inside
                // a single-quoted attribute.
                sbSend.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='条码' >", PrintType, System.Security.SecurityElement.Escape(printerName));
                BizCommon bizComm = new BizCommon();
                try
                {
                    // The field map comes from GetNewPrintKeyValue for the current isCloth mode.
                    // Each key is the display name (CName) and each value is the column name
                    // (EName) used to read every row.
                    Dictionary<string, string> keyValues = BarCodeHelper.Instance.GetNewPrintKeyValue(isCloth);
                    sbSend.AppendFormat("<{0}>", ("PrintBar"));
                    sbSend.Append("<Fields>");
                    foreach (KeyValuePair<string, string> keyValue in keyValues)
                    {
                        sbSend.Append("<Field>");
                        string colFieldName = keyValue.Value;
                        string colHeaderText = keyValue.Key;
                        string type = "string";
                        // Only these five price columns are declared as decimal; every other field
                        // is sent as a string.
                        if ((colFieldName == "vip_prc") || (colFieldName == "org_prc") || (colFieldName == "sale_prc") || (colFieldName == "vip_prc2") || (colFieldName == "vip_prc3")) type = "decimal";
                        sbSend.AppendFormat("<EName>{0}</EName>", colFieldName);
                        sbSend.AppendFormat("<CName>{0}</CName>", colHeaderText);
                        sbSend.AppendFormat("<DataType>{0}</DataType>", type);
                        sbSend.Append("</Field>");
                    }
                    sbSend.Append("</Fields>");

                    //---------------------value-------------------
                    sbSend.Append("<Records>");
                    foreach (DataRow _dr in dt.Rows)
                    {
                        sbSend.Append("<Record>");
                        foreach (KeyValuePair<string, string> keyValue in keyValues)
                        {
                            // oper_date is never read from the row. It is filled with
                            // DateTimeEx.GetNowLongDate as each record is built.
                            if (keyValue.Value == "oper_date")
                                sbSend.AppendFormat("<Value>{0}</Value>", DateTimeEx.GetNowLongDate);
                            else
                                sbSend.AppendFormat("<Value>{0}</Value>", Utils.ToStringEx(_dr[keyValue.Value]).Replace("&", "&amp;").Replace("'", "&apos;").Replace("\"", "&quot;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("%", "&#37;"));
                        }
                        sbSend.Append("</Record>");
                    }
                    sbSend.Append("</Records>");

                    sbSend.AppendFormat("</{0}>", ("PrintBar"));
                }
                catch (Exception ex)
                {
                    // A failure while building the fields or records returns false with the
                    // exception message. The outer finally block still calls Show.
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                    errMsg = ex.Message;
                    return false;
                }
                sbSend.Append("</Dataset>");
                sbSend.Append("</CmmdTxt>");
                sbSend.Append("</CmmdInfo>");
                sbSend.Append("</WebCommand>");
                sbSend.Append("</bwWebDriveSrv>");

                StringBuilder sb = new StringBuilder();
                // The request body is built by hand: every UTF-8 byte of the XML is written as "%"
                // plus two lowercase hex digits, so the service receives one url-encoded param
                // value. For example 0x0A becomes "%0a".
                byte[] data = Encoding.UTF8.GetBytes(sbSend.ToString());
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append("%" + data[i].ToString("x2"));
                }
                // The encoded XML goes in the param field, and respon_type=json asks for a JSON
                // reply.
                string param2 = Post.Sender(webAdress, "param=" + sb.ToString() + "&respon_type=json", int.MaxValue);
                // An empty or blank reply counts as a failure with a fixed message, and is not
                // parsed.
                if (string.IsNullOrWhiteSpace(param2))
                {
                    flag = false; errMsg = "套打服务器无返回信息";
                    return flag;
                }
                PrintModel model = JsonHelp.ToObject<PrintModel>(param2);
                // The result is the boolReturn of the parsed JSON reply.
                flag = model.boolReturn;
            }
            catch (System.Net.WebException)
            {
                // A WebException is reported with a fixed message about the service port and is
                // not logged.
                flag = false; errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
                return flag;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                errMsg = ex.Message;
                return flag;
            }
            finally
            {
                Show();
            }

            return flag;
        }

        private void chkIsBarPrint_Click(object sender, EventArgs e)
        {
            // The mode is stored in setupSet and in isNewPrint. The template list is rebound from
            // BindLabModel("") when the mode is off and from BindNewBarModel when it is on.
            // setupSet must be non-null here.
            setupSet.setupPrintSet.IsBarPrint = chkIsBarPrint.Checked;
            if (!chkIsBarPrint.Checked) BindLabModel(""); else BindNewBarModel();
            isNewPrint = chkIsBarPrint.Checked;
        }

        private void frm_GetSetupSet(SetupSet setup_Set)
        {
            // The form keeps the SetupSet object passed back by the designer and rebinds the
            // new-print templates from it.
            setupSet = setup_Set;
            BindNewBarModel();
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox combo = sender as ComboBox;
                // This handler expects a grid combo-box editing control as sender. The Leave handler
                // is detached and reattached on every selection change, so it stays attached once.
                int rowindex = ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex;
                // ChangeClsNoIndex receives the grid row that is being edited and the newly chosen
                // index.
                ChangeClsNoIndex(rowindex, combo.SelectedIndex);
                combo.Leave -= new EventHandler(Combox_Leave);
                combo.Leave += new EventHandler(Combox_Leave);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
    }
}
