/*
 * Reads order and print-job data for printing: print master and detail rows, the sale master, the
 * tastes on a line, a value looked up from a taste number, and a local system setting. Each method
 * builds or completes a parameter object and sends it through AliSrvProxy when
 * SysParam.IsCloudModel is true, or PosProxy otherwise. It then unwraps the list, the single
 * Result or the oResult of the response. Failures are logged; query methods then return null and
 * the string methods return the text of whatever result is left.
 */
using System;
using System.Collections.Generic;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;


namespace MILELOR.Food.POS.Device.ThreadPrint
{
    public class BizOrderManage
    {
        /// <summary>
        /// bizType is left as the caller set it. softid and branch_jg are replaced only in cloud
        /// mode, so local-mode callers must supply them. Returns null if the request throws.
        /// </summary>
        public static List<pos_printmasterParam> SelectPrintMaster(pos_printmasterParam param)
        {
            PageQueryResult<pos_printmasterParam> queryResult = null;
            List<pos_printmasterParam> lstResult = null;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.c_print105, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.c_print105, param);
                }
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// Same pattern as SelectPrintMaster, for detail rows on c_print102, the code
        /// BizCookroomManage.UpdatePrintDetail writes to.
        /// </summary>
        public static List<pos_printdetailParam> SelectPrintDetail(pos_printdetailParam param)
        {
            PageQueryResult<pos_printdetailParam> queryResult = null;
            List<pos_printdetailParam> lstResult = null;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<pos_printdetailParam>(pubQueryModel.c_print102, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<pos_printdetailParam>(pubQueryModel.c_print102, param);
                }
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// Uses the softid passed in rather than SysParam.softId and sends no branch. Queries
        /// e_eqm001 with bizType printdetail and returns the single Result, or null on failure.
        /// </summary>
        public pos_master SelectPosMaster(int softid, string sheetNo)
        {
            PageQueryResult<pos_master> queryResult = null;
            pos_master Result = null;
            try
            {
                pos_master param = new pos_master();
                param.softid = softid;
                param.sheet_no = sheetNo;
                param.bizType = BizType.printdetail;

                if (SysParam.IsCloudModel)
                {
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<pos_master>(pubQueryModel.e_eqm001, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<pos_master>(pubQueryModel.e_eqm001, param);
                }
                Result = queryResult.Result;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return Result;
        }

        /// <summary>
        /// Selects the taste rows of one sheet line, identified by sheetNo plus sheetSort, from
        /// e_eqv001 with bizType printdetail.
        /// </summary>
        public List<pos_detailtaste> SelectPrintDetailTaste(int softid, string sheetNo, int sheetSort)
        {
            PageQueryResult<pos_detailtaste> queryResult = null;
            List<pos_detailtaste> lstResult = null;
            try
            {
                pos_detailtaste param = new pos_detailtaste();
                param.softid = softid;
                param.sheet_no = sheetNo;
                param.sheet_sort = sheetSort;
                param.bizType = BizType.printdetail;

                if (SysParam.IsCloudModel)
                {
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<pos_detailtaste>(pubQueryModel.e_eqv001, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<pos_detailtaste>(pubQueryModel.e_eqv001, param);
                }
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// Sends taste_no to e_eqv001 with bizType oper, so the same code as SelectPrintDetailTaste
        /// answers with a single value in oResult. That value is returned as text via
        /// Utils.ToStringEx. softid is taken from SysParam.softId. On an exception, the oResult of
        /// the freshly built BizResult is converted instead.
        /// </summary>
        public string GetQtyDou(int softid,string taste_no)
        {
            BizResult result = new BizResult();
            string p = string.Empty;
            string ss = string.Empty;
            try
            {
                pos_detailtaste param = new pos_detailtaste();
                param.softid = SysParam.softId;
                param.taste_no = taste_no;
                param.bizType = BizType.oper;

                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.e_eqv001, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.e_eqv001, param);
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return Utils.ToStringEx(result.oResult);
        }

        /// <summary>
        /// Reads one local system setting by sys_id from c_pos16 with bizType oper; softid and
        /// branch_no are added only in cloud mode. Errors go to Log.WriteDebug rather than
        /// WriteLog, and ss, still string.Empty unless text was already read, is returned.
        /// </summary>
        public string GetLocalValue(string sysid)
        {
            string ss = string.Empty;
            try
            {
                sys_localsystemParam param = new sys_localsystemParam();
                param.sys_id = sysid;
                param.bizType = BizType.oper;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    ss = Utils.ToStringEx(AliSrvProxy.WebRequest(pubQueryModel.c_pos16, param).oResult);
                }
                else
                {
                    ss = Utils.ToStringEx(PosProxy.WebRequest(pubQueryModel.c_pos16, param).oResult);
                }
                if (!string.IsNullOrEmpty(ss))
                    return ss;
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizOrderManage), ex);
            }
            return ss;
        }
    }
}
