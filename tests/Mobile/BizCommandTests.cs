using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's edition choice: BizCommand.Create builds the class of the edition that the database
    /// address in config.xml names (the first marker found wins; no marker is the 标准版 V10SY).
    /// </summary>
    public class BizCommandTests
    {
        [Theory]
        [InlineData("127.0.0.1;Database=bwposwit_demo", "ZY")]
        [InlineData("127.0.0.1;Database=bwpetz7_demo", "BRATERA")]
        [InlineData("127.0.0.1;Database=bw9ksyv10_bwshop_demo", "V10SY")]
        [InlineData("127.0.0.1;Database=demo", "V10SY")]
        public void Create_PicksTheClassOfTheConfiguredEdition(string ipAddr, string edition)
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.xml";
            FieldInfo cfg = typeof(BLUitils).GetField("srvCfg", BindingFlags.NonPublic | BindingFlags.Static);
            lock (typeof(BizCommandTests))
            {
                try
                {
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                        new XmlSerializer(typeof(Server)).Serialize(fs, new Server() { ipAddr = ipAddr });
                    cfg.SetValue(null, null);

                    object biz = BizCommand.Create("BizQianTaiShangChuan");

                    Assert.Equal("MILELOR.Mobile.BLL." + edition + ".BizQianTaiShangChuan", biz.GetType().FullName);
                }
                finally
                {
                    File.Delete(file);
                    cfg.SetValue(null, null);
                }
            }
        }
    }
}
