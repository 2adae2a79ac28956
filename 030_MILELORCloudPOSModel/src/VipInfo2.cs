/*
 * Plain settable record of a VIP member, with a non-nullable integer softid, a long run of text
 * fields and an optional whole-number vip_integral.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class VipInfo2
    {
        /// <summary>
        /// Non-nullable int, so an instance that was never assigned reports softid 0 rather than
        /// null.
        /// </summary>
        public int softid { get; set; }

        public String vip_no { get; set; }

        public String vipin_id { get; set; }

        public String vip_pass { get; set; }

        public String viptype_no { get; set; }

        public String vip_name { get; set; }

        public String vip_sex { get; set; }

        public String vip_addr { get; set; }

        public String vip_zip { get; set; }

        public String vip_tel { get; set; }

        public String vip_mobil { get; set; }

        public String vip_fax { get; set; }

        public String vip_email { get; set; }

        public String vip_qq { get; set; }

        public String vip_wx { get; set; }

        /// <summary>
        /// The dates are kept as raw strings, so nothing here parses or validates them; they hold
        /// whatever text the producer wrote.
        /// </summary>
        public String birth_date { get; set; }

        public String birth_date2 { get; set; }

        public String vip_status { get; set; }

        public String valid_flag { get; set; }

        public String start_date { get; set; }

        public String end_date { get; set; }

        public String is_spare { get; set; }

        public String pub_branch { get; set; }

        public String vip_memo { get; set; }

        /// <summary>
        /// Nullable int, so a missing integral reads as null rather than 0, and only whole numbers
        /// fit. vip_infoResult declares its vip_integral as a decimal.
        /// </summary>
        public int? vip_integral { get; set; }
    }
}
