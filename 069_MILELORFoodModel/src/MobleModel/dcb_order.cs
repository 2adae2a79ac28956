/*
 * Holds one ordered dish line from the mobile side, with most values kept as strings and the
 * chosen tastes attached as a list of pos_detailtaste.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model.MobleModel
{
    public class dcb_order
    {
        /// <summary>
        /// The constructor sets nothing, so posDetailtasteList starts null and must be assigned
        /// before items are added.
        /// </summary>
        public dcb_order()
        {
        }

        public string dishes_change { get; set; }

        public string dishes_num { get; set; }

        public string sign { get; set; }

        public string unit { get; set; }

        public string entree_id { get; set; }

        public string dcb_no { get; set; }

        public int dcb_qty { get; set; }

        public int number { get; set; }

        public string order_no { get; set; }

        public string time_stamp { get; set; }

        public string sn { get; set; }

        public int replace_dishes_num { get; set; }

        public string use_num { get; set; }

        public string taste { get; set; }

        public List<pos_detailtaste> posDetailtasteList { get; set; }
    }
}
