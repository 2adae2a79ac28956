/*
 * Wraps print-configuration requests to a backend: kitchen room (cookroom) records, print styles,
 * print master and detail rows, and a print number. Each method stamps the request with
 * SysParam.softId (some also with SysParam.BranchNo). It picks AliSrvProxy when
 * SysParam.IsCloudModel is true and PosProxy otherwise, and sends the request to a pubQueryModel
 * code. One code serves several operations, so the bizType set on the parameter decides whether
 * the backend reads, updates or creates. Static query methods log failures and return null;
 * instance save methods return a BizResult carrying the error message instead of logging.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    public class BizCookroomManage
    {
        /// <summary>
        /// Sends the caller's param as the query body, overwriting its softid and branch_jg with
        /// the current system values in both modes. bizType is not set here, so whatever the caller
        /// put on it reaches c_print100; GetCookRoom uses the same code with BizType.oper to get
        /// one record. Returns the list from the response, or null when anything in the try throws.
        /// </summary>
        public static List<bi_cookroomParam> SelectCookroom(bi_cookroomParam param)
        {
            PageQueryResult<bi_cookroomParam> queryResult = null;
            List<bi_cookroomParam> lstResult = null;
            try
            {

                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;

                // IsCloudModel is read on every call, so changing it at runtime sends the next
                // request through the other proxy.
                if (SysParam.IsCloudModel)
                {
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.c_print100, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.c_print100, param);
                }
                // If the proxy hands back null, reading LstResult throws and lands in the catch
                // below, so the method still ends by returning null.
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// Reads print styles from c_print101 with bizType printdetail. Unlike SelectCookroom,
        /// branch_jg is overwritten only in cloud mode, so in local mode the caller's branch value
        /// is sent unchanged.
        /// </summary>
        public static List<bi_printinfoParam> SelectPrintStyle(bi_printinfoParam param)
        {
            PageQueryResult<bi_printinfoParam> queryResult = null;
            List<bi_printinfoParam> lstResult = null;
            try
            {
                param.bizType = BizType.printdetail;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_jg = SysParam.BranchNo;
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<bi_printinfoParam>(pubQueryModel.c_print101, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<bi_printinfoParam>(pubQueryModel.c_print101, param);
                }
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// Writes a print style back through the same c_print101 code, switching bizType to update.
        /// Exceptions are not logged; the fresh BizResult is marked failed with the exception
        /// message, so callers must check bResult.
        /// </summary>
        public BizResult SavePrintStyle(bi_printinfoParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.update;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.c_print101, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.c_print101, param);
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
        /// Updates a cookroom record via c_print100 with bizType update. SavePrintType reaches the
        /// same code with create, so bizType alone separates insert from update. branch_jg is not
        /// filled here and comes from the caller.
        /// </summary>
        public BizResult SavePrintProject(bi_cookroomParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.update;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.c_print100, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.c_print100, param);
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
        /// Updates a print master row through c_print105, the code BizOrderManage.SelectPrintMaster
        /// reads from. A failure becomes bResult false plus the exception message.
        /// </summary>
        public BizResult UpdatePrintMaster(pos_printmasterParam param)
        {
            BizResult result = new BizResult();
            string printsheetno = string.Empty;
            try
            {
                param.bizType = BizType.update;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.c_print105, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.c_print105, param);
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
        /// Same update pattern for print detail rows on c_print102, the code
        /// BizOrderManage.SelectPrintDetail queries.
        /// </summary>
        public BizResult UpdatePrintDetail(pos_printdetailParam param)
        {
            BizResult result = new BizResult();
            string printsheetno = string.Empty;
            string strErr = string.Empty;
            try
            {
                param.bizType = BizType.update;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.c_print102, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.c_print102, param);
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
        /// Creates a cookroom record; it matches SavePrintProject except that bizType is create.
        /// </summary>
        public BizResult SavePrintType(bi_cookroomParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.create;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.c_print100, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.c_print100, param);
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
        /// Builds its own pos_sheetnoParam with bizType print and sends it to c_print101, the
        /// print-style code, expecting a typed bi_printinfoResult back. On an exception the
        /// pre-built result is returned with bResult false and the message. Unlike the save
        /// methods, the error is also logged.
        /// </summary>
        public static bi_printinfoResult GetPrintNo()
        {
            bi_printinfoResult result = new bi_printinfoResult();
            pos_sheetnoParam param = new pos_sheetnoParam();
            try
            {
                param.bizType = BizType.print;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest<bi_printinfoResult>(pubQueryModel.c_print101, param);
                }
                else
                {
                    result = PosProxy.WebRequest<bi_printinfoResult>(pubQueryModel.c_print101, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Utility.Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return result;
        }

        /// <summary>
        /// Queries c_print003 with bizType printdetail. Only softid is stamped, so any branch
        /// filter must come from the caller.
        /// </summary>
        public static List<bi_cbstyleParam> SelectCookStyle(bi_cbstyleParam param)
        {
            PageQueryResult<bi_cbstyleParam> queryResult = null;
            List<bi_cbstyleParam> lstResult = null;
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.printdetail;
                if (SysParam.IsCloudModel)
                {
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<bi_cbstyleParam>(pubQueryModel.c_print003, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<bi_cbstyleParam>(pubQueryModel.c_print003, param);
                }
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// Uses the cookroom code c_print100 with bizType oper and takes the single Result rather
        /// than the list. Returns null on any failure.
        /// </summary>
        public static bi_cookroomParam GetCookRoom(bi_cookroomParam param)
        {
            PageQueryResult<bi_cookroomParam> queryResult = null;
            bi_cookroomParam Result = null;
            try
            {
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.bizType = BizType.oper;
                if (SysParam.IsCloudModel)
                {
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.c_print100, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.c_print100, param);
                }
                Result = queryResult.Result;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return Result;
        }
    }
}
