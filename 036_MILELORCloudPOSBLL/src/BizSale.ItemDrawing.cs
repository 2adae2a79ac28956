/*
 * Builds receipt print layout: DrawItem measures a string and appends one or more positioned
 * PrintItemModel rows to the caller's list, moving the shared y cursor down. GetFontStyle chooses
 * the title and content fonts from a TicketStyle.json file beside the executable, filling in
 * defaults, and picks which font is used according to the print page settings. x and y are passed
 * by reference, so successive DrawItem calls lay rows out one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using System.Timers;
using MILELOR.Cloud.POS.Pay;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
        private void DrawItem(Graphics g, float widthPx, string txtTmp, Font font, bool isWarp
            , ContentAlignment textalign, ref List<PrintItemModel> printData, ref float x, ref float y)
        {
            PrintItemModel printDetail = null;
            StringFormat format = PrinterHelper.StringFormatAlignment(textalign);
            RectangleF rectbody;

            // Measuring with the typographic format and trailing spaces counted means padded text
            // reports its true width, so the fit test matches what is drawn.
            StringFormat strFmt = StringFormat.GenericTypographic;
            strFmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // A layout width of 0 measures the whole string on one line, so the width compared
            // below is the unwrapped width.
            SizeF stringSize = g.MeasureString(txtTmp, font, 0, strFmt);

            if (widthPx >= stringSize.Width)
            {
                // 一行显示的出来
                rectbody = new RectangleF(x, y, widthPx + 10, stringSize.Height + 0.5F);
                printDetail = new PrintItemModel(txtTmp, font, rectbody, format);
                printData.Add(printDetail);

                if (isWarp)
                {
                    y += rectbody.Height + 0.5F;
                }
            }
            else
            {
                // 一行显示不出来需要折行
                List<string> strSplitList = PrinterHelper.SplitRow(g, font, txtTmp, widthPx, widthPx);

                int index = 1;
                foreach (string strValue in strSplitList)
                {
                    // Each split segment reuses the height measured for the whole string, so every
                    // wrapped row has the same height.
                    rectbody = new RectangleF(x, y, widthPx + 10, stringSize.Height + 0.5F);
                    printDetail = new PrintItemModel(strValue, font, rectbody, format);
                    printData.Add(printDetail);

                    // y moves down between segments, but after the last segment only when isWarp
                    // is set. With three segments and isWarp false, y moves twice and the next
                    // item continues on the last row.
                    if (index < strSplitList.Count)
                        y += rectbody.Height + 0.5F;
                    else if (isWarp)
                    {
                        y += rectbody.Height + 0.5F;
                    }

                    index++;
                }
            }
        }
        private void GetFontStyle(ref Font titleFont, ref Font contentFont)
        {
            TicketFont font = new TicketFont();

            try
            {
                //取小票字体配置信息
                string PosPath = CurProc.ExeName;
                // A path with no backslash gives -1 here, so Substring throws and the catch below
                // logs it.
                string dirPath = PosPath.Substring(0, PosPath.LastIndexOf("\\"));
                string fontPath = Path.Combine(dirPath, "TicketStyle.json");

                if (File.Exists(fontPath))
                {
                    font = JsonHelp.ToObject<TicketFont>(File.ReadAllText(fontPath));
                    // A file that parses to null falls back to an empty TicketFont, so the null
                    // checks below supply every size.
                    if (font == null)
                        font = new TicketFont();
                }

                if (font.BigFont == null)
                {
                    font.BigFont = new System.Drawing.Font("宋体", 14, System.Drawing.FontStyle.Bold);
                }

                if (font.MiddleFont == null)
                {
                    font.MiddleFont = new System.Drawing.Font("宋体", 12, System.Drawing.FontStyle.Bold);
                }

                if (font.SmallFont == null)
                {
                    font.SmallFont = new Font("宋体", 8.8f, System.Drawing.FontStyle.Bold);
                }

                // An empty setting selects the middle font, and any unrecognised label also falls
                // to the middle font.
                string titleFontFlag = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketTitleFont) ? "中号字体" : SysPara.Instance.setupPrintPageSet.TicketTitleFont.Trim();
                switch (titleFontFlag)
                {
                    case "小号字体":
                        titleFont = font.SmallFont;
                        break;
                    case "大号字体":
                        titleFont = font.BigFont;
                        break;
                    case "中号字体":
                        titleFont = font.MiddleFont;
                        break;
                    default:
                        titleFont = font.MiddleFont;
                        break;
                }

                // The content font defaults to the small font in the same way when the setting is
                // empty or unknown.
                string contentFontFlag = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketContentFont) ? "小号字体" : SysPara.Instance.setupPrintPageSet.TicketContentFont.Trim();
                switch (contentFontFlag)
                {
                    case "大号字体":
                        contentFont = font.BigFont;
                        break;
                    case "中号字体":
                        contentFont = font.MiddleFont;
                        break;
                    case "小号字体":
                        contentFont = font.SmallFont;
                        break;
                    default:
                        contentFont = font.SmallFont;
                        break;
                }

                // These are last-resort fonts in case the chosen TicketFont member is still null.
                if (titleFont == null)
                    titleFont = new Font("宋体", 12, System.Drawing.FontStyle.Bold);

                if (contentFont == null)
                    contentFont = new Font("宋体", 8.8f, System.Drawing.FontStyle.Bold);
            }
            catch (Exception ex)
            {
                // After an exception, titleFont and contentFont keep whatever was assigned before
                // the failure, or the caller's original values.
                Log.WriteLog(GetType(), ex);
            }
        }

    }
}
