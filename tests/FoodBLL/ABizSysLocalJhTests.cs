using System;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// The trial rule of 040 BizSysLocalJh on a branch without a licence count: once the trial
    /// date (parameter 1019) is a month past, terminal and branch checks refuse; with no trial date
    /// they refuse too. Tables live in MariaDB (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class ABizSysLocalJhTests : IDisposable
    {
        public ABizSysLocalJhTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table sys_system(softid int, sys_id varchar(20), sys_value varchar(200))");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists sys_system");
        }

        [Theory]
        [InlineData("IsValidJh", true)]
        [InlineData("IsValidJg", true)]
        [InlineData("IsValidJh", false)]
        [InlineData("IsValidJg", false)]
        public void TrialOverOrMissing_Refuses(string check, bool expiredTrialStored)
        {
            if (expiredTrialStored)
            {
                // Trial began two months ago, so its month ended a month ago.
                string ended = IOEDString.Request(DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd HH:mm:ss"), "LICENSE_KEY_T");
                DBHelperMySQL.ExecuteSql("insert into sys_system(softid, sys_id, sys_value) values(1, '1019', @v)",
                    new[] { new MySqlParameter("@v", ended) });
            }
            var param = new sys_jhParam { softid = 1, branch_no = "0001", jh_no = "01" };
            var biz = new BizSysLocalJh();

            BizResult result = check == "IsValidJh" ? biz.IsValidJh(param) : biz.IsValidJg(param);

            Assert.False(result.bResult);
            if (expiredTrialStored)
            {
                Assert.Contains("试用天数已用完", result.errMsg);
            }
        }
    }
}
