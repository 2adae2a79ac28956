/*
 * Holds part of the per-instance state of BizDeal, namely a data-access object, a sale-order
 * helper, a name column width taken from the print page setup and a large bitmap, together with a
 * helper that turns a ContentAlignment value into a StringFormat for drawing text. The helper
 * works in two independent passes. The row of the alignment (top, middle or bottom) sets the
 * vertical LineAlignment, and its column (left, center or right) sets the horizontal Alignment.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Pay;
using System.Drawing;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizDeal
    {
        private readonly DalDeal dal = new DalDeal();

        private BizSaleOrder bizSaleOrder = new BizSaleOrder();
        /// <summary>
        /// Field initialisers run once when a BizDeal instance is constructed, so this width is
        /// fixed for the life of the instance even if the page setup changes later; a page width of
        /// 300 gives 275.
        /// </summary>
        private int nameWidth = SysPara.Instance.setupPrintPageSet.PageWidth - 25;
        /// <summary>
        /// 对齐方式设置
        /// </summary>
        /// <param name="textalign"></param>
        /// <returns></returns>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            // A new StringFormat is created on each call and returned, so the caller owns it and
            // should dispose it. A value outside the nine named members matches no case and leaves
            // both properties at their Near defaults.
            StringFormat format = new StringFormat();
            //设置垂直对齐方式
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
            //设置行水平对齐方式
            switch (textalign)
            {
                // Example: MiddleRight sets Center in the first switch and Far here, giving text
                // that is vertically centred and right-aligned.
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            return format;
        }

        /// <summary>
        /// Fixed 500 by 10000 pixel canvas allocated with every BizDeal instance.
        /// </summary>
        private Bitmap bmp = new Bitmap(500, 10000);
    }
}
