/*
 * Builds label records from the item grid, opens the item-picking dialogs, and saves printed
 * labels as a history sheet. GetCheckData_bak reads the checked grid rows. When a row lists colour
 * and size entries, it makes one record per copy, using CopyEntity for deep copies. The toolbar
 * handlers open modal dialogs whose selections are handed to AddItem through SelItem.
 * AddHistory(DataTable) maps a table onto LabBarcodeData records and passes them to
 * AddHistory(List), which groups them by item_id into one master and its details, then saves and
 * uploads in a background task. Shared state is the DGItem grid, the bizInfo and biz business
 * objects, SysPara settings and the _isVipSpecSheet flag.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using Utils = MILELOR.Utility.Utils;

#endregion

namespace MILELOR.Tools
{
    public partial class FrmPrintLabNew : FrmBase
    {
        #region 获取待打印列表

        /// <summary>
        /// Each row whose ColSeled cell holds true yields one of two things: one record carrying a
        /// copy count, or, when ColQtys has entries, one record per copy. Any exception stops the
        /// scan, and the records gathered so far are returned, so a bad row can shorten the list
        /// without an error reaching the caller.
        /// </summary>
        public List<LabBarcodeData> GetCheckData_bak()
        {
            var bizCheck = new BizItemCls();
            var dataSource = new List<LabBarcodeData>();
            try
            {
                // Commits a pending cell edit, so a checkbox the user just clicked is already in
                // the cell value read below.
                DGItem.EndEdit();

                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    // A null cell counts as unchecked; the cast expects the cell to hold a bool.
                    if (DGItem["ColSeled", i].Value == null || !(bool) DGItem["ColSeled", i].Value)
                        continue;

                    var barData = new LabBarcodeData();
                    barData.item_subno = Utils.ToStringEx(DGItem["item_subno", i].Value);
                    barData.item_name = Utils.ToStringEx(DGItem["item_name", i].Value);
                    barData.item_barcode = Utils.ToStringEx(DGItem["item_barcode", i].Value);
                    barData.item_unit = Utils.ToStringEx(DGItem["unit_no", i].Value);
                    barData.org_price = Utils.ToDecimal(DGItem["orgSalePrc", i].Value);
                    barData.sub_price = Utils.ToDecimal(DGItem["sale_prc", i].Value);
                    // Quantity is fixed at one, so sub_amt equals the sale price.
                    barData.sub_qty = 1;
                    barData.sub_amt = Utils.ToDecimal(DGItem["sale_prc", i].Value);

                    //商品行类型
                    string flagName = string.Empty;
                    // There is one business lookup per selected row; any code other than "00" to
                    // "03" leaves item_flag empty.
                    string flag = bizInfo.GetItemFlag(SysPara.softid, Utils.ToIntEx(DGItem["item_id", i].Value));
                    switch (flag)
                    {
                        case "00":
                            flagName = "普通商品";
                            break;
                        case "01":
                            flagName = "称重商品";
                            break;
                        case "02":
                            flagName = "计份商品";
                            break;
                        case "03":
                            flagName = "不定价商品";
                            break;
                    }
                    barData.item_flag = flagName;
                    barData.item_cls = Utils.ToStringEx(DGItem["cls_no", i].Value);
                    barData.item_brand = Utils.ToStringEx(DGItem["brand_name", i].Value);
                    barData.item_size = Utils.ToStringEx(DGItem["item_size", i].Value);
                    barData.item_sup = Utils.ToStringEx(DGItem["sup_name", i].Value);
                    barData.vip_price = Utils.ToDecimal(DGItem["vip_prc", i].Value);
                    barData.stock_qty = Utils.ToDecimal(DGItem["stock", i].Value);
                    barData.item_area = Utils.ToStringEx(DGItem["item_area", i].Value);
                    barData.vip_price1 = Utils.ToDecimal(DGItem["vip_prc2", i].Value);
                    barData.vip_price2 = Utils.ToDecimal(DGItem["vip_prc3", i].Value);
                    barData.item_barcode2 = Utils.ToStringEx(DGItem["barAssist", i].Value);
                    barData.valid_day = Utils.ToStringEx(DGItem["valid_days", i].Value);
                    barData.item_subname = Utils.ToStringEx(DGItem["item_alias", i].Value);
                    barData.in_price = Utils.ToDecimal(DGItem["in_prc", i].Value);
                    barData.item_memo1 = Utils.ToStringEx(DGItem["str_memo1", i].Value);
                    barData.item_memo2 = Utils.ToStringEx(DGItem["str_memo2", i].Value);
                    barData.item_memo3 = Utils.ToStringEx(DGItem["str_memo3", i].Value);
                    barData.item_mnum1 = Utils.ToStringEx(DGItem["num_memo1", i].Value);
                    barData.item_mnum2 = Utils.ToStringEx(DGItem["num_memo2", i].Value);
                    barData.item_mnum3 = Utils.ToStringEx(DGItem["num_memo3", i].Value);

                    // ColQtys holds semicolon-separated entries of the form
                    // prefix_cm_color_smbar:qty|colorName|cmName; the prefix before the first
                    // underscore is never read.
                    string currQty = Utils.ToStringEx(DGItem["ColQtys", i].Value);

                    string[] arrQty = currQty.Split(new Char[] { ';' });
                    int qtyCount = 0;
                    // Splitting an empty string still gives one empty element, so the whitespace
                    // test is what sends a row with no entries to the single-record branch.
                    if (arrQty != null && arrQty.Length > 0 && !string.IsNullOrWhiteSpace(currQty))
                    {
                        qtyCount = arrQty.Length;
                    }

                    if (qtyCount > 0)
                    {
                        for (int j = 0; j < qtyCount; j++)
                        {
                            // Worked example: the entry "p_3_5_690123:2|Red|M" gives cm 3, colour
                            // 5, small barcode "690123", qty 2, colour name "Red" and size name
                            // "M", producing two records. An entry with fewer parts throws here
                            // and ends the whole scan through the outer catch.
                            int currcm = Utils.ToIntEx(arrQty[j].Split(new char[] { ':' })[0].Split(new char[] { '_' })[1]);
                            int currcolor = Utils.ToIntEx(arrQty[j].Split(new char[] { ':' })[0].Split(new char[] { '_' })[2]);
                            string currsmbar = Utils.ToStringEx(arrQty[j].Split(new char[] { ':' })[0].Split(new char[] { '_' })[3]);
                            int currqty = Utils.ToIntEx(arrQty[j].Split(new char[] { ':' })[1].Split(new char[] { '|' })[0]);
                            string currcolorName = Utils.ToStringEx(arrQty[j].Split(new char[] { ':' })[1].Split(new char[] { '|' })[1]);
                            string currcm_name = Utils.ToStringEx(arrQty[j].Split(new char[] { ':' })[1].Split(new char[] { '|' })[2]);

                            // When both ids are zero, the count comes from ColprintNum instead of
                            // the entry. In the clothing trade with more than one entry that count
                            // is forced to one, so "p_0_0_:9|x|y;p_3_5_b:2|R|M" with ColprintNum 4
                            // gives 1 + 2 = 3 records.
                            if (currcm == 0 && currcolor == 0)
                            {
                                currqty = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                                if (arrQty.Length > 1 && SysPara.posTrade == Utils.ToStringEx(PosTrade.Clothing))
                                {
                                    currqty = 1;
                                }
                            }

                            // Each copy is its own deep copy, so setting colour and size on one
                            // copy leaves barData and the other copies untouched. print_copys
                            // stays unset in this branch because the number of records is itself
                            // the count.
                            for (int k = 0; k < currqty; k++)
                            {
                                var newBarData = new LabBarcodeData();
                                newBarData = CopyEntity(barData);
                                newBarData.item_smbarcode = currsmbar;
                                newBarData.item_color = currcolorName;
                                newBarData.item_cmno = currcm_name;
                                dataSource.Add(newBarData);
                            }
                        }
                    }
                    else
                    {
                        // With no entries, the row becomes a single record and the copy count
                        // travels in print_copys instead.
                        barData.print_copys = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                        dataSource.Add(barData);
                    }
            }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
           
            // Returned even after a caught exception, holding only the records built before it.
            return dataSource;
        }
        
        //深复制
        private T CopyEntity<T>(T obj)
        {
            // Makes a deep copy by writing obj with DataContractSerializer into memory and reading
            // it back; T must be serialisable by that serializer, and only the members it writes
            // are carried over. Rewinding to position 0 is needed, or ReadObject would start
            // reading at the end of the stream.
            using (MemoryStream ms = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(ms, obj);
                ms.Seek(0, SeekOrigin.Begin);
                return (T)serializer.ReadObject(ms);
            }
        }
        #endregion


        /// <summary>
        /// Opens the dialog modally with the current rdbYes choice, and items picked there are
        /// handed to AddItem through SelItem while it is open. The form is disposed once ShowDialog
        /// returns, and exceptions are logged rather than shown.
        /// </summary>
        private void toolDOutStore_Click(object sender, EventArgs e)
        {
            try
            {
                bool byVipPrice = rdbYes.Checked;
                var form = new FrmDOutStore(byVipPrice);
                form.SelItem += AddItem;
                form.ShowDialog();
                form.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        /// <summary>
        /// Works the same way as the store dialog, but _isVipSpecSheet is true for exactly the span
        /// of the dialog. The finally block resets it even when the dialog throws, so the flag is
        /// false again after this handler in every case.
        /// </summary>
        private void toolVipSpecSheet_Click(object sender, EventArgs e)
        {
            try
            {
                bool byVipPrice = rdbYes.Checked;
                _isVipSpecSheet = true;
                var frm = new FrmVipSpecSheet(byVipPrice);
                frm.SelItem += AddItem;
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
            finally
            {
                _isVipSpecSheet = false;
            }
        }

        /// <summary>
        /// Besides SelItem, this dialog's GetParam event is answered by GetStockParam while the
        /// dialog is open.
        /// </summary>
        private void toolAdjustPriceNew_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new FrmSelectAdjustPrice(true);
                form.GetParam += GetStockParam;
                form.SelItem += AddItem;
                form.ShowDialog();
                form.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }

        /// <summary>
        /// Unlike the other toolbar handlers, this one has no try/catch, so an exception from the
        /// dialog propagates out of the click handler.
        /// </summary>
        private void toolLS_Click(object sender, EventArgs e)
        {
            var frm = new FrmPr();
            frm.ShowInTaskbar = false;
            frm.SelItem += AddItem;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Turns a result table into label records and hands them to the list overload for saving.
        /// </summary>
        private void AddHistory(DataTable dt)
        {
            // Null or empty input returns at once, so no sheet is created.
            if (dt == null || dt.Rows == null || dt.Rows.Count == 0 || dt.Columns == null || dt.Columns.Count == 0)
                return;

            LabBarcodeData barData = null;
            var dataSource = new List<LabBarcodeData>();

            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    barData = new LabBarcodeData();

                    #region 数据解析

                    int item_id = 0; string order_num = string.Empty; string item_barcode = string.Empty; string item_subno = string.Empty;
                    string item_name = string.Empty; string cls_no = string.Empty; string brand_no = string.Empty; decimal sale_prc = 0;
                    decimal vip_prc = 0; decimal spec_vipprc = 0; string item_size = string.Empty; string unit_no = string.Empty;
                    string brand_name = string.Empty; string sup_name = string.Empty; string color_name = string.Empty; string cm_name = string.Empty;
                    string fabric = string.Empty; string base_fabric = string.Empty; string colorcm_bar = string.Empty; string item_area = string.Empty;
                    decimal org_prc = 0; string sup_no = string.Empty; string str_memo1 = string.Empty; string str_memo2 = string.Empty;
                    string str_memo3 = string.Empty; string num_memo1 = string.Empty; string num_memo2 = string.Empty; string num_memo3 = string.Empty;
                    string item_memo = string.Empty;
                    string item_year = string.Empty; string item_season = string.Empty; string item_sex = string.Empty;
                    string start_date = string.Empty; string end_date = string.Empty; string item_alias = string.Empty; decimal stocknum = 0;

                    // Each field is read only when the table has that column; a missing column
                    // leaves the field at its default of empty string or zero, so tables with
                    // different column sets can all be passed in.
                    if (dt.Columns.Contains("item_id"))
                    {
                        item_id = Utils.ToIntEx(row["item_id"]);
                    }
                    if (dt.Columns.Contains("order_num"))
                    {
                         order_num = Utils.ToStringEx(row["order_num"]);
                    }
                    if (dt.Columns.Contains("item_barcode"))
                    {
                        item_barcode = Utils.ToStringEx(row["item_barcode"]);
                    }
                    if (dt.Columns.Contains("item_subno"))
                    {
                        item_subno = Utils.ToStringEx(row["item_subno"]);
                    }
                    if (dt.Columns.Contains("item_name"))
                    {
                         item_name = Utils.ToStringEx(row["item_name"]);
                    }
                    if (dt.Columns.Contains("cls_no"))
                    {
                        cls_no = Utils.ToStringEx(row["cls_no"]);
                    }
                    if (dt.Columns.Contains("brand_no"))
                    {
                        brand_no = Utils.ToStringEx(row["brand_no"]);
                    }
                    if (dt.Columns.Contains("sale_prc"))
                    {
                        sale_prc = Utils.ToDecimal(row["sale_prc"]);
                    }
                    if (dt.Columns.Contains("vip_prc"))
                    {
                         vip_prc = Utils.ToDecimal(row["vip_prc"]);
                    }
                    if (dt.Columns.Contains("spec_vipprc"))
                    {
                        spec_vipprc = Utils.ToDecimal(row["spec_vipprc"]);
                    }
                    if (dt.Columns.Contains("item_size"))
                    {
                         item_size = Utils.ToStringEx(row["item_size"]);
                    }
                    if (dt.Columns.Contains("unit_no"))
                    {
                        unit_no = Utils.ToStringEx(row["unit_no"]);
                    }
                    if (dt.Columns.Contains("brand_name"))
                    {
                        brand_name = Utils.ToStringEx(row["brand_name"]);
                    }
                    if (dt.Columns.Contains("sup_name"))
                    {
                        sup_name = Utils.ToStringEx(row["sup_name"]);
                    }
                    if (dt.Columns.Contains("color_name"))
                    {
                        color_name = Utils.ToStringEx(row["color_name"]);
                    }
                    if (dt.Columns.Contains("cm_name"))
                    {
                        cm_name = Utils.ToStringEx(row["cm_name"]);
                    }
                    if (dt.Columns.Contains("fabric"))
                    {
                         fabric = Utils.ToStringEx(row["fabric"]);
                    }
                    if (dt.Columns.Contains("base_fabric"))
                    {
                         base_fabric = Utils.ToStringEx(row["base_fabric"]);
                    }
                    if (dt.Columns.Contains("colorcm_bar"))
                    {
                         colorcm_bar = Utils.ToStringEx(row["colorcm_bar"]);
                    }
                    if (dt.Columns.Contains("item_area"))
                    {
                         item_area = Utils.ToStringEx(row["item_area"]);
                    }
                    if (dt.Columns.Contains("org_prc"))
                    {
                         org_prc = Utils.ToDecimal(row["org_prc"]);
                    }
                    if (dt.Columns.Contains("sup_no"))
                    {
                         sup_no = Utils.ToStringEx(row["sup_no"]);
                    }
                    if (dt.Columns.Contains("str_memo1"))
                    {
                         str_memo1 = Utils.ToStringEx(row["str_memo1"]);
                    }
                    if (dt.Columns.Contains("str_memo2"))
                    {
                         str_memo2 = Utils.ToStringEx(row["str_memo2"]);
                    }
                    if (dt.Columns.Contains("str_memo3"))
                    {
                         str_memo3 = Utils.ToStringEx(row["str_memo3"]);
                    }
                    if (dt.Columns.Contains("num_memo1"))
                    {
                         num_memo1 = Utils.ToStringEx(row["num_memo1"]);
                    }
                    if (dt.Columns.Contains("num_memo2"))
                    {
                         num_memo2 = Utils.ToStringEx(row["num_memo2"]);
                    }
                    if (dt.Columns.Contains("num_memo3"))
                    {
                        num_memo3 = Utils.ToStringEx(row["num_memo3"]);
                    }
                    if (dt.Columns.Contains("item_memo"))
                    {
                         item_memo = Utils.ToStringEx(row["item_memo"]);
                    }
                    if (dt.Columns.Contains("item_year"))
                    {
                        item_year = Utils.ToStringEx(row["item_year"]);
                    }
                    if (dt.Columns.Contains("item_season"))
                    {
                        item_season = Utils.ToStringEx(row["item_season"]);
                    }
                    if (dt.Columns.Contains("item_sex"))
                    {
                        item_sex = Utils.ToStringEx(row["item_sex"]);
                    }
                    if (dt.Columns.Contains("start_date"))
                    {
                        start_date = Utils.ToStringEx(row["start_date"]);
                    }
                    if (dt.Columns.Contains("end_date"))
                    {
                        end_date = Utils.ToStringEx(row["end_date"]);
                    }
                    if (dt.Columns.Contains("item_alias"))
                    {
                        item_alias = Utils.ToStringEx(row["item_alias"]);
                    }
                    if (dt.Columns.Contains("stocknum"))
                    {
                        stocknum = Utils.ToDecimal(row["stocknum"]);
                    }
                    #endregion

                    // item_id is set here, and the list overload groups on it, so rows for the
                    // same item in one table end up in one detail line.
                    barData.item_id = item_id;
                    barData.item_subno = item_subno;
                    barData.item_name = item_name;
                    barData.item_barcode = item_barcode;
                    barData.item_unit = unit_no;
                    barData.org_price = org_prc;
                    barData.sub_price = sale_prc;
                    barData.sub_qty = 1;
                    barData.sub_amt = sale_prc;

                    //商品行类型
                    string flagName = string.Empty;
                    // Uses the same flag lookup and name mapping as GetCheckData_bak, once per
                    // table row.
                    string flag = bizInfo.GetItemFlag(SysPara.softid, item_id);
                    switch (flag)
                    {
                        case "00":
                            flagName = "普通商品";
                            break;
                        case "01":
                            flagName = "称重商品";
                            break;
                        case "02":
                            flagName = "计份商品";
                            break;
                        case "03":
                            flagName = "不定价商品";
                            break;
                    }
                    barData.item_flag = flagName;
                    barData.item_cls = cls_no;
                    barData.item_brand = brand_name;
                    barData.item_size = item_size;
                    barData.item_sup = sup_name;
                    barData.vip_price = vip_prc;
                    barData.stock_qty = stocknum;
                    barData.item_area = item_area;
                    // Fields with no source column in this table are filled with zero or empty
                    // string.
                    barData.vip_price1 = 0;
                    barData.vip_price2 = 0;
                    barData.item_barcode2 = string.Empty;
                    barData.valid_day = string.Empty;
                    barData.item_subname = item_alias;
                    barData.in_price = 0;
                    barData.item_memo1 = str_memo1;
                    barData.item_memo2 = str_memo2;
                    barData.item_memo3 = str_memo3;
                    barData.item_mnum1 = num_memo1;
                    barData.item_mnum2 = num_memo2;
                    barData.item_mnum3 = num_memo3;

                    // Material, base fabric, year and season are copied only when the configured
                    // trade is clothing; otherwise they stay at LabBarcodeData's defaults.
                    if (SysPara.posTrade == Utils.ToStringEx(PosTrade.Clothing))
                    {
                        barData.item_material = fabric;
                        barData.base_fabric = base_fabric;
                        barData.item_year = item_year;
                        barData.item_season = item_season;
                    }

                    // colorcm_bar becomes the small barcode, which the list overload prefers when
                    // choosing the saved barcode.
                    barData.item_smbarcode = colorcm_bar;
                    barData.item_color = color_name;
                    barData.item_cmno = cm_name;
                    dataSource.Add(barData);
                }

                // Reached only if every row parsed; an exception in any row skips saving the whole
                // batch and is logged.
                AddHistory(dataSource);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Saves one history sheet for the given records and uploads it, doing the work in a
        /// started task so the caller returns at once.
        /// </summary>
        private void AddHistory(List<LabBarcodeData> data)
        {
            //添加价签历史
            try
            {
                // The lambda captures data, so the caller must not change the list while the task
                // runs. The OnlyOnFaulted continuation logs the task's AggregateException; a
                // successful run reports nothing back.
                Task.Factory.StartNew(() =>
                 {
                     // The sheet number is created first because the master and every detail
                     // reference it, and use_sheet repeats it.
                     string sheetNo = biz.CreatePrSheet(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                     pr_master master = new pr_master();
                     master.softid = SysPara.softid;
                     master.branch_no = SysPara.BranchNo;
                     master.sheet_no = sheetNo;
                     master.oper_id = SysPara.operId;
                     // Both dates take the time when the task runs, which can be slightly after
                     // the method was called; the flag, memo and status values are fixed.
                     master.approve_date = DateTime.Now;
                     master.approve_flag = "1";
                     master.oper_date = DateTime.Now;
                     master.m_memo = "PC";
                     master.use_status = "00";
                     master.use_sheet = sheetNo;

                     List<pr_detail> details = new List<pr_detail>();
                     pr_detail detail = null;
                     int line = 0;
                     foreach (var item in data.GroupBy(p => p.item_id))
                     {
                         // Only the group's first record supplies the item id and barcode, so
                         // other barcodes within the same group are not saved.
                         LabBarcodeData barcode = item.FirstOrDefault();

                         detail = new pr_detail();
                         line++;
                         detail.softid = SysPara.softid;
                         detail.sheet_no = sheetNo;
                         detail.sheet_sort = line;
                         detail.in_qty = item.Count();
                         detail.item_id = barcode.item_id;

                         // The barcode is chosen in order: small barcode, then item_barcode2, then
                         // item_barcode, with whitespace-only values treated as empty. If all
                         // three are empty, whatever item_barcode holds is saved.
                         string barCode = barcode.item_smbarcode;
                         if (string.IsNullOrEmpty(barCode) || barCode.Trim() == "")
                         {
                             barCode = barcode.item_barcode2;
                         }
                         if (string.IsNullOrEmpty(barCode) || barCode.Trim() == "")
                         {
                             barCode = barcode.item_barcode;
                         }
                         detail.input_bar = barCode;

                         details.Add(detail);
                     }
                     // The sheet is stored before the upload call, and both calls take the same
                     // softid, branch and Jh values.
                     biz.Add(SysPara.softid, SysPara.BranchNo, SysPara.Jh, master, details);
                     biz.UpLoadData(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                 }).ContinueWith(t => Log.WriteLog(GetType(), t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                // Reached only if starting the task fails; exceptions thrown inside the task go to
                // the continuation instead.
                Log.WriteLog(GetType(), ex);
            }
        }
    }
}
