using System;
using System.Collections.Generic;
using System.IO;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class XmlTestConfig
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public List<string> Items { get; set; }
    }

    public class XmlTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xml_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void SaveConfig_ThenLoadCoinfig_RoundTrips()
        {
            var cfg = new XmlTestConfig { Name = "收银", Count = 3, Items = new List<string> { "a", "b" } };
            Assert.True(Xml.SaveConfig(cfg, dir, "Test.cfg"));

            var loaded = Xml.LoadCoinfig<XmlTestConfig>(Path.Combine(dir, "Test.cfg"));
            Assert.Equal("收银", loaded.Name);
            Assert.Equal(3, loaded.Count);
            Assert.Equal(new[] { "a", "b" }, loaded.Items);
        }

        [Fact]
        public void LoadCoinfig_MissingFileIsNull_CorruptFileThrows()
        {
            Assert.Null(Xml.LoadCoinfig<XmlTestConfig>(Path.Combine(dir, "none.xml")));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "bad.xml"), "<XmlTestConfig><Name>");
            Assert.Throws<InvalidOperationException>(() => Xml.LoadCoinfig<XmlTestConfig>(Path.Combine(dir, "bad.xml")));
        }

        [Fact]
        public void Load_CorruptOrMissingFileIsNull_SaveThenLoadRoundTrips()
        {
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "list.xml");
            File.WriteAllText(file, "not xml");
            Assert.Null(Xml.Load<XmlTestConfig>(file));
            Assert.Null(Xml.Load(typeof(XmlTestConfig), Path.Combine(dir, "none.xml")));

            Assert.True(Xml.Save(new List<string> { "k1", "k2" }, file));
            Assert.Equal(new[] { "k1", "k2" }, Xml.Load<List<string>>(file));
        }

        [Theory]
        [InlineData(false, false, false)] // every section property present
        [InlineData(true, false, true)]   // section missing
        [InlineData(false, true, true)]   // property that has a default is missing
        public void CheckConfig_FlagsMissingSectionOrProperty(bool sectionNull, bool itemsNull, bool expected)
        {
            var def = new XmlTestConfig { Name = "", Items = new List<string>() };
            var cfg = sectionNull ? null : new XmlTestConfig { Name = "x", Items = itemsNull ? null : new List<string>() };
            Assert.Equal(expected, Xml.CheckConfig(def, cfg));
        }

        [Fact]
        public void CheckConfig_File_BacksUpOnlyAReadableFile()
        {
            Directory.CreateDirectory(dir);
            string good = Path.Combine(dir, "good.xml");
            string bad = Path.Combine(dir, "bad.xml");
            File.WriteAllText(good, "<a/>");
            File.WriteAllText(bad, "<a>");
            string bakDir = Path.Combine(Xml.AppPath, "XmlBak");
            try
            {
                Assert.False(Xml.CheckConfig(bad));
                Assert.False(Xml.CheckConfig(Path.Combine(dir, "none.xml")));
                Assert.True(Xml.CheckConfig(good));
                Assert.Single(Directory.GetFiles(bakDir, "good_*.xml"));
                Assert.Empty(Directory.GetFiles(bakDir, "bad_*.xml"));
            }
            finally
            {
                foreach (string f in Directory.GetFiles(bakDir, "good_*.xml")) File.Delete(f);
            }
        }
    }
}
