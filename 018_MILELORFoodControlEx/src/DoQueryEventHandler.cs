namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Loads page pageIndex of perPageNumber rows and returns the total number of rows.
    /// </summary>
    public delegate int DoQueryEventHandler(int pageIndex, int perPageNumber);
}
