/*
 * Reads and updates system version records keyed by sys_id through the pubQueryModel.us_sysid
 * endpoint. Both methods build a fresh UpgradeParam holding the given sys_id and the software id,
 * send it via AliSrvProxy in cloud mode or PosProxy otherwise, and differ in using BizType.Update
 * versus BizType.PageQuery. Exceptions become a failed result and are written to Log only, not to
 * BizLog.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Upgrade;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public class Upgrade_Manager
    {
        #region 更新sys_id
        public BizResult Update(string sys_id)
        {
            UpgradeParam up = new UpgradeParam();
            BizResult result = new BizResult();
            string userid = string.Empty;
            string username = string.Empty;
            try
            {
                up.bizType = BizType.Update;
                // sys_id is copied into the request unchecked, so a null or empty id is sent as
                // given.
                up.sys_id = sys_id;
                up.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_sysid, up);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_sysid, up);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                // Logs under the runtime type of this instance rather than a fixed typeof.
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        #endregion
        #region 系统版本号列表
        /// <summary>
        /// 系统版本号-列表
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<UpgradeParam> GetPageLst(string sys_id)
        {
            UpgradeParam up = new UpgradeParam();
            PageQueryResult<UpgradeParam> result = new PageQueryResult<UpgradeParam>();
            string userid = string.Empty;
            string username = string.Empty;
            try
            {
                up.bizType = BizType.PageQuery;
                // No page size is set here, so the request carries whatever a new UpgradeParam
                // holds for it.
                up.sys_id = sys_id;
                up.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.us_sysid, up);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.us_sysid, up);
                }
            }
            catch (Exception ex)
            {
                // On an exception the empty result made above is returned with bResult false and
                // errMsg set.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        #endregion
    }
}
