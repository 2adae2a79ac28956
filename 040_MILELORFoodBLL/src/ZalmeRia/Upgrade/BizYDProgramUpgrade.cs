/*
 * Returns the upgrade entries for the synchronisation program. They are read on this server or
 * fetched from the remote service, depending on StaticModel.ISaliSrv.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.Upgrade;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.BLL.ZalmeRia.Upgrade
{
    public class BizYDProgramUpgrade : IBase<UpgradeParam, BizResult>
    {
        /// <summary>
        /// When ISaliSrv is true, the list comes from Manager.System.GetUpgrade with fixed
        /// arguments and condition is ignored. Otherwise condition is forwarded unchanged to
        /// AliSrvProxy. An exception gives bResult false with the exception message.
        /// </summary>
        public override PageQueryResult<UpgradeParam> GetPageLst(UpgradeParam condition)
        {
            PageQueryResult<UpgradeParam> Result = new PageQueryResult<UpgradeParam>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    List<UpgradeParam> LstResult = null;
                    Result.bResult = Manager.System.GetUpgrade(0, "00000", out LstResult);
                    Result.LstResult = LstResult;
                }
                else Result = AliSrvProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.品屿同步程序查询, condition);
            }
            catch (Exception ex)
            {
                Result.bResult = false;
                Result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpgrade), ex);

            }
            return Result;
        }
    }
}
