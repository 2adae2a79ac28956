using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Tools.HelperClass;
using bi_item = MILELOR.Tools.Model.bi_item;
using SysPara = MILELOR.Tools.Model.SysPara;
using PosTrade = MILELOR.Tools.Model.PosTrade;
using MILELOR.Tools.UControlEx;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    public partial class FrmPrintLabNew : FrmBase
    {
        /// <summary>
        /// Handler for the print menu item. It runs the same checks as toolNewPreView_Click (mode
        /// on, rows selected, printer and template chosen, template file on disk) before calling
        /// NewPrintPrintData with PrintType "0". The two handlers differ only in that value and in
        /// the success message.
        /// </summary>
        private void tooltxtPrint_Click(object sender, EventArgs e)
        {
            // New-print mode is the chkIsBarPrint state, which chkIsBarPrint_Click also copies
            // into setupSet.setupPrintSet.IsLabPrint.
            if (!chkIsBarPrint.Checked)
            {
                MessageBoxEx.Show("未开启新打印的模式下不能用新打印打印！", "");
                return;
            }
            try
            {
                toolNewPrint.HideDropDown();
                // A count of zero stops here with a message, so NewPrintPrintData is never asked
                // to build a command with no records.
                int count = GetPrintCount();
                if (count == 0)
                {
                    MessageBoxEx.Show("没有选择任何行");
                    return;
                }
                // The printer name comes from the saved print settings, not from a control on this
                // form, so it can be empty even when a template is selected.
                string printerName = setupSet.setupPrintSet.LabPrintName;
                string tempName = cmbModel.Text;
                if (string.IsNullOrEmpty(printerName))
                {
                    MessageBoxEx.Show("没有选择打印机");
                    return;
                }

                if (string.IsNullOrEmpty(tempName))
                {
                    MessageBoxEx.Show("没有选择模版");
                    return;
                }
                string comPath = CurProc.AppDir;
                // The template is looked up by its display name in cmbModel under
                // AppDir\Print\PrintLabModel. NewPrintPrintData builds the same path again, so a
                // template name that passes this check will also be found there.
                string printTempPath = Path.Combine(comPath, "Print", "PrintLabModel", tempName);

                if (!File.Exists(printTempPath))
                {
                    MessageBoxEx.Show("模版文件没有找到！");
                    return;
                }

                DataTable dt = GetDGData();

                string errMsg = string.Empty;
                // The form is hidden while the synchronous HTTP call runs. The finally block shows
                // it again on every path out of the try.
                Hide();
                // The returned flag and errMsg are both checked below, because some failures set
                // errMsg and others only return false.
                bool result = NewPrintPrintData(dt, "0", ref errMsg);//0：打印，1：预览

                // A blank template name inside NewPrintPrintData returns false without setting
                // errMsg. In that case the failure message is shown with no reason after the
                // colon.
                if (!string.IsNullOrEmpty(errMsg) || !result)
                    MessageBoxEx.Show("新打印打印失败:" + errMsg);
                else
                    MessageBoxEx.Show("新打印打印成功");
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged, and no message box is shown. Failures inside
                // NewPrintPrintData are caught there and come back through errMsg instead.
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
            finally
            {
                // Also runs after the early validation returns, when Hide has not been called yet.
                // Calling Show on a form that is already visible leaves it as it is.
                Show();
            }
        }

        //打印
        public bool NewPrintPrintData(DataTable dt, string PrintType, ref string errMsg)
        {
            // Builds the print command for every row of dt and posts it to the local print
            // service. It returns the service's boolReturn value, or false with errMsg set on any
            // failure. PrintType is placed in the Dataset element unchanged: callers pass "0" for
            // print and "1" for preview.
            StringBuilder errstr = new StringBuilder();
            bool strResult = false;
            try
            {

                // History is recorded before any template, column or network check. Rows are
                // therefore logged even when the print later fails.
                AddHistory(dt);
                string comPath = CurProc.AppDir;
                string printTempPath = Path.Combine(comPath, "Print", "PrintLabModel");
                // Creates the template folder if it is missing, so a first run finds an empty
                // folder here instead of failing.
                if (!Directory.Exists(printTempPath))
                {
                    Directory.CreateDirectory(printTempPath);
                }
                string tempName = cmbModel.Text;
                string file = string.Empty;
                // A blank name returns false before any XML is built, and errMsg is left as the
                // caller passed it.
                if (string.IsNullOrWhiteSpace(tempName))
                    return strResult;
                // Only the first line of the template file is read. A missing file leaves file
                // empty, and the command is still sent with an empty template element.
                if (File.Exists(Path.Combine(printTempPath, tempName)))
                {
                    StreamReader thereadText = File.OpenText(Path.Combine(printTempPath, tempName));
                    file = thereadText.ReadLine();
                    thereadText.Close();
                }
                string port = setupSet.setupPrintSet.LabPrintPort;
                // The service is always reached on the loopback address. Only the port comes from
                // LabPrintPort, so a wrong port shows up as the WebException handled below.
                string url = "http://127.0.0.1:" + port + "/";
                string printname = setupSet.setupPrintSet.LabPrintName;
                StringBuilder strinput = new StringBuilder();

                // The envelope is built by string concatenation, not with an XML writer. Each
                // opening Append below has a matching closing Append after the inner try block,
                // and both must be kept in step when elements change.
                strinput.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                strinput.Append("<bwWebDriveSrv>");
                strinput.Append("<WebCommand SendDateTime=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\" Note=\"\" FromUrl=\"\" Guid=\"\">");
                strinput.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                strinput.Append("<CmmdTxt>");
                // The template line is inserted verbatim, without escaping, so the template's own
                // markup travels inside this element.
                strinput.Append("<CDATAText>" + file + "</CDATAText>");
                // The printer name is escaped with SecurityElement.Escape because it sits inside a
                // single-quoted attribute. For example, a name containing an apostrophe becomes
                // &apos; there.
                strinput.Append("<Dataset PrintType='" + PrintType + "' Printer='" + System.Security.SecurityElement.Escape(printname) + "' Title='条码' >");
                BizCommon biz = new BizCommon();
                try
                {
                    // Each entry maps a display name (Key) to a DataTable column name (Value). The
                    // same dictionary drives both the field list and every record's values, so
                    // each record has exactly one Value per Field, in the same order.
                    Dictionary<string, string> Dicdatas = BarCodeHelper.Instance.GetNewPrintKeyValue(isCloth);
                    strinput.Append("<" + "PrintLab" + ">");
                    strinput.Append("<Fields>");
                    foreach (var item in Dicdatas)
                    {
                        strinput.Append("<Field>");
                        string rsKey = item.Value;
                        string Field_ID = item.Key;
                        string Field_Type = "string";
                        #region //构造表格
                        // Only the five price columns are declared as decimal. Every other field
                        // is sent as string, whatever the column's actual type is.
                        if (rsKey == "vip_prc" || rsKey == "org_prc" || rsKey == "sale_prc" || rsKey == "vip_prc2" || rsKey == "vip_prc3") Field_Type = "decimal";
                        strinput.Append("<EName>" + rsKey + "</EName>");
                        strinput.Append("<CName>" + Field_ID + "</CName>");
                        strinput.Append("<DataType>" + Field_Type + "</DataType>");
                        strinput.Append("</Field>");
                        #endregion
                    }

                    strinput.Append("</Fields>");
                    strinput.Append("<Records>");
                    // Each dictionary Value is used as a column name on the row. If dt lacks that
                    // column, the DataRow indexer throws ArgumentException, and the inner catch
                    // returns false with that message.
                    foreach (DataRow dr in dt.Rows)
                    {
                        strinput.Append("<Record>");
                        foreach (var item in Dicdatas)
                        {
                            // oper_date always takes the current time, even if the row has such a
                            // column. For other columns, & is replaced first so the later entities
                            // are not escaped twice: "A&B<1" becomes "A&amp;B&lt;1", and "%"
                            // becomes "&#37;".
                            if (item.Value == "oper_date")
                                strinput.Append("<Value>" + DateTimeEx.GetNowLongDate + "</Value>");
                            else
                                strinput.Append("<Value>" + dr[item.Value].ToStringEx().Replace("&", "&amp;").Replace("'", "&apos;").Replace("\"", "&quot;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("%", "&#37;") + "</Value>");
                        }
                        strinput.Append("</Record>");
                    }
                    strinput.Append("</Records>");
                    strinput.Append("</" + "PrintLab" + ">");
                }
                catch (Exception ex)
                {
                    // Errors while building fields or records return at once, so no partial
                    // command is ever posted.
                    Log.WriteLog(typeof(FrmPrintbarCode), ex);
                    errMsg = ex.Message;
                    return false;
                }

                strinput.Append("</Dataset>");
                strinput.Append("</CmmdTxt>");
                strinput.Append("</CmmdInfo>");
                strinput.Append("</WebCommand>");
                strinput.Append("</bwWebDriveSrv>");

                StringBuilder sb_wzdh = new StringBuilder();
                // Every byte of the UTF-8 XML is written as % plus two lowercase hex digits,
                // including plain ASCII. For example, "<" becomes "%3c", and a three-byte Chinese
                // character becomes nine characters. This keeps the value safe to use as the form
                // field param.
                byte[] byStr = System.Text.Encoding.UTF8.GetBytes(strinput.ToString());
                for (int i = 0; i < byStr.Length; i++)
                {
                    sb_wzdh.Append("%" + byStr[i].ToString("x2"));
                }
                // The request body names two form fields: param, which carries the encoded XML,
                // and respon_type=json, which is why the reply is parsed with JsonHelp below.
                // int.MaxValue is passed as the last argument.
                String result = Post.Sender(url, "param=" + sb_wzdh.ToString() + "&respon_type=json", int.MaxValue);
                // An empty or whitespace reply counts as a failure with a fixed message, and no
                // JSON parse is attempted.
                if (string.IsNullOrWhiteSpace(result))
                {
                    strResult = false;
                    errMsg = "套打服务器无返回信息";
                    return strResult;
                }
                // Success is whatever boolReturn the service reports, so a reply that parses but
                // sets it to false also reaches the caller as false.
                PrintModel model = JsonHelp.ToObject<PrintModel>(result);
                strResult = model.boolReturn;
            }
            catch (System.Net.WebException) // 异常
            {
                // Connection failures get a fixed message about the service port, and they are not
                // logged, unlike other exceptions.
                strResult = false;
                errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                errMsg = ex.Message;
                strResult = false;
            }

            return strResult;
        }


        /// <summary>
        /// Preview handler. Its checks match tooltxtPrint_Click, but it passes PrintType "1", and
        /// it shows a message only on failure.
        /// </summary>
        private void toolNewPreView_Click(object sender, EventArgs e)
        {
            if (!chkIsBarPrint.Checked)
            {
                MessageBoxEx.Show("未开启新打印的模式下不能用新打印预览！", "");
                return;
            }
            try
            {
                toolNewPrint.HideDropDown();
                int count = GetPrintCount();
                if (count == 0)
                {
                    MessageBoxEx.Show("没有选择任何行");
                    return;
                }
                string printerName = setupSet.setupPrintSet.LabPrintName;
                string tempName = cmbModel.Text;
                if (string.IsNullOrEmpty(printerName))
                {
                    MessageBoxEx.Show("没有选择打印机");
                    return;
                }

                if (string.IsNullOrEmpty(tempName))
                {
                    MessageBoxEx.Show("没有选择模版");
                    return;
                }
                string comPath = CurProc.AppDir;
                string printTempPath = Path.Combine(comPath, "Print", "PrintLabModel", tempName);

                if (!File.Exists(printTempPath))
                {
                    MessageBoxEx.Show("模版文件没有找到！");
                    return;
                }

                DataTable dt = GetDGData();
                string errMsg = string.Empty;
                Hide();
                // Uses the same command and HTTP path as printing. Only the PrintType attribute
                // differs, so any change to NewPrintPrintData affects both handlers.
                bool result = NewPrintPrintData(dt, "1", ref errMsg);//0：打印，1：预览

                // With no success message, a successful preview simply brings the form back.
                if (!string.IsNullOrEmpty(errMsg) || !result)
                    MessageBoxEx.Show("新打印预览失败:" + errMsg);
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

        /// <summary>
        /// Saves the checkbox state into the shared setupSet and then refills the template list.
        /// Unchecked uses BindLabModel with an empty name, and checked uses BindNewBarModel.
        /// </summary>
        private void chkIsBarPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.IsLabPrint = chkIsBarPrint.Checked;
            if (!chkIsBarPrint.Checked)
                BindLabModel(string.Empty);
            else
                BindNewBarModel();
        }

        /// <summary>
        /// Replaces the whole settings object and then rebinds the new-print templates. Later reads
        /// of the printer name and port use this new object.
        /// </summary>
        private void frm_GetSetupSet(SetupSet setup_Set)
        {
            this.setupSet = setup_Set;
            BindNewBarModel();
        }

        /// <summary>
        /// Raises GetSetupSet only when a handler is attached. With no subscribers the call does
        /// nothing, and no exception is thrown.
        /// </summary>
        private void DoSetSetupSet(SetupSet set_up)
        {
            if (GetSetupSet != null)
                GetSetupSet(set_up);
        }

        /// <summary>
        /// Toggles isQuery on each click. The label shows "模糊查询" when isQuery becomes false and
        /// "精确查询" when it becomes true. The radio button is then forced to match isQuery instead of
        /// keeping its own click state.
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
        /// Only rows whose item_id passes IsWeight are changed. Other rows keep their prices in
        /// both branches.
        /// </summary>
        private void chkWeightV_Click(object sender, EventArgs e)
        {
            if (chkWeightV.Checked)
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(DGItem["item_id", i].Value.ToIntEx()))
                    {
                        // The half price is always computed from the *Old columns, so repeated
                        // toggling never compounds. For example, a vip_prcOld of 12.00 gives 6.00
                        // every time the box is checked.
                        DGItem["vip_prc", i].Value = DGItem["vip_prcOld", i].Value.ToDecimal() / 2;
                        DGItem["spec_vipprc", i].Value = DGItem["spec_vipprcOld", i].Value.ToDecimal() / 2;
                    }
                }
                // Stores "1" under parameter "4002" so the checked state is kept. The unchecked
                // branch stores "0" under the same id.
                SaveParam("1", "4002");
            }
            else
            {
                for (int i = 0; i < DGItem.Rows.Count; i++)
                {
                    if (IsWeight(DGItem["item_id", i].Value.ToIntEx()))
                    {
                        // Unchecking copies the saved original values back, which undoes the
                        // halving exactly.
                        DGItem["vip_prc", i].Value = DGItem["vip_prcOld", i].Value;
                        DGItem["spec_vipprc", i].Value = DGItem["spec_vipprcOld", i].Value;
                    }
                }
                SaveParam("0", "4002");
            }

        }
        /// <summary>
        /// 批发销售
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolpfxs_Click(object sender, EventArgs e)
        {
            try
            {
                // The rdbYes state is passed to the dialog's constructor. Items picked there come
                // back through SelItem into AddItem on this form.
                bool isShowinfo = rdbYes.Checked;
                FrmPFSale frm = new FrmPFSale(isShowinfo);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here after the modal call returns.
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintLabNew), ex);
            }
        }
        /// <summary>
        /// 供货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolZPOrder_Click(object sender, EventArgs e)
        {
            try
            {
                bool isShowinfo = rdbYes.Checked;
                // Same pattern as the wholesale dialog: a modal picker whose SelItem selections
                // are added to this form's grid through AddItem.
                FrmZPOrder frm = new FrmZPOrder(isShowinfo);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// 商品规格单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolItemSpecSheet_Click(object sender, EventArgs e)
        {
            try
            {
                bool isShowinfo = rdbYes.Checked;
                // Same modal picker pattern. The dialog type differs, but the selections are
                // delivered to AddItem in the same way.
                FrmSpecSheet frm = new FrmSpecSheet(isShowinfo);
                frm.SelItem += new Action<List<bi_item>, string, bool>(AddItem);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
            }
        }
        /// <summary>
        /// 调价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolAdjustPrice_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other pickers, this dialog takes a fixed false argument instead of
                // the rdbYes state.
                FrmSelectAdjustPrice frm = new FrmSelectAdjustPrice(false);
                // GetParam is wired to GetStockParam, so the dialog can call back into this form
                // before it returns items.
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

        private void btnNewPrintUp_Click(object sender, EventArgs e)
        {
            try
            {
                // If the template folder does not exist, GetFiles throws
                // DirectoryNotFoundException, and the catch below shows that message.
                var dirPath = Path.Combine(CurProc.AppDir, "Print", "PrintLabModel");
                // GetFiles returns full paths, and Path.Combine returns its second argument when
                // that argument is rooted. The checks and reads below therefore use each path p
                // unchanged.
                string[] dirArray = Directory.GetFiles(dirPath);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (var p in dirArray)
                {
                    if (File.Exists(Path.Combine(dirPath, p)))
                    {
                        StreamReader thereadText = File.OpenText(Path.Combine(dirPath, p));
                        // As in NewPrintPrintData, only the first line of each template file is
                        // collected.
                        string s = thereadText.ReadLine();
                        thereadText.Close();
                        dic.Add(p, s);
                    }
                }
                // The dialog opens only when at least one template file was read. Otherwise the
                // click does nothing visible.
                if (dic?.Count > 0)
                {
                    // The dialog gets "0" and the collected path-to-first-line map.
                    // btnNewPrintDown_Click opens the same dialog with "1" and no map.
                    FrmLabNewPrint frm = new FrmLabNewPrint("0", "L");
                    frm.dic = dic;
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintbarCode), ex);
                MessageBoxEx.Show(ex.Message);
            }
        }
        private void btnNewPrintDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from creating or showing this dialog is caught and ignored, and
                // nothing is logged.
                FrmLabNewPrint frm = new FrmLabNewPrint("1", "L");
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception)
            {
            }
        }

        // labBarcodeJson    
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The checked rows are converted by GetCheckData, which also records them through
                // AddHistory.
                LabBarcodeDatas datas = new LabBarcodeDatas();
                datas.items = GetCheckData();

                // The data file is rewritten only when some rows are checked. With none checked,
                // the previous run's file is deleted, so the designer finds no old data.
                if (datas?.items?.Count() > 0)
                {
                    string _s = JsonHelp.ToString(datas);
                    string filePath = Environment.CurrentDirectory + "\\labBarcodeJson.txt";
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    // The JSON is written with Encoding.Default, the system's ANSI code page, not
                    // UTF-8. The designer must read the file in that same encoding.
                    byte[] spw = Encoding.Default.GetBytes(_s);
                    // The file was deleted just above, so Append mode here creates a fresh file
                    // and never adds to old content.
                    using (FileStream fstram = new FileStream(filePath, FileMode.Append))
                    {
                        fstram.Write(spw, 0, spw.Length);
                        fstram.Close();
                    }
                }
                else if (File.Exists(Environment.CurrentDirectory + "\\labBarcodeJson.txt"))
                {
                    File.Delete(Environment.CurrentDirectory + "\\labBarcodeJson.txt");
                }

                // Launch parameters for the designer. cmd_code is "design", and dat_file names the
                // data file. That path is passed even when no rows were checked and the file was
                // deleted.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("soft_id", SysPara.softid.ToStringEx());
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
                // The data file path uses Environment.CurrentDirectory, which is also the working
                // directory that CallPrint gives the process, so both sides resolve the same file.
                dic.Add("dat_file", Environment.CurrentDirectory + "\\labBarcodeJson.txt");

                string json = JsonHelp.ToString(dic);
                // The serialized dictionary is passed through DES.GetBase64 before it is used as
                // the command-line argument.
                json = DES.GetBase64(json);
                CallPrint(json);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        /// <summary>
        /// Starts the designer executable from the current directory, with "BASE64|" in front of
        /// the encoded parameters. Failures to start, such as a missing executable, are only
        /// logged.
        /// </summary>
        private void CallPrint(string json)
        {
            try
            {
                using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                {
                    p.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
                    p.StartInfo.FileName = "BWBCMPrint.exe";
                    p.StartInfo.Arguments = "BASE64|" + json;
                    p.Start();
                    // Blocks the UI thread until the designer exits, so this form does not respond
                    // while the designer is open.
                    p.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
        }

        /// <summary>
        /// Turns each row returned by GetDGData into a LabBarcodeData object. It returns an empty
        /// list when there are no rows. If an exception occurs, it is logged, and the items added
        /// before the failing row are still returned.
        /// </summary>
        public List<LabBarcodeData> GetCheckData()
        {
            List<LabBarcodeData> items = new List<LabBarcodeData>();
            LabBarcodeData item = new LabBarcodeData();
            try
            {
                DataTable dt = GetDGData();
                // A null table or a table with no rows skips the loop, but AddHistory is still
                // called below with the empty list.
                if (dt?.Rows?.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        item = new LabBarcodeData();
                        int itemId = 0;
                        string order_num = string.Empty;
                        string barCode = string.Empty;
                        string subno = string.Empty;
                        string itemName = string.Empty;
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
                        string smbarcode = string.Empty;
                        string item_area = string.Empty;
                        string sup_no = string.Empty;
                        string item_alias = string.Empty;
                        string valid_day = string.Empty;
                        string item_barcode2 = string.Empty;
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
                        decimal sale_prc = 0;
                        decimal vip_prc = 0;
                        decimal in_price = 0;
                        decimal org_price = 0;
                        decimal vip_price = 0;
                        decimal stock_qty = 0;
                        decimal vip_prc3 = 0;
                        decimal spec_vipprc = 0;

                        // Each column is optional. A missing column leaves its default, so for
                        // example a table without stocknum gives stock_qty 0 instead of throwing.
                        if (dt.Columns.Contains("item_id"))
                        {
                            itemId = row["item_id"].ToIntEx();
                        }
                        if (dt.Columns.Contains("order_num"))
                        {
                            order_num = row["order_num"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_barcode"))
                        {
                            barCode = row["item_barcode"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_subno"))
                        {
                            subno = row["item_subno"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_name"))
                        {
                            itemName = row["item_name"].ToStringEx();
                        }
                        if (dt.Columns.Contains("cls_no"))
                        {
                            cls_no = row["cls_no"].ToStringEx();
                        }
                        if (dt.Columns.Contains("brand_no"))
                        {
                            brand_no = row["brand_no"].ToStringEx();
                        }
                        if (dt.Columns.Contains("sale_prc"))
                        {
                            sale_prc = row["sale_prc"].ToDecimal();
                        }
                        if (dt.Columns.Contains("vip_prc"))
                        {
                            vip_prc = row["vip_prc"].ToDecimal();
                        }
                        if (dt.Columns.Contains("spec_vipprc"))
                        {
                            spec_vipprc = row["spec_vipprc"].ToDecimal();
                        }
                        if (dt.Columns.Contains("item_size"))
                        {
                            item_size = row["item_size"].ToStringEx();
                        }
                        if (dt.Columns.Contains("unit_no"))
                        {
                            unit_no = row["unit_no"].ToStringEx();
                        }
                        if (dt.Columns.Contains("brand_name"))
                        {
                            brand_name = row["brand_name"].ToStringEx();
                        }
                        if (dt.Columns.Contains("sup_name"))
                        {
                            sup_name = row["sup_name"].ToStringEx();
                        }
                        if (dt.Columns.Contains("color_name"))
                        {
                            color_name = row["color_name"].ToStringEx();
                        }
                        if (dt.Columns.Contains("cm_name"))
                        {
                            cm_name = row["cm_name"].ToStringEx();
                        }
                        if (dt.Columns.Contains("fabric"))
                        {
                            fabric = row["fabric"].ToStringEx();
                        }
                        if (dt.Columns.Contains("base_fabric"))
                        {
                            base_fabric = row["base_fabric"].ToStringEx();
                        }
                        if (dt.Columns.Contains("colorcm_bar"))
                        {
                            smbarcode = row["colorcm_bar"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_area"))
                        {
                            item_area = row["item_area"].ToStringEx();
                        }
                        if (dt.Columns.Contains("org_prc"))
                        {
                            org_price = row["org_prc"].ToDecimal();
                        }
                        if (dt.Columns.Contains("sup_no"))
                        {
                            sup_no = row["sup_no"].ToStringEx();
                        }
                        if (dt.Columns.Contains("str_memo1"))
                        {
                            str_memo1 = row["str_memo1"].ToStringEx();
                        }
                        if (dt.Columns.Contains("str_memo2"))
                        {
                            str_memo2 = row["str_memo2"].ToStringEx();
                        }
                        if (dt.Columns.Contains("str_memo3"))
                        {
                            str_memo3 = row["str_memo3"].ToStringEx();
                        }
                        if (dt.Columns.Contains("num_memo1"))
                        {
                            num_memo1 = row["num_memo1"].ToStringEx();
                        }
                        if (dt.Columns.Contains("num_memo2"))
                        {
                            num_memo2 = row["num_memo2"].ToStringEx();
                        }
                        if (dt.Columns.Contains("num_memo3"))
                        {
                            num_memo3 = row["num_memo3"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_memo"))
                        {
                            item_memo = row["item_memo"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_year"))
                        {
                            item_year = row["item_year"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_season"))
                        {
                            item_season = row["item_season"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_sex"))
                        {
                            item_sex = row["item_sex"].ToStringEx();
                        }
                        if (dt.Columns.Contains("start_date"))
                        {
                            start_date = row["start_date"].ToStringEx();
                        }
                        if (dt.Columns.Contains("end_date"))
                        {
                            end_date = row["end_date"].ToStringEx();
                        }
                        if (dt.Columns.Contains("item_alias"))
                        {
                            item_alias = row["item_alias"].ToStringEx();
                        }
                        if (dt.Columns.Contains("stocknum"))
                        {
                            stock_qty = row["stocknum"].ToDecimal();
                        }

                        item.item_id = itemId;
                        item.item_subno = subno;
                        item.item_name = itemName;
                        item.item_barcode = barCode;
                        item.item_unit = unit_no;
                        item.org_price = org_price;
                        item.sub_price = sale_prc;
                        // Each label is treated as a single unit, so sub_amt always equals
                        // sale_prc.
                        item.sub_qty = 1;
                        item.sub_amt = sale_prc;
                        string flag = string.Empty;
                        // The flag code is looked up per item through bizInfo. "00", "01", "02"
                        // and "03" map to the normal, weighed, portion-counted and unpriced
                        // labels. Any other code leaves item_flag empty.
                        string itemFlag = bizInfo.GetItemFlag(SysPara.softid, itemId);
                        switch (itemFlag)
                        {
                            case "00":
                                flag = "普通商品";
                                break;
                            case "01":
                                flag = "称重商品";
                                break;
                            case "02":
                                flag = "计份商品";
                                break;
                            case "03":
                                flag = "不定价商品";
                                break;
                        }
                        item.item_flag = flag;
                        item.item_cls = cls_no;
                        item.item_brand = brand_name;
                        item.item_size = item_size;
                        item.item_sup = sup_name;
                        item.vip_price = vip_prc;
                        item.stock_qty = stock_qty;
                        item.item_area = item_area;
                        item.vip_price1 = vip_prc3;
                        item.vip_price2 = vip_price;
                        item.item_barcode2 = item_barcode2;
                        item.valid_day = valid_day;
                        item.item_subname = item_alias;
                        item.in_price = in_price;
                        item.item_memo1 = str_memo1;
                        item.item_memo2 = str_memo2;
                        item.item_memo3 = str_memo3;
                        item.item_mnum1 = num_memo1;
                        item.item_mnum2 = num_memo2;
                        item.item_mnum3 = num_memo3;
                        item.produce_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        item.pack_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                       
                        // Material, base fabric, year and season are copied only when the
                        // configured trade is clothing. In other trades those fields keep their
                        // defaults.
                        if (SysPara.posTrade == PosTrade.服装.ToStringEx())
                        {
                            item.item_material = fabric;
                            item.base_fabric = base_fabric;
                            item.item_year = item_year;
                            item.item_season = item_season;
                        }

                        item.item_smbarcode = smbarcode;
                        item.item_color = color_name;
                        item.item_cmno = cm_name;
                        items.Add(item);
                    }
                }

                // History is written once for the whole batch after the loop, not row by row.
                AddHistory(items);
            }
            catch (Exception ex)
            {
                // The exception is only logged. The caller cannot tell a partial list from a
                // complete one.
                Log.WriteLog(typeof(FrmBarCodeDe), ex);
            }
            return items;
        }
    }
}
