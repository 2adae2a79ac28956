namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// A type with a single string property and no other members.
    /// </summary>
    public class Test
    {
        public string Testtxt { get; set; }
    }
}
