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
    /// 006's 前台销售汇总-按机构汇总 (BLAndroidQianTaiSaleReport) in the edition that config.xml's database name picks
    /// (bw9kfzpro_: SOLNERIA). A page past the last one has nothing more to fetch, and is answered so before any
    /// query (no SQL Server listens at the address here).
    /// </summary>
    public class BLAndroidQianTaiSaleReportTests
    {
        [Fact]
        public void SaleSumBranch_AnswersAPagePastTheLastAsNoMoreData()
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.xml";
            FieldInfo cfg = typeof(BLUitils).GetField("srvCfg", BindingFlags.NonPublic | BindingFlags.Static);
            lock (typeof(BizCommandTests))
            {
                string conStr = DbHelperSQL.connectionString;
                try
                {
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                        new XmlSerializer(typeof(Server)).Serialize(fs, new Server() { ipAddr = "127.0.0.1;Database=bw9kfzpro_demo" });
                    cfg.SetValue(null, null);
                    DbHelperSQL.connectionString = "server=127.0.0.1,9;database=bw9kfzpro_demo;uid=sa;pwd=sa;Connection Timeout=5";

                    // 250 rows make 3 pages of 100; the client asks for page 4.
                    Result r = JsonHelp.ToObject<Result>(new BLAndroidQianTaiSaleReport().QianTaiSaleSumReport_Branch("{\"softid\":-31,\"pageIndex\":4,\"page_count\":250,\"beginDate\":\"2026-01-01\",\"endDate\":\"2026-01-31\"}"));

                    Assert.True(r.bResult);
                    Assert.Null(r.oResult);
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
