namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// Implicit values run 0 to 7 in declaration order.
    /// </summary>
    public enum ItemType
    {
        Name,
        Pig,
        Unit,
        Price,
        Specs,
        BarCode,
        ItemNumber,
        Page
    }
}
