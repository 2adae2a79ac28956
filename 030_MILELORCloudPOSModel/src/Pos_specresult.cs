/*
 * Holds one result row: sheet number, a Prc_zk string with a nullable rate, an integral flag and a
 * nullable item id, plus VIP, sheet, unit and Clsbrand fields. The nullable members may be left
 * unset.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class Pos_specresult
    {
        public string Sheet_no { get; set; }
        public String Prc_zk { get; set; }
        public Decimal? Prc_zkrate { get; set; }
        public String Is_integral { get; set; }
        public int? Item_Id { get; set; }
        public String Vip_type { get; set; }
        public String Sheet_type { get; set; }
        public String Unit_type { get; set; }
        public String Clsbrand_no { get; set; }
        public String Clsbrand_flag { get; set; }
    }
}
