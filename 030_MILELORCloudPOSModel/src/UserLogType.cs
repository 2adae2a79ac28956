namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log.oper_type codes as 064 FrmMainNew names them: the group-member price put on a line
    /// ("[群友价]", which the first commit's FrmMain logs as a price change, LogType.EditPrice) and
    /// the points of a member's line ("积分：", which FrmPay logs as 43, LogType.Addintegral).
    /// </summary>
    public enum UserLogType
    {
        分享 = LogType.EditPrice,
        积分分析 = LogType.Addintegral
    }
}
