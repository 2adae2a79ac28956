/*
 * Item record with identity fields, stock and unit prices, a big-unit barcode, unit and prices
 * with unitFactor, and colour and cm fields held in backing fields.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class PDPIItemInfo
    {
        /// <summary>
        /// Backing fields for the five color and cm properties; they start at 0 or null and are
        /// returned unchanged.
        /// </summary>
        private int _color_id;
        private int _cm_id;
        private string _color_name;
        private string _cm_name;
        private string _colorcm_bar;

        public int softId { get; set; }
        public int itemId { get; set; }

        public string itemName { get; set; }

        public string subNo { get; set; }

        public string barcode { get; set; }

        public string size { get; set; }

        public string unit { get; set; }

        public decimal stock { get; set; }

        public decimal inPrice { get; set; }

        /// <summary>
        /// salePice holds the sale price under that spelling, so property lookups by name must use
        /// it.
        /// </summary>
        public decimal salePice { get; set; }

        public decimal disPrice { get; set; }

        public string clsNo { get; set; }

        public string bigBarcode { get; set; }

        public string bigUnitNo { get; set; }

        /// <summary>
        /// unitFactor is stored beside the big prices, but nothing here derives bigInPrice or
        /// bigSalePrice from it, so all three must be set together.
        /// </summary>
        public decimal unitFactor { get; set; }

        public decimal bigInPrice { get; set; }

        public decimal bigSalePrice { get; set; }

        public int color_id
        {
            get { return _color_id; }
            set { _color_id = value; }
        }

        public int cm_id
        {
            get { return _cm_id; }
            set { _cm_id = value; }
        }

        public string color_name
        {
            get { return _color_name; }
            set { _color_name = value; }
        }

        public string cm_name
        {
            get { return _cm_name; }
            set { _cm_name = value; }
        }

        public string colorcm_bar
        {
            get { return _colorcm_bar; }
            set { _colorcm_bar = value; }
        }
    }
}
