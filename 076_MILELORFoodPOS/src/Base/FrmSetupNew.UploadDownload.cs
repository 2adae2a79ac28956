/*
 * Handlers for a settings form: toggling on-screen keypads for its text boxes, picking folders,
 * files and fonts, downloading a grant file, running a port-machine initialiser, and copying
 * kitchen-print settings between posConfig.SetupTDPrintSet and the print panel. Uploading and
 * downloading Config.xml both use three parts: a modal FrmWait on the UI thread, a worker thread
 * that calls bizconfig, and a watchdog thread that polls once a second for about 15 seconds. The
 * three share the form's finish, startTime and frmWait fields. The worker starts only when the
 * wait form is shown, and either thread ends the wait by setting finish and calling CloseWait.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base.Setup;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.LocalConfig;
using MILELOR.Food.ControlEx;
using System.Linq;
using System.Threading;
using System.Xml;
using MILELOR.Utility;
using System.Diagnostics;

namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public partial class FrmSetupNew : FormBase
    { /// <summary>
      /// 关闭数字键盘
      /// </summary>
      /// <returns></returns>
        public bool FrmNumKeyBoardClose()
        {
            // Looks up the numeric keypad by its form name and closes it if open. Returning true
            // lets each numeric button act as a toggle: a second press closes the keypad instead
            // of opening another.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same toggle check as FrmNumKeyBoardClose, but for the open full keyboard form named
        /// FrmKeyBorad. It closes that form and reports whether one was open.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 修改锁台时间
        /// </summary>
        private void butNUM_Click(object sender, EventArgs e)
        {
            // Pauses the UI thread for 300 ms before the toggle check. Every keypad button handler
            // below follows this pause, close-if-open, otherwise open pattern.
            Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            // Opens the numeric keypad bound to the lock-time box, using the overload without
            // position offsets.
            ShowKeyBorard.ShowNum(this, pnlSystemSet1.txtLockTime);
        }

        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            ShowKeyBorard.ShowNum(this, pnlUiSet1.txtRefresh);
        }

        private void buttonForImage3_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            ShowKeyBorard.ShowNum(this, pnlUiSet1.txtItemRow);
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            ShowKeyBorard.ShowNum(this, pnlUiSet1.txtDeskRow);
        }

        private void buttonForImage4_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            ShowKeyBorard.ShowNum(this, pnlUiSet1.txtDeskCol);
        }

        private void buttonForImage5_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
                return;
            }

            ShowKeyBorard.ShowNum(this, pnlUiSet1.txtItemCol);
        }

        void buttonForImage6_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmKeyBorad())
                return;
            // Text commands need letters, so this button and the next two open the full keyboard
            // rather than the numeric keypad. Both offsets are 0.
            ShowKeyBorard.ShowKeyborad(this, pnlMoneyBox1.txtMoneyBoxCmd, 0, 0);
        }

        private void btnCutPaper_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmKeyBorad())
                return;
            ShowKeyBorard.ShowKeyborad(this, pnlPrintSetup1.pnlPrint1.txtCutPaper, 0, 0);
        }

        private void btnCmpy_memo_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmKeyBorad())
                return;
            ShowKeyBorard.ShowKeyborad(this, pnlPrintSetup1.pnlPrint1.txtCutPaper, 0, 0);
        }

        private void btnImgDate_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            if (FrmNumKeyBoardClose())
            {
                return;
            }
            // The only numeric keypad opened with an offset: it is shifted 150 pixels to the left.
            ShowKeyBorard.ShowNum(this, pnlDisplsySet1.txtImgDate, -150, 0);
        }


        private void butPicUrl_Click(object sender, EventArgs e)
        {
            // The empty-path check below runs only after the user confirms with OK. Cancelling
            // leaves the current path text unchanged.
            FolderBrowserDialog dialog = new FolderBrowserDialog { Description = "请选择图片所在文件夹" };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    MessageBoxEx.Show("文件夹路径不能为空");
                    return;
                }
                else
                    pnlDisplsySet1.txtPicUrl.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// 下载验证文件
        /// </summary>
        private void btnDownValidate_Click(object sender, EventArgs e)
        {
            // Fetches the grant file named after SysParam.softId. For example, softId "A1" asks
            // for A1_grant.xml under the fixed remote folder.
            BizDownData downdata = new BizDownData();
            //检查下载验证文件
            string ossurl = string.Format("{0}{1}_grant.xml", "http://files.example:8848/file/ValidateXML/", SysParam.softId);
            // The local target is the bare file name with no directory, so where it lands depends
            // on how DownFile resolves relative paths.
            string localdir = string.Format("{0}_grant.xml", SysParam.softId);
            // The message is chosen only by DownFile's boolean result, so any failure is reported
            // as there being no grant file.
            bool result = downdata.DownFile(ossurl, localdir);
            if (result)
            {
                MessageBoxEx.Show(this, "特殊授权文件下载成功!");
            }
            else
            {
                MessageBoxEx.Show(this, "没有特殊授权文件可以下载!");
            }
            return;
        }

        private void btnInitMachine_Click(object sender, EventArgs e)
        {
            // The delegate is invoked only when something has subscribed to it, and it is always
            // passed true.
            if (StaticDelegate._InitPortMachine != null)
            {
                StaticDelegate._InitPortMachine(true);
            }

        }

        private void butUpload_Click(object sender, EventArgs e)
        {
            ThreadUpload();
        }

        private void butDownload_Click(object sender, EventArgs e)
        {
            // The download replaces the local configuration, so it runs only after the user
            // answers OK to the confirmation.
            if (MessageBoxEx.ShowQuestion("是否确认下载，下载成功后将会自动替换本地配置文件！") == DialogResult.OK)
            {
                ThreadDownload();
            }
        }


        /// <summary>
        /// 上传
        /// </summary>
        private void ThreadUpload()
        {
            try
            {

                // Reset before the watchdog starts, so a true value left by an earlier upload or
                // download does not end this wait at once.
                finish = false;
                // Declared before the watchdog lambda so that closure captures the variable and
                // sees the worker thread assigned further down.
                Thread threadQuery = null;
                Thread threadTimeOut = new Thread(new ThreadStart(() =>
                {
                    // The start time is recorded inside the watchdog thread itself, in the shared
                    // startTime field.
                    startTime = DateTime.Now;
                    while (true)
                    {
                        // Normal completion: the worker has already set finish, so the watchdog
                        // closes the wait form (a second close alongside the worker's own) and
                        // exits.
                        if (finish)//判断线程已经结束， 不执行超时判断
                        {
                            CloseWait(frmWait);
                            break;
                        }
                        // Checked once per loop pass, one second apart. At 16 elapsed seconds,
                        // Seconds is 16, which is over 15, so the timeout branch runs.
                        if ((DateTime.Now - startTime).Seconds > 15)
                        {
                            try
                            {
                                // Marshals onto the UI thread so the timeout message, the worker
                                // abort and the closing of the wait form happen there. Any
                                // exception from Invoke is swallowed.
                                this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                        if (threadQuery != null)//如果当前线程没有请求过并且有超时了，先看请求的线程 是否存在 如果不存在终止当前线程，如果存在 杀死该线程
                                        {
                                            try
                                            {
                                                threadQuery.Abort();
                                            }
                                            catch { }
                                        }
                                        finish = true;
                                        CloseWait(frmWait);
                                    }));
                            }
                            catch { }
                            // After a timeout the watchdog ends without polling again.
                            return;
                        }
                        Thread.Sleep(1 * 1000);
                    }
                    return;
                }));
                threadTimeOut.IsBackground = true;
                threadTimeOut.Start();

                // Created before the worker so the worker's finally block and the watchdog always
                // have a form to close.
                frmWait = new FrmWait("");
                threadQuery = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            // The folder is cut from the running executable's full path at its
                            // last backslash. For example, C:\Pos\Pos.exe gives C:\Pos, and
                            // Config.xml is read from there.
                            string curFile = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                            string _directory = curFile.Substring(0, curFile.LastIndexOf(@"\"));
                            if (!System.IO.File.Exists(System.IO.Path.Combine(_directory, "Config.xml")))
                            {
                                MessageBoxEx.Show("本地配置文件不存在，无法上传！");
                                return;
                            }
                            doc.Load(System.IO.Path.Combine(_directory, "Config.xml"));
                            string docstr = doc.InnerXml.ToStringEx();
                            if (!string.IsNullOrEmpty(docstr))
                            {
                                sys_config sys = new sys_config();
                                string key = "CHANGEME";
                                // The XML text is encoded by IOEDString.Request with the literal
                                // key. ThreadDownload decodes with IOEDString.Out and the same
                                // key, so the key and method pair must change together.
                                sys.content = MILELOR.Utility.IOEDString.Request(docstr, key);
                                // Type "00" and the terminal number SysParam.Jh identify the
                                // stored record, and ThreadDownload queries with the same two
                                // values.
                                sys.type = "00";
                                sys.jh_no = SysParam.Jh;
                                var result = bizconfig.Upload(sys);
                                if (result.bResult)
                                {
                                    MessageBoxEx.Show("本地配置文件上传成功！");
                                }
                                else
                                {
                                    MessageBoxEx.Show("本地配置文件上传失败，失败原因：" + result.errMsg);
                                }
                            }
                            else
                            {
                                MessageBoxEx.Show("本地配置文件内容为空，无法上传！");
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxEx.Show("本地配置文件上传失败，失败原因：" + ex.Message);
                        }
                    }
                    finally
                    {
                        // Runs on every exit path, including the early returns for a missing or
                        // empty file. It tells the watchdog to stop and dismisses the wait form.
                        finish = true;
                        CloseWait(frmWait);
                    }
                }));

                threadQuery.IsBackground = true;
                // The worker starts from the Shown event, so it cannot try to close the wait form
                // before the form exists on screen.
                frmWait.Shown += (s, ev) => threadQuery.Start();

                // Blocks this handler until CloseWait closes the form, from either the worker or
                // the watchdog. Only then is the form disposed.
                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                // Exceptions raised on the UI thread while setting up are only logged. The
                // worker's own errors are shown to the user inside the thread.
                Log.WriteLog(this.GetType(), ex);

            }

        }

        /// <summary>
        /// 下载
        /// </summary>
        private void ThreadDownload()
        {
            try
            {
                // Same watchdog, worker and wait-form arrangement as ThreadUpload, with the same
                // 15-second limit and the same shared fields.
                finish = false;
                Thread threadQuery = null;
                Thread threadTimeOut = new Thread(new ThreadStart(() =>
                {
                    startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish)//判断线程已经结束， 不执行超时判断
                        {
                            CloseWait(frmWait);
                            break;
                        }
                        if ((DateTime.Now - startTime).Seconds > 15)
                        {
                            try
                            {
                                this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(this, "联网超时,请检查网络状况。");
                                        if (threadQuery != null)//如果当前线程没有请求过并且有超时了，先看请求的线程 是否存在 如果不存在终止当前线程，如果存在 杀死该线程
                                        {
                                            try
                                            {
                                                threadQuery.Abort();
                                            }
                                            catch { }
                                        }
                                        finish = true;
                                        CloseWait(frmWait);
                                    }));
                            }
                            catch { }
                            return;
                        }
                        Thread.Sleep(1 * 1000);
                    }
                    return;
                }));
                threadTimeOut.IsBackground = true;
                threadTimeOut.Start();

                frmWait = new FrmWait("");
                threadQuery = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        try
                        {
                            // Queries with the same type "00" and terminal number used by the
                            // upload, so it retrieves what this terminal stored.
                            sys_config sys = new sys_config();
                            sys.jh_no = SysParam.Jh;
                            sys.type = "00";
                            var result = bizconfig.Download(sys);
                            // Success needs a non-null result with bResult set and at least one
                            // entry. Only the first entry's content is used.
                            if (result != null && result.bResult && result.LstResult != null && result.LstResult.Count > 0)
                            {
                                XmlDocument doc = new XmlDocument();
                                string key = "CHANGEME";
                                // Decodes with IOEDString.Out and the same literal key used by the
                                // upload's IOEDString.Request.
                                string docstr = MILELOR.Utility.IOEDString.Out(result.LstResult[0].content, key);
                                if (string.IsNullOrEmpty(docstr))
                                {
                                    MessageBoxEx.Show("下载内容为空，云端保存文件有误!");
                                    return;
                                }
                                // Parsing happens before anything is written. Malformed text
                                // throws into the catch below, and the existing Config.xml stays
                                // untouched.
                                doc.LoadXml(docstr);
                                string curFile = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                                string _directory = curFile.Substring(0, curFile.LastIndexOf(@"\"));
                                // Overwrites Config.xml in the executable's folder, the same path
                                // that ThreadUpload reads.
                                doc.Save(System.IO.Path.Combine(_directory, "Config.xml"));
                                MessageBoxEx.Show("本地配置文件下载成功,软件即将重启！");
                                // Ends the message loops, starts a new instance through
                                // Application.Restart, then kills this process. The kill ends the
                                // process, so the finally block below may never run on this path.
                                Application.ExitThread();
                                Application.Exit();
                                Application.Restart();
                                Process.GetCurrentProcess().Kill();
                            }
                            else if (result != null && result.bResult && (result.LstResult == null || result.LstResult.Count <= 0 || result.LstResult == null))
                            {
                                MessageBoxEx.Show("本地配置文件下载失败，失败原因：云端未保存配置文件！");
                            }
                            else
                            {
                                // Covers a null result or bResult false. A null result gives an
                                // empty reason.
                                MessageBoxEx.Show("本地配置文件下载失败，失败原因：" + (result != null ? result.errMsg : string.Empty));
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxEx.Show("本地配置文件下载失败，失败原因：" + ex.Message);
                        }
                    }
                    finally
                    {
                        finish = true;
                        CloseWait(frmWait);
                    }
                }));

                threadQuery.IsBackground = true;
                frmWait.Shown += (s, ev) => threadQuery.Start();

                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// Called from the worker thread, the watchdog thread and the UI thread. When the wait form
        /// belongs to another thread, the close is marshalled through this form's Invoke. Failures
        /// are logged rather than thrown, because the form may already be closed or disposed.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnSetDeskFont_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked, so the label receives whatever Font the dialog
            // holds once it closes, whether the user confirmed or cancelled. The next four font
            // buttons work the same way.
            FontDialog fontDailog = new FontDialog();
            fontDailog.Font = pnlUiSet1.lbxDeskPrice.Font;
            fontDailog.ShowDialog();
            pnlUiSet1.lbxDeskPrice.Font = fontDailog.Font;
        }

        private void btnBig_Click(object sender, EventArgs e)
        {
            FontDialog fontDailog = new FontDialog();
            fontDailog.Font = pnlPrintStyle1.lblBig.Font;
            fontDailog.ShowDialog();
            pnlPrintStyle1.lblBig.Font = fontDailog.Font;
        }
        private void btnMid_Click(object sender, EventArgs e)
        {
            FontDialog fontDailog = new FontDialog();
            fontDailog.Font = pnlPrintStyle1.lblMid.Font;
            fontDailog.ShowDialog();
            pnlPrintStyle1.lblMid.Font = fontDailog.Font;
        }
        private void btnSmall_Click(object sender, EventArgs e)
        {
            FontDialog fontDailog = new FontDialog();
            fontDailog.Font = pnlPrintStyle1.lblSmall.Font;
            fontDailog.ShowDialog();
            pnlPrintStyle1.lblSmall.Font = fontDailog.Font;
        }

        private void btnDeskCode_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog { Description = "请选择桌台码所在文件夹" };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    MessageBoxEx.Show("文件夹路径不能为空");
                    return;
                }
                else
                    pnlPrintStyle1.txtDeskCodePath.Text = dialog.SelectedPath;
            }
        }

        private void btnCode_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Multiple selection is enabled, but only FileName, the first selected file, is copied
            // into the path box.
            fileDialog.Multiselect = true;
            fileDialog.Title = "请选择二维码文件";
            fileDialog.Filter = "|*.jpg;*.png;*.gif;*.jpeg;*.bmp";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                pnlPrintStyle1.txtCodePath.Text = fileDialog.FileName;
            }
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            FontDialog fontDailog = new FontDialog();
            fontDailog.Font = pnlUiSet1.lbxItemName.Font;
            fontDailog.ShowDialog();
            pnlUiSet1.lbxItemName.Font = fontDailog.Font;
        }

        private void cbxBar_CheckedChanged(object sender, EventArgs e)
        {
            // Bar mode hides the buffet, deposit and two label controls. Clearing it makes all
            // four visible again.
            if (pnlSystemSet1.cbxBar.Checked)
            {
                pnlSystemSet1.btnOpenDeskBuffet.Visible = false;
                pnlSystemSet1.labelEx74.Visible = false;
                pnlSystemSet1.labelEx75.Visible = false;
                pnlSystemSet1.btnDKALLDEPOSIT.Visible = false;
            }
            else
            {
                pnlSystemSet1.btnOpenDeskBuffet.Visible = true;
                pnlSystemSet1.labelEx74.Visible = true;
                pnlSystemSet1.labelEx75.Visible = true;
                pnlSystemSet1.btnDKALLDEPOSIT.Visible = true;
            }
        }

        /// <summary>
        /// 加载厨打设置
        /// </summary>
        private void LoadTDPrint()
        {
            // Copies each kitchen-print setting from posConfig.SetupTDPrintSet into the print
            // panel. SaleTDPrint writes the same ten fields back, so a field added to one must be
            // added to the other.
            pnlPrintSetup1.btnTDPrint.Checked = posConfig.SetupTDPrintSet.IsTDPrint;
            pnlPrintSetup1.pnlTDPrint1.cboTDPrintName.Text = posConfig.SetupTDPrintSet.TDPrintName;
            pnlPrintSetup1.pnlTDPrint1.txtTDPort.Text = posConfig.SetupTDPrintSet.TDPrintPort;
            pnlPrintSetup1.pnlTDPrint1.cmbDeskModel.Text = posConfig.SetupTDPrintSet.TDDeskPrintModel;
            pnlPrintSetup1.pnlTDPrint1.cmbPrintPayModel.Text = posConfig.SetupTDPrintSet.TDPayPrintModel;
            pnlPrintSetup1.pnlTDPrint1.cmbPrePayPrintModel.Text = posConfig.SetupTDPrintSet.TDPrePayPrintModel;
            pnlPrintSetup1.pnlTDPrint1.btnTableList.Checked = posConfig.SetupTDPrintSet.ISFindTableList;
            pnlPrintSetup1.pnlTDPrint1.numPrintDeskNum.Value = posConfig.SetupTDPrintSet.TDDeskPrintNum;
            pnlPrintSetup1.pnlTDPrint1.numPrintNum.Value = posConfig.SetupTDPrintSet.PrintNum;
            pnlPrintSetup1.pnlTDPrint1.btnIsRemItem.Checked = posConfig.SetupTDPrintSet.IsRemItem;
        }
        private void SaleTDPrint()
        {
            // Reverse of LoadTDPrint: reads the same ten controls back into
            // posConfig.SetupTDPrintSet in the same order.
            posConfig.SetupTDPrintSet.IsTDPrint = pnlPrintSetup1.btnTDPrint.Checked;
            posConfig.SetupTDPrintSet.TDPrintName = pnlPrintSetup1.pnlTDPrint1.cboTDPrintName.Text;
            posConfig.SetupTDPrintSet.TDPrintPort = pnlPrintSetup1.pnlTDPrint1.txtTDPort.Text;
            posConfig.SetupTDPrintSet.TDDeskPrintModel = pnlPrintSetup1.pnlTDPrint1.cmbDeskModel.Text;
            posConfig.SetupTDPrintSet.TDPayPrintModel = pnlPrintSetup1.pnlTDPrint1.cmbPrintPayModel.Text;
            posConfig.SetupTDPrintSet.TDPrePayPrintModel = pnlPrintSetup1.pnlTDPrint1.cmbPrePayPrintModel.Text;
            posConfig.SetupTDPrintSet.ISFindTableList = pnlPrintSetup1.pnlTDPrint1.btnTableList.Checked;
            posConfig.SetupTDPrintSet.TDDeskPrintNum = pnlPrintSetup1.pnlTDPrint1.numPrintDeskNum.Value;
            posConfig.SetupTDPrintSet.PrintNum = pnlPrintSetup1.pnlTDPrint1.numPrintNum.Value;
            posConfig.SetupTDPrintSet.IsRemItem = pnlPrintSetup1.pnlTDPrint1.btnIsRemItem.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // form cleans up its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
