/*
 * Sends customer flow records to the bw_cmpyflow endpoint through AliSrvProxy. Each method stamps
 * a bizType for insert or update on the caller's pos_cmpy_flowParam and returns the service's
 * BizResult. Any exception becomes a failed result carrying its message, logged under this
 * object's runtime type.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 交班单位
    /// </summary>
    public class BizCmpyFlow
    {
        /// <summary>
        /// 添加客户统计
        /// </summary>
        /// <param name="cmpyFlow"></param>
        /// <returns></returns>
        public BizResult AddCmpyFlow(pos_cmpy_flowParam cmpyFlow)
        {
            BizResult result = new BizResult();
            try
            {
                // The caller's object is changed in place, and bizType is the only field set here.
                cmpyFlow.bizType = BizType.cmpyFlowInsert;
                result = AliSrvProxy.WebRequest(pubQueryModel.bw_cmpyflow, cmpyFlow);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
                BizLog.WriteLog(this.GetType(), ex);

            }
            return result;
        }
        /// <summary>
        /// 交班返回客户统计
        /// </summary>
        /// <param name="cmpyFlow"></param>
        /// <returns></returns>
        public BizResult UpdateReverFlow(pos_cmpy_flowParam cmpyFlow)
        {
            BizResult result = new BizResult();
            try
            {
                // The request matches AddCmpyFlow except for cmpyFlowUpdate, so the same object
                // shape serves both insert and update.
                cmpyFlow.bizType = BizType.cmpyFlowUpdate;
                result = AliSrvProxy.WebRequest(pubQueryModel.bw_cmpyflow, cmpyFlow);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
                BizLog.WriteLog(this.GetType(), ex);

            }
            return result;
        }
    }
}
