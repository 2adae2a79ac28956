/*
 * Lookup keys for taste entries: the four non-nullable fields that identify a pos_detailtaste row.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_detailtaste参数
    /// </summary>
    public class pos_detailtasteParam
    {
        public int softid { get; set; }

        public int sheet_sort { get; set; }

        public string sheet_no { get; set; }

        public int item_id { get; set; }
    }
}
