/*
 * Declares reading every vip_sparegive entry for one softid as a list.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL
{
    public interface IVipSpareGive
    {
        List<vip_sparegive> GetSpareGive(int softid);
    }
}
