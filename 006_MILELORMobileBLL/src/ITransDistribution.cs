/*
 * Declares the abstract contract for flow-based distribution: checking an app transfer, listing
 * transfers and processing a distribution JSON request, each returning a Result.
 */
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class ITransDistribution
    {
        #region 流水配货

        public abstract Result CheckSclAppTrans(AppTransParam request);

        public abstract Result GetSclTransList(GetSclTransListReqModel param);

        public abstract Result SclDistJson(TransDistributionJsonReq param);

        #endregion
    }
}
