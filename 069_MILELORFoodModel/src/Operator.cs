namespace MILELOR.Food.Model
{
    /// <summary>
    /// Operator actions written to pos_log.oper_type. Values are pos_log codes, the same codes as
    /// <see cref="LogType"/>.
    /// </summary>
    public enum Operator
    {
        /// <summary>
        /// 用户登录 (pos_log code of <see cref="LogType.Login"/>, 登陆POS机).
        /// </summary>
        UserLogon = LogType.Login,
    }
}
