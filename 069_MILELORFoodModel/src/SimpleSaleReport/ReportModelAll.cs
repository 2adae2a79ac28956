/*
 * Query and result container for the sales reports: a date range, a day-or-month switch that
 * starts true, the query kind, filters, one list per report row type and a sale summary. None of
 * the lists, nor ReportSaleSummary, are created here. They stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    /// <summary>
    /// 报表统计参数实体
    /// </summary>
    public class ReportModelAll: IParam
    {
        private int _softid = SysParam.softId;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 判断按日还是按月查询
        /// </summary>
        public bool IsDay { get; set; } = true;

        /// <summary>
        /// Defaults to the enum's zero value when not set.
        /// </summary>
        public ReportQueryEnum QueryEnum { get; set; }
        /// <summary>
        /// 品项监控表查询集合实体
        /// </summary>
        public List<ReportCountDetail> LstReportCountDetail { get; set; }
        /// <summary>
        /// 时段客流表查询集合实体
        /// </summary>
        public List<ReportMainClass> LstReportMainClass { get; set; }

        public List<ReportSmallClass> LstReportSmallClass { get; set; }

        public List<ReportTimeCustomer> LstReportTimeCustomer { get; set; }

        public List <ReportReturnSheet> LstReportReturnSheet { get; set; }

        public List< ReportReturnDetail> LstReportReturnDetail { get; set; }

        public ReportSaleSummary ReportSaleSummary { get; set; }

        public string sheet_no { get; set; }

        /// <summary>
        /// Unset dates stay DateTime.MinValue, since no initializer is given.
        /// </summary>
        public DateTime Query_dateStart { get; set; }

        public DateTime Query_dateEnd { get; set; }

        public string Cls_no { get; set; }

    }
}
