/*
 * Groups one int and five strings into a parameter object with no logic, checks or default values.
 */
namespace MILELOR.Mobile.Model
{
    public class GGParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string cust_id { get; set; }
        public string cust_pw { get; set; }
        public string vendor_id { get; set; }
        public string imp_id { get; set; }
    }
}
