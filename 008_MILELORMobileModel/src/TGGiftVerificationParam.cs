/*
 * Has the same four strings as TGGiftVerification plus a nullable softid, so an unset softid stays
 * null rather than zero.
 */
namespace MILELOR.Mobile.Model
{
    public class TGGiftVerificationParam
    {
        public int? softid { get; set; }

        public string lq_no { get; set; }

        public string branch_no { get; set; }

        public string vip_no { get; set; }

        public string zg_id { get; set; }
    }
}
