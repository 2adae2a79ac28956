/*
 * Report query contract: every method takes the same ReportModelAll parameter and returns a list
 * of a different row type, so one filter object drives all eight reports.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Remoting.Messaging;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SimpleSaleReport;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// simple_report
    /// </summary>
    public interface ISimpleReport
    {
        List<ReportCountDetail> GetListCountDetail(ReportModelAll param);

        List<ReportReturnSheet> GetListReturnSheet(ReportModelAll param);

        /// <summary>
        /// Names mix the GetList and GetLst prefixes, so each one must be matched exactly when
        /// calling.
        /// </summary>
        List<ReportReturnDetail> GetLstReportReturnDetail(ReportModelAll param);
        List<ReportTimeCustomer> GetLstReportTimeCustomer(ReportModelAll param);

        List<ReportMainClass> GetListMainClass(ReportModelAll param);

        List<ReportSmallClass> GetListSmallClass(ReportModelAll param);

        List<ReportSaleDetail> GetListReportSaleDetail(ReportModelAll param);
        /// <summary>
        /// Returns SaleDetailcs rows, not a Report-prefixed type like the other methods here.
        /// </summary>
        List<SaleDetailcs> GetListSaleDetailcs(ReportModelAll param);
    }
}
