namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 菜单编码
    /// </summary>
    public class sys_menu_code
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string jh_no { get; set; }
        public string code_no { get; set; }
        public string code_type { get; set; }
        public string code_key { get; set; }
        public string code_name { get; set; }
        public string code_value { get; set; }
    }
}
