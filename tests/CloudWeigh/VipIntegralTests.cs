using System;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudWeigh
{
    /// <summary>
    /// The member points of a line whose item has integral_rate -1, as the weighing edition's
    /// delivery-order booking (055 FrmSenderOrder) gives them: the smallest matching rule of
    /// vip_integralrule (category before the store-wide one), the store-wide rounding, and the
    /// birthday doubling of vip_integraldou.
    /// </summary>
    [Collection("PosData")]
    public class VipIntegralTests : PosDataTest
    {
        [Theory]
        [InlineData("C1", 0, 22)]   // 57.5 / 5 = 11.5, cut to 11, doubled on the birthday
        [InlineData("C1", 10, 11)]
        [InlineData("C2", 10, 5)]   // no category rule: store-wide 57.5 / 10 = 5.75, cut to 5
        public void LinePoints_FollowRuleRoundingAndBirthday(string clsNo, int birthdayInDays, decimal expected)
        {
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            Exec(DbOperate.Down,
                "create table vip_integralrule(softid int, branch_no varchar(6), viptype_no varchar(3), rule_type varchar(2), data_no varchar(30), is_integral varchar(1), integral_rate numeric, rate_type varchar(2), more_amt numeric)",
                "insert into vip_integralrule values(7,'*','%','00','','1',10,'02',0)",
                "insert into vip_integralrule values(7,'*','%','01','C1','1',5,'01',0)",
                "create table vip_integraldou(softid int, branch_no varchar(6), viptype_no varchar(3), dou_type varchar(2), start_date varchar(30), end_date varchar(30), week_str varchar(7), dou_nums numeric, vip_months varchar(12), vip_days varchar(31))",
                "insert into vip_integraldou values(7,'*','%','01',null,null,'',2,null,null)");
            DateTime day = DateTime.Today.AddDays(birthdayInDays);
            vip_infoResult vip = new vip_infoResult { viptype_no = "V1", birth_date = new DateTime(2000, day.Month, day.Day).ToString("yyyy-MM-dd") };

            decimal points = BizVipInfo.GetVipIntegral(new bi_item { cls_no = clsNo, brand_no = "B9" }, vip, 57.5m);

            Assert.Equal(expected, points);
        }
    }
}
