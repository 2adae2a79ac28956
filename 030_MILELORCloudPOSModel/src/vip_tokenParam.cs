/*
 * Parameter record for a cp_type token card. Its ids, status, dates, audit names and branches are
 * all strings, alongside a decimal value and minimum amount, an integer limit, an update type and
 * two booleans. isSelfCash is initialised to false, which matches the bool default, so it behaves
 * the same as isAdvance, which has no initializer.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class vip_tokenParam
    {
        /// <summary>
        /// Non-nullable int that reads as 0 when unset.
        /// </summary>
        public int softid { get; set; }

        public string card_id { get; set; }

        public string vip_no { get; set; }

        public string cp_type { get; set; }

        public string cp_name { get; set; }

        public string card_status { get; set; }

        /// <summary>
        /// The date and time members here are strings, so their format is not enforced by this
        /// class.
        /// </summary>
        public string start_date { get; set; }

        public string end_date { get; set; }

        public string create_man { get; set; }

        public string create_time { get; set; }

        public string create_branch { get; set; }

        public string pub_man { get; set; }

        public string pub_time { get; set; }

        public string publish_branch { get; set; }

        public string sheet_no { get; set; }

        public string sale_date { get; set; }

        public string cp_barcode { get; set; }

        public string cp_attr { get; set; }

        /// <summary>
        /// cp_value and low_amt are non-nullable decimals, so an unset value is 0.
        /// </summary>
        public decimal cp_value { get; set; }

        public decimal low_amt { get; set; }

        /// <summary>
        /// Defaults to 0 when not assigned.
        /// </summary>
        public int limit_nums { get; set; }

        public string alone_flag { get; set; }

        /// <summary>
        /// card_ids and vCard_ids are single strings, and how several ids are separated inside them
        /// is not defined here.
        /// </summary>
        public string card_ids { get; set; }

        public string vCard_ids { get; set; }

        public string valid_days { get; set; }

        /// <summary>
        /// Plain int whose meaning per value is not defined in this class; it is 0 if not set.
        /// </summary>
        public int updateType { get; set; }

        public string branch_jg { get; set; }

        /// <summary>预售券标识</summary>
        public bool isAdvance { get; set; }

        /// <summary>手机端充值标识</summary>
        public bool isSelfCash { get; set; } = false;
    }
}
