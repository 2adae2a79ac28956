/*
 * Handles the user actions of the print-style editor form. Choosing a saved style in the grid
 * loads it into the option controls, option changes repaint the preview panel pnlShow, and the
 * buttons create, delete, import, upload and download styles. The shared flags isSelect, isLoad
 * and isRefresh steer this flow: isRefresh is off while a style loads, so the control changes made
 * by loading do not each repaint, and it is turned back on when loading ends. Upload and download
 * run their work on a background thread while a modal FrmWait blocks the form, and a watchdog
 * thread polls the shared finish flag once a second to close the wait form or report a timeout.
 * Sheet names and numeric style codes are mapped both ways through the PrintType enum
 * descriptions, and the form picks one of three layouts by screen height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Xml;
using System.Diagnostics;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Printer.Device;
using MILELOR.Food.Model;
using MILELOR.Utility;
using Model = MILELOR.Food.Model;
using PrintModel = MILELOR.Food.Model.PrintModel;
using System.IO;

namespace MILELOR.Food.Printer
{
    public partial class FrmStyleSet : FrmBase
    {
        #region "窗体根本操作"

        /// <summary>
        /// Closes the form; nothing edited is saved by this handler, and btnCancle_Click does the
        /// same.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnInport_Click(object sender, EventArgs e)
        {
            // Presets the dialog's file name to ".xml" before it is shown.
            openFileDia.FileName = ".xml";
            if (openFileDia.ShowDialog() == DialogResult.OK)
            {
                string pathXml = openFileDia.FileName;

                // Builds the sheetstyle folder next to the running executable by cutting the
                // module path at its last backslash, e.g. C:\App\Printer.exe gives
                // C:\App\sheetstyle.
                string path = Process.GetCurrentProcess().MainModule.FileName;
                path = path.Substring(0, path.LastIndexOf("\\")) + "\\sheetstyle";
                // OpenFileDialog.FileName is a full path, and Path.Combine returns a rooted second
                // argument unchanged, so the file loaded is the one chosen; the sheetstyle folder
                // prefixes only a relative name.
                path = Path.Combine(path, pathXml);
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(path))
                {
                    try
                    {
                        xmlDoc.Load(path);
                    }
                    catch (XmlException)
                    {
                        // Malformed XML leaves a fresh empty document, so the check below reports
                        // the failure instead of the exception escaping the handler.
                        xmlDoc = new XmlDocument();
                    }
                }
                // Only a document with content reaches LoadXml; a missing file, bad XML or an
                // empty file all end in the failure message.
                if (xmlDoc != null && xmlDoc.InnerXml != "")
                {
                    LoadXml(xmlDoc);
                }
                else
                {
                    MessageBoxEx.Show("引用格式失败，请检查格式是否正确");
                }
            }
        }

        private void dgvList_SelectionChanged(object sender, EventArgs e)
        {
            // isSelect gates the whole handler, so selection changes are ignored until a caller
            // such as btnNew_Click turns it on.
            if (isSelect)
            {
                // Turned off so that the controls LoadDefaultStyle fills don't each repaint the
                // preview; the load step below turns it back on.
                isRefresh = false;
                ////根据格式类型选择不同的第一行字段标题
                frmWait = new FrmWait("");

                if (dgvList.Rows.Count > 0)
                {
                    // On the first selection after a load (isLoad), the selected row is used and
                    // the first row is the fallback; later selections use only the selected row
                    // and keep the previous print_no when no row is selected.
                    if (isLoad)
                    {
                        isLoad = false;
                        DataGridViewSelectedRowCollection rows = dgvList.SelectedRows;
                        if (rows != null && rows.Count > 0)
                            print_no = Utils.ToStringEx(rows[0].Cells["ColPrintID"].Value);
                        else
                            print_no = Utils.ToStringEx(dgvList.Rows[0].Cells["ColPrintID"].Value);
                    }
                    else
                    {
                        DataGridViewSelectedRowCollection rows = dgvList.SelectedRows;
                        if (rows != null && rows.Count > 0)
                            print_no = Utils.ToStringEx(rows[0].Cells["ColPrintID"].Value);
                    }

                    if (string.IsNullOrWhiteSpace(print_no))
                        return;

                    // Print number "002" gets a different caption in txtOrderDate than every other
                    // print number.
                    if (print_no == "002")
                        txtOrderDate.Text = "催菜时间";
                    else
                        txtOrderDate.Text = "落单时间";

                    // print_style keeps its previous value when no record is found or the record's
                    // style is blank.
                    printInfo = GetPrintInfo(print_no);
                    if (printInfo != null && !string.IsNullOrWhiteSpace(printInfo.print_style))
                        print_style = printInfo.print_style;


                    // The load is handed to the UI thread once frmWait is shown, while its
                    // ShowDialog below blocks this handler. The preview is only repainted once
                    // LoadDefaultStyle has filled the controls, and isRefresh is turned back on
                    // afterwards.
                    thread = new System.Threading.Thread(() =>
                    {
                        this.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            LoadDefaultStyle();
                            pnlShow.Refresh();
                            if (!isRefresh)
                                isRefresh = true;
                        }));
                    });
                    // A background thread does not keep the process alive if the form closes
                    // before it runs.
                    thread.IsBackground = true;
                    frmWait.Shown += delegate { thread.Start(); };
                    frmWait.ShowDialog();
                }
            }
        }

        private void cbx_CheckedChanged(object sender, EventArgs e)
        {
            // Repaints the preview only while isRefresh is on, so option changes made during a
            // style load do not repaint one by one.
            if (isRefresh)
                pnlShow.Refresh();
        }

        private void cbxFoodPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();

            // Checking unit price also enables and checks cbxSumPrice; that change raises
            // cbxSumPrice_CheckedChanged, which enables cmbAmt as well, so the preview can repaint
            // twice. Unchecking disables and clears all three.
            if (cbxFoodPrice.Checked)
            {
                cmbPrice.Enabled = true;
                cbxSumPrice.Enabled = true;
                cbxSumPrice.Checked = true;
                cmbAmt.Enabled = true;
            }
            else
            {
                cmbPrice.Enabled = false;
                cbxSumPrice.Enabled = false; 
                cbxSumPrice.Checked = false;
                cmbAmt.Enabled = false;
            }
        }

        private void cbxSumPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();

            // cmbAmt is usable only while the total-price box is checked.
            if (cbxSumPrice.Checked)
            {
                cmbAmt.Enabled = true;
            }
            else
            {
                cmbAmt.Enabled = false;
            }
        }

        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Default line count per paper width: for 58mm it follows cmbDetail, index 0 gives 26,
            // 1 gives 28, and 2 or anything else, including no selection (-1), gives 30; 76mm
            // gives 40 and any other text 42. Changing upLineCount.Value raises
            // upLineCount_ValueChanged, which also repaints when isRefresh is on.
            if (cmbPaperSize.Text == "58mm")
            {
                switch (cmbDetail.SelectedIndex)
                {
                    case 0:
                        upLineCount.Value = 26;
                        break;
                    case 1:
                        upLineCount.Value = 28;
                        break;
                    case 2:
                        upLineCount.Value = 30;
                        break;
                    default:
                        upLineCount.Value = 30;
                        break;
                }
            }
            else if (cmbPaperSize.Text == "76mm")
                upLineCount.Value = 40;
            else
                upLineCount.Value = 42;

            if (isRefresh)
                pnlShow.Refresh();
        }

        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();
        }

        private void upLineCount_ValueChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();
        }

        private void cmbSheetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo text becomes the title and is mapped back to its numeric style code; text
            // matching no PrintType description yields the 无适用格式 code.
            string cmbname = cmbSheetType.Text;
            txtTitleName.Text = cmbname;
            print_style = GetPrintStyle(cmbname);
            // cbxReturnTxt is shown and checked only for 当日销售统计, and hidden and cleared for every
            // other sheet type.
            if (cmbname == Food.Model.Enums.GetDescription(Food.Model.PrintType.当日销售统计))
            {
                cbxReturnTxt.Visible = true;
                cbxReturnTxt.Checked = true;
            }
            else
            {
                cbxReturnTxt.Visible = false;
                cbxReturnTxt.Checked = false;
            }
            // 账单 shows the operator fields, hides the taste font size panel and panels 9 to 14 and
            // repaints at once; other types reverse this and also show grpDetail and panel7, which
            // the 账单 branch leaves as they are.
            if (cmbname == Food.Model.Enums.GetDescription(Food.Model.PrintType.账单))
            {
                cbxOperId.Visible = 
                    txtOperId.Visible = cmbOperId.Visible = 
                    cbxOperTxt.Visible = txtOperTxt.Visible = cmbOperTxt.Visible = true;
                pnlItemTaseFontSize.Visible = false;
                panel9.Visible = false;
                panel10.Visible = false;
                panel11.Visible = false;
                panel12.Visible = false;
                panel13.Visible = false;
                panel14.Visible = false;
                pnlShow.Refresh();
            }
            else
            {
                cbxOperId.Visible =
                   txtOperId.Visible = cmbOperId.Visible =
                   cbxOperTxt.Visible = txtOperTxt.Visible = cmbOperTxt.Visible = false;
                grpDetail.Visible = true;
                panel7.Visible = true;
                pnlItemTaseFontSize.Visible = true;
                panel9.Visible = true;
                panel10.Visible = true;
                panel11.Visible = true;
                panel12.Visible = true;
                panel13.Visible = true;
                panel14.Visible = true;
            }

            // The sale memo controls appear, checked, only for 无适用格式.
            if (cmbname == Food.Model.Enums.GetDescription(Food.Model.PrintType.无适用格式))
            {
                cbxSaleMemoTxt.Visible = txtSaleMemo.Visible = true;
                cbxSaleMemoTxt.Checked = true;
            }
            else
            {
                cbxSaleMemoTxt.Visible = txtSaleMemo.Visible = false;
                cbxSaleMemoTxt.Checked = false;
            }

            // 厨打 and 估清 show the print rule combo reset to its first entry; the InvokeRequired
            // branches let this run from a non-UI thread by marshalling onto cmbPrintRule's
            // thread.
            if (cmbname == Food.Model.Enums.GetDescription(Food.Model.PrintType.厨打) ||
                cmbname == Food.Model.Enums.GetDescription(Food.Model.PrintType.估清))
            {
                if (cmbPrintRule.InvokeRequired)
                {
                    cmbPrintRule.Invoke(new System.Threading.ThreadStart(
                    () =>
                    {
                        label8.Visible = true; cmbPrintRule.Visible = true;
                        // SelectedIndex 0 needs at least one item in cmbPrintRule; on an empty
                        // combo it throws ArgumentOutOfRangeException.
                        cmbPrintRule.SelectedIndex = 0;
                    }));
                }
                else
                {
                    label8.Visible = true; cmbPrintRule.Visible = true;
                    cmbPrintRule.SelectedIndex = 0;
                }
            }
            else
            {
                if (cmbPrintRule.InvokeRequired)
                {
                    cmbPrintRule.Invoke(new System.Threading.ThreadStart(
                    () =>
                    {
                        label8.Visible = false; cmbPrintRule.Visible = false;
                    }));
                }
                else
                {
                    label8.Visible = false; cmbPrintRule.Visible = false;
                }
            }
        }

        #endregion

        #region "窗体逻辑操作"

        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse capture is released before the message is sent to the form's own handle;
                // any exception here is swallowed, so a failed call never disturbs the click.
                ReleaseCapture();
                SendMessage(Handle, 0x0112, 0xF012, 0);
            }
            catch
            { }
        }

        #region "获取选择打印格式的名称"

        /// <summary>
        /// 获取选择打印格式的名称 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        string GetPrintStyle(string name)
        {
            // Scans every PrintType member for one whose description equals name and returns its
            // integer value as a string; the first match wins, and no match returns the 无适用格式
            // code.
            string print_style = Utils.ToStringEx((int)Model.PrintType.无适用格式);
            Array array = Enum.GetValues(typeof(Model.PrintType));
            foreach (Model.PrintType pt in array)
            {
                if (Food.Model.Enums.GetDescription(pt) == name)
                {
                    print_style = Utils.ToStringEx((int)pt);
                    break;
                }
            }
            return print_style;
        }

        /// <summary>
        /// 获取选择打印格式的名称 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        string GetPrintStyleName(string style)
        {
            // The reverse lookup: finds the member whose integer code string equals style and
            // returns its description, or the 无适用格式 description when none matches.
            string print_style = Food.Model.Enums.GetDescription(Model.PrintType.无适用格式);
            Array array = Enum.GetValues(typeof(Model.PrintType));
            foreach (Model.PrintType pt in array)
            {
                if (Utils.ToStringEx((int)pt) == style)
                {
                    print_style = Model.Enums.GetDescription(pt);
                    break;
                }
            }
            return print_style;
        }

        #endregion
        #endregion

        #region "窗体保存刷新操作"

        private void btnNew_Click(object sender, EventArgs e)
        {
            DoQuery();
            // The next free print number comes from BizCookroomManage.GetPrintNo and is shown in
            // txtPrintNo.
            print_no = MILELOR.Food.Printer.BLL.BizCookroomManage.GetPrintNo().printNo;
            txtPrintNo.Text = print_no;
            // isRefresh and isSelect on with isLoad off, so the next grid selection takes the
            // selected-row-only path and option changes repaint at once.
            isRefresh = true;
            isSelect = true;
            isAdd = false;
            isLoad = false;
            isSuccess = false;

            cmbSheetType.Enabled = true;
            // Setting index 0 raises cmbSheetType_SelectedIndexChanged when the index changes,
            // which resets the title, print_style and the type-dependent controls.
            cmbSheetType.SelectedIndex = 0;
            txtPrintName.Text = string.Empty;
            // printInfo becomes a new empty parameter object, so later delete and save calls work
            // on a new record rather than the last selected one.
            printInfo = new PrintModel.bi_printinfoParam();
        }

        private void btnDle_Click(object sender, EventArgs e)
        {
            // Deleting needs a loaded record with a non-blank print number.
            if (printInfo != null && !string.IsNullOrWhiteSpace(printInfo.print_no))
            {
                if (MessageBoxEx.ShowQuestion(string.Format("是否确定删除'{0}'打印格式？", printInfo.print_name)) == DialogResult.OK)
                {
                    try
                    {
                        // Inside this try, a non-numeric print_no makes the Convert.ToInt32 check
                        // below throw, and the catch reports it as a delete failure; only numbers
                        // above the value from IsDefaultPaint can be deleted.
                        MILELOR.Food.Printer.BLL.BizCookroomManage bizCookroom = new MILELOR.Food.Printer.BLL.BizCookroomManage();
                        BizResult biz = new BizResult();

                        //如果打印模版大于默认模版则删除
                        if (Convert.ToInt32(printInfo.print_no) > MILELOR.Food.Printer.BLL.BizCookroomManage.IsDefaultPaint())
                        {
                            // The local layout file name is built as name_width_lines.xml. For
                            // example, "Kitchen", 58mm and 30 lines gives "Kitchen_58_30.xml". It
                            // is taken from printInfo, as the save named it, not from the current
                            // controls.
                            string printName = Utils.ToStringEx(printInfo.print_name).Trim() + "_" + Utils.ToStringEx(printInfo.print_type) + "_" + Utils.ToStringEx(printInfo.print_len) + ".xml"; //打印名称
                            string path = Process.GetCurrentProcess().MainModule.FileName;
                            path = path.Substring(0, path.LastIndexOf("\\")) + "\\sheetstyle";
                            path = Path.Combine(path, printName);

                            biz = bizCookroom.DlePrintStyle(printInfo);
                            string msg = "删除失败!";
                            if (biz.bResult)
                            {
                                // The local file is deleted only after the server delete
                                // succeeds.
                                if (File.Exists(path))
                                    File.Delete(path);
                                msg = "删除成功";
                                // After a successful delete the form is reset to a new blank
                                // record through btnNew_Click.
                                btnNew_Click(sender, e);
                            }
                            else
                            {
                                msg = "删除失败,错误原因：" + biz.errMsg;
                            }
                            MessageBoxEx.Show(this, msg);
                        }
                        else
                        {
                            MessageBoxEx.Show("不可以删除默认打印模板！");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and shown with their message; the form stays on the
                        // current record.
                        Log.WriteLog(this.GetType(), ex);
                        MessageBoxEx.Show("删除失败,错误原因：" + ex.Message);
                    }
                }
            }
            else
            {
                MessageBoxEx.Show("请先选中，再进行删除！");
            }
        }

        private void butUpload_Click(object sender, EventArgs e)
        {
            ThreadUpload();
        }

        private void butDownload_Click(object sender, EventArgs e)
        {
            // The confirmation warns that a successful download replaces the local kitchen-ticket
            // formats.
            if (MessageBoxEx.ShowQuestion("是否确认下载？\n下载成功后将会自动替换本地配置厨打小票格式！") == System.Windows.Forms.DialogResult.OK)
            {
                ThreadDownload();
            }
        }

        private void ThreadUpload()
        {
            try
            {
                // finish is shared by the worker and the watchdog; clearing it first stops a true
                // value left by an earlier run from closing the new wait form at once.
                finish = false;
                // Declared before the watchdog lambda so the lambda captures the variable and sees
                // the worker thread assigned below.
                System.Threading.Thread threadQuery = null;
                System.Threading.Thread threadWait = new System.Threading.Thread(
                () =>
                {
                    startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmWait);
                            break;
                        }
                        // Once the elapsed-seconds check passes 15, the watchdog marshals to the
                        // UI thread to report the timeout, abort the worker, set finish and close
                        // the wait form; errors from Invoke are swallowed.
                        if ((DateTime.Now - startTime).Seconds > 15)//超过15秒
                        {
                            try
                            {
                                this.Invoke(new System.Threading.ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                    if (threadQuery != null)
                                    {
                                        try { threadQuery.Abort(); }
                                        catch { }
                                    }
                                    finish = true;
                                    CloseWait(frmWait);
                                }));
                            }
                            catch { }
                            // The watchdog ends after a timeout as well as after finish, so it
                            // reports at most one timeout per run.
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);//1秒进行一次判断
                    }
                });
                threadWait.IsBackground = true;
                threadWait.Start();

                // Both threads close the instance held in the frmWait field at the moment they
                // call CloseWait.
                frmWait = new FrmWait("");

                threadQuery = new System.Threading.Thread(() =>
                {                   
                    try
                    {
                        bool melive = true;
                        List<string> messageAll = new List<string>();
                        MILELOR.Food.Model.PrintModel.bi_printinfoParam query = new MILELOR.Food.Model.PrintModel.bi_printinfoParam();
                        query.softid = MILELOR.Food.Model.SysParam.softId;
                        // Fetches the local print styles of this softId; the QR styles are
                        // filtered out below.
                        var lstPrints = MILELOR.Food.Printer.BLL.BizCookroomManage.SelectPrintStyle(query);
                        if (lstPrints != null && lstPrints.Count > 0)
                        {
                            //排除二维码和前台二维码
                            lstPrints = lstPrints.FindAll(x => x.print_style != "14" &&
                                                               x.print_style != "24");
                        }

                        // With nothing to upload, the worker returns without a message; the
                        // finally block still sets finish and closes the wait form.
                        if (lstPrints == null || lstPrints.Count <= 0)
                            return;

                        foreach (var item in lstPrints)
                        {
                            // Each style is uploaded as a sys_config entry with type set to its
                            // style code, jh_no "-1" and content set to its print_text.
                            Model.LocalConfig.sys_config query_sys = new Model.LocalConfig.sys_config();
                            query_sys.type = item.print_style;
                            query_sys.jh_no = "-1";
                            query_sys.content = item.print_text;
                            Model.BizResult biz_upload = bizconfig.Upload(query_sys);
                            if (!biz_upload.bResult)
                            {
                                melive = false;
                                messageAll.Add(item.print_name);
                            }
                        }

                        // melive and messageAll change together, so the failed style names are
                        // listed, each followed by "\n\r".
                        if (!melive || messageAll.Count > 0)
                        {
                            string messages = "";
                            foreach (string s in messageAll)
                            {
                                messages += s + "\n\r";
                            }
                            MessageBoxEx.Show("以下小票格式上传失败：\n" + messages);
                        }
                        else
                            MessageBoxEx.Show("上传小票格式成功");
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("本地配置小票格式上传失败，失败原因：" + ex.Message);
                    }
                    finally
                    {
                        // Runs on success, failure and early return, so the wait form is always
                        // released and the watchdog stops.
                        finish = true;
                        CloseWait(frmWait);
                    }
                });
                threadQuery.IsBackground = true;
                threadQuery.Start();
                // ShowDialog blocks this handler until CloseWait closes the wait form.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                // Only errors from setting up the threads reach here; worker errors are handled
                // inside the worker.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void ThreadDownload()
        {
            try
            {
                // Uses the same worker and watchdog arrangement as ThreadUpload, with the shared
                // finish flag and a 15 second timeout.
                finish = false;
                System.Threading.Thread threadQuery = null;
                System.Threading.Thread threadWait = new System.Threading.Thread(
                () =>
                {
                    startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmWait);
                            break;
                        }
                        if ((DateTime.Now - startTime).Seconds > 15)//超过15秒
                        {
                            try
                            {
                                this.Invoke(new System.Threading.ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                    if (threadQuery != null)
                                    {
                                        try { threadQuery.Abort(); }
                                        catch { }
                                    }
                                    finish = true;
                                    CloseWait(frmWait);
                                }));
                            }
                            catch { }
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);//1秒进行一次判断
                    }
                });
                threadWait.IsBackground = true;
                threadWait.Start();

                frmWait = new FrmWait("");

                threadQuery = new System.Threading.Thread(() =>
                {
                    try
                    {
                        bool melive = true;
                        List<string> messageAll = new List<string>();
                        MILELOR.Food.Model.LocalConfig.sys_config query = new MILELOR.Food.Model.LocalConfig.sys_config();
                        // jh_no "-1" matches the value used on upload, so the entries stored by
                        // ThreadUpload are the ones asked for.
                        query.jh_no = "-1";
                        MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.LocalConfig.sys_config> lstPrint = bizconfig.Download(query);
                        // A failed or empty download result skips the loop. It is recorded as a
                        // failure, so the failure message is shown.
                        if (lstPrint != null && lstPrint.bResult && lstPrint.LstResult != null && lstPrint.LstResult.Count > 0)
                        {
                            MILELOR.Food.Model.PrintModel.bi_printinfoParam queryV = new MILELOR.Food.Model.PrintModel.bi_printinfoParam();
                            queryV.softid = MILELOR.Food.Model.SysParam.softId;
                            // The local styles are fetched once and matched to each downloaded
                            // item by style code.
                            var lstPrints = MILELOR.Food.Printer.BLL.BizCookroomManage.SelectPrintStyle(queryV);
                            foreach (var item in lstPrint.LstResult)
                            {
                                //排除二维码和前台二维码
                                if (item.type == "01" ||
                                    item.type == "14" ||
                                    item.type == "24")
                                    continue;

                                // An item with no local style of its type, or whose match has
                                // empty print_text, is skipped without counting as a failure.
                                var print = new MILELOR.Food.Model.PrintModel.bi_printinfoParam();
                                if (lstPrints != null && lstPrints.Count > 0)
                                    print = lstPrints.Find(x => x.print_style == item.type);
                                if (print != null && print.print_text.Length > 0)
                                {
                                    // Only print_text is replaced with the downloaded content; the
                                    // other fields of the local record are saved as they were.
                                    print.print_text = item.content;
                                    Model.BizResult biz = bizCookroom.SavePrintStyle(print);
                                    if (!biz.bResult)
                                    {
                                        melive = false;
                                        messageAll.Add(print.print_name);
                                    }
                                }
                            }
                        }
                        else
                            melive = false;

                        // Lists the names whose save failed; after a failed or empty download the
                        // list is empty, so only the heading is shown.
                        if (!melive || messageAll.Count > 0)
                        {
                            string messages = "";
                            foreach (string s in messageAll)
                            {
                                messages += s + "\n\r";
                            }
                            MessageBoxEx.Show("以下小票格式下载失败：\n" + messages);
                        }
                        else
                            MessageBoxEx.Show("下载小票格式成功");
                    }
                    catch (Exception ex)
                    {
                        // Download errors are logged and, like upload's, shown to the user.
                        Log.WriteLog(this.GetType(), "下载小票格式异常：" + ex);
                        MessageBoxEx.Show("下载小票格式失败，失败原因：" + ex.Message);
                    }
                    finally
                    {
                        // Always releases the wait form and stops the watchdog, whatever the
                        // outcome.
                        finish = true;
                        CloseWait(frmWait);
                    }
                });

                threadQuery.IsBackground = true;
                threadQuery.Start();
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "下载小票格式异常：" + ex);
            }
        }

        public void CloseWait(FrmWait frmwait)
        {
            // Closes frmwait on the thread that owns it: from another thread the close is posted
            // through this form's Invoke, on the UI thread it closes directly; exceptions are
            // logged, not thrown.
            try
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new System.Threading.ThreadStart(
                    () =>
                    {
                        if (frmwait != null)
                            frmwait.Close();
                    }));
                }
                else
                {
                    if (frmwait != null)
                        frmwait.Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #endregion

        private void txtSaleMemo_TextChanged(object sender, EventArgs e)
        {

        }

        private void grpDetail_Enter(object sender, EventArgs e)
        {

        }

        private void cbxFoodOrgPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();

            // cmbOrgPrice is usable only while the original-price box is checked.
            if (cbxFoodOrgPrice.Checked)
            {
                cmbOrgPrice.Enabled = true;
            }
            else
            {
                cmbOrgPrice.Enabled = false;
            }
        }

        private void cmbOrgPrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();
        }

        private void chkprintdetail_CheckedChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();
        }

        private void FrmStyleSet_SizeChanged(object sender, EventArgs e)
        {
            // Uses the bounds of the screen holding the form, not the form's own size, so resizing
            // the form never changes which layout applies.
            int height = Screen.FromControl(this).Bounds.Height;//获取该窗体所在的屏幕的分辨率
            int width = Screen.FromControl(this).Bounds.Width;//获取该窗体所在的屏幕的分辨率

            //分辨率较低,窗体高度改为建议最小高度
            if (height <= 600)
            {
                // Screens up to 600 pixels high get an 800x600 layout with narrow buttons packed
                // in rows, e.g. three 60 pixel buttons at x 3, 66 and 129 leave 3 pixel gaps.
                pnlShow.Height = 300;
                grpShow.Height = 450;
                pnlLeft.Width = 150;
                grpTitle.Height = 60;
                grpDetail.Height = 60;
                // Setting the form size here raises SizeChanged again; the second pass picks the
                // same layout, and ResizedFont keeps the fonts it set.
                this.Height = 600;
                this.Width = 800;
                // A new Font is created from the current family only when the size differs, so
                // repeated passes keep the fonts they set before.
                dgvList.Font = ResizedFont(dgvList.Font, 8);
                butUpload.Width = 70;
                butUpload.ForeFont = ResizedFont(butUpload.ForeFont, 6);
                butUpload.Location = new Point(3, butUpload.Location.Y);
                butDownload.Width = 70;
                butDownload.ForeFont = ResizedFont(butDownload.ForeFont, 6);
                butDownload.Location = new Point(78, butDownload.Location.Y);
                btnInport.Width = 80;
                btnInport.ForeFont = ResizedFont(btnInport.ForeFont, 6);
                btnInport.Location = new Point(3, btnInport.Location.Y);
                btnReset.Width = 80;
                btnReset.ForeFont = ResizedFont(btnReset.ForeFont, 6);
                btnReset.Location = new Point(86, btnReset.Location.Y);
                btnNew.Width = 60;
                btnNew.ForeFont = ResizedFont(btnNew.ForeFont, 6);
                btnNew.Location = new Point(3, btnNew.Location.Y);
                btnSave.Width = 60;
                btnSave.ForeFont = ResizedFont(btnSave.ForeFont, 6);
                btnSave.Location = new Point(66, btnSave.Location.Y);
                btnDle.Width = 60;
                btnDle.ForeFont = ResizedFont(btnDle.ForeFont, 6);
                btnDle.Location = new Point(129, btnDle.Location.Y);
            }
            else if (height > 600 && height <= 800)
            {
                // Screens from 601 to 800 pixels high get a 1024x800 layout; only the upload and
                // download buttons are resized here.
                pnlShow.Height = 300;
                grpShow.Height = 450;
                pnlLeft.Width = 250;
                grpTitle.Height = 120;
                grpDetail.Height = 120;
                this.Height = 800;
                this.Width = 1024;
                dgvList.Font = ResizedFont(dgvList.Font, 9);
                butUpload.Width = 80;
                butUpload.ForeFont = ResizedFont(butUpload.ForeFont, 6);
                butUpload.Location = new Point(3, butUpload.Location.Y);
                butDownload.Width = 80;
                butDownload.ForeFont = ResizedFont(butDownload.ForeFont, 6);
            }
            else
            {
                // Taller screens get larger panels; the form size, fonts and button layout are
                // left as they are.
                pnlShow.Height = 596;
                grpShow.Height = 835;
                pnlLeft.Width = 303;
                grpTitle.Height = 242;
                grpDetail.Height = 242;
            }
        }

        private static Font ResizedFont(Font font, float size)
        {
            // new Font(FontFamily, float) makes a Regular font measured in points, so only a font
            // already matching all three is reused; a bold or pixel-sized font is replaced by a
            // Regular point font of the same family.
            if (font.Size == size && font.Style == FontStyle.Regular && font.Unit == GraphicsUnit.Point)
            {
                return font;
            }
            return new Font(font.FontFamily, size);
        }

        private void chkitemNameNoLinefeed_CheckedChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                pnlShow.Refresh();
        }

        private void cmbPrintRule_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPrintName_TextChanged(object sender, EventArgs e)
        {

        }

        private void txthc_no_TextChanged(object sender, EventArgs e)
        {

        }

        private void txthcflow_id_TextChanged(object sender, EventArgs e)
        {

        }

        private void pnlItemTaseFontSize_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cboTaseFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Taste font size changes repaint the preview under the same isRefresh gate as the
            // other options.
            if (isRefresh)
                pnlShow.Refresh();

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, then lets
            // the base form release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
