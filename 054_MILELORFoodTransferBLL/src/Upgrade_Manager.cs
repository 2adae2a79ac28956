/*
 * Wraps the upgrade service calls. Each method fills an UpgradeParam, sends it through a proxy,
 * and returns the proxy's result. Any exception becomes a result with bResult false and the
 * exception message, and is logged. Update and GetPageLst go through PosProxy with the
 * UpdateUpgrade action. ALYGetPageLst goes through AliSrvProxy with AliUpdateUpgrade and no
 * sys_id; CheckTheUpdate reads its first entry as the cloud version.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Upgrade;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
namespace MILELOR.Food.Transfer.BLL
{
    public class Upgrade_Manager
    {
        public BizResult Update(string sys_id, string item_ver)
        {
            UpgradeParam param = new UpgradeParam();
            BizResult payResult = new BizResult();
            string strRst = string.Empty;
            string strjson = string.Empty;
            try
            {

                // Update sends sys_id and item_ver under the SysRSAKey business type.
                param.bizType = BizType.SysRSAKey;
                param.sys_id = sys_id;
                param.item_ver = item_ver;
                payResult = PosProxy.WebRequest(pubQueryModel.UpdateUpgrade, param);
            }
            catch (Exception ex)
            {
                payResult.bResult = false;
                payResult.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return payResult;
        }

        public PageQueryResult<UpgradeParam> GetPageLst(string sys_id)
        {
            UpgradeParam param = new UpgradeParam();
            PageQueryResult<UpgradeParam> payResult = new PageQueryResult<UpgradeParam>();
            try
            {
                // The query is narrowed to the given sys_id.
                param.bizType = BizType.UpgradeForFoodsQuery;
                param.sys_id = sys_id;
                payResult = PosProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.UpdateUpgrade, param);
            }
            catch (Exception ex)
            {
                payResult.bResult = false;
                payResult.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return payResult;
        }


        public PageQueryResult<UpgradeParam> ALYGetPageLst()
        {
            UpgradeParam param = new UpgradeParam();
            PageQueryResult<UpgradeParam> payResult = new PageQueryResult<UpgradeParam>();
            try
            {
                // No sys_id is set, so the query is not limited to one system id.
                param.bizType = BizType.UpgradeForFoodsQuery;
                payResult = AliSrvProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.AliUpdateUpgrade, param);
            }
            catch (Exception ex)
            {
                payResult.bResult = false;
                payResult.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return payResult;
        }

    }
}
