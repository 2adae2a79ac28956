namespace MILELOR.Mobile.Model.DBModel
{
    using MILELOR.Mobile.Model.DBModel;
    using System;

    /// <summary>
    /// This sits in the DBModel namespace, unlike the other records.
    /// </summary>
    [Serializable]
    public class bi_t_item_pack_detail
    {
        public string master_no { get; set; }

        public string item_no { get; set; }

        /// <summary>
        /// Starts at 1, so an unset pack count stays non-zero.
        /// </summary>
        public Nullable<decimal> pack_num { get; set; } = 1;

        public Nullable<decimal> price { get; set; } = 0;

        public string memo { get; set; }

        public Nullable<decimal> base_price { get; set; } = 0;

        public Nullable<decimal> in_price { get; set; } = 0;

        public Nullable<decimal> vip_price { get; set; } = 0;

        /// <summary>
        /// Read once per new instance, in local time, so each blank record gets the moment it was
        /// built.
        /// </summary>
        public Nullable<DateTime> update_time { get; set; } = DateTime.Now;

        public Nullable<decimal> base_price2 { get; set; } = 0;

        public Nullable<decimal> base_price3 { get; set; } = 0;

        public Nullable<decimal> base_price4 { get; set; } = 0;

        public Nullable<decimal> base_price5 { get; set; } = 0;

        public Nullable<decimal> vip_price2 { get; set; } = 0;

        public Nullable<decimal> vip_price3 { get; set; } = 0;

        /// <summary>
        /// color_no and cm_no start as the text "0", never null.
        /// </summary>
        public string color_no { get; set; } = "0";

        public string cm_no { get; set; } = "0";

        public string is_unit_item { get; set; }
    }
}
