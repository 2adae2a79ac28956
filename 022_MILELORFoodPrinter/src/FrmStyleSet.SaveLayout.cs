/*
 * Builds a kitchen print template as XML from the style form's current settings and writes it to a
 * file beside the running executable. It then saves the template to the database through the
 * business layer and, on success, refreshes the form and registers the template with the print
 * driver helper. The single click handler checks three required inputs, derives the file name, and
 * builds a body element of rows plus a nested detail list in a fixed order. Only after the file is
 * written does it call SavePrintStyle. Checkbox states decide which rows and spans are marked
 * hidden, and combo selections decide font sizes and decimal places. The form fields print_style,
 * isLoad, isSuccess, isSelect and print_no are read or updated along the way, and any exception
 * stops the sequence and is logged and shown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using MILELOR.Utility;
using MILELOR.Food.Printer.BLL;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using System.Runtime.InteropServices;
using System.Diagnostics;
using MILELOR.Food.Printer.Device;

namespace MILELOR.Food.Printer
{
    public partial class FrmStyleSet : FrmBase
    {
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each check returns early with a message box before anything is written to disk or
            // sent to the database, so a rejected entry leaves any existing template file and
            // record untouched. The checks run in form order: code first, then name, then sheet
            // type.
            try
            {
                // A code made only of spaces counts as empty, because the text is trimmed and then
                // tested for whitespace.
                if (string.IsNullOrWhiteSpace(txtPrintNo.Text.Trim()))
                {
                    MessageBoxEx.Show("格式编号不能为空");
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtPrintName.Text.Trim()))
                {
                    MessageBoxEx.Show("格式名称不能为空");
                    return;
                }
                // The sheet type is tested as SelectedItem converted by Utils.ToStringEx. The same
                // conversion is repeated at the database step, where the text goes to
                // GetPrintStyle to produce info.print_style.
                if (string.IsNullOrWhiteSpace(Utils.ToStringEx(cmbSheetType.SelectedItem)))
                {
                    MessageBoxEx.Show("单据类型不能为空");
                    return;
                }

                // The file name joins three parts with underscores: the trimmed format name, the
                // paper size text with "mm" removed, and the line count. For example, the name
                // Kitchen, paper 80mm and a line count that converts to 48 give Kitchen_80_48.xml.
                // Two formats sharing the same name, paper and line count therefore map to the
                // same file, and the later save replaces the earlier file's contents.
                string filename = txtPrintName.Text.Trim() + "_" + cmbPaperSize.Text.Replace("mm", "") + "_" + Utils.ToStringEx(upLineCount.Value) + ".xml";

                //1.建造一个xml模板 2.保存到数据库
                string file = Process.GetCurrentProcess().MainModule.FileName;
                // The executable's full path is cut at its last backslash to get its folder, and
                // sheetstyle is appended. For an executable at C:\Pos\Printer.exe, the folder
                // becomes C:\Pos\sheetstyle. Templates are therefore written next to the program,
                // not into the current working directory.
                file = file.Substring(0, file.LastIndexOf("\\")) + "\\sheetstyle";

                // The folder is created on the first save. If CreateDirectory throws, control goes
                // to the catch block before any XML is built.
                if (!Directory.Exists(file))
                    Directory.CreateDirectory(file);
                file = Path.Combine(file, filename);
                // One XmlDocument creates every element below. Elements must be created by the
                // same document they are appended to, so each CreateElement call goes through doc.
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading an existing file resolves no external DTDs or entities
                // that the file may reference.
                doc.XmlResolver = null;
                // An existing file is loaded and then emptied with RemoveAll, so none of its old
                // content survives and the new tree is built from nothing. If that file is not
                // well-formed XML, Load throws and the save stops in the catch block before the
                // database is touched.
                if (File.Exists(file))
                {
                    doc.Load(file);
                    doc.RemoveAll();
                }
                // The declaration is appended before the root, so it stays the first node when the
                // body element is appended near the end.
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);


                // The root body element carries the page settings in one style string. A line
                // count of 48 and a paper item of 80mm give "width:48;temp:80mm;". The variables p
                // and s are reused at the database step for print_type and print_len, so both must
                // stay the raw selection values.
                XmlElement root = doc.CreateElement("body");
                string p = Utils.ToStringEx((cmbPaperSize.SelectedItem)); //打印纸大小
                string s = Utils.ToStringEx(upLineCount.Value); //行数
                root.SetAttribute("style", "width:" + s + ";temp:" + p + ";");  //设置属性


                // Each header row has the same shape: a row element with an id, a p element, and
                // one span holding the label. When the row's checkbox is cleared, the row still
                // goes into the template, with display="none" on the row and "display:none;" at
                // the start of the span style. Every field therefore stays present and only its
                // visibility changes. The font size comes from GetFontStr applied to the row's own
                // size combo.
                string title = GetFontStr(Utils.ToStringEx(cmbTitleName.SelectedItem));
                XmlElement eleTitle = doc.CreateElement("row");
                eleTitle.SetAttribute("id", "title");
                XmlElement raTitle = doc.CreateElement("p");
                XmlElement spTitle = doc.CreateElement("span");
                if (cbxTitle.Checked)
                {
                    // The title is the only header row centered across the full width (width:*).
                    // Its span text is the title textbox exactly as typed, with no colon appended,
                    // unlike the labelled rows that follow.
                    spTitle.SetAttribute("style", "font-size:" + title + ";text-align:center;width:*");  //设置属性
                }
                else
                {
                    eleTitle.SetAttribute("display", "none");
                    spTitle.SetAttribute("style", "display:none;font-size:" + title + ";text-align:center;width:*");  //设置属性
                }
                spTitle.InnerText = txtTitleName.Text;
                raTitle.AppendChild(spTitle);
                eleTitle.AppendChild(raTitle);
                root.AppendChild(eleTitle);

                // The label text is the textbox content plus a colon; a textbox holding Code gives
                // "Code:", and an empty textbox still produces a lone colon.
                string brand = GetFontStr(Utils.ToStringEx(cmbBrandNum.SelectedItem));
                XmlElement eleFoodNumber = doc.CreateElement("row");
                eleFoodNumber.SetAttribute("id", "brandNum");
                XmlElement raFoodNumber = doc.CreateElement("p");
                XmlElement spFoodNumber = doc.CreateElement("span");
                if (cbxBrandNum.Checked)
                {
                    spFoodNumber.SetAttribute("style", "font-size:" + brand + ";");  //设置属性
                }
                else
                {
                    eleFoodNumber.SetAttribute("display", "none");
                    spFoodNumber.SetAttribute("style", "display:none;font-size:" + brand + ";");  //设置属性
                }
                spFoodNumber.InnerText = txtBrandNum.Text + ":"; //商品编码
                raFoodNumber.AppendChild(spFoodNumber);
                eleFoodNumber.AppendChild(raFoodNumber);
                root.AppendChild(eleFoodNumber);

                // The sheet, flow, section and server rows also put a left-aligned, full-width
                // style on their p element. The rows before and after them leave the p element
                // without a style.
                string sheetno = GetFontStr(Utils.ToStringEx(cmbTitle.SelectedItem));
                XmlElement eleSheetNo = doc.CreateElement("row");
                eleSheetNo.SetAttribute("id", "sheet");
                XmlElement raSheetNo = doc.CreateElement("p");
                raSheetNo.SetAttribute("style", "width:*;text-align:left;");
                XmlElement spSheetNo = doc.CreateElement("span");
                if (cbxsheetNo.Checked)
                {
                    spSheetNo.SetAttribute("style", "font-size:" + sheetno + ";");  //设置属性
                }
                else
                {
                    eleSheetNo.SetAttribute("display", "none");
                    spSheetNo.SetAttribute("style", "display:none;font-size:" + sheetno + ";");  //设置属性
                }
                spSheetNo.InnerText = txtSheetNo.Text + ":";
                raSheetNo.AppendChild(spSheetNo);
                eleSheetNo.AppendChild(raSheetNo);
                root.AppendChild(eleSheetNo);

                string flowid = GetFontStr(Utils.ToStringEx(cmbFlow.SelectedItem));
                XmlElement eleFlowid = doc.CreateElement("row");
                eleFlowid.SetAttribute("id", "flow");
                XmlElement raFlowid = doc.CreateElement("p");
                raFlowid.SetAttribute("style", "width:*;text-align:left;");
                XmlElement spFlowid = doc.CreateElement("span");
                if (cbxflowId.Checked)
                {
                    spFlowid.SetAttribute("style", "font-size:" + flowid + ";");  //设置属性
                }
                else
                {
                    eleFlowid.SetAttribute("display", "none");
                    spFlowid.SetAttribute("style", "display:none;font-size:" + flowid + ";");  //设置属性
                }
                spFlowid.InnerText = txtFlowNo.Text + ":";
                raFlowid.AppendChild(spFlowid);
                eleFlowid.AppendChild(raFlowid);
                root.AppendChild(eleFlowid);

                string sect = GetFontStr(Utils.ToStringEx(cmbSect.SelectedItem));
                XmlElement eleSectName = doc.CreateElement("row");
                eleSectName.SetAttribute("id", "sect");
                XmlElement raSectName = doc.CreateElement("p");
                raSectName.SetAttribute("style", "width:*;text-align:left;");
                XmlElement spSectName = doc.CreateElement("span");
                if (cbxSectName.Checked)
                {
                    spSectName.SetAttribute("style", "font-size:" + sect + ";");  //设置属性
                }
                else
                {
                    eleSectName.SetAttribute("display", "none");
                    spSectName.SetAttribute("style", "display:none;font-size:" + sect + ";");  //设置属性
                }
                spSectName.InnerText = txtSectName.Text + ":";
                raSectName.AppendChild(spSectName);
                eleSectName.AppendChild(raSectName);
                root.AppendChild(eleSectName);


                string servername = GetFontStr(Utils.ToStringEx(cmbServer.SelectedItem));
                XmlElement eleServerName = doc.CreateElement("row");
                eleServerName.SetAttribute("id", "server");
                XmlElement raServerName = doc.CreateElement("p");
                raServerName.SetAttribute("style", "width:*;text-align:left;");
                XmlElement spServerName = doc.CreateElement("span");
                if (cbxServer.Checked)
                {
                    spServerName.SetAttribute("style", "font-size:" + servername + ";");  //设置属性
                }
                else
                {
                    eleServerName.SetAttribute("display", "none");
                    spServerName.SetAttribute("style", "display:none;font-size:" + servername + ";");  //设置属性
                }
                spServerName.InnerText = txtServer.Text + ":";  //服务员
                raServerName.AppendChild(spServerName);
                eleServerName.AppendChild(raServerName);
                root.AppendChild(eleServerName);


                // The remaining header rows repeat the labelled-row pattern, each with its own
                // checkbox, size combo and textbox. These are order time, order remark, people
                // count, operator and remark. Only the id and the source controls differ from row
                // to row.
                string orderdate = GetFontStr(Utils.ToStringEx(cmbOrderDate.SelectedItem));
                XmlElement eleOrderDate = doc.CreateElement("row");
                eleOrderDate.SetAttribute("id", "operdate");
                XmlElement raOrderDate = doc.CreateElement("p");
                XmlElement spOrderDate = doc.CreateElement("span");
                if (cbxOrderTime.Checked)
                {
                    spOrderDate.SetAttribute("style", "font-size:" + orderdate + ";");  //设置属性
                }
                else
                {
                    eleOrderDate.SetAttribute("display", "none");
                    spOrderDate.SetAttribute("style", "display:none;font-size:" + orderdate + ";");  //设置属性
                }
                spOrderDate.InnerText = txtOrderDate.Text + ":"; //点菜时间
                raOrderDate.AppendChild(spOrderDate);
                eleOrderDate.AppendChild(raOrderDate);
                root.AppendChild(eleOrderDate);

                string order_mark = GetFontStr(Utils.ToStringEx(cmbRemark.SelectedItem));
                XmlElement eleOrderMark = doc.CreateElement("row");
                eleOrderMark.SetAttribute("id", "ordermark");
                XmlElement raOrderMark = doc.CreateElement("p");
                XmlElement spOrderMark = doc.CreateElement("span");
                if (cbxOrderMark.Checked)
                {
                    spOrderMark.SetAttribute("style", "font-size:" + order_mark + ";");  //设置属性
                }
                else
                {
                    eleOrderMark.SetAttribute("display", "none");
                    spOrderMark.SetAttribute("style", "display:none;font-size:" + order_mark + ";");  //设置属性
                }
                spOrderMark.InnerText = txtOrderMark.Text + ":"; //订单备注
                raOrderMark.AppendChild(spOrderMark);
                eleOrderMark.AppendChild(raOrderMark);
                root.AppendChild(eleOrderMark);

                string peoplenums = GetFontStr(Utils.ToStringEx(cmbpeople_nums.SelectedItem));
                XmlElement elepeople_nums = doc.CreateElement("row");
                elepeople_nums.SetAttribute("id", "people_nums");
                XmlElement rapeople_nums = doc.CreateElement("p");
                XmlElement spPeopleNum = doc.CreateElement("span");
                if (cbxpeople_nums.Checked)
                {
                    spPeopleNum.SetAttribute("style", "font-size:" + peoplenums + ";");  //设置属性
                }
                else
                {
                    elepeople_nums.SetAttribute("display", "none");
                    spPeopleNum.SetAttribute("style", "display:none;font-size:" + peoplenums + ";");  //设置属性
                }
                spPeopleNum.InnerText = txtpeople_nums.Text + ":"; //就餐人数
                rapeople_nums.AppendChild(spPeopleNum);
                elepeople_nums.AppendChild(rapeople_nums);
                root.AppendChild(elepeople_nums);


                string operator_f = GetFontStr(Utils.ToStringEx(cmbOperId.SelectedItem));
                XmlElement eleOperator = doc.CreateElement("row");
                eleOperator.SetAttribute("id", "operid");
                XmlElement raOperator = doc.CreateElement("p");
                XmlElement spOperator = doc.CreateElement("span");
                if (cbxOperId.Checked)
                {
                    spOperator.SetAttribute("style", "font-size:" + operator_f + ";");  //设置属性
                }
                else
                {
                    eleOperator.SetAttribute("display", "none");
                    spOperator.SetAttribute("style", "display:none;font-size:" + operator_f + ";");  //设置属性
                }
                spOperator.InnerText = txtOperId.Text + ":"; //经办人
                raOperator.AppendChild(spOperator);
                eleOperator.AppendChild(raOperator);
                root.AppendChild(eleOperator);

                string opertxt = GetFontStr(Utils.ToStringEx(cmbOperTxt.SelectedItem));
                XmlElement eleOpertxt = doc.CreateElement("row");
                eleOpertxt.SetAttribute("id", "opertxt");
                XmlElement raOpertxt = doc.CreateElement("p");
                XmlElement spOpertxt = doc.CreateElement("span");
                if (cbxOperTxt.Checked)
                {
                    spOpertxt.SetAttribute("style", "font-size:" + opertxt + ";");  //设置属性
                }
                else
                {
                    eleOpertxt.SetAttribute("display", "none");
                    spOpertxt.SetAttribute("style", "display:none;font-size:" + opertxt + ";");  //设置属性
                }
                spOpertxt.InnerText = txtOperTxt.Text + ":"; //备注
                raOpertxt.AppendChild(spOpertxt);
                eleOpertxt.AppendChild(raOpertxt);
                root.AppendChild(eleOpertxt);

                //口味做法是否打印
                string tasteprint = GetFontStr(Utils.ToStringEx(cboTaseFontSize.SelectedItem));
                // Unlike the other header rows, this row's span text is a fixed brace token rather
                // than a textbox label. Its visibility follows cbxTastePrint and its size follows
                // cboTaseFontSize.
                XmlElement eleTasteav = doc.CreateElement("row");
                eleTasteav.SetAttribute("id", "tasteprint");
                XmlElement raTasteav = doc.CreateElement("p");
                XmlElement spTasteav = doc.CreateElement("span");
                if (cbxTastePrint.Checked)
                {
                    spTasteav.SetAttribute("style", "font-size:" + tasteprint + ";");  //设置属性
                }
                else
                {
                    eleTasteav.SetAttribute("display", "none");
                    spTasteav.SetAttribute("style", "display:none;font-size:" + tasteprint + ";");  //设置属性
                }
                spTasteav.InnerText = "{口味做法是否打印}";
                raTasteav.AppendChild(spTasteav);
                eleTasteav.AppendChild(raTasteav);
                root.AppendChild(eleTasteav);


                //分隔线上面
                XmlElement eleSeparateTop = doc.CreateElement("row");
                // The separator is a single dash whose style repeats it horizontally across the
                // line count; a 48-line setting gives width:48, matching the width value on the
                // root. It has no checkbox and is always included. The closing separator after the
                // call number rows is built the same way.
                eleSeparateTop.SetAttribute("id", "separateTop");
                XmlElement raSeparateTop = doc.CreateElement("p");
                XmlElement spSeparateTop = doc.CreateElement("span");
                spSeparateTop.SetAttribute("style", "font-size:small;repeat:repeat-x;width:" + Utils.ToStringEx(upLineCount.Value) + ";");  //设置属性
                spSeparateTop.InnerText = "-";
                raSeparateTop.AppendChild(spSeparateTop);
                eleSeparateTop.AppendChild(raSeparateTop);
                root.AppendChild(eleSeparateTop);

                // The detail header uses four div columns instead of a p element. The name column
                // takes the remaining width, while quantity, price and original price get fixed
                // right-aligned widths of 7, 10 and 10. Name and quantity headings are always
                // shown. The price and original price headings follow cbxFoodPrice and
                // cbxFoodOrgPrice, the same checkboxes that hide the matching values in every
                // detail line below. This row has no display attribute of its own.
                string detail = GetFontStr(Utils.ToStringEx(cmbDetail.SelectedItem));
                XmlElement eleDetail = doc.CreateElement("row");
                eleDetail.SetAttribute("id", "detailhead");
                XmlElement diMainName = doc.CreateElement("div");
                XmlElement diNum = doc.CreateElement("div");
                XmlElement diPrice = doc.CreateElement("div");
                XmlElement diOrgprice = doc.CreateElement("div");
                diMainName.SetAttribute("style", "width:*;text-align:left;");
                diNum.SetAttribute("style", "width:7;text-align:right;");
                diPrice.SetAttribute("style", "width:10;text-align:right;");
                diOrgprice.SetAttribute("style", "width:10;text-align:right;");
                XmlElement spMainName = doc.CreateElement("span");
                XmlElement spNum = doc.CreateElement("span");
                XmlElement spPrice = doc.CreateElement("span");
                XmlElement sporgprice = doc.CreateElement("span");
                spMainName.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                spNum.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                if (cbxFoodPrice.Checked)
                {
                    spPrice.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                }
                else
                {
                    spPrice.SetAttribute("style", "display:none;font-size:" + detail + ";");  //设置属性
                }
                if (cbxFoodOrgPrice.Checked)
                {
                    sporgprice.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                }
                else
                {
                    sporgprice.SetAttribute("style", "display:none;font-size:" + detail + ";");  //设置属性
                }
                spMainName.InnerText = "品名";//品名
                spNum.InnerText = "数量";//数量
                spPrice.InnerText = "价格";//价格
                sporgprice.InnerText = "原价";//原价
                // Columns are appended in a fixed order (name, quantity, price, original price),
                // which matches the order of the value spans in each detail line.
                diMainName.AppendChild(spMainName);
                eleDetail.AppendChild(diMainName);
                diNum.AppendChild(spNum);
                eleDetail.AppendChild(diNum);
                diPrice.AppendChild(spPrice);
                diOrgprice.AppendChild(sporgprice);
                eleDetail.AppendChild(diPrice);
                eleDetail.AppendChild(diOrgprice);
                root.AppendChild(eleDetail);

                #region 明细
                // The ul-detail list holds the line templates for ordered items. It has one li
                // each for the main item, its methods and its tastes, plus a child group holding
                // the child item, child methods and child tastes. Tokens in braces, such as
                // {print.mainname}, are written as literal text in the template. The decimal
                // places and widths worked out next are shared by all of these lines.
                XmlElement eleDetailPropertys = doc.CreateElement("ul");
                eleDetailPropertys.SetAttribute("id", "ul-detail");
                // GetRound turns the quantity decimal combo into a digit count. That count is used
                // both for the formatstring attribute and for the column width. A value of 1 gives
                // formatstring F1 and width 4, and 2 gives F2 and width 5. A value of 0, or any
                // other value, gives width 2.
                int qtyRound = GetRound(cmbQnty);//数量的round
                int qtySpanWidth = 0;
                switch (qtyRound)
                {
                    case 0:
                        qtySpanWidth = 2;
                        break;
                    case 1:
                        qtySpanWidth = 4;
                        break;
                    case 2:
                        qtySpanWidth = 5;
                        break;
                    default:
                        qtySpanWidth = 2;
                        break;
                }
                // Price and original price each get their own decimal count for their
                // formatstring. However, both price columns share priceSpanWidth, which is derived
                // from the price combo only. For example, 2 price decimals and 0 original price
                // decimals give F2 and F0, both in columns 6 wide.
                int priceRount = GetRound(cmbPrice);//价格的round
                int orgpriceRound = GetRound(cmbOrgPrice);//原价的round
                // The starting value of 2 is never kept, because every branch of the switch
                // assigns a width. A value of 0 gives 3, 1 gives 5, and 2 or any other value gives
                // 6.
                int priceSpanWidth = 2;
                switch (priceRount)
                {
                    case 0:
                        priceSpanWidth = 3;
                        break;
                    case 1:
                        priceSpanWidth = 5;
                        break;
                    case 2:
                        priceSpanWidth = 6;
                        break;
                    default:
                        priceSpanWidth = 6;
                        break;
                }

                //第一步大菜及退品
                XmlElement eleMains = doc.CreateElement("li");
                eleMains.SetAttribute("key", "main");
                XmlElement diMains1 = doc.CreateElement("div");
                XmlElement eleMainName = doc.CreateElement("span");
                eleMainName.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                eleMainName.InnerText = "{print.mainname}";
                XmlElement eleTasteAv = doc.CreateElement("span");
                // cbxTaste only switches the line-feed value. This span has no font size and is
                // never hidden with display:none.
                if (cbxTaste.Checked)
                {
                    eleTasteAv.SetAttribute("style", "line-feed:1;");  //口味做法是否打印  1打印一行，0不打印
                }
                else
                {
                    eleTasteAv.SetAttribute("style", "line-feed:0;");
                }
                eleTasteAv.InnerText = "{口味做法是否换行}";
                XmlElement eleReturn = doc.CreateElement("span");
                // The return reason span can be visible only when the form's print_style is "20"
                // and cbxReturnTxt is checked. Any other style writes the span hidden, whatever
                // the checkbox says. The element is written in every case, so the line always
                // keeps the same span sequence.
                if (print_style == Utils.ToStringEx("20"))
                {
                    if (cbxReturnTxt.Checked)
                    {
                        eleReturn.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                    }
                    else
                    {
                        eleReturn.SetAttribute("style", "display:none;font-size:" + detail + ";");  //设置属性
                    }
                }
                else
                {
                    eleReturn.SetAttribute("style", "display:none;font-size:" + detail + ";");  //设置属性
                }
                eleReturn.InnerText = "{退品原因}";
                XmlElement eleSaleMemo = doc.CreateElement("span");

                //菜品备注
                if (print_style == Utils.ToStringEx("22"))
                {
                    // The item memo follows the same rule, using style "22" and cbxSaleMemoTxt.
                    // Its text is the memo textbox plus a colon, like the header labels.
                    if (cbxSaleMemoTxt.Checked)
                    {
                        eleSaleMemo.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                    }
                    else
                    {
                        eleSaleMemo.SetAttribute("style", "display:none;font-size:" + detail + ";");  //设置属性
                    }
                }
                else
                {
                    eleSaleMemo.SetAttribute("style", "display:none;font-size:" + detail + ";");  //设置属性
                }
                eleSaleMemo.InnerText = txtSaleMemo.Text + ":";

                // The right-hand div holds the number spans. Each carries a formatstring, such as
                // F1, built from the decimal counts above, and a width taken from qtySpanWidth or
                // priceSpanWidth.
                XmlElement diMains = doc.CreateElement("div");
                diMains.SetAttribute("style", "text-align:right;width:*;");
                XmlElement eleMainNum = doc.CreateElement("span");
                eleMainNum.SetAttribute("formatstring", "F" + qtyRound.ToString());
                eleMainNum.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + qtySpanWidth.ToString() + ";");  //设置属性
                eleMainNum.InnerText = "{print.mainnum}";
                XmlElement eleMainUnit = doc.CreateElement("span");
                // The unit span is left-aligned and uses a minimum width of 2 instead of a fixed
                // width, sitting between quantity and price. cbxFoodUnit hides it here and also in
                // the child line.
                if (cbxFoodUnit.Checked)
                {
                    eleMainUnit.SetAttribute("style", "font-size:" + detail + ";text-align:left;minwidth:2;");  //设置属性
                }
                else
                {
                    eleMainUnit.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:left;minwidth:2;");  //设置属性
                }
                eleMainUnit.InnerText = "{print.mainunit}";
                XmlElement eleMainPrice = doc.CreateElement("span");
                eleMainPrice.SetAttribute("formatstring", "F" + priceRount.ToString());
                if (cbxFoodPrice.Checked)
                {
                    eleMainPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleMainPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleMainPrice.InnerText = "{print.mainprice}";
                XmlElement eleMainOrgPrice = doc.CreateElement("span");
                // The original price is formatted with its own decimal count but takes its column
                // width from the price setting.
                eleMainOrgPrice.SetAttribute("formatstring", "F" + orgpriceRound.ToString());
                if (cbxFoodOrgPrice.Checked)
                {
                    eleMainOrgPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleMainOrgPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleMainOrgPrice.InnerText = "{print.mainorgprice}";
                // Spans are appended in display order: name, taste switch, return reason and memo
                // on the left; quantity, unit, price and original price on the right.
                diMains1.AppendChild(eleMainName);
                diMains1.AppendChild(eleTasteAv);
                diMains1.AppendChild(eleReturn);
                diMains1.AppendChild(eleSaleMemo);
                diMains.AppendChild(eleMainNum);
                diMains.AppendChild(eleMainUnit);
                diMains.AppendChild(eleMainPrice);
                diMains.AppendChild(eleMainOrgPrice);
                eleMains.AppendChild(diMains1);
                eleMains.AppendChild(diMains);

                //第二步大菜做法
                XmlElement eleMains2 = doc.CreateElement("li");
                eleMains2.SetAttribute("key", "method");
                XmlElement diMains2 = doc.CreateElement("div");
                XmlElement spMainMethod = doc.CreateElement("span");
                spMainMethod.SetAttribute("style", "font-size:small;line-feed:1;");  //设置属性
                spMainMethod.InnerText = "做法:";
                diMains2.AppendChild(spMainMethod);

                XmlElement ulMethods = doc.CreateElement("ul");
                XmlElement eleMethodMall = doc.CreateElement("li");
                XmlElement diMethod = doc.CreateElement("div");
                XmlElement spMethod = doc.CreateElement("span");
                spMethod.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                spMethod.InnerText = "{print.method}";
                XmlElement eleSpanMethods = doc.CreateElement("div");
                eleSpanMethods.SetAttribute("style", "text-align:right;width:*;");
                XmlElement eleSpanMethodNum = doc.CreateElement("span");
                eleSpanMethodNum.SetAttribute("formatstring", "F" + qtyRound.ToString());
                eleSpanMethodNum.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + qtySpanWidth.ToString() + ";");  //设置属性
                eleSpanMethodNum.InnerText = "{print.mainnum}";
                XmlElement eleSpanMethodPrice = doc.CreateElement("span");
                eleSpanMethodPrice.SetAttribute("formatstring", "F" + priceRount.ToString());
                if (cbxFoodPrice.Checked)
                {
                    eleSpanMethodPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanMethodPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanMethodPrice.InnerText = "{print.addrange}";
                XmlElement eleSpanMethodOrgPrice = doc.CreateElement("span");
                eleSpanMethodOrgPrice.SetAttribute("formatstring", "F" + orgpriceRound.ToString());
                if (cbxFoodOrgPrice.Checked)
                {
                    eleSpanMethodOrgPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanMethodOrgPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanMethodOrgPrice.InnerText = "{print.addrange}";
                diMethod.AppendChild(spMethod);
                eleSpanMethods.AppendChild(eleSpanMethodNum);
                eleSpanMethods.AppendChild(eleSpanMethodPrice);
                eleSpanMethods.AppendChild(eleSpanMethodOrgPrice);
                eleMethodMall.AppendChild(diMethod);
                eleMethodMall.AppendChild(eleSpanMethods);
                ulMethods.AppendChild(eleMethodMall);
                eleMains2.AppendChild(diMains2);
                eleMains2.AppendChild(ulMethods);

                //第三步大菜口味
                XmlElement eleMains3 = doc.CreateElement("li");
                eleMains3.SetAttribute("key", "taste");
                XmlElement diMains3 = doc.CreateElement("div");
                XmlElement spMainTaste = doc.CreateElement("span");
                spMainTaste.SetAttribute("style", "font-size:small;line-feed:1;");  //设置属性
                spMainTaste.InnerText = "口味:";
                diMains3.AppendChild(spMainTaste);

                XmlElement ulTastes = doc.CreateElement("ul");
                XmlElement eleTasteMall = doc.CreateElement("li");
                XmlElement diTaste = doc.CreateElement("div");
                XmlElement spTaste = doc.CreateElement("span");
                spTaste.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                spTaste.InnerText = "{print.taste}";
                XmlElement eleSpanTastes = doc.CreateElement("div");
                eleSpanTastes.SetAttribute("style", "text-align:right;width:*;");
                XmlElement eleSpanTasteNum = doc.CreateElement("span");
                eleSpanTasteNum.SetAttribute("formatstring", "F" + qtyRound.ToString());
                eleSpanTasteNum.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + qtySpanWidth.ToString() + ";");  //设置属性
                eleSpanTasteNum.InnerText = "{print.mainnum}";
                XmlElement eleSpanTastePrice = doc.CreateElement("span");
                eleSpanTastePrice.SetAttribute("formatstring", "F" + priceRount.ToString());
                if (cbxFoodPrice.Checked)
                {
                    eleSpanTastePrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanTastePrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanTastePrice.InnerText = "{print.addrange}";
                XmlElement eleSpanTasteOrgPrice = doc.CreateElement("span");
                eleSpanTasteOrgPrice.SetAttribute("formatstring", "F" + orgpriceRound.ToString());
                if (cbxFoodOrgPrice.Checked)
                {
                    eleSpanTasteOrgPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanTasteOrgPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanTasteOrgPrice.InnerText = "{print.addrange}";
                diTaste.AppendChild(spTaste);
                eleSpanTastes.AppendChild(eleSpanTasteNum);
                eleSpanTastes.AppendChild(eleSpanTastePrice);
                eleSpanTastes.AppendChild(eleSpanTasteOrgPrice);
                eleTasteMall.AppendChild(diTaste);
                eleTasteMall.AppendChild(eleSpanTastes);
                ulTastes.AppendChild(eleTasteMall);
                eleMains3.AppendChild(diMains3);
                eleMains3.AppendChild(ulTastes);

                //第四步子菜名称
                XmlElement eleChilds = doc.CreateElement("li");
                eleChilds.SetAttribute("key", "child");
                XmlElement ulParentMalls = doc.CreateElement("ul");
                XmlElement eleChildMall = doc.CreateElement("li");
                XmlElement diChild = doc.CreateElement("div");
                XmlElement spChildName = doc.CreateElement("span");
                spChildName.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                spChildName.InnerText = "{print.childname}";
                XmlElement eleSpanChilds = doc.CreateElement("div");
                eleSpanChilds.SetAttribute("style", "text-align:right;width:*;");
                XmlElement eleChildNum = doc.CreateElement("span");
                eleChildNum.SetAttribute("formatstring", "F" + qtyRound.ToString());
                eleChildNum.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + qtySpanWidth.ToString() + ";");  //设置属性
                eleChildNum.InnerText = "{print.childnum}";
                XmlElement eleChildUnit = doc.CreateElement("span");
                if (cbxFoodUnit.Checked)
                {
                    eleChildUnit.SetAttribute("style", "font-size:" + detail + ";text-align:left;minwidth:2;");  //设置属性
                }
                else
                {
                    eleChildUnit.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:left;minwidth:2;");  //设置属性
                }
                eleChildUnit.InnerText = "{print.childunit}";
                XmlElement eleChildPrice = doc.CreateElement("span");
                eleChildPrice.SetAttribute("formatstring", "F" + priceRount.ToString());
                if (cbxFoodPrice.Checked)
                {
                    eleChildPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleChildPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleChildPrice.InnerText = "{print.childprice}";
                XmlElement eleChildOrgPrice = doc.CreateElement("span");
                eleChildOrgPrice.SetAttribute("formatstring", "F" + orgpriceRound.ToString());
                if (cbxFoodOrgPrice.Checked)
                {
                    eleChildOrgPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleChildOrgPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleChildOrgPrice.InnerText = "{print.childorgprice}";
                diChild.AppendChild(spChildName);
                eleSpanChilds.AppendChild(eleChildNum);
                eleSpanChilds.AppendChild(eleChildUnit);
                eleSpanChilds.AppendChild(eleChildPrice);
                eleSpanChilds.AppendChild(eleChildOrgPrice);
                eleChildMall.AppendChild(diChild);
                eleChildMall.AppendChild(eleSpanChilds);

                //第五步子菜做法
                XmlElement eleChild4 = doc.CreateElement("li");
                eleChild4.SetAttribute("key", "childmethod");
                XmlElement diChild4 = doc.CreateElement("div");
                XmlElement spChildMethod = doc.CreateElement("span");
                spChildMethod.SetAttribute("style", "font-size:small;line-feed:1;");  //设置属性
                spChildMethod.InnerText = "做法:";
                diChild4.AppendChild(spChildMethod);

                XmlElement ulChildMethods = doc.CreateElement("ul");
                XmlElement eleChildMethodMall = doc.CreateElement("li");
                XmlElement diChildMethod = doc.CreateElement("div");
                XmlElement spChildMethodMall = doc.CreateElement("span");
                spChildMethodMall.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                spChildMethodMall.InnerText = "{print.method}";
                XmlElement eleSpanChildMethods = doc.CreateElement("div");
                eleSpanChildMethods.SetAttribute("style", "text-align:right;width:*;");
                XmlElement eleSpanChildMethodNum = doc.CreateElement("span");
                eleSpanChildMethodNum.SetAttribute("formatstring", "F" + qtyRound.ToString());
                eleSpanChildMethodNum.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + qtySpanWidth.ToString() + ";");  //设置属性
                eleSpanChildMethodNum.InnerText = "{print.Childnum}";
                XmlElement eleSpanChildMethodPrice = doc.CreateElement("span");
                eleSpanChildMethodPrice.SetAttribute("formatstring", "F" + priceRount.ToString());
                if (cbxFoodPrice.Checked)
                {
                    eleSpanChildMethodPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanChildMethodPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanChildMethodPrice.InnerText = "{print.addrange}";
                XmlElement eleSpanChildMethodOrgPrice = doc.CreateElement("span");
                eleSpanChildMethodOrgPrice.SetAttribute("formatstring", "F" + orgpriceRound.ToString());
                if (cbxFoodOrgPrice.Checked)
                {
                    eleSpanChildMethodOrgPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanChildMethodOrgPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanChildMethodOrgPrice.InnerText = "{print.addrange}";
                diChildMethod.AppendChild(spChildMethodMall);
                eleSpanChildMethods.AppendChild(eleSpanChildMethodNum);
                eleSpanChildMethods.AppendChild(eleSpanChildMethodPrice);
                eleSpanChildMethods.AppendChild(eleSpanChildMethodOrgPrice);
                eleChildMethodMall.AppendChild(diChildMethod);
                eleChildMethodMall.AppendChild(eleSpanChildMethods);
                ulChildMethods.AppendChild(eleChildMethodMall);
                eleChild4.AppendChild(diChild4);
                eleChild4.AppendChild(ulChildMethods);

                //第六步子菜口味
                XmlElement eleChild5 = doc.CreateElement("li");
                eleChild5.SetAttribute("key", "childTaste");
                XmlElement diChild5 = doc.CreateElement("div");
                XmlElement spChildTaste = doc.CreateElement("span");
                spChildTaste.SetAttribute("style", "font-size:small;line-feed:1;");  //设置属性
                spChildTaste.InnerText = "口味:";
                diChild5.AppendChild(spChildTaste);

                XmlElement ulChildTastes = doc.CreateElement("ul");
                XmlElement eleChildTasteMall = doc.CreateElement("li");
                XmlElement diChildTaste = doc.CreateElement("div");
                XmlElement spChildTasteMall = doc.CreateElement("span");
                spChildTasteMall.SetAttribute("style", "font-size:" + detail + ";");  //设置属性
                spChildTasteMall.InnerText = "{print.Taste}";
                XmlElement eleSpanChildMarts = doc.CreateElement("div");
                eleSpanChildMarts.SetAttribute("style", "text-align:right;width:*;");
                XmlElement eleSpanChildTasteNum = doc.CreateElement("span");
                eleSpanChildTasteNum.SetAttribute("formatstring", "F" + qtyRound.ToString());
                eleSpanChildTasteNum.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + qtySpanWidth.ToString() + ";");  //设置属性
                eleSpanChildTasteNum.InnerText = "{print.Childnum}";
                XmlElement eleSpanChildTastePrice = doc.CreateElement("span");
                eleSpanChildTastePrice.SetAttribute("formatstring", "F" + priceRount.ToString());
                if (cbxFoodPrice.Checked)
                {
                    eleSpanChildTastePrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanChildTastePrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanChildTastePrice.InnerText = "{print.addrange}";
                XmlElement eleSpanChildTasteOrgPrice = doc.CreateElement("span");
                eleSpanChildTasteOrgPrice.SetAttribute("formatstring", "F" + orgpriceRound.ToString());
                if (cbxFoodOrgPrice.Checked)
                {
                    eleSpanChildTasteOrgPrice.SetAttribute("style", "font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    eleSpanChildTasteOrgPrice.SetAttribute("style", "display:none;font-size:" + detail + ";text-align:right;width:" + priceSpanWidth.ToString() + ";");  //设置属性
                }
                eleSpanChildTasteOrgPrice.InnerText = "{print.addrange}";
                diChildTaste.AppendChild(spChildTasteMall);
                eleSpanChildMarts.AppendChild(eleSpanChildTasteNum);
                eleSpanChildMarts.AppendChild(eleSpanChildTastePrice);
                eleSpanChildMarts.AppendChild(eleSpanChildTasteOrgPrice);
                eleChildTasteMall.AppendChild(diChildTaste);
                eleChildTasteMall.AppendChild(eleSpanChildMarts);
                ulChildTastes.AppendChild(eleChildTasteMall);
                eleChild5.AppendChild(diChild5);
                eleChild5.AppendChild(ulChildTastes);

                //子菜完成
                ulParentMalls.AppendChild(eleChildMall);
                ulParentMalls.AppendChild(eleChild4);
                ulParentMalls.AppendChild(eleChild5);
                eleChilds.AppendChild(ulParentMalls);

                eleDetailPropertys.AppendChild(eleMains);
                eleDetailPropertys.AppendChild(eleMains2);
                eleDetailPropertys.AppendChild(eleMains3);
                eleDetailPropertys.AppendChild(eleChilds);
                root.AppendChild(eleDetailPropertys);
                #endregion

                // The call sequence and call number rows come after the detail list and use the
                // same hide-or-show pattern as the header rows.
                string hcflow_id = GetFontStr(Utils.ToStringEx(cmbhcflow_id.SelectedItem));
                XmlElement elehcflow_id = doc.CreateElement("row");
                elehcflow_id.SetAttribute("id", "hcflow_id");
                XmlElement rahcflow_id = doc.CreateElement("p");
                XmlElement spHcflowId = doc.CreateElement("span");
                if (cbxhcflow_id.Checked)
                {
                    spHcflowId.SetAttribute("style", "font-size:" + hcflow_id + ";");  //设置属性
                }
                else
                {
                    elehcflow_id.SetAttribute("display", "none");
                    spHcflowId.SetAttribute("style", "display:none;font-size:" + hcflow_id + ";");  //设置属性
                }
                spHcflowId.InnerText = txthcflow_id.Text + ":"; //呼叫序号
                rahcflow_id.AppendChild(spHcflowId);
                elehcflow_id.AppendChild(rahcflow_id);
                root.AppendChild(elehcflow_id);


                string hc_no = GetFontStr(Utils.ToStringEx(cmbhc_no.SelectedItem));
                XmlElement elehc_no = doc.CreateElement("row");
                elehc_no.SetAttribute("id", "hc_no");
                XmlElement rahc_no = doc.CreateElement("p");
                XmlElement sphc_no = doc.CreateElement("span");
                if (cbxhc_no.Checked)
                {
                    sphc_no.SetAttribute("style", "font-size:" + hc_no + ";");  //设置属性
                }
                else
                {
                    elehc_no.SetAttribute("display", "none");
                    sphc_no.SetAttribute("style", "display:none;font-size:" + hc_no + ";");  //设置属性
                }
                sphc_no.InnerText = txthc_no.Text + ":"; //呼叫号
                rahc_no.AppendChild(sphc_no);
                elehc_no.AppendChild(rahc_no);
                root.AppendChild(elehc_no);

                //分割线下
                XmlElement eleSeparateEnd = doc.CreateElement("row");
                eleSeparateEnd.SetAttribute("id", "separateEnd");
                XmlElement raSparateEnd = doc.CreateElement("p");
                XmlElement spSparateEnd = doc.CreateElement("span");
                spSparateEnd.SetAttribute("style", "font-size:small;repeat:repeat-x;width:" + Utils.ToStringEx(upLineCount.Value) + ";");  //设置属性
                spSparateEnd.InnerText = "-";
                raSparateEnd.AppendChild(spSparateEnd);
                eleSeparateEnd.AppendChild(raSparateEnd);
                root.AppendChild(eleSeparateEnd);

                // The totals row uses its own decimal settings from cmbQntyAmt and cmbAmt, with
                // the same width tables as the detail lines. Quantity decimals of 0, 1 and 2 give
                // widths 2, 4 and 5, and anything else gives 2. Amount decimals of 0, 1 and 2 give
                // 3, 5 and 6, and anything else gives 6. All three total spans take their font
                // size from cmbBottom, which the print time row also uses.
                string total = GetFontStr(Utils.ToStringEx(cmbBottom.SelectedItem));
                int sumQtyRound = GetRound(cmbQntyAmt); //合计里面数量的round
                int sumQtySpanWidth = 0;
                switch (sumQtyRound)
                {
                    case 0:
                        sumQtySpanWidth = 2;
                        break;
                    case 1:
                        sumQtySpanWidth = 4;
                        break;
                    case 2:
                        sumQtySpanWidth = 5;
                        break;
                    default:
                        sumQtySpanWidth = 2;
                        break;
                }
                int sumPriceRound = GetRound(cmbAmt);//合计里面价格的round
                int sumPriceSpanWidth = 2;
                switch (sumPriceRound)
                {
                    case 0:
                        sumPriceSpanWidth = 3;
                        break;
                    case 1:
                        sumPriceSpanWidth = 5;
                        break;
                    case 2:
                        sumPriceSpanWidth = 6;
                        break;
                    default:
                        sumPriceSpanWidth = 6;
                        break;
                }

                XmlElement eleBottomTotal = doc.CreateElement("row");
                eleBottomTotal.SetAttribute("id", "bottom-total");
                XmlElement raBottomTotal = doc.CreateElement("p");
                XmlElement spBottomTotal1 = doc.CreateElement("span");
                XmlElement spBottomTotal2 = doc.CreateElement("span");
                XmlElement spBottomTotal3 = doc.CreateElement("span");
                // The label span always carries a showcondition naming the quantity and price
                // flags joined by a bar. It is set whatever the checkboxes say.
                spBottomTotal1.SetAttribute("showcondition", "print.altQty|print.altPri");
                // The two checkboxes give four cases. Both cleared hides the whole row and all
                // three spans. Count only shows the label and the right-aligned quantity and hides
                // the amount. Price only shows the label and the amount and hides the quantity.
                // Both checked shows all three, with the quantity centered between the label and
                // the amount.
                if (cbxSumCount.Checked == false && cbxSumPrice.Checked == false)
                {
                    eleBottomTotal.SetAttribute("display", "none");
                    spBottomTotal1.SetAttribute("style", "display:none;font-size:" + total + ";text-align:left;width:*;");  //设置属性
                    spBottomTotal2.SetAttribute("style", "display:none;font-size:" + total + ";text-align:right;center:" + sumQtySpanWidth.ToString() + ";");  //设置属性
                    spBottomTotal3.SetAttribute("style", "display:none;font-size:" + total + ";text-align:right;width:" + sumPriceSpanWidth.ToString() + ";");  //设置属性
                }
                else if (cbxSumCount.Checked == true && cbxSumPrice.Checked == false)
                {
                    spBottomTotal1.SetAttribute("style", "font-size:" + total + ";text-align:left;width:*;");  //设置属性
                    spBottomTotal2.SetAttribute("style", "font-size:" + total + ";text-align:right;width:" + sumQtySpanWidth.ToString() + ";");  //设置属性
                    spBottomTotal3.SetAttribute("style", "display:none;font-size:" + total + ";text-align:right;width:" + sumPriceSpanWidth.ToString() + ";");  //设置属性
                }
                else if (cbxSumCount.Checked == false && cbxSumPrice.Checked == true)
                {
                    spBottomTotal1.SetAttribute("style", "font-size:" + total + ";text-align:left;width:*;");  //设置属性
                    spBottomTotal2.SetAttribute("style", "display:none;font-size:" + total + ";text-align:center;width:" + sumQtySpanWidth.ToString() + ";");  //设置属性
                    spBottomTotal3.SetAttribute("style", "font-size:" + total + ";text-align:right;width:" + sumPriceSpanWidth.ToString() + ";");  //设置属性
                }
                else
                {
                    spBottomTotal1.SetAttribute("style", "font-size:" + total + ";text-align:left;width:*;");  //设置属性
                    spBottomTotal2.SetAttribute("style", "font-size:" + total + ";text-align:center;width:" + sumQtySpanWidth.ToString() + ";");  //设置属性
                    spBottomTotal3.SetAttribute("style", "font-size:" + total + ";text-align:right;width:" + sumPriceSpanWidth.ToString() + ";");  //设置属性
                }
                // The format strings are set after the branches, so they apply in all four cases;
                // a sum quantity of 0 and an amount of 2 give F0 and F2.
                spBottomTotal2.SetAttribute("formatstring", "F" + sumQtyRound.ToString());
                spBottomTotal3.SetAttribute("formatstring", "F" + sumPriceRound.ToString());
                spBottomTotal1.InnerText = "合计:";
                spBottomTotal2.InnerText = "{print.amtQty}";
                spBottomTotal3.InnerText = "{print.amtPri}";
                raBottomTotal.AppendChild(spBottomTotal1);
                raBottomTotal.AppendChild(spBottomTotal2);
                raBottomTotal.AppendChild(spBottomTotal3);
                eleBottomTotal.AppendChild(raBottomTotal);
                root.AppendChild(eleBottomTotal);

                // The print time row uses a fixed label rather than a textbox value, and its
                // visibility follows cbxDate.
                XmlElement eleBottomTime = doc.CreateElement("row");
                eleBottomTime.SetAttribute("id", "bottom-time");
                XmlElement raBottmTime = doc.CreateElement("p");
                XmlElement spBottomTime = doc.CreateElement("span");
                if (cbxDate.Checked)
                {
                    spBottomTime.SetAttribute("style", "font-size:" + total + ";");  //设置属性
                }
                else
                {
                    eleBottomTime.SetAttribute("display", "none");
                    spBottomTime.SetAttribute("style", "display:none;font-size:" + total + ";");  //设置属性
                }
                spBottomTime.InnerText = "打印时间:";
                raBottmTime.AppendChild(spBottomTime);
                eleBottomTime.AppendChild(raBottmTime);
                root.AppendChild(eleBottomTime);
                // The root is appended last, after the declaration, and the whole tree is written
                // in one Save call to the path built above. The file is saved before the database
                // call, so if the database step fails or throws, the new XML file is already on
                // disk even though the record was not saved.
                doc.AppendChild(root);
                doc.Save(file);

                #region  保存数据库
                // The record is keyed by the software id and the format code as typed, while the
                // name is trimmed. The template text is the document's InnerXml passed through
                // IOEDString.Request with a fixed second argument. That returned string, not the
                // raw XML, is what goes into print_text.
                BizResult result = new BizResult();
                BizCookroomManage bll = new BizCookroomManage();
                bi_printinfoParam info = new bi_printinfoParam();
                info.softid = SysParam.softId;
                info.print_no = txtPrintNo.Text;
                info.print_name = txtPrintName.Text.Trim();
                string doc1 = Utils.ToStringEx(doc.InnerXml);
                string feword = "YOUR_TEMPLATE_KEY";
                string cipherText = IOEDString.Request(doc1, feword);
                string sheettype = Utils.ToStringEx(cmbSheetType.SelectedItem);
                info.print_text = cipherText;
                // print_type comes from the paper item lowercased with mm removed, so 80MM and
                // 80mm both become 80. print_len is the line count converted to an int, for
                // example 48.
                info.print_type = p.ToLower().Replace("mm", "");
                info.print_len = Utils.ToIntEx(s);
                // GetPrintStyle maps the sheet type text to the stored style code. print_status is
                // 01 when cbxIsUse is checked and 00 otherwise.
                info.print_style = GetPrintStyle(sheettype);
                info.print_status = cbxIsUse.Checked ? "01" : "00";
                // The item grouping, name line-feed, child detail, table number, real name and
                // separate method and taste flags are copied directly from their checkboxes. The
                // same values are copied again into the driver model below.
                info.ItemGroup = chkItemGroup.Checked;
                info.ItemNameNoLineFeed = chkitemNameNoLinefeed.Checked;//增加是否合并名称参数
                info.PrintDetail = chkprintdetail.Checked;//子菜打印参数
                info.KCOrdertablet_no = chkKCOrderPrinttablet_no.Checked;
                info.KCOrderPrintRealDrName = chkKCOrderPrintRealdrName.Checked;
                info.PrintBealoneoper = chkprintBeAloneOper.Checked;//独立做法打印和独立口味打印
                // Cookroom_rule is set only when the rule combo index is above 0, and the stored
                // value is the index plus one, so index 2 stores 3. An index of 0, or no selection
                // at -1, leaves the property as the new object had it.
                if (cmbPrintRule.SelectedIndex > 0)
                    info.Cookroom_rule = Utils.ToStringEx(cmbPrintRule.SelectedIndex + 1);//出票规则
                result = bll.SavePrintStyle(info);
                string msg = "";
                // On success, the form sets isLoad and isSuccess and stores the saved code in
                // print_no. It then reruns DoQuery with isSelect cleared and sets isSelect again
                // afterwards. Finally, the sheet type combo is disabled.
                if (result.bResult)
                {
                    isLoad = isSuccess = true;
                    msg = "保存成功";
                    isSelect = false;
                    print_no = info.print_no;
                    DoQuery();
                    isSelect = true;
                    cmbSheetType.Enabled = false;
                    
                    // The driver helper receives the plain XML in doc1, not the print_text value.
                    // It also receives the same settings sent to the database and the branch
                    // number. Set is keyed by print_no, so saving the same code again passes a new
                    // model under the same key.
                    CookPrintModel cpm = new CookPrintModel();
                    cpm.softid = SysParam.softId;
                    cpm.branch_jg = SysParam.BranchNo;
                    cpm.print_no = info.print_no;
                    cpm.print_text = doc1;
                    cpm.temp_type = Utils.ToIntEx(info.print_type);
                    cpm.temp_len = info.print_len.Value;
                    cpm.print_style = info.print_style;
                    cpm.ItemGroup = info.ItemGroup;
                    cpm.isPrintDetail = info.PrintDetail;
                    cpm.ItemNameNoLineFeed = info.ItemNameNoLineFeed;
                    cpm.kcordertablet_no=info.KCOrdertablet_no;
                    cpm.serverManPrintBeAloneOper = info.PrintBealoneoper;
                    cpm.KCOrderPrintRealDrName = info.KCOrderPrintRealDrName;
                    CookDrivePrintHelper.Set(info.print_no, cpm);                    
                }
                else
                {
                    msg = result.errMsg;
                }
                // A single message box reports either the success text or the business layer's
                // errMsg. On failure, no form state changes and the driver helper is not called.
                MessageBoxEx.Show(this, msg);
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including file, XML or database errors, is logged and shown to the
                // operator.
                Log.WriteLog(this.GetType(), ex);
                // The operator sees the fixed prefix followed by the exception message. Work done
                // before the failure, such as a saved XML file, stays in place.
                MessageBoxEx.Show(this, "保存失败:" + ex.Message);
            }

        }
    }
}
