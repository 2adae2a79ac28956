namespace MILELOR.Food.Model
{
    /// <summary>
    /// 系统菜单对照表返回类
    /// </summary>
    public class SysMenuCodeRet : IResult
    {
        /// <summary>
        /// 菜单key
        /// </summary>
        public string CodeKey { get; set; }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string CodeName { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string CodeGrant { get; set; }

        /// <summary>
        /// Filled from SysParam at construction, so a result that is not overwritten reports the
        /// current terminal's values.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; } = SysParam.BranchNo;
    }
}
