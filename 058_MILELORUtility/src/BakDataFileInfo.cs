namespace MILELOR.Utility
{
    /// <summary>
    /// 备份数据文件
    /// </summary>
    public class BakDataFileInfo
    {
        /// <summary>
        /// 文件全路径
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// 文件时间 yyMMddHHmmss
        /// </summary>
        public ulong date { get; set; }
    }
}
