namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Settings for printing onto preprinted forms. Nothing is initialized, so the strings start
    /// null and printing starts disabled.
    /// </summary>
    public class SetupTDPrintSet
    {
        /// <summary>
        /// 是否启用套打
        /// </summary>
        public bool IsTDPrint { get; set; }

        /// <summary>
        /// 默认套打打印机名称
        /// </summary>
        public string TDPrintName { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string TDPrintPort { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string TDPrintModel { get; set; }

        /// <summary>
        /// Excel模板名称
        /// </summary>
        public string TDModelName { get; set; }
    }
}
