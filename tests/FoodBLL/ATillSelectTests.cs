using System;
using MILELOR.DBUtility;
using MILELOR.Food.Srv.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// 070 FrmSelJH's steps (判断机号是否有效 get_dll_jh_ws_new, 机号已经被绑定 get_dll_jh, 绑定 update_sys_jh_ws_new),
    /// dispatched by the Food server (040 SrvCommand, run_sys_M) as 070 sends them: the till check of BizSysLocalJh
    /// answers each. Tables live in MariaDB (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class ATillSelectTests : IDisposable
    {
        public ATillSelectTests()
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

        /// <summary>On a branch with no licence or trial, the chosen till is refused by the till check, which stays.</summary>
        [Fact]
        public void The_chosen_till_is_checked_by_the_till_check()
        {
            foreach (BizType step in new[] { BizType.get_dll_jh_ws_new, BizType.get_dll_jh, BizType.update_sys_jh_ws_new })
            {
                var param = new sys_jhParam { softid = 1, branch_no = "0001", jh_no = "01", bizType = step };

                BizResult answer = JsonHelp.ToObject<BizResult>(new SrvCommand().GetInstance(pubQueryModel.run_sys_M).Run(JsonHelp.ToString(param)));

                Assert.False(answer.bResult);
                Assert.DoesNotContain("方法未实现", answer.errMsg ?? "");
            }
        }
    }
}
