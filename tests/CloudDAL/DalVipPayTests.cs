using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    [Collection("PosData")]
    public class DalVipPayTests : PosDataTest
    {
        /// <summary>
        /// Member pays of one shift (a bundle-card sale's, as 036 BizVipTK records them) go to pos_t_vip_pay in Up.pos,
        /// where the shift close reads them; a second pay by the same way adds to the row and counts it.
        /// </summary>
        [Fact]
        public void AddVipPay_SamePayWayTwice_AddsUpInUpPos()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            DalVipPay dal = new DalVipPay();

            dal.AddVipPay(1, "D0001", new List<vip_pay> { new vip_pay { pay_type = "05", pay_way = "RMB", pay_amt = 40M, pay_name = "现金" } });
            dal.AddVipPay(1, "D0001", new List<vip_pay> { new vip_pay { pay_type = "05", pay_way = "RMB", pay_amt = 60M, pay_name = "现金" } });

            DataTable dt = Select(DbOperate.Up, "select pay_amt, pay_count from pos_t_vip_pay where softid=1 and deal_no='D0001' and pay_type='05'");
            Assert.Equal("100", Column(dt, "pay_amt"));
            Assert.Equal("2", Column(dt, "pay_count"));
        }
    }
}
