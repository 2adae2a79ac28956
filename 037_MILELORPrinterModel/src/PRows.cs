namespace MILELOR.Printer.Model
{
    /// <summary>
    /// One positioned text row. Coordinates are floats while the column width and the scale factors
    /// are ints, and the int fields default to 0 when unset.
    /// </summary>
    public class PRows
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string PrintText { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public string FontSize { get; set; }

        /// <summary>
        /// 换行  
        /// (true：换行；false：不换行)
        /// </summary>
        public bool LineFeed { get; set; }

        /// <summary>
        /// 打印的列宽
        /// </summary>
        public int nOrgx { get; set; }

        /// <summary>
        /// 打印的横轴
        /// </summary>
        public float nRowx { get; set; }

        /// <summary>
        /// 打印的纵轴
        /// </summary>
        public float nRowy { get; set; }

        /// <summary>
        /// 宽度倍数
        /// </summary>
        public int nWidthTimes { get; set; }

        /// <summary>
        /// 高度倍数
        /// </summary>
        public int nHeightTimes { get; set; }
    }
}
