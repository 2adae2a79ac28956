using System;
using System.IO;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// Each dish sold adds its quantity to the day's row of pos_hot in Up.pos (the shipped PosData.rar), which the
    /// restaurant screens read as the day's and the running sales of a dish.
    /// </summary>
    [Collection("PosData")]
    public class DalPosHotTests : PosDataTest
    {
        [Fact]
        public void AddOrUpdate_SameDishTwiceADay_AddsUp()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            SysPara.softid = 1;
            DalPosHot dal = new DalPosHot();

            dal.AddOrUpdate(5, 2M);
            dal.AddOrUpdate(5, 3M);

            Assert.Equal(5M, dal.GetAllQty(5));
        }
    }
}
