/*
 * Links a cp_type code to a cls_no code under a softid, with all three members freely settable.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class vip_cptype_itemcls
    {
        public int softid { get; set; }

        public string cp_type { get; set; }

        public string cls_no { get; set; }
    }
}
