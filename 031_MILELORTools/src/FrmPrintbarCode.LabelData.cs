/*
 * Builds and prints barcode labels from the item grid DGItem, and switches each row between
 * loose-unit and packed-unit prices and barcodes. For weighed items it halves the prices shown,
 * based on system parameters 4001 and 4002. Several toolbar handlers open source-document dialogs,
 * and each dialog's SelItem event sends the chosen items to AddItem. Printing calls GetCheckData
 * to turn grid rows into LabBarcodeData records, writes them as JSON to labBarcodeJson.txt, then
 * starts an external print executable and waits for it. The parameter block passed to that
 * executable names the same file, so the file must be written before CallPrint runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using SysPara = MILELOR.Tools.Model.SysPara;
using PosTrade = MILELOR.Tools.Model.PosTrade;
using MILELOR.Utility;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Tools.UControlEx;
using System.Data;
using MILELOR.Cloud.POS.ControlEx;


namespace MILELOR.Tools
{
    public partial class FrmPrintbarCode : FrmBase
    {

        /// <summary>
        /// 切换散装/整装单位
        /// </summary>
        /// <param name="m">行下标</param>
        /// <param name="num">0散装，1整装</param>
        private void ChangeClsNoIndex(int m, int num)
        {
            // Switches row m between the loose-unit fields (num 0, the small_* columns) and the
            // packed-unit fields (num 1, the big_* columns). Any other value of num leaves the row
            // unchanged. Any exception is logged; a failure partway through can leave the
            // row with some columns from the old unit and some from the new.
            try
            {
                if (num == 0)
                {

                    // Both prices are read before any halving, so the halved values below always
                    // come from the raw small_* columns and never from an earlier halved display
                    // value.
                    decimal sale_price = Utils.ToDecimal(DGItem["small_saleprc", m].Value);
                    decimal vip_price = Utils.ToDecimal(DGItem["small_vipprc", m].Value);
                    int item_id = Utils.ToIntEx(DGItem["item_id", m].Value);

                    // orgUnit is copied from unit_no in both branches, so it holds whatever unit
                    // the combo box shows at the time of the switch.
                    DGItem["item_barcode", m].Value = DGItem["small_barcode", m].Value;
                    DGItem["sale_prc", m].Value = DGItem["small_saleprc", m].Value;
                    DGItem["orgSalePrc", m].Value = DGItem["small_orgprc", m].Value;
                    DGItem["orgUnit", m].Value = DGItem["unit_no", m].Value;

                    DGItem["vip_prc", m].Value = DGItem["small_vipprc", m].Value;




                    //称重商品存储商品单价和会员价都除以2
                    //散装
                    if (IsWeight(item_id))
                    {
                        // The parameters are read again on every switch, so a change saved by
                        // chkWeightV_Click takes effect on the next unit change. Only the exact
                        // string "1" halves; any other value keeps the full price. For example,
                        // small_saleprc 12.00 with 4001 = "1" gives sale_prc 6.00.
                        string isSalePrice = BizSysParam.GetValue("4001");
                        string isvip = BizSysParam.GetValue("4002");
                        if (isSalePrice == "1")
                            DGItem["sale_prc", m].Value = sale_price / 2;
                        if (isvip == "1")
                            DGItem["vip_prc", m].Value = vip_price / 2;
                    }

                    DGItem["vip_prc2", m].Value = DGItem["small_vipprc2", m].Value;//会员价2
                    DGItem["vip_prc3", m].Value = DGItem["small_vipprc3", m].Value;//会员价3

                    // The *_Old columns keep the unhalved prices (12.00 in the example above), and
                    // chkWeightV_Click halves or restores from them. This is why repeated toggling
                    // never compounds the halving.
                    DGItem["vip_prcOld", m].Value = vip_price;
                    DGItem["sale_prcOld", m].Value = sale_price;

                    // The special-price lookup uses the unhalved sale price and the unit flag "A"
                    // for this loose branch ("B" is used for packed). A null result clears both
                    // dates and sets spec_vipprc to zero, so no special price is carried over from
                    // the previous unit.
                    SpecBase speclasts = bizSpec.GetLastSpec(item_id, sale_price, "A");//查询商品是否有特价
                    if (speclasts != null)
                    {
                        DGItem["start_date", m].Value = speclasts.StartDate;
                        DGItem["end_date", m].Value = speclasts.EndDate;
                        DGItem["spec_vipprc", m].Value = speclasts.vipPri;
                    }
                    else
                    {
                        DGItem["start_date", m].Value = string.Empty;
                        DGItem["end_date", m].Value = string.Empty;
                        DGItem["spec_vipprc", m].Value = decimal.Zero;
                    }

                    // This copy is taken after the lookup, so spec_vipprcOld is the base that
                    // chkWeightV_Click halves or restores for this unit.
                    DGItem["spec_vipprcOld", m].Value = DGItem["spec_vipprc", m].Value;
                    // The item tuple for the loose unit is registered with the quantity from
                    // bar_qty.
                    AddItemTuple(m, Utils.ToIntEx(DGItem["item_id", m].Value), Utils.ToIntEx(DGItem["bar_qty", m].Value), "A");
                }
                else if (num == 1) //整装
                {
                    // Same sequence as the loose branch, but it reads the big_* columns and its
                    // special-price and tuple calls use "B".
                    decimal sale_price = Utils.ToDecimal(DGItem["big_saleprc", m].Value);
                    decimal vip_price = Utils.ToDecimal(DGItem["big_vipprc", m].Value);
                    int item_id = Utils.ToIntEx(DGItem["item_id", m].Value);
                    DGItem["item_barcode", m].Value = DGItem["big_barcode", m].Value;
                    DGItem["sale_prc", m].Value = DGItem["big_saleprc", m].Value;
                    DGItem["orgSalePrc", m].Value = DGItem["big_orgprc", m].Value;
                    DGItem["orgUnit", m].Value = DGItem["unit_no", m].Value;

                    DGItem["vip_prc", m].Value = DGItem["big_vipprc", m].Value;

                    //称重商品存储商品单价和会员价都除以2
                    //整装
                    if (IsWeight(item_id))
                    {
                        string isSalePrice = BizSysParam.GetValue("4001");
                        string isvip = BizSysParam.GetValue("4002");
                        if (isSalePrice == "1")
                            DGItem["sale_prc", m].Value = sale_price / 2;
                        if (isvip == "1")
                            DGItem["vip_prc", m].Value = vip_price / 2;
                    }

                    DGItem["vip_prc2", m].Value = DGItem["big_vipprc2", m].Value;//会员价2
                    DGItem["vip_prc3", m].Value = DGItem["big_vipprc3", m].Value;//会员价3

                    DGItem["vip_prcOld", m].Value = vip_price;
                    DGItem["sale_prcOld", m].Value = sale_price;

                    SpecBase speclasts = bizSpec.GetLastSpec(item_id, sale_price, "B");//查询商品是否有特价
                    if (speclasts != null)
                    {
                        DGItem["start_date", m].Value = speclasts.StartDate;
                        DGItem["end_date", m].Value = speclasts.EndDate;
                        DGItem["spec_vipprc", m].Value = speclasts.vipPri;
                    }
                    else
                    {
                        DGItem["start_date", m].Value = string.Empty;
                        DGItem["end_date", m].Value = string.Empty;
                        DGItem["spec_vipprc", m].Value = decimal.Zero;
                    }
                    DGItem["spec_vipprcOld", m].Value = DGItem["spec_vipprc", m].Value;
                    // The packed tuple takes its quantity from big_barqty rather than bar_qty, so
                    // the two units can register different label counts.
                    AddItemTuple(m, Utils.ToIntEx(DGItem["item_id", m].Value), Utils.ToIntEx(DGItem["big_barqty", m].Value), "B");


                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// datagrid下拉框事件绑定
        /// </summary>
        private void DGItem_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only edits in the unit_no column are hooked. Other columns open their editors
                // without the unit-change handler.
                if (DGItem.CurrentCell.RowIndex != -1 && DGItem.CurrentCell.ColumnIndex == DGItem.Columns["unit_no"].Index)
                {
                    // The check compares the type name as a string, so a custom combo editing
                    // control with a different name would not be hooked.
                    if (this.DGItem.CurrentCell.EditType.Name == "DataGridViewComboBoxEditingControl")
                    {
                        ComboBox combox = (ComboBox)e.Control;
                        // A handler is added each time the editing control is shown. DataGridView
                        // reuses its editing control, so any earlier one is detached first and one
                        // selection fires it once.
                        combox.SelectedIndexChanged -= new EventHandler(SelectedIndexChanged);
                        combox.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        /// <summary>
        /// Passes set_up to every subscriber of GetSetupSet. The null check lets this run with no
        /// subscribers instead of throwing NullReferenceException.
        /// </summary>
        private void DoSetSetupSet(SetupSet set_up)
        {

            if (GetSetupSet != null)
                GetSetupSet(set_up);
        }

        /// <summary>
        /// Detaches the unit-change handler when the combo box loses focus. Removing a delegate
        /// that is not attached does nothing, so this is harmless if EditingControlShowing never
        /// attached it.
        /// </summary>
        private void Combox_Leave(object sender, EventArgs e)
        {
            ((ComboBox)sender).SelectedIndexChanged -= new EventHandler(SelectedIndexChanged);
        }

        /// <summary>
        /// Flips isQuery on each click: false labels the button as fuzzy query, true as exact
        /// query. Checked is then set to match isQuery, so the radio state never drifts from the
        /// flag.
        /// </summary>
        private void rdQueryType_Click(object sender, EventArgs e)
        {
            if (isQuery)
            {
                isQuery = false;
                rdQueryType.Text = "模糊查询";
            }
            else
            {
                isQuery = true;
                rdQueryType.Text = "精确查询";
            }
            rdQueryType.Checked = isQuery;
        }

        private void chkWeightV_Click(object sender, EventArgs e)
        {
            // Only VIP and special VIP prices are changed here; sale_prc is left as it is. Each
            // new value comes from the *_Old columns. For example, vip_prcOld 10 gives vip_prc 5
            // no matter how many times the box is checked.
            if (chkWeightV.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["vip_prc", i].Value = Utils.ToDecimal(DGItem["vip_prcOld", i].Value) / 2;
                        DGItem["spec_vipprc", i].Value = Utils.ToDecimal(DGItem["spec_vipprcOld", i].Value) / 2;

                    }
                }

                // Saves "1" under 4002. ChangeClsNoIndex reads this key on later unit switches, so
                // newly switched weighed rows follow the same halving.
                SaveParam("1", "4002");
            }
            else
            {
                // Unchecking copies the stored full prices back for weighed rows; rows for other
                // items are left untouched.
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["vip_prc", i].Value = DGItem["vip_prcOld", i].Value;
                        DGItem["spec_vipprc", i].Value = DGItem["spec_vipprcOld", i].Value;
                    }
                }
                // Saves "0" under 4002, so later unit switches stop halving the VIP price.
                SaveParam("0", "4002");
            }
        }

        private void toolpfxs_Click(object sender, EventArgs e)
        {
            try
            {
                // rdbYes decides the isAdd flag given to the dialog. ShowDialog blocks until the
                // dialog closes, and any items it raises through SelItem reach AddItem while it is
                // still open.
                bool isAdd = rdbYes.Checked;
                FrmPFSale pfsale = new FrmPFSale(isAdd);
                pfsale.SelItem += AddItem;
                pfsale.ShowDialog();
            }
            catch (Exception ex)
            { Log.WriteLog(typeof(FrmPrintbarCode), ex); }
        }

        /// <summary>
        /// 中拍订单
        /// </summary>
        private void toolZPOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the wholesale dialog: the isAdd flag comes from rdbYes, and
                // selections are routed to AddItem.
                bool isAdd = rdbYes.Checked;
                FrmZPOrder pForm = new FrmZPOrder(isAdd);
                pForm.SelItem += AddItem;
                pForm.ShowDialog();
            }
            catch (Exception ex)
            { Log.WriteLog(typeof(FrmPrintbarCode), ex); }
        }

        private void toolItemSpecSheet_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern again: the isAdd flag comes from rdbYes, and selections are routed
                // to AddItem.
                bool isAdd = rdbYes.Checked;
                FrmSpecSheet pForm = new FrmSpecSheet(isAdd);
                pForm.SelItem += AddItem;
                pForm.ShowDialog();
            }
            catch (Exception ex)
            { Log.WriteLog(typeof(FrmPrintbarCode), ex); }
        }

        private void toolAdjustPrice_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other source dialogs, this one always gets false instead of
                // rdbYes.Checked. It also pulls parameters through GetStockParam, and it is
                // disposed after it closes.
                FrmSelectAdjustPrice pForm = new FrmSelectAdjustPrice(false);
                pForm.GetParam += GetStockParam;
                pForm.SelItem += AddItem;
                pForm.ShowDialog();
                pForm.Dispose();
            }
            catch (Exception ex)
            { Log.WriteLog(typeof(FrmPrintbarCode), ex); }
        }
        /// <summary>
        /// 新标签模板上架
        /// </summary>
        private void btnNewPrintUp_Click(object sender, EventArgs e)
        {
            try
            {
                // The template folder is resolved against the process's current directory, so the
                // result depends on where the program was started from.
                string path = Path.Combine(Environment.CurrentDirectory, "Print", "PrintBarModel");

                // Directory.GetFiles already returns full paths, so Path.Combine leaves each one
                // unchanged. If the folder does not exist, an exception is thrown, logged and
                // shown below.
                string[] files = Directory.GetFiles(path);
                // Each entry maps a template file's full path to its first line. An empty file
                // stores null as its value. Keys cannot repeat, because every path in the folder
                // is distinct.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (string file in files)
                {
                    string fullpath = Path.Combine(path, file);
                    if (File.Exists(fullpath))
                    {
                        using (StreamReader sr = File.OpenText(fullpath))
                        {
                            string s = sr.ReadLine();
                            dic.Add(file, s);
                        }
                    }
                }
                // The upload dialog opens only when at least one template file was found; an empty
                // folder does nothing and shows nothing.
                if (dic?.Count > 0)
                {
                    // Mode "0" opens the dialog for putting templates up, with the template list
                    // attached. The removal handler below uses "1" and attaches no list.
                    FrmLabNewPrint pForm = new FrmLabNewPrint("0", "B");
                    pForm.dic = dic;
                    pForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 调整模板下架
        /// </summary>
        private void btnNewPrintDown_Click(object sender, EventArgs e)
        {
            try
            {
               
                // Opens the same dialog in mode "1" with no template dictionary.
                FrmLabNewPrint pForm = new FrmLabNewPrint("1", "B");
                pForm.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        private void CallPrint(string json)
        {
            try
            {

                // Runs the print executable from the current directory and gives it the encoded
                // parameter block after a "BASE64|" prefix. WaitForExit blocks the UI thread until
                // the tool exits. A missing executable or a start failure is logged, not shown to
                // the user.
                using (Process pro = new Process())
                {
                    pro.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
                    pro.StartInfo.FileName = "BWBCMPrint.exe";
                    pro.StartInfo.Arguments = "BASE64|" + json;
                    pro.Start();
                    pro.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        /// <summary>
        /// 取datagrid整理的数据
        /// </summary>
        public List<LabBarcodeData> GetCheckData()
        {
            // barData is replaced for every row, so the value set here is never added to the list.
            List<LabBarcodeData> lst = new List<LabBarcodeData>();
            LabBarcodeData barData = new LabBarcodeData();
            try
            {

                // Each row of the table from GetDGData becomes exactly one LabBarcodeData; this
                // method makes no copies per quantity.
                DataTable dt = GetDGData();
                if (dt?.Rows?.Count > 0)
                {
                    foreach (var row in dt.Rows.Cast<DataRow>())
                    {
                        barData = new LabBarcodeData();
                        // Each field has a default, so a column missing from the table gives an
                        // empty string or zero instead of an exception.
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
                        string item_alias = string.Empty;
                        string fabric = string.Empty;
                        string base_fabric = string.Empty;
                        string smbarcode = string.Empty;
                        string item_color = string.Empty;
                        string item_cmno = string.Empty;
                        string valid_days = string.Empty;
                        string item_barcode2 = string.Empty;

                        decimal ssale_prc = 0;
                        decimal svip_prc = 0;
                        decimal sup_prc = 0;
                        decimal sorg_prc = 0;
                        decimal sin_prc = 0;
                        decimal sspec_prc = 0;

                        decimal spec_vipprc = 0;
                        decimal stock_num = 0;

                        // Every read is guarded by Columns.Contains, so tables with different
                        // column sets can go through the same code.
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
                            ssale_prc = Utils.ToDecimal(row["sale_prc"]);
                        }
                        if (dt.Columns.Contains("vip_prc"))
                        {
                            svip_prc = Utils.ToDecimal(row["vip_prc"]);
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
                        // Some table columns map to locals under other names: color_name to
                        // item_color, cm_name to item_cmno, colorcm_bar to smbarcode, and stocknum
                        // to stock_num.
                        if (dt.Columns.Contains("color_name"))
                        {
                            item_color = Utils.ToStringEx(row["color_name"]);
                        }
                        if (dt.Columns.Contains("cm_name"))
                        {
                            item_cmno = Utils.ToStringEx(row["cm_name"]);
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
                            smbarcode = Utils.ToStringEx(row["colorcm_bar"]);
                        }
                        if (dt.Columns.Contains("item_area"))
                        {
                            item_area = Utils.ToStringEx(row["item_area"]);
                        }
                        if (dt.Columns.Contains("org_prc"))
                        {
                            sorg_prc = Utils.ToDecimal(row["org_prc"]);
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
                            stock_num = Utils.ToDecimal(row["stocknum"]);
                        }

                        // Each record is priced as a single unit: sub_qty is fixed at 1 and
                        // sub_amt equals the sale price, so a price of 6.50 gives an amount of
                        // 6.50.
                        barData.item_subno = item_subno;
                        barData.item_name = item_name;
                        barData.item_barcode = item_barcode;
                        barData.item_unit = unit_no;
                        barData.org_price = sorg_prc;
                        barData.sub_price = ssale_prc;
                        barData.sub_qty = 1;
                        barData.sub_amt = ssale_prc;

                        string item_flag = string.Empty;
                        // The item-type code is looked up once per row. Codes "00" to "03" map to
                        // four label texts, and any other code, including null, leaves item_flag
                        // empty.
                        string itemFlag1 = bizInfo.GetItemFlag(SysPara.softid, item_id);
                        switch (itemFlag1)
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
                        barData.item_flag = item_flag;
                        barData.item_cls = cls_no;
                        barData.item_brand = brand_name;
                        barData.item_size = item_size;
                        barData.item_sup = sup_name;
                        barData.vip_price = svip_prc;
                        barData.stock_qty = stock_num;//库存
                        barData.item_area = item_area;
                        barData.vip_price1 = sup_prc;
                        barData.vip_price2 = sspec_prc;
                        barData.item_barcode2 = item_barcode2;
                        barData.valid_day = valid_days; //保质期
                        barData.item_subname = item_alias;
                        barData.in_price = sin_prc;
                        barData.item_memo1 = str_memo1;
                        barData.item_memo2 = str_memo2;
                        barData.item_memo3 = str_memo3;
                        barData.item_mnum1 = num_memo1;
                        barData.item_mnum2 = num_memo2;
                        barData.item_mnum3 = num_memo3;
                        // Production and pack dates are both set to the current time when the data
                        // is collected, in the same format, not taken from the grid.
                        barData.produce_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        barData.pack_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // Fabric, base fabric, year and season are copied only when
                        // SysPara.posTrade equals the integer string of PosTrade.服装版. In every
                        // other trade mode those properties stay at their defaults.
                        if (SysPara.posTrade == Utils.ToStringEx((int)PosTrade.服装版))
                        {
                            barData.item_material = fabric;
                            barData.base_fabric = base_fabric;
                            barData.item_year = item_year;
                            barData.item_season = item_season;
                        }

                        // Color, size and color-size barcode are set for every trade mode, not
                        // just inside the block above.
                        barData.item_smbarcode = smbarcode;
                        barData.item_color = item_color;
                        barData.item_cmno = item_cmno;

                        lst.Add(barData);
                    }
                }

                // AddHistory receives the finished list, even when it is empty. If an exception
                // occurs in the loop, this call is skipped and the rows built so far are still
                // returned.
                AddHistory(lst);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }

            return lst;
        }


        /// <summary>
        /// 取datagrid整理的数据
        /// </summary>
        public List<LabBarcodeData> GetCheckData_bak()
        {
            BizItemCls bic = new BizItemCls();
            List<LabBarcodeData> lst = new List<LabBarcodeData>();
            try
            {
                // EndEdit commits any pending cell edit first, so a checkbox just clicked in
                // ColSeled counts as selected.
                DGItem.EndEdit();
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    // Only rows whose ColSeled value is true are printed; null or false skips the
                    // row.
                    if (DGItem["ColSeled", i].Value == null || (bool)DGItem["ColSeled", i].Value == false)
                        continue;

                    LabBarcodeData barData = new LabBarcodeData();
                    barData.item_subno = Utils.ToStringEx(DGItem["item_subno", i].Value);
                    barData.item_name = Utils.ToStringEx(DGItem["item_name", i].Value);
                    barData.item_barcode = Utils.ToStringEx(DGItem["item_barcode", i].Value);
                    barData.item_unit = Utils.ToStringEx(DGItem["unit_no", i].Value);
                    barData.org_price = Utils.ToDecimal(DGItem["orgSalePrc", i].Value);
                    barData.sub_price = Utils.ToDecimal(DGItem["sale_prc", i].Value);
                    barData.sub_qty = 1;
                    barData.sub_amt = Utils.ToDecimal(DGItem["sale_prc", i].Value);

                    string item_flag = string.Empty;
                    string itemFlag1 = bizInfo.GetItemFlag(SysPara.softid, Utils.ToIntEx(DGItem["item_id", i].Value));
                    switch (itemFlag1)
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
                    barData.item_flag = item_flag;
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
                    barData.valid_day = Utils.ToStringEx(DGItem["valid_days", i].Value); //保质期
                    barData.item_subname = Utils.ToStringEx(DGItem["item_alias", i].Value);
                    barData.in_price = Utils.ToDecimal(DGItem["in_prc", i].Value);
                    barData.item_memo1 = Utils.ToStringEx(DGItem["str_memo1", i].Value);
                    barData.item_memo2 = Utils.ToStringEx(DGItem["str_memo2", i].Value);
                    barData.item_memo3 = Utils.ToStringEx(DGItem["str_memo3", i].Value);
                    barData.item_mnum1 = Utils.ToStringEx(DGItem["num_memo1", i].Value);
                    barData.item_mnum2 = Utils.ToStringEx(DGItem["num_memo2", i].Value);
                    barData.item_mnum3 = Utils.ToStringEx(DGItem["num_memo3", i].Value);
                    if (SysPara.posTrade == Utils.ToStringEx((int)PosTrade.服装版))
                    {
                        barData.item_material = Utils.ToStringEx(DGItem["fabric", i].Value);
                        barData.base_fabric = Utils.ToStringEx(DGItem["base_fabric", i].Value);
                        barData.item_year = Utils.ToStringEx(DGItem["col_itemyear", i].Value);
                        barData.item_season = Utils.ToStringEx(DGItem["col_itemseason", i].Value);
                    }
                    // The parsing below reads ColQtys as entries separated by ';'. Each entry is
                    // "prefix_color_size_barcode:count|colorName|sizeName". For example,
                    // "x_3_5_B01:2|Red|M" gives c_no 3, s_no 5, smbarcode B01 and two labels. The
                    // prefix before the first '_' is ignored.
                    string ColQtys = Utils.ToStringEx(DGItem["ColQtys", i].Value);  //颜色尺码
                    string[] qtyArray = ColQtys.Split(';');

                    int qtyLength = 0;

                    // Splitting an empty string still yields one empty element, so the
                    // IsNullOrWhiteSpace test is what marks a row as having no color-size entries.
                    if (qtyArray != null && qtyArray.Length > 0 && !string.IsNullOrWhiteSpace(ColQtys))
                    {
                        qtyLength = qtyArray.Length;
                    }
                    if (qtyLength > 0)
                    {
                        for (int j = 0; j < qtyLength; j++)
                        {
                            // A trailing ';' leaves an empty entry, which is skipped. A malformed
                            // entry throws an index exception, the outer catch logs it, and the
                            // list built so far is returned.
                            if (Utils.ToStringEx(qtyArray[j]) == "")
                                continue;
                            int c_no = Utils.ToIntEx(qtyArray[j].Split(':')[0].Split('_')[1]);
                            int s_no = Utils.ToIntEx(qtyArray[j].Split(':')[0].Split('_')[2]);
                            string smbarcode = Utils.ToStringEx(qtyArray[j].Split(':')[0].Split('_')[3]);
                            int dnumer = Utils.ToIntEx(qtyArray[j].Split(':')[1].Split('|')[0]);
                            string itemColor = Utils.ToStringEx(qtyArray[j].Split(':')[1].Split('|')[1]);
                            string itemCMno = Utils.ToStringEx(qtyArray[j].Split(':')[1].Split('|')[2]);

                            // When both color and size are 0, the count comes from ColprintNum. In
                            // the clothing trade mode with more than one entry it is forced to 1,
                            // so this entry makes only a single label.
                            if (c_no == 0 && s_no == 0)
                            {
                                dnumer = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                                if (qtyLength > 1 && SysPara.posTrade == Utils.ToStringEx((int)PosTrade.服装版))
                                {
                                    dnumer = 1;
                                }
                            }
                            // Each label gets its own deep copy, so setting color and size on one
                            // copy never changes the shared barData or any other copy. A count of
                            // zero or less adds nothing.
                            for (int k = 0; k < dnumer; k++)
                            {
                                LabBarcodeData _barData = new LabBarcodeData();

                                _barData = CopyEntity(barData);
                                _barData.item_smbarcode = smbarcode;
                                _barData.item_color = itemColor;
                                _barData.item_cmno = itemCMno;
                                lst.Add(_barData);
                            }
                        }
                    }
                    else
                    {
                        // A row without color-size entries adds one record and carries the copy
                        // count in print_copys, instead of repeating the record.
                        barData.print_copys = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                        lst.Add(barData);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }

            return lst;
        }

        /// <summary>
        /// 泛型深拷贝
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="obj">对象</param>
        /// <returns>类型</returns>
        private T CopyEntity<T>(T obj)
        {
            // Makes a deep copy by writing obj to memory with DataContractSerializer and reading
            // it back. T must be serializable by that serializer, and only members it serializes
            // survive the copy.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
                serializer.WriteObject(memoryStream, obj);
                // The stream is rewound to the start, because after WriteObject its position is at
                // the end and ReadObject would find nothing to read.
                memoryStream.Seek(0, SeekOrigin.Begin);
                return (T)serializer.ReadObject(memoryStream);
            }
        }

        /// <summary>
        /// 打印标
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                LabBarcodeDatas data = new LabBarcodeDatas();
                data.items = GetCheckData();
                // GetCheckData returns its list even after an exception, so this test passes
                // whenever that method returns.
                if (data.items != null)
                {
                    string json = JsonHelp.ToString(data);
                    // The data file is written on every print, even with no items, and dat_file
                    // below points the tool at it.
                    string path = Environment.CurrentDirectory + "\\labBarcodeJson.txt";
                    // The old file is deleted first, so opening with FileMode.Append writes into a
                    // new file and never after stale data.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    // The JSON is encoded with Encoding.Default, so the print tool must read the
                    // file with the same encoding.
                    byte[] bytes = System.Text.Encoding.Default.GetBytes(json);
                    using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Append))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Close();
                    }
                }


                // This parameter block tells the print tool who is printing and which command to
                // run. dat_file is built from the same path the JSON was just written to.
                Dictionary<string, string> dic = new Dictionary<string, string>();

                dic.Add("soft_id", Utils.ToStringEx(SysPara.softid));
                dic.Add("soft_title", "evlavel");
                dic.Add("branch_no", SysPara.BranchNo);
                dic.Add("branch_name", BizBranchInfo.GetBranch_name(SysPara.BranchNo));
                dic.Add("oper_id", SysPara.operId);
                dic.Add("oper_name", BizSysOper.GetSaleManName(SysPara.operId));
                dic.Add("skin_name", "");
                dic.Add("pkg_file", "");
                dic.Add("mod_type", "");
                dic.Add("mod_file", "");
                dic.Add("cmd_code", "design");
                dic.Add("auto_update", "1");
                dic.Add("dat_file", Environment.CurrentDirectory + "\\labBarcodeJson.txt");

                // The dictionary is serialized to JSON and passed through DES.GetBase64. CallPrint
                // then adds the "BASE64|" prefix and blocks until the print tool exits.
                string str = JsonHelp.ToString(dic);
                str = DES.GetBase64(str);
                CallPrint(str);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        private void toolDOutStore_Click(object sender, EventArgs e)
        {
            try
            {
                // Same dialog pattern as the other source documents: the isAdd flag comes from
                // rdbYes, and selections are routed to AddItem.
                bool isAdd = rdbYes.Checked;
                FrmDOutStore pfsale = new FrmDOutStore(isAdd);
                pfsale.SelItem += AddItem;
                pfsale.ShowDialog();
            }
            catch (Exception ex)
            { Log.WriteLog(typeof(FrmPrintbarCode), ex); }
        }

        /// <summary>
        /// VIP特价单
        /// </summary>
        private void toolVipSpecSheet_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // _isVipSpecSheet is true for the whole time the dialog is open, including any
                    // AddItem calls raised through SelItem. The inner catch logs errors, and the
                    // finally block clears the flag on every path.
                    bool isAdd = rdbYes.Checked;
                    this._isVipSpecSheet = true;
                    FrmVipSpecSheet pForm = new FrmVipSpecSheet(isAdd);
                    pForm.SelItem += AddItem;
                    pForm.ShowDialog();
                }
                catch (Exception ex)
                { Log.WriteLog(typeof(FrmPrintbarCode), ex); }
            }
            finally
            {
                this._isVipSpecSheet = false;
            }
        }
    }
}
