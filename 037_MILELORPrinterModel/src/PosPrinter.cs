using System.Collections.Generic;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// One print request. The printDetails list starts out null and must be assigned before
    /// anything iterates over it.
    /// </summary>
    public class PosPrinter
    {
        /// <summary>
        /// 纸张宽度
        /// </summary>
        public int printSize { get; set; }
        /// <summary>
        /// 请求单位申明
        /// </summary>
        public string softId { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string sheetNo { get; set; }
        /// <summary>
        /// 模版类型
        /// </summary>
        public string printTemp { get; set; }
        /// <summary>
        /// 打印明细
        /// </summary>
        public List<PosPrintDetail> printDetails { get; set; }
    }
}
