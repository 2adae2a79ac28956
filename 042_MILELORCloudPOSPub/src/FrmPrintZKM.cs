/*
 * Looks up discount codes for a store and date range from a remote service and lists them in a
 * grid with checkboxes. The checked codes can then be sent to a local label-print service for
 * printing or preview. Load reads Config.xml into setupSet. Shown fills the store list on a
 * background task and binds the template list from the Print\PrintZKMModel folder. A search runs
 * the query on one thread while a watcher thread polls the shared finish flag and closes the modal
 * wait dialog when the query ends or 60 seconds pass. Each row keeps its zkmResult in a hidden
 * column, which GetData turns into print records for PrintPrintData to post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmPrintZKM : FrmBaseNew
    {
        /// <summary>
        /// Remote discount-code calls: GetLst for the search and UpdatePrintNum after a successful
        /// print.
        /// </summary>
        BizZKM bizZKM = new BizZKM();
        /// <summary>
        /// Used to list stores for the combo box and to turn each row's branch number into a
        /// display name, both in the grid and in the print records.
        /// </summary>
        BizBranchInfo bizBranchInfo = new BizBranchInfo();
        /// <summary>
        /// Looks up item names for rows that are not category based, in the grid and in GetData.
        /// </summary>
        BizItemInfo bizItemInfo = new BizItemInfo();
        BizSale bizSale = new BizSale();
        /// <summary>
        /// Wait dialog for the current search; it is assigned before the query thread starts and
        /// read by the watcher thread when it calls CloseWait.
        /// </summary>
        private FrmWait frmwait = null;
        /// <summary>
        /// Print settings: loaded from Config.xml in Load, replaced when the template designer
        /// raises GetSetupSet, and saved in FormClosing. The printer name, port and saved template
        /// name are all read from its setupPrintSet.
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// Shared by btnSeach_Click, the query thread and the watcher thread. It is reset to false
        /// before a search, set true by QueryZKMInfo's finally block or by the watcher on timeout,
        /// and polled once a second by the watcher.
        /// </summary>
        private bool finish = false;


        public FrmPrintZKM()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after Load, so setupSet already exists when BindNewBarModel reads the saved
        /// template name. The store list is loaded on a thread-pool task, and every change to
        /// cboBranchJG goes back to the UI thread through SetCboValue or Invoke. BindNewBarModel
        /// runs on the UI thread without waiting for that task.
        /// </summary>
        private void FrmPrintZKM_Shown(object sender, EventArgs e)
        {
            CboClear(cboBranchJG);

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // GetLst may return null or an empty list; the null-conditional count check skips
                // filling in both cases, which leaves the combo empty. Only branches whose number
                // has exactly four characters are kept.
                List<bi_branch> pp = bizBranchInfo.GetLst(SysPara.softid);
                if (pp?.Count > 0)
                {
                    //加工场
                    pp = pp.FindAll(p => p.branch_no.Length == 4);

                    // Branch number "0000" sees every kept branch. Any other store sees only its
                    // own entry, and nothing is added if its number is not in the filtered list.
                    if (SysPara.BranchNo == "0000")
                    {
                        foreach (var item in pp)
                        {
                            // Entries have the form "[branch_no]branch_name"; btnSeach_Click
                            // relies on this shape to cut the number back out from between the
                            // brackets.
                            string actt = "[" + item.branch_no + "]" + item.branch_name;
                            SetCboValue(cboBranchJG, actt);
                        }
                    }
                    else
                    {
                        bi_branch item = pp.Find(p => p.branch_no == SysPara.BranchNo);
                        if (item != null)
                        {
                            string atName = "[" + item.branch_no + "]" + item.branch_name;
                            SetCboValue(cboBranchJG, atName);
                        }
                    }

                    // Finds the index of the first entry whose text starts with "[" +
                    // SysPara.BranchNo + "]". If none matches, i ends equal to Items.Count, so no
                    // entry is selected and a search falls back to SysPara.BranchNo.
                    cboBranchJG.Invoke(new ThreadStart(() =>
                    {
                        int i = 0;
                        foreach (string item in cboBranchJG.Items)
                        {
                            if (item.StartsWith("[" + SysPara.BranchNo + "]")) break;
                            i++;
                        }
                        // SelectedIndex is set on the UI thread, like the Items.Add calls above.
                        if (i < cboBranchJG.Items.Count) cboBranchJG.SelectedIndex = i;
                    }));
                }
            });

            BindNewBarModel();
        }

        /// <summary>
        /// If Config.xml yields no object, a fresh SetupSet is used. The two null checks make sure
        /// setupPrintSet is non-null, because the print buttons, BindNewBarModel and FormClosing
        /// dereference it without checking.
        /// </summary>
        private void FrmPrintZKM_Load(object sender, EventArgs e)
        {
            //载入配置文件
            setupSet = MILELOR.Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");
            if (setupSet == null) setupSet = new SetupSet();
            if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
        }

        /// <summary>
        /// Clears the grid and the select-all box, checks connectivity and builds zkmParam. It then
        /// blocks in a modal wait dialog while two background threads run: the query thread calls
        /// QueryZKMInfo, and the watcher closes the dialog once finish turns true or 60 seconds
        /// pass.
        /// </summary>
        private void btnSeach_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecking here fires chkAll_CheckedChanged, which loops over the rows still in
                // the grid before DGVClear empties it.
                chkAll.Checked = false;
                DGVClear(DGV);

                // No query is sent when the network flag is off or the lost-network flag is on.
                if (!MILELOR.Cloud.POS.Model.SysPara.Net || MILELOR.Cloud.POS.Model.SysPara.LostNet)
                {
                    MessageBoxEx.Show(this, "服务处于离线模式,无法查找折扣码", "", false);
                    return;
                }
                //加工场
                string branch_no = MILELOR.Utility.Utils.ToStringEx(cboBranchJG.Text, true);
                // Example: "[0012]East" gives IndexOf(']') = 5, so Substring(1, 4) returns "0012".
                // An empty selection uses SysPara.BranchNo instead.
                if (branch_no != "")
                {
                    branch_no = branch_no.Substring(1, branch_no.IndexOf(']') - 1);
                }
                else
                {
                    branch_no = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
                }

                // Must be reset before the watcher starts. Otherwise a true left over from the
                // previous search would make the watcher abort and close the new dialog on its
                // first check.
                finish = false;

                zkmParam param = new zkmParam();
                param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                param.branch_no = branch_no;
                // Both bounds take only the picked calendar day, each with the time 00:00:00; the
                // time part of the pickers is dropped.
                param.start_date = dtp1.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                param.end_date = dtp2.Value.ToString("yyyy-MM-dd") + " 00:00:00";

                // A blank sheet number or code leaves that field unset on the parameter, so the
                // query is not narrowed by it.
                if (txtSheetNo.Text.Trim() != "") param.sheet_no = txtSheetNo.Text.Trim();
                if (txtzkCode.Text.Trim() != "") param.zkm = txtzkCode.Text.Trim();

                Thread threadQuery = null;
                // Each pass checks finish, then the elapsed time, then sleeps one second. A
                // finished query is therefore noticed within about a second, and the timeout fires
                // after 60 to 61 seconds.
                Thread thWaite = new Thread(new ThreadStart(() =>
                {
                    DateTime dtm = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            if (threadQuery != null)
                            {
                                try
                                {
                                    // Exceptions from Abort are swallowed so that CloseWait still
                                    // runs and the watcher returns.
                                    threadQuery.Abort();
                                }
                                catch { }
                            }

                            CloseWait(frmwait);
                            return;
                        }

                        // Timeout path: shows the message from this background thread, aborts the
                        // query thread, sets finish and closes the wait dialog, which lets
                        // ShowDialog below return.
                        if ((DateTime.Now - dtm).TotalSeconds > 60)
                        {
                            try
                            {
                                MessageBoxEx.Show(this, "查询折扣码信息超时,请检查网络状况。", "", false);
                                if (threadQuery != null)
                                {
                                    try
                                    {
                                        threadQuery.Abort();
                                    }
                                    catch { }
                                }
                                finish = true;
                                CloseWait(frmwait);
                            }
                            catch { }
                            return;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }));
                thWaite.IsBackground = true;
                thWaite.Start();

                // Created after the watcher starts but before the query thread. frmwait therefore
                // already points at this dialog by the time finish can turn true and the watcher
                // calls CloseWait.
                frmwait = new FrmWait("加载中，请稍等...");

                // This handler runs on the UI thread, so Invoke runs the delegate straight away.
                // threadQuery is therefore assigned before ShowDialog blocks, which lets the
                // watcher abort it.
                Invoke(new ThreadStart(delegate()
                {
                    threadQuery = new Thread(new ThreadStart(() =>
                    {
                        QueryZKMInfo(param);
                    }));
                    threadQuery.IsBackground = true;
                    threadQuery.Start();
                }));

                // ShowDialog blocks this handler until CloseWait closes the dialog from the
                // watcher thread.
                if (frmwait != null && !frmwait.IsDisposed)
                {
                    frmwait.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, ex.Message, "", false);
            }
        }

        /// <summary>
        /// Runs on the query thread. The answer is wrapped twice: the outer Result's oResult is
        /// serialized to a string and parsed as an inner Result, whose oResult is parsed again as
        /// the zkmResult list. Errors appear as messages, and the finally block sets finish on
        /// success, failure or exception so the watcher closes the dialog.
        /// </summary>
        private void QueryZKMInfo(zkmParam param)
        {
            try
            {
                Result rr = bizZKM.GetLst(param);
                if (rr != null)
                {
                    Result rst = rr.oResult.ToStringEx().ToObject<Result>();
                    if (rst.bResult)
                    {
                        // Checking the box here runs chkAll_CheckedChanged while the grid is still
                        // empty. AddDGV then checks each new row itself, so the box and the rows
                        // agree.
                        UIHelper.SetChecked(chkAll, true);

                        List<zkmResult> model = (rst.oResult.ToStringEx()).ToObject<List<zkmResult>>();
                        // A null or empty list leaves the grid empty without any message.
                        if (model?.Count > 0)
                        {
                            AddDGV(DGV, model);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, rst.errMsg, "", false);
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "发生未知错误", "", false);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, ex.Message, "", false);
            }
            finally
            {
                finish = true;
            }
        }

        /// <summary>
        /// Called from the query thread, so it re-invokes itself on the UI thread and adds one row
        /// per zkmResult there.
        /// </summary>
        private void AddDGV(DataGridView dgv, List<zkmResult> data)
        {
            if (dgv.InvokeRequired)
            {
                dgv.Invoke(new ThreadStart(() => { AddDGV(dgv, data); }));
            }
            else
            {
                try
                {
                    bi_item item = null;
                    foreach (zkmResult res in data)
                    {
                        int n = dgv.Rows.Add();
                        // Every new row starts checked, matching chkAll, which QueryZKMInfo has
                        // just checked.
                        dgv.Rows[n].Cells["Col_cbo"].Value = true;
                        dgv.Rows[n].Cells["Col_SheetNo"].Value = res.sheet_no;
                        // One branch lookup per row; if the branch is not found, the cell is left
                        // null.
                        dgv.Rows[n].Cells["Col_branch_no"].Value = bizBranchInfo.GetSingle(SysPara.softid, res.branch_no)?.branch_name;
                        dgv.Rows[n].Cells["Col_zk_barcode"].Value = res.zk_barcode;

                        // The hidden item column holds the zkmResult object itself. GetData reads
                        // it back to build print records, so the visible cells serve only for
                        // display.
                        dgv.Rows[n].Cells["item"].Value = res;
                        // clsbrand_flag "1" means by category, and any other value, including
                        // null, means by item; GetData repeats the same rule.
                        dgv.Rows[n].Cells["Col_clsbrand_type"].Value = (res.clsbrand_flag == "1" ? "按类别" : "按商品");
                        if (res.clsbrand_flag == "1")//按类别
                        {
                            // A category row with a blank clsbrand_no leaves the number and name
                            // cells empty.
                            if (Utils.ToStringEx(res.clsbrand_no, true) != "")
                            {
                                dgv.Rows[n].Cells["col_name"].Value = BizCommon.GetClsName(res.clsbrand_no);
                                dgv.Rows[n].Cells["col_no"].Value = res.clsbrand_no;
                            }
                        }
                        else
                        {
                            // Item rows look the item up by item_id; if no item is found, both
                            // cells stay empty.
                            item = bizItemInfo.GetItemInfoItemId(Utils.ToStringEx(res.item_id));
                            if (item != null)
                            {
                                dgv.Rows[n].Cells["col_name"].Value = item.item_name;
                                dgv.Rows[n].Cells["col_no"].Value = Utils.ToStringEx(res.item_id);
                            }
                        }
                        // prc_zk "1" is shown as a discount and any other value as a special
                        // price; the rate is copied unchanged.
                        dgv.Rows[n].Cells["Col_prc_zk"].Value = (res.prc_zk == "1" ? "按折扣" : "按特价");
                        dgv.Rows[n].Cells["Col_prc_zkrate"].Value = res.prc_zkrate;
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops adding further rows; the rows already added stay, and the
                    // error is only logged.
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        private void DGVClear(DataGridView dgv)
        {
            // Marshals to the UI thread when needed before clearing every row.
            if (dgv.InvokeRequired)
            {
                dgv.Invoke(new ThreadStart(() => { DGVClear(dgv); }));
            }
            else
            {
                dgv.Rows.Clear();
            }
        }

        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks, where RowIndex is -1, are ignored; otherwise the current
            // cell's text goes to the clipboard, and any clipboard error is swallowed.
            if (e.RowIndex < 0) return;
            try
            {
                Clipboard.SetText(DGV.CurrentCell?.Value.ToStringEx());
            }
            catch { } 
        }

        /// <summary>
        /// 清除combox值
        /// </summary>
        /// <param name="cbo"></param>
        private void CboClear(ComboBox cbo)
        {
            // Same invoke-if-needed pattern as DGVClear, so it can be called from either the UI
            // thread or a worker.
            if (cbo.InvokeRequired)
            {
                cbo.Invoke(new ThreadStart(() => { CboClear(cbo); }));
            }
            else
            {
                cbo.Items.Clear();
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="cbo"></param>
        /// <param name="value"></param>
        private void SetCboValue(ComboBox cbo, string value)
        {
            // Called from the background task in FrmPrintZKM_Shown. Each Add runs synchronously on
            // the UI thread through Invoke, so entries keep the order of the loop.
            if (cbo.InvokeRequired)
            {
                cbo.Invoke(new ThreadStart(() => { SetCboValue(cbo, value); }));
            }
            else
            {
                cbo.Items.Add(value);
            }
        }

        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(MILELOR.Cloud.POS.ControlEx.FrmWait frmwait)
        {
            // Called from the watcher thread. A null dialog is ignored, and errors from FormClose
            // are logged rather than thrown, so the watcher always reaches its return.
            if (frmwait == null) return;
            try
            {
                frmwait.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Checks in order that at least one row is checked, a label printer name is set, a
        /// template is chosen and its file exists, stopping with a message at the first failure. It
        /// then makes sure the print service from this program's folder is running and sends the
        /// records with PrintType "0". On success, the else branch reports every printed zk_barcode
        /// through UpdatePrintNum.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                List<ZkmPrintModel> data = GetData();
                int n = data.Count;
                if (n == 0)
                {
                    MessageBoxEx.Show("没有选择任何行", "", false);
                    return;
                }

                // Only the printer name is checked here; PrintPrintData reads the port without
                // checking it.
                string printName = setupSet.setupPrintSet.LabPrintName;
                string modelName = cboModel.Text;
                if (string.IsNullOrEmpty(printName))
                {
                    MessageBoxEx.Show("没有选择打印机", "", false);
                    return;
                }

                if (string.IsNullOrEmpty(modelName))
                {
                    MessageBoxEx.Show("没有选择模版", "", false);
                    return;
                }

                string appPath = MILELOR.Utility.CurProc.AppDir;
                // cboModel.Text is joined to the Print\PrintZKMModel folder exactly as it stands,
                // so the check passes only if a file of exactly that name exists there.
                string filepath = System.IO.Path.Combine(appPath, "Print", "PrintZKMModel", modelName);
                if (!System.IO.File.Exists(filepath))
                {
                    MessageBoxEx.Show("模版文件没有找到！", "", false);
                    return;
                }

                RestartPrint();

                string errMsg = string.Empty;
                bool bret = PrintPrintData(data, "0", ref errMsg);
                // A non-empty errMsg counts as failure even when bret is true. A false bret with
                // an empty errMsg still shows the failure message, with nothing after the colon.
                if (!string.IsNullOrEmpty(errMsg) || !bret)
                {
                    MessageBoxEx.Show("打印失败:" + errMsg, "", false);
                }
                else
                {
                    //记录打印次数
                    bizZKM.UpdatePrintNum(data.Select(p => p.zk_barcode).ToList());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the user sees no message.
                Log.WriteLog(typeof(FrmPrintZKM), ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 开启打印进程
        /// </summary>
        private void StartPrint()
        {
            // Launches the print service executable from the Print folder beside the running
            // program. If that file is missing, nothing is started and no message is shown.
            string exePath = string.Empty;
            try
            {
                exePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                if (System.IO.File.Exists(exePath))
                    System.Diagnostics.Process.Start(exePath);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        /// <summary>
        /// 重启打印程序，确保程序调用的打印程序是目录中的版本
        /// </summary>
        private void RestartPrint()
        {
            try
            {
                // There are three cases. With no running copy, one is started. With any running
                // copy whose module path differs from the Print folder copy, every copy by that
                // name is killed and the folder copy is started. With every running copy already
                // at that exact path, nothing changes.
                System.Diagnostics.Process[] pPros = System.Diagnostics.Process.GetProcessesByName("bwWebDriveSrv");
                if (pPros == null)
                {
                    StartPrint();
                }
                else if (pPros.Length != 0)
                {
                    string exePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                    foreach (System.Diagnostics.Process pp in pPros)
                    {
                        // The comparison is an exact, case-sensitive string match. If reading a
                        // process's module path throws, the catch logs it and no copy is started
                        // or stopped after that point.
                        string exePath2 = pp.MainModule.FileName;
                        if (exePath != exePath2)
                        {
                            // Any running copy is stopped and the one from this program's Print
                            // folder is started.
                            KillPro("bwWebDriveSrv");
                            StartPrint();
                            break;
                        }
                    }
                }
                else
                {
                    // Reached when the process array is empty.
                    StartPrint();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        /// <summary>
        /// 杀死进程
        /// </summary>
        /// <param name="proname">程序名称</param>
        private void KillPro(string proname)
        {
            // Scans every process and kills each one whose name equals proname exactly, waiting
            // for each to exit. It then pauses one second before returning, so StartPrint runs
            // only after that pause. An exception from any process stops the loop and is logged.
            try
            {
                System.Diagnostics.Process[] pPros = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process pp in pPros)
                {
                    if (pp.ProcessName == proname)
                    {
                        pp.Kill();
                        pp.WaitForExit();
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        /// <summary>
        /// Same checks and service restart as btnPrint_Click, but it sends PrintType "1" and
        /// reports no print counts on success.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                List<ZkmPrintModel> data = GetData();
                int n = data.Count;
                if (n == 0)
                {
                    MessageBoxEx.Show("没有选择任何行", "", false);
                    return;
                }

                string printName = setupSet.setupPrintSet.LabPrintName;

                string modelName = cboModel.Text;
                if (string.IsNullOrEmpty(printName))
                {
                    MessageBoxEx.Show("没有选择打印机", "", false);
                    return;
                }

                if (string.IsNullOrEmpty(modelName))
                {
                    MessageBoxEx.Show("没有选择模版", "", false);
                    return;
                }

                string appPath = MILELOR.Utility.CurProc.AppDir;
                string filepath = System.IO.Path.Combine(appPath, "Print", "PrintZKMModel", modelName);
                if (!System.IO.File.Exists(filepath))
                {
                    MessageBoxEx.Show("模版文件没有找到！", "", false);
                    return;
                }

                RestartPrint();

                string errMsg = string.Empty;
                bool bret = PrintPrintData(data, "1", ref errMsg);
                if (!string.IsNullOrEmpty(errMsg) || !bret)
                {
                    MessageBoxEx.Show("打印预览失败:" + errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintZKM), ex);
            }
            finally
            {
            }
        }

        private bool PrintPrintData(List<ZkmPrintModel> data, string PrintType, ref string errMsg)
        {
            StringBuilder sb = new StringBuilder();
            bool ret = false;
            try
            {
                
                string appPath = MILELOR.Utility.CurProc.AppDir;
                string path = System.IO.Path.Combine(appPath, "Print", "PrintZKMModel");

                // Creates the template folder if it is missing; a freshly created folder holds no
                // template, so content stays empty below.
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                string name = cboModel.Text;
                string content = string.Empty;
                // A blank template name returns false with errMsg left untouched, which the
                // callers show as a failure with no detail.
                if (string.IsNullOrWhiteSpace(name))
                    return ret;

                string filepath = System.IO.Path.Combine(path, name);
                // Only the first line of the template file is read, so a template is taken as a
                // single line; a missing file sends an empty template.
                if (System.IO.File.Exists(filepath))
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(filepath);
                    content = sr.ReadLine();
                    sr.Close();
                }

                string port = setupSet.setupPrintSet.LabPrintPort;
                string url = "http://127.0.0.1:" + port + "/";
                string printName = setupSet.setupPrintSet.LabPrintName;

                StringBuilder sb2 = new StringBuilder();
                sb2.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sb2.Append("<bwWebDriveSrv>");
                sb2.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sb2.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sb2.Append("<CmmdTxt>");
                // The template is inserted without XML escaping, so a template containing '<'
                // or '&' changes the document. Text record values are escaped below.
                sb2.AppendFormat("<CDATAText>{0}</CDATAText>", content);
                // PrintType is passed through from the callers ("0" from the print button, "1"
                // from preview), and the printer name is XML-escaped for the attribute.
                sb2.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='折扣码' >", PrintType, System.Security.SecurityElement.Escape(printName));

                BizCommon bll = new BizCommon();

                try
                {
                    #region 把数据拼成打印的xml格式
                    // The element with this name wraps both the field definitions and the records.
                    string dsName = "PrintZkm";

                    sb2.AppendFormat("<{0}>", dsName);
                    {
                        #region 1.输出打印字段的定义
                        // Fields define columns by position, and each Record below must emit its
                        // Value elements in the same order, with 17 entries in both lists. Adding
                        // or moving a field therefore means changing both places together.
                        sb2.Append("<Fields>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "sheet_no");
                        sb2.AppendFormat("<CName>{0}</CName>", "促销单号");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "sheet_sort");
                        sb2.AppendFormat("<CName>{0}</CName>", "序号");
                        // sheet_sort, prc_zkrate, zk_qty and use_qty are declared decimal; every
                        // other field is a string.
                        sb2.AppendFormat("<DataType>{0}</DataType>", "decimal");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "branch_name");
                        sb2.AppendFormat("<CName>{0}</CName>", "促销机构");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "clsbrand_flag");
                        sb2.AppendFormat("<CName>{0}</CName>", "促销方式");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "cls_no");
                        sb2.AppendFormat("<CName>{0}</CName>", "编号");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "cls_name");
                        sb2.AppendFormat("<CName>{0}</CName>", "名称");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "start_date");
                        sb2.AppendFormat("<CName>{0}</CName>", "开始日期");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "end_date");
                        sb2.AppendFormat("<CName>{0}</CName>", "结束日期");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "prc_zk");
                        sb2.AppendFormat("<CName>{0}</CName>", "折扣类型");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "prc_zkrate");
                        sb2.AppendFormat("<CName>{0}</CName>", "折扣值");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "decimal");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "zk_qty");
                        sb2.AppendFormat("<CName>{0}</CName>", "折扣码数量");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "decimal");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "use_qty");
                        sb2.AppendFormat("<CName>{0}</CName>", "已用数量");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "decimal");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "is_auto");
                        sb2.AppendFormat("<CName>{0}</CName>", "启动核销");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "is_upzk");
                        sb2.AppendFormat("<CName>{0}</CName>", "启用折上折");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "zkm_no");
                        sb2.AppendFormat("<CName>{0}</CName>", "折扣码序列号");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "zk_barcode");
                        sb2.AppendFormat("<CName>{0}</CName>", "折扣码");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("<Field>");
                        sb2.AppendFormat("<EName>{0}</EName>", "m_memo");
                        sb2.AppendFormat("<CName>{0}</CName>", "备注");
                        sb2.AppendFormat("<DataType>{0}</DataType>", "string");
                        sb2.Append("</Field>");

                        sb2.Append("</Fields>");
                        #endregion

                        #region 2.把打印内容依次输出
                        // A null or empty data list still yields an empty Records element.
                        sb2.Append("<Records>");
                        if (data?.Count > 0)
                        {
                            foreach (ZkmPrintModel item in data)
                            {
                                sb2.Append("<Record>");
                                // Only branch_name, cls_no, cls_name and m_memo go through
                                // SecurityElement.Escape; the other values are inserted as their
                                // plain formatted text.
                                sb2.AppendFormat("<Value>{0}</Value>", item.sheet_no);
                                sb2.AppendFormat("<Value>{0}</Value>", item.sheet_sort);
                                sb2.AppendFormat("<Value>{0}</Value>", System.Security.SecurityElement.Escape(item.branch_name));
                                sb2.AppendFormat("<Value>{0}</Value>", item.clsbrand_flag);
                                sb2.AppendFormat("<Value>{0}</Value>", System.Security.SecurityElement.Escape(item.cls_no));
                                sb2.AppendFormat("<Value>{0}</Value>", System.Security.SecurityElement.Escape(item.cls_name));
                                sb2.AppendFormat("<Value>{0}</Value>", item.start_date);
                                sb2.AppendFormat("<Value>{0}</Value>", item.end_date);
                                sb2.AppendFormat("<Value>{0}</Value>", item.prc_zk);
                                sb2.AppendFormat("<Value>{0}</Value>", item.prc_zkrate);
                                sb2.AppendFormat("<Value>{0}</Value>", item.zk_qty);
                                sb2.AppendFormat("<Value>{0}</Value>", item.use_qty);
                                sb2.AppendFormat("<Value>{0}</Value>", item.is_auto);
                                sb2.AppendFormat("<Value>{0}</Value>", item.is_upzk);
                                sb2.AppendFormat("<Value>{0}</Value>", item.zkm_no);
                                sb2.AppendFormat("<Value>{0}</Value>", item.zk_barcode);
                                sb2.AppendFormat("<Value>{0}</Value>", System.Security.SecurityElement.Escape(Convert.ToString(item.m_memo)));
                                sb2.Append("</Record>");
                            }
                        }
                        sb2.Append("</Records>");
                        #endregion
                    }

                    sb2.AppendFormat("</{0}>", dsName);
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure while building the dataset returns false with the exception
                    // message, before anything is posted.
                    Log.WriteLog(typeof(FrmPrintZKM), ex);
                    errMsg = ex.Message;
                    return false;
                }

                sb2.Append("</Dataset>");
                sb2.Append("</CmmdTxt>");
                sb2.Append("</CmmdInfo>");
                sb2.Append("</WebCommand>");
                sb2.Append("</bwWebDriveSrv>");
                #region

                StringBuilder sb3 = new StringBuilder();
                // Each UTF-8 byte becomes "%" plus two lowercase hex digits, so 0x0A is sent as
                // "%0a" and 0xE6 as "%e6". The whole XML is sent as one form field this way.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sb2.ToString());
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb3.Append("%" + bytes[i].ToString("x2"));
                }

                #endregion
                // The form body is "param=" plus the encoded XML plus "&respon_type=json", and
                // Int32.MaxValue is passed as the last argument of Post.Sender.
                string strReturn = Post.Sender(url, "param=" + sb3.ToString() + "&respon_type=json", System.Int32.MaxValue);
                // An empty or whitespace-only reply counts as failure with its own message.
                if (string.IsNullOrWhiteSpace(strReturn))
                {
                    ret = false;
                    errMsg = "套打服务器无返回信息";
                    return ret;
                }
                // The reply is parsed into PrintModel, and its boolReturn becomes the method's
                // result.
                PrintModel model = strReturn.ToObject<PrintModel>();
                ret = model.boolReturn;
            }
            catch (System.Net.WebException)
            {
                // A WebException, such as nothing listening on the port, maps to the connection
                // message and is not logged.
                ret = false;
                errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintZKM), ex);
                errMsg = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Turns each checked grid row into a ZkmPrintModel, reading the zkmResult kept in the
        /// hidden item column and converting codes to display text. Rows with a null or false
        /// checkbox, or with no stored item, are skipped, and an empty grid returns an empty list.
        /// </summary>
        public List<ZkmPrintModel> GetData()
        {
            List<ZkmPrintModel> data = new List<ZkmPrintModel>();
            try
            {
                if (DGV.Rows.Count > 0)
                {
                    for (int i = 0; i < DGV.Rows.Count; i++)
                    {
                        // The checkbox value is cast to bool, so a non-bool value throws; the
                        // catch logs it and returns the rows collected up to that point.
                        if (DGV.Rows[i].Cells["Col_cbo"].Value != null && (bool)DGV.Rows[i].Cells["Col_cbo"].Value && DGV.Rows[i].Cells["item"].Value != null)
                        {
                            zkmResult model = (zkmResult)DGV.Rows[i].Cells["item"].Value;
                            if (model != null)
                            {
                                string branch_no = string.Empty;
                                string branch_name = string.Empty;
                                string cls_no = string.Empty;
                                string cls_name = string.Empty;
                                string item_name = string.Empty;
                                // A blank branch_no or "*" prints the fixed label "不限" as the
                                // branch name and keeps the raw branch_no. Otherwise the name
                                // comes from a lookup and is null if the branch is not found.
                                if (Utils.ToStringEx(model.branch_no, true) != "" && Utils.ToStringEx(model.branch_no, true) != "*")
                                {
                                    branch_no = model.branch_no;
                                    branch_name = bizBranchInfo.GetSingle(SysPara.softid, model.branch_no)?.branch_name;
                                }
                                else
                                {
                                    branch_no = model.branch_no;
                                    branch_name = "不限";
                                }
                                // Category rows need a non-blank clsbrand_no. Otherwise, and for
                                // item rows, an item is looked up only when item_id is above zero,
                                // so a category row with a blank number and item_id 0 gets empty
                                // cls_no and cls_name. Unlike the grid, cls_no here comes from the
                                // found item's item_id.
                                if (model.clsbrand_flag == "1" && Utils.ToStringEx(model.clsbrand_no, true) != "")//按类别
                                {
                                    cls_no = model.clsbrand_no;
                                    cls_name = BizCommon.GetClsName(model.clsbrand_no);
                                }
                                else if (model.item_id > 0)
                                {
                                    bi_item item = bizItemInfo.GetItemInfoItemId(Utils.ToStringEx(model.item_id));
                                    if (item != null)
                                    {
                                        cls_name = item.item_name;
                                        cls_no = Utils.ToStringEx(item.item_id);
                                    }
                                }
                                // clsbrand_flag, prc_zk, is_auto and is_upzk each map "1" to the
                                // first text and any other value to the second. item_name stays
                                // empty, and zk_qty is cast to decimal.
                                data.Add(new ZkmPrintModel()
                                {
                                    sheet_no = model.sheet_no,
                                    sheet_sort = model.sheet_sort,
                                    branch_no = branch_no,
                                    branch_name = branch_name,
                                    clsbrand_flag = (model.clsbrand_flag == "1" ? "按类别" : "按商品"),
                                    cls_no = cls_no,
                                    cls_name = cls_name,
                                    item_name = item_name,
                                    start_date = model.start_date,
                                    end_date = model.end_date,
                                    prc_zk = (model.prc_zk == "1" ? "按折扣" : "按特价"),
                                    prc_zkrate = model.prc_zkrate,
                                    zk_qty = (decimal)model.zk_qty,
                                    use_qty = model.use_qty,
                                    is_auto = (model.is_auto == "1" ? "是" : "否"),
                                    is_upzk = (model.is_upzk == "1" ? "是" : "否"),
                                    zkm_no = model.zkm_no,
                                    zk_barcode = model.zk_barcode,
                                    m_memo = model.m_memo
                                });
                            }
                        }
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintZKM), ex);
                return data;
            }
        }

        /// <summary>
        /// Drops TopMost so the designer dialog can appear above this form, and subscribes to
        /// GetSetupSet so that settings changed there replace setupSet and refresh the template
        /// list. TopMost is restored only when the dialog returns OK, while the finally block shows
        /// this form again in every case.
        /// </summary>
        private void btnDesignModel_Click(object sender, EventArgs e)
        {
            try
            {
                this.TopMost = false;
                FrmDesignZKM frm = new FrmDesignZKM(setupSet);
                frm.GetSetupSet += new Action<SetupSet>(frm_GetSetupSet);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.TopMost = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintZKM), ex);
            }
            finally
            {
                this.Show();
            }
        }

        /// <summary>
        /// Replaces this form's settings with the designer's object, so later prints and the save
        /// in FormClosing use it, then rebinds the template list to pick up new or renamed files.
        /// </summary>
        private void frm_GetSetupSet(SetupSet setup_Set)
        {
            setupSet = setup_Set;
            BindNewBarModel();
        }

        /// <summary>
        /// Rebuilds the template combo from the file names in Print\PrintZKMModel, then selects the
        /// entry whose text equals setupPrintSet.ZkmModelName. If none matches, the combo keeps its
        /// default selection.
        /// </summary>
        private void BindNewBarModel()
        {
            PrintModel model = null;
            List<PrintModel> data = new List<PrintModel>();
            try
            {
                cboModel.DataSource = null;
                string appPath = MILELOR.Utility.CurProc.AppDir;
                string path = System.IO.Path.Combine(appPath, "Print", "PrintZKMModel");

                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                    cboModel.Items.Add("默认模板");
                }

                if (System.IO.Directory.Exists(path))
                {
                    string[] files = System.IO.Directory.GetFiles(path);
                    if (files.Length == 0)
                    {
                        files = System.IO.Directory.GetFiles(path);
                    }

                    string filename = string.Empty;
                    for (int i = 0; i < files.Length; i++)
                    {
                        model = new PrintModel();
                        // Display text is the part of the file name before its first dot, so
                        // "Label.v2.xml" gives "Label"; the print buttons later use that text as
                        // the file name.
                        filename = System.IO.Path.GetFileName(files[i]).Split('.')[0];
                        model.model_name = filename;
                        model.model_text = filename;
                        data.Add(model);
                    }

                    cboModel.ValueMember = "model_name";
                    cboModel.DisplayMember = "model_text";
                    cboModel.DataSource = data;

                    cboModel.DropDownStyle = ComboBoxStyle.DropDownList;

                    if (cboModel.Items != null && cboModel.Items.Count > 0)
                    {
                        for (int i = 0; i < cboModel.Items.Count; i++)
                        {
                            // Matching is by display text, so a saved name is restored only if a
                            // file with that base name still exists.
                            if (((PrintModel)cboModel.Items[i]).model_text == setupSet.setupPrintSet.ZkmModelName)
                            {
                                cboModel.Text = setupSet.setupPrintSet.ZkmModelName;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintZKM), ex);
            }
        }

        /// <summary>
        /// Stores the selected template's text as ZkmModelName and writes the whole settings object
        /// to Config.xml, so BindNewBarModel can select it next time. Save errors are logged and do
        /// not stop the form from closing.
        /// </summary>
        private void FrmPrintZKM_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (setupSet != null)
                {
                    setupSet.setupPrintSet.ZkmModelName = cboModel.Text;
                    MILELOR.Utility.Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintZKM), ex);
            }
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets every row's checkbox to the box's state; it also runs when the search
                // handler and QueryZKMInfo change the box in code.
                if (DGV.Rows.Count > 0)
                {
                    for (int i = 0; i < DGV.Rows.Count; i++)
                    {
                        DGV.Rows[i].Cells["Col_cbo"].Value = chkAll.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPrintZKM), ex);
            }
        }

        private void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Toggles the checkbox cell in column 0 for data rows only; a null value counts as
            // unchecked, so the first click checks it.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                DGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (DGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || !(bool)DGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)  ;
            }
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            // Clicking the title label passes this form's window handle to WindowsAPI.MoveForm.
            MILELOR.Utility.WindowsAPI.MoveForm(this.Handle);
        }
    }
}
