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
    /// 006's 现金收入、支出、银行转帐 query (BLCaiWu, as 020's PosOrderInfo handler calls it) in the edition that
    /// config.xml's database name picks (bwshopfz_: ELNELIX). Its SQL Server (none listens at the address here)
    /// fails the query, and the caller must not read that as an empty list.
    /// </summary>
    public class BLCaiWuTests
    {
        [Fact]
        public void SelectCashMaster_AnswersAFailedQueryAsAFailure()
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.xml";
            FieldInfo cfg = typeof(BLUitils).GetField("srvCfg", BindingFlags.NonPublic | BindingFlags.Static);
            lock (typeof(BizCommandTests))
            {
                string conStr = DbHelperSQL.connectionString;
                try
                {
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                        new XmlSerializer(typeof(Server)).Serialize(fs, new Server() { ipAddr = "127.0.0.1;Database=bwshopfz_demo" });
                    cfg.SetValue(null, null);
                    DbHelperSQL.connectionString = "server=127.0.0.1,9;database=bwshopfz_demo;uid=sa;pwd=sa;Connection Timeout=5";

                    Result r = JsonHelp.ToObject<Result>(new BLCaiWu().SelectCashMaster("{\"softid\":-5,\"beginDate\":\"2026-01-01\",\"endDate\":\"2026-01-31\"}"));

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

        [Fact]
        public void SelectCashMaster_ZY_AnswersAFailedQueryAsAFailure()
        {
            lock (typeof(BizCommandTests))
            {
                string conStr = DbHelperSQL.connectionString;
                try
                {
                    DbHelperSQL.connectionString = "server=127.0.0.1,9;database=bwposwit_demo;uid=sa;pwd=sa;Connection Timeout=5";

                    Result r = new MILELOR.Mobile.BLL.ZY.BizCaiWu().SelectCashMaster(new PosOrderParam() { softid = -7, beginDate = "2026-01-01 00:00:00", endDate = "2026-01-31 23:59:59" });

                    Assert.False(r.bResult);
                }
                finally
                {
                    DbHelperSQL.connectionString = conStr;
                }
            }
        }
    }
}
