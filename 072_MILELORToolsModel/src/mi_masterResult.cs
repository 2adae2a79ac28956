namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 指定入库单主档 (DInStoreMasterResult.masterLst)
    /// </summary>
    public class mi_masterResult
    {
    }
}
