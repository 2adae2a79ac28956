/*
 * Exposes local system settings to the business layer. Update hands a batch of changes to
 * Manager.System.LocalUpdate, GetPageLst reads a branch's settings as a DataTable and maps it to a
 * list, and GetSysValue fetches one setting as text. Each path catches exceptions and reports them
 * through bResult and errMsg instead of throwing. Comand sends two bizType values to GetSysValue
 * and passes everything else to the base dispatcher.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.BLL.System
{
    public class BizLocalSystem : IBase<sys_localsystemParam, BizResult>
    {
        public override BizResult Update(sys_localsystemParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.System.LocalUpdate(condition.ListUpdate);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        public override PageQueryResult<sys_localsystemParam> GetPageLst(sys_localsystemParam condition)
        {
            PageQueryResult<sys_localsystemParam> result = new PageQueryResult<sys_localsystemParam>();
            try
            {
                DataTable dt= Manager.System.LocalGetModels(condition.softid,condition.branch_no);
                List<sys_localsystemParam> list =new List<sys_localsystemParam>();
                // A null table leaves the list empty, so the caller still gets bResult true with
                // no rows rather than an error.
                if (dt != null)
                {
                    list = JsonHelp.DataTableChangeList<sys_localsystemParam>(dt);
                }
                result.LstResult = list;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizLocalSystem), ex);
            }

            return result;
        }

        public static BizResult GetSysValue(int? softid, string branchNo, string sysId)
        {
            BizResult result = new BizResult();
            try
            {
                // The value is stored in oResult as text via ToStringEx. Unlike the instance
                // methods, a failure here is not logged; only bResult and errMsg record it.
                result.oResult = Manager.System.LocalGetModel(softid, branchNo, sysId).ToStringEx();
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override object Comand(sys_localsystemParam condition)
        {
            // The systems-query and oper bizType both read a single value keyed by softid,
            // branch_no and sys_id.
            if (condition.bizType == BizType.Bizrule_systems_query || condition.bizType == BizType.oper)
            {
                return BizLocalSystem.GetSysValue(condition.softid, condition.branch_no, condition.sys_id);
            }
            return base.Comand(condition);
        }
    }
}
