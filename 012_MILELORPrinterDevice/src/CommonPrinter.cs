/*
 * Turns a font-size label into print metrics and a GDI+ Font, and sends a DataTable print job to
 * one printer class chosen by type and model codes. The settings object from
 * BizCommand.GetCfgInstance is read again on every call with no caching. When that object is null,
 * built-in defaults apply. Any label other than the small, large or medium text takes the
 * small-size branch. PrintOut is independent of the metric helpers here and simply hands the table
 * and PosPrinter to the selected printer.
 */
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using MILELOR.Utility;

namespace MILELOR.Printer.Device
{
    /// <summary>
    /// Has no fields, so every method depends only on its arguments and the current settings
    /// object.
    /// </summary>
    public class CommonPrinter
    {
        /// <summary>
        /// 取得打印宽度
        /// </summary>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        public int GetWidth(string fontSize = "小号字体")
        {
            // These defaults (large 2, medium 1, small 0) apply only when no settings object
            // exists.
            int width = 0;
            int fontBigWidth = 2;
            int fontMidWidth = 1;
            int fontSmallWidth = 0;

            var tempCfg = BizCommand.GetCfgInstance;
            if (tempCfg != null)
            {
                fontBigWidth = tempCfg.fontBigWidth;
                fontMidWidth = tempCfg.fontMidWidth;
                fontSmallWidth = tempCfg.fontSmallWidth;
            }

            // Labels must match exactly, so an unknown or misspelled label such as "small" gets
            // the small width.
            switch(fontSize)
            {
                case "小号字体":
                    width = fontSmallWidth;
                    break;
                case "大号字体":
                    width = fontBigWidth;
                    break;
                case "中号字体":
                    width = fontMidWidth;
                    break;
                default:
                    width = fontSmallWidth;
                    break;
            }

            return width;
        }

        /// <summary>
        /// 取得打印高度
        /// </summary>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        public int GetHeight(string fontSize = "小号字体")
        {
            // Height defaults follow the same pattern as GetWidth and are replaced as a set when
            // settings exist.
            int height = 0;
            int fontBigHeight = 2;
            int fontMidHeight = 1;
            int fontSmallHeight = 0;

            var tempCfg = BizCommand.GetCfgInstance;
            if (tempCfg != null)
            {
                fontBigHeight = tempCfg.fontBigHeight;
                fontMidHeight = tempCfg.fontMidHeight;
                fontSmallHeight = tempCfg.fontSmallHeight;
            }

            switch (fontSize)
            {
                case "小号字体":
                    height = fontSmallHeight;
                    break;
                case "大号字体":
                    height = fontBigHeight;
                    break;
                case "中号字体":
                    height = fontMidHeight;
                    break;
                default:
                    height = fontSmallHeight;
                    break;
            }

            return height;
        }

        /// <summary>
        /// Only the large label changes the length, halving it with integer division, so 33 becomes
        /// 16 and 1 becomes 0. This is the counterpart of GetCharWidth, which doubles for the same
        /// label.
        /// </summary>
        public int GetLength(int temp_len, string fontSize = "小号字体")
        {
            int length = temp_len;

            switch (fontSize)
            {
                case "小号字体":
                    length = temp_len;
                    break;
                case "大号字体":
                    length = temp_len / 2;
                    break;
                case "中号字体":
                    length = temp_len;
                    break;
                default:
                    length = temp_len;
                    break;
            }

            return length;
        }

        /// <summary>
        /// Only the large label doubles the width, so 12 becomes 24. Every other label, including
        /// unknown ones, returns the input unchanged.
        /// </summary>
        public int GetCharWidth(int charWidth, string fontSize = "小号字体")
        {
            int CWidth = charWidth;

            switch (fontSize)
            {
                case "小号字体":
                    CWidth = charWidth;
                    break;
                case "大号字体":
                    CWidth = charWidth * 2;
                    break;
                case "中号字体":
                    CWidth = charWidth;
                    break;
                default:
                    CWidth = charWidth;
                    break;
            }

            return CWidth;
        }

        /// <summary>
        /// Caps the length by the tempType code: "58" caps at 32, "76" at 40, "80" at 48, and any
        /// other code at 32. Values at or below the cap, including negatives, pass through, so
        /// ("80", 60) gives 48 and ("76", 20) gives 20.
        /// </summary>
        public int GetPrintLen(string tempType, int temp_len)
        {
            switch (tempType)
            {
                case "58":
                    if (temp_len > 32)
                    {
                        temp_len = 32;
                    }
                    break;
                case "76":
                    if (temp_len > 40)
                    {
                        temp_len = 40;
                    }
                    break;
                case "80":
                    if (temp_len > 48)
                    {
                        temp_len = 48;
                    }
                    break;
                default:
                    if (temp_len > 32)
                    {
                        temp_len = 32;
                    }
                    break;
            }

            return temp_len;
        }

        /// <summary>
        /// 取得打印的字体
        /// </summary>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        public Font GetFont(string fontSize = "小号字体")
        {
            Font font = null;
            // These defaults are only used when no settings object exists. All three fonts are
            // created on every call; the two not returned are disposed.
            Font fontBig = new Font("宋体", 15f, FontStyle.Regular);
            Font fontMid = new Font("宋体", 12f, FontStyle.Regular);
            Font fontSmall = new Font("宋体", 9f, FontStyle.Regular);

            var tempCfg = BizCommand.GetCfgInstance;
            if (tempCfg != null) 
            {
                fontBig.Dispose();
                fontMid.Dispose();
                fontSmall.Dispose();
                // Enum.Parse is case-sensitive and throws ArgumentException when a style string is
                // not a FontStyle name, which makes the whole call fail. Comma-separated names
                // such as "Bold, Italic" combine flags.
                fontBig = new Font(tempCfg.fontBigName, tempCfg.fontBigSize, (FontStyle)Enum.Parse(typeof(FontStyle), tempCfg.fontBigStyle));
                fontMid = new Font(tempCfg.fontMidName, tempCfg.fontMidSize, (FontStyle)Enum.Parse(typeof(FontStyle), tempCfg.fontMidStyle));
                fontSmall = new Font(tempCfg.fontSmallName, tempCfg.fontSmallSize, (FontStyle)Enum.Parse(typeof(FontStyle), tempCfg.fontSmallStyle));
            }

            switch (fontSize)
            {
                case "小号字体":
                    font = fontSmall;
                    break;
                case "大号字体":
                    font = fontBig;
                    break;
                case "中号字体":
                    font = fontMid;
                    break;
                default:
                    font = fontSmall;
                    break;
            }
            // The returned font is left undisposed, so the caller owns it and must dispose it. The
            // other two are released here to avoid leaking GDI handles on each call.
            if (fontBig != font) fontBig.Dispose();
            if (fontMid != font) fontMid.Dispose();
            if (fontSmall != font) fontSmall.Dispose();

            return font;
        }
        /// <summary>
        /// 取得行高
        /// </summary>
        /// <returns></returns>
        public int GetFlowLength()
        {
            // A default of 5 applies when no settings object exists. Otherwise the configured
            // value is returned as is, with no range check.
            int flowLength = 5;
            var tempCfg = BizCommand.GetCfgInstance;
            if (tempCfg != null)
            {
                flowLength = tempCfg.setFlowLength;
            }
            return flowLength;
        }



        /// <summary>
        /// 执行打印
        /// </summary>
        /// <param name="dt">打印内容</param>
        /// <param name="PrintType">打印机类型</param>
        /// <param name="PrintModel">打印机型号</param>
        public bool PrintOut(DataTable dt,PosPrinter posPrinter, string PrintType, string PrintModel)
        {
            // All four printer objects are constructed on every call, even though at most one of
            // them is used.
            IpBWPrinter ipBwPrt = new IpBWPrinter();
            IpBYPrinter ipByPrt = new IpBYPrinter();
            IpXyPrinter ipXynPrt = new IpXyPrinter();
            WinPrinter drivePrt = new WinPrinter();

            bool flg = false;
            // "01" goes to WinPrinter. "02" then selects by the exact model string. "03" and any
            // unknown type fall through with flg still false, so the caller cannot tell an
            // unsupported type from a failed print.
            switch (PrintType)
            {
                case "01":              
                    flg = drivePrt.PrintOut(dt, posPrinter);
                    break;
                case "02":
                    // A model string that matches none of the three cases leaves flg false and
                    // prints nothing.
                    switch(PrintModel)
                    {
                        case "智百威 ZBW325-L":
                            flg = ipBwPrt.PrintOut(dt, posPrinter);
                            break;
                        case "北洋 BTP-M388":
                            flg = ipByPrt.PrintOut(dt, posPrinter);
                            break;
                        case "芯烨 XP-N160II":
                            flg = ipXynPrt.PrintOut(dt, posPrinter);
                            break;
                        default:
                            break;
                    }
                    break;
                case "03":
                    break;
                default:
                    break;
            }
            // Returns true only when the chosen printer's PrintOut returned true.
            return flg;
        }

    }
}
