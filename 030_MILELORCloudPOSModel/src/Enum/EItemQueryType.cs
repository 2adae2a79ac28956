namespace MILELOR.Cloud.POS.Model.Enum
{
    using System;

    /// <summary>
    /// Implicit values 0 to 5. Keep declaration order to preserve existing numbers.
    /// </summary>
    public enum EItemQueryType
    {
        ItemID,
        ChangeSamePrice,
        ClsType,
        ClsTypeSearchKey,
        SearchKey,
        ItemSubNo,

        // ---- Other names callers in the Cloud parts give these query types (by id, by category,
        // category plus search key, same price, search key): aliases of the members above.
        ID = ItemID,
        Class = ClsType,
        ClassSeach = ClsTypeSearchKey,
        Others = ChangeSamePrice,
        Search = SearchKey,
        // 056's ItemService: a query by sub-number (ItemSubNo set) and a search by key (SearchKey set).
        CommonItemInfoByItemNoOrItemSubNo = ItemSubNo,
        CommonItemInfo = SearchKey
    }
}
