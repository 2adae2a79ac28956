/*
 * Renders a monetary amount into a bitmap, either as ordinary font text or as drawn seven-segment
 * LED digits. Create allocates the bitmap and Graphics, then dispatches on
 * CreateAmtImageParam.AmtType. The text styles put the currency symbol in front of the amount and
 * draw the string aligned in the image. Both LED styles go through PaintLedAmt, which lays
 * characters out in fixed NumWidth by NumHeight cells, wraps them into rows and fills segment
 * polygons looked up in m_nums. GetCurrencySymbol turns an ISO currency code into its symbol
 * through a lazily built static map shared by all calls, and any exception while drawing is logged
 * and turns the result into null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MILELOR.Utility;
using System.Linq;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 生成金额小票
    /// </summary>
    public static class CreateAmtImage
    {
        /// <summary>
        /// 生成金额图片
        /// </summary>
        /// <param name="Amt"></param>
        /// <param name="param"></param>
        /// <param name="Currency">货币</param>
        /// <returns></returns>
        public static Bitmap Create(string Amt, CreateAmtImageParam param, string Currency = "CNY")
        {
            // Both are declared outside the try so the catch block can dispose whatever was
            // allocated before a failure.
            Bitmap image = null;
            Graphics g = null;
            try
            {
                // A null, empty or whitespace amount returns null before any bitmap is allocated.
                if (string.IsNullOrWhiteSpace(Amt)) return null;
                // A zero or negative Width or Height makes the Bitmap constructor throw, which the
                // catch turns into a logged null result.
                image = new Bitmap(param.Width, param.Height);
                g = Graphics.FromImage(image);
                g.Clear(param.BackColor); //背景
                ControlExHelper.SetGDIHigh(g);//设置GDI高质量输出
                
                //生成图片
                if (param.AmtType == AmtImageType.Normal || param.AmtType == AmtImageType.Image)
                {
                    // Image is drawn exactly like Normal.
                    PaintNormal(param, g, Amt, Currency);
                }else if (param.AmtType == AmtImageType.LED_Loose)
                {
                    PaintLedLoose(param, g, Amt, Currency);
                }else if (param.AmtType == AmtImageType.LED_Compact)
                {
                    // An AmtType matching none of the branches skips all drawing, so the caller
                    // gets a bitmap filled only with BackColor.
                    PaintLedCompact(param, g, Amt, Currency);
                }
                
                // Only the Graphics is released here; the bitmap is returned undisposed and the
                // caller owns it.
                g.Dispose();
                return image;
            }
            catch(Exception e)
            {
                g?.Dispose();
                image?.Dispose();
                // Any failure ends here, including an amount character with no m_nums entry in the
                // LED styles: the partial image is disposed, the exception logged and null
                // returned.
                Log.WriteLog(typeof(CreateAmtImage), e);
                return null;
            }
        }

        private static Bitmap GetNewBitmap(CreateAmtImageParam param)
        {

            return null;
        }

        /// <summary>
        /// 货币符号texe
        /// </summary>
        /// <param name="param"></param>
        /// <param name="g"></param>
        /// <param name="amt"></param>
        /// <param name="currency"></param>
        /// <param name="CurrencySymbolWidth">货币符号宽</param>
        /// <param name="isMultiline">货币符号右对齐时是否超出图片宽度,货币符号有是多行显示</param>
        private static void PaintCurrencySymbol(CreateAmtImageParam param, Graphics g, string amt, string currency,out int CurrencySymbolWidth, out bool isMultiline)
        {
            CurrencySymbolWidth = 0;
            isMultiline = false;
            var CurrencySymbol = GetCurrencySymbol(currency);
            if (string.IsNullOrWhiteSpace(CurrencySymbol)) return;

            SizeF csSize = new SizeF(g.MeasureString(CurrencySymbol, param.Font));
            CurrencySymbolWidth = Convert.ToInt32(csSize.Width);
            float x = 1;
            //只有向右平移才计算数字和货币符号的位置
            if (param.RightToLeft)
            {
                x = param.Width - amt.ToList().Count * param.NumWidth - csSize.Width;
            }
            int y = Convert.ToInt32((param.Height - csSize.Height) / 2.0F);
            if (x<0)
            {
                if(param.Height/param.NumHeight>=2)
                {
                    x = 1;
                    y = 1;
                    isMultiline = true;
                }
            }
            Rectangle csRect = new Rectangle(Convert.ToInt32(x), Convert.ToInt32(y), Convert.ToInt32(csSize.Width), Convert.ToInt32(csSize.Height));
            using (SolidBrush brush = new SolidBrush(param.ForeColor))
                g.DrawString(CurrencySymbol, param.Font, brush, csRect);
        }

        private static void PaintNormal(CreateAmtImageParam param, Graphics g, string amt, string currency)
        {
            // The symbol is joined directly in front of the amount with no space; an unknown
            // currency yields an empty string, so only the amount is drawn.
            amt = GetCurrencySymbol(currency) + amt;
            PaintNormalAmt(param, g, amt);
        }
        
        private static void PaintNormalAmt(CreateAmtImageParam param, Graphics g, string amt)
        {
            var size = new SizeF(g.MeasureString(amt, param.Font));
            // The layout box spans the full width but is only as tall as the measured text and is
            // centred vertically, so the horizontal part of AmtTextAlign sets left, centre or
            // right while the vertical part has almost no room to act. For example, Height 30 and
            // a text height of 20 give a box from y 5 to 25.
            Rectangle rect = new Rectangle(0, Convert.ToInt32((param.Height - size.Height) / 2.0F), param.Width, Convert.ToInt32(size.Height));
            // A new StringFormat is built for each call and disposed by the using block.
            using (StringFormat sf = StringFormatAlignment(param.AmtTextAlign))
            using (SolidBrush brush = new SolidBrush(param.ForeColor))
                g.DrawString(amt, param.Font, brush, rect,sf);
        }

        private static void PaintLedLoose(CreateAmtImageParam param, Graphics g, string amt, string currency)
        {
            // LED_Loose and LED_Compact share one layout routine; they differ only in the
            // per-segment inset tt applied inside PaintLedAmt.
            PaintLedAmt(param, g, amt, currency );
        }

        private static void PaintLedCompact(CreateAmtImageParam param, Graphics g, string amt, string currency)
        {
            PaintLedAmt(param, g, amt, currency);
        }

        private static void PaintLedAmt(CreateAmtImageParam param, Graphics g, string amt, string currency)
        {
            // This counts the whole rows of digits that fit vertically; with the defaults Height
            // 30 and NumHeight 30 it is 1.
            decimal maxNumHeightCount = (Math.Truncate(param.Height.ToDecimal() / param.NumHeight.ToDecimal())); //一行可放几行数字

            //货币符号
            var CurrencySymbol = GetCurrencySymbol(currency);
            SizeF csSize = Size.Empty;
            if (!string.IsNullOrWhiteSpace(CurrencySymbol)) csSize = new SizeF(g.MeasureString(CurrencySymbol, param.Font));

            //一行可放几个数字，余数，货币符号位置
            decimal maxNumWidthCount = (Math.Truncate((param.Width.ToDecimal() / param.NumWidth.ToDecimal()))); //一行可放几个数字
            // This counts the digit cells that fit beside the symbol. Example: Width 150, NumWidth
            // 15 and a 20 px symbol give maxNumWidthCount 10 and this 8 (130 / 15 = 8.67,
            // truncated). With no symbol csSize is empty and both counts are equal.
            decimal maxNumWidthRemainder = (Math.Truncate((param.Width.ToDecimal() - csSize.Width.ToDecimal()) / param.NumWidth.ToDecimal())); //不需要计算货币符号宽度,只需要计算整数
           
            int x, y;
            // This branch handles an amount that fits on the first row; with 8 cells, "12.50" (5
            // characters) fits.
            if (maxNumWidthRemainder >= amt.ToList().Count)//如果控件长度可以放下数字及货币符号
            {
                if (param.RightToLeft)//向右平移
                {
                    // Right alignment pads with '*' to exactly the first row's capacity, and '*'
                    // cells are skipped when drawing, so "12.50" becomes "***12.50" and the digits
                    // end at the right. Padding only happens in this branch, so an amount that
                    // wraps stays left-aligned.
                    amt = amt.PadLeft(maxNumWidthRemainder.ToIntEx(), '*');//补位
                }
                x = 1;
                // A single row is centred vertically; with Height equal to NumHeight this is 0.
                y = (param.Height - param.NumHeight) / 2;

            }
            else
            {
                // This computes the rows needed, where the (C - R) term charges the first row for
                // the cells the symbol takes. Example: 12 characters, C 10 and R 8 give (12 + 2) /
                // 10 = 1.4.
                decimal t = ((amt.ToList().Count + (maxNumWidthCount - maxNumWidthRemainder)) / maxNumWidthCount);
                // Any fractional part rounds up, so 1.4 becomes 2 rows.
                if (t % 1 != 0)
                    t = Math.Truncate(t) + 1;
                int drawLineNum = Convert.ToInt32(t);
                x = 1;
                // When all rows fit, the block of rows is centred vertically.
                if (maxNumHeightCount >= drawLineNum)
                    y = (param.Height - param.NumHeight * drawLineNum) / 2;
                else if (maxNumHeightCount == 1) //如果容器只能放一行，则缩小数字宽度,以把金额显示完
                {
                    // With room for only one row, the start x moves left so the last character
                    // ends at the right edge and leading cells fall outside the bitmap. Example:
                    // Width 150, 12 characters of 15 px and a 20 px symbol give x = 150 - 180 - 20
                    // + 1 = -49.
                    x = param.Width - amt.ToList().Count * param.NumWidth - Convert.ToInt32(csSize.Width) + 1;
                    y = (param.Height - param.NumHeight) / 2;
                    // Raising both limits by the same amount leaves their difference, and so
                    // drawWidth's start, unchanged. It also means no wrap happens unless the
                    // amount is about 100 cells longer than a row.
                    maxNumWidthRemainder += 100;
                    maxNumWidthCount += 100;
                }
                else
                    y = 1;
            }

            var list = amt.ToList();
            //货币符号前字符数量
            int cs_index = list.LastIndexOf('*');
            // The symbol goes right after the last padding '*', which puts it directly before the
            // first real character, or at the start when there is no padding.
            int cs_start = cs_index == -1 ? 0 : cs_index + 1;
            list.InsertRange(cs_index == -1 ? 0 : cs_index+1, CurrencySymbol.ToList()); //货币符号
            // drawWidth starts at R - C (negative when a symbol exists), and drawing the symbol
            // adds C - R back, so the first row's count reaches R after R padding and digit cells.
            // Example with R 8 and C 10: the start is -2, three '*' give 1, the symbol gives 3 and
            // five characters bring it to 8.
            int drawWidth = Convert.ToInt32(maxNumWidthRemainder - maxNumWidthCount);
            // This flag lets the symbol string be drawn only once although it occupies several
            // list entries.
            bool isDrawNF = false;
            int line = 1;
            int idx = -1;
            using (SolidBrush brush = new SolidBrush(param.ForeColor))
            foreach (var item in list)//设置数字的位置
            {
                idx++;
                // The wrap test runs before each character is drawn. Later rows are C cells wide
                // and sit NumHeight + 1 pixels lower.
                if (drawWidth >= maxNumWidthRemainder) //换行
                {
                    maxNumWidthRemainder = maxNumWidthCount;
                    y = y + param.NumHeight + 1;
                    x = 1;
                    line++;
                    drawWidth = 0;
                }
                // Every character inserted for the symbol lands here. The whole symbol is
                // drawn once, at the first of them, and the rest take no cell.
                if (idx >= cs_start && idx < cs_start + CurrencySymbol.Length)//如果为货币符号,则将货币符合单独一行显示
                {
                    if (isDrawNF == false )
                    {
                        // The symbol box is one NumHeight row tall with its text centred
                        // vertically, and the cursor then advances by the measured symbol width
                        // rather than a cell width.
                        var r = new Rectangle(x, y, Convert.ToInt32(csSize.Width)+1, Convert.ToInt32(param.NumHeight));
                        using (StringFormat sf = new StringFormat() {LineAlignment = StringAlignment.Center})
                            g.DrawString(CurrencySymbol, param.Font, brush, r, sf);
                        drawWidth += Convert.ToInt32((maxNumWidthCount - maxNumWidthRemainder));
                        x += Convert.ToInt32(csSize.Width);
                        isDrawNF = true;
                    }
                    continue;
                }

                // Padding and visible characters each count as one cell toward the row limit.
                drawWidth++;
                if (item == '*')//貨幣符號前補位
                {
                    x += Convert.ToInt32(param.NumWidth);
                    continue;
                }
                // The drawn area is 2 pixels smaller than the cell in each direction, which leaves
                // a gap between adjacent digits and rows.
                var rect = new Rectangle(x, y, param.NumWidth - 2, param.NumHeight - 2);
                //下一个数字要显示的位置
                x+= Convert.ToInt32(param.NumWidth);
                int  lineWidth = param.LineWidth;
                if (item == '.')
                {
                    // The decimal point is a square with sides of LineWidth, centred horizontally,
                    // with its top 2 * LineWidth above the cell bottom.
                    Rectangle r = new Rectangle(rect.Left + (rect.Width - lineWidth) / 2, rect.Top + rect.Height - (lineWidth * 2), lineWidth, lineWidth);
                    g.FillRectangle(brush, r);
                    continue;
                }
                if (item == ':')
                {
                    // The colon is two squares, each centred within the upper or lower half of the
                    // cell.
                    Rectangle r = new Rectangle(rect.Left + (rect.Width - lineWidth) / 2, rect.Top + (rect.Height / 2 - lineWidth) / 2, lineWidth, lineWidth);
                    g.FillRectangle(brush, r);
                    Rectangle r1 = new Rectangle(rect.Left + (rect.Width - lineWidth) / 2, rect.Top + (rect.Height / 2 - lineWidth) / 2 + (rect.Height / 2), lineWidth, lineWidth);
                    g.FillRectangle(brush, r1);
                    continue;
                }
                // Segment numbers for this character are 1 top, 2 upper right, 3 lower right, 4
                // bottom, 5 lower left, 6 upper left and 7 middle. A character with no entry
                // throws here, and Create then returns null.
                var ints = m_nums[item];
                if (ints.Contains(1))
                {
                    var p = new System.Drawing.Drawing2D.GraphicsPath();
                    int tt = 0;
                    // The loose style insets the horizontal segments by 2 px at each end, which
                    // separates them from the verticals.
                    if (param.AmtType == AmtImageType.LED_Loose)
                        tt = 2;
                    p.AddLines(new[]
                   {
                        new Point(rect.Left+tt, rect.Top),
                        new Point(rect.Right-tt, rect.Top),
                        new Point(rect.Right - lineWidth-tt, rect.Top + lineWidth),
                        new Point(rect.Left + lineWidth+tt, rect.Top + lineWidth),
                        new Point(rect.Left + tt, rect.Top)
                   });
                    p.CloseAllFigures();
                    g.FillPath(brush, p);
                    p.Dispose();
                }
                if (ints.Contains(2))
                {
                    var p = new System.Drawing.Drawing2D.GraphicsPath();
                    int tt = 0;
                    if (param.AmtType == AmtImageType.LED_Loose)
                        tt = 4;
                    p.AddLines(new[]
                   {
                        new Point(rect.Right, rect.Top),
                        new Point(rect.Right, rect.Top + (rect.Height - lineWidth - tt) / 2),
                        new Point(rect.Right - lineWidth / 2, rect.Top + (rect.Height - lineWidth-tt) / 2 + (lineWidth / 2)),
                        new Point(rect.Right - lineWidth, rect.Top + (rect.Height - lineWidth-tt) / 2),
                        new Point(rect.Right - lineWidth, rect.Top + lineWidth),
                        new Point(rect.Right, rect.Top)
                   });
                    p.CloseAllFigures();
                    g.FillPath(brush, p);
                    p.Dispose();
                }

                if (ints.Contains(3))
                {
                    var p = new System.Drawing.Drawing2D.GraphicsPath();
                    int tt = 0;
                    if (param.AmtType == AmtImageType.LED_Loose)
                        tt = 4;
                    p.AddLines(new[]
                   {
                        new Point(rect.Right, rect.Bottom-(rect.Height - lineWidth-tt) / 2),
                        new Point(rect.Right, rect.Bottom),
                        new Point(rect.Right - lineWidth, rect.Bottom-lineWidth),
                        new Point(rect.Right - lineWidth, rect.Bottom-(rect.Height - lineWidth-tt) / 2),
                        new Point(rect.Right - lineWidth / 2, rect.Bottom-(rect.Height - lineWidth-tt) / 2 -(lineWidth / 2)),
                        new Point(rect.Right, rect.Bottom-(rect.Height - lineWidth-tt) / 2)
                   });
                    p.CloseAllFigures();
                    g.FillPath(brush, p);
                    p.Dispose();
                }

                if (ints.Contains(4))
                {
                    var p = new System.Drawing.Drawing2D.GraphicsPath();
                    int tt = 0;
                    if (param.AmtType == AmtImageType.LED_Loose)
                        tt = 2;
                    p.AddLines(new[]
                   {
                        new Point(rect.Left+tt, rect.Bottom),
                        new Point(rect.Right-tt, rect.Bottom),
                        new Point(rect.Right - lineWidth-tt, rect.Bottom - lineWidth),
                        new Point(rect.Left + lineWidth+tt, rect.Bottom - lineWidth),
                        new Point(rect.Left + tt, rect.Bottom)
                   });
                    p.CloseAllFigures();
                    g.FillPath(brush, p);
                    p.Dispose();
                }

                if (ints.Contains(5))
                {
                    var p = new System.Drawing.Drawing2D.GraphicsPath();
                    int tt = 0;
                    if (param.AmtType == AmtImageType.LED_Loose)
                        tt = 4;
                    p.AddLines(new[]
                   {
                        new Point(rect.Left, rect.Bottom-(rect.Height - lineWidth-tt) / 2),
                        new Point(rect.Left, rect.Bottom),
                        new Point(rect.Left +lineWidth, rect.Bottom-lineWidth),
                        new Point(rect.Left +lineWidth, rect.Bottom-(rect.Height - lineWidth-tt) / 2),
                        new Point(rect.Left + (lineWidth / 2), rect.Bottom-(rect.Height - lineWidth-tt) / 2 - (lineWidth / 2)),
                        new Point(rect.Left, rect.Bottom-(rect.Height - lineWidth-tt) / 2)
                   });
                    p.CloseAllFigures();
                    g.FillPath(brush, p);
                    p.Dispose();
                }
                if (ints.Contains(6))
                {
                    var p = new System.Drawing.Drawing2D.GraphicsPath();
                    int tt = 0;
                    if (param.AmtType == AmtImageType.LED_Loose)
                        tt = 4;
                    p.AddLines(new[]
                   {
                        new Point(rect.Left, rect.Top),
                        new Point(rect.Left, rect.Top+(rect.Height - lineWidth-tt) / 2),
                        new Point(rect.Left + (lineWidth / 2), rect.Top + (rect.Height - lineWidth-tt) / 2 + (lineWidth / 2)),
                        new Point(rect.Left + lineWidth, rect.Top + (rect.Height - lineWidth-tt) / 2),
                        new Point(rect.Left + lineWidth, rect.Top + lineWidth),
                        new Point(rect.Left, rect.Top)
                   });
                    p.CloseAllFigures();
                    g.FillPath(brush, p);
                    p.Dispose();
                }


                if (ints.Contains(7))
                {
                    var p = new System.Drawing.Drawing2D.GraphicsPath();
                    int tt = 0;
                    if (param.AmtType == AmtImageType.LED_Loose)
                        tt = 1;
                    // The middle bar is a hexagon with pointed ends, LineWidth thick and centred
                    // on rect.Top + rect.Height / 2.
                    p.AddLines(new[] {
                        new Point(rect.Left + (lineWidth / 2), rect.Top + rect.Height / 2+tt),
                        new Point(rect.Left + lineWidth, rect.Top+rect.Height / 2 - (lineWidth / 2)+tt),
                        new Point(rect.Right - lineWidth, rect.Top+rect.Height / 2 - (lineWidth / 2)+tt),
                        new Point(rect.Right - (lineWidth / 2), rect.Top + rect.Height / 2+tt),
                        new Point(rect.Right - lineWidth, rect.Top + rect.Height / 2 + (lineWidth / 2)+tt),
                        new Point(rect.Left + lineWidth, rect.Top + rect.Height / 2 + (lineWidth / 2)+tt),
                        new Point(rect.Left + (lineWidth / 2), rect.Top + rect.Height / 2+tt)
                   });
                    p.CloseAllFigures();
                    g.FillPath(brush, p);
                    p.Dispose();
                }

            }
        }

        /// <summary>
        /// This table holds the segment lists for each supported character, using the numbering of
        /// PaintLedAmt. ':' and '.' are drawn as dots before the lookup runs. Keys are
        /// case-sensitive: 'b' and 'd' exist but 'B' and 'D' do not.
        /// </summary>
        private static Dictionary<char, int[]> m_nums = new Dictionary<char, int[]>
        {
            {'0', new[] { 1, 2, 3, 4, 5, 6 }},
            {'1', new[] { 2, 3 } },
            {'2', new[] { 1, 2, 5, 4, 7 }},
            {'3', new[] { 1, 2, 7, 3, 4} },
            {'4', new[] { 2, 3, 6, 7 } },
            {'5', new[] { 1, 6, 7, 3, 4}},
            {'6', new[] { 1, 6, 5, 4, 3, 7 } },
            {'7', new[] { 1, 2, 3} },
            {'8', new[] { 1, 2, 3, 4, 5, 6 ,7} },
            {'9', new[] { 1, 2, 3, 4, 7,6 } },

            {'A', new[]{1,2,3,5,6,7}},
            {'b', new[]{3,4,5,6,7}},
            {'C', new[]{1,6,5,4}},
            {'c',new[]{7,5,4}},
            { 'd',new []{2,3,4,5,7}},
            {'E', new[]{1,4,5,6,7}},
            {'F',new[]{1,5,6,7}},
            {'H', new[]{2,3,5,6,7}},
            {'h', new[]{3,5,6,7}},
            {'J', new[]{2,3,4}},
            {'L', new[]{4,5,6}},
            {'o', new[]{3,4,5,7}},
            {'P', new[]{1,2,5,6,7}},
            {'r', new[]{5,7}},
            {'U', new[]{2,3,4,5,6}},
            {'-', new[]{7}},
            {':', new int[]{}},
            {'.', new int[]{}}
        };

        /// <summary>
        /// A ContentAlignment is split into a vertical part (LineAlignment) and a horizontal part
        /// (Alignment): Top, Middle and Bottom map to Near, Center and Far, and so do Left, Center
        /// and Right. A value outside the nine leaves both at Near, and the caller disposes the
        /// result.
        /// </summary>
        private static StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat sf = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    sf.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }

            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }

            return sf;
        }

        #region CurrencySymbol 货币符号
        /// <summary>
        /// 获取货币符号
        /// </summary>
        /// <param name="currency"></param>
        /// <returns></returns>
        public static string GetCurrencySymbol(string currency)
        {
            // The map is built on the first call and reused afterwards. It collects every specific
            // culture's RegionInfo, groups the regions by ISO currency code and keeps the first
            // region's symbol in each group. It is built before the input check, so even a blank
            // argument triggers it.
            if (CurrencySymbolMap == null)
            {
                CurrencySymbolMap = System.Globalization.CultureInfo
                    .GetCultures(System.Globalization.CultureTypes.AllCultures)
                    .Where(x => x.IsNeutralCulture == false)
                    .Select((System.Globalization.CultureInfo culture) =>
                    {
                        try
                        {
                            if (culture.LCID == 127)
                            {
                                return null; //HID 这个值会抛错 https://stackoverflow.com/questions/1114212/metro-net-4-new-region-bug
                            }
                            return new System.Globalization.RegionInfo(culture.LCID);
                        }
                        catch (Exception)
                        {
                            // Cultures whose RegionInfo cannot be created are dropped by the null
                            // filter that follows.
                            return null;
                        }
                    })
                    .Where((System.Globalization.RegionInfo ri) => (ri != null))
                    .GroupBy((System.Globalization.RegionInfo ri) => ri.ISOCurrencySymbol)
                    .ToDictionary(x => x.Key, x => x.First().CurrencySymbol);
            }
            
            // Blank input, like an unknown code, yields an empty string rather than null, so
            // callers can prepend the result without checking it.
            if (string.IsNullOrWhiteSpace(currency)) return "";
            // Matching is case-insensitive: "usd" is looked up as "USD".
            currency = currency.ToUpper();
            if (currency == "RMB") currency = "CNY"; //RMB为商户管理旧货币值,需要替换为CNY
            if (CurrencySymbolMap.TryGetValue(currency, out string result)) return result;
            return "";
        }

        /// <summary>
        /// The map is keyed by ISO 4217 currency code and stays null until first use.
        /// </summary>
        private static IDictionary<string, string> CurrencySymbolMap = null;  //货币符号与货币简写对应表 

        #endregion





    }





    /// <summary>
    /// These are the layout and style settings for Create. In the LED styles a row holds Width /
    /// NumWidth cells and the image holds Height / NumHeight rows, so the defaults give 1 row of 10
    /// cells.
    /// </summary>
    public class CreateAmtImageParam
    {
        /// <summary>
        /// This selects the renderer in Create: Normal and Image draw font text, while LED_Loose
        /// and LED_Compact draw segments and use Font only for the currency symbol.
        /// </summary>
        public AmtImageType AmtType { get; set; }
        /// <summary>
        /// 图片宽
        /// </summary>
        public int Width { get; set; } = 150;
        /// <summary>
        /// 图片高
        /// </summary>
        public int Height { get; set; } = 30;

        /// <summary>
        /// 数字宽度
        /// </summary>
        public int NumWidth { get; set; } = 15;
        /// <summary>
        /// 数字高度
        /// </summary>
        public int NumHeight { get; set; } = 30;

        /// <summary>
        /// 是否向右平移,如果是则数字会被向右平移到可显示区间中
        /// </summary>
        public bool RightToLeft { get; set; } = false;

        /// <summary>
        /// 数字模拟显示线条粗细
        /// </summary>
        public int LineWidth { get; set; } = 2;

        /// <summary>
        /// 前景色
        /// </summary>
        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor { get; set; } = Color.White;

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font { get; set; } = new Font("微软雅黑", 10, FontStyle.Regular);
        /// <summary>
        /// 金额对齐方向
        /// </summary>
        public System.Drawing.ContentAlignment AmtTextAlign { get; set; } = ContentAlignment.MiddleRight;

    }



}
