using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 标签打印任务(纸张、标签尺寸以打印机点数计)
    /// </summary>
    public class PrintObj
    {
        public string PrintName { get; set; }
        public int pageHeight { get; set; }
        public int PageWidth { get; set; }
        /// <summary>
        /// 一行打印的标签数
        /// </summary>
        public int LableNum { get; set; }
        public int LableWidth { get; set; }
        public int LableHeight { get; set; }
        public int LableLeftMargin { get; set; }
        public int LableUpMargin { get; set; }
        /// <summary>
        /// 打印浓度
        /// </summary>
        public int iDarkness { get; set; }
        public int iRotation { get; set; }
        public List<PLabel> ListPlabel { get; set; }
    }
}
