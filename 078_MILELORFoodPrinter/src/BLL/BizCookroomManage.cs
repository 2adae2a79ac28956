/*
 * Wraps the kitchen, print-style, print master/detail and style-format requests. Each method fills
 * in bizType, usually softid and sometimes branch_jg, then sends through AliSrvProxy in cloud mode
 * or PosProxy otherwise. The static query methods log exceptions and return null, including when
 * the proxy returns null and reading LstResult or Result throws. The save and delete methods
 * return a BizResult that holds the exception message and are not logged.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.SrvProxy;

namespace MILELOR.Food.Printer.BLL
{
    public class BizCookroomManage
    {
        /// <summary>
        /// 查询厨房
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<bi_cookroomParam> SelectCookroom(bi_cookroomParam param)
        {
            PageQueryResult<bi_cookroomParam> result = null;
            List<bi_cookroomParam> lstCookroom = null;

            try
            {
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.BI_COOKROOM, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.BI_COOKROOM, param);
                }
                lstCookroom = result.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return lstCookroom;
        }

        /// <summary>
        /// 查询打印样式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<bi_printinfoParam> SelectPrintStyle(bi_printinfoParam param)
        {
            PageQueryResult<bi_printinfoParam> result = null;
            List<bi_printinfoParam> lstPrint = null;

            try
            {
                // Only the query type is set; softid and branch come from the caller.
                param.bizType = BizType.query;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_printinfoParam>(pubQueryModel.BI_PRINTINFO, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_printinfoParam>(pubQueryModel.BI_PRINTINFO, param);
                }
                lstPrint = result.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return lstPrint;
        }

        /// <summary>
        /// 保存打印样式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult SavePrintStyle(bi_printinfoParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.add;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_jg = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.BI_PRINTINFO, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.BI_PRINTINFO, param);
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
        /// 删除打印样式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult DlePrintStyle(bi_printinfoParam param)
        {
            BizResult result = new BizResult();

            try
            {
                param.bizType = BizType.delete;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.BI_PRINTINFO, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.BI_PRINTINFO, param);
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
        /// 判断是否是默认打印机
        /// </summary>
        /// <returns></returns>
        public static int IsDefaultPaint()
        {
            return 10;
        }

        /// <summary>
        /// 保存打印部门
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult SavePrintProject(bi_cookroomParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.add;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_jg = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.BI_COOKROOM, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.BI_COOKROOM, param);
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
        /// 保存打印项目主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdatePrintMaster(pos_printmasterParam param)
        {
            BizResult result = new BizResult();
            string strResult = string.Empty;
            try
            {
                param.bizType = BizType.add;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_jg = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_PRINTMASTER, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_PRINTMASTER, param);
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
        /// 保存打印项目附表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdatePrintDetail(pos_printdetailParam param)
        {
            BizResult result = new BizResult();

            string strResult = string.Empty;
            string sperid = string.Empty;
            try
            {
                param.bizType = BizType.add;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_jg = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_PRINTDETAIL, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_PRINTDETAIL, param);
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
        /// 保存打印类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult SavePrintType(bi_cookroomParam param)
        {
            BizResult result = new BizResult();

            try
            {
                // Uses the save type, which is what separates this call from SavePrintProject on
                // the same endpoint.
                param.bizType = BizType.save;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    param.branch_jg = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest(pubQueryModel.BI_COOKROOM, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.BI_COOKROOM, param);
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
        /// 获取打印样式
        /// </summary>
        /// <returns></returns>
        public static bi_printinfoResult GetPrintNo()
        {
            bi_printinfoResult result = new bi_printinfoResult();
            pos_sheetnoParam param = new pos_sheetnoParam();
            try
            {
                param.bizType = BizType.get_sheetno;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    param.branch_no = SysParam.BranchNo;
                    result = AliSrvProxy.WebRequest<bi_printinfoResult>(pubQueryModel.BI_PRINTINFO, param);
                }
                else
                {
                    result = PosProxy.WebRequest<bi_printinfoResult>(pubQueryModel.BI_PRINTINFO, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询打印格式
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<bi_cbstyleParam> SelectCookStyle(bi_cbstyleParam param)
        {
            PageQueryResult<bi_cbstyleParam> result = null;
            List<bi_cbstyleParam> lstCookroom = null;

            try
            {
                // Sets softid and the query type; the branch comes from the caller.
                param.softid = SysParam.softId;
                param.bizType = BizType.query;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_cbstyleParam>(pubQueryModel.CBSTYLE_QUERY, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_cbstyleParam>(pubQueryModel.CBSTYLE_QUERY, param);
                }
                lstCookroom = result.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return lstCookroom;
        }

        /// <summary>
        /// Runs a single_query with softid and branch filled in and returns only the single Result
        /// item, or null on any exception.
        /// </summary>
        public static bi_cookroomParam GetCookRoom(bi_cookroomParam param)
        {
            PageQueryResult<bi_cookroomParam> result = null;
            bi_cookroomParam oCookroomParam = null;

            try
            {
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.bizType = BizType.single_query;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.BI_COOKROOM, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_cookroomParam>(pubQueryModel.BI_COOKROOM, param);
                }
                oCookroomParam = result.Result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCookroomManage), ex);
            }
            return oCookroomParam;
        }
    }
}
