/*
 * Holds one result row: a text key, a count and a decimal amount.
 */
namespace MILELOR.Mobile.Model
{
    public class PiFaReportResult
    {
        public string tp { get; set; }
        public int shNum { get; set; }
        public decimal amount { get; set; }
    }
}
