/*
 * Request and result shapes keyed by viparea_no. The param carries an optional softid and that
 * number. The result adds a name, four text fields and a viparea_nos array.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class vip_branchlimit_masterParam
    {
        public int? softid { get; set; }
        public string viparea_no { get; set; }
    }

    public class vip_branchlimit_masterResult
    {
        public int? softid { get; set; }
        public string viparea_no { get; set; }
        public string viparea_name { get; set; }
        public string branch_all { get; set; }
        public string can_spare { get; set; }
        public string can_integral { get; set; }
        public string keyword { get; set; }
        /// <summary>
        /// No default, so this array is null until assigned.
        /// </summary>
        public string[] viparea_nos { get; set; }
    }
}
