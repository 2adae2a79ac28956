/*
 * Lays out text for fixed-width ticket printing, where some characters take two columns and others
 * one, by measuring strings, padding them with spaces, aligning them and cutting them to a column
 * count. The code uses three width rules. GetPrintCharDiff and the Padding methods count every
 * char at or above 127 as two columns. GetSubString, TrimString and GetPrintText count only chars
 * in U+4E00–U+9FA5 as two. GetSubString1, TrimString1 and GetOrderDishesText also count chars that
 * take two bytes in Encoding.Default. GetPrintFont loads a FontConfig from TicketStyle.json beside
 * the executable on first use and keeps it in a static field for all later calls.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace MILELOR.Utility
{
    public class Print
    {
        #region 字体设置
        /// <summary>
        /// 配置
        /// </summary>
        static FontConfig fontConfig;
        /// <summary>
        /// Fonts and size settings read from TicketStyle.json. The property initializers give
        /// defaults that stay in place unless the file sets a value.
        /// </summary>
        public class FontConfig
        {
            public Font BigFont { get; set; } = new Font("宋体", 14f, FontStyle.Bold);
            public Font MiddleFont { get; set; } = new Font("宋体", 12f, FontStyle.Bold);
            public Font SmallFont { get; set; } = new Font("宋体", 8.8f, FontStyle.Bold);
            /// <summary>
            /// 大号字体宽度
            /// </summary>
            public int BigWidth { get; set; } = 2;
            /// <summary>
            /// 大号字体高度
            /// </summary>
            public int BigHeight { get; set; } = 2;
            /// <summary>
            /// 中号字体宽度
            /// </summary>
            public int MiddleWidth { get; set; } = 1;
            /// <summary>
            /// 中号字体高度
            /// </summary>
            public int MiddleHeight { get; set; } = 1;
            /// <summary>
            /// 小号字体宽度
            /// </summary>
            public int SmallWidth { get; set; } = 0;
            /// <summary>
            /// 小号字体高度
            /// </summary>
            public int SmallHeight { get; set; } = 0;
        }
        /// <summary>
        /// 获取打印字体
        /// </summary>
        /// <param name="isTitle">是否标题</param>
        /// <param name="fontName">字体名称</param>
        /// <returns></returns>
        public static Font GetPrintFont(bool isTitle, string fontName)
        {
            // The starting font is returned if anything below throws, because the catch is empty:
            // 12pt bold for titles, 8.8pt bold otherwise.
            Font font;
            if (isTitle)
            {
                font = new Font("宋体", 12f, FontStyle.Bold);
            }
            else
            {
                font = new Font("宋体", 8.8f, FontStyle.Bold);
            }
            try
            {
                // The file is read at most once per process: once fontConfig is set it stays set,
                // so later edits to TicketStyle.json are not seen. A missing file gives the
                // built-in defaults.
                if (fontConfig == null)
                {
                    var exeName = CurProc.ExeName;
                    // The folder is everything before the last backslash of the executable path. A
                    // path without a backslash makes Substring throw, so the fallback font is
                    // returned, fontConfig stays null and the next call tries again.
                    var dir = exeName.Substring(0, exeName.LastIndexOf("\\"));
                    var fullPath = Path.Combine(dir, "TicketStyle.json");
                    if (File.Exists(fullPath))
                    {
                        fontConfig = JsonHelp.ToObject<FontConfig>(File.ReadAllText(fullPath));
                    }
                }
                if (fontConfig == null) fontConfig = new FontConfig();
                // A file that sets a font to null would otherwise leave it null, so each missing
                // font is restored to its default size.
                if (fontConfig.BigFont == null)
                {
                    fontConfig.BigFont = new Font("宋体", 14f, FontStyle.Bold);
                }
                if (fontConfig.MiddleFont == null)
                {
                    fontConfig.MiddleFont = new Font("宋体", 12f, FontStyle.Bold);
                }
                if (fontConfig.SmallFont == null)
                {
                    fontConfig.SmallFont = new Font("宋体", 8.8f, FontStyle.Bold);
                }
                // Any other fontName, including null, selects SmallFont. isTitle does not change
                // which configured font is chosen, only the fallback.
                switch (fontName)
                {
                    case "大号字体":
                        font = fontConfig.BigFont;
                        break;
                    case "中号字体":
                        font = fontConfig.MiddleFont;
                        break;
                    case "小号字体":
                        font = fontConfig.SmallFont;
                        break;
                    default:
                        font = fontConfig.SmallFont;
                        break;
                }
                if (isTitle)
                {
                    if (font == null) font = new Font("宋体", 12f, FontStyle.Bold);
                }
                else
                {
                    if (font == null) font = new Font("宋体", 8.8f, FontStyle.Bold);
                }
            }
            catch { }
            // A configured font is the single shared instance held in fontConfig, so a caller that
            // disposes it affects every later call.
            return font;
        }
        #endregion


        /// <summary>
        /// 保留两位小数或者整数
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public static string CutQty(decimal price, int len = 2)
        {
            // "#.00" keeps two decimals, and whole values drop them. For example 12.5 gives
            // "12.50", 12 gives "12", 0.5 gives ".50" and 0 gives "", because '#' prints no digit
            // for a zero integer part.
            var text = price.ToString("#.00");
            return text.EndsWith(".00") ? price.ToString("#") : text;
        }

        /// <summary>
        /// 依照打印纸宽-字符长度得到左后需填补的空格长度（尾部填充）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string PaddingTail(string text, int count)
        {
            // Pads spaces on the right until the width from GetPrintCharDiff reaches count. Text
            // already at or past count is returned unchanged and never cut. For example "苹果" with
            // count 6 measures 4 and gets 2 spaces.
            var padleft = GetPrintCharDiff(count, text);
            return padleft > 0 ? string.Format("{0}{1}", text, new string(' ', padleft)) : text;
        }

        /// <summary>
        /// 依照打印纸宽-字符长度得到左后需填补的空格长度（头部填充）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string PaddingHead(string text, int count)
        {
            // Same measurement as PaddingTail, but the spaces go in front, so the text ends at
            // column count.
            var padleft = GetPrintCharDiff(count, text);
            return padleft > 0 ? string.Format("{0}{1}", new string(' ', padleft), text) : text;
        }

        /// <summary>
        /// 依照打印纸宽-字符长度得到左后需填补的空格长度（尾部填充）
        /// </summary>
        /// <param name="number"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string PaddingTail(int number, int count)
        {
            return PaddingTail(number.ToString(), count);
        }

        /// <summary>
        /// 依照打印纸宽-字符长度得到左后需填补的空格长度（头部填充）
        /// </summary>
        /// <param name="number"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string PaddingHead(int number, int count)
        {
            return PaddingHead(number.ToString(), count);
        }

        /// <summary>
        /// 依照打印纸宽-字符长度得到左后需填补的空格长度（尾部填充）
        /// </summary>
        /// <param name="number"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string PaddingTail(decimal number, int count)
        {
            // The number is formatted with "#.00" before padding, so 3 becomes "3.00" and 0.5
            // becomes ".50".
            return PaddingTail(number.ToString("#.00"), count);
        }

        /// <summary>
        /// 依照打印纸宽-字符长度得到左后需填补的空格长度（头部填充）
        /// </summary>
        /// <param name="number"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string PaddingHead(decimal number, int count)
        {
            return PaddingHead(number.ToString("#.00"), count);
        }

        /// <summary>
        /// 获取打印预留长度
        /// </summary>
        /// <param name="max"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int GetPrintCharDiff(int max, string text)
        {
            // Null or empty text returns max. Otherwise each char with code 127 or above counts
            // twice, so all non-ASCII text, not only CJK, is treated as two columns. For example
            // max 10 and "ab中" give 10 - (3 + 1) = 6, and a negative result means the text is too
            // wide.
            if (text != null)
            {
                var total = text.Length;
                if (total > 0)
                {
                    foreach (var item in text)
                    {
                        if (item < 0 || item >= 127) total++;
                    }
                    var padleft = max - total;
                    return padleft;
                }
            }
            return max;
        }

        /// <summary>
        /// 截取字符串（打印时候有中文的时候一个中文字符是两个英文字符的宽度）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string TrimString(string text, int count)
        {
            // Adds 2 for each char in U+4E00–U+9FA5 and 1 for any other char, and counts in len
            // the chars that still fit within count. Null text throws, and text that fits is
            // returned whole.
            string s = text;
            int strLenth = 0;
            int len = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (Regex.IsMatch(s.Substring(i, 1), @"[\u4e00-\u9fa5]"))
                {
                    strLenth += 2;
                }
                else
                {
                    strLenth++;
                }
                // The walk stops at the first char that reaches or passes count. A two-column char
                // ending at count+1 is dropped, so the result can be one column short: "a中中" with
                // count 4 gives "a中", which is 3 columns wide.
                if (strLenth <= count)
                {
                    len++;
                }
                if (strLenth >= count)
                {
                    return s.Substring(0, len);
                }
            }
            return s;
        }

        /// <summary>
        /// 计算字符串长度（中文字符是两个英文字符的宽度）
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int GetSubString(string text)
        {
            // This is the width measure used with TrimString. Full-width punctuation outside
            // U+4E00–U+9FA5 counts as one column, and null text throws.
            int strLenth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (Regex.IsMatch(text.Substring(i, 1), @"[\u4e00-\u9fa5]"))
                {
                    strLenth += 2;
                }
                else
                {
                    strLenth++;
                }
            }
            return strLenth;
        }
        /// <summary>
        /// 获取长度不足数量全补成空格
        /// </summary>
        /// <param name="text"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string GetPrintText(string text, int num)
        {
            // Text wider than num is cut by TrimString and may end one column short. Other text is
            // padded on the right to exactly num columns: "中a" with num 5 measures 3 and gets 2
            // spaces.
            string contentLine = string.Empty;
            int lenth = GetSubString(text);
            if (lenth > num)
            {
                contentLine = TrimString(text, num);
            }
            else
            {
                string space = new string(' ', num - lenth);
                contentLine = text + space;
            }
            return contentLine;
        }

        /// <summary>
        /// 对字符串前面不足的进行空格补充
        /// </summary>
        /// <param name="text"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string GetPrintNum(string text, int num)
        {
            // Pads on the left to right-align the text. Over-wide text is cut like GetPrintText,
            // keeping its start.
            string contentLine = string.Empty;
            int lenth = GetSubString(text);
            if (lenth > num)
            {
                contentLine = TrimString(text, num);
            }
            else
            {

                string space = new string(' ', num - lenth);
                contentLine = space + text;
            }
            return contentLine;
        }
        public static string GetPrintText(string text, string alignment, int num)
        {
            string contentLine = string.Empty;
            int lenth = GetSubString(text);
            if (lenth > num)
            {
                contentLine = TrimString(text, num);
                return contentLine;
            }
            else
            {
                string space = string.Empty;
                int spacenum = num - lenth;
                contentLine = text;
                // The comparisons are exact and case-sensitive. Any value other than Center, Left,
                // Right or LeftSpace, including null, returns the text without padding.
                if (alignment == "Center")
                {
                    // The same ceil(spacenum / 2) spaces go on both sides, so an odd gap gives one
                    // extra column: "ab" in 5 columns gets 2 spaces on each side and is 6 wide.
                    space = new string(' ', (int)Math.Ceiling(((double)(spacenum) / 2)));
                    contentLine = space + contentLine + space;
                    return contentLine;
                }
                else
                {
                    space = new string(' ', spacenum);
                    // Left and LeftSpace both add the spaces after the text, and Right adds them
                    // before it.
                    if (alignment == "Left")
                    {
                        contentLine += space;
                    }
                    else if (alignment == "Right")
                    {
                        contentLine = space + contentLine;
                    }
                    else if (alignment == "LeftSpace")
                    {
                        contentLine += space;
                    }
                    return contentLine;
                }
            }
        }
        /// <summary>
        /// Same as the overload above, and also reports whether the text had to be cut.
        /// </summary>
        public static string GetPrintText(string text, string alignment, int num, ref bool isNewLine)
        {
            // Uses the same GetSubString test as the cut inside GetPrintText, so isNewLine is true
            // exactly when the returned text was trimmed.
            isNewLine = GetSubString(text) > num;
            return GetPrintText(text, alignment, num);
        }
        public static string GetPrintText1(string text, string alignment, int num)
        {
            // Padding here counts text.Length, one column per char, but trimming still uses
            // TrimString's two-column rule, and an unrecognised alignment returns the text
            // unpadded.
            string contentLine = string.Empty;
            int lenth = text.Length;
            if (lenth > num)
            {
                contentLine = TrimString(text, num);
            }
            else
            {
                contentLine = text;
                if (alignment == "Center")
                {
                    // For Center the smaller half of the gap goes in front and the odd space goes
                    // after: "ab" in 5 columns gets 1 space before and 2 after.
                    for (int i = 0; i < ((num - lenth) / 2); i++)
                    {
                        contentLine = " " + contentLine;
                    }
                    for (int i = ((num - lenth) / 2); i < num - lenth; i++)
                    {
                        contentLine += " ";
                    }
                }
                else if (alignment == "Left")
                {
                    for (int i = 0; i < num - lenth; i++)
                    {
                        contentLine += " ";
                    }
                }
                else if (alignment == "Right")
                {
                    for (int i = 0; i < num - lenth; i++)
                    {
                        contentLine = " " + contentLine;
                    }
                }
                else if (alignment == "LeftSpace")
                {
                    for (int i = 0; i < num - lenth; i++)
                    {
                        contentLine += " ";
                    }
                }
            }
            return contentLine;
        }

        // 截取字符串
        public static string GetSubString(string text, int num)
        {
            // Returns the longest prefix whose width is at most num, using 2 for U+4E00–U+9FA5
            // chars and 1 for others. A two-column char that would pass num is left out: "a中b"
            // with num 2 gives "a". Text narrower than num comes back whole.
            int strLenth = 0;
            string contentLine = text;
            for (int i = 0; i < text.Length; i++)
            {
                if (Regex.IsMatch(text.Substring(i, 1), @"[\u4e00-\u9fa5]"))
                {
                    strLenth += 2;
                    if (strLenth == num)
                    {
                        contentLine = text.Substring(0, i + 1);
                        return contentLine;
                    }
                    else if (strLenth > num)
                    {
                        contentLine = text.Substring(0, i);
                        return contentLine;
                    }
                }
                else
                {
                    strLenth++;
                    if (strLenth == num)
                    {
                        contentLine = text.Substring(0, i + 1);
                        return contentLine;
                    }
                }
            }
            return contentLine;
        }


        public static string GetSubString(string text, int startIndex, int length)
        {
            // A negative length returns text unchanged. If the scan runs past the end of the text,
            // the whole text is returned, not the part after the start.
            int strLenth = 0;
            string contentLine = text;
            if (length < 0)
            {
                return contentLine;
            }
            // The start index comes from GetStrIndex, and a result is cut as text.Substring(index,
            // i), which leaves out the char that reached length. For example "abcdef" with
            // startIndex 2 and length 2 starts at index 1 and gives "b".
            int index = GetStrIndex(text, startIndex);
            for (int i = 0; i < text.Length; i++)
            {
                if (index + i > text.Length - 1)
                {
                    break;
                }
                if (Regex.IsMatch(text.Substring(index + i, 1), @"[\u4e00-\u9fa5]"))
                {
                    strLenth += 2;
                    if (strLenth >= length)
                    {
                        contentLine = text.Substring(index, i);
                        return contentLine;
                    }
                }
                else
                {
                    strLenth++;
                    if (strLenth == length)
                    {
                        contentLine = text.Substring(index, i);
                        return contentLine;
                    }
                }
            }
            return contentLine;
        }
        public static string GetSubStringNew(string text, int startIndex, int length)
        {
            // Unlike the overload above, a char that brings the width to exactly length is kept,
            // and only a two-column char that would pass length is dropped: "abcdef", 2, 2 gives
            // "bc".
            int strLenth = 0;
            string contentLine = text;
            int index = GetStrIndex(text, startIndex);
            for (int i = 0; i < text.Length; i++)
            {
                // If the scan runs past the end, everything from index onward is returned.
                if (index + i > text.Length - 1)
                {
                    return text.Substring(index);
                }
                if (Regex.IsMatch(text.Substring(index + i, 1), @"[\u4e00-\u9fa5]"))
                {
                    strLenth += 2;
                    if (strLenth == length)
                    {
                        contentLine = text.Substring(index, i + 1);
                        return contentLine;
                    }
                    else if (strLenth > length)
                    {
                        contentLine = text.Substring(index, i);
                        return contentLine;
                    }
                }
                else
                {
                    strLenth++;
                    if (strLenth == length)
                    {
                        contentLine = text.Substring(index, i + 1);
                        return contentLine;
                    }
                }
            }
            return contentLine;
        }


        public static int GetStrIndex(string text, int length)
        {
            // Slides a window of length chars along the text. Each window adds 2 if it holds any
            // char in U+4E00–U+9FA5 and 1 otherwise, and the first i where the sum reaches length
            // is returned. A window that would run past the end returns the last index, and empty
            // text returns -1. For example "abcdef" with length 2 returns 1.
            int lastLen = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (i + length > text.Length)
                {
                    return text.Length - 1;
                }
                string str = text.Substring(i, length);
                if (Regex.IsMatch(str, @"[\u4e00-\u9fa5]"))
                {
                    lastLen += 2;
                }
                else
                {
                    lastLen += 1;
                }
                if (lastLen >= length)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 字符串做左对齐空格操作
        /// </summary>
        /// <param name="text"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string PaddingLeft(string text, int num)
        {
            // Prepends num spaces whatever the text's width. A num of zero or less returns the
            // text unchanged.
            string contentLine = text;
            for (int i = 0; i < num; i++)
            {
                contentLine = " " + contentLine;
            }
            return contentLine;
        }


        /// <summary>
        /// 获取打印点餐记录字符文本
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="num">输出长度</param>
        /// <returns></returns>
        public static string GetOrderDishesText(string text, int num)
        {
            // Pads or trims to num columns using the GetSubString1 width. TrimString1 passes the
            // cut text back here, and this call pads any one-column shortfall, so the line always
            // ends at exactly num: "a中中" with num 4 becomes "a中 ".
            string contentLine = string.Empty;
            int lenth = GetSubString1(text);
            if (lenth > num)
            {
                contentLine = TrimString1(text, num);
            }
            else
            {
                contentLine = text;
                for (int i = 0; i < num - lenth; i++)
                {
                    contentLine += " ";
                }
            }
            return contentLine;
        }
        /// <summary>
        /// 计算字符串长度    中文是两位  英文是一位
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int GetSubString1(string text)
        {
            // A char counts 2 if it is in U+4E00–U+9FA5 or takes two bytes in Encoding.Default,
            // and 1 otherwise. The result therefore depends on the machine's default encoding.
            int strLenth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (Regex.IsMatch(text.Substring(i, 1), @"[\u4e00-\u9fa5]") || Encoding.Default.GetByteCount(text.Substring(i, 1)) == 2)
                {
                    strLenth += 2;
                }
                else
                {
                    strLenth++;
                }
            }
            return strLenth;
        }
        public static string TrimString1(string text, int count)
        {
            // Runs the same fitting walk as TrimString, but with the GetSubString1 width rule.
            string s = text;
            int strLenth = 0;
            int len = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (Regex.IsMatch(s.Substring(i, 1), @"[\u4e00-\u9fa5]") || Encoding.Default.GetByteCount(text.Substring(i, 1)) == 2)
                {
                    strLenth += 2;
                }
                else
                {
                    strLenth++;
                }
                if (strLenth <= count)
                {
                    len++;
                }
                if (strLenth >= count)
                {
                    // The cut text is at most count wide, so the call back into GetOrderDishesText
                    // always takes its padding branch and the two methods do not loop.
                    return GetOrderDishesText(s.Substring(0, len), count);
                }
            }
            return s;
        }
    }
}
