/*
 * Sends system upgrade requests and queries for a given sys_id under the pubQueryModel.Upgrade
 * key, over AliSrvProxy when SysParam.IsCloudModel is true and PosProxy otherwise. Both methods
 * build a fresh UpgradeParam, set its bizType and sys_id, and add softid only in cloud mode.
 * Neither sets a branch field. Exceptions are logged and returned as a failed result rather than
 * thrown.
 */
using System;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Upgrade;

namespace MILELOR.Food.DesignatedDishes.BLL
{
    /// <summary>
    /// 系统升级管理
    /// </summary>
    public class Upgrade_Manager
    {
        /// <summary> 端服务升级管理
        /// 
        /// </summary>
        /// <returns></returns>
        public BizResult Update(string sys_id)
        {
            // sys_id is passed through without checks, so a null or empty value goes to the
            // service as given.
            UpgradeParam param = new UpgradeParam();
            BizResult result = new BizResult();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                param.bizType = BizType.WUpdate;
                param.sys_id = sys_id;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Upgrade, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.Upgrade, param); }
           
               
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }


        /// <summary>
        /// 获取所有点菜升级信息
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<UpgradeParam> GetPageLst(string sys_id)
        {
            // Unlike Update, this uses WSelectORSearch and returns rows; on an exception the empty
            // result comes back with bResult false and the message.
            var param = new UpgradeParam();
            var result = new PageQueryResult<UpgradeParam>();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                param.bizType = BizType.WSelectORSearch;
                param.sys_id = sys_id;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.Upgrade, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<UpgradeParam>(pubQueryModel.Upgrade, param); 
                }
                
               
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }
    }
}
