/*
 * Records and updates company flow entries. They run locally through Manager.CmpyFlow when
 * StaticModel.ISaliSrv is set; otherwise the condition goes to AliSrvProxy with
 * pubQueryModel.QueryBizFlow. Exceptions are logged and turned into bResult false carrying the
 * message.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL.Cmpy
{
    public class BizCmpyFlow : IBase<pos_cmpy_flowParam, BizResult>
    {
        public override BizResult Insert(pos_cmpy_flowParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {

                    // Unlike BizCmpy, bResult here is the manager's own return value. The socket
                    // message below is sent whether that value is true or false.
                    result.bResult = Manager.CmpyFlow.Add(condition);
                    SendSocketMessage1("BizCmpyFlow|Insert", Utils.ToStringEx(condition.softid), SocketAppKey.POS);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.QueryBizFlow, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpyFlow), ex);
            }
            return result;
        }

        public override BizResult Update(pos_cmpy_flowParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // Update maps to UpdateReverFlow rather than a general update, and it passes
                    // the whole condition.
                    result.bResult = Manager.CmpyFlow.UpdateReverFlow(condition);
                    SendSocketMessage1("BizCmpyFlow|Update", Utils.ToStringEx(condition.softid), SocketAppKey.POS);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.QueryBizFlow, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpyFlow), ex);
            }
            return result;
        }

    }
}
