namespace MILELOR.Tools
{
    /// <summary>
    /// Constants read by the new barcode screen.
    /// </summary>
    public class ConstHelper
    {
        /// <summary>
        /// System parameters (sys_id): halve the sale price (4001) and member price (4002) of
        /// weighed goods, and the weight unit shown (5001: 1 斤, 2 500g).
        /// </summary>
        public enum SysEnum
        {
            ws_unit = 4001,
            wv_unit = 4002,
            UnitChange = 5001
        }

        /// <summary>
        /// The unit a price is asked for: A the small (base) unit, B the big unit.
        /// </summary>
        public enum SaleSpec
        {
            A,
            B
        }
    }
}
