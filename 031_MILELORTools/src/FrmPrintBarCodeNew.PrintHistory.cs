/*
 * Turns rows of a label DataTable into LabBarcodeData models and records them as a print history
 * sheet that is saved and uploaded. The DataTable overload builds one model per row, taking each
 * field only from columns that exist, then passes the list to the list overload. That overload
 * starts a background task which creates a sheet number, builds one master record, and builds one
 * detail per distinct item_id, carrying the label count. Failures at either stage are written to
 * the log and never thrown to the caller. Dispose releases the designer components before the base
 * form's cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Tools
{
    partial class FrmPrintBarCodeNew
    {
        /// <summary>
        /// 增加历史单
        /// </summary>
        /// <param name="dt"></param>
        private void AddHistory(System.Data.DataTable dt)
        {
            // A null table, a table with no rows or a table with no columns returns at once, so no
            // history sheet is created for an empty print.
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0 || dt.Columns == null || dt.Columns.Count <= 0) return;

            // The variable lives outside the loop, but a new instance is assigned for every row,
            // so each list entry is a separate object.
            Model.LabBarcodeData model = null;
            List<Model.LabBarcodeData> dataList = new List<Model.LabBarcodeData>();
            // Any exception while reading rows or looking up item flags drops the whole batch:
            // nothing has been passed on for saving yet, so the error is only logged.
            try
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    model = new Model.LabBarcodeData();
                    // These defaults stay in the model whenever the matching column is absent, so
                    // a table without item_id puts every row under item 0.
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
                    string item_barcode2 = string.Empty;
                    string valid_day = string.Empty;
                    string item_alias = string.Empty;
                    decimal sale_prc = 0.0M;
                    decimal vip_prc = 0.0M;
                    decimal in_prc = 0.0M;
                    decimal org_prc = 0.0M;
                    decimal vip_price1 = 0.0M;
                    decimal vip_price2 = 0.0M;
                    decimal spec_vipprc = 0.0M;
                    decimal stock_qty = 0.0M;
                    // Each field is read only when the table has that column, so tables with
                    // different column sets can share this method without a missing-column
                    // exception.
                    if (dt.Columns.Contains("item_id"))
                    {
                        item_id = Utility.Utils.ToIntEx(dr["item_id"]);
                    }
                    if (dt.Columns.Contains("order_num"))
                    {
                        order_num = Utility.Utils.ToStringEx(dr["order_num"], false);
                    }
                    if (dt.Columns.Contains("item_barcode"))
                    {
                        item_barcode = Utility.Utils.ToStringEx(dr["item_barcode"], false);
                    }
                    if (dt.Columns.Contains("item_subno"))
                    {
                        item_subno = Utility.Utils.ToStringEx(dr["item_subno"], false);
                    }
                    if (dt.Columns.Contains("item_name"))
                    {
                        item_name = Utility.Utils.ToStringEx(dr["item_name"], false);
                    }
                    if (dt.Columns.Contains("cls_no"))
                    {
                        cls_no = Utility.Utils.ToStringEx(dr["cls_no"], false);
                    }
                    if (dt.Columns.Contains("brand_no"))
                    {
                        brand_no = Utility.Utils.ToStringEx(dr["brand_no"], false);
                    }
                    if (dt.Columns.Contains("sale_prc"))
                    {
                        sale_prc = Utility.Utils.ToDecimal(dr["sale_prc"]);
                    }
                    if (dt.Columns.Contains("vip_prc"))
                    {
                        vip_prc = Utility.Utils.ToDecimal(dr["vip_prc"]);
                    }
                    if (dt.Columns.Contains("spec_vipprc"))
                    {
                        spec_vipprc = Utility.Utils.ToDecimal(dr["spec_vipprc"]);
                    }
                    if (dt.Columns.Contains("item_size"))
                    {
                        item_size = Utility.Utils.ToStringEx(dr["item_size"], false);
                    }
                    if (dt.Columns.Contains("unit_no"))
                    {
                        unit_no = Utility.Utils.ToStringEx(dr["unit_no"], false);
                    }
                    if (dt.Columns.Contains("brand_name"))
                    {
                        brand_name = Utility.Utils.ToStringEx(dr["brand_name"], false);
                    }
                    if (dt.Columns.Contains("sup_name"))
                    {
                        sup_name = Utility.Utils.ToStringEx(dr["sup_name"], false);
                    }
                    if (dt.Columns.Contains("color_name"))
                    {
                        color_name = Utility.Utils.ToStringEx(dr["color_name"], false);
                    }
                    if (dt.Columns.Contains("cm_name"))
                    {
                        cm_name = Utility.Utils.ToStringEx(dr["cm_name"], false);
                    }
                    if (dt.Columns.Contains("fabric"))
                    {
                        fabric = Utility.Utils.ToStringEx(dr["fabric"], false);
                    }
                    if (dt.Columns.Contains("base_fabric"))
                    {
                        base_fabric = Utility.Utils.ToStringEx(dr["base_fabric"], false);
                    }
                    if (dt.Columns.Contains("colorcm_bar"))
                    {
                        colorcm_bar = Utility.Utils.ToStringEx(dr["colorcm_bar"], false);
                    }
                    if (dt.Columns.Contains("item_area"))
                    {
                        item_area = Utility.Utils.ToStringEx(dr["item_area"], false);
                    }
                    if (dt.Columns.Contains("org_prc"))
                    {
                        org_prc = Utility.Utils.ToDecimal(dr["org_prc"]);
                    }
                    if (dt.Columns.Contains("sup_no"))
                    {
                        sup_no = Utility.Utils.ToStringEx(dr["sup_no"], false);
                    }
                    if (dt.Columns.Contains("str_memo1"))
                    {
                        str_memo1 = Utility.Utils.ToStringEx(dr["str_memo1"], false);
                    }
                    if (dt.Columns.Contains("str_memo2"))
                    {
                        str_memo2 = Utility.Utils.ToStringEx(dr["str_memo2"], false);
                    }
                    if (dt.Columns.Contains("str_memo3"))
                    {
                        str_memo3 = Utility.Utils.ToStringEx(dr["str_memo3"], false);
                    }
                    if (dt.Columns.Contains("num_memo1"))
                    {
                        num_memo1 = Utility.Utils.ToStringEx(dr["num_memo1"], false);
                    }
                    if (dt.Columns.Contains("num_memo2"))
                    {
                        num_memo2 = Utility.Utils.ToStringEx(dr["num_memo2"], false);
                    }
                    if (dt.Columns.Contains("num_memo3"))
                    {
                        num_memo3 = Utility.Utils.ToStringEx(dr["num_memo3"], false);
                    }
                    if (dt.Columns.Contains("item_memo"))
                    {
                        item_memo = Utility.Utils.ToStringEx(dr["item_memo"], false);
                    }
                    if (dt.Columns.Contains("item_year"))
                    {
                        item_year = Utility.Utils.ToStringEx(dr["item_year"], false);
                    }
                    if (dt.Columns.Contains("item_season"))
                    {
                        item_season = Utility.Utils.ToStringEx(dr["item_season"], false);
                    }
                    if (dt.Columns.Contains("item_sex"))
                    {
                        item_sex = Utility.Utils.ToStringEx(dr["item_sex"], false);
                    }
                    if (dt.Columns.Contains("start_date"))
                    {
                        start_date = Utility.Utils.ToStringEx(dr["start_date"], false);
                    }
                    if (dt.Columns.Contains("end_date"))
                    {
                        end_date = Utility.Utils.ToStringEx(dr["end_date"], false);
                    }
                    if (dt.Columns.Contains("item_alias"))
                    {
                        item_alias = Utility.Utils.ToStringEx(dr["item_alias"], false);
                    }
                    // The stock quantity is read from the column named stocknum, not stock_qty.
                    if (dt.Columns.Contains("stocknum"))
                    {
                        stock_qty = Utility.Utils.ToDecimal(dr["stocknum"]);
                    }
                    model.item_id = item_id;
                    model.item_subno = item_subno;
                    model.item_name = item_name;
                    model.item_barcode = item_barcode;
                    model.item_unit = unit_no;
                    model.org_price = org_prc;
                    model.sub_price = sale_prc;
                    // Each row stands for one label, so the quantity is fixed at 1 and the amount
                    // equals the sale price; a row priced 25.00 gives sub_qty 1 and sub_amt 25.00.
                    model.sub_qty = 1;
                    model.sub_amt = sale_prc;
                    string item_flag = string.Empty;
                    // The flag is fetched separately for every row, so a table with many rows of
                    // the same item asks for the same flag once per row.
                    string itemflg = this.bizInfo.GetItemFlag(Model.SysPara.softid, item_id);
                    // Codes 00 to 03 map to display labels; any other value, including an empty
                    // result, leaves item_flag as an empty string.
                    switch (itemflg)
                    {
                        case "00":
                            item_flag = "普通商品";
                            break;
                        case "01":
                            item_flag = "称重商品";
                            break;
                        case "02":
                            item_flag = "计份商品";
                            break;
                        case "03":
                            item_flag = "不定价商品";
                            break;
                        default:
                            break;
                    }
                    model.item_flag = item_flag;
                    model.item_cls = cls_no;
                    model.item_brand = brand_name;
                    model.item_size = item_size;
                    model.item_sup = sup_name;
                    model.vip_price = vip_prc;
                    model.stock_qty = stock_qty;
                    model.item_area = item_area;
                    model.vip_price1 = vip_price1;
                    model.vip_price2 = vip_price2;
                    model.item_barcode2 = item_barcode2;
                    model.valid_day = valid_day;
                    model.item_subname = item_alias;
                    model.in_price = in_prc;
                    model.item_memo1 = str_memo1;
                    model.item_memo2 = str_memo2;
                    model.item_memo3 = str_memo3;
                    model.item_mnum1 = num_memo1;
                    model.item_mnum2 = num_memo2;
                    model.item_mnum3 = num_memo3;
                    // Material, base fabric, year and season are copied only when the configured
                    // trade equals the text of PosTrade.鞋服; for other trades these model fields
                    // are left unset.
                    if (Model.SysPara.posTrade == Utility.Utils.ToStringEx(Model.PosTrade.鞋服, false))
                    {
                        model.item_material = fabric;
                        model.base_fabric = base_fabric;
                        model.item_year = item_year;
                        model.item_season = item_season;
                    }
                    // The colour-size barcode is stored as item_smbarcode, which the history step
                    // tries first when it chooses the barcode for a detail line.
                    model.item_smbarcode = colorcm_bar;
                    model.item_color = color_name;
                    model.item_cmno = cm_name;
                    dataList.Add(model);
                }
                
                // This hands the complete list to the overload that saves the history, so saving
                // only starts after every row has converted without error.
                this.AddHistory(dataList);
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Saves one history sheet for the given labels. The caller gets control back before
        /// anything is written, and the list is captured by the task, so it should not be changed
        /// after this call.
        /// </summary>
        private void AddHistory(List<Model.LabBarcodeData> data)
        {
            try
            {
                // The work runs on a thread-pool thread and this method returns at once, so the
                // outer catch below covers only starting the task; the saving steps inside run
                // later and are logged by the catch inside the task.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                 //---------------------处理历史列表-----------
                
                int SoftId = Model.SysPara.softid ;
                // The soft id, branch and machine values are read when the task runs, not when the
                // method was called, so they reflect the configuration at that later moment.
                string BranchNo = Model.SysPara.BranchNo;
                string jh = Model.SysPara.Jh;
                // The sheet number is created first because the master and every detail carry it,
                // and the master also stores it again as use_sheet.
                string sheetNo = biz.CreatePrSheet(SoftId, BranchNo, jh);

            // One master record describes the whole print batch, stamped with the current operator
            // and marked approved at creation.
            Model.pr_master m = new Model.pr_master();//主档
            m.softid = SoftId;
            m.branch_no = BranchNo;
            m.sheet_no = sheetNo;
            m.oper_id = Model.SysPara.operId;
            m.approve_date = DateTime.Now;
            m.approve_flag = "1";
            m.oper_date = DateTime.Now;
            m.m_memo = "PC";
            m.use_status = "00";
            m.use_sheet = sheetNo;

            List<Model.pr_detail> detailList = new List<Model.pr_detail>();//明细
            Model.pr_detail detail = null;
            // Detail lines are numbered from 1 in the order their items are reached.
            int sheetSort = 0;

            // Grouping merges repeated labels of the same item into one detail line; LINQ grouping
            // keeps the order in which each item_id first appears.
            var items = from p in data
                        group p by p.item_id;
            foreach (var item in items)
            {
                // A group always has at least one element, so first is never null here, and the
                // detail's item id and barcode both come from that first label.
                Model.LabBarcodeData first = item.FirstOrDefault();
                detail = new Model.pr_detail();
                sheetSort += 1;
                detail.softid = SoftId;
                detail.sheet_no = sheetNo;
                detail.sheet_sort = sheetSort;
                // The detail quantity is the number of labels for the item. For labels for item 7,
                // item 9 and then item 7 again, the result is sort 1 for item 7 with in_qty 2 and
                // sort 2 for item 9 with in_qty 1.
                detail.in_qty = item.Count();
                detail.item_id = first.item_id;
                string item_barcode = first.item_smbarcode;
                // The barcode falls back in order from the colour-size barcode to item_barcode2
                // and then to item_barcode; a value made only of spaces counts as empty and moves
                // on to the next one.
                if (string.IsNullOrEmpty(item_barcode) || item_barcode.Trim() == "")
                {
                    item_barcode = first.item_barcode2;
                }
                if (string.IsNullOrEmpty(item_barcode) || item_barcode.Trim() == "")
                {
                    item_barcode = first.item_barcode;
                }
                detail.input_bar = item_barcode;
                detailList.Add(detail);
            }

                     // The sheet is saved before the upload, so the upload runs after this batch
                     // has been added.
                     biz.Add(SoftId, BranchNo, jh, m, detailList);
                    biz.UpLoadData(SoftId, BranchNo, jh);
                    }
                    catch (Exception taskEx)
                    {
                        // Errors inside the task cannot reach the caller, who has already
                        // returned, so logging is the only record that saving or uploading failed.
                        Utility.Log.WriteLog(this.GetType(), taskEx);
                    }
                });
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit dispose, while
            // the base form always gets its own cleanup call afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
