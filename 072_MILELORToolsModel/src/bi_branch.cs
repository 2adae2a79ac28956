namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 门店/仓库
    /// </summary>
    public class bi_branch
    {
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string branch_type { get; set; }
    }
}
