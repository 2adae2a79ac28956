/*
 * Holds request values as plain properties with no logic; softid is nullable, and date_time stays
 * a string without parsing.
 */
namespace MILELOR.Mobile.Model
{
    public class GiftVerificationParam
    {
        public int? softid { get; set; }

        public string stamp_no { get; set; }

        public string sheet_no { get; set; }

        public string date_time { get; set; }

        public string zg_id { get; set; }
    }
}
