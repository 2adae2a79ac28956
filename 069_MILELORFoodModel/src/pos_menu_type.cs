
/*
 * Links a menu number and type to a section and sales area; softid and branch_jg default from
 * SysParam.
 */
namespace MILELOR.Food.Model
{
    public class pos_menu_type : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        public string branch_jg { get; set; } = SysParam.BranchNo;
        public string menu_type { get; set; }
        public string sect_no { get; set; }
        public string salearea_no { get; set; }
        public string menu_no { get; set; }
    }
}
