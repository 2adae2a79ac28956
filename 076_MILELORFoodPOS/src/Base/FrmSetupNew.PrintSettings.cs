/*
 * Moves printing and front-device settings between the shared posConfig object and the setup
 * panels: each Save method copies control values into posConfig, and the matching Load method
 * copies them back. The label-print part lists template files from the LabelPrintReport folder
 * into a combo box bound to path/name pairs, lists installed printers, and drives
 * BWPrintEditorReport through Init, Ready, ExecPrint and then Free for the live preview, the
 * preview button and the design button. Scale choice goes through a FrmSelOption dialog whose
 * callback updates both the panel and posConfig at once. Payment types load on a background task
 * and are marshalled back to the UI thread before the list view is filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Device;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetupNew : FormBase
    {
        #region 保存加载设置
        /// <summary>
        /// The two cut counts are written only when their text parses as an int, so text like "abc"
        /// or an empty box leaves the previous ItemCutNum or SheetNoCutNum unchanged. Every other
        /// value is copied with no check.
        /// </summary>
        private void SavePrintStyle()
        {
            int sheetNoCut;
            if (int.TryParse(this.pnlPrintStyle1.txtSheetNoCut.Text, out sheetNoCut))
                posConfig.PrintStyle.SheetNoCutNum = sheetNoCut;
            int itemCut;
            if (int.TryParse(this.pnlPrintStyle1.txtItemCut.Text, out itemCut))
                posConfig.PrintStyle.ItemCutNum = itemCut;
            posConfig.PrintStyle.DeskCodePath = this.pnlPrintStyle1.txtDeskCodePath.Text;//桌台二维码打印模板
            posConfig.PrintStyle.CodePath = this.pnlPrintStyle1.txtCodePath.Text;//结账二维码打印模板

            // Each font is stored as name, size and style text. LoadPrintStyle turns the style
            // text back into a FontStyle with Enum.Parse, so the stored form must stay one that
            // Enum.Parse accepts.
            posConfig.PrintStyleConfig.fontBigName = this.pnlPrintStyle1.lblBig.Font.Name;
            posConfig.PrintStyleConfig.fontBigSize = this.pnlPrintStyle1.lblBig.Font.Size;
            posConfig.PrintStyleConfig.fontBigStyle = Utils.ToStringEx(this.pnlPrintStyle1.lblBig.Font.Style);

            posConfig.PrintStyleConfig.fontMidName = this.pnlPrintStyle1.lblMid.Font.Name;
            posConfig.PrintStyleConfig.fontMidSize = this.pnlPrintStyle1.lblMid.Font.Size;
            posConfig.PrintStyleConfig.fontMidStyle = Utils.ToStringEx(this.pnlPrintStyle1.lblMid.Font.Style);

            posConfig.PrintStyleConfig.fontSmallName = this.pnlPrintStyle1.lblSmall.Font.Name;
            posConfig.PrintStyleConfig.fontSmallSize = this.pnlPrintStyle1.lblSmall.Font.Size;
            posConfig.PrintStyleConfig.fontSmallStyle = Utils.ToStringEx(this.pnlPrintStyle1.lblSmall.Font.Style);

            // The up-down values are converted to int through Utils.ToIntEx before they are stored
            // as the width and height of each font size.
            posConfig.PrintStyleConfig.fontBigWidth = Utils.ToIntEx(this.pnlPrintStyle1.udBigWidth.Value);
            posConfig.PrintStyleConfig.fontBigHeight = Utils.ToIntEx(this.pnlPrintStyle1.udBigHeight.Value);

            posConfig.PrintStyleConfig.fontMidWidth = Utils.ToIntEx(this.pnlPrintStyle1.udMidWidth.Value);
            posConfig.PrintStyleConfig.fontMidHeight = Utils.ToIntEx(this.pnlPrintStyle1.udMidHeight.Value);

            posConfig.PrintStyleConfig.fontSmallWidth = Utils.ToIntEx(this.pnlPrintStyle1.udSmallWidth.Value);
            posConfig.PrintStyleConfig.fontSmallHeight = Utils.ToIntEx(this.pnlPrintStyle1.udSmallHeight.Value);
        }

        /// <summary>
        /// Reverses SavePrintStyle. The cut counts and the two template paths are always written.
        /// The font block is skipped when PrintStyleConfig is null, and the labels then keep the
        /// fonts they already had.
        /// </summary>
        private void LoadPrintStyle()
        {
            this.pnlPrintStyle1.txtItemCut.Text = Convert.ToString(posConfig.PrintStyle.ItemCutNum);
            this.pnlPrintStyle1.txtSheetNoCut.Text = Convert.ToString(posConfig.PrintStyle.SheetNoCutNum);
            this.pnlPrintStyle1.txtDeskCodePath.Text = posConfig.PrintStyle.DeskCodePath;
            this.pnlPrintStyle1.txtCodePath.Text = posConfig.PrintStyle.CodePath;

            PrintStyleConfig printStyleConfig = posConfig.PrintStyleConfig;
            if (printStyleConfig != null)
            {
                // Enum.Parse accepts comma-separated flag names such as "Bold, Italic", because
                // FontStyle is a flags enum. It throws on empty or unknown text, and nothing here
                // catches that.
                this.pnlPrintStyle1.lblBig.Font = new Font(printStyleConfig.fontBigName, printStyleConfig.fontBigSize, (FontStyle)Enum.Parse(typeof(FontStyle), printStyleConfig.fontBigStyle));
                this.pnlPrintStyle1.lblMid.Font = new Font(printStyleConfig.fontMidName, printStyleConfig.fontMidSize, (FontStyle)Enum.Parse(typeof(FontStyle), printStyleConfig.fontMidStyle));
                this.pnlPrintStyle1.lblSmall.Font = new Font(printStyleConfig.fontSmallName, printStyleConfig.fontSmallSize, (FontStyle)Enum.Parse(typeof(FontStyle), printStyleConfig.fontSmallStyle));

                // A NumericUpDown throws if a stored value lies outside its Minimum to Maximum
                // range, so the saved sizes must fit the ranges set on these controls.
                this.pnlPrintStyle1.udBigWidth.Value = printStyleConfig.fontBigWidth;
                this.pnlPrintStyle1.udBigHeight.Value = printStyleConfig.fontBigHeight;

                this.pnlPrintStyle1.udMidWidth.Value = printStyleConfig.fontMidWidth;
                this.pnlPrintStyle1.udMidHeight.Value = printStyleConfig.fontMidHeight;

                this.pnlPrintStyle1.udSmallWidth.Value = printStyleConfig.fontSmallWidth;
                this.pnlPrintStyle1.udSmallHeight.Value = printStyleConfig.fontSmallHeight;
            }
        }

        /// <summary>
        /// 电子秤
        /// </summary>
        private void SaveElebalance()
        {
            // All scale settings, baud rate included, are kept as control text. Nothing here
            // checks that the port or rate is valid.
            posConfig.SelScaleShow.scalgeName = this.pnlElebalance1.lblSelDveScale.Text;
            posConfig.SelScaleShow.StateFlag = this.pnlElebalance1.cmbFlag.Text;
            posConfig.SelScaleShow.SerialPort = this.pnlElebalance1.cmProt.Text;
            posConfig.SelScaleShow.BaudRate = this.pnlElebalance1.cmbBaudRate.Text;
            posConfig.SelScaleShow.IsAutoEnter = this.pnlElebalance1.chkIsAutoEnter.Checked;
            posConfig.SelScaleShow.IsDouWeight = this.pnlElebalance1.chkIsDoubleWeight.Checked;
        }

        private void LoadElebalance()
        {
            // An empty stored name is treated the same as the "无电子秤_none" sentinel. It is replaced
            // by the sentinel and the connection controls are disabled. This method does not
            // enable them for a real scale, so they keep their current Enabled state; SelScaleBack
            // is where they are switched on.
            string scaleName = posConfig.SelScaleShow.scalgeName;

            if (string.IsNullOrEmpty(scaleName) || scaleName.Equals("无电子秤_none"))
            {
                scaleName = "无电子秤_none";
                pnlElebalance1.cmbFlag.Enabled = false;
                pnlElebalance1.cmProt.Enabled = false;
                pnlElebalance1.cmbBaudRate.Enabled = false;
                pnlElebalance1.chkIsAutoEnter.Enabled = false;
                pnlElebalance1.chkIsDoubleWeight.Enabled = false;
            }

            this.pnlElebalance1.lblSelDveScale.Text = scaleName;

            // The flag label and combo are visible only when the scale name contains "力度". This is
            // decided at load time, and SelScaleBack does not change it.
            if (scaleName.IndexOf("力度") != -1)
            {
                this.pnlElebalance1.lblFlag.Visible = pnlElebalance1.cmbFlag.Visible = true;
            }
            else
            {
                this.pnlElebalance1.lblFlag.Visible = pnlElebalance1.cmbFlag.Visible = false;
            }

            this.pnlElebalance1.cmbFlag.Text = posConfig.SelScaleShow.StateFlag;
            this.pnlElebalance1.cmProt.Text = posConfig.SelScaleShow.SerialPort;
            this.pnlElebalance1.cmbBaudRate.Text = Utils.ToStringEx(posConfig.SelScaleShow.BaudRate);

            // Empty stored values are shown as COM1 and 9600. These defaults exist only in the
            // controls until they reach posConfig through the TextChanged handlers or through
            // SaveElebalance.
            if (this.pnlElebalance1.cmProt.Text == "")
            {
                this.pnlElebalance1.cmProt.Text = "COM1";
            }
            if (this.pnlElebalance1.cmbBaudRate.Text == "")
            {
                this.pnlElebalance1.cmbBaudRate.Text = "9600";
            }

            this.pnlElebalance1.chkIsAutoEnter.Checked = posConfig.SelScaleShow.IsAutoEnter;
            this.pnlElebalance1.chkIsDoubleWeight.Checked = posConfig.SelScaleShow.IsDouWeight;
        }

        /// <summary>
        /// Opens the scale picker with the DveScale list from seloption. The chosen value comes
        /// back through the BackSelValue event to SelScaleBack. When seloption is null, no dialog
        /// opens and a message reports that the scale configuration file is missing.
        /// </summary>
        private void lblSelDveScale_Click(object sender, EventArgs e)
        {
            if (seloption != null)
            {
                FrmSelOption fselOption = new FrmSelOption(seloption.DveScale);
                fselOption.BackSelValue += SelScaleBack;
                fselOption.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show("电子称配置文件不存在！");
            }
        }

        /// <summary>
        /// A real scale name enables the port, baud rate, flag and checkbox controls, while the
        /// sentinel or an empty name disables them. The name is written to posConfig right away, so
        /// the choice is kept even if SaveElebalance is never run.
        /// </summary>
        private void SelScaleBack(string selDev)
        {
            if (!selDev.Equals("无电子秤_none") && !string.IsNullOrEmpty(selDev))
            {
                pnlElebalance1.cmbFlag.Enabled = true;
                pnlElebalance1.cmProt.Enabled = true;
                pnlElebalance1.cmbBaudRate.Enabled = true;
                pnlElebalance1.chkIsAutoEnter.Enabled = true;
                pnlElebalance1.chkIsDoubleWeight.Enabled = true;
            }
            else
            {
                pnlElebalance1.cmbFlag.Enabled = false;
                pnlElebalance1.cmProt.Enabled = false;
                pnlElebalance1.cmbBaudRate.Enabled = false;
                pnlElebalance1.chkIsAutoEnter.Enabled = false;
                pnlElebalance1.chkIsDoubleWeight.Enabled = false;
            }
            this.pnlElebalance1.lblSelDveScale.Text = selDev;
            posConfig.SelScaleShow.scalgeName = selDev;
        }

        /// <summary>
        /// Writes the port through to posConfig on every text change. Because of this, the COM1
        /// default set in LoadElebalance reaches posConfig too.
        /// </summary>
        private void cmProt_TextChanged(object sender, EventArgs e)
        {
            posConfig.SelScaleShow.SerialPort = pnlElebalance1.cmProt.Text;
        }

        /// <summary>
        /// Writes the baud rate through as text on every change, in the same way the port handler
        /// does.
        /// </summary>
        private void cmbBaudRate_TextChanged(object sender, EventArgs e)
        {
            posConfig.SelScaleShow.BaudRate = pnlElebalance1.cmbBaudRate.Text;
        }

        /// <summary>
        /// 前台设备
        /// </summary>
        private void SaveMoenyBox()
        {
            // Combo values are taken from SelectedItem, not Text, so only items actually picked
            // from the list are stored.
            posConfig.MoneyBox.SeledShowDevice = Utils.ToStringEx(this.pnlMoneyBox1.cbxDisplayModel.SelectedItem);
            posConfig.MoneyBox.SeledShowDevicePort = Utils.ToStringEx(this.pnlMoneyBox1.cbxDisplayCom.SelectedItem);
            posConfig.MoneyBox.SeledGuestBaudRate = Utils.ToStringEx(this.pnlMoneyBox1.cmbGuestBaudRate.SelectedItem);
            posConfig.MoneyBox.MoneyBoxCmd = this.pnlMoneyBox1.txtMoneyBoxCmd.Text;
            posConfig.MoneyBox.IsConPrinter = this.pnlMoneyBox1.btnIsOnlinePrint.Checked;

            posConfig.MoneyBox.MoneyBoxPort = Utils.ToStringEx(this.pnlMoneyBox1.cmbMoneyCom.SelectedItem);
            posConfig.MoneyBox.IsOpenMoneyBox = this.pnlMoneyBox1.chkIsOpenMoneyBox.Checked;
        }

        /// <summary>
        /// Fills the port lists by appending, without clearing them, so it expects one call per
        /// form instance. The display port list gets "none" plus COM1 to COM6, which is 7 items.
        /// The cash-drawer list also gets LPT1 to LPT6, which is 13 items.
        /// </summary>
        private void LoadMoneyBox()
        {
            pnlMoneyBox1.cbxDisplayCom.Items.Add("none");
            pnlMoneyBox1.cmbMoneyCom.Items.Add("none");

            for (int i = 1; i <= 6; i++)
            {
                pnlMoneyBox1.cbxDisplayCom.Items.Add("COM" + i.ToString());
                pnlMoneyBox1.cmbMoneyCom.Items.Add("COM" + i.ToString());
            }
            for (int i = 1; i <= 6; i++)
            {
                this.pnlMoneyBox1.cmbMoneyCom.Items.Add("LPT" + i.ToString());
            }
            // A stored value is selected only if it equals one of the list items built above. For
            // example, a stored "COM7" has no matching entry.
            this.pnlMoneyBox1.cbxDisplayModel.SelectedItem = posConfig.MoneyBox.SeledShowDevice;
            this.pnlMoneyBox1.cbxDisplayCom.SelectedItem = posConfig.MoneyBox.SeledShowDevicePort;
            this.pnlMoneyBox1.cmbGuestBaudRate.SelectedItem = posConfig.MoneyBox.SeledGuestBaudRate;
            this.pnlMoneyBox1.txtMoneyBoxCmd.Text = posConfig.MoneyBox.MoneyBoxCmd;
            this.pnlMoneyBox1.btnIsOnlinePrint.Checked = posConfig.MoneyBox.IsConPrinter;
            this.pnlMoneyBox1.cmbMoneyCom.SelectedItem = posConfig.MoneyBox.MoneyBoxPort;
            // While the printer-connected option is checked, the cash-drawer port combo is
            // disabled; otherwise it is enabled.
            if (this.pnlMoneyBox1.btnIsOnlinePrint.Checked)
            {
                this.pnlMoneyBox1.cmbMoneyCom.Enabled = false;
            }
            else
            {
                this.pnlMoneyBox1.cmbMoneyCom.Enabled = true;
            }
            this.pnlMoneyBox1.chkIsOpenMoneyBox.Checked = posConfig.MoneyBox.IsOpenMoneyBox;

        }

        /// <summary>
        /// 标签打印
        /// </summary>
        private void SaveLabelPrintStyle()
        {
            posConfig.LabelSet.IsLabelPrint = this.pnlBarcodePrint1.btnIsPrintBarcode.Checked;
            if (this.pnlBarcodePrint1.btnLabelDrivePrint.Checked)
                posConfig.LabelSet.PrintType = PrintMode.Report;
            else if (this.pnlBarcodePrint1.btnLabelNonePrint.Checked)
            {
                posConfig.LabelSet.PrintType = PrintMode.None;
            }
            posConfig.LabelSet.IsAutoPrint = this.pnlBarcodePrint1.btnIsAutoPrint.Checked;
            posConfig.LabelSet.LabelPrinterName = Utils.ToStringEx(this.pnlBarcodePrint1.cmbPrintName.SelectedItem);
            posConfig.LabelSet.LabelPrintNum = this.pnlBarcodePrint1.numLabelDown.Value;
            posConfig.LabelSet.LabelPrintReportPath = Utils.ToStringEx(pnlBarcodePrint1.cmbBarcodeModel.SelectedValue);
            posConfig.LabelSet.LabelPrintReportName = Utils.ToStringEx(this.pnlBarcodePrint1.cmbBarcodeModel.Text);
        }

        /// <summary>
        /// The SelectedValueChanged handler is detached while the template list is rebound and
        /// selected, so that loading does not start a preview through the print engine. It is
        /// attached again at the end.
        /// </summary>
        private void LoadBarcodePrint()
        {
            try
            {
                pnlBarcodePrint1.cmbBarcodeModel.SelectedValueChanged -= new EventHandler(cmbBarcodeModel_SelectedValueChanged);

                BindLabelPrintReort(posConfig.LabelSet.LabelPrintReportName);
                // GetLablePrintInfo clears and refills the printer list each time. The extra calls
                // in the Report and default branches therefore give the same result.
                GetLablePrintInfo(posConfig.LabelSet.LabelPrinterName);//驱动读取打印机草

                this.pnlBarcodePrint1.btnIsPrintBarcode.Checked = posConfig.LabelSet.IsLabelPrint;

                switch (posConfig.LabelSet.PrintType)
                {
                    case PrintMode.None:
                        this.pnlBarcodePrint1.btnLabelNonePrint.Checked = true;
                        this.pnlBarcodePrint1.btnLabelDrivePrint.Checked = false;
                        break;
                    case PrintMode.Report:
                        this.pnlBarcodePrint1.btnLabelNonePrint.Checked = false;
                        this.pnlBarcodePrint1.btnLabelDrivePrint.Checked = true;
                        GetLablePrintInfo(posConfig.LabelSet.LabelPrinterName);
                        break;
                    // Any PrintType other than None is shown the same way as Report.
                    default:
                        this.pnlBarcodePrint1.btnLabelNonePrint.Checked = false;
                        this.pnlBarcodePrint1.btnLabelDrivePrint.Checked = true;
                        GetLablePrintInfo(posConfig.LabelSet.LabelPrinterName);
                        break;
                }

                // The label count is shown in the same up-down control whose Value
                // SaveLabelPrintStyle stores back.
                this.pnlBarcodePrint1.numLabelDown.Value = posConfig.LabelSet.LabelPrintNum;
                pnlBarcodePrint1.cmbBarcodeModel.SelectedValueChanged += new EventHandler(cmbBarcodeModel_SelectedValueChanged);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // Removing the handler and then adding it leaves exactly one subscription, whether
                // or not the failure happened before the handler was detached. Removing a handler
                // that is not attached does nothing.
                pnlBarcodePrint1.cmbBarcodeModel.SelectedValueChanged -= new EventHandler(cmbBarcodeModel_SelectedValueChanged);
                pnlBarcodePrint1.cmbBarcodeModel.SelectedValueChanged += new EventHandler(cmbBarcodeModel_SelectedValueChanged);
            }
        }

        /// <summary>
        /// Replaces the printer combo items with the installed printers. The stored name is put
        /// into the text only when at least one printer exists. An empty name clears the text.
        /// </summary>
        private void GetLablePrintInfo(string printName)
        {
            System.Drawing.Printing.PrintDocument pdoc = new System.Drawing.Printing.PrintDocument();
            string str = pdoc.PrinterSettings.PrinterName;

            pnlBarcodePrint1.cmbPrintName.Items.Clear();
            foreach (string fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                //maintain a list of the printers installed on the system
                this.pnlBarcodePrint1.cmbPrintName.Items.Add(fPrinterName);
            }

            if (this.pnlBarcodePrint1.cmbPrintName.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(printName))
                {
                    this.pnlBarcodePrint1.cmbPrintName.Text = "";
                }
                else
                {
                    this.pnlBarcodePrint1.cmbPrintName.Text = printName;
                }

            }
        }

        /// <summary>
        /// Creates the LabelPrintReport folder under the startup path if it does not exist, then
        /// maps each file's full path to the part of its file name before the first dot.
        /// </summary>
        private void BindLabelPrintReort(string modelName)
        {
            //遍历目标文件下的所有文件  
            string curpath = System.Windows.Forms.Application.StartupPath;
            string dirPath = System.IO.Path.Combine(curpath, "LabelPrintReport");

            if (!System.IO.Directory.Exists(dirPath))
            {
                System.IO.DirectoryInfo dic = new System.IO.DirectoryInfo(dirPath);
                dic.Create();
            }

            string[] files = System.IO.Directory.GetFiles(dirPath);

            pnlBarcodePrint1.cmbBarcodeModel.Items.Clear();
            Dictionary<string, string> dic1 = new Dictionary<string, string>();
            foreach (string fName in files)
            {
                // The base name is cut at the first dot. For example,
                // "...\LabelPrintReport\Goods.v2.frx" gives "Goods". Names shorter than two
                // characters are skipped. Keys are full paths, so two files such as "Goods.frx"
                // and "Goods.bak" both appear under the display text "Goods".
                string[] strNames = fName.Split('\\');
                string Name = Utils.ToStringEx(strNames[strNames.Length - 1]).Split('.')[0];
                if (Name != null && Name.Length > 1)
                {
                    dic1.Add(fName, Name);
                }
            }
            if (dic1.Count > 0)
            {
                // The dictionary is bound through a BindingSource, so each item is a KeyValuePair.
                // DisplayMember "Value" shows the name, and ValueMember "Key" makes SelectedValue
                // the file path.
                BindingSource bs = new BindingSource();   //将字典绑定到combobox  
                bs.DataSource = dic1;
                this.pnlBarcodePrint1.cmbBarcodeModel.DataSource = bs;

                this.pnlBarcodePrint1.cmbBarcodeModel.DisplayMember = "Value";
                this.pnlBarcodePrint1.cmbBarcodeModel.ValueMember = "Key";
                // With no stored name, SelectedValue is set to -1, which matches no path key.
                // Otherwise setting Text selects the item whose displayed name equals the stored
                // name, if there is one.
                if (string.IsNullOrEmpty(modelName))
                {
                    this.pnlBarcodePrint1.cmbBarcodeModel.SelectedValue = -1;
                }
                else
                {
                    this.pnlBarcodePrint1.cmbBarcodeModel.Text = modelName;
                }
            }
            else
            {
                // An empty folder leaves the combo unbound, and SelectedValue then yields no path.
                this.pnlBarcodePrint1.cmbBarcodeModel.DataSource = null;
            }
        }

        /// <summary>
        /// Switching to report mode fills the printer list again.
        /// </summary>
        private void btnLabelDrivePrint_Click(object sender, EventArgs e)
        {
            SetLabelPrintPost(PrintMode.Report);
        }

        /// <summary>
        /// Switching to no-print mode empties the printer list.
        /// </summary>
        private void btnLabelNonePrint_Click(object sender, EventArgs e)
        {
            SetLabelPrintPost(PrintMode.None);
        }

        /// <summary>
        /// In None mode the printer items are cleared. In Report mode the list is rebuilt and the
        /// stored LabelPrinterName is restored, but only when at least one printer is installed;
        /// otherwise the current items stay.
        /// </summary>
        private void SetLabelPrintPost(PrintMode option, int selIndex = 0)
        {
            switch (option)
            {
                case PrintMode.None:
                    pnlBarcodePrint1.cmbPrintName.Items.Clear();
                    break;
                case PrintMode.Report:
                    List<string> printers = GetPrintNameList();
                    if (printers != null && printers.Count > 0)
                    {
                        this.pnlBarcodePrint1.cmbPrintName.Items.Clear();
                        foreach (string m in printers)
                            this.pnlBarcodePrint1.cmbPrintName.Items.Add(m);
                        this.pnlBarcodePrint1.cmbPrintName.Text = posConfig.LabelSet.LabelPrinterName;
                    }
                    break;
            }

        }

        /// <summary>
        /// Never returns null. If enumerating the printers throws, the error is logged and the
        /// names collected up to that point are returned, which may be none.
        /// </summary>
        private List<string> GetPrintNameList()
        {
            List<string> lst = new List<string>();
            try
            {

                foreach (string fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    lst.Add(fPrinterName);
                }

                return lst;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
                return lst;
            }
        }

        /// <summary>
        /// Builds a preview of the selected template in LabelpictureBox. The call with mode 3 is
        /// the one whose msg is read as a Base64 image. The finally block also runs on the early
        /// return for an empty path, so BWPrintFree is called even when BWPrintInit was not.
        /// </summary>
        private void cmbBarcodeModel_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                string selPath = Utils.ToStringEx(this.pnlBarcodePrint1.cmbBarcodeModel.SelectedValue);
                string selName = this.pnlBarcodePrint1.cmbBarcodeModel.Text.ToString();

                // SelectedValue is the template file path. It is empty when nothing is bound or
                // the -1 selection matched no item.
                if (selPath == null || selPath.Length <= 0)
                {
                    MessageBoxEx.Show("模版文件为空！请选择模版");
                    return;
                }

                PrintEditorResult per = new PrintEditorResult();
                per = BWPrintEditorReport.BWPrintInit();
                if (per.bResult == true)
                {
                    per = BWPrintEditorReport.BWPrintReady(selPath, 1);
                    if (per.bResult == true)
                    {
                        per = BWPrintEditorReport.BWPrintExecPrint("", 3, 1, string.Empty);
                        // Nothing is shown, and no message appears, when ExecPrint fails or
                        // returns an empty msg.
                        if (per.bResult == true && per.msg.Length > 0)
                        {
                            var bitmap = Base64StringToImage(Convert.ToString(per.msg));//base64转换bitmap
                            // The new image is assigned before the old one is disposed, so the
                            // picture box never holds a disposed image. If decoding returns null,
                            // the box is cleared, the old image is still disposed, and the
                            // exception from reading bitmap.Height is caught and logged.
                            var oldImage = pnlBarcodePrint1.LabelpictureBox.Image;
                            pnlBarcodePrint1.LabelpictureBox.Image = bitmap;
                            if (oldImage != null) oldImage.Dispose();
                            pnlBarcodePrint1.LabelpictureBox.Height = bitmap.Height;
                            pnlBarcodePrint1.LabelpictureBox.Width = bitmap.Width;
                            pnlBarcodePrint1.LabelpictureBox.SizeMode = PictureBoxSizeMode.AutoSize;//设置picturebox为自动适应
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("预览模版文件出错！" + per.msg.ToString());
                    }
                }
                else
                {
                    MessageBoxEx.Show("预览模版文件出错！" + per.msg.ToString());
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                BWPrintEditorReport.BWPrintFree();
            }
        }

        /// <summary>
        /// Decodes Base64 text into a Bitmap. Returns null for any failure, such as invalid Base64
        /// or bytes that are not an image.
        /// </summary>
        private Bitmap Base64StringToImage(string StrBase64)
        {
            try
            {
                byte[] bytes = Convert.FromBase64String(StrBase64);
                MemoryStream memStream = new MemoryStream(bytes);
                Bitmap bmp;
                // A GDI+ Bitmap made from a stream needs that stream for its whole life. Copying
                // it into a new Bitmap removes that link, so the temporary bitmap can be disposed
                // and the stream closed before returning.
                using (Bitmap tmp = new Bitmap(memStream))
                {
                    bmp = new Bitmap(tmp);
                }
                memStream.Close();

                return bmp;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same Init, Ready, ExecPrint and Free sequence as the live preview, with mode 1
        /// and a null last argument. The ExecPrint result is not checked.
        /// </summary>
        private void btnLabelPreView_Click(object sender, EventArgs e)
        {
            //预览打印
            try
            {
                string selPath = Utils.ToStringEx(this.pnlBarcodePrint1.cmbBarcodeModel.SelectedValue);
                if (selPath == null || selPath.Length <= 0)
                {
                    MessageBoxEx.Show("模版文件为空！请选择模版");
                    return;
                }

                PrintEditorResult per = new PrintEditorResult();
                per = BWPrintEditorReport.BWPrintInit();
                if (per.bResult == true)
                {
                    per = BWPrintEditorReport.BWPrintReady(selPath, 1);
                    if (per.bResult == true)
                    {
                        per = BWPrintEditorReport.BWPrintExecPrint("", 1, 1, null);
                    }
                    else
                    {
                        MessageBoxEx.Show("预览模版文件出错！" + per.msg.ToString());
                    }
                }
                else
                {
                    MessageBoxEx.Show("预览模版文件出错！" + per.msg.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {

                BWPrintEditorReport.BWPrintFree();
            }
        }

        /// <summary>
        /// Same engine sequence, with mode 2 and the template path passed as the last argument, so
        /// the engine works on the selected file.
        /// </summary>
        private void btnLabelDesign_Click(object sender, EventArgs e)
        {
            try
            {
                string selPath = Utils.ToStringEx(this.pnlBarcodePrint1.cmbBarcodeModel.SelectedValue);
                if (selPath == null || selPath.Length <= 0)
                {
                    MessageBoxEx.Show("模版文件为空！请选择模版");
                    return;
                }

                PrintEditorResult per = new PrintEditorResult();
                per = BWPrintEditorReport.BWPrintInit();
                if (per.bResult == true)
                {
                    per = BWPrintEditorReport.BWPrintReady(selPath, 1);
                    if (per.bResult == true)
                    {
                        per = BWPrintEditorReport.BWPrintExecPrint("", 2, 1, selPath);
                    }
                    else
                    {
                        MessageBoxEx.Show("设计模版文件出错！" + per.msg.ToString());
                    }
                }
                else
                {
                    MessageBoxEx.Show("设计模版文件出错！" + per.msg.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {

                BWPrintEditorReport.BWPrintFree();
            }
        }

        /// <summary>
        /// The existence check uses the relative "PrintMold", which resolves against the current
        /// working directory. The listing uses the folder of the executable. These are the same
        /// folder only when the process runs from its own directory.
        /// </summary>
        private void GetLabelPrintModel(string modelName)
        {
            try
            {
                string printMoldDir = "PrintMold";
                if (!System.IO.Directory.Exists(printMoldDir))
                {
                    // If the folder is missing, PrintMold.zip is extracted when present. Otherwise
                    // a message is shown, the folder is created and a "默认模板" placeholder is added.
                    // Because the folder now exists, the next block runs and Items.Clear removes
                    // that placeholder again.
                    if (System.IO.File.Exists("PrintMold.zip"))
                    {
                        ZipMold();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("没有找到模板，请先设计好模板！");
                        System.IO.Directory.CreateDirectory(printMoldDir);

                        this.pnlBarcodePrint1.cmbBarcodeModel.Items.Add("默认模板");

                    }
                }
                if (System.IO.Directory.Exists(printMoldDir))
                {
                    string path = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName); //获取可执行文件的路径
                    string dirPath = System.IO.Path.Combine(path, "PrintMold");
                    if (!System.IO.Directory.Exists(dirPath))
                    {
                        System.IO.Directory.CreateDirectory(dirPath);
                    }

                    //遍历目标文件下的所有文件  
                    string[] files = System.IO.Directory.GetFiles(dirPath);
                    // When no model name is given, "32x19Default" becomes the combo text. Unlike
                    // BindLabelPrintReort, every file's base name is added, even one-character
                    // names.
                    string specialStr = "32x19Default";
                    this.pnlBarcodePrint1.cmbBarcodeModel.Items.Clear();
                    foreach (string fName in files)
                    {
                        string[] strNames = fName.Split('\\');
                        string Name = Utils.ToStringEx(strNames[strNames.Length - 1]).Split('.')[0];
                        this.pnlBarcodePrint1.cmbBarcodeModel.Items.Add(Name);
                    }

                    if (this.pnlBarcodePrint1.cmbBarcodeModel.Items.Count > 0)
                    {
                        if (string.IsNullOrEmpty(modelName))
                        {
                            this.pnlBarcodePrint1.cmbBarcodeModel.Text = specialStr;
                        }
                        else
                        {
                            this.pnlBarcodePrint1.cmbBarcodeModel.Text = modelName;
                        }

                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("没有找到模板，请设计！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// 解压模板
        /// </summary>
        private void ZipMold()
        {
            string curpath = System.Windows.Forms.Application.StartupPath;
            Zip.UnZip(System.IO.Path.Combine(curpath, "PrintMold.zip"), curpath, curpath, "zip", "");
        }

        #endregion

        #region 修改状态信息

        /// <summary>
        /// 加载支付方式
        /// </summary>
        private void LoadPayType()
        {
            try
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                    var result = new BizPayInfoTmp().GetAllPay();
                    if (((IResult)result).bResult)
                    {
                        List<bi_payinfotmpParam> param = result.LstResult;

                        // The entry with pay_way "111" is removed unless StaticModel.IsZDVisible
                        // is set, and the entry with "112" unless IsBWCloudVIPVisible is set. Find
                        // returns the first match only, so at most one entry of each code is
                        // removed.
                        if (!StaticModel.IsZDVisible)
                        {
                            bi_payinfotmpParam fidParam = param?.Find(p => p.pay_way == "111");
                            if (fidParam != null)
                            {
                                param.Remove(fidParam);
                            }
                        }

                        if (!StaticModel.IsBWCloudVIPVisible)
                        {
                            bi_payinfotmpParam fidParam = param?.Find(p => p.pay_way == "112");
                            if (fidParam != null)
                            {
                                param.Remove(fidParam);
                            }
                        }

                        // Entries with display_flag false go to ShowLstAll and those with true go
                        // to ShowLstView, each ordered by item_sort. Where and OrderBy are
                        // deferred, so the sorting runs when ShowLstAll enumerates the query on
                        // the UI thread.
                        var tempParam = param?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(tempParam);
                        var tempParam2 = param?.Where(p => p.display_flag == true).OrderBy(p => p.item_sort);
                        ShowLstView(tempParam2);

                    }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                });
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 显示左边listview
        /// </summary>
        /// <param name="param"></param>
        private void ShowLstAll(IEnumerable<bi_payinfotmpParam> param)
        {
            if (param == null) return;
            try
            {
                if (pnlPayTypeSet1.LstAll.InvokeRequired)
                {

                    pnlPayTypeSet1.LstAll.Invoke(
                        new System.Threading.ThreadStart(delegate
                        {
                            ShowLstAll(param);
                        }));
                }
                else
                {
                    // The list is cleared and rebuilt, so each load replaces the previous
                    // contents.
                    pnlPayTypeSet1.LstAll.Items.Clear();
                    System.Windows.Forms.ListViewItem lview;
                    foreach (var p in param)
                    {
                        var text = p.display_name;

                        var hotkey = string.Empty;
                        // Modifiers are used only when hot_key has non-blank text, and they are
                        // joined in the fixed order Ctrl, Alt, Shift with "+". For example, isctrl
                        // and isshift with hot_key "F5" give "Ctrl+Shift+F5", and the item text
                        // becomes "Name(Ctrl+Shift+F5)".
                        if (!string.IsNullOrEmpty(p.hot_key) && p.hot_key.Trim() != "")
                        {
                            if (p.isctrl)
                            {
                                if (string.IsNullOrEmpty(hotkey)) hotkey += "Ctrl"; else hotkey += "+Ctrl";
                            }
                            if (p.isalt)
                            {
                                if (string.IsNullOrEmpty(hotkey)) hotkey += "Alt"; else hotkey += "+Alt";
                            }
                            if (p.isshift)
                            {
                                if (string.IsNullOrEmpty(hotkey)) hotkey += "Shift"; else hotkey += "+Shift";
                            }

                            if (string.IsNullOrEmpty(hotkey))
                            {
                                hotkey += p.hot_key;
                            }
                            else
                            {
                                hotkey += "+" + p.hot_key;
                            }
                        }
                        if (!string.IsNullOrEmpty(hotkey) && hotkey != "")
                            text = p.display_name + "(" + hotkey + ")";
                        // A softid of 0 gets the "【内置】" prefix. Any other value gets "【自定】".
                        if (p.softid == 0)
                        {
                            text = "【内置】" + text;
                        }
                        else
                        {
                            text = "【自定】" + text;
                        }

                        lview = new System.Windows.Forms.ListViewItem();
                        lview.Text = text;
                        // Name holds the pay_way code for lookup by key, and Tag keeps the whole
                        // parameter object for code that reads the selected item.
                        lview.Name = p.pay_way;
                        lview.Tag = p;
                        pnlPayTypeSet1.LstAll.Items.Add(lview);
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
    }
}
