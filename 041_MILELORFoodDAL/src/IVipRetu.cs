/*
 * Declares one paged query returning vip_retu records that match the given parameter model.
 */
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL
{
    public interface IVipRetu
    {
        PageQueryResult<vip_retuParam> Select(vip_retuParam param);
    }
}
