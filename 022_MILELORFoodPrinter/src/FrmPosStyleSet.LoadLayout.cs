/*
 * Loads a saved receipt layout into the style editor's controls, and converts between combo box
 * captions and the codes that are stored. A grid click picks a bi_printinfoParam and shows a modal
 * wait dialog. A background thread then marshals LoadDefaultStyle onto the UI thread. That method
 * sets paper size and line count, turns the stored print_text into an XmlDocument and passes it to
 * LoadXml, which walks the row, content and bottom elements and calls SetControl for each id it
 * knows. Reset and btnNew fill the controls from a database default or blank them, and
 * pnlShow_Paint redraws the preview from whatever the controls hold.
 */
namespace MILELOR.Food.Printer
{
    using MILELOR.Food.ControlEx;
    using MILELOR.Food.Model;
    using MILELOR.Food.Model.PrintModel;
    using MILELOR.Food.POS.BLL;
    using MILELOR.Food.Printer.BLL;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    public partial class FrmPosStyleSet : FrmBase
    {
        /// <summary>
        /// Maps the digit-count captions "0位", "1位" and "2位" to 0, 1 and 2. Any other text,
        /// including an empty combo, yields 0. For example, "2位" returns 2.
        /// </summary>
        private int GetRound(ComboBox cmb)
        {
            int num = 0;
            switch (cmb.Text)
            {
                case "0位":
                    return 0;

                case "1位":
                    return 1;

                case "2位":
                    return 2;
            }
            return num;
        }

        /// <summary>
        /// Builds a descriptor of the form "size; font:Name,Size,Style". It starts from SimSun at
        /// 11, 10 and 9 points. When PrintConfig.PrintInstance is set, it swaps in the configured
        /// names, sizes and styles instead. Enum.Parse throws if a configured style text is not a
        /// FontStyle name.
        /// </summary>
        private string GetFontStr(string fontSize)
        {
            Font fontBig = new Font("宋体", 11.0f, FontStyle.Regular);
            Font fontMid  = new Font("宋体", 10.0f, FontStyle.Regular);
            Font fontSmall = new Font("宋体", 9.0f, FontStyle.Regular);
            PrintConfig printInstance = PrintConfig.PrintInstance;
            if (printInstance != null)
            {
                // The default fonts are disposed before they are replaced, so their GDI handles
                // are not left for the finalizer.
                fontBig.Dispose();
                fontMid.Dispose();
                fontSmall.Dispose();
                fontBig = new Font(printInstance.fontBigName, printInstance.fontBigSize, (FontStyle) Enum.Parse(typeof(FontStyle), printInstance.fontBigStyle));
                fontMid = new Font(printInstance.fontMidName, printInstance.fontMidSize, (FontStyle) Enum.Parse(typeof(FontStyle), printInstance.fontMidStyle));
                fontSmall = new Font(printInstance.fontSmallName, printInstance.fontSmallSize, (FontStyle) Enum.Parse(typeof(FontStyle), printInstance.fontSmallStyle));
            }
            // Enum.GetName returns null for a combined flag value with no member of its own. For
            // example, Bold|Italic is 3 and has no name, so the checks below substitute
            // "BoldItalic". Other combinations, such as Bold|Underline (5), stay null and add
            // nothing to the string.
            string strBigStyle = Enum.GetName(typeof(FontStyle), (int) fontBig.Style);
            string strMidStyle = Enum.GetName(typeof(FontStyle), (int) fontMid.Style);
            string strSmallStyle = Enum.GetName(typeof(FontStyle), (int) fontSmall.Style);
            if (string.IsNullOrEmpty(strBigStyle) && (fontBig.Bold && fontBig.Italic))
            {
                strBigStyle = "BoldItalic";
            }
            if (string.IsNullOrEmpty(strMidStyle) && (fontMid.Bold && fontMid.Italic))
            {
                strMidStyle = "BoldItalic";
            }
            if (string.IsNullOrEmpty(strSmallStyle) && (fontSmall.Bold && fontSmall.Italic))
            {
                strSmallStyle = "BoldItalic";
            }
            // Medium is the result for any caption other than the small ("小号字体") and large
            // ("大号字体") ones. With the defaults and the large caption, the result is "large;
            // font:宋体,11,Regular".
            string str5 = "medium; font:" + fontMid.Name + "," + fontMid.Size + "," + strMidStyle;
            switch (fontSize)
            {
                case "小号字体":
                    str5 = ("small; font:" + fontSmall.Name + "," + fontSmall.Size + "," + strSmallStyle);
                    break;

                case "大号字体":
                    str5 = ("large; font:" + fontBig.Name + "," + fontBig.Size + "," + strBigStyle);
                    break;
            }
            // Only the names, sizes and style strings have been copied into the result, so all
            // three fonts can be released here.
            fontBig.Dispose();
            fontMid.Dispose();
            fontSmall.Dispose();
            return str5;
        }

        /// <summary>
        /// Reverse lookup from caption to code. It compares each PrintType member's description
        /// with the caption and returns the member's numeric value as text, so a member with value
        /// 3 gives "3". An unknown caption gives an empty string, which Reset treats as "no format
        /// selected".
        /// </summary>
        private string GetPrintStyle(string name)
        {
            string str = string.Empty;
            foreach (PrintType type in Enum.GetValues(typeof(PrintType)))
            {
                if (type.GetDescription() == name)
                {
                    str = ((int) type).ToStringEx();
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// Maps a stored code back to its caption. If no PrintType value matches, it falls back to
        /// the Checkout description, so the sheet type combo still gets an item to select.
        /// </summary>
        private string GetPrintStyleName(string style)
        {
            string str = PrintType.Checkout.GetDescription();
            foreach (PrintType type in Enum.GetValues(typeof(PrintType)))
            {
                if (((int) type).ToStringEx() == style)
                {
                    str = type.GetDescription();
                    break;
                }
            }
            return str;
        }

        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Commits any pending cell edit before the selected row is read.
            this.dgvList.EndEdit();
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                // Clicking the row that is already loaded (same print_no) does nothing, so the
                // controls are not overwritten again from the stored record.
                if ((this.printInfo != null) && (this.printInfo.print_no == ((bi_printinfoParam) this.dgvList.Rows[e.RowIndex].Tag).print_no))
                {
                    return;
                }
                // The row's Tag must hold a bi_printinfoParam, or this cast throws.
                this.printInfo = (bi_printinfoParam) this.dgvList.Rows[e.RowIndex].Tag;
                // The load is handed to the UI thread once the wait dialog below is shown, while
                // that dialog blocks this handler. ShowDialog returns only when
                // LoadDefaultStyle's finally block calls CloseWait. isRefresh stays false while
                // the controls are being filled.
                this.thread = new Thread(() => {
                    this.Invoke((MethodInvoker) (() => {
                        this.isRefresh = false;
                        this.LoadDefaultStyle();
                        this.pnlShow.Refresh();
                        this.isRefresh = true;
                    }));
                }) {
                    // As a background thread it cannot keep the process alive on exit.
                    IsBackground = true
                };
                this.frmWait = new FrmWait("");
                // The thread starts only once the dialog is visible. Its Invoke call is then
                // processed by the dialog's modal message loop.
                this.frmWait.Shown += delegate { this.thread.Start(); };
                this.frmWait.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Any exception is logged rather than rethrown, and
        /// the finally block always closes the wait dialog, so the click handler's ShowDialog call
        /// returns even when loading fails.
        /// </summary>
        private void LoadDefaultStyle()
        {
            try
            {
                string fileName = Process.GetCurrentProcess().MainModule.FileName;
                // Resolves a folder named sheetstyle next to the running executable. It is built
                // from the directory part of the main module's path.
                fileName = fileName.Substring(0, fileName.LastIndexOf(@"\")) + @"\sheetstyle";
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the XML are not
                // fetched while it is loaded.
                xmldoc.XmlResolver = null;
                string str2 = "";
                // The sheet type cannot be changed while an existing record is shown. btnNew
                // enables it again.
                this.cmbSheetType.Enabled = false;
                if ((this.printInfo != null) && !string.IsNullOrWhiteSpace(this.printInfo.print_no))
                {
                    string str3 = this.printInfo.print_type.ToStringEx();
                    decimal a = this.printInfo.print_len.ToDecimal();
                    string str4 = this.printInfo.print_name.ToStringEx();
                    string str5 = this.printInfo.print_no.ToStringEx();
                    string str6 = this.printInfo.print_status.ToStringEx();
                    string style = this.printInfo.print_style.ToStringEx();
                    this.txtPrintNo.Text = str5;
                    this.txtPrintName.Text = str4;
                    this.cmbSheetType.SelectedItem = this.GetPrintStyleName(style);
                    // Only the status "01" checks the in-use box; any other value clears it.
                    this.cbxIsUse.Checked = str6 == "01";
                    this.chkItemGroup.Checked = this.printInfo.ItemGroup;
                    this.chkSomeColNameQty.Checked = this.printInfo.SomeColNameQty;
                    this.chkitemNameNoLinefeed.Checked = this.printInfo.ItemNameNoLineFeed;
                    this.chkKCOrderPrintRealdrName.Checked = this.printInfo.KCOrderPrintRealDrName;
                    // print_type holds the paper width in millimetres as text. A zero print_len
                    // falls back to a per-width line count. For example, type "80" with length 0
                    // gives 42, and with length 48 gives 48. An unknown width forces 58mm and 32
                    // even when print_len is set. A value outside the NumericUpDown range throws
                    // and is logged by the catch below.
                    switch (str3)
                    {
                        case "58":
                            this.cmbPaperSize.SelectedItem = "58mm";
                            this.upLineCount.Value = (a != 0M) ? a : 32M;
                            break;

                        case "76":
                            this.cmbPaperSize.SelectedItem = "76mm";
                            this.upLineCount.Value = (a != 0M) ? a : 40M;
                            break;

                        case "80":
                            this.cmbPaperSize.SelectedItem = "80mm";
                            this.upLineCount.Value = (a != 0M) ? a : 42M;
                            break;

                        default:
                            this.cmbPaperSize.SelectedItem = "58mm";
                            this.upLineCount.Value = 32M;
                            break;
                    }
                    // The name is print name, paper type and length joined by underscores. For
                    // example, a record named Kitchen with type 80 and length 42 gives
                    // Kitchen_80_42.xml.
                    string path = (str4 + "_" + str3 + "_" + a.ToString() + ".xml");//xml文件的命名规则
                    fileName = Path.Combine(fileName, path);
                    str2 = this.printInfo.print_text.ToStringEx();
                    // An empty print_text leaves xmldoc empty, so LoadXml is skipped and the
                    // layout controls keep their previous values.
                    if (str2 != "")
                    {
                        string str8 = "CHANGEME";
                        // The stored text is passed through IOEDString.Out with a fixed string.
                        // The result must be well-formed XML, otherwise LoadXml throws an
                        // XmlException, which the catch below logs.
                        str2 = IOEDString.Out(str2, str8);
                        xmldoc.LoadXml(str2);
                    }
                }
                else if (File.Exists(fileName))
                {
                    // Without a record, the sheetstyle path is read only if a file exists at
                    // exactly that path.
                    xmldoc.Load(fileName);
                }
                // InnerXml is empty when nothing was loaded. This guard keeps LoadXml from reading
                // a missing DocumentElement.
                if ((xmldoc != null) && (xmldoc.InnerXml != ""))
                {
                    this.LoadXml(xmldoc);
                }
                // Print number "009" hides grpPrintControl; every other number shows it.
                if (this.printInfo.print_no.ToStringEx() == "009")
                {
                    this.grpPrintControl.Visible = false;
                }
                else
                {
                    this.grpPrintControl.Visible = true;
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(base.GetType(), exception);
            }
            finally
            {
                this.CloseWait();
            }
        }

        /// <summary>
        /// The root element's style attribute is a list of key:value pairs separated by semicolons,
        /// and it must be present or this throws. nround codes 2, 4 and 5 select cmbQntyAmt indexes
        /// 0, 1 and 2. picround codes 3, 5 and 6 select cmbAmt indexes 0, 1 and 2. Unknown codes
        /// select index 2. For example, "nround:4;picround:3" gives index 1 and index 0.
        /// </summary>
        private void LoadXml(XmlDocument xmldoc)
        {
            XmlElement documentElement = xmldoc.DocumentElement;
            string str = documentElement.Attributes["style"].Value.ToStringEx();
            string[] strArray = str.Split(new char[] { ';' });
            for (int i = 0; i < strArray.Length; i++)
            {
                // This is a substring match, so any key that contains "nround" counts. A pair with
                // no colon makes the [1] index throw. A value with stray spaces, such as "2 ",
                // falls to the default case.
                if (strArray[i].IndexOf("nround") != -1)
                {
                    string str2 = strArray[i].Split(new char[] { ':' })[1];
                    switch (str2)
                    {
                        case "2":
                            this.cmbQntyAmt.SelectedIndex = 0;
                            break;

                        case "4":
                            this.cmbQntyAmt.SelectedIndex = 1;
                            break;

                        case "5":
                            this.cmbQntyAmt.SelectedIndex = 2;
                            break;

                        default:
                            this.cmbQntyAmt.SelectedIndex = 2;
                            break;
                    }
                }
                if (strArray[i].IndexOf("picround") != -1)
                {
                    string str4 = strArray[i].Split(new char[] { ':' })[1];
                    switch (str4)
                    {
                        case "3":
                            this.cmbAmt.SelectedIndex = 0;
                            break;

                        case "5":
                            this.cmbAmt.SelectedIndex = 1;
                            break;

                        case "6":
                            this.cmbAmt.SelectedIndex = 2;
                            break;

                        default:
                            this.cmbAmt.SelectedIndex = 2;
                            break;
                    }
                }
            }
            // The child nodes are walked twice: first for row and content elements, then for
            // bottom elements. If an id appears more than once, the last occurrence sets the
            // controls.
            XmlNodeList childNodes = documentElement.ChildNodes;
            foreach (XmlNode node in childNodes)
            {
                string name = node.Name;
                // For row elements, display="none" clears the check box, and a missing attribute
                // or any other value checks it. Ids not listed below are ignored.
                if (name == "row")
                {
                    string str6 = node.Attributes["id"].Value.ToStringEx();
                    XmlAttribute attribute = node.Attributes["display"];
                    string str7 = string.Empty;
                    if (attribute != null)
                    {
                        str7 = node.Attributes["display"].Value.ToStringEx();
                    }
                    bool flag = true;
                    if (str7 == "none")
                    {
                        flag = false;
                    }
                    switch (str6)
                    {
                        case "title":
                            this.SetControl(this.cbxTitle, this.cmbTitleName, flag, node, this.txtTitleName);
                            break;

                        case "xpbt1":
                            this.SetControl(this.checkBox1, this.comboBox1, flag, node, this.textBoxEx1);
                            break;

                        case "xpbt2":
                            this.SetControl(this.checkBox2, this.comboBox2, flag, node, this.textBoxEx2);
                            break;

                        case "WorkNumber":
                            this.SetControl(this.cbxWorkNumber, this.cmbWorkNumber, flag, node, this.txtWorkNumber);
                            break;

                        case "MachineNumber":
                            this.SetControl(this.cbxMachineNumber, this.cmbMachineNumber, flag, node, this.txtMachineNumber);
                            break;

                        case "Sect":
                            this.SetControl(this.cbxSect, this.cmbSect, flag, node, this.txtSect);
                            break;

                        case "Desk":
                            this.SetControl(this.cbxDesk, this.cmbDesk, flag, node, this.txtDesk);
                            break;

                        case "Sheet_no":
                            this.SetControl(this.cbxSheet_no, this.cmbSheet_no, flag, node, this.txtSheet_no);
                            break;

                        case "OrderTime":
                            this.SetControl(this.cbxOrderTime, this.cmbOrderTime, flag, node, this.txtOrderTime);
                            break;

                        case "EndTime":
                            this.SetControl(this.cbxEndTime, this.cmbEndTime, flag, node, this.txtEndTime);
                            break;

                        case "ordermark":
                            this.SetControl(this.cbxOrderMark, this.cmbRemark, flag, node, this.txtOrderMark);
                            break;
                    }
                }
                // Row elements and any other non-content elements stop here for this pass.
                if (name != "content")
                {
                    continue;
                }
                string str8 = node.Attributes["id"].Value.ToStringEx();
                XmlAttribute attribute2 = node.Attributes["display"];
                string str9 = string.Empty;
                if (attribute2 != null)
                {
                    str9 = node.Attributes["display"].Value.ToStringEx();
                }
                bool flag2 = true;
                if (str9 == "none")
                {
                    flag2 = false;
                }
                // All detail columns share cmbDetail. Its final font size therefore comes from the
                // last content element that reaches SetControl.
                switch (str8)
                {
                    case "FoodName":
                        this.SetControl(this.cbxFoodName, this.cmbDetail, flag2, node, this.txtFoodName);
                        break;

                    case "FoodNumber":
                        this.SetControl(this.cbxFoodNumber, this.cmbDetail, flag2, node, this.txtFoodNumber);
                        break;

                    case "FoodUnit":
                        // A FoodUnit element is accepted but changes no control.
                        break;

                    case "MXOriginalPrice":
                        this.SetControl(this.cbxMXOriginalPrice, this.cmbDetail, flag2, node, this.txtMXOriginalPrice);
                        break;

                    case "RealPrice":
                        this.SetControl(this.cbxRealPrice, this.cmbDetail, flag2, node, this.txtRealPrice);
                        break;

                    case "SmallPlan":
                        this.SetControl(this.cbxSmallPlan, this.cmbDetail, flag2, node, this.txtSmallPlan);
                        break;

                    // Taste and ItemcsPrice only toggle their check box; no label or font size is
                    // read for them. The display value is worked out again exactly as above.
                    case "Taste":
                        attribute2 = node.Attributes["display"];
                        str9 = string.Empty;
                        if (attribute2 != null)
                        {
                            str9 = node.Attributes["display"].Value.ToStringEx();
                        }
                        flag2 = true;
                        if (str9 == "none")
                        {
                            flag2 = false;
                        }
                        this.cbxTaste.Checked = flag2;
                        break;

                    case "ItemcsPrice":
                        attribute2 = node.Attributes["display"];
                        str9 = string.Empty;
                        if (attribute2 != null)
                        {
                            str9 = node.Attributes["display"].Value.ToStringEx();
                        }
                        flag2 = true;
                        if (str9 == "none")
                        {
                            flag2 = false;
                        }
                        this.cbxItemcsPrice.Checked = flag2;
                        break;
                }
            }
            // Second pass for footer lines. They share cmbBottom the same way detail columns share
            // cmbDetail.
            foreach (XmlNode node3 in childNodes)
            {
                string str10 = node3.Name;
                if (str10 != "bottom")
                {
                    continue;
                }
                string str11 = node3.Attributes["id"].Value.ToStringEx();
                XmlAttribute attribute3 = node3.Attributes["display"];
                string str12 = string.Empty;
                if (attribute3 != null)
                {
                    str12 = node3.Attributes["display"].Value.ToStringEx();
                }
                bool flag3 = true;
                if (str12 == "none")
                {
                    flag3 = false;
                }
                switch (str11)
                {
                    case "bottom-Number":
                        this.SetControl(this.cbxNumber, this.cmbBottom, flag3, node3, this.txtNumber);
                        break;

                    case "bottom-ServiceCharge":
                        this.SetControl(this.cbxServiceCharge, this.cmbBottom, flag3, node3, this.txtServiceCharge);
                        break;

                    case "bottom-TeaPositionFee":
                        this.SetControl(this.cbxTeaPositionFee, this.cmbBottom, flag3, node3, this.txtTeaPositionFee);
                        break;

                    case "bottom-MinimumConsumption":
                        this.SetControl(this.cbxMinimumConsumption, this.cmbBottom, flag3, node3, this.txtMinimumConsumption);
                        break;

                    case "bottom-OverMoneyAmt":
                        this.SetControl(this.cbxOverMoneyAmt, this.cmbBottom, flag3, node3, this.txtOverMoneyAmt);
                        break;

                    case "bottom-OriginalPrice":
                        this.SetControl(this.cbxOriginalPrice, this.cmbBottom, flag3, node3, this.txtOriginalPrice);
                        break;

                    case "bottom-Discount":
                        this.SetControl(this.cbxDiscount, this.cmbBottom, flag3, node3, this.txtDiscount);
                        break;

                    case "bottom-WholeDiscount":
                        this.SetControl(this.cbxWholeDis, this.cmbBottom, flag3, node3, this.txtWholeDiscount);
                        break;

                    case "bottom-Receivable":
                        this.SetControl(this.cbxReceivable, this.cmbBottom, flag3, node3, this.txtReceivable);
                        break;

                    case "bottom-PaymentMethod":
                        this.SetControl(this.cbxPaymentMethod, this.cmbBottom, flag3, node3, this.txtPaymentMethod);
                        break;

                    case "bottom-NetReceipts":
                        this.SetControl(this.cbxNetReceipts, this.cmbBottom, flag3, node3, this.txtNetReceipts);
                        break;

                    case "bottom-GiveChange":
                        this.SetControl(this.cbxGiveChange, this.cmbBottom, flag3, node3, this.txtGiveChange);
                        break;

                    case "bottom-MemberCard":
                        this.SetControl(this.cbxMemberCard, this.cmbBottom, flag3, node3, this.txtMemberCard);
                        break;

                    case "bottom-MemberName":
                        this.SetControl(this.cbxMemberName, this.cmbBottom, flag3, node3, this.txtMemberName);
                        break;

                    case "bottom-MemberAddress":
                        this.SetControl(this.cbxMemberAddress, this.cmbBottom, flag3, node3, this.txtMemberAddress);
                        break;

                    case "bottom-AddIntegral":
                        this.SetControl(this.cbxAddIntegral, this.cmbBottom, flag3, node3, this.txtAddIntegral);
                        break;

                    case "bottom-ReduceIntegral":
                        this.SetControl(this.cbxReduceIntegral, this.cmbBottom, flag3, node3, this.txtReduceIntegral);
                        break;

                    case "bottom-TotalConsumption":
                        this.SetControl(this.cbxTotalConsumption, this.cmbBottom, flag3, node3, this.txtTotalConsumption);
                        break;

                    case "bottom-TotalIntegral":
                        this.SetControl(this.cbxTotalIntegral, this.cmbBottom, flag3, node3, this.txtTotalIntegral);
                        break;

                    case "bottom-Balance":
                        this.SetControl(this.cbxBalance, this.cmbBottom, flag3, node3, this.txtBalance);
                        break;

                    case "bottom-CheckoutPerson":
                        this.SetControl(this.cbxCheckoutPerson, this.cmbBottom, flag3, node3, this.txtCheckoutPerson);
                        break;

                    // The six generic bottom-cbx entries have no label box, so only their check
                    // box and the shared font size are updated.
                    case "bottom-cbx1":
                        this.SetControl(this.cbx1, this.cmbBottom, flag3, node3, null);
                        break;

                    case "bottom-cbx2":
                        this.SetControl(this.cbx2, this.cmbBottom, flag3, node3, null);
                        break;

                    case "bottom-cbx3":
                        this.SetControl(this.cbx3, this.cmbBottom, flag3, node3, null);
                        break;

                    case "bottom-cbx4":
                        this.SetControl(this.cbx4, this.cmbBottom, flag3, node3, null);
                        break;

                    case "bottom-cbx5":
                        this.SetControl(this.cbx5, this.cmbBottom, flag3, node3, null);
                        break;

                    case "bottom-cbx6":
                        this.SetControl(this.cbx6, this.cmbBottom, flag3, node3, null);
                        break;

                    case "bottom-Phone":
                        this.SetControl(this.cbxPhone, this.cmbBottom, flag3, node3, this.txtPhone);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the label text and the style attribute from the node's first grandchild, reached
        /// through the first child of its first child. Every colon in the label is removed, so
        /// "Desk:" becomes "Desk". font-size large, medium and small select indexes 0, 1 and 2; any
        /// other value selects 1. If no font-size pair exists, the combo is left as it was.
        /// </summary>
        private void SetControl(Control a, Control b, bool flag, XmlNode node, TextBox c = null)
        {
            try
            {
                // If a is not a CheckBox, or the grandchild or its style attribute is missing, the
                // exception is logged and the rest of this node is skipped. Steps already done,
                // such as setting the check box, stay in effect.
                CheckBox box = a as CheckBox;
                box.Checked = flag;
                ComboBox box2 = b as ComboBox;
                if (c != null)
                {
                    c.Text = node.FirstChild.FirstChild.InnerText.ToStringEx().Replace(":", "");
                }
                string str = node.FirstChild.FirstChild.Attributes["style"].Value.ToStringEx();
                string[] strArray = str.Split(new char[] { ';' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (strArray[i].IndexOf("font-size") != -1)
                    {
                        string str2 = strArray[i].Split(new char[] { ':' })[1];
                        switch (str2)
                        {
                            case "large":
                                box2.SelectedIndex = 0;
                                break;

                            case "medium":
                                box2.SelectedIndex = 1;
                                break;

                            case "small":
                                box2.SelectedIndex = 2;
                                break;

                            default:
                                box2.SelectedIndex = 1;
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(base.GetType(), exception);
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // isRefresh is false while Reset changes the controls. The preview is then redrawn
            // once, explicitly, afterwards.
            this.isRefresh = false;
            this.Reset();
            this.isRefresh = true;
            this.pnlShow.Refresh();
        }

        /// <summary>
        /// Fetches the default layout for the selected sheet type, with softid 0, and applies the
        /// first match. printInfo is cleared afterwards, so the form no longer counts as showing a
        /// grid row. A later click on that row therefore reloads it instead of returning early.
        /// </summary>
        private void Reset()
        {
            try
            {
                string str = this.cmbSheetType.SelectedItem.ToStringEx();
                bi_printinfoParam param = new bi_printinfoParam {
                    print_style = this.GetPrintStyle(str)
                };
                // Empty when the sheet type caption matches no PrintType description. The user is
                // then told to select a format first.
                if (string.IsNullOrEmpty(param.print_style))
                {
                    MessageBoxEx.Show("请先选中一个格式列表！");
                }
                else
                {
                    param.softid = 0;
                    List<bi_printinfoParam> list = BizCookroomManage.SelectPrintStyle(param);
                    // A null or empty result leaves every control as it was.
                    if ((list != null) && (list.Count > 0))
                    {
                        this.ResetDefaultStyle(list[0]);
                        this.printInfo = null;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(base.GetType(), exception);
            }
        }

        /// <summary>
        /// Mirrors the layout part of LoadDefaultStyle. It leaves the print number, name, in-use
        /// flag and option check boxes untouched and has no file fallback. Exceptions reach the
        /// catch in Reset.
        /// </summary>
        private void ResetDefaultStyle(bi_printinfoParam printInfo)
        {
            if ((printInfo != null) && !string.IsNullOrWhiteSpace(printInfo.print_no))
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                string str2 = "";
                string str3 = printInfo.print_type.ToStringEx();
                decimal num2 = printInfo.print_len.ToDecimal();
                string str4 = printInfo.print_status.ToStringEx();
                string style = printInfo.print_style.ToStringEx();
                this.cmbSheetType.SelectedItem = this.GetPrintStyleName(style);
                switch (str3)
                {
                    case "58":
                        this.cmbPaperSize.SelectedItem = "58mm";
                        this.upLineCount.Value = (num2 != 0M) ? num2 : 32M;
                        break;

                    case "76":
                        this.cmbPaperSize.SelectedItem = "76mm";
                        this.upLineCount.Value = (num2 != 0M) ? num2 : 40M;
                        break;

                    case "80":
                        this.cmbPaperSize.SelectedItem = "80mm";
                        this.upLineCount.Value = (num2 != 0M) ? num2 : 42M;
                        break;

                    default:
                        this.cmbPaperSize.SelectedItem = "58mm";
                        this.upLineCount.Value = 32M;
                        break;
                }
                str2 = printInfo.print_text.ToStringEx();
                if (str2 != "")
                {
                    string str5 = "CHANGEME";
                    str2 = IOEDString.Out(str2, str5);
                    xmldoc.LoadXml(str2);
                    if ((xmldoc != null) && (xmldoc.InnerXml != ""))
                    {
                        this.LoadXml(xmldoc);
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the form for a new record. It drops the current record, enables the sheet type,
        /// resets the detail panel and sets the line count to 0. The combo index changes below
        /// happen after isRefresh is already true again.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            this.isRefresh = false;
            this.printInfo = null;
            this.BandPrint_no();
            this.cmbSheetType.Enabled = true;
            this.ResetControl(this.pnlDetailPrint);
            this.upLineCount.Value = 0M;
            this.isRefresh = true;
            // Only direct children of panel2 are visited. Index 1 matches "medium" in SetControl's
            // font-size mapping.
            foreach (object obj2 in this.panel2.Controls)
            {
                if (obj2 is ComboBox)
                {
                    ((ComboBox) obj2).SelectedIndex = 1;
                }
            }
            this.cmbDetail.SelectedIndex = 1;
            this.cmbBottom.SelectedIndex = 1;
            this.pnlShow.Refresh();
        }

        /// <summary>
        /// Recursively resets a container. Check boxes are checked, combos are cleared to -1, and
        /// TextBoxEx text is restored from each box's Tag. txtPrintNo is skipped, so the number it
        /// holds is kept. Only controls that match none of these types are searched for children.
        /// </summary>
        private void ResetControl(Control con)
        {
            if (con != null)
            {
                foreach (Control control in con.Controls)
                {
                    if (control is CheckBox)
                    {
                        ((CheckBox) control).Checked = true;
                    }
                    else if (control is ComboBox)
                    {
                        ((ComboBox) control).SelectedIndex = -1;
                    }
                    else if (control is TextBoxEx)
                    {
                        if (((TextBoxEx) control).Name == "txtPrintNo")
                        {
                            continue;
                        }
                        ((TextBoxEx) control).Text = ((TextBoxEx) control).Tag.ToStringEx();
                    }
                    else if (control.Controls.Count > 0)
                    {
                        this.ResetControl(control);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is drawn while the sheet type text is empty. Otherwise GetPosPrint builds the
        /// print model from the current controls, and PosDrawString renders it on the panel's
        /// Graphics, together with the check box state that is passed through.
        /// </summary>
        private void pnlShow_Paint(object sender, PaintEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.cmbSheetType.Text))
            {
                new BizPrintContent().PosDrawString(e.Graphics, this.GetPosPrint(), this.chkSomeColNameQty.Checked);
            }
        }

    }
}
