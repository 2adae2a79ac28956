/*
 * Handles the save button of the POS print-format editor. It checks the format code, name and
 * sheet type, then turns the form's checkboxes, caption boxes and font-size combos into an XML
 * layout. That XML is written to a file in a sheetstyle folder next to the running executable and,
 * through BizCookroomManage.SavePrintStyle, into the stored print-format record. The layout is one
 * body element whose style carries the width, paper and two rounding codes, followed in fixed
 * order by header rows, a separator, content elements for the item columns, a second separator and
 * bottom elements for the totals. Fields that belong only to a checkout bill are written only when
 * that sheet type is chosen.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Printer.BLL;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using MILELOR.Utility;

namespace MILELOR.Food.Printer
{
    public partial class FrmPosStyleSet : FrmBase
    {
        /// <summary>
        /// The whole save runs in one try block. Any failure after the click, whether in
        /// validation, file access, loading an old XML file or the business call, ends in the catch
        /// at the bottom with a logged error and a message box, and never reaches the WinForms
        /// event loop.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation stops at the first empty field and returns before anything is
                // written. The code is checked after trimming, but the untrimmed text is what goes
                // into print_no further down. The message says the format code cannot be empty.
                if (string.IsNullOrWhiteSpace(txtPrintNo.Text.Trim()))
                {
                    ControlEx.MessageBoxEx.Show("格式编号不能为空");
                    return;
                }
                // The trimmed name is required because it is both the first part of the layout
                // file name and the stored print_name. An empty name would give a file name that
                // starts with an underscore.
                if (string.IsNullOrWhiteSpace(txtPrintName.Text.Trim()))
                {
                    ControlEx.MessageBoxEx.Show("格式名称不能为空");
                    return;
                }
                // The sheet type is read through SelectedItem, so text typed into the combo
                // without picking an item does not pass. The type decides print_style and whether
                // the checkout-only fields are written into the layout.
                if (string.IsNullOrWhiteSpace(cmbSheetType.SelectedItem.ToStringEx()))
                {
                    ControlEx.MessageBoxEx.Show("单据类型不能为空");
                    return;
                }
                // Sets the form's printInfo field to null before the new layout is built and
                // saved.
                printInfo = null;
                // The file name joins the trimmed name, the paper size text with mm removed and
                // the line count. For example, name Receipt, paper 80mm and count 32 give
                // Receipt_80_32.xml. Saving another format with the same three values targets the
                // same file and replaces it.
                string filename = txtPrintName.Text.Trim() + "_" + cmbPaperSize.Text.Replace("mm", "") + "_" + upLineCount.Value.ToStringEx() + ".xml";
                // Uses the executable path of the current process, not the working directory, so
                // the layout folder is found next to the program however it was started.
                string path = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                // Cuts the path at its last backslash to get the program folder, then appends
                // sheetstyle. The folder is created on the first save if it is missing.
                path = path.Substring(0, path.LastIndexOf("\\")) + "\\sheetstyle";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // Full path of the layout file inside the sheetstyle folder. It is used by Load
                // when the file exists and by Save after the document is built.
                path = System.IO.Path.Combine(path, filename);
                XmlDocument xmlDoc = new XmlDocument();
                // With a null resolver, the XmlDocument does not fetch external DTDs or entities
                // while it loads an existing layout file.
                xmlDoc.XmlResolver = null;
                // An existing file is loaded and then emptied with RemoveAll, so the document
                // starts without nodes either way and Save overwrites the old content completely.
                // A file that is not well-formed XML makes Load throw, which ends the save in the
                // catch before any new content is written.
                if (System.IO.File.Exists(path))
                {
                    xmlDoc.Load(path);
                    xmlDoc.RemoveAll();
                }
                XmlDeclaration xmldecl;
                // The declaration is appended first so it comes before the body root in the saved
                // file. It declares XML 1.0 and utf-8.
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);
                // body is filled with every row, content and bottom element in display order and
                // is appended to the document only at the end. It then becomes the single root
                // element.
                XmlElement body = xmlDoc.CreateElement("body");
                // paperSize keeps the selected item text unchanged, including any mm suffix, while
                // paperStyle is the line count as text. Both are reused for the body style and for
                // the stored record.
                string paperSize = cmbPaperSize.SelectedItem.ToStringEx();
                string paperStyle = upLineCount.Value.ToStringEx();
                // GetRound reads the rounding choice of cmbQntyAmt, and the switch maps it to the
                // nround code written into the body style. A result of 0 gives 2, 1 gives 4, 2
                // gives 5, and any other result falls back to 2.
                int round = GetRound(cmbQntyAmt);
                int nround = 0;
                switch (round)
                {
                    case 0:
                        nround = 2;
                        break;
                    case 1:
                    nround = 4;
                        break;
                    case 2:
                    nround = 5;
                        break;
                    default:
                        nround = 2;
                        break;
                }
                // The same lookup for cmbAmt gives the picround code, using a different table. A
                // result of 0 gives 3, 1 gives 5, 2 gives 6, and any other result gives 6. Every
                // path assigns pround, so its starting value of 2 is never written.
                int picround = GetRound(cmbAmt);
                int pround = 2;
                switch (picround)
                {
                    case 0:
                        pround = 3;
                        break;
                    case 1:
                    pround = 5;
                        break;
                    case 2:
                    pround = 6;
                        break;
                    default:
                        pround = 6;
                        break;
                }

                // Packs the global settings into one style string on body. With a line count of
                // 32, a selected paper item of 80mm and both rounding lookups returning 0, it
                // reads width:32;temp:80mm;nround:2;picround:3;.
                body.SetAttribute("style", "width:" + paperStyle + ";temp:" + paperSize + ";nround:" + nround + ";picround:" + pround + ";");
                // Each section starts by turning its chosen size item into a font-size value with
                // GetFontStr. The title uses its own size combo, cmbTitleName.
                string titleName = GetFontStr(cmbTitleName.SelectedItem.ToStringEx());
                // Every field follows the same shape: an element with an id, one p and one span.
                // The span style holds the font size and the span text holds the caption. The id
                // is what ties the element to a field, so ids must stay unique and unchanged if
                // the layout is to be read back by id.
                XmlElement el = xmlDoc.CreateElement("row");
                el.SetAttribute("id", "title");
                XmlElement p = xmlDoc.CreateElement("p");
                XmlElement span = xmlDoc.CreateElement("span");
                // An unchecked field is kept in the layout rather than dropped. Its element gets
                // display=none and its span style starts with display:none, so the caption and
                // font size are still saved along with the hidden state.
                if (cbxTitle.Checked)
                {
                    // The title is centered, and its span uses the full width through width:*. The
                    // left-aligned header fields below put width and alignment on the p element
                    // instead.
                    span.SetAttribute("style", "font-size:" + titleName + ";text-align:center;width:*");
                }
                else
                {
                    el.SetAttribute("display", "none");
                    span.SetAttribute("style", "display:none;font-size:" + titleName + ";text-align:center;width:*");
                }
                // The title caption is stored as typed, with no colon. The two extra title lines
                // below do the same, unlike the label fields.
                span.InnerText = txtTitleName.Text;
                p.AppendChild(span);
                el.AppendChild(p);
                body.AppendChild(el);

                // The first extra title line, id xpbt1, is laid out like the title: centered, full
                // width, with its own font combo comboBox1, checkbox checkBox1 and text box
                // textBoxEx1.
                string xpbt1 = GetFontStr(comboBox1.SelectedItem.ToStringEx());
                XmlElement el7 = xmlDoc.CreateElement("row");
                el7.SetAttribute("id", "xpbt1");
                XmlElement p7 = xmlDoc.CreateElement("p");
                XmlElement span7 = xmlDoc.CreateElement("span");
                if (checkBox1.Checked)
                {
                    span7.SetAttribute("style", "font-size:" + xpbt1 + ";text-align:center;width:*");
                }
                else
                {
                    el7.SetAttribute("display", "none");
                    span7.SetAttribute("style", "display:none;font-size:" + xpbt1 + ";text-align:center;width:*");
                }
                span7.InnerText = textBoxEx1.Text;
                p7.AppendChild(span7);
                el7.AppendChild(p7);
                body.AppendChild(el7);

                // The second extra title line, id xpbt2, is left-aligned. Its width and alignment
                // sit on the p element, and only the font size and hidden state sit on the span.
                string xpbt2 = GetFontStr(comboBox2.SelectedItem.ToStringEx());
                XmlElement el9 = xmlDoc.CreateElement("row");
                el9.SetAttribute("id", "xpbt2");
                XmlElement p9 = xmlDoc.CreateElement("p");
                p9.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span9 = xmlDoc.CreateElement("span");
                if (checkBox2.Checked)
                {
                    span9.SetAttribute("style", "font-size:" + xpbt2 + ";");
                }
                else
                {
                    el9.SetAttribute("display", "none");
                    span9.SetAttribute("style", "display:none;font-size:" + xpbt2 + ";");
                }
                span9.InnerText = textBoxEx2.Text;
                p9.AppendChild(span9);
                el9.AppendChild(p9);
                body.AppendChild(el9);

                // From here on, each header field follows the left-aligned pattern of xpbt2, with
                // its own font combo, visibility checkbox and caption box. The first is
                // WorkNumber.
                string workNumber = GetFontStr(cmbWorkNumber.SelectedItem.ToStringEx());
                XmlElement el1 = xmlDoc.CreateElement("row");
                el1.SetAttribute("id", "WorkNumber");
                XmlElement p1 = xmlDoc.CreateElement("p");
                p1.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span1 = xmlDoc.CreateElement("span");
                if (cbxWorkNumber.Checked)
                {
                    span1.SetAttribute("style", "font-size:" + workNumber + ";");
                }
                else
                {
                    el1.SetAttribute("display", "none");
                    span1.SetAttribute("style", "display:none;font-size:" + workNumber + ";");
                }
                // Label captions get a colon appended, so a caption of Staff is stored as Staff:.
                // The same applies to every captioned field below, except those written with empty
                // text.
                span1.InnerText = txtWorkNumber.Text + ":";
                p1.AppendChild(span1);
                el1.AppendChild(p1);
                body.AppendChild(el1);
                // The machine number row follows the WorkNumber pattern, with cmbMachineNumber for
                // size, cbxMachineNumber for visibility and txtMachineNumber for the caption.
                string machineNumber = GetFontStr(cmbMachineNumber.SelectedItem.ToStringEx());
                XmlElement el2 = xmlDoc.CreateElement("row");
                el2.SetAttribute("id", "MachineNumber");
                XmlElement p2 = xmlDoc.CreateElement("p");
                p2.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span2 = xmlDoc.CreateElement("span");
                if (cbxMachineNumber.Checked)
                {
                    span2.SetAttribute("style", "font-size:" + machineNumber + ";");
                }
                else
                {
                    el2.SetAttribute("display", "none");
                    span2.SetAttribute("style", "display:none;font-size:" + machineNumber + ";");
                }
                span2.InnerText = txtMachineNumber.Text + ":";
                p2.AppendChild(span2);
                el2.AppendChild(p2);
                body.AppendChild(el2);

                // The Sect row takes its size from cmbSect, its visibility from cbxSect and its
                // caption from txtSect.
                string sect = GetFontStr(cmbSect.SelectedItem.ToStringEx());
                XmlElement el3 = xmlDoc.CreateElement("row");
                el3.SetAttribute("id", "Sect");
                XmlElement p3 = xmlDoc.CreateElement("p");
                p3.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span3 = xmlDoc.CreateElement("span");
                if (cbxSect.Checked)
                {
                    span3.SetAttribute("style", "font-size:" + sect + ";");
                }
                else
                {
                    el3.SetAttribute("display", "none");
                    span3.SetAttribute("style", "display:none;font-size:" + sect + ";");
                }
                span3.InnerText = txtSect.Text + ":";
                p3.AppendChild(span3);
                el3.AppendChild(p3);
                body.AppendChild(el3);
                // The Desk row is built the same way from cmbDesk, cbxDesk and txtDesk.
                string desk = GetFontStr(cmbDesk.SelectedItem.ToStringEx());
                XmlElement el4 = xmlDoc.CreateElement("row");
                el4.SetAttribute("id", "Desk");
                XmlElement p4 = xmlDoc.CreateElement("p");
                p4.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span4 = xmlDoc.CreateElement("span");
                if (cbxDesk.Checked)
                {
                    span4.SetAttribute("style", "font-size:" + desk + ";");
                }
                else
                {
                    el4.SetAttribute("display", "none");
                    span4.SetAttribute("style", "display:none;font-size:" + desk + ";");
                }
                span4.InnerText = txtDesk.Text + ":";
                p4.AppendChild(span4);
                el4.AppendChild(p4);
                body.AppendChild(el4);
                // The Sheet_no row uses cmbSheet_no, cbxSheet_no and txtSheet_no. Its id keeps the
                // underscore and capital S exactly as written.
                string sheet_no = GetFontStr(cmbSheet_no.SelectedItem.ToStringEx());
                XmlElement el5 = xmlDoc.CreateElement("row");
                el5.SetAttribute("id", "Sheet_no");
                XmlElement p5 = xmlDoc.CreateElement("p");
                p5.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span5 = xmlDoc.CreateElement("span");
                if (cbxSheet_no.Checked)
                {
                    span5.SetAttribute("style", "font-size:" + sheet_no + ";");
                }
                else
                {
                    el5.SetAttribute("display", "none");
                    span5.SetAttribute("style", "display:none;font-size:" + sheet_no + ";");
                }
                span5.InnerText = txtSheet_no.Text + ":";
                p5.AppendChild(span5);
                el5.AppendChild(p5);
                body.AppendChild(el5);
                // The OrderTime row is the last header row written for every sheet type.
                string ordertime = GetFontStr(cmbOrderTime.SelectedItem.ToStringEx());
                XmlElement el6 = xmlDoc.CreateElement("row");
                el6.SetAttribute("id", "OrderTime");
                XmlElement p6 = xmlDoc.CreateElement("p");
                p6.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span6 = xmlDoc.CreateElement("span");
                if (cbxOrderTime.Checked)
                {
                    span6.SetAttribute("style", "font-size:" + ordertime + ";");
                }
                else
                {
                    el6.SetAttribute("display", "none");
                    span6.SetAttribute("style", "display:none;font-size:" + ordertime + ";");
                }
                span6.InnerText = txtOrderTime.Text + ":";
                p6.AppendChild(span6);
                el6.AppendChild(p6);
                body.AppendChild(el6);
                // The end time row exists only when the sheet type text equals 结账单, the checkout
                // bill. For any other type, the row is left out of the XML entirely rather than
                // hidden. This test reads the combo's Text, while the validation above read
                // SelectedItem.
                if (cmbSheetType.Text == "结账单")
                {
                    string endtime = GetFontStr(cmbEndTime.SelectedItem.ToStringEx());
                    XmlElement el11 = xmlDoc.CreateElement("row");
                    el11.SetAttribute("id", "EndTime");
                    XmlElement p11 = xmlDoc.CreateElement("p");
                    p11.SetAttribute("style", "width:*;text-align:left;");
                    XmlElement span11 = xmlDoc.CreateElement("span");
                    if (cbxEndTime.Checked)
                    {
                        span11.SetAttribute("style", "font-size:" + endtime + ";");
                    }
                    else
                    {
                        el11.SetAttribute("display", "none");
                        span11.SetAttribute("style", "display:none;font-size:" + endtime + ";");
                    }
                    span11.InnerText = txtEndTime.Text + ":";
                    p11.AppendChild(span11);
                    el11.AppendChild(p11);
                    body.AppendChild(el11);
                }
                // The remark row is written with id ordermark. Its font comes from cmbRemark, its
                // visibility from cbxOrderMark and its caption from txtOrderMark.
                string remark = GetFontStr(cmbRemark.SelectedItem.ToStringEx());
                XmlElement el13 = xmlDoc.CreateElement("row");
                el13.SetAttribute("id", "ordermark");
                XmlElement p13 = xmlDoc.CreateElement("p");
                p13.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span13 = xmlDoc.CreateElement("span");
                if (cbxOrderMark.Checked)
                {
                    span13.SetAttribute("style", "font-size:" + remark + ";");
                }
                else
                {
                    el13.SetAttribute("display", "none");
                    span13.SetAttribute("style", "display:none;font-size:" + remark + ";");
                }
                span13.InnerText = txtOrderMark.Text + ":";
                p13.AppendChild(span13);
                el13.AppendChild(p13);
                body.AppendChild(el13);

                // 打印上面的分割线
                XmlElement xmlSepartorTop = xmlDoc.CreateElement("row");
                // The top separator has no checkbox and is always visible. Its span holds one
                // dash, and its style marks that dash to repeat horizontally over a width equal to
                // the line count, for example 32 when upLineCount is 32.
                xmlSepartorTop.SetAttribute("id", "separateTop");
                XmlElement xmlSepartorPTop = xmlDoc.CreateElement("p");
                XmlElement xmlSepartorSpanTop = xmlDoc.CreateElement("span");
                xmlSepartorSpanTop.SetAttribute("style", "font-size:small;repeat:repeat-x;width:" + upLineCount.Value.ToStringEx() + ";");
                xmlSepartorSpanTop.InnerText = "-";
                xmlSepartorPTop.AppendChild(xmlSepartorSpanTop);
                xmlSepartorTop.AppendChild(xmlSepartorPTop);
                body.AppendChild(xmlSepartorTop);

                // Every item column shares one font size from cmbDetail. The columns are written
                // as content elements rather than rows, which keeps them apart from the header
                // rows and the bottom totals.
                string detail = GetFontStr(cmbDetail.SelectedItem.ToStringEx());
                // The FoodName column's caption comes from txtFoodName and its visibility from
                // cbxFoodName.
                XmlElement el14 = xmlDoc.CreateElement("content");
                el14.SetAttribute("id", "FoodName");
                XmlElement p14 = xmlDoc.CreateElement("p");
                p14.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span14 = xmlDoc.CreateElement("span");
                if (cbxFoodName.Checked)
                {
                    span14.SetAttribute("style", "font-size:" + detail + ";");
                }
                else
                {
                    el14.SetAttribute("display", "none");
                    span14.SetAttribute("style", "display:none;font-size:" + detail + ";");
                }
                span14.InnerText = txtFoodName.Text + ":";
                p14.AppendChild(span14);
                el14.AppendChild(p14);
                body.AppendChild(el14);
                // The FoodNumber column reuses the detail font and takes its caption from
                // txtFoodNumber.
                XmlElement el15 = xmlDoc.CreateElement("content");
                el15.SetAttribute("id", "FoodNumber");
                XmlElement p15 = xmlDoc.CreateElement("p");
                p15.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span15 = xmlDoc.CreateElement("span");
                if (cbxFoodNumber.Checked)
                {
                    span15.SetAttribute("style", "font-size:" + detail + ";");
                }
                else
                {
                    el15.SetAttribute("display", "none");
                    span15.SetAttribute("style", "display:none;font-size:" + detail + ";");
                }
                span15.InnerText = txtFoodNumber.Text + ":";
                p15.AppendChild(span15);
                el15.AppendChild(p15);
                body.AppendChild(el15);

                // The MXOriginalPrice column is shown or hidden by cbxMXOriginalPrice, and its
                // caption comes from txtMXOriginalPrice.
                XmlElement el16 = xmlDoc.CreateElement("content");
                el16.SetAttribute("id", "MXOriginalPrice");
                XmlElement p16 = xmlDoc.CreateElement("p");
                p16.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span16 = xmlDoc.CreateElement("span");
                if (cbxMXOriginalPrice.Checked)
                {
                    span16.SetAttribute("style", "font-size:" + detail + ";");
                }
                else
                {
                    el16.SetAttribute("display", "none");
                    span16.SetAttribute("style", "display:none;font-size:" + detail + ";");
                }
                span16.InnerText = txtMXOriginalPrice.Text + ":";
                p16.AppendChild(span16);
                el16.AppendChild(p16);
                body.AppendChild(el16);

                // The RealPrice column follows the same pattern with cbxRealPrice and
                // txtRealPrice.
                XmlElement el17 = xmlDoc.CreateElement("content");
                el17.SetAttribute("id", "RealPrice");
                XmlElement p17 = xmlDoc.CreateElement("p");
                p17.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span17 = xmlDoc.CreateElement("span");
                if (cbxRealPrice.Checked)
                {
                    span17.SetAttribute("style", "font-size:" + detail + ";");
                }
                else
                {
                    el17.SetAttribute("display", "none");
                    span17.SetAttribute("style", "display:none;font-size:" + detail + ";");
                }
                span17.InnerText = txtRealPrice.Text + ":";
                p17.AppendChild(span17);
                el17.AppendChild(p17);
                body.AppendChild(el17);

                // The SmallPlan column follows the same pattern with cbxSmallPlan and
                // txtSmallPlan.
                XmlElement el18 = xmlDoc.CreateElement("content");
                el18.SetAttribute("id", "SmallPlan");
                XmlElement p18 = xmlDoc.CreateElement("p");
                p18.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span18 = xmlDoc.CreateElement("span");
                if (cbxSmallPlan.Checked)
                {
                    span18.SetAttribute("style", "font-size:" + detail + ";");
                }
                else
                {
                    el18.SetAttribute("display", "none");
                    span18.SetAttribute("style", "display:none;font-size:" + detail + ";");
                }
                span18.InnerText = txtSmallPlan.Text + ":";
                p18.AppendChild(span18);
                el18.AppendChild(p18);
                body.AppendChild(el18);

                // The Taste column has no caption box, so its span text is written empty. Only its
                // visibility and the shared detail font are saved.
                XmlElement el19 = xmlDoc.CreateElement("content");
                el19.SetAttribute("id", "Taste");
                XmlElement p19 = xmlDoc.CreateElement("p");
                p19.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span19 = xmlDoc.CreateElement("span");
                if (cbxTaste.Checked)
                {
                    span19.SetAttribute("style", "font-size:" + detail + ";");
                }
                else
                {
                    el19.SetAttribute("display", "none");
                    span19.SetAttribute("style", "display:none;font-size:" + detail + ";");
                }
                span19.InnerText = string.Empty;
                p19.AppendChild(span19);
                el19.AppendChild(p19);
                body.AppendChild(el19);

                // The ItemcsPrice column also stores empty text, so it carries only its checkbox
                // state and the detail font.
                XmlElement el20 = xmlDoc.CreateElement("content");
                el20.SetAttribute("id", "ItemcsPrice");
                XmlElement p20 = xmlDoc.CreateElement("p");
                p20.SetAttribute("style", "width:*;text-align:left;");
                XmlElement span20 = xmlDoc.CreateElement("span");
                if (cbxItemcsPrice.Checked)
                {
                    span20.SetAttribute("style", "font-size:" + detail + ";");
                }
                else
                {
                    el20.SetAttribute("display", "none");
                    span20.SetAttribute("style", "display:none;font-size:" + detail + ";");
                }
                span20.InnerText = string.Empty;
                p20.AppendChild(span20);
                el20.AppendChild(p20);
                body.AppendChild(el20);

                // 打印下面的分割线
                XmlElement xmlSepartorEnd = xmlDoc.CreateElement("row");
                // The bottom separator repeats the separateTop construction under its own id and
                // closes the item section before the totals. Its width also comes from
                // upLineCount.
                xmlSepartorEnd.SetAttribute("id", "separateEnd");
                XmlElement xmlSepartorPEnd = xmlDoc.CreateElement("p");
                XmlElement xmlSepartorSpanEnd = xmlDoc.CreateElement("span");
                xmlSepartorSpanEnd.SetAttribute("style", "font-size:small;repeat:repeat-x;width:" + upLineCount.Value.ToStringEx() + ";");
                xmlSepartorSpanEnd.InnerText = "-";
                xmlSepartorPEnd.AppendChild(xmlSepartorSpanEnd);
                xmlSepartorEnd.AppendChild(xmlSepartorPEnd);
                body.AppendChild(xmlSepartorEnd);

                // Every bottom field shares the font from cmbBottom. Their p elements carry no
                // style, unlike the header rows and item columns, which set left alignment and
                // full width on p.
                string buttom = GetFontStr(cmbBottom.SelectedItem.ToStringEx());
                // The bottom-Number element takes its caption from txtNumber and its visibility
                // from cbxNumber. It is written for every sheet type.
                XmlElement el21 = xmlDoc.CreateElement("bottom");
                el21.SetAttribute("id", "bottom-Number");
                XmlElement p21 = xmlDoc.CreateElement("p");
                XmlElement span21 = xmlDoc.CreateElement("span");
                if (cbxNumber.Checked)
                {
                    span21.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el21.SetAttribute("display", "none");
                    span21.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span21.InnerText = txtNumber.Text + ":";
                p21.AppendChild(span21);
                el21.AppendChild(p21);
                body.AppendChild(el21);
                // The service charge element uses cbxServiceCharge and txtServiceCharge.
                XmlElement el22 = xmlDoc.CreateElement("bottom");
                el22.SetAttribute("id", "bottom-ServiceCharge");
                XmlElement p22 = xmlDoc.CreateElement("p");
                XmlElement span22 = xmlDoc.CreateElement("span");
                if (cbxServiceCharge.Checked)
                {
                    span22.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el22.SetAttribute("display", "none");
                    span22.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span22.InnerText = txtServiceCharge.Text + ":";
                p22.AppendChild(span22);
                el22.AppendChild(p22);
                body.AppendChild(el22);
                // The tea position fee element uses cbxTeaPositionFee and txtTeaPositionFee.
                XmlElement el23 = xmlDoc.CreateElement("bottom");
                el23.SetAttribute("id", "bottom-TeaPositionFee");
                XmlElement p23 = xmlDoc.CreateElement("p");
                XmlElement span23 = xmlDoc.CreateElement("span");
                if (cbxTeaPositionFee.Checked)
                {
                    span23.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el23.SetAttribute("display", "none");
                    span23.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span23.InnerText = txtTeaPositionFee.Text + ":";
                p23.AppendChild(span23);
                el23.AppendChild(p23);
                body.AppendChild(el23);
                // The minimum consumption element uses cbxMinimumConsumption and
                // txtMinimumConsumption.
                XmlElement el24 = xmlDoc.CreateElement("bottom");
                el24.SetAttribute("id", "bottom-MinimumConsumption");
                XmlElement p24 = xmlDoc.CreateElement("p");
                XmlElement span24 = xmlDoc.CreateElement("span");
                if (cbxMinimumConsumption.Checked)
                {
                    span24.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el24.SetAttribute("display", "none");
                    span24.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span24.InnerText = txtMinimumConsumption.Text + ":";
                p24.AppendChild(span24);
                el24.AppendChild(p24);
                body.AppendChild(el24);
                // The OverMoneyAmt element uses cbxOverMoneyAmt and txtOverMoneyAmt.
                XmlElement el25 = xmlDoc.CreateElement("bottom");
                el25.SetAttribute("id", "bottom-OverMoneyAmt");
                XmlElement p25 = xmlDoc.CreateElement("p");
                XmlElement span25 = xmlDoc.CreateElement("span");
                if (cbxOverMoneyAmt.Checked)
                {
                    span25.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el25.SetAttribute("display", "none");
                    span25.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span25.InnerText = txtOverMoneyAmt.Text + ":";
                p25.AppendChild(span25);
                el25.AppendChild(p25);
                body.AppendChild(el25);
                // The original price total uses cbxOriginalPrice and txtOriginalPrice. It is a
                // bottom element, separate from the MXOriginalPrice item column.
                XmlElement el26 = xmlDoc.CreateElement("bottom");
                el26.SetAttribute("id", "bottom-OriginalPrice");
                XmlElement p26 = xmlDoc.CreateElement("p");
                XmlElement span26 = xmlDoc.CreateElement("span");
                if (cbxOriginalPrice.Checked)
                {
                    span26.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el26.SetAttribute("display", "none");
                    span26.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span26.InnerText = txtOriginalPrice.Text + ":";
                p26.AppendChild(span26);
                el26.AppendChild(p26);
                body.AppendChild(el26);
                // The discount element uses cbxDiscount and txtDiscount.
                XmlElement el27 = xmlDoc.CreateElement("bottom");
                el27.SetAttribute("id", "bottom-Discount");
                XmlElement p27 = xmlDoc.CreateElement("p");
                XmlElement span27 = xmlDoc.CreateElement("span");
                if (cbxDiscount.Checked)
                {
                    span27.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el27.SetAttribute("display", "none");
                    span27.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span27.InnerText = txtDiscount.Text + ":";
                p27.AppendChild(span27);
                el27.AppendChild(p27);
                body.AppendChild(el27);
                // The id is bottom-WholeDiscount, but its checkbox is cbxWholeDis, and its caption
                // comes from txtWholeDiscount.
                XmlElement el28 = xmlDoc.CreateElement("bottom");
                el28.SetAttribute("id", "bottom-WholeDiscount");
                XmlElement p28 = xmlDoc.CreateElement("p");
                XmlElement span28 = xmlDoc.CreateElement("span");
                if (cbxWholeDis.Checked)
                {
                    span28.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el28.SetAttribute("display", "none");
                    span28.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span28.InnerText = txtWholeDiscount.Text + ":";
                p28.AppendChild(span28);
                el28.AppendChild(p28);
                body.AppendChild(el28);
                // The receivable element is the last bottom field written for every sheet type.
                XmlElement el29 = xmlDoc.CreateElement("bottom");
                el29.SetAttribute("id", "bottom-Receivable");
                XmlElement p29 = xmlDoc.CreateElement("p");
                XmlElement span29 = xmlDoc.CreateElement("span");
                if (cbxReceivable.Checked)
                {
                    span29.SetAttribute("style", "font-size:" + buttom + ";");
                }
                else
                {
                    el29.SetAttribute("display", "none");
                    span29.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                }
                span29.InnerText = txtReceivable.Text + ":";
                p29.AppendChild(span29);
                el29.AppendChild(p29);
                body.AppendChild(el29);
                // Payment method, change, net receipts, member data, points, balance, checkout
                // person, the six spare fields and phone are written only for a checkout bill. For
                // other sheet types, none of these bottom elements appear in the XML, so their
                // checkbox states are not saved.
                if (cmbSheetType.Text == "结账单")
                {
                    // The payment method element uses cbxPaymentMethod and txtPaymentMethod.
                    XmlElement el33 = xmlDoc.CreateElement("bottom");
                    el33.SetAttribute("id", "bottom-PaymentMethod");
                    XmlElement p33 = xmlDoc.CreateElement("p");
                    XmlElement span33 = xmlDoc.CreateElement("span");
                    if (cbxPaymentMethod.Checked)
                    {
                        span33.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el33.SetAttribute("display", "none");
                        span33.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span33.InnerText = txtPaymentMethod.Text + ":";
                    p33.AppendChild(span33);
                    el33.AppendChild(p33);
                    body.AppendChild(el33);
                    // The GiveChange element uses cbxGiveChange and txtGiveChange.
                    XmlElement el34 = xmlDoc.CreateElement("bottom");
                    el34.SetAttribute("id", "bottom-GiveChange");
                    XmlElement p34 = xmlDoc.CreateElement("p");
                    XmlElement span34 = xmlDoc.CreateElement("span");
                    if (cbxGiveChange.Checked)
                    {
                        span34.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el34.SetAttribute("display", "none");
                        span34.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span34.InnerText = txtGiveChange.Text + ":";
                    p34.AppendChild(span34);
                    el34.AppendChild(p34);
                    body.AppendChild(el34);
                    // The net receipts element uses cbxNetReceipts and txtNetReceipts.
                    XmlElement el35 = xmlDoc.CreateElement("bottom");
                    el35.SetAttribute("id", "bottom-NetReceipts");
                    XmlElement p35 = xmlDoc.CreateElement("p");
                    XmlElement span35 = xmlDoc.CreateElement("span");
                    if (cbxNetReceipts.Checked)
                    {
                        span35.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el35.SetAttribute("display", "none");
                        span35.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span35.InnerText = txtNetReceipts.Text + ":";
                    p35.AppendChild(span35);
                    el35.AppendChild(p35);
                    body.AppendChild(el35);
                    // The member card, name and address elements follow in this order, each with
                    // its own checkbox and caption box.
                    XmlElement el36 = xmlDoc.CreateElement("bottom");
                    el36.SetAttribute("id", "bottom-MemberCard");
                    XmlElement p36 = xmlDoc.CreateElement("p");
                    XmlElement span36 = xmlDoc.CreateElement("span");
                    if (cbxMemberCard.Checked)
                    {
                        span36.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el36.SetAttribute("display", "none");
                        span36.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span36.InnerText = txtMemberCard.Text + ":";
                    p36.AppendChild(span36);
                    el36.AppendChild(p36);
                    body.AppendChild(el36);
                    XmlElement el37 = xmlDoc.CreateElement("bottom");
                    el37.SetAttribute("id", "bottom-MemberName");
                    XmlElement p37 = xmlDoc.CreateElement("p");
                    XmlElement span37 = xmlDoc.CreateElement("span");
                    if (cbxMemberName.Checked)
                    {
                        span37.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el37.SetAttribute("display", "none");
                        span37.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span37.InnerText = txtMemberName.Text + ":";
                    p37.AppendChild(span37);
                    el37.AppendChild(p37);
                    body.AppendChild(el37);
                    XmlElement el38 = xmlDoc.CreateElement("bottom");
                    el38.SetAttribute("id", "bottom-MemberAddress");
                    XmlElement p38 = xmlDoc.CreateElement("p");
                    XmlElement span38 = xmlDoc.CreateElement("span");
                    if (cbxMemberAddress.Checked)
                    {
                        span38.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el38.SetAttribute("display", "none");
                        span38.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span38.InnerText = txtMemberAddress.Text + ":";
                    p38.AppendChild(span38);
                    el38.AppendChild(p38);
                    body.AppendChild(el38);
                    // The AddIntegral and ReduceIntegral elements come next, each with its own
                    // checkbox and caption.
                    XmlElement el39 = xmlDoc.CreateElement("bottom");
                    el39.SetAttribute("id", "bottom-AddIntegral");
                    XmlElement p39 = xmlDoc.CreateElement("p");
                    XmlElement span39 = xmlDoc.CreateElement("span");
                    if (cbxAddIntegral.Checked)
                    {
                        span39.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el39.SetAttribute("display", "none");
                        span39.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span39.InnerText = txtAddIntegral.Text + ":";
                    p39.AppendChild(span39);
                    el39.AppendChild(p39);
                    body.AppendChild(el39);
                    XmlElement el40 = xmlDoc.CreateElement("bottom");
                    el40.SetAttribute("id", "bottom-ReduceIntegral");
                    XmlElement p40 = xmlDoc.CreateElement("p");
                    XmlElement span40 = xmlDoc.CreateElement("span");
                    if (cbxReduceIntegral.Checked)
                    {
                        span40.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el40.SetAttribute("display", "none");
                        span40.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span40.InnerText = txtReduceIntegral.Text + ":";
                    p40.AppendChild(span40);
                    el40.AppendChild(p40);
                    body.AppendChild(el40);
                    // The totals for consumption and integral and the balance follow, each with
                    // its own checkbox and caption.
                    XmlElement el41 = xmlDoc.CreateElement("bottom");
                    el41.SetAttribute("id", "bottom-TotalConsumption");
                    XmlElement p41 = xmlDoc.CreateElement("p");
                    XmlElement span41 = xmlDoc.CreateElement("span");
                    if (cbxTotalConsumption.Checked)
                    {
                        span41.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el41.SetAttribute("display", "none");
                        span41.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span41.InnerText = txtTotalConsumption.Text + ":";
                    p41.AppendChild(span41);
                    el41.AppendChild(p41);
                    body.AppendChild(el41);
                    XmlElement el42 = xmlDoc.CreateElement("bottom");
                    el42.SetAttribute("id", "bottom-TotalIntegral");
                    XmlElement p42 = xmlDoc.CreateElement("p");
                    XmlElement span42 = xmlDoc.CreateElement("span");
                    if (cbxTotalIntegral.Checked)
                    {
                        span42.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el42.SetAttribute("display", "none");
                        span42.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span42.InnerText = txtTotalIntegral.Text + ":";
                    p42.AppendChild(span42);
                    el42.AppendChild(p42);
                    body.AppendChild(el42);
                    XmlElement el43 = xmlDoc.CreateElement("bottom");
                    el43.SetAttribute("id", "bottom-Balance");
                    XmlElement p43 = xmlDoc.CreateElement("p");
                    XmlElement span43 = xmlDoc.CreateElement("span");
                    if (cbxBalance.Checked)
                    {
                        span43.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el43.SetAttribute("display", "none");
                        span43.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span43.InnerText = txtBalance.Text + ":";
                    p43.AppendChild(span43);
                    el43.AppendChild(p43);
                    body.AppendChild(el43);
                    // The checkout person element uses cbxCheckoutPerson and txtCheckoutPerson.
                    XmlElement el44 = xmlDoc.CreateElement("bottom");
                    el44.SetAttribute("id", "bottom-CheckoutPerson");
                    XmlElement p44 = xmlDoc.CreateElement("p");
                    XmlElement span44 = xmlDoc.CreateElement("span");
                    if (cbxCheckoutPerson.Checked)
                    {
                        span44.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el44.SetAttribute("display", "none");
                        span44.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span44.InnerText = txtCheckoutPerson.Text + ":";
                    p44.AppendChild(span44);
                    el44.AppendChild(p44);
                    body.AppendChild(el44);
                    // The six elements bottom-cbx1 to bottom-cbx6 have no caption box, so their
                    // span text is empty. Each saves only whether its checkbox, cbx1 to cbx6, is
                    // ticked, along with the shared bottom font.
                    XmlElement el30 = xmlDoc.CreateElement("bottom");
                    el30.SetAttribute("id", "bottom-cbx1");
                    XmlElement p30 = xmlDoc.CreateElement("p");
                    XmlElement span30 = xmlDoc.CreateElement("span");
                    if (cbx1.Checked)
                    {
                        span30.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el30.SetAttribute("display", "none");
                        span30.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span30.InnerText = "";
                    p30.AppendChild(span30);
                    el30.AppendChild(p30);
                    body.AppendChild(el30);
                    XmlElement el31 = xmlDoc.CreateElement("bottom");
                    el31.SetAttribute("id", "bottom-cbx2");
                    XmlElement p31 = xmlDoc.CreateElement("p");
                    XmlElement span31 = xmlDoc.CreateElement("span");
                    if (cbx2.Checked)
                    {
                        span31.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el31.SetAttribute("display", "none");
                        span31.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span31.InnerText = "";
                    p31.AppendChild(span31);
                    el31.AppendChild(p31);
                    body.AppendChild(el31);
                    XmlElement el32 = xmlDoc.CreateElement("bottom");
                    el32.SetAttribute("id", "bottom-cbx3");
                    XmlElement p32 = xmlDoc.CreateElement("p");
                    XmlElement span32 = xmlDoc.CreateElement("span");
                    if (cbx3.Checked)
                    {
                        span32.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el32.SetAttribute("display", "none");
                        span32.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span32.InnerText = "";
                    p32.AppendChild(span32);
                    el32.AppendChild(p32);
                    body.AppendChild(el32);
                    XmlElement el45 = xmlDoc.CreateElement("bottom");
                    el45.SetAttribute("id", "bottom-cbx4");
                    XmlElement p45 = xmlDoc.CreateElement("p");
                    XmlElement span45 = xmlDoc.CreateElement("span");
                    if (cbx4.Checked)
                    {
                        span45.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el45.SetAttribute("display", "none");
                        span45.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span45.InnerText = "";
                    p45.AppendChild(span45);
                    el45.AppendChild(p45);
                    body.AppendChild(el45);
                    XmlElement el46 = xmlDoc.CreateElement("bottom");
                    el46.SetAttribute("id", "bottom-cbx5");
                    XmlElement p46 = xmlDoc.CreateElement("p");
                    XmlElement span46 = xmlDoc.CreateElement("span");
                    if (cbx5.Checked)
                    {
                        span46.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el46.SetAttribute("display", "none");
                        span46.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span46.InnerText = "";
                    p46.AppendChild(span46);
                    el46.AppendChild(p46);
                    body.AppendChild(el46);
                    XmlElement el47 = xmlDoc.CreateElement("bottom");
                    el47.SetAttribute("id", "bottom-cbx6");
                    XmlElement p47 = xmlDoc.CreateElement("p");
                    XmlElement span47 = xmlDoc.CreateElement("span");
                    if (cbx6.Checked)
                    {
                        span47.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el47.SetAttribute("display", "none");
                        span47.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span47.InnerText = "";
                    p47.AppendChild(span47);
                    el47.AppendChild(p47);
                    body.AppendChild(el47);
                    // The phone element is the last one written for a checkout bill. Its caption
                    // comes from txtPhone.
                    XmlElement el48 = xmlDoc.CreateElement("bottom");
                    el48.SetAttribute("id", "bottom-Phone");
                    XmlElement p48 = xmlDoc.CreateElement("p");
                    XmlElement span48 = xmlDoc.CreateElement("span");
                    if (cbxPhone.Checked)
                    {
                        span48.SetAttribute("style", "font-size:" + buttom + ";");
                    }
                    else
                    {
                        el48.SetAttribute("display", "none");
                        span48.SetAttribute("style", "display:none;font-size:" + buttom + ";");
                    }
                    span48.InnerText = txtPhone.Text + ":";
                    p48.AppendChild(span48);
                    el48.AppendChild(p48);
                    body.AppendChild(el48);
                }

                // Appending body only now, after the declaration, makes it the root. Save writes
                // the file before the record is stored, so the file remains on disk even if
                // SavePrintStyle fails or throws below.
                xmlDoc.AppendChild(body);
                xmlDoc.Save(path);

                // This BizResult is replaced by the return value of SavePrintStyle before it is
                // read.
                BizResult result = new BizResult();
                BizCookroomManage biz = new BizCookroomManage();
                Food.Model.PrintModel.bi_printinfoParam info = new Food.Model.PrintModel.bi_printinfoParam();

                // The record carries the soft id and branch from SysParam together with the format
                // code. The code is taken as typed, while the name is trimmed.
                info.softid = Model.SysParam.softId;
                info.branch_jg = Food.Model.SysParam.BranchNo;
                info.print_no = txtPrintNo.Text;
                info.print_name = txtPrintName.Text.Trim();
                // The same XML that was written to the file is turned into a string and passed
                // with reckey through IOEDString.Request. The returned string, not the raw XML, is
                // what is stored in print_text.
                string redata = xmlDoc.InnerXml.ToStringEx();
                string reckey = "YOUR_ENCRYPTION_KEY";
                redata = IOEDString.Request(redata, reckey);
                string sheetType = cmbSheetType.SelectedItem.ToStringEx();
                info.print_text = redata;
                // print_type is the paper size lowercased with mm removed, so a selected item of
                // 80mm or 80MM becomes 80.
                info.print_type = paperSize.ToLower().Replace("mm", "");
                // print_len converts the line count text back to an integer with Utils.ToIntEx.
                info.print_len = Utils.ToIntEx(paperStyle);
                // GetPrintStyle turns the selected sheet type into the stored print_style value.
                info.print_style = GetPrintStyle(sheetType);
                // print_status is 01 when the format is marked in use and 00 otherwise.
                info.print_status = cbxIsUse.Checked ? "01" : "00";
                // These flags are saved only on the record and do not appear in the XML layout.
                // They come straight from their checkboxes.
                info.ItemGroup = chkItemGroup.Checked;
                info.SomeColNameQty = chkSomeColNameQty.Checked;
                info.KCOrderPrintRealDrName = chkKCOrderPrintRealdrName.Checked;
                info.ItemNameNoLineFeed = chkitemNameNoLinefeed.Checked; //菜名不换行
                info.KCOrderPrintRealDrName = chkKCOrderPrintRealdrName.Checked;
                // SavePrintStyle reports success in bResult and a reason in errMsg. Either way,
                // the layout file has already been rewritten.
                result = biz.SavePrintStyle(info);

                string msg = "";
                // On success, the saved code is kept in the form's print_no field, the format list
                // is rebound with BindPrintStyle and the sheet type combo is disabled. After that,
                // the saved format's type cannot be changed from this form. The success message
                // says the save succeeded.
                if (result.bResult)
                {
                    msg = "保存成功";
                    print_no = info.print_no;
                    BindPrintStyle();
                    cmbSheetType.Enabled = false;
                }
                else
                {
                    // On failure, the business layer's error text is shown as is. The file written
                    // above is left in place.
                    msg = result.errMsg;
                }
                // This message box is owned by the form, unlike the validation messages above.
                ControlEx.MessageBoxEx.Show(this, msg);
            }
            catch (Exception ex)
            {
                // Any exception is logged with the form's type, and its message is shown after a
                // prefix saying the save failed. Nothing already written is undone, so a file
                // saved before the failure stays on disk.
                Log.WriteLog(this.GetType(), ex);
                ControlEx.MessageBoxEx.Show("保存失败,错误原因：" + ex.Message);
            }
        }

    }
}
