/*
 * Reads the order data that printing needs: print masters and details, the bill master, desk
 * status and linked desks, the remote sales-desk order and taste remarks. Each method fills a
 * parameter object and sends it to the cloud or local POS proxy, as SysParam.IsCloudModel decides.
 * One model code can serve several queries, told apart by bizType and the fields set. Single-row
 * lookups read PageQueryResult.Result, and list lookups read LstResult. Most failures are logged
 * and give null; SelectSlaveDesk gives an empty list instead, and GetQtyDou gives a converted
 * string.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer.BLL
{
    public class BizOrderManage
    {
        /// <summary>
        /// 查询历史打印主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<pos_printmasterParam> GetHistoryPrintMaster(pos_printmasterParam param)
        {
            // Unlike the BizOperManage queries, bizType and all filters are left to the caller,
            // and param is sent unchanged to model m03010506.
            PageQueryResult<pos_printmasterParam> rslt = null;
            List<pos_printmasterParam> list = null;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.m03010506, param);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.m03010506, param);
                }
                list = rslt.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }

            return list;
        }


        /// <summary>
        /// 查询打印主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<pos_printmasterParam> SelectPrintMaster(pos_printmasterParam param)
        {
            // Sends the same request as GetHistoryPrintMaster, to the same model m03010506, so
            // which print masters come back depends only on the fields the caller sets in param.
            PageQueryResult<pos_printmasterParam> rslt = null;
            List<pos_printmasterParam> list = null;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.m03010506, param);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<pos_printmasterParam>(pubQueryModel.m03010506, param);
                }
                list = rslt.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }

            return list;
        }

        /// <summary>
        /// 查询打印明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<pos_printdetailParam> SelectPrintDetail(pos_printdetailParam param)
        {
            // Print detail rows come from model m03010503. The caller sets bizType and the
            // filters, and a null response or proxy error is logged and gives null.
            PageQueryResult<pos_printdetailParam> rslt = null;
            List<pos_printdetailParam> list = null;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<pos_printdetailParam>(pubQueryModel.m03010503, param);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<pos_printdetailParam>(pubQueryModel.m03010503, param);
                }
                list = rslt.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }

            return list;
        }

        /// <summary>
        /// 查询账单信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public pos_master SelectPosMaster(int softid, string sheetNo)
        {
            PageQueryResult<pos_master> rslt = null;
            pos_master result = null;
            try
            {
                pos_master pag = new pos_master();
                pag.softid = softid;
                pag.sheet_no = sheetNo;
                pag.bizType = BizType.pubQuery;
                if (SysParam.IsCloudModel)
                {
                    // branch_jg is sent only in cloud mode, so the local query is scoped by softid
                    // and sheet number alone.
                    pag.branch_jg = SysParam.BranchNo;
                    rslt = AliSrvProxy.WebRequestQuery<pos_master>(pubQueryModel.m03010302, pag);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<pos_master>(pubQueryModel.m03010302, pag);
                }
                // Reads the single-object Result rather than LstResult, so one bill master is
                // returned.
                result = rslt.Result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return result;
        }


        /// <summary>
        /// 根据sheetno获取所有子台
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<bi_deskroom_statusParam> SelectSlaveDesk(int softid, string sheetNo, string main_dr_no)
        {
            PageQueryResult<bi_deskroom_statusParam> rslt = null;
            // Starts as an empty list so callers can iterate without a null check, even after an
            // exception or an empty response.
            List<bi_deskroom_statusParam> result = new List<bi_deskroom_statusParam>();
            try
            {
                bi_deskroom_statusParam pag = new bi_deskroom_statusParam();
                pag.softid = softid;
                pag.sheet_no = sheetNo;
                pag.dr_no = main_dr_no;//主台查询子台的数据，子台查主台的数据
                // pubSelect tells this query apart from SelectDeskStatus, which posts to the same
                // model p03010901 with maintainDeskRoom.
                pag.bizType = BizType.pubSelect;
                pag.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.p03010901, pag);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.p03010901, pag);
                }
                // The proxy's list replaces the empty default only when it has rows. A null
                // response throws here and is logged, and the empty list is kept.
                if (rslt.LstResult != null && rslt.LstResult.Count > 0)
                    result = rslt.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询账单是否与桌台关联
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bi_deskroom_statusParam SelectDeskStatus(int softid, string sheetNo)
        {
            PageQueryResult<bi_deskroom_statusParam> rslt = null;
            bi_deskroom_statusParam result = null;
            try
            {
                bi_deskroom_statusParam pag = new bi_deskroom_statusParam();
                pag.softid = softid;
                pag.sheet_no = sheetNo;
                // maintainDeskRoom on model p03010901 returns desk rows for the sheet, and only
                // the first row is taken as the bill's desk.
                pag.bizType = BizType.maintainDeskRoom;
                pag.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.p03010901, pag);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<bi_deskroom_statusParam>(pubQueryModel.p03010901, pag);
                }
                // When no rows come back, the bill is treated as not linked to a desk and null is
                // returned.
                if (rslt.LstResult != null && rslt.LstResult.Count > 0)
                    result = rslt.LstResult[0];
                else
                    result = null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询账单远程接单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public pos_saledesk SelectSaleDesk(int softid, string sheetNo)
        {
            PageQueryResult<pos_saledesk> rslt = null;
            pos_saledesk result = null;
            try
            {
                pos_saledesk para = new pos_saledesk();
                para.softid = softid;
                para.sheet_no = sheetNo;
                // queryOrder on model p02010202 fetches the sales-desk order for the sheet, and
                // the single Result is returned.
                para.bizType = BizType.queryOrder;
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<pos_saledesk>(pubQueryModel.p02010202, para);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<pos_saledesk>(pubQueryModel.p02010202, para);
                }
                result = rslt.Result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询备注信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="sheetSort"></param>
        /// <returns></returns>
        public List<pos_detailtaste> SelectPrintDetailTaste(int softid, string sheetNo, int sheetSort)
        {
            PageQueryResult<pos_detailtaste> rslt = null;
            List<pos_detailtaste> result = null;
            try
            {
                pos_detailtaste pag = new pos_detailtaste();
                pag.softid = softid;
                pag.sheet_no = sheetNo;
                // sheet_sort narrows the remarks to one detail line of the bill. The returned list
                // is null if the call fails.
                pag.sheet_sort = sheetSort;
                pag.bizType = BizType.pubQuery;
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<pos_detailtaste>(pubQueryModel.m03010512, pag);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<pos_detailtaste>(pubQueryModel.m03010512, pag);
                }
                result = rslt.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询是否具备数量口感
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="taste_no"></param>
        /// <returns></returns>
        public string GetQtyDou(int softid, string taste_no)
        {
            BizResult res = new BizResult();
            string result = string.Empty;
            string sTemp = string.Empty;
            try
            {
                pos_detailtaste para = new pos_detailtaste();
                // The request carries SysParam.softId and the taste number with bizType
                // queryOrder. It posts to the same model m03010512 as SelectPrintDetailTaste, and
                // bizType and the fields tell the two queries apart.
                para.softid = SysParam.softId;
                para.taste_no = taste_no;
                para.bizType = BizType.queryOrder;
                if (SysParam.IsCloudModel)
                {
                    // WebRequest returns a raw BizResult rather than a typed page, and its oResult
                    // holds the answer.
                    res = AliSrvProxy.WebRequest(pubQueryModel.m03010512, para);
                }
                else
                {
                    res = PosProxy.WebRequest(pubQueryModel.m03010512, para);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOrderManage), ex);
            }
            // After an exception, res is still the freshly created BizResult, and its oResult is
            // converted with ToStringEx.
            return res.oResult.ToStringEx();
        }
    }
}
