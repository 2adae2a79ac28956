/*
 * Turns one piece of text into positioned print entries: it measures the text on the given
 * Graphics and adds it as a single entry if it fits the width, or splits it with
 * PrinterHelper.SplitRow into stacked entries. The caller's list and y cursor are updated by ref,
 * so repeated calls lay items out downward while x stays fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using System.Drawing;
using MILELOR.Utility;


namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizDeal
    {
        /// <summary>
        /// 绘制商品数据到打印实体
        /// </summary>
        private void DrawItem(Graphics g, float widthPx, string txtTmp, Font font, bool isWarp,
            ContentAlignment textalign, ref List<PrintItemModel> printData, ref float x, ref float y)
        {
            PrintItemModel model = null;
            StringFormat sf = PrinterHelper.StringFormatAlignment(textalign);
            RectangleF layoutF = new RectangleF();
            StringFormat strF = StringFormat.GenericTypographic;
            strF.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // A layout width of 0 measures the text unwrapped, so the width comparison below sees
            // its full length.
            SizeF size = g.MeasureString(txtTmp, font, 0, strF);//测量每行文字所需的大小

            if (widthPx >= size.Width.ToIntEx())//当传过的每一行的宽度大于每行文字所需的大小
            {
                layoutF = new RectangleF(x, y, widthPx + 10, size.Height + 0.5f);
                model = new PrintItemModel(txtTmp, font, layoutF, sf);
                printData.Add(model);
                if (isWarp)
                {
                    y += (size.Height + 0.5f);
                }
            }
            else
            {
                List<string> lines = PrinterHelper.SplitRow(g, font, txtTmp, widthPx, widthPx);
                int index = 1;
                foreach (string item in lines)
                {
                    // Every split line reuses the unwrapped text's height and is widened by 10
                    // pixels beyond widthPx.
                    layoutF = new RectangleF(x, y, widthPx + 10, size.Height + 0.5f);
                    model = new PrintItemModel(item, font, layoutF, sf);
                    printData.Add(model);
                    // y always moves down between split lines but moves past the last one only
                    // when isWarp is set. With three lines and isWarp false, y grows twice, so the
                    // next item starts on the last line's row.
                    if (index < lines.Count)
                        y += (size.Height + 0.5f);
                    else
                        if (isWarp)
                        {
                            y += (size.Height + 0.5f);
                        }
                    index++;
                }
            }
        }
    }
}
