namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 要货单主档 (StoreRequstMasterResult.masterLst)
    /// </summary>
    public class io_masterResult
    {
    }
}
