using System;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's list of items for the scale tool (BizTransDistribution.GetSclTransItemList). Its SQL Server
    /// (none listens at the address here) fails the procedure, and the caller must not get that as an empty list.
    /// </summary>
    public class BizTransDistributionTests
    {
        [Fact]
        public void GetSclTransItemList_AnswersAFailedProcedureAsAFailure()
        {
            lock (typeof(BizCommandTests))
            {
                string conStr = DbHelperSQL.connectionString;
                try
                {
                    DbHelperSQL.connectionString = "server=127.0.0.1,9;database=bwshopfz_demo;uid=sa;pwd=sa;Connection Timeout=5";

                    Assert.ThrowsAny<Exception>(() => new MILELOR.Mobile.BLL.ELNELIX.BizTransDistribution().GetSclTransItemList("{}"));
                }
                finally
                {
                    DbHelperSQL.connectionString = conStr;
                }
            }
        }
    }
}
