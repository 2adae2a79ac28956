namespace MILELOR.Food.Model
{
    /// <summary>
    /// Table names of the Food database; a member's name is the table's name.
    /// </summary>
    public enum enFoodTableNames
    {
        bi_cls
    }
}
