namespace MILELOR.Utility.database
{
    /// <summary>
    /// The Cloud POS model classes import MILELOR.Utility.database but use none of its types; a
    /// namespace only exists in an assembly through a type, so this empty class keeps it there.
    /// </summary>
    internal static class DatabaseNamespace
    {
    }
}
