/*
 * Event handlers for the setup form. They switch which settings panel fills the form, highlight
 * the chosen printer and customer-display options, validate receipt column widths, pick the stock,
 * scale and display options, and run device tests. Most handlers copy a control's value straight
 * into the shared setupSet object, which holds the settings being edited. The money-box and print
 * tests call SaveConfig before touching the device. The print test races a background print thread
 * against a timeout watcher. The clear-data action wipes the database and then ends the POS
 * processes by name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetup : FrmBase
    {
        /// <summary>
        /// HidePnlMain runs first so that the money-box panel is the only one visible. Docking it
        /// to Fill then makes it take the whole content area.
        /// </summary>
        private void bntMoneyBox_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            this.pnlMoneyBoxSet.Dock = DockStyle.Fill;
            this.pnlMoneyBoxSet.Visible = true;
        }

        private void btnState1_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            this.pnlPayInfo.Dock = DockStyle.Fill;
            this.pnlPayInfo.Visible = true;
        }

        /// <summary>
        /// Every label's base text and grey colour are reset on every call, so a "[value]" suffix
        /// added by an earlier call does not pile up. For example, Serilcom with strvalue "COM2"
        /// makes the serial label read its base text plus "[COM2]" in the highlight colour. A mode
        /// with no case leaves all four labels grey with nothing appended. Exceptions are logged,
        /// not rethrown.
        /// </summary>
        private void PrintSetOption(PrintMode option, string strvalue = "")
        {
            try
            {
                Label lbl = null;
                PnlPrintSet.lblPrintSet_serPost.Text = "串口打印机";
                PnlPrintSet.lblPrintSet_drivePost.Text = "USB驱动打印机、网络打印机";
                PnlPrintSet.lblPrintSet_nPost.Text = "无打印机";
                PnlPrintSet.lblPrintSet_parallelport.Text = "并口打印机";
                PnlPrintSet.lblPrintSet_serPost.ForeColor = Color.FromArgb(240, 240, 240);
                PnlPrintSet.lblPrintSet_drivePost.ForeColor = Color.FromArgb(240, 240, 240);
                PnlPrintSet.lblPrintSet_nPost.ForeColor = Color.FromArgb(240, 240, 240);
                PnlPrintSet.lblPrintSet_parallelport.ForeColor = Color.FromArgb(240, 240, 240);
                switch (option)
                {
                    case PrintMode.Serilcom:
                        PnlPrintSet.lblPrintSet_serPost.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_serPost;
                        break;
                    case PrintMode.POS:
                        PnlPrintSet.lblPrintSet_drivePost.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_drivePost;
                        break;
                    case PrintMode.NoPrint:
                        PnlPrintSet.lblPrintSet_nPost.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_nPost;
                        break;
                    case PrintMode.Com:
                        PnlPrintSet.lblPrintSet_parallelport.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_parallelport;
                        break;
                }
                // lbl stays null when no case matched. An empty strvalue highlights the label but
                // adds no suffix.
                if (lbl != null)
                {
                    if (!string.IsNullOrEmpty(strvalue))
                    {
                        lbl.Text = lbl.Text + "[" + strvalue + "]";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// The list is emptied first so entries from the previous mode never remain. NoPrint leaves
        /// it empty, POS fills it through PrintList, and the other two modes fill it with six fixed
        /// port names. selIndex is zero-based: Com with selIndex 1 selects "LPT2". An index outside
        /// 0 to 5 throws, and this method does not catch it.
        /// </summary>
        private void SelPrintPost(PrintMode option, int selIndex)
        {
            this.PnlPrintSet.cmbPrintList.Items.Clear();
            this.PnlPrintSet.cmbPrintList.Text = "";
            switch (option)
            {
                case PrintMode.NoPrint:
                    break;
                case PrintMode.POS:
                    PrintList();
                    break;
                case PrintMode.Com:
                    for (int i = 1; i <= 6; i++)
                    {
                        PnlPrintSet.cmbPrintList.Items.Add("LPT" + i.ToString());
                    }
                    this.PnlPrintSet.cmbPrintList.SelectedIndex = selIndex;
                    break;
                case PrintMode.Serilcom:
                    for (int i = 1; i <= 6; i++)
                    {
                        PnlPrintSet.cmbPrintList.Items.Add("COM" + i.ToString());
                    }
                    this.PnlPrintSet.cmbPrintList.SelectedIndex = selIndex;
                    break;
            }
        }

        /// <summary>
        /// Uses the same reset-then-highlight pattern as PrintSetOption, keyed by the strings
        /// "Num", "EN", "none" and "ZH". The match is case-sensitive, so "en" highlights nothing
        /// and leaves all four labels grey.
        /// </summary>
        private void GuestShowSetOption(string option, string strvalue = "")
        {
            try
            {
                Label lbl = null;
                this.pnlMoneyBoxSet.lblGuestShow_none.Text = "无客显设备";
                this.pnlMoneyBoxSet.lblGuestShow_num.Text = "数字客显:";
                this.pnlMoneyBoxSet.lblGuestShow_ZH.Text = "中文客显:";
                this.pnlMoneyBoxSet.lblGusetShow_EN.Text = "英文客显:";
                this.pnlMoneyBoxSet.lblGuestShow_none.ForeColor = Color.FromArgb(240, 240, 240);
                this.pnlMoneyBoxSet.lblGuestShow_num.ForeColor = Color.FromArgb(240, 240, 240);
                this.pnlMoneyBoxSet.lblGuestShow_ZH.ForeColor = Color.FromArgb(240, 240, 240);
                this.pnlMoneyBoxSet.lblGusetShow_EN.ForeColor = Color.FromArgb(240, 240, 240);
                switch (option)
                {
                    case "Num":
                        this.pnlMoneyBoxSet.lblGuestShow_num.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGuestShow_num;
                        break;
                    case "EN":
                        this.pnlMoneyBoxSet.lblGusetShow_EN.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGusetShow_EN;
                        break;
                    case "none":
                        this.pnlMoneyBoxSet.lblGuestShow_none.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGuestShow_none;
                        break;
                    case "ZH":
                        this.pnlMoneyBoxSet.lblGuestShow_ZH.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGuestShow_ZH;
                        break;
                }
                if (lbl != null)
                {
                    if (!string.IsNullOrEmpty(strvalue))
                    {
                        lbl.Text = lbl.Text + "[" + strvalue + "]";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Stores the checkbox state directly in the scale settings. Nothing is validated here.
        /// </summary>
        public void chkIsOpenNewAI_Click(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.IsOpenNewAI = pnlElebalance.chkOpenNewAI.Checked;
        }

        private void SelDveScale(string strvalue = "")
        {
            try
            {
                Label lbl = null;
                if (lbl != null)
                {
                    if (!string.IsNullOrEmpty(strvalue))
                    {
                        lbl.Text = lbl.Text + "[" + strvalue + "]";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// The radio-button handlers forward to the matching panel click handlers, so clicking
        /// either the radio button or its panel takes the same path.
        /// </summary>
        private void rdoGuestShow_num_Click(object sender, EventArgs e)
        {
            pnlGusetShow_num_Click(sender, e);
        }

        private void rdoGuestShow_EN_Click(object sender, EventArgs e)
        {
            pnlGusetShow_EN_Click(sender, e);
        }

        private void rdoGuestShow_ZH_Click(object sender, EventArgs e)
        {
            pnlGuestShow_ZH_Click(sender, e);
        }

        private void rdoGuestShow_none_Click(object sender, EventArgs e)
        {
            pnlGusetShow_none_Click(sender, e);
        }

        /// <summary>
        /// The page width is stored straight away and the preview is redrawn. Unlike the column
        /// handlers below, there is no ChkPageWidth check before storing.
        /// </summary>
        private void ndExPageSet_pageWd_NumerClick()
        {
            try
            {
                this.setupSet.setupPrintPageSet.PageWidth = pnlPageSet.ndExPageSet_pageWd.Value;
                DrawTextPage();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// The value kept in setupSet acts as the last accepted width. When ChkPageWidth fails or
        /// the entry is negative, the field is reset to that value and focus is returned, which
        /// undoes the edit. For example, with 12 stored and -1 typed, the field shows 12 again.
        /// Only an accepted value redraws the preview and replaces the stored width.
        /// </summary>
        private void ndExPageSet_namewd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_namewd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_namewd.Value = setupSet.setupPrintPageSet.NameWidth;
                    pnlPageSet.ndExPageSet_namewd.SetFocus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.NameWidth = pnlPageSet.ndExPageSet_namewd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Same validate, restore and store pattern, for the quantity column, whose input control
        /// is ndExPageSet_qtyWd2.
        /// </summary>
        private void ndExPageSet_qtyWd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_qtyWd2.Value < 0)
                {
                    pnlPageSet.ndExPageSet_qtyWd2.Value = setupSet.setupPrintPageSet.QtyWidth;
                    pnlPageSet.ndExPageSet_qtyWd2.SetFocus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.QtyWidth = pnlPageSet.ndExPageSet_qtyWd2.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Same pattern, for the original-price column width.
        /// </summary>
        private void ndExPageSet_orgPriceWd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_orgPriceWd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_orgPriceWd.Value = setupSet.setupPrintPageSet.OrgPriceWidth;
                    pnlPageSet.ndExPageSet_orgPriceWd.SetFocus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.OrgPriceWidth = pnlPageSet.ndExPageSet_orgPriceWd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Same pattern, for the price column width.
        /// </summary>
        private void ndExPageSet_priceWd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_priceWd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_priceWd.Value = setupSet.setupPrintPageSet.PriceWidth;
                    pnlPageSet.ndExPageSet_priceWd.SetFocus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.PriceWidth = pnlPageSet.ndExPageSet_priceWd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Same pattern, for the line-total column width.
        /// </summary>
        private void ndExPageSet_sumMoneyWd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_sumMoneyWd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_sumMoneyWd.Value = setupSet.setupPrintPageSet.SumMoneyWidth;
                    pnlPageSet.ndExPageSet_sumMoneyWd.SetFocus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.SumMoneyWidth = pnlPageSet.ndExPageSet_sumMoneyWd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Same pattern, for the barcode column width.
        /// </summary>
        private void ndExPageSet_barcodewd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_barcodewd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_barcodewd.Value = setupSet.setupPrintPageSet.BarcodeWidth;
                    pnlPageSet.ndExPageSet_barcodewd.SetFocus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.BarcodeWidth = pnlPageSet.ndExPageSet_barcodewd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Same pattern, for the subno column, but here it is driven by the click event.
        /// </summary>
        private void ndExPageSet_subnowd_NumerClick()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_subnowd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_subnowd.Value = setupSet.setupPrintPageSet.SubnoWidth;
                    pnlPageSet.ndExPageSet_subnowd.SetFocus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.SubnoWidth = pnlPageSet.ndExPageSet_subnowd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// These click handlers route through the leave handlers, so a click and a focus loss apply
        /// the same width check.
        /// </summary>
        private void ndExPageSet_namewd_NumerClick()
        {
            ndExPageSet_namewd_NumerLeave();
        }

        private void ndExPageSet_qtyWd_NumerClick()
        {
            ndExPageSet_qtyWd_NumerLeave();
        }

        private void ndExPageSet_priceWd_NumerClick()
        {
            ndExPageSet_priceWd_NumerLeave();
        }

        private void ndExPageSet_orgPriceWd_NumerClick()
        {
            ndExPageSet_orgPriceWd_NumerLeave();
        }

        private void ndExPageSet_sumMoneyWd_NumerClick()
        {
            ndExPageSet_sumMoneyWd_NumerLeave();
        }

        /// <summary>
        /// Trimming means an entry of only whitespace is stored as an empty command.
        /// </summary>
        private void txtCutPaper_TextChanged(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.CutPaperCmd = pnlPageSet.txtCutPaper.Text.Trim();
        }

        private void txtBigTItile_TextChanged(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.BigTItileCmd = pnlPageSet.txtBigTItile.Text.Trim();
        }

        /// <summary>
        /// 展示仓库列表
        /// </summary>
        public void ShowSotckList()
        {
            try
            {
                // When the lookup returns null, the combo box keeps whatever it had before.
                List<bi_branch> branchList = BizCommon.SelStockList();
                if (branchList != null)
                {
                    // The value and display members are set before DataSource so the binding uses
                    // these fields. The current SysPara.StockNo is selected only after binding.
                    pnlSetupOP.cmbSelStock.ValueMember = "branch_no";
                    pnlSetupOP.cmbSelStock.DisplayMember = "branch_name";
                    pnlSetupOP.cmbSelStock.DataSource = branchList;
                    pnlSetupOP.cmbSelStock.DropDownStyle = ComboBoxStyle.DropDownList;
                    pnlSetupOP.cmbSelStock.SelectedValue = SysPara.StockNo;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// 保存仓库配置
        /// </summary>
        private void SaveSelStockNo()
        {
            try
            {
                // If nothing is selected or the value is empty, nothing is saved.
                string stockNo = Utils.ToStringEx(pnlSetupOP.cmbSelStock.SelectedValue, false);
                if (!string.IsNullOrEmpty(stockNo))
                {
                    Sys_systemParam sysParam = new Sys_systemParam();
                    sysParam.softid = SysPara.softid;
                    // The chosen stock is saved as system parameter 1012 for the current softid.
                    sysParam.sys_id = Utils.ToStringEx(1012, false);
                    sysParam.is_disp = "1";
                    sysParam.sys_value = stockNo;
                    BizSysParam.SaveValue(sysParam);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        #region 小键盘
        private void bntex1_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPayInfo.txtWxPulicId);
        }

        private void bntex2_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPayInfo.txtWxAppCode);

        }

        private void bntex3_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowNum(this, pnlPayInfo.txtWxStoreId);
        }

        private void bntex4_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPayInfo.txtWxCerPwd);

        }

        private void bntex5_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPayInfo.txtAliyPayCarId);
        }

        private void bntex6_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPayInfo.txtAliyAppCode);
        }

        private void bntex7_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlMoneyBoxSet.txtbMoneyBox_Cmd);
        }

        private void btnCutPaper_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPageSet.txtCutPaper);
        }

        private void btnBigTItile_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPageSet.txtBigTItile);
        }

        #endregion

        private void bntTestMoneyBox_Click(object sender, EventArgs e)
        {
            try
            {
                // The current settings are saved first, then the cash box is opened. A failure
                // shows the reason that Cashbox.Open returned through errMsg.
                SaveConfig();
                string errMsg = string.Empty;
                if (!MILELOR.Cloud.POS.Device.Cashbox.Open(ref errMsg))
                {
                    MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// The print runs on a background thread while a Task polls for a timeout, and a modal wait
        /// form blocks the UI thread until one side closes it. The claimed flag is switched from 0
        /// to 1 by Interlocked.CompareExchange, so only the first side to finish closes the wait
        /// form and reports a result. The losing side exits without a message.
        /// </summary>
        private void btnTestPrint_Click(object sender, EventArgs e)
        {
            SaveConfig();
            try
            {
                StringBuilder sText = new StringBuilder();
                sText.Append("0123456798 \n");
                sText.Append("abcdefg \n");
                sText.Append("hijklmn \n");
                sText.Append("opqrstuvwxyz \n");
                sText.Append("打印结束 \n");
                string errMsg = string.Empty;
                MILELOR.Cloud.POS.ControlEx.FrmWait frmWait = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                // finish and print are set by the print thread or the watcher and read in the
                // watcher's loop to know when to stop polling.
                bool finish = false;
                bool print = false;
                int claimed = 0;
                Thread thd = new Thread(new ThreadStart(() =>
                {

                    // Printer.Print fills errMsg by ref when it fails. That text is what the
                    // failure message shows.
                    if (!Printer.Print("DemoSoft打印测试", Utils.ToStringEx(sText, false), null, ref errMsg))
                    {
                        // If the watcher has already claimed the outcome after a timeout, this
                        // thread returns without closing anything a second time.
                        if (Interlocked.CompareExchange(ref claimed, 1, 0) != 0) return;
                        FrmWait(frmWait);
                        finish = true;
                        MessageBoxEx.Show(this, "打印失败，失败原因：" + errMsg);
                    }
                    else
                    {
                        // The same claim guard applies on success, so a late success after a
                        // timeout shows nothing.
                        if (Interlocked.CompareExchange(ref claimed, 1, 0) != 0) return;
                        FrmWait(frmWait);
                        MessageBoxEx.Show(this, "打印成功");
                        print = true;
                    }
                }));
                new Task(new Action(() =>
                {
                    // The watcher checks once per second whether the print thread has set finish
                    // or print.
                    DateTime dtBegin = DateTime.Now;
                    while (true)
                    {
                        if (finish || print)
                        {
                            break;
                        }
                        // This compares the Seconds component of the elapsed time, so with
                        // one-second polls the timeout branch runs at about six seconds.
                        if ((DateTime.Now - dtBegin).Seconds > 5 && !print)
                        {
                            // If the print thread claimed first, its own message and close take
                            // effect and the watcher just stops.
                            if (Interlocked.CompareExchange(ref claimed, 1, 0) != 0)
                            {
                                break;
                            }
                            // The Task runs off the UI thread, so the timeout message, the abort
                            // of the print thread and closing the wait form are marshalled through
                            // Invoke. The else branch performs the same steps directly.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, "打印超时，请检查打印机设置");
                                    if (thd != null)
                                    {
                                        thd.Abort();
                                    }

                                    finish = true;
                                    FrmWait(frmWait);
                                }));
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "打印超时，请检查打印机设置");
                                if (thd != null)
                                {
                                    thd.Abort();
                                }
                                finish = true;
                                FrmWait(frmWait);
                            }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                })).Start();
                // A background thread does not keep the process alive. It is started after the
                // watcher so the timeout clock is already running.
                thd.IsBackground = true;
                thd.Start();
                // ShowDialog blocks here until FrmWait closes the form from whichever side claimed
                // the outcome.
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// Close is marshalled onto the UI thread with Invoke, which blocks the calling thread
        /// until the form has closed.
        /// </summary>
        private void FrmWait(Form frm)
        {
            this.Invoke(new ThreadStart(() =>
            {
                frm.Close();
            }));
        }



        #region 数字验证

        /// <summary>
        /// Only the codes 48 to 57 and 8 get through. Any other key is marked Handled and never
        /// reaches the box, so typing 'a' (code 97) has no effect.
        /// </summary>
        private void textBoxEx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            Int32 c = Convert.ToInt32(e.KeyChar);
            if (c < 48 || c > 57) //0-9,退格键(Backspace)
                if (c != 8)
                    e.Handled = true;            //处理事件
        }
        #endregion


        private void btnClearData_Click(object sender, EventArgs e)
        {
            try
            {
                // The clear only goes ahead if the user answers Yes and AuthOper.Authorized then
                // grants "AG". A denial returns quietly.
                DialogResult reslut = MessageBoxEx.Show(this, "您确定要清除所有数据吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (reslut == DialogResult.Yes)
                {
                    Boolean bolPost = AuthOper.Authorized("AG", "", "");
                    if (!bolPost)
                    {
                        return;
                    }
                    // After the database is cleared, every process with one of the listed names is
                    // ended. That includes the running application if its process name is among
                    // them.
                    BizSystem.ClearDb("");
                    MessageBoxEx.Show(this, "清除数据完成，软件将关闭！！");
                    KillPro("MILELOR.Cloud.POS");
                    KillPro("MILELOR.Cloud.POS.Food");
                    KillPro("MILELOR.Cloud.POS.Clothing");
                    KillPro("MILELOR.Cloud.POS.Farm");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// ProcessName has no extension, and the == comparison is exact and case-sensitive. Each
        /// match is killed and awaited before the scan continues. The one-second sleep happens even
        /// when nothing matched. An exception, such as a process that cannot be killed, is logged
        /// and ends the scan early.
        /// </summary>
        private void KillPro(string proname)
        {
            try
            {
                Process[] processList = Process.GetProcesses();
                foreach (Process process in processList)
                {
                    if (process.ProcessName == proname)
                    {
                        process.Kill();
                        process.WaitForExit();
                    }
                }
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        #region 电子秤
        /// <summary>
        /// Same panel-switch pattern as the other tabs: the other panels are hidden, then the scale
        /// panel fills the form.
        /// </summary>
        private void btnElebalance_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            this.pnlElebalance.Dock = DockStyle.Fill;
            this.pnlElebalance.Visible = true;
        }


        /// <summary>
        /// The scale name shown in the label decides which extra options are visible. The flag
        /// selector appears when the name contains "力度". The continue option appears only for two
        /// exact model names, and only when the trade is Restaurant.
        /// </summary>
        private void lblSelDveScale_TextChanged(object sender, EventArgs e)
        {
            var name = this.pnlElebalance.lblSelDveScale.Text;
            if (name.IndexOf("力度") != -1)
            {
                this.pnlElebalance.lblFlag.Visible = this.pnlElebalance.cmbFlag.Visible = true;
            }
            else
            {
                this.pnlElebalance.lblFlag.Visible = this.pnlElebalance.cmbFlag.Visible = false;
            }
            if ((name.Equals("大华ACS-A") || name.Equals("PBX-OS2系列")) && SysPara.Trade == PosTrade.Restaurant)
            {
                this.pnlElebalance.lblContinue.Visible = this.pnlElebalance.cbIsContinue.Visible = true;
            }
            else
            {
                this.pnlElebalance.lblContinue.Visible = this.pnlElebalance.cbIsContinue.Visible = false;
            }
        }

        /// <summary>
        /// Opens the selector for the second scale setting. Its callback writes scalgeEBDownName
        /// and updates no label.
        /// </summary>
        private void pnlSelEBoption_Click(object sender, EventArgs e)
        {
            FrmSelOption frmSelDveScale = new FrmSelOption(seloption.DveScaleDown);
            frmSelDveScale.BackSelValue += SelScaleBack2;
            frmSelDveScale.ShowDialog();
        }
        /// <summary>
        /// Opens the main scale selector. Its callback updates both the label and the settings.
        /// </summary>
        private void pnlSelScale_Click(object sender, EventArgs e)
        {
            FrmSelOption frmSelDveScale = new FrmSelOption(seloption.DveScale);
            frmSelDveScale.BackSelValue += SelScaleBack;
            frmSelDveScale.ShowDialog();
        }

        /// <summary>
        /// Setting the label text fires lblSelDveScale_TextChanged when the text changes, so
        /// choosing a scale also refreshes which flag and continue controls are visible.
        /// </summary>
        private void SelScaleBack(string selDev)
        {
            pnlElebalance.lblSelDveScale.Text = selDev;
            setupSet.SelScaleShow.scalgeName = selDev;
        }

        private void SelScaleBack2(string selDev)
        {
            setupSet.SelScaleShow.scalgeEBDownName = selDev;
        }

        private void lblSelDveScale_Click(object sender, EventArgs e)
        {
            pnlSelScale_Click(sender, e);
        }


        #endregion

        /// <summary>
        /// Opens the scale item form with a throwaway test item priced at 1, so the scale can be
        /// tried without a real product.
        /// </summary>
        private void bntex9_Click(object sender, EventArgs e)
        {
            MILELOR.Cloud.POS.Model.bi_item item = new MILELOR.Cloud.POS.Model.bi_item();
            item.item_name = "测试商品";
            item.sale_prc = 1;
            FrmScaleItem frmScaleItem = new FrmScaleItem(item, 2);
            frmScaleItem.ShowDialog();
        }

        /// <summary>
        /// The two port boxes are separate. cmProtOp feeds setupOpSet, while cmProt on the scale
        /// panel feeds SelScaleShow.
        /// </summary>
        private void cmProtOp_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.SerialPort = pnlSetupOP.cmProt.Text;
        }

        private void cmProt_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.SerialPort = pnlElebalance.cmProt.Text;
        }

        private void cmbFlag_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.StateFlag = pnlElebalance.cmbFlag.Text;
        }

        /// <summary>
        /// The scale handlers from here store each combo box's Text as a raw string. Nothing is
        /// parsed or range-checked at this point.
        /// </summary>
        private void cmbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.BaudRate = pnlElebalance.cmbBaudRate.Text;
        }

        public void cmdAIEncrypt_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.AIEncrypt = pnlElebalance.cboAIList.Text;
        }

        private void cboScaleWC_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.ScaleWC = pnlElebalance.cboScaleWC.Text;
        }

        private void txtAIIdentifySussModel_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.AIIdentifySussModel = pnlElebalance.txtAIIdentifySussModel.Text;
        }

        private void cmbWeightNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.WeightNum = pnlElebalance.cmbWeightNum.Text;
        }

        /// <summary>
        /// The flag is stored first, then the position, font size, left width and name-wrap inputs
        /// are enabled or disabled. The item picture and original-price rows and the image, media
        /// and serial panels are shown or hidden to match.
        /// </summary>
        private void chkIsUseDis_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsUserDis = pnlSetupOP.chkIsUseDis.Checked;
            if (setupSet.setupOpSet.IsUserDis)
            {
                this.pnlSetupOP.TxtDis_X.Enabled = true;
                this.pnlSetupOP.TxtDis_Y.Enabled = true;
                this.pnlSetupOP.txtDis_FontSize.Enabled = true;
                this.pnlSetupOP.txtLeftWidth.Enabled = true;
                this.pnlSetupOP.chkDisNameWrap.Enabled = true;
                this.pnlSetupOP.lblShowItemPic.Visible = true;
                this.pnlSetupOP.chkIsShowItemPic.Visible = true;
                this.pnlSetupOP.lblShowItemOrg.Visible = true;
                this.pnlSetupOP.chkIsShowItemOrg.Visible = true;
                this.pnlSetupOP.pnlSelfImg.Visible = true;
                this.pnlSetupOP.pnlMedia.Visible = true;
                this.pnlSetupOP.pnlSerial.Visible = true;
            }
            else
            {
                this.pnlSetupOP.TxtDis_X.Enabled = false;
                this.pnlSetupOP.TxtDis_Y.Enabled = false;
                this.pnlSetupOP.txtDis_FontSize.Enabled = false;
                this.pnlSetupOP.txtLeftWidth.Enabled = false;
                this.pnlSetupOP.chkDisNameWrap.Enabled = false;
                this.pnlSetupOP.lblShowItemPic.Visible = false;
                this.pnlSetupOP.chkIsShowItemPic.Visible = false;
                this.pnlSetupOP.lblShowItemOrg.Visible = false;
                this.pnlSetupOP.chkIsShowItemOrg.Visible = false;
                this.pnlSetupOP.pnlSelfImg.Visible = false;
                this.pnlSetupOP.pnlMedia.Visible = false;
                this.pnlSetupOP.pnlSerial.Visible = false;
            }
        }

        /// <summary>
        /// Reads the same chkIsUseDis checkbox and applies the same toggling as chkIsUseDis_Click,
        /// except that txtLeftWidth is left as it is.
        /// </summary>
        private void chkIsOpenVoice(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsUserDis = pnlSetupOP.chkIsUseDis.Checked;
            if (setupSet.setupOpSet.IsUserDis)
            {
                this.pnlSetupOP.TxtDis_X.Enabled = true;
                this.pnlSetupOP.TxtDis_Y.Enabled = true;
                this.pnlSetupOP.txtDis_FontSize.Enabled = true;
                this.pnlSetupOP.chkDisNameWrap.Enabled = true;
                this.pnlSetupOP.lblShowItemPic.Visible = true;
                this.pnlSetupOP.chkIsShowItemPic.Visible = true;
                this.pnlSetupOP.lblShowItemOrg.Visible = true;
                this.pnlSetupOP.chkIsShowItemOrg.Visible = true;
                this.pnlSetupOP.pnlSelfImg.Visible = true;
                this.pnlSetupOP.pnlMedia.Visible = true;
                this.pnlSetupOP.pnlSerial.Visible = true;
            }
            else
            {
                this.pnlSetupOP.TxtDis_X.Enabled = false;
                this.pnlSetupOP.TxtDis_Y.Enabled = false;
                this.pnlSetupOP.txtDis_FontSize.Enabled = false;
                this.pnlSetupOP.chkDisNameWrap.Enabled = false;
                this.pnlSetupOP.lblShowItemPic.Visible = false;
                this.pnlSetupOP.chkIsShowItemPic.Visible = false;
                this.pnlSetupOP.lblShowItemOrg.Visible = false;
                this.pnlSetupOP.chkIsShowItemOrg.Visible = false;
                this.pnlSetupOP.pnlSelfImg.Visible = false;
                this.pnlSetupOP.pnlMedia.Visible = false;
                this.pnlSetupOP.pnlSerial.Visible = false;
            }
        }

        /// <summary>
        /// Copies the checkbox state into setupOpSet with no further checks.
        /// </summary>
        private void chkIsShowItemPic_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowItemPic = pnlSetupOP.chkIsShowItemPic.Checked;
        }

        public void chkRemoteSaveSale_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsRemoteSaveSale = pnlSetupOP.chkRemoteSaveSale.Checked;
        }

    }
}
