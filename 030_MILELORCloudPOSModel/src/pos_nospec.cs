/*
 * Links an item_id on a sheet to a trans_no, keyed by softid and sheet_no, using plain properties.
 */
using MILELOR.Utility;
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    public class pos_nospec
    {
        public int softid { get; set; }

        public string sheet_no { get; set; }

        public int item_id { get; set; }

        public string trans_no { get; set; }

    }
}
