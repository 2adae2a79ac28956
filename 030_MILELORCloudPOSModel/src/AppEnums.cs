namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Enums that 036's receipt printing names as AppEnums members.
    /// </summary>
    public static class AppEnums
    {
        /// <summary>
        /// pos_log operation types written while printing. The value continues LogType's
        /// numbering (which ends at 539), so a row keeps a type of its own in pos_log.oper_type.
        /// </summary>
        public enum PosLogType
        {
            /// <summary>
            /// 会员消费后储值余额
            /// </summary>
            MemberSpareAmt = 540
        }
    }
}
