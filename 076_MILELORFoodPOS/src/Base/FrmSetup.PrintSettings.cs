/*
 * Loads and saves the receipt printer, print layout, electronic scale and label printer settings
 * of the setup form by copying values between the shared posConfig object and the form's controls.
 * Load methods push posConfig values into check boxes, combo boxes and numeric controls. Save
 * methods read the same controls back into the same posConfig sections, so whatever the user
 * changes between a load and a save is what gets stored. LoadPrintSetup branches on the stored
 * print mode and calls SelPrintPost and PrintList to fill the printer controls for that mode.
 * Label templates are read from files on disk, and the preview button runs the BWPrintEditorReport
 * calls in init, ready, print order, ending with a free call in every case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.Model;
using System.Diagnostics;
using System.Drawing.Printing;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using System.Drawing;
using MILELOR.Food.POS.Pay;
using System.IO;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup : FormBase
    {
        #region 加载打印方式
        /// <summary>
        /// Pushes the stored receipt print settings into the controls. For each mode, exactly one
        /// radio button is checked from PrintSetup.PrintType and the buttons of every other mode
        /// are cleared. Any exception is logged and swallowed, so controls after the failing line
        /// keep the values they had before.
        /// </summary>
        private void LoadPrintSetup()
        {
            try
            {
                btnIsPrint.Checked = posConfig.PrintSetup.IsPrint;
                // Net and MUSHU_NetPrint both check the IP radio button, but only the
                // MUSHU_NetPrint case calls SelPrintPost. For Net, the printer list and model
                // fields keep their current content.
                switch (posConfig.PrintSetup.PrintType)
                {
                    case PrintMode.Net:
                        bntIpPrint.Checked = true;
                        btnDrivePrint.Checked = false;
                        btnNonePrint.Checked = false;
                        btnLptPrint.Checked = false;
                        btnComPrint.Checked = false;
                        break;
                    case PrintMode.ComPrint:
                        bntIpPrint.Checked = false;
                        btnDrivePrint.Checked = false;
                        btnNonePrint.Checked = false;
                        btnLptPrint.Checked = false;
                        btnComPrint.Checked = true;
                        SelPrintPost(PrintMode.ComPrint, 0);
                        break;
                    case PrintMode.DriverPrint:
                        bntIpPrint.Checked = false;
                        btnDrivePrint.Checked = true;
                        btnNonePrint.Checked = false;
                        btnLptPrint.Checked = false;
                        btnComPrint.Checked = false;
                        // PrintList then refills the list from the installed printers and assigns
                        // the saved PrinterName again.
                        cmbPrintList.Text = posConfig.PrintSetup.PrinterName;
                        PrintList();
                        break;
                    case PrintMode.MUSHU_NetPrint:
                        bntIpPrint.Checked = true;
                        btnDrivePrint.Checked = false;
                        btnNonePrint.Checked = false;
                        btnLptPrint.Checked = false;
                        btnComPrint.Checked = false;
                        SelPrintPost(PrintMode.MUSHU_NetPrint, 0);
                        break;
                    case PrintMode.LPTPrint:
                        bntIpPrint.Checked = false;
                        btnDrivePrint.Checked = false;
                        btnNonePrint.Checked = false;
                        btnLptPrint.Checked = true;
                        btnComPrint.Checked = false;
                        SelPrintPost(PrintMode.LPTPrint, 0);
                        break;
                    case PrintMode.NonePrint:
                        bntIpPrint.Checked = false;
                        btnDrivePrint.Checked = false;
                        btnNonePrint.Checked = true;
                        btnLptPrint.Checked = false;
                        btnComPrint.Checked = false;
                        SelPrintPost(PrintMode.NonePrint, 0);
                        break;
                }
                numPrintLine.Value = posConfig.PrintSetup.PrintLine;
                numPrintNum.Value = posConfig.PrintSetup.PrintNum;
                btnVipInfo.Checked = posConfig.PrintSetup.IsPrintVipInfo;
                btnIntegral.Checked = posConfig.PrintSetup.IsPrintVipIntegral;
                btnVipStore.Checked = posConfig.PrintSetup.IsPrintVipStore;
                btnLocalIntegral.Checked = posConfig.PrintSetup.IsPrintThisVipIntegral;
                btnDeskNo.Checked = posConfig.PrintSetup.IsPrintDeskNo;

                // The three printer combos are bound only when the printer list has entries. Each
                // combo shows only the printers whose print_style equals the given code, displays
                // print_name and stores print_no.
                if (listbi_print != null && listbi_print.Count > 0)
                {
                    cmbTableListName.DataSource = listbi_print.FindAll(x => x.print_style == Utils.ToStringEx(21));
                    cmbTableListName.DisplayMember = "print_name";
                    cmbTableListName.ValueMember = "print_no";
                    // When no printer number is saved, SelectedValue is set to -1 instead of a
                    // stored print_no.
                    if (posConfig.PrintSetup.TableList_Print_no != null)
                    {
                        cmbTableListName.SelectedValue = posConfig.PrintSetup.TableList_Print_no;
                    }
                    else
                    {
                        cmbTableListName.SelectedValue = -1;
                    }
                    cmbBillOfAccountsName.DataSource = listbi_print.FindAll(x => x.print_style == Utils.ToStringEx(14));
                    cmbBillOfAccountsName.DisplayMember = "print_name";
                    cmbBillOfAccountsName.ValueMember = "print_no";
                    if (posConfig.PrintSetup.BillOfAccountsName != null)
                    {
                        cmbBillOfAccountsName.SelectedValue = posConfig.PrintSetup.BillOfAccountsName;
                    }
                    else
                    {
                        cmbBillOfAccountsName.SelectedValue = -1;
                    }

                    cmbPreplayTheBillName.DataSource = listbi_print.FindAll(x => x.print_style == Utils.ToStringEx(24));
                    cmbPreplayTheBillName.DisplayMember = "print_name";
                    cmbPreplayTheBillName.ValueMember = "print_no";
                    if (posConfig.PrintSetup.PreplayTheBillName != null)
                    {
                        cmbPreplayTheBillName.SelectedValue = posConfig.PrintSetup.PreplayTheBillName;
                    }
                    else
                    {
                        cmbPreplayTheBillName.SelectedValue = -1;
                    }

                } btnTableList.Checked = posConfig.PrintSetup.ISFindTableList;
                btnIsRemItem.Checked = posConfig.PrintSetup.IsRemItem;
                btnIsKCPayPrint.Checked = this.posConfig.PrintSetup.IsKCPayPrint;
                btnPrintTotalOrder.Checked = posConfig.PrintSetup.IsQJPrintTotalOrder;
                btnPrepareMeal.Checked = posConfig.PrintSetup.IsPrepareMeal;
                // TDPrintNum still comes from PrintSetup, but the values after it come from
                // posConfig.adSetup. ImgDate is turned into text for its box.
                this.TDnumPrintNum.Value = posConfig.PrintSetup.TDPrintNum;
                this.cbxIsDisplay.Checked = posConfig.adSetup.isShowAD;
                this.cbxIsShowImg.Checked = posConfig.adSetup.isShowImg;
                this.txtPicUrl.Text = posConfig.adSetup.isImgUrl;
                this.txtImgDate.Text = Utils.ToStringEx(posConfig.adSetup.ImgDate);
                this.btnIsQRCode.Checked = posConfig.adSetup.bQRcode;
                
            }
            catch (Exception ex)
            {
                // The exception is logged against the runtime form type, and the user sees no
                // message.
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion


        #region 保存打印输出设置

        /// <summary>
        /// Copies the layout controls back into posConfig.PrintStyle and the three sample label
        /// fonts into PrintStyleConfig, matching LoadPrintStyle field for field. Convert.ToInt32 on
        /// the two cut text boxes throws FormatException for empty or non-numeric text and
        /// OverflowException beyond the int range. There is no catch here, so the caller gets the
        /// exception and nothing is written.
        /// </summary>
        private void SavePrintStyle()
        {
            posConfig.PrintStyle.SheetNoCutNum = Convert.ToInt32(txtSheetNoCut.Text);
            posConfig.PrintStyle.ItemCutNum = Convert.ToInt32(txtItemCut.Text);
            posConfig.PrintStyle.DeskCodePath = txtDeskCodePath.Text;
            posConfig.PrintStyle.CodePath = txtCodePath.Text;
            posConfig.PrintStyle.IsPrintname = ChkItemName.Checked;
            posConfig.PrintStyle.isPrintSubno = ChkSubno.Checked;
            posConfig.PrintStyle.IsPrintPrice = ChkPrc.Checked;
            posConfig.PrintStyle.IsPrintSubNoNewLine = ChkFeedLine.Checked;
            posConfig.PrintStyle.IsPrintSumMoney = ChkSumMoney.Checked;
            posConfig.PrintStyle.IsPrintUnit = ChkUnit.Checked;
            posConfig.PrintStyle.IsPrintOrgPrice = ChkOrgPrc.Checked;
            posConfig.PrintStyle.IsPrintQty = ChkQty.Checked;
            posConfig.PrintStyle.BarcodeWidth = ndBarcodewd.Value;
            posConfig.PrintStyle.NameWidth = ndNameWd.Value;
            posConfig.PrintStyle.OrgPriceWidth = ndOrgPrceWd.Value;
            posConfig.PrintStyle.PageWidth = ndPageWd.Value;
            posConfig.PrintStyle.PriceWidth = ndPrcWd.Value;
            posConfig.PrintStyle.QtyWidth = ndQtyWd.Value;
            posConfig.PrintStyle.SubnoWidth = ndSubnowd.Value;
            posConfig.PrintStyle.PrintTypeIndex = this.cmbPrintType.SelectedIndex;

            // Each font is stored as name, size and style text. The style text must stay readable
            // by Enum.Parse in LoadPrintStyle, which turns it back into a FontStyle.
            posConfig.PrintStyleConfig.fontBigName = this.lblBig.Font.Name;
            posConfig.PrintStyleConfig.fontBigSize = this.lblBig.Font.Size;
            posConfig.PrintStyleConfig.fontBigStyle = Utils.ToStringEx(this.lblBig.Font.Style);
            posConfig.PrintStyleConfig.fontMidName = this.lblMid.Font.Name;
            posConfig.PrintStyleConfig.fontMidSize = this.lblMid.Font.Size;
            posConfig.PrintStyleConfig.fontMidStyle = Utils.ToStringEx(this.lblMid.Font.Style);
            posConfig.PrintStyleConfig.fontSmallName = this.lblSmall.Font.Name;
            posConfig.PrintStyleConfig.fontSmallSize = this.lblSmall.Font.Size;
            posConfig.PrintStyleConfig.fontSmallStyle = Utils.ToStringEx(this.lblSmall.Font.Style);
            // NumericUpDown values are decimals, and Utils.ToIntEx converts them for the int
            // fields of PrintStyleConfig.
            posConfig.PrintStyleConfig.fontBigWidth = Utils.ToIntEx(this.udBigWidth.Value);
            posConfig.PrintStyleConfig.fontBigHeight = Utils.ToIntEx(this.udBigHeight.Value);
            posConfig.PrintStyleConfig.fontMidWidth = Utils.ToIntEx(this.udMidWidth.Value);
            posConfig.PrintStyleConfig.fontMidHeight = Utils.ToIntEx(this.udMidHeight.Value);
            posConfig.PrintStyleConfig.fontSmallWidth = Utils.ToIntEx(this.udSmallWidth.Value);
            posConfig.PrintStyleConfig.fontSmallHeight = Utils.ToIntEx(this.udSmallHeight.Value);
        }

        /// <summary>
        /// Reverse of SavePrintStyle. Assigning a NumericUpDown.Value outside the control's Minimum
        /// to Maximum range throws ArgumentOutOfRangeException. A PrintTypeIndex outside the
        /// combo's item range throws as well. Stored values must therefore fit the ranges set on
        /// the controls.
        /// </summary>
        private void LoadPrintStyle()
        {
            ChkItemName.Checked = posConfig.PrintStyle.IsPrintname;
            ChkSubno.Checked = posConfig.PrintStyle.isPrintSubno;
            ChkPrc.Checked = posConfig.PrintStyle.IsPrintPrice;
            ChkFeedLine.Checked = posConfig.PrintStyle.IsPrintSubNoNewLine;
            ChkSumMoney.Checked = posConfig.PrintStyle.IsPrintSumMoney;
            ChkUnit.Checked = posConfig.PrintStyle.IsPrintUnit;
            ChkOrgPrc.Checked = posConfig.PrintStyle.IsPrintOrgPrice;
            ChkQty.Checked = posConfig.PrintStyle.IsPrintQty;
            ndBarcodewd.Value = posConfig.PrintStyle.BarcodeWidth;
            ndNameWd.Value = posConfig.PrintStyle.NameWidth;
            ndOrgPrceWd.Value = posConfig.PrintStyle.OrgPriceWidth;
            ndPageWd.Value = posConfig.PrintStyle.PageWidth;
            ndPrcWd.Value = posConfig.PrintStyle.PriceWidth;
            ndQtyWd.Value = posConfig.PrintStyle.QtyWidth;
            ndSubnowd.Value = posConfig.PrintStyle.SubnoWidth;
            this.cmbPrintType.SelectedIndex = posConfig.PrintStyle.PrintTypeIndex;

            txtItemCut.Text = Convert.ToString(posConfig.PrintStyle.ItemCutNum);
            txtSheetNoCut.Text = Convert.ToString(posConfig.PrintStyle.SheetNoCutNum);
            txtDeskCodePath.Text = posConfig.PrintStyle.DeskCodePath;
            txtCodePath.Text = posConfig.PrintStyle.CodePath;


            // Fonts are applied only when the PrintStyleConfig section exists; otherwise the three
            // labels keep their current fonts. A style string that Enum.Parse cannot read throws
            // ArgumentException.
            PrintStyleConfig stylecon = posConfig.PrintStyleConfig;
            if (stylecon != null)
            {
                lblBig.Font = new Font(stylecon.fontBigName, stylecon.fontBigSize, (FontStyle)Enum.Parse(typeof(FontStyle), stylecon.fontBigStyle));
                lblMid.Font = new Font(stylecon.fontMidName, stylecon.fontMidSize, (FontStyle)Enum.Parse(typeof(FontStyle), stylecon.fontMidStyle));
                lblSmall.Font = new Font(stylecon.fontSmallName, stylecon.fontSmallSize, (FontStyle)Enum.Parse(typeof(FontStyle), stylecon.fontSmallStyle));
                udBigWidth.Value = stylecon.fontBigWidth;
                udBigHeight.Value = stylecon.fontBigHeight;
                udMidWidth.Value = stylecon.fontMidWidth;
                udMidHeight.Value = stylecon.fontMidHeight;
                udSmallWidth.Value = stylecon.fontSmallWidth;
                udSmallHeight.Value = stylecon.fontSmallHeight;
            }

        }
        #endregion

        #region 选择打印方式设置
        /// <summary>
        /// Resets the printer list and relabels the shared controls for the chosen mode. The same
        /// cmbPrintList, cmbPrintModel1, txtPostName and caption labels serve every mode, so each
        /// case first clears what the previous mode put there.
        /// </summary>
        private void SelPrintPost(MILELOR.Food.Model.PrintMode option, int selIndex = 0)
        {
            cmbPrintList.Items.Clear();
            cmbPrintList.Text = "";
            // The mode's enum name, for example "LPTPrint", is passed to ShowPrintStyle.
            ShowPrintStyle(option.ToString());
            // This is the default caption; only the MUSHU_NetPrint case replaces it with the
            // address caption.
            label7.Text = "打印机名称：";
            switch (option)
            {

                case PrintMode.NonePrint:

                    cmbPrintList.Items.Clear();
                    break;
                case PrintMode.DriverPrint:
                    PrintList();
                    break;
                case PrintMode.MUSHU_NetPrint:
                    cmbPrintModel1.Items.Clear();
                    lblPrintModel.Text = "型号：";
                    label7.Text = "打印机地址：";
                    cmbPrintModel1.Items.Add("示例 P325-L");
                    // In this mode the printer list combo holds the saved IP address as free text
                    // rather than as a list entry.
                    cmbPrintList.Text = posConfig.PrintSetup.PrintIP;
                    // When no cut command is saved, the box shows this fixed default text instead
                    // of staying empty.
                    txtCutPaper.Text = posConfig.PrintSetup.CutCmd == null ? "0x1d, 0x56, 0x42, 0x00" : posConfig.PrintSetup.CutCmd;
                    cmbPrintModel1.Text = posConfig.PrintSetup.PrinterMold;
                    break;
                case PrintMode.LPTPrint:
                    cmbPrintModel1.Items.Clear();
                    // The Tag records which port kind the name box belongs to: LptPost here and
                    // ComPost in the COM case.
                    txtPostName.Tag = "LptPost";
                    lblPrintModel.Text = "端口：";
                    // i runs from 1 to 10, offering LPT1 through LPT10 before the saved port text
                    // is assigned.
                    for (int i = 1; i <= 10; i++)
                    {
                        cmbPrintModel1.Items.Add("LPT" + i.ToString());
                    }
                    // Null saved names and ports become empty strings, so the boxes are cleared
                    // rather than left holding the previous mode's text.
                    if (posConfig.PrintSetup != null)
                    {
                        txtPostName.Text = posConfig.PrintSetup.LptPostName == null ? "" : posConfig.PrintSetup.LptPostName;
                        cmbPrintModel1.Text = posConfig.PrintSetup.LptPost == null ? "" : posConfig.PrintSetup.LptPost;
                    }
                    break;
                case PrintMode.ComPrint:

                    cmbPrintModel1.Items.Clear();
                    txtPostName.Tag = "ComPost";
                    lblPrintModel.Text = "端口：";
                    // COM1 through COM10 are built the same way as the LPT list.
                    for (int i = 1; i <= 10; i++)
                    {
                        cmbPrintModel1.Items.Add("COM" + i.ToString());
                    }
                    if (posConfig.PrintSetup != null)
                    {
                        txtPostName.Text = posConfig.PrintSetup.ComPrintName == null ? "" : posConfig.PrintSetup.ComPrintName;
                        cmbPrintModel1.Text = posConfig.PrintSetup.ComPrint == null ? "" : posConfig.PrintSetup.ComPrint;
                    }
                    break;

            }



        }

        /// <summary>
        /// Refills cmbPrintList with every printer name that PrinterSettings.InstalledPrinters
        /// reports, then puts the saved PrinterName in the text. An error while listing is logged,
        /// and the list keeps whatever was added before the failure.
        /// </summary>
        private void PrintList()
        {
            try
            {
                cmbPrintList.Items.Clear();
                foreach (string fPrinterName in PrinterSettings.InstalledPrinters)
                {
                    cmbPrintList.Items.Add(fPrinterName);
                }
                cmbPrintList.Text = posConfig.PrintSetup.PrinterName;
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmSetup), ex);
            }

        }
        #endregion

        #region 电子秤设置
        /// <summary>
        /// Loads the electronic scale settings. An empty scale name, or the none entry itself,
        /// becomes the none entry and disables the flag, port and baud rate combos and both check
        /// boxes. For any other name, the Enabled state of those controls is left unchanged.
        /// </summary>
        private void Elebalance()
        {
            string selText = posConfig.SelScaleShow.scalgeName;
            if (string.IsNullOrEmpty(selText) || selText.Equals("无电子秤_none"))
            {
                selText = "无电子秤_none";
                cmbFlag.Enabled = false;
                cmProt.Enabled = false;
                cmbBaudRate.Enabled = false;
                chkIsAutoEnter.Enabled = false;
                chkIsDoubleWeight.Enabled = false;
            }
            lblSelDveScale.Text = selText;
            // The flag combo and its label are shown only when the scale name contains 力度; for the
            // none entry they are hidden.
            if (selText.IndexOf("力度") != -1)
            {
                lblFlag.Visible = cmbFlag.Visible = true;
            }
            else
            {
                lblFlag.Visible = cmbFlag.Visible = false;
            }
            cmbFlag.Text = posConfig.SelScaleShow.StateFlag;
            cmProt.Text = posConfig.SelScaleShow.SerialPort;
            cmbBaudRate.Text = Utils.ToStringEx(posConfig.SelScaleShow.BaudRate);
            // These checks read the control text after assignment, so COM1 and 9600 are used
            // whenever the combo ends up showing nothing.
            if (cmProt.Text == "")
            {
                cmProt.Text = "COM1";
            }
            if (cmbBaudRate.Text == "")
            {
                cmbBaudRate.Text = "9600";
            }
            chkIsAutoEnter.Checked = posConfig.SelScaleShow.IsAutoEnter;
            chkIsDoubleWeight.Checked = posConfig.SelScaleShow.IsDouWeight;
        }

        /// <summary>
        /// Writes the scale controls back. The name comes from the label that Elebalance filled, so
        /// an empty stored name is saved back as the none entry. BaudRate is stored as the combo's
        /// text.
        /// </summary>
        private void SaveElebalance()
        {
            posConfig.SelScaleShow.scalgeName = lblSelDveScale.Text;
            posConfig.SelScaleShow.StateFlag = cmbFlag.Text;
            posConfig.SelScaleShow.SerialPort = cmProt.Text;
            posConfig.SelScaleShow.BaudRate = cmbBaudRate.Text;
            posConfig.SelScaleShow.IsAutoEnter = chkIsAutoEnter.Checked;
            posConfig.SelScaleShow.IsDouWeight = chkIsDoubleWeight.Checked;
        }

        #endregion

        #region  保存标签打印设置

        /// <summary>
        /// Saves the label printer settings. PrintType changes only when one of the two radio
        /// buttons is checked; with neither checked it keeps its earlier value. The template path
        /// is the combo's SelectedValue, which BindLabelPrintReort binds to the full file path. The
        /// report name is the displayed file name without its extension.
        /// </summary>
        private void SaveLabelPrintStyle()
        {
            posConfig.LabelSet.IsLabelPrint = btnIsPrintBarcode.Checked;
            if (btnLabelDrivePrint.Checked)
                posConfig.LabelSet.PrintType = PrintMode.DriverPrint;
            else if (btnLabelNonePrint.Checked)
            {
                posConfig.LabelSet.PrintType = PrintMode.NonePrint;
            }
            posConfig.LabelSet.IsAutoPrint = btnIsAutoPrint.Checked;
            posConfig.LabelSet.LabelPrinterName = Utils.ToStringEx(cmbPrintName.SelectedItem);
            posConfig.LabelSet.LabelPrintNum = numLabelDown.Value;
            posConfig.LabelSet.LabelPrintReportPath = Utils.ToStringEx(cmbBarcodeModel.SelectedValue);
            posConfig.LabelSet.LabelPrintReportName = Utils.ToStringEx(cmbBarcodeModel.Text);
        }

        /// <summary>
        /// Fills the label template and printer combos and the label options from
        /// posConfig.LabelSet. The SelectedValueChanged handler is detached first so that binding
        /// and preselecting a template do not fire it, and it is attached again at the end. The
        /// catch detaches and attaches again, so the handler is restored after a failure as well.
        /// </summary>
        private void LoadBarcodePrint()
        {
            try
            {
                this.cmbBarcodeModel.SelectedValueChanged -= new EventHandler(cmbBarcodeModel_SelectedValueChanged);
                BindLabelPrintReort(posConfig.LabelSet.LabelPrintReportName);
                GetLablePrintInfo(posConfig.LabelSet.LabelPrinterName);
                btnIsPrintBarcode.Checked = posConfig.LabelSet.IsLabelPrint;
                // Any mode other than NonePrint, the default branch included, checks the driver
                // button and reloads the installed printers with the saved name. This repeats the
                // call made just above.
                switch (posConfig.LabelSet.PrintType)
                {
                    case PrintMode.NonePrint:
                        btnLabelNonePrint.Checked = true;
                        btnLabelDrivePrint.Checked = false;
                        break;
                    case PrintMode.DriverPrint:
                        btnLabelNonePrint.Checked = false;
                        btnLabelDrivePrint.Checked = true;
                        GetLablePrintInfo(posConfig.LabelSet.LabelPrinterName);
                        break;
                    default:
                        btnLabelNonePrint.Checked = false;
                        btnLabelDrivePrint.Checked = true;
                        GetLablePrintInfo(posConfig.LabelSet.LabelPrinterName);
                        break;
                }


                // A count outside numLabelDown's range throws here, which lands in the catch.
                numLabelDown.Value = posConfig.LabelSet.LabelPrintNum;

                this.cmbBarcodeModel.SelectedValueChanged += new EventHandler(cmbBarcodeModel_SelectedValueChanged);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                this.cmbBarcodeModel.SelectedValueChanged -= new EventHandler(cmbBarcodeModel_SelectedValueChanged);
                this.cmbBarcodeModel.SelectedValueChanged += new EventHandler(cmbBarcodeModel_SelectedValueChanged);
            }
        }


        #region 绑定条码打印模版
        /// <summary>
        /// Reads PtOption from Config.xml through Xml.Load and turns each DivPrint entry into a
        /// dictionary entry keyed by the text before the first comma and valued by the text between
        /// the first and second comma. For example, "a,b,c" becomes a→b, and entries without a
        /// comma are skipped. An empty printDivType is replaced by TSC_B_2404. A repeated key makes
        /// Dictionary.Add throw ArgumentException, and nothing here catches it.
        /// </summary>
        private void GetLablePrintMold(string printDivType)
        {
            if (string.IsNullOrEmpty(printDivType))
            {
                printDivType = "TSC_B_2404";
            }

            MILELOR.Food.Model.PtOption ptOptions = (PtOption)MILELOR.Utility.Xml.Load(typeof(PtOption), "Config.xml");
            if (ptOptions != null && ptOptions.DivPrint != null)
            {
                string[] ptkeyvalue = null;
                Dictionary<string, string> dicProt = new Dictionary<string, string>();
                foreach (var ptOption in ptOptions.DivPrint)
                {
                    ptkeyvalue = ptOption.Split(',');
                    if (ptkeyvalue != null && ptkeyvalue.Length > 1)
                    {
                        dicProt.Add(ptkeyvalue[0], ptkeyvalue[1]);
                    }
                }
                BindingSource b = new BindingSource();
                b.DataSource = dicProt;


            }
        }
        #endregion

        #region 绑定条码打印机
        /// <summary>
        /// Lists every installed printer in cmbPrintName. It then puts printName in the text, or an
        /// empty text when printName is null or empty. With no printers installed, the text is left
        /// as it was.
        /// </summary>
        private void GetLablePrintInfo(string printName)
        {
            //获取系统默认打印名
            PrintDocument myPrintDocument = new PrintDocument();
            string str = myPrintDocument.PrinterSettings.PrinterName;

            //获取系统可用的所有打印名称
            cmbPrintName.Items.Clear();
            foreach (string fPrinterName in PrinterSettings.InstalledPrinters)
            {
                cmbPrintName.Items.Add(fPrinterName);
            }
            if (cmbPrintName.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(printName))
                {
                    cmbPrintName.Text = "";
                }
                else
                {
                    cmbPrintName.Text = printName;
                }

            }

        }
        #endregion

        #region 绑定条码打印机模版
        /// <summary>
        /// Binds cmbBarcodeModel to the files in the LabelPrintReport folder under the application
        /// start-up folder and creates that folder when it is missing. Each entry maps the full
        /// path (the value) to the file name up to its first dot (the display text). For example,
        /// …\LabelPrintReport\40x30.v1.lbl shows as 40x30. With no usable file, the combo's
        /// DataSource is cleared; otherwise a non-empty modelName is selected by matching its
        /// display text.
        /// </summary>
        private void BindLabelPrintReort(string modelName)
        {
            string cmdPath = Application.StartupPath;
            string floder = Path.Combine(cmdPath, "LabelPrintReport");
            if (!Directory.Exists(floder))
            {
                DirectoryInfo di = new DirectoryInfo(floder);
                di.Create();
            }
            string[] files = Directory.GetFiles(floder);
            cmbBarcodeModel.Items.Clear();
            Dictionary<string, string> dicprint = new Dictionary<string, string>();
            foreach (string fileName in files)
            {
                // The last backslash segment is taken as the file name, and everything from its
                // first dot onward is dropped.
                string[] str = fileName.Split('\\');
                string name = Utils.ToStringEx(str[str.Length - 1]).Split('.')[0];

                // Names of one character or fewer are left out. For example, a file named "a.lbl"
                // gives "a" and is skipped.
                if (name != null && name.Length > 1)
                {
                    dicprint.Add(fileName, name);
                }
            }
            if (dicprint.Count > 0)
            {
                BindingSource dicb = new BindingSource();
                dicb.DataSource = dicprint;
                this.cmbBarcodeModel.DataSource = dicb;
                this.cmbBarcodeModel.DisplayMember = "Value";
                this.cmbBarcodeModel.ValueMember = "Key";
                if (string.IsNullOrEmpty(modelName))
                {
                    cmbBarcodeModel.SelectedValue = -1;
                }
                else
                {
                    cmbBarcodeModel.Text = modelName;
                }
            }
            else
            {
                this.cmbBarcodeModel.DataSource = null;
            }


        }
        #endregion

        #region 预览条码打印样式
        /// <summary>
        /// Prints the selected template once through BWPrintEditorReport in three steps: init, then
        /// ready with the template path and a count of 1, then exec print. A failed step shows its
        /// msg and stops the sequence. BWPrintFree in finally runs on every exit, including the
        /// early return when no template is selected and after an exception, which is logged and
        /// shown.
        /// </summary>
        private void btnLabelPreView_Click(object sender, EventArgs e)
        {
            try
            {
                String strFullFileName;
                strFullFileName = Utils.ToStringEx(cmbBarcodeModel.SelectedValue);
                if (null == strFullFileName || strFullFileName.Length <= 0)
                {
                    MILELOR.Food.ControlEx.MessageBoxEx.Show("模版文件为空！请选择模版");
                    return;
                }
                MILELOR.Food.POS.BLL.PrintEditorResult ret = new MILELOR.Food.POS.BLL.PrintEditorResult();

                ret = MILELOR.Food.POS.BLL.BWPrintEditorReport.BWPrintInit();
                if (ret.bResult == false)
                {

                    MILELOR.Food.ControlEx.MessageBoxEx.Show("预览模版文件出错！" + ret.msg.ToString());
                    return;
                }

                ret = MILELOR.Food.POS.BLL.BWPrintEditorReport.BWPrintReady(strFullFileName, 1);
                if (ret.bResult == false)
                {

                    MILELOR.Food.ControlEx.MessageBoxEx.Show("预览模版文件出错！" + ret.msg.ToString());
                    return;
                }
                int nResult;
                nResult = 1;
                ret = MILELOR.Food.POS.BLL.BWPrintEditorReport.BWPrintExecPrint("", nResult, 1, null);
                if (ret.bResult == false)
                {

                    MILELOR.Food.ControlEx.MessageBoxEx.Show("预览模版文件出错！" + ret.msg.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MILELOR.Food.ControlEx.MessageBoxEx.Show("预览模版文件出错！" + ex.Message);
            }
            finally
            {
                //每次调用完开放重释放打印机内存打印数据
                MILELOR.Food.POS.BLL.BWPrintEditorReport.BWPrintFree();
            }
        }
        #endregion

        #region 绑定条码打印模版
        /// <summary>
        /// Lists the label templates in a PrintMold folder in cmbBarcodeModel by file name without
        /// extension. If the PrintMold folder is missing, it is unpacked from PrintMold.zip when
        /// that archive exists. Otherwise the user is told, an empty folder is created and a
        /// default entry is added. The first checks resolve against the current directory, while
        /// the listing uses PrintMold beside the running executable.
        /// </summary>
        private void GetLabelPrintModel(string modelName)
        {
            try
            {
                string floder = "PrintMold";
                bool addDefault = false;
                if (!Directory.Exists(floder))
                {
                    if (File.Exists("PrintMold.zip"))
                    {
                        ZipMold();
                    }
                    else
                    {
                        MessageBox.Show("没有找到模板，请先设计好模板！");
                        Directory.CreateDirectory(floder);
                        cmbBarcodeModel.Items.Add("默认模板");
                        addDefault = true;
                    }
                }
                if (Directory.Exists(floder))
                {
                    string exeRootPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                    string floderget = Path.Combine(exeRootPath, "PrintMold");
                    if (!Directory.Exists(floderget))
                    {
                        Directory.CreateDirectory(floderget);
                    }
                    string[] files = Directory.GetFiles(floderget);
                    string modelDefaultName = "32x19Default";
                    cmbBarcodeModel.Items.Clear();
                    foreach (string fileName in files)
                    {
                        string[] str = fileName.Split('\\');
                        string name = Utils.ToStringEx(str[str.Length - 1]).Split('.')[0];
                        cmbBarcodeModel.Items.Add(name);
                    }
                    // Items were cleared above, so the default entry is added again only when the
                    // folder holds no files.
                    if (addDefault && cmbBarcodeModel.Items.Count == 0)
                    {
                        cmbBarcodeModel.Items.Add("默认模板");
                    }
                    if (cmbBarcodeModel.Items.Count > 0)
                    {
                        // When no name is given, 32x19Default is placed in the text whether or not
                        // such a file exists.
                        if (string.IsNullOrEmpty(modelName))
                        {
                            cmbBarcodeModel.Text = modelDefaultName;
                        }
                        else
                        {
                            cmbBarcodeModel.Text = modelName;
                        }

                    }
                }
                else
                {
                    // Reached only when PrintMold still does not exist after the unzip step.
                    MessageBox.Show("没有找到模板，请设计！");
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmSetup), ex);
            }

        }

        /// <summary>
        /// Unpacks PrintMold.zip from the application start-up folder into that same folder through
        /// Zip.UnZip.
        /// </summary>
        private void ZipMold()
        {
            string exeRootPath = Application.StartupPath;
            Zip.UnZip(Path.Combine(exeRootPath, "PrintMold.zip"), exeRootPath, exeRootPath, "zip", "");
        }
        #endregion
        #endregion
    }
}
