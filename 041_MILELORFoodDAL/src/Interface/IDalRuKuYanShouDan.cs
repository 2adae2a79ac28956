/*
 * Declares paged reads of pi master and detail rows; each reports page size through an out
 * parameter.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalRuKuYanShouDan
    {
        List<pi_masterParam> GetMaster(pi_masterParam paramm, out int iPageSize);

        List<pi_detailParam> GetDetail(pi_detailParam paramm, out int iPageSize);
    }
}
