/*
 * Result row with a nullable pay_amt, softid, pay_way and code_value. pay_way is kept as given,
 * with no code rewriting.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///sepospayorderResult
    /// </summary>
    public class sePosPayOrderResult
    {
        public decimal? pay_amt { get; set; }

        public int softid { get; set; }

        public string pay_way { get; set; }

        public string code_value { get; set; }
    }
}
