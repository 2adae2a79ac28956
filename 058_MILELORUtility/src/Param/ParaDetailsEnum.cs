namespace MILELOR.Utility.Param
{
    /// <summary>
    /// 系统参数名：成员名即参数的键
    /// </summary>
    public enum ParaDetailsEnum
    {
        collector_code_softid,
        one_pay_code,
        userId,
        lastBranchNo,
        strJh
    }
}
