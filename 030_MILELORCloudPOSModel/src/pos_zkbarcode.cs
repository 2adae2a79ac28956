/*
 * Links a zk_barcode to one line of a sheet through softid, sheet_no and sheet_sort, using plain
 * properties.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_zkbarcode单体
    /// </summary>
    public class pos_zkbarcode
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string zk_barcode { get; set; }
    }
}
