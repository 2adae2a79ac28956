/*
 * Holds four string values (lq_no, branch_no, vip_no and zg_id) with no logic or validation.
 */
namespace MILELOR.Mobile.Model
{
    public class TGGiftVerification
    {
        public string lq_no { get; set; }

        public string branch_no { get; set; }

        public string vip_no { get; set; }

        public string zg_id { get; set; }
    }
}
