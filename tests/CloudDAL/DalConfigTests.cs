using System;
using System.IO;
using MILELOR.Cloud.POS.DAL;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    public class DalConfigTests
    {
        /// <summary>
        /// What is saved under a file name is read back, a second save replaces it, and a name
        /// never saved reads as an empty string.
        /// </summary>
        [Fact]
        public void AddOrUpdate_Get_RoundTrip()
        {
            string name = "DalConfigTests_" + Guid.NewGuid().ToString("N") + ".cfg";
            try
            {
                Assert.Equal("", DalConfig.Get(name));
                Assert.True(DalConfig.AddOrUpdate(name, "first"));
                Assert.True(DalConfig.AddOrUpdate(name, "second"));
                Assert.Equal("second", DalConfig.Get(name));
            }
            finally
            {
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name));
            }
        }
    }
}
