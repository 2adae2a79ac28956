/*
 * Writes operation, detail and exception logs and reads the operation log. Each call goes either
 * to the cloud service (AliSrvProxy, plus a local DAL write for operation logs) or to PosProxy,
 * depending on SysParam.IsCloudModel. Before sending, each writer stamps the record with terminal,
 * operator, soft id and current time from SysParam, so callers only fill the business fields.
 * Failures come back as a BizResult with bResult false and errMsg instead of exceptions, and
 * WriteLog swallows even its own failures.
 */
using MILELOR.Food.DAL.System;
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using System.Threading.Tasks;
using MILELOR.SrvProxy;
namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 日志
    /// </summary>
    public class BizLog
    {
        /// <summary>
        /// Overwrites bizType, jh_no, oper_date, oper_id and softid on the caller's model before
        /// sending, so any values the caller put there are lost.
        /// </summary>
        public static BizResult AddOperLog(pos_log model)
        {
            BizResult result = new BizResult();
            try
            {
                model.bizType = BizType.BasBiz;
                model.jh_no = SysParam.Jh;
                model.oper_date = DateTime.Now;
                model.oper_id = SysParam.operId;
                model.softid = SysParam.softId;
                // other_flag is set only for the two trade types below; for any other
                // SysParam.Trade the caller's value is kept.
                if (SysParam.Trade == PosTrade.MuiltTrade)
                {
                    // other_flag 是否标记为移动端 1是  0不是
                    model.other_flag = "0";
                }
                else if (SysParam.Trade == PosTrade.MtLineMealsTrade)
                {
                    model.other_flag = "1";
                }
                if (SysParam.IsCloudModel)
                {
                    // Cloud mode writes the log locally first (see Insert).
                    result =  Insert(model);
                }
                else
                    result = PosProxy.WebRequest(pubQueryModel.pos_addLog, model);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizLog), ex);
            }

            return result;
        }

        /// <summary>
        /// Saves the record through DalOperateLog, then posts it to the cloud service on a
        /// background task. bResult becomes true as soon as the local insert returns. The remote
        /// post is not awaited, so its failure never reaches the result. An exception from the
        /// local insert returns bResult false and is not written to the file log here.
        /// </summary>
        public static BizResult Insert(pos_log condition)
        {
            BizResult result = new BizResult();
            try
            {
                new DalOperateLog().Insert(condition);
                Task.Factory.StartNew(() =>
                {
                    AliSrvProxy.WebRequest(pubQueryModel.pos_addLog, condition);
                });
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Applies the same stamping as AddOperLog plus branchno. Unlike AddOperLog, cloud mode
        /// sends straight to AliSrvProxy with no local DAL copy.
        /// </summary>
        public static BizResult AddOperDetailLog(pos_log model)
        {
            BizResult result = new BizResult();
            try
            {
                model.bizType = BizType.BasBiz;
                model.jh_no = SysParam.Jh;
                model.oper_date = DateTime.Now;
                model.oper_id = SysParam.operId;
                model.softid = SysParam.softId;
                model.branchno = SysParam.BranchNo;
                if (SysParam.Trade == PosTrade.MuiltTrade)
                {
                    // other_flag 是否标记为移动端 1是  0不是
                    model.other_flag = "0";
                }
                else if (SysParam.Trade == PosTrade.MtLineMealsTrade)
                {
                    model.other_flag = "1";
                }
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.pos_AddOperDetailLog, model);
                }
                else
                    result = PosProxy.WebRequest(pubQueryModel.pos_AddOperDetailLog, model);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizLog), ex);
            }

            return result;
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ex"></param>
        /// <param name="sheetNo"></param>
        public static BizResult WriteLog(Type type, Exception ex, string sheetNo = null)
        {
            BizResult result = new BizResult(); 
            try
            {
                // Only class types are reported; a struct or interface type returns the default
                // BizResult without sending anything. A null type or ex throws inside the try and
                // is swallowed, which also returns the default result.
                if (type.IsClass)
                {
                    string str = ex.Message.ToString();

                    pos_exceptionParam param = new pos_exceptionParam();
                    param.bizType = BizType.BasBiz;
                    param.jh_no = SysParam.Jh;
                    param.oper_date = DateTime.Now;
                    param.oper_id = SysParam.operId;
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    param.classmodel = type.Name;
                    // Takes the name of the method that threw the exception (method is varchar(100)).
                    param.method = Utility.Utils.ToStringEx(ex.TargetSite?.Name);
                    param.exception = ex.Message;
                    // sheetNo is optional and is sent as null when omitted.
                    param.sheet_no = sheetNo;
                    if (SysParam.IsCloudModel)
                    {
                        result = AliSrvProxy.WebRequest(pubQueryModel.pos_AddExceptionLog, param);
                    }
                    else
                        result = PosProxy.WebRequest(pubQueryModel.pos_AddExceptionLog, param);

                }
            }
            catch (Exception)
            {

            }

            return result;
        }

        /// <summary>
        /// Queries the operation log for the current softid with bizType Item_Query. On a failed
        /// result or an exception it returns an empty list with the reason in msg; on success msg
        /// stays empty.
        /// </summary>
        public List<pos_log> GetAllLog(out string msg)
        {
            msg = string.Empty;
            List<pos_log> dt = new List<pos_log>();
            try
            {
                pos_log header = new pos_log();
                header.bizType = BizType.Item_Query;
                header.softid = SysParam.softId;
                PageQueryResult<pos_log> result = null;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_log>(pubQueryModel.pos_addLog, header);
                }
                else
                    result = PosProxy.WebRequestQuery<pos_log>(pubQueryModel.pos_addLog, header);
                if (result.bResult)
                {
                    dt = result.LstResult;
                }
                else
                {
                    msg = result.errMsg;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Utility.Log.WriteLog(typeof(BizLog), ex);
            }
            return dt;
        }
    }
}
