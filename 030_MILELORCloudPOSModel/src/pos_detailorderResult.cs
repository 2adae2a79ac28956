/*
 * Plain result row for one order line: item identity, quantity, original and real prices and
 * amounts, unit data and several text flags. Most numbers are nullable, so an absent value stays
 * null. sheet_sort, pack_no, color_id, cm_id and round_amt are plain value types that read 0 when
 * never set. pos_masterorderResult holds these rows in its pos_orderDetailList.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_detailordeǩ븨
    ///</summary>
    public class pos_detailorderResult
    {
        /// <summary>
        /// softid and item_id are nullable here, unlike the int keys in pos_detailtaste, so code
        /// copying between the two must handle null.
        /// </summary>
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public string item_name { get; set; }
        public string item_subno { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? real_amt { get; set; }
        public string spec_type { get; set; }
        public string spec_sheet { get; set; }
        public decimal? vip_integral { get; set; }
        public string sale_man { get; set; }
        public decimal? ml_amt { get; set; }
        public int sheet_sort { get; set; }
        public string power_id { get; set; }
        public string sale_memo { get; set; }
        /// <summary>
        /// oper_date is a string, not a DateTime, so its format is whatever the code filling it
        /// writes, and comparisons on it are textual.
        /// </summary>
        public string oper_date { get; set; }
        public int? item_id { get; set; }
        public string input_bar { get; set; }
        public string sell_way { get; set; }
        public string unit_type { get; set; }
        public string unit_no { get; set; }
        public decimal? unit_pack { get; set; }
        public decimal? integral_rate { get; set; }
        /// <summary>
        /// is_print, is_itemcs and item_flag are strings, not bools, so checks on them compare text
        /// values.
        /// </summary>
        public string is_print { get; set; }
        public string is_itemcs { get; set; }
        public string item_flag { get; set; }
        public int pack_no { get; set; }
        public string item_size { get; set; }
        public string cls_no { get; set; }
        public string brand_no { get; set; }
        private int _color_id;
        /// <summary>
        /// 色码
        /// </summary>
        public int color_id
        {
            get { return _color_id; }
            set { _color_id = value; }
        }
        private int _cm_id;
        public int cm_id
        {
            get { return _cm_id; }
            set { _cm_id = value; }
        }
        /// <summary>
        /// 商品加码额
        /// </summary>
        private decimal? _add_amt = decimal.Zero;
        /// <summary>
        /// add_amt starts at decimal zero rather than null, so summing it over rows where it was
        /// never set adds 0. Only an explicit null assignment makes it null.
        /// </summary>
        public decimal? add_amt
        {
            get { return _add_amt; }
            set { _add_amt = value; }
        }

        /// <summary>
        /// round_amt is non-nullable and reads 0 when unset, unlike most other amounts in this row.
        /// </summary>
        public decimal round_amt { get; set; }
    }
}
