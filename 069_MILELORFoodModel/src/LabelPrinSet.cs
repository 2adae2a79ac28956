namespace MILELOR.Food.Model
{
    /// <summary>
    /// Label printer settings. The company and branch default to SysParam.
    /// </summary>
    public class LabelPrinSet
    {
        public bool IsLabelPrint { get; set; }
        /// <summary>
        /// 电子条码出票类型
        /// </summary>
        private PrintMode _PrintType = PrintMode.None;

        /// <summary>
        /// Defaults to PrintMode.None.
        /// </summary>
        public PrintMode PrintType
        {
            get { return _PrintType; }
            set { _PrintType = value; }
        }

        /// <summary>
        /// 标签打印机IP
        /// </summary>
        public string LabelPrinterld { get; set; }

        /// <summary>
        /// 标签打印机端口号
        /// </summary>
        public string LabPrintPort { get; set; } = "7097";

        /// <summary>
        /// 标签打印机名称 1
        /// </summary>
        public string LabelPrinterName { get; set; }

        /// <summary>
        /// 标签打印份数
        /// </summary>
        public int LabelPrintNum { get; set; }

        /// <summary>
        /// 标签打印格式名
        /// </summary>
        public string LabelPrintReportName { get; set; }

        /// <summary>
        /// 标签打印格式路径
        /// </summary>
        public string LabelPrintReportPath { get; set; }

        /// <summary>
        /// 批量打印标签格式名称
        /// </summary>
        public string BatLabelPrintReportName { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string LabPrintName { get; set; }

        /// <summary>
        /// 是否开启自动打印
        /// </summary>
        public bool IsAutoPrint { get; set; }

        /// <summary>
        /// model:数据库参数扩展字段
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
