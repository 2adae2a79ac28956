/*
 * Business layer for system configuration, choosing a route on each call from
 * StaticModel.ISaliSrv. When the flag is true, reads and writes go to Manager.Config. Otherwise
 * the request is sent through AliSrvProxy with the Config_System query model, and the proxy's
 * result object is returned in place of the local one. Every method turns an exception into
 * bResult false, the message in errMsg and a log entry under the runtime type.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.LocalConfig;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// sys_config
    /// </summary>
    public class BizConfig : IBase<sys_config, BizResult>
    {
        /// <summary>
        /// Set only by the constructor that receives an IDalConfig; the parameterless constructor
        /// leaves it null.
        /// </summary>
        protected IDalConfig dalconfig;
        #region 构造函数
        public BizConfig()
        {
        }

        public BizConfig(IDalConfig _dalconfig)
        {
            dalconfig = _dalconfig;
        }
        #endregion 构造函数
        #region IBase 成员
        public override BizResult Insert(sys_config condition)
        {
            var rlt = new BizResult();
            try
            {
                // When ISaliSrv is true, Manager.Config stores the row, and success is reported
                // once Insert returns without throwing.
                if (StaticModel.ISaliSrv)
                {
                    Manager.Config.Insert(condition);
                    rlt.bResult = true;
                }
                else
                {
                    // Otherwise the whole condition is posted to the proxy, and the BizResult it
                    // returns replaces rlt, so the service's flag and message reach the caller
                    // unchanged.
                    rlt = AliSrvProxy.WebRequest(pubQueryModel.Config_System, condition);
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return rlt;
        }

        public override BizResult Delete(sys_config condition)
        {
            var rlt = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    rlt.errMsg = "未实现";
                }
                else
                {
                    // This uses the same proxy call and Config_System model as Insert; the
                    // service's result replaces rlt.
                    rlt = AliSrvProxy.WebRequest(pubQueryModel.Config_System, condition);
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return rlt;
        }

        public override BizResult Update(sys_config condition)
        {
            var rlt = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    Manager.Config.Insert(condition);
                    rlt.bResult = true;
                }
                else
                {
                    rlt = AliSrvProxy.WebRequest(pubQueryModel.Config_System, condition);
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return rlt;
        }

        public override BizResult Approve(sys_config condition)
        {
            var rlt = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    rlt.errMsg = "未实现";
                }
                else
                {
                    rlt = AliSrvProxy.WebRequest(pubQueryModel.Config_System, condition);
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return rlt;
        }

        public override object Comand(sys_config condition)
        {
            switch (condition.bizType)
            {
                // The save command is handled by Insert, so saving follows the same choice between
                // local storage and the proxy.
                case BizType.save:
                    return Insert(condition);
                default:
                    return base.Comand(condition);
            }
        }

        public override PageQueryResult<sys_config> GetPageLst(sys_config condition)
        {
            var rlt = new PageQueryResult<sys_config>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // Locally, GetConfigInfo filters by condition, and the list comes back with
                    // bResult true while iPageSize is left as constructed.
                    rlt.LstResult = Manager.Config.GetConfigInfo(condition);
                    rlt.bResult = true;
                }
                else
                {
                    // The proxy's typed query returns a complete PageQueryResult, which replaces
                    // rlt including its flag and message.
                    rlt = AliSrvProxy.WebRequestQuery<sys_config>(pubQueryModel.Config_System,condition );
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return rlt;
        }       
        #endregion IBase 成员
    }
}
