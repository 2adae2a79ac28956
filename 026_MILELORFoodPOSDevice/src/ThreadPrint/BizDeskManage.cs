/*
 * Looks up table (desk) data by number from the n_set002 code, stamping softid and branch_jg from
 * SysParam and sending through AliSrvProxy in cloud mode or PosProxy otherwise.
 */
using System;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    public class BizDeskManage
    {
        /// <summary>
        /// 根据餐台编号 返回餐台信息
        /// </summary>
        /// <param name="dr_no"></param>
        public bi_deskroomParam GetDeskModel(string dr_no)
        {
            PageQueryResult<bi_deskroomParam> q = new PageQueryResult<bi_deskroomParam>();
            try
            {
                bi_deskroomParam param = new bi_deskroomParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.dr_no = dr_no;
                param.bizType = BizType.oper;

                // bizType oper asks n_set002 for the full record; bizType room on the same code,
                // in GetDeskName, yields only the name.
                if (SysParam.IsCloudModel)
                {
                    q = SrvProxy.AliSrvProxy.WebRequestQuery<bi_deskroomParam>(pubQueryModel.n_set002, param);
                }
                else
                {
                    q = PosProxy.WebRequestQuery<bi_deskroomParam>(pubQueryModel.n_set002, param);
                }
            }
            catch (Exception ex)
            {
                // If the request throws, q is never reassigned and still holds the empty
                // PageQueryResult created above, so its Result is what gets returned after
                // logging.
                q.bResult = false;
                q.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDeskManage), ex);
            }
            return q.Result;
        }

        /// <summary>
        /// 根据餐台编号 返回餐台名称
        /// </summary>
        /// <param name="dr_no"></param>
        public string GetDeskName(string dr_no)
        {
            string roomName = string.Empty;
            try
            {
                bi_deskroomParam param = new bi_deskroomParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.dr_no = dr_no;
                // The room bizType makes n_set002 answer with a plain string read via
                // WebRequestObj. Failures are logged and string.Empty is returned.
                param.bizType = BizType.room;
                if (SysParam.IsCloudModel)
                {
                    roomName = SrvProxy.AliSrvProxy.WebRequestObj<string>(pubQueryModel.n_set002, param);
                }
                else
                {
                    roomName = PosProxy.WebRequestObj<string>(pubQueryModel.n_set002, param);
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizDeskManage), ex);
            }
            return roomName;
        }

    }
}
