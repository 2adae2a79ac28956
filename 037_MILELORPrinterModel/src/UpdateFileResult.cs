using MILELOR.DMSFrame.Entity;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// 返回通用类对象
    /// </summary>
    public class UpdateFileResult : Result
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        public bool boolReturn { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sFilename { get; set; }
        /// <summary>
        /// 文件内容
        /// </summary>
        public byte[] bFileData { get; set; }
        /// <summary>
        /// 文件校验码
        /// </summary>
        public string sMd5 { get; set; }
    }
}
