/*
 * Contract for pos_otherpay_flow rows: the highest flow number per branch, an existence check by
 * four keys, an Add that returns a BizResult, and paged listing.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;
namespace MILELOR.Food.DAL
{
    public interface IDalOtherPay
    {
        int GetMaxFlow(int softid, string branch_no);

        bool Exists(int softid, int flow_id, string branch_no, string deal_no);

        BizResult Add(pos_otherpay_flow model);

        List<pos_otherpay_flow> GetPageLst(pos_otherpay_flow condition, out int iPageSize);
    }
}
