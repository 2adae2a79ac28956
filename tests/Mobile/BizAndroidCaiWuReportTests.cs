using System;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's 业务员提成报表 (SelYYYRoyaltySumReport) in the ZM and ZY editions. The report compares its
    /// begin date with substring(oper_month,1,6), so a begin date left empty must default to the current
    /// month as yyyyMM. No SQL Server listens at the address here; the date is set before the query.
    /// </summary>
    public class BizAndroidCaiWuReportTests
    {
        [Theory]
        [InlineData("ZM", -4)]
        [InlineData("ZY", -7)]
        public void SelYYYRoyaltySumReport_DefaultsAnEmptyBeginDateToThisMonth(string edition, int softid)
        {
            IAndroidCaiWuReport biz = (IAndroidCaiWuReport)Activator.CreateInstance(
                typeof(IAndroidCaiWuReport).Assembly.GetType("MILELOR.Mobile.BLL." + edition + ".BizAndroidCaiWuReport", true));
            LianSuoReportParam param = new LianSuoReportParam() { softid = softid, pageIndex = 1 };
            lock (typeof(BizCommandTests))
            {
                string conStr = DbHelperSQL.connectionString;
                try
                {
                    DbHelperSQL.connectionString = "server=127.0.0.1,9;database=bwshopfz_demo;uid=sa;pwd=sa;Connection Timeout=5";
                    try
                    {
                        biz.SelYYYRoyaltySumReport(param);
                    }
                    catch (SqlException)
                    {
                    }
                }
                finally
                {
                    DbHelperSQL.connectionString = conStr;
                }
            }

            Assert.Equal(DateTime.Now.ToString("yyyyMM"), param.beginDate);
        }
    }
}
