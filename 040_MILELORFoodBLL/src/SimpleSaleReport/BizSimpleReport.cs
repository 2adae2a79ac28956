/*
 * Builds simple sales reports for one request. Comand sends both SELECT_BY_SHEET and GetAllReport
 * to GetReportModelAll, which reads QueryEnum and fills only the matching list on a single
 * ReportModelAll from Manager.SimpleReport. For returned-dish details it also appends each line's
 * tastes and their add-on amounts to teste_txt through DealDetailWithTastes. Any exception gives
 * bResult false with the message and a log entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.DAL;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SimpleSaleReport;

namespace MILELOR.Food.BLL.SimpleSaleReport
{
    public class BizSimpleReport : IBase<ReportModelAll, BizResult>
    {
        #region override 不做处理
        public override PageQueryResult<ReportModelAll> GetPageLst(ReportModelAll condition)
        {
            // Returns a new result without running any query; reports are reached through Comand
            // instead.
            var res = new PageQueryResult<ReportModelAll>();
            return res;
        }
        #endregion

        public PageQueryResult<ReportModelAll> GetReportModelAll(ReportModelAll condition)
        {
            PageQueryResult<ReportModelAll> queryResult = new PageQueryResult<ReportModelAll>();
            try
            {
                List<ReportModelAll> LstReportAll = new List<ReportModelAll>();
                #region 日结合计
                // Only one branch below runs, so at most one list property is filled. An unmatched
                // QueryEnum still yields one empty ReportModelAll with bResult true.
                ReportModelAll reportData = new ReportModelAll();
                if (condition.QueryEnum == ReportQueryEnum.销售名细)
                {
                    reportData.LstReportCountDetail = Manager.SimpleReport.GetListCountDetail(condition);
                }
                #endregion

                #region 日结顾客人数统计
                else if (condition.QueryEnum == ReportQueryEnum.日结顾客统计)
                {
                    reportData.LstReportTimeCustomer = Manager.SimpleReport.GetLstReportTimeCustomer(condition);
                }
                #endregion

                #region 大类数量销售统计
                else if (condition.QueryEnum == ReportQueryEnum.大类统计)
                {
                    reportData.LstReportMainClass = Manager.SimpleReport.GetListMainClass(condition);
                }
                #endregion

                #region 小类数量销售统计
                else if (condition.QueryEnum == ReportQueryEnum.小类统计)
                {
                    reportData.LstReportSmallClass = Manager.SimpleReport.GetListSmallClass(condition);
                }
                #endregion

                #region 退单名细
                else if (condition.QueryEnum == ReportQueryEnum.退单名细)
                {
                    reportData.LstReportReturnSheet = Manager.SimpleReport.GetListReturnSheet(condition);
                }
                #endregion

                #region 退菜名细
                else if (condition.QueryEnum == ReportQueryEnum.退菜名细)
                {
                    var LstData = Manager.SimpleReport.GetLstReportReturnDetail(condition);
                    if (LstData != null && LstData.Count > 0)
                    {
                        // DealDetailWithTastes edits the items in place, so its return value is
                        // not needed here.
                        DealDetailWithTastes(LstData);
                    }
                    reportData.LstReportReturnDetail = LstData;
                }
                #endregion

                #region 销售统计
                else if (condition.QueryEnum == ReportQueryEnum.销售统计)
                {
                    // Sales statistics is the only case that runs two queries, both with the same
                    // condition, and wraps them in one ReportSaleSummary.
                    ReportSaleSummary reportSaleSummary = new ReportSaleSummary();
                    reportSaleSummary.LstReportSaleDetail = Manager.SimpleReport.GetListReportSaleDetail(condition);
                    reportSaleSummary.LstSaleDetailcs = Manager.SimpleReport.GetListSaleDetailcs(condition);
                    reportData.ReportSaleSummary = reportSaleSummary;
                }
                #endregion
                LstReportAll.Add(reportData);
                queryResult.LstResult = LstReportAll;
                queryResult.bResult = true;
            }
            catch (Exception ex)
            {
                queryResult.bResult = false;
                queryResult.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return queryResult;
        }

        private List<ReportReturnDetail> DealDetailWithTastes(List<ReportReturnDetail> LstData)
        {
            // Groups by company and sheet so tastes are fetched once per sheet rather than once
            // per line.
            var LstOrdTaste = (from c in LstData
                               group c by new { c.softid, c.sheet_no } into g
                               select new
                               {
                                   g.Key
                               }).ToList();
            foreach (var dr in LstOrdTaste)
            {
                // Lines are matched by sheet_no only, not by softid.
                List<ReportReturnDetail> lstDetail = LstData.FindAll(x => x.sheet_no == dr.Key.sheet_no);
                var LstTastes = Manager.DetailtasteManager.GetOrderTastes(Convert.ToInt32(dr.Key.softid), Convert.ToString(dr.Key.sheet_no));
                if (LstTastes != null && LstTastes.Count > 0 && lstDetail != null && lstDetail.Count > 0)
                {
                    foreach (var taste in LstTastes)
                    {
                        string sheetsort = Convert.ToString(taste.sheet_sort);
                        if (sheetsort.Length > 5)
                        {
                            sheetsort = sheetsort.Substring(0, sheetsort.Length - 5);
                        }
                        // Convert.ToInt32 throws if the shortened text is not numeric, which ends
                        // the whole report in the caller's catch.
                        var detail = lstDetail.Find(x => x.sheet_sort == Convert.ToInt32(sheetsort));
                        if (detail != null && detail.sheet_sort > 0)
                        {
                            // Each matching taste appends "(text-amount) ", with the amount
                            // formatted by Utils.TryMath, after any text already on the line, so
                            // several tastes accumulate. Lines with sheet_sort 0 or below are
                            // skipped.
                            detail.teste_txt += "(" + taste.teste_txt + "-" + Utils.TryMath(Convert.ToDecimal(taste.add_range)) + ") ";
                        }
                    }
                }
            }
            return LstData;
        }

        #region 调用方法
        public override object Comand(ReportModelAll condition)
        {
            switch (condition.bizType)
            {
                // Both bizTypes produce the same report; the QueryEnum inside the condition
                // decides which list is filled.
                case BizType.SELECT_BY_SHEET:
                case BizType.GetAllReport:
                    {
                        return GetReportModelAll(condition);
                    }
                default:
                    return base.Comand(condition);
            }
        }
        #endregion

    }
}
