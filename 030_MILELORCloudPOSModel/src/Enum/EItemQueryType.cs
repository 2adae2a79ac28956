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
        ItemSubNo
    }
}
