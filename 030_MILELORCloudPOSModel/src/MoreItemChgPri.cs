/*
 * Holds roleTag, a decimal disRate, sheet_no and item_id, with the id kept as a string.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class MoreItemChgPri
    {
        public string roleTag { get; set; }
        public decimal disRate { get; set; }
        public string sheet_no { get; set; }
        public string item_id { get; set; }
    }
}
