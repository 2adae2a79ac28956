/*
 * Looks up one table record, or only its name, by dr_no for the current softId and branch, through
 * the cloud or local proxy. Exceptions are written to both Log and BizLog.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.Printer.BLL
{
    public class BizDeskManage
    {
        /// <summary>
        /// Runs a single_query and returns result.Result. Because result starts as a new, empty
        /// PageQueryResult, a thrown exception returns that empty object's Result.
        /// </summary>
        public bi_deskroomParam GetDeskModel(string dr_no)
        {
            PageQueryResult<bi_deskroomParam> result = new PageQueryResult<bi_deskroomParam>();
            try
            {
                bi_deskroomParam param = new bi_deskroomParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.dr_no = dr_no;
                param.bizType = BizType.single_query;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_deskroomParam>(pubQueryModel.BI_DESKROOM_QUERY, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_deskroomParam>(pubQueryModel.BI_DESKROOM_QUERY, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskManage),ex);
                BizLog.WriteLog(typeof(BizDeskManage), ex, null);
            }
            return result.Result;
        }

        /// <summary>
        /// Runs a type_query and reads the reply directly as a string; the result stays empty if an
        /// exception occurs.
        /// </summary>
        public string GetDeskName(string dr_no)
        {
            string strResult = string.Empty;
            try
            {
                bi_deskroomParam param = new bi_deskroomParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.dr_no = dr_no;
                param.bizType = BizType.type_query;
                if (SysParam.IsCloudModel)
                {
                    strResult = AliSrvProxy.WebRequestObj<string>(pubQueryModel.BI_DESKROOM_QUERY, param);
                }
                else
                {
                    strResult = PosProxy.WebRequestObj<string>(pubQueryModel.BI_DESKROOM_QUERY, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeskManage), ex);
                BizLog.WriteLog(typeof(BizDeskManage), ex, null);
            }
            return strResult;
        }

    }
}
