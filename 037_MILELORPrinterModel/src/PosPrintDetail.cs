namespace MILELOR.Printer.Model
{
    /// <summary>
    /// One printable item together with its layout options. fontSize is a string, so any numeric
    /// meaning has to be parsed by whoever reads it.
    /// </summary>
    public class PosPrintDetail
    {
        /// <summary>
        /// 打印名
        /// </summary>
        public string PrintName { get; set; }
        /// <summary>
        /// 字体大小
        /// </summary>
        public string fontSize { get; set; }
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool isPrint { get; set; }
        /// <summary>
        /// 圈圈数
        /// </summary>
        public int round { get; set; }
        /// <summary>
        /// 对齐方式
        /// </summary>
        public Alignment alignment { get; set; }
        /// <summary>
        /// 换行
        /// </summary>
        public bool lineFeed { get; set; }
    }
}
