using System;
using MILELOR.DBUtility;
using MILELOR.Food.BLL;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.System;
using MILELOR.Food.BLL.WeCharOrder;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Srv.BLL;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// The Food server's dispatch (040 SrvCommand): the action names the clients (032, 054, 070) send
    /// reach the Biz class that serves them, and a request runs through to its JSON answer.
    /// </summary>
    public class ASrvCommandTests
    {
        [Theory]
        [InlineData(pubQueryModel.Food_POS_Sale, typeof(BizPosSale))]
        [InlineData(pubQueryModel.GetDeskGrid, typeof(BizDeskRoomStatus))]
        [InlineData(pubQueryModel.GetMasterLst, typeof(BizDesk))]
        [InlineData(pubQueryModel.DataBiz, typeof(BizPayTmpInfo))]
        [InlineData(pubQueryModel.POS_WECHAR_ORDER, typeof(BizWeCharOrder))]
        [InlineData(pubQueryModel.PosParam001, typeof(BizPosDeal))]
        [InlineData(pubQueryModel.Cash_Jh, typeof(BizSysJh))]
        [InlineData(pubQueryModel.run_sys_M, typeof(BizSysLocalJh))]
        [InlineData(pubQueryModel.市场_系统基础查询, typeof(BizSystem))]
        [InlineData(pubQueryModel.下载数据, typeof(BizDownData))]
        public void ClientAction_ReachesItsBizClass(pubQueryModel action, Type expected)
        {
            IBizCommand biz = new SrvCommand().GetInstance(action);

            Assert.NotNull(biz);
            Assert.IsType(expected, biz);
        }
    }

    /// <summary>
    /// A system-parameter request dispatched by SrvCommand, answered from MariaDB (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class ASrvCommandMySqlTests : IDisposable
    {
        public ASrvCommandMySqlTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table sys_system(softid int, sys_id varchar(20), sys_value varchar(200))");
            DBHelperMySQL.ExecuteSql("create table sys_system_branch(softid int, branch_no varchar(6), sys_id varchar(20), sys_value varchar(200))");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists sys_system");
            DBHelperMySQL.ExecuteSql("drop table if exists sys_system_branch");
        }

        private static void Insert(string table, string branchNo, string sysId, string value)
        {
            string sql = table == "sys_system"
                ? "insert into sys_system(softid, sys_id, sys_value) values(1, @sys_id, @sys_value)"
                : "insert into sys_system_branch(softid, branch_no, sys_id, sys_value) values(1, @branch_no, @sys_id, @sys_value)";
            DBHelperMySQL.ExecuteSql(sql, new[] {
                new MySqlParameter("@branch_no", branchNo),
                new MySqlParameter("@sys_id", sysId),
                new MySqlParameter("@sys_value", value) });
        }

        private static BizResult Request(string sysId)
        {
            var param = new sys_systemParam { softid = 1, branchNo = "0001", sys_id = sysId, bizType = BizType.Bizrule_systems_query };
            string json = new SrvCommand().GetInstance(pubQueryModel.市场_系统基础查询).Run(JsonHelp.ToString(param));
            return JsonHelp.ToObject<BizResult>(json);
        }

        /// <summary>
        /// The branch's own value wins over the company value; without one the company value answers.
        /// </summary>
        [Fact]
        public void SystemValue_BranchValueFirstThenCompanyValue()
        {
            Insert("sys_system", null, "2001", "company");
            Insert("sys_system_branch", "0001", "2001", "branch");
            Insert("sys_system", null, "2002", "company only");

            BizResult first = Request("2001");
            BizResult second = Request("2002");

            Assert.True(first.bResult);
            Assert.Equal("branch", first.oResult.ToStringEx());
            Assert.True(second.bResult);
            Assert.Equal("company only", second.oResult.ToStringEx());
        }
    }
}
