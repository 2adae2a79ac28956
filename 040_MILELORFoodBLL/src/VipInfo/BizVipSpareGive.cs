/*
 * Lists the balance gift plans for an enterprise by calling DalVipSpareGive and wrapping the list
 * in a page result.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.DAL.VipInfo;

namespace MILELOR.Food.BLL.VipInfo
{
    ///<summary>
    ///会员余额赠送方案设置
    ///</summary>
   public  class BizVipSpareGive:IBase<vip_sparegive,BizResult>
    {
        /// <summary>
        /// Created once per business object and reused by every call on it.
        /// </summary>
        MILELOR.Food.DAL.VipInfo.DalVipSpareGive dal = new DalVipSpareGive();

          /// <summary>
          /// Paging fields on the condition are ignored, and only softid selects rows. bResult is
          /// set before the call, so an exception flips it back to false.
          /// </summary>
          public override PageQueryResult<vip_sparegive> GetPageLst(vip_sparegive condition)
          {
              PageQueryResult<vip_sparegive> oResult = new PageQueryResult<vip_sparegive>();
              try
              {
                  oResult.bResult = true;
                  oResult.LstResult =dal.GetSpareGive(condition.softid);
              }
              catch (Exception ex)
              {
                  oResult.bResult = false;
                  oResult.errMsg = ex.Message;
                  Log.WriteLog(typeof(BizVipSpareGive), ex);
              }
              return oResult;
          }
    }
}
