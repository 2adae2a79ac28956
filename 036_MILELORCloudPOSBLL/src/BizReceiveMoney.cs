namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 收款业务
    /// </summary>
    public class BizReceiveMoney
    {
    }
}
