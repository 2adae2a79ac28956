/*
 * Lets the user edit a kitchen-ticket print layout: which fields appear, their font sizes, their
 * decimal places, the paper width and the characters per line. On load the style list is bound and
 * the style passed to the constructor is selected. Its stored row supplies paper type and line
 * length, and LoadDefaultStyle then sets the checkboxes and combos from the stored encrypted XML,
 * or else from a file under the sheetstyle folder, or else from built-in defaults. Each control
 * change calls pnlShow.Refresh, and the Paint handler rebuilds a PosPrinter from the current
 * checkboxes and hands it to BizPrintContent to draw the preview. Saving writes the layout as XML
 * to a file, uploads it encrypted, and stores it locally only after the upload succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Cloud.POS.ControlEx;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using MILELOR.Printer.Proxy;
using MILELOR.Utility;
using MILELOR.Printer.Device;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Printer
{
    public partial class FrmStyleSet : FrmBase
    {
        #region 拖动窗口用户接口

        /// <summary>
        /// Imported from user32 and called only by panel3_MouseDown in this class. The mouse
        /// capture has to be released before the message is sent to the form's handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Declared with int parameters and a bool result. Its only caller here ignores the return
        /// value, so a failed send changes nothing visible.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion

        /// <summary>
        /// Holds the style number handed to the constructor. It stays empty with the parameterless
        /// constructor, and then the load handler binds the style list but selects nothing and
        /// reads no stored layout.
        /// </summary>
        private string print_no = string.Empty;

        /// <summary>
        /// Does the preview drawing. It is created once per form and reused by every paint of
        /// pnlShow, which passes it a newly built PosPrinter each time, so the preview content
        /// always comes from the controls and not from this object.
        /// </summary>
        BizPrintContent bizPrint = new BizPrintContent();
        /// <summary>
        /// Leaves print_no empty, so the form opens with no style selected. Only the designer
        /// values and the brand-number font set in the load handler are in effect.
        /// </summary>
        public FrmStyleSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The argument is stored before Load runs. The load handler uses it as the value to select
        /// in the style list, and that selection decides which stored layout is read.
        /// </summary>
        public FrmStyleSet(string printno)
        {
            InitializeComponent();
            print_no = printno;
        }

        /// <summary>
        /// The order matters here. The list must be bound before SelectedValue can pick the style.
        /// cmbPrintStyle is disabled in the designer and has no SelectedIndexChanged subscription
        /// there, so the style handler is called directly to pull in paper size, line count and
        /// layout.
        /// </summary>
        private void FrmStyleSet_Load(object sender, EventArgs e)
        {
            try
            {
                // Gives the brand-number font combo a selection before any layout is read. Setting
                // it fires its handler, which repaints the preview.
                cmbBrandNum.SelectedIndex = 0;
                BindPrintStyle();
                // If BindPrintStyle found no rows, Items stays empty and no style is selected or
                // loaded. The form then shows the designer defaults.
                if (cmbPrintStyle != null && cmbPrintStyle.Items.Count > 0)
                {
                    if (!string.IsNullOrEmpty(print_no))
                    {
                        // Selects the bound row whose print_no column equals the constructor
                        // argument, because ValueMember is print_no.
                        cmbPrintStyle.SelectedValue = print_no;
                        // Passing null for sender and args is acceptable because the handler reads
                        // neither. It works only from the combo's selected value.
                        cmbPrintStyle_SelectedIndexChanged(null, null);                       
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure here is only logged. The form still opens, with whatever controls had
                // already been set when the exception was raised.
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// Fills cmbPrintStyle from the style table for the current soft id. Each item shows
        /// print_name and carries print_no as its value, which the style handler and btnSave_Click
        /// read back through SelectedValue.
        /// </summary>
        private void BindPrintStyle()
        {
            try
            {
                int softid = SysPara.softid;
                //绑定已有厨打格式
                DataTable dtCookStyle = BizCookroomManage.SelectPrintStyle(softid);
                // With a null table or no rows the combo is left unbound and empty. The load
                // handler checks for that before it tries to select anything.
                if (dtCookStyle != null && dtCookStyle.Rows.Count > 0)
                {
                    cmbPrintStyle.DataSource = dtCookStyle;
                    cmbPrintStyle.ValueMember = "print_no";
                    cmbPrintStyle.DisplayMember = "print_name";
                }
            }
            catch (Exception ex)
            {
                // Errors from the style query are only logged. The combo then stays empty and the
                // load handler skips selection.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 加载厨打格式
        /// </summary>
        private void LoadDefaultStyle(string printno)
        {
            // Precondition: cmbPaperSize and upLineCount must already hold the style's values,
            // because they form the fallback file name. cmbPrintStyle_SelectedIndexChanged sets
            // both just before calling this method. The control values chosen here then drive the
            // preview and any later save.
            try
            {

                // The file name is built as "<style number>_<paper width without mm>_<characters per
                // line>.xml". For example, "01_58_32.xml". It is consulted only when the local
                // store has no row for printno.
                string xmlname = UtilityHandler.ToStringEx(printno) + "_" + cmbPaperSize.Text.Replace("mm", "") + "_" + UtilityHandler.ToStringEx(upLineCount.Value) + ".xml";
                // Builds the path to the sheetstyle folder under the application base directory.
                // btnSave_Click writes to the same folder using the same naming, so a file saved
                // for a style, paper width and line count is found here again. For example, style
                // P1 on 80mm paper with 42 characters gives P1_80_42.xml.
                string xmlpath = AppDomain.CurrentDomain.BaseDirectory;

                xmlpath = Path.Combine(xmlpath, "sheetstyle");

                xmlpath = Path.Combine(xmlpath, xmlname);

                XmlDocument xmldoc = new XmlDocument();
                // Setting XmlResolver to null keeps the document from fetching external resources,
                // such as DTDs or entities, while it loads.
                xmldoc.XmlResolver = null;
                string print_text = "";

                int softid = SysPara.softid;
                //查询本地厨打格式
                DataTable dt = BizCookroomManage.SelectPrintStyle(softid, printno);
                // The stored row wins over the file. If a row exists, the file is not read even
                // when the row's text is empty. An empty text leaves the document empty, so the
                // defaults branch at the end runs instead.
                if (dt != null && dt.Rows.Count > 0)
                {
                    print_text = UtilityHandler.ToStringEx(dt.Rows[0]["print_text"]);
                    if (print_text != "")
                    {
                        //解密加密格式，转Xml格式
                        string skey = "CHANGEME";
                        // Decrypts with the same key string that btnSave_Click passes to
                        // IOEDString.Request when it uploads and stores the layout. The two must
                        // stay identical, or stored layouts will no longer load.
                        print_text = IOEDString.Out(print_text, skey);
                        // If the decrypted text is malformed, LoadXml throws. The catch at the end
                        // logs it, and the controls keep their previous states without the
                        // defaults being applied.
                        xmldoc.LoadXml(print_text);
                    }
                }
                else
                {
                    // When there is no row and no file, the document stays empty, so the defaults
                    // branch below sets every control.
                    if (File.Exists(xmlpath))
                    {
                        //加载xml格式
                        xmldoc.Load(xmlpath);
                    }
                }
                //xml解析
                if (xmldoc != null && xmldoc.InnerXml != "")
                {
                    // Only direct children of the root element are examined. Row elements carry
                    // header and footer settings, and the ul element carries the detail-line
                    // settings. Rows such as separateTop, detailhead and separateEnd reach no
                    // matching case and leave the controls untouched.
                    XmlElement xmle = xmldoc.DocumentElement;
                    XmlNodeList xmllist = xmle.ChildNodes;
                    foreach (XmlNode xnode in xmllist)
                    {
                        string nodetype = xnode.Name;
                        if (nodetype == "row")
                        {
                            // A row without an id attribute throws a NullReferenceException here,
                            // which aborts the rest of the parse.
                            string rowid = xnode.Attributes["id"].Value.ToString();
                            // btnSave_Click adds display="none" to a row when that section is
                            // switched off. Only the presence of the attribute is tested, not its
                            // value.
                            XmlAttribute xatt = xnode.Attributes["display"];
                            if (xatt != null)
                            {
                                // This is the hidden-row branch. Each case unchecks its box, and
                                // where the row has a font choice it still reads that font, so the
                                // user's size survives being switched off and on.
                                switch (rowid)
                                {
                                    case "title":
                                        cbxTitle.Checked = false;
                                        break;
                                    case "brandNum":
                                        cbxBrandNum.Checked = false;
                                        // The path row → p → last span reaches the value span, the
                                        // second of the label/value pair written on save. The
                                        // style is split on ';' and the font-size entry on ':'.
                                        // For example, "display:none;font-size:large;" gives the
                                        // entries "display:none", "font-size:large" and "", so
                                        // fontsize becomes "large" and the index becomes 0.
                                        string stylebrand = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarrybrand = stylebrand.Split(';');
                                        for (int jj = 0; jj < sarrybrand.Length; jj++)
                                        {
                                            if (sarrybrand[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarrybrand[jj].Split(':')[1];

                                                // Unknown size names fall back to index 0 for the
                                                // brand number and the flow number, and to index 2
                                                // for the sheet, remark and bottom fonts.
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbBrandNum.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbBrandNum.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbBrandNum.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbBrandNum.SelectedIndex = 0;
                                                        break;
                                                }
                                            }
                                        }
                                        break;

                                    // The sheet row's font drives cmbTitle. GetPosPrintDetail and
                                    // btnSave_Click use cmbTitle for the whole group of header
                                    // fields: sheet number, waiter/dish, opening memo and order
                                    // time.
                                    case "sheet":
                                        cbxsheetNo.Checked = false;
                                        string style = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarry = style.Split(';');
                                        for (int jj = 0; jj < sarry.Length; jj++)
                                        {
                                            if (sarry[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarry[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbTitle.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbTitle.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbTitle.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbTitle.SelectedIndex = 2;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    case "flow":
                                        // The flow-number row has its own font combo, cmbFlow. It
                                        // is read from the value span in the same way as the brand
                                        // number.
                                        cbxflowId.Checked = false;
                                        string styleflow = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarryflow = styleflow.Split(';');
                                        for (int jj = 0; jj < sarryflow.Length; jj++)
                                        {
                                            if (sarryflow[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarryflow[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbFlow.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbFlow.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbFlow.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbFlow.SelectedIndex = 0;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    case "peopleNum":
                                        cbxPeopleNum.Checked = false;
                                        break;
                                    // A hidden sale-dish row means both the waiter and the dish
                                    // parts were off when the layout was saved, so both boxes are
                                    // cleared together.
                                    case "sale-dish":
                                        cbxWaiter.Checked = false;
                                        cbxOrderDishe.Checked = false;
                                        break;
                                    case "memo":
                                        cbxTableMark.Checked = false;
                                        break;
                                    case "operdate":
                                        cbxOrderTime.Checked = false;
                                        break;
                                    case "ordermark":
                                        cbxOrderMark.Checked = false;
                                        // The remark font comes from the value span, the last
                                        // child of the row's p. It sets cmbRemark, which
                                        // GetPosPrintDetail uses for the remark field.
                                        string style4 = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarry4 = style4.Split(';');
                                        for (int jj = 0; jj < sarry4.Length; jj++)
                                        {
                                            if (sarry4[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarry4[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbRemark.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbRemark.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbRemark.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbRemark.SelectedIndex = 2;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    // In the totals row, the p element holds three spans in order:
                                    // label, quantity total and amount total.
                                    // FirstChild.FirstChild.NextSibling is the quantity span and
                                    // FirstChild.LastChild is the amount span. The bottom font is
                                    // read from the quantity span only.
                                    case "bottom-total":
                                        cbxSumCount.Checked = false;
                                        cbxSumPrice.Checked = false;
                                        string style9 = xnode.FirstChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                                        string[] sarry9 = style9.Split(';');
                                        for (int jj = 0; jj < sarry9.Length; jj++)
                                        {
                                             
                                            if (sarry9[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarry9[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbBottom.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbBottom.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbBottom.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbBottom.SelectedIndex = 2;
                                                        break;
                                                }
                                            }
                                        }
                                        // The formatstring attribute is "F" followed by the number
                                        // of decimals, as written by btnSave_Click. For example,
                                        // "F1" selects "1位". An unknown value gives 0 decimals for
                                        // quantity and 2 for amount.
                                        string qaformat = xnode.FirstChild.FirstChild.NextSibling.Attributes["formatstring"].Value.ToString();
                                        switch (qaformat)
                                        {
                                            case "F0":
                                                cmbQntyAmt.SelectedIndex = 0;
                                                break;
                                            case "F1":
                                                cmbQntyAmt.SelectedIndex = 1;
                                                break;
                                            case "F2":
                                                cmbQntyAmt.SelectedIndex = 2;
                                                break;
                                            default:
                                                cmbQntyAmt.SelectedIndex = 0;
                                                break;
                                        }
                                        string aformat = xnode.FirstChild.LastChild.Attributes["formatstring"].Value.ToString();
                                        switch (aformat)
                                        {
                                            case "F0":
                                                cmbAmt.SelectedIndex = 0;
                                                break;
                                            case "F1":
                                                cmbAmt.SelectedIndex = 1;
                                                break;
                                            case "F2":
                                                cmbAmt.SelectedIndex = 2;
                                                break;
                                            default:
                                                cmbAmt.SelectedIndex = 2;
                                                break;
                                        }
                                        break;
                                    case "bottom-time":
                                        // A hidden footer row clears only the print-time box. The
                                        // bottom font combo is not read from this row at all.
                                        cbxDate.Checked = false;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // This is the visible-row branch. Most cases just check the box.
                                // The waiter/dish and totals rows can be visible while one of
                                // their parts is hidden, so those cases inspect each span's own
                                // style for "display".
                                switch (rowid)
                                {
                                    case "title":
                                        cbxTitle.Checked = true;
                                        break;
                                    case "brandNum":
                                        cbxBrandNum.Checked = true;
                                        string stylebrand = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarrybrand = stylebrand.Split(';');
                                        for (int jj = 0; jj < sarrybrand.Length; jj++)
                                        {
                                            if (sarrybrand[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarrybrand[jj].Split(':')[1];

                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbBrandNum.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbBrandNum.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbBrandNum.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbBrandNum.SelectedIndex = 0;
                                                        break;
                                                }
                                            }
                                        }
                                        break;

                                    case "sheet":
                                        cbxsheetNo.Checked = true;
                                        string style = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarry = style.Split(';');
                                        for (int jj = 0; jj < sarry.Length; jj++)
                                        {
                                            if (sarry[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarry[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbTitle.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbTitle.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbTitle.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbTitle.SelectedIndex = 2;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    case "flow":
                                        cbxflowId.Checked = true;
                                        string styleflow = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarryflow = styleflow.Split(';');
                                        for (int jj = 0; jj < sarryflow.Length; jj++)
                                        {
                                            if (sarryflow[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarryflow[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbFlow.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbFlow.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbFlow.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbFlow.SelectedIndex = 0;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    case "peopleNum":
                                        cbxPeopleNum.Checked = true;
                                        break;
                                    case "sale-dish":
                                        // The path row → first div → first span is the waiter
                                        // label, and row → last div → first span is the dish span.
                                        // The visible row is written whenever at least one of the
                                        // two is on. A style containing "display" anywhere
                                        // unchecks the matching box.
                                        string wstyle = xnode.FirstChild.FirstChild.Attributes["style"].Value.ToString();

                                        if (wstyle.IndexOf("display") != -1)
                                        {
                                            cbxWaiter.Checked = false;
                                        }
                                        else
                                        {
                                            cbxWaiter.Checked = true;
                                        }
                                        string ostyle = xnode.LastChild.FirstChild.Attributes["style"].Value.ToString();

                                        if (ostyle.IndexOf("display") != -1)
                                        {
                                            cbxOrderDishe.Checked = false;
                                        }
                                        else
                                        {
                                            cbxOrderDishe.Checked = true;
                                        }

                                        break;
                                    case "memo":
                                        cbxTableMark.Checked = true;
                                        break;
                                    case "operdate":
                                        cbxOrderTime.Checked = true;
                                        break;
                                    case "ordermark":
                                        cbxOrderMark.Checked = true;
                                        string style4 = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        string[] sarry4 = style4.Split(';');
                                        for (int jj = 0; jj < sarry4.Length; jj++)
                                        {
                                            if (sarry4[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarry4[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbRemark.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbRemark.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbRemark.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbRemark.SelectedIndex = 2;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    case "bottom-total":
                                        string style9 = xnode.FirstChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                                        string[] sarry9 = style9.Split(';');
                                        for (int jj = 0; jj < sarry9.Length; jj++)
                                        {
                                            if (sarry9[jj].IndexOf("font-size") != -1)
                                            {
                                                string fontsize = sarry9[jj].Split(':')[1];
                                                switch (fontsize)
                                                {
                                                    case "large":
                                                        cmbBottom.SelectedIndex = 0;
                                                        break;
                                                    case "medium":
                                                        cmbBottom.SelectedIndex = 1;
                                                        break;
                                                    case "small":
                                                        cmbBottom.SelectedIndex = 2;
                                                        break;
                                                    default:
                                                        cmbBottom.SelectedIndex = 2;
                                                        break;
                                                }
                                            }
                                        }
                                        // Uses the quantity span's style read just above. The word
                                        // "display" anywhere in it means the quantity total was
                                        // saved as hidden.
                                        if (style9.IndexOf("display") != -1)
                                        {
                                            cbxSumCount.Checked = false;
                                        }
                                        else
                                        {
                                            cbxSumCount.Checked = true;
                                        }
                                        string qaformat = xnode.FirstChild.FirstChild.NextSibling.Attributes["formatstring"].Value.ToString();
                                        switch (qaformat)
                                        {
                                            case "F0":
                                                cmbQntyAmt.SelectedIndex = 0;
                                                break;
                                            case "F1":
                                                cmbQntyAmt.SelectedIndex = 1;
                                                break;
                                            case "F2":
                                                cmbQntyAmt.SelectedIndex = 2;
                                                break;
                                            default:
                                                cmbQntyAmt.SelectedIndex = 0;
                                                break;
                                        }
                                        // The amount total's visibility comes from the last span's
                                        // own style. The quantity span says nothing about the
                                        // amount total.
                                        string sstyle = xnode.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                        if (sstyle.IndexOf("display") != -1)
                                        {
                                            cbxSumPrice.Checked = false;
                                        }
                                        else
                                        {
                                            cbxSumPrice.Checked = true;
                                        }
                                        string aformat = xnode.FirstChild.LastChild.Attributes["formatstring"].Value.ToString();
                                        switch (aformat)
                                        {
                                            case "F0":
                                                cmbAmt.SelectedIndex = 0;
                                                break;
                                            case "F1":
                                                cmbAmt.SelectedIndex = 1;
                                                break;
                                            case "F2":
                                                cmbAmt.SelectedIndex = 2;
                                                break;
                                            default:
                                                cmbAmt.SelectedIndex = 2;
                                                break;
                                        }

                                        break;
                                    case "bottom-time":
                                        cbxDate.Checked = true;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else if (nodetype == "ul")
                        {
                            //解析明细
                            string style0 = xnode.FirstChild.FirstChild.LastChild.Attributes["style"].Value.ToString();
                            // style0 is taken from ul → first li (the main dish) → first div →
                            // last span. That marker span's style holds line-feed:1 or
                            // line-feed:0. The value after ':' sets cbxTaste, and any value other
                            // than "0" checks it.
                            string[] sarry11 = style0.Split(';');
                            for (int jj = 0; jj < sarry11.Length; jj++)
                            {
                                if (sarry11[jj].IndexOf("line-feed") != -1)
                                {
                                    string taste = sarry11[jj].Split(':')[1];
                                    switch (taste)
                                    {
                                        case "1":
                                            cbxTaste.Checked = true;
                                            break;
                                        case "0":
                                            cbxTaste.Checked = false;
                                            break;
                                        default:
                                            cbxTaste.Checked = true;
                                            break;
                                    }
                                }
                            }
                            // The first span of the same div is the dish-name span, and its
                            // font-size sets cmbDetail. This switch has no default, so an unknown
                            // size leaves cmbDetail as it was.
                            string style1 = xnode.FirstChild.FirstChild.FirstChild.Attributes["style"].Value.ToString();
                            string[] sarry1 = style1.Split(';');
                            for (int jj = 0; jj < sarry1.Length; jj++)
                            {
                                if (sarry1[jj].IndexOf("font-size") != -1)
                                {
                                    string fontsize = sarry1[jj].Split(':')[1];
                                    switch (fontsize)
                                    {
                                        case "large":
                                            cmbDetail.SelectedIndex = 0;
                                            break;
                                        case "medium":
                                            cmbDetail.SelectedIndex = 1;
                                            break;
                                        case "small":
                                            cmbDetail.SelectedIndex = 2;
                                            break;
                                    }
                                }
                            }
                            // The main li's second div holds the quantity, unit and price spans in
                            // that order. Each one counts as hidden when its style contains
                            // "display". cbxFoodNum is disabled in the designer, so this parse is
                            // where its state gets set.
                            string qdisplay = xnode.FirstChild.LastChild.FirstChild.Attributes["style"].Value.ToString();
                            if (qdisplay.IndexOf("display") != -1)
                            {
                                cbxFoodNum.Checked = false;
                            }
                            else
                            {
                                cbxFoodNum.Checked = true;
                            }
                            // The quantity decimals come from "F0", "F1" or "F2". There is no
                            // default case, so any other value keeps cmbQnty's current selection.
                            string qaformat = xnode.FirstChild.LastChild.FirstChild.Attributes["formatstring"].Value.ToString();
                            switch (qaformat)
                            {
                                case "F0":
                                    cmbQnty.SelectedIndex = 0;
                                    break;
                                case "F1":
                                    cmbQnty.SelectedIndex = 1;
                                    break;
                                case "F2":
                                    cmbQnty.SelectedIndex = 2;
                                    break;
                            }
                            string udisplay = xnode.FirstChild.LastChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                            if (udisplay.IndexOf("display") != -1)
                            {
                                cbxFoodUnit.Checked = false;
                            }
                            else
                            {
                                cbxFoodUnit.Checked = true;
                            }
                            // LastChild of the second div is the price span. Its visibility sets
                            // cbxFoodPrice directly, and no CheckedChanged side effects from other
                            // fields are involved.
                            string pdisplay = xnode.FirstChild.LastChild.LastChild.Attributes["style"].Value.ToString();
                            if (pdisplay.IndexOf("display") != -1)
                            {
                                cbxFoodPrice.Checked = false;
                            }
                            else
                            {
                                cbxFoodPrice.Checked = true;
                            }
                            // Price decimals follow the same F-number rule. An unknown value
                            // leaves cmbPrice unchanged.
                            string paformat = xnode.FirstChild.LastChild.LastChild.Attributes["formatstring"].Value.ToString();
                            switch (paformat)
                            {
                                case "F0":
                                    cmbPrice.SelectedIndex = 0;
                                    break;
                                case "F1":
                                    cmbPrice.SelectedIndex = 1;
                                    break;
                                case "F2":
                                    cmbPrice.SelectedIndex = 2;
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    //初始化设定
                    cbxTitle.Checked = true;
                    // These defaults apply when no layout exists. cbxPeopleNum, cbxOrderDishe and
                    // cbxTableMark are not set here, so they keep their current states, which are
                    // unchecked in the designer.
                    cbxBrandNum.Checked = true;
                    cbxsheetNo.Checked = true;
                    cbxflowId.Checked = true;
                    cbxWaiter.Checked = true;
                    cbxOrderTime.Checked = true;
                    cbxOrderMark.Checked = true;
                    cbxFoodUnit.Checked = true;
                    cbxFoodPrice.Checked = true;
                    cbxSumCount.Checked = true;
                    cbxSumPrice.Checked = true;
                    cbxDate.Checked = true;
                    // By default the taste and method text is not moved onto its own line.
                    cbxTaste.Checked = false;

                    ///////////加载默认字体大小////////////
                    cmbBrandNum.SelectedIndex = 0;
                    // Default fonts: large for the brand and flow numbers, small for the header
                    // group, detail lines and bottom, and large for the remark. Default decimals:
                    // quantities 0, prices and amounts 2.
                    cmbTitle.SelectedIndex = 2;
                    cmbFlow.SelectedIndex = 0;
                    cmbRemark.SelectedIndex = 0;
                    cmbDetail.SelectedIndex = 2;
                    cmbBottom.SelectedIndex = 2;
                    cmbQnty.SelectedIndex = 0;
                    cmbPrice.SelectedIndex = 2;
                    cmbQntyAmt.SelectedIndex = 0;
                    cmbAmt.SelectedIndex = 2;

                    //判断是否价格是否被选中
                    if (this.cbxFoodPrice.Checked)
                    {
                        // The price-related controls are enabled to follow cbxFoodPrice, and the
                        // amount decimals then follow cbxSumPrice. The result matches what the
                        // checkbox handlers would leave behind.
                        this.cmbPrice.Enabled = true;
                        this.cbxSumPrice.Enabled = true;
                        this.cmbAmt.Enabled = true;
                    }
                    else
                    {
                        this.cmbPrice.Enabled = false;
                        this.cbxSumPrice.Enabled = false;
                        this.cbxSumPrice.Checked = false;
                        this.cmbAmt.Enabled = false;
                    }

                    //判断是否勾选明细数量和金额
                    if (this.cbxSumPrice.Checked)
                    {
                        this.cmbAmt.Enabled = true;
                    }
                    else
                    {
                        this.cmbAmt.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing attribute or an unexpected node shape throws partway through the
                // parse. Rows already handled keep their new values, later rows keep their old
                // ones, and the error is only logged.
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// 获取预览打印集合
        /// </summary>
        /// <returns></returns>
        private PosPrinter GetPosPrint()
        {
            // Built fresh on every paint from the current control states, so the preview holds no
            // settings of its own and always shows what is on screen.
            PosPrinter posPrint = new PosPrinter();
            // The line count goes from decimal to string to int. For example, 32 becomes "32" and
            // then 32, and that is the width the preview is drawn with.
            posPrint.printSize = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(upLineCount.Value));
            posPrint.printDetails = new List<PosPrintDetail>();
            PosPrintDetail pdetail = null;
            // Only GroupBoxes directly inside panel1 are scanned, and only CheckBoxes directly
            // inside those, in Controls order. grpHead holds no checkboxes, so the fields come
            // from the title, detail and bottom groups. Checkboxes with Visible set to false, such
            // as the handNum box, are still included with their Checked state.
            foreach (Control ctl in this.panel1.Controls)
            {
                if (ctl is GroupBox)
                {
                    foreach (Control c in ctl.Controls)
                    {
                        if (c is CheckBox)
                        {
                            pdetail = GetPosPrintDetail((CheckBox)c);
                            // A checkbox whose tag matches no case, such as the set-meal box
                            // tagged "taocai", yields null and is left out of the preview.
                            if (pdetail != null) posPrint.printDetails.Add(pdetail);
                        }
                    }
                }
            }
            return posPrint;
        }

        /// <summary>
        /// The checkbox Tag, trimmed, picks the field name and the combo that supplies its font.
        /// Text fields get round -1, and numeric fields get their decimal count from GetRound.
        /// fontSize holds the combo's display text, such as "中号字体", and not the large/medium/small
        /// name that is written to the XML.
        /// </summary>
        private PosPrintDetail GetPosPrintDetail(CheckBox cbx)
        {
            PosPrintDetail posPrintDetail = null;
            string tag = UtilityHandler.ToStringEx(cbx.Tag).Trim();
            switch (tag)
            {
                case "title":
                    posPrintDetail = new PosPrintDetail();
                    // The title always uses the large font in the preview, matching the
                    // font-size:large that btnSave_Click writes for the title span.
                    posPrintDetail.fontSize = "大号字体";
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = -1;
                    posPrintDetail.alignment = Alignment.Center;
                    posPrintDetail.lineFeed = true;
                    break;
                case "brandNum":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.fontSize = this.cmbBrandNum.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.round = -1;
                    posPrintDetail.alignment = Alignment.Left;
                    posPrintDetail.lineFeed = true;
                    break;
                // All of these header fields share cmbTitle's font, matching btnSave_Click, which
                // uses titlestyle for the sheet, waiter/dish, memo and order-time rows.
                case "sheetNo":
                case "numberPeople":
                case "saleMan":
                case "disheMan":
                case "handNum":
                case "BeginRemark":
                case "orderDate":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.fontSize = this.cmbTitle.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.round = -1;
                    break;
                case "flowId":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbFlow.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = -1;
                    break;
                case "remark":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbRemark.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = -1;
                    break;
                case "qnty":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbDetail.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = GetRound(this.cmbQnty);
                    break;
                // The unit takes the detail font but gets no round value, because it carries no
                // number to format.
                case "unit":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbDetail.Text;
                    posPrintDetail.PrintName = tag;
                    break;
                case "price":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbDetail.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = GetRound(this.cmbPrice);
                    break;
                // For taste, the checkbox does not control whether anything prints. It controls
                // only whether taste and method text starts a new line, so only lineFeed is set.
                case "taste":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.lineFeed = cbx.Checked;
                    break;
                // The bottom totals and the print time all use cmbBottom's font. Each total takes
                // its decimals from its own combo.
                case "qntyAmt":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbBottom.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = GetRound(this.cmbQntyAmt);
                    break;
                case "priceAmt":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbBottom.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = GetRound(this.cmbAmt);
                    break;
                case "date":
                    posPrintDetail = new PosPrintDetail();
                    posPrintDetail.isPrint = cbx.Checked;
                    posPrintDetail.fontSize = this.cmbBottom.Text;
                    posPrintDetail.PrintName = tag;
                    posPrintDetail.round = -1;
                    break;
            }
            return posPrintDetail;
        }

        /// <summary>
        /// This handler and the similar ones below only repaint the preview. The Paint handler
        /// rereads every control, so a handler does not need to pass on what changed.
        /// </summary>
        private void cbxTitle_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxBrandNum_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxsheetNo_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxflowId_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxPeopleNum_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxWaiter_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxOrderDishe_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxTableMark_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxOrderTime_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxOrderMark_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxFoodUnit_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        /// <summary>
        /// Checking the price box also checks and enables the amount total. That fires
        /// cbxSumPrice_CheckedChanged, which repaints again and enables the amount decimals.
        /// Unchecking forces the amount total off and disables its decimals, so an amount total
        /// cannot stay on while item prices are off.
        /// </summary>
        private void cbxFoodPrice_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
            //判断是否价格是否被选中
            if (this.cbxFoodPrice.Checked)
            {
                this.cmbPrice.Enabled = true;
                this.cbxSumPrice.Enabled = true;
                this.cbxSumPrice.Checked = true;
                this.cmbAmt.Enabled = true;
            }
            else
            {
                this.cmbPrice.Enabled = false;
                this.cbxSumPrice.Enabled = false;
                this.cbxSumPrice.Checked = false;
                this.cmbAmt.Enabled = false;
            }
        }

        private void cbxTaste_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cbxSumCount_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        /// <summary>
        /// The amount decimals combo can be used only while the amount total is checked.
        /// </summary>
        private void cbxSumPrice_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
            //判断是否勾选明细数量和金额
            if (this.cbxSumPrice.Checked)
            {
                this.cmbAmt.Enabled = true;
            }
            else
            {
                this.cmbAmt.Enabled = false;
            }
        }

        private void cbxDate_CheckedChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        /// <summary>
        /// The paper width sets the default characters per line: 58mm gives 32, 76mm gives 40, and
        /// anything else, which here means 80mm, gives 42. Setting upLineCount fires its
        /// ValueChanged handler, so the preview repaints twice. This overrides any stored line
        /// count, which is why cmbPrintStyle_SelectedIndexChanged sets the paper size before the
        /// line count.
        /// </summary>
        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPaperSize.Text == "58mm")
            {
                upLineCount.Value = 32;
            }
            else if (cmbPaperSize.Text == "76mm")
            {
                upLineCount.Value = 40;
            }
            else
            {
                upLineCount.Value = 42;
            }
            pnlShow.Refresh();
        }

        private void cmbBrandNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbFlow_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbRemark_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbQnty_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbPrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbBottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbQntyAmt_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        private void cmbAmt_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlShow.Refresh();
        }

        /// <summary>
        /// Reads the chosen style's row for its paper type and line length, then loads the layout.
        /// temp_type selects the paper, and temp_len overrides the line count unless it is empty,
        /// in which case the paper's default applies. For example, "76" with an empty temp_len
        /// gives 76mm and 40, and "76" with "38" gives 76mm and 38.
        /// </summary>
        private void cmbPrintStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string printno = UtilityHandler.ToStringEx(cmbPrintStyle.SelectedValue);
                DataTable dtCookStyle = BizCookroomManage.SelectPrintStyle(SysPara.softid, printno);
                if (dtCookStyle != null && dtCookStyle.Rows.Count > 0)
                {
                    string tmptype = UtilityHandler.ToStringEx(dtCookStyle.Rows[0]["temp_type"]);
                    switch (tmptype)
                    {
                        case "58":
                            // Setting SelectedItem fires cmbPaperSize_SelectedIndexChanged, which
                            // resets upLineCount to that paper's default. The next line has to
                            // come after it so that temp_len wins.
                            this.cmbPaperSize.SelectedItem = "58mm";
                            // With the designer leaving the NumericUpDown at its default range of
                            // 0 to 100, a larger temp_len makes setting Value throw. The catch
                            // then logs it and LoadDefaultStyle is skipped.
                            this.upLineCount.Value = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtCookStyle.Rows[0]["temp_len"]) == "" ? "32" : UtilityHandler.ToStringEx(dtCookStyle.Rows[0]["temp_len"]));
                            break;
                        case "76":
                            this.cmbPaperSize.SelectedItem = "76mm";
                            this.upLineCount.Value = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtCookStyle.Rows[0]["temp_len"]) == "" ? "40" : UtilityHandler.ToStringEx(dtCookStyle.Rows[0]["temp_len"]));
                            break;
                        case "80":
                            this.cmbPaperSize.SelectedItem = "80mm";
                            this.upLineCount.Value = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtCookStyle.Rows[0]["temp_len"]) == "" ? "42" : UtilityHandler.ToStringEx(dtCookStyle.Rows[0]["temp_len"]));
                            break;
                        // An unrecognised paper type falls back to 58mm with 32 characters, and
                        // any stored temp_len is ignored.
                        default:
                            this.cmbPaperSize.SelectedItem = "58mm";
                            this.upLineCount.Value = 32;
                            break;
                    }

                }
                // Runs even when no row was found. In that case paper and line count keep their
                // current values, and because LoadDefaultStyle finds no row either, only the file
                // fallback or the defaults can apply.
                LoadDefaultStyle(printno);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void upLineCount_ValueChanged(object sender, EventArgs e)
        {
            // Changing the line count repaints the preview, because GetPosPrint reads upLineCount
            // as the print width.
            pnlShow.Refresh();
        }

        /// <summary>
        /// Both the round close button in the title bar and the cancel button are wired to this
        /// handler.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Restores the default ticks and fonts without touching paper size, line count or any
        /// storage. Nothing is written until btnSave_Click. The people-count, dish and opening-memo
        /// boxes are left as they are.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {

            ///////////加载默认打勾设置////////////

            cbxTitle.Checked = true;
            cbxBrandNum.Checked = true;
            cbxsheetNo.Checked = true;
            cbxflowId.Checked = true;
            cbxWaiter.Checked = true;
            cbxOrderTime.Checked = true;
            cbxOrderMark.Checked = true;
            cbxFoodUnit.Checked = true;
            // cbxSumPrice is not set directly. If cbxFoodPrice changes to checked, its handler
            // checks cbxSumPrice. If it was already checked, no event fires and cbxSumPrice keeps
            // whatever state it had.
            cbxFoodPrice.Checked = true;
            cbxSumCount.Checked = true;
            cbxDate.Checked = true;
            cbxTaste.Checked = false;

            ///////////加载默认字体大小////////////

            cmbBrandNum.SelectedIndex = 0;
            cmbTitle.SelectedIndex = 2;
            cmbFlow.SelectedIndex = 0;
            cmbRemark.SelectedIndex = 0;
            cmbDetail.SelectedIndex = 2;
            cmbBottom.SelectedIndex = 2;
            cmbQnty.SelectedIndex = 0;
            cmbPrice.SelectedIndex = 2;
            cmbQntyAmt.SelectedIndex = 0;
            cmbAmt.SelectedIndex = 2;

            //判断是否价格是否被选中
            if (this.cbxFoodPrice.Checked)
            {
                this.cmbPrice.Enabled = true;
                this.cbxSumPrice.Enabled = true;
                this.cmbAmt.Enabled = true;
            }
            else
            {
                this.cmbPrice.Enabled = false;
                this.cbxSumPrice.Enabled = false;
                this.cbxSumPrice.Checked = false;
                this.cmbAmt.Enabled = false;
            }

            //判断是否勾选明细数量和金额
            if (this.cbxSumPrice.Checked)
            {
                this.cmbAmt.Enabled = true;
            }
            else
            {
                this.cmbAmt.Enabled = false;
            }
            // Repaints explicitly because the handlers refresh only when a value actually changes,
            // and a reset may change nothing.
            pnlShow.Refresh();
        }

        /// <summary>
        /// Step order: the XML file is written first, then the encrypted text is uploaded, and only
        /// after upload success is it stored locally. If the upload fails, the file is already
        /// rewritten but no row is updated. LoadDefaultStyle prefers the row, so the new file is
        /// used only for a style that has no row.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //1.根据当前页面设置生成厨打格式并保存到本地
                string xmlname = cmbPrintStyle.SelectedValue + "_" + cmbPaperSize.Text.Replace("mm", "") + "_" + UtilityHandler.ToStringEx(upLineCount.Value) + ".xml";
                // Builds the file name the same way LoadDefaultStyle does from style value, paper
                // width without "mm" and line count. For example, style P1 on 58mm paper with 32
                // characters gives P1_58_32.xml.
                string xmlpath = AppDomain.CurrentDomain.BaseDirectory;
                xmlpath = Path.Combine(xmlpath, "sheetstyle");
                // The folder is created on the first save. LoadDefaultStyle only checks for the
                // file and never creates the folder.
                if (!Directory.Exists(xmlpath))
                {
                    Directory.CreateDirectory(xmlpath);
                }
                xmlpath = Path.Combine(xmlpath, xmlname);

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                // An existing file is loaded and then emptied by RemoveAll, so it is fully
                // rebuilt. If it fails to parse, Load throws and the catch logs it, so neither the
                // file nor the server is updated.
                if (File.Exists(xmlpath))
                {
                    xmldoc.Load(xmlpath);
                    xmldoc.RemoveAll();
                }
                // The declaration goes in first, and the body element is appended only after all
                // rows are built.
                XmlDeclaration dec = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmldoc.AppendChild(dec);

                XmlElement ele = xmldoc.CreateElement("body");
                // SelectedItem must not be null here, or the save stops in the catch. The body
                // style becomes, for example, "width:42;temp:80mm;".
                string tmp = cmbPaperSize.SelectedItem.ToString();
                string width = upLineCount.Value.ToString();
                ele.SetAttribute("style", "width:" + width + ";temp:" + tmp + ";");

                //表头
                XmlElement xtitlerow = xmldoc.CreateElement("row");
                xtitlerow.SetAttribute("id", "title");
                XmlElement xptitle = xmldoc.CreateElement("p");
                XmlElement xspantitle = xmldoc.CreateElement("span");
                // The same pattern repeats for every section. When a section is off, the row gets
                // display="none", which LoadDefaultStyle tests, and each span's style starts with
                // "display:none;", which the per-span checks test. The font-size stays in the
                // style either way, so the choice is kept.
                if (cbxTitle.Checked)
                {
                    xspantitle.SetAttribute("style", "font-size:large;text-align:center;width:*");
                }
                else
                {
                    xtitlerow.SetAttribute("display", "none");
                    xspantitle.SetAttribute("style", "display:none;font-size:large;text-align:center;width:*");
                }
                xspantitle.InnerText = "厨 打 单";
                xptitle.AppendChild(xspantitle);
                xtitlerow.AppendChild(xptitle);
                ele.AppendChild(xtitlerow);

                // GetFontStr turns the combo text into large, medium or small. An unknown or
                // missing text gives medium.
                string brandstyle = GetFontStr(cmbBrandNum.SelectedItem.ToString());
                XmlElement xbrandrow = xmldoc.CreateElement("row");
                xbrandrow.SetAttribute("id", "brandNum");
                XmlElement xpbrand = xmldoc.CreateElement("p");
                XmlElement xspanbrand = xmldoc.CreateElement("span");
                XmlElement xspanbrandvalue = xmldoc.CreateElement("span");
                if (cbxBrandNum.Checked)
                {
                    // The label span is always small. Only the value span uses the chosen size,
                    // and LoadDefaultStyle reads the size back from this value span as the last
                    // child of p.
                    xspanbrand.SetAttribute("style", "font-size:small;");
                    xspanbrandvalue.SetAttribute("style", "font-size:" + brandstyle + ";");
                }
                else
                {
                    xbrandrow.SetAttribute("display", "none");
                    xspanbrand.SetAttribute("style", "display:none;font-size:small;");
                    xspanbrandvalue.SetAttribute("style", "display:none;font-size:" + brandstyle + ";");
                }
                xspanbrand.SetAttribute("showcondition", "print.brandNum");
                xspanbrand.InnerText = "餐牌号:";
                xpbrand.AppendChild(xspanbrand);
                xspanbrandvalue.InnerText = "{print.brandNum}";
                xpbrand.AppendChild(xspanbrandvalue);
                xbrandrow.AppendChild(xpbrand);
                ele.AppendChild(xbrandrow);

                //单头
                string titlestyle = GetFontStr(cmbTitle.SelectedItem.ToString());

                // The sheet row's value span is the one LoadDefaultStyle reads to restore
                // cmbTitle. It must remain the last child of the p element.
                XmlElement xsheetrow = xmldoc.CreateElement("row");
                xsheetrow.SetAttribute("id", "sheet");
                XmlElement xpsheetno = xmldoc.CreateElement("p");
                xpsheetno.SetAttribute("style", "width:*;text-align:left;");
                XmlElement xspansheetno = xmldoc.CreateElement("span");
                XmlElement xspansheetnovalue = xmldoc.CreateElement("span");
                if (cbxsheetNo.Checked && cbxflowId.Checked)
                {
                    xspansheetno.SetAttribute("style", "font-size:" + titlestyle + ";");
                    xspansheetnovalue.SetAttribute("style", "font-size:" + titlestyle + ";");
                }
                else
                {
                    xsheetrow.SetAttribute("display", "none");
                    xspansheetno.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                    xspansheetnovalue.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                }
                xspansheetno.SetAttribute("showcondition", "print.sheetNo");
                xspansheetno.InnerText = "单号:";
                xpsheetno.AppendChild(xspansheetno);
                xspansheetnovalue.InnerText = "{print.sheetNo}";
                xpsheetno.AppendChild(xspansheetnovalue);
                xsheetrow.AppendChild(xpsheetno);
                ele.AppendChild(xsheetrow);

                // The flow row's value span carries the cmbFlow size. LoadDefaultStyle reads it
                // back from the last child of p.
                string flowstyle = GetFontStr(cmbFlow.SelectedItem.ToString());

                XmlElement xflowrow = xmldoc.CreateElement("row");
                xflowrow.SetAttribute("id", "flow");
                XmlElement xpflow = xmldoc.CreateElement("p");
                xpflow.SetAttribute("style", "width:*;text-align:left;");
                XmlElement xspanflow = xmldoc.CreateElement("span");
                XmlElement xspanflowvalue = xmldoc.CreateElement("span");
                if (cbxflowId.Checked)
                {
                    xspanflow.SetAttribute("style", "font-size:" + flowstyle + ";");
                    xspanflowvalue.SetAttribute("style", "font-size:" + flowstyle + ";");
                }
                else
                {
                    xflowrow.SetAttribute("display", "none");
                    xspanflow.SetAttribute("style", "display:none;font-size:" + flowstyle + ";");
                    xspanflowvalue.SetAttribute("style", "display:none;font-size:" + flowstyle + ";");
                }
                xspanflow.SetAttribute("showcondition", "print.flowId");
                xspanflow.InnerText = "流水号:";
                xpflow.AppendChild(xspanflow);
                xspanflowvalue.InnerText = "{print.flowId}";
                xpflow.AppendChild(xspanflowvalue);
                xflowrow.AppendChild(xpflow);
                ele.AppendChild(xflowrow);

                // The sale-dish row holds two divs, waiter and dish, and the four checkbox
                // combinations are written out separately. When only the dish is shown, its div
                // switches to left alignment. The row itself gets display="none" only when both
                // are off. Otherwise LoadDefaultStyle checks each div's first span for "display".
                XmlElement xsaledd = xmldoc.CreateElement("row");
                xsaledd.SetAttribute("id", "sale-dish");
                XmlElement xspblock1 = xmldoc.CreateElement("div");
                XmlElement xspblock2 = xmldoc.CreateElement("div");
                XmlElement xspwaiter = xmldoc.CreateElement("span");
                XmlElement xspwaitervalue = xmldoc.CreateElement("span");
                XmlElement xspdish = xmldoc.CreateElement("span");
                if (cbxWaiter.Checked && cbxOrderDishe.Checked)
                {
                    xspblock1.SetAttribute("style", "width:*;text-align:left;");
                    xspblock2.SetAttribute("style", "width:*;text-align:right;");
                    xspwaiter.SetAttribute("style", "font-size:" + titlestyle + ";");
                    xspwaitervalue.SetAttribute("style", "font-size:" + titlestyle + ";");
                    xspdish.SetAttribute("style", "font-size:" + titlestyle + ";");
                }
                else if (!cbxWaiter.Checked && cbxOrderDishe.Checked)
                {
                    xspblock1.SetAttribute("style", "display:none;width:*;text-align:left;");
                    xspblock2.SetAttribute("style", "width:*;text-align:left;");
                    xspwaiter.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                    xspwaitervalue.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                    xspdish.SetAttribute("style", "font-size:" + titlestyle + ";");
                }
                else if (cbxWaiter.Checked && !cbxOrderDishe.Checked)
                {
                    xspblock1.SetAttribute("style", "width:*;text-align:left;");
                    xspblock2.SetAttribute("style", "display:none;width:*;text-align:left;");
                    xspwaiter.SetAttribute("style", "font-size:" + titlestyle + ";");
                    xspwaitervalue.SetAttribute("style", "font-size:" + titlestyle + ";");
                    xspdish.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                }
                else
                {
                    xsaledd.SetAttribute("display", "none");
                    xspblock1.SetAttribute("style", "display:none;width:*;text-align:left;");
                    xspblock2.SetAttribute("style", "display:none;width:*;text-align:left;");
                    xspwaiter.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                    xspwaitervalue.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                    xspdish.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                }
                xspwaiter.SetAttribute("showcondition", "print.waiter");
                xspwaiter.InnerText = "服务员:";
                xspblock1.AppendChild(xspwaiter);
                xspwaitervalue.InnerText = "{print.waiter}";
                xspblock1.AppendChild(xspwaitervalue);
                xsaledd.AppendChild(xspblock1);

                xspdish.SetAttribute("showcondition", "print.dish");
                xspdish.InnerText = "{print.dish}";
                xspblock2.AppendChild(xspdish);

                xsaledd.AppendChild(xspblock2);
                ele.AppendChild(xsaledd);

                XmlElement xmemorow = xmldoc.CreateElement("row");
                xmemorow.SetAttribute("id", "memo");
                XmlElement xpmemo = xmldoc.CreateElement("p");
                XmlElement xspmemo = xmldoc.CreateElement("span");
                XmlElement xspmemovalue = xmldoc.CreateElement("span");
                // The opening-memo row follows the same hidden pattern and uses the header-group
                // font.
                if (cbxTableMark.Checked)
                {
                    xspmemo.SetAttribute("style", "font-size:" + titlestyle + ";");
                    xspmemovalue.SetAttribute("style", "font-size:" + titlestyle + ";");
                }
                else
                {
                    xmemorow.SetAttribute("display", "none");
                    xspmemo.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                    xspmemovalue.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                }
                xspmemo.SetAttribute("showcondition", "print.memo");
                xspmemo.InnerText = "开台备注:";
                xpmemo.AppendChild(xspmemo);
                xspmemovalue.InnerText = "{print.memo}";
                xpmemo.AppendChild(xspmemovalue);
                xmemorow.AppendChild(xpmemo);
                ele.AppendChild(xmemorow);

                XmlElement xdaterow = xmldoc.CreateElement("row");
                xdaterow.SetAttribute("id", "operdate");
                XmlElement xpdate = xmldoc.CreateElement("p");
                XmlElement xspdate = xmldoc.CreateElement("span");
                XmlElement xspdatevalue = xmldoc.CreateElement("span");
                if (cbxOrderTime.Checked)
                {
                    xspdate.SetAttribute("style", "font-size:" + titlestyle + ";");
                    xspdatevalue.SetAttribute("style", "font-size:" + titlestyle + ";");
                }
                else
                {
                    xdaterow.SetAttribute("display", "none");
                    xspdate.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                    xspdatevalue.SetAttribute("style", "display:none;font-size:" + titlestyle + ";");
                }
                xspdate.SetAttribute("showcondition", "print.operdate");
                // The same date format string is set on both the label and the value span of the
                // order-time row.
                xspdate.SetAttribute("formatstring", "yyyy-MM-dd HH:mm:ss");
                xspdate.InnerText = "落单时间:";
                xpdate.AppendChild(xspdate);
                xspdatevalue.SetAttribute("formatstring", "yyyy-MM-dd HH:mm:ss");
                xspdatevalue.InnerText = "{print.operdate}";
                xpdate.AppendChild(xspdatevalue);
                xdaterow.AppendChild(xpdate);
                ele.AppendChild(xdaterow);

                // The remark row uses its own font from cmbRemark, independent of the header
                // group.
                string rmarkstyle = GetFontStr(cmbRemark.SelectedItem.ToString());
                XmlElement xmarkrow = xmldoc.CreateElement("row");
                xmarkrow.SetAttribute("id", "ordermark");
                XmlElement xpmark = xmldoc.CreateElement("p");
                XmlElement xspmark = xmldoc.CreateElement("span");
                XmlElement xspmarkvalue = xmldoc.CreateElement("span");
                if (cbxOrderMark.Checked)
                {
                    xspmark.SetAttribute("style", "font-size:" + rmarkstyle + ";");
                    xspmarkvalue.SetAttribute("style", "font-size:" + rmarkstyle + ";");
                }
                else
                {
                    xmarkrow.SetAttribute("display", "none");
                    xspmark.SetAttribute("style", "display:none;font-size:" + rmarkstyle + ";");
                    xspmarkvalue.SetAttribute("style", "display:none;font-size:" + rmarkstyle + ";");
                }
                xspmark.SetAttribute("showcondition", "print.ordermark");
                xspmark.InnerText = "单注:";
                xpmark.AppendChild(xspmark);
                xspmarkvalue.InnerText = "{print.ordermark}";
                xpmark.AppendChild(xspmarkvalue);
                xmarkrow.AppendChild(xpmark);
                ele.AppendChild(xmarkrow);

                //------------------
                //分隔线
                XmlElement xspartertoprow = xmldoc.CreateElement("row");
                xspartertoprow.SetAttribute("id", "separateTop");
                XmlElement xspartertop = xmldoc.CreateElement("p");
                XmlElement xspanspartertop = xmldoc.CreateElement("span");

                // The separator is a single "-" styled to repeat horizontally over the full line
                // width, for example 32 characters on 58mm paper.
                xspanspartertop.SetAttribute("style", "font-size:small;repeat:repeat-x;width:" + UtilityHandler.ToStringEx(upLineCount.Value) + ";");
                xspanspartertop.InnerText = "-";
                xspartertop.AppendChild(xspanspartertop);

                xspartertoprow.AppendChild(xspartertop);
                ele.AppendChild(xspartertoprow);


                // fontSize
                string detailstyle = GetFontStr(cmbDetail.SelectedItem.ToString());
                XmlElement xdetailhead = xmldoc.CreateElement("row");
                // The detail header has three columns with widths *, 7 and 10. The price heading
                // is hidden when item prices are off, and the quantity heading is always shown.
                xdetailhead.SetAttribute("id", "detailhead");
                XmlElement xspdimension1 = xmldoc.CreateElement("div");
                XmlElement xspdimension2 = xmldoc.CreateElement("div");
                XmlElement xspdimension3 = xmldoc.CreateElement("div");
                xspdimension1.SetAttribute("style", "width:*;text-align:left;");
                xspdimension2.SetAttribute("style", "width:7;text-align:right;");
                xspdimension3.SetAttribute("style", "width:10;text-align:right;");
                XmlElement xspdish2 = xmldoc.CreateElement("span");
                XmlElement xspnum = xmldoc.CreateElement("span");
                XmlElement xsprice = xmldoc.CreateElement("span");
                xspdish2.SetAttribute("style", "font-size:" + detailstyle + ";");
                xspnum.SetAttribute("style", "font-size:" + detailstyle + ";");
                if (cbxFoodPrice.Checked)
                {
                    xsprice.SetAttribute("style", "font-size:" + detailstyle + ";");
                }
                else
                {
                    xsprice.SetAttribute("style", "display:none;font-size:" + detailstyle + ";");
                }
                xspdish2.InnerText = "品名";
                xspnum.InnerText = "数量";
                xsprice.InnerText = "价格";
                xspdimension1.AppendChild(xspdish2);
                xdetailhead.AppendChild(xspdimension1);
                xspdimension2.AppendChild(xspnum);
                xdetailhead.AppendChild(xspdimension2);
                xspdimension3.AppendChild(xsprice);
                xdetailhead.AppendChild(xspdimension3);
                ele.AppendChild(xdetailhead);

                //明细内容 ul
                /*
                *主菜
                *做法
                *口味
                *加料
                *加料做法
                *加料口味
                */
                XmlElement xmain = xmldoc.CreateElement("ul");
                // The ul holds li elements keyed main, method, taste and child. LoadDefaultStyle
                // reads only the first li, so the main-dish li has to stay first and keep its
                // internal order.
                xmain.SetAttribute("id", "ul-detail");

                //明细数量小数位
                int qnty = GetRound(cmbQnty);
                int qntywidth = 0;
                switch (qnty)
                {
                    case 0:
                        qntywidth = 2;
                        break;
                    case 1:
                        qntywidth = 4;
                        break;
                    case 2:
                        qntywidth = 5;
                        break;
                    default:
                        qntywidth = 2;
                        break;
                }

                //明细价格小数位
                int price = GetRound(cmbPrice);
                int pricewidth = 2;
                switch (price)
                {
                    case 0:
                        pricewidth = 3;
                        break;
                    case 1:
                        pricewidth = 5;
                        break;
                    case 2:
                        pricewidth = 6;
                        break;
                    default:
                        pricewidth = 6;
                        break;
                }

                //主菜
                XmlElement xli = xmldoc.CreateElement("li");
                // The main li's first div holds the name span and then the line-feed marker span.
                // Its second div holds the quantity, unit and price spans. LoadDefaultStyle finds
                // each of them by this exact position.
                xli.SetAttribute("key", "main");
                XmlElement xdiv = xmldoc.CreateElement("div");
                XmlElement xspmain = xmldoc.CreateElement("span");
                xspmain.SetAttribute("style", "font-size:" + detailstyle + ";");
                xspmain.InnerText = "{print.mainname}";
                XmlElement xbr = xmldoc.CreateElement("span");
                // The marker's text is a fixed placeholder. Only its line-feed value carries the
                // taste setting, and it is read back into cbxTaste.
                if (cbxTaste.Checked)
                {
                    xbr.SetAttribute("style", "line-feed:1;");
                }
                else
                {
                    xbr.SetAttribute("style", "line-feed:0;");
                }
                xbr.InnerText = "{口味做法是否换行}";

                XmlElement xdiv2 = xmldoc.CreateElement("div");
                xdiv2.SetAttribute("style", "text-align:right;width:*;");
                XmlElement xspans1 = xmldoc.CreateElement("span");
                xspans1.SetAttribute("formatstring", "F" + qnty);
                xspans1.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + qntywidth + ";");
                xspans1.InnerText = "{print.mainnum}";
                XmlElement xspans2 = xmldoc.CreateElement("span");
                if (cbxFoodUnit.Checked)
                {
                    xspans2.SetAttribute("style", "font-size:" + detailstyle + ";text-align:left;minwidth:2;");
                }
                else
                {
                    xspans2.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:left;minwidth:2;");
                }
                xspans2.InnerText = "{print.mainunit}";
                XmlElement xspans3 = xmldoc.CreateElement("span");
                xspans3.SetAttribute("formatstring", "F" + price);
                if (cbxFoodPrice.Checked)
                {
                    xspans3.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                else
                {
                    xspans3.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                xspans3.InnerText = "{print.mainprice}";

                xdiv.AppendChild(xspmain);
                xdiv.AppendChild(xbr);
                xdiv2.AppendChild(xspans1);
                xdiv2.AppendChild(xspans2);
                xdiv2.AppendChild(xspans3);
                xli.AppendChild(xdiv);
                xli.AppendChild(xdiv2);
                xmain.AppendChild(xli);


                //做法
                XmlElement xli1 = xmldoc.CreateElement("li");
                // The method li has a small label marked line-feed:1 and a nested ul with one li
                // for the method line. That line has quantity and price spans but no unit span.
                xli1.SetAttribute("key", "method");
                XmlElement xdiv3 = xmldoc.CreateElement("div");
                XmlElement xspan3 = xmldoc.CreateElement("span");
                xspan3.SetAttribute("style", "font-size:small;line-feed:1;");
                xspan3.InnerText = "做法:";
                xdiv3.AppendChild(xspan3);
                XmlElement xmm1 = xmldoc.CreateElement("ul");
                XmlElement xil = xmldoc.CreateElement("li");
                XmlElement xdiv4 = xmldoc.CreateElement("div");
                XmlElement xspans5 = xmldoc.CreateElement("span");
                xspans5.SetAttribute("style", "font-size:" + detailstyle + ";");
                xspans5.InnerText = "{print.method}";
                XmlElement xdiv5 = xmldoc.CreateElement("div");
                xdiv5.SetAttribute("style", "text-align:right;width:*;");
                XmlElement xspans7 = xmldoc.CreateElement("span");
                xspans7.SetAttribute("formatstring", "F" + qnty);
                xspans7.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + qntywidth + ";");
                xspans7.InnerText = "{print.mainnum}";
                XmlElement xspans8 = xmldoc.CreateElement("span");
                xspans8.SetAttribute("formatstring", "F" + price);
                if (cbxFoodPrice.Checked)
                {
                    xspans8.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                else
                {
                    xspans8.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                xspans8.InnerText = "{print.addrange}";

                xdiv4.AppendChild(xspans5);
                xdiv5.AppendChild(xspans7);
                xdiv5.AppendChild(xspans8);
                xil.AppendChild(xdiv4);
                xil.AppendChild(xdiv5);
                xmm1.AppendChild(xil);
                xli1.AppendChild(xdiv3);
                xli1.AppendChild(xmm1);
                xmain.AppendChild(xli1);

                //口味
                XmlElement xli2 = xmldoc.CreateElement("li");
                // The taste li mirrors the method li and gets the same quantity width and price
                // visibility.
                xli2.SetAttribute("key", "taste");
                XmlElement xdiv6 = xmldoc.CreateElement("div");
                XmlElement xspans10 = xmldoc.CreateElement("span");
                xspans10.SetAttribute("style", "font-size:small;line-feed:1;");
                xspans10.InnerText = "口味:";
                XmlElement xmm2 = xmldoc.CreateElement("ul");
                XmlElement xli3 = xmldoc.CreateElement("li");
                XmlElement xdiv7 = xmldoc.CreateElement("div");
                XmlElement xspans11 = xmldoc.CreateElement("span");
                xspans11.SetAttribute("style", "font-size:" + detailstyle + ";");
                xspans11.InnerText = "{print.taste}";
                XmlElement xdiv8 = xmldoc.CreateElement("div");
                xdiv8.SetAttribute("style", "text-align:right;width:*;");
                XmlElement xspans13 = xmldoc.CreateElement("span");
                xspans13.SetAttribute("formatstring", "F" + qnty);
                xspans13.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + qntywidth + ";");
                xspans13.InnerText = "{print.mainnum}";
                XmlElement xspans14 = xmldoc.CreateElement("span");
                xspans14.SetAttribute("formatstring", "F" + price);
                if (cbxFoodPrice.Checked)
                {
                    xspans14.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                else
                {
                    xspans14.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                xspans14.InnerText = "{print.addrange}";

                xdiv6.AppendChild(xspans10);
                xdiv7.AppendChild(xspans11);
                xdiv8.AppendChild(xspans13);
                xdiv8.AppendChild(xspans14);
                xli3.AppendChild(xdiv7);
                xli3.AppendChild(xdiv8);
                xmm2.AppendChild(xli3);
                xli2.AppendChild(xdiv6);
                xli2.AppendChild(xmm2);
                xmain.AppendChild(xli2);

                //加料
                XmlElement xli4 = xmldoc.CreateElement("li");
                // The child li wraps a nested ul holding the child item line and its own method
                // and taste li. The unit and price spans follow the same checkboxes as the main
                // dish.
                xli4.SetAttribute("key", "child");
                XmlElement xmm3 = xmldoc.CreateElement("ul");
                XmlElement xlil = xmldoc.CreateElement("li");
                XmlElement xdiv9 = xmldoc.CreateElement("div");
                XmlElement xspans16 = xmldoc.CreateElement("span");
                xspans16.SetAttribute("style", "font-size:" + detailstyle + ";");
                xspans16.InnerText = "{print.childname}";
                XmlElement xdiv10 = xmldoc.CreateElement("div");
                xdiv10.SetAttribute("style", "text-align:right;width:*;");
                XmlElement xspans18 = xmldoc.CreateElement("span");
                xspans18.SetAttribute("formatstring", "F" + qnty);
                xspans18.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + qntywidth + ";");
                xspans18.InnerText = "{print.childnum}";
                XmlElement xspans19 = xmldoc.CreateElement("span");
                if (cbxFoodUnit.Checked)
                {
                    xspans19.SetAttribute("style", "font-size:" + detailstyle + ";text-align:left;minwidth:2;");
                }
                else
                {
                    xspans19.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:left;minwidth:2;");
                }
                xspans19.InnerText = "{print.childunit}";
                XmlElement xspans20 = xmldoc.CreateElement("span");
                xspans20.SetAttribute("formatstring", "F" + price);
                if (cbxFoodPrice.Checked)
                {
                    xspans20.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                else
                {
                    xspans20.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }

                xspans20.InnerText = "{print.childprice}";

                xdiv9.AppendChild(xspans16);
                xdiv10.AppendChild(xspans18);
                xdiv10.AppendChild(xspans19);
                xdiv10.AppendChild(xspans20);
                xlil.AppendChild(xdiv9);
                xlil.AppendChild(xdiv10);
                xmm3.AppendChild(xlil);


                //加料做法
                XmlElement xli11 = xmldoc.CreateElement("li");
                xli11.SetAttribute("key", "childmethod");
                XmlElement xdiv11 = xmldoc.CreateElement("div");
                XmlElement xspan5 = xmldoc.CreateElement("span");
                xspan5.SetAttribute("style", "font-size:small;line-feed:1;");
                xspan5.InnerText = "做法:";
                XmlElement xmm21 = xmldoc.CreateElement("ul");
                XmlElement xil1 = xmldoc.CreateElement("li");
                XmlElement xdiv12 = xmldoc.CreateElement("div");
                XmlElement xspans21 = xmldoc.CreateElement("span");
                xspans21.SetAttribute("style", "font-size:" + detailstyle + ";");
                xspans21.InnerText = "{print.method}";
                XmlElement xdiv13 = xmldoc.CreateElement("div");
                xdiv13.SetAttribute("style", "text-align:right;width:*;");
                XmlElement xspans23 = xmldoc.CreateElement("span");
                xspans23.SetAttribute("formatstring", "F" + qnty);
                xspans23.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + qntywidth + ";");
                xspans23.InnerText = "{print.Childnum}";
                XmlElement xspans24 = xmldoc.CreateElement("span");
                xspans24.SetAttribute("formatstring", "F" + price);
                if (cbxFoodPrice.Checked)
                {
                    xspans24.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                else
                {
                    xspans24.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                xspans24.InnerText = "{print.addrange}";

                xdiv11.AppendChild(xspan5);
                xdiv12.AppendChild(xspans21);
                xdiv13.AppendChild(xspans23);
                xdiv13.AppendChild(xspans24);
                xil1.AppendChild(xdiv12);
                xil1.AppendChild(xdiv13);
                xmm21.AppendChild(xil1);
                xli11.AppendChild(xdiv11);
                xli11.AppendChild(xmm21);
                xmm3.AppendChild(xli11);

                //加料口味
                XmlElement xli21 = xmldoc.CreateElement("li");
                xli21.SetAttribute("key", "childTaste");
                XmlElement xdiv14 = xmldoc.CreateElement("div");
                XmlElement xspans26 = xmldoc.CreateElement("span");
                xspans26.SetAttribute("style", "font-size:small;line-feed:1;");
                xspans26.InnerText = "口味:";
                XmlElement xmm22 = xmldoc.CreateElement("ul");
                XmlElement xil2 = xmldoc.CreateElement("li");
                XmlElement xdiv15 = xmldoc.CreateElement("div");
                XmlElement xspans27 = xmldoc.CreateElement("span");
                xspans27.SetAttribute("style", "font-size:" + detailstyle + ";");
                xspans27.InnerText = "{print.Taste}";
                XmlElement xdiv16 = xmldoc.CreateElement("div");
                xdiv16.SetAttribute("style", "text-align:right;width:*;");
                XmlElement xspans29 = xmldoc.CreateElement("span");
                xspans29.SetAttribute("formatstring", "F" + qnty);
                xspans29.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + qntywidth + ";");
                xspans29.InnerText = "{print.Childnum}";
                XmlElement xspans30 = xmldoc.CreateElement("span");
                xspans30.SetAttribute("formatstring", "F" + price);
                if (cbxFoodPrice.Checked)
                {
                    xspans30.SetAttribute("style", "font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                else
                {
                    xspans30.SetAttribute("style", "display:none;font-size:" + detailstyle + ";text-align:right;width:" + pricewidth + ";");
                }
                xspans30.InnerText = "{print.addrange}";

                xdiv15.AppendChild(xspans27);
                xdiv16.AppendChild(xspans29);
                xdiv16.AppendChild(xspans30);
                xil2.AppendChild(xdiv15);
                xil2.AppendChild(xdiv16);
                xmm22.AppendChild(xil2);
                xli21.AppendChild(xdiv14);
                xli21.AppendChild(xmm22);
                xmm3.AppendChild(xli21);
                xli4.AppendChild(xmm3);

                // These nodes are already children of xmain, and AppendChild moves a node that is
                // already in the tree. The final order is therefore main, method, taste, child.
                xmain.AppendChild(xli);
                xmain.AppendChild(xli1);
                xmain.AppendChild(xli2);
                xmain.AppendChild(xli4);
                ele.AppendChild(xmain);

                //------------------
                //分隔线
                XmlElement xspartertoprow1 = xmldoc.CreateElement("row");
                xspartertoprow1.SetAttribute("id", "separateEnd");
                XmlElement xspartertop1 = xmldoc.CreateElement("p");
                XmlElement xspanspartertop1 = xmldoc.CreateElement("span");

                // The closing separator is built like the top one, with the width taken from the
                // line count.
                xspanspartertop1.SetAttribute("style", "font-size:small;repeat:repeat-x;width:" + UtilityHandler.ToStringEx(upLineCount.Value) + ";");
                xspanspartertop1.InnerText = "-";
                xspartertop1.AppendChild(xspanspartertop1);

                xspartertoprow1.AppendChild(xspartertop1);
                ele.AppendChild(xspartertoprow1);

                //明细合计
                string bottomstyle = GetFontStr(cmbBottom.SelectedItem.ToString());
                // The total widths use the same tables as the detail columns: quantity 2, 4 or 5,
                // and amount 3, 5 or 6, depending on the decimals.
                int qtyamt = GetRound(cmbQntyAmt);
                int qtyamtwidth = 0;
                switch (qtyamt)
                {
                    case 0:
                        qtyamtwidth = 2;
                        break;
                    case 1:
                        qtyamtwidth = 4;
                        break;
                    case 2:
                        qtyamtwidth = 5;
                        break;
                    default:
                        qtyamtwidth = 2;
                        break;
                }

                //明细金额小数位
                int amt = GetRound(cmbAmt);
                int amtwidth = 2;
                switch (amt)
                {
                    case 0:
                        amtwidth = 3;
                        break;
                    case 1:
                        amtwidth = 5;
                        break;
                    case 2:
                        amtwidth = 6;
                        break;
                    default:
                        amtwidth = 6;
                        break;
                }

                XmlElement xbottomrow = xmldoc.CreateElement("row");
                xbottomrow.SetAttribute("id", "bottom-total");
                XmlElement xpbottom = xmldoc.CreateElement("p");
                XmlElement xspanbottom = xmldoc.CreateElement("span");
                XmlElement xspanqnty = xmldoc.CreateElement("span");
                XmlElement xspanqntyvalue = xmldoc.CreateElement("span");
                // The label span depends on both totals, so it is shown when either one is.
                xspanbottom.SetAttribute("showcondition", "print.altQty|print.altPri");
                // There are four visibility cases, and the row gets display="none" only when both
                // totals are off. Otherwise LoadDefaultStyle reads each total's span style for
                // "display".
                if (!cbxSumCount.Checked && !cbxSumPrice.Checked)
                {
                    xbottomrow.SetAttribute("display", "none");
                    xspanbottom.SetAttribute("style", "display:none;font-size:" + bottomstyle + ";text-align:left;width:*;");
                    xspanqnty.SetAttribute("style", "display:none;font-size:" + bottomstyle + ";text-align:right;center:" + qtyamtwidth + ";");
                    xspanqntyvalue.SetAttribute("style", "display:none;font-size:" + bottomstyle + ";text-align:right;width:" + amtwidth + ";");
                }
                else if (cbxSumCount.Checked && !cbxSumPrice.Checked)
                {
                    xspanbottom.SetAttribute("style", "font-size:" + bottomstyle + ";text-align:left;width:*;");
                    xspanqnty.SetAttribute("style", "font-size:" + bottomstyle + ";text-align:right;width:" + qtyamtwidth + ";");
                    xspanqntyvalue.SetAttribute("style", "display:none;font-size:" + bottomstyle + ";text-align:right;width:" + amtwidth + ";");
                }
                else if (!cbxSumCount.Checked && cbxSumPrice.Checked)
                {
                    xspanbottom.SetAttribute("style", "font-size:" + bottomstyle + ";text-align:left;width:*;");
                    xspanqnty.SetAttribute("style", "display:none;font-size:" + bottomstyle + ";text-align:center;width:" + qtyamtwidth + ";");
                    xspanqntyvalue.SetAttribute("style", "font-size:" + bottomstyle + ";text-align:right;width:" + amtwidth + ";");
                }
                else
                {
                    xspanbottom.SetAttribute("style", "font-size:" + bottomstyle + ";text-align:left;width:*;");
                    xspanqnty.SetAttribute("style", "font-size:" + bottomstyle + ";text-align:center;width:" + qtyamtwidth + ";");
                    xspanqntyvalue.SetAttribute("style", "font-size:" + bottomstyle + ";text-align:right;width:" + amtwidth + ";");
                }
                // The format strings are written whether or not the totals are shown, so
                // LoadDefaultStyle can always restore both decimal combos.
                xspanqnty.SetAttribute("formatstring", "F" + qtyamt);
                xspanqntyvalue.SetAttribute("formatstring", "F" + amt);
                xspanbottom.InnerText = "合计:";
                xspanqnty.InnerText = "{print.amtQty}";
                xspanqntyvalue.InnerText = "{print.amtPri}";
                xpbottom.AppendChild(xspanbottom);
                xpbottom.AppendChild(xspanqnty);
                xpbottom.AppendChild(xspanqntyvalue);
                xbottomrow.AppendChild(xpbottom);
                ele.AppendChild(xbottomrow);

                //页脚
                XmlElement xdatefootrow = xmldoc.CreateElement("row");
                // The footer holds the print time with the bottom font, and it follows cbxDate
                // with the same hidden pattern.
                xdatefootrow.SetAttribute("id", "bottom-time");
                XmlElement xpdatefoot = xmldoc.CreateElement("p");
                XmlElement xspdatefoot = xmldoc.CreateElement("span");
                XmlElement xspdatefootvalue = xmldoc.CreateElement("span");
                if (cbxDate.Checked)
                {
                    xspdatefoot.SetAttribute("style", "font-size:" + bottomstyle + ";");
                    xspdatefootvalue.SetAttribute("style", "font-size:" + bottomstyle + ";");
                }
                else
                {
                    xdatefootrow.SetAttribute("display", "none");
                    xspdatefoot.SetAttribute("style", "display:none;font-size:" + bottomstyle + ";");
                    xspdatefootvalue.SetAttribute("style", "display:none;font-size:" + bottomstyle + ";");
                }
                xspdatefoot.SetAttribute("showcondition", "print.date");
                xspdatefoot.SetAttribute("formatstring", "yyyy-MM-dd HH:mm:ss");
                xspdatefoot.InnerText = "打印时间:";
                xpdatefoot.AppendChild(xspdatefoot);
                xspdatefootvalue.SetAttribute("formatstring", "yyyy-MM-dd HH:mm:ss");
                xspdatefootvalue.InnerText = "{print.date}";
                xpdatefoot.AppendChild(xspdatefootvalue);
                xdatefootrow.AppendChild(xpdatefoot);
                ele.AppendChild(xdatefootrow);


                // The body is appended last, and Save overwrites the file at the computed path.
                xmldoc.AppendChild(ele);
                xmldoc.Save(xmlpath);

                //2.上传厨打格式
                Result rst = new Result();
                // 获取打印格式
                bi_printinfoParam objparam = new bi_printinfoParam();
                // The upload parameters are the soft id, the style value, the encrypted layout
                // text and the line count.
                objparam.softid = SysPara.softid;
                objparam.print_no = UtilityHandler.ToStringEx(cmbPrintStyle.SelectedValue);
                // InnerXml includes the declaration. It is encrypted with the same key that
                // LoadDefaultStyle uses to decrypt the stored row.
                string style = UtilityHandler.ToStringEx(xmldoc.InnerXml);
                string skey = "CHANGEME";
                style = IOEDString.Request(style, skey);
                objparam.print_text = style;
                objparam.temp_len = UtilityHandler.ToIntEx(upLineCount.Value);
                BizCookroomManage bizCook = new BizCookroomManage();
                rst = bizCook.UploadPrintFormat(objparam);
                
                string msg = "";
                // The local record is saved only after the server accepts the layout. On failure
                // only the server's error text is shown and the local row is left as it was.
                if (rst.bResult)
                {
                    msg += "上传厨打格式到服务器成功\r\n";
                    //3.更新本地厨打格式 //存bi_printinfo
                    bool bsavelocal = BizCookroomManage.SavePrintFormat(objparam);
                    if (bsavelocal)
                    { 
                        msg += "更新本地厨打格式成功\r\n";
                    }
                    else
                    {
                        msg += "更新本地厨打格式失败\r\n";
                    }
                }
                else
                {
                    msg += rst.errMsg;
                }
                // A single message box reports both the upload result and the local save result.
                MessageBoxEx.Show(this, msg, "", false);
            }
            catch (Exception ex)
            {
                // Any exception, from file access through the upload, is only logged. The user
                // then sees no message box.
                Log.WriteLog(this.GetType(), ex);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 获取保留小数
        /// </summary>
        /// <returns></returns>
        private int GetRound(ComboBox cmb)
        {
            // Works from the combo text, matching the designer items "0位", "1位" and "2位". With no
            // selection the text is empty, so the result is 0.
            int round = 0;
            switch (cmb.Text)
            {
                case "0位":
                    round = 0;
                    break;
                case "1位":
                    round = 1;
                    break;
                case "2位":
                    round = 2;
                    break;
            }
            return round;
        }

        /// <summary>
        /// 页面绘制打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlShow_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every Refresh. It draws the preview with the panel's Graphics from a
            // PosPrinter built out of the current controls.
            bizPrint.DrawString(e.Graphics, GetPosPrint());
        }

        /// <summary>
        /// 获取字体字符
        /// </summary>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        private string GetFontStr(string fontSize)
        {
            // Maps the designer's font items to the size names written into the XML. Any other
            // text, including an empty one, gives medium.
            string fontsize = "medium";
            {
                switch (fontSize)
                {
                    case "小号字体":
                        fontsize = "small";
                        break;
                    case "大号字体":
                        fontsize = "large";
                        break;
                    case "中号字体":
                        fontsize = "medium";
                        break;
                    default:
                        fontsize = "medium";
                        break;
                }
            }
            return fontsize;
        }


        /// <summary>
        /// 整个Panel界面鼠标左键按下，拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing on the header panel releases mouse capture and sends a system message to
            // the form's handle. Any exception is swallowed, so the press never shows an error.
            try
            {
                ReleaseCapture();
                SendMessage(Handle, 0x112, 0xf012, 0);
            }
            catch
            {
            }
        }
    }
}
