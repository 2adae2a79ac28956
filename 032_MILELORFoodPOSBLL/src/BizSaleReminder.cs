/*
 * Records and lists order reminders through the cloud service or the local POS proxy, chosen by
 * cloud mode. The same query code serves both writing and reading; bizType tells the service which
 * one is meant.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BizSaleReminder
    {
        /// <summary>
        /// 新增提醒数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult AddReminder(pos_reminder_flowParam param)
        {
            // Service failures come back in the returned BizResult, and exceptions are turned into
            // bResult false with the message.
            BizResult result = new BizResult();
            try
            {
                // The caller's param is filled in place with the current branch, operator, softid
                // and local time, so those caller values are overwritten.
                param.bizType = BizType.INSERT;
                param.branch_no = SysParam.BranchNo;
                param.oper_id = SysParam.operId;
                param.softid = SysParam.softId;
                param.oper_date = DateTime.Now;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.pos_reminder_flow_QUERY, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.pos_reminder_flow_QUERY, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 分页查询提醒
        /// </summary>
        public PageQueryResult<pos_reminder_flowParam> GetReminderLst(string sheeNo)
        {
            // Returns every reminder for one sheet number in the current branch and softid. An
            // exception leaves an empty result with bResult false and the message.
            PageQueryResult<pos_reminder_flowParam> result = new PageQueryResult<pos_reminder_flowParam>();
            pos_reminder_flowParam param = new pos_reminder_flowParam();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.QUERY;
                param.sheet_no = sheeNo;
                param.branch_no = SysParam.BranchNo;
                // The page size is set to -1 for this query.
                param.iPageSize = -1;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_reminder_flowParam>
                  (pubQueryModel.pos_reminder_flow_QUERY, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_reminder_flowParam>
                    (pubQueryModel.pos_reminder_flow_QUERY, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
    }
}
