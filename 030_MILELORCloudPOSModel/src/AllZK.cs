/*
 * Pairs a decimal rate with a string flag, as plain settable properties.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class AllZK
    {
        public decimal Zk_rate{ get; set; }
        public string Is_integral { get; set; }
    }
}
