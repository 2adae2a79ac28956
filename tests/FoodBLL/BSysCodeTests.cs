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

        /// <summary>
        /// A company that changes one of its codes changes its own row alone, not another
        /// company's nor the shared default of that code.
        /// </summary>
        [Fact]
        public void Update_OfAStoredCode_ChangesThatCompanysRowOnly()
        {
            DBHelperMySQL.ExecuteSql("alter table sys_code add is_system varchar(2), add last_date datetime");
            DBHelperMySQL.ExecuteSql("insert into sys_code(softid, code_type, code_no, code_value) values(0, '7', '01', 'shared'), (1, '7', '01', 'broken glass'), (2, '7', '01', 'cold dish')");

            BizResult result = new BizSysCode().Update(new sys_codeParam { softid = 1, code_type = "7", code_no = "01", code_value = "spilt soup", is_system = "0" });

            Assert.True(result.bResult);
            Assert.Equal("0:shared,1:spilt soup,2:cold dish", Convert.ToString(DBHelperMySQL.GetSingle("select group_concat(concat(softid, ':', code_value) order by softid) from sys_code")));
        }
    }
}
