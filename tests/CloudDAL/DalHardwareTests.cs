using System;
using System.Data;
using System.IO;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// At login the till stores its hardware row in Up.pos (the shipped PosData.rar); 064's LoginHelper.TipSpace
    /// warns of low disk space only when that save reports success.
    /// </summary>
    [Collection("PosData")]
    public class DalHardwareTests : PosDataTest
    {
        [Fact]
        public void AddHardWare_Saved_ReportsSuccessWithTheOperationDate()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            hardinfo info = new hardinfo { softid = 1, branch_no = "0001", oper_id = "1001", jh_no = "01", oper_date = new DateTime(2026, 12, 14, 12, 0, 0), compile_date = new DateTime(2020, 1, 2) };

            Assert.True(new DalHardware().AddHardWare(info));

            DataTable dt = Select(DbOperate.Up, "select '' || oper_date as oper_date from hardinfo where softid=1");
            Assert.Equal(string.Format("{0}", info.oper_date), Column(dt, "oper_date"));
        }
    }
}
