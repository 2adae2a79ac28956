/*
 * Data carriers for a check-down listing. CheckDownResult extends Result with a list of CheckDown
 * rows. Each row holds an item's ids, barcodes, stock, unit and big-unit prices, and an optional
 * color_id/cm_id variant with its names and colorcm_bar.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class CheckDownResult:Result
    {
        /// <summary>
        /// Nothing initializes this list, so it stays null until it is assigned and readers must
        /// check for that.
        /// </summary>
        public List<CheckDown> checkLst { set; get; }
    }

    public class CheckDown
    {
        /// <summary>
        /// Both ids start at 0, the same value an int auto-property would get, so a row whose
        /// variant is never set reports 0.
        /// </summary>
        private int _color_id = 0;
        private int _cm_id = 0;
        private string _color_name;
        private string _cm_name;
        private string _colorcm_bar;

        public int softId { set; get; }
        public int itemId { set; get; }
        public string itemName { set; get; }
        public string subNo { set; get; }
        public string barcode { set; get; }
        
        public string size { set; get; }
        public string unit { set; get; }
        public decimal stock { set; get; }

        public decimal inPrice { set; get; }
        public decimal salePice { set; get; }
        public decimal disPrice { set; get; }

        public string clsNo { set; get; }
        public string bigBarcode { set; get; }
        public string bigUnitNo { set; get; }
        public decimal unitFactor { set; get; }
        public decimal bigInPrice { set; get; }
        public decimal bigSalePrice { set; get; }

        /// <summary>
        /// These wrap the explicit fields above and otherwise behave like the auto-properties; the
        /// string fields start as null.
        /// </summary>
        public int color_id { get { return _color_id; } set { _color_id = value; } }
        public int cm_id { get { return _cm_id; } set { _cm_id = value; } }
        public string color_name { get { return _color_name; } set { _color_name = value; } }
        public string cm_name { get { return _cm_name; } set { _cm_name = value; } }
        public string colorcm_bar { get { return _colorcm_bar; } set { _colorcm_bar = value; } }
    }
}
