/*
 * Groups a GDI+ drawing surface, font, color and pixel width with three lists of PrintDetail rows
 * and three boolean switches, so they travel as one argument object.
 */
using System.Drawing;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 班结小类统计
    /// </summary>
    public class DealItemParam
    {
        /// <summary>
        /// 流程参数
        /// </summary>
        public Graphics g { get; set; }
        public Font font { get; set; }
        public Color color { get; set; }
        /// <summary>
        /// The width is a float to match the float coordinates that GDI+ drawing calls take.
        /// </summary>
        public float widthPx { get; set; }

        /// <summary>
        /// The switches default to false, and nothing in this class checks them against the lists
        /// below, which stay null until assigned.
        /// </summary>
        public bool IsItemPrint { get; set; }
        public bool IsClsPrint { get; set; }
        public bool IsPrintSort { get; set; }
        #region 打印填充参数

        //配置参数
        /// <summary>
        /// 小类统计
        /// </summary>
        public List<PrintDetail> totalPrintClsItem { get; set; }

        /// <summary>
        /// 销量统计(小类)
        /// </summary>
        public List<PrintDetail> totalPrintCls { get; set; }

        /// <summary>
        /// 销量统计
        /// </summary>
        public List<PrintDetail> totalPrintItem { get; set; }
        #endregion


    }
}
