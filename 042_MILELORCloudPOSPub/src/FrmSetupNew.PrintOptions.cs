/*
 * Event handlers of the setup form for video overlay, receipt page, food and print-template
 * settings. Most copy one control's current value straight into the matching field of setupSet,
 * and several page options then call DrawTextPage so the rendering follows each change. Menu
 * buttons call HidePnlMain and dock one sub-panel to fill the form. The overlay test runs the SDK
 * connect call on a background thread, watched by a timeout task, while a modal wait form blocks
 * the UI until one of them closes it. Upload saves, compresses and sends Config.xml, then the
 * print templates; download replaces Config.xml from a chosen record, reloads setupSet and
 * refreshes the pages.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        /// <summary>
        /// Runs on every keystroke, so VideoPort always follows the box as typed; the X, Y and
        /// line-count handlers below keep their fields in step the same way.
        /// </summary>
        private void txtVideoPort_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.VideoPort = Utils.ToIntEx(pnlVideoSet.txtVideoPort.Text.Trim());
        }

        private void txtVideoX_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.VideoX = Utils.ToIntEx(pnlVideoSet.txtVideoX.Text.Trim());
        }

        private void txtVideoY_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.VideoY = Utils.ToIntEx(pnlVideoSet.txtVideoY.Text.Trim());
        }

        private void txtVideoLineNum_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.VideoLineNum = Utils.ToIntEx(pnlVideoSet.txtVideoLineNum.Text.Trim());
        }
        
        /// <summary>
        /// Tests the overlay connection without freezing the form: a connect thread and a watchdog
        /// task race, and whichever finishes first closes the modal wait form that this handler
        /// blocks on.
        /// </summary>
        private void btnTestVideo_Click(object sender, EventArgs e)
        {
            try
            {
                string model = pnlVideoSet.cmbVideoModel.Text;
                string ip = pnlVideoSet.txtVideoIp.Text.Trim();
                // The port goes text → int via ToIntEx → string → uint; if ToIntEx yields 8000,
                // port becomes 8000u, while a negative result makes uint.Parse throw, and the
                // outer catch only logs it.
                int tempPort = Utils.ToIntEx(pnlVideoSet.txtVideoPort.Text.Trim());
                if (string.IsNullOrWhiteSpace(model))
                {
                    MessageBoxEx.Show("请先选择叠加器型号");
                    return;
                }
                if (string.IsNullOrWhiteSpace(ip))
                {
                    MessageBoxEx.Show("请输入叠加器IP");
                    return;
                }
                // Checks the raw port text, so a box holding only spaces is rejected here even
                // though tempPort was already parsed above.
                if (string.IsNullOrWhiteSpace(pnlVideoSet.txtVideoPort.Text))
                {
                    MessageBoxEx.Show("请输入叠加器端口");
                    return;
                }
                uint port = uint.Parse(Utils.ToStringEx(tempPort));

                // finish and conn are captured locals shared by the connect thread and the
                // watchdog task; either one being set stops the watchdog.
                FrmWait frmWait = new FrmWait("加载中，请稍等...");
                bool finish = false;
                bool conn = false;
                // A model that matches neither case sets no flag, so only the watchdog ends the
                // wait, after the timeout.
                Thread thd = new Thread(new ThreadStart(() =>
                {
                    switch (model)
                    {
                        case "迪杰":
                            // A nonzero return from initWfSDK is taken as connected and zero as
                            // offline; the 2020 model uses DJVideoNew with the same rule.
                            if (DJVideo.initWfSDK(ip, port) != 0)
                            {
                                conn = true;
                                // The wait form is handed to FrmWait before the result box is
                                // shown, so the message does not sit behind the modal wait dialog.
                                this.FrmWait(frmWait);
                                MessageBoxEx.Show(this, "设备连接成功");
                            }
                            else
                            {
                                this.FrmWait(frmWait);
                                finish = true;
                                MessageBoxEx.Show(this, "设备不在线");
                            }
                            break;
                        case "迪杰2020":
                            if (DJVideoNew.initWfSDK(ip, port) != 0)
                            {
                                conn = true;
                                this.FrmWait(frmWait);
                                MessageBoxEx.Show(this, "设备连接成功");
                            }
                            else
                            {
                                this.FrmWait(frmWait);
                                finish = true;
                                MessageBoxEx.Show(this, "设备不在线");
                            }
                            break;
                    }
                }));
                // The watchdog is started before the connect thread and runs on the thread pool,
                // polling the two flags.
                new Task(new Action(() =>
                {
                    DateTime startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish || conn) break;
                        // The watchdog stops once finish or conn is set, or after the connect thread has
                        // run past the limit without setting conn; it polls once a second, so the
                        // timeout fires up to a second after the limit.
                        if ((DateTime.Now - startTime).Seconds > 5 && !conn)
                        {
                            // The task runs off the UI thread, so the timeout message and
                            // wait-form close are marshalled onto the form's thread with Invoke.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "连接超时，请检查叠加器设置");
                                    if (thd != null)
                                        thd.Abort();
                                    // Setting finish here also stops the connect thread's outcome
                                    // from being awaited any further by the loop.
                                    finish = true;
                                    this.FrmWait(frmWait);
                                }));
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "连接超时，请检查叠加器设置");
                                if (thd != null)
                                    thd.Abort();
                                finish = true;
                                this.FrmWait(frmWait);
                            }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                })).Start();
                // As a background thread, a hung SDK call cannot keep the process alive after the
                // form's application exits.
                thd.IsBackground = true;
                thd.Start();
                // Both workers are already running before ShowDialog blocks, so one of them is
                // always in place to close the dialog.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Records the clear option from the video panel's checkbox.
        /// </summary>
        private void cbxIsClear_Click(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.IsClear = pnlVideoSet.cbxIsClear.Checked;
        }

        /// <summary>
        /// Menu pattern shared by the setup buttons: HidePnlMain first, then fill the form with one
        /// panel and show it.
        /// </summary>
        private void btnFoodSetup_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            this.pnlFoodSetup.Dock = DockStyle.Fill;
            this.pnlFoodSetup.Visible = true;
        }

        private void btnTDPrintSetup_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            PnlPrintSet.Dock = DockStyle.Fill;
            PnlPrintSet.Visible = true;
        }

        public void ChkExPageSet_Size_Click(object sender, EventArgs e)
        {           
            this.setupSet.setupPrintPageSet.IsPrintSize = pnlPageSet.ChkExPageSet_Size.Checked;
            // Turning size printing on with a zero width sets the width to 8, so the option is
            // never enabled with width 0; the page is then re-rendered.
            if (setupSet.setupPrintPageSet.IsPrintSize && pnlPageSet.ndExPageSet_CMWidth.Value == 0) pnlPageSet.ndExPageSet_CMWidth.Value = 8;
            this.DrawTextPage();
        }

        public void ChkExPageSet_Color_Click(object sender, EventArgs e)
        {            
            this.setupSet.setupPrintPageSet.IsPrintColor = pnlPageSet.ChkExPageSet_Color.Checked;
            // Same rule for the colour column: enabling it with width 0 sets width 8 before
            // re-rendering.
            if (setupSet.setupPrintPageSet.IsPrintColor && pnlPageSet.ndExPageSet_ColorWidth.Value == 0) pnlPageSet.ndExPageSet_ColorWidth.Value = 8;
            this.DrawTextPage();
        }
    
        private void btnVideoSetup_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            pnlVideoSet.Dock = DockStyle.Fill;
            pnlVideoSet.Visible = true;
        }

        /// <summary>
        /// A message reaches the base handler only if Msg is neither 0xa3 nor 3 and WParam is not
        /// 0xF012; matching any one of these drops it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ((m.Msg != 0xa3) && (m.Msg != 3) && (m.WParam != (IntPtr)0xF012))
                base.WndProc(ref m);
        }

        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Each mouse-down on the title panel passes this form's handle to WindowsAPI.MoveForm.
            WindowsAPI.MoveForm(this.Handle);
        }

        private void btnPrintTitleSetup_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            this.pnlPrintTitleSetup.Dock = DockStyle.Fill;
            this.pnlPrintTitleSetup.Visible = true;
        }

        /// <summary>
        /// Upload flow: save current settings, read Config.xml, compress, size-check, send
        /// settings, then send print templates.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveConfig runs first so the file read below holds the edits made in this form.
                SaveConfig();
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                // The program's folder, e.g. "C:\Pos" and then "C:\Pos\Config.xml".
                string path = CurProc.AppDir;
                path = System.IO.Path.Combine(path, "Config.xml");
                document.Load(path);
                string xml = Utils.ToStringEx(document.InnerXml);
                string setuptxt = IOEDString.CompressString(xml);
                // The size measure that Print.GetSubString returns for the compressed text must
                // not exceed 7800, or nothing is sent.
                if (Print.GetSubString(setuptxt) > 7800)
                {
                    MessageBoxEx.Show("上传的配置文件内容过大,不予上传！");
                    return;
                }
                // The record is keyed by the branch, jh and softid values from SysPara.
                pos_setupbakParam param = new pos_setupbakParam();
                param.branch_no = SysPara.BranchNo;
                param.jh_no = SysPara.Jh;
                param.softid = SysPara.softid;
                param.setup_txt = setuptxt;
                BizSysParam bizSys = new BizSysParam();
                Result result = bizSys.UploadSetupToServer(param);
                if (result.bResult)
                {
                    // Templates are uploaded only after the settings upload succeeds; if this step
                    // fails, the settings already sent stay on the server.
                    Tools.Model.Result re=bizNewPrint.UploadPrintModeToServer(SysPara.softid,SysPara.operId, SysPara.Key);
                    if (re.bResult)
                    {
                        MessageBoxEx.Show(this, "前台参数设置上传成功!");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "前台打印模板上传失败!", "错误代码:" + result.errMsg, false);
                    }                   
                }
                else
                {
                    MessageBoxEx.Show(this, "前台参数设置上传失败!", "错误代码:" + result.errMsg, false);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing or unparsable Config.xml, lands here, shows
                // the message and is logged.
                MessageBoxEx.Show(this, "文件可能损坏,请先下载后再上传!"); 
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Download flow: pick a stored record in FrmSelParamJH, rewrite Config.xml from it, reload
        /// setupSet and rebuild the pages.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                string setuptxt = "";
                FrmSelParamJH selJH = new FrmSelParamJH();
                selJH.ShowDialog();
                // Any result other than OK leaves Config.xml and setupSet untouched.
                if (selJH.DialogResult == DialogResult.OK)
                {
                    setuptxt = selJH.setuptxt;
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    string path = CurProc.AppDir;
                    path = System.IO.Path.Combine(path, "Config.xml");
                    if (!string.IsNullOrEmpty(setuptxt))
                    {
                        // Decompressing and LoadXml run before the delete, so a payload that fails
                        // to parse throws while the old Config.xml still exists.
                        string xml = IOEDString.DeCompressString(setuptxt);
                        doc.LoadXml(xml);
                        if (System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }
                        doc.Save(path);
                        MessageBoxEx.Show(this, "前台参数设置下载成功!");
                        // setupSet is reloaded from the file just saved, so this must come after
                        // doc.Save; the page refreshes below read the new values.
                        this.setupSet = Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");                       
                        SelPrintPost(setupSet.setupPrintSet.PrintType, this.setupSet.setupPrintSet.SelIndex);
                        panelSetupOPNew.txtLockTime.Text = Utils.ToStringEx(setupSet.setupOpSet.LockTime);
                        // Every checked BtnState in panel5 is cleared so that only btnExcomm is
                        // checked when ShowSetOpPage runs.
                        foreach (Control item in panel5.Controls)
                        {
                            if (item is BtnState && ((BtnState)item).Checked)
                            {
                                ((BtnState)item).Checked = false;
                            }
                        }
                        btnExcomm.Checked = true;
                        ShowSetOpPage();
                        GetGridStyle();

                        // AddButtonEvent and the template download run as fire-and-forget tasks:
                        // the handler returns before they finish, and their exceptions are not
                        // caught by this try.
                        Task.Factory.StartNew(new Action(() =>
                        {
                            AddButtonEvent();
                        }));
                        Task.Factory.StartNew(new Action(() =>
                        {
                            bizNewPrint.DownloadPrintModeToServer(SysPara.softid,SysPara.operId,SysPara.Key);
                        }));
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "前台参数设置下载失败!");
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
            finally
            {
                // The finally block writes the download log entry on every path, including cancel,
                // empty data and exceptions.
                BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)OperType.前台参数设置下载) });
            }
        }

        /// <summary>
        /// Opens the card-reader picker; the chosen value comes back through BackSelValue to
        /// SelIDCardReader while the dialog is open.
        /// </summary>
        private void pnlIDCardReader_Click(object sender, EventArgs e)
        {
            FrmSelOption frm = new FrmSelOption(seloption.IDCradReader);
            frm.BackSelValue += new Action<string>(SelIDCardReader);
            frm.ShowDialog();
        }

        /// <summary>
        /// Keeps the shown label and the stored IDCardReader setting equal to the picked value.
        /// </summary>
        void SelIDCardReader(string value)
        {
            panelSetupOPNew.lblSelIDCardReader.Text = value;
            setupSet.setupOpSet.IDCardReader = value;
        }

        /// <summary>
        /// The receipt-content checkboxes from here copy their Checked state into
        /// setupPrintPageSet; those that change the drawn page also call DrawTextPage.
        /// </summary>
        public void cbxIsPrintOrgAmount_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintOrgAmount = pnlPageSet.cbIsPrintOrgAmount.Checked;
            this.DrawTextPage();
        }

        public void cbIsPrintGiveGoods_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintGiveGoods = pnlPageSet.cbIsPrintGiveGoods.Checked;
            this.DrawTextPage();
        }

        public void cbIsPrinWPrice_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintWPrice = pnlPageSet.cbIsPrinWPrice.Checked;
            this.DrawTextPage();
        }

        public void cbIsPrinWAmount_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintWAmount = pnlPageSet.cbIsPrinWAmount.Checked;
            this.DrawTextPage();
        }

        public void cbxIsPrintSaleman_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintSaleman = pnlPageSet.cbxIsPrintSaleman.Checked;
            this.DrawTextPage();
        }

        public void chbIsPrintZRPrice_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintZRPrice = pnlPageSet.chbIsPrintZRPrice.Checked;
            this.DrawTextPage();
        }

        public void chbIsPrintSSPrice_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintSSPrice = pnlPageSet.chkIsPrintSSAmt.Checked;
            this.DrawTextPage();
        }

        /// <summary>
        /// This option and the ones after it up to chkgoodgroupprint are stored without
        /// re-rendering the page.
        /// </summary>
        public void chkIsContainsDealAmt_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsContainsDealAmt = pnlPageSet.chkIsContainsDealAmt.Checked;
        }
        public void chkIsDealOffShowVpay_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsDealOffShowVpay = pnlPageSet.chkIsDealOffShowVpay.Checked;
        }

        public void chbIsSaleOnlyPrintFlowNo_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsSaleOnlyPrintFlowNo = pnlPageSet.chkIsSaleIOnlyPrintFlowNo.Checked;
        }

        public void cbIsPrinTastes_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintTastes = pnlPageSet.cbIsPrinTastes.Checked;
        }

        public void chkIsWrapTaste_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsWrapTaste = pnlPageSet.chkIsWrapTaste.Checked;
        }

        public void chbIsHideXJ_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsHideXJ = pnlPageSet.chkIsHideXJ.Checked;
        }

        public void chkNewPrintDealOff_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.NewPrintDealOff = pnlPageSet.chkNewPrintDealOff.Checked;
        }

        public void btnPrintFullNameOfDeal_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintFullNameOfDeal = pnlPageSet.btnPrintFullNameOfDeal.Checked;
        }

        /// <summary>
        /// Group printing and the new-ticket option both re-render the page after storing.
        /// </summary>
        private void chkgoodgroupprint_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintGoodGroup = pnlPageSet.chkgoodgroupprint.Checked;
            this.DrawTextPage();
        }
        private void btnPrintNewTicket_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintNewTicket = pnlPageSet.btnPrintNewTicket.Checked;
            this.DrawTextPage();
        }

        /// <summary>
        /// The food-panel options write to setupFoodSet instead of setupPrintPageSet.
        /// </summary>
        public void chkprintjiajia_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsPrintJaiJia = pnlFoodSetup.chkprintjiajia.Checked;
        }

        public void chkIsPrintBWPay_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintBWPay = pnlPageSet.chkIsPrintBWPay.Checked;
        }

        private void chkIsPrintInputBarCode_Click(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.IsPrintInputBarCode = pnlPageSet.chkIsPrintInputBarCode.Checked;
        }

        /// <summary>
        /// A click on the colour-width spinner is handled the same as leaving it: the current value
        /// is copied into ColorWidth.
        /// </summary>
        private void ndExPageSet_colorWd_NumerClick()
        {
            ndExPageSet_colorWd_NumerLeave();
        }

        /// <summary>
        /// Any exception while reading or storing the value is logged and the previous ColorWidth
        /// stays.
        /// </summary>
        private void ndExPageSet_colorWd_NumerLeave()
        {
            try
            {
                this.setupSet.setupPrintPageSet.ColorWidth = pnlPageSet.ndExPageSet_ColorWidth.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Same click-equals-leave handling for the CM width spinner.
        /// </summary>
        private void ndExPageSet_cmWd_NumerClick()
        {
            ndExPageSet_cmWd_NumerLeave();
        }

        private void ndExPageSet_cmWd_NumerLeave()
        {
            try
            {
                this.setupSet.setupPrintPageSet.CMWidth = pnlPageSet.ndExPageSet_CMWidth.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Deletes one pick-up template file by the name shown in the combo; the name "default" is
        /// protected by an exact, case-sensitive match.
        /// </summary>
        private void btnDeleteOrderQHStyle_Click(object sender, EventArgs e)
        {
            try
            {
                string printModel = PnlPrintSet.cmbOrderQHTDPrintModel.Text;
                if (printModel == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能删除！");
                    return;
                }
                if (string.IsNullOrWhiteSpace(printModel))
                {
                    MessageBoxEx.Show("请选择您要删除的样式！");
                    return;
                }
                // The folder sits under the executable's directory, e.g. an exe in C:\Pos gives
                // C:\Pos\Print\TDPickUpGoods\<name>; the untrimmed combo text is used as the file
                // name.
                string currPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                string foldPath = System.IO.Path.Combine(currPath, "Print", "TDPickUpGoods");
                string path1 = System.IO.Path.Combine(foldPath, printModel);
                if (!System.IO.File.Exists(path1))
                {
                    MessageBoxEx.Show("您要删除的样式不存在,请确认！");
                    return;
                }
                System.IO.File.Delete(path1);
                // After the file is gone, the list is rebuilt via GetOrderQHTDPrintModel with the
                // combo's trimmed text.
                GetOrderQHTDPrintModel(PnlPrintSet.cmbOrderQHTDPrintModel.Text.Trim());
                MessageBoxEx.Show("删除" + printModel + "样式成功!");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Same delete steps as above for order templates under Print\TDOrderGoods, reloaded with
        /// GetOrderDHTDPrintModel.
        /// </summary>
        private void btnDeleteOrderDHStyle_Click(object sender, EventArgs e)
        {
            try
            {
                string printModel = PnlPrintSet.cmbOrderDHTDPrintModel.Text;
                if (printModel == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能删除！");
                    return;
                }
                if (string.IsNullOrWhiteSpace(printModel))
                {
                    MessageBoxEx.Show("请选择您要删除的样式！");
                    return;
                }
                string currPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                string foldPath = System.IO.Path.Combine(currPath, "Print", "TDOrderGoods");
                string path1 = System.IO.Path.Combine(foldPath, printModel);
                if (!System.IO.File.Exists(path1))
                {
                    MessageBoxEx.Show("您要删除的样式不存在,请确认！");
                    return;
                }
                System.IO.File.Delete(path1);
                GetOrderDHTDPrintModel(PnlPrintSet.cmbOrderDHTDPrintModel.Text.Trim());
                MessageBoxEx.Show("删除" + printModel + "样式成功!");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Same delete steps for general templates under Print\PrintTDModel, reloaded with
        /// GetTDPrintModel.
        /// </summary>
        private void btnDeleteTDModel_Click(object sender, EventArgs e)
        {
            try
            {
                string printModel = PnlPrintSet.cmbTDPrintModel.Text;
                if (printModel == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能删除！");
                    return;
                }
                if (string.IsNullOrWhiteSpace(printModel))
                {
                    MessageBoxEx.Show("请选择您要删除的样式！");
                    return;
                }
                string currPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                string foldPath = System.IO.Path.Combine(currPath, "Print", "PrintTDModel");
                string path1 = System.IO.Path.Combine(foldPath, printModel);
                if (!System.IO.File.Exists(path1))
                {
                    MessageBoxEx.Show("您要删除的样式不存在,请确认！");
                    return;
                }
                System.IO.File.Delete(path1);
                GetTDPrintModel(PnlPrintSet.cmbTDPrintModel.Text.Trim());
                MessageBoxEx.Show("删除" + printModel + "样式成功!");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void chkZoreIsPrintLab_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsPrintZoreLab = pnlFoodSetup.chkZoreIsPrintLab.Checked;
        }

        /// <summary>
        /// The port label and port box are shown only while new label printing is checked, and the
        /// label template list is then reloaded with the stored model name.
        /// </summary>
        private void cbxIsNewPrintLabel_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsLabelNewPrint = pnlFoodSetup.cbxIsNewPrintLabel.Checked;
            if (pnlFoodSetup.cbxIsNewPrintLabel.Checked)
                this.pnlFoodSetup.label33.Visible = this.pnlFoodSetup.txtBarPrintport.Visible = true;
            else
                this.pnlFoodSetup.label33.Visible = this.pnlFoodSetup.txtBarPrintport.Visible = false;
            GetLabelPrintModel(setupSet.setupFoodSet.LabelPrintModelName);
        }
        /// <summary>
        /// The port is stored as the raw text, unparsed and untrimmed, on every keystroke.
        /// </summary>
        private void txtBarPrintport_TextChanged(object sender, EventArgs e)
        {
            this.setupSet.setupFoodSet.LabelPrintPort = this.pnlFoodSetup.txtBarPrintport.Text;
        }
    }
}
