/*
 * Lays out receipt text as positioned print items, with optional simplified-to-traditional Chinese
 * conversion. DrawItem measures text with the given Graphics, appends PrintItemModel entries to
 * the caller's list and moves the caller's y cursor by reference, so repeated calls stack lines
 * down the page. The one-argument conversion reads its flag from the shared SysPara print
 * settings, while the two-argument overload takes the flag from the caller.
 */
using System;
using System.Drawing;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace MILELOR.Cloud.POS
{
    public class DrawHelper
    {
        #region 其它
        /// <summary>
        ///  转简体为繁体
        /// </summary>
        /// <param name="txt">内容</param>
        /// <returns>简体转化繁体字符</returns>
        public static string ToTraditionalChinese(string txt)
        {
            // Conversion runs only when the flag is set and the ToStringEx result is non-empty;
            // otherwise that result is returned unchanged.
            string txtTemp = txt.ToStringEx(true);
            if (SysPara.Instance.setupPrintPageSet.IsTraditional && txtTemp != "")
            {
                txtTemp = txtTemp.ToTraditionalChinese();
            }
            return txtTemp;
        }

        /// <summary>
        ///  转简体为繁体
        /// </summary>
        /// <param name="IsTraditional">是否转为繁体</param>
        /// <returns>简体转化繁体字符</returns>
        public static string ToTraditionalChinese(bool IsTraditional, string txt)
        {
            string txtTemp = txt.ToStringEx(true);
            if (IsTraditional && txtTemp != "")
            {
                txtTemp = txtTemp.ToTraditionalChinese();
            }
            return txtTemp;
        }

        /// <summary>
        /// 当打印内容超过指定宽度时，自动换行打印
        /// </summary>
        /// <param name="g">GDI</param>
        /// <param name="widthPx">指定宽度</param>
        /// <param name="txtTmp">打印内容</param>
        /// <param name="font">打印字体</param>
        /// <param name="isWarp">是否换行:ture or false</param>
        /// <param name="textalign">内容对齐方式</param>
        /// <param name="printData">打印对象</param>
        /// <param name="x">X轴当前位置</param>
        /// <param name="y">Y轴当前位置</param>
        public static void DrawItem(System.Drawing.Graphics g, float widthPx, string txtTmp, System.Drawing.Font font, bool isWarp,
            System.Drawing.ContentAlignment textalign, ref List<PrintItemModel> printData, ref float x, ref float y)
        {
            PrintItemModel item = null;
            System.Drawing.StringFormat sf = PrinterHelper.StringFormatAlignment(textalign);
            System.Drawing.RectangleF r;
            StringFormat fmt = StringFormat.GenericTypographic;
            // Typographic format with MeasureTrailingSpaces makes trailing spaces count toward the
            // measured width.
            fmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // Width 0 measures without a wrap limit, so itemSize.Width is the full single-line
            // width compared against widthPx.
            SizeF itemSize = g.MeasureString(txtTmp, font, 0, fmt);
            if (widthPx >= itemSize.Width)
            {
                // The box is 10 px wider than widthPx and 0.5 px taller than the text; y moves by
                // its height plus 1 only when isWarp is set.
                r = new System.Drawing.RectangleF(x, y, widthPx + 10 * 1f, itemSize.Height + 0.5f);
                item = new PrintItemModel(txtTmp, font, r, sf);
                printData.Add(item);
                if (isWarp)
                {
                    y += r.Height + 1;
                }
            }
            else
            {
                // Each split row reuses the unsplit text's measured height for its box.
                List<string> list = PrinterHelper.SplitRow(g, font, txtTmp, widthPx, widthPx);
                int index = 1;
                foreach (var lin in list)
                {
                    r = new System.Drawing.RectangleF(x, y, widthPx + 10 * 1f, itemSize.Height + 0.5f);
                    item = new PrintItemModel(lin, font, r, sf);
                    printData.Add(item);
                    // Every row but the last always advances y; the last does only if isWarp. With
                    // 3 rows and height 20, y grows by 43, or by 64.5 with isWarp.
                    if (index < list.Count)
                        y += r.Height + 1;
                    else if (isWarp)
                    {
                        y += r.Height + 1;
                    }
                    index++;
                }
            }
        }
        #endregion
    }
}
