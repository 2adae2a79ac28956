namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 销售单查询参数
    /// </summary>
    public class pos_masterParam
    {
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public string sheet_type { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        public string desk_no { get; set; }
        public string ret_flag { get; set; }
        public string org_sheet { get; set; }
        public string orderby { get; set; }
        public string otherWhere { get; set; }
        public int? pageIndex { get; set; }
        public int? pageSize { get; set; }
    }
}
