/*
 * Sends upgrade requests for a sys_id to a remote service: one method asks for an upgrade task to
 * be created, the other fetches upgrade records as a paged result. Both build an UpgradeParam with
 * a business type and the sys_id and use the same UpgradeSQL key. SysParam.IsCloudModel chooses
 * the cloud proxy or the POS proxy. Any exception is logged and returned as a failed result
 * carrying its message.
 */
using System;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.Upgrade;

using MILELOR.Food.Model;

namespace MILELOR.Food.Printer.BLL
{
    public class Upgrade_Manager
    {
        public BizResult Update(string sys_id)
        {
            UpgradeParam pModel = new UpgradeParam();
            BizResult Res = new BizResult();

            try
            {
                    pModel.bizType = BizType.CreateUpgradeTask;
                    pModel.sys_id = sys_id;

                    // In cloud mode the request also carries the software id; the POS proxy gets
                    // only the business type and sys_id.
                    if (SysParam.IsCloudModel)
                    {
                        pModel.softid = SysParam.softId;
                        Res = AliSrvProxy.WebRequest(pubQueryModel.UpgradeSQL, pModel);
                    }
                    else
                    {
                        Res = PosProxy.WebRequest(pubQueryModel.UpgradeSQL, pModel);
                    }
               
            }
            catch (Exception ex)
            {
                // If the proxy call throws, Res is still the new BizResult made above, so the
                // caller gets a failure with the exception text instead of an exception.
                Res.bResult = false;
                Res.errMsg = ex.Message;
                Utility.Log.WriteLog(GetType(), ex);
            }



            return Res;
            
           
        }

        public PageQueryResult<UpgradeParam> GetPageLst(string sys_id)
        {
            UpgradeParam pModel = new UpgradeParam();
            PageQueryResult<UpgradeParam> Res = new PageQueryResult<UpgradeParam>();

            try
            {
                pModel.bizType = BizType.QuerryUpgradeRecords;
                pModel.sys_id = sys_id;

                if (SysParam.IsCloudModel)
                {
                    pModel.softid = SysParam.softId;
                    Res = AliSrvProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.UpgradeSQL, pModel);
                }
                else
                {
                    Res = PosProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.UpgradeSQL, pModel);
                }


                
            }
            catch (Exception ex)
            {
                Res.bResult = false;
                Res.errMsg = ex.Message;
                Utility.Log.WriteLog(GetType(), ex);
            }



            return Res;
        }
    }
}
