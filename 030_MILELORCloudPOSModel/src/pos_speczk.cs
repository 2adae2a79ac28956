/*
 * Holds a zkrate that starts at zero and an iszk flag that starts false.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class pos_speczk
    {
        private decimal _zkrate = decimal.Zero;

        public decimal zkrate { get { return this._zkrate; } set { this._zkrate = value; } }

        public bool iszk { get; set; } = false;

    }
}
