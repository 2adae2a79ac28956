namespace MILELOR.Tools
{
    /// <summary>
    /// Setting ids read by the label screen.
    /// </summary>
    public class SysEnum
    {
        /// <summary>
        /// System parameters (sys_id) of the label print settings: halve the sale price (4001)
        /// and member price (4002) of weighed goods, and the weight unit shown (5001: 1 斤,
        /// 2 500g).
        /// </summary>
        public enum UserSetting
        {
            UnitLabel = 4001,
            UnitVipLabel = 4002,
            UnitConfig = 5001
        }
    }
}
