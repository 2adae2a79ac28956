namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 转库单查询参数 (BizStoreRequst, sent as JSON)
    /// </summary>
    public class StoreRequstParam
    {
    }
}
