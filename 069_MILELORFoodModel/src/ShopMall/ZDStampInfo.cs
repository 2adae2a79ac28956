// Food-side copy of the service record MILELOR.Cloud.POS.BLL.ShopMall.ZDStampInfo (036):
// the Food callers name it in MILELOR.Food.Model.ShopMall, and this layer cannot reference 036.
namespace MILELOR.Food.Model.ShopMall
{
    /// <summary>
    /// Plain property bag with no validation or defaults: every string field starts as null and
    /// both decimals as zero, so callers must handle unset values themselves.
    /// </summary>
    public class ZDStampInfo
    {
        public string lq_no { get; set; }
        public string lqat_no { get; set; }
        public string lq_type { get; set; }
        public string lq_status { get; set; }
        public string valid_flag { get; set; }
        /// <summary>
        /// Dates are kept as strings, so range checks against start_date and end_date depend on the
        /// text format the caller supplies.
        /// </summary>
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string limit_type { get; set; }
        public string lq_attr { get; set; }
        public decimal lq_value { get; set; }
        /// <summary>
        /// Zero here means no minimum spend is enforced by this type.
        /// </summary>
        public decimal low_amt { get; set; }
        public string limit_nums { get; set; }
        public string alone_flag { get; set; }
        public string sale_flowno { get; set; }
        public string sale_date { get; set; }
        public string create_branch { get; set; }
        public string create_date { get; set; }
        public string create_man { get; set; }
        public string pub_branch { get; set; }
        public string pub_date { get; set; }
        public string pub_man { get; set; }
        public string pub_type { get; set; }
        public string pub_memo { get; set; }
        public string cancel_date { get; set; }
        public string cancel_branch { get; set; }
        public string cancel_man { get; set; }
        public string pseudocode { get; set; }
        public string barcode { get; set; }
        public string viparea_no { get; set; }
        public string lock_date { get; set; }
    }
}
