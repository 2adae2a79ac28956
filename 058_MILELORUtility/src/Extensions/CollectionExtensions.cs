using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Utility.Extensions
{
    /// <summary>
    /// Collection helpers. The conversion extensions (ToStringEx, ToDecimal, ToIntEx...) are in
    /// namespace MILELOR.Utility (class <see cref="Utils"/>), not here, so importing both
    /// namespaces never makes a call ambiguous.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>True for null or a sequence with no items.</summary>
        public static bool IsNullOrEmptyList<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>The sequence, or an empty one for null.</summary>
        public static IEnumerable<T> OrEmpty<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }
    }
}
