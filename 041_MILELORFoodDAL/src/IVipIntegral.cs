using MILELOR.Food.Model;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Reads the member points rule.
    /// </summary>
    public interface IVipIntegral
    {
        Vip_IntegralRule GetModel(int softid);
    }
}
