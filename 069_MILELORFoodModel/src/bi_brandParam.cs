namespace MILELOR.Food.Model
{
    /// <summary>
    /// 品牌参数类
    /// </summary>
    public class bi_brandParam : IParam
    {
        /// <summary>
        /// 企业编码
        /// </summary>
        public string brand_no { get; set; } = Model.SysParam.BranchNo;

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brand_name { get; set; }

        /// <summary>
        /// 拼音码
        /// </summary>
        public string brand_py { get; set; }

        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; } = Model.SysParam.softId;
    }
}
