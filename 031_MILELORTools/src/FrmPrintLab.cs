/*
 * Lets the user gather items for label printing and hand them to an external label designer.
 * Several toolbar handlers open selection dialogs whose SelItem callbacks feed the chosen items
 * into AddItem, and grid edits are committed as soon as a cell becomes dirty. On print,
 * GetCheckData turns each row of the table from GetDGData into a LabBarcodeData record. The list
 * is serialized to labBarcodeJson.txt in the current directory, and a settings dictionary naming
 * that file is serialized, encoded and passed to an executable that CallPrint starts and waits
 * for. Two other buttons open FrmLabNewPrint in mode "0" with a template map, or in mode "1"
 * without one.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace MILELOR.Tools
{
    public partial class FrmPrintLab : FrmBase
    {
        #region Event
        /// <summary>
        /// Opens the adjust-price selector built with false. While it is modal, the dialog calls
        /// GetStockParam through GetParam and returns the chosen items through SelItem into
        /// AddItem. Exceptions are logged, not shown to the user.
        /// </summary>
        private void toolAdjustPrice_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSelectAdjustPrice frmSelectAdjustPrice = new FrmSelectAdjustPrice(false);
                frmSelectAdjustPrice.GetParam += new Action(GetStockParam);
                frmSelectAdjustPrice.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frmSelectAdjustPrice.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }

        private void btnNewPrintUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Templates are read from Print\PrintLabModel under the current directory. A
                // missing folder throws and is logged by the catch.
                string fpath = System.IO.Path.Combine(Environment.CurrentDirectory, "Print", "PrintLabModel");
                // GetFiles returns full paths, so the Path.Combine below gives back item unchanged
                // and every dictionary key is the absolute path of a template file.
                string[] sonList = Directory.GetFiles(fpath);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (string item in sonList)
                {
                    string filePath = Path.Combine(fpath, item);
                    StreamReader sr;
                    // This check skips a file that was removed between the directory listing and
                    // the read.
                    if (File.Exists(filePath))
                    {
                        sr = File.OpenText(filePath);
                        // Only the first line of each template is kept as its value, and an empty
                        // file gives null.
                        string relativeFile = sr.ReadLine();
                        sr.Close();
                        // Keys come from a single directory listing, so Add never meets a
                        // duplicate key.
                        dic.Add(item, relativeFile);
                    }
                }

                // dic is never null here, so this only tests for at least one template; with an
                // empty folder no form opens.
                if (dic?.Count > 0)
                {
                    // The template map is assigned before ShowDialog, so it must be in place
                    // before the form runs modally.
                    FrmLabNewPrint frmLabNewPrint = new FrmLabNewPrint("0", "L");
                    frmLabNewPrint.dic = dic;
                    frmLabNewPrint.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLab), ex);
            }
        }

        private void btnNewPrintDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the same form with "1" instead of "0" and does not give it a template map.
                FrmLabNewPrint frmLabNewPrint = new FrmLabNewPrint("1", "L");
                frmLabNewPrint.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds a print job in three steps: collect the label rows, persist them as JSON, then
        /// launch the external tool with an encoded settings string. Because CallPrint waits for
        /// the process to exit, this handler blocks the form until the tool closes.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                LabBarcodeDatas labBarcodeDatas = new LabBarcodeDatas();
                labBarcodeDatas.items = GetCheckData();
                // When no rows come back, the previous run's file is deleted, so the designer
                // started below finds no old data at the dat_file path.
                if (labBarcodeDatas.items?.Count() > 0)
                {
                    // The file is deleted and then opened with Append, which amounts to writing a
                    // fresh file, so no bytes from a longer earlier run are left past the new
                    // content.
                    string json = JsonHelp.ToString(labBarcodeDatas);
                    string saveTxt = Environment.CurrentDirectory + "\\labBarcodeJson.txt";
                    if (File.Exists(saveTxt))
                    {
                        File.Delete(saveTxt);
                    }
                    // Encoding.Default is the platform's default encoding, so whatever reads the
                    // file must decode it the same way.
                    byte[] buffer = Encoding.Default.GetBytes(json);
                    using (FileStream fs = new FileStream(saveTxt, FileMode.Append))
                    {
                        fs.Write(buffer, 0, buffer.Length);
                        fs.Close();
                    }
                }
                else if (File.Exists(Environment.CurrentDirectory + "\\labBarcodeJson.txt"))
                {
                    File.Delete(Environment.CurrentDirectory + "\\labBarcodeJson.txt");
                }

                // The keys and values are read by the launched tool. Branch and operator ids come
                // from SysPara, and their names are looked up from those ids. dat_file names the
                // same path written above, even when that file was just deleted.
                Dictionary<string, string> dicSkin = new Dictionary<string, string>();
                dicSkin.Add("soft_id", Utils.ToStringEx(SysPara.softid));
                dicSkin.Add("soft_title", "evlavel");
                dicSkin.Add("branch_no", SysPara.BranchNo);
                dicSkin.Add("branch_name", BizBranchInfo.GetBranch_name(SysPara.BranchNo));
                dicSkin.Add("oper_id", SysPara.operId);
                dicSkin.Add("oper_name", BizSysOper.GetSaleManName(SysPara.operId));
                dicSkin.Add("skin_name", "");
                dicSkin.Add("pkg_file", "");
                dicSkin.Add("mod_type", "");
                dicSkin.Add("mod_file", "");
                dicSkin.Add("cmd_code", "design");
                dicSkin.Add("auto_update", "1");
                dicSkin.Add("dat_file", Environment.CurrentDirectory + "\\labBarcodeJson.txt");
                // The settings are serialized to JSON and then passed through DES.GetBase64.
                // CallPrint prefixes the result with "BASE64|".
                string str_skin = JsonHelp.ToString(dicSkin);
                str_skin = DES.GetBase64(str_skin);
                CallPrint(str_skin);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        /// <summary>
        /// Starts the executable with the current directory as its working directory and the
        /// argument "BASE64|" followed by the given string. It blocks until the process exits, and
        /// the using block then disposes the Process handle. If the executable cannot be started,
        /// Start throws and the exception is logged.
        /// </summary>
        private void CallPrint(string json)
        {
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
                    process.StartInfo.FileName = "BWBCMPrint.exe";
                    process.StartInfo.Arguments = "BASE64|" + json;
                    process.Start();
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        /// <summary>
        /// 获取需要打印的数据
        /// </summary>
        public List<LabBarcodeData> GetCheckData()
        {
            // Builds one record per row of the table from GetDGData. If an exception occurs,
            // whatever records were already built are still returned.
            List<LabBarcodeData> items = new List<LabBarcodeData>();
            LabBarcodeData labData = new LabBarcodeData();
            try
            {
                // A null table or a table with no rows gives an empty list, and that empty list is
                // still passed to AddHistory below.
                DataTable dt = this.GetDGData();
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        labData = new LabBarcodeData();
                        int item_id = 0;
                        string order_num = string.Empty, item_barcode = string.Empty, item_subno = string.Empty, item_name = string.Empty;
                        string cls_no = string.Empty, brand_no = string.Empty, item_size = string.Empty, unit_no = string.Empty;
                        string brand_name = string.Empty, sup_name = string.Empty, start_date = string.Empty, end_date = string.Empty;
                        string item_alias = string.Empty, color_name = string.Empty, cm_name = string.Empty, fabric = string.Empty, base_fabric = string.Empty;
                        string colorcmbar = string.Empty, item_area = string.Empty, sup_no = string.Empty;
                        string str_memo1 = string.Empty, str_memo2 = string.Empty, str_memo3 = string.Empty, item_memo = string.Empty;
                        string num_memo1 = string.Empty, num_memo2 = string.Empty, num_memo3 = string.Empty;
                        string item_year = string.Empty, item_season = string.Empty, item_sex = string.Empty;
                        string valid_days = string.Empty, bar_assist = string.Empty;
                        decimal org_prc = 0;
                        decimal sale_prc = 0;
                        decimal in_prc = 0;
                        decimal vip_prc = 0;
                        decimal vip_prc2 = 0;
                        decimal vip_prc3 = 0;

                        decimal stocknum = 0;//库存
                        decimal spec_vipprc = 0;
                        // Each column is read only when the table has it. A missing column leaves
                        // the matching local at its empty-string or zero default instead of
                        // throwing.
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
                            colorcmbar = Utils.ToStringEx(row["colorcm_bar"]);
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
                        labData.item_id = item_id;
                        labData.item_subno = item_subno;
                        labData.item_name = item_name;
                        labData.item_barcode = item_barcode;

                        labData.item_unit = unit_no;

                        // sub_qty is fixed at 1, so sub_amt always equals sale_prc. For example,
                        // sale_prc 12.50 gives sub_price 12.50, sub_qty 1 and sub_amt 12.50.
                        labData.org_price = org_prc;
                        labData.sub_price = sale_prc;
                        labData.sub_qty = 1;
                        labData.sub_amt = sale_prc;

                        string item_flag = string.Empty;//商品类型
                        // The item flag is looked up once for every row, using the session's
                        // softid and the row's item_id.
                        string flag = bizInfo.GetItemFlag(SysPara.softid, item_id);
                        // Codes "00" to "03" map to the four labels, and any other code, null
                        // included, leaves item_flag empty.
                        switch (flag)
                        {
                            case "00"://正常商品 
                                item_flag = "普通商品";
                                break;
                            case "01"://--称重商品 
                                item_flag = "称重商品";
                                break;
                            case "02"://--计份商品 
                                item_flag = "计份商品";
                                break;
                            case "03"://--不定价商品 
                                item_flag = "不定价商品";
                                break;
                        }

                        labData.item_flag = item_flag;

                        labData.item_cls = cls_no;
                        labData.item_brand = brand_name;
                        labData.item_size = item_size;
                        labData.item_sup = sup_name;
                        labData.vip_price = vip_prc;
                        labData.stock_qty = stocknum;

                        labData.item_area = item_area;
                        labData.vip_price1 = vip_prc2;
                        labData.vip_price2 = vip_prc3;
                        labData.item_barcode2 = bar_assist;

                        labData.valid_day = valid_days;
                        labData.item_subname = item_alias;
                        labData.in_price = 0;
                        labData.item_memo1 = str_memo1;
                        labData.item_memo2 = str_memo2;
                        labData.item_memo3 = str_memo3;
                        labData.item_mnum1 = num_memo1;
                        labData.item_mnum2 = num_memo2;
                        labData.item_mnum3 = num_memo3;

                        // Both dates are the moment the record is built, formatted to the second,
                        // so rows built in one run can differ by a second.
                        labData.produce_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        labData.pack_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        // Material, base fabric, year and season are filled only when the trade
                        // setting is DHD. Otherwise they keep whatever defaults LabBarcodeData
                        // gives them.
                        if (SysPara.posTrade == PosTrade.DHD.ToString())
                        {
                            labData.item_material = fabric;
                            labData.base_fabric = base_fabric;
                            labData.item_year = item_year;
                            labData.item_season = item_season;
                        }

                        // The color/size barcode, color and cm fields are copied for every trade,
                        // unlike the DHD-only block above.
                        labData.item_smbarcode = colorcmbar;
                        labData.item_color = color_name;
                        labData.item_cmno = cm_name;
                        items.Add(labData);
                    }
                }
                // AddHistory gets the full list. An exception in the loop skips this call and
                // returns the partial list.
                AddHistory(items);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
            return items;
        }

        /// <summary>
        /// Reads the visible grid instead of a table and keeps only rows whose ColSeled cell holds
        /// true. It expands each row's ColQtys quantities into one record per printed label.
        /// </summary>
        public List<LabBarcodeData> GetCheckData_bak()
        {
            BizItemCls bizItemCls = new BizItemCls();
            List<LabBarcodeData> items = new List<LabBarcodeData>();
            try
            {
                // EndEdit commits any edit in progress, so a checkbox that was just clicked
                // counts.
                DGItem.EndEdit();
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    // A checkbox cell with no value is treated as unselected.
                    if (DGItem["ColSeled", i].Value == null)
                    {
                        continue;
                    }
                    if (!(bool)DGItem["ColSeled", i].Value)
                    {
                        continue;
                    }
                    LabBarcodeData labData = new LabBarcodeData();
                    labData.item_subno = Utils.ToStringEx(DGItem["item_subno", i].Value);
                    labData.item_name = Utils.ToStringEx(DGItem["item_name", i].Value);
                    labData.item_barcode = Utils.ToStringEx(DGItem["item_barcode", i].Value);
                    labData.item_unit = Utils.ToStringEx(DGItem["unit_no", i].Value);
                    labData.org_price =Utils.ToDecimal(DGItem["orgSalePrc", i].Value);
                    labData.sub_price =Utils.ToDecimal(DGItem["sale_prc", i].Value);
                    labData.sub_qty = 1;
                    labData.sub_amt = Utils.ToDecimal(DGItem["sale_prc", i].Value);
                    string item_flag = string.Empty;//商品类型
                    // Unlike GetCheckData, the prices, stock and extra fields here come from grid
                    // columns such as orgSalePrc, stock and in_prc, so those column names must
                    // exist in DGItem.
                    string flag = bizInfo.GetItemFlag(SysPara.softid, Utils.ToIntEx(DGItem["item_id", i].Value));
                    switch (flag)
                    {
                        case "00"://正常商品 
                            item_flag = "普通商品";
                            break;
                        case "01"://--称重商品 
                            item_flag = "称重商品";
                            break;
                        case "02"://--计份商品 
                            item_flag = "计份商品";
                            break;
                        case "03"://--不定价商品 
                            item_flag = "不定价商品";
                            break;
                    }
                    labData.item_flag = item_flag;
                    labData.item_cls = Utils.ToStringEx(DGItem["cls_no", i].Value);
                    labData.item_brand = Utils.ToStringEx(DGItem["brand_name", i].Value);
                    labData.item_size = Utils.ToStringEx(DGItem["item_size", i].Value);//规格
                    labData.item_sup = Utils.ToStringEx(DGItem["sup_name", i].Value);//供应商
                    labData.vip_price = Utils.ToDecimal(DGItem["vip_prc", i].Value);
                    labData.stock_qty = Utils.ToDecimal(DGItem["stock", i].Value);
                    labData.item_area = Utils.ToStringEx(DGItem["item_area", i].Value);
                    labData.vip_price1 = Utils.ToDecimal(DGItem["vip_prc2", i].Value);
                    labData.vip_price2 = Utils.ToDecimal(DGItem["vip_prc3", i].Value);
                    labData.item_barcode2 = Utils.ToStringEx(DGItem["barAssist", i].Value);//副条形码
                    labData.valid_day = Utils.ToStringEx(DGItem["valid_days", i].Value);//有效期
                    labData.item_subname = Utils.ToStringEx(DGItem["item_alias", i].Value);//简称 
                    labData.in_price = Utils.ToDecimal(DGItem["in_prc", i].Value);//进价
                    labData.item_memo1 = Utils.ToStringEx(DGItem["str_memo1", i].Value);
                    labData.item_memo2 = Utils.ToStringEx(DGItem["str_memo2", i].Value);
                    labData.item_memo3 = Utils.ToStringEx(DGItem["str_memo3", i].Value);
                    labData.item_mnum1 = Utils.ToStringEx(DGItem["num_memo1", i].Value);
                    labData.item_mnum2 = Utils.ToStringEx(DGItem["num_memo2", i].Value);
                    labData.item_mnum3 = Utils.ToStringEx(DGItem["num_memo3", i].Value);

                    if (SysPara.posTrade == PosTrade.DHD.ToString())
                    {
                        labData.item_material = Utils.ToStringEx(DGItem["fabric", i].Value);
                        labData.base_fabric = Utils.ToStringEx(DGItem["base_fabric", i].Value);
                        labData.item_year = Utils.ToStringEx(DGItem["col_itemyear", i].Value);//年代
                        labData.item_season = Utils.ToStringEx(DGItem["col_itemseason", i].Value);
                    }

                    //打印配码 
                    string ColQtys = Utils.ToStringEx(DGItem["ColQtys", i].Value);
                    // ColQtys holds ';'-separated segments of the form
                    // "col_row_color_barcode:count|color|cm". For example, "1_2_3_B01:4|Red|L"
                    // gives col_no 1, row_no 2, row_color 3, item_smbarcode "B01", printNum 4,
                    // color_name "Red" and cm_name "L", so four copies are added.
                    string[] rowQty = ColQtys.Split(';');
                    int rowQtyCount = 0;
                    // An empty or whitespace ColQtys still splits into one element. The
                    // IsNullOrWhiteSpace test is what sends such rows to the else branch.
                    if (rowQty != null && rowQty.Length > 0 && !string.IsNullOrWhiteSpace(ColQtys))
                    {
                        rowQtyCount = rowQty.Length;
                    }
                    if (rowQtyCount > 0)
                    {
                        for (int j = 0; j < rowQtyCount; j++)
                        {
                            // Blank segments, such as the one after a trailing ';', are skipped.
                            string rowQty0 = string.IsNullOrEmpty(rowQty[j]) ? "" : rowQty[j].Trim();
                            if (rowQty0 == "")
                            {
                                continue;
                            }
                            int col_no = Utils.ToIntEx(rowQty[j].Split(':')[0].Split('_')[0]);
                            // Segments whose first number is 0 are the totals entry and produce no
                            // labels.
                            if (col_no == 0)//合计
                            {
                                continue;
                            }
                            // A segment with fewer than four '_' parts, or fewer than three '|'
                            // parts after the ':', throws IndexOutOfRangeException. The outer
                            // catch logs it and returns only the records built so far.
                            int row_no = Utils.ToIntEx(rowQty[j].Split(':')[0].Split('_')[1]);
                            int row_color = Utils.ToIntEx(rowQty[j].Split(':')[0].Split('_')[2]);
                            string item_smbarcode = Utils.ToStringEx(rowQty[j].Split(':')[0].Split('_')[3]);
                            int printNum = Utils.ToIntEx(rowQty[j].Split(':')[1].Split('|')[0]);
                            string color_name = Utils.ToStringEx(rowQty[j].Split(':')[1].Split('|')[1]);
                            string cm_name = Utils.ToStringEx(rowQty[j].Split(':')[1].Split('|')[2]);

                            // When row and color are both 0, the count comes from ColprintNum, but
                            // under DHD with more than one segment it is forced to 1. For example,
                            // with ColprintNum 5 and the single segment "1_0_0_X:9|a|b", five
                            // copies are made; with two segments under DHD, this segment makes one
                            // copy.
                            if (row_no == 0 && row_color == 0)
                            {
                                printNum = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                                if (rowQtyCount > 1 && SysPara.posTrade == PosTrade.DHD.ToString())
                                {
                                    printNum = 1;
                                }
                            }
                            // Each copy is a separate object from CopyEntity, so setting the three
                            // per-segment fields leaves labData and earlier copies unchanged. A
                            // printNum of 0 or less adds nothing.
                            for (int c = 0; c < printNum; c++)
                            {
                                LabBarcodeData labdata = new LabBarcodeData();
                                labdata = this.CopyEntity(labData);
                                labdata.item_smbarcode = item_smbarcode;
                                labdata.item_color = color_name;
                                labdata.item_cmno = cm_name;
                                items.Add(labdata);
                            }
                        }
                    }
                    else
                    {
                        // A row without quantity segments gives a single record carrying
                        // print_copys, instead of repeated records.
                        labData.print_copys = Utils.ToIntEx(DGItem["ColprintNum", i].Value);
                        items.Add(labData);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
            return items;
        }

        /// <summary>
        /// Makes a shallow copy. It creates a new instance of the runtime type through its
        /// parameterless constructor, then copies every instance field, public and private, at each
        /// level of the hierarchy, so auto-property backing fields come along. Reference-typed
        /// fields end up shared between original and copy. Null input is returned as is, and a type
        /// without a parameterless constructor makes Activator throw.
        /// </summary>
        private T CopyEntity<T>(T obj)
        {
            if (obj == null)
            {
                return obj;
            }
            Type type = obj.GetType();
            object copy = Activator.CreateInstance(type);
            // DeclaredOnly, combined with walking up BaseType, reaches private fields of base
            // classes, which GetFields on the derived type alone would not return.
            for (Type current = type; current != null; current = current.BaseType)
            {
                foreach (FieldInfo field in current.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, field.GetValue(obj));
                }
            }
            return (T)copy;
        }

        private void toolDOutStore_Click(object sender, EventArgs e)
        {
            try
            {
                // The rdbYes state is read at click time and passed to the dialog's constructor.
                // Items the dialog picks arrive through AddItem.
                bool isIrm= this.rdbYes.Checked;
                FrmDOutStore frm = new FrmDOutStore(isIrm);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLab), ex);
            }
        }

        private void toolVipSpecSheet_Click(object sender, EventArgs e)
        {
            try
            {
                bool isIrm = this.rdbYes.Checked;
                // The flag is true only while the modal dialog is open. Callbacks raised during
                // ShowDialog therefore see it set, and finally clears it even after an exception.
                _isVipSpecSheet = true;
                FrmVipSpecSheet frm = new FrmVipSpecSheet(isIrm);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLab), ex);
            }
            finally
            {
                _isVipSpecSheet = false;
            }
        }
        /// <summary>
        /// Same flow as toolAdjustPrice_Click, except the selector is constructed with true.
        /// </summary>
        private void toolAdjustPriceNew_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSelectAdjustPrice frmSelectAdjustPrice = new FrmSelectAdjustPrice(true);
                frmSelectAdjustPrice.GetParam += new Action(GetStockParam);
                frmSelectAdjustPrice.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frmSelectAdjustPrice.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLab), ex);
            }
        }
        #endregion
        /// <summary>
        /// Committing on every dirty state makes a checkbox click take effect at once instead of
        /// when the cell loses focus, so later reads of the cell value see the new state.
        /// </summary>
        private void DGItem_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DGItem.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Opens FrmPr centred on the screen and kept out of the taskbar, and sends picked items to
        /// AddItem. There is no try block here, so an exception propagates out of the handler.
        /// </summary>
        private void toolLS_Click(object sender, EventArgs e)
        {
            FrmPr frmPr = new FrmPr();
            frmPr.ShowInTaskbar = false;
            frmPr.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
            frmPr.StartPosition = FormStartPosition.CenterScreen;
            frmPr.ShowDialog();
        }
    }
}
