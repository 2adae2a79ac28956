namespace MILELOR.Food.Model
{
    /// <summary>
    /// 菜品菜谱参数类
    /// </summary>
    public class add_metaParam : IParam
    {
        /// <summary>
        /// 菜品ID
        /// </summary>
        public string item_id;

        /// <summary>
        /// 附件ID
        /// </summary>
        public int meta_id;

        /// <summary>
        /// 附件大小
        /// </summary>
        public int file_length;

        /// <summary>
        /// 附件路径
        /// </summary>
        public string meta_path;

        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid = SysParam.softId;

        /// <summary>
        /// 企业单位编码
        /// </summary>

        public string branch_no = SysParam.BranchNo;
    }
}
