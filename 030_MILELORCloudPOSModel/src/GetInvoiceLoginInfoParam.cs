/*
 * Parameter bag of sheet, branch, version and operator fields; is_sales_return starts false and
 * softid may be null.
 */
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Model
{
    public class GetInvoiceLoginInfoParam
    {

        public bool is_sales_return { get; set; } = false;
        public string sheetNo { get; set; }

        public int? softid { get; set; }

        public string branch_no { get; set; }

        public string ver { get; set; }

        public string oper_id { get; set; }

        public string oper_name { get; set; }

    }
}
