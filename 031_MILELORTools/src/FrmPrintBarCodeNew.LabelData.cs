/*
 * Keeps the label grid's unit, barcode and price columns in step, and turns grid data into label
 * records for printing. ChangeClsNoIndex copies either the small-unit or the big-unit columns into
 * a row's display columns. chkWeightV_Click later halves or restores weighed items' member prices
 * from the *Old columns that ChangeClsNoIndex fills, so those columns must be set before the
 * toggle is used. System parameter 4002 is read by the unit switch and written by the weight
 * checkbox. The tool handlers open modal selection dialogs whose picked items are passed to
 * AddItem. Printing writes the records as JSON to a file, then starts an external print program
 * with a Base64 parameter set naming that file and waits for it to exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System.IO;


namespace MILELOR.Tools
{
    public partial class FrmPrintBarCodeNew : FrmBase
    {
        /// <summary>
        /// Rewrites the display columns of grid row m from one unit's stored columns, then
        /// re-registers the row through AddItemTuple with that unit's quantity column and tag:
        /// bar_qty with "A" for the small unit, big_barqty with "B" for the big unit. The two
        /// branches mirror each other, so a change to one normally needs the same change in the
        /// other.
        /// </summary>
        private void ChangeClsNoIndex(int m, int num)
        {
            try
            {
                // num selects the unit: 0 fills the row from the small-unit columns, 1 from the
                // big-unit columns, and any other value leaves the row unchanged. Exceptions are
                // logged, and can leave a row partly updated.
                if (num == 0)
                {
                    // The raw prices are read once, before any halving, so the Old columns and the
                    // special-price lookup below see the unhalved values even after sale_prc or
                    // vip_prc is divided.
                    decimal smallsalprc = Utils.ToDecimal(DGItem["small_saleprc", m].Value);  //小单位零售价
                    decimal smallvipprc = Utils.ToDecimal(DGItem["small_vipprc", m].Value);  //小单位会员价
                    int itemid = Utils.ToIntEx(DGItem["item_id", m].Value);
                    DGItem["item_barcode", m].Value = DGItem["small_barcode", m].Value;
                    DGItem["sale_prc", m].Value = DGItem["small_saleprc", m].Value;
                    DGItem["orgSalePrc", m].Value = DGItem["small_orgprc", m].Value;
                    // orgUnit takes the current unit_no in both branches; only the barcode and
                    // price columns differ by unit.
                    DGItem["orgUnit", m].Value = DGItem["unit_no", m].Value;
                    DGItem["vip_prc", m].Value = DGItem["small_vipprc", m].Value;

                    // Halving needs both a weighed item and the matching system parameter set to
                    // "1". Parameter 4001 governs the retail price and 4002 the member price, each
                    // on its own. For example, small_saleprc 10.00 with 4001 at "1" gives sale_prc
                    // 5.00, while vip_prc keeps the copied value if 4002 is not "1".
                    if (IsWeight(itemid))
                    {
                        string isVip = MILELOR.Tools.BLL.BizSysParam.GetValue(4002.ToString());
                        string isSale = MILELOR.Tools.BLL.BizSysParam.GetValue(4001.ToString());
                        if (isSale == "1") DGItem["sale_prc", m].Value = smallsalprc / 2; //商品类型为称重的，则零售价除以2
                        if (isVip == "1") DGItem["vip_prc", m].Value = smallvipprc / 2;  //商品类型为称重的，则会员价除以2
                    }
                    
                    // The second and third member prices are copied as they are and are never
                    // halved here.
                    DGItem["vip_prc2", m].Value = DGItem["small_vipprc2", m].Value;
                    DGItem["vip_prc3", m].Value = DGItem["small_vipprc3", m].Value;

                    // The Old columns keep the unhalved prices so that chkWeightV_Click can halve
                    // or restore from them without compounding the division.
                    DGItem["vip_prcOld", m].Value = smallvipprc;
                    DGItem["sale_prcOld", m].Value = smallsalprc;
                    
               
                    // The latest special price is looked up by item id, the unit's unhalved retail
                    // price and the unit tag. The result must be a RangeDate for the date casts
                    // below; otherwise the cast throws and the catch logs it.
                    SpecBase lastSpec = bizSpec.GetLastSpec(itemid, smallsalprc, "A"); 
                    if (lastSpec != null)
                    {
                        DGItem["start_date", m].Value = ((RangeDate)lastSpec).StartDate;
                        DGItem["end_date", m].Value = ((RangeDate)lastSpec).EndDate;
                        DGItem["spec_vipprc", m].Value = lastSpec.vipPri;
                    }
                    else
                    {
                        // Without a special price the dates are cleared and the special member
                        // price is set to zero, so no promotion data from the other unit survives
                        // the switch.
                        DGItem["start_date", m].Value = string.Empty;
                        DGItem["end_date", m].Value = string.Empty;
                        DGItem["spec_vipprc", m].Value = Decimal.Zero;

                    }
                    // Saved after either outcome so the weight toggle can work from the unhalved
                    // special member price.
                    DGItem["spec_vipprcOld", m].Value = DGItem["spec_vipprc", m].Value;


                    AddItemTuple(m, Utils.ToIntEx(DGItem["item_id", m].Value), Utils.ToIntEx(DGItem["bar_qty", m].Value), "A");
                }
                else if (num == 1)
                {
                    decimal bigsaleprc = Utils.ToDecimal(DGItem["big_saleprc", m].Value);  //大单位零售价
                    decimal bigvipprc = Utils.ToDecimal(DGItem["big_vipprc", m].Value);  //大单位会员价
                    int itemid = Utils.ToIntEx(DGItem["item_id", m].Value);
                    DGItem["item_barcode", m].Value = DGItem["big_barcode", m].Value;
                    DGItem["sale_prc", m].Value = DGItem["big_saleprc", m].Value;
                    DGItem["orgSalePrc", m].Value = DGItem["big_orgprc", m].Value;
                    DGItem["orgUnit", m].Value = DGItem["unit_no", m].Value;
                    DGItem["vip_prc", m].Value = DGItem["big_vipprc", m].Value;
                    // Same rule as the small unit. For example, big_vipprc 48.00 with 4002 at "1"
                    // shows vip_prc 24.00, while vip_prcOld still stores 48.00.
                    if (IsWeight(itemid))
                    {
                        string isVip = MILELOR.Tools.BLL.BizSysParam.GetValue(4002.ToString());
                        string isSale = MILELOR.Tools.BLL.BizSysParam.GetValue(4001.ToString());
                        if (isSale == "1") DGItem["sale_prc", m].Value = bigsaleprc / 2; //商品类型为称重的，则零售价除以2
                        if (isVip == "1") DGItem["vip_prc", m].Value = bigvipprc / 2;  //商品类型为称重的，则会员价除以2
                    }
                    DGItem["vip_prc2", m].Value = DGItem["big_vipprc2", m].Value;
                    DGItem["vip_prc3", m].Value = DGItem["big_vipprc3", m].Value;

                    DGItem["vip_prcOld", m].Value = bigvipprc;
                    DGItem["sale_prcOld", m].Value = bigsaleprc;
                 
                    SpecBase lastSpec = bizSpec.GetLastSpec(itemid, bigsaleprc, "B"); //大单位取特价
                    if (lastSpec != null)
                    {
                        DGItem["start_date", m].Value = ((RangeDate)lastSpec).StartDate;
                        DGItem["end_date", m].Value = ((RangeDate)lastSpec).EndDate;
                        DGItem["spec_vipprc", m].Value = lastSpec.vipPri;
                    }
                    else
                    {
                        DGItem["start_date", m].Value = string.Empty;
                        DGItem["end_date", m].Value = string.Empty;
                        DGItem["spec_vipprc", m].Value = Decimal.Zero;
                    }
                    DGItem["spec_vipprcOld", m].Value = DGItem["spec_vipprc", m].Value;
                    // The big unit registers with its own quantity column big_barqty and tag "B",
                    // matching the tag used in the special-price lookup above.
                    AddItemTuple(m, Utils.ToIntEx(DGItem["item_id", m].Value), Utils.ToIntEx(DGItem["big_barqty", m].Value), "B");
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the caller gets no signal that the row was not
                // fully switched.
                Log.WriteLog(typeof(FrmPrintBarCodeNew), ex);
            }
        }

        private void DGItem_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only the unit_no column of a real row gets the handler, and only when its editor
                // is a combo box, so editing other columns never triggers the unit-change logic.
                if (DGItem.CurrentCell.RowIndex != -1 && DGItem.CurrentCell.ColumnIndex == DGItem.Columns["unit_no"].Index)
                {
                    if (DGItem.CurrentCell.EditType.Name == "DataGridViewComboBoxEditingControl")
                    {
                        // The cast is valid because the edit type was just checked to be the combo
                        // box editing control.
                        ComboBox ccb = (ComboBox)e.Control;
                        // A handler is attached every time the combo editor is shown. Any earlier
                        // one is detached first, so repeated edits do not stack duplicate handlers
                        // on the reused editing control.
                        ccb.SelectedIndexChanged -= new EventHandler(SelectedIndexChanged);
                        ccb.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            
        }
        /// <summary>
        /// Raises GetSetupSet only when something has subscribed, because invoking a null delegate
        /// would throw a NullReferenceException.
        /// </summary>
        private void DoSetSetupSet(MILELOR.Cloud.POS.Model.SetupSet set_up)
        {
            if (GetSetupSet != null)
                GetSetupSet(set_up);
        }
        /// <summary>
        /// Detaches the unit-combo handler from the control that lost focus, so later selection
        /// changes on that reused editor do not trigger it.
        /// </summary>
        private void Combox_Leave(object sender, EventArgs e)
        {
            ComboBox ccb = (ComboBox)sender;
            ccb.SelectedIndexChanged -= new EventHandler(SelectedIndexChanged);
        }
        /// <summary>
        /// Each click flips isQuery and the label text, then forces the radio button's Checked to
        /// match. Clicking the same radio button again therefore switches the mode back instead of
        /// leaving it checked.
        /// </summary>
        private void rdQueryType_Click(object sender, EventArgs e)
        {
            if (isQuery)
            {
                isQuery = false;
                labelEx5.Text = "模糊查询";
            }
            else
            {
                isQuery = true;
                labelEx5.Text = "精确查询";
            }
            rdQueryType.Checked = isQuery;
        }

        /// <summary>
        /// Acts only on weighed rows and always computes from the Old columns. When checked,
        /// vip_prcOld 8.00 yields vip_prc 4.00 on every check, never 2.00 on a second one;
        /// unchecking copies the Old values back. sale_prc is not touched here.
        /// </summary>
        private void chkWeightV_Click(object sender, EventArgs e)
        {
            if (chkWeightV.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value )))
                    {
                        DGItem["vip_prc", i].Value = Utils.ToDecimal(DGItem["vip_prcOld", i].Value) / 2;
                        DGItem["spec_vipprc", i].Value = Utils.ToDecimal(DGItem["spec_vipprcOld", i].Value) / 2;
                    }
                }
                // The state is stored under key 4002, the same key ChangeClsNoIndex reads, so
                // later unit switches halve member prices consistently with this checkbox.
                SaveParam("1", "4002");
            }
            else
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(Utils.ToIntEx(DGItem["item_id", i].Value)))
                    {
                        DGItem["vip_prc", i].Value = DGItem["vip_prcOld", i].Value;
                        DGItem["spec_vipprc", i].Value = DGItem["spec_vipprcOld", i].Value;
                    }
                }
                SaveParam("0", "4002");
            }
        }
        /// <summary>
        /// Opens a modal source dialog, passes whether rdbYes is checked, and routes the items it
        /// picks to AddItem through SelItem. The handler returns only after the dialog closes. The
        /// other source-dialog handlers below follow the same pattern.
        /// </summary>
        private void toolpfxs_Click(object sender, EventArgs e)
        {
            try
            {
                bool stock = rdbYes.Checked;
                FrmPFSale frm = new FrmPFSale(stock);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void toolZPOrder_Click(object sender, EventArgs e)
        {
            try
            {
                bool stock = rdbYes.Checked;
                FrmZPOrder frm = new FrmZPOrder(stock);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        private void toolItemSpecSheet_Click(object sender, EventArgs e)
        {
            try
            {
                bool stock = rdbYes.Checked;
                FrmSpecSheet frm = new FrmSpecSheet(stock);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void toolAdjustPrice_Click(object sender, EventArgs e)
        {
            try
            {
                // Besides SelItem, this dialog's GetParam event is wired to GetStockParam, and the
                // dialog is disposed once it closes.
                FrmSelectAdjustPrice frm = new FrmSelectAdjustPrice(false);
                frm.GetParam += new Action(GetStockParam);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        //打印上
        private void btnNewPrintUp_Click(object sender, EventArgs e)
        {
            try
            {

                // Template files are read from Print\PrintBarModel under the current directory. If
                // that folder is missing, GetFiles throws and the exception is logged and shown.
                var subPath = Path.Combine(Environment.CurrentDirectory, "Print", "PrintBarModel");
                // GetFiles returns full paths, so the Path.Combine below yields each name
                // unchanged. The dictionary is keyed by full path and holds only each template's
                // first line, which is null for an empty file.
                string[] names = System.IO.Directory.GetFiles(subPath);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (string name in names)
                {
                    string fileFN = Path.Combine(subPath, name);
                    if (File.Exists(fileFN))
                    {
                        var objReader = File.OpenText(fileFN);
                        string _fileModelText = objReader.ReadLine();
                        objReader.Close();
                        dic.Add(name, _fileModelText);
                    }
                }
                // With no template files the dialog is not opened and the user is shown nothing.
                // The dictionary is handed over through the dialog's dic field, which must be set
                // before ShowDialog.
                if (dic?.Count > 0)
                {
                    FrmLabNewPrint frm = new FrmLabNewPrint("0", "B");
                    frm.dic = dic;
                    frm.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintBarCodeNew), ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnNewPrintDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the same dialog with "1" in place of "0" and without a template
                // dictionary.
                FrmLabNewPrint frm = new FrmLabNewPrint("1", "B");
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing runs in three steps: collect the label records, write them to
                // labBarcodeJson.txt in the current directory, then start the print program with
                // parameters that name that file.
                LabBarcodeDatas data = new LabBarcodeDatas();
                data.items = GetCheckData();
                // The data file is rewritten on every print, even with no checked items, so the
                // printer is never launched on an earlier file.
                if (data.items != null)
                {
                    //序列化成功，写入文件
                    String valueJson = JsonHelp.ToString(data);
                    string path = Environment.CurrentDirectory + "\\labBarcodeJson.txt";
                    // The old file is deleted before it is opened with FileMode.Append, so the
                    // append starts on an empty file and the result holds only this run's JSON.
                    if (File.Exists(path))
                    { File.Delete(path); }

                    // The JSON is encoded with Encoding.Default, so the print program must read
                    // the file with the same encoding for non-ASCII item names to survive.
                    byte[] dataArray = System.Text.Encoding.Default.GetBytes(valueJson);
                    using (FileStream fs = new FileStream(path, FileMode.Append))
                    {
                        fs.Write(dataArray, 0, dataArray.Length);
                        fs.Close();
                    }
                }
                // The parameters identify the software, branch and operator, and carry cmd_code
                // "design". Branch and operator names are looked up from their current ids.
                // dat_file repeats the path written above, so both must change together if the
                // file name changes.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("soft_id", Utils.ToStringEx(SysPara.softid));
                dic.Add("soft_title", "威云");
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
                //序列化成功，调用打印
                String json = JsonHelp.ToString(dic);
                //base64编码
                json = DES.GetBase64(json);
                // CallPrint receives the Base64 text, which it prefixes to tell the print program
                // how the argument is encoded.
                CallPrint(json);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        /// <summary>
        /// Starts the print program from the current directory with "BASE64|" followed by the
        /// encoded parameters as its only argument, then calls WaitForExit. The click handler
        /// therefore does not return until that program exits. A failure to start, such as a
        /// missing executable, is logged and not shown to the user.
        /// </summary>
        private void CallPrint(string json)
        {
            try
            {
                using (System.Diagnostics.Process proc = new System.Diagnostics.Process())
                {
                    proc.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
                    proc.StartInfo.FileName = @"BWBCMPrint.exe";
                    proc.StartInfo.Arguments = "BASE64|" + json;
                    proc.Start();
                    proc.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);

            }
        }
        /// <summary>
        /// 获取打印的数据
        /// </summary>
        public List<LabBarcodeData> GetCheckData()
        {
            // Builds one label record per row of the table from GetDGData. The list is returned
            // even when an exception is logged, holding the rows finished before the failure. It
            // is empty, never null, when there is no data.
            List<LabBarcodeData> barList = new List<LabBarcodeData>();

            LabBarcodeData bar = new LabBarcodeData();
            try
            {

                DataTable dt = GetDGData();
                // The null-conditional check treats a null table or null Rows as no data.
                // AddHistory is still called, with the empty list.
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        bar = new LabBarcodeData();
                        int item_id = 0;
                        string order_num = string.Empty;
                        string item_barcode = string.Empty;
                        string item_subno = string.Empty;
                        string item_name = string.Empty;
                        string cls_no = string.Empty;
                        string brand_no = string.Empty;
                        decimal sale_prc = 0;
                        decimal vip_prc = 0;
                        decimal specvipprc = 0;
                        decimal vip_prc1 = 0;
                        decimal vip_prc2 = 0;
                        decimal in_prc = 0;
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
                        decimal org_prc = 0;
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
                        string item_barcode2 = string.Empty;
                        string valid_day = string.Empty;
                        string start_date = string.Empty;
                        string end_date = string.Empty;
                        string item_alias = string.Empty;
                        decimal stocknum = 0;


                        // Each column is read only if the table has it, so a missing column leaves
                        // the default set above: an empty string for text and zero for numbers.
                        if (dt.Columns.Contains("item_id"))
                        {
                            item_id = Utils.ToIntEx(dr["item_id"]);
                        }
                        if (dt.Columns.Contains("order_num"))
                        {
                            order_num = Utils.ToStringEx(dr["order_num"]);
                        }
                        if (dt.Columns.Contains("item_barcode"))
                        {
                            item_barcode = Utils.ToStringEx(dr["item_barcode"]);
                        }
                        if (dt.Columns.Contains("item_subno"))
                        {
                            item_subno = Utils.ToStringEx(dr["item_subno"]);
                        }
                        if (dt.Columns.Contains("item_name"))
                        {
                            item_name = Utils.ToStringEx(dr["item_name"]);
                        }
                        if (dt.Columns.Contains("cls_no"))
                        {
                            cls_no = Utils.ToStringEx(dr["cls_no"]);
                        }
                        if (dt.Columns.Contains("brand_no"))
                        {
                            brand_no = Utils.ToStringEx(dr["brand_no"]);
                        }
                        if (dt.Columns.Contains("sale_prc"))
                        {
                            sale_prc = Utils.ToDecimal(dr["sale_prc"]);
                        }
                        if (dt.Columns.Contains("vip_prc"))
                        {
                            vip_prc = Utils.ToDecimal(dr["vip_prc"]);
                        }
                        if (dt.Columns.Contains("spec_vipprc"))
                        {
                            specvipprc = Utils.ToDecimal(dr["spec_vipprc"]);
                        }
                        if (dt.Columns.Contains("item_size"))
                        {
                            item_size = Utils.ToStringEx(dr["item_size"]);
                        }
                        if (dt.Columns.Contains("unit_no"))
                        {
                            unit_no = Utils.ToStringEx(dr["unit_no"]);
                        }
                        if (dt.Columns.Contains("brand_name"))
                        {
                            brand_name = Utils.ToStringEx(dr["brand_name"]);
                        }
                        if (dt.Columns.Contains("sup_name"))
                        {
                            sup_name = Utils.ToStringEx(dr["sup_name"]);
                        }
                        if (dt.Columns.Contains("color_name"))
                        {
                            color_name = Utils.ToStringEx(dr["color_name"]);
                        }
                        if (dt.Columns.Contains("cm_name"))
                        {
                            cm_name = Utils.ToStringEx(dr["cm_name"]);
                        }
                        if (dt.Columns.Contains("fabric"))
                        {
                            fabric = Utils.ToStringEx(dr["fabric"]);
                        }
                        if (dt.Columns.Contains("base_fabric"))
                        {
                            base_fabric = Utils.ToStringEx(dr["base_fabric"]);
                        }
                        if (dt.Columns.Contains("colorcm_bar"))
                        {
                            colorcm_bar = Utils.ToStringEx(dr["colorcm_bar"]);
                        }
                        if (dt.Columns.Contains("item_area"))
                        {
                            item_area = Utils.ToStringEx(dr["item_area"]);
                        }
                        if (dt.Columns.Contains("org_prc"))
                        {
                            org_prc = Utils.ToDecimal(dr["org_prc"]);
                        }
                        if (dt.Columns.Contains("sup_no"))
                        {
                            sup_no = Utils.ToStringEx(dr["sup_no"]);
                        }
                        if (dt.Columns.Contains("str_memo1"))
                        {
                            str_memo1 = Utils.ToStringEx(dr["str_memo1"]);
                        }
                        if (dt.Columns.Contains("str_memo2"))
                        {
                            str_memo2 = Utils.ToStringEx(dr["str_memo2"]);
                        }
                        if (dt.Columns.Contains("str_memo3"))
                        {
                            str_memo3 = Utils.ToStringEx(dr["str_memo3"]);
                        }
                        if (dt.Columns.Contains("num_memo1"))
                        {
                            num_memo1 = Utils.ToStringEx(dr["num_memo1"]);
                        }
                        if (dt.Columns.Contains("num_memo2"))
                        {
                            num_memo2 = Utils.ToStringEx(dr["num_memo2"]);
                        }
                        if (dt.Columns.Contains("num_memo3"))
                        {
                            num_memo3 = Utils.ToStringEx(dr["num_memo3"]);
                        }
                        if (dt.Columns.Contains("item_memo"))
                        {
                            item_memo = Utils.ToStringEx(dr["item_memo"]);
                        }
                        if (dt.Columns.Contains("item_year"))
                        {
                            item_year = Utils.ToStringEx(dr["item_year"]);
                        }
                        if (dt.Columns.Contains("item_season"))
                        {
                            item_season = Utils.ToStringEx(dr["item_season"]);
                        }
                        if (dt.Columns.Contains("item_sex"))
                        {
                            item_sex = Utils.ToStringEx(dr["item_sex"]);
                        }
                        if (dt.Columns.Contains("start_date"))
                        {
                            start_date = Utils.ToStringEx(dr["start_date"]);
                        }
                        if (dt.Columns.Contains("end_date"))
                        {
                            end_date = Utils.ToStringEx(dr["end_date"]);
                        }
                        if (dt.Columns.Contains("item_alias"))
                        {
                            item_alias = Utils.ToStringEx(dr["item_alias"]);
                        }

                        if (dt.Columns.Contains("stocknum"))
                        {
                            stocknum = Utils.ToDecimal(dr["stocknum"]);
                        }

                        // sub_qty is fixed at 1 and sub_amt takes the retail price, so the amount
                        // is one unit's price; for example, sale_prc 12.50 gives sub_amt 12.50.
                        bar.item_subno = item_subno;
                        bar.item_name = item_name;
                        bar.item_barcode = item_barcode;
                        bar.item_unit = unit_no;
                        bar.org_price = org_prc;
                        bar.sub_price = sale_prc;
                        bar.sub_qty = 1;
                        bar.sub_amt = sale_prc;
                        bar.item_id = item_id;
                        string itemflag = string.Empty;
                        // The item type code is fetched once per row by software id and item id.
                        // Only "00" to "03" map to a type name; any other code, including null,
                        // leaves item_flag empty.
                        string flag = bizInfo.GetItemFlag(SysPara.softid, item_id);
                         
                            switch (flag)
                            {
                                case "00":
                                    itemflag = "普通商品";
                                    break;
                                case "01":
                                    itemflag = "称重商品";
                                    break;
                                case "02":
                                    itemflag = "计份商品";
                                    break;
                                case "03":
                                    itemflag = "不定价商品";
                                    break;
                            }
                        
                        bar.item_flag = itemflag;
                        bar.item_cls = cls_no;
                        bar.item_brand = brand_name;
                        bar.item_size = item_size;
                        bar.item_sup = sup_name;
                        bar.vip_price = vip_prc;
                        bar.stock_qty = stocknum;
                        bar.item_area = item_area;
                        bar.vip_price1 = vip_prc1;
                        bar.vip_price2 = vip_prc2;
                        bar.item_barcode2 = item_barcode2;
                        bar.valid_day = valid_day;
                        bar.item_subname = item_alias;
                        bar.in_price = in_prc;
                        bar.item_memo1 = str_memo1;
                        bar.item_memo2 = str_memo2; //扩展项2
                        bar.item_memo3 = str_memo3;
                        bar.item_mnum1 = num_memo1;
                        bar.item_mnum2 = num_memo2;
                        bar.item_mnum3 = num_memo3;
                        
                        // Both dates are the time the record is built, formatted as year-month-day
                        // with a 24-hour clock, so the labels of one print run carry nearly the
                        // same timestamp.
                        bar.produce_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        bar.pack_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        //服饰需要用到的字段
                        if (SysPara.posTrade == Utils.ToStringEx(PosTrade.服装))
                        {
                            bar.item_material = fabric;
                            bar.base_fabric = base_fabric;
                            bar.item_year = item_year;
                            bar.item_season = item_season;
                        }

                        bar.item_smbarcode = colorcm_bar;
                        bar.item_color = color_name;
                        bar.item_cmno = cm_name;


                        barList.Add(bar);
                    }
                }

                AddHistory(barList);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
            return barList;
        }

        /// <summary>
        /// Builds records straight from the grid instead of a DataTable, using only rows whose
        /// ColSeled is true. A row with detail in ColQtys expands into one record per printed copy;
        /// any other row becomes a single record that carries print_copys.
        /// </summary>
        public List<LabBarcodeData> GetCheckData_bak()
        {
            BizItemCls itemClsBll = new BizItemCls();

            List<LabBarcodeData> barList = new List<LabBarcodeData>();
            try
            {
                // EndEdit commits a cell still being edited, so a check box or quantity the user
                // just changed is read with its new value.
                DGItem.EndEdit();
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    // A null ColSeled counts as unselected. The cast expects a bool, so any other
                    // value type would throw and end the loop through the catch.
                    if (DGItem["ColSeled", i].Value == null || (!(bool)DGItem["ColSeled", i].Value))
                        continue;

                    LabBarcodeData bar = new LabBarcodeData();
                    bar.item_subno = Utils.ToStringEx(DGItem["item_subno", i].Value);
                    bar.item_name = Utils.ToStringEx(DGItem["item_name", i].Value);
                    bar.item_barcode = Utils.ToStringEx(DGItem["item_barcode", i].Value);
                    bar.item_unit = Utils.ToStringEx(DGItem["unit_no", i].Value);
                    bar.org_price = Utils.ToDecimal(DGItem["orgSalePrc", i].Value);
                    bar.sub_price = Utils.ToDecimal(DGItem["sale_prc", i].Value);
                    bar.sub_qty = 1;
                    bar.sub_amt = Utils.ToDecimal(DGItem["sale_prc", i].Value);

                    string itemflag = string.Empty;
                    string flag = bizInfo.GetItemFlag(SysPara.softid, Utils.ToIntEx(DGItem["item_id", i].Value));
                    switch (flag)
                    {
                        case "00":
                            itemflag = "普通商品";
                            break;
                        case "01":
                            itemflag = "称重商品";
                            break;
                        case "02":
                            itemflag = "计份商品";
                            break;
                        case "03":
                            itemflag = "不定价商品";
                            break;
                    }

                    bar.item_flag = itemflag;
                    bar.item_cls = Utils.ToStringEx(DGItem["cls_no", i].Value);
                    bar.item_brand = Utils.ToStringEx(DGItem["brand_name", i].Value);
                    bar.item_size = Utils.ToStringEx(DGItem["item_size", i].Value);
                    bar.item_sup = Utils.ToStringEx(DGItem["sup_name", i].Value);
                    bar.vip_price = Utils.ToDecimal(DGItem["vip_prc", i].Value);
                    bar.stock_qty = Utils.ToDecimal(DGItem["stock", i].Value);
                    bar.item_area = Utils.ToStringEx(DGItem["item_area", i].Value);
                    bar.vip_price1 = Utils.ToDecimal(DGItem["vip_prc2", i].Value);
                    bar.vip_price2 = Utils.ToDecimal(DGItem["vip_prc3", i].Value);
                    bar.item_barcode2 = Utils.ToStringEx(DGItem["barAssist", i].Value);
                    bar.valid_day = Utils.ToStringEx(DGItem["valid_days", i].Value);
                    bar.item_subname = Utils.ToStringEx(DGItem["item_alias", i].Value);
                    bar.in_price = Utils.ToDecimal(DGItem["in_prc", i].Value);
                    bar.item_memo1 = Utils.ToStringEx(DGItem["str_memo1", i].Value);
                    bar.item_memo2 = Utils.ToStringEx(DGItem["str_memo2", i].Value);
                    bar.item_memo3 = Utils.ToStringEx(DGItem["str_memo3", i].Value);
                    bar.item_mnum1 = Utils.ToStringEx(DGItem["num_memo1", i].Value);
                    bar.item_mnum2 = Utils.ToStringEx(DGItem["num_memo2", i].Value);
                    bar.item_mnum3 = Utils.ToStringEx(DGItem["num_memo3", i].Value);

                    // ColQtys holds ';'-separated entries shaped like
                    // prefix_id1_id2_code:qty|color|cm. For example, "x_3_7_AB12:2|Red|M" gives
                    // itemid1 3, itemid2 7, code AB12, qty 2, color Red and cm M, so two records
                    // are added. An entry with fewer parts throws IndexOutOfRangeException; the
                    // catch logs it, and the method returns the records built so far.
                    string rowQty = Utils.ToStringEx(DGItem["ColQtys", i].Value);
                    string[] sizeqty = rowQty.Split(';');
                    int colCount = 0;
                    // A blank ColQtys still splits into one element, so the whitespace test is
                    // what makes it count as having no detail.
                    if (sizeqty != null && sizeqty.Length > 0 && !string.IsNullOrWhiteSpace(rowQty))
                    {
                        colCount = sizeqty.Length;
                    }

                    //有尺码颜色的细码数量
                    if (colCount > 0)
                    {
                        for (int k = 0; k < colCount; k++)
                        {
                            int itemid1 = Utils.ToIntEx(sizeqty[k].Split(':')[0].Split('_')[1]);
                            int itemid2 = Utils.ToIntEx(sizeqty[k].Split(':')[0].Split('_')[2]);
                            string smbc = Utils.ToStringEx(sizeqty[k].Split(':')[0].Split('_')[3]);
                            int qty = Utils.ToIntEx(sizeqty[k].Split(':')[1].Split('|')[0]);
                            string color = Utils.ToStringEx(sizeqty[k].Split(':')[1].Split('|')[1]);
                            string cm = Utils.ToStringEx(sizeqty[k].Split(':')[1].Split('|')[2]);

                            //不是尺码和颜色的默认数量
                            if (itemid1 == 0 && itemid2 == 0)
                            {
                                qty = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                                if (colCount > 1 && SysPara.posTrade == Utils.ToStringEx(PosTrade.服装))
                                {
                                    qty = 1;
                                }
                            }

                                // A qty of zero or less adds nothing for that entry. Each copy is
                                // a shallow clone of bar, with only the three detail fields
                                // changed.
                                for (int j = 0; j < qty; j++)
                                {
                                    LabBarcodeData barnew = new LabBarcodeData();
                                    barnew = CopyEntity(bar);
                                    barnew.item_smbarcode = smbc;
                                    barnew.item_color = color;
                                    barnew.item_cmno = cm;
                                    barList.Add(barnew);
                                }
                        }
                    }
                    else
                    {
                        // Without detail the row stays a single record, and the copy count travels
                        // in print_copys instead of as repeated records.
                        bar.print_copys = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                        barList.Add(bar);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
            return barList;
        }

        /// <summary>
        /// Object.MemberwiseClone is protected, so it is invoked through reflection to clone an
        /// object from outside its class. The copy is shallow: reference-type fields point to the
        /// same objects as the source's. A null reference is returned unchanged.
        /// </summary>
        private T CopyEntity<T>(T obj)
        {
            if (obj == null)
                return obj;
            MethodInfo cloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return (T)cloneMethod.Invoke(obj, null);
        }

      

        private void toolDOutStore_Click(object sender, EventArgs e)
        {
            try
            {
                bool stock = rdbYes.Checked;
                FrmDOutStore frm = new FrmDOutStore(stock);
                frm.SelItem += new Action<List<bi_item>,string,bool>(AddItem);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintBarCodeNew), ex);
            }
        }

       

       
        private void toolVipSpecSheet_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is true only while the modal dialog is open, and the finally block
                // clears it even when the dialog throws.
                _isVipSpecSheet = true;
                bool stock = rdbYes.Checked;
                FrmVipSpecSheet frm = new FrmVipSpecSheet(stock);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally {
                _isVipSpecSheet = false;
            }
        }

        private void toolAdjustPriceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors toolAdjustPrice_Click, but passes true to the dialog's constructor.
                FrmSelectAdjustPrice frm = new FrmSelectAdjustPrice(true);
                frm.GetParam += new Action(GetStockParam);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintBarCodeNew), ex);
            }
        }
        private void toolLS_Click(object sender, EventArgs e)
        {
            // Unlike the other dialog handlers, this one has no try/catch, so an exception
            // propagates out of the click handler. The dialog stays out of the taskbar, is
            // centered on screen, and is disposed after it closes.
            FrmPr frm = new FrmPr();
            frm.ShowInTaskbar = false;
            frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            frm.Dispose();
        }

       
    }
}
