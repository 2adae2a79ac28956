/*
 * Two IParam shapes for sheet numbering. sys_sheet_noParam holds the sheet id, name, date_format,
 * flow_num, item_ver, sheet_date, other number and current branch. sys_sheet_noResult holds the
 * same settings plus new_sheet_no, sheet_value and a branch_no copied from SysParam.
 */
namespace MILELOR.Food.Model
{
    public class sys_sheet_noParam : IParam
    {
        public string sheet_id { get; set; }
        public string sheet_name { get; set; }
        public string date_format { get; set; }
        public int? flow_num { get; set; }
        public string item_ver { get; set; }
        public int? softid { get; set; } = SysParam.softId;
        /// <summary>
        /// Has no default in either class; only the branch_no of sys_sheet_noResult is prefilled.
        /// </summary>
        public string current_branch_no { get; set; }
        public string sheet_date { get; set; }
        public string sheet_no_other { get; set; }
    }

    public class sys_sheet_noResult:IParam
    {
        public string sheet_id { get; set; }
        public string sheet_name { get; set; }
        public string date_format { get; set; }
        public int? flow_num { get; set; }
        public string item_ver { get; set; }
        /// <summary>
        /// Present only on the result shape; it stays null until set.
        /// </summary>
        public string new_sheet_no { get; set; }
        public string sheet_date { get; set; }
        public int? softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        public string current_branch_no { get; set; }
        /// <summary>
        /// Nullable, so an unset value reads null.
        /// </summary>
        public int? sheet_value { get; set; }
    }
}
