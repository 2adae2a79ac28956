using System;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.System;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Program errors logged to pos_exception through 041's MySQL DalPosException, on the MariaDB
    /// that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class FDalPosExceptionTests : IDisposable
    {
        public FDalPosExceptionTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table pos_exception(flow_id varchar(50), oper_date datetime, softid int, branch_no varchar(20), oper_id varchar(20), "
                + "jh_no varchar(20), class varchar(100), method varchar(100), exception text, pos_frm varchar(30), sheet_no varchar(30))");
            DBHelperMySQL.ExecuteSql("create table pos_saledeskflow(softid int, flow_id int)");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists pos_exception");
            DBHelperMySQL.ExecuteSql("drop table if exists pos_saledeskflow");
        }

        /// <summary>
        /// Twelve errors of one company, logged while the table-move log stays empty, get the
        /// keys 1 to 12, past 9 too.
        /// </summary>
        [Fact]
        public void Add_NumbersEachErrorOn()
        {
            var dal = new DalPosException();
            for (int i = 0; i < 12; i++)
            {
                Assert.True(dal.Add(new pos_exceptionParam { softid = 1, oper_date = DateTime.Now, branch_no = "0001", oper_id = "1001", jh_no = "01", classmodel = "FrmMain", method = "Pay", exception = "error " + i }));
            }

            Assert.Equal(12, Convert.ToInt32(DBHelperMySQL.GetSingle("select count(distinct flow_id) from pos_exception")));
            Assert.Equal("12", Convert.ToString(DBHelperMySQL.GetSingle("select max(cast(flow_id as unsigned)) from pos_exception")));
        }
    }
}
