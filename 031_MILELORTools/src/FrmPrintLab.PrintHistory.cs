/*
 * Turns the rows of a label-print table into label records and then saves them in the background
 * as a print-history sheet. The DataTable overload reads whichever known columns are present and
 * builds one LabBarcodeData per row, with a product-type label looked up for each item. It then
 * passes the list to the list overload. That overload starts a task that gets a new sheet number,
 * builds a header plus one detail line per distinct item id, saves the sheet, uploads, and logs
 * any failure. The form's Dispose override also lives here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using MILELOR.Utility;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using WindControlEx;


namespace MILELOR.Tools
{
    public partial class FrmPrintLab : FrmBase
    {
        /// <summary>
        /// 记录标签历史数据
        /// </summary>
        private void AddHistory(DataTable dt)
        {
            // Returns without recording anything when the table is null, has no rows or has no
            // columns, so no sheet is created for an empty print.
            if (dt == null ||
                dt.Rows == null ||
                dt.Rows.Count == 0 ||
                dt.Columns == null ||
                dt.Columns.Count == 0 ) return;

            // A new LabBarcodeData is created for each row and assigned to this variable, so every
            // list entry is a separate object.
            LabBarcodeData data = null;
            List<LabBarcodeData> m_data = new List<LabBarcodeData>();
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    data = new LabBarcodeData();
                    // Each field starts at an empty string or zero and is overwritten only when
                    // its column exists, so a table with any subset of these columns is accepted
                    // and the missing values stay at those defaults.
                    int item_id = 0;
                    string order_num = string.Empty;
                    string item_barcode = string.Empty;
                    string item_subno = string.Empty;
                    string item_name = string.Empty;
                    string cls_no = string.Empty;
                    string brand_no = string.Empty;
                    string item_size = string.Empty;
                    string unit_no = string.Empty;
                    string brand_name = string.Empty;
                    string sup_name = string.Empty;
                    string color_name = string.Empty;
                    string cm_name = string.Empty;
                    string fabric = string.Empty;
                    string base_fabric = string.Empty;
                    string colorcm_bar = string.Empty;
                    string item_area = string.Empty;
                    string sup_no = string.Empty;
                    string str_memo1 = string.Empty;
                    string str_memo2 = string.Empty;
                    string str_memo3 = string.Empty;
                    string num_memo1 = string.Empty;
                    string num_memo2 = string.Empty;
                    string num_memo3 = string.Empty;
                    string item_memo = string.Empty;
                    string item_year = string.Empty;
                    string item_season = string.Empty;
                    string item_sex = string.Empty;
                    string start_date = string.Empty;
                    string end_date = string.Empty;
                    string valid_day = string.Empty;
                    string item_barcode2 = string.Empty;
                    string item_alias = string.Empty;
                    decimal sale_prc = 0;
                    decimal vip_prc = 0;
                    decimal spec_vipprc = 0;
                    decimal in_prc = 0;
                    decimal org_prc = 0;
                    decimal vip_prc1 = 0;
                    decimal vip_prc2 = 0;
                    decimal stocknum = 0;

                    // The column is checked before the row is indexed because indexing a DataRow
                    // by the name of a column the table lacks throws an ArgumentException.
                    if (dt.Columns.Contains("item_id"))
                    {
                        item_id = Utils.ToIntEx(row["item_id"]);
                    }
                    if (dt.Columns.Contains("order_num"))
                    {
                        order_num = Utils.ToStringEx(row["order_num"], false);
                    }
                    if (dt.Columns.Contains("item_barcode"))
                    {
                        item_barcode = Utils.ToStringEx(row["item_barcode"], false);
                    }
                    if (dt.Columns.Contains("item_subno"))
                    {
                        item_subno = Utils.ToStringEx(row["item_subno"], false);
                    }
                    if (dt.Columns.Contains("item_name"))
                    {
                        item_name = Utils.ToStringEx(row["item_name"], false);
                    }
                    if (dt.Columns.Contains("cls_no"))
                    {
                        cls_no = Utils.ToStringEx(row["cls_no"], false);
                    }
                    if (dt.Columns.Contains("brand_no"))
                    {
                        brand_no = Utils.ToStringEx(row["brand_no"], false);
                    }
                    if (dt.Columns.Contains("sale_prc"))
                    {
                        // Price columns go through Utils.ToDecimal rather than ToStringEx, so they
                        // reach the record as numbers.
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
                        item_size = Utils.ToStringEx(row["item_size"], false);
                    }
                    if (dt.Columns.Contains("unit_no"))
                    {
                        unit_no = Utils.ToStringEx(row["unit_no"], false);
                    }
                    if (dt.Columns.Contains("brand_name"))
                    {
                        brand_name = Utils.ToStringEx(row["brand_name"], false);
                    }
                    if (dt.Columns.Contains("sup_name"))
                    {
                        sup_name = Utils.ToStringEx(row["sup_name"], false);
                    }
                    if (dt.Columns.Contains("color_name"))
                    {
                        color_name = Utils.ToStringEx(row["color_name"], false);
                    }
                    if (dt.Columns.Contains("cm_name"))
                    {
                        cm_name = Utils.ToStringEx(row["cm_name"], false);
                    }
                    if (dt.Columns.Contains("fabric"))
                    {
                        fabric = Utils.ToStringEx(row["fabric"], false);
                    }
                    if (dt.Columns.Contains("base_fabric"))
                    {
                        base_fabric = Utils.ToStringEx(row["base_fabric"], false);
                    }
                    if (dt.Columns.Contains("colorcm_bar"))
                    {
                        colorcm_bar = Utils.ToStringEx(row["colorcm_bar"], false);
                    }
                    if (dt.Columns.Contains("item_area"))
                    {
                        item_area = Utils.ToStringEx(row["item_area"], false);
                    }
                    if (dt.Columns.Contains("org_prc"))
                    {
                        org_prc = Utils.ToDecimal(row["org_prc"]);
                    }
                    if (dt.Columns.Contains("sup_no"))
                    {
                        sup_no = Utils.ToStringEx(row["sup_no"], false);
                    }
                    if (dt.Columns.Contains("str_memo1"))
                    {
                        str_memo1 = Utils.ToStringEx(row["str_memo1"], false);
                    }
                    if (dt.Columns.Contains("str_memo2"))
                    {
                        str_memo2 = Utils.ToStringEx(row["str_memo2"], false);
                    }
                    if (dt.Columns.Contains("str_memo3"))
                    {
                        str_memo3 = Utils.ToStringEx(row["str_memo3"], false);
                    }
                    if (dt.Columns.Contains("num_memo1"))
                    {
                        num_memo1 = Utils.ToStringEx(row["num_memo1"], false);
                    }
                    if (dt.Columns.Contains("num_memo2"))
                    {
                        num_memo2 = Utils.ToStringEx(row["num_memo2"], false);
                    }
                    if (dt.Columns.Contains("num_memo3"))
                    {
                        num_memo3 = Utils.ToStringEx(row["num_memo3"], false);
                    }
                    if (dt.Columns.Contains("item_memo"))
                    {
                        item_memo = Utils.ToStringEx(row["item_memo"], false);
                    }
                    if (dt.Columns.Contains("item_year"))
                    {
                        item_year = Utils.ToStringEx(row["item_year"], false);
                    }
                    if (dt.Columns.Contains("item_season"))
                    {
                        item_season = Utils.ToStringEx(row["item_season"], false);
                    }
                    if (dt.Columns.Contains("item_sex"))
                    {
                        item_sex = Utils.ToStringEx(row["item_sex"], false);
                    }
                    if (dt.Columns.Contains("start_date"))
                    {
                        start_date = Utils.ToStringEx(row["start_date"], false);
                    }
                    if (dt.Columns.Contains("end_date"))
                    {
                        end_date = Utils.ToStringEx(row["end_date"], false);
                    }
                    if (dt.Columns.Contains("item_alias"))
                    {
                        item_alias = Utils.ToStringEx(row["item_alias"], false);
                    }
                    if (dt.Columns.Contains("stocknum"))
                    {
                        stocknum = Utils.ToDecimal(row["stocknum"]);
                    }

                    data.item_id = item_id;
                    data.item_subno = item_subno;
                    data.item_name = item_name;
                    data.item_barcode = item_barcode;
                    data.item_unit = unit_no;
                    data.org_price = org_prc;
                    data.sub_price = sale_prc;
                    // Each row stands for one label, so the quantity is fixed at 1 and the amount
                    // equals the sale price; for example, a sale_prc of 12.5 gives sub_price 12.5
                    // and sub_amt 12.5.
                    data.sub_qty = 1;
                    data.sub_amt = sale_prc;
                    // The flag is looked up once per row, so three rows with the same item id make
                    // three lookups.
                    string item_flag = bizInfo.GetItemFlag(SysPara.softid, item_id);
                    string itemFlag = string.Empty;
                    // Only the four codes below get a label; any other returned value leaves
                    // item_flag as an empty string.
                    switch (item_flag)
                    {
                        case "00":
                            itemFlag = "普通商品";
                            break;
                        case "01":
                            itemFlag = "称重商品";
                            break;
                        case "02":
                            itemFlag = "计份商品";
                            break;
                        case "03":
                            itemFlag = "不定价商品";
                            break;
                    }
                    data.item_flag = itemFlag;
                    data.item_cls = cls_no;
                    data.item_brand = brand_name;
                    data.item_size = item_size;
                    data.item_sup = sup_name;
                    data.vip_price = vip_prc;
                    data.stock_qty = stocknum;
                    data.item_area = item_area;
                    data.vip_price1 = vip_prc1;
                    data.vip_price2 = vip_prc2;
                    data.item_barcode2 = item_barcode2;
                    data.valid_day = valid_day;
                    data.item_subname = item_alias;
                    data.in_price = in_prc;
                    data.item_memo1 = str_memo1;
                    data.item_memo2 = str_memo2;
                    data.item_memo3 = str_memo3;
                    data.item_mnum1 = num_memo1;
                    data.item_mnum2 = num_memo2;
                    data.item_mnum3 = num_memo3;
                    // Fabric, base fabric, year and season are assigned only when the trade
                    // setting equals the string form of PosTrade.fashion_goods; for other trades
                    // this method does not set them.
                    if (SysPara.posTrade == Utils.ToStringEx(PosTrade.fashion_goods, false))
                    {
                        data.item_material = fabric;
                        data.base_fabric = base_fabric;
                        data.item_year = item_year;
                        data.item_season = item_season;
                    }
                    data.item_smbarcode = colorcm_bar;
                    data.item_color = color_name;
                    data.item_cmno = cm_name;

                    m_data.Add(data);
                }
                // This line is reached only after every row has converted. An exception in any
                // row, such as from the flag lookup, jumps to the catch, so nothing is recorded
                // for the whole table.
                AddHistory(m_data);
            }
            catch (Exception ex)
            {
                // Conversion failures are logged and swallowed, so the caller's print flow
                // continues.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 记录标签历史数据
        /// </summary>
        private void AddHistory(List<LabBarcodeData> data)
        {
            try
            {
                // Only starting the task sits inside this try. Exceptions thrown while creating
                // the sheet, saving or uploading happen on the worker thread, so this catch never
                // sees them; the continuation on the task logs them instead.
                Task.Factory.StartNew(() =>
                {
                    // The sheet number is obtained before anything else because the header and
                    // every detail line carry it.
                    string sheet_no = biz.CreatePrSheet(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                    // The same new sheet number fills both sheet_no and use_sheet. oper_date and
                    // approve_date come from two separate DateTime.Now reads.
                    pr_master master = new pr_master();
                    master.softid = SysPara.softid;
                    master.branch_no = SysPara.BranchNo;
                    master.sheet_no = sheet_no;
                    master.oper_id = SysPara.operId;
                    master.approve_date = DateTime.Now;
                    master.approve_flag = "1";
                    master.oper_date = DateTime.Now;
                    master.m_memo = "PC";
                    master.use_status = "00";
                    master.use_sheet = sheet_no;

                    List<pr_detail> m_detail = new List<pr_detail>();
                    pr_detail detail = null;

                    int i = 0;
                    foreach (var mdata in data.GroupBy(p => p.item_id))
                    {
                        // A group always has at least one element, so first is never null here.
                        // Only the first entry's item id and barcodes are used for the line.
                        var first = mdata.FirstOrDefault();
                        detail = new pr_detail();
                        i++;
                        detail.softid = SysPara.softid;
                        detail.sheet_no = sheet_no;
                        detail.sheet_sort = i;
                        detail.in_qty = mdata.Count();
                        detail.item_id = first.item_id;
                        string barcode = first.item_smbarcode;
                        // The barcode falls back from item_smbarcode to item_barcode2 to
                        // item_barcode. A value that is null, empty or whitespace only, such as "
                        // ", counts as missing and moves on to the next one.
                        if (string.IsNullOrEmpty(barcode) || barcode.Trim() == "")
                        {
                            barcode = first.item_barcode2;
                        }
                        if (string.IsNullOrEmpty(barcode) || barcode.Trim() == "")
                        {
                            barcode = first.item_barcode;
                        }
                        detail.input_bar = barcode;
                        m_detail.Add(detail);
                    }
                    // The header and details are saved together in one call before the upload, so
                    // the new sheet is stored by the time UpLoadData runs.
                    biz.Add(SysPara.softid, SysPara.BranchNo, SysPara.Jh, master, m_detail);
                    biz.UpLoadData(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                }).ContinueWith(t => Log.WriteLog(this.GetType(), t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                // Only a failure to start the task reaches this catch; the list is read on the
                // worker thread, possibly after this method has returned.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, when disposing is
            // true, and base.Dispose runs last in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
