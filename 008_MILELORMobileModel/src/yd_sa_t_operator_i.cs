/*
 * A plain record of operator fields with auto-properties and no logic, where softid is a
 * non-nullable int that starts at 0 and every string starts null.
 */
namespace MILELOR.Mobile.Model
{
    public class yd_sa_t_operator_i
    {
        public int softid { get; set; }
        public string oper_id { get; set; }
        public string oper_type { get; set; }
        public string oper_name { get; set; }
        public string oper_status { get; set; }
        public string only_id { get; set; }

        public string grant_string { get; set; }
    }
}
