using System;
using System.IO;
using MILELOR.Utility.BWSimpleCache;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class DataCacheTests
    {
        [Fact]
        public void DelCache_KeyRemovesOneEntry_EmptyKeyClearsAll()
        {
            DataCache.SetCache("dc_a", "1");
            DataCache.SetCache("dc_b", 2);
            DataCache.SetCache("dc_a", "3");
            Assert.Equal("3", DataCache.GetCache("dc_a"));

            DataCache.DelCache("dc_a");
            Assert.Null(DataCache.GetCache("dc_a"));
            Assert.Equal(2, DataCache.GetCache("dc_b"));

            DataCache.DelCache("");
            Assert.Null(DataCache.GetCache("dc_b"));
        }

        [Fact]
        public void SetCacheDependency_NeedsAnExistingFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "dep_" + Guid.NewGuid().ToString("N") + ".xml");
            Assert.False(DataCache.SetCacheDependency("dc_dep", file));
            Assert.Null(DataCache.GetCache("dc_dep"));

            File.WriteAllText(file, "<a/>");
            try
            {
                Assert.True(DataCache.SetCacheDependency("dc_dep", file));
                Assert.NotNull(DataCache.GetCache("dc_dep"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
