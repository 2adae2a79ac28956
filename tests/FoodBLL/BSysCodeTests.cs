using System;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// System codes (reasons, remarks) kept by 040's BizSysCode in local mode, through 041's MySQL
    /// manager, on the MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class BSysCodeTests : IDisposable
    {
        public BSysCodeTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table sys_code(softid int, code_type varchar(10), code_no varchar(20), code_value varchar(100))");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists sys_code");
        }

        [Fact]
        public void Delete_OfAStoredCode_ReportsSuccess()
        {
            DBHelperMySQL.ExecuteSql("insert into sys_code(softid, code_type, code_no, code_value) values(1, '7', '01', 'broken glass')");

            BizResult result = new BizSysCode().Delete(new sys_codeParam { softid = 1, code_type = "7", code_no = "01" });

            Assert.True(result.bResult);
            Assert.Equal(0, Convert.ToInt32(DBHelperMySQL.GetSingle("select count(1) from sys_code")));
        }
    }
}
