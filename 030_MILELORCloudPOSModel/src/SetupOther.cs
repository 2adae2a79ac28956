namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 更多设置-->>其他设置
    /// </summary>
    public class SetupOther
    {
        /// <summary>
        /// 压缩方式
        /// </summary>
        public string ZipType { get; set; }
    }
}
