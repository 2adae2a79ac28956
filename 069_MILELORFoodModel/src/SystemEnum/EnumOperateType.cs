namespace MILELOR.Food.Model.SystemEnum
{
    /// <summary>
    /// @oper_type of the save procedures (pr_printinfo): whether the row is inserted or updated.
    /// </summary>
    public enum EnumOperateType
    {
        OperInsert = 1,
        OperUpdate = 2,
    }
}
