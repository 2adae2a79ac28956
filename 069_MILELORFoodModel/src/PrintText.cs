namespace MILELOR.Food.Model
{
    /// <summary>
    /// 需要打印的文本及标记
    /// </summary>
    public class PrintText
    {
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// The parameterless constructor leaves text null and every flag false.
        /// </summary>
        public PrintText() { }
        /// <summary>
        /// This constructor sets the three flags to false explicitly, although they already default
        /// to false. MaxisBig is left at its default.
        /// </summary>
        public PrintText(string text)
        {
            this.text = text;
            this.isBig = false;
            this.isCenter = false;
            this.isBold = false;
        }
        /// <summary>
        /// 打印的文字
        /// </summary>
        public string text { get;set; }
        /// <summary>
        /// 是否为大字
        /// </summary>
        public bool isBig { get;set; }
        /// <summary>
        /// 是否为大字
        /// </summary>
        public bool MaxisBig { get; set; }
        /// <summary>
        /// 是否为居中显示
        /// </summary>
        public bool isCenter { get; set; }
        /// <summary>
        /// 是否为加框
        /// </summary>
        public bool isBold { get; set; }
    }
}
