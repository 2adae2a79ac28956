namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// A pay type of an activity theme (ActivityTheme.payTypeJson), by its number.
    /// </summary>
    public class PayType
    {
        public string payNo { get; set; }
    }
}
