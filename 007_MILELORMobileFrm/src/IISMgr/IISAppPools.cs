namespace MILELOR.IISMgr
{
    /// <summary>
    /// IIS 应用程序池；查询由 MILELOR.Food.Transfer.Instal.IISAppPools 完成
    /// </summary>
    public class IISAppPools
    {
        public static bool IsAppPoolName(string appPoolName)
        {
            return MILELOR.Food.Transfer.Instal.IISAppPools.IsAppPoolName(appPoolName);
        }
    }
}
