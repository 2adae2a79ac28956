namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The dish line the food sale screens (019 FrmMainFood, FrmMainMilkTea) hand their change-dish
    /// window: the item, or for a combo child its main item and child group with salePrice -1.
    /// </summary>
    public class ChangeParam
    {
        public int ItemId { get; set; }
        public int ChildId { get; set; }
        public decimal salePrice { get; set; }
    }
}
