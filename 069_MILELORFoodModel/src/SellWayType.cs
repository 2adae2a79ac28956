namespace MILELOR.Food.Model
{
    /// <summary>
    /// The letters kept in pos_detail.sell_way; a line with C is a returned dish.
    /// </summary>
    public enum SellWayType
    {
        C,
    }
}
