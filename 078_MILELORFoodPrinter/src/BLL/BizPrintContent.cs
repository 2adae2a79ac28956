/*
 * Renders preview images of two kinds of receipt onto a GDI+ Graphics surface, using sample order
 * data and a list of PosPrintDetail layout entries that say which fields are printed, with what
 * label, font size and rounding. DrawString lays out a food order slip and PosDrawString lays out
 * a checkout bill. Each one first measures dash widths for the three font sizes into shared
 * fields, then moves a running x position and a y cursor down the page as it draws. Simple
 * label:value rows go through DrawStringCommon, which wraps long values once and turns the hc_no
 * row into a Code 128 barcode image built by GetBarcode. Fields are looked up by tag with
 * GetPostPrintDetail.
 */
using BarcodeLib;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace MILELOR.Food.Printer.BLL
{
    /// <summary>
    /// 小票打印组装
    /// </summary>
    public class BizPrintContent
    {
        /// <summary>
        /// Supplies the fonts and the flow-number length used below; every GetFont call in this
        /// class goes through it with FontStyle.Regular.
        /// </summary>
        private BizCommand biz = new BizCommand();
        /// <summary>
        /// Advance width of one dash in the "小号字体" font, worked out as width("--") minus
        /// width("-"). DrawString and PosDrawString set this and its two siblings on every call,
        /// and DrawStringCommon and all wrapping code read them, so those helpers only give
        /// sensible results after one of the two drawing methods has started.
        /// </summary>
        float swidth3 = 0;
        float mwidth3 = 0;
        float bwidth3 = 0;
        /// <summary>
        /// Maps a font-size key from PosPrintDetail.fontSize to a regular-style font; with no
        /// argument it uses "小号字体", which is the key the class treats as its base width unit.
        /// </summary>
        Font GetFont(string fontSize = "小号字体")
        {
            return biz.GetFont(fontSize, FontStyle.Regular);
        }
        /// <summary>
        /// Formats a quantity or price with 0, 1 or 2 decimals, but only for whole numbers: "#.00"
        /// renders 15 as "15.00", and because that ends in ".00" it is reformatted as "15" (n=0),
        /// "15.0" (n=1) or "15.00" (n=2 or any other n). A value with a fraction keeps the
        /// two-decimal text whatever n is, so 2.5 gives "2.50" for every n.
        /// </summary>
        private string CutQty(decimal num, int n)// 0：整数，1：保留1位小数，2：保留2位小数
        {
            string v = num.ToString("#.00");
            // Zero is special-cased because the "#" custom format drops the lone zero digit, so
            // without this branch 0 would render as ".00" or as an empty string.
            if (num == 0M)
            {
                v = "0";
            }
            else
            {
                switch (n)
                {
                    case 0:
                        v = v.EndsWith(".00") ? num.ToString("#") : v;
                        break;
                    case 1:
                        v = v.EndsWith(".00") ? num.ToString("#.0") : v;
                        break;
                    case 2:
                        v = v.EndsWith(".00") ? num.ToString("#.00") : v;
                        break;
                    default:
                        v = v.EndsWith(".00") ? num.ToString("#.00") : v;
                        break;
                }
            }

            return v;
        }
        /// <summary>
        /// Fixed-width variant used for item rows. It always starts from a two-decimal string, cuts
        /// it down to the requested decimals by truncating characters rather than rounding, and
        /// passes the result to Print.GetPrintNum together with m reduced by the number of
        /// characters removed. Negative inputs keep their sign because the cuts only touch the
        /// right end.
        /// </summary>
        private string CutQty(decimal num, int n, int m)// 0：整数，1：保留1位小数，2：保留2位小数
        {
            // "0.00" keeps a leading zero and exactly two decimals, so the cuts below always
            // remove a known suffix: ".xx" is three characters and the last digit is one.
            string v = num.ToString("0.00");
            switch (n)
            {
                case 0:
                    // For n=0, "15.00" becomes "15" and the width handed on is m-3, for example
                    // 7-3=4; a fraction is dropped without rounding, so 2.75 becomes "2".
                    v = v.Substring(0, v.Length - 3);
                    v = Print.GetPrintNum(v, m - 3);
                    break;
                case 1:
                    // For n=1 only the final digit is removed, so "2.75" becomes "2.7" (truncated,
                    // not rounded) and the width shrinks by one.
                    v = v.Substring(0, v.Length - 1);
                    v = Print.GetPrintNum(v, m - 1);
                    break;
                default:
                    // Rounding 2 and any unknown rounding value keep both decimals and the full
                    // width m.
                    v = Print.GetPrintNum(v, m);
                    break;
            }
            return v;
        }
        // g:执行绘制的对象，dx:填充位数，text:待填充的文本，font:字体，alignment：填充类型-左，右，中间
        private string FillPx(Graphics g, float dx, string text, Font font = null, string alignment = "Left") 
        {
            // Pads text with spaces until its measured width on g reaches dx pixels, so columns
            // line up in pixels rather than characters. If text is already as wide as dx it comes
            // back unchanged. Center only adds leading spaces, enough to cover half the gap, and
            // adds no trailing padding.
            string str = text;
            if (font == null)
                font = GetFont("小号字体");
            // An empty or blank alignment is treated as Left; comparisons further down are
            // case-insensitive, so callers passing "RIGHT" or "Center" are matched.
            if (string.IsNullOrEmpty(alignment) || alignment.Trim() == "") alignment = "Left";
            float width = CharToDX(g, text, font);
            // Centering measures only the prefix of spaces, not prefix plus text, because the
            // prefix alone must reach half of the free space. For example, dx=60 and a text width
            // of 20 need a prefix of at least 20 pixels.
            if (alignment.ToLower() == "center")
            {
                if (width < dx)
                {
                    float len = (dx - width) / 2;
                    string s = " ";
                    float tempWidth = CharToDX(g, s, font);
                    // Spaces are added one at a time and remeasured, because kerning and font
                    // metrics make the width of n spaces differ from n times the width of one; the
                    // loop stops at the first prefix at least len wide, so it can overshoot by up
                    // to one space.
                    while (tempWidth < len)
                    {
                        s = " " + s;
                        tempWidth = CharToDX(g, s, font);
                    }
                    str = s + str;
                }
            }
            else
            {
                // Only the "left" and "right" cases change str inside this loop, so any non-center
                // alignment must be one of those two for width to grow and the loop to end.
                while (width < dx)
                {
                    switch (alignment.ToLower())
                    {
                        case "left":
                            str += " ";
                            break;
                        case "right":
                            str = " " + str;
                            break;
                    }

                    // Measuring the whole padded string each pass, not adding up space widths,
                    // keeps the final width consistent with how DrawString will render it.
                    width = CharToDX(g, str, font);
                }
            }
            return str;
        }
        /// <summary>
        /// Measures the width of text in pixels on g. Trailing spaces are included, which FillPx
        /// relies on: without MeasureTrailingSpaces the padding spaces it adds would measure as
        /// zero width and its loops could not advance.
        /// </summary>
        private float CharToDX(Graphics g, string text, Font font = null)
        {
            if (font == null)
                font = GetFont("小号字体");
            // GenericTypographic drops the extra padding that the default MeasureString adds, so
            // widths here are tighter than the MeasureString calls elsewhere in this class.
            StringFormat sf = StringFormat.GenericTypographic;
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float width = g.MeasureString(text, font, 0, sf).Width;
            return width;
        }

        /// <summary>
        /// Draws an order-slip preview from top to bottom, moving y down by each line's measured
        /// height. isprintdetail switches the item list and the totals on or off. itemNameOnlyRow
        /// picks between a column layout (name on its own line, then qty and price at fixed column
        /// offsets) and a right-aligned layout (qty and price pushed against the right edge and
        /// sharing the name's line when they fit). Every tag looked up with isPrint read directly
        /// must be present in posPrint.printDetails, since GetPostPrintDetail returns null for
        /// missing tags.
        /// </summary>
        public void DrawString(Graphics g, PosPrinter posPrint, bool isprintdetail = true, bool itemNameOnlyRow = false)
        {
            PosPrintDetail posPrintDetail = null;
            string print_text = string.Empty;

            float print_text_width = 0;
            float y = 0;

            // MeasureString adds padding on both sides of a string, so measuring one and two
            // dashes and subtracting gives the true per-character advance. For example, 11px for
            // "-" and 17px for "--" gives 6px per dash for the small font.
            float swidth = g.MeasureString("-", GetFont()).Width;
            float width1 = g.MeasureString("--", GetFont()).Width;
            this.swidth3 = width1 - swidth;

            float mwidth = g.MeasureString("-", GetFont("中号字体")).Width;
            float width2 = g.MeasureString("--", GetFont("中号字体")).Width;
            this.mwidth3 = width2 - mwidth;

            float bwidth = g.MeasureString("-", GetFont("大号字体")).Width;
            float width3 = g.MeasureString("--", GetFont("大号字体")).Width;
            this.bwidth3 = width3 - bwidth;

            // Builds a line of printSize dashes to measure the paper's usable width in pixels; a
            // printSize of zero or less leaves the single "-" from PadLeft, since PadLeft never
            // shortens a string.
            print_text = "-".PadLeft(posPrint.printSize, '-');
            float print_text_dx = g.MeasureString(print_text, GetFont()).Width;
            // Four dash advances are taken off the measured line and print_text_dx becomes the
            // right margin for all layout below. For example, 32 dashes measuring 198px with a 6px
            // advance gives 198-24=174px.
            print_text_dx -= 4 * swidth3;
            // Title
            string title = Utils.ToStringEx(posPrint.softId);

            // sheet_no
            string sheet_no = "000001" + DateTime.Now.ToString("yyMMdd") + "00001";

            // The sample sheet number is 17 characters long (a 6-digit prefix, a yyMMdd date, a
            // 5-digit sequence), and flowLength says how many of its trailing characters form the
            // flow id.
            int flowLength = biz.GetFlowLength();
            // flow_id
            string flow_id = "0001";
            // With flowLength=4 the flow id is the last four characters, "0001". A flowLength of
            // 17 or more keeps the whole sheet number, and zero gives an empty string.
            flow_id = sheet_no.Length > flowLength ? sheet_no.Substring(sheet_no.Length - flowLength, flowLength) : sheet_no;

            // orderDate
            string orderDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // remark
            string remark = "VIP客户";

            // people_nums
            string people_nums = "6";

            // brandNum
            string brandNum = "8888台";

            // sectName 班次
            string sectName = "午市";

            // server 操作员
            string server = "超级用户";

            // operid 操作员
            string operid = "系统管理员";

            // opertxt 账单操作信息
            string opertxt = "原台[8888台]更换到[6666台]";

            // salememo 沽清补货
            string salememo = "先上8888台";

            // The "title" entry must exist, because isPrint is read without a null check; only the
            // other header rows below go through the null-tolerant DrawStringCommon.
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "title");
            if (posPrintDetail.isPrint)
            {
                print_text = posPrintDetail.PrintName;
                print_text_width = g.MeasureString(print_text, GetFont(posPrintDetail.fontSize)).Width;
                // Centers the title by dividing the free width by twice the large-font dash
                // advance and rounding to a count handed to Print.PaddingLeft. For example,
                // (174-54)/(10*2)=6. The title is then drawn from x=0, so any centering comes from
                // the padded text itself.
                int padNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((print_text_dx - print_text_width) / (this.bwidth3 * 2))));
                print_text = Print.PaddingLeft(print_text, padNum);
                print_text_width = 0f;
                g.DrawString(print_text, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                y += g.MeasureString(print_text, GetFont(posPrintDetail.fontSize)).Height;
                print_text_width = 0f;
            }

            // brandNum
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "brandNum");
            // Each header row is a label:value line drawn by DrawStringCommon, which starts it at
            // x=0, skips it when the tag is missing or switched off, and moves y down by however
            // many lines it used. The order of these calls is the printed order.
            DrawStringCommon(g, posPrintDetail, brandNum, print_text_dx, ref print_text_width, ref y);

            // sheet_no
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "sheetNo");
            DrawStringCommon(g, posPrintDetail, sheet_no, print_text_dx, ref print_text_width, ref y);

            // flow_id
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "flowId");
            DrawStringCommon(g, posPrintDetail, flow_id, print_text_dx, ref print_text_width, ref y);

            // sectName
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "sectName");
            DrawStringCommon(g, posPrintDetail, sectName, print_text_dx, ref print_text_width, ref y);

            // Server
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "server");
            DrawStringCommon(g, posPrintDetail, server, print_text_dx, ref print_text_width, ref y);

            // OrderTime
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "orderDate");
            // The order time is formatted, parsed back through Utils.ToDateTime with the current
            // time as the fallback argument, and formatted again; .Value assumes that call returns
            // a non-null date.
            DateTime? realDatetime = Utils.ToDateTime(orderDate, DateTime.Now);
            string curTime = realDatetime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            DrawStringCommon(g, posPrintDetail, curTime, print_text_dx, ref print_text_width, ref y);

            // remark
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "remark");
            DrawStringCommon(g, posPrintDetail, remark, print_text_dx, ref print_text_width, ref y);

            // people_nums
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "people_nums");
            DrawStringCommon(g, posPrintDetail, people_nums, print_text_dx, ref print_text_width, ref y);

            // operator
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "operid");
            DrawStringCommon(g, posPrintDetail, operid, print_text_dx, ref print_text_width, ref y);

            // opertxt
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "opertxt");
            DrawStringCommon(g, posPrintDetail, opertxt, print_text_dx, ref print_text_width, ref y);

            print_text_width = 0;
            // Converts the usable width into a count of small-font dashes for the divider lines,
            // for example 174/6 = 29. The same lineLen is reused for every divider in this method.
            int lineLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((print_text_dx - print_text_width) / swidth3)));
            print_text = "-".PadLeft(lineLen, '-');
            g.DrawString(print_text, GetFont("小号字体"), Brushes.Black, print_text_width, y);
            y += g.MeasureString(print_text, GetFont("小号字体")).Height;
            // Sample totals of 4 items and 17 in amount; the non-line-feed taste branches below
            // overwrite them with 1 and 15 before the totals block prints them.
            Decimal totalQty = new Decimal(4), totalAmt = new Decimal(17);

            // When false, the whole item section and its closing divider are skipped, and the
            // later totals blocks are suppressed too by their own isprintdetail checks.
            if (isprintdetail)
            {
                string foodName = "红烧茄子";
                string unit = "份";
                Decimal foodQty = new Decimal(1), orgPrice = new Decimal(15), price = new Decimal(10);
                // Column layout: the header and the item row share fixed column positions worked
                // out from the configured columns, and the food name goes on its own line above
                // the quantity and price.
                if (itemNameOnlyRow)
                {
                    string qty = "数量";
                    string txt1 = "  菜品";
                    string txt2 = "价格";
                    string txt3 = "原价";

                    PosPrintDetail print_Qty = GetPostPrintDetail(posPrint.printDetails, "qnty");
                    PosPrintDetail print_Unit = GetPostPrintDetail(posPrint.printDetails, "unit");
                    PosPrintDetail print_Price = GetPostPrintDetail(posPrint.printDetails, "price");
                    PosPrintDetail print_orgPrice = GetPostPrintDetail(posPrint.printDetails, "orgprice");

                    // Counts columns to the right of the name. Qty with or without unit counts as
                    // one column, and price and orgprice share one column because the price branch
                    // takes priority over orgprice.
                    int printColNum = 0; // 需要打印的商品列数

                    if (print_Qty.isPrint && print_Unit.isPrint)
                    {
                        qty = "数量/单位";
                        printColNum++;
                    }
                    else if (print_Qty.isPrint)
                    {
                        printColNum++;
                    }

                    if (print_Price.isPrint)
                    {
                        printColNum++;
                    }
                    else if (print_orgPrice.isPrint)
                    {
                        printColNum++;
                    }

                    // The left third of the paper is the name area; the other two thirds are split
                    // among the configured columns.
                    float stepWidth = print_text_dx / 3;
                    float remainingWidth = print_text_dx - stepWidth; // 剩余的宽度

                    // Forces at least one column so splitWidth below never divides by zero when
                    // neither qty nor any price is printed.
                    printColNum = printColNum == 0 ? 1 : printColNum;

                    // Ten pixels are reserved from the right area before it is divided. For
                    // example, 174px gives stepWidth 58, remainingWidth 116 and, with two columns,
                    // (116-10)/2 = 53px per column.
                    float splitWidth = (remainingWidth - 10) / printColNum; // 每列应有的宽度

                    // Print QtyAmt 
                    print_text_width = 0;
                    g.DrawString(txt1, GetFont("小号字体"), Brushes.Black, print_text_width, y);

                    // The header qty label starts one splitWidth in from the left and is
                    // left-padded to one column width; print_text_width keeps growing so the price
                    // label follows one more column to the right.
                    if (print_Qty.isPrint || print_Unit.isPrint)
                    {
                        print_text_width = print_text_width + splitWidth;
                        qty = FillPx(g, splitWidth, qty, GetFont("小号字体"), "Left");
                        g.DrawString(qty, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                    }

                    // The price label is right-padded inside its column, so its text ends near the
                    // column's right edge; only one of price and original price gets a header.
                    if (print_Price.isPrint)
                    {
                        print_text_width = print_text_width + splitWidth;
                        txt2 = FillPx(g, splitWidth, txt2, GetFont("小号字体"), "Right");
                        g.DrawString(txt2, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                    }
                    else if (print_orgPrice.isPrint)
                    {
                        print_text_width = print_text_width + splitWidth;
                        txt3 = FillPx(g, splitWidth, txt3, GetFont("小号字体"), "Right");
                        g.DrawString(txt3, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                    }

                    // All header labels share one line, so y advances once, by the height of txt2,
                    // after every label has been drawn.
                    y += g.MeasureString(txt2, GetFont("小号字体")).Height;
                    print_text_width = 0;
                    print_text = "-".PadLeft(lineLen, '-');
                    g.DrawString(print_text, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                    print_text_width = 0;
                    y += g.MeasureString(print_text, GetFont("小号字体")).Height;

                    print_text_width = 0;
                    // The item index "1." is drawn in the qty font, and its width becomes the
                    // indent for the name here and for the taste lines further down.
                    string idx = 1 + ".";
                    float idxWidth = g.MeasureString(idx, GetFont(print_Qty.fontSize)).Width;
                    g.DrawString(idx, GetFont(print_Qty.fontSize), Brushes.Black, print_text_width, y);
                    print_text_width = print_text_width + idxWidth;
                    g.DrawString(foodName, GetFont(print_Qty.fontSize), Brushes.Black, print_text_width, y);
                    // Advancing y after the name puts quantity and price on the line below it,
                    // which is what makes this layout name-only per row.
                    y += g.MeasureString(idx, GetFont(print_Qty.fontSize)).Height;

                    // Quantity starts at the end of the name area (stepWidth) and is centered
                    // within one column width.
                    print_text_width = stepWidth;
                    // Quantity is formatted through the fixed-width CutQty with width 7 and
                    // trimmed before padding, so only FillPx decides its final width.
                    string fQty = CutQty(foodQty, print_Qty.round, 7);
                    if (print_Qty.isPrint && print_Unit.isPrint)
                    {
                        fQty = fQty + unit;
                        fQty = fQty.Trim();
                        fQty = FillPx(g, splitWidth, fQty, GetFont(print_Qty.fontSize), "Center");
                        g.DrawString(fQty, GetFont(print_Qty.fontSize), Brushes.Black, print_text_width, y);
                    }
                    else if (print_Qty.isPrint)
                    {
                        fQty = fQty.Trim();
                        fQty = FillPx(g, splitWidth, fQty, GetFont(print_Qty.fontSize), "Center");
                        g.DrawString(fQty, GetFont(print_Qty.fontSize), Brushes.Black, print_text_width, y);
                    }

                    // The price column starts one stepWidth further right. With the price tag on,
                    // the value shown is orgPrice (15); with only orgprice on, it is price (10).
                    if (print_Price.isPrint)
                    {
                        print_text_width = print_text_width + stepWidth;
                        string str = CutQty(orgPrice, print_Price.round, 8);
                        str = str.Trim();
                        str = FillPx(g, splitWidth, str, GetFont(print_Price.fontSize), "RIGHT");
                        g.DrawString(str, GetFont(print_Price.fontSize), Brushes.Black, print_text_width, y);
                    }
                    else if (print_orgPrice.isPrint)
                    {
                        print_text_width = print_text_width + stepWidth;
                        string str = CutQty(price, print_orgPrice.round, 8);
                        str = str.Trim();
                        str = FillPx(g, splitWidth, str, GetFont(print_orgPrice.fontSize), "Right");
                        g.DrawString(str, GetFont(print_orgPrice.fontSize), Brushes.Black, print_text_width, y);
                    }
                    // y advances by the quantity's height even when no quantity was drawn, so the
                    // qty line always takes up one row.
                    y += g.MeasureString(fQty, GetFont(print_Qty.fontSize)).Height;

                    print_text_width = 0;
                    // With both price and orgprice on, an extra line shows the "原价：" label padded
                    // to the name area, and price centered one column plus five pixels past it.
                    if (print_Price.isPrint && print_orgPrice.isPrint)
                    {
                        string str = CutQty(price, print_orgPrice.round, 8);
                        str = str.Trim();
                        string str2 = "原价：";
                        str2 = FillPx(g, stepWidth, str2, GetFont(print_Qty.fontSize), "Right");
                        g.DrawString(str2, GetFont(print_Qty.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width = print_text_width + stepWidth + splitWidth + 5;

                        str = FillPx(g, splitWidth, str, GetFont(print_orgPrice.fontSize), "Center");
                        g.DrawString(str, GetFont(print_orgPrice.fontSize), Brushes.Black, print_text_width, y);
                        y += g.MeasureString(str2, GetFont(print_Qty.fontSize)).Height;

                        print_text_width = 0;
                    }
                    // The reason line is drawn in full at the left margin with no wrapping, unlike
                    // the DrawStringCommon rows.
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "returntxt");
                    if (posPrintDetail.isPrint)
                    {
                        string returntxt = "原因:出品太慢";
                        print_text_width = 0;
                        g.DrawString(returntxt, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        y += g.MeasureString(returntxt, GetFont(posPrintDetail.fontSize)).Height;
                    }

                    // salememo沽清补货
                    PosPrintDetail salememoDetail = GetPostPrintDetail(posPrint.printDetails, "salememo");
                    // The print_text_width ref argument is reset to 0 inside DrawStringCommon when
                    // the row is printed, so its value from the item row does not leak into this
                    // row.
                    DrawStringCommon(g, salememoDetail, salememo, print_text_dx, ref print_text_width, ref y);

                    // Taste and the hcflow_id/hc_no rows are left off when printType equals the
                    // string form of 17; isprintdetail is always true at this point because this
                    // whole block sits inside the isprintdetail check.
                    if (posPrint.printType != Utils.ToStringEx(17) & isprintdetail)
                    {
                        PosPrintDetail tasteDetail = GetPostPrintDetail(posPrint.printDetails, "tasteprint");
                        if (tasteDetail.isPrint)
                        {
                            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "taste");
                            // The lineFeed flag of the "taste" entry picks the taste layout: each
                            // option on its own line with qty and price, or all options joined on
                            // one line.
                            bool lineFeed = posPrintDetail.lineFeed; // 做法口味是否换行
                            string tasteIdx = idx;
                            // Taste labels are indented by the width of the "1." index so they
                            // line up under the food name.
                            float tasteIdxWidth = CharToDX(g, tasteIdx, GetFont(print_Qty.fontSize));
                            if (lineFeed) // 做法口味换行
                            {
                                float xx = print_text_width;
                                print_text_width = tasteIdxWidth;
                                // The "做法:" label takes a line of its own; the following option
                                // line starts at the index width again.
                                g.DrawString("做法:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("做法:", GetFont("小号字体")).Width;
                                y += g.MeasureString("做法:", GetFont("小号字体")).Height;
                                xx = print_text_width;

                                string zasuo = "爆炒";
                                decimal zasuoAmt = new Decimal(0);

                                float tasteWidth = g.MeasureString(zasuo, GetFont(tasteDetail.fontSize)).Width;
                                // The option's x is the index width plus the option's own measured
                                // width, so how far it is indented depends on its length.
                                print_text_width = tasteIdxWidth + tasteWidth;
                                g.DrawString(zasuo, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                y += g.MeasureString(zasuo, GetFont(tasteDetail.fontSize)).Height;

                                // Each option gets a following line carrying quantity "1" centered
                                // in the qty column and, when price is on, its price one
                                // splitWidth further right.
                                print_text_width = stepWidth;
                                if (print_Qty.isPrint)
                                {
                                    print_text = FillPx(g, splitWidth, "1", GetFont(tasteDetail.fontSize), "Center");
                                    g.DrawString(print_text, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                }
                                if (print_Price.isPrint)
                                {
                                    print_text_width = print_text_width + splitWidth;
                                    string zasuoPrice = CutQty(zasuoAmt, print_Price.round, 8);
                                    zasuoPrice = zasuoPrice.Trim();
                                    zasuoPrice = FillPx(g, splitWidth, zasuoPrice, GetFont(tasteDetail.fontSize), "Center");
                                    g.DrawString(zasuoPrice, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                }
                                y += g.MeasureString(zasuo, GetFont(tasteDetail.fontSize)).Height;

                                // The second option reuses tasteWidth measured for "爆炒" to set its
                                // x, so both options share the same indent.
                                string b8f = "八分熟";
                                decimal b8fPrice = new Decimal(2);
                                float b8fWidth = g.MeasureString(b8f, GetFont(tasteDetail.fontSize)).Width;
                                print_text_width = tasteIdxWidth + tasteWidth;
                                g.DrawString(b8f, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                y += g.MeasureString(b8f, GetFont(tasteDetail.fontSize)).Height;

                                print_text_width = stepWidth;
                                if (print_Qty.isPrint)
                                {
                                    print_text = FillPx(g, splitWidth, "1", GetFont(tasteDetail.fontSize), "Center");
                                    g.DrawString(print_text, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                }
                                if (print_Price.isPrint)
                                {
                                    print_text_width = print_text_width + splitWidth;
                                    string b8ftotlePrice = CutQty(b8fPrice, print_Price.round, 8);
                                    b8ftotlePrice = b8ftotlePrice.Trim();
                                    b8ftotlePrice = FillPx(g, splitWidth, b8ftotlePrice, GetFont(tasteDetail.fontSize), "Center");
                                    g.DrawString(b8ftotlePrice, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                }
                                y += g.MeasureString(b8f, GetFont(tasteDetail.fontSize)).Height;

                                // The "口味:" label is drawn the same way as "做法:": at the index
                                // indent, on its own line.
                                string wl = "微辣";
                                float xx2 = print_text_width;
                                print_text_width = tasteIdxWidth;
                                g.DrawString("口味:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("口味:", GetFont("小号字体")).Width;
                                y += g.MeasureString("口味:", GetFont("小号字体")).Height;
                                xx2 = print_text_width;

                                tasteWidth = g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Width;
                                print_text_width = tasteIdxWidth + tasteWidth;
                                g.DrawString(wl, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                y += g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Height;

                                print_text_width = stepWidth;
                                if (print_Qty.isPrint)
                                {
                                    print_text = FillPx(g, splitWidth, "1", GetFont(tasteDetail.fontSize), "Center");
                                    g.DrawString(print_text, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                }
                                if (print_Price.isPrint)
                                {
                                    print_text_width = print_text_width + splitWidth;
                                    string wltotlePrice = CutQty(zasuoAmt, print_Price.round, 8);
                                    wltotlePrice = wltotlePrice.Trim();
                                    wltotlePrice = FillPx(g, splitWidth, wltotlePrice, GetFont(tasteDetail.fontSize), "Center");
                                    g.DrawString(wltotlePrice, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                }
                                y += g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Height;
                            }
                            else // 做法口味不换行
                            {
                                // On the single-line taste path the sample totals are replaced by
                                // 1 and 15, so the totals block later prints those instead of 4
                                // and 17.
                                totalQty = 1;
                                totalAmt = 15;

                                float print_text_width2 = print_text_width;
                                print_text_width = tasteIdxWidth;
                                g.DrawString("做法:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("做法:", GetFont("小号字体")).Width;
                                y += g.MeasureString("做法:", GetFont("小号字体")).Height;
                                print_text_width2 = print_text_width;
                                // The options are joined with a comma and drawn without wrapping,
                                // starting just right of the "做法:" label width, on the line below
                                // that label.
                                string txt = "爆炒,八分熟";
                                float fw = g.MeasureString(txt, GetFont(tasteDetail.fontSize)).Width;
                                g.DrawString(txt, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                y += g.MeasureString(txt, GetFont(tasteDetail.fontSize)).Height;

                                string tasteTxt = "微辣";
                                float print_text_width3 = print_text_width;
                                print_text_width = tasteIdxWidth;
                                g.DrawString("口味:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("口味:", GetFont("小号字体")).Width;
                                y += g.MeasureString("口味:", GetFont("小号字体")).Height;
                                print_text_width3 = print_text_width;
                                fw = g.MeasureString(tasteTxt, GetFont(tasteDetail.fontSize)).Width;
                                g.DrawString(tasteTxt, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                y += g.MeasureString(tasteTxt, GetFont(tasteDetail.fontSize)).Height;
                            }
                        }

                        // The "hc_no" tag makes DrawStringCommon draw a barcode image under its
                        // label instead of text, moving y down by a fixed 80 pixels.
                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "hcflow_id");
                        DrawStringCommon(g, posPrintDetail, "15", print_text_dx, ref print_text_width, ref y);

                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "hc_no");
                        DrawStringCommon(g, posPrintDetail, "1907120000035", print_text_dx, ref print_text_width, ref y);
                    }
                }
                else
                {
                    // Right-aligned layout: the name is drawn after the index and wrapped once if
                    // too long, and quantity and price are pushed to the right edge, on the name's
                    // line when there is room or on the next line otherwise.
                    PosPrintDetail tasteDetail = GetPostPrintDetail(posPrint.printDetails, "tasteprint");
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "taste");
                    bool lineFeed = posPrintDetail.lineFeed; // 做法口味是否换行

                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "qnty");
                    // Two copies of the formatted quantity are kept: foodQtyStr may get the unit
                    // appended for the item row, while foodQtyStr2 stays plain for the taste
                    // option rows.
                    string foodQtyStr = CutQty(foodQty, posPrintDetail.round, 7);
                    string foodQtyStr2 = CutQty(foodQty, posPrintDetail.round, 7);

                    float foodQtyStrWidth = g.MeasureString(foodQtyStr, GetFont(posPrintDetail.fontSize)).Width;
                    float foodQtyStrWidth2 = g.MeasureString(foodQtyStr2, GetFont(posPrintDetail.fontSize)).Width;

                    // The width of the original price at two decimals, drawn in the small font, is
                    // the space kept free at the right for the price column; every quantity x
                    // position in this layout subtracts it.
                    string footQtyStr = CutQty(orgPrice, 2, 8);
                    float footQtyStrWidth = g.MeasureString(footQtyStr, GetFont()).Width;

                    // These two entries pick which of three header variants is drawn: price takes
                    // priority over orgprice, and with neither the header shows only name and
                    // quantity.
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                    PosPrintDetail orgPriceDetail = GetPostPrintDetail(posPrint.printDetails, "orgprice");

                    // print header
                    if (posPrintDetail.isPrint)
                    {
                        string txt1 = "  菜品";
                        string qty = "数量";
                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "unit");
                        if (posPrintDetail.isPrint)
                        {
                            qty = "数量/单位";
                        }
                        string txt2 = "价格";
                        float qtyWidth = g.MeasureString(qty, GetFont("小号字体")).Width;
                        float txt2Width = g.MeasureString(txt2, GetFont("小号字体")).Width;
                        float txt1Width = g.MeasureString(txt1, GetFont("小号字体")).Width;
                        print_text_width = 0;
                        g.DrawString(txt1, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                        print_text_width = print_text_width + txt1Width + 2;
                        // The qty header is placed so its right edge sits just left of the
                        // reserved price space, moved 10px right to line up over the values below.
                        g.DrawString(qty, GetFont("小号字体"), Brushes.Black, print_text_dx - qtyWidth - footQtyStrWidth + 10, y);
                        // The price header is right-aligned against print_text_dx.
                        g.DrawString(txt2, GetFont("小号字体"), Brushes.Black, print_text_dx - txt2Width, y);
                        y += g.MeasureString(txt2, GetFont("小号字体")).Height;
                        print_text_width = 0;
                        print_text = "-".PadLeft(lineLen, '-');
                        g.DrawString(print_text, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                        y += g.MeasureString(print_text, GetFont("小号字体")).Height;
                    }
                    else if (orgPriceDetail.isPrint)
                    {
                        string txt1 = "  菜品";
                        string qty = "数量";
                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "unit");
                        if (posPrintDetail.isPrint)
                        {
                            qty = "数量/单位";
                        }
                        string txt3 = "原价";
                        float qtyWidth = g.MeasureString(qty, GetFont("小号字体")).Width;
                        float txt3Width = g.MeasureString(txt3, GetFont("小号字体")).Width;
                        print_text_width = 0;
                        g.DrawString(txt1, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                        g.DrawString(qty, GetFont("小号字体"), Brushes.Black, print_text_dx - qtyWidth - footQtyStrWidth + 10, y);
                        g.DrawString(txt3, GetFont("小号字体"), Brushes.Black, print_text_dx - txt3Width, y);
                        y += g.MeasureString(txt3, GetFont("小号字体")).Height;
                        print_text_width = 0;
                        print_text = "-".PadLeft(lineLen, '-');
                        g.DrawString(print_text, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                        y += g.MeasureString(print_text, GetFont("小号字体")).Height;
                    }
                    else
                    {
                        string txt1 = "  菜品";
                        string qty = "数量";
                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "unit");
                        if (posPrintDetail.isPrint)
                        {
                            qty = "数量/单位";
                        }
                        float qtyWidth = g.MeasureString(qty, GetFont("小号字体")).Width;
                        print_text_width = 0;
                        g.DrawString(txt1, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                        // With no price column, the qty header is right-aligned against the margin
                        // itself, since no price space needs to be kept.
                        g.DrawString(qty, GetFont("小号字体"), Brushes.Black, print_text_dx - qtyWidth, y);
                        y += g.MeasureString(qty, GetFont("小号字体")).Height;
                        print_text_width = 0;
                        print_text = "-".PadLeft(lineLen, '-');
                        g.DrawString(print_text, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                        y += g.MeasureString(print_text, GetFont("小号字体")).Height;
                    }

                    string idx = 1 + ".";
                    // posPrintDetail holds the "unit" entry at this point in all three header
                    // branches, so the index and food name are drawn in the unit entry's font
                    // size.
                    float idx_dx = g.MeasureString(idx, GetFont(posPrintDetail.fontSize)).Width;

                    // print food list
                    g.DrawString(idx, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    print_text_width = print_text_width + idx_dx;
                    // Despite its name, y2 is the food name's width in pixels, compared against
                    // the space left after the index.
                    float y2 = g.MeasureString(foodName, GetFont(posPrintDetail.fontSize)).Width;
                    int charNum = Print.GetSubString(foodName);
                    float y3 = y;
                    if (y2 > print_text_dx - idx_dx)
                    {
                        // Picks the per-character advance that matches the font being wrapped;
                        // "大号字体" and "小号字体" map to their widths and any other key falls back to
                        // the medium width.
                        float swidth2 = mwidth3;
                        if (posPrintDetail.fontSize == "大号字体")
                        {
                            swidth2 = bwidth3;
                        }
                        else if (posPrintDetail.fontSize == "小号字体")
                        {
                            swidth2 = swidth3;
                        }
                        else
                        {
                            swidth2 = mwidth3;
                        }
                        // Converts the overflow in pixels into a character count. For example, a
                        // 200px name with dx=174 and a 12px index gives (200-174+12)/12 ≈ 3.2, so
                        // 3 characters move to the next line. The count is taken from charNum,
                        // which Print.GetSubString reports for the name.
                        int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((y2 - print_text_dx + print_text_width) / swidth2)));
                        string subString = Print.GetSubString(foodName, charNum - overNum);
                        // The remainder is built by removing the first part's text from the name
                        // and is drawn at x=0 on the next line without a second wrap check.
                        string restString = foodName.Replace(subString, "");
                        g.DrawString(subString, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width = 0;
                        y += g.MeasureString(subString, GetFont(posPrintDetail.fontSize)).Height;
                        g.DrawString(restString, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += g.MeasureString(restString, GetFont(posPrintDetail.fontSize)).Width;
                        // y3 marks the line below the name's last line; quantity and price move
                        // there if they do not fit beside the name.
                        y3 = y + g.MeasureString(restString, GetFont(posPrintDetail.fontSize)).Height;
                    }
                    else
                    {
                        // y is not advanced after the unwrapped name, so quantity and price are
                        // drawn on the same line as the name unless the overflow check moves them
                        // down.
                        g.DrawString(foodName, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += g.MeasureString(foodName, GetFont(posPrintDetail.fontSize)).Width;
                        y3 = y + g.MeasureString(foodName, GetFont(posPrintDetail.fontSize)).Height;
                    }

                    // print Qty & Price
                    PosPrintDetail qntyDetail = GetPostPrintDetail(posPrint.printDetails, "qnty");
                    // Appending the unit changes the quantity string's width, so it is measured
                    // again for the right-aligned placement.
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "unit");
                    if (posPrintDetail.isPrint)
                    {
                        foodQtyStr += unit;
                        foodQtyStrWidth = g.MeasureString(foodQtyStr, GetFont(qntyDetail.fontSize)).Width;
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                    PosPrintDetail orgPriceDetail2 = GetPostPrintDetail(posPrint.printDetails, "orgprice");
                    if (posPrintDetail.isPrint)
                    {
                        string priceStr = CutQty(orgPrice, posPrintDetail.round, 8);
                        float priceWidth = g.MeasureString(priceStr, GetFont(posPrintDetail.fontSize)).Width;
                        // If the name's end plus quantity plus reserved price space passes the
                        // margin, the values drop to y3, the line under the name.
                        if (print_text_width + foodQtyStrWidth + footQtyStrWidth > print_text_dx)
                        {
                            print_text_width = 0;
                            y = y3;
                        }
                        // Quantity's x is measured back from the margin by its own width and the
                        // reserved price width, so it ends where the price column begins.
                        g.DrawString(foodQtyStr, GetFont(qntyDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth - footQtyStrWidth, y);
                        print_text_width += g.MeasureString(foodQtyStr, GetFont(qntyDetail.fontSize)).Width;
                        // The price value is right-aligned by its own width, and y then moves past
                        // the shared line.
                        g.DrawString(priceStr, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_dx - priceWidth, y);
                        y += g.MeasureString(priceStr, GetFont(posPrintDetail.fontSize)).Height;
                    }
                    else if (orgPriceDetail2.isPrint)
                    {
                        // With only orgprice on, the value shown is price (10), using the orgprice
                        // entry's rounding and font.
                        string originalPrice = CutQty(price, orgPriceDetail2.round, 8);
                        float originalPriceWidth = g.MeasureString(originalPrice, GetFont(orgPriceDetail2.fontSize)).Width;
                        if (print_text_width + foodQtyStrWidth + footQtyStrWidth > print_text_dx)
                        {
                            print_text_width = 0;
                            y = y3;
                        }
                        g.DrawString(foodQtyStr, GetFont(qntyDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth - footQtyStrWidth, y);
                        print_text_width = print_text_width + g.MeasureString(foodQtyStr, GetFont(qntyDetail.fontSize)).Width;
                        g.DrawString(originalPrice, GetFont(orgPriceDetail2.fontSize), Brushes.Black, print_text_dx - originalPriceWidth, y);
                        y += g.MeasureString(originalPrice, GetFont(orgPriceDetail2.fontSize)).Height;
                    }
                    else
                    {
                        // With no price column, the quantity is drawn at three quarters of the
                        // usable width, in the font of the "price" entry that posPrintDetail holds
                        // at this point.
                        g.DrawString(foodQtyStr, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_dx * 3 / 4, y);
                        print_text_width += g.MeasureString(foodQtyStr, GetFont(posPrintDetail.fontSize)).Width;
                        y += g.MeasureString(foodQtyStr, GetFont(posPrintDetail.fontSize)).Height;
                    }

                    // When both price tags are on, a right-aligned "原价：" line follows, formatted
                    // with the price entry's rounding.
                    if (posPrintDetail.isPrint && orgPriceDetail2.isPrint)
                    {
                        string orgPriceStr = CutQty(price, posPrintDetail.round, 8);
                        float priceWidth2 = g.MeasureString("原价：" + orgPriceStr, GetFont(posPrintDetail.fontSize)).Width;
                        g.DrawString("原价：" + orgPriceStr, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_dx - priceWidth2, y);
                        y += g.MeasureString(orgPriceStr, GetFont(posPrintDetail.fontSize)).Height;
                    }

                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "returntxt");
                    if (posPrintDetail.isPrint)
                    {
                        string returntxt = "原因:出品太慢";
                        print_text_width = 0;
                        g.DrawString(returntxt, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        y += g.MeasureString(returntxt, GetFont(posPrintDetail.fontSize)).Height;
                    }

                    // salememo沽清补货
                    PosPrintDetail salememoDetail = GetPostPrintDetail(posPrint.printDetails, "salememo");
                    DrawStringCommon(g, salememoDetail, salememo, print_text_dx, ref print_text_width, ref y);

                    // The same printType and isprintdetail gate as the column layout decides
                    // whether taste and the hcflow_id/hc_no rows are printed.
                    if (posPrint.printType != Utils.ToStringEx(17) & isprintdetail)
                    {
                        if (lineFeed) // 口味做法换行
                        {
                            if (tasteDetail.isPrint)
                            {
                                // Taste labels start at the index width, so they line up under the
                                // food name; xx then holds the x just past the label, where the
                                // option text starts.
                                float xx = print_text_width;
                                print_text_width = idx_dx;
                                g.DrawString("做法:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("做法:", GetFont("小号字体")).Width;
                                y += g.MeasureString("做法:", GetFont("小号字体")).Height;
                                xx = print_text_width;

                                print_text_width = xx;
                                string zasuo = "爆炒";
                                decimal zasuoPrice = new Decimal(0);
                                float zasuoWidth = g.MeasureString(zasuo, GetFont(tasteDetail.fontSize)).Width;
                                int charNum1 = Print.GetSubString(zasuo);
                                float y3_1 = y;
                                // An option is wrapped when its width exceeds the space after the
                                // index; the split itself is measured from the current x, so the
                                // two widths used differ by the label's width.
                                if (zasuoWidth > print_text_dx - idx_dx)
                                {
                                    float swidth2 = mwidth3;
                                    if (tasteDetail.fontSize == "大号字体")
                                    {
                                        swidth2 = bwidth3;
                                    }
                                    else if (tasteDetail.fontSize == "小号字体")
                                    {
                                        swidth2 = swidth3;
                                    }
                                    else
                                    {
                                        swidth2 = mwidth3;
                                    }
                                    int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((zasuoWidth - print_text_dx + print_text_width) / swidth2)));
                                    string subString = Print.GetSubString(zasuo, charNum1 - overNum);
                                    string restString = zasuo.Replace(subString, "");
                                    g.DrawString(subString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width = 0;
                                    y += g.MeasureString(subString, GetFont(tasteDetail.fontSize)).Height;
                                    g.DrawString(restString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Width;
                                    y3_1 = y + g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    print_text_width = xx;
                                    g.DrawString(zasuo, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(zasuo, GetFont(tasteDetail.fontSize)).Width;
                                    y3_1 = y + g.MeasureString(zasuo, GetFont(tasteDetail.fontSize)).Height;
                                }

                                // Each taste option shows quantity and, when price is on, its own
                                // price, placed with the same reserved-width rule as the item row.
                                posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                                string zasuoPrice2 = CutQty(zasuoPrice, posPrintDetail.round, 8);
                                float zszasuoPriceWidth = g.MeasureString(zasuoPrice2, GetFont(tasteDetail.fontSize)).Width;
                                if (posPrintDetail.isPrint)
                                {
                                    // The overflow rule is the item row's: if the option's end
                                    // plus quantity and reserved price width passes the margin,
                                    // the values drop to the line below the option.
                                    if (print_text_width + foodQtyStrWidth + footQtyStrWidth > print_text_dx)
                                    {
                                        print_text_width = 0;
                                        y = y3_1;
                                    }
                                    g.DrawString(foodQtyStr2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth - footQtyStrWidth, y);
                                    print_text_width = print_text_width + g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Width;
                                    g.DrawString(zasuoPrice2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - zszasuoPriceWidth, y);
                                    y += g.MeasureString(zasuoPrice2, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    // Without a price column only the quantity is right-aligned,
                                    // so the overflow check leaves out the reserved price width.
                                    if (print_text_width + foodQtyStrWidth > print_text_dx)
                                    {
                                        print_text_width = 0;
                                        y = y3_1;
                                    }
                                    g.DrawString(foodQtyStr2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth, y);
                                    print_text_width = print_text_width + g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Width;
                                    y += g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Height;
                                }

                                print_text_width = xx;
                                // The second option restarts at xx, the x just after the "做法:"
                                // label, so both options line up under the same start point.
                                string b8f = "八分熟";
                                decimal b8fPrice = new Decimal(2);
                                float b8fWidth = g.MeasureString(b8f, GetFont(tasteDetail.fontSize)).Width;
                                int charNum2 = Print.GetSubString(b8f);
                                float y3_2 = y;
                                if (b8fWidth > print_text_dx - idx_dx)
                                {
                                    float swidth2 = mwidth3;
                                    if (tasteDetail.fontSize == "大号字体")
                                    {
                                        swidth2 = bwidth3;
                                    }
                                    else if (tasteDetail.fontSize == "小号字体")
                                    {
                                        swidth2 = swidth3;
                                    }
                                    else
                                    {
                                        swidth2 = mwidth3;
                                    }
                                    int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((b8fWidth - print_text_dx + print_text_width) / swidth2)));
                                    string subString = Print.GetSubString(b8f, charNum2 - overNum);
                                    string restString = b8f.Replace(subString, "");
                                    g.DrawString(subString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width = 0;
                                    y += g.MeasureString(subString, GetFont(tasteDetail.fontSize)).Height;
                                    g.DrawString(restString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Width;
                                    y3_2 = y + g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    print_text_width = xx;
                                    g.DrawString(b8f, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(b8f, GetFont(tasteDetail.fontSize)).Width;
                                    y3_2 = y + g.MeasureString(b8f, GetFont(tasteDetail.fontSize)).Height;
                                }

                                posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                                string b8fPrice2 = CutQty(b8fPrice, posPrintDetail.round, 8);
                                float b8fPriceTotalWidth = g.MeasureString(b8fPrice2, GetFont(tasteDetail.fontSize)).Width;
                                if (posPrintDetail.isPrint)
                                {
                                    if (print_text_width + foodQtyStrWidth + footQtyStrWidth > print_text_dx)
                                    {
                                        print_text_width = 0;
                                        y = y3_2;
                                    }
                                    g.DrawString(foodQtyStr2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth - footQtyStrWidth, y);
                                    print_text_width = print_text_width + g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Width;
                                    g.DrawString(b8fPrice2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - zszasuoPriceWidth, y);
                                    y += g.MeasureString(b8fPrice2, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    if (print_text_width + foodQtyStrWidth > print_text_dx)
                                    {
                                        print_text_width = 0;
                                        y = y3_2;
                                    }
                                    g.DrawString(foodQtyStr2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth, y);
                                    print_text_width = print_text_width + g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Width;
                                    y += g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Height;
                                }

                                // The "口味:" group repeats the pattern: the label on its own line
                                // at the index indent, then the option at the x just past the
                                // label.
                                string wl = "微辣";
                                float xx2 = print_text_width;
                                print_text_width = idx_dx;
                                g.DrawString("口味:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("口味:", GetFont("小号字体")).Width;
                                y += g.MeasureString("口味:", GetFont("小号字体")).Height;
                                xx2 = print_text_width;

                                print_text_width = xx2;
                                float wlWidth = g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Width;
                                int charNum3 = Print.GetSubString(wl);
                                float y3_3 = y;
                                // This wrap check compares against the space left after the label
                                // itself, not after the index as the two options above do.
                                if (wlWidth > print_text_dx - print_text_width)
                                {
                                    float swidth2 = mwidth3;
                                    if (tasteDetail.fontSize == "大号字体")
                                    {
                                        swidth2 = bwidth3;
                                    }
                                    else if (tasteDetail.fontSize == "小号字体")
                                    {
                                        swidth2 = swidth3;
                                    }
                                    else
                                    {
                                        swidth2 = mwidth3;
                                    }
                                    int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((wlWidth - print_text_dx + print_text_width) / swidth2)));
                                    string subString = Print.GetSubString(wl, charNum3 - overNum);
                                    string restString = wl.Replace(subString, "");
                                    g.DrawString(subString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width = 0;
                                    y += g.MeasureString(subString, GetFont(tasteDetail.fontSize)).Height;
                                    g.DrawString(restString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Width;
                                    y3_3 = y + g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    print_text_width = xx2;
                                    g.DrawString(wl, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Width;
                                    y3_3 = y + g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Height;
                                }

                                posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                                zasuoPrice2 = CutQty(zasuoPrice, posPrintDetail.round, 8);
                                zszasuoPriceWidth = g.MeasureString(zasuoPrice2, GetFont(tasteDetail.fontSize)).Width;
                                if (posPrintDetail.isPrint)
                                {
                                    if (print_text_width + foodQtyStrWidth + footQtyStrWidth > print_text_dx)
                                    {
                                        print_text_width = 0;
                                        y = y3_3;
                                    }
                                    g.DrawString(foodQtyStr2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth - footQtyStrWidth, y);
                                    print_text_width = print_text_width + g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Width;
                                    g.DrawString(zasuoPrice2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - zszasuoPriceWidth, y);
                                    y += g.MeasureString(zasuoPrice2, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    if (print_text_width + foodQtyStrWidth > print_text_dx)
                                    {
                                        print_text_width = 0;
                                        y = y3_3;
                                    }
                                    g.DrawString(foodQtyStr2, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_dx - foodQtyStrWidth, y);
                                    print_text_width = print_text_width + g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Width;
                                    y += g.MeasureString(foodQtyStr2, GetFont(tasteDetail.fontSize)).Height;
                                }
                            }
                        }
                        else // 口味做法不换行
                        {
                            // As in the column layout, the single-line taste path sets the totals
                            // to 1 and 15 before they are printed.
                            totalQty = 1;
                            totalAmt = 15;
                            if (tasteDetail.isPrint)
                            {
                                float xx2 = print_text_width;
                                print_text_width = idx_dx;
                                g.DrawString("做法:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("做法:", GetFont("小号字体")).Width;
                                y += g.MeasureString("做法:", GetFont("小号字体")).Height;
                                xx2 = print_text_width;

                                print_text_width = xx2;
                                // The joined options are wrapped once against the space after the
                                // index, with y advancing directly rather than through a saved y3,
                                // since no price column follows.
                                string temp = "爆炒,八分熟";
                                float tempWidth = g.MeasureString(temp, GetFont(tasteDetail.fontSize)).Width;
                                int charNum3 = Print.GetSubString(temp);
                                float y3_3 = y;
                                if (tempWidth > print_text_dx - idx_dx)
                                {
                                    float swidth2 = mwidth3;
                                    if (tasteDetail.fontSize == "大号字体")
                                    {
                                        swidth2 = bwidth3;
                                    }
                                    else if (tasteDetail.fontSize == "小号字体")
                                    {
                                        swidth2 = swidth3;
                                    }
                                    else
                                    {
                                        swidth2 = mwidth3;
                                    }
                                    int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((tempWidth - print_text_dx + print_text_width) / swidth2)));
                                    string subString = Print.GetSubString(temp, charNum3 - overNum);
                                    string restString = temp.Replace(subString, "");
                                    g.DrawString(subString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width = 0;
                                    y += g.MeasureString(subString, GetFont(tasteDetail.fontSize)).Height;
                                    g.DrawString(restString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Width;
                                    y += g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    print_text_width = xx2;
                                    g.DrawString(temp, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(temp, GetFont(tasteDetail.fontSize)).Width;
                                    y += g.MeasureString(temp, GetFont(tasteDetail.fontSize)).Height;
                                }

                                // The "口味:" label is drawn at the index indent on its own line,
                                // and its single option starts just past the label width.
                                string wl = "微辣";
                                float xx3 = print_text_width;
                                print_text_width = idx_dx;
                                g.DrawString("口味:", GetFont("小号字体"), Brushes.Black, print_text_width, y);
                                print_text_width = print_text_width + g.MeasureString("口味:", GetFont("小号字体")).Width;
                                y += g.MeasureString("口味:", GetFont("小号字体")).Height;
                                xx3 = print_text_width;

                                print_text_width = xx3;
                                float wlWidth = g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Width;
                                charNum3 = Print.GetSubString(wl);
                                y3_3 = y;
                                if (wlWidth > print_text_dx - print_text_width)
                                {
                                    float swidth2 = mwidth3;
                                    if (tasteDetail.fontSize == "大号字体")
                                    {
                                        swidth2 = bwidth3;
                                    }
                                    else if (tasteDetail.fontSize == "小号字体")
                                    {
                                        swidth2 = swidth3;
                                    }
                                    else
                                    {
                                        swidth2 = mwidth3;
                                    }
                                    int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((wlWidth - print_text_dx + print_text_width) / swidth2)));
                                    string subString = Print.GetSubString(wl, charNum3 - overNum);
                                    string restString = wl.Replace(subString, "");
                                    g.DrawString(subString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width = 0;
                                    y += g.MeasureString(subString, GetFont(tasteDetail.fontSize)).Height;
                                    g.DrawString(restString, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Width;
                                    y += g.MeasureString(restString, GetFont(tasteDetail.fontSize)).Height;
                                }
                                else
                                {
                                    print_text_width = xx3;
                                    g.DrawString(wl, GetFont(tasteDetail.fontSize), Brushes.Black, print_text_width, y);
                                    print_text_width += g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Width;
                                    y += g.MeasureString(wl, GetFont(tasteDetail.fontSize)).Height;
                                }
                            }
                        }
                        // Reached whenever the printType gate passes, whichever taste layout ran.
                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "hcflow_id");
                        DrawStringCommon(g, posPrintDetail, "15", print_text_dx, ref print_text_width, ref y);

                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "hc_no");
                        DrawStringCommon(g, posPrintDetail, "1907120000035", print_text_dx, ref print_text_width, ref y);
                    }
                }
                // The closing divider of the item section is drawn only when isprintdetail is
                // true.
                print_text_width = 0;
                print_text = "-".PadLeft(lineLen, '-');
                g.DrawString(print_text, GetFont("小号字体"), Brushes.Black, print_text_width, y);
                y += g.MeasureString(print_text, GetFont("小号字体")).Height;
            }

            // qntyAmt
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "qntyAmt");
            // The "qntyAmt" and "priceAmt" entries must exist because isPrint is read directly.
            // Both rows need isprintdetail as well, and the single & evaluates both sides.
            if (posPrintDetail.isPrint & isprintdetail)
            {
                string qnt = "总数量:";
                float qntWidth = g.MeasureString(qnt, GetFont(posPrintDetail.fontSize)).Width;
                // Totals use the two-argument CutQty, so whole numbers follow the rounding setting
                // and fractional totals always show two decimals.
                string qntPrice = CutQty(totalQty, posPrintDetail.round);
                float qntPriceWidth = g.MeasureString(qntPrice, GetFont(posPrintDetail.fontSize)).Width;
                g.DrawString(qnt, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                print_text_width = print_text_width + qntWidth;
                float swidth2;
                if (posPrintDetail.fontSize == "大号字体")
                {
                    swidth2 = bwidth3;
                }
                else if (posPrintDetail.fontSize == "小号字体")
                {
                    swidth2 = swidth3;
                }
                else
                {
                    swidth2 = mwidth3;
                }
                g.DrawString(qntPrice, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                y += g.MeasureString(qntPrice, GetFont(posPrintDetail.fontSize)).Height;
                print_text_width = 0;
            }
            // priceAmt
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "priceAmt");
            // The amount row is drawn in the same way: the label at the left margin and the value
            // straight after it.
            if (posPrintDetail.isPrint & isprintdetail)
            {
                print_text_width = 0;
                string totlePrice = "总金额:";
                float totlePriceWidth = g.MeasureString(totlePrice, GetFont(posPrintDetail.fontSize)).Width;
                string priceTotal = CutQty(totalAmt, posPrintDetail.round);
                float priceTotalWidth = g.MeasureString(priceTotal, GetFont(posPrintDetail.fontSize)).Width;
                g.DrawString(totlePrice, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                print_text_width = print_text_width + totlePriceWidth;
                g.DrawString(priceTotal, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                y += g.MeasureString(priceTotal, GetFont(posPrintDetail.fontSize)).Height;
            }

            // The print-time row wraps once like DrawStringCommon, except that the available width
            // is the full line since it has no separate label.
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "date");
            if (posPrintDetail.isPrint)
            {
                print_text_width = 0;
                print_text = "打印时间:" + DateTimeEx.GetNowLongDate;
                int charNum = Print.GetSubString(print_text);
                float textWidth = g.MeasureString(print_text, GetFont(posPrintDetail.fontSize)).Width;
                if (textWidth > print_text_dx)
                {
                    float swidth2 = mwidth3;
                    if (posPrintDetail.fontSize == "大号字体")
                    {
                        swidth2 = bwidth3;
                    }
                    else if (posPrintDetail.fontSize == "小号字体")
                    {
                        swidth2 = swidth3;
                    }
                    else
                    {
                        swidth2 = mwidth3;
                    }
                    // The overflow is counted in characters from the excess over the full width.
                    // For example, a 190px string, dx=174 and a 6px advance give 16/6 ≈ 2.7, so 3
                    // characters go to the second line.
                    int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((textWidth - print_text_dx) / swidth2)));
                    string text = Print.GetSubString(print_text, charNum - overNum);
                    string s = print_text.Replace(text, "");
                    g.DrawString(text, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    print_text_width = 0;
                    y += g.MeasureString(text, GetFont(posPrintDetail.fontSize)).Height;
                    g.DrawString(s, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    y += g.MeasureString(s, GetFont(posPrintDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(print_text, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    y += g.MeasureString(print_text, GetFont(posPrintDetail.fontSize)).Height;
                }
            }
        }
        /// <summary>
        /// Draws a checkout-bill preview: a header of label:value rows, an item table, then the
        /// payment and member rows. someColNameAndQty picks a table whose column widths come from
        /// the configured columns; otherwise the header comes from fixed space-padded strings
        /// chosen by printSize. The shared dash-width fields are set here first, as in DrawString,
        /// and "=" is used for dividers instead of "-".
        /// </summary>
        public void PosDrawString(Graphics g, PosPrinter posPrint, bool someColNameAndQty = false)
        {
            PosPrintDetail posPrintDetail = null;
            string print_text = string.Empty;

            float print_text_width = 0;
            float y = 0;

            // Same measurement as DrawString: per-character advances for the three font sizes and
            // a usable width of printSize small-font dashes minus four advances.
            float swidth = g.MeasureString("-", GetFont()).Width;
            float width1 = g.MeasureString("--", GetFont()).Width;
            this.swidth3 = width1 - swidth;

            float mwidth = g.MeasureString("-", GetFont("中号字体")).Width;
            float width2 = g.MeasureString("--", GetFont("中号字体")).Width;
            this.mwidth3 = width2 - mwidth;

            float bwidth = g.MeasureString("-", GetFont("大号字体")).Width;
            float width3 = g.MeasureString("--", GetFont("大号字体")).Width;
            this.bwidth3 = width3 - bwidth;

            print_text = "-".PadLeft(posPrint.printSize, '-');
            float print_text_dx = g.MeasureString(print_text, GetFont()).Width;
            print_text_dx -= 4 * swidth3;
            // Title
            string title = Utils.ToStringEx(posPrint.softId);

            // sheet_no
            string sheet_no = "000001" + DateTime.Now.ToString("yyMMdd") + "00001";

            int flowLength = biz.GetFlowLength();
            // flow_id
            string flow_id = "0001";
            flow_id = sheet_no.Length > flowLength ? sheet_no.Substring(sheet_no.Length - flowLength, flowLength) : sheet_no;

            // orderDate
            string orderDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Title
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Title");
            // This method looks up "Title" with a capital T while DrawString uses "title"; the
            // entry must exist because isPrint is read directly.
            if (posPrintDetail.isPrint)
            {
                print_text = posPrintDetail.PrintName;
                print_text_width = g.MeasureString(print_text, GetFont(posPrintDetail.fontSize)).Width;
                int padNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((print_text_dx - print_text_width) / (this.bwidth3 * 2))));
                print_text = Print.PaddingLeft(print_text, padNum);
                print_text_width = 0f;
                g.DrawString(print_text, GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                y += g.MeasureString(print_text, GetFont(posPrintDetail.fontSize)).Height;
                print_text_width = 0f;
            }

            // DYBT1
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "DYBT1");
            // An empty value makes DrawStringCommon print only the label and move down one line,
            // so the DYBT1 and DYBT2 rows act as configurable heading lines.
            DrawStringCommon(g, posPrintDetail, string.Empty, print_text_dx, ref print_text_width, ref y);

            // DYBT2
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "DYBT2");
            DrawStringCommon(g, posPrintDetail, string.Empty, print_text_dx, ref print_text_width, ref y);

            // WorkNumber
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "WorkNumber");
            DrawStringCommon(g, posPrintDetail, "0001", print_text_dx, ref print_text_width, ref y);

            // MachineNumber
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "MachineNumber");
            DrawStringCommon(g, posPrintDetail, "01", print_text_dx, ref print_text_width, ref y);

            // Sect
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Sect");
            DrawStringCommon(g, posPrintDetail, "早市", print_text_dx, ref print_text_width, ref y);

            // Desk
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Desk");
            DrawStringCommon(g, posPrintDetail, "001", print_text_dx, ref print_text_width, ref y);

            // sheet_no
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Sheet_no");
            DrawStringCommon(g, posPrintDetail, "000001" + DateTime.Now.ToString("yyMMdd") + "00001", print_text_dx, ref print_text_width, ref y);

            // OrderTime
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "OrderTime");
            print_text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            DrawStringCommon(g, posPrintDetail, print_text, print_text_dx, ref print_text_width, ref y);

            // EndTime
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "EndTime");
            print_text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            DrawStringCommon(g, posPrintDetail, print_text, print_text_dx, ref print_text_width, ref y);

            // ordermark
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "ordermark");
            DrawStringCommon(g, posPrintDetail, "我是单注", print_text_dx, ref print_text_width, ref y);

            print_text_width = 0;
            // The divider is a row of "=" signs, as many as the small-font dash advance fits into
            // the usable width.
            int lineLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((print_text_dx - print_text_width) / swidth3)));
            print_text = "=".PadLeft(lineLen, '=');
            g.DrawString(print_text, GetFont(), Brushes.Black, print_text_width, y);
            y += g.MeasureString(print_text, GetFont()).Height;

            // Title row
            if (someColNameAndQty)
            {
                // Column-driven table: qty, original price, real price and subtotal each count as
                // a column, and the name counts as one only when it is not placed on its own line.
                int printColNum = 0; // 需要打印的商品列数
                bool IsPrintFoodName = false; // 是否打印商品名

                PosPrintDetail FoodName = GetPostPrintDetail(posPrint.printDetails, "FoodName");
                PosPrintDetail number = GetPostPrintDetail(posPrint.printDetails, "FoodNumber");
                PosPrintDetail mXOriginalPrice = GetPostPrintDetail(posPrint.printDetails, "MXOriginalPrice");
                PosPrintDetail realPrice = GetPostPrintDetail(posPrint.printDetails, "RealPrice");
                PosPrintDetail smallPlan = GetPostPrintDetail(posPrint.printDetails, "SmallPlan");

                // IsPrintFoodName is set by the FoodNumber entry: when quantity is printed, the
                // name moves to its own line above the numbers and no longer takes up a column.
                if (number.isPrint)
                {
                    printColNum++;
                    IsPrintFoodName = true;
                }
                else
                {
                    IsPrintFoodName = false;
                }

                if (FoodName.isPrint)
                {
                    if (!IsPrintFoodName)
                    {
                        printColNum++;
                    }
                }

                if (mXOriginalPrice.isPrint)
                {
                    printColNum++;
                }
                if (realPrice.isPrint)
                {
                    printColNum++;
                }
                if (smallPlan.isPrint)
                {
                    printColNum++;
                }

                // 平均分配宽度1 ：2 （靠右靠左）
                int px = lineLen - 8;
                // Widths here are character counts passed to Print.GetPrintText, not pixels. For
                // example, lineLen 29 gives px=21 and step2=7. When the name takes a column, px
                // drops to 14, and with two numeric columns each gets 7.
                int step2 = px / 3;
                if (!IsPrintFoodName)
                {
                    px -= step2;
                }

                // The zero guard keeps the step division defined when no column is enabled.
                if (printColNum == 0)
                    printColNum = 1;
                int step = px / printColNum;

                string name = "品名";
                string qty = "数量";
                string orgPrice = "原价";
                string realprice = "实价";
                string smallprice = "小计";

                // The header cells are measured with the typographic format that counts trailing
                // spaces, so the padded cell widths recorded here can be reused as x offsets for
                // the data rows.
                StringFormat format = StringFormat.GenericTypographic;
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                float nameLength = 0;
                float qtyLength = 0;
                float orgPriceLength = 0;
                float realpriceLength = 0;
                float smallpriceLength = 0;

                float lineWidth = 0;
                // With the name on its own line, its header is drawn alone and y advances. Then
                // the numeric headers start at x=0 on the next line, each padded to step
                // characters.
                if (IsPrintFoodName)
                {
                    if (FoodName.isPrint)
                    {
                        print_text_width = 0;
                        g.DrawString(name, GetFont(), Brushes.Black, print_text_width, y);
                        y += g.MeasureString(name, GetFont()).Height;
                    }
                    if (number.isPrint)
                    {
                        qty = Print.GetPrintText(qty, "Left", step);
                        print_text_width = 0;
                        g.DrawString(qty, GetFont(), Brushes.Black, print_text_width, y);
                        qtyLength = g.MeasureString(qty, GetFont(), 0, format).Width;
                        print_text_width += qtyLength;
                    }
                    if (mXOriginalPrice.isPrint)
                    {
                        orgPrice = Print.GetPrintText(orgPrice, "Left", step);
                        g.DrawString(orgPrice, GetFont(), Brushes.Black, print_text_width, y);
                        orgPriceLength = g.MeasureString(orgPrice, GetFont(), 0, format).Width;
                        print_text_width += orgPriceLength;
                    }
                    if (realPrice.isPrint)
                    {
                        // lineWidth records where the real-price column starts, so the taste lines
                        // later can place their "0" price under it.
                        lineWidth = print_text_width;
                        realprice = Print.GetPrintText(realprice, "Left", step);
                        g.DrawString(realprice, GetFont(), Brushes.Black, print_text_width, y);
                        realpriceLength = g.MeasureString(realprice, GetFont(), 0, format).Width;
                        print_text_width += realpriceLength;
                    }
                    if (smallPlan.isPrint)
                    {
                        smallprice = Print.GetPrintText(smallprice, "Left", step);
                        g.DrawString(smallprice, GetFont(), Brushes.Black, print_text_width, y);
                        smallpriceLength = g.MeasureString(smallprice, GetFont(), 0, format).Width;
                        print_text_width += smallpriceLength;
                    }
                }
                else
                {
                    if (FoodName.isPrint)
                    {
                        print_text_width = 0;
                        name = Print.GetPrintText(name, "Left", step2);
                        g.DrawString(name, GetFont(), Brushes.Black, print_text_width, y);
                        nameLength = g.MeasureString(name, GetFont(), 0, format).Width;
                        print_text_width += nameLength;
                    }
                    if (number.isPrint)
                    {
                        qty = Print.GetPrintText(qty, "Left", step);
                        g.DrawString(qty, GetFont(), Brushes.Black, print_text_width, y);
                        qtyLength = g.MeasureString(qty, GetFont(), 0, format).Width;
                        print_text_width += qtyLength;
                    }
                    if (mXOriginalPrice.isPrint)
                    {
                        orgPrice = Print.GetPrintText(orgPrice, "Left", step);
                        g.DrawString(orgPrice, GetFont(), Brushes.Black, print_text_width, y);
                        orgPriceLength = g.MeasureString(orgPrice, GetFont(), 0, format).Width;
                        print_text_width += orgPriceLength;
                    }
                    if (realPrice.isPrint)
                    {
                        lineWidth = print_text_width;
                        realprice = Print.GetPrintText(realprice, "Left", step);
                        g.DrawString(realprice, GetFont(), Brushes.Black, print_text_width, y);
                        realpriceLength = g.MeasureString(realprice, GetFont(), 0, format).Width;
                        print_text_width += realpriceLength;
                    }

                    if (smallPlan.isPrint)
                    {
                        smallprice = Print.GetPrintText(smallprice, "Left", step);
                        g.DrawString(smallprice, GetFont(), Brushes.Black, print_text_width, y);
                        smallpriceLength = g.MeasureString(smallprice, GetFont(), 0, format).Width;
                        print_text_width += smallpriceLength;
                    }
                }

                // The header line height is taken from the name label even when it was not drawn,
                // so y always moves by one small-font line.
                y += g.MeasureString(name, GetFont()).Height;

                print_text_width = 0;
                print_text = "=".PadLeft(lineLen, '=');
                g.DrawString(print_text, GetFont(), Brushes.Black, print_text_width, y);
                y += g.MeasureString(print_text, GetFont()).Height;

                print_text_width = 0;
                if (IsPrintFoodName)
                {
                    if (FoodName.isPrint)
                    {
                        // posPrintDetail still holds the "ordermark" entry, so the sample rows are
                        // drawn in its font size; that entry must exist here.
                        g.DrawString("麻婆豆腐", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        y += g.MeasureString("麻婆豆腐", GetFont(posPrintDetail.fontSize)).Height;
                    }

                    if (number.isPrint)
                    {
                        g.DrawString("1", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += qtyLength;
                    }

                    if (mXOriginalPrice.isPrint)
                    {
                        g.DrawString("10", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += orgPriceLength;
                    }

                    if (realPrice.isPrint)
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += realpriceLength;
                    }

                    if (smallPlan.isPrint)
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += smallpriceLength;
                    }
                }
                else
                {
                    if (FoodName.isPrint)
                    {
                        g.DrawString("麻婆豆腐", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += nameLength;
                    }
                    if (number.isPrint)
                    {
                        g.DrawString("1", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += qtyLength;
                    }
                    if (mXOriginalPrice.isPrint)
                    {
                        g.DrawString("10", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += orgPriceLength;
                    }
                    if (realPrice.isPrint)
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += realpriceLength;
                    }
                    if (smallPlan.isPrint)
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                        print_text_width += smallpriceLength;
                    }
                }
                // Each value row moves y by the small-font height of the name label, whatever font
                // size the values were drawn in.
                y += g.MeasureString(name, GetFont()).Height;
                // The sub-item name "子菜" gets its own line only when the name column is on; its
                // values then follow on the next line.
                if (FoodName.isPrint)
                {
                    print_text_width = 0;
                    g.DrawString("子菜", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    y += g.MeasureString("子菜", GetFont(posPrintDetail.fontSize)).Height;
                }

                // When the name occupies a column, the sub-item's values start after the name
                // column width, so they line up under the header cells.
                if (IsPrintFoodName)
                {
                    print_text_width = 0;
                }
                else
                {
                    print_text_width = nameLength;
                }

                if (number.isPrint)
                {
                    g.DrawString("1", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    print_text_width += qtyLength;
                }

                if (mXOriginalPrice.isPrint)
                {
                    g.DrawString("10", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    print_text_width += orgPriceLength;
                }

                if (realPrice.isPrint)
                {
                    g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    print_text_width += realpriceLength;
                }

                if (smallPlan.isPrint)
                {
                    g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, print_text_width, y);
                    print_text_width += smallpriceLength;
                }

                y += g.MeasureString(name, GetFont()).Height;

                // The "Taste" entry sets the font for both taste lines. Its "0" price appears
                // under the real-price column only when that column is printed.
                posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Taste");
                string str = "口味：麻辣";
                g.DrawString(str, GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                if (realPrice.isPrint)
                    g.DrawString("0", GetFont(posPrintDetail.fontSize), Brushes.Black, lineWidth, y);
                y += g.MeasureString(str, GetFont(posPrintDetail.fontSize)).Height;
                str = "做法：爆炒";
                g.DrawString(str, GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                if (realPrice.isPrint)
                    g.DrawString("0", GetFont(posPrintDetail.fontSize), Brushes.Black, lineWidth, y);
                y += g.MeasureString(str, GetFont(posPrintDetail.fontSize)).Height;
            }
            else
            {
                // Without column sizing, the header is built from fixed space-padded cells, with
                // narrower cells for paper of 32 characters or fewer and wider ones above that.
                if (posPrint.printSize <= 32)
                {
                    // A disabled column is replaced by six spaces so later cells keep roughly
                    // their place; the subtotal cell is last and has no padding.
                    string txt = string.Empty;
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "FoodName");
                    if (posPrintDetail.isPrint)
                    {
                        txt = "品名   ";
                    }
                    else
                    {
                        txt = "      ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "FoodNumber");
                    if (posPrintDetail.isPrint)
                    {
                        txt += "数量  ";
                    }
                    else
                    {
                        txt += "      ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "MXOriginalPrice");
                    if (posPrintDetail.isPrint)
                    {
                        txt += "原价  ";
                    }
                    else
                    {
                        txt += "      ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "RealPrice");
                    if (posPrintDetail.isPrint)
                    {
                        txt += "实价  ";
                    }
                    else
                    {
                        txt += "      ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "SmallPlan");
                    if (posPrintDetail.isPrint)
                    {
                        txt += "小计";
                    }
                    float orgPriceWidth = g.MeasureString(txt, GetFont()).Width;

                    print_text_width = 0;
                    g.DrawString(txt, GetFont(), Brushes.Black, print_text_width, y);
                    y += g.MeasureString(txt, GetFont()).Height;

                    print_text_width = 0;
                    print_text = "=".PadLeft(lineLen, '=');
                    g.DrawString(print_text, GetFont(), Brushes.Black, print_text_width, y);
                    y += g.MeasureString(print_text, GetFont()).Height;

                    // The data rows below use the Taste entry's font, and this same entry decides
                    // whether the sub-item and taste lines are printed at all.
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Taste");
                    StringFormat format = StringFormat.GenericTypographic;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                    // Column x offsets are the cumulative widths of the labelled header cells,
                    // measured with trailing spaces. They are the same whether or not a column was
                    // blanked, because the blank placeholders are never measured.
                    float len1 = g.MeasureString("品名   ", GetFont(), 0, format).Width;
                    float len2 = g.MeasureString("数量  ", GetFont(), 0, format).Width;
                    float len3 = g.MeasureString("原价  ", GetFont(), 0, format).Width;
                    float len4 = g.MeasureString("实价  ", GetFont(), 0, format).Width;

                    // Which cells appear in the finished header text decides which sample values
                    // are drawn. The name goes on its own line, and the numbers share the next
                    // line.
                    if (txt.Contains("品名"))
                    {
                        g.DrawString("麻婆豆腐", GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                        y += g.MeasureString("麻婆豆腐", GetFont(posPrintDetail.fontSize)).Height;
                    }
                    if (txt.Contains("数量"))
                    {
                        g.DrawString("1", GetFont(posPrintDetail.fontSize), Brushes.Black, len1, y);
                    }
                    if (txt.Contains("原价"))
                    {
                        g.DrawString("10", GetFont(posPrintDetail.fontSize), Brushes.Black, len2 + len1, y);
                    }
                    if (txt.Contains("实价"))
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                    }
                    if (txt.Contains("小计"))
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len4 + len3 + len2 + len1, y);
                    }

                    // The sample values share one line, so y moves once, by the height of "8" in
                    // the Taste font.
                    y += g.MeasureString("8", GetFont(posPrintDetail.fontSize)).Height;
                    if (posPrintDetail.isPrint)
                    {
                        if (txt.Contains("品名"))
                        {
                            g.DrawString("子菜", GetFont(posPrintDetail.fontSize), Brushes.Black, 10, y);
                            y += g.MeasureString("子菜", GetFont(posPrintDetail.fontSize)).Height;
                        }

                        if (txt.Contains("数量"))
                        {
                            g.DrawString("1", GetFont(posPrintDetail.fontSize), Brushes.Black, len1, y);
                        }
                        // The sub-item's price cells also need the "ItemcsPrice" entry, while its
                        // quantity depends only on the header; from here on posPrintDetail is that
                        // entry.
                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "ItemcsPrice");
                        if (txt.Contains("原价") && posPrintDetail.isPrint)
                        {
                            g.DrawString("10", GetFont(posPrintDetail.fontSize), Brushes.Black, len2 + len1, y);
                        }
                        if (txt.Contains("实价") && posPrintDetail.isPrint)
                        {
                            g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                        }
                        if (txt.Contains("小计") && posPrintDetail.isPrint)
                        {
                            g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len4 + len3 + len2 + len1, y);
                        }

                        y += g.MeasureString("8", GetFont(posPrintDetail.fontSize)).Height;

                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Taste");
                        string pt3 = "口味：麻辣";
                        g.DrawString(pt3, GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                        // The taste line's "0" price goes at the real-price column offset,
                        // len1+len2+len3.
                        g.DrawString("0", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                        y += g.MeasureString(pt3, GetFont(posPrintDetail.fontSize)).Height;
                        pt3 = "做法：爆炒";
                        g.DrawString(pt3, GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                        g.DrawString("0", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                        y += g.MeasureString(pt3, GetFont(posPrintDetail.fontSize)).Height;
                    }
                }
                else
                {
                    // The wide-paper header pads the name and quantity cells with more spaces than
                    // the narrow one; the rows below follow the same order as the narrow branch.
                    string txt2 = string.Empty;
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "FoodName");
                    if (posPrintDetail.isPrint)
                    {
                        txt2 = "品名         ";
                    }
                    else
                    {
                        txt2 = "            ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "FoodNumber");
                    if (posPrintDetail.isPrint)
                    {
                        txt2 += "数量   ";
                    }
                    else
                    {
                        txt2 += "      ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "MXOriginalPrice");
                    if (posPrintDetail.isPrint)
                    {
                        txt2 += "原价  ";
                    }
                    else
                    {
                        txt2 += "      ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "RealPrice");
                    if (posPrintDetail.isPrint)
                    {
                        txt2 += "实价   ";
                    }
                    else
                    {
                        txt2 += "      ";
                    }
                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "SmallPlan");
                    if (posPrintDetail.isPrint)
                    {
                        txt2 += "小计";
                    }
                    float headWidth = g.MeasureString(txt2, GetFont()).Width;

                    print_text_width = 0;
                    g.DrawString(txt2, GetFont(), Brushes.Black, print_text_width, y);
                    y += g.MeasureString(txt2, GetFont()).Height;

                    print_text_width = 0;
                    print_text = "=".PadLeft(lineLen, '=');
                    g.DrawString(print_text, GetFont(), Brushes.Black, print_text_width, y);
                    y += g.MeasureString(print_text, GetFont()).Height;

                    posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Taste");
                    StringFormat format = StringFormat.GenericTypographic;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                    // Offsets are measured from the wide header cells so the values line up under
                    // the longer labels.
                    float len1 = g.MeasureString("品名         ", GetFont(), 0, format).Width;
                    float len2 = g.MeasureString("数量   ", GetFont(), 0, format).Width;
                    float len3 = g.MeasureString("原价  ", GetFont(), 0, format).Width;
                    float len4 = g.MeasureString("实价   ", GetFont(), 0, format).Width;

                    if (txt2.Contains("品名"))
                    {
                        g.DrawString("麻婆豆腐", GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                        y += g.MeasureString("麻婆豆腐", GetFont(posPrintDetail.fontSize)).Height;
                    }
                    if (txt2.Contains("数量"))
                    {
                        g.DrawString("1", GetFont(posPrintDetail.fontSize), Brushes.Black, len1, y);
                    }
                    if (txt2.Contains("原价"))
                    {
                        g.DrawString("10", GetFont(posPrintDetail.fontSize), Brushes.Black, len2 + len1, y);
                    }
                    if (txt2.Contains("实价"))
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                    }
                    if (txt2.Contains("小计"))
                    {
                        g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len4 + len3 + len2 + len1, y);
                    }
                    y += g.MeasureString("8", GetFont(posPrintDetail.fontSize)).Height;

                    // As in the narrow branch, the Taste entry decides whether the sub-item and
                    // taste lines appear, and "ItemcsPrice" decides the sub-item prices.
                    if (posPrintDetail.isPrint)
                    {
                        if (txt2.Contains("品名"))
                        {
                            g.DrawString("子菜", GetFont(posPrintDetail.fontSize), Brushes.Black, 10, y);
                            y += g.MeasureString("子菜", GetFont(posPrintDetail.fontSize)).Height;
                        }

                        if (txt2.Contains("数量"))
                        {
                            g.DrawString("1", GetFont(posPrintDetail.fontSize), Brushes.Black, len1, y);
                        }
                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "ItemcsPrice");
                        if (txt2.Contains("原价") && posPrintDetail.isPrint)
                        {
                            g.DrawString("10", GetFont(posPrintDetail.fontSize), Brushes.Black, len2 + len1, y);
                        }
                        if (txt2.Contains("实价") && posPrintDetail.isPrint)
                        {
                            g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                        }
                        if (txt2.Contains("小计") && posPrintDetail.isPrint)
                        {
                            g.DrawString("8", GetFont(posPrintDetail.fontSize), Brushes.Black, len4 + len3 + len2 + len1, y);
                        }

                        y += g.MeasureString("8", GetFont(posPrintDetail.fontSize)).Height;

                        posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Taste");
                        string pt3 = "口味：麻辣";
                        g.DrawString(pt3, GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                        g.DrawString("0", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                        y += g.MeasureString(pt3, GetFont(posPrintDetail.fontSize)).Height;
                        pt3 = "做法：爆炒";
                        g.DrawString(pt3, GetFont(posPrintDetail.fontSize), Brushes.Black, 0, y);
                        g.DrawString("0", GetFont(posPrintDetail.fontSize), Brushes.Black, len3 + len2 + len1, y);
                        y += g.MeasureString(pt3, GetFont(posPrintDetail.fontSize)).Height;
                    }
                }
            }

            // Number
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Number");
            // Footer rows are plain label:value lines in printed order; missing or disabled tags
            // are skipped by DrawStringCommon without taking up any space.
            DrawStringCommon(g, posPrintDetail, "1", print_text_dx, ref print_text_width, ref y);

            // ServiceCharge
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "ServiceCharge");
            DrawStringCommon(g, posPrintDetail, "10", print_text_dx, ref print_text_width, ref y);

            // TeaPositionFee
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "TeaPositionFee");
            DrawStringCommon(g, posPrintDetail, "5", print_text_dx, ref print_text_width, ref y);

            // MinimumConsumption
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "MinimumConsumption");
            DrawStringCommon(g, posPrintDetail, "0", print_text_dx, ref print_text_width, ref y);

            // OverMoneyAmt
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "OverMoneyAmt");
            DrawStringCommon(g, posPrintDetail, "0", print_text_dx, ref print_text_width, ref y);

            // OriginalPrice
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "OriginalPrice");
            DrawStringCommon(g, posPrintDetail, "10", print_text_dx, ref print_text_width, ref y);

            // Discount
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Discount");
            DrawStringCommon(g, posPrintDetail, "2", print_text_dx, ref print_text_width, ref y);

            // WholeDiscount
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "WholeDiscount");
            DrawStringCommon(g, posPrintDetail, "8.85折", print_text_dx, ref print_text_width, ref y);

            // Receivable
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Receivable");
            DrawStringCommon(g, posPrintDetail, "23", print_text_dx, ref print_text_width, ref y);

            // PaymentMethod
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "PaymentMethod");
            // A divider before the payment rows is drawn whenever the PaymentMethod entry exists,
            // even when that row itself is switched off.
            if (posPrintDetail != null)
            {
                print_text_width = 0;
                lineLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((print_text_dx - print_text_width) / swidth3)));
                print_text = "=".PadLeft(lineLen, '=');
                g.DrawString(print_text, GetFont(), Brushes.Black, print_text_width, y);
                y += g.MeasureString(print_text, GetFont()).Height;
            }
            // DrawStringCommon handles a null entry itself, so the payment row needs no check of
            // its own.
            DrawStringCommon(g, posPrintDetail, "现金", print_text_dx, ref print_text_width, ref y);

            // GiveChange
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "GiveChange");
            DrawStringCommon(g, posPrintDetail, "2", print_text_dx, ref print_text_width, ref y);

            // NetReceipts
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "NetReceipts");
            DrawStringCommon(g, posPrintDetail, "25", print_text_dx, ref print_text_width, ref y);

            // MemberCard
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "MemberCard");
            DrawStringCommon(g, posPrintDetail, "01002", print_text_dx, ref print_text_width, ref y);

            // MemberName
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "MemberName");
            DrawStringCommon(g, posPrintDetail, "示例会员", print_text_dx, ref print_text_width, ref y);

            // MemberAddress
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "MemberAddress");
            DrawStringCommon(g, posPrintDetail, "示例市示例区", print_text_dx, ref print_text_width, ref y);

            // AddIntegral
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "AddIntegral");
            DrawStringCommon(g, posPrintDetail, "23积分", print_text_dx, ref print_text_width, ref y);

            // ReduceIntegral
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "ReduceIntegral");
            DrawStringCommon(g, posPrintDetail, "0积分", print_text_dx, ref print_text_width, ref y);

            // TotalConsumption
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "TotalConsumption");
            DrawStringCommon(g, posPrintDetail, "0", print_text_dx, ref print_text_width, ref y);

            // TotalIntegral
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "TotalIntegral");
            DrawStringCommon(g, posPrintDetail, "123", print_text_dx, ref print_text_width, ref y);

            // Balance
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Balance");
            DrawStringCommon(g, posPrintDetail, "0", print_text_dx, ref print_text_width, ref y);

            // CheckoutPerson
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "CheckoutPerson");
            DrawStringCommon(g, posPrintDetail, "系统管理员", print_text_dx, ref print_text_width, ref y);

            // Phone
            posPrintDetail = GetPostPrintDetail(posPrint.printDetails, "Phone");
            DrawStringCommon(g, posPrintDetail, "215645", print_text_dx, ref print_text_width, ref y);
        }
        /// <summary>
        /// Returns every entry with the given tag, in list order; an empty list means no match.
        /// </summary>
        private List<PosPrintDetail> GetPostPrintDetails(List<PosPrintDetail> printDetails, string printTag)
        {
            return printDetails.Where(o => o.PrintTag == printTag).ToList();
        }
        /// <summary>
        /// Returns the first entry whose PrintTag matches exactly (case-sensitive), or null when
        /// none matches. Duplicate tags are resolved in favour of the earliest one, and a null list
        /// makes LINQ throw.
        /// </summary>
        private PosPrintDetail GetPostPrintDetail(List<PosPrintDetail> printDetails, string printTag)
        {
            return printDetails.Where(o => o.PrintTag == printTag).FirstOrDefault();
        }
        /// <summary>
        /// Draws one "label:value" row at the left margin and moves y below it; when the row is not
        /// printed, x and y keep their values. Values too wide for the space after the label are
        /// split once, the first part beside the label and the rest on the next line at x=0. When
        /// the row prints, x ends at 0 after a wrap and at the label's width otherwise. The width
        /// argument is the right margin in pixels.
        /// </summary>
        private void DrawStringCommon(Graphics g, PosPrintDetail printDetail, string printStr, float width, ref float x, ref float y)
        {
            // Missing tags are allowed here, unlike in the callers that read isPrint directly:
            // nothing is drawn and y stays where it was.
            if (printDetail == null)
            {
                return;
            }
            if (printDetail.isPrint)
            {
                // Every printed row starts at the left margin, whatever x the caller passed in.
                x = 0;
                string printTag = printDetail.PrintTag;
                string name = printDetail.PrintName + ":";
                // A blank PrintName is used as the label unchanged, without the colon, so a
                // label-less row does not start with a stray ":".
                if (string.IsNullOrWhiteSpace(printDetail.PrintName))
                {
                    name = printDetail.PrintName;
                }

                g.DrawString(name, GetFont(printDetail.fontSize), Brushes.Black, x, y);
                x += g.MeasureString(name, GetFont(printDetail.fontSize)).Width;

                // An empty value prints only the label and still moves y by one line, which is how
                // heading rows like DYBT1 are drawn.
                if (printStr == "")
                {
                    y += g.MeasureString(name, GetFont(printDetail.fontSize)).Height;
                }
                else if (printTag == "hc_no")
                {
                    // The hc_no row prints a barcode: the label stays on the current line, and the
                    // image is 60px tall, 170px wide, and placed 35px in from the left.
                    Image image;
                    Font font = new Font("verdana", 10);
                    // GetBarcode hands the rendered image back through its out parameter; this
                    // method disposes both the image and the label font after drawing.
                    byte[] bytes = GetBarcode(60, 170, 27, "1907120000035", out image, font);
                    if (image != null)
                    {
                        // The image top is 20px below the label line, and the fixed 80px step
                        // equals that offset plus the 60px height requested. y only moves when an
                        // image came back.
                        g.DrawImage(image, new Point(35, (int)y + 20));
                        y += 80;
                        image.Dispose();
                    }
                    font.Dispose();
                }
                else
                {
                    // charNum comes from Print.GetSubString on the value, and the wrap split is
                    // counted in the same units.
                    int charNum = Print.GetSubString(printStr);
                    float f = g.MeasureString(printStr, GetFont(printDetail.fontSize)).Width;
                    // The value fits when its width is within the space left after the label,
                    // width - x.
                    if (f > (width - x))
                    {
                        float swidth2 = mwidth3;
                        if (printDetail.fontSize == "大号字体")
                        {
                            swidth2 = bwidth3;
                        }
                        else if (printDetail.fontSize == "小号字体")
                        {
                            swidth2 = swidth3;
                        }
                        else
                        {
                            swidth2 = mwidth3;
                        }
                        // Overflow in pixels becomes a count of characters to move. For example,
                        // with width 174, a 60px label and a 150px value at a 6px advance,
                        // (150-174+60)/6 = 6 characters go to the next line.
                        int overNum = Convert.ToInt32(Math.Round(Convert.ToDecimal((f - width + x) / swidth2)));
                        // When the overflow is at least the whole character count, no split is
                        // possible and the value is drawn unwrapped beside the label.
                        if (charNum - overNum > 0)
                        {
                            string text = Print.GetSubString(printStr, charNum - overNum);
                            // The remainder starts at the first part's string length, so the first
                            // part is treated as a prefix of the value; the remainder is drawn
                            // once, with no further wrap check.
                            string s = printStr.Substring(text.Length);
                            g.DrawString(text, GetFont(printDetail.fontSize), Brushes.Black, x, y);
                            x = 0;
                            y += g.MeasureString(text, GetFont(printDetail.fontSize)).Height;
                            g.DrawString(s, GetFont(printDetail.fontSize), Brushes.Black, x, y);
                            y += g.MeasureString(s, GetFont(printDetail.fontSize)).Height;
                        }
                        else
                        {
                            g.DrawString(printStr, GetFont(printDetail.fontSize), Brushes.Black, x, y);
                            y += g.MeasureString(printStr, GetFont(printDetail.fontSize)).Height;
                        }
                    }
                    else
                    {
                        g.DrawString(printStr, GetFont(printDetail.fontSize), Brushes.Black, x, y);
                        y += g.MeasureString(printStr, GetFont(printDetail.fontSize)).Height;
                    }
                }
            }
        }

        /// <summary>
        /// 获取条码图片
        /// </summary>
        /// <param name="height">高度</param>
        /// <param name="width">宽度</param>
        /// <param name="codeType">条码类型</param>
        /// <param name="code">编码</param>
        /// <param name="image">图片</param>
        /// <returns>图片字节</returns>
        public static byte[] GetBarcode(int height, int width, int codeType, string code, out Image image, System.Drawing.Font font)
        {
            // Builds a Code 128 barcode image with its code text printed in the given font centred
            // under the bars, on a white background, and returns the PNG bytes of that image.
            // image is set to null first so the out parameter is assigned before anything can
            // fail; the caller owns the returned Image and the font and must dispose them.
            image = null;
            BarcodeLib.Barcode barcode = new Barcode();
            barcode.BackColor = System.Drawing.Color.White;
            barcode.ForeColor = System.Drawing.Color.Black;
            barcode.IncludeLabel = true;
            barcode.Alignment = AlignmentPositions.CENTER;
            barcode.LabelPosition = LabelPositions.BOTTOMCENTER;
            barcode.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
            barcode.LabelFont = font;
            barcode.Height = height;
            barcode.Width = width;

            // Encode renders the bars at the Height and Width set above and returns the Image the
            // caller draws.
            image = barcode.Encode(BarcodeLib.TYPE.CODE128, code);
            // The PNG bytes are read from the barcode object after Encode, so this call must come
            // after the image has been generated.
            byte[] bytes = barcode.GetImageData(BarcodeLib.SaveTypes.PNG);
            return bytes;
        }
    }
}
