/*
 * Flat item record in which every field is a string, so prices, dates and flags stay unparsed text
 * and any numeric check falls to the code that reads them.
 */
namespace MILELOR.Cloud.POS.Model
{
   public class EBBlsItem
    {
        public string trans_plu_no { get; set; }
        public string trans_lab_no { get; set; }
        public string trans_hotkey { get; set; }
        public string trans_price { get; set; }

        public string item_name { get; set; }
        public string item_flag { get; set; }
        public string item_no { get; set; }

        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_unit_no { get; set; }

        /// <summary>
        /// Prices are strings: "12.50" stays text, and empty or malformed values are not rejected
        /// here.
        /// </summary>
        public string item_sale_price { get; set; }
        public string item_vip_price { get; set; }
        public string item_spec_price { get; set; }

        /// <summary>
        /// The spec start and end are kept as text too, so no date format is enforced on them.
        /// </summary>
        public string item_spec_start { get; set; }
        public string item_spec_end { get; set; }
        public string item_spec_memo { get; set; }

        public string item_cls { get; set; }
        public string item_brand { get; set; }
        public string item_sup { get; set; }

        public string item_size { get; set; }
        public string item_area { get; set; }
        public string item_level { get; set; }

        public string item_valid_day { get; set; }
        public string item_memo { get; set; }
        public string chgprice_flag { get; set; }

        /// <summary>
        /// The flags are free strings, and no set of allowed values is checked here.
        /// </summary>
        public string discount_flag { get; set; }
        public string price_spec_flag { get; set; }
        public string price_double_flag { get; set; }
    }
}
