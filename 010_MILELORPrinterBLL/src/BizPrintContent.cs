/*
 * Draws a sample ticket onto a GDI+ Graphics surface, section by section from top to bottom, using
 * fixed sample values built inside DrawString for the sale number, times, dish, preparations and
 * totals. Each section is switched on or off by the PosPrintDetail whose PrintName matches a fixed
 * key in posPrint.printDetails, and that entry also gives the section's font label and rounding
 * mode. Layout is tracked by two running coordinates: y grows by each drawn line's measured
 * height, and x is the pen position within the current line, which most sections reset to zero. A
 * value that is too long is split across two lines by converting its overflow into a count of dash
 * widths of its own font. Fonts come from GetFont, which caches one Font per size label, and
 * DrawString empties that cache when it starts and again before it returns.
 */
using System;
using System.Data;
using MILELOR.Utility;
using MILELOR.Printer.Model;
using MILELOR.Printer.DAL;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Drawing.Text;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// Holds the font cache as instance state, so GetFont, ReleaseFonts and DrawString on one
    /// instance all share it. A DrawString call in progress relies on the fonts it fetched staying
    /// undisposed until it finishes.
    /// </summary>
    public class BizPrintContent
    {
        /// <summary>
        /// Returns string.Empty for any printer; posPrint is not read.
        /// </summary>
        public string GetDefaultPrintText(PosPrinter posPrint)
        {
            return string.Empty;
        }

        /// <summary>
        /// Maps a size label to a font. Any label other than the three known ones falls back to the
        /// small font. A Font is created once per label and kept until DrawString releases it, and
        /// the built-in SimSun defaults apply only when no config instance exists.
        /// </summary>
        private Dictionary<string, Font> fontCache = new Dictionary<string, Font>();

        /// <summary>
        /// Disposes every cached Font and then empties the cache, so the next GetFont call for any
        /// label builds a fresh Font from the current configuration. Any Font reference obtained
        /// before this call is disposed afterwards and must not be drawn with.
        /// </summary>
        private void ReleaseFonts()
        {
            foreach (Font cached in fontCache.Values)
            {
                cached.Dispose();
            }
            fontCache.Clear();
        }

        /// <summary>
        /// Returns the cached Font for a size label; on a miss it builds all three size fonts,
        /// keeps only the one the label selects and caches it. A null label is looked up and stored
        /// under the empty-string key, because Dictionary keys cannot be null. Null and empty both
        /// select the small font through the default case. Every distinct label gets its own entry,
        /// so an unrecognized label such as "x" creates a separate small Font instance rather than
        /// sharing the one stored under the small label.
        /// </summary>
        private Font GetFont(string fontSize = "小号字体")
        {
            Font f = null;
            if (fontCache.TryGetValue(fontSize ?? string.Empty, out f))
            {
                return f;
            }
            // Fallback fonts are SimSun at 15, 12 and 9 points, which the switch below maps to the
            // large, medium and small labels respectively.
            Font fb = new Font("宋体", 15, FontStyle.Regular);
            Font fm = new Font("宋体", 12, FontStyle.Regular);
            Font fs = new Font("宋体", 9, FontStyle.Regular);
            Config config = BizCommand.GetCfgInstance;
            if (config != null)
            {
                // The fallbacks are disposed before being replaced so their GDI+ handles are not
                // left to the finalizer.
                fb.Dispose();
                fm.Dispose();
                fs.Dispose();
                // Enum.Parse throws if a configured style string is not a FontStyle member name. A
                // comma-separated list such as "Bold, Italic" parses to the combined flags.
                fb = new Font(config.fontBigName, config.fontBigSize, (FontStyle)Enum.Parse(typeof(FontStyle), config.fontBigStyle));
                fm = new Font(config.fontMidName, config.fontMidSize, (FontStyle)Enum.Parse(typeof(FontStyle), config.fontMidStyle));
                fs = new Font(config.fontSmallName, config.fontSmallSize, (FontStyle)Enum.Parse(typeof(FontStyle), config.fontSmallStyle));
            }
            switch (fontSize)
            {
                case "小号字体":
                    f = fs;
                    break;
                case "大号字体":
                    f = fb;
                    break;
                case "中号字体":
                    f = fm;
                    break;
                default:
                    f = fs;
                    break;
            }
            // These are reference comparisons, so exactly the two fonts the label did not select
            // are disposed and the chosen one stays alive for the cache.
            if (fb != f) fb.Dispose();
            if (fm != f) fm.Dispose();
            if (fs != f) fs.Dispose();
            // Stored under the same key used for the lookup above, so a later call with the same
            // label returns this instance until ReleaseFonts runs.
            fontCache[fontSize ?? string.Empty] = f;
            return f;
        }

        /// <summary>
        /// Number of trailing characters of the sale number that are shown as the flow number: 5
        /// without configuration, otherwise config.setFlowLength.
        /// </summary>
        public int GetFlowLength()
        {
            int len=5;
            Config config = BizCommand.GetCfgInstance;
            if (config != null)
            {
                len = config.setFlowLength;
            }
            return len;
        }

        /// <summary>
        /// Formats a decimal for the totals, and n picks how a whole value is written. The "#.00"
        /// format puts no digit before the point for values below one, so 0.5 becomes ".50", and
        /// zero would become ".00"; that is why zero is special-cased to "0". Only results ending
        /// in ".00" are rewritten. For the value 4, n = 0 gives "4", n = 1 gives "4.0", and n = 2
        /// or any other n leaves "4.00". A value such as 2.5 stays "2.50" for every n.
        /// </summary>
        private string CutQty(decimal num, int n)//小数点左边，小数点右边
        {
            string str_num = num.ToString("#.00");
            if (num == 0)
            {
                str_num = "0";
            }
            else
            {
                switch (n)
                {
                    case 0://截掉.00
                        str_num = str_num.EndsWith(".00") ? num.ToString("#") : str_num;
                        break;
                    case 1://截掉.0
                        str_num = str_num.EndsWith(".00") ? num.ToString("#.0") : str_num;
                        break;
                    case 2://四舍五入保留两位
                        str_num = str_num.EndsWith(".00") ? num.ToString("#.00") : str_num;
                        break;
                    default:
                        str_num = str_num.EndsWith(".00") ? num.ToString("#.00") : str_num;
                        break;
                }            
            }
            return str_num;
        }

        /// <summary>
        /// Formats a decimal as "0.00", which keeps two decimals and a leading zero. It then trims
        /// the text by position and hands it to Print.GetPrintNum with m reduced by the number of
        /// characters removed. With n = 0 the last three characters go, so 15.75 becomes "15" and m
        /// - 3 is passed. With n = 1 only the last digit goes, so 15.75 becomes "15.7" and m - 1 is
        /// passed. Trimming with Substring truncates rather than rounds; n = 2 and any other value
        /// keep both decimals and pass m unchanged.
        /// </summary>
        private string CutQty(decimal num, int n,int m)//小数点左边，小数点右边
        {
            string str_num = num.ToString("0.00");
            switch (n)
            {
                case 0://截取整数部分
                    str_num = str_num.Substring(0, str_num.Length-3);
                    str_num = MILELOR.Utility.Print.GetPrintNum(str_num, m - 3);
                    break;
                case 1://截取一位小数
                    str_num = str_num.Substring(0, str_num.Length - 1);
                    str_num = MILELOR.Utility.Print.GetPrintNum(str_num, m - 1);
                    break;
                case 2://四舍五入保留两位
                    str_num = MILELOR.Utility.Print.GetPrintNum(str_num, m);
                    break;
                default:
                    str_num = MILELOR.Utility.Print.GetPrintNum(str_num, m);
                    break;
            }
            return str_num;
        }

        /// <summary>
        /// Returns the first entry whose PrintName equals the key, or null when none matches.
        /// DrawString reads members of the result directly, so every key it asks for must be
        /// present in printDetails: title, brandNum, sheetNo, flowId, orderDate, remark, taste,
        /// qnty, price, unit, qntyAmt, priceAmt and date.
        /// </summary>
        private PosPrintDetail GetPostPrintDetail(List<PosPrintDetail> printDetails, string printName)
        {
            PosPrintDetail posDetail = 
                printDetails.Where(o => o.PrintName == printName).FirstOrDefault();
            return posDetail;
        }

        /// <summary>
        /// Returns string.Empty; posPrint is not read.
        /// </summary>
        private string GetBottom(PosPrinter posPrint)
        {
            string bottomStr = string.Empty;
            return bottomStr;
        }

        /// <summary>
        /// Lays out the whole ticket on g, taking the width of posPrint.printSize small-font dashes
        /// as the printable width. Sections are drawn strictly in source order because each one
        /// starts at the y the previous one left, so moving a block moves it on paper. posDetail is
        /// reassigned before each section and sometimes inside one. The font and rounding used by a
        /// given GetFont or CutQty call therefore depend on which entry was looked up last.
        /// </summary>
        public void DrawString(Graphics g, PosPrinter posPrint)
        {
            PosPrintDetail posDetail = null;
            string printString = string.Empty;
            // x and y are in g's page units, the same units MeasureString returns, so measured
            // sizes can be added to them directly.
            float x = 0;
            float y = 0;
            // Emptying the cache first means fonts are rebuilt from the configuration current at
            // this call rather than reused from an earlier one.
            ReleaseFonts();
            // MeasureString pads every measurement, so the width of one dash is taken as the width
            // of two dashes minus the width of one, which cancels the padding. These per-font dash
            // widths (width, widthM, widthB) are the unit for all later wrapping and centering
            // arithmetic.
            float widthXC = g.MeasureString("-", GetFont("小号字体")).Width;
            float widthHEN = g.MeasureString("--", GetFont("小号字体")).Width;
            float width = widthHEN - widthXC;
            float widthXCM = g.MeasureString("-", GetFont("中号字体")).Width;
            float widthHENM = g.MeasureString("--", GetFont("中号字体")).Width;
            float widthM = widthHENM - widthXCM;
            float widthXCB = g.MeasureString("-", GetFont("大号字体")).Width;
            float widthHENB = g.MeasureString("--", GetFont("大号字体")).Width;
            float widthB = widthHENB - widthXCB;
            // A line of printSize dashes in the small font defines the printable width; for
            // example, printSize 32 measures 32 dashes. PadLeft on the one-character string yields
            // that single dash when printSize is 1 or less, and it throws for a negative value.
            printString = "-".PadLeft(posPrint.printSize, '-');
            float printAreaWidth = g.MeasureString(printString, GetFont("小号字体")).Width;
            // Four small-dash widths are kept back as a right margin, on top of the padding
            // already included in the measurement above.
            printAreaWidth = printAreaWidth - 4 * width;// 不知道为什么有时候会超出
            DalSale dalSale = new DalSale();
            string queryCode = posPrint.softId;
            // Sample sale number of 17 characters: six fixed digits, then the current date as
            // yyMMdd, then a five-digit sequence.
            string saleNo = "000001" + DateTime.Now.ToString("yyMMdd") + "00001";
            int flowLength = GetFlowLength();
            // The flow number is the last flowLength characters of the sale number, or the whole
            // number when flowLength is 17 or more. With the default of 5 it is "00001". A
            // configured length of 0 gives an empty string, which takes the label-only branch of
            // the flow number section.
            string flowId = saleNo.Length > flowLength ? saleNo.Substring(saleNo.Length - flowLength, flowLength) : saleNo;
            string saleDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string memo = "VIP客户";
            string brandNum = "VIP-8888";

            //标题
            posDetail = GetPostPrintDetail(posPrint.printDetails, "title");
            // Centering: the title is padded by leftPing, which is half the free width counted in
            // large-font dash widths, (printAreaWidth - titleWidth) / (2 * widthB). With a
            // 200-unit area, an 80-unit title and widthB of 10, that is 120 / 20 = 6. The count
            // uses widthB whatever font the title entry names, and Math.Round on a decimal rounds
            // halves to the nearest even number.
            if (posDetail.isPrint)
            {
                int leftPing;//相差的平个数*2
                printString = "厨 打 单";
                x = g.MeasureString(printString, GetFont(posDetail.fontSize)).Width;
                leftPing = Convert.ToInt32(Math.Round(Convert.ToDecimal((printAreaWidth - x) / (widthB * 2))));
                printString = MILELOR.Utility.Print.PaddingLeft(printString, leftPing);
                x = 0;
                g.DrawString(printString, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                // The next section starts one title line lower, using the height measured for the
                // padded string.
                y += g.MeasureString(printString, GetFont(posDetail.fontSize)).Height;
                x = 0;
            }
            //以下小二
            //餐牌
            posDetail = GetPostPrintDetail(posPrint.printDetails, "brandNum");
            // The label is drawn in the small font and the value follows it in the entry's font. x
            // is left at the label's end, and the next section resets it. When the value is empty,
            // only the label's height is added to y.
            if (posDetail.isPrint)
            {
                printString = "餐牌:";
                g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
                x += g.MeasureString(printString, GetFont("小号字体")).Width;
                if (brandNum == "")
                {
                    y += g.MeasureString(printString, GetFont("小号字体")).Height;
                }
                else
                {
                    g.DrawString(brandNum, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(brandNum, GetFont(posDetail.fontSize)).Height;
                }
            }
            //单号
            posDetail = GetPostPrintDetail(posPrint.printDetails, "sheetNo");
            if (posDetail.isPrint)
            {
                // Print.GetSubString with one argument yields an int for the whole string. The
                // length passed for the first wrapped line below is that value minus the overflow
                // count.
                int rightJiao = 0;
                float widthTemp2;//widthTemp2=1或2或4
                float w;
                string str3;
                string str4;
                int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                x = 0;
                printString = "单号:";
                g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
                x = g.MeasureString(printString, GetFont("小号字体")).Width;
                // There is no else here, so the value steps below still run after this adds the
                // label height.
                if (saleNo == "")
                {
                    y += g.MeasureString(printString, GetFont("小号字体")).Height;
                }
                printString = saleNo;//共20位
                rightJiao = MILELOR.Utility.Print.GetSubString(printString);
                w = g.MeasureString(printString, GetFont(posDetail.fontSize)).Width;
                // The value wraps when it is wider than the room left after the label. The
                // overflow is converted to a count of dash widths of the value's own font: large
                // uses widthB, small uses width, and any other label, null included, uses widthM.
                // For example, w 150, area 180 and x 40 give an overflow of 10, which is 2 units
                // at a unit width of 5.
                if (w > printAreaWidth - x)
                {
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((w - printAreaWidth + x) / widthTemp2)));
                    str3 = MILELOR.Utility.Print.GetSubString(printString, rightJiao - rightSpaceLen);
                    // The second line is everything after the first part by position. It is drawn
                    // from the left edge on the next line, and x is left at its end.
                    str4 = printString.Substring(str3.Length);
                    g.DrawString(str3, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(str3, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(str4, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(str4, GetFont(posDetail.fontSize)).Width;
                    y += g.MeasureString(str4, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(printString, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(printString, GetFont(posDetail.fontSize)).Width;
                    y += g.MeasureString(printString, GetFont(posDetail.fontSize)).Height;
                }
            }
            //流水号
            posDetail = GetPostPrintDetail(posPrint.printDetails, "flowId");
            if (posDetail.isPrint)
            {
                // Same label-then-value pattern as the brand number, with an explicit x reset so
                // the label starts at the left edge.
                x = 0;
                printString = "流水号:";
                g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
                x += g.MeasureString(printString, GetFont("小号字体")).Width;
                printString = flowId;
                if (printString == "")
                {
                    y += g.MeasureString(printString, GetFont("小号字体")).Height;
                }
                else
                {
                    g.DrawString(printString, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(printString, GetFont(posDetail.fontSize)).Height;
                }
            }

            //1、product_name
            string productName = "红烧茄子";
            string productUnit = "份";
            decimal productQnty = 1;
            decimal productPrice = 15;
            //下单时间
            posDetail = GetPostPrintDetail(posPrint.printDetails, "orderDate");
            if (posDetail.isPrint)
            {
                int rightJiao;
                int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                float widthTemp2;//widthTemp2=1或2或4
                float w;
                string str3;
                string str4;
                x = 0;
                printString = "落单时间:";
                g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
                x = g.MeasureString(printString, GetFont("小号字体")).Width;
                if (UtilityHandler.ToDateTime(saleDate, DateTime.Now).Value.ToString("yyyy-MM-dd HH:mm:ss") == "")
                {
                    y += g.MeasureString(printString, GetFont("小号字体")).Height;
                }
                // The text follows the 19-character yyyy-MM-dd HH:mm:ss pattern, and the wrap
                // below uses the same overflow arithmetic as the sheet number.
                printString = UtilityHandler.ToDateTime(saleDate, DateTime.Now).Value.ToString("yyyy-MM-dd HH:mm:ss");//2015-10-08 18:23:00
                rightJiao = MILELOR.Utility.Print.GetSubString(printString);
                w = g.MeasureString(printString, GetFont(posDetail.fontSize)).Width;
                if (w > printAreaWidth - x)
                {
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((w - printAreaWidth + x) / widthTemp2)));
                    str3 = MILELOR.Utility.Print.GetSubString(printString, rightJiao - rightSpaceLen);
                    // Here the second line is whatever text remains after Replace strips the first
                    // part from the whole string.
                    str4 = printString.Replace(str3, "");
                    g.DrawString(str3, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(str3, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(str4, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(str4, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(printString, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(printString, GetFont(posDetail.fontSize)).Height;
                }
                
            }
            //单注
            posDetail = GetPostPrintDetail(posPrint.printDetails, "remark");
            // Same label, wrap and advance logic as the order time, applied to the sample memo.
            if (posDetail.isPrint)
            {
                int rightJiao;
                int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                float widthTemp2;//widthTemp2=1或2或4
                float w;
                string str3;
                string str4;
                x = 0;
                printString = "单注:";
                g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
                x = g.MeasureString(printString, GetFont("小号字体")).Width;
                if (memo == "")
                {
                    y += g.MeasureString(printString, GetFont("小号字体")).Height;
                }
                printString = memo;
                rightJiao = MILELOR.Utility.Print.GetSubString(printString);
                w = g.MeasureString(printString, GetFont(posDetail.fontSize)).Width;
                if (w > printAreaWidth - x)
                {
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((w - printAreaWidth + x) / widthTemp2)));
                    str3 = MILELOR.Utility.Print.GetSubString(printString, rightJiao - rightSpaceLen);
                    str4 = printString.Replace(str3, "");
                    g.DrawString(str3, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(str3, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(str4, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(str4, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(printString, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(printString, GetFont(posDetail.fontSize)).Height;
                }
            }

            x = 0;
            // Number of small dashes that fill the print area from the left edge, rounded; a
            // 192-unit area with a dash width of 6 gives 32. subLenX is reused for every later
            // separator line.
            int subLenX = Convert.ToInt32(Math.Round(Convert.ToDecimal((printAreaWidth - x) / width)));
            printString = "-".PadLeft(subLenX, '-');
            g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
            y += g.MeasureString(printString, GetFont("小号字体")).Height;//print 100 is OK
            bool lineFeedTaste;//换行做法口味
            // The taste entry's lineFeed chooses the item layout further down. True gives each
            // preparation and the taste their own rows with quantity and price columns. False puts
            // all preparations on one text line and the taste on another, without columns.
            posDetail = GetPostPrintDetail(posPrint.printDetails, "taste");
            lineFeedTaste = posDetail.lineFeed;//做法口味换行
            // The qnty entry supplies the rounding mode for both quantity strings, which are built
            // identically here. qntyStr later gains the unit text for the dish row, while
            // qntyBlank stays bare and is what the preparation and taste rows print. qntyStrWidth
            // is measured here with the qnty entry's font and is measured again at the unit step
            // only when the unit is printed.
            posDetail = GetPostPrintDetail(posPrint.printDetails, "qnty");
            //如果每小项不足8位的，将8-位数在前面补空格。用2位小数
            string qntyStr = CutQty(productQnty, posDetail.round, 7);//左7位右2位加小数点=数量要占10位/14位
            string qntyBlank = CutQty(productQnty, posDetail.round, 7);//小项
            float qntyStrWidth = g.MeasureString(qntyStr, GetFont(posDetail.fontSize)).Width;//小项
            float qntyBlankWidth = g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Width;//小项
            // priceStr is a fixed two-decimal rendering of the dish price, measured in the small
            // font. priceStrWidth is the column width reserved for prices on every row that prints
            // one, whatever string is actually drawn there.
            string priceStr = CutQty(productPrice, 2, 8);//右侧一位小数15.5
            float priceStrWidth = g.MeasureString(priceStr, GetFont("小号字体")).Width;//小项="000000.00"
            // With prices enabled, the header has three columns: the dish title at the left, the
            // quantity title right-aligned against the reserved price column, and the price title
            // right-aligned to the edge of the print area. Without prices, the quantity title is
            // right-aligned to the edge instead. The unit entry only changes the quantity title's
            // text.
            posDetail = GetPostPrintDetail(posPrint.printDetails, "price");
            if (posDetail.isPrint)
            {
                string pname = "  菜品";
                string qntyTl = "数量";
                posDetail = GetPostPrintDetail(posPrint.printDetails, "unit");
                if (posDetail.isPrint)
                {
                    qntyTl = "数量/单位";
                }
                string priceTl = "价格";
                float qntyTlWidth = g.MeasureString(qntyTl, GetFont("小号字体")).Width;
                float priceTlWidth = g.MeasureString(priceTl, GetFont("小号字体")).Width;

                x = 0;
                g.DrawString(pname, GetFont("小号字体"), Brushes.Black, x, y);//菜品
                g.DrawString(qntyTl, GetFont("小号字体"), Brushes.Black, printAreaWidth - qntyTlWidth - priceStrWidth, y);//数量
                g.DrawString(priceTl, GetFont("小号字体"), Brushes.Black, printAreaWidth - priceTlWidth, y);//价格
                y += g.MeasureString(priceTl, GetFont("小号字体")).Height;

                x = 0;
                //分割线
                printString = "-".PadLeft(subLenX, '-');
                g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
                y += g.MeasureString(printString, GetFont("小号字体")).Height;
            }
            else
            {
                string pname = "  菜品";
                string qntyTl = "数量";
                posDetail = GetPostPrintDetail(posPrint.printDetails, "unit");
                if (posDetail.isPrint)
                {
                    qntyTl = "数量/单位";
                }
                float qntyTlWidth = g.MeasureString(qntyTl, GetFont("小号字体")).Width;

                x = 0;
                g.DrawString(pname, GetFont("小号字体"), Brushes.Black, x, y);//菜品
                g.DrawString(qntyTl, GetFont("小号字体"), Brushes.Black, printAreaWidth - qntyTlWidth, y);//数量
                y += g.MeasureString(qntyTl, GetFont("小号字体")).Height;

                x = 0;
                //分割线
                printString = "-".PadLeft(subLenX, '-');
                g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
                y += g.MeasureString(printString, GetFont("小号字体")).Height;
            }

            //1、——————————————————————————————————菜名超过8格字时换行显示
            string pStr1 = 1.ToString() + ".";
            // posDetail still holds the unit entry looked up in the header, so the item number and
            // dish name are drawn in the unit entry's font. pStr1Len is also the indent used later
            // for the preparation and taste labels.
            float pStr1Len = g.MeasureString(pStr1, GetFont(posDetail.fontSize)).Width;
            g.DrawString(pStr1, GetFont(posDetail.fontSize), Brushes.Black, x, y);
            x += pStr1Len;
            float pnameWidth = g.MeasureString(productName, GetFont(posDetail.fontSize)).Width;
            int rightJiao7 = MILELOR.Utility.Print.GetSubString(productName);
            float y7 = y;
            // The dish name wraps when it is wider than the area left after the item number. y7
            // records the y of the line below the last name line, and the quantity row drops to it
            // when the columns would collide with the name.
            if (pnameWidth > printAreaWidth - pStr1Len)//超出菜名换行
            {
                int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                float widthTemp2;//widthTemp2=1或2或4
                widthTemp2 = widthM;
                if (posDetail.fontSize == "大号字体")
                {
                    widthTemp2 = widthB;
                }
                else if (posDetail.fontSize == "小号字体")
                {
                    widthTemp2 = width;
                }
                else
                {
                    widthTemp2 = widthM;
                }
                rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((pnameWidth - printAreaWidth + x) / widthTemp2)));
                string pnameString1 = MILELOR.Utility.Print.GetSubString(productName, rightJiao7 - rightSpaceLen);
                string pnameString2 = productName.Replace(pnameString1, "");//消边部分
                g.DrawString(pnameString1, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                x = 0;
                y += g.MeasureString(pnameString1, GetFont(posDetail.fontSize)).Height;
                g.DrawString(pnameString2, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                x += g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Width;
                y7 = y + g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Height;
            }
            else
            {
                g.DrawString(productName, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                x += g.MeasureString(productName, GetFont(posDetail.fontSize)).Width;
                y7 = y + g.MeasureString(productName, GetFont(posDetail.fontSize)).Height;
            }
            //lineFeedTaste==true做法单独一行，=false在数量旁边
            posDetail = GetPostPrintDetail(posPrint.printDetails, "unit");
            // The unit text is appended to qntyStr only when the unit entry is printed. The width
            // is then measured again with the price entry's font, even when prices are not
            // printed.
            if (posDetail.isPrint) { qntyStr += productUnit; qntyStrWidth = g.MeasureString(qntyStr, GetFont(GetPostPrintDetail(posPrint.printDetails, "price").fontSize)).Width; }
            posDetail = GetPostPrintDetail(posPrint.printDetails, "price");
            // Collision test: if the end of the name plus the quantity string and the reserved
            // price column exceed the area, the quantity and price move to the line below the
            // name. The quantity is right-aligned against the price column, and priceStr3,
            // formatted with the price entry's rounding mode, is right-aligned to the edge.
            if (posDetail.isPrint)
            {
                string priceStr3 = CutQty(productPrice, posDetail.round, 8);
                float priceStr3Width = g.MeasureString(priceStr3, GetFont(posDetail.fontSize)).Width;

                //数量超过8格字时换行显示
                if (x + qntyStrWidth + priceStrWidth > printAreaWidth)
                {
                    x = 0;
                    y = y7;
                }
                g.DrawString(qntyStr, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth - priceStrWidth, y);
                x += g.MeasureString(qntyStr, GetFont(posDetail.fontSize)).Width;
                g.DrawString(priceStr3, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - priceStr3Width, y);
                y += g.MeasureString(priceStr3, GetFont(posDetail.fontSize)).Height;
            }
            else
            {
                // Without prices, the quantity is right-aligned to the edge on the name's line,
                // and there is no collision test.
                g.DrawString(qntyStr, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth, y);
                x += g.MeasureString(qntyStr, GetFont(posDetail.fontSize)).Width;
                y += g.MeasureString(qntyStr, GetFont(posDetail.fontSize)).Height;
            }

            // Second factors for the totals. In the separate-row branch the total quantity is
            // productQnty * productQnty2 = 1 * 4 = 4 and the total amount is productPrice2 = 17.
            // The combined branch resets them to 1 and 15, which gives totals of 1 and 15.
            decimal productQnty2 = 4;
            decimal productPrice2 = 17;
            // Separate rows: the preparation label sits on its own line at the item number's
            // indent. Each preparation is then drawn on the following lines, starting after the
            // label's width, with the bare quantity and its own price. A taste label and row
            // follow in the same way.
            if (lineFeedTaste)
            {
                float zfLen;

                string taste;
                string priceStr2;
                float priceStr2Width;

                zfLen = x;
                x = pStr1Len;

                g.DrawString("做法:", GetFont("小号字体"), Brushes.Black, x, y);
                x += g.MeasureString("做法:", GetFont("小号字体")).Width;
                y += g.MeasureString("做法:", GetFont("小号字体")).Height;

                zfLen = x;
                x = zfLen;
                taste = "爆炒";
                // A zero extra charge, so CutQty(0, round, 8) starts from "0.00" before trimming.
                decimal tastePrice = 0;
                float ts1len = g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                int rightJiao5 = MILELOR.Utility.Print.GetSubString(taste);
                float y5 = y;
                if (ts1len > printAreaWidth - pStr1Len)
                {
                    int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                    float widthTemp2;//widthTemp2=1或2或4
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((ts1len - printAreaWidth + x) / widthTemp2)));
                    string pnameString1 = MILELOR.Utility.Print.GetSubString(taste, rightJiao5 - rightSpaceLen);
                    string pnameString2 = taste.Replace(pnameString1, "");
                    g.DrawString(pnameString1, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(pnameString1, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(pnameString2, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Width;
                    y5 = y + g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(taste, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                    y5 = y + g.MeasureString(taste, GetFont(posDetail.fontSize)).Height;
                }
                // The price entry is looked up again. Its round picks the price format, and its
                // isPrint decides whether this row gets a price column.
                posDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                priceStr2 = CutQty(tastePrice, posDetail.round, 8);
                priceStr2Width = g.MeasureString(priceStr2, GetFont(posDetail.fontSize)).Width;
                // Same collision test as on the dish row: if the end of the preparation text plus
                // both columns exceed the area, the columns drop to y5, the line below the
                // preparation.
                if (posDetail.isPrint)
                {
                    //数量超过8格字时换行显示
                    if (x + qntyStrWidth + priceStrWidth > printAreaWidth)
                    {
                        x = 0;
                        y = y5;
                    }
                    g.DrawString(qntyBlank, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth - priceStrWidth, y);
                    x += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Width;
                    g.DrawString(priceStr2, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - priceStr2Width, y);
                    y += g.MeasureString(priceStr2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    // Without prices, only the quantity column is tested and drawn, right-aligned
                    // to the edge.
                    if (x + qntyStrWidth > printAreaWidth)
                    {
                        x = 0;
                        y = y5;
                    }
                    g.DrawString(qntyBlank, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth, y);
                    x += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Width;
                    y += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Height;
                }

                // The next preparation starts again at zfLen, the x just after the preparation
                // label, so both preparations share one indent.
                x = zfLen;
                taste = "八分熟";
                // Extra charge for this preparation. With round 0, CutQty trims "2.00" to "2"
                // before calling GetPrintNum.
                decimal tastePrice2 = 2;
                ts1len = g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                int rightJiao6 = MILELOR.Utility.Print.GetSubString(taste);
                float y6 = y;
                if (ts1len > printAreaWidth - pStr1Len)
                {
                    int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                    float widthTemp2;//widthTemp2=1或2或4
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((ts1len - printAreaWidth + x) / widthTemp2)));
                    string pnameString1 = MILELOR.Utility.Print.GetSubString(taste, rightJiao6 - rightSpaceLen);
                    string pnameString2 = taste.Replace(pnameString1, "");
                    g.DrawString(pnameString1, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(pnameString1, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(pnameString2, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Width;
                    y6 = y + g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(taste, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                    y6 = y + g.MeasureString(taste, GetFont(posDetail.fontSize)).Height;
                }
                posDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                priceStr2 = CutQty(tastePrice2, posDetail.round, 8);
                if (posDetail.isPrint)
                {
                    //数量超过8格字时换行显示
                    if (x + qntyStrWidth + priceStrWidth > printAreaWidth)
                    {
                        x = 0;
                        y = y6;
                    }
                    g.DrawString(qntyBlank, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth - priceStrWidth, y);
                    x += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Width;
                    g.DrawString(priceStr2, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - priceStr2Width, y);
                    y += g.MeasureString(priceStr2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    if (x + qntyStrWidth > printAreaWidth)
                    {
                        x = 0;
                        y = y6;
                    }
                    g.DrawString(qntyBlank, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth, y);
                    x += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Width;
                    y += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Height;
                }

                // The taste row repeats the preparation pattern under its own label and is priced
                // with tastePrice, which is zero.
                taste = "微辣";

                zfLen = x;
                x = pStr1Len;

                g.DrawString("口味:", GetFont("小号字体"), Brushes.Black, x, y);
                x += g.MeasureString("口味:", GetFont("小号字体")).Width;
                y += g.MeasureString("口味:", GetFont("小号字体")).Height;
                zfLen = x;
                x = zfLen;
                float tslen = g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                int rightJiao3 = MILELOR.Utility.Print.GetSubString(taste);
                float y3 = y;
                // This wrap test uses the room left after the taste label.
                if (tslen > printAreaWidth - x)
                {
                    int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                    float widthTemp2;//widthTemp2=1或2或4
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((tslen - printAreaWidth + x) / widthTemp2)));
                    string pnameString1 = MILELOR.Utility.Print.GetSubString(taste, rightJiao3 - rightSpaceLen);
                    string pnameString2 = taste.Replace(pnameString1, "");
                    g.DrawString(pnameString1, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(pnameString1, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(pnameString2, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Width;
                    y3 = y + g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(taste, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                    y3 = y + g.MeasureString(taste, GetFont(posDetail.fontSize)).Height;
                }
                posDetail = GetPostPrintDetail(posPrint.printDetails, "price");
                priceStr2 = CutQty(tastePrice, posDetail.round, 8);
                priceStr2Width = g.MeasureString(priceStr2, GetFont(posDetail.fontSize)).Width;
                if (posDetail.isPrint)
                {
                    //数量超过8格字时换行显示
                    if (x + qntyStrWidth + priceStrWidth > printAreaWidth)
                    {
                        x = 0;
                        y = y3;
                    }
                    g.DrawString(qntyBlank, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth - priceStrWidth, y);
                    x += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Width;
                    g.DrawString(priceStr2, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - priceStr2Width, y);
                    y += g.MeasureString(priceStr2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    if (x + qntyStrWidth > printAreaWidth)
                    {
                        x = 0;
                        y = y3;
                    }
                    g.DrawString(qntyBlank, GetFont(posDetail.fontSize), Brushes.Black, printAreaWidth - qntyStrWidth, y);
                    x += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Width;
                    y += g.MeasureString(qntyBlank, GetFont(posDetail.fontSize)).Height;
                }
            }
            else
            {
                productQnty2 = 1;
                productPrice2 = 15;
                float zfLen;
                float tslen;

                string taste;

                //做法
                zfLen = x;
                x = pStr1Len;

                g.DrawString("做法:", GetFont("小号字体"), Brushes.Black, x, y);
                x += g.MeasureString("做法:", GetFont("小号字体")).Width;
                y += g.MeasureString("做法:", GetFont("小号字体")).Height;

                zfLen = x;
                x = zfLen;
                taste = "爆炒,八分熟";
                float ts1len = g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                int rightJiao = MILELOR.Utility.Print.GetSubString(taste);
                float y4 = y;
                if (ts1len > printAreaWidth - pStr1Len)//超出换行
                {
                    int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                    float widthTemp2;//widthTemp2=1或2或4
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((ts1len - printAreaWidth + x) / widthTemp2)));
                    string pnameString1 = MILELOR.Utility.Print.GetSubString(taste, rightJiao - rightSpaceLen);
                    string pnameString2 = taste.Replace(pnameString1, "");
                    g.DrawString(pnameString1, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(pnameString1, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(pnameString2, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Width;
                    y4 = y + g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(taste, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                    y4 = y + g.MeasureString(taste, GetFont(posDetail.fontSize)).Height;
                }
                // y4 is the line below the preparation text, which may have wrapped, so the taste
                // label starts beneath whatever was drawn.
                y = y4;

                taste = "微辣";
                zfLen = x;
                x = pStr1Len;

                g.DrawString("口味:", GetFont("小号字体"), Brushes.Black, x, y);
                x += g.MeasureString("口味:", GetFont("小号字体")).Width;
                y += g.MeasureString("口味:", GetFont("小号字体")).Height;
                zfLen = x;
                x = zfLen;
                tslen = g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                int rightJiao2 = MILELOR.Utility.Print.GetSubString(taste);
                float y2 = y;
                if (tslen > printAreaWidth - x)//超出换行
                {
                    int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                    float widthTemp2;//widthTemp2=1或2或4
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((tslen - printAreaWidth + x) / widthTemp2)));
                    string pnameString1 = MILELOR.Utility.Print.GetSubString(taste, rightJiao2 - rightSpaceLen);
                    string pnameString2 = taste.Replace(pnameString1, "");
                    g.DrawString(pnameString1, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(pnameString1, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(pnameString2, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Width;
                    y2 = y + g.MeasureString(pnameString2, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(taste, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x += g.MeasureString(taste, GetFont(posDetail.fontSize)).Width;
                    y2 = y + g.MeasureString(taste, GetFont(posDetail.fontSize)).Height;
                }
                y = y2;
            }

            // Closing separator of the item block, the same length as the earlier ones.
            x = 0;
            printString = "-".PadLeft(subLenX, '-');
            g.DrawString(printString, GetFont("小号字体"), Brushes.Black, x, y);
            y += g.MeasureString(printString, GetFont("小号字体")).Height;

            //2、合计数量
            posDetail = GetPostPrintDetail(posPrint.printDetails, "qntyAmt");
            // Total quantity: the label and value use the qntyAmt entry's font, and the value is
            // formatted by the two-argument CutQty with that entry's round. For example, 4 prints
            // as "4" with round 0 and as "4.00" with round 2.
            if (posDetail.isPrint)
            {
                decimal orderQntyAmount = productQnty * productQnty2;
                string orderNumStr = "总数量:";
                float orderNumStrWidth = g.MeasureString(orderNumStr, GetFont(posDetail.fontSize)).Width;
                string numAmountStr = CutQty(orderQntyAmount, posDetail.round);
                float numAmountWidth = g.MeasureString(numAmountStr, GetFont(posDetail.fontSize)).Width;

                g.DrawString(orderNumStr, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                x += orderNumStrWidth;
                float widthTemp2 = widthM;
                if (posDetail.fontSize == "大号字体")
                {
                    widthTemp2 = widthB;
                }
                else if (posDetail.fontSize == "小号字体")
                {
                    widthTemp2 = width;
                }
                else
                {
                    widthTemp2 = widthM;
                }
                g.DrawString(numAmountStr, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                y += g.MeasureString(numAmountStr, GetFont(posDetail.fontSize)).Height;
                x = 0;
            }
            //3、合计费用
            posDetail = GetPostPrintDetail(posPrint.printDetails, "priceAmt");
            if (posDetail.isPrint)
            {
                // The total amount is productPrice2 alone, 17 or 15 depending on the layout
                // branch. With round 1, 15 prints as "15.0", and with round 0 as "15".
                decimal orderPriceAmount = productPrice2;
                x = 0;
                string orderPriceStr = "总金额:";
                float orderPriceStrWidth = g.MeasureString(orderPriceStr, GetFont(posDetail.fontSize)).Width;
                string priceAmountStr = CutQty(orderPriceAmount, posDetail.round);
                g.DrawString(orderPriceStr, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                x += orderPriceStrWidth;
                g.DrawString(priceAmountStr, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                y += g.MeasureString(priceAmountStr, GetFont(posDetail.fontSize)).Height;
                x = 0;
            }
            //打印时间
            posDetail = GetPostPrintDetail(posPrint.printDetails, "date");
            if (posDetail.isPrint)
            {
                int rightJiao;
                int rightSpaceLen;//剩余空格个数，在前面补此数个空格
                float widthTemp2;//widthTemp2=1或2或4
                float w;
                string str3;
                string str4;
                x = 0;
                // The label and the current time form one string that starts at the left edge.
                // That is why the wrap test below uses the full area and the overflow count has no
                // x term.
                printString = "打印时间:" + DateTimeEx.GetNowLongDate;
                rightJiao = MILELOR.Utility.Print.GetSubString(printString);
                w = g.MeasureString(printString, GetFont(posDetail.fontSize)).Width;
                if (w > printAreaWidth)//超出换行
                {
                    widthTemp2 = widthM;
                    if (posDetail.fontSize == "大号字体")
                    {
                        widthTemp2 = widthB;
                    }
                    else if (posDetail.fontSize == "小号字体")
                    {
                        widthTemp2 = width;
                    }
                    else
                    {
                        widthTemp2 = widthM;
                    }
                    rightSpaceLen = Convert.ToInt32(Math.Round(Convert.ToDecimal((w - printAreaWidth) / widthTemp2)));
                    str3 = MILELOR.Utility.Print.GetSubString(printString, rightJiao - rightSpaceLen);
                    str4 = printString.Replace(str3, "");
                    g.DrawString(str3, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    x = 0;
                    y += g.MeasureString(str3, GetFont(posDetail.fontSize)).Height;
                    g.DrawString(str4, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(str4, GetFont(posDetail.fontSize)).Height;
                }
                else
                {
                    g.DrawString(printString, GetFont(posDetail.fontSize), Brushes.Black, x, y);
                    y += g.MeasureString(printString, GetFont(posDetail.fontSize)).Height;
                }
            }
            // Disposes every font used in this call, so none of them may be handed to g
            // afterwards; the next GetFont rebuilds from the configuration.
            ReleaseFonts();
        }
    }
}
