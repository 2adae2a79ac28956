/*
 * Bundles a GDI+ drawing surface, font, color and pixel width with one switch and a list of
 * DealSaleManModel rows, whose values are already strings, into a single argument object.
 */
using System.Drawing;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 发卡出单排行
    /// </summary>
    public class DealSaleManParam
    {
        /// <summary>
        /// 流程参数
        /// </summary>
        public Graphics g { get; set; }
        public Font font { get; set; }
        public Color color { get; set; }
        public float widthPx { get; set; }

        /// <summary>
        /// Defaults to false; the list below is null unless a caller assigns it.
        /// </summary>
        public bool IsSaleManPrint { get; set; }
        #region 打印填充参数

        //配置参数

        /// <summary>
        /// 发卡出单打印
        /// </summary>
        public List<DealSaleManModel> totalPrintSaleMan { get; set; }
        #endregion


    }
}
