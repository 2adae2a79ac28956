namespace MILELOR.Food.POS
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public class MessageEnum
    {
        /// <summary>
        /// 用户修改(pos_log.oper_type)
        /// </summary>
        public enum Change_User
        {
            改价
        }
    }
}
