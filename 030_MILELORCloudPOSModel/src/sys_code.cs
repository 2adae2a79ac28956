namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 系统编码
    /// </summary>
    public class sys_code
    {
        public string code_no { get; set; }
        public string code_name { get; set; }
        public string code_value { get; set; }
    }
}
