namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 入库单查询参数 (BizInStore, sent as JSON)
    /// </summary>
    public class InStoreParam
    {
    }
}
