/*
 * One supplier record with identity, contact, bank, address, status, settlement, login and memo
 * fields plus an opening amount.
 */
namespace MILELOR.Tools.Model
{
    public class bi_sup
    {
        /// <summary>
        /// softid and init_amt are nullable, so an unset value reads as null rather than 0; every
        /// other member is a string.
        /// </summary>
        public int? softid { get; set; }
        public string sup_no { get; set; }
        public string sup_name { get; set; }
        public string sup_py { get; set; }
        public string sup_licence { get; set; }
        public string sup_man { get; set; }
        public string sale_man { get; set; }
        public string sup_tel { get; set; }
        public string sup_mobile { get; set; }
        public string sup_fax { get; set; }
        public string sup_email { get; set; }
        public string bank_acctno { get; set; }
        public string bank_no { get; set; }
        public string sup_addr { get; set; }
        public string sup_status { get; set; }
        public string settle_flag { get; set; }
        public string sup_memo { get; set; }
        public string sup_pass { get; set; }
        public string login_status { get; set; }
        public decimal? init_amt { get; set; }
    }
}
