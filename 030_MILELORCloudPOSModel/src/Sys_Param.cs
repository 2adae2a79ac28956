/*
 * Holds one sys_id and string sys_value pair, with an is_disp flag.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class sys_param
    {
        public int softid { get; set; }
        public string sys_id { get; set; }
        public string sys_value { get; set; }
        public string is_disp { get; set; }
    }
}
