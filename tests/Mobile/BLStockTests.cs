using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's 商品库存查询 (BLStock.Select, as 020's handlers call it) in the edition that config.xml's database
    /// name picks (bwshop_: ZM). Its SQL Server (none listens at the address here) fails the query, and the
    /// caller must not read that as an empty page.
    /// </summary>
    public class BLStockTests
    {
        [Fact]
        public void Select_AnswersAFailedQueryAsAFailure()
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.xml";
            FieldInfo cfg = typeof(BLUitils).GetField("srvCfg", BindingFlags.NonPublic | BindingFlags.Static);
            lock (typeof(BizCommandTests))
            {
                string conStr = DbHelperSQL.connectionString;
                try
                {
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                        new XmlSerializer(typeof(Server)).Serialize(fs, new Server() { ipAddr = "127.0.0.1;Database=bwshop_demo" });
                    cfg.SetValue(null, null);
                    DbHelperSQL.connectionString = "server=127.0.0.1,9;database=bwshop_demo;uid=sa;pwd=sa;Connection Timeout=5";

                    Result r = JsonHelp.ToObject<Result>(new BLStock().Select("{\"softid\":-4,\"pageIndex\":1}"));

                    Assert.False(r.bResult);
                }
                finally
                {
                    DbHelperSQL.connectionString = conStr;
                    File.Delete(file);
                    cfg.SetValue(null, null);
                }
            }
        }
    }
}
