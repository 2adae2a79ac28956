namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// Branch item prices (DalBranchPrice, local and ZalmeRia).
    /// </summary>
    public interface IBranchPrice
    {
    }
}
