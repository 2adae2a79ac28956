/*
 * Builds and prints a shift-handover slip (交班单) from a PrintDealOffNew record. Each line of text
 * is measured against the configured printer's page width, turned into print items through the
 * DrawItem overloads, and collected in one list that is handed to NewDrivePrinter at the end.
 * Sections run in a fixed order: header, shift details, sales and payment totals, member top-ups,
 * repayments, deposits, amounts due, item/category and salesperson tables, and signatures, most
 * separated by a rule of '='. Every amount goes through one of two masking regimes chosen by
 * SysPara.softid, and a masked amount is replaced by "******". The method writes back to
 * data.dealNo and data.DZisNotPrintAmt, and reports failure through its return value and errMsg.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizDeal
    {
        #region 交班单
        /// <summary>
        /// 打印交班单
        /// </summary>
        /// <param name="data">交班数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否打印成功</returns>
        public bool PrintDeal(PrintDealOffNew data, ref string errMsg)
        {
            // flag is set only from np.result after the printer run. An exception anywhere inside
            // the try block skips that assignment, so the method returns false.
            bool flag = false;
            try
            {
                #region 数据及样式准备
                // lineheight is passed by ref into every DrawItem call and reset just before each
                // one. The code below sets it to 0 for a fresh line, to x_width or x_width +
                // k_width for the second and third table columns, and to a measured prefix width
                // for continuation lines, so it carries the horizontal start of the item being
                // drawn. leftWidth is threaded through every call by ref and is not assigned
                // anywhere else in this method.
                float lineheight = 0;
                float leftWidth = 0;

                // Text is measured on a Graphics built from the bmp field at 300 DPI with PageUnit
                // set to Pixel. Every width compared against pagewidth below is therefore in
                // pixels at that resolution, and changing either setting moves all of the overflow
                // decisions.
                bmp.SetResolution(300, 300);
                Graphics graph = Graphics.FromImage(bmp);
                graph.PageUnit = GraphicsUnit.Pixel;


                // printItems collects every text line, rule and table cell. The order of the Add
                // and AddRange calls below is the order of the items in the list given to
                // NewDrivePrinter, so moving a block moves its section on the slip.
                List<PrintItemBase> printItems = new List<PrintItemBase>();


                // ptm is given a fresh NewPrintTmplate before almost every DrawItem call, so
                // alignment, wrap and PrintName settings from one line do not carry into the next.
                // The long-name splitting blocks in the tables are the exception: they reuse one
                // instance across continuation rows and toggle IsWrap on it.
                NewPrintTmplate ptm;

                // pagewidth is the width reported for the printer named in the print setup. The
                // overflow checks, the '=' rule and every table column width below are derived
                // from it.
                string printerName = SysPara.Instance.setupPrintSet.PrinterName;
                float pagewidth = PrinterHelper.PageWidthF(printerName);

                //大标题区域
                Font fnt = new Font("宋体", 12f, FontStyle.Bold);

                //售货区，付款区 
                Font fntText = new Font("宋体", 8.8f, FontStyle.Bold);
                
                
                #endregion
                // The default fonts are created first and passed by ref so that GetFontStyle can
                // replace them. Everything below uses whichever fnt and fntText it leaves: fnt for
                // the branch and title lines, and fntText for all other text, rules and table
                // cells.
                GetFontStyle(ref fnt, ref fntText);
                

                StringFormat sformat = StringFormat.GenericTypographic;
                sformat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                // str holds the text of the line being built, and drawString holds a formatted or
                // masked amount that is spliced into it. drawFooter, built next from '='
                // characters fitted by SplitString to pagewidth plus one extra '=', is the
                // separator reused for every section break.
                string str = string.Empty;
                string drawString = string.Empty;
                //横线
                string drawFooter = PrinterHelper.SplitString(graph, fntText, "=", pagewidth) + "=";

                // DZisNotPrintAmt is overwritten with true before anything reads it, so any value
                // the caller set is discarded. For softid 126993 or 130813 it is then cleared only
                // when operId is not "1001" and the lower-cased sGrant contains "bt". In the
                // softid branches below, true shows the figure and false prints "******". For
                // example, operId "2005" with grant "ABT" gives false, so those amounts are
                // masked, while operId "1001" keeps true whatever the grant.
                data.DZisNotPrintAmt = true;
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if ((SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bt")))
                    {
                        data.DZisNotPrintAmt = false;
                    }
                }
                // When IsPrintSoftName is set, the first line is the branch name from
                // BizBranchInfo followed by the branch number in brackets. It is centred in the
                // large font and wraps if it is wider than the page.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)//是否打印软件名称
                {
                    str = BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "[" + SysPara.BranchNo + "]";
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Center;
                        ptm.font = fnt;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }
                }

                // The title is chosen here. An empty or whitespace dealNo is filled from
                // SysPara.DealNo and the title stays "交班单"; a dealNo already present gives
                // "重打交班单"; isPrePrint overrides both with "预打交班单". Because data.dealNo is written
                // back, the 当班号 line and GetSaleSumTotal below receive the filled value, and the
                // caller's object keeps it afterwards.
                str = "交班单";
                if (string.IsNullOrWhiteSpace(data.dealNo))
                {
                    data.dealNo = SysPara.DealNo;
                }
                else
                {
                    str = "重打交班单";
                }
                if (data.isPrePrint)//打印预交班
                {
                    str = "预打交班单";
                }
                // The title is centred in the large font, and lineheight is reset to 0 so it
                // starts from the left edge like the branch line.
                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.Alignment = Alignment.Center;
                ptm.font = fnt;
                ptm.Color = Color.Black;
                lineheight = 0;
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));


                lineheight = 0;
                // A full-width '=' rule separates the title from the shift details. The same
                // DrawItem overload with drawFooter and ContentAlignment.TopLeft draws every
                // section break that follows.
                printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                // The label 当班号 goes into PrintName and the deal number is passed as the text, so
                // DrawItem receives the label and the value separately. Most labelled amounts
                // below follow the same pattern, with the value held in str.
                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.PrintName = "当班号";
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                lineheight = 0;
                printItems.AddRange(DrawItem(graph, ptm, data.dealNo, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                // The cashier and terminal line is converted to traditional characters when
                // IsTraditional is set, and then measured in fntText. If its pixel width is
                // greater than pagewidth, it is split into a cashier line and a 机号 line; otherwise
                // it is printed on one line.
                str = "收银员:" + SysPara.operName + "[" + SysPara.operId + "]  机号:" + SysPara.Jh;

                if (data.IsTraditional)
                {
                    str = Utils.ToTraditionalChinese(str);
                }
                float str_pix = PrinterHelper.GetPx(graph, str, fntText);
                if (str_pix > pagewidth)
                {
                    str = "收银员:" + SysPara.operName + "[" + SysPara.operId + "]";
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    // The 机号 line starts at the measured width of one "收" plus one pixel, which
                    // indents it by about one character under the cashier line above.
                    lineheight = PrinterHelper.GetPx(graph, "收", fntText) + 1;
                    str = "机号:" + SysPara.Jh;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                }
                else
                {


                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    str = "收银员:" + SysPara.operName + "[" + SysPara.operId + "]  机号:" + SysPara.Jh;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                }



                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                // lineheight is reset to 0 so the start date begins at the left margin; the end
                // date below is aligned against this line.
                lineheight = 0;
                // The format uses HH, a 24-hour clock, so morning and evening times print
                // distinctly, e.g. 2:05 PM prints as 14:05:00.
                str = "当班从:" + UtilityHandler.ToStrForMat(data.beginDate, "yyyy-MM-dd HH:mm:ss");
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                str = "当班";
                if (data.IsTraditional)
                {
                    str = Utils.ToTraditionalChinese(str);
                }
                // The 至: line is offset by the width of "当班" (converted when IsTraditional is set)
                // plus one pixel, so it starts where "从:" starts on the line above and the two
                // dates line up. For example, if "当班" measures 60 px, "至:" is drawn from x = 61.
                lineheight = PrinterHelper.GetPx(graph, str, fntText)+1;
                str = "至:" + UtilityHandler.ToStrForMat(data.endDate, "yyyy-MM-dd HH:mm:ss");
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                

                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                lineheight = 0;
                // orderSum is formatted straight into the text with string.Format. It has no
                // masking branch and is not passed through the traditional conversion.
                str = string.Format("开单张数:{0}", data.orderSum);
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.PrintName = "销售总数量";
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                lineheight = 0;
                // GetSaleSumTotal receives data.dealNo after the fill above, so for a first print
                // it gets SysPara.DealNo. The string it returns is printed unmasked under the
                // label 销售总数量.
                str = GetSaleSumTotal(data.dealNo);
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                // The cash-box line appears only when work_amt is positive, so a zero or negative
                // value produces no line. The full text is converted first so that the width test
                // measures exactly what would be printed. If it overflows, the label goes on one
                // line and "(人民币)" with the amount goes on the next.
                if (data?.work_amt > 0)//当班钱箱金额
                {
                    str = "当班钱箱金额:(人民币)" + data?.work_amt.ToStringAmtEx(2);

                    if (data.IsTraditional)
                    {
                        str = Utils.ToTraditionalChinese(str);
                    }
                    str_pix = PrinterHelper.GetPx(graph, str, fntText);
                    if (str_pix > pagewidth)
                    {
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        str = "当班钱箱金额:";
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        str = "当班";
                        if (data.IsTraditional)
                        {
                            str = Utils.ToTraditionalChinese(str);
                        }
                        // The amount continuation is offset by the width of "当班", which lines it
                        // up with the text after that prefix on the label line. Unlike the date
                        // line, no extra pixel is added here.
                        lineheight = PrinterHelper.GetPx(graph, str, fntText);
                        str = "(人民币)" + data?.work_amt.ToStringAmtEx(2);
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }
                    else
                    {
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        str = "当班钱箱金额:(人民币)" + data?.work_amt.ToStringAmtEx(2);
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }
                    
                }


                lineheight = 0;
                // This rule opens the sales-total section, which runs through the payment methods
                // and the optional rounding, discount and return lines.
                printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));

                ptm = new NewPrintTmplate();
                // A negative returnAmt is the test used for returns throughout this method. It
                // adds "(含退货)" to this label, adds "含退货," to the 实收金额 text, and enables the 退货金额
                // section.
                ptm.PrintName = data.returnAmt < 0 ? "实销金额(含退货)" : "实销金额";
                ptm.IsWrap = true;
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;

                // This block shows the two masking regimes used for almost every amount. For
                // softid 126993 or 130813, only DZisNotPrintAmt decides, and isNotPrintAmt and
                // IsHideXJ are ignored. For any other softid, the figure is masked when
                // isNotPrintAmt or data.IsHideXJ is set. For example, softid 1 with IsHideXJ true
                // prints "******", while softid 126993 with DZisNotPrintAmt true prints paysum
                // through ToStringAmtEx(2).
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if(data.DZisNotPrintAmt)
                    {
                        str = data.paysum.ToStringAmtEx(2);
                    }
                    else
                    {
                        str = "******";
                    }
                }
                else
                {
                    if (data.isNotPrintAmt || data.IsHideXJ)
                        str = "******";
                    else
                        str = data.paysum.ToStringAmtEx(2);
                }


                lineheight = 0;
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                // The received-amount section is optional. hth inserts "含退货," into the label when
                // returnAmt is negative, and the amount is masked under the same rules as 实销金额
                // before it is spliced into the text.
                if (data.IsPrintSSPrice)///是否打印实收金额
                {
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));

                    //实际金额不含抹零
                    string hth = data.returnAmt < 0 ? "含退货," : "";

                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            drawString = data.ssAmt.ToStringAmtEx(2);
                        }
                        else
                        {
                            drawString = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt || data.IsHideXJ)
                            drawString = "******";
                        else
                            drawString = data.ssAmt.ToStringAmtEx(2);
                    }
                    str = "实收金额(" + hth + "不含抹零金额):" + drawString;

                    if (data.IsTraditional)
                    {
                        str = Utils.ToTraditionalChinese(str);
                    }

                    // The width test adds 25 pixels of slack, so a line that nearly fills the page
                    // is also split. For example, with pagewidth 560 and text measuring 540, 565 >
                    // 560 sends it to the two-line form. The text is converted before measuring,
                    // so traditional glyph widths are counted.
                    str_pix = PrinterHelper.GetPx(graph, str, fntText) + 25;
                    if (str_pix > pagewidth)
                    {
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        str = "实收金额(" + hth + "不含抹零";
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        // The continuation line is offset by the width of "实收金额(" + hth + "不".
                        // Since the first line ends "不含抹零", the second line, which starts "金额):",
                        // begins under the "含" of the first line and is followed by the masked or
                        // formatted amount.
                        str = "实收金额(" + hth + "不";
                        if (data.IsTraditional)
                        {
                            str = Utils.ToTraditionalChinese(str);
                        }
                        lineheight = PrinterHelper.GetPx(graph, str, fntText);
                        str = "金额):" + drawString;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }
                    else
                    {
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        str = "实收金额(" + hth + "不含抹零金额):" + drawString;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }
                    
                }


                // Each payment summary gets its own line. sheet_type "31" switches the wording to
                // "pay_name退货支付:"; any other value, including null, gives "pay_name支付:". A null or
                // empty dealpaysums prints nothing.
                if (data.dealpaysums?.Count > 0)//多种付款方式
                {
                    foreach (var item in data.dealpaysums)
                    {
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            // && binds tighter than ||, so a line is masked in either of two
                            // cases. The first is DZisNotPrintAmt false with pay_way "100". The
                            // second is IsDealOffShowVpay false with pay_way "502", whatever
                            // DZisNotPrintAmt is. For example, DZisNotPrintAmt true and
                            // IsDealOffShowVpay false masks a "502" line but shows a "100" line.
                            if (!data.DZisNotPrintAmt && item.pay_way == "100" || ((!data.IsDealOffShowVpay && item.pay_way == "502")))
                            {
                                drawString = "******";
                            }
                            else
                                drawString = item.paysum.ToStringAmtEx(2);
                        }
                        else
                        {

                            // Outside those softids, isNotPrintAmt masks every payment line,
                            // IsHideXJ masks only pay_way "100", and a false IsDealOffShowVpay
                            // masks only pay_way "502".
                            if (data.isNotPrintAmt || (data.IsHideXJ && item.pay_way == "100") || ((!data.IsDealOffShowVpay && item.pay_way == "502")))
                                drawString = "******";
                            else
                                drawString = item.paysum.ToStringAmtEx(2);
                        }

                        if (item.sheet_type == "31")
                        {
                            str = item.pay_name + "退货支付:" + drawString;
                        }
                        else
                        {
                            str = item.pay_name + "支付:" + drawString;
                        }

                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }
                }


                // The rounding-off section prints for any nonzero mlAmt, positive or negative,
                // after its own rule. In the general regime its hide test reads IsHideXJ from
                // SysPara.Instance.setupPrintPageSet rather than from data.IsHideXJ.
                if (data.mlAmt != 0) //付款抹零金额
                {
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            str = data.mlAmt.ToStringAmtEx(2);
                        }
                        else
                        {
                            str = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            str = "******";
                        else
                            str = data.mlAmt.ToStringAmtEx(2);
                    }

                    
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.PrintName = "付款抹零金额";
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                }

                // The discount section needs both a positive yhAmt and IsPrintZRPrice, so a zero
                // or negative discount prints nothing even when the flag is set.
                if (data.yhAmt > 0 && data.IsPrintZRPrice)//打印折让
                {
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));

                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            str = data.yhAmt.ToStringAmtEx(2);
                        }
                        else
                        {
                            str = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt || data.IsHideXJ)
                            str = "******";
                        else
                            str = data.yhAmt.ToStringAmtEx(2);
                    }

                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.PrintName = "折让金额";
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                }

                // The returns section prints only for a negative returnAmt, and that negative
                // value is what is formatted. As with rounding-off, the general-regime hide test
                // reads IsHideXJ from the print-page setup in SysPara.
                if (data.returnAmt < 0)//打印退货
                {
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            str = data.returnAmt.ToStringAmtEx(2);
                        }
                        else
                        {
                            str = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            str = "******";
                        else
                            str = data.returnAmt.ToStringAmtEx(2);
                    }

                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.PrintName = "退货金额";
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                }

                // The member block is skipped entirely when IsPrintVipDealOff is false. Otherwise
                // it prints top-up statistics (count, 充值总金额, 赠送金额) and optional per-method top-up
                // lines, then a rule and the points-redemption extra-amount statistics with
                // optional detail lines. In the general regime these totals are masked only by
                // isNotPrintAmt; IsHideXJ is not checked for them.
                if (data.IsPrintVipDealOff)//打印会员卡充值统计信息
                {

                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));

                    str = "前台会员卡充值统计";
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                    // vipSum is formatted with ToStringEx(false) as a count and has no masking
                    // branch. The same applies to addAmtSum in the redemption statistics below.
                    str = data.vipSum.ToStringEx(false);
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.PrintName = "充值笔数";
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));


                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            str = data.vipFullAmt.ToStringAmtEx(2);
                        }
                        else
                        {
                            str = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt)
                            str = "******";
                        else
                            str = data.vipFullAmt.ToStringAmtEx(2);
                    }
                    
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.PrintName = "充值总金额";
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));


                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            str = data.giveAmt.ToStringAmtEx(2);
                        }
                        else
                        {
                        str = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt)
                            str = "******";
                        else
                            str = data.giveAmt.ToStringAmtEx(2);
                    }
                    
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.PrintName = "赠送金额";
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    // Top-up detail lines appear only when flowlist has entries. Each line reads
                    // pay_name + "充值:" followed by spare_cash, converted with Utils.ToDecimal and
                    // formatted with Utils.ToStringAmtEx.
                    if (data.flowlist?.Count > 0)
                    {
                        lineheight = 0;
                        printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                        str = "会员卡充值明细";
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));//打印组标    

                        drawString = "";
                        foreach (var vipflow in data.flowlist)
                        {
                            str = vipflow.pay_name + "充值:";
                            // In the softid regime, only pay_way "100" rows are masked, and only
                            // when DZisNotPrintAmt is false; other payment methods always show. In
                            // the general regime, isNotPrintAmt masks every row and IsHideXJ masks
                            // only "100" rows.
                            if (SysPara.softid == 126993 || SysPara.softid == 130813)
                            {
                                if (vipflow.pay_way == "100" && !data.DZisNotPrintAmt)
                                {
                                    drawString = "******";
                                }
                                else
                                drawString = Utils.ToStringAmtEx(Utils.ToDecimal(vipflow.spare_cash));
                            }
                            else
                            {
                                if (data.isNotPrintAmt || (data.IsHideXJ && vipflow.pay_way == "100"))
                                    drawString = "******";
                                else
                                    drawString = Utils.ToStringAmtEx(Utils.ToDecimal(vipflow.spare_cash));
                            }
                            str += drawString;
                            ptm = new NewPrintTmplate();
                            ptm.IsWrap = true;
                            ptm.Alignment = Alignment.Left;
                            ptm.font = fntText;
                            ptm.Color = Color.Black;
                            lineheight = 0;
                            printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                        }

                    }
                    // The rule and the 积分兑换另加金额统计 heading print whenever the member block runs,
                    // even when the redemption count and amount are zero.
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                    
                    str = "积分兑换另加金额统计";
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    
                    str = data.addAmtSum.ToStringEx(false);
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.PrintName = "另加金额兑换笔数";
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            str = data.vipAddAmt.ToStringAmtEx(2);
                        }
                        else
                        {
                            str = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt)
                            str = "******";
                        else
                            str = data.vipAddAmt.ToStringAmtEx(2);
                    }
                    
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.PrintName = "礼品另加总金额";
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    // The extra-amount detail lines follow the top-up detail logic: they print
                    // only for a non-empty addlist, each reads pay_name + ":" with its amount, and
                    // they use the same per-pay_way masking. drawString is reset at the top of
                    // each pass.
                    if (data.addlist?.Count > 0)
                    {
                        lineheight = 0;
                        printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                        str = "另加金额明细";
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));//打印组标    
                        foreach (var vipAdd in data.addlist)
                        {
                            drawString = "";
                            str = vipAdd.pay_name + ":";
                            if (SysPara.softid == 126993 || SysPara.softid == 130813)
                            {
                                if (vipAdd.pay_way == "100" && !data.DZisNotPrintAmt)
                                {
                                    drawString = "******";
                                }
                                else
                                {
                                    drawString = Utils.ToStringAmtEx(Utils.ToDecimal(vipAdd.spare_cash));
                                }
                            }
                            else
                            {
                                if (data.isNotPrintAmt || (data.IsHideXJ && vipAdd.pay_way == "100"))
                                    drawString = "******";
                                else
                                    drawString = Utils.ToStringAmtEx(Utils.ToDecimal(vipAdd.spare_cash));
                            }
                            str += drawString;
                            ptm = new NewPrintTmplate();
                            ptm.IsWrap = true;
                            ptm.Alignment = Alignment.Left;
                            ptm.font = fntText;
                            ptm.Color = Color.Black;
                            lineheight = 0;
                            printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                        }

                    }
                }

                //打印会员免还款统计
                if (data?.vippay?.Count > 0 || data?.vipnopay?.Count > 0)
                {
                    // One rule is shared by the repayment and waiver lists and is drawn only when
                    // at least one of them has entries, so an empty pair adds nothing to the slip.
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                }
                // Each repayment prints as pay_name + "还款:" and the amount from spare_cash, masked
                // per pay_way by the same rules as the top-up details.
                if (data?.vippay?.Count > 0)
                {
                    drawString = "";
                    foreach (var vippay in data.vippay)
                    {
                        str = vippay.pay_name + "还款:";
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            if (vippay.pay_way == "100" && !data.DZisNotPrintAmt)
                            {
                                drawString = "******";
                            }
                            else
                                drawString = Utils.ToStringAmtEx(Utils.ToDecimal(vippay.spare_cash));
                        }
                        else
                        {
                            if (data.isNotPrintAmt || (data.IsHideXJ && vippay.pay_way == "100"))
                                drawString = "******";
                            else
                                drawString = Utils.ToStringAmtEx(Utils.ToDecimal(vippay.spare_cash));
                        }
                        str += drawString;
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }


                }
                // Each waiver entry is printed under the fixed label 免付金额 without its pay_name.
                // Several entries therefore produce lines with the same label, each showing its
                // own spare_cash amount or "******".
                if (data?.vipnopay?.Count > 0)
                {
                    foreach (var v in data.vipnopay)
                    {
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            if (v.pay_way == "100" && !data.DZisNotPrintAmt)
                            {
                                str = "******";
                            }
                            else
                            str = Utils.ToStringAmtEx(Utils.ToDecimal(v.spare_cash));
                        }
                        else
                        {
                            if (data.isNotPrintAmt || (data.IsHideXJ && v.pay_way == "100"))
                                str = "******";
                            else
                                str = Utils.ToStringAmtEx(Utils.ToDecimal(v.spare_cash));
                        }
                        ptm = new NewPrintTmplate();
                        ptm.IsWrap = true;
                        ptm.PrintName = "免付金额";
                        ptm.Alignment = Alignment.Left;
                        ptm.font = fntText;
                        ptm.Color = Color.Black;
                        lineheight = 0;
                        printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                    }
                }



                //订金
                if (data.isShowOrderGoods)
                {
                    // Deposit lines are printed only when isShowOrderGoods is set. Within tList,
                    // entries whose pay_amt converts to zero or less are skipped, and each
                    // remaining entry uses its pay_name as the label.
                    if (data.tList?.Count > 0)
                    {
                        lineheight = 0;
                        printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                        foreach (var o in data.tList)
                        {
                            if (Utils.ToDecimal(o.pay_amt) > 0)
                            {
                                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                                {
                                    if (o.pay_way == "100" && !data.DZisNotPrintAmt)
                                    {
                                        str = "******";
                                    }
                                    else
                                        str = Utils.ToStringAmtEx(Utils.ToDecimal(o.pay_amt));
                                }
                                else
                                {

                                    if (data.isNotPrintAmt || (data.IsHideXJ && o.pay_way == "100"))
                                        str = "******";
                                    else
                                        str = Utils.ToStringAmtEx(Utils.ToDecimal(o.pay_amt));

                                }
                                ptm = new NewPrintTmplate();
                                ptm.IsWrap = true;
                                ptm.PrintName = o.pay_name;
                                ptm.Alignment = Alignment.Left;
                                ptm.font = fntText;
                                ptm.Color = Color.Black;
                                lineheight = 0;
                                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                            }
                        }
                    }
                    // The deposit received and refunded lines each print when their value is
                    // nonzero, after one shared rule. They are masked only by isNotPrintAmt, with
                    // no softid branch and no IsHideXJ test, so DZisNotPrintAmt has no effect on
                    // them.
                    if (data.payorderAmt != null)
                    {
                        if (data.payorderAmt.RecAmt != 0 || data.payorderAmt.RefundAmt != 0)
                        {
                            lineheight = 0;
                            printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                        }
                        if (data.payorderAmt.RecAmt != 0)
                        {
                            if (data.isNotPrintAmt)
                            {
                                str = "******";
                            }
                            else
                                str = Utils.ToStringAmtEx(data.payorderAmt.RecAmt);
                            ptm = new NewPrintTmplate();
                            ptm.IsWrap = true;
                            ptm.PrintName = "本次收订金";
                            ptm.Alignment = Alignment.Left;
                            ptm.font = fntText;
                            ptm.Color = Color.Black;
                            lineheight = 0;
                            printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                        }
                        if (data.payorderAmt.RefundAmt != 0)
                        {
                            if (data.isNotPrintAmt)
                            {
                                str = "******";
                            }
                            else
                                str = Utils.ToStringAmtEx(data.payorderAmt.RefundAmt);
                            ptm = new NewPrintTmplate();
                            ptm.IsWrap = true;
                            ptm.PrintName = "本次退订金";
                            ptm.Alignment = Alignment.Left;
                            ptm.font = fntText;
                            ptm.Color = Color.Black;
                            lineheight = 0;
                            printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                        }

                    }

                }

                lineheight = 0;
                // The rule and the 实际应交金额 line (yjAmt) appear on every slip whatever the value,
                // masked by the same rules as 实销金额.
                printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                //实际应交金额
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (data.DZisNotPrintAmt)
                    {
                        str = data.yjAmt.ToStringAmtEx(2);
                    }
                    else
                    {
                        str = "******";
                    }
                }
                else
                {
                    if (data.isNotPrintAmt || data.IsHideXJ)
                        str = "******";
                    else
                        str = data.yjAmt.ToStringAmtEx(2);
                }
                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.PrintName = "实际应交金额";
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                lineheight = 0;
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                // 实际上交金额 prints only when Fact_amt is positive. In the general regime it is masked
                // only by isNotPrintAmt, not by IsHideXJ.
                if (data.Fact_amt > 0)//实际上交金额
                {
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));

                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (data.DZisNotPrintAmt)
                        {
                            str = data.Fact_amt.ToStringAmtEx(2);
                        }
                        else
                        {
                            str = "******";
                        }
                    }
                    else
                    {
                        if (data.isNotPrintAmt)
                            str = "******";
                        else
                            str = data.Fact_amt.ToStringAmtEx(2);
                    }
                    
                    ptm = new NewPrintTmplate();
                    ptm.IsWrap = true;
                    ptm.PrintName = "实际上交金额";
                    ptm.Alignment = Alignment.Left;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));
                }

                lineheight = 0;
                // The difference line Fact_amt - yjAmt always prints, even when the 实际上交金额 line
                // above was skipped. For example, yjAmt 1250.00 and Fact_amt 1200.00 give -50.00,
                // and Fact_amt 0 gives -1250.00.
                printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                //实交应交差额
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (data.DZisNotPrintAmt)
                    {
                        str = (data.Fact_amt - data.yjAmt).ToStringAmtEx(2);                       
                    }
                    else
                    {
                        str = "******";
                    }
                }
                else
                {
                    if (data.isNotPrintAmt || data.IsHideXJ)
                        str = "******";
                    else
                    str = (data.Fact_amt - data.yjAmt).ToStringAmtEx(2);
                }
                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.PrintName = "实交应交差额";
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                lineheight = 0;
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                // Only one table is printed. With both PrintCls and PrintItem set, the combined
                // table is built from totalPrintClsItem. Otherwise PrintItem alone uses
                // totalPrintItem, PrintCls alone uses totalPrintCls, and with neither flag set no
                // table is printed.
                if (data.PrintCls && data.PrintItem)//商品+分类
                {
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                    //打印会计报表_分类商品统计
                    lineheight = 0;
                    string name = "商品/分类";
                    string qty = "数量";
                    string amt = "金额";
                    // The name column takes half the page, and the rest is split 45% for quantity
                    // and 55% for amount. For example, with pagewidth 560, x_width is 280, k_width
                    // is 126 and j_width is 154. The quantity cell then starts at 280 with a
                    // right-edge argument of 406, and the amount cell runs from 406 to 560.
                    float x_width = pagewidth * 0.5f;
                    float k_width = (pagewidth - x_width) * 0.45f;
                    float j_width = (pagewidth - x_width) * 0.55f;

                    ptm = new NewPrintTmplate();
                    ptm.Alignment = Alignment.Left;
                    ptm.IsWrap = false;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = 0;
                    // In each header row the boolean argument is false for the name and quantity
                    // cells and true for the amount cell, the last cell in the row. The amount
                    // header also has IsWrap true while the first two do not.
                    printItems.Add(DrawItem(graph, ptm, false, name, pagewidth, x_width, ref lineheight, ref leftWidth));

                    ptm = new NewPrintTmplate();
                    ptm.Alignment = Alignment.Right;
                    ptm.IsWrap = false;
                    ptm.font = fntText;
                    ptm.Color = Color.Black;
                    lineheight = x_width;
                    printItems.Add(DrawItem(graph, ptm, false, qty, pagewidth - j_width , k_width, ref lineheight, ref leftWidth));

                    ptm = new NewPrintTmplate();
                    ptm.Alignment = Alignment.Right;
                    ptm.IsWrap = true;
                    ptm.font = fntText;
                    lineheight = x_width + k_width;
                    ptm.Color = Color.Black;
                    printItems.Add(DrawItem(graph, ptm, true, amt, pagewidth, k_width, ref lineheight, ref leftWidth));

                    if (data.totalPrintClsItem?.Count > 0)
                    {
                        // In the combined table, a row with ItemId 0 whose name is not "无码商品"
                        // restarts the numbering. Rows with a positive ItemId, or ItemId 0 named
                        // "无码商品", get a " n." prefix when IsPrintSort is set. For example, the
                        // sequence category A, item x, item y, category B, item z prints " 1.x", "
                        // 2.y" and then " 1.z".
                        int clsItemIndex = 1;
                        foreach (var detail in data.totalPrintClsItem)
                        {
                            ptm = new NewPrintTmplate();
                            ptm.Alignment = Alignment.Left;
                            if (detail.ItemId == 0 && detail.Name != "无码商品")
                            {
                                clsItemIndex = 1;
                            }
                            ptm.IsWrap = false;
                            ptm.Color = Color.Black;
                            ptm.font = fntText;
                            ptm.Width = x_width;
                            lineheight = 0;
                            string detailName = detail.Name;
                            if (data.IsPrintSort && (detail.ItemId > 0 || (detail.ItemId == 0 && detail.Name == "无码商品")))
                            {
                                detailName = " " + (clsItemIndex) + "." + detail.Name;
                            }
                            // A name narrower than x_width is drawn in the name column. A wider
                            // name is broken by SplitRow against the full page width. The first
                            // piece gets IsWrap when it alone still reaches x_width. Later pieces
                            // narrower than x_width stay in the column with the boolean false, and
                            // wider pieces span the page with splitRow.Count > 1, which is always
                            // true inside that loop. If SplitRow returns null or an empty list, no
                            // name is drawn, but quantity and amount still are.
                            float nameWidth = PrinterHelper.GetPx(graph, detailName, fntText);
                            if (nameWidth < x_width)
                            {
                                printItems.AddRange(DrawItem(graph, ptm, detailName, pagewidth, x_width, ref lineheight, ref leftWidth));
                            }
                            else
                            {
                                List<string> splitRow = PrinterHelper.SplitRow(graph, fntText, detailName, pagewidth, pagewidth);
                                string s = string.Empty;
                                if (splitRow?.Count > 0)
                                {
                                    ptm = new NewPrintTmplate();
                                    ptm.Alignment = Alignment.Left;
                                    ptm.IsWrap = false;
                                    ptm.Color = Color.Black;
                                    ptm.font = fntText;
                                    ptm.Width = x_width;
                                    lineheight = 0;
                                    s = splitRow[0];
                                    nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                    ptm.IsWrap = nameWidth >= x_width;
                                    PrintItemBase tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                    printItems.Add(tmpPrintItem);
                                    if (splitRow.Count > 1)
                                    {
                                        for (int p = 1; p < splitRow.Count; p++)
                                        {
                                            s = splitRow[p];
                                            nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                            if (nameWidth < x_width)
                                            {
                                                ptm.IsWrap = false;
                                                tmpPrintItem = DrawItem(graph, ptm, false, s, pagewidth, x_width, ref lineheight, ref leftWidth);
                                                printItems.Add(tmpPrintItem);
                                            }
                                            else
                                            {
                                                ptm.IsWrap = true;
                                                tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                                printItems.Add(tmpPrintItem);
                                            }
                                        }
                                    }
                                }
                            }


                            // The quantity and amount cells reuse the column offsets. lineheight
                            // is set to x_width and then to x_width + k_width, and the right-edge
                            // arguments are pagewidth - j_width and x_width + k_width + j_width,
                            // which equals pagewidth. The amount cell is the only one of the three
                            // with IsWrap set.
                            ptm = new NewPrintTmplate();
                            ptm.Alignment = Alignment.Right;
                            ptm.Color = Color.Black;
                            ptm.font = fntText;
                            ptm.IsWrap = false;
                            lineheight = x_width;

                            printItems.AddRange(DrawItem(graph, ptm, detail.Qty, pagewidth - j_width, k_width, ref lineheight, ref leftWidth));

                            ptm = new NewPrintTmplate();
                            ptm.Alignment = Alignment.Right;
                            ptm.Color = Color.Black;
                            ptm.font = fntText;
                            ptm.IsWrap = true;
                            lineheight = x_width + k_width;

                            printItems.AddRange(DrawItem(graph, ptm, detail.PayAmt, x_width + k_width + j_width, j_width, ref lineheight, ref leftWidth));

                            // The counter advances only after a numbered row has been drawn, so
                            // the first item after each category reset prints as 1.
                            if (data.IsPrintSort && (detail.ItemId > 0 || (detail.ItemId == 0 && detail.Name == "无码商品")))
                            {
                                clsItemIndex++;
                            }

                        }
                    }
                }
                else
                {
                    if (data.PrintItem)//商品
                    {
                        // The item-only table uses the same 50/45%/55% column layout as the
                        // combined table. Its header reads "商品", and its name header passes
                        // x_width rather than pagewidth as the first width argument.
                        lineheight = 0;
                        printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                        //打印会计报表_分类商品统计
                        lineheight = 0;
                        string name = "商品";
                        string qty = "数量";
                        string amt = "金额";
                        float x_width = pagewidth * 0.5f;
                        float k_width = (pagewidth - x_width) * 0.45f;
                        float j_width = (pagewidth - x_width) * 0.55f;

                        ptm = new NewPrintTmplate();
                        ptm.Alignment = Alignment.Left;
                        ptm.IsWrap = false;
                        ptm.Color = Color.Black;
                        ptm.font = fntText;
                        lineheight = 0;
                        printItems.Add(DrawItem(graph, ptm, false, name, x_width, x_width, ref lineheight, ref leftWidth));


                        ptm = new NewPrintTmplate();
                        ptm.Alignment = Alignment.Right;
                        ptm.IsWrap = false;
                        ptm.Color = Color.Black;
                        ptm.font = fntText;
                        lineheight = x_width;

                        printItems.Add(DrawItem(graph, ptm, false, qty, pagewidth - j_width, k_width, ref lineheight, ref leftWidth));

                        ptm = new NewPrintTmplate();
                        ptm.Alignment = Alignment.Right;
                        ptm.IsWrap = true;
                        ptm.Color = Color.Black;
                        ptm.font = fntText;
                        lineheight = x_width + k_width;

                        printItems.Add(DrawItem(graph, ptm, true, amt, pagewidth, k_width, ref lineheight, ref leftWidth));

                        if (data.totalPrintItem?.Count > 0)
                        {
                            // Here every row is numbered consecutively when IsPrintSort is set,
                            // with no category resets. For example, three items print as " 1.", "
                            // 2." and " 3.".
                            int itemIndex = 1;
                            foreach (var detail in data.totalPrintItem)
                            {
                                ptm = new NewPrintTmplate();
                                ptm.Alignment = Alignment.Left;
                                ptm.IsWrap = false;
                                ptm.Color = Color.Black;
                                ptm.font = fntText;
                                ptm.Width = x_width;
                                lineheight = 0;
                                string detailName = detail.Name;
                                if (data.IsPrintSort)
                                {
                                    detailName = " " + (itemIndex) + "." + detail.Name;
                                }
                                // Name fitting works as in the combined table: a name is drawn in
                                // the column when it fits and otherwise split by SplitRow into
                                // pieces placed by their own measured width.
                                float nameWidth = PrinterHelper.GetPx(graph, detailName, fntText);
                                if (nameWidth < x_width)
                                {
                                    printItems.AddRange(DrawItem(graph, ptm, detailName, pagewidth, x_width, ref lineheight, ref leftWidth));
                                }
                                else
                                {
                                    List<string> splitRow = PrinterHelper.SplitRow(graph, fntText, detailName, pagewidth, pagewidth);
                                    string s = string.Empty;
                                    if (splitRow?.Count > 0)
                                    {
                                        ptm = new NewPrintTmplate();
                                        ptm.Alignment = Alignment.Left;
                                        ptm.IsWrap = false;
                                        ptm.Color = Color.Black;
                                        ptm.font = fntText;
                                        ptm.Width = x_width;
                                        lineheight = 0;
                                        s = splitRow[0];
                                        nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                        ptm.IsWrap = nameWidth >= x_width;
                                        PrintItemBase tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                        printItems.Add(tmpPrintItem);
                                        if (splitRow.Count > 1)
                                        {
                                            for (int p = 1; p < splitRow.Count; p++)
                                            {
                                                s = splitRow[p];
                                                nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                                if (nameWidth < x_width)
                                                {
                                                    ptm.IsWrap = false;
                                                    tmpPrintItem = DrawItem(graph, ptm, false, s, pagewidth, x_width, ref lineheight, ref leftWidth);
                                                    printItems.Add(tmpPrintItem);
                                                }
                                                else
                                                {
                                                    ptm.IsWrap = true;
                                                    tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                                    printItems.Add(tmpPrintItem);
                                                }
                                            }
                                        }
                                    }

                                }


                                // The quantity and amount cells follow at the same offsets as in
                                // the combined table, with the amount cell again the only one with
                                // IsWrap set.
                                ptm = new NewPrintTmplate();
                                ptm.Alignment = Alignment.Right;
                                ptm.Color = Color.Black;
                                ptm.font = fntText;
                                ptm.IsWrap = false;
                                lineheight = x_width;

                                printItems.AddRange(DrawItem(graph, ptm, detail.Qty, pagewidth - j_width, k_width, ref lineheight, ref leftWidth));

                                ptm = new NewPrintTmplate();
                                ptm.Alignment = Alignment.Right;
                                ptm.Color = Color.Black;
                                ptm.font = fntText;
                                ptm.IsWrap = true;
                                lineheight = x_width + k_width;

                                printItems.AddRange(DrawItem(graph, ptm, detail.PayAmt, x_width + k_width + j_width, j_width, ref lineheight, ref leftWidth));

                                if (data.IsPrintSort)
                                {
                                    itemIndex++;
                                }
                            }
                        }
                    }
                    else if (data.PrintCls)//分类
                    {
                        // The category-only table has the same columns, with the header "分类". Its
                        // rows never receive a sequence prefix, whatever IsPrintSort is set to.
                        lineheight = 0;
                        printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                        //打印会计报表_分类商品统计
                        lineheight = 0;
                        string name = "分类";
                        string qty = "数量";
                        string amt = "金额";
                        float x_width = pagewidth * 0.5f;
                        float k_width = (pagewidth - x_width) * 0.45f;
                        float j_width = (pagewidth - x_width) * 0.55f;

                        ptm = new NewPrintTmplate();
                        ptm.Alignment = Alignment.Left;
                        ptm.IsWrap = false;
                        ptm.Color = Color.Black;
                        ptm.font = fntText;
                        lineheight = 0;
                        printItems.Add(DrawItem(graph, ptm, false, name, x_width, x_width, ref lineheight, ref leftWidth));


                        ptm = new NewPrintTmplate();
                        ptm.Alignment = Alignment.Right;
                        ptm.IsWrap = false;
                        ptm.Color = Color.Black;
                        ptm.font = fntText;
                        lineheight = x_width;

                        printItems.Add(DrawItem(graph, ptm, false, qty, pagewidth - j_width, k_width, ref lineheight, ref leftWidth));

                        ptm = new NewPrintTmplate();
                        ptm.Alignment = Alignment.Right;
                        ptm.IsWrap = true;
                        ptm.Color = Color.Black;
                        ptm.font = fntText;
                        lineheight = x_width + k_width;

                        printItems.Add(DrawItem(graph, ptm, true, amt, pagewidth, k_width, ref lineheight, ref leftWidth));
                        if (data.totalPrintCls?.Count > 0)
                        {
                            foreach (var detail in data.totalPrintCls)
                            {
                                ptm = new NewPrintTmplate();
                                ptm.Alignment = Alignment.Left;
                                ptm.IsWrap = false;
                                ptm.Color = Color.Black;
                                ptm.font = fntText;
                                ptm.Width = x_width;
                                lineheight = 0;
                                string detailName = detail.Name;
                                // Category names use the same fit-or-split logic as the other
                                // tables, measured against x_width.
                                float nameWidth = PrinterHelper.GetPx(graph, detailName, fntText);
                                if (nameWidth < x_width)
                                {
                                    printItems.AddRange(DrawItem(graph, ptm, detailName, pagewidth, x_width, ref lineheight, ref leftWidth));
                                }
                                else
                                {
                                    List<string> splitRow = PrinterHelper.SplitRow(graph, fntText, detailName, pagewidth, pagewidth);
                                    string s = string.Empty;
                                    if (splitRow?.Count > 0)
                                    {
                                        ptm = new NewPrintTmplate();
                                        ptm.Alignment = Alignment.Left;
                                        ptm.IsWrap = false;
                                        ptm.Color = Color.Black;
                                        ptm.font = fntText;
                                        ptm.Width = x_width;
                                        lineheight = 0;
                                        s = splitRow[0];
                                        nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                        ptm.IsWrap = nameWidth >= x_width;
                                        PrintItemBase tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                        printItems.Add(tmpPrintItem);
                                        if (splitRow.Count > 1)
                                        {
                                            for (int p = 1; p < splitRow.Count; p++)
                                            {
                                                s = splitRow[p];
                                                nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                                if (nameWidth < x_width)
                                                {
                                                    ptm.IsWrap = false;
                                                    tmpPrintItem = DrawItem(graph, ptm, false, s, pagewidth, x_width, ref lineheight, ref leftWidth);
                                                    printItems.Add(tmpPrintItem);
                                                }
                                                else
                                                {
                                                    ptm.IsWrap = true;
                                                    tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                                    printItems.Add(tmpPrintItem);
                                                }
                                            }
                                        }
                                    }
                                }


                                // The category quantity and amount cells are placed exactly as in
                                // the item tables.
                                ptm = new NewPrintTmplate();
                                ptm.Alignment = Alignment.Right;
                                ptm.Color = Color.Black;
                                ptm.font = fntText;
                                ptm.IsWrap = false;
                                lineheight = x_width;

                                printItems.AddRange(DrawItem(graph, ptm, detail.Qty, pagewidth - j_width, k_width, ref lineheight, ref leftWidth));

                                ptm = new NewPrintTmplate();
                                ptm.Alignment = Alignment.Right;
                                ptm.Color = Color.Black;
                                ptm.font = fntText;
                                ptm.IsWrap = true;
                                lineheight = x_width + k_width;

                                printItems.AddRange(DrawItem(graph, ptm, detail.PayAmt, x_width + k_width + j_width, j_width, ref lineheight, ref leftWidth));
                            }
                        }
                    }
                }

                // The salesperson table depends only on PrintSaleMan, so it can appear together
                // with any of the item or category tables above.
                if (data.PrintSaleMan)
                {
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                    lineheight = 0;
                    string name = "营业员";
                    string qty = "数量";
                    string count = "单数";
                    string amt = "金额";
                    // The name column takes a quarter of the page, and the remaining three
                    // quarters are split 40%, 20% and 40%. For example, with pagewidth 560:
                    // x_width is 140, col1_width 420, col2_width 168, col3_width 84 and col4_width
                    // 168. The quantity header starts at 140 with a right edge of 560-168-84-10 =
                    // 298, the count header runs from 308 to 392, and the amount header runs from
                    // 392 to 560 with width col2_width, which equals col4_width.
                    float x_width = pagewidth / 4;
                    float col1_width = pagewidth - x_width;
                    float col2_width = col1_width * 0.4f;
                    float col3_width = col1_width * 0.2f;
                    float col4_width = col1_width * 0.4f;
                    ptm = new NewPrintTmplate();
                    ptm.Alignment = Alignment.Left;
                    ptm.IsWrap = false;
                    ptm.Color = Color.Black;
                    ptm.font = fntText;
                    lineheight = 0;
                    printItems.Add(DrawItem(graph, ptm, false, name, x_width, x_width, ref lineheight, ref leftWidth));
                    ptm = new NewPrintTmplate();
                    ptm.Alignment = Alignment.Right;
                    ptm.IsWrap = false;
                    ptm.Color = Color.Black;
                    ptm.font = fntText;
                    lineheight = x_width;
                    printItems.Add(DrawItem(graph, ptm, false, qty, pagewidth - col4_width - col3_width - 10, col2_width, ref lineheight, ref leftWidth));
                    ptm = new NewPrintTmplate();
                    ptm.Alignment = Alignment.Right;
                    ptm.IsWrap = false;
                    ptm.Color = Color.Black;
                    ptm.font = fntText;
                    lineheight = x_width + col2_width;
                    printItems.Add(DrawItem(graph, ptm, false, count, pagewidth - col4_width, col3_width, ref lineheight, ref leftWidth));
                    ptm = new NewPrintTmplate();
                    ptm.Alignment = Alignment.Right;
                    ptm.IsWrap = true;
                    ptm.Color = Color.Black;
                    ptm.font = fntText;
                    lineheight = x_width + col2_width + col3_width;
                    printItems.Add(DrawItem(graph, ptm, true, amt, pagewidth, col2_width, ref lineheight, ref leftWidth));

                    if (data.totalPrintSaleMan?.Count > 0)
                    {
                        foreach (var detail in data.totalPrintSaleMan)
                        {
                            // Salesperson names are fitted like the item names, but against the
                            // narrower quarter-page column, so shorter names already trigger
                            // SplitRow.
                            float nameWidth = PrinterHelper.GetPx(graph, detail.SaleMan, fntText);
                            if (nameWidth < x_width)
                            {
                                ptm = new NewPrintTmplate();
                                ptm.Alignment = Alignment.Left;                                
                                ptm.IsWrap = false;
                                ptm.Color = Color.Black;
                                ptm.font = fntText;
                                lineheight = 0;                                
                                printItems.Add(DrawItem(graph, ptm, false, detail.SaleMan, x_width, x_width, ref lineheight, ref leftWidth));
                            }
                            else
                            {
                                List<string> splitRow = PrinterHelper.SplitRow(graph, fntText, detail.SaleMan, pagewidth, pagewidth);
                                string s = string.Empty;
                                if (splitRow?.Count > 0)
                                {
                                    ptm = new NewPrintTmplate();
                                    ptm.Alignment = Alignment.Left;
                                    ptm.IsWrap = false;
                                    ptm.Color = Color.Black;
                                    ptm.font = fntText;
                                    ptm.Width = x_width;
                                    lineheight = 0;
                                    s = splitRow[0];
                                    nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                    ptm.IsWrap = nameWidth >= x_width;
                                    PrintItemBase tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                    printItems.Add(tmpPrintItem);
                                    if (splitRow.Count > 1)
                                    {
                                        for (int p = 1; p < splitRow.Count; p++)
                                        {
                                            s = splitRow[p];
                                            nameWidth = PrinterHelper.GetPx(graph, s, fntText);
                                            if (nameWidth < x_width)
                                            {
                                                ptm.IsWrap = false;
                                                tmpPrintItem = DrawItem(graph, ptm, false, s, pagewidth, x_width, ref lineheight, ref leftWidth);
                                                printItems.Add(tmpPrintItem);
                                            }
                                            else
                                            {
                                                ptm.IsWrap = true;
                                                tmpPrintItem = DrawItem(graph, ptm, splitRow.Count > 1, s, pagewidth, pagewidth, ref lineheight, ref leftWidth);
                                                printItems.Add(tmpPrintItem);
                                            }
                                        }
                                    }
                                }
                            }
                            ptm = new NewPrintTmplate();
                            ptm.Alignment = Alignment.Right;
                            ptm.IsWrap = false;
                            ptm.Color = Color.Black;
                            ptm.font = fntText;
                            // Quantity cells in the data rows start at x_width + 10 (150 in the
                            // example above), while the header starts at x_width. Both use the
                            // same right-edge argument of 298.
                            lineheight = x_width + 10;
                            printItems.Add(DrawItem(graph, ptm, false, detail.Qty, pagewidth - col4_width - col3_width - 10, col2_width, ref lineheight, ref leftWidth));
                            ptm = new NewPrintTmplate();
                            ptm.Alignment = Alignment.Right;
                            ptm.IsWrap = false;
                            ptm.Color = Color.Black;
                            ptm.font = fntText;
                            lineheight = x_width + col2_width;
                            // SheetCount goes into the 单数 column, and Amt is the last cell in the
                            // row, with the boolean true and IsWrap set, matching the header row.
                            printItems.Add(DrawItem(graph, ptm, false, detail.SheetCount, pagewidth - col4_width, col3_width, ref lineheight, ref leftWidth));
                            ptm = new NewPrintTmplate();
                            ptm.Alignment = Alignment.Right;
                            ptm.IsWrap = true;
                            ptm.Color = Color.Black;
                            ptm.font = fntText;
                            lineheight = x_width + col2_width + col3_width;
                            printItems.Add(DrawItem(graph, ptm, true, detail.Amt, pagewidth, col2_width, ref lineheight, ref leftWidth));
                        }
                    }
                }




                lineheight = 0;
                // A final rule closes the body, followed by a fixed signature line whose spacing
                // between the two captions is hard-coded in the string.
                printItems.Add(DrawItem(graph, pagewidth, drawFooter, true, Color.Black, fntText, ContentAlignment.TopLeft, ref lineheight, ref leftWidth));
                ptm = new NewPrintTmplate();

                ptm.IsWrap = true;
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                lineheight = 0;
                str = "收银员签名      财务签名";
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));

                ptm = new NewPrintTmplate();
                ptm.IsWrap = true;
                ptm.PrintName = "打印时间";
                ptm.Alignment = Alignment.Left;
                ptm.font = fntText;
                ptm.Color = Color.Black;
                lineheight = 0;
                // The print time comes from DateTimeEx.GetNowLongDate at the moment the slip is
                // built, not from the shift dates in data.
                str = DateTimeEx.GetNowLongDate;
                printItems.AddRange(DrawItem(graph, ptm, str, pagewidth, pagewidth, ref lineheight, ref leftWidth));


                // The complete list is passed to NewDrivePrinter, and Print runs synchronously in
                // this call. Its result and errMsg are then copied out, so errMsg is overwritten
                // with the printer's message even when the print succeeds.
                NewDrivePrinter np = new NewDrivePrinter(printItems);
                np.Print();

                flag = np.result;
                errMsg = np.errMsg;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside Print, is logged against this type
                // and its message is returned in errMsg. flag keeps its initial false, so callers
                // see a failed print instead of an exception.
                Log.WriteLog(GetType(), ex);
                errMsg = ex.Message;
            }
            return flag;
        }
        #endregion

    }
}
