/*
 * Groups sale-detail rows and SaleDetailcs rows with the time range and the statistic and class
 * labels of one summary. ReportModelAll exposes it as ReportSaleSummary. Neither list is created
 * here, so both are null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportSaleSummary:IParam
    {
        private List<ReportSaleDetail> _LstReportSaleDetail;

        private List<SaleDetailcs> _LstSaleDetailcs;

        public List<ReportSaleDetail> LstReportSaleDetail
        {
            get { return _LstReportSaleDetail; }
            set { _LstReportSaleDetail = value; }
        }

        public List<SaleDetailcs> LstSaleDetailcs
        {
            get { return _LstSaleDetailcs; }
            set { _LstSaleDetailcs = value; }
        }

        /// <summary>
        /// 统计开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 统计结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        public string StatisticsName { get; set; }

        public string MainClass { get; set; }

        public string SmallClass { get; set; }

        /// <summary>
        /// Set from SysParam.softId once per instance.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

    }
}
