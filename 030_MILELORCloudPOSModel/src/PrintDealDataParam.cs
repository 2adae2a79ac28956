namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 班结汇总
    /// </summary>
    public class PrintDealDataParam
    {
        
    }
}
