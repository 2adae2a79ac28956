/*
 * Handles a label-printing grid (DGItem): filling it from imports and inbound documents, adjusting
 * the unit and price of weighed items, tracking print counts, and sending the chosen rows to a
 * local HTTP print service. Import and document dialogs return items through AddItem or
 * SelectItem. For clothing, CellEndEdit and the color/size dialog keep each row's ColQtys string
 * in step with its print count. Unit, price and stock-column choices are written at once as system
 * parameters 5001, 4001 and 3001, and setupSet is written to Config.xml when the form closes.
 * Printing and preview share one path: toolNewPrint_Click or toolView_Click check the
 * preconditions, then NewPrintPrintData builds an XML command, percent-encodes it, posts it and
 * reads a JSON boolReturn.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using PrintModel = MILELOR.Food.Tools.Model.PrintModel;
using MILELOR.Cloud.POS;
using MILELOR.Tools.HelperClass;
using MILELOR.Tools.UControlEx;
using MILELOR.Utility;
using Post = MILELOR.Utility.Post;

#endregion

namespace MILELOR.Tools
{
    public partial class FrmPrintBarCodeNew : FrmBase
    {
        /// <summary>
        /// Restores the weight-unit radio button from parameter 5001. An empty or unknown value
        /// falls back to rdbNoHandle. Setting Checked in code raises no Click event, so the grid's
        /// unit cells are not rewritten here.
        /// </summary>
        private void GetWeightUnit()
        {
            try
            {
                string sysvalue = BizSysParam.GetValue("5001");
                switch (sysvalue)
                {
                    case "0":
                        this.rdbNoHandle.Checked = true;
                        break;
                    case "1":
                        this.rdbJin.Checked = true;
                        break;
                    case "2":
                        this.rdbGram.Checked = true;
                        break;
                    default:
                        this.rdbNoHandle.Checked = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// Saves one system parameter for the current softid with is_disp "1". Failures are only
        /// logged, so the on-screen change the caller already made stays even if the value is not
        /// stored.
        /// </summary>
        private void SaveParam(string sysValue, string sysId)
        {
            try
            {
                BizSysParam.SaveValue(new Sys_systemParam() { softid = SysPara.softid, is_disp = "1", sys_value = sysValue, sys_id = sysId });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// For weighed items only, the sale price is always derived from sale_prcOld. Ticking the
        /// box therefore cannot halve a price twice (an old price of 10.00 shows 5.00 however often
        /// it is ticked), and unticking restores the old price exactly.
        /// </summary>
        private void chkWeight_Click(object sender, EventArgs e)
        {
            if (chkWeightS.Checked)
            {
                for (int i = 0; i < this.DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(this.DGItem["item_id", i].Value)))
                    {
                        this.DGItem["sale_prc", i].Value = Utils.ToDecimal(this.DGItem["sale_prcOld", i].Value) / 2;
                    }
                }
                this.SaveParam("1", "4001");
            }
            else
            {
                for (int i = 0; i < this.DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(this.DGItem["item_id", i].Value)))
                    {
                        this.DGItem["sale_prc", i].Value = this.DGItem["sale_prcOld", i].Value;
                    }
                }
                this.SaveParam("0", "4001");
            }
        }

        /// <summary>
        /// The three unit radio buttons are kept exclusive by hand here and in the two handlers
        /// below. Each handler rewrites the unit_no cell of every weighed row and then stores its
        /// choice in parameter 5001.
        /// </summary>
        private void rdbNoHandle_Click(object sender, EventArgs e)
        {
            this.rdbNoHandle.Checked = true;
            this.rdbJin.Checked = false;
            this.rdbGram.Checked = false;
            for (int i = 0; i < this.DGItem.Rows.Count; i++)
            {
                if (IsWeight(Utils.ToIntEx(this.DGItem["item_id", i].Value)))
                {
                    try
                    {
                        // When a big unit exists, the cell becomes a combo box offering orgUnit
                        // and bigUnit, with orgUnit selected. Otherwise only the value is reset,
                        // and the cell keeps its current type.
                        if (this.DGItem["bigUnit", i].Value != null)
                        {
                            DataGridViewComboBoxCell dc = new DataGridViewComboBoxCell();
                            dc.Items.Add(this.DGItem["orgUnit", i].Value);
                            dc.Items.Add(this.DGItem["bigUnit", i].Value);
                            this.DGItem["unit_no", i] = dc;
                            this.DGItem["unit_no", i].Value = this.DGItem["orgUnit", i].Value;
                        }
                        else
                        {
                            this.DGItem["unit_no", i].Value = this.DGItem["orgUnit", i].Value;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            this.SaveParam("0", "5001");
        }

        private void rdbJin_Click(object sender, EventArgs e)
        {
            this.rdbNoHandle.Checked = false;
            this.rdbJin.Checked = true;
            this.rdbGram.Checked = false;
            for (int i = 0; i < this.DGItem.Rows.Count; i++)
            {
                if (IsWeight(Utils.ToIntEx(this.DGItem["item_id", i].Value)))
                {
                    // A fresh text box cell replaces any combo box left by rdbNoHandle_Click, so
                    // the unit is fixed at "斤" and cannot be picked.
                    DataGridViewTextBoxCell dc = new DataGridViewTextBoxCell();
                    this.DGItem["unit_no", i] = dc;
                    this.DGItem["unit_no", i].Value = "斤";
                }
            }
            this.SaveParam("1", "5001");
        }

        private void rdbGram_Click(object sender, EventArgs e)
        {
            this.rdbNoHandle.Checked = false;
            this.rdbJin.Checked = false;
            this.rdbGram.Checked = true;
            for (int i = 0; i < this.DGItem.Rows.Count; i++)
            {
                if (IsWeight(Utils.ToIntEx(this.DGItem["item_id", i].Value)))
                {
                    // Same replacement as in rdbJin_Click, with the fixed unit "500g".
                    DataGridViewTextBoxCell dc = new DataGridViewTextBoxCell();
                    this.DGItem["unit_no", i] = dc;
                    this.DGItem["unit_no", i].Value = "500g";
                }
            }
            this.SaveParam("2", "5001");
        }

        /// <summary>
        /// An item counts as weighed only when its flag is exactly "01". A null or any other flag
        /// returns false.
        /// </summary>
        private bool IsWeight(int item_id)
        {
            var biz = new BizItemInfo();
            string itemflag = biz.GetItemFlag(SysPara.softid, item_id);

            return itemflag == "01";//01称重
        }

        /// <summary>
        /// Builds the list of grid columns that the import dialog may map, then opens that dialog
        /// with Import wired to SelectItem.
        /// </summary>
        private void toolimportBarCode_Click(object sender, EventArgs e)
        {
            try
            {
                List<PrintEx> cols = new List<PrintEx>();
                string[] colNameList = {
                    "barAssist", "brand_name", "brand_no", "cls_no", "ColprintNum", "end_date",
                    "item_alias", "item_area", "item_barcode", "item_memo", "item_name", "item_size", "item_subno",
                    "num_memo1", "num_memo2", "num_memo3", "sale_prc", "start_date", "str_memo1",
                    "str_memo2", "str_memo3", "sup_name", "unit_no", "valid_days", "vip_prc", "vip_prc2", "vip_prc3"
                };
                // For the clothing and food trades, valid_days is dropped from the mappable
                // columns. The trade name is compared case-insensitively.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade)
                    && (SysPara.posTrade.ToLower() == "clothing" || SysPara.posTrade.ToLower() == "food"))
                {
                    colNameList = colNameList.Except(new string[] { "valid_days" }).ToArray();
                }

                foreach (DataGridViewColumn col in DGItem.Columns)
                {
                    var colName = col.Name;
                    // Matching is case-insensitive, and columns are added in the grid's own column
                    // order, not in the order of colNameList.
                    if (colNameList.Any(x => x.ToLower() == colName.ToLower()))
                    {
                        cols.Add(new PrintEx(col.Name, col.HeaderText, 30, false));
                    }
                    // For clothing, the five color/size columns are inserted where ColQtys falls
                    // in the grid's column order, even though ColQtys itself is not in
                    // colNameList.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing"
                        && colName == "ColQtys")
                    {//服装
                        cols.Add(new PrintEx("color_name", "颜色", 30, false));
                        cols.Add(new PrintEx("cm_name", "尺码", 30, false));
                        cols.Add(new PrintEx("colorcm_bar", "色码", 30, false));
                        cols.Add(new PrintEx("color_id", "颜色id", 30, false));
                        cols.Add(new PrintEx("cm_id", "尺码id", 30, false));
                    }
                }
                FrmPrintIpBarCode frm = new FrmPrintIpBarCode(cols, "FrmPrintbarCodeNew");
                frm.Import += SelectItem;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// A barcode or sub-number counts as missing when it is blank or the literal text "NULL".
        /// The item qualifies only when both are missing.
        /// </summary>
        private bool IsNullBarcodeSubNo(bi_item item)
        {
            return (item.item_barcode == "NULL" || string.IsNullOrWhiteSpace(item.item_barcode))
                   && (item.item_subno == "NULL" || string.IsNullOrWhiteSpace(item.item_subno));
        }

        /// <summary>
        /// Resolves each imported row to a stored item, merges rows for the same item_id, and
        /// passes the result to AddItem.
        /// </summary>
        public void SelectItem(List<bi_item> items)
        {
            // If even one row has no barcode, no sub-number and no colorcm_bar, the whole batch is
            // dropped and nothing is added.
            if (items.Any(x => IsNullBarcodeSubNo(x) && string.IsNullOrWhiteSpace(x.colorcm_bar)))
            {
                return;
            }

            List<bi_item> barcodelist = new List<bi_item>();
            #region 条码
            for (int i = 0; i < items.Count; i++)
            {
                bi_item curItem = items[i];
                List<bi_item> biitemlist = new List<bi_item>();
                bi_item param = new bi_item();
                param.softid = SysPara.softid;
                param.item_barcode = curItem.item_barcode;
                param.item_subno = curItem.item_subno;
                param.colorcm_bar = curItem.colorcm_bar;

                biitemlist = bizIteminfo.GetItemInfoList2(param);

                // For clothing, the imported qtys and item_qty are copied onto every match. This
                // happens before the package fallback below, so items found only by
                // GetSpcePackItem2 do not get them.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                {
                    foreach (var x in biitemlist)
                    {//如果本地新物流第一次下载则有可能没有颜色尺码
                        if (!string.IsNullOrWhiteSpace(curItem.qtys))
                        {
                            x.qtys = curItem.qtys;
                        }
                        if (curItem.item_qty != 0)
                        {
                            x.item_qty = curItem.item_qty;
                        }
                    }
                }
                // When no item matches barcode, sub-number and colorcm_bar, the barcode alone is
                // tried as a package item.
                if (biitemlist.Count == 0)
                {
                    biitemlist.AddRange(bizIteminfo.GetSpcePackItem2(param.item_barcode));
                }
                List<bi_item> results = GetbranchPrice(biitemlist);
                bi_item biitem = null;
                if (results.Count > 0)
                {
                    if (results.Count > 1)
                    {
                        // Several candidates make the user choose one. Cancelling returns from the
                        // whole method, so rows already resolved in earlier passes are not added
                        // either.
                        FrmSelItem fsi = new FrmSelItem(results);
                        if (fsi.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            biitem = results[fsi.iSelItemId];
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (results.Count == 1)
                    {
                        biitem = results[0];
                    }
                    // A positive imported price overrides the stored price. Zero or a negative
                    // value keeps the stored one.
                    if (curItem.sale_prc > 0)
                    {
                        biitem.sale_prc = curItem.sale_prc;
                    }

                    // Rows that resolve to the same item_id are merged. For example, imports of 3
                    // and 2 for one item give a single entry with item_qty 5 and both qtys strings
                    // joined by ";". item_stock keeps the first row's 3.
                    var exitem = barcodelist.Find(t => t.item_id == biitem.item_id);
                    if (exitem != null)
                    {
                        exitem.qtys += ";" + biitem.qtys;
                        exitem.item_qty += curItem.item_qty;
                    }
                    else
                    {
                        biitem.item_stock = biitem.item_qty = curItem.item_qty;
                        barcodelist.Add(biitem);
                    }


                }
            }
            #endregion
            AddItem(barcodelist, string.Empty, false);
            this.txtSechkey.Focus();
        }
        private void txtSechkey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.btnSech_Click(sender, e);
            }
        }
        /// <summary>
        /// The stock-display choice is passed to the inbound-document dialog. GetParam is answered
        /// by GetStockParam, and the chosen items come back through AddItem.
        /// </summary>
        private void tsbImportInstore_Click(object sender, EventArgs e)
        {
            try
            {
                bool bstockFlag = rdbYes.Checked;
                FrmInStore frmin = new FrmInStore(bstockFlag);
                frmin.GetParam += GetStockParam;
                frmin.SelItem += AddItem;
                frmin.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// Same wiring as tsbImportInstore_Click, but for store requisitions.
        /// </summary>
        private void toolStoreRequst_Click(object sender, EventArgs e)
        {
            try
            {
                bool bstockFlag = rdbYes.Checked;
                FrmStoreRequisition frmin = new FrmStoreRequisition(bstockFlag);
                frmin.GetParam += GetStockParam;
                frmin.SelItem += AddItem;
                frmin.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStoreRequisition), ex);
            }
        }

        /// <summary>
        /// Only in the clothing trade, clicking a print-count cell of an item with more than one
        /// color/size row opens the color/size dialog instead of allowing direct entry.
        /// </summary>
        private void DGItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((((e.RowIndex != -1) && (this.DGItem.Columns[e.ColumnIndex].Name == "ColprintNum"))))
                {
                    if (string.IsNullOrWhiteSpace(SysPara.posTrade) || SysPara.posTrade.ToLower() != "clothing")
                        return;
                    int softid = SysPara.softid;
                    int itemid = Utils.ToIntEx(this.DGItem.Rows[e.RowIndex].Cells["item_id"].Value);
                    var list = new BizStock().SelectColorCm(softid, itemid);
                    if (list != null && list.Rows.Count > 1)
                    {
                        // The cell is made read-only and the edit is ended, so the count can then
                        // only change through the dialog result below.
                        this.DGItem.Rows[e.RowIndex].Cells["ColprintNum"].ReadOnly = true;
                        DGItem.EndEdit();

                        string qty = Utils.ToStringEx(this.DGItem.Rows[e.RowIndex].Cells["ColQtys"].Value, false);
                        var param = new ColorCmParam()
                        {
                            ColorCmTable = list,
                            ItemId = itemid,
                            Qtys = qty,
                            SearchKey = this._SearchKey

                        };
                        using (FrmColorCmPub frm = new FrmColorCmPub(param))
                        {
                            frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                            // On OK, the dialog's qtys string replaces ColQtys, and its total
                            // becomes the row's print count. Cancel leaves the row untouched.
                            if (frm.ShowDialog() == DialogResult.OK)//如果颜色大于1则弹出选择颜色尺码
                            {
                                this.DGItem.Rows[e.RowIndex].Cells["ColQtys"].Value = frm.qtys;
                                this.DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value = Utils.ToIntEx(frm.totalQty);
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

        /// <summary>
        /// Writes the current print setup (including IsBarPrint set by chkIsBarPrint_Click) to
        /// Config.xml. DoSetSetupSet is applied before saving, and nothing is saved when setupSet
        /// is null.
        /// </summary>
        private void FrmPrintbarCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (setupSet != null)
                {
                    DoSetSetupSet(setupSet);
                    //将数据保存起来
                    Xml.SaveConfig<MILELOR.Cloud.POS.Model.SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// Checks a finished print-count edit and, for clothing, rebuilds the row's ColQtys string
        /// before the totals are recalculated.
        /// </summary>
        private void DGItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if ((((e.RowIndex != -1) && (this.DGItem.Columns[e.ColumnIndex].Name == "ColprintNum"))))
            {
                var curColval = Utils.ToIntEx(this.DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value);
                // A negative count is reported and reset to 0. printnum below is read after this
                // reset, so the ColQtys string then carries 0.
                if (curColval < 0)
                {
                    MessageBoxEx.Show("打印份数不能小于0", "", false);
                    this.DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value = 0;
                }
                if (isCloth)
                {
                    int softid = SysPara.softid;
                    int itemid = Utils.ToIntEx(this.DGItem["item_id", e.RowIndex].Value);
                    string subno = Utils.ToStringEx(this.DGItem["item_subno", e.RowIndex].Value, false);
                    var list = new BizStock().SelectColorCm(softid, itemid);
                    int printnum = Utils.ToIntEx(this.DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value);

                    // One color/size row gives "itemid_colorid_cmid_colorcm_bar:count|color|size".
                    // For example, item 12, color 3, size 5, bar "ABC" and count 2 give
                    // "12_3_5_ABC:2|Red|M".
                    if (list != null && list.Rows.Count == 1)
                    {
                        var color_name = Utils.ToStringEx(list.Rows[0]["color_name"], false);
                        var cm_name = Utils.ToStringEx(list.Rows[0]["cm_name"], false);
                        var color_id = Utils.ToIntEx(list.Rows[0]["color_id"]);
                        var cm_id = Utils.ToIntEx(list.Rows[0]["cm_id"]);
                        var colorcm_bar = Utils.ToStringEx(list.Rows[0]["colorcm_bar"], false);
                        string qty = itemid.ToString() + "_" + color_id.ToString() + "_" + cm_id.ToString() + "_" + colorcm_bar + ":" + printnum.ToString() + "|" + color_name + "|" + cm_name;
                        this.DGItem["ColQtys", e.RowIndex].Value = qty;

                    }
                    else if (list == null || (list != null && list.Rows.Count == 0))
                    {
                        string qty = (itemid.ToString() + "_0_0_" + subno + "000000:" + printnum.ToString() + "|不定|无");
                        this.DGItem["ColQtys", e.RowIndex].Value = qty;
                    }
                }
                TotalPrint();
            }
        }

        private void toolModify_Click(object sender, EventArgs e)
        {
            try
            {
                // Ending the edit first commits a checkbox that is still being toggled, so the
                // ColSeled values read below are current.
                this.DGItem.EndEdit();
                int selnum = 0;
                // This loop stops at the first ticked row it finds, because it only needs to know
                // whether any row is selected. A ColSeled cell that was never set counts as
                // unselected.
                for (int i = DGItem.Rows.Count - 1; i >= 0; i--)
                {
                    if (DGItem["ColSeled", i].Value != null && (bool)DGItem["ColSeled", i].Value)
                    {
                        selnum += 1;
                        break;
                    }
                }
                if (selnum == 0)
                {
                    MessageBoxEx.Show("没有选择任何行", "", false);
                    return;
                }
                FrmModifyPrintNum frm = new FrmModifyPrintNum();
                frm.GetPrintNum += ModifyPrintNum;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// Sets the given print count on every ticked row and recalculates the totals. Rows whose
        /// ColSeled was never set are skipped.
        /// </summary>
        private void ModifyPrintNum(int num)
        {
            try
            {
                this.DGItem.EndEdit();
                int rownum = DGItem.Rows.Count - 1;
                for (int i = rownum; i >= 0; i--)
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
        /// This handler and rdbYes_Click keep the two stock radio buttons exclusive by hand, show
        /// or hide the stock column, and store the choice under 3001.
        /// </summary>
        private void rdbNo_Click(object sender, EventArgs e)
        {
            rdbNo.Checked = true;
            rdbYes.Checked = false;
            DGItem.Columns["stock"].Visible = false;
            SaveStockParam("0", "3001");
        }

        private void rdbYes_Click(object sender, EventArgs e)
        {
            rdbNo.Checked = false;
            rdbYes.Checked = true;
            DGItem.Columns["stock"].Visible = true;
            SaveStockParam("1", "3001");
        }


        /// <summary>
        /// Like tsbImportInstore_Click, but without a GetParam handler.
        /// </summary>
        private void toolDInStore_Click(object sender, EventArgs e)
        {
            try
            {
                var bstockFlag = rdbYes.Checked;
                FrmDInStore frmdin = new FrmDInStore(bstockFlag);
                frmdin.SelItem += AddItem;
                frmdin.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// The designer opens only in the new print mode. TopMost is dropped so the designer can
        /// come to the front, and it is restored only when the designer returns OK.
        /// </summary>
        private void toolDesign_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkIsBarPrint.Checked)
                {

                    this.TopMost = false;
                    FrmDesignBarCode frm = new FrmDesignBarCode(setupSet);
                    // A setup saved inside the designer comes back through frm_GetSetupSet, which
                    // replaces setupSet and rebinds the template list.
                    frm.GetSetupSet += new Action<MILELOR.Cloud.POS.Model.SetupSet>(frm_GetSetupSet);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.TopMost = true;
                    }
                }
                else
                    MessageBoxEx.Show("未开启新打印的模式下不能用新打印设计!", "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally {
                this.Show();
            }
        }

        /// <summary>
        /// Prints the rows from GetDGData after checking that there are rows, a printer name, a
        /// chosen template and an existing template file. PrintType "0" selects printing.
        /// </summary>
        private void toolNewPrint_Click(object sender, EventArgs e)
        {
            if (chkIsBarPrint.Checked)
            {
                try
                {
                    toolNewPrint.HideDropDown();
                    DataTable dt = GetDGData();
                    if (!(dt.Rows.Count > 0))
                    {
                        MessageBoxEx.Show("没有选择任何行", "", false);
                        return;
                    }
                    string port = this.setupSet.setupPrintSet.BarPrintName1;
                    string model = cmbModel.Text;
                    if (string.IsNullOrEmpty(port))
                    {
                        MessageBoxEx.Show("没有选择打印机", "", false);
                        return;
                    }
                    if (string.IsNullOrEmpty(model))
                    {
                        MessageBoxEx.Show("没有选择模版", "", false);
                        return;
                    }
                    string appDir = CurProc.AppDir;
                    string modelFile = Path.Combine(appDir, "Print", "PrintBarModel", model);
                    if (!File.Exists(modelFile))
                    {
                        MessageBoxEx.Show("模版文件没有找到！", "", false);
                        return;
                    }
                    string errMsg = string.Empty;
                    // The form is hidden during the call and shown again in the finally block. A
                    // false return counts as failure even when errMsg is empty.
                    this.Hide();
                    bool isSuss = NewPrintPrintData(dt, "0", ref errMsg);
                    if (!string.IsNullOrEmpty(errMsg) || !isSuss)
                    {
                        MessageBoxEx.Show("新打印打印失败:" + errMsg, "", false);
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
                finally {
                    this.Show();
                }
            }
            else
            {
                MessageBoxEx.Show("未开启新打印的模式下不能用新打印打印！", "", false);
            }

        }

        /// <summary>
        /// Same checks as toolNewPrint_Click, but with PrintType "1" for preview. Only a failure
        /// produces a message.
        /// </summary>
        private void toolView_Click(object sender, EventArgs e)
        {
            if (chkIsBarPrint.Checked)
            {
                try
                {
                    toolNewPrint.HideDropDown();
                    DataTable dt = GetDGData();
                    if (!(dt.Rows.Count > 0))
                    {
                        MessageBoxEx.Show("没有选择任何行", "", false);
                        return;
                    }
                    string port = this.setupSet.setupPrintSet.BarPrintName1;
                    string model = cmbModel.Text;
                    if (string.IsNullOrEmpty(port))
                    {
                        MessageBoxEx.Show("没有选择打印机", "", false);
                        return;
                    }
                    if (string.IsNullOrEmpty(model))
                    {
                        MessageBoxEx.Show("没有选择模版", "", false);
                        return;
                    }
                    string appDir = CurProc.AppDir;
                    string modelFile = Path.Combine(appDir, "Print", "PrintBarModel", model);
                    if (!File.Exists(modelFile))
                    {
                        MessageBoxEx.Show("模版文件没有找到！", "", false);
                        return;
                    }

                    this.Hide();
                    string errMsg = string.Empty;
                    bool isSuss = NewPrintPrintData(dt, "1", ref errMsg);
                    if (!string.IsNullOrEmpty(errMsg) || !isSuss)
                    {
                        MessageBoxEx.Show("新打印预览失败:" + errMsg, "", false);
                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                }
                finally {
                    this.Show();
                }
            }
            else
            {
                MessageBoxEx.Show("未开启新打印的模式下不能用新打印预览！", "", false);
            }
        }

        /// <summary>
        /// 新打印
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool NewPrintPrintData(DataTable dt, string PrintType, ref string errMsg)
        {
            bool result = false;
            try
            {
                // History is recorded before any check, so it is written even when the method then
                // returns false without printing.
                AddHistory(dt);
                #region //获取打印数据
                string appDir = CurProc.AppDir;
                string modelPath = Path.Combine(appDir, "Print", "PrintBarModel");
                if (!Directory.Exists(modelPath))
                {
                    Directory.CreateDirectory(modelPath);
                }
                string modelName = cmbModel.Text;
                string myPrintPrintPath = string.Empty;
                // An empty template name returns false without setting errMsg. The callers still
                // report this as a failure because of the false result.
                if (string.IsNullOrWhiteSpace(modelName)) return result;
                //读取模板中是什么打印机
                StreamReader sr;
                string pathmodel = Path.Combine(modelPath, modelName);
                // Only the first line of the template file is read, and it becomes the CDATAText
                // content. A missing file leaves that content empty.
                if (File.Exists(pathmodel))
                {
                    sr = File.OpenText(pathmodel);
                    myPrintPrintPath = sr.ReadLine();
                    sr.Close();
                }
                #endregion
                this.Hide();
                #region //套打组织套打传输模式
                //端口
                string port = this.setupSet.setupPrintSet.BarPrintPort;
                //与IE交换的端口地址
                string url = "http://127.0.0.1:" + port + "/";
                //打印机端口（实际设备安装的端口，因为有可能共享端口）
                string printPort = this.setupSet.setupPrintSet.BarPrintName1;

                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sb.Append("<bwWebDriveSrv>");
                sb.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sb.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sb.Append("<CmmdTxt>");
                sb.AppendFormat("<CDATAText>{0}</CDATAText>", myPrintPrintPath);
                // Only the printer name is escaped with SecurityElement.Escape. PrintType is
                // inserted as given.
                sb.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='条码' >", PrintType, System.Security.SecurityElement.Escape(printPort));

                BizCommon bc = new BizCommon();

                try
                {
                    // Each entry maps a display name (key, sent as CName) to a column name of dt
                    // (value, sent as EName). The same entry order is used for the Fields list and
                    // for the values of every Record, which keeps them aligned.
                    Dictionary<string, string> PrintKeyVal = BarCodeHelper.Instance.GetNewPrintKeyValue(isCloth);

                    sb.AppendFormat("<{0}>", "PrintBar");
                    sb.Append("<Fields>");
                    foreach (KeyValuePair<string, string> item in PrintKeyVal)
                    {
                        sb.Append("<Field>");
                        string fieldvalue = item.Value;
                        string fieldname = item.Key;
                        string datatype = "string";
                        // Only these five price columns are declared decimal. Every other field,
                        // oper_date included, is declared string.
                        if (fieldvalue == "vip_prc" || fieldvalue == "org_prc" || fieldvalue == "sale_prc"
                            || fieldvalue == "vip_prc2" || fieldvalue == "vip_prc3")
                            datatype = "decimal";
                        sb.AppendFormat("<EName>{0}</EName>", fieldvalue);
                        sb.AppendFormat("<CName>{0}</CName>", fieldname);
                        sb.AppendFormat("<DataType>{0}</DataType>", datatype);
                        sb.Append("</Field>");
                    }
                    sb.Append("</Fields>");
                    sb.Append("<Records>");
                    foreach (DataRow dr in dt.Rows)
                    {
                        sb.Append("<Record>");
                        foreach (KeyValuePair<string, string> item in PrintKeyVal)
                        {
                            // oper_date is filled with the current date instead of a value from
                            // the row. Every other value is read from dt by column name, and a
                            // missing column throws into the catch below.
                            if (item.Value == "oper_date")
                                sb.AppendFormat("<Value>{0}</Value>", DateTimeEx.GetNowLongDate);
                            else
                                sb.AppendFormat("<Value>{0}</Value>", Utils.ToStringEx(dr[item.Value], false).Replace("&", "&amp;").Replace("'", "&apos;").Replace("\"", "&quot;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("%", "&#37;"));
                        }
                        sb.Append("</Record>");
                    }
                    sb.Append("</Records>");
                    sb.AppendFormat("</{0}>", "PrintBar");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                    errMsg = ex.Message;
                    return false;
                }
                sb.Append("</Dataset>");
                sb.Append("</CmmdTxt>");
                sb.Append("</CmmdInfo>");
                sb.Append("</WebCommand>");
                sb.Append("</bwWebDriveSrv>");

                StringBuilder sb1 = new StringBuilder();
                // The whole XML payload is UTF-8 encoded and every byte is sent as "%" plus its
                // hex digits, so the print service gets one percent-encoded form value. Every
                // byte is padded to two hex digits (a byte of 10 gives "%0a").
                byte[] vData = Encoding.UTF8.GetBytes(sb.ToString());
                for (int i = 0; i < vData.Length; i++)
                {
                    sb1.Append("%" + vData[i].ToString("x2"));
                }
                // The encoded XML is sent in the form field param together with respon_type=json,
                // with int.MaxValue as the last argument to Post.Sender.
                string printResult = Post.Sender(url, "param=" + sb1.ToString() + "&respon_type=json", int.MaxValue);
                #endregion
                // An empty reply is treated as failure with its own message, before any JSON
                // parsing is attempted.
                if (string.IsNullOrWhiteSpace(printResult))
                {
                    result = false;
                    errMsg = "套打服务器无返回信息";
                    return result;
                }
                #region //解析返回值
                // Success is only what the service reports in boolReturn. A reply that does not
                // parse as this model throws into the general catch.
                PrintModel pri = JsonHelp.ToObject<PrintModel>(printResult);
                result = pri.boolReturn;
                #endregion
            }
            catch (WebException)
            {
                result = false;
                errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                errMsg = ex.Message;
                result = false;
            }
            finally {
                this.Show();
            }
            return result;
        }

        /// <summary>
        /// Stores the new-print flag in setupSet, which is saved on closing, and rebinds the
        /// template combo box. BindLabModel("") runs when the mode is off, and BindNewBarModel runs
        /// when it is on.
        /// </summary>
        private void chkIsBarPrint_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintSet.IsBarPrint = chkIsBarPrint.Checked;
            if (!chkIsBarPrint.Checked)
                this.BindLabModel("");
            else
                this.BindNewBarModel();
            isNewPrint = chkIsBarPrint.Checked;
        }


        private void frm_GetSetupSet(MILELOR.Cloud.POS.Model.SetupSet setup_Set)
        {
            setupSet = setup_Set;
            this.BindNewBarModel();
        }

        /// <summary>
        /// sender is used both as a ComboBox and as the grid's combo editing control. The hard cast
        /// throws for any other sender, and that exception is logged. ChangeClsNoIndex receives the
        /// editing row and the newly selected index.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox comb = sender as ComboBox;
                int RowIndex = ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex;
                this.ChangeClsNoIndex(RowIndex, comb.SelectedIndex);
                // The Leave handler is detached before it is attached again, so Combox_Leave runs
                // once for one edit.
                comb.Leave -= new EventHandler(Combox_Leave);
                comb.Leave += new EventHandler(Combox_Leave);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
    }
}
