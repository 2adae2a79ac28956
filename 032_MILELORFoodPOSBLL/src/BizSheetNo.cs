/*
 * Asks the service to create the running sheet number for the current date for this terminal and
 * branch. It returns the service's result, and exceptions become bResult false with the message.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BizSheetNo
    {
        private static  object getSheetNo=new object();
        /// <summary>
        /// 生成当前流水账单
        /// </summary>
        public BizResult AddDateSheetNo()
        {
            BizResult result = new BizResult();
            pos_t_sheetnoParam param = new pos_t_sheetnoParam();

            try
            {
                param.bizType = BizType.INSERT;//新增
                param.softid = SysParam.softId;
                param.jh_no = SysParam.Jh;
                param.branch_no = SysParam.BranchNo;
                param.oper_date = MILELOR.Utility.DateTimeEx.GetNowDate;
                // Every call sends flow_id 1 and the current date from DateTimeEx.GetNowDate.
                param.flow_id = 1;
                if (SysParam.IsCloudModel)
                {
                    // Cloud mode goes to the cloud service, otherwise to the local POS proxy, with
                    // the same query code.
                    result = AliSrvProxy.WebRequest(pubQueryModel.Sheetno_QUERY, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Sheetno_QUERY, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSheetNo), ex);
            }
            return result;
        }
    }
}
