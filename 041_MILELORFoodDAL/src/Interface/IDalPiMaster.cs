/*
 * Declares pi sheets: add a master with its details, delete several sheet numbers through one
 * params call, approve a sheet, read its master and query details by criteria.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPiMaster
    {
        void Add(pi_masterParam model, List<pi_detailParam> details);

        void Delete(int softId, params string[] sheetNos);

        void Approve(int softId, string sheetNo);

        pi_masterParam GetMasterModel(int softId, string sheetNo);

        List<pi_detailParam> QueryDetail(CriteriaParam param);
    }
}
