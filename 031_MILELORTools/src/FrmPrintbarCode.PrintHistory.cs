/*
 * Handles the barcode printing form's actions for picking items and for saving print history. Two
 * modal dialogs, the adjust-price selector and FrmPr, send the items the user picks to AddItem
 * through their SelItem events. AddHistory turns a DataTable of item rows into LabBarcodeData
 * label records, one per row. It then passes the whole list to its List overload, which groups the
 * records by item id and saves them through biz as one pr_master sheet with one pr_detail per
 * item. That save and the upload that follows run on a background task, so the UI thread is not
 * blocked and any failure is only logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Tools.Model;
using MILELOR.Tools.BLL;
using MILELOR.Utility;
using System.Threading.Tasks;

namespace MILELOR.Tools
{
    public partial class FrmPrintbarCode : FrmBase
    {
        /// <summary>
        /// Shows FrmSelectAdjustPrice modally after wiring two handlers on this form: GetParam to
        /// GetStockParam and SelItem to AddItem. The dialog can call back into this form while it
        /// is open. A form shown with ShowDialog is not disposed when it closes, so Dispose is
        /// called once the dialog returns. Any exception is written to the log and not shown to the
        /// user.
        /// </summary>
        private void toolAdjustPriceNew_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSelectAdjustPrice frm = new FrmSelectAdjustPrice(true);
                frm.GetParam += GetStockParam;
                frm.SelItem += AddItem;
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// 加入历史
        /// </summary>
        /// <param name="dt"></param>
        private void AddHistory(DataTable dt)
        {
            // Returns at once when there are no rows or no columns, so the List overload is not
            // called and no empty sheet is created.
            if (dt == null || dt.Rows == null || dt.Rows.Count == 0 || dt.Columns == null || dt.Columns.Count == 0) return;
            LabBarcodeData itemData = null;
            List<LabBarcodeData> lsItem = new List<LabBarcodeData>();
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // A new LabBarcodeData is created for each row, so every entry added to lsItem
                    // is a separate object even though the variable is reused.
                    itemData = new LabBarcodeData();
                    // Every value starts at an empty string or zero, so a column the table lacks
                    // leaves that default instead of failing.
                    int itemId = 0;
                    string orderNum = string.Empty;
                    string orderBarcode = string.Empty;
                    string orderSubno = string.Empty;
                    string itemName = string.Empty;
                    string itemClsno = string.Empty;
                    string itemBrandNo = string.Empty;
                    string itemSize = string.Empty;
                    string itemUnit = string.Empty;
                    string brandName = string.Empty;
                    string itemSupName = string.Empty;
                    string itemSupNo = string.Empty;
                    string colorName = string.Empty;
                    string cmName = string.Empty;
                    string itemFabric = string.Empty;
                    string itemMaterial = string.Empty;
                    string colorBarcode = string.Empty;
                    string itemArea = string.Empty;
                    string itemMemo = string.Empty;
                    string itemBarcode2 = string.Empty;
                    string itemYear = string.Empty;
                    string itemSeason = string.Empty;
                    string itemSex = string.Empty;
                    string itemValidday = string.Empty;
                    string startDate = string.Empty;
                    string endDate = string.Empty;
                    string itemSubname = string.Empty;
                    string _str_memo1 = string.Empty;
                    string _str_memo2 = string.Empty;
                    string _str_memo3 = string.Empty;
                    string _num_memo1 = string.Empty;
                    string _num_memo2 = string.Empty;
                    string _num_memo3 = string.Empty;
                    decimal _price = 0;
                    decimal _VipPrice = 0;
                    decimal _inPrice = 0;
                    decimal _vipPrice1 = 0;
                    decimal _BndVipPrice = 0;
                    decimal _BndVipPrice1 = 0;
                    decimal _BndVipPrice2 = 0;
                    decimal stocknum = 0;
                    // Each column is checked with Contains before it is read, because indexing a
                    // DataRow by a column name the table lacks throws. This lets the method take
                    // tables from queries that return different sets of columns.
                    if (dt.Columns.Contains("item_id"))
                    {
                        itemId = Utils.ToIntEx(dr["item_id"]);
                    }
                    if (dt.Columns.Contains("order_num"))
                    {
                        orderNum = Utils.ToStringEx(dr["order_num"]);
                    }
                    if (dt.Columns.Contains("item_barcode"))
                    {
                        orderBarcode = Utils.ToStringEx(dr["item_barcode"]);
                    }
                    if (dt.Columns.Contains("item_subno"))
                    {
                        orderSubno = Utils.ToStringEx(dr["item_subno"]);
                    }
                    if (dt.Columns.Contains("item_name"))
                    {
                        itemName = Utils.ToStringEx(dr["item_name"]);
                    }
                    if (dt.Columns.Contains("cls_no"))
                    {
                        itemClsno = Utils.ToStringEx(dr["cls_no"]);
                    }
                    if (dt.Columns.Contains("brand_no"))
                    {
                        itemBrandNo = Utils.ToStringEx(dr["brand_no"]);
                    }
                    if (dt.Columns.Contains("sale_prc"))
                    {
                        _price = Utils.ToDecimal(dr["sale_prc"]);
                    }
                    if (dt.Columns.Contains("vip_prc"))
                    {
                        _VipPrice = Utils.ToDecimal(dr["vip_prc"]);
                    }
                    if (dt.Columns.Contains("spec_vipprc"))
                    {
                        _BndVipPrice = Utils.ToDecimal(dr["spec_vipprc"]);
                    }
                    if (dt.Columns.Contains("item_size"))
                    {
                        itemSize = Utils.ToStringEx(dr["item_size"]);
                    }
                    if (dt.Columns.Contains("unit_no"))
                    {
                        itemUnit = Utils.ToStringEx(dr["unit_no"]);
                    }
                    if (dt.Columns.Contains("brand_name"))
                    {
                        brandName = Utils.ToStringEx(dr["brand_name"]);
                    }
                    if (dt.Columns.Contains("sup_name"))
                    {
                        itemSupName = Utils.ToStringEx(dr["sup_name"]);
                    }
                    if (dt.Columns.Contains("color_name"))
                    {
                        colorName = Utils.ToStringEx(dr["color_name"]);
                    }
                    if (dt.Columns.Contains("cm_name"))
                    {
                        cmName = Utils.ToStringEx(dr["cm_name"]);
                    }
                    if (dt.Columns.Contains("fabric"))
                    {
                        itemFabric = Utils.ToStringEx(dr["fabric"]);
                    }
                    if (dt.Columns.Contains("base_fabric"))
                    {
                        itemMaterial = Utils.ToStringEx(dr["base_fabric"]);
                    }
                    if (dt.Columns.Contains("colorcm_bar"))
                    {
                        colorBarcode = Utils.ToStringEx(dr["colorcm_bar"]);
                    }
                    if (dt.Columns.Contains("item_area"))
                    {
                        itemArea = Utils.ToStringEx(dr["item_area"]);
                    }
                    // The org_prc column is stored in _BndVipPrice1, and that variable is what is
                    // written to org_price below.
                    if (dt.Columns.Contains("org_prc"))
                    {
                        _BndVipPrice1 = Utils.ToDecimal(dr["org_prc"]);
                    }
                    if (dt.Columns.Contains("sup_no"))
                    {
                        itemSupNo = Utils.ToStringEx(dr["sup_no"]);
                    }
                    if (dt.Columns.Contains("str_memo1"))
                    {
                        _str_memo1 = Utils.ToStringEx(dr["str_memo1"]);
                    }
                    if (dt.Columns.Contains("str_memo2"))
                    {
                        _str_memo2 = Utils.ToStringEx(dr["str_memo2"]);
                    }
                    if (dt.Columns.Contains("str_memo3"))
                    {
                        _str_memo3 = Utils.ToStringEx(dr["str_memo3"]);
                    }
                    if (dt.Columns.Contains("num_memo1"))
                    {
                        _num_memo1 = Utils.ToStringEx(dr["num_memo1"]);
                    }
                    if (dt.Columns.Contains("num_memo2"))
                    {
                        _num_memo2 = Utils.ToStringEx(dr["num_memo2"]);
                    }
                    if (dt.Columns.Contains("num_memo3"))
                    {
                        _num_memo3 = Utils.ToStringEx(dr["num_memo3"]);
                    }
                    if (dt.Columns.Contains("item_memo"))
                    {
                        itemMemo = Utils.ToStringEx(dr["item_memo"]);
                    }
                    if (dt.Columns.Contains("item_year"))
                    {
                        itemYear = Utils.ToStringEx(dr["item_year"]);
                    }
                    if (dt.Columns.Contains("item_season"))
                    {
                        itemSeason = Utils.ToStringEx(dr["item_season"]);
                    }
                    if (dt.Columns.Contains("item_sex"))
                    {
                        itemSex = Utils.ToStringEx(dr["item_sex"]);
                    }
                    if (dt.Columns.Contains("start_date"))
                    {
                        startDate = Utils.ToStringEx(dr["start_date"]);
                    }
                    if (dt.Columns.Contains("end_date"))
                    {
                        endDate = Utils.ToStringEx(dr["end_date"]);
                    }
                    if (dt.Columns.Contains("item_alias"))
                    {
                        itemSubname = Utils.ToStringEx(dr["item_alias"]);
                    }
                    // The stocknum column becomes stock_qty on the label record.
                    if (dt.Columns.Contains("stocknum"))
                    {
                        stocknum = Utils.ToDecimal(dr["stocknum"]);
                    }
                    itemData.item_id = itemId;
                    itemData.item_subno = orderSubno;
                    itemData.item_name = itemName;
                    itemData.item_barcode = orderBarcode;
                    itemData.item_unit = itemUnit;
                    itemData.org_price = _BndVipPrice1;
                    itemData.sub_price = _price;
                    itemData.sub_qty = 1;//要打印的数量
                    // sub_amt equals sub_price because each row is one label with quantity 1. The
                    // List overload counts rows per item to get the printed quantity, so three
                    // rows with item_id 5 become one detail with in_qty 3.
                    itemData.sub_amt = _price;
                    string FlagText = string.Empty;
                    // The item type code is looked up through bizInfo once for each row. The
                    // switch maps "00" to "03" to the ordinary, weighed, per-portion and unpriced
                    // item labels. Any other code, null included, matches no case and leaves
                    // FlagText empty.
                    string Flag = this.bizInfo.GetItemFlag(SysPara.softid, itemId);
                    switch (Flag)
                    {
                        case "00":
                            FlagText = "普通商品";
                            break;
                        case "01":
                            FlagText = "称重商品";
                            break;
                        case "02":
                            FlagText = "计份商品";
                            break;
                        case "03":
                            FlagText = "不定价商品";
                            break;
                    }
                    itemData.item_flag = FlagText;
                    itemData.item_cls = itemClsno;
                    itemData.item_brand = brandName;
                    itemData.item_size = itemSize;
                    itemData.item_sup = itemSupName;
                    itemData.vip_price = _VipPrice;
                    itemData.stock_qty = stocknum;
                    itemData.item_area = itemArea;
                    itemData.vip_price1 = _vipPrice1;
                    itemData.vip_price2 = _BndVipPrice2;
                    itemData.item_barcode2 = itemBarcode2;
                    itemData.valid_day = itemValidday;
                    itemData.item_subname = itemSubname;
                    itemData.in_price = _inPrice;
                    itemData.item_memo1 = _str_memo1;
                    itemData.item_memo2 = _str_memo2;
                    itemData.item_memo3 = _str_memo3;
                    itemData.item_mnum1 = _num_memo1;
                    itemData.item_mnum2 = _num_memo2;
                    itemData.item_mnum3 = _num_memo3;
                    // These four fields are copied only when the trade setting equals the string
                    // form of PosTrade.Shoes. Otherwise they keep whatever LabBarcodeData starts
                    // with. The fabric column goes to item_material, and the base_fabric column
                    // goes to base_fabric.
                    if (SysPara.posTrade == Utils.ToStringEx(PosTrade.Shoes)) {
                        itemData.item_material = itemFabric;
                        itemData.base_fabric = itemMaterial;
                        itemData.item_year = itemYear;
                        itemData.item_season = itemSeason;
                    }
                    // The colour barcode, colour and size names are copied in every trade.
                    // item_smbarcode is the first barcode the List overload tries for input_bar.
                    itemData.item_smbarcode = colorBarcode;
                    itemData.item_color = colorName;
                    itemData.item_cmno = cmName;
                    lsItem.Add(itemData);
                }
                // The list is saved only after every row has been converted, so one table becomes
                // one sheet. If any row throws, the catch below skips this call and nothing from
                // that table is saved.
                AddHistory(lsItem);
            }
            catch (Exception ex)
            {
                // Failures are logged only. The caller gets no error and cannot tell that the
                // history was not recorded.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 加入历史
        /// </summary>
        /// <param name="data"></param>
        private void AddHistory(List<LabBarcodeData> data) {
            try
            {
                // The record is built and uploaded on a background task, so this method returns
                // before the save finishes. This try/catch only covers starting the task.
                // Exceptions thrown inside the delegate, such as a failure in CreatePrSheet, Add
                // or UpLoadData, are logged by a continuation when the task faults.
                Task.Factory.StartNew(delegate
                {
                    // A new sheet number is requested for the current softid, branch and Jh. The
                    // same number is used as the master's sheet_no, its use_sheet and the sheet_no
                    // of every detail.
                    string sheet_no = this.biz.CreatePrSheet(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                    pr_master model = new pr_master();
                    model.softid = SysPara.softid;
                    model.branch_no = SysPara.BranchNo;
                    model.sheet_no = sheet_no;
                    model.oper_id = SysPara.operId;
                    // approve_date and oper_date come from two separate DateTime.Now calls, so
                    // they can differ slightly.
                    model.approve_date = DateTime.Now;
                    // The sheet is saved with approve_flag "1", marked as approved, and with
                    // m_memo "PC". use_status is "00", which the existing comment marks as held.
                    model.approve_flag = "1";
                    model.oper_date = DateTime.Now;
                    model.m_memo = "PC";
                    model.use_status = "00";//暂存
                    model.use_sheet = sheet_no;

                    List<pr_detail> details = new List<pr_detail>();
                    pr_detail detail = null;
                    // i gives each detail a 1-based sheet_sort. GroupBy keeps groups in the order
                    // their first element appears, so rows with ids 7, 9, 7 give item 7 (in_qty 2,
                    // sort 1) and then item 9 (in_qty 1, sort 2).
                    int i = 0;
                    foreach (var item in data.GroupBy(p => p.item_id))
                    {
                        // A group from GroupBy always has at least one element, so FirstOrDefault
                        // returns a record here. The barcode fields are taken from that first
                        // record only, even if later records in the group hold other values.
                        LabBarcodeData itemLabData = item.FirstOrDefault();
                        detail = new pr_detail();
                        i += 1;
                        detail.softid = SysPara.softid;
                        detail.sheet_no = sheet_no;
                        detail.sheet_sort = i;
                        detail.in_qty = item.Count();//打印数量
                        detail.item_id = itemLabData.item_id;
                        // input_bar falls back in order: item_smbarcode, then item_barcode2, then
                        // item_barcode. A null, empty or whitespace-only value counts as missing,
                        // and IsNullOrEmpty runs first so that Trim is never called on null. For
                        // example, "  " then "" then "6901" gives "6901". If all three are blank,
                        // the last value is kept as it is.
                        string InputBar = itemLabData.item_smbarcode;
                        if (string.IsNullOrEmpty(InputBar) || InputBar.Trim() == "")
                        {
                            InputBar = itemLabData.item_barcode2;
                        }
                        if (string.IsNullOrEmpty(InputBar) || InputBar.Trim() == "")
                        {
                            InputBar = itemLabData.item_barcode;
                        }
                        detail.input_bar = InputBar;
                        details.Add(detail);
                    }
                    // The master and all details go to Add in a single call. UpLoadData runs only
                    // after Add returns, so an exception in Add skips the upload. Either exception
                    // faults the task and reaches the logging continuation.
                    this.biz.Add(SysPara.softid, SysPara.BranchNo, SysPara.Jh, model, details);
                    this.biz.UpLoadData(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                }).ContinueWith(t => Log.WriteLog(this.GetType(), t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                // Reached only if creating or starting the task throws. Errors in the saved work
                // itself surface in the continuation instead.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Shows FrmPr modally, centred on the screen and without its own taskbar button. Items
        /// chosen there reach AddItem through SelItem. Unlike the adjust-price handler, this one
        /// has no try/catch, so an exception goes to the application's unhandled-exception
        /// handling.
        /// </summary>
        private void toolLS_Click(object sender, EventArgs e)
        {
            FrmPr frm = new FrmPr();
            frm.ShowInTaskbar = false;
            frm.SelItem += AddItem;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. It is disposed only when disposing
            // is true, meaning the call came from Dispose rather than a finaliser. base.Dispose
            // runs in every case so the form's own handles are released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
