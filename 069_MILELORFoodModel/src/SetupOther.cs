namespace MILELOR.Food.Model
{
    /// <summary>
    /// 更多设置-->>其他设置（按照ID降序）
    /// </summary>
    public class SetupOther
    {
        /// <summary>
        /// 压缩方式
        /// </summary>
        public string ZipType { get; set; }

        /// <summary>
        /// 公司信息
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
