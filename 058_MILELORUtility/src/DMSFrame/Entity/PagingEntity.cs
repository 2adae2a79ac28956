using System;

namespace MILELOR.DMSFrame.Entity
{
    /// <summary>
    /// Base of the query parameters and results that are read page by page.
    /// </summary>
    [Serializable]
    public class PagingEntity : BaseEntity
    {
    }
}
