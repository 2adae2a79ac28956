/*
 * Business layer for program upgrade versions, implementing IBase for UpgradeParam. Update and
 * GetPageLst pick a path by StaticModel.ISaliSrv: when it is true they call Manager.System
 * directly with softid and sys_id, otherwise they send the whole condition to the remote 系统升级版本
 * operation through AliSrvProxy. Insert, Delete and Approve do nothing and return a new BizResult.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.Upgrade;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.BLL.Upgrade
{
    public class BizProgramUpgrade : IBase<UpgradeParam, BizResult>
    {
        public override BizResult Insert(UpgradeParam condition)
        {
            return new BizResult();
        }

        public override BizResult Delete(UpgradeParam condition)
        {
            return new BizResult();
        }

        public override BizResult Update(UpgradeParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // Only softid, sys_id and item_ver reach the local update; the other fields of
                    // the condition are not used on this path.
                    result.bResult = Manager.System.Update(condition.softid, condition.sys_id, condition.item_ver);
                }
                else
                {
                    result = AliSrvProxy.WebRequestObj<BizResult>(pubQueryModel.系统升级版本, condition);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                // On exception the original instance, not any remote reply, carries bResult false
                // and the message.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override PageQueryResult<UpgradeParam> GetPageLst(UpgradeParam condition)
        {
            PageQueryResult<UpgradeParam> result = new PageQueryResult<UpgradeParam>();
            try
            {

                if (StaticModel.ISaliSrv)
                {
                    List<UpgradeParam> lstResult = null;
                    // The out list is copied into LstResult even when GetUpgrade reports false.
                    result.bResult = Manager.System.GetUpgrade(condition.softid, condition.sys_id, out lstResult);
                    result.LstResult = lstResult;
                }
                else
                {
                    // The same 系统升级版本 constant serves both update and query; only the proxy method
                    // differs.
                    result = AliSrvProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.系统升级版本, condition);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Approve(UpgradeParam condition)
        {
            return new BizResult();
        }



    }
}
