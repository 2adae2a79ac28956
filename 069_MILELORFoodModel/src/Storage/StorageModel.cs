/*
 * Summarises one stored-value balance row per card and item, with held, taken and remaining
 * quantities each set on its own; softid and branch_jg start from SysParam, and IParam is not
 * implemented.
 */
using MILELOR.Utility;

namespace MILELOR.Food.Model.Storage
{
    public class StorageModel
    {
        public string vip_no { get; set; }
        public string input_bar { get; set; }
        public string item_barcode { get; set; }
        public string branch_name { get; set; }
        public int item_id { get; set; }
        public string item_name { get; set; }
        public decimal Qty { get; set; }
        public decimal Out_qty { get; set; }
        public decimal surplus_qty { get; set; }
        public int softid { get; set; } = SysParam.softId;
        public string branch_jg { get; set; } = SysParam.BranchNo;
    }
}
