/*
 * Stores and restores the label-printing form's settings (template, stock column, weight pricing
 * and weight unit) as system parameters under numeric ids, and handles the form's grid and toolbar
 * events. Loaders such as BindNewBarModel, GetStockParam, GetWeightPrice and GetWeightUnit set
 * controls from stored values. The matching CheckedChanged and Click handlers rewrite grid cells
 * on rows whose item IsWeight reports as a weight item, then save the new value straight back.
 * Import, export, requisition and purchase-in dialogs hand their rows back through callbacks, with
 * SelectItem resolving imported codes to items before AddItem fills the grid. Print-count edits
 * end in TotalPrint, and closing the form writes setupSet to Config.xml.
 */
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using Sys_systemParam = MILELOR.Tools.Model.Sys_systemParam;
using SysPara = MILELOR.Tools.Model.SysPara;
using bi_item = MILELOR.Tools.Model.bi_item;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Tools
{
    public partial class FrmPrintLabNew : FrmBase
    {
        #region Event
        #region SelectedIndexChanged
        /// <summary>
        /// Detaches SelectedIndexChanged from the ComboBox that raised Leave, so later selection
        /// changes do not run that handler. The sender is cast with as, so this expects to be wired
        /// only to ComboBox controls. Removing a handler that is not attached has no effect.
        /// </summary>
        private void combox_Leave(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            box.SelectedIndexChanged -= new EventHandler(SelectedIndexChanged);
        }
        /// <summary>
        /// Does the same detach as combox_Leave; the two differ only in the case of their names, so
        /// either one can be wired to a box's Leave event.
        /// </summary>
        private void Combox_Leave(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            box.SelectedIndexChanged -= new EventHandler(SelectedIndexChanged);
        }
        #endregion
        #endregion
        #region 打印模版处理
        /// <summary>
        /// 获取打印模版
        /// </summary>
        private void GetModelName()
        {
            try
            {
                // Parameter 2001 holds the template name that SaveModelName writes. When new bar
                // printing is checked, the LabPrintModel in setupSet is used in its place.
                string modelname = BizSysParam.GetValue(2001.ToString());
                if (chkIsBarPrint.Checked)
                {
                    modelname = setupSet.setupPrintSet.LabPrintModel;
                }
                // A template is selected only when an item's model_text equals the stored name
                // exactly. If nothing matches, cmbModel keeps its current selection. Items are
                // cast to PrintModel, the type BindNewBarModel binds, so any other item type
                // throws and the error is logged.
                if (cmbModel.Items != null && cmbModel.Items.Count > 0)
                {
                    for (int i = 0; i < cmbModel.Items.Count; i++)
                    {
                        if (((MILELOR.Food.Tools.Model.PrintModel)cmbModel.Items[i]).model_text == modelname)
                        {
                            cmbModel.Text = modelname;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        /// <summary>
        /// 保存模版
        /// </summary>
        private void SaveModelName()
        {
            try
            {
                // setupSet is updated only in new bar printing mode, but parameter 2001 is written
                // in both modes. This lets GetModelName find the name through whichever source it
                // reads.
                if (chkIsBarPrint.Checked)
                    setupSet.setupPrintSet.LabPrintModel = cmbModel.Text;
                BizSysParam.SaveValue(new Sys_systemParam()
                {
                    softid = SysPara.softid,
                    is_disp = "1",
                    sys_value = cmbModel.Text,
                    sys_id = Utils.ToStringEx(2001, false)
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #endregion
        #region 库存数
        /// <summary>
        /// 加载库存
        /// </summary>
        private void GetStockParam()
        {
            try
            {
                string storage = BizSysParam.GetValue(3001.ToString());
                // Only the exact string "1" shows the stock column. Any other stored value,
                // including an empty one, takes the hidden branch.
                if (storage == "1")
                {
                    rdbYes.Checked = true;
                    rdbNo.Checked = false;
                    DGItem.Columns["stock"].Visible = true;
                    // Parameter 6001 is read only while stock display is on. When stock display is
                    // off, isPrintStockNum keeps whatever value it already had.
                    storage = BizSysParam.GetValue(6001.ToString());
                    if (storage == "1")
                    {
                        isPrintStockNum = true;
                    }
                    else
                    {
                        isPrintStockNum = false;
                    }
                }
                else
                {
                    rdbNo.Checked = true;
                    rdbYes.Checked = false;
                    DGItem.Columns["stock"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        /// <summary>
        /// 保存库存
        /// </summary>
        private void SaveStockParam(string sysValue, string sysId = "3001")
        {
            try
            {
                BizSysParam.SaveValue(new Sys_systemParam()
                {
                    softid = SysPara.softid,
                    is_disp = "1",
                    sys_value = sysValue,
                    sys_id = Utils.ToStringEx(sysId, false)
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #endregion
        #region 打印类型处理
        /// <summary>
        /// 获取价格 重量重量条码(是否按重量打印，按重量打印默认100克)
        /// </summary>
        private void GetWeightPrice()
        {
            try
            {
                // Parameters 4001 and 4002 drive the two checkboxes independently, and only the
                // value "1" checks a box. When Checked actually changes, WinForms raises
                // CheckedChanged on that box.
                string hasweight = BizSysParam.GetValue(4001.ToString());
                if (hasweight == "1")
                {
                    chkWeightS.Checked = true;
                }
                else
                {
                    chkWeightS.Checked = false;
                }
                string weightvolume = BizSysParam.GetValue(4002.ToString());
                if (weightvolume == "1")
                {
                    chkWeightV.Checked = true;
                }
                else
                {
                    chkWeightV.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// 获取打印数量是按重量/斤打印
        /// </summary>
        private void GetWeightUnit()
        {
            try
            {
                string weightunit = BizSysParam.GetValue(5001.ToString());
                // The values "0", "1" and "2" select the three unit radio buttons. Any other value
                // leaves all three as they were.
                if (weightunit == "0")
                {
                    rdbNoHandle.Checked = true;
                }
                else if (weightunit == "1")
                {
                    rdbJin.Checked = true;
                }
                else if (weightunit == "2")
                {
                    rdbGram.Checked = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// 保存价格类型参数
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
                    sys_id = sysId
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// 重量
        /// </summary>
        private void chkWeight_CheckedChanged(object sender, EventArgs e)
        {
            // Only rows whose item IsWeight reports as a weight item are changed. Each row makes
            // its own item-flag lookup, so a grid of N rows costs N queries.
            if (chkWeightS.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        // The half price is always computed from orgSalePrc and never from the
                        // current sale_prc, so repeated toggling does not compound. For example,
                        // orgSalePrc 12.50 gives 6.25 when checked and 12.50 when unchecked, and
                        // checking again gives 6.25 once more.
                        DGItem["sale_prc", i].Value = Utils.ToDecimal(DGItem["orgSalePrc", i].Value) / 2;//促销重量码
                    }
                }
                SaveParam("1", "4001");
            }
            else
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["sale_prc", i].Value = DGItem["orgSalePrc", i].Value;//促销重量码
                    }
                }
                SaveParam("0", "4001");
            }
        }
        /// <summary>
        /// 按原单位选择
        /// </summary>
        private void rdbNoHandle_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked. This guard limits the work
            // to the newly selected option, so only one of the three unit handlers rewrites cells
            // and saves 5001 per switch.
            if (rdbNoHandle.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        try
                        {
                            // When the item has a bigUnit, the unit cell is rebuilt as a dropdown
                            // offering orgUnit and bigUnit. A new cell is needed because the jin
                            // and gram handlers replace it with a plain text cell.
                            if (DGItem["bigUnit", i].Value != null)
                            {
                                DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
                                c.Items.Add(DGItem["orgUnit", i].Value);
                                c.Items.Add(DGItem["bigUnit", i].Value);
                                // The dropdown cell is put in place before its value is set.
                                // orgUnit is one of its items, so it is a valid value for the
                                // dropdown.
                                DGItem["unit_no", i] = c;
                                DGItem["unit_no", i].Value = DGItem["orgUnit", i].Value;
                            }
                            else
                            {
                                // Without a bigUnit the existing cell type is kept, so a text cell
                                // left behind by the jin or gram handler stays a text cell showing
                                // orgUnit.
                                DGItem["unit_no", i].Value = DGItem["orgUnit", i].Value;
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(FrmPrintLabNew), ex);
                        }
                    }
                }
                SaveParam("0", "5001");
            }
        }
        /// <summary>
        /// 转成斤
        /// </summary>
        private void rdbJin_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbJin.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        // A text cell replaces any dropdown, so the orgUnit/bigUnit choices are
                        // gone until the original-unit option rebuilds them.
                        DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                        DGItem["unit_no", i] = c;
                        DGItem["unit_no", i].Value = "斤";
                    }
                }
                SaveParam("1", "5001");
            }
        }
        /// <summary>
        /// 转成500g
        /// </summary>
        private void rdbGram_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbGram.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        // Same rebuild as the jin handler, but with the label "500g" and stored
                        // value "2" under 5001.
                        DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                        DGItem["unit_no", i] = c;
                        DGItem["unit_no", i].Value = "500g";
                    }
                }
                SaveParam("2", "5001");
            }
        }
        /// <summary>
        /// 重量
        /// </summary>
        private void chkWeight_Click(object sender, EventArgs e)
        {
            // Same toggle as chkWeight_CheckedChanged, but the half price and the restored price
            // come from sale_prcOld instead of orgSalePrc. For example, sale_prcOld 8.00 gives
            // 4.00 when checked.
            if (chkWeightS.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["sale_prc", i].Value = Utils.ToDecimal(DGItem["sale_prcOld", i].Value) / 2;//促销重量码
                    }
                }
                SaveParam("1", "4001");
            }
            else
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["sale_prc", i].Value = DGItem["sale_prcOld", i].Value;//促销重量码
                    }
                }
                SaveParam("0", "4001");
            }
        }
        /// <summary>
        /// 按原单位选择
        /// </summary>
        private void rdbNoHandle_Click(object sender, EventArgs e)
        {
            // All three buttons are set explicitly here rather than relying on radio-group
            // behaviour. The rows are then rebuilt the same way as in rdbNoHandle_CheckedChanged.
            rdbNoHandle.Checked = true;
            rdbJin.Checked = false;
            rdbGram.Checked = false;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                {
                    try
                    {
                        if (DGItem["bigUnit", i].Value != null)
                        {
                            DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
                            c.Items.Add(DGItem["orgUnit", i].Value);
                            c.Items.Add(DGItem["bigUnit", i].Value);
                            DGItem["unit_no", i] = c;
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
        /// <summary>
        /// 转成斤
        /// </summary>
        private void rdbJin_Click(object sender, EventArgs e)
        {
            // Sets the three buttons explicitly, turns every weight row into a text cell reading
            // 斤, and stores "1" under 5001.
            rdbNoHandle.Checked = false;
            rdbJin.Checked = true;
            rdbGram.Checked = false;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                {
                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    DGItem["unit_no", i] = c;
                    DGItem["unit_no", i].Value = "斤";
                }
            }
            SaveParam("1", "5001");
        }
        /// <summary>
        /// 转成500g
        /// </summary>
        private void rdbGram_Click(object sender, EventArgs e)
        {
            // Sets the three buttons explicitly, turns every weight row into a text cell reading
            // 500g, and stores "2" under 5001.
            rdbNoHandle.Checked = false;
            rdbJin.Checked = false;
            rdbGram.Checked = true;
            for (int i = 0; i < DGItem.Rows.Count; i++)
            {
                if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                {
                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    DGItem["unit_no", i] = c;
                    DGItem["unit_no", i].Value = "500g";
                }
            }
            SaveParam("2", "5001");
        }

        /// <summary>
        /// 确认商品是否按照重量打印
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        private bool IsWeight(int item_id)
        {
            // A new BizItemInfo is created on each call. Only an item flag of exactly "01" counts
            // as weight; any other value, including null, returns false.
            BizItemInfo biz = new BizItemInfo();
            string itemFlag = biz.GetItemFlag(SysPara.softid, item_id);
            return itemFlag == "01" ? true : false;
        }
        #endregion
        #region 导入,导出操作
        private void toolexportBarCode_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any cell still being edited so the export sees its value.
                DGItem.EndEdit();
                var listObj = new List<PrintEx>();
                // The names of exportable columns. They are matched case-insensitively against
                // grid column names, and grid columns not in this list are left out.
                var hasColorcm = new[] { "barAssist", "brand_name", "brand_no", "cls_no", "ColprintNum", "end_date", "item_alias", "item_area", "item_barcode", "item_memo", "item_name", "item_size", "item_subno", "num_memo1", "num_memo2", "num_memo3", "sale_prc", "start_date", "str_memo1", "str_memo2", "str_memo3", "sup_name", "unit_no", "valid_days", "vip_prc", "vip_prc2", "vip_prc3" };
                // For the clothing and food trades, valid_days is dropped from the exportable
                // fields.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing" || SysPara.posTrade.ToLower() == "food"))
                {
                    hasColorcm = hasColorcm.Except(new[] { "valid_days" }).ToArray();
                }
                // The field list follows the grid's column order, not the order of this array.
                foreach (DataGridViewColumn col in DGItem.Columns)
                {
                    var colName = col.Name;
                    if (hasColorcm.Any(x => x.ToLower() == colName.ToLower()))
                        listObj.Add(new PrintEx(col.Name, col.HeaderText, 30, false));
                    // In the clothing trade, reaching the ColQtys column appends five color and
                    // size fields. These are not grid columns themselves.
                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing" && colName == "ColQtys")
                    {
                        listObj.Add(new PrintEx("color_name", "颜色", 30, false));
                        listObj.Add(new PrintEx("cm_name", "尺码", 30, false));
                        listObj.Add(new PrintEx("colorcm_bar", "色码", 30, false));
                        listObj.Add(new PrintEx("color_id", "颜色id", 30, false));
                        listObj.Add(new PrintEx("cm_id", "尺码id", 30, false));
                    }
                }
                var c = new FrmPrintEpBarCode(listObj);
                // The dialog calls ExportData with the chosen fields, the file name, the separator
                // and the title flag. ShowDialog does not dispose the form on close, so it is
                // disposed explicitly.
                c.Export += new Action<List<PrintEx>, string, string, bool>(ExportData);
                c.ShowDialog();
                c.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        private void ExportData(List<PrintEx> listObj, string fileName, string strSplitChar, bool isImportTitle = true)
        {

            // ss holds "ColprintNum" unless the user chose that field, in which case it is
            // emptied. It is passed to DataGridViewToDataTab alongside the chosen fields.
            var ss = "ColprintNum";
            string exFile = System.IO.Path.GetExtension(fileName);
            foreach (var item in listObj)
            {
                if (item.FieldName == "ColprintNum")
                {
                    ss = "";
                    break;
                }
            }
            DataTable dt = FrmDCommon.DataGridViewToDataTab(DGItem, listObj, ss);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The extension is compared in lower case, so "Labels.TXT" takes the text path.
                // Only the text path reports success or failure here, and an extension other than
                // .txt or .xls writes nothing.
                if (exFile.ToLower() == ".txt")
                {
                    bool setTip = FileOP.DataTabWriteTxt(dt, fileName, strSplitChar, isImportTitle);
                    if (setTip)
                    {
                        MessageBoxEx.Show(this, "导出成功");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "导出失败");
                    }
                }
                else if (exFile.ToLower() == ".xls")
                {
                    NPOIHelper.Export(dt, "", fileName);
                }
            }
            else
            {
                MessageBoxEx.Show(this, "数据导出失败，没有任何数据");
            }
        }
        private void toolimportBarCode_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the same field list as the export handler, with the same trade rules. The
                // import dialog gets this list and the form's name, and returns items to
                // SelectItem through Import.
                var listObj = new List<PrintEx>();
                var hasColorcm = new[] { "barAssist", "brand_name", "brand_no", "cls_no", "ColprintNum", "end_date", "item_alias", "item_area", "item_barcode", "item_memo", "item_name", "item_size", "item_subno", "num_memo1", "num_memo2", "num_memo3", "sale_prc", "start_date", "str_memo1", "str_memo2", "str_memo3", "sup_name", "unit_no", "valid_days", "vip_prc", "vip_prc2", "vip_prc3" };
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && (SysPara.posTrade.ToLower() == "clothing" || SysPara.posTrade.ToLower() == "food"))
                {
                    hasColorcm = hasColorcm.Except(new[] { "valid_days" }).ToArray();
                }
                foreach (DataGridViewColumn col in DGItem.Columns)
                {
                    var colName = col.Name;
                    if (hasColorcm.Any(x => x.ToLower() == colName.ToLower()))
                        listObj.Add(new PrintEx(col.Name, col.HeaderText, 30, false));

                    if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing" && colName == "ColQtys")
                    {
                        listObj.Add(new PrintEx("color_name", "颜色", 30, false));
                        listObj.Add(new PrintEx("cm_name", "尺码", 30, false));
                        listObj.Add(new PrintEx("colorcm_bar", "色码", 30, false));
                        listObj.Add(new PrintEx("color_id", "颜色id", 30, false));
                        listObj.Add(new PrintEx("cm_id", "尺码id", 30, false));
                    }
                }
                var frm = new FrmPrintIpBarCode(listObj, "FrmPrintLabNew");
                frm.Import += new Action<List<bi_item>>(SelectItem);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        private bool IsValidData(bi_item item)
        {
            // An item is valid when its barcode or its subno is neither blank nor the literal
            // "NULL", or when it has a non-blank colorcm_bar. For example, barcode "NULL", subno
            // "" and colorcm_bar "" is invalid.
            return !((item.item_barcode == "NULL" || string.IsNullOrWhiteSpace(item.item_barcode)) &&
                   (item.item_subno == "NULL" || string.IsNullOrWhiteSpace(item.item_subno))) ||
                    !string.IsNullOrWhiteSpace(item.colorcm_bar);
        }
        public void SelectItem(List<bi_item> items)
        {
            // One invalid item rejects the whole batch: nothing is added and no message is shown.
            if (items.Any(x => !IsValidData(x))) return;
            List<bi_item> newitems = new List<bi_item>();
            for (int i = 0; i < items.Count; i++)
            {
                bi_item item = items[i];
                // The lookup uses only softid, barcode, subno and colorcm_bar from the imported
                // row. Other imported values are applied after a match is chosen.
                bi_item paramitem = new bi_item();
                paramitem.softid = SysPara.softid;
                paramitem.item_barcode = item.item_barcode;
                paramitem.item_subno = item.item_subno;
                paramitem.colorcm_bar = item.colorcm_bar;

                List<bi_item> itemList = bizIteminfo.GetItemInfoList2(paramitem);

                // In the clothing trade, the imported qtys and any non-zero item_qty are copied
                // onto every matched item.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade) && SysPara.posTrade.ToLower() == "clothing")
                {
                    foreach (var nitem in itemList)
                    {
                        if (!string.IsNullOrWhiteSpace(item.qtys))
                        {
                            nitem.qtys = item.qtys;
                        }
                        if (item.item_qty != 0m)
                        {
                            nitem.item_qty = item.item_qty;
                        }
                    }
                }
                // Only when no item matches is a special-pack lookup tried, and it uses the
                // barcode alone.
                if (itemList.Count == 0)//自动查询特殊包装
                {
                    itemList.AddRange(bizIteminfo.GetSpcePackItem2(paramitem.item_barcode));
                }
                List<bi_item> branchlst = GetbranchPrice(itemList);
                // A row that GetbranchPrice turns into an empty list is skipped silently.
                if (!branchlst.Any()) continue;
                bi_item selitem = null;
                // With several candidates the user picks one, and iSelItemId indexes branchlst.
                // Cancelling ends the whole import, so rows already collected in newitems are not
                // added.
                if (branchlst.Count > 1)
                {
                    FrmSelItem frm = new FrmSelItem(branchlst);
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        frm.Dispose();
                        return;
                    }
                    selitem = branchlst[frm.iSelItemId];
                    frm.Dispose();
                }
                else if (branchlst.Count == 1)
                {
                    selitem = branchlst[0];
                }
                if (selitem == null) continue;
                // A positive imported sale_prc overrides the stored price; zero or a negative
                // value keeps it.
                if (item.sale_prc > 0) { selitem.sale_prc = item.sale_prc; }
                // Rows resolving to the same item_id are merged. For example, imported quantities
                // 3 and 2 give item_qty 5, with the qtys strings joined by ";". item_stock keeps
                // the first row's 3.
                bi_item old = newitems.Find(t => t.item_id == selitem.item_id);
                if (old != null)
                {
                    old.qtys = old.qtys + ";" + selitem.qtys;
                    old.item_qty = old.item_qty + item.item_qty;
                }
                else
                {
                    selitem.item_stock = selitem.item_qty = item.item_qty;
                    newitems.Add(selitem);
                }
            }
            AddItem(newitems, string.Empty, false);
            txtSechkey.Focus();
        }
        #endregion
        #region 订货请货
        private void toolStoreRequst_Click(object sender, EventArgs e)
        {
            try
            {
                // The requisition dialog receives the current stock-display choice. GetParam lets
                // it reload the stock settings through GetStockParam, and SelItem passes its
                // chosen rows to AddItem.
                bool isStock = rdbYes.Checked;
                var frm = new FrmStoreRequisition(isStock);
                frm.GetParam += new Action(GetStockParam);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStoreRequisition), ex);
            }
        }
        #endregion
        #region CellEvent
        /// <summary>
        /// 弹出多颜色尺码
        /// </summary>
        private void DGItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Handles only data-row clicks on the print-count column, and only in the clothing
                // trade.
                if (e.RowIndex != -1 && DGItem.Columns[e.ColumnIndex].Name == "ColprintNum")
                {
                    if (string.IsNullOrWhiteSpace(SysPara.posTrade) || SysPara.posTrade.ToLower() != "clothing")
                    {
                        return;
                    }
                    int softId = SysPara.softid;
                    int itemId = Utils.ToIntEx(DGItem.Rows[e.RowIndex].Cells["item_id"].Value);
                    var dt = new BizStock().SelectColorCm(softId, itemId);
                    // The color-size dialog opens only when the item has more than one color-size
                    // row. Items with zero rows or one row are handled by DGItem_CellEndEdit
                    // instead.
                    if (dt != null && dt.Rows.Count > 1)
                    {
                        // The count cell becomes read-only before the dialog opens, so for such
                        // items the count comes from the dialog. It stays read-only even if the
                        // dialog is cancelled. EndEdit commits pending input before ColQtys is
                        // read.
                        DGItem.Rows[e.RowIndex].Cells["ColprintNum"].ReadOnly = true;
                        DGItem.EndEdit();
                        var qtys = Utils.ToStringEx(DGItem.Rows[e.RowIndex].Cells["ColQtys"].Value, false);
                        //弹出颜色尺码
                        ColorCmParam paramColor = new ColorCmParam() { ColorCmTable = dt, ItemId = itemId, Qtys = qtys, SearchKey = _SearchKey };
                        using (FrmColorCmPub frmColor = new FrmColorCmPub(paramColor))
                        {
                            frmColor.StartPosition = FormStartPosition.CenterScreen;
                            if (frmColor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // On OK, ColQtys receives the per-color quantities and ColprintNum
                                // their total, and TotalPrint then refreshes the totals.
                                DGItem.Rows[e.RowIndex].Cells["ColQtys"].Value = frmColor.qtys;//具体颜色，对应颜色数量
                                DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value = Utils.ToIntEx(frmColor.totalQty);//打印数量
                                TotalPrint();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #endregion
        #region 窗体事件
        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void FrmPrintLab_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // DoSetSetupSet runs before the save so the written Config.xml reflects it. Errors
                // are only logged, so the form still closes.
                if (setupSet != null)
                {
                    DoSetSetupSet(setupSet);
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #endregion
        #region DataGridView操作
        private void DGItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && DGItem.Columns[e.ColumnIndex].Name == "ColprintNum")
            {
                // A negative count is reset to 0 with a message. For example, -3 becomes 0.
                if (Utils.ToDecimal(DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value) < 0)
                {
                    MessageBoxEx.Show("打印份数不能小于0");
                    DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value = 0;
                }
                //如果自己修改了数量，并且颜色尺码中只有一种颜色尺码，则修改改颜色尺码数量
                if (isCloth)
                {
                    // ColprintNum is read after the reset, so a rejected negative count is written
                    // into ColQtys as 0.
                    int softId = SysPara.softid;
                    int itemId = Utils.ToIntEx(DGItem["item_id", e.RowIndex].Value);
                    var code = Utils.ToStringEx(DGItem["item_subno", e.RowIndex].Value, false);
                    var dt = new BizStock().SelectColorCm(softId, itemId);
                    var ColprintNum = Utils.ToIntEx(DGItem.Rows[e.RowIndex].Cells["ColprintNum"].Value);
                    if (dt != null && dt.Rows.Count == 1)
                    {
                        var color_name = Utils.ToStringEx(dt.Rows[0]["color_name"], false);
                        var cm_name = Utils.ToStringEx(dt.Rows[0]["cm_name"], false);
                        var color_id = Utils.ToIntEx(dt.Rows[0]["color_id"]);
                        var cm_id = Utils.ToIntEx(dt.Rows[0]["cm_id"]);
                        var colorcm_bar = Utils.ToStringEx(dt.Rows[0]["colorcm_bar"], false);
                        // For a single color-size row, ColQtys is rebuilt as
                        // itemId_colorId_cmId_bar:count|color|size. For example, item 15, color 3,
                        // size 7, bar "A1", count 4, Red and M give "15_3_7_A1:4|Red|M".
                        var qtys = itemId + "_" + color_id + "_" + cm_id + "_" + colorcm_bar + ":" + ColprintNum + "|" + color_name + "|" + cm_name;
                        DGItem["ColQtys", e.RowIndex].Value = qtys;
                    }
                    else if (dt == null || dt != null && dt.Rows.Count == 0)
                    {
                        // With no color-size rows, the ids are 0 and the bar is item_subno plus
                        // "000000". For example, item 15, subno "100" and count 4 give
                        // "15_0_0_100000000:4|不定|无". When there are several rows, ColQtys is left
                        // to the dialog.
                        DGItem["ColQtys", e.RowIndex].Value = itemId + "_0_0_" + code + "000000" + ":" + ColprintNum + "|不定|无";
                    }
                }
                TotalPrint();
            }
        }
        #endregion
        #region 修改打印的份数
        private void toolModify_Click(object sender, EventArgs e)
        {
            try
            {
                DGItem.EndEdit();
                int checkCount = 0;
                // Counts at most one row, stopping at the first selected one; this is only an "any
                // selected" test. A ColSeled cell that was never set counts as unselected.
                for (int i = DGItem.Rows.Count - 1; i >= 0; i--)
                {
                    bool seled = DGItem["ColSeled", i].Value != null && (bool)DGItem["ColSeled", i].Value;
                    if (seled)
                    {
                        checkCount++;
                        break;
                    }
                }
                if (checkCount == 0)
                {
                    MessageBoxEx.Show("没有选择任何行");
                    return;
                }
                // The dialog returns the chosen number through GetPrintNum, and ModifyPrintNum
                // applies it.
                var frm = new FrmModifyPrintNum();
                frm.GetPrintNum += new Action<int>(ModifyPrintNum);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        private void ModifyPrintNum(int num)
        {
            try
            {
                DGItem.EndEdit();
                int cnt = DGItem.Rows.Count - 1;
                for (int i = cnt; i >= 0; i--)
                {
                    // A ColSeled cell that was never set counts as unselected. Every selected row
                    // gets the same count, and TotalPrint then recalculates the totals.
                    bool seled = DGItem["ColSeled", i].Value != null && (bool)DGItem["ColSeled", i].Value;
                    if (seled)
                    {
                        DGItem["ColprintNum", i].Value = num;
                    }
                }
                TotalPrint();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #endregion
        #region 查看库存数
        private void rdbNo_Click(object sender, EventArgs e)
        {
            // Hides the stock column and saves "0" under 3001. isPrintStockNum is not changed
            // here.
            rdbYes.Checked = false;
            rdbNo.Checked = true;
            DGItem.Columns["stock"].Visible = false;
            SaveStockParam("0");
        }
        private void rdbYes_Click(object sender, EventArgs e)
        {
            // Shows the stock column and saves "1" under 3001. isPrintStockNum is left as it is
            // until GetStockParam runs again.
            rdbYes.Checked = true;
            rdbNo.Checked = false;
            DGItem.Columns["stock"].Visible = true;
            SaveStockParam("1");
        }
        #endregion
        #region 如果打印价格标
        /// <summary>
        /// 进货单商品打印价格标签
        /// </summary>
        private void toolDInStore_Click(object sender, EventArgs e)
        {
            try
            {
                // Works like the requisition handler but with no GetParam callback, so stock
                // settings are not reloaded from this dialog.
                bool isStock = rdbYes.Checked;
                var frm = new FrmDInStore(isStock);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        #endregion
        #region 新打印
        /// <summary>
        /// 绑定打印模版
        /// </summary>
        private void BindNewBarModel()
        {
            MILELOR.Food.Tools.Model.PrintModel model = null;
            List<MILELOR.Food.Tools.Model.PrintModel> belist = new List<MILELOR.Food.Tools.Model.PrintModel>();
            try
            {
                // Clearing DataSource first lets the list be rebuilt; WinForms does not allow
                // Items to be changed while a DataSource is bound.
                cmbModel.DataSource = null;

                string startPath = CurProc.AppDir;
                string labCodeModelPath = System.IO.Path.Combine(startPath, "Print", "PrintLabModel");

                #region 条码纸类型打印
                // A missing template folder is created, and a default entry is added to the list.
                // The new folder is empty, so the list bound below has no file entries.
                if (!System.IO.Directory.Exists(labCodeModelPath))
                {
                    System.IO.Directory.CreateDirectory(labCodeModelPath);
                    cmbModel.Items.Add("默认模板");
                }
                #endregion
                if (System.IO.Directory.Exists(labCodeModelPath))
                {
                    string[] fileNames = System.IO.Directory.GetFiles(System.IO.Path.Combine(startPath, "Print", "PrintLabModel"));
                    if (fileNames.Length == 0)
                    {
                        fileNames = System.IO.Directory.GetFiles(System.IO.Path.Combine(startPath, "Print", "PrintLabModel"));
                    }
                    string nameTxt = string.Empty;
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        model = new MILELOR.Food.Tools.Model.PrintModel();
                        // The template name is the file name up to its first dot. For example,
                        // "Shelf.v2.xml" gives "Shelf", so two files sharing that prefix produce
                        // two identical entries.
                        nameTxt = System.IO.Path.GetFileName(fileNames[i]).Split('.')[0];
                        model.model_name = nameTxt;
                        model.model_text = nameTxt;
                        belist.Add(model);
                    }
                    // model_name and model_text are both set to the file-name text, which is what
                    // GetModelName compares against. GetModelName runs after binding so the saved
                    // choice is reselected.
                    cmbModel.ValueMember = "model_name";
                    cmbModel.DisplayMember = "model_text";
                    cmbModel.DataSource = belist;
                    cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
                    GetModelName();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        //新设计
        private void txtNewDesign_Click(object sender, EventArgs e)
        {
            try
            {
                // Design is allowed only in new bar printing mode. TopMost is turned off so the
                // designer can appear above this form, and it is turned back on only when the
                // designer returns OK.
                if (this.chkIsBarPrint.Checked)
                {
                    this.TopMost = false;
                    var frm = new FrmDesignLabCode(setupSet);
                    // The designer reports its updated settings through GetSetupSet to
                    // frm_GetSetupSet.
                    frm.GetSetupSet += new System.Action<SetupSet>(frm_GetSetupSet);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.TopMost = true;
                    }
                    frm.Dispose();
                }
                else MessageBoxEx.Show("未开启新打印的模式下不能用新打印设计！");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally
            {
                // Show runs in every case, including when the mode check fails or an error is
                // logged.
                this.Show();
            }
        }
        #endregion
    }
}
