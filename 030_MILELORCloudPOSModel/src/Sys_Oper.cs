/*
 * Describes an operator within a softid and branch: id and name, plus oper_status, is_yyy and
 * oper_sex, all stored as strings.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class sys_oper  
    {

        public int softid { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }        
        public string oper_name { get; set; }
        public string oper_status { get; set; }
        public string is_yyy { get; set; }
        public string oper_sex { get; set; }
    }
}
