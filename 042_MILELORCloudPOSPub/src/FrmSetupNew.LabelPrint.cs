/*
 * Settings-form event handlers copy control values into the shared setupSet object, in its
 * print-page, operation and port sections, and show or hide option panels based on which
 * input-mode radio button is checked. Loader methods fill combo boxes from several sources: label
 * printer types from Ptoption.xml, installed Windows printers, text-to-speech voices from the
 * BWTTS SDK, and label template files from disk. Each loader then preselects a saved value or
 * falls back to a default. When the form closes, pay types, functions and the configuration are
 * saved, and then the handwriting input is shut down.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Diagnostics;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        #region 事件

        /// <summary>
        /// 重新加载会员卷配置
        /// </summary>
        private void btnReLoadCookies_Click(object sender, EventArgs e)
        {
            // Reloads through BizCookiesData.LoadCookies and ignores any result; the form's state
            // is not touched.
            BizCookiesData.LoadCookies();
        }

        /// <summary>
        /// 设置字体样式
        /// </summary>
        private void btnSetFontSize_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the settings form waits until it closes, and nothing is read
            // back from it here.
            FrmFontStyleSet set = new FrmFontStyleSet();
            set.ShowDialog();
        }

        /// <summary>
        /// 小票打印时，显示会员
        /// </summary>
        private void chkPrintVipTel_Click(object sender, EventArgs e)
        {
            // Unlike the hide-phone handler below, this one also redraws the sample ticket with
            // DrawTextPage, so the preview updates at once.
            setupSet.setupPrintPageSet.IsPrintVipTel = pnlPageSet.chkpnlPrintVipTel.Checked;
            this.DrawTextPage();
        }

        /// <summary>
        /// 小票打印时，隐藏会员手机号为：1365555****
        /// </summary>
        private void chkPrintHideVipTel_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintHideVipTel = pnlPageSet.chkPrintHideVipTel.Checked;
        }

        private void cboTitleFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = pnlPageSet.cboTitleFont.SelectedIndex;
            // Maps the selected index to a stored label: 0 is small, 1 is medium and 2 is large,
            // so picking index 1 stores "中号字体". An index of -1 (nothing selected) or any other
            // value leaves the setting unchanged.
            switch (index)
            {
                case 0:
                    setupSet.setupPrintPageSet.TicketTitleFont = "小号字体";
                    break;
                case 1:
                    setupSet.setupPrintPageSet.TicketTitleFont = "中号字体";
                    break;
                case 2:
                    setupSet.setupPrintPageSet.TicketTitleFont = "大号字体";
                    break;
                default:
                    break;
            }
        }

        private void cboContentFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = pnlPageSet.cboContentFont.SelectedIndex;
            // Uses the same 0/1/2 to small/medium/large mapping as the title font; other indexes
            // keep the previous value.
            switch (index)
            {
                case 0:
                    setupSet.setupPrintPageSet.TicketContentFont = "小号字体";
                    break;
                case 1:
                    setupSet.setupPrintPageSet.TicketContentFont = "中号字体";
                    break;
                case 2:
                    setupSet.setupPrintPageSet.TicketContentFont = "大号字体";
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 选择写卡器端口
        /// </summary>
        private void CmbXzbPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the combo's displayed Text, not its SelectedItem, so a typed-in port name is
            // also accepted.
            setupSet.setupOpSet.XzbPortName = pnlComSet.cmbXzbPortName.Text;
        }

        /// <summary>
        /// 启用触摸屏功能 1-不启用 2-启用 快餐 3-餐厅
        /// </summary>
        private void rbtTouch_Click(object sender, EventArgs e)
        {
            // The theme panel is hidden first and shown again only in keyboard mode, so it never
            // stays visible after switching to a touch mode.
            this.panelSetupOPNew.pnlTheme.Visible = false;
            if (panelSetupOPNew.rbtKeyboard.Checked) this.panelSetupOPNew.pnlTheme.Visible = true;
            if (panelSetupOPNew.rbtTouchNew.Checked)
            {
                btnNewMainSet.Visible = true;
                panelSetupOPNew.pnlNewTouchClsFont.Visible = true;
            }
            else
            {
                btnNewMainSet.Visible = false;
                panelSetupOPNew.pnlNewTouchClsFont.Visible = false;
            }

            // The fast-food panels depend on the radio button's caption being exactly "快餐版本" as
            // well as on it being checked. If the caption text changes, these panels never appear.
            if (panelSetupOPNew.rbtTouch.Text == "快餐版本" && panelSetupOPNew.rbtTouch.Checked)
            {
                panelSetupOPNew.pnlKCisShowMainTaste.Visible = true;
                panelSetupOPNew.pnlPayTheme.Visible = true;
            }
            else
            {
                panelSetupOPNew.pnlKCisShowMainTaste.Visible = false;
                panelSetupOPNew.pnlPayTheme.Visible = false;
            }
        }

        /// <summary>
        /// 启用触摸屏功能 1-不启用 2-启用 快餐 3-餐厅
        /// </summary>
        private void rbtTouchNew_Click(object sender, EventArgs e)
        {
            // Both theme panels are hidden every time. Only the keyboard-mode theme panel can come
            // back in this handler, so the pay theme panel stays hidden after this click.
            this.panelSetupOPNew.pnlTheme.Visible = false;
            this.panelSetupOPNew.pnlPayTheme.Visible = false;
            if (panelSetupOPNew.rbtKeyboard.Checked) this.panelSetupOPNew.pnlTheme.Visible = true;

            if (panelSetupOPNew.rbtTouchNew.Checked)
            {
                pnlNewMainSet.Visible = true;
                panelSetupOPNew.pnlNewMainStyle.Visible = true;
                btnNewMainSet.Visible = true;
                panelSetupOPNew.pnlNewTouchClsFont.Visible = true;
            }
            else
            {
                panelSetupOPNew.pnlNewMainStyle.Visible = false;
                btnNewMainSet.Visible = false;
                pnlNewMainSet.Visible = false;
                panelSetupOPNew.pnlNewTouchClsFont.Visible = false;
            }
        }

        /// <summary>
        /// 选择发音语音
        /// </summary>
        private void CmbSysVoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Voice names come from a CRLF-separated SDK buffer, so any stray line break is
            // stripped before storing. The index is kept alongside the name.
            setupSet.setupOpSet.SysVoice = panelSetupOPNew.cmbSysVoices.Text.Replace("\r\n", "");
            setupSet.setupOpSet.SysVoiceIndex = panelSetupOPNew.cmbSysVoices.SelectedIndex;
        }      

        /// <summary>
        /// 获取标签打印模板设计 
        /// </summary>
        private void GetLablePrintMold(string printDivType)
        {
            // A null or empty saved type falls back to "TSC_B_2404".
            if (string.IsNullOrEmpty(printDivType)) printDivType = "TSC_B_2404";
            // If Ptoption.xml gives a null object, or it has no DivPrint list, the method returns
            // and leaves the combo as it was.
            PtOption ptoption = (PtOption)Xml.Load(typeof(PtOption), "Ptoption.xml");
            if (ptoption != null)
            {
                if (ptoption.DivPrint != null)
                {
                    string[] divs = null;
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    foreach (var item in ptoption.DivPrint)
                    {
                        // Each entry is read as "key,display text". Entries without a comma are
                        // skipped and anything after the second field is ignored. A repeated key
                        // makes Dictionary.Add throw, and this method does not catch it.
                        divs = item.Split(new char[] { ',' });
                        if (divs != null && divs.Length > 1) dic.Add(divs[0], divs[1]);
                    }
                    // Binding the dictionary through a BindingSource exposes KeyValuePair items,
                    // which is why DisplayMember is "Value" and ValueMember is "Key".
                    BindingSource bs = new BindingSource();
                    bs.DataSource = dic;
                    pnlFoodSetup.cmbPrintMold.DataSource = bs;//设置数值源
                    pnlFoodSetup.cmbPrintMold.DisplayMember = "Value";//设置显示的文本
                    pnlFoodSetup.cmbPrintMold.ValueMember = "Key";
                    pnlFoodSetup.cmbPrintMold.Text = printDivType;
                }
            }
        }

        /// <summary>
        /// 获取标签打印机信息 
        /// </summary>
        private void GetLablePrintInfo(string printName)
        {
            PrintDocument doc = new PrintDocument();
            // A fresh PrintDocument starts with the system default printer, so this holds the
            // default printer's name.
            string nowPath = doc.PrinterSettings.PrinterName;
            pnlFoodSetup.cmbPrint.Items.Clear();
            foreach (string Pnames in PrinterSettings.InstalledPrinters)
            {
                pnlFoodSetup.cmbPrint.Items.Add(Pnames);
            }
            // With no installed printers the list stays empty and no text is set.
            if (pnlFoodSetup.cmbPrint.Items.Count > 0)
            {
                // With no saved printer the default printer is selected, so the first open shows
                // the system default.
                if (string.IsNullOrEmpty(printName))
                {
                    pnlFoodSetup.cmbPrint.Text = nowPath;
                }
                else
                {
                    pnlFoodSetup.cmbPrint.Text = printName;
                }
            }
        }

        /// <summary>
        /// 获取系统发音列表 
        /// </summary>
        private void GetSysVoiceList(string choiceVoice)
        {
            try
            {
                // The SDK writes the voice list into this buffer, sized for 10240 characters.
                StringBuilder bfrDevInfo = new StringBuilder(1024 * 10);
                int ret = BWWinTTSSDK.BWTTS_GetSysVoices(bfrDevInfo);
                panelSetupOPNew.cmbSysVoices.Items.Clear();
                // Only a return value of 1 is treated as success. Any other value leaves the voice
                // list empty.
                if (ret == 1)
                {
                    string[] strVs = Utils.ToStringEx(bfrDevInfo, false).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in strVs)
                        panelSetupOPNew.cmbSysVoices.Items.Add(str);
                    if (panelSetupOPNew.cmbSysVoices.Items.Count > 0)
                    {
                        if (string.IsNullOrEmpty(choiceVoice))
                            panelSetupOPNew.cmbSysVoices.SelectedIndex = 0;
                        else
                        {
                            // A saved voice that is no longer installed falls back to the first
                            // voice, so the combo always has a selection when any voice exists.
                            int found = panelSetupOPNew.cmbSysVoices.Items.IndexOf(choiceVoice);
                            panelSetupOPNew.cmbSysVoices.SelectedIndex = found >= 0 ? found : 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure, including an exception from the SDK call, is logged, and the list
                // may be left partly filled.
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// 加载标签模板 
        /// </summary>
        private void GetLabelPrintModel(string modelName)
        {
            try
            {
                // This relative folder is checked against the current working directory, while the
                // path built below uses the executable's folder.
                string basePath_LabelPrintMold = "PrintMold";
                if (!Directory.Exists(basePath_LabelPrintMold))
                {
                    // A missing template folder is first rebuilt from PrintMold.zip if the archive
                    // is present.
                    if (File.Exists("PrintMold.zip"))
                    {
                        ZipMold();
                    }
                    else
                    {
                        Directory.CreateDirectory(basePath_LabelPrintMold);
                        pnlFoodSetup.cmbBarcodeModel.Items.Add("默认模板");
                    }
                }
                if (Directory.Exists(basePath_LabelPrintMold))
                {
                    string dir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                    string path = System.IO.Path.Combine(dir, "PrintMold");
                    // The new label-printing option reads templates from Print\PrintBarModel
                    // instead of PrintMold.
                    if (pnlFoodSetup.cbxIsNewPrintLabel.Checked) path = System.IO.Path.Combine(dir, "Print", "PrintBarModel");
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    string[] FlNames = Directory.GetFiles(path);
                    string defaultModel = "32x19Default";
                    if (pnlFoodSetup.cbxIsNewPrintLabel.Checked) defaultModel = "default";
                    pnlFoodSetup.cmbBarcodeModel.Items.Clear();
                    pnlFoodSetup.cmbNewBarcodeModel.Items.Clear();
                    foreach (string item in FlNames)
                    {
                        // The file name is the text after the last backslash and before the first
                        // dot, so "...\PrintMold\32x19Default.ext" gives "32x19Default". A name
                        // such as "a.b.ext" gives only "a".
                        var temp = item.Split('\\');
                        string modelTemp = Utils.ToStringEx(temp[temp.Length - 1], false).Split('.')[0];
                        pnlFoodSetup.cmbBarcodeModel.Items.Add(modelTemp);
                        pnlFoodSetup.cmbNewBarcodeModel.Items.Add(modelTemp);
                    }
                    // The old combo shows the saved model, or the default when none is saved. The
                    // new combo is always reset to the default model.
                    if (pnlFoodSetup.cmbBarcodeModel.Items.Count > 0)
                    {
                        if (string.IsNullOrEmpty(modelName))
                        {
                            pnlFoodSetup.cmbBarcodeModel.Text = defaultModel;
                        }
                        else
                        {
                            pnlFoodSetup.cmbBarcodeModel.Text = modelName;
                        }
                        pnlFoodSetup.cmbNewBarcodeModel.Text = defaultModel;
                    }
                }
                else
                {
                    // Reached only when the folder is still missing, for example when extracting
                    // the archive did not create a PrintMold folder.
                    MessageBox.Show("没有找到模板，请设计！");
                }
            }
            catch (Exception err)
            {
                // Errors such as an unreadable folder are logged and the combos keep whatever was
                // added before the failure.
                Log.WriteLog(typeof(FrmSetupNew), err);
            }
        }

        /// <summary>
        /// 解压模版
        /// </summary>
        private void ZipMold()
        {
            string dir = Application.StartupPath;
            // The archive is extracted from the startup folder into that same folder. The check
            // that follows passes only if the archive contains a PrintMold folder.
            Zip.UnZip(Path.Combine(dir, "PrintMold.zip"), dir, dir, "zip", "");
        }

        /// <summary>
        /// 窗体关闭时的事件
        /// </summary>
        private void FrmSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving runs on every close, with no confirmation: first pay types, then functions,
            // then the whole configuration. The handwriting input is shut down last.
            this.btnSavePayType();
            this.btnSaveFunC();
            this.SaveConfig();
            Cloud.POS.ControlEx.ShowKeyBorard.KillHandInput();
        }

        #endregion
    }
}
