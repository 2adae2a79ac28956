namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 入库单主档 (InStoreMasterResult.masterLst)
    /// </summary>
    public class pi_masterResult
    {
    }
}
